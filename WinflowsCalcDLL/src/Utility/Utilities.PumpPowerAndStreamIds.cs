/*
 * Computes pump power and energy use for each RO pass, builds the list of stream IDs for the
 * active flowsheet layout, makes a copy of an RO pass with like banks merged, and fills a few
 * globals from data tables. CalculateEfficiency reads the pass's pump row, works out the pressure
 * the pump must add, and calls CalculateHP. For passes 2 and 3 it first stores the corrected feed
 * flow in FlowPass2 or FlowPass3, and CalculateHP reads those fields, so for those passes
 * CalculateHP depends on an earlier CalculateEfficiency call. The pump, stream and bank methods
 * all read the shared RODataHelper.roData array, which is indexed from 0 for pass 1.
 * CheckMultipleElement calls CopyArrayData to build its working copy before it merges banks into
 * it.
 */
using System;
using WinflowsCalcDLL;
using System.Data;
using System.Windows.Forms;
using WinflowsCalcDLL.Data;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.IO;


namespace WinflowsCalcDLL.Utility
{
    /// <summary>
    /// Winflows v1.8.2.17 methods
    /// </summary>
    public static partial class Utilities
    {
        //Winflows v1.8.2.17
        public static void CalculateEfficiency(int type, ref float efficiency, ref float hp, ref float energyConsumed)
        {
            // The pass number type is 1-based: roData[type - 1] holds the pass, and the pump row
            // is found by the same number. motorEff and vfdEff start at 96 and 97, but the pump
            // row's values always replace them below.
            float feedPress = 0;
            float motorEff = 96f;
            float vfdEff = 97f;
            float gramSolute = 0;
            float feedDensity = 0;
            float flow = 0;

            // The weight percent of solute in the pass feed comes from the stage-0 feed ions. It
            // sets both the density and the water-fraction correction.
            gramSolute = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[type - 1],0)));

            feedDensity = (float)Chemistry.DensityFromMolal(gramSolute, Globals.Temperature);
            flow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[type - 1], 0); // Winflows v1.8.2.16
            // Divides the stage-0 feed flow by the density and by the water fraction (1 −
            // wt%/100). For example, flow 100, density 1.02 and 3.5 wt% give 100 / 1.02 / 0.965 ≈
            // 101.6.
            flow = flow / feedDensity / (1 - 0.01f * gramSolute);

            // The corrected flow is kept in FlowPass2 or FlowPass3 because CalculateHP reads those
            // fields for passes 2 and 3 rather than using its own value. Pass 1 stores nothing
            // here.
            if (type == 2)
                FlowPass2 = flow;
            else if (type == 3)
                FlowPass3 = flow;
            // Pump rows are keyed by the pass number. The three efficiencies are percentages, and
            // CalculateHP divides them by 100.
            DataRow dr = WinflowsData.Pump.Rows.Find(type);
            efficiency = GetValue(dr["Efficiency"]);
            motorEff = GetValue(dr["MotorEff"]);
            vfdEff = GetValue(dr["VFDEff"]);

            // This stays 0 for pass 1, because CalculateHP derives pass 1's pressure difference
            // from that pass's own feed pressure.
            float deltaPress = 0;

            if (type == 2) //Winflows v1.8.2.16
            {
                // For pass 2, the pump head is measured against the lowest back pressure among the
                // banks of pass 1 (roData[0]).
                Double presLimits = 0;
                Double backPressMin = 0;
                int numBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);

                // The search for the minimum starts from bank 0 and compares values in external
                // pressure units. Because of that, the loop's first step compares bank 0 with
                // itself.
                backPressMin = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[0], 0), UnitHelper.PresUnit);
                for (int i = 0; i < numBanks; i++)
                {
                    presLimits = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[0], i), UnitHelper.PresUnit); ;
                    if (presLimits < backPressMin) 
                    {
                        backPressMin = presLimits;
                    }
                }
                // Converts back to internal units so the value can be subtracted from the internal
                // feed pressure read next.
                backPressMin = (float)UnitHelper.ToIntPres(GetValue(backPressMin), UnitHelper.PresUnit);
                feedPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0);
				// A two-stage flowsheet also subtracts the concentrate pressure of pass 1, stage
				// 0. For example, feed 300, minimum back pressure 20 and concentrate pressure 50
				// give 230.
				if (FlowsheetData.isTwoStage)
                    deltaPress = feedPress - Convert.ToSingle(backPressMin) - RODataHelper.GetROStageConcPress(RODataHelper.roData[0], 0);
                else
                    deltaPress = feedPress - Convert.ToSingle(backPressMin);
               
            }
            // Pass 3 follows the pass-2 steps one pass further: it takes the minimum back pressure
            // over the pass-2 banks (roData[1]) and subtracts it from the pass-3 feed pressure
            // (roData[2]). There is no two-stage term.
            if (type == 3)
            {
                Double presLimits = 0;
                Double backPressMin = 0;
                int numBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[1]);

                backPressMin = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[1], 0), UnitHelper.PresUnit);
                for (int i = 0; i < numBanks; i++)
                {
                    presLimits = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[1], i), UnitHelper.PresUnit); ;
                    if (presLimits < backPressMin)
                    {
                        backPressMin = presLimits;
                    }
                }
                backPressMin = (float)UnitHelper.ToIntPres(GetValue(backPressMin), UnitHelper.PresUnit);
                feedPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0);
                deltaPress = feedPress - Convert.ToSingle(backPressMin);
            }
            // Reset here, before CalculateHP writes it through ref.
            energyConsumed = 0;
            //convert to psi
            deltaPress = (float)UnitHelper.ToExtPres(deltaPress, 9);
            // CalculateHP receives the percentages and the head in unit code 9. It returns power
            // in the selected external unit and sets energyConsumed.
            hp = CalculateHP(type, efficiency, motorEff, vfdEff, deltaPress, ref energyConsumed);

            // The efficiency returned is the plain product of the three percentages, with no
            // scaling. For example, 80, 96 and 97 give 74496.
            efficiency = efficiency * motorEff * vfdEff;
        }

        /// <summary>
        /// Calculate HP and Energy Consumption
        /// </summary>
        //Winflows v1.8.2.17
        public static float CalculateHP(int type, float pumpEfficiency, float motorEff, float vfdEff, float deltaPressure, ref float energyConsumed)
        {
            // Power is the pressure difference times the feed flow times 100, divided by the
            // combined fractional efficiency. Energy is that power divided by the permeate flow
            // times 3600. energyConsumed is taken from hp before the external power conversion,
            // while the return value is converted.
            float fFlow = 0;
            float pFlow = 0;
            float feedPress = 0;
            float hp = 0;
            float gramSolute = 0;
            float density = 0;
            float flow = 0;

            gramSolute = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[type - 1], 0)));
            density = (float)Chemistry.DensityFromMolal(gramSolute, Globals.Temperature);
            flow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[type - 1], 0); // Winflows v1.8.2.16
            // Applies the same density and water-fraction correction as CalculateEfficiency.
            // Passes 2 and 3 replace this value below, and a type outside 1–3 keeps it in internal
            // units.
            flow = flow / density / (1 - 0.01f * gramSolute); // Winflows v1.8.2.16
            fFlow = (float)flow;
            // For pass 1 the head becomes the pass feed pressure minus the value passed in (0 when
            // the caller is CalculateEfficiency), converted with unit code 9. The flow is
            // converted with unit code 13.
            if (type == 1)
            {
                feedPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[type - 1], 0);
                deltaPressure = feedPress - deltaPressure;
                deltaPressure = (float)UnitHelper.ToExtPres(deltaPressure, 9);
                fFlow = Convert.ToSingle(UnitHelper.ToExtFlow(fFlow, 13));
            }
            else if(type==2)
            { 
                // Reads the flow cached by CalculateEfficiency. Without that earlier call, this
                // uses whatever FlowPass2 held before; the same holds for FlowPass3 below.
                fFlow = Convert.ToSingle(UnitHelper.ToExtFlow(FlowPass2, 13));
            }
            else if (type == 3)
            {
                fFlow = Convert.ToSingle(UnitHelper.ToExtFlow(FlowPass3, 13));
            }

            // The permeate flow gets the same correction, using the permeate ions. It is the
            // divisor for energy per unit of permeate.
            gramSolute = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStagePermIons(RODataHelper.roData[type - 1], 0)));
            density = (float)Chemistry.DensityFromMolal(gramSolute, Globals.Temperature);
            flow = RODataHelper.GetROPermFlow(RODataHelper.roData[type - 1]); // Winflows v1.8.2.16
            flow = flow / density / (1 - 0.01f * gramSolute); // Winflows v1.8.2.16
            pFlow = (float)flow;
            // Converts each percentage to a fraction, so 80, 96 and 97 become 0.8, 0.96 and 0.97,
            // for a combined 0.74496.
            pumpEfficiency = pumpEfficiency / 100;
            motorEff = motorEff / 100;
            vfdEff = vfdEff / 100;
            // For example, head 200, flow 50 and a combined efficiency of 0.74496 give 100 × 200 ×
            // 50 / 0.74496 ≈ 1.34 million before unit conversion.
            hp = 100.0f * deltaPressure * fFlow / (pumpEfficiency * motorEff * vfdEff);

            // This is float division. A permeate flow of 0 gives infinity, or NaN if hp is also 0,
            // rather than an exception.
            energyConsumed = hp / (pFlow * 3600);

            // Only the returned power is converted to UnitHelper.PowerUnit.
            return (float)UnitHelper.ToExtPower((double)hp, UnitHelper.PowerUnit); // Winflows v1.8.2.16
        }

        // Winflows v1.8.2.16
        /// <summary>
        /// Generate Streams ids
        /// </summary>
        //Winflows v1.8.2.17
        public static int[] FindStreams()
        {
            // Fills a 48-slot array with stream IDs, where 0 means the stream is absent. Slot
            // positions differ from layout to layout, so readers must know which layout is active.
            // Only the first layout flag that is set runs: single stage, then two pass, two stage
            // and three pass. With none set, only slots 0–5 are filled, plus slot 30 when permeate
            // recycle is on.
            int[] streams = new int[48];
            int j = 0;//counting no of streams

            streams[0] = 0;

            // Slots 1–4 hold the optional feed-side streams chosen by the feed flags. Slot 5
            // always holds 6, whatever the layout.
            streams[1] = FlowsheetData.isFeedByPass ? 1 : 0;
            streams[2] = FlowsheetData.isFeedPreDose ? 3 : 0;
            streams[3] = FlowsheetData.isFeedStripper ? 4 : 0;
            streams[4] = FlowsheetData.isFeedAfterDose ? 5 : 0;
            streams[5] = 6;
            j = 5;

            if (FlowsheetData.isSingleStage)
            {
                streams[6] = 30;// product 
                streams[7] = FlowsheetData.isProductStripper ? 31 : 0;
                streams[8] = 0;// dose locator at product dose location
                // The first DoseLocator row decides where the product dose stream goes. The value
                // 32 puts 32 in slot 8, and the value 69 puts 69 in slot 20.
                if (FlowsheetData.isProductDose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 32)
                        streams[8] = FlowsheetData.isProductDose ? 32 : 0;
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 69)
                        streams[20] = FlowsheetData.isProductDose ? 69 : 0;
                }
                streams[9] = 33;
                streams[10] = 8;
                streams[11] = 0;
                // Concentrate split stream 46 appears only when the ROData row keyed 1 has a
                // positive SplitFlow. With no ROData rows, slots 11–13 stay 0 from the array's
                // zero fill.
                if (WinflowsData.ROData.Rows.Count > 0) // Conc
                {
                    if (GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0)
                        streams[11] = 46;
                    streams[12] = 0;// dose locator for Conc Stream
                    if (FlowsheetData.isProductDose)
                    {
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 46)
                            streams[12] = 49;
                    }
                    streams[13] = 0;// Split flow
                }

                streams[14] = 0;
                // When Globals.streams.Count is more than 1, product-1 stream 55 is added. Its
                // dose streams 56 and 57 are added only when the DoseLocator rows keyed 1 and 2
                // hold 55.
                if (Globals.streams.Count > 1) //  Prod1
                {
                    streams[14] = 55;
                    if (FlowsheetData.isProduct1Dose)
                    {
                        streams[15] = 0;//dose at in Prod1
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                            streams[15] = 56;
                        j = 16;
                    }

                    if (FlowsheetData.isProductDose)
                    {
                        streams[16] = 0;// dose at product
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                            streams[16] = 57;
                        j = 17;
                    }
                }

                streams[17] = 0;
                if (FlowsheetData.isFeedByPass) // Bypass
                {
                    // With bypass and product-1 dose both on, slot 17 gets 58 whatever DoseLocator
                    // row 1 holds. The row-2 check that follows sets 59 only when that row holds
                    // 58.
                    if (FlowsheetData.isProduct1Dose)
                    {
                        streams[17] = 58; //first dose at bypass 
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 58)
                            streams[17] = 58;
                        j = 18;
                    }

                    if (FlowsheetData.isProductDose)
                    {
                        streams[18] = 0; //second dose at product
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 58)
                            streams[18] = 59;
                        j = 19;
                    }
                }

                // ERI stream 38 goes in slot 19 in the single-stage layout.
                if (FlowsheetData.isERI)//ERI
                {
                    streams[19] = 0;
                    streams[19] = 38;
                }
                j = 20;
            }
            else if (FlowsheetData.isTwoPass)
            {
                // In the two-pass layout, slots 6–17 hold the interpass and product streams. Slot
                // 9 is never written and stays 0.
                streams[6] = 9;
                streams[7] = 10;
                streams[8] = FlowsheetData.isInterStripper ? 11 : 0;

                streams[10] = FlowsheetData.isInterDose ? 13 : 0;
                streams[11] = 14;
                streams[12] = 15;

                streams[13] = 30;
                streams[14] = FlowsheetData.isProductStripper ? 31 : 0;
                streams[15] = 0;
                if (FlowsheetData.isProductDose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 32)
                        streams[15] = 32;
                }

                streams[16] = 33;
                streams[17] = 34;
                j = 17;

                streams[18] = 0;
                // Split streams 46 (pass 1) and 47 (pass 2) depend on the ROData rows keyed 1 and
                // 2. A product-dose locator of 47 then puts 52 in slot 20, and a locator of 46
                // puts 49 there.
                if (WinflowsData.ROData.Rows.Count > 0)//conc
                {
                    if (GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0)
                    {
                        streams[18] = 46;
                        j = 19;// remaining
                    }
                }

                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    if (GetValue(WinflowsData.ROData.Rows.Find(2)["SplitFlow"]) > 0)
                    {
                        streams[19] = 47;
                        j = 20;
                    }

                    streams[20] = 0;
                    if (FlowsheetData.isProductDose)
                    {
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 47)
                            streams[20] = 52;
                        else if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 46)
                            streams[20] = 49;
                        j = 21;
                    }

                    streams[21] = 0;
                }

                streams[22] = 0;
                // Product-1 streams follow the single-stage rules but use slots 22–24.
                if (Globals.streams.Count > 1)
                {
                    streams[22] = 55;
                    j = 23;
                    if (FlowsheetData.isProduct1Dose)
                    {
                        streams[23] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                            streams[23] = 56;
                        j = 24;
                    }
                    if (FlowsheetData.isProductDose)
                    {
                        streams[24] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                            streams[24] = 57;
                        j = 25;
                    }
                }

                // ERI stream 38 goes in slot 25 in the two-pass layout.
                if (FlowsheetData.isERI)//ERI
                {
                    streams[25] = 0;
                    streams[25] = 38;
                    j = 26;
                }
            }
            else if (FlowsheetData.isTwoStage)
            {
                // In the two-stage layout, slot 7 takes split stream 46 from ROData row 1, and the
                // inter-stage streams 15–19 sit in slots 8–12.
                streams[6] = 14;
                streams[7] = 0;
                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    if (GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0)
                    {
                        streams[7] = 46;
                    }
                }
                streams[8] = 15;
                streams[9] = 16;
                streams[10] = FlowsheetData.isInterStripper ? 17 : 0;
                streams[11] = FlowsheetData.isInterDose ? 18 : 0;
                streams[12] = 19;

                streams[13] = 30;
                streams[14] = 0;
                if (FlowsheetData.isProductDose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 32)
                        streams[14] = 32;
                }
                streams[15] = 33;
                streams[16] = 34;
                j = 17;
                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    if (GetValue(WinflowsData.ROData.Rows.Find(2)["SplitFlow"]) > 0)
                    {
                        streams[17] = 47;
                        j = 17;// remaining
                    }

                    streams[18] = 0;
                    if (FlowsheetData.isProductDose)
                    {
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 47)
                            streams[18] = 52;
                        else if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 46)
                            streams[18] = 49;
                        j = 19;
                    }

                    streams[19] = 0;
                    // EDI stream 53 goes in slot 19 only when the first EDILocator row holds 47.
                    if (FlowsheetData.isEDI)
                    {
                        if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                            streams[19] = 53;
                        j = 20;
                    }
                }

                streams[20] = 0;
                // Product-1 streams use slots 20–22 here, and ERI uses slot 23 below.
                if (Globals.streams.Count > 1)
                {
                    streams[20] = 55;
                    j = 21;
                    if (FlowsheetData.isProduct1Dose)
                    {
                        streams[21] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                            streams[21] = 56;
                        j = 22;
                    }
                    if (FlowsheetData.isProductDose)
                    {
                        streams[22] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                            streams[22] = 57;
                        j = 23;
                    }
                }

                if (FlowsheetData.isERI)
                {
                    streams[23] = 0;
                    streams[23] = 38;
                    j = 24;
                }
            }
            else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                // The three-pass layouts use slots 6 to 31. Slot 7 stays 0 unless pass 1 has split
                // flow.
                streams[6] = 9;
                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    if (GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0)
                    {
                        streams[7] = 46;
                    }
                }

                streams[8] = 8;
                streams[9] = FlowsheetData.isInterStripper ? 11 : 0;
                streams[10] = 0;//inter stripper dose
                streams[11] = FlowsheetData.isInterDose ? 13 : 0;
                streams[12] = 14;

                // The pre-product streams 20, 21, 15, 23 and 24 fill slots 13–17, ahead of the
                // product streams from slot 18 on.
                streams[13] = 20;
                streams[14] = FlowsheetData.isPreProductStripper ? 21 : 0;
                streams[15] = 15;
                streams[16] = FlowsheetData.isPreProductDose ? 23 : 0;
                streams[17] = 24;

                streams[18] = 25;
                streams[19] = 30;
                streams[20] = FlowsheetData.isProductStripper ? 31 : 0;
                streams[21] = 0;
                if (FlowsheetData.isProductDose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 32)
                        streams[21] = 32;
                }

                streams[22] = 33;
                streams[23] = 34;
                j = 24;

                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    // Pass-2 split stream 47 goes in slot 24. The product-dose locator chooses
                    // between 52 and 49 for slot 25, as in the other multi-pass layouts.
                    if (GetValue(WinflowsData.ROData.Rows.Find(2)["SplitFlow"]) > 0)
                    {
                        streams[24] = 47;
                        j = 25;
                    }
                    streams[25] = 0;
                    if (FlowsheetData.isProductDose)
                    {
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 47)
                            streams[25] = 52;
                        else if (Convert.ToInt32(WinflowsData.DoseLocator.Rows[0][0]) == 46)
                            streams[25] = 49;
                        j = 26;
                    }
                    
                    streams[26] = 0;
                }

                streams[27] = 0;
                // Product-1 streams 55–57 use slots 27–29 in the three-pass layouts.
                if (Globals.streams.Count > 1)
                {
                    streams[27] = 55;
                    j = 29;
                    if (FlowsheetData.isProduct1Dose)
                    {
                        streams[28] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                            streams[28] = 56;
                        j = 29;
                    }
                    if (FlowsheetData.isProductDose)
                    {
                        streams[29] = 0;
                        if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                            streams[29] = 57;
                        j = 30;
                    }
                }
                // ERI uses slot 31 here, which leaves slot 30 free for the permeate recycle
                // stream.
                if (FlowsheetData.isERI) //ERI
                {
                    streams[31] = 0;
                    streams[31] = 38;
                    j = 32;
                }
            }
            
            // This runs after every layout and writes slot 30, which no layout uses for ERI.
            if (FlowsheetData.isPermeateRecycle)
            {
                streams[30] = 54;
                j = 30;
            }
            


            // Slots that were never set stay 0 because a new int array is zero-filled. No branch
            // writes above slot 31, so slots 32–47 are always 0.
            return streams;

        }

        //Winflows v1.8.2.17
        // 1.8.2.16
        public static int[,] CheckMultipleElement(int pass, out ROData tempROData)
        {
            // Groups neighbouring banks that have the same vessel count, zero inter-stage DP on
            // both sides, equal back pressure, and no more than 8 elements in total. The pass
            // argument is a 0-based index into roData, unlike type in CalculateEfficiency.
            tempROData = new ROData(6);
            int numBanks = RODataHelper.roData[pass].numBanks;

            int elCount = 0;
            int n = 0;
            // Row k lists the 1-based bank numbers of group k in rising order, with zeros after
            // the last one. With 6 rows of 6, at most 6 groups of up to 6 banks fit.
            int[,] sameElements = new int[6, 6];
            int k = -1;
            int j = 0;

            // Bank 0 always starts group 0, and each bank not yet taken starts a new row.
            for (int i = 0; i < numBanks; i++)
            {
                k++;
                j = 0;
                elCount = 0;
                sameElements[k, j] = i + 1;
                elCount += RODataHelper.roData[pass].stage[i].numElements;
                for (int b = i + 1; b < numBanks; b++)
                {
                    if (RODataHelper.roData[pass].stage[i].numVessels == RODataHelper.roData[pass].stage[b].numVessels) 
                    {
                        if (RODataHelper.roData[pass].stage[i].interStageDP == 0 && RODataHelper.roData[pass].stage[b].interStageDP == 0 && RODataHelper.roData[pass].stage[i].backPress == RODataHelper.roData[pass].stage[b].backPress)
                        {
                            elCount += RODataHelper.roData[pass].stage[b].numElements;
                            // A bank that would push the total above 8 ends the group without
                            // joining it, and it starts the next row instead.
                            if (elCount > 8) { break; }
                            // Moving i forward inside the inner loop makes the outer loop skip
                            // banks already placed in a group. For example, vessels 4, 4, 2 and
                            // elements 4, 4, 6, with zero DP and equal back pressure, give rows
                            // [1,2] and [3].
                            i++;
                            j++;
                            sameElements[k, j] = b + 1;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            n = 0;
            for (int x = 0; x < 3; x++) // combined banks = 3
            {
                for (int y = 0; y < 3; y++)
                {
                    if (sameElements[x, y + 1] > sameElements[x, y])
                    {
                        n++;
                        break;
                    }
                }
            }

            // The copy is made before the isCombineStages check, so tempROData always holds the
            // pass data, merged or not.
            CopyArrayData(RODataHelper.roData[pass], ref tempROData);
            // When stages are not combined, the caller gets the grouping and a copy with no banks
            // merged.
            if (!Globals.isCombineStages)
                return sameElements;
            int banknum = 0;

            k = 0;
            for (; k < 6; k++)
            {
                j = 0;
                banknum = k;
                // Stops at the first empty row after row 0. Row 0 is always processed.
                if (k > 0 && sameElements[k, j] == 0)
                {
                    break;
                }
                // The group's first bank is moved into stage k so the groups sit in order.
                if (sameElements[k, 0] > k + 1)
                {
                    // For example, with rows [1,2] and [3], at k=1 the head bank 3 is greater than
                    // 2, so temporary stages 2 and 1 swap and bank 3's data moves to index 1.
                    var headStage = tempROData.stage[sameElements[k, 0] - 1];
                    tempROData.stage[sameElements[k, 0] - 1] = tempROData.stage[k];
                    tempROData.stage[k] = headStage;
                }

                j = 0;
                // Each later bank in the row is folded into stage banknum: numBanks drops by one,
                // and that bank's modules from the original pass are appended after the stage's
                // current elements.
                for (; j < 5; j++)
                {
                    if (sameElements[k, j + 1] > sameElements[k, j])
                    {
                        tempROData.numBanks--;
                        int n1 = 0;
                        int n2 = sameElements[k, j + 1] - 1;
                        // For example, a 4-element stage taking in a 4-element bank runs c from 4
                        // to 7 and copies source modules 0–3. Because groups are capped at 8
                        // elements, c stays below 8.
                        for (int x = tempROData.stage[banknum].numElements + RODataHelper.roData[pass].stage[n2].numElements, c = tempROData.stage[banknum].numElements; c < x; c++)
                        {
                            tempROData.stage[banknum].module[c].beta = RODataHelper.roData[pass].stage[n2].module[n1].beta;
                            tempROData.stage[banknum].module[c].concAlkalinity = RODataHelper.roData[pass].stage[n2].module[n1].concAlkalinity;
                            // Each ion array holds 34 values, and the values are copied into the
                            // destination module's existing array.
                            Array.Copy(RODataHelper.roData[pass].stage[n2].module[n1].concIons, tempROData.stage[banknum].module[c].concIons, 34);
                            tempROData.stage[banknum].module[c].concPH = RODataHelper.roData[pass].stage[n2].module[n1].concPH;
                            tempROData.stage[banknum].module[c].dp = RODataHelper.roData[pass].stage[n2].module[n1].dp;
                            tempROData.stage[banknum].module[c].feedAlkalinity = RODataHelper.roData[pass].stage[n2].module[n1].feedAlkalinity;
                            tempROData.stage[banknum].module[c].feedFlow = RODataHelper.roData[pass].stage[n2].module[n1].feedFlow;
                            Array.Copy(RODataHelper.roData[pass].stage[n2].module[n1].feedIons, tempROData.stage[banknum].module[c].feedIons, 34);
                            tempROData.stage[banknum].module[c].feedPH = RODataHelper.roData[pass].stage[n2].module[n1].feedPH;
                            tempROData.stage[banknum].module[c].feedPress = RODataHelper.roData[pass].stage[n2].module[n1].feedPress;
                            tempROData.stage[banknum].module[c].flux = RODataHelper.roData[pass].stage[n2].module[n1].flux;
                            tempROData.stage[banknum].module[c].moduleNum = RODataHelper.roData[pass].stage[n2].module[n1].moduleNum;
                            tempROData.stage[banknum].module[c].netPress = RODataHelper.roData[pass].stage[n2].module[n1].netPress;
                            tempROData.stage[banknum].module[c].permAlkalinity = RODataHelper.roData[pass].stage[n2].module[n1].permAlkalinity;
                            tempROData.stage[banknum].module[c].permFlow = RODataHelper.roData[pass].stage[n2].module[n1].permFlow;
                            Array.Copy(RODataHelper.roData[pass].stage[n2].module[n1].permIons, tempROData.stage[banknum].module[c].permIons, 34);
                            tempROData.stage[banknum].module[c].permPH = RODataHelper.roData[pass].stage[n2].module[n1].permPH;
                            tempROData.stage[banknum].module[c].permTDS = RODataHelper.roData[pass].stage[n2].module[n1].permTDS;
                            n1++;
                        }
                        // The stage's element count grows by the element count that tempROData
                        // holds at index n2.
                        tempROData.stage[banknum].numElements += tempROData.stage[n2].numElements;
                    }
                    else
                    {
                        // An entry that does not rise, such as the 0 after the last bank, ends the
                        // row.
                        break;
                    }
                }
            }
            return sameElements;
        }

        //Winflows v1.8.2.17
        public static void CopyArrayData(ROData source, ref ROData destination)
        {
            // Copies pass-level values, then every stage and module field, into objects the
            // destination already has. The loops run over the source's stage and module counts, so
            // the destination must have at least as many of each. Ion arrays are copied 34 values
            // at a time into the destination's own arrays.
            destination.concStreamID = source.concStreamID;
            destination.feedPress = source.feedPress;
            destination.feedStreamID = source.feedStreamID;
            destination.fluxDecline = source.fluxDecline;
            destination.numBanks = source.numBanks;
            destination.permFlow = source.permFlow;
            destination.permStreamID = source.permStreamID;
            destination.recovery = source.recovery;
            for (int i = 0; i < source.stage.Length; i++)
            {
                destination.stage[i].age = source.stage[i].age;
                destination.stage[i].aValue = source.stage[i].aValue;
                destination.stage[i].backPress = source.stage[i].backPress;
                destination.stage[i].boost = source.stage[i].boost;
                destination.stage[i].concFlow = source.stage[i].concFlow;
                Array.Copy(source.stage[i].concIons, destination.stage[i].concIons, 34);
                destination.stage[i].concPress = source.stage[i].concPress;
                destination.stage[i].dp = source.stage[i].dp;
                destination.stage[i].aValue = source.stage[i].aValue;
                destination.stage[i].bValue = source.stage[i].bValue;
                destination.stage[i].elementID = source.stage[i].elementID;
                destination.stage[i].feedFlow = source.stage[i].feedFlow;
                Array.Copy(source.stage[i].feedIons, destination.stage[i].feedIons, 34);
                destination.stage[i].feedPress = source.stage[i].feedPress;
                for (int j = 0; j < source.stage[i].module.Length; j++)
                {
                    destination.stage[i].module[j].beta = source.stage[i].module[j].beta;
                    destination.stage[i].module[j].feedAlkalinity = source.stage[i].module[j].feedAlkalinity;
                    destination.stage[i].module[j].concAlkalinity = source.stage[i].module[j].concAlkalinity;
                    destination.stage[i].module[j].permAlkalinity = source.stage[i].module[j].permAlkalinity;
                    Array.Copy(source.stage[i].module[j].concIons, destination.stage[i].module[j].concIons, 34);
                    destination.stage[i].module[j].concPH = source.stage[i].module[j].concPH;
                    destination.stage[i].module[j].dp = source.stage[i].module[j].dp;
                    destination.stage[i].module[j].feedFlow = source.stage[i].module[j].feedFlow;
                    Array.Copy(source.stage[i].module[j].feedIons, destination.stage[i].module[j].feedIons, 34);
                    destination.stage[i].module[j].feedPH = source.stage[i].module[j].feedPH;
                    destination.stage[i].module[j].feedPress = source.stage[i].module[j].feedPress;
                    destination.stage[i].module[j].flux = source.stage[i].module[j].flux;
                    destination.stage[i].module[j].netPress = source.stage[i].module[j].netPress;
                    destination.stage[i].module[j].permFlow = source.stage[i].module[j].permFlow;
                    Array.Copy(source.stage[i].module[j].permIons, destination.stage[i].module[j].permIons, 34);
                    destination.stage[i].module[j].permPH = source.stage[i].module[j].permPH;
                    destination.stage[i].module[j].permTDS = source.stage[i].module[j].permTDS;
                    destination.stage[i].module[j].moduleNum = source.stage[i].module[j].moduleNum;
                }
                destination.stage[i].numElements = source.stage[i].numElements;
                destination.stage[i].numVessels = source.stage[i].numVessels;
                destination.stage[i].permFlow = source.stage[i].permFlow;
                Array.Copy(source.stage[i].permIons, destination.stage[i].permIons, 34);
            }
        }

        //Winflows v1.8.2.17
        public static void DisplayChemicalName()
        {
            // Resets six global chemical names to "None". It then fills each one from the Dosing
            // row keyed 1 to 6 (feed pre, feed after, interpass, pre-product, product, product 1)
            // by looking up that row's ChemicalID in MasterData.Chemicals. If a Dosing row is
            // missing, its name stays "None".
            string blank = "None";

            Globals.Prod1Chem = blank;
            Globals.ProdChem = blank;
            Globals.PreProdChem = blank;
            Globals.InterPassChem = blank;
            Globals.FeedAfterChem = blank;
            Globals.FeedPreChem = blank;

            DataRow dsrow;
            dsrow = WinflowsData.Dosing.Rows.Find(1);
            if (dsrow != null)
                Globals.FeedPreChem = Convert.ToString(MasterData.Chemicals.Rows.Find(dsrow["ChemicalID"])["ChemicalName"]);

            dsrow = WinflowsData.Dosing.Rows.Find(2);
            if (dsrow != null)
                Globals.FeedAfterChem = Convert.ToString(MasterData.Chemicals.Rows.Find(dsrow["ChemicalID"])["ChemicalName"]);

            dsrow = WinflowsData.Dosing.Rows.Find(3);
            if (dsrow != null)
                Globals.InterPassChem = Convert.ToString(MasterData.Chemicals.Rows.Find(dsrow["ChemicalID"])["ChemicalName"]);

            dsrow = WinflowsData.Dosing.Rows.Find(4);
            if (dsrow != null)
                Globals.PreProdChem = Convert.ToString(MasterData.Chemicals.Rows.Find(dsrow["ChemicalID"])["ChemicalName"]);

            dsrow = WinflowsData.Dosing.Rows.Find(5);
            if (dsrow != null)
                Globals.ProdChem = Convert.ToString(MasterData.Chemicals.Rows.Find(dsrow["ChemicalID"])["ChemicalName"]);

            dsrow = WinflowsData.Dosing.Rows.Find(6);
            if (dsrow != null)
                Globals.Prod1Chem = Convert.ToString(MasterData.Chemicals.Rows.Find(dsrow["ChemicalID"])["ChemicalName"]);

        }

        //Winflows v1.8.2.17
        public static float GetBankTDS(double[] ions)
        {
            float tds = 0;

            // Converts the bank's ion array to output composition, passes 2 as the second argument
            // of CalculateTDS, and turns the result into a float with GetValue.
            tds = GetValue(CalculateTDS(StreamsHelper.GetStreamCompositionForOutput(ions), 2));
            return tds;
        }

        /// <summary>
        /// Winflows v1.8.2.17 method
        /// Update the feed stream ions from the ion library
        /// </summary>
        public static void UpdateStreamData()
        {
            // Copies the molal values of IonLibraryMolal rows keyed 1 to 34 into the feed stream's
            // ions (streams[0]), with row i + 1 going to index i. Any exception ends the copy
            // without a message, so ions written before the failure keep their new values and the
            // rest keep their old ones.
            try
            {
                double[] ions = new double[34];
                double flow = 0;
                double press = 0;
                double applyRecirculation = 0;

                for (int i = 0; i < 34; i++)
                    WinflowsData.streams[0].Ions[i] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(i + 1)["Molal"]);
            }
            catch(Exception)
            {
            }
        }
    }
}
