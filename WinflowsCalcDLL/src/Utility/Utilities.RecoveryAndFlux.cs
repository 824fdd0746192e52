/*
 * Computes recovery percentages, flux values and flow balances for the RO passes, and builds the
 * list of stream numbers to report for the current flowsheet layout. Every method reads shared
 * static state rather than taking it as arguments: the pass records in RODataHelper.roData, stream
 * flows via StreamsHelper and WinflowsData.streams, layout flags in FlowsheetData, settings in
 * Globals, and locator tables in WinflowsData. That state must be filled in before any of these
 * methods is called. Results go back through ref and out parameters or return values, and recovery
 * labels are formatted to one decimal place. FindStream picks one branch per flowsheet type and
 * fills slots from 6 upward, so callers read the array only up to the maxLimit it reports.
 */
using System;
using System.Data;
using System.Management;
using System.Windows.Forms;
using WinflowsCalcDLL.Data;

namespace WinflowsCalcDLL.Utility
{
    public static partial class Utilities
    {
        /// <summary>
        /// To get recovery for Explorer
        /// </summary>
        /// <param name="recovery">recovery value</param>
        /// <param name="lblRO1Recov">Pass 1 Recovery</param>
        /// <param name="lblRO2Recov">Pass 2 Recovery</param>
        /// <param name="lblRO3Recov">Pass 3 Recovery</param>

        public static void GetExplorerRecovery(ref float recovery, ref string lblRO1Recov, ref string lblRO2Recov, ref string lblRO3Recov)
        {
            // Pass 1 recovery is the permeate of roData[0] plus the flow of stream 46, divided by
            // the flow of the stream whose number is one less than the pass feed stream, times
            // 100. The "- 1" is applied to the stream number before the lookup. Example: permeate
            // 70, stream 46 at 5 and that stream at 100 give 75.
            recovery = (StreamsHelper.GetStreamFlow(RODataHelper.roData[0].permStreamID) + StreamsHelper.GetStreamFlow(46)) / StreamsHelper.GetStreamFlow(RODataHelper.GetROFeedStream(RODataHelper.roData[0]) - 1) * 100;
            // In float division 0/0 gives NaN, which is replaced by 0 so the label reads "0.0". A
            // nonzero flow over a zero flow gives Infinity, which is not NaN and passes through
            // unchanged.
            if (float.IsNaN(recovery))
                recovery = 0;
            // The "0.0" format rounds to exactly one decimal using the current culture's
            // separator, so 74.96 becomes "75.0".
            lblRO1Recov = String.Format("{0:0.0}", recovery);
            // Pass 2 follows the same formula with roData[1] and stream 47. The shared recovery
            // variable is overwritten, so after the method returns it holds only the last pass's
            // value.
            recovery = (StreamsHelper.GetStreamFlow(RODataHelper.roData[1].permStreamID) + StreamsHelper.GetStreamFlow(47)) / StreamsHelper.GetStreamFlow(RODataHelper.GetROFeedStream(RODataHelper.roData[1]) - 1) * 100;
            if (float.IsNaN(recovery))
                recovery = 0;
            lblRO2Recov = String.Format("{0:0.0}", recovery);
            // Pass 3 adds no extra stream; only its own permeate is divided by the flow of the
            // stream one below its feed stream.
            recovery = (StreamsHelper.GetStreamFlow(RODataHelper.roData[2].permStreamID)) / StreamsHelper.GetStreamFlow(RODataHelper.GetROFeedStream(RODataHelper.roData[2]) - 1) * 100;
            if (float.IsNaN(recovery))
                recovery = 0;
            lblRO3Recov = String.Format("{0:0.0}", recovery);
        }




        /// <summary>
        /// Gets the recovery rate
        /// </summary>
        /// <param name="recovery">recovery value</param>
        /// <param name="lblRO1Recov">Pass 1 Recovery</param>
        /// <param name="lblRO2Recov">Pass 2 Recovery</param>
        /// <param name="lblRO3Recov">Pass 3 Recovery</param>
        public static void GetRecovery(ref float recovery, ref string lblRO1Recov, ref string lblRO2Recov, ref string lblRO3Recov)
        {
            // Here the numerator also adds WinflowsData.streams[54].Flow, read straight from the
            // stream array. The denominator uses roData[0].feedStreamID directly, without the "-
            // 1" offset used by GetExplorerRecovery. Example: 60 + 5 + 10 over 100 gives 75.
            recovery = (StreamsHelper.GetStreamFlow(RODataHelper.roData[0].permStreamID) + WinflowsData.streams[54].Flow + StreamsHelper.GetStreamFlow(46)) / StreamsHelper.GetStreamFlow(RODataHelper.roData[0].feedStreamID) * 100;
            if (float.IsNaN(recovery))
                recovery = 0;
            lblRO1Recov = String.Format("{0:0.0}", recovery);

            //Displays the Actual RO Recovery
            float actualRO1TotalRecovery = RODataHelper.GetRORecovery(RODataHelper.roData[0]);
            // The pass 2 denominator depends on the layout: pass-type flowsheets divide by
            // streams[14].Flow and the two-stage flowsheet by streams[18].Flow. The pass-type test
            // runs first, so a three-pass flag always takes the first branch.
            if (FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                recovery = (StreamsHelper.GetStreamFlow(RODataHelper.roData[1].permStreamID) + StreamsHelper.GetStreamFlow(47)) / WinflowsData.streams[14].Flow * 100;
            else if (FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                recovery = (StreamsHelper.GetStreamFlow(RODataHelper.roData[1].permStreamID) + StreamsHelper.GetStreamFlow(47)) / WinflowsData.streams[18].Flow * 100;
            // The NaN guard is needed because an empty flowsheet gives 0/0; as in the other
            // methods, an infinite value is not caught.
            if (float.IsNaN(recovery))
                recovery = 0;
            lblRO2Recov = String.Format("{0:0.0}", recovery);
            // Pass 3 recovery is its permeate over streams[24].Flow and is always computed, even
            // when it is not displayed.
            recovery = StreamsHelper.GetStreamFlow(RODataHelper.roData[2].permStreamID) / WinflowsData.streams[24].Flow * 100;
            if (float.IsNaN(recovery))
                recovery = 0;
            // lblRO3Recov is written only for three-pass layouts; otherwise the caller's string
            // keeps whatever value it had on entry.
            if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                lblRO3Recov = String.Format("{0:0.0}", recovery);
        }

        /// <summary>
        /// Converts the user entered units to Internal Combine-V units
        /// </summary>
        /// <param name="feedFlow">user entered flow value</param>
        /// <param name="density">user entered density value</param>
        /// <param name="wtSolute">user entered wtSolute value</param>
        /// <returns>converted flow value</returns>
        public static double GetFlowValue(double feedFlow, double density, double wtSolute)
        {
            // Divides by density and then by the solvent fraction (1 - wtSolute/100). The float
            // literal 0.01f is widened to double. Example: 100 at density 1.0 with wtSolute 3.5
            // gives 100 / 0.965 ≈ 103.63. Assigning to the parameter has no effect on the caller;
            // only the returned value matters.
            return feedFlow = feedFlow / density / (1.0 - 0.01f * wtSolute);
        }

        /// <summary>
        /// Calculates the Average Flux
        /// </summary>
        /// <param name="permFlow">total product flow in internal units</param>
        /// <param name="roNum">RO Number</param>
        /// <param name="i">vessel array number</param>
        /// <returns>average flux value</returns>
        public static double GetAverageFlux(double permFlow, int roNum, int i)
        {
            // Total membrane area of stage i is vessels times elements per vessel times the
            // element's "Area" value from the element data, all looked up on pass roNum. Example:
            // 10 vessels × 6 elements × 37 gives 2220.
            double temp = RODataHelper.GetROStageVessels(RODataHelper.roData[roNum], i) * RODataHelper.GetROStageElements(RODataHelper.roData[roNum], i) * GetValue(DataHelper.GetElementData(RODataHelper.GetROStageElementID(RODataHelper.roData[roNum], i), "Area"));

            // A zero area, such as a stage with no vessels or an element with no area, returns a
            // flux of 0 instead of dividing by zero.
            if (temp != 0)
            {
                // permFlow is passed through UnitHelper.ToIntFlow with the current
                // UnitHelper.FlowUnit before dividing by area. Example: 22200 in internal units
                // over 2220 gives 10.
                temp = UnitHelper.ToIntFlow(permFlow, UnitHelper.FlowUnit) / temp;
            }
            else
                temp = 0.0;

            // temp holds either the flux or 0.0, so a zero-area stage returns zero and not NaN or
            // Infinity.
            return temp;
        }

        /// <summary>
        /// Calculates the recovery
        /// </summary>
        /// <param name="permFlow">total product flow in internal units </param>
        /// <param name="feedFlow">feed flow in internal units</param>
        /// <returns>calculated recovery value</returns>
        public static double Recovery(double permFlow, double feedFlow)
        {
            // No guard is applied here; in double arithmetic a zero feedFlow gives Infinity, or
            // NaN when permFlow is also zero.
            double temp = 0;
            // Returns a percentage, not a fraction: 75 permeate over 100 feed gives 75.
            temp = (permFlow / feedFlow) * 100;
            return temp;
        }
        /// <summary>
        /// To Calculate Flux,a Value, Temperature 
        /// </summary>
        /// <param name="flux">flux to be fetched</param>
        /// <param name="pass">pass no</param>
        /// <param name="stage">stage no</param>
        /// <param name="element">element no</param>
        /// <param name="density">total density</param>
        /// <param name="elementID">Element ID</param>
        /// <param name="aValue">a value</param>
        /// <param name="temp">temperature</param>
        /// <param name="feedPress">feed presure</param>
        /// <param name="deltaPress">Delta P</param>
        /// <param name="wtSolute">To wtSolute</param>
        public static void DisplayBankData(ref double flux, int pass, int stage, int element, ref double density, int elementID, ref double aValue, ref double temp, double feedPress, double deltaPress, double wtSolute)
        {
            // The module flux for pass, stage and element is divided by density and the solvent
            // fraction, in the same way as GetFlowValue. It is then converted to the display flux
            // unit through UnitHelper.FluxUnit.
            flux = RODataHelper.GetROModuleFlux(RODataHelper.roData[pass], stage, element) / density / (1.0 - 0.01f * wtSolute);
            // flux goes back to the caller in external units, unlike aValue and temp, which stay
            // in internal units.
            flux = UnitHelper.ToExtFlux(flux, UnitHelper.FluxUnit);
            // aValue starts from the element's "AValue" entry, and every step below multiplies or
            // combines into it. The order is age or stage factor, temperature, compaction,
            // pressure, the optional high-pressure series term, and finally the unit scaling.
            aValue = GetValue(DataHelper.GetElementData(elementID, "AValue"));
            // When Globals.isDAPC is set, the stage A value is treated as a percentage loss per
            // unit of element age, giving the factor 1 - age × stageA / 100. Example: age 3 and
            // stage A 2 give 0.94. Otherwise the stage A value is used directly as a multiplier.
            if (Globals.isDAPC)
                aValue = aValue * (1.0f - RODataHelper.GetROStageElementAge(RODataHelper.roData[pass], stage) * RODataHelper.GetROStageAValue(RODataHelper.roData[pass], stage) / 100.0f);
            else
                aValue = aValue * RODataHelper.GetROStageAValue(RODataHelper.roData[pass], stage);

            // The 25-degree boundary picks the coefficient column: at or below 25 uses
            // "TempCoefBelow25", and above 25 uses "TempCoefAbove25". A NaN temperature matches
            // neither branch, which leaves aValue without a temperature correction.
            if (Globals.Temperature <= 25.0f)
            {
                // The same Globals.Temperature is passed to AValueTemperature along with the
                // selected coefficient.
                aValue = aValue * CalcsHelper.AValueTemperature(GetValue(DataHelper.GetElementData(elementID, "TempCoefBelow25")), Globals.Temperature);
            }
            else if (Globals.Temperature > 25.0f)
            {
                aValue = aValue * CalcsHelper.AValueTemperature(GetValue(DataHelper.GetElementData(elementID, "TempCoefAbove25")), Globals.Temperature);
            }
            //Calclulate the Affect of Compaction on A 
            aValue = aValue * CalcsHelper.AValueCompaction(elementID, (float)GetValue(DataHelper.GetElementData(elementID, "Compaction")), (float)RODataHelper.GetROStageElementAge(RODataHelper.roData[pass], stage), 3f);
            // Stage back pressure is converted to external units so that it can be combined with
            // feedPress and deltaPress, which are supplied in external units.
            double backPress = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[pass], stage), UnitHelper.PresUnit);
            // The temp parameter is reused to hold net driving pressure, not a temperature: feed
            // pressure minus back pressure minus half the pressure drop. Example: 15 - 1 - 2/2
            // gives 13. This pressure is what the caller receives through temp.
            temp = feedPress - backPress - (deltaPress / 2.0);
            // The pressure is converted to internal units before it feeds AValueP, and temp keeps
            // this internal value on return.
            temp = UnitHelper.ToIntPres(temp, UnitHelper.PresUnit);
            //Calchlatte the Affect of Pressure on A
            aValue = aValue * CalcsHelper.AValueP((float)GetValue(DataHelper.GetElementData(elementID, "A_PCoef")), (float)GetValue(DataHelper.GetElementData(elementID, "aPCoefBreak")), (float)GetValue(DataHelper.GetElementData(elementID, "Nano(0)")), (float)temp, (float)Globals.Temperature, (float)GetValue(DataHelper.GetElementData(elementID, "minPInAoVsP")), (float)GetValue(DataHelper.GetElementData(elementID, "coInPexpALowPLowT")), (float)GetValue(DataHelper.GetElementData(elementID, "c1InPexpALowPLowT")), (float)GetValue(DataHelper.GetElementData(elementID, "coInPexpAHighPLowT")), (float)GetValue(DataHelper.GetElementData(elementID, "c1InPexpAHighPLowT")), (float)GetValue(DataHelper.GetElementData(elementID, "coInPexpALowPHighT")), (float)GetValue(DataHelper.GetElementData(elementID, "c1InPexpALowPHighT")), (float)GetValue(DataHelper.GetElementData(elementID, "coInPexpAHighPHighT")), (float)GetValue(DataHelper.GetElementData(elementID, "c1InPexpAHighPHighT")));
            //High Pressure Element
            if (GetValue(DataHelper.GetElementData(elementID, "HPElement")) > 0)
            {
                // For elements whose "HPElement" entry is above zero, aValue is combined in series
                // with an ionic-strength term, 1 / (1/a + 1/b). That term uses the ionic strength
                // of the module's permeate ions. Example: a = 2 and b = 2 give 1.
                aValue = 1.0 / (1.0 / aValue + 1.0f / CalcsHelper.AValueISPermeate((float)Globals.Temperature, (float)GetValue(DataHelper.GetElementData(elementID, "maxISInAc")), (float)GetValue(DataHelper.GetElementData(elementID, "constInAcVsIS")), (float)GetValue(DataHelper.GetElementData(elementID, "expInAcVsIS")), StreamsHelper.CalculateStreamIS(RODataHelper.roData[pass].stage[stage].module[element].permIons)));
            }
            // The final scaling multiplies by 10000 and divides by 1.013, so 1.013e-4 becomes 1.0.
            aValue = aValue * 100 * 100 / 1.013;
        }

        /// <summary>
        /// To decide which text feed,product or concentrate is cheked
        /// </summary>
        /// <param name="radBtnSpecFeed">Feed Radio Button,if it is</param>
        /// <param name="radBtnSpecProduct">If true,product radio button clicked</param>
        /// <param name="radBtnSpecConcentrate">If true,Concentrate radio Button is clicked</param>
        /// <param name="textFeed">Feed Value</param>
        /// <param name="textProduct">Product Value</param>
        /// <param name="textConcentrate">Concentrate Value</param>
        /// <param name="F1">First ro Raw feed</param>
        /// <param name="P2">First ro product</param>
        /// <param name="C2">First ro Concentrate</param>
        /// <param name="C3">Second ro concentrate</param>
        /// <param name="U2">Second ro Raw water</param>
        /// <param name="Rec1">First ro recovery</param>
        /// <param name="Rec2">Second ro recovery</param>
        /// <param name="Rec3">Third ro recovery</param>
        /// <param name="P3">Third ro product</param>
        public static void GetFlowRateDetails(Boolean radBtnSpecFeed, Boolean radBtnSpecProduct, Boolean radBtnSpecConcentrate, String textFeed,
            String textProduct, String textConcentrate, double F1, double P2, ref double C2, ref double C3, double U2, double Rec1,
            double Rec2, double Rec3, double P3)
        {
            // Only two-pass and three-pass layouts are handled; any other layout returns with C2
            // and C3 unchanged. The radio flags are checked in the order feed, product,
            // concentrate, and the first true one wins. Recoveries are used as fractions, such as
            // 0.75. F1, P2, U2 and P3 are value parameters, so only C2 and C3 reach the caller.
            if (FlowsheetData.isTwoPass)
            {
                if (radBtnSpecFeed)
                {
                    double Temp_F1 = Convert.ToDouble(textFeed); F1 = Temp_F1;
                    // Final product equals feed times both pass recoveries. Example: F1 100, Rec1
                    // 0.75 and Rec2 0.8 give P2 = 60.
                    P2 = F1 * Rec1 * Rec2;
                    // Pass 2 concentrate is its feed (product plus U2) times (1 - Rec2) / Rec2.
                    // Example: P2 60, U2 0 and Rec2 0.8 give 15. A Rec2 of 0 divides by zero.
                    C2 = (P2 + U2) * (1 - Rec2) / Rec2;
                }
                else if (radBtnSpecProduct)
                {
                    // With the product specified, P2 is read directly and only C2 is derived from
                    // it.
                    double Temp_P2 = Convert.ToDouble(textProduct); P2 = Temp_P2;
                    C2 = (P2 + U2) * (1 - Rec2) / Rec2;
                }
                else if (radBtnSpecConcentrate)
                {
                    // With the concentrate specified, C2 is taken as entered and nothing else is
                    // derived.
                    double Temp_C2 = Convert.ToDouble(textConcentrate); C2 = Temp_C2;
                }

            }
            else if (FlowsheetData.isThreePass)
            {
                if (radBtnSpecFeed)
                {
                    double Temp_F1 = Convert.ToDouble(textFeed); F1 = Temp_F1;
                    // Final product is feed times all three recoveries. Example: 100 × 0.75 × 0.8
                    // × 0.9 gives 54.
                    P3 = F1 * Rec1 * Rec2 * Rec3;
                    // Pass 3 concentrate is P3 (1 - Rec3) / Rec3. With the numbers above: 54 × 0.1
                    // / 0.9 gives 6.
                    C3 = P3 * (1 - Rec3) / Rec3;
                    // Pass 2 product is the pass 3 feed, P3 / Rec3, so 54 / 0.9 gives 60.
                    P2 = P3 / Rec3;
                    // C2 uses the same formula as the two-pass case; with P2 60, U2 0 and Rec2 0.8
                    // it gives 15.
                    C2 = (P2 + U2) * (1 - Rec2) / Rec2;
                }
                else if (radBtnSpecProduct)
                {
                    // A specified product is read into P3, and C3, P2 and C2 are then derived
                    // exactly as in the feed case.
                    double Temp_P3 = Convert.ToDouble(textProduct); P3 = Temp_P3;
                    C3 = P3 * (1 - Rec3) / Rec3;
                    P2 = P3 / Rec3;
                    C2 = (P2 + U2) * (1 - Rec2) / Rec2;
                }
                else if (radBtnSpecConcentrate)
                {
                    double Temp_C3 = Convert.ToDouble(textConcentrate); C3 = Temp_C3;
                    // From the pass 3 concentrate, P2 = C3 / (1 - Rec3). Example: 6 / 0.1 gives
                    // 60. A Rec3 of 1 divides by zero.
                    P2 = C3 / (1 - Rec3);
                    C2 = (P2 + U2) * (1 - Rec2) / Rec2;
                }
            }

        }

        /// <summary>
        /// To Get All Pass Recovery's
        /// </summary>
        /// <param name="recovery1">single pass recovery</param>
        /// <param name="recovery2">Two pass Recovery</param>
        /// <param name="recovery3">three pass recovery</param>
        /// <param name="txtRecovery">Single pass Recovery</param>
        /// <param name="txtrecovery2ndPass">Two pass Recovery</param>
        /// <param name="txtRecovery3rdPass">three pass recovery</param>
        public static void GetAllRecovery(ref double recovery1, ref double recovery2, ref double recovery3, String txtRecovery,
            String txtrecovery2ndPass, String txtRecovery3rdPass)
        {
            // Each recovery text is converted with GetValue. Any result at or below zero is
            // replaced by a default of 75, so these values are percentages, not fractions.
            recovery1 = GetValue(txtRecovery);
            recovery1 = (recovery1 <= 0) ? 75 : recovery1;
            // Pass 2 applies the same at-or-below-zero fallback to 75.
            recovery2 = (GetValue(txtrecovery2ndPass));
            recovery2 = (recovery2 <= 0) ? 75 : recovery2;
            // Pass 3 applies the same rule to its text box.
            recovery3 = GetValue(txtRecovery3rdPass);
            recovery3 = (recovery3 <= 0) ? 75 : recovery3;
        }

        /// <summary>
        /// To Get Interval
        /// </summary>
        /// <param name="nudMax">Maximum value</param>
        /// <param name="nudMin">Minimum value</param>
        /// <param name="nudInterval">Interval value</param>
        /// <returns>Loop Interval</returns>
        public static float GetInterval(float nudMax, float nudMin, float nudInterval)
        {
            // Returns the step size for nudInterval evenly spaced points from min to max, which is
            // (max - min) / (points - 1). Example: max 10, min 0 and 6 points give 2. With 1 point
            // the float division by zero gives Infinity or NaN.
            return System.Convert.ToSingle((nudMax - nudMin) / (nudInterval - 1));
        }
        /// <summary>
        /// To find the topmost running stream after edi
        /// </summary>
        /// <param name="maxLimit">To get MaxLimit for tracking the streams</param>
        /// <returns>If topmost stream number</returns>
        public static int[] FindStream(out int maxLimit)
        {
            // Slots that are never set stay 0, and 0 marks an absent stream. Slots 0 to 5 describe
            // the feed side for every layout, and each layout branch fills from slot 6 upward.
            // maxLimit tells the caller how far into the array to read.
            int[] streamNumbers = new int[49];
            // The product stripper location is read only when isProductStripper is set, from the
            // first cell of StripperLocator; an empty table would throw there.
            int strripperNumber = 0;
            streamNumbers[0] = 0;
            streamNumbers[1] = FlowsheetData.isFeedByPass ? 1 : 0;
            streamNumbers[2] = FlowsheetData.isFeedPreDose ? 3 : 0;
            streamNumbers[3] = FlowsheetData.isFeedStripper ? 4 : 0;
            streamNumbers[4] = FlowsheetData.isFeedAfterDose ? 5 : 0;
            streamNumbers[5] = 6;
            // This starting limit is replaced inside whichever layout branch runs; the value
            // returned is the last one that branch assigns.
            maxLimit = 5;
            if (FlowsheetData.isProductStripper)
            {
                strripperNumber = Convert.ToInt32(WinflowsData.StripperLocator.Rows[0][0]);
            }

            // In the single-stage layout, dose and split entries depend on locator and RO table
            // values as well as on flags.
            if (FlowsheetData.isSingleStage)
            {
                streamNumbers[6] = 30;
                if (FlowsheetData.isProductStripper)
                {
                    if (strripperNumber == 32)
                        streamNumbers[7] = 31;
                }
                else
                    streamNumbers[7] = 0;

                //Dose 1
                streamNumbers[8] = 0;
                // DataRowCollection.Find looks up by primary key, so Find(1) returns the dose row
                // keyed 1, or null when there is none.
                if (WinflowsData.DoseLocator.Rows.Count > 0)
                {
                    DataRow drDoseLocator = WinflowsData.DoseLocator.Rows.Find(1);
                    if (drDoseLocator != null)
                    {
                        // A dose at location 32 maps to 32, and a dose at 69 or 67 maps to 69.
                        if (Convert.ToInt32(drDoseLocator[0]) == 32)
                            streamNumbers[8] = 32;
                        else if (Convert.ToInt32(drDoseLocator[0]) == 69)
                            streamNumbers[8] = 69;
                        if (Convert.ToInt32(drDoseLocator[0]) == 67)
                            streamNumbers[8] = 69;
                        // maxLimit is raised to 8 whenever the first dose row exists.
                        maxLimit = 8;
                    }
                    //Dose 2
                    DataRow drDoseLocator1 = WinflowsData.DoseLocator.Rows.Find(2);
                    // The second dose row is considered here only when the first row is missing,
                    // and its result goes in slot 24.
                    if (drDoseLocator == null && drDoseLocator1 != null)
                    {
                        if (Convert.ToInt32(drDoseLocator1[0]) == 32)
                            streamNumbers[24] = 32;
                        else if (Convert.ToInt32(drDoseLocator1[0]) == 69)
                            streamNumbers[24] = 69;
                        if (Convert.ToInt32(drDoseLocator1[0]) == 67)
                            streamNumbers[24] = 69;
                        maxLimit = 24;
                    }

                }

                // Slots 9 and 10 are fixed for the single-stage layout, and slot 11 is cleared
                // before the split check.
                streamNumbers[9] = 33;
                streamNumbers[10] = 8;
                streamNumbers[11] = 0;
                //SplitFlow or SplitProduct
                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    // SplitFlow on RO row 1 takes precedence over SplitProduct. Find(1) is indexed
                    // without a null check, so a missing row with that key throws
                    // NullReferenceException.
                    if (GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0)
                        streamNumbers[11] = 46;
                    else if (GetValue(WinflowsData.ROData.Rows.Find(1)["SplitProduct"]) > 0)
                        streamNumbers[11] = 67;

                    streamNumbers[12] = 0;
                    //Dose 1
                    if (FlowsheetData.isProduct1Dose)
                    {
                        // The locator row for each enabled dose flag is indexed directly, so these
                        // flags must agree with rows present in DoseLocator.
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 46)
                            streamNumbers[12] = 49;
                    }
                    //Dose 2
                    if (FlowsheetData.isProductDose)
                    {
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 46)
                            streamNumbers[12] = 49;
                    }
                    streamNumbers[13] = 0;

                }

                streamNumbers[14] = 0;
                // When Globals.streams holds more than one entry, stream 55 is added, with 56 and
                // 57 for doses located at 55.
                if (Globals.streams.Count > 1)
                {
                    streamNumbers[14] = 55;
                    //Dose 1
                    if (FlowsheetData.isProduct1Dose)
                    {
                        streamNumbers[15] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                            streamNumbers[15] = 56;
                        maxLimit = 16;
                    }
                    //Dose 2
                    if (FlowsheetData.isProductDose)
                    {
                        streamNumbers[16] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                            streamNumbers[16] = 57;
                        maxLimit = 17;
                    }
                }
                streamNumbers[17] = 0;
                // Slots 17 and 18 are filled only when the feed bypass is enabled; 58 goes in for
                // dose 1, and 59 for a dose 2 located at 58.
                if (FlowsheetData.isFeedByPass)
                {
                    //Dose 1
                    if (FlowsheetData.isProduct1Dose)
                    {
                        streamNumbers[17] = 58;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 58)
                            streamNumbers[17] = 58;
                        maxLimit = 18;
                    }
                    //Dose 2
                    if (FlowsheetData.isProductDose)
                    {
                        streamNumbers[18] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 58)
                            streamNumbers[18] = 59;
                        maxLimit = 19;
                    }
                }
                // ERI adds stream 38 in slot 19.
                if (FlowsheetData.isERI)
                {
                    streamNumbers[19] = 0;
                    streamNumbers[19] = 38;
                }
                // A product stripper at 46 maps to 48, and one at 47 maps to 51.
                if (FlowsheetData.isProductStripper)
                {
                    streamNumbers[20] = 0;
                    if (strripperNumber == 46)
                        streamNumbers[20] = 48;
                    else if (strripperNumber == 47)
                        streamNumbers[20] = 51;
                }
                // EDI adds streams 73 and 74 in slots 21 and 22.
                if (FlowsheetData.isEDI)
                {
                    streamNumbers[21] = 0;
                    streamNumbers[21] = 73; streamNumbers[22] = 0; streamNumbers[22] = 74;
                }
                // The single-stage branch always ends with maxLimit 24, whatever the limits set
                // above it.
                maxLimit = 24;
            }
            else if (FlowsheetData.isTwoPass)
            {
                // Two-pass fixed streams are 9, 10, 14, 15 and 30. Optional 11 and 13 depend on
                // the inter-pass stripper and dose flags, and slot 9 is left at 0.
                streamNumbers[6] = 9;
                streamNumbers[7] = 10;
                streamNumbers[8] = FlowsheetData.isInterStripper ? 11 : 0;
                streamNumbers[10] = FlowsheetData.isInterDose ? 13 : 0;
                streamNumbers[11] = 14;
                streamNumbers[12] = 15;
                streamNumbers[13] = 30;
                if (FlowsheetData.isProductStripper)
                {
                    if (strripperNumber == 32)
                        streamNumbers[14] = 31;
                }
                else
                    streamNumbers[14] = 0;
                // Slot 15 holds 32 if either product dose is located at 32.
                streamNumbers[15] = 0;
                //Dose 1
                if (FlowsheetData.isProduct1Dose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 32)
                        streamNumbers[15] = 32;
                }
                //Dose 2
                if (FlowsheetData.isProductDose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 32)
                        streamNumbers[15] = 32;
                }
                streamNumbers[16] = 33;
                streamNumbers[17] = 34;
                maxLimit = 17;

                //SplitFlow or SplitProduct
                streamNumbers[18] = 0;
                // SplitFlow on RO row 1 adds 46 in slot 18, and on RO row 2 adds 47 in slot 19.
                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    if (GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0)
                    {
                        streamNumbers[18] = 46;
                        maxLimit = 19;
                    }
                }
                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    if (GetValue(WinflowsData.ROData.Rows.Find(2)["SplitFlow"]) > 0)
                    {
                        streamNumbers[19] = 47;
                        maxLimit = 20;
                    }
                    streamNumbers[20] = 0;
                    //Dose 1
                    if (FlowsheetData.isProduct1Dose)
                    {
                        // Doses at 47 map to 52 and doses at 46 map to 49. Dose 2 is checked after
                        // dose 1 and overwrites slot 20 when it matches.
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 47)
                            streamNumbers[20] = 52;
                        else if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 46)
                            streamNumbers[20] = 49;
                        maxLimit = 21;
                    }
                    //Dose 2
                    if (FlowsheetData.isProductDose)
                    {
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 47)
                            streamNumbers[20] = 52;
                        else if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 46)
                            streamNumbers[20] = 49;
                        maxLimit = 21;
                    }
                    //EDI Locator
                    streamNumbers[21] = 0;
                    if (FlowsheetData.isEDI)
                    {
                        // The EDI location comes from the first EDILocator row: 46 maps to 50 and
                        // 47 maps to 53.
                        if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                            streamNumbers[21] = 50;
                        else if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                            streamNumbers[21] = 53;
                        maxLimit = 22;
                    }
                }
                streamNumbers[22] = 0;
                // Slots 22 to 24 follow the same rule as the single-stage case when
                // Globals.streams holds more than one entry.
                if (Globals.streams.Count > 1)
                {
                    streamNumbers[22] = 55;
                    maxLimit = 23;
                    //Dose 1
                    if (FlowsheetData.isProduct1Dose)
                    {
                        streamNumbers[23] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                            streamNumbers[23] = 56;
                        maxLimit = 24;
                    }
                    //Dose 2
                    if (FlowsheetData.isProductDose)
                    {
                        streamNumbers[24] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                            streamNumbers[24] = 57;
                        maxLimit = 25;
                    }
                }
                // ERI adds stream 38 in slot 25.
                if (FlowsheetData.isERI)
                {
                    streamNumbers[25] = 0;
                    streamNumbers[25] = 38;
                    maxLimit = 26;
                }
                // The product stripper entry goes in slot 27, and slot 26 stays 0.
                if (FlowsheetData.isProductStripper)
                {
                    streamNumbers[27] = 0;
                    if (strripperNumber == 46)
                        streamNumbers[27] = 48;
                    else if (strripperNumber == 47)
                        streamNumbers[27] = 51;
                }
                if (FlowsheetData.isEDI)
                {
                    streamNumbers[28] = 0;
                    streamNumbers[28] = 73; streamNumbers[29] = 0; streamNumbers[29] = 74;
                }
                // SplitProduct adds 67 for RO row 1 in slot 30 and 68 for RO row 2 in slot 31.
                // These lookups are not guarded by a row count.
                if (GetValue(WinflowsData.ROData.Rows.Find(1)["SplitProduct"]) > 0)
                    streamNumbers[30] = 67;
                if (GetValue(WinflowsData.ROData.Rows.Find(2)["SplitProduct"]) > 0)
                    streamNumbers[31] = 68;
                maxLimit = 32;

                // The two-pass branch returns maxLimit 34.
                maxLimit = 34;
            }
            else if (FlowsheetData.isTwoStage)
            {
                // Two-stage fixed streams are 14, 15, 16, 19 and 30. Optional 46 depends on split
                // flow, and 17 and 18 depend on the inter-stage stripper and dose flags.
                streamNumbers[6] = 14;
                streamNumbers[7] = 0;

                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    if (GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0)
                    {
                        streamNumbers[7] = 46;
                    }
                }

                streamNumbers[8] = 15;
                streamNumbers[9] = 16;
                streamNumbers[10] = FlowsheetData.isInterStripper ? 17 : 0;
                streamNumbers[11] = FlowsheetData.isInterDose ? 18 : 0;
                streamNumbers[12] = 19;
                streamNumbers[13] = 30;
                streamNumbers[14] = 0;
                //Dose 1
                if (FlowsheetData.isProduct1Dose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 32)
                        streamNumbers[14] = 32;
                }
                //Dose 2
                if (FlowsheetData.isProductDose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 32)
                        streamNumbers[14] = 32;
                }
                streamNumbers[15] = 33;
                streamNumbers[16] = 34;
                maxLimit = 17;

                //SplitFlow or SplitProduct
                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    // SplitFlow on RO row 2 adds 47 in slot 17.
                    if (GetValue(WinflowsData.ROData.Rows.Find(2)["SplitFlow"]) > 0)
                    {
                        streamNumbers[17] = 47;
                        maxLimit = 17;
                    }

                    streamNumbers[18] = 0;
                    //Dose 1
                    if (FlowsheetData.isProduct1Dose)
                    {
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 47)
                            streamNumbers[18] = 52;
                        else if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 46)
                            streamNumbers[18] = 49;
                        maxLimit = 19;
                    }
                    //Dose 2
                    if (FlowsheetData.isProductDose)
                    {
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 47)
                            streamNumbers[18] = 52;
                        else if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 46)
                            streamNumbers[18] = 49;
                        maxLimit = 19;
                    }
                    //EDILocator
                    streamNumbers[19] = 0;
                    if (FlowsheetData.isEDI)
                    {
                        // Only an EDI located at 47 is mapped here, to 53.
                        if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                            streamNumbers[19] = 53;
                        maxLimit = 20;
                    }


                }
                streamNumbers[20] = 0;
                // Slots 20 to 22 hold 55 and its dose streams when Globals.streams holds more than
                // one entry.
                if (Globals.streams.Count > 1)
                {
                    streamNumbers[20] = 55;
                    maxLimit = 21;
                    //Dose 1
                    if (FlowsheetData.isProduct1Dose)
                    {
                        streamNumbers[21] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                            streamNumbers[21] = 56;
                        maxLimit = 22;
                    }
                    //Dose 2
                    if (FlowsheetData.isProductDose)
                    {
                        streamNumbers[22] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                            streamNumbers[22] = 57;
                        maxLimit = 23;
                    }
                }
                // ERI adds stream 38 in slot 23.
                if (FlowsheetData.isERI)
                {
                    streamNumbers[23] = 0;
                    streamNumbers[23] = 38;
                    maxLimit = 24;
                }
                // In this layout a product stripper at 32 also maps, to 31, besides 46 mapping to
                // 48 and 47 to 51.
                if (FlowsheetData.isProductStripper)
                {
                    streamNumbers[24] = 0;
                    if (strripperNumber == 46)
                        streamNumbers[24] = 48;
                    else if (strripperNumber == 47)
                        streamNumbers[24] = 51;
                    else if (strripperNumber == 32)
                        streamNumbers[24] = 31;
                }
                if (FlowsheetData.isEDI)
                {
                    streamNumbers[25] = 0;
                    streamNumbers[25] = 73; streamNumbers[26] = 0; streamNumbers[26] = 74;
                }
                // The two-stage branch returns maxLimit 27.
                maxLimit = 27;
            }

            else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                // The three-pass layouts, with or without the inter flag, share this branch and
                // begin with stream 9 and an optional 46.
                streamNumbers[6] = 9;

                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    if (GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0)
                    {
                        streamNumbers[7] = 46;
                    }
                }

                streamNumbers[8] = 8;
                streamNumbers[9] = FlowsheetData.isInterStripper ? 11 : 0;
                streamNumbers[10] = 0;
                // In this layout the EDI entry is placed early, in slot 10: 47 maps to 53 and 46
                // maps to 50.
                if (FlowsheetData.isEDI)
                {
                    if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                        streamNumbers[10] = 53;
                    else if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                        streamNumbers[10] = 50;
                }
                streamNumbers[11] = FlowsheetData.isInterDose ? 13 : 0;
                streamNumbers[12] = 14;
                streamNumbers[13] = 20;
                // The pre-product stripper and dose flags add 21 and 23 next to the fixed streams
                // 14, 20, 15, 24, 25 and 30.
                streamNumbers[14] = FlowsheetData.isPreProductStripper ? 21 : 0;
                streamNumbers[15] = 15;
                streamNumbers[16] = FlowsheetData.isPreProductDose ? 23 : 0;
                streamNumbers[17] = 24;
                streamNumbers[18] = 25;
                streamNumbers[19] = 30;
                if (FlowsheetData.isProductStripper)
                {
                    streamNumbers[20] = 0;
                    if (strripperNumber == 32)
                        streamNumbers[20] = 31;
                }
                streamNumbers[21] = 0;
                //Dose 1
                if (FlowsheetData.isProduct1Dose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 32)
                        streamNumbers[21] = 32;
                }
                //Dose 2
                if (FlowsheetData.isProductDose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 32)
                        streamNumbers[21] = 32;
                }

                streamNumbers[22] = 33;
                streamNumbers[23] = 34;
                maxLimit = 24;
                // Split flow on RO row 2 and the doses at 47 or 46 fill slots 24 and 25, as in the
                // two-pass layout.
                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    if (GetValue(WinflowsData.ROData.Rows.Find(2)["SplitFlow"]) > 0)
                    {
                        streamNumbers[24] = 47;
                        maxLimit = 25;
                    }
                    streamNumbers[25] = 0;
                    //Dose 1		
                    if (FlowsheetData.isProduct1Dose)
                    {
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 47)
                            streamNumbers[25] = 52;
                        else if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 46)
                            streamNumbers[25] = 49;
                        maxLimit = 26;
                    }
                    //Dose 2
                    if (FlowsheetData.isProductDose)
                    {
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 47)
                            streamNumbers[25] = 52;
                        else if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 46)
                            streamNumbers[25] = 49;
                        maxLimit = 26;
                    }
                    streamNumbers[26] = 0;
                }
                streamNumbers[27] = 0;
                // When Globals.streams holds more than one entry, 55 goes in slot 27 and its dose
                // streams in slots 28 and 29.
                if (Globals.streams.Count > 1)
                {
                    streamNumbers[27] = 55;
                    maxLimit = 29;
                    //Dose 1		
                    if (FlowsheetData.isProduct1Dose)
                    {
                        streamNumbers[28] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                            streamNumbers[28] = 56;
                        maxLimit = 29;

                    }
                    //Dose 2
                    if (FlowsheetData.isProductDose)
                    {
                        streamNumbers[29] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                            streamNumbers[29] = 57;
                        maxLimit = 30;
                    }
                }
                // ERI adds stream 38 in slot 30.
                if (FlowsheetData.isERI)
                {
                    streamNumbers[30] = 0;
                    streamNumbers[30] = 38;
                    maxLimit = 31;
                }
                // The product stripper entry goes in slot 31, mapping 46 to 48 and 47 to 51.
                if (FlowsheetData.isProductStripper)
                {
                    streamNumbers[31] = 0;
                    if (strripperNumber == 46)
                        streamNumbers[31] = 48;
                    else if (strripperNumber == 47)
                        streamNumbers[31] = 51;
                }
                if (FlowsheetData.isEDI)
                {
                    streamNumbers[32] = 0;
                    streamNumbers[32] = 73; streamNumbers[33] = 0; streamNumbers[33] = 74;
                    maxLimit = 34;
                }
                // The three-pass branch returns maxLimit 34.
                maxLimit = 34;
            }
            // Permeate recycle applies to any layout: it puts stream 54 in slot 34 and replaces
            // the branch's limit with 35.
            if (FlowsheetData.isPermeateRecycle)
            {
                streamNumbers[34] = 54;
                maxLimit = 35;
            }
            // The whole array is returned, and the caller reads it together with the maxLimit out
            // value.
            return streamNumbers;
        }
    }
}
