/*
 * Part of the flowsheet window: it handles the toolbar and menu toggles for the two product dosing
 * points, EDI and the Argo analyzer, the feed flow box, and the Calculate command. Each toggle
 * handler keeps a toolbar button and its menu item in step and writes the choice into
 * FlowsheetData flags. When a toggle is switched on from the toolbar, it opens a locator dialog
 * and then places the flowsheet button next to an RO unit button, according to the first column of
 * the locator row. Calculate checks the feed, flows, RO data and chosen dosing chemicals, then
 * runs the Simulator dialog and shows warnings. When EDI is present, Calculate runs itself a
 * second time after the EDI calculation, guarded by iSkipCount, and then opens the Explorer
 * results dialog. The handlers share state through the static FlowsheetData, Globals and
 * WinflowsData tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using System.Diagnostics;
using WinflowsCalcDLL;
using AppUI.Properties;
using CapexOpexCostEstimate;


namespace AppUI
{
    public partial class FlowSheetForm : Form
    {
        #region Dosing

        /// <summary>
        /// Toggles product dosing point 2. The locator dialog and button placement run only when
        /// the sender is the toolbar button. Clearing the toggle removes this point's DoseLocator
        /// row and resets its chemical to "None".
        /// </summary>
        private void productDoseToolStripButton_CheckedChanged(object sender, EventArgs e)
        {

            // Mirrors the new checked state onto the other control, so the menu item and the
            // toolbar button always agree.
            if (sender.GetType() == typeof(ToolStripMenuItem))
                productDoseToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
            else
                productDosingToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;

            FlowsheetData.isProductDose = productDoseToolStripButton.Checked;
            m_isFlowSheetStateChanged = true;
            OnDataChange();

            if (sender.GetType() == typeof(ToolStripButton))
            {
                //Product 2
                FlowsheetData.Product = 2;
                if (FlowsheetData.isProductDose)
                {
                    if (!isLoading)
                    {
                        DoseLocator fd = new DoseLocator();
                        // Cancelling turns dosing back off and unchecks the menu item. The early
                        // return skips the chemical-name and flow refresh at the end.
                        if (fd.ShowDialog() == DialogResult.Cancel)
                        {
                            FlowsheetData.isProductDose = false;
                            productDosingToolStripMenuItem.Checked = false;
                            return;
                        }
                    }
                }

                // With no location rows the dose point cannot be placed, so it is disabled and its
                // button and label are hidden.
                if (WinflowsData.DoseLocator.Rows.Count == 0)
                {
                    FlowsheetData.isProductDose = false;
                    btnProductDose.Visible = lblChemP.Visible = false;
                    return;
                }

                if (productDoseToolStripButton.Checked)
                {
                    Product2Checked();
                }
            }

            // Off path: clears chemical slot 5. It removes the row keyed by FlowsheetData.Product
            // only when that row's second column equals 2, so a row that belongs to product point
            // 1 is left alone.
            if (!FlowsheetData.isProductDose)
            {
                Globals.ProdChem = "None";
                ClearChemicalInfo(5);
                DataRow r = WinflowsData.DoseLocator.Rows.Find(FlowsheetData.Product);
                if (r != null)
                {
                    if (Convert.ToInt32(r[1]) == 2)
                    {
                        WinflowsData.DoseLocator.Rows.Remove(WinflowsData.DoseLocator.Rows.Find(FlowsheetData.Product));
                        FlowsheetData.isProductDose = false;
                        btnProductDose.Visible = lblChemP.Visible = false;
                    }
                }

            }
            else
            {
                // On path: commits every pending change in the dataset, including any location row
                // added by the dialog.
                WinflowsData.WinflowsDataBase.AcceptChanges();
            }

            // Every path that does not return early ends by redrawing the chemical labels, flow
            // values and panel.
            DisplayChemicalName();
            UpdateFlowrateValues();
            MainPanel.Refresh();
        }

        /// <summary>
        /// Places the product 2 dose button above an RO unit button, choosing the unit and
        /// horizontal offset from the first column of the DoseLocator row and the flowsheet layout
        /// flags. Its label is then centred over the button.
        /// </summary>
        private void Product2Checked()
        {
            FlowsheetData.Product = 2;
            DataRow r = WinflowsData.DoseLocator.Rows.Find(FlowsheetData.Product);
            if (r != null)
            {
                // Each branch puts the button 182 pixels above the chosen RO button. Only the left
                // offset and which RO button is used vary with the location value and the stage or
                // pass layout.
                if (Convert.ToInt32(r[0]) == 32)
                {
                    if (FlowsheetData.isTwoStage || FlowsheetData.isTwoPass)
                    {
                        btnProductDose.Top = btnRO2.Top - 182;
                        btnProductDose.Left = btnRO2.Right + 50;
                    }
                    else if (FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
                    {
                        btnProductDose.Top = btnRO3.Top - 182;
                        btnProductDose.Left = btnRO3.Right + 60;
                    }
                    else
                    {
                        btnProductDose.Top = btnRO1.Top - 182;
                        btnProductDose.Left = btnRO1.Right + 100;
                    }
                }
                else if (Convert.ToInt32(r[0]) == 46 || Convert.ToInt32(r[0]) == 67)
                {
                    if (FlowsheetData.isTwoStage || FlowsheetData.isTwoPass)
                    {
                        btnProductDose.Top = btnRO2.Top - 182;
                        btnProductDose.Left = btnRO1.Right + 30;
                    }
                    else if (FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
                    {
                        btnProductDose.Top = btnRO3.Top - 182;
                        btnProductDose.Left = btnRO2.Right + 30;
                    }
                    else
                    {
                        btnProductDose.Top = btnRO1.Top - 182;
                        btnProductDose.Left = btnRO1.Right + 80;
                    }
                }
                else if (Convert.ToInt32(r[0]) == 47 || Convert.ToInt32(r[0]) == 68)
                {
                    // For these two location values the button always goes beside RO2, whatever
                    // the layout.
                    btnProductDose.Top = btnRO2.Top - 182;
                    btnProductDose.Left = btnRO2.Right + 50;
                }
                else
                {

                    if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
                    {
                        btnProductDose.Top = btnRO2.Top - 182;
                        btnProductDose.Left = btnRO2.Right + 80;
                    }
                    else if (FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
                    {
                        btnProductDose.Top = btnRO3.Top - 182;
                        btnProductDose.Left = btnRO3.Right + 80;
                    }
                    else
                    {
                        btnProductDose.Top = btnRO1.Top - 182;
                        btnProductDose.Left = btnRO1.Right + 150;
                    }
                }

            }
            else
                btnProductDose.Top = 20;
            lblChemP.Top = btnProductDose.Top - 13;
            // Centres the label over the button. For example, Left 100, button width 60 and label
            // width 40 give 100 + 30 - 20 = 110.
            lblChemP.Left = btnProductDose.Left + btnProductDose.Width / 2 - lblChemP.Width / 2;

            // Visibility follows the toolbar button, so an unchecked toggle hides both controls
            // even after placement.
            lblChemP.Visible = btnProductDose.Visible = productDoseToolStripButton.Checked;
        }

        /// <summary>
        /// Toggles product dosing point 1. It works like the point 2 handler, but uses chemical
        /// slot 6, Prod1Chem and a locator row whose second column equals 1.
        /// </summary>
        private void product_1DoseToolStripButton_CheckedChanged(object sender, EventArgs e)
        {

            if (sender.GetType() == typeof(ToolStripMenuItem))
                product_1DoseToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
            else
                product_1DosingToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;

            FlowsheetData.isProduct1Dose = product_1DoseToolStripButton.Checked;
            m_isFlowSheetStateChanged = true;
            OnDataChange();

            if (sender.GetType() == typeof(ToolStripButton))
            {
                //Product 1
                FlowsheetData.Product = 1;
                if (FlowsheetData.isProduct1Dose)
                {
                    if (!isLoading)
                    {
                        DoseLocator fd = new DoseLocator();
                        // Cancelling switches point 1 dosing off and unchecks its menu item before
                        // returning.
                        if (fd.ShowDialog() == DialogResult.Cancel)
                        {
                            FlowsheetData.isProduct1Dose = false;
                            product_1DosingToolStripMenuItem.Checked = false;
                            return;
                        }
                    }
                }

                // An empty location table disables point 1 dosing and hides its button and label.
                if (WinflowsData.DoseLocator.Rows.Count == 0)
                {
                    FlowsheetData.isProduct1Dose = false;
                    btnProduct1Dose.Visible = lblChemP1.Visible = false;
                    return;
                }

                if (product_1DoseToolStripButton.Checked)
                {
                    Product1Checked();
                }
            }

            if (!FlowsheetData.isProduct1Dose)
            {
                Globals.Prod1Chem = "None";
                ClearChemicalInfo(6);
                DataRow r = WinflowsData.DoseLocator.Rows.Find(FlowsheetData.Product);
                if (r != null)
                {
                    if (Convert.ToInt32(r[1]) == 1)
                    {
                        WinflowsData.DoseLocator.Rows.Remove(WinflowsData.DoseLocator.Rows.Find(FlowsheetData.Product));
                        FlowsheetData.isProduct1Dose = false;
                        btnProduct1Dose.Visible = lblChemP1.Visible = false;
                    }
                }

            }
            else
            {
                WinflowsData.WinflowsDataBase.AcceptChanges();
            }

            DisplayChemicalName();
            UpdateFlowrateValues();
            MainPanel.Refresh();
        }
        #endregion Dosing

        /// <summary>
        /// Rearranges the product, concentrate and recovery controls for the single-pass layout.
        /// Nothing is moved when the button is unchecked.
        /// </summary>
        private void singlePassTSButton_CheckStateChanged(object sender, EventArgs e)
        {
            
            if (singlePassTSButton.Checked)
            {
                txtProduct.Left = 626;
                txtConcentrate.Left = 626;
                label5.Left = txtConcentrate.Right + 5;
                label6.Left = txtProduct.Right + 5;
                // txtConcentrate.Top is worked out from txtProduct.Top before txtProduct is moved
                // to 130 below, so it uses the product box's previous position.
                txtConcentrate.Top = txtProduct.Top + 245;
                label5.Top = txtConcentrate.Top;

                txtProduct.Top = 130;
                label6.Top = txtProduct.Top;
                lblSysRecovery.Left = txtProduct.Left;
                nudSysRecovery.Left = txtProduct.Left;

                // Re-places any active product dose buttons, because their positions depend on the
                // layout.
                if (product_1DoseToolStripButton.Checked || product_1DosingToolStripMenuItem.Checked)
                {
                    Product1Checked();
                }
                if (productDoseToolStripButton.Checked || productDosingToolStripMenuItem.Checked)
                {
                    Product2Checked();
                }


                txtSysRecovery.Left = txtProduct.Left;
            }

        }

        /// <summary>
        /// Swaps in the pressed image. It casts the sender to Button, so it is only for handlers
        /// wired to buttons.
        /// </summary>
        private void btnRO1_MouseDown(object sender, MouseEventArgs e)
        {
            (sender as Button).Image = global::AppUI.Properties.Resources.rodownnew1;
        }

        private void btnRO1_MouseUp(object sender, MouseEventArgs e)
        {
            (sender as Button).Image = global::AppUI.Properties.Resources.roUpnew1;
        }

        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            // Starts calc.exe without waiting for it or keeping track of the process.
            Process p = new Process();
            p.StartInfo.FileName = "calc.exe";
            p.Start();
        }

        /// <summary>
        /// Runs when the feed flow box loses focus. It validates the value and writes it to the
        /// flow specification only when it differs from the last accepted value.
        /// </summary>
        private void textBox3_Leave(object sender, EventArgs e)
        {
            double feedFlow;
            // Text that does not parse and zero both show the warning and leave the stored feed
            // unchanged. Negative numbers pass this check.
            if (!double.TryParse(txtFeedFlow.Text, out feedFlow) || feedFlow == 0)
            {
                MessageBox.Show("Flow rates should not be zero !", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Makes sure row 0 exists before it is written below, using a fixed set of default
            // values.
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
                WinflowsData.FlowSpecification.Rows.Add(0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100);

            // Comparing with Globals.FeedOptedFlow stops leaving the box again with the same value
            // from triggering another recalculation.
            if (Globals.FeedOptedFlow != Convert.ToDouble(txtFeedFlow.Text))
            {
                DataRow FlowsheetRow = WinflowsData.FlowSpecification.Rows[0];
                // The feed is stored after conversion from the displayed flow unit through
                // UnitHelper.ToIntFlow. The Flow Spec column is then set to 1.
                FlowsheetRow["Feed"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtFeedFlow.Text), UnitHelper.FlowUnit);
                FlowsheetRow["Flow Spec"] = 1;
                btnFeed.Focus();
                UpdateFlowrateValues();
                MainPanel.Refresh();
                // The accepted value is recorded last, after the flows have been recalculated and
                // redrawn.
                Globals.FeedOptedFlow = Convert.ToDouble(txtFeedFlow.Text);
            }
        }

        private void btnFeedStripper_MouseDown(object sender, MouseEventArgs e)
        {
            (sender as Button).Image = global::AppUI.Properties.Resources.co2stripperDown1;
        }

        private void btnFeedStripper_MouseUp(object sender, MouseEventArgs e)
        {
            (sender as Button).Image = global::AppUI.Properties.Resources.co2stripper1;
        }

        #region RO Calculations and Data Input

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Runs the full calculation. It stops at the first failed check with a message in English
        /// or Chinese, depending on Globals.cmbLanguage. It may also re-enter itself once through
        /// PerformClick when EDI is used.
        /// </summary>
        private void calculateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Stopwatch timer = Stopwatch.StartNew();
                // Resets the turbo boost pressure so a value from an earlier run does not carry
                // over.
                Globals.TurboBoostPressure = 0;

                if (!FlowsheetData.isFeedOK)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Feed not specified properly.");
                    else
                        MessageBox.Show("进水设定不合理。");
                    return;
                }

                if (!FlowsheetData.isFlowRatesOK)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Flow Rates not specified properly.");
                    else
                        MessageBox.Show("流速指定不合适.");
                    return;
                }

                double FeedPress;
                if (Globals.isRO1PumpDischargePressure)
                {
                    DataRow pumpRow = WinflowsData.Pump.Rows.Find(1);

                    //stream[0]/feed
                    double[] PValuePairs = new double[ArrayCalculation.MAX_PAIRS];
                    FeedPress = Chemistry.OsmoticPressureFromPairs(WinflowsData.streams[0].Ions, PValuePairs, WinflowsData.streams[0].Temperature, WinflowsData.streams[0].PH, false);
                }

                // An EDI-only flowsheet stops here, after the feed and flow checks and before any
                // RO checks or simulation.
                if (FlowsheetData.isEDIStandAlone) return;

                if (!FlowsheetData.isArrayOK)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("RO Data not specified properly.");
                    else
                        MessageBox.Show("RO（反渗透）数据设定不合理。");
                    return;
                }

                if (!CheckROData())
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("RO Data not specified properly.");
                    else
                        MessageBox.Show("RO（反渗透）数据设定不合理。");
                    return;
                }

                if (WinflowsData.Dosing.Rows.Count >= 0)
                {
                    // Each dosing point that is switched on must have a chemical. On failure the
                    // point's flag is cleared before returning, so the next Calculate runs without
                    // that dose.
                    if (FlowsheetData.isFeedPreDose)
                    {
                        if (Globals.FeedPreChem == "None")
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show("Select a dosing chemical for PreFeedDosing", "Dosing", MessageBoxButtons.OK);
                            else
                                MessageBox.Show("给水前加药选择一种化学品", "Dosing", MessageBoxButtons.OK);
                            FlowsheetData.isFeedPreDose = false;
                            return;
                        }
                    }

                    if (FlowsheetData.isFeedAfterDose)
                    {
                        if (Globals.FeedAfterChem == "None")
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show("Select a dosing chemical for FeedAfterDosing", "Dosing", MessageBoxButtons.OK);
                            else
                                MessageBox.Show("给水后加药选择一种化学品", "Dosing", MessageBoxButtons.OK);
                            FlowsheetData.isFeedAfterDose = false;
                            return;
                        }
                    }

                    if (FlowsheetData.isInterDose)
                    {
                        if (Globals.InterPassChem == "None")
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show("Select a dosing chemical for InterPassDosing", "Dosing", MessageBoxButtons.OK);
                            else
                                MessageBox.Show("级间加药选择一种化学品", "Dosing", MessageBoxButtons.OK);
                            FlowsheetData.isInterDose = false;
                            return;
                        }
                    }



                    if (FlowsheetData.isPreProductDose)
                    {
                        if (Globals.PreProdChem == "None")
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show("Select a dosing chemical for PreProductDosing", "Dosing", MessageBoxButtons.OK);
                            else
                                MessageBox.Show("产水前加药选择一种化学品", "Dosing", MessageBoxButtons.OK);
                            FlowsheetData.isPreProductDose = false;
                            return;
                        }
                    }

                    if (FlowsheetData.isProduct1Dose)
                    {
                        if (Globals.Prod1Chem == "None")
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show("Select a dosing chemical for Product1Dosing", "Dosing", MessageBoxButtons.OK);
                            else
                                MessageBox.Show("产水1加药选择一种化学品", "Dosing", MessageBoxButtons.OK);
                            FlowsheetData.isProduct1Dose = false;
                            return;
                        }
                    }

                    if (FlowsheetData.isProductDose)
                    {
                        if (Globals.ProdChem == "None")
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show("Select a dosing chemical for Product2Dosing", "Dosing", MessageBoxButtons.OK);
                            else
                                MessageBox.Show("产水2加药选择一种化学品", "Dosing", MessageBoxButtons.OK);
                            FlowsheetData.isProductDose = false;
                            return;
                        }

                    }
                }

                if (FlowsheetData.isTwoStage)
                {
                    // The condition reduces to isInterDose || isProduct1Dose || isProductDose. In
                    // a two-stage system with any of these doses, an Argo analyzer on the feed
                    // stops the calculation after the advice message.
                    if (!(!FlowsheetData.isInterDose
                        && !FlowsheetData.isProduct1Dose)
                        || FlowsheetData.isProductDose)
                    {
                        if (FlowsheetData.isArgoAnalyzer)
                        {
                            MessageBox.Show("This is a brine staged system with Interstage / Product dosing. Projections of Argo Analyzer placed in feed stream may be in accurate. It is advised to place Argo Analyzer in concentrate stream for accurate results.", "Dosing", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }

                    }

                }

                // The flag is set true just below, so this block runs only when it was already
                // true before this click. The block then commits the Argo analyzer data for
                // placement 1 without showing its form.
                if (FlowsheetData.isCalculateFirstTime)
                {
                    if (FlowsheetData.isArgoAnalyzer)
                    {
                        ArgoAnalyzer argoAnalyzer = new ArgoAnalyzer(m_projectNumber, m_isNew, false, 1);
                        argoAnalyzer.AcceptChanges(true);
                    }
                }

                FlowsheetData.isCalculateFirstTime = true;

                isCalcsRunning = true;
                // The simulation runs inside the modal Simulator dialog. The flags and menu state
                // after it are updated once the dialog closes.
                Simulator CalculateSimulation = new Simulator();
                CalculateSimulation.ShowDialog();
                Globals.isRecalcNeeded = false;

                // Clearing this flag lets the Argo analyzer button open its dialog again (see
                // btnArgoAnalyzer_Click).
                Globals.isRecalcArgoNeeded = false;
                (((MdiParent as MDIParentForm)
                    .Controls["menuStrip1"] as MenuStrip).Items[11] as ToolStripMenuItem).DropDownItems["capexOpexToolStripMenuItem"].Enabled = true;

                isCalcsRunning = false;

                Utilities.Version(out MasterData.CurrentDBVersion);
                if (FlowsheetData.isERI)
                {
                    // The ERD pressure notice is shown once, and then its flag is reset.
                    if (Globals.IsInletPressNotMatch)
                    {
                        string result = Globals.PEX_PressureBar_B.ToString("0.000");
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("A higher than specified feed pressure is required for ERD. " + "\n" + "So this has been applied to the ERD and high pressure pump inlet. ", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("ERD需要比指定给水压力更高。这个压力用于ERD和高压泵入口。 ", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        Globals.IsInletPressNotMatch = false;
                    }

                }

                if (Globals.PumpDischargePressure > 0)
                {
                    // Only a warning: the results are still shown.
                    if (Globals.PumpInletPressure > Globals.PumpDischargePressure)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("Feed inlet pressure should not be greater than pump discharge pressure." +
                                "\n" + "Please check the pump specifications.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("给水入口压力不会高于泵出口压力。请查询一下泵的规范.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

                lblSysRecovery.Visible = true; txtSysRecovery.Visible = true;

                txtSysRecovery.Text = Globals.SystemRecovery.ToString();

                Globals.IsEDICalculated = true;

                UpdateFlowrateValues();
                MainPanel.Refresh();

                // First pass with EDI: runs the EDI calculation, then calls Calculate again with
                // iSkipCount at 1. The nested run skips this block and the Explorer dialog. When
                // it returns, the counter goes back to 0 and the outer run opens Explorer once.
                if (FlowsheetData.isEDI && WinflowsData.EDI.Rows.Count > 0 && !FlowsheetData.isEDIStandAlone)
                {
                    if (iSkipCount == 0)
                    {
                        ReCalc_WhenEDIUsed();

                        iSkipCount = iSkipCount + 1;
                        calculateToolStripMenuItem.PerformClick();
                        // The nested run catches its own exceptions, so control always comes back
                        // here and the counter is reset.
                        iSkipCount = 0;
                    }
                }

                if (iSkipCount == 0)
                {
                    Explorer exp = new Explorer();
                    exp.ShowDialog();

                    OnRecalcNeed();
                }
                timer.Stop();
            }
            catch (Exception ex)
            {
                // Clears the running flag so a failed run does not leave the form marked as
                // calculating.
                isCalcsRunning = false;
                MessageBox.Show(ex.Message, "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Runs the EDI calculation for unit 1 without user interaction. Show raises the form's
        /// Load event before CalculateEDI runs, and the form is closed straight afterwards.
        /// </summary>
        void ReCalc_WhenEDIUsed()
        {
            EDI fd = new EDI(m_projectNumber, m_isNew, false, 1);
            fd.Show();
            fd.CalculateEDI();
            fd.Close();
        }

        private void projectInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProjectInfo projectInfoForm = new ProjectInfo(m_projectNumber, false, false);
            projectInfoForm.ShowDialog();
        }

        private void flowsheetToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            FlowSheetConfiguration flowSheetConfigurationForm = new FlowSheetConfiguration(m_projectNumber, false, false);
            flowSheetConfigurationForm.ShowDialog();
            // Controls are rebuilt for the new configuration before the flows are updated and the
            // panel is repainted.
            SetFlowSheetControls();
            UpdateFlowrateValues();
            MainPanel.Refresh();
        }

        #endregion

        private void btnFeedPreDose_MouseDown(object sender, MouseEventArgs e)
        {
            (sender as Button).Image = global::AppUI.Properties.Resources.scalerDown;
        }

        private void btnFeedPreDose_MouseUp(object sender, MouseEventArgs e)
        {
            (sender as Button).Image = global::AppUI.Properties.Resources.scaler;
        }

        private void FlowSheetForm_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Toggles the Argo analyzer. Only the feed-side button is shown here; the concentrate-side
        /// button is always hidden.
        /// </summary>
        private void argoAnalyzerToolStripButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
                argoAnalyzerToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
            else
                argoAnalyzerToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;

            Globals.SelectedArgoID = 11;
            lblFeedAS.Visible = btnArgoAnalyzer.Visible = argoAnalyzerToolStripButton.Checked;
            lblConcAS.Visible = btnArgoConc.Visible = false;
            if (!argoAnalyzerToolStripButton.Checked)
            {
                // The placement argument (1 for feed, 2 otherwise) is read from isArgoAnalyzer
                // before both placement flags are cleared, so this call must stay before them.
                ClearArgoInfo(FlowsheetData.isArgoAnalyzer ? 1 : 2);
                FlowsheetData.isArgoAnalyzer = false;
                FlowsheetData.isArgoConc = false;
            }
            else
            {
                // When turned on with no placement chosen, it defaults to the concentrate
                // placement.
                if (!FlowsheetData.isArgoAnalyzer && !FlowsheetData.isArgoConc)
                    FlowsheetData.isArgoConc = true;
            }

            UpdateFlowrateValues();
            this.Refresh();
        }

        private void argoConcToolStripButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        #region EDI
        /// <summary>
        /// Toggles EDI. The locator dialog and button placement run only when the toolbar button
        /// raised the event. Switching EDI off from either control clears both EDI tables.
        /// </summary>
        private void EDITSButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                EDITSButton.Checked = (sender as ToolStripMenuItem).Checked;
            }
            else
            {
                eDIToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
            }
            m_isFlowSheetStateChanged = true;
            OnDataChange();
            // Unlike the product dosing handlers, OnDataChange runs here before the flag is
            // updated.
            FlowsheetData.isEDI = EDITSButton.Checked;

            if (sender.GetType() == typeof(ToolStripButton))
            {
                Int32 valueEDI;
                if (FlowsheetData.isEDI)
                {
                    if (!isLoading)
                    {
                        EDILocator EDILocatorForm = new EDILocator();
                        // Cancelling clears isEDI but leaves both controls checked and the EDI
                        // tables untouched.
                        if (EDILocatorForm.ShowDialog() == DialogResult.Cancel)
                        {
                            FlowsheetData.isEDI = false;
                            return;
                        }
                    }
                }

                // With no location row, EDI is disabled, recycle is cleared and the button is
                // hidden.
                if (WinflowsData.EDILocator.Rows.Count == 0)
                {
                    FlowsheetData.isEDI = false;
                    btnEDI.Visible = false;
                    FlowsheetData.EDIRecycle = false;
                    UpdateFlowrateValues();
                    this.Refresh();
                    return;
                }

                // The vertical position depends on the first column of the first locator row.
                // Values other than those listed leave Top unchanged.
                valueEDI = Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]);
                if (valueEDI == 46)
                {
                    btnEDI.Top = 45;
                }
                else if (valueEDI == 32)
                {
                    btnEDI.Top = txtProduct.Top - 20;
                }
                else if (valueEDI == 47)
                {
                    btnEDI.Top = 80;
                }
                else if (valueEDI == 76)
                {
                    // For this value the panel is emptied, every layout flag is cleared and the
                    // toolbar is disabled. With all layout flags false, none of the Left branches
                    // below apply.
                    MainPanel.Controls.Clear();
                    FlowsheetData.isThreePassInter =
                        FlowsheetData.isThreePass = FlowsheetData.isTwoStage =
                           FlowsheetData.isTwoPass = FlowsheetData.isSingleStage = false;

                    DisableAllControls();
                }

                // Places the button beside the RO unit for the current layout. For example, single
                // stage with btnRO1.Left 200 and width 80 gives 200 + 40 + 40 = 280.
                if (FlowsheetData.isSingleStage)
                    btnEDI.Left = btnRO1.Left + btnRO1.Width / 2 + 40;
                else if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
                    btnEDI.Left = btnRO2.Left + btnRO2.Width / 2 + 80;
                else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                    btnEDI.Left = btnRO3.Left + btnRO2.Width / 2 - btnEDI.Width / 2;

                btnEDI.Visible = EDITSButton.Checked;
            }

            // Clearing both the EDI data and the locator rows stops the Calculate EDI pass from
            // running for a disabled EDI.
            if (!FlowsheetData.isEDI)
            {
                WinflowsData.EDI.Rows.Clear();
                WinflowsData.EDILocator.Rows.Clear();
            }

            UpdateFlowrateValues();
            this.Refresh();
        }

        /// <summary>
        /// Disables only toolStrip1; the menus and panel controls stay as they are.
        /// </summary>
        private void DisableAllControls()
        {
            toolStrip1.Enabled = false;

        }

        private void btnEDI_Click(object sender, EventArgs e)
        {
            // Opens the EDI form for unit 1 when the sender is btnEDI, and unit 2 for any other
            // button wired to this handler.
            EDI fd = new EDI(m_projectNumber, m_isNew, false, (sender as Button).Name == btnEDI.Name ? 1 : 2);
            if (fd.ShowDialog() == DialogResult.OK)
            {
                OnDataChange();
            }
            // The flowsheet is marked changed even when the dialog is cancelled. OnDataChange runs
            // only on OK.
            m_isFlowSheetStateChanged = true;
        }

        #endregion
        /// <summary>
        /// Opens the Argo analyzer form for the current placement. It is blocked until a Calculate
        /// has cleared isRecalcArgoNeeded.
        /// </summary>
        private void btnArgoAnalyzer_Click(object sender, EventArgs e)
        {
            if (Globals.isRecalcArgoNeeded)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Perform RO calculations first!", "Winflows");
                else
                    MessageBox.Show("先运行RO计算！", "Winflows");
            }
            else
            {
                // For the feed placement, the message-shown flag is reset so the form can show its
                // message again.
                if (FlowsheetData.isArgoAnalyzer)
                    FlowsheetData.isMessageDisplayed = false;

                // Placement 1 is the feed stream and 2 the concentrate stream. The same mapping is
                // used by the toggle handler and by Calculate.
                ArgoAnalyzer argoAnalyzer = new ArgoAnalyzer(m_projectNumber, m_isNew, false, FlowsheetData.isArgoAnalyzer ? 1 : 2);
                if (argoAnalyzer.ShowDialog() == DialogResult.OK)
                {
                    DisplayChemicalName();
                    MainPanel.Refresh();
                }
            }
        }
    }
}
