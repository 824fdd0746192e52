/*
 * Builds and draws a graph of the feed pressure each pass needs as the elements age. It reruns the
 * whole design synchronously, once for each element age from 0 to Years, with every element set to
 * that age, and records each pass's first-stage feed pressure. Afterwards it restores the real
 * ages and recalculates, so the project's results match its own data again. Curves turns the
 * stored data into display units, and DrawGraph scales those points into any rectangle. The
 * panel's Paint event and any bitmap render both draw through DrawGraph.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;

namespace AppUI
{
    /// <summary>
    /// The step-up function graph: the feed pressure each pass needs as its elements age, from
    /// Globals.StepUpFeedPress1/2/3 (element age in years → feed pressure, internal units), drawn
    /// with GDI+. Pressures are shown in the project's unit.
    /// </summary>
    public class StepupFunction : Form
    {
        private Panel pnlGraph;
        private Button btnClose;

        /// <summary>Element ages (years) the step-up function runs to, from new elements (0).</summary>
        public const int Years = 5;

        public StepupFunction()
        {
            // The calculation runs on the UI thread before the form is built, so the form opens
            // only when all the runs are done. When a check fails, the dictionaries keep whatever
            // an earlier run left, which may be old curves or nothing.
            if (!FlowsheetData.isEDIStandAlone && FlowsheetData.isFeedOK && FlowsheetData.isFlowRatesOK && FlowsheetData.isArrayOK)
                Calculate(Years);
            InitializeComponent();
            Text = Globals.cmbLanguage == "Chinese" ? "升压函数" : "Step-up Function";
        }

        /// <summary>
        /// Runs the current design (as the Simulator does) with every element at ages 0..years and
        /// records each pass's feed pressure (first stage) into Globals.StepUpFeedPress1/2/3 by
        /// age. The elements' own ages are put back and the design is calculated again afterwards,
        /// so its results are left as they were.
        /// </summary>
        public static void Calculate(int years)
        {
            // The array position is the pass number, matching the index into RODataHelper.roData
            // used below.
            Dictionary<double, double>[] feedPress = { Globals.StepUpFeedPress1, Globals.StepUpFeedPress2, Globals.StepUpFeedPress3 };
            // Clearing all three first means a pass this layout lacks leaves no curve from an
            // earlier design.
            foreach (Dictionary<double, double> pass in feedPress)
                pass.Clear();
            // TwoPass gives 2, ThreePass or ThreePassInter give 3, and every other layout,
            // TwoStage included, gives 1, so only roData[0] is read for those.
            int passes = FlowsheetData.isTwoPass ? 2 : (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter) ? 3 : 1;
            DataTable elements = WinflowsData.ROElementData;
            // The ages are saved by row position and restored by the same index in the finally
            // block. This relies on the runs neither adding nor reordering element rows.
            object[] ages = elements.Rows.Cast<DataRow>().Select(r => r["Age"]).ToArray();
            try
            {
                // With years = 5 there are six runs, for ages 0 to 5, plus the restoring run in
                // the finally block: seven calculations in all.
                for (int age = 0; age <= years; age++)
                {
                    foreach (DataRow row in elements.Rows)
                        row["Age"] = (double)age;
                    Run();
                    // Stage 0 is the pass's first stage, and the integer age becomes a double key.
                    for (int p = 0; p < passes; p++)
                        feedPress[p][age] = RODataHelper.GetROStageFeedPress(RODataHelper.roData[p], 0);
                }
            }
            finally
            {
                // The finally block puts the real ages back even when a run throws part way
                // through.
                for (int i = 0; i < ages.Length; i++)
                    elements.Rows[i]["Age"] = ages[i];
                Run();
            }
        }

        /// <summary>One calculation of the design, its warnings cleared first as the Simulator does.</summary>
        private static void Run()
        {
            if (ErrorHelper.strErrorMsg[2] == null)
                ErrorHelper.InitializeErrors();
            ErrorHelper.ClearAllErrors();
            Globals.boolBadCalc = false;
            // The worker is never started; it only serves as the worker argument of
            // Simulator.Calculate, and its progress reports go to no handler.
            using (BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true })
                Simulator.Calculate(worker);
        }

        /// <summary>The curves drawn: name, colour and points in display units, sorted by step.</summary>
        public static List<KeyValuePair<string, PointF[]>> Curves()
        {
            List<KeyValuePair<string, PointF[]>> curves = new List<KeyValuePair<string, PointF[]>>();
            AddCurve(curves, Globals.cmbLanguage == "Chinese" ? "一级进水压力" : "Pass 1 feed pressure", Globals.StepUpFeedPress1);
            AddCurve(curves, Globals.cmbLanguage == "Chinese" ? "二级进水压力" : "Pass 2 feed pressure", Globals.StepUpFeedPress2);
            AddCurve(curves, Globals.cmbLanguage == "Chinese" ? "三级进水压力" : "Pass 3 feed pressure", Globals.StepUpFeedPress3);
            return curves;
        }

        private static void AddCurve(List<KeyValuePair<string, PointF[]>> curves, string name, Dictionary<double, double> data)
        {
            // Passes without data get no curve, so the list holds one to three curves, or none.
            if (data == null || data.Count == 0)
                return;
            // Points are sorted by age so DrawLines joins them in order; pressures go from
            // internal units to the project's pressure unit.
            PointF[] points = data.OrderBy(p => p.Key)
                .Select(p => new PointF((float)p.Key, (float)UnitHelper.ToExtPres(p.Value, UnitHelper.PresUnit))).ToArray();
            curves.Add(new KeyValuePair<string, PointF[]>(name, points));
        }

        /// <summary>Draws the graph into a rectangle (also used to render it to a bitmap).</summary>
        public static void DrawGraph(Graphics g, Rectangle bounds)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillRectangle(Brushes.White, bounds);
            List<KeyValuePair<string, PointF[]>> curves = Curves();
            Font font = new Font("Arial", 8f);
            // The plot leaves a 60 px margin at the left for labels, 30 px at the top, 20 px at
            // the right and 50 px at the bottom. For the 624×400 panel that gives a 564×320 plot
            // starting at (60, 30).
            Rectangle plot = new Rectangle(bounds.Left + 60, bounds.Top + 30, bounds.Width - 80, bounds.Height - 80);
            g.DrawRectangle(Pens.Black, plot);
            string pressUnit = UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
            g.DrawString("Feed pressure (" + pressUnit + ")", font, Brushes.Black, bounds.Left + 4, bounds.Top + 8);
            g.DrawString(Globals.cmbLanguage == "Chinese" ? "元件年龄 (年)" : "Element age (years)", font, Brushes.Black, plot.Left + plot.Width / 2 - 10, plot.Bottom + 22);
            if (curves.Count == 0)
            {
                g.DrawString(Globals.cmbLanguage == "Chinese" ? "无升压数据，请先计算。" : "No step-up data: run the calculation first.",
                    font, Brushes.Gray, plot.Left + 10, plot.Top + 10);
                return;
            }
            IEnumerable<PointF> all = curves.SelectMany(c => c.Value);
            float xMin = all.Min(p => p.X), xMax = all.Max(p => p.X);
            // yMin is never above zero, so the pressure axis starts at 0 whenever all pressures
            // are positive.
            float yMin = Math.Min(0, all.Min(p => p.Y)), yMax = all.Max(p => p.Y);
            // These guards stop a division by zero in map when there is a single age or the curve
            // is flat.
            if (xMax <= xMin) xMax = xMin + 1;
            if (yMax <= yMin) yMax = yMin + 1;
            // This leaves 10% headroom above the highest pressure: a top of 15 becomes 16.5.
            yMax *= 1.1f;
            // Data coordinates map linearly into the plot, with y flipped. With ages 0–5 across a
            // 564 px plot starting at x = 60, age 2.5 lands at 60 + 282 = 342.
            Func<PointF, PointF> map = p => new PointF(
                plot.Left + (p.X - xMin) / (xMax - xMin) * plot.Width,
                plot.Bottom - (p.Y - yMin) / (yMax - yMin) * plot.Height);
            // Each axis gets six labels over five equal intervals, but grid lines are drawn only
            // for pressure.
            for (int i = 0; i <= 5; i++)
            {
                float y = yMin + (yMax - yMin) * i / 5f;
                float py = map(new PointF(xMin, y)).Y;
                g.DrawLine(Pens.Gainsboro, plot.Left, py, plot.Right, py);
                g.DrawString(y.ToString("0.#"), font, Brushes.Black, plot.Left - 40, py - 6);
                float x = xMin + (xMax - xMin) * i / 5f;
                float px = map(new PointF(x, yMin)).X;
                g.DrawString(x.ToString("0.#"), font, Brushes.Black, px - 8, plot.Bottom + 4);
            }
            // A colour follows the curve's position in the list. Curves are added in pass order,
            // so pass 1 is blue.
            Color[] colours = { Color.Blue, Color.Red, Color.Green };
            for (int c = 0; c < curves.Count; c++)
            {
                PointF[] points = curves[c].Value.Select(map).ToArray();
                using (Pen pen = new Pen(colours[c % colours.Length], 2f))
                {
                    // DrawLines needs at least two points; a single age still gets its dot.
                    if (points.Length > 1)
                        g.DrawLines(pen, points);
                    foreach (PointF p in points)
                        g.FillEllipse(pen.Brush, p.X - 3, p.Y - 3, 6, 6);
                    // Each legend row is a 20 px sample line with the curve's name beside it, and
                    // rows sit 16 px apart.
                    g.DrawLine(pen, plot.Right - 150, plot.Top + 12 + c * 16, plot.Right - 130, plot.Top + 12 + c * 16);
                }
                g.DrawString(curves[c].Key, font, Brushes.Black, plot.Right - 126, plot.Top + 5 + c * 16);
            }
        }

        private void InitializeComponent()
        {
            pnlGraph = new Panel();
            btnClose = new Button();
            pnlGraph.Location = new Point(8, 8);
            pnlGraph.Size = new Size(624, 400);
            pnlGraph.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlGraph.BackColor = Color.White;
            pnlGraph.Paint += new PaintEventHandler(pnlGraph_Paint);
            pnlGraph.Resize += (s, e) => pnlGraph.Invalidate();
            btnClose.Text = "Close";
            btnClose.Location = new Point(557, 416);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(640, 450);
            Controls.Add(pnlGraph);
            Controls.Add(btnClose);
            CancelButton = btnClose;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        private void pnlGraph_Paint(object sender, PaintEventArgs e)
        {
            DrawGraph(e.Graphics, pnlGraph.ClientRectangle);
        }
    }
}
