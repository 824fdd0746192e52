/*
 * Works out the flows, pressures and chemistry of a three-pass RO flowsheet and writes the results
 * into the shared stream table WinflowsData.streams and the WinflowsData tables. Starting flows
 * from CalculateThreePassFeedFlows are placed on fixed stream indices. An outer loop then runs, in
 * order, pass 1, the interstage strip and dose, pass 2, the preproduct strip and dose, and pass 3.
 * Each pass repeats inside its own Wegstein loop when its concentrate recycle is set, and the
 * outer loop repeats while the Recycle3/Recycle5 return to the pass 1 feed has not converged. Once
 * the loops end, the product doses, strippers, EDI and final mixes run once, and
 * Globals.boolBadCalc ends the loops early.
 */
using System;
using System.Data;
using System.ComponentModel; // for BackgroundWorker
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL.Data
{
    public partial class Calculation
    {
        /// <summary>
        /// The worker is used only to report progress (1, 2 and 4 here) and is handed on to every
        /// CalcArray call. Results are written into WinflowsData, Globals, RODataHelper.roData,
        /// DosingMassFlowRate and nPermByPassFlow rather than returned.
        /// </summary>
        public static void CalculateThreePassFeed(BackgroundWorker worker)
        {
            // recalc is shared by three loops: the ERI work-exchanger loop, the pass 2 recycle
            // loop and the outer loop. The outer loop's exit test reads the value assigned near
            // its end.
            var recalc = false;
            // Passed by ref to every CalcArray call. It starts true and is set false at the end of
            // the first outer iteration, so later calls receive false unless CalcArray itself
            // changes it.
            var forward = true;
            // boolIter ends both the pass 1 inner loop and the pass 3 recycle loop. The
            // energy-recovery branch sets it true, so that inner loop runs only once.
            var boolIter = false;
            // Converges stream 39 against stream 40, which is the total returned to the pass 1
            // feed, in the outer loop whenever Recycle3 or Recycle5 is set.
            var someW = new Wegstein();
            var wegROFeed = new Wegstein();
            // Converges stream 41 against stream 16 inside the pass 2 loop.
            var wegRO2Feed = new Wegstein();
            // Converges stream 39 against stream 7, the pass 1 concentrate recycle, inside the
            // pass 1 loop when neither Recycle3 nor Recycle5 is set.
            var wegRO1Recycle = new Wegstein();
            // Converges stream 42 against stream 26 inside the pass 3 loop.
            var wegRO2Recycle = new Wegstein();

            worker.ReportProgress(1);
            InitStreams();

            // One out variable collects the mass flow from every DoseStream call. Each
            // DosingMassFlowRate slot therefore takes whatever the most recent DoseStream call
            // wrote, not necessarily the dose that was switched on.
            var doseMassFlowRate = 0d;

            // Calculate the flow rate for feed pass 1 and 2
            var flow = CalculateThreePassFeedFlows();

            // Feed pressure for the pass being calculated, passed by ref into CalcArray. Before
            // each pass it is reset to 0, or to that pass's pump discharge pressure when the
            // matching Globals flag is set.
            var roPress = 0f;

            worker.ReportProgress(2);

            // Wires each RO pass (ROData keys 1 to 3) to its feed, permeate and concentrate
            // streams: pass 1 uses 6/9/8, pass 2 uses 14/20/15 and pass 3 uses 24/30/25. These
            // indices must match the MixStream and SplitStream calls further down.
            WinflowsData.ROData.Rows.Find((object)1)["FeedStreamID"] = (object)6;
            WinflowsData.ROData.Rows.Find((object)1)["PermStreamID"] = (object)9;
            WinflowsData.ROData.Rows.Find((object)1)["ConcStreamID"] = (object)8;
            WinflowsData.ROData.Rows.Find((object)2)["FeedStreamID"] = (object)14;
            WinflowsData.ROData.Rows.Find((object)2)["PermStreamID"] = (object)20;
            WinflowsData.ROData.Rows.Find((object)2)["ConcStreamID"] = (object)15;
            WinflowsData.ROData.Rows.Find((object)3)["FeedStreamID"] = (object)24;
            WinflowsData.ROData.Rows.Find((object)3)["PermStreamID"] = (object)30;
            WinflowsData.ROData.Rows.Find((object)3)["ConcStreamID"] = (object)25;

            // Add the total pass feed flow rates
            WinflowsData.streams[0].Flow = flow[0];
            // The flow array is not indexed one to one with streams. For example, stream 9 takes
            // flow[10] and stream 10 takes flow[33], so check both sides when changing this
            // mapping.
            WinflowsData.streams[1].Flow = flow[1];
            WinflowsData.streams[2].Flow = flow[2];
            WinflowsData.streams[3].Flow = flow[3];
            WinflowsData.streams[4].Flow = flow[4];
            WinflowsData.streams[5].Flow = flow[5];
            WinflowsData.streams[6].Flow = flow[6];
            WinflowsData.streams[7].Flow = flow[7];
            WinflowsData.streams[9].Flow = flow[10];
            WinflowsData.streams[8].Flow = flow[8];
            WinflowsData.streams[11].Flow = flow[14];
            WinflowsData.streams[13].Flow = flow[15];
            WinflowsData.streams[14].Flow = flow[16];
            WinflowsData.streams[20].Flow = flow[20];
            WinflowsData.streams[21].Flow = flow[24];
            WinflowsData.streams[23].Flow = flow[25];
            WinflowsData.streams[15].Flow = flow[18];
            WinflowsData.streams[17].Flow = flow[34];
            WinflowsData.streams[16].Flow = flow[17];
            WinflowsData.streams[10].Flow = flow[33];
            WinflowsData.streams[18].Flow = flow[35];
            WinflowsData.streams[19].Flow = flow[36];
            WinflowsData.streams[24].Flow = flow[26];
            WinflowsData.streams[30].Flow = flow[29];
            WinflowsData.streams[25].Flow = flow[28];
            WinflowsData.streams[31].Flow = flow[30];
            WinflowsData.streams[32].Flow = flow[31];
            WinflowsData.streams[33].Flow = flow[41];
            WinflowsData.streams[26].Flow = flow[27];
            WinflowsData.streams[27].Flow = flow[38];
            WinflowsData.streams[28].Flow = flow[39];
            WinflowsData.streams[29].Flow = flow[40];
            WinflowsData.streams[34].Flow = flow[42];

            if (FlowsheetData.isCF)
            {
                // The same flow array reference is stored in Globals before GetCFData runs. This
                // happens only when the flowsheet is a CF case.
                Globals.CFflowRates = flow;
                GetCFData();
            }

            // Runs after the initial flows are on the streams and before the RO data is
            // initialised.
            ProcessStreamsTillROFeed();

            // Initialise some ro data
            RODataHelper.InitROData();

            worker.ReportProgress(4);

            // someW starts at one iteration once, for the whole run. The per-pass Wegstein objects
            // are set back to one at the start of their own loops.
            someW.WegIterations = 1;
            var wegWorkExchanger = new Wegstein();
            

            //Recycle 3 is permeate sent to the poststripper.
            WinflowsData.streams[39].Flow = flow[7];
            WinflowsData.streams[39].Temperature = Globals.Temperature;
            // The arguments follow the same pattern as the later mixes: the pass index, the stream
            // before the mix (5, 13 or 23) and the recycle stream mixed into it (39, 41 or 42).
            // This guess uses stream 39 at flow[7].
            FirstRecycleGuess(0, 5, 39);
            if (FlowsheetData.isERI)
            {
                // With ERI, stream 45 starts from the same flow and temperature guess as stream
                // 39. The work-exchanger loop below copies stream 8 into it.
                WinflowsData.streams[45].Flow = flow[7];
                WinflowsData.streams[45].Temperature = Globals.Temperature;
                FirstRecycleGuess(0, 5, 45);
            }

            // Only after the first guess is stream 39 raised to include the pass 2 and, with
            // Recycle5, the pass 3 returns. For example, flow[7]=10, flow[35]=5 and flow[39]=2
            // give 17 with Recycle5 set and 15 without.
            if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
            {
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                    WinflowsData.streams[39].Flow = flow[7] + flow[35] + flow[39];
                else
                    WinflowsData.streams[39].Flow = flow[7] + flow[35];
            }


            //Recycle 2 is concentrate sent from pass 2
            if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
            {
                // The pass 2 recycle stream 41 starts at flow[17] and is mixed with stream 13 in
                // the pass 2 loop.
                WinflowsData.streams[41].Flow = flow[17];
                WinflowsData.streams[41].Temperature = Globals.Temperature;
                FirstRecycleGuess(1, 13, 41);
            }

            // Recycle 4 is concentrate sent from pass 3
            if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0)
            {
                // The pass 3 recycle stream 42 starts at flow[27] and is mixed with stream 23 in
                // the pass 3 loop.
                WinflowsData.streams[42].Flow = flow[27];
                WinflowsData.streams[42].Temperature = Globals.Temperature;
                FirstRecycleGuess(2, 23, 42);
            }

            // Outer loop, repeated until recalc is true. It is true at once when neither Recycle3
            // nor Recycle5 is set, so in that case the body runs once.
            do
            {
                // The WegIterations count for the pass 1 recycle restarts at 1 on every outer
                // iteration.
                wegRO1Recycle.WegIterations = 1;
                roPress = 0;

                if (Globals.isRO1PumpDischargePressure)
                    roPress = Utilities.GetValue(WinflowsData.Pump.Rows.Find((object)1)["DischargePress"]);

                // Pass 1 inner loop. It ends when the recycle converges, when the energy-recovery
                // branch finishes, or by break on a bad calculation, on Recycle3/Recycle5, or when
                // Recycle is zero.
                do
                {
                    if (!FlowsheetData.isInterPump)
                    {
                        // Without an interstage pump, the pass 1 stage and module feed pressures
                        // are zeroed before every array calculation.
                        RODataHelper.SetROStageFeedPress(ref RODataHelper.roData[0], 0, 0);
                        RODataHelper.SetROModuleFeedPress(ref RODataHelper.roData[0], 0, 0, 0);
                    }

                    // Stream 6, the pass 1 feed wired above, is stream 5 plus recycle stream 39.
                    StreamsHelper.MixStream(5, 39, 6);
                    if (!Globals.IsStepUpFunction)
                        WinflowsData.streams[6].Temperature = Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO1Temp, UnitHelper.TempUnit));

                    ArrayCalculation.CalcArray(0, ref forward, ref roPress, worker);

                    // This break leaves only the inner loop. The break after the split below then
                    // leaves the outer loop.
                    if (Globals.boolBadCalc)
                        break;

                    // With energy recovery, no concentrate recycle convergence is done here. After
                    // the device calculations, boolIter is set true so the inner loop runs once.
                    if (FlowsheetData.isERI || FlowsheetData.isTurbo || FlowsheetData.isPelton)
                    {
                        if (FlowsheetData.isERI)
                        {
                            // Each pass copies the concentrate (stream 8) into stream 45,
                            // recalculates the work exchanger and then pass 1. It stops when
                            // stream 45 converges against stream 8, or on a bad calculation.
                            do
                            {
                                StreamsHelper.CopyStream(8, 45, false);
                                CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
                                ArrayCalculation.CalcArray(0, ref forward, ref roPress, worker);
                                recalc = wegWorkExchanger.RecycleConvergence(45, 8);
                                if (Globals.boolBadCalc)
                                    break;
                            } while (!recalc);
                        }

                        // When the turbo is beyond stage 1, there is no convergence test. The
                        // copy, turbo and pass 1 calculation repeat exactly MAXVALUES times, or
                        // fewer on a bad calculation.
                        if (FlowsheetData.isTurbo && Globals.TurboOnStage > 1)
                        {
                            var ml = 0;
                            var mc = MAXVALUES;
                            do
                            {
                                StreamsHelper.CopyStream(8, 45, false);
                                CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                                ArrayCalculation.CalcArray(0, ref forward, ref roPress, worker);
                                ml += 1;

                                if (Globals.boolBadCalc)
                                    break;
                            } while (ml < mc);
                        }
                        else
                            if (FlowsheetData.isTurbo && Globals.TurboOnStage == 1)
                            CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);

                        if (FlowsheetData.isPelton)
                            CalcsHelper.CalculatePelton(WinflowsData.PeltonWheel);

                        boolIter = true;
                    }
                    else
                    {
                        // Recycle3 and Recycle5 return flow to stream 39 from later passes, so
                        // stream 39 is converged by someW in the outer loop. The inner loop
                        // therefore leaves after one array calculation.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 || Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                            break;
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) == 0)
                            break;
                        // The concentrate (stream 8) is split into stream 7, the part compared
                        // with recycle stream 39, and stream 10. The amount is read as a
                        // percentage or an absolute flow according to isRecyclePercent.
                        StreamsHelper.SplitStream(8, 7, 10, System.Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]));
                        boolIter = wegRO1Recycle.RecycleConvergence(39, 7);
                    }
                } while (!boolIter);

                // The split is repeated after the loop so that streams 7 and 10 are set even when
                // the loop broke before splitting. With no Recycle, a 0 percent split is used.
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0)
                    StreamsHelper.SplitStream(8, 7, 10, System.Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]));
                else
                    StreamsHelper.SplitStream(8, 7, 10, true, 0);

                if (Globals.boolBadCalc)
                    break;

                // Do the stripper
                if (FlowsheetData.isInterStripper)
                    ChemicalTreatment.StripStream(9, 11, 2, System.Convert.ToDouble(WinflowsData.Stripping.Rows.Find((object)2)["CO2Concentration"]), System.Convert.ToDouble(WinflowsData.Stripping.Rows.Find((object)2)["H2SConcentration"]), System.Convert.ToDouble(WinflowsData.Stripping.Rows.Find((object)2)["NH3Concentration"]));
                else
                    ChemicalTreatment.StripStream(9, 11, 2, 0, 0, 0);

                // Deal with the permeate stage by pass
                nPermByPassFlow = 0;
                if (FlowsheetData.IsByPassPerm1)
                {
                    // The permeate bypass removes the pass 1 SplitProduct from stream 11. For
                    // example, a flow of 50 with SplitProduct 5 leaves 45.
                    nPermByPassFlow = WinflowsData.streams[11].Flow;
                    nPermByPassFlow -= Utilities.GetValue(WinflowsData.ROData.Rows.Find((object)1)["SplitProduct"]);
                    WinflowsData.streams[11].Flow = Utilities.GetValue(nPermByPassFlow);
                }

                // Dose in stage 2
                if (FlowsheetData.isInterDose)
                {
                    // The interstage dose uses Dosing row 3 and turns stream 11 into stream 13,
                    // the pre-mix pass 2 feed. The added dose and mass flow are written back to
                    // row 3 and DosingMassFlowRate[2].
                    WinflowsData.Dosing.Rows.Find((object)3)["AddedKGPCM"] = (object)ChemicalTreatment.DoseStream(11, 13, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)3)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)3)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)3)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)3)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)3)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)3)["targetLSI"]), out doseMassFlowRate, 3);
                    WinflowsData.Dosing.Rows.Find((object)3)["FlowRateKGPS"] = (object)doseMassFlowRate;
                    DosingMassFlowRate[2] = doseMassFlowRate;
                }
                else
                    ChemicalTreatment.DoseStream(11, 13, 0, 0, 0, 0, 0, 0, out doseMassFlowRate, 3);

                // Pass 2 uses the same pattern as pass 1, with pump 2, RO2Temp and the
                // isPreProductPump flag.
                wegRO2Feed.WegIterations = 1;
                roPress = 0;
                if (Globals.isRO2PumpDischargePressure)
                    roPress = Utilities.GetValue(WinflowsData.Pump.Rows.Find((object)2)["DischargePress"]);

                do
                {
                    if (!FlowsheetData.isPreProductPump)
                    {
                        RODataHelper.SetROStageFeedPress(ref RODataHelper.roData[1], 0, 0);
                        RODataHelper.SetROModuleFeedPress(ref RODataHelper.roData[1], 0, 0, 0);
                    }
                    // Stream 14, the pass 2 feed, is stream 13 plus recycle stream 41.
                    StreamsHelper.MixStream(13, 41, 14);
                    if (!Globals.IsStepUpFunction)
                        WinflowsData.streams[14].Temperature = Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO2Temp, UnitHelper.TempUnit));

                    ArrayCalculation.CalcArray(1, ref forward, ref roPress, worker);

                    // The pass 2 concentrate (stream 15) is split into stream 16, which is
                    // compared with recycle stream 41, and stream 17.
                    if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
                        StreamsHelper.SplitStream(15, 16, 17, System.Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]));
                    else
                        StreamsHelper.SplitStream(15, 16, 17, true, 0);

                    // With no Recycle2, the loop stops after one array calculation and stream 41
                    // is never converged.
                    if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) <= 0 || Globals.boolBadCalc)
                        break;

                    recalc = wegRO2Feed.RecycleConvergence(41, 16);
                } while (!recalc);

                if (Globals.boolBadCalc)
                    break;

                // With Recycle3, stream 15 is split again into streams 18 and 19. Stream 19 is
                // then set to what is left after both recycles. For example, stream 15 at 100 with
                // Recycle2=10 and Recycle3=20 gives 70 as a percentage, or 70 as an absolute flow.
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
                {
                    StreamsHelper.SplitStream(15, 18, 19, System.Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]));
                    if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0 || Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
                    {
                        var q = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) + Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]);
                        if (System.Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]))
                            WinflowsData.streams[19].Flow = WinflowsData.streams[15].Flow * (1 - q / 100);
                        else
                            WinflowsData.streams[19].Flow = WinflowsData.streams[15].Flow - q;
                    }
                }
                else
                    StreamsHelper.SplitStream(17, 18, 19, true, 0);

                // Do the product stripper
                if (FlowsheetData.isPreProductStripper)
                    ChemicalTreatment.StripStream(20, 21, 3, System.Convert.ToDouble(WinflowsData.Stripping.Rows.Find((object)3)["CO2Concentration"]), System.Convert.ToDouble(WinflowsData.Stripping.Rows.Find((object)3)["H2SConcentration"]), System.Convert.ToDouble(WinflowsData.Stripping.Rows.Find((object)3)["NH3Concentration"]));
                else
                    ChemicalTreatment.StripStream(20, 21, 3, 0, 0, 0);

                // Deal with the permeate stage by pass
                nPermByPassFlow = 0;
                if (FlowsheetData.IsByPassPerm2)
                {
                    // This is the same bypass as pass 1, applied to stream 21 with the pass 2
                    // SplitProduct.
                    nPermByPassFlow = WinflowsData.streams[21].Flow;
                    nPermByPassFlow -= Utilities.GetValue(WinflowsData.ROData.Rows.Find((object)2)["SplitProduct"]);
                    WinflowsData.streams[21].Flow = Utilities.GetValue(nPermByPassFlow);
                }

                // Dose in Preproduct
                if (FlowsheetData.isPreProductDose)
                {
                    // The preproduct dose uses Dosing row 4 and turns stream 21 into stream 23,
                    // the pre-mix pass 3 feed. Results go to row 4 and DosingMassFlowRate[3].
                    WinflowsData.Dosing.Rows.Find((object)4)["AddedKGPCM"] = (object)ChemicalTreatment.DoseStream(21, 23, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)4)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)4)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)4)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)4)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)4)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)4)["targetLSI"]), out doseMassFlowRate, 4);
                    WinflowsData.Dosing.Rows.Find((object)4)["FlowRateKGPS"] = (object)doseMassFlowRate;
                    DosingMassFlowRate[3] = doseMassFlowRate;
                }
                else
                    ChemicalTreatment.DoseStream(21, 23, 0, 0, 0, 0, 0, 0, out doseMassFlowRate, 4);

                // Pass 3 uses pump 3 and RO3Temp. Unlike passes 1 and 2, there is no reset of
                // stage feed pressures here.
                wegRO2Recycle.WegIterations = 1;
                roPress = 0;
                if (Globals.isRO3PumpDischargePressure)
                    roPress = Utilities.GetValue(WinflowsData.Pump.Rows.Find((object)3)["DischargePress"]);

                do
                {
                    // Stream 24, the pass 3 feed, is stream 23 plus recycle stream 42.
                    StreamsHelper.MixStream(23, 42, 24);
                    if (!Globals.IsStepUpFunction)
                        WinflowsData.streams[24].Temperature = Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO3Temp, UnitHelper.TempUnit));

                    ArrayCalculation.CalcArray(2, ref forward, ref roPress, worker);

                    // The pass 3 concentrate (stream 25) is split into stream 26, which is
                    // compared with recycle stream 42, and stream 27.
                    if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0)
                        StreamsHelper.SplitStream(25, 26, 27, System.Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]));
                    else
                        StreamsHelper.SplitStream(25, 26, 27, true, 0);

                    // With no Recycle4, the loop runs once. A bad calculation also ends it, and
                    // the outer loop checks boolBadCalc again after the mixes below.
                    if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) <= 0 || Globals.boolBadCalc)
                        break;

                    boolIter = wegRO2Recycle.RecycleConvergence(42, 26);
                } while (!boolIter);
            
                // This uses the same arithmetic as Recycle3. For example, stream 25 at 80 with
                // Recycle4=5 and Recycle5=15 percent leaves stream 29 at 80 × 0.8 = 64.
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                {
                    StreamsHelper.SplitStream(25, 28, 29, System.Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]));
                    if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0 || Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                    {
                        var tt9 = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) + Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]);
                        if (System.Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]))
                            WinflowsData.streams[29].Flow = WinflowsData.streams[25].Flow * (1 - tt9 / 100);
                        else
                            WinflowsData.streams[29].Flow = WinflowsData.streams[25].Flow - tt9;
                    }
                }
                else
                {
                    // With no Recycle5, stream 29 takes all of the pass 3 remainder flow.
                    StreamsHelper.SplitStream(27, 28, 29, true, 0);
                    WinflowsData.streams[29].Flow = WinflowsData.streams[27].Flow;
                }

                // Stream 43 collects the pass 2 (stream 18) and pass 3 (stream 28) returns. Stream
                // 40 then adds the pass 1 recycle (stream 7) to give the total that someW compares
                // with stream 39.
                StreamsHelper.MixStream(18, 28, 43);
                StreamsHelper.MixStream(7, 43, 40);

                if (Globals.boolBadCalc)
                    break;

                // Only Recycle3 or Recycle5 make the outer loop repeat. Otherwise one pass through
                // the whole chain is final.
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 || Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                    recalc = someW.RecycleConvergence(39, 40);
                else
                    recalc = true;

                // From here on, CalcArray receives false for the rest of the outer iterations.
                forward = false;

                // Clone the RO stage feed pressures to the RO back pressures
                var numOfBanks = 0;
                var thisROBarPress = 0f;

                if (!FlowsheetData.isInterPump)
                {
                    // Make the RO1 back pressure the same as the pass 2 feed pressure
                    numOfBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);
                    // Without an interstage pump, every pass 1 bank's back pressure becomes the
                    // pass 2 stage 0 feed pressure. It is set both in roData and in the
                    // ROElementData row keyed (pass 1, bank number from 1).
                    thisROBarPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[1],0);
                    for (int l = 0; l < numOfBanks; l++)
                    {
                        RODataHelper.SetROStageBackPress(ref RODataHelper.roData[0], l, thisROBarPress);
                        WinflowsData.ROElementData.Rows.Find(new object[] { 1, l + 1 })["BackPressure"] = thisROBarPress;
                    }
                }
                else
                {
                    // Must be pump in front, we need to set the back pressure if its greter than or equal compared to the feed pressure
                    if (FlowsheetData.isInterPump)
                    {
                        DataRow dRow = null;
                        // Zero any RO1 back pressure at or above the pass 2 feed pressure
                        numOfBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);
                        for (int l = 0; l < numOfBanks; l++)
                        {
                            dRow = WinflowsData.ROElementData.Rows.Find(new object[] { 1, l + 1 });
                            if (dRow != null)
                            {
                                // With an interstage pump, any pass 1 element back pressure at or
                                // above the pass 2 feed pressure is zeroed. The comparison is done
                                // in external pressure units, and rows that are not found are
                                // skipped.
                                if (UnitHelper.ToExtPres(Utilities.GetValue(dRow["BackPressure"]), UnitHelper.PresUnit) >= UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0), UnitHelper.PresUnit))
                                    dRow["BackPressure"] = 0;
                            }
                        }
                    }
                }

                if (!FlowsheetData.isPreProductPump)
                {
                    // Make the RO2 back pressure the same as the pass 3 feed pressure
                    numOfBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[1]);
                    // Without a preproduct pump, pass 2 banks take the pass 3 stage 0 feed
                    // pressure in roData.
                    thisROBarPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0);
                    for (int l = 0; l < numOfBanks; l++)
                    {
                        RODataHelper.SetROStageBackPress(ref RODataHelper.roData[1], l, thisROBarPress);
                        var qt = System.Convert.ToSingle(WinflowsData.ROElementData.Rows.Find(new object[] { 2, l + 1 })["BackPressure"]);
                        // The table keeps the larger of the new and stored values. For example, a
                        // new 1.2 against a stored 0.9 writes 1.2, while a new 0.5 against 0.9
                        // keeps 0.9.
                        if (thisROBarPress > qt)
                            WinflowsData.ROElementData.Rows.Find(new object[] { 2, l + 1 })["BackPressure"] = thisROBarPress;
                        else
                            WinflowsData.ROElementData.Rows.Find(new object[] { 2, l + 1 })["BackPressure"] = qt;
                    }
                }
                else
                {
                    // Must be pump in front, we need to set the back pressure if its greter than 
                    if (FlowsheetData.isPreProductPump)
                    {
                        DataRow dRow = null;
                        // Zero any RO2 back pressure at or above the pass 3 feed pressure
                        numOfBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[1]);
                        for (int l = 0; l < numOfBanks; l++)
                        {
                            dRow = WinflowsData.ROElementData.Rows.Find(new object[] { 2, l + 1 });
                            if (dRow != null)
                            {
                                // With a preproduct pump, any pass 2 element back pressure at or
                                // above the pass 3 feed pressure is zeroed, as for pass 1.
                                if (UnitHelper.ToExtPres(Utilities.GetValue(dRow["BackPressure"]), UnitHelper.PresUnit) >= UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0), UnitHelper.PresUnit))
                                    dRow["BackPressure"] = 0;
                            }
                        }
                    }
                }
            } while (!recalc);

            // Do the doses
            if (FlowsheetData.isProduct1Dose)
            {
                // DoseLocator row 1 picks where the Dosing row 6 chemical goes: stream 32 (from
                // stream 30), 49 (from 46) or 52 (from 47). Locations not chosen are passed
                // through with a zero dose or a copy. These steps run even after a bad-calculation
                // break.
                if (System.Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find((object)1)[0]) == 32)
                {
                    WinflowsData.Dosing.Rows.Find((object)6)["AddedKGPCM"] = (object)ChemicalTreatment.DoseStream(30, 32, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["targetLSI"]), out doseMassFlowRate, 6);
                    WinflowsData.Dosing.Rows.Find((object)6)["FlowRateKGPS"] = (object)doseMassFlowRate;
                }
                else
                    ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out doseMassFlowRate, 6);
                if (System.Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find((object)1)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find((object)6)["AddedKGPCM"] = (object)ChemicalTreatment.DoseStream(46, 49, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["targetLSI"]), out doseMassFlowRate, 6);
                    WinflowsData.Dosing.Rows.Find((object)6)["FlowRateKGPS"] = (object)doseMassFlowRate;
                }
                else
                    StreamsHelper.CopyStream(46, 49, false);
                if (System.Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find((object)1)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find((object)6)["AddedKGPCM"] = (object)ChemicalTreatment.DoseStream(47, 52, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["targetLSI"]), out doseMassFlowRate, 6);
                    WinflowsData.Dosing.Rows.Find((object)6)["FlowRateKGPS"] = (object)doseMassFlowRate;
                }
                else
                    StreamsHelper.CopyStream(47, 52, false);
                // This takes the mass flow from the last DoseStream call. With locator 46 or 47
                // that is the real dose. With 32 it is the 30 to 32 dose, and with any other value
                // it is the zero dose into 32.
                DosingMassFlowRate[5] = doseMassFlowRate;
            }
            else
            {
                ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out doseMassFlowRate, 6);
                StreamsHelper.CopyStream(46, 49, false);
                StreamsHelper.CopyStream(47, 52, false);
            }

            if (FlowsheetData.isProductStripper)
            {
                // StripperLocator picks which product stream is stripped with Stripping row 4:
                // stream 49 into 48, stream 52 into 51, or stream 32 into 31. The others are run
                // with zero concentrations.
                int stripperStream = System.Convert.ToInt32(WinflowsData.StripperLocator.Rows[0][0]);
                if (stripperStream == 46)
                {
                    ChemicalTreatment.StripStream(49, 48, 4, System.Convert.ToDouble(WinflowsData.Stripping.Rows.Find((object)4)["CO2Concentration"]), System.Convert.ToDouble(WinflowsData.Stripping.Rows.Find((object)4)["H2SConcentration"]), System.Convert.ToDouble(WinflowsData.Stripping.Rows.Find((object)4)["NH3Concentration"]));
                }
                else
                    ChemicalTreatment.StripStream(49, 48, 4, 0, 0, 0);

                if (stripperStream == 47)
                {
                    ChemicalTreatment.StripStream(52, 51, 4, System.Convert.ToDouble(WinflowsData.Stripping.Rows.Find((object)4)["CO2Concentration"]), System.Convert.ToDouble(WinflowsData.Stripping.Rows.Find((object)4)["H2SConcentration"]), System.Convert.ToDouble(WinflowsData.Stripping.Rows.Find((object)4)["NH3Concentration"]));
                }
                else
                    ChemicalTreatment.StripStream(52, 51, 4, 0, 0, 0);

                if (stripperStream == 32)
                    ChemicalTreatment.StripStream(32, 31, 4, System.Convert.ToDouble(WinflowsData.Stripping.Rows.Find((object)4)["CO2Concentration"]), System.Convert.ToDouble(WinflowsData.Stripping.Rows.Find((object)4)["H2SConcentration"]), System.Convert.ToDouble(WinflowsData.Stripping.Rows.Find((object)4)["NH3Concentration"]));
                else
                    ChemicalTreatment.StripStream(32, 31, 4, 0, 0, 0);
            }
            else
            {
                ChemicalTreatment.StripStream(32, 31, 4, 0, 0, 0);
                ChemicalTreatment.StripStream(49, 48, 4, 0, 0, 0);
                ChemicalTreatment.StripStream(52, 51, 4, 0, 0, 0);
            }

            if (FlowsheetData.isProductDose)
            {
                // The second product dose (Dosing row 5) reads the stripper outputs 31, 48 or 51
                // and writes back into 32, 49 or 52. For this reason it must run after the
                // stripper.
                if (System.Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find((object)2)[0]) == 32)
                {
                    WinflowsData.Dosing.Rows.Find((object)5)["AddedKGPCM"] = (object)ChemicalTreatment.DoseStream(31, 32, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["targetLSI"]), out doseMassFlowRate, 5);
                    WinflowsData.Dosing.Rows.Find((object)5)["FlowRateKGPS"] = (object)doseMassFlowRate;
                }
                else
                {
                    ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out doseMassFlowRate, 5);
                }

                if (System.Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find((object)2)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find((object)5)["AddedKGPCM"] = (object)ChemicalTreatment.DoseStream(48, 49, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["targetLSI"]), out doseMassFlowRate, 5);
                    WinflowsData.Dosing.Rows.Find((object)5)["FlowRateKGPS"] = (object)doseMassFlowRate;
                }
                else
                    StreamsHelper.CopyStream(48, 49, false);
                if (System.Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find((object)2)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find((object)5)["AddedKGPCM"] = (object)ChemicalTreatment.DoseStream(51, 52, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["targetLSI"]), out doseMassFlowRate, 5);
                    WinflowsData.Dosing.Rows.Find((object)5)["FlowRateKGPS"] = (object)doseMassFlowRate;
                }
                else
                    StreamsHelper.CopyStream(51, 52, false);
                // As with DosingMassFlowRate[5], the value comes from whichever DoseStream call
                // ran last.
                DosingMassFlowRate[4] = doseMassFlowRate;
            }
            else
            {
                ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out doseMassFlowRate, 5);
                StreamsHelper.CopyStream(48, 49, false);
                StreamsHelper.CopyStream(51, 52, false);
            }

            // Find out which 3rd pass element is the least pressurised and that is the pump to pass 3 delta p
            foreach (DataRow dr in WinflowsData.ROElementData.Rows)
            {
                if (System.Convert.ToInt32(dr["Pass"]) == 3)
                {
                    // Each product stream pressure is lowered to the smallest element back
                    // pressure of its pass. For example, stream 32 at 2.0 with pass 3 back
                    // pressures 1.5 and 0.8 ends at 0.8. A starting pressure of 0 stays 0.
                    WinflowsData.streams[32].Pressure = Math.Min(WinflowsData.streams[32].Pressure, Utilities.GetValue(dr["BackPressure"]));
                    WinflowsData.streams[30].Pressure = Math.Min(WinflowsData.streams[30].Pressure, Utilities.GetValue(dr["BackPressure"]));
                }
                if (System.Convert.ToInt32(dr["Pass"]) == 1)
                {
                    WinflowsData.streams[9].Pressure = Math.Min(WinflowsData.streams[9].Pressure, Utilities.GetValue(dr["BackPressure"]));
                    if (System.Convert.ToInt32(dr["Stage"]) == 1)
                        WinflowsData.streams[46].Pressure = Utilities.GetValue(dr["BackPressure"]);
                }
                if (System.Convert.ToInt32(dr["Pass"]) == 2)
                {
                    WinflowsData.streams[20].Pressure = Math.Min(WinflowsData.streams[20].Pressure, Utilities.GetValue(dr["BackPressure"]));
                    if (System.Convert.ToInt32(dr["Stage"]) == 1)
                        WinflowsData.streams[47].Pressure = Utilities.GetValue(dr["BackPressure"]);
                }
            }

            if (FlowsheetData.isEDI)
            {
                // EDILocator picks the product stream treated by EDI (32, 49 or 52). The others
                // are copied on to streams 44, MAXVALUES and 53.
                if (System.Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32)
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 32);
                else
                    StreamsHelper.CopyStream(32, 44, false);

                if (System.Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 49);
                else
                    StreamsHelper.CopyStream(49, MAXVALUES, false);

                if (System.Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 52);
                else
                    StreamsHelper.CopyStream(52, 53, false);
            }
            else
            {
                StreamsHelper.CopyStream(32, 44, false);
                StreamsHelper.CopyStream(49, MAXVALUES, false);
                StreamsHelper.CopyStream(52, 53, false);
            }

            // Stream 33 is EDI output stream 44 plus stream 1.
            StreamsHelper.MixStream(44, 1, 33);
            // Stream 43 still holds the returns mixed in the outer loop. It is cleared here and
            // refilled with streams 10 and 19.
            StreamsHelper.ZeroStream(43);
            
            StreamsHelper.MixStream(10, 19, 43);

            PumpDataVerification();

            // If we have an energy recovery, redo it here as well
            if (FlowsheetData.isERI)
            {
                // The work exchanger and turbo are calculated again after PumpDataVerification.
                CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
            }

            if (FlowsheetData.isTurbo)
            {
                CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
            }

            if (FlowsheetData.isERI)
            {
                // With ERI, stream 43 is rebuilt from streams 38 and 19 instead of streams 10 and
                // 19.
                StreamsHelper.ZeroStream(43);
                StreamsHelper.MixStream(38, 19, 43);
            }

            // Stream 34 is stream 43 plus the pass 3 remainder, stream 29.
            StreamsHelper.MixStream(43, 29, 34);

            StreamsHelper.CopyStream(21, 68, false);
            
            // Stream 68 copies the pass 2 stripped permeate (stream 21), then its flow is replaced
            // by the pass 2 SplitProduct.
            WinflowsData.streams[68].Flow = Utilities.GetValue(WinflowsData.ROData.Rows.Find((object)2)["SplitProduct"]);

            // Mixing finalstreams so streams before this doesn't skips dose and strip?
            if (Globals.streams.Count > 1)
            {
                // Only when Globals.streams holds more than one entry are the final streams mixed
                // and the chain 55 to 56 to 57 dosed. Locator value 55 selects a real dose, and
                // any other value passes the stream through with a zero dose.
                MixFinalStream();

                // Do Final Dosing
                if (FlowsheetData.isProduct1Dose)
                {
                    if (System.Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find((object)1)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find((object)6)["AddedKGPCM"] = (object)ChemicalTreatment.DoseStream(55, 56, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)6)["targetLSI"]), out doseMassFlowRate, 6);
                        WinflowsData.Dosing.Rows.Find((object)6)["FlowRateKGPS"] = (object)doseMassFlowRate;
                    }
                    else
                        ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out doseMassFlowRate, 6);
                    // This is the same slot that the product dose filled earlier. It is
                    // overwritten with the result of this final-stream DoseStream call.
                    DosingMassFlowRate[5] = doseMassFlowRate;
                }
                else
                    ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out doseMassFlowRate, 6);

                if (FlowsheetData.isProductDose)
                {
                    if (System.Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find((object)2)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find((object)5)["AddedKGPCM"] = (object)ChemicalTreatment.DoseStream(56, 57, (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["ChemicalID"]), (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["DosingOption"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["targetpH"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["TotalHardness"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["targetAlkalinity"]), Utilities.GetValue(WinflowsData.Dosing.Rows.Find((object)5)["targetLSI"]), out doseMassFlowRate, 5);
                        WinflowsData.Dosing.Rows.Find((object)5)["FlowRateKGPS"] = (object)doseMassFlowRate;
                    }
                    else
                        ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out doseMassFlowRate, 5);
                    // DosingMassFlowRate[4] is likewise overwritten by the final 56 to 57 dose
                    // result.
                    DosingMassFlowRate[4] = doseMassFlowRate;
                }
                else
                    ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out doseMassFlowRate, 5);
            }
        }
    }
}
