/*
 * Shows the flowsheet layout and option flags from the static FlowsheetData class as radio buttons
 * and check boxes, and copies the user's choices back into it. Load sets the wizard captions, then
 * LoadData fills the controls. Filling the layout buttons fires radBtnSpecProduct_CheckedChanged,
 * which enables or disables the dependent options and relabels the inter controls. CheckLanguage
 * then overwrites the text with Chinese resource strings when Globals.cmbLanguage is "Chinese".
 * The OK button's DialogResult closes the form only after btnOK_Click has stored every flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using WinflowsCalcDLL;

namespace AppUI
{
	/// <summary>
	/// Edits the static FlowsheetData flags for the flowsheet layout and its options. Values are
	/// read on Load and written back only by the OK button.
	/// </summary>
	public class FlowSheetConfiguration : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the five layout buttons, which share this container and so act as one mutually
		/// exclusive group.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radBtnTwoStage;
		private System.Windows.Forms.RadioButton radBtnTwoPass;
		private System.Windows.Forms.RadioButton radBtnSinglePass;
		/// <summary>
		/// Holds groupBox3 to groupBox6, one nested box per option category.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox chkbxFeedPreDose;
		private System.Windows.Forms.CheckBox chkInterStripper;
		private System.Windows.Forms.CheckBox chkProductStripper;
		private System.Windows.Forms.CheckBox chkFeedStripper;
		private System.Windows.Forms.CheckBox chkPreProductPump;
		private System.Windows.Forms.CheckBox chkEDI;
		private System.Windows.Forms.CheckBox chkFeedAfterDose;
		private System.Windows.Forms.CheckBox chkInterPump;
		private System.Windows.Forms.CheckBox chkFeedByPass;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.RadioButton radBtnThreePassInter;
		private System.Windows.Forms.RadioButton radBtnThreePassFeed;
		private System.Windows.Forms.CheckBox chkInterPassDose;
		private System.Windows.Forms.CheckBox chkPreProductStripper;
		private System.Windows.Forms.CheckBox chkPreProductDose;
		private System.Windows.Forms.CheckBox chkArgoAnalyzer;
		private System.Windows.Forms.CheckBox chkproductDosing;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox6;
		/// <summary>
		/// These four are RadioButtons despite the chk prefix, so only one of Turbo, Pelton, None
		/// and ERI can be checked, within groupBox6. chkEDI is a CheckBox in groupBox5 and toggles
		/// on its own.
		/// </summary>
		private System.Windows.Forms.RadioButton chkTurbo;
		private System.Windows.Forms.RadioButton chkPelton;
		private System.Windows.Forms.RadioButton chkERI;
		private System.Windows.Forms.RadioButton chkNone;
		private System.Windows.Forms.CheckBox chkproductDosing1;
		private System.Windows.Forms.CheckBox chkArgoAnalyzerConc;

		private int m_ProjectNumber=0;
		/// <summary>
		/// m_isWizard is read in Load to switch the captions and in CheckLanguage, where it keeps
		/// those wizard captions from being replaced.
		/// </summary>
		private bool m_isNew=false, m_isWizard=false;

		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        
		/// <summary>
		/// Leaves m_isWizard false, so the dialog opens with plain OK/Cancel captions and no Exit
		/// button.
		/// </summary>
		public FlowSheetConfiguration()
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();			
		}
		/// <summary>
		/// isWizard makes the dialog a wizard step with Back/Next captions and a visible Exit
		/// button, which closes with DialogResult.Abort.
		/// </summary>
		public FlowSheetConfiguration(int projectNum,Boolean isNew,Boolean isWizard)
		{      
			// The controls exist after this call. The wizard flag set below is not read until
			// Load, so assigning it afterwards is enough.
			InitializeComponent();

			this.m_ProjectNumber=projectNum;
			this.m_isNew=isNew;
			this.m_isWizard=isWizard;	
		}

		private void FlowSheetConfiguration_Load(object sender, System.EventArgs e)
		{
			if(m_isWizard)
			{
				// Only the exact values "English" and "Chinese" change the captions. Any other
				// value keeps the designer text but still shows Exit.
				if (Globals.cmbLanguage == "English")
				{
					this.btnOK.Text="Next >>";
					this.btnCancel.Text="<< Back";
				}
				else if (Globals.cmbLanguage == "Chinese")
				{
					this.btnOK.Text="下一步>>";
					this.btnCancel.Text="<<上一步";
				}
				// The designer creates Exit hidden. It becomes visible here in wizard mode for
				// every language value.
				this.btnExit.Visible=true;
			}
			
			// Runs after the wizard captions are set. CheckLanguage skips OK/Cancel in wizard
			// mode, so Next/Back survive even in Chinese.
			LoadData();
		}

		private void LoadData()
		{
			// Setting Checked on a layout button raises CheckedChanged, so the enable rules in
			// radBtnSpecProduct_CheckedChanged run here. A true assignment unchecks the sibling
			// buttons, so if several flags are set the last one assigned wins. If all are false,
			// nothing is checked and the option boxes keep their designer state, enabled.
			this.radBtnSinglePass.Checked = FlowsheetData.isSingleStage;
			this.radBtnTwoPass.Checked = FlowsheetData.isTwoPass;
			this.radBtnTwoStage.Checked = FlowsheetData.isTwoStage;
			this.radBtnThreePassFeed.Checked = FlowsheetData.isThreePass;
			this.radBtnThreePassInter.Checked = FlowsheetData.isThreePassInter;
			this.chkbxFeedPreDose.Checked = FlowsheetData.isFeedPreDose;
			this.chkFeedAfterDose.Checked = FlowsheetData.isFeedAfterDose;
			this.chkInterPassDose.Checked = FlowsheetData.isInterDose;
			this.chkPreProductDose.Checked = FlowsheetData.isPreProductDose;
			this.chkproductDosing1.Checked = FlowsheetData.isProduct1Dose;
			this.chkproductDosing.Checked = FlowsheetData.isProductDose;
			this.chkArgoAnalyzer.Checked = FlowsheetData.isArgoAnalyzer;
			this.chkArgoAnalyzerConc.Checked = FlowsheetData.isArgoConc;
			this.chkFeedStripper.Checked = FlowsheetData.isFeedStripper;
			this.chkInterStripper.Checked = FlowsheetData.isInterStripper;
			this.chkPreProductStripper.Checked = FlowsheetData.isPreProductStripper;
			this.chkProductStripper.Checked = FlowsheetData.isProductStripper;
			this.chkFeedByPass.Checked = FlowsheetData.isFeedByPass;
			this.chkInterPump.Checked = FlowsheetData.isInterPump;
			this.chkPreProductPump.Checked = FlowsheetData.isPreProductPump;
			// EDI is independent of the energy-recovery group. It is loaded before that group
			// because the None rule below also reads it.
			this.chkEDI.Checked=FlowsheetData.isEDI;
			// A later true assignment unchecks earlier buttons in this group, so Pelton wins over
			// Turbo, which wins over ERI.
			this.chkERI.Checked=FlowsheetData.isERI;
			this.chkTurbo.Checked=FlowsheetData.isTurbo;
			this.chkPelton.Checked=FlowsheetData.isPelton;
			// None is selected only when no device flag is set. EDI counts here too, so with only
			// EDI on, none of the four buttons is checked. Setting None to false does not check
			// another button.
			this.chkNone.Checked=!(this.chkEDI.Checked || this.chkTurbo.Checked || this.chkPelton.Checked || this.chkERI.Checked);
			
			// Runs after the layout buttons are set. In Chinese mode the resource strings replace
			// the inter labels the handler just wrote; in English mode those labels stay.
			CheckLanguage();
		}
		/// <summary>
		/// Does nothing unless the language is exactly "Chinese". It is public, so calling it again
		/// re-applies the same resource text.
		/// </summary>
		public void CheckLanguage()
		{
			if (Globals.cmbLanguage == "Chinese")
			{
				Utility.SettingCulture("AppUI.ChineseResx.FlowSheetConfiguration");
				
				this.Text = Utility.ControlValue("DialogTitle");
				// Group box keys use the flwConfiggpbox prefix, while most control keys match the
				// control's Name.
				this.groupBox1.Text = Utility.ControlValue("flwConfiggpbox1");
				this.groupBox2.Text = Utility.ControlValue("flwConfiggpbox2");
				this.groupBox3.Text = Utility.ControlValue("flwConfiggpbox3");
				this.groupBox4.Text = Utility.ControlValue("flwConfiggpbox4");
				this.groupBox5.Text = Utility.ControlValue("flwConfiggpbox5");
				this.groupBox6.Text = Utility.ControlValue("flwConfiggpbox6");
				this.radBtnSinglePass.Text = Utility.ControlValue("radBtnSinglePass");
				this.radBtnTwoPass.Text = Utility.ControlValue("radBtnTwoPass");
				this.radBtnTwoStage.Text = Utility.ControlValue("radBtnTwoStage");
				this.radBtnThreePassFeed.Text = Utility.ControlValue("radBtnThreePassFeed");
				this.radBtnThreePassInter.Text = Utility.ControlValue("radBtnThreePassInter");
				this.chkFeedAfterDose.Text = Utility.ControlValue("chkFeedAfterDose");
				this.chkproductDosing.Text = Utility.ControlValue("chkproductDosing");
				this.chkbxFeedPreDose.Text = Utility.ControlValue("chkbxFeedPreDose");
				this.chkPreProductDose.Text = Utility.ControlValue("chkPreProductDose");
				this.chkInterPassDose.Text = Utility.ControlValue("chkInterPassDose");
				this.chkArgoAnalyzer.Text = Utility.ControlValue("chkArgoAnalyzer");
				this.chkFeedStripper.Text = Utility.ControlValue("chkFeedStripper");
				this.chkProductStripper.Text = Utility.ControlValue("chkProductStripper");
				this.chkInterStripper.Text = Utility.ControlValue("chkInterStripper");
				this.chkPreProductStripper.Text = Utility.ControlValue("chkPreProductStripper");
				this.chkFeedByPass.Text = Utility.ControlValue("chkFeedByPass");
				this.chkInterPump.Text = Utility.ControlValue("chkInterPump");
				this.chkPreProductPump.Text = Utility.ControlValue("chkPreProductPump");
				this.chkEDI.Text=Utility.ControlValue("chkEDI");
				this.chkNone.Text=Utility.ControlValue("chkNone");
				this.chkERI.Text=Utility.ControlValue("chkERI");
				this.chkTurbo.Text=Utility.ControlValue("chkTurbo");
				this.chkPelton.Text=Utility.ControlValue("chkPelton");
				// In wizard mode the Next/Back captions from Load are kept. Exit is translated in
				// both modes.
				if (!m_isWizard)
				{
					this.btnOK.Text = Utility.ControlValue("btnOK");
					this.btnCancel.Text = Utility.ControlValue("btnCancel");
				}
				this.btnExit.Text = Utility.ControlValue("btnExit");
				this.chkArgoAnalyzerConc.Text=Utility.ControlValue("chkArgoAnalyzerConc");
				this.chkproductDosing1.Text=Utility.ControlValue("chkproductDosing1");
				// groupBox5 was already set from flwConfiggpbox5 above. This later assignment from
				// the "groupBox5" key is the text that remains.
				this.groupBox5.Text=Utility.ControlValue("groupBox5");

				
			}
		}
        
		/// <summary>
		/// Wired only to the Single Pass, Two Pass and Brine Staged buttons. Picking a three-pass
		/// button still runs it when that unchecks one of those. Moving between the two three-pass
		/// buttons does not, and both give the same enable states. Pre-product options need a
		/// three-pass layout; inter options need any layout but single pass.
		/// </summary>
		private void radBtnSpecProduct_CheckedChanged(object sender, System.EventArgs e)
		{
			// Example: with Two Pass checked, the three inter controls become enabled and the
			// three pre-product controls disabled. With Single Pass, all six are disabled.
			chkInterStripper.Enabled = radBtnTwoPass.Checked || radBtnTwoStage.Checked || radBtnThreePassFeed.Checked || radBtnThreePassInter.Checked ;
			chkPreProductStripper.Enabled = radBtnThreePassFeed.Checked || radBtnThreePassInter.Checked ;
			chkInterPump.Enabled = radBtnTwoPass.Checked || radBtnTwoStage.Checked || radBtnThreePassFeed.Checked || radBtnThreePassInter.Checked;
			chkPreProductPump.Enabled = radBtnThreePassFeed.Checked || radBtnThreePassInter.Checked ;
			chkInterPassDose.Enabled = radBtnTwoPass.Checked || radBtnTwoStage.Checked || radBtnThreePassFeed.Checked || radBtnThreePassInter.Checked;
			chkPreProductDose.Enabled= radBtnThreePassFeed.Checked || radBtnThreePassInter.Checked;
			// Without braces, the following else if binds to this outer if, because the inner if
			// already has its own else. Any language other than English gets the Chinese labels.
			// Single pass and the three-pass layouts leave the labels as they were.
			if(radBtnTwoStage.Checked)
				if (Globals.cmbLanguage == "English")
				{
					// English two-stage labels. The CheckLanguage resource text does not cover
					// this handler's later runs, so these literals apply after Load.
					chkInterStripper.Text = "Interstage Stripper";
					chkInterPump.Text = "Interstage Pump";
					chkInterPassDose.Text = "Interstage Dosing";
				}
				else
				{
					// The Chinese labels are the same for both layouts; only English tells
					// interstage and interpass apart.
					chkInterStripper.Text="级间脱气";
					chkInterPassDose.Text="级间加药";
					chkInterPump.Text="级间泵";
				}
			else if(radBtnTwoPass.Checked)
				if (Globals.cmbLanguage == "English")
				{
					// English two-pass labels, matching the designer defaults, so switching back
					// from Brine Staged restores them.
					chkInterStripper.Text = "Interpass Stripper";
					chkInterPump.Text = "Interpass Pump";
					chkInterPassDose.Text = "Interpass Dosing";
				}
				else
				{
					chkInterStripper.Text="级间脱气";
					chkInterPassDose.Text="级间加药";
					chkInterPump.Text="级间泵";
				}
		}

		/// <summary>
		/// Runs before the form closes with the DialogResult.OK set on the button. Disabled check
		/// boxes keep their Checked state and are stored as they are. Back/Cancel and Exit store
		/// nothing.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// With no layout button checked, all five layout flags are stored as false.
			FlowsheetData.isSingleStage = this.radBtnSinglePass.Checked;
			FlowsheetData.isTwoPass = this.radBtnTwoPass.Checked;
			FlowsheetData.isTwoStage = this.radBtnTwoStage.Checked;
			FlowsheetData.isThreePass = this.radBtnThreePassFeed.Checked;
			FlowsheetData.isThreePassInter = this.radBtnThreePassInter.Checked;
			// Option flags are copied straight from Checked, whether or not the box is enabled. A
			// pre-product box ticked under a three-pass layout is still stored as true after
			// switching to Two Pass.
			FlowsheetData.isFeedStripper = this.chkFeedStripper.Checked;
			FlowsheetData.isInterStripper = this.chkInterStripper.Checked;
			FlowsheetData.isPreProductStripper = this.chkPreProductStripper.Checked;
			FlowsheetData.isProductStripper = this.chkProductStripper.Checked;
			FlowsheetData.isFeedPreDose = this.chkbxFeedPreDose.Checked;
			FlowsheetData.isFeedAfterDose = this.chkFeedAfterDose.Checked;
			FlowsheetData.isInterDose = this.chkInterPassDose.Checked;
			FlowsheetData.isPreProductDose = this.chkPreProductDose.Checked;
			FlowsheetData.isProduct1Dose = this.chkproductDosing1.Checked;
			FlowsheetData.isProductDose = this.chkproductDosing.Checked;
			FlowsheetData.isFeedByPass = this.chkFeedByPass.Checked;
			FlowsheetData.isArgoAnalyzer = this.chkArgoAnalyzer.Checked;
			FlowsheetData.isArgoConc = this.chkArgoAnalyzerConc.Checked;
			FlowsheetData.isInterPump=this.chkInterPump.Checked;
			FlowsheetData.isPreProductPump=this.chkPreProductPump.Checked;
			// There is no flag for None. Choosing None stores ERI, Turbo and Pelton as false, and
			// LoadData later derives None from that.
			FlowsheetData.isERI=this.chkERI.Checked;
			FlowsheetData.isEDI=this.chkEDI.Checked;
			FlowsheetData.isTurbo=this.chkTurbo.Checked;
			FlowsheetData.isPelton=this.chkPelton.Checked;
		}

		private void Form_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// groupBox1 and groupBox2 have transparent backgrounds, so this gradient shows through
			// them.
			System.Drawing.Drawing2D.LinearGradientBrush pnlbrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0,0,this.Width,this.Height),System.Drawing.Color.AliceBlue, System.Drawing.Color.LightSteelBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical );
			// Width and Height are the outer form size, so the fill reaches past the client area
			// and the Graphics clips the excess. The gradient therefore does not reach
			// LightSteelBlue inside the visible area.
			e.Graphics.FillRectangle( pnlbrush, 0, 0, this.Width, this.Height );
		}    

		protected override void Dispose( bool disposing )
		{
			// disposing is true for an explicit Dispose call, and only then are managed components
			// released.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Lets the Form base release its own resources in both the disposing and finalizer
			// paths.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the layout and wires the events. CheckedChanged goes to the Single Pass, Two Pass
		/// and Brine Staged buttons only; Click goes to OK; Load and Paint go to the form. OK,
		/// Cancel and Exit carry DialogResult OK, Cancel and Abort, and AcceptButton makes Enter
		/// press OK, which saves the flags. chkNone starts checked, and Exit starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radBtnThreePassInter = new System.Windows.Forms.RadioButton();
			this.radBtnThreePassFeed = new System.Windows.Forms.RadioButton();
			this.radBtnTwoStage = new System.Windows.Forms.RadioButton();
			this.radBtnTwoPass = new System.Windows.Forms.RadioButton();
			this.radBtnSinglePass = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.chkTurbo = new System.Windows.Forms.RadioButton();
			this.chkPelton = new System.Windows.Forms.RadioButton();
			this.chkNone = new System.Windows.Forms.RadioButton();
			this.chkERI = new System.Windows.Forms.RadioButton();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.chkFeedByPass = new System.Windows.Forms.CheckBox();
			this.chkInterPump = new System.Windows.Forms.CheckBox();
			this.chkPreProductPump = new System.Windows.Forms.CheckBox();
			this.chkEDI = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.chkFeedStripper = new System.Windows.Forms.CheckBox();
			this.chkProductStripper = new System.Windows.Forms.CheckBox();
			this.chkPreProductStripper = new System.Windows.Forms.CheckBox();
			this.chkInterStripper = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.chkArgoAnalyzerConc = new System.Windows.Forms.CheckBox();
			this.chkproductDosing1 = new System.Windows.Forms.CheckBox();
			this.chkFeedAfterDose = new System.Windows.Forms.CheckBox();
			this.chkbxFeedPreDose = new System.Windows.Forms.CheckBox();
			this.chkproductDosing = new System.Windows.Forms.CheckBox();
			this.chkInterPassDose = new System.Windows.Forms.CheckBox();
			this.chkArgoAnalyzer = new System.Windows.Forms.CheckBox();
			this.chkPreProductDose = new System.Windows.Forms.CheckBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.radBtnThreePassInter);
			this.groupBox1.Controls.Add(this.radBtnThreePassFeed);
			this.groupBox1.Controls.Add(this.radBtnTwoStage);
			this.groupBox1.Controls.Add(this.radBtnTwoPass);
			this.groupBox1.Controls.Add(this.radBtnSinglePass);
			this.groupBox1.Location = new System.Drawing.Point(6, 1);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox1.Size = new System.Drawing.Size(395, 95);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Flowsheet Type";
			// 
			// radBtnThreePassInter
			// 
			this.radBtnThreePassInter.AutoSize = true;
			this.radBtnThreePassInter.Location = new System.Drawing.Point(14, 70);
			this.radBtnThreePassInter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.radBtnThreePassInter.Name = "radBtnThreePassInter";
			this.radBtnThreePassInter.Size = new System.Drawing.Size(256, 20);
			this.radBtnThreePassInter.TabIndex = 2;
			this.radBtnThreePassInter.TabStop = true;
			this.radBtnThreePassInter.Text = "Three Pass-Conc recycle to 2nd pass feed";
			this.radBtnThreePassInter.UseVisualStyleBackColor = true;
			// 
			// radBtnThreePassFeed
			// 
			this.radBtnThreePassFeed.AutoSize = true;
			this.radBtnThreePassFeed.Location = new System.Drawing.Point(14, 47);
			this.radBtnThreePassFeed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.radBtnThreePassFeed.Name = "radBtnThreePassFeed";
			this.radBtnThreePassFeed.Size = new System.Drawing.Size(251, 20);
			this.radBtnThreePassFeed.TabIndex = 1;
			this.radBtnThreePassFeed.TabStop = true;
			this.radBtnThreePassFeed.Text = "Three Pass-Conc recycle to 1st pass feed";
			this.radBtnThreePassFeed.UseVisualStyleBackColor = true;
			// 
			// radBtnTwoStage
			// 
			this.radBtnTwoStage.AutoSize = true;
			this.radBtnTwoStage.Location = new System.Drawing.Point(251, 26);
			this.radBtnTwoStage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.radBtnTwoStage.Name = "radBtnTwoStage";
			this.radBtnTwoStage.Size = new System.Drawing.Size(97, 20);
			this.radBtnTwoStage.TabIndex = 0;
			this.radBtnTwoStage.TabStop = true;
			this.radBtnTwoStage.Text = "Brine Staged";
			this.radBtnTwoStage.UseVisualStyleBackColor = true;
			this.radBtnTwoStage.CheckedChanged += new System.EventHandler(this.radBtnSpecProduct_CheckedChanged);
			// 
			// radBtnTwoPass
			// 
			this.radBtnTwoPass.AutoSize = true;
			this.radBtnTwoPass.Location = new System.Drawing.Point(141, 26);
			this.radBtnTwoPass.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.radBtnTwoPass.Name = "radBtnTwoPass";
			this.radBtnTwoPass.Size = new System.Drawing.Size(79, 20);
			this.radBtnTwoPass.TabIndex = 0;
			this.radBtnTwoPass.TabStop = true;
			this.radBtnTwoPass.Text = "Two Pass";
			this.radBtnTwoPass.UseVisualStyleBackColor = true;
			this.radBtnTwoPass.CheckedChanged += new System.EventHandler(this.radBtnSpecProduct_CheckedChanged);
			// 
			// radBtnSinglePass
			// 
			this.radBtnSinglePass.AutoSize = true;
			this.radBtnSinglePass.Location = new System.Drawing.Point(14, 26);
			this.radBtnSinglePass.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.radBtnSinglePass.Name = "radBtnSinglePass";
			this.radBtnSinglePass.Size = new System.Drawing.Size(91, 20);
			this.radBtnSinglePass.TabIndex = 0;
			this.radBtnSinglePass.TabStop = true;
			this.radBtnSinglePass.Text = "Single Pass";
			this.radBtnSinglePass.UseVisualStyleBackColor = true;
			this.radBtnSinglePass.CheckedChanged += new System.EventHandler(this.radBtnSpecProduct_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.Controls.Add(this.groupBox6);
			this.groupBox2.Controls.Add(this.groupBox5);
			this.groupBox2.Controls.Add(this.groupBox4);
			this.groupBox2.Controls.Add(this.groupBox3);
			this.groupBox2.Location = new System.Drawing.Point(6, 99);
			this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox2.Size = new System.Drawing.Size(395, 342);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Options";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.chkTurbo);
			this.groupBox6.Controls.Add(this.chkPelton);
			this.groupBox6.Controls.Add(this.chkNone);
			this.groupBox6.Controls.Add(this.chkERI);
			this.groupBox6.Location = new System.Drawing.Point(200, 215);
			this.groupBox6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox6.Size = new System.Drawing.Size(188, 119);
			this.groupBox6.TabIndex = 17;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Energy Recovery Device";
			// 
			// chkTurbo
			// 
			this.chkTurbo.AutoSize = true;
			this.chkTurbo.Location = new System.Drawing.Point(17, 71);
			this.chkTurbo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkTurbo.Name = "chkTurbo";
			this.chkTurbo.Size = new System.Drawing.Size(58, 20);
			this.chkTurbo.TabIndex = 17;
			this.chkTurbo.Text = "Turbo";
			this.chkTurbo.UseVisualStyleBackColor = true;
			// 
			// chkPelton
			// 
			this.chkPelton.AutoSize = true;
			this.chkPelton.Location = new System.Drawing.Point(17, 95);
			this.chkPelton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkPelton.Name = "chkPelton";
			this.chkPelton.Size = new System.Drawing.Size(99, 20);
			this.chkPelton.TabIndex = 16;
			this.chkPelton.Text = "Pelton Wheel";
			this.chkPelton.UseVisualStyleBackColor = true;
			// 
			// chkNone
			// 
			this.chkNone.AutoSize = true;
			this.chkNone.Checked = true;
			this.chkNone.Location = new System.Drawing.Point(17, 25);
			this.chkNone.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkNone.Name = "chkNone";
			this.chkNone.Size = new System.Drawing.Size(56, 20);
			this.chkNone.TabIndex = 15;
			this.chkNone.TabStop = true;
			this.chkNone.Text = "None";
			this.chkNone.UseVisualStyleBackColor = true;
			// 
			// chkERI
			// 
			this.chkERI.AutoSize = true;
			this.chkERI.Location = new System.Drawing.Point(17, 46);
			this.chkERI.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkERI.Name = "chkERI";
			this.chkERI.Size = new System.Drawing.Size(168, 20);
			this.chkERI.TabIndex = 15;
			this.chkERI.Text = "Work/Pressure Exchanger";
			this.chkERI.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.chkFeedByPass);
			this.groupBox5.Controls.Add(this.chkInterPump);
			this.groupBox5.Controls.Add(this.chkPreProductPump);
			this.groupBox5.Controls.Add(this.chkEDI);
			this.groupBox5.Location = new System.Drawing.Point(8, 214);
			this.groupBox5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox5.Size = new System.Drawing.Size(186, 120);
			this.groupBox5.TabIndex = 17;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Others";
			// 
			// chkFeedByPass
			// 
			this.chkFeedByPass.AutoSize = true;
			this.chkFeedByPass.Location = new System.Drawing.Point(8, 23);
			this.chkFeedByPass.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkFeedByPass.Name = "chkFeedByPass";
			this.chkFeedByPass.Size = new System.Drawing.Size(98, 20);
			this.chkFeedByPass.TabIndex = 4;
			this.chkFeedByPass.Text = "Feed Bypass";
			this.chkFeedByPass.UseVisualStyleBackColor = true;
			// 
			// chkInterPump
			// 
			this.chkInterPump.AutoSize = true;
			this.chkInterPump.Location = new System.Drawing.Point(8, 49);
			this.chkInterPump.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkInterPump.Name = "chkInterPump";
			this.chkInterPump.Size = new System.Drawing.Size(113, 20);
			this.chkInterPump.TabIndex = 5;
			this.chkInterPump.Text = "Interpass Pump";
			this.chkInterPump.UseVisualStyleBackColor = true;
			// 
			// chkPreProductPump
			// 
			this.chkPreProductPump.AllowDrop = true;
			this.chkPreProductPump.AutoSize = true;
			this.chkPreProductPump.Location = new System.Drawing.Point(8, 73);
			this.chkPreProductPump.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkPreProductPump.Name = "chkPreProductPump";
			this.chkPreProductPump.Size = new System.Drawing.Size(127, 20);
			this.chkPreProductPump.TabIndex = 3;
			this.chkPreProductPump.Text = "Pre Product Pump";
			this.chkPreProductPump.UseVisualStyleBackColor = true;
			// 
			// chkEDI
			// 
			this.chkEDI.AutoSize = true;
			this.chkEDI.Location = new System.Drawing.Point(8, 97);
			this.chkEDI.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkEDI.Name = "chkEDI";
			this.chkEDI.Size = new System.Drawing.Size(47, 20);
			this.chkEDI.TabIndex = 3;
			this.chkEDI.Text = "EDI";
			this.chkEDI.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.chkFeedStripper);
			this.groupBox4.Controls.Add(this.chkProductStripper);
			this.groupBox4.Controls.Add(this.chkPreProductStripper);
			this.groupBox4.Controls.Add(this.chkInterStripper);
			this.groupBox4.Location = new System.Drawing.Point(8, 138);
			this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox4.Size = new System.Drawing.Size(380, 75);
			this.groupBox4.TabIndex = 16;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Stripper";
			// 
			// chkFeedStripper
			// 
			this.chkFeedStripper.AutoSize = true;
			this.chkFeedStripper.Location = new System.Drawing.Point(8, 23);
			this.chkFeedStripper.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkFeedStripper.Name = "chkFeedStripper";
			this.chkFeedStripper.Size = new System.Drawing.Size(101, 20);
			this.chkFeedStripper.TabIndex = 3;
			this.chkFeedStripper.Text = "Feed Stripper";
			this.chkFeedStripper.UseVisualStyleBackColor = true;
			// 
			// chkProductStripper
			// 
			this.chkProductStripper.AutoSize = true;
			this.chkProductStripper.Location = new System.Drawing.Point(209, 23);
			this.chkProductStripper.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkProductStripper.Name = "chkProductStripper";
			this.chkProductStripper.Size = new System.Drawing.Size(115, 20);
			this.chkProductStripper.TabIndex = 3;
			this.chkProductStripper.Text = "Product Stripper";
			this.chkProductStripper.UseVisualStyleBackColor = true;
			// 
			// chkPreProductStripper
			// 
			this.chkPreProductStripper.AutoSize = true;
			this.chkPreProductStripper.Location = new System.Drawing.Point(209, 49);
			this.chkPreProductStripper.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkPreProductStripper.Name = "chkPreProductStripper";
			this.chkPreProductStripper.Size = new System.Drawing.Size(137, 20);
			this.chkPreProductStripper.TabIndex = 8;
			this.chkPreProductStripper.Text = "Pre Product Stripper";
			this.chkPreProductStripper.UseVisualStyleBackColor = true;
			// 
			// chkInterStripper
			// 
			this.chkInterStripper.AutoSize = true;
			this.chkInterStripper.Location = new System.Drawing.Point(8, 49);
			this.chkInterStripper.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkInterStripper.Name = "chkInterStripper";
			this.chkInterStripper.Size = new System.Drawing.Size(123, 20);
			this.chkInterStripper.TabIndex = 3;
			this.chkInterStripper.Text = "Interpass Stripper";
			this.chkInterStripper.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.chkArgoAnalyzerConc);
			this.groupBox3.Controls.Add(this.chkproductDosing1);
			this.groupBox3.Controls.Add(this.chkFeedAfterDose);
			this.groupBox3.Controls.Add(this.chkbxFeedPreDose);
			this.groupBox3.Controls.Add(this.chkproductDosing);
			this.groupBox3.Controls.Add(this.chkInterPassDose);
			this.groupBox3.Controls.Add(this.chkArgoAnalyzer);
			this.groupBox3.Controls.Add(this.chkPreProductDose);
			this.groupBox3.Location = new System.Drawing.Point(8, 15);
			this.groupBox3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox3.Size = new System.Drawing.Size(380, 115);
			this.groupBox3.TabIndex = 15;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Dosing";
			// 
			// chkArgoAnalyzerConc
			// 
			this.chkArgoAnalyzerConc.AutoSize = true;
			this.chkArgoAnalyzerConc.Location = new System.Drawing.Point(209, 87);
			this.chkArgoAnalyzerConc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkArgoAnalyzerConc.Name = "chkArgoAnalyzerConc";
			this.chkArgoAnalyzerConc.Size = new System.Drawing.Size(136, 20);
			this.chkArgoAnalyzerConc.TabIndex = 15;
			this.chkArgoAnalyzerConc.Text = "Argo Analyzer Conc";
			this.chkArgoAnalyzerConc.UseVisualStyleBackColor = true;
			// 
			// chkproductDosing1
			// 
			this.chkproductDosing1.AutoSize = true;
			this.chkproductDosing1.Location = new System.Drawing.Point(8, 87);
			this.chkproductDosing1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkproductDosing1.Name = "chkproductDosing1";
			this.chkproductDosing1.Size = new System.Drawing.Size(121, 20);
			this.chkproductDosing1.TabIndex = 14;
			this.chkproductDosing1.Text = "Product 1 Dosing";
			this.chkproductDosing1.UseVisualStyleBackColor = true;
			// 
			// chkFeedAfterDose
			// 
			this.chkFeedAfterDose.AutoSize = true;
			this.chkFeedAfterDose.Location = new System.Drawing.Point(8, 16);
			this.chkFeedAfterDose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkFeedAfterDose.Name = "chkFeedAfterDose";
			this.chkFeedAfterDose.Size = new System.Drawing.Size(125, 20);
			this.chkFeedAfterDose.TabIndex = 3;
			this.chkFeedAfterDose.Text = "After Feed Dosing";
			this.chkFeedAfterDose.UseVisualStyleBackColor = true;
			// 
			// chkbxFeedPreDose
			// 
			this.chkbxFeedPreDose.AutoSize = true;
			this.chkbxFeedPreDose.Location = new System.Drawing.Point(8, 39);
			this.chkbxFeedPreDose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkbxFeedPreDose.Name = "chkbxFeedPreDose";
			this.chkbxFeedPreDose.Size = new System.Drawing.Size(119, 20);
			this.chkbxFeedPreDose.TabIndex = 3;
			this.chkbxFeedPreDose.Text = "Pre Feed Dosing";
			this.chkbxFeedPreDose.UseVisualStyleBackColor = true;
			// 
			// chkproductDosing
			// 
			this.chkproductDosing.AutoSize = true;
			this.chkproductDosing.Location = new System.Drawing.Point(209, 16);
			this.chkproductDosing.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkproductDosing.Name = "chkproductDosing";
			this.chkproductDosing.Size = new System.Drawing.Size(121, 20);
			this.chkproductDosing.TabIndex = 13;
			this.chkproductDosing.Text = "Product 2 Dosing";
			this.chkproductDosing.UseVisualStyleBackColor = true;
			// 
			// chkInterPassDose
			// 
			this.chkInterPassDose.AutoSize = true;
			this.chkInterPassDose.Location = new System.Drawing.Point(8, 63);
			this.chkInterPassDose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkInterPassDose.Name = "chkInterPassDose";
			this.chkInterPassDose.Size = new System.Drawing.Size(119, 20);
			this.chkInterPassDose.TabIndex = 9;
			this.chkInterPassDose.Text = "Interpass Dosing";
			this.chkInterPassDose.UseVisualStyleBackColor = true;
			// 
			// chkArgoAnalyzer
			// 
			this.chkArgoAnalyzer.AutoSize = true;
			this.chkArgoAnalyzer.Location = new System.Drawing.Point(209, 63);
			this.chkArgoAnalyzer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkArgoAnalyzer.Name = "chkArgoAnalyzer";
			this.chkArgoAnalyzer.Size = new System.Drawing.Size(135, 20);
			this.chkArgoAnalyzer.TabIndex = 10;
			this.chkArgoAnalyzer.Text = "Argo Analyzer Feed";
			this.chkArgoAnalyzer.UseVisualStyleBackColor = true;
			// 
			// chkPreProductDose
			// 
			this.chkPreProductDose.AutoSize = true;
			this.chkPreProductDose.Location = new System.Drawing.Point(209, 39);
			this.chkPreProductDose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkPreProductDose.Name = "chkPreProductDose";
			this.chkPreProductDose.Size = new System.Drawing.Size(133, 20);
			this.chkPreProductDose.TabIndex = 7;
			this.chkPreProductDose.Text = "Pre Product Dosing";
			this.chkPreProductDose.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.btnCancel.Location = new System.Drawing.Point(52, 449);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(97, 28);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.btnOK.Location = new System.Drawing.Point(260, 449);
			this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(97, 28);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnExit
			// 
			this.btnExit.BackColor = System.Drawing.Color.SteelBlue;
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.btnExit.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnExit.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.btnExit.Location = new System.Drawing.Point(156, 449);
			this.btnExit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(97, 28);
			this.btnExit.TabIndex = 6;
			this.btnExit.Text = "Exit";
			this.btnExit.UseVisualStyleBackColor = false;
			this.btnExit.Visible = false;
			// 
			// FlowSheetConfiguration
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.ClientSize = new System.Drawing.Size(408, 490);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FlowSheetConfiguration";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Flowsheet Configuration";
			this.Load += new System.EventHandler(this.FlowSheetConfiguration_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
