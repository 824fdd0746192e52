/*
 * Handles the flow sheet form's flow-specification text entry, its report, save and option menu
 * commands, and a helper that hides the recovery inputs. One key-press handler filters numeric
 * input for the flow-spec text boxes. On Enter it validates the value, writes it into the first
 * row of WinflowsData.FlowSpecification, flags the flow sheet as changed and repaints MainPanel.
 * The Excel and PDF report commands follow the same sequence: stop while the ERI or turbo recalc
 * flags are set, capture MainPanel at a fixed parent size, then hand the bitmap to the report
 * class. Saving writes the whole WinflowsData data set to an XML file chosen by the user.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using WinflowsCalcDLL;

namespace AppUI
{
    public partial class FlowSheetForm : Form
    {
        #region " Flow Specification events... "
        /// <summary>
        /// Shared handler that branches on the sender's Name, so a box whose Name matches no branch
        /// gets key filtering but no Enter handling. Keys are filtered first, then Escape and Enter
        /// are handled. Escape and Enter are neither digits nor the decimal character, so they are
        /// also marked handled, which keeps them out of the text.
        /// </summary>
        private void txtFeedByPass_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows only digits, backspace (8) and the first character of Globals.DecimalChar, so
            // the accepted separator follows the configured decimal character rather than a fixed
            // one. The non-short-circuit & evaluates every part, but on bools it gives the same
            // result as &&.
            if (!char.IsNumber(e.KeyChar) & e.KeyChar != (char)8 & e.KeyChar != Globals.DecimalChar.ToCharArray()[0])
                e.Handled = true;
            // A second decimal character is rejected once the box already holds one; for example,
            // typing the separator again into "1.5" does nothing.
            if ((sender as TextBox).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
                e.Handled = true;
            // Escape reverts the box to its text before the last edit. It then clears the undo
            // buffer so a later Undo cannot bring the abandoned value back, and selecting
            // MainPanel moves focus off the box.
            if (e.KeyChar == 27)
            {
                (sender as TextBox).Undo();
                (sender as TextBox).ClearUndo();
                MainPanel.Select();
            }
            // Enter commits the value. Each branch validates its own box and writes to the row
            // only when the value is in range.
            if (e.KeyChar == 13)
            {
                if ((sender as TextBox).Name == "txtFeedFlow")
                {
                    // Without a flow-spec row there is nowhere to store the value, so Enter does
                    // nothing.
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;

                    // The bounds are in internal flow units. The typed value is converted with
                    // ToIntFlow before comparing, so the same limits apply whichever display unit
                    // is selected.
                    double dblLow = 0.0;
                    double dblHigh = 12.6178700;
                    string unitString = UnitHelper.GetUnitName((short)3, UnitHelper.FlowUnit);
                    // Rounding to five places happens before the range test. A converted value of
                    // 12.6178704 rounds to 12.61787 and passes, while 12.617875 rounds to 12.61788
                    // and is rejected.
                    double checkValue = Math.Round(UnitHelper.ToIntFlow(Utilities.GetValue(txtFeedFlow.Text), UnitHelper.FlowUnit), 5);
                    if ((checkValue < dblLow) || (checkValue > dblHigh))
                    {
                        // Any language other than English gets the Chinese text. For the message,
                        // the upper bound is converted back to the display unit and rounded to a
                        // whole number, so the shown maximum can differ slightly from the exact
                        // limit.
                        if (Globals.cmbLanguage == "English")
                        {
                            MessageBox.Show("Feed Flow must be in the range " + UnitHelper.ToExtFlow(dblLow, UnitHelper.FlowUnit).ToString() + unitString + " - " + Math.Round(UnitHelper.ToExtFlow(dblHigh, UnitHelper.FlowUnit), 0).ToString() + unitString + ".", "Range Validation");
                        }
                        else
                        {
                            MessageBox.Show("原水流量须在范围内  " + UnitHelper.ToExtFlow(dblLow, UnitHelper.FlowUnit).ToString() + unitString + " - " + Math.Round(UnitHelper.ToExtFlow(dblHigh, UnitHelper.FlowUnit), 0).ToString() + unitString + ".", "范围验证");
                        }
                        // A rejected feed flow is undone to the previous text rather than reset to
                        // a fixed value, and nothing is written to the row.
                        txtFeedFlow.Undo();
                        txtFeedFlow.Focus();
                        return;
                    }
                    // Rows[0] is the flow-spec row that all branches of this handler read and
                    // write.
                    DataRow drFS = WinflowsData.FlowSpecification.Rows[0];
                    if (drFS != null)
                    {
                        // Flow Spec 1 goes with a stored Feed, and Product and Concentrate are
                        // zeroed so only the feed flow stays set. The product branch uses 0 and
                        // the concentrate branch uses 2 in the same way.
                        drFS["Flow Spec"] = 1;
                        drFS["Feed"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtFeedFlow.Text), UnitHelper.FlowUnit);
                        drFS["Product"] = 0;
                        drFS["Concentrate"] = 0;
                        // Marks the rates as valid and sets the changed flag before OnDataChange
                        // is called.
                        FlowsheetData.isFlowRatesOK = true;
                        m_isFlowSheetStateChanged = true;
                        OnDataChange();
                    }
                    // UpdateFlowrateValues runs only after the row has been written, and MainPanel
                    // is repainted afterwards so the drawing is refreshed.
                    UpdateFlowrateValues();
                    MainPanel.Refresh();
                }
                else if ((sender as TextBox).Name == "txtFeedByPass")
                {
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;

                    double dblLow = 0.0;
                    // Same internal-unit check as the feed flow, but with a lower ceiling and
                    // rounding to four places. The message rounds the ceiling to two decimals.
                    double dblHigh = 6.3089;
                    string unitString = UnitHelper.GetUnitName((short)3, UnitHelper.FlowUnit);
                    double checkValue = Math.Round(UnitHelper.ToIntFlow(Utilities.GetValue(txtFeedByPass.Text), UnitHelper.FlowUnit), 4);
                    if ((checkValue < dblLow) || (checkValue > dblHigh))
                    {
                        if (Globals.cmbLanguage == "English")
                        {
                            MessageBox.Show("Feed Bypass Flow must be in the range " + UnitHelper.ToExtFlow(dblLow, UnitHelper.FlowUnit).ToString() + unitString + " - " + Math.Round(UnitHelper.ToExtFlow(dblHigh, UnitHelper.FlowUnit), 2).ToString() + unitString + ".", "Range Validation");
                        }
                        else
                        {
                            MessageBox.Show("饲料绕道流必须在范围 " + UnitHelper.ToExtFlow(dblLow, UnitHelper.FlowUnit).ToString() + unitString + " - " + Math.Round(UnitHelper.ToExtFlow(dblHigh, UnitHelper.FlowUnit), 2).ToString() + unitString + ".", "范围验证");
                        }
                        // Unlike the feed flow, a rejected bypass is reset to 0.00 instead of
                        // undone.
                        txtFeedByPass.Text = string.Format("{0:0.00}", 0.0);
                        txtFeedByPass.Focus();
                        return;
                    }
                    DataRow drFS = WinflowsData.FlowSpecification.Rows[0];
                    if (drFS != null)
                    {
                        // The bypass is stored as a flow converted with ToIntFlow, and
                        // isByPassPercent is set to false along with it.
                        drFS["isByPassPercent"] = false;
                        drFS["ByPass"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtFeedByPass.Text), UnitHelper.FlowUnit);
                        FlowsheetData.isFlowRatesOK = true;
                        m_isFlowSheetStateChanged = true;
                        OnDataChange();
                    }
                    UpdateFlowrateValues();
                    MainPanel.Refresh();
                }
                else if ((sender as TextBox).Name == "txtRecovery1")
                {
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    // Recovery is checked on the typed value as it stands, with no unit
                    // conversion, against 0 to 99 inclusive.
                    if ((Utilities.GetValue(txtRecovery1.Text) < 0) || (Utilities.GetValue(txtRecovery1.Text) > 99))
                    {
                        if (Globals.cmbLanguage == "English")
                        {
                            MessageBox.Show("Recovery value must be in the range of 0 - 99", "Range Validation");
                        }
                        else
                        {
                            MessageBox.Show("回收率值须在 0 - 99 的范围内", "范围验证");
                        }
                        // A rejected recovery is reset to 75 and not stored. For example, typing
                        // 120 shows the message and leaves "75" in the box, while the row keeps
                        // its old Recovery1.
                        txtRecovery1.Text = string.Format("{0:#}", 75);
                        txtRecovery1.Focus();
                        return;
                    }
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    // The changed flag and OnDataChange fire only when the typed value differs
                    // from the stored one. The row is written and the rates marked valid either
                    // way, so pressing Enter on an unchanged value still updates and repaints.
                    if (Utilities.GetValue((sender as TextBox).Text) != Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]))
                    {
                        m_isFlowSheetStateChanged = true;
                        OnDataChange();
                    }

                    WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = Utilities.GetValue(txtRecovery1.Text);
                    FlowsheetData.isFlowRatesOK = true;
                    UpdateFlowrateValues();
                    MainPanel.Refresh();
                }
                else if ((sender as TextBox).Name == "txtRecovery2")
                {
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    // Same 0 to 99 check, reset to 75 and compare-then-store sequence as
                    // Recovery1, applied to Recovery2.
                    if ((Utilities.GetValue(txtRecovery2.Text) < 0) || (Utilities.GetValue(txtRecovery2.Text) > 99))
                    {
                        if (Globals.cmbLanguage == "English")
                        {
                            MessageBox.Show("Recovery value must be in the range of 0 - 99", "Range Validation");
                        }
                        else
                        {
                            MessageBox.Show("回收率值须在 0 - 99 的范围内", "范围验证");
                        }
                        txtRecovery2.Text = string.Format("{0:#}", 75);
                        txtRecovery2.Focus();
                        return;
                    }
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    if (Utilities.GetValue((sender as TextBox).Text) != Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recovery2"]))
                    {
                        m_isFlowSheetStateChanged = true;
                        OnDataChange();
                    }

                    WinflowsData.FlowSpecification.Rows[0]["Recovery2"] = Utilities.GetValue(txtRecovery2.Text);
                    FlowsheetData.isFlowRatesOK = true;
                    UpdateFlowrateValues();
                    MainPanel.Refresh();
                }
                else if ((sender as TextBox).Name == "txtRecovery3")
                {
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    if ((Utilities.GetValue(txtRecovery3.Text) < 0) || (Utilities.GetValue(txtRecovery3.Text) > 99))
                    {
                        // Here the Chinese text is shown only when the language is exactly
                        // "Chinese". Any other non-English setting shows no message, though the
                        // box is still reset to 75.
                        if (Globals.cmbLanguage == "English")
                        {
                            MessageBox.Show("Recovery value must be in the range of 0 - 99", "Range Validation");
                        }
                        else if (Globals.cmbLanguage == "Chinese")
                        {
                            MessageBox.Show("回收率值须在 0 - 99 的范围内", "范围验证");
                        }
                        txtRecovery3.Text = string.Format("{0:#}", 75);
                        txtRecovery3.Focus();
                        return;
                    }

                    if (Utilities.GetValue((sender as TextBox).Text) != Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recovery3"]))
                    {
                        m_isFlowSheetStateChanged = true;
                        OnDataChange();
                    }

                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    WinflowsData.FlowSpecification.Rows[0]["Recovery3"] = Utilities.GetValue(txtRecovery3.Text);
                    FlowsheetData.isFlowRatesOK = true;
                    UpdateFlowrateValues();
                    MainPanel.Refresh();
                }
                else if ((sender as TextBox).Name == "txtProduct")
                {
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    double dblLow = 0.0;
                    double dblHigh = 6.3089;
                    string unitString = UnitHelper.GetUnitName((short)3, UnitHelper.FlowUnit);
                    // The range check applies to the typed product flow alone, before the stream
                    // flow is added below.
                    double checkValue = Math.Round(UnitHelper.ToIntFlow(Utilities.GetValue(txtProduct.Text), UnitHelper.FlowUnit), 4);
                    if ((checkValue < dblLow) || (checkValue > dblHigh))
                    {
                        if (Globals.cmbLanguage == "English")
                        {
                            MessageBox.Show("Product Flow must be in the range " + UnitHelper.ToExtFlow(dblLow, UnitHelper.FlowUnit).ToString() + unitString + " - " + Math.Round(UnitHelper.ToExtFlow(dblHigh, UnitHelper.FlowUnit), 2).ToString() + unitString + ".", "Range Validation");
                        }
                        else
                        {
                            MessageBox.Show("产品流量须在范围内 " + UnitHelper.ToExtFlow(dblLow, UnitHelper.FlowUnit).ToString() + unitString + " - " + Math.Round(UnitHelper.ToExtFlow(dblHigh, UnitHelper.FlowUnit), 2).ToString() + unitString + ".", "范围验证");
                        }
                        txtProduct.Text = String.Format("{0:0.00}", 0);
                        txtProduct.Focus();
                        return;
                    }
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    DataRow drFS = WinflowsData.FlowSpecification.Rows[0];
                    if (drFS != null)
                    {
                        // Flow Spec 0 goes with a stored Product, and Feed and Concentrate are
                        // zeroed.
                        drFS["Flow Spec"] = 0;
                        drFS["Feed"] = 0;
                        double productFlow = Utilities.GetValue(txtProduct.Text);
                        // The stored Product is the typed value plus the flow GetStreamFlow
                        // returns for stream 46, and the sum is converted by ToIntFlow. For
                        // example, typing 10 with 2 returned stores ToIntFlow(12). Only the typed
                        // part was range-checked.
                        double concFlow = StreamsHelper.GetStreamFlow(46);
                        drFS["Product"] = UnitHelper.ToIntFlow((productFlow + concFlow), UnitHelper.FlowUnit);
                        drFS["Concentrate"] = 0;
                        FlowsheetData.isFlowRatesOK = true;
                        m_isFlowSheetStateChanged = true;
                        OnDataChange();
                    }
                    UpdateFlowrateValues();
                    MainPanel.Refresh();
                }
                else if ((sender as TextBox).Name == "txtConcentrate")
                {
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;

                    double dblLow = 0.0;
                    double dblHigh = 6.3089;
                    string unitString = UnitHelper.GetUnitName((short)3, UnitHelper.FlowUnit);
                    // Checked like the product flow, but the stored Concentrate is the typed value
                    // alone, with nothing added.
                    double checkValue = Math.Round(UnitHelper.ToIntFlow(Utilities.GetValue(txtConcentrate.Text), UnitHelper.FlowUnit), 4);
                    if ((checkValue < dblLow) || (checkValue > dblHigh))
                    {
                        if (Globals.cmbLanguage == "English")
                        {
                            MessageBox.Show("Concentrate Flow must be in the range " + UnitHelper.ToExtFlow(dblLow, UnitHelper.FlowUnit).ToString() + unitString + " - " + Math.Round(UnitHelper.ToExtFlow(dblHigh, UnitHelper.FlowUnit), 2).ToString() + unitString + ".", "Range Validation");
                        }
                        else
                        {
                            MessageBox.Show("浓缩流必须在范围 " + UnitHelper.ToExtFlow(dblLow, UnitHelper.FlowUnit).ToString() + unitString + " - " + Math.Round(UnitHelper.ToExtFlow(dblHigh, UnitHelper.FlowUnit), 2).ToString() + unitString + ".", "范围验证");
                        }
                        txtConcentrate.Text = String.Format("{0:0.00}", 0);
                        txtConcentrate.Focus();
                        return;
                    }
                    if (WinflowsData.FlowSpecification.Rows.Count == 0)
                        return;
                    DataRow drFS = WinflowsData.FlowSpecification.Rows[0];
                    if (drFS != null)
                    {
                        // Flow Spec 2 goes with a stored Concentrate, and Feed and Product are
                        // zeroed.
                        drFS["Flow Spec"] = 2;
                        drFS["Feed"] = 0;
                        drFS["Product"] = 0;
                        drFS["Concentrate"] = UnitHelper.ToIntFlow(Utilities.GetValue(txtConcentrate.Text), UnitHelper.FlowUnit);
                        FlowsheetData.isFlowRatesOK = true;
                        m_isFlowSheetStateChanged = true;
                        OnDataChange();
                    }
                    UpdateFlowrateValues();
                    MainPanel.Refresh();
                }
            }
        }
        #endregion

        #region " Form Methods "
        private void FlowSheetForm_Resize(object sender, EventArgs e)
        {
        }

        private void errorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CalcErrors frmCalcErros = new CalcErrors();
            frmCalcErros.ShowDialog();
        }

        private void streamDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StreamsData frmStreamsData = new StreamsData();
            frmStreamsData.ShowDialog();
        }

        private void FlowSheetForm_ResizeEnd(object sender, EventArgs e)
        {
            // When the user finishes resizing or moving the form, it is forced back to maximized
            // and its maximize button is removed. Focus then goes to the MDI parent.
            WindowState = FormWindowState.Maximized;
            MaximizeBox = false;
            MdiParent.Select();
        }
        private void resultsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The results menu item produces the Excel variant of the report.
            GenerateReport(true);
        }
        /// <summary>
        /// Captures MainPanel and passes the bitmap, together with isExcelReport, to
        /// ExcelReport.StartPoint. Any exception is shown as a message, and lblReport is hidden
        /// again in the catch so it does not stay visible.
        /// </summary>
        private void GenerateReport(bool isExcelReport)
        {
            try
            {
                // While the ERI recalc flag is set, the report is refused until the RO calculation
                // is rerun.
                if (FlowsheetData.isERI)
                {
                    if (Globals.isERINeedsRecalc)
                    {
                        if (Globals.cmbLanguage == "English")
                            System.Windows.Forms.MessageBox.Show("Input data has been changed, please perform RO calculation !", "Winflows", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        else
                            System.Windows.Forms.MessageBox.Show("输入数据已经改变，请重新运行RO计算！", "Winflows", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                // The turbo check applies only when TurboOnStage is above 1. With a value of 1 or
                // less, isTurboNeedsRecalc is not consulted.
                if (FlowsheetData.isTurbo && Globals.TurboOnStage > 1)
                {
                    if (Globals.isTurboNeedsRecalc)
                    {
                        if (Globals.cmbLanguage == "English")
                            System.Windows.Forms.MessageBox.Show("Input data has been changed, please perform RO calculation !", "Winflows", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        else
                            System.Windows.Forms.MessageBox.Show("输入数据已经改变，请重新运行RO计算！", "Winflows", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                // The parent's size is saved, set to 1296 by 696 for the capture, and restored
                // once the panel has been drawn. The bitmap takes MainPanel's size as it is after
                // that change.
                int X = MdiParent.Width;
                int Y = MdiParent.Height;
                MdiParent.Width = 1296;
                MdiParent.Height = 696;
                Bitmap bitmap = new Bitmap(MainPanel.Width, MainPanel.Height);
                // Child controls that are visible before drawing are recorded, then set visible
                // again after DrawToBitmap.
                ArrayList listVisibleContols = new ArrayList();
                foreach (Control item in MainPanel.Controls)
                {
                    if (item.Visible)
                        listVisibleContols.Add(item);
                }
                // DrawToBitmap renders the panel and its child controls into the bitmap over the
                // panel's client rectangle.
                MainPanel.DrawToBitmap(bitmap, MainPanel.ClientRectangle);
                foreach (Control item in listVisibleContols)
                    item.Visible = true;
                // The capture is copied to a separate Image through a GDI bitmap handle. It is
                // then drawn back onto the same bitmap at its own size with high-quality bicubic
                // interpolation.
                Image panelImage = Image.FromHbitmap(bitmap.GetHbitmap());
                Graphics formGraphics = System.Drawing.Graphics.FromImage(bitmap);
                formGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                formGraphics.DrawImage(panelImage, 0, 0, panelImage.Width, panelImage.Height);
                MdiParent.Width = X;
                MdiParent.Height = Y;
                // lblReport on the parent form is visible only while StartPoint runs. The
                // graphics, image and bitmap are disposed only after the report has used the
                // bitmap.
                ExcelReport excelReport = new ExcelReport();
                ParentForm.Controls["lblReport"].Visible = true;
                excelReport.StartPoint(bitmap, isExcelReport);
                ParentForm.Controls["lblReport"].Visible = false;
                formGraphics.Dispose();
                panelImage.Dispose();
                bitmap.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                ParentForm.Controls["lblReport"].Visible = false;
            }

        }

        /// <summary>
        /// Builds the PDF report using the same recalc checks and MainPanel capture as
        /// GenerateReport, and adds an EDI image when EDI is in use.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (FlowsheetData.isERI)
            {
                if (Globals.isERINeedsRecalc)
                {
                    if (Globals.cmbLanguage == "English")
                        System.Windows.Forms.MessageBox.Show("Input data has been changed, please perform RO calculation !", "Winflows", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    else
                        System.Windows.Forms.MessageBox.Show("输入数据已经改变，请重新运行RO计算！", "Winflows", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }
            }
            if (FlowsheetData.isTurbo && Globals.TurboOnStage > 1)
            {
                if (Globals.isTurboNeedsRecalc)
                {
                    if (Globals.cmbLanguage == "English")
                        System.Windows.Forms.MessageBox.Show("Input data has been changed, please perform RO calculation !", "Winflows", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    else
                        System.Windows.Forms.MessageBox.Show("输入数据已经改变，请重新运行RO计算！", "Winflows", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }
            }
            int X = MdiParent.Width;
            int Y = MdiParent.Height;
            MdiParent.Width = 1296;
            MdiParent.Height = 696;
            Bitmap panelBitmap = new Bitmap(MainPanel.Width, MainPanel.Height);
            ArrayList visibleControls = new ArrayList();
            foreach (Control control in MainPanel.Controls) { if (control.Visible) visibleControls.Add(control); }
            MainPanel.DrawToBitmap(panelBitmap, MainPanel.ClientRectangle);
            foreach (Control control in visibleControls) control.Visible = true;
            Image panelImage = Image.FromHbitmap(panelBitmap.GetHbitmap());
            Graphics panelGraphics = Graphics.FromImage(panelBitmap);
            panelGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            panelGraphics.DrawImage(panelImage, 0, 0, panelImage.Width, panelImage.Height);
            MdiParent.Width = X;
            MdiParent.Height = Y;
            // Stays null when the EDI stand-alone flag is false and there are no EDI rows, and
            // CreatePDF then receives null for the EDI image.
            Bitmap bitmapEDIpanel = null;
            if (FlowsheetData.isEDIStandAlone || WinflowsData.EDI.Rows.Count > 0) //if EDI is selected or EDI data rows have been inserted create image to pass to PDF report 
            {
                // An ImageEDI form built from FlowsheetData.EDIStackModel is shown while
                // FlowsheetData.EDIpanel is drawn into a bitmap of that panel's size. The form is
                // closed after the capture.
                ImageEDI imageEDIPdf = new ImageEDI(FlowsheetData.EDIStackModel);
                imageEDIPdf.Show();
                bitmapEDIpanel = new Bitmap(FlowsheetData.EDIpanel.Width, FlowsheetData.EDIpanel.Height);
                FlowsheetData.EDIpanel.DrawToBitmap(bitmapEDIpanel, FlowsheetData.EDIpanel.ClientRectangle);
                Image ediImage = Image.FromHbitmap(bitmapEDIpanel.GetHbitmap());
                Graphics ediGraphics = Graphics.FromImage(bitmapEDIpanel);
                ediGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                ediGraphics.DrawImage(ediImage, 0, 0, ediImage.Width, ediImage.Height);
                imageEDIPdf.Close();
            }
            // lblReport is visible while CreatePDF runs on the panel bitmap and the EDI bitmap,
            // which may be null.
            PdfReport pdfReport = new PdfReport();
            ParentForm.Controls["lblReport"].Visible = true;
            pdfReport.CreatePDF(panelBitmap, bitmapEDIpanel);
            panelGraphics.Dispose();
            panelImage.Dispose();
            panelBitmap.Dispose();
            ParentForm.Controls["lblReport"].Visible = false;
        }

        /// <summary>
        /// Saves the data set under a name chosen in a save dialog. The finally block sets the
        /// title from m_FileName on every path, including a cancelled dialog, where m_FileName
        /// keeps its previous value.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog resultDialog = new SaveFileDialog();
            string fileName = string.Empty;
            resultDialog.AddExtension = true;
            resultDialog.Filter = "WinFlows Files (*.win)| *.win";
            try
            {
                // The dialog is pre-filled with the name part of the current file, or left empty
                // when there is none.
                if (m_FileName != null)
                    if (m_FileName != string.Empty) fileName = Path.GetFileName(m_FileName);

                resultDialog.OverwritePrompt = true;
                resultDialog.FileName = fileName;
                if (resultDialog.ShowDialog() == DialogResult.OK)
                {
                    m_FileName = resultDialog.FileName;
                    // A project with no ProjectInfo row gets one named after the file, with empty
                    // strings for the other five values; for example, Plant.win gives Plant. An
                    // existing row keeps a non-empty ProjectName, and only an empty one is filled.
                    if (WinflowsData.ProjectInfo.Rows.Count == 0)
                        WinflowsData.ProjectInfo.Rows.Add(System.IO.Path.GetFileNameWithoutExtension(m_FileName), "", "", "", "", "");
                    else
                    {
                        String projectName = "";
                        projectName = System.IO.Path.GetFileNameWithoutExtension(m_FileName);
                        if (WinflowsData.ProjectInfo.Rows[0]["ProjectName"].ToString() == string.Empty) WinflowsData.ProjectInfo.Rows[0]["ProjectName"] = projectName;
                    }
                    // For the Argo analyzer, isCalculateFirstTime is false while
                    // ArgoAnalyzer.AcceptChanges(true) runs and is set back to true afterwards.
                    // The analyzer is built with the current project number and new-project flag.
                    if (FlowsheetData.isArgoAnalyzer)
                    {
                        FlowsheetData.isCalculateFirstTime = false;
                        ArgoAnalyzer argo = new ArgoAnalyzer(m_projectNumber, m_isNew, false, 1);
                        argo.AcceptChanges(true);
                        FlowsheetData.isCalculateFirstTime = true;
                    }
                }
                else
                    return;

                // The flow sheet state is updated and m_isFlowSheetStateChanged is cleared before
                // OnDataChange is called and the file is written.
                UpdateFlowsheetState();
                m_isFlowSheetStateChanged = false;
                OnDataChange();

                // Writes the whole WinflowsDataBase data set as XML to the chosen path.
                WinflowsData.WinflowsDataBase.WriteXml(m_FileName);
                // AcceptChanges runs only after a successful write, so a failed write keeps the
                // pending changes; the catch reports that failure to the user.
                WinflowsData.WinflowsDataBase.AcceptChanges();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.Text = Path.GetFileName(m_FileName);
            }
        }

        private void reportOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens OptionsForm with the argument 5, modally and owned by this form.
            OptionsForm frmReportOptions = new OptionsForm(5);
            frmReportOptions.ShowDialog(this);
        }

        private void toolStripMenuItem1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            MixStreams mixStreamsDialog = new MixStreams();
            mixStreamsDialog.ShowDialog();
        }

        private void combineStagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copies the menu item's current check state into Globals.isCombineStages.
            Globals.isCombineStages = combineStagesToolStripMenuItem.Checked;
        }

        private void designGuidelinesToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region " Private methods "
        /// <summary>
        /// Hides all three recovery labels and text boxes. Only their visibility changes, and the
        /// stored recovery values in FlowSpecification stay as they are.
        /// </summary>
        private void DisabledRecovery()
        {
            lblRecovery1.Visible = false;
            lblRecovery2.Visible = false;
            lblRecovery3.Visible = false;
            txtRecovery1.Visible = false;
            txtRecovery2.Visible = false;
            txtRecovery3.Visible = false;
        }
        #endregion

    }
}
