/*
 * Builds the PDF report's capital and operating cost sheet as one 11-column iTextSharp table and
 * adds it to pdfDoc. The data comes from the CapexOthers and CapexMemb tables: CapexOthers rows
 * are picked by their item column (Flow, Chem, Pump, Stripper), plus one row found by primary key
 * 0 that holds the operating days. Each CapexMemb row becomes one element line. Flow and operating
 * days are read first because every per-m3 figure divides by them, and the running sums from each
 * section feed the closing totals. Two helpers follow: one cuts an error message down to its first
 * line, and one adds a saturation row across four parallel tables.
 */
using System;
using System.Collections;
using System.Data;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Utilities = WinflowsCalcDLL.Utility.Utilities;


namespace AppUI
{
    internal partial class PdfReport
    {
        #region "Capex/Opex"
        /// <summary>
        /// Builds the table by appending cells in order, and iTextSharp starts a new row after
        /// every 11 columns. The third WriteCellByCell argument in each block below therefore adds
        /// up to 11, matching the Colspan of 5 given to the nested tables. A block that doesn't
        /// fill exactly 11 columns shifts every later row.
        /// </summary>
        private void CapexOpexSheet()
        {
            // Eleven columns: a label column followed by five element/vessel pairs, used by every
            // row of the sheet.
            PdfPTable pTable = new PdfPTable(11);
            PdfPCell cell = new PdfPCell();
            // pTableArrayList is only filled in the stripper block further down, where it holds
            // label/value pairs.
            ArrayList pTableArrayList = new ArrayList();

            // The empty checks run before PrintHeader, so a missing cost table produces no header
            // and no table at all.
            if (WinflowsCalcDLL.Data.WinflowsData.WinflowsDataBase.CapexOthers.Rows.Count == 0)
                return;

            if (WinflowsCalcDLL.Data.WinflowsData.WinflowsDataBase.CapexMemb.Rows.Count == 0)
                return;

            // Each language branch prints the page header, then a full-width section title and a
            // blank spacer row.
            if (Globals.cmbLanguage == "English")
            {
                PrintHeader(arialBold_gray, "Capex/Opex");
                cell = WriteCellByCell("Elements and Housing", arialBold, 11, 0, 5, 0, 1);
            }
            else
            {
                PrintHeader(arialBold_gray, "投资/运行成本");
                cell = WriteCellByCell("膜元件与膜壳", ChinesefontBold, 11, 0, 5, 0, 1);
            }
            pTable.AddCell(cell);
            cell = WriteCellByCell(" ", arial, 11, 0, 5, 0);
            pTable.AddCell(cell);

            // flow stays 0 when no Flow row exists. Later per-m3 values divide by it, and float or
            // double division by zero gives infinity or NaN instead of throwing.
            float flow = 0, annualOperating = 0;

            DataRow[] op = WinflowsData.CapexOthers.Select("item = 'Flow'");
            if (op.Length != 0) flow = Utilities.GetValue(op[0]["Cost"]);
            if (Globals.cmbLanguage == "English")
            {
                cell = WriteCellByCell("Product Flow (m3/hr) :", arialBold, 4, 0, 5, 0);
                pTable.AddCell(cell);
                cell = WriteCellByCell(flow.ToString("0.00"), arial, 7, 0, 5, 0);
                pTable.AddCell(cell);

                annualOperating = 0;
                cell = WriteCellByCell("Annual Operating time (days):", arialBold, 4, 0, 5, 0);
                pTable.AddCell(cell);

                // The operating days come from the CapexOthers row whose primary key is 0, not
                // from an item filter like the flow value.
                annualOperating = Utilities.GetValue(WinflowsData.WinflowsDataBase.CapexOthers.Rows.Find(0)["Cost"]);
                cell = WriteCellByCell(annualOperating.ToString("0.00"), arial, 7, 0, 5, 0);
                pTable.AddCell(cell);


                cell = WriteCellByCell(" ", arialBold, 11, 0, 5, 0);
                pTable.AddCell(cell);

                cell = WriteCellByCell("Capital Expenditures", arialBold, 11, 0, 5, 0, 1);
                pTable.AddCell(cell);

                // First header row: one blank label cell, then five headings that each span two
                // columns (1 + 5 × 2 = 11).
                cell = WriteCellByCell(" ", arialBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Count", arialBold, 2, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Cost ($)", arialBold, 2, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("LifeTime (yr)", arialBold, 2, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Total Cost ($)", arialBold, 2, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Total Cost/m3 ($)", arialBold, 2, 1, 5, 1, 2);
                pTable.AddCell(cell);

                // Second header row splits each two-column heading into an element column and a
                // vessel column, in the same order the loop below writes its values.
                cell = WriteCellByCell("Element Name", arialBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Element", arialBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Pressure Vessel", arialBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Element", arialBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Vessel", arialBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Element", arialBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Vessel", arialBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Element", arialBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Vessel", arialBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Element", arialBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Vessel", arialBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                
            }
            else
            {              

                // Mirrors the English block cell for cell. A row added or removed in one branch
                // must be matched in the other, or the shared element loop below no longer lines
                // up with the headers.
                cell = WriteCellByCell("产品流量（m3/hr）：", ChinesefontBold, 4, 0, 5, 0);
                pTable.AddCell(cell);
                cell = WriteCellByCell(flow.ToString("0.00"), arial, 7, 0, 5, 0);
                pTable.AddCell(cell);

                annualOperating = 0;
                cell = WriteCellByCell("每年的工作时间（天）：", ChinesefontBold, 4, 0, 5, 0);
                pTable.AddCell(cell);

                annualOperating = Utilities.GetValue(WinflowsData.WinflowsDataBase.CapexOthers.Rows.Find(0)["Cost"]);
                cell = WriteCellByCell(annualOperating.ToString("0.00"), arial, 7, 0, 5, 0);
                pTable.AddCell(cell);


                cell = WriteCellByCell(" ", ChinesefontBold, 11, 0, 5, 0);
                pTable.AddCell(cell);
                
                cell = WriteCellByCell("资本支出", ChinesefontBold, 11, 0, 5, 0, 1);
                pTable.AddCell(cell);

                cell = WriteCellByCell(" ", ChinesefontBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("数量", ChinesefontBold, 2, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("成本（元）", ChinesefontBold, 2, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("寿命（年）", ChinesefontBold, 2, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("总费用（元）", ChinesefontBold, 2, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("总成本/m3（$）", ChinesefontBold, 2, 1, 5, 1, 2);
                pTable.AddCell(cell);

                cell = WriteCellByCell("膜元件名称", ChinesefontBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("膜元件", ChinesefontBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("压力容器", ChinesefontBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("膜元件", ChinesefontBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("压力容器", ChinesefontBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("膜元件", ChinesefontBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("压力容器", ChinesefontBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("膜元件", ChinesefontBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("压力容器", ChinesefontBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("膜元件", ChinesefontBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
                cell = WriteCellByCell("压力容器", ChinesefontBold, 1, 1, 5, 1, 2);
                pTable.AddCell(cell);
            }

            // Running totals for the Total row and the grand totals. dumCapex sums element
            // capital, sumHousing sums vessel capital, and dumTOpexM and dumTOpexV sum the per-m3
            // element and vessel costs. sumMemb adds only the unit vessel price of each row.
            float dumCapex = 0, sumMemb = 0, sumHousing = 0, dumTOpexM = 0, dumTOpexV = 0;

            foreach (DataRow dr2 in WinflowsCalcDLL.Data.WinflowsData.CapexMemb.Rows)
            {

                // ElementID 900 marks a row that is not looked up in the element catalogue. Its
                // label comes from the text in the first CF row's second column, and its vessel
                // cost per m3 is set to 0 further down.
                if (Utilities.GetValue(dr2["ElementID"]) == 900)
                {
                    string desc = string.Empty;
                    if (WinflowsData.CF.Rows.Count > 0)	//Get the chemical description
                    {
                        string chemDetails = Convert.ToString(WinflowsData.CF.Rows[0][1]);
                        if (chemDetails.Trim().Length > 0)
                        {
                            string firstWord = chemDetails.Substring(0, chemDetails.IndexOf(" "));
                            // The first space's index equals firstWord.Length, so this keeps the text
                            // from the first space (leading space included) up to " Filter
                            // Cartridges at ".
                            desc = chemDetails.Substring(chemDetails.IndexOf(" "), chemDetails.IndexOf(" Filter Cartridges at ") - firstWord.Length);
                        }
                    }

                    // desc stays empty when CF has no rows or its text is blank, so the name cell
                    // is left empty.
                    cell = WriteCellByCell(desc, arial, 1, 0, 5, 0, 0);
                    pTable.AddCell(cell);
                }
                else
                {
                    // The result of MasterData.FindElement for the row's id indexes
                    // ArrayCalculation.elementInfo, and that entry's model text labels the row.
                    string modelName = ArrayCalculation.elementInfo[MasterData.FindElement(Convert.ToInt32(dr2["elementid"]))].model;
                    cell = WriteCellByCell(modelName, arial, 1, 0, 5, 0, 0);
                    pTable.AddCell(cell);
                }

                // ElemCount and ElementCost pass through Convert.ToInt32, so fractional values are
                // rounded to whole numbers both here and in the capital product. The housing
                // fields keep their fractions through GetValue.
                cell = WriteCellByCell((Convert.ToInt32(dr2["ElemCount"])).ToString("0.00"), arial, 1, 0, 5, 0, 0);
                pTable.AddCell(cell);
                cell = WriteCellByCell((Utilities.GetValue(dr2["HousingCount"])).ToString("0.00"), arial, 1, 0, 5, 0, 0);
                pTable.AddCell(cell);
                cell = WriteCellByCell((Convert.ToInt32(dr2["ElementCost"])).ToString("0.00"), arial, 1, 0, 5, 0, 0);
                pTable.AddCell(cell);
                // sumMemb collects the unit vessel price of every row and is printed under the
                // vessel Cost column of the Total row.
                sumMemb += Utilities.GetValue(dr2["HousingCost"]);
                cell = WriteCellByCell((Utilities.GetValue(dr2["HousingCost"])).ToString("0.00"), arial, 1, 0, 5, 0, 0);
                pTable.AddCell(cell);

                cell = WriteCellByCell((Utilities.GetValue(dr2["MembLife"])).ToString("0.00"), arial, 1, 0, 5, 0, 0);
                pTable.AddCell(cell);

                cell = WriteCellByCell((Utilities.GetValue(dr2["HousingLife"])).ToString("0.00"), arial, 1, 0, 5, 0, 0);
                pTable.AddCell(cell);

                // Element capital is count × unit cost, e.g. 24 elements at 500 give 12000. The
                // product is computed in int and then widened to double.
                double zCapex = Convert.ToInt32(dr2["ElemCount"]) * Convert.ToInt32(dr2["ElementCost"]);
                // Convert.ToSingle narrows each row's value to float before it is summed, so the
                // totals carry float precision.
                dumCapex += Convert.ToSingle(zCapex);
                cell = WriteCellByCell(zCapex.ToString("0.00"), arial, 1, 0, 5, 0, 0);
                pTable.AddCell(cell);

                // Vessel capital is vessel count × vessel price, e.g. 4 × 1500 = 6000.
                double sumOfMembH = Utilities.GetValue(dr2["HousingCount"]) * Utilities.GetValue(dr2["HousingCost"]);
                sumHousing += Convert.ToSingle(sumOfMembH);
                cell = WriteCellByCell(sumOfMembH.ToString("0.00"), arial, 1, 0, 5, 0, 0);
                pTable.AddCell(cell);

                // Spreads element capital over every m3 produced in the element's life: cost ÷
                // (m3/hr × 24 hr × days × years). Example: 12000 / 100 = 120, / 24 = 5, / 350 days
                // ≈ 0.0143, / 3 yr ≈ 0.0048, which prints as 0.00.
                double zTOpexM = ((zCapex / flow) / 24) / annualOperating / Utilities.GetValue(dr2["MembLife"]);
                dumTOpexM += Convert.ToSingle(zTOpexM);
                cell = WriteCellByCell(zTOpexM.ToString("0.00"), arial, 1, 0, 5, 0, 0);
                pTable.AddCell(cell);

                // For the 900 row the vessel cost per m3 prints as 0.00 and is left out of
                // dumTOpexV, although its vessel capital was already added to sumHousing.
                if (Utilities.GetValue(dr2["ElementID"]) == 900)
                {
                    cell = WriteCellByCell("0.00", arial, 1, 0, 5, 0, 0);
                    pTable.AddCell(cell);
                }
                else
                {
                    // Same lifetime spreading as the element cost, using the housing life.
                    // Example: 6000 / 100 / 24 / 350 / 10 ≈ 0.0007.
                    double zTOpexV = ((sumOfMembH / flow) / 24) / annualOperating / Utilities.GetValue(dr2["HousingLife"]);
                    dumTOpexV += Convert.ToSingle(zTOpexV);
                    cell = WriteCellByCell(zTOpexV.ToString("0.00"), arial, 1, 0, 5, 0, 0);
                    pTable.AddCell(cell);
                }

            }
            // Total row: eleven single-column cells under the header columns. It has sums only
            // under vessel Cost, both Total Cost columns and both Cost/m3 columns.
            if (Globals.cmbLanguage == "English")
                cell = WriteCellByCell("Total", arial, 1, 0, 5, 0, 0);
            else
                cell = WriteCellByCell("总计", ChinesefontNormal, 1, 0, 5, 0, 0);
            pTable.AddCell(cell);

            cell = WriteCellByCell(" ", arial, 1, 0, 5, 0, 0);
            pTable.AddCell(cell);  //Count
            cell = WriteCellByCell(" ", arial, 1, 0, 5, 0, 0);
            pTable.AddCell(cell);  //Housing Count
            cell = WriteCellByCell(" ", arial, 1, 0, 5, 0, 0);
            pTable.AddCell(cell);  //cost ($)
            cell = WriteCellByCell(sumMemb.ToString("0.00"), arial, 1, 0, 5, 0, 0);
            pTable.AddCell(cell);  //Cost($)
            cell = WriteCellByCell(" ", arial, 1, 0, 5, 0, 0);
            pTable.AddCell(cell);  //element life
            cell = WriteCellByCell(" ", arial, 1, 0, 5, 0, 0);
            pTable.AddCell(cell);  //Housing life
            cell = WriteCellByCell(dumCapex.ToString("0.00"), arial, 1, 0, 5, 0, 0);
            pTable.AddCell(cell);  //Total Capex
            cell = WriteCellByCell(sumHousing.ToString("0.00"), arial, 1, 0, 5, 0, 0);
            pTable.AddCell(cell);  //Sum of Memb. Housing 
            cell = WriteCellByCell(dumTOpexM.ToString("0.00"), arial, 1, 0, 5, 0, 0);
            pTable.AddCell(cell);  //Total Cost/m3 Element
            cell = WriteCellByCell(dumTOpexV.ToString("0.00"), arial, 1, 0, 5, 0, 0);
            pTable.AddCell(cell);  //Total Cost/m3 Housing 

            cell = WriteCellByCell(" ", arial, 11, 0, 5, 0, 0);
            pTable.AddCell(cell);

            // The Dosing and Pumping headings span 5 + 1 + 5 = 11 columns, matching the two nested
            // tables and the blank spacer added below.
            if (Globals.cmbLanguage == "English")
            {               

                cell = WriteCellByCell("Dosing", arialBold, 5, 0, 5, 0, 1);
                pTable.AddCell(cell);

                cell = WriteCellByCell(" ", arial, 1, 0, 5, 0, 0);
                pTable.AddCell(cell);

                cell = WriteCellByCell("Pumping", arialBold, 5, 0, 5, 0, 1);
                pTable.AddCell(cell);
              

                // Nested 4-column table. Its items are first collected in a flat list, four per
                // row, then written out as cells so that the first four become the heading row.
                PdfPTable ptTableDosing = new PdfPTable(4);
                ArrayList ptTableDosingArrayList = new ArrayList();

                ptTableDosingArrayList.Add("Chemical");
                ptTableDosingArrayList.Add("Cost/kg ($)");
                ptTableDosingArrayList.Add("Consumption (kg/hr)");
                ptTableDosingArrayList.Add("Cost/m3 ($)");
                // One row per chemical: Cost holds the price per kg and Misc the consumption, as
                // the cost estimate form saves them.
                DataRow[] rowDosing = WinflowsData.CapexOthers.Select("item = 'Chem'");

                // totDos starts at zero, so with no Chem rows the nested table holds only its
                // headings and the dosing total prints 0.00.
                float totDos = 0;
                foreach (DataRow dr2 in rowDosing)
                {
                    ptTableDosingArrayList.Add(Convert.ToString(dr2["Name"]));
                    ptTableDosingArrayList.Add(Utilities.GetValue(dr2["Cost"]).ToString("0.00"));
                    ptTableDosingArrayList.Add(Utilities.GetValue(dr2["Misc"]).ToString("0.00"));
                    // Dosing cost per m3 is kg/hr × $/kg ÷ m3/hr, e.g. 2 × 1.5 = 3 $/hr, ÷ 100
                    // m3/hr = 0.03. totDos keeps the unrounded sum while the cell shows the
                    // rounded string.
                    float calc = Utilities.GetValue(dr2["Misc"]) * Utilities.GetValue(dr2["Cost"]) / Convert.ToSingle(flow);
                    ptTableDosingArrayList.Add(calc.ToString("0.00"));
                    totDos += calc;

                  
                }

                for (int i = 0; i < ptTableDosingArrayList.Count; i++)
                {
                    // i == 0 is already covered by i < 4, so only the first four list items, the
                    // headings, get the bold heading style.
                    if (i == 0 || i < 4)
                    {
                        cell = WriteCellByCell(ptTableDosingArrayList[i].ToString(), arialBold, 1, 0, 5, 1, 2);
                    }
                    else
                    {
                        
                        cell = WriteCellByCell(ptTableDosingArrayList[i].ToString(), arial, 1, 0, 4, 0, 0);
                    }
                    ptTableDosing.AddCell(cell);
                }

                ptTableDosing.SetWidths(new float[] { 4f, 4f, 4f, 3f });
                // Wrapping the nested table in a cell with Colspan 5 lets it sit inside the
                // 11-column outer table.
                cell = new PdfPCell(ptTableDosing);
                cell.Colspan = 5;
                pTable.AddCell(cell);

                // Blank one-column spacer between the two nested tables. Border 0 removes its
                // border so the gap is not outlined.
                cell = new PdfPCell(new Phrase(" "));
                cell.Border = 0;
                cell.Colspan = 1;
                pTable.AddCell(cell);

                ptTableDosing = new PdfPTable(4);
                ptTableDosingArrayList = new ArrayList();

                ptTableDosingArrayList.Add("Pump");
                ptTableDosingArrayList.Add("Energy Consumtion (kwh/m3)");
                ptTableDosingArrayList.Add("Cost of Power ($/kwh)");
                ptTableDosingArrayList.Add("Cost/m3");
                float totPump1 = 0;
                rowDosing = WinflowsData.CapexOthers.Select("item = 'Pump'");
                foreach (DataRow dr2 in rowDosing)
                {
                    ptTableDosingArrayList.Add(Convert.ToString(dr2["Name"]));
                    ptTableDosingArrayList.Add(Utilities.GetValue(dr2["Misc"]).ToString("0.00"));
                    ptTableDosingArrayList.Add(Utilities.GetValue(dr2["Cost"]).ToString("0.00"));
                    // Pump cost per m3 is kWh/m3 × $/kWh, with no division by flow because the
                    // energy figure is already per m3. Example: 0.8 × 0.1 = 0.08.
                    float calc = Utilities.GetValue(dr2["Misc"]) * Utilities.GetValue(dr2["Cost"]);
                    ptTableDosingArrayList.Add(calc.ToString("0.00"));
                    totPump1 += calc;
                   
                }
                for (int i = 0; i < ptTableDosingArrayList.Count; i++)
                {
                    if (i == 0 || i < 4)
                    {
                        cell = WriteCellByCell(ptTableDosingArrayList[i].ToString(), arialBold, 1, 0, 5, 1, 2);
                    }
                    else
                    {
                        cell = WriteCellByCell(ptTableDosingArrayList[i].ToString(), arial, 1, 0, 5, 0, 0);
                    }
                    ptTableDosing.AddCell(cell);
                }
                // Each nested table needs exactly four relative widths, one per column. The pump
                // table gives its third column less room than the dosing table does.
                ptTableDosing.SetWidths(new float[] { 4f, 4f, 3f, 3f });
                cell = new PdfPCell(ptTableDosing);
                cell.Colspan = 5;
                pTable.AddCell(cell);

                cell = WriteCellByCell(" ", arialBold, 11, 0,5, 0, 0);
                pTable.AddCell(cell);

                // Summary row: 4 + 2 + 4 + 1 = 11 columns.
                cell = WriteCellByCell("Total Dosing Cost/m3 Product ($):", arialBold, 4, 0, 5, 0, 0);
                pTable.AddCell(cell);
                cell = WriteCellByCell(totDos.ToString("0.00"), arial, 2, 0, 5, 0, 0);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Total Pump Cost/m3 Product ($):", arialBold, 4, 0, 5, 0, 0);
                pTable.AddCell(cell);
                cell = WriteCellByCell(totPump1.ToString("0.00"), arial, 1, 0, 5, 0, 0);
                pTable.AddCell(cell);

                float totStrip = 0, totStrippers = 0;
                // pTableArrayList is cleared here and refilled with the stripper label/value
                // pairs.
                pTableArrayList.Clear();
                cell = WriteCellByCell(" ", arial, 11, 0, 5, 0, 0);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Stripping", arialBold, 11, 0, 5, 0, 1);
                pTable.AddCell(cell);

                rowDosing = WinflowsData.CapexOthers.Select("item = 'Stripper'");
                foreach (DataRow dr2 in rowDosing)
                {
                    // Each Stripper row adds five label/value pairs. Misc is read as the stripper
                    // count, Cost as the unit price and EquipmentCost as the lifetime in years.
                    pTableArrayList.Add("Total Strippers:");
                    pTableArrayList.Add(Convert.ToInt32(dr2["Misc"]));
                    pTableArrayList.Add("Cost/Stripper ($):");
                    pTableArrayList.Add(Utilities.GetValue(dr2["Cost"]));
                    pTableArrayList.Add("Stripper Lifetime (yrs):");
                    pTableArrayList.Add(Utilities.GetValue(dr2["EquipmentCost"]));
                    pTableArrayList.Add("Total Stripper Cost ($):");
                    totStrippers = Convert.ToInt32(dr2["Misc"]) * Utilities.GetValue(dr2["Cost"]);
                    pTableArrayList.Add(totStrippers);
                    pTableArrayList.Add("Cost/m3 Product ($):");
                    // Same lifetime spreading as the element rows. Example: 2 × 20000 = 40000, /
                    // 100 = 400, / 24 ≈ 16.67, / 350 ≈ 0.0476, / 10 yr ≈ 0.0048. A 0/0 case, such
                    // as a zero count with zero flow, days or life, yields NaN, which is reset to
                    // 0.
                    totStrip = totStrippers / flow / 24 / annualOperating / Utilities.GetValue(dr2["EquipmentCost"]);
                    if (double.IsNaN(totStrip))
                        totStrip = 0;
                    // With a count of zero the cell shows 0. The boxed int added here takes the
                    // numeric path below because its type name is not String.
                    if (Convert.ToInt32(dr2["Misc"]) > 0)
                        pTableArrayList.Add(totStrip);
                    else
                        pTableArrayList.Add(0);
                }
                
                // The item's type name decides the layout. String labels get a bold 4-column cell
                // and numbers a 7-column cell, so each label/value pair fills one 11-column row.
                // The list must keep strict label, value order, or pairs break across rows.
                for (int i = 0; i < pTableArrayList.Count; i++)
                {
                    Type s = pTableArrayList[i].GetType();
                    if (s.Name == "String")
                    {
                        cell = WriteCellByCell(pTableArrayList[i].ToString(), arialBold, 4, 0, 5, 0, 0);
                        pTable.AddCell(cell);
                    }
                    else
                    {
                        cell = WriteCellByCell(Convert.ToDouble(pTableArrayList[i]).ToString("0.00"), arial, 7, 0, 5, 0, 0);
                        pTable.AddCell(cell);
                    }
                }
               

                cell = WriteCellByCell(" ", arial, 11, 0, 5, 0, 0);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Total", arialBold, 11, 0, 5, 0, 1);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Total Equipment Cost ($):", arialBold, 4, 0, 5, 0, 0);
                pTable.AddCell(cell);
                // Equipment total adds element capital, vessel capital and the stripper capital
                // held in totStrippers.
                float dumTTot = dumCapex + sumHousing + totStrippers;
                cell = WriteCellByCell(dumTTot.ToString("0.00"), arial, 7, 0, 5, 0, 0);
                pTable.AddCell(cell);
                cell = WriteCellByCell("Total Operating Cost/m3 Product ($):", arialBold, 4, 0, 5, 0, 0);
                pTable.AddCell(cell);
                // Operating cost per m3 adds the element and vessel lifetime costs, dosing,
                // pumping and the stripper figure held in totStrip.
                float dumLTC = dumTOpexM + dumTOpexV + totDos + totPump1 + totStrip;
                cell = WriteCellByCell(dumLTC.ToString("0.00"), arial, 7, 0, 5, 0, 0);
                pTable.AddCell(cell);
              

                // A WidthPercentage above 100 makes the table wider than the text area between the
                // margins. SetWidths takes relative widths and needs eleven entries, one per
                // column.
                pTable.WidthPercentage = 118f;
                pTable.SetWidths(new float[] { 5f, 3f, 3f, 3f, 3f, 3f, 3f, 4f, 3f, 3f, 3f });
                // The table reaches the document only here, after every row has been appended.
                pdfDoc.Add(pTable);
            }
            else
            {               
                
                // Chinese counterpart of the English dosing, pumping, stripping and total blocks.
                // The calculations are repeated line for line, so a formula changed in one branch
                // must be changed in the other.
                cell = WriteCellByCell("加药", arialBold, 5, 0, 5, 0, 1);
                pTable.AddCell(cell);
                
                cell = WriteCellByCell(" ", arial, 1, 0, 5, 0, 0);
                pTable.AddCell(cell);
                
                cell = WriteCellByCell("泵系统", arialBold, 5, 0, 5, 0, 1);
                pTable.AddCell(cell);
                

                PdfPTable ptTableDosing = new PdfPTable(4);
                ArrayList ptTableDosingArrayList = new ArrayList();

                ptTableDosingArrayList.Add("药剂");
                ptTableDosingArrayList.Add("成本/公斤（$）");
                ptTableDosingArrayList.Add("用量（kg/hr)）");
                ptTableDosingArrayList.Add("成本/m3 ($)");
                DataRow[] rowDosing = WinflowsData.CapexOthers.Select("item = 'Chem'");

                float totDos = 0;
                foreach (DataRow dr2 in rowDosing)
                {
                    ptTableDosingArrayList.Add(Convert.ToString(dr2["Name"]));
                    ptTableDosingArrayList.Add(Utilities.GetValue(dr2["Cost"]).ToString("0.00"));
                    ptTableDosingArrayList.Add(Utilities.GetValue(dr2["Misc"]).ToString("0.00"));
                    // Same dosing formula as the English branch: consumption × price ÷ flow.
                    float calc = Utilities.GetValue(dr2["Misc"]) * Utilities.GetValue(dr2["Cost"]) / Convert.ToSingle(flow);
                    ptTableDosingArrayList.Add(calc.ToString("0.00"));
                    totDos += calc;

                 
                }

                for (int i = 0; i < ptTableDosingArrayList.Count; i++)
                {
                    if(i == 0 || i < 4)
                    {
                        cell = WriteCellByCell(ptTableDosingArrayList[i].ToString(), ChinesefontBold, 1, 0, 5, 1, 2);
                    }
                    else
                    {
                        cell = WriteCellByCell(ptTableDosingArrayList[i].ToString(), ChinesefontBold, 1, 0, 4, 0, 0);
                    }
                    ptTableDosing.AddCell(cell);
                }

                ptTableDosing.SetWidths(new float[] { 4f, 4f, 4f, 3f });
                cell = new PdfPCell(ptTableDosing);
                cell.Colspan = 5;
                pTable.AddCell(cell);

                cell = new PdfPCell(new Phrase(" "));
                cell.Border = 0;
                cell.Colspan = 1;
                pTable.AddCell(cell);

                ptTableDosing = new PdfPTable(4);
                ptTableDosingArrayList = new ArrayList();

                ptTableDosingArrayList.Add("泵");
                ptTableDosingArrayList.Add("能耗 (kwh/m3)");
                ptTableDosingArrayList.Add("电费 ($/kwh)");
                ptTableDosingArrayList.Add("成本/m3");
                float totPump1 = 0;
                rowDosing = WinflowsData.CapexOthers.Select("item = 'Pump'");
                foreach (DataRow dr2 in rowDosing)
                {
                    ptTableDosingArrayList.Add(Convert.ToString(dr2["Name"]));
                    ptTableDosingArrayList.Add(Utilities.GetValue(dr2["Misc"]).ToString("0.00"));
                    ptTableDosingArrayList.Add(Utilities.GetValue(dr2["Cost"]).ToString("0.00"));
                    float calc = Utilities.GetValue(dr2["Misc"]) * Utilities.GetValue(dr2["Cost"]);
                    ptTableDosingArrayList.Add(calc.ToString("0.00"));
                    totPump1 += calc;
                }
                for (int i = 0; i < ptTableDosingArrayList.Count; i++)
                {
                    if (i == 0 || i < 4)
                    {
                        cell = WriteCellByCell(ptTableDosingArrayList[i].ToString(), ChinesefontBold, 1, 0, 5, 1, 2);
                    }
                    else
                    {
                        cell = WriteCellByCell(ptTableDosingArrayList[i].ToString(), ChinesefontNormal, 1, 0, 5, 0, 0);
                    }
                    ptTableDosing.AddCell(cell);
                }
                ptTableDosing.SetWidths(new float[] { 4f, 4f, 3f, 3f });
                cell = new PdfPCell(ptTableDosing);
                cell.Colspan = 5;
                pTable.AddCell(cell);

                cell = WriteCellByCell(" ", ChinesefontBold, 11, 0, 5, 0, 0);
                pTable.AddCell(cell);

                cell = WriteCellByCell("总加药成本/m3产水（$）：", ChinesefontBold, 4, 0, 5, 0, 0);
                pTable.AddCell(cell);
                cell = WriteCellByCell(totDos.ToString("0.00"), arial, 2, 0, 5, 0, 0);
                pTable.AddCell(cell);
                cell = WriteCellByCell("总泵成本/m3产水（$）:", ChinesefontBold, 4, 0, 5, 0, 0);
                pTable.AddCell(cell);
                cell = WriteCellByCell(totPump1.ToString("0.00"), arial, 1, 0, 5, 0, 0);
                pTable.AddCell(cell);

                float totStrip = 0, totStrippers = 0;
                pTableArrayList.Clear();
                cell = WriteCellByCell(" ", arial, 11, 0, 5, 0, 0);
                pTable.AddCell(cell);
                cell = WriteCellByCell("脱气塔", ChinesefontBold, 11, 0, 5, 0, 1);
                pTable.AddCell(cell);

                rowDosing = WinflowsData.CapexOthers.Select("item = 'Stripper'");
                foreach (DataRow dr2 in rowDosing)
                {
                    pTableArrayList.Add("脱气塔总数:");
                    pTableArrayList.Add(Convert.ToInt32(dr2["Misc"]));
                    pTableArrayList.Add("成本/脱气塔（元）:");
                    pTableArrayList.Add(Utilities.GetValue(dr2["Cost"]));
                    pTableArrayList.Add("脱气塔寿命（年）:");
                    pTableArrayList.Add(Utilities.GetValue(dr2["EquipmentCost"]));
                    pTableArrayList.Add("脱气塔总成本（元）:");
                    totStrippers = Convert.ToInt32(dr2["Misc"]) * Utilities.GetValue(dr2["Cost"]);
                    pTableArrayList.Add(totStrippers);
                    pTableArrayList.Add("成本/m3产水（元）:");
                    // Same stripper formula and NaN reset as the English branch.
                    totStrip = totStrippers / flow / 24 / annualOperating / Utilities.GetValue(dr2["EquipmentCost"]);
                    if (double.IsNaN(totStrip))
                        totStrip = 0;
                    if (Convert.ToInt32(dr2["Misc"]) > 0)
                        pTableArrayList.Add(totStrip);
                    else
                        pTableArrayList.Add(0);
                }

                for (int i = 0; i < pTableArrayList.Count; i++)
                {
                    Type s = pTableArrayList[i].GetType();
                    if (s.Name == "String")
                    {
                        cell = WriteCellByCell(pTableArrayList[i].ToString(), ChinesefontBold, 4, 0, 5, 0, 0);
                        pTable.AddCell(cell);
                    }
                    else
                    {
                        cell = WriteCellByCell(Convert.ToDouble(pTableArrayList[i]).ToString("0.00"), arial, 7, 0, 5, 0, 0);
                        pTable.AddCell(cell);
                    }
                }

                cell = WriteCellByCell(" ", arial, 11, 0, 5, 0, 0);
                pTable.AddCell(cell);
                cell = WriteCellByCell("总计", ChinesefontBold, 11, 0, 5, 0, 1);
                pTable.AddCell(cell);

                cell = WriteCellByCell("设备总费用（元）:", ChinesefontBold, 4, 0, 5, 0, 0);
                pTable.AddCell(cell);

                // Same grand totals as the English branch, built from the same running sums.
                float dumTTot = dumCapex + sumHousing + totStrippers;
                cell = WriteCellByCell(dumTTot.ToString("0.00"), arial, 7, 0, 5, 0, 0);
                pTable.AddCell(cell);

                cell = WriteCellByCell("总运行成本/m3产水（元）:", ChinesefontBold, 4, 0, 5, 0, 0);
                pTable.AddCell(cell);
                float dumLTC = dumTOpexM + dumTOpexV + totDos + totPump1 + totStrip;
                cell = WriteCellByCell(dumLTC.ToString("0.00"), arial, 7, 0, 5, 0, 0);
                pTable.AddCell(cell);
            

                pTable.WidthPercentage = 118f;
                pTable.SetWidths(new float[] { 5f, 3f, 3f, 3f, 3f, 3f, 3f, 4f, 3f, 3f, 3f });
                pdfDoc.Add(pTable);
                               
            }
        }

        #endregion

        #region Supporting Methods
        /// <summary>
        /// Returns the text before the first \n; e.g. "Feed too high\nCheck pressure" gives "Feed
        /// too high". null yields an empty string, and a message without a newline comes back
        /// whole. With \r\n line endings the \r stays at the end of the result.
        /// </summary>
        string GetErrorHeading(string errMessage)
        {
            if (errMessage == null) return string.Empty;

            int newLine = errMessage.IndexOf("\n");
            if (newLine < 0) return errMessage;
            return errMessage.Substring(0, newLine);
        }

        /// <summary>
        /// Adds one cell to each of four parallel tables, so the label in tabIon and its feed,
        /// product and concentrate values share the same row index. Cells are added to all four
        /// tables on every call, which keeps their lengths equal. Only the label cell picks its
        /// font by language; the numbers always use arial.
        /// </summary>
        private void AddSaturationData(string Ion, double Feed, double Prod, double Conc, ref PdfPTable tabIon, ref PdfPTable tabFeed, ref PdfPTable tabProd, ref PdfPTable tabConc)
        {
            PdfPCell cell = new PdfPCell();

            if (Globals.cmbLanguage == "English")
                cell = WriteCellByCell(Ion.ToString(), arial, 1, 0, 5, 0);
            else
                cell = WriteCellByCell(Ion.ToString(), ChinesefontNormal, 1, 0, 5, 0);
            tabIon.AddCell(cell);
            // The English and Chinese section titles and the single-space spacer are matched
            // exactly. For those labels the three value tables get blank cells, and any other
            // label prints its Feed, Prod and Conc numbers.
            if ((Ion == "Saturation Data") || (Ion == " ") || Ion == "难溶盐饱和度数据")
                cell = WriteCellByCell(" ", arial, 1, 0, 5, 0);
            else
                cell = WriteCellByCell(Feed.ToString("0.00"), arial, 1, 0, 5, 0);
            tabFeed.AddCell(cell);

            if ((Ion == "Saturation Data") || (Ion == " ") || Ion == "难溶盐饱和度数据")
                cell = WriteCellByCell(" ", arial, 1, 0, 5, 0);
            else
                cell = WriteCellByCell(Prod.ToString("0.00"), arial, 1, 0, 5, 0);
            tabProd.AddCell(cell);

            if ((Ion == "Saturation Data") || (Ion == " ") || Ion == "难溶盐饱和度数据")
                cell = WriteCellByCell(" ", arial, 1, 0, 5, 0);
            else
                cell = WriteCellByCell(Conc.ToString("0.00"), arial, 1, 0, 5, 0);
            tabConc.AddCell(cell);
        }
        #endregion
    }
}
