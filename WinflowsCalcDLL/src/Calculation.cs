/*
 * Sizes cartridge filters, derives pump pressures and efficiency, and subtracts stage split flows
 * for an RO flowsheet, sharing results through static fields and Globals. GetCFData picks a stream
 * index from the feed flags, reads that stream's flow, then calls CFCalculation. CFCalculation
 * reloads the filter table, computes filter count and pressure drop, and fills the display strings
 * that GetCFData copies back into the CF table. CFFPT_GPM and Globals.streamID must be set before
 * CFCalculation runs with blnflowPerTIE true. PumpDataVerification reads pump row 1 and the first
 * RO stage feed to set pump globals and, in auto mode, an efficiency percentage.
 */
using System;
using System.Data;
using System.Management;
using WinflowsCalcDLL.Utility;
namespace WinflowsCalcDLL .Data 
{
    public partial class Calculation
    {
        #region "Variable Declaration"
        /// <summary>
        /// Cartridge filter table
        /// </summary>
        public static DataTable filters = null;


        #endregion

        #region "Cartridge Filter Calculation"
        /// <summary>
        /// Get Filter Cartridge Data
        /// </summary>
        public static void GetCFData()
        {
            
            // dp is only a target for the out parameter. flow stays 0 when CFflowRates is null,
            // which marks the filter as not OK.
            float dp = 0;
            float flow = 0;
            if(FlowsheetData.isCF)
            {
                // Later checks override earlier ones, so the last true flag wins. With both
                // pre-dose and stripper set, the index is 4. With no flag set, it stays 2.
                Globals.streamID = 2;
                if (FlowsheetData.isFeedPreDose)
                {
                    Globals.streamID = 3;
                }
                if (FlowsheetData.isFeedStripper)
                {
                    Globals.streamID = 4;
                }
                if (FlowsheetData.isFeedAfterDose)
                {
                    Globals.streamID = 5;
                }
                
                // The rate is converted with unit code 5 and rounded to two decimals.
                // Globals.streamID must index within CFflowRates.
                if (Globals.CFflowRates != null)
                    flow = Convert.ToSingle(Math.Round(UnitHelper.ToExtFlow(Globals.CFflowRates[Globals.streamID], 5), 2));
                if (flow == 0)
                    Globals.IsCFOk = false;
                else
                    Globals.IsCFOk = true;

                // Only the first CF row is read and updated.
                if (WinflowsData.CF.Rows.Count > 0)
                {
                    DataRow CFData = WinflowsData.CF.Rows[0];
                    int ID = Convert.ToInt32(CFData["CFID"]);
                    // A null FlowPerT falls back to "4" in the raw unit. CFCalculation reads this
                    // value when its last argument is true.
                    if (CFData["FlowPerT"] == DBNull.Value)
                    {
                        CFFPT_GPM = "4";
                    }
                    else
                    {
                        CFFPT_GPM = Convert.ToString(CFData["FlowPerT"]);
                    }
                    // The raw value goes to the internal unit and then to the selected display
                    // unit. CFFPT_GPM itself keeps the raw figure.
                    CFFPT = Convert.ToString(UnitHelper.ToIntFlow(Convert.ToDouble(CFFPT_GPM), 5));
                    CFFPT = Convert.ToString(UnitHelper.ToExtFlow(Convert.ToDouble(CFFPT), UnitHelper.FlowUnit));
                    // Passing true makes CFCalculation use CFFPT_GPM as the maximum flow per TIE
                    // and leave CFFPT as set above. The call also fills filterDetail and dpDetail,
                    // which are written below.
                    float numFilters = Calculation.CFCalculation(ID, flow, out dp, out float flowPerTIE, true);
                    // Columns are addressed by position, so the CF table layout must keep the
                    // detail text in column 1 and the pressure-drop text in column 2.
                    WinflowsData.CF.Rows[0][1] = Calculation.filterDetail;
                    WinflowsData.CF.Rows[0][2] = Calculation.dpDetail;
                }

            }
        }
        /// <summary>
        /// Update By Pass Permeate Flow
        /// </summary>
        /// <param name="flow">Flow</param>
        /// <param name="pass">Stream Value</param>
        /// <param name="byPassPerm">ByPass Permeate</param>
        /// <returns>ByPass Difference</returns>
        public static float UpdateByPassPermeateFlows(float flow, int pass, out float byPassPerm)
        {
            DataRow drFind;
            float byDiff = 0;
            byPassPerm = 0;

            string unit = UnitHelper.GetUnitName((int)EnumUnit.ROFLOW, UnitHelper.FlowUnit);
            string format = (UnitHelper.FlowUnit == (int)EnumUnit.LPH ? "0.0000" : "0.0");

            // Update By-pass Permeate Flows at particular Stage for Feed
            if (WinflowsData.ROData.Rows.Count > 0)
            {

                // Uses the RO row whose key equals the pass (1 or 2). If SplitProduct is positive,
                // the result is flow minus it and it is returned as byPassPerm. For example, flow
                // 100 with SplitProduct 30 gives 70 and 30. Any other pass, a missing row, or a
                // non-positive split returns 0 and 0.
                if (pass == 1)
                {
                    drFind = WinflowsData.ROData.Rows.Find(1);
                    if (drFind != null)
                    {
                        if (WinflowsCalcDLL.Utility.Utilities.GetValue(drFind["SplitProduct"]) > 0)
                        {
                            byDiff = flow - WinflowsCalcDLL.Utility.Utilities.GetValue(drFind["SplitProduct"]);
                            byPassPerm = WinflowsCalcDLL.Utility.Utilities.GetValue(drFind["SplitProduct"]);
                        }
                    }
                }

                if (pass == 2)
                {

                    drFind = WinflowsData.ROData.Rows.Find(2);
                    if (drFind != null)
                    {
                        if (WinflowsCalcDLL.Utility.Utilities.GetValue(drFind["SplitProduct"]) > 0)
                        {
                            byDiff = flow - WinflowsCalcDLL.Utility.Utilities.GetValue(drFind["SplitProduct"]);
                            byPassPerm = WinflowsCalcDLL.Utility.Utilities.GetValue(drFind["SplitProduct"]);

                        }
                    }
                }
            }
            return byDiff;
        }
        /// <summary>
        /// Update Permeate Flow to Upstream Membranes
        /// </summary>
        /// <param name="flow">Flow</param>
        /// <param name="pass">Stream Value</param>
        /// <param name="byPassPerm">Byass Permeate</param>
        /// <returns>Flow</returns>
        public static float UpdatePermeateUpStreamFlows(float flow, int pass, out float byPassPerm)
        {
            DataRow drFind;
            float byDiff = 0;
            byPassPerm = 0;

            string unit = UnitHelper.GetUnitName((int)EnumUnit.ROFLOW, UnitHelper.FlowUnit);
            string format = (UnitHelper.FlowUnit == (int)EnumUnit.LPH ? "0.0000" : "0.0");

            // Update By-pass Permeate Flows at particular Stage for Feed
            if (WinflowsData.ROData.Rows.Count > 0)
            {

                // Unlike the by-pass variant, a found row with a non-positive SplitFlow returns
                // the flow unchanged: flow 100 with SplitFlow 0 gives 100. A missing row, an empty
                // table, or a pass other than 1 or 2 still returns 0.
                if (pass == 1)
                {
                    drFind = WinflowsData.ROData.Rows.Find(1);
                    if (drFind != null)
                    {
                        if (WinflowsCalcDLL.Utility.Utilities.GetValue(drFind["SplitFlow"]) > 0)
                        {
                            byDiff = flow - WinflowsCalcDLL.Utility.Utilities.GetValue(drFind["SplitFlow"]);
                            byPassPerm = WinflowsCalcDLL.Utility.Utilities.GetValue(drFind["SplitFlow"]);
                        }
                        else
                            byDiff = flow;
                    }
                }

                if (pass == 2)
                {

                    drFind = WinflowsData.ROData.Rows.Find(2);
                    if (drFind != null)
                    {
                        if (WinflowsCalcDLL.Utility.Utilities.GetValue(drFind["SplitFlow"]) > 0)
                        {
                            byDiff = flow - WinflowsCalcDLL.Utility.Utilities.GetValue(drFind["SplitFlow"]);
                            byPassPerm = WinflowsCalcDLL.Utility.Utilities.GetValue(drFind["SplitFlow"]);

                        }
                        else
                            byDiff = flow;
                    }
                }
            }
            return byDiff;

        }

        public static void PumpDataVerification()
        {
            double powerAdj = 0;
            double DischargePres = 0;
            double boostPower = 0;
            double dischpressDrop = 0;
            float Density1 = 0;
            float gtotsolute1 = 0;
            float TDS1 = 0;
            float dischpress = 0;
            // Any exception is swallowed. Globals assigned before the failure keep their new
            // values, and later steps are skipped. A missing pump row 1 ends the method this way.
            try
            {
                if (WinflowsData.Pump.Rows.Count > 0)
                {
                    powerAdj = Utilities.GetValue(WinflowsData.Pump.Rows.Find(1)["InletPress"]);
                    powerAdj = UnitHelper.ToExtPres(powerAdj, UnitHelper.PresUnit);
                    Globals.PumpInletPressure = powerAdj;
                }

                // The discharge pressure comes either from the pump row or from the first RO
                // stage's feed pressure, depending on the global flag.
                if (Globals.isRO1PumpDischargePressure)
                {
                    if (WinflowsData.Pump.Rows.Count > 0)
                    {
                        dischpress = Utilities.GetValue(WinflowsData.Pump.Rows.Find(1)["DischargePress"]);
                        DischargePres = UnitHelper.ToExtPres(dischpress, UnitHelper.PresUnit);
                    }
                }
                else
                {
                    dischpress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[0], 0);
                    DischargePres = UnitHelper.ToExtPres(dischpress, UnitHelper.PresUnit);
                }

                // With a turbo booster on stage 1, the boost pressure is converted and removed so
                // the stored value is the pump's own discharge.
                if (FlowsheetData.isTurbo && Globals.TurboOnStage == 1)
                {
                    boostPower = Globals.TurboBoostPressure;
                    DischargePres = DischargePres - UnitHelper.ToExtPres(boostPower, UnitHelper.PresUnit);
                }

                Globals.PumpDischargePressure = DischargePres;
                if (Convert.ToBoolean(WinflowsData.Pump.Rows.Find(1)["isAuto"]))
                {
                    float flowLPH = 0;
                    float qtot33 = 0;
                    // The feed TDS is taken as a weight percent from the first stage's feed ions.
                    // Density is then derived from it and the temperature.
                    TDS1 = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[0], 0)));
                    Density1 = (float)Chemistry.DensityFromMolal(TDS1, Globals.Temperature);
                    flowLPH = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[0], 0);
                    // The flow is divided by density and by the water fraction. For example, TDS
                    // 3.5 divides by 0.965.
                    flowLPH = flowLPH / Density1 / (1 - 0.01f * TDS1);
                    qtot33 = flowLPH;
                    // A zero density or a 100% TDS gives NaN or infinity, which is reset to 0
                    // before the unit conversion.
                    if (float.IsNaN(qtot33) || float.IsInfinity(qtot33)) qtot33 = 0;
                    qtot33 = Convert.ToSingle(UnitHelper.ToExtFlow(qtot33, 5));

                    // Flows at or below 26 (converted from unit code 14 to 5) get 90, which the
                    // cap below cuts to 0.89. Larger flows use a log fit. For example, 1000 gives
                    // (5.5518·ln 1000 + 39.437)/100 ≈ 0.7779.
                    if (qtot33 <= UnitHelper.ConvertFlow(26, 14, 5))
                        powerAdj = 90;
                    else
                    {
                        powerAdj = Convert.ToSingle((5.5518 * Math.Log(qtot33) + 39.437) / 100);
                    }


                    // Caps the efficiency fraction, so the low-flow branch always ends at 0.89.
                    if (powerAdj > .89f)
                        powerAdj = .89f;

                    if (WinflowsData.Pump.Rows.Count > 0)
                    {
                        DataRow drPump = WinflowsData.Pump.Rows.Find(1);
                        {
                            // Column 3 receives the percentage rounded to two decimals. For
                            // example, 0.7779 is stored as 77.79.
                            drPump[3] = Convert.ToDecimal(string.Format("{0:0.00}", (float)powerAdj * 100f));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Filter Cartridge Calculation
        /// </summary>
        /// <param name="ID">CFID</param>
        /// <param name="flow_GPM">Flow</param>
        /// <param name="dp">DP</param>
        /// <param name="flowPerTIE">Flow Per TIE</param>
        /// <returns>Number of Filters</returns>
        public static float CFCalculation(int ID, float flow_GPM, out float dp, out float flowPerTIE, bool blnflowPerTIE)
        {
            float numberFilters = 0;	/* Number of cartridge filters */
            float dPerTIE = 0; /* dP per cartridge */
            float Flow_TIE = 0; /* Flow per TIE */
            float flowTIE = 0; /* Flow per TIE */
            float maxFlow = 0; /* Maximum flow per case */
            float flow_GPM1 = 0; /* Case flow in gpm */
            float dp_temp = 0; /* Temporary dP */
            float visc = 0; /* fluid viscosity */
            string filtername = "";
            dp = 0;
            flowPerTIE = 0;
            // Uses the stream chosen by the caller through Globals.streamID. The composition only
            // feeds the viscosity below.
            dtComposition = StreamsHelper.GetStreamComposition(Globals.streamID);
            DAL obj = new DAL();
            filters = obj.GetCartridgeFilters();
            filters.PrimaryKey = new DataColumn[] { filters.Columns["CF_ID"] };

            // A filter ID missing from the table makes Find return null. This method does not
            // catch the resulting exception.
            filtername = filters.Rows.Find(ID)["Filter"].ToString();
            Flow_TIE = Utilities.GetValue(filters.Rows.Find(ID)["TIE"]);
            dp_temp = Utilities.GetValue(filters.Rows.Find(ID)["Coefficient"]);

            // Without the flag, the design flow per TIE comes from the table. With it, the user
            // value in CFFPT_GPM is used.
            if (!blnflowPerTIE)
                maxFlow = Utilities.GetValue(filters.Rows.Find(ID)["DesignFlowPerTIE"]);
            else
                maxFlow = Convert.ToSingle(CFFPT_GPM);

            // Converted to the display unit only for the text and CFFPT. The sizing uses the
            // unconverted maxFlow.
            flowTIE = Convert.ToSingle(UnitHelper.ToIntFlow(maxFlow, 5));
            flowTIE = Convert.ToSingle(UnitHelper.ToExtFlow(flowTIE, UnitHelper.FlowUnit));
            visc = Utilities.GetValue(filters.Rows.Find(ID)["viscosityConst"]);
            float viscosity = CalcsHelper.Viscosity((float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(dtComposition)), Globals.Temperature);
            // Filters = flow ÷ TIE ÷ max flow per TIE. For example, 410 ÷ 2 ÷ 4 = 51.25, which
            // rounds up to 52 cases, so each TIE carries 410 ÷ 52 ÷ 2 ≈ 3.94. The pressure drop
            // scales that per-TIE flow by the coefficient and by the viscosity relative to the
            // filter's reference.
            if (Flow_TIE > 0)
            {
                /* Calculate the number of filters required */
                numberFilters = flow_GPM / Flow_TIE / maxFlow;
                flow_GPM1 = flow_GPM / Convert.ToSingle(Math.Ceiling(numberFilters)) / Flow_TIE;
                dp = flow_GPM1 * dp_temp * viscosity / visc;
                // Despite the name, this holds the actual flow per TIE in display units, which is
                // reported as CFActualFlow.
                dPerTIE = Convert.ToSingle(UnitHelper.ToIntFlow(flow_GPM1, 5));
                dPerTIE = Convert.ToSingle(UnitHelper.ToExtFlow(dPerTIE, UnitHelper.FlowUnit));
                // The pressure drop is converted with pressure code 3 and then to the selected
                // pressure unit. A NaN or infinite result, such as from a zero reference
                // viscosity, becomes 0.
                dp = Convert.ToSingle(UnitHelper.ToIntPres(dp, 3));
                dp = Convert.ToSingle(UnitHelper.ToExtPres(dp, UnitHelper.PresUnit));
                dp = (float.IsNaN(dp) || float.IsInfinity(dp)) ? 0 : dp;
            }
            else
            {
                // A filter with no TIE count yields zero filters and zero pressure drop rather
                // than dividing by zero.
                numberFilters = 0;
                maxFlow = 0;
                dp = 0;
                flow_GPM1 = 0;
            }

            if (Globals.CFflowRates != null)
                CFFlow = UnitHelper.ToExtFlow(Globals.CFflowRates[Globals.streamID], UnitHelper.FlowUnit).ToString("0.00");

            // The displayed count is rounded up, while the return value below keeps the fraction.
            // For example, 51.25 is shown as 52.
            CFNumFilter = Math.Ceiling(numberFilters).ToString();
            CFDP = dp.ToString("0.00");

            // CFFPT is only overwritten in table mode. In user mode, the value GetCFData computed
            // from CFFPT_GPM remains.
            if (!blnflowPerTIE)
            {
                CFFPT = flowTIE.ToString();
            }
            CFActualFlow = dPerTIE.ToString();

            // Any language value other than "English" gets the Chinese text.
            if (Globals.cmbLanguage == "English")
            {
                filterDetail = Math.Ceiling(numberFilters).ToString() + " " + filtername + " Filter Cartridges at " + flowTIE.ToString() + " " + UnitHelper.GetUnitName((int)EnumUnit.ROFLOW, UnitHelper.FlowUnit) + " Flow per TIE.";
                dpDetail = "dP for new filters = " + dp.ToString("0.00") + " " + UnitHelper.GetUnitName((int)EnumUnit.ROPRESUREOPW, UnitHelper.PresUnit) + ".";
            }
            else
            {
                filterDetail = Math.Ceiling(numberFilters).ToString() + " " + filtername + " 在滤芯 " + flowTIE.ToString() + " " + UnitHelper.GetUnitName((int)EnumUnit.ROFLOW, UnitHelper.FlowUnit) + " 支标准滤芯。";
                dpDetail = "dP 新的过滤器 = " + dp.ToString("0.00") + " " + UnitHelper.GetUnitName((int)EnumUnit.ROPRESUREOPW, UnitHelper.PresUnit) + ".";
            }
            
            CFOutput = filterDetail + "\n" + dpDetail;
            // NaN or infinite counts are returned as 0. A count of 0/0 from zero flow and zero max
            // flow is one such case.
            return (float.IsNaN(numberFilters) || float.IsInfinity(numberFilters)) ? 0 : numberFilters;
        }
        #endregion
    }
}
