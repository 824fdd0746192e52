/*
 * Builds every control of the flowsheet window in code, through small helpers that set the name,
 * place, size and text in one call. Each flowsheet menu item and its toolbar button subscribe to
 * the same handler, so both routes change a feature the same way. The form's own menu bar is
 * hidden, and its items are set up to merge into the main window's menu, while the second toolbar
 * opts out of merging.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WinflowsCalcDLL;

namespace AppUI
{
    public partial class FlowSheetForm : Form
    {
        /// <summary>
        /// Creates the flowsheet's controls: the menus (merged into the main window's menu), the
        /// configuration toolbar (childToolstrip), and the diagram panel with its unit buttons,
        /// flow boxes and labels. Positions are those of the single-pass layout;
        /// SetFlowSheetControls and the diagram's paint code move them for the other layouts.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            imgLstRO = new ImageList(components);
            tabControl1 = new FlatTabControl.FlatTabControl();
            lblFP = new Label();
            lblFP1 = new Label();
            lblFP2 = new Label();
            menuStrip1 = new MenuStrip();
            MainPanel = new Panel();
            fileToolStripMenuItem = new ToolStripMenuItem();
            saveToolStripMenuItem = new ToolStripMenuItem();
            btnRO1 = new Button();
            btnFeed = new Button();
            btnWaterAnalysis = new Button();
            btnPump = new Button();
            txtConcentrate = new TextBox();
            txtProduct = new TextBox();
            txtFeedFlow = new TextBox();
            label5 = new Label();
            txtRecovery1 = new TextBox();
            label7 = new Label();
            label6 = new Label();
            txtFeedByPass = new TextBox();
            txtRecycle = new TextBox();
            btnFeedStripper = new Button();
            btnFeedAfterDose = new Button();
            btnFeedPreDose = new Button();
            btnProductStripper = new Button();
            btnProductDose = new Button();
            btnInterPassStripper = new Button();
            btnInterpassPump = new Button();
            btnRO2 = new Button();
            btnInterpassDosing = new Button();
            tabPage1 = new TabPage();
            toolStrip2 = new ToolStrip();
            flowsheetToolStripMenuItem1 = new ToolStripMenuItem();
            singlePassToolStripMenuItem = new ToolStripMenuItem();
            twoPassToolStripMenuItem = new ToolStripMenuItem();
            twoStageToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            feedPreDosingToolStripMenuItem = new ToolStripMenuItem();
            feedAfterDosigingToolStripMenuItem = new ToolStripMenuItem();
            interDosingToolStripMenuItem = new ToolStripMenuItem();
            productDosingToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator9 = new ToolStripSeparator();
            co2StripperFeedToolStripMenuItem = new ToolStripMenuItem();
            cO2StripperInterToolStripMenuItem = new ToolStripMenuItem();
            cO2StripperProductToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            feedBypassToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            interpumpTSMenuItem1 = new ToolStripMenuItem();
            viewToolStripMenuItem = new ToolStripMenuItem();
            errorToolStripMenuItem = new ToolStripMenuItem();
            streamDataToolStripMenuItem = new ToolStripMenuItem();
            resultsToolStripMenuItem = new ToolStripMenuItem();
            explorerToolStripMenuItem = new ToolStripMenuItem();
            inputToolStripMenuItem = new ToolStripMenuItem();
            projectInfoToolStripMenuItem = new ToolStripMenuItem();
            flowsheetToolStripMenuItem2 = new ToolStripMenuItem();
            feedToolStripMenuItem = new ToolStripMenuItem();
            arrayDataToolStripMenuItem = new ToolStripMenuItem();
            flowRatesToolStripMenuItem = new ToolStripMenuItem();
            scalingStrippingToolStripMenuItem1 = new ToolStripMenuItem();
            cO2StrippingToolStripMenuItem = new ToolStripMenuItem();
            pumpingToolStripMenuItem = new ToolStripMenuItem();
            calculateToolStripMenuItem = new ToolStripMenuItem();
            reportsToolStripMenuItem = new ToolStripMenuItem();
            unitOpReportsToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            toolStrip1 = new ToolStrip();
            toolStripLabel1 = new ToolStripLabel();
            singlePassTSButton = new ToolStripButton();
            twoPassTSButton = new ToolStripButton();
            twoStageTSButton = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            toolStripLabel2 = new ToolStripLabel();
            feedPreDoseToolStripButton = new ToolStripButton();
            feedAfterDoseToolStripButton = new ToolStripButton();
            interpassDosingTSButton = new ToolStripButton();
            productDoseToolStripButton = new ToolStripButton();
            toolStripSeparator6 = new ToolStripSeparator();
            toolStripLabel3 = new ToolStripLabel();
            feedStripperToolStripButton = new ToolStripButton();
            interPassStripperTSButton = new ToolStripButton();
            productStripperToolStripButton = new ToolStripButton();
            toolStripSeparator7 = new ToolStripSeparator();
            toolStripButton15 = new ToolStripButton();
            toolStripSeparator8 = new ToolStripSeparator();
            interpassPumpTSButton = new ToolStripButton();
            lblRecovery1 = new Label();
            label13 = new Label();
            lblRecycle1Flow = new Label();
            nudSysRecovery = new NumericUpDown();
            lblSysRecovery = new Label();
            txtRecovery2 = new TextBox();
            lblRecovery2 = new Label();
            splitContainer2 = new SplitContainer();
            threePassToolStripMenuItem = new ToolStripMenuItem();
            threePassTSButton = new ToolStripButton();
            preProductPumpTSButton = new ToolStripButton();
            preProductDoseToolStripButton = new ToolStripButton();
            preProductStripperToolStripButton = new ToolStripButton();
            txtRecovery3 = new TextBox();
            btnPreProductDosing = new Button();
            btnPreProductStripper = new Button();
            btnProductPump = new Button();
            btnRO3 = new Button();
            lblRecovery3 = new Label();
            preProductDosingToolStripMenuItem = new ToolStripMenuItem();
            cO2StripperPreProductToolStripMenuItem = new ToolStripMenuItem();
            preProductPumpToolStripMenuItem = new ToolStripMenuItem();
            threePassInterTSButton = new ToolStripButton();
            threePassInterToolStripMenuItem = new ToolStripMenuItem();
            argoAnalyzerToolStripButton = new ToolStripButton();
            btnArgoAnalyzer = new Button();
            argoAnalyzerToolStripMenuItem = new ToolStripMenuItem();
            EDITSButton = new ToolStripButton();
            eDIToolStripMenuItem = new ToolStripMenuItem();
            btnEDI = new Button();
            btnPelton = new Button();
            btnTurbo = new Button();
            btnERI = new Button();
            toolStripSeparator10 = new ToolStripSeparator();
            ERITSButton = new ToolStripButton();
            TurboTSButton = new ToolStripButton();
            PeltonTSButton = new ToolStripButton();
            toolStripButton1 = new ToolStripButton();
            toolStripButton2 = new ToolStripButton();
            lblRO1FeedFlow = new Label();
            lblRO2FeedFlow = new Label();
            lblRO3PermFlow = new Label();
            lblRO2PermFlow = new Label();
            lblRO3FeedFlow = new Label();
            lblRecycle2Flow = new Label();
            lblRecycle3Flow = new Label();
            lblRecycle5Flow = new Label();
            lblRecycle4Flow = new Label();
            lblChemP = new Label();
            lblChemPP = new Label();
            lblChemIP = new Label();
            lblChemAD = new Label();
            lblChemPD = new Label();
            toolStripSeparator11 = new ToolStripSeparator();
            toolStripSeparator12 = new ToolStripSeparator();
            toolStripSeparator13 = new ToolStripSeparator();
            workExchangerToolStripMenuItem = new ToolStripMenuItem();
            pressureExchangerToolStripMenuItem = new ToolStripMenuItem();
            peltonWheelToolStripMenuItem = new ToolStripMenuItem();
            pnlBottomRight = new Panel();
            pnlBottomFeed = new Panel();
            lblConcTDS = new Label();
            lblPermeateTDS = new Label();
            lblFeedTDS = new Label();
            label10 = new Label();
            lblConcLSI = new Label();
            lblPermLSI = new Label();
            lblConcSnDI = new Label();
            lblFeedLSI = new Label();
            lblConcPH = new Label();
            lblPermSnDI = new Label();
            lblConcAlkalinity = new Label();
            label23 = new Label();
            lblPermPH = new Label();
            lblFeedSnDI = new Label();
            lblPermAlkalinity = new Label();
            label22 = new Label();
            lblFeedPH = new Label();
            label20 = new Label();
            lblFeedAlkalinity = new Label();
            label19 = new Label();
            pictureBox1 = new PictureBox();
            label1 = new Label();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            toolStripSeparator14 = new ToolStripSeparator();
            toolStripSeparator15 = new ToolStripSeparator();
            optionsToolStripMenuItem = new ToolStripMenuItem();
            StepUptoolStripMenuItem = new ToolStripMenuItem();
            saveAsToolStripMenuItem = new ToolStripMenuItem();
            reportOptionsToolStripMenuItem = new ToolStripMenuItem();
            argoConcToolStripButton = new ToolStripButton();
            btnArgoConc = new Button();
            argoConcToolStripMenuItem = new ToolStripMenuItem();
            label8 = new Label();
            label9 = new Label();
            lblConcAS = new Label();
            lblFeedAS = new Label();
            toolStripLabel4 = new ToolStripLabel();
            toolStripMenuItem1 = new ToolStripMenuItem();
            combineStagesToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator16 = new ToolStripSeparator();
            cfToolStripMenuItem = new ToolStripMenuItem();
            btnCF = new Button();
            CFTSButton = new ToolStripButton();
            lblPass1Conc = new Label();
            lbl1stPassConcTDS = new Label();
            lbl1stPassConcLSI = new Label();
            lbl1stPassConcSDI = new Label();
            lbl1stPassConcPH = new Label();
            lbl1stPassConcAlk = new Label();
            lbl1stPassConc = new Label();
            label39 = new Label();
            lblPermeate = new Label();
            label14 = new Label();
            designGuidelinesToolStripMenuItem = new ToolStripMenuItem();
            valve1 = new PictureBox();
            label12 = new Label();
            label11 = new Label();
            txtSysRecovery = new TextBox();
            lblArrRecovery2 = new Label();
            txtArrRecovery2 = new TextBox();
            lblArrRecovery1 = new Label();
            txtArrRecovery1 = new TextBox();
            lblArrRecovery3 = new Label();
            txtArrRecovery3 = new TextBox();
            product_1DoseToolStripButton = new ToolStripButton();
            lblChemP1 = new Label();
            btnProduct1Dose = new Button();
            product_1DosingToolStripMenuItem = new ToolStripMenuItem();
            UFButton = new ToolStripButton();
            btnUF = new Button();
            lblRO1ActualPerm = new Label();
            lblRO2ActualPerm = new Label();
            toolStripMenuItem2 = new ToolStripMenuItem();
            uFPretreatmentToolStripMenuItem = new ToolStripMenuItem();
            toolStripLanguage = new ToolStripMenuItem();
            toolStripMenuEnglish = new ToolStripMenuItem();
            toolStripMenuChinese = new ToolStripMenuItem();
            tabPage2 = new TabPage();
            lblUF = new Label();
            lblPermeateRec = new Label();
            lblRO1PermFlow = new Label();
            toolStripFB = new ToolStripButton();
            menuFB = new ToolStripMenuItem();
            RO3Image = new PictureBox();
            RO2Image = new PictureBox();
            RO1Image = new PictureBox();
            pictureBox3 = new PictureBox();
            valve3 = new PictureBox();
            valve2 = new PictureBox();
            TempValve = new PictureBox();

            menuStrip1.SuspendLayout();
            toolStrip1.SuspendLayout();
            toolStrip2.SuspendLayout();
            splitContainer2.SuspendLayout();
            tabControl1.SuspendLayout();
            MainPanel.SuspendLayout();
            SuspendLayout();

            // ---- Menu (merged into the main window's menu) ----
            saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            saveToolStripMenuItem.Text = "&Save";
            saveToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
            saveToolStripMenuItem.MergeAction = MergeAction.Insert;
            saveToolStripMenuItem.MergeIndex = 3;
            saveToolStripMenuItem.Click += new EventHandler(saveToolStripMenuItem_Click);
            saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            saveAsToolStripMenuItem.Text = "Save &As...";
            saveAsToolStripMenuItem.MergeAction = MergeAction.Insert;
            saveAsToolStripMenuItem.MergeIndex = 4;
            saveAsToolStripMenuItem.Click += new EventHandler(saveAsToolStripMenuItem_Click);
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Text = "&File";
            fileToolStripMenuItem.MergeAction = MergeAction.MatchOnly;
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { saveToolStripMenuItem, saveAsToolStripMenuItem });

            // Input: the dialogs behind the diagram's units.
            projectInfoToolStripMenuItem.Name = "projectInfoToolStripMenuItem";
            projectInfoToolStripMenuItem.Text = "Project information";
            projectInfoToolStripMenuItem.Click += new EventHandler(projectInfoToolStripMenuItem_Click);
            flowsheetToolStripMenuItem2.Name = "flowsheetToolStripMenuItem2";
            flowsheetToolStripMenuItem2.Text = "Flowsheet configuration...";
            flowsheetToolStripMenuItem2.Click += new EventHandler(flowsheetToolStripMenuItem2_Click);
            feedToolStripMenuItem.Name = "feedToolStripMenuItem";
            feedToolStripMenuItem.Text = "Feed water analysis";
            feedToolStripMenuItem.Click += new EventHandler(btnWaterAnalysis_Click);
            flowRatesToolStripMenuItem.Name = "flowRatesToolStripMenuItem";
            flowRatesToolStripMenuItem.Text = "Flow rates";
            flowRatesToolStripMenuItem.Click += new EventHandler(btnFeed_Click);
            arrayDataToolStripMenuItem.Name = "arrayDataToolStripMenuItem";
            arrayDataToolStripMenuItem.Text = "Array data";
            arrayDataToolStripMenuItem.Click += new EventHandler(btnRO1_Click);
            scalingStrippingToolStripMenuItem1.Name = "scalingStrippingToolStripMenuItem1";
            scalingStrippingToolStripMenuItem1.Text = "Dosing";
            scalingStrippingToolStripMenuItem1.Click += new EventHandler(btnFeedPreDose_Click);
            cO2StrippingToolStripMenuItem.Name = "cO2StrippingToolStripMenuItem";
            cO2StrippingToolStripMenuItem.Text = "CO2 stripping";
            cO2StrippingToolStripMenuItem.Click += new EventHandler(btnFeedStripper_Click);
            pumpingToolStripMenuItem.Name = "pumpingToolStripMenuItem";
            pumpingToolStripMenuItem.Text = "Pumps";
            pumpingToolStripMenuItem.Click += new EventHandler(btnPump_Click);
            StepUptoolStripMenuItem.Name = "StepUptoolStripMenuItem";
            StepUptoolStripMenuItem.Text = "Step-up function";
            StepUptoolStripMenuItem.Click += new EventHandler(graphToolStripMenuItem_Click);
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Text = "Mix / split streams";
            toolStripMenuItem1.Click += new EventHandler(toolStripMenuItem1_Click);
            combineStagesToolStripMenuItem.Name = "combineStagesToolStripMenuItem";
            combineStagesToolStripMenuItem.Text = "Combine stages";
            combineStagesToolStripMenuItem.CheckOnClick = true;
            combineStagesToolStripMenuItem.Click += new EventHandler(combineStagesToolStripMenuItem_Click);
            designGuidelinesToolStripMenuItem.Name = "designGuidelinesToolStripMenuItem";
            designGuidelinesToolStripMenuItem.Text = "Design guidelines";
            designGuidelinesToolStripMenuItem.Visible = false;
            designGuidelinesToolStripMenuItem.Click += new EventHandler(designGuidelinesToolStripMenuItem_Click);
            inputToolStripMenuItem.Name = "inputToolStripMenuItem";
            inputToolStripMenuItem.Text = "Input";
            inputToolStripMenuItem.MergeAction = MergeAction.MatchOnly;
            inputToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                projectInfoToolStripMenuItem, flowsheetToolStripMenuItem2, feedToolStripMenuItem, flowRatesToolStripMenuItem,
                arrayDataToolStripMenuItem, scalingStrippingToolStripMenuItem1, cO2StrippingToolStripMenuItem, pumpingToolStripMenuItem,
                toolStripSeparator14, StepUptoolStripMenuItem, toolStripMenuItem1, combineStagesToolStripMenuItem, designGuidelinesToolStripMenuItem });

            // Flowsheet: the same toggles as the toolbar; each pair shares one handler.
            MenuItem(singlePassToolStripMenuItem, "singlePassToolStripMenuItem", "Single pass", false);
            singlePassToolStripMenuItem.Click += new EventHandler(singlePassTSButton_Click);
            MenuItem(twoPassToolStripMenuItem, "twoPassToolStripMenuItem", "Two pass", false);
            twoPassToolStripMenuItem.Click += new EventHandler(twoPassTSButton_Click);
            MenuItem(twoStageToolStripMenuItem, "twoStageToolStripMenuItem", "Two stage (brine staged)", false);
            twoStageToolStripMenuItem.Click += new EventHandler(twoStageTSButton_Click);
            MenuItem(threePassToolStripMenuItem, "threePassToolStripMenuItem", "Three pass (feed)", false);
            threePassToolStripMenuItem.Click += new EventHandler(threePassTSButton_Click);
            MenuItem(threePassInterToolStripMenuItem, "threePassInterToolStripMenuItem", "Three pass (inter)", false);
            threePassInterToolStripMenuItem.Click += new EventHandler(threePassTSButton_Click);
            MenuItem(feedPreDosingToolStripMenuItem, "feedPreDosingToolStripMenuItem", "Feed pre-dosing", true);
            feedPreDosingToolStripMenuItem.CheckedChanged += new EventHandler(feedPreDoseToolStripButton_CheckedChanged);
            MenuItem(feedAfterDosigingToolStripMenuItem, "feedAfterDosigingToolStripMenuItem", "Feed after-dosing", true);
            feedAfterDosigingToolStripMenuItem.CheckedChanged += new EventHandler(feedAfterDoseToolStripButton_Click);
            MenuItem(interDosingToolStripMenuItem, "interDosingToolStripMenuItem", "Intermediate dosing 1", true);
            interDosingToolStripMenuItem.CheckedChanged += new EventHandler(interpassDosingTSButton_CheckedChanged);
            MenuItem(preProductDosingToolStripMenuItem, "preProductDosingToolStripMenuItem", "Intermediate dosing 2", true);
            preProductDosingToolStripMenuItem.CheckedChanged += new EventHandler(preProductDoseToolStripButton_CheckedChanged);
            MenuItem(product_1DosingToolStripMenuItem, "product_1DosingToolStripMenuItem", "Product dosing 1", true);
            product_1DosingToolStripMenuItem.CheckedChanged += new EventHandler(product_1DoseToolStripButton_CheckedChanged);
            MenuItem(productDosingToolStripMenuItem, "productDosingToolStripMenuItem", "Product dosing 2", true);
            productDosingToolStripMenuItem.CheckedChanged += new EventHandler(productDoseToolStripButton_CheckedChanged);
            MenuItem(argoAnalyzerToolStripMenuItem, "argoAnalyzerToolStripMenuItem", "Antiscalant analyzer", true);
            argoAnalyzerToolStripMenuItem.CheckedChanged += new EventHandler(argoAnalyzerToolStripButton_CheckedChanged);
            MenuItem(argoConcToolStripMenuItem, "argoConcToolStripMenuItem", "Antiscalant analyzer (concentrate)", true);
            argoConcToolStripMenuItem.CheckedChanged += new EventHandler(argoConcToolStripButton_CheckedChanged);
            MenuItem(co2StripperFeedToolStripMenuItem, "co2StripperFeedToolStripMenuItem", "Feed stripper", true);
            co2StripperFeedToolStripMenuItem.CheckedChanged += new EventHandler(feedStripperToolStripButton_Click);
            MenuItem(cO2StripperInterToolStripMenuItem, "cO2StripperInterToolStripMenuItem", "Permeate stripper 1", true);
            cO2StripperInterToolStripMenuItem.CheckedChanged += new EventHandler(interPassStripperTSButton_CheckedChanged);
            MenuItem(cO2StripperPreProductToolStripMenuItem, "cO2StripperPreProductToolStripMenuItem", "Permeate stripper 2", true);
            cO2StripperPreProductToolStripMenuItem.CheckedChanged += new EventHandler(preProductStripperToolStripButton_CheckedChanged);
            MenuItem(cO2StripperProductToolStripMenuItem, "cO2StripperProductToolStripMenuItem", "Product stripper", true);
            cO2StripperProductToolStripMenuItem.CheckedChanged += new EventHandler(productStripperToolStripButton_CheckedChanged);
            MenuItem(feedBypassToolStripMenuItem, "feedBypassToolStripMenuItem", "Feed bypass", true);
            feedBypassToolStripMenuItem.CheckedChanged += new EventHandler(toolStripButton15_CheckedChanged);
            MenuItem(interpumpTSMenuItem1, "interpumpTSMenuItem1", "Inter-pass pump 1", true);
            interpumpTSMenuItem1.CheckedChanged += new EventHandler(interpassPumpTSButton_CheckedChanged);
            MenuItem(preProductPumpToolStripMenuItem, "preProductPumpToolStripMenuItem", "Inter-pass pump 2", true);
            preProductPumpToolStripMenuItem.CheckedChanged += new EventHandler(preProductPumpTSButton_CheckedChanged);
            MenuItem(eDIToolStripMenuItem, "eDIToolStripMenuItem", "EDI", true);
            eDIToolStripMenuItem.CheckedChanged += new EventHandler(EDITSButton_CheckedChanged);
            MenuItem(workExchangerToolStripMenuItem, "workExchangerToolStripMenuItem", "Energy recovery device", true);
            workExchangerToolStripMenuItem.CheckedChanged += new EventHandler(ERITSButton_CheckedChanged);
            MenuItem(pressureExchangerToolStripMenuItem, "pressureExchangerToolStripMenuItem", "Turbocharger", true);
            pressureExchangerToolStripMenuItem.CheckedChanged += new EventHandler(TurboTSButton_CheckedChanged);
            MenuItem(peltonWheelToolStripMenuItem, "peltonWheelToolStripMenuItem", "Pelton wheel", true);
            peltonWheelToolStripMenuItem.CheckedChanged += new EventHandler(PeltonTSButton_CheckedChanged);
            MenuItem(cfToolStripMenuItem, "cfToolStripMenuItem", "Cartridge filter", true);
            cfToolStripMenuItem.CheckedChanged += new EventHandler(CFTSButton_CheckedChanged);
            MenuItem(uFPretreatmentToolStripMenuItem, "uFPretreatmentToolStripMenuItem", "UF pretreatment", true);
            uFPretreatmentToolStripMenuItem.CheckedChanged += new EventHandler(UFButton_CheckedChanged);
            MenuItem(menuFB, "menuFB", "Feed and bleed", true);
            flowsheetToolStripMenuItem1.Name = "flowsheetToolStripMenuItem1";
            flowsheetToolStripMenuItem1.Text = "Flowsheet";
            flowsheetToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
                singlePassToolStripMenuItem, twoPassToolStripMenuItem, twoStageToolStripMenuItem, threePassToolStripMenuItem,
                threePassInterToolStripMenuItem, toolStripSeparator4, feedPreDosingToolStripMenuItem, feedAfterDosigingToolStripMenuItem,
                interDosingToolStripMenuItem, preProductDosingToolStripMenuItem, product_1DosingToolStripMenuItem, productDosingToolStripMenuItem,
                argoAnalyzerToolStripMenuItem, argoConcToolStripMenuItem, toolStripSeparator9, co2StripperFeedToolStripMenuItem,
                cO2StripperInterToolStripMenuItem, cO2StripperPreProductToolStripMenuItem, cO2StripperProductToolStripMenuItem,
                toolStripSeparator1, feedBypassToolStripMenuItem, toolStripSeparator2, interpumpTSMenuItem1, preProductPumpToolStripMenuItem,
                toolStripSeparator11, eDIToolStripMenuItem, toolStripSeparator12, workExchangerToolStripMenuItem,
                pressureExchangerToolStripMenuItem, peltonWheelToolStripMenuItem, toolStripSeparator13, cfToolStripMenuItem,
                uFPretreatmentToolStripMenuItem, menuFB });

            calculateToolStripMenuItem.Name = "calculateToolStripMenuItem";
            calculateToolStripMenuItem.Text = "&Calculate";
            calculateToolStripMenuItem.ShortcutKeys = Keys.F5;
            calculateToolStripMenuItem.Click += new EventHandler(calculateToolStripMenuItem_Click);

            // View: results of the last calculation.
            errorToolStripMenuItem.Name = "errorToolStripMenuItem";
            errorToolStripMenuItem.Text = "Errors and warnings";
            errorToolStripMenuItem.Click += new EventHandler(errorToolStripMenuItem_Click);
            streamDataToolStripMenuItem.Name = "streamDataToolStripMenuItem";
            streamDataToolStripMenuItem.Text = "Stream data";
            streamDataToolStripMenuItem.Click += new EventHandler(streamDataToolStripMenuItem_Click);
            explorerToolStripMenuItem.Name = "explorerToolStripMenuItem";
            explorerToolStripMenuItem.Text = "Explorer";
            explorerToolStripMenuItem.Click += new EventHandler(explorerToolStripMenuItem_Click);
            viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            viewToolStripMenuItem.Text = "View";
            viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { errorToolStripMenuItem, streamDataToolStripMenuItem, explorerToolStripMenuItem });

            // Reports
            resultsToolStripMenuItem.Name = "resultsToolStripMenuItem";
            resultsToolStripMenuItem.Text = "Generate report (Excel)";
            resultsToolStripMenuItem.Click += new EventHandler(resultsToolStripMenuItem1_Click);
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Text = "Generate PDF report";
            toolStripMenuItem2.Click += new EventHandler(toolStripMenuItem2_Click);
            reportOptionsToolStripMenuItem.Name = "reportOptionsToolStripMenuItem";
            reportOptionsToolStripMenuItem.Text = "Report options";
            reportOptionsToolStripMenuItem.Click += new EventHandler(reportOptionsToolStripMenuItem_Click);
            unitOpReportsToolStripMenuItem.Name = "unitOpReportsToolStripMenuItem";
            unitOpReportsToolStripMenuItem.Text = "Reports";
            unitOpReportsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { resultsToolStripMenuItem, toolStripMenuItem2, toolStripSeparator3, reportOptionsToolStripMenuItem });
            reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            reportsToolStripMenuItem.Text = "Reports";
            reportsToolStripMenuItem.Visible = false;
            optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            optionsToolStripMenuItem.Text = "&Options";
            optionsToolStripMenuItem.Visible = false;
            // The language switch joins the main window's Options menu: a menu of its own would
            // fall past the right edge of the merged menu bar on a 1280 px screen.
            optionsToolStripMenuItem.MergeAction = MergeAction.MatchOnly;

            // Language
            toolStripMenuEnglish.Name = "toolStripMenuEnglish";
            toolStripMenuEnglish.Text = "English";
            toolStripMenuEnglish.Checked = Globals.cmbLanguage != "Chinese";
            toolStripMenuEnglish.Click += new EventHandler(toolStripMenuEnglish_Click);
            toolStripMenuChinese.Name = "toolStripMenuChinese";
            toolStripMenuChinese.Text = "中文";
            toolStripMenuChinese.Checked = Globals.cmbLanguage == "Chinese";
            toolStripMenuChinese.Click += new EventHandler(toolStripMenuChinese_Click);
            toolStripLanguage.Name = "toolStripLanguage";
            toolStripLanguage.Text = "Language 语言";
            toolStripLanguage.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuEnglish, toolStripMenuChinese });
            optionsToolStripMenuItem.DropDownItems.Add(toolStripLanguage);

            menuStrip1.Name = "menuStrip1";
            menuStrip1.Visible = false;
            menuStrip1.ItemClicked += new ToolStripItemClickedEventHandler(menuStrip1_ItemClicked);
            menuStrip1.Items.AddRange(new ToolStripItem[] {
                fileToolStripMenuItem, inputToolStripMenuItem, flowsheetToolStripMenuItem1, calculateToolStripMenuItem,
                viewToolStripMenuItem, unitOpReportsToolStripMenuItem, reportsToolStripMenuItem, optionsToolStripMenuItem });

            // ---- Toolbar (childToolstrip): the flowsheet configuration toggles ----
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Text = "Flowsheet:";
            Toggle(singlePassTSButton, "singlePassTSButton", "1P", "Single pass", false);
            singlePassTSButton.Click += new EventHandler(singlePassTSButton_Click);
            singlePassTSButton.CheckStateChanged += new EventHandler(singlePassTSButton_CheckStateChanged);
            Toggle(twoPassTSButton, "twoPassTSButton", "2P", "Two pass", false);
            twoPassTSButton.Click += new EventHandler(twoPassTSButton_Click);
            twoPassTSButton.CheckedChanged += new EventHandler(twoPassTSButton_CheckedChanged);
            Toggle(twoStageTSButton, "twoStageTSButton", "2S", "Two stage (brine staged)", false);
            twoStageTSButton.Click += new EventHandler(twoStageTSButton_Click);
            Toggle(threePassTSButton, "threePassTSButton", "3P", "Three pass (feed)", false);
            threePassTSButton.Click += new EventHandler(threePassTSButton_Click);
            Toggle(threePassInterTSButton, "threePassInterTSButton", "3PI", "Three pass (inter)", false);
            threePassInterTSButton.Click += new EventHandler(threePassTSButton_Click);
            toolStripLabel2.Name = "toolStripLabel2";
            toolStripLabel2.Text = "Dosing:";
            Toggle(feedPreDoseToolStripButton, "feedPreDoseToolStripButton", "FD1", "Feed pre-dosing", true);
            feedPreDoseToolStripButton.CheckedChanged += new EventHandler(feedPreDoseToolStripButton_CheckedChanged);
            Toggle(feedAfterDoseToolStripButton, "feedAfterDoseToolStripButton", "FD2", "Feed after-dosing", true);
            feedAfterDoseToolStripButton.CheckedChanged += new EventHandler(feedAfterDoseToolStripButton_Click);
            Toggle(interpassDosingTSButton, "interpassDosingTSButton", "ID1", "Intermediate dosing 1", true);
            interpassDosingTSButton.CheckedChanged += new EventHandler(interpassDosingTSButton_CheckedChanged);
            Toggle(preProductDoseToolStripButton, "preProductDoseToolStripButton", "ID2", "Intermediate dosing 2", true);
            preProductDoseToolStripButton.CheckedChanged += new EventHandler(preProductDoseToolStripButton_CheckedChanged);
            Toggle(product_1DoseToolStripButton, "product_1DoseToolStripButton", "PD1", "Product dosing 1", true);
            product_1DoseToolStripButton.CheckedChanged += new EventHandler(product_1DoseToolStripButton_CheckedChanged);
            Toggle(productDoseToolStripButton, "productDoseToolStripButton", "PD2", "Product dosing 2", true);
            productDoseToolStripButton.CheckedChanged += new EventHandler(productDoseToolStripButton_CheckedChanged);
            Toggle(argoAnalyzerToolStripButton, "argoAnalyzerToolStripButton", "AS", "Antiscalant analyzer", true);
            argoAnalyzerToolStripButton.CheckedChanged += new EventHandler(argoAnalyzerToolStripButton_CheckedChanged);
            Toggle(argoConcToolStripButton, "argoConcToolStripButton", "ASC", "Antiscalant analyzer (concentrate)", true);
            argoConcToolStripButton.CheckedChanged += new EventHandler(argoConcToolStripButton_CheckedChanged);
            toolStripLabel3.Name = "toolStripLabel3";
            toolStripLabel3.Text = "Stripping:";
            Toggle(feedStripperToolStripButton, "feedStripperToolStripButton", "FS", "Feed stripper", true);
            feedStripperToolStripButton.CheckedChanged += new EventHandler(feedStripperToolStripButton_Click);
            Toggle(interPassStripperTSButton, "interPassStripperTSButton", "S1", "Permeate stripper 1", true);
            interPassStripperTSButton.CheckedChanged += new EventHandler(interPassStripperTSButton_CheckedChanged);
            Toggle(preProductStripperToolStripButton, "preProductStripperToolStripButton", "S2", "Permeate stripper 2", true);
            preProductStripperToolStripButton.CheckedChanged += new EventHandler(preProductStripperToolStripButton_CheckedChanged);
            Toggle(productStripperToolStripButton, "productStripperToolStripButton", "PS", "Product stripper", true);
            productStripperToolStripButton.CheckedChanged += new EventHandler(productStripperToolStripButton_CheckedChanged);
            Toggle(toolStripButton15, "toolStripButton15", "BP", "Feed bypass", true);
            toolStripButton15.CheckedChanged += new EventHandler(toolStripButton15_CheckedChanged);
            Toggle(interpassPumpTSButton, "interpassPumpTSButton", "P1", "Inter-pass pump 1", true);
            interpassPumpTSButton.CheckedChanged += new EventHandler(interpassPumpTSButton_CheckedChanged);
            Toggle(preProductPumpTSButton, "preProductPumpTSButton", "P2", "Inter-pass pump 2", true);
            preProductPumpTSButton.CheckedChanged += new EventHandler(preProductPumpTSButton_CheckedChanged);
            Toggle(EDITSButton, "EDITSButton", "EDI", "EDI", true);
            EDITSButton.CheckedChanged += new EventHandler(EDITSButton_CheckedChanged);
            Toggle(ERITSButton, "ERITSButton", "ERD", "Energy recovery device", true);
            ERITSButton.CheckedChanged += new EventHandler(ERITSButton_CheckedChanged);
            Toggle(TurboTSButton, "TurboTSButton", "TC", "Turbocharger", true);
            TurboTSButton.CheckedChanged += new EventHandler(TurboTSButton_CheckedChanged);
            Toggle(PeltonTSButton, "PeltonTSButton", "PW", "Pelton wheel", true);
            PeltonTSButton.CheckedChanged += new EventHandler(PeltonTSButton_CheckedChanged);
            Toggle(CFTSButton, "CFTSButton", "CF", "Cartridge filter", true);
            CFTSButton.CheckedChanged += new EventHandler(CFTSButton_CheckedChanged);
            Toggle(UFButton, "UFButton", "UF", "UF pretreatment", true);
            UFButton.CheckedChanged += new EventHandler(UFButton_CheckedChanged);
            Toggle(toolStripFB, "toolStripFB", "FB", "Feed and bleed", true);
            toolStripFB.Visible = false;
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Dock = DockStyle.Top;
            toolStrip2.Items.AddRange(new ToolStripItem[] {
                toolStripLabel1, singlePassTSButton, twoPassTSButton, twoStageTSButton, threePassTSButton, threePassInterTSButton,
                toolStripSeparator5, toolStripLabel2, feedPreDoseToolStripButton, feedAfterDoseToolStripButton, interpassDosingTSButton,
                preProductDoseToolStripButton, product_1DoseToolStripButton, productDoseToolStripButton, argoAnalyzerToolStripButton,
                argoConcToolStripButton, toolStripSeparator6, toolStripLabel3, feedStripperToolStripButton, interPassStripperTSButton,
                preProductStripperToolStripButton, productStripperToolStripButton, toolStripSeparator7, toolStripButton15,
                toolStripSeparator8, interpassPumpTSButton, preProductPumpTSButton, toolStripSeparator10, EDITSButton, ERITSButton,
                TurboTSButton, PeltonTSButton, CFTSButton, UFButton, toolStripFB });

            // Second toolbar: calculation and the system calculator.
            toolStripLabel4.Name = "toolStripLabel4";
            toolStripLabel4.Text = "Tools:";
            toolStripButton1.Name = "toolStripButton1";
            toolStripButton1.Text = "Calculate";
            toolStripButton1.Click += new EventHandler(calculateToolStripMenuItem_Click);
            toolStripButton2.Name = "toolStripButton2";
            toolStripButton2.Text = "Calculator";
            toolStripButton2.Click += new EventHandler(toolStripButton2_Click);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Dock = DockStyle.Top;
            toolStrip1.AllowMerge = false;
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripLabel4, toolStripButton1, toolStripButton2, toolStripSeparator15, toolStripSeparator16 });

            // ---- The diagram ----
            imgLstRO.ColorDepth = ColorDepth.Depth32Bit;
            imgLstRO.ImageSize = new Size(64, 32);
            imgLstRO.TransparentColor = Color.Transparent;
            imgLstRO.Images.Add(Properties.Resources.roUpnew1);
            imgLstRO.Images.Add(Properties.Resources.rodownnew1);

            UnitButton(btnWaterAnalysis, "btnWaterAnalysis", 10, 235, 66, 40, "Water\nanalysis", null, btnWaterAnalysis_Click);
            UnitButton(btnUF, "btnUF", 90, 237, 36, 36, "UF", null, btnUF_Click);
            UnitButton(btnFeed, "btnFeed", 132, 235, 40, 40, "Feed", null, btnFeed_Click);
            UnitButton(btnFeedPreDose, "btnFeedPreDose", 184, 170, 28, 28, "D", Properties.Resources.scaler, btnFeedPreDose_Click);
            UnitButton(btnArgoAnalyzer, "btnArgoAnalyzer", 214, 170, 28, 28, "AS", null, btnArgoAnalyzer_Click);
            UnitButton(btnArgoConc, "btnArgoConc", 214, 330, 28, 28, "AS", null, btnArgoAnalyzer_Click);
            UnitButton(btnFeedStripper, "btnFeedStripper", 226, 206, 26, 40, "S", Properties.Resources.co2stripper1, btnFeedStripper_Click);
            UnitButton(btnFeedAfterDose, "btnFeedAfterDose", 255, 170, 28, 28, "D", Properties.Resources.scaler, btnFeedPreDose_Click);
            UnitButton(btnCF, "btnCF", 274, 243, 28, 24, "CF", null, btnCF_Click);
            UnitButton(btnPump, "btnPump", 315, 237, 36, 36, "P", btnPump_Image, btnPump_Click);
            UnitButton(btnRO1, "btnRO1", 372, 240, 64, 30, "RO 1", Properties.Resources.roUpnew1, btnRO1_Click);
            UnitButton(btnInterPassStripper, "btnInterPassStripper", 500, 140, 26, 40, "S", Properties.Resources.co2stripper1, btnFeedStripper_Click);
            UnitButton(btnInterpassDosing, "btnInterpassDosing", 528, 170, 28, 28, "D", Properties.Resources.scaler, btnFeedPreDose_Click);
            UnitButton(btnInterpassPump, "btnInterpassPump", 553, 237, 36, 36, "P", btnPump_Image, btnPump_Click);
            UnitButton(btnRO2, "btnRO2", 632, 240, 64, 30, "RO 2", Properties.Resources.roUpnew1, btnRO1_Click);
            UnitButton(btnPreProductStripper, "btnPreProductStripper", 602, 140, 26, 40, "S", Properties.Resources.co2stripper1, btnFeedStripper_Click);
            UnitButton(btnPreProductDosing, "btnPreProductDosing", 740, 170, 28, 28, "D", btnPreProductDosing_Image ?? Properties.Resources.scaler, btnFeedPreDose_Click);
            UnitButton(btnProductPump, "btnProductPump", 764, 237, 36, 36, "P", btnProductPump_Image, btnPump_Click);
            UnitButton(btnRO3, "btnRO3", 840, 240, 64, 30, "RO 3", Properties.Resources.roUpnew1, btnRO1_Click);
            UnitButton(btnProduct1Dose, "btnProduct1Dose", 500, 40, 28, 28, "D", btnProduct1Dose_Image ?? Properties.Resources.scaler, btnFeedPreDose_Click);
            UnitButton(btnProductDose, "btnProductDose", 540, 40, 28, 28, "D", btnProductDose_Image ?? Properties.Resources.scaler, btnFeedPreDose_Click);
            UnitButton(btnProductStripper, "btnProductStripper", 484, 105, 26, 40, "S", Properties.Resources.co2stripper1, btnProductStripper_Click);
            UnitButton(btnEDI, "btnEDI", 446, 110, 40, 36, "EDI", null, btnEDI_Click);
            UnitButton(btnERI, "btnERI", 320, 320, 36, 36, "ERD", null, btnERI_Click);
            UnitButton(btnTurbo, "btnTurbo", 320, 320, 36, 36, "TC", null, btnTurbo_Click);
            UnitButton(btnPelton, "btnPelton", 320, 320, 36, 36, "PW", null, btnPelton_Click);
            btnUF.Visible = false;
            btnRO1.MouseDown += new MouseEventHandler(btnRO1_MouseDown);
            btnRO1.MouseUp += new MouseEventHandler(btnRO1_MouseUp);
            btnRO2.MouseDown += new MouseEventHandler(btnRO1_MouseDown);
            btnRO2.MouseUp += new MouseEventHandler(btnRO1_MouseUp);
            btnRO3.MouseDown += new MouseEventHandler(btnRO1_MouseDown);
            btnRO3.MouseUp += new MouseEventHandler(btnRO1_MouseUp);
            foreach (Button stripper in new Button[] { btnFeedStripper, btnInterPassStripper, btnPreProductStripper, btnProductStripper })
            {
                stripper.MouseDown += new MouseEventHandler(btnFeedStripper_MouseDown);
                stripper.MouseUp += new MouseEventHandler(btnFeedStripper_MouseUp);
            }
            foreach (Button dose in new Button[] { btnFeedPreDose, btnFeedAfterDose, btnInterpassDosing, btnPreProductDosing, btnProduct1Dose, btnProductDose })
            {
                dose.MouseDown += new MouseEventHandler(btnFeedPreDose_MouseDown);
                dose.MouseUp += new MouseEventHandler(btnFeedPreDose_MouseUp);
            }

            // Flow text boxes; Enter commits a value (txtFeedByPass_KeyPress serves them all).
            FlowBox(txtFeedFlow, "txtFeedFlow", 110, 282, 70, false);
            txtFeedFlow.Leave += new EventHandler(textBox3_Leave);
            FlowBox(txtFeedByPass, "txtFeedByPass", 75, 110, 60, false);
            txtFeedByPass.Leave += new EventHandler(txtFeedByPass_Leave);
            FlowBox(txtRecycle, "txtRecycle", 213, 360, 50, true);
            FlowBox(txtProduct, "txtProduct", 626, 130, 70, false);
            txtProduct.Leave += new EventHandler(txtProduct_Leave);
            FlowBox(txtConcentrate, "txtConcentrate", 626, 375, 70, false);
            txtConcentrate.Leave += new EventHandler(txtConcentrate_Leave);
            FlowBox(txtRecovery1, "txtRecovery1", 441, 220, 45, false);
            txtRecovery1.Leave += new EventHandler(txtRecovery1_Leave);
            FlowBox(txtRecovery2, "txtRecovery2", 701, 220, 45, false);
            txtRecovery2.Leave += new EventHandler(txtRecovery2_Leave);
            FlowBox(txtRecovery3, "txtRecovery3", 909, 220, 45, false);
            txtRecovery3.Leave += new EventHandler(txtRecovery3_Leave);
            FlowBox(txtArrRecovery1, "txtArrRecovery1", 441, 292, 45, true);
            FlowBox(txtArrRecovery2, "txtArrRecovery2", 701, 292, 45, true);
            FlowBox(txtArrRecovery3, "txtArrRecovery3", 909, 292, 45, true);
            FlowBox(txtSysRecovery, "txtSysRecovery", 626, 250, 70, true);
            txtSysRecovery.Visible = false;
            nudSysRecovery.Name = "nudSysRecovery";
            nudSysRecovery.Location = new Point(626, 250);
            nudSysRecovery.Size = new Size(70, 20);
            nudSysRecovery.Visible = false;
            nudSysRecovery.ValueChanged += new EventHandler(numericUpDown1_ValueChanged);

            // Unit labels carry a Tag: UpdateFlowRates writes the flow unit into them.
            UnitLabel(label7, "label7", 185, 285, "");
            label7.Tag = "flow";
            UnitLabel(label13, "label13", 95, 95, "Bypass");
            UnitLabel(label6, "label6", 701, 133, "");
            label6.Tag = "flow";
            UnitLabel(label5, "label5", 701, 378, "");
            label5.Tag = "flow";
            UnitLabel(lblRecovery1, "lblRecovery1", 438, 206, "Recovery");
            UnitLabel(lblRecovery2, "lblRecovery2", 698, 206, "Recovery");
            UnitLabel(lblRecovery3, "lblRecovery3", 906, 206, "Recovery");
            UnitLabel(lblArrRecovery1, "lblArrRecovery1", 438, 277, "Array recovery");
            UnitLabel(lblArrRecovery2, "lblArrRecovery2", 698, 277, "Array recovery");
            UnitLabel(lblArrRecovery3, "lblArrRecovery3", 906, 277, "Array recovery");
            UnitLabel(label2, "label2", 488, 295, "%");
            UnitLabel(label3, "label3", 748, 295, "%");
            UnitLabel(label4, "label4", 956, 295, "%");
            UnitLabel(lblSysRecovery, "lblSysRecovery", 626, 220, "System recovery");
            lblSysRecovery.Visible = false;
            UnitLabel(lblRecycle1Flow, "lblRecycle1Flow", 266, 362, "");
            UnitLabel(lblRecycle2Flow, "lblRecycle2Flow", 543, 300, "");
            UnitLabel(lblRecycle3Flow, "lblRecycle3Flow", 543, 340, "");
            UnitLabel(lblRecycle4Flow, "lblRecycle4Flow", 754, 300, "");
            UnitLabel(lblRecycle5Flow, "lblRecycle5Flow", 754, 350, "");
            UnitLabel(lblRO1FeedFlow, "lblRO1FeedFlow", 315, 280, "");
            UnitLabel(lblRO1PermFlow, "lblRO1PermFlow", 406, 200, "");
            UnitLabel(lblRO2FeedFlow, "lblRO2FeedFlow", 553, 280, "");
            UnitLabel(lblRO2PermFlow, "lblRO2PermFlow", 678, 200, "");
            UnitLabel(lblRO3FeedFlow, "lblRO3FeedFlow", 764, 280, "");
            UnitLabel(lblRO3PermFlow, "lblRO3PermFlow", 882, 200, "");
            UnitLabel(lblRO1ActualPerm, "lblRO1ActualPerm", 406, 186, "");
            UnitLabel(lblRO2ActualPerm, "lblRO2ActualPerm", 678, 186, "");
            UnitLabel(lblPass1Conc, "lblPass1Conc", 440, 390, "");
            lblPass1Conc.Visible = false;
            UnitLabel(lblPermeateRec, "lblPermeateRec", 300, 110, "");
            lblPermeateRec.Visible = false;
            UnitLabel(label8, "label8", 420, 58, "");
            UnitLabel(label9, "label9", 680, 95, "");
            UnitLabel(label11, "label11", 420, 58, "");
            UnitLabel(label12, "label12", 680, 95, "");
            foreach (Label chem in new Label[] { lblChemPD, lblChemAD, lblChemIP, lblChemPP, lblChemP1, lblChemP, lblFeedAS, lblConcAS })
                UnitLabel(chem, "", 0, 0, "None");
            lblChemPD.Name = "lblChemPD"; lblChemAD.Name = "lblChemAD"; lblChemIP.Name = "lblChemIP"; lblChemPP.Name = "lblChemPP";
            lblChemP1.Name = "lblChemP1"; lblChemP.Name = "lblChemP"; lblFeedAS.Name = "lblFeedAS"; lblConcAS.Name = "lblConcAS";
            UnitLabel(lblUF, "lblUF", 80, 200, "UF");
            lblUF.Visible = false;
            foreach (Label fp in new Label[] { lblFP, lblFP1, lblFP2 })
            {
                UnitLabel(fp, "", 0, 0, "Pump specified");
                fp.Visible = false;
            }
            lblFP.Name = "lblFP"; lblFP1.Name = "lblFP1"; lblFP2.Name = "lblFP2";

            // Pressure-boost and back-pressure indicators (SetBoostPressureIcons).
            Indicator(valve1, "valve1", "valve1.Image");
            Indicator(valve2, "valve2", "valve2.Image");
            Indicator(valve3, "valve3", "valve3.Image");
            Indicator(TempValve, "TempValve", "TempValve.Image");
            Indicator(RO1Image, "RO1Image", "RO1Image.Image");
            Indicator(RO2Image, "RO2Image", "RO2Image.Image");
            Indicator(RO3Image, "RO3Image", "RO3Image.Image");
            Indicator(pictureBox3, "pictureBox3", "pictureBox3.Image");

            MainPanel.Name = "MainPanel";
            MainPanel.Dock = DockStyle.Fill;
            MainPanel.BackColor = Color.White;
            MainPanel.AutoScroll = true;
            MainPanel.Paint += new PaintEventHandler(MainPanel_Paint);
            MainPanel.Controls.AddRange(new Control[] {
                btnWaterAnalysis, btnUF, btnFeed, btnFeedPreDose, btnArgoAnalyzer, btnArgoConc, btnFeedStripper, btnFeedAfterDose,
                btnCF, btnPump, btnRO1, btnInterPassStripper, btnInterpassDosing, btnInterpassPump, btnRO2, btnPreProductStripper,
                btnPreProductDosing, btnProductPump, btnRO3, btnProduct1Dose, btnProductDose, btnProductStripper, btnEDI, btnERI,
                btnTurbo, btnPelton, txtFeedFlow, txtFeedByPass, txtRecycle, txtProduct, txtConcentrate, txtRecovery1, txtRecovery2,
                txtRecovery3, txtArrRecovery1, txtArrRecovery2, txtArrRecovery3, txtSysRecovery, nudSysRecovery, label7, label13,
                label6, label5, lblRecovery1, lblRecovery2, lblRecovery3, lblArrRecovery1, lblArrRecovery2, lblArrRecovery3, label2,
                label3, label4, lblSysRecovery, lblRecycle1Flow, lblRecycle2Flow, lblRecycle3Flow, lblRecycle4Flow, lblRecycle5Flow,
                lblRO1FeedFlow, lblRO1PermFlow, lblRO2FeedFlow, lblRO2PermFlow, lblRO3FeedFlow, lblRO3PermFlow, lblRO1ActualPerm,
                lblRO2ActualPerm, lblPass1Conc, lblPermeateRec, label8, label9, label11, label12, lblChemPD, lblChemAD, lblChemIP,
                lblChemPP, lblChemP1, lblChemP, lblFeedAS, lblConcAS, lblUF, lblFP, lblFP1, lblFP2, valve1, valve2, valve3,
                TempValve, RO1Image, RO2Image, RO3Image, pictureBox3 });

            // Water summary below the diagram (feed, permeate, concentrate); kept for the
            // report layout, hidden on screen.
            int row = 0;
            foreach (Label summary in new Label[] { label1, label19, label20, label22, label23, label10, label14, label39,
                lblPermeate, lbl1stPassConc, lblFeedTDS, lblFeedPH, lblFeedAlkalinity, lblFeedLSI, lblFeedSnDI })
            {
                UnitLabel(summary, "", 8 + (row / 5) * 150, 6 + (row % 5) * 16, "");
                row++;
            }
            label1.Name = "label1"; label19.Name = "label19"; label20.Name = "label20"; label22.Name = "label22";
            label23.Name = "label23"; label10.Name = "label10"; label14.Name = "label14"; label39.Name = "label39";
            lblPermeate.Name = "lblPermeate"; lbl1stPassConc.Name = "lbl1stPassConc"; lblFeedTDS.Name = "lblFeedTDS";
            lblFeedPH.Name = "lblFeedPH"; lblFeedAlkalinity.Name = "lblFeedAlkalinity"; lblFeedLSI.Name = "lblFeedLSI";
            lblFeedSnDI.Name = "lblFeedSnDI";
            label1.Text = "TDS"; label19.Text = "pH"; label20.Text = "Alkalinity"; label22.Text = "LSI"; label23.Text = "S&DSI";
            label10.Text = "Feed"; label14.Text = "Permeate"; label39.Text = "Concentrate";
            pnlBottomFeed.Name = "pnlBottomFeed";
            pnlBottomFeed.Dock = DockStyle.Left;
            pnlBottomFeed.Width = 460;
            pnlBottomFeed.Controls.AddRange(new Control[] { label1, label19, label20, label22, label23, label10, label14, label39,
                lblPermeate, lbl1stPassConc, lblFeedTDS, lblFeedPH, lblFeedAlkalinity, lblFeedLSI, lblFeedSnDI });
            row = 0;
            foreach (Label summary in new Label[] { lblPermeateTDS, lblPermPH, lblPermAlkalinity, lblPermLSI, lblPermSnDI,
                lblConcTDS, lblConcPH, lblConcAlkalinity, lblConcLSI, lblConcSnDI, lbl1stPassConcTDS, lbl1stPassConcPH,
                lbl1stPassConcAlk, lbl1stPassConcLSI, lbl1stPassConcSDI })
            {
                UnitLabel(summary, "", 8 + (row / 5) * 150, 6 + (row % 5) * 16, "");
                row++;
            }
            lblPermeateTDS.Name = "lblPermeateTDS"; lblPermPH.Name = "lblPermPH"; lblPermAlkalinity.Name = "lblPermAlkalinity";
            lblPermLSI.Name = "lblPermLSI"; lblPermSnDI.Name = "lblPermSnDI"; lblConcTDS.Name = "lblConcTDS";
            lblConcPH.Name = "lblConcPH"; lblConcAlkalinity.Name = "lblConcAlkalinity"; lblConcLSI.Name = "lblConcLSI";
            lblConcSnDI.Name = "lblConcSnDI"; lbl1stPassConcTDS.Name = "lbl1stPassConcTDS"; lbl1stPassConcPH.Name = "lbl1stPassConcPH";
            lbl1stPassConcAlk.Name = "lbl1stPassConcAlk"; lbl1stPassConcLSI.Name = "lbl1stPassConcLSI"; lbl1stPassConcSDI.Name = "lbl1stPassConcSDI";
            pnlBottomRight.Name = "pnlBottomRight";
            pnlBottomRight.Dock = DockStyle.Fill;
            pnlBottomRight.Controls.AddRange(new Control[] { lblPermeateTDS, lblPermPH, lblPermAlkalinity, lblPermLSI, lblPermSnDI,
                lblConcTDS, lblConcPH, lblConcAlkalinity, lblConcLSI, lblConcSnDI, lbl1stPassConcTDS, lbl1stPassConcPH,
                lbl1stPassConcAlk, lbl1stPassConcLSI, lbl1stPassConcSDI });
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Dock = DockStyle.Right;
            pictureBox1.Width = 160;
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.Image = Properties.Resources.prironex_logo;

            // Tabs: UF pretreatment (the shared UF panel) and the flowsheet diagram.
            tabPage1.Name = "tabPage1";
            tabPage1.Text = "UF pretreatment";
            if (pnlUF.IsDisposed)
                pnlUF = new Panel();
            pnlUF.Dock = DockStyle.Fill;
            tabPage1.Controls.Add(pnlUF);
            tabPage2.Name = "tabPage2";
            tabPage2.Text = "Flowsheet";
            tabPage2.Controls.Add(MainPanel);
            tabControl1.Name = "tabControl1";
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.myBackColor = SystemColors.Control;
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);

            splitContainer2.Name = "splitContainer2";
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Orientation = Orientation.Horizontal;
            splitContainer2.Panel1.Controls.Add(tabControl1);
            splitContainer2.Panel2.Controls.AddRange(new Control[] { pnlBottomRight, pictureBox1, pnlBottomFeed });
            splitContainer2.Panel2Collapsed = true;

            // ---- The form ----
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1260, 640);
            Controls.Add(splitContainer2);
            Controls.Add(toolStrip1);
            Controls.Add(toolStrip2);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            Name = "FlowSheetForm";
            Text = "Untitled";
            WindowState = FormWindowState.Maximized;
            Load += new EventHandler(FlowsheetForm_Load);
            FormClosing += new FormClosingEventHandler(FlowSheetForm_FormClosing);
            FormClosed += new FormClosedEventHandler(FlowSheetForm_FormClosed);
            Paint += new PaintEventHandler(FlowSheetForm_Paint);
            Resize += new EventHandler(FlowSheetForm_Resize);
            ResizeEnd += new EventHandler(FlowSheetForm_ResizeEnd);

            MainPanel.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            splitContainer2.ResumeLayout(false);
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The tooltip repeats the text; checkOnClick lets the item toggle its own Checked state,
        /// which then raises the CheckedChanged handlers wired above.
        /// </summary>
        private static void MenuItem(ToolStripMenuItem item, string name, string text, bool checkOnClick)
        {
            item.Name = name;
            item.Text = text;
            item.ToolTipText = text;
            item.CheckOnClick = checkOnClick;
        }

        /// <summary>A toolbar toggle; layout buttons (checkOnClick false) are checked by code.</summary>
        private static void Toggle(ToolStripButton button, string name, string text, string toolTip, bool checkOnClick)
        {
            button.Name = name;
            button.Text = text;
            button.ToolTipText = toolTip;
            // Only the short code shows on the bar; the tooltip carries the full name.
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.CheckOnClick = checkOnClick;
        }

        private static void UnitButton(Button button, string name, int left, int top, int width, int height, string text, Image image, EventHandler click)
        {
            button.Name = name;
            button.Location = new Point(left, top);
            button.Size = new Size(width, height);
            button.Text = text;
            button.Font = new Font(FontFamily.GenericSansSerif, 7f);
            button.BackColor = Color.AliceBlue;
            button.UseVisualStyleBackColor = false;
            // The image overlays the text rather than replacing it, so the caption is still drawn.
            if (image != null)
            {
                button.Image = image;
                button.TextImageRelation = TextImageRelation.Overlay;
            }
            // The handler is added, not replaced, so calling this twice for one button would run
            // it twice per click.
            button.Click += click;
        }

        private void FlowBox(TextBox box, string name, int left, int top, int width, bool readOnly)
        {
            box.Name = name;
            box.Location = new Point(left, top);
            box.Size = new Size(width, 20);
            box.TextAlign = HorizontalAlignment.Right;
            box.ReadOnly = readOnly;
            // Only editable boxes get the Enter handler; read-only boxes only display values.
            if (!readOnly)
                box.KeyPress += new KeyPressEventHandler(txtFeedByPass_KeyPress);
        }

        private static void UnitLabel(Label label, string name, int left, int top, string text)
        {
            label.Name = name;
            label.Location = new Point(left, top);
            label.AutoSize = true;
            // A transparent background lets whatever the panel paints behind the label show
            // through.
            label.BackColor = Color.Transparent;
            label.Font = new Font(FontFamily.GenericSansSerif, 7.5f);
            label.Text = text;
        }

        private static void Indicator(PictureBox picture, string name, string imageKey)
        {
            picture.Name = name;
            picture.Size = new Size(22, 20);
            picture.SizeMode = PictureBoxSizeMode.StretchImage;
            // GetObject returns null for an unknown key, which leaves the box empty; the
            // indicators stay hidden until other code shows them.
            picture.Image = (Image)ResourceManager.GetObject(imageKey, resourceCulture);
            picture.Visible = false;
        }
    }
}
