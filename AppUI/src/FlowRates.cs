/*
 * Edits the single flow-specification row. It covers which of feed, product or concentrate flow is
 * given, the recovery of each RO pass or stage, up to five concentrate recycle streams as flows or
 * percentages, and a feed bypass as a flow or a percentage. FlowRates_Load sets the wizard button
 * texts, calls SetForm to show and stack only the boxes the current flowsheet uses, translates
 * captions for Chinese, and then calls LoadData to copy row 0 of WinflowsData.FlowSpecification
 * into the controls. While the dialog is open, the radio handlers enable, clear or zero the
 * matching boxes, the Leave handlers range-check typed values, and the recycle TextChanged
 * handlers raise or lower the Maximum of the recovery boxes. btnOK_Click validates the entries,
 * writes row 0 back in internal flow units, updates FlowsheetData flags and Globals.TempFlowSpec,
 * and lets ValidateFlowRates keep the dialog open. All persistent state lives in the static
 * WinflowsData, FlowsheetData and Globals classes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using System.Data.SqlClient;
using System.Globalization;

namespace AppUI
{
    /// <summary>
    /// Summary description for FlowRates.
    /// </summary>
    public class FlowRates : System.Windows.Forms.Form
    {
       private int m_ProjectNum;
       private bool m_isNew;
       /// <summary>
       /// Read only in FlowRates_Load. The parameterless constructor leaves it false, so that form
       /// keeps the OK and Cancel texts and a hidden Exit button.
       /// </summary>
       private bool m_isWizard;
       /// <summary>
       /// Reads and writes the public m_FlowTable field directly, so the property and the field
       /// always refer to the same table.
       /// </summary>
       public DataTable FlowTable
       {
             set { m_FlowTable = value; }
             get { return m_FlowTable;}
       }
      public DataTable m_FlowTable = null;

      private System.Windows.Forms.GroupBox grpRecovery;
      private System.Windows.Forms.GroupBox grpRecycle;

      /// <summary>
      /// Holds the stream saved as Recycle2. In percent mode it is capped at 95 and, together with
      /// txtRecycle21, at 100 in total.
      /// </summary>
      private System.Windows.Forms.TextBox txtRecycle22;
      private System.Windows.Forms.Label LabelRecycleRO2Feed;
      /// <summary>
      /// Holds the stream saved as Recycle. It is disabled, and so emptied, for ERI, Turbo and
      /// Pelton flowsheets.
      /// </summary>
      private System.Windows.Forms.TextBox txtRecycle1;
      private System.Windows.Forms.Label LabelRecycleRO1Feed;

      /// <summary>
      /// Decides whether all five recycle boxes hold percentages or flows. Its state is saved as
      /// isRecyclePercent.
      /// </summary>
      private System.Windows.Forms.RadioButton radBtnSpecRecPercent;
      private System.Windows.Forms.RadioButton radBtnSpecRecFlowRate;

      private System.Windows.Forms.GroupBox grpFeedByPass;
      /// <summary>
      /// A whole-number NumericUpDown that is saved in the ByPass column when the percent radio is
      /// checked.
      /// </summary>
      private System.Windows.Forms.NumericUpDown textBypassPercent;
      private System.Windows.Forms.Label labelFeedByPassPercent;
      /// <summary>
      /// Holds the bypass flow in display units. btnOK converts it with ToIntFlow when the flow
      /// radio is checked.
      /// </summary>
      private System.Windows.Forms.TextBox textBypassFlowRate;
      private System.Windows.Forms.Label labelFeedByPassFlowRate;

      private System.Windows.Forms.RadioButton radBtnSpecBypassPercent;
      private System.Windows.Forms.RadioButton radBtnSpecBypassFlowRate;
       
      private System.Windows.Forms.Button btnCancel;
      private System.Windows.Forms.Button btnOK;
      /// <summary>
      /// Its DialogResult is Abort, so clicking it closes the dialog without running btnOK_Click.
      /// It is only shown in wizard mode.
      /// </summary>
      private System.Windows.Forms.Button btnExit;

    
      
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      private System.Windows.Forms.GroupBox groupBox4;
	  /// <summary>
	  /// The first recovery box. Its Maximum starts at 100 and is raised to 1000 by LoadData and by
	  /// the recycle TextChanged handlers.
	  /// </summary>
	  private System.Windows.Forms.NumericUpDown txtRecovery;
	  private System.Windows.Forms.Label label3;
	  private System.Windows.Forms.TextBox textConcentrate;
	  private System.Windows.Forms.Label labelFlowConcentrate;
	  private System.Windows.Forms.TextBox textFeed;
	  private System.Windows.Forms.Label labelFlowFeed;
	  private System.Windows.Forms.TextBox textProduct;
	  private System.Windows.Forms.Label labelFlowProduct;
	  private System.Windows.Forms.RadioButton radBtnSpecConcentrate;
	  private System.Windows.Forms.RadioButton radBtnSpecFeed;
	  private System.Windows.Forms.RadioButton radBtnSpecProduct;
	  /// <summary>
	  /// Its caption is rewritten by SetForm to fit single-stage, two-stage or two-pass flowsheets.
	  /// </summary>
	  private System.Windows.Forms.Label lblRecovery1stPass;
	  private System.Windows.Forms.Label lblRecovery3rdPass;
	  private System.Windows.Forms.NumericUpDown txtRecovery3rdPass;
	  /// <summary>
	  /// Its caption sets the branch taken in txtRecycle32_TextChanged, so changing it changes
	  /// which recovery limit is raised.
	  /// </summary>
	  private System.Windows.Forms.Label label13;
	  private System.Windows.Forms.Label lblRecovery2ndPass;
	  private System.Windows.Forms.NumericUpDown txtrecovery2ndPass;
	  private System.Windows.Forms.Label label11;
      private System.Windows.Forms.Label label17;
      private System.Windows.Forms.Label label18;
      private System.Windows.Forms.Label label14;
      private System.Windows.Forms.Label label15;
      private System.Windows.Forms.Label label16;
      /// <summary>
      /// Holds the stream saved as Recycle5, from RO3. In flow mode btnOK compares it with the
      /// maximum RO2 feed.
      /// </summary>
      private System.Windows.Forms.TextBox txtRecycle32;
      private System.Windows.Forms.Label LabelRecycleRO3RO2Feed;
      /// <summary>
      /// Holds the stream saved as Recycle4, the recycle within RO3. In percent mode it is capped
      /// at 95.
      /// </summary>
      private System.Windows.Forms.TextBox txtRecycle33;
      private System.Windows.Forms.Label LabelRecycleRO3RO3Feed;
      /// <summary>
      /// Holds the stream saved as Recycle3, from RO2 into the RO1 feed. Its TextChanged handler
      /// raises the RO1 recovery limit.
      /// </summary>
      private System.Windows.Forms.TextBox txtRecycle21;
      private System.Windows.Forms.Label LabelRecycleRO2RO1Feed;

		/// <summary>
		/// The project number stays 0 and both mode flags stay false, so Load shows the plain
		/// dialog.
		/// </summary>
		public FlowRates()
        {
            //
            // Required for Windows Form Designer support
            //
			InitializeComponent();
		}
       /// <summary>
       /// isWizard changes the button texts and shows Exit in FlowRates_Load.
       /// </summary>
       public FlowRates (int projectNum,bool isNew, bool isWizard )
      {
		  // These fields are set before InitializeComponent, and only FlowRates_Load reads
		  // m_isWizard afterwards.
		  m_ProjectNum = projectNum;
		  m_isNew = isNew;
		  m_isWizard = isWizard;
		  InitializeComponent();
       }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing && components != null )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.grpRecovery = new System.Windows.Forms.GroupBox();
         this.lblRecovery3rdPass = new System.Windows.Forms.Label();
         this.txtRecovery3rdPass = new System.Windows.Forms.NumericUpDown();
         this.label13 = new System.Windows.Forms.Label();
         this.lblRecovery2ndPass = new System.Windows.Forms.Label();
         this.txtrecovery2ndPass = new System.Windows.Forms.NumericUpDown();
         this.label11 = new System.Windows.Forms.Label();
         this.lblRecovery1stPass = new System.Windows.Forms.Label();
         this.txtRecovery = new System.Windows.Forms.NumericUpDown();
         this.label3 = new System.Windows.Forms.Label();
         this.groupBox4 = new System.Windows.Forms.GroupBox();
         this.textConcentrate = new System.Windows.Forms.TextBox();
         this.labelFlowConcentrate = new System.Windows.Forms.Label();
         this.textFeed = new System.Windows.Forms.TextBox();
         this.labelFlowFeed = new System.Windows.Forms.Label();
         this.textProduct = new System.Windows.Forms.TextBox();
         this.labelFlowProduct = new System.Windows.Forms.Label();
         this.radBtnSpecConcentrate = new System.Windows.Forms.RadioButton();
         this.radBtnSpecFeed = new System.Windows.Forms.RadioButton();
         this.radBtnSpecProduct = new System.Windows.Forms.RadioButton();
         this.grpRecycle = new System.Windows.Forms.GroupBox();
         this.label17 = new System.Windows.Forms.Label();
         this.label18 = new System.Windows.Forms.Label();
         this.label14 = new System.Windows.Forms.Label();
         this.label15 = new System.Windows.Forms.Label();
         this.label16 = new System.Windows.Forms.Label();
         this.txtRecycle32 = new System.Windows.Forms.TextBox();
         this.LabelRecycleRO3RO2Feed = new System.Windows.Forms.Label();
         this.txtRecycle33 = new System.Windows.Forms.TextBox();
         this.LabelRecycleRO3RO3Feed = new System.Windows.Forms.Label();
         this.txtRecycle21 = new System.Windows.Forms.TextBox();
         this.LabelRecycleRO2RO1Feed = new System.Windows.Forms.Label();
         this.txtRecycle22 = new System.Windows.Forms.TextBox();
         this.LabelRecycleRO2Feed = new System.Windows.Forms.Label();
         this.txtRecycle1 = new System.Windows.Forms.TextBox();
         this.LabelRecycleRO1Feed = new System.Windows.Forms.Label();
         this.radBtnSpecRecPercent = new System.Windows.Forms.RadioButton();
         this.radBtnSpecRecFlowRate = new System.Windows.Forms.RadioButton();
         this.grpFeedByPass = new System.Windows.Forms.GroupBox();
         this.textBypassPercent = new System.Windows.Forms.NumericUpDown();
         this.labelFeedByPassPercent = new System.Windows.Forms.Label();
         this.textBypassFlowRate = new System.Windows.Forms.TextBox();
         this.labelFeedByPassFlowRate = new System.Windows.Forms.Label();
         this.radBtnSpecBypassPercent = new System.Windows.Forms.RadioButton();
         this.radBtnSpecBypassFlowRate = new System.Windows.Forms.RadioButton();
         this.btnCancel = new System.Windows.Forms.Button();
         this.btnOK = new System.Windows.Forms.Button();
         this.btnExit = new System.Windows.Forms.Button();
         this.grpRecovery.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.txtRecovery3rdPass)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtrecovery2ndPass)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtRecovery)).BeginInit();
         this.groupBox4.SuspendLayout();
         this.grpRecycle.SuspendLayout();
         this.grpFeedByPass.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.textBypassPercent)).BeginInit();
         this.SuspendLayout();
         // 
         // grpRecovery
         // 
         this.grpRecovery.BackColor = System.Drawing.Color.Transparent;
         this.grpRecovery.Controls.Add(this.lblRecovery3rdPass);
         this.grpRecovery.Controls.Add(this.txtRecovery3rdPass);
         this.grpRecovery.Controls.Add(this.label13);
         this.grpRecovery.Controls.Add(this.lblRecovery2ndPass);
         this.grpRecovery.Controls.Add(this.txtrecovery2ndPass);
         this.grpRecovery.Controls.Add(this.label11);
         this.grpRecovery.Controls.Add(this.lblRecovery1stPass);
         this.grpRecovery.Controls.Add(this.txtRecovery);
         this.grpRecovery.Controls.Add(this.label3);
         this.grpRecovery.Location = new System.Drawing.Point(3, 112);
         this.grpRecovery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.grpRecovery.Name = "grpRecovery";
         this.grpRecovery.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.grpRecovery.Size = new System.Drawing.Size(353, 103);
         this.grpRecovery.TabIndex = 1;
         this.grpRecovery.TabStop = false;
         this.grpRecovery.Text = "RO Recoveries";
         // 
         // lblRecovery3rdPass
         // 
         this.lblRecovery3rdPass.AutoSize = true;
         this.lblRecovery3rdPass.Location = new System.Drawing.Point(19, 79);
         this.lblRecovery3rdPass.Name = "lblRecovery3rdPass";
         this.lblRecovery3rdPass.Size = new System.Drawing.Size(108, 15);
         this.lblRecovery3rdPass.TabIndex = 4;
         this.lblRecovery3rdPass.Text = "3rd Pass Recovery";
         // 
         // txtRecovery3rdPass
         // 
         this.txtRecovery3rdPass.DecimalPlaces = 2;
         this.txtRecovery3rdPass.Location = new System.Drawing.Point(180, 74);
         this.txtRecovery3rdPass.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.txtRecovery3rdPass.Name = "txtRecovery3rdPass";
         this.txtRecovery3rdPass.Size = new System.Drawing.Size(90, 21);
         this.txtRecovery3rdPass.TabIndex = 5;
         this.txtRecovery3rdPass.Value = new decimal(new int[] {75, 0, 0, 0});
         // 
         // label13
         // 
         this.label13.AutoSize = true;
         this.label13.Location = new System.Drawing.Point(276, 78);
         this.label13.Name = "label13";
         this.label13.Size = new System.Drawing.Size(18, 15);
         this.label13.TabIndex = 36;
         this.label13.Text = "%";
         // 
         // lblRecovery2ndPass
         // 
         this.lblRecovery2ndPass.AutoSize = true;
         this.lblRecovery2ndPass.Location = new System.Drawing.Point(19, 50);
         this.lblRecovery2ndPass.Name = "lblRecovery2ndPass";
         this.lblRecovery2ndPass.Size = new System.Drawing.Size(111, 15);
         this.lblRecovery2ndPass.TabIndex = 2;
         this.lblRecovery2ndPass.Text = "2nd Pass Recovery";
         // 
         // txtrecovery2ndPass
         // 
         this.txtrecovery2ndPass.DecimalPlaces = 2;
         this.txtrecovery2ndPass.Location = new System.Drawing.Point(180, 46);
         this.txtrecovery2ndPass.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.txtrecovery2ndPass.Name = "txtrecovery2ndPass";
         this.txtrecovery2ndPass.Size = new System.Drawing.Size(90, 21);
         this.txtrecovery2ndPass.TabIndex = 3;
         this.txtrecovery2ndPass.Value = new decimal(new int[] {75, 0, 0, 0});
         // 
         // label11
         // 
         this.label11.AutoSize = true;
         this.label11.Location = new System.Drawing.Point(276, 49);
         this.label11.Name = "label11";
         this.label11.Size = new System.Drawing.Size(18, 15);
         this.label11.TabIndex = 33;
         this.label11.Text = "%";
         // 
         // lblRecovery1stPass
         // 
         this.lblRecovery1stPass.AutoSize = true;
         this.lblRecovery1stPass.Location = new System.Drawing.Point(19, 22);
         this.lblRecovery1stPass.Name = "lblRecovery1stPass";
         this.lblRecovery1stPass.Size = new System.Drawing.Size(106, 15);
         this.lblRecovery1stPass.TabIndex = 0;
         this.lblRecovery1stPass.Text = "1st Pass Recovery";
         // 
         // txtRecovery
         // 
         this.txtRecovery.DecimalPlaces = 2;
         this.txtRecovery.Location = new System.Drawing.Point(180, 17);
         this.txtRecovery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.txtRecovery.Name = "txtRecovery";
         this.txtRecovery.Size = new System.Drawing.Size(90, 21);
         this.txtRecovery.TabIndex = 1;
         this.txtRecovery.Value = new decimal(new int[] {75, 0, 0, 0});
         // 
         // label3
         // 
         this.label3.AutoSize = true;
         this.label3.Location = new System.Drawing.Point(276, 21);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(18, 15);
         this.label3.TabIndex = 30;
         this.label3.Text = "%";
         // 
         // groupBox4
         // 
         this.groupBox4.BackColor = System.Drawing.Color.Transparent;
         this.groupBox4.Controls.Add(this.textConcentrate);
         this.groupBox4.Controls.Add(this.labelFlowConcentrate);
         this.groupBox4.Controls.Add(this.textFeed);
         this.groupBox4.Controls.Add(this.labelFlowFeed);
         this.groupBox4.Controls.Add(this.textProduct);
         this.groupBox4.Controls.Add(this.labelFlowProduct);
         this.groupBox4.Controls.Add(this.radBtnSpecConcentrate);
         this.groupBox4.Controls.Add(this.radBtnSpecFeed);
         this.groupBox4.Controls.Add(this.radBtnSpecProduct);
         this.groupBox4.Location = new System.Drawing.Point(3, 2);
         this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.groupBox4.Name = "groupBox4";
         this.groupBox4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.groupBox4.Size = new System.Drawing.Size(353, 103);
         this.groupBox4.TabIndex = 0;
         this.groupBox4.TabStop = false;
         this.groupBox4.Text = "Flow";
         // 
         // textConcentrate
         // 
         this.textConcentrate.Location = new System.Drawing.Point(178, 73);
         this.textConcentrate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.textConcentrate.Name = "textConcentrate";
         this.textConcentrate.Size = new System.Drawing.Size(90, 21);
         this.textConcentrate.TabIndex = 6;
         this.textConcentrate.EnabledChanged += new System.EventHandler(this.textProduct_EnabledChanged);
         this.textConcentrate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
         this.textConcentrate.Leave += new System.EventHandler(this.textProduct_Leave);
         // 
         // labelFlowConcentrate
         // 
         this.labelFlowConcentrate.AutoSize = true;
         this.labelFlowConcentrate.Location = new System.Drawing.Point(275, 78);
         this.labelFlowConcentrate.Name = "labelFlowConcentrate";
         this.labelFlowConcentrate.Size = new System.Drawing.Size(48, 15);
         this.labelFlowConcentrate.TabIndex = 33;
         this.labelFlowConcentrate.Text = "gal/min";
         // 
         // textFeed
         // 
         this.textFeed.Location = new System.Drawing.Point(178, 46);
         this.textFeed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.textFeed.Name = "textFeed";
         this.textFeed.Size = new System.Drawing.Size(90, 21);
         this.textFeed.TabIndex = 4;
         this.textFeed.Text = "100";
         this.textFeed.EnabledChanged += new System.EventHandler(this.textProduct_EnabledChanged);
         this.textFeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
         this.textFeed.Leave += new System.EventHandler(this.textFeed_Leave);
         // 
         // labelFlowFeed
         // 
         this.labelFlowFeed.AutoSize = true;
         this.labelFlowFeed.Location = new System.Drawing.Point(275, 50);
         this.labelFlowFeed.Name = "labelFlowFeed";
         this.labelFlowFeed.Size = new System.Drawing.Size(48, 15);
         this.labelFlowFeed.TabIndex = 34;
         this.labelFlowFeed.Text = "gal/min";
         // 
         // textProduct
         // 
         this.textProduct.Location = new System.Drawing.Point(178, 18);
         this.textProduct.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.textProduct.Name = "textProduct";
         this.textProduct.Size = new System.Drawing.Size(90, 21);
         this.textProduct.TabIndex = 2;
         this.textProduct.EnabledChanged += new System.EventHandler(this.textProduct_EnabledChanged);
         this.textProduct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
         this.textProduct.Leave += new System.EventHandler(this.textProduct_Leave);
         // 
         // labelFlowProduct
         // 
         this.labelFlowProduct.AutoSize = true;
         this.labelFlowProduct.Location = new System.Drawing.Point(275, 23);
         this.labelFlowProduct.Name = "labelFlowProduct";
         this.labelFlowProduct.Size = new System.Drawing.Size(48, 15);
         this.labelFlowProduct.TabIndex = 32;
         this.labelFlowProduct.Text = "gal/min";
         // 
         // radBtnSpecConcentrate
         // 
         this.radBtnSpecConcentrate.AutoSize = true;
         this.radBtnSpecConcentrate.Location = new System.Drawing.Point(13, 75);
         this.radBtnSpecConcentrate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.radBtnSpecConcentrate.Name = "radBtnSpecConcentrate";
         this.radBtnSpecConcentrate.Size = new System.Drawing.Size(133, 19);
         this.radBtnSpecConcentrate.TabIndex = 5;
         this.radBtnSpecConcentrate.Text = "Specify Concentrate";
         this.radBtnSpecConcentrate.UseVisualStyleBackColor = true;
         this.radBtnSpecConcentrate.CheckedChanged += new System.EventHandler(this.radBtnSpecFeed_CheckedChanged);
         // 
         // radBtnSpecFeed
         // 
         this.radBtnSpecFeed.AutoSize = true;
         this.radBtnSpecFeed.Location = new System.Drawing.Point(13, 48);
         this.radBtnSpecFeed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.radBtnSpecFeed.Name = "radBtnSpecFeed";
         this.radBtnSpecFeed.Size = new System.Drawing.Size(95, 19);
         this.radBtnSpecFeed.TabIndex = 3;
         this.radBtnSpecFeed.Text = "Specify Feed";
         this.radBtnSpecFeed.UseVisualStyleBackColor = true;
         this.radBtnSpecFeed.CheckedChanged += new System.EventHandler(this.radBtnSpecFeed_CheckedChanged);
         // 
         // radBtnSpecProduct
         // 
         this.radBtnSpecProduct.AutoSize = true;
         this.radBtnSpecProduct.Location = new System.Drawing.Point(13, 21);
         this.radBtnSpecProduct.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.radBtnSpecProduct.Name = "radBtnSpecProduct";
         this.radBtnSpecProduct.Size = new System.Drawing.Size(109, 19);
         this.radBtnSpecProduct.TabIndex = 1;
         this.radBtnSpecProduct.Text = "Specify Product";
         this.radBtnSpecProduct.UseVisualStyleBackColor = true;
         this.radBtnSpecProduct.CheckedChanged += new System.EventHandler(this.radBtnSpecFeed_CheckedChanged);
         // 
         // grpRecycle
         // 
         this.grpRecycle.BackColor = System.Drawing.Color.Transparent;
         this.grpRecycle.Controls.Add(this.label17);
         this.grpRecycle.Controls.Add(this.label18);
         this.grpRecycle.Controls.Add(this.label14);
         this.grpRecycle.Controls.Add(this.label15);
         this.grpRecycle.Controls.Add(this.label16);
         this.grpRecycle.Controls.Add(this.txtRecycle32);
         this.grpRecycle.Controls.Add(this.LabelRecycleRO3RO2Feed);
         this.grpRecycle.Controls.Add(this.txtRecycle33);
         this.grpRecycle.Controls.Add(this.LabelRecycleRO3RO3Feed);
         this.grpRecycle.Controls.Add(this.txtRecycle21);
         this.grpRecycle.Controls.Add(this.LabelRecycleRO2RO1Feed);
         this.grpRecycle.Controls.Add(this.txtRecycle22);
         this.grpRecycle.Controls.Add(this.LabelRecycleRO2Feed);
         this.grpRecycle.Controls.Add(this.txtRecycle1);
         this.grpRecycle.Controls.Add(this.LabelRecycleRO1Feed);
         this.grpRecycle.Controls.Add(this.radBtnSpecRecPercent);
         this.grpRecycle.Controls.Add(this.radBtnSpecRecFlowRate);
         this.grpRecycle.Location = new System.Drawing.Point(3, 218);
         this.grpRecycle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.grpRecycle.Name = "grpRecycle";
         this.grpRecycle.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.grpRecycle.Size = new System.Drawing.Size(353, 195);
         this.grpRecycle.TabIndex = 2;
         this.grpRecycle.TabStop = false;
         this.grpRecycle.Text = "Concentrate Recycle";
         // 
         // label17
         // 
         this.label17.AutoSize = true;
         this.label17.Location = new System.Drawing.Point(19, 155);
         this.label17.Name = "label17";
         this.label17.Size = new System.Drawing.Size(101, 15);
         this.label17.TabIndex = 43;
         this.label17.Text = "RO3 to RO2Feed";
         // 
         // label18
         // 
         this.label18.AutoSize = true;
         this.label18.Location = new System.Drawing.Point(19, 128);
         this.label18.Name = "label18";
         this.label18.Size = new System.Drawing.Size(101, 15);
         this.label18.TabIndex = 42;
         this.label18.Text = "RO3 to RO3Feed";
         // 
         // label14
         // 
         this.label14.AutoSize = true;
         this.label14.Location = new System.Drawing.Point(19, 102);
         this.label14.Name = "label14";
         this.label14.Size = new System.Drawing.Size(101, 15);
         this.label14.TabIndex = 41;
         this.label14.Text = "RO2 to RO1Feed";
         // 
         // label15
         // 
         this.label15.AutoSize = true;
         this.label15.Location = new System.Drawing.Point(19, 75);
         this.label15.Name = "label15";
         this.label15.Size = new System.Drawing.Size(101, 15);
         this.label15.TabIndex = 40;
         this.label15.Text = "RO2 to RO2Feed";
         // 
         // label16
         // 
         this.label16.AutoSize = true;
         this.label16.Location = new System.Drawing.Point(19, 48);
         this.label16.Name = "label16";
         this.label16.Size = new System.Drawing.Size(101, 15);
         this.label16.TabIndex = 39;
         this.label16.Text = "RO1 to RO1Feed";
         // 
         // txtRecycle32
         // 
         this.txtRecycle32.Location = new System.Drawing.Point(180, 153);
         this.txtRecycle32.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.txtRecycle32.Name = "txtRecycle32";
         this.txtRecycle32.Size = new System.Drawing.Size(90, 21);
         this.txtRecycle32.TabIndex = 6;
         this.txtRecycle32.Text = "0.00";
         this.txtRecycle32.TextChanged += new System.EventHandler(this.txtRecycle32_TextChanged);
         this.txtRecycle32.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
         this.txtRecycle32.Leave += new System.EventHandler(this.txtRecycle1_Leave);
         // 
         // LabelRecycleRO3RO2Feed
         // 
         this.LabelRecycleRO3RO2Feed.AutoSize = true;
         this.LabelRecycleRO3RO2Feed.Location = new System.Drawing.Point(276, 158);
         this.LabelRecycleRO3RO2Feed.Name = "LabelRecycleRO3RO2Feed";
         this.LabelRecycleRO3RO2Feed.Size = new System.Drawing.Size(18, 15);
         this.LabelRecycleRO3RO2Feed.TabIndex = 33;
         this.LabelRecycleRO3RO2Feed.Text = "%";
         // 
         // txtRecycle33
         // 
         this.txtRecycle33.Location = new System.Drawing.Point(180, 126);
         this.txtRecycle33.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.txtRecycle33.Name = "txtRecycle33";
         this.txtRecycle33.Size = new System.Drawing.Size(90, 21);
         this.txtRecycle33.TabIndex = 5;
         this.txtRecycle33.Text = "0.00";
         this.txtRecycle33.TextChanged += new System.EventHandler(this.txtRecycle33_TextChanged);
         this.txtRecycle33.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
         this.txtRecycle33.Leave += new System.EventHandler(this.txtRecycle1_Leave);
         // 
         // LabelRecycleRO3RO3Feed
         // 
         this.LabelRecycleRO3RO3Feed.AutoSize = true;
         this.LabelRecycleRO3RO3Feed.Location = new System.Drawing.Point(276, 130);
         this.LabelRecycleRO3RO3Feed.Name = "LabelRecycleRO3RO3Feed";
         this.LabelRecycleRO3RO3Feed.Size = new System.Drawing.Size(18, 15);
         this.LabelRecycleRO3RO3Feed.TabIndex = 30;
         this.LabelRecycleRO3RO3Feed.Text = "%";
         // 
         // txtRecycle21
         // 
         this.txtRecycle21.Location = new System.Drawing.Point(180, 98);
         this.txtRecycle21.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.txtRecycle21.Name = "txtRecycle21";
         this.txtRecycle21.Size = new System.Drawing.Size(90, 21);
         this.txtRecycle21.TabIndex = 4;
         this.txtRecycle21.Text = "0.00";
         this.txtRecycle21.TextChanged += new System.EventHandler(this.txtRecycle21_TextChanged);
         this.txtRecycle21.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
         this.txtRecycle21.Leave += new System.EventHandler(this.txtRecycle1_Leave);
         // 
         // LabelRecycleRO2RO1Feed
         // 
         this.LabelRecycleRO2RO1Feed.AutoSize = true;
         this.LabelRecycleRO2RO1Feed.Location = new System.Drawing.Point(276, 103);
         this.LabelRecycleRO2RO1Feed.Name = "LabelRecycleRO2RO1Feed";
         this.LabelRecycleRO2RO1Feed.Size = new System.Drawing.Size(48, 15);
         this.LabelRecycleRO2RO1Feed.TabIndex = 29;
         this.LabelRecycleRO2RO1Feed.Text = "gal/min";
         // 
         // txtRecycle22
         // 
         this.txtRecycle22.Location = new System.Drawing.Point(180, 71);
         this.txtRecycle22.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.txtRecycle22.Name = "txtRecycle22";
         this.txtRecycle22.Size = new System.Drawing.Size(90, 21);
         this.txtRecycle22.TabIndex = 3;
         this.txtRecycle22.Text = "0.00";
         this.txtRecycle22.EnabledChanged += new System.EventHandler(this.textProduct_EnabledChanged);
         this.txtRecycle22.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
         this.txtRecycle22.Leave += new System.EventHandler(this.txtRecycle1_Leave);
         // 
         // LabelRecycleRO2Feed
         // 
         this.LabelRecycleRO2Feed.AutoSize = true;
         this.LabelRecycleRO2Feed.Location = new System.Drawing.Point(276, 76);
         this.LabelRecycleRO2Feed.Name = "LabelRecycleRO2Feed";
         this.LabelRecycleRO2Feed.Size = new System.Drawing.Size(18, 15);
         this.LabelRecycleRO2Feed.TabIndex = 27;
         this.LabelRecycleRO2Feed.Text = "%";
         // 
         // txtRecycle1
         // 
         this.txtRecycle1.Location = new System.Drawing.Point(180, 44);
         this.txtRecycle1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.txtRecycle1.Name = "txtRecycle1";
         this.txtRecycle1.Size = new System.Drawing.Size(90, 21);
         this.txtRecycle1.TabIndex = 2;
         this.txtRecycle1.Text = "0.00";
         this.txtRecycle1.EnabledChanged += new System.EventHandler(this.textProduct_EnabledChanged);
         this.txtRecycle1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
         this.txtRecycle1.Leave += new System.EventHandler(this.txtRecycle1_Leave);
         // 
         // LabelRecycleRO1Feed
         // 
         this.LabelRecycleRO1Feed.AutoSize = true;
         this.LabelRecycleRO1Feed.Location = new System.Drawing.Point(276, 49);
         this.LabelRecycleRO1Feed.Name = "LabelRecycleRO1Feed";
         this.LabelRecycleRO1Feed.Size = new System.Drawing.Size(48, 15);
         this.LabelRecycleRO1Feed.TabIndex = 27;
         this.LabelRecycleRO1Feed.Text = "gal/min";
         // 
         // radBtnSpecRecPercent
         // 
         this.radBtnSpecRecPercent.AutoSize = true;
         this.radBtnSpecRecPercent.Location = new System.Drawing.Point(218, 15);
         this.radBtnSpecRecPercent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.radBtnSpecRecPercent.Name = "radBtnSpecRecPercent";
         this.radBtnSpecRecPercent.Size = new System.Drawing.Size(109, 19);
         this.radBtnSpecRecPercent.TabIndex = 1;
         this.radBtnSpecRecPercent.TabStop = true;
         this.radBtnSpecRecPercent.Text = "Specify Percent";
         this.radBtnSpecRecPercent.UseVisualStyleBackColor = true;
         this.radBtnSpecRecPercent.CheckedChanged += new System.EventHandler(this.radBtnSpecRecFlowRate_CheckedChanged);
         // 
         // radBtnSpecRecFlowRate
         // 
         this.radBtnSpecRecFlowRate.AutoSize = true;
         this.radBtnSpecRecFlowRate.Location = new System.Drawing.Point(70, 15);
         this.radBtnSpecRecFlowRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.radBtnSpecRecFlowRate.Name = "radBtnSpecRecFlowRate";
         this.radBtnSpecRecFlowRate.Size = new System.Drawing.Size(122, 19);
         this.radBtnSpecRecFlowRate.TabIndex = 0;
         this.radBtnSpecRecFlowRate.TabStop = true;
         this.radBtnSpecRecFlowRate.Text = "Specify Flow Rate";
         this.radBtnSpecRecFlowRate.UseVisualStyleBackColor = true;
         this.radBtnSpecRecFlowRate.CheckedChanged += new System.EventHandler(this.radBtnSpecRecFlowRate_CheckedChanged);
         // 
         // grpFeedByPass
         // 
         this.grpFeedByPass.BackColor = System.Drawing.Color.Transparent;
         this.grpFeedByPass.Controls.Add(this.textBypassPercent);
         this.grpFeedByPass.Controls.Add(this.labelFeedByPassPercent);
         this.grpFeedByPass.Controls.Add(this.textBypassFlowRate);
         this.grpFeedByPass.Controls.Add(this.labelFeedByPassFlowRate);
         this.grpFeedByPass.Controls.Add(this.radBtnSpecBypassPercent);
         this.grpFeedByPass.Controls.Add(this.radBtnSpecBypassFlowRate);
         this.grpFeedByPass.Location = new System.Drawing.Point(3, 413);
         this.grpFeedByPass.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.grpFeedByPass.Name = "grpFeedByPass";
         this.grpFeedByPass.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.grpFeedByPass.Size = new System.Drawing.Size(353, 78);
         this.grpFeedByPass.TabIndex = 3;
         this.grpFeedByPass.TabStop = false;
         this.grpFeedByPass.Text = "Feed Bypass";
         // 
         // textBypassPercent
         // 
         this.textBypassPercent.Location = new System.Drawing.Point(180, 50);
         this.textBypassPercent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.textBypassPercent.Name = "textBypassPercent";
         this.textBypassPercent.Size = new System.Drawing.Size(90, 21);
         this.textBypassPercent.TabIndex = 28;
         this.textBypassPercent.ValueChanged += new System.EventHandler(this.textBypassPercent_ValueChanged);
         this.textBypassPercent.EnabledChanged += new System.EventHandler(this.textBypassPercent_EnabledChanged);
         this.textBypassPercent.Leave += new System.EventHandler(this.textBypassPercent_Leave);
         // 
         // labelFeedByPassPercent
         // 
         this.labelFeedByPassPercent.AutoSize = true;
         this.labelFeedByPassPercent.Location = new System.Drawing.Point(276, 55);
         this.labelFeedByPassPercent.Name = "labelFeedByPassPercent";
         this.labelFeedByPassPercent.Size = new System.Drawing.Size(18, 15);
         this.labelFeedByPassPercent.TabIndex = 27;
         this.labelFeedByPassPercent.Text = "%";
         // 
         // textBypassFlowRate
         // 
         this.textBypassFlowRate.Location = new System.Drawing.Point(180, 23);
         this.textBypassFlowRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.textBypassFlowRate.Name = "textBypassFlowRate";
         this.textBypassFlowRate.Size = new System.Drawing.Size(90, 21);
         this.textBypassFlowRate.TabIndex = 28;
         this.textBypassFlowRate.EnabledChanged += new System.EventHandler(this.textProduct_EnabledChanged);
         this.textBypassFlowRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textProduct_KeyPress);
         this.textBypassFlowRate.Leave += new System.EventHandler(this.textProduct_Leave);
         // 
         // labelFeedByPassFlowRate
         // 
         this.labelFeedByPassFlowRate.AutoSize = true;
         this.labelFeedByPassFlowRate.Location = new System.Drawing.Point(276, 28);
         this.labelFeedByPassFlowRate.Name = "labelFeedByPassFlowRate";
         this.labelFeedByPassFlowRate.Size = new System.Drawing.Size(48, 15);
         this.labelFeedByPassFlowRate.TabIndex = 27;
         this.labelFeedByPassFlowRate.Text = "gal/min";
         // 
         // radBtnSpecBypassPercent
         // 
         this.radBtnSpecBypassPercent.AutoSize = true;
         this.radBtnSpecBypassPercent.Location = new System.Drawing.Point(14, 53);
         this.radBtnSpecBypassPercent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.radBtnSpecBypassPercent.Name = "radBtnSpecBypassPercent";
         this.radBtnSpecBypassPercent.Size = new System.Drawing.Size(109, 19);
         this.radBtnSpecBypassPercent.TabIndex = 0;
         this.radBtnSpecBypassPercent.TabStop = true;
         this.radBtnSpecBypassPercent.Text = "Specify Percent";
         this.radBtnSpecBypassPercent.UseVisualStyleBackColor = true;
         this.radBtnSpecBypassPercent.CheckedChanged += new System.EventHandler(this.radBtnSpecBypassFlowRate_CheckedChanged);
         // 
         // radBtnSpecBypassFlowRate
         // 
         this.radBtnSpecBypassFlowRate.AutoSize = true;
         this.radBtnSpecBypassFlowRate.Location = new System.Drawing.Point(14, 26);
         this.radBtnSpecBypassFlowRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.radBtnSpecBypassFlowRate.Name = "radBtnSpecBypassFlowRate";
         this.radBtnSpecBypassFlowRate.Size = new System.Drawing.Size(122, 19);
         this.radBtnSpecBypassFlowRate.TabIndex = 0;
         this.radBtnSpecBypassFlowRate.TabStop = true;
         this.radBtnSpecBypassFlowRate.Text = "Specify Flow Rate";
         this.radBtnSpecBypassFlowRate.UseVisualStyleBackColor = true;
         this.radBtnSpecBypassFlowRate.CheckedChanged += new System.EventHandler(this.radBtnSpecBypassFlowRate_CheckedChanged);
         // 
         // btnCancel
         // 
         this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
         this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnCancel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
         this.btnCancel.Location = new System.Drawing.Point(31, 515);
         this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Size = new System.Drawing.Size(87, 28);
         this.btnCancel.TabIndex = 11;
         this.btnCancel.Text = "Cancel";
         this.btnCancel.UseVisualStyleBackColor = false;
         // 
         // btnOK
         // 
         this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
         this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
         this.btnOK.Location = new System.Drawing.Point(221, 515);
         this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.btnOK.Name = "btnOK";
         this.btnOK.Size = new System.Drawing.Size(87, 28);
         this.btnOK.TabIndex = 9;
         this.btnOK.Text = "OK";
         this.btnOK.UseVisualStyleBackColor = false;
         this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
         // 
         // btnExit
         // 
         this.btnExit.BackColor = System.Drawing.Color.SteelBlue;
         this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Abort;
         this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnExit.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
         this.btnExit.Location = new System.Drawing.Point(128, 515);
         this.btnExit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.btnExit.Name = "btnExit";
         this.btnExit.Size = new System.Drawing.Size(87, 28);
         this.btnExit.TabIndex = 9;
         this.btnExit.Text = "Exit";
         this.btnExit.UseVisualStyleBackColor = false;
         this.btnExit.Visible = false;
         // 
         // FlowRates
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.AliceBlue;
         this.ClientSize = new System.Drawing.Size(370, 556);
         this.Controls.Add(this.btnCancel);
         this.Controls.Add(this.groupBox4);
         this.Controls.Add(this.btnOK);
         this.Controls.Add(this.grpFeedByPass);
         this.Controls.Add(this.grpRecycle);
         this.Controls.Add(this.btnExit);
         this.Controls.Add(this.grpRecovery);
         this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FlowRates";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Flow Rates";
         this.Load += new System.EventHandler(this.FlowRates_Load);
         this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
         this.grpRecovery.ResumeLayout(false);
         this.grpRecovery.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.txtRecovery3rdPass)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtrecovery2ndPass)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtRecovery)).EndInit();
         this.groupBox4.ResumeLayout(false);
         this.groupBox4.PerformLayout();
         this.grpRecycle.ResumeLayout(false);
         this.grpRecycle.PerformLayout();
         this.grpFeedByPass.ResumeLayout(false);
         this.grpFeedByPass.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.textBypassPercent)).EndInit();
         this.ResumeLayout(false);
      }
      #endregion

      /// <summary>
      /// Runs once before the form is first shown. The order is wizard texts, then SetForm, then
      /// translated captions, then LoadData, so the saved values are written last.
      /// </summary>
      private void FlowRates_Load(object sender, System.EventArgs e)
      {
         // In wizard mode OK and Cancel act as Next and Back, and the Exit button, whose
         // DialogResult is Abort, is shown.
         if( m_isWizard )
         {
            // Any language other than English or Chinese keeps the designer button texts but still
            // shows Exit.
            if ( Globals.cmbLanguage == "English" )
            {
               btnOK.Text = "Next >>";
               btnCancel.Text = "<< Back";
            }
            else if ( Globals.cmbLanguage == "Chinese" )
            {
               btnOK.Text = "下一步>>";
               btnCancel.Text = "<<上一步";
            }
            btnExit.Visible = true;
         }
         
         // SetForm must run before LoadData. It hides boxes and writes defaults that LoadData then
         // replaces, and btnOK later relies on the visibility it sets.
         SetForm();
         
         // SettingCulture is called with the resource set name first, and each ControlValue key
         // then fills one caption from that set.
         if(Globals.cmbLanguage=="Chinese")
         {
            Utility.SettingCulture("AppUI.ChineseResx.FlowRates");
            Text                      = Utility.ControlValue("strFlowrate");
            radBtnSpecProduct.Text    =Utility.ControlValue("strSpecifyPro");
            radBtnSpecFeed.Text       =Utility.ControlValue("strSpecifyfeed");
            radBtnSpecConcentrate.Text=Utility.ControlValue("strconcetrate");
            // All flow radios start unchecked, so when LoadData checks one,
            // radBtnSpecFeed_CheckedChanged overwrites these three labels with
            // UnitHelper.GetUnitName.
            labelFlowProduct.Text     =Utility.ControlValue("strunitGalmin");
            labelFlowFeed.Text        =Utility.ControlValue("strunitGalmin");
            labelFlowConcentrate.Text =Utility.ControlValue("strunitGalmin");
            grpRecovery.Text          =Utility.ControlValue("strOverall");
            // This replaces the stage or pass wording that SetForm has just written.
            lblRecovery1stPass.Text      =Utility.ControlValue("str1Pass");
            lblRecovery2ndPass.Text   =Utility.ControlValue("str2Pass");
            lblRecovery3rdPass.Text    =Utility.ControlValue("str3Pass");

            grpRecycle.Text                   =Utility.ControlValue("strConcentRecycle");
            radBtnSpecRecFlowRate.Text        =Utility.ControlValue("strspecFlowrate");
            radBtnSpecRecPercent.Text         =Utility.ControlValue("strspecifyPer");
            label16.Text =Utility.ControlValue("strR01toRO1");
            label15.Text =Utility.ControlValue("strR02toRO2");
            label14.Text =Utility.ControlValue("strR02toRO1");
            label18.Text =Utility.ControlValue("strR03toRO3");
            label17.Text =Utility.ControlValue("strR03toRO2");

            
            // The recycle unit labels set here are replaced by
            // radBtnSpecRecFlowRate_CheckedChanged when LoadData checks a recycle radio.
            groupBox4.Text                    =Utility.ControlValue("strFlowrateFeed");
            LabelRecycleRO1Feed.Text=Utility.ControlValue("strunitGalmin");
            LabelRecycleRO2RO1Feed.Text=Utility.ControlValue("strunitGalmin");
            labelFeedByPassFlowRate.Text=Utility.ControlValue("strunitGalmin");
             radBtnSpecBypassFlowRate.Text     =Utility.ControlValue("strspecFlowrate");
             radBtnSpecBypassPercent.Text      =Utility.ControlValue("strspecifyPer");
                
             btnOK.Text       = Utility.ControlValue("btnOK");
             btnCancel.Text   = Utility.ControlValue("btnCancel");
             btnExit.Text     = Utility.ControlValue("btnExit");
             grpFeedByPass.Text        =Utility.ControlValue("strFeedbypass1");
         }
         this.StartPosition = FormStartPosition.CenterScreen;
         // LoadData runs after every caption and layout change, so the radio handlers it triggers
         // have the final label set to work on.
         LoadData();
      }

      /// <summary>
      /// Shows only the recovery and recycle boxes the current flowsheet uses, stacks the groups
      /// with 5 pixel gaps and sizes the form to fit.
      /// </summary>
      private void SetForm()
      {
         
         // A stand-alone EDI flowsheet shows only the flow group.
         if( FlowsheetData.isEDIStandAlone )
         {
            // This branch writes no box defaults, and the form keeps its designer height and
            // button positions.
            grpRecovery.Visible = false;
            grpRecycle.Visible = false;
            grpFeedByPass.Visible = false;
         }
         else
         {
            // All recycle boxes start hidden and at zero, and each flowsheet branch below shows
            // the ones it uses. btnOK resets hidden boxes to "0.00", so unused streams are saved
            // as zero.
            txtRecycle1.Visible=false;
			txtRecycle22.Visible=false;
			txtRecycle21.Visible=false;
			txtRecycle33.Visible=false;
			txtRecycle32.Visible=false;
			txtRecycle1.Text= "0.00";
			txtRecycle22.Text= "0.00";
			txtRecycle21.Text= "0.00";
			txtRecycle33.Text= "0.00";
			txtRecycle32.Text= "0.00";
			
			// Product and concentrate start at 0.00, while textFeed keeps its designer text of 100
			// until LoadData runs.
			textProduct.Text = "0.00";
			textConcentrate.Text = "0.00";
			textBypassFlowRate.Text = "0.00";

            // Only the first recovery box and the RO1 recycle box stay visible. Heights are built
            // from the control heights plus fixed padding.
            if (FlowsheetData.isSingleStage)
            {
				lblRecovery2ndPass.Visible=txtrecovery2ndPass.Visible=txtRecovery3rdPass.Visible=lblRecovery3rdPass.Visible=false;
               // In Chinese mode FlowRates_Load overwrites this caption afterwards with the
               // str1Pass resource.
               lblRecovery1stPass.Text = "Recovery";

              // For example, with a 21-pixel box as designed, the group becomes 48 pixels tall.
              grpRecovery.Height = txtRecovery.Height + 27;

               grpRecycle.Top = grpRecovery.Bottom + 5;
               // The height includes txtRecycle21 even though it stays hidden, which leaves room
               // for the radio row above txtRecycle1.
               grpRecycle.Height = txtRecycle1.Height + txtRecycle21.Height + 27;
			  txtRecycle1.Visible = true;
			  txtRecycle22.Visible=false;
			  txtRecycle21.Visible=false;
			  txtRecycle33.Visible=false;
			  txtRecycle32.Visible=false;

               grpFeedByPass.Top = grpRecycle.Bottom + 5;
               // All three buttons share one top edge just below the bypass group, and their left
               // positions are unchanged.
               btnOK.Top = btnCancel.Top = btnExit.Top = grpFeedByPass.Bottom + 5;
            }
            else if (FlowsheetData.isTwoStage)
            {
				lblRecovery2ndPass.Visible=txtrecovery2ndPass.Visible=true;
				lblRecovery3rdPass.Visible=txtRecovery3rdPass.Visible=false;

                lblRecovery1stPass.Text = "1st Stage Recovery";
                lblRecovery2ndPass.Text = "2nd Stage Recovery";

               // Two visible recovery boxes with 35 pixels of padding. With 21-pixel boxes that
               // gives 77 pixels.
               grpRecovery.Height = txtRecovery.Height + txtrecovery2ndPass.Height + 35;

               grpRecycle.Top = grpRecovery.Bottom+5;
               grpRecycle.Height = txtRecycle1.Height + txtRecycle21.Height + 35;
			  txtRecycle1.Visible=true;
			  txtRecycle22.Visible=false;
			  txtRecycle21.Visible=false;
			  txtRecycle33.Visible=false;
			  txtRecycle32.Visible=false;

               grpFeedByPass.Top = grpRecycle.Bottom+5;
               btnOK.Top = btnCancel.Top = btnExit.Top = grpFeedByPass.Bottom + 5;
            }
            else if (FlowsheetData.isTwoPass)
            {
				lblRecovery2ndPass.Visible=txtrecovery2ndPass.Visible=true;
				lblRecovery3rdPass.Visible=txtRecovery3rdPass.Visible=false;
                lblRecovery1stPass.Text = "1st Pass Recovery";
                lblRecovery2ndPass.Text = "2nd Pass Recovery";
				// Two-pass shows the RO1, RO2 and RO2-to-RO1 recycle boxes, and both RO3 boxes
				// stay hidden.
				txtRecycle22.Visible=true;
			    txtRecycle21.Visible=true;
			    txtRecycle1.Visible=true;
				txtRecycle33.Visible=false;
				txtRecycle32.Visible=false;
               grpRecovery.Height = txtRecovery.Height + txtrecovery2ndPass.Height + 27;
               grpRecycle.Top = grpRecovery.Bottom + 5;
               // The height starts from txtRecycle1.Bottom, which already includes the radio row
               // and the first box, and then adds the two boxes below it.
               grpRecycle.Height = txtRecycle1.Bottom + txtRecycle22.Height +  txtRecycle21.Height+ 15;
               grpFeedByPass.Top = grpRecycle.Bottom + 5;
               btnOK.Top = btnCancel.Top = btnExit.Top = grpFeedByPass.Bottom + 5;

            }
            else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
				// Both three-pass kinds show all three recovery boxes and all five recycle boxes,
				// and keep the designer pass captions.
				lblRecovery2ndPass.Visible=txtrecovery2ndPass.Visible=true;
				lblRecovery3rdPass.Visible=txtRecovery3rdPass.Visible=true;

                grpRecovery.Height = txtRecovery.Height + txtrecovery2ndPass.Height + txtRecovery3rdPass.Height + 35;
                grpRecycle.Top = grpRecovery.Bottom + 5;
				// Counts every recycle box below txtRecycle1 plus 30 pixels, so the group reaches
				// past the last box.
				grpRecycle.Height = txtRecycle1.Bottom + txtRecycle33.Height +txtRecycle32.Height + txtRecycle22.Height + txtRecycle21.Height+ 30;
				
                grpFeedByPass.Top = grpRecycle.Bottom + 5;
                btnOK.Top = btnCancel.Top = btnExit.Top = grpFeedByPass.Bottom + 5;
				txtRecycle22.Visible=true;
			    txtRecycle21.Visible=true;
			    txtRecycle1.Visible=true;
				txtRecycle33.Visible=true;
			    txtRecycle32.Visible=true;
				// txtRecycle32_TextChanged compares label17.Text with these exact strings to
				// decide whether RO3 recycle raises the RO2 or the RO1 recovery limit.
				if(FlowsheetData.isThreePassInter)
				{
					label17.Text = "RO3 to RO2Feed";
				}
				else
				{
					label17.Text = "RO3 to RO1Feed";
				}
            }
            // Disabling the RO1 recycle box fires textProduct_EnabledChanged, which empties it.
            if( FlowsheetData.isERI || FlowsheetData.isTurbo || FlowsheetData.isPelton )
               txtRecycle1.Enabled = false;
            else
               txtRecycle1.Enabled = true;

            // The height is the sum of the four groups and a button plus a fixed margin, so any
            // group height set above also resizes the form.
            this.Height = groupBox4.Height + grpFeedByPass.Height + grpRecovery.Height + grpRecycle.Height+  btnCancel.Height + 75;
         }
      }

		#region Control Events
		/// <summary>
		/// Copies row 0 of WinflowsData.FlowSpecification into the controls, turning stored flows
		/// into display units with UnitHelper.ToExtFlow and two decimals. With no row it writes
		/// defaults instead.
		/// </summary>
		private void LoadData()
		{
			if (WinflowsData.FlowSpecification.Rows.Count>0)
			{
				DataRow dr = WinflowsData.FlowSpecification.Rows[0];

				// A Flow Spec value other than 0, 1 or 2 checks no flow radio and leaves the flow
				// boxes as SetForm wrote them.
				if (Utilities.GetValue(dr["Flow Spec"])==1)
				{
					// Checking a radio button fires radBtnSpecFeed_CheckedChanged, which resets
					// the three flow boxes. The saved text must therefore be assigned after the
					// Checked change, not before. The same applies to the bypass and recycle
					// radios further down.
					radBtnSpecFeed.Checked = true;
					// Feed goes through a string formatted with UnitHelper.NumberFormat before
					// Utilities.GetValue, while product and concentrate pass the cell straight to
					// GetValue.
					textFeed.Text = UnitHelper.ToExtFlow(
						Utilities.GetValue(Convert.ToString(dr["Feed"],UnitHelper.NumberFormat)),
						UnitHelper.FlowUnit).ToString("0.00",UnitHelper.NumberFormat);
					textProduct.Text = String.Empty;
					textConcentrate.Text = String.Empty;
				}
				else if (Utilities.GetValue(dr["Flow Spec"])==0)
				{
					radBtnSpecProduct.Checked = true;
					textFeed.Text = String.Empty;
					textProduct.Text = UnitHelper.ToExtFlow(
						Utilities.GetValue(dr["Product"]),
						UnitHelper.FlowUnit).ToString("0.00",CultureInfo.InvariantCulture);
					textConcentrate.Text = String.Empty;
				}
				else if (Utilities.GetValue(dr["Flow Spec"])==2)
				{
					radBtnSpecConcentrate.Checked = true;
					textFeed.Text = String.Empty;
					textProduct.Text = String.Empty;
					textConcentrate.Text = UnitHelper.ToExtFlow(
						Utilities.GetValue(dr["Concentrate"]),
						UnitHelper.FlowUnit).ToString("0.00",CultureInfo.InvariantCulture);
				}
				
				// The designer leaves each recovery box's Maximum at 100, and NumericUpDown throws
				// ArgumentOutOfRangeException when Value exceeds Maximum. A saved recovery of 100
				// or more therefore needs the limit raised to 1000 before the value is assigned
				// below.
				if (Convert.ToDecimal(dr["Recovery1"]) >=100)
					txtRecovery.Maximum= 1000;
				if (Convert.ToDecimal(dr["Recovery2"])>=100)
					txtrecovery2ndPass.Maximum= 1000;
				if (Convert.ToDecimal(dr["Recovery3"])>=100)
					txtRecovery3rdPass.Maximum= 1000;
				// Convert.ToDecimal throws on a DBNull cell, and a negative value is below the
				// default Minimum of 0. Either exception leaves LoadData uncaught and reaches
				// FlowRates_Load.
				txtRecovery.Value = Convert.ToDecimal(dr["Recovery1"]);
				txtrecovery2ndPass.Value = Convert.ToDecimal(dr["Recovery2"]);
				txtRecovery3rdPass.Value = Convert.ToDecimal(dr["Recovery3"]);

				if (Convert.ToBoolean(dr["isbyPassPercent"]))
				{
					radBtnSpecBypassPercent.Checked = true;
					// A percent bypass is stored as a whole number.
					textBypassPercent.Value = Convert.ToInt32(dr["ByPass"]);
					textBypassFlowRate.Text = String.Empty;
				}
				else
				{
					radBtnSpecBypassFlowRate.Checked = true;
					textBypassPercent.Value = 0;
					textBypassFlowRate.Text = UnitHelper.ToExtFlow(
						Utilities.GetValue(dr["ByPass"]),
						UnitHelper.FlowUnit).ToString("0.00",CultureInfo.InvariantCulture);
				}

				if (Convert.ToBoolean(dr["isRecyclePercent"]))
				{
					radBtnSpecRecPercent.Checked = true;
					// Percent recycle values are stored as entered, without unit conversion.
					txtRecycle1.Text = Utilities.GetValue(dr["Recycle"]).ToString("0.00",CultureInfo.InvariantCulture);
					txtRecycle22.Text = Utilities.GetValue(dr["Recycle2"]).ToString("0.00",CultureInfo.InvariantCulture);
					txtRecycle21.Text = Utilities.GetValue(dr["Recycle3"]).ToString("0.00",CultureInfo.InvariantCulture);
					txtRecycle33.Text = Utilities.GetValue(dr["Recycle4"]).ToString("0.00",CultureInfo.InvariantCulture);
					txtRecycle32.Text = Utilities.GetValue(dr["Recycle5"]).ToString("0.00",CultureInfo.InvariantCulture);
				}
				else
				{
					radBtnSpecRecFlowRate.Checked = true;
					// Each stored recycle flow is converted back to display units, and the
					// column-to-box mapping matches the one btnOK writes.
					txtRecycle1.Text = UnitHelper.ToExtFlow(Utilities.GetValue(dr["Recycle"]),UnitHelper.FlowUnit).ToString("0.00",CultureInfo.InvariantCulture);
					txtRecycle22.Text = UnitHelper.ToExtFlow(Utilities.GetValue(dr["Recycle2"]),UnitHelper.FlowUnit).ToString("0.00",CultureInfo.InvariantCulture);
					txtRecycle21.Text = UnitHelper.ToExtFlow(Utilities.GetValue(dr["Recycle3"]),UnitHelper.FlowUnit).ToString("0.00",CultureInfo.InvariantCulture);
					txtRecycle33.Text = UnitHelper.ToExtFlow(Utilities.GetValue(dr["Recycle4"]),UnitHelper.FlowUnit).ToString("0.00",CultureInfo.InvariantCulture);
					txtRecycle32.Text = UnitHelper.ToExtFlow(Utilities.GetValue(dr["Recycle5"]),UnitHelper.FlowUnit).ToString("0.00",CultureInfo.InvariantCulture);
				}
				
			}
			else
			{
				// With no saved row, feed is specified, recycle and bypass are in percent, and
				// every value is zero.
				radBtnSpecFeed.Checked = true;
				radBtnSpecRecPercent.Checked = true;
				radBtnSpecBypassPercent.Checked = true;
				textBypassPercent.Value = 0;
				txtRecycle1.Text= "0.00";
				txtRecycle22.Text= "0.00";
				txtRecycle21.Text= "0.00";
				txtRecycle33.Text= "0.00";
				txtRecycle32.Text= "0.00";
				// The product and concentrate boxes are disabled at this point. The feed radio
				// handler has just emptied them, and they now get "0.00" again.
				textProduct.Text = "0.00";
				textConcentrate.Text = "0.00";
				textBypassFlowRate.Text = "0.00";
			}
		}

      /// <summary>
      /// Fills txtRecycle1 and txtRecycle21 from the first machine entry whose model matches the
      /// pass's model, ignoring case. "PERCENT" keeps the stored figure, while any other unit
      /// converts it with ToExtFlow. An empty model skips that pass, and no match leaves the box
      /// unchanged.
      /// </summary>
      private void GetROMachData(string Unit)
      {
         if( Globals.Pass1ROMachMod.ToUpper() != String.Empty)
         {
            for(int i = 0; i<MasterData.ROMachData.Length; i++)
            {
               if( Globals.Pass1ROMachMod.ToUpper() == MasterData.ROMachData[i].MachineModel.ToUpper() )
               {
                  if( Unit.ToUpper() == "PERCENT" )
                  {
                     txtRecycle1.Text = MasterData.ROMachData[i].RecirculationflowRate.ToString("0.00",CultureInfo.InvariantCulture);
                  }
                  else
                  {
                     txtRecycle1.Text = UnitHelper.ToExtFlow((double)MasterData.ROMachData[i].RecirculationflowRate,UnitHelper.FlowUnit).ToString("0.00",CultureInfo.InvariantCulture);
                  }
                  break;                                             
               }
            }
         }
         // The second pass is looked up on its own, so a pass-1 model with no match does not stop
         // the pass-2 lookup.
         if( Globals.Pass2ROMachMod.ToUpper() != String.Empty)
         {
            for(int i = 0; i<MasterData.ROMachData.Length; i++)
            {
               if( Globals.Pass2ROMachMod.ToUpper() == MasterData.ROMachData[i].MachineModel.ToUpper() )
               {
                  if( Unit.ToUpper() == "PERCENT" )
                  {
                     txtRecycle21.Text = MasterData.ROMachData[i].RecirculateConcRO2toRO1.ToString("0.00",CultureInfo.InvariantCulture);
                  }
                  else
                  {
                     txtRecycle21.Text = UnitHelper.ToExtFlow((double)MasterData.ROMachData[i].RecirculateConcRO2toRO1,UnitHelper.FlowUnit).ToString("0.00",CultureInfo.InvariantCulture);
                  }
                  break;
               }
            }
         }
      }
      /// <summary>
      /// Shared by the three flow radios, so it runs both for the radio losing the check and for
      /// the one gaining it. Through textProduct_EnabledChanged, enabling a box selects it and
      /// disabling empties it. The chosen box then restarts at "0.00".
      /// </summary>
      private void radBtnSpecFeed_CheckedChanged(object sender, System.EventArgs e)
      {
         textFeed.Enabled = radBtnSpecFeed.Checked;
         textProduct.Enabled = radBtnSpecProduct.Checked;
		  textConcentrate.Enabled = radBtnSpecConcentrate.Checked;

         // Every call recomputes from all three Checked states, so the last call leaves the same
         // result whichever radio's event fires first.
         if(textFeed.Enabled)
         {
            textFeed.Text = "0.00";
			textProduct.Text = string.Empty;
			textConcentrate.Text = string.Empty;

         }
         else if(textProduct.Enabled)
         {
            textFeed.Text = string.Empty; 
            textProduct.Text = "0.00";
			textConcentrate.Text = string.Empty;
         }
		  else if(textConcentrate.Enabled)
         {
            textFeed.Text = string.Empty; 
            textProduct.Text = string.Empty;
			textConcentrate.Text = "0.00";
         }


         // The first argument, 3, is the same in every GetUnitName call in this file, and each
         // label takes the name for the current FlowUnit.
         labelFlowProduct.Text = UnitHelper.GetUnitName(3,UnitHelper.FlowUnit);
         labelFlowFeed.Text = UnitHelper.GetUnitName(3,UnitHelper.FlowUnit);
		 labelFlowConcentrate.Text = UnitHelper.GetUnitName(3,UnitHelper.FlowUnit);

      }

      /// <summary>
      /// A value in one mode means nothing in the other, so switching between flow rate and percent
      /// zeroes all five recycle boxes before the unit labels change.
      /// </summary>
      private void radBtnSpecRecFlowRate_CheckedChanged(object sender, System.EventArgs e)
      {
         // In three-pass mode, once the last of these boxes reads zero, its TextChanged handler
         // sets every recovery Maximum to 100. That clamps any recovery above 100 down to 100.
         txtRecycle1.Text = "0.00";
			txtRecycle22.Text= "0.00";
			txtRecycle21.Text= "0.00";
			txtRecycle33.Text= "0.00";
			txtRecycle32.Text= "0.00";
         // Flow mode takes the unit name for all five labels, including the two designer labels
         // that showed "%".
         if( radBtnSpecRecFlowRate.Checked )
         {
            LabelRecycleRO1Feed.Text= UnitHelper.GetUnitName(3,UnitHelper.FlowUnit);
            LabelRecycleRO2Feed.Text= UnitHelper.GetUnitName(3,UnitHelper.FlowUnit);
            LabelRecycleRO2RO1Feed.Text= UnitHelper.GetUnitName(3,UnitHelper.FlowUnit);
            LabelRecycleRO3RO2Feed.Text= UnitHelper.GetUnitName(3,UnitHelper.FlowUnit);
            LabelRecycleRO3RO3Feed.Text= UnitHelper.GetUnitName(3,UnitHelper.FlowUnit);
         }
         else
         {
            LabelRecycleRO1Feed.Text= "%";
            LabelRecycleRO2Feed.Text= "%";
            LabelRecycleRO2RO1Feed.Text= "%";
            LabelRecycleRO3RO2Feed.Text= "%";
			LabelRecycleRO3RO3Feed.Text= "%";
         }
      }

      /// <summary>
      /// The bypass percent always restarts at 0. The flow box restarts at "0.00" when enabled and
      /// is emptied otherwise.
      /// </summary>
      private void radBtnSpecBypassFlowRate_CheckedChanged(object sender, System.EventArgs e)
      {
         // These Enabled changes fire textProduct_EnabledChanged and
         // textBypassPercent_EnabledChanged. They empty or zero the control being disabled and
         // select the one being enabled.
         textBypassFlowRate.Enabled = radBtnSpecBypassFlowRate.Checked;
         textBypassPercent.Enabled = radBtnSpecBypassPercent.Checked;

         if(textBypassFlowRate.Enabled)
         {
            textBypassFlowRate.Text = "0.00"; 
            textBypassPercent.Value = 0;
            // The percent branch leaves labelFeedByPassFlowRate as it was.
            labelFeedByPassFlowRate.Text = UnitHelper.GetUnitName(3,UnitHelper.FlowUnit);
         }
         else if(textBypassPercent.Enabled)
         {
            textBypassFlowRate.Text = string.Empty; 
            textBypassPercent.Value = 0;
         }
      }

      #endregion

      /// <summary>
      /// Paints on every Paint event. A new brush is made on each call, sized to the current form.
      /// </summary>
      private void Form_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
      {
         // The group boxes have a transparent BackColor, so this gradient shows through behind
         // them.
         LinearGradientBrush brush = new LinearGradientBrush(
            new Rectangle(0,0,Width,Height),Color.AliceBlue,
            Color.LightSteelBlue,LinearGradientMode.Vertical);
       
         // Width and Height are the outer form size, which is larger than the client area, so the
         // part outside the client area is clipped.
         e.Graphics.FillRectangle(brush,0,0,Width,Height);
      }

      /// <summary>
      /// Shared by the three flow boxes, the bypass flow box, txtRecycle1 and txtRecycle22. A
      /// disabled box is emptied, and an enabled one takes the focus.
      /// </summary>
      private void textProduct_EnabledChanged(object sender, System.EventArgs e)
      {
         // The cast uses as, and every control wired to this handler in InitializeComponent is a
         // TextBox.
         if(!(sender as TextBox).Enabled)
            (sender as TextBox).Text = String.Empty;
         else
            (sender as TextBox).Select();
      }

      private void btnOK_Click(object sender, System.EventArgs e)
      {
         // btnOK has no DialogResult of its own, so setting it here is what closes the dialog.
         // Each failed check below sets it back to None and returns, which keeps the form open.
         this.DialogResult = DialogResult.OK;

			try
			{

				// Only the box chosen by the radio buttons is tested; the other two hold empty
				// text.
				if (radBtnSpecProduct.Checked && (textProduct.Text == "" || Convert.ToDouble(textProduct.Text) == 0))
				{
               // Every language other than English gets the Chinese message here, and the same
               // rule holds for the other messages in this method.
               if ( Globals.cmbLanguage == "English" )
                  MessageBox.Show("Flow rates should not be zero !","Winflows",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
               else
                  MessageBox.Show("流量不能为零！","Winflows",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					DialogResult = DialogResult.None;
					textProduct.Focus();
					return;
				}
				if (radBtnSpecConcentrate.Checked && (textConcentrate.Text == "" || Convert.ToDouble(textConcentrate.Text) == 0))
				{
               if ( Globals.cmbLanguage == "English" )
                  MessageBox.Show("Flow rates should not be zero !","Winflows",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
               else
                  MessageBox.Show("流量不能为零！","Winflows",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					DialogResult = DialogResult.None;
					textConcentrate.Focus();
					return;
				}
				// Feed is tested last, so when several checks could apply, the message focuses the
				// first failing box in the order product, concentrate, feed.
				if (radBtnSpecFeed.Checked && (textFeed.Text == "" || Convert.ToDouble(textFeed.Text) == 0))
				{
               if ( Globals.cmbLanguage == "English" )
                  MessageBox.Show("Flow rates should not be zero !","Winflows",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
               else
                  MessageBox.Show("流量不能为零！","Winflows",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					DialogResult = DialogResult.None;
					textFeed.Focus();
					return;
				}


				// Set the Null values
				if(!txtRecycle1.Visible)
					txtRecycle1.Text = "0.00";
				// This has to run before the percent checks and before saving, because hidden
				// boxes may still hold values that LoadData read from the row.
				if(!txtRecycle22.Visible)
					txtRecycle22.Text = "0.00";
				if(!txtRecycle21.Visible)
					txtRecycle21.Text = "0.00";
				if(!txtRecycle33.Visible)
					txtRecycle33.Text = "0.00";
				if(!txtRecycle32.Visible)
					txtRecycle32.Text = "0.00";

				// By this point every hidden recycle box holds "0.00", so unused streams pass
				// these checks.
				if(radBtnSpecRecPercent.Checked)
				{
					if((Utilities.GetValue(txtRecycle1.Text) >100 ) || 
						(Utilities.GetValue(txtRecycle21.Text)>100 ) ||
						(Utilities.GetValue(txtRecycle22.Text)>100 ) ||
						(Utilities.GetValue(txtRecycle32.Text) >100 ) || 
						(Utilities.GetValue(txtRecycle33.Text) >100))
					{
                  if ( Globals.cmbLanguage == "English" )
                     MessageBox.Show("Recycle (%) must be in the range of 0 - 100.","Range Validation");
                  else
                     MessageBox.Show("回流比例（%）应在0-100","范围验证");
						DialogResult = DialogResult.None;
						return;
					}
					// A value of exactly 100 passes the greater-than-100 test above and is caught
					// here.
					if (txtRecycle1.Text != string.Empty && Convert.ToDouble(txtRecycle1.Text) >=100)
					{
                  if ( Globals.cmbLanguage == "English" )
                     MessageBox.Show("The total concentrate recycle from a pass should not exceed 100%. Please re-enter the recycle values.","Range Validation",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                  else
                     MessageBox.Show("浓水循环循环比例不能超过100%，请重新输入循环比例。","范围验证",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						txtRecycle1.Text = "";
						txtRecycle1.Focus();
						DialogResult = DialogResult.None;
						return;							
					}
					if(txtRecycle22.Text != string.Empty)
					{
						// Recycle back into the same pass is limited to 95 percent.
						if(Convert.ToDouble(txtRecycle22.Text) > 95)
						{
                     if ( Globals.cmbLanguage == "English" )
                        MessageBox.Show("Recycle within the same pass should not exceed 95%. Please re-enter the recycle values.","Range Validation",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                     else
                        MessageBox.Show("在同一级的循环比例不可超过95%，请重新输入循环比例。","范围验证",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
							txtRecycle22.Text = "";
							txtRecycle22.Focus();
							DialogResult = DialogResult.None;
							return;
						}
					}
					if (txtRecycle22.Text != string.Empty && txtRecycle21.Text != string.Empty)
					{
						// Recycle22 and Recycle21 both leave RO2, so their sum is capped at 100
						// percent. For example, 60 + 50 = 110 is rejected and Recycle22 is
						// cleared.
						if(Convert.ToDouble(txtRecycle22.Text)+Convert.ToDouble(txtRecycle21.Text) > 100)
						{
                     if ( Globals.cmbLanguage == "English" )
                        MessageBox.Show("The total Recycle should not exceed 100%. Please re enter the Recycle values","Range Validation",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                     else
                        MessageBox.Show("总循环比例不能超过100%，请重新输入循环比例。","范围验证",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
							txtRecycle22.Text = "";
							txtRecycle22.Focus();
							DialogResult = DialogResult.None;
							return;
						}
					}
					// The RO3 same-pass cap matches the RO2 one: 95 percent.
					if(txtRecycle33.Text != string.Empty)
					{
						if(Convert.ToDouble(txtRecycle33.Text) > 95)
						{
                     if ( Globals.cmbLanguage == "English" )
                        MessageBox.Show("Recycle within the same pass should not exceed 95%. Please re-enter the recycle values.","Range Validation",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                     else
                        MessageBox.Show("在同一级的循环比例不可超过95%，请重新输入循环比例。","范围验证",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
							txtRecycle33.Text = "";
							txtRecycle33.Focus();
							DialogResult = DialogResult.None;
							return;
						}
					}
					if (txtRecycle32.Text != string.Empty && txtRecycle33.Text != string.Empty)
					{
						// Recycle32 and Recycle33 both leave RO3, so their sum has the same 100
						// percent cap.
						if(Convert.ToDouble(txtRecycle32.Text)+Convert.ToDouble(txtRecycle33.Text) > 100)
						{
                     if ( Globals.cmbLanguage == "English" )
                        MessageBox.Show("The total Recycle should not exceed 100%. Please re enter the Recycle values","Range Validation",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                     else
                        MessageBox.Show("总循环比例不能超过100%，请重新输入循环比例。","范围验证",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
							txtRecycle33.Text = "";
							txtRecycle33.Focus();
							DialogResult = DialogResult.None;
							return;
						}
					}
				}
				else if(radBtnSpecRecFlowRate.Checked)
				{
					// Recoveries are converted to fractions here; for example, 75 becomes 0.75.
					double recovery1 = Convert.ToDouble(txtRecovery.Value)/100;
					double recovery2 = Convert.ToDouble(txtrecovery2ndPass.Value)/100;
					double recovery3 = Convert.ToDouble(txtRecovery3rdPass.Value)/100;
					double maxFlow = 0;
					double maxFlow1stRO = 0;
					double minFlow1stRO = 0;
					double maxFlow2ndRO = 0;
					double maxFlow3rdRO = 0;
					double maxFlow1stROfeed = 0;
					double maxFlow2ndROfeed = 0;
					double maxFlow3rdROfeed = 0;
					double maxFlow1stROdisch = 0;
					double totRecycle = 0;
					// Flow-rate recycle limits are only checked for two-pass and isThreePass
					// flowsheets. Other flowsheets, including isThreePassInter, go straight to
					// saving.
					if (FlowsheetData.isTwoPass)
					{
						if(WinflowsData.ROData.Rows.Count>1)
						{
							// The total recycle is SplitFlow from the second RO row, converted to
							// display units.
							DataRow dr = WinflowsData.ROData.Rows[1];
							if(dr!=null)
							{
								totRecycle = UnitHelper.ToExtFlow(Convert.ToDouble(dr["SplitFlow"]), UnitHelper.FlowUnit);
							}
						}
						// Only the two ref arguments come back from GetFlowRateDetails. The
						// recycle flows below are compared with those maximum pass feeds.
						Utilities.GetFlowRateDetails(radBtnSpecFeed.Checked,radBtnSpecProduct.Checked,radBtnSpecConcentrate.Checked,textFeed.Text,textProduct.Text,textConcentrate.Text,maxFlow,maxFlow1stRO,ref maxFlow1stROfeed,ref maxFlow2ndROfeed,totRecycle,recovery1,recovery2,recovery3,maxFlow1stROdisch);
						if(txtRecycle21.Text != string.Empty)
						{
							// Recycle21 flows from RO2 into the RO1 feed and may not exceed the
							// maximum RO1 feed. On failure MessageInfo shows the 100 percent
							// message and focuses txtRecycle22.
							if(Convert.ToDouble(txtRecycle21.Text) > maxFlow1stROfeed)
							{
								MessageInfo(txtRecycle22,100);
								DialogResult = DialogResult.None;
								return;
							}
						}
					}
					else if(FlowsheetData.isThreePass )
					{
						// totRecycle stays zero on this path.
						Utilities.GetFlowRateDetails(radBtnSpecFeed.Checked,radBtnSpecProduct.Checked,radBtnSpecConcentrate.Checked,textFeed.Text,textProduct.Text,textConcentrate.Text,maxFlow,maxFlow1stRO,ref maxFlow1stROfeed,ref maxFlow2ndROfeed,totRecycle,recovery1,recovery2,recovery3,maxFlow1stROdisch);
						if(txtRecycle21.Text != string.Empty)
						{
							if(Convert.ToDouble(txtRecycle21.Text) > maxFlow1stROfeed)
							{
								MessageInfo(txtRecycle22,100);
								DialogResult = DialogResult.None;
								return;
							}
						}
						if(txtRecycle32.Text != string.Empty)
						{
							// Recycle32 is compared with the maximum RO2 feed that
							// GetFlowRateDetails returned through its second ref argument.
							if(Convert.ToDouble(txtRecycle32.Text) > maxFlow2ndROfeed)
							{
								MessageInfo(txtRecycle32,100);
								DialogResult = DialogResult.None;
								return;
							}
						}
					}
				}
				// Set the Data for the Flow Specification Table
				if(WinflowsData.FlowSpecification.Rows.Count==0)
					WinflowsData.FlowSpecification.Rows.Add(new object[]{0,0,0,0,0,false,0,true,75,75,75,0,100,0,100});

				// Only row 0 is read or written. The default row added just above when the table
				// is empty guarantees it exists.
				DataRow drow = WinflowsData.FlowSpecification.Rows[0];
				// Flows are stored in internal units, and LoadData converts them back with
				// ToExtFlow.
				drow["Product"] = UnitHelper.ToIntFlow(Utilities.GetValue(textProduct.Text),UnitHelper.FlowUnit);
				drow["Feed"] = UnitHelper.ToIntFlow(Utilities.GetValue(textFeed.Text),UnitHelper.FlowUnit);
				drow["Concentrate"] = UnitHelper.ToIntFlow(Utilities.GetValue(textConcentrate.Text),UnitHelper.FlowUnit);
				// Flow Spec encoding, also read by LoadData: 0 means product specified, 1 means
				// feed, 2 means concentrate.
				drow["Flow Spec"]=radBtnSpecProduct.Checked? 0 : radBtnSpecFeed.Checked ? 1:2;
				double rec1 = 0;
				double rec2 = 0;
				double rec3 = 0;
				// The three recovery Values are passed as strings formatted with the current
				// culture, and the stored recoveries come back through the ref arguments.
				Utilities.GetAllRecovery(ref rec1,ref rec2,ref rec3,txtRecovery.Value.ToString(),
					txtrecovery2ndPass.Value.ToString(),txtRecovery3rdPass.Value.ToString());
				drow["Recovery1"]= rec1;
				drow["Recovery2"]= rec2;
				drow["Recovery3"]= rec3;
				drow["isRecyclePercent"] = radBtnSpecRecPercent.Checked ? true : false;
				if(!radBtnSpecRecPercent.Checked)
				{
					// LoadData uses the same column mapping: Recycle is txtRecycle1, Recycle2 is
					// txtRecycle22, Recycle3 is txtRecycle21, Recycle4 is txtRecycle33 and
					// Recycle5 is txtRecycle32. Flow values are stored in internal units;
					// percentages are stored as entered.
					drow["Recycle"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtRecycle1.Text),UnitHelper.FlowUnit);
					drow["Recycle2"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtRecycle22.Text),UnitHelper.FlowUnit);
					drow["Recycle3"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtRecycle21.Text),UnitHelper.FlowUnit);
					drow["Recycle4"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtRecycle33.Text),UnitHelper.FlowUnit);
					drow["Recycle5"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtRecycle32.Text),UnitHelper.FlowUnit);
				}
				else
				{
					// In percent mode the texts are stored unconverted. An empty box, which the
					// checks above can leave behind, is read by Utilities.GetValue.
					drow["Recycle"] = Utilities.GetValue(txtRecycle1.Text);
					drow["Recycle2"] = Utilities.GetValue(txtRecycle22.Text);
					drow["Recycle3"] = Utilities.GetValue(txtRecycle21.Text);
					drow["Recycle4"] = Utilities.GetValue(txtRecycle33.Text);
					drow["Recycle5"] = Utilities.GetValue(txtRecycle32.Text);
				}
				// The bypass column holds either an internal-unit flow or a whole-number percent.
				// Only isByPassPercent tells them apart, and LoadData reads it back the same way.
				drow["bypass"] = radBtnSpecBypassFlowRate.Checked ? UnitHelper.ToIntFlow(Utilities.GetValue(textBypassFlowRate.Text),UnitHelper.FlowUnit) : Convert.ToInt32(textBypassPercent.Value);
				// DataColumnCollection finds a name regardless of case when there is no exact
				// match. So bypass, byPass and ByPass reach the same column, as do isByPassPercent
				// and isbyPassPercent.
				drow["isByPassPercent"] = radBtnSpecBypassPercent.Checked ? true : false;

				// True when the stored bypass is above zero, whether it is a flow or a percent.
				FlowsheetData.isFeedByPass = Utilities.GetValue(drow["byPass"]) >0;
				// isFlowRatesOK is only ever set to true here; this form never clears it.
				if(Utilities.GetValue(textFeed.Text)>0||Utilities.GetValue(textProduct.Text)>0 || Utilities.GetValue(textConcentrate.Text)>0)
					FlowsheetData.isFlowRatesOK = true;

				// DataTable.Copy takes structure and data, so later edits to FlowSpecification do
				// not change this snapshot.
				Globals.TempFlowSpec = WinflowsData.FlowSpecification.Copy();
				// ValidateFlowRates runs after the row and TempFlowSpec have already been written.
				// It can only keep the dialog open by setting DialogResult to None; the new values
				// stay in FlowSpecification either way.
				ValidateFlowRates();

			}
			catch(Exception ex)
			{
				// The row may already be partly written when the exception occurs, and it is not
				// rolled back.
				DialogResult = DialogResult.None;
				MessageBox.Show(ex.Message,"Winflows",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Checks recovery ranges by flowsheet type. Each failed check shows an English message and
		/// sets DialogResult to None, but checking continues, so several messages can appear one
		/// after another. Which limits are strict and which only warn depends on which recycle
		/// streams are above zero.
		/// </summary>
		private void ValidateFlowRates()
		{
			if (FlowsheetData.isSingleStage)
			{
				if (txtRecovery.Value <= 0)
				{
					MessageBox.Show("The Recovery for RO1 must be greater than zero");
					DialogResult = DialogResult.None;
				}
				if (txtRecovery.Value >= 100)
				{
					MessageBox.Show("The Recovery for RO1 must be less than 100 percent");
					DialogResult = DialogResult.None;

				}
				// Focus moves to the first recovery box whether or not a check failed.
				txtRecovery.Focus();
			}
			if (FlowsheetData.isTwoStage)
			{
				if (txtRecovery.Value <= 0)
				{
					MessageBox.Show("The Recovery for RO1 must be greater than zero");
					DialogResult = DialogResult.None;
				}
				if (txtRecovery.Value >= 100)
				{
					MessageBox.Show("The Recovery for RO1 must be less than 100 percent");
					DialogResult = DialogResult.None;

				}
				if ((txtrecovery2ndPass.Value) <= 0)
				{
					MessageBox.Show("The Recovery for RO2 must be greater than zero");
					DialogResult = DialogResult.None;
				}
				if (txtrecovery2ndPass.Value >= 100)
				{
					MessageBox.Show("The Recovery for RO2 must be less than 100 percent");
					DialogResult = DialogResult.None;
				}
				txtRecovery.Focus();
			}
			if (FlowsheetData.isTwoPass)
			{
				if (Convert.ToDouble(txtRecycle1.Text) == 0 && Convert.ToDouble(txtRecycle22.Text) == 0 && Convert.ToDouble(txtRecycle21.Text)==0)
				{
					if (txtRecovery.Value <= 0)
					{
						MessageBox.Show("The Recovery for RO1 must be greater than zero");
						DialogResult = DialogResult.None;
					}
					if (txtRecovery.Value >= 100)
					{
						MessageBox.Show("The Recovery for RO1 must be less than 100 percent");
						DialogResult = DialogResult.None;

					}
					if ((txtrecovery2ndPass.Value) <= 0)
					{
						MessageBox.Show("The Recovery for RO2 must be greater than zero");
						DialogResult = DialogResult.None;
					}
					if (txtrecovery2ndPass.Value >= 100)
					{
						MessageBox.Show("The Recovery for RO2 must be less than 100 percent");
						DialogResult = DialogResult.None;
					}
					txtRecovery.Focus();

				}
				// For example, Recycle1 of 10 with Recycle22 and Recycle21 both 0 lands here, so
				// an RO1 recovery of 100 is rejected.
				if ((Convert.ToDouble(txtRecycle1.Text) > 0 || Convert.ToDouble(txtRecycle22.Text) > 0) && Convert.ToDouble(txtRecycle21.Text)==0)
				{
					if (txtRecovery.Value <= 0)
					{
						MessageBox.Show("The Recovery for RO1 must be greater than zero");
						DialogResult = DialogResult.None;
					}
					if (txtRecovery.Value >= 100)
					{
						MessageBox.Show("The Recovery for RO1 must be less than 100 percent");
						DialogResult = DialogResult.None;

					}
					if ((txtrecovery2ndPass.Value) <= 0)
					{
						MessageBox.Show("The Recovery for RO2 must be greater than zero");
						DialogResult = DialogResult.None;
					}
					if (txtrecovery2ndPass.Value >= 100)
					{
						MessageBox.Show("The Recovery for RO2 must be less than 100 percent");
						DialogResult = DialogResult.None;
					}
					txtRecovery.Focus();
				}

				// With RO2-to-RO1 recycle, an RO1 recovery of 100 or more only warns and leaves
				// DialogResult as it is.
				if (Convert.ToDouble(txtRecycle21.Text) > 0)
				{
					if ((txtrecovery2ndPass.Value) <= 0)
					{
						MessageBox.Show("The Recovery for RO2 must be greater than zero");
						DialogResult = DialogResult.None;
					}
					if (txtrecovery2ndPass.Value >= 100)
					{
						MessageBox.Show("The Recovery for RO2 must be less than 100 percent");
						DialogResult = DialogResult.None;
					}
					if (txtRecovery.Value <= 0)
					{
						MessageBox.Show("The Recovery for RO1 must be greater than zero");
						DialogResult = DialogResult.None;
					}
					if (txtRecovery.Value >= 100)
						MessageBox.Show("There could be a problem with 100 percent or higher Recovery RO1");

					txtRecovery.Focus();

				}
			}
			if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
			{
				// flag keeps the RO3 "less than 100 percent" message from showing twice when both
				// recycle blocks below run. For example, RO3 recovery 100 with Recycle21 and
				// Recycle32 both above zero gives one message, not two.
				bool flag = true;
				// With no recycle at all, all three recoveries must lie strictly between 0 and
				// 100.
				if (Convert.ToDouble(txtRecycle1.Text) == 0 && Convert.ToDouble(txtRecycle22.Text) == 0 && Convert.ToDouble(txtRecycle21.Text)==0 && Convert.ToDouble(txtRecycle33.Text)==0 && Convert.ToDouble(txtRecycle32.Text)==0)
				{
					if (txtRecovery.Value <= 0)
					{
						MessageBox.Show("The Recovery for RO1 must be greater than zero");
						DialogResult = DialogResult.None;
					}
					if (txtRecovery.Value >= 100)
					{
						MessageBox.Show("The Recovery for RO1 must be less than 100 percent");
						DialogResult = DialogResult.None;

					}
					if ((txtrecovery2ndPass.Value) <= 0)
					{
						MessageBox.Show("The Recovery for RO2 must be greater than zero");
						DialogResult = DialogResult.None;
					}
					if (txtrecovery2ndPass.Value >= 100)
					{
						MessageBox.Show("The Recovery for RO2 must be less than 100 percent");
						DialogResult = DialogResult.None;
					}
					if ((txtRecovery3rdPass.Value) <= 0)
					{
						MessageBox.Show("The Recovery for RO3 must be greater than zero");
						DialogResult = DialogResult.None;
					}
					if (txtRecovery3rdPass.Value >= 100)
					{
						MessageBox.Show("The Recovery for RO3 must be less than 100 percent");
						DialogResult = DialogResult.None;
					}
					txtRecovery.Focus();

				}
				// Recycle into RO1 from RO2, or within RO3, makes an RO1 recovery of 100 or more a
				// warning only. When RO3-to-RO2 recycle is also present, the RO2 checks are left
				// to the block below, where 100 or more only warns.
				if (Convert.ToDouble(txtRecycle21.Text) > 0 || Convert.ToDouble(txtRecycle33.Text) > 0)
				{
					if (Convert.ToDouble(txtRecycle32.Text) > 0)
					{}
					else
					{
						if ((txtrecovery2ndPass.Value) <= 0)
						{
							MessageBox.Show("The Recovery for RO2 must be greater than zero");
							DialogResult = DialogResult.None;
						}
						if (txtrecovery2ndPass.Value >= 100)
						{
							MessageBox.Show("The Recovery for RO2 must be less than 100 percent");
							DialogResult = DialogResult.None;
						}
					}
					if ((txtRecovery3rdPass.Value) <= 0)
					{
						MessageBox.Show("The Recovery for RO3 must be greater than zero");
						DialogResult = DialogResult.None;
					}
					if (txtRecovery3rdPass.Value >= 100 && flag==true)
					{
						flag = false;
						MessageBox.Show("The Recovery for RO3 must be less than 100 percent");
						DialogResult = DialogResult.None;
					}
					if (txtRecovery.Value <= 0)
					{
						MessageBox.Show("The Recovery for RO1 must be greater than zero");
						DialogResult = DialogResult.None;
					}
					if (txtRecovery.Value >= 100)
						MessageBox.Show("There could be a problem with 100 percent or higher Recovery RO1");

					txtRecovery.Focus();

				}
				// RO3 recycle into the RO2 feed makes an RO2 recovery of 100 or more a warning
				// only. The RO1 range is checked here only when neither Recycle21 nor Recycle33 is
				// above zero, because the block above covers RO1 otherwise.
				if (Convert.ToDouble(txtRecycle32.Text) > 0)
				{
					// For example, Recycle32 of 20 with Recycle21 and Recycle33 both 0 makes RO1
					// strict and RO2 a warning only.
					if (Convert.ToDouble(txtRecycle21.Text) > 0 || Convert.ToDouble(txtRecycle33.Text) > 0)
					{}
					else
					{
						if (txtRecovery.Value <= 0)
						{
							MessageBox.Show("The Recovery for RO1 must be greater than zero");
							DialogResult = DialogResult.None;
						}
						if (txtRecovery.Value >= 100)
						{
							MessageBox.Show("The Recovery for RO1 must be less than 100 percent");
							DialogResult = DialogResult.None;
						}
					}
					if ((txtRecovery3rdPass.Value) <= 0)
					{
						MessageBox.Show("The Recovery for RO3 must be greater than zero");
						DialogResult = DialogResult.None;
					}
					if (txtRecovery3rdPass.Value >= 100 && flag == true)
					{
						MessageBox.Show("The Recovery for RO3 must be less than 100 percent");
						DialogResult = DialogResult.None;
					}
					if ((txtrecovery2ndPass.Value) <= 0)
					{
						MessageBox.Show("The Recovery for RO2 must be greater than zero");
						DialogResult = DialogResult.None;
					}
					if (txtrecovery2ndPass.Value >= 100)
						MessageBox.Show("There could be a problem with 100 percent or higher Recovery RO2");

					txtRecovery.Focus();

				}
				flag = true;
			}
		}
		/// <summary>
		/// Only 100 and 95 select a message; any other value shows nothing.
		/// </summary>
		private void MessageInfo(TextBox txtBox,double ExceedRange )
		{
			// Callers in this file pass only 100 or 95.
			if(ExceedRange==100)
			{
              if ( Globals.cmbLanguage == "English" )
                  MessageBox.Show("The total concentrate recycle from a pass should not exceed 100%. Please re-enter the recycle values.","Range Validation",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
              else
                 MessageBox.Show("浓水循环循环比例不能超过100%，请重新输入循环比例。","范围验证",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				txtBox.Focus();
			}
			else if(ExceedRange==95)
			{
               if ( Globals.cmbLanguage == "English" )
                 MessageBox.Show("Recycle within the same pass should not exceed 95%. Please re-enter the recycle values.","Range Validation",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
               else
                  MessageBox.Show("在同一级的循环比例不可超过95%，请重新输入循环比例。","范围验证",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
              txtBox.Focus();
			}
		}

      /// <summary>
      /// Lets through digits, backspace (char 8) and the decimal separator from
      /// Globals.DecimalChar. A second separator in the same box is blocked.
      /// </summary>
      private void textProduct_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
      {
         // Blocked keys include the minus sign, so a negative value cannot be typed. Char.IsNumber
         // also accepts other Unicode numeric characters, such as superscript digits.
         if (!Char.IsNumber(e.KeyChar) & e.KeyChar != (Char)8 & e.KeyChar != Globals.DecimalChar.ToCharArray()[0])
            e.Handled = true;
         // Globals.DecimalChar is a string, and only its first character is compared with the
         // pressed key.
         if ((sender as TextBox).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
            e.Handled = true;
      }

      private void txtRecovery_Validating(object sender, System.ComponentModel.CancelEventArgs e)
      {
         
      }
          
      /// <summary>
      /// A disabled bypass percent reads 0.
      /// </summary>
      private void textBypassPercent_EnabledChanged(object sender, System.EventArgs e)
      {
         // The cast uses as, and only textBypassPercent is wired to this handler.
         if(!(sender as NumericUpDown).Enabled)
            (sender as NumericUpDown).Value = 0;
         else
            (sender as NumericUpDown).Select();
      }

      /// <summary>
      /// Shared by the product, concentrate and bypass flow boxes. The entry is converted to
      /// internal units and rounded to 4 places before the range test, so an excess beyond the
      /// fourth decimal still passes. An out-of-range value resets the box to "0.00" and keeps the
      /// focus there. The message shows the upper bound in display units, rounded to a whole
      /// number.
      /// </summary>
      private void textProduct_Leave(object sender, System.EventArgs e)
      {
		double minFlow = 0 ;
		double maxFlow = 6.3089 ;
		string unit = UnitHelper.GetUnitName(3,UnitHelper.FlowUnit) ;
		  // Utilities.GetValue parses the text and ToIntFlow turns display units into internal
		  // units, so the fixed bounds below are internal-unit values.
		  double value = Math.Round(UnitHelper.ToIntFlow(Utilities.GetValue((sender as TextBox).Text),UnitHelper.FlowUnit),4) ;
          // For example, a value that converts to 6.30894 rounds to 6.3089 and passes, while
          // 6.30896 rounds to 6.3090 and fails.
          if(value<minFlow || value>maxFlow)
          {
			  // The control's Name property, not the field it is stored in, chooses the message.
			  if((sender as TextBox).Name == "textProduct")
			  {
				 if ( Globals.cmbLanguage == "English" )
					MessageBox.Show("Product Flow must be in the range " + UnitHelper.ToExtFlow(minFlow,UnitHelper.FlowUnit).ToString() + unit + " - " + Math.Round(UnitHelper.ToExtFlow(maxFlow,UnitHelper.FlowUnit),0).ToString() + unit + "." ,"Range Validation");
				 else
					MessageBox.Show("产品流量须在范围内 " + UnitHelper.ToExtFlow(minFlow,UnitHelper.FlowUnit).ToString() + unit + " - " + Math.Round(UnitHelper.ToExtFlow(maxFlow,UnitHelper.FlowUnit),0).ToString() + unit + "." ,"范围验证");
			  }
			  else if((sender as TextBox).Name == "textConcentrate")
			  {
                if ( Globals.cmbLanguage == "English" )
                  MessageBox.Show("Concentrate Flow must be in the range " + UnitHelper.ToExtFlow(minFlow,UnitHelper.FlowUnit).ToString() + unit + " - " + Math.Round(UnitHelper.ToExtFlow(maxFlow,UnitHelper.FlowUnit),0).ToString() + unit + "." ,"Range Validation");
                else
                  MessageBox.Show("浓缩流必须在范围 " + UnitHelper.ToExtFlow(minFlow,UnitHelper.FlowUnit).ToString() + unit + " - " + Math.Round(UnitHelper.ToExtFlow(maxFlow,UnitHelper.FlowUnit),0).ToString() + unit + "." ,"范围验证");

			  }
			  else
			  {
                // Any sender other than product or concentrate is the bypass flow box.
                if ( Globals.cmbLanguage == "English" )
                  MessageBox.Show("Feed Bypass Flow must be in the range " + UnitHelper.ToExtFlow(minFlow,UnitHelper.FlowUnit).ToString() + unit + " - " + Math.Round(UnitHelper.ToExtFlow(maxFlow,UnitHelper.FlowUnit),0).ToString() + unit + "." ,"Range Validation");
                else
                  MessageBox.Show("饲料绕道流必须在范围 " + UnitHelper.ToExtFlow(minFlow,UnitHelper.FlowUnit).ToString() + unit + " - " + Math.Round(UnitHelper.ToExtFlow(maxFlow,UnitHelper.FlowUnit),0).ToString() + unit + "." ,"范围验证");
			  }
				(sender as TextBox).Text = "0.00";
				(sender as TextBox).Focus();
          }
      }

      /// <summary>
      /// Works like textProduct_Leave, but with its own upper bound and rounding to 5 places.
      /// </summary>
      private void textFeed_Leave(object sender, System.EventArgs e)
      {
		double minFlow = 0;
		double maxFlow = 12.61787;
		string unit = UnitHelper.GetUnitName(3,UnitHelper.FlowUnit) ;

		  // Reads textFeed directly instead of sender, and textFeed is the only control wired to
		  // this handler.
		  double value = Math.Round(UnitHelper.ToIntFlow(Utilities.GetValue(textFeed.Text),UnitHelper.FlowUnit),5) ;
		  // For example, a value that converts to 12.617874 rounds to 12.61787 and passes.
		  if(value<minFlow || value>maxFlow)
		  {
            if ( Globals.cmbLanguage == "English" )
               MessageBox.Show("Feed Flow must be in the range " + UnitHelper.ToExtFlow(minFlow,UnitHelper.FlowUnit).ToString() + unit + " - " + Math.Round(UnitHelper.ToExtFlow(maxFlow,UnitHelper.FlowUnit),0).ToString() + unit + "." ,"Range Validation");
            else
               MessageBox.Show("进料旁路流量须在范围内 " + UnitHelper.ToExtFlow(minFlow,UnitHelper.FlowUnit).ToString() + unit + " - " + Math.Round(UnitHelper.ToExtFlow(maxFlow,UnitHelper.FlowUnit),0).ToString() + unit + "." ,"范围验证");
			  textFeed.Text = "0.00";
			  textFeed.Focus();
		  }
      }

      /// <summary>
      /// Shared by all five recycle boxes. In flow mode the bound is the same as for product flow;
      /// in percent mode values outside 0 to 100 are cleared. The per-pass messages further down
      /// only warn and leave the text in place, and btnOK repeats these checks before saving.
      /// </summary>
      private void txtRecycle1_Leave(object sender, System.EventArgs e)
      {
         if(radBtnSpecRecFlowRate.Checked)
         {
			double minFlow = 0 ;
				double maxFlow = 6.3089 ;
				string unit = UnitHelper.GetUnitName(3,UnitHelper.FlowUnit) ;

				// In flow mode all five boxes are tested against this one bound, whichever stream
				// they carry.
				double value = Math.Round(UnitHelper.ToIntFlow(Utilities.GetValue((sender as TextBox).Text),UnitHelper.FlowUnit),4) ;
				if(value<minFlow || value>maxFlow)
				{
                  if ( Globals.cmbLanguage == "English" )
                     MessageBox.Show("Recycle Flow must be in the range " + UnitHelper.ToExtFlow(minFlow,UnitHelper.FlowUnit).ToString() + unit + " - " + Math.Round(UnitHelper.ToExtFlow(maxFlow,UnitHelper.FlowUnit),0).ToString() + unit + "." ,"Range Validation");
                  else
                     MessageBox.Show("Recycle Flow must be in the range " + UnitHelper.ToExtFlow(minFlow,UnitHelper.FlowUnit).ToString() + unit + " - " + Math.Round(UnitHelper.ToExtFlow(maxFlow,UnitHelper.FlowUnit),0).ToString() + unit + "." ,"范围验证");
				   (sender as TextBox).Text = "0.00";
				(sender as TextBox).Focus();
		 }
         }
         else if(radBtnSpecRecPercent.Checked)
         {
            // An out-of-range percentage clears the box, and the pass checks below then skip it
            // because they test for empty text first.
            if(Utilities.GetValue((sender as TextBox).Text) < 0 || Utilities.GetValue((sender as TextBox).Text) > 100)
            {
               if ( Globals.cmbLanguage == "English" )
                  MessageBox.Show("Recycle Flow value(%) must be in the range of 0 - 100","Range Validation",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
               else
                  MessageBox.Show("循环流量值 (%) 须在 0 - 100 的范围内","范围验证",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

               (sender as TextBox).Text = "";
               (sender as TextBox).Focus();
            }
			// The designer Name of the sender decides which pass is checked.
			if((sender as TextBox).Name.ToUpper() == "txtRecycle1".ToUpper())
			{
				if(txtRecycle1.Text != string.Empty)
				{
					if(Convert.ToDouble(txtRecycle1.Text) > 95)
					{
						MessageInfo(txtRecycle1,95);
						return;						
					}
				}
				if(txtRecycle1.Text != string.Empty && Convert.ToDouble(txtRecycle1.Text) >= 100)
				{
					MessageInfo(txtRecycle1,100);
				}					
			}
			else if((sender as TextBox).Name.ToUpper() == "txtRecycle22".ToUpper() || (sender as TextBox).Name.ToUpper() == "txtRecycle21".ToUpper())
			{
				if(txtRecycle22.Text != string.Empty)
				{
					if(Convert.ToDouble(txtRecycle22.Text) > 95)
					{
						MessageInfo(txtRecycle22,95);
						return;
					}
				}
				if(txtRecycle22.Text != string.Empty && txtRecycle21.Text != string.Empty)
				{
					// For example, 30 in txtRecycle22 and 75 in txtRecycle21 sum to 105, which
					// shows the 100 message and focuses txtRecycle22 without clearing it.
					if(Convert.ToDouble(txtRecycle22.Text)+Convert.ToDouble(txtRecycle21.Text) > 100)
					{
						MessageInfo(txtRecycle22,100);					
					}					
				}
			}
			else if((sender as TextBox).Name.ToUpper() == "txtRecycle33".ToUpper() || (sender as TextBox).Name.ToUpper() == "txtRecycle32".ToUpper())
			{
				// The RO3 pair follows the same rules as the RO2 pair, with txtRecycle33 as the
				// same-pass stream.
				if(txtRecycle33.Text != string.Empty)
				{
					if(Convert.ToDouble(txtRecycle33.Text) > 95)
					{
						MessageInfo(txtRecycle33,95);
						return;
					}
				}
				if(txtRecycle32.Text != string.Empty && txtRecycle33.Text != string.Empty)
				{
					if(Convert.ToDouble(txtRecycle32.Text)+Convert.ToDouble(txtRecycle33.Text) > 100)
					{
						MessageInfo(txtRecycle32,100);					
					}					
				}
			}
         }   

      }

      private void textBypassPercent_Leave(object sender, System.EventArgs e)
      {
         // Only the upper limit is tested here, and the control's Minimum limits the lower end.
         if(textBypassPercent.Value > 100)
         {
			 if ( Globals.cmbLanguage == "English" )
               MessageBox.Show("Feed bypass cannot be greater than 100% of raw feed.","Winflows",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
            else
               MessageBox.Show("进料旁路不能大于原始进料的100％。","Winflows",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

			// An entry over 100 is reset to 0 rather than clamped.
			textBypassPercent.Value = 0;
         }
      }

      /// <summary>
      /// TextChanged fires on every keystroke and on every programmatic text change, including
      /// those in SetForm and LoadData. Only isThreePass adjusts the limits here.
      /// </summary>
      private void txtRecycle32_TextChanged(object sender, System.EventArgs e)
      {
		// A partly typed entry, such as a lone separator, is skipped until it is a number.
		if(!RecyclesAreNumbers())
			return;
		// Only isThreePass reaches these rules, so isThreePassInter never changes recovery limits
		// here.
		if(FlowsheetData.isThreePass)
		{
			if(txtRecycle21.Text != string.Empty && txtRecycle22.Text != string.Empty && 
				txtRecycle33.Text != string.Empty && txtRecycle32.Text != string.Empty && 
				txtRecycle1.Text != string.Empty && (Convert.ToDouble(txtRecycle1.Text) == 0 
				&& Convert.ToDouble(txtRecycle22.Text) == 0 && Convert.ToDouble(txtRecycle21.Text)==0 
				&& Convert.ToDouble(txtRecycle33.Text)==0 && Convert.ToDouble(txtRecycle32.Text)==0))
			{
				// When all five recycle values are zero, the recovery limits fall back to 100.
				// Lowering Maximum below the current Value makes NumericUpDown clamp the Value, so
				// a recovery of 150 becomes 100.
				txtRecovery.Maximum = txtrecovery2ndPass.Maximum = txtRecovery3rdPass.Maximum = 100;
			}
			// In Chinese mode FlowRates_Load replaces label17.Text with a resource string, so
			// neither comparison below matches unless that string is identical.
			if(label17.Text == "RO3 to RO2Feed")
			{
				if(txtRecycle32.Text!= string.Empty && Convert.ToDouble(txtRecycle32.Text) > 0)
				{
					// With recycle from RO3 into the RO2 feed, an RO2 recovery of 100 or more only
					// draws a warning in ValidateFlowRates. The upper limit is raised to 1000 so
					// such a value can be entered.
					txtrecovery2ndPass.Maximum = 1000;
				}
			}
			else if(label17.Text == "RO3 to RO1Feed")
			{
				if(txtRecycle32.Text!= string.Empty && Convert.ToDouble(txtRecycle32.Text) > 0)
				{
					// Setting Recycle32 back to zero does not lower either raised limit unless all
					// five boxes then read zero.
					txtRecovery.Maximum = 1000;
				}
			}
		}
      }

      /// <summary>
      /// True when every recycle box is empty or converts as Convert.ToDouble would.
      /// </summary>
      private bool RecyclesAreNumbers()
      {
         double value;
         // For example, with a period as the separator, "1." parses and "." does not, so a lone
         // separator stops the handlers until more is typed.
         foreach (TextBox box in new TextBox[] { txtRecycle1, txtRecycle22, txtRecycle21, txtRecycle33, txtRecycle32 })
            if (box.Text != string.Empty && !double.TryParse(box.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value))
               return false;
         return true;
      }

      private void txtRecycle21_TextChanged(object sender, System.EventArgs e)
      {
		// A partly typed entry, such as a lone separator, is skipped until it is a number.
		if(!RecyclesAreNumbers())
			return;
		// The all-zero test needs every box non-empty, so while any box is empty, only the
		// branches on txtRecycle21 can change the limit.
		if(FlowsheetData.isThreePass)
		{
			if(txtRecycle21.Text != string.Empty && txtRecycle22.Text != string.Empty && 
				txtRecycle33.Text != string.Empty && txtRecycle32.Text != string.Empty && 
				txtRecycle1.Text != string.Empty && (Convert.ToDouble(txtRecycle1.Text) == 0 
				&& Convert.ToDouble(txtRecycle22.Text) == 0 && Convert.ToDouble(txtRecycle21.Text)==0 
				&& Convert.ToDouble(txtRecycle33.Text)==0 && Convert.ToDouble(txtRecycle32.Text)==0))
			{
				// All five recycle values are zero, so the limits return to 100 and any recovery
				// above 100 is clamped.
				txtRecovery.Maximum = txtrecovery2ndPass.Maximum = txtRecovery3rdPass.Maximum = 100;
			}
			else if(txtRecycle21.Text != string.Empty && Convert.ToDouble(txtRecycle21.Text) > 0 )
			{
				// With recycle from RO2 into the RO1 feed, an RO1 recovery of 100 or more only
				// draws a warning, so the limit is raised. Setting the recycle back to zero drops
				// the limit to 100 again.
				txtRecovery.Maximum = 1000;
			}
			else if(txtRecycle21.Text != string.Empty && Convert.ToDouble(txtRecycle21.Text) == 0 )
				txtRecovery.Maximum = 100;
		}


		// Two-pass follows the same rules as three-pass. Its RO3 boxes are hidden, and SetForm and
		// btnOK leave them at 0.00, so in practice the all-zero test turns on the three visible
		// boxes.
		if(FlowsheetData.isTwoPass )
		{
			if(txtRecycle21.Text != string.Empty && txtRecycle22.Text != string.Empty && 
				txtRecycle33.Text != string.Empty && txtRecycle32.Text != string.Empty && 
				txtRecycle1.Text != string.Empty && (Convert.ToDouble(txtRecycle1.Text) == 0 
				&& Convert.ToDouble(txtRecycle22.Text) == 0 && Convert.ToDouble(txtRecycle21.Text)==0 
				&& Convert.ToDouble(txtRecycle33.Text)==0 && Convert.ToDouble(txtRecycle32.Text)==0))
			{
				txtRecovery.Maximum = txtrecovery2ndPass.Maximum = txtRecovery3rdPass.Maximum = 100;
			}
			else if(txtRecycle21.Text != string.Empty && Convert.ToDouble(txtRecycle21.Text) > 0 )
			{
				txtRecovery.Maximum = 1000;
			}
			else if(txtRecycle21.Text != string.Empty && Convert.ToDouble(txtRecycle21.Text) == 0 )
				txtRecovery.Maximum = 100;
		}
      }
      private void textBypassPercent_ValueChanged(object sender, System.EventArgs e)
      {
      
      }

      private void txtRecycle33_TextChanged(object sender, System.EventArgs e)
      {
		// A partly typed entry, such as a lone separator, is skipped until it is a number.
		if(!RecyclesAreNumbers())
			return;
		  // Only isThreePass reaches these rules.
		  if(FlowsheetData.isThreePass)
		  {
			  if(txtRecycle21.Text != string.Empty && txtRecycle22.Text != string.Empty && 
				  txtRecycle33.Text != string.Empty && txtRecycle32.Text != string.Empty && 
				  txtRecycle1.Text != string.Empty && (Convert.ToDouble(txtRecycle1.Text) == 0 
				  && Convert.ToDouble(txtRecycle22.Text) == 0 && Convert.ToDouble(txtRecycle21.Text)==0 
				  && Convert.ToDouble(txtRecycle33.Text)==0 && Convert.ToDouble(txtRecycle32.Text)==0))
			  {
				  txtRecovery.Maximum = txtrecovery2ndPass.Maximum = txtRecovery3rdPass.Maximum = 100;
			  }
			  else if (txtRecycle21.Text != string.Empty && txtRecycle33.Text != string.Empty && 
				  Convert.ToDouble(txtRecycle21.Text)>0 && Convert.ToDouble(txtRecycle33.Text)>0)
			  {
				  // The RO1 limit is raised only when RO2-to-RO1 recycle and RO3 same-pass recycle
				  // are both above zero. Any other mix leaves the limits as they were.
				  txtRecovery.Maximum = 1000;
			  }

		  }

      }

   }
}
