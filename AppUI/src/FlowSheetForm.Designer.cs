using System;
using System.Drawing;
using System.Windows.Forms;

namespace AppUI
{
    public partial class FlowSheetForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets visibility of pressure boost and back pressure indicator icons based on Calculation results
        /// </summary>
        public void SetBoostPressureIcons()
        {
            bool[,] isRO = new bool[3, 18];
            bool[,] isOrifice = new bool[3, 18];
            valve1.Visible = RO1Image.Visible = false;
            valve2.Visible = RO2Image.Visible = false;
            valve3.Visible = RO3Image.Visible = false;
            string parentDirectory = System.IO.Directory.GetParent(Application.StartupPath).FullName;
            var updatedPathOthers = System.IO.Path.Combine(parentDirectory, "Others");

            btnRO1.Image = btnRO2.Image = btnRO3.Image = Image.FromFile(System.IO.Path.Combine(updatedPathOthers, "rodownnew1.png"));

            if (WinflowsCalcDLL.FlowsheetData.isSingleStage)
                valve1.Image = valve3.Image;
            else if (WinflowsCalcDLL.FlowsheetData.isTwoPass)
            {
                valve2.Image = valve3.Image;
                valve1.Image = TempValve.Image;
            }
            else if (WinflowsCalcDLL.FlowsheetData.isTwoStage)
                valve1.Image = valve2.Image = valve3.Image;
            else if (WinflowsCalcDLL.FlowsheetData.isThreePass)
                valve1.Image = valve2.Image = TempValve.Image;

            valve1.Image = WinflowsCalcDLL.FlowsheetData.IsByPassPerm1 ? valve1.Image : valve3.Image;
            valve2.Image = WinflowsCalcDLL.FlowsheetData.IsByPassPerm2 ? valve2.Image : valve3.Image;

            for (int i = 0; i < WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows.Count; i++)
            {
                if (WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["PressureBoost"] != (object)System.DBNull.Value)
                {
                    if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["Pass"]) == 1 && Convert.ToDouble(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["PressureBoost"]) > 0 && btnRO1.Visible)
                    {
                        isRO[0, i] = true;
                        btnRO1.Image = Image.FromFile(System.IO.Path.Combine(updatedPathOthers, "rowithpump.png"));
                    }
                    else if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["Pass"]) == 1 && Convert.ToDouble(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["PressureBoost"]) <= 0)
                    {
                        isRO[0, i] = false;
                    }

                    if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["Pass"]) == 1 && Convert.ToDouble(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["BackPressure"]) > 0 && btnRO1.Visible)
                    {
                        isOrifice[0, i] = true;
                        valve1.Left = btnRO1.Left + (btnRO1.Width / 2) - 11;
                        valve1.Top = WinflowsCalcDLL.FlowsheetData.IsByPassPerm1 ? btnRO1.Top - 61 : btnRO1.Top - 40;
                    }
                    else if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["Pass"]) == 1 && Convert.ToDouble(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["BackPressure"]) <= 0)
                    {
                        isOrifice[0, i] = false;
                    }

                    if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["Pass"]) == 2 && Convert.ToDouble(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["PressureBoost"]) > 0 && btnRO2.Visible)
                    {
                        isRO[1, i] = true;
                        btnRO2.Image = Image.FromFile(System.IO.Path.Combine(updatedPathOthers, "rowithpump.png"));
                    }
                    else if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["Pass"]) == 2 && Convert.ToDouble(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["PressureBoost"]) <= 0)
                    {
                        isRO[1, i] = false;
                    }

                    if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["Pass"]) == 2 && Convert.ToDouble(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["BackPressure"]) > 0 && btnRO2.Visible)
                    {
                        isOrifice[1, i] = true;
                        valve2.Left = btnRO2.Left + (btnRO2.Width / 2) - 11;
                        valve2.Top = WinflowsCalcDLL.FlowsheetData.IsByPassPerm2 ? btnRO2.Top - 59 : btnRO2.Top - 40;
                    }
                    else if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["Pass"]) == 2 && Convert.ToDouble(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["BackPressure"]) <= 0)
                    {
                        isOrifice[1, i] = false;
                    }

                    if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["Pass"]) == 3 && Convert.ToDouble(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["PressureBoost"]) > 0 && btnRO3.Visible)
                    {
                        isRO[2, i] = true;
                        btnRO3.Image = Image.FromFile(System.IO.Path.Combine(updatedPathOthers, "rowithpump.png"));
                    }
                    else if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["Pass"]) == 3 && Convert.ToDouble(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["PressureBoost"]) <= 0)
                    {
                        isRO[2, i] = false;
                    }

                    if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["Pass"]) == 3 && Convert.ToDouble(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["BackPressure"]) > 0 && btnRO3.Visible)
                    {
                        isOrifice[2, i] = true;
                        valve3.Left = btnRO3.Left + (btnRO3.Width / 2) - 11;
                        valve3.Top = btnRO3.Top - 76;
                    }
                    else if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["Pass"]) == 3 && Convert.ToDouble(WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows[i]["BackPressure"]) <= 0)
                    {
                        isOrifice[2, i] = false;
                    }
                }
            }

            if (WinflowsCalcDLL.Data.WinflowsData.ROElementData.Rows.Count > 0)
            {
                for (int j = 0; j < 18; j++)
                {
                    if (isOrifice[0, j]) valve1.Visible = true;
                    if (isOrifice[1, j]) valve2.Visible = true;
                    if (isOrifice[2, j]) valve3.Visible = true;
                }
            }

            if (!WinflowsCalcDLL.FlowsheetData.isThreePass && !WinflowsCalcDLL.FlowsheetData.isThreePassInter)
                WinflowsCalcDLL.FlowsheetData.isRO3PumpSpec = false;
            if (!WinflowsCalcDLL.FlowsheetData.isTwoPass && !WinflowsCalcDLL.FlowsheetData.isTwoStage)
                WinflowsCalcDLL.FlowsheetData.isRO2PumpSpec = false;

            if (WinflowsCalcDLL.FlowsheetData.isROPumpSpec)
            {
                lblFP.Location = btnPump.Location;
                lblFP.Top = btnPump.Bottom + 2;
                lblFP.Visible = true;
            }
            else
                lblFP.Visible = false;

            if (WinflowsCalcDLL.FlowsheetData.isRO2PumpSpec)
            {
                lblFP1.Location = btnInterpassPump.Location;
                lblFP1.Top = btnInterpassPump.Bottom + 2;
                lblFP1.Visible = true;
            }
            else
                lblFP1.Visible = false;

            if (WinflowsCalcDLL.FlowsheetData.isRO3PumpSpec)
            {
                lblFP2.Location = btnProductPump.Location;
                lblFP2.Top = btnProductPump.Bottom + 2;
                lblFP2.Visible = true;
            }
            else
                lblFP2.Visible = false;
        }
    }
}
