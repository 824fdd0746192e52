/*
 * Fills the EDI part of an Excel report sheet from a copy of the WinflowsData.EDI table, reading
 * values by fixed row index from its "Value" column. Stack current, voltage, energy and recovery
 * text goes below the "Current" named range. Pressures and flows go around the "FeedPres" named
 * range, converted to the user's units through UnitHelper. Concentrate pressures are derived from
 * a pressure drop that depends on the stack model and flow direction. Every label is English when
 * Globals.cmbLanguage is "English" and Chinese otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using Excel = Microsoft.Office.Interop.Excel;

namespace AppUI
{
    public partial class ExcelReport
    {

        /// <summary>
        /// Writes text straight into worksheet cells, so the template must define the "Current" and
        /// "FeedPres" named ranges. Cells are placed at fixed offsets from those anchors.
        /// </summary>
        private void EDIFlows_Calculate(Excel.Worksheet ws)
        {
            string TDSPr;
            string PumpDesc = string.Empty;
            string PumpDescOrg = string.Empty;
            string StackElectricDesc = string.Empty;
            string StackPowerDesc;
            string RejPresDesc;
            double PumpPresInt = 0;
            Excel.Range nextRange;
            int rptModeRowOffset = 0;
            int rptModeColOffset = 0;
            // Every read below indexes rows directly, up to row 35, so the table must hold at
            // least 36 rows or the indexer throws.
            DataTable dtEDI = WinflowsData.EDI.Copy();

            // Guards the division on row 26. For example, 100 / 8 gives "12.5". A value of zero or
            // less leaves StackElectricDesc empty, which the block below then tests for.
            if (Convert.ToDouble(dtEDI.Rows[26]["Value"]) > 0)
                StackElectricDesc = Math.Round(Convert.ToDouble(dtEDI.Rows[27]["Value"]) / Convert.ToDouble(dtEDI.Rows[26]["Value"]), 1).ToString();

            StackPowerDesc = Math.Round(Convert.ToDouble(dtEDI.Rows[28]["Value"]), 0).ToString();
            TDSPr = Math.Round(Convert.ToDouble(dtEDI.Rows[31]["Value"]), 2).ToString();
            RejPresDesc = Math.Round(Convert.ToDouble(dtEDI.Rows[25]["Value"]), 1).ToString();

            // StackElectricDesc is empty only when row 26 was not positive. In that case all four
            // summary values are shown as "0", discarding the voltage, energy and recovery
            // computed just above.
            if (string.IsNullOrEmpty(StackElectricDesc))
            {
                string newValue = "0";
                RejPresDesc = newValue;
                TDSPr = newValue;
                StackPowerDesc = newValue;
                StackElectricDesc = newValue;
            }

            // Starts at the row of the "Current" range in column 4. The post-increment on each
            // write moves down one row, giving four consecutive lines.
            nextRange = ws.Range["Current", "Current"];
            rptModeRowOffset = nextRange.Row;
            rptModeColOffset = 4;
            ws.Cells[rptModeRowOffset++, rptModeColOffset] = Globals.cmbLanguage == "English"
                                                                 ? "Current/Stack = " + StackElectricDesc + " A"
                                                                 : "电流/模块 = " + StackElectricDesc + " A";
            ws.Cells[rptModeRowOffset++, rptModeColOffset] = Globals.cmbLanguage == "English"
                                                                 ? "Stack Voltage = " + StackPowerDesc + " V"
                                                                 : "电压 = " + StackPowerDesc + " V";
            ws.Cells[rptModeRowOffset++, rptModeColOffset] = Globals.cmbLanguage == "English"
                                                                 ? "Energy Consumption = " + TDSPr + " kWh/m3"
                                                                 : "能耗 = " + TDSPr + " kWh/m3";
            ws.Cells[rptModeRowOffset++, rptModeColOffset] = Globals.cmbLanguage == "English"
                                                                 ? "Maximum Recovery = " + RejPresDesc + " %"
                                                                 : "最高回收率 = " + RejPresDesc + " %";

            // Pressures are rounded to one decimal and the pump and flush flows to two. Each value
            // is followed by the unit name UnitHelper returns for the current setting.
            string FeedPres = Math.Round(UnitHelper.ToExtPres(Convert.ToDouble(dtEDI.Rows[6]["Value"]), UnitHelper.PresUnit), 1) + " " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
            string FeedFlow = Math.Round(UnitHelper.ToExtFlow(Convert.ToDouble(dtEDI.Rows[33]["Value"]), UnitHelper.FlowUnit), 1) + " " + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
            string ProdPres = Math.Round(UnitHelper.ToExtPres(Convert.ToDouble(dtEDI.Rows[32]["Value"]), UnitHelper.PresUnit), 1) + " " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
            string ProdFlow = Math.Round(UnitHelper.ToExtFlow(Convert.ToDouble(dtEDI.Rows[17]["Value"]), UnitHelper.FlowUnit), 1) + " " + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
            string PumpFlow = Math.Round(UnitHelper.ToExtFlow(Convert.ToDouble(dtEDI.Rows[34]["Value"]), UnitHelper.FlowUnit), 2) + " " + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
            string FlushFlow = Math.Round(UnitHelper.ToExtFlow(Convert.ToDouble(dtEDI.Rows[35]["Value"]), UnitHelper.FlowUnit), 2) + " " + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
            // Builds PumpPresInt in unit 9 from the feed pressure in row 6. When PresUnit is not
            // 3, the value first goes through ToIntPres with unit 3, then through ToExtPres with
            // unit 9.
            if (UnitHelper.PresUnit != 3)
            {
                PumpPresInt = UnitHelper.ToIntPres(Convert.ToDouble(dtEDI.Rows[6]["Value"]), 3);
                PumpPresInt = UnitHelper.ToExtPres(PumpPresInt, 9);
            }
            else
            {
                PumpPresInt = UnitHelper.ToExtPres(Convert.ToDouble(dtEDI.Rows[6]["Value"]), 9);
            }

            if (PumpPresInt > 0)
            {
                // C# evaluates 20 / 14.504 first, so about 1.379 is subtracted from PumpPresInt.
                // With PresUnit 9 the result is already in display units. Any other unit is
                // converted with ToExtPres after the subtraction.
                if (UnitHelper.PresUnit == 9)
                    PumpDesc = Math.Round(PumpPresInt - 20 / 14.504, 1) + " " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
                else
                    PumpDesc = Math.Round(UnitHelper.ToExtPres(PumpPresInt - 20 / 14.504, UnitHelper.PresUnit), 1) + " " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
            }
            else
            {
                PumpDesc = "0" + " " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
            }
            // From the "FeedPres" row, column 1 holds the feed side and column 6 the product side.
            // The outputs use row offsets 0, 1, 4, 5, 10 and 11.
            nextRange = ws.Range["FeedPres", "FeedPres"];
            rptModeRowOffset = nextRange.Row;
            rptModeColOffset = 6;

            ws.Cells[rptModeRowOffset, 1] = Globals.cmbLanguage == "English" ? "Feed Pressure= " + FeedPres : "进水压力= " + FeedPres;
            ws.Cells[rptModeRowOffset + 1, 1] = Globals.cmbLanguage == "English" ? "Feed Flow= " + FeedFlow : "进水流量= " + FeedFlow;
            ws.Cells[rptModeRowOffset, rptModeColOffset] = Globals.cmbLanguage == "English" ? "Product Pressure= " + ProdPres : "产水压力= " + ProdPres;
            ws.Cells[rptModeRowOffset + 1, rptModeColOffset] = Globals.cmbLanguage == "English" ? "Product Flow= " + ProdFlow : "产水流量= " + ProdFlow;

            ws.Cells[rptModeRowOffset + 10, rptModeColOffset] = Globals.cmbLanguage == "English" ? "Max.Electrode Bleed Pressure= " + PumpDesc : "最大极水压力= " + PumpDesc;
            ws.Cells[rptModeRowOffset + 11, rptModeColOffset] = Globals.cmbLanguage == "English" ? "Electrode Bleed Flow= " + FlushFlow : "极水流量= " + FlushFlow;

            // PumpPresInt is recomputed from the product pressure in row 32. The electrode bleed
            // text above was already written, so it keeps the feed-based value.
            if (UnitHelper.PresUnit != 3)
            {
                PumpPresInt = UnitHelper.ToIntPres(Convert.ToDouble(dtEDI.Rows[32]["Value"]), 3);
                PumpPresInt = UnitHelper.ToExtPres(PumpPresInt, 9);
            }
            else
            {
                PumpPresInt = UnitHelper.ToExtPres(Convert.ToDouble(dtEDI.Rows[32]["Value"]), 9);
            }

            string PumpPresM = string.Empty;
            string PumpPresC = string.Empty;

            double pressDrop;
            double tempValue = UnitHelper.ToExtFlow(Convert.ToDouble(dtEDI.Rows[34]["Value"]), UnitHelper.FlowUnit);

            // Row 26 is divided here without the > 0 check used earlier. In double arithmetic a
            // zero gives infinity or NaN rather than an exception.
            if (UnitHelper.FlowUnit == 5)
                pressDrop = tempValue / Convert.ToDouble(dtEDI.Rows[26]["Value"]);
            else
                pressDrop = tempValue / Convert.ToDouble(dtEDI.Rows[26]["Value"]) * 4.40287;

            double IPPress;
            // Model names not listed fall through to the 0.1333 divisor. For example, on an MK-3 a
            // pressDrop of 1.2 gives IPPress 3.
            if (EDIStackModel == "MK-3" || EDIStackModel == "MK-3PharmHT")
                IPPress = pressDrop / 0.4;
            else if (EDIStackModel == "E-Cell-3X" || EDIStackModel == "MK-7")
                IPPress = pressDrop / 0.57;
            else
                IPPress = pressDrop / 0.1333;

            // BPress never goes below 10. IPPress 3 gives max(10, 12) = 12, while IPPress 2 gives
            // 10.
            double BPress = Math.Max(10, IPPress * 4);

            if (PumpPresInt > 0)
            {
                // In counter-current mode the outlet value is PumpPresInt minus (BPress + 5) /
                // 14.504. With BPress 12 that subtracts about 1.172. In co-current mode BPress /
                // 14.504 is added instead.
                if (!Globals.EDICoCurrentFlow)
                    PumpPresM = Math.Round(UnitHelper.ToExtPres(PumpPresInt - (BPress + 5) / 14.504, UnitHelper.PresUnit), 1) + " " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
                else
                    PumpPresM = Math.Round(UnitHelper.ToExtPres(PumpPresInt + BPress / 14.504, UnitHelper.PresUnit), 1) + " " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
                PumpDescOrg = PumpPresM;

                // Both flow directions produce the same value here: PumpPresInt minus about 0.345,
                // converted and rounded.
                if (!Globals.EDICoCurrentFlow)
                    PumpPresM = Math.Round(UnitHelper.ToExtPres(PumpPresInt - 5 / 14.504, UnitHelper.PresUnit), 1) + " " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
                else
                    PumpPresM = Math.Round(UnitHelper.ToExtPres(PumpPresInt - 5 / 14.504, UnitHelper.PresUnit), 1) + " " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
                PumpDesc = PumpPresM;
            }
            // A negative PumpPresInt skips both blocks. PumpDesc then keeps the earlier electrode
            // bleed text and PumpDescOrg stays empty.
            if (PumpPresInt == 0)
            {
                PumpDesc = "0 " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
                PumpDescOrg = "0 " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
            }

            // The two flow directions swap which column shows the inlet and which shows the outlet
            // pressure. They also swap where the bleed flow line goes.
            if (!Globals.EDICoCurrentFlow)
            {
                ws.Cells[rptModeRowOffset + 4, 1] = Globals.cmbLanguage == "English" ? "Max. Conc. outlet pressure= " + PumpDescOrg : "最大浓水出水压力= " + PumpDescOrg;
                ws.Cells[rptModeRowOffset + 5, 1] = Globals.cmbLanguage == "English" ? "Conc.Bleed Flow= " + PumpFlow : "浓水出水流量= " + PumpFlow;

                ws.Cells[rptModeRowOffset + 4, rptModeColOffset] = Globals.cmbLanguage == "English" ? "Max.Conc.inlet Pressure= " + PumpDesc : "最大浓水进水压力= " + PumpDesc;
            }
            else
            {
                ws.Cells[rptModeRowOffset + 4, 1] = Globals.cmbLanguage == "English" ? "Max.Conc.inlet Pressure= " + PumpDescOrg : "最大浓水进水压力= " + PumpDescOrg;

                ws.Cells[rptModeRowOffset + 4, rptModeColOffset] = Globals.cmbLanguage == "English" ? "Max. Conc. outlet pressure= " + PumpDesc : "最大浓水出水压力= " + PumpDesc;
                ws.Cells[rptModeRowOffset + 5, rptModeColOffset] = Globals.cmbLanguage == "English" ? "Conc.Bleed Flow= " + PumpFlow : "浓水出水流量= " + PumpFlow;
                Excel.Shape shp;
                shp = ws.Shapes.Item("Line 172");
                shp.Rotation = 0f;

                shp = ws.Shapes.Item("Line 173");
                shp.Rotation = 0f;
            }
        }
    }
}
