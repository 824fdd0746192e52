/*
 * Edits the UF pretreatment design inputs held on the shared FlowSheetForm.UFClass object, then
 * saves them and runs the UF calculation. Load first copies the stored UF row into UFClass, fills
 * the module, rack, feed-source and pretreatment lists, and shows the stored values in the current
 * display units. Leave, selection and radio handlers check single fields and recompute the derived
 * boxes: the minimum module count, module sites and the target flux at the minimum temperature.
 * Save converts the display values back to internal units and writes UFClass. Calculate runs the
 * calculation, saves, and opens UFOutputs; Print writes the same outputs to an Excel sheet.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using Excel = Microsoft.Office.Interop.Excel;
using WinflowsData = WinflowsCalcDLL.Data.WinflowsData;
using Data = WinflowsCalcDLL.Data;
using Utilities = WinflowsCalcDLL.Utility.Utilities;



namespace AppUI
{
    public partial class UFInputs : Form
    {
        #region Private Declaration

        /// <summary>
        /// Index of the feed source that the pretreatment list was last filled for. It starts at -1
        /// so the first selection always counts as a change and fills that list.
        /// </summary>
        private int FeedSourceIdx = -1;
        /// <summary>
        /// Index of the pretreatment last handled by cmbSourceQuality_SelectedIndexChanged, or -1
        /// after the feed source changes. That handler compares it with the current index.
        /// </summary>
        private int FeedPretreatIdx = -1;

        /// <summary>
        /// Set by btnSave_Click once the inputs are stored; Calculate stops when it is false.
        /// </summary>
        private bool isSaved;

        #endregion Private Declaration

        #region Constructor
        /// <summary>
        /// InitializeComponent builds the controls and wires every event handler below. Data is
        /// loaded later, in UFInputs_Load.
        /// </summary>
        public UFInputs()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The Cancel button has DialogResult set to Abort in the designer, so on a modal form a
        /// click ends the dialog even though this handler does nothing.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the sub-window on the same UFClass object, so edits made there change the shared
        /// state directly. On OK the module-site figures are recomputed. The sender here is the
        /// button, so txtNoModuleTrain_Leave skips its over-capacity warning.
        /// </summary>
        private void btnUFSubWindows_Click(object sender, EventArgs e)
        {
            UFSubForm uIF = new UFSubForm(FlowSheetForm.UFClass);
            if (uIF.ShowDialog() == DialogResult.OK)
            {
                this.txtNoModuleTrain_Leave(sender, e);
            }
        }

        /// <summary>
        /// Fills the whole form with a vertical AliceBlue-to-LightSteelBlue gradient on each paint.
        /// The rectangle is the form's outer Width and Height, so it covers the entire client area.
        /// </summary>
        private void UFInputs_Paint(object sender, PaintEventArgs e)
        {
            LinearGradientBrush LinGrBrush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.AliceBlue, Color.LightSteelBlue, LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(LinGrBrush, 0, 0, this.Width, this.Height);
        }

        /// <summary>
        /// Checks the train count and the recovery, runs UFClass.UFCalculation on the raw text of
        /// the inputs, and only if that returns true saves, passes the list selections to
        /// Data.UFModule.GetInputParameters and shows UFOutputs modally. Any exception, such as
        /// non-numeric text reaching Convert, ends the click with nothing shown.
        /// </summary>
        private void btnCalculateUF_Click(object sender, EventArgs e)
        {
            try
            {
                // A blank box fails the first test, so Convert.ToInt32 never sees an empty string.
                // Text such as "2.5" throws and ends in the catch.
                if (this.txtNoOfTrains.Text == "" || Convert.ToInt32(this.txtNoOfTrains.Text) == 0)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Number of UF Train should not be left blank or 0.", "Winflows UF", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); else
                        MessageBox.Show("UF列数不能为空或者零。.", "Winflows UF", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The accepted range is inclusive: 75 and 100 pass, 74.9 and 100.1 show the
                // message. When it fails, the message is the only action and the calculation is
                // skipped.
                if (Convert.ToDouble(this.txtUFPermeateRecovery.Text) < 75 || Convert.ToDouble(this.txtUFPermeateRecovery.Text) > 100)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Permeate recovery should be between 75% - 100%", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); else
                        MessageBox.Show("产水回收率应在75%-100%之间。", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {

                    // The arguments are passed as the raw box text, in the order UFCalculation
                    // expects. The temperatures and fluxes are still in display units here,
                    // because this step runs before btnSave_Click converts them.
                    bool ok = FlowSheetForm.UFClass.UFCalculation(
                    this.txtNetPermeateVolume.Text,
                    this.txtNoOfTrains.Text,
                    this.txtNoModuleTrain.Text,
                    this.txtMinDesignTemp.Text,
                    this.txtMaxDesignTemp.Text,
                    this.txtHoursPerDay.Text,
                    this.txtNoOfTrains.Text,
                    this.txtTimeForHeatingCIP.Text,
                    this.cmbSystemIntegrityTest.Text,
                    this.txtUFPermeateRecovery.Text,
                    this.txtTargetInstaFlux.Text,
                    this.txtMaxFlux.Text,
                    this.txtNoRackSize1.Text,
                    this.txtNoRackSize2.Text,
                    FlowSheetForm.UFClass);

                    if (ok == true)
                    {
                        // Saving after a successful calculation stores the same inputs that
                        // produced the results. btnSave_Click repeats the train check and sets
                        // isSaved only after SaveUFModule returns, so a failed save stops before
                        // the output dialog.
                        btnSave_Click(sender, e);
                        if (!isSaved)
                            return;
                        // Passes the display text of the module, both racks, the pretreatment, the
                        // feed source and the integrity test. The saved state holds indexes and
                        // IDs, so the names go in separately.
                        Data.UFModule.GetInputParameters(
                            this.cmbUFModules.Text,
                            this.cmbRack.Text,
                            this.cmbRack2.Text,
                            this.cmbSourceQuality.Text,
                            this.cmbFeedSource.Text,
                            this.cmbSystemIntegrityTest.Text,
                            FlowSheetForm.UFClass);
                        // UFOutputs is created with no arguments, so it reads whatever
                        // UFCalculation and the save left on the shared state.
                        UFOutputs uo = new UFOutputs();
                        if (uo.ShowDialog() == DialogResult.OK)
                        {
                        }
                    }

                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Wired to cmbFeedSource.SelectedValueChanged. It refills the pretreatment list only when
        /// the feed-source index differs from FeedSourceIdx, so a repeated event for the same
        /// source keeps the user's pretreatment choice.
        /// </summary>
        private void cmbFeedSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Load sets the saved index here first, and that fills the pretreatment list. The
                // list must be filled before Load restores the pretreatment index.
                if (FeedSourceIdx != this.cmbFeedSource.SelectedIndex)
                {
                    Data.UFModule.FillFeedSourceQuality(this.cmbFeedSource.SelectedItem.ToString().Trim(), this.cmbSourceQuality);
                    // Selecting the first entry of the refilled list can run
                    // cmbSourceQuality_SelectedIndexChanged. FeedSourceIdx still holds the old
                    // index at that point, so that handler treats the source as changed and
                    // recomputes the target flux at the minimum temperature.
                    cmbSourceQuality.SelectedIndex = 0;
                    // The reset comes after the nested handler has run. The next pretreatment
                    // selection then compares against -1 and counts as new.
                    FeedPretreatIdx = -1;
                }

                // A list with a single entry leaves the user nothing to choose, so the box is
                // disabled. Any other count, including zero, keeps it enabled.
                if (cmbSourceQuality.Items.Count == 1)
                    this.cmbSourceQuality.Enabled = false;
                else
                    this.cmbSourceQuality.Enabled = true;

                // Recorded last, so the comparison above and the nested pretreatment handler both
                // saw the previous index.
                FeedSourceIdx = this.cmbFeedSource.SelectedIndex;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fails only when the integrated option is checked and FlowsheetData.isFlowRatesOK is
        /// false; standalone always passes. The caller must act on the result, because the radio
        /// button stays checked either way.
        /// </summary>
        private Boolean ValidateIntegration()
        {
            Boolean result = true;

            if (optIntegrated.Checked == true && FlowsheetData.isFlowRatesOK == false)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Input the flow rates of the RO train in Winflow", "Winflows UF", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); else
                    MessageBox.Show("输入winflow中RO的流速", "Winflows UF", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The order matters. FillUFModuleClass loads the stored row before any list is filled. The
        /// list assignments then fire handlers that read and write UFClass. InitializeControls
        /// comes after the feed-source and pretreatment selections, so the stored values overwrite
        /// what those handlers put in the flux boxes.
        /// </summary>
        private void UFInputs_Load(object sender, EventArgs e)
        {

            try
            {
                // Keeps a copy of the flowsheet's rack category in Globals. btnSave_Click writes
                // it back.
                Globals.RackCategory = FlowsheetData.RackCategory;

                Data.DAL objDAL = new Data.DAL();
                // Reloads the rack master table each time the form opens. Both rack lists below
                // are bound to it, and cmbRack_SelectedValueChanged falls back to it for default
                // rack values.
                Data.MasterData.Rack = objDAL.GetRacks(); 
                

                // Must run before the module list is filled, because the selection below looks up
                // UFClass.UFModules, which this call sets from the stored row.
                FillUFModuleClass();



                cmbUFModules.Items.Clear();
                for (int i = 0; i < Data.MasterData.UFModuleDB.Rows.Count; i++)
                {
                    cmbUFModules.Items.Add(Data.MasterData.UFModuleDB.Rows[i][0].ToString().Trim());
                }

                try
                {
                    // A stored module name that is not in the list falls back to the first entry.
                    // The catch covers an empty list, where index 0 throws. Setting the index
                    // fires cmbUFModules_SelectedIndexChanged, which loads that module's values.
                    if (cmbUFModules.Items.IndexOf(FlowSheetForm.UFClass.UFModules) == -1)
                        cmbUFModules.SelectedIndex = 0;
                    else
                        cmbUFModules.SelectedIndex = cmbUFModules.Items.IndexOf(FlowSheetForm.UFClass.UFModules);
                }
                catch { cmbUFModules.SelectedIndex = 0; }


                // DataSource is set before the handler is attached, so the binding's own selection
                // does not run the rack logic.
                cmbRack.DataSource = Data.MasterData.Rack;
                cmbRack.DisplayMember = "RackName";
                cmbRack.ValueMember = "ID";
                // Subscribed here instead of in the designer, so the data-binding steps above do
                // not trigger FillRackValues.
                cmbRack.SelectedValueChanged += new EventHandler(cmbRack_SelectedValueChanged);

                // Both rack handlers return early for ID 0, so this first assignment does no rack
                // work. The second one selects the stored ID and lets the handler load that rack's
                // values and recompute module sites.
                cmbRack.SelectedValue = 0;
                cmbRack.SelectedValue = FlowSheetForm.UFClass.Rack;



                DataTable dtRack = new DataTable();
                // A copy, so the extra "None" row exists only in the second rack's list and cannot
                // be chosen for rack 1.
                dtRack = Data.MasterData.Rack.Copy();                
                // The values are positional: ID -1, name "None", then zeros for the remaining
                // columns. The array length must match the rack table's column count.
                // cmbRack2_SelectedValueChanged treats -1 as "no second rack".
                dtRack.Rows.Add(new Object[] { -1, "None", 0, 0, 0, 0, 0 ,0});
                cmbRack2.DataSource = dtRack;
                cmbRack2.DisplayMember = "RackName";
                cmbRack2.ValueMember = "ID";
                cmbRack2.SelectedValueChanged += new EventHandler(cmbRack2_SelectedValueChanged);

                // Same two-step selection as rack 1. A stored Rack2 of -1 selects "None", and its
                // handler disables the second rack's count box.
                cmbRack2.SelectedValue = 0;
                cmbRack2.SelectedValue = FlowSheetForm.UFClass.Rack2;

                cmbFeedSource.Items.Clear();
                Data.DAL objDAL1 = new Data.DAL();

                if (Globals.cmbLanguage == "English")
                    Data.MasterData.DistinctWaterSourceFluxTable = objDAL1.GetDistinctWaterSourceFluxTable();
                else
                    Data.MasterData.DistinctWaterSourceFluxTable = objDAL1.GetDistinctWaterSourceFluxTable();

                for (int i = 0; i < Data.MasterData.DistinctWaterSourceFluxTable.Rows.Count; i++)
                {
                    cmbFeedSource.Items.Add(Data.MasterData.DistinctWaterSourceFluxTable.Rows[i][0].ToString().Trim());
                }




                // Restores the stored indexes. FeedSourceQuality is stored from
                // cmbFeedSource.SelectedIndex and RecommandedFluxValue from
                // cmbSourceQuality.SelectedIndex, so a stored index larger than the list throws
                // and ends in the catch.
                this.cmbFeedSource.SelectedIndex = FlowSheetForm.UFClass.FeedSourceQuality;
                // Runs after the feed-source selection has filled this list. Setting the index
                // shows that pretreatment's typical and maximum flux and its recovery.
                this.cmbSourceQuality.SelectedIndex = FlowSheetForm.UFClass.RecommandedFluxValue;
                LanguageConversion();
                // Overwrites the input boxes with the stored UFClass values in display units. It
                // also resets the labels whose text LanguageConversion does not set.
                InitializeControls();



                // Checking optIntegrated runs its CheckedChanged handler, which may derive the net
                // permeate from the RO train count. Otherwise standalone is checked and that box
                // stays editable.
                if (FlowSheetForm.UFClass.IsUFIntegated)
                    optIntegrated.Checked = FlowSheetForm.UFClass.IsUFIntegated;
                else
                    optStandalone.Checked = true;

                // Calls the Leave handler directly so the minimum module count reflects the loaded
                // permeate, flux, temperature and hours.
                txtNetPermeateVolume_Leave(sender, e);
                // Recomputed from the target instantaneous flux at the loaded minimum temperature.
                // This replaces the stored value InitializeControls put in the box.
                this.txtTargetFluxAtMinTemp.Text = SetTargetFluxAtMinTemp(this.txtTargetInstaFlux.Text);

            }
            catch (Exception ex)
            {
                // Load, Save and Print report their exceptions. Most other handlers here swallow
                // errors silently.
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Only the value "Chinese" replaces control texts, loading the resource set and then
        /// looking up each control's text by key. Every other language keeps the designer's English
        /// texts. The message boxes elsewhere test for "English" instead.
        /// </summary>
        private void LanguageConversion()
        {
            if (Globals.cmbLanguage == "Chinese")
            {
                Utility.SettingCulture("AppUI.ChineseResx.UFInputs");
                optStandalone.Text = Utility.ControlValue("optStandalone");
                optIntegrated.Text = Utility.ControlValue("optIntegrated");
                grpInput.Text = Utility.ControlValue("grpInput");
                // The key is "lblNetPermeat", not the control's own name. The key must match the
                // resource entry, not the label.
                lblNetPermeate.Text = Utility.ControlValue("lblNetPermeat");
                lblNoROTrain.Text = Utility.ControlValue("lblNoROTrain");
                lblHourPerDay.Text = Utility.ControlValue("lblHourPerDay");
                lblTempMin.Text = Utility.ControlValue("lblTempMin");
                lblTempMax.Text = Utility.ControlValue("lblTempMax");
                lblFeedSourceQu.Text = Utility.ControlValue("lblFeedSourceQu");
                lblFeedTreatment.Text = Utility.ControlValue("lblFeedTreatment");
                lblTypicalFlux.Text = Utility.ControlValue("lblTypicalFlux");
                lblMaximumFlux.Text = Utility.ControlValue("lblMaximumFlux");
                lblTargetInstFlux.Text = Utility.ControlValue("lblTargetInstFlux");
                lblAtMinTemp.Text = Utility.ControlValue("lblAtMinTemp");
                grpModule.Text = Utility.ControlValue("grpModule");
                lblRecovery1stPass.Text = Utility.ControlValue("lblRecovery1stPass");
                lblNoUFTrain.Text = Utility.ControlValue("lblNoUFTrain");
                lblNoModule.Text = Utility.ControlValue("lblNoModule");
                grpRack.Text = Utility.ControlValue("grpRack");
                lblRack1.Text = Utility.ControlValue("lblRack1");
                lblRack2.Text = Utility.ControlValue("lblRack2");
                lblNoRackSize1.Text = Utility.ControlValue("lblNoRackSize1");
                lblNoRackSize2.Text = Utility.ControlValue("lblNoRackSize2");
                groupBox4.Text = Utility.ControlValue("groupBox4");
                lblModuleSites.Text = Utility.ControlValue("lblModuleSites");
                lblMinModReq.Text = Utility.ControlValue("lblMinModReq");
                lblPermeateRec.Text = Utility.ControlValue("lblPermeateRec");
                lblSysIntegrity.Text = Utility.ControlValue("lblSysIntegrity");
                lblHeatingTimeCIP.Text = Utility.ControlValue("lblHeatingTimeCIP");
                this.Text = Utility.ControlValue("title");
                btnSave.Text = Utility.ControlValue("btnSave");
                btnCalculateUF.Text = Utility.ControlValue("btnCalculateUF");
                btnUFSubWindows.Text = Utility.ControlValue("btnUFSubWindows");
                btnClose.Text = Utility.ControlValue("btnClose");

            }
        }

        /// <summary>
        /// Converts a range string such as "12-18" for display. Each end goes through
        /// UnitHelper.ToIntFlux with unit code 1 and then ToExtFlux with the current FluxUnit, is
        /// formatted with one decimal, and the two are rejoined with "-". When the conversion
        /// leaves values unchanged, "12-18" becomes "12.0-18.0".
        /// </summary>
        public string GetTypicalFlux(string TypicalFlux)
        {
            double flux = 0.00;
            string result = string.Empty;
            string[] strFlux;
            string strMinFlux = string.Empty;
            string strMaxFlux = string.Empty;

            try
            {
                // A value without "-" is returned unchanged. With more than one "-", only the
                // first two pieces are used.
                if (TypicalFlux.Contains("-") == true)
                {
                    strFlux = TypicalFlux.Split('-');
                    strMinFlux = strFlux[0].Trim();
                    strMaxFlux = strFlux[1].Trim();
                    //Typical Flux 
                    flux = UnitHelper.ToIntFlux(Utilities.GetValue(strMinFlux), 1);
                    // The intermediate value is written with UnitHelper.NumberFormat and read back
                    // through Utilities.GetValue before the display conversion. The result is
                    // formatted "0.0" with the current culture.
                    result = UnitHelper.ToExtFlux(Utilities.GetValue(System.Convert.ToString(flux, UnitHelper.NumberFormat)), UnitHelper.FluxUnit).ToString("0.0");
                    strMinFlux = result;

                    //Maximum flux
                    flux = UnitHelper.ToIntFlux(Utilities.GetValue(strMaxFlux), 1);
                    result = UnitHelper.ToExtFlux(Utilities.GetValue(System.Convert.ToString(flux, UnitHelper.NumberFormat)), UnitHelper.FluxUnit).ToString("0.0");
                    strMaxFlux = result;

                    // Assigned only after both ends convert. If either step throws, the catch
                    // shows its message and the caller gets the original string.
                    TypicalFlux = strMinFlux + "-" + strMaxFlux;

                }
            }
            catch (Exception)
            {
                // Reports a failed conversion but still returns a value, so
                // cmbSourceQuality_SelectedIndexChanged carries on with the unconverted range.
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Typical Flux value is not correctly converted", "Winflows UF"); else
                MessageBox.Show("典型通量值没有正确转换。", "Winflows UF");
            }

            return TypicalFlux;
        }

        /// <summary>
        /// Copies the stored UFClass values into the boxes. Temperatures, volume and fluxes go from
        /// internal units to the current display units, each formatted with two decimals. The unit
        /// labels are refreshed too. A module must already be selected, because the integrity-test
        /// list is built from cmbUFModules.SelectedItem.
        /// </summary>
        public void InitializeControls()
        {
            string result = string.Empty;
            double displayValue;
            txtModuleMaxSites.Enabled = false;
            txtMinNoModuleReq.Enabled = false;

            // The integrity-test choices depend on the module, so the list is refilled before the
            // stored SystemIntegrityTest index is selected. An index beyond the new list throws.
            Data.UFModule.FillIntegrityTest(cmbUFModules.SelectedItem.ToString().Trim(), this.cmbSystemIntegrityTest);
            cmbSystemIntegrityTest.SelectedIndex = FlowSheetForm.UFClass.SystemIntegrityTest;
            this.txtHoursPerDay.Text = FlowSheetForm.UFClass.HoursPerDay.ToString();
            this.txtROTrain.Text = FlowSheetForm.UFClass.NoOfTrains.ToString();

            this.txtNoOfTrains.Text = FlowSheetForm.UFClass.NoUFTrain.ToString();
            this.txtNoModuleTrain.Text = FlowSheetForm.UFClass.NoModuleTrain.ToString();
            this.txtNoRackSize1.Text = FlowSheetForm.UFClass.Rack1SizeNoTrain.ToString();
            this.txtNoRackSize2.Text = FlowSheetForm.UFClass.Rack2SizeNoTrain.ToString();

            this.txtTimeForHeatingCIP.Text = FlowSheetForm.UFClass.TimeForHeatingCIPSoln.ToString();
            this.txtModuleMaxSites.Text = FlowSheetForm.UFClass.ModuleMaxSite.ToString("0.00");

            this.txtNoRackSize1.Text = FlowSheetForm.UFClass.Rack1SizeNoTrain.ToString();
            this.txtNoRackSize2.Text = FlowSheetForm.UFClass.Rack2SizeNoTrain.ToString();

            // The first argument of GetUnitName selects the quantity: 4 for the flux labels, 6 for
            // volume and 1 for temperature. The second argument is the current unit setting for
            // that quantity.
            lblRecFlux.Text = UnitHelper.GetUnitName(4, UnitHelper.FluxUnit);
            lblMaxFlux.Text = UnitHelper.GetUnitName(4, UnitHelper.FluxUnit);
            lblAtMinTempUnit.Text = UnitHelper.GetUnitName(4, UnitHelper.FluxUnit);
            lblNetPermeat.Text = UnitHelper.GetUnitName(6, UnitHelper.VolumeUnit);
            lblTempunit.Text = "°" + UnitHelper.GetUnitName(1, UnitHelper.TempUnit);
            lblTempMinUnit.Text = "°" + UnitHelper.GetUnitName(1, UnitHelper.TempUnit);
            lblTargetFlux.Text = UnitHelper.GetUnitName(4, UnitHelper.FluxUnit);

            displayValue = FlowSheetForm.UFClass.MaxDesignTemperature;
            // The stored temperature is written with UnitHelper.NumberFormat and parsed back by
            // Utilities.GetValue before ToExtTemp converts it to the current temperature unit.
            displayValue = UnitHelper.ToExtTemp(Utilities.GetValue(System.Convert.ToString(displayValue.ToString(), UnitHelper.NumberFormat)), UnitHelper.TempUnit);
            result = displayValue.ToString("0.00", UnitHelper.NumberFormat);
            this.txtMaxDesignTemp.Text = result.ToString();

            displayValue= FlowSheetForm.UFClass.MinDesignTemperature;
            displayValue = UnitHelper.ToExtTemp(Utilities.GetValue(System.Convert.ToString(displayValue.ToString(), UnitHelper.NumberFormat)), UnitHelper.TempUnit);
            result = displayValue.ToString("0.00", UnitHelper.NumberFormat);
            this.txtMinDesignTemp.Text = result.ToString();

            // The minimum temperature is rounded to a whole number for the label: "12.60" gives
            // "Target at 13" followed by the unit text. txtMinDesignTemp_Leave rebuilds the same
            // label after each edit.
            displayValue = Convert.ToDouble(txtMinDesignTemp.Text);
            string temp = displayValue.ToString("0");

            if (Globals.cmbLanguage == "English")
                this.lblAtMinTemp.Text = "Target at " + temp + lblTempMinUnit.Text; else
            this.lblAtMinTemp.Text = temp + lblTempMinUnit.Text + "的目标通量";
                
                
                
                
            // ToExtVolume converts the stored internal volume. The double is formatted, reparsed
            // as decimal and then shown with two decimals in NumberFormat.
            displayValue = UnitHelper.ToExtVolume(FlowSheetForm.UFClass.NetPermeateVolume, UnitHelper.VolumeUnit);
            result = displayValue.ToString();
            txtNetPermeateVolume.Text = Convert.ToDecimal(result).ToString("0.00", UnitHelper.NumberFormat);

            displayValue = UnitHelper.ToExtFlux(FlowSheetForm.UFClass.MaximumFlux, UnitHelper.FluxUnit);
            result = displayValue.ToString("0.00");
            this.txtMaxFlux.Text = result;

            displayValue = UnitHelper.ToExtFlux(FlowSheetForm.UFClass.FluxTargetInstant, UnitHelper.FluxUnit);
            result = displayValue.ToString("0.00");
            this.txtTargetInstaFlux.Text = result;

            // Shows the stored target flux at the minimum temperature. Load replaces it straight
            // afterwards with a value computed from the target instantaneous flux.
            displayValue = UnitHelper.ToExtFlux(FlowSheetForm.UFClass.MaxFluxAtMinTemp, UnitHelper.FluxUnit);
            result = displayValue.ToString("0.00");
            this.txtTargetFluxAtMinTemp.Text = result;

        }

        
        /// <summary>
        /// Copies the first row of WinflowsData.UFModule into the matching UFClass properties.
        /// Utilities.Validate reads the integer fields (IDs, indexes, counts) and GetValue the
        /// floating ones. The values stay in internal units, because InitializeControls converts
        /// them for display. With no stored row, UFClass keeps its current values.
        /// </summary>
        public void FillUFModuleClass()
        {
            // Only row 0 is read, so any further rows in the table have no effect on the form.
            if (WinflowsData.UFModule.Rows.Count > 0)
            {
                // A null IsROIntegrated leaves IsUFIntegated as it was, while every other field is
                // overwritten from the row.
                if (WinflowsData.UFModule.Rows[0]["IsROIntegrated"] != DBNull.Value)
                    FlowSheetForm.UFClass.IsUFIntegated = Convert.ToBoolean(WinflowsData.UFModule.Rows[0]["IsROIntegrated"]);

                FlowSheetForm.UFClass.RecommandedFlux = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["RecommandedFlux"]).ToString();
                FlowSheetForm.UFClass.MaximumFlux = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["MaximumFlux"]);
                FlowSheetForm.UFClass.MinDesignTemperature = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["MinDesignTemperature"]);
                FlowSheetForm.UFClass.SystemIntegrityTest = Utilities.Validate(WinflowsData.UFModule.Rows[0]["SystemIntegrityTest"]);
                FlowSheetForm.UFClass.NetPermeateVolume = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["NetPermeateVolume"]);
                FlowSheetForm.UFClass.HoursPerDay = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["HoursPerDay"]);
                FlowSheetForm.UFClass.NoOfTrains = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["NoOfTrains"]);
                FlowSheetForm.UFClass.NoUFTrain = (int)Utilities.Validate(WinflowsData.UFModule.Rows[0]["NoOfUFTrain"]);
                FlowSheetForm.UFClass.NoModuleTrain = (int)Utilities.Validate(WinflowsData.UFModule.Rows[0]["NoOfModulesPerTrain"]);
                FlowSheetForm.UFClass.TimeForHeatingCIPSoln = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["TimeForHeatingCIPSoln"]);
                FlowSheetForm.UFClass.MaxDesignTemperature = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["MaxDesignTemperature"]);
                FlowSheetForm.UFClass.UFModules = WinflowsData.UFModule.Rows[0]["UFModules"].ToString();
                FlowSheetForm.UFClass.Rack = Utilities.Validate(WinflowsData.UFModule.Rows[0]["Rack"]);
                FlowSheetForm.UFClass.Rack2 = Utilities.Validate(WinflowsData.UFModule.Rows[0]["Rack2"]);
                // Stored indexes into the feed-source and pretreatment lists, not their texts.
                // Load selects them by position, so the list order must stay the same between save
                // and load.
                FlowSheetForm.UFClass.FeedSourceQuality = (int)Utilities.Validate(WinflowsData.UFModule.Rows[0]["FeedSourceQuality"]);
                FlowSheetForm.UFClass.RecommandedFluxValue = (int)Utilities.Validate(WinflowsData.UFModule.Rows[0]["FeedPretreatment"]);
                FlowSheetForm.UFClass.FluxTargetInstant = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["TargetInstantFlux"]);
                FlowSheetForm.UFClass.MaxFluxAtMinTemp = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["FluxAtMinTemp"]);
                FlowSheetForm.UFClass.Rack1SizeNoTrain = (int)Utilities.Validate(WinflowsData.UFModule.Rows[0]["NoPerTrainRack1"]);
                FlowSheetForm.UFClass.Rack2SizeNoTrain = (int)Utilities.Validate(WinflowsData.UFModule.Rows[0]["NoPerTrainRack2"]);
                FlowSheetForm.UFClass.ModuleMaxSite = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["MaxModuleSite"]);
                //BW
                FlowSheetForm.UFClass.PressureATM = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["PressureATM"]);
                FlowSheetForm.UFClass.BackPressureAir = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["BackPressureAir"]);
                //MC
                FlowSheetForm.UFClass.NumberPerWeekNaOClMC = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["NoPerWkNaOClMC"]);
                FlowSheetForm.UFClass.NumberPerWeekCitAcidMC = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["NoPerWkCitAcidMC"]);
                FlowSheetForm.UFClass.MinutesMC = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["MinutesMC"]);
                FlowSheetForm.UFClass.HoldUpCIPPipe = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["HoldUpCIPPipe"]);
                FlowSheetForm.UFClass.VolCIPTank = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["minLiquidVolInCIPTank"]);
                FlowSheetForm.UFClass.TempCIP = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["TempCIP"]);
                FlowSheetForm.UFClass.MgPerLNaOClMC = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["MgPerLNaOClMC"]);
                FlowSheetForm.UFClass.MgPerLCitAcidMC = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["MgPerLCitAcidMC"]);
                FlowSheetForm.UFClass.SecondsAddBW = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["SecondsAddBW"]);
                //RC
                FlowSheetForm.UFClass.NumberPerYrNaOClRC = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["NumberPerYrNaOClRC"]);
                FlowSheetForm.UFClass.NumberPerYrCitAcidRC = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["NumberPerYrCitAcidRC"]);
                FlowSheetForm.UFClass.MgPerLNaOClRC = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["MgPerLNaOClRC"]);
                FlowSheetForm.UFClass.MgPerLCitAcidRC = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["MgPerLCitAcidRC"]);
                //Cleaning NaOCL,CitAcid
                string strWtNaOCl = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["WtNaOCl"]).ToString("0.00");
                FlowSheetForm.UFClass.WtNaOCl = System.Convert.ToDouble(strWtNaOCl);

                FlowSheetForm.UFClass.WtCitAcid = Utilities.GetValue(WinflowsData.UFModule.Rows[0]["WtCitAcid"]);

            }
        }

        /// <summary>
        /// Shows the selected pretreatment's recovery, typical flux range and maximum flux, and
        /// recomputes the target flux at the minimum temperature. The "SELECT" placeholder zeroes
        /// those boxes instead.
        /// </summary>
        private void cmbSourceQuality_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string TypicalFlux = string.Empty;
                string MaxFlux = string.Empty;
                string MinRecovery = string.Empty;

                // "SELECT" is the list's placeholder entry. Any other entry is looked up in
                // Data.UFModule.FillTypicalMaxFluxValue.
                if (cmbSourceQuality.SelectedItem.ToString() != "SELECT")
                {
                    double flux = 0.00;
                    string result =string.Empty;

                    // The lookup returns its three values as strings through the ref arguments.
                    // The typical flux may be a "min-max" range, which GetTypicalFlux formats.
                    Data.UFModule.FillTypicalMaxFluxValue(cmbSourceQuality.SelectedItem.ToString().Trim(), ref TypicalFlux, ref MaxFlux, ref MinRecovery);


                    // The recovery is stored on UFClass right away, not only on save, so the
                    // calculation sees it even though its box is disabled.
                    this.txtUFPermeateRecovery.Text = Utilities.GetValue(System.Convert.ToString(MinRecovery, UnitHelper.NumberFormat)).ToString();
                    FlowSheetForm.UFClass.PermeateRecovery = Utilities.GetValue(System.Convert.ToString(MinRecovery, UnitHelper.NumberFormat));

                    this.txtTypicalFlux.Text = GetTypicalFlux(TypicalFlux);
                    FlowSheetForm.UFClass.RecommandedFlux = this.txtTypicalFlux.Text;

                    // Same round trip as GetTypicalFlux: ToIntFlux with unit code 1, then
                    // ToExtFlux in the current unit. The result is shown with two decimals and is
                    // the upper limit txtTargetInstaFlux_Leave checks against.
                    flux = UnitHelper.ToIntFlux(Utilities.GetValue(MaxFlux), 1);
                    result = UnitHelper.ToExtFlux(Utilities.GetValue(System.Convert.ToString(flux, UnitHelper.NumberFormat)), UnitHelper.FluxUnit).ToString();
                    this.txtMaxFlux.Text = Utilities.GetValue(System.Convert.ToString(result, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);


                    // Both branches recompute the target at the minimum temperature.
                    // FeedPretreatIdx is recorded unless the feed source is unchanged, the stored
                    // target flux is non-zero and the pretreatment index is also unchanged.
                    if (!(FeedSourceIdx == this.cmbFeedSource.SelectedIndex && FlowSheetForm.UFClass.FluxTargetInstant != 0.0) || !(FeedPretreatIdx == this.cmbSourceQuality.SelectedIndex))
                    {
                        this.txtTargetFluxAtMinTemp.Text = SetTargetFluxAtMinTemp(this.txtTargetInstaFlux.Text);
                        FeedPretreatIdx = this.cmbSourceQuality.SelectedIndex;
                    }
                    else
                    {
                        this.txtTargetFluxAtMinTemp.Text = SetTargetFluxAtMinTemp(this.txtTargetInstaFlux.Text);
                    }
                }
                else
                {
                    // Placeholder values. "0-0" keeps the range format that GetTypicalFlux
                    // produces.
                    this.txtTypicalFlux.Text = "0-0";
                    this.txtMaxFlux.Text = "0.00";
                    this.txtTargetFluxAtMinTemp.Text = "0.00"; 
                    this.txtUFPermeateRecovery.Text = "0";
                    
                }
            }
            catch 
            {
            }

        }

        /// <summary>
        /// Multiplies the given target flux by the temperature factor from
        /// Data.UFModule.Calculate_tcfUF for the current minimum design temperature, and returns it
        /// with two decimals in NumberFormat. For example, a flux of 60 and a factor of 0.8 give
        /// "48.00".
        /// </summary>
        public string SetTargetFluxAtMinTemp(string TargetInstFlux)
        {
            double tcf = 0.0;
            Double res = 0.0;
            string result = string.Empty;

            // The factor is taken from the box text, not from UFClass. A new minimum temperature
            // counts as soon as it is typed, before any save.
            tcf = Data.UFModule.Calculate_tcfUF(txtMinDesignTemp.Text);
            res = Utilities.GetValue(TargetInstFlux) * tcf;
            result = Utilities.GetValue(System.Convert.ToString(res, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
            return result;
        }

        /// <summary>
        /// Rejects a maximum temperature above UFClass.DefaultMaxTEmp. Both values are converted
        /// with ToIntTemp before they are compared, and the box is then reset to the limit in the
        /// current unit. Empty text is skipped, and unparsable text ends in the catch.
        /// </summary>
        private void txtMaxDesignTemp_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtMaxDesignTemp.Text != "")
                {
                    // The entry uses the current TempUnit, while the default limit is converted
                    // with unit code 2, so both sides are compared in the same internal scale.
                    if (UnitHelper.ToIntTemp(Utilities.GetValue(txtMaxDesignTemp.Text), UnitHelper.TempUnit) > UnitHelper.ToIntTemp(Utilities.GetValue(FlowSheetForm.UFClass.DefaultMaxTEmp), 2))
                    {
                        // The branch is chosen by the unit name string. If it is neither "°C" nor
                        // "F", the limit is neither reported nor applied.
                        if (UnitHelper.GetUnitName(1, UnitHelper.TempUnit) == "°C")
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show("Max temperature cannot be more than " + UnitHelper.ToIntTemp(Utilities.GetValue(FlowSheetForm.UFClass.DefaultMaxTEmp), 2).ToString() + "°" + UnitHelper.GetUnitName(1, 2), "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); else
                            MessageBox.Show("最高温度不超过 " + UnitHelper.ToIntTemp(Utilities.GetValue(FlowSheetForm.UFClass.DefaultMaxTEmp), 2).ToString() + "°" + UnitHelper.GetUnitName(1, 2), "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            
                            this.txtMaxDesignTemp.Text = UnitHelper.ToIntTemp(Utilities.GetValue(FlowSheetForm.UFClass.DefaultMaxTEmp), 2).ToString("0.00");
                        }
                        else if (UnitHelper.GetUnitName(1, UnitHelper.TempUnit) == "F")
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show("Max temperature cannot be more than " + UnitHelper.ToExtTemp(Utilities.GetValue(FlowSheetForm.UFClass.DefaultMaxTEmp), 1).ToString() + "°" + UnitHelper.GetUnitName(1, 1), "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); else
                            MessageBox.Show("最高温度不超过 " + UnitHelper.ToExtTemp(Utilities.GetValue(FlowSheetForm.UFClass.DefaultMaxTEmp), 1).ToString() + "°" + UnitHelper.GetUnitName(1, 1), "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.txtMaxDesignTemp.Text = UnitHelper.ToExtTemp(Utilities.GetValue(FlowSheetForm.UFClass.DefaultMaxTEmp), 1).ToString("0.00");
                        }
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Keeps the minimum design temperature within 0 to 40 °C or 32 to 104 °F, resetting the
        /// box to the nearest limit. In range, it recomputes the minimum module count and the
        /// target flux at that temperature. The label is rebuilt in every case.
        /// </summary>
        private void txtMinDesignTemp_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtMinDesignTemp.Text != "")
                {
                    // The low-limit check runs first. A value raised to the limit then goes
                    // through the high-limit chain below: -5 °C becomes "0.00", neither high test
                    // matches, and the recompute branch runs.
                    if (Convert.ToDouble(txtMinDesignTemp.Text) < 0.00 && UnitHelper.GetUnitName(1, UnitHelper.TempUnit) == "°C")
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("Minimum design temperature should not be below °C.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); else
                        MessageBox.Show("最低设计温度不应低于℃.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.txtMinDesignTemp.Text = "0.00";
                    }
                    else if (Convert.ToDouble(txtMinDesignTemp.Text) < 32.00 && UnitHelper.GetUnitName(1, UnitHelper.TempUnit) == "F")
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("Minimum design temperature should not be below 32°F.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); else
                        MessageBox.Show("最低设计温度不应低于32°F.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.txtMinDesignTemp.Text = "32.00";
                    }

                    // A value lowered to 40 or 104 takes this branch, not the else, so this call
                    // does not recompute the module count or the target flux.
                    if (Convert.ToDouble(txtMinDesignTemp.Text) > 40.00 && UnitHelper.GetUnitName(1, UnitHelper.TempUnit) == "°C")
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("Min temperature cannot be more than 40C/104°F.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); else
                        MessageBox.Show("最低温度不应高于40C/104°F.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        this.txtMinDesignTemp.Text = "40.00";
                    }
                    else if (Convert.ToDouble(txtMinDesignTemp.Text) > 104.00 && UnitHelper.GetUnitName(1, UnitHelper.TempUnit) == "F")
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("Min temperature cannot be more than 40C/104°F.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); else
                        MessageBox.Show("最低温度不应高于40C/104°F.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        this.txtMinDesignTemp.Text = "104.00";
                    }
                    else
                    {
                        // Reached for any value within range, including one just raised to the
                        // lower limit. It updates the two boxes that depend on the minimum
                        // temperature.
                        double MinReqModules = Data.UFModule.Calculate_MinNoModule(this.txtNetPermeateVolume.Text, this.txtTargetInstaFlux.Text, this.txtMinDesignTemp.Text, this.txtHoursPerDay.Text, FlowSheetForm.UFClass);
                        this.txtMinNoModuleReq.Text = Utilities.CheckValue(System.Convert.ToString(MinReqModules, UnitHelper.NumberFormat)).ToString("0.00");
                        this.txtTargetFluxAtMinTemp.Text = SetTargetFluxAtMinTemp(this.txtTargetInstaFlux.Text);
                    }
                    // Rebuilt after the limit is applied, so the label shows the corrected
                    // temperature rounded to a whole number.
                    string temp = Convert.ToDouble(txtMinDesignTemp.Text).ToString("0");
                    if (Globals.cmbLanguage == "English")
                        this.lblAtMinTemp.Text = "Target at " + temp + lblTempMinUnit.Text; else
                    this.lblAtMinTemp.Text = temp + lblTempMinUnit.Text + "的目标通量";  
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Loads the selected first rack's values into UFClass, stores its ID and recomputes the
        /// module sites. ID 0 is skipped, as Load uses it for its first selection.
        /// </summary>
        private void cmbRack_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                //Rack 1 could be none, so the check is required.
                if (Utilities.Validate(cmbRack.SelectedValue) != 0)
                {
                    // Only the stored rack takes its values from the saved sub-window table
                    // (source 1), so values edited earlier are kept. Any other rack starts from
                    // the master rack table (source 3). Rack 1 passes 2 in the third argument,
                    // where rack 2 passes 3.
                    if (WinflowsData.UFSubWinData.Rows.Count > 0 && Utilities.Validate(this.cmbRack.SelectedValue) == FlowSheetForm.UFClass.Rack)
                    {
                        FlowSheetForm.UFClass.FillRackValues(Utilities.Validate(this.cmbRack.SelectedValue), WinflowsData.UFSubWinData, 2, 1, FlowSheetForm.UFClass);
                    }
                    else
                    {
                        FlowSheetForm.UFClass.FillRackValues(Utilities.Validate(cmbRack.SelectedValue), Data.MasterData.Rack, 2, 3, FlowSheetForm.UFClass);
                    }

                    // Stored before the recompute because CalculateMaxModuleSites is given UFClass
                    // along with the rack IDs.
                    FlowSheetForm.UFClass.Rack = Utilities.Validate(this.cmbRack.SelectedValue);

                    // The sender is the combo box, so the over-capacity warning in
                    // txtNoModuleTrain_Leave is skipped and only the site figures change.
                    this.txtNoModuleTrain_Leave(sender, e);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the second rack the same way as the first, with one extra case. The "None" row
        /// (ID -1) disables the second count box and zeroes the second rack's values.
        /// </summary>
        private void cmbRack2_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // ID 0 is the placeholder value from Load's first assignment.
                if (Utilities.Validate(this.cmbRack2.SelectedValue) == 0)
                    return;

                // Choosing "None" sets the count to "0" and zeroes column 3 of every RackAndModule
                // row. That column is the one the other branch fills through FillRackValues with
                // 3, so no values from a previous second rack remain.
                if (Utilities.Validate(this.cmbRack2.SelectedValue) == -1)
                {
                    //to disable rack2 size 
                    this.txtNoRackSize2.Enabled = false;
                    this.txtNoRackSize2.Text = "0";

                    for (int i = 0; i < FlowSheetForm.UFClass.RackAndModule.GetLength(0); i++)
                        FlowSheetForm.UFClass.RackAndModule[i, 3] = "0.0";


                    FlowSheetForm.UFClass.Rack2 = Utilities.Validate(this.cmbRack2.SelectedValue);
                    this.txtNoModuleTrain_Leave(sender, e);
                    
                }
                else
                {
                    //to enable rack2 size 
                    this.txtNoRackSize2.Enabled = true;

                    // Like rack 1, only the stored second rack reads the saved sub-window values.
                    // A newly chosen one gets the master defaults.
                    if (WinflowsData.UFSubWinData.Rows.Count > 0 && Convert.ToInt32(cmbRack2.SelectedValue) == FlowSheetForm.UFClass.Rack2)
                    {
                        FlowSheetForm.UFClass.FillRackValues(Convert.ToInt32(this.cmbRack2.SelectedValue), WinflowsData.UFSubWinData, 3, 1, FlowSheetForm.UFClass);
                    }
                    else
                    {
                        FlowSheetForm.UFClass.FillRackValues(Convert.ToInt32(this.cmbRack2.SelectedValue), Data.MasterData.Rack, 3, 3, FlowSheetForm.UFClass);
                    }

                    FlowSheetForm.UFClass.Rack2 = Convert.ToInt32(this.cmbRack2.SelectedValue);

                    this.txtNoModuleTrain_Leave(sender, e);
                }


            }
            catch
            {
                // Any failure in loading the second rack's values shows this warning. Rack 1's
                // handler has no equivalent message.
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Data is not loaded properly to second Rack", "Winflows UF", MessageBoxButtons.OK, MessageBoxIcon.Warning); else
                MessageBox.Show ("第二个膜堆的数据加载不正确。", "Winflows UF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Keeps the target instantaneous flux at or below the maximum flux shown. A higher value
        /// is replaced by the stored UFClass target in the current unit. Otherwise it recomputes
        /// the minimum module count and the target at the minimum temperature.
        /// </summary>
        private void txtTargetInstaFlux_Leave(object sender, EventArgs e)
        {
            try
            {


                // Both values are parsed from the boxes, so the current maximum flux counts even
                // before it is saved. Text that does not parse throws and leaves everything
                // unchanged.
                if (Convert.ToDouble(txtTargetInstaFlux.Text) > Convert.ToDouble(txtMaxFlux.Text))
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Target instantaneous flux cannot be greater than the Maximum flux (" + txtMaxFlux.Text + UnitHelper.GetUnitName(4, UnitHelper.FluxUnit) + ").", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); else
                        MessageBox.Show("目标瞬时通量不要大于最大通量 (" + txtMaxFlux.Text + UnitHelper.GetUnitName(4, UnitHelper.FluxUnit) + ").", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Restores the last saved target, not the maximum. That saved value could
                    // itself be above a maximum that a new pretreatment has lowered.
                    this.txtTargetInstaFlux.Text = UnitHelper.ToExtFlux(FlowSheetForm.UFClass.FluxTargetInstant, UnitHelper.FluxUnit).ToString("0.00");
                }
                else
                {
                    double MinReqModules = Data.UFModule.Calculate_MinNoModule(this.txtNetPermeateVolume.Text, this.txtTargetInstaFlux.Text, this.txtMinDesignTemp.Text, this.txtHoursPerDay.Text, FlowSheetForm.UFClass);
                    this.txtMinNoModuleReq.Text = Utilities.CheckValue(System.Convert.ToString(MinReqModules, UnitHelper.NumberFormat)).ToString("0.00");
                    this.txtTargetFluxAtMinTemp.Text = SetTargetFluxAtMinTemp(this.txtTargetInstaFlux.Text);
                }

            }
            catch
            {
            }


        }

        /// <summary>
        /// Hands the UFClass backwash, maintenance-cleaning, cleaning-solution, rack-and-module,
        /// recovery-cleaning and module arrays to Data.UFModule.InitializeDatabaseValues with the
        /// module name. btnSave_Click later reads column 2 of those arrays.
        /// </summary>
        private void cmbUFModules_SelectedIndexChanged(object sender, EventArgs e)
        {
            Data.UFModule.InitializeDatabaseValues(FlowSheetForm.UFClass.BackWash, FlowSheetForm.UFClass.MaintainanceCleaning, FlowSheetForm.UFClass.CleaningSoulution, FlowSheetForm.UFClass.RackAndModule, FlowSheetForm.UFClass.RecoveryCleaning, FlowSheetForm.UFClass.Module, cmbUFModules.SelectedItem.ToString(), FlowSheetForm.UFClass);
        }

        /// <summary>
        /// Writes the form back to UFClass and saves it through SaveUFModule. Display values are
        /// converted to internal units with the ToInt functions. The list selections are stored as
        /// indexes and rack IDs, and the cleaning settings are taken from column 2 of the UFClass
        /// arrays.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Cleared on entry so btnCalculateUF_Click sees false after an early return or an
            // exception.
            isSaved = false;
            try
            {
                // Same check as in btnCalculateUF_Click, since Save can also be clicked directly.
                if (this.txtNoOfTrains.Text == "" || Convert.ToInt32(this.txtNoOfTrains.Text) == 0)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Number of UF Train should not be left blank or 0.", "Winflows UF", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); else
                        MessageBox.Show("UF列数不能为空或者零。.", "Winflows UF", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Returns the rack category that Load copied into Globals.
                FlowsheetData.RackCategory = Globals.RackCategory;

                FlowSheetForm.UFClass.IsUFIntegated = optIntegrated.Checked;
                // Each value is converted from the current display unit to the internal one, which
                // is what FillUFModuleClass and InitializeControls expect on the next load.
                FlowSheetForm.UFClass.MaximumFlux = UnitHelper.ToIntFlux(Utilities.GetValue(txtMaxFlux.Text), UnitHelper.FluxUnit);
                FlowSheetForm.UFClass.FluxTargetInstant = UnitHelper.ToIntFlux(Utilities.GetValue(this.txtTargetInstaFlux.Text), UnitHelper.FluxUnit);
                FlowSheetForm.UFClass.MaxFluxAtMinTemp = UnitHelper.ToIntFlux(Utilities.GetValue(this.txtTargetFluxAtMinTemp.Text), UnitHelper.FluxUnit);
                FlowSheetForm.UFClass.UFModules = this.cmbUFModules.SelectedItem.ToString();
                FlowSheetForm.UFClass.Rack = Utilities.Validate(cmbRack.SelectedValue);
                FlowSheetForm.UFClass.Rack2 = Utilities.Validate(cmbRack2.SelectedValue);
                // Indexes, not texts, are stored. Load restores them by position, and the same
                // holds for the integrity test below.
                FlowSheetForm.UFClass.FeedSourceQuality = Utilities.Validate(this.cmbFeedSource.SelectedIndex);
                FlowSheetForm.UFClass.RecommandedFluxValue = Utilities.Validate(this.cmbSourceQuality.SelectedIndex);
                FlowSheetForm.UFClass.MinDesignTemperature = UnitHelper.ToIntTemp(Utilities.GetValue(txtMinDesignTemp.Text), UnitHelper.TempUnit);
                FlowSheetForm.UFClass.SystemIntegrityTest = Utilities.Validate(this.cmbSystemIntegrityTest.SelectedIndex);
                FlowSheetForm.UFClass.NetPermeateVolume = UnitHelper.ToIntVolume(Utilities.GetValue(this.txtNetPermeateVolume.Text), UnitHelper.VolumeUnit);
                FlowSheetForm.UFClass.HoursPerDay = Utilities.GetValue(this.txtHoursPerDay.Text);
                FlowSheetForm.UFClass.NoOfTrains = Utilities.GetValue(this.txtROTrain.Text);
                FlowSheetForm.UFClass.NoUFTrain = Utilities.Validate(txtNoOfTrains.Text);
                FlowSheetForm.UFClass.NoModuleTrain = Utilities.Validate(this.txtNoModuleTrain.Text);
                FlowSheetForm.UFClass.ModuleMaxSite = Utilities.GetValue(this.txtModuleMaxSites.Text);
                FlowSheetForm.UFClass.Rack1SizeNoTrain = Utilities.Validate(this.txtNoRackSize1.Text);
                FlowSheetForm.UFClass.Rack2SizeNoTrain = Utilities.Validate(this.txtNoRackSize2.Text);
                FlowSheetForm.UFClass.TimeForHeatingCIPSoln = Utilities.GetValue(this.txtTimeForHeatingCIP.Text);
                FlowSheetForm.UFClass.MaxDesignTemperature = UnitHelper.ToIntTemp(Utilities.GetValue(this.txtMaxDesignTemp.Text), UnitHelper.TempUnit);

                //BW
                FlowSheetForm.UFClass.PressureATM = UnitHelper.ToIntPres(Utilities.GetValue(FlowSheetForm.UFClass.BackWash[0, 2]), UnitHelper.PresUnit);
                FlowSheetForm.UFClass.BackPressureAir = UnitHelper.ToIntPres(Utilities.GetValue(FlowSheetForm.UFClass.BackWash[1, 2]), UnitHelper.PresUnit);
                FlowSheetForm.UFClass.SecondsAddBW = Utilities.GetValue(FlowSheetForm.UFClass.BackWash[7, 2]);

                //MC
                FlowSheetForm.UFClass.NumberPerWeekNaOClMC = Utilities.GetValue(FlowSheetForm.UFClass.MaintainanceCleaning[0, 2]);
                FlowSheetForm.UFClass.NumberPerWeekCitAcidMC = Utilities.GetValue(FlowSheetForm.UFClass.MaintainanceCleaning[1, 2]);
                FlowSheetForm.UFClass.MinutesMC = Utilities.GetValue(FlowSheetForm.UFClass.MaintainanceCleaning[2, 2]);
                FlowSheetForm.UFClass.HoldUpCIPPipe = UnitHelper.ToIntVolume(Utilities.GetValue(FlowSheetForm.UFClass.MaintainanceCleaning[4, 2]), UnitHelper.VolumeUnit);
                FlowSheetForm.UFClass.VolCIPTank = UnitHelper.ToIntVolume(Utilities.GetValue(FlowSheetForm.UFClass.MaintainanceCleaning[5, 2]), UnitHelper.VolumeUnit);
                FlowSheetForm.UFClass.TempCIP = UnitHelper.ToIntTemp(Utilities.GetValue(FlowSheetForm.UFClass.MaintainanceCleaning[6, 2]), UnitHelper.TempUnit);
                FlowSheetForm.UFClass.MgPerLNaOClMC = Utilities.GetValue(FlowSheetForm.UFClass.MaintainanceCleaning[7, 2]);
                FlowSheetForm.UFClass.MgPerLCitAcidMC = Utilities.GetValue(FlowSheetForm.UFClass.MaintainanceCleaning[8, 2]);

                //RC
                FlowSheetForm.UFClass.NumberPerYrNaOClRC = Utilities.GetValue(FlowSheetForm.UFClass.RecoveryCleaning[0, 2]);
                FlowSheetForm.UFClass.NumberPerYrCitAcidRC = Utilities.GetValue(FlowSheetForm.UFClass.RecoveryCleaning[1, 2]);
                FlowSheetForm.UFClass.MgPerLNaOClRC = Utilities.GetValue(FlowSheetForm.UFClass.RecoveryCleaning[2, 2]);
                FlowSheetForm.UFClass.MgPerLCitAcidRC = Utilities.GetValue(FlowSheetForm.UFClass.RecoveryCleaning[3, 2]);

                //Cleaning NaOCL,CitAcid
                string strWtNaOCl = Utilities.GetValue(FlowSheetForm.UFClass.CleaningSoulution[0, 2]).ToString("0.00");
                FlowSheetForm.UFClass.WtNaOCl = System.Convert.ToDouble(strWtNaOCl);
                FlowSheetForm.UFClass.WtCitAcid = Utilities.GetValue(FlowSheetForm.UFClass.CleaningSoulution[1, 2]);

                // isSaved is set only after this returns. A failure here shows the exception and
                // keeps Calculate from opening the outputs.
                FlowSheetForm.UFClass.SaveUFModule(FlowSheetForm.UFClass);
                isSaved = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Winflows UF", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Fills rows 0 to 7 of the caller's array. Row 0 holds the column headings, column 0 the
        /// row labels, column 1 the values with all trains running, and column 2 those with one
        /// train idle. The labels include UFClass.MinDesignTemperature and the flux unit name. Each
        /// value is formatted with two decimals in NumberFormat.
        /// </summary>
        public void GetOutPuts(object[,] outputs)
        {
            if(Globals.cmbLanguage=="English")
            {
            // Cell [0,0] is left blank because it sits above the label column.
            outputs[0, 0] = "";
            outputs[0, 1] = "All trains in operation";
            outputs[0, 2] = "1 train idle";
            outputs[1, 0] = "Recommended Instantaneous Flux at " + FlowSheetForm.UFClass.MinDesignTemperature.ToString() + " deg." + UnitHelper.GetUnitName(1, UnitHelper.TempUnit) + ", " + UnitHelper.GetUnitName(4, UnitHelper.FluxUnit);
            outputs[2, 0] = "Target Instantaneous Flux at " + FlowSheetForm.UFClass.MinDesignTemperature.ToString() + " deg." + UnitHelper.GetUnitName(1, UnitHelper.TempUnit) + ", " + UnitHelper.GetUnitName(4, UnitHelper.FluxUnit);
            outputs[3, 0] = "Calculated Net Flux at " + FlowSheetForm.UFClass.MinDesignTemperature.ToString() + " deg." + UnitHelper.GetUnitName(1, UnitHelper.TempUnit) + ", " + UnitHelper.GetUnitName(4, UnitHelper.FluxUnit);
            outputs[4, 0] = "Calculated Instantaneous Flux at " + FlowSheetForm.UFClass.MinDesignTemperature.ToString() + " deg." + UnitHelper.GetUnitName(1, UnitHelper.TempUnit) + ", " + UnitHelper.GetUnitName(4, UnitHelper.FluxUnit);
            outputs[5, 0] = "Instantaneous Factor";
            outputs[6, 0] = "Production Cycle Duration, minutes";
            outputs[7, 0] = "Ratio Installed modules/Available space";
            } 
            else
            {
                outputs[0, 0] = "";
                outputs[0, 1] = "所有列在运行";
                outputs[0, 2] = "1个系列闲置";
                outputs[1, 0] = "推荐瞬时通量为 " + FlowSheetForm.UFClass.MinDesignTemperature.ToString() + " deg." + UnitHelper.GetUnitName(1, UnitHelper.TempUnit) + ", " + UnitHelper.GetUnitName(4, UnitHelper.FluxUnit);
                outputs[2, 0] = "目标瞬时通量为 " + FlowSheetForm.UFClass.MinDesignTemperature.ToString() + " deg." + UnitHelper.GetUnitName(1, UnitHelper.TempUnit) + ", " + UnitHelper.GetUnitName(4, UnitHelper.FluxUnit);
                outputs[3, 0] = "计算净通量为 " + FlowSheetForm.UFClass.MinDesignTemperature.ToString() + " deg." + UnitHelper.GetUnitName(1, UnitHelper.TempUnit) + ", " + UnitHelper.GetUnitName(4, UnitHelper.FluxUnit);
                outputs[4, 0] = "计算瞬时通量为 " + FlowSheetForm.UFClass.MinDesignTemperature.ToString() + " deg." + UnitHelper.GetUnitName(1, UnitHelper.TempUnit) + ", " + UnitHelper.GetUnitName(4, UnitHelper.FluxUnit);
                outputs[5, 0] = "瞬时因子";
                outputs[6, 0] = "制水周期，min";
                outputs[7, 0] = "已装组件/可用空间的比值";
            }

            // With a single UF train no train can be idle, so column 2 keeps the values it had on
            // entry.
            if (FlowSheetForm.UFClass.NoUFTrain == 1)
            {
                outputs[1, 1] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.FluxRecomMinTemp, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[2, 1] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.MaxFluxAtMinTemp, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[3, 1] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.FluxAllNet, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[4, 1] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.FluxAllInstant, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[5, 1] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.FluxAllInstantfluxAllNet, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[6, 1] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.MinutesCyclePermeation, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[7, 1] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.RatioModuleSpaceFree, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);

            }
            else
            {
                outputs[1, 1] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.FluxRecomMinTemp, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[2, 1] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.MaxFluxAtMinTemp, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[3, 1] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.FluxAllNet, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[4, 1] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.FluxAllInstant, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[5, 1] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.FluxAllInstantfluxAllNet, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[6, 1] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.MinutesCyclePermeation, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[7, 1] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.RatioModuleSpaceFree, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);

                // In the idle column, rows 3 to 5 use the one-idle results (Flux1idleNet,
                // Flux1idleInstant, FluxN1AllInstantfluxAllNet). The recommended and target
                // fluxes, cycle minutes and space ratio repeat the all-trains values.
                outputs[1, 2] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.FluxRecomMinTemp, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[2, 2] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.MaxFluxAtMinTemp, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[3, 2] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.Flux1idleNet, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[4, 2] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.Flux1idleInstant, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[5, 2] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.FluxN1AllInstantfluxAllNet, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[6, 2] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.MinutesCyclePermeation, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
                outputs[7, 2] = Utilities.CheckValue(System.Convert.ToString(FlowSheetForm.UFClass.RatioModuleSpaceFree, UnitHelper.NumberFormat)).ToString("0.00", UnitHelper.NumberFormat);
            }
        
       
        }

        /// <summary>
        /// Starts Excel through the interop library, writes the GetOutPuts table to a new sheet
        /// named "Outputs", formats it and saves the workbook under a fixed name in the user's
        /// Documents folder. The application is left visible and under user control.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The window is made visible before the data is written, so the user sees the
                // sheet as it fills.
                Excel.Application xlApp = new Excel.Application();
                xlApp.Visible = true;
                Excel.Workbook wb = xlApp.Workbooks.Add(Type.Missing);
                Excel.Worksheet ws = (Excel.Worksheet)wb.ActiveSheet;
                ws.Name = "Outputs";
                Excel.Range range;

                // Sized 8 by 4, while GetOutPuts fills only columns 0 to 2. Unfilled cells are
                // null and appear empty.
                var array = new object[8, 4];
                GetOutPuts(array);
                // A3:C10 is eight rows by three columns, which covers rows 0 to 7 and columns 0 to
                // 2 of the array. Each range row takes one array row.
                ws.get_Range("A3", "C10").Value2 = array;
                range = ws.get_Range("A3", "C10");
                range.EntireColumn.AutoFit();
                range.Borders.Value = 1;
                // The path is built from the Documents folder and a constant file name, so each
                // print writes the same file.
                wb.SaveAs(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Winflows UF Outputs.xls"));
                xlApp.Visible = true;
                xlApp.UserControl = true;
            }
            catch (System.Exception ex)
            {
                // The message joins the exception's Message and Source.
                String errorMessage;
                errorMessage = "Error: ";
                errorMessage = String.Concat(errorMessage, ex.Message);
                errorMessage = String.Concat(errorMessage, " Line: ");
                errorMessage = String.Concat(errorMessage, ex.Source);

                MessageBox.Show(errorMessage, "Error");
            }

        }

        /// <summary>
        /// Shared KeyPress handler for the numeric text boxes in the designer.
        /// Data.UFModule.NumericValidation decides which keys are allowed.
        /// </summary>
        private void txtNetPermeateVolume_KeyPress(object sender, KeyPressEventArgs e)
        {
            Data.UFModule.NumericValidation(sender, e);

        }

        /// <summary>
        /// Recomputes the minimum module count from the permeate volume, target flux, minimum
        /// temperature and hours per day, using the text currently in the boxes. Load also calls it
        /// directly.
        /// </summary>
        private void txtNetPermeateVolume_Leave(object sender, EventArgs e)
        {
            double MinReqModules = Data.UFModule.Calculate_MinNoModule(this.txtNetPermeateVolume.Text, this.txtTargetInstaFlux.Text, this.txtMinDesignTemp.Text, this.txtHoursPerDay.Text, FlowSheetForm.UFClass);
            this.txtMinNoModuleReq.Text = Utilities.CheckValue(System.Convert.ToString(MinReqModules, UnitHelper.NumberFormat)).ToString("0.00");
        }

        /// <summary>
        /// Same recomputation as for the permeate volume, because hours per day is one of the four
        /// inputs of Calculate_MinNoModule.
        /// </summary>
        private void txtHoursPerDay_Leave(object sender, EventArgs e)
        {
            double MinReqModules = Data.UFModule.Calculate_MinNoModule(this.txtNetPermeateVolume.Text, this.txtTargetInstaFlux.Text, this.txtMinDesignTemp.Text, this.txtHoursPerDay.Text, FlowSheetForm.UFClass);
            this.txtMinNoModuleReq.Text = Utilities.CheckValue(System.Convert.ToString(MinReqModules, UnitHelper.NumberFormat)).ToString("0.00");
        }

        /// <summary>
        /// Warns when the recovery is outside 75 to 100 percent. Blank text is skipped, and
        /// unparsable text ends in the catch.
        /// </summary>
        private void txtUFPermeateRecovery_Leave(object sender, EventArgs e)
        {
            try
            {
                String s =string.Empty;
                s = this.txtUFPermeateRecovery.Text;

                if (txtUFPermeateRecovery.Text != "")
                {
                    if (Convert.ToDouble(txtUFPermeateRecovery.Text) < 75 || Convert.ToDouble(txtUFPermeateRecovery.Text) > 100)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("Permeate recovery should be between 75% - 100%", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                        else
                            MessageBox.Show("Permeate recovery should be between 75% - 100%", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // s holds the text as it was on entry, so the box keeps the value that was
                        // typed.
                        this.txtUFPermeateRecovery.Text = s;
                    }
                }
            }
            catch
            {
            }

        }

        private void txtNoOfTrains_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on both check and uncheck, because the two options share a group. When checked and
        /// the RO flow rates are available, it derives the net permeate from the RO train count and
        /// locks that box. Either way it recomputes the minimum module count.
        /// </summary>
        private void optIntegrated_CheckedChanged(object sender, EventArgs e)
        {
            if (optIntegrated.Checked)
            {
                // When this fails the option stays checked, but the permeate box and RO train box
                // keep their previous enabled states.
                if (ValidateIntegration())
                {
                    if (txtROTrain.Text != "" && txtROTrain.Text != " ")
                        this.txtNetPermeateVolume.Text = Data.UFModule.NetPermeateROIntegration(Convert.ToDouble(this.txtROTrain.Text));
                    else
                        this.txtNetPermeateVolume.Text = Data.UFModule.NetPermeateROIntegration(0.0);
                    this.txtNetPermeateVolume.Enabled = false;
                    this.txtROTrain.Enabled = true;

                    double MinReqModules = Data.UFModule.Calculate_MinNoModule(this.txtNetPermeateVolume.Text, this.txtTargetInstaFlux.Text, this.txtMinDesignTemp.Text, this.txtHoursPerDay.Text, FlowSheetForm.UFClass);
                    this.txtMinNoModuleReq.Text = Utilities.CheckValue(System.Convert.ToString(MinReqModules, UnitHelper.NumberFormat)).ToString("0.00");
                }
                else
                {
                    // The module count is not recomputed here, as the permeate volume was not
                    // changed.
                    return;
                }

            }
            else
            {
                // The uncheck path, taken when standalone is chosen. The permeate volume is
                // editable again and the RO train count is not used.
                double MinReqModules = Data.UFModule.Calculate_MinNoModule(this.txtNetPermeateVolume.Text, this.txtTargetInstaFlux.Text, this.txtMinDesignTemp.Text, this.txtHoursPerDay.Text, FlowSheetForm.UFClass);
                this.txtMinNoModuleReq.Text = Utilities.CheckValue(System.Convert.ToString(MinReqModules, UnitHelper.NumberFormat)).ToString("0.00");

                this.txtNetPermeateVolume.Enabled = true;
                this.txtROTrain.Enabled = false;
            }


        }

        /// <summary>
        /// Sets the standalone state: the user types the net permeate and the RO train count is
        /// disabled. optIntegrated_CheckedChanged sets the same states on its uncheck path.
        /// </summary>
        private void optStandalone_CheckedChanged(object sender, EventArgs e)
        {
            this.txtNetPermeateVolume.Enabled = true;
            this.txtROTrain.Enabled = false;
        }

        /// <summary>
        /// In integrated mode, recalculates the net permeate from the RO train count when it
        /// changes. Blank text gives "0" directly instead of calling NetPermeateROIntegration(0.0)
        /// as optIntegrated_CheckedChanged does.
        /// </summary>
        private void txtROTrain_Leave(object sender, EventArgs e)
        {
            if (optIntegrated.Checked)
            {
                if (txtROTrain.Text != "" && txtROTrain.Text != " ")
                    this.txtNetPermeateVolume.Text = Data.UFModule.NetPermeateROIntegration(Convert.ToDouble(this.txtROTrain.Text));
                else
                    this.txtNetPermeateVolume.Text = "0";
            }
        }

        /// <summary>
        /// Accepts a duration from 1 to 25 inclusive. Anything outside is reset to "0" after the
        /// message, and blank or single-space text is skipped.
        /// </summary>
        private void txtSystemIntegrityTest_Leave(object sender, EventArgs e)
        {
            if (txtSystemIntegrityTest.Text != "" && txtSystemIntegrityTest.Text != " ")
            {
                // Non-numeric text throws here, and this handler has no catch.
                if (Convert.ToDouble(this.txtSystemIntegrityTest.Text) < 1 || Convert.ToDouble(this.txtSystemIntegrityTest.Text) > 25)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("System integrity test duration should be between 0 and 25 minutes", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("系统完整性测试时间应为0-25min", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.txtSystemIntegrityTest.Text = "0";
                }
            }

        }

        /// <summary>
        /// Recomputes the maximum module sites from both rack IDs, the modules per train and the
        /// two per-train rack counts, and shows the result with two decimals. It is shared by the
        /// module and rack count boxes, both rack lists and the sub-window's OK. Only an edit in
        /// the module box itself can show the warning.
        /// </summary>
        private void txtNoModuleTrain_Leave(object sender, EventArgs e)
        {

            double RackSiteLeft;
            Int32 rackValue = Utilities.Validate(cmbRack.SelectedValue);
            Int32 rack2Value = Utilities.Validate(cmbRack2.SelectedValue);

            // CalculateMaxModuleSites also returns RackSiteLeft through its out argument. That
            // value is the limit for the warning below.
            txtModuleMaxSites.Text = Data.UFModule.CalculateMaxModuleSites(rackValue, rack2Value, txtNoModuleTrain.Text, txtNoRackSize1.Text, txtNoRackSize2.Text, out RackSiteLeft, FlowSheetForm.UFClass).ToString("0.00");
            //Show warning if no. of modules are greater than the available space

            if (sender.GetType() == typeof(TextBox) && (sender as TextBox).Name == "txtNoModuleTrain")
            {
                // The warning appears only when the module count is strictly above the space left.
                // With 48 sites left, 50 modules warn and 48 do not.
                if (Utilities.GetValue(txtNoModuleTrain.Text) > RackSiteLeft)
                {
                    // Skipped when both racks are RacksList.None. The warning is shown only when
                    // at least one rack is set.
                    if ((rackValue !=(int)RacksList.None) || (rack2Value != (int)RacksList.None))
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("Number of modules are greater than the available space ( " + RackSiteLeft.ToString() + " )", "Winflows UF", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("组件数超过可用空间 ( " + RackSiteLeft.ToString() + " )", "Winflows UF", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
