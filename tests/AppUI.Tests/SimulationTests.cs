using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using Xunit;
using Utilities = WinflowsCalcDLL.Utility.Utilities;

namespace AppUI.Tests
{
    /// <summary>
    /// Projects set up the way the program's forms write them (water analysis, flow rates, RO
    /// array), calculated through the Simulator dialog, then read back from the streams, the
    /// error list, the stream mixer and the antiscalant analyzer.
    /// </summary>
    public class SimulationTests
    {
        private const int RawFeed = 0, Product = 33, Concentrate = 34;

        static SimulationTests()
        {
            Environment.SetEnvironmentVariable(Connection.PathSetting,
                Path.Combine(Path.GetTempPath(), "winflows-sim-" + Guid.NewGuid().ToString("N") + ".prd"));
        }

        public enum Layout { SingleStage, TwoStage, TwoPass, ThreePassFeed, ThreePassInter }

        /// <summary>
        /// A brackish feed (NaCl with some bicarbonate, pH 7.5, 25 °C) in m³/h and bar, the product
        /// flow stated, the recoveries per pass, and per pass a list of banks (vessels, elements).
        /// </summary>
        internal static void NewProject(Layout layout, double productFlow, double[] recoveries, int[][] banks, string model = "AG-400", double calcium = 0, double sulfate = 0)
        {
            WinflowsData.WinflowsDataBase.Clear();
            FlowsheetData.ResetFlowSheet();
            Globals.streams.Clear();
            TestProject.NewStreams();
            UnitHelper.TempUnit = UnitHelper.UNIT_DEGC;
            UnitHelper.PresUnit = UnitHelper.UNIT_BAR;
            UnitHelper.FlowUnit = 14;
            UnitHelper.FluxUnit = 2;
            UnitHelper.PowerUnit = 1;
            UnitHelper.VolumeUnit = 1;
            WinflowsData.ProjectUnits.Rows.Add(new object[] { UnitHelper.TempUnit, UnitHelper.PresUnit, UnitHelper.FlowUnit, UnitHelper.FluxUnit, UnitHelper.PowerUnit, UnitHelper.VolumeUnit });
            WinflowsData.FlowSheet.Rows.Add(new object[] { 1, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false,
                false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false });

            FlowsheetData.isSingleStage = layout == Layout.SingleStage;
            FlowsheetData.isTwoStage = layout == Layout.TwoStage;
            FlowsheetData.isTwoPass = layout == Layout.TwoPass;
            FlowsheetData.isThreePass = layout == Layout.ThreePassFeed;
            FlowsheetData.isThreePassInter = layout == Layout.ThreePassInter;
            FlowsheetData.isInterPump = layout == Layout.TwoStage;

            SetFeed(calcium, sulfate);

            // As FlowRates.btnOK writes the row: product specified, flows in internal units.
            WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });
            DataRow spec = WinflowsData.FlowSpecification.Rows[0];
            spec["Product"] = UnitHelper.ToIntFlow(productFlow, UnitHelper.FlowUnit);
            spec["Flow Spec"] = 0;
            for (int p = 0; p < 3; p++)
                spec["Recovery" + (p + 1)] = p < recoveries.Length ? recoveries[p] : 75;
            FlowsheetData.isFlowRatesOK = true;

            // As ROElementData.VaildateAndSave writes the passes and their banks.
            int elementID = Convert.ToInt32(MasterData.Elements.Select("strModel = '" + model + "'").Single()["nElementNumber"]);
            for (int p = 0; p < 3; p++)
            {
                int numBanks = p < banks.Length ? banks[p].Length / 2 : 0;
                WinflowsData.ROData.Rows.Add(new object[] { p + 1, p < recoveries.Length ? recoveries[p] : 75, p < 2, 0, 0, numBanks, 0, null, null, null, 0, "", p == 0 ? 25 : 0 });
                for (int b = 0; b < numBanks; b++)
                    WinflowsData.ROElementData.Rows.Add(p + 1, b + 1, banks[p][2 * b], banks[p][2 * b + 1], elementID, 0, 0, 0, 1.0, 1.0, 0, 0, 0, 0, 0, 0, null, null);
            }
            FlowsheetData.isArrayOK = true;
        }

        /// <summary>
        /// As WaterAnalysisForm.btnOK hands the analysis to Utilities.SetFeedStreamData: the grid's
        /// 23 program ions (README numbering) and the molal species. NaCl with some bicarbonate,
        /// pH 7.5, and optionally calcium and sulfate (mol/kg) balancing each other.
        /// </summary>
        internal static void SetFeed(double ca = 0, double so4 = 0)
        {
            // mol/kg: 1500 mg/l NaCl-ish with 120 mg/l HCO3 balanced by sodium, pH 7.5.
            double hco3 = 0.00197, na = 0.0257 + hco3, cl = 0.0257, h = Math.Pow(10, -7.5);
            double[] molal = new double[35];
            molal[1] = h; molal[2] = ca; molal[4] = na; molal[12] = 1e-14 / h; molal[13] = so4; molal[15] = cl;
            molal[32] = hco3; molal[33] = hco3 * h / 4.47e-7; molal[34] = hco3 * 4.68e-11 / h;
            foreach (DataRow r in MasterData.IonLibraryMolal.Rows)
            {
                int id = Convert.ToInt32(r["IonID"]);
                double m = id < 35 ? molal[id] : 0;
                r["molal"] = m;
                r["BaseMolal"] = m;
                r["BaseMg/l"] = m * Convert.ToDouble(r["Mass"]) * 1000;
            }

            // The blank library composition the form starts from, with the ions filled in.
            DataTable water = new DAL().FillIonComposition(true, 0, 0);
            double[] grid = new double[24];
            grid[1] = ca; grid[3] = na; grid[11] = so4; grid[12] = cl; grid[20] = hco3;
            foreach (DataRow r in water.Rows)
            {
                int id = Convert.ToInt32(r["IonID"]);
                double m = grid[id], meq = m * 1000 * Math.Abs(Convert.ToDouble(r["Charge"]));
                r["mg/l"] = m * Convert.ToDouble(r["Mass"]) * 1000;
                r["meq/l"] = meq;
                r["ppm as CACO3"] = meq * 50.043;
                r["molal"] = m;
            }
            double cations = (2 * ca + na) * 1000, anions = (2 * so4 + cl + hco3) * 1000;
            water.Select("IonID = 10")[0]["meq/l"] = cations;
            water.Select("IonID = 23")[0]["meq/l"] = anions;

            Globals.Temperature = Globals.FeedTemp = Globals.RO1Temp = Globals.RO2Temp = Globals.RO3Temp = 25;
            // alkalinity, TDS, pH, temperature, turbidity, SDI, fouling, flux, recovery, salt passage, 0, 0, 0
            double tds = water.Select("IonID <> 10 AND IonID <> 23").Sum(r => Convert.ToDouble(r["mg/l"]));
            ArrayList al = new ArrayList { "98", tds.ToString("0"), "7.5", "25", "0", "3", "0", "0", "0", "0", "0", "0", "0" };
            double[] pnmolal = { hco3, molal[33], molal[34] };
            Assert.True(Utilities.SetFeedStreamData(al, 1, water, 0, pnmolal));
            FlowsheetData.isFeedOK = true;
        }

        /// <summary>Captions of the message boxes the last run showed (answered with OK, as a user would).</summary>
        private static readonly System.Collections.Generic.List<string> Messages = new System.Collections.Generic.List<string>();

        internal static DialogResult RunSimulator()
        {
            Messages.Clear();
            using (Simulator simulator = new Simulator())
            using (Timer answer = new Timer { Interval = 200 })
            {
                // The library reports a design it cannot solve in a message box on the worker's
                // thread; it is answered so the run ends instead of waiting.
                answer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (open != simulator && open.GetType().Name.Contains("MessageBox"))
                        {
                            Messages.Add(open.Text);
                            open.BeginInvoke(new Action(open.Close));
                        }
                    }
                };
                answer.Start();
                return simulator.ShowDialog();
            }
        }

        private static double Flow(int stream) { return StreamsHelper.GetStreamFlow(stream); }

        private static double Salt(int stream) { return Flow(stream) * StreamsHelper.GetStreamTDS(stream); }

        [Theory]
        [InlineData(Layout.SingleStage, new double[] { 75 }, new[] { 2, 6, 1, 6 }, null, null)]
        [InlineData(Layout.TwoStage, new double[] { 50, 50 }, new[] { 2, 6 }, new[] { 1, 6 }, null)]
        // Later passes with two stages at 75 %: the last vessel of each pass still carries over
        // 3 m³/h of concentrate, the least an 8-inch element takes.
        [InlineData(Layout.TwoPass, new double[] { 75, 75 }, new[] { 2, 6, 1, 6 }, new[] { 2, 6, 1, 6 }, null)]
        [InlineData(Layout.ThreePassFeed, new double[] { 75, 75, 75 }, new[] { 2, 6, 1, 6 }, new[] { 2, 6, 1, 6 }, new[] { 2, 6, 1, 6 })]
        [InlineData(Layout.ThreePassInter, new double[] { 75, 75, 75 }, new[] { 2, 6, 1, 6 }, new[] { 2, 6, 1, 6 }, new[] { 2, 6, 1, 6 })]
        public void LayoutCalculatesToTheStatedProductWithTheMassBalanceClosed(Layout layout, double[] recoveries, int[] pass1, int[] pass2, int[] pass3)
        {
            int[][] banks = new[] { pass1, pass2, pass3 }.Where(b => b != null).ToArray();
            NewProject(layout, 10, recoveries, banks);

            Assert.Equal(DialogResult.OK, RunSimulator());

            double feed = Flow(RawFeed), product = Flow(Product), conc = Flow(Concentrate);
            Assert.Equal(10, UnitHelper.ToExtFlow(product, UnitHelper.FlowUnit), 1);
            Assert.Equal(feed, product + conc, 2);
            Assert.InRange(Math.Abs(Salt(RawFeed) - Salt(Product) - Salt(Concentrate)), 0, 0.02 * Salt(RawFeed));
            Assert.InRange(StreamsHelper.GetStreamTDS(Product), 0, 0.05 * StreamsHelper.GetStreamTDS(RawFeed));
            // One pass of a 99.5 %-rejection brackish element at a third of its test flux and an
            // average concentrate of twice the feed passes a few percent, never nothing.
            if (layout == Layout.SingleStage)
                Assert.InRange(StreamsHelper.GetStreamTDS(Product), 0.001 * StreamsHelper.GetStreamTDS(RawFeed), 0.05 * StreamsHelper.GetStreamTDS(RawFeed));
            Assert.Empty(Messages);
            Assert.False(Globals.boolBadCalc);
        }

        [Theory]
        // Stage 1 takes half of the 13.33 m³/h feed; pass 1 makes pass 2's 13.33 m³/h feed, with a
        // pump between the passes and pass 2's concentrate not returned to pass 1.
        [InlineData(Layout.TwoStage, new double[] { 50, 50 }, new[] { 2, 6 }, new[] { 1, 6 }, 10 * 0.5 / 0.75)]
        [InlineData(Layout.TwoPass, new double[] { 75, 75 }, new[] { 2, 6, 1, 6 }, new[] { 2, 6, 1, 6 }, 10 / 0.75)]
        public void FirstStageOrPassNeedsThePressureOfItsArrayAlone(Layout layout, double[] recoveries, int[] first, int[] second, double firstProduct)
        {
            NewProject(Layout.SingleStage, firstProduct, new[] { recoveries[0] }, new[] { first });
            Assert.Equal(DialogResult.OK, RunSimulator());
            double alone = WinflowsData.streams[6].Pressure;

            NewProject(layout, 10, recoveries, new[] { first, second });
            FlowsheetData.isInterPump = true;
            WinflowsData.FlowSpecification.Rows[0]["Recycle3"] = 0;
            Assert.Equal(DialogResult.OK, RunSimulator());

            // At the feed's 25 °C, not at the 0 °C the later array's feed stream holds before it runs.
            Assert.Equal(alone, WinflowsData.streams[6].Pressure, 3);
        }

        [Fact]
        public void SimulatorLeavesThisRunsSystemRecoveryForTheDiagram()
        {
            NewProject(Layout.TwoPass, 10, new double[] { 75, 75 }, new[] { new[] { 2, 6, 1, 6 }, new[] { 2, 6, 1, 6 } });
            Globals.SystemRecovery = 0;

            Assert.Equal(DialogResult.OK, RunSimulator());

            // Product over raw feed, not the first pass's 75 %.
            Assert.Equal(100 * Flow(Product) / Flow(RawFeed), Globals.SystemRecovery, 0.1);
        }

        [Fact]
        public void ADesignOverTheElementLimitsIsListedInTheErrorForm()
        {
            // 20 m³/h from one vessel of two elements is far over the flux and recovery limits;
            // the Explorer runs the design checks before it offers the list.
            NewProject(Layout.SingleStage, 20, new double[] { 75 }, new[] { new[] { 1, 2 } });
            RunSimulator();

            Assert.False(ErrorHelper.VerifyProcess());
            using (CalcErrors form = new CalcErrors())
            {
                form.Show();
                DataGridView grid = form.Controls.OfType<DataGridView>().Single();
                Assert.NotEmpty(grid.Rows.Cast<DataGridViewRow>());
                Assert.False(string.IsNullOrEmpty(form.Controls.OfType<TextBox>().Single().Text));
            }
            Assert.Equal(WinflowsCalcDLL.CalcErrors.DisplayList(false).Rows.Count, CalcErrors.DisplayList(false).Rows.Count);
        }

        [Fact]
        public void TwoMixedStreamsGiveTheFlowWeightedBlend()
        {
            NewProject(Layout.SingleStage, 10, new double[] { 75 }, new[] { new[] { 2, 6, 1, 6 } });
            RunSimulator();
            // A raw-water blend offered as RO1's upstream permeate.
            WinflowsData.ROData.Rows.Find(1)["SplitFlow"] = 1;
            StreamsHelper.CopyStream(RawFeed, MixStreams.UpstreamPermRO1);
            WinflowsData.streams[MixStreams.UpstreamPermRO1].Flow = WinflowsData.streams[Product].Flow / 4;

            using (MixStreams form = new MixStreams())
            {
                form.Show();
                CheckedListBox list = form.Controls.OfType<CheckedListBox>().Single();
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, true);
                form.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            }

            Assert.Equal(2, WinflowsData.MixStreams.Rows.Count);
            double q1 = Flow(Product), q2 = Flow(MixStreams.UpstreamPermRO1);
            Assert.Equal(q1 + q2, Flow(StreamsHelper.MIX_PRODUCT_STREAM), 1);
            double blend = (Salt(Product) + Salt(MixStreams.UpstreamPermRO1)) / (q1 + q2);
            Assert.InRange(StreamsHelper.GetStreamTDS(StreamsHelper.MIX_PRODUCT_STREAM), 0.97 * blend, 1.03 * blend);
        }

        [Fact]
        public void TwoStreamsOfOneWaterBlendAtThatWatersIonicStrength()
        {
            NewProject(Layout.SingleStage, 10, new double[] { 75 }, new[] { new[] { 2, 6, 1, 6 } });
            RunSimulator();
            // The raw water offered as the product and as RO1's upstream permeate: two streams
            // of one water, each with the feed's ionic strength.
            WinflowsData.ROData.Rows.Find(1)["SplitFlow"] = 1;
            StreamsHelper.CopyStream(RawFeed, Product);
            StreamsHelper.CopyStream(RawFeed, MixStreams.UpstreamPermRO1);

            using (MixStreams form = new MixStreams())
            {
                form.Show();
                CheckedListBox list = form.Controls.OfType<CheckedListBox>().Single();
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, true);
                form.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            }

            // As the library's two-stream mixer blends them (stream 76 is unused).
            StreamsHelper.MixStream(Product, MixStreams.UpstreamPermRO1, 76);
            Assert.Equal(StreamsHelper.GetStreampH(76), StreamsHelper.GetStreampH(StreamsHelper.MIX_PRODUCT_STREAM), 2);
        }

        [Fact]
        public void FeedPumpPowerIsFlowTimesHeadOverTheEfficienciesAndOKStoresThePump()
        {
            NewProject(Layout.SingleStage, 10, new double[] { 75 }, new[] { new[] { 2, 6, 1, 6 } });
            RunSimulator();
            using (PumpSpecification pumps = new PumpSpecification(1, "SinglePass", 0))
            {
                pumps.Show();
                BindingFlags members = BindingFlags.Instance | BindingFlags.NonPublic;
                Func<string, Control> control = name => (Control)typeof(PumpSpecification).GetField(name, members).GetValue(pumps);
                ((CheckBox)control("chkAuto")).Checked = false;
                control("txtFPumpEfficiency").Text = "80";
                control("txtMotorEff").Text = "95";
                control("txtVFDEff").Text = "97";
                // The power is shown again when the inlet pressure changes.
                control("txtFDischargePressure").Text = "15";
                control("txtIPressFeed").Text = "2";

                // kW = 100 × head (bar) × flow (m³/s) / (pump × motor × VFD efficiency)
                double flow = double.Parse(control("txtFlowRate").Text) / 3600;
                Assert.Equal(100 * (15 - 2) * flow / (0.8 * 0.95 * 0.97), double.Parse(control("lblFHP").Text), 1);
                // Mono draws nothing in a label lower than its text.
                Assert.True(control("lblFHP").Height >= ((Label)control("lblFHP")).PreferredHeight);

                typeof(PumpSpecification).GetMethod("btnOK_Click", members).Invoke(pumps, new object[] { null, EventArgs.Empty });
            }
            DataRow feedPump = WinflowsData.Pump.Rows.Find(1);
            Assert.False(Convert.ToBoolean(feedPump["isAuto"]));
            Assert.Equal(80, Convert.ToDouble(feedPump["Efficiency"]));
            Assert.Equal(UnitHelper.ToIntPres(15, UnitHelper.UNIT_BAR), Convert.ToDouble(feedPump["DischargePress"]), 4);
        }

        [Fact]
        public void OKWithTheInletPressureEmptiedStoresTheFeedPumpWithNoInletPressure()
        {
            NewProject(Layout.SingleStage, 10, new double[] { 75 }, new[] { new[] { 2, 6, 1, 6 } });
            RunSimulator();
            using (PumpSpecification pumps = new PumpSpecification(1, "SinglePass", 0))
            {
                pumps.Show();
                BindingFlags members = BindingFlags.Instance | BindingFlags.NonPublic;
                Func<string, Control> control = name => (Control)typeof(PumpSpecification).GetField(name, members).GetValue(pumps);
                control("txtFDischargePressure").Text = "15";
                // Emptied and confirmed with Enter: the box is not left, so nothing fills it again.
                control("txtIPressFeed").Text = "";

                typeof(PumpSpecification).GetMethod("btnOK_Click", members).Invoke(pumps, new object[] { null, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, pumps.DialogResult);
            }
            Assert.Equal(0, Convert.ToDouble(WinflowsData.Pump.Rows.Find(1)["InletPress"]));
        }

        [Fact]
        public void CartridgeFiltersAreSizedForTheFeedAndOKKeepsTheChoice()
        {
            NewProject(Layout.SingleStage, 10, new double[] { 75 }, new[] { new[] { 2, 6, 1, 6 } });
            WinflowsData.CF.Rows.Clear();
            using (CFForm cf = new CFForm())
            {
                cf.Show();
                // The first paint selects the offered filter's row.
                cf.Refresh();
                Application.DoEvents();
                BindingFlags members = BindingFlags.Instance | BindingFlags.NonPublic;
                Func<string, string> text = name => ((Control)typeof(CFForm).GetField(name, members).GetValue(cf)).Text;
                // With no choice stored the ninth filter is offered: CF-10-40, four 10-inch
                // equivalents at 5 gpm each. The net feed, 13.33 m³/h, is 58.7 gpm: 58.7 / 4 / 5
                // rounds up to 3 cartridges.
                double gpm = UnitHelper.ToExtFlow(Calculation.CalculateSingleStageFlows()[2], UnitHelper.UNIT_GPM);
                Assert.Equal(Math.Ceiling(gpm / 4 / 5).ToString(), text("txtNumFilters"));
                Assert.StartsWith("3 CF-10-40 Filter Cartridges", text("lblOutPut"));

                cf.onOkClick();
            }
            Assert.Equal(9, Convert.ToInt32(WinflowsData.CF.Rows[0]["CFID"]));
        }

        [Fact]
        public void AntiscalantDoseForTheFeed()
        {
            // 200 mg/l calcium and 480 mg/l sulfate: at 75 % recovery the concentrate holds four
            // times as much, over gypsum's solubility, and calcite's LSI is positive.
            NewProject(Layout.SingleStage, 10, new double[] { 75 }, new[] { new[] { 2, 6, 1, 6 } }, calcium: 0.005, sulfate: 0.005);
            FlowsheetData.isArgoAnalyzer = true;
            RunSimulator();
            // As the flowsheet does after a calculation: the analyzer runs at the first pass's recovery.
            Globals.ArgoChangedRecovery = 0;
            Globals.CalculateArrayRecovery1(Flow(Product), Flow(RawFeed), 0, 0, 1, false);
            Assert.Equal(75, Globals.ArrayRecovery1, 0);

            ArgoAnalyzer analyzer = new ArgoAnalyzer(1, false, false, (int)ArgoAnalyzer.FormType.ArgoAnalyzer);
            analyzer.AcceptChanges(true);

            DataRow row = WinflowsData.Argo.Rows.Find(1);
            Func<string, double> shown = name => double.Parse(((Label)typeof(ArgoAnalyzer).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(analyzer)).Text);
            double ppm = shown("lblDoseFeedVal"), kgPerDay = shown("lblDoseDayVal");
            Assert.True(ppm > 0);
            Assert.Equal(ppm, Convert.ToDouble(row["DosedPPM"]), 2);
            // kg/day = ppm × feed m³/h × 24 h / 1000
            Assert.Equal(ppm * UnitHelper.ToExtFlow(Flow(3), 14) * 24 / 1000, kgPerDay, 1);
        }
    }
}
