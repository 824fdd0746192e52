/*
 * Tests of the program's start: a copy of the built program launched under mono that records its
 * update check in its own config, the work exchanger's default discharge pressure in the display
 * unit, and the main window's File > New, layout, bypass and stripper toggles and configuration
 * dialog. WinflowsData, FlowsheetData and UnitHelper are static and shared by every test, so the
 * constructor closes projects left open, and the form tests close theirs before they end. Field<T>
 * reaches the forms' private controls by reflection so the tests can press buttons and read boxes
 * as a user would.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Forms;
using AppUI;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using Xunit;

namespace AppUI.Tests
{
    /// <summary>The start: the main window, File > New and the flowsheet configuration.</summary>
    public class StartTests
    {
        /// <summary>
        /// Static, so all tests of this class share one master data path; the Guid keeps it apart
        /// from other runs' files.
        /// </summary>
        private static readonly string TempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "winflows-start-" + Guid.NewGuid().ToString("N") + ".prd");

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every one of them.
        /// </summary>
        public StartTests()
        {
            TestProject.CloseOpenProjects();
            // The master data from the shipped file, not a user's (possibly older) copy.
            Environment.SetEnvironmentVariable(Connection.PathSetting, TempFile);
        }

        /// <summary>
        /// Looks up an instance field, public or not, by its exact name; a misspelt name makes
        /// GetField return null and this line throw.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// The start-up update check writes the day it ran to the Lastchecked setting, so the
        /// next start within 30 days does not check (nor show a newer version's notice) again.
        /// </summary>
        [Fact]
        public void StartUpUpdateCheck_WritesTheDayItRan()
        {
            // The test's output directory, from which the program and its master data are copied,
            // so the launched copy rewrites a config of its own and not the test's.
            string bin = System.IO.Path.GetDirectoryName(new Uri(typeof(MDIParentForm).Assembly.CodeBase).LocalPath);
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "winflows-start-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "MasterData"));
            // Only the program's .dll, .exe and .exe.config files; the MasterData folder is copied
            // separately below.
            foreach (string file in System.IO.Directory.GetFiles(bin).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe") || f.EndsWith(".exe.config")))
                System.IO.File.Copy(file, System.IO.Path.Combine(dir, System.IO.Path.GetFileName(file)));
            foreach (string file in System.IO.Directory.GetFiles(System.IO.Path.Combine(bin, "MasterData")))
                System.IO.File.Copy(file, System.IO.Path.Combine(dir, "MasterData", System.IO.Path.GetFileName(file)));
            string config = System.IO.Path.Combine(dir, "AppUI.exe.config");
            XDocument settings = XDocument.Load(config);
            // A date far more than 30 days back makes the program check at start, and the same
            // string is the value the polling loop waits to see replaced.
            settings.Descendants("add").Single(a => (string)a.Attribute("key") == "Lastchecked").SetAttributeValue("value", "01/01/2000");
            settings.Save(config);
            // While the program rewrites the file it can be read empty: that counts as not yet written.
            Func<string> lastChecked = () =>
            {
                // An XmlException while the program is mid-write returns the old value, so the
                // loop keeps waiting instead of failing.
                try { return XDocument.Load(config).Descendants("add").Single(a => (string)a.Attribute("key") == "Lastchecked").Attribute("value").Value; }
                catch (System.Xml.XmlException) { return "01/01/2000"; }
            };
            // Started from the copied directory as working directory, so the copy's config and
            // master data are the ones it opens.
            using (Process program = Process.Start(new ProcessStartInfo("mono", "\"" + System.IO.Path.Combine(dir, "AppUI.exe") + "\"") { UseShellExecute = false, WorkingDirectory = dir }))
            {
                try
                {
                    // Polls at most 60 times at 500 ms, about 30 seconds, and stops as soon as the
                    // value differs from the old one.
                    for (int i = 0; i < 60 && lastChecked() == "01/01/2000"; i++)
                        System.Threading.Thread.Sleep(500);
                    // Month/day/year with the invariant culture, whatever the machine's culture; a
                    // date written in any other format fails here.
                    Assert.Equal(DateTime.Today.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), lastChecked());
                }
                finally
                {
                    // Killed whether or not the assertion passed, and waited for, so the copied
                    // files are no longer held when the directory is deleted.
                    program.Kill();
                    program.WaitForExit();
                    System.IO.Directory.Delete(dir, true);
                }
            }
        }

        /// <summary>
        /// With pressure in bar, a new design's work exchanger shows its default low-pressure
        /// discharge pressure with the display unit, not the master data's psi.
        /// </summary>
        [Fact]
        public void WorkExchanger_ShowsTheDefaultDischargePressureInTheDisplayUnit()
        {
            // Saved and restored in finally because PresUnit is static and read by the other
            // tests.
            short pressure = UnitHelper.PresUnit;
            // The unit the assertions below expect to be labelled bar.
            UnitHelper.PresUnit = 9;
            // Both tables cleared so the form finds no stored work exchanger and shows its
            // defaults, with the locator holding one work-exchanger row.
            WinflowsData.WorkExchanger.Rows.Clear();
            WinflowsData.ERDLocator.Rows.Clear();
            WinflowsData.ERDLocator.Rows.Add(ERDLocator.WorkExchanger);
            try
            {
                using (ERI eri = new ERI())
                {
                    eri.Show();
                    // Searched through all child controls; Single fails if the grid has no row, or
                    // more than one, with ParamID 2.
                    DataGridViewRow discharge = ((DataGridView)eri.Controls.Find("dgrdWorkExch1", true)[0]).Rows.Cast<DataGridViewRow>()
                        .Single(r => Convert.ToInt32(r.Cells["ParamID"].Value) == 2);
                    Assert.Equal("bar", discharge.Cells["Unit"].Value);
                    // Compared to three decimals with the library's default rather than a fixed
                    // number, so it follows that default.
                    Assert.Equal(Utilities.DefaultLPDischargePressure(), Convert.ToDouble(discharge.Cells["Value"].Value), 3);
                }
            }
            finally
            {
                UnitHelper.PresUnit = pressure;
            }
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
                // Found by position: a top-level menu item added or removed ahead of it shifts the
                // index and breaks the cast or the lookups.
                ToolStripMenuItem results = (ToolStripMenuItem)menu.Items[11];
                foreach (string item in new[] { "capexOpexToolStripMenuItem", "streamDataResultsToolStripMenuItem", "explorerDataResultsToolStripMenuItem" })
                    Assert.NotNull(results.DropDownItems[item]);
                Assert.NotNull(main.Controls["lblReport"]);
                // Closes the flowsheet NewFlowSheet opened, so its tables do not carry into the
                // next test.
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
                // A new flowsheet holds exactly one row in each of these tables and starts as a
                // single stage.
                Assert.Equal(1, WinflowsData.FlowSheet.Rows.Count);
                Assert.Equal(1, WinflowsData.FlowSpecification.Rows.Count);
                Assert.Equal(1, WinflowsData.ProjectUnits.Rows.Count);
                Assert.True(FlowsheetData.isSingleStage);
                // The main toolbar's New button now sits in the flowsheet's toolbar.
                Assert.NotNull(flowSheet.childToolstrip.Items["newToolStripButton"]);

                // A second New replaces the first flowsheet: one at a time.
                TestProject.CloseOpenProjects();
                // Closing the flowsheet takes the merged New button back out of its toolbar.
                Assert.Null(flowSheet.childToolstrip.Items["newToolStripButton"]);
                FlowSheetForm second = main.NewFlowSheet();
                // After close and a second New, only the second flowsheet is a child.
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
                // Feed specified (Flow Spec 1) at 0.01 internal units, so the product box is
                // computed from the feed and the recoveries and differs between layouts.
                WinflowsData.FlowSpecification.Rows[0]["Feed"] = 0.01;
                WinflowsData.FlowSpecification.Rows[0]["Flow Spec"] = 1;
                // Single pass clicked first to record its product as the baseline the later steps
                // compare with.
                Field<ToolStripButton>(flowSheet, "singlePassTSButton").PerformClick();
                TextBox product = Field<TextBox>(flowSheet, "txtProduct");
                string singlePassProduct = product.Text;

                Field<ToolStripButton>(flowSheet, "twoPassTSButton").PerformClick();

                Assert.True(FlowsheetData.isTwoPass);
                Assert.False(FlowsheetData.isSingleStage);
                Assert.True(Field<Button>(flowSheet, "btnRO2").Visible);
                // A different product text shows the flows were recomputed for two passes.
                Assert.NotEqual(singlePassProduct, product.Text);

                // Back to one pass: the second pass's array is dropped with it.
                WinflowsData.ROData.Rows.Add(new object[] { 1, 75, false, 0, 0, 1, 0, 0, 0, 0, 0, "", 25 });
                WinflowsData.ROData.Rows.Add(new object[] { 2, 75, false, 0, 0, 1, 0, 0, 0, 0, 0, "", 25 });
                Field<ToolStripButton>(flowSheet, "singlePassTSButton").PerformClick();
                Assert.True(FlowsheetData.isSingleStage);
                Assert.Null(WinflowsData.ROData.Rows.Find(2));
                Assert.NotNull(WinflowsData.ROData.Rows.Find(1));
                // Back on one pass the same feed gives the same product as before.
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
                // Clicked twice: the first click turns the bypass on and checks its menu item, the
                // second turns it off and zeroes the stored bypass.
                ToolStripButton bypass = Field<ToolStripButton>(flowSheet, "toolStripButton15");
                // A non-zero bypass, so the reset to 0.0 after the second click can be seen.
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

        [Fact]
        public void Configuration_DrawsTheFeedUnitsItChose()
        {
            using (MDIParentForm main = new MDIParentForm())
            {
                main.Show();
                FlowSheetForm flowSheet = main.NewFlowSheet();
                // The dialog the menu item opens is answered from onDialog: four options ticked,
                // then OK.
                TestProject.Answering(() => Field<ToolStripMenuItem>(flowSheet, "flowsheetToolStripMenuItem2").PerformClick(), onDialog: page =>
                {
                    foreach (string option in new[] { "chkbxFeedPreDose", "chkFeedAfterDose", "chkFeedStripper", "chkArgoAnalyzer" })
                        Field<CheckBox>(page, option).Checked = true;
                    Field<Button>(page, "btnOK").PerformClick();
                });
                // The button name is the assertion's message, so a failure names the unit not
                // drawn.
                foreach (string unit in new[] { "btnFeedPreDose", "btnFeedAfterDose", "btnFeedStripper", "btnArgoAnalyzer" })
                    Assert.True(Field<Button>(flowSheet, unit).Visible, unit);
                Assert.True(Field<ToolStripButton>(flowSheet, "feedStripperToolStripButton").Checked);
                // Choosing the stripper in the dialog also gives Stripping its row 1, as the menu
                // toggle does.
                Assert.NotNull(WinflowsData.Stripping.Rows.Find(1));
                TestProject.CloseOpenProjects();
            }
        }
    }
}
