/*
 * Builds and drives the per-pass membrane element grids dgvPass1, dgvPass2 and dgvPass3. It fills
 * their drop-downs, sets default fouling or flux values, checks them and writes them into
 * WinflowsData.ROElementData. InitializeDataGrid has to run first: it reads the default A and B
 * values that the combo handlers copy into rows, and it fills the column 14 (SelectionA) list they
 * start from. The editing-control handlers chain column 14 to column 15 (SelectionB) to column 3
 * (model), each choice rebuilding the next column's list from MasterData.Elements or the DAL,
 * filtered by Globals.Catgegory. IsElementDataValid checks the grids of the passes the flowsheet
 * uses, and SaveGridData turns each grid's leading filled rows into result rows tagged with the
 * pass number.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
    public partial class ROElementData : Form
    {
        #region ***** For FB2412 *****

        /// <summary>
        /// On a click in the SelectA editor, prefills a row from the row above it. It takes that
        /// row's columns 14 and 15 and the shown text of column 3, rebuilds the column 15 list,
        /// loads the column 3 model source the same way the SelectionChangeCommitted handlers do,
        /// and fills the fouling or flux defaults. The first row, a row that already has a column
        /// 14 value, and a row whose upper neighbour has none are left alone after the SelectedText
        /// write.
        /// </summary>
        private void cmbElementsA_Click(object sender, EventArgs e)
        {
            // The six-slot array is only a starting value; each Split below replaces it with an
            // array sized to that master row's code list.
            string[] passWord = new string[6];
            (sender as DataGridViewComboBoxEditingControl).SelectedText = "Desal Brand";

            if ((sender as DataGridViewComboBoxEditingControl).Name == "SelectA")
            {
                // dg is the grid that owns the current cell, so the same handler serves whichever
                // of the three pass grids is being edited.
                DataGridView dg = (sender as DataGridViewComboBoxEditingControl).EditingControlDataGridView.CurrentCell.DataGridView;

                // Row 0 has no row above to copy from, so only rows 1 and up are prefilled.
                if (dg.CurrentRow.Index != 0)
                {
                    // A row that already has a column 14 value keeps what the user chose.
                    if (dg[14, dg.CurrentRow.Index].Value != null)
                        return;

                    // Copies brand, group and model from the row above, so a new stage opens with
                    // the element used by the stage before it. This only runs when this row has no
                    // brand yet. A row above with no brand set leaves this row as it is.
                    if (dg[14, dg.CurrentRow.Index - 1].Value == null)
                        return;
                    // Kept in form fields so the copied values reach the later steps of this
                    // handler.
                    BrandGroup = dg[14, dg.CurrentRow.Index - 1].Value.ToString();
                    BrandSubGroup = dg[15, dg.CurrentRow.Index - 1].Value.ToString();
                    // Column 3 is read through FormattedValue, which gives the model text shown in
                    // the cell rather than the stored element number.
                    BrandElement = dg[3, dg.CurrentRow.Index - 1].FormattedValue.ToString();

                    (sender as DataGridViewComboBoxEditingControl).Text = BrandGroup;

                    // Text was just set to BrandGroup, so these checks fail only when the row
                    // above held an empty column 14 string.
                    if ((sender as DataGridViewComboBoxEditingControl).Text != null)
                    {
                        if ((sender as DataGridViewComboBoxEditingControl).Text != "")
                        {
                            GetElementBrand = (sender as DataGridViewComboBoxEditingControl).Text;

                            ((DataGridViewComboBoxCell)(dg[15, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).Items.Clear();

                            // Rebuilds the column 15 list from every master element row whose
                            // SelectionA equals the brand. Each SelectionB is added once, and only
                            // when one of the row's comma-separated passWordCode entries equals
                            // Globals.Catgegory or is 0. Example: with Catgegory 2, the lists
                            // "1,2" and "0" qualify and "1,3" does not.
                            foreach (DataRow dr in MasterData.Elements.Rows)
                            {
                                if (dr["SelectionA"].Equals((sender as DataGridViewComboBoxEditingControl).Text))
                                {
                                    if (!((DataGridViewComboBoxCell)(dg[15, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).Items.Contains(dr["SelectionB"]))
                                    {
                                        passWord = dr["passWordCode"].ToString().Split(',');
                                        foreach (string sc in passWord)
                                        {
                                            if (Globals.Catgegory == Convert.ToInt32(sc) || Convert.ToInt32(sc) == 0)
                                            {
                                                ((DataGridViewComboBoxCell)(dg[15, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).Items.Add(dr["SelectionB"]);
                                                // Stops at the first qualifying code, since one
                                                // match is enough to list this SelectionB.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            // The copied group is set after the rebuild, so when the row above
                            // used a group this category allows, the value is among the new items.
                            dg[15, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex].Value = BrandSubGroup;

                            if (dg[15, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex].Value != null)
                            {
                                if (dg[15, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex].Value != "")
                                {
                                    // Asks the DAL for the models of this SelectionA and group in
                                    // the current category; column 3 then shows strModel and
                                    // stores nElementNumber.
                                    DAL dl = new DAL();
                                    string SelectionA = (sender as DataGridViewComboBoxEditingControl).Text;
                                    DataTable dt = dl.GetSelectionBElements(SelectionA, BrandSubGroup, Globals.Catgegory);

                                    ((DataGridViewComboBoxCell)(dg[3, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).DataSource = dt;
                                    ((DataGridViewComboBoxCell)(dg[3, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).DisplayMember = "strModel";
                                    ((DataGridViewComboBoxCell)(dg[3, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).ValueMember = "nElementNumber";

                                    // The copied model text is applied last, once the column 3
                                    // source is bound.
                                    dg[3, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex].Value = BrandElement;                                    
                                }
                            }

                            //Update Recovery/Reject/FluxA/FluxB
                            if (Convert.ToInt32(dg.Rows[dg.CurrentRow.Index].Cells[1].Value) != 0 && Convert.ToInt32(dg.Rows[dg.CurrentRow.Index].Cells[2].Value) != 0)
                            {
                                // Defaults apply only to rows with non-zero columns 1 and 2. With
                                // Globals.isDAPC, columns 5 and 6 are filled only when both are
                                // zero, so values already typed are kept.
                                if (Globals.isDAPC)
                                {
                                    if (Convert.ToDouble(dg.Rows[dg.CurrentRow.Index].Cells[5].Value) == 0.0 && Convert.ToDouble(dg.Rows[dg.CurrentRow.Index].Cells[6].Value) == 0.0)
                                    {
                                        // Off the first tab, in a flowsheet that is not two-stage,
                                        // the reverse osmosis feed-source A and B are used. On the
                                        // first tab, or in a two-stage flowsheet, the A and B of
                                        // the flowsheet's own feed source are used.
                                        // InitializeDataGrid loads both pairs.
                                        if (tabControl1.SelectedIndex != 0 && !FlowsheetData.isTwoStage)
                                        {
                                            dg.Rows[dg.CurrentRow.Index].Cells[5].Value = m_ROAValue;
                                            dg.Rows[dg.CurrentRow.Index].Cells[6].Value = m_ROBValue;
                                        }
                                        else
                                        {
                                            dg.Rows[dg.CurrentRow.Index].Cells[5].Value = m_DefaultAValue;
                                            dg.Rows[dg.CurrentRow.Index].Cells[6].Value = m_DefaultBValue;
                                        }
                                    }
                                }
                                else
                                {
                                    // Without DAPC the visible pair is columns 7 and 8; when both
                                    // are zero, each becomes 1.
                                    if (Convert.ToDouble(dg.Rows[dg.CurrentRow.Index].Cells[7].Value) == 0.0 && Convert.ToDouble(dg.Rows[dg.CurrentRow.Index].Cells[8].Value) == 0.0)
                                    {
                                        dg.Rows[dg.CurrentRow.Index].Cells[7].Value = 1;
                                        dg.Rows[dg.CurrentRow.Index].Cells[8].Value = 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void cmbElementsC_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// After a SelectB choice, reloads the column 3 model list for the row's column 14 value
        /// and the chosen text. The column 3 value is not reset here; only the column 14 handler
        /// clears it, and only on a brand change.
        /// </summary>
        private void cmbElementsB_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if ((sender as DataGridViewComboBoxEditingControl).Name == "SelectB")
            {
                DataGridView dg = (sender as DataGridViewComboBoxEditingControl).EditingControlDataGridView.CurrentCell.DataGridView;

                if ((sender as DataGridViewComboBoxEditingControl).Text != null)
                {
                    if ((sender as DataGridViewComboBoxEditingControl).Text != "")
                    {
                        DAL dl = new DAL();
                        // Column 14's stored Value has ToString called on it, so this handler
                        // needs a column 14 value set for the row first.
                        string SelectionA = ((DataGridViewComboBoxCell)(dg[14, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).Value.ToString();
                        DataTable dt = dl.GetSelectionBElements(SelectionA, (sender as DataGridViewComboBoxEditingControl).Text, Globals.Catgegory);

                        ((DataGridViewComboBoxCell)(dg[3, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).DataSource = dt;
                        ((DataGridViewComboBoxCell)(dg[3, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).DisplayMember = "strModel";
                        ((DataGridViewComboBoxCell)(dg[3, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).ValueMember = "nElementNumber";

                    }
                }
            }
        }

        /// <summary>
        /// After a SelectA choice, records the brand in GetElementBrand and Globals.strElementType
        /// and rebuilds the row's column 15 list with the same category filter as the click
        /// handler. When the brand differs from the value stored in column 14, it also clears
        /// columns 15 and 3 and the column 3 source.
        /// </summary>
        private void cmbElementsA_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string[] passWord = new string[6];

            if ((sender as DataGridViewComboBoxEditingControl).Name == "SelectA")
            {
                DataGridView dg = (sender as DataGridViewComboBoxEditingControl).EditingControlDataGridView.CurrentCell.DataGridView;

                if ((sender as DataGridViewComboBoxEditingControl).Text != null)
                {
                    if ((sender as DataGridViewComboBoxEditingControl).Text != "")
                    {
                        GetElementBrand = (sender as DataGridViewComboBoxEditingControl).Text;
                        Globals.strElementType = GetElementBrand;
                        ((DataGridViewComboBoxCell)(dg[15, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).Items.Clear();

                        foreach (DataRow dr in MasterData.Elements.Rows)
                        {
                            if (dr["SelectionA"].Equals((sender as DataGridViewComboBoxEditingControl).Text))
                            {
                                if (!((DataGridViewComboBoxCell)(dg[15, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).Items.Contains(dr["SelectionB"]))
                                {
                                    passWord = dr["passWordCode"].ToString().Split(',');
                                    foreach (string sc in passWord)
                                    {
                                        if (Globals.Catgegory == Convert.ToInt32(sc) || Convert.ToInt32(sc) == 0)
                                        {
                                            ((DataGridViewComboBoxCell)(dg[15, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).Items.Add(dr["SelectionB"]);
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // With a stored brand, the comparison is by text, so picking the same
                        // brand again keeps the group and model.
                        if (((DataGridViewComboBoxCell)(dg[14, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).Value != null)
                        {
                            if (GetElementBrand != ((DataGridViewComboBoxCell)(dg[14, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).Value.ToString())
                            {
                                ((DataGridViewComboBoxCell)(dg[15, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).Value = "";
                                ((DataGridViewComboBoxCell)(dg[3, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).Value = "";
                                ((DataGridViewComboBoxCell)(dg[3, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).DataSource = null;
                            }
                        }
                        else if (((DataGridViewComboBoxCell)(dg[14, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).FormattedValue != null)
                        {
                            // Reached only when the stored Value is null. The non-empty brand is
                            // compared with that null as objects, so the test is true and the
                            // group and model are cleared.
                            if (GetElementBrand != ((DataGridViewComboBoxCell)(dg[14, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).Value)
                            {
                                ((DataGridViewComboBoxCell)(dg[15, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).Value = "";
                                ((DataGridViewComboBoxCell)(dg[3, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).Value = "";
                                ((DataGridViewComboBoxCell)(dg[3, (sender as DataGridViewComboBoxEditingControl).EditingControlRowIndex])).DataSource = null;
                            }
                        }
                    }
                }
            }
        }

        private void cmbElementsB_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When a model is picked in the SelectElem editor, writes its SelectedValue (the
        /// nElementNumber) into column 3 and sets columns 5 to 8 of the row. Any exception thrown
        /// here is caught and dropped, so a failed step leaves the cells as the earlier steps left
        /// them.
        /// </summary>
        private void cmbElements_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                if ((sender as DataGridViewComboBoxEditingControl).Name == "SelectElem")
                {
                    DataGridView dg = (sender as DataGridViewComboBoxEditingControl).EditingControlDataGridView.CurrentCell.DataGridView;

                    // A null SelectedValue leaves column 3 as it is.
                    if ((sender as DataGridViewComboBoxEditingControl).SelectedValue != null)
                        ((DataGridViewComboBoxCell)(dg[3, (sender as DataGridViewComboBoxEditingControl).EditingControlDataGridView.CurrentRow.Index])).Value = (sender as DataGridViewComboBoxEditingControl).SelectedValue;

                    if ((sender as DataGridViewComboBoxEditingControl).Text != "")
                    {
                        // Only element numbers below 900 pass, because any number below 900 is
                        // also below 907. For those numbers, rows with non-zero columns 1 and 2
                        // get the same defaults as the click handler.
                        if (Convert.ToInt32((sender as DataGridViewComboBoxEditingControl).SelectedValue) < 900 && Convert.ToInt32((sender as DataGridViewComboBoxEditingControl).SelectedValue) < 907)
                        {

                            //Update Recovery/Reject/FluxA/FluxB
                            if (Convert.ToInt32(dg.Rows[dg.CurrentCell.RowIndex].Cells[1].Value) != 0 &&
                                Convert.ToInt32(dg.Rows[dg.CurrentCell.RowIndex].Cells[2].Value) != 0)
                            {
                                if (Globals.isDAPC)
                                {
                                    if (Convert.ToDouble(dg.Rows[dg.CurrentCell.RowIndex].Cells[5].Value) == 0.0 && Convert.ToDouble(dg.Rows[dg.CurrentCell.RowIndex].Cells[6].Value) == 0.0)
                                    {
                                        if (tabControl1.SelectedIndex != 0 && !FlowsheetData.isTwoStage)
                                        {
                                            dg.Rows[dg.CurrentCell.RowIndex].Cells[5].Value = m_ROAValue;
                                            dg.Rows[dg.CurrentCell.RowIndex].Cells[6].Value = m_ROBValue;
                                        }
                                        else
                                        {
                                            dg.Rows[dg.CurrentCell.RowIndex].Cells[5].Value = m_DefaultAValue;
                                            dg.Rows[dg.CurrentCell.RowIndex].Cells[6].Value = m_DefaultBValue;
                                        }
                                    }
                                }
                                else
                                {
                                    if (Convert.ToDouble(dg.Rows[dg.CurrentCell.RowIndex].Cells[7].Value) == 0.0 && Convert.ToDouble(dg.Rows[dg.CurrentCell.RowIndex].Cells[8].Value) == 0.0)
                                    {
                                        dg.Rows[dg.CurrentCell.RowIndex].Cells[7].Value = 1;
                                        dg.Rows[dg.CurrentCell.RowIndex].Cells[8].Value = 1;
                                    }
                                }
                            }
                            else
                            {
                                // A row missing a value in column 1 or 2 has columns 5 to 8 set to
                                // the text "0.00".
                                dg.Rows[dg.CurrentCell.RowIndex].Cells[5].Value = String.Format("0.00");
                                dg.Rows[dg.CurrentCell.RowIndex].Cells[6].Value = String.Format("0.00");
                                dg.Rows[dg.CurrentCell.RowIndex].Cells[7].Value = String.Format("0.00");
                                dg.Rows[dg.CurrentCell.RowIndex].Cells[8].Value = String.Format("0.00");

                            }
                        }
                        else
                        {
                            // Element numbers of 900 or more get the same "0.00" reset, whatever
                            // columns 1 and 2 hold.
                            dg.Rows[dg.CurrentCell.RowIndex].Cells[5].Value = String.Format("0.00");
                            dg.Rows[dg.CurrentCell.RowIndex].Cells[6].Value = String.Format("0.00");
                            dg.Rows[dg.CurrentCell.RowIndex].Cells[7].Value = String.Format("0.00");
                            dg.Rows[dg.CurrentCell.RowIndex].Cells[8].Value = String.Format("0.00");

                        }
                    }

                }

            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 切换标签
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Moves focus to the recovery box of the tab just shown; any index past 1 is treated
            // as the third pass.
            if (tabControl1.SelectedIndex == 0)
            {
                txtRecovery.Select();
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                txtP2Recovery.Select();
            }
            else
                txtP3Recovery.Select();
        }

        /// <summary>
        /// Appends one WinflowsData.ROElementData row per grid row, tagged with pass. It stops at
        /// the first row whose column 1 or 2 is zero, so only the leading run of filled rows is
        /// saved. Example: rows with column 1 values 2, 0, 3 save only the first row.
        /// </summary>
        private void SaveGridData(DataGridView dg, int pass)
        {
            foreach (DataGridViewRow drow in dg.Rows)
            {
                // A row with an empty column 3 is saved with element number 0.
                int iData = 0;

                if (Convert.ToInt32(drow.Cells[1].Value) == 0 || Convert.ToInt32(drow.Cells[2].Value) == 0)
                    return;

                if (drow.Cells[3].Value != null && drow.Cells[3].Value.ToString() != "")
                {
                    // Column 3 may hold model text, as the click handler sets it, or an element
                    // number, as the SelectElem handler sets it; text is resolved through
                    // MasterData.Elements.
                    if (drow.Cells[3].Value.GetType() == typeof(System.String))
                    {
                        // Single quotes are doubled so the model text forms a valid
                        // DataTable.Select literal; the first matching row supplies
                        // nElementNumber.
                        var dataRows = MasterData.Elements.Select("strModel = '" + drow.Cells[3].Value.ToString().Replace("'", "''") + "'");
                        iData = Convert.ToInt32(dataRows[0]["nElementNumber"]);
                    }
                    else
                    {
                        iData = Convert.ToInt32(drow.Cells[3].Value);
                    }
                }


                // Values are positional and must follow the column order of
                // WinflowsData.ROElementData. A and B come from columns 5 and 6 with DAPC and from
                // columns 7 and 8 without it, the same columns SetGrid shows in each mode.
                // Pressures are taken from columns 10, 11 and 9, in that order, and passed through
                // UnitHelper.ToIntPres with the current pressure unit. Columns 14 and 15 go in as
                // raw cell values.
                WinflowsData.ROElementData.Rows.Add(pass,
                                               Convert.ToInt32(drow.Cells[0].Value),
                                               Convert.ToInt32(drow.Cells[1].Value),
                                               Convert.ToInt32(drow.Cells[2].Value),
                                               iData,
                                               Utilities.GetValue(drow.Cells[4].Value),
                                               0,
                                               0,
                                               Globals.isDAPC ? Utilities.GetValue(drow.Cells[5].Value) : Utilities.GetValue(drow.Cells[7].Value),
                                               Globals.isDAPC ? Utilities.GetValue(drow.Cells[6].Value) : Utilities.GetValue(drow.Cells[8].Value),
                                               UnitHelper.ToIntPres(Utilities.GetValue(drow.Cells[10].Value), UnitHelper.PresUnit),
                                               UnitHelper.ToIntPres(Utilities.GetValue(drow.Cells[11].Value), UnitHelper.PresUnit),
                                               UnitHelper.ToIntPres(Utilities.GetValue(drow.Cells[9].Value), UnitHelper.PresUnit),
                                               0,
                                               0,
                                               Utilities.GetValue(drow.Cells[12].Value),
                                               drow.Cells[14].Value,
                                               drow.Cells[15].Value
                                              );
            }
        }

        /// <summary>
        /// Counts the leading rows whose column 1 is positive and stops at the first that is not.
        /// Example: column 1 values 2, 1, 0, 3 give 2.
        /// </summary>
        private int GetNumBanks(DataGridView dg)
        {
            int numBanks = 0;

            foreach (DataGridViewRow dr in dg.Rows)
            {
                if (Utilities.GetValue(dr.Cells[1].Value) > 0)
                    numBanks++;
                else
                    break;
            }
            return numBanks;
        }

        /// <summary>
        /// 膜元件数据检查
        /// </summary>
        /// <returns></returns>
        private bool IsElementDataValid()
        {
            #region ***** First Pass *****
            // Pass 1 is always checked. A failed stage check returns false without changing the
            // tab; a failed empty check also switches to that pass's tab.
            if (!CheckStageData(dgvPass1))
            {
                // Messages appear only for the English or Chinese language setting; with any other
                // setting the check still returns false, with no message.
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Maximum Elements Per Stage is 8.", "Element Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else if (Globals.cmbLanguage == "Chinese")
                    MessageBox.Show("每段最大膜元件数为 8 需重新计算。", "膜元件数据");
                return false;
            }

            if (!CheckforEmpty(dgvPass1))
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Enter valid data in Elements per Vessel, Pressure Vessels and Element Type"
                                , "Element Data"
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Error);
                else if (Globals.cmbLanguage == "Chinese")
                    MessageBox.Show("在膜元件/膜壳、压力膜壳和膜元件类型中输入有效的数据"
                               , "膜元件数据"
                               );
                tabControl1.SelectedIndex = 0;
                return false;
            }
            #endregion

            #region ***** Second Pass *****
            // The negated test reduces to isTwoStage or isTwoPass or isThreePass, or
            // isThreePassInter, so only a flowsheet with none of these skips the second grid.
            // Example: with only isTwoStage true, the inner conjunction is false, its negation is
            // true, and dgvPass2 is checked.
            if (!(!FlowsheetData.isTwoStage && !FlowsheetData.isTwoPass && !FlowsheetData.isThreePass) || FlowsheetData.isThreePassInter)
            {
                if (!CheckStageData(dgvPass2))
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Maximum Elements Per Stage is 8.", "Element Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else if (Globals.cmbLanguage == "Chinese")
                        MessageBox.Show("每段最大膜元件数为 8", "膜元件数据");
                    return false;
                }

                if (!CheckforEmpty(dgvPass2))
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Enter valid data in Elements per Vessel, Pressure Vessels and Element Type"
                                    , "Element Data"
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Error);
                    else if (Globals.cmbLanguage == "Chinese")
                        MessageBox.Show("在膜元件/膜壳、压力膜壳和膜元件类型中输入有效的数据"
                                   , "膜元件数据"
                                   );
                    tabControl1.SelectedIndex = 1;
                    return false;
                }
            }
            #endregion

            #region ***** Third Pass *****
            // The third grid is checked only for three-pass flowsheets, with or without the inter
            // variant.
            if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                if (!CheckStageData(dgvPass3))
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Maximum Elements Per Stage is 8.", "Element Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else if (Globals.cmbLanguage == "Chinese")
                        MessageBox.Show("每段最大膜元件数为 8", "膜元件数据");
                    return false;
                }

                if (!CheckforEmpty(dgvPass3))
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Enter valid data in Elements per Vessel, Pressure Vessels and Element Type"
                                    , "Element Data"
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Error);
                    else if (Globals.cmbLanguage == "Chinese")
                        MessageBox.Show("在膜元件/膜壳、压力膜壳和膜元件类型中输入有效的数据"
                                   , "膜元件数据"
                                   );
                    tabControl1.SelectedIndex = 2;
                    return false;
                }
            }
            #endregion

            // Reached only when every grid in use passed both checks.
            return true;
        }

        /// <summary>
        /// Checks the maximum allowed elements per stage.
        /// </summary>
        /// <param name="dg"></param>
        private bool CheckStageData(DataGridView dg)
        {
            // Rows past the leading filled run, which CheckforEmpty skips, are tested here too; a
            // value of exactly 8 passes.
            foreach (DataGridViewRow dr in dg.Rows)
            {
                // Checks elements-per-vessel column 2 of every row against 8.
                if (Utilities.GetValue(dr.Cells[2].Value) > 8)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Check if there is data in dg
        /// </summary>
        /// <param name="dg"></param>
        private bool CheckforEmpty(DataGridView dg)
        {
            // Limits the check to the leading rows GetNumBanks counts, so a grid whose first row
            // has no positive column 1 fails at once.
            int numBanks = GetNumBanks(dg);

            if (numBanks == 0)
                return false;

            foreach (DataGridViewRow dr in dg.Rows)
            {
                if (dr.Index >= numBanks)
                    break;

                // Column 1 is already positive for these rows, so the deciding tests are column 2
                // and column 3. A null column 3 gives an empty string from Convert.ToString and
                // fails the same way.
                if (Utilities.GetValue(dr.Cells[1].Value) <= 0 ||
                    Utilities.GetValue(dr.Cells[2].Value) <= 0 ||
                    Convert.ToString(dr.Cells[3].Value) == "" ||
                    dr.Cells[3].Value == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Initializes the data grid.
        /// </summary>
        private void InitializeDataGrid()
        {
            // Rows.Find looks up the FeedSource table by primary key. The flowsheet's own feed
            // source gives the defaults for the first tab and two-stage layouts, and the reverse
            // osmosis feed source gives the values for later tabs. These four fields must be set
            // before any combo handler runs.
            m_DefaultAValue = Utilities.GetValue(MasterData.FeedSource.Rows.Find(FlowsheetData.FeedSource)["A"]);
            m_DefaultBValue = Utilities.GetValue(MasterData.FeedSource.Rows.Find(FlowsheetData.FeedSource)["B"]);
            m_ROAValue = Utilities.GetValue(MasterData.FeedSource.Rows.Find((int)eFeedSource.feRevOsmosis)["A"]);
            m_ROBValue = Utilities.GetValue(MasterData.FeedSource.Rows.Find((int)eFeedSource.feRevOsmosis)["B"]);

            // All three grids are built whatever the flowsheet, though IsElementDataValid only
            // checks the ones in use.
            SetGrid(dgvPass1);
            SetGrid(dgvPass2);
            SetGrid(dgvPass3);
        }

        /// <summary>
        /// Sets up the grid
        /// </summary>
        /// <param name="dg">The DataGridView</param>
        private void SetGrid(DataGridView dg)
        {
            // Name of the current pressure unit, added to the headers of columns 9 to 11 below.
            string unit = string.Empty;

            //Set unit
            unit = UnitHelper.GetUnitName((int)eUnitType.fePressureLarge, UnitHelper.PresUnit);

            // Rebuilds the grid as six rows numbered 1 to 6 in column 0, dropping any rows it had.
            dg.Rows.Clear();
            dg.Rows.Add(6);

            for (int r = 0; r < dg.RowCount; r++)
                dg.Rows[r].Cells[0].Value = r + 1;


            // Column 0 keeps its type. The elementType column becomes int, the two drop-down
            // columns found by header text become string at display positions 3 and 4, and every
            // other column becomes float. Headers are matched in English or Chinese by
            // Globals.cmbLanguage, and any setting other than English takes the Chinese branch.
            foreach (DataGridViewColumn dc in dg.Columns)
            {
                if (Globals.cmbLanguage == "English")
                {
                    if (dc.Index != 0)
                        if (dc.Name == "elementType")
                            dc.ValueType = typeof(int);
                        else if (dc.HeaderText == "Application")
                        {
                            dc.ValueType = typeof(string);
                            dc.DisplayIndex = 3;
                        }
                        else if (dc.HeaderText == "Element Group")
                        {
                            dc.ValueType = typeof(string);
                            dc.DisplayIndex = 4;
                        }
                        else
                            dc.ValueType = typeof(float);
                }
                else
                {
                    if (dc.Index != 0)
                        if (dc.Name == "elementType")
                            dc.ValueType = typeof(int);
                        else if (dc.HeaderText == "元件品牌")
                        {
                            dc.ValueType = typeof(string);
                            dc.DisplayIndex = 3;
                        }
                        else if (dc.HeaderText == "品牌下类型")
                        {
                            dc.ValueType = typeof(string);
                            dc.DisplayIndex = 4;
                        }
                        else
                            dc.ValueType = typeof(float);
                }

                // Columns 9 to 11 are the pressure columns SaveGridData reads; their headers get
                // the unit name in parentheses.
                if (dc.Index == 9 || dc.Index == 10 || dc.Index == 11)
                    dc.HeaderText = dc.HeaderText + " (" + unit + ")";
            }
            
            // sDataa holds the SelectionA text waiting to be added to the column 14 list.
            string sDataa = string.Empty;
            string[] passWord = new string[6];

            // Fills the brand list in column 14 one row behind: each pass adds the brand kept from
            // the previous matching row, then looks at the current row. The brand from the last
            // matching row is added after the loop, and rows that match no category keep the
            // previous brand in sDataa.
            foreach (DataRow dr in MasterData.Elements.Rows)
            {
                if (!((DataGridViewComboBoxColumn)dg.Columns[14]).Items.Contains(sDataa))
                {
                    if (sDataa != "")
                        ((DataGridViewComboBoxColumn)dg.Columns[14]).Items.Add(sDataa);
                }

                // A master row qualifies when any comma-separated passWordCode entry equals
                // Globals.Catgegory or is 0, the same rule the handlers use for column 15.
                passWord = dr["passWordCode"].ToString().Split(',');
                foreach (string sc in passWord)
                {
                    if (Globals.Catgegory == Convert.ToInt32(sc) || Convert.ToInt32(sc) == 0)
                    {
                        sDataa = dr["SelectionA"].ToString();
                        break;
                    }
                }
            }

            // Adds the brand of the last qualifying row, which the loop leaves pending; the
            // Contains check skips duplicates.
            if (sDataa != "" && !((DataGridViewComboBoxColumn)dg.Columns[14]).Items.Contains(sDataa))
                ((DataGridViewComboBoxColumn)dg.Columns[14]).Items.Add(sDataa);

            dg.Columns[0].ReadOnly = true;//序号

            // With DAPC, column 4 is editable and the A/B pair in columns 5 and 6 is shown;
            // otherwise the pair in columns 7 and 8 is shown. These are the columns the combo
            // handlers fill and SaveGridData reads in each mode.
            dg.Columns[4].ReadOnly = !Globals.isDAPC;//膜元件流量-元件效能
            //present fouling factor
            dg.Columns[5].Visible = Globals.isDAPC;//脏堵系数-A
            dg.Columns[6].Visible = Globals.isDAPC;//脏堵系数-B
            dg.Columns[7].ReadOnly = false;//通量-脏堵系数
            dg.Columns[8].ReadOnly = false;//通量-脏堵系数

            dg.Columns[7].Visible = !Globals.isDAPC;//通量-脏堵系数
            dg.Columns[8].Visible = !Globals.isDAPC;//通量-脏堵系数

            // Without DAPC, column 4 also loses its header, and every row's cell is locked and
            // tinted AliceBlue.
            if (!Globals.isDAPC)
            {
                dg.Columns[4].HeaderText = "";
                for (int i = 0; i < dg.Rows.Count; i++)
                {
                    dg.Rows[i].Cells[4].ReadOnly = true;
                    dg.Rows[i].Cells[4].Style.BackColor = Color.AliceBlue;
                }
            }

            // Column 9 is locked only in the first pass of a flowsheet that is neither single- nor
            // two-stage and has no inter pump. The second pass sets it editable on both branches,
            // and other grids leave it untouched here.
            switch (dg.Name)
            {
                case "dgvPass1":
                    if (!(FlowsheetData.isSingleStage || FlowsheetData.isTwoStage))
                    {
                        if (!FlowsheetData.isInterPump)
                            dg.Columns[9].ReadOnly = true;
                        else
                            dg.Columns[9].ReadOnly = false;
                    }
                    else
                        dg.Columns[9].ReadOnly = false;
                    break;
                case "dgvPass2":
                    if (FlowsheetData.isTwoPass)
                    {
                        dg.Columns[9].ReadOnly = false;
                    }
                    else
                    {
                        dg.Columns[9].ReadOnly = false;
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
