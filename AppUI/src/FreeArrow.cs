using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace AppUI
{
    /// <summary>
    /// One straight piece of a stream line on the flowsheet. A stream is drawn as a chain of
    /// pieces; the last piece of a chain usually carries the arrow head and the stream's name.
    /// </summary>
    public class FreeArrow
    {
        private const float HeadLength = 8f;
        private const float HeadHalfWidth = 4f;

        private readonly PointF start;
        private readonly PointF end;
        private readonly Color color;
        private readonly bool solid;
        private readonly bool showHead;
        private readonly string label;
        private readonly bool labelBelow;

        /// <param name="start">Where the piece starts.</param>
        /// <param name="end">Where it ends; the arrow head points here.</param>
        /// <param name="color">Line, head and label colour.</param>
        /// <param name="solid">True for a solid line, false for a dashed one.</param>
        /// <param name="showHead">True to draw the arrow head at the end point.</param>
        /// <param name="label">The stream's name shown beside the end point; null or empty for none.</param>
        public FreeArrow(PointF start, PointF end, Color color, bool solid, bool showHead, string label)
            : this(start, end, color, solid, showHead, label, false)
        {
        }

        /// <param name="labelBelow">True starts a horizontal label at the start point (under a vertical piece's end), false ends it at the end point.</param>
        public FreeArrow(PointF start, PointF end, Color color, bool solid, bool showHead, string label, bool labelBelow)
        {
            this.start = start;
            this.end = end;
            this.color = color;
            this.solid = solid;
            this.showHead = showHead;
            this.label = label;
            this.labelBelow = labelBelow;
        }

        /// <summary>
        /// Draws the line, then the head (a filled triangle whose tip is the end point) and the
        /// label. A piece of zero length draws only its label.
        /// </summary>
        public void PaintArrow(Graphics g)
        {
            float dx = end.X - start.X;
            float dy = end.Y - start.Y;
            float length = (float)Math.Sqrt(dx * dx + dy * dy);

            using (Pen pen = new Pen(color, 2f))
            using (SolidBrush brush = new SolidBrush(color))
            {
                if (!solid)
                    pen.DashStyle = DashStyle.Dash;
                if (length > 0)
                {
                    float ux = dx / length;
                    float uy = dy / length;
                    bool head = showHead && length > HeadLength;
                    // The line stops at the base of the head so the tip stays sharp.
                    PointF lineEnd = head ? new PointF(end.X - ux * HeadLength, end.Y - uy * HeadLength) : end;
                    g.DrawLine(pen, start, lineEnd);
                    if (head)
                    {
                        PointF left = new PointF(lineEnd.X - uy * HeadHalfWidth, lineEnd.Y + ux * HeadHalfWidth);
                        PointF right = new PointF(lineEnd.X + uy * HeadHalfWidth, lineEnd.Y - ux * HeadHalfWidth);
                        g.FillPolygon(brush, new PointF[] { end, left, right });
                    }
                }
                if (!string.IsNullOrEmpty(label))
                    DrawLabel(g, brush, dx, dy);
            }
        }

        /// <summary>
        /// A horizontal piece gets its label under the line, ending at the end point (or, with
        /// labelBelow, starting at the start point); a vertical piece gets it beside the end point.
        /// </summary>
        private void DrawLabel(Graphics g, Brush brush, float dx, float dy)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                SizeF size = g.MeasureString(label, font);
                float x, y;
                if (Math.Abs(dx) >= Math.Abs(dy))
                {
                    // Under the line: against the end point, or from the start point.
                    float left = Math.Min(start.X, end.X);
                    x = labelBelow ? left : (dx >= 0 ? end.X - size.Width : end.X);
                    if (x < left) x = left;
                    y = end.Y + 3;
                }
                else
                {
                    x = end.X + 4;
                    y = labelBelow ? end.Y + 2 : (dy >= 0 ? end.Y - size.Height : end.Y);
                }
                g.DrawString(label, font, brush, x, y);
            }
        }
    }
}
