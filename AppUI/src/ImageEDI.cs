/*
 * Renders the calculated EDI results as a fixed-size schematic bitmap and installs it as the
 * background of the shared EDI panel. The panel is then hosted in an off-screen tool window so it
 * can be captured. Render reads each value by row index through Row, converts flow, pressure and
 * power to the display units, and draws a stack box with arrows for the feed going in, the product
 * going out and the concentrate and electrode bleed leaving below.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
    /// <summary>
    /// Draws the EDI unit for the PDF report: the stack model and count with its feed, product,
    /// concentrate and electrode-bleed flows, product conductivity and pressure, and power, from
    /// the calculated EDI table (rows 17 product, 18 feed, 25 recovery, 26 stacks, 31 AC power,
    /// 35 product conductivity, 32 product pressure, 33 electrode bleed, 34 concentrate). The
    /// drawing is the background of FlowsheetData.EDIpanel, which this form hosts so the caller
    /// can capture it.
    /// </summary>
    public class ImageEDI : Form
    {
        /// <summary>
        /// The panel, the bitmap and the form's client area all take their size from these two
        /// constants, so changing them keeps the three matched.
        /// </summary>
        public const int PanelWidth = 640;
        public const int PanelHeight = 300;

        public ImageEDI(string stackModel)
        {
            // The panel is reached through the type name, so it is one shared object; it is
            // detached from whatever form held it before being put on this one.
            Panel panel = FlowsheetData.EDIpanel;
            if (panel.Parent != null)
                panel.Parent.Controls.Remove(panel);
            panel.Location = new Point(0, 0);
            panel.Size = new Size(PanelWidth, PanelHeight);
            panel.BackColor = Color.White;
            // The old background is kept so it can be disposed after the new bitmap is assigned;
            // the panel never holds a disposed image in between.
            Image old = panel.BackgroundImage;
            panel.BackgroundImage = Render(stackModel, WinflowsData.EDI);
            if (old != null)
                old.Dispose();
            Controls.Add(panel);
            Text = "EDI";
            ClientSize = new Size(PanelWidth, PanelHeight);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            // Location only takes effect with a Manual start position; the form sits far off the
            // desktop so showing it does not put it in view.
            StartPosition = FormStartPosition.Manual;
            Location = new Point(-2000, -2000);
        }

        /// <summary>
        /// Gives 0 when the table is null or too short. For example, with a 20-row table Row(edi,
        /// 26) gives 0, so the drawing reads "Stacks: 0" instead of failing.
        /// </summary>
        private static double Row(DataTable edi, int index)
        {
            return edi != null && index < edi.Rows.Count ? Utilities.GetValue(edi.Rows[index]["Value"]) : 0;
        }

        /// <summary>The schematic as a bitmap of the panel's size.</summary>
        public static Bitmap Render(string stackModel, DataTable edi)
        {
            // The caller owns the returned bitmap; the constructor hands it to the panel.
            Bitmap bitmap = new Bitmap(PanelWidth, PanelHeight);
            string flowUnit = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
            string presUnit = UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
            string powerUnit = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);
            // Formats row i in the chosen flow unit with two decimals and the unit name, so a
            // converted value of 12.3 prints as "12.30" followed by the unit.
            Func<int, string> flow = i => UnitHelper.ToExtFlow(Row(edi, i), UnitHelper.FlowUnit).ToString("0.00") + " " + flowUnit;
            // The graphics object, fonts and pen are disposed before returning; the bitmap is not.
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font("Arial", 9f))
            using (Font bold = new Font("Arial", 10f, FontStyle.Bold))
            using (Pen arrow = new Pen(Color.SteelBlue, 3f))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.White);
                // The cap sits at each line's end point, so every arrow is drawn from where the
                // stream comes from to where it goes.
                arrow.CustomEndCap = new AdjustableArrowCap(4, 5);
                // The box spans x 230 to 410 and y 70 to 180; the arrows below start or end at its
                // edges.
                Rectangle stack = new Rectangle(230, 70, 180, 110);
                using (Brush fill = new LinearGradientBrush(stack, Color.LightSteelBlue, Color.White, LinearGradientMode.Vertical))
                    g.FillRectangle(fill, stack);
                g.DrawRectangle(Pens.Navy, stack);
                g.DrawString("EDI", bold, Brushes.Navy, stack.Left + 8, stack.Top + 8);
                g.DrawString(string.IsNullOrEmpty(stackModel) ? "" : stackModel, font, Brushes.Black, stack.Left + 8, stack.Top + 32);
                // The "0" format rounds the stack count, so 2.6 shows as 3.
                g.DrawString("Stacks: " + Row(edi, 26).ToString("0"), font, Brushes.Black, stack.Left + 8, stack.Top + 52);
                g.DrawString("Power: " + UnitHelper.ToExtPower(Row(edi, 31), UnitHelper.PowerUnit).ToString("0.00") + " " + powerUnit,
                    font, Brushes.Black, stack.Left + 8, stack.Top + 72);

                g.DrawLine(arrow, 20, 125, stack.Left, 125);
                g.DrawString("Feed", bold, Brushes.Black, 20, 80);
                g.DrawString(flow(18), font, Brushes.Black, 20, 100);

                g.DrawLine(arrow, stack.Right, 110, 620, 110);
                g.DrawString("Product", bold, Brushes.Black, 440, 40);
                // Recovery is shown as stored, with one decimal and no scaling, for example "(75.0
                // %)".
                g.DrawString(flow(17) + "  (" + Row(edi, 25).ToString("0.0") + " %)", font, Brushes.Black, 440, 60);
                // Conductivity is not converted and is always printed in µS/cm with three
                // decimals.
                g.DrawString(Row(edi, 35).ToString("0.000") + " µS/cm", font, Brushes.Black, 440, 78);
                g.DrawString(UnitHelper.ToExtPres(Row(edi, 32), UnitHelper.PresUnit).ToString("0.00") + " " + presUnit, font, Brushes.Black, 440, 118);

                // Both bottom arrows run from the box bottom at y 180 down to y 270; the
                // concentrate labels sit to the left of x 290 and the bleed labels to the right of
                // x 360.
                g.DrawLine(arrow, 290, stack.Bottom, 290, 270);
                g.DrawString("Concentrate", bold, Brushes.Black, 140, 230);
                g.DrawString(flow(34), font, Brushes.Black, 140, 250);
                g.DrawLine(arrow, 360, stack.Bottom, 360, 270);
                g.DrawString("Electrode bleed", bold, Brushes.Black, 372, 230);
                g.DrawString(flow(33), font, Brushes.Black, 372, 250);
            }
            return bitmap;
        }
    }
}
