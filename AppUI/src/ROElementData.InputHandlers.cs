/*
 * Implements the input and selection handlers for the RO element data form: grid edit state for
 * the pass grids, element detail labels, keystroke and range checks on text boxes, split and
 * bypass flow limits, RO machine choice per pass, and fact sheet links. Choosing a machine copies
 * the WinflowsData flow specification, element and RO tables into Globals temp tables, then lets
 * UpdateROData rewrite the pass grid. Going back to index 0 hands them to FillTempData. The split
 * and bypass controls for each pass are kept from holding values together. Split and bypass
 * entries are limited by permeate flows that Calculation computes for the current layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using System.Data;
using System.Drawing.Drawing2D;
using System.Linq;

namespace AppUI
{
    public partial class ROElementData : Form
    {
        /// <summary>
        /// Rows before the first row whose column 1 is 0 are made editable, and so is that row.
        /// Every later row up to index 5 has its values cleared and is then locked. The grid must
        /// therefore hold at least six rows. Row 0's columns 11 and 12 are always cleared and
        /// locked.
        /// </summary>
        private void SetGridEditMode(DataGridView dg)
        {
            foreach (DataGridViewRow row in dg.Rows)
            {
                // A zero in column 1 marks the first unused row; rows after it are reset and only
                // this row stays open for input.
                if (Utilities.GetValue(row.Cells[1].Value) == 0)
                {
                    row.ReadOnly = false;
                    for (int i = row.Index + 1; i < 6; i++)
                    {                        
                        foreach (DataGridViewCell c in dg.Rows[i].Cells)
                        {
                            // The row is unlocked while its cells are rewritten and locked again
                            // once the whole row is done.
                            dg.Rows[i].ReadOnly = false;
                            // Columns 3, 14 and 15 are set to null and columns 0, 6, 7 and 8 are
                            // left as they are; every other column gets 0. For example, column 2
                            // becomes 0, column 3 becomes null and column 7 keeps its value.
                            if (c.ColumnIndex != 0 && c.ColumnIndex != 3 && c.ColumnIndex != 7 && c.ColumnIndex != 8 && c.ColumnIndex != 14 && c.ColumnIndex != 15 && c.ColumnIndex != 6) c.Value = 0;
                            else if (!(c.ColumnIndex != 3 && c.ColumnIndex != 14) || c.ColumnIndex == 15) c.Value = null;
                        }
                        dg.Rows[i].ReadOnly = true;
                    }
                    // Stops at the first zero row, so rows already visited stay editable and the
                    // inner loop has handled everything after it.
                    break;
                }
                else 
                {
                    row.ReadOnly = false;
                }
            }

            // Row 0 columns 11 and 12 are cleared and locked whatever the row contents, and shaded
            // light steel blue so they read as not editable.
            dg.Rows[0].Cells[11].Value = null;
            dg.Rows[0].Cells[11].ReadOnly = true;
            dg.Rows[0].Cells[11].Style.BackColor = Color.LightSteelBlue;
            dg.Rows[0].Cells[12].Value = null;
            dg.Rows[0].Cells[12].ReadOnly = true;
            dg.Rows[0].Cells[12].Style.BackColor = Color.LightSteelBlue;

            // Grids are compared by Name. Only the pass 1 grid controls the recycle check box,
            // which is enabled only when GetNumBanks reports more than one.
            if (dg.Name == dgvPass1.Name)
            {
                chkRecyclePermeate.Enabled = GetNumBanks(dg) > 1;
            }
        }

        /// <summary>
        /// Reads the element key from column 3 of the given row and finds its row in
        /// MasterData.Elements by primary key. It then fills the detail labels in the user's flow
        /// and pressure units. It returns silently when the cell is null or no element matches.
        /// </summary>
        private void ShowElementInfo(DataGridView dg, int rowIndex)
        {
            if (dg[3, rowIndex].Value == null) return;

            DataRow dr = MasterData.Elements.Rows.Find(Utilities.GetValue(dg[3, rowIndex].Value));
            if (dr != null)
            {

                // The type label comes from a second primary-key lookup in MasterData.ElementTypes
                // using the element's nType.
                lblType.Text = Convert.ToString(MasterData.ElementTypes.Rows.Find(dr["nType"])["strDescript"]);

                // Flow is converted from the stored unit with UnitHelper.ToExtFlow and shown with
                // two decimals plus the unit name from GetUnitName.
                lblFlow.Text = string.Format("{0:0.00}", UnitHelper.ToExtFlow(Utilities.GetValue(dr["nano(3)"]), UnitHelper.FlowUnit)) + " " + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);

                float area = Utilities.GetValue(dr["Area"]);
                // With FluxUnit 1 the area is turned from square metres into square feet and shown
                // without decimals. For example, 37 becomes 398.12 and shows as "398 ft^2".
                // Otherwise it stays in m^2 with two decimals.
                if (UnitHelper.FluxUnit == 1)
                {
                    area = area * 10.76f;
                    lblArea.Text = string.Format("{0:0}", area) + " ft^2";
                }
                else
                {
                    lblArea.Text = string.Format("{0:0.00}", area) + " m^2";
                }
                // Maximum and operating pressures both go through UnitHelper.ToExtPres into the
                // current pressure unit.
                lblMaxPressure.Text = string.Format("{0:0.00}", UnitHelper.ToExtPres(Utilities.GetValue(dr["nano(4)"]), UnitHelper.PresUnit)) + " " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
                lblPressure.Text = string.Format("{0:0.00}", UnitHelper.ToExtPres(Utilities.GetValue(dr["nano(0)"]), UnitHelper.PresUnit)) + " " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
                // Rejection is shown unconverted as a percentage; the TDS label joins two stored
                // fields with a space.
                lblRejection.Text = string.Format("{0:0.00}", dr["nano(2)"]) + " %";
                lblTDS.Text = Convert.ToString(dr["nano(1)"]) + " " + Convert.ToString(dr["nano(x)"]);
            }
        }

        /// <summary>
        /// Searches ArrayCalculation.elementInfo in order, ignoring letter case, and returns the
        /// elementNumber of the first matching model. It returns 0 when nothing matches.
        /// ElementModel must not be null, because ToUpper is called on it.
        /// </summary>
        private int GetElementNum(string ElementModel)
        {
            int ElementNum = 0;
            for (int j = 0; j < ArrayCalculation.elementInfo.Length; j++)
            {
                if (ElementModel.ToUpper() == ArrayCalculation.elementInfo[j].model.ToUpper())
                {
                    ElementNum = ArrayCalculation.elementInfo[j].elementNumber;
                    break;
                }
            }
            return ElementNum;
        }



        //validations

        private void txtRecovery_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, backspace (code 8) and the first character of Globals.DecimalChar get
            // through; any other key is swallowed.
            if (!Char.IsNumber(e.KeyChar) & e.KeyChar != 8 & e.KeyChar != Globals.DecimalChar.ToCharArray()[0])
                e.Handled = true;

            // A second decimal separator is rejected. For example, with "7.5" already typed,
            // another "." is ignored.
            if (((TextBox)sender).Text.Contains(Globals.DecimalChar) &&
                e.KeyChar == Globals.DecimalChar.ToCharArray()[0]) e.Handled = true;
        }

        /// <summary>
        /// Values outside 0 to 100 trigger a message in the selected language, reset the text to
        /// "75" and return focus to the box. A language other than English or Chinese still gets
        /// the reset, but no message.
        /// </summary>
        private void txtRecovery_Leave(object sender, EventArgs e)
        {
            if (Utilities.GetValue(((TextBox)sender).Text) < 0 || Utilities.GetValue(((TextBox)sender).Text) > 100)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Recovery value should be in the range of 0 - 100", "Range Validation");
                else if (Globals.cmbLanguage == "Chinese") MessageBox.Show("回收率值须在 0 - 100 的范围内", "范围验证");

                ((TextBox)sender).Text = "75";
                ((TextBox)sender).Focus();
            }
        }

        /// <summary>
        /// Same digit and decimal filter as the recovery box, plus one minus sign. The position of
        /// the minus sign is not checked.
        /// </summary>
        private void txtTemp1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) & e.KeyChar != 8 & e.KeyChar != Globals.DecimalChar.ToCharArray()[0])
                e.Handled = true;

            if (((TextBox)sender).Text.Contains(Globals.DecimalChar) &&
                e.KeyChar == Globals.DecimalChar.ToCharArray()[0]) e.Handled = true;
            // Clears the Handled flag set above, because '-' is not a digit, but only while the
            // text has no minus yet.
            if (e.KeyChar == '-' && !((TextBox)sender).Text.Contains("-"))
                e.Handled = false;
        }

        private void txtTemp1_Leave(object sender, EventArgs e)
        {
            // Only values above 100 are caught here. The text is kept and focus returns to the
            // box, and every language other than English gets the Chinese message.
            if (Utilities.GetValue(((TextBox)sender).Text) > 100)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Temperature value should be in the range of 0 - 100",
                                    "Range Validation");
                else MessageBox.Show("温度值应在0-100范围内", "范围验证");

                ((TextBox)sender).Focus();
            }
        }

        /// <summary>
        /// Shared Leave handler for the split and bypass boxes of both passes, identified by Name.
        /// It computes permeate flows for the active flowsheet layout, converts the typed value to
        /// the internal flow unit and compares the two. A value above the limit brings up a
        /// message, resets the box to zero and refocuses it. The text always ends up formatted with
        /// two decimals.
        /// </summary>
        private void txtFouling_Leave(object sender, EventArgs e)
        {
            float[] outflow;
            float result = 0.0f;
            float result3 = 0.0f;
            // Index 9 of each flow array is the pass 1 limit. The second limit is taken from index
            // 23 for two passes and index 24 for both three-pass layouts. In single stage, or when
            // no layout flag is set, result3 stays 0, so any positive pass 2 value exceeds it.
            if (FlowsheetData.isSingleStage)
            {
                outflow = Calculation.CalculateSingleStageFlows();
                result = outflow[9];
                var totalpermeateflow = UnitHelper.ToExtFlow(result, UnitHelper.FlowUnit).ToString();
            }
            else if (FlowsheetData.isTwoPass)
            {
                outflow = Calculation.CalculateTwoPassFlows();
                //calculate the total permeate flow Pass 1-2
                result = outflow[9];
                result3 = outflow[23];
            }
            else if (FlowsheetData.isThreePass)
            {
                outflow = Calculation.CalculateThreePassFeedFlows();
                //calculate the total permeate flow Pass 1
                result = outflow[9];
                result3 = outflow[24];
            }
            else if (FlowsheetData.isThreePassInter)
            {
                outflow = Calculation.CalculateThreePassInterFlows();
                //calculate the total permeate flow Pass 1
                result = outflow[9];

                //calculate the total permeate flow Pass 2
                result3 = outflow[24];
            }
            float FullFlow = 0.0f;

            if (((TextBox)sender).Name == txtSP1.Name)
            {
                // The pass 1 split check runs only when the flow specification table has rows and
                // its first "Flow Spec" is "1". Otherwise any split value is accepted.
                if (WinflowsData.FlowSpecification.Rows.Count > 0 && WinflowsData.FlowSpecification.Rows[0]["Flow Spec"].ToString() == "1")
                {
                    FullFlow = Utilities.GetValue(txtSP1.Text);
                    // ToIntFlow brings the displayed value into the internal unit used by the
                    // Calculation results before comparing.
                    FullFlow = (float)UnitHelper.ToIntFlow(FullFlow, UnitHelper.FlowUnit);                    
                    if (FullFlow > result)
                    {
                        if (Globals.cmbLanguage == "English")
                        {
                            MessageBox.Show("Split Flow should be less than the total permeate flow of this pass.",
                                            "Winflows");
                        }
                        if (Globals.cmbLanguage == "Chinese")
                        {
                            MessageBox.Show("分流量应小于该级的总渗透流量",
                                            "Winflows");
                        }
                        ((TextBox)sender).Text = "0.0";

                        ((TextBox)sender).Focus();
                    }
                }
            }
            else if (((TextBox)sender).Name == txtSP2.Name)
            {
                // The pass 2 split is always checked, with no flow specification condition,
                // against the second limit.
                FullFlow = Utilities.GetValue(txtSP2.Text);
                FullFlow = (float)UnitHelper.ToIntFlow(FullFlow, UnitHelper.FlowUnit);
                    if (FullFlow > result3)
                    {
                        if (Globals.cmbLanguage == "English")
                        {
                            MessageBox.Show("Split Flow should be less than the total permeate flow of this pass.",
                                            "Winflows");
                        }
                        if (Globals.cmbLanguage == "Chinese")
                        {
                            MessageBox.Show("分流量应小于该级的总渗透流量",
                                            "Winflows");
                        }

                        ((TextBox)sender).Text = "0.0";

                        ((TextBox)sender).Focus();
                    }
            }
            else if (((TextBox) sender).Name == txtByPass1.Name)
            {
                // The pass 1 bypass uses the same limit as the pass 1 split.
                FullFlow = Utilities.GetValue(txtByPass1.Text);
                FullFlow = (float)UnitHelper.ToIntFlow(FullFlow, UnitHelper.FlowUnit);

                if (FullFlow > result)
                {
                    if (Globals.cmbLanguage == "English")
                    {
                        MessageBox.Show("Bypass Flow should be less than the total permeate flow of this pass.",
                                        "Winflows");
                    }
                    if (Globals.cmbLanguage == "Chinese")
                    {
                        MessageBox.Show("分流量应小于该级的总渗透流量",
                                        "Winflows");
                    }

                    ((TextBox)sender).Text = "0.0";

                    ((TextBox)sender).Focus();
                }
            }
            else if (((TextBox) sender).Name == txtByPass2.Name)
            {
                FullFlow = Utilities.GetValue(txtByPass2.Text);
                FullFlow = (float)UnitHelper.ToIntFlow(FullFlow, UnitHelper.FlowUnit);

                // The pass 2 bypass uses the second limit, just like the pass 2 split.
                if (FullFlow > result3)
                {
                    if (Globals.cmbLanguage == "English")
                    {
                        MessageBox.Show("Bypass Flow should be less than the total permeate flow of this pass.",
                                        "Winflows");
                    }
                    if (Globals.cmbLanguage == "Chinese")
                    {
                        MessageBox.Show("分流量应小于该级的总渗透流量",
                                        "Winflows");
                    }

                    ((TextBox)sender).Text = "0.0";

                    ((TextBox)sender).Focus();
                }
            }
            ((TextBox)sender).Text = Utilities.GetValue(((TextBox)sender).Text).ToString("0.00");
        }
       
        private void  SetSpliByPassPermeate(TextBox CtrlTxt)
        {            
            //1.Pass1
            //1)Split Flow
            if (CtrlTxt.Name == txtSP1.Name && Convert.ToDouble(CtrlTxt.Text) != 0)
            {
                txtByPass1.Enabled = false;
                txtByPass1.Text = "0.00";
            }
            else
                if (CtrlTxt.Name == txtSP1.Name && Convert.ToDouble(CtrlTxt.Text) == 0)
            {
                txtByPass1.Enabled = true;    
            }
            //2)ByPass Permeate Flow
           
            if (CtrlTxt.Name == txtByPass1.Name && Convert.ToDouble(CtrlTxt.Text) != 0)
            {
                txtSP1.Enabled = false;
                txtSP1.Text = "0.00";
            }
            else
                if (CtrlTxt.Name == txtByPass1.Name && Convert.ToDouble(CtrlTxt.Text) == 0)
            {
                txtSP1.Enabled = true;
            }
            //2.pass2
            //1)Split flow
            if (CtrlTxt.Name == txtSP2.Name && Convert.ToDouble(CtrlTxt.Text) != 0)
            {
                txtByPass2.Enabled = false;
                txtByPass2.Text = "0.00";
            }
            else
                if (CtrlTxt.Name == txtSP2.Name && Convert.ToDouble(CtrlTxt.Text) == 0)
                {                
                    txtByPass2.Enabled = true;
                }
            //2)ByPass permeate flow
            if (CtrlTxt.Name == txtByPass2.Name && Convert.ToDouble(CtrlTxt.Text) != 0)
            {                
                txtSP2.Enabled = false;
                txtSP2.Text = "0.00";
            }
            else
                if (CtrlTxt.Name == txtByPass2.Name && Convert.ToDouble(CtrlTxt.Text) == 0)
            {                
                txtSP2.Enabled = true;
            }
        }


        private void button2_Click(object sender, EventArgs e)
        {

            Utilities.DBUpdate(false);
        }

        /// <summary>
        /// Groups consecutive grid rows into shared vessels. Each row of the returned 6x6 matrix
        /// lists one group's row indices from column 0 on. Two neighbours are joined when column 1
        /// matches, column 10 is 0 in both and column 9 matches. The column 2 counts of a group may
        /// add up to at most 8. It also sets the pass flag when any group has more than one row.
        /// </summary>
        private int[,] CheckMultiElementinOneVessel(DataGridView dgv, int pass)
        {
            int NumElem = GetNumBanks(dgv);
            int Num = 0;
            int[,] ConnectedElement = new int[6, 6];
            int j = -1;
            int k = 0;
            // Each pass flag is cleared first, so it reflects only this scan.
            if (pass == 1) Globals.isPass1MultiElement = false;
            else if (pass == 2) Globals.isPass2MultiElement = false;
            else if (pass == 3) Globals.isPass3MultiElement = false;

            // The loop stops one row before the last, so a final row that joins no group gets no
            // entry. For example, with two rows that do not match, only row 0 is recorded.
            for (int i = 0; i < NumElem - 1; i++)
            {
                j++;
                k = 0;
                Num = 0;
                ConnectedElement[j, k] = i;
                Num += Convert.ToInt32(dgv[2, i].Value);
                for (int z = i + 1; z < NumElem; z++)
                {
                    if (Convert.ToInt32(dgv[1, i].Value) == Convert.ToInt32(dgv[1, z].Value))
                    {
                        if (Utilities.GetValue(dgv[10, i].Value) == 0 &&
                            Utilities.GetValue(dgv[10, z].Value) == 0 &&
                            Utilities.GetValue(dgv[9, i].Value) == Utilities.GetValue(dgv[9, z].Value))
                        {
                            Num += Convert.ToInt32(dgv[2, z].Value);
                            // When the sum passes 8, row z is not added. Because i was not
                            // advanced for it, the next outer pass starts a new group at z. For
                            // example, counts 4, 4 and 2 give the groups {0,1} and {2}.
                            if (Num > 8)
                            {
                                break;
                            }
                            // Advancing i makes the next comparison run between z and the row
                            // after it, so only neighbours are chained. The outer i++ then skips
                            // past the rows already grouped.
                            i = i + 1;
                            k = k + 1;
                            ConnectedElement[j, k] = z;
                            if (pass == 1) Globals.isPass1MultiElement = true;
                            else if (pass == 2) Globals.isPass2MultiElement = true;
                            else if (pass == 3) Globals.isPass3MultiElement = true;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Unused matrix entries remain 0, the same as row index 0, so the group lengths cannot
            // be read from the matrix alone.
            return ConnectedElement;
        }      



        /// <summary>
        /// Every entered cell goes straight into edit mode. For columns 3, 14 and 15, editable
        /// cells also have their editing control set up with the current value and style.
        /// </summary>
        private void dgvPass1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!(((DataGridView) sender).CurrentCell.ColumnIndex != 3 &&
                 ((DataGridView) sender).CurrentCell.ColumnIndex != 14) ||
                ((DataGridView) sender).CurrentCell.ColumnIndex == 15)
            {
                DataGridViewCell c = ((DataGridView) sender).CurrentCell;
                ((DataGridView) sender).BeginEdit(true);
                if (!c.ReadOnly)
                    c.InitializeEditingControl(e.RowIndex, c.Value, c.Style);
            }
            else
                ((DataGridView) sender).BeginEdit(true);
        }

        private void btnCalc_Click(object sender, EventArgs e)
        {
            ElementAge frmAge = new ElementAge();
            frmAge.ShowDialog();
        }
        private void chkRecyclePermeate_EnabledChanged(object sender, EventArgs e)
        {
            // Unchecks the recycle option whenever it is disabled, for example when
            // SetGridEditMode finds only one bank, so a disabled box never stays checked.
            if (!chkRecyclePermeate.Enabled) chkRecyclePermeate.Checked = false;
        }

        private void cmbROMachPass1_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Do not want to reset flowsheet data
            //Hence while loading the application previous flowsheet data will be stored
            //It will be used if un-check the ro-machine selection
            //Otherwise row flowsheet data beomes zero and some other values
            FlowsheetData.isDataLoaded = false;
            // With the flag cleared, each machine choice snapshots the saved flowsheet tables
            // again; a choice changes only the grid until OK, so each snapshot holds the tables as
            // the dialog opened with them. FillTempData restores them when the selection goes
            // back to index 0.
            IsDataReset = true;
            try
            {                
                // Globals.OldMachModel is recorded by the Click handler before the choice changes.
                // Comparing it here tells whether the machine actually changed.
                NewMachModel = cmbROMachPass1.Text;
                if (Globals.OldMachModel == "" && NewMachModel == "None") return;
                if (Globals.OldMachModel != NewMachModel)
                {
                    Globals.IsRoMachineloaded = true;
                    Globals.OldMachModel = NewMachModel;
                }
                else
                    Globals.IsRoMachineloaded = false;
                // Index 0 means no machine. The approximate flow and link controls are hidden, the
                // fact sheet name is cleared and the pass 1 data is restored from the snapshot.
                if (cmbROMachPass1.SelectedIndex == 0)
                {                    
                    txtAproxPermFlow.Visible = false;
                    lblAproxPermFlow.Visible = false;
                    lblAppPerm1Unit.Visible = false;
                    lblROModelLink.Visible = false;
                    lblROModelLink1.Visible = false;
                    lblROModelLink2.Visible = false;
                    FlowsheetData.factSheet = "";
                    //Reset the changed RO data to initial data
                    FillTempData(1);
                    if (Globals.IsRoMachineloaded && NewMachModel != "None")
                    {
                        // If the machine changed and the index 0 item is not one of the four
                        // two-pass TITAN names, pass 2 is set to the same index, its tab is
                        // removed and the layout returns to single stage.
                        if (!cmbROMachPass1.Items[cmbROMachPass1.SelectedIndex].Equals("TITAN-180, 2-pass") &&
                            !cmbROMachPass1.Items[cmbROMachPass1.SelectedIndex].Equals("TITAN-90, 2-pass") &&
                            !cmbROMachPass1.Items[cmbROMachPass1.SelectedIndex].Equals("TITAN-72, 2-pass") &&
                            !cmbROMachPass1.Items[cmbROMachPass1.SelectedIndex].Equals("TITAN-144, 2-pass"))
                        {
                            cmbROMachPass2.SelectedIndex = cmbROMachPass1.SelectedIndex;
                            if (tabControl1.TabPages.Contains(tpSecondPass)) tabControl1.TabPages.Remove(tpSecondPass);
                            FlowsheetData.isTwoPass = false;
                            FlowsheetData.isSingleStage = true;
                        }
                    }

                    return;
                }

                // isDataLoaded was cleared at the top of this handler, so any index above 0 takes
                // a fresh snapshot here.
                if (cmbROMachPass1.SelectedIndex > 0 && !FlowsheetData.isDataLoaded)
                {
                    Globals.TempFlowSpec = new DataTable();
                    Globals.TempROElement = new DataTable();
                    Globals.TempROData = new DataTable();
                                     
                    // DataTable.Copy copies structure and data, so later grid edits do not reach
                    // the snapshot. The ERI and turbo flags are saved alongside it.
                    Globals.TempFlowSpec = WinflowsData.FlowSpecification.Copy();
                    Globals.TempROElement = WinflowsData.ROElementData.Copy();
                    Globals.TempROData = WinflowsData.ROData.Copy();
                    Globals.TempERI = FlowsheetData.isERI;
                    Globals.TempTurboCharge = FlowsheetData.isTurbo;
                    
                    FlowsheetData.isDataLoaded = true;

                    Globals.Pass1ROMachMod = cmbROMachPass1.Text.Trim();
                    UpdateROData(dgvPass1, 1, Globals.Pass1ROMachMod);
                    txtAproxPermFlow.Visible = true;
                    lblAproxPermFlow.Visible = true;
                    lblAppPerm1Unit.Visible = true;

                    // The four two-pass TITAN models switch the layout to two passes. The pass 2
                    // tab is shown, the pass 3 tab is hidden and pass 2 is set to the same machine
                    // index.
                    if (cmbROMachPass1.Items[cmbROMachPass1.SelectedIndex].Equals("TITAN-180, 2-pass") ||
                        cmbROMachPass1.Items[cmbROMachPass1.SelectedIndex].Equals("TITAN-90, 2-pass") ||
                        cmbROMachPass1.Items[cmbROMachPass1.SelectedIndex].Equals("TITAN-72, 2-pass") ||
                        cmbROMachPass1.Items[cmbROMachPass1.SelectedIndex].Equals("TITAN-144, 2-pass"))
                    {
                        FlowsheetData.isTwoPass = true;
                        FlowsheetData.isSingleStage = false;
                        FlowsheetData.isThreePass = false;
                        FlowsheetData.isThreePassInter = false;
                        FlowsheetData.isTwoStage = false;

                        if (!tabControl1.TabPages.Contains(tpSecondPass)) tabControl1.TabPages.Add(tpSecondPass);
                        if (tabControl1.TabPages.Contains(tpThirdPass)) tabControl1.TabPages.Remove(tpThirdPass);
                        if (m_Design == 3)
                        {
                            tpFirstPass.Text = "Pass 1";
                            tpSecondPass.Text = "Pass 2";

                        }
                        // Setting SelectedIndex to a different value raises the pass 2 change
                        // handler, which loads the pass 2 grid for the same machine.
                        cmbROMachPass2.SelectedIndex = cmbROMachPass1.SelectedIndex;

                    }
                    else
                    {
                        // Any other machine resets pass 2 to index 0, which restores pass 2 data
                        // through its handler, and returns to a single-stage layout with one tab.
                        cmbROMachPass2.SelectedIndex = 0;
                        if (tabControl1.TabPages.Contains(tpSecondPass)) tabControl1.TabPages.Remove(tpSecondPass);
                        if (tabControl1.TabPages.Contains(tpThirdPass)) tabControl1.TabPages.Remove(tpThirdPass);
                        FlowsheetData.isTwoPass = false;
                        FlowsheetData.isSingleStage = true;
                        tpFirstPass.Text = "Pass 1";
                    }
                }
                else
                {
                    txtAproxPermFlow.Visible = false;
                    lblAproxPermFlow.Visible = false;
                    lblAppPerm1Unit.Visible = false;
                }

                // Runs for every machine choice above index 0. Any exception in this handler is
                // swallowed, leaving whatever state was set before it.
                DisplayROFactSheet(NewMachModel);
            }
            catch { }
        }

        private void cmbROMachPass2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {                
                // Index 0 hides the pass 2 approximate flow controls and restores pass 2 from the
                // snapshot.
                if (cmbROMachPass2.SelectedIndex == 0)
                {
                    txtAproxPermFlow2.Visible = false;
                    lblAproxPermFlow2.Visible = false;
                    lblAppPerm2Unit.Visible = false;
                    FillTempData(2);
                    return;
                }                

                // A snapshot is taken here only if pass 1 has not taken one. The ERI and turbo
                // flags are not saved on this path.
                if (cmbROMachPass2.SelectedIndex > 0 && !FlowsheetData.isDataLoaded)
                {
                    Globals.TempFlowSpec = new DataTable();
                    Globals.TempROElement = new DataTable();
                    Globals.TempROData = new DataTable();

                    Globals.TempFlowSpec = WinflowsData.FlowSpecification.Copy();
                    Globals.TempROElement = WinflowsData.ROElementData.Copy();
                    Globals.TempROData = WinflowsData.ROData.Copy();

                    FlowsheetData.isDataLoaded = true;
                }

                if (cmbROMachPass2.SelectedIndex > 0)
                {
                    Globals.Pass2ROMachMod = cmbROMachPass2.Text.Trim();
                    UpdateROData(dgvPass2, 2, Globals.Pass2ROMachMod);
                    txtAproxPermFlow2.Visible = true;
                    lblAproxPermFlow2.Visible = true;
                    lblAppPerm2Unit.Visible = true;
                }
                else
                {
                    txtAproxPermFlow2.Visible = false;
                    lblAproxPermFlow2.Visible = false;
                    lblAppPerm2Unit.Visible = false;
                }

                // Pass2ROMachMod was just set above for any index above 0, so the fact sheet
                // lookup uses the current pass 2 machine.
                DisplayROFactSheet(Globals.Pass2ROMachMod);
            }
            catch { }
        }

        private void cmbROMachPass1_Click(object sender, EventArgs e)
        {
            // Stores the current model before the drop-down changes, for the comparison in the
            // pass 1 change handler.
            Globals.OldMachModel = cmbROMachPass1.Text;
        }

        /// <summary>
        /// Each radio handler acts only when its button becomes checked, so the unchecking event of
        /// a sibling changes nothing. Split enables the split box and zeroes and disables bypass.
        /// </summary>
        private void rdSplit1_CheckedChanged(object sender, EventArgs e)
        {
            if (rdSplit1.Checked)
            {
                FlowsheetData.IsEDISplit1 = true;
                txtSP1.Enabled = true;
                txtByPass1.Enabled = false;
                txtByPass1.Text = "0.00";
                FlowsheetData.IsByPassPerm1 = false;
            }
        }

        /// <summary>
        /// Bypass enables its own box and zeroes and disables the split box, so only one flow
        /// option is active.
        /// </summary>
        private void rdByPass1_CheckedChanged(object sender, EventArgs e)
        {
            if (rdByPass1.Checked)
            {
                txtByPass1.Enabled = true;
                txtSP1.Enabled = false;
                txtSP1.Text = "0.00";
                FlowsheetData.IsByPassPerm1 = true;
                FlowsheetData.IsEDISplit1 = false;
            }
        }

        /// <summary>
        /// None zeroes and disables both boxes and clears both pass 1 flags.
        /// </summary>
        private void rdNone_CheckedChanged(object sender, EventArgs e)
        {
            if (rdNone.Checked)
            {
                txtSP1.Enabled = false;
                txtSP1.Text = "0.00";
                txtByPass1.Enabled = false;
                txtByPass1.Text = "0.00";
                FlowsheetData.IsEDISplit1 = false;
                FlowsheetData.IsByPassPerm1 = false;
            }
        }

        /// <summary>
        /// The pass 2 radio handlers mirror pass 1, using the pass 2 boxes and flags.
        /// </summary>
        private void rdSplit2_CheckedChanged(object sender, EventArgs e)
        {
            if (rdSplit2.Checked)
            {
                FlowsheetData.IsEDISplit2 = true;
                txtSP2.Enabled = true;
                txtByPass2.Enabled = false;
                txtByPass2.Text = "0.00";
                FlowsheetData.IsByPassPerm2 = false;
            }
        }

        private void rdByPass2_CheckedChanged(object sender, EventArgs e)
        {
            if (rdByPass2.Checked)
            {
                txtByPass2.Enabled = true;
                txtSP2.Enabled = false;
                txtSP2.Text = "0.00";
                FlowsheetData.IsByPassPerm2 = true;
                FlowsheetData.IsEDISplit2 = false;
            }
        }

        private void rdNone2_CheckedChanged(object sender, EventArgs e)
        {
            if (rdNone2.Checked)
            {
                txtSP2.Enabled = false;
                txtSP2.Text = "0.00";
                txtByPass2.Enabled = false;
                txtByPass2.Text = "0.00";
                FlowsheetData.IsEDISplit2 = false;
                FlowsheetData.IsByPassPerm2 = false;
            }
        }

        private void dgvPass1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Same filter as the temperature box: digits, backspace, one decimal separator and one
        /// minus sign.
        /// </summary>
        private void txtByPass1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) & e.KeyChar != 8 & e.KeyChar != Globals.DecimalChar.ToCharArray()[0])
                e.Handled = true;

            if (((TextBox)sender).Text.Contains(Globals.DecimalChar) &&
                e.KeyChar == Globals.DecimalChar.ToCharArray()[0]) e.Handled = true;
            if (e.KeyChar == '-' && !((TextBox)sender).Text.Contains("-"))
                e.Handled = false;
        }

        private void lblROModelLink_Click(object sender, EventArgs e)
        {
            // Opens the fact sheet whose name is the link label's current text.
            OpenROFactSheet(lblROModelLink.Text); 
        }

        /// <summary>
        /// Hides all three links, then looks for ROMachine rows whose model equals the argument.
        /// Each stored fact sheet value is cut to the text between its first backslash and first
        /// dot; for example "A\B.pdf" gives "B". The number of non-empty names decides the display:
        /// three show all links, two open a chooser dialog, one sets the fact sheet name. A value
        /// with no backslash throws, and the exception is swallowed, skipping the final steps.
        /// </summary>
        private void DisplayROFactSheet(string ROMachine)
        {
            try
            {
                lblROModelLink.Visible = false;
                lblROModelLink1.Visible = false;
                lblROModelLink2.Visible = false;
                String[] FactSheet;
                foreach (DataRow dr in MasterData.ROMachine.Rows)
                {
                    if (dr["ROMachineModel"].ToString() == ROMachine)
                    {
                        string factSheet1 = dr["FactSheet1"].ToString();
                        string factSheet2 = dr["FactSheet2"].ToString();
                        string factSheet3 = dr["FactSheet3"].ToString();
                        // The second and third values are reduced only when the first is
                        // non-empty. If the first is empty, none of the display branches below
                        // run.
                        if (factSheet1 != string.Empty)
                        {
                            FactSheet = factSheet1.Split('\\');
                            var s1 = FactSheet[1].Split('.');
                            factSheet1 = s1[0];
                            if (factSheet2 != string.Empty)
                            {
                                FactSheet = factSheet2.Split('\\');
                                s1 = FactSheet[1].Split('.');
                                factSheet2 = s1[0];
                            }
                            if (factSheet3 != string.Empty)
                            {
                                FactSheet = factSheet3.Split('\\');
                                s1 = FactSheet[1].Split('.');
                                factSheet3 = s1[0];
                            }
                        }                        
                        // With three names, all links are shown, but FlowsheetData.factSheet is
                        // left as it was.
                        if (factSheet1 != string.Empty && factSheet2 != string.Empty && factSheet3 != string.Empty)
                        {                           
                            lblROModelLink.Text = factSheet1;
                            lblROModelLink1.Text = factSheet2;
                            lblROModelLink2.Text = factSheet3;
                            lblROModelLink1.Visible = lblROModelLink2.Visible = lblROModelLink.Visible = true;
                        }
                        else if (factSheet1 != "" && factSheet2 != "")
                        {
                            ROFactSheet rfs = new ROFactSheet(factSheet1, factSheet2);
                            // The first link shows FlowsheetData.factSheet only when the chooser
                            // dialog closes with OK.
                            if (rfs.ShowDialog() == DialogResult.OK)
                            {
                                lblROModelLink.Text = FlowsheetData.factSheet;
                                lblROModelLink.Visible = true;
                            }
                        }
                        else if (factSheet1 != "")
                        {
                            FlowsheetData.factSheet = factSheet1;
                            lblROModelLink.Text = FlowsheetData.factSheet;
                            lblROModelLink.Visible = true;
                        }
                    }
                }
                // Runs even when no row matched. FlowSheet row 0 then receives whatever
                // FlowsheetData.factSheet holds, for example the empty value set when pass 1 goes
                // back to index 0.
                Globals.isROFactSheetOK = true;
                WinflowsData.FlowSheet.Rows[0]["ROModelName"] = FlowsheetData.factSheet;
            }
            catch { }
        }
    }
}
