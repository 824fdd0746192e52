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
        private class Near : IEqualityComparer<double>
        {
            public bool Equals(double x, double y) { return Math.Abs(x - y) < 0.05; }
            public int GetHashCode(double x) { return 0; }
        }

        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private static readonly string TempFile = UseTempMasterData();

        private static string UseTempMasterData()
        {
            string path = Path.Combine(Path.GetTempPath(), "winflows-md-" + Guid.NewGuid().ToString("N") + ".prd");
            Environment.SetEnvironmentVariable(Connection.PathSetting, path);
            return path;
        }

        public WaterAnalysisTests()
        {
            Environment.SetEnvironmentVariable(Connection.PathSetting, TempFile);
            WinflowsData.WinflowsDataBase.Clear();
            WinflowsData.FlowSpecification.Rows.Add(100, 0, 0, 0, 0, false, 0, true, 75, 80, 75, 0, 100, 0, 100);
            FlowsheetData.isFeedOK = false;
            FlowsheetData.isToArgoExport = false;
        }

        private static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, Members).GetValue(form);
        }

        private static void Call(object form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, Members).Invoke(form, args);
        }

        private static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Runs action while a timer answers every modal dialog it opens: a message box with its
        /// first button (OK / Yes), whose text is returned; a file dialog with fileName; the
        /// profile-name dialog with profileName.
        /// </summary>
        private static List<string> Answering(Action action, string fileName = null, string profileName = null)
        {
            List<string> messages = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    FieldInfo owner = open.GetType().GetField("owner", Members);
                    if (open.GetType().Name == "MessageBoxForm")
                    {
                        messages.Add(Get<string>(open, "msgbox_text"));
                        Get<Button[]>(open, "buttons")[0].PerformClick();
                    }
                    else if (owner != null && owner.GetValue(open) is FileDialog dialog)
                    {
                        typeof(FileDialog).GetField("fileNameComboBox", Members).GetValue(dialog).GetType();
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Members).GetValue(dialog)).Text = fileName;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", Members).GetValue(dialog)).PerformClick();
                    }
                    else if (open is RenameForm rename)
                    {
                        Get<TextBox>(rename, "txtName").Text = profileName;
                        Get<Button>(rename, "btnOK").PerformClick();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return messages;
        }

        private static DataTable Grid(WaterAnalysisForm form)
        {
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
            grid.Rows[ionId - 1].Cells["mg/l"].Value = mgl;
            Call(form, "dgrdWater_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["mg/l"].Index, ionId - 1));
        }

        /// <summary>Opens the dialog and enters a brackish water short of anions.</summary>
        private static WaterAnalysisForm EnterBrackishFeed()
        {
            WaterAnalysisForm form = new WaterAnalysisForm(1, true, false);
            form.Show();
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
            double cations = Cell(grid, 10, "meq/l");
            Assert.Equal(2 * 80 / 40.078 + 2 * 25 / 24.305 + 200 / 22.99, cations, 2);
            Assert.True(Get<Button>(form, "btnAddCl").Enabled);

            Click(form, "btnBalance_Click");

            // Chloride takes up the cation excess over sulfate and the carbonate species.
            double otherAnions = Cell(grid, 11, "meq/l") + Cell(grid, 20, "meq/l") + Cell(grid, 22, "meq/l");
            Assert.Equal((cations - otherAnions) * 35.453, Cell(grid, 12, "mg/l"), 0);
            Assert.True(Cell(grid, 12, "mg/l") > 320);
            Assert.Equal(cations, Cell(grid, 23, "meq/l"), 2);
            Assert.Equal(80 + 25 + 200 + 150 + Cell(grid, 12, "mg/l") + Cell(grid, 20, "mg/l") + Cell(grid, 22, "mg/l"),
                Utilities.GetValue(Get<TextBox>(form, "txtTDS").Text), 1);
            Assert.NotEqual("0.00", Get<Label>(form, "lblLSI").Text);
            Assert.EndsWith("%", Get<Label>(form, "lblCaSO4").Text);

            // Add Chloride closes the last rounding gap and enables OK; OK writes the feed.
            Click(form, "btnAddCl_Click");
            Assert.Equal(Cell(grid, 10, "meq/l"), Cell(grid, 23, "meq/l"), 3);
            Click(form, "btnOK_Click");
            Assert.True(FlowsheetData.isFeedOK);
            Assert.Equal(7.5, Convert.ToDouble(WinflowsData.WaterAnalysis.Rows[0]["ph"]), 3);
            Assert.Equal(Cell(grid, 12, "mg/l"), Convert.ToDouble(WinflowsData.WAComposition.Select("IonID = 12")[0]["mg/l"]), 3);
            Assert.Equal(34, WinflowsData.WinflowsDataBase.StreamsComposition.Rows.Count);
            Assert.True(WinflowsData.streams[0].Ions[3] > 0.008);
            form.Close();
        }

        [Fact]
        public void BalanceAddsSodiumForAnAnionExcess()
        {
            WaterAnalysisForm form = EnterBrackishFeed();
            Enter(form, 12, 800.0);
            Assert.True(Get<Button>(form, "btnAddNa").Enabled);

            Click(form, "btnBalance_Click");

            DataTable grid = Grid(form);
            double anions = Cell(grid, 11, "meq/l") + Cell(grid, 12, "meq/l") + Cell(grid, 20, "meq/l") + Cell(grid, 22, "meq/l");
            double otherCations = Cell(grid, 1, "meq/l") + Cell(grid, 2, "meq/l");
            Assert.Equal((anions - otherCations) * 22.99, Cell(grid, 3, "mg/l"), 0);
            Assert.Equal(800, Cell(grid, 12, "mg/l"), 3);
            form.Close();
        }

        [Fact]
        public void NegativeCellIsRefusedAndAnEmptyCellCountsAsZero()
        {
            WaterAnalysisForm form = EnterBrackishFeed();
            DataTable grid = Grid(form);

            Enter(form, 1, DBNull.Value);
            Assert.Equal(0, Cell(grid, 1, "meq/l"));
            Assert.Equal(2 * 25 / 24.305 + 200 / 22.99, Cell(grid, 10, "meq/l"), 2);

            List<string> messages = Answering(() => Enter(form, 2, -5.0));
            Assert.Equal(new[] { "Feed Composition must be a positive number." }, messages);
            Assert.Equal(0, Cell(grid, 2, "mg/l"));

            // Balance with nothing entered says so instead of computing.
            foreach (int ion in new[] { 2, 3, 11, 12 })
                Enter(form, ion, 0.0);
            messages = Answering(() => Click(form, "btnBalance_Click"));
            Assert.Equal(new[] { "Please enter water composition" }, messages);
            form.Close();
        }

        [Fact]
        public void CsvExportThenImportGivesTheSameAnalysis()
        {
            WaterAnalysisForm form = EnterBrackishFeed();
            Click(form, "btnBalance_Click");
            int[] ions = { 1, 2, 3, 11, 12, 20, 22 };
            double[] before = ions.Select(ion => Cell(Grid(form), ion, "mg/l")).ToArray();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                Assert.Empty(Answering(() => Click(form, "button5_Click"), file));
                Assert.Equal(2 + 18 + 3, File.ReadAllLines(file).Length);

                Assert.Single(Answering(() => Click(form, "btnClear_Click")));
                Assert.Equal(0, Cell(Grid(form), 12, "mg/l"));
                Get<TextBox>(form, "txtPh").Text = "9";

                Assert.Empty(Answering(() => Click(form, "btnImport_Click"), file));
                DataTable after = Grid(form);
                Assert.Equal(before, ions.Select(ion => Math.Round(Cell(after, ion, "mg/l"), 2)).ToArray(), new Near());
                Assert.Equal(7.5, Utilities.GetValue(Get<TextBox>(form, "txtPh").Text), 3);
                Assert.Equal(120, Utilities.GetValue(Get<TextBox>(form, "txtTotalAlkalinity").Text), 3);
            }
            finally
            {
                File.Delete(file);
                form.Close();
            }
        }
    }
}
