/*
 * Builds the warning table shown after a calculation. It scans the shared ErrorHelper.boolError
 * flags and turns each set flag into a row holding the ID, a heading and the full message from
 * ErrorHelper.strErrorMsg. Most IDs copy their stored text. A few are rebuilt at display time from
 * current RO, stage, element, pressure or flow-limit values, in English or Chinese as
 * Globals.cmbLanguage selects, and some groups of related IDs are folded into one row. The flags
 * and messages must be filled before DisplayList runs, and its result is also left in
 * ErrorHelper.dtDisplayWarnings.
 */
using System;
using System.Data;
using System.Windows.Forms;

using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL {
    public static class CalcErrors {
        /// <summary>
        /// ParamIDs of the EDI input rows the Excel report treats specially (master-data EDI,
        /// ParamType 1): FlowRate the feed/product flow, Voltage and Current the whole-number
        /// rows (rectifier efficiency, rectifier DC output), Concentrate the RO permeate pressure
        /// loss (left out in stand-alone), Flux the feed temperature.
        /// </summary>
        public enum EDI_Feed {
            FlowRate = 2,
            Voltage = 5,
            Current = 6,
            Concentrate = 8,
            Flux = 9
        }

        /// <summary>
        /// ParamIDs of EDI result rows (ParamType 2): TargetProduct the feed flow required for a
        /// product-flow specification, MaxInitialVoltage the number of stacks, MaxVoltsCell the
        /// stack voltage (both whole numbers).
        /// </summary>
        public enum EDIStackSpec {
            TargetProduct = 19,
            MaxInitialVoltage = 27,
            MaxVoltsCell = 29
        }

        /// <summary>
        /// Returns one row per shown warning, with columns ID, Error (first line of the message)
        /// and ErrorDesc (whole message). When m_IsEDI is true, only the IDs accepted by the filter
        /// below are considered, each with its stored text. Otherwise each ID goes through the
        /// special cases that follow.
        /// </summary>
        public static DataTable DisplayList(bool m_IsEDI) {
            bool blnFoundGlobalDisplay = false;
            bool blnFoundLimitDisplay = false;
            int i = 0;
            int intElementId = 0;
            string smessage;
            string smessage2 = string.Empty;
            double RegPress = 0;
            double RegFeedPress = 0;

            DataTable shlist = new DataTable();

            shlist.Columns.Add("ID", typeof(int));
            shlist.Columns.Add("Error", typeof(string));
            shlist.Columns.Add("ErrorDesc", typeof(string));
            // ID 1 is listed only when Globals.boolBadCalc is set, and the scan otherwise starts
            // at 2. It runs to 199, so boolError and strErrorMsg need at least 200 entries.
            if (Globals.boolBadCalc) i = 1;
            else i = 2;
            for ( ; i < 200; i++) {
                // ID 30 is never listed in either mode.
                if (i == 30) {
                    // skip
                } else {
                    if (ErrorHelper.boolError[i]) {
                        if (m_IsEDI) {
                            // Because of the open-ended i >= 157 test, every ID from 153 through
                            // 199 passes this filter, along with the listed lower IDs.
                            if (i == 43 || i == 44 || i == 45 || i == 46 || i == 150 || (i >= 111 && i <= 115) || i == 133 || i == 160
                                || i == 120 || i == 121 || i == 151 || i == 170 || (i >= 153 && i <= 167) || i >= 169 || i >= 157) {
                                if (i == 67 || i == 68 || i == 100) {
                                    if (!blnFoundGlobalDisplay) {
                                        shlist.Rows.Add(new object[] { i, GetErrorHeading(WinflowsCalcDLL.Data.ErrorHelper.strErrorMsg[116]), ErrorHelper.strErrorMsg[116] });
                                        blnFoundGlobalDisplay = true;
                                    }
                                } else {
                                    shlist.Rows.Add(new object[] { i, GetErrorHeading(WinflowsCalcDLL.Data.ErrorHelper.strErrorMsg[i]), ErrorHelper.strErrorMsg[i] });
                                }
                            }
                        } else {
                            // IDs 67, 68 and 100 share one row that shows message 116. The flag
                            // stops a second of them from adding another row, so the row's ID is
                            // the first of the three that is flagged.
                            if (i == 67 || i == 68 || i == 100) {
                                if (!blnFoundGlobalDisplay) {
                                    shlist.Rows.Add(new object[] { i, GetErrorHeading(WinflowsCalcDLL.Data.ErrorHelper.strErrorMsg[116]), ErrorHelper.strErrorMsg[116] });
                                    blnFoundGlobalDisplay = true;
                                }
                            } else if ((i == 170) || (i >= 169)) {
                                shlist.Rows.Add(new object[] { i, GetErrorHeading(WinflowsCalcDLL.Data.ErrorHelper.strErrorMsg[i]), ErrorHelper.strErrorMsg[i] });
                            } else if (i == 23) {
                                // ErrorHelper.RO and ErrorHelper.Stage are 1-based: they are
                                // lowered by one for indexing but printed as they are. Only the
                                // heading gets the location, while ErrorDesc keeps the stored
                                // message.
                                intElementId = RODataHelper.GetROStageElementID(RODataHelper.roData[ErrorHelper.RO - 1], ErrorHelper.Stage - 1);
                                smessage = GetErrorHeading(WinflowsCalcDLL.Data.ErrorHelper.strErrorMsg[i]) + "in RO" + ErrorHelper.RO + " Stage " + ErrorHelper.Stage + ", element at given temperature";

                                smessage2 = "关键警报！！ RO" + ErrorHelper.RO + "第 " + ErrorHelper.Stage + " 段的跨膜压力超出了指定温度的操作压力上限。";

                                if (Globals.cmbLanguage == "English") shlist.Rows.Add(new object[] { i, smessage, ErrorHelper.strErrorMsg[i] });
                                else shlist.Rows.Add(new object[] { i, smessage2, ErrorHelper.strErrorMsg[i] });
                            } else if (i == 152) {
                                int r = 0;
                                int b = 0;
                                int m = 0;
                                int S = 0;
                                int stage_count = 0;
                                double regpress = 0;
                                // The flowsheet flags are tested in this order, so a later match
                                // overrides an earlier one. A two-pass or two-stage flag leaves 2
                                // even when a three-pass flag is set. With no flag set the count
                                // stays 0 and nothing is checked.
                                if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter) stage_count = 3;
                                if (FlowsheetData.isTwoPass) stage_count = 2;
                                else if (FlowsheetData.isSingleStage) stage_count = 1;
                                if (FlowsheetData.isTwoStage) stage_count = 2;
                                // S indexes roData and is reported as the RO number; r walks that
                                // RO's banks and is reported as the stage.
                                for (S = 0; S < stage_count; S++) {
                                    b = RODataHelper.GetRONumBanks(RODataHelper.roData[S]);
                                    for (r = 0; r < b; r++) {
                                        m = RODataHelper.GetROStageElements(RODataHelper.roData[S], r);
                                        intElementId = RODataHelper.GetROStageElementID(RODataHelper.roData[S], r);
                                        // Minimum pressure of the bank's element type, converted
                                        // to the display pressure unit.
                                        regpress = WinflowsCalcDLL.Data.UnitHelper.ToExtPres(Utilities.GetValue(DataHelper.GetElementData(intElementId, "pressureMin")), UnitHelper.PresUnit);

                                        for (int t = 0; t < m; t++) {
                                            RegFeedPress = WinflowsCalcDLL.Data.UnitHelper.ToExtPres(RODataHelper.GetROModuleFeedPress(RODataHelper.roData[S], r, t), UnitHelper.PresUnit);
                                            RegPress = WinflowsCalcDLL.Data.UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[S], r), UnitHelper.PresUnit);

                                            // Each element position t is tested against its net
                                            // pressure, the feed pressure minus the bank's back
                                            // pressure. For example, a minimum of 5 with feed 14
                                            // and back pressure 10 gives a net of 4, so the bank
                                            // is reported. The break leaves only the element loop,
                                            // giving at most one row per bank.
                                            if (regpress > (RegFeedPress - RegPress)) {
                                                smessage = GetErrorHeading(WinflowsCalcDLL.Data.ErrorHelper.strErrorMsg[i]) + "in RO" + (S + 1) + " Stage " + (r + 1) + " is too low (<" + $"{Math.Round(WinflowsCalcDLL.Data.UnitHelper.ToExtPres(Utilities.GetValue(DataHelper.GetElementData(intElementId, "pressureMin")), UnitHelper.PresUnit), 2)}" + " " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit) + ")";

                                                smessage2 = GetErrorHeading(WinflowsCalcDLL.Data.ErrorHelper.strErrorMsg[i]) + "在 RO" + (S + 1) + " 第 " + (r + 1) + " 太低 (<" + $"{Math.Round(WinflowsCalcDLL.Data.UnitHelper.ToExtPres(Utilities.GetValue(DataHelper.GetElementData(intElementId, "pressureMin")), UnitHelper.PresUnit), 2)}" + " " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit) + ")";
                                                // Here both Error and ErrorDesc hold the built
                                                // message instead of the stored text.
                                                if (Globals.cmbLanguage == "English") shlist.Rows.Add(new object[] { i, smessage, smessage });
                                                else shlist.Rows.Add(new object[] { i, smessage2, smessage2 });
                                                break;
                                            }
                                        }
                                    }
                                }
                            } else if (i == 140) {
                                // The stored message is overwritten with the current per-stack
                                // flow limits, rounded to two decimals in the display flow unit.
                                // strErrorMsg[140] therefore keeps this text after the call.
                                double minflow = Math.Round(WinflowsCalcDLL.Data.UnitHelper.ToExtFlow(Globals.GetFlowPerStackMin(), UnitHelper.FlowUnit), 2);
                                double maxflow = Math.Round(WinflowsCalcDLL.Data.UnitHelper.ToExtFlow(Globals.GetFlowPerStackMax(), UnitHelper.FlowUnit), 2);
                                if (Globals.cmbLanguage == "English") {
                                    ErrorHelper.strErrorMsg[i] = "WARNING!! The Product Flow Per Stack value must be between " + minflow + " To " + maxflow + " " + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit) + ".\n";
                                    shlist.Rows.Add(new object[] { i, GetErrorHeading(WinflowsCalcDLL.Data.ErrorHelper.strErrorMsg[i]), ErrorHelper.strErrorMsg[i] });
                                } else {
                                    ErrorHelper.strErrorMsg[i] = "警告!! 每个膜堆的流量值必须介于 " + minflow + " To " + maxflow + " " + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit) + ".\n";
                                    shlist.Rows.Add(new object[] { i, GetErrorHeading(WinflowsCalcDLL.Data.ErrorHelper.strErrorMsg[i]), ErrorHelper.strErrorMsg[i] });
                                }
                            } else if (i == 138) {
                                // Same rewrite as ID 140, using only the lower per-stack flow
                                // limit.
                                double minflow = Math.Round(WinflowsCalcDLL.Data.UnitHelper.ToExtFlow(Globals.GetFlowPerStackMin(), UnitHelper.FlowUnit), 2);
                                if (Globals.cmbLanguage == "English") {
                                    ErrorHelper.strErrorMsg[i] = "WARNING!! The Product Flow value must be > " + minflow + " " + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit) + " and Product Flow Per Stack Value.\n";
                                    shlist.Rows.Add(new object[] { i, GetErrorHeading(WinflowsCalcDLL.Data.ErrorHelper.strErrorMsg[i]), ErrorHelper.strErrorMsg[i] });
                                } else {
                                    ErrorHelper.strErrorMsg[i] = "警告!! 产水流量值必须是 > " + minflow + " " + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit) + " 每个膜堆的流量值.\n";
                                    shlist.Rows.Add(new object[] { i, GetErrorHeading(WinflowsCalcDLL.Data.ErrorHelper.strErrorMsg[i]), ErrorHelper.strErrorMsg[i] });
                                }
                            } else if (i == 70 || i == 69 || i == 102 || i == 101 || i == 128 || i == 129) {
                                // The six recovery-limit IDs fold into one row built from
                                // ErrorHelper.HighRecElem, HighRecStage and HighRecRO. Once the
                                // first has been added, continue skips every later one.
                                if (blnFoundLimitDisplay) continue;
                                else {
                                    blnFoundLimitDisplay = true;
                                    if (Globals.cmbLanguage == "English") shlist.Rows.Add(new object[] { i, GetErrorHeading("WARNING!! Recovery for element-" + ErrorHelper.HighRecElem + " of stage-" + ErrorHelper.HighRecStage + " in RO-" + ErrorHelper.HighRecRO + " exceeds the limit specified.\n"), ErrorHelper.strErrorMsg[i] });
                                    else shlist.Rows.Add(new object[] { i, GetErrorHeading("警告！！ RO-" + ErrorHelper.HighRecRO + " 的第 " + ErrorHelper.HighRecStage + " 段的第 " + ErrorHelper.HighRecElem + "支膜元件的回收率超过了指定限制。\n"), ErrorHelper.strErrorMsg[i] });
                                }
                            } else shlist.Rows.Add(new object[] { i, GetErrorHeading(WinflowsCalcDLL.Data.ErrorHelper.strErrorMsg[i]), ErrorHelper.strErrorMsg[i] });
                        }
                    }
                }
            }

            // The table is kept on ErrorHelper as well as returned, so code reading
            // dtDisplayWarnings sees this latest scan.
            ErrorHelper.dtDisplayWarnings = shlist;

            return shlist;
        }
        /// <summary>
        /// Returns the text before the first newline, and an empty string for null. A non-null
        /// message with no newline makes IndexOf return -1, and Substring then throws
        /// ArgumentOutOfRangeException, so stored messages must end their first line with a
        /// newline.
        /// </summary>
        static string GetErrorHeading(string errMessage) {
            if (errMessage == null) return string.Empty;
            return errMessage.Substring(0, errMessage.IndexOf("\n"));
        }

    }
}
