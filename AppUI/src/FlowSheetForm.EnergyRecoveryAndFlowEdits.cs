/*
 * Handles the flow sheet form's menu and toolbar events for three mutually exclusive energy
 * recovery options (work exchanger, turbocharger, Pelton wheel), the CF option, the explorer and
 * graph dialogs, and the flow text boxes. Each option toggle exists as both a menu item and a
 * toolbar button, and its handler copies the checked state from whichever one fired onto the
 * other. Results go into shared FlowsheetData flags, Globals and the WinflowsData tables. Turning
 * an option off clears its table. Most handlers then call UpdateFlowrateValues and repaint
 * MainPanel so the drawing matches the new data.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WinflowsCalcDLL;
using Data = WinflowsCalcDLL.Data;

namespace AppUI
{
    public partial class FlowSheetForm : Form
    {
        private void explorerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The three validity checks are skipped in EDI stand-alone mode. Otherwise they run in
            // order, and only the first failure is reported before returning, so the explorer
            // opens only when feed, flow rates and RO array are all valid.
            if (!FlowsheetData.isEDIStandAlone)
            {
                if (!FlowsheetData.isFeedOK)
                {
                    // Messages are shown in English only when the selected language is exactly
                    // "English"; any other value gets the Chinese text.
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
                if (!FlowsheetData.isArrayOK)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("RO Data not specified properly.");
                    else
                        MessageBox.Show("RO（反渗透）数据设定不合理。");
                    return;
                }
            }


            Explorer dlg = new Explorer();
            dlg.ShowDialog(this);
        }

        private void ERITSButton_CheckedChanged(object sender, EventArgs e)
        {
            // The menu item and toolbar button share this handler, so the sender's type tells
            // which control changed. That control's state is copied onto the other one.
            if (sender.GetType() == typeof(ToolStripMenuItem))
                ERITSButton.Checked = ((ToolStripMenuItem)sender).Checked;
            else
                workExchangerToolStripMenuItem.Checked = ((ToolStripButton)sender).Checked;

            FlowsheetData.isERI = ERITSButton.Checked;
            // The locator dialog is shown only for the toolbar button and not while a file is
            // loading. This keeps loaded settings from prompting the user.
            if (sender.GetType() == typeof(ToolStripButton))
            {
                if (FlowsheetData.isERI)
                {
                    if (!isLoading)
                    {
                        ERDLocator EDLLocator = new ERDLocator();
                        if (EDLLocator.ShowDialog() == DialogResult.Cancel)
                        {
                            // Cancelling clears the flag and returns before the recycle reset and
                            // before the flow update below.
                            FlowsheetData.isERI = false;
                            return;
                        }
                        else
                        {
                            // The first cell of the first ERDLocator row picks the caption: 1
                            // gives "WeX", any other value gives "PeX".
                            if (Convert.ToInt32(Data.WinflowsData.ERDLocator.Rows[0][0]) == 1)
                                btnERI.Text = "WeX";
                            else
                                btnERI.Text = "PeX";
                        }
                    }
                }

                // With no locator row there is no device choice to draw, so the option is turned
                // off and its button hidden.
                if (Data.WinflowsData.ERDLocator.Rows.Count == 0)
                {
                    FlowsheetData.isERI = false;
                    btnERI.Visible = false;
                    return;
                }

                btnERI.Visible = ERITSButton.Checked;
            }

            // Checking this option unchecks the turbo and Pelton buttons and hides their canvas
            // buttons, so only one device is active. It also forces the Recycle flow to 0 and
            // hides the recycle inputs.
            if (ERITSButton.Checked)
            {
                TurboTSButton.Checked = false;
                PeltonTSButton.Checked = false;
                btnTurbo.Visible = false;
                btnPelton.Visible = false;

                if (Data.WinflowsData.FlowSpecification.Rows.Count > 0) Data.WinflowsData.FlowSpecification.Rows[0]["Recycle"] = 0;
                lblRecycle1Flow.Visible = false;
                txtRecycle.Visible = false;

                // The caption is set again from the locator row because this path also runs for
                // the menu item and during loading, where the dialog above is skipped.
                if (Data.WinflowsData.ERDLocator.Rows.Count > 0)
                    if (WinflowsCalcDLL.Utility.Utilities.GetValue(Data.WinflowsData.ERDLocator.Rows[0][0]) == 1)
                    {
                        btnERI.Text = "WeX";
                        btnERI.Visible = true;
                    }
                    else
                    {
                        btnERI.Text = "PeX";
                        btnERI.Visible = true;
                    }
            }

            // When the option ends up off, the stored work exchanger rows are dropped and
            // IsFileExists is reset.
            if (!FlowsheetData.isERI)
            {
                Globals.IsFileExists = false;
                Data.WinflowsData.WorkExchanger.Rows.Clear();
            }

            UpdateFlowrateValues();
            MainPanel.Refresh();
        }

        private void TurboTSButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                // For the menu item, the turbo option may be enabled only if at least one RO
                // element row has non-zero values in both columns 2 and 3. For example, rows
                // (…,4,7) and (…,0,6) give a count of 1 and allow it; with no such rows the button
                // is unchecked and the handler returns.
                int RO_Elt = 0;
                if (Data.WinflowsData.ROElementData.Rows.Count > 0)
                {
                    foreach (DataRow rw in Data.WinflowsData.ROElementData.Rows)
                    {
                        if (Convert.ToInt32(rw[2]) != 0 && Convert.ToInt32(rw[3]) != 0)
                            RO_Elt++;
                    }
                }

                if (RO_Elt > 0)
                    TurboTSButton.Checked = ((ToolStripMenuItem)sender).Checked;
                else
                {
                    TurboTSButton.Checked = false;
                    return;
                }
            }
            else
                pressureExchangerToolStripMenuItem.Checked = ((ToolStripButton)sender).Checked;
            FlowsheetData.isTurbo = TurboTSButton.Checked;
            // Any user-entered efficiency flag is cleared whenever the turbo state changes.
            Globals.IsUserInputEfficiency = false;
            Globals.IsTurboCharge = TurboTSButton.Checked;

            if (sender.GetType() == typeof(ToolStripButton))
            {
                // The stage dialog is shown only when no stage is set yet (TurboOnStage is 0) and
                // no file is loading. A stage that is already set skips the prompt.
                if (FlowsheetData.isTurbo && Globals.TurboOnStage == 0)
                {
                    if (!isLoading)
                    {
                        TurboChargerStage TotalStageDlg = new TurboChargerStage();
                        if (TotalStageDlg.ShowDialog() == DialogResult.Cancel)
                        {
                            FlowsheetData.isTurbo = false;
                            return;
                        }
                    }
                }
                btnTurbo.Visible = TurboTSButton.Checked;
                // Flow values are recomputed and the panel repainted only on the toolbar path
                // here, unlike the other option handlers, which do it for both senders.
                UpdateFlowrateValues();
                MainPanel.Refresh();
            }

            if (TurboTSButton.Checked)
            {
                ERITSButton.Checked = false;
                PeltonTSButton.Checked = false;
                btnERI.Visible = false;
                btnPelton.Visible = false;

                if (Data.WinflowsData.FlowSpecification.Rows.Count > 0) Data.WinflowsData.FlowSpecification.Rows[0]["Recycle"] = 0;
                lblRecycle1Flow.Visible = false;
                txtRecycle.Visible = false;
            }

            // Turning turbo off clears the pressure exchanger table and resets TurboOnStage to 0.
            // The next time turbo is enabled from the toolbar, the stage dialog appears again.
            if (!FlowsheetData.isTurbo)
            {
                Globals.IsFileExists = false;
                Data.WinflowsData.PressureExchanger.Rows.Clear();
                Globals.TurboOnStage = 0;
            }
        }

        private void PeltonTSButton_CheckedChanged(object sender, EventArgs e)
        {
            // The Pelton option needs no setup dialog. Its canvas button visibility and flag
            // simply follow the toolbar button.
            if (sender.GetType() == typeof(ToolStripMenuItem))
                PeltonTSButton.Checked = ((ToolStripMenuItem)sender).Checked;
            else
                peltonWheelToolStripMenuItem.Checked = ((ToolStripButton)sender).Checked;

            btnPelton.Visible = PeltonTSButton.Checked;
            FlowsheetData.isPelton = PeltonTSButton.Checked;
            
            // Same exclusivity rule as the other two options: the work exchanger and turbo are
            // unchecked, and the Recycle flow is zeroed.
            if (PeltonTSButton.Checked)
            {
                ERITSButton.Checked = false;
                TurboTSButton.Checked = false;
                btnERI.Visible = false;
                btnTurbo.Visible = false;

                if (Data.WinflowsData.FlowSpecification.Rows.Count > 0) Data.WinflowsData.FlowSpecification.Rows[0]["Recycle"] = 0; 
                lblRecycle1Flow.Visible = false;
                txtRecycle.Visible = false;
            }

            if (!FlowsheetData.isPelton)
            {
                // Disabling Pelton discards its stored table rows.
                Data.WinflowsData.PeltonWheel.Rows.Clear();
                Globals.IsFileExists = false;
            }

            UpdateFlowrateValues();
            MainPanel.Refresh();
        }

        private void btnPelton_Click(object sender, EventArgs e)
        {
            Pelton pltnDlg = new Pelton();
            // Only a Cancel result marks the flow sheet as changed and raises OnDataChange; any
            // other dialog result leaves the state flag untouched.
            if (pltnDlg.ShowDialog() == DialogResult.Cancel)
            {
                m_isFlowSheetStateChanged = true;
                OnDataChange();
            }
        }

        private void btnERI_Click(object sender, EventArgs e)
        {
            ERI ERIDlg = new ERI();
            if (ERIDlg.ShowDialog() == DialogResult.Cancel)
            {
                m_isFlowSheetStateChanged = true;
                OnDataChange();
            }
        }

        private void btnTurbo_Click(object sender, EventArgs e)
        {
            Turbo Dlg = new Turbo();
            if (Dlg.ShowDialog() == DialogResult.Cancel)
            {
                m_isFlowSheetStateChanged = true;
                OnDataChange();
            }
        }

        private void CFTSButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
                CFTSButton.Checked = ((ToolStripMenuItem)sender).Checked;
            else
                cfToolStripMenuItem.Checked = ((ToolStripButton)sender).Checked;

            // The CF button's visibility and FlowsheetData.isCF follow the toolbar button.
            // Unchecking also empties the CF table.
            btnCF.Visible = CFTSButton.Checked;
            FlowsheetData.isCF = CFTSButton.Checked;
            if (!FlowsheetData.isCF)
                Data.WinflowsData.CF.Rows.Clear();

            UpdateFlowrateValues();
            // The whole form is refreshed here rather than only MainPanel.
            this.Refresh();
        }

        private void btnCF_Click(object sender, EventArgs e)
        {
            // The warning is only informational. The CF dialog opens whether or not IsCFOk is set.
            if (!Globals.IsCFOk)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Data Changed! Recalculation may required.", "Winflows");
                else
                    MessageBox.Show("数据已经改变！需要重新计算.", "Winflows");
            }

            CFForm dlg = new CFForm();
            dlg.ShowDialog();
        }

        private void graphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same validation chain as the explorer command, skipped in EDI stand-alone mode.
            if (!FlowsheetData.isEDIStandAlone)
            {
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

                if (!FlowsheetData.isArrayOK)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("RO Data not specified properly.");
                    else
                        MessageBox.Show("RO（反渗透）数据设定不合理。");
                    return;
                }
            }

            // A recalculation is requested before the step-up dialog opens.
            Globals.isRecalcNeeded = true;
            StepupFunction stepupDlg = new StepupFunction();
            stepupDlg.ShowDialog();
        }

        private void txtProduct_Leave(object sender, EventArgs e)
        {
            // A default FlowSpecification row with 15 values is created if the table is empty, so
            // Rows[0] below always exists.
            if (Data.WinflowsData.FlowSpecification.Rows.Count == 0)
                Data.WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });

            double prodValue;
            // The edit is applied only when the text parses as a number and differs from the last
            // applied product value. Leaving the box without changing it therefore does nothing.
            // For example, if 100 was applied before, typing 100 is ignored, while 120 is stored.
            if (txtProduct.Text != null && txtProduct.Text != "" && double.TryParse(txtProduct.Text, out prodValue) && Globals.ProdOptedFlow != prodValue)
            {
                DataRow row = Data.WinflowsData.FlowSpecification.Rows[0];
                // The typed value is converted from the current display flow unit into internal
                // units before storing. Flow Spec is set to 0 here and to 2 by the concentrate
                // handler, so the box edited last sets which value the row records.
                row["Product"] = Data.UnitHelper.ToIntFlow(WinflowsCalcDLL.Utility.Utilities.GetValue(txtProduct.Text), Data.UnitHelper.FlowUnit);
                row["Flow Spec"] = 0;
                btnFeed.Focus();
                UpdateFlowrateValues();
                MainPanel.Refresh();
                // Remembering the applied value lets the comparison above skip repeated leaves
                // with the same text.
                Globals.ProdOptedFlow = Convert.ToDouble(txtProduct.Text);
            }
        }

        private void txtConcentrate_Leave(object sender, EventArgs e)
        {
            if (Data.WinflowsData.FlowSpecification.Rows.Count == 0)
                Data.WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });

            double concValue;
            // Mirrors the product handler: the value must parse and must differ from the last
            // applied concentrate value before the row is updated.
            if (txtConcentrate.Text != null && txtConcentrate.Text != "" && double.TryParse(txtConcentrate.Text, out concValue) && Globals.ConcOptedFlow != concValue)
            {
                DataRow row = Data.WinflowsData.FlowSpecification.Rows[0];

                row["Concentrate"] = Data.UnitHelper.ToIntFlow(WinflowsCalcDLL.Utility.Utilities.GetValue(txtConcentrate.Text), Data.UnitHelper.FlowUnit);
                row["Flow Spec"] = 2;
                btnFeed.Focus();
                UpdateFlowrateValues();
                MainPanel.Refresh();
                Globals.ConcOptedFlow = Convert.ToDouble(txtConcentrate.Text);
            }
        }

        private void txtFeedByPass_Leave(object sender, EventArgs e)
        {
            // Unlike product and concentrate, the bypass text is written on every leave, without a
            // parse or change check.
            if (Data.WinflowsData.FlowSpecification.Rows.Count == 0)
                Data.WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });
            DataRow row = Data.WinflowsData.FlowSpecification.Rows[0];
            row["bypass"] = Data.UnitHelper.ToIntFlow(WinflowsCalcDLL.Utility.Utilities.GetValue(txtFeedByPass.Text), Data.UnitHelper.FlowUnit);
            // The bypass is stored as a flow, not a percentage. isFeedByPass becomes true only
            // when the stored value is greater than 0, and the recycle labels are refreshed to
            // match.
            row["isByPassPercent"] = false;
            FlowsheetData.isFeedByPass = WinflowsCalcDLL.Utility.Utilities.GetValue(row["byPass"]) > 0;
            SetRecycleLabels();
            btnFeed.Focus();
            UpdateFlowrateValues();
            MainPanel.Refresh();
        }

        private void txtRecovery1_Leave(object sender, EventArgs e)
        {
            // The recovery boxes write nothing to the table here; leaving them only recomputes
            // flow values and repaints the panel.
            UpdateFlowrateValues();
            MainPanel.Refresh();
        }

        private void txtRecovery2_Leave(object sender, EventArgs e)
        {
            UpdateFlowrateValues();
            MainPanel.Refresh();
        }

        private void txtRecovery3_Leave(object sender, EventArgs e)
        {
            UpdateFlowrateValues();
            MainPanel.Refresh();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Starts the system calculator through the shell by its program name.
            System.Diagnostics.Process.Start("calc");
        }
    }
}
