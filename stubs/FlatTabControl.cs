// Stand-in for outside code that no package registry serves: FlatTabControl.FlatTabControl, a
// TabControl whose tab headers are painted with a colour gradient (myBackColor to
// myGradientColor along myGradientAngle). Written from the program's designer code.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FlatTabControl
{
    /// <summary>
    /// A tab control that paints its tab headers itself, each with a gradient from
    /// <see cref="myBackColor"/> to <see cref="myGradientColor"/>; the selected tab's text is bold.
    /// </summary>
    public class FlatTabControl : TabControl
    {
        private Color backColor = SystemColors.Control;
        private Color gradientColor = SystemColors.ControlLightLight;
        private LinearGradientMode gradientAngle = LinearGradientMode.Vertical;

        public FlatTabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        /// <summary>The colour the header gradient starts with.</summary>
        [Category("Appearance")]
        public Color myBackColor
        {
            get { return backColor; }
            set { backColor = value; Invalidate(); }
        }

        /// <summary>The colour the header gradient ends with.</summary>
        [Category("Appearance")]
        public Color myGradientColor
        {
            get { return gradientColor; }
            set { gradientColor = value; Invalidate(); }
        }

        /// <summary>The direction of the header gradient.</summary>
        [Category("Appearance")]
        public LinearGradientMode myGradientAngle
        {
            get { return gradientAngle; }
            set { gradientAngle = value; Invalidate(); }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle bounds = GetTabRect(e.Index);
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;
            using (LinearGradientBrush brush = new LinearGradientBrush(bounds, backColor, gradientColor, gradientAngle))
                e.Graphics.FillRectangle(brush, bounds);
            bool selected = e.Index == SelectedIndex;
            using (System.Drawing.Font font = new System.Drawing.Font(Font, selected ? FontStyle.Bold : FontStyle.Regular))
                TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, font, bounds, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            base.OnDrawItem(e);
        }
    }
}
