/*
 * Drives the UF design window through reflection on its private controls and handlers, then checks
 * what Calculate, Save, Print and the field-leave checks produce. Each test starts from the
 * constructor's reset of units, language and UF tables, builds a design with OpenDesign, and runs
 * inside a ModalWatcher whose timer ticks within the modal loops the handlers open, copying result
 * tables and message texts before closing those windows. Assertions compare the captured tables,
 * form fields, the shared FlowSheetForm.UFClass, the saved UF tables or the printed workbook with
 * values derived from the flux table and the module area.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using Xunit;

namespace AppUI.Tests
{
    /// <summary>
    /// The UF design window driven as a user would: pick a water source, module and rack, type
    /// the flows, press Calculate. Modal windows it opens (the results, message boxes) are read
    /// and closed by a watcher. Master data comes from a temporary copy of the shipped file.
    /// </summary>
    public class UFTests
    {
        /// <summary>
        /// The GUID gives each test process its own master-data file, so runs never share or
        /// overwrite one another's copy; being static, it is the same path for every test in one
        /// run.
        /// </summary>
        private static readonly string TempFile = Path.Combine(Path.GetTempPath(), "winflows-uf-" + Guid.NewGuid().ToString("N") + ".prd");

        /// <summary>ft2 to m2, and gfd per m/h (1 m/h = 589.017 gfd).</summary>
        private const double M2PerFt2 = 0.09290304;
        /// <summary>
        /// Derived as 24 h × 264.172 gal/m³ ÷ 10.7639 ft²/m², so one m³ per m² per hour is about
        /// 589.02 gal per ft² per day.
        /// </summary>
        private const double GfdPerMh = 589.0172819306678;

        /// <summary>
        /// xUnit builds a new instance for each test, so this resets the statics every test shares:
        /// the master-data path, language, unit choices, both UF tables and the UF model object.
        /// Without it, a row saved by one test would change what another reopens.
        /// </summary>
        public UFTests()
        {
            Environment.SetEnvironmentVariable(Connection.PathSetting, TempFile);
            Globals.cmbLanguage = "English";
            UnitHelper.TempUnit = 2;
            UnitHelper.FluxUnit = 1;
            UnitHelper.FlowUnit = 5;
            UnitHelper.VolumeUnit = 1;
            UnitHelper.PresUnit = 1;
            UnitHelper.PowerUnit = 1;
            WinflowsData.UFModule.Clear();
            WinflowsData.UFSubWinData.Clear();
            FlowSheetForm.UFClass = new UFModule();
        }

        /// <summary>
        /// Looks up public or private instance fields by name; a wrong name makes GetField return
        /// null and the cast line throw, failing the test.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// Calls a private event handler directly with the given sender and EventArgs.Empty, as the
        /// control's event would, without needing focus or a click.
        /// </summary>
        private static void Handler(Form form, string name, object sender)
        {
            form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new[] { sender, EventArgs.Empty });
        }

        /// <summary>Reads and closes the modal windows a handler opens while it runs.</summary>
        private sealed class ModalWatcher : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread through the message loop, so its ticks
            /// keep running inside a handler's ShowDialog loop and can close that window.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 50 };
            public readonly List<string> Messages = new List<string>();
            public DataTable Results;
            public DataTable Inputs;
            public DataTable Operation;

            /// <summary>
            /// Starts watching at once, so it must be created before the handler that opens a modal
            /// window.
            /// </summary>
            public ModalWatcher()
            {
                timer.Tick += Tick;
                timer.Start();
            }

            private void Tick(object sender, EventArgs e)
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Setting DialogResult ends the modal loop of UFOutputs, after its three
                    // tables have been kept for the test.
                    if (form is UFOutputs outputs)
                    {
                        Results = outputs.Results;
                        Inputs = outputs.Inputs;
                        Operation = outputs.Operation;
                        outputs.DialogResult = DialogResult.OK;
                    }
                    else if (form.GetType().Name == "MessageBoxForm")
                    {
                        // The message is taken as the first non-null private string field that
                        // differs from the window caption, so the caption text is never recorded
                        // as the message.
                        Messages.Add(form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form))
                            .FirstOrDefault(s => s != null && s != form.Text));
                        form.Close();
                    }
                }
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }

        /// <summary>
        /// Surface water below 5 NTU (typical 45, max 55 gfd), UF-550 modules in UFR-12 racks, at
        /// 20 °C where the temperature factor is 1.
        /// </summary>
        private static UFInputs OpenDesign(double m3PerDay, int trains, out int modules)
        {
            // Show creates the controls and runs the form's load, which fills the combo boxes the
            // selections below need.
            UFInputs form = new UFInputs();
            form.Show();
            Field<ComboBox>(form, "cmbUFModules").SelectedItem = "UF-550";
            Field<ComboBox>(form, "cmbRack").SelectedValue = 1;
            Field<ComboBox>(form, "cmbFeedSource").SelectedItem = "Surface water";
            Field<ComboBox>(form, "cmbSourceQuality").SelectedItem = "Turbidity < 5 NTU";
            Field<TextBox>(form, "txtMinDesignTemp").Text = "20";
            Field<TextBox>(form, "txtHoursPerDay").Text = "24";
            Field<TextBox>(form, "txtTimeForHeatingCIP").Text = "2";
            Field<TextBox>(form, "txtTargetInstaFlux").Text = "45";
            Field<TextBox>(form, "txtNetPermeateVolume").Text = m3PerDay.ToString();
            // The leave handler computes the minimum module count from the volume and flux; with
            // 5000 m³/day it gives ceil(5000 / (24 × 51.097 m² × 45/589.017)) = ceil(53.37) = 54.
            Handler(form, "txtNetPermeateVolume_Leave", form);
            modules = (int)Convert.ToDouble(Field<TextBox>(form, "txtMinNoModuleReq").Text);
            Field<TextBox>(form, "txtNoOfTrains").Text = trains.ToString();
            // Ceiling division over the trains: 54 modules on 2 trains gives (54 + 1) / 2 = 27 per
            // train.
            Field<TextBox>(form, "txtNoModuleTrain").Text = ((modules + trains - 1) / trains).ToString();
            // Racks hold 12 modules each, so 27 per train needs (27 + 11) / 12 = 3 racks.
            Field<TextBox>(form, "txtNoRackSize1").Text = ((modules + trains - 1) / trains + 11) / 12 + "";
            return form;
        }

        [Fact]
        public void DesignGivesModulesRacksAndFluxFromTheFluxTable()
        {
            using (ModalWatcher watcher = new ModalWatcher())
            using (UFInputs form = OpenDesign(5000, 2, out int modules))
            {
                Assert.Equal("45", Field<TextBox>(form, "txtTypicalFlux").Text);
                Assert.Equal("55.00", Field<TextBox>(form, "txtMaxFlux").Text);
                Assert.Equal("95", Field<TextBox>(form, "txtUFPermeateRecovery").Text);
                double area = 550 * M2PerFt2;
                Assert.Equal(Math.Ceiling(5000 / (24 * area * 45 / GfdPerMh)), modules, 0);

                Handler(form, "btnCalculateUF_Click", form);
                Assert.Empty(watcher.Messages);
                Assert.NotNull(watcher.Results);
                DataRow[] rows = watcher.Results.Rows.Cast<DataRow>().ToArray();
                // 27 modules per train in 3 racks of 12; net flux at or below the 45 gfd target
                Assert.Equal(45.0, Convert.ToDouble(rows[0][1]), 2);
                // 5000/24 = 208.33 m³/h over 54 modules of 51.097 m² is 0.0755 m/h, about 44.47
                // gfd, which lies under the 45 gfd target.
                double net = 5000.0 / 24 / (2 * 27) / area * GfdPerMh;
                Assert.Equal(net, Convert.ToDouble(rows[1][1]), 0.006);
                Assert.InRange(net, 40, 45);
                // The second column is the flux with one train idle; with two trains the one left
                // carries all the flow, so the flux doubles.
                Assert.Equal(net * 2, Convert.ToDouble(rows[1][2]), 0.006);
                Assert.True(Convert.ToDouble(rows[2][1]) > net);
                // 27 modules fill 27 of the 36 rack sites (3 racks × 12), a ratio of 0.75.
                Assert.Equal(27.0 / 36, Convert.ToDouble(rows[7][1]), 2);
                Assert.Equal("Surface water", watcher.Inputs.Rows[3][1]);
                Assert.Equal("UFR-12", watcher.Inputs.Rows[1][1]);
                // the catalogue gives every operating value: flows, air, heater, chemicals
                Assert.All(watcher.Operation.Rows.Cast<DataRow>(), r => Assert.InRange(Convert.ToDouble(r[2]), 1e-6, 1e9));
                Assert.InRange(Convert.ToDouble(watcher.Operation.Rows[0][2]), 80, 95);
            }
        }

        [Fact]
        public void SavedDesignAndOtherInputsAreRestoredOnReopening()
        {
            using (ModalWatcher watcher = new ModalWatcher())
            {
                using (UFInputs form = OpenDesign(3300, 2, out int modules))
                {
                    using (UFSubForm sub = new UFSubForm(FlowSheetForm.UFClass))
                    {
                        DataTable backwash = (DataTable)Field<DataGridView>(sub, "dgvBackWash").DataSource;
                        // A negative downtime must be refused: the warning label is set and the
                        // model keeps its earlier value of 15.
                        backwash.Rows[7][2] = "-5";
                        Handler(sub, "btnOK_Click", sub);
                        Assert.StartsWith("\"Additional downtime per Backwash\" must be", Field<Label>(sub, "lblWarning").Text);
                        Assert.Equal("15", FlowSheetForm.UFClass.BackWash[7, 2]);
                        backwash.Rows[7][2] = "20";
                        Handler(sub, "btnOK_Click", sub);
                        Assert.Equal(DialogResult.OK, sub.DialogResult);
                    }
                    Assert.Equal("20", FlowSheetForm.UFClass.BackWash[7, 2]);
                    // a train count that is not whole stores nothing, and says so
                    Field<TextBox>(form, "txtNoOfTrains").Text = "2.5";
                    // Exactly one message and no saved module row prove the save stopped at the
                    // train-count check.
                    Handler(form, "btnSave_Click", form);
                    Assert.Single(watcher.Messages);
                    Assert.Equal(0, WinflowsData.UFModule.Rows.Count);
                    Field<TextBox>(form, "txtNoOfTrains").Text = "2";
                    Handler(form, "btnSave_Click", form);
                }
                // Saving also wrote the sub-window data, including the 12-module rack size.
                Assert.Equal("12", WinflowsData.UFSubWinData.Rows[0]["MaxModulesRack"]);

                // A fresh model object makes the reopened form restore every value from the saved
                // tables rather than from the object filled above.
                FlowSheetForm.UFClass = new UFModule();
                using (UFInputs form = new UFInputs())
                {
                    form.Show();
                    Assert.Equal("UF-550", Field<ComboBox>(form, "cmbUFModules").Text);
                    Assert.Equal(1, Field<ComboBox>(form, "cmbRack").SelectedValue);
                    Assert.Equal("Surface water", Field<ComboBox>(form, "cmbFeedSource").Text);
                    Assert.Equal("Turbidity < 5 NTU", Field<ComboBox>(form, "cmbSourceQuality").Text);
                    Assert.Equal("3300.00", Field<TextBox>(form, "txtNetPermeateVolume").Text);
                    Assert.Equal("45.00", Field<TextBox>(form, "txtTargetInstaFlux").Text);
                    Assert.Equal("2", Field<TextBox>(form, "txtNoOfTrains").Text);
                    // 3300 m³/day needs ceil(35.22) = 36 modules, so 18 per train on 2 trains and
                    // (18 + 11) / 12 = 2 racks.
                    Assert.Equal("18", Field<TextBox>(form, "txtNoModuleTrain").Text);
                    Assert.Equal("2", Field<TextBox>(form, "txtNoRackSize1").Text);
                    Assert.Equal("20", FlowSheetForm.UFClass.BackWash[7, 2]);
                }
                // Still one message, from the refused save, so reopening raised none.
                Assert.Single(watcher.Messages);
            }
        }

        [Fact]
        public void OutputsGiveTheTankVolumesInTheVolumeUnitAndEachFeedInputUnderItsLabel()
        {
            // 500,000 gal/day: the tanks are stored in m³ and shown in gallons
            UnitHelper.VolumeUnit = 3;
            using (ModalWatcher watcher = new ModalWatcher())
            using (UFInputs form = OpenDesign(500000, 2, out int modules))
            {
                Handler(form, "btnCalculateUF_Click", form);
                Assert.Empty(watcher.Messages);
                DataRow[] rows = watcher.Results.Rows.Cast<DataRow>().ToArray();
                Assert.EndsWith(", gal", rows[8][0].ToString());
                // 264.172 gallons per m³; the tolerance is 1% of the expected gallon value.
                Assert.Equal(FlowSheetForm.UFClass.VolWorkCIPTank * 264.172, Convert.ToDouble(rows[8][1]), 0.01 * FlowSheetForm.UFClass.VolWorkCIPTank * 264.172);
                Assert.Equal(FlowSheetForm.UFClass.VolBWTank * 264.172, Convert.ToDouble(rows[9][1]), 0.01 * FlowSheetForm.UFClass.VolBWTank * 264.172);
                Assert.InRange(FlowSheetForm.UFClass.VolWorkCIPTank, 1, 1e3);

                Assert.Equal(new object[] { "Feed Source and Quality", "Surface water" }, watcher.Inputs.Rows[3].ItemArray.Take(2));
                Assert.Equal(new object[] { "Feed Pretreatment", "Turbidity < 5 NTU" }, watcher.Inputs.Rows[4].ItemArray.Take(2));
            }
        }

        [Fact]
        public void MoreModulesThanTheRacksHoldGivesTheSpaceWarning()
        {
            using (ModalWatcher watcher = new ModalWatcher())
            using (UFInputs form = OpenDesign(5000, 2, out int modules))
            {
                TextBox perTrain = Field<TextBox>(form, "txtNoModuleTrain");
                // 27 per train fits the 36 sites, so leaving the field raises no message.
                Handler(form, "txtNoModuleTrain_Leave", perTrain);
                Assert.Empty(watcher.Messages);

                perTrain.Text = "40";
                Handler(form, "txtNoModuleTrain_Leave", perTrain);
                Assert.Equal("Number of modules are greater than the available space ( 36 )", watcher.Messages.Single());
                // 40 modules over 36 sites gives a ratio of 1.11.
                Assert.Equal((40.0 / 36).ToString("0.00"), Field<TextBox>(form, "txtModuleMaxSites").Text);
            }
        }

        [Fact]
        public void TargetFluxAboveTheMaximumGoesBackToTheSavedTarget()
        {
            using (ModalWatcher watcher = new ModalWatcher())
            using (UFInputs form = OpenDesign(5000, 2, out int modules))
            {
                // Saving first stores a target of 45, which the leave check restores when the new
                // target is refused.
                Handler(form, "btnSave_Click", form);
                TextBox target = Field<TextBox>(form, "txtTargetInstaFlux");
                target.Text = "60";
                Handler(form, "txtTargetInstaFlux_Leave", target);
                // 60 gfd exceeds the 55 gfd maximum for this source quality.
                Assert.StartsWith("Target instantaneous flux cannot be greater than the Maximum flux (55.00", watcher.Messages.Single());
                Assert.Equal("45.00", target.Text);
            }
        }

        [Fact]
        public void PrintWritesTheOutputsToAWorkbook()
        {
            // Print writes to this fixed path, so it is deleted first to make sure the file read
            // below comes from this run.
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Winflows UF Outputs.xls");
            File.Delete(file);
            using (ModalWatcher watcher = new ModalWatcher())
            using (UFInputs form = OpenDesign(5000, 2, out int modules))
            {
                Handler(form, "btnCalculateUF_Click", form);
                Handler(form, "btnPrint_Click", form);
                Assert.Empty(watcher.Messages);
            }
            try
            {
                HSSFWorkbook book;
                using (FileStream stream = File.OpenRead(file))
                    book = new HSSFWorkbook(stream);
                ISheet sheet = book.GetSheet("Outputs");
                Assert.Equal("All trains in operation", sheet.GetRow(2).GetCell(1).StringCellValue);
                Assert.StartsWith("Calculated Net Flux at 20", sheet.GetRow(5).GetCell(0).StringCellValue);
                // Excel reads the number-like texts as numbers
                Assert.Equal(Math.Round(FlowSheetForm.UFClass.FluxAllNet, 2), sheet.GetRow(5).GetCell(1).NumericCellValue);
                Assert.Equal(Math.Round(FlowSheetForm.UFClass.Flux1idleNet, 2), sheet.GetRow(5).GetCell(2).NumericCellValue);
                Assert.Equal(0.75, sheet.GetRow(9).GetCell(1).NumericCellValue);
            }
            finally
            {
                // Deleting in finally leaves no workbook behind even when an assertion fails.
                File.Delete(file);
            }
        }
    }
}
