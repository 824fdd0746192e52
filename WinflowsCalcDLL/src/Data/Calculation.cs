/*
 * Runs one single-stage calculation of the flowsheet. Flow rates are first seeded into the shared
 * stream array and the feed is processed up to the RO feed. The RO array is then recalculated in a
 * loop until the recycle stream converges under a Wegstein object. Energy recovery devices are
 * calculated inside that loop when they are configured; otherwise the concentrate is split into
 * recycle and reject. After the loop, the permeate passes through a fixed chain of dosing,
 * stripping, back-pressure, EDI, bypass-blend and final-mix steps over numbered streams. Each step
 * that is switched off copies its input stream to its output, so the next step still finds its
 * input filled.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using WinflowsCalcDLL.Utility;
using WinflowsData = WinflowsCalcDLL.Data.WinflowsData;

namespace WinflowsCalcDLL.Data
{
    public partial class Calculation
    {
        /// <summary>
        /// Works only through the static WinflowsData streams and tables plus Globals and
        /// FlowsheetData flags, and reports progress 1, 2 and 4 through the worker; the worker must
        /// have WorkerReportsProgress enabled, or BackgroundWorker.ReportProgress throws
        /// InvalidOperationException.
        /// </summary>
        public static void CalculateSingleStage(BackgroundWorker worker)
        {
            double SaveFeedFlow = 0;
            // Ends both the outer recycle loop and the inner work-exchanger loop, so it is
            // reassigned on every pass of either loop.
            bool checkConvergence = false;
            // Passed by ref into every CalcArray call, and cleared after the first recycle
            // convergence check, so CalcArray can tell the first pass from later ones.
            bool firstTime = true;
            // One instance serves both the main recycle check (39 against 7) and the inner
            // work-exchanger check (43 against 8), so whatever state it carries between
            // RecycleConvergence calls is shared by the two loops.
            Wegstein wegstein = new Wegstein();
            Stopwatch Total = new Stopwatch();
            Stopwatch T2 = new Stopwatch();
            Total.Start();
            worker.ReportProgress(1);
            // Streams are initialised before any flow is written into them; calling this later
            // would wipe the flows assigned below.
            InitStreams();
            // Not every index maps one-to-one: entries 0 to 8 go to streams 0 to 8, while 10, 14,
            // 15, 17 and 18 go to streams 30 to 34; the other entries of the array are not read in
            // this method.
            float[] flowRates = CalculateSingleStageFlows();
            // Stays 0 unless the pump discharge pressure option is set, and is passed by ref, so
            // CalcArray can read or replace it on every call.
            float RO1Press = 0;
            double CF_adjust = 0;
            worker.ReportProgress(2);
            // Takes the discharge pressure from pump row 1 only.
            if (Globals.isRO1PumpDischargePressure)
                RO1Press = Utilities.GetValue(WinflowsData.Pump.Rows.Find(1)["DischargePress"]);
            // Wires RO unit 1 to feed stream 6, permeate stream 30 and concentrate stream 8; the
            // loop below and InitROData depend on these three IDs.
            WinflowsData.ROData.Rows.Find(1)["FeedStreamID"] = 6;
            WinflowsData.ROData.Rows.Find(1)["PermStreamID"] = 30;
            WinflowsData.ROData.Rows.Find(1)["ConcStreamID"] = 8;
            WinflowsData.streams[0].Flow = flowRates[0];
            WinflowsData.streams[1].Flow = flowRates[1];
            WinflowsData.streams[2].Flow = flowRates[2];
            WinflowsData.streams[3].Flow = flowRates[3];
            WinflowsData.streams[4].Flow = flowRates[4];
            WinflowsData.streams[5].Flow = flowRates[5];
            WinflowsData.streams[6].Flow = flowRates[6];
            WinflowsData.streams[7].Flow = flowRates[7];
            WinflowsData.streams[8].Flow = flowRates[8];
            WinflowsData.streams[30].Flow = flowRates[10];
            WinflowsData.streams[31].Flow = flowRates[14];
            WinflowsData.streams[32].Flow = flowRates[15];
            WinflowsData.streams[33].Flow = flowRates[17];
            WinflowsData.streams[34].Flow = flowRates[18];
            // In CF mode the array itself, not a copy, is stored in Globals before GetCFData runs.
            if (FlowsheetData.isCF)
            {
                Globals.CFflowRates = flowRates;
                GetCFData();
            }

            // Needs the flows assigned above, because it produces stream 5, the fresh feed that is
            // mixed into the RO feed inside the loop.
            ProcessStreamsTillROFeed();

            RODataHelper.InitROData();

            // The recycle guess stream 39 starts with the same flow as recycle stream 7
            // (flowRates[7]) at the global temperature, and FirstRecycleGuess then seeds it before
            // the first pass.
            WinflowsData.streams[39].Flow = flowRates[7];
            WinflowsData.streams[39].Temperature = Globals.Temperature;
            FirstRecycleGuess(0, 5, 39);
            worker.ReportProgress(4);
            // Resets the Wegstein iteration counter so that a run starts from iteration 1.
            wegstein.WegIterations = 1;
            do
            {
                // Every pass rebuilds RO feed 6 from fresh feed 5 and the current recycle estimate
                // 39, so a new guess written into 39 by the convergence step takes effect here.
                StreamsHelper.MixStream(5, 39, 6);
                if (FlowsheetData.isPermeateRecycle)
                {
                    // With permeate recycle coming from stage 2, the mixed feed is also copied to
                    // stream 75.
                    if (FlowsheetData.RecycleStagePermID == 2)
                    {
                        StreamsHelper.CopyStream(6, 75);
                    }
                }
                // Unless the step-up function is on, the RO feed temperature is forced to the RO1
                // temperature, converted to internal units, after mixing.
                if (!Globals.IsStepUpFunction)
                    WinflowsData.streams[6].Temperature = Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO1Temp, UnitHelper.TempUnit));

                T2.Start();

                SaveFeedFlow = WinflowsData.streams[30].Flow;
                Stopwatch sw = Stopwatch.StartNew();

                // Array pass 0 consumes feed 6 and fills permeate 30 and concentrate 8 according
                // to the IDs set above.
                ArrayCalculation.CalcArray(0, ref firstTime, ref RO1Press, worker);

                Total.Stop();
                var t2 = sw.ElapsedMilliseconds;
                SaveFeedFlow = WinflowsData.streams[30].Flow;
                T2.Stop();

                // The negated condition reduces to isERI || isTurbo || isPelton. For example, with
                // all three false the else branch runs and splits the concentrate; with only
                // isPelton true this branch runs and only the Pelton step applies.
                if (!(!FlowsheetData.isERI && !FlowsheetData.isTurbo) || FlowsheetData.isPelton)
                {
                    if (FlowsheetData.isERI)
                    {
                        // The work exchanger is recalculated from concentrate 8 through stream 43
                        // and the array is re-run. The loop leaves only when
                        // RecycleConvergence(43, 8) returns true, so the exchanger and the array
                        // agree before the outer check.
                        do
                        {
                            StreamsHelper.CopyStream(8, 43);
                            CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
                            ArrayCalculation.CalcArray(0, ref firstTime, ref RO1Press, worker);
                            checkConvergence = wegstein.RecycleConvergence(43, 8);
                        } while (!checkConvergence);
                    }

                    if (FlowsheetData.isTurbo)
                    {
                        // When the turbo is on a stage after the first, there is no convergence
                        // test: exactly MAXVALUES rounds of copy, turbo and array are run.
                        if (Globals.TurboOnStage > 1)
                        {
                            int i = 0;
                            int count = MAXVALUES;
                            do
                            {
                                StreamsHelper.CopyStream(8, 43);
                                CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                                ArrayCalculation.CalcArray(0, ref firstTime, ref RO1Press, worker);
                                i += 1;
                            } while (i < count);
                        }
                        else if (Globals.TurboOnStage == 1)
                        {
                            // When the turbo is on stage 1, it is calculated once without
                            // re-running the array.
                            CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                        }
                    }

                    if (FlowsheetData.isPelton)
                        CalcsHelper.CalculatePelton(WinflowsData.PeltonWheel);
                }

                else
                {
                    // A positive Recycle value splits concentrate 8 into recycle 7 and stream 34,
                    // as a percent or an absolute amount according to isRecyclePercent. Otherwise
                    // a split of 0 percent is requested, so recycle 7 gets nothing.
                    if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0)
                        StreamsHelper.SplitStream(8, 7, 34, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]));
                    else
                        StreamsHelper.SplitStream(8, 7, 34, true, 0);
                }

                // A bad calculation ends the loop without a convergence check, but the
                // post-processing below still runs on whatever the streams hold.
                if (Globals.boolBadCalc)
                {
                    break;
                }

                // Without recycle, one pass is enough. With recycle, the guess 39 is compared
                // against the newly computed recycle 7 until Wegstein reports convergence.
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0)
                {
                    checkConvergence = wegstein.RecycleConvergence(39, 7);
                    firstTime = false;
                }
                else
                    checkConvergence = true;

            } while (!checkConvergence);

            // Permeate is copied to 67 before the split. SplitFlow takes precedence over
            // SplitProduct; whichever value is positive becomes the flow of both 46 and 67, and
            // when both are 0 the copied flow stays.
            StreamsHelper.CopyStream(30, 67);
            if (Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0)
                WinflowsData.streams[46].Flow = WinflowsData.streams[67].Flow = Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]);
            else if (Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitProduct"]) > 0)
                WinflowsData.streams[46].Flow = WinflowsData.streams[67].Flow = Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitProduct"]);


            // Dose 6 (Dosing row 6, DoseLocator row 1) is applied at the one site the locator
            // names: 32, 46, 47, 67 or 68. At 32 an unselected site still gets a zero-chemical
            // DoseStream from 30; at the other sites an unselected one copies input to output.
            if (FlowsheetData.isProduct1Dose)
            {
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 32)
                {
                    // With DosingOption 0, stream 32 is first produced by a zero-chemical dose and
                    // isFeedPreDose is cleared, before the real dose overwrites 32 from 30 again.
                    if ((int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]) == 0)
                    {
                        FlowsheetData.isFeedPreDose = false;
                        ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out CF_adjust, 6);
                    }

                    // The DoseStream return value is stored as AddedKGPCM and its out value as
                    // FlowRateKGPS in the same dosing row; the same pattern repeats for every site
                    // below.
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(30, 32, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out CF_adjust, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = CF_adjust;

                }
                else
                    ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out CF_adjust, 6);

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(46, 49, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out CF_adjust, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = CF_adjust;
                }
                else
                    StreamsHelper.CopyStream(46, 49);

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(47, 52, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out CF_adjust, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = CF_adjust;
                }
                else
                    StreamsHelper.CopyStream(47, 52);

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 67)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(67, 69, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out CF_adjust, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = CF_adjust;
                }
                else
                    StreamsHelper.CopyStream(67, 69);
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 68)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(68, 70, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out CF_adjust, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = CF_adjust;
                }
                else
                    StreamsHelper.CopyStream(68, 70);
                // CF_adjust holds the value from the last DoseStream call in this block. For
                // example, a locator of 46 leaves the 46-to-49 value; a locator that matches no
                // site leaves the value of the zero-chemical call on 30 to 32.
                DosingMassFlowRate[5] = CF_adjust;
            }
            else
            {
                // No first product dose: 32 is still produced from 30 by a zero-chemical
                // DoseStream, and the other sites pass straight through.
                SaveFeedFlow = WinflowsData.streams[30].Flow;
                ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out CF_adjust, 6);
                SaveFeedFlow = WinflowsData.streams[30].Flow;

                SaveFeedFlow = WinflowsData.streams[32].Flow;
                StreamsHelper.CopyStream(46, 49);
                StreamsHelper.CopyStream(47, 52);
                StreamsHelper.CopyStream(67, 69);
                StreamsHelper.CopyStream(68, 70);
            }

            //prod strippers
            if (FlowsheetData.isProductStripper)
            {
                // The locator picks the one site stripped with the CO2, H2S and NH3 concentrations
                // of Stripping row 4. Every other pair (49→48, 52→51, 32→31, 69→71, 70→72) is
                // still run through StripStream with zeros, so each output stream gets written.
                int stripLoc = Convert.ToInt32(WinflowsData.StripperLocator.Rows[0][0]);
                if (stripLoc == 46)
                    ChemicalTreatment.StripStream(49, 48, 4, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
                else
                    ChemicalTreatment.StripStream(49, 48, 4, 0, 0, 0);
                if (stripLoc == 47)
                    ChemicalTreatment.StripStream(52, 51, 4, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
                else
                    ChemicalTreatment.StripStream(52, 51, 4, 0, 0, 0);
                if (stripLoc == 32)
                    ChemicalTreatment.StripStream(32, 31, 4, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
                else
                    ChemicalTreatment.StripStream(32, 31, 4, 0, 0, 0);
                if (stripLoc == 67)
                    ChemicalTreatment.StripStream(69, 71, 4, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
                else
                    ChemicalTreatment.StripStream(69, 71, 4, 0, 0, 0);
                if (stripLoc == 68)
                    ChemicalTreatment.StripStream(70, 72, 4, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
                else
                    ChemicalTreatment.StripStream(70, 72, 4, 0, 0, 0);
            }
            else
            {
                // With strippers off, all five stripping outputs are still produced with zero
                // concentrations, because the second dose reads them.
                ChemicalTreatment.StripStream(32, 31, 4, 0, 0, 0);
                ChemicalTreatment.StripStream(49, 48, 4, 0, 0, 0);
                ChemicalTreatment.StripStream(52, 51, 4, 0, 0, 0);
                ChemicalTreatment.StripStream(69, 71, 4, 0, 0, 0);
                ChemicalTreatment.StripStream(70, 72, 4, 0, 0, 0);

            }


            // Dose 5 (Dosing row 5, DoseLocator row 2) reads the stripper outputs and writes back
            // into 32, 49, 52, 69 and 70. Stream 32 therefore ends up as dose 6, then stripped,
            // then dose 5.
            if (FlowsheetData.isProductDose)
            {
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 32)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(31, 32, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out CF_adjust, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = CF_adjust;
                }
                else
                    ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out CF_adjust, 5);

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(48, 49, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out CF_adjust, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = CF_adjust;
                }
                else
                    StreamsHelper.CopyStream(48, 49);

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(51, 52, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out CF_adjust, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = CF_adjust;
                }
                else
                    StreamsHelper.CopyStream(51, 52);

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 67)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(71, 69, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out CF_adjust, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = CF_adjust;
                }
                else
                    StreamsHelper.CopyStream(71, 69);

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 68)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(72, 70, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out CF_adjust, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = CF_adjust;
                }
                else
                    StreamsHelper.CopyStream(72, 70);

                // Same rule as the first dose: the last DoseStream call that ran sets this entry.
                DosingMassFlowRate[4] = CF_adjust;
            }
            else
            {
                // With the second dose off, the stripped streams are carried back to the same
                // outputs, with a zero-chemical dose on 31 to 32.
                ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out CF_adjust, 5);
                StreamsHelper.CopyStream(48, 49);
                StreamsHelper.CopyStream(51, 52);
                StreamsHelper.CopyStream(71, 69);
                StreamsHelper.CopyStream(72, 70);
            }


            // Each pass-1 element row caps the pressure of streams 30 and 32 at its BackPressure,
            // so the lowest back pressure wins. For example, rows with 2 and 1.5 leave
            // min(original, 1.5). Stream 46 is set outright from stage-1 rows, so the last such
            // row in table order wins.
            foreach (System.Data.DataRow row in WinflowsData.ROElementData.Rows)
            {
                if (Convert.ToInt32(row["Pass"]) == 1)
                {
                    WinflowsData.streams[32].Pressure = Math.Min(WinflowsData.streams[32].Pressure, Utilities.GetValue(row["BackPressure"]));
                    WinflowsData.streams[30].Pressure = Math.Min(WinflowsData.streams[30].Pressure, Utilities.GetValue(row["BackPressure"]));
                    if (Convert.ToInt32(row["Stage"]) == 1)
                        WinflowsData.streams[46].Pressure = Utilities.GetValue(row["BackPressure"]);
                }
            }


            //EDI
            if (FlowsheetData.isEDI)
            {
                // The EDI locator picks one of three sites (32, 46 via stream 49, or 47 via stream
                // 52) for CalculateEDI; an unselected site copies to 44, to the stream at index
                // MAXVALUES, or to 53.
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32)
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 32);
                else
                    StreamsHelper.CopyStream(32, 44);

                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 49);
                else
                    StreamsHelper.CopyStream(49, MAXVALUES);

                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 52);
                else
                    StreamsHelper.CopyStream(52, 53);
            }
            else
            {
                StreamsHelper.CopyStream(32, 44);
                StreamsHelper.CopyStream(49, MAXVALUES);
                StreamsHelper.CopyStream(52, 53);
            }

            // Blends EDI-side product 44 with stream 1, whose flow came from flowRates[1], into
            // stream 33.
            StreamsHelper.MixStream(44, 1, 33);

            // With feed bypass, blended stream 33 can take dose 6 into 58 and dose 5 into 59,
            // using the same row-6 and row-5 settings and locator checks as the sites above.
            if (FlowsheetData.isFeedByPass)
            {
                if (FlowsheetData.isProduct1Dose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 58)
                    {
                        WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(33, 58, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out CF_adjust, 6);
                        WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = CF_adjust;
                    }
                    else
                        ChemicalTreatment.DoseStream(33, 58, 0, 0, 0, 0, 0, 0, out CF_adjust, 6);
                }
                else
                    ChemicalTreatment.DoseStream(33, 58, 0, 0, 0, 0, 0, 0, out CF_adjust, 6);

                // Overwrites the entry set earlier in this method with the value from the 33-to-58
                // call.
                DosingMassFlowRate[5] = CF_adjust;

                if (FlowsheetData.isProductDose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 58)
                    {
                        WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(58, 59, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out CF_adjust, 5);
                        WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = CF_adjust;
                    }
                    else
                        ChemicalTreatment.DoseStream(58, 59, 0, 0, 0, 0, 0, 0, out CF_adjust, 5);
                }

                // Takes CF_adjust from the last DoseStream in this block, which is the 33-to-58
                // call when the second dose is off.
                DosingMassFlowRate[4] = CF_adjust;
            }

            // Runs only after every product stream has been finalised.
            PumpDataVerification();

            // Work exchanger and turbo are calculated once more against the final streams, after
            // the loop and the product chain.
            if (FlowsheetData.isERI)
            {
                CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
            }
            if (FlowsheetData.isTurbo)
            {
                CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
            }
            // Stream 9 receives a copy of the final permeate 30, with the back-pressure limit
            // applied.
            StreamsHelper.CopyStream(30, 9);
            // Final mixing and the dosing at site 55 run only when Globals holds more than one
            // stream.
            if (Globals.streams.Count > 1)
            {
                MixFinalStream();

                //Product Dose
                if (FlowsheetData.isProduct1Dose)
                {

                    // Dose 6 at site 55 takes the mixed stream 55 into 56; if it is not selected,
                    // a zero-chemical call still fills 56.
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(55, 56, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out CF_adjust, 6);
                        WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = CF_adjust;
                    }
                    else
                        ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out CF_adjust, 6);

                    DosingMassFlowRate[5] = CF_adjust;
                }
                else
                    ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out CF_adjust, 6);

                if (FlowsheetData.isProductDose)
                {
                    // Dose 5 at site 55 continues from 56 into 57; if it is not selected, 57 comes
                    // from a zero-chemical call.
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(56, 57, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out CF_adjust, 5);
                        WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = CF_adjust;

                    }
                    else
                        ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out CF_adjust, 5);

                    // Overwrites any value for dose 5 set earlier in this method.
                    DosingMassFlowRate[4] = CF_adjust;
                }

            }


        }
    }
}
