/*
 * Sets up the EDI unit-operation window as a subclass of UnitOps. Loading first reads the feed
 * water from WinflowsData and FlowsheetData: either the stand-alone water analysis, the stream
 * picked by the saved locator code, or an ion-library default when no TDS is found. It then loads
 * stack models and parameter grids from the DAL and restores the saved stack and check-box
 * choices. Edits to the ion grid are range-checked and followed by row, sum and saturation
 * recalculation. LoadFeedData must run before the grid columns are locked, and LoadEDIStackModels
 * before the saved stack index is applied.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using System.Drawing;
using FlatTabControl;
using System.Linq;

namespace AppUI
{
    public partial class EDI : UnitOps
    {
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCommit;
        private System.Windows.Forms.Button btnBalance;
        private System.Windows.Forms.Button btnClear;
        private bool m_isBalanced = false;
        private System.Windows.Forms.Button btnAddCl;
        private System.Windows.Forms.Button btnAddNa;
        private System.Windows.Forms.ComboBox cmbIonLibrary;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Button btnProd;
        private System.Windows.Forms.Button btnFeedReq;
        private System.Windows.Forms.Label lblWarning1;
        /// <summary>
        /// Set true at the start of UnitOps_Load and back to false once the grids, buttons and
        /// balance check are in place.
        /// </summary>
        private bool m_isStatus;

        // Track first cell ending edit event when two cell ending edit events occurs in DataGrid
        private static int CountEditEventGrid;

        // Track previous TDS value when Calculate Production button is pressed
        private double tdsOld = 0.0;
        // Track new TDS value when Calculate Production button is pressed
        private double tdsNew = 0.0;
        // Track that TDS value where balance button is pressed
        private double tds = 0.0;

        // Track previous Alkalinity value when Calculate Production button is pressed
        private double alkOld = 0.0;
        // Track new Alkalinity value when Calculate Production button is pressed
        private double alkNew = 0.0;

        // Track previous pH value when Calculate Production button is pressed
        private double pHOld = 0.0;
        // Track new pH value when Calculate Production button is pressed
        private double pHNew = 0.0;

        // Track previous temperature value when Calculate Production button is pressed
        private double tempOld = 0.0;
        // Track new temperature value when Calculate Production button is pressed
        private double tempNew = 0.0;

        private double guessDensity;
        /// <summary>
        /// Feed flow into the EDI, set by LoadFeedData as the source stream flow less any bypassed
        /// permeate stream.
        /// </summary>
        private double inputFlow = 0.0;
        private double outputFlow = 0.0;

        /// <summary>
        /// Reset to 0 on each load.
        /// </summary>
        private double ProdFlowOld = 0.0;
        private double ProdFlowNew = 0.0;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.GroupBox grpSub;
        private System.Windows.Forms.CheckBox chkSubModel2;
        private System.Windows.Forms.CheckBox chkSubModel1;
        private System.Windows.Forms.GroupBox grpModels;
        private System.Windows.Forms.CheckBox chkCoCurrentFlow;
        private System.Windows.Forms.CheckBox chkRecycleEDI;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.DataGridView dgrdEDI3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dgrdEDI1;
        // Misc declaration
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Filled from objEdi.GetEDIData during load; its rows supply the ParamID, Parameter,
        /// StackModel and Passcode columns read in this class.
        /// </summary>
        public DataTable dtEDI = new DataTable();
        /// <summary>
        /// Data-access object used here for EDI parameters, the ion library list and ion
        /// compositions.
        /// </summary>
        DAL objEdi = new DAL();

        private int m_ediID;
        public DataTable dtIonComposition;
        public DataTable dtStreamComposition;
        /// <summary>
        /// Stream code the feed came from; 0 when the feed falls back to ion-library defaults.
        /// LoadFeedData uses it to look up the input flow.
        /// </summary>
        public int StreamID = 0;
        private System.Windows.Forms.CheckBox chk1;
        private System.Windows.Forms.Label lblSilicaNote;
        private System.Windows.Forms.Label lblFactsheet;
        private System.Windows.Forms.ComboBox cmbStandard;
        private System.Windows.Forms.Label label2;
        public float feedPressure = 0;
        private System.Windows.Forms.Label lblWarningNote;
        private System.Windows.Forms.ComboBox cmbStacks;
        private System.Windows.Forms.Label label3;
        private bool isEDIActivated = false;
        private bool isEDICalculate = false;
        /// <summary>
        /// Parameterless constructor; only builds the controls, and leaves project and EDI id
        /// unset.
        /// </summary>
        public EDI()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes project and wizard flags to UnitOps, and keeps the EDI id before the controls are
        /// built.
        /// </summary>
        public EDI(int projId, bool isNew, bool isWizard, int ediID)
            : base(projId, isNew, isWizard)
        {
            m_ediID = ediID;
            InitializeComponent();
        }


        /// <summary>
        /// Runs the base load first so the inherited controls exist, then relabels and repositions
        /// them for EDI, loads feed and EDI data, and restores saved settings. Most steps sit in
        /// one try block whose catch is empty, so a failure part way silently skips the remaining
        /// steps.
        /// </summary>
        protected override void UnitOps_Load(object sender, System.EventArgs e)
        {
            lblWarning.Text = "";
            m_isStatus = true;
            base.UnitOps_Load(sender, e);
            this.Text = "EDI";
            groupBox11.Text = "EDI Feed Water Analysis";
            tabPage2.Text = "EDI";
            // The SDI and recovery fields from the base form are hidden; LoadFeedData still writes
            // values into them.
            am.Visible = false;
            lblSDI.Visible = false;
            Recovery.Visible = false;
            lblRecovery.Visible = false;
            ProdFlowOld = 0;
            dgrdWaterWork.Top = 38;
            cmbIonLibrary.Top = 12;
            label109.Top = 15;
            // CheckLanguage sets Temperature.Text from resources, so the two assignments below
            // must follow it to add the temperature unit to the caption.
            CheckLanguage();
            cmbStandard.SelectedIndex = 0;
            // Shows the unit name returned for index 2 with the current pressure unit.
            label17.Text = UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
            if (Globals.cmbLanguage == "Chinese")
            {
                Temperature.Text = "温度 (" + UnitHelper.GetUnitName(1, UnitHelper.TempUnit) + ")";
            }
            else
            {
                Temperature.Text = "Temperature (" + UnitHelper.GetUnitName(1, UnitHelper.TempUnit) + ")";
            }
            try
            {
                // Handlers are attached here rather than in the designer, so each load of the form
                // adds them once.
                dgrdWaterWork.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrdWaterWork_CellEndEdit);
                dgrdWaterWork.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgrdWaterWork_DataError);
                dgrdWaterWork.ReadOnly = false;

                // Loads the feed composition and properties into dgrdWaterWork; the column
                // ReadOnly flags further down need the grid columns it creates.
                LoadFeedData();

                // Moves or hides the saturation labels before the stand-alone check-box state is
                // set.
                UpdateUIforStandAlone();
                if (FlowsheetData.isEDIStandAlone)
                {
                    chkSubModel1.Enabled = true;
                }
                else
                    chkSubModel1.Enabled = false;
                dtEDI = objEdi.GetEDIData();

                // Fills cmbStacks from dtEDI; this must come before the saved stack index is
                // restored below.
                LoadEDIStackModels(dtEDI);

                // Copies the Parameter text from dtEDI into the matching WinflowsData.EDI rows by
                // ParamID. Both language branches do the same nested scan, which costs rows(dtEDI)
                // × rows(EDI) comparisons; any other language leaves the stored text unchanged.
                if (WinflowsData.EDI.Rows.Count > 0)
                {
                    if (Globals.cmbLanguage == "Chinese")
                    {
                        foreach (DataRow drNew in dtEDI.Rows)
                        {
                            foreach (DataRow drParam in WinflowsData.EDI.Rows)
                            {
                                if (drNew["ParamID"].ToString() == drParam["ParamID"].ToString())
                                    drParam["Parameter"] = drNew["Parameter"];
                            }
                        }
                    }
                    else if (Globals.cmbLanguage == "English")
                    {
                        foreach (DataRow drNew in dtEDI.Rows)
                        {
                            foreach (DataRow drParam in WinflowsData.EDI.Rows)
                            {
                                if (drNew["ParamID"].ToString() == drParam["ParamID"].ToString())
                                    drParam["Parameter"] = drNew["Parameter"];
                            }
                        }
                    }
                }

                // Parameter and output grids are both built from the same dtEDI table.
                LoadEDIValueGrid(dtEDI);

                LoadOutputGrid(dtEDI);

                lblTotalAlkalinity.ReadOnly = false;
                lblTDS.ReadOnly = false;

                // The three unit columns of the ion grid are locked against editing.
                dgrdWaterWork.Columns["mg/l"].ReadOnly = true;
                dgrdWaterWork.Columns["meq/l"].ReadOnly = true;
                dgrdWaterWork.Columns["ppm as CaCO3"].ReadOnly = true;

                lblTemperature.ReadOnly = false;
                lblPH.ReadOnly = false;

                // Lines up the four balance buttons on the Commit button's row, at fixed left
                // offsets.
                btnClear.Top = btnAddNa.Top = btnAddCl.Top = btnBalance.Top = btnCommit.Top;
                btnClear.Left = 9;
                btnAddNa.Left = 210;
                btnAddCl.Left = 320;
                btnBalance.Left = 430;

                // In flowsheet mode the feed counts as balanced when total cations are positive
                // and equal total anions after rounding to 4 decimals. For example, 5.12341 and
                // 5.12344 meq/l both round to 5.1234, so Commit and Calculate are enabled and
                // Balance disabled. If the Total Cations or Total Anions row is missing, the
                // Select index throws and the outer catch ends the load steps.
                if (!FlowsheetData.isEDIStandAlone && (dgrdWaterWork.DataSource != null))
                {
                    if (Utilities.GetValue((dgrdWaterWork.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0]["meq/l"]) > 0.0f && Math.Round(Utilities.GetValue((dgrdWaterWork.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0]["meq/l"]), 4) == Math.Round(Utilities.GetValue((dgrdWaterWork.DataSource as DataTable).Select("Ion like 'Total Anions*'")[0]["meq/l"]), 4))
                    {
                        btnCommit.Enabled = true;
                        btnBalance.Enabled = false;
                        btnCalculate.Enabled = true;
                    }
                }

                // Cleared before the saved check boxes are restored below.
                m_isStatus = false;

                if (FlowsheetData.EDIRecycle)
                    chkRecycleEDI.Checked = true;
                else
                    chkRecycleEDI.Checked = false;

                btnCalculate.Enabled = FlowsheetData.isCalculateFirstTime;

                #region "Run Time Changes"
                // EDILocator row 0 holds the saved state. Column 0 is the source stream code,
                // column 1 the stack key, and columns 2 to 5 the sub-model, co-current and recycle
                // check boxes.
                if (WinflowsData.EDILocator.Rows != null)
                {
                    if (WinflowsData.EDILocator.Rows.Count > 0)
                    {
                        if (WinflowsData.EDILocator.Rows[0][1] != null)
                        {
                            if (WinflowsData.EDILocator.Rows[0][1].ToString() != string.Empty)
                            {
                                string staciType = string.Empty;
                                int stackMod = 0;

                                // Only keys without a dash are mapped. The six keys select combo
                                // indices 0 to 5, which assumes LoadEDIStackModels added the
                                // models in that order. An unmatched key keeps the current
                                // SelectedIndex, and an index of -1 makes the Items lookup throw
                                // into the outer catch.
                                if (!Convert.ToString(WinflowsData.EDILocator.Rows[0][1]).Contains("-"))
                                {
                                    if (Convert.ToString(WinflowsData.EDILocator.Rows[0][1]) == "rdbMK3")
                                        cmbStacks.SelectedIndex = 0;
                                    if (Convert.ToString(WinflowsData.EDILocator.Rows[0][1]) == "rdbEcell3X")
                                        cmbStacks.SelectedIndex = 1;
                                    if (Convert.ToString(WinflowsData.EDILocator.Rows[0][1]) == "rdbMK7")
                                        cmbStacks.SelectedIndex = 2;
                                    if (Convert.ToString(WinflowsData.EDILocator.Rows[0][1]) == "rdbMK3Pharm")
                                        cmbStacks.SelectedIndex = 3;
                                    if (Convert.ToString(WinflowsData.EDILocator.Rows[0][1]) == "rdbMK3MiniPharm")
                                        cmbStacks.SelectedIndex = 4;
                                    if (Convert.ToString(WinflowsData.EDILocator.Rows[0][1]) == "rdbMK3Mini")
                                        cmbStacks.SelectedIndex = 5;
                                    lblFactsheet.Text = (string)cmbStacks.Items[cmbStacks.SelectedIndex];
                                }
                            }
                            else { cmbStacks.SelectedIndex = 0; lblFactsheet.Text = (string)cmbStacks.Items[0]; }

                        }

                        // Convert.ToBoolean throws on DBNull or on text that is not a boolean,
                        // which would skip the rest of the try block.
                        chkSubModel1.Checked = Convert.ToBoolean(WinflowsData.EDILocator.Rows[0][2]);
                        chkSubModel2.Checked = Convert.ToBoolean(WinflowsData.EDILocator.Rows[0][3]);
                        chkCoCurrentFlow.Checked = Convert.ToBoolean(WinflowsData.EDILocator.Rows[0][4]);
                        chkRecycleEDI.Checked = Convert.ToBoolean(WinflowsData.EDILocator.Rows[0][5]);
                        // Publishes the restored co-current and RO-permeate choices through
                        // Globals for use outside this form.
                        Globals.EDICoCurrentFlow = chkCoCurrentFlow.Checked;
                        Globals.EDI_MK3_ROPermeate = chkSubModel1.Checked;
                    }
                }
                #endregion

            }
            catch (Exception)
            {
            }
            // Set after the try block, so Calculate ends up enabled whether or not the load steps
            // finished.
            btnCalculate.Enabled = true;
            // --- hide/display based on check box
            if (dgrdEDI3.DataSource!=null)
            {
                // Row 3 of the output grid shows only while chk1 is both visible and checked.
                if (chk1.Visible)
                    dgrdEDI3.Rows[3].Visible = chk1.Checked;
                else dgrdEDI3.Rows[3].Visible = false;
            }
        }
        /// <summary>
        /// In stand-alone mode hides the scaling and saturation labels and moves the conductivity
        /// and CCPP rows up to y = 20 and 44. Otherwise it shows them again and puts those rows
        /// back near y = 237 to 266.
        /// </summary>
        private void UpdateUIforStandAlone()
        {
            if (FlowsheetData.isEDIStandAlone)
            {
                label4.Visible = false;
                label5.Visible = false;
                label6.Visible = false;
                label7.Visible = false;
                label8.Visible = false;
                label9.Visible = false;
                label10.Visible = false;
                lblSnDI.Visible = false;
                label19.Visible = false;

                lblBaSO4.Visible = false;
                lblCaF2.Visible = false;
                lblCaSO4.Visible = false;
                lblSiO2.Visible = false;
                lblSnDI.Visible = false;
                lblSrSO4.Visible = false;
                lblStruvite.Visible = false;
                lblLSI.Visible = false;
                lblPi.Visible = false;
                labelSnDI.Visible = false;
                label17.Visible = false;
                label23.Location = new System.Drawing.Point(7, 20);
                lblConductivity.Location = new System.Drawing.Point(198, 20);
                label28.Location = new System.Drawing.Point(265, 20);

                label22.Location = new System.Drawing.Point(7, 44);
                lblCCPP.Location = new System.Drawing.Point(198, 44);
                lbllebel.Location = new System.Drawing.Point(265, 44);
            }
            else
            {
                label4.Visible = true;
                label5.Visible = true;
                label6.Visible = true;
                label7.Visible = true;
                label8.Visible = true;
                label9.Visible = true;
                label10.Visible = true;
                lblSnDI.Visible = true;
                label19.Visible = true;

                lblBaSO4.Visible = true;
                lblCaF2.Visible = true;
                lblCaSO4.Visible = true;
                lblSiO2.Visible = true;
                lblSnDI.Visible = true;
                lblSrSO4.Visible = true;
                lblStruvite.Visible = true;
                lblLSI.Visible = true;
                lblPi.Visible = true;
                labelSnDI.Visible = true;
                label17.Visible = true;
                label23.Location = new System.Drawing.Point(7, 237);
                lblConductivity.Location = new System.Drawing.Point(198, 237);
                label28.Location = new System.Drawing.Point(265, 237);

                label22.Location = new System.Drawing.Point(7, 266);
                lblCCPP.Location = new System.Drawing.Point(198, 261);
                lbllebel.Location = new System.Drawing.Point(265, 261);
            }
        }

        /// <summary>
        /// Rebuilds the stack combo from the StackModel column. The scan stops at the first row
        /// with an empty model, so later rows are never read. With a positive EDIStackCategory
        /// every model is listed; otherwise only rows whose Passcode equals the category are
        /// listed. A conversion error, such as a DBNull Passcode, shows a message and keeps the
        /// items already added.
        /// </summary>
        private void LoadEDIStackModels(DataTable edi)
        {
            try
            {
                cmbStacks.Items.Clear();
                foreach (DataRow dr in edi.Rows)
                {
                    if (dr != null)
                    {
                        if (!string.IsNullOrEmpty(dr["StackModel"].ToString()))
                        {
                            if (Globals.EDIStackCategory > 0)
                            {
                                cmbStacks.Items.Add(dr["StackModel"]);
                            }
                            else
                            {
                                {
                                    if (Convert.ToInt32(dr["Passcode"]) == Globals.EDIStackCategory)
                                        cmbStacks.Items.Add(dr["StackModel"]);
                                }
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("EDI stacks loading error !", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("RO机器型号读取错误", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Acts only for Chinese: loads the EDI resource set, then sets each caption by resource
        /// key. The Na, Cl, Clear and Balance button captions are hard-coded instead of read from
        /// resources. For English the designer captions stay as they are.
        /// </summary>
        public void CheckLanguage()
        {
            if (Globals.cmbLanguage == "Chinese")
            {
                Utility.SettingCulture("AppUI.ChineseResx.EDI");
                this.Text = Utility.ControlValue("frmEDItitle");
                tabPage1.Text = Utility.ControlValue("EDItabPage1");
                label109.Text = Utility.ControlValue("label109");
                this.groupBox11.Text = Utility.ControlValue("gbEDITform");
                this.groupBox1.Text = Utility.ControlValue("gbSatData");
                this.groupBox5.Text = Utility.ControlValue("gbEDITform1");
                this.TotalAlkalinity.Text = Utility.ControlValue("lblTotalAlkalinity");
                this.lblTotalAlkalinity.Text = Utility.ControlValue("txtlTotalAlkalinity");
                this.labelTDS.Text = Utility.ControlValue("labelTDS");
                this.lblTDS.Text = Utility.ControlValue("lblTDS");
                this.PH.Text = Utility.ControlValue("lblPH");
                this.lblPH.Text = Utility.ControlValue("txtPH");
                this.Temperature.Text = Utility.ControlValue("lblTemperature");
                this.lblTemperature.Text = Utility.ControlValue("txtTemperature");
                this.am.Text = Utility.ControlValue("lblSDI");
                this.lblSDI.Text = Utility.ControlValue("txtSDI");
                this.Recovery.Text = Utility.ControlValue("lblRecovery");
                this.lblRecovery.Text = Utility.ControlValue("txtRecovery");
                this.label19.Text = Utility.ControlValue("lblStrutive");
                this.labelSnDI.Text = Utility.ControlValue("lblSnDI");
                this.label10.Text = Utility.ControlValue("lblOsmoticPressure");
                this.label23.Text = Utility.ControlValue("lblConductivity");
                this.lblNote.Text = Utility.ControlValue("lblNoteEDI");
                this.tabPage2.Text = Utility.ControlValue("EDIfrmtabpage2");
                this.groupBox2.Text = Utility.ControlValue("gbEDI2");
                this.groupBox4.Text = Utility.ControlValue("gbEDI3");
                this.label1.Text = Utility.ControlValue("lblnote2");
                this.btnExport.Text = Utility.ControlValue("btnExport");
                this.btnImport.Text = Utility.ControlValue("btnImport");
                this.btnOK.Text = Utility.ControlValue("btnOK");
                this.btnCancel.Text = Utility.ControlValue("btnCancel");
                this.btnCalculate.Text = Utility.ControlValue("btnCalculateX");
                this.btnCommit.Text = Utility.ControlValue("btnOK");
                this.label109.Text = Utility.ControlValue("FeedSelectwatertype");
                this.label22.Text = Utility.ControlValue("lblCCPP");
                this.btnAddNa.Text = "添加钠";
                this.btnAddCl.Text = "添加氯化";
                this.btnClear.Text = "明确的价值观";
                this.btnBalance.Text = "平衡";
                this.grpSub.Text = Utility.ControlValue("grpOption");
                this.grpModels.Text = Utility.ControlValue("grpModels");
                this.chkRecycleEDI.Text = Utility.ControlValue("chkRecycleEDI");
                this.chkCoCurrentFlow.Text = Utility.ControlValue("chkCoCurrentFlow");
            }
        }

        /// <summary>
        /// Checks only columns 2 to 4. If the edited text does not parse as a float, it shows a
        /// "number expected" message in the current language and sets e.Cancel. Other columns and
        /// numeric text pass through without handling.
        /// </summary>
        private void dgrdWaterWork_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 4)
            {
                float value = 0;
                bool isNum = float.TryParse(dgrdWaterWork[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out value);
                if (!isNum)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Number Expected.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    else
                        MessageBox.Show("预期数量", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// For column 2, a parsed value outside 0 to 100000 inclusive, such as 150000, triggers a
        /// message and resets the cell to Globals.ZeroValue formatted as "0.00". Text that does not
        /// parse skips the range check. The counter then lets the row update, the totals and
        /// CalcSaturation(0) run only on the first, outer end-edit; a nested end-edit raised during
        /// that work sees a count of 2 and skips. The counter is reset on every exit.
        /// </summary>
        private void dgrdWaterWork_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2)
            {
                float value = 0;
                bool isNum = float.TryParse(dgrdWaterWork[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out value);
                if (isNum)
                {
                    if (value < 0 || value > 100000)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("mg/l value must range between 0 - 100000", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        else
                            MessageBox.Show("mg/l 的数值须在 0 - 100000 的范围内", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Globals.ZeroValue.ToString("0.00");
                    }
                }
            }
            CountEditEventGrid += 1;

            if (CountEditEventGrid == 1)
            {
                UpdateRowValues(e.RowIndex, e.ColumnIndex);

                UpdateSum();

                try
                {
                }
                catch (ApplicationException appEx)
                {
                    MessageBox.Show(appEx.Message, "EDI");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                CalcSaturation(0);
                CountEditEventGrid = 0;
            }
            CountEditEventGrid = 0;
        }
        /// <summary>
        /// Chooses the feed source, fills the ion grid, and sets the temperature, pH, SDI, TDS,
        /// alkalinity, recovery and fouling fields. It also sets StreamID and inputFlow, falling
        /// back to fixed defaults wherever a value is zero or missing.
        /// </summary>
        private void LoadFeedData()
        {
            float temp = 0;
            float pH = 0;
            float sdi = 0;
            float tds = 0;
            float alc = 0;
            float fouling = 0;
            int recovery = 0;
            int sCode = 0;

            if (WinflowsData.EDILocator.Rows.Count > 0)
            {
                sCode = Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]);
                // Locator codes are remapped before the stream lookup, so a stored 76 reads stream
                // 32, 46 reads 49 and 47 reads 52. Any other code is used as stored.
                if ((Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32) || (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 76)) sCode = 32;//76 Concentrate, 32 Permeate
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)// Old Functionality, Concentrate Manipulated to 49, 53 stream code EDI stack modified
                    sCode = 49;
                else if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)// Old Functionality, Permeate Manipulated to 52, 52 stream code EDI stack modified
                    sCode = 52;

            }
            // Ion library list used both for the combo and as the fallback composition source.
            DataTable streams = objEdi.FillIonLibraryCombo(2);

            // Load Ion library combo box
            if (Globals.cmbLanguage == "English")
                cmbIonLibrary.DisplayMember = "Name";
            else if (Globals.cmbLanguage == "Chinese")
                cmbIonLibrary.DisplayMember = "ChineseName";

            cmbIonLibrary.ValueMember = "IonLibraryId";
            cmbIonLibrary.DataSource = streams;
            // Selecting index 0 assumes the library list is not empty; with no rows this throws.
            cmbIonLibrary.SelectedIndex = 0;

            // Stand-alone mode ignores the locator code and copies the water-analysis composition,
            // so dropping the Polarity, Charge and Mass columns leaves the shared table unchanged.
            // An empty analysis loads library 0 instead.
            if (FlowsheetData.isEDIStandAlone)
            {
                sCode = 0;
                if (WinflowsData.WAComposition.Rows.Count == 0)
                    dtStreamComposition = objEdi.FillIonCompositionEDI(0);
                else
                {
                    dtStreamComposition = WinflowsData.WAComposition.Copy();
                    dtStreamComposition.Columns.Remove("Polarity");
                    dtStreamComposition.Columns.Remove("Charge");
                    dtStreamComposition.Columns.Remove("Mass");
                }
            }
            else
            {
                // Flowsheet mode takes the chosen stream's output composition, or library 0 when
                // that stream has no rows.
                dtStreamComposition = StreamsHelper.GetStreamCompositionForOutput(sCode);
                if (dtStreamComposition.Rows.Count == 0)
                    dtStreamComposition = objEdi.FillIonCompositionEDI(0);
            }

            /// Load grid with the selected composition table
            base.LoadIonCompositionGrid(dtStreamComposition);
            // Shares the loaded composition through ErrorHelper; it is updated again if the
            // library fallback below replaces it.
            ErrorHelper.dtEDIStreamComposition = dtStreamComposition;
            // A TDS of zero or less means no usable stream data. The selected library's
            // composition is loaded with fixed defaults instead: 25 °C converted to the display
            // unit, pH 7, SDI 4, TDS 0, fouling 0.90, recovery 75 and alkalinity 120.
            double lastTDS = Utilities.CalculateTDS(dtStreamComposition);
            if (lastTDS <= 0) // No stream data to load from parent unit op
            {
                int libId = Convert.ToInt32(cmbIonLibrary.SelectedValue.ToString());
                dtStreamComposition = objEdi.FillIonCompositionEDI(libId);
                base.LoadIonCompositionGrid(dtStreamComposition);
                ErrorHelper.dtEDIStreamComposition = dtStreamComposition;
                lblTemperature.Text = UnitHelper.ToExtTemp(25, UnitHelper.TempUnit).ToString("0.00");
                lblPH.Text = "7";
                lblTDS.Text = Utilities.GetValue("0.00").ToString("0.00");
                lblSDI.Text = "4";
                lblFouling.Text = Utilities.GetValue("0.90").ToString("0.00");
                lblRecovery.Text = "75";
                lblTotalAlkalinity.Text = Utilities.GetValue("120.00").ToString("0.00");
                StreamID = 0;
            }
            else
            {
                // Each stream property falls back to its default when the lookup returns zero or
                // less; alkalinity is left blank instead.
                temp = StreamsHelper.GetStreamTemperature(sCode);
                if (temp <= 0)
                    lblTemperature.Text = UnitHelper.ToExtTemp(25, UnitHelper.TempUnit).ToString("0.00");
                else
                    lblTemperature.Text = UnitHelper.ToExtTemp(temp, UnitHelper.TempUnit).ToString("0.00");

                pH = StreamsHelper.GetStreampH(sCode);
                if (pH <= 0)
                    lblPH.Text = "7";
                else
                    lblPH.Text = pH.ToString("0.00");

                sdi = StreamsHelper.GetStreamSDI(sCode);
                if (sdi <= 0)
                    lblSDI.Text = "4";
                else
                    lblSDI.Text = sdi.ToString("0.00");

                tds = StreamsHelper.GetStreamTDS(sCode);
                if (tds > 0)
                    lblTDS.Text = tds.ToString("0.00");
                else
                {
                    lblTDS.Text = Utilities.GetValue("0.00").ToString("0.00");
                }

                alc = StreamsHelper.GetStreamAlkalinity(sCode);
                if (alc > 0)
                    lblTotalAlkalinity.Text = alc.ToString("0.00");
                else
                    lblTotalAlkalinity.Text = "";

                // In stand-alone mode, TDS is recalculated from the water-analysis composition and
                // alkalinity comes from the first WaterAnalysis row, replacing the stream values
                // above.
                if (FlowsheetData.isEDIStandAlone)
                {
                    tds = (float)Utilities.CalculateTDS(WinflowsData.WAComposition);
                    lblTDS.Text = tds.ToString("0.00");
                    lblTotalAlkalinity.Text = string.Format("{0:0.00}", WinflowsData.WaterAnalysis.Rows[0]["Alkalinity"]);
                }
                // Codes 47 and 48 take Recovery1 and Recovery2 directly. Otherwise the flowsheet
                // type decides: single stage uses Recovery1, two pass or two stage Recovery2, and
                // three pass Recovery3. If none applies, recovery stays 0 and shows as 75.
                // Convert.ToUInt16 throws on negative, oversized or DBNull values.
                if (sCode == 47)
                    recovery = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
                else if (sCode == 48)
                    recovery = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);
                else
                {
                    if (FlowsheetData.isSingleStage)
                        recovery = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
                    else if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
                        recovery = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);
                    else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                        recovery = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery3"]);
                }
                if (recovery <= 0)
                    lblRecovery.Text = "75";
                else lblRecovery.Text = recovery.ToString();
                if (fouling <= 0)
                    lblFouling.Text = "0.90";
                else
                    lblFouling.Text = fouling.ToString();

                // Saturation is computed for the source stream only on this branch; the
                // library-default branch skips it.
                CalcSaturation(sCode);
                StreamID = sCode;
            }
            // When permeate bypass is on, the bypass stream (67 for single stage, 68 for two stage
            // or two pass) is subtracted from the feed flow. For example, a feed of 100 with 20
            // bypassed gives an inputFlow of 80. With StreamID 0 the lookup is for stream 0.
            if (FlowsheetData.isSingleStage && FlowsheetData.IsByPassPerm1)
                inputFlow = StreamsHelper.GetStreamFlow(StreamID) - StreamsHelper.GetStreamFlow(67);
            else if ((FlowsheetData.isTwoStage || FlowsheetData.isTwoPass) && FlowsheetData.IsByPassPerm2)
                inputFlow = StreamsHelper.GetStreamFlow(StreamID) - StreamsHelper.GetStreamFlow(68);
            else
                inputFlow = StreamsHelper.GetStreamFlow(StreamID);

            // For Chinese, adds the extra Chinese column to the ion grid after the composition is
            // loaded.
            if (Globals.cmbLanguage == "Chinese")
                Globals.AddChineseCol(dgrdWaterWork, 5, 1);
        }

    }
}
