namespace AppUI
{
    partial class UFInputs
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbSystemIntegrityTest = new System.Windows.Forms.ComboBox();
            this.lblModuleSites = new System.Windows.Forms.Label();
            this.txtModuleMaxSites = new System.Windows.Forms.TextBox();
            this.txtMinNoModuleReq = new System.Windows.Forms.TextBox();
            this.lblMinModReq = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.txtUFPermeateRecovery = new System.Windows.Forms.TextBox();
            this.lblPermeateRec = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtTimeForHeatingCIP = new System.Windows.Forms.TextBox();
            this.txtNoOfModulesPerRack = new System.Windows.Forms.TextBox();
            this.txtNoOfRacksPerTrain = new System.Windows.Forms.TextBox();
            this.lblHeatingTimeCIP = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblSysIntegrity = new System.Windows.Forms.Label();
            this.txtSystemIntegrityTest = new System.Windows.Forms.TextBox();
            this.txtTargetInstaFlux = new System.Windows.Forms.TextBox();
            this.lblTargetInstFlux = new System.Windows.Forms.Label();
            this.lblTargetFlux = new System.Windows.Forms.Label();
            this.txtMaxFlux = new System.Windows.Forms.TextBox();
            this.lblMaximumFlux = new System.Windows.Forms.Label();
            this.lblMaxFlux = new System.Windows.Forms.Label();
            this.txtTypicalFlux = new System.Windows.Forms.TextBox();
            this.lblTypicalFlux = new System.Windows.Forms.Label();
            this.lblRecFlux = new System.Windows.Forms.Label();
            this.lblFeedTreatment = new System.Windows.Forms.Label();
            this.cmbSourceQuality = new System.Windows.Forms.ComboBox();
            this.cmbFeedSource = new System.Windows.Forms.ComboBox();
            this.lblFeedSourceQu = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCalculateUF = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnUFSubWindows = new System.Windows.Forms.Button();
            this.grpUFSelection = new System.Windows.Forms.GroupBox();
            this.optIntegrated = new System.Windows.Forms.RadioButton();
            this.optStandalone = new System.Windows.Forms.RadioButton();
            this.grpInput = new System.Windows.Forms.GroupBox();
            this.lblTempMinUnit = new System.Windows.Forms.Label();
            this.lblAtMinTempUnit = new System.Windows.Forms.Label();
            this.txtTargetFluxAtMinTemp = new System.Windows.Forms.TextBox();
            this.lblAtMinTemp = new System.Windows.Forms.Label();
            this.lblNoROTrain = new System.Windows.Forms.Label();
            this.txtROTrain = new System.Windows.Forms.TextBox();
            this.lblTempunit = new System.Windows.Forms.Label();
            this.txtHoursPerDay = new System.Windows.Forms.TextBox();
            this.lblHourPerDay = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtNetPermeateVolume = new System.Windows.Forms.TextBox();
            this.lblTempMax = new System.Windows.Forms.Label();
            this.txtMaxDesignTemp = new System.Windows.Forms.TextBox();
            this.lblTempMin = new System.Windows.Forms.Label();
            this.lblNetPermeate = new System.Windows.Forms.Label();
            this.txtMinDesignTemp = new System.Windows.Forms.TextBox();
            this.lblNetPermeat = new System.Windows.Forms.Label();
            this.lblRack1 = new System.Windows.Forms.Label();
            this.cmbRack = new System.Windows.Forms.ComboBox();
            this.lblNoUFTrain = new System.Windows.Forms.Label();
            this.txtNoOfTrains = new System.Windows.Forms.TextBox();
            this.lblNoModule = new System.Windows.Forms.Label();
            this.txtNoModuleTrain = new System.Windows.Forms.TextBox();
            this.grpModule = new System.Windows.Forms.GroupBox();
            this.lblRecovery1stPass = new System.Windows.Forms.Label();
            this.cmbUFModules = new System.Windows.Forms.ComboBox();
            this.grpRack = new System.Windows.Forms.GroupBox();
            this.lblNoRackSize2 = new System.Windows.Forms.Label();
            this.txtNoRackSize2 = new System.Windows.Forms.TextBox();
            this.lblNoRackSize1 = new System.Windows.Forms.Label();
            this.txtNoRackSize1 = new System.Windows.Forms.TextBox();
            this.cmbRack2 = new System.Windows.Forms.ComboBox();
            this.lblRack2 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox4.SuspendLayout();
            this.grpUFSelection.SuspendLayout();
            this.grpInput.SuspendLayout();
            this.grpModule.SuspendLayout();
            this.grpRack.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.cmbSystemIntegrityTest);
            this.groupBox4.Controls.Add(this.lblModuleSites);
            this.groupBox4.Controls.Add(this.txtModuleMaxSites);
            this.groupBox4.Controls.Add(this.txtMinNoModuleReq);
            this.groupBox4.Controls.Add(this.lblMinModReq);
            this.groupBox4.Controls.Add(this.btnPrint);
            this.groupBox4.Controls.Add(this.txtUFPermeateRecovery);
            this.groupBox4.Controls.Add(this.lblPermeateRec);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.txtTimeForHeatingCIP);
            this.groupBox4.Controls.Add(this.txtNoOfModulesPerRack);
            this.groupBox4.Controls.Add(this.txtNoOfRacksPerTrain);
            this.groupBox4.Controls.Add(this.lblHeatingTimeCIP);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.lblSysIntegrity);
            this.groupBox4.Controls.Add(this.txtSystemIntegrityTest);
            this.groupBox4.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(594, 447);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox4.Size = new System.Drawing.Size(610, 134);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Other Inputs";
            this.groupBox4.Enter += new System.EventHandler(this.groupBox4_Enter);
            // 
            // cmbSystemIntegrityTest
            // 
            this.cmbSystemIntegrityTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSystemIntegrityTest.DropDownWidth = 50;
            this.cmbSystemIntegrityTest.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.cmbSystemIntegrityTest.FormattingEnabled = true;
            this.cmbSystemIntegrityTest.Location = new System.Drawing.Point(199, 72);
            this.cmbSystemIntegrityTest.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbSystemIntegrityTest.Name = "cmbSystemIntegrityTest";
            this.cmbSystemIntegrityTest.Size = new System.Drawing.Size(64, 24);
            this.cmbSystemIntegrityTest.TabIndex = 89;
            // 
            // lblModuleSites
            // 
            this.lblModuleSites.AutoSize = true;
            this.lblModuleSites.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblModuleSites.Location = new System.Drawing.Point(6, 19);
            this.lblModuleSites.Name = "lblModuleSites";
            this.lblModuleSites.Size = new System.Drawing.Size(156, 16);
            this.lblModuleSites.TabIndex = 79;
            this.lblModuleSites.Text = "Modules/max Module Sites";
            // 
            // txtModuleMaxSites
            // 
            this.txtModuleMaxSites.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtModuleMaxSites.Location = new System.Drawing.Point(199, 16);
            this.txtModuleMaxSites.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtModuleMaxSites.Name = "txtModuleMaxSites";
            this.txtModuleMaxSites.Size = new System.Drawing.Size(65, 24);
            this.txtModuleMaxSites.TabIndex = 78;
            this.txtModuleMaxSites.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtModuleMaxSites.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPermeateVolume_KeyPress);
            // 
            // txtMinNoModuleReq
            // 
            this.txtMinNoModuleReq.Enabled = false;
            this.txtMinNoModuleReq.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtMinNoModuleReq.Location = new System.Drawing.Point(496, 16);
            this.txtMinNoModuleReq.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtMinNoModuleReq.Name = "txtMinNoModuleReq";
            this.txtMinNoModuleReq.Size = new System.Drawing.Size(65, 24);
            this.txtMinNoModuleReq.TabIndex = 77;
            this.txtMinNoModuleReq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMinNoModuleReq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPermeateVolume_KeyPress);
            // 
            // lblMinModReq
            // 
            this.lblMinModReq.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblMinModReq.Location = new System.Drawing.Point(372, 16);
            this.lblMinModReq.Name = "lblMinModReq";
            this.lblMinModReq.Size = new System.Drawing.Size(113, 35);
            this.lblMinModReq.TabIndex = 76;
            this.lblMinModReq.Text = "Minimum no. of modules required";
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.SteelBlue;
            this.btnPrint.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.White;
            this.btnPrint.Location = new System.Drawing.Point(439, 181);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(117, 28);
            this.btnPrint.TabIndex = 13;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // txtUFPermeateRecovery
            // 
            this.txtUFPermeateRecovery.Enabled = false;
            this.txtUFPermeateRecovery.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtUFPermeateRecovery.Location = new System.Drawing.Point(199, 44);
            this.txtUFPermeateRecovery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtUFPermeateRecovery.Name = "txtUFPermeateRecovery";
            this.txtUFPermeateRecovery.Size = new System.Drawing.Size(65, 24);
            this.txtUFPermeateRecovery.TabIndex = 19;
            this.txtUFPermeateRecovery.Text = "0";
            this.txtUFPermeateRecovery.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtUFPermeateRecovery.Leave += new System.EventHandler(this.txtUFPermeateRecovery_Leave);
            // 
            // lblPermeateRec
            // 
            this.lblPermeateRec.AutoSize = true;
            this.lblPermeateRec.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblPermeateRec.Location = new System.Drawing.Point(6, 47);
            this.lblPermeateRec.Name = "lblPermeateRec";
            this.lblPermeateRec.Size = new System.Drawing.Size(136, 16);
            this.lblPermeateRec.TabIndex = 72;
            this.lblPermeateRec.Text = "UF Permeate Recovery";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.label18.Location = new System.Drawing.Point(275, 47);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(19, 16);
            this.label18.TabIndex = 71;
            this.label18.Text = "%";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.label14.Location = new System.Drawing.Point(275, 73);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(110, 16);
            this.label14.TabIndex = 59;
            this.label14.Text = "(minutes/train/day)";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.label12.Location = new System.Drawing.Point(275, 108);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(19, 16);
            this.label12.TabIndex = 56;
            this.label12.Text = "hr";
            // 
            // txtTimeForHeatingCIP
            // 
            this.txtTimeForHeatingCIP.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtTimeForHeatingCIP.Location = new System.Drawing.Point(199, 102);
            this.txtTimeForHeatingCIP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTimeForHeatingCIP.Name = "txtTimeForHeatingCIP";
            this.txtTimeForHeatingCIP.Size = new System.Drawing.Size(65, 24);
            this.txtTimeForHeatingCIP.TabIndex = 18;
            this.txtTimeForHeatingCIP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTimeForHeatingCIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPermeateVolume_KeyPress);
            // 
            // txtNoOfModulesPerRack
            // 
            this.txtNoOfModulesPerRack.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtNoOfModulesPerRack.Location = new System.Drawing.Point(401, 165);
            this.txtNoOfModulesPerRack.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNoOfModulesPerRack.Name = "txtNoOfModulesPerRack";
            this.txtNoOfModulesPerRack.Size = new System.Drawing.Size(90, 24);
            this.txtNoOfModulesPerRack.TabIndex = 16;
            this.txtNoOfModulesPerRack.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNoOfModulesPerRack.Visible = false;
            // 
            // txtNoOfRacksPerTrain
            // 
            this.txtNoOfRacksPerTrain.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtNoOfRacksPerTrain.Location = new System.Drawing.Point(439, 156);
            this.txtNoOfRacksPerTrain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNoOfRacksPerTrain.Name = "txtNoOfRacksPerTrain";
            this.txtNoOfRacksPerTrain.Size = new System.Drawing.Size(90, 24);
            this.txtNoOfRacksPerTrain.TabIndex = 15;
            this.txtNoOfRacksPerTrain.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNoOfRacksPerTrain.Visible = false;
            // 
            // lblHeatingTimeCIP
            // 
            this.lblHeatingTimeCIP.AutoSize = true;
            this.lblHeatingTimeCIP.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblHeatingTimeCIP.Location = new System.Drawing.Point(6, 105);
            this.lblHeatingTimeCIP.Name = "lblHeatingTimeCIP";
            this.lblHeatingTimeCIP.Size = new System.Drawing.Size(166, 16);
            this.lblHeatingTimeCIP.TabIndex = 48;
            this.lblHeatingTimeCIP.Text = "Time for heating CIP solution";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.label10.Location = new System.Drawing.Point(398, 145);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(164, 16);
            this.label10.TabIndex = 47;
            this.label10.Text = "Number of modules per rack";
            this.label10.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.label9.Location = new System.Drawing.Point(449, 136);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(146, 16);
            this.label9.TabIndex = 46;
            this.label9.Text = "Number of racks per train";
            this.label9.Visible = false;
            // 
            // lblSysIntegrity
            // 
            this.lblSysIntegrity.AutoSize = true;
            this.lblSysIntegrity.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblSysIntegrity.Location = new System.Drawing.Point(6, 75);
            this.lblSysIntegrity.Name = "lblSysIntegrity";
            this.lblSysIntegrity.Size = new System.Drawing.Size(121, 16);
            this.lblSysIntegrity.TabIndex = 41;
            this.lblSysIntegrity.Text = "System Integrity Test";
            // 
            // txtSystemIntegrityTest
            // 
            this.txtSystemIntegrityTest.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtSystemIntegrityTest.Location = new System.Drawing.Point(497, 108);
            this.txtSystemIntegrityTest.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSystemIntegrityTest.Name = "txtSystemIntegrityTest";
            this.txtSystemIntegrityTest.Size = new System.Drawing.Size(65, 24);
            this.txtSystemIntegrityTest.TabIndex = 17;
            this.txtSystemIntegrityTest.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSystemIntegrityTest.Visible = false;
            this.txtSystemIntegrityTest.Leave += new System.EventHandler(this.txtSystemIntegrityTest_Leave);
            this.txtSystemIntegrityTest.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPermeateVolume_KeyPress);
            // 
            // txtTargetInstaFlux
            // 
            this.txtTargetInstaFlux.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtTargetInstaFlux.Location = new System.Drawing.Point(199, 200);
            this.txtTargetInstaFlux.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTargetInstaFlux.Name = "txtTargetInstaFlux";
            this.txtTargetInstaFlux.Size = new System.Drawing.Size(65, 24);
            this.txtTargetInstaFlux.TabIndex = 10;
            this.txtTargetInstaFlux.Text = "0.00";
            this.txtTargetInstaFlux.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTargetInstaFlux.Leave += new System.EventHandler(this.txtTargetInstaFlux_Leave);
            this.txtTargetInstaFlux.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPermeateVolume_KeyPress);
            // 
            // lblTargetInstFlux
            // 
            this.lblTargetInstFlux.AutoSize = true;
            this.lblTargetInstFlux.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblTargetInstFlux.Location = new System.Drawing.Point(6, 202);
            this.lblTargetInstFlux.Name = "lblTargetInstFlux";
            this.lblTargetInstFlux.Size = new System.Drawing.Size(193, 16);
            this.lblTargetInstFlux.TabIndex = 75;
            this.lblTargetInstFlux.Text = "Target Instantaneous Flux at 20°C";
            // 
            // lblTargetFlux
            // 
            this.lblTargetFlux.AutoSize = true;
            this.lblTargetFlux.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblTargetFlux.Location = new System.Drawing.Point(275, 203);
            this.lblTargetFlux.Name = "lblTargetFlux";
            this.lblTargetFlux.Size = new System.Drawing.Size(28, 16);
            this.lblTargetFlux.TabIndex = 74;
            this.lblTargetFlux.Text = "unit";
            // 
            // txtMaxFlux
            // 
            this.txtMaxFlux.Enabled = false;
            this.txtMaxFlux.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtMaxFlux.Location = new System.Drawing.Point(496, 172);
            this.txtMaxFlux.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtMaxFlux.Name = "txtMaxFlux";
            this.txtMaxFlux.Size = new System.Drawing.Size(66, 24);
            this.txtMaxFlux.TabIndex = 6;
            this.txtMaxFlux.Text = "0.00";
            this.txtMaxFlux.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMaxFlux.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPermeateVolume_KeyPress);
            // 
            // lblMaximumFlux
            // 
            this.lblMaximumFlux.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblMaximumFlux.Location = new System.Drawing.Point(352, 174);
            this.lblMaximumFlux.Name = "lblMaximumFlux";
            this.lblMaximumFlux.Size = new System.Drawing.Size(133, 16);
            this.lblMaximumFlux.TabIndex = 65;
            this.lblMaximumFlux.Text = "Maximum Flux at 20°C";
            this.lblMaximumFlux.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMaxFlux
            // 
            this.lblMaxFlux.AutoSize = true;
            this.lblMaxFlux.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblMaxFlux.Location = new System.Drawing.Point(567, 175);
            this.lblMaxFlux.Name = "lblMaxFlux";
            this.lblMaxFlux.Size = new System.Drawing.Size(28, 16);
            this.lblMaxFlux.TabIndex = 64;
            this.lblMaxFlux.Text = "unit";
            // 
            // txtTypicalFlux
            // 
            this.txtTypicalFlux.Enabled = false;
            this.txtTypicalFlux.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtTypicalFlux.Location = new System.Drawing.Point(199, 172);
            this.txtTypicalFlux.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTypicalFlux.Name = "txtTypicalFlux";
            this.txtTypicalFlux.Size = new System.Drawing.Size(64, 24);
            this.txtTypicalFlux.TabIndex = 5;
            this.txtTypicalFlux.Text = "0.00";
            this.txtTypicalFlux.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTypicalFlux.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPermeateVolume_KeyPress);
            // 
            // lblTypicalFlux
            // 
            this.lblTypicalFlux.AutoSize = true;
            this.lblTypicalFlux.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblTypicalFlux.Location = new System.Drawing.Point(6, 174);
            this.lblTypicalFlux.Name = "lblTypicalFlux";
            this.lblTypicalFlux.Size = new System.Drawing.Size(117, 16);
            this.lblTypicalFlux.TabIndex = 62;
            this.lblTypicalFlux.Text = "Typical Flux at 20°C";
            // 
            // lblRecFlux
            // 
            this.lblRecFlux.AutoSize = true;
            this.lblRecFlux.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblRecFlux.Location = new System.Drawing.Point(275, 174);
            this.lblRecFlux.Name = "lblRecFlux";
            this.lblRecFlux.Size = new System.Drawing.Size(28, 16);
            this.lblRecFlux.TabIndex = 61;
            this.lblRecFlux.Text = "unit";
            // 
            // lblFeedTreatment
            // 
            this.lblFeedTreatment.AutoSize = true;
            this.lblFeedTreatment.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblFeedTreatment.Location = new System.Drawing.Point(6, 140);
            this.lblFeedTreatment.Name = "lblFeedTreatment";
            this.lblFeedTreatment.Size = new System.Drawing.Size(110, 16);
            this.lblFeedTreatment.TabIndex = 58;
            this.lblFeedTreatment.Text = "Feed Pretreatment";
            // 
            // cmbSourceQuality
            // 
            this.cmbSourceQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceQuality.DropDownWidth = 50;
            this.cmbSourceQuality.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.cmbSourceQuality.FormattingEnabled = true;
            this.cmbSourceQuality.Location = new System.Drawing.Point(199, 140);
            this.cmbSourceQuality.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbSourceQuality.Name = "cmbSourceQuality";
            this.cmbSourceQuality.Size = new System.Drawing.Size(362, 24);
            this.cmbSourceQuality.TabIndex = 9;
            this.cmbSourceQuality.SelectedIndexChanged += new System.EventHandler(this.cmbSourceQuality_SelectedIndexChanged);
            // 
            // cmbFeedSource
            // 
            this.cmbFeedSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFeedSource.DropDownWidth = 50;
            this.cmbFeedSource.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.cmbFeedSource.FormattingEnabled = true;
            this.cmbFeedSource.Items.AddRange(new object[] {
            "Brackish Water, Direct Filtration",
            "Brackish Water, Enhanced Coagulation",
            "Seawater, Prefiltration",
            "Oxidation",
            "Scondary Treated Effluent"});
            this.cmbFeedSource.Location = new System.Drawing.Point(199, 109);
            this.cmbFeedSource.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbFeedSource.Name = "cmbFeedSource";
            this.cmbFeedSource.Size = new System.Drawing.Size(362, 24);
            this.cmbFeedSource.TabIndex = 8;
            this.cmbFeedSource.SelectedValueChanged += new System.EventHandler(this.cmbFeedSource_SelectedIndexChanged);
            // 
            // lblFeedSourceQu
            // 
            this.lblFeedSourceQu.AutoSize = true;
            this.lblFeedSourceQu.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblFeedSourceQu.Location = new System.Drawing.Point(6, 109);
            this.lblFeedSourceQu.Name = "lblFeedSourceQu";
            this.lblFeedSourceQu.Size = new System.Drawing.Size(139, 16);
            this.lblFeedSourceQu.TabIndex = 38;
            this.lblFeedSourceQu.Text = "Feed source and quality";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.SteelBlue;
            this.btnSave.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(992, 586);
            this.btnSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(104, 28);
            this.btnSave.TabIndex = 22;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCalculateUF
            // 
            this.btnCalculateUF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCalculateUF.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCalculateUF.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalculateUF.ForeColor = System.Drawing.Color.White;
            this.btnCalculateUF.Location = new System.Drawing.Point(1102, 586);
            this.btnCalculateUF.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCalculateUF.Name = "btnCalculateUF";
            this.btnCalculateUF.Size = new System.Drawing.Size(104, 28);
            this.btnCalculateUF.TabIndex = 20;
            this.btnCalculateUF.Text = "Calculate UF";
            this.btnCalculateUF.UseVisualStyleBackColor = false;
            this.btnCalculateUF.Click += new System.EventHandler(this.btnCalculateUF_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.SteelBlue;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnClose.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(882, 586);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(104, 28);
            this.btnClose.TabIndex = 23;
            this.btnClose.Text = "Cancel";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnUFSubWindows
            // 
            this.btnUFSubWindows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUFSubWindows.BackColor = System.Drawing.Color.SteelBlue;
            this.btnUFSubWindows.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUFSubWindows.ForeColor = System.Drawing.Color.White;
            this.btnUFSubWindows.Location = new System.Drawing.Point(597, 588);
            this.btnUFSubWindows.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUFSubWindows.Name = "btnUFSubWindows";
            this.btnUFSubWindows.Size = new System.Drawing.Size(104, 28);
            this.btnUFSubWindows.TabIndex = 21;
            this.btnUFSubWindows.Text = "Other Inputs";
            this.btnUFSubWindows.UseVisualStyleBackColor = false;
            this.btnUFSubWindows.Click += new System.EventHandler(this.btnUFSubWindows_Click);
            // 
            // grpUFSelection
            // 
            this.grpUFSelection.BackColor = System.Drawing.Color.Transparent;
            this.grpUFSelection.Controls.Add(this.optIntegrated);
            this.grpUFSelection.Controls.Add(this.optStandalone);
            this.grpUFSelection.Location = new System.Drawing.Point(594, 1);
            this.grpUFSelection.Name = "grpUFSelection";
            this.grpUFSelection.Size = new System.Drawing.Size(610, 44);
            this.grpUFSelection.TabIndex = 22;
            this.grpUFSelection.TabStop = false;
            // 
            // optIntegrated
            // 
            this.optIntegrated.AutoSize = true;
            this.optIntegrated.Location = new System.Drawing.Point(370, 16);
            this.optIntegrated.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.optIntegrated.Name = "optIntegrated";
            this.optIntegrated.Size = new System.Drawing.Size(127, 20);
            this.optIntegrated.TabIndex = 2;
            this.optIntegrated.TabStop = true;
            this.optIntegrated.Text = "Integrated with RO";
            this.toolTip1.SetToolTip(this.optIntegrated, "UF calculations are linked with Winflows. UF net permeate volume per day is calcu" +
        "lated\r\nfrom the RO feed flowrate in the main flowsheet.");
            this.optIntegrated.UseVisualStyleBackColor = true;
            this.optIntegrated.CheckedChanged += new System.EventHandler(this.optIntegrated_CheckedChanged);
            // 
            // optStandalone
            // 
            this.optStandalone.AutoSize = true;
            this.optStandalone.Location = new System.Drawing.Point(9, 16);
            this.optStandalone.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.optStandalone.Name = "optStandalone";
            this.optStandalone.Size = new System.Drawing.Size(144, 20);
            this.optStandalone.TabIndex = 1;
            this.optStandalone.TabStop = true;
            this.optStandalone.Text = "Standalone operation";
            this.toolTip1.SetToolTip(this.optStandalone, "UF calculations are performed independent of the main Winflows design.\r\nUser need" +
        "s to enter the net permeate volume per day.");
            this.optStandalone.UseVisualStyleBackColor = true;
            this.optStandalone.CheckedChanged += new System.EventHandler(this.optStandalone_CheckedChanged);
            // 
            // grpInput
            // 
            this.grpInput.BackColor = System.Drawing.Color.Transparent;
            this.grpInput.Controls.Add(this.lblTempMinUnit);
            this.grpInput.Controls.Add(this.lblAtMinTempUnit);
            this.grpInput.Controls.Add(this.txtTargetFluxAtMinTemp);
            this.grpInput.Controls.Add(this.lblAtMinTemp);
            this.grpInput.Controls.Add(this.lblNoROTrain);
            this.grpInput.Controls.Add(this.txtROTrain);
            this.grpInput.Controls.Add(this.lblTempunit);
            this.grpInput.Controls.Add(this.txtTargetInstaFlux);
            this.grpInput.Controls.Add(this.txtHoursPerDay);
            this.grpInput.Controls.Add(this.lblTargetInstFlux);
            this.grpInput.Controls.Add(this.txtMaxFlux);
            this.grpInput.Controls.Add(this.lblHourPerDay);
            this.grpInput.Controls.Add(this.lblTargetFlux);
            this.grpInput.Controls.Add(this.label20);
            this.grpInput.Controls.Add(this.txtNetPermeateVolume);
            this.grpInput.Controls.Add(this.lblTempMax);
            this.grpInput.Controls.Add(this.txtMaxDesignTemp);
            this.grpInput.Controls.Add(this.lblTempMin);
            this.grpInput.Controls.Add(this.lblMaximumFlux);
            this.grpInput.Controls.Add(this.lblNetPermeate);
            this.grpInput.Controls.Add(this.lblMaxFlux);
            this.grpInput.Controls.Add(this.txtMinDesignTemp);
            this.grpInput.Controls.Add(this.txtTypicalFlux);
            this.grpInput.Controls.Add(this.lblNetPermeat);
            this.grpInput.Controls.Add(this.lblTypicalFlux);
            this.grpInput.Controls.Add(this.lblFeedSourceQu);
            this.grpInput.Controls.Add(this.lblRecFlux);
            this.grpInput.Controls.Add(this.cmbFeedSource);
            this.grpInput.Controls.Add(this.cmbSourceQuality);
            this.grpInput.Controls.Add(this.lblFeedTreatment);
            this.grpInput.Location = new System.Drawing.Point(594, 47);
            this.grpInput.Name = "grpInput";
            this.grpInput.Size = new System.Drawing.Size(610, 231);
            this.grpInput.TabIndex = 23;
            this.grpInput.TabStop = false;
            this.grpInput.Text = "Design Inputs";
            // 
            // lblTempMinUnit
            // 
            this.lblTempMinUnit.AutoSize = true;
            this.lblTempMinUnit.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblTempMinUnit.Location = new System.Drawing.Point(275, 81);
            this.lblTempMinUnit.Name = "lblTempMinUnit";
            this.lblTempMinUnit.Size = new System.Drawing.Size(28, 16);
            this.lblTempMinUnit.TabIndex = 92;
            this.lblTempMinUnit.Text = "unit";
            // 
            // lblAtMinTempUnit
            // 
            this.lblAtMinTempUnit.AutoSize = true;
            this.lblAtMinTempUnit.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblAtMinTempUnit.Location = new System.Drawing.Point(567, 203);
            this.lblAtMinTempUnit.Name = "lblAtMinTempUnit";
            this.lblAtMinTempUnit.Size = new System.Drawing.Size(28, 16);
            this.lblAtMinTempUnit.TabIndex = 91;
            this.lblAtMinTempUnit.Text = "unit";
            // 
            // txtTargetFluxAtMinTemp
            // 
            this.txtTargetFluxAtMinTemp.Enabled = false;
            this.txtTargetFluxAtMinTemp.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtTargetFluxAtMinTemp.Location = new System.Drawing.Point(496, 200);
            this.txtTargetFluxAtMinTemp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTargetFluxAtMinTemp.Name = "txtTargetFluxAtMinTemp";
            this.txtTargetFluxAtMinTemp.Size = new System.Drawing.Size(65, 24);
            this.txtTargetFluxAtMinTemp.TabIndex = 89;
            this.txtTargetFluxAtMinTemp.Text = "0.00";
            this.txtTargetFluxAtMinTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAtMinTemp
            // 
            this.lblAtMinTemp.AutoSize = true;
            this.lblAtMinTemp.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblAtMinTemp.Location = new System.Drawing.Point(398, 204);
            this.lblAtMinTemp.Name = "lblAtMinTemp";
            this.lblAtMinTemp.Size = new System.Drawing.Size(87, 16);
            this.lblAtMinTemp.TabIndex = 90;
            this.lblAtMinTemp.Text = "Target at 50°C";
            this.lblAtMinTemp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNoROTrain
            // 
            this.lblNoROTrain.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblNoROTrain.Location = new System.Drawing.Point(367, 22);
            this.lblNoROTrain.Name = "lblNoROTrain";
            this.lblNoROTrain.Size = new System.Drawing.Size(124, 16);
            this.lblNoROTrain.TabIndex = 88;
            this.lblNoROTrain.Text = "Number of RO Trains";
            this.lblNoROTrain.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtROTrain
            // 
            this.txtROTrain.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtROTrain.Location = new System.Drawing.Point(496, 22);
            this.txtROTrain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtROTrain.Name = "txtROTrain";
            this.txtROTrain.Size = new System.Drawing.Size(65, 24);
            this.txtROTrain.TabIndex = 4;
            this.txtROTrain.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtROTrain.Leave += new System.EventHandler(this.txtROTrain_Leave);
            this.txtROTrain.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPermeateVolume_KeyPress);
            // 
            // lblTempunit
            // 
            this.lblTempunit.AutoSize = true;
            this.lblTempunit.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblTempunit.Location = new System.Drawing.Point(567, 78);
            this.lblTempunit.Name = "lblTempunit";
            this.lblTempunit.Size = new System.Drawing.Size(28, 16);
            this.lblTempunit.TabIndex = 82;
            this.lblTempunit.Text = "unit";
            // 
            // txtHoursPerDay
            // 
            this.txtHoursPerDay.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtHoursPerDay.Location = new System.Drawing.Point(198, 50);
            this.txtHoursPerDay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtHoursPerDay.Name = "txtHoursPerDay";
            this.txtHoursPerDay.Size = new System.Drawing.Size(65, 24);
            this.txtHoursPerDay.TabIndex = 5;
            this.txtHoursPerDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtHoursPerDay.Leave += new System.EventHandler(this.txtHoursPerDay_Leave);
            this.txtHoursPerDay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPermeateVolume_KeyPress);
            // 
            // lblHourPerDay
            // 
            this.lblHourPerDay.AutoSize = true;
            this.lblHourPerDay.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblHourPerDay.Location = new System.Drawing.Point(6, 50);
            this.lblHourPerDay.Name = "lblHourPerDay";
            this.lblHourPerDay.Size = new System.Drawing.Size(172, 16);
            this.lblHourPerDay.TabIndex = 81;
            this.lblHourPerDay.Text = "Hours per day of UF operation";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.label20.Location = new System.Drawing.Point(275, 54);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(19, 16);
            this.label20.TabIndex = 80;
            this.label20.Text = "hr";
            // 
            // txtNetPermeateVolume
            // 
            this.txtNetPermeateVolume.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtNetPermeateVolume.Location = new System.Drawing.Point(198, 22);
            this.txtNetPermeateVolume.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNetPermeateVolume.Name = "txtNetPermeateVolume";
            this.txtNetPermeateVolume.Size = new System.Drawing.Size(65, 24);
            this.txtNetPermeateVolume.TabIndex = 3;
            this.txtNetPermeateVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNetPermeateVolume.Leave += new System.EventHandler(this.txtNetPermeateVolume_Leave);
            this.txtNetPermeateVolume.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPermeateVolume_KeyPress);
            // 
            // lblTempMax
            // 
            this.lblTempMax.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblTempMax.Location = new System.Drawing.Point(382, 81);
            this.lblTempMax.Name = "lblTempMax";
            this.lblTempMax.Size = new System.Drawing.Size(105, 16);
            this.lblTempMax.TabIndex = 79;
            this.lblTempMax.Text = "Temparature Max";
            this.lblTempMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMaxDesignTemp
            // 
            this.txtMaxDesignTemp.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtMaxDesignTemp.Location = new System.Drawing.Point(496, 77);
            this.txtMaxDesignTemp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtMaxDesignTemp.Name = "txtMaxDesignTemp";
            this.txtMaxDesignTemp.Size = new System.Drawing.Size(65, 24);
            this.txtMaxDesignTemp.TabIndex = 7;
            this.txtMaxDesignTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMaxDesignTemp.Leave += new System.EventHandler(this.txtMaxDesignTemp_Leave);
            this.txtMaxDesignTemp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPermeateVolume_KeyPress);
            // 
            // lblTempMin
            // 
            this.lblTempMin.AutoSize = true;
            this.lblTempMin.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblTempMin.Location = new System.Drawing.Point(6, 78);
            this.lblTempMin.Name = "lblTempMin";
            this.lblTempMin.Size = new System.Drawing.Size(144, 16);
            this.lblTempMin.TabIndex = 77;
            this.lblTempMin.Text = "Design Temparature Min";
            // 
            // lblNetPermeate
            // 
            this.lblNetPermeate.AutoSize = true;
            this.lblNetPermeate.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblNetPermeate.Location = new System.Drawing.Point(6, 22);
            this.lblNetPermeate.Name = "lblNetPermeate";
            this.lblNetPermeate.Size = new System.Drawing.Size(174, 16);
            this.lblNetPermeate.TabIndex = 76;
            this.lblNetPermeate.Text = "Net permeate volume per day ";
            // 
            // txtMinDesignTemp
            // 
            this.txtMinDesignTemp.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtMinDesignTemp.Location = new System.Drawing.Point(198, 78);
            this.txtMinDesignTemp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtMinDesignTemp.Name = "txtMinDesignTemp";
            this.txtMinDesignTemp.Size = new System.Drawing.Size(65, 24);
            this.txtMinDesignTemp.TabIndex = 6;
            this.txtMinDesignTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMinDesignTemp.Leave += new System.EventHandler(this.txtMinDesignTemp_Leave);
            this.txtMinDesignTemp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPermeateVolume_KeyPress);
            // 
            // lblNetPermeat
            // 
            this.lblNetPermeat.AutoSize = true;
            this.lblNetPermeat.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblNetPermeat.Location = new System.Drawing.Point(275, 25);
            this.lblNetPermeat.Name = "lblNetPermeat";
            this.lblNetPermeat.Size = new System.Drawing.Size(28, 16);
            this.lblNetPermeat.TabIndex = 75;
            this.lblNetPermeat.Text = "unit";
            // 
            // lblRack1
            // 
            this.lblRack1.AutoSize = true;
            this.lblRack1.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblRack1.Location = new System.Drawing.Point(6, 19);
            this.lblRack1.Name = "lblRack1";
            this.lblRack1.Size = new System.Drawing.Size(83, 16);
            this.lblRack1.TabIndex = 37;
            this.lblRack1.Text = "Select Rack 1";
            // 
            // cmbRack
            // 
            this.cmbRack.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRack.DropDownWidth = 50;
            this.cmbRack.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.cmbRack.FormattingEnabled = true;
            this.cmbRack.Location = new System.Drawing.Point(199, 16);
            this.cmbRack.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbRack.Name = "cmbRack";
            this.cmbRack.Size = new System.Drawing.Size(127, 24);
            this.cmbRack.TabIndex = 14;
            // 
            // lblNoUFTrain
            // 
            this.lblNoUFTrain.AutoSize = true;
            this.lblNoUFTrain.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblNoUFTrain.Location = new System.Drawing.Point(6, 57);
            this.lblNoUFTrain.Name = "lblNoUFTrain";
            this.lblNoUFTrain.Size = new System.Drawing.Size(122, 16);
            this.lblNoUFTrain.TabIndex = 84;
            this.lblNoUFTrain.Text = "Number of UF Trains";
            // 
            // txtNoOfTrains
            // 
            this.txtNoOfTrains.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtNoOfTrains.Location = new System.Drawing.Point(199, 54);
            this.txtNoOfTrains.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNoOfTrains.Name = "txtNoOfTrains";
            this.txtNoOfTrains.Size = new System.Drawing.Size(65, 24);
            this.txtNoOfTrains.TabIndex = 12;
            this.txtNoOfTrains.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNoOfTrains.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPermeateVolume_KeyPress);
            // 
            // lblNoModule
            // 
            this.lblNoModule.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblNoModule.Location = new System.Drawing.Point(315, 57);
            this.lblNoModule.Name = "lblNoModule";
            this.lblNoModule.Size = new System.Drawing.Size(168, 16);
            this.lblNoModule.TabIndex = 86;
            this.lblNoModule.Text = "Number of Modules per Train";
            this.lblNoModule.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNoModuleTrain
            // 
            this.txtNoModuleTrain.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtNoModuleTrain.Location = new System.Drawing.Point(496, 54);
            this.txtNoModuleTrain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNoModuleTrain.Name = "txtNoModuleTrain";
            this.txtNoModuleTrain.Size = new System.Drawing.Size(65, 24);
            this.txtNoModuleTrain.TabIndex = 13;
            this.txtNoModuleTrain.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNoModuleTrain.Leave += new System.EventHandler(this.txtNoModuleTrain_Leave);
            this.txtNoModuleTrain.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPermeateVolume_KeyPress);
            // 
            // grpModule
            // 
            this.grpModule.BackColor = System.Drawing.Color.Transparent;
            this.grpModule.Controls.Add(this.lblRecovery1stPass);
            this.grpModule.Controls.Add(this.cmbUFModules);
            this.grpModule.Controls.Add(this.txtNoModuleTrain);
            this.grpModule.Controls.Add(this.lblNoModule);
            this.grpModule.Controls.Add(this.lblNoUFTrain);
            this.grpModule.Controls.Add(this.txtNoOfTrains);
            this.grpModule.Location = new System.Drawing.Point(594, 281);
            this.grpModule.Name = "grpModule";
            this.grpModule.Size = new System.Drawing.Size(610, 86);
            this.grpModule.TabIndex = 24;
            this.grpModule.TabStop = false;
            this.grpModule.Text = "UF Module";
            // 
            // lblRecovery1stPass
            // 
            this.lblRecovery1stPass.AutoSize = true;
            this.lblRecovery1stPass.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblRecovery1stPass.Location = new System.Drawing.Point(6, 25);
            this.lblRecovery1stPass.Name = "lblRecovery1stPass";
            this.lblRecovery1stPass.Size = new System.Drawing.Size(105, 16);
            this.lblRecovery1stPass.TabIndex = 38;
            this.lblRecovery1stPass.Text = "Select UF Module";
            // 
            // cmbUFModules
            // 
            this.cmbUFModules.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUFModules.DropDownWidth = 50;
            this.cmbUFModules.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.cmbUFModules.FormattingEnabled = true;
            this.cmbUFModules.Location = new System.Drawing.Point(199, 22);
            this.cmbUFModules.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbUFModules.Name = "cmbUFModules";
            this.cmbUFModules.Size = new System.Drawing.Size(127, 24);
            this.cmbUFModules.TabIndex = 11;
            this.cmbUFModules.SelectedIndexChanged += new System.EventHandler(this.cmbUFModules_SelectedIndexChanged);
            // 
            // grpRack
            // 
            this.grpRack.BackColor = System.Drawing.Color.Transparent;
            this.grpRack.Controls.Add(this.lblNoRackSize2);
            this.grpRack.Controls.Add(this.txtNoRackSize2);
            this.grpRack.Controls.Add(this.lblNoRackSize1);
            this.grpRack.Controls.Add(this.txtNoRackSize1);
            this.grpRack.Controls.Add(this.cmbRack2);
            this.grpRack.Controls.Add(this.lblRack2);
            this.grpRack.Controls.Add(this.cmbRack);
            this.grpRack.Controls.Add(this.lblRack1);
            this.grpRack.Location = new System.Drawing.Point(594, 368);
            this.grpRack.Name = "grpRack";
            this.grpRack.Size = new System.Drawing.Size(610, 76);
            this.grpRack.TabIndex = 25;
            this.grpRack.TabStop = false;
            this.grpRack.Text = "UF Rack";
            // 
            // lblNoRackSize2
            // 
            this.lblNoRackSize2.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblNoRackSize2.Location = new System.Drawing.Point(378, 49);
            this.lblNoRackSize2.Name = "lblNoRackSize2";
            this.lblNoRackSize2.Size = new System.Drawing.Size(105, 16);
            this.lblNoRackSize2.TabIndex = 88;
            this.lblNoRackSize2.Text = "Number per Train";
            this.lblNoRackSize2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNoRackSize2
            // 
            this.txtNoRackSize2.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtNoRackSize2.Location = new System.Drawing.Point(496, 46);
            this.txtNoRackSize2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNoRackSize2.Name = "txtNoRackSize2";
            this.txtNoRackSize2.Size = new System.Drawing.Size(65, 24);
            this.txtNoRackSize2.TabIndex = 18;
            this.txtNoRackSize2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNoRackSize2.Leave += new System.EventHandler(this.txtNoModuleTrain_Leave);
            this.txtNoRackSize2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPermeateVolume_KeyPress);
            // 
            // lblNoRackSize1
            // 
            this.lblNoRackSize1.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblNoRackSize1.Location = new System.Drawing.Point(378, 19);
            this.lblNoRackSize1.Name = "lblNoRackSize1";
            this.lblNoRackSize1.Size = new System.Drawing.Size(105, 16);
            this.lblNoRackSize1.TabIndex = 86;
            this.lblNoRackSize1.Text = "Number per Train";
            this.lblNoRackSize1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNoRackSize1
            // 
            this.txtNoRackSize1.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.txtNoRackSize1.Location = new System.Drawing.Point(496, 16);
            this.txtNoRackSize1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNoRackSize1.Name = "txtNoRackSize1";
            this.txtNoRackSize1.Size = new System.Drawing.Size(65, 24);
            this.txtNoRackSize1.TabIndex = 15;
            this.txtNoRackSize1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNoRackSize1.Leave += new System.EventHandler(this.txtNoModuleTrain_Leave);
            this.txtNoRackSize1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetPermeateVolume_KeyPress);
            // 
            // cmbRack2
            // 
            this.cmbRack2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRack2.DropDownWidth = 50;
            this.cmbRack2.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.cmbRack2.FormattingEnabled = true;
            this.cmbRack2.Location = new System.Drawing.Point(199, 46);
            this.cmbRack2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbRack2.Name = "cmbRack2";
            this.cmbRack2.Size = new System.Drawing.Size(127, 24);
            this.cmbRack2.TabIndex = 16;
            // 
            // lblRack2
            // 
            this.lblRack2.AutoSize = true;
            this.lblRack2.Font = new System.Drawing.Font("Arial Unicode MS", 9F);
            this.lblRack2.Location = new System.Drawing.Point(6, 49);
            this.lblRack2.Name = "lblRack2";
            this.lblRack2.Size = new System.Drawing.Size(83, 16);
            this.lblRack2.TabIndex = 39;
            this.lblRack2.Text = "Select Rack 2";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BackgroundImage = global::AppUI.Properties.Resources.UFDiagram;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel1.Location = new System.Drawing.Point(3, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(581, 620);
            this.panel1.TabIndex = 26;
            // 
            // UFInputs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(1212, 620);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.grpRack);
            this.Controls.Add(this.grpModule);
            this.Controls.Add(this.grpInput);
            this.Controls.Add(this.grpUFSelection);
            this.Controls.Add(this.btnUFSubWindows);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCalculateUF);
            this.Controls.Add(this.groupBox4);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UFInputs";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UF Pretreatment ";
            this.Load += new System.EventHandler(this.UFInputs_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UFInputs_Paint);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.grpUFSelection.ResumeLayout(false);
            this.grpUFSelection.PerformLayout();
            this.grpInput.ResumeLayout(false);
            this.grpInput.PerformLayout();
            this.grpModule.ResumeLayout(false);
            this.grpModule.PerformLayout();
            this.grpRack.ResumeLayout(false);
            this.grpRack.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCalculateUF;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox cmbUFModules;
        private System.Windows.Forms.TextBox txtSystemIntegrityTest;
        private System.Windows.Forms.Label lblSysIntegrity;
        private System.Windows.Forms.TextBox txtTimeForHeatingCIP;
        private System.Windows.Forms.TextBox txtNoOfModulesPerRack;
        private System.Windows.Forms.TextBox txtNoOfRacksPerTrain;
        private System.Windows.Forms.Label lblHeatingTimeCIP;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnUFSubWindows;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtTypicalFlux;
        private System.Windows.Forms.Label lblTypicalFlux;
        private System.Windows.Forms.Label lblRecFlux;
        private System.Windows.Forms.TextBox txtMaxFlux;
        private System.Windows.Forms.Label lblMaximumFlux;
        private System.Windows.Forms.Label lblMaxFlux;
        private System.Windows.Forms.TextBox txtUFPermeateRecovery;
        private System.Windows.Forms.Label lblPermeateRec;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtTargetInstaFlux;
        private System.Windows.Forms.Label lblTargetInstFlux;
        private System.Windows.Forms.Label lblTargetFlux;
        private System.Windows.Forms.Label lblMinModReq;
        private System.Windows.Forms.TextBox txtMinNoModuleReq;
        private System.Windows.Forms.GroupBox grpUFSelection;
        private System.Windows.Forms.RadioButton optIntegrated;
        private System.Windows.Forms.RadioButton optStandalone;
        private System.Windows.Forms.GroupBox grpInput;
        private System.Windows.Forms.Label lblTempunit;
        private System.Windows.Forms.TextBox txtHoursPerDay;
        private System.Windows.Forms.Label lblHourPerDay;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtNetPermeateVolume;
        private System.Windows.Forms.Label lblTempMax;
        private System.Windows.Forms.TextBox txtMaxDesignTemp;
        private System.Windows.Forms.Label lblTempMin;
        private System.Windows.Forms.Label lblNetPermeate;
        private System.Windows.Forms.TextBox txtMinDesignTemp;
        private System.Windows.Forms.Label lblNetPermeat;
        private System.Windows.Forms.Label lblNoROTrain;
        private System.Windows.Forms.TextBox txtROTrain;
        private System.Windows.Forms.Label lblFeedTreatment;
        private System.Windows.Forms.ComboBox cmbSourceQuality;
        private System.Windows.Forms.ComboBox cmbFeedSource;
        private System.Windows.Forms.ComboBox cmbRack;
        private System.Windows.Forms.Label lblFeedSourceQu;
        private System.Windows.Forms.Label lblRack1;
        private System.Windows.Forms.TextBox txtNoModuleTrain;
        private System.Windows.Forms.Label lblNoModule;
        private System.Windows.Forms.TextBox txtNoOfTrains;
        private System.Windows.Forms.Label lblNoUFTrain;
        private System.Windows.Forms.GroupBox grpModule;
        private System.Windows.Forms.Label lblRecovery1stPass;
        private System.Windows.Forms.GroupBox grpRack;
        private System.Windows.Forms.ComboBox cmbRack2;
        private System.Windows.Forms.Label lblRack2;
        private System.Windows.Forms.Label lblNoRackSize2;
        private System.Windows.Forms.TextBox txtNoRackSize2;
        private System.Windows.Forms.Label lblNoRackSize1;
        private System.Windows.Forms.TextBox txtNoRackSize1;
        private System.Windows.Forms.Label lblModuleSites;
        private System.Windows.Forms.TextBox txtModuleMaxSites;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox txtTargetFluxAtMinTemp;
        private System.Windows.Forms.Label lblAtMinTemp;
        private System.Windows.Forms.Label lblAtMinTempUnit;
        private System.Windows.Forms.Label lblTempMinUnit;
        private System.Windows.Forms.ComboBox cmbSystemIntegrityTest;
        private System.Windows.Forms.Panel panel1;


    }
}
