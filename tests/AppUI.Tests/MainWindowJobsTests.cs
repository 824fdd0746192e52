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
    /// The main window's jobs: auto design, CAPEX / OPEX, units, the guarded categories and the
    /// update check.
    /// </summary>
    public class MainWindowJobsTests
    {
        private const int Product = 33;
        private const short FlowM3h = 14, FlowGpm = 5;

        static MainWindowJobsTests()
        {
            Environment.SetEnvironmentVariable(Connection.PathSetting,
                Path.Combine(Path.GetTempPath(), "winflows-jobs-" + Guid.NewGuid().ToString("N") + ".prd"));
        }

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
            WinflowsData.WinflowsDataBase.Clear();
            FlowsheetData.ResetFlowSheet();
            Globals.streams.Clear();
            // A closed flowsheet leaves no streams; the flowsheet's Load makes 77 (FlowSheetForm.2.cs).
            WinflowsData.streams = new StreamType[77];
            for (int i = 0; i < WinflowsData.streams.Length; i++)
                WinflowsData.streams[i] = new StreamType(34);
            UnitHelper.TempUnit = UnitHelper.UNIT_DEGC;
            UnitHelper.PresUnit = UnitHelper.UNIT_BAR;
            UnitHelper.FlowUnit = FlowM3h;
            UnitHelper.FluxUnit = 2;
            WinflowsData.ProjectUnits.Rows.Add(new object[] { UnitHelper.TempUnit, UnitHelper.PresUnit, UnitHelper.FlowUnit, UnitHelper.FluxUnit, UnitHelper.PowerUnit, UnitHelper.VolumeUnit });
            WinflowsData.FlowSheet.Rows.Add(new object[] { 1, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false,
                false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false });
            FlowsheetData.isSingleStage = true;

            double hco3 = 0.00197, na = 0.0257 + hco3, cl = 0.0257, h = Math.Pow(10, -7.5);
            double[] molal = new double[35];
            molal[1] = h; molal[4] = na; molal[12] = 1e-14 / h; molal[15] = cl;
            molal[32] = hco3; molal[33] = hco3 * h / 4.47e-7; molal[34] = hco3 * 4.68e-11 / h;
            foreach (DataRow r in MasterData.IonLibraryMolal.Rows)
            {
                int id = Convert.ToInt32(r["IonID"]);
                double m = id < 35 ? molal[id] : 0;
                r["molal"] = m;
                r["BaseMolal"] = m;
                r["BaseMg/l"] = m * Convert.ToDouble(r["Mass"]) * 1000;
            }
            DataTable water = new DataTable();
            foreach (string c in new[] { "IonID", "Ion", "Polarity", "Charge", "Mass", "mg/l", "meq/l", "ppm as CACO3", "molal" })
                water.Columns.Add(c);
            water.Rows.Add(4, "Sodium", "+", 1, 22.99, na * 22990, na * 1000, na * 50043, na);
            water.Rows.Add(15, "Chloride", "-", -1, 35.453, cl * 35453, cl * 1000, cl * 50043, cl);
            water.Rows.Add(32, "Bicarbonate", "-", -1, 61.017, hco3 * 61017, hco3 * 1000, hco3 * 50043, hco3);
            Globals.Temperature = Globals.FeedTemp = Globals.RO1Temp = 25;
            ArrayList al = new ArrayList { "98", "1600", "7.5", "25", "0", "3", "0", "0", "0", "0", "0", "0", "0" };
            Assert.True(Utilities.SetFeedStreamData(al, 1, water, 0, new[] { hco3, molal[33], molal[34] }));
            FlowsheetData.isFeedOK = true;
        }

        /// <summary>Shows a form, answering any message box it raises with OK; returns their texts.</summary>
        private static System.Collections.Generic.List<string> AnswerMessages(Func<DialogResult> show, Action<Form> onDialog = null)
        {
            var messages = new System.Collections.Generic.List<string>();
            using (Timer answer = new Timer { Interval = 200 })
            {
                answer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (open.GetType().Name.Contains("MessageBox"))
                        {
                            messages.Add(string.Join(" ", open.Controls.Cast<Control>().Select(c => c.Text)) + open.Text);
                            open.BeginInvoke(new Action(open.Close));
                        }
                        else if (onDialog != null && open.Modal)
                            onDialog(open);
                    }
                };
                answer.Start();
                show();
            }
            return messages;
        }

        [Fact]
        public void AutoDesign_OnABrackishFeedLaysOutAnArrayThatCalculatesToTheProduct()
        {
            NewBrackishProject();
            using (ExpertDesign expert = new ExpertDesign())
            {
                expert.Show();
                Field<NumericUpDown>(expert, "nudRecovery").Value = 75;
                Field<TextBox>(expert, "txtPermFlow").Text = "10";
                Field<Button>(expert, "btnNext").PerformClick();
            }
            Assert.True(FlowsheetData.isArrayOK);
            DataRow pass = WinflowsData.ROData.Rows.Find(1);
            int banks = Convert.ToInt32(pass["NumBanks"]);
            Assert.InRange(banks, 1, 2);
            for (int b = 1; b <= banks; b++)
            {
                DataRow bank = WinflowsData.ROElementData.Rows.Find(new object[] { 1, b });
                Assert.NotNull(MasterData.Elements.Rows.Find(bank["elementID"]));
                Assert.True(Convert.ToInt32(bank["Vessel"]) > 0 && Convert.ToInt32(bank["Element"]) > 0);
            }
            Assert.Equal(0, Convert.ToInt32(WinflowsData.Dosing.Rows.Find(1)["ChemicalID"]));

            using (Simulator simulator = new Simulator())
            {
                AnswerMessages(() => simulator.ShowDialog());
                Assert.Null(simulator.CalculationError);
            }
            Assert.Equal(10, UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(Product), FlowM3h), 1);
            Assert.InRange(StreamsHelper.GetStreamTDS(Product), 0, 0.05 * StreamsHelper.GetStreamTDS(0));
        }

        [Fact]
        public void CapexOpex_PricesEachSectionPerM3AndSavesTheInputs()
        {
            NewBrackishProject();
            int elementID = Convert.ToInt32(MasterData.Elements.Select("strModel = 'AG-400'").Single()["nElementNumber"]);
            // 10 m³/h for 350 days a year; 12 elements at $500 (5 years) in 2 housings at $1000
            // (10 years); 2 kg/h of a $1.5/kg chemical; 0.8 kWh/m³ at $0.1; no strippers.
            WinflowsData.CapexMemb.Rows.Add(elementID, 12, 2, 500.0, 1000.0, 5.0, 10.0);
            WinflowsData.CapexOthers.Rows.Add(0, "AOT", "", 350.0, 0, 0);
            WinflowsData.CapexOthers.Rows.Add(1, "Flow", "", 10.0, 0, 0);
            WinflowsData.CapexOthers.Rows.Add(2, "Chem", "Antiscalant", 1.5, 2.0, 0);
            WinflowsData.CapexOthers.Rows.Add(3, "Pump", "High pressure pump", 0.1, 0.8, 0);
            WinflowsData.CapexOthers.Rows.Add(4, "Stripper", "Stripper", 0.0, 0, 10.0);
            using (CapexOpex capex = new CapexOpex())
            {
                capex.Show();
                // 6000/10/24/350/5 + 2000/10/24/350/10 = 0.017 -> 0.02; 2*1.5/10 = 0.30; 0.8*0.1 = 0.08.
                Assert.Equal("0.40", capex.TotalPerM3);

                // Ten more elements raise the element share to 11000/10/24/350/5 = 0.026 (0.03 in all).
                DataGridView membrane = (DataGridView)capex.Controls["dgvMembrane"];
                membrane.Rows[0].Cells[2].Value = 22;
                capex.Calculate();
                Assert.Equal("0.41", capex.TotalPerM3);
                capex.SaveData();
            }
            Assert.Equal(22, Convert.ToInt32(WinflowsData.CapexMemb.Rows[0]["ElemCount"]));
            Assert.Equal(350, Utilities.GetValue(WinflowsData.CapexOthers.Rows.Find(0)["Cost"]));
            Assert.Equal("350.00", SaveDataTemp.AnualOpertingTime);
            Assert.Equal("1.5", SaveDataTemp.Chemical_Cost[0]);
        }

        [Fact]
        public void Units_AFlowUnitChangeConvertsTheShownFlow()
        {
            NewBrackishProject();
            WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });
            WinflowsData.FlowSpecification.Rows[0]["Product"] = UnitHelper.ToIntFlow(10, FlowM3h);
            short[] saved = { UnitHelper.PresUnit, UnitHelper.TempUnit, UnitHelper.FlowUnit, UnitHelper.FluxUnit, UnitHelper.PowerUnit, UnitHelper.VolumeUnit };
            try
            {
                using (OptionsForm options = new OptionsForm(OptionsForm.UnitOptions))
                {
                    options.Show();
                    ComboBox flow = options.Controls.OfType<TabControl>().Single().SelectedTab.Controls.OfType<ComboBox>().Single(c => c.Name == "cmbFlow");
                    flow.SelectedValue = (int)FlowGpm;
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
            foreach (int screen in new[] { 0, MDIParentForm.AntiscalantScreen, MDIParentForm.ROMachineScreen })
                Assert.Equal(-1, MDIParentForm.CheckPassword("not-a-password", screen, screen == 0));
            Assert.Equal(-1, MDIParentForm.CheckPassword("", 0, false));

            int standard = new DAL().GetElements(0).Select("nElementNumber > 0").Length;
            Assert.Equal(0, Globals.Catgegory);
            using (ElementList list = new ElementList())
            {
                list.Show();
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
            string bin = Path.GetDirectoryName(new Uri(typeof(MDIParentForm).Assembly.CodeBase).LocalPath);
            string dir = Path.Combine(Path.GetTempPath(), "winflows-update-" + Guid.NewGuid().ToString("N"));
            string server = Path.Combine(dir, "server");
            Directory.CreateDirectory(server);
            foreach (string file in Directory.GetFiles(bin).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe")))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            Directory.CreateDirectory(Path.Combine(dir, "MasterData"));
            foreach (string file in Directory.GetFiles(Path.Combine(bin, "MasterData")))
                File.Copy(file, Path.Combine(dir, "MasterData", Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(server, "AppVersion.txt"), statedVersion + "\n");
            File.WriteAllText(Path.Combine(server, "DBVersion.txt"), "0.50\n");
            XDocument config = XDocument.Load(Path.Combine(bin, "AppUI.exe.config"));
            config.Descendants("add").Single(a => (string)a.Attribute("key") == "UpdateAddress").SetAttributeValue("value", new Uri(server + "/").AbsoluteUri);
            config.Descendants("add").Single(a => (string)a.Attribute("key") == "Lastchecked").SetAttributeValue("value", "01/01/2000");
            config.Save(Path.Combine(dir, "AppUI.exe.config"));

            // The notice's caption is Application.ProductName, the program's name: a second window so titled.
            string title = "\"Winflows\"";
            using (Process program = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "AppUI.exe") + "\"") { UseShellExecute = false, WorkingDirectory = dir }))
            {
                try
                {
                    int afterMain = -1;
                    for (int i = 0; i < 80 && afterMain < 16; i++)
                    {
                        System.Threading.Thread.Sleep(500);
                        Process list = Process.Start(new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true });
                        string windows = list.StandardOutput.ReadToEnd();
                        list.WaitForExit();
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
            string version = FileVersionInfo.GetVersionInfo(new Uri(typeof(MDIParentForm).Assembly.CodeBase).LocalPath).ProductVersion.Split('+')[0];
            Version current = new Version(version);
            Assert.True(ProgramShowsUpdateNotice(new Version(current.Major, current.Minor + 1, 0).ToString()));
            Assert.False(ProgramShowsUpdateNotice(version));
        }

        [Fact]
        public void About_ShowsTheProgramAndMasterDataVersions()
        {
            string about = MDIParentForm.AboutText();
            Assert.Matches(@"Program version: \d+(\.\d+)+", about);
            Assert.Contains("Master data version: 1.00", about);
        }
    }
}
