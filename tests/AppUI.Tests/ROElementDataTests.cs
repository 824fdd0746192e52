/*
 * Tests the RO array dialog by setting its controls, saving it, and then checking the rows it
 * leaves in the static project tables. The constructor builds a new project state for each test.
 * It points the master data setting at a temp file, sets the globals, and replaces the whole
 * dataset with one flowsheet row and one flow specification row. It then shows the form and pumps
 * messages so the form's load handlers have run. Saves and other dialog-opening actions run inside
 * WithDialogs. That helper's UI-thread timer closes message boxes and collects their texts into
 * messages. It also hands any other modal dialog to a callback, so assertions can check both the
 * saved rows and what the user would have been told.
 */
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
using WinflowsCalcDLL.DataSources;
using Xunit;

namespace AppUI.Tests
{
    /// <summary>
    /// The RO array dialog driven through its controls on a fresh single-pass project, with the
    /// shipped master data (a temporary copy named by MasterDataPath).
    /// </summary>
    public class ROElementDataTests : IDisposable
    {
        /// <summary>
        /// Each test run gets its own unique path under the temp folder, and all tests in the class
        /// share it because the field is static.
        /// </summary>
        private static readonly string MasterFile = Path.Combine(Path.GetTempPath(), "winflows-ro-" + Guid.NewGuid().ToString("N") + ".prd");
        private readonly ROElementData form;
        /// <summary>Texts of the message boxes closed while a test ran.</summary>
        private readonly List<string> messages = new List<string>();

        public ROElementDataTests()
        {
            // This is set before the form is constructed, so anything the form reads through this
            // setting during construction already sees the temp path.
            Environment.SetEnvironmentVariable(Connection.PathSetting, MasterFile);
            Globals.cmbLanguage = "English";
            Globals.isDAPC = true;
            Globals.OldMachModel = string.Empty;
            // The flowsheet is reset and the dataset replaced because these tables are static.
            // Without this, rows saved by an earlier test would still be there for Rows.Find.
            FlowsheetData.ResetFlowSheet();
            FlowsheetData.FeedSource = 2;
            WinflowsData.WinflowsDataBase = new DataSet2();
            DataRow flowSheet = WinflowsData.FlowSheet.NewRow();
            flowSheet["FlowSheetID"] = 1;
            WinflowsData.FlowSheet.Rows.Add(flowSheet);
            // This single row is FlowSpecification.Rows[0], and the first test reads its Recovery1
            // back after saving.
            WinflowsData.FlowSpecification.Rows.Add(100, 0, 0, 1, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100);

            // The first test reopens the dialog with false as the second argument instead of true.
            // Every other argument stays the same.
            form = new ROElementData(1, true, false, 1, 0);
            form.Show();
            // DoEvents processes the messages queued by Show, so the grid and combo boxes are
            // filled before a test looks them up.
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
        }

        /// <summary>
        /// The search includes nested containers. Single throws if the name is missing or appears
        /// twice, and the cast throws if the control has a different type.
        /// </summary>
        private T Control<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Enters a stage as the grid handlers leave it: counts and the model name.</summary>
        private void EnterStage(int row, int vessels, int elements, string model)
        {
            DataGridView dg = Control<DataGridView>("dgvPass1");
            // Column 1 holds the vessel count, column 2 the elements per vessel and column 3 the
            // model. Writing Value directly skips the cell editor.
            dg.Rows[row].Cells[1].Value = vessels;
            dg.Rows[row].Cells[2].Value = elements;
            dg.Rows[row].Cells[3].Value = model;
        }

        /// <summary>
        /// Runs an action while a timer hands each dialog it opens to the callback (once) and
        /// closes message boxes, keeping their texts.
        /// </summary>
        private void WithDialogs(Action action, Action<Form> onDialog = null)
        {
            // The timer fires every 50 ms while a dialog stays open. This set makes sure each
            // dialog reaches the callback only on the first tick that sees it.
            HashSet<Form> seen = new HashSet<Form>();
            // A Windows Forms timer ticks through the message loop on the UI thread. It therefore
            // keeps running inside the modal loops of ShowDialog and message boxes started by the
            // action.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The open-forms collection is copied first because closing a message box changes
                // it during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Message boxes are recognised only by their form type name.
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // The text comes from a private field read through reflection. If that
                        // field is not there, the window title is recorded instead.
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        messages.Add(text != null ? (string)text.GetValue(f) : f.Text);
                        f.Close();
                    }
                    else if (f != form && f.Modal && onDialog != null && seen.Add(f))
                        f.BeginInvoke(onDialog, f); // after this tick, so the timer can close its message boxes
                }
            };
            timer.Start();
            // The timer is stopped and disposed in finally, so it cannot fire during a later test
            // even when the action throws.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        private static DataRow Stage(int pass, int stage)
        {
            // The lookup uses the composite key (pass, stage) and returns null when that stage was
            // never saved. The check for a third stage relies on this.
            return WinflowsData.ROElementData.Rows.Find(new object[] { pass, stage });
        }

        private static int ElementNumber(string model)
        {
            // This looks up the catalogue number for a model. Single throws unless exactly one
            // catalogue row has that model name.
            return Convert.ToInt32(MasterData.Elements.Select("strModel = '" + model + "'").Single()["nElementNumber"]);
        }

        [Fact]
        public void TwoStageArrayIsSavedWithItsVesselsAndElements()
        {
            Control<TextBox>("txtRecovery").Text = "70";
            Control<RadioButton>("rdSplit1").Checked = true;
            Control<TextBox>("txtSP1").Text = "5";
            // Stage one is 4 vessels of 6 AG-400 elements and stage two is 2 vessels of 7 AG-440
            // elements, with the split set to 5 in display flow units.
            EnterStage(0, 4, 6, "AG-400");
            EnterStage(1, 2, 7, "AG-440");

            WithDialogs(form.VaildateAndSave);

            Assert.Empty(messages);
            DataRow pass1 = WinflowsData.ROData.Rows.Find(1);
            Assert.Equal(2, Convert.ToInt32(pass1["NumBanks"]));
            Assert.Equal(70.0, Convert.ToDouble(pass1["Recovery"]));
            Assert.Equal(70.0, Convert.ToDouble(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]));
            // The split is stored in internal flow units. The expected value converts the 5 that
            // was typed from the current display unit, compared to 8 decimal places.
            Assert.Equal(UnitHelper.ToIntFlow(5, UnitHelper.FlowUnit), Convert.ToDouble(pass1["SplitFlow"]), 8);
            Assert.Equal(0.0, Convert.ToDouble(pass1["SplitProduct"]));
            Assert.Equal(new object[] { 4, 6, ElementNumber("AG-400") }, new[] { Stage(1, 1)["Vessel"], Stage(1, 1)["Element"], Stage(1, 1)["ElementID"] });
            Assert.Equal(new object[] { 2, 7, ElementNumber("AG-440") }, new[] { Stage(1, 2)["Vessel"], Stage(1, 2)["Element"], Stage(1, 2)["ElementID"] });
            // Only the two filled grid rows become stage rows, so stage three has no row.
            Assert.Null(Stage(1, 3));

            // Opened again, the dialog shows the saved stages with their brand, group and model, and the split.
            using (ROElementData reopened = new ROElementData(1, false, false, 1, 0))
            {
                reopened.Show();
                DataGridView dg = (DataGridView)reopened.Controls.Find("dgvPass1", true)[0];
                // The reopened grid gives the counts back as floats. Columns 14 and 15 hold the
                // application and group that go with the saved model.
                Assert.Equal(new object[] { 2f, 7f, "AG-440", "Brackish Water", "8 inch" },
                    new[] { dg[1, 1].Value, dg[2, 1].Value, dg[3, 1].Value, dg[14, 1].Value, dg[15, 1].Value });
                Assert.Equal(0f, Convert.ToSingle(dg[1, 2].Value));
                // The split flow is shown again with two decimals, so the 5 that was typed reads
                // back as "5.00".
                Assert.Equal("5.00", reopened.Controls.Find("txtSP1", true)[0].Text);
                Assert.True(((RadioButton)reopened.Controls.Find("rdSplit1", true)[0]).Checked);
            }
        }

        [Fact]
        public void RoMachineChoiceFillsTheStagesFromTheMachine()
        {
            // The test picks the first one-pass machine in the catalogue that has a second-stage
            // housing count. The assertions compare the grid against whichever machine that is.
            ROMachineMaster machine = MasterData.ROMachData.First(m => m.Pass1HousingStage2 > 0 && m.NumberPasses == 1);
            ComboBox machines = Control<ComboBox>("cmbROMachPass1");
            machines.SelectedItem = machine.MachineModel;
            // Setting SelectedItem fires the selection handler. DoEvents lets any messages it
            // queues be processed before the grid is read.
            Application.DoEvents();

            DataGridView dg = Control<DataGridView>("dgvPass1");
            Assert.Equal(machine.Pass1HousingStage1, Convert.ToInt32(dg[1, 0].Value));
            Assert.Equal(machine.Pass1ElementStage2, Convert.ToInt32(dg[2, 1].Value));
            // The machine fills only two stages, so the third grid row stays at zero vessels.
            Assert.Equal(0, Convert.ToInt32(dg[1, 2].Value));
            Assert.True(Control<TextBox>("txtAproxPermFlow").Visible);

            WithDialogs(form.VaildateAndSave);

            Assert.Equal(machine.MachineModel, WinflowsData.ROData.Rows.Find(1)["ROMachine"]);
            Assert.Equal(2, Convert.ToInt32(WinflowsData.ROData.Rows.Find(1)["NumBanks"]));
            Assert.Equal(machine.Pass1HousingStage2, Convert.ToInt32(Stage(1, 2)["Vessel"]));
            Assert.Equal(machine.ElementNumber, Convert.ToInt32(Stage(1, 2)["ElementID"]));
        }

        [Theory]
        [InlineData(6, null, "Enter valid data in Elements per Vessel, Pressure Vessels and Element Type")]
        [InlineData(9, "AG-400", "Maximum Elements Per Stage is 8.")]
        public void IncompleteStageIsRefusedAndNothingIsSaved(int elements, string model, string message)
        {
            // Existing saved data with recovery 75 and a stage of 3 AG-90 vessels. A refused save
            // must leave both unchanged.
            WinflowsData.ROData.Rows.Add(1, 75, false, 0, 0, 1, 0, null, null, null, 0, "", 0);
            WinflowsData.ROElementData.Rows.Add(1, 1, 3, 6, ElementNumber("AG-90"), 0);
            // The first case leaves the model empty and gets the general message. The second
            // enters 9 elements per vessel, one more than the limit of 8.
            EnterStage(0, 4, elements, model);

            WithDialogs(form.VaildateAndSave);

            Assert.Equal(new[] { message }, messages);
            // DialogResult stays None, which means the dialog did not close after the refusal.
            Assert.Equal(DialogResult.None, form.DialogResult);
            Assert.Equal(3, Convert.ToInt32(Stage(1, 1)["Vessel"]));
            Assert.Equal(75.0, Convert.ToDouble(WinflowsData.ROData.Rows.Find(1)["Recovery"]));
        }

        [Fact]
        public void OpenedDialogCommitsItsStageNumbersWithoutANumberError()
        {
            DataGridView dg = Control<DataGridView>("dgvPass1");
            // EndEdit commits whatever cell the grid is on. This must produce no message box and
            // leave stage number "1" in column 0 of the first row.
            WithDialogs(() => dg.EndEdit());
            Assert.Empty(messages);
            Assert.Equal("1", Convert.ToString(dg.Rows[0].Cells[0].Value));
        }

        [Fact]
        public void ElementIsChosenThroughApplicationGroupAndModelAsWithTheKeyboard()
        {
            DataGridView dg = Control<DataGridView>("dgvPass1");
            // Each choice as the editor takes it: entering the cell opens it, the choice changes
            // its selection, leaving commits it.
            Action<int, string> choose = (column, item) =>
            {
                dg.CurrentCell = dg[column, 0];
                dg.BeginEdit(true);
                ComboBox editor = (ComboBox)dg.EditingControl;
                // The item is found by its displayed text. SelectedIndex is set the same way a
                // keyboard choice would change it.
                editor.SelectedIndex = editor.Items.Cast<object>().Select(i => editor.GetItemText(i)).ToList().IndexOf(item);
                dg.EndEdit();
            };
            // Vessels and elements are written directly. Only the three combo columns go through
            // the editor.
            dg[1, 0].Value = 2;
            dg[2, 0].Value = 6;
            choose(14, "Brackish Water");
            // Before the group is chosen, the group cell must already offer "8 inch" for the
            // application just picked.
            Assert.Contains("8 inch", ((DataGridViewComboBoxCell)dg[15, 0]).Items.Cast<object>());
            choose(15, "8 inch");
            choose(3, "AG-400");

            WithDialogs(form.VaildateAndSave);
            Assert.Empty(messages);
            Assert.Equal(ElementNumber("AG-400"), Convert.ToInt32(Stage(1, 1)["ElementID"]));
        }

        [Fact]
        public void ApplicationListOffersTheLastApplicationOfTheCatalogueToo()
        {
            // Nanofiltration is the application of the catalogue's last element only.
            DataGridView dg = Control<DataGridView>("dgvPass1");
            // Column 14 is the application column, and its item list must include
            // "Nanofiltration".
            Assert.Contains("Nanofiltration", ((DataGridViewComboBoxColumn)dg.Columns[14]).Items.Cast<object>());
        }

        [Fact]
        public void ElementAgeFromTheDialogIsSavedWithTheStages()
        {
            EnterStage(0, 4, 6, "AG-400");
            EnterStage(1, 2, 6, "AG-400");

            // The calculate button opens the age dialog modally. The callback fills it in and
            // confirms it while the button click is still running.
            WithDialogs(() => Control<Button>("btnCalc").PerformClick(), dialog =>
            {
                // Half of the elements replaced every year: average age 0.5 * 1 * (1/0.5 + 1) = 1.5 years.
                dialog.Controls.Find("txtFraction", true)[0].Text = "0.5";
                dialog.Controls.Find("txtInterval", true)[0].Text = "1";
                ((Button)dialog.Controls.Find("btnOK", true)[0]).PerformClick();
            });
            // The save runs in a second WithDialogs call, after the age dialog has closed.
            WithDialogs(form.VaildateAndSave);

            // The same age is written to every stage row, checked here to 3 decimals.
            Assert.Equal(1.5, Convert.ToDouble(Stage(1, 1)["Age"]), 3);
            Assert.Equal(1.5, Convert.ToDouble(Stage(1, 2)["Age"]), 3);
        }

        [Fact]
        public void ElementAgeRefusesAnAgeBelowTheReplacementInterval()
        {
            using (ElementAge dialog = new ElementAge())
            {
                DialogResult result = DialogResult.None;
                bool openAfterOK = false;
                // ShowDialog blocks until the dialog is closed. The timer hands the dialog to the
                // callback while it is open.
                WithDialogs(() => result = dialog.ShowDialog(), f =>
                {
                    ((RadioButton)f.Controls.Find("rdFraction", true)[0]).Checked = true;
                    f.Controls.Find("txtAge", true)[0].Text = "0.5";
                    f.Controls.Find("txtInterval", true)[0].Text = "1";
                    ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
                    // Looked at once the dialog's loop has handled the click.
                    f.BeginInvoke(new Action(() => { openAfterOK = f.Visible && f.DialogResult == DialogResult.None; f.Close(); }));
                });
                // The refused age produces exactly one message box.
                Assert.Single(messages);
                Assert.True(openAfterOK);
                Assert.NotEqual(DialogResult.OK, result);
                // AcceptedAge is static and stays null when the dialog is not confirmed.
                Assert.Null(ElementAge.AcceptedAge);
            }
        }

        [Fact]
        public void FactSheetChoiceIsKeptForTheProject()
        {
            // The static choice is cleared so the assertion only sees what this dialog stores.
            FlowsheetData.factSheet = string.Empty;
            using (ROFactSheet dialog = new ROFactSheet("RO-B8 two stage", "RO-B8 two stage, SI"))
            {
                DialogResult result = DialogResult.None;
                WithDialogs(() => result = dialog.ShowDialog(), f =>
                {
                    ((RadioButton)f.Controls.Find("rdSheet2", true)[0]).Checked = true;
                    ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
                // Picking the second radio button stores the second name passed to the
                // constructor, and FactSheetPath turns that name into a .pdf path under SpecFiles.
                Assert.Equal("RO-B8 two stage, SI", FlowsheetData.factSheet);
                Assert.EndsWith(Path.Combine("SpecFiles", "RO-B8 two stage, SI.pdf"), ROFactSheet.FactSheetPath(FlowsheetData.factSheet));
            }
        }
    }
}
