/*
 * Gathers what the automatic array design needs (RO recovery, one flow given as either permeate or
 * feed, and a feed pH choice) and passes it to ExpertHelper.ExpertAsst. On load the form fills its
 * controls from the first FlowSpecification row and the Dosing row keyed 1, adding a default flow
 * row when the table is empty. When Next is clicked, SaveData validates the controls, writes them
 * back to those rows in internal flow units and sets the m_ fields, which btnNext_Click then hands
 * to the design call. Leave handlers range-check the two flow boxes, and Paint draws a gradient
 * background.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
	public class ExpertDesign :System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grpRecovery;
		private System.Windows.Forms.GroupBox grpFlow;
		private System.Windows.Forms.GroupBox grpDosing;
		private System.Windows.Forms.RadioButton optRORecovery;
		private System.Windows.Forms.RadioButton optFeedFlow;
		private System.Windows.Forms.RadioButton optPermFlow;
		private System.Windows.Forms.RadioButton optNoPH;
		private System.Windows.Forms.RadioButton optPHAuto;
		private System.Windows.Forms.RadioButton optPHInput;
		private System.Windows.Forms.NumericUpDown nudRecovery;
		private System.Windows.Forms.TextBox txtFeedFlow;
		private System.Windows.Forms.TextBox txtPermFlow;
		private System.Windows.Forms.NumericUpDown nudPH;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnNext;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
	    /// <summary>
	    /// True only when the automatic pH option is chosen; SaveData sets it and btnNext_Click
	    /// passes it on.
	    /// </summary>
	    private bool m_SetPH = false;
		/// <summary>
		/// The target pH from nudPH, or -1 when no pH is specified.
		/// </summary>
		private float m_PH = -1f;
		/// <summary>
		/// 0 when the permeate flow was given, 1 when the feed flow was given, matching the "Flow
		/// Spec" column written by SaveData.
		/// </summary>
		private short m_FlowSpec = 0;
		/// <summary>
		/// The entered flow after conversion to internal units by UnitHelper.ToIntFlow.
		/// </summary>
		private float m_Flow = 0f;

		public ExpertDesign()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void ExpertDesign_Load(object sender, System.EventArgs e)
		{
			float Rec = 0f, Flow = 0f;
			int FlowSpec = 0, Chem = 0;

			// Appends the current flow unit to both flow captions. The Chinese branch below
			// replaces these captions entirely.
			optFeedFlow.Text += " (" + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit) + ")";
			optPermFlow.Text += " (" + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit) + ")";

			if (WinflowsData.FlowSpecification.Rows.Count == 0)
				WinflowsData.FlowSpecification.Rows.Add(new object[]{0, 0, 0, 0, 0,
					false, 0, true, 75, 75, 75, 0, 100, 0, 100});

			Rec = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
			// Assigning a NumericUpDown value outside Minimum..Maximum (5-80 here) throws, so a
			// stored recovery out of that range is shown as 50 instead.
			if (Rec < (float)nudRecovery.Minimum || Rec > (float)nudRecovery.Maximum) Rec = 50f;
			nudRecovery.Value = Convert.ToDecimal(Rec);

			FlowSpec = Convert.ToInt32(WinflowsData.FlowSpecification.Rows[0]["Flow Spec"]);
			// GetFlow gets the stored flow for this spec and recovery. A zero or negative result
			// falls back to the default flow before it is converted to the display unit.
			Flow = Utilities.GetFlow(FlowSpec, Rec);
			if (Flow <= 0) {
				Flow = Utilities.GetDefulatFlow();
			}
			Flow = Utilities.GetValue(UnitHelper.ToExtFlow(Flow, UnitHelper.FlowUnit));
			txtPermFlow.Text = Flow.ToString("0.00");

			// The feed box is derived from the displayed permeate flow and recovery rather than
			// read from the row.
			txtFeedFlow.Text = Convert.ToString(Utilities.GetFeedFlow(Flow, Rec));

			// Dosing row 1 decides the pH option: ChemicalID 0 means no pH control, and any other
			// value selects the specified-pH option with the stored target.
			if (WinflowsData.Dosing.Rows.Find(1) != null)
			{
				Chem = Convert.ToInt32(WinflowsData.Dosing.Rows.Find(1)["ChemicalID"]);
				if (Chem == 0)
					optNoPH.Checked = true;
				else
				{
					// Checking this raises optPHInput_CheckedChanged, which enables nudPH.
					optPHInput.Checked = true;
					// A pH outside nudPH's 3-8 (the dosing dialog takes 0-14) would throw, so it keeps
					// the default.
					float PH = Utilities.GetValue(WinflowsData.Dosing.Rows[0]["TargetPH"]);
					if (PH >= (float)nudPH.Minimum && PH <= (float)nudPH.Maximum)
						nudPH.Value = Convert.ToDecimal(PH);
				}
			}
		    if (Globals.cmbLanguage == "Chinese")
		    {
		        Utility.SettingCulture("AppUI.ChineseResx.ExpertDesign");
                this.Text = Utility.ControlValue("strAutoDesign");
                grpRecovery.Text = Utility.ControlValue("strROReco");
                this.optRORecovery.Text = Utility.ControlValue("strRORecoper");
                grpFlow.Text = Utility.ControlValue("strFlowspec");
                optPermFlow.Text = Utility.ControlValue("strROPer");
                optFeedFlow.Text = Utility.ControlValue("strROFeedFlow");
                grpDosing.Text = Utility.ControlValue("strDosingSpec");
                optPHInput.Text = Utility.ControlValue("strspecifyh2so4");
                optNoPH.Text = Utility.ControlValue("strNopH");
                label1.Text = Utility.ControlValue("strconcnote");
		        btnBack.Text = Utility.ControlValue("strback");
                btnNext.Text = Utility.ControlValue("strnext");
                btnExit.Text = Utility.ControlValue("btnExit");
		    }
		}

		private void optPHInput_CheckedChanged(object sender, System.EventArgs e)
		{
			// nudPH starts disabled in the designer and is editable only while the specified-pH
			// option is checked.
			nudPH.Enabled = optPHInput.Checked;
		}

		private void optPermFlow_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both flow radio buttons share this handler. Checking one unchecks the other, so it
			// runs once per button, and the sender's name picks which text box follows its own
			// button.
			if ((sender as RadioButton).Name == optPermFlow.Name)
				txtPermFlow.Enabled = optPermFlow.Checked;
			else
				txtFeedFlow.Enabled = optFeedFlow.Checked;
		}

		/// <summary>
		/// btnNext has DialogResult.OK, so the form closes after this handler unless DialogResult
		/// is reset to None.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			short NumPasses = 1;
			short ArrayType = 1;
			int ArrayID = 0;

			if (SaveData())
			{
                double PassRec = Convert.ToSingle(nudRecovery.Value);

				// Runs the design as one pass with array type 1. A return of 0 means no usable
				// layout; the dialog still closes with OK and isArrayOK records the outcome.
				ArrayID = ExpertHelper.ExpertAsst(ArrayType, PassRec,
					m_FlowSpec, m_Flow, m_SetPH, m_PH, 0, NumPasses);

				if (ArrayID == 0)
				{
					FlowsheetData.isArrayOK = false;
					if(Globals.cmbLanguage == "English")
					    MessageBox.Show("Sorry! The Design Expert did not find a usable Array layout, " + 
						    "you will have to do it yourself.", "Winflows Auto Design");
                    else if (Globals.cmbLanguage == "Chinese")
					    MessageBox.Show("抱歉！设计专家无法找到可用的膜堆排列，您必须自行设置。", "Winflows 自动设计");
				}
				else
				{
					FlowsheetData.isArrayOK = true;
				}
			}
			else
			{
				// Keeps the dialog open after a validation message from SaveData so the user can
				// correct the input.
				this.DialogResult = System.Windows.Forms.DialogResult.None;
			}
		}
		
		/// <summary>
		/// Checks the controls in order (recovery, flow, pH), writing each section to the data
		/// tables as it passes. It returns false at the first failure, so earlier sections may
		/// already be saved.
		/// </summary>
		private bool SaveData()
		{
			bool chkRowValues = true;
			float v;

			//RO Recovery
			if (nudRecovery.Value < 5 || nudRecovery.Value > 80)
			{
			    if (Globals.cmbLanguage == "English")
			        MessageBox.Show("Recovery must be in the range 5-80%.", "Winflows Auto Design");
			    else if(Globals.cmbLanguage == "Chinese")
                    MessageBox.Show("回收率须在 5-80% 的范围内", "Winflows 自动设计");
				
				return false;
			}
			// Stored as the decimal from the control; Load reads it back through
			// Utilities.GetValue.
			WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = nudRecovery.Value;

			//RO Flow
			if (optPermFlow.Checked)
			{
				v = Utilities.GetValue(txtPermFlow.Text);
				chkRowValues = true;
				m_FlowSpec = 0;
			}
			else
			{
				v = Utilities.GetValue(txtFeedFlow.Text);
				chkRowValues = false;
				m_FlowSpec = 1;
			}
			// Only the box for the checked option is read. For example, permeate checked with text
			// 10 gives v = 10, which is converted below and stored as Product, with Feed 0 and
			// Flow Spec 0.
			if (v <= 0)
			{
			    if (Globals.cmbLanguage == "English")
			        MessageBox.Show("Flow must be more than 0.", "Winflows Auto Design");
			    else if (Globals.cmbLanguage == "Chinese")
                    MessageBox.Show("流量须大于 0.", "Winflows 自动设计");
				FlowsheetData.isFlowRatesOK = false;
				return false;
			}
			else
			{
				// The tables and m_Flow hold internal units; the text boxes hold the user's
				// display unit.
				v = Convert.ToSingle(UnitHelper.ToIntFlow(v, UnitHelper.FlowUnit));
				// Only the chosen flow is kept; the other column is zeroed so Flow Spec alone says
				// which one applies.
				WinflowsData.FlowSpecification.Rows[0]["Product"] = (chkRowValues) ? v : 0;
				WinflowsData.FlowSpecification.Rows[0]["Feed"] = (chkRowValues) ? 0 : v;
				WinflowsData.FlowSpecification.Rows[0]["Flow Spec"] = (chkRowValues) ? 0 : 1;
				FlowsheetData.isFlowRatesOK = true;
				m_Flow = v;
			}

			//DOSING
			if (WinflowsData.Dosing.Rows.Find(1) == null)
				WinflowsData.Dosing.Rows.Add(new object[]{1, 0, 0, 0});
			
			//Feed PH and Acid Dosing
			if (optPHInput.Checked)
			{
				m_SetPH = false;
				// m_PH is set before the range check, but a failure returns false and stops the
				// design call.
				m_PH = Convert.ToSingle(nudPH.Value);

				if (nudPH.Value < 3 || nudPH.Value > 8) 
				{
				    if (Globals.cmbLanguage == "English")
				        MessageBox.Show("pH must be specified in the range 3-8.", "Winflows Auto Design");
				    else if (Globals.cmbLanguage == "Chinese")
                        MessageBox.Show("pH 值须在 3-8 的范围内", "Winflows 自动设计");
					return false;
				}

				// ChemicalID 1 marks acid dosing to the target pH; Load treats any nonzero ID as
				// the specified-pH option.
				WinflowsData.Dosing.Rows.Find(1)["ChemicalID"] = 1;
				WinflowsData.Dosing.Rows.Find(1)["TargetPH"] = nudPH.Value;
			}
			else if (optNoPH.Checked)
			{
				m_SetPH = false;
				m_PH = -1;
				WinflowsData.Dosing.Rows.Find(1)["ChemicalID"] = 0;
				WinflowsData.Dosing.Rows.Find(1)["TargetPH"] = 0;
			}
			else //this.optPHAuto.Checked
			{
				// The automatic option leaves the Dosing row unchanged and only signals the design
				// call through m_SetPH.
				m_SetPH = true;
				m_PH = -1;
			}
            
			return true;
		}

		private void ExpertDesign_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The brush spans the whole form height so the colour blends from top to bottom.
			LinearGradientBrush LGrBrush = new LinearGradientBrush(
				new Rectangle(0, 0, this.Width, this.Height),
				Color.AliceBlue, Color.LightSteelBlue,
				LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(LGrBrush, 0, 0, this.Width, this.Height);
		}

        private void txtFeedFlow_Leave(object sender, EventArgs e)
        {
            //Check range
            double Flow_GPM = 0;
            // Upper bound in internal flow units. The entry is converted to internal units and
            // rounded to 5 places before it is compared with 0 and this bound.
            double Flow_M3H = 12.61787;
            string name = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
            double f = Utilities.GetValue(txtFeedFlow.Text);
            double f1 = Math.Round(UnitHelper.ToIntFlow(f, UnitHelper.FlowUnit), 5);
            // Bounds are shown converted back to the user's unit, with the upper one rounded to 2
            // places.
            if (f1 < Flow_GPM || f1 > Flow_M3H)
            {
                if(Globals.cmbLanguage == "English")
                    MessageBox.Show("Feed Flow must be in the range " +
                        UnitHelper.ToExtFlow(Flow_GPM, UnitHelper.FlowUnit).ToString() + name + " - " +
                        Math.Round(UnitHelper.ToExtFlow(Flow_M3H, UnitHelper.FlowUnit), 2).ToString() + name + ".",
                        "Range Validation");
                else
                    MessageBox.Show("进水流量须在范围内 " +
                        UnitHelper.ToExtFlow(Flow_GPM, UnitHelper.FlowUnit).ToString() + name + " - " +
                        Math.Round(UnitHelper.ToExtFlow(Flow_M3H, UnitHelper.FlowUnit), 2).ToString() + name + ".",
                        "范围验证");
                // Clears the box and returns focus to it, so the user must re-enter a value before
                // moving on.
                txtFeedFlow.Text = "";
                txtFeedFlow.Focus();
            }
        }

        private void txtPermFlow_Leave(object sender, EventArgs e)
        {
            //Check range
            double Flow_GPM = 0;
            // The permeate limit is compared after rounding to 4 places, one fewer than for the
            // feed flow.
            double Flow_M3H = 6.3089;
            string name = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
            double f = Utilities.GetValue(txtPermFlow.Text);
            double f1 = Math.Round(UnitHelper.ToIntFlow(f, UnitHelper.FlowUnit), 4);
            if (f1 < Flow_GPM || f1 > Flow_M3H)
            {
                if(Globals.cmbLanguage == "English")
                    MessageBox.Show("Permeate Flow must be in the range " +
                        UnitHelper.ToExtFlow(Flow_GPM, UnitHelper.FlowUnit).ToString() + name + " - " +
                        Math.Round(UnitHelper.ToExtFlow(Flow_M3H, UnitHelper.FlowUnit), 2).ToString() + name + ".",
                        "Range Validation");
                else
                    MessageBox.Show("渗透流量须在范围内 " +
                        UnitHelper.ToExtFlow(Flow_GPM, UnitHelper.FlowUnit).ToString() + name + " - " +
                        Math.Round(UnitHelper.ToExtFlow(Flow_M3H, UnitHelper.FlowUnit), 2).ToString() + name + ".",
                        "范围验证");
                // Same recovery as the feed box: clear the text and refocus.
                txtPermFlow.Text = "";
                txtPermFlow.Focus();
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true; the base form is always
			// disposed.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            this.nudRecovery = new System.Windows.Forms.NumericUpDown();
            this.optRORecovery = new System.Windows.Forms.RadioButton();
            this.grpFlow = new System.Windows.Forms.GroupBox();
            this.txtFeedFlow = new System.Windows.Forms.TextBox();
            this.txtPermFlow = new System.Windows.Forms.TextBox();
            this.optFeedFlow = new System.Windows.Forms.RadioButton();
            this.optPermFlow = new System.Windows.Forms.RadioButton();
            this.grpDosing = new System.Windows.Forms.GroupBox();
            this.nudPH = new System.Windows.Forms.NumericUpDown();
            this.optNoPH = new System.Windows.Forms.RadioButton();
            this.optPHAuto = new System.Windows.Forms.RadioButton();
            this.optPHInput = new System.Windows.Forms.RadioButton();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.grpRecovery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecovery)).BeginInit();
            this.grpFlow.SuspendLayout();
            this.grpDosing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPH)).BeginInit();
            this.SuspendLayout();
            // 
            // grpRecovery
            // 
            this.grpRecovery.BackColor = System.Drawing.Color.Transparent;
            this.grpRecovery.Controls.Add(this.nudRecovery);
            this.grpRecovery.Controls.Add(this.optRORecovery);
            this.grpRecovery.Location = new System.Drawing.Point(7, 5);
            this.grpRecovery.Name = "grpRecovery";
            this.grpRecovery.Size = new System.Drawing.Size(322, 61);
            this.grpRecovery.TabIndex = 0;
            this.grpRecovery.TabStop = false;
            this.grpRecovery.Text = "RO Recovery";
            // 
            // nudRecovery
            // 
            this.nudRecovery.Location = new System.Drawing.Point(229, 25);
            this.nudRecovery.Maximum = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.nudRecovery.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudRecovery.Name = "nudRecovery";
            this.nudRecovery.Size = new System.Drawing.Size(86, 24);
            this.nudRecovery.TabIndex = 1;
            this.nudRecovery.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // optRORecovery
            // 
            this.optRORecovery.AutoSize = true;
            this.optRORecovery.Checked = true;
            this.optRORecovery.Location = new System.Drawing.Point(22, 25);
            this.optRORecovery.Name = "optRORecovery";
            this.optRORecovery.Size = new System.Drawing.Size(165, 20);
            this.optRORecovery.TabIndex = 0;
            this.optRORecovery.TabStop = true;
            this.optRORecovery.Text = "RO System Recovery (%)";
            this.optRORecovery.UseVisualStyleBackColor = true;
            // 
            // grpFlow
            // 
            this.grpFlow.BackColor = System.Drawing.Color.Transparent;
            this.grpFlow.Controls.Add(this.txtFeedFlow);
            this.grpFlow.Controls.Add(this.txtPermFlow);
            this.grpFlow.Controls.Add(this.optFeedFlow);
            this.grpFlow.Controls.Add(this.optPermFlow);
            this.grpFlow.Location = new System.Drawing.Point(7, 73);
            this.grpFlow.Name = "grpFlow";
            this.grpFlow.Size = new System.Drawing.Size(322, 86);
            this.grpFlow.TabIndex = 0;
            this.grpFlow.TabStop = false;
            this.grpFlow.Text = "Flow Specification";
            // 
            // txtFeedFlow
            // 
            this.txtFeedFlow.Enabled = false;
            this.txtFeedFlow.Location = new System.Drawing.Point(209, 53);
            this.txtFeedFlow.Name = "txtFeedFlow";
            this.txtFeedFlow.Size = new System.Drawing.Size(105, 24);
            this.txtFeedFlow.TabIndex = 1;
            this.txtFeedFlow.Leave += new System.EventHandler(this.txtFeedFlow_Leave);
            // 
            // txtPermFlow
            // 
            this.txtPermFlow.Location = new System.Drawing.Point(209, 27);
            this.txtPermFlow.Name = "txtPermFlow";
            this.txtPermFlow.Size = new System.Drawing.Size(105, 24);
            this.txtPermFlow.TabIndex = 1;
            this.txtPermFlow.Leave += new System.EventHandler(this.txtPermFlow_Leave);
            // 
            // optFeedFlow
            // 
            this.optFeedFlow.AutoSize = true;
            this.optFeedFlow.Location = new System.Drawing.Point(22, 54);
            this.optFeedFlow.Name = "optFeedFlow";
            this.optFeedFlow.Size = new System.Drawing.Size(104, 20);
            this.optFeedFlow.TabIndex = 0;
            this.optFeedFlow.Text = "RO Feed Flow";
            this.optFeedFlow.UseVisualStyleBackColor = true;
            this.optFeedFlow.CheckedChanged += new System.EventHandler(this.optPermFlow_CheckedChanged);
            // 
            // optPermFlow
            // 
            this.optPermFlow.AutoSize = true;
            this.optPermFlow.Checked = true;
            this.optPermFlow.Location = new System.Drawing.Point(22, 27);
            this.optPermFlow.Name = "optPermFlow";
            this.optPermFlow.Size = new System.Drawing.Size(130, 20);
            this.optPermFlow.TabIndex = 0;
            this.optPermFlow.TabStop = true;
            this.optPermFlow.Text = "RO Permeate Flow";
            this.optPermFlow.UseVisualStyleBackColor = true;
            this.optPermFlow.CheckedChanged += new System.EventHandler(this.optPermFlow_CheckedChanged);
            // 
            // grpDosing
            // 
            this.grpDosing.BackColor = System.Drawing.Color.Transparent;
            this.grpDosing.Controls.Add(this.nudPH);
            this.grpDosing.Controls.Add(this.optNoPH);
            this.grpDosing.Controls.Add(this.optPHAuto);
            this.grpDosing.Controls.Add(this.optPHInput);
            this.grpDosing.Location = new System.Drawing.Point(7, 165);
            this.grpDosing.Name = "grpDosing";
            this.grpDosing.Size = new System.Drawing.Size(322, 83);
            this.grpDosing.TabIndex = 0;
            this.grpDosing.TabStop = false;
            this.grpDosing.Text = "Dosing Specification";
            // 
            // nudPH
            // 
            this.nudPH.DecimalPlaces = 1;
            this.nudPH.Enabled = false;
            this.nudPH.Location = new System.Drawing.Point(229, 23);
            this.nudPH.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudPH.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudPH.Name = "nudPH";
            this.nudPH.Size = new System.Drawing.Size(86, 24);
            this.nudPH.TabIndex = 1;
            this.nudPH.Value = new decimal(new int[] {
            68,
            0,
            0,
            65536});
            // 
            // optNoPH
            // 
            this.optNoPH.AutoSize = true;
            this.optNoPH.Checked = true;
            this.optNoPH.Location = new System.Drawing.Point(22, 51);
            this.optNoPH.Name = "optNoPH";
            this.optNoPH.Size = new System.Drawing.Size(104, 20);
            this.optNoPH.TabIndex = 0;
            this.optNoPH.TabStop = true;
            this.optNoPH.Text = "No pH Control";
            this.optNoPH.UseVisualStyleBackColor = true;
            // 
            // optPHAuto
            // 
            this.optPHAuto.AutoSize = true;
            this.optPHAuto.Location = new System.Drawing.Point(22, 78);
            this.optPHAuto.Name = "optPHAuto";
            this.optPHAuto.Size = new System.Drawing.Size(187, 20);
            this.optPHAuto.TabIndex = 0;
            this.optPHAuto.Text = "Automatically Select Feed pH";
            this.optPHAuto.UseVisualStyleBackColor = true;
            this.optPHAuto.Visible = false;
            // 
            // optPHInput
            // 
            this.optPHInput.AutoSize = true;
            this.optPHInput.Location = new System.Drawing.Point(22, 23);
            this.optPHInput.Name = "optPHInput";
            this.optPHInput.Size = new System.Drawing.Size(192, 20);
            this.optPHInput.TabIndex = 0;
            this.optPHInput.Text = "Specify Feed pH using H2SO4";
            this.optPHInput.UseVisualStyleBackColor = true;
            this.optPHInput.CheckedChanged += new System.EventHandler(this.optPHInput_CheckedChanged);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.SteelBlue;
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnBack.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.Location = new System.Drawing.Point(27, 311);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(87, 29);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "<<Back";
            this.btnBack.UseVisualStyleBackColor = false;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.SteelBlue;
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnExit.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.ForeColor = System.Drawing.Color.White;
            this.btnExit.Location = new System.Drawing.Point(121, 311);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(87, 29);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.SteelBlue;
            this.btnNext.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnNext.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.Location = new System.Drawing.Point(216, 311);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(87, 29);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "Next>>";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(7, 251);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(322, 57);
            this.label1.TabIndex = 2;
            this.label1.Text = "Notes: The values specified by you or by the Expert \r\nAssistant may  be changed l" +
                "ater by opening the \r\nappropriate dialog from the Main Menu.";
            // 
            // ExpertDesign
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnBack;
            this.ClientSize = new System.Drawing.Size(336, 346);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.grpDosing);
            this.Controls.Add(this.grpFlow);
            this.Controls.Add(this.grpRecovery);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExpertDesign";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Auto Design Parameters";
            this.Load += new System.EventHandler(this.ExpertDesign_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ExpertDesign_Paint);
            this.grpRecovery.ResumeLayout(false);
            this.grpRecovery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecovery)).EndInit();
            this.grpFlow.ResumeLayout(false);
            this.grpFlow.PerformLayout();
            this.grpDosing.ResumeLayout(false);
            this.grpDosing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPH)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
