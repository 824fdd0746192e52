using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
    /// <summary>
    /// Stream slots the flowsheet reads for a recycle given as a percentage: the membrane feed
    /// leaving the high-pressure pump (before the recycle joins it) and the total permeate.
    /// </summary>
    public enum Stream
    {
        OverPressure = StreamsHelper.STRM_FEED_AFTER_PUMP,
        ToPermeate = StreamsHelper.STRM_TOTAL_PERM
    }

    public partial class FlowSheetForm : Form
    {
        /// <summary>
        /// The `AppUI.FlowSheetForm` resources (button images, tray locations). While the
        /// resource file is not in the build, an image key gives a blank placeholder.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new PlaceholderResourceManager("AppUI.FlowSheetForm", typeof(FlowSheetForm).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Keeps the toolbar and the Flowsheet menu in step with the flowsheet flags on every
        /// repaint: the layout marks, and which toggles the layout allows (inter-pass units need
        /// two passes or stages, the second inter-pass units need three passes). Only Checked of
        /// the layout items (which have Click handlers) and Enabled states are set here, so no
        /// toggle handler runs.
        /// </summary>
        private void SetToolBar()
        {
            bool threePass = FlowsheetData.isThreePass || FlowsheetData.isThreePassInter;
            bool multiArray = !FlowsheetData.isSingleStage && (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || threePass);
            bool layouts = !FlowsheetData.isEDIStandAlone && !isCalcsRunning;

            singlePassToolStripMenuItem.Checked = singlePassTSButton.Checked = FlowsheetData.isSingleStage;
            twoPassToolStripMenuItem.Checked = twoPassTSButton.Checked = FlowsheetData.isTwoPass;
            twoStageToolStripMenuItem.Checked = twoStageTSButton.Checked = FlowsheetData.isTwoStage;
            threePassToolStripMenuItem.Checked = threePassTSButton.Checked = FlowsheetData.isThreePass;
            threePassInterToolStripMenuItem.Checked = threePassInterTSButton.Checked = FlowsheetData.isThreePassInter;

            foreach (ToolStripItem item in new ToolStripItem[] { singlePassTSButton, twoPassTSButton, twoStageTSButton, threePassTSButton,
                threePassInterTSButton, singlePassToolStripMenuItem, twoPassToolStripMenuItem, twoStageToolStripMenuItem,
                threePassToolStripMenuItem, threePassInterToolStripMenuItem })
                item.Enabled = layouts;

            interDosingToolStripMenuItem.Enabled = interpassDosingTSButton.Enabled = multiArray;
            cO2StripperInterToolStripMenuItem.Enabled = interPassStripperTSButton.Enabled = multiArray;
            interpumpTSMenuItem1.Enabled = interpassPumpTSButton.Enabled = multiArray;
            preProductDosingToolStripMenuItem.Enabled = preProductDoseToolStripButton.Enabled = threePass;
            cO2StripperPreProductToolStripMenuItem.Enabled = preProductStripperToolStripButton.Enabled = threePass;
            preProductPumpToolStripMenuItem.Enabled = preProductPumpTSButton.Enabled = threePass;
            toolStripButton1.Enabled = calculateToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// Recomputes the diagram's flows after any change of layout, unit or flow input: the
        /// recovery boxes that are shown are stored in FlowSpecification, the flows of the current
        /// layout are recalculated (UpdateFlowRates, Calculation.Calculate*Flows), and the recycle
        /// and chemical labels follow.
        /// </summary>
        private void UpdateFlowrateValues()
        {
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });
            DataRow spec = WinflowsData.FlowSpecification.Rows[0];
            StoreRecovery(txtRecovery1, spec, "Recovery1");
            StoreRecovery(txtRecovery2, spec, "Recovery2");
            StoreRecovery(txtRecovery3, spec, "Recovery3");

            UpdateFlowRates();
            SetRecycleLabels();
            AlignChemLabels();
        }

        /// <summary>A shown recovery box with a value between 0 and 100 % is the array's recovery.</summary>
        private static void StoreRecovery(TextBox box, DataRow spec, string column)
        {
            double value;
            if (box.Visible && double.TryParse(box.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) && value > 0 && value < 100)
                spec[column] = value;
        }

        /// <summary>
        /// Shows the recycle and bypass boxes and labels the flow specification calls for. The
        /// concentrate recycle to the first pass is off while an energy-recovery device is in
        /// the flowsheet; the second-pass recycles need two or three passes and the third-pass
        /// ones three passes.
        /// </summary>
        private void SetRecycleLabels()
        {
            txtFeedByPass.Visible = label13.Visible = FlowsheetData.isFeedByPass;
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
            {
                txtRecycle.Visible = lblRecycle1Flow.Visible = false;
                lblRecycle2Flow.Visible = lblRecycle3Flow.Visible = lblRecycle4Flow.Visible = lblRecycle5Flow.Visible = false;
                FlowsheetData.isRecycle = false;
                return;
            }
            DataRow spec = WinflowsData.FlowSpecification.Rows[0];
            bool threePass = FlowsheetData.isThreePass || FlowsheetData.isThreePassInter;
            bool secondPass = FlowsheetData.isTwoPass || threePass;
            bool energyRecovery = FlowsheetData.isERI || FlowsheetData.isTurbo || FlowsheetData.isPelton;

            double recycle = Utilities.GetValue(spec["Recycle"]);
            bool recycle1 = recycle > 0 && !energyRecovery;
            bool recycle2 = Utilities.GetValue(spec["Recycle2"]) > 0 && secondPass;
            bool recycle3 = Utilities.GetValue(spec["Recycle3"]) > 0 && secondPass;
            bool recycle4 = Utilities.GetValue(spec["Recycle4"]) > 0 && threePass;
            bool recycle5 = Utilities.GetValue(spec["Recycle5"]) > 0 && threePass;

            txtRecycle.Visible = lblRecycle1Flow.Visible = recycle1;
            if (recycle1)
            {
                bool percent = spec["isRecyclePercent"] != DBNull.Value && Convert.ToBoolean(spec["isRecyclePercent"]);
                txtRecycle.Text = percent ? recycle.ToString("0.##") + " %"
                    : UnitHelper.ToExtFlow(recycle, UnitHelper.FlowUnit).ToString("0.00");
            }
            lblRecycle2Flow.Visible = recycle2;
            lblRecycle3Flow.Visible = recycle3;
            lblRecycle4Flow.Visible = recycle4;
            lblRecycle5Flow.Visible = recycle5;
            FlowsheetData.isRecycle = recycle1 || recycle2 || recycle3 || recycle4 || recycle5;
        }

        /// <summary>
        /// Writes the chemical of each dose point (from the Dosing table and the master chemical
        /// list) over its button, and the antiscalant treatment over the analyzer buttons.
        /// </summary>
        private void DisplayChemicalName()
        {
            try
            {
                WinflowsCalcDLL.Dosing.DisplayChemicalName();
            }
            catch (Exception)
            {
                // A chemical no longer in the master list leaves its dose point named "None".
            }
            lblChemPD.Text = Globals.FeedPreChem;
            lblChemAD.Text = Globals.FeedAfterChem;
            lblChemIP.Text = Globals.InterPassChem;
            lblChemPP.Text = Globals.PreProdChem;
            lblChemP1.Text = Globals.Prod1Chem;
            lblChemP.Text = Globals.ProdChem;
            lblFeedAS.Text = Globals.FeedAS;
            lblConcAS.Text = Globals.ConcAS;
            AlignChemLabels();
        }

        /// <summary>Centres each chemical label 13 pixels above its button.</summary>
        private void AlignChemLabels()
        {
            AlignOver(lblChemPD, btnFeedPreDose);
            AlignOver(lblChemAD, btnFeedAfterDose);
            AlignOver(lblChemIP, btnInterpassDosing);
            AlignOver(lblChemPP, btnPreProductDosing);
            AlignOver(lblChemP1, btnProduct1Dose);
            AlignOver(lblChemP, btnProductDose);
            AlignOver(lblFeedAS, btnArgoAnalyzer);
            AlignOver(lblConcAS, btnArgoConc);
        }

        private static void AlignOver(Label label, Button button)
        {
            label.Top = button.Top - 13;
            label.Left = button.Left + button.Width / 2 - label.Width / 2;
        }

        /// <summary>Removes the RO array of a pass (1 to 3): its ROData row and its banks.</summary>
        private void ClearROInfo(int pass)
        {
            DataRow row = WinflowsData.ROData.Rows.Find(pass);
            if (row != null)
                row.Delete();
            foreach (DataRow bank in WinflowsData.ROElementData.Select("Pass = " + pass))
                bank.Delete();
        }

        /// <summary>Removes the chemical of a dose point (1 feed pre-dose ... 6 product dose 1).</summary>
        private void ClearChemicalInfo(int dosePoint)
        {
            DataRow row = WinflowsData.Dosing.Rows.Find(dosePoint);
            if (row != null)
                row.Delete();
        }

        /// <summary>
        /// Removes a stripper's settings (1 feed, 2 inter-pass, 3 pre-product, 4 product); the
        /// toggles then add a row with every gas off.
        /// </summary>
        private void ClearStripperInfo(int stripper)
        {
            DataRow row = WinflowsData.Stripping.Rows.Find(stripper);
            if (row != null)
                row.Delete();
        }

        /// <summary>
        /// Removes an antiscalant analyzer's settings (1 on the feed, 2 on the concentrate) and
        /// marks its stream untreated.
        /// </summary>
        private void ClearArgoInfo(int analyzer)
        {
            DataRow row = WinflowsData.Argo.Rows.Find(analyzer);
            if (row != null)
                row.Delete();
            if (analyzer == 1)
                Globals.FeedAS = "UNTREATED";
            else
                Globals.ConcAS = "UNTREATED";
            lblFeedAS.Text = Globals.FeedAS;
            lblConcAS.Text = Globals.ConcAS;
        }

        /// <summary>
        /// Every flowsheet after the first of a session starts from the state a fresh start has:
        /// the previous flowsheet cleared the design data when it closed, and the calculation
        /// state, unit modules and locations of the product units start over here.
        /// </summary>
        private void LoadOnNewProject()
        {
            FlowsheetData.ResetFlowSheet();
            FlowsheetData.isCalculateFirstTime = false;
            FlowsheetData.isEDIStandAlone = false;
            FlowsheetData.Product = 0;
            Globals.isRecalcNeeded = true;
            Globals.isRecalcArgoNeeded = true;
            Globals.IsTurboCalculated = false;
            Globals.IsEDICalculated = false;
            Globals.streams.Clear();
            Array.Clear(RODataHelper.roData, 0, RODataHelper.roData.Length);
            UFClass = new UFModule();
            classFB = new FeedBleed();
        }

        /// <summary>
        /// The UF pretreatment toggle, shared by the toolbar button and its menu item. Turning it
        /// on shows the UF unit before the feed and opens the UF design, as a unit button does.
        /// </summary>
        private void UFButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
                UFButton.Checked = (sender as ToolStripMenuItem).Checked;
            else
                uFPretreatmentToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
            if (FlowsheetData.isUF == UFButton.Checked)
                return;
            FlowsheetData.isUF = UFButton.Checked;
            lblUF.Visible = btnUF.Visible = FlowsheetData.isUF;
            m_isFlowSheetStateChanged = true;
            OnDataChange();
            if (FlowsheetData.isUF && !isLoading)
                OpenUFInputs();
            MainPanel.Refresh();
        }

        /// <summary>
        /// The UF panel is shared by every flowsheet (static); it leaves the closed form so it is
        /// not disposed with it.
        /// </summary>
        private void FlowSheetForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            tabPage1.Controls.Remove(pnlUF);
        }

        private void btnUF_Click(object sender, EventArgs e)
        {
            OpenUFInputs();
        }

        /// <summary>The UF design works on the shared FlowSheetForm.UFClass module.</summary>
        private void OpenUFInputs()
        {
            UFInputs ufInputs = new UFInputs();
            if (ufInputs.ShowDialog(this) == DialogResult.OK)
            {
                m_isFlowSheetStateChanged = true;
                OnDataChange();
            }
        }

        private void toolStripMenuEnglish_Click(object sender, EventArgs e)
        {
            SetLanguage("English");
        }

        private void toolStripMenuChinese_Click(object sender, EventArgs e)
        {
            SetLanguage("Chinese");
        }

        /// <summary>
        /// Switches the program's language (Globals.cmbLanguage, read by every form) and redraws
        /// the flowsheet and the main window's menus in it. The Chinese texts come from the
        /// AppUI.ChineseResx resources; without them the English menu texts stay.
        /// </summary>
        private void SetLanguage(string language)
        {
            Globals.cmbLanguage = language;
            Globals.IsChinese = language == "Chinese";
            toolStripMenuEnglish.Checked = !Globals.IsChinese;
            toolStripMenuChinese.Checked = Globals.IsChinese;
            if (Globals.IsChinese)
                Utility.SettingCulture("AppUI.ChineseResx.WaterAnalysisForm");
            btnWaterAnalysis.Text = Globals.IsChinese ? Utility.ControlValue("strWatAnaFor") : "Water\nanalysis";
            if (Globals.IsChinese)
            {
                try
                {
                    Utility.SettingCulture("AppUI.ChineseResx.FlowSheetForm");
                    ApplyText(fileToolStripMenuItem, "strFile");
                    ApplyText(saveToolStripMenuItem, "strSave");
                    ApplyText(saveAsToolStripMenuItem, "strSaveAs");
                    ApplyText(inputToolStripMenuItem, "strInput");
                    ApplyText(projectInfoToolStripMenuItem, "strProjectInfo");
                    ApplyText(flowsheetToolStripMenuItem2, "strFlowsheet1");
                    ApplyText(flowsheetToolStripMenuItem1, "strFlowsheet");
                    ApplyText(feedToolStripMenuItem, "strFeed");
                    ApplyText(arrayDataToolStripMenuItem, "strArrayData");
                    ApplyText(flowRatesToolStripMenuItem, "strFlowRates");
                    ApplyText(scalingStrippingToolStripMenuItem1, "strDoseing");
                    ApplyText(cO2StrippingToolStripMenuItem, "strStripping");
                    ApplyText(pumpingToolStripMenuItem, "strPump");
                    ApplyText(calculateToolStripMenuItem, "strCalculate");
                    ApplyText(viewToolStripMenuItem, "strView");
                    ApplyText(errorToolStripMenuItem, "strError");
                    ApplyText(streamDataToolStripMenuItem, "strStreamData");
                    ApplyText(explorerToolStripMenuItem, "strExplorer");
                    ApplyText(unitOpReportsToolStripMenuItem, "strReports");
                    ApplyText(resultsToolStripMenuItem, "strGenerateReport");
                    ApplyText(toolStripMenuItem2, "strGeneratePDFReport");
                    ApplyText(reportOptionsToolStripMenuItem, "strReportOptions");
                    ApplyText(StepUptoolStripMenuItem, "strStepUpFunction");
                    ApplyText(toolStripMenuItem1, "strMixSplit");
                    ApplyText(combineStagesToolStripMenuItem, "strCombineStages");
                    ApplyText(cfToolStripMenuItem, "strCartridgeFilter");
                    ApplyText(uFPretreatmentToolStripMenuItem, "UFPretreatment");
                }
                catch (MissingManifestResourceException)
                {
                }
            }
            else
            {
                fileToolStripMenuItem.Text = "&File";
                saveToolStripMenuItem.Text = "&Save";
                saveAsToolStripMenuItem.Text = "Save &As...";
                inputToolStripMenuItem.Text = "Input";
                projectInfoToolStripMenuItem.Text = "Project information";
                flowsheetToolStripMenuItem2.Text = "Flowsheet configuration...";
                flowsheetToolStripMenuItem1.Text = "Flowsheet";
                feedToolStripMenuItem.Text = "Feed water analysis";
                arrayDataToolStripMenuItem.Text = "Array data";
                flowRatesToolStripMenuItem.Text = "Flow rates";
                scalingStrippingToolStripMenuItem1.Text = "Dosing";
                cO2StrippingToolStripMenuItem.Text = "CO2 stripping";
                pumpingToolStripMenuItem.Text = "Pumps";
                calculateToolStripMenuItem.Text = "&Calculate";
                viewToolStripMenuItem.Text = "View";
                errorToolStripMenuItem.Text = "Errors and warnings";
                streamDataToolStripMenuItem.Text = "Stream data";
                explorerToolStripMenuItem.Text = "Explorer";
                unitOpReportsToolStripMenuItem.Text = "Reports";
                resultsToolStripMenuItem.Text = "Generate report (Excel)";
                toolStripMenuItem2.Text = "Generate PDF report";
                reportOptionsToolStripMenuItem.Text = "Report options";
                StepUptoolStripMenuItem.Text = "Step-up function";
                toolStripMenuItem1.Text = "Mix / split streams";
                combineStagesToolStripMenuItem.Text = "Combine stages";
                cfToolStripMenuItem.Text = "Cartridge filter";
                uFPretreatmentToolStripMenuItem.Text = "UF pretreatment";
            }
            // The diagram, its tabs and the Flowsheet menu's toggles: the resource text in Chinese.
            btnFeed.Text = Globals.IsChinese ? Utility.ControlValue("lblFeed") : "Feed";
            foreach (Label label in new Label[] { lblRecovery1, lblRecovery2, lblRecovery3 })
                label.Text = Globals.IsChinese ? Utility.ControlValue("Recovery") : "Recovery";
            foreach (Label label in new Label[] { lblArrRecovery1, lblArrRecovery2, lblArrRecovery3 })
                label.Text = Globals.IsChinese ? Utility.ControlValue("lblArrRecovery1") : "Array recovery";
            lblSysRecovery.Text = Globals.IsChinese ? Utility.ControlValue("strSystemRecovery") : "System recovery";
            tabPage1.Text = Globals.IsChinese ? Utility.ControlValue("UFPretreatment") : "UF pretreatment";
            tabPage2.Text = Globals.IsChinese ? Utility.ControlValue("Flowsheet") : "Flowsheet";
            toolStripLabel1.Text = Globals.IsChinese ? Utility.ControlValue("Flowsheet") : "Flowsheet:";
            toolStripLabel2.Text = Globals.IsChinese ? Utility.ControlValue("dosing") : "Dosing:";
            toolStripLabel3.Text = Globals.IsChinese ? Utility.ControlValue("Stripping") : "Stripping:";
            toolStripButton1.Text = Globals.IsChinese ? Utility.ControlValue("strCalculate") : "Calculate";
            singlePassToolStripMenuItem.Text = Globals.IsChinese ? Utility.ControlValue("strSinglePass") : "Single pass";
            twoPassToolStripMenuItem.Text = Globals.IsChinese ? Utility.ControlValue("strTwoPass") : "Two pass";
            twoStageToolStripMenuItem.Text = Globals.IsChinese ? Utility.ControlValue("strBrineStaged") : "Two stage (brine staged)";
            threePassToolStripMenuItem.Text = Globals.IsChinese ? Utility.ControlValue("strThreePassFeed") : "Three pass (feed)";
            threePassInterToolStripMenuItem.Text = Globals.IsChinese ? Utility.ControlValue("strThreePassInter") : "Three pass (inter)";
            feedPreDosingToolStripMenuItem.Text = Globals.IsChinese ? Utility.ControlValue("strFeedPreDosing") : "Feed pre-dosing";
            feedAfterDosigingToolStripMenuItem.Text = Globals.IsChinese ? Utility.ControlValue("strFeedAfterDosing") : "Feed after-dosing";
            argoAnalyzerToolStripMenuItem.Text = Globals.IsChinese ? Utility.ControlValue("strArgoAnalyzer") : "Antiscalant analyzer";
            argoConcToolStripMenuItem.Text = Globals.IsChinese ? Utility.ControlValue("strArgoAnalyzerConc") : "Antiscalant analyzer (concentrate)";
            cO2StripperProductToolStripMenuItem.Text = Globals.IsChinese ? Utility.ControlValue("strProductStripper") : "Product stripper";
            feedBypassToolStripMenuItem.Text = Globals.IsChinese ? Utility.ControlValue("strFeedBypass") : "Feed bypass";
            eDIToolStripMenuItem.Text = Globals.IsChinese ? Utility.ControlValue("strEDI") : "EDI";
            workExchangerToolStripMenuItem.Text = Globals.IsChinese ? Utility.ControlValue("strWorkPressure") : "Energy recovery device";
            pressureExchangerToolStripMenuItem.Text = Globals.IsChinese ? Utility.ControlValue("strTurbo") : "Turbocharger";
            peltonWheelToolStripMenuItem.Text = Globals.IsChinese ? Utility.ControlValue("strPeltonWheel") : "Pelton wheel";
            optionsToolStripMenuItem.Text = Globals.IsChinese ? Utility.ControlValue("strOptions") : "&Options";
            if (MdiParent is MDIParentForm)
                ((MDIParentForm)MdiParent).ApplyLanguage();
            if (!isLoading && IsHandleCreated)
            {
                SetFlowSheetControls();
                DisplayChemicalName();
                MainPanel.Refresh();
            }
        }

        /// <summary>A resource text, when the resources hold one.</summary>
        private static void ApplyText(ToolStripItem item, string key)
        {
            string text = Utility.ControlValue(key);
            if (!string.IsNullOrEmpty(text))
                item.Text = text;
        }

        /// <summary>
        /// Looks resources up as usual; an image key that the resources lack (or the whole
        /// resource file, while it is not in the build) gives a blank placeholder picture.
        /// </summary>
        private class PlaceholderResourceManager : ResourceManager
        {
            public PlaceholderResourceManager(string baseName, System.Reflection.Assembly assembly)
                : base(baseName, assembly)
            {
            }

            public override object GetObject(string name, CultureInfo culture)
            {
                object value = null;
                try
                {
                    value = base.GetObject(name, culture);
                }
                catch (MissingManifestResourceException)
                {
                }
                if (value == null && name != null && name.EndsWith(".Image", StringComparison.Ordinal))
                    value = new Bitmap(36, 36);
                return value;
            }
        }
    }
}
