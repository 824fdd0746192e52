using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;


namespace AppUI
{
	public partial class ROElementData : System.Windows.Forms.Form
    {
        private void dgvPass1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4)
            {
                float ElementAge = 0;
                Globals.IsElementAgeEdited = true;
                bool ElementAgeCheck = float.TryParse((sender as DataGridView)[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out ElementAge);
                if (ElementAgeCheck == true)
                {
                    if (ElementAge < 0 || ElementAge > 10)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("Element Age should range between 0 - 10", "Winflows", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        else if (Globals.cmbLanguage == "Chinese")
                            MessageBox.Show("膜元件使用期限应在 0 - 10 范围内", "Winflows", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0.00";
                        return;
                    }
                }

            }
            if (e.ColumnIndex == 1)
            {
                float elemno = 0;
                bool check = float.TryParse((sender as DataGridView)[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out elemno);
                if (check == true)
                {
                    if (elemno == 0)
                    {
                        (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value = "0";
                        (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex + 2].Value = null;
                        (sender as DataGridView).Rows[e.RowIndex].Cells[11].Value = "0.00";
                        (sender as DataGridView).Rows[e.RowIndex].Cells[12].Value = "0.00";
                    }
                }
            }
            if (e.ColumnIndex == 2)
            {
                float elemno = 0;
                bool check = float.TryParse((sender as DataGridView)[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out elemno);
                if (check == true)
                {
                    if (elemno == 0)
                    {
                        (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value = null;
                        (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex + 2].Value = "0";
                        (sender as DataGridView).Rows[e.RowIndex].Cells[11].Value = "0.00";
                        (sender as DataGridView).Rows[e.RowIndex].Cells[12].Value = "0.00";
                    }
                }
            }
            if (e.ColumnIndex == 9 || e.ColumnIndex == 10 || e.ColumnIndex == 11)
            {
                if (e.ColumnIndex == 11)
                {
                    if (Convert.ToDouble((sender as DataGridView).Rows[e.RowIndex].Cells[1].Value) == 0 ||
                        Convert.ToDouble((sender as DataGridView).Rows[e.RowIndex].Cells[2].Value) == 0)
                    {

                        (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0.00";

                    }

                }
                double minPres = 0;
                double maxPres = 68.0457;
                string strUnitName = UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
                double tempValue = Math.Round(UnitHelper.ToIntPres((double)Utilities.GetValue((sender as DataGridView)[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString()), UnitHelper.PresUnit), 4);
                if (tempValue < minPres || tempValue > maxPres)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Pressure must be in the range " + UnitHelper.ToExtPres(minPres, UnitHelper.PresUnit).ToString() + strUnitName + " - " + Math.Round(UnitHelper.ToExtPres(maxPres, UnitHelper.PresUnit), 2).ToString() + strUnitName + ".", "Range Validation");
                    else
                        MessageBox.Show("压力须在范围内 " + UnitHelper.ToExtPres(minPres, UnitHelper.PresUnit).ToString() + strUnitName + " - " + Math.Round(UnitHelper.ToExtPres(maxPres, UnitHelper.PresUnit), 2).ToString() + strUnitName + ".", "范围验证");
                    (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0.00";
                }
                if (e.ColumnIndex == 11)
                {
                    if (Convert.ToDouble((sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Value) > 0 && Convert.ToDouble((sender as DataGridView).Rows[e.RowIndex].Cells[1].Value) > 0 &&
                        Convert.ToDouble((sender as DataGridView).Rows[e.RowIndex].Cells[2].Value) > 0)
                    {
                        if (Convert.ToDouble((sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value) == 0)
                            (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value = "70";
                        (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex + 1].ReadOnly = false;
                    }
                    else if (Convert.ToDouble((sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Value) == 0)
                    {
                        (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value = "0.00";
                        (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex + 1].ReadOnly = true;
                    }
                }
            }
            if (e.ColumnIndex == 12)
            {
                if (Convert.ToDouble((sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Value) > 0)
                {
                    if (Convert.ToDouble((sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Value) < 11 || Convert.ToDouble((sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Value) > 99)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("Boost Energy Efficiency should range between 10 to 100", "Winflows", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        else
                            MessageBox.Show("升压泵能耗效率应在10-100范围内", "Winflows", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0.00";
                    }
                }
                else
                {
                    (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                }
            }
            SetGridEditMode(sender as DataGridView);

            if (Globals.isDAPC == false)
            {
                for (int j = e.RowIndex; j < dgvPass1.Rows.Count; j++)
                {
                    (sender as DataGridView).Rows[j].Cells[4].Value = "";
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            VaildateAndSave();
        }
        public void VaildateAndSave()
        {
            bool result = IsElementDataValid();
            if (!result)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            DataRow currentRow = WinflowsData.DoseLocator.Rows.Find(1);
            if (currentRow != null)
            {
                if (FlowsheetData.IsByPassPerm1 == true && Convert.ToInt32(currentRow[0]) == 46)
                {
                    currentRow[0] = 67; //BP1
                }
                else if (FlowsheetData.IsByPassPerm1 == false && Convert.ToInt32(currentRow[0]) == 67)
                {
                    currentRow[0] = 46; //P1B
                }
            }
            currentRow = WinflowsData.DoseLocator.Rows.Find(2);
            if (currentRow != null)
            {
                if (FlowsheetData.IsByPassPerm2 == true && Convert.ToInt32(currentRow[0]) == 47)
                {
                    currentRow[0] = 68; //BP2
                }
                else if (FlowsheetData.IsByPassPerm2 == false && Convert.ToInt32(currentRow[0]) == 68)
                {
                    currentRow[0] = 47; //P2B
                }
            }

            WinflowsData.ROElementData.Clear();
            WinflowsData.ROData.Clear();
            WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = Utilities.GetValue(txtRecovery.Text);
            WinflowsData.FlowSpecification.Rows[0]["Recovery2"] = Utilities.GetValue(txtP2Recovery.Text);
            WinflowsData.FlowSpecification.Rows[0]["Recovery3"] = Utilities.GetValue(txtP3Recovery.Text);
            bool IsSPCalc = true;
            float SP = Utilities.GetValue(txtSP1.Text);
            SP = (float)WinflowsCalcDLL.Data.UnitHelper.ToIntFlow(SP, UnitHelper.FlowUnit);
            float BP = Utilities.GetValue(txtByPass1.Text);
            BP = (float)WinflowsCalcDLL.Data.UnitHelper.ToIntFlow(BP, UnitHelper.FlowUnit);
            WinflowsData.ROData.Rows.Add(new object[] {
                1,
                Utilities.GetValue(txtRecovery.Text),
                IsSPCalc,
                SP,
                0,
                GetNumBanks(dgvPass1),
                0,
                null,
                null,
                null, BP,cmbROMachPass1.Text,Utilities.GetValue(UnitHelper.ToIntTemp(Globals.FeedTemp, UnitHelper.TempUnit)) });
            IsSPCalc = true;
            SP = Utilities.GetValue(txtSP2.Text);
            SP = (float)WinflowsCalcDLL.Data.UnitHelper.ToIntFlow(SP, UnitHelper.FlowUnit);
            BP = Utilities.GetValue(txtByPass2.Text);
            BP = (float)WinflowsCalcDLL.Data.UnitHelper.ToIntFlow(BP, UnitHelper.FlowUnit);
            float Temp=0.0F;
            float TempOut = 0.0F;
            TempOut = Globals.ToIntTempDiff(txtTemp2.Text, ref Temp);             
            Globals.RO2Temp= Utilities.GetValue(UnitHelper.ToExtTemp(TempOut, UnitHelper.TempUnit));
            
            WinflowsData.ROData.Rows.Add(new object[] {
                2,
                Utilities.GetValue(txtP2Recovery.Text),
                IsSPCalc,
                SP,
                0,
                GetNumBanks(dgvPass2),
                0,
                null,
                null,
                null, BP, cmbROMachPass2.Text,Temp});
            float Temp1 = 0.0F;
            float TempOut1 = 0.0F;
            TempOut1 = Globals.ToIntTempDiff(txtTemp3.Text, ref Temp1);
            Globals.RO3Temp= Utilities.GetValue(UnitHelper.ToExtTemp(TempOut1, UnitHelper.TempUnit)); 
            WinflowsData.ROData.Rows.Add(new object[] {
                3,
                Utilities.GetValue(txtP3Recovery.Text),
                false,
                0,
                0,
                GetNumBanks(dgvPass3),
                0,
                null,
                null,
                null,
                0,"",Temp1 });

            SaveGridData(dgvPass1, 1);
            SaveGridData(dgvPass2, 2);
            SaveGridData(dgvPass3, 3);

            CheckMultiElementinOneVessel(dgvPass1, 1);
            CheckMultiElementinOneVessel(dgvPass2, 2);
            CheckMultiElementinOneVessel(dgvPass3, 3);
            if ((Globals.isPass1MultiElement == true || Globals.isPass2MultiElement == true) || Globals.isPass3MultiElement)
            {
                DialogResult messageResult = DialogResult.No;
                if (Globals.cmbLanguage == "English")
                    messageResult = MessageBox.Show("According to Configuration Entered, Winflows can combine stages into one.\nDo you want to combine stages in the report?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                else if (Globals.cmbLanguage == "Chinese")
                    messageResult = MessageBox.Show("根据输入的设置，Winflows 无法将各段组合为一个。是否要在报告中将各段进行组合？", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (messageResult == DialogResult.Yes)
                    Globals.isCombineStages = true;
                else
                    Globals.isCombineStages = false;
            }

            FlowsheetData.isPermeateRecycle = chkRecyclePermeate.Checked;
            if (FlowsheetData.isPermeateRecycle)
            {
                WinflowsData.FlowSheet.Rows[0]["PermRecycleOpt"] = 2;
                FlowsheetData.RecycleStagePermID = 2;
            }
            else
            {
                WinflowsData.FlowSheet.Rows[0]["PermRecycleOpt"] = 0;
                FlowsheetData.RecycleStagePermID = 0;
            }
            FlowsheetData.isArrayOK = true;
            try
            {
                for (int i = 0; i < MasterData.ROMachData.Length; i++)
                {
                    if (MasterData.ROMachData[i].MachineModel != null)
                    {
                        if (cmbROMachPass1.Text.ToUpper() == MasterData.ROMachData[i].MachineModel.ToUpper())
                        {
                            int ROMachID = Convert.ToInt32(cmbROMachPass1.SelectedValue);
                            if (WinflowsData.FlowSpecification.Rows.Count > 0)
                            {
                                DataRow dataRow = WinflowsData.FlowSpecification.Rows[0];
                                if (MasterData.ROMachData[i].NumberPasses == 1)
                                {
                                    dataRow["isRecyclePercent"] = false;
                                    dataRow["Recycle"] = UnitHelper.ToIntFlow(
                                       Utilities.GetValue(MasterData.ROMachData[i].RecirculationflowRate), 5);
                                }

                            }
                            else if (WinflowsData.FlowSpecification.Rows.Count == 0)
                            {
                                WinflowsData.FlowSpecification.Rows.Add(0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100);
                            }
                            if (MasterData.ROMachData[i].ERD_Turbo_Charger.ToUpper().Trim() == "Y".ToUpper().Trim())
                                FlowsheetData.isTurbo = true;
                            else
                                FlowsheetData.isTurbo = false;
                            if (Globals.IsWEX == true && (WinflowsData.ERDLocator.Rows.Count == 0 || !(Convert.ToInt32(WinflowsData.ERDLocator.Rows[0]["ERDID"]) == 1)))
                            {
                                WinflowsData.ERDLocator.Clear();
                                WinflowsData.ERDLocator.Rows.Add(1);
                                FlowsheetData.isERI = true;
                            }
                            else if (Globals.IsPEX == true && (WinflowsData.ERDLocator.Rows.Count == 0 || !(Convert.ToInt32(WinflowsData.ERDLocator.Rows[0]["ERDID"]) == 2)))
                            {
                                WinflowsData.ERDLocator.Clear();
                                WinflowsData.ERDLocator.Rows.Add(2);
                                FlowsheetData.isERI = true;
                            }
                            else if (Globals.IsWEX == false && Globals.IsPEX == false)
                            {
                                WinflowsData.ERDLocator.Clear();
                                FlowsheetData.isERI = false;
                            }
                            break;
                        }
                    }
                }
                if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
                {
                    for (int i = 0; i < MasterData.ROMachData.Length; i++)
                    {
                        if (MasterData.ROMachData[i].MachineModel != null && cmbROMachPass2.Text.ToUpper() == MasterData.ROMachData[i].MachineModel.ToUpper())
                        {
                            int ROElemID = GetElementNum(MasterData.ROMachData[i].Pass1ElementModel);
                            if (WinflowsData.FlowSpecification.Rows.Count > 0)
                            {
                                DataRow dataRow = WinflowsData.FlowSpecification.Rows[0];
                                if (MasterData.ROMachData[i].NumberPasses == 2)
                                {
                                    if (Convert.ToBoolean(dataRow["isRecyclePercent"]) == false)
                                        dataRow["Recycle3"] = UnitHelper.ToIntFlow(
                                            Utilities.GetValue(MasterData.ROMachData[i].RecirculateConcRO2toRO1), 5);
                                    else
                                        dataRow["Recycle3"] = Utilities.GetValue(MasterData.ROMachData[i].RecirculateConcRO2toRO1);
                                    dataRow["Recycle"] = 0;
                                }
                            }
                            else if (WinflowsData.FlowSpecification.Rows.Count == 0)
                            {
                                WinflowsData.FlowSpecification.Rows.Add(0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100);
                            }
                            break;
                        }
                    }
                }

                if (cmbROMachPass1.Text.ToUpper() == "NONE")
                {
                    Globals.Pass1ROMachMod = "";
                    if (Globals.TempFlowSpec.Rows.Count > 0)
                    {
                        DataRow dataTemp = Globals.TempFlowSpec.Rows[0];
                        if (WinflowsData.FlowSpecification.Rows.Count > 0)
                        {
                            WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"] = dataTemp["isRecyclePercent"];
                            WinflowsData.FlowSpecification.Rows[0]["Recycle"] = dataTemp["Recycle"];
                            Globals.IsPEX = false;
                            Globals.IsWEX = false;
                            if (Globals.TempERI == true)
                                FlowsheetData.isERI = true;
                            else if (Globals.TempERI == false)
                                FlowsheetData.isERI = false;
                        }
                    }
                }
                if (cmbROMachPass2.Text.ToUpper() == "NONE")
                {
                    Globals.Pass2ROMachMod = "";
                    if (Globals.TempFlowSpec.Rows.Count > 0)
                    {
                        DataRow dataTemp = Globals.TempFlowSpec.Rows[0];
                        if (WinflowsData.FlowSpecification.Rows.Count > 0)
                        {
                            WinflowsData.FlowSpecification.Rows[0]["Recycle3"] = dataTemp["Recycle3"];
                        }
                    }
                }
                if (cmbROMachPass1.Text.ToUpper() == "NONE" || cmbROMachPass2.Text.ToUpper() == "NONE")
                {
                    Globals.TempFlowSpec = new DataTable();
                    Globals.TempROElement = new DataTable();
                    Globals.TempROData = new DataTable();
                    Globals.TempFlowSpec = WinflowsData.FlowSpecification.Copy();
                    Globals.TempROElement = WinflowsData.ROElementData.Copy();
                    Globals.TempROData = WinflowsData.ROData.Copy();
                }
            }
            catch { }
            Globals.isROFactSheetOK = true;
            WinflowsData.FlowSheet.Rows[0]["ROModelName"] = FlowsheetData.factSheet;
        }
        private void dgvPass1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex == 3 || e.ColumnIndex == 14 || e.ColumnIndex == 15)
                return;
            float cellResult = 0F;
            bool result = float.TryParse((sender as DataGridView)[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out cellResult);
            if (!result)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Number Expected.", "Winflows", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                else if (Globals.cmbLanguage == "Chinese")
                    MessageBox.Show("预计数字", "Winflows", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        private void dgvPass1_SelectionChanged(object sender, EventArgs e)
        {
            if ((sender as DataGridView).CurrentRow != null && !(sender as DataGridView).CurrentRow.ReadOnly)
                ShowElementInfo(sender as DataGridView, (sender as DataGridView).CurrentRow.Index);
        }

        private void dgvPass1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 3 && (sender as DataGridView).CurrentRow != null)
                    ShowElementInfo(sender as DataGridView, (sender as DataGridView).CurrentRow.Index);
            }
            catch { }
        }

        private void dgvPass1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if ((sender as DataGridView).CurrentCell.ColumnIndex == 3)
            {
                ComboBox comboBox = e.Control as ComboBox;
                comboBox.Name = "SelectElem";
                comboBox.SelectedValueChanged += new EventHandler(cmbElements_SelectedValueChanged);
            }
            if ((sender as DataGridView).CurrentCell.ColumnIndex == 14)
            {
                ComboBox comboBoxA = e.Control as ComboBox;
                comboBoxA.Name = "SelectA";
                comboBoxA.Click += new EventHandler(cmbElementsA_Click);
                comboBoxA.SelectionChangeCommitted += new EventHandler(cmbElementsA_SelectionChangeCommitted);
            }
            if ((sender as DataGridView).CurrentCell.ColumnIndex == 15)
            {
                ComboBox comboBoxB = e.Control as ComboBox;
                comboBoxB.Name = "SelectB";
                comboBoxB.SelectionChangeCommitted += new EventHandler(cmbElementsB_SelectionChangeCommitted);
            }
        }
    }
}
