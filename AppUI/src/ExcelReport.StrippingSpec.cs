/*
 * Adds the stripping lines to the input summary sheet. For each stripper stage the flowsheet
 * enables, it looks up that stage's row in WinflowsData.Stripping by key and prints one line for
 * each gas (CO2, H2S, NH3) whose concentration is positive. A single row counter runs under the
 * "StripSpec" header across all stages. Before each line is written, a blank row is inserted
 * beneath it, so template content below the section moves down. InputSummarySheet calls this
 * method last, after PrintDosingSpec, so the shifted rows affect no later writer on that sheet. It
 * runs inside StartPoint's en-US culture, which fixes the decimal separator of the printed values.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

using WinflowsCalcDLL.Data;

namespace AppUI
{
    public partial class ExcelReport
    {        
        #region(Print Stripping Spec)
        /// <summary>
        /// Writes one row per dissolved gas whose concentration is above zero for each active
        /// stripper, starting just under the "StripSpec" named row. Stripping rows are keyed 1
        /// feed, 2 interstage, 3 pre-product, 4 product.
        /// </summary>
        private void PrintStrippingSpec(Excel.Worksheet workSheet)
        {
            // The name is resolved from the template. If the template has no "StripSpec" name,
            // this call throws, and StartPoint's catch shows the message.
            Excel.Range range = workSheet.get_Range("StripSpec", "StripSpec");

            // With no stripper at all the header row is removed and the rows below shift up, so
            // the report has no empty section.
            if ( !WinflowsCalcDLL.FlowsheetData.isFeedStripper && !WinflowsCalcDLL.FlowsheetData.isInterStripper &&
                 !WinflowsCalcDLL.FlowsheetData.isPreProductStripper && !WinflowsCalcDLL.FlowsheetData.isProductStripper)
            {
                range.EntireRow.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
            }
            else
            {
                // dr is reused for every stage and each Find reassigns it. A key missing at a
                // later stage therefore leaves dr null rather than still holding the previous
                // stage's row.
                DataRow dr = null;
                int iRow = 0;
                string strCO2 = string.Empty;
                string strSO2 = string.Empty;
                string strNH3 = string.Empty;
                // strConc is overwritten just before every write, so no value carries over from
                // one gas or stage to the next.
                string strConc = string.Empty;

                // Range.Row is the first row of the named range, so rows are written from the one
                // below it.
                iRow = range.Row;

                // Feed stripping has no layout check, unlike the interstage and pre-product
                // stages. The feed flag alone decides whether the stage is printed.
                if (WinflowsCalcDLL.FlowsheetData.isFeedStripper)
                {
                    // Rows.Find uses the table's primary key; if no row has key 1 the stage is
                    // skipped silently, even with the stripper flag set.
                    dr = WinflowsCalcDLL.Data.WinflowsData.Stripping.Rows.Find(1);
                    if (dr != null)
                    {
                        if (Convert.ToDouble(dr["CO2Concentration"]) > 0)
                        {
                            // iRow is shared across all four stages, so rows stay in order feed,
                            // interstage, pre-product, product, and each gas above zero adds
                            // exactly one row.
                            iRow++;
                            // The blank row is inserted below the row about to be filled, so the
                            // named "StripSpec" row stays the section header and each gas lands on
                            // the next free line; the inserted row pushes later template content
                            // down by one.
                            range = ((Excel.Range)workSheet.Cells[iRow + 1, 1]).EntireRow;
                            // Worked example with the header at row 10 and two gases. The first
                            // gas writes row 11, an existing template row whose columns 1 and 4
                            // are overwritten, and inserts a blank row at 12. The second gas
                            // writes that inserted row 12 and inserts another blank at 13. The
                            // template's old row 12 ends up at row 14, with one blank inserted row
                            // between it and the last printed line.
                            range.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                            // Two decimals, e.g. 5 becomes "5.00" and the cell reads "5.00 mg/L
                            // CO2".
                            strConc = Convert.ToDouble(dr["CO2Concentration"]).ToString("0.00");
                            // Any language value other than exactly "English" gets the Chinese
                            // label.
                            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                                workSheet.Cells[iRow, 1] = "Strip Feed to";
                            else
                                workSheet.Cells[iRow, 1] = "脱气供给";
                            // Column 4 holds the concentration and unit; columns 2 and 3 are left
                            // as the template has them.
                            workSheet.Cells[iRow, 4] = strConc + " mg/L CO2";
                        }

                        if (Convert.ToDouble(dr["H2SConcentration"]) > 0)
                        {
                            // The counter continues from wherever the CO2 check left it. A feed
                            // row with only H2S positive therefore still lands on the row just
                            // under the header.
                            iRow++;
                            range = ((Excel.Range)workSheet.Cells[iRow + 1, 1]).EntireRow;
                            range.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                            // The "0.00" format follows the current culture, which StartPoint has
                            // set to en-US. For example, 0.5 becomes "0.50", with a dot and never
                            // a comma.
                            strConc = Convert.ToDouble(dr["H2SConcentration"]).ToString("0.00");
                            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                                workSheet.Cells[iRow, 1] = "Strip Feed to";
                            else
                                workSheet.Cells[iRow, 1] = "脱气供给";
                            workSheet.Cells[iRow, 4] = strConc + " mg/L H2S";
                        }

                        // NH3 is checked last, so within any stage the lines always appear in the
                        // order CO2, H2S, NH3, skipping any gas at or below zero.
                        if (Convert.ToDouble(dr["NH3Concentration"]) > 0)
                        {
                            iRow++;
                            range = ((Excel.Range)workSheet.Cells[iRow + 1, 1]).EntireRow;
                            range.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                            strConc = Convert.ToDouble(dr["NH3Concentration"]).ToString("0.00");
                            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                                workSheet.Cells[iRow, 1] = "Strip Feed to";
                            else
                                workSheet.Cells[iRow, 1] = "脱气供给";
                            workSheet.Cells[iRow, 4] = strConc + " mg/L NH3";
                        }
                    }
                }

                // Interpass or interstage stripping is printed only for two-pass, two-stage,
                // three-pass-inter or three-pass layouts; with any other layout the interstage row
                // is skipped even when isInterStripper is set.
                if (!(!WinflowsCalcDLL.FlowsheetData.isTwoPass && !WinflowsCalcDLL.FlowsheetData.isTwoStage &&
                   !WinflowsCalcDLL.FlowsheetData.isThreePassInter) || WinflowsCalcDLL.FlowsheetData.isThreePass)
                {
                    // The layout test sits outside this flag test, so both must hold. A set
                    // isInterStripper under a single-stage layout prints nothing here.
                    if (WinflowsCalcDLL.FlowsheetData.isInterStripper)
                    {
                        // Key 2 is the interstage row. If the table has no such key, dr becomes
                        // null and the stage is skipped without any message.
                        dr = WinflowsCalcDLL.Data.WinflowsData.Stripping.Rows.Find
                            (2);
                        // isTwoStage picks "Interstage" over "Interpass"; the Chinese label is the
                        // same either way.
                        string strInterstage = WinflowsCalcDLL.FlowsheetData.isTwoStage ? "Interstage" : "Interpass";
                        if (dr != null)
                        {
                            // For example, a two-pass layout with isTwoStage false makes the
                            // English cell read "Strip Interpass Feed to". The Chinese cell is the
                            // same for either layout.
                            if (Convert.ToDouble(dr["CO2Concentration"]) > 0)
                            {
                                // The interstage lines continue the shared counter. After two feed
                                // lines at header+1 and header+2, the first interstage line lands
                                // at header+3.
                                iRow++;
                                range = ((Excel.Range)workSheet.Cells[iRow + 1, 1]).EntireRow;
                                range.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                                strConc = Convert.ToDouble(dr["CO2Concentration"]).ToString("0.00");
                                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                                    workSheet.Cells[iRow, 1] = "Strip " + strInterstage + " Feed to";
                                else
                                    workSheet.Cells[iRow, 1] = "级间 脱气供给";
                                workSheet.Cells[iRow, 4] = strConc + " mg/L CO2";
                            }
                            if (Convert.ToDouble(dr["H2SConcentration"]) > 0)
                            {
                                iRow++;
                                range = ((Excel.Range)workSheet.Cells[iRow + 1, 1]).EntireRow;
                                range.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                                strConc = Convert.ToDouble(dr["H2SConcentration"]).ToString("0.00");
                                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                                    workSheet.Cells[iRow, 1] = "Strip " + strInterstage + " Feed to";
                                else
                                    workSheet.Cells[iRow, 1] = "级间 脱气供给";
                                workSheet.Cells[iRow, 4] = strConc + " mg/L H2S";
                            }

                            if (Convert.ToDouble(dr["NH3Concentration"]) > 0)
                            {
                                iRow++;
                                range = ((Excel.Range)workSheet.Cells[iRow + 1, 1]).EntireRow;
                                range.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                                strConc = Convert.ToDouble(dr["NH3Concentration"]).ToString("0.00");
                                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                                    workSheet.Cells[iRow, 1] = "Strip " + strInterstage + " Feed to";
                                else
                                    workSheet.Cells[iRow, 1] = "级间 脱气供给";
                                workSheet.Cells[iRow, 4] = strConc + " mg/L NH3";
                            }
                        }
                    }
                }

                

                // Pre-product stripping exists only in the three-pass layouts, so
                // isPreProductStripper alone does not print a row.
                if (WinflowsCalcDLL.FlowsheetData.isThreePassInter || WinflowsCalcDLL.FlowsheetData.isThreePass)
                {
                    // Pre-product lines need both a three-pass layout and the pre-product flag.
                    // Two-pass and two-stage designs never reach the key 3 lookup.
                    if (WinflowsCalcDLL.FlowsheetData.isPreProductStripper)
                    {
                        // Key 3 is the pre-product row. A missing key skips the stage silently,
                        // just as for the other stages.
                        dr = WinflowsCalcDLL.Data.WinflowsData.Stripping.Rows.Find
                            (3);
                        if (dr != null)
                        {
                            // The counter carries on from feed and interstage. For example, after
                            // feed CO2 at header+1 and interstage NH3 at header+2, a positive
                            // pre-product CO2 lands at header+3.
                            if (Convert.ToDouble(dr["CO2Concentration"]) > 0)
                            {
                                iRow++;
                                range = ((Excel.Range)workSheet.Cells[iRow + 1, 1]).EntireRow;
                                range.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                                strConc = Convert.ToDouble(dr["CO2Concentration"]).ToString("0.00");
                                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                                    workSheet.Cells[iRow, 1] = "Strip Preproduct Feed to";
                                else
                                    workSheet.Cells[iRow, 1] = "产水脱气前供给";
                                workSheet.Cells[iRow, 4] = strConc + " mg/L CO2";
                            }
                            if (Convert.ToDouble(dr["H2SConcentration"]) > 0)
                            {
                                iRow++;
                                range = ((Excel.Range)workSheet.Cells[iRow + 1, 1]).EntireRow;
                                range.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                                strConc = Convert.ToDouble(dr["H2SConcentration"]).ToString("0.00");
                                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                                    workSheet.Cells[iRow, 1] = "Strip Preproduct Feed to";
                                else
                                    workSheet.Cells[iRow, 1] = "产水脱气前供给";
                                workSheet.Cells[iRow, 4] = strConc + " mg/L H2S";
                            }

                            if (Convert.ToDouble(dr["NH3Concentration"]) > 0)
                            {
                                iRow++;
                                range = ((Excel.Range)workSheet.Cells[iRow + 1, 1]).EntireRow;
                                range.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                                strConc = Convert.ToDouble(dr["NH3Concentration"]).ToString("0.00");
                                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                                    workSheet.Cells[iRow, 1] = "Strip Preproduct Feed to";
                                else
                                    workSheet.Cells[iRow, 1] = "产水脱气前供给";
                                workSheet.Cells[iRow, 4] = strConc + " mg/L NH3";
                            }
                        }
                    }
                }
                // Product stripping is printed for every layout, unlike the interstage and
                // pre-product stages.
                if (WinflowsCalcDLL.FlowsheetData.isProductStripper)
                {
                    // Key 4 is the product row. It is looked up whenever the product flag is set,
                    // whatever the layout.
                    dr = WinflowsCalcDLL.Data.WinflowsData.Stripping.Rows.Find
                        (4);
                    if (dr != null)
                    {
                        // Product lines are printed last. The blank row inserted by the final
                        // printed line of the whole section therefore stays between that line and
                        // the template content that follows.
                        if (Convert.ToDouble(dr["CO2Concentration"]) > 0)
                        {
                            iRow++;
                            range = ((Excel.Range)workSheet.Cells[iRow + 1, 1]).EntireRow;
                            range.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                            // The value is read from the row a second time for formatting. A
                            // changed column name must be updated in both the comparison and this
                            // conversion.
                            strConc = Convert.ToDouble(dr["CO2Concentration"]).ToString("0.00");
                            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                                workSheet.Cells[iRow, 1] = "Strip Product to";
                            else
                                workSheet.Cells[iRow, 1] = "脱气产水";
                            workSheet.Cells[iRow, 4] = strConc + " mg/L CO2";
                        }
                        if (Convert.ToDouble(dr["H2SConcentration"]) > 0)
                        {
                            // Each positive gas adds exactly one row. If all three product gases
                            // are positive, the section grows by three lines and the content below
                            // moves down three rows.
                            iRow++;
                            range = ((Excel.Range)workSheet.Cells[iRow + 1, 1]).EntireRow;
                            range.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                            strConc = Convert.ToDouble(dr["H2SConcentration"]).ToString("0.00");
                            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                                workSheet.Cells[iRow, 1] = "Strip Product to";
                            else
                                workSheet.Cells[iRow, 1] = "脱气产水";
                            workSheet.Cells[iRow, 4] = strConc + " mg/L H2S";
                        }

                        if (Convert.ToDouble(dr["NH3Concentration"]) > 0)
                        {
                            // After this block, iRow is the last row written. Nothing later in
                            // this method uses it, so the count of inserted rows is not passed
                            // back to the caller.
                            iRow++;
                            range = ((Excel.Range)workSheet.Cells[iRow + 1, 1]).EntireRow;
                            range.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                            strConc = Convert.ToDouble(dr["NH3Concentration"]).ToString("0.00");
                            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                                workSheet.Cells[iRow, 1] = "Strip Product to";
                            else
                                workSheet.Cells[iRow, 1] = "脱气产水";
                            workSheet.Cells[iRow, 4] = strConc + " mg/L NH3";
                        }
                    }
                }
            }

        }
        #endregion

    }
}
