/*
 * Runs a two-stage array flowsheet calculation in place on the shared WinflowsData streams and
 * tables, and reports progress through the BackgroundWorker. It seeds stream flows from
 * CalculateTwoStageFlows and then iterates the first array in a Wegstein recycle loop, with inner
 * loops for energy recovery devices. It then strips and doses the interstage stream, calculates
 * the second array, and mixes the two permeates. After that come product dosing and stripping at
 * configurable locations, back-pressure limits, optional EDI, pump checks and final mixing.
 * Streams are addressed by fixed indices, and each step reads streams that earlier steps wrote, so
 * the order of calls matters.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WinflowsCalcDLL;
using System.IO;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using System.ComponentModel;
using System.Security.AccessControl;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL.Data
{
    public partial class Calculation
    {
        // ====================
        //  CalculateTwoStage
        // ====================
        public static void CalculateTwoStage(BackgroundWorker worker)
        {
            // Shared by the outer recycle loop and the ERI inner loop. The outer loop sets it
            // again at the end of each pass unless the bad-calculation break fires first.
            bool bRecycleConvergence = false;
            // Passed by ref to every CalcArray call. Once a recycle is active it is set to false,
            // and every later CalcArray call, the second-stage one included, sees that value.
            bool EDIExternalSupplyRequired = true;
            // Reused as the out target of every DoseStream call in this method. Each call
            // overwrites it, so the value is copied into a Dosing row or a DosingMassFlowRate slot
            // right after the call it belongs to.
            double dInterStripperMassFlowRate;

            // Passed by ref to CalcArray. It stays 0 unless a pump discharge pressure is
            // specified, and it is reset before the second array is calculated.
            float PressureInitial = 0f;
            // Progress is reported as 1, 2 and 4 before the iteration starts.
            worker.ReportProgress(1);

            // Clear the data stream
            InitStreams();
            // InitStreams runs first, so these flows land on cleared streams. FlowRates indices do
            // not match stream indices one to one; see the assignments below.
            float[] FlowRates = CalculateTwoStageFlows();

            // Pump row key 1 supplies the first array's discharge pressure when that option is
            // set.
            if (Globals.isRO1PumpDischargePressure)
                PressureInitial = WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Pump.Rows.Find(1)["DischargePress"]);

            worker.ReportProgress(2);

            // Assign units to streams
            WinflowsData.ROData.Rows.Find(1)["FeedStreamID"] = 6;
            // ROData row 1 maps to feed 6, permeate 14 and concentrate 15, and row 2 maps to feed
            // 18, permeate 19 and concentrate 34. Stream 6 is written by the mix in the recycle
            // loop, and stream 18 by the interstage dose, so these IDs must stay in step with
            // those calls.
            WinflowsData.ROData.Rows.Find(1)["PermStreamID"] = 14;
            WinflowsData.ROData.Rows.Find(1)["ConcStreamID"] = 15;
            WinflowsData.ROData.Rows.Find(2)["FeedStreamID"] = 18;
            WinflowsData.ROData.Rows.Find(2)["PermStreamID"] = 19;
            WinflowsData.ROData.Rows.Find(2)["ConcStreamID"] = 34;

            //************************************************************************************
            // Initialize Stream Flows
            //************************************************************************************
            // Assign Stream Flows
            WinflowsData.streams[0].Flow = FlowRates[0];
            // The mapping is not positional from this point on. For example, stream 14 takes
            // FlowRates[10] and stream 15 takes FlowRates[8].
            WinflowsData.streams[1].Flow = FlowRates[1];
            WinflowsData.streams[2].Flow = FlowRates[2];
            WinflowsData.streams[3].Flow = FlowRates[3];
            WinflowsData.streams[4].Flow = FlowRates[4];
            WinflowsData.streams[5].Flow = FlowRates[5];
            WinflowsData.streams[6].Flow = FlowRates[6];
            WinflowsData.streams[7].Flow = FlowRates[7];
            WinflowsData.streams[14].Flow = FlowRates[10];
            WinflowsData.streams[15].Flow = FlowRates[8];
            WinflowsData.streams[16].Flow = FlowRates[14];
            WinflowsData.streams[17].Flow = FlowRates[15];
            WinflowsData.streams[18].Flow = FlowRates[16];
            // The chained assignment gives streams 19 and 20 the same flow, FlowRates[17].
            WinflowsData.streams[20].Flow = WinflowsData.streams[19].Flow = FlowRates[17];
            WinflowsData.streams[30].Flow = FlowRates[18];
            WinflowsData.streams[31].Flow = FlowRates[19];
            WinflowsData.streams[32].Flow = FlowRates[20];
            WinflowsData.streams[33].Flow = FlowRates[22];
            WinflowsData.streams[34].Flow = FlowRates[23];
            WinflowsData.streams[46].Flow = FlowRates[11];
            WinflowsData.streams[49].Flow = FlowRates[12];
            WinflowsData.streams[50].Flow = FlowRates[13];

            // Two stage flowsheets need an interstage pump
            if (!FlowsheetData.isInterPump)
            {
                // The comparison is an exact match on "English". Any other language value shows
                // the Chinese message.
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Two Stage flowsheets require an interstage pump for proper Array performance.  An interstage pump has been added.");
                else
                    MessageBox.Show("两段流程需要段间泵合理调节流量分配。已增加段间泵。");
                // Setting the flag means a later run takes the else branch instead of showing the
                // message again.
                FlowsheetData.isInterPump = true;
            }
            else
            {
                // Clear first pass back pressures that reach the second stage feed pressure
                DataRow elementRow = null;
                // For each bank of the first pass, the element row key is {1, bank + 1}, so banks
                // are numbered from 1. A back pressure at or above the second stage's feed
                // pressure is cleared to 0. Both sides are compared in external pressure units.
                // Example: a back pressure of 10 against a feed pressure of 8 is set to 0, while 6
                // against 8 is kept. When Find returns no row, that bank is skipped.
                int bankCount = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);
                for (int bank = 0; bank < bankCount; bank++)
                {
                    // Find returns null when no row has this key, which is why the null check
                    // comes first.
                    elementRow = WinflowsData.ROElementData.Rows.Find(new object[] { 1, bank + 1 });
                    if (elementRow != null && UnitHelper.ToExtPres(Utilities.GetValue(elementRow["BackPressure"]), UnitHelper.PresUnit) >= UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0), UnitHelper.PresUnit))
                        elementRow["BackPressure"] = 0;
                }
            }

            // Globals keeps a reference to the same FlowRates array before GetCFData runs.
            if (FlowsheetData.isCF == true)
            {
                Globals.CFflowRates = FlowRates;
                GetCFData();
            }
            // The streams up to the array feed are processed and the array data initialised before
            // recycle stream 39 is seeded.
            ProcessStreamsTillROFeed();
            RODataHelper.InitROData();

            //************************************************************************************
            WinflowsData.streams[39].Flow = FlowRates[7];
            // Stream 39 is the recycle. It starts from FlowRates[7] and the global temperature,
            // and FirstRecycleGuess then fills it from streams 0 and 5 so that the first mix into
            // stream 6 has a starting value.
            WinflowsData.streams[39].Temperature = Globals.Temperature;
            FirstRecycleGuess(0, 5, 39);
            worker.ReportProgress(4);

            //************************************************************************************
            // Perform Calculations
            // Wegstein Accelerations Start Here
            Wegstein w = new Wegstein();
            // The Wegstein object is shared by both convergence checks below, the ERI inner loop
            // on streams 43 and 8 and the outer loop on 39 and 7.
            w.WegIterations = 1;
            // Each pass mixes feed 5 with recycle 39 into stream 6 and calculates the first array.
            // It then either runs the energy recovery devices or splits concentrate 15 into
            // recycle 7 and forward stream 16, and tests convergence.
            do
            {  // Check after each loop, to see if we have an answer and if not have the recycle streams update
                // the feed stream for the next loop.
                StreamsHelper.MixStream(5, 39, 6);

                // Convert stepwise temperature to centigrade for actual calculations
                if (!Globals.IsStepUpFunction)
                    WinflowsData.streams[6].Temperature = Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO1Temp, UnitHelper.TempUnit));

                // The first array is calculated from stream 6 with the stream IDs in ROData row 1.
                ArrayCalculation.CalcArray(0, ref EDIExternalSupplyRequired, ref PressureInitial, worker);

                // Energy recovery devices
                if (FlowsheetData.isERI || FlowsheetData.isTurbo || FlowsheetData.isPelton)
                {
                    // The ERI loop copies stream 8 into 43, recalculates the work exchanger and
                    // the array, and repeats. It ends only when RecycleConvergence(43, 8) returns
                    // true.
                    if (FlowsheetData.isERI)
                    {
                        do
                        {
                            StreamsHelper.CopyStream(8, 43, false);
                            CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
                            ArrayCalculation.CalcArray(0, ref EDIExternalSupplyRequired, ref PressureInitial, worker);
                            bRecycleConvergence = w.RecycleConvergence(43, 8);
                        } while (!bRecycleConvergence);
                    }

                    if (FlowsheetData.isTurbo && Globals.TurboOnStage > 1)
                    {
                        // When the turbo sits after the first stage, it and the array are
                        // recalculated a fixed MAXVALUES times, with no convergence test.
                        for (int iteration = 0; iteration < MAXVALUES; iteration++)
                        {
                            StreamsHelper.CopyStream(8, 43, false);
                            CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                            ArrayCalculation.CalcArray(0, ref EDIExternalSupplyRequired, ref PressureInitial, worker);
                        }
                    }
                    else if (FlowsheetData.isTurbo && Globals.TurboOnStage == 1)
                    {
                        // With the turbo on stage 1, it is calculated once and the array is not
                        // recalculated.
                        CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger);
                    }

                    // The Pelton wheel is calculated once per outer pass, after the other devices.
                    if (FlowsheetData.isPelton) { CalcsHelper.CalculatePelton(WinflowsData.PeltonWheel); }
                }
                else
                {
                    // The concentrate split into recycle 7 and forward 16 runs only when no energy
                    // recovery device is set. The Recycle value is read as a percentage or an
                    // absolute amount according to isRecyclePercent.
                    if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0)
                        StreamsHelper.SplitStream(15, 7, 16, Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]));
                    else
                        StreamsHelper.SplitStream(15, 7, 16, true, 0);
                }

                // Convert stepwise temperature to centigrade for actual calculations
                if (!Globals.IsStepUpFunction)
                    WinflowsData.streams[16].Temperature = Utilities.GetValue(UnitHelper.ToIntTemp(Globals.RO2Temp, UnitHelper.TempUnit));

                // Catch for bad calculations
                if (Globals.boolBadCalc) { break; }

                // Convergence is tested only when a recycle is set. Otherwise the loop runs a
                // single pass.
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0)
                {
                    bRecycleConvergence = w.RecycleConvergence(39, 7);
                    EDIExternalSupplyRequired = false;
                }
                else
                {
                    bRecycleConvergence = true;
                }

            } while (!bRecycleConvergence);
            // The reset keeps the first pump's discharge pressure from carrying into the second
            // array.
            PressureInitial = 0;            // Clear for 2P Arrays

            // Pump row key 2 supplies the second array's discharge pressure when that option is
            // set.
            if (Globals.isRO2PumpDischargePressure) {PressureInitial = WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Pump.Rows.Find(2)["DischargePress"]); }

            // Both branches call StripStream from 16 to 17, so stream 17 is always written.
            // Without an interstage stripper, the concentrations passed are zero.
            if (FlowsheetData.isInterStripper)
            {
                ChemicalTreatment.StripStream(16, 17, 2, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(2)["NH3Concentration"]));
            }
            else
            {
                ChemicalTreatment.StripStream(16, 17, 2, 0, 0, 0);
            }

            // This doses stream 17 into 18, the second array's feed, with Dosing row 3. The
            // returned value goes to AddedKGPCM and the out mass flow to FlowRateKGPS.
            if (FlowsheetData.isInterDose)
            {
                WinflowsData.Dosing.Rows.Find(3)["AddedKGPCM"] = ChemicalTreatment.DoseStream(17, 18, (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["ChemicalID"]), (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["DosingOption"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetpH"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["TotalHardness"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetAlkalinity"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(3)["targetLSI"]), out dInterStripperMassFlowRate, 3);
                WinflowsData.Dosing.Rows.Find(3)["FlowRateKGPS"] = dInterStripperMassFlowRate;
            }
            else
            {
                // A zero dose still writes stream 18, so the second array always has a feed.
                ChemicalTreatment.DoseStream(17, 18, 0, 0, 0, 0, 0, 0, out dInterStripperMassFlowRate, 3);
            }
            // Slot 2 is filled on either branch, with a zero-dose value when interstage dosing is
            // off.
            DosingMassFlowRate[2] = dInterStripperMassFlowRate;

            // The second array runs on stream 18, with the IDs in ROData row 2.
            ArrayCalculation.CalcArray(1, ref EDIExternalSupplyRequired, ref PressureInitial, worker);

            // The first- and second-stage permeates, 14 and 19, are combined into stream 30.
            StreamsHelper.MixStream(14, 19, 30);

            if (Utilities.GetValue(WinflowsData.ROData.Rows.Find(2)["SplitProduct"]) > 0)
            {
                // Example: when stream 32 carries 100 and stream 33 carries 30, stream 68 gets 70.
                WinflowsData.streams[68].Flow =( WinflowsData.streams[32].Flow- WinflowsData.streams[33].Flow );
            }

            // Stream 70 gets whatever stream 68 holds at this point, so it is refreshed later
            // whenever 68 changes.
            StreamsHelper.CopyStream(68, 70);

            // The bypass flow is stream 11's flow minus ROData row 1's SplitProduct, written back
            // to stream 11. Example: 100 minus 20 leaves 80.
            nPermByPassFlow = 0;
            if (FlowsheetData.IsByPassPerm1)
            {
                nPermByPassFlow = WinflowsData.streams[11].Flow;
                nPermByPassFlow -= Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitProduct"]);
                WinflowsData.streams[11].Flow = Utilities.GetValue(nPermByPassFlow);
                StreamsHelper.CopyStream(67, 69);
                StreamsHelper.CopyStream(68, 70);
            }

            if (FlowsheetData.IsByPassPerm1)
            {
                if (WinflowsData.DoseLocator.Rows.Count > 0 && FlowsheetData.isProduct1Dose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 67)
                    {
                    }
                }

                if (WinflowsData.DoseLocator.Rows.Count > 0 && FlowsheetData.isProductDose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 67)
                    {
                    }
                }
                // These copies run again after the first bypass block, so streams 69 and 70
                // reflect the current 67 and 68.
                StreamsHelper.CopyStream(67, 69);
                StreamsHelper.CopyStream(68, 70);
            }

            if (FlowsheetData.IsByPassPerm2)
            {
                // With the second permeate bypass, stream 68 is overwritten by combined permeate
                // 30. The earlier copy into 70 is not refreshed here.
                StreamsHelper.CopyStream(30, 68);
            }

            //****************************************************
            //Doses & Strips, Product Treatments
            if (FlowsheetData.isProduct1Dose)
            {
                // DoseLocator row 1 picks where Dosing row 6 is applied: 32 doses 30 into 32, 46
                // doses 46 into 49, 47 doses 47 into 52, and 67 doses 67 into 69. Every location
                // that is not picked still writes its output stream, by a zero dose or a plain
                // copy.
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 32)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(30, 32, (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]), (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dInterStripperMassFlowRate, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dInterStripperMassFlowRate;
                }
                else
                {
                    ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out dInterStripperMassFlowRate, 6);
                }

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(46, 49, (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]), (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dInterStripperMassFlowRate, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dInterStripperMassFlowRate;
                }
                else
                {
                    StreamsHelper.CopyStream(46, 49);
                }

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(47, 52, (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]), (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dInterStripperMassFlowRate, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dInterStripperMassFlowRate;
                }
                else
                {
                    StreamsHelper.CopyStream(47, 52);
                }

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 67)
                {
                    WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(67, 69, (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]), (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dInterStripperMassFlowRate, 6);
                    WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dInterStripperMassFlowRate;
                }
                else
                {
                    ChemicalTreatment.DoseStream(67, 69, 0, 0, 0, 0, 0, 0, out dInterStripperMassFlowRate, 6);
                }
                // Each DoseStream call above overwrites the out variable, so slot 4 holds the mass
                // flow from the 67 to 69 call, the last one made.
                DosingMassFlowRate[4] = dInterStripperMassFlowRate;
            }
            else
            {
                // With no first product dose, streams 32, 49 and 52 are still produced, by a zero
                // dose and copies.
                ChemicalTreatment.DoseStream(30, 32, 0, 0, 0, 0, 0, 0, out dInterStripperMassFlowRate, 6);
                StreamsHelper.CopyStream(46, 49);
                StreamsHelper.CopyStream(47, 52);
            }

            if (FlowsheetData.isProductStripper)
            {
                // StripperLocator row 0 picks which product stream is stripped with Stripping row
                // 4: 46 strips 49 into 48, 47 strips 52 into 51, and 32 strips 32 into 31. The
                // others are stripped with zero concentrations, so 48, 51 and 31 are always
                // written.
                int n = Convert.ToInt32(WinflowsData.StripperLocator.Rows[0][0]);
                if (n == 46)
                {
                    ChemicalTreatment.StripStream(49, 48, 4, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
                }
                else
                {
                    ChemicalTreatment.StripStream(49, 48, 4, 0, 0, 0);
                }
                    if (n == 47)
                {
                    ChemicalTreatment.StripStream(52, 51, 4, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));
                }
                else
                {
                    ChemicalTreatment.StripStream(52, 51, 4, 0, 0, 0);
                }
                   if (n == 32)
                    ChemicalTreatment.StripStream(32, 31, 4, Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["CO2Concentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["H2SConcentration"]), Convert.ToDouble(WinflowsData.Stripping.Rows.Find(4)["NH3Concentration"]));

                else
                {
                    ChemicalTreatment.StripStream(32, 31, 4, 0, 0, 0);
                }
            }
            else
                {
                    // Zero-concentration strips still produce streams 31, 48 and 51 for the
                    // product dosing that follows.
                    ChemicalTreatment.StripStream(32, 31, 4, 0, 0, 0);
                    ChemicalTreatment.StripStream(49, 48, 4, 0, 0, 0);
                    ChemicalTreatment.StripStream(52, 51, 4, 0, 0, 0);
                }

            if (FlowsheetData.isProductDose)
            {
                // DoseLocator row 2 picks where Dosing row 5 is applied: 32 doses 31 into 32, 46
                // doses 48 into 49, 47 doses 51 into 52, and 67 doses 67 into 69. This writes
                // streams 32, 49 and 52 again, over the values from the first product dose.
                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 32)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(31, 32, (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]), (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dInterStripperMassFlowRate, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dInterStripperMassFlowRate;
                }
                else
                {
                    ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out dInterStripperMassFlowRate, 5);
                }

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 46)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(48, 49, (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]), (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dInterStripperMassFlowRate, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dInterStripperMassFlowRate;
                }
                else
                {
                    // Copying 48 back into 49 passes the stripped stream on unchanged when no dose
                    // is set here.
                    StreamsHelper.CopyStream(48, 49);
                }

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 47)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(51, 52, (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]), (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dInterStripperMassFlowRate, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dInterStripperMassFlowRate;
                }
                else
                {
                    StreamsHelper.CopyStream(51, 52);
                }

                if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 67)
                {
                    WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(67, 69, (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]), (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dInterStripperMassFlowRate, 5);
                    WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dInterStripperMassFlowRate;
                }
                else
                {
                    ChemicalTreatment.DoseStream(67, 69, 0, 0, 0, 0, 0, 0, out dInterStripperMassFlowRate, 6);
                }
                // As in the first product dose, this slot holds the out value of the last call,
                // the one on 67 to 69.
                DosingMassFlowRate[5] = dInterStripperMassFlowRate;
            }
            else
            {
                // Without a product dose, the stripped streams are still carried forward into 32,
                // 49 and 52.
                ChemicalTreatment.DoseStream(31, 32, 0, 0, 0, 0, 0, 0, out dInterStripperMassFlowRate, 5);
                StreamsHelper.CopyStream(48, 49);
                StreamsHelper.CopyStream(51, 52);
            }
            // For pass 2, the pressures of streams 32 and 30 are lowered to the smallest back
            // pressure seen, and stage 1 rows set stream 47 directly. For pass 1, stream 9 is
            // capped the same way and stage 1 sets stream 46. Example: stream 32 at 3 with back
            // pressures of 2 and 4 ends at 2. When several stage 1 rows match, the last row wins
            // for 46 and 47.
            foreach (DataRow ROrow in WinflowsData.ROElementData.Rows)
            {
                if ((System.Convert.ToInt32(ROrow["Pass"]) == 2))
                {
                    WinflowsData.streams[32].Pressure = System.Math.Min(WinflowsData.streams[32].Pressure, Utilities.GetValue(ROrow["BackPressure"]));
                    WinflowsData.streams[30].Pressure = System.Math.Min(WinflowsData.streams[30].Pressure, Utilities.GetValue(ROrow["BackPressure"]));
                    if ((System.Convert.ToInt32(ROrow["Stage"]) == 1))
                        WinflowsData.streams[47].Pressure = Utilities.GetValue(ROrow["BackPressure"]);
                }

                if ((System.Convert.ToInt32(ROrow["Pass"]) == 1))
                {
                    WinflowsData.streams[9].Pressure = System.Math.Min(WinflowsData.streams[9].Pressure, Utilities.GetValue(ROrow["BackPressure"]));
                    if ((System.Convert.ToInt32(ROrow["Stage"]) == 1))
                        WinflowsData.streams[46].Pressure = Utilities.GetValue(ROrow["BackPressure"]);
                }
            }

            // EDI Array
            // ---------
            if (FlowsheetData.isEDI)
            {
                // EDILocator row 0 picks the product stream that gets EDI: 32 uses 32, 46 uses 49,
                // and 47 uses 52. Positions that are not picked pass through by copying into 44,
                // 50 and 53.
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32) { CalcsHelper.CalculateEDI(WinflowsData.EDI, 32); }
                else { StreamsHelper.CopyStream(32, 44); }
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46) { CalcsHelper.CalculateEDI(WinflowsData.EDI, 49); }
                else { StreamsHelper.CopyStream(49, 50); }
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47) { CalcsHelper.CalculateEDI(WinflowsData.EDI, 52); }
                else { StreamsHelper.CopyStream(52, 53); }
            }
            else
            {
                // Without EDI, the three product streams are copied straight into 44, 50 and 53.
                StreamsHelper.CopyStream(32, 44);
                StreamsHelper.CopyStream(49, 50);
                StreamsHelper.CopyStream(52, 53);
            }

            // Pump data is checked after all stream pressures above are set.
            PumpDataVerification();

            // Work Exchanger Calculation
            if (FlowsheetData.isERI) { CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger); }

            // Pressure Exchanger
            if (FlowsheetData.isTurbo) { CalcsHelper.CalculateTurbo(WinflowsData.PressureExchanger); }

            // Stream 33 is formed by mixing streams 44 and 1.
            StreamsHelper.MixStream(44, 1, 33);

            // The final mixing and the doses at location 55 run only when Globals holds more than
            // one stream.
            if (Globals.streams.Count > 1)
            {
                MixFinalStream();

                // DoseLocator row 1 at 55 applies Dosing row 6 to stream 55 into 56. Otherwise a
                // zero dose still writes 56.
                if (FlowsheetData.isProduct1Dose == true)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(1)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(6)["AddedKGPCM"] = ChemicalTreatment.DoseStream(55, 56, (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["ChemicalID"]), (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["DosingOption"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetpH"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["TotalHardness"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetAlkalinity"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(6)["targetLSI"]), out dInterStripperMassFlowRate, 6);
                        WinflowsData.Dosing.Rows.Find(6)["FlowRateKGPS"] = dInterStripperMassFlowRate;
                    }
                    else
                    {
                        ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out dInterStripperMassFlowRate, 6);
                    }
                    // This overwrites the DosingMassFlowRate slot filled earlier by product
                    // dosing.
                    DosingMassFlowRate[5] = dInterStripperMassFlowRate;
                }
                else
                {
                    ChemicalTreatment.DoseStream(55, 56, 0, 0, 0, 0, 0, 0, out dInterStripperMassFlowRate, 6);
                }

                // DoseLocator row 2 at 55 applies Dosing row 5 to stream 56 into 57. It runs after
                // the row 6 dose, so it acts on that dose's output.
                if (FlowsheetData.isProductDose)
                {
                    if (Convert.ToInt32(WinflowsData.DoseLocator.Rows.Find(2)[0]) == 55)
                    {
                        WinflowsData.Dosing.Rows.Find(5)["AddedKGPCM"] = ChemicalTreatment.DoseStream(56, 57, (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["ChemicalID"]), (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["DosingOption"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetpH"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["TotalHardness"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetAlkalinity"]), WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.Dosing.Rows.Find(5)["targetLSI"]), out dInterStripperMassFlowRate, 5);
                        WinflowsData.Dosing.Rows.Find(5)["FlowRateKGPS"] = dInterStripperMassFlowRate;
                    }
                    else
                    {
                        ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out dInterStripperMassFlowRate, 5);
                    }
                    // Like slot 5 above, this replaces the value stored by the earlier product
                    // dosing.
                    DosingMassFlowRate[4] = dInterStripperMassFlowRate;
                }
                else
                {
                    ChemicalTreatment.DoseStream(56, 57, 0, 0, 0, 0, 0, 0, out dInterStripperMassFlowRate, 5);
                }
            }
        }
    }
}
