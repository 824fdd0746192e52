/*
 * Handles the flowsheet form's toolbar buttons, their matching menu items and the clickable unit
 * buttons on the diagram. Toggle handlers keep a toolbar button and its menu item in step and copy
 * the checked state into the static FlowsheetData flags. They then create or clear the related
 * Stripping or chemical data in WinflowsData, set m_isFlowSheetStateChanged, call OnDataChange,
 * recompute flows with UpdateFlowrateValues and redraw. Unit click handlers find the clicked unit
 * from the sender's Name property and the active layout from the configuration buttons, then open
 * the matching dialog and mark the state changed only on OK. Configuration handlers leave exactly
 * one layout flag true, reposition controls and clear RO data the new layout no longer uses.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using WinflowsCalcDLL;
using System.Data;
using WinflowsCalcDLL.Data;
using AppUI;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Resources;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace AppUI {
	public partial class FlowSheetForm : System.Windows.Forms.Form {
		private void numericUpDown1_ValueChanged(object sender, System.EventArgs e) {

		}
		/// <summary>
		/// The toolbar button and the feed bypass menu item share this handler. Whichever raised
		/// the event has its Checked value copied onto the other, and toolStripButton15 then serves
		/// as the single source for the bypass flag and visibility.
		/// </summary>
		private void toolStripButton15_CheckedChanged(object sender, System.EventArgs e) {
			// Any sender that is not a ToolStripMenuItem is treated as a ToolStripButton.
			if (sender.GetType() == typeof(ToolStripMenuItem))
				toolStripButton15.Checked = (sender as ToolStripMenuItem).Checked;
			else
				feedBypassToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
			FlowsheetData.isFeedByPass = toolStripButton15.Checked;
			// Turning bypass off resets the stored ByPass value so flow calculations stop using
			// it, while turning it on keeps whatever value was stored before. FlowSpecification
			// must already hold at least one row for the Rows[0] access.
			if (FlowsheetData.isFeedByPass == false)
			{
				WinflowsData.FlowSpecification.Rows[0]["ByPass"] = 0;
			}
			m_isFlowSheetStateChanged = true;
			// The bypass text box and its label are shown only while bypass is on.
			txtFeedByPass.Visible = toolStripButton15.Checked;
			label13.Visible = toolStripButton15.Checked;
			UpdateFlowrateValues();
			this.Refresh();
		} //end of toolStripButton15

		/// <summary>
		/// Opens the feed flow dialog and refreshes state only on OK. Recycle labels are always
		/// reset, but flows are recomputed only when the design is not EDI stand-alone.
		/// </summary>
		private void btnFeed_Click(object sender, System.EventArgs e) {
			FlowRates ObjSalConc = new FlowRates();
			if (ObjSalConc.ShowDialog() == DialogResult.OK) {
				m_isFlowSheetStateChanged = true;
				OnDataChange();
				SetRecycleLabels();
				if (FlowsheetData.isEDIStandAlone == false) UpdateFlowrateValues();
				MainPanel.Refresh();
			}
		} //end of btnFeed_Click
		private void btnWaterAnalysis_Click(object sender, System.EventArgs e) {
			try{
				waterAnalysis = new WaterAnalysisForm(m_projectNumber, m_isNew, false);
				if (waterAnalysis.ShowDialog() == DialogResult.OK) {
					m_isFlowSheetStateChanged = true;
					OnDataChange();
				}
			}
			catch (Exception)
			{
			}
		} //end of btnWaterAnalysis_Click
		
		/// <summary>
		/// Type encodes the stripper location from the sender's Name: 0 feed, 1 interpass, 2
		/// pre-product, 3 product. An unlisted name leaves 0, and the sender must expose a public
		/// Name property for the reflection call.
		/// </summary>
		private void btnFeedStripper_Click(object sender, System.EventArgs e) {
			String Pass = "";
			int Type = 0;
			string nm = sender.GetType().GetProperty("Name").GetValue(sender, null).ToString();
			switch (nm) {
				case "btnFeedStripper":
					Type = 0;
					break;
				case "btnInterPassStripper":
					Type = 1;
					break;
				case "btnPreProductStripper":
					Type = 2;
					break;
				case "btnProductStripper":
					Type = 3;
					break;
			}

			// Pass names the active layout for the dialog. If none of these four buttons is
			// checked, it stays an empty string.
			if (singlePassTSButton.Checked) {
				Pass = "SinglePass";
			}
			else if (twoPassTSButton.Checked) {
				Pass = "TwoPass";
			}
			else if (twoStageTSButton.Checked) {
				Pass = "TwoStage";
			}
			else if (threePassTSButton.Checked) {
				Pass = "ThreePass";
			}
			Stripper ObjStripper = new Stripper(1, Pass, Type);
			if (ObjStripper.ShowDialog(this) == DialogResult.OK) {
				m_isFlowSheetStateChanged = true;
				OnDataChange();
			}
		}

		/// <summary>
		/// Switching to single pass clears every other layout flag first, so the calls that follow
		/// see only the new configuration. It then discards the RO data kept under 2 and 3, which
		/// this layout does not use.
		/// </summary>
		private void singlePassTSButton_Click(object sender, System.EventArgs e) {
			FlowsheetData.isSingleStage = true;
			FlowsheetData.isTwoPass = false;
			FlowsheetData.isThreePass = false;
			FlowsheetData.isTwoStage = false;
			FlowsheetData.isThreePassInter = false;
			SetFlowSheetControls();
			ClearROInfo(2);
			ClearROInfo(3);
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			UpdateFlowrateValues();
			MainPanel.Refresh();
		}
		/// <summary>
		/// Two pass keeps RO data under 2 and clears only 3. Unlike two stage, it also resets
		/// Globals.isRO1PumpDischargePressure.
		/// </summary>
		private void twoPassTSButton_Click(object sender, System.EventArgs e) {
			FlowsheetData.isTwoPass = true;
			FlowsheetData.isSingleStage = false;
			FlowsheetData.isThreePass = false;
			FlowsheetData.isTwoStage = false;
			FlowsheetData.isThreePassInter = false;
			SetFlowSheetControls();
			ClearROInfo(3);
			WinflowsCalcDLL.Globals.isRO1PumpDischargePressure = false;
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			UpdateFlowrateValues();
			MainPanel.Refresh();
		}
		private void twoStageTSButton_Click(object sender, System.EventArgs e) {
			FlowsheetData.isTwoStage = true;
			FlowsheetData.isTwoPass = false;
			FlowsheetData.isSingleStage = false;
			FlowsheetData.isThreePass = false;
			FlowsheetData.isThreePassInter = false;
			SetFlowSheetControls();
			ClearROInfo(3);
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			UpdateFlowrateValues();
			MainPanel.Refresh();
		}
		/// <summary>
		/// Serves both the plain three-pass and the three-pass-inter choices from either the
		/// toolbar or the menu. The concentrate box is placed 245 pixels below the product box,
		/// with its label 5 pixels to the right.
		/// </summary>
		private void threePassTSButton_Click(object sender, System.EventArgs e) {
			txtConcentrate.Top = txtProduct.Top + 245;
			txtConcentrate.Left = txtProduct.Left;
			label5.Top = txtConcentrate.Top;
			label5.Left = txtConcentrate.Right + 5;
			if (sender.GetType() == typeof(ToolStripMenuItem)) {
				if ((sender as ToolStripMenuItem).Name == "threePassInterToolStripMenuItem")
					isToolStrip = true;
				else
					isToolStrip = false;
			}
			else {
				if ((sender as ToolStripButton).Name == "threePassInterTSButton")
					isToolStrip = true;
				else
					isToolStrip = false;
			}
			// For example, threePassInterTSButton sets isToolStrip to true, giving
			// isThreePassInter true and isThreePass false. threePassTSButton gives the reverse, so
			// exactly one of the two is set.
			FlowsheetData.isThreePass = !isToolStrip;
			FlowsheetData.isThreePassInter = isToolStrip;
			FlowsheetData.isTwoPass = false;
			FlowsheetData.isSingleStage = false;
			FlowsheetData.isTwoStage = false;
			WinflowsCalcDLL.Globals.isRO1PumpDischargePressure = false;
			SetFlowSheetControls();
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			UpdateFlowrateValues();
			MainPanel.Refresh();

			// The product dosing buttons are re-placed after the flags change, because
			// Product1Checked chooses the anchoring RO button from these layout flags.
			if (product_1DoseToolStripButton.Checked || product_1DosingToolStripMenuItem.Checked) {
				Product1Checked();
			}
			if (productDoseToolStripButton.Checked || productDosingToolStripMenuItem.Checked) {
				Product2Checked();
			}
		} //end of threePassTSButton_Click

		/// <summary>
		/// Places the first-product dosing button from the locator code of DoseLocator row 1 and
		/// the current layout, then centres its chemical label 13 pixels above it. With no row,
		/// only Top is set to 20 and Left keeps its last value.
		/// </summary>
		private void Product1Checked() {
			FlowsheetData.Product = 1;//1st product chemicals
			DataRow rw = WinflowsData.DoseLocator.Rows.Find(FlowsheetData.Product);
			if (rw != null) {
				// rw[0] is the locator code; Find matched the row by its owner (column 1).
				if (Convert.ToInt32(rw[0]) == 32) {
					// For code 32, the button sits 182 pixels above the last RO unit of the
					// layout: RO2 for two pass or two stage, RO3 for three pass, otherwise RO1.
					if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage) {
						btnProduct1Dose.Top = btnRO2.Top - 182;
						btnProduct1Dose.Left = btnRO2.Right;
					}
					else if (FlowsheetData.isThreePassInter || FlowsheetData.isThreePass) {
						btnProduct1Dose.Top = btnRO3.Top - 182;
						btnProduct1Dose.Left = btnRO3.Right - 30;
					}
					else {
						btnProduct1Dose.Top = btnRO1.Top - 182;
						btnProduct1Dose.Left = btnRO1.Right + 30;
					}
				}
				else if (Convert.ToInt32(rw[0]) == 46 || Convert.ToInt32(rw[0]) == 67) {
					btnProduct1Dose.Top = btnRO1.Top - 182;
					btnProduct1Dose.Left = btnRO1.Right - 20;
				}
				else if (Convert.ToInt32(rw[0]) == 47 || Convert.ToInt32(rw[0]) == 68) {
					btnProduct1Dose.Top = btnRO2.Top - 182;
					btnProduct1Dose.Left = btnRO2.Right - 20;
				}
				else {
					// Any other code uses the same anchor choice as code 32, but shifted further
					// right: +30, +30 or +100 pixels.
					if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage) {
						btnProduct1Dose.Top = btnRO2.Top - 182;
						btnProduct1Dose.Left = btnRO2.Right + 30;
					}
					else if (FlowsheetData.isThreePassInter || FlowsheetData.isThreePass) {
						btnProduct1Dose.Top = btnRO3.Top - 182;
						btnProduct1Dose.Left = btnRO3.Right + 30;
					}
					else {
						btnProduct1Dose.Top = btnRO1.Top - 182;
						btnProduct1Dose.Left = btnRO1.Right + 100;
					}
				}
			}
			else btnProduct1Dose.Top = 20;
			lblChemP1.Top = btnProduct1Dose.Top - 13;
			// Centres the label over the button. With Left 300, Width 40 and label width 60, this
			// gives 300 + 20 - 30 = 290.
			lblChemP1.Left = btnProduct1Dose.Left + (btnProduct1Dose.Width / 2) - (lblChemP1.Width / 2);
			// The button and its label both take their visibility from the toolbar button alone.
			lblChemP1.Visible = btnProduct1Dose.Visible = product_1DoseToolStripButton.Checked;
		}

        // ... SHOWS THE RO ELEMENT DATA FORM (INPUT FORM)

        private void btnRO1_Click(object sender, System.EventArgs e) {
			// Opens the RO element dialog for the clicked RO unit. The wait cursor is restored on
			// both the normal and the exception path, and ROClicked is set whether or not the
			// dialog returned OK.
			this.Cursor = Cursors.WaitCursor;
			try {
				int i = 0;
				// i is the zero-based RO unit: btnRO1 gives 0, btnRO2 gives 1, btnRO3 gives 2, and
				// any other name gives 0.
				string nm = sender.GetType().GetProperty("Name").GetValue(sender, null).ToString();
				switch (nm) {
					case "btnRO1":
						i = 0;
						break;
					case "btnRO2":
						i = 1;
						break;
					case "btnRO3":
						i = 2;
						break;
				}

				int p = 1;  // ... FOR SINGLE PASS

				// p codes the layout: 1 single, 2 two pass, 3 two stage. Anything else, such as
				// three pass or three-pass-inter, falls through to 4.
				if (FlowsheetData.isSingleStage)
					p = 1;
				else if (FlowsheetData.isTwoPass)
					p = 2;
				else if (FlowsheetData.isTwoStage)
					p = 3;
				else
					p = 4;

				ROElementData ObjRO = new ROElementData(m_projectNumber, m_isNew, false, p, i);
				if (ObjRO.ShowDialog(this) == DialogResult.OK) {
					m_isFlowSheetStateChanged = true;
					OnDataChange();
					// After OK, the combine-stages menu item is re-synced with
					// Globals.isCombineStages before flows are recomputed.
					combineStagesToolStripMenuItem.Checked = Globals.isCombineStages;
					UpdateFlowrateValues();
				}
			}
			catch (Exception) {
				this.Cursor = Cursors.Default;
			}
			this.Cursor = Cursors.Default;
			ROClicked = true;
		} //end of btnRO1_Click
		/// <summary>
		/// Type encodes the dosing point: 0 feed pre-dose, 1 feed after-dose, 2 interpass, 3
		/// pre-product, 4 first product, 5 product. The Pass string is built as in the stripper
		/// handler.
		/// </summary>
		private void btnFeedPreDose_Click(object sender, System.EventArgs e) {
			String Pass = "";
			int Type = 0;
			string nm = sender.GetType().GetProperty("Name").GetValue(sender, null).ToString();
			switch (nm) {
				case "btnFeedPreDose":
					Type = 0;
					break;
				case "btnFeedAfterDose":
					Type = 1;
					break;
				case "btnInterpassDosing":
					Type = 2;
					break;
				case "btnPreProductDosing":
					Type = 3;
					break;
				case "btnProduct1Dose":
					Type = 4;
					break;
				case "btnProductDose":
					Type = 5;
					break;
			}

			if (singlePassTSButton.Checked) {
				Pass = "SinglePass";
			}
			else if (twoPassTSButton.Checked) {
				Pass = "TwoPass";
			}
			else if (twoStageTSButton.Checked) {
				Pass = "TwoStage";
			}
			else if (threePassTSButton.Checked) {
				Pass = "ThreePass";
			}
			Dosing ObjDose = new Dosing(1, Pass, Type);
			if (ObjDose.ShowDialog(this) == DialogResult.OK) {
				m_isFlowSheetStateChanged = true;
				OnDataChange();
			}
			// Chemical names, flows and the panel are refreshed even when the dialog is cancelled,
			// so the labels always match the stored dosing data.
			DisplayChemicalName();
			UpdateFlowrateValues();
			MainPanel.Refresh();
		}
		private void btnProductStripper_Click(object sender, System.EventArgs e) {
			// This handler uses the project-based Stripper constructor rather than the
			// layout-and-location one used by btnFeedStripper_Click.
			Stripper ObjStripper = new Stripper(m_projectNumber, m_isNew, false);
			if (ObjStripper.ShowDialog(this) == DialogResult.OK) {
				m_isFlowSheetStateChanged = true;
				OnDataChange();
			}
		}

		private void btnPump_Click(object sender, System.EventArgs e) {
			String Pass = "";
			int Type = 0;
			// Pump type from the sender's Name: 0 feed pump, 1 interpass pump, 2 product pump. An
			// unlisted name gives 0.
			string nm = sender.GetType().GetProperty("Name").GetValue(sender, null).ToString();
			switch (nm) {
				case "btnPump":
					Type = 0;
					break;
				case "btnInterpassPump":
					Type = 1;
					break;
				case "btnProductPump":
					Type = 2;
					break;
			}

			if (singlePassTSButton.Checked) {
				Pass = "SinglePass";
			}
			else if (twoPassTSButton.Checked) {
				Pass = "TwoPass";
			}
			else if (twoStageTSButton.Checked) {
				Pass = "TwoStage";
			}
			else if (threePassTSButton.Checked) {
				Pass = "ThreePass";
			}
			PumpSpecification ObjPump = new PumpSpecification(1, Pass, Type);
			if (ObjPump.ShowDialog(this) == DialogResult.OK) {
				m_isFlowSheetStateChanged = true;
				OnDataChange();
			}
		}

		private void toolStripButton4_Click(object sender, EventArgs e) {
			// Starts calc.exe by file name alone, so the system must be able to resolve it on its
			// search path.
			Process p = new Process();
			p.StartInfo.FileName = "calc.exe";
			p.Start();
		}

		/// <summary>
		/// Moves the concentrate box 245 pixels below the product box first, then fixes the product
		/// box at Top 130 with its label alongside. After that it re-places whichever product
		/// dosing buttons are enabled.
		/// </summary>
		private void twoPassTSButton_CheckedChanged(object sender, System.EventArgs e) {
			txtConcentrate.Top = txtProduct.Top + 245;
			txtConcentrate.Left = txtProduct.Left;
			label5.Top = txtConcentrate.Top;
			label5.Left = txtConcentrate.Right + 5;
			txtProduct.Top = 130;
			label6.Top = txtProduct.Top;

			if (productDoseToolStripButton.Checked || productDosingToolStripMenuItem.Checked) {
				Product2Checked();
			}
			if (product_1DoseToolStripButton.Checked || product_1DosingToolStripMenuItem.Checked) {
				Product1Checked();
			}
		} //end of twoPassTSButton_CheckedChanged

		private void interpassPumpTSButton_CheckedChanged(object sender, System.EventArgs e) {
			if (sender.GetType() == typeof(ToolStripMenuItem))
				interpassPumpTSButton.Checked = (sender as ToolStripMenuItem).Checked;
			else
				interpumpTSMenuItem1.Checked = (sender as ToolStripButton).Checked;
			// The interpass pump flag follows the toolbar button, which was synced with the menu
			// item just above.
			FlowsheetData.isInterPump = interpassPumpTSButton.Checked;
			#region SingleArrayRoInterPumpXY
			if (FlowsheetData.isInterPump && (FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)) {
				int pass = 1;
				DataRow dr = WinflowsData.ROData.Rows.Find(pass);
				if (dr != null) {
					foreach (DataRow rw in WinflowsData.ROElementData.Select("Pass = " + pass)) {
						if (rw.RowState == DataRowState.Deleted)
							continue;
					}
				}
			}
			else {
				int pass = 1;
				DataRow dr = WinflowsData.ROData.Rows.Find(pass);
				if (dr != null) {
					foreach (DataRow rw in WinflowsData.ROElementData.Select("Pass = " + pass)) {
						if (rw.RowState == DataRowState.Deleted)
							continue;
					}
				}
			}
			#endregion SingleArrayRoInterPumpXY
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			// The interpass pump button on the diagram is shown only while the toggle is on.
			btnInterpassPump.Visible = interpassPumpTSButton.Checked;
			UpdateFlowrateValues();
			MainPanel.Refresh();
		} //end of interpassPumpTSButton_CheckedChanged

		private void preProductPumpTSButton_CheckedChanged(object sender, System.EventArgs e) {
			if (sender.GetType() == typeof(ToolStripMenuItem))
				preProductPumpTSButton.Checked = (sender as ToolStripMenuItem).Checked;
			else
				preProductPumpToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
			// The pre-product pump flag follows the toolbar button after syncing, and
			// btnProductPump's visibility tracks it below.
			FlowsheetData.isPreProductPump = preProductPumpTSButton.Checked;
			#region SingleArrayRoPreProductPumpXY
			if (FlowsheetData.isPreProductPump && (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)) {
				int pass = 2;
				DataRow dr = WinflowsData.ROData.Rows.Find(pass);
				if (dr != null) {
					foreach (DataRow rw in WinflowsData.ROElementData.Select("Pass = " + pass)) {
						if (rw.RowState == DataRowState.Deleted)
							continue;
					}
				}
			}
			else {
				if (FlowsheetData.isPreProductPump && (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)) {
					int pass = 2;
					DataRow dr = WinflowsData.ROData.Rows.Find(pass);
					if (dr != null) {
						foreach (DataRow rw in WinflowsData.ROElementData.Select("Pass = " + pass)) {
							if (rw.RowState == DataRowState.Deleted)
								continue;
						}
					}
				}
			}
			#endregion SingleArrayRoPreProductPumpXY
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			btnProductPump.Visible = preProductPumpTSButton.Checked;
			UpdateFlowrateValues();
			MainPanel.Refresh();
		} //end of preProductPumpTSButton_CheckedChanged

		/// <summary>
		/// Enabling the feed stripper makes sure Stripping has a row keyed 1, clearing old stripper
		/// info before adding a default row. Disabling only clears the stripper info.
		/// </summary>
		private void feedStripperToolStripButton_Click(object sender, System.EventArgs e) {
			if (sender.GetType() == typeof(ToolStripMenuItem))
				feedStripperToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
			else
				co2StripperFeedToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
			FlowsheetData.isFeedStripper = feedStripperToolStripButton.Checked;
			m_isFlowSheetStateChanged = true;
			if (FlowsheetData.isFeedStripper == false)
				ClearStripperInfo(1);
			else {
				if (WinflowsData.Stripping.Rows.Find(1) == null) {
					ClearStripperInfo(1);
					WinflowsData.Stripping.Rows.Add(new object[] { 1, false, 0, false, 0, false, 0 });
				}
				// AcceptChanges marks pending row changes as committed, so the freshly added row
				// no longer counts as Added.
				WinflowsData.WinflowsDataBase.AcceptChanges();
			}
			OnDataChange();
			btnFeedStripper.Visible = feedStripperToolStripButton.Checked;
			UpdateFlowrateValues();
			this.Refresh();
		} //end of feedStripperTSButton_CheckedChanged
		/// <summary>
		/// Same pattern as the feed stripper with key 2, except that OnDataChange runs before the
		/// row is ensured. When enabled, the button sits 22 pixels into the recycle box's top edge
		/// for two stage, or at Top 140 for two pass.
		/// </summary>
		private void interPassStripperTSButton_CheckedChanged(object sender, System.EventArgs e) {
			if (sender.GetType() == typeof(ToolStripMenuItem))
				interPassStripperTSButton.Checked = (sender as ToolStripMenuItem).Checked;
			else
				cO2StripperInterToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
			FlowsheetData.isInterStripper = interPassStripperTSButton.Checked;
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			if (FlowsheetData.isInterStripper == false)
				ClearStripperInfo(2);
			else {
				if (WinflowsData.Stripping.Rows.Find(2) == null) {
					ClearStripperInfo(2);
					WinflowsData.Stripping.Rows.Add(new object[] { 2, false, 0, false, 0, false, 0 });
				}
				WinflowsData.WinflowsDataBase.AcceptChanges();
				if (twoStageTSButton.Checked)
					btnInterPassStripper.Top = txtRecycle.Top - btnInterPassStripper.Height + 22;
				if (twoPassTSButton.Checked)
					btnInterPassStripper.Top = 140;
			}
			btnInterPassStripper.Visible = interPassStripperTSButton.Checked;
			UpdateFlowrateValues();
			MainPanel.Refresh();
		} //end of interPassStripperTSButton_CheckedChanged

		/// <summary>
		/// Same pattern with Stripping key 3 for the pre-product stripper.
		/// </summary>
		private void preProductStripperToolStripButton_CheckedChanged(object sender, System.EventArgs e) {
			if (sender.GetType() == typeof(ToolStripMenuItem))
				preProductStripperToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
			else
				cO2StripperPreProductToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
			FlowsheetData.isPreProductStripper = preProductStripperToolStripButton.Checked;
			if (FlowsheetData.isPreProductStripper == false)
				ClearStripperInfo(3);
			else {
				if (WinflowsData.Stripping.Rows.Find(3) == null) {
					ClearStripperInfo(3);
					WinflowsData.Stripping.Rows.Add(new object[] { 3, false, 0, false, 0, false, 0 });
				}
				WinflowsData.WinflowsDataBase.AcceptChanges();
			}
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			btnPreProductStripper.Visible = preProductStripperToolStripButton.Checked;
			UpdateFlowrateValues();
			MainPanel.Refresh();
		} //end of preProductStripperTSButton_CheckedChanged
		/// <summary>
		/// Only a toolbar-button sender asks for the stripper location. A sender from the menu
		/// keeps i at 0, so no repositioning happens and the EDI warning below cannot match.
		/// </summary>
		private void productStripperToolStripButton_CheckedChanged(object sender, System.EventArgs e) {
			int i = 0;
			if (sender.GetType() == typeof(ToolStripMenuItem))
				productStripperToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
			else
				cO2StripperProductToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
			FlowsheetData.isProductStripper = productStripperToolStripButton.Checked;
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			if (sender.GetType() == typeof(ToolStripButton)) {
				if (FlowsheetData.isProductStripper) {
					// While isLoading, the location dialog is skipped and the existing
					// StripperLocator row is used. Cancelling the dialog clears the flag and
					// returns before any row is created, flows are recomputed or the form is
					// redrawn.
					if (!isLoading) {
						StripperLocator formStripperLocator = new StripperLocator();
						if (formStripperLocator.ShowDialog() == DialogResult.Cancel) {
							FlowsheetData.isProductStripper = false;
							return;
						}
					}
				}
				// Without a locator row, the product stripper is turned off and hidden.
				if (WinflowsData.StripperLocator.Rows.Count == 0) {
					FlowsheetData.isProductStripper = false;
					btnProductStripper.Visible = false;
					return;
				}
				i = Convert.ToInt32(WinflowsData.StripperLocator.Rows[0][0]);
				// Top is set from the locator code: 32 gives 105, 46 or 67 gives 40, and 47 or 68
				// gives 80. Any other code keeps the current Top.
				if (i != 0) {
					if (i == 32) {
						btnProductStripper.Top = 105;
					}
					else if (i == 46 || i == 67) {
						btnProductStripper.Top = 40;
					}
					else if (i == 47 || i == 68)
						btnProductStripper.Top = 80;
				}
				btnProductStripper.Visible = productStripperToolStripButton.Checked;
			}
			// Disabling clears stripper data 4 and empties StripperLocator. It also resets
			// IsMessage so the EDI warning can appear again next time the stripper is enabled.
			if (FlowsheetData.isProductStripper == false) {
				ClearStripperInfo(4);
				IsMessage = false;
				WinflowsData.StripperLocator.Rows.Clear();
				btnProductStripper.Visible = productStripperToolStripButton.Checked;
			}
			else {
				if (FlowsheetData.isEDI) {
					int EDI = Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]);
					// The warning appears once, when the stripper and the EDI unit share locator
					// code 32, 46 or 47. For example, i = 47 with EDI = 47 shows it, while i = 67
					// never does. EDILocator must hold a row whenever isEDI is set.
					if (IsMessage == false && ((i == 46 && EDI == 46) || (i == 47 && EDI == 47) || (i == 32 && EDI == 32))) {
						// Shows the English text when Globals.cmbLanguage is "English", otherwise
						// the Chinese text.
						if (Globals.cmbLanguage == "English") MessageBox.Show("1-micron cartridge filtration is required between the air stripper and the EDI unit.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
						else MessageBox.Show("脱气塔和EDI单元之间需要1微米滤芯.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
						IsMessage = true;
					}
				}
				// Ensures the Stripping row keyed 4 exists, as the other stripper toggles do for
				// their own keys.
				if (WinflowsData.Stripping.Rows.Find(4) == null) {
					ClearStripperInfo(4);
					WinflowsData.Stripping.Rows.Add(new object[] { 4, false, 0, false, 0, false, 0 });
				}
				WinflowsData.WinflowsDataBase.AcceptChanges();
			}
			UpdateFlowrateValues();
			this.Refresh();
		} //end of productStripperTSButton_CheckedChanged
		/// <summary>
		/// Shows the feed pre-dose button with its label centred on it. Disabling sets
		/// Globals.FeedPreChem to "None" and clears chemical data 1 before the names are redrawn.
		/// </summary>
		private void feedPreDoseToolStripButton_CheckedChanged(object sender, System.EventArgs e) {
			if (sender.GetType() == typeof(ToolStripMenuItem))
				feedPreDoseToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
			else
				feedPreDosingToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
			FlowsheetData.isFeedPreDose = feedPreDoseToolStripButton.Checked;
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			lblChemPD.Left = btnFeedPreDose.Left + (btnFeedPreDose.Width / 2) - (lblChemPD.Width / 2);
			lblChemPD.Visible = btnFeedPreDose.Visible = feedPreDoseToolStripButton.Checked;
			if (FlowsheetData.isFeedPreDose == false) {
				Globals.FeedPreChem = "None";
				ClearChemicalInfo(1);
			}
			DisplayChemicalName();
			UpdateFlowrateValues();
			MainPanel.Refresh();
		} //end of feedPreDoseTSButton_CheckedChanged
		/// <summary>
		/// Feed after-dose toggle: disabling sets FeedAfterChem to "None" and clears chemical data
		/// 2, while enabling commits pending dataset changes.
		/// </summary>
		private void feedAfterDoseToolStripButton_Click(object sender, System.EventArgs e) {
			if (sender.GetType() == typeof(ToolStripMenuItem))
				feedAfterDoseToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
			else
				feedAfterDosigingToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
			FlowsheetData.isFeedAfterDose = feedAfterDoseToolStripButton.Checked;
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			lblChemAD.Left = btnFeedAfterDose.Left + (btnFeedAfterDose.Width / 2) - (lblChemAD.Width / 2);
			lblChemAD.Visible = btnFeedAfterDose.Visible = feedAfterDoseToolStripButton.Checked;
			if (FlowsheetData.isFeedAfterDose == false) {
				Globals.FeedAfterChem = "None";
				ClearChemicalInfo(2);
			}
			else {
				WinflowsData.WinflowsDataBase.AcceptChanges();
			}
			DisplayChemicalName();
			UpdateFlowrateValues();
			MainPanel.Refresh();
		} //end of feedAfterDoseToolStripButton_Click
		private void interpassDosingTSButton_CheckedChanged(object sender, System.EventArgs e) {
			if (sender.GetType() == typeof(ToolStripMenuItem))
				interpassDosingTSButton.Checked = (sender as ToolStripMenuItem).Checked;
			else
				interDosingToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
			FlowsheetData.isInterDose = interpassDosingTSButton.Checked;
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			// The interpass dosing button normally sits 25 pixels left of the interpass pump. For
			// two stage it is moved to the pump's right edge, and its label is centred on the
			// final position.
			btnInterpassDosing.Left = btnInterpassPump.Left - 25;
			if (FlowsheetData.isTwoStage)
				btnInterpassDosing.Left = btnInterpassPump.Right;
			lblChemIP.Left = btnInterpassDosing.Left + (btnInterpassDosing.Width / 2) - (lblChemIP.Width / 2);
			lblChemIP.Visible = btnInterpassDosing.Visible = interpassDosingTSButton.Checked;
			if (FlowsheetData.isInterDose == false) {
				Globals.InterPassChem = "None";
				ClearChemicalInfo(3);
			}
			else {
				WinflowsData.WinflowsDataBase.AcceptChanges();
			}
			DisplayChemicalName();
			UpdateFlowrateValues();
			MainPanel.Refresh();
		} //end of interpassDosingTSButton_CheckedChanged

		/// <summary>
		/// Pre-product dose toggle following the same pattern, with PreProdChem and chemical data
		/// 4.
		/// </summary>
		private void preProductDoseToolStripButton_CheckedChanged(object sender, System.EventArgs e) {
			if (sender.GetType() == typeof(ToolStripMenuItem))
				preProductDoseToolStripButton.Checked = (sender as ToolStripMenuItem).Checked;
			else
				preProductDosingToolStripMenuItem.Checked = (sender as ToolStripButton).Checked;
			FlowsheetData.isPreProductDose = preProductDoseToolStripButton.Checked;
			m_isFlowSheetStateChanged = true;
			OnDataChange();
			lblChemPP.Left = btnPreProductDosing.Left + (btnPreProductDosing.Width / 2) - (lblChemPP.Width / 2);
			lblChemPP.Visible = btnPreProductDosing.Visible = preProductDoseToolStripButton.Checked;
			if (FlowsheetData.isPreProductDose == false) {
				Globals.PreProdChem = "None";
				ClearChemicalInfo(4);
			}
			else {
				WinflowsData.WinflowsDataBase.AcceptChanges();
			}
			DisplayChemicalName();
			UpdateFlowrateValues();
			MainPanel.Refresh();
		} //end of preProductDoseTSButton_CheckedChanged
	}
}
