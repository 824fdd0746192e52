/*
 * Fills the process data worksheet of the Excel report from the current flowsheet. It pastes the
 * resized flowsheet picture, removes unused pass columns, and writes the feed and stream flows,
 * TDS and temperatures. It then has ProcessROSection, ProcessPumpSection and ProcessDoseSection
 * fill their blocks, followed by antiscalant rows, notes and the cartridge filter block. The
 * helpers share the sheet row through RowAfterPumpSection. ProcessDoseSection marks softener use
 * in the SoftnerID array, which is reset before that call and scanned after it. The order of calls
 * matters because each block starts where the previous one ended.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using Excel = Microsoft.Office.Interop.Excel;

namespace AppUI
{
    public partial class ExcelReport
    {
        /// <summary>
        /// ws must contain the named ranges used below, such as ProcessFlowData, pdPass1 and
        /// pdPass11. The img parameter is replaced by its resized copy and is used only for the
        /// picture.
        /// </summary>
        private void ProcessDataSheet(Worksheet ws, Image img)
        {
            int intRow = 0;
            double num = 0.0;
            Range sdata = null;
            Range value = null;
            Range value2 = null;
            // ProcessPumpSection sets flag by ref. When it is true, no page break is added before
            // the chemical block.
            bool flag = false;
            int softenerId = 0;
            // Pasting the picture is best effort. Any failure while resizing, copying or pasting
            // is swallowed, so the rest of the sheet is still filled.
            try
            {
                // The clipboard is cleared before and after, so no earlier clipboard content is
                // pasted and the image is not left there afterwards.
                Clipboard.Clear();
                // Both three-pass variants get 760x300. A single stage gets 1000x350, and every
                // other layout gets 850x350.
                img = ((!FlowsheetData.isThreePass && !FlowsheetData.isThreePassInter) ? ((!FlowsheetData.isSingleStage) ? ResizeImage(img, new Size(850, 350)) : ResizeImage(img, new Size(1000, 350))) : ResizeImage(img, new Size(760, 300)));
                Clipboard.SetImage(img);
                // The picture is anchored with its top-left corner at cell A5.
                ws.Paste(ws.Cells[5, 1], ws.Cells[5, 1]);
                Clipboard.Clear();
            }
            catch
            {
            }
            // Replaces "Pass" with "RO" anywhere inside cell text, without matching case, so a
            // heading such as "Pass 1" becomes "RO 1".
            ws.Cells.Replace("Pass", "RO", XlLookAt.xlPart, XlSearchOrder.xlByRows, false, false);
            // A single stage deletes both the pdPass2 and pdPass3 cells, and two-pass or two-stage
            // deletes only pdPass3. Shifting left closes the gap, and three-pass layouts keep all
            // three.
            if (FlowsheetData.isSingleStage)
            {
                sdata = ws.Range["pdPass2", "pdPass2"];
                sdata.Delete(XlDeleteShiftDirection.xlShiftToLeft);
                sdata = ws.Range["pdPass3", "pdPass3"];
                sdata.Delete(XlDeleteShiftDirection.xlShiftToLeft);
            }
            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
            {
                sdata = ws.Range["pdPass3", "pdPass3"];
                sdata.Delete(XlDeleteShiftDirection.xlShiftToLeft);
            }
            // Units go on the ProcessFlowData row itself and values start one row below. Example:
            // with the name on row 20, the units are in C20 and I20, the feed in row 21, stream 33
            // in row 22, stream 34 in row 23, the design name in E25 and the temperatures in row
            // 26.
            sdata = ws.Range["ProcessFlowData", "ProcessFlowData"];
            intRow = sdata.Row + 1;
            ws.Cells[(intRow - 1), 3] = flowUnit;
            ws.Cells[(intRow - 1), 9] = "mg/L";
            // Flows are converted to the display flow unit before writing. The feed TDS comes from
            // the first water analysis row as two-decimal text, while the TDS of streams 33 and 34
            // is written as numbers.
            num = StreamsHelper.GetStreamFlow(0);
            num = UnitHelper.ToExtFlow(num, UnitHelper.FlowUnit);
            ws.Cells[intRow, 3] = num;
            ws.Cells[intRow, 9] = Utilities.GetValue(WinflowsData.WaterAnalysis.Rows[0]["tds"]).ToString("0.00");
            intRow += 1;
            num = StreamsHelper.GetStreamFlow(33);
            num = UnitHelper.ToExtFlow(num, UnitHelper.FlowUnit);
            ws.Cells[intRow, 3] = num;
            num = StreamsHelper.GetStreamTDS(33);
            ws.Cells[intRow, 9] = num;
            intRow += 1;
            num = StreamsHelper.GetStreamFlow(34);
            num = UnitHelper.ToExtFlow(num, UnitHelper.FlowUnit);
            ws.Cells[intRow, 3] = num;
            num = StreamsHelper.GetStreamTDS(34);
            ws.Cells[intRow, 9] = num;
            // Leaves one blank row before the design name.
            intRow += 2;
            ws.Cells[intRow, 5] = designName;
            intRow += 1;
            // The temperature row puts the unit in column B, then label and value pairs in C-D,
            // E-F and G-H.
            ws.Cells[intRow, 2] = tempUnit;
            ws.Cells[intRow, 3] = ((Globals.cmbLanguage == "English") ? "RO-1:" : "一级RO:");
            ws.Cells[intRow, 4] = Globals.RO1Temp;
            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
            {
                ws.Cells[intRow, 5] = ((Globals.cmbLanguage == "English") ? "RO-2:" : "二级RO:");
                ws.Cells[intRow, 6] = Globals.RO2Temp;
            }
            if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                if (Globals.cmbLanguage == "English")
                {
                    ws.Cells[intRow, 5] = "RO-2:";
                    ws.Cells[intRow, 6] = Globals.RO2Temp;
                    ws.Cells[intRow, 7] = "RO-3:";
                    ws.Cells[intRow, 8] = Globals.RO3Temp;
                }
                else
                {
                    ws.Cells[intRow, 5] = "二级RO:";
                    ws.Cells[intRow, 6] = Globals.RO2Temp;
                    ws.Cells[intRow, 7] = "RO-3:";
                    ws.Cells[intRow, 8] = Globals.RO3Temp;
                }
            }
            // Excel names are not case-sensitive, so both ends refer to the same pdPass1 cell. The
            // RO section starts one row below it.
            sdata = ws.Range["pdpass1", "pdPass1"];
            intRow = sdata.Row + 1;
            ProcessROSection(ws, intRow);
            sdata = ws.Range["pdpass11", "pdPass11"];
            intRow = sdata.Row + 1;
            // After this call, RowAfterPumpSection holds the first row after the pump block.
            ProcessPumpSection(ws, intRow, ref flag);
            // The pump section reports where it stopped. The chemical block starts from this row.
            intRow = RowAfterPumpSection;
            // The chemical header and column titles are written only when any dose or Argo option
            // is on. Otherwise the dose section starts directly at the pump section's end row.
            if (FlowsheetData.isFeedPreDose || FlowsheetData.isFeedAfterDose || FlowsheetData.isPreProductDose || FlowsheetData.isProduct1Dose || FlowsheetData.isProductDose || FlowsheetData.isInterDose || FlowsheetData.isArgoAnalyzer || FlowsheetData.isArgoConc)
            {
                // Adds a page break above the chemical block only for PassType 2 or lower, and
                // only when the pump section left flag false.
                if (PassType <= 2 && !flag)
                {
                    ws.HPageBreaks.Add(ws.Range["A" + intRow, System.Type.Missing]);
                }
                // Gives the header cell the workbook name ChemicAdd.
                sdata = ws.Cells[intRow, 1];
                sdata.Name = "ChemicAdd";
                ws.Cells[intRow, 1] = ((Globals.cmbLanguage == "English") ? "Chemical Additions" : "化学加药");
                value = ws.Cells[intRow, 1];
                value2 = ws.Cells[intRow, 9];
                sdata = ws.Range[value, value2];
                sdata.Interior.Color = Color.FromArgb(0, 98, 169);
                sdata.Font.Color = Color.White;
                sdata.Font.Bold = true;
                intRow += 1;
                // Column E holds Kg/Day and column F holds mg/L in feed. E through H are bold and
                // realigned.
                ws.Cells[intRow, 1] = ((Globals.cmbLanguage == "English") ? "Addition (chemical as 100 %)" : "化学品加入量(100%纯度)");
                ws.Cells[intRow, 5] = "Kg/Day";
                ws.Cells[intRow, 6] = "mg/L in feed";
                value = ws.Cells[intRow, 1];
                sdata = ws.Range[value, value];
                sdata.Font.Bold = true;
                value = ws.Cells[intRow, 5];
                value2 = ws.Cells[intRow, 8];
                sdata = ws.Range[value, value2];
                sdata.HorizontalAlignment = 4;
                sdata.Font.Bold = true;
                intRow += 1;
            }
            // All six SoftnerID slots are zeroed so that values from an earlier run cannot trigger
            // the NaCl note. Any slot holding 10 after the dose section turns the note on.
            for (int i = 0; i < 6; i++)
            {
                SoftnerID[i] = 0;
            }
            ProcessDoseSection(ws, intRow);
            for (int j = 0; j < 6; j++)
            {
                if (SoftnerID[j] == 10)
                {
                    softenerId = 10;
                    break;
                }
            }
            // ProcessDoseSection leaves the row after its last dose row in RowAfterPumpSection, so
            // the antiscalant rows follow the dose rows.
            intRow = RowAfterPumpSection;
            // The analyzer option takes precedence and reads the Argo row with key 1. The
            // concentrate option reads key 2. Find looks rows up by the table's primary key, and a
            // missing row writes nothing.
            if (FlowsheetData.isArgoAnalyzer || FlowsheetData.isArgoConc)
            {
                if (FlowsheetData.isArgoAnalyzer && WinflowsData.Argo != null && WinflowsData.Argo.Rows.Count > 0)
                {
                    DataRow dataRow = WinflowsData.Argo.Rows.Find(1);
                    if (dataRow != null)
                    {
                        ws.Cells[intRow, 1] = ((Globals.cmbLanguage == "English") ? "Antiscalant in Feed +" : "给水阻垢剂 +");
                        // An empty antiscalant name is shown as "None". BrinePPM goes to column E
                        // and DosedPPM to column F, both as two-decimal text.
                        ws.Cells[intRow, 4] = (Convert.ToString(dataRow["AScalantName"]).Equals(string.Empty) ? "None" : Convert.ToString(dataRow["AScalantName"]));
                        ws.Cells[intRow, 5] = Utilities.GetValue(dataRow["BrinePPM"]).ToString("0.00");
                        ws.Cells[intRow, 6] = Utilities.GetValue(dataRow["DosedPPM"]).ToString("0.00");
                        intRow += 1;
                        // The aluminium line is added only when AluminiumFeedPPM is not zero.
                        if (Utilities.GetValue(dataRow["AluminiumFeedPPM"]) != 0f)
                        {
                            if (Globals.cmbLanguage == "English")
                            {
                                ws.Cells[intRow, 1] = "Al in feed(mg/L)";
                                ws.Cells[intRow, 4] = Utilities.GetValue(dataRow["AluminiumFeedPPM"]).ToString("0.00");
                                intRow += 1;
                            }
                            else
                            {
                                ws.Cells[intRow, 1] = "给水铝(mg/L)";
                                ws.Cells[intRow, 4] = Utilities.GetValue(dataRow["AluminiumFeedPPM"]).ToString("0.00");
                                intRow += 1;
                            }
                        }
                    }
                }
                else if (WinflowsData.Argo != null && WinflowsData.Argo.Rows.Count > 0 && FlowsheetData.isArgoConc)
                {
                    DataRow dataRow = WinflowsData.Argo.Rows.Find(2);
                    if (dataRow != null)
                    {
                        ws.Cells[intRow, 1] = ((Globals.cmbLanguage == "English") ? "Antiscalant in Feed *" : "给水阻垢剂 *");
                        ws.Cells[intRow, 4] = (Convert.ToString(dataRow["AScalantName"]).Equals(string.Empty) ? "None" : Convert.ToString(dataRow["AScalantName"]));
                        ws.Cells[intRow, 5] = Utilities.GetValue(dataRow["BrinePPM"]).ToString("0.00");
                        ws.Cells[intRow, 6] = Utilities.GetValue(dataRow["DosedPPM"]).ToString("0.00");
                        intRow += 1;
                        if (Utilities.GetValue(dataRow["AluminiumFeedPPM"]) != 0f)
                        {
                            if (Globals.cmbLanguage == "English")
                            {
                                ws.Cells[intRow, 1] = "Al in conc.(mg/L)";
                                ws.Cells[intRow, 4] = Utilities.GetValue(dataRow["AluminiumConcPPM"]).ToString("0.00");
                                intRow += 1;
                            }
                            else
                            {
                                ws.Cells[intRow, 1] = "浓水铝(mg/L)";
                                ws.Cells[intRow, 4] = Utilities.GetValue(dataRow["AluminiumConcPPM"]).ToString("0.00");
                                intRow += 1;
                            }
                        }
                    }
                }
                // The NaCl footnote is written after one blank row.
                if (softenerId == 10)
                {
                    intRow += 1;
                    ws.Cells[intRow, 1] = ((Globals.cmbLanguage == "English") ? "# This is the amount of NaCl added to the stream. 2-3 times as much NaCl might be needed for resin regeneration." : "# 这是水中加入NaCl的量。树脂再生可能需要2-3倍NaCl的理论剂量。");
                }
                intRow += 1;
                if (FlowsheetData.isArgoAnalyzer)
                {
                    ws.Cells[intRow, 1] = ((Globals.cmbLanguage == "English") ? "Note: The added antiscalant will exit with the concentrate." : "注：加入的阻垢剂将随着浓水排出去。");
                }
                value = ws.Cells[intRow, 1];
                value2 = ws.Cells[intRow, 9];
                sdata = ws.Range[value, value2];
                sdata.Font.Bold = true;
                intRow += 1;
                // The footnote marker matches the label above: "+" for the analyzer row and "*"
                // for the concentrate row.
                if (FlowsheetData.isArgoAnalyzer)
                {
                    ws.Cells[intRow, 1] = ((Globals.cmbLanguage == "English") ? "+ Argo Analyzer calculations are based on the feed concentrations and 100 percent rejections of all relevant species" : "+ Argo分析计算是基于给水浓度及所有相关组分100%的脱除率。");
                    intRow += 1;
                }
                else if (FlowsheetData.isArgoConc)
                {
                    ws.Cells[intRow, 1] = ((Globals.cmbLanguage == "English") ? "* Argo Analyzer calculations are based on the Winflows calculated concentrate concentrations" : "* Argo分析计算是基于Winflow计算的浓水浓度。");
                    intRow += 1;
                }
                // The NF notice depends on IsElementNF as it stands after FindIf_isElementNF(1).
                // It adds a blank row, then four text rows, each advancing intRow by
                // post-increment.
                FlowsheetData.FindIf_isElementNF(1);
                if (FlowsheetData.IsElementNF)
                {
                    intRow += 1;
                    if (Globals.cmbLanguage == "English")
                    {
                        ws.Cells[intRow++, 1] = "Argo Analyzer is not reliable for predicting scaling in concentrates from NF of seawater.";
                        ws.Cells[intRow++, 1] = "For NF at up to 75 percent permeate recovery of seawater containing up to 44 g/L sulfate, 0.7 g/L calcium, and 0.15 mg/L barium,";
                        ws.Cells[intRow++, 1] = "in the pH-range 5-9, add to the seawater feed 4.5 ppm MDC150 or 3.6 ppm MDC775 to prevent scaling.";
                        ws.Cells[intRow++, 1] = "For operation outside of those parameters, contact the Prironex CMS team for advice.";
                    }
                    else
                    {
                        ws.Cells[intRow++, 1] = "Argo Analyzer目前无法可靠地预测海水体系NF中的浓水结垢。";
                        ws.Cells[intRow++, 1] = "对于离子浓度高达硫酸根44 g/L、钙0.7 g/L、钡0.15 mg/L，pH在5-9，回收率达到75%的海水NF系统中，";
                        ws.Cells[intRow++, 1] = "应在进水中添加4.5 ppm MDC150或3.6 ppm MDC775以防止结垢。";
                        ws.Cells[intRow++, 1] = "对于超出以上范围的情况，请联系Veolia CMS团队获取建议。";
                    }
                }
            }
            else
            {
                // Without Argo rows, the NaCl footnote still gets a blank row before it and one
                // row after it.
                if (softenerId == 10)
                {
                    intRow += 1;
                    ws.Cells[intRow, 1] = ((Globals.cmbLanguage == "English") ? "# This is the amount of NaCl added to the stream. 2-3 times as much NaCl might be needed for resin regeneration." : "# 这是水中加入NaCl的量。树脂再生可能需要2-3倍NaCl的理论剂量。");
                    intRow += 1;
                }
            }
            // When no Argo option is on, or the Argo table has no rows, five whole rows starting
            // at intRow are deleted and the rows below shift up. Example: intRow 40 removes rows
            // 40 to 44.
            if (!(FlowsheetData.isArgoConc || FlowsheetData.isArgoAnalyzer) || WinflowsData.Argo.Rows.Count == 0)
            {
                value = ws.Cells[intRow, 1];
                value2 = ws.Cells[intRow + 4, 1];
                sdata = ws.Range[value, value2];
                sdata.EntireRow.Delete(XlDeleteShiftDirection.xlShiftUp);
            }
            try
            {
                // The cartridge filter header goes one row below the current position.
                intRow += 1;
                ws.Cells[intRow, 1] = ((Globals.cmbLanguage == "English") ? "Cartridge Filter" : "筒式过滤器");
                value = ws.Cells[intRow, 1];
                value2 = ws.Cells[intRow, 9];
                sdata = ws.Range[value, value2];
                sdata.Interior.Color = Color.FromArgb(0, 98, 169);
                sdata.Font.Color = Color.White;
                sdata.Font.Bold = true;
                intRow += 1;
                // The first CF row's columns 1 and 2 go into column A on two consecutive rows.
                if (FlowsheetData.isCF)
                {
                    if (WinflowsData.CF.Rows.Count > 0)
                    {
                        ws.Cells[intRow, 1] = Convert.ToString(WinflowsData.CF.Rows[0][1]);
                        ws.Cells[intRow + 1, 1] = Convert.ToString(WinflowsData.CF.Rows[0][2]);
                    }
                    else
                    {
                        // sdata still refers to the header band, so its row is deleted when the CF
                        // table is empty or the CF option is off.
                        sdata.EntireRow.Delete(XlDeleteShiftDirection.xlShiftUp);
                    }
                }
                else
                {
                    sdata.EntireRow.Delete(XlDeleteShiftDirection.xlShiftUp);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
