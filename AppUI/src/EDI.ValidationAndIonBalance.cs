/*
 * Validates the EDI form's inputs and keeps its water-analysis grid charge-balanced. Each Validate
 * method checks one value against bounds taken from Globals or converted into the display unit. It
 * clears and then rewrites lblWarningNote, and returns false when the value is out of range. The
 * water-analysis handlers track changes to pH, temperature and alkalinity, edit single ions, and
 * recompute rows through UpdateRowValues and the totals through UpdateSum. UpdateSum then decides
 * which of Add Cl, Add Na, Calculate, Commit and Balance are enabled. Every step shares the
 * DataTable bound to dgrdWaterWork, whose "Total Cations" and "Total anions" rows hold the running
 * sums.
 */
using System;
using System.Data;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using WinflowsCalcDLL;

namespace  AppUI
{

	/// <summary>
	/// Summary description for EDI.
	/// </summary>
	public partial class EDI : UnitOps
	{

		#region Validations
		/// <summary>
		/// To validate Alkalinity
		/// </summary>
		/// <param name="value"></param>
		/// <returns bool></returns>
		private bool ValidateAlkalinity(float value)
		{
			bool isKeyPressValid = true;
			lblWarningNote.Text = string.Empty;
			errorProvider1.SetError(lblWarningNote, string.Empty);
			// The limit scales with Globals.flowFactor: with a factor of 1 the limit is 20.0, so
			// 20.5 fails and exactly 20.0 passes.
			if (value > Globals.flowFactor * 20.0)
			{
				lblWarningNote.Text = "High Alkalinity in EDI Feed";
                isKeyPressValid = false;
			}
			return isKeyPressValid;
		}
		/// <summary>
		/// To validate Silca
		/// </summary>
		/// <param name="value"></param>
		/// <returns bool></returns>
		private bool ValidateSilica(float value)
		{
			// Silica has no range check here; the method only resets the warning label and error
			// provider and returns true.
			bool isKeyPressValid = true;
			lblWarningNote.Text = string.Empty;
		  errorProvider1.SetError(lblWarningNote, string.Empty);
			return isKeyPressValid;
		}
		/// <summary>
		/// To Validate Feed Presure
		/// </summary>
		/// <param name="value"></param>
		/// <returns bool></returns>
		private bool ValidateFeedPresure(float value)
		{
			bool isKeyPressValid = true;
			lblWarningNote.Text = string.Empty;
			errorProvider1.SetError(lblWarningNote, string.Empty);
			float newMinPressure; 
			float newMaxPressure = 0;

            int precVal = 0;

            // The minimum depends on the flow mode: 3.06 when co-current flow is checked, 4.05
            // otherwise, both in internal units. It is written to Globals, so other code reading
            // Globals.minPressure sees the mode-specific value.
            if (chkCoCurrentFlow.Checked)
			Globals.minPressure = 3.06;
            else Globals.minPressure = 4.05;

            // Unit code 9 rounds the converted bounds to one decimal; every other unit rounds to
            // whole numbers.
            if (UnitHelper.PresUnit == 9)
				precVal = 1;
            // Unit code 3 skips conversion and compares against the internal bounds unrounded. For
            // example, with co-current flow checked the minimum is 3.06, so an entry of 3.0 fails.
            if (UnitHelper.PresUnit != 3)
            {
                newMinPressure = Convert.ToSingle(Math.Round(UnitHelper.ToExtPres(Globals.minPressure,
                    UnitHelper.PresUnit),
                    precVal));
                newMaxPressure = Convert.ToSingle(Math.Round(UnitHelper.ToExtPres(Globals.maxPressure,
                    UnitHelper.PresUnit),
                    precVal));
            }
            else
            {
                newMinPressure = Convert.ToSingle(Globals.minPressure);
                newMaxPressure = Convert.ToSingle(Globals.maxPressure);
            }
				
			if (value < newMinPressure || value > newMaxPressure)
			{
				// Message 157 is both shown and registered with ErrorHelper, so it stays recorded
				// until a later in-range entry clears it.
				lblWarningNote.Text = ErrorHelper.strErrorMsg[157];
				isKeyPressValid = false;
				ErrorHelper.SetError((short)157);
			}
			else
			{
				isKeyPressValid = true;
				ErrorHelper.ClearErrors((short)157);
			}
			// The entry is stored in feedPressure whether or not it passed, so the field can hold
			// an out-of-range value.
			feedPressure=value;
			return isKeyPressValid;
		}
		/// <summary>
		/// To validate Rectifier Efficiency
		/// </summary>
		/// <param name="rectifierefficiencyvalue"></param>
		/// <returns bool></returns>
		private bool ValidateRectifierEfficiency(float rectifierefficiencyvalue)
		{
			bool isKeyPressValid = true;
			lblWarningNote.Text = string.Empty;
			errorProvider1.SetError(lblWarningNote, string.Empty);
			// Both bounds are inclusive and come from the Globals getters, which the message calls
			// again to show the range.
			if(rectifierefficiencyvalue<Globals.GetRectifierEfficiencyMin() || rectifierefficiencyvalue > Globals.GetRectifierEfficiencyMax())
			{ 
				lblWarningNote.Text = "The Rectifier efficiency must be " + Globals.GetRectifierEfficiencyMin() + " % - " + Globals.GetRectifierEfficiencyMax() +" %";
				isKeyPressValid = false;
			}
			return isKeyPressValid;
		}
		/// <summary>
		/// to validate charge balance
		/// </summary>
		/// <param name="value"></param>
		/// <returns bool></returns>
		private bool ValidateChargeBalance(float value)
		{
			bool isKeyPressValid = true;
			lblWarningNote.Text = "";
			errorProvider1.SetError(lblWarningNote, string.Empty);
			// && binds tighter than ||, so the tolerance is 1e-09 for an EDI inside a flowsheet
			// and 1e-05 for a stand-alone EDI. An imbalance of 3e-06 passes stand-alone but fails
			// otherwise.
			if (Math.Abs(value) > 1e-09 && !FlowsheetData.isEDIStandAlone ||
				Math.Abs(value) > 1e-05 && FlowsheetData.isEDIStandAlone)
			{
				lblWarningNote.Text = "Charge Imbalance in EDI Feed";
				isKeyPressValid = false;
			}
			return isKeyPressValid;
		}
		/// <summary>
		/// To Vaildate Total Exchangeable Anions
		/// </summary>
		/// <param name="value"></param>
		/// <returns bool></returns>
		private bool ValidateTEA(float value)
		{
			bool isKeyPressValid = true;
			// SetDefaultRangesForEDIGrid runs before Globals.minTEA and maxTEA are read, so any
			// range it sets is already in place for this comparison.
			SetDefaultRangesForEDIGrid();
			lblWarningNote.Text = string.Empty;
			errorProvider1.SetError(lblWarningNote, string.Empty);
			if (value < Globals.minTEA || value > Globals.maxTEA)
			{
				lblWarningNote.Text = "Total Exchangeable Anions value must be between " + Globals.minTEA + " and " + Globals.maxTEA;
				isKeyPressValid = false;
			}
			return isKeyPressValid;
		}
		/// <summary>
		/// To validate Total Exchangeable Cations
		/// </summary>
		/// <param name="value"></param>
		/// <returns bool></returns>
		private bool ValidateTEC(float value)
		{
			bool isKeyPressValid = true;
			// Same order as ValidateTEA: the ranges are set before Globals.minTEC and maxTEC are
			// read. This method resets only the label, not the error provider.
			SetDefaultRangesForEDIGrid();
			lblWarningNote.Text = "";
			if (value < Globals.minTEC || value > Globals.maxTEC)
			{
				lblWarningNote.Text = "Total Exchangeable Cations value must be between " + Globals.minTEC + " and " + Globals.maxTEC;
				isKeyPressValid = false;
			}
			return isKeyPressValid;
		}
		/// <summary>
		/// To Validate Temparature
		/// </summary>
		/// <param name="value"></param>
		/// <returns bool></returns>
		private bool ValidateTemparature(float value)
		{
			bool isKeyPressValid = true;
            // The entry is converted to internal temperature units and checked against the fixed
            // 4.4 to 40.0 range, whichever unit is displayed.
            double intValue = UnitHelper.ToIntTemp(value, UnitHelper.TempUnit);
			lblWarningNote.Text = string.Empty;
			errorProvider1.SetError(lblWarningNote, string.Empty);
			if (intValue < 4.4f || intValue > 40.0)
			{
				// The lower bound is shown as converted, but the upper bound is rounded to a whole
				// number, so the two may differ in precision.
				lblWarningNote.Text = "The temperature value must be between " + 
                    UnitHelper.ToExtTemp(4.4f,UnitHelper.TempUnit)+ " To " + 
                    Math.Round(UnitHelper.ToExtTemp(40.0, UnitHelper.TempUnit),0).ToString() +
                    " " + UnitHelper.GetUnitName((short)1, UnitHelper.TempUnit);
				isKeyPressValid = false;
			}
			return isKeyPressValid;
		}
		
		/// <summary>
		/// To validate the Flow per Stack value
		/// </summary>
		/// <param name="value"></param>
		/// <returns bool></returns>
		private bool ValidateFlowPerStack(int row)
		{
			bool isKeyPressValid = true;
			// The entry is rounded to 3 decimals and the bounds to 2 decimals in the display flow
			// unit. A value that rounds to exactly a bound still passes.
			double value = Math.Round(Convert.ToDouble(Utilities.GetValue(dgrdEDI1.Rows[row].Cells["Value"].Value)), 3);
			lblWarningNote.Text = string.Empty;
			errorProvider1.SetError(lblWarningNote, string.Empty);
			double minValue = Math.Round(UnitHelper.ToExtFlow(Globals.GetFlowPerStackMin(), UnitHelper.FlowUnit), 2);
			double maxValue = Math.Round(UnitHelper.ToExtFlow(Globals.GetFlowPerStackMax(), UnitHelper.FlowUnit), 2);
			// For flow unit code 13 the comparison switches to the unconverted Globals bounds and
			// the unrounded cell value. Rounding to 2 decimals would flatten small values in that
			// unit.
			if (UnitHelper.FlowUnit == 13)
			{
				minValue = Globals.GetFlowPerStackMin();
				maxValue = Globals.GetFlowPerStackMax();
				value = Utilities.GetValue(dgrdEDI1.Rows[row].Cells["Value"].Value);
			}
            if (value >= minValue && value <= maxValue)
            {
                isKeyPressValid = true;
            }
			else
			{
				if (UnitHelper.FlowUnit == 13)
				{
                    // For unit 13 the message shows the converted bounds in invariant scientific
                    // notation, such as 1.50E-03, rather than the rounded decimals.
                    string strMinValue = UnitHelper.ToExtFlow(Globals.GetFlowPerStackMin(), UnitHelper.FlowUnit).ToString("0.00E+00", CultureInfo.InvariantCulture);
                    string strMaxValue = UnitHelper.ToExtFlow(Globals.GetFlowPerStackMax(), UnitHelper.FlowUnit).ToString("0.00E+00", CultureInfo.InvariantCulture);
                    lblWarningNote.Text = "The Flow per stack value must be between " + strMinValue + " To " +
						strMaxValue + " " + UnitHelper.GetUnitName((short)3, UnitHelper.FlowUnit);
				}
				else
				{
					lblWarningNote.Text = "The Flow per stack value must be between " + minValue + " To " +
						maxValue + " " + UnitHelper.GetUnitName((short)3, UnitHelper.FlowUnit);
				}
				isKeyPressValid = false;
			}
			return isKeyPressValid;
		}
		/// <summary>
		/// To validate the Product Flow
		/// </summary>
		/// <param name="row"></param>
		/// <param name="productflow"></param>
		/// <returns bool></returns>
		private bool ValidateProductFlow(int row, float productflow)
		{
			productflow = Convert.ToSingle(Math.Round(productflow, 2));
			bool isKeyPressValid = true;
			// The flow-per-stack value is read from the grid row directly below the given row, so
			// the grid must keep that row order.
			float flow = Convert.ToSingle(Math.Round(Convert.ToDouble(Utilities.GetValue(dgrdEDI1.Rows[row + 1].Cells["Value"].Value)), 2));
			lblWarningNote.Text = string.Empty;
			errorProvider1.SetError(lblWarningNote, string.Empty);
            DataRow dr = WinflowsData.FlowSpecification.Rows[0];
            string strPart = "Feed Flow";
            // The message says "Product Flow" only for a stand-alone EDI whose flow specification
            // has a positive Product value; otherwise it says "Feed Flow".
            if(Convert.ToDouble(dr["Product"])>0 && FlowsheetData.isEDIStandAlone)
            {
                strPart = "Product Flow";
            }
            // The entered flow must be at least the flow per stack. For example, 10.00 against a
            // per-stack value of 12.00 fails.
            if (productflow < flow)
			{
				lblWarningNote.Text = "The "+strPart + " value must be greater than or equal to Flow Per Stack Value";
				isKeyPressValid = false;
			}
            else if (Math.Round(UnitHelper.ToExtFlow(Globals.GetProductFlowMax(), UnitHelper.FlowUnit), 2) != 0 && 
				productflow > Math.Round(UnitHelper.ToExtFlow(Globals.GetProductFlowMax(), UnitHelper.FlowUnit), 2))
            {
                lblWarningNote.Text = "The " + strPart + " value must be > " + Math.Round(UnitHelper.ToExtFlow(Globals.GetProductFlowMax(), UnitHelper.FlowUnit), 2);
				isKeyPressValid = false;
			}
			return isKeyPressValid;
		}
		/// <summary>
		/// To validate the Target Resistivity
		/// </summary>
		/// <returns bool></returns>
		private bool ValidateTargetResistivity()
		{
			bool isKeyPressValid = true;
			// The target resistivity is read from the first row of dgrdEDI1, so that row must hold
			// it. Both bounds are inclusive.
			float value = Utilities.GetValue(dgrdEDI1.Rows[0].Cells["Value"].Value);
			lblWarningNote.Text = string.Empty;
			errorProvider1.SetError(lblWarningNote, string.Empty);
			if (value < Globals.GetTargetResistivityMin() || value > Globals.GetTargetResistivityMax())
			{
				lblWarningNote.Text = "Target Resistivity value must be in the range of " + Globals.GetTargetResistivityMin() + " - " + Globals.GetTargetResistivityMax();
				isKeyPressValid = false;
			}
			return isKeyPressValid;
		}
		#endregion Validations

		#region Alk pH Temperature Leave
		/// <summary>
		/// Any change from the alkalinity saved in alkOld enables Balance and disables Commit, so
		/// the composition has to be rebalanced before it can be committed.
		/// </summary>
		private void lblTotalAlkalinity_Leave(object sender, EventArgs e)
		{
			try
			{
				alkNew = Utilities.GetValue(lblTotalAlkalinity.Text);
				if (alkOld != alkNew)
				{
					btnBalance.Enabled = true;
					btnCommit.Enabled = false;

				}
			}
			catch (ApplicationException ex)
			{
				MessageBox.Show(ex.Message, "EDI");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		
		private void lblPH_Leave(object sender, EventArgs e)
		{
			try
			{
				// As with alkalinity, a change from pHOld forces a rebalance. The 0 to 14 range
				// check runs only when the value has changed.
				pHNew=Utilities.GetValue(lblPH.Text);
				if (pHOld != pHNew)
				{
					btnBalance.Enabled = true;
					btnCommit.Enabled = false;
					if (Utilities.GetValue(lblPH.Text) < 0f || Utilities.GetValue(lblPH.Text) > 14f)
					{
                        if (Globals.cmbLanguage == "English")
						    MessageBox.Show("pH value must be in the range of 0 - 14", "Range Validation");
						else
							MessageBox.Show("pH 值须在 0 - 14 的范围内", "范围验证");
						// An out-of-range pH is replaced with 7 and focus returns to the field so
						// the user can correct it.
						lblPH.Text = "7";
						lblPH.Focus();
					}
				}
			}
			catch (ApplicationException ex)
			{
				MessageBox.Show(ex.Message, "EDI");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		
		/// <summary>
		/// The range check converts the entry to internal temperature and compares it with 0 to
		/// 100. The message shows those bounds converted back to the display unit.
		/// </summary>
		private void lblTemperature_Leave(object sender, EventArgs e)
		{
			double minTemp = 0;
            double maxTemp = 100;
			try
			{
				tempNew = Utilities.GetValue(lblTemperature.Text);
				if (tempOld != tempNew)
				{
					btnBalance.Enabled = true;
					btnCommit.Enabled = false;
					string tempUnit = UnitHelper.GetUnitName((short)1, UnitHelper.TempUnit);
                    double KValue = UnitHelper.ToIntTemp(Utilities.GetValue(lblTemperature.Text), UnitHelper.TempUnit);
                    if (KValue < minTemp || KValue > maxTemp)
					{
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("Temperature must be in the range " + UnitHelper.ToExtTemp(minTemp, UnitHelper.TempUnit) + tempUnit + " - " + UnitHelper.ToExtTemp(maxTemp, UnitHelper.TempUnit) + tempUnit + ".", "Range Validation");
                        else
                            MessageBox.Show("温度须在范围内 " + UnitHelper.ToExtTemp(minTemp, UnitHelper.TempUnit) + tempUnit + " - " + UnitHelper.ToExtTemp(maxTemp, UnitHelper.TempUnit) + tempUnit + ".", "范围验证");
                        // An out-of-range temperature is reset to 25 internal units, converted for
                        // display.
                        lblTemperature.Text = UnitHelper.ToExtTemp(25.0, UnitHelper.TempUnit).ToString();
                        lblTemperature.Focus();
					}
				}
			}
			catch (ApplicationException ex)
			{
				MessageBox.Show(ex.Message, "EDI");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			
		}

		#region Buttons
		private void btnBalance_Click(object sender, EventArgs e)
		{
			try
			{
				// Exceptions from Balance reach this handler and are shown in a message box;
				// ApplicationException messages get the "EDI" caption.
				Balance();
			}
			catch (ApplicationException ex)
			{
				MessageBox.Show(ex.Message, "EDI");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void btnAddCl_Click(object sender, EventArgs e)
		{
			float Cations = 0;
			float Animons = 0;
			double CalTDS = 0.0;
           
            
			// The select is assumed to return the cations total first and the anions total second.
			// If no total rows exist, both sums stay zero.
			DataRow[] drAnimon = (dgrdWaterWork.DataSource as DataTable).Select("Ion like 'Total*'");
			if (drAnimon.Length > 0)
			{
				Cations = Convert.ToSingle(drAnimon[0]["meq/l"]);
				Animons = Convert.ToSingle(drAnimon[1]["meq/l"]);
			}
			for (int i = 0; i < dgrdWaterWork.RowCount; i++)
			{
				// Only the first "Chloride (Cl)" row is adjusted. Its meq/l is recomputed from the
				// totals, its other columns are refreshed from column 3, and the totals and button
				// states are updated before the loop stops.
				if (dgrdWaterWork.Rows[i].Cells["Ion"].EditedFormattedValue.ToString().Equals("Chloride (Cl)"))
				{
                    dgrdWaterWork.Rows[i].Cells["meq/l"].Value = Utilities.AddCl(Utilities.GetValue(dgrdWaterWork.Rows[i].Cells["meq/l"].Value), Cations, Animons);
					UpdateRowValues(i, 3);
					UpdateSum();
					break;
				}
			}
			// TDS is recomputed from the updated table, so the label shows the value after
			// chloride was added.
			CalTDS = Utilities.CalculateTDS((DataTable)(dgrdWaterWork.DataSource), 2);
            lblTDS.Text = CalTDS.ToString("0.00");
		}
		
		private void btnAddNa_Click(object sender, System.EventArgs e)
		{
			Single totCations = 0;
			Single totAnions = 0;
			double calTDS = 0.0;;
			DataRow[] drAnimon = (dgrdWaterWork.DataSource as DataTable).Select("Ion like 'Total*'");
			if (drAnimon.Length > 0)
			{
				totCations = Convert.ToSingle(drAnimon[0]["meq/l"]);
				totAnions = Convert.ToSingle(drAnimon[1]["meq/l"]);
			}
			for (int i = 0; i < dgrdWaterWork.RowCount; i++)
			{
				if (dgrdWaterWork.Rows[i].Cells["Ion"].EditedFormattedValue.ToString().Equals("Sodium (Na)"))
				{
                    // Mirrors Add Cl for the first "Sodium (Na)" row, passing the anion total
                    // before the cation total to Utilities.AddNa.
                    dgrdWaterWork.Rows[i].Cells["meq/l"].Value = Utilities.AddNa(Utilities.GetValue(dgrdWaterWork.Rows[i].Cells["meq/l"].Value), totAnions, totCations);
					UpdateRowValues(i, 3);
					UpdateSum();
					break;
				}
			}
            calTDS = Utilities.CalculateTDS((DataTable)(dgrdWaterWork.DataSource), 2);
            lblTDS.Text = calTDS.ToString("0.00");
		}
		
		private void btnClear_Click(object sender, System.EventArgs e)
		{
            if (Globals.cmbLanguage == "English")
            {
                // Both language branches do the same thing. Every grid row, the total rows
                // included, gets zero in all four concentration columns.
                if (MessageBox.Show("Do You want to Clear all values for the composition", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    foreach (DataGridViewRow dr in dgrdWaterWork.Rows)
                    {
                        dr.Cells["mg/l"].Value = 0;
                        dr.Cells["meq/l"].Value = 0;
                        dr.Cells["ppm as caco3"].Value = 0;
                        dr.Cells["molal"].Value = 0;
                    }
                    lblTDS.Text = string.Empty;
                    lblTotalAlkalinity.Text = string.Empty;
                    // Clearing resets TDS and alkalinity, disables Commit and enables Balance, so
                    // a fresh composition must be balanced before committing.
                    CalcSaturation(0);
                    btnCommit.Enabled = false;
                    btnBalance.Enabled = true;
                }
            }
            else
            {
                if (MessageBox.Show("是否要清除所有成分数值", "确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    foreach (DataGridViewRow dr in dgrdWaterWork.Rows)
                    {
                        dr.Cells["mg/l"].Value = 0;
                        dr.Cells["meq/l"].Value = 0;
                        dr.Cells["ppm as caco3"].Value = 0;
                        dr.Cells["molal"].Value = 0;
                    }
                    lblTDS.Text = string.Empty;
                    lblTotalAlkalinity.Text = string.Empty;
                    CalcSaturation(0);
                    btnCommit.Enabled = false;
                    btnBalance.Enabled = true;
                }
            }
		}

		private void cmbIonLibrary_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedValue can be null while the combo box is still being bound, so the reload is
			// skipped then.
			if (cmbIonLibrary.SelectedValue == null)
				return;
			// An out-of-range index falls back to the first library entry before the reload.
			if (cmbIonLibrary.SelectedIndex >= cmbIonLibrary.Items.Count)
				cmbIonLibrary.SelectedIndex = 0;
			IonLibraryChanged();
		}
		#endregion Buttons

		#region Methods
		private void IonLibraryChanged()
		{
			// Nothing is reloaded while m_isStatus is set.
			if (!m_isStatus)
			{
                lblTDS.Text = Utilities.GetValue("0.00").ToString("0.00");
				int ionFactor = cmbIonLibrary.SelectedIndex;
				// The selected index picks which library composition is loaded into the grid.
				dtIonComposition = objEdi.FillIonCompositionEDI(ionFactor);//fill ion grid
				base.LoadIonCompositionGrid(dtIonComposition);

               
				// For a stand-alone EDI with a saved water analysis, the saved rows replace the
				// library composition. The Polarity, Charge and Mass columns are removed from the
				// copy before it is loaded into the grid.
				if (WinflowsData.WAComposition.Rows.Count > 0 && FlowsheetData.isEDIStandAlone)
				{
					dtIonComposition = WinflowsData.WAComposition.Copy();
					dtIonComposition.Columns.Remove("Polarity");
					dtIonComposition.Columns.Remove("Charge");
					dtIonComposition.Columns.Remove("Mass");
					base.LoadIonCompositionGrid(dtIonComposition);
				}
                
                // Each row is recomputed from column 5, then the totals, button states and
                // saturation are refreshed for the new composition.
                foreach (DataGridViewRow gridRow in dgrdWaterWork.Rows)
                UpdateRowValues(gridRow.Index, 5);

				UpdateSum();
				CalcSaturation(0);
				// When the selected library value is 0, the composition must be balanced before
				// Commit is allowed.
				if (Convert.ToInt32(cmbIonLibrary.SelectedValue) == 0)
				{
					btnCommit.Enabled = false;
					btnBalance.Enabled = true;
				}
			}
		}
		/// <summary>
		/// Sums the concentrations of all non-total rows into the two total rows and sets the
		/// button states from the result. Rows with IonID below 10 count as cations. The other rows
		/// count as anions, except IonID 21, which is left out of every anion sum.
		/// </summary>
		private void UpdateSum()
		{
			float totalMgL = 0.0f;
			float totalMeql = 0.0f;
			float totalCaCo3 = 0.0f;
			float totalAnimonsMgL = 0.0f;
			float totalAnimonsMeql = 0.0f;
			float totalAnimonsCaCo3 = 0.0f;
			//Pseudo Charges for CO2 and H20
			float h2oMolalcharge = Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(1)["meq/l"]);
			float co2Molalcharge = Math.Abs(Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(12)["meq/l"]));
			float h2oMolalCaCO3 = Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(1)["ppm as CaCO3"]);
			float co2MolalCaCO3 = Math.Abs(Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(12)["ppm as CaCO3"]));
			
			foreach (DataRow row in (dgrdWaterWork.DataSource as DataTable).Rows)
			{
				if (row["Ion"].ToString().Contains("Total"))
				{
					//not a valid row
				}
				else if (Utilities.GetValue(row["IonID"]) < 10)//for all cations
				{
					totalMgL += Utilities.GetValue(row["mg/l"]);
					totalMeql += Utilities.GetValue(row["meq/l"]);
					totalCaCo3 += Utilities.GetValue(row["ppm as caco3"]); 
					
				}
				else
				{
					if (!(Utilities.GetValue(row["IonID"]) == 21))
					totalAnimonsMgL += Utilities.GetValue(row["mg/l"]);
					if (!(Utilities.GetValue(row["IonID"]) == 21))
					totalAnimonsMeql += Utilities.GetValue(row["meq/l"]);
					if (!(Utilities.GetValue(row["IonID"]) == 21))
					totalAnimonsCaCo3 += Utilities.GetValue(row["ppm as caco3"]);
				}
			}
			//Add Pseudo Charges for CO2 and H20
			if (totalMeql > 0)
			{
				totalMeql = totalMeql + h2oMolalcharge;
				totalCaCo3 = totalCaCo3 + h2oMolalCaCO3;
			}
			if (totalAnimonsMeql > 0)
			{
				totalAnimonsMeql = totalAnimonsMeql + co2Molalcharge;
				totalAnimonsCaCo3 = totalAnimonsCaCo3 + co2MolalCaCO3;
			}

			(dgrdWaterWork.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0]["mg/l"] = totalMgL.ToString("0.00");
			(dgrdWaterWork.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0]["meq/l"] = totalMeql.ToString("0.00000");
			(dgrdWaterWork.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0]["ppm as caco3"] = totalCaCo3.ToString("0.00");
			(dgrdWaterWork.DataSource as DataTable).Select("Ion like 'Total anions*'")[0]["mg/l"] = totalAnimonsMgL.ToString("0.00");
			(dgrdWaterWork.DataSource as DataTable).Select("Ion like 'Total anions*'")[0]["meq/l"] = totalAnimonsMeql.ToString("0.00000");
			(dgrdWaterWork.DataSource as DataTable).Select("Ion like 'Total anions*'")[0]["ppm as caco3"] = totalAnimonsCaCo3.ToString("0.00");
			// The totals are compared at 4 decimals. For example, cations 2.00001 and anions
			// 2.00004 both round to 2.0000, count as balanced, and disable both Add buttons.
			if (Math.Round(totalAnimonsMeql, 4) < Math.Round(totalMeql, 4))
			{
				btnAddCl.Enabled = true;
				btnAddNa.Enabled = false;
			}
			else if (Math.Round(totalMeql, 4) < Math.Round(totalAnimonsMeql, 4))
			{
				btnAddNa.Enabled = true;
				btnAddCl.Enabled = false;
			}
			else
				btnAddNa.Enabled = btnAddCl.Enabled = false;
			// While either Add button is enabled, Calculate and Commit are blocked and Balance is
			// offered.
			if (btnAddCl.Enabled || btnAddNa.Enabled)
			{
				btnCalculate.Enabled = false;
				btnCommit.Enabled = false;
				btnBalance.Enabled = true;
			}
			else if (btnAddCl.Enabled == false && btnAddNa.Enabled == false)
			{
                // Balanced totals enable Calculate and Commit only when the cation total is
                // positive. An all-zero table leaves the buttons as they were.
                if (Utilities.GetValue((dgrdWaterWork.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0]["meq/l"]) > 0)
				{
					btnCalculate.Enabled = true;
					btnCommit.Enabled = true;
					btnBalance.Enabled = false;
				}
			}

			return;
		}
		/// <summary>
		/// Update Row Values
		/// </summary>
		/// <param name="row"></param>
		/// <param name="col"></param>
		private void UpdateRowValues(int row, int col)
		{
			// Recomputes one row starting from the value in column col, using the ion's molecular
			// weight and absolute charge.
			int IonID = Convert.ToInt32(dgrdWaterWork.Rows[row].Cells["IonID"].Value);
			float molwt = IonHelper.GetIonMolWt(Convert.ToInt32(dgrdWaterWork.Rows[row].Cells["IonID"].Value));
			float charge = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dgrdWaterWork.Rows[row].Cells["IonID"].Value)));
			float value = Utilities.GetValue(dgrdWaterWork.Rows[row].Cells[col].Value);
			float iTDS = Utilities.GetValue(Utilities.CalculateTDS((DataTable)dgrdWaterWork.DataSource, 5));
            // The density estimate comes from the current TDS and the temperature in internal
            // units. TDS/1000 is subtracted and the result divided by 1000. For example, a density
            // of 998 with a TDS of 500 gives (998 - 0.5) / 1000 = 0.9975.
            float guessDensity = Convert.ToSingle((Chemistry.CalculateDensity(iTDS, Utilities.GetValue(UnitHelper.ToIntTemp(Convert.ToDouble(lblTemperature.Text), UnitHelper.TempUnit))) - (iTDS / 1000f)) / 1000.0);
			// The grid is rebound to the table that Utilities.UpdateRowValues returns, so later
			// reads of DataSource see the updated rows.
			dgrdWaterWork.DataSource = Utilities.UpdateRowValues(molwt, charge, col, row, value, IonID, guessDensity, (DataTable)(dgrdWaterWork.DataSource));
		}
		/// <summary>
		/// Calculates molal for Ions
		/// </summary>
		private void CalcMolalForIons()
		{
			double density = 0;
			double saturationIndex = 0.0;
			double mOH = 0;
			try
			{
                // Temperature is passed in internal units, together with pH, alkalinity and
                // m_isBalanced. The computed TDS is written to the tds field, which Balance later
                // shows.
                Utilities.CalculateMolalForIons(
                    (DataTable)dgrdWaterWork.DataSource,
                    (float)UnitHelper.ToIntTemp(Convert.ToDouble(lblTemperature.Text), UnitHelper.TempUnit),
                    Utilities.GetValue(lblPH.Text),
                    Convert.ToDouble(Utilities.GetValue(lblTotalAlkalinity.Text)),
                    m_isBalanced,
                    2,
                    out density,
                    out saturationIndex,
                    out mOH,
                    out tds);
 				// The totals are recomputed after the molal calculation. The computed density is
 				// stored in the guessDensity field.
 				UpdateSum();
				guessDensity = density;
			}
			catch (ApplicationException ex)
			{
				// Both catch blocks rethrow, so any failure reaches the caller, such as
				// btnBalance_Click.
				throw ex;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Stored function to get the balanced calculations for the composition
		/// </summary>
		private void Balance()
		{
			try
			{
				CalcMolalForIons();
			}
			catch (ApplicationException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// The finally block runs even when the calculation throws. The TDS label then
				// shows whatever tds already held, and saturation is still recalculated.
				lblTDS.Text = tds.ToString("0.00");
				CalcSaturation(0);
			}
		}
		
		private bool ValidateWaterAnalysis()
		{
			lblWarningNote.Text = string.Empty;
			errorProvider1.SetError(lblWarningNote, string.Empty);
			// pH outside 0 to 14 sets a localized warning, moves focus to the field and returns
			// false.
			if (Convert.ToSingle(lblPH.Text) > 14f || Convert.ToSingle(lblPH.Text) < 0f)
			{
                if (Globals.cmbLanguage == "English")
				    lblWarningNote.Text = "The PH value must be between 0-14";
				else
					lblWarningNote.Text = "pH值必须是0-14";
				lblPH.Focus();
				return false;
			}

			else if (Convert.ToDouble(lblTemperature.Text) > 100.0 || Convert.ToDouble(lblTemperature.Text) < 0.0)
			{
                if (Globals.cmbLanguage == "English")
				    lblWarningNote.Text = "The temperature value must be between 0-100";
				else
					lblWarningNote.Text = "温度值必须是0-100";
				lblTemperature.Focus();
			} 
			return true;
		}

				private bool ValidateFeedWaterAnalysis()
		{
			// Unlike ValidateWaterAnalysis, this version reports through errorProvider1 on the
			// offending control, with English text only. Here too, only the pH check returns
			// false.
			if (Convert.ToSingle(lblPH.Text) > 14f || Convert.ToSingle(lblPH.Text) < 0f)
			{
				errorProvider1.SetError(lblPH, "The pH value must be between 0-14");
				lblPH.Focus();
                  
				return false;
			}

			else if (Convert.ToDouble(lblTemperature.Text) > 100.0 || Convert.ToDouble(lblTemperature.Text) < 0.0)
			{
				errorProvider1.SetError(lblTemperature, "The temperature value must be between 0-100");
				lblTemperature.Focus();

			}
			return true;
		}

		#endregion Methods
		#endregion
	}
}
