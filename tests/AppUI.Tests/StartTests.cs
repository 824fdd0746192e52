using System;
using System.Reflection;
using System.Windows.Forms;
using AppUI;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using Xunit;

namespace AppUI.Tests
{
    /// <summary>The start: the main window, File > New and the flowsheet configuration.</summary>
    public class StartTests
    {
        private static readonly string TempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "winflows-start-" + Guid.NewGuid().ToString("N") + ".prd");

        public StartTests()
        {
            TestProject.CloseOpenProjects();
            // The master data from the shipped file, not a user's (possibly older) copy.
            Environment.SetEnvironmentVariable(Connection.PathSetting, TempFile);
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        [Fact]
        public void MainWindow_HasTheMenusAndLabelTheFlowsheetUses()
        {
            using (MDIParentForm main = new MDIParentForm())
            {
                Assert.True(main.IsMdiContainer);
                main.Show();
                FlowSheetForm flowSheet = main.NewFlowSheet();
                MenuStrip menu = (MenuStrip)main.Controls["menuStrip1"];
                ToolStripMenuItem results = (ToolStripMenuItem)menu.Items[11];
                foreach (string item in new[] { "capexOpexToolStripMenuItem", "streamDataResultsToolStripMenuItem", "explorerDataResultsToolStripMenuItem" })
                    Assert.NotNull(results.DropDownItems[item]);
                Assert.NotNull(main.Controls["lblReport"]);
                TestProject.CloseOpenProjects();
            }
        }

        [Fact]
        public void New_OpensOneFlowsheetWithDefaultTablesAndMergedToolbar()
        {
            using (MDIParentForm main = new MDIParentForm())
            {
                main.Show();
                FlowSheetForm flowSheet = main.NewFlowSheet();
                Assert.Same(main, flowSheet.MdiParent);
                Assert.Equal(1, WinflowsData.FlowSheet.Rows.Count);
                Assert.Equal(1, WinflowsData.FlowSpecification.Rows.Count);
                Assert.Equal(1, WinflowsData.ProjectUnits.Rows.Count);
                Assert.True(FlowsheetData.isSingleStage);
                // The main toolbar's New button now sits in the flowsheet's toolbar.
                Assert.NotNull(flowSheet.childToolstrip.Items["newToolStripButton"]);

                // A second New replaces the first flowsheet: one at a time.
                TestProject.CloseOpenProjects();
                Assert.Null(flowSheet.childToolstrip.Items["newToolStripButton"]);
                FlowSheetForm second = main.NewFlowSheet();
                Assert.Single(main.MdiChildren);
                TestProject.CloseOpenProjects();
            }
        }

        [Fact]
        public void LayoutToggle_ChangesLayoutAndRecomputesFlows()
        {
            using (MDIParentForm main = new MDIParentForm())
            {
                main.Show();
                FlowSheetForm flowSheet = main.NewFlowSheet();
                WinflowsData.FlowSpecification.Rows[0]["Feed"] = 0.01;
                WinflowsData.FlowSpecification.Rows[0]["Flow Spec"] = 1;
                Field<ToolStripButton>(flowSheet, "singlePassTSButton").PerformClick();
                TextBox product = Field<TextBox>(flowSheet, "txtProduct");
                string singlePassProduct = product.Text;

                Field<ToolStripButton>(flowSheet, "twoPassTSButton").PerformClick();

                Assert.True(FlowsheetData.isTwoPass);
                Assert.False(FlowsheetData.isSingleStage);
                Assert.True(Field<Button>(flowSheet, "btnRO2").Visible);
                Assert.NotEqual(singlePassProduct, product.Text);

                // Back to one pass: the second pass's array is dropped with it.
                WinflowsData.ROData.Rows.Add(new object[] { 1, 75, false, 0, 0, 1, 0, 0, 0, 0, 0, "", 25 });
                WinflowsData.ROData.Rows.Add(new object[] { 2, 75, false, 0, 0, 1, 0, 0, 0, 0, 0, "", 25 });
                Field<ToolStripButton>(flowSheet, "singlePassTSButton").PerformClick();
                Assert.True(FlowsheetData.isSingleStage);
                Assert.Null(WinflowsData.ROData.Rows.Find(2));
                Assert.NotNull(WinflowsData.ROData.Rows.Find(1));
                Assert.Equal(singlePassProduct, product.Text);
                TestProject.CloseOpenProjects();
            }
        }

        [Fact]
        public void Toggles_BypassAndStripperFollowTheButtons()
        {
            using (MDIParentForm main = new MDIParentForm())
            {
                main.Show();
                FlowSheetForm flowSheet = main.NewFlowSheet();
                ToolStripButton bypass = Field<ToolStripButton>(flowSheet, "toolStripButton15");
                WinflowsData.FlowSpecification.Rows[0]["ByPass"] = 0.001;
                bypass.PerformClick();
                Assert.True(FlowsheetData.isFeedByPass);
                Assert.True(Field<ToolStripMenuItem>(flowSheet, "feedBypassToolStripMenuItem").Checked);
                bypass.PerformClick();
                Assert.False(FlowsheetData.isFeedByPass);
                Assert.Equal(0.0, Convert.ToDouble(WinflowsData.FlowSpecification.Rows[0]["ByPass"]));

                // The menu item drives the same toggle: the feed stripper gets its default row.
                Field<ToolStripMenuItem>(flowSheet, "co2StripperFeedToolStripMenuItem").PerformClick();
                Assert.True(FlowsheetData.isFeedStripper);
                Assert.True(Field<ToolStripButton>(flowSheet, "feedStripperToolStripButton").Checked);
                Assert.NotNull(WinflowsData.Stripping.Rows.Find(1));
                TestProject.CloseOpenProjects();
            }
        }
    }
}
