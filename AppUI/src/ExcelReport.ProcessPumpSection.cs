/*
 * Fills the pump section of a report worksheet from the calculated RO flowsheet data. Each pump
 * gets feed flow, inlet pressure, discharge pressure, efficiency and power rows: column 5 holds
 * the first pump, and columns 6 and 7 hold the inter-stage and pre-product pumps when those exist.
 * It then walks each stage's elements and writes a four-row labelled block for every element after
 * the first that carries a nonzero pressure boost, with an energy-recovery block placed ahead of
 * them on ERI flowsheets. Afterwards it deletes unused template rows and pass cells, writes the
 * summed power as a total, and leaves TurboTotalPower and RowAfterPumpSection set.
 * Globals.Temperature is reassigned before each set of chemistry calls, because the density
 * calculation reads it.
 */
using System;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using Excel = Microsoft.Office.Interop.Excel;

namespace AppUI
{
    public partial class ExcelReport
    {
        #region Methods

        #region pressure Drive Pump

        /// <summary>
        /// Process the pump section
        /// </summary>
        void ProcessPumpSection(Excel.Worksheet ws, int row, ref bool pagebreakAdded)
        {
            bool isERFactored = false;
            // power is a scratch value that holds the pressures written below as well as pump
            // power, so its value carries over from one region to the next.
            double power = 0;
            double flow1 = 0, power1 = 0;
            double inletTds = 0, inletSG = 0, inletFlow = 0, inletFlowDummy1 = 0;
            double feedFlowPass1 = 0;

            // These keep the first pump's flow, inlet pressure and discharge pressure in display
            // units for the work-exchanger power calculation in the efficiency region.
            float flowPass1 = 0, pressPass1 = 0, pressPass2 = 0;
            double turboChargerPressure;


            #region Feed Flow
            // Stream 6's temperature feeds the stage-one density calculation; the element loop
            // selects the same stream again for stage one.
            Globals.Temperature = WinflowsData.streams[6].Temperature;

            ws.Cells[row, 4] = flowUnit;
            // Feed TDS as a weight percent comes from the ions entering stage one's first bank;
            // the specific gravity is then derived from it at the current global temperature.
            inletTds = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[0], 0)));
            inletSG = Chemistry.DensityFromMolal(inletTds, Globals.Temperature);
            inletFlow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[0], 0);
            // Divides by specific gravity and by the water fraction, e.g. 10 at SG 1.02 and 3.5 %
            // TDS gives 10 / 1.02 / 0.965 ≈ 10.16.
            inletFlow = inletFlow / inletSG / (1 - 0.01 * inletTds);
            // FlowPass1 and feedFlowPass1 keep this corrected flow before unit conversion; their
            // difference later becomes the ERD block's feed flow.
            FlowPass1 = inletFlow;
            feedFlowPass1 = inletFlow;
            inletFlow = UnitHelper.ToExtFlow(inletFlow, UnitHelper.FlowUnit);
            ws.Cells[row, 5] = inletFlow;


            // flowPass1 holds the displayed flow that the work-exchanger power formula multiplies
            // by.
            flowPass1 = Convert.ToSingle(inletFlow);
            // On ERI flowsheets the first pump's flow is taken from the work exchanger table
            // instead, and both FlowPass1 and flowPass1 are refreshed from it.
            if (FlowsheetData.isERI)
            {
                //For factored-in Turbo, ERD Flow is not part of feed flow, so Digital Turbo Charger feed flow has to include ERD flow, flowPass1 gets updated
                int rowT_ERDConnDef = 0;
                // The first cell of the first ERDLocator row selects the connection layout; with
                // no rows the value stays 0 and the single-row branch applies.
                if (WinflowsData.ERDLocator.Rows.Count > 0)
                {
                    rowT_ERDConnDef = Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]);
                }

                // Connection value 2 adds the row 15 value to the row 7 value; any other value
                // uses row 7 alone. With an empty work exchanger table, inletFlow keeps the stage
                // feed value computed above.
                if (rowT_ERDConnDef == 2)
                {
                    if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    {
                        // Feed Flow value updated with ERD flow
                        inletFlow = UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[7]["Value"]), UnitHelper.UNIT_CMS) + UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[15]["Value"]), UnitHelper.UNIT_CMS);

                        FlowPass1 = inletFlow;
                        ws.Cells[row, 5] = UnitHelper.ToExtFlow(inletFlow, UnitHelper.FlowUnit);
                    }
                }
                else
                {
                    if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    {
                        inletFlow = UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[7]["Value"]), UnitHelper.UNIT_CMS);

                        FlowPass1 = inletFlow;
                        ws.Cells[row, 5] = UnitHelper.ToExtFlow(inletFlow, UnitHelper.FlowUnit);
                    }
                }

                flowPass1 = Convert.ToSingle(inletFlow);
            }

            // The second pump column is filled only for two-pass, two-stage or three-pass layouts
            // that have an inter-stage pump, using stage two's data (roData[1]) at stream 16's
            // temperature for two-stage and stream 14's otherwise.
            if ((FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter) && FlowsheetData.isInterPump)
            {
                if (FlowsheetData.isTwoStage)
                    Globals.Temperature = WinflowsData.streams[16].Temperature;
                else
                    Globals.Temperature = WinflowsData.streams[14].Temperature;
                inletTds = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[1], 0)));
                inletSG = Chemistry.DensityFromMolal(inletTds, Globals.Temperature);
                inletFlow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[1], 0);
                // Same specific gravity and TDS correction as for the first pump's feed flow.
                inletFlow = inletFlow / inletSG / (1 - 0.01 * inletTds);
                inletFlow = UnitHelper.ToExtFlow(inletFlow, UnitHelper.FlowUnit);

                ws.Cells[row, 6] = inletFlow;

                // The third column needs a three-pass layout with a pre-product pump, and it reads
                // stage three (roData[2]) at stream 24's temperature.
                if ((FlowsheetData.isThreePassInter || FlowsheetData.isThreePass) && FlowsheetData.isPreProductPump)
                {
                    Globals.Temperature = WinflowsData.streams[24].Temperature;
                    inletTds = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[2], 0)));
                    inletSG = Chemistry.DensityFromMolal(inletTds, Globals.Temperature);
                    inletFlow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[2], 0);
                    inletFlow = inletFlow / inletSG / (1 - 0.01 * inletTds);
                    inletFlow = UnitHelper.ToExtFlow(inletFlow, UnitHelper.FlowUnit);

                    ws.Cells[row, 7] = inletFlow;
                }
            }
            #endregion

            #region Inlet Pressure 
            // Moves to the inlet pressure row; each region below also starts by moving down one
            // row, so the row order is fixed by the template.
            row++;
            ws.Cells[row, 4] = pressUnit;

            // The pump row is looked up by key 1, and its inlet pressure also becomes pressPass1
            // for the pressure rise across the work exchanger.
            if (WinflowsData.Pump.Rows.Count > 0)
            {
                power = Utilities.GetValue(WinflowsData.Pump.Rows.Find(1)["InletPress"]);
                power = UnitHelper.ToExtPres(power, UnitHelper.PresUnit);
                ws.Cells[row, 5] = power;
                pressPass1 = Convert.ToSingle(power);
            }

            // The second pump's inlet pressure is the lowest back pressure over all banks of stage
            // one, e.g. back pressures 1.2, 0.9 and 1.5 give 0.9.
            if ((FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter) && FlowsheetData.isInterPump)
            {
                double pump2DischPressValue = 0, minPump2DischPress = 0;
                int rows = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);
                minPump2DischPress = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[0], 0), UnitHelper.PresUnit);
                for (int i = 0; i < rows; i++)
                {
                    pump2DischPressValue = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[0], i), UnitHelper.PresUnit);
                    if (pump2DischPressValue < minPump2DischPress)
                    {
                        minPump2DischPress = pump2DischPressValue;
                    }
                }

                if (FlowsheetData.isTwoStage)
                    power = 0;
                else
                    power = minPump2DischPress;

                // If the first bank's back pressure is NaN, every less-than comparison is false,
                // so the minimum stays NaN; 0 is written in its place.
                if (double.IsNaN(power))
                    power = 0;

                // For two-stage layouts, the value written is the concentrate pressure of stage
                // one's last bank (index rows - 1) rather than the minimum back pressure.
                if (FlowsheetData.isTwoStage)
                {
                    power = UnitHelper.ToExtPres(RODataHelper.GetROStageConcPress(RODataHelper.roData[0], rows - 1), UnitHelper.PresUnit);
                }

                // Columns 6 and 7 of this row receive text formatted to two decimals, while column
                // 5 receives a number.
                ws.Cells[row, 6] = power.ToString("0.00");

                // The third pump's inlet pressure follows the same minimum-back-pressure rule,
                // applied to stage two's banks.
                if ((FlowsheetData.isThreePassInter || FlowsheetData.isThreePass) && FlowsheetData.isPreProductPump)
                {
                    rows = RODataHelper.GetRONumBanks(RODataHelper.roData[1]);
                    minPump2DischPress = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[1], 0), UnitHelper.PresUnit);
                    for (int i = 0; i < rows; i++)
                    {
                        pump2DischPressValue = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[1], i), UnitHelper.PresUnit);
                        if (pump2DischPressValue < minPump2DischPress)
                        {
                            minPump2DischPress = pump2DischPressValue;
                        }
                    }
                    power = minPump2DischPress;
                    if (double.IsNaN(power))
                        power = 0;

                    ws.Cells[row, 7] = power.ToString("0.00");
                }
            }
            #endregion

            #region Discharge Pressure
            row++;
            ws.Cells[row, 4] = pressUnit;
            // Globals.isRO1PumpDischargePressure selects the discharge pressure stored in the pump
            // table; otherwise the feed pressure of stage one's first bank is used.
            if (Globals.isRO1PumpDischargePressure)
            {
                if (WinflowsData.Pump.Rows.Count > 0)
                {
                    power = Utilities.GetValue(WinflowsData.Pump.Rows.Find(1)["DischargePress"]);
                    power = UnitHelper.ToExtPres(power, UnitHelper.PresUnit);
                }
            }
            else
            {
                power = RODataHelper.GetROStageFeedPress(RODataHelper.roData[0], 0);
                power = UnitHelper.ToExtPres(power, UnitHelper.PresUnit);
            }
            // With a turbo on stage 1, the boost is subtracted from the displayed discharge
            // pressure. turboChargerPressure stays in internal units because the efficiency region
            // adds it to the internal inlet pressure.
            turboChargerPressure = 0;
            if (FlowsheetData.isTurbo && Globals.TurboOnStage == 1)
            {
                turboChargerPressure = Globals.TurboBoostPressure;

                power = power - UnitHelper.ToExtPres(turboChargerPressure, UnitHelper.PresUnit);
            }
            ws.Cells[row, 5] = power;
            // pressPass2 keeps the first pump's displayed discharge pressure, net of any turbo
            // boost.
            pressPass2 = Convert.ToSingle(power);

            // The later pumps' discharge pressures are the feed pressures of the first bank of
            // stage two and of stage three.
            if ((FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter) && FlowsheetData.isInterPump)
            {
                power = RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0);
                power = UnitHelper.ToExtPres(power, UnitHelper.PresUnit);
                ws.Cells[row, 6] = power;

                if ((FlowsheetData.isThreePassInter || FlowsheetData.isThreePass) && FlowsheetData.isPreProductPump)
                {
                    power = RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0);
                    power = UnitHelper.ToExtPres(power, UnitHelper.PresUnit);
                    ws.Cells[row, 7] = power;
                }
            }
            #endregion

            #region Efficiency

            row++;
            // If no pump row with key 1 exists, motor and VFD efficiencies default to 96 and 97
            // percent and the pump efficiency stays 0.
            float pumpPower = 0;
            float effFactorCalc = 0;
            float efficiencyFactor1 = 96;
            float efficiencyFactor2 = 97;
            float efficiencyFactor3 = 0;

            System.Data.DataRow pumpRow;
            pumpRow = WinflowsData.Pump.Rows.Find(1);

            if (pumpRow != null)
            {
                effFactorCalc = Utilities.GetValue(pumpRow["Efficiency"]);
                efficiencyFactor1 = Utilities.GetValue(pumpRow["MotorEff"]);
                efficiencyFactor2 = Utilities.GetValue(pumpRow["VFDEff"]);
            }

            float power2 = 0, currentPower = 0;
            if (pumpRow != null)
                power2 = Utilities.GetValue(pumpRow["InletPress"]) + Convert.ToSingle(turboChargerPressure);

            // CalculateHP gives the first pump's power for pump number 1, and efficiencyFactor3
            // receives a value by reference.
            pumpPower = Utilities.CalculateHP(1, effFactorCalc, efficiencyFactor1, efficiencyFactor2, power2, ref efficiencyFactor3);

            // A Pelton wheel replaces that power with the value held in row 16 of the PeltonWheel
            // table.
            if (FlowsheetData.isPelton)
            {
                if (WinflowsData.PeltonWheel.Rows.Count > 0)
                {
                    pumpPower = Convert.ToSingle(WinflowsData.PeltonWheel.Rows[16]["Value"]);
                }
            }

            // The three percentages are multiplied and scaled back to a percent, e.g. pump 80,
            // motor 96 and VFD 97 give 80 × 96 × 97 / 10000 = 74.496.
            effFactorCalc = effFactorCalc * efficiencyFactor1 * efficiencyFactor2;

            ws.Cells[row, 4] = "%";
            ws.Cells[row, 5] = effFactorCalc / 10000;

            effFactorCalc = effFactorCalc / 10000;

            // With a work exchanger, the first pump's power is recomputed from the pressure rise
            // across it. The displayed difference is turned into internal units and then bar,
            // multiplied by 100 and by flowPass1, and divided by the efficiency as a fraction. For
            // example, 50 bar, flow 10 and 74.496 % give 100 × 50 × 10 / 0.74496 ≈ 67118 before
            // conversion to the power unit.
            if (WinflowsData.WorkExchanger.Rows.Count > 0)
            {
                float workExchangerPressureIncrease = Convert.ToSingle(UnitHelper.ToIntPres(pressPass2 - pressPass1, UnitHelper.PresUnit));
                workExchangerPressureIncrease = Convert.ToSingle(UnitHelper.ToExtPres(workExchangerPressureIncrease, UnitHelper.UNIT_BAR));
                pumpPower = (100 * workExchangerPressureIncrease * flowPass1) / (effFactorCalc / 100);
                pumpPower = (float)UnitHelper.ToExtPower(pumpPower, UnitHelper.PowerUnit);
            }
            row++;
            ws.Cells[row, 4] = UnitHelper.GetUnitName((short)5, UnitHelper.PowerUnit);
            ws.Cells[row, 5] = pumpPower;
            // power1 accumulates every pump, ERD and booster power written in this section and
            // becomes the total at the end.
            power1 = pumpPower;

            // CalculateEfficiency returns efficiency and power by reference for pump 2, and below
            // for pump 3. The efficiency goes on the row above the power row and is scaled by
            // 10000, like the first pump's product.
            if ((FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter) && FlowsheetData.isInterPump)
            {
                effFactorCalc = 0f;
                currentPower = 0f;
                pumpPower = 0f;

                Utilities.CalculateEfficiency(2, ref effFactorCalc, ref pumpPower, ref currentPower);

                ws.Cells[row - 1, 6] = effFactorCalc / 10000;
                ws.Cells[row, 6] = pumpPower;
                power1 += pumpPower;

                if ((FlowsheetData.isThreePassInter || FlowsheetData.isThreePass) && FlowsheetData.isPreProductPump)
                {
                    effFactorCalc = 0f;
                    currentPower = 0f;

                    Utilities.CalculateEfficiency(3, ref effFactorCalc, ref pumpPower, ref currentPower);

                    ws.Cells[row - 1, 7] = effFactorCalc / 10000;
                    ws.Cells[row, 7] = pumpPower;
                    power1 += pumpPower;
                }
            }
            #endregion

            int stageCount = 0;
            // Single-stage layouts have one stage, two-stage and two-pass have two, and every
            // other layout is treated as three.
            int numStageInSystem = FlowsheetData.isSingleStage ? 1 : (FlowsheetData.isTwoStage || FlowsheetData.isTwoPass) ? 2 : 3;
            int numWaterWorkbook = 0;
            // Skips from the power row to where the booster rows begin; every stage starts its
            // rows here and is kept apart from the others by its column.
            row += 3;
            // Globals.numStage ends as the largest count of boosted elements in any one stage, and
            // it decides how many template blocks survive.
            Globals.numStage = 0;

            int[] RONumElePerStage = new int[3];
            int numElementsInStage;
            int rowsBeforeStage2;
            for (int stageNo = 0; stageNo < numStageInSystem; stageNo++)
            {
                int c1 = 0;
                double pressurePass = 0;
                double pressureBoost = 0;

                // The stage temperatures match those used above: stream 6, then 16 or 14, then 24.
                if (stageNo == 0)
                {
                    Globals.Temperature = WinflowsData.streams[6].Temperature;
                }
                else if (stageNo == 1)
                {
                    if (FlowsheetData.isTwoStage)
                        Globals.Temperature = WinflowsData.streams[16].Temperature;
                    else
                        Globals.Temperature = WinflowsData.streams[14].Temperature;
                }
                else
                    Globals.Temperature = WinflowsData.streams[24].Temperature;

                numElementsInStage = RODataHelper.roData[stageNo].numBanks;
                if (numElementsInStage > numWaterWorkbook)
                {
                    numWaterWorkbook = numElementsInStage;
                }

                // c1 shifts each stage's values into its own column: stage one writes to column 5,
                // stage two to 6 and stage three to 7.
                if (stageNo == 1)
                    c1 = 1;
                else if (stageNo == 2)
                    c1 = 2;
                rowsBeforeStage2 = row;

                // Finds the first element after element 1 whose column 11 holds a nonzero value
                // and keeps it in pressureBoost; here it only decides which template rows are
                // deleted.
                for (int i = 0; i < numElementsInStage; i++)
                {
                    if (i != 0)
                    {
                        System.Data.DataRow WRow = null;

                        // Find with two values requires ROElementData's primary key to be the
                        // stage and element numbers, both counted from 1.
                        WRow = WinflowsData.ROElementData.Rows.Find(new object[] { stageNo + 1, i + 1 });
                        if (WRow != null)
                        {
                            if (WRow[11] != System.DBNull.Value)
                            {
                                if (Convert.ToDouble(WRow[11]) != 0)
                                {
                                    pressureBoost = Convert.ToDouble(WRow[11]);

                                    break;
                                }
                            }
                        }
                    }
                }

                // Without ERI, stage one removes template rows starting at 47: only rows 47–52
                // when a boost was found, otherwise rows 47–82. The block count then starts at row
                // 47.
                if (!FlowsheetData.isERI && stageNo == 0)
                {
                    Excel.Range delrowStart = (Excel.Range)ws.Cells[47, 1];
                    Excel.Range delrowEnd;
                    if (pressureBoost > 0)
                    {
                        delrowEnd = (Excel.Range)ws.Cells[52, 1];
                    }
                    else
                    {
                        delrowEnd = (Excel.Range)ws.Cells[82, 1];
                    }

                    Excel.Range RowToDelete = ws.Range[delrowStart, delrowEnd].EntireRow;
                    RowToDelete.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);

                    stageCount = 47;
                }
                else if (FlowsheetData.isERI && stageNo == 0)
                {
                    // With ERI, the block count starts four rows below where the booster rows
                    // begin.
                    stageCount = rowsBeforeStage2 + 4;
                }

                // On ERI flowsheets, stages after the first skip six rows so that their element
                // rows sit beside stage one's, which follow the six-row ERD block.
                if (stageNo != 0 && FlowsheetData.isERI)
                {
                    rowsBeforeStage2 += 6;
                }

                if (FlowsheetData.isERI && stageNo == 0)
                {
                    int rowT_ERDConnDef = 0;
                    if (WinflowsData.ERDLocator.Rows.Count > 0)
                    {
                        rowT_ERDConnDef = Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]);
                    }

                    // The ERD block writes four labelled rows with their values in the stage's
                    // column. The labels are in English when Globals.cmbLanguage is "English" and
                    // in the alternate language otherwise.
                    if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    {
                        if (Globals.cmbLanguage == "English")
                            ws.Cells[rowsBeforeStage2, 2] = "Feed Flow";
                        else
                            ws.Cells[rowsBeforeStage2, 2] = "给水流量";

                        ws.Cells[rowsBeforeStage2, 4] = flowUnit;

                        // The feed flow shown is the stage-one feed flow minus FlowPass1, which
                        // the ERI branch reset to the work exchanger flow. It is also kept,
                        // rounded to two places, in MainFeedFlow.
                        flow1 = UnitHelper.ToExtFlow(feedFlowPass1, UnitHelper.FlowUnit) - UnitHelper.ToExtFlow(FlowPass1, UnitHelper.FlowUnit);
                        ws.Cells[rowsBeforeStage2, c1 + 5] = flow1;
                        MainFeedFlow = Math.Round(flow1, 2);
                        rowsBeforeStage2 = rowsBeforeStage2 + 1;


                        if (Globals.cmbLanguage == "English")
                            ws.Cells[rowsBeforeStage2, 2] = "Pressure Increase";
                        else
                            ws.Cells[rowsBeforeStage2, 2] = "压力增加";

                        ws.Cells[rowsBeforeStage2, 4] = pressUnit;

                        // The booster's pressure rise and efficiency come straight from Globals
                        // rather than from the element table.
                        pressurePass = UnitHelper.ToExtPres(Globals.BoosterPressIncrease, UnitHelper.PresUnit);
                        ws.Cells[rowsBeforeStage2, c1 + 5] = pressurePass;
                        rowsBeforeStage2 += 1;


                        if (Globals.cmbLanguage == "English")
                            ws.Cells[rowsBeforeStage2, 2] = "Efficiency";
                        else
                            ws.Cells[rowsBeforeStage2, 2] = "效率";

                        ws.Cells[rowsBeforeStage2, 4] = "%";
                        ws.Cells[rowsBeforeStage2, c1 + 5] = Globals.BoosterEfficiency;

                        rowsBeforeStage2 += 1;

                        if (Globals.cmbLanguage == "English")
                            ws.Cells[rowsBeforeStage2, 2] = "Power";
                        else
                            ws.Cells[rowsBeforeStage2, 2] = "功率";

                        ws.Cells[rowsBeforeStage2, 4] = UnitHelper.GetUnitName((short)5, UnitHelper.PowerUnit);
                        // The ERD power is read from row 28 of the work exchanger table and is
                        // added to the section total as well as written.
                        ws.Cells[rowsBeforeStage2, c1 + 5] = Convert.ToDouble(WinflowsData.WorkExchanger.Rows[28]["Value"]);
                        power1 = power1 + Convert.ToDouble(WinflowsData.WorkExchanger.Rows[28]["Value"]);


                        // Three more rows bring the ERD block to six rows in all, which is the
                        // offset applied to later stages.
                        rowsBeforeStage2 = rowsBeforeStage2 + 3;
                    }
                }
                // Element Input values
                for (int elementno = 0; elementno < numElementsInStage; elementno++)
                {
                    // Element 1 is skipped; each later element with a nonzero column 11 gets its
                    // own block and is counted in RONumElePerStage for its stage.
                    if (elementno != 0)
                    {
                        System.Data.DataRow WRow = null;
                        WRow = WinflowsData.ROElementData.Rows.Find(new object[] { stageNo + 1, elementno + 1 });
                        if (WRow != null)
                        {
                            if (WRow[11] != System.DBNull.Value)
                            {
                                if (Convert.ToDouble(WRow[11]) != 0)
                                {
                                    isERFactored = true;
                                    RONumElePerStage[stageNo]++;

                                    // The element's feed flow gets the same density and TDS
                                    // correction as the stage feed. inletFlowDummy1 keeps the
                                    // unconverted value for the power formula.
                                    inletTds = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[stageNo], elementno)));
                                    inletSG = Chemistry.DensityFromMolal(inletTds, Globals.Temperature);
                                    inletFlow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[stageNo], elementno);
                                    inletFlow = inletFlow / inletSG / (1 - 0.01 * inletTds);
                                    inletFlowDummy1 = inletFlow;
                                    inletFlow = UnitHelper.ToExtFlow(inletFlow, UnitHelper.FlowUnit);

                                    flow1 = inletFlow;
                                    if (Globals.cmbLanguage == "English")
                                        ws.Cells[rowsBeforeStage2, 2] = "Feed Flow";
                                    else
                                        ws.Cells[rowsBeforeStage2, 2] = "给水流量";

                                    ws.Cells[rowsBeforeStage2, 4] = flowUnit;

                                    ws.Cells[rowsBeforeStage2, c1 + 5] = inletFlow;

                                    rowsBeforeStage2 = rowsBeforeStage2 + 1;

                                    if (Globals.cmbLanguage == "English")
                                        ws.Cells[rowsBeforeStage2, 2] = "Pressure Increase";
                                    else
                                        ws.Cells[rowsBeforeStage2, 2] = "压力增加";
                                    ws.Cells[rowsBeforeStage2, 4] = pressUnit;

                                    effFactorCalc = 0;
                                    // The matching row is searched again to read its boost and
                                    // efficiency. When PressureBoost is positive and column 15 is
                                    // zero, "70" is stored into column 15, so the data table
                                    // itself changes and later reads see 70.
                                    foreach (System.Data.DataRow Row in WinflowsData.ROElementData.Rows)
                                    {
                                        if (Convert.ToInt64(Row[0]) == stageNo + 1 && Convert.ToInt64(Row[1]) == elementno + 1)
                                        {
                                            if (Row[11] != System.DBNull.Value)
                                                pressureBoost = Convert.ToDouble(Row[11]);

                                            if ((Utilities.GetValue(Row["PressureBoost"]) > 0) && (Utilities.GetValue(Row[15]) == 0))
                                            {
                                                Row[15] = "70";
                                                effFactorCalc = Convert.ToSingle(Row[15]);
                                            }
                                            else
                                                effFactorCalc = Utilities.GetValue(Row[15]);

                                            break;
                                        }
                                    }


                                    // The boost is written in the display pressure unit here but
                                    // converted to bar for the power formula below.
                                    pressurePass = UnitHelper.ToExtPres(pressureBoost, UnitHelper.PresUnit);
                                    ws.Cells[rowsBeforeStage2, c1 + 5] = pressurePass;

                                    rowsBeforeStage2 = rowsBeforeStage2 + 1;
                                    if (Globals.cmbLanguage == "English")
                                        ws.Cells[rowsBeforeStage2, 2] = "Efficiency";
                                    else
                                        ws.Cells[rowsBeforeStage2, 2] = "效率";

                                    ws.Cells[rowsBeforeStage2, 4] = "%";
                                    ws.Cells[rowsBeforeStage2, c1 + 5] = effFactorCalc;

                                    rowsBeforeStage2 = rowsBeforeStage2 + 1;

                                    if (Globals.cmbLanguage == "English")
                                        ws.Cells[rowsBeforeStage2, 2] = "Power";
                                    else
                                        ws.Cells[rowsBeforeStage2, 2] = "功率";

                                    ws.Cells[rowsBeforeStage2, 4] = UnitHelper.GetUnitName((short)5, UnitHelper.PowerUnit);

                                    double extPowerFun = 0;
                                    // Element power is 100 times the boost in bar times the
                                    // unconverted flow, divided by the efficiency as a fraction,
                                    // e.g. 2 bar, flow 0.01 and 70 % give 100 × 2 × 0.01 / 0.7 ≈
                                    // 2.86 before conversion to the power unit.
                                    pressurePass = UnitHelper.ToExtPres(pressureBoost, UnitHelper.UNIT_BAR);
                                    effFactorCalc = effFactorCalc / 100;
                                    extPowerFun = (100 * pressurePass * inletFlowDummy1) / effFactorCalc;
                                    extPowerFun = UnitHelper.ToExtPower(extPowerFun, UnitHelper.PowerUnit);
                                    ws.Cells[rowsBeforeStage2, c1 + 5] = extPowerFun;

                                    power1 += extPowerFun;

                                    // Each block advances six rows (four labelled rows plus two
                                    // spare), the same step the template deletion below uses.
                                    rowsBeforeStage2 = rowsBeforeStage2 + 3;
                                }
                            }
                        }
                    }
                }

                // Only the stage with the most boosted elements sets numStage, because stages
                // share rows and differ only by column.
                if (Globals.numStage < RONumElePerStage[stageNo])
                    Globals.numStage = RONumElePerStage[stageNo];
            }
            Excel.Range rngLP = null, res4 = null, res5 = null;
            // Keeps numStage six-row blocks after stageCount, deletes the rows from there to row
            // 82, and moves stageCount past the kept blocks. For example, stageCount 47 with two
            // blocks deletes rows 59–82 and leaves stageCount at 59. A count of 0 or above 5
            // deletes nothing and leaves stageCount unchanged.
            switch (Globals.numStage)
            {
                case 1:
                    res4 = (Excel.Range)ws.Cells[stageCount + 6, 1];
                    res5 = (Excel.Range)ws.Cells[82, 1];
                    rngLP = ws.Range[res4, res5].EntireRow;
                    rngLP.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                    stageCount = stageCount + 6;
                    break;
                case 2:
                    res4 = (Excel.Range)ws.Cells[stageCount + 12, 1];
                    res5 = (Excel.Range)ws.Cells[82, 1];
                    rngLP = ws.Range[res4, res5].EntireRow;
                    rngLP.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                    stageCount = stageCount + 12;
                    break;
                case 3:
                    res4 = (Excel.Range)ws.Cells[stageCount + 18, 1];
                    res5 = (Excel.Range)ws.Cells[82, 1];
                    rngLP = ws.Range[res4, res5].EntireRow;
                    rngLP.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                    stageCount = stageCount + 18;
                    break;
                case 4:
                    res4 = (Excel.Range)ws.Cells[stageCount + 24, 1];
                    res5 = (Excel.Range)ws.Cells[82, 1];
                    rngLP = ws.Range[res4, res5].EntireRow;
                    rngLP.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                    stageCount = stageCount + 24;
                    break;
                case 5:
                    res4 = (Excel.Range)ws.Cells[stageCount + 30, 1];
                    res5 = (Excel.Range)ws.Cells[82, 1];
                    rngLP = ws.Range[res4, res5].EntireRow;
                    rngLP.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                    stageCount = stageCount + 30;
                    break;
            }

            // For PassType above 1, a horizontal page break goes in at the total row, and the
            // caller learns of it through pagebreakAdded.
            if (PassType > 1)
            {
                ws.HPageBreaks.Add(ws.Range["A" + stageCount.ToString(), System.Type.Missing]);
                pagebreakAdded = true;
            }

            if (Globals.cmbLanguage == "English")
                ws.Cells[stageCount, 1] = "Total Power Consumption";
            else
                ws.Cells[stageCount, 1] = "总功耗";

            // Only the total label cell in column 1 is made bold.
            Excel.Range fmt2 = (Excel.Range)ws.Cells[stageCount, 1];
            rngLP = ws.Range[fmt2, fmt2];
            rngLP.Font.Bold = true;
            ws.Cells[stageCount, 4] = UnitHelper.GetUnitName((short)5, UnitHelper.PowerUnit);
            // The displayed total is rounded to two places, while TurboTotalPower keeps the
            // unrounded sum. RowAfterPumpSection points four rows below the total for the sections
            // that follow.
            ws.Cells[stageCount, 5] = Math.Round(power1, 2);
            TurboTotalPower = power1;
            RowAfterPumpSection = stageCount + 4;
            // Single-stage layouts delete the template cells named pdPass22 and pdPass32, shifting
            // cells left; two-pass and two-stage layouts delete only pdPass32.
            if (FlowsheetData.isSingleStage)
            {
                rngLP = ws.Range["pdPass22", "pdPass22"];
                rngLP.Delete(Excel.XlDeleteShiftDirection.xlShiftToLeft);
                rngLP = ws.Range["pdPass32", "pdPass32"];
                rngLP.Delete(Excel.XlDeleteShiftDirection.xlShiftToLeft);
            }
            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
            {
                rngLP = ws.Range["pdPass32", "pdPass32"];
                rngLP.Delete(Excel.XlDeleteShiftDirection.xlShiftToLeft);
            }
        }

        #endregion

#endregion
    }
}
