/*
 * Computes pump energy and power figures, and per-volume figures for membranes, chemicals, pumps
 * and strippers. EnergyConsumption, CalculateEfficiency and CalculateHP take a 1-based number that
 * selects both RODataHelper.roData[type - 1] and the WinflowsData.Pump row keyed by that number,
 * and they read the first stage's feed flow, pressure and ions. CalculateEfficiency fills in or
 * estimates the efficiency and then hands off to CalculateHP. Both of those write
 * Globals.Temperature from a stream picked by type. The grid methods write derived columns into
 * each DataGridView row and return, as well as store through ref, a two-decimal total.
 */
using System;
using System.Data;
using System.Windows.Forms;

using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL {
    public static class CapEx {
        /// <summary>
        /// Returns zero when the pump table is empty or when pressure, pump efficiency or motor
        /// efficiency is not positive.
        /// </summary>
        public static float EnergyConsumption(int type) {
            float feedFlow = 0.0f;
            float efficiency = 0.0f;
            float pressure = 0.0f;
            float liquidEnergyUsed = 0.0f;
            float energyUsed = 0.0f;
            float motorEfficiency = 0.0f;
            float inpressure = 0.0f;

            feedFlow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[type - 1], 0);

            float feedPressure = RODataHelper.GetROStageFeedPress(RODataHelper.roData[type - 1], 0);

            if (WinflowsData.Pump.Rows.Count > 0) {
                // Pump efficiency is rounded to a whole percent first, so 79.6 becomes 80. A Pump
                // row keyed by type must exist for these lookups.
                efficiency = Utilities.GetValue((Math.Round(Convert.ToDouble(WinflowsData.Pump.Rows.Find(type)["Efficiency"]), 0)));
                motorEfficiency = Utilities.GetValue(WinflowsData.Pump.Rows.Find(type)["MotorEff"]);
                // For pump 1 the pressure used is the rise from InletPress to the stage feed
                // pressure; for pumps 2 and 3, InletPress itself is taken as that pressure.
                if (type == 1) {
                    inpressure = Utilities.GetValue(WinflowsData.Pump.Rows.Find(type)["InletPress"]);
                    pressure = feedPressure - inpressure;
                } else if (type == 2) pressure = Utilities.GetValue(WinflowsData.Pump.Rows.Find(type)["InletPress"]);
                else if (type == 3)
                    pressure = Utilities.GetValue(WinflowsData.Pump.Rows.Find(type)["InletPress"]);
            } else {
                if (Globals.cmbLanguage == "English") {
                    MessageBox.Show("Pump Input Missing. Please specifiy pump parameters.");
                } else {
                    MessageBox.Show("没有泵输入。请输入泵参数。");
                }
            }
            if (pressure > 0 && efficiency > 0 && motorEfficiency > 0) {
                // Efficiencies are percentages and pressure is in unit 9. The 1000, 746 and 0.746
                // factors cancel, leaving flow × pressure × 24 / (pump eff/100) / (motor eff/100).
                // For example, flow 10, pressure 2, 80% and 95% give 480 / 0.76 ≈ 631.58.
                liquidEnergyUsed = Utilities.GetValue((feedFlow * 1 * UnitHelper.ToExtPres(pressure, 9) * 1000 / (efficiency / 100) / 746));
                energyUsed = liquidEnergyUsed * 24 * 1 * 0.746f / (motorEfficiency / 100);
            }
            return energyUsed;
        }
        /// <summary>
        /// Fills hp and energyConsumed for types 1 to 3; any other type returns with every ref
        /// value unchanged. A nonzero efficiency passed in is kept as a fraction, while zero asks
        /// for an estimate from flow.
        /// </summary>
        public static void CalculateEfficiency(int type, ref float efficiency, ref float hp, ref float energyConsumed) {
            float tds = 0f;
            float density = 0f;
            float pumpEfficiency = 97;
            float motorEfficiency = 96;
            if (type <= 0 || type > 3)
                return;
            if (type == 1) {
                // Globals.Temperature is shared state set here and read by DensityFromMolal below.
                // Pump 2 takes stream 16 in two-stage layouts and stream 14 otherwise.
                Globals.Temperature = WinflowsData.streams[6].Temperature;
            } else if (type == 2) {
                if (FlowsheetData.isTwoStage) Globals.Temperature = WinflowsData.streams[16].Temperature;
                else Globals.Temperature = WinflowsData.streams[14].Temperature;
            } else
                Globals.Temperature = WinflowsData.streams[24].Temperature;

            tds = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[type - 1], 0)));
            density = (float)Chemistry.DensityFromMolal(tds, Globals.Temperature);

            float flow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[type - 1], 0);

            // The stage feed flow is divided by density and by the solvent fraction 1 - tds/100,
            // then converted to flow unit 5 for the efficiency curve.
            flow = flow / density / (1 - 0.01f * tds);
            flow = Convert.ToSingle(UnitHelper.ToExtFlow((float)flow, 5));

            if (efficiency == 0) {
                // Flows up to the converted threshold get 0.90, which the cap below lowers to
                // 0.89, so no estimate exceeds 0.89. Above the threshold the log curve applies:
                // flow 100 gives (5.5518 × 4.605 + 39.437)/100 ≈ 0.65.
                if (flow <= UnitHelper.ConvertFlow(26, 14, 5))
                    efficiency = 0.90f;
                else
                    efficiency = Convert.ToSingle((5.5518 * Math.Log(flow) + 39.437) / 100);
                if (efficiency > 0.89f) efficiency = 0.89f;
            }

            // With no pump rows the method stops after the message, leaving hp and energyConsumed
            // as passed in, while efficiency may already hold the estimate.
            if (WinflowsData.Pump.Rows.Count == 0) {
                if (Globals.cmbLanguage == "English") {
                    MessageBox.Show("Pump Input Missing. Please specifiy pump parameters.");
                } else {
                    MessageBox.Show("没有泵输入。请输入泵参数。");
                }
                return;
            }
            // Manual settings are read only from pump row 1, and only when type is 1 and isAuto is
            // false; otherwise the defaults 96 and 97 stay. The local pumpEfficiency holds the VFD
            // value and is passed as CalculateHP's vfdEff.
            DataRow dtRow = WinflowsData.Pump.Rows.Find(1);

            if (type == 1 && !Convert.ToBoolean(dtRow["isAuto"])) {
                efficiency = Utilities.GetValue(dtRow["Efficiency"]) / 100;
                motorEfficiency = Utilities.GetValue(dtRow["MotorEff"]);
                pumpEfficiency = Utilities.GetValue(dtRow["VFDEff"]);
            }

            float inPressure = Utilities.GetValue(WinflowsData.Pump.Rows.Find(type)["InletPress"]);

            // For pumps 2 and 3, a zero InletPress falls back to the stage feed pressure as the
            // rise; for pump 1, CalculateHP itself subtracts the inlet pressure from the feed
            // pressure.
            if (type != 1 && inPressure == 0)
                inPressure = RODataHelper.GetROStageFeedPress(RODataHelper.roData[type - 1], 0);

            energyConsumed = 0;

            // Efficiency is scaled back to a percent because CalculateHP divides every efficiency
            // by 100.
            hp = CalculateHP(type, (float)efficiency * 100, motorEfficiency, pumpEfficiency, inPressure, ref energyConsumed);
        }
        /// <summary>
        /// deltaPressure is the inlet pressure for type 1 and the pressure rise otherwise. Power is
        /// 100·ΔP·flow over the product of the three efficiency fractions: ΔP 10, flow 0.01, 80%,
        /// 96% and 97% give 10 / 0.745 ≈ 13.42. energyConsumed is then 13.42 / (0.01 × 3600) ≈
        /// 0.373. Only the returned power is converted to UnitHelper.PowerUnit, and a zero
        /// efficiency yields infinity rather than an exception.
        /// </summary>
        public static float CalculateHP(int type, float pumpEfficiency, float motorEff, float vfdEff, float deltaPressure, ref float energyConsumed) {
            float flow = 0f;
            float presure = 0f;
            float hp = 0f;
            float tds = 0f;
            float density = 0f;
            float volumeFlow = 0f;

            if (type == 1) {
                Globals.Temperature = WinflowsData.streams[6].Temperature;
            } else if (type == 2) {
                if (FlowsheetData.isTwoStage) Globals.Temperature = WinflowsData.streams[16].Temperature;
                else Globals.Temperature = WinflowsData.streams[14].Temperature;
            } else
                Globals.Temperature = WinflowsData.streams[24].Temperature;

            tds = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[type - 1], 0)));

            density = (float)Chemistry.DensityFromMolal(tds, Globals.Temperature);

            volumeFlow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[type - 1], 0);

            volumeFlow = volumeFlow / density / (1 - 0.01f * tds);

            flow = volumeFlow;

            if (type == 1) {
                presure = RODataHelper.GetROStageFeedPress(RODataHelper.roData[type - 1], 0);
                deltaPressure = presure - deltaPressure;
            }

            deltaPressure = (float)UnitHelper.ToExtPres(deltaPressure, 9);
            pumpEfficiency = pumpEfficiency / 100;
            motorEff = motorEff / 100;
            vfdEff = vfdEff / 100;

            hp = 100 * deltaPressure * flow / (pumpEfficiency * motorEff * vfdEff);
            energyConsumed = hp / (float)(flow * 3600);

            return (float)UnitHelper.ToExtPower(hp, UnitHelper.PowerUnit);
        }
        /// <summary>
        /// Per row, cell 8 = cell 2 × cell 4 and cell 9 = cell 3 × cell 5. Cells 10 and 11 divide
        /// these by strflow, 24, strAnnualOT and cell 6 or cell 7 respectively: 5000 / 100 / 24 /
        /// 350 / 5 ≈ 0.00119. Rows whose cell 0 is 900 get 0.00 in cell 11. The total sums cells 10
        /// and 11 over all rows.
        /// </summary>
        public static string CalculateMembrane(DataGridView dtMembrane, string strflow, ref string strMembTotalm3, string strAnnualOT) {
            double dbltotalm2 = 0.0f;
            double memboinflowperday = Utilities.GetValue(strflow);
            foreach (DataGridViewRow dr in dtMembrane.Rows) {
                dr.Cells[8].Value = Utilities.GetValue(dr.Cells[2].Value) * Utilities.GetValue(dr.Cells[4].Value);
                dr.Cells[9].Value = Utilities.GetValue(dr.Cells[3].Value) * Utilities.GetValue(dr.Cells[5].Value);
                dr.Cells[10].Value = Utilities.GetValue(dr.Cells[8].Value) / memboinflowperday / 24 / Utilities.GetValue(strAnnualOT) / Utilities.GetValue(dr.Cells[6].Value);

                // Only NaN, such as 0/0, is reset to 0.00; a nonzero value over a zero divisor
                // stays infinite.
                if (double.IsNaN(Convert.ToDouble(dr.Cells[10].Value)))
                    dr.Cells[10].Value = Globals.ZeroValue.ToString("0.00");

                if (Utilities.GetValue(dr.Cells[0].Value) != 900)
                    dr.Cells[11].Value = Utilities.GetValue(dr.Cells[9].Value) / memboinflowperday / 24 / Utilities.GetValue(strAnnualOT) / Utilities.GetValue(dr.Cells[7].Value);
                else
                    dr.Cells[11].Value = Globals.ZeroValue.ToString("0.00");

                if (double.IsNaN(Convert.ToDouble(dr.Cells[11].Value)))
                    dr.Cells[11].Value = Globals.ZeroValue.ToString("0.00");

                dbltotalm2 += Utilities.GetValue(dr.Cells[10].Value) + Utilities.GetValue(dr.Cells[11].Value);
            }
            return strMembTotalm3 = dbltotalm2.ToString("0.00");
        }
        public static string CalculateDosing(DataGridView dtChemical, string strFlow, ref string strTotalChemm3) {
            double dblChemical = Utilities.GetValue(strFlow);
            double dblDosing = 0;
            foreach (DataGridViewRow dr in dtChemical.Rows) {
                // Cell 4 is cell 3 × cell 2 / strFlow as a two-decimal string, so 2 × 1.5 / 10
                // gives 0.30. The total adds these rounded strings, so it can differ from the
                // unrounded sum.
                dr.Cells[4].Value = String.Format("{0:0.00}", (Utilities.GetValue(dr.Cells[3].Value) * Utilities.GetValue(dr.Cells[2].Value)) / dblChemical);
                dblDosing += Utilities.GetValue(dr.Cells[4].Value);
            }
            return strTotalChemm3 = dblDosing.ToString("0.00");
        }
        public static string CalculatePump(DataGridView dtPump, string strFlow, ref string strTotalPumpm3) {
            double dblpump = Utilities.GetValue(strFlow);
            double dblTotalPum = 0;
            foreach (DataGridViewRow dr in dtPump.Rows) {
                // Cell 4 is cell 3 × cell 2, stored unformatted; only the total is rounded to two
                // decimals.
                dr.Cells[4].Value = (Utilities.GetValue(dr.Cells[3].Value) * Utilities.GetValue(dr.Cells[2].Value));
                dblTotalPum += Utilities.GetValue(dr.Cells[4].Value);
            }
            return strTotalPumpm3 = dblTotalPum.ToString("0.00");
        }
        public static string CalculateStripper(ref string strTotalCost, string strStripCount, string strStripCost, string strAnnualOT, string strFlow, string strStripperLife, ref string strCostPM3) {
            double dblStripCost = 0;
            // Total cost is count × unit cost, so 4 × 250 gives 1000.00. Spread over flow, 24,
            // strAnnualOT and stripper life, 1000 / 10 / 24 / 350 / 5 ≈ 0.0024, which prints as
            // 0.00.
            strTotalCost = String.Format("{0:0.00}", Utilities.GetValue(strStripCount) * Utilities.GetValue(strStripCost));
            dblStripCost = Utilities.GetValue(strTotalCost) / Utilities.GetValue(strFlow) / 24 / Utilities.GetValue(strAnnualOT) / Utilities.GetValue(strStripperLife);
            // Double.Equals treats NaN as equal to NaN, so 0/0 inputs reset to 0, while infinite
            // results from a zero divisor are kept.
            if (dblStripCost.Equals(double.NaN)) dblStripCost = 0;
            return strCostPM3 = dblStripCost.ToString("0.00");
        }
    }
}
