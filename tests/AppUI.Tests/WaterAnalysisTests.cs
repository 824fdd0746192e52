/*
 * Drives the feed-water dialog and the multiple-feed dialog through reflection. Get reads private
 * controls, Call and Click run private handlers directly, and TestProject.Answering answers the
 * modal boxes those handlers open. A static initializer points master data at a new temp file
 * before any form or DAL is created, so profiles saved here land there. Because xUnit builds a new
 * instance for each test, the constructor runs every time: it points the same variable at that
 * file again, clears the shared dataset and resets the feed flags that the tests assert on.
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
using WinflowsCalcDLL.Utility;
using Xunit;

namespace AppUI.Tests
{
    /// <summary>
    /// The feed water dialogs driven as a user would: values typed into the grids and text
    /// boxes, the buttons' handlers run, and the modal dialogs they open (message boxes, file
    /// dialogs, the profile-name dialog) answered by a timer.
    /// </summary>
    public class WaterAnalysisTests
    {
        /// <summary>
        /// Compares two doubles within 0.05: 10.00 and 10.04 match, 10.00 and 10.10 do not.
        /// </summary>
        private class Near : IEqualityComparer<double>
        {
            public bool Equals(double x, double y) { return Math.Abs(x - y) < 0.05; }
            /// <summary>
            /// Every value hashes to 0, so any lookup that uses hashes falls through to Equals.
            /// Otherwise two near values with different hashes would never be compared.
            /// </summary>
            public int GetHashCode(double x) { return 0; }
        }

        /// <summary>
        /// Includes Public so one flag set reaches both designer fields and public members.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// A static field initializer runs once, before the first test instance is built, so the
        /// variable is set before any form reads master data.
        /// </summary>
        private static readonly string TempFile = UseTempMasterData();

        private static string UseTempMasterData()
        {
            // The "N" format gives 32 hex digits without hyphens, so each run gets its own file
            // name.
            string path = Path.Combine(Path.GetTempPath(), "winflows-md-" + Guid.NewGuid().ToString("N") + ".prd");
            Environment.SetEnvironmentVariable(Connection.PathSetting, path);
            return path;
        }

        public WaterAnalysisTests()
        {
            // Set again on every test so that a value changed elsewhere between tests cannot
            // redirect the saves.
            Environment.SetEnvironmentVariable(Connection.PathSetting, TempFile);
            // Clear empties every table, so the single FlowSpecification row is put back with
            // fixed values before any form opens.
            WinflowsData.WinflowsDataBase.Clear();
            WinflowsData.FlowSpecification.Rows.Add(100, 0, 0, 0, 0, false, 0, true, 75, 80, 75, 0, 100, 0, 100);
            // The OK tests assert isFeedOK becomes true, so a true left over from an earlier test
            // would hide a failure.
            FlowsheetData.isFeedOK = false;
            FlowsheetData.isToArgoExport = false;
        }

        private static T Get<T>(object form, string name)
        {
            // If the field name is wrong, GetField returns null and this throws
            // NullReferenceException. A wrong T throws InvalidCastException.
            return (T)form.GetType().GetField(name, Members).GetValue(form);
        }

        private static void Call(object form, string method, params object[] args)
        {
            // GetMethod by bare name throws AmbiguousMatchException on overloads, and an exception
            // inside the handler arrives wrapped in TargetInvocationException.
            form.GetType().GetMethod(method, Members).Invoke(form, args);
        }

        private static void Click(object form, string handler)
        {
            // Handlers get a null sender, so only handlers that ignore sender can be driven this
            // way.
            Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>Answers the profile-name dialog with name.</summary>
        private static Action<Form> Naming(string name)
        {
            // Answering runs the returned lambda through BeginInvoke on the dialog itself, once it
            // is modal and visible.
            return f =>
            {
                Get<TextBox>(f, "txtName").Text = name;
                Get<Button>(f, "btnOK").PerformClick();
            };
        }

        private static DataTable Grid(WaterAnalysisForm form)
        {
            // Reads the bound table, not the grid cells, so values the form computes can be read
            // by ion ID and column name.
            return (DataTable)Get<DataGridView>(form, "dgrdWater").DataSource;
        }

        private static double Cell(DataTable grid, int ionId, string column)
        {
            return Convert.ToDouble(grid.Select("IonID = " + ionId)[0][column]);
        }

        /// <summary>Types mg/l into the row of ionId and ends the edit, as the grid does.</summary>
        private static void Enter(WaterAnalysisForm form, int ionId, object mgl)
        {
            DataGridView grid = Get<DataGridView>(form, "dgrdWater");
            // Grid rows are zero-based while ion IDs start at 1, so ion 1 sits in row 0.
            grid.Rows[ionId - 1].Cells["mg/l"].Value = mgl;
            // Setting Value in code does not raise CellEndEdit, so the handler is called directly
            // with the mg/l column index and the row.
            Call(form, "dgrdWater_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["mg/l"].Index, ionId - 1));
        }

        /// <summary>Opens the dialog and enters a brackish water short of anions.</summary>
        private static WaterAnalysisForm EnterBrackishFeed()
        {
            WaterAnalysisForm form = new WaterAnalysisForm(1, true, false);
            // Show creates the handles and binds the grid; without it the rows read below would
            // not exist.
            form.Show();
            // From the masses asserted below: calcium 80, magnesium 25 and sodium 200 mg/l give
            // 3.99 + 2.06 + 8.70 = 14.75 meq/l of cations. Ions 11 and 12 take sulfate 150 and
            // chloride 300 (8.46 meq/l).
            Enter(form, 1, 80.0);
            Enter(form, 2, 25.0);
            Enter(form, 3, 200.0);
            Enter(form, 11, 150.0);
            Enter(form, 12, 300.0);
            Get<TextBox>(form, "txtTotalAlkalinity").Text = "120";
            Get<TextBox>(form, "txtPh").Text = "7.5";
            return form;
        }

        [Fact]
        public void BalanceAddsTheMissingChlorideAndReportsTheTds()
        {
            WaterAnalysisForm form = EnterBrackishFeed();
            DataTable grid = Grid(form);
            // Row 10 holds the cation sum in meq/l: each mg/l is divided by molar mass and times
            // charge, so calcium gives 2·80/40.078 = 3.99.
            double cations = Cell(grid, 10, "meq/l");
            Assert.Equal(2 * 80 / 40.078 + 2 * 25 / 24.305 + 200 / 22.99, cations, 2);
            // Add Cl is enabled because the cations exceed the anions as entered.
            Assert.True(Get<Button>(form, "btnAddCl").Enabled);

            Click(form, "btnBalance_Click");

            // Chloride takes up the cation excess over sulfate and the carbonate species.
            double otherAnions = Cell(grid, 11, "meq/l") + Cell(grid, 20, "meq/l") + Cell(grid, 22, "meq/l");
            // The balance sets chloride so that its meq/l equals the cation excess over ions 11,
            // 20 and 22. Multiplying by 35.453 turns that back into mg/l, checked to whole mg/l.
            Assert.Equal((cations - otherAnions) * 35.453, Cell(grid, 12, "mg/l"), 0);
            // Above 320 shows chloride was raised from the 300 entered.
            Assert.True(Cell(grid, 12, "mg/l") > 320);
            // After balancing, the anion total in row 23 equals the cation total to 2 decimals.
            Assert.Equal(cations, Cell(grid, 23, "meq/l"), 2);
            // TDS is checked as the sum of the entered mg/l, the balanced chloride and the
            // carbonate rows 20 and 22, to 1 decimal.
            Assert.Equal(80 + 25 + 200 + 150 + Cell(grid, 12, "mg/l") + Cell(grid, 20, "mg/l") + Cell(grid, 22, "mg/l"),
                Utilities.GetValue(Get<TextBox>(form, "txtTDS").Text), 1);
            // Shows the saturation results were filled in by the balance: the LSI label is no
            // longer "0.00" and CaSO4 reads as a percentage.
            Assert.NotEqual("0.00", Get<Label>(form, "lblLSI").Text);
            Assert.EndsWith("%", Get<Label>(form, "lblCaSO4").Text);

            // Add Chloride closes the last rounding gap and enables OK; OK writes the feed.
            Click(form, "btnAddCl_Click");
            // Add Chloride tightens the match from 2 decimals to 3.
            Assert.Equal(Cell(grid, 10, "meq/l"), Cell(grid, 23, "meq/l"), 3);
            Click(form, "btnOK_Click");
            Assert.True(FlowsheetData.isFeedOK);
            // OK copies pH into WaterAnalysis and chloride into WAComposition, writes 34
            // StreamsComposition rows (one per ion value of a stream) and a positive ion 3 into
            // stream 0.
            Assert.Equal(7.5, Convert.ToDouble(WinflowsData.WaterAnalysis.Rows[0]["ph"]), 3);
            Assert.Equal(Cell(grid, 12, "mg/l"), Convert.ToDouble(WinflowsData.WAComposition.Select("IonID = 12")[0]["mg/l"]), 3);
            Assert.Equal(34, WinflowsData.WinflowsDataBase.StreamsComposition.Rows.Count);
            Assert.True(WinflowsData.streams[0].Ions[3] > 0.008);
            form.Close();
        }

        [Fact]
        public void AStoredBalancedAnalysisReopensWithOKOffered()
        {
            // 1 meq/l each of sodium and chloride, no alkalinity: balanced as entered.
            WaterAnalysisForm form = new WaterAnalysisForm(1, true, false);
            form.Show();
            // 22.99 mg/l sodium and 35.453 mg/l chloride are 1 meq/l each, so no ion needs to be
            // added.
            Enter(form, 3, 22.99);
            Enter(form, 12, 35.453);
            Get<TextBox>(form, "txtTotalAlkalinity").Text = "0";
            Get<TextBox>(form, "txtPh").Text = "7";
            Click(form, "btnBalance_Click");
            Click(form, "btnOK_Click");
            form.Close();

            // The second form reads what OK stored. using disposes it even if an assert fails.
            using (WaterAnalysisForm again = new WaterAnalysisForm(1, true, false))
            {
                again.Show();
                // A stored balanced analysis opens ready for OK, with nothing left to balance.
                Assert.True(Get<Button>(again, "btnOK").Enabled);
                Assert.False(Get<Button>(again, "btnBalance").Enabled);
            }
        }

        [Fact]
        public void SaturationDataShowsEachIndexAndValueInItsGroup()
        {
            WaterAnalysisForm form = EnterBrackishFeed();
            Click(form, "btnBalance_Click");
            GroupBox group = Get<GroupBox>(form, "groupBox1");
            foreach (string name in new[] { "label7", "lblBaSO4", "label9", "lblCaF2", "label8", "lblCaSO4", "label6", "lblSiO2",
                "label5", "lblSrSO4", "label19", "lblStruvite", "label4", "lblLSI", "label10", "lblPi", "label23", "lblConductivity",
                "lblDensity", "lblFeedDensity" })
            {
                // Mono draws nothing in a label lower than its text.
                Label label = Get<Label>(form, name);
                // The label name is the failure message. Each label must show, be at least as tall
                // as its text and end inside the group's client area.
                Assert.True(label.Visible && label.Height >= label.PreferredHeight && label.Bottom <= group.ClientSize.Height, name);
            }
            form.Close();
        }

        [Fact]
        public void BalanceAddsSodiumForAnAnionExcess()
        {
            WaterAnalysisForm form = EnterBrackishFeed();
            // Chloride at 800 mg/l is 22.57 meq/l, above the 14.75 meq/l of cations, so now sodium
            // is missing.
            Enter(form, 12, 800.0);
            Assert.True(Get<Button>(form, "btnAddNa").Enabled);

            Click(form, "btnBalance_Click");

            DataTable grid = Grid(form);
            double anions = Cell(grid, 11, "meq/l") + Cell(grid, 12, "meq/l") + Cell(grid, 20, "meq/l") + Cell(grid, 22, "meq/l");
            double otherCations = Cell(grid, 1, "meq/l") + Cell(grid, 2, "meq/l");
            // Sodium is set to the whole anion excess over calcium and magnesium, times 22.99, not
            // raised by an amount.
            Assert.Equal((anions - otherCations) * 22.99, Cell(grid, 3, "mg/l"), 0);
            // The balance leaves the entered chloride as it was.
            Assert.Equal(800, Cell(grid, 12, "mg/l"), 3);
            form.Close();
        }

        [Fact]
        public void NegativeCellIsRefusedAndAnEmptyCellCountsAsZero()
        {
            WaterAnalysisForm form = EnterBrackishFeed();
            DataTable grid = Grid(form);

            // DBNull is an empty cell: calcium's meq/l becomes 0 and the cation total drops to
            // 2.06 + 8.70 = 10.76.
            Enter(form, 1, DBNull.Value);
            Assert.Equal(0, Cell(grid, 1, "meq/l"));
            Assert.Equal(2 * 25 / 24.305 + 200 / 22.99, Cell(grid, 10, "meq/l"), 2);

            // Answering clicks OK on the refusal box and returns its text, so the list holds
            // exactly that one message.
            List<string> messages = TestProject.Answering(() => Enter(form, 2, -5.0));
            Assert.Equal(new[] { "Feed Composition must be a positive number." }, messages);
            // The refused cell ends at 0, not at the earlier 25.
            Assert.Equal(0, Cell(grid, 2, "mg/l"));

            // Balance with nothing entered says so instead of computing.
            foreach (int ion in new[] { 2, 3, 11, 12 })
                Enter(form, ion, 0.0);
            messages = TestProject.Answering(() => Click(form, "btnBalance_Click"));
            Assert.Equal(new[] { "Please enter water composition" }, messages);
            form.Close();
        }

        [Fact]
        public void CsvExportThenImportGivesTheSameAnalysis()
        {
            WaterAnalysisForm form = EnterBrackishFeed();
            Click(form, "btnBalance_Click");
            // The entered ions plus the carbonate rows 20 and 22 that the balance fills.
            int[] ions = { 1, 2, 3, 11, 12, 20, 22 };
            // Kept unrounded; the values after import are rounded to 2 decimals and matched within
            // Near's 0.05.
            double[] before = ions.Select(ion => Cell(Grid(form), ion, "mg/l")).ToArray();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                // button5_Click writes the CSV. The file dialog gets the temp path, and an empty
                // list means no message box appeared.
                Assert.Empty(TestProject.Answering(() => Click(form, "button5_Click"), fileName: file));
                // The export must come to 2 + 18 + 3 lines.
                Assert.Equal(2 + 18 + 3, File.ReadAllLines(file).Length);

                // Clear asks one question, which is answered. Chloride returning to 0 shows the
                // grid was emptied.
                Assert.Single(TestProject.Answering(() => Click(form, "btnClear_Click")));
                Assert.Equal(0, Cell(Grid(form), 12, "mg/l"));
                // pH is changed to 9 so the import has to bring back 7.5 from the file.
                Get<TextBox>(form, "txtPh").Text = "9";

                Assert.Empty(TestProject.Answering(() => Click(form, "btnImport_Click"), fileName: file));
                DataTable after = Grid(form);
                Assert.Equal(before, ions.Select(ion => Math.Round(Cell(after, ion, "mg/l"), 2)).ToArray(), new Near());
                Assert.Equal(7.5, Utilities.GetValue(Get<TextBox>(form, "txtPh").Text), 3);
                Assert.Equal(120, Utilities.GetValue(Get<TextBox>(form, "txtTotalAlkalinity").Text), 3);
            }
            finally
            {
                // Runs even when an assert fails, so the temp CSV is removed and the form closed.
                File.Delete(file);
                form.Close();
            }
        }

        private static DataTable Feeds(MultipleFeedForm form)
        {
            return (DataTable)Get<DataGridView>(form, "multipleFeedDataGridView").DataSource;
        }

        /// <summary>
        /// Opens the multiple-feed dialog from the water analysis one, as its button does
        /// (the water analysis loads WAComposition, the ion rows the blend is reported in).
        /// </summary>
        private static MultipleFeedForm OpenMultipleFeed(out WaterAnalysisForm analysis)
        {
            analysis = new WaterAnalysisForm(1, true, false);
            analysis.Show();
            MultipleFeedForm form = new MultipleFeedForm(1);
            // Shown non-modally with the analysis as owner, so the test can drive it without
            // Answering.
            form.Show(analysis);
            return form;
        }

        [Fact]
        public void LibraryChoiceIsKeptAcrossVisitsToTheSeveralFeedsDialog()
        {
            WaterAnalysisForm form = new WaterAnalysisForm(1, true, false);
            form.Show();
            ComboBox library = Get<ComboBox>(form, "cmbIonLibrary");
            // Library 2 is chosen before the dialog opens, and every visit must leave it at 2.
            library.SelectedValue = 2;
            for (int visit = 0; visit < 2; visit++)
            {
                // Answering is given no onDialog here, so it leaves this dialog alone. This
                // separate timer closes it after 200 ms, letting the modal call return.
                using (Timer close = new Timer { Interval = 200 })
                {
                    // ToList copies the list first, because closing a form changes
                    // Application.OpenForms while it is being read.
                    close.Tick += (s, e) => { foreach (MultipleFeedForm open in Application.OpenForms.OfType<MultipleFeedForm>().ToList()) open.Close(); };
                    close.Start();
                    TestProject.Answering(() => Click(form, "btnMultipleFeed_Click"));
                }
                Assert.Equal(2, Convert.ToInt32(library.SelectedValue));
            }
            form.Close();
        }

        [Fact]
        public void TwoFeedsBlendToTheFlowWeightedAnalysis()
        {
            MultipleFeedForm form = OpenMultipleFeed(out WaterAnalysisForm analysis);
            Get<ComboBox>(form, "cmbMultiProfile1").SelectedValue = 1;
            Get<ComboBox>(form, "cmbMultiProfile2").SelectedValue = 2;
            // Shares of 30, 70 and 0 percent.
            Get<TextBox>(form, "txtFeed1").Text = "30";
            Get<TextBox>(form, "txtFeed2").Text = "70";
            Get<TextBox>(form, "txtFeed3").Text = "0";
            Get<TextBox>(form, "txtAlkalinity1").Text = "120";
            Get<TextBox>(form, "txtAlkalinity2").Text = "120";

            // Balance Total first asks for the pending stream balances.
            Assert.Equal(new[] { "Data changed for stream 1, perform balance !" }, TestProject.Answering(() => Click(form, "btnTotalBalance_Click")));
            Click(form, "btnBalance1_Click");
            Click(form, "btnBalance2_Click");
            Assert.Empty(TestProject.Answering(() => Click(form, "btnTotalBalance_Click")));

            DataGridView grid = Get<DataGridView>(form, "multipleFeedDataGridView");
            foreach (int row in new[] { 0, 1, 2, 10, 11 })
            {
                // Columns 5 and 9 hold streams 1 and 2 and column 17 the blend. Streams at 100 and
                // 200 mg/l give 0.3·100 + 0.7·200 = 170, accepted from 164.9 to 175.1.
                double blend = 0.3 * Utilities.GetValue(grid[5, row].Value) + 0.7 * Utilities.GetValue(grid[9, row].Value);
                Assert.InRange(Utilities.GetValue(grid[17, row].Value), 0.97 * blend, 1.03 * blend);
            }

            Click(form, "btnDone_Click");
            // Done sets DialogResult to OK, stores the shares and the 23 blend rows, and writes
            // the blended chloride (grid row 11, ion 12) into WAComposition.
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(30, Convert.ToDouble(WinflowsData.MultipleFeed.Rows[0]["Feed1"]), 3);
            Assert.Equal(23, WinflowsData.MFComposition.Rows.Count);
            Assert.Equal(Utilities.GetValue(grid[17, 11].Value), Convert.ToDouble(WinflowsData.WAComposition.Select("IonID = 12")[0]["mg/l"]), 2);
            form.Close();
            analysis.Close();
        }

        /// <summary>
        /// Runs the water analysis' Multiple Feed button, with fill answering the dialog, and
        /// returns the message boxes' texts.
        /// </summary>
        private static List<string> ThroughMultipleFeed(WaterAnalysisForm analysis, Action<MultipleFeedForm> fill)
        {
            // onDialog receives the modal multiple-feed form; fill runs inside it before the modal
            // call returns.
            return TestProject.Answering(() => Click(analysis, "btnMultipleFeed_Click"), onDialog: f => fill((MultipleFeedForm)f));
        }

        private static void Pick(MultipleFeedForm form, int stream, string water, string share, string alkalinity)
        {
            ComboBox profile = Get<ComboBox>(form, "cmbMultiProfile" + stream);
            // FindStringExact returns -1 for an unknown name, which leaves no profile selected.
            profile.SelectedIndex = profile.FindStringExact(water);
            Get<TextBox>(form, "txtFeed" + stream).Text = share;
            Get<TextBox>(form, "txtAlkalinity" + stream).Text = alkalinity;
        }

        [Fact]
        public void OneFeedAtTheWholeShareBecomesTheAnalysis()
        {
            WaterAnalysisForm analysis = new WaterAnalysisForm(1, true, false);
            analysis.Show();
            ThroughMultipleFeed(analysis, form =>
            {
                // A single stream at a 100 share passes its profile through. Ion 1 comes out at
                // 120 mg/l, the typed alkalinity of 150 replaces the analysis' own, and the
                // temperature becomes 25.
                Pick(form, 1, "Brackish Water", "100", "150");
                Click(form, "btnBalance1_Click");
                Click(form, "btnTotalBalance_Click");
                Click(form, "btnDone_Click");
            });
            Assert.Equal(120, Cell(Grid(analysis), 1, "mg/l"), 1);
            Assert.Equal(150, Utilities.GetValue(Get<TextBox>(analysis, "txtTotalAlkalinity").Text), 1);
            Assert.Equal(25, Utilities.GetValue(Get<TextBox>(analysis, "txtTemp").Text), 1);
            analysis.Close();
        }

        [Fact]
        public void RefusedShareStaysPendingUntilItsStreamIsBalanced()
        {
            WaterAnalysisForm analysis = new WaterAnalysisForm(1, true, false);
            analysis.Show();
            List<string> messages = ThroughMultipleFeed(analysis, form =>
            {
                // A share of 120 makes Balance 1 refuse with the first message, so stream 1 stays
                // pending.
                Pick(form, 1, "Brackish Water", "120", "150");
                Pick(form, 2, "Surface Water", "0", "80");
                Click(form, "btnBalance1_Click");
                // The shares are fixed to 60/40 after the refusal, so Total Balance still reports
                // stream 1 until it is balanced again.
                Get<TextBox>(form, "txtFeed1").Text = "60";
                Get<TextBox>(form, "txtFeed2").Text = "40";
                Click(form, "btnBalance2_Click");
                Click(form, "btnTotalBalance_Click");
                Click(form, "btnBalance1_Click");
                Click(form, "btnTotalBalance_Click");
                Click(form, "btnDone_Click");
            });
            Assert.Equal(new[] { "Feed total must not exceed 100", "Data changed for stream 1, perform balance !" }, messages);
            Assert.Equal(88, Cell(Grid(analysis), 1, "mg/l"), 0);
            // Alkalinity is share-weighted: 0.6·150 + 0.4·80 = 90 + 32 = 122.
            Assert.Equal(122, Utilities.GetValue(Get<TextBox>(analysis, "txtTotalAlkalinity").Text), 0);
            Assert.Equal(25, Utilities.GetValue(Get<TextBox>(analysis, "txtTemp").Text), 1);
            analysis.Close();
        }

        [Fact]
        public void SavedProfileReadsBackByNameAndIsDeleted()
        {
            MultipleFeedForm form = OpenMultipleFeed(out WaterAnalysisForm analysis);
            ComboBox profile = Get<ComboBox>(form, "cmbMultiProfile1");
            DataGridView grid = Get<DataGridView>(form, "multipleFeedDataGridView");
            // SaveItem_Click and Delete_Click use colIndex to choose the stream; column 5 goes
            // with cmbMultiProfile1.
            form.GetType().GetField("colIndex", Members).SetValue(form, 5);
            // Entry 0 is a new profile, so saving asks for a name.
            profile.SelectedValue = 0;
            // Row 0 is ion 1, read back below as 55.5 mg/l.
            grid[5, 0].Value = 55.5;

            // A new profile (library entry 0 selected) takes its name from the name dialog.
            Assert.Empty(TestProject.Answering(() => Click(form, "SaveItem_Click"), onDialog: Naming("Plant well")));
            // Reads back through a new DAL rather than the form, so the row must really be stored.
            DAL dal = new DAL();
            DataRow saved = dal.FillIonLibraryCombo(1).Select("Name = 'Plant well'").Single();
            int id = Convert.ToInt32(saved["IonLibraryId"]);
            DataTable composition = dal.FillIonComposition(true, 0, id);
            Assert.Equal(23, composition.Rows.Count);
            Assert.Equal(55.5, Convert.ToDouble(composition.Select("IonId = 1")[0]["mg/l"]), 3);
            Assert.Equal("Plant well", profile.Text);

            // Saving it again (Yes to update) under a new name renames it.
            Assert.Single(TestProject.Answering(() => Click(form, "SaveItem_Click"), onDialog: Naming("Plant well 2")));
            Assert.Empty(dal.FillIonLibraryCombo(1).Select("Name = 'Plant well'"));
            Assert.Equal(id, Convert.ToInt32(dal.FillIonLibraryCombo(1).Select("Name = 'Plant well 2'").Single()["IonLibraryId"]));

            // Delete asks one question. Both the library row and its composition go, and the
            // selection returns to entry 0.
            Assert.Single(TestProject.Answering(() => Click(form, "Delete_Click")));
            Assert.Empty(dal.FillIonLibraryCombo(1).Select("Name = 'Plant well 2'"));
            Assert.Empty(dal.FillIonComposition(true, 0, id).Rows);
            Assert.Equal(0, Convert.ToInt32(profile.SelectedValue));
            form.Close();
            analysis.Close();
        }

        [Fact]
        public void DeletingTheThirdStreamsProfileLeavesTheDialogOpen()
        {
            MultipleFeedForm form = OpenMultipleFeed(out WaterAnalysisForm analysis);
            ComboBox profile = Get<ComboBox>(form, "cmbMultiProfile3");
            // Column 13 goes with cmbMultiProfile3.
            form.GetType().GetField("colIndex", Members).SetValue(form, 13);
            profile.SelectedValue = 0;
            Assert.Empty(TestProject.Answering(() => Click(form, "SaveItem_Click"), onDialog: Naming("Third well")));
            Assert.Equal("Third well", profile.Text);

            Assert.Single(TestProject.Answering(() => Click(form, "Delete_Click")));
            Assert.Empty(new DAL().FillIonLibraryCombo(1).Select("Name = 'Third well'"));
            Assert.Equal(0, Convert.ToInt32(profile.SelectedValue));
            // Deleting the third stream's profile must not close or dispose the dialog.
            Assert.False(form.IsDisposed);
            form.Close();
            analysis.Close();
        }
    }
}
