/*
 * Loads a flowsheet design into the shared WinflowsData tables when the form opens. It copies the
 * saved unit-operation flags onto the toolbar buttons and diagram controls, and enables or
 * disables the result menus as the data changes. Load wires the DataChange and recalcNeed
 * delegates to FlowSheetForm_OnDataChanged and FlowSheetForm_recalcNeed, so each later
 * OnDataChange call runs OnRecalcNeed and refreshes the menus from Globals.isRecalcNeeded. Saving
 * writes the whole WinflowsDataBase dataset as XML and then calls AcceptChanges. The closing
 * handler checks HasChanges on that dataset to decide whether to prompt, then clears the shared
 * tables, stream arrays and flowsheet flags.
 */
namespace AppUI {
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using WinflowsCalcDLL.Data;
    using WinflowsCalcDLL.Utility;
    using WinflowsCalcDLL;

    public partial class FlowSheetForm : Form {

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for COM-based features such as the
        /// common file dialogs. The message loop runs until the MDI parent window closes.
        /// </summary>
        [STAThread()]
        private static void Main() {
            Application.Run(new MDIParentForm());
        }

        /// <summary>
        /// Invokes the DataChange delegate directly, so it depends on FlowsheetForm_Load having
        /// subscribed FlowSheetForm_OnDataChanged before any call.
        /// </summary>
        private void OnDataChange() {
            DataChange();
        }

        /// <summary>
        /// Invokes recalcNeed directly; FlowsheetForm_Load subscribes FlowSheetForm_recalcNeed, and
        /// FlowSheetForm_OnDataChanged calls this after updating the recalc flag.
        /// </summary>
        private void OnRecalcNeed() {
            recalcNeed();
        }

        /// <summary>
        /// Builds the form state from the dataset in a fixed order: language, file read, default
        /// rows, unit settings, toolbar flags, control visibility, then a first OnDataChange. It
        /// ends with AcceptChanges so that closing straight away does not prompt to save.
        /// </summary>
        private void FlowsheetForm_Load(object sender, EventArgs e) {
            DAL dataAccess = new DAL();
            this.lblSysRecovery.Width = 97;
            menuFB.Visible = false;
            this.argoConcToolStripMenuItem.Visible = false;
            this.argoConcToolStripButton.Visible = false;
            toolStripLanguage.Text = "Language 语言";
            // The non-short-circuit & evaluates both size checks; the warning appears only at
            // exactly 800 by 600. Languages other than English or Chinese show no message.
            if (SystemInformation.PrimaryMonitorSize.Width == 800 & SystemInformation.PrimaryMonitorSize.Height == 600) {
                if (Globals.cmbLanguage == "English") {
                    MessageBox.Show(this, "Winflows is not compatible with your current display resolution.", Application.ProductName, MessageBoxButtons.OK);
                } else if (Globals.cmbLanguage == "Chinese") {
                    MessageBox.Show(this, "Winflows与您电脑的显示分辨率不匹配。", Application.ProductName, MessageBoxButtons.OK);
                }
            }
            // Applies the language by running the menu click handlers, before isLoading is set, so
            // those handlers see the form as not loading.
            if (toolStripMenuEnglish.Checked == true) {
                toolStripMenuEnglish_Click(sender, e);
            } else
            {
                toolStripMenuChinese_Click(sender, e);
            }
            // Both recalc flags start true, so results stay disabled until a calculation runs.
            isLoading = true;
            this.lblRO1ActualPerm.Visible = false;
            this.lblRO2ActualPerm.Visible = false;
            Globals.isRecalcNeeded = true;
            Globals.isRecalcArgoNeeded = true;
            Globals.isRO1PumpDischargePressure = false;

            // The handlers must be subscribed before the OnDataChange call near the end of this
            // method.
            this.DataChange += new DataChanged(FlowSheetForm_OnDataChanged);
            this.recalcNeed += new RecalcNeeded(FlowSheetForm_recalcNeed);

            // For an existing design, the title is set even if the file is missing. In that case
            // the dataset is left as it is and the defaults below fill any empty tables.
            if (m_isNew == false) {
                this.Text = Path.GetFileName(m_FileName);
                if (File.Exists(m_FileName)) {
                    try {
                        WinflowsData.WinflowsDataBase.Clear();
                        // A read failure clears the dataset, and loading continues with empty
                        // tables. When the file has no ProjectInfo row, one is created from the
                        // file name without its extension.
                        WinflowsData.WinflowsDataBase.ReadXml(m_FileName);
                        if (WinflowsData.ProjectInfo.Rows.Count == 0)
                            WinflowsData.ProjectInfo.Rows.Add(new object[] { Path.GetFileNameWithoutExtension(m_FileName), "", "", "", "", "" });
                    } catch (Exception) {
                        WinflowsData.WinflowsDataBase.Clear();
                    }
                }
            } else {
                this.Text = "Untitled";
            }

            // SetFlowSheet runs before the default FlowSheet row is added, so an empty table gets
            // one row with 1 followed by all-false flags.
            FlowsheetData.SetFlowSheet();
            if (WinflowsData.FlowSheet.Rows.Count == 0)
                WinflowsData.FlowSheet.Rows.Add(new object[] { 1, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false });

            try {
                // A saved units row sets UnitHelper. Otherwise a row is built from UnitHelper's
                // current values, in the table's column order with TempUnit first. A conversion
                // error is swallowed, which can leave UnitHelper only partly updated.
                if (WinflowsData.ProjectUnits.Rows.Count > 0) {
                    UnitHelper.PresUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["PressUnit"]);
                    UnitHelper.TempUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["TempUnit"]);
                    UnitHelper.FlowUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["FlowUnit"]);
                    UnitHelper.FluxUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["FluxUnit"]);
                    UnitHelper.PowerUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["PowerUnit"]);
                    UnitHelper.VolumeUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["VolumeUnit"]);
                } else {
                    WinflowsData.ProjectUnits.Clear();
                    WinflowsData.ProjectUnits.Rows.Add(new object[] { UnitHelper.TempUnit, UnitHelper.PresUnit, UnitHelper.FlowUnit, UnitHelper.FluxUnit, UnitHelper.PowerUnit, UnitHelper.VolumeUnit });
                }
            } catch {
            }
            this.viewToolStripMenuItem.Enabled = false;
            this.tabControl1.SelectedIndex = 1;
            singlePassTSButton.Checked = FlowsheetData.isSingleStage;
            twoPassTSButton.Checked = FlowsheetData.isTwoPass;
            twoStageTSButton.Checked = FlowsheetData.isTwoStage;
            threePassTSButton.Checked = FlowsheetData.isThreePass;
            // The chained assignment also stores the three-pass interstage flag in isToolStrip.
            threePassInterTSButton.Checked = isToolStrip = FlowsheetData.isThreePassInter;
            feedPreDoseToolStripButton.Checked = FlowsheetData.isFeedPreDose;
            feedAfterDoseToolStripButton.Checked = FlowsheetData.isFeedAfterDose;
            interpassDosingTSButton.Checked = FlowsheetData.isInterDose;
            preProductDoseToolStripButton.Checked = FlowsheetData.isPreProductDose;
            productDoseToolStripButton.Checked = FlowsheetData.isProductDose;
            product_1DoseToolStripButton.Checked = FlowsheetData.isProduct1Dose;
            // The analyzer button takes isArgoAnalyzer when that is set, otherwise isArgoConc. If
            // neither flag is set, its checked state is left unchanged.
            if (FlowsheetData.isArgoAnalyzer) argoAnalyzerToolStripButton.Checked = FlowsheetData.isArgoAnalyzer;
            else if (FlowsheetData.isArgoConc) argoAnalyzerToolStripButton.Checked = FlowsheetData.isArgoConc;
            feedStripperToolStripButton.Checked = FlowsheetData.isFeedStripper;
            productStripperToolStripButton.Checked = FlowsheetData.isProductStripper;
            interPassStripperTSButton.Checked = FlowsheetData.isInterStripper;
            preProductStripperToolStripButton.Checked = FlowsheetData.isPreProductStripper;
            toolStripButton15.Checked = FlowsheetData.isFeedByPass;
            interpassPumpTSButton.Checked = FlowsheetData.isInterPump;
            preProductPumpTSButton.Checked = FlowsheetData.isPreProductPump;
            EDITSButton.Checked = FlowsheetData.isEDI;
            CFTSButton.Checked = FlowsheetData.isCF;
            // Detaching UFButton_CheckedChanged keeps the restored UF state from running the
            // handler during load; it is reattached once the related label and menu item match.
            UFButton.CheckedChanged -= new System.EventHandler(this.UFButton_CheckedChanged);
            UFButton.Checked = FlowsheetData.isUF;
            lblUF.Visible = FlowsheetData.isUF;
            uFPretreatmentToolStripMenuItem.Checked = FlowsheetData.isUF;
            UFButton.CheckedChanged += new System.EventHandler(this.UFButton_CheckedChanged);

            ERITSButton.Checked = FlowsheetData.isERI;
            // Turbo and Pelton follow the units that the design selects.
            TurboTSButton.Checked = FlowsheetData.isTurbo;
            PeltonTSButton.Checked = FlowsheetData.isPelton;
            // From here each diagram control is shown only when its toolbar button is checked.
            // Several chained assignments set a label and a button together.
            txtFeedByPass.Visible = toolStripButton15.Checked;
            btnFeedStripper.Visible = feedStripperToolStripButton.Checked;
            lblChemPD.Visible = btnFeedPreDose.Visible = feedPreDoseToolStripButton.Checked;
            lblChemAD.Visible = btnFeedAfterDose.Visible = feedAfterDoseToolStripButton.Checked;
            btnProductStripper.Visible = productStripperToolStripButton.Checked;
            lblChemP.Visible = btnProductDose.Visible = productDoseToolStripButton.Checked;
            lblChemP1.Visible = btnProduct1Dose.Visible = product_1DoseToolStripButton.Checked;
            lblChemIP.Visible = btnInterpassDosing.Visible = interpassDosingTSButton.Checked;
            btnInterPassStripper.Visible = interPassStripperTSButton.Checked;
            // RO2 appears for any two-stage, two-pass or three-pass layout, while RO3 appears only
            // for the two three-pass layouts.
            btnRO2.Visible = twoStageTSButton.Checked || twoPassTSButton.Checked || threePassTSButton.Checked || threePassInterTSButton.Checked;
            btnInterpassPump.Visible = interpassPumpTSButton.Checked;
            btnRO3.Visible = threePassTSButton.Checked || threePassInterTSButton.Checked;
            lblChemPP.Visible = btnPreProductDosing.Visible = preProductDoseToolStripButton.Checked;

            btnPreProductStripper.Visible = preProductStripperToolStripButton.Checked;
            btnProductPump.Visible = preProductPumpTSButton.Checked;
            lblFeedAS.Visible = btnArgoAnalyzer.Visible = argoAnalyzerToolStripButton.Checked;
            lblConcAS.Visible = btnArgoConc.Visible = argoConcToolStripButton.Checked;

            // A checked concentrate button also checks the analyzer button, and the concentrate
            // button and label move into the analyzer's place.
            if (argoConcToolStripButton.Checked) {
                argoAnalyzerToolStripButton.Checked = argoConcToolStripButton.Checked;
                btnArgoConc.Top = btnArgoAnalyzer.Top;
                lblConcAS.Top = lblFeedAS.Top;
                btnArgoConc.Left = btnArgoAnalyzer.Left;
            }
            btnEDI.Visible = EDITSButton.Checked;
            btnERI.Visible = ERITSButton.Checked;
            btnTurbo.Visible = TurboTSButton.Checked;
            btnPelton.Visible = PeltonTSButton.Checked;
            this.SetFlowSheetControls();
            // An empty FlowSpecification table gets one default row.
            if (WinflowsData.FlowSpecification.Rows.Count == 0) {
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });
            }
            SetRecycleLabels();
            UpdateFlowRates();
            DisplayChemicalName();
            // Clearing the state flag first means FlowSheetForm_OnDataChanged leaves the flag
            // alone. Globals.isRecalcNeeded is already true from earlier, so
            // FlowSheetForm_recalcNeed disables the result menus.
            this.m_isFlowSheetStateChanged = false;
            this.OnDataChange();
            this.WindowState = FormWindowState.Maximized;
            this.MaximizeBox = false;
            // Accepting here keeps the default rows added during load from counting as unsaved
            // changes when FormClosing calls HasChanges.
            WinflowsData.WinflowsDataBase.AcceptChanges();
            isLoading = false;
            isChanged = false;
            m_isFlowSheetStateChanged = false;
            Globals.streams.Clear();

            try {
                // Looks up each nonzero ElementID by primary key in MasterData.Elements. The first
                // one missing shows a single message and stops the loop. Any exception shows the
                // same message.
                DataRow[] roRow = WinflowsData.ROElementData.Select("ElementID <> 0");
                foreach (DataRow dr in roRow) {
                    if (Convert.ToInt32(dr["ElementID"]) != 0) {
                        if (MasterData.Elements.Rows.Find(dr["ElementID"]) == null) {
                            if (Globals.cmbLanguage == "English") {
                                MessageBox.Show(this, "One or more elements not found in the Element database. \nLoad additional Elements through Options.", "Winflows");
                            } else if (Globals.cmbLanguage == "Chinese") {
                                MessageBox.Show(this, "膜元件数据库中一项或多项膜元件未找到。通过选项加载另外的膜元件。", "Winflows");
                            }
                            break;
                        }
                    }
                }
            } catch (Exception) {
                if (Globals.cmbLanguage == "English") {
                    MessageBox.Show(this, "One or more elements not found in the Element database. \nLoad additional Elements through Options.", "Winflows");
                } else if (Globals.cmbLanguage == "Chinese") {
                    MessageBox.Show(this, "膜元件数据库中一项或多项膜元件未找到。通过选项加载另外的膜元件。", "Winflows");
                }
            }

            // Replaces the stream array with 77 empty entries of 34 ions each. Only index 0 is
            // filled, from stream ID 1 if it exists.
            WinflowsData.streams = new StreamType[77];
            for (int i = 0; i < 77; i++)
                WinflowsData.streams[i] = new StreamType(34);

            DataRow dr1 = WinflowsData.WinflowsDataBase.Streams.FindByStreamID(1);
            if (dr1 != null) {
                for (int i = 0; i < 34; i++) {
                    // Ion IDs are 1-based in StreamsComposition, so Ions[0] comes from IonID 1 and
                    // Ions[33] from IonID 34.
                    WinflowsData.streams[0].Ions[i] = WinflowsData.WinflowsDataBase.StreamsComposition.FindByStreamIDIonID(1, i + 1).molal;
                }
                WinflowsData.streams[0].Temperature = Utilities.GetValue(dr1["Temperature"]);
                WinflowsData.streams[0].SDI = Utilities.GetValue(dr1["SDI"]);
                WinflowsData.streams[0].Pressure = Utilities.GetValue(dr1["Pressure"]);
                WinflowsData.streams[0].PH = Utilities.GetValue(dr1["PH"]);
                WinflowsData.streams[0].Alkalinity = Utilities.GetValue(dr1["Alkalinity"]);
                WinflowsData.streams[0].Flow = Utilities.GetValue(dr1["Flow"]);
            }



            Globals.TempFlowSpec = new DataTable();
            Globals.TempROElement = new DataTable();
            Globals.TempROData = new DataTable();
            // Stores separate copies of the flow specification, element and RO tables as they
            // stand after load, held in Globals.
            Globals.TempFlowSpec = WinflowsData.FlowSpecification.Copy();
            Globals.TempROElement = WinflowsData.ROElementData.Copy();
            Globals.TempROData = WinflowsData.ROData.Copy();
            // If any one of the three flow boxes is empty, all three are reset to "0" so the
            // conversions below have text to read.
            if ((txtFeedFlow.Text == string.Empty) || (txtProduct.Text == string.Empty) || (txtConcentrate.Text == string.Empty)) {
                txtFeedFlow.Text = "0";
                txtProduct.Text = "0";
                txtConcentrate.Text = "0";
            }
            Globals.FeedOptedFlow = Convert.ToDouble(Utilities.GetValue(txtFeedFlow.Text));
            Globals.ProdOptedFlow = Convert.ToDouble(Utilities.GetValue(txtProduct.Text));
            Globals.ConcOptedFlow = Convert.ToDouble(Utilities.GetValue(txtConcentrate.Text));


        }

        /// <summary>
        /// Enables or disables the result menus according to Globals.isRecalcNeeded and returns
        /// that flag. The same call also refreshes the boost-pressure icons, the EDI stand-alone
        /// figures and the Calculate item.
        /// </summary>
        private bool FlowSheetForm_recalcNeed() {

            if (Globals.isRecalcNeeded) { //flows sheet data changed, disable results
                this.unitOpReportsToolStripMenuItem.Enabled = false;
                this.toolStripMenuItem2.Enabled = false;
                // When a turbo result is already calculated, the two report items stay enabled
                // even while a recalculation is needed.
                if (Globals.IsTurboCalculated) {
                    this.unitOpReportsToolStripMenuItem.Enabled = true;
                    this.toolStripMenuItem2.Enabled = true;
                }
                // Resets iSkipCount. The three result items under the parent menu strip's item at
                // index 11 are found by name and disabled together.
                iSkipCount = 0;
                ((((((this.MdiParent as MDIParentForm).Controls["menuStrip1"]) as MenuStrip).Items[11])
                    as ToolStripMenuItem).DropDownItems["capexOpexToolStripMenuItem"]).Enabled = false;
                ((((((this.MdiParent as MDIParentForm).Controls["menuStrip1"]) as MenuStrip).Items[11])
                    as ToolStripMenuItem).DropDownItems["streamDataResultsToolStripMenuItem"]).Enabled = false;
                ((((((this.MdiParent as MDIParentForm).Controls["menuStrip1"]) as MenuStrip).Items[11])
                    as ToolStripMenuItem).DropDownItems["explorerDataResultsToolStripMenuItem"]).Enabled = false;

            } else {
                // With no recalc pending, every result menu item, including the three on the
                // parent menu strip, is enabled.
                this.viewToolStripMenuItem.Enabled = true;
                this.unitOpReportsToolStripMenuItem.Enabled = true;
                this.toolStripMenuItem2.Enabled = true;
                ((((((this.MdiParent as MDIParentForm).Controls["menuStrip1"]) as MenuStrip).Items[11])
                    as ToolStripMenuItem).DropDownItems["capexOpexToolStripMenuItem"]).Enabled = true;
                ((((((this.MdiParent as MDIParentForm).Controls["menuStrip1"]) as MenuStrip).Items[11])
                    as ToolStripMenuItem).DropDownItems["streamDataResultsToolStripMenuItem"]).Enabled = true;
                ((((((this.MdiParent as MDIParentForm).Controls["menuStrip1"]) as MenuStrip).Items[11])
                    as ToolStripMenuItem).DropDownItems["explorerDataResultsToolStripMenuItem"]).Enabled = true;
            }


            SetBoostPressureIcons();

            if (WinflowsData.EDI.Rows.Count > 0 && FlowsheetData.isEDIStandAlone) {
                // A stand-alone EDI shows product flow from EDI row 17, converted to the external
                // flow unit and rounded to 2 places. Recovery comes from row 25, rounded and shown
                // with a percent sign.
                txtProduct.Text = Math.Round(UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.EDI.Rows[17]["Value"]), UnitHelper.FlowUnit), 2).ToString();
                this.unitOpReportsToolStripMenuItem.Enabled = true;
                this.toolStripMenuItem2.Enabled = true;
                this.txtSysRecovery.Text = Math.Round(Convert.ToDouble(WinflowsData.EDI.Rows[25]["Value"]), 2).ToString() + "%";
            }
            // Calculate rule: without auto design, it is enabled only if ROData has rows. It is
            // then forced on when this is not the first calculation or auto design is set. For
            // example, with no auto design, empty ROData and first calculation true, it stays
            // disabled; with first calculation false, it is enabled.
            if (!FlowsheetData.isAutoDesign)
                this.calculateToolStripMenuItem.Enabled = ((WinflowsData.ROData.Rows.Count > 0) ? true : false);
            if ((!FlowsheetData.isCalculateFirstTime) || (FlowsheetData.isAutoDesign)) this.calculateToolStripMenuItem.Enabled = true;
            return Globals.isRecalcNeeded;
        }

        /// <summary>
        /// Sets isRecalcNeeded only to true, never back to false. It always runs the recalc handler
        /// and returns the local state flag.
        /// </summary>
        private bool FlowSheetForm_OnDataChanged() {
            if (m_isFlowSheetStateChanged)
                Globals.isRecalcNeeded = true;
            OnRecalcNeed();
            return m_isFlowSheetStateChanged;
        }

        private void splitter2_SplitterMoved(System.Object sender,
                   System.Windows.Forms.SplitterEventArgs e) {
        }

        /// <summary>
        /// Always shows the Save dialog, even when a file name is known. Cancelling writes nothing,
        /// and any error while saving is shown to the user.
        /// </summary>
        private void SaveAsExistingProgram() {
            // The dialog starts with the current file name when one is known.
            SaveFileDialog d = new SaveFileDialog();
            String ProjectName = string.Empty;
            d.AddExtension = true;
            d.Filter = "WinFlows Files (*.win)| *.win";
            try {
                if (m_FileName != null)
                    if (m_FileName != string.Empty)
                        ProjectName = Path.GetFileName(m_FileName);
                d.OverwritePrompt = true;
                d.FileName = ProjectName;
                if (d.ShowDialog() == DialogResult.OK) {
                    m_FileName = d.FileName;
                    // The project name always follows the chosen file name. It goes into a new
                    // ProjectInfo row or overwrites ProjectName in the first row.
                    if (WinflowsData.ProjectInfo.Rows.Count == 0)
                        WinflowsData.ProjectInfo.Rows.Add(new object[] { Path.GetFileNameWithoutExtension(m_FileName), "", "", "", "", "" });
                    else {
                        String ProjName = "";
                        ProjName = Path.GetFileNameWithoutExtension(m_FileName);
                        WinflowsData.ProjectInfo.Rows[0]["ProjectName"] = ProjName;
                    }
                } else
                    return;
                // Flowsheet flags go into the dataset before writing, so the saved XML includes
                // the current layout.
                this.UpdateFlowsheetState();
                this.m_isFlowSheetStateChanged = false;
                this.OnDataChange();
                // AcceptChanges runs only after WriteXml succeeds. After a failed write,
                // HasChanges stays true, and FormClosing uses that to keep the form open.
                WinflowsData.WinflowsDataBase.WriteXml(m_FileName);
                WinflowsData.WinflowsDataBase.AcceptChanges();
            } catch (Exception ex) {
                MessageBox.Show(this, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
            }

        }

        /// <summary>
        /// Pending flowsheet state is written into the dataset first so that HasChanges reflects
        /// it.
        /// </summary>
        private void FlowSheetForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (m_isFlowSheetStateChanged)
                UpdateFlowsheetState();
            bool blnDataChanged = WinflowsData.WinflowsDataBase.HasChanges();
            if (blnDataChanged || m_isFlowSheetStateChanged || isChanged) {
                DialogResult d;
                if (Globals.cmbLanguage == "English") {
                    d = (MessageBox.Show("Do you want to save the design?", Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question));
                } else {
                    // Every language other than English gets the Chinese prompt.
                    d = (MessageBox.Show("你要保存的设计？", Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question));
                }
                if (d == DialogResult.Yes) {
                    SaveAsExistingProgram();
                    // Changes still present after the save mean the dialog was cancelled or the
                    // write failed, so closing is cancelled.
                    if (WinflowsData.WinflowsDataBase.HasChanges()) {
                        e.Cancel = true;
                        return;
                    }
                } else if (d == DialogResult.Cancel) {
                    e.Cancel = true;
                    return;
                }
            }
            // Each path that reaches this point, including answering No, clears the shared RO
            // data, dataset, flowsheet flags, temperature and streams, and undoes the toolbar
            // merge.
            Array.Clear(RODataHelper.roData, 0, RODataHelper.roData.Length);
            WinflowsData.WinflowsDataBase.Clear();
            FlowsheetData.ResetFlowSheet();
            Globals.Temperature = 25;
            Globals.streams.Clear();
            ToolStripManager.RevertMerge(childToolstrip);
            WinflowsData.streams = null;
            this.Text = "";
        }

        /// <summary>
        /// Returns a vertical position offset from the RO1 or RO2 button, chosen by the row's first
        /// column. Values not listed give 0. The first check is separate from the chain below, and
        /// the chain does not match 32, so 32 keeps its value. Example: btnRO1.Top 300 with 46
        /// gives 155.
        /// </summary>
        private float GetDoseValue(DataRow dr) {
            float dose = 0;

            if (Convert.ToInt32(dr[0]) == 32) {
                dose = (this.btnRO1.Top - 80);
            }
            if (Convert.ToInt32(dr[0]) == 46 || Convert.ToInt32(dr[0]) == 67) {
                dose = (this.btnRO1.Top - 145);
            } else if (Convert.ToInt32(dr[0]) == 55 || Convert.ToInt32(dr[0]) == 58) {
                dose = (this.btnRO1.Top - 80);
            } else if (Convert.ToInt32(dr[0]) == 47 || Convert.ToInt32(dr[0]) == 68) {
                dose = (this.btnRO2.Top - 108);
            }
            return dose;
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e) {
            // Returns without saving when the file name equals this fixed path literal.
            if (m_FileName == "c:\\new molal test.win")
                return;
            // After SaveDiagram, the state flag is cleared and OnDataChange refreshes the menus.
            SaveDiagram();
            this.m_isFlowSheetStateChanged = false;
            this.OnDataChange();
        }

    }
}
