/*
 * Drives commands of the main window through the program's real forms and checks the static state
 * they leave behind. Most tests rebuild the project first, through NewBrackishProject or
 * SimulationTests.NewProject. They then open a form, set its private controls found by reflection
 * with Field, press its buttons or call its methods, and read the WinflowsData tables,
 * FlowsheetData flags, UnitHelper units and stream results. These statics are shared by all tests,
 * so the unit test puts the units back in a finally block. The update test instead starts a copied
 * program in a separate mono process and watches its windows with xwininfo.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using CapexOpexCostEstimate;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using Xunit;
using Utilities = WinflowsCalcDLL.Utility.Utilities;

namespace AppUI.Tests
{
    /// <summary>
    /// The main window's commands: auto design, CAPEX / OPEX, units, the guarded categories and the
    /// update check.
    /// </summary>
    public class MainWindowCommandsTests
    {
        /// <summary>
        /// Stream slot passed to StreamsHelper to read the product's flow and TDS.
        /// </summary>
        private const int Product = 33;
        /// <summary>
        /// Flow unit codes as UnitHelper takes them: the tests use 14 for m³/h and 5 for US gpm.
        /// </summary>
        private const short FlowM3h = 14, FlowGpm = 5;

        /// <summary>
        /// Gives this class its own master data path before any of its tests run, so it does not
        /// share a file with other test classes.
        /// </summary>
        static MainWindowCommandsTests()
        {
            Environment.SetEnvironmentVariable(Connection.PathSetting,
                Path.Combine(Path.GetTempPath(), "winflows-commands-" + Guid.NewGuid().ToString("N") + ".prd"));
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt control name ends in a
        /// NullReferenceException, and a wrong T in an InvalidCastException.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// A new single-stage project in m³/h and bar with a brackish feed (about 1600 mg/l NaCl
        /// with 120 mg/l bicarbonate, pH 7.5, 25 °C), as WaterAnalysisForm hands it over.
        /// </summary>
        private static void NewBrackishProject()
        {
            // The dataset, the flowsheet flags and the stream list are all cleared first, so
            // nothing from an earlier test reaches the new project.
            WinflowsData.WinflowsDataBase.Clear();
            FlowsheetData.ResetFlowSheet();
            Globals.streams.Clear();
            TestProject.NewStreams();
            // The units are set before the ProjectUnits row is added, because the row copies the
            // statics as they stand; PowerUnit and VolumeUnit are taken as they already are.
            UnitHelper.TempUnit = UnitHelper.UNIT_DEGC;
            UnitHelper.PresUnit = UnitHelper.UNIT_BAR;
            UnitHelper.FlowUnit = FlowM3h;
            UnitHelper.FluxUnit = 2;
            WinflowsData.ProjectUnits.Rows.Add(new object[] { UnitHelper.TempUnit, UnitHelper.PresUnit, UnitHelper.FlowUnit, UnitHelper.FluxUnit, UnitHelper.PowerUnit, UnitHelper.VolumeUnit });
            // Flowsheet 1, with every flag in the row false.
            WinflowsData.FlowSheet.Rows.Add(new object[] { 1, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false,
                false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false });
            FlowsheetData.isSingleStage = true;

            // Enters the feed analysis after the units and flowsheet exist.
            SimulationTests.SetFeed();
        }

        [Fact]
        public void AutoDesign_OnABrackishFeedLaysOutAnArrayThatCalculatesToTheProduct()
        {
            NewBrackishProject();
            using (ExpertDesign expert = new ExpertDesign())
            {
                expert.Show();
                // 75 % recovery and 10 m³/h of permeate; pressing Next makes the form write the
                // array into ROData and ROElementData.
                Field<NumericUpDown>(expert, "nudRecovery").Value = 75;
                Field<TextBox>(expert, "txtPermFlow").Text = "10";
                Field<Button>(expert, "btnNext").PerformClick();
            }
            Assert.True(FlowsheetData.isArrayOK);
            DataRow pass = WinflowsData.ROData.Rows.Find(1);
            int banks = Convert.ToInt32(pass["NumBanks"]);
            // One or two banks are accepted; each bank row is keyed by (pass 1, bank number).
            Assert.InRange(banks, 1, 2);
            for (int b = 1; b <= banks; b++)
            {
                DataRow bank = WinflowsData.ROElementData.Rows.Find(new object[] { 1, b });
                Assert.NotNull(MasterData.Elements.Rows.Find(bank["elementID"]));
                Assert.True(Convert.ToInt32(bank["Vessel"]) > 0 && Convert.ToInt32(bank["Element"]) > 0);
            }
            // The auto design adds no dosing chemical.
            Assert.Equal(0, Convert.ToInt32(WinflowsData.Dosing.Rows.Find(1)["ChemicalID"]));

            Assert.Equal(DialogResult.OK, SimulationTests.RunSimulator());
            // The product flow is converted back to m³/h and must be 10 to one decimal, with a TDS
            // at most 5 % of the feed's (stream 0).
            Assert.Equal(10, UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(Product), FlowM3h), 1);
            Assert.InRange(StreamsHelper.GetStreamTDS(Product), 0, 0.05 * StreamsHelper.GetStreamTDS(0));
        }

        [Fact]
        public void CapexOpex_PricesEachSectionPerM3AndSavesTheInputs()
        {
            NewBrackishProject();
            // The AG-400 element number, written into the CapexMemb row so the form finds the
            // element.
            int elementID = Convert.ToInt32(MasterData.Elements.Select("strModel = 'AG-400'").Single()["nElementNumber"]);
            // 10 m³/h for 350 days a year; 12 elements at $500 (5 years) in 2 housings at $1000
            // (10 years); 2 kg/h of a $1.5/kg chemical; 0.8 kWh/m³ at $0.1; no strippers.
            WinflowsData.CapexMemb.Rows.Add(elementID, 12, 2, 500.0, 1000.0, 5.0, 10.0);
            // The CapexOthers rows are keyed 0 to 4; key 0 is read back after saving.
            WinflowsData.CapexOthers.Rows.Add(0, "AOT", "", 350.0, 0, 0);
            WinflowsData.CapexOthers.Rows.Add(1, "Flow", "", 10.0, 0, 0);
            WinflowsData.CapexOthers.Rows.Add(2, "Chem", "Antiscalant", 1.5, 2.0, 0);
            WinflowsData.CapexOthers.Rows.Add(3, "Pump", "High pressure pump", 0.1, 0.8, 0);
            WinflowsData.CapexOthers.Rows.Add(4, "Stripper", "Stripper", 0.0, 0, 10.0);
            using (CapexOpex capex = new CapexOpex())
            {
                capex.Show();
                // 6000/10/24/350/5 + 2000/10/24/350/10 = 0.017 -> 0.02; 2*1.5/10 = 0.30; 0.8*0.1 = 0.08.
                Assert.Equal("0.40", Field<Label>(capex, "lblTotal").Text);

                // Ten more elements raise the element share to 11000/10/24/350/5 = 0.026 (0.03 in all).
                DataGridView membrane = (DataGridView)capex.Controls["dgvMembrane"];
                // Column 2 holds the element count; 22 is the 12 elements plus ten more.
                membrane.Rows[0].Cells[2].Value = 22;
                // Calculate is called directly, so the total reflects the edited count before it
                // is read.
                capex.Calculate();
                // 11000/10/24/350/5 + 2000/10/24/350/10 = 0.0286 -> 0.03; with 0.30 and 0.08 the
                // total is 0.41.
                Assert.Equal("0.41", Field<Label>(capex, "lblTotal").Text);
                // SaveData writes the grids back to the tables and to SaveDataTemp, checked below
                // after the form is disposed.
                capex.SaveData();
            }
            Assert.Equal(22, Convert.ToInt32(WinflowsData.CapexMemb.Rows[0]["ElemCount"]));
            Assert.Equal(350, Utilities.GetValue(WinflowsData.CapexOthers.Rows.Find(0)["Cost"]));
            // The operating time comes back formatted with two decimals, the chemical cost as it
            // was given.
            Assert.Equal("350.00", SaveDataTemp.AnualOpertingTime);
            Assert.Equal("1.5", SaveDataTemp.Chemical_Cost[0]);
        }

        [Fact]
        public void AutoDesign_OffersTheFeedThatGivesTheProductAtTheRecovery()
        {
            NewBrackishProject();
            WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });
            // The product is stored in internal flow units, converted from 10 m³/h.
            WinflowsData.FlowSpecification.Rows[0]["Product"] = UnitHelper.ToIntFlow(10, FlowM3h);
            using (ExpertDesign expert = new ExpertDesign())
            {
                expert.Show();
                // 10 m³/h of product at 75 % takes 13.33 m³/h of feed.
                Assert.Equal(13.33, Utilities.GetValue(Field<TextBox>(expert, "txtFeedFlow").Text), 2);
            }
        }

        [Fact]
        public void Wizard_LaysTheDiagramOutForTheChosenLayout()
        {
            // Closes any open projects and clears the shared data before a new main window is
            // built.
            TestProject.CloseOpenProjects();
            WinflowsData.WinflowsDataBase.Clear();
            FlowsheetData.ResetFlowSheet();
            using (MDIParentForm main = new MDIParentForm())
            {
                main.Show();
                // The first page takes a two-stage layout; the user then leaves the wizard.
                TestProject.Answering(() => main.RunWizard(), onDialog: page =>
                {
                    if (page is FlowSheetConfiguration)
                    {
                        Field<RadioButton>(page, "radBtnTwoStage").Checked = true;
                        Field<Button>(page, "btnOK").PerformClick();
                    }
                    else if (page is WaterAnalysisForm)
                        Field<Button>(page, "btnExit").PerformClick();
                });
                // After the wizard, exactly one diagram must be open; Single throws otherwise.
                FlowSheetForm flowSheet = main.MdiChildren.OfType<FlowSheetForm>().Single();
                Assert.True(FlowsheetData.isTwoStage);
                // The second RO button appears only on the two-stage diagram.
                Assert.True(Field<Button>(flowSheet, "btnRO2").Visible);
                // Closes the project before the main window is disposed, so no diagram is left for
                // later tests.
                TestProject.CloseOpenProjects();
            }
        }

        [Fact]
        public void CapexOpex_PricesTheDesignsPumpingPerM3AndTakesDecimalCosts()
        {
            // Builds a calculated single-stage design, so the CAPEX / OPEX grids start from its
            // pumping.
            SimulationTests.NewProject(SimulationTests.Layout.SingleStage, 10, new double[] { 75 }, new[] { new[] { 2, 6, 1, 6 } });
            Assert.Equal(DialogResult.OK, SimulationTests.RunSimulator());
            using (CapexOpex capex = new CapexOpex())
            {
                capex.Show();
                DataGridView pump = (DataGridView)capex.Controls["dgvPump"];
                DataGridView membrane = (DataGridView)capex.Controls["dgvMembrane"];
                // About 10 bar over a 75 % array at 70-80 % efficiency: half a kWh per m³.
                double energy = Utilities.GetValue(pump.Rows[0].Cells[2].Value);
                // The bounds are wide on purpose: only an energy of the right order is required.
                Assert.InRange(energy, 0.2, 2);

                // Types a decimal cost into each grid as a user would: 0.10 in the pump grid's
                // column 3 and 450.5 in the membrane grid's column 4. BeginEdit(true) selects the
                // cell's text, so the typed text replaces it, and EndEdit commits it.
                foreach (var typed in new[] { Tuple.Create(pump, 3, "0.10"), Tuple.Create(membrane, 4, "450.5") })
                {
                    typed.Item1.CurrentCell = typed.Item1.Rows[0].Cells[typed.Item2];
                    Assert.True(typed.Item1.BeginEdit(true));
                    typed.Item1.EditingControl.Text = typed.Item3;
                    Assert.True(typed.Item1.EndEdit());
                }
                Field<Button>(capex, "btnCalculate").PerformClick();
                // The typed decimals must survive the calculation unchanged.
                Assert.Equal(0.1, Utilities.GetValue(pump.Rows[0].Cells[3].Value), 3);
                Assert.Equal(450.5, Utilities.GetValue(membrane.Rows[0].Cells[4].Value), 3);
                // Pumping per m³ is energy times the 0.1 cost; for example, 0.5 kWh/m³ shows as
                // "Pumping ($/m3): 0.05".
                Assert.Equal("Pumping ($/m3): " + (energy * 0.1).ToString("0.00"), capex.Controls.OfType<Label>().Single(l => l.Text.StartsWith("Pumping")).Text);
            }
        }

        [Fact]
        public void DesignGuidelines_AUnitChosenInAUnitCellConvertsItsRows()
        {
            NewBrackishProject();
            using (DesignGuidelines guidelines = new DesignGuidelines())
            {
                guidelines.Show();
                DataGridView grid = (DataGridView)guidelines.Controls["dataGridView1"];
                // The flux in row 3 and the flow in row 10 are read, in the project's units,
                // before any conversion.
                double flux = Utilities.GetValue(grid[3, 3].Value), flow = Utilities.GetValue(grid[3, 10].Value);
                // The flux rows from lmh to gfd, the flow rows from m³/h to gpm, as a user picks
                // them in the unit cells' lists.
                foreach (var pick in new[] { Tuple.Create(3, "gfd"), Tuple.Create(10, "gpm") })
                {
                    // Column 2 holds each row's unit list.
                    grid.CurrentCell = grid[2, pick.Item1];
                    Assert.True(grid.BeginEdit(true));
                    ComboBox units = (ComboBox)grid.EditingControl;
                    // FindStringExact returns -1 for a missing text, which leaves the list with
                    // nothing selected.
                    units.SelectedIndex = units.FindStringExact(pick.Item2);
                    Assert.True(grid.EndEdit());
                }
                // Picking a unit in row 3 switches rows 3 to 5 together.
                Assert.Equal(new object[] { "gfd", "gfd", "gfd" }, new[] { 3, 4, 5 }.Select(r => grid[2, r].FormattedValue));
                // lmh to gfd divides by 1.69779; for example, 20 lmh becomes 11.78 gfd.
                Assert.Equal(flux / 1.69779, Utilities.GetValue(grid[3, 3].Value), 2);
                // The flow unit picked in row 10 reaches row 17 as well.
                Assert.Equal("gpm", grid[2, 17].FormattedValue);
                // m³/h to gpm multiplies by 4.40287; for example, 10 m³/h becomes 44.03 gpm.
                Assert.Equal(flow * 4.40287, Utilities.GetValue(grid[3, 10].Value), 1);
            }
        }

        [Fact]
        public void Units_AFlowUnitChangeConvertsTheShownFlow()
        {
            NewBrackishProject();
            WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });
            WinflowsData.FlowSpecification.Rows[0]["Product"] = UnitHelper.ToIntFlow(10, FlowM3h);
            // All six unit statics are saved, because the options form changes globals that other
            // tests read; the finally block puts them back even when an assert fails.
            short[] saved = { UnitHelper.PresUnit, UnitHelper.TempUnit, UnitHelper.FlowUnit, UnitHelper.FluxUnit, UnitHelper.PowerUnit, UnitHelper.VolumeUnit };
            try
            {
                using (OptionsForm options = new OptionsForm(OptionsForm.UnitOptions))
                {
                    options.Show();
                    // The flow list on the tab shown first; Single throws unless exactly one list
                    // is named cmbFlow.
                    ComboBox flow = options.Controls.OfType<TabControl>().Single().SelectedTab.Controls.OfType<ComboBox>().Single(c => c.Name == "cmbFlow");
                    flow.SelectedValue = (int)FlowGpm;
                    // The accept button applies the choice both to UnitHelper and to the project's
                    // ProjectUnits row.
                    options.AcceptButton.PerformClick();
                }
                Assert.Equal(FlowGpm, UnitHelper.FlowUnit);
                Assert.Equal(FlowGpm, Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["FlowUnit"]));
                using (ExpertDesign expert = new ExpertDesign())
                {
                    expert.Show();
                    // 10 m³/h is 44.03 US gpm.
                    Assert.Equal(44.03, Utilities.GetValue(Field<TextBox>(expert, "txtPermFlow").Text), 1);
                }
            }
            finally
            {
                UnitHelper.PresUnit = saved[0]; UnitHelper.TempUnit = saved[1]; UnitHelper.FlowUnit = saved[2];
                UnitHelper.FluxUnit = saved[3]; UnitHelper.PowerUnit = saved[4]; UnitHelper.VolumeUnit = saved[5];
            }
        }

        [Fact]
        public void Categories_AWrongPasswordIsRefusedAndTheStandardCatalogueStays()
        {
            Globals.cmbLanguage = "English";
            // A wrong password is tried on three screens, passing true only for screen 0; -1 means
            // it was refused.
            foreach (int screen in new[] { 0, MDIParentForm.AntiscalantScreen, MDIParentForm.ROMachineScreen })
                Assert.Equal(-1, MDIParentForm.CheckPassword("not-a-password", screen, screen == 0));
            Assert.Equal(-1, MDIParentForm.CheckPassword("", 0, false));

            // The number of elements with a positive number in category 0, the standard catalogue.
            int standard = new DAL().GetElements(0).Select("nElementNumber > 0").Length;
            // Refused passwords leave the category at 0.
            Assert.Equal(0, Globals.Catgegory);
            using (ElementList list = new ElementList())
            {
                list.Show();
                // The list shows exactly the standard catalogue's elements.
                Assert.Equal(standard, ((DataGridView)list.Controls["dgvElements"]).Rows.Count);
            }
        }

        /// <summary>
        /// Runs the program in its own process, with the update address pointing at a folder
        /// stating the given program version, and tells whether the update notice (a window named
        /// after the program) appeared.
        /// </summary>
        private static bool ProgramShowsUpdateNotice(string statedVersion)
        {
            // CodeBase is a URI, so it is turned into a local path to find the build folder.
            string bin = Path.GetDirectoryName(new Uri(typeof(MDIParentForm).Assembly.CodeBase).LocalPath);
            string dir = Path.Combine(Path.GetTempPath(), "winflows-update-" + Guid.NewGuid().ToString("N"));
            string server = Path.Combine(dir, "server");
            Directory.CreateDirectory(server);
            // The program files and the master data are copied to a new folder, so the child
            // process runs on its own copy and config.
            foreach (string file in Directory.GetFiles(bin).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe")))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            Directory.CreateDirectory(Path.Combine(dir, "MasterData"));
            foreach (string file in Directory.GetFiles(Path.Combine(bin, "MasterData")))
                File.Copy(file, Path.Combine(dir, "MasterData", Path.GetFileName(file)));
            // The server folder states the version the program compares with its own, and a fixed
            // master data version.
            File.WriteAllText(Path.Combine(server, "AppVersion.txt"), statedVersion + "\n");
            File.WriteAllText(Path.Combine(server, "DBVersion.txt"), "0.50\n");
            XDocument config = XDocument.Load(Path.Combine(bin, "AppUI.exe.config"));
            // The update address becomes a file URI of the server folder; the trailing slash makes
            // the version files resolve inside it.
            config.Descendants("add").Single(a => (string)a.Attribute("key") == "UpdateAddress").SetAttributeValue("value", new Uri(server + "/").AbsoluteUri);
            config.Descendants("add").Single(a => (string)a.Attribute("key") == "Lastchecked").SetAttributeValue("value", "01/01/2000");
            config.Save(Path.Combine(dir, "AppUI.exe.config"));

            // The notice's caption is Application.ProductName, the program's name: a second window so titled.
            string title = "\"Winflows\"";
            using (Process program = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "AppUI.exe") + "\"") { UseShellExecute = false, WorkingDirectory = dir }))
            {
                try
                {
                    // Stays -1 until the main window is seen. Polls run every 500 ms, at most 80
                    // times (40 s), and stop 16 polls (8 s) after the main window appears.
                    int afterMain = -1;
                    for (int i = 0; i < 80 && afterMain < 16; i++)
                    {
                        System.Threading.Thread.Sleep(500);
                        Process list = Process.Start(new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true });
                        string windows = list.StandardOutput.ReadToEnd();
                        list.WaitForExit();
                        // Two or more matches mean a second window carries the program's name;
                        // with no match both indexes are -1 and equal.
                        if (windows.IndexOf(title) != windows.LastIndexOf(title))
                            return true;
                        // The check runs as the main window loads; it is given 8 s after that.
                        if (afterMain >= 0 || windows.Contains("\"Winflows\""))
                            afterMain++;
                    }
                    return false;
                }
                finally
                {
                    // Runs on every return: a program still running is killed, awaited, and its
                    // folder deleted.
                    if (!program.HasExited)
                        program.Kill();
                    program.WaitForExit();
                    Directory.Delete(dir, true);
                }
            }
        }

        [Fact]
        public void Update_ANewerStatedVersionShowsTheNoticeAndAnEqualOneDoesNot()
        {
            // A ProductVersion such as "1.2.3+abc" is cut at '+' to "1.2.3", which Version can
            // parse.
            string version = FileVersionInfo.GetVersionInfo(new Uri(typeof(MDIParentForm).Assembly.CodeBase).LocalPath).ProductVersion.Split('+')[0];
            Version current = new Version(version);
            // For 1.2.3 the stated version is "1.3.0", newer than the program, so the notice must
            // appear; stating the program's own version must not show it.
            Assert.True(ProgramShowsUpdateNotice(new Version(current.Major, current.Minor + 1, 0).ToString()));
            Assert.False(ProgramShowsUpdateNotice(version));
        }

        [Fact]
        public void About_ShowsTheProgramAndMasterDataVersions()
        {
            string about = MDIParentForm.AboutText();
            // The program version must be at least two dot-separated numbers.
            Assert.Matches(@"Program version: \d+(\.\d+)+", about);
            Assert.Contains("Master data version: 1.00", about);
        }
    }
}
