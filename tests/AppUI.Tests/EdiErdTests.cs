/*
 * Drives the EDI, energy-recovery and locator dialogs, and the calculations behind them, as xUnit
 * facts, then checks what lands in the project's static tables and streams. All state lives in
 * static holders (WinflowsData tables and streams, Globals, FlowsheetData, UnitHelper) and carries
 * over from one fact to the next. So many facts first clear or refill the tables they read, and
 * several reset the flags they set once they finish. The constructor runs before every fact: it
 * points the connection setting at this class's temporary path and sets units and language. Field
 * and Click reach private controls and protected click handlers through reflection. Flowsheet
 * facts first build and calculate a project through SimulationTests, then open a dialog over its
 * results.
 */
using System;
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
    /// EDI and energy-recovery dialogs driven as a user would: set controls, press OK, read the
    /// project tables. Master data comes from a temporary copy of the shipped file.
    /// </summary>
    public class EdiErdTests
    {
        /// <summary>
        /// One atm is 101325 Pa, and Pa·m³/s is a watt, so atm·m³/s times 101.325 gives kW. For
        /// example, 0.9·0.01 m³/s·59 atm is 0.531 atm·m³/s, or about 53.8 kW.
        /// </summary>
        private const double KwPerAtmM3s = 101.325;
        /// <summary>
        /// Static, so it is built once for the class and every fact shares the same path; the Guid
        /// keeps it apart from other runs and from the other test classes' files.
        /// </summary>
        private static readonly string TempFile = Path.Combine(Path.GetTempPath(), "winflows-edi-" + Guid.NewGuid().ToString("N") + ".prd");

        /// <summary>
        /// xUnit builds a new instance for each fact, so these settings are applied again before
        /// every one. The environment variable is set first, before anything here touches
        /// Connection.
        /// </summary>
        public EdiErdTests()
        {
            Environment.SetEnvironmentVariable(Connection.PathSetting, TempFile);
            UnitHelper.FlowUnit = UnitHelper.INT_FLOW_UNIT;
            UnitHelper.PresUnit = 1;
            UnitHelper.PowerUnit = UnitHelper.INT_POWER_UNIT;
            Globals.cmbLanguage = "English";
            // Runs after the units and language are set. The facts below write flows, pressures
            // and ions straight into WinflowsData.streams.
            TestProject.NewStreams();
        }

        /// <summary>
        /// Walks up the base types because GetField with NonPublic does not return private fields
        /// declared on a base class. Public is included too. If no type in the chain declares the
        /// name, MissingFieldException is thrown; a field of another type fails in the cast.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            Type type = form.GetType();
            while (type != null)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(form);
                type = type.BaseType;
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Runs a button's Click handlers (PerformClick needs a shown form).</summary>
        private static void Click(Form form, string button)
        {
            // Button.OnClick is protected, hence the reflection. It raises the Click handlers
            // synchronously on the calling thread, so the dialog's tables are written by the time
            // this returns.
            typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Field<Button>(form, button), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Exactly one of the three main flags becomes true for "MK-3", "E-Cell-3X" or "MK-7"; any
        /// other string clears all of them. The four variant flags are always cleared. The facts
        /// call this before reading Globals.GetFlowPerStackMin/Max.
        /// </summary>
        private static void SelectModel(string model)
        {
            Globals.EDI_MK3 = model == "MK-3";
            Globals.EDI_Ecell = model == "E-Cell-3X";
            Globals.EDI_MK7 = model == "MK-7";
            Globals.EDI_MK_Pharm = false;
            Globals.EDI_MK_Mini = false;
            Globals.EDI_MK3_Mini_Pharm = false;
            Globals.EDI_Ecell3X_HH_Stack = false;
        }

        [Fact]
        public void LocatorsWriteTheirTables()
        {
            // Cleared first so that Single() below sees only the row this dialog writes.
            WinflowsData.EDILocator.Rows.Clear();
            // Set only while the dialog is built and closed, then set back, because the flag is
            // static and later facts expect a single pass.
            FlowsheetData.isTwoPass = true;
            using (EDILocator locator = new EDILocator())
            {
                Field<RadioButton>(locator, "optProduct2").Checked = true;
                Click(locator, "btnOK");
                Assert.Equal(DialogResult.OK, locator.DialogResult);
            }
            FlowsheetData.isTwoPass = false;
            DataRow row = WinflowsData.EDILocator.Rows.Cast<DataRow>().Single();
            // Column 0 holds the location the dialog stored for the second product; the second
            // product is expected to map to 46 and the first to 32.
            Assert.Equal(46, Convert.ToInt32(row[0]));
            Assert.False(Convert.ToBoolean(row["RecycleEDI"]));

            // a second visit changes the location and keeps the stored stack
            row["Stack"] = "rdbMK3";
            // The second dialog reads the existing row: the earlier choice comes back checked.
            // Choosing the first product then rewrites the location, while the Stack value put in
            // by hand survives.
            using (EDILocator locator = new EDILocator())
            {
                Assert.True(Field<RadioButton>(locator, "optProduct2").Checked);
                Field<RadioButton>(locator, "optProduct1").Checked = true;
                Click(locator, "btnOK");
            }
            Assert.Equal(32, Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]));
            Assert.Equal("rdbMK3", WinflowsData.EDILocator.Rows[0]["Stack"]);

            FlowsheetData.isTwoStage = true;
            // With two stages, the third-stage option stays disabled, and the chosen stage ends up
            // in Globals.TurboOnStage.
            using (TurboChargerStage stage = new TurboChargerStage())
            {
                Assert.False(Field<RadioButton>(stage, "optStage3").Enabled);
                Field<RadioButton>(stage, "optStage2").Checked = true;
                Click(stage, "btnOK");
            }
            FlowsheetData.isTwoStage = false;
            Assert.Equal(2, Globals.TurboOnStage);

            WinflowsData.ERDLocator.Rows.Clear();
            using (ERDLocator erd = new ERDLocator())
            {
                Field<RadioButton>(erd, "optPressureExchanger").Checked = true;
                Click(erd, "btnOK");
            }
            // Choosing the pressure exchanger stores the ERDLocator.Concentrate code in column 0.
            Assert.Equal(ERDLocator.Concentrate, Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]));
        }

        /// <summary>The turbo's master-data rows with these inputs (ParamIDs 1-3).</summary>
        private static void TurboTable(double turbineEff, double pumpEff, double exhaust)
        {
            // Refills the project table from the master data in the order DAL returns it, then
            // overwrites the Value of the first three rows. The values are added by position, so
            // they must follow the project table's column order.
            DataTable table = WinflowsData.PressureExchanger;
            table.Rows.Clear();
            foreach (DataRowView row in new DAL().GetPressureExchangerData())
                table.Rows.Add(row["PressExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], row["Value"]);
            table.Rows[0]["Value"] = turbineEff;
            table.Rows[1]["Value"] = pumpEff;
            table.Rows[2]["Value"] = exhaust;
        }

        [Fact]
        public void TurboDialogWarnsOnAnOutOfRangeEfficiencyAndStoresAndCalculatesOtherwise()
        {
            // Turbine and pump at 80 %, exhaust at 1 atm. The brine (stream 8) is 0.01 m³/s at 60
            // atm; the feed (stream 6) is 0.02 m³/s. Stream 6's pressure does not enter the
            // expected values below.
            TurboTable(80, 80, 1);
            Globals.TurboOnStage = 1;
            WinflowsData.streams[8].Flow = 0.01f;
            WinflowsData.streams[8].Pressure = 60f;
            WinflowsData.streams[6].Flow = 0.02f;
            WinflowsData.streams[6].Pressure = 62f;
            using (Turbo turbo = new Turbo())
            {
                // The dialog edits its own copy of the parameters. A refused Apply leaves the
                // project row at 80, and only a passing Apply copies 90 across.
                DataTable shown = Field<DataTable>(turbo, "parameters");
                shown.Rows[0]["Value"] = 120.0;
                Assert.False(turbo.Apply());
                Assert.Equal("Turbine efficiency must be 0 to 100 %.", Field<Label>(turbo, "lblWarning").Text);
                Assert.Equal(80.0, Convert.ToDouble(WinflowsData.PressureExchanger.Rows[0]["Value"]));

                shown.Rows[0]["Value"] = 90.0;
                Assert.True(turbo.Apply());
                Assert.Equal("", Field<Label>(turbo, "lblWarning").Text);
            }
            // boost·Qfeed = ηt·ηp·Qbrine·(Pbrine − Pexhaust) = 0.9·0.8·0.01·59 / 0.02
            double boost = 0.9 * 0.8 * 0.01 * 59 / 0.02;
            // 0.9·0.8·0.01·(60−1)/0.02 = 21.24 atm of boost in row 3. Row 4 holds the turbine's
            // own power: 0.9·0.01·59·101.325 ≈ 53.8 kW, with no pump efficiency in it.
            Assert.Equal(90.0, Convert.ToDouble(WinflowsData.PressureExchanger.Rows[0]["Value"]));
            Assert.Equal(boost, Convert.ToDouble(WinflowsData.PressureExchanger.Rows[3]["Value"]), 4);
            Assert.Equal(0.9 * 0.01 * 59 * KwPerAtmM3s, Convert.ToDouble(WinflowsData.PressureExchanger.Rows[4]["Value"]), 3);
        }

        [Fact]
        public void EriStartsFromTheCalculatedExchangerAndWarnsWhenItsModelCannotTakeTheBrine()
        {
            // 100 m³/h of product at 75 %: about 33 m³/h (147 gpm) of concentrate to a pressure
            // exchanger.
            SimulationTests.NewProject(SimulationTests.Layout.SingleStage, 100, new double[] { 75 }, new[] { new[] { 12, 6, 6, 6 } });
            // Units set again after the project is built, so the results read below are in
            // internal flow, pressure and power units.
            UnitHelper.FlowUnit = UnitHelper.INT_FLOW_UNIT;
            UnitHelper.PresUnit = 1;
            UnitHelper.PowerUnit = UnitHelper.INT_POWER_UNIT;
            // The row places the exchanger on the concentrate before the run. InitializeErrors
            // clears the error flags so boolError reflects only this run.
            WinflowsData.ERDLocator.Rows.Add(ERDLocator.Concentrate);
            FlowsheetData.isERI = true;
            ErrorHelper.InitializeErrors();
            Assert.Equal(DialogResult.OK, SimulationTests.RunSimulator());
            // The calculation starts the exchanger from the master data; its model 1 takes 50 gpm.
            Assert.Equal(34, WinflowsData.WorkExchanger.Rows.Count);
            // About 147 gpm of brine is over model 1's 50 gpm, so the high-flow flag is set.
            Assert.True(ErrorHelper.boolError[ErrorHelper.ERROR_HI_FLOW_WX]);

            // In ERI, model 2 (100 to 240 gpm) and a new cost of power: OK calculates it.
            foreach (int model in new[] { 2, 1 })
            {
                // Model 2 comes first: its pass must give no message, and its results are checked.
                // Model 1 follows and brings back the high-flow warning, with no calculation.
                using (ERI eri = new ERI())
                {
                    eri.Show();
                    ((DataTable)Field<DataGridView>(eri, "dgrdWorkExch2").DataSource).Select("ParamID = 13")[0]["Value"] = model;
                    DataGridView inputs = Field<DataGridView>(eri, "dgrdWorkExch1");
                    // A different value on each pass (0.12, then 0.11), so each OK sees a changed
                    // input.
                    inputs.Rows[3].Cells["Value"].Value = 0.1 + model / 100.0;
                    // The handler is invoked directly because setting a cell's Value in code does
                    // not end an edit. The arguments name the Value column and row 3, the row just
                    // changed.
                    eri.GetType().GetMethod("dgrdWorkExch1_CellEndEdit", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(eri, new object[] { inputs, new DataGridViewCellEventArgs(inputs.Columns["Value"].Index, 3) });
                    // Answering returns the message texts shown while the click runs, which the
                    // branch below checks.
                    var messages = TestProject.Answering(() => Click(eri, "btnOK"));
                    if (model == 2)
                        Assert.Empty(messages);
                    else
                        Assert.Equal("WARNING!! The WeX is near High Flow Limit. WeX Calculation has not been performed.\n" +
                            "Suggestion!! Lower the Capacity Margin in WORKEXCHMODELS Table in Database.\n", Assert.Single(messages));
                }
                if (model == 2)
                {
                    // The high-pressure pump moves only the feed the exchanger does not supply.
                    double feed = WinflowsData.streams[6].Flow, erd = WinflowsData.streams[43].Flow * (1 - Result(3) / 100);
                    // Result 25 is Result 31 scaled by the share of feed the exchanger does not
                    // supply. For example, with feed 0.04 and erd 0.03 m³/s, Result 25 is a
                    // quarter of Result 31. Result 33 is 31 less 25 and 29, and must stay
                    // positive.
                    Assert.Equal(Result(31) * (feed - erd) / feed, Result(25), 3);
                    Assert.Equal(Result(31) - Result(25) - Result(29), Result(33), 3);
                    Assert.True(Result(33) > 0);
                }
            }

            // A work exchanger's dialog hides the pressure exchanger's rows and shows its grid tab.
            WinflowsData.ERDLocator.Rows[0][0] = ERDLocator.WorkExchanger;
            // Shown first because a control inside a form that has not been shown reports Visible
            // as false. For a work exchanger, the first five result rows are hidden, the sixth is
            // shown, and the grid tab is visible.
            using (ERI eri = new ERI())
            {
                eri.Show();
                Assert.Equal(new[] { false, false, false, false, false, true }, Field<DataGridView>(eri, "dgrdWorkExch2").Rows.Cast<DataGridViewRow>().Take(6).Select(r => r.Visible));
                Assert.True(Field<TabPage>(eri, "tabPage4").Visible);
            }
        }

        [Fact]
        public void EriModelCellShowsTheModelsNameAndTakesALargerModelFromItsList()
        {
            // 100 m³/h of product at 75 %: about 147 gpm of brine, over the 50 gpm of model 1
            SimulationTests.NewProject(SimulationTests.Layout.SingleStage, 100, new double[] { 75 }, new[] { new[] { 12, 6, 6, 6 } });
            WinflowsData.ERDLocator.Rows.Add(ERDLocator.Concentrate);
            FlowsheetData.isERI = true;
            ErrorHelper.InitializeErrors();
            Assert.Equal(DialogResult.OK, SimulationTests.RunSimulator());
            using (ERI eri = new ERI())
            {
                eri.Show();
                DataGridView results = Field<DataGridView>(eri, "dgrdWorkExch2");
                DataGridViewCell model = results.Rows[0].Cells["Value"];

                // The cell holds the model number but formats it as the model's name; read-only
                // rows sit beside it.
                Assert.Equal("PX-S45", model.FormattedValue);
                Assert.True(results.Rows[1].Cells["Value"].ReadOnly);

                // the user picks PX-S220 from the cell's list
                results.CurrentCell = model;
                // BeginEdit hosts a ComboBox in the cell. NotifyCurrentCellDirty pushes the
                // combo's selection into the cell before EndEdit commits it; otherwise the cell
                // would keep PX-S45.
                Assert.True(results.BeginEdit(false));
                ComboBox list = Assert.IsAssignableFrom<ComboBox>(results.EditingControl);
                list.SelectedIndex = list.FindStringExact("PX-S220");
                results.NotifyCurrentCellDirty(true);
                Assert.True(results.EndEdit());
                Assert.Equal("PX-S220", model.FormattedValue);
                TestProject.Answering(() => Click(eri, "btnOK"));
            }
            // the next calculation takes the brine in the larger model
            Assert.Equal(2, Result(13));
            Assert.Equal(DialogResult.OK, SimulationTests.RunSimulator());
            Assert.False(ErrorHelper.boolError[ErrorHelper.ERROR_HI_FLOW_WX]);
            Assert.True(Result(33) > 0);
        }

        [Fact]
        public void TurbochargerAndPeltonWheelRecoverTheConcentratesEnergyOnTheFirstCalculation()
        {
            // Each pass builds a fresh project with exactly one of the two recovery flags set;
            // both are cleared after the loop because they are static.
            foreach (bool turbo in new[] { true, false })
            {
                SimulationTests.NewProject(SimulationTests.Layout.SingleStage, 100, new double[] { 75 }, new[] { new[] { 12, 6, 6, 6 } });
                FlowsheetData.isTurbo = turbo;
                FlowsheetData.isPelton = !turbo;
                Globals.TurboOnStage = 1;
                Assert.Equal(DialogResult.OK, SimulationTests.RunSimulator());
                DataTable table = turbo ? WinflowsData.PressureExchanger : WinflowsData.PeltonWheel;
                // Throws IndexOutOfRangeException if the table has no row with that ParamID.
                Func<int, double> value = id => Convert.ToDouble(table.Select("ParamID = " + id)[0]["Value"]);
                // the brine is the concentrate, stream 8, which leaves the array at pressure
                double brine = WinflowsData.streams[8].Flow, pressure = WinflowsData.streams[8].Pressure;
                Assert.True(brine > 0 && pressure > 1);
                if (turbo)
                {
                    // the turbine takes its efficiency of the brine's power above the exhaust pressure
                    Assert.Equal(brine, value(7), 6);
                    Assert.Equal(pressure, value(8), 4);
                    // Turbine power is efficiency × brine flow × (brine pressure − exhaust) ×
                    // 101.325; the Pelton wheel's below uses the full brine pressure, with no
                    // exhaust term.
                    Assert.Equal(value(1) / 100 * brine * (pressure - value(3)) * KwPerAtmM3s, value(5), 3);
                    Assert.True(value(4) > 0 && value(19) > 0);
                }
                else
                {
                    Assert.Equal(brine, value(14), 6);
                    Assert.Equal(value(1) / 100 * brine * pressure * KwPerAtmM3s, value(15), 3);
                    Assert.True(value(12) > 0);
                }
            }
            FlowsheetData.isTurbo = FlowsheetData.isPelton = false;
        }

        /// <summary>
        /// Reads a work-exchanger result by ParamID; a missing ParamID throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static double Result(int paramId)
        {
            return Convert.ToDouble(WinflowsData.WorkExchanger.Select("ParamID = " + paramId)[0]["Value"]);
        }

        [Fact]
        public void PeltonDialogStartsFromTheMasterDataWhenTheProjectHasNone()
        {
            // With an empty project table and zero brine flow, the dialog must still load every
            // master-data row, and Apply must store them all.
            WinflowsData.PeltonWheel.Rows.Clear();
            WinflowsData.streams[8].Flow = 0;
            using (Pelton pelton = new Pelton())
            {
                DataTable shown = Field<DataTable>(pelton, "parameters");
                Assert.Equal(new DAL().GetPeltonWheelData().Count, shown.Rows.Count);
                Assert.True(pelton.Apply());
            }
            Assert.Equal(new DAL().GetPeltonWheelData().Count, WinflowsData.PeltonWheel.Rows.Count);
        }

        /// <summary>The EDI master-data rows with these inputs.</summary>
        private static DataTable EdiTable(double resistivity, double flowPerStack, double rectifierEff, double feedPressure)
        {
            // Clone copies only the project table's schema, so the rows come from the master data
            // alone, and the project's EDI table is left untouched. Rows 0, 2, 4 and 6 take the
            // resistivity, flow per stack, rectifier efficiency and feed pressure.
            DataTable edi = WinflowsData.EDI.Clone();
            DataHelper.AddMasterDataRows(edi, new DAL().GetEDIData().DefaultView);
            edi.Rows[0]["Value"] = resistivity;
            edi.Rows[2]["Value"] = flowPerStack;
            edi.Rows[4]["Value"] = rectifierEff;
            edi.Rows[6]["Value"] = feedPressure;
            return edi;
        }

        [Fact]
        public void EdiOnAnROPermeateMeetsTheTargetWithinTheStackRanges()
        {
            // Set first so the stack limits read below are MK-3's.
            SelectModel("MK-3");
            // RO permeate: 38 gpm of dilute NaCl water (about 5 mg/l) at 4 atm
            const double gpm = 6.30902e-5;
            // The stream is zeroed first so that only the values set here feed the calculation.
            StreamsHelper.ZeroStream(32);
            WinflowsData.streams[32].Flow = (float)(38 * gpm);
            WinflowsData.streams[32].Pressure = 4f;
            WinflowsData.streams[32].Temperature = 25f;
            WinflowsData.streams[32].PH = 6.5f;
            WinflowsData.streams[32].Ions[3] = 8.5e-5;   // Na+
            WinflowsData.streams[32].Ions[14] = 8.5e-5;  // Cl-
            DataTable edi = EdiTable(16, Globals.GetFlowPerStackMax(), 90, 4);

            // 0 is the success code; the results are written back into the edi table's rows.
            Assert.Equal(0, CalcsHelper.CalculateEDI(edi, 32));

            double stacks = Convert.ToDouble(edi.Rows[26]["Value"]);
            double feed = Convert.ToDouble(edi.Rows[18]["Value"]);
            double product = Convert.ToDouble(edi.Rows[17]["Value"]);
            double concentrate = Convert.ToDouble(edi.Rows[34]["Value"]);
            double electrode = Convert.ToDouble(edi.Rows[33]["Value"]);
            // 38 gpm over 20 gpm stacks: 2 stacks, each bleeding 0.4 gpm concentrate and 0.35 gpm electrode
            Assert.Equal(2, stacks);
            Assert.Equal(2 * 0.4 * gpm, concentrate, 9);
            Assert.Equal(2 * 0.35 * gpm, electrode, 9);
            // The feed splits into product, concentrate and electrode streams with nothing lost;
            // for 2 stacks that is 0.8 gpm of concentrate plus 0.7 gpm of electrode bleed.
            Assert.Equal(feed, product + concentrate + electrode, 9);
            Assert.InRange(feed / stacks, Globals.GetFlowPerStackMin(), Globals.GetFlowPerStackMax());
            // product quality: 1/16 MΩ·cm = 0.0625 µS/cm
            Assert.Equal(1.0 / 16, Convert.ToDouble(edi.Rows[35]["Value"]), 6);
            // Stream 44 is the EDI product, and its conductivity must be lower than that of the
            // permeate feeding it.
            Assert.True(StreamsHelper.GetStreamConductivity(44) < StreamsHelper.GetStreamConductivity(32));
            Assert.InRange(Convert.ToDouble(edi.Rows[25]["Value"]), 90, 100);
        }

        [Fact]
        public void EdiFormCalculatesInAFlowsheetFromTheROPermeate()
        {
            // a calculated single-stage RO whose permeate (stream 32) feeds the EDI
            SimulationTests.NewProject(SimulationTests.Layout.SingleStage, 10, new double[] { 75 }, new[] { new[] { 2, 6, 1, 6 } });
            Assert.Equal(DialogResult.OK, SimulationTests.RunSimulator());
            WinflowsData.streams[32].Pressure = 6f;  // permeate held above the EDI feed pressure and piping loss
            // the analysis lists every ion row with the totals, as the water analysis form writes it
            WinflowsData.WAComposition.Rows.Clear();
            foreach (DataRow ion in new DAL().FillIonComposition(true, 0, 1).Rows)
                WinflowsData.WAComposition.Rows.Add(ion["IonID"], ion["Ion"], ion["Polarity"], ion["Charge"], ion["Mass"], 0, 0, 0, 0);
            WinflowsData.EDI.Rows.Clear();
            // The locator puts the EDI on stream 32 with the MK-3 stack.
            WinflowsData.EDILocator.Rows.Add(32, "MK-3", false, false, false, false);
            FlowsheetData.isEDIStandAlone = false;
            Globals.IsEDICalculated = true;
            using (EDI edi = new EDI(1, false, false, 1))
            {
                edi.Show();
                Field<ComboBox>(edi, "cmbStacks").SelectedItem = "MK-3";
                // The value is converted into the dialog's flow unit; 0.99 of the maximum keeps
                // each stack just inside its range.
                Field<DataGridView>(edi, "dgrdEDI1").Rows[2].Cells["Value"].Value = UnitHelper.ToExtFlow(Globals.GetFlowPerStackMax(), UnitHelper.FlowUnit) * 0.99;
                edi.CalculateEDI();
            }
            // the whole permeate feeds the EDI, which gives a product
            Assert.Equal(WinflowsData.streams[32].Flow, WinflowsData.streams[43].Flow, 4);
            // Stacks = ceil(flow / (0.99·max)). For example, a flow of exactly 2 × max gives 2.02,
            // so 3 stacks: the margin pushes an exact multiple up by one.
            Assert.Equal(Math.Ceiling(WinflowsData.streams[32].Flow / Globals.GetFlowPerStackMax() / 0.99), Convert.ToDouble(WinflowsData.EDI.Rows[26]["Value"]));
            Assert.True(Convert.ToDouble(WinflowsData.EDI.Rows[17]["Value"]) > 0);
        }

        /// <summary>A calculated single-stage RO whose permeate (stream 32) feeds the EDI, in psi.</summary>
        private static void EdiOnTheROPermeate()
        {
            SimulationTests.NewProject(SimulationTests.Layout.SingleStage, 10, new double[] { 75 }, new[] { new[] { 2, 6, 1, 6 } });
            FlowsheetData.isEDI = true;
            FlowsheetData.isEDIStandAlone = false;
            // The stack is stored here under its radio-button name rather than "MK-3".
            WinflowsData.EDILocator.Rows.Add(32, "rdbMK3", false, false, false, false);
            Assert.Equal(DialogResult.OK, SimulationTests.RunSimulator());
            UnitHelper.PresUnit = 1;
            UnitHelper.FlowUnit = 5;
            WinflowsData.streams[32].Pressure = 6.5f;  // a permeate back pressure of about 95 psi
            Globals.IsEDICalculated = true;
        }

        [Fact]
        public void EdiFromTheMasterDataPassesItsOwnChecksShowsItsLimitsAndFillsTheFeedRows()
        {
            EdiOnTheROPermeate();
            // Zeroing the cached limits means the ranges checked below can only come from what the
            // dialog loads for the model.
            Globals.minTEA = Globals.maxTEA = Globals.minTEC = Globals.maxTEC = Globals.maxSilica = Globals.flowFactor = 0;
            using (EDI edi = new EDI(1, false, false, 1))
            {
                edi.Show();
                DataGridView inputs = Field<DataGridView>(edi, "dgrdEDI1");
                // the model's limits are shown from the start, here and in Feed Requirements
                Assert.Equal("0 - 25 ppm CaCO3", inputs.Rows[9].Cells["Range"].Value);
                Assert.Equal("0 - 1000 ppb", inputs.Rows[14].Cells["Range"].Value);
                Assert.Equal("0 - 25 ppm CaCO3", FeedReq_EDI.FeedRequirements().Select("Parameter = 'Total exchangeable anions'")[0]["Requirement"]);

                // the shipped pressure loss (5 psi) passes its check
                Assert.Equal(5.0, Convert.ToDouble(inputs.Rows[7].Cells["Value"].Value), 1);
                MethodInfo endEdit = typeof(EDI).GetMethod("dgrdEDI1_CellEndEdit", BindingFlags.Instance | BindingFlags.NonPublic);
                // Column 6, row 7 is the pressure-loss row; the shipped 5 psi must leave no
                // warning.
                endEdit.Invoke(edi, new object[] { inputs, new DataGridViewCellEventArgs(6, 7) });
                Assert.Equal("", Field<Label>(edi, "lblWarningNote").Text);

                inputs.Rows[2].Cells["Value"].Value = UnitHelper.ToExtFlow(Globals.GetFlowPerStackMax(), UnitHelper.FlowUnit) * 0.99;
                edi.CalculateEDI();
                Assert.True(Convert.ToDouble(WinflowsData.EDI.Rows[17]["Value"]) > 0);
                // The calculation also fills the feed rows of the dialog's own grid.
                Assert.True(Convert.ToDouble(inputs.Rows[9].Cells["Value"].Value) > 0);
            }
            // the feed rows hold the permeate's analysis
            Func<int, double> row = i => Convert.ToDouble(WinflowsData.EDI.Rows[i]["Value"]);
            Assert.Equal(WinflowsData.streams[32].Flow, row(11), 6);
            // Row 9 must follow row 10 within −10 % and +20 % + 1, row 12 must lie between 0.01
            // and row 9, row 14 must be exactly 0, and row 16 must be zero within 1e-9.
            Assert.InRange(row(9), 0.9 * row(10), 1.2 * row(10) + 1);
            Assert.InRange(row(12), 0.01, row(9));
            Assert.True(row(15) > 0);
            Assert.Equal(0, row(14));
            Assert.InRange(Math.Abs(row(16)), 0, 1e-9);
        }

        [Fact]
        public void EdiCsvImportedInAFlowsheetGivesTheEdiItsInputsAndTheNextCalculationRuns()
        {
            EdiOnTheROPermeate();
            // Copies taken before the dialog opens; the Clone of the ion array is a separate
            // array, so later writes to the stream cannot change it.
            DataTable feed = WinflowsData.WAComposition.Copy();
            double[] feedIons = (double[])WinflowsData.streams[0].Ions.Clone();
            // A unique file per run; the finally deletes it and clears isEDI even when an
            // assertion fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                using (EDI edi = new EDI(1, false, false, 1))
                {
                    edi.Show();
                    DataGridView inputs = Field<DataGridView>(edi, "dgrdEDI1");
                    // Export at 85, change to 90, then import: reading back 85 shows the value
                    // made the round trip through the CSV.
                    inputs.Rows[4].Cells["Value"].Value = 85.0;
                    Assert.Empty(TestProject.Answering(() => Click(edi, "btnExport"), fileName: file));
                    inputs.Rows[4].Cells["Value"].Value = 90.0;
                    Assert.Empty(TestProject.Answering(() => Click(edi, "btnImport"), fileName: file));
                    Assert.Equal(85.0, Convert.ToDouble(inputs.Rows[4].Cells["Value"].Value));
                    // OK writes the imported input into the project's EDI table, which the next
                    // check reads.
                    Click(edi, "btnOK");
                }
                Assert.Equal(85.0, Convert.ToDouble(WinflowsData.EDI.Rows[4]["Value"]));
                // the project's feed stays as the water analysis gave it
                Assert.Equal(feed.Rows.Count, WinflowsData.WAComposition.Rows.Count);
                Assert.Equal(feed.Rows.Cast<DataRow>().Select(r => r["mg/l"]), WinflowsData.WAComposition.Rows.Cast<DataRow>().Select(r => r["mg/l"]));
                Assert.Equal(feedIons, WinflowsData.streams[0].Ions);
                Assert.Equal(DialogResult.OK, SimulationTests.RunSimulator());
            }
            finally
            {
                File.Delete(file);
                FlowsheetData.isEDI = false;
            }
        }

        [Fact]
        public void EdiFormWarnsWhenTheFlowPerStackIsBeyondTheStacksRange()
        {
            // A default row is added only when the table is empty; a row left by an earlier fact
            // is kept as it is.
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });
            WinflowsData.EDI.Rows.Clear();
            WinflowsData.EDILocator.Rows.Clear();
            FlowsheetData.isEDIStandAlone = true;
            using (EDI edi = new EDI(1, true, false, 1))
            {
                edi.Show();
                ComboBox stacks = Field<ComboBox>(edi, "cmbStacks");
                // Choosing the model in the combo sets Globals.EDI_MK3, which the stack limits
                // below depend on.
                stacks.SelectedItem = "MK-3";
                Assert.True(Globals.EDI_MK3);
                DataGridView inputs = Field<DataGridView>(edi, "dgrdEDI1");
                Label warning = Field<Label>(edi, "lblWarningNote");
                MethodInfo endEdit = typeof(EDI).GetMethod("dgrdEDI1_CellEndEdit", BindingFlags.Instance | BindingFlags.NonPublic);

                // Half again over the maximum brings up the range warning; the midpoint of the
                // range must clear it.
                inputs.Rows[2].Cells["Value"].Value = 1.5 * Globals.GetFlowPerStackMax();
                endEdit.Invoke(edi, new object[] { inputs, new DataGridViewCellEventArgs(6, 2) });
                Assert.StartsWith("The Flow per stack value must be between", warning.Text);

                inputs.Rows[2].Cells["Value"].Value = (Globals.GetFlowPerStackMin() + Globals.GetFlowPerStackMax()) / 2;
                endEdit.Invoke(edi, new object[] { inputs, new DataGridViewCellEventArgs(6, 2) });
                Assert.Equal("", warning.Text);
            }
            FlowsheetData.isEDIStandAlone = false;
        }

        [Fact]
        public void EdiFormTakesAClickOnTheFlowRowsUnit()
        {
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });
            WinflowsData.EDI.Rows.Clear();
            WinflowsData.EDILocator.Rows.Clear();
            FlowsheetData.isEDIStandAlone = true;
            using (EDI edi = new EDI(1, true, false, 1))
            {
                edi.Show();
                DataGridView inputs = Field<DataGridView>(edi, "dgrdEDI1");
                // Moving from the Unit cell back to Value must leave the current cell on the flow
                // row.
                inputs.CurrentCell = inputs.Rows[1].Cells["Unit"];
                inputs.CurrentCell = inputs.Rows[1].Cells["Value"];
                Assert.Equal(1, inputs.CurrentCell.RowIndex);
            }
            FlowsheetData.isEDIStandAlone = false;
        }

        [Fact]
        public void FeedRequirementsShowTheChosenStacksLimits()
        {
            SelectModel("E-Cell-3X");
            UnitHelper.FlowUnit = 5;
            // With isEDIFeedReq set, the table shows the stack's flow range in flow unit 5 to two
            // decimals; once it is cleared, the first row shows the product resistivity range.
            FlowsheetData.isEDIFeedReq = true;
            using (FeedReq_EDI feed = new FeedReq_EDI())
            {
                DataTable table = (DataTable)Field<DataGridView>(feed, "dgvRequirements").DataSource;
                string perStack = table.Select("Parameter = 'Flow per stack'")[0]["Requirement"].ToString();
                Assert.StartsWith(UnitHelper.ToExtFlow(Globals.GetFlowPerStackMin(), 5).ToString("0.00") + " - "
                    + UnitHelper.ToExtFlow(Globals.GetFlowPerStackMax(), 5).ToString("0.00"), perStack);
                Assert.Contains("E-Cell-3X", Field<Label>(feed, "lblModel").Text);
            }
            FlowsheetData.isEDIFeedReq = false;
            using (FeedReq_EDI product = new FeedReq_EDI())
            {
                DataTable table = (DataTable)Field<DataGridView>(product, "dgvRequirements").DataSource;
                Assert.Equal("1 - 16 MOhm.cm", table.Rows[0]["Requirement"]);
            }
        }

        [Fact]
        public void StepupGraphAndEdiImageDrawTheirData()
        {
            Globals.StepUpFeedPress1.Clear();
            // Keys are added out of order, but the curve lists X as 0 then 1, so the points come
            // out sorted by stage. The drawing must not throw; the data is cleared afterwards
            // because it is static.
            Globals.StepUpFeedPress1[1] = 10;
            Globals.StepUpFeedPress1[0] = 8;
            var curve = StepupFunction.Curves().Single();
            Assert.Equal(new[] { 0f, 1f }, curve.Value.Select(p => p.X));
            Assert.Equal(UnitHelper.ToExtPres(10, UnitHelper.PresUnit), curve.Value[1].Y, 3);
            using (var bitmap = new System.Drawing.Bitmap(300, 200))
            using (var g = System.Drawing.Graphics.FromImage(bitmap))
                StepupFunction.DrawGraph(g, new System.Drawing.Rectangle(0, 0, 300, 200));
            Globals.StepUpFeedPress1.Clear();

            using (ImageEDI image = new ImageEDI("MK-3"))
            {
                // Building the image moves the shared EDI panel into it and gives the panel a
                // background image.
                Assert.Same(image, FlowsheetData.EDIpanel.Parent);
                Assert.NotNull(FlowsheetData.EDIpanel.BackgroundImage);
            }

            // The picture prints recovery (row 25), AC power (31) and product conductivity (35),
            // not silica target (19) or kWh/kgal (29).
            DataTable edi = new DataTable();
            // 36 rows holding 1 to 36, so each row draws a value of its own.
            edi.Columns.Add("Value", typeof(double));
            for (int i = 0; i < 36; i++)
                edi.Rows.Add(i + 1.0);
            Func<byte[]> picture = () =>
            {
                using (var bitmap = ImageEDI.Render("MK-3", edi))
                using (var png = new MemoryStream())
                {
                    bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                    return png.ToArray();
                }
            };
            byte[] drawn = picture();
            // Each listed row is set to 500 in turn and then put back. The PNG bytes must match
            // the original only for rows 19 and 29, which the picture does not print.
            foreach (int row in new[] { 19, 25, 29, 31, 35 })
            {
                edi.Rows[row][0] = 500.0;
                Assert.True(drawn.SequenceEqual(picture()) == (row == 19 || row == 29), "row " + row);
                edi.Rows[row][0] = row + 1.0;
            }
        }
    }
}
