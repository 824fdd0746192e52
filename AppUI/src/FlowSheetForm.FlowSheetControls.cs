using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using System.Windows.Forms;

namespace AppUI
{
    public partial class FlowSheetForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Lays out the flowsheet and brings the layout flags, menu items and toolbar buttons into
        /// line for the current configuration. The branches are tested in a fixed order: single
        /// stage, two pass, two stage, then either three-pass variant. The first true flag wins,
        /// and that branch rewrites the other layout flags so only its own stays set. If no layout
        /// flag is true, no branch runs: positions and flags stay as they were, and only the code
        /// after the branches updates the dosing, stripper and split labels.
        /// </summary>
        private void SetFlowSheetControls()
        {
            // The split-marker heights are fixed in every configuration. Their visibility is
            // decided at the end from ROData.
            label11.Height = 15;
            label12.Height = 15;
            label8.Height = 15;
            label9.Height = 15;
            // The culture is switched before any Utility.ControlValue lookup below. A language
            // other than "English" or "Chinese" skips the switch but still takes the non-English
            // text branches.
            if (Globals.cmbLanguage == "Chinese")
            {
                Utility.SettingCulture("AppUI.ChineseResx.FlowSheetForm");
            }
            if (FlowsheetData.isSingleStage)
            {
                this.btnUF.Left = 90;
                this.btnFeed.Left = 132;
                this.txtFeedFlow.Left = 110;
                this.label7.Left = 185;
                this.txtFeedByPass.Left = 75;
                this.label13.Left = 95;
                this.txtRecycle.Left = 213;
                this.lblRecycle1Flow.Left = 266;
                this.btnFeedPreDose.Left = 184;
                this.btnArgoAnalyzer.Left = 214;
                // The concentrate analyzer shares the analyzer's column in every layout.
                this.btnArgoConc.Left = this.btnArgoAnalyzer.Left;
                this.btnFeedAfterDose.Left = 255;
                this.btnCF.Left = 274;
                this.btnFeedStripper.Left = 226;
                this.btnPump.Left = 315;
                this.btnRO1.Left = 372;
                this.lblRecovery1.Left = 438; this.txtRecovery1.Left = 441;
                this.lblArrRecovery1.Left = 438; this.txtArrRecovery1.Left = 441;
                this.btnInterPassStripper.Left = 500;
                // lblArrRecovery2 is not repositioned in this layout, so this follows its last
                // position. The inter-pass buttons are hidden below in any case.
                this.btnInterpassPump.Left = lblArrRecovery2.Right + 10;
                this.btnInterpassDosing.Left = btnInterpassPump.Left - 25;
                // The turbo, Pelton and ERI buttons share one column, 5 px right of the feed pump.
                this.btnTurbo.Left = this.btnPump.Left + 5;
                this.btnPelton.Left = this.btnPump.Left + 5;
                this.btnERI.Left = this.btnPump.Left + 5;
                // The stripper sits 80 px right of RO1's centre. For a 60 px wide button this
                // gives 372 + 30 + 80 = 482. Integer division rounds odd widths down.
                btnProductStripper.Left = btnRO1.Left + btnRO1.Width / 2 + 80;
                label5.Top = txtConcentrate.Top;
                label6.Top = txtProduct.Top;
                label5.Left = txtConcentrate.Right + 5;
                label6.Left = txtProduct.Right + 5;
                lblSysRecovery.Left = txtProduct.Left; lblSysRecovery.Top = txtSysRecovery.Top - 30;
                nudSysRecovery.Left = txtProduct.Left;
                txtSysRecovery.Left = txtProduct.Left;
                lblRO1FeedFlow.Left = btnPump.Left - 10;
                lblRO1PermFlow.Left = btnRO1.Left + btnRO1.Width / 2 + 2;
                this.btnEDI.Left = btnRO1.Left + btnRO1.Width / 2 + 40;

                // Only an exact "English" gets the English captions. Any other value gets the
                // hard-coded Chinese text or resource lookups.
                if (Globals.cmbLanguage == "English")
                {
                    interDosingToolStripMenuItem.Text = "Intermediate dosing 1";
                    interDosingToolStripMenuItem.ToolTipText = "Intermediate dosing 1";
                    interpassDosingTSButton.ToolTipText = "Intermediate dosing 1";
                    cO2StripperInterToolStripMenuItem.Text = "Permeate stripper 1";
                    cO2StripperInterToolStripMenuItem.ToolTipText = "Permeate stripper 1";
                    interPassStripperTSButton.ToolTipText = "Permeate stripper 1";
                }
                else
                {
                    // isTwoStage is only cleared further down in this branch, so a leftover true
                    // flag still selects the interstage wording here.
                    if (FlowsheetData.isTwoStage)
                    {
                        interDosingToolStripMenuItem.Text = "段间加药";
                    }
                    else
                    {
                        interDosingToolStripMenuItem.Text = Utility.ControlValue("strInterDosing");
                    }
                    if (FlowsheetData.isTwoStage)
                    {
                        cO2StripperInterToolStripMenuItem.Text = "段间脱气";
                        cO2StripperInterToolStripMenuItem.ToolTipText = "段间脱气";
                        interPassStripperTSButton.ToolTipText = "段间脱气";
                    }
                    else
                    {
                        cO2StripperInterToolStripMenuItem.Text = Utility.ControlValue("strInterpassStripper");
                        cO2StripperInterToolStripMenuItem.ToolTipText = Utility.ControlValue("strInterpassStripper");
                        interPassStripperTSButton.ToolTipText = Utility.ControlValue("strInterpassStripper");
                    }
                }
                lblRO1FeedFlow.Left = btnPump.Left;
                btnRO2.Visible = false;
                btnRO3.Visible = false;
                btnInterpassDosing.Visible = false;
                btnInterpassPump.Visible = false;
                btnInterPassStripper.Visible = false;
                btnPreProductDosing.Visible = false;
                btnPreProductStripper.Visible = false;
                btnProductPump.Visible = false;
                lblRecovery2.Visible = false; lblRecovery3.Visible = false;
                txtRecovery2.Visible = false; txtRecovery3.Visible = false;
                // In every layout the EDI button's visibility follows the EDI toolbar button.
                this.btnEDI.Visible = EDITSButton.Checked;
                lblRO2FeedFlow.Visible = false;
                lblRO2PermFlow.Visible = false;
                lblRO3FeedFlow.Visible = false;
                lblRO3PermFlow.Visible = false;

                label2.Left = txtRecovery1.Right + 2;
                label3.Left = txtRecovery2.Right + 2;
                label3.Visible = false; label4.Visible = false;
                lblArrRecovery2.Visible = false; lblArrRecovery3.Visible = false;
                txtArrRecovery2.Visible = false; txtArrRecovery3.Visible = false;
                // label2 and label3 end up after the arrangement recovery boxes, replacing the
                // placement set just above.
                label2.Left = txtArrRecovery1.Right + 2;
                label3.Left = txtArrRecovery2.Right + 2;
                // Each chained assignment sets the FlowsheetData flag first and passes the same
                // value to the toolbar button and the menu item, so all three always agree.
                // Setting Checked can raise CheckedChanged on the toolbar buttons and menu items.
                singlePassToolStripMenuItem.Checked = singlePassTSButton.Checked = FlowsheetData.isSingleStage = true;
                twoPassToolStripMenuItem.Checked = twoPassTSButton.Checked = FlowsheetData.isTwoPass = false;
                twoStageToolStripMenuItem.Checked = twoStageTSButton.Checked = FlowsheetData.isTwoStage = false;
                threePassToolStripMenuItem.Checked = threePassTSButton.Checked = FlowsheetData.isThreePass = false;
                threePassInterToolStripMenuItem.Checked = threePassInterTSButton.Checked = FlowsheetData.isThreePassInter = false;
                // A single pass has no inter-pass or pre-product positions, so every one of these
                // options is switched off as well as disabled. Switching to a larger layout
                // therefore starts with them off.
                interDosingToolStripMenuItem.Checked = interpassDosingTSButton.Checked = FlowsheetData.isInterDose = false;
                cO2StripperInterToolStripMenuItem.Checked = interPassStripperTSButton.Checked = FlowsheetData.isInterStripper = false;
                pumpingToolStripMenuItem.Checked = interpassPumpTSButton.Checked = FlowsheetData.isInterPump = false;
                preProductDosingToolStripMenuItem.Checked = preProductDoseToolStripButton.Checked = FlowsheetData.isPreProductDose = false;
                cO2StripperPreProductToolStripMenuItem.Checked = preProductStripperToolStripButton.Checked = FlowsheetData.isPreProductStripper = false;
                preProductPumpToolStripMenuItem.Checked = preProductPumpTSButton.Checked = FlowsheetData.isPreProductPump = false;

                // Disabling these keeps the user from turning on units that have no place in a
                // single pass.
                interDosingToolStripMenuItem.Enabled = interpassDosingTSButton.Enabled = false;
                preProductDosingToolStripMenuItem.Enabled = preProductDoseToolStripButton.Enabled = false;
                cO2StripperInterToolStripMenuItem.Enabled = interPassStripperTSButton.Enabled = false;
                cO2StripperPreProductToolStripMenuItem.Enabled = preProductStripperToolStripButton.Enabled = false;
                interpumpTSMenuItem1.Enabled = interpassPumpTSButton.Enabled = false;
                preProductPumpToolStripMenuItem.Enabled = preProductPumpTSButton.Enabled = false;
                // This is called last, once the flags for this layout are settled.
                DisabledRecovery();
            }
            else if (FlowsheetData.isTwoPass)
            {
                this.btnUF.Left = 90;
                this.btnFeed.Left = 132;
                this.txtFeedFlow.Left = 110;
                this.label7.Left = 185;
                this.txtFeedByPass.Left = 75;
                this.label13.Left = 95;
                this.txtRecycle.Left = 213;
                this.lblRecycle1Flow.Left = 266;
                this.btnFeedPreDose.Left = 184;
                this.btnArgoAnalyzer.Left = 214;
                this.btnArgoConc.Left = this.btnArgoAnalyzer.Left;
                this.btnFeedAfterDose.Left = 255;
                this.btnCF.Left = 274;
                this.btnFeedStripper.Left = 226;
                this.btnPump.Left = 315;
                this.btnRO1.Left = 372;
                this.lblRecovery1.Left = 438; this.txtRecovery1.Left = 441;
                this.lblArrRecovery1.Left = 438; this.txtArrRecovery1.Left = 441;
                this.btnInterPassStripper.Left = 415;
                this.btnInterpassPump.Left = 553;
                this.btnInterpassDosing.Left = btnInterpassPump.Left - 25;
                this.btnRO2.Left = 632;
                this.lblRecovery2.Left = 698; this.txtRecovery2.Left = 701;
                this.lblArrRecovery2.Left = 698; this.txtArrRecovery2.Left = 701;
                this.btnTurbo.Left = this.btnPump.Left + 5;
                this.btnPelton.Left = this.btnPump.Left + 5;
                this.btnERI.Left = this.btnPump.Left + 5;
                lblRecycle2Flow.Left = btnInterpassPump.Left - 10;
                lblRecycle3Flow.Left = btnInterpassPump.Left - 10;
                // Two pass moves both product-side boxes to 901. Single stage does not move them.
                txtProduct.Left = 901;
                txtConcentrate.Left = 901;
                label5.Top = txtConcentrate.Top;
                label6.Top = txtProduct.Top;
                label5.Left = txtConcentrate.Right + 5;
                label6.Left = txtProduct.Right + 5;
                lblSysRecovery.Left = txtProduct.Left; 
                nudSysRecovery.Left = txtProduct.Left;
                lblSysRecovery.Top = txtSysRecovery.Top - 30;
                txtSysRecovery.Left = txtProduct.Left;
                btnProductStripper.Left = btnRO2.Left + btnRO2.Width / 2 + 50;
                btnInterPassStripper.Top = 140;
                lblRO1FeedFlow.Left = btnPump.Left - 23;
                lblRO1PermFlow.Left = btnRO1.Left + btnRO1.Width / 2;
                lblRO1PermFlow.Top = lblRO2PermFlow.Top;
                lblRO2FeedFlow.Left = btnInterpassPump.Left - 10;
                lblRO2PermFlow.Left = btnRO2.Left + btnRO2.Width / 2 + 14;
                this.btnEDI.Left = btnRO2.Left + btnRO2.Width / 2 + 80;

                if (Globals.cmbLanguage == "English")
                {
                    interDosingToolStripMenuItem.Text = "Intermediate dosing 1";
                    interDosingToolStripMenuItem.ToolTipText = "Intermediate dosing 1";
                    interpassDosingTSButton.ToolTipText = "Intermediate dosing 1";
                    cO2StripperInterToolStripMenuItem.Text = "Permeate stripper 1";
                    cO2StripperInterToolStripMenuItem.ToolTipText = "Permeate stripper 1";
                    interPassStripperTSButton.ToolTipText = "Permeate stripper 1";
                }
                else
                {
                    if (FlowsheetData.isTwoStage)
                    {
                        interDosingToolStripMenuItem.Text = "段间加药";
                    }
                    else
                    {
                        interDosingToolStripMenuItem.Text = Utility.ControlValue("strInterDosing");
                    }
                    if (FlowsheetData.isTwoStage)
                    {
                        cO2StripperInterToolStripMenuItem.Text = "段间脱气";
                        cO2StripperInterToolStripMenuItem.ToolTipText = "段间脱气";
                        interPassStripperTSButton.ToolTipText = "段间脱气";
                    }
                    else
                    {
                        cO2StripperInterToolStripMenuItem.Text = Utility.ControlValue("strInterpassStripper");
                        cO2StripperInterToolStripMenuItem.ToolTipText = Utility.ControlValue("strInterpassStripper");
                        interPassStripperTSButton.ToolTipText = Utility.ControlValue("strInterpassStripper");
                    }
                }

                lblRO1FeedFlow.Left = btnPump.Left - 23;
                lblRO2FeedFlow.Left = btnInterpassPump.Left;
                btnRO2.Visible = true;
                btnRO3.Visible = false;
                btnPreProductDosing.Visible = false;
                btnPreProductStripper.Visible = false;
                btnProductPump.Visible = false;
                lblRecovery2.Visible = true; lblRecovery3.Visible = false;
                txtRecovery2.Visible = true; txtRecovery3.Visible = false;
                lblRO2FeedFlow.Visible = true;
                lblRO2PermFlow.Visible = true;
                lblRO3FeedFlow.Visible = false;
                lblRO3PermFlow.Visible = false;
                this.btnEDI.Visible = EDITSButton.Checked;

                label2.Left = txtRecovery1.Right + 2;
                label3.Left = txtRecovery2.Right + 2;
                label2.Left = txtArrRecovery1.Right + 2;
                label3.Left = txtArrRecovery2.Right + 2;
                lblArrRecovery2.Visible = true; txtArrRecovery2.Visible = true;
                lblArrRecovery3.Visible = false; txtArrRecovery3.Visible = false;
                label3.Visible = true; label4.Visible = false;
                threePassInterToolStripMenuItem.Checked = threePassInterTSButton.Checked = FlowsheetData.isThreePassInter = false;
                threePassToolStripMenuItem.Checked = threePassTSButton.Checked = FlowsheetData.isThreePass = false;
                twoPassToolStripMenuItem.Checked = twoPassTSButton.Checked = FlowsheetData.isTwoPass = true;
                singlePassToolStripMenuItem.Checked = singlePassTSButton.Checked = FlowsheetData.isSingleStage = false;
                twoStageToolStripMenuItem.Checked = twoStageTSButton.Checked = FlowsheetData.isTwoStage = false;
                // There is no pre-product position with two trains, so these options are cleared.
                // Inter-pass dosing and stripping are left as chosen.
                preProductDosingToolStripMenuItem.Checked = preProductDoseToolStripButton.Checked = FlowsheetData.isPreProductDose = false;
                cO2StripperPreProductToolStripMenuItem.Checked = preProductStripperToolStripButton.Checked = FlowsheetData.isPreProductStripper = false;
                preProductPumpToolStripMenuItem.Checked = preProductPumpTSButton.Checked = FlowsheetData.isPreProductPump = false;

                interDosingToolStripMenuItem.Enabled = interpassDosingTSButton.Enabled = true;
                preProductDosingToolStripMenuItem.Enabled = preProductDoseToolStripButton.Enabled = false;
                cO2StripperInterToolStripMenuItem.Enabled = interPassStripperTSButton.Enabled = true;
                cO2StripperPreProductToolStripMenuItem.Enabled = preProductStripperToolStripButton.Enabled = false;
                interpumpTSMenuItem1.Enabled = interpassPumpTSButton.Enabled = true;
                interpumpTSMenuItem1.Checked = interpassPumpTSButton.Checked = FlowsheetData.isInterPump = true;
                preProductPumpToolStripMenuItem.Enabled = preProductPumpTSButton.Enabled = false;
                // Only this branch enables EDI. The other layouts leave its Enabled state
                // unchanged.
                eDIToolStripMenuItem.Enabled = EDITSButton.Enabled = true;
                // Permeate recycle is cleared whenever a second train is drawn. The single-stage
                // branch leaves it as it was.
                FlowsheetData.isPermeateRecycle = false;
                DisabledRecovery();
            }
            else if (FlowsheetData.isTwoStage)
            {
                this.btnUF.Left = 90;
                this.btnFeed.Left = 132;
                this.txtFeedFlow.Left = 110;
                this.label7.Left = 185;
                this.txtFeedByPass.Left = 75;
                this.label13.Left = 95;
                this.txtRecycle.Left = 213;
                this.lblRecycle1Flow.Left = 266;
                this.btnFeedPreDose.Left = 184;
                this.btnArgoAnalyzer.Left = 214;
                this.btnArgoConc.Left = this.btnArgoAnalyzer.Left;
                this.btnFeedAfterDose.Left = 255;
                this.btnCF.Left = 274;
                this.btnFeedStripper.Left = 226;
                this.btnPump.Left = 315;
                this.btnRO1.Left = 372;
                this.lblRecovery1.Left = 438; this.txtRecovery1.Left = 441;
                this.lblArrRecovery1.Left = 438; this.txtArrRecovery1.Left = 441;
                this.btnInterPassStripper.Left = 430;
                this.btnInterpassPump.Left = 572;
                // In the two-stage layout the dosing button follows the pump's right edge. The
                // pass layouts put it 25 px left of the pump.
                this.btnInterpassDosing.Left = btnInterpassPump.Right;
                this.btnRO2.Left = 632;
                this.lblRecovery2.Left = 698; this.txtRecovery2.Left = 701;
                this.lblArrRecovery2.Left = 698; this.txtArrRecovery2.Left = 701;

                this.btnTurbo.Left = this.btnPump.Left + 5;
                this.btnPelton.Left = this.btnPump.Left + 5;
                this.btnERI.Left = this.btnPump.Left + 5;
                // txtConcentrate is not moved in this layout. label5 is placed from wherever the
                // previously drawn layout left it.
                txtProduct.Left = 901;
                label5.Top = txtConcentrate.Top;
                label6.Top = txtProduct.Top;
                label5.Left = txtConcentrate.Right + 5;
                label6.Left = txtProduct.Right + 5;
                lblSysRecovery.Left = txtProduct.Left;
                nudSysRecovery.Left = txtProduct.Left;
                lblSysRecovery.Top = txtSysRecovery.Top - 30;
                txtSysRecovery.Left = txtProduct.Left;
                btnProductStripper.Left = btnRO2.Left + btnRO2.Width / 2 + 50;
                // The stripper's bottom edge ends 22 px below txtRecycle's top. For example,
                // txtRecycle.Top 100 and a height of 30 give Top = 100 - 30 + 22 = 92.
                btnInterPassStripper.Top = txtRecycle.Top - btnInterPassStripper.Height+22;
                lblRO1FeedFlow.Left = btnPump.Left - 23;
                lblRO1PermFlow.Left = btnRO1.Left + btnRO1.Width / 2;
                // This puts RO1's permeate label on the same row as RO2's. The single-stage layout
                // leaves its Top unchanged.
                lblRO1PermFlow.Top = lblRO2PermFlow.Top;
                lblRO2FeedFlow.Left = btnInterpassPump.Left - 10;
                lblRO2PermFlow.Left = btnRO2.Left + btnRO2.Width / 2 + 14;
                this.btnEDI.Left = btnRO2.Left + btnRO2.Width / 2 + 80;
                
                if (Globals.cmbLanguage == "English")
                {
                    interDosingToolStripMenuItem.Text = "Interstage Dosing";
                    interDosingToolStripMenuItem.ToolTipText = "Interstage Dosing";
                    interpassDosingTSButton.ToolTipText = "Interstage Dosing";
                    cO2StripperInterToolStripMenuItem.Text = "Interstage Stripper";
                    cO2StripperInterToolStripMenuItem.ToolTipText = "Interstage Stripper";
                    interPassStripperTSButton.ToolTipText = "Interstage Stripper";
                }
                else
                {
                    if (FlowsheetData.isTwoStage)
                    {
                        interDosingToolStripMenuItem.Text = "段间加药";
                    }
                    else
                    {
                        interDosingToolStripMenuItem.Text = Utility.ControlValue("strInterDosing");
                    }
                    if (FlowsheetData.isTwoStage)
                    {
                        cO2StripperInterToolStripMenuItem.Text = "段间脱气";
                        cO2StripperInterToolStripMenuItem.ToolTipText = "段间脱气";
                        interPassStripperTSButton.ToolTipText = "段间脱气";
                    }
                    else
                    {
                        cO2StripperInterToolStripMenuItem.Text = Utility.ControlValue("strInterpassStripper");
                        cO2StripperInterToolStripMenuItem.ToolTipText = Utility.ControlValue("strInterpassStripper");
                        interPassStripperTSButton.ToolTipText = Utility.ControlValue("strInterpassStripper");
                    }
                }

                btnRO2.Visible = true;
                btnRO3.Visible = false;
                btnPreProductDosing.Visible = false;
                btnPreProductStripper.Visible = false;
                btnProductPump.Visible = false;
                lblRecovery2.Visible = true; lblRecovery3.Visible = false;
                txtRecovery2.Visible = true; txtRecovery3.Visible = false;
                this.btnEDI.Visible = EDITSButton.Checked; 
                label2.Left = txtRecovery1.Right + 2;
                label3.Left = txtRecovery2.Right + 2;

                label2.Left = txtArrRecovery1.Right + 2;
                label3.Left = txtArrRecovery2.Right + 2;
                lblArrRecovery2.Visible = true;
                lblArrRecovery3.Visible = false;
                txtArrRecovery2.Visible = true; txtArrRecovery3.Visible = false;
                label3.Visible = true; label4.Visible = false;
                lblRO1FeedFlow.Left = btnPump.Left - 23;
                lblRO2FeedFlow.Left = btnInterpassPump.Left;
                lblRO2FeedFlow.Visible = true;
                lblRO2PermFlow.Visible = true;
                lblRO3FeedFlow.Visible = false;
                lblRO3PermFlow.Visible = false;

                threePassInterToolStripMenuItem.Checked = threePassInterTSButton.Checked = FlowsheetData.isThreePassInter = false;
                threePassToolStripMenuItem.Checked = threePassTSButton.Checked = FlowsheetData.isThreePass = false;
                twoPassToolStripMenuItem.Checked = twoPassTSButton.Checked = FlowsheetData.isTwoPass = false;
                singlePassToolStripMenuItem.Checked = singlePassTSButton.Checked = FlowsheetData.isSingleStage = false;
                twoStageToolStripMenuItem.Checked = twoStageTSButton.Checked = FlowsheetData.isTwoStage = true;
                
                preProductDosingToolStripMenuItem.Checked = preProductDoseToolStripButton.Checked = FlowsheetData.isPreProductDose = false;
                cO2StripperPreProductToolStripMenuItem.Checked = preProductStripperToolStripButton.Checked = FlowsheetData.isPreProductStripper = false;
                preProductPumpToolStripMenuItem.Checked = preProductPumpTSButton.Checked = FlowsheetData.isPreProductPump = false;

                interDosingToolStripMenuItem.Enabled = interpassDosingTSButton.Enabled = true;
                preProductDosingToolStripMenuItem.Enabled = preProductDoseToolStripButton.Enabled = false;
                cO2StripperInterToolStripMenuItem.Enabled = interPassStripperTSButton.Enabled = true;
                cO2StripperPreProductToolStripMenuItem.Enabled = preProductStripperToolStripButton.Enabled = false;
                interpumpTSMenuItem1.Enabled = interpassPumpTSButton.Enabled = true;
                interpumpTSMenuItem1.Checked = interpassPumpTSButton.Checked = FlowsheetData.isInterPump = true;
                preProductPumpToolStripMenuItem.Enabled = preProductPumpTSButton.Enabled = false;
                FlowsheetData.isPermeateRecycle = false;
                DisabledRecovery();
            }
            else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                this.btnUF.Left = 65;
                this.btnFeed.Left = 105;
                this.txtFeedFlow.Left = 85;
                this.label7.Left = 158;
                this.txtFeedByPass.Left = 50;
                this.label13.Left = 70;
                this.txtRecycle.Left = 180;
                this.lblRecycle1Flow.Left = 233;
                this.btnFeedPreDose.Left = 156;
                this.btnArgoAnalyzer.Left = 186;
                this.btnArgoConc.Left = this.btnArgoAnalyzer.Left;
                this.btnFeedAfterDose.Left = 225;
                this.btnCF.Left = 244;
                this.btnFeedStripper.Left = 195;
                this.btnPump.Left = 280;
                this.btnRO1.Left = 330;
                this.lblRecovery1.Left = 396; this.txtRecovery1.Left = 399;
                this.lblArrRecovery1.Left = 396; this.txtArrRecovery1.Left = 399;
                this.btnInterPassStripper.Left = 372;
                this.btnInterpassPump.Left = 505;
                this.btnInterpassDosing.Left = btnInterpassPump.Left - 25;
                this.btnRO2.Left = 560;
                this.lblRecovery2.Left = 626; this.txtRecovery2.Left = 629;
                this.lblArrRecovery2.Left = 626; this.txtArrRecovery2.Left = 629;
                this.btnPreProductStripper.Left = 602;
                // This depends on txtRecovery2 and lblArrRecovery2 having been moved just above,
                // and the recycle and RO3 feed labels below depend on this position. Keep this
                // order.
                this.btnProductPump.Left = this.txtRecovery2.Right + 85;
                this.btnPreProductDosing.Left = this.lblArrRecovery2.Right + 10;
                this.btnTurbo.Left = this.btnPump.Left + 5;
                this.btnPelton.Left = this.btnPump.Left + 5;
                this.btnERI.Left = this.btnPump.Left + 5;
                lblRecycle2Flow.Left = btnInterpassPump.Left - 10;
                lblRecycle3Flow.Left = btnInterpassPump.Left - 10;
                lblRecycle4Flow.Left = btnProductPump.Left - 10;
                lblRecycle5Flow.Left = btnProductPump.Left - 10;
                txtProduct.Left = 1020; txtConcentrate.Left = 1060; label5.Left = 1096; label6.Left = 1096;
                lblSysRecovery.Left = 1020; nudSysRecovery.Left = 1020; txtSysRecovery.Left = 1020;
                // btnRO3 is never moved by this method, so the product stripper and, further down,
                // the RO3 permeate label and EDI button follow its designer position.
                btnProductStripper.Left = btnRO3.Left + btnRO3.Width / 2 + 35;
                btnInterPassStripper.Top = 140;
                lblRO1FeedFlow.Left = btnPump.Left - 23;
                lblRO1PermFlow.Left = btnRO1.Left + btnRO1.Width / 2 + 2;
                lblRO1PermFlow.Top = lblRO2PermFlow.Top;
                lblRO2FeedFlow.Left = btnInterpassPump.Left - 10;
                lblRO2PermFlow.Left = btnRO2.Left + btnRO2.Width / 2 + 14;
                lblRO3FeedFlow.Left = btnProductPump.Left - 10;
                lblRO3PermFlow.Left = btnRO3.Left + btnRO3.Width / 2 + 10;
                this.btnEDI.Left = btnRO3.Left + btnRO3.Width / 2 + 125;
                
                if (Globals.cmbLanguage == "English")
                {
                    interDosingToolStripMenuItem.Text = "Intermediate dosing 1";
                    interDosingToolStripMenuItem.ToolTipText = "Intermediate dosing 1";
                    interpassDosingTSButton.ToolTipText = "Intermediate dosing 1";
                    cO2StripperInterToolStripMenuItem.Text = "Permeate stripper 1";
                    cO2StripperInterToolStripMenuItem.ToolTipText = "Permeate stripper 1";
                    interPassStripperTSButton.ToolTipText = "Permeate stripper 1";
                }
                else
                {
                    if (FlowsheetData.isTwoStage)
                    {
                        interDosingToolStripMenuItem.Text = "段间加药";
                        interpassDosingTSButton.ToolTipText = "段间加药";
                    }
                    else
                    {
                        interDosingToolStripMenuItem.Text = Utility.ControlValue("strInterDosing");
                    }
                    if (FlowsheetData.isTwoStage)
                    {
                        cO2StripperInterToolStripMenuItem.Text = "段间脱气";
                        cO2StripperInterToolStripMenuItem.ToolTipText = "段间脱气";
                        interPassStripperTSButton.ToolTipText = "段间脱气";
                    }
                    else
                    {
                        cO2StripperInterToolStripMenuItem.Text = Utility.ControlValue("strInterpassStripper");
                        cO2StripperInterToolStripMenuItem.ToolTipText = Utility.ControlValue("strInterpassStripper");
                        interPassStripperTSButton.ToolTipText = Utility.ControlValue("strInterpassStripper");
                    }
                }

                lblRO1FeedFlow.Left = btnPump.Left - 23;
                lblRO2FeedFlow.Left = btnInterpassPump.Left;
                lblRO3FeedFlow.Left = btnProductPump.Left;
                btnRO2.Visible = true;
                btnRO3.Visible = true;
                txtRecovery2.Visible = true; txtRecovery3.Visible = true;
                lblRecovery2.Visible = true;
                lblRecovery3.Visible = true;
                txtRecovery2.Visible = true; txtRecovery3.Visible = true;
                lblRO2FeedFlow.Visible = true;
                lblRO2PermFlow.Visible = true;
                lblRO3FeedFlow.Visible = true;
                lblRO3PermFlow.Visible = true;
                this.btnEDI.Visible = EDITSButton.Checked;
                label2.Left = txtRecovery1.Right + 2;
                label3.Left = txtRecovery2.Right + 2;
                label4.Left = txtRecovery3.Right + 2;
                label2.Left = txtArrRecovery1.Right + 2;
                label3.Left = txtArrRecovery2.Right + 2;
                label4.Left = txtArrRecovery3.Right + 2;
                lblArrRecovery2.Visible = true; lblArrRecovery3.Visible = true;
                txtArrRecovery2.Visible = true; txtArrRecovery3.Visible = true;
                label3.Visible = true; label4.Visible = true;

                singlePassToolStripMenuItem.Checked = singlePassTSButton.Checked = FlowsheetData.isSingleStage = false;
                twoPassToolStripMenuItem.Checked = twoPassTSButton.Checked = FlowsheetData.isTwoPass = false;
                twoStageToolStripMenuItem.Checked = twoStageTSButton.Checked = FlowsheetData.isTwoStage = false;
                // The three-pass layout serves both variants. isToolStrip decides which of the two
                // flags stays set, not the flag that led into this branch, so entering with
                // isThreePass can leave isThreePassInter set instead.
                if (isToolStrip)
                {
                    threePassToolStripMenuItem.Checked = threePassTSButton.Checked = FlowsheetData.isThreePass = false;
                    threePassInterToolStripMenuItem.Checked = threePassInterTSButton.Checked = FlowsheetData.isThreePassInter = true;
                }
                else
                {
                    threePassToolStripMenuItem.Checked = threePassTSButton.Checked = FlowsheetData.isThreePass = true;
                    threePassInterToolStripMenuItem.Checked = threePassInterTSButton.Checked = FlowsheetData.isThreePassInter = false;
                }
                interDosingToolStripMenuItem.Enabled = interpassDosingTSButton.Enabled = true;

                preProductDosingToolStripMenuItem.Enabled = preProductDoseToolStripButton.Enabled = true;

                cO2StripperInterToolStripMenuItem.Enabled = interPassStripperTSButton.Enabled = true;

                cO2StripperPreProductToolStripMenuItem.Enabled = preProductStripperToolStripButton.Enabled = true;

                interpumpTSMenuItem1.Enabled = interpassPumpTSButton.Enabled = true;
                // Every multi-train layout forces the inter-pass pump on. The three-pass layout
                // also forces the pre-product pump on. Inter-stage dosing and stripping keep the
                // user's earlier choice.
                interpumpTSMenuItem1.Checked = interpassPumpTSButton.Checked = FlowsheetData.isInterPump = true;

                preProductPumpToolStripMenuItem.Enabled = preProductPumpTSButton.Enabled = true;
                preProductPumpToolStripMenuItem.Checked = preProductPumpTSButton.Checked = FlowsheetData.isPreProductPump = true;
                interpumpTSMenuItem1.Checked = interpassPumpTSButton.Checked = FlowsheetData.isInterPump;
                preProductPumpToolStripMenuItem.Checked = preProductPumpTSButton.Checked = FlowsheetData.isPreProductPump;
                FlowsheetData.isPermeateRecycle = false;
                DisabledRecovery();
            }
            // Units the configuration dialog or the wizard chose are drawn by their toolbar
            // buttons' handlers, as when the buttons themselves are clicked.
            feedPreDoseToolStripButton.Checked = FlowsheetData.isFeedPreDose;
            feedAfterDoseToolStripButton.Checked = FlowsheetData.isFeedAfterDose;
            feedStripperToolStripButton.Checked = FlowsheetData.isFeedStripper;
            // One toolbar button stands for both the analyzer and the concentrate analyzer,
            // matching the shared column of their flowsheet buttons.
            argoAnalyzerToolStripButton.Checked = FlowsheetData.isArgoAnalyzer || FlowsheetData.isArgoConc;
            // These run after every branch has placed its buttons, so they see the final
            // positions.
            AlignChemLabels();
            SetRecycleLabels();
            // This runs after the branches, so isTwoStage already holds its final value. The
            // Chinese path sets only the menu text, not the tooltip.
            if (Globals.cmbLanguage == "English")
            {
                interpassPumpTSButton.ToolTipText = FlowsheetData.isTwoStage ? "Interstage Pump" : "Inter-pass pump 1";
                interpumpTSMenuItem1.Text = FlowsheetData.isTwoStage ? "Interstage Pump" : "Inter-pass pump 1";
            }
            else
            {
                interpumpTSMenuItem1.Text = FlowsheetData.isTwoStage ? "段间增压" : "1-2级间泵";
            }
            // When ROData has no rows, labels 8, 9, 11 and 12 keep whatever visibility they had
            // before this call.
            if (WinflowsData.ROData.Rows.Count > 0)
            {
                // Rows.Find looks rows up by primary key, so ROData needs a primary key here or
                // Find throws. A missing row hides both split labels for that train.
                var row = WinflowsData.ROData.Rows.Find(1);
                if (row != null)
                {
                    // Only a split value above zero shows the marker. Zero or negative hides it.
                    if (Utilities.GetValue(row["SplitFlow"]) > 0)
                        label8.Visible = true;
                    else
                        label8.Visible = false;
                    if (Utilities.GetValue(row["SplitProduct"]) > 0)
                        label11.Visible = true;
                    else
                        label11.Visible = false;
                }
                else
                {
                    label8.Visible = false;
                    label11.Visible = false;
                }
                // Row 2 describes the second train, so its split labels are only shown for layouts
                // that draw one. Single stage hides them whatever row 2 holds.
                if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    row = WinflowsData.ROData.Rows.Find(2);
                    if (row != null)
                    {
                        if (Utilities.GetValue(row["SplitFlow"]) > 0)
                            label9.Visible = true;
                        else
                            label9.Visible = false;
                        if (Utilities.GetValue(row["SplitProduct"]) > 0)
                            label12.Visible = true;
                        else
                            label12.Visible = false;
                    }
                    else
                    {
                        label9.Visible = false;
                        label12.Visible = false;
                    }
                }
                else
                {
                    label9.Visible = false;
                    label12.Visible = false;
                }
            }
        }
    }
}
