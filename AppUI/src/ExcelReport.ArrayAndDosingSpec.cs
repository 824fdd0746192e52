/*
 * Fills the array-data and dosing sections of an Excel report from a template worksheet whose
 * layout is marked by the named ranges arrData, ROData, ipsumArrHeader and DoseSpec.
 * PrintArrayData walks each pass in RODataHelper.roData and writes one row per stage, inserting
 * worksheet rows as it goes. It then deletes the leftover template rows between its last written
 * row and the DoseSpec range. PrintDosingSpec fills rows under DoseSpec from WinflowsData.Dosing,
 * or deletes that section when no dosing flag is set; PrintArrayData reads DoseSpec, so that range
 * must still exist when it runs. Both methods shift rows with Insert and Delete, so every cell
 * address is computed against the sheet as it stands after the previous shift. Globals.cmbLanguage
 * equal to "English" selects English labels, and any other value selects Chinese.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using Excel = Microsoft.Office.Interop.Excel;

namespace AppUI
{
    public partial class ExcelReport
    {
        #region Print ArrayData
            /// <summary>
            /// Writes one block per pass: a title, a column header and one row per stage, with
            /// pressures converted to the report's pressure unit. The shared row field tracks the
            /// next row to write and is left just past the last stage row when the method ends. For
            /// passes after the first, the method inserts rows and copies the ROData template into
            /// them, so the template rows below the first pass are pushed down and stay available
            /// for later copies.
            /// </summary>
            private void PrintArrayData(Worksheet workSheet)
            {
                // Holds the 1-based stage number written in column 1; it is reset to 0 when each
                // later pass starts.
                int stageNo = 0;
                // Set once the page break before the later passes has been added, so at most one
                // break is inserted whatever the number of passes.
                bool rangeMove = false;
                this.row = row + 3;
                Range copyFrom, CopyTo;
                // The arrData named range marks the first stage row of the first pass; its entire
                // row is used only to read the row number.
                copyFrom = workSheet.get_Range("arrData", "arrData").EntireRow;
                // From here on, row is the row where the next stage line is written, and the
                // headers for the current pass sit one and two rows above it.
                this.row = copyFrom.Row;
                Range cellRO1 = null, cellDoseSpec = null;
                // PassType is the number of passes to print, and pass n reads its stages from
                // RODataHelper.roData[n].
                for (int passno = 0; passno < PassType; passno++)
                {
                    // Later passes need their own title and header block; the first pass reuses
                    // the block that the template already places above arrData.
                    if (passno > 0)
                    {
                        if (!rangeMove)
                        {
                            // A break is added before a later pass when more than two passes are
                            // printed, or when the first pass has already pushed row past 50.
                            if (this.PassType > 2 || this.row > 50)
                            {
                                workSheet.HPageBreaks.Add(workSheet.get_Range("A" + row.ToString()));
                                rangeMove = true;
                            }
                        }
                        // Rows row+1 through row+5 are the range that the next line inserts, so
                        // five blank rows open up right below the previous pass's last stage row.
                        cellRO1 = (Range)workSheet.Cells[row + 1, 1];
                        cellDoseSpec = (Range)workSheet.Cells[row + 5, 1];
                        CopyTo = workSheet.get_Range(cellRO1, cellDoseSpec).EntireRow;
                        // Inserting whole rows shifts everything below, including the ROData and
                        // DoseSpec template rows, down by five.
                        CopyTo.Insert(XlInsertShiftDirection.xlShiftDown);
                        // ROData is looked up again after the insert, so the copy comes from the
                        // template's shifted position rather than a stale address.
                        copyFrom = workSheet.get_Range("ROData", "ROData").EntireRow;
                        // The copied template lands on the first inserted row, and its first cell
                        // is then overwritten with the pass title.
                        copyFrom.Copy(workSheet.Cells[row + 1, 1]);
                        #region[English]
                        // Pass 1 is titled as the second RO unit when the flowsheet is two-stage
                        // and as the second pass otherwise.
                        if (Globals.cmbLanguage == "English")
                        {
                            if (passno == 1)
                            {
                                if (FlowsheetData.isTwoStage)
                                {
                                    // With isTwoStage set, the first pass block is labelled "RO 1
                                    // Array Data" below, so this title pairs with it.
                                    workSheet.Cells[row + 1, 1] = "RO 2 Array Data"; 
                                }
                                else
                                {
                                    workSheet.Cells[row + 1, 1] = "Second Pass Array Data";
                                }
                            }
                        }
                        #endregion
                        #region[Chinese]
                        else
                        {
                            if (passno == 1)
                            {
                                if (FlowsheetData.isTwoStage)
                                {
                                    workSheet.Cells[row + 1, 1] = "二级RO 膜堆数据";
                                }
                                else
                                {
                                    workSheet.Cells[row + 1, 1] = "第二级膜堆数据";
                                }
                            }
                        }
                        #endregion
                        #region[English]
                        // Every pass from index 2 on gets the same third-pass title; there is no
                        // separate wording for a fourth pass.
                        if (Globals.cmbLanguage == "English")
                        {
                            if (passno >= 2)
                            {
                                workSheet.Cells[row + 1, 1] = "Third Pass Array Data"; 
                            }
                        }
                        #endregion
                        #region[Chinese]
                        else
                        {
                            if (passno >= 2)
                            {
                                workSheet.Cells[row + 1, 1] = "第3级膜堆数据"; 
                            }
                        }
                        #endregion
                        // The stage header goes one row below the title. For example, if the
                        // previous pass ended with row = 20, the title is written at 21, the
                        // header is copied to 22, and row becomes 24, so the header cells written
                        // below at row-2 and row-1 are 22 and 23.
                        copyFrom = workSheet.get_Range("ipsumArrHeader", "ipsumArrHeader");
                        copyFrom.Copy(workSheet.Cells[row+2, 1]);
                        this.row = this.row + 4;
                        // Only restarts the counter; the stage loop below sets stageNo itself
                        // before writing it.
                        stageNo = 0;
                    }
                    else
                    {
                        #region[English]
                        // For the first pass, the template header sits above arrData, so the
                        // unit-specific pressure caption is written two rows above the first stage
                        // row.
                        if (Globals.cmbLanguage == "English")
                        {
                            workSheet.Cells[row - 2, 6] = "Pre-stage Pressure Change, " + this.pressUnit;
                        }
                        #endregion
                        #region[Chinese]
                        else
                        {
                            workSheet.Cells[row - 2, 6] = "段前压力变化, " + this.pressUnit;
                        }
                        #endregion

                        // The first pass title is replaced only for two-stage flowsheets;
                        // otherwise the template's own title in that cell stays.
                        if (FlowsheetData.isTwoStage)
                        {
                            #region[English]
                            if (Globals.cmbLanguage == "English")
                            {
                                workSheet.Cells[row - 3, 1] = "RO 1 Array Data";
                            }
                            #endregion
                            #region[Chinese]
                            else
                            {
                                workSheet.Cells[row - 3, 1] = "RO1的段数据";
                            }
                            #endregion
                        }

                    }
                    // The stage count comes from the pass's RO data, and the loop below writes one
                    // row per stage; zero stages writes no rows for this pass.
                    int StageCount = RODataHelper.GetRONumBanks(RODataHelper.roData[passno]);
                    // A- and B-factor captions are set only when isDAPC is false, but the values
                    // in columns 9 and 10 are written for every stage either way.
                    if (!Globals.isDAPC)
                    {
                        #region[English]
                        if (Globals.cmbLanguage == "English")
                        {
                            // Clears the caption cell two rows above the first stage row in column
                            // 9, so only the second header row carries the factor names.
                            workSheet.Cells[row - 2, 9] = string.Empty;
                            workSheet.Cells[row - 1, 9] = "A-Factor";
                            workSheet.Cells[row - 1, 10] = "B-Factor";
                        }
                        #endregion
                        #region[Chinese]
                        else
                        {
                            workSheet.Cells[row - 2, 9] = string.Empty;
                            workSheet.Cells[row - 1, 9] = "A因子";
                            workSheet.Cells[row - 1, 10] = "B因子";
                        }
                        #endregion

                    }
                    // Column 8 of the lower header row always shows the pressure unit, for every
                    // pass.
                    workSheet.Cells[row - 1, 8] = pressUnit;
                    // Each stage row fills columns 1 to 10, and a blank row is then inserted
                    // beneath it so the next stage or pass has room without overwriting template
                    // rows.
                    for (int i = 0; i < StageCount; i++)
                    {
                        stageNo = i + 1;
                        workSheet.Cells[row, 1] = stageNo.ToString();
                        workSheet.Cells[row, 2] = RODataHelper.GetROStageVessels(RODataHelper.roData[passno], i);
                        workSheet.Cells[row, 3] = RODataHelper.GetROStageElements(RODataHelper.roData[passno], i);
                        // The element model is found by turning the stage's element ID into an
                        // index with MasterData.FindElement and reading that entry in
                        // ArrayCalculation.elementInfo.
                        workSheet.Cells[row, 4] = ArrayCalculation.elementInfo[MasterData.FindElement(RODataHelper.GetROStageElementID(RODataHelper.roData[passno], i))].model;
                        // Element age goes into column 5 only when isDAPC is set; otherwise that
                        // column is left as the template has it.
                        if (Globals.isDAPC)
                        {
                            workSheet.Cells[row, 5] = RODataHelper.GetROStageElementAge(RODataHelper.roData[passno], i);
                        }
                        // Columns 6 to 8 hold the stage boost, inter-stage pressure drop and back
                        // pressure, each converted with UnitHelper.ToExtPres into
                        // UnitHelper.PresUnit.
                        workSheet.Cells[row, 6] = UnitHelper.ToExtPres(RODataHelper.GetROStageIBBoost(RODataHelper.roData[passno], i), UnitHelper.PresUnit);
                        workSheet.Cells[row, 7] = UnitHelper.ToExtPres(RODataHelper.roData[passno].stage[i].interStageDP, UnitHelper.PresUnit);
                        workSheet.Cells[row, 8] = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[passno], i), UnitHelper.PresUnit);
                        workSheet.Cells[row, 9] = RODataHelper.GetROStageAValue(RODataHelper.roData[passno], i);
                        workSheet.Cells[row, 10] = RODataHelper.GetROStageBValue(RODataHelper.roData[passno], i);
                        // Moves to the row just below the stage that was written.
                        this.row = this.row + 1;
                        CopyTo = workSheet.get_Range(workSheet.Cells[row, 1], workSheet.Cells[row, 1]).EntireRow;
                        // Inserting an entire row here pushes the template rows below further down
                        // by one. After the last stage of the last pass this leaves one spare
                        // blank row, which the clean-up below deletes together with the rest.
                        CopyTo.Insert(XlInsertShiftDirection.xlShiftDown);
                    }
                }

                // After the loop, row is the spare blank row under the last stage, so the range to
                // delete starts one row below that.
                cellDoseSpec = (Range)workSheet.Cells[row + 1, 1];
                // The range ends on the row just above DoseSpec, so the dosing header itself
                // survives. Despite their names, cellDoseSpec is now the top of the range and
                // cellRO1 is the bottom.
                cellRO1 = (Range)workSheet.Cells[workSheet.get_Range("DoseSpec", "DoseSpec").Row - 1, 1];
                CopyTo = workSheet.get_Range(cellDoseSpec, cellRO1).EntireRow;
                // Deleting these rows removes the leftover arrData, ROData and ipsumArrHeader
                // template rows and any unused space, pulling the dosing section up right under
                // the array data.
                CopyTo.Delete(XlDeleteShiftDirection.xlShiftUp);
                // Leaves row one past the spare row under the last stage, which after the delete
                // is the first row of the pulled-up content.
                this.row = this.row + 1;
            }
        #endregion

        #region Print Pump Specification
            private void PrintPumpSpecifications(Worksheet workSheet)
            {
            }
        #endregion

        #region Print DoseSpec
            /// <summary>
            /// Writes one line per configured dosing point below the DoseSpec header. Each line has
            /// a label in column 1 and the target value, parameter and chemical in column 4. A
            /// point gets a line only when its flag is set, its Dosing row exists and its
            /// ChemicalID is not 0.
            /// </summary>
            private void PrintDosingSpec(Worksheet workSheet)
            {
                // DoseSpec marks the header row of the dosing section, and its row number is the
                // starting point for every line written below it.
                Range rangetoDel = workSheet.get_Range("DoseSpec", "DoseSpec");
                // When none of the six dosing flags is set, the whole DoseSpec row is removed so
                // the report shows no empty dosing section.
                if (FlowsheetData.isFeedPreDose == false && FlowsheetData.isFeedAfterDose == false && FlowsheetData.isInterDose == false && FlowsheetData.isPreProductDose == false && FlowsheetData.isProductDose == false && FlowsheetData.isProduct1Dose == false)
                {
                    rangetoDel = workSheet.get_Range("DoseSpec", "DoseSpec");
                    rangetoDel.EntireRow.Delete(XlDeleteShiftDirection.xlShiftUp);
                }
                else
                {
                    // The four text values are reassigned for each dosing point before they are
                    // written, so nothing carries over from one point to the next.
                    DataRow drDosing = null;
                    Range insertR;
                    int Row = 0;
                    string ChemicalType = string.Empty;
                    string DosingType = string.Empty;
                    string ParameterType = string.Empty;
                    string DosingValue = string.Empty;
                    // Row is a local counter starting at the header row; it is separate from the
                    // class's row field, which this method neither reads nor changes.
                    Row = rangetoDel.Row;
                    // With exactly two passes, a page break is placed before the row just above
                    // the dosing header, so the dosing section starts on a new page.
                    if (PassType == 2)
                    {
                        workSheet.HPageBreaks.Add(workSheet.get_Range("A" + (Row - 1).ToString()));
                    }

                    // The chemical table is reloaded on every call, and its primary key is set to
                    // ChemicalID so that Rows.Find can look up a chemical by its ID below.
                    MasterData.Chemicals = objDAL.GetDosingChemcicals();
                    MasterData.Chemicals.PrimaryKey = new DataColumn[] { MasterData.Chemicals.Columns["ChemicalID"] };
                    //Feed Pre Dose
                    if (FlowsheetData.isFeedPreDose == true)
                    {
                        // Dosing points are keyed in WinflowsData.Dosing by number: 1 feed
                        // pre-dose, 2 feed after-dose, 3 inter-stage or inter-pass, 4 pre-product,
                        // 6 product dose 1 and 5 product dose 2, printed in that order.
                        drDosing = WinflowsData.Dosing.Rows.Find(1);
                        if (drDosing != null)
                        {
                            // A ChemicalID of 0 means no chemical is chosen, so no line is written
                            // even though the flag is set.
                            if (Convert.ToInt32(drDosing["ChemicalID"]) != 0)
                            {
                                // Each written line goes into the next row, and a blank row is
                                // inserted beneath it. For example, with DoseSpec at row 30, the
                                // first line is written at 31 and a row is inserted at 32. The
                                // next line then uses 32 and inserts at 33.
                                Row = Row + 1;
                                insertR = (Range)workSheet.Cells[Row + 1, 1];
                                insertR = insertR.EntireRow;
                                insertR.Insert(XlInsertShiftDirection.xlShiftDown);
                                // The chemical's Type text from the master table is what the
                                // report prints after "using".
                                ChemicalType = MasterData.Chemicals.Rows.Find(drDosing["chemicalID"])["Type"].ToString();
                                // ChemicalID 10 is always reported as softening to a
                                // total-hardness value, whatever DosingOption holds.
                                if (Convert.ToInt32(drDosing["ChemicalID"]) == 10)
                                {
                                    DosingType = "Softening";
                                    ParameterType = "TH";
                                    // Only this branch passes UnitHelper.NumberFormat to
                                    // Convert.ToString; every other value in this method is
                                    // converted with the default culture.
                                    DosingValue = Convert.ToString(drDosing["totalHardness"], UnitHelper.NumberFormat);
                                }
                                else
                                {
                                    DosingType = "Dosing";
                                    // DosingOption 1, 3 and 4 select the pH, alkalinity and LSI
                                    // targets. Any other option, including 2, falls to the else
                                    // branch and is reported as softening to total hardness.
                                    if (Convert.ToInt32(drDosing["DosingOption"]) == 1)
                                    {
                                        ParameterType = "pH";
                                        DosingValue = Convert.ToString(drDosing["targetpH"]);
                                    }
                                    else if (Convert.ToInt32(drDosing["DosingOption"]) == 3)
                                    {
                                        ParameterType = "Alkalinity";
                                        DosingValue = Convert.ToString(drDosing["targetAlkalinity"]);
                                    }
                                    else if (Convert.ToInt32(drDosing["DosingOption"]) == 4)
                                    {
                                        ParameterType = "LSI";
                                        DosingValue = Convert.ToString(drDosing["targetLSI"]);
                                    }
                                    else
                                    {
                                        DosingType = "Softening";
                                        ParameterType = "TH";
                                        DosingValue = Convert.ToString(drDosing["totalHardness"]);
                                    }
                                }
                                #region[English]
                                // In English, column 1 reads, for example, "Feed Dosing to", and
                                // column 4 reads "7.5 pH using" followed by the chemical type.
                                if (Globals.cmbLanguage == "English")
                                {
                                    workSheet.Cells[Row, 1] = "Feed " + DosingType  + " to";
                                    workSheet.Cells[Row, 4] = DosingValue + " " + ParameterType + " using " + ChemicalType;
                                }
                                #endregion
                                #region[Chinese]
                                else
                                {
                                    // The Chinese branch maps the English DosingType to its
                                    // Chinese word by exact string match, so the two checks must
                                    // use the same strings that the branches above assign.
                                    if (DosingType == "Dosing")
                                    {
                                        DosingType = "加药";
                                    }
                                    if (DosingType == "Softening")
                                    {
                                        DosingType = "软化";
                                    }
                                    workSheet.Cells[Row, 1] = "进水前 " + DosingType;
                                    workSheet.Cells[Row, 4] = DosingValue + " " + ParameterType + " " + "使用 " + ChemicalType;
                                }
                                #endregion
                            }
                        }
                    }
                    //Feed Pre After
                    if (FlowsheetData.isFeedAfterDose == true)
                    {
                        // Same steps as the feed pre-dose, for Dosing row 2, with an "AfterFeed"
                        // label.
                        drDosing = WinflowsData.Dosing.Rows.Find(2);
                        if (drDosing != null)
                        {
                            if (Convert.ToInt32(drDosing["ChemicalID"]) != 0)
                            {
                                Row = Row + 1;
                                insertR = (Range)workSheet.Cells[Row + 1, 1];
                                insertR = insertR.EntireRow;
                                insertR.Insert(XlInsertShiftDirection.xlShiftDown);
                                ChemicalType = MasterData.Chemicals.Rows.Find(drDosing["chemicalID"])["Type"].ToString();
                                // As in the other points, ChemicalID 10 forces softening with
                                // total hardness.
                                if (Convert.ToInt32(drDosing["ChemicalID"]) == 10)
                                {
                                    DosingType = "Softening";
                                    ParameterType = "TH";
                                    DosingValue = Convert.ToString(drDosing["totalHardness"]);
                                }
                                else
                                {
                                    DosingType = "Dosing";
                                    if (Convert.ToInt32(drDosing["DosingOption"]) == 1)
                                    {
                                        ParameterType = "pH";
                                        DosingValue = Convert.ToString(drDosing["targetpH"]);
                                    }
                                    else if (Convert.ToInt32(drDosing["DosingOption"]) == 3)
                                    {
                                        ParameterType = "Alkalinity";
                                        DosingValue = Convert.ToString(drDosing["targetAlkalinity"]);
                                    }
                                    else if (Convert.ToInt32(drDosing["DosingOption"]) == 4)
                                    {
                                        ParameterType = "LSI";
                                        DosingValue = Convert.ToString(drDosing["targetLSI"]);
                                    }
                                    else
                                    {
                                        DosingType = "Softening";
                                        ParameterType = "TH";
                                        DosingValue = Convert.ToString(drDosing["totalHardness"]);
                                    }
                                }
                                #region[English]
                                if (Globals.cmbLanguage == "English")
                                {
                                    // The label wording differs from the pre-dose line only in its
                                    // prefix; the column 4 text is built the same way.
                                    workSheet.Cells[Row, 1] = "AfterFeed " + DosingType + " to";
                                    workSheet.Cells[Row, 4] = DosingValue + " " + ParameterType + " using " + ChemicalType;
                                }
                                #endregion
                                #region[Chinese]
                                else
                                {
                                    if (DosingType == "Dosing")
                                    {
                                        DosingType = "加药";
                                    }
                                    if (DosingType == "Softening")
                                    {
                                        DosingType = "软化";
                                    }
                                    workSheet.Cells[Row, 1] = "进水后 " + DosingType;
                                    workSheet.Cells[Row, 4] = DosingValue + " " + ParameterType + " 使用 " + ChemicalType;
                                }
                                #endregion
                            }                           
                        }
                    }

                    //Inter Dose
                    if (FlowsheetData.isTwoPass == true || FlowsheetData.isTwoStage == true || FlowsheetData.isThreePassInter == true || FlowsheetData.isThreePass == true)
                    {
                        // Dosing row 3 is considered only for flowsheets with a second stage or
                        // pass: two-pass, two-stage or either three-pass form.
                        if (FlowsheetData.isInterDose == true)
                        {
                            drDosing = WinflowsData.Dosing.Rows.Find(3);
                            if (drDosing != null)
                            {
                                if (Convert.ToInt32(drDosing["ChemicalID"]) != 0)
                                {
                                    Row = Row + 1;
                                    insertR = (Range)workSheet.Cells[Row + 1, 1];
                                    insertR = insertR.EntireRow;
                                    insertR.Insert(XlInsertShiftDirection.xlShiftDown);
                                    ChemicalType = MasterData.Chemicals.Rows.Find(drDosing["chemicalID"])["Type"].ToString();
                                    // The English label says Interstage for a two-stage flowsheet
                                    // and Interpass for every other case; the Chinese label uses
                                    // one fixed prefix for both.
                                    String intheader = FlowsheetData.isTwoStage == true ? "Interstage " : "Interpass ";
                                    if (Convert.ToInt32(drDosing["ChemicalID"]) == 10)
                                    {
                                        DosingType = "Softening";
                                        ParameterType = "TH";
                                        DosingValue = Convert.ToString(drDosing["totalHardness"]);
                                    }
                                    else
                                    {
                                        DosingType = "Dosing";
                                        if (Convert.ToInt32(drDosing["DosingOption"]) == 1)
                                        {
                                            ParameterType = "pH";
                                            DosingValue = Convert.ToString(drDosing["targetpH"]);
                                        }
                                        else if (Convert.ToInt32(drDosing["DosingOption"]) == 3)
                                        {
                                            ParameterType = "Alkalinity";
                                            DosingValue = Convert.ToString(drDosing["targetAlkalinity"]);
                                        }
                                        else if (Convert.ToInt32(drDosing["DosingOption"]) == 4)
                                        {
                                            ParameterType = "LSI";
                                            DosingValue = Convert.ToString(drDosing["targetLSI"]);
                                        }
                                        else
                                        {
                                            DosingType = "Softening";
                                            ParameterType = "TH";
                                            DosingValue = Convert.ToString(drDosing["totalHardness"]);
                                        }
                                    }
                                    #region[English]
                                    if (Globals.cmbLanguage == "English")
                                    {
                                        // intheader already ends with a space, so no separator is
                                        // added before DosingType.
                                        workSheet.Cells[Row, 1] = intheader + DosingType + " to";
                                        workSheet.Cells[Row, 4] = DosingValue + " " + ParameterType + " using " + ChemicalType;
                                    }
                                    #endregion
                                    #region[Chinese]
                                    else
                                    {
                                        if (DosingType == "Dosing")
                                        {
                                            DosingType = "加药";
                                        }
                                        if (DosingType == "Softening")
                                        {
                                            DosingType = "软化";
                                        }
                                        // The Chinese label does not use intheader, so it reads
                                        // the same for stage and pass layouts.
                                        workSheet.Cells[Row, 1] = "级间 " + DosingType;
                                        workSheet.Cells[Row, 4] = DosingValue + " " + ParameterType + " 使用 " + ChemicalType;
                                    }
                                    #endregion
                                }
                            }
                        }
                    }
                    //Pre Product Dose
                    if (FlowsheetData.isThreePassInter == true || FlowsheetData.isThreePass == true)
                    {
                        // Dosing row 4 applies only to the two three-pass flowsheet forms, and it
                        // also needs its own flag.
                        if (FlowsheetData.isPreProductDose == true)
                        {
                            // Steps and option handling match the other points; only the key and
                            // the label differ.
                            drDosing = WinflowsData.Dosing.Rows.Find(4);
                            if (drDosing != null)
                            {
                                if (Convert.ToInt32(drDosing["ChemicalID"]) != 0)
                                {
                                    Row = Row + 1;
                                    insertR = (Range)workSheet.Cells[Row + 1, 1];
                                    insertR = insertR.EntireRow;
                                    insertR.Insert(XlInsertShiftDirection.xlShiftDown);
                                    ChemicalType = MasterData.Chemicals.Rows.Find(drDosing["chemicalID"])["Type"].ToString();
                                    if (Convert.ToInt32(drDosing["ChemicalID"]) == 10)
                                    {
                                        DosingType = "Softening";
                                        ParameterType = "TH";
                                        DosingValue = Convert.ToString(drDosing["totalHardness"]);
                                    }
                                    else
                                    {
                                        DosingType = "Dosing";
                                        if (Convert.ToInt32(drDosing["DosingOption"]) == 1)
                                        {
                                            ParameterType = "pH";
                                            DosingValue = Convert.ToString(drDosing["targetpH"]);
                                        }
                                        else if (Convert.ToInt32(drDosing["DosingOption"]) == 3)
                                        {
                                            ParameterType = "Alkalinity";
                                            DosingValue = Convert.ToString(drDosing["targetAlkalinity"]);
                                        }
                                        else if (Convert.ToInt32(drDosing["DosingOption"]) == 4)
                                        {
                                            ParameterType = "LSI";
                                            DosingValue = Convert.ToString(drDosing["targetLSI"]);
                                        }
                                        else
                                        {
                                            DosingType = "Softening";
                                            ParameterType = "TH";
                                            DosingValue = Convert.ToString(drDosing["totalHardness"]);
                                        }
                                    }
                                    #region[English]
                                    if (Globals.cmbLanguage == "English")
                                    {
                                        // The English label takes the prefix "PreProduct",
                                        // followed by the dosing or softening word and "to".
                                        workSheet.Cells[Row, 1] = "PreProduct " + DosingType + " to";
                                        workSheet.Cells[Row, 4] = DosingValue + " " + ParameterType + " using " + ChemicalType;
                                    }
                                    #endregion
                                    #region[Chinese]
                                    else
                                    {
                                        if (DosingType == "Dosing")
                                        {
                                            DosingType = "加药";
                                        }
                                        if (DosingType == "Softening")
                                        {
                                            DosingType = "软化";
                                        }
                                        workSheet.Cells[Row, 1] = "产水前 " + DosingType;
                                        workSheet.Cells[Row, 4] = DosingValue + " " + ParameterType + " 使用 " + ChemicalType;
                                    }
                                    #endregion
                                }
                            }
                        }
                    }

                    //Product Dose1
                    if (FlowsheetData.isProduct1Dose == true)
                    {
                        // Product dose 1 comes from Dosing row 6 and is printed before product
                        // dose 2, which comes from row 5.
                        drDosing = WinflowsData.Dosing.Rows.Find(6);
                        if (drDosing != null)
                        {
                            if (Convert.ToInt32(drDosing["ChemicalID"]) != 0)
                            {
                                Row = Row + 1;
                                insertR = (Range)workSheet.Cells[Row + 1, 1];
                                insertR = insertR.EntireRow;
                                insertR.Insert(XlInsertShiftDirection.xlShiftDown);
                                ChemicalType = MasterData.Chemicals.Rows.Find(drDosing["chemicalID"])["Type"].ToString();
                                if (Convert.ToInt32(drDosing["ChemicalID"]) == 10)
                                {
                                    // The suffix " 1" tells this line apart from the product dose
                                    // 2 line, since both share the "Product" prefix.
                                    DosingType = "Softening 1";
                                    ParameterType = "TH";
                                    DosingValue = Convert.ToString(drDosing["totalHardness"]);
                                }
                                else
                                {
                                    DosingType = "Dosing 1";
                                    if (Convert.ToInt32(drDosing["DosingOption"]) == 1)
                                    {
                                        ParameterType = "pH";
                                        DosingValue = Convert.ToString(drDosing["targetpH"]);
                                    }
                                    else if (Convert.ToInt32(drDosing["DosingOption"]) == 3)
                                    {
                                        ParameterType = "Alkalinity";
                                        DosingValue = Convert.ToString(drDosing["targetAlkalinity"]);
                                    }
                                    else if (Convert.ToInt32(drDosing["DosingOption"]) == 4)
                                    {
                                        ParameterType = "LSI";
                                        DosingValue = Convert.ToString(drDosing["targetLSI"]);
                                    }
                                    else
                                    {
                                        DosingType = "Softening 1";
                                        ParameterType = "TH";
                                        DosingValue = Convert.ToString(drDosing["totalHardness"]);
                                    }
                                }
                                #region[English]
                                if (Globals.cmbLanguage == "English")
                                {
                                    workSheet.Cells[Row, 1] = "Product " + DosingType + " to";
                                    workSheet.Cells[Row, 4] = DosingValue + " " + ParameterType + " using " + ChemicalType;
                                }
                                #endregion
                                #region[Chinese]
                                else
                                {
                                    // The checks compare against the suffixed strings " 1", so
                                    // plain "Dosing" or "Softening" would stay untranslated here.
                                    if (DosingType == "Dosing 1")
                                    {
                                        DosingType = "加药 1";
                                    }
                                    if (DosingType == "Softening 1")
                                    {
                                        DosingType = "软化 1";
                                    }
                                    workSheet.Cells[Row, 1] = "产水 " + DosingType;
                                    workSheet.Cells[Row, 4] = DosingValue + " " + ParameterType + " 使用 " + ChemicalType;
                                }
                                #endregion
                            }
                        }
                    }
                    //Product Dose2
                    if (FlowsheetData.isProductDose == true)
                    {
                        // Product dose 2 reads Dosing row 5 and is written after product dose 1 in
                        // the sheet.
                        drDosing = WinflowsData.Dosing.Rows.Find(5);
                        if (drDosing != null)
                        {
                            if (Convert.ToInt32(drDosing["ChemicalID"]) != 0)
                            {
                                Row = Row + 1;
                                insertR = (Range)workSheet.Cells[Row + 1, 1];
                                insertR = insertR.EntireRow;
                                insertR.Insert(XlInsertShiftDirection.xlShiftDown);
                                ChemicalType = MasterData.Chemicals.Rows.Find(drDosing["chemicalID"])["Type"].ToString();
                                if (Convert.ToInt32(drDosing["ChemicalID"]) == 10)
                                {
                                    // The suffix " 2" matches the Chinese mapping below; changing
                                    // one without the other leaves the English word in the Chinese
                                    // report.
                                    DosingType = "Softening 2";
                                    ParameterType = "TH";
                                    DosingValue = Convert.ToString(drDosing["totalHardness"]);
                                }
                                else
                                {
                                    DosingType = "Dosing 2";
                                    if (Convert.ToInt32(drDosing["DosingOption"]) == 1)
                                    {
                                        ParameterType = "pH";
                                        DosingValue = Convert.ToString(drDosing["targetpH"]);
                                    }
                                    else if (Convert.ToInt32(drDosing["DosingOption"]) == 3)
                                    {
                                        ParameterType = "Alkalinity";
                                        DosingValue = Convert.ToString(drDosing["targetAlkalinity"]);
                                    }
                                    else if (Convert.ToInt32(drDosing["DosingOption"]) == 4)
                                    {
                                        ParameterType = "LSI";
                                        DosingValue = Convert.ToString(drDosing["targetLSI"]);
                                    }
                                    else
                                    {
                                        DosingType = "Softening 2";
                                        ParameterType = "TH";
                                        DosingValue = Convert.ToString(drDosing["totalHardness"]);
                                    }
                                }
                                #region[English]
                                if (Globals.cmbLanguage == "English")
                                {
                                    // Both product lines share the "Product" prefix, so the 1 or 2
                                    // suffix in DosingType is the only thing that tells them apart
                                    // in the sheet.
                                    workSheet.Cells[Row, 1] = "Product " + DosingType + " to";
                                    workSheet.Cells[Row, 4] = DosingValue + " " + ParameterType + " using " + ChemicalType;
                                }
                                #endregion
                                #region[Chinese]
                                else
                                {
                                    // The same exact-string mapping as above, with the " 2"
                                    // suffix.
                                    if (DosingType == "Dosing 2")
                                    {
                                        DosingType = "加药 2";
                                    }
                                    if (DosingType == "Softening 2")
                                    {
                                        DosingType = "软化 2";
                                    }
                                    workSheet.Cells[Row, 1] = "产水 " + DosingType;
                                    workSheet.Cells[Row, 4] = DosingValue + " " + ParameterType + " 使用 " + ChemicalType;
                                }
                                #endregion
                            }
                        }
                    }
                }

            }
        #endregion

    }
}
