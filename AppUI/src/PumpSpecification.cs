/*
 * Edits and stores the settings of up to three pumps (feed, interpass and pre-product) as a tabbed
 * dialog over shared flowsheet state. On Load the form translates its texts and selects a tab.
 * LoadData then derives flows, temperatures and pressures from RO stage data and streams, reads
 * saved settings from the Pump table, and fills power and energy through Helper.CalculateHP.
 * Leave, KeyPress, TextChanged and CheckedChanged handlers filter input and recompute those
 * figures as the user edits. OK validates the feed pressures and rewrites the Pump table as three
 * fixed rows; Cancel skips that rewrite.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using AppUI.Properties;
using Data = WinflowsCalcDLL.Data;

namespace AppUI
{
	/// <summary>
	/// Pump Specification
	/// </summary>
	public class PumpSpecification : Form
	{
		/// <summary>
		/// These values are the Pump table keys. They are used with Rows.Find and as the first
		/// column of the rows written on OK.
		/// </summary>
		private enum TypeOfFeed
		{
			/// <summary>
			/// The numbers 1, 2 and 3 also appear as literal pump types in the calls to
			/// Helper.CalculateHP, Helper.CalculateEfficiency and GetInletStream, so they must stay
			/// in step with these values.
			/// </summary>
			Feed = 1,
			InterPass = 2,
			PreProduct = 3
		}

		/// <summary>
		/// tabControl1 holds the three pump pages. The constructor may remove some of them, but
		/// every page and its controls are still created and are read or written by LoadData and
		/// btnOK_Click.
		/// </summary>
		private FlatTabControl.FlatTabControl tabControl1;
		private TabPage feedPumpTabPage;
		private TabPage interpassPumpTabPage;
		private Label label3;
		private Label label2;
		private Label label1;
		private Label label9;
		private Label lblPressFeed;
		private Label lblFlowFeed;
		/// <summary>
		/// The NumericUpDown efficiency fields are hidden in the designer. Their ValueChanged
		/// handlers recompute power from them, while LoadData, the Leave handlers and OK work from
		/// the efficiency textboxes instead.
		/// </summary>
		private NumericUpDown nudFPumpEfficiency;
		private Label label10;
		private Button btnOK;
		private NumericUpDown nudIPPumpEfficiency;
		private Label label11;
		private Label label12;
		private Label lblIPHorsePower;
		private Label label14;
		private Label lblPressInter;
		private Label label17;
		private Label lblFlowInter;
		private Label label20;
		private TextBox txtFDischargePressure;
		private TextBox txtIPDischagrePressure;
		private TextBox txtFlowRate;
        private Label lblFHP;
		private TextBox txtIPFlowRate;
		private TabPage ProductPumpTabPage;
		private TextBox txtProdFlowRate;
		private TextBox txtProdDischagrePressure;
		private NumericUpDown nudProdPumpEfficiency;
		private Label label4;
        private Label label5;
        private Label lblProdHorsePower;
		private Label label13;
		private Label lblPressPre;
		private Label label19;
		private Label lblFlowPre;
		private Label label22;
		private NumericUpDown nudVFDEff;
		private NumericUpDown nudMotorEff;
		private Label label7;
		private Label label6;
		private NumericUpDown nudInterVFDEff;
		private NumericUpDown nudInterMotorEff;
		private Label label8;
		private Label label15;
		private NumericUpDown nudPreProdVFDEff;
		private NumericUpDown nudPreProdMotorEff;
		private Label label16;
		private Label label18;
		/// <summary>
		/// m_pageIndex holds the constructor's tab choice until Load. It stays 0 with the
		/// parameterless constructor, which selects the feed tab.
		/// </summary>
		private int m_pageIndex;
        /// <summary>
        /// txtFEC, txtIPEC and txtPPEC are Labels that show the energy figure written through
        /// CalculateHP's ref argument for feed, interpass and pre-product.
        /// </summary>
        private Label txtFEC;
        private Label label21;
        private Label txtIPEC;
        private Label label25;
        private Label txtPPEC;
        private Label label27;
        private TextBox txtIPressFeed;
        private Label lblIPressFeed;
        private Label label23;
        private TextBox txtIPressInter;
        private Label lblIPressInter;
        private Label label28;
        private TextBox txtIPressPre;
        private Label lblIPressPre;
        private Label label30;
        private Button btnCancel;
        private CheckBox chkAuto;
        private CheckBox chkInterAuto;
        private CheckBox chkProdAuto;
        private Label label29;
        private Label label26;
        private Label label24;
        private Label label33;
        private Label label32;
        private Label label31;
        private Label label36;
        private Label label35;
        private Label label34;
        private Label lblPower;
        private Label lblEnergy;
        private Label lblIEnergy;
        private Label lblIPower;
        private Label lblPEnergy;
        private Label lblPPower;
        private Label lblEnergyUnit;
        /// <summary>
        /// These nine textboxes hold the pump, motor and VFD efficiencies in percent. The designer
        /// seeds them with 75, 96 and 97, LoadData overwrites them from the Pump table, and OK
        /// stores their parsed values.
        /// </summary>
        private TextBox txtFPumpEfficiency;
        private TextBox txtVFDEff;
        private TextBox txtMotorEff;
        private TextBox txtInterVFDEff;
        private TextBox txtInterMotorEff;
        private TextBox txtIPPumpEfficiency;
        private TextBox txtPreProdVFDEff;
        private TextBox txtPreProdMotorEff;
        private TextBox txtProdPumpEfficiency;

        /// <summary>
        /// components stays null unless designer components are added to it, which is why Dispose
        /// checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The parameterless constructor keeps all three designer pages whatever the flowsheet
		/// holds, and leaves m_pageIndex at 0.
		/// </summary>
		public PumpSpecification()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The pageIndex is kept until Load, where it selects the initial tab. Only tabs for pumps
		/// present in the flowsheet are shown.
		/// </summary>
		public PumpSpecification(int projNum,string typeOfDg,int pageIndex)
		{
			// InitializeComponent must run first, because every statement below uses the tab
			// control and pages it creates.
			InitializeComponent();

			m_pageIndex = pageIndex;

			// Clearing removes every designer page so that interpass and pre-product tabs appear
			// only when those pumps exist. The page controls still exist and LoadData still fills
			// them.
			tabControl1.TabPages.Clear();
			// The feed page is always added first, so it stays the leftmost tab and the default
			// selection.
			tabControl1.TabPages.Add(feedPumpTabPage);
			if (FlowsheetData.isInterPump)
			{
				tabControl1.TabPages.Add(interpassPumpTabPage);
				// This choice of interpass tab title must match the one in LoadTransulate, which
				// replaces it when the language is Chinese.
				if (FlowsheetData.isTwoStage)
					interpassPumpTabPage.Text = "Interstage";
				else
					interpassPumpTabPage.Text = "Interpass 1-2";
			}

			// Pre-product is added last, giving the tab order feed, interpass, pre-product
			// whenever all three pumps exist.
			if (FlowsheetData.isPreProductPump)
				tabControl1.TabPages.Add(ProductPumpTabPage);
		}

		/// <summary>
		/// The vertical AliceBlue-to-LightSteelBlue gradient matches the colors given to
		/// tabControl1.
		/// </summary>
		private void Form_Paint(object sender, PaintEventArgs e)
		{
			// Width and Height are the outer size of the form, so the rectangle is larger than the
			// client area and the fill is clipped to the region the paint event covers.
			System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0,0,this.Width,this.Height),System.Drawing.Color.AliceBlue,System.Drawing.Color.LightSteelBlue,System.Drawing.Drawing2D.LinearGradientMode.Vertical);
		
			e.Graphics.FillRectangle(brush,0,0,this.Width,this.Height);
		}

		/// <summary>
		/// Recomputes interpass power and energy from the NumericUpDown values rather than the
		/// textboxes.
		/// </summary>
		private void nudIPPumpEfficiency_ValueChanged(object sender, System.EventArgs e)
		{
            // CalculateHP returns the power shown in the label and writes the energy figure into
            // the ref argument, so the local starts at zero before the call.
            float energyResult = 0;
            // Pump type 2 is used with the interpass boost converted to internal units. Like every
            // CalculateHP call in this form, the final argument is the feed discharge pressure
            // text.
            lblIPHorsePower.Text = Helper.CalculateHP(2, (float)nudIPPumpEfficiency.Value, (float)nudInterMotorEff.Value, (float)nudInterVFDEff.Value, (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressInter.Text), UnitHelper.PresUnit), ref energyResult, txtFDischargePressure.Text).ToString("0.00");
            txtIPEC.Text = energyResult.ToString("0.00");			
		}

		/// <summary>
		/// Recomputes feed power and energy from the NumericUpDown values rather than the
		/// textboxes.
		/// </summary>
		private void nudFPumpEfficiency_ValueChanged(object sender, System.EventArgs e)
		{
            float energyResult = 0;
            // Type 1 uses the feed inlet pressure in internal units, and power is formatted with
            // two decimals.
            lblFHP.Text = Helper.CalculateHP(1, (float)nudFPumpEfficiency.Value,(float)nudMotorEff.Value, (float)nudVFDEff.Value,(float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressFeed.Text), UnitHelper.PresUnit),ref energyResult,txtFDischargePressure.Text).ToString("0.00");
            txtFEC.Text = energyResult.ToString("0.00");
        }

		private void PumpSpecification_Load(object sender, System.EventArgs e)
		{
            LoadTransulate();
			// Pages are looked up by their Name, so these keys must match the designer names. Any
			// other index leaves the default selection.
			switch (m_pageIndex)
			{
				case 0:
					tabControl1.SelectedTab = tabControl1.TabPages["feedPumpTabPage"];
					break;
				case 1:
					tabControl1.SelectedTab = tabControl1.TabPages["interpassPumpTabPage"];
					break;
				case 2:
					tabControl1.SelectedTab = tabControl1.TabPages["ProductPumpTabPage"];
					break;
			}

			// Data is loaded after translation and tab selection so computed texts are not
			// replaced by resource strings.
			LoadData();
		}

        /// <summary>
        /// Only display texts change here. No flowsheet data is read apart from isTwoStage, so
        /// running it before LoadData depends on nothing LoadData sets.
        /// </summary>
        private void LoadTransulate()
        {
            // Only Chinese is translated; for any other language the designer's English texts
            // remain.
            if (Globals.cmbLanguage == "Chinese")
            {
                // The Chinese resource set must be loaded before the ControlValue lookups below,
                // which read their keys from it.
                Utility.SettingCulture("AppUI.ChineseResx.PumpSpecification");
                this.Text = Utility.ControlValue("frmPumpSpec");
                this.feedPumpTabPage.Text = Utility.ControlValue("tabFeed");
                // The interpass title repeats the constructor's choice: Interstage resources for a
                // two-stage layout, Interpass otherwise.
                if (WinflowsCalcDLL.FlowsheetData.isTwoStage)
                    this.interpassPumpTabPage.Text = Utility.ControlValue("tabInterStage");
                else
                    this.interpassPumpTabPage.Text = Utility.ControlValue("tabInter");
                this.ProductPumpTabPage.Text = Utility.ControlValue("tabPre");

                // These are the feed page texts. The interpass and pre-product blocks below reuse
                // the same keys, except that their inlet row takes PressureBoost instead of
                // inletpre.
                this.label1.Text = Utility.ControlValue("lblFlowrate");
                this.label2.Text = Utility.ControlValue("lblDischargePre");
                this.label23.Text = Utility.ControlValue("inletpre");
                this.label3.Text = Utility.ControlValue("lblPower");
                this.label21.Text = Utility.ControlValue("EnergyConsumption");
                this.chkAuto.Text = Utility.ControlValue("AutoEfficiencies");
                this.label10.Text = Utility.ControlValue("pumpEfficiency");
                this.label6.Text = Utility.ControlValue("MotorEffiency");
                this.label7.Text = Utility.ControlValue("VFDEfficiency");

                this.label20.Text = Utility.ControlValue("lblFlowrate");
                this.label17.Text = Utility.ControlValue("lblDischargePre");
                this.label28.Text = Utility.ControlValue("PressureBoost");
                this.label14.Text = Utility.ControlValue("lblPower");
                this.label25.Text = Utility.ControlValue("EnergyConsumption");
                this.chkInterAuto.Text = Utility.ControlValue("AutoEfficiencies");
                this.label11.Text = Utility.ControlValue("pumpEfficiency");
                this.label15.Text = Utility.ControlValue("MotorEffiency");
                this.label8.Text = Utility.ControlValue("VFDEfficiency");

                this.label22.Text = Utility.ControlValue("lblFlowrate");
                this.label19.Text = Utility.ControlValue("lblDischargePre");
                this.label30.Text = Utility.ControlValue("PressureBoost");
                this.label13.Text = Utility.ControlValue("lblPower");
                this.label27.Text = Utility.ControlValue("EnergyConsumption");
                this.chkProdAuto.Text = Utility.ControlValue("AutoEfficiencies");
                this.label4.Text = Utility.ControlValue("pumpEfficiency");
                this.label18.Text = Utility.ControlValue("MotorEffiency");
                this.label16.Text = Utility.ControlValue("VFDEfficiency");

                // The buttons and the energy unit note are shared by all pages, so they are
                // translated once.
                this.btnOK.Text = Utility.ControlValue("btnOK");
                this.btnCancel.Text = Utility.ControlValue("btnCancel");
                this.lblEnergyUnit.Text = Utility.ControlValue("lblEnergyUnit");
            }
        }

		/// <summary>
		/// LoadData runs once from Load. It reads RODataHelper.roData at indexes 0, 1 and 2 even
		/// when the interpass or pre-product pump is absent, so three stages must exist.
		/// </summary>
		private void LoadData()
		{
			// local vars
			float hp=0, cp=0, cr=0, cm=0, rcc=0;

            // Unit labels follow the flowsheet's flow, pressure and power unit settings.
            lblFlowPre.Text = lblFlowInter.Text = lblFlowFeed.Text = UnitHelper.GetUnitName((short)FlowsheetData.Units.FlowVolume, UnitHelper.FlowUnit);

			lblIPressFeed.Text = lblIPressInter.Text = lblIPressPre.Text = lblPressFeed.Text = lblPressInter.Text = lblPressPre.Text =
				UnitHelper.GetUnitName((short)FlowsheetData.Units.Pressure,UnitHelper.PresUnit);

            lblPPower.Text = lblIPower.Text = lblPower.Text =
                UnitHelper.GetUnitName((short)FlowsheetData.Units.Power, UnitHelper.PowerUnit);

            // Globals.Temperature is overwritten for each pump and is left holding the temperature
            // of stream 24 after LoadData returns. DensityFromMolal receives it explicitly, so
            // each assignment must precede its density call.
            Globals.Temperature =WinflowsCalcDLL.Data.WinflowsData.streams[6].Temperature;
            // Stage 0, bank 0 feed ions are reduced to grams of solute per kilogram of water and
            // then to a weight percent. The density call needs that value together with the
            // temperature just set.
            cp = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[0],0)));
			cr = (float)Chemistry.DensityFromMolal(cp,Globals.Temperature);
			// cm first holds the raw bank 0 stage feed flow, before GetFlowValue rescales it.
			cm = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[0],0);
			// Stage feed flow is converted using the solution density and concentration just
			// computed, then converted to the display flow unit.
			cm = (float)WinflowsCalcDLL.Utility.Utilities.GetFlowValue(cm,cr,cp);

            //To UnitHelper converting
            txtFlowRate.Text = UnitHelper.ToExtFlow(cm, UnitHelper.FlowUnit).ToString("0.0");

			if (FlowsheetData.isERI)
			{
				// The ERD type comes from the first column of the first ERDLocator row and stays 0
				// when that table is empty.
				int en_type = 0;
				double en_flow = 0.0;
				if (Data.WinflowsData.ERDLocator.Rows.Count > 0)
				{ en_type = Convert.ToInt32(Data.WinflowsData.ERDLocator.Rows[0][0]);}
				// Only type 2 takes the two-row sum. Every other value, including the default 0,
				// takes the single-row branch.
				if (en_type == 2)
				{
					// Type 2 sums WorkExchanger rows 7 and 15, so the table must hold at least 16
					// rows. Other types use row 7 only. The result replaces the flow computed
					// above and is shown with two decimals.
					if (Data.WinflowsData.WorkExchanger.Rows.Count > 0)
					{
						// Each WorkExchanger Value is passed through ToExtFlow with UNIT_CMS. The
						// two results are summed, and the sum is passed through ToExtFlow again
						// with the display flow unit.
						en_flow = UnitHelper.ToExtFlow(Convert.ToDouble(Data.WinflowsData.WorkExchanger.Rows[7]["Value"]), UnitHelper.UNIT_CMS) + UnitHelper.ToExtFlow(Convert.ToDouble(Data.WinflowsData.WorkExchanger.Rows[15]["Value"]), UnitHelper.UNIT_CMS);
                        txtFlowRate.Text = (UnitHelper.ToExtFlow(en_flow, UnitHelper.FlowUnit)).ToString("0.00");
					}
				}
				else
				{
					if (Data.WinflowsData.WorkExchanger.Rows.Count > 0)
					{
                        // Only row 7 is read here, so the table must hold at least eight rows.
                        en_flow = UnitHelper.ToExtFlow(Convert.ToDouble(Data.WinflowsData.WorkExchanger.Rows[7]["Value"]), UnitHelper.UNIT_CMS);		
						txtFlowRate.Text = (UnitHelper.ToExtFlow(en_flow, UnitHelper.FlowUnit)).ToString("0.00");
					}
				}
			}

			// The interpass temperature comes from stream 16 in a two-stage layout and from stream
			// 14 otherwise.
			if (FlowsheetData.isTwoStage)
				Globals.Temperature=WinflowsCalcDLL.Data.WinflowsData.streams[16].Temperature;
			else
				Globals.Temperature=WinflowsCalcDLL.Data.WinflowsData.streams[14].Temperature;

            // The interpass flow repeats the feed calculation, using stage 1, bank 0.
            cp = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[1], 0)));
			cr = (float)Chemistry.DensityFromMolal(cp,Globals.Temperature);
			cm = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[1],0);
			cm = (float)WinflowsCalcDLL.Utility.Utilities.GetFlowValue(cm,cr,cp);

            //To UnitHelper converting
            txtIPFlowRate.Text = UnitHelper.ToExtFlow(cm,UnitHelper.FlowUnit).ToString("0.0");

			// Stream 24 matches GetInletStream's pre-product index, and stage 2 supplies the ions
			// and flow.
			Globals.Temperature=WinflowsCalcDLL.Data.WinflowsData.streams[24].Temperature;
            cp = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[2], 0)));
			cr = (float)Chemistry.DensityFromMolal(cp,Globals.Temperature);
			cm = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[2], 0);
			cm = (float)WinflowsCalcDLL.Utility.Utilities.GetFlowValue(cm,cr,cp);

            //To UnitHelper converting
            txtProdFlowRate.Text = UnitHelper.ToExtFlow(cm,UnitHelper.FlowUnit).ToString("0.0");
  
			// When the discharge pressure is not user-set, the stage feed pressure is shown and
			// the box is disabled. Otherwise the box becomes editable.
			if (!Globals.isRO1PumpDischargePressure)
			{
                // Every discharge pressure shown on the form uses three decimals.
                txtFDischargePressure.Text = UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[0], 0),UnitHelper.PresUnit).ToString("0.000");
				// Disabling the box keeps the computed value from being edited, but OK still
				// stores whatever the box shows.
				txtFDischargePressure.Enabled=false;
			}
			else if (Globals.isRO1PumpDischargePressure)
			{
				// The Count check only rules out an empty table. The positional indexes 0, 1 and 2
				// assume the three rows that btnOK_Click writes. A stored discharge pressure of
				// zero means unset, so the stage feed pressure is shown instead.
				if (Data.WinflowsData.Pump.Rows.Count > 0)
				{
                    // The zero test is on the converted value. A stored zero stays zero after
                    // conversion, so it falls through to the stage feed pressure.
                    if (UnitHelper.ToExtPres(Utilities.GetValue(Data.WinflowsData.Pump.Rows[0]["DischargePress"]),UnitHelper.PresUnit) != 0.0)
					{
                        txtFDischargePressure.Text = UnitHelper.ToExtPres(Utilities.GetValue(Data.WinflowsData.Pump.Rows[0]["DischargePress"]), UnitHelper.PresUnit).ToString("0.000");
					}
					else 
					{
                        txtFDischargePressure.Text = UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[0], 0),UnitHelper.PresUnit).ToString("0.000");
					}
				}
				else txtFDischargePressure.Text = "0";

				// The designer sets both ReadOnly and Enabled against editing on every discharge
				// box, so both must be cleared to allow input.
				txtFDischargePressure.ReadOnly=false;
				txtFDischargePressure.Enabled = true;
			}


			// The interpass and pre-product discharge boxes follow the same rules as the feed box,
			// using Pump rows 1 and 2 and stages 1 and 2.
			if (!Globals.isRO2PumpDischargePressure)
			{
                txtIPDischagrePressure.Text = UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0),UnitHelper.PresUnit).ToString("0.000");
				txtIPDischagrePressure.Enabled=false;
			}
			else if (Globals.isRO2PumpDischargePressure)
			{
				if (Data.WinflowsData.Pump.Rows.Count > 0)
				{
                    if (UnitHelper.ToExtPres((Utilities.GetValue(Data.WinflowsData.Pump.Rows[1]["DischargePress"])), UnitHelper.PresUnit) != 0.0)
					{
                        txtIPDischagrePressure.Text = UnitHelper.ToExtPres(Utilities.GetValue(Data.WinflowsData.Pump.Rows[1]["DischargePress"]), UnitHelper.PresUnit).ToString("0.000");
					}
					else 
					{
                        txtIPDischagrePressure.Text = UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0),UnitHelper.PresUnit).ToString("0.000");
					}
				}
				else txtIPDischagrePressure.Text = "0";

				txtIPDischagrePressure.ReadOnly=false;
				txtIPDischagrePressure.Enabled = true;
			}


			if (!Globals.isRO3PumpDischargePressure)
			{
                txtProdDischagrePressure.Text = UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0), UnitHelper.PresUnit).ToString("0.000");
				txtProdDischagrePressure.Enabled=false;
			}
			else if (Globals.isRO3PumpDischargePressure)
			{
				if (Data.WinflowsData.Pump.Rows.Count > 0)
				{
                    if (UnitHelper.ToExtPres(Utilities.GetValue(Data.WinflowsData.Pump.Rows[2]["DischargePress"]), UnitHelper.PresUnit) != 0.0)
					{
                        txtProdDischagrePressure.Text = UnitHelper.ToExtPres(Utilities.GetValue(Data.WinflowsData.Pump.Rows[2]["DischargePress"]), UnitHelper.PresUnit).ToString("0.000");
					}
					else 
					{
                        txtProdDischagrePressure.Text = UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0),UnitHelper.PresUnit).ToString("0.000");
					}
				}
				else txtProdDischagrePressure.Text = "0";

				txtProdDischagrePressure.ReadOnly=false;
				txtProdDischagrePressure.Enabled = true;
			}


			// With a turbo on stage 1, its inlet pressure overrides whatever discharge pressure
			// was chosen above.
			if (FlowsheetData.isTurbo && (Globals.TurboOnStage == 1))
			{
				// Only the text changes here. The box keeps whatever Enabled state the branches
				// above gave it.
				txtFDischargePressure.Text =  UnitHelper.ToExtPres(Globals.TurboInletPressure, UnitHelper.PresUnit).ToString("0.000");
			}

			if (!Globals.isRO2PumpDischargePressure)
			{
                txtIPDischagrePressure.Text = UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0),UnitHelper.PresUnit).ToString("0.000");
			}

			if (!Globals.isRO3PumpDischargePressure)
			{
                txtProdDischagrePressure.Text = UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0), UnitHelper.PresUnit).ToString("0.000");
			}

            // Inlet pressures default to zero. The interpass and pre-product boxes are disabled
            // because they hold boosts computed from stage pressures below.
            txtIPressFeed.Text = txtIPressPre.Text = txtIPressInter.Text = Globals.ZeroValue.ToString("0.00");
            // Disabled boxes still raise TextChanged when LoadData writes them, so interpass and
            // pre-product power refresh as the boosts are set.
            txtIPressInter.Enabled = false;
            txtIPressPre.Enabled = false;
				
			DataRow drPumpFeed=null;
			// Rows.Find looks up the Pump table by its key column, which holds the TypeOfFeed
			// value. A null result leaves the designer defaults in place.
			drPumpFeed=Data.WinflowsData.Pump.Rows.Find((int)TypeOfFeed.Feed);
			if (drPumpFeed != null) 
			{
                // The saved inlet pressure replaces the zero default and is shown in the display
                // unit with two decimals. Its TextChanged event also recomputes feed power.
                txtIPressFeed.Text = UnitHelper.ToExtPres(Utilities.GetValue(drPumpFeed["InletPress"]), WinflowsCalcDLL.Data.UnitHelper.PresUnit).ToString("0.00");
                // Efficiencies are shown exactly as stored, without fixed formatting.
                txtFPumpEfficiency.Text = Utilities.GetValue(drPumpFeed["Efficiency"]).ToString();
                // Setting Checked raises CheckedChanged, which enables or disables the efficiency
                // boxes to match.
                chkAuto.Checked = Convert.ToBoolean(drPumpFeed["isAuto"]);
                txtMotorEff.Text = Utilities.GetValue(drPumpFeed["MotorEff"]).ToString();
                txtVFDEff.Text = Utilities.GetValue(drPumpFeed["VFDEff"]).ToString();
			}

			DataRow drPumpInterpass=null;
			// Interpass settings are read only when the row with key 2 exists; otherwise the boost
			// stays at its zero default.
			drPumpInterpass=Data.WinflowsData.Pump.Rows.Find((int)TypeOfFeed.InterPass);
			if(drPumpInterpass != null) 
			{
				// The boost is the next stage's feed pressure minus the lowest back pressure over
				// the banks of the first stage. For example, a stage-2 feed of 200 psi and bank
				// back pressures of 30, 25 and 28 psi give a minimum of 25 and a boost of 175.
				double dlast = 0;
				double mindlast = 0;
				// i is the number of stage-1 banks. It is reused below as the count that gives the
				// last bank index.
				int i = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);
                mindlast = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[0], 0), UnitHelper.PresUnit);
				// The loop starts at bank 0 again, which only repeats the seed comparison. When i
				// is zero, the seed alone remains.
				for (int j = 0; j < i; j++)
				{
                    dlast = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[0], j), UnitHelper.PresUnit);
					if (dlast<mindlast)
					{
						mindlast=dlast;
					}
				}
                txtIPressInter.Text = (UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0), UnitHelper.PresUnit) - mindlast).ToString("0.000");
				// In a two-stage layout the boost is taken from the concentrate pressure of the
				// last bank (index i - 1) instead, so at least one bank is required. For example,
				// 200 psi feed minus 180 psi concentrate gives 20.
				if(FlowsheetData.isTwoStage)
				{
                    txtIPressInter.Text = (UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0), UnitHelper.PresUnit) - UnitHelper.ToExtPres(RODataHelper.GetROStageConcPress(RODataHelper.roData[0], i - 1), UnitHelper.PresUnit)).ToString("0.000");
				}
                    // Setting Checked raises chkInterAuto_CheckedChanged, which disables the
                    // efficiency boxes when the saved flag is true.
                    chkInterAuto.Checked = Convert.ToBoolean(drPumpInterpass["isAuto"]);
                    txtIPPumpEfficiency.Text = Utilities.GetValue(drPumpInterpass["Efficiency"]).ToString();
                    txtInterMotorEff.Text = Utilities.GetValue(drPumpInterpass["MotorEff"]).ToString();
                    txtInterVFDEff.Text = Utilities.GetValue(drPumpInterpass["VFDEff"]).ToString();
			}

			DataRow drPumpProd=null;
			// The pre-product boost takes the stage-3 feed pressure minus the lowest back pressure
			// over the stage-2 banks, with no two-stage variant.
			drPumpProd=Data.WinflowsData.Pump.Rows.Find((int)TypeOfFeed.PreProduct);
			if(drPumpProd != null) 
			{
				double dlast = 0;
				double mindlast = 0;
				int i = RODataHelper.GetRONumBanks(RODataHelper.roData[1]);
                mindlast = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[1], 0), UnitHelper.PresUnit);
				for (int j = 0; j < i; j++)
				{
                    dlast = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[1], j), UnitHelper.PresUnit);
					if (dlast<mindlast)
					{
						mindlast=dlast;
					}
				}
                txtIPressPre.Text = (UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0), UnitHelper.PresUnit) - mindlast).ToString("0.000");
                // As for the interpass pump, the auto flag is applied before the efficiency texts
                // are filled.
                chkProdAuto.Checked = Convert.ToBoolean(drPumpProd["isAuto"]);
                txtProdPumpEfficiency.Text = Utilities.GetValue(drPumpProd["Efficiency"]).ToString();
                txtPreProdMotorEff.Text = Utilities.GetValue(drPumpProd["MotorEff"]).ToString();
                txtPreProdVFDEff.Text = Utilities.GetValue(drPumpProd["VFDEff"]).ToString();
			}

			// rcc is passed by ref, so it is reset before each call and one pump's energy never
			// seeds the next.
			rcc=0f;
            // In auto mode the computed efficiency overrides the value loaded from the Pump table.
            if (chkAuto.Checked)
            {
                // CalculateEfficiency yields a fraction; it is scaled to percent and written back
                // to the first Pump row as text. For example, 0.8123 is stored as "81.23".
                txtFPumpEfficiency.Text = string.Format("{0:0.00}", Helper.CalculateEfficiency(1) * 100);
					
                if (Data.WinflowsData.Pump.Rows.Count > 0)
                {
                    Data.WinflowsData.Pump.Rows[0]["Efficiency"] = txtFPumpEfficiency.Text;
                }

                // hp is still 0 here, so the label shows 0.00 until the recompute further down
                // sets it.
                lblFHP.Text = hp.ToString("0.00");
                // Only the ref energy is kept from this call; its returned power is not assigned.
                Helper.CalculateHP(1, (float)Utilities.GetValue(txtFPumpEfficiency.Text), (float)Utilities.GetValue(txtMotorEff.Text), (float)Utilities.GetValue(txtVFDEff.Text), (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressFeed.Text), WinflowsCalcDLL.Data.UnitHelper.PresUnit), ref rcc,txtFDischargePressure.Text);
                txtFEC.Text = rcc.ToString("0.00");
            }

            rcc = 0f;
            // An exception here, such as Rows.Find(2) returning no row, is swallowed so the dialog
            // still opens. The unconditional recompute further down fills power and energy again.
            if (chkInterAuto.Checked && FlowsheetData.isInterPump)
            {
                // The interpass auto path also requires the interpass pump to exist, unlike the
                // feed path.
                txtIPPumpEfficiency.Text = string.Format("{0:0.00}", (Helper.CalculateEfficiency(2) * 100));
                try
                {
                    if (Data.WinflowsData.Pump.Rows.Count > 0)
                    {
                        // Row 1 is taken by position, relying on the Feed, InterPass, PreProduct
                        // order that OK writes.
                        Data.WinflowsData.Pump.Rows[1]["Efficiency"] = txtIPPumpEfficiency.Text;
                        // This path passes the stored InletPress directly, already in internal
                        // units, rather than converting the boost textbox.
                        Helper.CalculateHP(2, (float)Utilities.GetValue(txtIPPumpEfficiency.Text),(float)Utilities.GetValue(txtInterMotorEff.Text),(float)Utilities.GetValue(txtInterVFDEff.Text), (float)(Utilities.GetValue(Data.WinflowsData.Pump.Rows.Find(2)["InletPress"])),ref rcc,txtFDischargePressure.Text);
                        txtIPEC.Text = rcc.ToString("0.00");
                    }
                }
                catch (Exception)
                { }
            }

            rcc = 0;
            if (chkProdAuto.Checked && FlowsheetData.isPreProductPump)
            {
                // Type 3 efficiency is scaled to percent like the others; for example, 0.7 becomes
                // 70.00.
                txtProdPumpEfficiency.Text = string.Format("{0:0.00}", Helper.CalculateEfficiency(3) * 100);
                try
                {
                    if (Data.WinflowsData.Pump.Rows.Count > 0)
                    {
                        // Row 2 is the pre-product row by position.
                        Data.WinflowsData.Pump.Rows[2]["Efficiency"] = txtProdPumpEfficiency.Text;
                        // Unlike the interpass path, this path converts the displayed boost to
                        // internal units.
                        Helper.CalculateHP(3, (float)Utilities.GetValue(txtProdPumpEfficiency.Text), (float)Utilities.GetValue(txtPreProdMotorEff.Text), (float)Utilities.GetValue(txtPreProdVFDEff.Text), (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressPre.Text), UnitHelper.PresUnit), ref rcc,txtFDischargePressure.Text);
                        txtPPEC.Text = rcc.ToString("0.00");
                    }
                }
                catch (Exception)
                { }
            }

			// Power and energy are recomputed for all three pumps whatever the auto flags, so the
			// labels always reflect the final textbox values. Power is shown with one decimal
			// here, two in the event handlers.
			rcc=0f;
			lblFHP.Text = Helper.CalculateHP(1, (float)Utilities.GetValue(txtFPumpEfficiency.Text),(float)Utilities.GetValue(txtMotorEff.Text), (float)Utilities.GetValue(txtVFDEff.Text), (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressFeed.Text), WinflowsCalcDLL.Data.UnitHelper.PresUnit), ref rcc,txtFDischargePressure.Text).ToString("0.0");
			txtFEC.Text = rcc.ToString("0.00");

			rcc=0f;
            lblIPHorsePower.Text = Helper.CalculateHP(2, (float)Utilities.GetValue(txtIPPumpEfficiency.Text), (float)Utilities.GetValue(txtInterMotorEff.Text), (float)Utilities.GetValue(txtInterVFDEff.Text), (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressInter.Text), WinflowsCalcDLL.Data.UnitHelper.PresUnit), ref rcc, txtFDischargePressure.Text).ToString("0.0");
			txtIPEC.Text = rcc.ToString("0.00");
            
            // The pre-product power label is computed even when its tab is hidden, as the
            // interpass one is.
            lblProdHorsePower.Text = Helper.CalculateHP(3, (float)Utilities.GetValue(txtProdPumpEfficiency.Text), (float)Utilities.GetValue(txtPreProdMotorEff.Text), (float)Utilities.GetValue(txtPreProdVFDEff.Text), (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressPre.Text), WinflowsCalcDLL.Data.UnitHelper.PresUnit), ref rcc, txtFDischargePressure.Text).ToString("0.0");
			txtPPEC.Text = rcc.ToString("0.00");

            //Refresh strean 0 pressure information by inlet pressure
            WinflowsCalcDLL.Data.StreamsHelper.SetStreamPressure(0,(float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressFeed.Text), WinflowsCalcDLL.Data.UnitHelper.PresUnit));
		}

		/// <summary>
		/// Validation reads only the feed discharge and feed inlet boxes. Interpass and pre-product
		/// values are stored without checks.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// OK is set first so every path that does not return closes the dialog, because btnOK
			// is the AcceptButton. Each rejection sets None and returns, which keeps the dialog
			// open with focus on the bad field.
			this.DialogResult =DialogResult.OK;		
			
			// RO1 pump discharge pressure must be greater than osmotic pressure.
			if (Globals.isRO1PumpDischargePressure)
			{
				// The osmotic check only runs when the user supplies the feed discharge pressure.
				// It compares internal units against the osmotic pressure of stream 0. It is
				// skipped for NF elements, because IsElementNF is refreshed by FindIf_isElementNF
				// just before the test.
				double[] concPairs = new double[(int)ArrayCalculation.MAX_PAIRS];
                // concPairs is a zero-initialized array of MAX_PAIRS entries. It is passed to the
                // osmotic calculation along with stream 0's ions, temperature and pH.
                double osmPressure = Chemistry.OsmoticPressureFromPairs(Data.WinflowsData.streams[0].Ions, concPairs, Data.WinflowsData.streams[0].Temperature, Data.WinflowsData.streams[0].PH, false);
                if (UnitHelper.ToIntPres(Utilities.GetValue(txtFDischargePressure.Text), WinflowsCalcDLL.Data.UnitHelper.PresUnit) < osmPressure)
                {
                    FlowsheetData.FindIf_isElementNF((int)FlowsheetData.Element.Recorder);
                    if (!FlowsheetData.IsElementNF)
                    {
                        // Any language setting other than exactly English gets the Chinese prompt.
                        if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                        {
                            if (MessageBox.Show("The chosen discharge pressure is less than the feed osmotic pressure (" + UnitHelper.ToExtPres(osmPressure,UnitHelper.PresUnit).ToString("0.00") + " " + UnitHelper.GetUnitName((short)FlowsheetData.Units.Pressure,UnitHelper.PresUnit) + "). \nDo you want to input this discharge pressure anyway?", Application.ProductName,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Yes keeps OK and continues on to the inlet check rather than
                                // returning.
                                this.DialogResult = DialogResult.OK;
                            }
                            else
                            {
                                this.DialogResult = DialogResult.None;
                                txtFDischargePressure.Focus();
                                return;
                            }
                        }
                        else
                        {
                            if (MessageBox.Show("目前所输入的高压泵输出压力要低于进水渗透压 (" + UnitHelper.ToExtPres(osmPressure,UnitHelper.PresUnit).ToString("0.00")  + " " + UnitHelper.GetUnitName((short)FlowsheetData.Units.Pressure,UnitHelper.PresUnit) + "). \n请确认是否继续？", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                this.DialogResult = DialogResult.OK;
                            }
                            else
                            {
                                this.DialogResult = DialogResult.None;
                                txtFDischargePressure.Focus();
                                return;
                            }
                        }
                    }
				}
			}

            // The inlet check runs only for a positive discharge pressure. Both values are in the
            // display unit, so they compare directly. For example, an inlet of 50 against a
            // discharge of 40 is rejected, while a discharge of 0 skips the check.
            if (Utilities.GetValue(txtFDischargePressure.Text) > 0)
            {            
                if (Utilities.GetValue(txtIPressFeed.Text) > Utilities.GetValue(txtFDischargePressure.Text))
                {
                    if (WinflowsCalcDLL.Globals.cmbLanguage == "English") MessageBox.Show("Feed inlet pressure should not be greater than pump discharge pressure", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("进水压力不应大于泵出水压力", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    txtIPressFeed.Focus();
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            // The Pump table is emptied and rewritten as exactly three rows in the fixed order
            // Feed, InterPass, PreProduct, even for pumps whose tab is hidden. LoadData reads
            // DischargePress by position (Rows[0], Rows[1], Rows[2]), so this order and count must
            // be kept. Columns are type key, isAuto, inlet pressure (internal units), pump, motor
            // and VFD efficiency (percent), discharge pressure (internal units).
            Data.WinflowsData.Pump.Rows.Clear();
            // Pump, motor and VFD efficiencies go in as parsed numbers, whereas LoadData writes
            // the auto efficiency into the table as text.
            Data.WinflowsData.Pump.Rows.Add(new object[] { Convert.ToInt32(TypeOfFeed.Feed), chkAuto.Checked, UnitHelper.ToIntPres(Utilities.GetValue(txtIPressFeed.Text),UnitHelper.PresUnit), Utilities.GetValue(txtFPumpEfficiency.Text), Utilities.GetValue(txtMotorEff.Text), Utilities.GetValue(txtVFDEff.Text), UnitHelper.ToIntPres(Utilities.GetValue(txtFDischargePressure.Text),UnitHelper.PresUnit) });
            // The interpass inlet column stores the displayed boost converted to internal units.
            // The interpass auto path in LoadData reads it back without conversion.
            Data.WinflowsData.Pump.Rows.Add(new object[] { Convert.ToInt32(TypeOfFeed.InterPass), chkInterAuto.Checked, UnitHelper.ToIntPres(Utilities.GetValue(txtIPressInter.Text),UnitHelper.PresUnit), Utilities.GetValue(txtIPPumpEfficiency.Text), Utilities.GetValue(txtInterMotorEff.Text), Utilities.GetValue(txtInterVFDEff.Text), UnitHelper.ToIntPres(Utilities.GetValue(txtIPDischagrePressure.Text), UnitHelper.PresUnit)});
            // The pre-product row is written even when that pump does not exist, keeping the row
            // count at three.
            Data.WinflowsData.Pump.Rows.Add(new object[] { Convert.ToInt32(TypeOfFeed.PreProduct), chkProdAuto.Checked, UnitHelper.ToIntPres(Utilities.GetValue(txtIPressPre.Text),UnitHelper.PresUnit), Utilities.GetValue(txtProdPumpEfficiency.Text), Utilities.GetValue(txtPreProdMotorEff.Text), Utilities.GetValue(txtPreProdVFDEff.Text), UnitHelper.ToIntPres(Utilities.GetValue(txtProdDischagrePressure.Text),UnitHelper.PresUnit) });
		}

		/// <summary>
		/// Recomputes pre-product power and energy from the NumericUpDown values rather than the
		/// textboxes.
		/// </summary>
		private void nudPreProdVFDEff_ValueChanged(object sender, System.EventArgs e)
		{
            float energyResult = 0;
            // Type 3 is used with the pre-product boost converted to internal units, and power
            // takes two decimals.
            lblProdHorsePower.Text = Helper.CalculateHP(3, (float)nudProdPumpEfficiency.Value,(float)nudPreProdMotorEff.Value,(float)nudPreProdVFDEff.Value,(float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressPre.Text),UnitHelper.PresUnit),ref energyResult,txtFDischargePressure.Text).ToString("0.00");
            txtPPEC.Text = energyResult.ToString("0.00");
		}

		/// <summary>
		/// Maps a pump type (1 feed, 2 interpass, 3 pre-product) to its inlet stream index. It
		/// returns 0 when the flowsheet has no such pump.
		/// </summary>
		private int GetInletStream(int type)
		{
			// type : 1 - Pump Feed
			//        2 - InterPass
			//        3 - PreProduct
			int inlStream = 0;
			// Type 1 always maps to stream 6, the same stream LoadData reads the feed temperature
			// from.
			if(type == 1)
				inlStream = 6;
			else if(type == 2)
			{
				// isTwoPass is tested before isTwoStage, so when both are set, type 2 maps to
				// stream 14.
				if (FlowsheetData.isTwoPass)
					inlStream=14;
				else if(FlowsheetData.isTwoStage)
					inlStream=15;
				else
					inlStream=0;
			}
			else
			{
				// Every type other than 1 or 2 lands here, so a type of 0 or 4 is treated as
				// pre-product.
				if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
					inlStream=24;
				else
					inlStream=0;
			}
			return inlStream;
		}

		/// <summary>
		/// The designer wires this to txtIPressFeed.TextChanged. Power that is NaN or negative and
		/// energy that is infinite or negative are shown as 0.
		/// </summary>
		private void txtFDischargePressure_TextChanged(object sender, System.EventArgs e)
		{
			float frcc = 0f;
			float horsePower;

            // The current texts are read, not the hidden NumericUpDown values, so the result
            // agrees with the Leave handlers.
            horsePower = Helper.CalculateHP(1,(float)Utilities.GetValue(txtFPumpEfficiency.Text),(float)Utilities.GetValue(txtMotorEff.Text),(float)Utilities.GetValue(txtVFDEff.Text),(float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressFeed.Text),UnitHelper.PresUnit),ref frcc,txtFDischargePressure.Text);
			// For example, a returned power of -3.2 is displayed as 0.00.
			if (float.IsNaN(horsePower) || horsePower<0f)
				horsePower=0f;

			lblFHP.Text=horsePower.ToString("0.00");
			if(float.IsInfinity(frcc) || frcc<0f)
				frcc=0f;

			txtFEC.Text=frcc.ToString("0.00");
		}

		/// <summary>
		/// Auto efficiencies disable the manual pump, motor and VFD boxes; unchecking re-enables
		/// them.
		/// </summary>
		private void chkAuto_CheckedChanged(object sender, System.EventArgs e)
		{           
            // The sender is cast to CheckBox, so this handler must be wired only to check boxes.
            // It runs both on user clicks and when LoadData assigns Checked.
            txtFPumpEfficiency.Enabled = !(((CheckBox)sender).Checked);
            txtVFDEff.Enabled = !(((CheckBox)sender).Checked);			
            txtMotorEff.Enabled = !(((CheckBox)sender).Checked);
		}

        /// <summary>
        /// The same rule as the feed handler, applied to the interpass efficiency boxes.
        /// </summary>
        private void chkInterAuto_CheckedChanged(object sender, System.EventArgs e)
        {            
            txtIPPumpEfficiency.Enabled = !(((CheckBox)sender).Checked);
            txtInterVFDEff.Enabled = !(((CheckBox)sender).Checked);
            txtInterMotorEff.Enabled = !(((CheckBox)sender).Checked);
		}

		/// <summary>
		/// The same rule, applied to the pre-product efficiency boxes.
		/// </summary>
		private void chkProdAuto_CheckedChanged(object sender, System.EventArgs e)
		{
			txtProdPumpEfficiency.Enabled = !(((CheckBox)sender).Checked);
            txtPreProdVFDEff.Enabled = !(((CheckBox)sender).Checked);
            txtPreProdMotorEff.Enabled = !(((CheckBox)sender).Checked);
		}

        /// <summary>
        /// Shared by the inlet pressure and discharge pressure boxes. The range is checked in
        /// internal units and converted for the message. An out-of-range value is cleared and focus
        /// is returned.
        /// </summary>
        private void txtIPressFeed_Leave(object sender, EventArgs e)
        {
            // The limits are in internal pressure units. For the message, min is converted to the
            // display unit as it is, and max is rounded to two decimals.
            double min = 0;
            double max = 680.4572672836146;

            string unit = UnitHelper.GetUnitName((short)FlowsheetData.Units.Pressure, UnitHelper.PresUnit);
            // The value is converted to internal units first, so the fixed limits apply whatever
            // display unit is chosen.
            double value = UnitHelper.ToIntPres(Utilities.GetValue((sender as TextBox).Text), UnitHelper.PresUnit);

            // A value outside the range raises the message, empties the box and returns focus to
            // it. The reformat below still runs on the emptied text.
            if ((value < min) || (value > max))
            {
                // The English branch is taken only for an exact English setting; any other
                // language gets the Chinese message and title.
                if(WinflowsCalcDLL.Globals.cmbLanguage =="English")
                MessageBox.Show("Pressure must be in the range " + UnitHelper.ToExtPres(min,UnitHelper.PresUnit)  +  " " + unit + " - " + Math.Round(UnitHelper.ToExtPres(max,UnitHelper.PresUnit), 2) + " " + unit + ".", "Range Validation");
                else
                MessageBox.Show("压力须在范围内 " + UnitHelper.ToExtPres(min, UnitHelper.PresUnit) + " " + unit + " - " + Math.Round(UnitHelper.ToExtPres(max, UnitHelper.PresUnit), 2) + " " + unit + ".", "范围验证");
                (sender as TextBox).Clear();
                (sender as TextBox).Focus();
            }

            // Only the feed discharge box is matched by Name and gets three decimals; every other
            // box using this handler gets two.
            if((sender as TextBox).Name=="txtFDischargePressure")
                (sender as TextBox).Text = Utilities.GetValue((sender as TextBox).Text).ToString("0.000");
            else
             (sender as TextBox).Text = Utilities.GetValue((sender as TextBox).Text).ToString("0.00");
        }

        /// <summary>
        /// Allows digits, backspace (char 8) and at most one decimal separator taken from
        /// Globals.DecimalChar. A minus sign is blocked, so negative pressures cannot be typed.
        /// </summary>
        private void txtIPressFeed_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char.IsNumber accepts any Unicode number character, not only 0 to 9. Only the first
            // character of Globals.DecimalChar is accepted as the separator.
            if (!Char.IsNumber(e.KeyChar) & !(e.KeyChar == (char)8) & !e.KeyChar.Equals(Globals.DecimalChar.ToCharArray()[0]))
                e.Handled = true;

            // For example, with the text 12.5 and a period separator, a second period is rejected
            // while digits still pass.
            if ((sender as TextBox).Text.Contains(Globals.DecimalChar) && e.KeyChar.Equals(Globals.DecimalChar.ToCharArray()[0]))
                e.Handled = true;
        }

        /// <summary>
        /// A changed boost, including one set by LoadData, immediately refreshes interpass power
        /// and energy.
        /// </summary>
        private void txtIPressInter_TextChanged(object sender, EventArgs e)
        {
            // The boost text is converted to internal units before the call, and power shows two
            // decimals.
            float energyResult = 0;
            lblIPHorsePower.Text = Helper.CalculateHP(2, (float)Utilities.GetValue(txtIPPumpEfficiency.Text), (float)Utilities.GetValue(txtInterMotorEff.Text), (float)Utilities.GetValue(txtInterVFDEff.Text), (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressInter.Text),UnitHelper.PresUnit), ref energyResult, txtFDischargePressure.Text).ToString("0.00");
            txtIPEC.Text = energyResult.ToString("0.00");
        }

        /// <summary>
        /// A changed boost, including one set by LoadData, immediately refreshes pre-product power
        /// and energy.
        /// </summary>
        private void txtIPressPre_TextChanged(object sender, EventArgs e)
        {
            // This is the pre-product counterpart of the interpass handler, reading the
            // pre-product efficiency boxes.
            float energyResult = 0;
            lblProdHorsePower.Text = Helper.CalculateHP(3, (float)Utilities.GetValue(txtProdPumpEfficiency.Text), (float)Utilities.GetValue(txtPreProdMotorEff.Text), (float)Utilities.GetValue(txtPreProdVFDEff.Text), (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressPre.Text), UnitHelper.PresUnit), ref energyResult, txtFDischargePressure.Text).ToString("0.00");
            txtPPEC.Text = energyResult.ToString("0.00");
        }

        //ranger validation
        private void txtFPumpEfficiency_Leave(object sender, EventArgs e)
        {
            // Bounds are checked in one else-if chain, so a single Leave corrects at most one box.
            // Pump efficiency above 100 becomes 75, motor or VFD above 100 becomes 89, and any
            // value below 15 becomes 15; exactly 15 or 100 is kept. Power and energy are then
            // recomputed from the corrected texts.
            float energyResult = 0;
            // Any exception inside is swallowed, so a failed recompute leaves the labels as they
            // were.
            try
            {
                if ((float)Utilities.GetValue(txtFPumpEfficiency.Text) > 100.0f)
                {
                    txtFPumpEfficiency.Text = "75";
                }
                else if ((float)Utilities.GetValue(txtFPumpEfficiency.Text) < 15.0f)
                {
                    txtFPumpEfficiency.Text = "15";
                }
                else if ((float)Utilities.GetValue(txtMotorEff.Text) > 100.0f)
                {
                    txtMotorEff.Text = "89";
                }
                else if ((float)Utilities.GetValue(txtMotorEff.Text) < 15.0f)
                {
                    txtMotorEff.Text = "15";
                }
                else if ((float)Utilities.GetValue(txtVFDEff.Text) > 100.0f)
                {
                    txtVFDEff.Text = "89";
                }
                else if ((float)Utilities.GetValue(txtVFDEff.Text) < 15.0f)
                {
                    txtVFDEff.Text = "15";
                }
                
                lblFHP.Text = Helper.CalculateHP(1, (float)Utilities.GetValue(txtFPumpEfficiency.Text), (float)Utilities.GetValue(txtMotorEff.Text), (float)Utilities.GetValue(txtVFDEff.Text), (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressFeed.Text),UnitHelper.PresUnit), ref energyResult, txtFDischargePressure.Text).ToString("0.00");
                txtFEC.Text = energyResult.ToString("0.00");
            }
            catch
            { }
        }

        /// <summary>
        /// This is the interpass version of the same chain, shared by the three interpass
        /// efficiency boxes; its power uses the interpass boost.
        /// </summary>
        private void txtIPPumpEfficiency_Leave(object sender, EventArgs e)
        {
            float energyResult = 0;
            try
            {
                if ((float)Utilities.GetValue(txtIPPumpEfficiency.Text) > 100.0f)
                {
                    txtIPPumpEfficiency.Text = "75";
                }
                else if ((float)Utilities.GetValue(txtIPPumpEfficiency.Text) < 15.0f)
                {
                    txtIPPumpEfficiency.Text = "15";
                }
                else if ((float)Utilities.GetValue(txtInterMotorEff.Text) > 100.0f)
                {
                    txtInterMotorEff.Text = "89";
                }
                else if ((float)Utilities.GetValue(txtInterMotorEff.Text) < 15.0f)
                {
                    txtInterMotorEff.Text = "15";
                }
                else if ((float)Utilities.GetValue(txtInterVFDEff.Text) > 100.0f)
                {
                    txtInterVFDEff.Text = "89";
                }
                else if ((float)Utilities.GetValue(txtInterVFDEff.Text) < 15.0f)
                {
                    txtInterVFDEff.Text = "15";
                }

                lblIPHorsePower.Text = Helper.CalculateHP(2, (float)Utilities.GetValue(txtIPPumpEfficiency.Text), (float)Utilities.GetValue(txtInterMotorEff.Text), (float)Utilities.GetValue(txtInterVFDEff.Text), (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressInter.Text), UnitHelper.PresUnit), ref energyResult, txtFDischargePressure.Text).ToString("0.00");
                txtIPEC.Text = energyResult.ToString("0.00");
            }
            catch { }
        }

        /// <summary>
        /// This is the pre-product version of the chain. In the designer only the pre-product pump
        /// efficiency box raises it; the pre-product motor and VFD boxes have no Leave handler.
        /// </summary>
        private void txtProdPumpEfficiency_Leave(object sender, EventArgs e)
        {
            float energyResult = 0;
            try
            {
                if ((float)Utilities.GetValue(txtProdPumpEfficiency.Text) > 100.0f)
                {
                    txtProdPumpEfficiency.Text = "75";
                }
                else if ((float)Utilities.GetValue(txtProdPumpEfficiency.Text) < 15.0f)
                {
                    txtProdPumpEfficiency.Text = "15";
                }
                else if ((float)Utilities.GetValue(txtPreProdMotorEff.Text) > 100.0f)
                {
                    txtPreProdMotorEff.Text = "89";
                }
                else if ((float)Utilities.GetValue(txtPreProdMotorEff.Text) < 15.0f)
                {
                    txtPreProdMotorEff.Text = "15";
                }
                else if ((float)Utilities.GetValue(txtPreProdVFDEff.Text) > 100.0f)
                {
                    txtPreProdVFDEff.Text = "89";
                }
                else if ((float)Utilities.GetValue(txtPreProdVFDEff.Text) < 15.0f)
                {
                    txtPreProdVFDEff.Text = "15";
                }

                lblProdHorsePower.Text = Helper.CalculateHP(3, (float)Utilities.GetValue(txtProdPumpEfficiency.Text), (float)Utilities.GetValue(txtPreProdMotorEff.Text), (float)Utilities.GetValue(txtPreProdVFDEff.Text), (float)UnitHelper.ToIntPres(Utilities.GetValue(txtIPressPre.Text), UnitHelper.PresUnit), ref energyResult, txtFDischargePressure.Text).ToString("0.00");
                txtPPEC.Text = energyResult.ToString("0.00");
            }
            catch { }
        }

        /// <summary>
        /// Same filter as the pressure boxes: digits, backspace and a single decimal separator.
        /// </summary>
        private void txtFPumpEfficiency_KeyPress(object sender, KeyPressEventArgs e)
        {
            // This filter is shared by all nine efficiency boxes and applies the same
            // decimal-separator rules as the pressure filter.
            if (!Char.IsNumber(e.KeyChar) & !(e.KeyChar == (char)8) & !e.KeyChar.Equals(Globals.DecimalChar.ToCharArray()[0]))
                e.Handled = true;

            if ((sender as TextBox).Text.Contains(Globals.DecimalChar) && e.KeyChar.Equals(Globals.DecimalChar.ToCharArray()[0]))
                e.Handled = true;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not on a call with
			// disposing false.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base Form then releases the window and its child controls.
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.tabControl1 = new FlatTabControl.FlatTabControl();
			this.feedPumpTabPage = new System.Windows.Forms.TabPage();
            this.txtVFDEff = new System.Windows.Forms.TextBox();
            this.txtMotorEff = new System.Windows.Forms.TextBox();
            this.txtFPumpEfficiency = new System.Windows.Forms.TextBox();
            this.lblEnergyUnit = new System.Windows.Forms.Label();
            this.lblEnergy = new System.Windows.Forms.Label();
            this.lblPower = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.chkAuto = new System.Windows.Forms.CheckBox();
            this.txtFlowRate = new System.Windows.Forms.TextBox();
            this.txtIPressFeed = new System.Windows.Forms.TextBox();
            this.txtFDischargePressure = new System.Windows.Forms.TextBox();
            this.nudVFDEff = new System.Windows.Forms.NumericUpDown();
            this.nudMotorEff = new System.Windows.Forms.NumericUpDown();
            this.nudFPumpEfficiency = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtFEC = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.lblFHP = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblIPressFeed = new System.Windows.Forms.Label();
            this.lblPressFeed = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblFlowFeed = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.interpassPumpTabPage = new System.Windows.Forms.TabPage();
            this.txtInterVFDEff = new System.Windows.Forms.TextBox();
            this.txtInterMotorEff = new System.Windows.Forms.TextBox();
            this.txtIPPumpEfficiency = new System.Windows.Forms.TextBox();
            this.lblIEnergy = new System.Windows.Forms.Label();
            this.lblIPower = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.chkInterAuto = new System.Windows.Forms.CheckBox();
            this.txtIPressInter = new System.Windows.Forms.TextBox();
            this.lblIPressInter = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.txtIPEC = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.nudInterVFDEff = new System.Windows.Forms.NumericUpDown();
            this.nudInterMotorEff = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtIPFlowRate = new System.Windows.Forms.TextBox();
            this.txtIPDischagrePressure = new System.Windows.Forms.TextBox();
            this.nudIPPumpEfficiency = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblIPHorsePower = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblPressInter = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblFlowInter = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.ProductPumpTabPage = new System.Windows.Forms.TabPage();
            this.txtPreProdVFDEff = new System.Windows.Forms.TextBox();
            this.txtPreProdMotorEff = new System.Windows.Forms.TextBox();
            this.txtProdPumpEfficiency = new System.Windows.Forms.TextBox();
            this.lblPEnergy = new System.Windows.Forms.Label();
            this.lblPPower = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.chkProdAuto = new System.Windows.Forms.CheckBox();
            this.txtIPressPre = new System.Windows.Forms.TextBox();
            this.lblIPressPre = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.txtPPEC = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.nudPreProdVFDEff = new System.Windows.Forms.NumericUpDown();
            this.nudPreProdMotorEff = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtProdFlowRate = new System.Windows.Forms.TextBox();
            this.txtProdDischagrePressure = new System.Windows.Forms.TextBox();
            this.nudProdPumpEfficiency = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblProdHorsePower = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblPressPre = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lblFlowPre = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.feedPumpTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVFDEff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMotorEff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFPumpEfficiency)).BeginInit();
            this.interpassPumpTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterVFDEff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterMotorEff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIPPumpEfficiency)).BeginInit();
            this.ProductPumpTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPreProdVFDEff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPreProdMotorEff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudProdPumpEfficiency)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.feedPumpTabPage);
            this.tabControl1.Controls.Add(this.interpassPumpTabPage);
            this.tabControl1.Controls.Add(this.ProductPumpTabPage);
            this.tabControl1.HotTrack = true;
            this.tabControl1.Location = new System.Drawing.Point(3, 2);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabControl1.myBackColor = System.Drawing.Color.LightSteelBlue;
            this.tabControl1.myGradientAngle = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tabControl1.myGradientColor = System.Drawing.Color.AliceBlue;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(316, 292);
            this.tabControl1.TabIndex = 0;
            // 
            // feedPumpTabPage
            // 
            this.feedPumpTabPage.BackColor = System.Drawing.Color.Transparent;
            this.feedPumpTabPage.Controls.Add(this.txtVFDEff);
            this.feedPumpTabPage.Controls.Add(this.txtMotorEff);
            this.feedPumpTabPage.Controls.Add(this.txtFPumpEfficiency);
            this.feedPumpTabPage.Controls.Add(this.lblEnergyUnit);
            this.feedPumpTabPage.Controls.Add(this.lblEnergy);
            this.feedPumpTabPage.Controls.Add(this.lblPower);
            this.feedPumpTabPage.Controls.Add(this.label29);
            this.feedPumpTabPage.Controls.Add(this.label26);
            this.feedPumpTabPage.Controls.Add(this.label24);
            this.feedPumpTabPage.Controls.Add(this.chkAuto);
            this.feedPumpTabPage.Controls.Add(this.txtFlowRate);
            this.feedPumpTabPage.Controls.Add(this.txtIPressFeed);
            this.feedPumpTabPage.Controls.Add(this.txtFDischargePressure);
            this.feedPumpTabPage.Controls.Add(this.nudVFDEff);
            this.feedPumpTabPage.Controls.Add(this.nudMotorEff);
            this.feedPumpTabPage.Controls.Add(this.nudFPumpEfficiency);
            this.feedPumpTabPage.Controls.Add(this.label7);
            this.feedPumpTabPage.Controls.Add(this.label6);
            this.feedPumpTabPage.Controls.Add(this.label10);
            this.feedPumpTabPage.Controls.Add(this.label9);
            this.feedPumpTabPage.Controls.Add(this.txtFEC);
            this.feedPumpTabPage.Controls.Add(this.label21);
            this.feedPumpTabPage.Controls.Add(this.lblFHP);
            this.feedPumpTabPage.Controls.Add(this.label3);
            this.feedPumpTabPage.Controls.Add(this.lblIPressFeed);
            this.feedPumpTabPage.Controls.Add(this.lblPressFeed);
            this.feedPumpTabPage.Controls.Add(this.label23);
            this.feedPumpTabPage.Controls.Add(this.label2);
            this.feedPumpTabPage.Controls.Add(this.lblFlowFeed);
            this.feedPumpTabPage.Controls.Add(this.label1);
            this.feedPumpTabPage.Location = new System.Drawing.Point(4, 29);
            this.feedPumpTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.feedPumpTabPage.Name = "feedPumpTabPage";
            this.feedPumpTabPage.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.feedPumpTabPage.Size = new System.Drawing.Size(308, 259);
            this.feedPumpTabPage.TabIndex = 0;
            this.feedPumpTabPage.Text = "Feed ";
            // 
            // txtVFDEff
            // 
            this.txtVFDEff.Location = new System.Drawing.Point(163, 233);
            this.txtVFDEff.Name = "txtVFDEff";
            this.txtVFDEff.Size = new System.Drawing.Size(67, 28);
            this.txtVFDEff.TabIndex = 38;
            this.txtVFDEff.Text = "97";
            this.txtVFDEff.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFPumpEfficiency_KeyPress);
            this.txtVFDEff.Leave += new System.EventHandler(this.txtFPumpEfficiency_Leave);
            // 
            // txtMotorEff
            // 
            this.txtMotorEff.Location = new System.Drawing.Point(163, 207);
            this.txtMotorEff.Name = "txtMotorEff";
            this.txtMotorEff.Size = new System.Drawing.Size(67, 28);
            this.txtMotorEff.TabIndex = 37;
            this.txtMotorEff.Text = "96";
            this.txtMotorEff.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFPumpEfficiency_KeyPress);
            this.txtMotorEff.Leave += new System.EventHandler(this.txtFPumpEfficiency_Leave);
            // 
            // txtFPumpEfficiency
            // 
            this.txtFPumpEfficiency.Location = new System.Drawing.Point(163, 181);
            this.txtFPumpEfficiency.Name = "txtFPumpEfficiency";
            this.txtFPumpEfficiency.Size = new System.Drawing.Size(67, 28);
            this.txtFPumpEfficiency.TabIndex = 36;
            this.txtFPumpEfficiency.Text = "75";
            this.txtFPumpEfficiency.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFPumpEfficiency_KeyPress);
            this.txtFPumpEfficiency.Leave += new System.EventHandler(this.txtFPumpEfficiency_Leave);
            // 
            // lblEnergyUnit
            // 
            this.lblEnergyUnit.AutoSize = true;
            this.lblEnergyUnit.Location = new System.Drawing.Point(28, 133);
            this.lblEnergyUnit.Name = "lblEnergyUnit";
            this.lblEnergyUnit.Size = new System.Drawing.Size(199, 22);
            this.lblEnergyUnit.TabIndex = 35;
            this.lblEnergyUnit.Text = "(per unit permeate flow)";
            // 
            // lblEnergy
            // 
            this.lblEnergy.AutoSize = true;
            this.lblEnergy.Location = new System.Drawing.Point(231, 116);
            this.lblEnergy.Name = "lblEnergy";
            this.lblEnergy.Size = new System.Drawing.Size(78, 22);
            this.lblEnergy.TabIndex = 34;
            this.lblEnergy.Text = "KWh/m3";
            // 
            // lblPower
            // 
            this.lblPower.AutoSize = true;
            this.lblPower.Location = new System.Drawing.Point(231, 93);
            this.lblPower.Name = "lblPower";
            this.lblPower.Size = new System.Drawing.Size(30, 22);
            this.lblPower.TabIndex = 33;
            this.lblPower.Text = "hp";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(236, 236);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(26, 22);
            this.label29.TabIndex = 32;
            this.label29.Text = "%";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(236, 210);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(26, 22);
            this.label26.TabIndex = 31;
            this.label26.Text = "%";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(236, 184);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(26, 22);
            this.label24.TabIndex = 30;
            this.label24.Text = "%";
            // 
            // chkAuto
            // 
            this.chkAuto.AutoSize = true;
            this.chkAuto.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAuto.Location = new System.Drawing.Point(31, 160);
            this.chkAuto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new System.Drawing.Size(219, 26);
            this.chkAuto.TabIndex = 29;
            this.chkAuto.Text = "Auto Efficiencies          ";
            this.chkAuto.UseVisualStyleBackColor = true;
            this.chkAuto.CheckedChanged += new System.EventHandler(this.chkAuto_CheckedChanged);
            // 
            // txtFlowRate
            // 
            this.txtFlowRate.BackColor = System.Drawing.SystemColors.Control;
            this.txtFlowRate.Enabled = false;
            this.txtFlowRate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtFlowRate.Location = new System.Drawing.Point(163, 11);
            this.txtFlowRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFlowRate.Name = "txtFlowRate";
            this.txtFlowRate.ReadOnly = true;
            this.txtFlowRate.Size = new System.Drawing.Size(67, 28);
            this.txtFlowRate.TabIndex = 3;
            this.txtFlowRate.Text = "0.0";
            this.txtFlowRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFlowRate.WordWrap = false;
            // 
            // txtIPressFeed
            // 
            this.txtIPressFeed.BackColor = System.Drawing.Color.White;
            this.txtIPressFeed.Location = new System.Drawing.Point(163, 65);
            this.txtIPressFeed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtIPressFeed.Name = "txtIPressFeed";
            this.txtIPressFeed.Size = new System.Drawing.Size(67, 28);
            this.txtIPressFeed.TabIndex = 2;
            this.txtIPressFeed.Text = "0.0";
            this.txtIPressFeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPressFeed.WordWrap = false;
            this.txtIPressFeed.TextChanged += new System.EventHandler(this.txtFDischargePressure_TextChanged);
            this.txtIPressFeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPressFeed_KeyPress);
            this.txtIPressFeed.Leave += new System.EventHandler(this.txtIPressFeed_Leave);
            // 
            // txtFDischargePressure
            // 
            this.txtFDischargePressure.BackColor = System.Drawing.SystemColors.Window;
            this.txtFDischargePressure.Enabled = false;
            this.txtFDischargePressure.Location = new System.Drawing.Point(163, 38);
            this.txtFDischargePressure.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFDischargePressure.Name = "txtFDischargePressure";
            this.txtFDischargePressure.ReadOnly = true;
            this.txtFDischargePressure.Size = new System.Drawing.Size(67, 28);
            this.txtFDischargePressure.TabIndex = 2;
            this.txtFDischargePressure.Text = "0.0";
            this.txtFDischargePressure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFDischargePressure.WordWrap = false;
            this.txtFDischargePressure.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPressFeed_KeyPress);
            this.txtFDischargePressure.Leave += new System.EventHandler(this.txtIPressFeed_Leave);
            // 
            // nudVFDEff
            // 
            this.nudVFDEff.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudVFDEff.Location = new System.Drawing.Point(261, 234);
            this.nudVFDEff.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudVFDEff.Maximum = new decimal(new int[] {
            97,
            0,
            0,
            0});
            this.nudVFDEff.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudVFDEff.Name = "nudVFDEff";
            this.nudVFDEff.Size = new System.Drawing.Size(68, 28);
            this.nudVFDEff.TabIndex = 1;
            this.nudVFDEff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudVFDEff.Value = new decimal(new int[] {
            97,
            0,
            0,
            0});
            this.nudVFDEff.Visible = false;
            this.nudVFDEff.ValueChanged += new System.EventHandler(this.nudFPumpEfficiency_ValueChanged);
            // 
            // nudMotorEff
            // 
            this.nudMotorEff.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudMotorEff.Location = new System.Drawing.Point(261, 208);
            this.nudMotorEff.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudMotorEff.Maximum = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.nudMotorEff.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudMotorEff.Name = "nudMotorEff";
            this.nudMotorEff.Size = new System.Drawing.Size(68, 28);
            this.nudMotorEff.TabIndex = 1;
            this.nudMotorEff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMotorEff.Value = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.nudMotorEff.Visible = false;
            this.nudMotorEff.ValueChanged += new System.EventHandler(this.nudFPumpEfficiency_ValueChanged);
            // 
            // nudFPumpEfficiency
            // 
            this.nudFPumpEfficiency.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudFPumpEfficiency.Location = new System.Drawing.Point(261, 182);
            this.nudFPumpEfficiency.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudFPumpEfficiency.Maximum = new decimal(new int[] {
            89,
            0,
            0,
            0});
            this.nudFPumpEfficiency.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudFPumpEfficiency.Name = "nudFPumpEfficiency";
            this.nudFPumpEfficiency.Size = new System.Drawing.Size(68, 28);
            this.nudFPumpEfficiency.TabIndex = 1;
            this.nudFPumpEfficiency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudFPumpEfficiency.Value = new decimal(new int[] {
            89,
            0,
            0,
            0});
            this.nudFPumpEfficiency.Visible = false;
            this.nudFPumpEfficiency.ValueChanged += new System.EventHandler(this.nudFPumpEfficiency_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(28, 236);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(128, 22);
            this.label7.TabIndex = 0;
            this.label7.Text = "VFD Efficiency";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 211);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(137, 22);
            this.label6.TabIndex = 0;
            this.label6.Text = "Motor Efficiency";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(28, 184);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(138, 22);
            this.label10.TabIndex = 0;
            this.label10.Text = "Pump Efficiency";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(231, 103);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(0, 22);
            this.label9.TabIndex = 0;
            // 
            // txtFEC
            // 
            this.txtFEC.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtFEC.Location = new System.Drawing.Point(154, 117);
            this.txtFEC.Name = "txtFEC";
            this.txtFEC.Size = new System.Drawing.Size(77, 16);
            this.txtFEC.TabIndex = 0;
            this.txtFEC.Text = "0.00";
            this.txtFEC.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(28, 116);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(177, 22);
            this.label21.TabIndex = 0;
            this.label21.Text = "Energy Consumption";
            // 
            // lblFHP
            // 
            this.lblFHP.AutoSize = true;
            this.lblFHP.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblFHP.Location = new System.Drawing.Point(154, 94);
            this.lblFHP.Name = "lblFHP";
            this.lblFHP.Size = new System.Drawing.Size(77, 16);
            this.lblFHP.TabIndex = 0;
            this.lblFHP.Text = "0.00";
            this.lblFHP.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(28, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 22);
            this.label3.TabIndex = 0;
            this.label3.Text = "Power";
            // 
            // lblIPressFeed
            // 
            this.lblIPressFeed.AutoSize = true;
            this.lblIPressFeed.Location = new System.Drawing.Point(231, 67);
            this.lblIPressFeed.Name = "lblIPressFeed";
            this.lblIPressFeed.Size = new System.Drawing.Size(33, 22);
            this.lblIPressFeed.TabIndex = 0;
            this.lblIPressFeed.Text = "psi";
            // 
            // lblPressFeed
            // 
            this.lblPressFeed.AutoSize = true;
            this.lblPressFeed.Location = new System.Drawing.Point(231, 40);
            this.lblPressFeed.Name = "lblPressFeed";
            this.lblPressFeed.Size = new System.Drawing.Size(33, 22);
            this.lblPressFeed.TabIndex = 0;
            this.lblPressFeed.Text = "psi";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(28, 66);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(120, 22);
            this.label23.TabIndex = 0;
            this.label23.Text = "Inlet Pressure";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(168, 22);
            this.label2.TabIndex = 0;
            this.label2.Text = "Discharge Pressure";
            // 
            // lblFlowFeed
            // 
            this.lblFlowFeed.AutoSize = true;
            this.lblFlowFeed.Location = new System.Drawing.Point(231, 15);
            this.lblFlowFeed.Name = "lblFlowFeed";
            this.lblFlowFeed.Size = new System.Drawing.Size(71, 22);
            this.lblFlowFeed.TabIndex = 0;
            this.lblFlowFeed.Text = "Gal/min";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "Flow Rate";
            // 
            // interpassPumpTabPage
            // 
            this.interpassPumpTabPage.BackColor = System.Drawing.Color.Transparent;
            this.interpassPumpTabPage.Controls.Add(this.txtInterVFDEff);
            this.interpassPumpTabPage.Controls.Add(this.txtInterMotorEff);
            this.interpassPumpTabPage.Controls.Add(this.txtIPPumpEfficiency);
            this.interpassPumpTabPage.Controls.Add(this.lblIEnergy);
            this.interpassPumpTabPage.Controls.Add(this.lblIPower);
            this.interpassPumpTabPage.Controls.Add(this.label33);
            this.interpassPumpTabPage.Controls.Add(this.label32);
            this.interpassPumpTabPage.Controls.Add(this.label31);
            this.interpassPumpTabPage.Controls.Add(this.chkInterAuto);
            this.interpassPumpTabPage.Controls.Add(this.txtIPressInter);
            this.interpassPumpTabPage.Controls.Add(this.lblIPressInter);
            this.interpassPumpTabPage.Controls.Add(this.label28);
            this.interpassPumpTabPage.Controls.Add(this.txtIPEC);
            this.interpassPumpTabPage.Controls.Add(this.label25);
            this.interpassPumpTabPage.Controls.Add(this.nudInterVFDEff);
            this.interpassPumpTabPage.Controls.Add(this.nudInterMotorEff);
            this.interpassPumpTabPage.Controls.Add(this.label8);
            this.interpassPumpTabPage.Controls.Add(this.label15);
            this.interpassPumpTabPage.Controls.Add(this.txtIPFlowRate);
            this.interpassPumpTabPage.Controls.Add(this.txtIPDischagrePressure);
            this.interpassPumpTabPage.Controls.Add(this.nudIPPumpEfficiency);
            this.interpassPumpTabPage.Controls.Add(this.label11);
            this.interpassPumpTabPage.Controls.Add(this.label12);
            this.interpassPumpTabPage.Controls.Add(this.lblIPHorsePower);
            this.interpassPumpTabPage.Controls.Add(this.label14);
            this.interpassPumpTabPage.Controls.Add(this.lblPressInter);
            this.interpassPumpTabPage.Controls.Add(this.label17);
            this.interpassPumpTabPage.Controls.Add(this.lblFlowInter);
            this.interpassPumpTabPage.Controls.Add(this.label20);
            this.interpassPumpTabPage.Location = new System.Drawing.Point(4, 29);
            this.interpassPumpTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.interpassPumpTabPage.Name = "interpassPumpTabPage";
            this.interpassPumpTabPage.Padding = new System.Windows.Forms.Padding(1);
            this.interpassPumpTabPage.Size = new System.Drawing.Size(308, 259);
            this.interpassPumpTabPage.TabIndex = 1;
            this.interpassPumpTabPage.Text = "Interpass  1-2";
            // 
            // txtInterVFDEff
            // 
            this.txtInterVFDEff.Location = new System.Drawing.Point(167, 231);
            this.txtInterVFDEff.Name = "txtInterVFDEff";
            this.txtInterVFDEff.Size = new System.Drawing.Size(68, 28);
            this.txtInterVFDEff.TabIndex = 41;
            this.txtInterVFDEff.Text = "97";
            this.txtInterVFDEff.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFPumpEfficiency_KeyPress);
            this.txtInterVFDEff.Leave += new System.EventHandler(this.txtIPPumpEfficiency_Leave);
            // 
            // txtInterMotorEff
            // 
            this.txtInterMotorEff.Location = new System.Drawing.Point(167, 205);
            this.txtInterMotorEff.Name = "txtInterMotorEff";
            this.txtInterMotorEff.Size = new System.Drawing.Size(68, 28);
            this.txtInterMotorEff.TabIndex = 40;
            this.txtInterMotorEff.Text = "96";
            this.txtInterMotorEff.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFPumpEfficiency_KeyPress);
            this.txtInterMotorEff.Leave += new System.EventHandler(this.txtIPPumpEfficiency_Leave);
            // 
            // txtIPPumpEfficiency
            // 
            this.txtIPPumpEfficiency.Location = new System.Drawing.Point(167, 179);
            this.txtIPPumpEfficiency.Name = "txtIPPumpEfficiency";
            this.txtIPPumpEfficiency.Size = new System.Drawing.Size(68, 28);
            this.txtIPPumpEfficiency.TabIndex = 39;
            this.txtIPPumpEfficiency.Text = "75";
            this.txtIPPumpEfficiency.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFPumpEfficiency_KeyPress);
            this.txtIPPumpEfficiency.Leave += new System.EventHandler(this.txtIPPumpEfficiency_Leave);
            // 
            // lblIEnergy
            // 
            this.lblIEnergy.AutoSize = true;
            this.lblIEnergy.Location = new System.Drawing.Point(231, 116);
            this.lblIEnergy.Name = "lblIEnergy";
            this.lblIEnergy.Size = new System.Drawing.Size(78, 22);
            this.lblIEnergy.TabIndex = 36;
            this.lblIEnergy.Text = "KWh/m3";
            // 
            // lblIPower
            // 
            this.lblIPower.AutoSize = true;
            this.lblIPower.Location = new System.Drawing.Point(231, 93);
            this.lblIPower.Name = "lblIPower";
            this.lblIPower.Size = new System.Drawing.Size(30, 22);
            this.lblIPower.TabIndex = 35;
            this.lblIPower.Text = "hp";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(237, 209);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(26, 22);
            this.label33.TabIndex = 33;
            this.label33.Text = "%";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(237, 234);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(26, 22);
            this.label32.TabIndex = 32;
            this.label32.Text = "%";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(237, 182);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(26, 22);
            this.label31.TabIndex = 31;
            this.label31.Text = "%";
            // 
            // chkInterAuto
            // 
            this.chkInterAuto.AutoSize = true;
            this.chkInterAuto.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkInterAuto.Location = new System.Drawing.Point(31, 155);
            this.chkInterAuto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkInterAuto.Name = "chkInterAuto";
            this.chkInterAuto.Size = new System.Drawing.Size(224, 26);
            this.chkInterAuto.TabIndex = 30;
            this.chkInterAuto.Text = "Auto Efficiencies           ";
            this.chkInterAuto.UseVisualStyleBackColor = true;
            this.chkInterAuto.CheckedChanged += new System.EventHandler(this.chkInterAuto_CheckedChanged);
            // 
            // txtIPressInter
            // 
            this.txtIPressInter.BackColor = System.Drawing.SystemColors.Control;
            this.txtIPressInter.Location = new System.Drawing.Point(163, 65);
            this.txtIPressInter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtIPressInter.Name = "txtIPressInter";
            this.txtIPressInter.Size = new System.Drawing.Size(67, 28);
            this.txtIPressInter.TabIndex = 23;
            this.txtIPressInter.Text = "0.0";
            this.txtIPressInter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPressInter.WordWrap = false;
            this.txtIPressInter.TextChanged += new System.EventHandler(this.txtIPressInter_TextChanged);
            this.txtIPressInter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPressFeed_KeyPress);
            this.txtIPressInter.Leave += new System.EventHandler(this.txtIPressFeed_Leave);
            // 
            // lblIPressInter
            // 
            this.lblIPressInter.AutoSize = true;
            this.lblIPressInter.Location = new System.Drawing.Point(231, 67);
            this.lblIPressInter.Name = "lblIPressInter";
            this.lblIPressInter.Size = new System.Drawing.Size(33, 22);
            this.lblIPressInter.TabIndex = 22;
            this.lblIPressInter.Text = "psi";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(28, 66);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(133, 22);
            this.label28.TabIndex = 21;
            this.label28.Text = "Pressure Boost";
            // 
            // txtIPEC
            // 
            this.txtIPEC.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtIPEC.Location = new System.Drawing.Point(154, 117);
            this.txtIPEC.Name = "txtIPEC";
            this.txtIPEC.Size = new System.Drawing.Size(77, 16);
            this.txtIPEC.TabIndex = 20;
            this.txtIPEC.Text = "0.00";
            this.txtIPEC.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(28, 116);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(177, 22);
            this.label25.TabIndex = 19;
            this.label25.Text = "Energy Consumption";
            // 
            // nudInterVFDEff
            // 
            this.nudInterVFDEff.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudInterVFDEff.Location = new System.Drawing.Point(258, 216);
            this.nudInterVFDEff.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudInterVFDEff.Maximum = new decimal(new int[] {
            97,
            0,
            0,
            0});
            this.nudInterVFDEff.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudInterVFDEff.Name = "nudInterVFDEff";
            this.nudInterVFDEff.Size = new System.Drawing.Size(68, 28);
            this.nudInterVFDEff.TabIndex = 17;
            this.nudInterVFDEff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudInterVFDEff.Value = new decimal(new int[] {
            97,
            0,
            0,
            0});
            this.nudInterVFDEff.Visible = false;
            this.nudInterVFDEff.ValueChanged += new System.EventHandler(this.nudIPPumpEfficiency_ValueChanged);
            // 
            // nudInterMotorEff
            // 
            this.nudInterMotorEff.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudInterMotorEff.Location = new System.Drawing.Point(258, 190);
            this.nudInterMotorEff.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudInterMotorEff.Maximum = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.nudInterMotorEff.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudInterMotorEff.Name = "nudInterMotorEff";
            this.nudInterMotorEff.Size = new System.Drawing.Size(68, 28);
            this.nudInterMotorEff.TabIndex = 18;
            this.nudInterMotorEff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudInterMotorEff.Value = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.nudInterMotorEff.Visible = false;
            this.nudInterMotorEff.ValueChanged += new System.EventHandler(this.nudIPPumpEfficiency_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(32, 232);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(128, 22);
            this.label8.TabIndex = 15;
            this.label8.Text = "VFD Efficiency";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(32, 207);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(137, 22);
            this.label15.TabIndex = 16;
            this.label15.Text = "Motor Efficiency";
            // 
            // txtIPFlowRate
            // 
            this.txtIPFlowRate.Enabled = false;
            this.txtIPFlowRate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtIPFlowRate.Location = new System.Drawing.Point(163, 11);
            this.txtIPFlowRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtIPFlowRate.Name = "txtIPFlowRate";
            this.txtIPFlowRate.ReadOnly = true;
            this.txtIPFlowRate.Size = new System.Drawing.Size(67, 28);
            this.txtIPFlowRate.TabIndex = 14;
            this.txtIPFlowRate.Text = "0.0";
            this.txtIPFlowRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtIPDischagrePressure
            // 
            this.txtIPDischagrePressure.Enabled = false;
            this.txtIPDischagrePressure.Location = new System.Drawing.Point(163, 38);
            this.txtIPDischagrePressure.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtIPDischagrePressure.Name = "txtIPDischagrePressure";
            this.txtIPDischagrePressure.ReadOnly = true;
            this.txtIPDischagrePressure.Size = new System.Drawing.Size(67, 28);
            this.txtIPDischagrePressure.TabIndex = 13;
            this.txtIPDischagrePressure.Text = "0.0";
            this.txtIPDischagrePressure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPDischagrePressure.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPressFeed_KeyPress);
            this.txtIPDischagrePressure.Leave += new System.EventHandler(this.txtIPressFeed_Leave);
            // 
            // nudIPPumpEfficiency
            // 
            this.nudIPPumpEfficiency.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudIPPumpEfficiency.Location = new System.Drawing.Point(258, 164);
            this.nudIPPumpEfficiency.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudIPPumpEfficiency.Maximum = new decimal(new int[] {
            89,
            0,
            0,
            0});
            this.nudIPPumpEfficiency.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudIPPumpEfficiency.Name = "nudIPPumpEfficiency";
            this.nudIPPumpEfficiency.Size = new System.Drawing.Size(68, 28);
            this.nudIPPumpEfficiency.TabIndex = 12;
            this.nudIPPumpEfficiency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudIPPumpEfficiency.Value = new decimal(new int[] {
            89,
            0,
            0,
            0});
            this.nudIPPumpEfficiency.Visible = false;
            this.nudIPPumpEfficiency.ValueChanged += new System.EventHandler(this.nudIPPumpEfficiency_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(32, 180);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(138, 22);
            this.label11.TabIndex = 9;
            this.label11.Text = "Pump Efficiency";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(231, 102);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(0, 22);
            this.label12.TabIndex = 8;
            // 
            // lblIPHorsePower
            // 
            this.lblIPHorsePower.AutoSize = true;
            this.lblIPHorsePower.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblIPHorsePower.Location = new System.Drawing.Point(154, 94);
            this.lblIPHorsePower.Name = "lblIPHorsePower";
            this.lblIPHorsePower.Size = new System.Drawing.Size(77, 16);
            this.lblIPHorsePower.TabIndex = 11;
            this.lblIPHorsePower.Text = "0.00";
            this.lblIPHorsePower.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(28, 93);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(61, 22);
            this.label14.TabIndex = 10;
            this.label14.Text = "Power";
            // 
            // lblPressInter
            // 
            this.lblPressInter.AutoSize = true;
            this.lblPressInter.Location = new System.Drawing.Point(231, 40);
            this.lblPressInter.Name = "lblPressInter";
            this.lblPressInter.Size = new System.Drawing.Size(33, 22);
            this.lblPressInter.TabIndex = 7;
            this.lblPressInter.Text = "psi";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(28, 39);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(168, 22);
            this.label17.TabIndex = 2;
            this.label17.Text = "Discharge Pressure";
            // 
            // lblFlowInter
            // 
            this.lblFlowInter.AutoSize = true;
            this.lblFlowInter.Location = new System.Drawing.Point(231, 15);
            this.lblFlowInter.Name = "lblFlowInter";
            this.lblFlowInter.Size = new System.Drawing.Size(71, 22);
            this.lblFlowInter.TabIndex = 4;
            this.lblFlowInter.Text = "Gal/min";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(28, 15);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(91, 22);
            this.label20.TabIndex = 5;
            this.label20.Text = "Flow Rate";
            // 
            // ProductPumpTabPage
            // 
            this.ProductPumpTabPage.BackColor = System.Drawing.Color.Transparent;
            this.ProductPumpTabPage.Controls.Add(this.txtPreProdVFDEff);
            this.ProductPumpTabPage.Controls.Add(this.txtPreProdMotorEff);
            this.ProductPumpTabPage.Controls.Add(this.txtProdPumpEfficiency);
            this.ProductPumpTabPage.Controls.Add(this.lblPEnergy);
            this.ProductPumpTabPage.Controls.Add(this.lblPPower);
            this.ProductPumpTabPage.Controls.Add(this.label36);
            this.ProductPumpTabPage.Controls.Add(this.label35);
            this.ProductPumpTabPage.Controls.Add(this.label34);
            this.ProductPumpTabPage.Controls.Add(this.chkProdAuto);
            this.ProductPumpTabPage.Controls.Add(this.txtIPressPre);
            this.ProductPumpTabPage.Controls.Add(this.lblIPressPre);
            this.ProductPumpTabPage.Controls.Add(this.label30);
            this.ProductPumpTabPage.Controls.Add(this.txtPPEC);
            this.ProductPumpTabPage.Controls.Add(this.label27);
            this.ProductPumpTabPage.Controls.Add(this.nudPreProdVFDEff);
            this.ProductPumpTabPage.Controls.Add(this.nudPreProdMotorEff);
            this.ProductPumpTabPage.Controls.Add(this.label16);
            this.ProductPumpTabPage.Controls.Add(this.label18);
            this.ProductPumpTabPage.Controls.Add(this.txtProdFlowRate);
            this.ProductPumpTabPage.Controls.Add(this.txtProdDischagrePressure);
            this.ProductPumpTabPage.Controls.Add(this.nudProdPumpEfficiency);
            this.ProductPumpTabPage.Controls.Add(this.label4);
            this.ProductPumpTabPage.Controls.Add(this.label5);
            this.ProductPumpTabPage.Controls.Add(this.lblProdHorsePower);
            this.ProductPumpTabPage.Controls.Add(this.label13);
            this.ProductPumpTabPage.Controls.Add(this.lblPressPre);
            this.ProductPumpTabPage.Controls.Add(this.label19);
            this.ProductPumpTabPage.Controls.Add(this.lblFlowPre);
            this.ProductPumpTabPage.Controls.Add(this.label22);
            this.ProductPumpTabPage.Location = new System.Drawing.Point(4, 29);
            this.ProductPumpTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ProductPumpTabPage.Name = "ProductPumpTabPage";
            this.ProductPumpTabPage.Padding = new System.Windows.Forms.Padding(1);
            this.ProductPumpTabPage.Size = new System.Drawing.Size(308, 259);
            this.ProductPumpTabPage.TabIndex = 2;
            this.ProductPumpTabPage.Text = "Interpass  2-3";
            // 
            // txtPreProdVFDEff
            // 
            this.txtPreProdVFDEff.Location = new System.Drawing.Point(167, 234);
            this.txtPreProdVFDEff.Name = "txtPreProdVFDEff";
            this.txtPreProdVFDEff.Size = new System.Drawing.Size(67, 28);
            this.txtPreProdVFDEff.TabIndex = 44;
            this.txtPreProdVFDEff.Text = "97";
            this.txtPreProdVFDEff.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFPumpEfficiency_KeyPress);
            // 
            // txtPreProdMotorEff
            // 
            this.txtPreProdMotorEff.Location = new System.Drawing.Point(167, 206);
            this.txtPreProdMotorEff.Name = "txtPreProdMotorEff";
            this.txtPreProdMotorEff.Size = new System.Drawing.Size(67, 28);
            this.txtPreProdMotorEff.TabIndex = 43;
            this.txtPreProdMotorEff.Text = "96";
            this.txtPreProdMotorEff.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFPumpEfficiency_KeyPress);
            // 
            // txtProdPumpEfficiency
            // 
            this.txtProdPumpEfficiency.Location = new System.Drawing.Point(167, 179);
            this.txtProdPumpEfficiency.Name = "txtProdPumpEfficiency";
            this.txtProdPumpEfficiency.Size = new System.Drawing.Size(67, 28);
            this.txtProdPumpEfficiency.TabIndex = 42;
            this.txtProdPumpEfficiency.Text = "75";
            this.txtProdPumpEfficiency.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFPumpEfficiency_KeyPress);
            this.txtProdPumpEfficiency.Leave += new System.EventHandler(this.txtProdPumpEfficiency_Leave);
            // 
            // lblPEnergy
            // 
            this.lblPEnergy.AutoSize = true;
            this.lblPEnergy.Location = new System.Drawing.Point(231, 116);
            this.lblPEnergy.Name = "lblPEnergy";
            this.lblPEnergy.Size = new System.Drawing.Size(78, 22);
            this.lblPEnergy.TabIndex = 40;
            this.lblPEnergy.Text = "KWh/m3";
            // 
            // lblPPower
            // 
            this.lblPPower.AutoSize = true;
            this.lblPPower.Location = new System.Drawing.Point(231, 93);
            this.lblPPower.Name = "lblPPower";
            this.lblPPower.Size = new System.Drawing.Size(30, 22);
            this.lblPPower.TabIndex = 39;
            this.lblPPower.Text = "hp";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(235, 235);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(26, 22);
            this.label36.TabIndex = 38;
            this.label36.Text = "%";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(235, 209);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(26, 22);
            this.label35.TabIndex = 37;
            this.label35.Text = "%";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(235, 185);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(26, 22);
            this.label34.TabIndex = 36;
            this.label34.Text = "%";
            // 
            // chkProdAuto
            // 
            this.chkProdAuto.AutoSize = true;
            this.chkProdAuto.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkProdAuto.Location = new System.Drawing.Point(31, 157);
            this.chkProdAuto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkProdAuto.Name = "chkProdAuto";
            this.chkProdAuto.Size = new System.Drawing.Size(224, 26);
            this.chkProdAuto.TabIndex = 35;
            this.chkProdAuto.Text = "Auto Efficiencies           ";
            this.chkProdAuto.UseVisualStyleBackColor = true;
            this.chkProdAuto.CheckedChanged += new System.EventHandler(this.chkProdAuto_CheckedChanged);
            // 
            // txtIPressPre
            // 
            this.txtIPressPre.BackColor = System.Drawing.SystemColors.Control;
            this.txtIPressPre.Location = new System.Drawing.Point(163, 65);
            this.txtIPressPre.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtIPressPre.Name = "txtIPressPre";
            this.txtIPressPre.Size = new System.Drawing.Size(67, 28);
            this.txtIPressPre.TabIndex = 34;
            this.txtIPressPre.Text = "0.0";
            this.txtIPressPre.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPressPre.WordWrap = false;
            this.txtIPressPre.TextChanged += new System.EventHandler(this.txtIPressPre_TextChanged);
            this.txtIPressPre.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPressFeed_KeyPress);            
            this.txtIPressPre.Leave += new System.EventHandler(this.txtIPressFeed_Leave);
            // 
            // lblIPressPre
            // 
            this.lblIPressPre.AutoSize = true;
            this.lblIPressPre.Location = new System.Drawing.Point(231, 67);
            this.lblIPressPre.Name = "lblIPressPre";
            this.lblIPressPre.Size = new System.Drawing.Size(33, 22);
            this.lblIPressPre.TabIndex = 33;
            this.lblIPressPre.Text = "psi";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(28, 66);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(133, 22);
            this.label30.TabIndex = 32;
            this.label30.Text = "Pressure Boost";
            // 
            // txtPPEC
            // 
            this.txtPPEC.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtPPEC.Location = new System.Drawing.Point(154, 117);
            this.txtPPEC.Name = "txtPPEC";
            this.txtPPEC.Size = new System.Drawing.Size(77, 16);
            this.txtPPEC.TabIndex = 31;
            this.txtPPEC.Text = "0.00";
            this.txtPPEC.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(28, 116);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(177, 22);
            this.label27.TabIndex = 30;
            this.label27.Text = "Energy Consumption";
            // 
            // nudPreProdVFDEff
            // 
            this.nudPreProdVFDEff.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudPreProdVFDEff.Location = new System.Drawing.Point(256, 218);
            this.nudPreProdVFDEff.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudPreProdVFDEff.Maximum = new decimal(new int[] {
            97,
            0,
            0,
            0});
            this.nudPreProdVFDEff.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudPreProdVFDEff.Name = "nudPreProdVFDEff";
            this.nudPreProdVFDEff.Size = new System.Drawing.Size(68, 28);
            this.nudPreProdVFDEff.TabIndex = 28;
            this.nudPreProdVFDEff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPreProdVFDEff.Value = new decimal(new int[] {
            97,
            0,
            0,
            0});
            this.nudPreProdVFDEff.Visible = false;
            this.nudPreProdVFDEff.ValueChanged += new System.EventHandler(this.nudPreProdVFDEff_ValueChanged);
            // 
            // nudPreProdMotorEff
            // 
            this.nudPreProdMotorEff.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudPreProdMotorEff.Location = new System.Drawing.Point(256, 192);
            this.nudPreProdMotorEff.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudPreProdMotorEff.Maximum = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.nudPreProdMotorEff.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudPreProdMotorEff.Name = "nudPreProdMotorEff";
            this.nudPreProdMotorEff.Size = new System.Drawing.Size(68, 28);
            this.nudPreProdMotorEff.TabIndex = 29;
            this.nudPreProdMotorEff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudPreProdMotorEff.Value = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.nudPreProdMotorEff.Visible = false;
            this.nudPreProdMotorEff.ValueChanged += new System.EventHandler(this.nudPreProdVFDEff_ValueChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(32, 234);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(128, 22);
            this.label16.TabIndex = 26;
            this.label16.Text = "VFD Efficiency";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(32, 209);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(137, 22);
            this.label18.TabIndex = 27;
            this.label18.Text = "Motor Efficiency";
            // 
            // txtProdFlowRate
            // 
            this.txtProdFlowRate.AcceptsTab = true;
            this.txtProdFlowRate.Enabled = false;
            this.txtProdFlowRate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtProdFlowRate.Location = new System.Drawing.Point(163, 11);
            this.txtProdFlowRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtProdFlowRate.Name = "txtProdFlowRate";
            this.txtProdFlowRate.ReadOnly = true;
            this.txtProdFlowRate.Size = new System.Drawing.Size(67, 28);
            this.txtProdFlowRate.TabIndex = 25;
            this.txtProdFlowRate.Text = "0.0";
            this.txtProdFlowRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtProdDischagrePressure
            // 
            this.txtProdDischagrePressure.Enabled = false;
            this.txtProdDischagrePressure.Location = new System.Drawing.Point(163, 38);
            this.txtProdDischagrePressure.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtProdDischagrePressure.Name = "txtProdDischagrePressure";
            this.txtProdDischagrePressure.ReadOnly = true;
            this.txtProdDischagrePressure.Size = new System.Drawing.Size(67, 28);
            this.txtProdDischagrePressure.TabIndex = 24;
            this.txtProdDischagrePressure.Text = "0.0";
            this.txtProdDischagrePressure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtProdDischagrePressure.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPressFeed_KeyPress);
            this.txtProdDischagrePressure.Leave += new System.EventHandler(this.txtIPressFeed_Leave);
            // 
            // nudProdPumpEfficiency
            // 
            this.nudProdPumpEfficiency.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudProdPumpEfficiency.Location = new System.Drawing.Point(256, 166);
            this.nudProdPumpEfficiency.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nudProdPumpEfficiency.Maximum = new decimal(new int[] {
            89,
            0,
            0,
            0});
            this.nudProdPumpEfficiency.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudProdPumpEfficiency.Name = "nudProdPumpEfficiency";
            this.nudProdPumpEfficiency.Size = new System.Drawing.Size(68, 28);
            this.nudProdPumpEfficiency.TabIndex = 23;
            this.nudProdPumpEfficiency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudProdPumpEfficiency.Value = new decimal(new int[] {
            89,
            0,
            0,
            0});
            this.nudProdPumpEfficiency.Visible = false;
            this.nudProdPumpEfficiency.ValueChanged += new System.EventHandler(this.nudPreProdVFDEff_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(32, 182);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(138, 22);
            this.label4.TabIndex = 20;
            this.label4.Text = "Pump Efficiency";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(231, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 22);
            this.label5.TabIndex = 19;
            // 
            // lblProdHorsePower
            // 
            this.lblProdHorsePower.AutoSize = true;
            this.lblProdHorsePower.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblProdHorsePower.Location = new System.Drawing.Point(154, 94);
            this.lblProdHorsePower.Name = "lblProdHorsePower";
            this.lblProdHorsePower.Size = new System.Drawing.Size(77, 16);
            this.lblProdHorsePower.TabIndex = 22;
            this.lblProdHorsePower.Text = "0.00";
            this.lblProdHorsePower.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(28, 93);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(61, 22);
            this.label13.TabIndex = 21;
            this.label13.Text = "Power";
            // 
            // lblPressPre
            // 
            this.lblPressPre.AutoSize = true;
            this.lblPressPre.Location = new System.Drawing.Point(231, 40);
            this.lblPressPre.Name = "lblPressPre";
            this.lblPressPre.Size = new System.Drawing.Size(33, 22);
            this.lblPressPre.TabIndex = 18;
            this.lblPressPre.Text = "psi";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(28, 39);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(168, 22);
            this.label19.TabIndex = 15;
            this.label19.Text = "Discharge Pressure";
            // 
            // lblFlowPre
            // 
            this.lblFlowPre.AutoSize = true;
            this.lblFlowPre.Location = new System.Drawing.Point(231, 15);
            this.lblFlowPre.Name = "lblFlowPre";
            this.lblFlowPre.Size = new System.Drawing.Size(71, 22);
            this.lblFlowPre.TabIndex = 16;
            this.lblFlowPre.Text = "Gal/min";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(28, 15);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(91, 22);
            this.label22.TabIndex = 17;
            this.label22.Text = "Flow Rate";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnOK.Location = new System.Drawing.Point(164, 302);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(93, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnCancel.Location = new System.Drawing.Point(66, 302);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // PumpSpecification
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(323, 343);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PumpSpecification";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pump Specification";
            this.Load += new System.EventHandler(this.PumpSpecification_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
            this.tabControl1.ResumeLayout(false);
            this.feedPumpTabPage.ResumeLayout(false);
            this.feedPumpTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVFDEff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMotorEff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFPumpEfficiency)).EndInit();
            this.interpassPumpTabPage.ResumeLayout(false);
            this.interpassPumpTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterVFDEff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterMotorEff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIPPumpEfficiency)).EndInit();
            this.ProductPumpTabPage.ResumeLayout(false);
            this.ProductPumpTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPreProdVFDEff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPreProdMotorEff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudProdPumpEfficiency)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
	}
}
