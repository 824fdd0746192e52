/*
 * Builds the pump summary part of a PDF report for a flowsheet of up to three RO stages or passes:
 * a title bar, a six-column data table and a total-power row, each added to pdfDoc in that order.
 * ProcessPumpSection reads temperatures, flows, pressures and efficiencies from WinflowsData,
 * RODataHelper, FlowsheetData and Globals, converts them with UnitHelper, and appends formatted
 * strings to four ArrayLists. Three lists hold row labels (pump name, parameter, unit) and are
 * rendered once as the first three columns. The fourth holds one stage's values and is rendered as
 * one column per stage. Main, ERD booster, inter-stage and booster pump powers accumulate into
 * totalPower1 for the closing row.
 */
using System;
using System.Collections;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using Utilities = WinflowsCalcDLL.Utility.Utilities;

namespace AppUI
{
    internal partial class PdfReport
    {
        #region Process Pump Section
        private void ProcessPumpSection()
        {
            // Outer grid: three label columns plus one value column for each of the three passes,
            // so exactly six cells form its single row.
            PdfPTable table = new PdfPTable(6);
            // table1 carries only the section title bar; table2, table3 and table4 collect the
            // pump-name, parameter and unit columns, and table6 is rebuilt for each pass.
            PdfPTable table1 = new PdfPTable(1);
            PdfPTable table2 = new PdfPTable(1);
            PdfPTable table3 = new PdfPTable(1);
            PdfPTable table4 = new PdfPTable(1);
            PdfPTable table5 = new PdfPTable(1);
            PdfPTable table6 = new PdfPTable(1);

            PdfPCell cell = new PdfPCell();

            // The title text and font follow the report language; any value other than "English"
            // takes the Chinese branch.
            if (Globals.cmbLanguage == "English")
                cell = WriteCellByCell("Pump Summary", arialBold, 1, 0, 1, 0);
            else
                cell = WriteCellByCell("泵总结", ChinesefontBold, 1, 0, 1, 0);
            ((Rectangle)cell).Border = 1;
            ((Rectangle)cell).BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
            table1.AddCell(cell);
            table1.SpacingBefore = 10;
            // Every table in this section uses the same 118 percent width, which keeps the title
            // bar, data grid and total row aligned.
            table1.WidthPercentage = 118f;
            table1.SetWidths(new float[] { 5f });
            pdfDoc.Add(table1);

            int num_RO_0, num_RO_1;
            bool flag = false;
            double FlowPass1;
            // Running total of pump power for the final row; pass 0 sets it and later pumps add to
            // it.
            double totalPower1 = 0;
            double Flow1;
            float wcPower, effPump, powerPump, speed;
            // fromPressPump, toPressPump and pumpFeedFlow carry pass 0 values into the work
            // exchanger power formula.
            float fromPressPump = 0, toPressPump = 0, pumpFeedFlow = 0;

            // Rows are built by position: index i of sPDFPumpData (pump name), sPDFPumpData1
            // (parameter) and sPDFPumpData2 (unit) describe the same row, and sPDFPumpData3 holds
            // that row's value for the current pass. The lists must grow in step or the columns
            // drift out of alignment.
            System.Collections.ArrayList sPDFPumpData = new ArrayList();
            System.Collections.ArrayList sPDFPumpData1 = new ArrayList();
            System.Collections.ArrayList sPDFPumpData2 = new ArrayList();
            System.Collections.ArrayList sPDFPumpData3 = new ArrayList();
            if (Globals.cmbLanguage == "English")
            {
                // Main pump block: one name row whose parameter and unit cells are blank, followed
                // by five parameter rows whose name cell is " ".
                sPDFPumpData.Add("Main Pump");
                sPDFPumpData1.Add(" ");
                sPDFPumpData2.Add(" ");
                sPDFPumpData.Add(" ");
                sPDFPumpData1.Add("Feed Flow");
                sPDFPumpData2.Add(flowUnit);
                sPDFPumpData.Add(" ");
                sPDFPumpData1.Add("Inlet Pressure");
                sPDFPumpData2.Add(pressUnit);
                sPDFPumpData.Add(" ");
                sPDFPumpData1.Add("Discharge Pressure");
                sPDFPumpData2.Add(pressUnit);
                sPDFPumpData.Add(" ");
                sPDFPumpData1.Add("Total Efficiency");
                sPDFPumpData2.Add("%");
                sPDFPumpData.Add(" ");
                // The Power row's unit is appended after the language branch, so the unit list
                // matches the other two lists in length.
                sPDFPumpData1.Add("Power");
            }
            else
            {
                sPDFPumpData.Add("主泵");
                sPDFPumpData1.Add(" ");
                sPDFPumpData2.Add(" ");
                sPDFPumpData.Add(" ");
                sPDFPumpData1.Add("给水流量");
                sPDFPumpData2.Add(flowUnit);
                sPDFPumpData.Add(" ");
                sPDFPumpData1.Add("入口压力");
                sPDFPumpData2.Add(pressUnit);
                sPDFPumpData.Add(" ");
                sPDFPumpData1.Add("出口压力");
                sPDFPumpData2.Add(pressUnit);
                sPDFPumpData.Add(" ");
                sPDFPumpData1.Add("总效率");
                sPDFPumpData2.Add("%");
                sPDFPumpData.Add(" ");
                sPDFPumpData1.Add("功率");
            }
            // The power unit label is looked up with UnitPowerSystem.English and the current
            // UnitHelper.PowerUnit.
            sPDFPumpData2.Add(UnitHelper.GetUnitName((short)UnitPowerSystem.English, UnitHelper.PowerUnit));
            // These pressure values and strstages are shared across all passes and reused as
            // scratch values in each branch.
            double pump1PressIns = 0, pump1PressOut = 0; string strstages="";
            // One iteration per stage or pass, 0 to 2, each using RODataHelper.roData[pass]; every
            // iteration ends by adding one value column to the outer table.
            for (int pass = 0; pass < 3; pass++)
            {
                // Globals.Temperature is set first because DensityFromMolal reads it below. The
                // stream used depends on the pass and, for pass 1, on whether the flowsheet is
                // two-stage.
                if (pass == 0)
                {
                    Globals.Temperature = WinflowsData.streams[6].Temperature;
                }
                else if (pass == 1)
                {
                    if (FlowsheetData.isTwoStage)
                        Globals.Temperature = WinflowsData.streams[16].Temperature;
                    else
                        Globals.Temperature = WinflowsData.streams[14].Temperature;
                }
                else
                    Globals.Temperature = WinflowsData.streams[24].Temperature;

                // The value list and its column table are reset each pass, so each column holds
                // only that pass's values.
                sPDFPumpData3.Clear();

                table6 = new PdfPTable(1);

                // English labels read "RO n" for two-stage flowsheets and "Pass n" otherwise, with
                // n = pass + 1.
                if (Globals.cmbLanguage == "English")
                {
                    if(FlowsheetData.isTwoStage)strstages = "RO";
                    else strstages = "Pass";
                    sPDFPumpData3.Add(strstages + " " + (pass + 1).ToString());
                }
                else
                {
                    // The Chinese branch keeps the "RO n" labels for two-stage flowsheets and uses
                    // Chinese ordinal labels for passes.
                    if (pass == 0)
                    {
                        if (FlowsheetData.isTwoStage) sPDFPumpData3.Add("RO 1");
                        else sPDFPumpData3.Add("一级");
                    }
                    else if (pass == 1)
                    {
                        if (FlowsheetData.isTwoStage) sPDFPumpData3.Add("RO 2");
                        else sPDFPumpData3.Add("二级");
                    }
                    else if (pass == 2)
                    {
                        if (FlowsheetData.isTwoStage) sPDFPumpData3.Add("RO 3");
                        else sPDFPumpData3.Add("三级");
                    }
                }

                // The solute weight percent of the stage feed is computed from its ions and, with
                // the temperature set above, gives the feed density.
                double SoluteConc11 = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[pass])));
                double dens11 = Chemistry.DensityFromMolal(SoluteConc11, Globals.Temperature);

                // The stage feed flow is divided by the density and by the water fraction (1 −
                // wt%/100). Example: 100 ÷ 1.02 ÷ (1 − 0.035) ≈ 101.6.
                FlowPass1 = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[pass]);
                FlowPass1 = FlowPass1 / dens11 / (1 - 0.01f * SoluteConc11);

                // The field keeps this internal-unit flow for the ERD booster flow calculation
                // further down. Flow1 keeps the same value, because the local is converted to
                // display units next.
                this.FlowPass1 = FlowPass1;
                Flow1 = FlowPass1;

                FlowPass1 = UnitHelper.ToExtFlow(FlowPass1, UnitHelper.FlowUnit);

                // With an ERD, pass 0's feed flow comes from the work exchanger table instead of
                // the stage feed. Passes 1 and 2 show the stage flow formatted as "0.00", or a
                // blank when it is zero or less.
                if (FlowsheetData.isERI)
                {
                    int erdLocator = 0;
                    // With no ERDLocator rows, erdLocator stays 0 and is compared with
                    // ERDLocator.Concentrate as is.
                    if (WinflowsData.ERDLocator.Rows.Count > 0)
                    {
                        erdLocator = Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][(int)ERDIndex.ERDLocatorValue]);
                    }
                    if (pass > 0 && FlowPass1 > 0)
                        sPDFPumpData3.Add(FlowPass1.ToString("0.00"));
                    else if (pass > 0)
                        sPDFPumpData3.Add(" ");
                    // A concentrate-side ERD sums the ERD_Feed_Flow and ERD_Feed_Flow_SW rows,
                    // each converted from the scientific flow unit; any other locator uses
                    // ERD_Feed_Flow alone.
                    if (erdLocator == (int)ERDLocator.Concentrate)
                    {
                        if (WinflowsData.WorkExchanger.Rows.Count > 0 && pass == 0)//按逻辑 ROboosterpump主泵没有给料流量
                        {
                            FlowPass1 = UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[(int)WorkExchanger.ERD_Feed_Flow]["Value"]), (short)UnitQVCFlow.Scientific)
                            + UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[(int)WorkExchanger.ERD_Feed_Flow_SW]["Value"]), (short)UnitQVCFlow.Scientific);// 淡化水量+浓淡化水浓量

                            this.FlowPass1 = FlowPass1;

                            // The main pump feed flow is saved as a float for the work exchanger
                            // power formula in the pass 0 pump block.
                            pumpFeedFlow = Convert.ToSingle(FlowPass1);

                            if (FlowPass1 > 0)
                            {
                                // Scientific flow units print as mantissa and exponent
                                // ("0.00e+00"); other units use two decimals.
                                if (UnitHelper.FlowUnit == (short)UnitQVCFlow.Scientific)
                                    sPDFPumpData3.Add(UnitHelper.ToExtFlow(FlowPass1, UnitHelper.FlowUnit).ToString("0.00e+00"));
                                else
                                    sPDFPumpData3.Add(UnitHelper.ToExtFlow(FlowPass1, UnitHelper.FlowUnit).ToString("0.00"));
                            }
                            else
                                sPDFPumpData3.Add(" ");
                        }
                    }
                    else
                    {
                        if (WinflowsData.WorkExchanger.Rows.Count > 0 && pass == 0)//按逻辑 ROboosterpump主泵没有给料流量
                        {
                            FlowPass1 = UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[(int)WorkExchanger.ERD_Feed_Flow]["Value"]), (short)UnitQVCFlow.Scientific);
                            this.FlowPass1 = FlowPass1;

                            pumpFeedFlow = Convert.ToSingle(FlowPass1);

                            if (FlowPass1 > 0)
                            {
                                if (UnitHelper.FlowUnit == (short)UnitQVCFlow.Scientific)
                                    sPDFPumpData3.Add(UnitHelper.ToExtFlow(FlowPass1, UnitHelper.FlowUnit).ToString("0.00e+00"));
                                else
                                    sPDFPumpData3.Add(UnitHelper.ToExtFlow(FlowPass1, UnitHelper.FlowUnit).ToString("0.00"));
                            }
                            else
                                sPDFPumpData3.Add(" ");
                        }
                    }
                }
                else
                {
                    // Without an ERD, every pass shows its own stage feed flow already in display
                    // units, or a blank when the flow is not positive.
                    if (FlowPass1 > 0)
                    {
                        if (UnitHelper.FlowUnit == (Int16)UnitQVCFlow.Scientific)
                            sPDFPumpData3.Add(FlowPass1.ToString("0.00e+00"));
                        else
                            sPDFPumpData3.Add(FlowPass1.ToString("0.00"));
                    }
                    else
                        sPDFPumpData3.Add(" ");
                }

                // Defaults apply before each pass. Motor efficiency starts at 96 and VFD
                // efficiency at 97, and these stay in use only if no pump row with key 1 is found.
                wcPower = 0;
                effPump = 0;
                speed = 0;
                powerPump = 96;
                float VFDPowEff = 97;
                float pressPump1 = 0;
                // Pass 0 describes the main high-pressure pump, whose data is the Pump table row
                // with primary key 1.
                if (pass == 0)
                {
                    if (WinflowsData.Pump.Rows.Count > 0)
                    {
                        // Inlet pressure is shown in display units and, rounded to two decimals,
                        // becomes the start point of the pressure rise.
                        pump1PressIns = Utilities.GetValue(WinflowsData.Pump.Rows.Find(1)["InletPress"]);
                        pump1PressIns = UnitHelper.ToExtPres(pump1PressIns, UnitHelper.PresUnit);
                        sPDFPumpData3.Add(pump1PressIns.ToString("0.00"));
                        fromPressPump = Convert.ToSingle(Math.Round(pump1PressIns, 2));
                    }

                    // Discharge pressure comes from the pump row when
                    // Globals.isRO1PumpDischargePressure is set, and otherwise from the first
                    // stage's feed pressure.
                    if (Globals.isRO1PumpDischargePressure)
                    {
                        if (WinflowsData.Pump.Rows.Count > 0)
                        {
                            pump1PressOut = Utilities.GetValue(WinflowsData.Pump.Rows.Find(1)["DischargePress"]);
                            pump1PressOut = UnitHelper.ToExtPres(pump1PressOut, UnitHelper.PresUnit);
                            toPressPump = Convert.ToSingle(Math.Round(pump1PressOut, 2));
                        }
                    }
                    else
                    {
                        pump1PressOut = RODataHelper.GetROStageFeedPress(RODataHelper.roData[0]); ;
                        pump1PressOut = UnitHelper.ToExtPres(pump1PressOut, UnitHelper.PresUnit);
                        toPressPump = Convert.ToSingle(Math.Round(pump1PressOut, 2));
                    }

                    double TurboBoosterPress = 0;
                    // When a turbo booster sits on stage 1, its boost is subtracted from the shown
                    // discharge pressure and later added to the inlet pressure passed to
                    // CalculateHP. toPressPump keeps the value before the subtraction.
                    if(FlowsheetData.isTurbo && Globals.TurboOnStage==1)
                    {
                        TurboBoosterPress = Globals.TurboBoostPressure;
                        pump1PressOut -= UnitHelper.ToExtPres(TurboBoosterPress, UnitHelper.PresUnit);
                    }
                    sPDFPumpData3.Add(pump1PressOut.ToString("0.00"));

                    // Get Efficiency
                    DataRow _myRow = WinflowsData.Pump.Rows.Find(1);
                    if (_myRow != null)
                    {
                        // These are percentages; they are combined into one total efficiency
                        // below.
                        effPump = Utilities.GetValue(_myRow["Efficiency"]);
                        powerPump = Utilities.GetValue(_myRow["MotorEff"]);
                        VFDPowEff = Utilities.GetValue(_myRow["VFDEff"]);
                    }

                    if (_myRow != null)
                        pressPump1 = Utilities.GetValue(_myRow["InletPress"]) + Convert.ToSingle(TurboBoosterPress);

                    // CalculateHP returns the power and fills speed by reference. A Pelton wheel
                    // table then replaces the power with a value from that table.
                    wcPower = Utilities.CalculateHP(1, effPump, powerPump, VFDPowEff, pressPump1, ref speed);
                    if (FlowsheetData.isPelton)
                    {
                        if (WinflowsData.PeltonWheel.Rows.Count > 0)
                        {
                            wcPower = Convert.ToSingle(WinflowsData.PeltonWheel.Rows[16]["Value"]);
                        }
                    }

                    // Total efficiency is the product of the three percentages scaled back to a
                    // percentage. Example: 80 × 96 × 97 ÷ 10000 = 74.50.
                    effPump = effPump * powerPump * VFDPowEff;
                    effPump /= 10000f;

                    sPDFPumpData3.Add(effPump.ToString("0.00"));
                    // With a work exchanger, power is recomputed from the pressure rise and the
                    // main pump feed flow. This replaces the CalculateHP or Pelton value.
                    if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    {
                        // The rise is converted from display units to internal units and then to
                        // the SI pressure unit before it enters the power formula.
                        float _dp = (float)UnitHelper.ToIntPres(toPressPump - fromPressPump, UnitHelper.PresUnit);
                        _dp = (float)UnitHelper.ToExtPres(_dp, (short)UnitPowerSystem.SI);
                        // Power = 100 × dp × flow ÷ (efficiency ÷ 100), converted afterwards to
                        // the display power unit. Example: 100 × 5 × 2 ÷ 0.745 ≈ 1342.28 before
                        // conversion.
                        wcPower = 100 * _dp * pumpFeedFlow / (effPump / 100);
                        wcPower = (float)UnitHelper.ToExtPower(wcPower, UnitHelper.PowerUnit);
                    }
                    sPDFPumpData3.Add(wcPower.ToString("0.00"));

                    // Pass 0 sets the total rather than adding to it, so the total starts from the
                    // main pump's rounded power.
                    totalPower1 = Math.Round(Convert.ToDouble(wcPower), 2);
                }

                else if (pass == 1 && FlowsheetData.isInterPump)
                {
                    num_RO_0 = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);

                    pump1PressOut = UnitHelper.ToExtPres((double)RODataHelper.GetROStageBackPress(RODataHelper.roData[0], 0), UnitHelper.PresUnit);

                    // Minimum search starting from bank 0. With a bank count of 0 or 1, bank 0's
                    // back pressure is the result.
                    for (Int16 loop = 0; loop < num_RO_0; loop++)
                    {
                        pump1PressIns = UnitHelper.ToExtPres((double)RODataHelper.GetROStageBackPress(RODataHelper.roData[0], loop), UnitHelper.PresUnit);

                        if (pump1PressIns < pump1PressOut)
                        {
                            pump1PressOut = pump1PressIns;
                        }
                    }

                    pump1PressIns = pump1PressOut;

                    // In two-stage mode, the suction pressure is instead the concentrate pressure
                    // of the first stage's last bank.
                    if (FlowsheetData.isTwoStage)
                    {
                        pump1PressIns = UnitHelper.ToExtPres((double)RODataHelper.GetROStageConcPress(RODataHelper.roData[0], num_RO_0 - 1), UnitHelper.PresUnit);
                    }

                    // A NaN suction pressure is shown as 0 so the cell prints a number.
                    if (double.IsNaN(pump1PressIns))
                        pump1PressIns = 0;

                    sPDFPumpData3.Add(pump1PressIns.ToString("0.00"));

                    // The pump discharge is the second stage's feed pressure.
                    pump1PressOut = RODataHelper.GetROStageFeedPress(RODataHelper.roData[1]);

                    pump1PressOut = UnitHelper.ToExtPres(pump1PressOut, UnitHelper.PresUnit);

                    sPDFPumpData3.Add(pump1PressOut.ToString("0.00"));

                    effPump = 0;
                    pressPump1 = 0;
                    wcPower = 0;

                    // CalculateEfficiency fills efficiency, power and pressure by reference for
                    // booster pump 1. The efficiency is scaled by 10000, as in the main pump
                    // block.
                    Utilities.CalculateEfficiency((int)RO_Booster_Pumps.ROBoosterPump1, ref effPump, ref wcPower, ref pressPump1);

                    effPump /= 10000f;

                    sPDFPumpData3.Add(effPump.ToString("0.00"));
                    sPDFPumpData3.Add(wcPower.ToString("0.00"));

                    totalPower1 += wcPower;
                }
                else if (pass == 2 && FlowsheetData.isPreProductPump)
                {
                    num_RO_1 = RODataHelper.GetRONumBanks(RODataHelper.roData[1]);

                    pump1PressOut = UnitHelper.ToExtPres((double)RODataHelper.GetROStageBackPress(RODataHelper.roData[1], 0), UnitHelper.PresUnit);

                    for (Int16 loop = 0; loop < num_RO_1; loop++)
                    {
                        pump1PressIns = UnitHelper.ToExtPres((double)RODataHelper.GetROStageBackPress(RODataHelper.roData[1], loop), UnitHelper.PresUnit);

                        if (pump1PressIns < pump1PressOut)
                        {
                            pump1PressOut = pump1PressIns;
                        }
                    }

                    pump1PressIns = pump1PressOut;

                    if (double.IsNaN(pump1PressIns))
                        pump1PressIns = 0;

                    sPDFPumpData3.Add(pump1PressIns.ToString("0.00"));

                    pump1PressOut = RODataHelper.GetROStageFeedPress(RODataHelper.roData[2]);

                    pump1PressOut = UnitHelper.ToExtPres(pump1PressOut, UnitHelper.PresUnit);

                    sPDFPumpData3.Add(pump1PressOut.ToString("0.00"));

                    effPump = 0;
                    pressPump1 = 0;

                    Utilities.CalculateEfficiency((int)RO_Booster_Pumps.ROBoosterPump2, ref effPump, ref wcPower, ref pressPump1);

                    effPump /= 10000f;

                    sPDFPumpData3.Add(effPump.ToString("0.00"));
                    sPDFPumpData3.Add(wcPower.ToString("0.00"));

                    totalPower1 += wcPower;
                }
                else
                {
                    sPDFPumpData3.Add(" ");
                    sPDFPumpData3.Add(" ");
                    sPDFPumpData3.Add(" ");
                    sPDFPumpData3.Add(" ");
                }

                // PDFFlow1 holds a flow in display units and PDFFlow2 the same flow in internal
                // units; both are reset before each block.
                Double PDFFlow1, PDFFlow2;
                PDFFlow1 = 0;
                PDFFlow2 = 0;


                //ERD Booster pump data
                if (FlowsheetData.isERI && pass == 0)
                {
                    if (Globals.cmbLanguage == "English")
                    {
                        sPDFPumpData.Add("ERD Booster Pump");
                        sPDFPumpData1.Add(" ");
                        sPDFPumpData2.Add(" ");
                        sPDFPumpData.Add(" ");
                        sPDFPumpData1.Add("Feed Flow");
                        sPDFPumpData2.Add(flowUnit);
                        sPDFPumpData.Add(" ");
                        sPDFPumpData1.Add("Pressure Increase");
                        sPDFPumpData2.Add(pressUnit);
                        sPDFPumpData.Add(" ");
                        sPDFPumpData1.Add("Efficiency");
                        sPDFPumpData2.Add(pressUnit);
                        sPDFPumpData.Add(" ");
                        sPDFPumpData1.Add("Power");
                    }
                    else
                    {
                        sPDFPumpData.Add("二段前增压泵");
                        sPDFPumpData1.Add(" ");
                        sPDFPumpData2.Add(" ");
                        sPDFPumpData.Add(" ");
                        sPDFPumpData1.Add("给水流量");
                        sPDFPumpData2.Add(flowUnit);
                        sPDFPumpData.Add(" ");
                        sPDFPumpData1.Add("压力增加");
                        sPDFPumpData2.Add(pressUnit);
                        sPDFPumpData.Add(" ");
                        sPDFPumpData1.Add("效率");
                        sPDFPumpData2.Add(pressUnit);
                        sPDFPumpData.Add(" ");
                        sPDFPumpData1.Add("功率");
                    }

                    sPDFPumpData2.Add(UnitHelper.GetUnitName((short)UnitPowerSystem.English, UnitHelper.PowerUnit));

                    // Values are added only when work exchanger rows exist. The first entry is a
                    // blank for the block's name row.
                    if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    {
                        double ERDPressIncrease = 0;
                        sPDFPumpData3.Add(" ");
                        // The booster carries the stage feed minus the flow stored in the
                        // FlowPass1 field, both passed through ToExtFlow. Example: 100 − 60 = 40,
                        // which is also stored in MainFeedFlow.
                        PDFFlow1 = UnitHelper.ToExtFlow(Flow1, UnitHelper.FlowUnit) - UnitHelper.ToExtFlow(this.FlowPass1, UnitHelper.FlowUnit);
                        sPDFPumpData3.Add(PDFFlow1.ToString("0.00"));

                        MainFeedFlow = PDFFlow1;

                        ERDPressIncrease = UnitHelper.ToExtPres(Globals.BoosterPressIncrease, UnitHelper.PresUnit);

                        sPDFPumpData3.Add(ERDPressIncrease.ToString("0.00"));
                        sPDFPumpData3.Add(Globals.BoosterEfficiency.ToString("0.00"));
                        // The booster's power is read from the work exchanger table, not computed
                        // here, and is added to the total as well.
                        sPDFPumpData3.Add(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[(int)WorkExchanger.ERD_Booster_Pump_Power]["Value"]).ToString("0.00"));

                        totalPower1 += Convert.ToDouble(WinflowsData.WorkExchanger.Rows[(int)WorkExchanger.ERD_Booster_Pump_Power]["Value"]);
                    }
                }
                else if (FlowsheetData.isERI && (pass == 1 || pass == 2))
                {
                    sPDFPumpData3.Add(" ");
                    sPDFPumpData3.Add(" ");
                    sPDFPumpData3.Add(" ");
                    sPDFPumpData3.Add(" ");
                    sPDFPumpData3.Add(" ");
                }


                //Interstage and Pre-Product pump data
                int numRO_Banks1 = 0;
                int maxRO_Banks = 0;
                PDFFlow1 = 0;
                PDFFlow2 = 0;

                double pressIncrease = 0, pressIncreaseExt = 0;
                float efficiency = 0;

                int roNumbanks = 0;
                int interStageNums = 0;
                int maxIntepump = 0;

                // Labels are built once, on pass 0. Each stage's booster count uses banks from
                // index 0, and the largest count over the three stages sets how many booster label
                // blocks follow.
                if (pass == 0)
                {
                    for (int pass1 = 0; pass1 < 3; pass1++)
                    {
                        roNumbanks = RODataHelper.roData[pass1].numBanks;
                        interStageNums = 0;
                        for (int i = 0; i < roNumbanks; i++)
                        {
                            DataRow myRow = null;
                            // ROElementData rows are found by the composite key (stage number,
                            // bank number), both counted from 1.
                            myRow = WinflowsData.ROElementData.Rows.Find(new object[] { pass1 + 1, i + 1 });
                            if (myRow != null)
                            {
                                if (myRow[(int)RODataColumn.Dp] != DBNull.Value)
                                {
                                    if (Convert.ToDouble(myRow[(int)RODataColumn.Dp]) != 0)
                                    {
                                        interStageNums++;
                                    }
                                }
                            }
                        }

                        if (maxIntepump < interStageNums)
                            maxIntepump = interStageNums;
                    }

                    // Each booster label block has five rows. Ordinal name rows are written only
                    // for loop values 0 to 4.
                    for (int loop = 0; loop < maxIntepump; loop++)
                    {
                        if (Globals.cmbLanguage == "English")
                        {
                            if (loop == 0)
                                sPDFPumpData.Add((loop + 1) + "st Booster Pump");
                            if (loop == 1)
                                sPDFPumpData.Add((loop + 1) + "nd  Booster Pump");
                            if (loop == 2)
                                sPDFPumpData.Add((loop + 1) + "rd Booster Pump");
                            if (loop == 3 || loop == 4)
                                sPDFPumpData.Add((loop + 1) + "th Booster Pump");

                            sPDFPumpData1.Add(" ");
                            sPDFPumpData2.Add(" ");
                            sPDFPumpData.Add(" ");
                            sPDFPumpData1.Add("Feed Flow");
                            sPDFPumpData2.Add(flowUnit);
                            sPDFPumpData.Add(" ");
                            sPDFPumpData1.Add("Pressure Increase");
                            sPDFPumpData2.Add(pressUnit);
                            sPDFPumpData.Add(" ");
                            sPDFPumpData1.Add("Efficiency");
                            sPDFPumpData2.Add(pressUnit);
                            sPDFPumpData.Add(" ");
                            sPDFPumpData1.Add("Power");
                        }
                        else
                        {
                            if (loop == 0)
                                sPDFPumpData.Add("二段前增压泵");
                            if (loop == 1)
                                sPDFPumpData.Add("三段前增压泵");
                            if (loop == 2)
                                sPDFPumpData.Add("四段前增压泵");
                            if (loop == 3)
                                sPDFPumpData.Add("五段前增压泵");
                            if (loop == 4)
                                sPDFPumpData.Add("六段前增压泵");
                            sPDFPumpData1.Add(" ");
                            sPDFPumpData2.Add(" ");
                            sPDFPumpData.Add(" ");
                            sPDFPumpData1.Add("给水流量");
                            sPDFPumpData2.Add(flowUnit);
                            sPDFPumpData.Add(" ");
                            sPDFPumpData1.Add("压力增加");
                            sPDFPumpData2.Add(pressUnit);
                            sPDFPumpData.Add(" ");
                            sPDFPumpData1.Add("效率");
                            sPDFPumpData2.Add(pressUnit);
                            sPDFPumpData.Add(" ");
                            sPDFPumpData1.Add("功率");
                        }

                        // This unit row closes the block, matching the Power parameter row added
                        // just above.
                        sPDFPumpData2.Add(UnitHelper.GetUnitName((short)UnitPowerSystem.English, UnitHelper.PowerUnit));
                    }
                }


                // maxRO_Banks ends up equal to the current pass's bank count.
                maxRO_Banks = 0;
                numRO_Banks1 = 0;
                numRO_Banks1 = RODataHelper.roData[(pass)].numBanks;

                if (numRO_Banks1 > maxRO_Banks)
                {
                    maxRO_Banks = numRO_Banks1;
                }

                // Bank 0 is skipped, so for each pass a booster is listed for every later bank
                // with a non-zero Dp, in bank order. A pass with fewer boosters gives a shorter
                // column.
                for (int i = 0; i < maxRO_Banks; i++)
                {
                    if (i != 0)
                    {
                        DataRow myRow = null;
                        myRow = WinflowsData.ROElementData.Rows.Find(new object[] { pass + 1, i + 1 });
                        if (myRow != null)
                        {
                            if (myRow[(int)RODataColumn.Dp] != DBNull.Value)
                            {
                                if (Convert.ToDouble(myRow[(int)RODataColumn.Dp]) != 0)
                                {
                                    flag = true;
                                    // The blank fills the booster's name row; the feed flow then
                                    // uses the same density and water-fraction correction as the
                                    // stage feed, applied to that bank's ions and flow.
                                    sPDFPumpData3.Add(" ");
                                    SoluteConc11 = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[pass],i)));
                                    dens11 = Chemistry.DensityFromMolal(SoluteConc11, Globals.Temperature);

                                    FlowPass1 = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[pass], i);
                                    FlowPass1 = FlowPass1 / dens11 / (1 - 0.01f * SoluteConc11);
                                    PDFFlow2 = FlowPass1;
                                    FlowPass1 = UnitHelper.ToExtFlow(FlowPass1, UnitHelper.FlowUnit);
                                    PDFFlow1 = FlowPass1;
                                    sPDFPumpData3.Add(FlowPass1.ToString("0.00"));
                                    efficiency = 0;

                                    // The matching element row supplies the pressure increase (Dp)
                                    // and the booster efficiency percentage.
                                    foreach (DataRow row in WinflowsData.ROElementData.Rows)
                                    {
                                        if (Convert.ToInt64(row[0]) == (long)pass + 1 && Convert.ToInt64(row[1]) == i + 1)
                                        {
                                            if (row[(int)RODataColumn.Dp] != DBNull.Value)
                                                pressIncrease = Convert.ToDouble(row[(int)RODataColumn.Dp]);
                                            // A boosted bank with efficiency 0 gets 70 written
                                            // into its element row, so the default persists in the
                                            // data table for later readers of that row.
                                            if (Utilities.GetValue(row["PressureBoost"]) > 0 && Utilities.GetValue(row[(int)RODataColumn.BoosterPumpEff]) == 0)
                                            {
                                                row[(int)RODataColumn.BoosterPumpEff] = "70";
                                                efficiency = Convert.ToSingle(row[(int)RODataColumn.BoosterPumpEff]);
                                            }
                                            else
                                                efficiency = Utilities.GetValue(row[(int)RODataColumn.BoosterPumpEff]);
                                            break;
                                        }
                                    }

                                    pressIncreaseExt = UnitHelper.ToExtPres(pressIncrease, UnitHelper.PresUnit);

                                    sPDFPumpData3.Add(pressIncreaseExt.ToString("0.00"));
                                    sPDFPumpData3.Add(efficiency.ToString("0.00"));

                                    double interstagePower = 0;
                                    // For the power formula, Dp is converted to the SI unit and
                                    // efficiency to a fraction. Power = 100 × Dp × internal flow ÷
                                    // efficiency, then converted to the display power unit.
                                    pressIncreaseExt = UnitHelper.ToExtPres(pressIncrease, (short)UnitPowerSystem.SI);
                                    efficiency = efficiency / 100;

                                    interstagePower = 100 * pressIncreaseExt * PDFFlow2 / efficiency;

                                    interstagePower = UnitHelper.ToExtPower(interstagePower, UnitHelper.PowerUnit);

                                    sPDFPumpData3.Add(interstagePower.ToString("0.00"));

                                    totalPower1 += interstagePower;
                                }
                            }
                        }
                    }
                }

                // The label columns are rendered after pass 0 has appended the main, ERD and
                // booster label rows. Adding them before pass 0's value column puts them in outer
                // cells 1 to 3.
                if (pass == 0)
                {
                    for (int i = 0; i < sPDFPumpData1.Count; i++)
                    {
                        cell = null;
                        // A non-blank pump-name entry marks the first row of a pump block and gets
                        // a light gray name cell.
                        if (sPDFPumpData[i].ToString() != " ")
                        {
                            if (Globals.cmbLanguage == "English")
                            { 
                                cell = WriteCellByCell(sPDFPumpData[i].ToString(), arialBold_gray, 1, 0, 1, 0);
                                ((Rectangle)cell).BackgroundColor = BaseColor.LightGray;
                                table2.AddCell(cell);
                                cell = WriteCellByCell(sPDFPumpData1[i].ToString(), arial, 1, 0, 1, 0);
                                table3.AddCell(cell);
                                cell = WriteCellByCell(sPDFPumpData2[i].ToString(), arial, 1, 0, 1, 0);
                                table4.AddCell(cell);
                            }
                            else
                            {
                                cell = WriteCellByCell(sPDFPumpData[i].ToString(), ChinesefontBold, 1, 0, 1, 0);
                                ((Rectangle)cell).BackgroundColor = BaseColor.LightGray;
                                table2.AddCell(cell);
                                cell = WriteCellByCell(sPDFPumpData1[i].ToString(), ChinesefontBold, 1, 0, 1, 0);
                                table3.AddCell(cell);
                                cell = WriteCellByCell(sPDFPumpData2[i].ToString(), arial, 1, 0, 1, 0);
                                table4.AddCell(cell);


                            }
                        }
                        else
                        {
                            if (Globals.cmbLanguage == "English")
                            {
                                cell = WriteCellByCell(sPDFPumpData[i].ToString(), arialBold, 1, 0, 1, 0);
                                table2.AddCell(cell);
                                cell = WriteCellByCell(sPDFPumpData1[i].ToString(), arial, 1, 0, 1, 0);
                                table3.AddCell(cell);
                                cell = WriteCellByCell(sPDFPumpData2[i].ToString(), arial, 1, 0, 1, 0);
                                table4.AddCell(cell);
                            }
                            else
                            {
                                cell = WriteCellByCell(sPDFPumpData[i].ToString(), ChinesefontBold, 1, 0, 1, 0);
                                table2.AddCell(cell);
                                cell = WriteCellByCell(sPDFPumpData1[i].ToString(), ChinesefontBold, 1, 0, 1, 0);
                                table3.AddCell(cell);
                                cell = WriteCellByCell(sPDFPumpData2[i].ToString(), arial, 1, 0, 1, 0);
                                table4.AddCell(cell);
                            }
                        }
                    }

                    cell = new PdfPCell(table2);
                    table.AddCell(cell);
                    cell = new PdfPCell(table3);
                    table.AddCell(cell);
                    cell = new PdfPCell(table4);
                    table.AddCell(cell);
                }


                // The first value, the pass label, is bold; the other values use the regular font.
                for (int i = 0; i < sPDFPumpData3.Count; i++)
                {
                    if (i == 0)
                    {
                        if (Globals.cmbLanguage == "English")
                            cell = WriteCellByCell(sPDFPumpData3[i].ToString(), arialBold, 1, 0, 1, 0);
                        else
                            cell = WriteCellByCell(sPDFPumpData3[i].ToString(), ChinesefontBold, 1, 0, 1, 0);
                    }
                    else
                    {
                        cell = WriteCellByCell(sPDFPumpData3[i].ToString(), arial, 1, 0, 1, 0);
                    }

                    table6.AddCell(cell);
                }

                // Each pass's value column becomes the next cell of the outer table, giving cells
                // 4, 5 and 6.
                cell = new PdfPCell(table6);
                table.AddCell(cell);
            }

            table.WidthPercentage = 118f;
            // Relative widths: two wider label columns, then the unit column and the three pass
            // columns at 3 each.
            table.SetWidths(new float[] { 4f, 4f, 3f, 3f, 3f, 3f });
            table.SpacingAfter = 10;
            pdfDoc.Add(table);

            // A second six-column table holds the total power row. The third arguments 2, 1 and 3
            // to WriteCellByCell add up to its six columns.
            table = new PdfPTable(6);
            if (Globals.cmbLanguage == "English")
                cell = WriteCellByCell("Total Power Consumption", arialBold_gray, 2, 0, 1, 0);
            else
                cell = WriteCellByCell("总功耗", ChinesefontBold, 2, 0, 1, 0);
            ((Rectangle)cell).Border = 7;
            ((Rectangle)cell).BackgroundColor = BaseColor.LightGray;
            table.AddCell(cell);
            cell = WriteCellByCell(UnitHelper.GetUnitName((short)UnitPowerSystem.English, UnitHelper.PowerUnit), arial, 1, 0, 1, 0);
            ((Rectangle)cell).Border = 7;
            ((Rectangle)cell).BackgroundColor = BaseColor.LightGray;
            table.AddCell(cell);

            // The total is formatted with two decimals, and mask 15 draws all four edges of its
            // cell.
            cell = WriteCellByCell(totalPower1.ToString("0.00"), arial, 3, 0, 1, 0);
            ((Rectangle)cell).Border = 15;
            ((Rectangle)cell).BackgroundColor = BaseColor.LightGray;
            table.AddCell(cell);

            table.WidthPercentage = 118f;
            // The widths here start with 3 rather than 4, so the total row's columns differ
            // slightly from the grid above.
            table.SetWidths(new float[] { 3f, 4f, 3f, 3f, 3f, 3f });
            table.SpacingAfter = 10;
            pdfDoc.Add(table);
        }
        #endregion
    }
}
