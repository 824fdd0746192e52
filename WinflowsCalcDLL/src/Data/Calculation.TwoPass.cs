/*
 * Runs the flow balance for a two-pass RO flowsheet in which pass 1 permeate, after stripping and
 * dosing, becomes the pass 2 feed, writing results in place into the shared WinflowsData streams
 * and tables. CalculateTwoPass seeds the fixed stream flows from CalculateTwoPassFlows, wires each
 * pass's feed, permeate and concentrate stream IDs into ROData, and prepares the RO arrays before
 * iterating. Nested do-loops then solve the recycles: an inner pass 1 loop with optional
 * energy-recovery sub-loops, a pass 2 recycle loop, and an outer total-recycle loop, each ended by
 * a Wegstein convergence check or an early break. After the loops, dosing, stripping, pressure
 * capping, EDI and mixing run in a fixed order, each reading the stream the previous step wrote.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;


using WinflowsCalcDLL.Utility;


namespace WinflowsCalcDLL.Data
{
    public partial class Calculation
    {
        /// <summary>
        /// Needs a live BackgroundWorker, since it reports progress on it and passes it to every
        /// CalcArray call. Returns nothing: results stay in WinflowsData.streams, the ROData,
        /// ROElementData and Dosing rows, DosingMassFlowRate and nPermByPassFlow. When
        /// Globals.boolBadCalc turns true the loops are left early, but every step after the outer
        /// loop still runs on whatever the streams then hold.
        /// </summary>
        public static void CalculateTwoPass(BackgroundWorker worker)
        {
            System.Diagnostics.Stopwatch stopWatch1 = new System.Diagnostics.Stopwatch();
            System.Diagnostics.Stopwatch stopWatch2 = new System.Diagnostics.Stopwatch();
            stopWatch1.Start();

            // boolResetSystem is true only until the first outer pass ends, so CalcArray gets true
            // during that pass and false afterwards. boolFirstLaunch is what ends the inner pass 1
            // loop. Recycle2Convergence ends the pass 2 loop, and Recycle1Convergence ends the ERI
            // loop.
            bool boolRecycle3Convergence = false;
            bool boolResetSystem = true;
            bool boolFirstLaunch = false;
            bool Recycle2Convergence = true;
            bool Recycle1Convergence = true;

            // recyclePelton drives the ERI loop (stream 45 against 8), recycle2Convergence the
            // pass 2 recycle (41 against 16) and recycle1Convergence the outer total-recycle loop
            // (39 against 40). recycle3Convergence2, created below, drives the pass 1 concentrate
            // recycle (39 against 7).
            Wegstein recycle1Convergence = new Wegstein();
            Wegstein recycle2Convergence = new Wegstein();
            Wegstein recycle3Convergence = new Wegstein();
            Wegstein recyclePelton = new Wegstein();

            // Progress 1 is reported before the streams are set up, 2 before the stream wiring,
            // and 4 once the RO data is initialised.
            worker.ReportProgress(1);

            //Initialize all streams
            InitStreams();

            //get the flow rates in both pass from the UI flow rate control.
            //Pass 2 represents the BWRO.
            var flowRates = CalculateTwoPassFlows();

            // Handed by reference to CalcArray. It is set to 0, or to the pump's DischargePress
            // when the matching Globals flag is on, before the pass 1 loop and before the pass 2
            // loop of each outer pass. Within those loops, whatever CalcArray writes back is
            // reused by the next call.
            float pressure = 0;

            // Receives the mass flow from every DoseStream call and is overwritten each time. So
            // each DosingMassFlowRate slot takes the value from the last DoseStream call made
            // before it is stored.
            double permDosingMassFlowRate = 0;

            worker.ReportProgress(2);

            //Specify the pass 1 data for the array of rows one = 1 at ROData table.
            WinflowsData.ROData.Rows.Find(1)["FeedStreamID"] = 6;
            // Row 1 of ROData ties pass 1 to feed 6, permeate 9 and concentrate 8. The loop below
            // mixes into 6, splits 8 and strips 9.
            WinflowsData.ROData.Rows.Find(1)["PermStreamID"] = 9;
            WinflowsData.ROData.Rows.Find(1)["ConcStreamID"] = 8;

            //Specify the pass 2 data for the array of rows two = 2 at ROData table.
            WinflowsData.ROData.Rows.Find(2)["FeedStreamID"] = 14;
            // Row 2 ties pass 2 to feed 14, permeate 30 and concentrate 15. These match the pass 2
            // loop, which mixes into 14 and splits 15.
            WinflowsData.ROData.Rows.Find(2)["PermStreamID"] = 30;
            WinflowsData.ROData.Rows.Find(2)["ConcStreamID"] = 15;

            //Set Stream flow rate values on all fixed streams.
            WinflowsData.streams[0].Flow = flowRates[0];
            // Past stream 7 the flowRates index no longer matches the stream index: stream 9 takes
            // element 10, stream 11 element 14, stream 30 element 23 and stream 34 element 32. Any
            // reordering of the array CalculateTwoPassFlows returns must be mirrored in these
            // assignments.
            WinflowsData.streams[1].Flow = flowRates[1];
            WinflowsData.streams[2].Flow = flowRates[2];
            WinflowsData.streams[3].Flow = flowRates[3];
            WinflowsData.streams[4].Flow = flowRates[4];
            WinflowsData.streams[5].Flow = flowRates[5];
            WinflowsData.streams[6].Flow = flowRates[6];
            WinflowsData.streams[7].Flow = flowRates[7];
            WinflowsData.streams[9].Flow = flowRates[10];
            WinflowsData.streams[8].Flow = flowRates[8];
            WinflowsData.streams[11].Flow = flowRates[14];
            WinflowsData.streams[13].Flow = flowRates[15];
            WinflowsData.streams[14].Flow = flowRates[16];
            WinflowsData.streams[30].Flow = flowRates[23]; //Twin
            WinflowsData.streams[31].Flow = flowRates[28]; //Product1
            WinflowsData.streams[32].Flow = flowRates[29]; //Product2
            WinflowsData.streams[33].Flow = flowRates[31]; //Product Water

            // Streams 10 and 15 to 18 get starting flows here. The splits inside the loops (8 into
            // 7 and 10, 15 into 16 and 17, 15 or 17 into 18 and 19) overwrite them on every pass.
            WinflowsData.streams[15].Flow = flowRates[18];
            WinflowsData.streams[17].Flow = flowRates[19];
            WinflowsData.streams[16].Flow = flowRates[17];
            WinflowsData.streams[10].Flow = flowRates[21];
            WinflowsData.streams[18].Flow = flowRates[20];

            // Concentrate Split feature
            WinflowsData.streams[19].Flow = flowRates[22];
            // ----------------------
            // Count OFF feature
            // ----------------------
            WinflowsData.streams[34].Flow = flowRates[32]; //Extra water

            //called when using the energy recovery system.
            if (FlowsheetData.isCF)
            {
                //Specify the global concentration flow 
                Globals.CFflowRates = flowRates;
                //Gets the concentrate flow rates per pass
                GetCFData();
            }

            // Called only after the fixed flows are written and, when isCF is set, after the CF
            // data, and before InitROData builds the global RO arrays.
            ProcessStreamsTillROFeed();

            //Initialize each array and populate Global instances of staticRO.
            RODataHelper.InitROData();

            worker.ReportProgress(4);

            //set the number of iterations to one for the total recycle
            recycle1Convergence.WegIterations = 1;

            //Used in (1) For any loop either total or just passage two.
            //Used in (2) For any loop either recycle 1 or just passage two.
            Wegstein recycle3Convergence2 = new Wegstein();

            //first time only for the feed flow rate, take the value of feed and set it for the permeat 1 flow rate.

            WinflowsData.streams[39].Flow = flowRates[7];
            // Stream 39 is the recycle guess that MixStream(5, 39, 6) adds to stream 5 to form
            // pass 1 feed 6. It starts at flowRates[7], the value stream 7 got, and at the global
            // temperature, before FirstRecycleGuess(0, 5, 39) is applied to it.
            WinflowsData.streams[39].Temperature = Globals.Temperature;

            // Total and partial
            FirstRecycleGuess(0, 5, 39);

            // With ERI, stream 45 is seeded like 39 but from flowRates[8], the value given to
            // concentrate 8. Inside the loop, 45 is overwritten by a copy of 8 and checked against
            // it.
            if (FlowsheetData.isERI)
            {
                WinflowsData.streams[45].Flow = flowRates[8];
                WinflowsData.streams[45].Temperature = Globals.Temperature;

                FirstRecycleGuess(0, 5, 45);
            }

            //For the  total recycle.
            if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
                WinflowsData.streams[39].Flow = flowRates[7] + flowRates[20];

            //Just for passage and recycle 2.
            if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
            {
                // Stream 41 is the pass 2 recycle guess, mixed with stream 13 into feed 14. It
                // starts at flowRates[17], the value stream 16 got, since the loop compares 41
                // with 16. Just above, with Recycle3 set, stream 39's flow was raised after its
                // guess to flowRates[7] + flowRates[20], e.g. 100 + 20 = 120. That matches the 7
                // plus 18 sum that later forms stream 40.
                WinflowsData.streams[41].Flow = flowRates[17];
                WinflowsData.streams[41].Temperature = Globals.Temperature;

                // Partial
                FirstRecycleGuess(1, 13, 41);
            }

            // Each outer pass solves pass 1, strips and doses its permeate, solves pass 2, then
            // forms stream 40 from streams 7 and 18 and compares it with guess 39. With Recycle3
            // at zero, the check is skipped and only one pass is made.
            do //total and permeat  recycles.
            {
                //Here we are using local variable because the mix stream four and service pump have not been initial.
                recycle3Convergence2.WegIterations = 1;

                //Pump 1 pressure.
                //Potential use of global variable.
                pressure = 0;

                if (Globals.isRO1PumpDischargePressure)
                    pressure = Utilities.GetValue(WinflowsData.Pump.Rows.Find(1)["DischargePress"]);

                // intNumBanks is filled from the first RO data entry at the end of each outer
                // pass, for the back-pressure step.
                double dMixSrm4Flow, dSrm10Flow, dPass2aFlow;
                int intNumBanks;
                // Mixes the feed and solves the pass 1 array. It then either runs the
                // energy-recovery device steps once, or iterates the pass 1 concentrate recycle
                // (Recycle) until stream 7 matches guess 39.
                do //permeat recycles.
                {
                    //Mix fourth stream		
                    StreamsHelper.MixStream(5, 39, 6);

                    // Unless the step-up function is on, the mixed feed's temperature is forced to
                    // the pass 1 temperature converted to internal units, replacing what the mix
                    // produced.
                    if (!Globals.IsStepUpFunction) WinflowsData.streams[6].Temperature = Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO1Temp, UnitHelper.TempUnit));

                    //When not interstage, zero out RO1 stage and module feed pressure.
                    if (!FlowsheetData.isInterPump)
                    {
                        // Without an interstage pump, the stage 0 and module feed pressures of the
                        // first RO data entry are cleared before every solve, so each solve begins
                        // with them at zero.
                        RODataHelper.SetROStageFeedPress(ref RODataHelper.roData[0], 0, 0);
                        RODataHelper.SetROModuleFeedPress(ref RODataHelper.roData[0], 0, 0, 0);
                    }

                    //Here is the beginning for each Pass 1 Calculation.
                    ArrayCalculation.CalcArray((0), ref boolResetSystem, ref pressure, worker);

                    // This break leaves only the inner loop. The concentrate split after the loop
                    // still runs, and the check after it then leaves the outer loop.
                    if (Globals.boolBadCalc)
                    {
                        break;
                    }

                    // With an energy-recovery device, boolFirstLaunch is set true below, so the
                    // inner loop runs once. In that case the Recycle split is applied only after
                    // the loop, not iterated against guess 39.
                    if (FlowsheetData.isERI || FlowsheetData.isTurbo || FlowsheetData.isPelton)
                    {
                        if (FlowsheetData.isERI)
                        {
                            // Repeats the copy of concentrate 8 into 45, the work exchanger
                            // calculation and the pass 1 solve until recyclePelton finds 45
                            // matching 8. A bad calculation leaves only this loop.
                            do // convergenece of heat exchanger
                            {
                                StreamsHelper.CopyStream(8, 45, false);
                                CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
                                //Here is the beginning for each Pass 1 Calculation.
                                ArrayCalculation.CalcArray((0), ref boolResetSystem, ref pressure, worker);

                                if (Globals.boolBadCalc)
                                {
                                    break;
                                }
                                Recycle1Convergence = recyclePelton.RecycleConvergence(45, 8);
                            } while (Recycle1Convergence == false);
                        }

                        //calcualte Turbocharger device
                        if (FlowsheetData.isTurbo && Globals.TurboOnStage > 1)
                        {
                            // Unlike the ERI loop there is no convergence test here. The copy,
                            // turbo calculation and pass 1 solve run MAXVALUES times, and at least
                            // once, unless a bad calculation breaks out first.
                            var turboLoopCounter = 0;
                            var turboLoopCountMax = MAXVALUES;
                            do
                            {
                                StreamsHelper.CopyStream(8, 45, false);
                                CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);

                                //Here is the beginning for each Pass 1 Calculation.
                                ArrayCalculation.CalcArray((0), ref boolResetSystem, ref pressure, worker);

                                if (Globals.boolBadCalc)
                                {
                                    break;
                                }
                                turboLoopCounter++;
                            } while (turboLoopCounter < turboLoopCountMax);

                        }
                        else if (FlowsheetData.isTurbo && Globals.TurboOnStage == 1)
                        {
                            // With the turbo on stage 1, the device is calculated once from the
                            // current pass 1 results, without re-solving the array.
                            CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                        }

                        //Calculate Pelton wheel 
                        if (FlowsheetData.isPelton)
                            CalcsHelper.CalculatePelton(WinflowsData.PeltonWheel);

                        boolFirstLaunch = true;
                    }
                    else
                    {
                        //With a recycle 3 the loop is skipped.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
                            break;

                        //There isn't a recycle 1 loop skip the while loop.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) == 0)
                            break;

                        // Reached only with Recycle non-zero and Recycle3 zero, since either other
                        // case breaks just above. Concentrate 8 is split into recycle 7 and outlet
                        // 10, and the loop repeats until recycle3Convergence2 finds 7 matching
                        // guess 39.
                        StreamsHelper.SplitStream(8, 7, 10, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]));
                        boolFirstLaunch = recycle3Convergence2.RecycleConvergence(39, 7);
                        //repeat the recycle until the convergence is achieve.
                    }

                } while (boolFirstLaunch == false);

                //Split concentrate stream.*
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0)
                    StreamsHelper.SplitStream(8, 7, 10, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]));
                else
                    StreamsHelper.SplitStream(8, 7, 10, true, 0);

                // The concentrate split just above runs on every outer pass, even after an early
                // break or the energy-recovery path; with Recycle at zero it is a zero-percent
                // split. A bad pass 1 calculation then ends the outer loop here, before any pass 2
                // work.
                if (Globals.boolBadCalc)
                {
                    break;
                }

                //Strip the concentrate from the permeate solution.				
                if (FlowsheetData.isInterStripper)
                    ChemicalTreatment.StripStream(9, 11, 2, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["CO2Concentration"]),
                        Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["H2SConcentration"]),
                        Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["NH3Concentration"]));
                else
                    ChemicalTreatment.StripStream(9, 11, 2, 0, 0, 0);

                // nPermByPassFlow is a class member, not a local. It is reset on every outer pass
                // and stays 0 unless permeate bypass 1 is on.
                nPermByPassFlow = 0;

                //by pass permeate of RO
                if (FlowsheetData.IsByPassPerm1)
                {
                    // Bypassed flow is the stripped pass 1 permeate less ROData row 1's
                    // SplitProduct, e.g. 50 − 10 = 40. That difference becomes stream 11's flow,
                    // so the pass 2 feed is built from it.
                    nPermByPassFlow = WinflowsData.streams[11].Flow;
                    nPermByPassFlow -= Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitProduct"]);

                    WinflowsData.streams[11].Flow = Utilities.GetValue(nPermByPassFlow);

                    // Copies 67 into 69 and 68 into 70 as they stand at this point. Streams 67 and
                    // 68 get their final values only near the end of the method.
                    StreamsHelper.CopyStream(67, 69, false);
                    StreamsHelper.CopyStream(68, 70, false);
                }

                //by pass permeate of RO2
                if (FlowsheetData.IsByPassPerm2)
                {
                    // Copies pass 2 permeate 30 into 68 as it stood before this outer pass, since
                    // pass 2 has not yet been solved in this pass.
                    StreamsHelper.CopyStream(30, 68, false);
                }

                //Dosing chemicals in stream permeate of RO1
                if (FlowsheetData.isInterDose)
                {
                    // Stream 11 is dosed into 13 using Dosing row 3's chemical, option and
                    // targets. The returned amount goes to AddedKGPCM, and the out mass flow goes
                    // to FlowRateKGPS and DosingMassFlowRate[2].
                    WinflowsData.Dosing.Rows.Find(3)["AddedKGPCM"] = ChemicalTreatment.DoseStream(11, 13,
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["ChemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["DosingOption"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetpH"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["TotalHardness"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetAlkalinity"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetLSI"]),
                        out permDosingMassFlowRate, 3);
                    WinflowsData.Dosing.Rows.Find(3)["FlowRateKGPS"] = permDosingMassFlowRate;
                    DosingMassFlowRate[2] = permDosingMassFlowRate;
                }
                else
                    ChemicalTreatment.DoseStream(11, 13, 0, 0, 0, 0, 0, 0, out permDosingMassFlowRate, 3);

                //This is a second loop inside of Outside loop for pass 1 or the permeat Recycle 1 and the Recycle 3 or total recycle.
                recycle2Convergence.WegIterations = 1;
                pressure = 0;

                if (Globals.isRO2PumpDischargePressure)
                {
                    pressure = Utilities.GetValue(WinflowsData.Pump.Rows.Find(2)["DischargePress"]);
                }

                // Mixes 13 with guess 41 into feed 14, solves pass 2, splits concentrate 15 into
                // recycle 16 and outlet 17, and repeats until 16 matches 41. With Recycle2 at or
                // below zero, or after a bad calculation, it exits after one solve.
                do // Recycle 2
                {
                    //This section of the code is needed for partial recycle 2 cases.
                    double mFlow = WinflowsData.streams[30].Flow;

                    StreamsHelper.MixStream(13, 41, 14);

                    double mFlow1 = WinflowsData.streams[30].Flow;

                    // As for pass 1, the feed temperature is forced to the pass 2 temperature
                    // unless the step-up function is on.
                    if (!Globals.IsStepUpFunction) WinflowsData.streams[14].Temperature = Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO2Temp, UnitHelper.TempUnit));

                    // Index 1 selects the second RO data entry. Its stage 0 feed pressure is later
                    // used as pass 1's back pressure.
                    ArrayCalculation.CalcArray((1), ref boolResetSystem, ref pressure, worker);
                    double mFlow2 = WinflowsData.streams[30].Flow;
                    if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
                        StreamsHelper.SplitStream(15, 16, 17, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]));
                    else
                        StreamsHelper.SplitStream(15, 16, 17, true, 0);


                    if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) <= 0 || Globals.boolBadCalc)
                    {
                        //Exit the Recycle 2 loop because there isn't one.
                        break;
                    }
                    Recycle2Convergence = recycle2Convergence.RecycleConvergence(41, 16);
                } while (Recycle2Convergence == false);

                dMixSrm4Flow = WinflowsData.streams[30].Flow;

                //Split stream 4 by user spec.
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
                {
                    // With total recycle, concentrate 15 (not 17) is split by Recycle3 into
                    // recycle 18 and outlet 19, and stream 18 joins stream 7 below.
                    StreamsHelper.SplitStream(15, 18, 19, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]));

                    //This is only good if the flow for Recycle 2 and 3 are in the same flow units - but there is other logic to enforce that Recycle 2 and 3 are both flow or percent.
                    if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0 & Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
                    {
                        // When both recycles are set, stream 19 is recomputed as 15 less both
                        // recycle amounts. With percentages 10 and 20 and stream 15 at 100, 100 ×
                        // (1 − 30/100) = 70; with flows, 100 − 30 = 70.
                        float mProduct = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) + Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]);
                        if (Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]))
                            WinflowsData.streams[19].Flow = WinflowsData.streams[15].Flow * (1 - mProduct / 100);
                        else
                            WinflowsData.streams[19].Flow = WinflowsData.streams[15].Flow - mProduct;

                    }

                }
                else
                    StreamsHelper.SplitStream(17, 18, 19, true, 0);


                //Blend stream flow should equal 
                //Permeat stream flow or passage 2 less Recycle 2 flow.
                dSrm10Flow = WinflowsData.streams[19].Flow;

                //Mix the partial recycle stream with the service pump.
                StreamsHelper.MixStream(7, 18, 40);
                dPass2aFlow = WinflowsData.streams[30].Flow;

                // A bad pass 2 calculation ends the outer loop here, after stream 40 has been
                // formed.
                if (Globals.boolBadCalc)
                {
                    break;
                }

                //Recycle 3 loop.
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
                    boolRecycle3Convergence = recycle1Convergence.RecycleConvergence(39, 40);
                else
                    boolRecycle3Convergence = true;

                // From here on every CalcArray call gets false, so only the first outer pass
                // solves with a reset.
                boolResetSystem = false;

                //I think this is always set based soley on atttributes of the first stage in the first bank.
                //It could probably be the set once - either for all stage or just when not isInterPump
                intNumBanks = 0;
                // Without an interstage pump, each pass 1 bank's back pressure is set to the
                // second RO entry's stage 0 feed pressure. It is set both in the RO array and in
                // ROElementData row (pass 1, bank i+1), so the next outer pass solves pass 1
                // against that pressure.
                if (!FlowsheetData.isInterPump)
                {
                    intNumBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);
                    //note: we actually store the back pressure at the element level, not stage.
                    var roStageFeedPressure = RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0);
                    for (var i = 0; i < intNumBanks; i++)
                    {
                        RODataHelper.SetROStageBackPress(ref RODataHelper.roData[0], i, roStageFeedPressure);
                        WinflowsData.ROElementData.Rows.Find(new object[] { 1, i + 1 })["BackPressure"] = roStageFeedPressure;
                    }
                }
                else
                {
                    // With an interstage pump, any pass 1 element row whose back pressure has
                    // reached the second RO entry's stage 0 feed pressure, compared in external
                    // units, is set to 0. Missing rows are skipped.
                    if (FlowsheetData.isInterPump)
                    {
                        DataRow rowElement = null;
                        intNumBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);
                        //note: we actually store the back pressure at the element level, not stage.
                        for (int j = 0; j < intNumBanks; j++)
                        {
                            rowElement = WinflowsData.ROElementData.Rows.Find(new object[] { 1, j + 1 });
                            if (rowElement != null)
                                if (UnitHelper.ToExtPres(Utilities.GetValue(rowElement["BackPressure"]), UnitHelper.PresUnit) >= UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0), UnitHelper.PresUnit))
                                    rowElement["BackPressure"] = 0;
                        }
                    }
                }
            } while (boolRecycle3Convergence == false);

            // Product 1 dosing uses Dosing row 6, and DoseLocator row 1 names the stream to dose
            // (32, 46, 47 or 67). The streams not named are copied through unchanged, except 30
            // into 32, which goes through DoseStream with zero parameters.
            if (FlowsheetData.isProduct1Dose)
            {
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 32) //pass 2, product 1
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(30, 32,
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]),
                        out permDosingMassFlowRate, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = permDosingMassFlowRate;
                }
                else
                    ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out permDosingMassFlowRate, 6);

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 46) //pass 2, product 2
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(46, 49,
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]),
                        out permDosingMassFlowRate, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = permDosingMassFlowRate;
                }
                else
                    StreamsHelper.CopyStream(46, 49, false);


                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 47) //pass 2, product 3
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(47, 52,
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]),
                        out permDosingMassFlowRate, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = permDosingMassFlowRate;
                }
                else
                    StreamsHelper.CopyStream(47, 52, false);


                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 67) //pass 2, product water
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(67, 69,
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]),
                        out permDosingMassFlowRate, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = permDosingMassFlowRate;
                }
                else
                    StreamsHelper.CopyStream(67, 69, false);

                // Stores the out value of the last DoseStream call above. That is the named
                // stream's call, or the zero-parameter 30 to 32 call when no listed stream
                // matches.
                DosingMassFlowRate[4] = permDosingMassFlowRate;
            }
            else
            {
                // Without product 1 dosing, streams 32, 49 and 52 are still produced from 30, 46
                // and 47.
                ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out permDosingMassFlowRate, 6);
                StreamsHelper.CopyStream(46, 49, false);
                StreamsHelper.CopyStream(47, 52, false);
            }

            //Strip Product 1 stream RO2
            if (FlowsheetData.isProductStripper)
            {
                // StripperLocator picks which product is stripped with Stripping row 4's CO2, H2S
                // and NH3 values: 46 strips 49 into 48, 47 strips 52 into 51, and 32 strips 32
                // into 31. The other two get zero concentrations.
                var StreamID = Convert.ToInt32(WinflowsData.StripperLocator.Rows[0][0]);
                if (StreamID == 46)
                    ChemicalTreatment.StripStream(49, 48, 4,
                        Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]),
                        Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]),
                        Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
                else
                    ChemicalTreatment.StripStream(49, 48, 4, 0, 0, 0);

                if (StreamID == 47)
                    ChemicalTreatment.StripStream(52, 51, 4,
                        Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]),
                        Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]),
                        Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
                else
                    ChemicalTreatment.StripStream(52, 51, 4, 0, 0, 0);

                if (StreamID == 32)
                    ChemicalTreatment.StripStream(32, 31, 4,
                        Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]),
                        Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]),
                        Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
                else
                    ChemicalTreatment.StripStream(32, 31, 4, 0, 0, 0);
            }
            else
            {
                ChemicalTreatment.StripStream(32, 31, 4, 0, 0, 0);
                ChemicalTreatment.StripStream(49, 48, 4, 0, 0, 0);
                ChemicalTreatment.StripStream(52, 51, 4, 0, 0, 0);
            }

            //Dosing to Product mixing feature
            if (FlowsheetData.isProductDose)
            {
                // Product dosing reads the stripped streams 31, 48 and 51 and writes back into 32,
                // 49 and 52, so it must follow the stripping block. DoseLocator row 2 picks the
                // stream, and Dosing row 5 supplies the chemical and targets.
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 32) //pass 3,4,5,9
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(31, 32,
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]),
                        out permDosingMassFlowRate, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = permDosingMassFlowRate;
                }
                else
                    ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out permDosingMassFlowRate, 5);

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 46) //pass 2P2, product 2
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(48, 49,
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]),
                        out permDosingMassFlowRate, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = permDosingMassFlowRate;
                }
                else
                    StreamsHelper.CopyStream(48, 49, false);

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 47) //pass 2P3, product 3
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(51, 52,
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]),
                        out permDosingMassFlowRate, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = permDosingMassFlowRate;
                }
                else
                    StreamsHelper.CopyStream(51, 52, false);

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 67) //pass 7, product 4
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(67, 69,
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]),
                        out permDosingMassFlowRate, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = permDosingMassFlowRate;
                }
                else
                    StreamsHelper.CopyStream(67, 69, false);

                DosingMassFlowRate[5] = permDosingMassFlowRate;
            }
            else
            {
                ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out permDosingMassFlowRate, 5);
                StreamsHelper.CopyStream(48, 49, false);
                StreamsHelper.CopyStream(51, 52, false);
            }


            // Each pass 2 element row lowers streams 32 and 30 to its BackPressure if that is
            // smaller, and each pass 1 row does the same for stream 9. Stage 1 rows set 47 (pass
            // 2) or 46 (pass 1) outright, so when several stage 1 rows exist, the last in table
            // order wins.
            foreach (DataRow row in WinflowsData.ROElementData.Rows)
            {
                //Set RO pressure limit 
                if (Convert.ToInt32(row["Pass"]) == 2)
                {

                    WinflowsData.streams[32].Pressure = Math.Min(WinflowsData.streams[32].Pressure, Utilities.GetValue(row["BackPressure"]));
                    WinflowsData.streams[30].Pressure = Math.Min(WinflowsData.streams[30].Pressure, Utilities.GetValue(row["BackPressure"]));
                    if (Convert.ToInt32(row["Stage"]) == 1)
                        WinflowsData.streams[47].Pressure = Utilities.GetValue(row["BackPressure"]);
                }

                if (Convert.ToInt32(row["Pass"]) == 1)
                {

                    WinflowsData.streams[9].Pressure = Math.Min(WinflowsData.streams[9].Pressure, Utilities.GetValue(row["BackPressure"]));
                    if (Convert.ToInt32(row["Stage"]) == 1)
                        WinflowsData.streams[46].Pressure = Utilities.GetValue(row["BackPressure"]);
                }

            }

            // EDILocator's value picks where EDI runs: 32 runs it on stream 32, 46 on 49, and 47
            // on 52. Each stream not chosen is copied downstream instead, and with EDI off all
            // three are copied.
            if (FlowsheetData.isEDI)
            {
                //EDI 1 and EDI 2
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32)
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 32);
                else
                    StreamsHelper.CopyStream(32, 44, false);

                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                    CalcsHelper.CalculateEDI(WinflowsData.EDI, 49);
                else
                    StreamsHelper.CopyStream(49, MAXVALUES, false);

                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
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

            //Calculate product mix
            StreamsHelper.MixStream(44, 1, 33); //product water
            // Stream 33 was just mixed from 44 and 1. Stream 34 is first the mix of pass 1 outlet
            // 10 and pass 2 outlet 19, and with ERI it is re-mixed below from 38 and 19.
            StreamsHelper.MixStream(10, 19, 34);
            PumpDataVerification();
            float pass1ConcFlow = WinflowsData.streams[10].Flow;
            float Recycle32ConcAreaFlow = WinflowsData.streams[19].Flow;
            //convert stream and split streams
            if (FlowsheetData.isERI)
            {
                // The ERI and turbo devices are recalculated once more on the final streams. The
                // ERI mix into 34 comes after CalculateWorkExchanger.
                CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
            }
            if (FlowsheetData.isTurbo)
            {
                CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
            }
            if (FlowsheetData.isERI)
            {
                StreamsHelper.MixStream(38, 19, 34);
            }
            //Placed this at bottom to add stream 34's pressure
            StreamsHelper.CopyStream(9, 67, false);
            // Streams 67 and 68 take streams 9 and 33 through CopyStream, then get their flows
            // replaced by ROData rows 1 and 2 SplitProduct. For example, a SplitProduct of 10
            // gives 67 a flow of 10.
            StreamsHelper.CopyStream(33, 68, false);
            WinflowsData.streams[67].Flow = Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitProduct"]);
            WinflowsData.streams[68].Flow = Utilities.GetValue(WinflowsData.ROData.Rows.Find(2)["SplitProduct"]);

            // The final blend is made only when Globals.streams has more than one entry.
            // MixFinalStream runs, then 55 is dosed into 56 with Dosing row 6 and 56 into 57 with
            // Dosing row 5. Each dosing is active only when its DoseLocator row names 55.
            if (Globals.streams.Count > 1)
            {
                MixFinalStream();

                if (FlowsheetData.isProduct1Dose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(55, 56,
                            (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]),
                            (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]),
                            out permDosingMassFlowRate, 6);
                        WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = permDosingMassFlowRate;
                    }
                    else
                        ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out permDosingMassFlowRate, 6);

                    // With the final blend, DosingMassFlowRate[5] here and [4] below are
                    // overwritten with its dosing results, replacing the values stored earlier.
                    DosingMassFlowRate[5] = permDosingMassFlowRate;
                }
                else
                    ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out permDosingMassFlowRate, 6);

                if (FlowsheetData.isProductDose)
                {
                    //Product Dosing
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(56, 57,
                            (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]),
                            (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]),
                            out permDosingMassFlowRate, 5);
                        WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = permDosingMassFlowRate;
                    }
                    else
                        ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out permDosingMassFlowRate, 5);

                    DosingMassFlowRate[4] = permDosingMassFlowRate;
                }
                else
                    ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out permDosingMassFlowRate, 5);
            }
        }

    }
}
