using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppUI;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using Xunit;

namespace AppUI.Tests
{
    /// <summary>
    /// A project as a user makes it from the main window: File > New, the feed water, flow
    /// rate and RO array dialogs opened from the diagram, Calculate, then Save, close and
    /// File > Open. Modal dialogs are answered by a timer.
    /// </summary>
    public class ProjectFilesTests : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private const int Product = 33;
        private static readonly string MasterFile = Path.Combine(Path.GetTempPath(), "winflows-files-" + Guid.NewGuid().ToString("N") + ".prd");
        private readonly string folder = Path.Combine(Path.GetTempPath(), "winflows-files-" + Guid.NewGuid().ToString("N"));
        private readonly MDIParentForm main;
        /// <summary>Texts of the message boxes answered while a step ran.</summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>The statics this class changes, put back after each test.</summary>
        private readonly short[] units = { UnitHelper.TempUnit, UnitHelper.PresUnit, UnitHelper.FlowUnit, UnitHelper.FluxUnit, UnitHelper.PowerUnit, UnitHelper.VolumeUnit };
        private readonly string language = Globals.cmbLanguage;
        private readonly string masterPath = Environment.GetEnvironmentVariable(Connection.PathSetting);

        public ProjectFilesTests()
        {
            TestProject.CloseOpenProjects();
            Environment.SetEnvironmentVariable(Connection.PathSetting, MasterFile);
            Directory.CreateDirectory(folder);
            Globals.cmbLanguage = "English";
            UnitHelper.TempUnit = UnitHelper.UNIT_DEGC;
            UnitHelper.PresUnit = UnitHelper.UNIT_BAR;
            UnitHelper.FlowUnit = 14;
            UnitHelper.FluxUnit = 2;
            UnitHelper.PowerUnit = 1;
            UnitHelper.VolumeUnit = 1;
            // The new project takes the current units (m³/h, bar, °C) into its ProjectUnits row.
            WinflowsData.WinflowsDataBase.Clear();
            main = new MDIParentForm();
            main.Show();
        }

        public void Dispose()
        {
            FlowSheetForm open = main.ActiveFlowSheet;
            if (open != null)
                Answering(open.Close, "No");
            main.Dispose();
            // Closing a flowsheet drops the stream slots; they are set up again for the next test.
            WinflowsData.streams = new StreamType[77];
            for (int i = 0; i < 77; i++)
                WinflowsData.streams[i] = new StreamType(34);
            UnitHelper.TempUnit = units[0];
            UnitHelper.PresUnit = units[1];
            UnitHelper.FlowUnit = units[2];
            UnitHelper.FluxUnit = units[3];
            UnitHelper.PowerUnit = units[4];
            UnitHelper.VolumeUnit = units[5];
            Globals.cmbLanguage = language;
            Environment.SetEnvironmentVariable(Connection.PathSetting, masterPath);
            Directory.Delete(folder, true);
        }

        private static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, Members).GetValue(form);
        }

        private static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, Members).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        private void Answering(Action action, string answer = "OK", string fileName = null, Action<Form> onDialog = null)
        {
            messages.AddRange(TestProject.Answering(action, answer, fileName, onDialog));
        }

        private static void EnterIon(WaterAnalysisForm form, int ionId, double mgl)
        {
            DataGridView grid = Get<DataGridView>(form, "dgrdWater");
            grid.Rows[ionId - 1].Cells["mg/l"].Value = mgl;
            form.GetType().GetMethod("dgrdWater_CellEndEdit", Members).Invoke(form,
                new object[] { grid, new DataGridViewCellEventArgs(grid.Columns["mg/l"].Index, ionId - 1) });
        }

        /// <summary>
        /// File > New, then a brackish feed, 10 m³/h of product at 75 % and one stage of two
        /// vessels of six AG-400, all entered in the dialogs the diagram opens; then Calculate.
        /// </summary>
        private FlowSheetForm DesignAndCalculate()
        {
            ((ToolStripMenuItem)Get<ToolStripMenuItem>(main, "newToolStripMenuItem")).PerformClick();
            FlowSheetForm flowSheet = main.ActiveFlowSheet;

            Answering(Get<Button>(flowSheet, "btnWaterAnalysis").PerformClick, onDialog: f =>
            {
                WaterAnalysisForm water = (WaterAnalysisForm)f;
                EnterIon(water, 1, 80);
                EnterIon(water, 3, 400);
                EnterIon(water, 12, 500);
                Get<TextBox>(water, "txtTotalAlkalinity").Text = "120";
                Get<TextBox>(water, "txtPh").Text = "7.5";
                Click(water, "btnBalance_Click");
                Click(water, "btnAddCl_Click");
                Click(water, "btnOK_Click");
            });
            Assert.True(FlowsheetData.isFeedOK, string.Join(" | ", messages));

            Answering(Get<Button>(flowSheet, "btnFeed").PerformClick, onDialog: f =>
            {
                Get<RadioButton>(f, "radBtnSpecProduct").Checked = true;
                Get<TextBox>(f, "textProduct").Text = "10";
                Get<NumericUpDown>(f, "txtRecovery").Value = 75;
                Click(f, "btnOK_Click");
            });
            Assert.True(FlowsheetData.isFlowRatesOK, string.Join(" | ", messages));

            Answering(Get<Button>(flowSheet, "btnRO1").PerformClick, onDialog: f =>
            {
                DataGridView stages = (DataGridView)f.Controls.Find("dgvPass1", true)[0];
                stages.Rows[0].Cells[1].Value = 2;
                stages.Rows[0].Cells[2].Value = 6;
                stages.Rows[0].Cells[3].Value = "AG-400";
                f.DialogResult = DialogResult.OK;
                Click(f, "btnOK_Click");
            });
            Assert.Equal(1, Convert.ToInt32(WinflowsData.ROData.Rows.Find(1)["NumBanks"]));

            // Calculate runs the simulator and then shows the results explorer, closed here.
            Answering(Get<ToolStripMenuItem>(flowSheet, "calculateToolStripMenuItem").PerformClick,
                onDialog: f => { if (f is Explorer) f.Close(); });
            return flowSheet;
        }

        private ToolStripItem ResultsItem(string name)
        {
            return ((ToolStripMenuItem)((MenuStrip)main.Controls["menuStrip1"]).Items[11]).DropDownItems[name];
        }

        [Fact]
        public void NewProjectDrivenThroughTheFormsCalculatesASingleStage()
        {
            FlowSheetForm flowSheet = DesignAndCalculate();

            Assert.False(Globals.isRecalcNeeded);
            Assert.Equal(10, UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(Product), UnitHelper.FlowUnit), 1);
            Assert.InRange(StreamsHelper.GetStreamTDS(Product), 0.001 * StreamsHelper.GetStreamTDS(0), 0.05 * StreamsHelper.GetStreamTDS(0));
            // The diagram's flow boxes and the main window's results menu follow the calculation.
            Assert.Equal(10, Convert.ToDouble(Get<TextBox>(flowSheet, "txtProduct").Text), 1);
            Assert.Equal(13.33, Convert.ToDouble(Get<TextBox>(flowSheet, "txtFeedFlow").Text), 1);
            foreach (string item in new[] { "capexOpexToolStripMenuItem", "streamDataResultsToolStripMenuItem", "explorerDataResultsToolStripMenuItem" })
                Assert.True(ResultsItem(item).Enabled, item);
        }

        [Fact]
        public void FlowBoxesTakeAPartlyTypedOrEmptiedEntryWithoutFailing()
        {
            ((ToolStripMenuItem)Get<ToolStripMenuItem>(main, "newToolStripMenuItem")).PerformClick();
            FlowSheetForm flowSheet = main.ActiveFlowSheet;

            // Two pass: a recycle typed from its decimal separator on counts once it is a number.
            Answering(Get<ToolStripButton>(flowSheet, "twoPassTSButton").PerformClick);
            Exception error = null;
            decimal maximum = 0;
            Answering(Get<Button>(flowSheet, "btnFeed").PerformClick, onDialog: f =>
            {
                try
                {
                    Get<TextBox>(f, "txtRecycle21").Text = Globals.DecimalChar;
                    Get<TextBox>(f, "txtRecycle21").Text = Globals.DecimalChar + "5";
                    maximum = Get<NumericUpDown>(f, "txtRecovery").Maximum;
                }
                catch (Exception e) { error = e; }
                f.Close();
            });
            Assert.Null(error);
            Assert.Equal(1000, maximum);

            // The diagram's flow boxes: an emptied feed is refused, a product that is no number
            // is left alone.
            messages.Clear();
            Get<TextBox>(flowSheet, "txtFeedFlow").Text = "";
            Answering(() => Click(flowSheet, "textBox3_Leave"));
            Get<TextBox>(flowSheet, "txtProduct").Text = "ten";
            Answering(() => Click(flowSheet, "txtProduct_Leave"));
            Assert.Equal(new[] { "Flow rates should not be zero !" }, messages);
        }

        [Fact]
        public void FeedDoseReachesTheTargetPHAndADosePointWithoutAChemicalIsRefused()
        {
            FlowSheetForm flowSheet = DesignAndCalculate();
            ToolStripMenuItem calculate = Get<ToolStripMenuItem>(flowSheet, "calculateToolStripMenuItem");
            Action<Form> closeExplorer = f => { if (f is Explorer) f.Close(); };

            // Feed pre-dosing switched on with no chemical: Calculate refuses and switches it off.
            Get<ToolStripButton>(flowSheet, "feedPreDoseToolStripButton").Checked = true;
            messages.Clear();
            Answering(calculate.PerformClick, onDialog: closeExplorer);
            Assert.Equal(new[] { "Select a dosing chemical for PreFeedDosing" }, messages);
            Assert.False(FlowsheetData.isFeedPreDose);

            // The refusal leaves the toolbar button checked, so it is toggled to switch the point
            // on again. Sulfuric acid to pH 6.5 is chosen in the dialog the dose button opens.
            Get<ToolStripButton>(flowSheet, "feedPreDoseToolStripButton").Checked = false;
            Get<ToolStripButton>(flowSheet, "feedPreDoseToolStripButton").Checked = true;
            Answering(Get<Button>(flowSheet, "btnFeedPreDose").PerformClick, onDialog: f =>
            {
                Get<ComboBox>(f, "cmbPreFeedChem").SelectedValue = 1;
                Get<RadioButton>(f, "rbPrePH").Checked = true;
                Get<TextBox>(f, "txtPrePh").Text = "6.5";
                Click(f, "btnOK_Click");
            });
            Assert.Equal("H2SO4", Globals.FeedPreChem);
            Assert.True(FlowsheetData.isFeedPreDose);
            messages.Clear();
            Answering(calculate.PerformClick, onDialog: closeExplorer);
            Assert.Empty(messages);

            double kgPerM3 = Convert.ToDouble(WinflowsData.Dosing.Rows.Find(1)["AddedKGPCM"]);
            Assert.Equal(6.5, WinflowsData.streams[StreamsHelper.STRM_PREDOSED_FEED].PH, 3);
            // By hand: the acid turns bicarbonate into CO2, CO2/HCO3 = [H+]/K1 goes from 0.071 at
            // pH 7.5 to 0.71 at 6.5, and each H2SO4 gives two protons.
            double hco3 = WinflowsData.streams[StreamsHelper.STRM_NET_FEED].Ions[31];
            double byHand = hco3 * (1 - 1.0707 / 1.707) / 2 * 98.08;
            Assert.InRange(kgPerM3, 0.8 * byHand, 1.25 * byHand);
            // The library's dose on the same feed reproduces it.
            Assert.Equal(kgPerM3, ChemicalTreatment.DoseStream(StreamsHelper.STRM_NET_FEED, StreamsHelper.STRM_TEMP_1, 1, 1, 6.5f, 0, 0, 0, out double kgPerS, 1), 6);

            // The dosing dialog shows the dose of the last calculation.
            string shown = null;
            Answering(Get<Button>(flowSheet, "btnFeedPreDose").PerformClick, onDialog: f =>
            {
                shown = Get<Label>(f, "lblChemicalDose").Text;
                f.Close();
            });
            Assert.Contains("H2SO4", shown);
            Assert.Contains(Math.Round(kgPerM3 * 1000, 2) + " ppm", shown);
        }

        [Fact]
        public void SavedProjectOpensWithItsFlowsheetAndResults()
        {
            FlowSheetForm flowSheet = DesignAndCalculate();
            Get<ToolStripButton>(flowSheet, "CFTSButton").PerformClick();
            bool cartridgeFilter = FlowsheetData.isCF;
            double product = StreamsHelper.GetStreamTDS(Product);
            string file = Path.Combine(folder, "brackish.win");

            Answering(Get<ToolStripMenuItem>(flowSheet, "saveToolStripMenuItem").PerformClick, fileName: file);
            Assert.True(File.Exists(file));
            Assert.Equal("brackish", WinflowsData.ProjectInfo.Rows[0]["ProjectName"]);
            // Saved: closing asks nothing and clears the design.
            messages.Clear();
            Answering(flowSheet.Close, "No");
            Assert.Empty(messages);
            Assert.Equal(0, WinflowsData.ROData.Rows.Count);

            FlowSheetForm reopened = null;
            Answering(() => reopened = main.OpenProject(file));
            Assert.Equal("brackish.win", reopened.Text);
            Assert.Equal(file, MDIParentForm.RecentFiles[0]);
            Assert.Equal(cartridgeFilter, FlowsheetData.isCF);
            Assert.True(FlowsheetData.isSingleStage && FlowsheetData.isFeedOK && FlowsheetData.isFlowRatesOK && FlowsheetData.isArrayOK);
            Assert.Equal(6, Convert.ToInt32(WinflowsData.ROElementData.Rows.Find(new object[] { 1, 1 })["Element"]));
            Assert.Equal(10, Convert.ToDouble(Get<TextBox>(reopened, "txtProduct").Text), 1);
            // The feed water dialog shows the stored analysis again.
            double chloride = 0;
            Answering(Get<Button>(reopened, "btnWaterAnalysis").PerformClick, onDialog: f =>
            {
                DataGridViewRow row = Get<DataGridView>(f, "dgrdWater").Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["IonId"].Value) == 12);
                chloride = Convert.ToDouble(row.Cells["mg/l"].Value);
                f.Close();
            });
            Assert.Equal(Convert.ToDouble(WinflowsData.WAComposition.Select("IonID = 12")[0]["mg/l"]), chloride, 3);
            Assert.True(chloride > 500);

            // The reopened design calculates to the same product.
            Answering(Get<ToolStripMenuItem>(reopened, "calculateToolStripMenuItem").PerformClick,
                onDialog: f => { if (f is Explorer) f.Close(); });
            Assert.Equal(product, StreamsHelper.GetStreamTDS(Product), 6);
        }

        [Fact]
        public void SavedPeltonWheelIsOnTheReopenedDiagram()
        {
            ((ToolStripMenuItem)Get<ToolStripMenuItem>(main, "newToolStripMenuItem")).PerformClick();
            FlowSheetForm flowSheet = main.ActiveFlowSheet;
            Answering(Get<ToolStripButton>(flowSheet, "PeltonTSButton").PerformClick);
            string file = Path.Combine(folder, "pelton.win");
            Answering(Get<ToolStripMenuItem>(flowSheet, "saveToolStripMenuItem").PerformClick, fileName: file);
            Answering(flowSheet.Close, "No");

            FlowSheetForm reopened = null;
            Answering(() => reopened = main.OpenProject(file));
            Assert.True(FlowsheetData.isPelton);
            Assert.True(Get<ToolStripButton>(reopened, "PeltonTSButton").Checked);
        }

        [Fact]
        public void ClosingWithUnsavedChangesAsksToSave()
        {
            ((ToolStripMenuItem)Get<ToolStripMenuItem>(main, "newToolStripMenuItem")).PerformClick();
            FlowSheetForm flowSheet = main.ActiveFlowSheet;
            Answering(Get<ToolStripMenuItem>(flowSheet, "projectInfoToolStripMenuItem").PerformClick, onDialog: f =>
            {
                ((TextBox)f.Controls.Find("txtEngineer", true)[0]).Text = "A. Designer";
                Click(f, "btnOK_Click");
            });

            // Cancel keeps the project open.
            Answering(flowSheet.Close, "Cancel");
            Assert.Equal(new[] { "Do you want to save the design?" }, messages);
            Assert.False(flowSheet.IsDisposed);

            // Yes saves it under the name picked, with the project information.
            string file = Path.Combine(folder, "asked.win");
            Answering(flowSheet.Close, "Yes", file);
            Assert.True(flowSheet.IsDisposed);
            DataSet saved = new DataSet();
            saved.ReadXml(file);
            Assert.Equal("A. Designer", saved.Tables["ProjectInfo"].Rows[0]["Engineer"]);
        }

        [Fact]
        public void ClosingKeepsTheProjectWhoseSaveFails()
        {
            ((ToolStripMenuItem)Get<ToolStripMenuItem>(main, "newToolStripMenuItem")).PerformClick();
            FlowSheetForm flowSheet = main.ActiveFlowSheet;
            Answering(Get<ToolStripMenuItem>(flowSheet, "projectInfoToolStripMenuItem").PerformClick, onDialog: f =>
            {
                ((TextBox)f.Controls.Find("txtEngineer", true)[0]).Text = "A. Designer";
                Click(f, "btnOK_Click");
            });

            // Yes, then a file that cannot be written: the failure is told and the design stays.
            Answering(flowSheet.Close, "Yes", "/proc/asked.win");
            Assert.Equal(2, messages.Count);
            Assert.False(flowSheet.IsDisposed);
            Assert.Equal("A. Designer", WinflowsData.ProjectInfo.Rows[0]["Engineer"]);
        }
    }
}
