namespace AppUI
{
    partial class WaterAnalysisForm
    {
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox cmbIonLibrary;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.DataGridView dgrdWater;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox txtTotalAlkalinity;
        private System.Windows.Forms.TextBox txtTemp;
        private System.Windows.Forms.Label lblTemperature;
        private System.Windows.Forms.TextBox txtPh;
        private System.Windows.Forms.Label lblPH;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnMultipleFeed;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TextBox txtFoulingAllowance;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTSS;
        private System.Windows.Forms.Label lblTSS;
        private System.Windows.Forms.TextBox txtFlow;
        private System.Windows.Forms.Label lblFlow;
        private System.Windows.Forms.TextBox txtSDI;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblSrSO4;
        private System.Windows.Forms.Label lblSiO2;
        private System.Windows.Forms.Label lblBaSO4;
        private System.Windows.Forms.Label lblCaSO4;
        private System.Windows.Forms.Label lblCaF2;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.TextBox txtTurbidity;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.TextBox txtTDS;
        private System.Windows.Forms.Label lblTDS;
        private System.Windows.Forms.Button btnGuideline;
        private System.Windows.Forms.Button btnBalance;
        private System.Windows.Forms.Button btnAddCl;
        private System.Windows.Forms.Button btnAddNa;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label lblCCPP;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblCaPO4;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtFlux;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip ttFlux;
        private System.Windows.Forms.TextBox txtRecovery;
        private System.Windows.Forms.TextBox txtSaltPassage;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblSPI;
        private System.Windows.Forms.Label lblPi;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblOPUnit;
        private System.Windows.Forms.Label lblLSI;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblStruvite;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblConductivity;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblSnDI;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbFeedSource;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblFeedDensity;
        private System.Windows.Forms.Label lblDensity;
        private System.Windows.Forms.CheckBox chkArgo;
        private System.Windows.Forms.ComboBox cmbInput;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblTotalAlkalinity;
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaterAnalysisForm));
            this.button1 = new System.Windows.Forms.Button();
            this.cmbIonLibrary = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.dgrdWater = new System.Windows.Forms.DataGridView();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cmbInput = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtRecovery = new System.Windows.Forms.TextBox();
            this.txtSaltPassage = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.lblSPI = new System.Windows.Forms.Label();
            this.txtFlux = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTDS = new System.Windows.Forms.TextBox();
            this.lblTDS = new System.Windows.Forms.Label();
            this.txtSDI = new System.Windows.Forms.TextBox();
            this.txtFoulingAllowance = new System.Windows.Forms.TextBox();
            this.txtTotalAlkalinity = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTotalAlkalinity = new System.Windows.Forms.Label();
            this.txtTemp = new System.Windows.Forms.TextBox();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.txtPh = new System.Windows.Forms.TextBox();
            this.lblPH = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtTurbidity = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbFeedSource = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnAddCl = new System.Windows.Forms.Button();
            this.btnAddNa = new System.Windows.Forms.Button();
            this.btnBalance = new System.Windows.Forms.Button();
            this.btnGuideline = new System.Windows.Forms.Button();
            this.btnMultipleFeed = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtTSS = new System.Windows.Forms.TextBox();
            this.lblTSS = new System.Windows.Forms.Label();
            this.txtFlow = new System.Windows.Forms.TextBox();
            this.lblFlow = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.lblFeedDensity = new System.Windows.Forms.Label();
            this.lblDensity = new System.Windows.Forms.Label();
            this.lblSnDI = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblConductivity = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.lblPi = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblOPUnit = new System.Windows.Forms.Label();
            this.lblLSI = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblStruvite = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lblCCPP = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblCaPO4 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.lblSrSO4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblSiO2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblBaSO4 = new System.Windows.Forms.Label();
            this.lblCaSO4 = new System.Windows.Forms.Label();
            this.lblCaF2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ttFlux = new System.Windows.Forms.ToolTip(this.components);
            this.chkArgo = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdWater)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(-148, 378);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(87, 28);
            this.button1.TabIndex = 9;
            this.button1.Text = "Clear All";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // cmbIonLibrary
            // 
            this.cmbIonLibrary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIonLibrary.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cmbIonLibrary.FormattingEnabled = true;
            this.cmbIonLibrary.Items.AddRange(new object[] {
            "Typical sea Water"});
            this.cmbIonLibrary.Location = new System.Drawing.Point(151, 38);
            this.cmbIonLibrary.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbIonLibrary.Name = "cmbIonLibrary";
            this.cmbIonLibrary.Size = new System.Drawing.Size(225, 30);
            this.cmbIonLibrary.TabIndex = 0;
            this.cmbIonLibrary.SelectedValueChanged += new System.EventHandler(this.cmbIonLibrary_SelectedIndexChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label25.Location = new System.Drawing.Point(6, 39);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(159, 22);
            this.label25.TabIndex = 1;
            this.label25.Text = "Select Water Type";
            // 
            // dgrdWater
            // 
            this.dgrdWater.AllowUserToAddRows = false;
            this.dgrdWater.AllowUserToDeleteRows = false;
            this.dgrdWater.AllowUserToResizeColumns = false;
            this.dgrdWater.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdWater.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgrdWater.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdWater.GridColor = System.Drawing.SystemColors.MenuHighlight;
            this.dgrdWater.Location = new System.Drawing.Point(7, 64);
            this.dgrdWater.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgrdWater.MultiSelect = false;
            this.dgrdWater.Name = "dgrdWater";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdWater.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgrdWater.RowHeadersVisible = false;
            this.dgrdWater.RowHeadersWidth = 62;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.dgrdWater.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgrdWater.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.dgrdWater.RowTemplate.Height = 19;
            this.dgrdWater.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgrdWater.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgrdWater.Size = new System.Drawing.Size(369, 477);
            this.dgrdWater.TabIndex = 1;
            this.dgrdWater.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrdWater_CellEndEdit);
            this.dgrdWater.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgrdWater_CellValidating);
            this.dgrdWater.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgrdWater_DataError);
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.Color.Transparent;
            this.groupBox5.Controls.Add(this.cmbInput);
            this.groupBox5.Controls.Add(this.label16);
            this.groupBox5.Controls.Add(this.txtRecovery);
            this.groupBox5.Controls.Add(this.txtSaltPassage);
            this.groupBox5.Controls.Add(this.label20);
            this.groupBox5.Controls.Add(this.lblSPI);
            this.groupBox5.Controls.Add(this.txtFlux);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.txtTDS);
            this.groupBox5.Controls.Add(this.lblTDS);
            this.groupBox5.Controls.Add(this.txtSDI);
            this.groupBox5.Controls.Add(this.txtFoulingAllowance);
            this.groupBox5.Controls.Add(this.txtTotalAlkalinity);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.lblTotalAlkalinity);
            this.groupBox5.Controls.Add(this.txtTemp);
            this.groupBox5.Controls.Add(this.lblTemperature);
            this.groupBox5.Controls.Add(this.txtPh);
            this.groupBox5.Controls.Add(this.lblPH);
            this.groupBox5.Controls.Add(this.label27);
            this.groupBox5.Controls.Add(this.txtTurbidity);
            this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.groupBox5.Location = new System.Drawing.Point(520, 2);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox5.Size = new System.Drawing.Size(282, 253);
            this.groupBox5.TabIndex = 11;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Parameters";
            // 
            // cmbInput
            // 
            this.cmbInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cmbInput.FormattingEnabled = true;
            this.cmbInput.Items.AddRange(new object[] {
            "Alkalinity & pH",
            "CO2 and Bicarbonate",
            "Bicarbonate and pH"});
            this.cmbInput.Location = new System.Drawing.Point(124, 21);
            this.cmbInput.Name = "cmbInput";
            this.cmbInput.Size = new System.Drawing.Size(151, 30);
            this.cmbInput.TabIndex = 20;
            this.cmbInput.SelectedIndexChanged += new System.EventHandler(this.cmbInput_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label16.Location = new System.Drawing.Point(7, 29);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(49, 22);
            this.label16.TabIndex = 19;
            this.label16.Text = "Input";
            // 
            // txtRecovery
            // 
            this.txtRecovery.Enabled = false;
            this.txtRecovery.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtRecovery.Location = new System.Drawing.Point(177, 215);
            this.txtRecovery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRecovery.Name = "txtRecovery";
            this.txtRecovery.Size = new System.Drawing.Size(98, 28);
            this.txtRecovery.TabIndex = 16;
            this.txtRecovery.Text = "75";
            this.txtRecovery.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRecovery_KeyPress);
            // 
            // txtSaltPassage
            // 
            this.txtSaltPassage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtSaltPassage.Location = new System.Drawing.Point(177, 293);
            this.txtSaltPassage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSaltPassage.Name = "txtSaltPassage";
            this.txtSaltPassage.Size = new System.Drawing.Size(98, 28);
            this.txtSaltPassage.TabIndex = 15;
            this.txtSaltPassage.Text = "5";
            this.ttFlux.SetToolTip(this.txtSaltPassage, "Salt Passage Increase specified in % per year");
            this.txtSaltPassage.Visible = false;
            this.txtSaltPassage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalAlkalinity_KeyPress);
            this.txtSaltPassage.Leave += new System.EventHandler(this.txtSaltPassage_Leave);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label20.Location = new System.Drawing.Point(7, 219);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(119, 22);
            this.label20.TabIndex = 18;
            this.label20.Text = "Recovery (%)";
            // 
            // lblSPI
            // 
            this.lblSPI.AutoSize = true;
            this.lblSPI.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblSPI.Location = new System.Drawing.Point(7, 286);
            this.lblSPI.Name = "lblSPI";
            this.lblSPI.Size = new System.Drawing.Size(71, 22);
            this.lblSPI.TabIndex = 17;
            this.lblSPI.Text = "SPI (%)";
            this.ttFlux.SetToolTip(this.lblSPI, "Salt Passage Increase specified in % per year");
            this.lblSPI.Visible = false;
            // 
            // txtFlux
            // 
            this.txtFlux.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtFlux.Location = new System.Drawing.Point(177, 277);
            this.txtFlux.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFlux.Name = "txtFlux";
            this.txtFlux.Size = new System.Drawing.Size(98, 28);
            this.txtFlux.TabIndex = 13;
            this.txtFlux.Text = "0.00";
            this.ttFlux.SetToolTip(this.txtFlux, resources.GetString("txtFlux.ToolTip"));
            this.txtFlux.Visible = false;
            this.txtFlux.Enter += new System.EventHandler(this.txtFlux_Enter);
            this.txtFlux.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalAlkalinity_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label1.Location = new System.Drawing.Point(7, 253);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 22);
            this.label1.TabIndex = 14;
            this.label1.Text = "Flux Decline Slope";
            this.label1.Visible = false;
            // 
            // txtTDS
            // 
            this.txtTDS.BackColor = System.Drawing.SystemColors.Window;
            this.txtTDS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtTDS.Location = new System.Drawing.Point(177, 87);
            this.txtTDS.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTDS.Name = "txtTDS";
            this.txtTDS.Size = new System.Drawing.Size(98, 28);
            this.txtTDS.TabIndex = 4;
            this.txtTDS.Enter += new System.EventHandler(this.txtTDS_Enter);
            this.txtTDS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalAlkalinity_KeyPress);
            this.txtTDS.Leave += new System.EventHandler(this.txtTDS_Leave);
            // 
            // lblTDS
            // 
            this.lblTDS.AutoSize = true;
            this.lblTDS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblTDS.Location = new System.Drawing.Point(7, 92);
            this.lblTDS.Name = "lblTDS";
            this.lblTDS.Size = new System.Drawing.Size(97, 22);
            this.lblTDS.TabIndex = 12;
            this.lblTDS.Text = "TDS (mg/l)";
            // 
            // txtSDI
            // 
            this.txtSDI.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtSDI.Location = new System.Drawing.Point(177, 183);
            this.txtSDI.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSDI.Name = "txtSDI";
            this.txtSDI.Size = new System.Drawing.Size(98, 28);
            this.txtSDI.TabIndex = 7;
            this.txtSDI.Text = "4";
            this.txtSDI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalAlkalinity_KeyPress);
            this.txtSDI.Leave += new System.EventHandler(this.txtSDI_Leave);
            // 
            // txtFoulingAllowance
            // 
            this.txtFoulingAllowance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtFoulingAllowance.Location = new System.Drawing.Point(177, 266);
            this.txtFoulingAllowance.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFoulingAllowance.Name = "txtFoulingAllowance";
            this.txtFoulingAllowance.Size = new System.Drawing.Size(98, 28);
            this.txtFoulingAllowance.TabIndex = 4;
            this.txtFoulingAllowance.Text = "0.90";
            this.txtFoulingAllowance.Visible = false;
            this.txtFoulingAllowance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalAlkalinity_KeyPress);
            this.txtFoulingAllowance.Leave += new System.EventHandler(this.txtFoulingAllowance_Leave);
            // 
            // txtTotalAlkalinity
            // 
            this.txtTotalAlkalinity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtTotalAlkalinity.Location = new System.Drawing.Point(177, 55);
            this.txtTotalAlkalinity.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTotalAlkalinity.Name = "txtTotalAlkalinity";
            this.txtTotalAlkalinity.Size = new System.Drawing.Size(98, 28);
            this.txtTotalAlkalinity.TabIndex = 3;
            this.txtTotalAlkalinity.Text = "120.00";
            this.txtTotalAlkalinity.Enter += new System.EventHandler(this.txtTotalAlkalinity_Enter);
            this.txtTotalAlkalinity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalAlkalinity_KeyPress);
            this.txtTotalAlkalinity.Leave += new System.EventHandler(this.txtTotalAlkalinity_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label3.Location = new System.Drawing.Point(7, 190);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 22);
            this.label3.TabIndex = 10;
            this.label3.Text = "SDI";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label2.Location = new System.Drawing.Point(7, 270);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(156, 22);
            this.label2.TabIndex = 10;
            this.label2.Text = "Fouling Allowance";
            this.label2.Visible = false;
            // 
            // lblTotalAlkalinity
            // 
            this.lblTotalAlkalinity.AutoSize = true;
            this.lblTotalAlkalinity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblTotalAlkalinity.Location = new System.Drawing.Point(7, 60);
            this.lblTotalAlkalinity.Name = "lblTotalAlkalinity";
            this.lblTotalAlkalinity.Size = new System.Drawing.Size(243, 22);
            this.lblTotalAlkalinity.TabIndex = 10;
            this.lblTotalAlkalinity.Text = "Total Alkalinity (ppm CaCO3)";
            // 
            // txtTemp
            // 
            this.txtTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtTemp.Location = new System.Drawing.Point(177, 151);
            this.txtTemp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTemp.Name = "txtTemp";
            this.txtTemp.Size = new System.Drawing.Size(98, 28);
            this.txtTemp.TabIndex = 6;
            this.txtTemp.Text = "25";
            this.txtTemp.Enter += new System.EventHandler(this.txtTemp_Enter);
            this.txtTemp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalAlkalinity_KeyPress);
            this.txtTemp.Leave += new System.EventHandler(this.txtTemp_Leave);
            // 
            // lblTemperature
            // 
            this.lblTemperature.AutoSize = true;
            this.lblTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblTemperature.Location = new System.Drawing.Point(7, 156);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(113, 22);
            this.lblTemperature.TabIndex = 4;
            this.lblTemperature.Text = "Temperature";
            // 
            // txtPh
            // 
            this.txtPh.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtPh.Location = new System.Drawing.Point(177, 119);
            this.txtPh.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPh.Name = "txtPh";
            this.txtPh.Size = new System.Drawing.Size(98, 28);
            this.txtPh.TabIndex = 5;
            this.txtPh.Text = "7";
            this.txtPh.Enter += new System.EventHandler(this.txtPh_Enter);
            this.txtPh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalAlkalinity_KeyPress);
            this.txtPh.Leave += new System.EventHandler(this.txtPh_Leave);
            // 
            // lblPH
            // 
            this.lblPH.AutoSize = true;
            this.lblPH.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblPH.Location = new System.Drawing.Point(7, 124);
            this.lblPH.Name = "lblPH";
            this.lblPH.Size = new System.Drawing.Size(33, 22);
            this.lblPH.TabIndex = 2;
            this.lblPH.Text = "pH";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label27.Location = new System.Drawing.Point(7, 294);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(135, 22);
            this.label27.TabIndex = 10;
            this.label27.Text = "Turbidity (NTU)";
            this.label27.Visible = false;
            // 
            // txtTurbidity
            // 
            this.txtTurbidity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtTurbidity.Location = new System.Drawing.Point(177, 276);
            this.txtTurbidity.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTurbidity.Name = "txtTurbidity";
            this.txtTurbidity.Size = new System.Drawing.Size(98, 28);
            this.txtTurbidity.TabIndex = 7;
            this.txtTurbidity.Visible = false;
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.dgrdWater);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.cmbFeedSource);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.btnAddCl);
            this.groupBox4.Controls.Add(this.btnAddNa);
            this.groupBox4.Controls.Add(this.btnBalance);
            this.groupBox4.Controls.Add(this.btnGuideline);
            this.groupBox4.Controls.Add(this.cmbIonLibrary);
            this.groupBox4.Controls.Add(this.btnMultipleFeed);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.btnClear);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.groupBox4.Location = new System.Drawing.Point(5, 2);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox4.Size = new System.Drawing.Size(509, 574);
            this.groupBox4.TabIndex = 10;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Feed Water Analysis";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label17.Location = new System.Drawing.Point(6, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(175, 22);
            this.label17.TabIndex = 33;
            this.label17.Text = "Select Water Source";
            // 
            // cmbFeedSource
            // 
            this.cmbFeedSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFeedSource.DropDownWidth = 300;
            this.cmbFeedSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cmbFeedSource.FormattingEnabled = true;
            this.cmbFeedSource.Location = new System.Drawing.Point(151, 13);
            this.cmbFeedSource.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbFeedSource.Name = "cmbFeedSource";
            this.cmbFeedSource.Size = new System.Drawing.Size(225, 30);
            this.cmbFeedSource.TabIndex = 32;
            this.cmbFeedSource.SelectedIndexChanged += new System.EventHandler(this.cmbFeedSource_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label13.ForeColor = System.Drawing.Color.Blue;
            this.label13.Location = new System.Drawing.Point(5, 540);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(243, 22);
            this.label13.TabIndex = 31;
            this.label13.Text = "Note :- Alkalinity is user-input";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label12.ForeColor = System.Drawing.Color.Blue;
            this.label12.Location = new System.Drawing.Point(41, 555);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(584, 22);
            this.label12.TabIndex = 30;
            this.label12.Text = "Execute ‘Balance’ button first. If required, click on ‘Add Sodium/Chloride’";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAddCl
            // 
            this.btnAddCl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAddCl.BackColor = System.Drawing.Color.SteelBlue;
            this.btnAddCl.Enabled = false;
            this.btnAddCl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnAddCl.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAddCl.Location = new System.Drawing.Point(382, 312);
            this.btnAddCl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAddCl.Name = "btnAddCl";
            this.btnAddCl.Size = new System.Drawing.Size(121, 25);
            this.btnAddCl.TabIndex = 7;
            this.btnAddCl.Text = "Add Chloride";
            this.btnAddCl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddCl.UseVisualStyleBackColor = false;
            this.btnAddCl.Click += new System.EventHandler(this.btnAddCl_Click);
            // 
            // btnAddNa
            // 
            this.btnAddNa.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAddNa.BackColor = System.Drawing.Color.SteelBlue;
            this.btnAddNa.Enabled = false;
            this.btnAddNa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnAddNa.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnAddNa.Location = new System.Drawing.Point(382, 274);
            this.btnAddNa.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAddNa.Name = "btnAddNa";
            this.btnAddNa.Size = new System.Drawing.Size(121, 25);
            this.btnAddNa.TabIndex = 6;
            this.btnAddNa.Text = "Add Sodium";
            this.btnAddNa.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddNa.UseVisualStyleBackColor = false;
            this.btnAddNa.Click += new System.EventHandler(this.btnAddNa_Click);
            // 
            // btnBalance
            // 
            this.btnBalance.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnBalance.BackColor = System.Drawing.Color.SteelBlue;
            this.btnBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnBalance.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnBalance.Location = new System.Drawing.Point(382, 517);
            this.btnBalance.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBalance.Name = "btnBalance";
            this.btnBalance.Size = new System.Drawing.Size(121, 25);
            this.btnBalance.TabIndex = 8;
            this.btnBalance.Text = "Balance";
            this.btnBalance.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBalance.UseVisualStyleBackColor = false;
            this.btnBalance.Click += new System.EventHandler(this.btnBalance_Click);
            // 
            // btnGuideline
            // 
            this.btnGuideline.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnGuideline.BackColor = System.Drawing.Color.SteelBlue;
            this.btnGuideline.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnGuideline.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnGuideline.Location = new System.Drawing.Point(382, 103);
            this.btnGuideline.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnGuideline.Name = "btnGuideline";
            this.btnGuideline.Size = new System.Drawing.Size(121, 25);
            this.btnGuideline.TabIndex = 4;
            this.btnGuideline.Text = "Design Guidelines";
            this.btnGuideline.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnGuideline.UseVisualStyleBackColor = false;
            this.btnGuideline.Click += new System.EventHandler(this.btnGuideline_Click);
            // 
            // btnMultipleFeed
            // 
            this.btnMultipleFeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnMultipleFeed.BackColor = System.Drawing.Color.SteelBlue;
            this.btnMultipleFeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnMultipleFeed.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnMultipleFeed.Location = new System.Drawing.Point(382, 64);
            this.btnMultipleFeed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMultipleFeed.Name = "btnMultipleFeed";
            this.btnMultipleFeed.Size = new System.Drawing.Size(121, 25);
            this.btnMultipleFeed.TabIndex = 0;
            this.btnMultipleFeed.Text = "Multiple Feed";
            this.btnMultipleFeed.UseVisualStyleBackColor = false;
            this.btnMultipleFeed.Click += new System.EventHandler(this.btnMultipleFeed_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnClear.BackColor = System.Drawing.Color.SteelBlue;
            this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnClear.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnClear.Location = new System.Drawing.Point(382, 477);
            this.btnClear.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(121, 25);
            this.btnClear.TabIndex = 9;
            this.btnClear.Text = "Clear Values";
            this.btnClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // txtTSS
            // 
            this.txtTSS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtTSS.Location = new System.Drawing.Point(833, 418);
            this.txtTSS.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTSS.Name = "txtTSS";
            this.txtTSS.Size = new System.Drawing.Size(135, 26);
            this.txtTSS.TabIndex = 42;
            this.txtTSS.Visible = false;
            // 
            // lblTSS
            // 
            this.lblTSS.AutoSize = true;
            this.lblTSS.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblTSS.Location = new System.Drawing.Point(435, 620);
            this.lblTSS.Name = "lblTSS";
            this.lblTSS.Size = new System.Drawing.Size(45, 20);
            this.lblTSS.TabIndex = 41;
            this.lblTSS.Text = "TSS";
            this.lblTSS.Visible = false;
            // 
            // txtFlow
            // 
            this.txtFlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtFlow.Location = new System.Drawing.Point(833, 370);
            this.txtFlow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFlow.Name = "txtFlow";
            this.txtFlow.Size = new System.Drawing.Size(135, 26);
            this.txtFlow.TabIndex = 40;
            this.txtFlow.Visible = false;
            // 
            // lblFlow
            // 
            this.lblFlow.AutoSize = true;
            this.lblFlow.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblFlow.Location = new System.Drawing.Point(838, 507);
            this.lblFlow.Name = "lblFlow";
            this.lblFlow.Size = new System.Drawing.Size(55, 20);
            this.lblFlow.TabIndex = 39;
            this.lblFlow.Text = "Flow";
            this.lblFlow.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.lblFeedDensity);
            this.groupBox1.Controls.Add(this.lblDensity);
            this.groupBox1.Controls.Add(this.lblSnDI);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.lblConductivity);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.lblPi);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.lblOPUnit);
            this.groupBox1.Controls.Add(this.lblLSI);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lblStruvite);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.lblCCPP);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.lblCaPO4);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.lblSrSO4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.lblSiO2);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.lblBaSO4);
            this.groupBox1.Controls.Add(this.lblCaSO4);
            this.groupBox1.Controls.Add(this.lblCaF2);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.groupBox1.Location = new System.Drawing.Point(520, 259);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(282, 317);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Saturation Data ( Feed Water )";
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label15.ForeColor = System.Drawing.Color.DarkBlue;
            this.label15.Location = new System.Drawing.Point(249, 280);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(51, 16);
            this.label15.TabIndex = 36;
            this.label15.Text = "kg/m3";
            this.label15.Click += new System.EventHandler(this.label15_Click);
            // 
            // lblFeedDensity
            // 
            this.lblFeedDensity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblFeedDensity.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblFeedDensity.Location = new System.Drawing.Point(176, 282);
            this.lblFeedDensity.Name = "lblFeedDensity";
            this.lblFeedDensity.Size = new System.Drawing.Size(60, 13);
            this.lblFeedDensity.TabIndex = 34;
            this.lblFeedDensity.Text = "0.0";
            // 
            // lblDensity
            // 
            this.lblDensity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblDensity.Location = new System.Drawing.Point(7, 282);
            this.lblDensity.Name = "lblDensity";
            this.lblDensity.Size = new System.Drawing.Size(111, 16);
            this.lblDensity.TabIndex = 35;
            this.lblDensity.Text = "Density";
            // 
            // lblSnDI
            // 
            this.lblSnDI.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblSnDI.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblSnDI.Location = new System.Drawing.Point(176, 201);
            this.lblSnDI.Name = "lblSnDI";
            this.lblSnDI.Size = new System.Drawing.Size(76, 13);
            this.lblSnDI.TabIndex = 33;
            this.lblSnDI.Text = "0.00";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label14.Location = new System.Drawing.Point(7, 201);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(140, 22);
            this.label14.TabIndex = 32;
            this.label14.Text = "Stiff-Davis Index";
            // 
            // lblConductivity
            // 
            this.lblConductivity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblConductivity.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblConductivity.Location = new System.Drawing.Point(176, 256);
            this.lblConductivity.Name = "lblConductivity";
            this.lblConductivity.Size = new System.Drawing.Size(54, 15);
            this.lblConductivity.TabIndex = 31;
            this.lblConductivity.Text = "0.00";
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label23.Location = new System.Drawing.Point(7, 256);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(167, 16);
            this.label23.TabIndex = 30;
            this.label23.Text = "Conductivity at 25°C";
            // 
            // label28
            // 
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label28.ForeColor = System.Drawing.Color.DarkBlue;
            this.label28.Location = new System.Drawing.Point(249, 255);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(51, 17);
            this.label28.TabIndex = 29;
            this.label28.Text = "µS/cm";
            this.label28.Click += new System.EventHandler(this.label28_Click);
            // 
            // lblPi
            // 
            this.lblPi.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblPi.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblPi.Location = new System.Drawing.Point(176, 226);
            this.lblPi.Name = "lblPi";
            this.lblPi.Size = new System.Drawing.Size(60, 16);
            this.lblPi.TabIndex = 28;
            this.lblPi.Text = "0.00";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label10.Location = new System.Drawing.Point(7, 226);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(111, 16);
            this.label10.TabIndex = 27;
            this.label10.Text = "Osmotic Pressure";
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label11.ForeColor = System.Drawing.Color.DarkBlue;
            this.label11.Location = new System.Drawing.Point(212, 302);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(51, 16);
            this.label11.TabIndex = 26;
            this.label11.Text = "mg/l";
            this.label11.Visible = false;
            // 
            // lblOPUnit
            // 
            this.lblOPUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblOPUnit.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblOPUnit.Location = new System.Drawing.Point(246, 225);
            this.lblOPUnit.Name = "lblOPUnit";
            this.lblOPUnit.Size = new System.Drawing.Size(51, 16);
            this.lblOPUnit.TabIndex = 26;
            this.lblOPUnit.Text = "Kg/cm2";
            this.lblOPUnit.Click += new System.EventHandler(this.lblOPUnit_Click);
            // 
            // lblLSI
            // 
            this.lblLSI.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblLSI.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblLSI.Location = new System.Drawing.Point(176, 176);
            this.lblLSI.Name = "lblLSI";
            this.lblLSI.Size = new System.Drawing.Size(76, 13);
            this.lblLSI.TabIndex = 25;
            this.lblLSI.Text = "0.00";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label4.Location = new System.Drawing.Point(7, 177);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(111, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "LSI";
            // 
            // lblStruvite
            // 
            this.lblStruvite.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblStruvite.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblStruvite.Location = new System.Drawing.Point(176, 151);
            this.lblStruvite.Name = "lblStruvite";
            this.lblStruvite.Size = new System.Drawing.Size(114, 13);
            this.lblStruvite.TabIndex = 22;
            this.lblStruvite.Text = "0.00 %";
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label19.Location = new System.Drawing.Point(7, 151);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(111, 13);
            this.label19.TabIndex = 20;
            this.label19.Text = "Struvite";
            // 
            // lblCCPP
            // 
            this.lblCCPP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblCCPP.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblCCPP.Location = new System.Drawing.Point(138, 304);
            this.lblCCPP.Name = "lblCCPP";
            this.lblCCPP.Size = new System.Drawing.Size(76, 13);
            this.lblCCPP.TabIndex = 17;
            this.lblCCPP.Text = "0.00";
            this.lblCCPP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCCPP.Visible = false;
            // 
            // label22
            // 
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label22.Location = new System.Drawing.Point(7, 304);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(111, 13);
            this.label22.TabIndex = 19;
            this.label22.Text = "CCPP";
            this.label22.Visible = false;
            // 
            // lblCaPO4
            // 
            this.lblCaPO4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblCaPO4.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblCaPO4.Location = new System.Drawing.Point(114, 322);
            this.lblCaPO4.Name = "lblCaPO4";
            this.lblCaPO4.Size = new System.Drawing.Size(114, 13);
            this.lblCaPO4.TabIndex = 11;
            this.lblCaPO4.Text = "0.00 %";
            this.lblCaPO4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCaPO4.Visible = false;
            // 
            // label26
            // 
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label26.Location = new System.Drawing.Point(7, 322);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(111, 13);
            this.label26.TabIndex = 13;
            this.label26.Text = "CaPO4";
            this.label26.Visible = false;
            // 
            // lblSrSO4
            // 
            this.lblSrSO4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblSrSO4.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblSrSO4.Location = new System.Drawing.Point(176, 126);
            this.lblSrSO4.Name = "lblSrSO4";
            this.lblSrSO4.Size = new System.Drawing.Size(114, 13);
            this.lblSrSO4.TabIndex = 10;
            this.lblSrSO4.Text = "0.00 %";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label5.Location = new System.Drawing.Point(7, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "SrSO4";
            // 
            // lblSiO2
            // 
            this.lblSiO2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblSiO2.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblSiO2.Location = new System.Drawing.Point(176, 101);
            this.lblSiO2.Name = "lblSiO2";
            this.lblSiO2.Size = new System.Drawing.Size(114, 13);
            this.lblSiO2.TabIndex = 10;
            this.lblSiO2.Text = "0.00 %";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label6.Location = new System.Drawing.Point(7, 101);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(111, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "SiO2";
            // 
            // lblBaSO4
            // 
            this.lblBaSO4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblBaSO4.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblBaSO4.Location = new System.Drawing.Point(176, 26);
            this.lblBaSO4.Name = "lblBaSO4";
            this.lblBaSO4.Size = new System.Drawing.Size(114, 13);
            this.lblBaSO4.TabIndex = 8;
            this.lblBaSO4.Text = "0.00 %";
            // 
            // lblCaSO4
            // 
            this.lblCaSO4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblCaSO4.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblCaSO4.Location = new System.Drawing.Point(176, 76);
            this.lblCaSO4.Name = "lblCaSO4";
            this.lblCaSO4.Size = new System.Drawing.Size(114, 13);
            this.lblCaSO4.TabIndex = 4;
            this.lblCaSO4.Text = "0.00 %";
            // 
            // lblCaF2
            // 
            this.lblCaF2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblCaF2.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblCaF2.Location = new System.Drawing.Point(176, 51);
            this.lblCaF2.Name = "lblCaF2";
            this.lblCaF2.Size = new System.Drawing.Size(114, 13);
            this.lblCaF2.TabIndex = 2;
            this.lblCaF2.Text = "0.00 %";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label7.Location = new System.Drawing.Point(7, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(111, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "BaSO4";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label8.Location = new System.Drawing.Point(7, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(111, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "CaSO4";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label9.Location = new System.Drawing.Point(7, 52);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(111, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "CaF2";
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.BackColor = System.Drawing.Color.SteelBlue;
            this.btnImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnImport.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnImport.Location = new System.Drawing.Point(97, 590);
            this.btnImport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(87, 25);
            this.btnImport.TabIndex = 4;
            this.btnImport.TabStop = false;
            this.btnImport.Text = "Import";
            this.btnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.SteelBlue;
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnExit.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnExit.Location = new System.Drawing.Point(617, 590);
            this.btnExit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(87, 25);
            this.btnExit.TabIndex = 7;
            this.btnExit.Text = "Exit";
            this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Visible = false;
            this.btnExit.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.SteelBlue;
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnExport.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnExport.Location = new System.Drawing.Point(5, 590);
            this.btnExport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(87, 25);
            this.btnExport.TabIndex = 4;
            this.btnExport.Text = "Export";
            this.btnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.button5_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnOK.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnOK.Location = new System.Drawing.Point(714, 590);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 25);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnCancel.Location = new System.Drawing.Point(520, 590);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 25);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ttFlux
            // 
            this.ttFlux.IsBalloon = true;
            this.ttFlux.ShowAlways = true;
            this.ttFlux.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttFlux.ToolTipTitle = "Global Flux Decline Coefficient.";
            this.ttFlux.Popup += new System.Windows.Forms.PopupEventHandler(this.ttFlux_Popup);
            // 
            // chkArgo
            // 
            this.chkArgo.AutoSize = true;
            this.chkArgo.BackColor = System.Drawing.Color.Transparent;
            this.chkArgo.Location = new System.Drawing.Point(204, 590);
            this.chkArgo.Name = "chkArgo";
            this.chkArgo.Size = new System.Drawing.Size(154, 26);
            this.chkArgo.TabIndex = 43;
            this.chkArgo.Text = "Argo Template";
            this.chkArgo.UseVisualStyleBackColor = false;
            this.chkArgo.CheckedChanged += new System.EventHandler(this.chkArgo_CheckedChanged);
            // 
            // WaterAnalysisForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(830, 624);
            this.Controls.Add(this.chkArgo);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblTSS);
            this.Controls.Add(this.lblFlow);
            this.Controls.Add(this.txtTSS);
            this.Controls.Add(this.txtFlow);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaterAnalysisForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Water Type";
            this.Activated += new System.EventHandler(this.WaterAnalysisForm_Activated);
            this.Deactivate += new System.EventHandler(this.WaterAnalysisForm_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WaterAnalysisForm_FormClosed);
            this.Load += new System.EventHandler(this.WaterAnalysisForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.dgrdWater)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
