/*
 * Runs a steady-state balance of three RO passes in series on permeate, with concentrate recycles,
 * energy recovery options and post-treatment, by reading and writing the shared WinflowsData
 * stream array and tables. Pass 1 permeate (stream 9) is stripped and dosed into the pass 2 feed,
 * and pass 2 permeate (stream 20) goes the same way into the pass 3 feed. Concentrate splits
 * return flow to earlier feeds through recycle streams 39, 41 and 42. Nested do-loops close these
 * recycles, each with its own Wegstein instance. After the loops end, whether converged or stopped
 * by Globals.boolBadCalc, product dosing, stripping, back pressure caps, optional EDI and final
 * mixing build the product and reject streams.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;

using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL.Data
{
    public partial class Calculation
    {
        /// <summary>
        /// Returns nothing: every result lands in WinflowsData.streams and its DataTables. The
        /// worker is used for progress reports here and is also passed on to each
        /// ArrayCalculation.CalcArray call.
        /// </summary>
        public static void CalculateThreePassInter(BackgroundWorker worker)
        {
            bool convergence = false;
            // Starts true, but the pass 2 inner loop either breaks before testing it or assigns it
            // first, so this start value is never what ends the loop.
            bool convergen1 = true;
            bool convergen3 = false;
            bool convergence4 = true;
            // Left unassigned on purpose: the pass 3 loop either breaks or assigns it before the
            // while test, so the compiler's definite-assignment check is satisfied.
            bool isConverged;
            // Passed by ref to all three CalcArray calls and cleared only at the end of each outer
            // iteration, so all three passes see true during the first outer pass.
            bool isFirstOuterIteration = true;
            // Each Wegstein instance keeps the history of one recycle. This one settles 39 against
            // 40 in the outer loop, 1 settles 41 against 45, 2 settles 41 against 16, 3 settles 42
            // against 26, and 4 settles 43 against 8 for ERI.
            Wegstein wegsteinControl = new Wegstein();
            Wegstein wegsteinControl1 = new Wegstein();
            Wegstein wegsteinControl2 = new Wegstein();
            Wegstein wegsteinControl3 = new Wegstein();
            Wegstein wegsteinControl4 = new Wegstein();
            // Reports progress 1 now, then 2 once the stream flows are set, then 4 once RO data is
            // initialised.
            worker.ReportProgress(1);
            // Must run before the flow assignments below, which write into the stream objects it
            // prepares.
            InitStreams();
            // Shared out-parameter for every DoseStream call. Each call overwrites it, so each
            // DosingMassFlowRate slot reads it right after the call it belongs to.
            double dosingchemflow = 0;
            // Flow estimates used both to seed the stream flows and to build the first recycle
            // guesses.
            float[] passflows = CalculateThreePassInterFlows();
            // Reset before each pass. It stays 0 unless that pass's pump has a fixed discharge
            // pressure, and it is passed by ref so CalcArray can update it.
            float feedpress = 0;

            worker.ReportProgress(2);
            // Each ROData row, found by pass number 1 to 3, records which stream slots are its
            // feed, permeate and concentrate. Pass 1 uses 6/9/8, pass 2 uses 14/20/15 and pass 3
            // uses 24/30/25.
            WinflowsData.ROData.Rows.Find(1)["FeedStreamID"] = 6;
            WinflowsData.ROData.Rows.Find(1)["PermStreamID"] = 9;
            WinflowsData.ROData.Rows.Find(1)["ConcStreamID"] = 8;
            WinflowsData.ROData.Rows.Find(2)["FeedStreamID"] = 14;
            WinflowsData.ROData.Rows.Find(2)["PermStreamID"] = 20;
            WinflowsData.ROData.Rows.Find(2)["ConcStreamID"] = 15;
            WinflowsData.ROData.Rows.Find(3)["FeedStreamID"] = 24;
            WinflowsData.ROData.Rows.Find(3)["PermStreamID"] = 30;
            WinflowsData.ROData.Rows.Find(3)["ConcStreamID"] = 25;

            // Stream slots and passflows indices match only up to 8. After that the mapping is
            // scattered, for example stream 9 takes passflows[10] and stream 11 takes
            // passflows[14].
            WinflowsData.streams[0].Flow = passflows[0];
            WinflowsData.streams[1].Flow = passflows[1];
            WinflowsData.streams[2].Flow = passflows[2];
            WinflowsData.streams[3].Flow = passflows[3];
            WinflowsData.streams[4].Flow = passflows[4];
            WinflowsData.streams[5].Flow = passflows[5];
            WinflowsData.streams[6].Flow = passflows[6];
            WinflowsData.streams[7].Flow = passflows[7];
            WinflowsData.streams[9].Flow = passflows[10];
            WinflowsData.streams[8].Flow = passflows[8];

            WinflowsData.streams[11].Flow = passflows[14];
            WinflowsData.streams[13].Flow = passflows[15];
            WinflowsData.streams[14].Flow = passflows[16];
            WinflowsData.streams[20].Flow = passflows[20];
            WinflowsData.streams[21].Flow = passflows[24];
            WinflowsData.streams[23].Flow = passflows[25];
            WinflowsData.streams[15].Flow = passflows[18];
            WinflowsData.streams[17].Flow = passflows[34];
            WinflowsData.streams[16].Flow = passflows[17];
            WinflowsData.streams[10].Flow = passflows[33];
            WinflowsData.streams[18].Flow = passflows[35];
            WinflowsData.streams[19].Flow = passflows[36];
            WinflowsData.streams[24].Flow = passflows[26];
            WinflowsData.streams[30].Flow = passflows[29];
            WinflowsData.streams[25].Flow = passflows[28];
            WinflowsData.streams[31].Flow = passflows[30];
            WinflowsData.streams[32].Flow = passflows[31];
            WinflowsData.streams[33].Flow = passflows[41];
            WinflowsData.streams[26].Flow = passflows[27];
            WinflowsData.streams[27].Flow = passflows[38];
            WinflowsData.streams[28].Flow = passflows[39];
            WinflowsData.streams[29].Flow = passflows[40];
            WinflowsData.streams[34].Flow = passflows[42];

            if (FlowsheetData.isCF)
            {
                // Assigns the array reference, so Globals.CFflowRates and passflows are the same
                // array, not a copy.
                Globals.CFflowRates = passflows;
                GetCFData();
            }
            // Feed streams must be processed up to the RO feed before InitROData sets up the RO
            // arrays that CalcArray uses.
            ProcessStreamsTillROFeed();
            RODataHelper.InitROData();
            worker.ReportProgress(4);
            // ********************First RO Pass Recycle Calculation ******************** //
            // ******************** First Pass Overall Recycle  ******************** //
            wegsteinControl.WegIterations = 1;
            // Handles the pass 1 concentrate recycle (39 against 7). Its iteration count is reset
            // at the start of every outer iteration.
            Wegstein wegsteinControl5 = new Wegstein();
            // Seeds recycle 39 with the expected pass 1 recycle split, passflows[7], which is the
            // same value stream 7 received above.
            WinflowsData.streams[39].Flow = passflows[7];
            WinflowsData.streams[39].Temperature = Globals.Temperature;
            // The arguments pair a pass index with that pass's fresh feed stream and recycle
            // stream, matching the later MixStream(5, 39, 6).
            FirstRecycleGuess(0, 5, 39);                                // 39 is recycle stream for pass 1
            if (FlowsheetData.isERI)
            {
                // With ERI, stream 43 carries a copy of the pass 1 concentrate around the work
                // exchanger loop, so it is seeded the same way as 39.
                WinflowsData.streams[43].Flow = passflows[7];
                WinflowsData.streams[43].Temperature = Globals.Temperature;
                FirstRecycleGuess(0, 5, 43);                            // 43 is recycle stream for pass 1 ERI
            }
            if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0) //recycle 3 is with recycle one
            {
                WinflowsData.streams[39].Flow = passflows[7] + passflows[35];
            }
            // ********************Second RO Pass Recycle Prediction ******************** //
            // *******************Second Pass Overall Recycle  ******************** //
            if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
            {
                // Seeds the pass 2 own recycle with passflows[17], the flow given to stream 16.
                WinflowsData.streams[41].Flow = passflows[17];
                WinflowsData.streams[41].Temperature = Globals.Temperature;
                FirstRecycleGuess(1, 13, 41);   //pass 2
            }
            if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                WinflowsData.streams[41].Flow = passflows[17] + passflows[39];
            // *******************Third Pass Overall Recycle  ******************** //
            if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0)
            {
                // Seeds the pass 3 recycle with passflows[27], the flow given to stream 26, its
                // recycle split.
                WinflowsData.streams[42].Flow = passflows[27];
                WinflowsData.streams[42].Temperature = Globals.Temperature;
                FirstRecycleGuess(2, 23, 42);
            }

            // The outer loop ends when convergence is true. That happens after one pass if
            // Recycle3 is 0; otherwise WegsteinM must report 39 and 40 settled. A bad calculation
            // leaves the loop by break.
            do // --------------------------CALCULATIONS START-----------------------
            {
                // Restarts the iteration count of the pass 1 concentrate recycle in every outer
                // iteration.
                wegsteinControl5.WegIterations = 1;
                feedpress = 0;
                if (Globals.isRO1PumpDischargePressure)
                    feedpress = Utilities.GetValue(WinflowsData.Pump.Rows.Find(1)["DischargePress"]);
                do
                {
                    // Pass 1 feed is fresh feed 5 plus recycle 39, written into 6, the
                    // FeedStreamID set above.
                    StreamsHelper.MixStream(5, 39, 6);
                    if (!Globals.IsStepUpFunction)
                        WinflowsData.streams[6].Temperature = Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO1Temp, UnitHelper.TempUnit));
                    ArrayCalculation.CalcArray(0, ref isFirstOuterIteration, ref feedpress, worker);
                    // By De Morgan this is isERI || isTurbo || isPelton. In that branch convergen3
                    // is set true, so the pass 1 loop runs once and only the ERI loop inside
                    // iterates.
                    if (!(!FlowsheetData.isERI && !FlowsheetData.isTurbo) || FlowsheetData.isPelton)
                    {
                        //******* ERI on Pass 1Concentrate *******
                        if (FlowsheetData.isERI)
                        {
                            // Repeats the pass 1 array with the work exchanger until the copy in
                            // 43 and the freshly calculated concentrate 8 satisfy
                            // wegsteinControl4. That instance is never recreated, so it keeps its
                            // state across outer iterations.
                            do
                            {
                                StreamsHelper.CopyStream(8, 43, false);
                                CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
                                ArrayCalculation.CalcArray(0, ref isFirstOuterIteration, ref feedpress, worker);
                                convergence = wegsteinControl4.RecycleConvergence(43, 8);
                            } while (!convergence);
                        }
                        //******* TURBO ON PASS 1 Concentrate *******
                        if (FlowsheetData.isTurbo && Globals.TurboOnStage > 1)
                        {
                            // The turbo loop has no convergence test: it runs exactly MAXVALUES
                            // times, re-running the pass 1 array after each CalculateTurbo.
                            int turboIteration = 0;
                            int iMaxIterate = MAXVALUES;
                            do
                            {
                                StreamsHelper.CopyStream(8, 43, false);
                                CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                                ArrayCalculation.CalcArray(0, ref isFirstOuterIteration, ref feedpress, worker);
                                turboIteration += 1;
                            }
                            while (turboIteration < iMaxIterate);
                        }
                        else if (FlowsheetData.isTurbo && Globals.TurboOnStage == 1)
                        {
                            // With the turbo on stage 1, one CalculateTurbo call is made and the
                            // pass 1 array is not re-run.
                            CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                        }
                        if (FlowsheetData.isPelton)
                            CalcsHelper.CalculatePelton(WinflowsData.PeltonWheel);
                        convergen3 = true;
                    }
                    else
                    {
                        // With Recycle3, recycle 39 is closed by the outer loop instead, so the
                        // pass 1 loop leaves after one array calculation.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
                        {
                            break;
                        }
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) == 0)
                        {
                            // No pass 1 concentrate recycle: nothing to iterate.
                            break;
                        }
                        else
                        {
                            // Splits pass 1 concentrate 8 into recycle part 7 and remainder 10, by
                            // percent or by absolute flow as isRecyclePercent says.
                            StreamsHelper.SplitStream(8, 7, 10, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]));
                            // Keeps iterating until wegsteinControl5 accepts recycle guess 39
                            // against the newly split stream 7.
                            convergen3 = wegsteinControl5.RecycleConvergence(39, 7);
                        }
                    }
                } while (!convergen3);
                //******* SPLIT STREAM BACK TO PERMEATE PASS ONE *******
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0)
                    StreamsHelper.SplitStream(8, 7, 10, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]));
                else
                    StreamsHelper.SplitStream(8, 7, 10, true, 0);
                // Leaves the outer loop at once, but the dosing, stripping and mixing after the
                // loop still run on whatever the streams hold.
                if (Globals.boolBadCalc)
                {
                    break;
                }
                // ***** INTERPASS STRIPPING *********
                //  ** Stripping**

                if (FlowsheetData.isInterStripper)
                    ChemicalTreatment.StripStream(9, 11, 2, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["NH3Concentration"]));
                else
                    ChemicalTreatment.StripStream(9, 11, 2, 0, 0, 0);

                //********** Pass 2 Inter Pass Dosing *********
                if (FlowsheetData.isInterDose)
                {
                    // Dosing row 3 feeds slot 2 of DosingMassFlowRate. Each dosing row n below
                    // goes to slot n-1, and the last argument repeats the row number.
                    WinflowsData.Dosing.Rows.Find(3)["AddedKGPCM"] = ChemicalTreatment.DoseStream(11, 13,
                    (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["ChemicalID"]),
                    (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["DosingOption"]),
                    Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetpH"]),
                    Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["TotalHardness"]),
                    Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetAlkalinity"]),
                    Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetLSI"]),
                    out dosingchemflow, 3);
                    WinflowsData.Dosing.Rows.Find(3)["FlowRateKGPS"] = dosingchemflow;

                    DosingMassFlowRate[2] = dosingchemflow;

                }
                else
                    ChemicalTreatment.DoseStream(11, 13, 0, 0, 0, 0, 0, 0, out dosingchemflow, 3);


                // ********************Second RO Pass Recycle Prediction ******************** //
                wegsteinControl1 = new Wegstein();
                // wegsteinControl1 was recreated just above, so the Recycle5 history starts fresh
                // in every outer iteration. wegsteinControl2 and 3 only have their counts reset.
                wegsteinControl1.WegIterations = 1;
                feedpress = 0;
                if (Globals.isRO2PumpDischargePressure)
                {
                    feedpress = Utilities.GetValue(WinflowsData.Pump.Rows.Find(2)["DischargePress"]);
                }
                // Middle loop: runs pass 2 and pass 3 until recycle 41 matches 45, the sum of both
                // recycle parts returning to pass 2. It runs once when Recycle5 is 0.
                do
                {
                    wegsteinControl2.WegIterations = 1;
                    do
                    {
                        // Pass 2 feed is stream 13 plus recycle 41, written into 14, the pass 2
                        // FeedStreamID.
                        StreamsHelper.MixStream(13, 41, 14);
                        if (!Globals.IsStepUpFunction)
                            WinflowsData.streams[14].Temperature = Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO2Temp, UnitHelper.TempUnit));
                        ArrayCalculation.CalcArray(1, ref isFirstOuterIteration, ref feedpress, worker);
                        // Splits pass 2 concentrate 15 into its own recycle 16 and remainder 17.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
                            StreamsHelper.SplitStream(15, 16, 17, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]));
                        else
                            StreamsHelper.SplitStream(15, 16, 17, true, 0);
                        // With Recycle5, recycle 41 also takes the pass 3 share, so it is closed
                        // by the middle loop and the inner loop stops after one calculation.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0 || Globals.boolBadCalc)
                        {
                            break;
                        }
                        // No pass 2 own recycle. Otherwise wegsteinControl2 decides by comparing
                        // guess 41 with split 16.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) <= 0 || Globals.boolBadCalc)
                        {
                            break;
                        }
                        else
                            convergen1 = wegsteinControl2.RecycleConvergence(41, 16);
                    } while (!convergen1);
                    // Breaking here leaves the middle loop, and the check at 352 then leaves the
                    // outer loop.
                    if (Globals.boolBadCalc)
                    {
                        break;
                    }
                    //******* SPLIT PERM TO OUTPUT AND FINAL FEED PREDICTED RECYCLE *******
                    if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
                    {
                        // Splits concentrate 15 again, into 18 for pass 1 and 19 as reject. Stream
                        // 19 is then set to the concentrate left after both recycles.
                        StreamsHelper.SplitStream(15, 18, 19, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]));
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0 || Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
                        {
                            // Combined recycle amount. For example, stream 15 at 100 with Recycle2
                            // 10 and Recycle3 20 in percent mode gives 19 = 100 × (1 − 30/100) =
                            // 70. In absolute mode it gives 100 − 30 = 70 flow units.
                            float tempco = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) + Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]);
                            if (Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]))
                                WinflowsData.streams[19].Flow = WinflowsData.streams[15].Flow * (1 - tempco / 100);
                            else
                                WinflowsData.streams[19].Flow = WinflowsData.streams[15].Flow - tempco;
                        }
                    }
                    else
                        StreamsHelper.SplitStream(17, 18, 19, true, 0);

                    // ***** PREPASS THREE STRIPPING *********
                    //  ** Stripping **
                    if (FlowsheetData.isPreProductStripper)
                        ChemicalTreatment.StripStream(20, 21, 3, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(3)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(3)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(3)["NH3Concentration"]));
                    else
                        ChemicalTreatment.StripStream(20, 21, 3, 0, 0, 0);

                    //** Dosing**
                    if (FlowsheetData.isPreProductDose)
                    {
                        // Doses 21 into 23, the pass 3 fresh feed, using Dosing row 4.
                        WinflowsData.Dosing.Rows.Find(4)["AddedKGPCM"] = ChemicalTreatment.DoseStream(21, 23,
                            (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["ChemicalID"]),
                            (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["DosingOption"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["targetpH"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["TotalHardness"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["targetAlkalinity"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(4)["targetLSI"]),
                            out dosingchemflow, 4);
                        WinflowsData.Dosing.Rows.Find(4)["FlowRateKGPS"] = dosingchemflow;

                        DosingMassFlowRate[3] = dosingchemflow;

                    }
                    else
                        ChemicalTreatment.DoseStream(21, 23, 0, 0, 0, 0, 0, 0, out dosingchemflow, 4);

                    // *******************Third RO Pass Recycle Prediction ******************** 
                    wegsteinControl3.WegIterations = 1;
                    feedpress = 0;
                    if (Globals.isRO3PumpDischargePressure)
                    {
                        // Discharge pressure is read from Pump row 3, the pass 3 pump.
                        feedpress = Utilities.GetValue(WinflowsData.Pump.Rows.Find(3)["DischargePress"]);
                    }
                    do
                    {
                        // Pass 3 feed is 23 plus recycle 42, written into 24, the pass 3
                        // FeedStreamID.
                        StreamsHelper.MixStream(23, 42, 24);
                        if (!Globals.IsStepUpFunction)
                            WinflowsData.streams[24].Temperature = Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO3Temp, UnitHelper.TempUnit));
                        ArrayCalculation.CalcArray(2, ref isFirstOuterIteration, ref feedpress, worker);
                        // Splits pass 3 concentrate 25 into recycle 26 and remainder 27.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0)
                            StreamsHelper.SplitStream(25, 26, 27, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]));
                        else
                            StreamsHelper.SplitStream(25, 26, 27, true, 0);
                        // Without Recycle4 one pass is enough. A bad calculation also stops here,
                        // but the middle loop only checks it after finishing.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) <= 0 || Globals.boolBadCalc)
                        {
                            break;
                        }
                        else
                            isConverged = wegsteinControl3.RecycleConvergence(42, 26);
                    } while (!isConverged);
                    //******* SPLIT PERM TO OUTPUT AND FINAL FEED PREDICTED RECYCLE *******
                    if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                    {
                        // Splits concentrate 25 into 28, which returns to pass 2, and 29, the pass
                        // 3 reject.
                        StreamsHelper.SplitStream(25, 28, 29, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]));
                        // This is the same remainder correction as for pass 2, applied to stream
                        // 29. It needs both Recycle4 and Recycle5 to be set, and it scales the
                        // pass 3 concentrate, stream 25.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0 && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                        {
                            // For example, with stream 25 at 80, Recycle4 15 and Recycle5 5,
                            // percent mode gives 80 × 0.8 = 64 and absolute mode gives 80 − 20 =
                            // 60.
                            float tempco = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) + Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]);
                            if (Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]))
                                WinflowsData.streams[29].Flow = WinflowsData.streams[25].Flow * (1 - tempco / 100);
                            else
                                WinflowsData.streams[29].Flow = WinflowsData.streams[25].Flow - tempco;
                        }
                    }
                    else
                        StreamsHelper.SplitStream(27, 28, 29, true, 0);
                    // Builds 45 as pass 3 return 28 plus pass 2 own recycle 16. This is the
                    // calculated value that guess 41 must match.
                    StreamsHelper.MixStream(28, 16, 45);

                    if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                        convergence = wegsteinControl1.RecycleConvergence(41, 45);
                    else
                        convergence = true;
                } while (!convergence);
                //******* MIX PASS TWO PERMEATE TO PASS ONE CONCENTRATE ******* 
                StreamsHelper.MixStream(18, 7, 40);

                if (Globals.boolBadCalc)
                {
                    break;
                }
                // Only Recycle3 keeps the outer loop going, and WegsteinM decides when 39 and 40
                // agree.
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0)
                    convergence = wegsteinControl.WegsteinM(39, 40);
                else
                    convergence = true;
                // From here on CalcArray runs with the back pressures set below, not as a first
                // iteration.
                isFirstOuterIteration = false;
                int iBanks = 0;
                // Without an interpass pump, every pass 1 bank is given the pass 2 stage-0 feed
                // pressure as back pressure. This is written both to the roData struct and to the
                // ROElementData row keyed by (pass, bank).
                if (!FlowsheetData.isInterPump)
                {
                    //******SET FEED TO PRE-PRODUCT PASS 2 STAGE ONE BANK ONE FOR AUTO BACKPRESSURE
                    iBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);
                    // Read after pass 2 has been calculated in this iteration, so the next outer
                    // iteration uses the updated value.
                    float ropress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0);

                    for (int i = 0; i < iBanks; i++)
                    {
                        RODataHelper.SetROStageBackPress(ref RODataHelper.roData[0], i, ropress);
                        WinflowsData.ROElementData.Rows.Find(new object[] { 1, i + 1 })["BackPressure"] = ropress;
                    }
                }
                else
                {
                    if (FlowsheetData.isInterPump)
                    {
                        DataRow dr = null;
                        iBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);
                        for (int j = 0; j < iBanks; j++)
                        {
                            // The (pass, bank) key may have no row, hence the null check.
                            dr = WinflowsData.ROElementData.Rows.Find(new object[] { 1, j + 1 });     //Pass1;
                            if (dr != null)
                                if (UnitHelper.ToExtPres(Utilities.GetValue(dr["BackPressure"]), UnitHelper.PresUnit) >= UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0), UnitHelper.PresUnit))
                                    dr["BackPressure"] = 0;
                        }
                    }
                }
                // The same back pressure rule applied one pass later: pass 2 banks are set from,
                // or checked against, the pass 3 stage-0 feed pressure.
                if (!FlowsheetData.isPreProductPump)
                {
                    //******SET INTERPASS PASS 2 STAGE ONE BANK ONE FOR AUTO BACKPRESSURE
                    iBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[1]);
                    float ropress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0);

                    for (int i = 0; i < iBanks; i++)
                    {
                        RODataHelper.SetROStageBackPress(ref RODataHelper.roData[1], i, ropress);
                        WinflowsData.ROElementData.Rows.Find(new object[] { 2, i + 1 })["BackPressure"] = ropress;
                    }
                }
                else
                {
                    if (FlowsheetData.isPreProductPump)
                    {
                        DataRow dr = null;
                        iBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[1]);
                        for (int j = 0; j < iBanks; j++)
                        {
                            dr = WinflowsData.ROElementData.Rows.Find(new object[] { 2, j + 1 });       //Pass2;
                            if (dr != null)
                                if (UnitHelper.ToExtPres(Utilities.GetValue(dr["BackPressure"]), UnitHelper.PresUnit) >= UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0), UnitHelper.PresUnit))
                                    dr["BackPressure"] = 0;
                        }
                    }
                }
            } while (!convergence);
            //**************** DOSING SECTION ***********************

            if (FlowsheetData.isProduct1Dose)
            {
                // The DoseLocator row 1 value chooses where the product 1 dose goes: 32, 46 or 47.
                // Unselected places get a zero dose or a plain copy, so 32, 49 and 52 are always
                // written.
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 32)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(30, 32,
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]),
                        out dosingchemflow, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dosingchemflow;
                }
                else
                    ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out dosingchemflow, 6);
                // Stream 46 is dosed into 49 only at locator 46. Otherwise 49 is a straight copy.
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(46, 49,
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]),
                        out dosingchemflow, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dosingchemflow;
                }
                else
                    StreamsHelper.CopyStream(46, 49, false);
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(47, 52,
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]),
                        out dosingchemflow, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dosingchemflow;
                }
                else
                    StreamsHelper.CopyStream(47, 52, false);
                // Holds the flow from the last DoseStream call above. That is the located dose for
                // locator 32, 46 or 47, and otherwise the zero dose on 30.
                DosingMassFlowRate[5] = dosingchemflow;
            }
            else
            {
                ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out dosingchemflow, 6);
                StreamsHelper.CopyStream(46, 49, false);
                StreamsHelper.CopyStream(47, 52, false);
            }
            int streamID;
            // ***** PRODUCT \ INTERPASS STRIPPING *********
            if (FlowsheetData.isProductStripper)
            {
                // StripperLocator picks one place for the Stripping row 4 concentrations. The
                // other two places are stripped with zeros so that 48, 51 and 31 are still
                // produced.
                streamID = Convert.ToInt32(WinflowsData.StripperLocator.Rows[0][0]);
                if (streamID == 46)
                {
                    // Strips 49, the product 1 dosed stream, back into 48, which the product dose
                    // below reads. At each place the chain is dose 1, then strip, then dose 2,
                    // ending in the same stream it started.
                    ChemicalTreatment.StripStream(49, 48, 4, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));

                }
                else
                    ChemicalTreatment.StripStream(49, 48, 4, 0, 0, 0);
                if (streamID == 47)
                {
                    ChemicalTreatment.StripStream(52, 51, 4, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
                }
                else
                    ChemicalTreatment.StripStream(52, 51, 4, 0, 0, 0);
                // At location 32 the stripper reads the dosed stream 32 and writes 31, which the
                // product dose then writes back into 32.
                if (streamID == 32)
                    ChemicalTreatment.StripStream(32, 31, 4, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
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
                // The product dose uses Dosing row 5 and the DoseLocator row 2 value, with the
                // same 32/46/47 choice as above.
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 32)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(31, 32,
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]),
                        out dosingchemflow, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dosingchemflow;

                }
                else
                    ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out dosingchemflow, 5);
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(48, 49,
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]),
                        out dosingchemflow, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dosingchemflow;
                }
                else
                    StreamsHelper.CopyStream(48, 49, false);
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(51, 52,
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]),
                        Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]),
                        out dosingchemflow, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dosingchemflow;
                }
                else
                    StreamsHelper.CopyStream(51, 52, false);
                // As with slot 5, this holds the flow from the last DoseStream call in this block.
                DosingMassFlowRate[4] = dosingchemflow;
            }
            else
            {
                ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out dosingchemflow, 5);
                StreamsHelper.CopyStream(48, 49, false);
                StreamsHelper.CopyStream(51, 52, false);
            }
            //****************** MULTI STAGE BACK PRESSURE *************************
            foreach (DataRow drn in WinflowsData.ROElementData.Rows)
            {
                // For every ROElementData row, pass 3 rows cap product streams 32 and 30 at that
                // row's back pressure. For example, pressure 5 and back pressure 2 give 2, and a
                // back pressure of 0 drives a positive pressure to 0.
                if (System.Convert.ToInt32(drn["Pass"]) == 3)
                {
                    WinflowsData.streams[32].Pressure = Math.Min(WinflowsData.streams[32].Pressure, Utilities.GetValue(drn["BackPressure"]));
                    WinflowsData.streams[30].Pressure = Math.Min(WinflowsData.streams[30].Pressure, Utilities.GetValue(drn["BackPressure"]));
                }
                if (System.Convert.ToInt32(drn["Pass"]) == 1)
                {
                    // Pass 1 permeate 9 is capped the same way. Stage 1 of pass 1 sets the
                    // pressure of stream 46 outright, with no Math.Min.
                    WinflowsData.streams[9].Pressure = Math.Min(WinflowsData.streams[9].Pressure, Utilities.GetValue(drn["BackPressure"]));
                    if (System.Convert.ToInt32(drn["Stage"]) == 1)
                        WinflowsData.streams[46].Pressure = Utilities.GetValue(drn["BackPressure"]);
                }
                if (System.Convert.ToInt32(drn["Pass"]) == 2)
                {
                    // Stage 1 of pass 2 sets stream 47 outright, while pass 2 permeate 20 is
                    // capped at each row's back pressure.
                    if (System.Convert.ToInt32(drn["Stage"]) == 1)
                        WinflowsData.streams[47].Pressure = Utilities.GetValue(drn["BackPressure"]);
                    WinflowsData.streams[20].Pressure = Math.Min(WinflowsData.streams[20].Pressure, Utilities.GetValue(drn["BackPressure"]));
                }
            }

            if (FlowsheetData.isEDI)
            {
                // EDILocator row 0 picks one place for CalculateEDI. The other places are copied
                // through to their next streams.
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
            // mix product1 & 2
            StreamsHelper.MixStream(44, 1, 33);
            // Stream 43 held the ERI copy of the pass 1 concentrate, so it is cleared before being
            // reused as the combined reject.
            StreamsHelper.ZeroStream(43);

            // The reject before energy recovery is pass 1 remainder 10 plus pass 2 remainder 19.
            StreamsHelper.MixStream(10, 19, 43);
            // Runs before the final work exchanger and turbo calculations, which then act on the
            // converged streams.
            PumpDataVerification();
            if (FlowsheetData.isERI)
            {
                CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
            }
            if (FlowsheetData.isTurbo)
            {
                CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
            }
            if (FlowsheetData.isERI)
            {
                StreamsHelper.ZeroStream(43);                                       // ERI brine combined with pass 3
                // With ERI the combined reject is rebuilt from 38 and 19, so pass 1 remainder 10
                // is no longer part of 43.
                StreamsHelper.MixStream(38, 19, 43);
            }
            // Total reject 34 adds pass 3 remainder 29 to the stream 43 built above.
            StreamsHelper.MixStream(43, 29, 34);
            // Final mixing and the location-55 doses run only when Globals.streams holds more than
            // one entry.
            if (Globals.streams.Count > 1)
            {
                MixFinalStream();
                //**************** DOSING SECTION ***********************
                if (FlowsheetData.isProduct1Dose)
                {
                    // At locator 55 the product 1 dose goes from 55 to 56 and the product dose
                    // from 56 to 57. Otherwise zero doses still carry each stream through.
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(55, 56,
                            (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]),
                            (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]),
                            out dosingchemflow, 6);
                        WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dosingchemflow;

                    }
                    else
                        ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out dosingchemflow, 6);

                    // Overwrites the slot 5 value set earlier in the product 1 dosing section.
                    DosingMassFlowRate[5] = dosingchemflow;

                }
                else
                    ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out dosingchemflow, 6);
                if (FlowsheetData.isProductDose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(56, 57,
                            (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]),
                            (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]),
                            Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]),
                            out dosingchemflow, 5);
                        WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dosingchemflow;
                    }
                    else
                        ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out dosingchemflow, 5);

                    // Overwrites the slot 4 value set earlier in the product dosing section.
                    DosingMassFlowRate[4] = dosingchemflow;
                }
                else
                    ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out dosingchemflow, 5);

            }
        }
    }
};
