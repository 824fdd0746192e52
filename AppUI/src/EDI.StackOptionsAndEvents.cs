/*
 * Event handlers and helpers for the EDI unit form's options tab. They react to stack model,
 * silica target, softening and flow-direction choices, and to edits of feed TDS. Changing the
 * stack model in cmbStacks resets every Globals.EDI_* model flag and sets the one that matches. It
 * then rebuilds the rectifier DC and silica target drop-downs. Both of those read the flags, so
 * the flags must be set first. FillEDIRectifierDCOutputDropDown ends by calling
 * SetRangestoInputParameters, which calls SetDefaultRangesForEDIGrid to update the model limits in
 * Globals before the Range column of dgrdEDI1 is filled from them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{

    public partial class EDI : UnitOps
    {
        /// <summary>
        /// When the feed TDS label loses focus with a changed value, every water-work concentration
        /// and the total alkalinity are scaled by tdsNew / tdsOld, and the stream is rebalanced.
        /// </summary>
        private void lblTDS_Leave(object sender, EventArgs e)
        {
          

            int count = 0;
            tdsNew = Utilities.GetValue(lblTDS.Text);
            // A value equal to the stored old TDS leaves the grid, the buttons and the balance
            // untouched.
            if (tdsOld != tdsNew)
            {
                // Commit stays disabled until the user balances again, because the scaled
                // composition has not been committed.
                btnCommit.Enabled = false;
                btnBalance.Enabled = true;
                foreach (DataRow dr in (dgrdWaterWork.DataSource as DataTable).Rows)
                {
                    // Each ion is scaled in proportion, so the composition keeps its ratios. For
                    // example, with tdsOld 200 and tdsNew 300, a 40 mg/l row becomes 60.
                    dr["mg/l"] = Utilities.GetValue(dr["mg/l"]) * tdsNew / tdsOld;
                    // count follows the DataTable row position, so UpdateRowValues is given the
                    // grid row that matches dr.
                    UpdateRowValues(count, 2);
                    count++;
                }
                 
                //Update Total Alkalinity
                lblTotalAlkalinity.Text = (((Utilities.GetValue(lblTotalAlkalinity.Text)) * tdsNew) / tdsOld).ToString("0.00");

                try
                {
                    // An ApplicationException from Balance is shown with the "EDI" caption. Any
                    // other exception is shown without a caption. Neither one is rethrown.
                    Balance();
                }
                catch (ApplicationException ex)
                {
                    MessageBox.Show(ex.Message, "EDI");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void lblTotalAlkalinity_Enter(object sender, EventArgs e)
        {
            // The Enter handlers capture the value before the user edits it, so later handlers can
            // compare old and new values.
            alkOld = Utilities.GetValue(lblTotalAlkalinity.Text);

        }

        private void lblPH_Enter(object sender, EventArgs e)
        {
            pHOld = Utilities.GetValue(lblPH.Text);

        }

        private void lblTemperature_Enter(object sender, EventArgs e)
        {
            tempOld = Utilities.GetValue(lblTemperature.Text);

        }

        private void chkRecycleEDI_CheckedChanged(object sender, EventArgs e)
        {


        }
        /// <summary>
        /// Sets lblWarning1 from the hardness value in row 13 of dgrdEDI1, only for the model
        /// matched by the literal below. Other models leave the label as it was.
        /// </summary>
        private void HardnessWarning()
        {
            // Hardness is read from the Value cell of dgrdEDI1 row 13.
            float DCHardness = Utilities.GetValue(dgrdEDI1.Rows[13].Cells["Value"].Value);
            // The combo text is lowercased, so the model match ignores case.
            if (Convert.ToString(cmbStacks.SelectedItem).ToLower() == "mk-3")
            {
                if (Globals.cmbLanguage == "English")
                {
                    // The bands are exclusive at the lower edge. For example, 0.7 gives the
                    // softening message and 0.3 gives the counter current message. A value of
                    // exactly 0.1 or below sets nothing here, so an earlier text stays unless the
                    // caller cleared it.
                    if (DCHardness > (float)1.0)
                        lblWarning1.Text = "**Hardness counter measure required!";
                    else if (DCHardness > 0.5 && DCHardness <= 1.0)
                        lblWarning1.Text = "**Use of RO permeate softening is recommended";
                    else if (DCHardness > 0.1 && DCHardness <= 0.5)
                        lblWarning1.Text = "**Counter current flow required";

                    // With chkSubModel1 checked, hardness below 0.1 sets the cleaning interval
                    // text. Exactly 0.1 still matches neither case.
                    if (chkSubModel1.Checked == true)
                    {
                        if (DCHardness < 0.1)
                        {
                            lblWarning1.Text = "**Estimated hardness scale cleaning interval = 12 months";
                         }
                    }
                }
                else
                {
                    // The same bands and messages for the non-English language setting.
                    if (DCHardness > (float)1.0)
                        lblWarning1.Text = "**硬度对策要求!";
                    else if (DCHardness > 0.5 && DCHardness <= 1.0)
                        lblWarning1.Text = "**建议RO产水采用软化";
                    else if (DCHardness > 0.1 && DCHardness <= 0.5)
                        lblWarning1.Text = "**要求逆流";

                    if (chkSubModel1.Checked == true)
                    {
                        if (DCHardness < 0.1)
                        {
                            lblWarning1.Text = "**估计硬度结垢清洗间隔=12个月";
                        }
                    }
                }
            }
        }

        private void lblFeedWater_Click(object sender, EventArgs e)
        {
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {


        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void lblFeedWater_Click_1(object sender, EventArgs e)
        {

        }

        private void label2_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens FeedReq_EDI with the feed requirement flag set and a 470 x 455 size.
        /// </summary>
        private void btnFeedReq_Click(object sender, EventArgs e)
        {
            // FlowsheetData.isEDIFeedReq is a static flag shared with btnProd_Click. It is
            // assigned before the form is created and shown.
            WinflowsCalcDLL.FlowsheetData.isEDIFeedReq = true;
            FeedReq_EDI frEDI = new FeedReq_EDI();
            frEDI.Width = 470;
            frEDI.Show();
            frEDI.Height = 455;

        }

        /// <summary>
        /// Opens the same FeedReq_EDI form with the flag cleared and an 800 x 230 size.
        /// </summary>
        private void btnProd_Click(object sender, EventArgs e)
        {
            WinflowsCalcDLL.FlowsheetData.isEDIFeedReq = false;
            FeedReq_EDI frEDI = new FeedReq_EDI();
            frEDI.Show();
            frEDI.Height = 230;
            frEDI.Width = 800;

        }

        private void EDI_Load(object sender, EventArgs e)
        {

            
        }

        private void dgrdEDI1_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {

        }

        /// <summary>
        /// Replaces the silica target cell in row 3 of dgrdEDI1 with a new combo box cell whose
        /// items depend on chk1, and updates the hint text shown on hover.
        /// </summary>
        private void chk1_CheckedChanged(object sender, EventArgs e)
        {
            DataGridViewComboBoxCell dGVCmb = new DataGridViewComboBoxCell();
            // Calculate is enabled again, since a changed target needs a new calculation.
            btnCalculate.Enabled = true;
            if (chk1.Checked==true)
            {
                // Checked offers the numeric targets 5, 10 and 20. Unchecked offers only the "No
                // Target" item.
                dGVCmb.Items.AddRange(new object[] { 5.0, 10.0, 20.0 });
                if (Globals.cmbLanguage == "English")
                    lblSilicaNote.Text = "Please uncheck the box in case of No Silica Target";
                else
                    lblSilicaNote.Text = "如果没有二氧化硅靶，请取消选中该框";
            }
            else
            {
                if (Globals.cmbLanguage == "English")
                    lblSilicaNote.Text = "Please check the box in case of Silica Target";
                else
                    lblSilicaNote.Text = "如果要使用硅胶靶，请选中该框";
                dGVCmb.Items.Add("No Target");
            }
            dGVCmb.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            // Assigning a new cell object replaces the existing cell, together with its item list.
            dgrdEDI1.Rows[3].Cells["Value"] = dGVCmb;
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chk1_MouseHover(object sender, EventArgs e)
        {
            // lblSilicaNote is only visible while the pointer is over chk1.
            lblSilicaNote.Visible = true;
        }

        private void chk1_MouseLeave(object sender, EventArgs e)
        {
            lblSilicaNote.Visible = false;
        }

        private void EDI_Shown(object sender, EventArgs e)
        {

        }

        private void lblFactsheet_Click(object sender, EventArgs e)
        {
            OpenFactSheet(lblFactsheet.Text);
        }

        /// <summary>
        /// Builds a PDF name from factsheetName and launches it from the SpecFiles folder next to
        /// the parent of the startup folder.
        /// </summary>
        private void OpenFactSheet(string factsheetName)
        {
            string specFilename = string.Empty;
            try
            {
                // The name is wrapped in a folder prefix and a trailing '#'. For example, "Stack
                // A" becomes "#specfiles\Stack A.pdf#".
                specFilename = "#specfiles\\" + factsheetName + ".pdf#";
                if (specFilename.Length == 0) throw new ApplicationException();
                // GetFileName drops the prefix up to the last backslash. Substring then drops the
                // trailing '#', which leaves "Stack A.pdf" in the example.
                specFilename = Path.GetFileName(specFilename);
                specFilename = specFilename.Substring(0, specFilename.Length - 1).Trim();
                if (specFilename.Length == 0) throw new ApplicationException();
                // Starts from the parent of Application.StartupPath, so SpecFiles is expected one
                // level above the executable folder.
                string fileName = Directory.GetParent(Application.StartupPath).FullName;
                fileName = Path.Combine(fileName, "SpecFiles");
                fileName = Path.Combine(fileName, specFilename);
                Process proc = new Process();
                proc.StartInfo.FileName = fileName;
                // Any exception, including a missing file, is caught and ignored, so nothing is
                // shown to the user.
                proc.Start();
            }
            catch
            {
            }

        }

        private void label2_Click_2(object sender, EventArgs e)
        {

        }

        private void cmbStandard_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is not treated as a fact sheet and opens nothing.
            if (cmbStandard.SelectedIndex != 0)
                OpenFactSheet(cmbStandard.SelectedItem.ToString());
        }

        private void tabPage2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Resets the warnings, both sub-model checkboxes and every model flag, then sets the flag
        /// and dgrdEDI3 row visibility for the selected model and rebuilds the dependent drop-downs
        /// and ranges.
        /// </summary>
        private void cmbStacks_SelectedIndexChanged(object sender, EventArgs e)
        {
      
            lblWarning.Text = string.Empty;
            lblWarning1.Text = string.Empty;
            // Unchecking the sub-models here can raise their CheckedChanged handlers before the
            // new model flag is set.
            chkSubModel1.Checked = false;
            chkSubModel2.Checked = false;
            Globals.EDI_MK3 = false;
            Globals.EDI_Ecell = false;
            Globals.EDI_MK_Pharm = false;
            Globals.EDI_MK_Mini = false;
            Globals.EDI_MK3_Mini_Pharm = false;
            Globals.EDI_MK7 = false;
            chkSubModel2.Enabled = true;
            if (Globals.cmbLanguage == "English")
                chkSubModel1.Text = "RO Permeate Softening"; 
            else 
                chkSubModel1.Text = "RO产水软化";

            // The comparisons use the lowercased combo text. A value that matches no branch leaves
            // every model flag false.
            if (cmbStacks.SelectedItem.ToString().ToLower() == "mk-3")
            {
                
                Globals.EDI_MK3 = true;
                chkSubModel2.Text = "ServicE-Cell";
                dgrdEDI3.Rows[2].Visible = true;
                dgrdEDI3.Rows[3].Visible = true;
                dgrdEDI3.Rows[4].Visible = true;
                dgrdEDI3.Rows[5].Visible = true;
                dgrdEDI3.Rows[6].Visible = true;
                // Only this model runs HardnessWarning, matching the model test inside that
                // method.
                HardnessWarning();
                

            }
            else if (cmbStacks.SelectedItem.ToString().ToLower() == "e-cell-3x"||cmbStacks.SelectedItem.ToString().ToLower()=="mk-7")
            {
                // One branch covers two models. The two flags are set from the same text, so
                // exactly one of them becomes true.
                Globals.EDI_Ecell = cmbStacks.SelectedItem.ToString().ToLower() == "e-cell-3x" ? true : false;
                Globals.EDI_MK7 = cmbStacks.SelectedItem.ToString().ToLower() == "mk-7" ? true : false;
                chkSubModel2.Text = "3X-HH Stack" ;
                dgrdEDI3.Rows[2].Visible = true;
                dgrdEDI3.Rows[3].Visible = true;
                dgrdEDI3.Rows[4].Visible = true;
                dgrdEDI3.Rows[5].Visible = true;
                dgrdEDI3.Rows[6].Visible = true;


            }
            else if (cmbStacks.SelectedItem.ToString().ToLower() == "mk-3 pharmht")
            {
                Globals.EDI_MK_Pharm = true;
                // The pharm models hide dgrdEDI3 rows 3 to 6. Row 2 keeps whatever visibility it
                // had before.
                dgrdEDI3.Rows[3].Visible = false;
                dgrdEDI3.Rows[4].Visible = false;
                dgrdEDI3.Rows[5].Visible = false;
                dgrdEDI3.Rows[6].Visible = false;
            }
            else if (cmbStacks.SelectedItem.ToString().ToLower() == "mk-3 miniht industrial")
            {
                Globals.EDI_MK_Mini = true;
                dgrdEDI3.Rows[2].Visible = true;
                dgrdEDI3.Rows[3].Visible = true;
                dgrdEDI3.Rows[4].Visible = true;
                dgrdEDI3.Rows[5].Visible = true;
                dgrdEDI3.Rows[6].Visible = true;
            }
            else if (cmbStacks.SelectedItem.ToString().ToLower() == "mk-3 miniht pharm")
            {
                Globals.EDI_MK3_Mini_Pharm = true;
                dgrdEDI3.Rows[3].Visible = false;
                dgrdEDI3.Rows[4].Visible = false;
                dgrdEDI3.Rows[5].Visible = false;
                dgrdEDI3.Rows[6].Visible = false;
                // This model also hides row 7. No branch above shows row 7 again.
                dgrdEDI3.Rows[7].Visible = false;
            }
            btnCalculate.Enabled = true;
           
            // This call must follow the flag updates above, because it picks the DC choices from
            // those flags.
            FillEDIRectifierDCOutputDropDown();
            // The fact sheet link shows the model name, which OpenFactSheet uses as the PDF name.
            lblFactsheet.Text = cmbStacks.SelectedItem.ToString();

            FillEDITargetSilica();


        }

        private void EDI_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// Stores the co-current flow choice in Globals. It then writes the incompatibility warning
        /// and unchecks chkSubModel2 on every change, whichever state was chosen.
        /// </summary>
        private void chkCoCurrentFlow_CheckedChanged(object sender, EventArgs e)
        {

            lblWarning.Text = "";
            if (chkCoCurrentFlow.Checked == true)
            { Globals.EDICoCurrentFlow = true; }
            else
            { Globals.EDICoCurrentFlow = false; }


            if (Globals.cmbLanguage == "English")
                lblWarning.Text = chkCoCurrentFlow.Text + " cannot be selected for " + chkSubModel2.Text;
            else
                lblWarning.Text = chkCoCurrentFlow.Text + " 不能选择 " + chkSubModel2.Text;
            chkSubModel2.Checked = false;


            // SelectedText is the highlighted text in the combo's edit box, not SelectedItem, so
            // this block does not follow the model choice the way the other handlers do.
            if (cmbStacks.SelectedText == "MK-3")
            {


                if (chkSubModel2.Checked == true && (chkCoCurrentFlow.Checked == true))
                {

                    if (Globals.cmbLanguage == "English")
                        lblWarning.Text = chkCoCurrentFlow.Text + " cannot be selected for " + chkSubModel2.Text;
                    else
                        lblWarning.Text = chkCoCurrentFlow.Text + " 不能选择 " + chkSubModel2.Text;
                   
                    chkSubModel2.Checked = false;
                }


                if (chkSubModel1.Checked == false && chkSubModel2.Checked == false && (chkCoCurrentFlow.Checked == true))
                { }
            }
        }

        /// <summary>
        /// Handles the RO permeate softening option. It sets Globals.EDI_MK3_ROPermeate, refreshes
        /// the hardness warnings and the input ranges, and warns about sub-model combinations that
        /// cannot be used together.
        /// </summary>
        private void chkSubModel1_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSubModel1.Checked == true)
            {
                Globals.EDI_MK3_ROPermeate = true;
                HardnessWarning();
                // Hardness is the sum of the first two stream composition rows in ppm as CaCO3.
                // For example, 0.03 + 0.05 = 0.08, which is below 0.1 and shows the no-softening
                // note.
                double a = Convert.ToDouble(dtStreamComposition.Rows[0]["ppm as CaCO3"]) + Convert.ToDouble(dtStreamComposition.Rows[1]["ppm as CaCO3"]);
                if (a < 0.1)
                {
                    if (Globals.cmbLanguage == "English")
                        lblWarningNote.Text = "No softening required as Hardness is < 0.1";
                    else
                        lblWarningNote.Text = "硬度<0.1，无需软化";
                    errorProvider1.SetError(lblWarningNote, string.Empty);
                    btnCalculate.Enabled = false;
                }
                
            }
            else
            { Globals.EDI_MK3_ROPermeate = false;
                // Unchecking clears the note and the hardness warning that were set while
                // softening was selected.
                lblWarningNote.Text = string.Empty;
                btnCalculate.Enabled = true;
                lblWarning1.Text = string.Empty;
            }

            // Ranges are recomputed because the model limits read by SetRangestoInputParameters
            // can depend on this option.
            SetRangestoInputParameters();
            btnCalculate.Enabled = true;
            // Both sub-models checked is flagged for two of the models, and only as label text.
            if ((cmbStacks.SelectedItem.ToString().ToLower() == "e-cell-3x")&&(chkSubModel1.Checked==true)&&(chkSubModel2.Checked==true))
            {
                if (Globals.cmbLanguage == "English")
                    lblWarning.Text = chkSubModel1.Text + " and " + chkSubModel2.Text + " cannot both \nbe selected";
                else
                    lblWarning.Text = chkSubModel1.Text + " and " + chkSubModel2.Text + " 都不被选择";

            }
            if ((cmbStacks.SelectedItem.ToString().ToLower() == "mk-3 miniht industrial") && (chkSubModel1.Checked == true) && (chkSubModel2.Checked == true))
            {
                if (Globals.cmbLanguage == "English")
                    lblWarning.Text = chkSubModel1.Text + " and " + chkSubModel2.Text + " cannot both be selected";
                else
                    lblWarning.Text = chkSubModel1.Text + " and " + chkSubModel2.Text + " 都不被选择";
            }
            // For the mini industrial model with chkSubModel2 checked, a feed hardness notice is
            // shown and co-current flow is unchecked. Unchecking it runs
            // chkCoCurrentFlow_CheckedChanged, which unchecks chkSubModel2.
            if (cmbStacks.SelectedItem.ToString().ToLower() == "mk-3 miniht industrial" && chkSubModel2.Checked == true)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show(chkSubModel2.Text + " has been chosen. Max allowed feed hardness is 2.5 ppm as CaCO3", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show(chkSubModel2.Text + " 已经选定，最大进水硬度为2.5ppm（以碳酸钙计）", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                chkCoCurrentFlow.Checked = false;

            }


        }

        private void rdbEcell3X_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the rectifier DC combo in row 5 from the model flags, then fills the flow range
        /// texts of rows 1 and 2 from the per-stack flow limits.
        /// </summary>
        private void FillEDIRectifierDCOutputDropDown()
        {
           string strRange = string.Empty;
            string strRangeInt = string.Empty;
            DataGridViewComboBoxCell dGVCmb = new DataGridViewComboBoxCell();
            string strmin;
            string strmax = string.Empty;
            // The checks run in order and the first set flag wins. With no flag set, the combo has
            // no items.
            if (Globals.EDI_MK3)
                dGVCmb.Items.AddRange(new object[] { 250.0, 300.0 });
            else if (Globals.EDI_Ecell || Globals.EDI_MK7)
                dGVCmb.Items.AddRange(new object[] {400 });
            else if (Globals.EDI_MK_Pharm)
                dGVCmb.Items.AddRange(new object[] { 300 });
            else if (Globals.EDI_MK_Mini || Globals.EDI_MK3_Mini_Pharm)
                dGVCmb.Items.AddRange(new object[] { 150 });

            dGVCmb.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            dgrdEDI1.Rows[5].Cells["Value"] = dGVCmb;
            // The "0" format shows the DC voltage without decimals.
            dgrdEDI1.Rows[5].Cells["Value"].Style.Format = "0";
            // Limits are converted to the display flow unit and rounded to two decimals.
            double dFlowMin = Math.Round(UnitHelper.ToExtFlow(Globals.GetFlowPerStackMin(), UnitHelper.FlowUnit), 2);
            double dFlowMax = Math.Round(UnitHelper.ToExtFlow(Globals.GetFlowPerStackMax(), UnitHelper.FlowUnit), 2);
            string strFlowRangeUnit = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);

            // For flow unit 13, the unrounded values are shown in invariant scientific notation.
            // For example, 0.000123 becomes "1.23E-04", where rounding to two decimals would have
            // shown 0.
            if (UnitHelper.FlowUnit == 13)
            {
                dFlowMin = UnitHelper.ToExtFlow(Globals.GetFlowPerStackMin(), UnitHelper.FlowUnit);
                dFlowMax = UnitHelper.ToExtFlow(Globals.GetFlowPerStackMax(), UnitHelper.FlowUnit);

                strmin = dFlowMin.ToString("0.00E+00", System.Globalization.CultureInfo.InvariantCulture);
                strmax = dFlowMax.ToString("0.00E+00", System.Globalization.CultureInfo.InvariantCulture);

                strRange = strmin + " - " + strmax + " " + strFlowRangeUnit;
                strRangeInt = ">= " + strmin + " " + strFlowRangeUnit;
            }
            else
            {
                strRange = dFlowMin.ToString() + " - " + dFlowMax.ToString() + " " + strFlowRangeUnit;
                strRangeInt = ">= " + dFlowMin.ToString() + " " + strFlowRangeUnit;
            }

            DataRow dr = WinflowsData.FlowSpecification.Rows[0];
            // Row 1 gets a lower-bound-only range only when the first flow specification row has a
            // positive Product value and the EDI runs stand-alone. Otherwise the range is blank.
            if (Convert.ToDouble(dr["Product"]) > 0f && FlowsheetData.isEDIStandAlone)
                dgrdEDI1.Rows[1].Cells["Range"].Value = strRangeInt;
            else
                dgrdEDI1.Rows[1].Cells["Range"].Value = string.Empty;

            dgrdEDI1.Rows[2].Cells["Range"].Value = strRange;

            // Called last so the remaining Range cells are filled, including row 5, which is
            // overwritten with the DC text.
            SetRangestoInputParameters();
        }

        /// <summary>
        /// Writes the allowed range text for rows 0 to 16 of dgrdEDI1 from the model flags, the
        /// display units and the limits in Globals.
        /// </summary>
        private void SetRangestoInputParameters()
        {
            string strTemp = string.Empty;
            string strOpMode = string.Empty, strMinPre = string.Empty, strfeedco2 = string.Empty;
            string strRectifierDC = string.Empty;
            string strSilicaTarget = string.Empty;
            string strTargetResistivity = string.Empty;
            string strMaxTotalAlkalinity = string.Empty, strMaxTotalHardness = string.Empty, strHardness = string.Empty;
            string strTotAlk = string.Empty, strSilcontent = string.Empty, strTotROPermFlow = string.Empty, strRORejCO2 = string.Empty;
            // The selected model's feed limits (Globals.maxTEA and the others) are set before
            // they are shown.
            SetDefaultRangesForEDIGrid();

            if (Globals.EDI_MK3)
            {
                strRectifierDC = "250 or 300 VDC";
            }
            else if (Globals.EDI_MK_Mini || Globals.EDI_MK3_Mini_Pharm)
            {
                strRectifierDC = "150 VDC";
            }
            else if (Globals.EDI_Ecell)
            {
                strRectifierDC = "400 VDC";
            }
            else if (Globals.EDI_MK7)
            {
                strRectifierDC = "400 VDC";
            }
            else if (Globals.EDI_MK_Pharm)
            {
                strRectifierDC = "300 VDC";
            }
            // The pharm models get a blank silica target range, matching the "NA" combo from
            // FillEDITargetSilica.
            strSilicaTarget = Globals.EDI_MK_Pharm == true||Globals.EDI_MK3_Mini_Pharm==true? " " : "5,10,20 or No Target";
            strTargetResistivity = "1 - " + Globals.GetTargetResistivityMax().ToString() + " MOhm.cm";
            // TempUnit 2 gives the Celsius text. Every other unit gets the Fahrenheit text.
            strTemp = UnitHelper.TempUnit == 2 ? "4.4 - 40.0 °C" : "40 - 104 °F";
            strOpMode = "40% - 95%";
            // Pressure is shown with one decimal for unit 9 and as whole numbers otherwise.
            int digits = UnitHelper.PresUnit == 9 ? 1 : 0;
            // For unit 3, the Globals pressures are shown unconverted and unrounded.
            if (UnitHelper.PresUnit == 3)
                strMinPre = Globals.minPressure.ToString() + " - " + Globals.maxPressure.ToString() + " " + UnitHelper.GetUnitName(2, 3);
            else
            {
                double minPres = Math.Round(UnitHelper.ToExtPres(Globals.minPressure, UnitHelper.PresUnit), digits);
                double maxPres = Math.Round(UnitHelper.ToExtPres(Globals.maxPressure, UnitHelper.PresUnit), digits);
                string presUnit = UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
                strMinPre = minPres.ToString() + " - " + maxPres.ToString() + " " + presUnit;
            }
            strfeedco2 = "(+/-) 5%";
            strMaxTotalAlkalinity = "0 - " + Globals.maxTEA.ToString() + " ppm CaCO3";
            strMaxTotalHardness = "0 - " + Globals.maxTEC.ToString() + " ppm CaCO3";
            // Co-current flow narrows the displayed hardness range from 0 - 1 to 0 - 0.1 ppm.
            if(chkCoCurrentFlow.Checked)
                strHardness = "0 - 0.1 ppm CaCO3";
            else
                strHardness = "0 - 1 ppm CaCO3";
            // The upper alkalinity bound is 20 times Globals.flowFactor. For example, a factor of
            // 1.5 gives 30 ppm.
            strTotAlk = Globals.minAlk.ToString() + " - " + (Globals.flowFactor * 20).ToString() + " ppm CaCO3";
            strSilcontent = "0 - " + Globals.maxSilica.ToString() + " ppb";
            strTotROPermFlow = string.Empty;

            // Row indexes are fixed positions in dgrdEDI1. The same positions are read by
            // SetDefaultRangesForEDIGrid and HardnessWarning.
            dgrdEDI1.Rows[0].Cells["Range"].Value = strTargetResistivity;
            dgrdEDI1.Rows[3].Cells["Range"].Value = strSilicaTarget;
            dgrdEDI1.Rows[4].Cells["Range"].Value = strOpMode;
            dgrdEDI1.Rows[5].Cells["Range"].Value = strRectifierDC;
            dgrdEDI1.Rows[6].Cells["Range"].Value = strMinPre;
            dgrdEDI1.Rows[7].Cells["Range"].Value = string.Empty;
            dgrdEDI1.Rows[8].Cells["Range"].Value = strTemp;
            dgrdEDI1.Rows[9].Cells["Range"].Value = strMaxTotalAlkalinity;
            dgrdEDI1.Rows[10].Cells["Range"].Value = strMaxTotalHardness;
            dgrdEDI1.Rows[11].Cells["Range"].Value = strTotROPermFlow;
            dgrdEDI1.Rows[12].Cells["Range"].Value = strTotAlk;
            dgrdEDI1.Rows[13].Cells["Range"].Value = strHardness;
            dgrdEDI1.Rows[14].Cells["Range"].Value = strSilcontent;
            dgrdEDI1.Rows[15].Cells["Range"].Value = strRORejCO2;
            dgrdEDI1.Rows[16].Cells["Range"].Value = strfeedco2;
        }

        /// <summary>
        /// Rebuilds the silica target combo in row 3. The pharm models get only "NA" and a hidden
        /// chk1. Other models take the choice from saved data or from the current chk1 state.
        /// </summary>
        private void FillEDITargetSilica()
        {
            DataGridViewComboBoxCell cmb = new DataGridViewComboBoxCell();
            if (Globals.EDI_MK3_Mini_Pharm || Globals.EDI_MK_Pharm)
            {
                chk1.Visible = false;
                cmb.Items.Add("NA");

            }
            else
            {
                double targetValue = 0;
                // When no calculation has been made on this form, the saved target in row 3 of
                // WinflowsData.EDI decides the choice. A missing or empty table counts as target
                // 0.
                if (!isEDICalculate)
                {
                    chk1.Visible = true;
                    if (WinflowsData.EDI != null && WinflowsData.EDI.Rows.Count > 0)
                    {
                        targetValue = Convert.ToDouble(WinflowsData.EDI.Rows[3]["Value"]);
                    }
                    else
                        targetValue = 0;

                    if (targetValue == 0)
                    {
                        // Setting chk1.Checked to a new value raises chk1_CheckedChanged, which
                        // builds its own cell. The cell assigned at the end of this method
                        // replaces it.
                        chk1.Checked = false;
                        cmb.Items.Add("No Target");
                    }
                    else
                    {
                        chk1.Checked = true;
                        cmb.Items.AddRange(new object[] { 5.0, 10.0, 20.0 });
                    }

                }
                else
                {
                    if (chk1.Checked == true)
                        cmb.Items.AddRange(new object[] { 5.0, 10.0, 20.0 });
                    else
                        cmb.Items.Add("No Target");


                }
            }
            cmb.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
            dgrdEDI1.Rows[3].Cells["Value"] = cmb;
        }

        /// <summary>
        /// Tooltips are on only while the form is active, and the form scrolls back to the top.
        /// isEDIActivated records that the form has been activated.
        /// </summary>
        private void EDI_Activated(object sender, EventArgs e)
        {
            dgrdEDI1.ShowCellToolTips = true;
            dgrdEDI3.ShowCellToolTips = true;
            dgrdWaterWork.ShowCellToolTips = true;
            this.VerticalScroll.Value = 0;
            isEDIActivated = true;

        }

        private void EDI_Deactivate(object sender, EventArgs e)
        {

            dgrdEDI1.ShowCellToolTips = false;
            dgrdEDI3.ShowCellToolTips = false;
            dgrdWaterWork.ShowCellToolTips = false;
            
        }

        /// <summary>
        /// Reads the value cells of rows 0, 2 and 8 of dgrdEDI1 and converts the flow to unit 5 and
        /// the temperature to internal units. It passes them to
        /// CalcsHelper.UpdateSelectedModelRange, which refreshes the model limits.
        /// </summary>
        private void SetDefaultRangesForEDIGrid()
        {
            double recoveryRatio = Convert.ToDouble(dgrdEDI1.Rows[0].Cells["Value"].Value);
            double TotalRO_PermFlow = UnitHelper.ConvertFlow(Convert.ToDouble(dgrdEDI1.Rows[2].Cells["Value"].Value), UnitHelper.FlowUnit, 5);
            double tempInC = UnitHelper.ToIntTemp(Convert.ToDouble(dgrdEDI1.Rows[8].Cells["Value"].Value), UnitHelper.TempUnit);
            CalcsHelper.UpdateSelectedModelRange(TotalRO_PermFlow, tempInC, recoveryRatio);
        }

        
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.tabControl1.SelectedTab.Name)
            {
                case "tabPage2":
                    // Opening tabPage2 validates the grid.
                    CallValidateEDI();
                    break;
            }
        }
        private void CallValidateEDI()
        {
            foreach (DataGridViewRow dr in dgrdEDI1.Rows)
            {
                // Rows are checked in order, and the loop stops at the first row for which
                // ValidateEDI returns false.
                if (!ValidateEDI(dr.Index))
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing explicitly, following the standard
            // Dispose pattern.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
