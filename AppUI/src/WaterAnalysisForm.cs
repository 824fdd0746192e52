/*
 * Lets the user enter a feed-water analysis and hands it to the flowsheet once cations and anions
 * balance. The ion grid, the pH, temperature, alkalinity and TDS boxes and a set of saturation
 * labels are involved. Load fills the combos and binds the grid to a stored or default
 * composition, restores the text boxes from WinflowsData.WaterAnalysis or from defaults, and then
 * runs Balance. Grid edits go through UpdateRowValues, UpdateSum and CalcSaturation. Balance
 * chains CalcMolalForIons, UpdateSum and Utilities.UpdateStreamData, and always ends by refreshing
 * TDS and saturation. The m_isStatus flag silences combo handlers while the code sets selections
 * itself. Each text box's Enter stores an old value that its Leave handler compares against.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
    public partial class WaterAnalysisForm : Form
    {
        /// <summary>
        /// Grid IonId values of the three carbonate species. Balance filters with the literals
        /// "IonID = 20", "IonID = 21" and "IonID = 22", so those strings must change together with
        /// these constants. LoadIonCompositionGrid locks all three rows, and updateUI_withInputType
        /// later unlocks some of them depending on the input mode.
        /// </summary>
        private const int HCO3IonId = 20;
        private const int CO2IonId = 21;
        private const int CO3IonId = 22;

        /// <summary>
        /// Project number handed to MultipleFeedForm and to DAL.FillIonComposition when the user
        /// picks another ion library.
        /// </summary>
        private int m_projNum;
        /// <summary>
        /// Passed as the balanced flag to whichever CalculateMolalForIons variant CalcMolalForIons
        /// picks.
        /// </summary>
        private bool m_isBalanced = false;

        /// <summary>
        /// True while the form sets cmbIonLibrary and cmbFeedSource itself, in Load and
        /// btnMultipleFeed_Click. Their change handlers test it and skip reloading the composition,
        /// which would otherwise replace the grid the code is building.
        /// </summary>
        private bool m_isStatus;
        private bool m_isNewProject;
        /// <summary>
        /// In wizard mode Load relabels OK and Cancel as Next and Back and shows the Exit button.
        /// </summary>
        private bool m_isWizard;

        /// <summary>
        /// Each old value is captured in a box's Enter handler and each new value in its Leave
        /// handler, and a difference marks the analysis as needing Balance again. tds is the total
        /// CalcMolalForIons returns, and Balance writes it to txtTDS in its finally block.
        /// </summary>
        private double tdsOld = 0, tdsNew = 0, tds = 0;
        private double alkOld = 0, alkNew = 0;
        private double pHOld = 0, pHNew = 0;
        private double tempOld = 0, tempNew = 0;
        public DataTable dtModifiedIOnComposition = new DataTable("WaIonComposition");
        /// <summary>
        /// Table last fetched from DAL. When it is bound directly, with no copy, grid edits land in
        /// this table itself.
        /// </summary>
        public DataTable dtIonComposition;
        /// <summary>
        /// Static, so one count is shared by every instance of the form. dgrdWater_CellEndEdit
        /// raises it to 1 around its recalculation and resets it to 0 afterwards. CalcMolalForIons
        /// calls UpdateSum only while it reads 1.
        /// </summary>
        private static int CountEditEventGrid;

        /// <summary>
        /// Density returned by the most recent CalcMolalForIons call.
        /// </summary>
        private double guessDensity;

        /// <summary>
        /// The 18 ion names the Argo-format export writes, one line each in this order, through
        /// WriterData. The Argo import reads back a fixed 18 lines, so the count and order must
        /// match on both sides.
        /// </summary>
        private string[] ArgoIonNames = {"Calcium", "Magnesium", "Sodium", "Potassium",
                                         "Iron (Fe 3+)", "Manganese", "Barium", "Strontium",
                                         "Aluminium", "Chloride", "Sulphate", "Bicarbonate",
                                         "Nitrate", "Fluoride", "Silica", "Ortho-Phosphate",
                                         "Boron", "Zinc"};

        /// <summary>
        /// Data access object used for the ion-library list and for ion compositions.
        /// </summary>
        DAL objWaterAn = new DAL();

        /// <summary>
        /// Builds the controls only. No project number or mode is set, so m_projNum stays 0 and
        /// both the wizard and new-project flags stay false.
        /// </summary>
        public WaterAnalysisForm()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Main constructor, storing the project number, whether the project is new and whether the
        /// form runs inside the wizard.
        /// </summary>
        public WaterAnalysisForm(int projId, bool isNew, bool isWizard)
        {
            m_projNum = projId;
            m_isNewProject = isNew;
            m_isWizard = isWizard;

            // This constructor does not chain to the parameterless one, so dgrdWater starts null
            // and the controls are built here.
            if (dgrdWater == null)
                InitializeComponent();

            // The form's scaling leaves the saturation labels lower than a line of text, and Mono
            // then draws nothing in them; sized to their text they show.
            foreach (Label label in groupBox1.Controls)
                label.AutoSize = true;

            // The designer binds no data source, so there are no columns yet at this point. IonId
            // is really hidden in LoadIonCompositionGrid once a table is bound.
            if (dgrdWater.Columns.Count > 0)
                dgrdWater.Columns["IonId"].Visible = false;
        }

        /// <summary>
        /// Startup sequence: translate captions, fill combos, bind the grid, restore or default the
        /// parameters, then balance once and decide whether OK can be pressed straight away.
        /// </summary>
        private void WaterAnalysisForm_Load(object sender, EventArgs e)
        {
            // Runs first, so the wizard captions and the unit suffix added below go on top of any
            // translated text rather than being overwritten by it.
            LanguageConversion();

            if (m_isWizard)
            {
                if (Globals.cmbLanguage == "English")
                {
                    btnOK.Text = "Next >>";
                    btnCancel.Text = "<< Back";
                }
                else if (Globals.cmbLanguage == "Chinese")
                {
                    btnOK.Text = "下一步>>";
                    btnCancel.Text = "<<上一步";
                }

                // Drops the designer images so the Next and Back captions stand alone.
                btnOK.Image = null;
                btnCancel.Image = null;

                btnExit.Visible = true;
            }

            // While true, setting the combos' DataSource, SelectedIndex and SelectedValue below
            // fires their handlers without reloading the composition.
            m_isStatus = true;
            // Appends the current temperature unit name in parentheses. Load runs once per form
            // instance, so the suffix is added only once.
            lblTemperature.Text += " (" + UnitHelper.GetUnitName((short)WinflowsUnit.Unit_Type.Temp, UnitHelper.TempUnit) + ")";
            lblOPUnit.Text = UnitHelper.GetUnitName((short)WinflowsUnit.Pressure_Type.OP, UnitHelper.PresUnit);

            // Refreshes the feed-source master list and binds it, showing Name and using ID as the
            // selected value.
            MasterData.InitFeedSource();
            cmbFeedSource.DataSource = MasterData.FeedSource;
            cmbFeedSource.DisplayMember = "Name";
            cmbFeedSource.ValueMember = "ID";
            
            DataTable dtIonLibrary;
            dtIonLibrary = objWaterAn.FillIonLibraryCombo((int)WinflowsData.IonLibraryType.WaterAnalysis);

            // DisplayMember and ValueMember are set before DataSource so the binding picks the
            // right columns. The Chinese UI shows the ChineseName column instead.
            cmbIonLibrary.DisplayMember = "Name";
            cmbIonLibrary.ValueMember = "IonLibraryId";

            if (Globals.cmbLanguage == "English")
                cmbIonLibrary.DisplayMember = "Name";
            else if (Globals.cmbLanguage == "Chinese")
                cmbIonLibrary.DisplayMember = "ChineseName";  

            cmbIonLibrary.DataSource = dtIonLibrary;
            // With no stored composition, the default one (project 0, library 0) is fetched. The
            // grid binds to that table, and WinflowsData.WAComposition receives its own rows
            // through a data reader, so the two tables are separate from then on.
            if (WinflowsData.WAComposition.Rows.Count == 0)
            {
                dtIonComposition = objWaterAn.FillIonComposition((WinflowsData.MST_SINGLE == 1), 0, 0);
                LoadIonCompositionGrid(dtIonComposition);
                WinflowsData.WAComposition.Load(dtIonComposition.CreateDataReader());
            }
            else
            {
                // Only the first stored row is tested, because the loop breaks after one pass. If
                // its Polarity is null, Polarity, Charge and Mass are copied into the stored rows
                // from a freshly fetched default composition, matched by row position. This needs
                // both tables to list ions in the same order, and the stored table to have at
                // least as many rows.
                bool niOld = true;
                foreach (DataRow drWAComposition in WinflowsData.WAComposition.Rows)
                {
                    if (drWAComposition.IsNull("Polarity"))
                        niOld = false;
                    break;
                }

                if (!niOld)
                {
                    dtIonComposition = objWaterAn.FillIonComposition((WinflowsData.MST_SINGLE == 1), 0, 0);
                    for (int i = 0; i < dtIonComposition.Rows.Count; i++)
                    {
                        WinflowsData.WAComposition.Rows[i]["Polarity"] = dtIonComposition.Rows[i]["Polarity"];
                        WinflowsData.WAComposition.Rows[i]["Charge"] = dtIonComposition.Rows[i]["Charge"];
                        WinflowsData.WAComposition.Rows[i]["Mass"] = dtIonComposition.Rows[i]["Mass"];
                    }
                    // Accepts the copied metadata so it does not show up as pending row changes.
                    WinflowsData.WAComposition.AcceptChanges();
                }              
                // The grid binds to a copy, so edits made in the grid change the copy and not
                // WinflowsData.WAComposition.
                LoadIonCompositionGrid(WinflowsData.WAComposition.Copy());
            }

            // m_isStatus is still true, so the library handler returns without reloading the grid.
            cmbIonLibrary.SelectedIndex = 0;

            UpdateUIforStandAlone();

            // Restores each parameter from the saved analysis row. A stored value of zero or less
            // falls back to a default: temperature 25 in internal units converted for display, pH
            // 7, SDI 4, fouling allowance 0.90, recovery 75 and salt-passage increase 5.
            // Alkalinity and turbidity are copied as stored.
            if (WinflowsData.WaterAnalysis.Rows.Count > 0)
            {
                // The saved feed source overrides FlowsheetData.FeedSource only when it is
                // positive.
                if (Utilities.GetValue(WinflowsData.WaterAnalysis.Rows[0]["FeedSource"]) > 0)
                    FlowsheetData.FeedSource = Convert.ToInt32(WinflowsData.WaterAnalysis.Rows[0]["FeedSource"]);

                if (Utilities.GetValue(WinflowsData.WaterAnalysis.Rows[0]["flux"]) <= 0)
                    txtFlux.Text = Globals.ZeroValue.ToString("0.00");
                else
                    txtFlux.Text = Utilities.GetValue(WinflowsData.WaterAnalysis.Rows[0]["flux"]).ToString();

                if (Utilities.GetValue(WinflowsData.WaterAnalysis.Rows[0]["temperature"]) <= 0)
                {
                    txtTemp.Text = UnitHelper.ToExtTemp(25, UnitHelper.TempUnit).ToString("0.00");
                }
                else
                {
                    txtTemp.Text = UnitHelper.ToExtTemp(Utilities.GetValue(WinflowsData.WaterAnalysis.Rows[0]["temperature"]), UnitHelper.TempUnit).ToString("0.00");
                }
                // Globals.FeedTemp takes the displayed value, which is in the user's unit, not the
                // internal one.
                if (txtTemp.Text != string.Empty)
                    Globals.FeedTemp = Convert.ToSingle(txtTemp.Text);

                if (Utilities.GetValue(WinflowsData.WaterAnalysis.Rows[0]["ph"]) <= 0)
                    txtPh.Text = Utilities.GetValue("7").ToString("0.00");
                else
                    txtPh.Text = string.Format("{0:0.00}", WinflowsData.WaterAnalysis.Rows[0]["ph"]);

                txtTotalAlkalinity.Text = string.Format("{0:0.00}", WinflowsData.WaterAnalysis.Rows[0]["Alkalinity"]);

                if (Utilities.GetValue(WinflowsData.WaterAnalysis.Rows[0]["SDI"]) <= 0)
                    txtSDI.Text = Utilities.GetValue("4").ToString("0.00");
                else
                    txtSDI.Text = string.Format("{0:0.00}", WinflowsData.WaterAnalysis.Rows[0]["SDI"]);

                txtTurbidity.Text = string.Format("{0:0.00}", WinflowsData.WaterAnalysis.Rows[0]["turbidity"]);

                if (Utilities.GetValue(WinflowsData.WaterAnalysis.Rows[0]["foulingAllowance"]) <= 0)
                    txtFoulingAllowance.Text = Utilities.GetValue("0.90").ToString("0.00");
                else
                    txtFoulingAllowance.Text = string.Format("{0:0.00}", WinflowsData.WaterAnalysis.Rows[0]["foulingAllowance"]);

                txtTDS.Text = Utilities.GetValue(WinflowsData.WaterAnalysis.Rows[0]["tds"]).ToString("0.00");

                // For a positive stored recovery, the text comes from Recovery1 in
                // FlowSpecification rather than from the WaterAnalysis row.
                if (Utilities.GetValue(WinflowsData.WaterAnalysis.Rows[0]["Recovery"]) <= 0)
                    txtRecovery.Text = Utilities.GetValue("75").ToString("0.00");
                else
                    txtRecovery.Text = WinflowsData.FlowSpecification.Rows[0]["Recovery1"].ToString();

                if (Utilities.GetValue(WinflowsData.WaterAnalysis.Rows[0]["SaltPassage"]) <= 0)
                    txtSaltPassage.Text = Utilities.GetValue("5").ToString("0.00");
                else
                    txtSaltPassage.Text = string.Format("{0:0.00}", WinflowsData.WaterAnalysis.Rows[0]["SaltPassage"]);

                // A null Input selects the first mode. Otherwise the stored mode is restored. For
                // modes other than the first, any stored HCO3, CO2 and CO3 molalities are pushed
                // into MasterData.IonLibraryMolal, where btnOK_Click later reads them into
                // pnmolal.
                if (WinflowsData.WaterAnalysis.Rows[0]["Input"] == System.DBNull.Value)
                {
                    cmbInput.SelectedIndex = FlowsheetData.isEDIStandAlone ? 0 : 0;
                }
                else
                {
                    cmbInput.SelectedIndex = Convert.ToInt32(WinflowsData.WaterAnalysis.Rows[0]["Input"]);

                    if (WinflowsData.WaterAnalysis.Rows[0]["Molal_HCO3"] != System.DBNull.Value && cmbInput.SelectedIndex > 0)
                    {
                        MasterData.IonLibraryMolal.Rows.Find((int)IonLibrary.HCO3)["BaseMolal"] = Convert.ToDouble(WinflowsData.WaterAnalysis.Rows[0]["Molal_HCO3"]);
                        MasterData.IonLibraryMolal.Rows.Find((int)IonLibrary.CO2)["BaseMolal"] = Convert.ToDouble(WinflowsData.WaterAnalysis.Rows[0]["Molal_CO2"]);
                        MasterData.IonLibraryMolal.Rows.Find((int)IonLibrary.CO3)["BaseMolal"] = Convert.ToDouble(WinflowsData.WaterAnalysis.Rows[0]["Molal_CO3"]);                        
                    }
                }

                // The input-mode combo can be changed only in EDI stand-alone mode.
                cmbInput.Enabled = FlowsheetData.isEDIStandAlone ? true : false;
            }
            else
            {
                // No saved analysis: every parameter takes its default, and recovery is read from
                // FlowSpecification.
                txtFlux.Text = Utilities.GetValue("0.00").ToString("0.00");
                txtTemp.Text = UnitHelper.ToExtTemp(25, UnitHelper.TempUnit).ToString("0.00");
                if (txtTemp.Text != string.Empty)
                    Globals.FeedTemp = Convert.ToSingle(txtTemp.Text);

                txtPh.Text = Utilities.GetValue("7").ToString("0.00");

                txtSDI.Text = Utilities.GetValue("4").ToString("0.00");
                txtFoulingAllowance.Text = Utilities.GetValue("0.90").ToString("0.00");

                txtRecovery.Text = WinflowsData.FlowSpecification.Rows[0]["Recovery1"].ToString();
                txtSaltPassage.Text = Utilities.GetValue("5").ToString("0.00");

                txtTotalAlkalinity.Text = Utilities.GetValue("120.00").ToString("0.00");

                cmbInput.SelectedIndex = FlowsheetData.isEDIStandAlone ? 0 : 0;
                cmbInput.Enabled = FlowsheetData.isEDIStandAlone ? true : false;
            }

            // Set while m_isStatus is still true, so cmbFeedSource_SelectedIndexChanged does not
            // reset the ion library.
            cmbFeedSource.SelectedValue = FlowsheetData.FeedSource;
            
            
            // Globals.feedInputType mirrors the combo; updateUI_withInputType keeps it in step on
            // later changes.
            Globals.feedInputType = cmbInput.SelectedIndex;
            // The bound table must contain a row whose Ion starts with "Total Cations". When that
            // row shows neither meq/l nor ppm, each row is recomputed from column index 5 at the
            // current temperature text, so totals and derived units exist before balancing.
            if (Utilities.GetValue((dgrdWater.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0]["meq/l"]) <= 0
                && Utilities.GetValue((dgrdWater.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0]["ppm as CACO3"]) <= 0)
            {
                foreach (DataGridViewRow dr in dgrdWater.Rows)
                    Utilities.UpdateRowValues(dr.Index, 5, dgrdWater.DataSource as DataTable, txtTemp.Text);
            }

            // Errors from the first Balance are dropped so the form still opens. Whether OK is
            // usable is then decided from the totals below.
            try
            {
                Balance();

                if (FlowsheetData.isEDIStandAlone)
                {
                    // In EDI stand-alone mode the grid is rebound to a fresh copy of
                    // WinflowsData.WAComposition after balancing, which also reapplies the cell
                    // locks in LoadIonCompositionGrid.
                    LoadIonCompositionGrid(WinflowsData.WAComposition.Copy());
                }
            }
            catch (ApplicationException)
            {
            }
            catch (Exception)
            {
            }

            // OK becomes usable only when cation meq/l is positive and equal to anion meq/l;
            // UpdateSum rounds both to four decimals. For example, 12.3456 against 12.3456 enables
            // OK and disables Balance, while 12.3456 against 12.3455 leaves OK disabled.
            if (Utilities.GetValue((dgrdWater.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0]["meq/l"]) > 0
             && Utilities.GetValue((dgrdWater.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0]["meq/l"])
                == Utilities.GetValue((dgrdWater.DataSource as DataTable).Select("Ion like 'Total Anions*'")[0]["meq/l"]))
            {
                btnOK.Enabled = true;
                btnBalance.Enabled = false;
            }
            else
                btnOK.Enabled = false;
            // From here on, user changes to the combos run their handlers fully.
            m_isStatus = false;

            // One-shot global flag: it enables OK whatever the balance state, then is cleared so
            // later openings do not inherit it.
            if (Globals.IsOSMFileOK)
            {
                btnOK.Enabled = true;
                Globals.IsOSMFileOK = false;
            }

            // Applies the read-only and enabled states that belong to the restored input mode.
            if (FlowsheetData.isEDIStandAlone)
                updateUI_withInputType();
        }

        /// <summary>
        /// In EDI stand-alone, recovery and all scaling and osmotic results are hidden.
        /// Conductivity and density move up into the first two rows. Otherwise they keep their
        /// designer rows, which the form's scaling has already moved; design-unit points set here
        /// would put them below the group.
        /// </summary>
        private void UpdateUIforStandAlone()
        {
            if (FlowsheetData.isEDIStandAlone)
            {
                label20.Visible = false;
                txtRecovery.Visible = false;

                label4.Visible = false; label5.Visible = false; label6.Visible = false;
                label7.Visible = false; label8.Visible = false; label9.Visible = false;
                label10.Visible = false; label14.Visible = false; label19.Visible = false;
                lblBaSO4.Visible = false; lblCaF2.Visible = false; lblCaPO4.Visible = false;
                lblCaSO4.Visible = false; lblSiO2.Visible = false; lblSnDI.Visible = false;
                lblSrSO4.Visible = false; lblStruvite.Visible = false; lblLSI.Visible = false;
                lblPi.Visible = false; lblOPUnit.Visible = false;

                label23.Location = new System.Drawing.Point(7, 27);
                lblConductivity.Location = new System.Drawing.Point(176, 27);
                label28.Location = new System.Drawing.Point(235, 27);

                lblDensity.Location = new System.Drawing.Point(7, 52);
                lblFeedDensity.Location = new System.Drawing.Point(176, 52);
                label15.Location = new System.Drawing.Point(235,52);
            }
            else
            {
                label20.Visible = true;
                txtRecovery.Visible = true;

                label4.Visible = true; label5.Visible = true; label6.Visible = true;
                label7.Visible = true; label8.Visible = true; label9.Visible = true;
                label10.Visible = true; label14.Visible = true; label19.Visible = true;
                lblBaSO4.Visible = true; lblCaF2.Visible = true; lblCaPO4.Visible = true;
                lblCaSO4.Visible = true; lblSiO2.Visible = true; lblSnDI.Visible = true;
                lblSrSO4.Visible = true; lblStruvite.Visible = true; lblLSI.Visible = true;
                lblPi.Visible = true; lblOPUnit.Visible = true;
            }
        }

        /// <summary>
        /// Accepts only the digits 0 to 9 and '.'. Every other key, including backspace and '-', is
        /// swallowed. This is stricter than txtTotalAlkalinity_KeyPress, which uses the culture's
        /// decimal character.
        /// </summary>
        private void ValidateKeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shared by Cancel and Exit. The designer gives them DialogResult Cancel and Abort, and
        /// that result is what the caller sees when the form closes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the multiple-feed dialog. On OK it reloads parameters and composition from
        /// WinflowsData, balances, and enables OK. In every case it rebinds the ion-library list,
        /// with m_isStatus set so the rebind does not reload the grid.
        /// </summary>
        private void btnMultipleFeed_Click(object sender, EventArgs e)
        {
            m_isStatus = true;
            DialogResult mfresult = DialogResult.None;

            MultipleFeedForm multiFeedForm = new MultipleFeedForm(m_projNum);
            mfresult = multiFeedForm.ShowDialog(this);
            if (mfresult == DialogResult.OK)
            {
                // With no analysis row, alkalinity and TDS are zeroed and the caret goes to
                // alkalinity. Otherwise temperature, pH, alkalinity and TDS are copied from the
                // row, with temperature converted to display units.
                if (WinflowsData.WaterAnalysis.Rows.Count == 0)
                {
                    txtTotalAlkalinity.Text = "0.00";
                    txtTDS.Text = "0.00";
                    txtTotalAlkalinity.Select();
                }
                else
                {
                    txtTemp.Text = UnitHelper.ToExtTemp(Utilities.GetValue(WinflowsData.WaterAnalysis.Rows[0]["temperature"]), UnitHelper.TempUnit).ToString("0.00");
                    txtPh.Text = WinflowsData.WaterAnalysis.Rows[0]["ph"].ToString();
                    txtTotalAlkalinity.Text = WinflowsData.WaterAnalysis.Rows[0]["Alkalinity"].ToString();
                    txtTDS.Text = WinflowsData.WaterAnalysis.Rows[0]["TDS"].ToString();
                }

                LoadIonCompositionGrid(WinflowsData.WAComposition.Copy());

                Balance();
                btnOK.Enabled = true;
                btnBalance.Enabled = false;
                // Runs after Balance, which has already refreshed the saturation labels in its
                // finally block.
                CalcSaturation();
            }

            // The previous selection is read before DataSource is replaced, because rebinding
            // resets the selection.
            int oldSelectedValue;
            oldSelectedValue = Convert.ToInt32(cmbIonLibrary.SelectedValue.ToString());
            DataTable dtIonLibrary;
            dtIonLibrary = objWaterAn.FillIonLibraryCombo((int)WinflowsData.IonLibraryType.WaterAnalysis);
            cmbIonLibrary.DisplayMember = "Name";
            cmbIonLibrary.ValueMember = "IonLibraryId";
            cmbIonLibrary.DataSource = dtIonLibrary;
            if (mfresult == DialogResult.OK)
            {
                // After a successful multiple feed the library selection moves to value 0;
                // otherwise the earlier value is restored.
                cmbIonLibrary.SelectedValue = (int)Utilities.GetValue(0);
            }
            else
            {
                cmbIonLibrary.SelectedValue = (int)Utilities.GetValue(oldSelectedValue);
            }

            m_isStatus = false;
        }

        /// <summary>
        /// Checks the pH text against 0 to 14 inclusive. Outside that range, errorProvider1 marks
        /// txtPh, focus moves there, and false stops btnOK_Click. The temperature text is checked
        /// against 0 to 100 as typed, in display units.
        /// </summary>
        private bool ValidateWaterAnalysis()
        {
            if (Convert.ToSingle(txtPh.Text) > 14 || Convert.ToSingle(txtPh.Text) < 0)
            {
                errorProvider1.SetError(txtPh, "The pH value must be between 0-14");
                txtPh.Focus();
                return false;
            }
            else if (Convert.ToDouble(txtTemp.Text) > 100 || Convert.ToDouble(txtTemp.Text) < 0)
            {
                errorProvider1.SetError(txtTemp, "The temperature value must be between 0-100");
                txtTemp.Focus();
            }
            return true;
        }

        private void dgrdWater_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
        }

        /// <summary>
        /// Runs Balance on demand and shows any error. ApplicationException messages get a title in
        /// the current UI language.
        /// </summary>
        private void btnBalance_Click(object sender, EventArgs e)
        {
            try
            {
                Balance();
            }
            catch (ApplicationException ex)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show(ex.Message, "Water Analysis");
                else
                    MessageBox.Show(ex.Message, "水质分析");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Wired to SelectedValueChanged. The null check covers the moments while DataSource is
        /// being replaced. Any entry past the first disables OK, and a user change reloads the
        /// chosen library's composition and recalculates it.
        /// </summary>
        private void cmbIonLibrary_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbIonLibrary.SelectedValue == null)
                return;

            if (cmbIonLibrary.SelectedIndex > 0)
            {
                btnOK.Enabled = false;
            }

            if (!m_isStatus)
            {
                // A new library starts with TDS at zero and turbidity cleared, so txtTDS_Leave
                // will not rescale from an old TDS.
                txtTDS.Text = "0.00";
                txtTurbidity.Text = string.Empty;

                int ionLibraryId;
                ionLibraryId = Convert.ToInt32(cmbIonLibrary.SelectedValue.ToString());

                // The grid binds to the fetched table itself, without a copy.
                dtIonComposition = objWaterAn.FillIonComposition((WinflowsData.MST_SINGLE == 1), m_projNum, ionLibraryId);
                LoadIonCompositionGrid(dtIonComposition);

                // Each row is recomputed from column index 5 at the current temperature text
                // before the totals are summed.
                foreach (DataGridViewRow dr in dgrdWater.Rows)
                    Utilities.UpdateRowValues(dr.Index, 5, dgrdWater.DataSource as DataTable,txtTemp.Text);

                UpdateSum();
                CalcSaturation();
                // Library value 0 leaves the analysis unbalanced: OK off, Balance on.
                if (Convert.ToInt32(cmbIonLibrary.SelectedValue) == 0)
                {
                    btnOK.Enabled = false;
                    btnBalance.Enabled = true;
                }

                // Reapplies the input-mode cell locks, because rebinding recreated the grid cells.
                updateUI_withInputType();
            }
        }

        /// <summary>
        /// Binds a composition table and styles it. The table must have IonId, Ion, Polarity,
        /// Charge, Mass, mg/l, meq/l, "ppm as CaCO3" and molal columns. An empty table unbinds the
        /// grid instead.
        /// </summary>
        private void LoadIonCompositionGrid(DataTable dtComposition)
        {
            int i = 0;
            if (dtComposition.Rows.Count > 0)
            {
                dgrdWater.DataSource = dtComposition;
                dgrdWater.Columns[dtComposition.Columns["IonId"].ColumnName].Visible = false;
                dgrdWater.Columns["Ion"].ReadOnly = true;
                dgrdWater.Columns["Ion"].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
                dgrdWater.Columns["Ion"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgrdWater.Columns["Polarity"].Visible = false;
                dgrdWater.Columns["Charge"].Visible = false;
                dgrdWater.Columns["Mass"].Visible = false;
                dgrdWater.Columns["mg/l"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgrdWater.Columns["meq/l"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgrdWater.Columns["ppm as CaCO3"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgrdWater.Columns["molal"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgrdWater.Columns["molal"].Visible = false;
                dgrdWater.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgrdWater.Columns["mg/l"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgrdWater.Columns["meq/l"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgrdWater.Columns["ppm as CaCO3"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgrdWater.Columns["molal"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgrdWater.Columns["mg/l"].Width = 70;
                // Grid columns are looked up with the table's own spelling: Mono's lookup is
                // case-sensitive. Cell and DataRow lookups ("ppm as CACO3") ignore case.
                dgrdWater.Columns["meq/l"].Width = 72;
                dgrdWater.Columns["ppm as CaCO3"].Width = 72;
                dgrdWater.Columns["Ion"].Width = 150;

                if (Globals.cmbLanguage == "Chinese")
                {
                    Globals.AddChineseCol(dgrdWater, 9, 5);
                }
            }
            else
            {
                dtComposition = null;
                dgrdWater.DataSource = dtComposition;
            }
            string IonName = string.Empty;
            // Each row's name is taken from the text before " (" and uppercased. For example,
            // "Sodium (Na)" gives "SODIUM", because IndexOf("(") - 1 also drops the space.
            foreach (DataGridViewRow dgvr in dgrdWater.Rows)
            {
                if (dgvr.Cells["Ion"].Value.ToString().Contains("("))
                {
                    IonName = Convert.ToString(dgvr.Cells["Ion"].Value).Substring(0, Convert.ToString(dgvr.Cells["Ion"].Value).IndexOf("(") - 1).ToUpper();
                    i = Convert.ToInt32(dgvr.Cells["IonId"].Value);
                }
                else
                {
                    IonName = dgvr.Cells["Ion"].Value.ToString().ToUpper();
                    i = Convert.ToInt32(dgvr.Cells["IonId"].Value);
                }
                // The carbonate species are locked in all three value columns.
                // updateUI_withInputType may unlock them afterwards, depending on the input mode.
                if (i == HCO3IonId || i == CO2IonId || i == CO3IonId)
                {
                    dgvr.Cells["mg/l"].ReadOnly = true;
                    dgvr.Cells["mg/l"].Style.BackColor = System.Drawing.Color.AliceBlue;
                    dgvr.Cells["meq/l"].ReadOnly = true;
                    dgvr.Cells["meq/l"].Style.BackColor = System.Drawing.Color.AliceBlue;
                    dgvr.Cells["ppm as CACO3"].ReadOnly = true;
                    dgvr.Cells["ppm as CACO3"].Style.BackColor = System.Drawing.Color.AliceBlue;
                }
                // These ion ids keep mg/l editable but lock meq/l and ppm as CaCO3.
                if (i == 5 || i == 13 || i == 16 || i == 17 || i == 18 || i == 19)
                {
                    dgvr.Cells["meq/l"].ReadOnly = true;
                    dgvr.Cells["meq/l"].Style.BackColor = System.Drawing.Color.AliceBlue;
                    dgvr.Cells["ppm as CACO3"].ReadOnly = true;
                    dgvr.Cells["ppm as CACO3"].Style.BackColor = System.Drawing.Color.AliceBlue;
                }
                // Total rows are recognised by "TOTAL" in the uppercased name, or by either
                // Chinese label, and are styled as headers and made read-only.
                if (IonName.Contains("TOTAL") || IonName.Contains("共有阳离子 ") || IonName.Contains("总离子"))
                {
                    dgvr.DefaultCellStyle.BackColor = Color.SteelBlue;
                    dgvr.DefaultCellStyle.ForeColor = Color.White;
                    dgvr.DefaultCellStyle.Font = new Font(dgrdWater.Font, FontStyle.Bold);
                    dgvr.ReadOnly = true;
                }
            }
            // Display formats: mg/l and ppm with two decimals, meq/l with four. For example,
            // 12.3456789 meq/l shows as 12.3457.
            dgrdWater.Columns["mg/l"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgrdWater.Columns["mg/l"].DefaultCellStyle.Format = "0.00";
            dgrdWater.Columns["meq/l"].DefaultCellStyle.Format = "0.0000";
            dgrdWater.Columns["ppm as CaCO3"].DefaultCellStyle.Format = "0.00";
        }

        /// <summary>
        /// Validates, collects the parameters, pushes the RO pass temperatures into Globals, and
        /// hands everything to Utilities.SetFeedStreamData.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Positional list read by SetFeedStreamData, in this order: alkalinity, TDS, pH,
            // internal temperature, turbidity, SDI, fouling allowance, flux, recovery,
            // salt-passage increase, then three zeros at positions 10 to 12. Reordering the Add
            // calls changes what each value means to the receiver.
            ArrayList al = new ArrayList();
            float fat = 0, fto = 0, fbcarb = 0;
            float fflum = 0, fsio = 0, fpo = 0, fbor = 0;
            float fba = 0, fsr = 0, fmn = 0, firon = 0, fsd = 0;
            float fto1;

            if (ValidateWaterAnalysis())
            {
                fat = Utilities.GetValue(txtTotalAlkalinity.Text);
                al.Add(fat.ToString());
                fto = Utilities.GetValue(txtTDS.Text);
                al.Add(fto.ToString());
                fbcarb = Utilities.GetValue(txtPh.Text);
                al.Add(fbcarb.ToString());

                // The temperature in display units is stored in Globals.Temperature, FeedTemp and
                // RO1Temp before the list entry is converted to internal units below.
                fto1 = Utilities.GetValue(txtTemp.Text);
                Globals.Temperature = fto1;
                Globals.FeedTemp = fto1;
                Globals.RO1Temp = fto1;

                // In two-pass, three-pass and two-stage layouts, pass 2 takes its temperature from
                // ROData row 1, and pass 3 takes it from row 2. When ROData has rows, it must have
                // at least two, or three in three-pass layouts.
                if (FlowsheetData.isThreePass || FlowsheetData.isTwoPass
                    || FlowsheetData.isThreePassInter || FlowsheetData.isTwoStage)
                {
                    float fRO2Temp = 0;
                    float fRO3Temp = 0;
                    float temp_f1 = 0, temp_f2 = 0;
                    float temp_f3 = 0, temp_f4 = 0, temp_f5 = 0;

                    if (WinflowsData.ROData.Rows.Count > 0)
                    {
                        string diffFromString = string.Empty;
                        string sTemp = string.Empty;
                        // If row 1's Temperature is null, temp_f2 stays 0.
                        if (WinflowsData.ROData.Rows[1]["Temperature"] != System.DBNull.Value)
                            temp_f2 = Convert.ToSingle(WinflowsData.ROData.Rows[1]["Temperature"]);

                        // Converts the stored value to an external difference and rounds it
                        // through a two-decimal string, converts that back, and then turns the
                        // result into a display temperature for Globals.RO2Temp.
                        diffFromString = Globals.ToExtTempDiff(temp_f2).ToString("0.00");
                        temp_f1 = Globals.ToIntTempDiff(diffFromString, ref temp_f4);
                        fRO2Temp = Utilities.GetValue(WinflowsCalcDLL.Data.UnitHelper.ToExtTemp(temp_f1, WinflowsCalcDLL.Data.UnitHelper.TempUnit));
                        Globals.RO2Temp = fRO2Temp;

                        if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                        {
                            // If row 2's Temperature is null, temp_f2 still holds row 1's value,
                            // and pass 3 gets the same temperature as pass 2.
                            if (WinflowsData.ROData.Rows[2]["Temperature"] != System.DBNull.Value)
                                temp_f2 = Convert.ToSingle(WinflowsData.ROData.Rows[2]["Temperature"]);

                            sTemp = Globals.ToExtTempDiff(temp_f2).ToString("0.00");
                            temp_f3 = Globals.ToIntTempDiff(sTemp, ref temp_f5);
                            fRO3Temp = Utilities.GetValue(WinflowsCalcDLL.Data.UnitHelper.ToExtTemp(temp_f3, WinflowsCalcDLL.Data.UnitHelper.TempUnit));

                            Globals.RO3Temp = fRO3Temp;
                        }
                    }
                }

                // Zero is passed on unconverted; any other value is converted from display to
                // internal units before it enters the list.
                if (fto1 != 0)
                    fto1 = Utilities.GetValue(WinflowsCalcDLL.Data.UnitHelper.ToIntTemp(fto1, WinflowsCalcDLL.Data.UnitHelper.TempUnit));


                al.Add(fto1.ToString());


                fsio = Utilities.GetValue(txtTurbidity.Text);
                al.Add(fsio.ToString());
                fsd = Utilities.GetValue(txtSDI.Text);
                al.Add(fsd.ToString());
                fpo = Utilities.GetValue(txtFoulingAllowance.Text);
                al.Add(fpo.ToString());

                fflum = Utilities.GetValue(txtFlux.Text);
                al.Add(fflum.ToString());

                fbor = Utilities.GetValue(txtRecovery.Text);
                al.Add(fbor.ToString());
                fba = Utilities.GetValue(txtSaltPassage.Text);
                al.Add(fba.ToString());

                fsr = Utilities.GetValue(0);
                al.Add(fsr.ToString());
                fmn = Utilities.GetValue(0);
                al.Add(fmn.ToString());
                firon = Convert.ToInt32(Utilities.GetValue(0));
                al.Add(firon.ToString());


                // Carbonate base molalities in the order HCO3, CO2, CO3; Load may have replaced
                // them with the stored values.
                double[] pnmolal = new double[3];
                pnmolal[0] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((int)IonLibrary.HCO3)["BaseMolal"]);
                pnmolal[1] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((int)IonLibrary.CO2)["BaseMolal"]);
                pnmolal[2] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((int)IonLibrary.CO3)["BaseMolal"]);

                // On success the form closes with OK. On failure DialogResult is reset to None,
                // which cancels the close the button's designer DialogResult of OK would otherwise
                // cause.
                if (Utilities.SetFeedStreamData(al, Convert.ToInt32(cmbFeedSource.SelectedValue), dgrdWater.DataSource as DataTable, cmbInput.SelectedIndex, pnmolal))
                {
                    FlowsheetData.isFeedOK = true;
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.DialogResult = DialogResult.None;
                }
            }
        }

        /// <summary>
        /// After a confirmation in the current UI language, zeroes all four value columns in every
        /// row, the total rows included. TDS is set to 0, alkalinity and turbidity are emptied,
        /// saturation is recalculated, and both OK and Balance are disabled until the user edits
        /// again.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (Globals.cmbLanguage == "English")
            {
                if (MessageBox.Show("Do You want to Clear all values for the composition", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    foreach (DataGridViewRow dr in dgrdWater.Rows)
                    {
                        dr.Cells["mg/l"].Value = 0;
                        dr.Cells["meq/l"].Value = 0;
                        dr.Cells["ppm as CACO3"].Value = 0;
                        dr.Cells["molal"].Value = 0;
                    }

                    txtTDS.Text = "0.00";
                    txtTotalAlkalinity.Text = string.Empty;
                    txtTurbidity.Text = string.Empty;
                    CalcSaturation();
                    btnOK.Enabled = false;
                    btnBalance.Enabled = false;
                }
            }
            else
            {
                if (MessageBox.Show("是否要清除所有成分数值", "确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    foreach (DataGridViewRow dr in dgrdWater.Rows)
                    {
                        dr.Cells["mg/l"].Value = 0;
                        dr.Cells["meq/l"].Value = 0;
                        dr.Cells["ppm as CACO3"].Value = 0;
                        dr.Cells["molal"].Value = 0;
                    }

                    txtTDS.Text = "0.00";
                    txtTotalAlkalinity.Text = string.Empty;
                    txtTurbidity.Text = string.Empty;
                    CalcSaturation();
                    btnOK.Enabled = false;
                    btnBalance.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Exports the analysis as CSV. Fields are separated by ',' unless the current culture's
        /// decimal separator is a comma, in which case ';' is used (for example, 1,5;2,0). The
        /// layout follows the Argo flag.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            SaveFileDialog fdexport = new SaveFileDialog();
            fdexport.InitialDirectory = Application.StartupPath;
            fdexport.DefaultExt.Equals(".CSV");
            fdexport.Filter = ("Comma Seperated Values (CSV)| *.csv");
            char decSeparatr;
            char csvSeperatr;
            decSeparatr = Convert.ToChar(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            csvSeperatr = ',';
            if (decSeparatr == ',')
            {
                csvSeperatr = ';';
            }
            if (fdexport.ShowDialog() == DialogResult.OK)
            {

                StreamWriter w = null;

                if (FlowsheetData.isToArgoExport)
                {
                    try
                    {
                        w = new StreamWriter(File.Create(fdexport.FileName));
                        string l = "";
                        w.WriteLine("Feed Water Composition");
                        l = "Ion Name;mg/l Ion; mg/l CaCO3; meq/l";
                        w.WriteLine(l);
                        string sTemp;
                        string[] temps = new string[2];

                        // One line per ArgoIonNames entry, with values in the order mg/l, ppm as
                        // CaCO3, meq/l.
                        for (int i = 0; i < 18; i++)
                        {
                            WriterData(ref w, ArgoIonNames[i], csvSeperatr);
                        }

                        w.WriteLine("pH" + csvSeperatr + txtPh.Text);

                        // The unit tag is "deg F" for Fahrenheit and "deg C" otherwise; the Argo
                        // import reads this tag back to set the global unit.
                        sTemp = (UnitHelper.TempUnit == (short)WinflowsData.Temp_Unit.F) ? "deg F" : "deg C";
                        w.WriteLine("Temperature" + csvSeperatr + txtTemp.Text + csvSeperatr + sTemp);

                        w.WriteLine("TDS" + csvSeperatr + txtTDS.Text);
                        w.WriteLine("Rejection " + csvSeperatr);

                        // Each total row is written under the second word of its name, so "Total
                        // Cations" becomes "Cations", followed by ppm and meq/l.
                        foreach (DataGridViewRow dr in dgrdWater.Rows)
                        {
                            if (dr.Cells["Ion"].Value.ToString().ToUpper().Contains("TOTAL"))
                            {
                                temps = dr.Cells["Ion"].Value.ToString().Split(' ');
                                
                                w.WriteLine(temps[1] + csvSeperatr
                                    + dr.Cells["ppm as CaCO3"].Value.ToString() + csvSeperatr
                                    + dr.Cells["meq/l"].Value.ToString());
                            }
                        }
                        w.WriteLine("Alkalinity" + csvSeperatr + txtTotalAlkalinity.Text);

                        // Appends the multiple-feed tables when any exist.
                        WriteDataFromMultipleFeed(w, csvSeperatr);

                        w.Close();

                    }
                    catch (ApplicationException ex)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show(ex.Message, "Water Analysis");
                        else
                            MessageBox.Show(ex.Message, "水质分析");
                    }
                    catch (Exception ex)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show(ex.Message, "Water Analysis");
                        else
                            MessageBox.Show(ex.Message, "水质分析");
                    }
                }
                else
                {
                    try
                    {
                        w = new StreamWriter(File.Create(fdexport.FileName));
                        string l = "";
                        w.WriteLine("Feed Water Composition");
                        l = "Ion" + csvSeperatr + "mg / l" + csvSeperatr + "meq/l" + csvSeperatr + "PPM as CaCO3";
                        w.WriteLine(l);

                        // Normal layout: every row below the Alkalinity result id is written in
                        // grid order, except the NaCl row, as Ion, mg/l, meq/l, ppm.
                        foreach (DataGridViewRow dr in dgrdWater.Rows)
                        {
                            if (Convert.ToInt32(dr.Cells["IonID"].Value) == (int)WinflowsData.Ions.NaCl)
                            {

                            }
                            else if (Convert.ToInt32(dr.Cells["IonID"].Value) < (int)WinflowsData.Results.Alkalinity)
                                w.WriteLine(dr.Cells["Ion"].Value.ToString() + csvSeperatr
                                        + dr.Cells["mg/l"].Value.ToString() + csvSeperatr
                                        + dr.Cells["meq/l"].Value.ToString() + csvSeperatr
                                        + dr.Cells["ppm as CaCO3"].Value.ToString());
                        }

                        w.WriteLine("Alkalinity" + csvSeperatr + txtTotalAlkalinity.Text);

                        string sTemp;
                        sTemp = (UnitHelper.TempUnit == (short)WinflowsData.Temp_Unit.F) ? "deg F" : "deg C";
                        // The value is converted with ToIntTemp. The non-Argo import applies
                        // ToExtTemp when it reads this line back.
                        w.WriteLine("Temperature (" + sTemp + ")" + csvSeperatr
                            + UnitHelper.ToIntTemp(Utilities.GetValue(txtTemp.Text), UnitHelper.TempUnit).ToString("0.00"));

                        w.WriteLine("pH" + csvSeperatr + txtPh.Text);

                        WriteDataFromMultipleFeed(w, csvSeperatr);

                        w.Close();
                    }
                    catch (ApplicationException ex)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show(ex.Message, "Water Analysis");
                        else
                            MessageBox.Show(ex.Message, "水质分析");
                    }
                    catch (Exception ex)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show(ex.Message, "Water Analysis");
                        else
                            MessageBox.Show(ex.Message, "水质分析");
                    }
                }
            }
        }

        /// <summary>
        /// Appends the multiple-feed composition and its per-feed summary. Nothing is written when
        /// MFComposition is empty. dec_sep receives the CSV field separator, not a decimal mark.
        /// </summary>
        private void WriteDataFromMultipleFeed(StreamWriter writer, char dec_sep)
        {
            string l = "";
            DataTable dtMF = new DataTable();

            if (WinflowsData.MFComposition.Rows.Count > 0)
            {
                dtMF = WinflowsData.MFComposition.Copy();
            }
            else
            {
                return;
            }

            // Two blank lines separate this block from the single-feed section above.
            writer.WriteLine(l);
            writer.WriteLine(l);
            writer.WriteLine("Multiple Feed Water Composition");
            l = "Ion" + dec_sep + " mg / l_1" + dec_sep + "meq/l_1" + dec_sep + "PPM as CaCO3_1"
                    + dec_sep + dec_sep + "mg/l_2" + dec_sep + "meq/l_2" + dec_sep + "PPM as CaCO3_2"
                    + dec_sep + dec_sep + "mg/l_3" + dec_sep + "Meq/l_3" + dec_sep + "PPM as CaCO3_3"
                    + dec_sep + dec_sep + "mg/l_total" + dec_sep + "meq/l_total" + dec_sep
                    + "PPM as CaCO3_total";
            writer.WriteLine(l);

            // Same row filter as the single-feed export: NaCl skipped, and only ids below the
            // Alkalinity result. Each feed's three values are followed by an empty column before
            // the next feed.
            foreach (DataRow dr in dtMF.Rows)
            {
                if (Convert.ToInt32(dr["IonID"]) == (int)WinflowsData.Ions.NaCl)
                {

                }
                else if (Convert.ToInt32(dr["IonID"]) < (int)WinflowsData.Results.Alkalinity)
                {
                    writer.WriteLine(dr["Ion"].ToString() + dec_sep + dr["mg/l_1"].ToString() + dec_sep
                        + dr["meq/l_1"].ToString() + dec_sep + dr["ppm as CaCO3_1"].ToString()
                        + dec_sep + dec_sep + dr["mg/l_2"].ToString() + dec_sep
                        + dr["meq/l_2"].ToString() + dec_sep + dr["ppm as CaCO3_2"].ToString()
                        + dec_sep + dec_sep + dr["mg/l_3"].ToString() + dec_sep
                        + dr["meq/l_3"].ToString() + dec_sep + dr["ppm as CaCO3_3"].ToString()
                        + dec_sep + dec_sep + dr["mg/l_total"].ToString() + dec_sep
                        + dr["meq/l_total"].ToString() + dec_sep + dr["ppm as CaCO3_total"].ToString());
                }
            }

            // "0.0" is written for every summary value when no MultipleFeed row exists.
            string[] feed = { "0.0", "0.0", "0.0", "0.0" };
            string[] alk = { "0.0", "0.0", "0.0", "0.0" };
            string[] ph = { "0.0", "0.0", "0.0", "0.0" };
            string[] temp = { "0.0", "0.0", "0.0", "0.0" };
            if (WinflowsData.MultipleFeed.Rows.Count > 0)
            {
                feed[0] = string.Format("{0:0.00}", WinflowsData.MultipleFeed.Rows[0]["Feed1"]);
                feed[1] = string.Format("{0:0.00}", WinflowsData.MultipleFeed.Rows[0]["Feed2"]);
                feed[2] = string.Format("{0:0.00}", WinflowsData.MultipleFeed.Rows[0]["Feed3"]);
                feed[3] = string.Format("{0:0.00}", WinflowsData.MultipleFeed.Rows[0]["FeedTotal"]);

                alk[0] = string.Format("{0:0.00}", WinflowsData.MultipleFeed.Rows[0]["Alkalinity1"]);
                alk[1] = string.Format("{0:0.00}", WinflowsData.MultipleFeed.Rows[0]["Alkalinity2"]);
                alk[2] = string.Format("{0:0.00}", WinflowsData.MultipleFeed.Rows[0]["Alkalinity3"]);
                alk[3] = string.Format("{0:0.00}", WinflowsData.MultipleFeed.Rows[0]["AlkalinityTotal"]);

                ph[0] = string.Format("{0:0.00}", WinflowsData.MultipleFeed.Rows[0]["pH1"]);
                ph[1] = string.Format("{0:0.00}", WinflowsData.MultipleFeed.Rows[0]["pH2"]);
                ph[2] = string.Format("{0:0.00}", WinflowsData.MultipleFeed.Rows[0]["pH3"]);
                ph[3] = string.Format("{0:0.00}", WinflowsData.MultipleFeed.Rows[0]["pHTotal"]);

                // Stored temperatures are converted to display units before writing.
                temp[0] = UnitHelper.ToExtTemp(Utilities.GetValue(WinflowsData.MultipleFeed.Rows[0]["Temperature1"]), UnitHelper.TempUnit).ToString("0.00");
                temp[1] = UnitHelper.ToExtTemp(Utilities.GetValue(WinflowsData.MultipleFeed.Rows[0]["Temperature2"]), UnitHelper.TempUnit).ToString("0.00");
                temp[2] = UnitHelper.ToExtTemp(Utilities.GetValue(WinflowsData.MultipleFeed.Rows[0]["Temperature3"]), UnitHelper.TempUnit).ToString("0.00");
                temp[3] = UnitHelper.ToExtTemp(Utilities.GetValue(WinflowsData.MultipleFeed.Rows[0]["TemperatureTotal"]), UnitHelper.TempUnit).ToString("0.00");
            }

            writer.WriteLine(string.Empty);
            // Four separators between values put each feed's figure in the first column of its
            // group, under that feed's mg/l header. With ',' as separator, feed 1 lands in column
            // 1, feed 2 in column 5, feed 3 in column 9 and the total in column 13.
            writer.WriteLine("Feed(%), " + feed[0] + dec_sep + dec_sep + dec_sep + dec_sep + feed[1]
                + dec_sep + dec_sep + dec_sep + dec_sep + feed[2] + dec_sep + dec_sep + dec_sep
                + dec_sep + feed[3]);
            writer.WriteLine("Alkalinity," + alk[0] + dec_sep + dec_sep + dec_sep + dec_sep + alk[1]
                + dec_sep + dec_sep + dec_sep + dec_sep + alk[2] + dec_sep + dec_sep + dec_sep
                + dec_sep + alk[3]);
            writer.WriteLine("pH," + ph[0] + dec_sep + dec_sep + dec_sep + dec_sep + ph[1] + dec_sep
                + dec_sep + dec_sep + dec_sep + ph[2] + dec_sep + dec_sep + dec_sep + dec_sep
                + ph[3]);
            writer.WriteLine("Temperature (" + UnitHelper.GetUnitName((short)WinflowsUnit.Unit_Type.Temp, UnitHelper.TempUnit) + "), " + temp[0] + dec_sep
                + dec_sep + dec_sep + dec_sep + temp[1] + dec_sep + dec_sep + dec_sep + dec_sep
                + temp[2] + dec_sep + dec_sep + dec_sep + dec_sep + temp[3]);
        }

        /// <summary>
        /// Writes one Argo line for a named ion. Ortho-Phosphate, Sulphate and Iron (Fe 3+) are
        /// matched against the grid as Phosphate, Sulfate and Iron. Aluminium and Zinc are written
        /// as zeros, and only when the grid has rows. Other names match the first row whose Ion
        /// text begins with that word; if no row matches, no line is written.
        /// </summary>
        private void WriterData(ref StreamWriter writer, string IonName, char dec_sep)
        {
            string sTemp = IonName;
            if (IonName == "Ortho-Phosphate")
                sTemp = "Phosphate";
            else if (IonName == "Sulphate")
                sTemp = "Sulfate";
            else if (IonName == "Iron (Fe 3+)")
                sTemp = "Iron";
            foreach (DataGridViewRow dr in dgrdWater.Rows)
            {
                if (IonName == "Aluminium" || IonName == "Zinc")
                {
                    writer.WriteLine(IonName + dec_sep + "0.0" + dec_sep + "0.0" + dec_sep + "0.0");
                    break;
                }
                string[] str = dr.Cells["Ion"].Value.ToString().Split(' ');
                if (str[0] == sTemp)
                {
                    writer.WriteLine(IonName + dec_sep + dr.Cells["mg/l"].Value.ToString() + dec_sep
                        + dr.Cells["ppm as CACO3"].Value.ToString() + dec_sep
                        + dr.Cells["meq/l"].Value.ToString());
                    break;
                }
            }
        }

        /// <summary>
        /// After a cell edit, rejects negative values in columns 5 to 7, then recomputes the row,
        /// totals and saturation. Text that does not parse leaves temp at 0, so it passes the sign
        /// check.
        /// </summary>
        private void dgrdWater_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            float temp;
            bool isValid = float.TryParse(
            dgrdWater[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out temp);
            if (e.ColumnIndex == 5 || e.ColumnIndex == 6 || e.ColumnIndex == 7)
            {
                if (temp < 0)
                {
                    // The cell is reset to "0.00" and the method returns before any recalculation.
                    MessageBox.Show("Feed Composition must be a positive number.",
                        "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0.00";
                    return;
                }
            }

            // Recalculation runs only when the counter steps from 0 to 1. The column index tells
            // UpdateRowValues which unit changed, and Balance is enabled because the composition
            // has moved.
            CountEditEventGrid++;
            if (CountEditEventGrid == 1)
            {
                Utilities.UpdateRowValues(e.RowIndex, e.ColumnIndex, dgrdWater.DataSource as DataTable,txtTemp.Text);

                UpdateSum();
                CalcSaturation();
                CountEditEventGrid = 0;
                btnBalance.Enabled = true;
            }
            CountEditEventGrid = 0;
        }

        /// <summary>
        /// Sums the non-total rows into the Total Cations and Total Anions rows, then enables the
        /// correcting buttons from the imbalance.
        /// </summary>
        private void UpdateSum()
        {
            float fpCAT = 0;
            float fmCAT = 0;
            float fppmCAT = 0;
            float fpAN = 0;
            float fmAN = 0;
            float fppmAN = 0;

            float nacl_meq = 0, nacl_ppm = 0, clmeq = 0, clppm = 0;

            foreach (DataRow dr in (dgrdWater.DataSource as DataTable).Rows)
            {
                // Skips rows whose Ion contains "Total" in that exact case.
                if (dr["Ion"].ToString().Contains("Total"))
                {
                    continue;
                }

                // A positive charge counts as a cation. Zero or negative counts as an anion,
                // except CO2, which is left out of both sums.
                if (Utilities.GetValue(dr["Charge"]) > 0)
                {
                    fpCAT = fpCAT + Utilities.GetValue(dr["mg/l"]);
                    fmCAT = fmCAT + Utilities.GetValue(dr["meq/l"]);
                    fppmCAT = fppmCAT + Utilities.GetValue(dr["ppm as CACO3"]);
                }
                else
                {
                    if (Utilities.GetValue(dr["IonID"]) == CO2IonId)
                    {
                        continue;
                    }

                    fpAN = fpAN + Utilities.GetValue(dr["mg/l"]);
                    fmAN = fmAN + Utilities.GetValue(dr["meq/l"]);
                    fppmAN = fppmAN + Utilities.GetValue(dr["ppm as CACO3"]);
                }
            }

            // The sodium or chloride the balance adds (Utilities.UpdateIonMeqAndCaCO3Values) is
            // written into the grid's own Na and Cl rows, so the grid sums above already hold it;
            // adding the IonLibraryMolal Na/Cl species on top would count them twice.

            (dgrdWater.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0]["mg/l"] = fpCAT.ToString("0.00");
            (dgrdWater.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0]["meq/l"] = Math.Round(fmCAT, 4);
            (dgrdWater.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0]["ppm as CACO3"] = Math.Round(fppmCAT, 2);

            (dgrdWater.DataSource as DataTable).Select("Ion like 'Total anions*'")[0]["mg/l"] = fpAN.ToString("0.00");
            (dgrdWater.DataSource as DataTable).Select("Ion like 'Total anions*'")[0]["meq/l"] = Math.Round(fmAN, 4);
            (dgrdWater.DataSource as DataTable).Select("Ion like 'Total anions*'")[0]["ppm as CACO3"] = Math.Round(fppmAN, 2);

            // More cation meq/l than anion means chloride is short, so Add Chloride is enabled.
            // More anion means Add Sodium. For example, cations 10.1234 and anions 9.8765 enable
            // Add Chloride. Equal values at four decimals disable both buttons.
            if (Math.Round(fmAN, 4) < Math.Round(fmCAT, 4))
            {
                btnAddCl.Enabled = true;
                btnAddNa.Enabled = false;
            }
            else if (Math.Round(fmCAT, 4) < Math.Round(fmAN, 4))
            {
                btnAddNa.Enabled = true;
                btnAddCl.Enabled = false;
            }
            else
                btnAddNa.Enabled = btnAddCl.Enabled = false;

            // While either add button is enabled, Balance stays available. With both disabled and
            // positive cations, OK becomes available and Balance is turned off.
            if (btnAddCl.Enabled || btnAddNa.Enabled)
            {
                btnBalance.Enabled = true;
            }
            else if (btnAddCl.Enabled == false && btnAddNa.Enabled == false)
            {
                if (Utilities.GetValue((dgrdWater.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0]["meq/l"]) > 0)
                {
                    btnOK.Enabled = true;
                    btnBalance.Enabled = false;
                }
            }
        }

        /// <summary>
        /// On leaving the temperature box, a changed value marks the analysis unbalanced and is
        /// range-checked in internal units. The range is open at both ends, so 0 and 100 are
        /// rejected and 99.9 is accepted. The message shows the bounds in display units. An invalid
        /// value is replaced by 25 converted for display, and focus returns to the box.
        /// </summary>
        private void txtTemp_Leave(object sender, EventArgs e)
        {
            double l = 0, m = 100;
            try
            {
                tempNew = Utilities.GetValue(txtTemp.Text);
                if (tempOld != tempNew)
                {
                    btnBalance.Enabled = true;
                    btnOK.Enabled = false;

                    string unit = UnitHelper.GetUnitName((short)WinflowsUnit.Unit_Type.Temp, UnitHelper.TempUnit);

                    double dinttemp = UnitHelper.ToIntTemp(Utilities.GetValue(txtTemp.Text), UnitHelper.TempUnit);
                    if (dinttemp <= l || dinttemp >= m)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("Temperature must be in the range " +
                                UnitHelper.ToExtTemp(l, UnitHelper.TempUnit).ToString() + unit + " - " + UnitHelper.ToExtTemp(m, UnitHelper.TempUnit).ToString() + unit + ".",
                                "Range Validation");
                        else
                            MessageBox.Show("温度必须在范围内 " +
                                UnitHelper.ToExtTemp(l, UnitHelper.TempUnit).ToString() + unit + " - " + UnitHelper.ToExtTemp(m, UnitHelper.TempUnit).ToString() + unit + ".",
                                "范围验证");
                        txtTemp.Text = UnitHelper.ToExtTemp(25, UnitHelper.TempUnit).ToString();
                        txtTemp.Focus();
                    }
                }
            }
            catch (ApplicationException ex)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show(ex.Message, "Water Analysis");
                else
                    MessageBox.Show(ex.Message, "水质分析");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows "Number Expected" and cancels the commit when the edited text does not parse as a
        /// number, so the editor stays open.
        /// </summary>
        private void dgrdWater_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            float temp;
            bool isValid = float.TryParse(dgrdWater[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out temp);
            if (!isValid)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Number Expected.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else
                    MessageBox.Show("期望数.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Adds sodium to close an anion surplus. The first two rows matching "Total*", in table
        /// order, supply the meq/l values that go to Utilities.AddNa.
        /// </summary>
        private void btnAddNa_Click(object sender, EventArgs e)
        {
            float fpCAT;
            float fmCAT;
            double currTDS;

            fpCAT = fmCAT = 0;

            // When one or more total rows exist, at least two must be there, since both rws[0] and
            // rws[1] are read.
            DataRow[] rws = (dgrdWater.DataSource as DataTable).Select("Ion like 'Total*'");

            if (rws.Length != 0)
            {
                fmCAT = Convert.ToSingle(rws[0]["meq/l"]);
                fpCAT = Convert.ToSingle(rws[1]["meq/l"]);
            }

            for (int i = 0; i < dgrdWater.RowCount; i++)
            {
                // The sodium row is found by its exact text, "Sodium (Na)" or "Sodium (Na+)". The
                // new meq/l is written into that row, which is recomputed with column index 6 as
                // the changed column.
                if (dgrdWater.Rows[i].Cells["Ion"].EditedFormattedValue.ToString().Equals("Sodium (Na)")
                    || dgrdWater.Rows[i].Cells["Ion"].EditedFormattedValue.ToString().Equals("Sodium (Na+)"))
                {

                    dgrdWater.Rows[i].Cells["meq/l"].Value = Utilities.AddNa(Utilities.GetValue(dgrdWater.Rows[i].Cells["meq/l"].Value), fpCAT, fmCAT);
                    Utilities.UpdateRowValues(i, 6, dgrdWater.DataSource as DataTable,txtTemp.Text);

                    UpdateSum();
                    break;
                }
            }
            // Runs even when no sodium row matched. Its finally block sets TDS from
            // CalcMolalForIons, and the line below then replaces that with Utilities.CalculateTDS
            // over the grid.
            Balance();
            currTDS = Utilities.CalculateTDS(dgrdWater.DataSource as DataTable, (int)WinflowsData.WaterAnalysisIngredientFields.TDS_PPM);
            txtTDS.Text = currTDS.ToString("0.00");
        }

        /// <summary>
        /// Adds chloride to close a cation surplus. It mirrors btnAddNa_Click, but passes the two
        /// total meq/l values to Utilities.AddCl in the opposite order and matches "Chloride (Cl)"
        /// or "Chloride (Cl-)".
        /// </summary>
        private void btnAddCl_Click(object sender, EventArgs e)
        {
            float fpCAT;
            float fmCAT;
            double currTDS;

            fpCAT = fmCAT = 0;

            DataRow[] rws = (dgrdWater.DataSource as DataTable).Select("Ion like 'Total*'");

            if (rws.Length != 0)
            {
                fmCAT = Convert.ToSingle(rws[0]["meq/l"]);
                fpCAT = Convert.ToSingle(rws[1]["meq/l"]);
            }

            for (int i = 0; i < dgrdWater.RowCount; i++)
            {
                if (dgrdWater.Rows[i].Cells["Ion"].EditedFormattedValue.ToString().Equals("Chloride (Cl)")
                    || dgrdWater.Rows[i].Cells["Ion"].EditedFormattedValue.ToString().Equals("Chloride (Cl-)"))
                {
                    dgrdWater.Rows[i].Cells["meq/l"].Value = Utilities.AddCl(Utilities.GetValue(dgrdWater.Rows[i].Cells["meq/l"].Value), fmCAT, fpCAT);
                    Utilities.UpdateRowValues(i, 6, dgrdWater.DataSource as DataTable, txtTemp.Text);
                    
                    UpdateSum();
                    break;
                }
            }
            Balance();
            currTDS = Utilities.CalculateTDS(dgrdWater.DataSource as DataTable, (int)WinflowsData.WaterAnalysisIngredientFields.TDS_PPM);
            txtTDS.Text = currTDS.ToString("0.00");
        }

        /// <summary>
        /// Calls Utilities.CalculateSaturation on the grid at the internal temperature, pH and
        /// recovery, and spreads the 13 results over the labels. The indices are 0 BaSO4, 1 CaF2, 2
        /// SiO2, 3 SrSO4, 4 LSI, 5 CaSO4, 6 CaPO4, 7 Struvite, 8 CCPP, 9 osmotic pressure, 10
        /// conductivity, 11 Stiff-Davis and 12 density.
        /// </summary>
        private void CalcSaturation()
        {
            float fTemp, fpH;
            ArrayList al = new ArrayList();
            fTemp = Utilities.GetValue(txtTemp.Text);
            fTemp = Utilities.GetValue(UnitHelper.ToIntTemp(fTemp, UnitHelper.TempUnit));

            fpH = Utilities.GetValue(txtPh.Text);
            // Convert.ToInt16 rounds half to even, so recovery 75.5 becomes 76 and 74.5 becomes
            // 74.
            int R = Convert.ToInt16(Utilities.GetValue(txtRecovery.Text));

            al = Utilities.CalculateSaturation(dgrdWater.DataSource as DataTable, fTemp, fpH, R, 0);

            // A NaN result, detected by comparing string forms, shows as "0.00 %". Any percentage
            // above 100 makes the value and its caption bold; for example, "123.4 %" parses to
            // 123.4 once the percent sign is removed.
            lblBaSO4.Text = al[0].ToString() == float.NaN.ToString() ? "0.00 %" : al[0].ToString();
            string saturationText = lblBaSO4.Text.Replace("%", string.Empty);
            if (Utilities.GetValue(saturationText) > 100)
            {
                lblBaSO4.Font = label7.Font = new Font(lblBaSO4.Font, FontStyle.Bold);
            }
            else
            {
                lblBaSO4.Font = label7.Font = new Font(lblBaSO4.Font, FontStyle.Regular);
            }

            lblCaF2.Text = al[1].ToString() == float.NaN.ToString() ? "0.00 %" : al[1].ToString();
            saturationText = lblCaF2.Text.Replace("%", string.Empty);
            if (Utilities.GetValue(saturationText) > 100)
            {
                lblCaF2.Font = label9.Font = new Font(lblCaF2.Font, FontStyle.Bold);
            }
            else
            {
                lblCaF2.Font = label9.Font = new Font(lblCaF2.Font, FontStyle.Regular);
            }

            lblSiO2.Text = al[2].ToString() == float.NaN.ToString() ? "0.00 %" : al[2].ToString();
            saturationText = lblSiO2.Text.Replace("%", string.Empty);
            if (Utilities.GetValue(saturationText) > 100)
            {
                lblSiO2.Font = label6.Font = new Font(lblSiO2.Font, FontStyle.Bold);
            }
            else
            {
                lblSiO2.Font = label6.Font = new Font(lblSiO2.Font, FontStyle.Regular);
            }

            lblSrSO4.Text = al[3].ToString() == float.NaN.ToString() ? "0.00 %" : al[3].ToString();
            saturationText = lblSrSO4.Text.Replace("%", string.Empty);
            if (Utilities.GetValue(saturationText) > 100)
            {
                lblSrSO4.Font = label5.Font = new Font(lblSrSO4.Font, FontStyle.Bold);
            }
            else
            {
                lblSrSO4.Font = label5.Font = new Font(lblSrSO4.Font, FontStyle.Regular);
            }

            lblLSI.Text = al[4].ToString() == float.NaN.ToString() ? "0.00" : al[4].ToString();
            // Published for other forms; the text must parse as a float.
            Globals.f_LSI = Convert.ToSingle(lblLSI.Text);

            lblCaSO4.Text = al[5].ToString() == float.NaN.ToString() ? "0.00 %" : al[5].ToString();
            saturationText = lblCaSO4.Text.Replace("%", string.Empty);
            if (Utilities.GetValue(saturationText) > 100)
            {
                lblCaSO4.Font = label8.Font = new Font(lblCaSO4.Font, FontStyle.Bold);
            }
            else
            {
                lblCaSO4.Font = label8.Font = new Font(lblCaSO4.Font, FontStyle.Regular);
            }

            lblCaPO4.Text = al[6].ToString() == float.NaN.ToString() ? "0.00 %" : al[6].ToString();
            saturationText = lblCaPO4.Text.Replace("%", string.Empty);
            if (Utilities.GetValue(saturationText) > 100)
            {
                lblCaPO4.Font = label26.Font = new Font(lblCaPO4.Font, FontStyle.Bold);
            }
            else
            {
                lblCaPO4.Font = label26.Font = new Font(lblCaPO4.Font, FontStyle.Regular);
            }

            lblStruvite.Text = al[7].ToString() == float.NaN.ToString() ? "0.00 %" : al[7].ToString();
            saturationText = lblStruvite.Text.Replace("%", string.Empty);
            if (Utilities.GetValue(saturationText) > 100)
            {
                lblStruvite.Font = label19.Font = new Font(lblStruvite.Font, FontStyle.Bold);
            }
            else
            {
                lblStruvite.Font = label19.Font = new Font(lblStruvite.Font, FontStyle.Regular);
            }

            lblCCPP.Text = al[8].ToString() == float.NaN.ToString() ? "0.00" : al[8].ToString();
            // Osmotic pressure is reformatted to two decimals; the other unitless results are
            // shown as returned.
            lblPi.Text = al[9].ToString() == float.NaN.ToString() ? "0.00" : Utilities.GetValue(al[9]).ToString("0.00");
                
            lblConductivity.Text = al[10].ToString() == float.NaN.ToString() ? "0.00" : al[10].ToString();
            
            lblSnDI.Text = al[11].ToString() == float.NaN.ToString() ? "0.00" : al[11].ToString();
            // Globals.f_SDI receives the Stiff-Davis result, not the SDI typed in txtSDI.
            Globals.f_SDI = Convert.ToSingle(lblSnDI.Text);
            
            lblFeedDensity.Text = al[12].ToString() == float.NaN.ToString() ? "0.00" : al[12].ToString();
        }

        private void btnGuideline_Click(object sender, EventArgs e)
        {
            DesignGuidelines form = new DesignGuidelines();            
            form.ShowDialog();
        }

        /// <summary>
        /// Paints the whole form with a vertical gradient from AliceBlue at the top to
        /// LightSteelBlue at the bottom.
        /// </summary>
        private void Form_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Drawing2D.LinearGradientBrush b = new System.Drawing.Drawing2D.
            LinearGradientBrush(
               new Rectangle(0, 0, this.Width, this.Height),
               System.Drawing.Color.AliceBlue,
               System.Drawing.Color.LightSteelBlue,
               System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(b, 0, 0, this.Width, this.Height);
        }

        /// <summary>
        /// Sets the flux tooltip text in the current language on focus and shows the tooltip at
        /// once.
        /// </summary>
        private void txtFlux_Enter(object sender, EventArgs e)
        {
            if (Globals.cmbLanguage == "English")
                ttFlux.SetToolTip(txtFlux, "It is a flux  decline  coefficient which will be applied to\nall banks and supersedes the flux decline coefficients \nwhich are stored in the membrane data file. \nIf entered value is 0.0  then the program will use the \ncoefficients from membrane data file.");
            else
                ttFlux.SetToolTip(txtFlux, "通量下降系数适用于所有段，贮存于膜数据文件中。当输入值是零，程序将采用膜数据文件中的通量系数。");
            ttFlux.Show("GFD", this);
        }

        /// <summary>
        /// Sets the shared tooltip's title from the control that raised it, compared by Name. The
        /// salt-passage label and box share one title, and the flux box has its own.
        /// </summary>
        private void ttFlux_Popup(object sender, PopupEventArgs e)
        {
            if (Globals.cmbLanguage == "English")
            {
                if (e.AssociatedControl.Name == lblSPI.Name || e.AssociatedControl.Name == txtSaltPassage.Name)
                    ttFlux.ToolTipTitle = "Salt Passage Increase";
                else if (e.AssociatedControl.Name == txtFlux.Name)
                    ttFlux.ToolTipTitle = "Global Flux Decline Scope";
            }
            else
            {
                if (e.AssociatedControl.Name == lblSPI.Name || e.AssociatedControl.Name == txtSaltPassage.Name)
                    ttFlux.ToolTipTitle = "透盐率增加";
                else if (e.AssociatedControl.Name == txtFlux.Name)
                    ttFlux.ToolTipTitle = "全球通量下降范围";
            }  
        }

        /// <summary>
        /// Imports a CSV composition, using the same separator rule as the export, then recomputes
        /// every row and balances. The layout follows the Argo flag.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            string file = string.Empty;
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.InitialDirectory = Application.StartupPath;
            openFile.Filter = "CSV File (*.CSV) | *.CSV";
            openFile.Multiselect = false;
            char decSeparatr;
            char csvSeperatr;
            decSeparatr = Convert.ToChar(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            csvSeperatr = ',';

            if (decSeparatr == ',')
            {
                csvSeperatr = ';';
            }

            if (openFile.ShowDialog() == DialogResult.OK)
            {
                file = openFile.FileName;
                string s;
                string[] t = new string[4];
                StreamReader sr = null;

                if (FlowsheetData.isToArgoExport)
                {
                    try
                    {
                        sr = new StreamReader(File.Open(file, FileMode.Open));

                        // The first two header lines are read and discarded.
                        s = sr.ReadLine();

                        s = sr.ReadLine();

                        // Reads the 18 ion lines, one ReadData call each, in file order.
                        for (int i = 0; i < 18; i++)
                        {
                            ReadData(ref sr, csvSeperatr);
                        }

                        s = sr.ReadLine();
                        t = s.Split(csvSeperatr);
                        txtPh.Text = t[1];

                        s = sr.ReadLine();
                        t = s.Split(csvSeperatr);
                        // The file's unit tag sets the global UnitHelper.TempUnit, which affects
                        // unit conversions everywhere. Only an exact "deg F" selects Fahrenheit;
                        // anything else selects Celsius.
                        if (t[2] == "deg F")
                        {
                            UnitHelper.TempUnit = (short)WinflowsData.Temp_Unit.F;
                            lblTemperature.Text = "Temperature (F)";
                        }
                        else
                        {
                            UnitHelper.TempUnit = (short)WinflowsData.Temp_Unit.C;
                            lblTemperature.Text = "Temperature (C)";
                        }
                        txtTemp.Text = t[1];



                        sr.Close();
                        // Recomputes each row from column index 5 at the imported temperature
                        // before balancing.
                        foreach (DataGridViewRow dr in dgrdWater.Rows)
                            Utilities.UpdateRowValues(dr.Index, 5, dgrdWater.DataSource as DataTable,txtTemp.Text);

                        Balance();


                    }
                    catch (ApplicationException ex)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show(ex.Message, "Water Analysis");
                        else
                            MessageBox.Show(ex.Message, "水质分析");
                    }
                    catch (Exception ex)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show(ex.Message, "Water Analysis");
                        else
                            MessageBox.Show(ex.Message, "水质分析");
                    }
                }
                else
                {
                    {
                        try
                        {
                            sr = new StreamReader(File.Open(file, FileMode.Open));

                            s = sr.ReadLine();

                            s = sr.ReadLine();

                            for (int i = 0; i < 21; i++)
                            {
                                s = sr.ReadLine();
                                string[] tSTemp = s.Split(csvSeperatr);

                                if (i < 9)
                                    dgrdWater.Rows[i].Cells["mg/l"].Value = Convert.ToDouble(tSTemp[1]);
                                else if (i < 18 && i > 8)
                                    dgrdWater.Rows[i + 1].Cells["mg/l"].Value = Convert.ToDouble(tSTemp[1]);
                                else if (i == 18)
                                    txtTotalAlkalinity.Text = tSTemp[1].ToString();
                                else if (i == 19)
                                    txtTemp.Text = UnitHelper.ToExtTemp(Convert.ToDouble(tSTemp[1]), UnitHelper.TempUnit).ToString();
                                else if (i == 20)
                                    txtPh.Text = tSTemp[1].ToString();
                            }

                            sr.Close();
                            foreach (DataGridViewRow dr in dgrdWater.Rows)
                            Utilities.UpdateRowValues(dr.Index, 5, dgrdWater.DataSource as DataTable,txtTemp.Text);

                            Balance();
                        }
                        catch (ApplicationException ex)
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show(ex.Message, "Water Analysis");
                            else
                                MessageBox.Show(ex.Message, "水质分析");
                        }
                        catch (Exception ex)
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show(ex.Message, "Water Analysis");
                            else
                                MessageBox.Show(ex.Message, "水质分析");
                        }
                    }
                }

                // After Balance, an enabled add button means the import is still unbalanced. OK
                // and Balance are both disabled so the user must add sodium or chloride first.
                if (btnAddCl.Enabled || btnAddNa.Enabled)
                {
                    btnOK.Enabled = false;
                    btnBalance.Enabled = false;
                }
            }
        }

        private void ReadData(ref StreamReader reader, char dec_sep)
        {

            int i = 0;
            string sTemp = string.Empty;
            string[] IonValue = new string[5];
            string s = reader.ReadLine();
            IonValue = s.Split(dec_sep);

            if (IonValue[0] == "Ortho-Phosphate")
                sTemp = "Phosphate";
            else if (IonValue[0] == "Sulphate")
                sTemp = "Sulfate";
            else if (IonValue[0] == "Iron (Fe 3+)")
                sTemp = "Iron";
            else
                sTemp = IonValue[0];

            foreach (DataGridViewRow dr in dgrdWater.Rows)
            {
                if (IonValue[0] == "Aluminium" || IonValue[0] == "Zinc")
                {
                    break;
                }

                string[] str = dr.Cells["Ion"].Value.ToString().Split(' ');
                if (str[0] == sTemp)
                {
                    dgrdWater.Rows[i].Cells["mg/l"].Value = Convert.ToDouble(IonValue[1]);
                    break;
                }
                // i tracks the position of the row the foreach is on, so the match is written back
                // to that same row.
                i++;
            }
        }

        /// <summary>
        /// On leaving the alkalinity box, a changed value marks the analysis unbalanced. If the pH
        /// is 4.5 or lower, alkalinity is forced to "0" with a message; a pH of 4.51 keeps the
        /// entry.
        /// </summary>
        private void txtTotalAlkalinity_Leave(object sender, EventArgs e)
        {
            try
            {
                alkNew = Utilities.GetValue(txtTotalAlkalinity.Text);
                if (alkOld != alkNew)
                {
                    btnBalance.Enabled = true;
                    btnOK.Enabled = false;
                    
                    if (Utilities.GetValue(txtPh.Text) <= 4.5)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("Alkalinity is 0 when pH is below or equal to 4.5",
                                "Range Validation");
                        else
                            MessageBox.Show("pH≤4.5时碱度为0",
                                "范围验证");
                        txtTotalAlkalinity.Text = "0";
                        txtTotalAlkalinity.Focus();
                        return;
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Picks the molality calculation for the input mode. Outside EDI stand-alone, the
        /// alkalinity and pH variant is always used. Its out values fill tds and guessDensity.
        /// </summary>
        private void CalcMolalForIons()
        {
            double density = 0;
            double totalUncond = 0;
            double pH = 0;
            double Alk = 0;
            // Reset first, so if the calculation throws, Balance's finally writes "0.00" rather
            // than an older total.
            tds = 0;

            try
            {
                if (!FlowsheetData.isEDIStandAlone ||
                    cmbInput.SelectedIndex == Convert.ToInt32(Globals.inputFeed_type.AlkTotal))
                {
                    Utilities.CalculateMolalForIons((DataTable)dgrdWater.DataSource,
                    (float)UnitHelper.ToIntTemp(Utilities.GetValue(txtTemp.Text), UnitHelper.TempUnit),
                    Utilities.GetValue(txtPh.Text),
                    Convert.ToDouble(Utilities.GetValue(txtTotalAlkalinity.Text)), m_isBalanced, 5, out density,
                    out totalUncond, out Alk, out tds);
                }
                else if (cmbInput.SelectedIndex == Convert.ToInt32(Globals.inputFeed_type.CO2HCO3))
                {
                    // With CO2 and bicarbonate known, pH and alkalinity come out of the
                    // calculation and are written back into their boxes, which this mode disables.
                    Utilities.CalculateMolalForIons_CO2_HCO3_known((DataTable)dgrdWater.DataSource,
                        (float)UnitHelper.ToIntTemp(Utilities.GetValue(txtTemp.Text), UnitHelper.TempUnit),
                        m_isBalanced, 5, out density,
                        out totalUncond, out Alk, out tds, out pH);

                    txtTotalAlkalinity.Text = Math.Round(Globals.Alkanity_from_HCO3,2).ToString("0.00");
                    txtPh.Text = Math.Round(pH,2).ToString("0.00");
                }
                else if (cmbInput.SelectedIndex == Convert.ToInt32(Globals.inputFeed_type.HCO3pH))
                {
                    // With bicarbonate and pH known, only alkalinity is derived and written back.
                    Utilities.CalculateMolalForIons_HCO3_pH_known((DataTable)dgrdWater.DataSource,
                        (float)UnitHelper.ToIntTemp(Utilities.GetValue(txtTemp.Text), UnitHelper.TempUnit),
                        Utilities.GetValue(txtPh.Text), m_isBalanced, 5, out density,
                        out totalUncond, out Alk, out tds);

                    txtTotalAlkalinity.Text = Math.Round(Globals.Alkanity_from_HCO3, 2).ToString("0.00");
                }

                // Sums are refreshed here only during a grid-edit recalculation; Balance calls
                // UpdateSum itself afterwards.
                if(CountEditEventGrid == 1)
                    UpdateSum();
                guessDensity = density;
            }
            catch (ApplicationException a)
            {
                throw a;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Recomputes molalities, zeroes any carbonate species that came out negative, sums, and
        /// pushes the stream data. The finally block refreshes TDS and saturation on every exit,
        /// including the early return and exceptions.
        /// </summary>
        private void Balance()
        {
            int i = 0;
            try
            {
                // Index 1 is the "CO2 and Bicarbonate" input, which needs both HCO3 (id 20) and
                // CO2 (id 21) above zero. Returning here still runs the finally block, which
                // writes the current tds field.
                if (cmbInput.SelectedIndex == 1)
                {
                    if (Convert.ToDouble((dgrdWater.DataSource as DataTable).Select("IonID = 20")[0]["mg/l"]) <= 0
                    || Convert.ToDouble((dgrdWater.DataSource as DataTable).Select("IonID = 21")[0]["mg/l"]) <= 0)
                    {
                        string msg = string.Empty;
                        if (Globals.cmbLanguage == "English")
                            msg = "Input HCO3 or CO2 cannot be 0.";
                        else
                            msg = "输入 HCO3 或 CO2 不能为 0。";
                        MessageBox.Show(msg, "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                CalcMolalForIons();

                // A negative HCO3, CO2 or CO3 result is cleared in all four value columns. i
                // records that at least one was negative, and a single warning follows.
                if (Convert.ToDouble((dgrdWater.DataSource as DataTable).Select("IonID = 20")[0]["mg/l"]) < 0)
                {
                    (dgrdWater.DataSource as DataTable).Select("IonID = 20")[0]["mg/l"] = 0;
                    (dgrdWater.DataSource as DataTable).Select("IonID = 20")[0]["meq/l"] = 0;
                    (dgrdWater.DataSource as DataTable).Select("IonID = 20")[0]["ppm as CACO3"] = 0;
                    (dgrdWater.DataSource as DataTable).Select("IonID = 20")[0]["molal"] = 0;
                    i = 1;
                }
                if (Convert.ToDouble((dgrdWater.DataSource as DataTable).Select("IonID = 21")[0]["mg/l"]) < 0)
                {
                    (dgrdWater.DataSource as DataTable).Select("IonID = 21")[0]["mg/l"] = 0;
                    (dgrdWater.DataSource as DataTable).Select("IonID = 21")[0]["meq/l"] = 0;
                    (dgrdWater.DataSource as DataTable).Select("IonID = 21")[0]["ppm as CACO3"] = 0;
                    (dgrdWater.DataSource as DataTable).Select("IonID = 21")[0]["molal"] = 0;
                    i = 2;
                }
                if (Convert.ToDouble((dgrdWater.DataSource as DataTable).Select("IonID = 22")[0]["mg/l"]) < 0)
                {
                    (dgrdWater.DataSource as DataTable).Select("IonID = 22")[0]["mg/l"] = 0;
                    (dgrdWater.DataSource as DataTable).Select("IonID = 22")[0]["meq/l"] = 0;
                    (dgrdWater.DataSource as DataTable).Select("IonID = 22")[0]["ppm as CACO3"] = 0;
                    (dgrdWater.DataSource as DataTable).Select("IonID = 22")[0]["molal"] = 0;
                    i = 3;
                }
                if (i == 1 || i == 2 || i == 3)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Change Composition/Alkalinity/pH since HCO3, CO3 and CO2 values are negetive.", "Winflows");
                    else if (Globals.cmbLanguage == "Chinese")
                        MessageBox.Show("由于 HCO3、CO3 和 CO2 值为负数，更改成分/碱度/pH 值。", "Winflows");
                }

                // Totals are recomputed after the corrections above, so the add-button state
                // reflects the zeroed species.
                UpdateSum();
                Utilities.UpdateStreamData();                
            }
            catch (ApplicationException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                txtTDS.Text = tds.ToString("0.00");
                CalcSaturation();
            }
        }

        /// <summary>
        /// On leaving the pH box, a changed value disables OK, is checked against 0 to 14
        /// inclusive, and re-enables Balance. An out-of-range entry such as 15 is replaced by 7. A
        /// pH of 4.5 or less forces alkalinity to "0".
        /// </summary>
        private void txtPh_Leave(object sender, EventArgs e)
        {
            try
            {
                pHNew = Utilities.GetValue(txtPh.Text);
                if (pHOld != pHNew)
                {
                    btnBalance.Enabled = false;
                    btnOK.Enabled = false;

                    if (Utilities.GetValue(txtPh.Text) < 0 || Utilities.GetValue(txtPh.Text) > 14)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("pH value must be in the range of 0 - 14", "Range Validation");
                        else
                            MessageBox.Show("pH范围必须为0-14", "范围验证");
                        txtPh.Text = "7";
                        txtPh.Focus();
                    }

                    btnBalance.Enabled = true;
                    if (Utilities.GetValue(txtPh.Text) <= 4.5)
                    {
                        txtTotalAlkalinity.Text = "0";
                        txtPh.Focus();
                    }
                }
                
            }
            catch (ApplicationException ex)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show(ex.Message, "Water Analysis");
                else
                    MessageBox.Show(ex.Message, "水质分析");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shared key filter for most numeric boxes. A key is swallowed only if it is not a number,
        /// not backspace, not the culture's decimal character and not '-', and the box already has
        /// text, so the first character typed into an empty box is never blocked. A second decimal
        /// character is always blocked; for example, "1.5" followed by '.' is ignored.
        /// </summary>
        private void txtTotalAlkalinity_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsNumber(e.KeyChar)) & !(e.KeyChar == (char)8)
                & !(e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
                & e.KeyChar != '-' & (sender as TextBox).Text.Length > 0)
                e.Handled = true;
            if ((sender as TextBox).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
                e.Handled = true;
        }

        /// <summary>
        /// Accepts only numeric characters and backspace.
        /// </summary>
        private void txtRecovery_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsNumber(e.KeyChar)) & !(e.KeyChar == (char)8))
                e.Handled = true;
        }

        /// <summary>
        /// SDI must be between 0 and 50 inclusive. An invalid value is replaced by 4 and focus
        /// returns; a valid one enables OK.
        /// </summary>
        private void txtSDI_Leave(object sender, EventArgs e)
        {
            if (Utilities.GetValue(txtSDI.Text) < 0 || Utilities.GetValue(txtSDI.Text) > 50)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("SDI value must be in the range of 0 - 50", "Range Validation");
                else if (Globals.cmbLanguage == "Chinese")
                    MessageBox.Show("SDI 值须在 0 - 50 的范围内", "范围验证");
                txtSDI.Text = "4";
                txtSDI.Focus();
            }
            else
                btnOK.Enabled = true;
        }

        /// <summary>
        /// Fouling allowance must be between 0 and 2 inclusive, and an invalid value is replaced by
        /// 0.90. The result is always shown with two decimals, so "1.5" becomes "1.50".
        /// </summary>
        private void txtFoulingAllowance_Leave(object sender, EventArgs e)
        {
            if (Utilities.GetValue(txtFoulingAllowance.Text) < 0 || Utilities.GetValue(txtFoulingAllowance.Text) > 2)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Fouling Allowance value must be in the range of 0 - 2", "Range Validation");
                else if (Globals.cmbLanguage == "Chinese")
                    MessageBox.Show("污垢允许值须在 0 - 2 的范围内", "范围验证");
                txtFoulingAllowance.Text = "0.90";
                txtFoulingAllowance.Focus();
            }
            txtFoulingAllowance.Text = Utilities.GetValue(txtFoulingAllowance.Text).ToString("0.00");
        }

        /// <summary>
        /// Salt-passage increase must be between 0 and 100 inclusive; an invalid value is replaced
        /// by 5.
        /// </summary>
        private void txtSaltPassage_Leave(object sender, EventArgs e)
        {
            if (Utilities.GetValue(txtSaltPassage.Text) < 0 || Utilities.GetValue(txtSaltPassage.Text) > 100)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("SPI value must be in the range of 0 - 100", "Range Validation");
                else if (Globals.cmbLanguage == "Chinese")
                    MessageBox.Show("SPI 值须在 0 - 100 的范围内", "范围验证");
                txtSaltPassage.Text = "5";
                txtSaltPassage.Focus();
            }
        }
        
        /// <summary>
        /// When a positive TDS is changed, every row's mg/l is rescaled by Utilities.GetTDS from
        /// the old and new totals, each row is recomputed from column index 5, and alkalinity is
        /// rescaled with Utilities.GetAlkalinity. With an old TDS of 0, as after Clear Values,
        /// nothing is rescaled.
        /// </summary>
        private void txtTDS_Leave(object sender, EventArgs e)
        {
            int i = 0;
            tdsNew = Utilities.GetValue(txtTDS.Text);

            if (tdsOld > 0)
            {
                if (tdsOld != tdsNew)
                {
                    btnBalance.Enabled = true;
                    btnOK.Enabled = false;
                    foreach (DataRow dr in (dgrdWater.DataSource as DataTable).Rows)
                    {
                        dr["mg/l"] = Utilities.GetTDS(dr["mg/l"].ToString(), tdsNew, tdsOld);
                        // Rows are recomputed by table position; the grid's columns are not
                        // sortable, so grid order and table order stay the same.
                        Utilities.UpdateRowValues(i, 5, dgrdWater.DataSource as DataTable,txtTemp.Text);

                        i++;
                    }
                    txtTotalAlkalinity.Text = Utilities.GetValue(Utilities.GetAlkalinity(txtTotalAlkalinity.Text, tdsNew, tdsOld)).ToString("0.00");
                }
            }
        }

        private void txtTDS_Enter(object sender, EventArgs e)
        {
            tdsOld = Utilities.GetValue(txtTDS.Text);
        }

        /// <summary>
        /// Sets the global format flag that both Export and Import read.
        /// </summary>
        private void chkArgo_CheckedChanged(object sender, EventArgs e)
        {
            FlowsheetData.isToArgoExport = chkArgo.Checked;            
        }

        private void cmbInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateUI_withInputType();
        }

        /// <summary>
        /// Sets the carbonate rows and the alkalinity and pH boxes for the chosen input mode. The
        /// bicarbonate and CO2 rows are locked first, then unlocked as the mode needs. In "CO2 and
        /// Bicarbonate" mode both rows are editable and both boxes disabled. In "Bicarbonate and
        /// pH" mode only the bicarbonate row unlocks and only pH stays enabled. Any exception is
        /// dropped.
        /// </summary>
        private void updateUI_withInputType()
        {
            int IonId = 0;
            Globals.feedInputType = cmbInput.SelectedIndex;

            try
            {
                if (cmbInput.SelectedIndex == Convert.ToInt32(Globals.inputFeed_type.AlkTotal))
                {
                    txtTotalAlkalinity.Enabled = true;
                    txtPh.Enabled = true;
                }

                foreach (DataGridViewRow dr in dgrdWater.Rows)
                {
                    IonId = Convert.ToInt32(dr.Cells["IonId"].Value);
                    if (IonId == CO2IonId || IonId == HCO3IonId)
                    {
                        txtTotalAlkalinity.Enabled = true;
                        txtPh.Enabled = true;
                        dr.Cells["mg/l"].ReadOnly = true;
                        dr.Cells["mg/l"].Style.BackColor = System.Drawing.Color.AliceBlue;
                        dr.Cells["meq/l"].ReadOnly = true;
                        dr.Cells["meq/l"].Style.BackColor = System.Drawing.Color.AliceBlue;
                        dr.Cells["ppm as CACO3"].ReadOnly = true;
                        dr.Cells["ppm as CACO3"].Style.BackColor = System.Drawing.Color.AliceBlue;
                    }
                }

                foreach (DataGridViewRow dr in dgrdWater.Rows)
                {
                    IonId = Convert.ToInt32(dr.Cells["IonId"].Value);
                    if ((IonId == CO2IonId || IonId == HCO3IonId) && cmbInput.SelectedIndex == Convert.ToInt32(Globals.inputFeed_type.CO2HCO3))
                    {
                        txtTotalAlkalinity.Enabled = false;
                        txtPh.Enabled = false;
                        dr.Cells["mg/l"].ReadOnly = false;
                        dr.Cells["mg/l"].Style.BackColor = System.Drawing.Color.White;
                        dr.Cells["meq/l"].ReadOnly = false;
                        dr.Cells["meq/l"].Style.BackColor = System.Drawing.Color.White;
                        dr.Cells["ppm as CACO3"].ReadOnly = false;
                        dr.Cells["ppm as CACO3"].Style.BackColor = System.Drawing.Color.White;
                    }
                    else if (IonId == HCO3IonId && cmbInput.SelectedIndex == Convert.ToInt32(Globals.inputFeed_type.HCO3pH))
                    {
                        txtTotalAlkalinity.Enabled = false;
                        txtPh.Enabled = true;
                        dr.Cells["mg/l"].ReadOnly = false;
                        dr.Cells["mg/l"].Style.BackColor = System.Drawing.Color.White;
                        dr.Cells["meq/l"].ReadOnly = false;
                        dr.Cells["meq/l"].Style.BackColor = System.Drawing.Color.White;
                        dr.Cells["ppm as CACO3"].ReadOnly = false;
                        dr.Cells["ppm as CACO3"].Style.BackColor = System.Drawing.Color.White;
                    }
                }
            }
            catch { }
        }

        private void lblOPUnit_Click(object sender, EventArgs e)
        {

        }

        private void label28_Click(object sender, EventArgs e)
        {

        }

        private void label15_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A user change of feed source resets the ion library to the first entry and enables OK.
        /// The library handler runs only if that actually changes the selected value.
        /// </summary>
        private void cmbFeedSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isStatus)
            {
                cmbIonLibrary.SelectedIndex = 0;
                btnOK.Enabled = true;
                updateUI_withInputType();
            }
        }

        /// <summary>
        /// Stores the alkalinity on entry for txtTotalAlkalinity_Leave to compare.
        /// </summary>
        private void txtTotalAlkalinity_Enter(object sender, EventArgs e)
        {
            alkOld = Utilities.GetValue(txtTotalAlkalinity.Text);
        }

        private void txtPh_Enter(object sender, EventArgs e)
        {
            pHOld = Utilities.GetValue(txtPh.Text);
        }

        private void txtTemp_Enter(object sender, EventArgs e)
        {
            tempOld = Utilities.GetValue(txtTemp.Text);
        }

        private void WaterAnalysisForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        #region Language Conversion
        /// <summary>
        /// Only the Chinese UI changes anything: captions come from the resource set loaded by
        /// Utility.SettingCulture.
        /// </summary>
        private void LanguageConversion()
        {
            {
                if (Globals.cmbLanguage == "Chinese")
                {
                    Utility.SettingCulture("AppUI.ChineseResx.WaterAnalysisForm");
                    label25.Text = Utility.ControlValue("FeedSelectwatertype");
                    this.Text = Utility.ControlValue("strWatAnaFor");
                    groupBox4.Text = Utility.ControlValue("gbFeedWatAna");
                   
                    label17.Text = Utility.ControlValue("lblSWS");

                    label19.Text = Utility.ControlValue("lblSturtive");

                    btnMultipleFeed.Text = Utility.ControlValue("btnMultFeed");
                    btnGuideline.Text = Utility.ControlValue("btnGuideline");
                    btnAddNa.Text = Utility.ControlValue("btnAddNa");
                    btnAddCl.Text = Utility.ControlValue("btnAddCl");
                    btnClear.Text = Utility.ControlValue("btnClear");
                    btnBalance.Text = Utility.ControlValue("btnBalance");
                    label13.Text = Utility.ControlValue("lblnote13");
                    label12.Text = Utility.ControlValue("lblnote12");

                    #region Parameters
                    groupBox5.Text = Utility.ControlValue("gbParam");
                    #endregion

                    #region SaturationData
                    groupBox1.Text = Utility.ControlValue("gbSatData");
                    #endregion

                    #region Bottom
                    btnExport.Text = Utility.ControlValue("btnExport");
                    btnImport.Text = Utility.ControlValue("btnImport");
                    #endregion

                    #region Label Control with Chinese Font
                    lblDensity.Text = Utility.ControlValue("lblDensity");
                    
                    lblTotalAlkalinity.Text = Utility.ControlValue("lblTotalAlkalinity");
                    lblTemperature.Text = Utility.ControlValue("lblTemperature");
                    label20.Text = Utility.ControlValue("lblRecovery");
                    label19.Text = Utility.ControlValue("lblStrutive");
                    label14.Text = Utility.ControlValue("lblstiffdaivsindex");
                    
                    label10.Text = Utility.ControlValue("lblOsmoticPressure");
                    label23.Text = Utility.ControlValue("lblConductivity");

                    #endregion

                    btnCancel.Text = Utility.ControlValue("btnCancel");
                    btnExit.Text = Utility.ControlValue("btnExit");
                    btnOK.Text = Utility.ControlValue("btnOK");

                    // The Chinese input items are added in the same order as the designer's
                    // English ones, so SelectedIndex keeps the same meaning in both languages.
                    cmbInput.Items.Clear();
                    cmbInput.Items.Add("碱度 和 pH");
                    cmbInput.Items.Add("二氧化碳 和 碳酸氢盐");
                    cmbInput.Items.Add("碳酸氢盐 和 pH");
                }
            }
        }
        #endregion

        /// <summary>
        /// Cell tooltips are shown only while the form is the active window.
        /// </summary>
        private void WaterAnalysisForm_Activated(object sender, EventArgs e)
        {
            dgrdWater.ShowCellToolTips = true;
        }

        private void WaterAnalysisForm_Deactivate(object sender, EventArgs e)
        {
            dgrdWater.ShowCellToolTips = false;
        }
    }
}
