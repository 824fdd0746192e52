// Stand-in for outside code that no package registry serves: the Office Excel object model
// (Microsoft.Office.Interop.Excel), reduced to the members the program calls. A worksheet wraps an
// NPOI sheet of the workbook.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// One sheet of a workbook.
    /// </summary>
    public class Worksheet
    {
        internal const int LastRowIndex = 65535;
        internal const int LastColumnIndex = 255;

        private static readonly Regex CellAddress = new Regex(@"^\$?([A-Za-z]{1,3})\$?([0-9]+)$");

        internal Worksheet(Workbook workbook, ISheet sheet)
        {
            Parent = workbook;
            Sheet = sheet;
            Range = new RangeAccessor(this);
            HPageBreaks = new HPageBreaks(this);
            Shapes = new Shapes(this);
        }

        internal ISheet Sheet { get; }

        internal int Index => Parent.Book.GetSheetIndex(Sheet);

        public Workbook Parent { get; }

        public string Name
        {
            get { return Sheet.SheetName; }
            set { Parent.Book.SetSheetName(Index, value); }
        }

        public XlSheetVisibility Visible
        {
            get
            {
                if (Parent.Book.IsSheetVeryHidden(Index))
                    return XlSheetVisibility.xlSheetVeryHidden;
                return Parent.Book.IsSheetHidden(Index) ? XlSheetVisibility.xlSheetHidden : XlSheetVisibility.xlSheetVisible;
            }
            set
            {
                SheetState state = value == XlSheetVisibility.xlSheetVeryHidden ? SheetState.VeryHidden
                    : value == XlSheetVisibility.xlSheetHidden ? SheetState.Hidden : SheetState.Visible;
                Parent.Book.SetSheetHidden(Index, state);
            }
        }

        /// <summary>All cells of the sheet.</summary>
        public Range Cells => new Range(this, 0, 0, LastRowIndex, LastColumnIndex);

        /// <summary>The sheet's columns; <c>Columns["J"]</c> or <c>Columns[10]</c> is one of them.</summary>
        public Range Columns => new Range(this, 0, 0, LastRowIndex, LastColumnIndex, true);

        /// <summary><c>Range[Cell1, Cell2]</c>: see <see cref="get_Range"/>.</summary>
        public RangeAccessor Range { get; }

        public HPageBreaks HPageBreaks { get; }

        public Shapes Shapes { get; }

        /// <summary>Makes this the sheet shown when the workbook opens.</summary>
        public void Activate()
        {
            Parent.Book.SetActiveSheet(Index);
            Parent.Book.SetSelectedTab(Index);
        }

        /// <summary>
        /// The block spanned by <paramref name="Cell1"/> and <paramref name="Cell2"/>. Each is a
        /// <see cref="Range"/>, a defined name ("FeedInfo", any case; a name of this sheet before a
        /// workbook one), or an address ("A5", "A4:A10"). A missing Cell2 gives Cell1's block alone.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            Range first = Resolve(Cell1);
            if (Cell2 == null || Cell2 == Type.Missing)
                return first;
            Range second = Resolve(Cell2);
            return new Range(this, Math.Min(first.FirstRow, second.FirstRow), Math.Min(first.FirstColumn, second.FirstColumn),
                Math.Max(first.LastRow, second.LastRow), Math.Max(first.LastColumn, second.LastColumn));
        }

        /// <summary>
        /// Pastes the image on the clipboard as a picture whose top left corner is the first cell of
        /// <paramref name="Destination"/>, at the image's own size.
        /// </summary>
        public void Paste(object Destination = null, object Link = null)
        {
            Image image = System.Windows.Forms.Clipboard.GetImage();
            if (image == null)
                throw new InvalidOperationException("The clipboard holds no picture.");
            Range target = Destination == null || Destination == Type.Missing ? Range["A1"] : Resolve(Destination);
            byte[] png;
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
            int index = Parent.Book.AddPicture(png, PictureType.PNG);
            IDrawing drawing = Sheet.DrawingPatriarch ?? Sheet.CreateDrawingPatriarch();
            IClientAnchor anchor = drawing.CreateAnchor(0, 0, 0, 0, target.FirstColumn, target.FirstRow,
                target.FirstColumn + 1, target.FirstRow + 1);
            anchor.AnchorType = AnchorType.MoveDontResize;
            drawing.CreatePicture(anchor, index).Resize();
        }

        private Range Resolve(object cell)
        {
            if (cell is Range range)
            {
                if (range.Worksheet != this)
                    throw new ArgumentException("The range is on another sheet.");
                return range;
            }
            string text = Convert.ToString(cell).Trim();
            IName name = FindName(text);
            if (name != null)
                return FromReference(name.RefersToFormula, text);
            string[] parts = text.Split(':');
            if (parts.Length > 2 || !Array.TrueForAll(parts, p => CellAddress.IsMatch(p)))
                throw new ArgumentException("No defined name or address: " + text);
            CellReference a = new CellReference(parts[0]);
            CellReference b = new CellReference(parts[parts.Length - 1]);
            if (Math.Max(a.Col, b.Col) > LastColumnIndex || Math.Max(a.Row, b.Row) > LastRowIndex)
                throw new ArgumentException("No defined name or address: " + text);
            return new Range(this, Math.Min(a.Row, b.Row), Math.Min(a.Col, b.Col), Math.Max(a.Row, b.Row), Math.Max(a.Col, b.Col));
        }

        /// <summary>The defined name <paramref name="text"/> of this sheet, else of the workbook.</summary>
        private IName FindName(string text)
        {
            IName global = null;
            for (int i = 0; i < Parent.Book.NumberOfNames; i++)
            {
                IName name = Parent.Book.GetNameAt(i);
                if (!string.Equals(name.NameName, text, StringComparison.OrdinalIgnoreCase))
                    continue;
                if (name.SheetIndex == Index)
                    return name;
                if (name.SheetIndex < 0)
                    global = name;
            }
            return global;
        }

        private Range FromReference(string formula, string name)
        {
            if (formula == null || formula.Contains("#REF!"))
                throw new ArgumentException("The name " + name + " refers to deleted cells.");
            AreaReference area = new AreaReference(formula, SpreadsheetVersion.EXCEL97);
            string sheetName = area.FirstCell.SheetName;
            if (sheetName != null && !string.Equals(sheetName, Name, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("The name " + name + " refers to the sheet " + sheetName + ".");
            CellReference a = area.FirstCell;
            CellReference b = area.LastCell;
            return new Range(this, Math.Min(a.Row, b.Row), Math.Min(a.Col, b.Col), Math.Max(a.Row, b.Row), Math.Max(a.Col, b.Col));
        }

        /// <summary>
        /// <c>Worksheet.Range[Cell1, Cell2]</c>, Excel's parameterised property, as an indexer.
        /// </summary>
        public sealed class RangeAccessor
        {
            private readonly Worksheet sheet;

            internal RangeAccessor(Worksheet sheet)
            {
                this.sheet = sheet;
            }

            public Range this[object Cell1, object Cell2 = null] => sheet.get_Range(Cell1, Cell2);
        }
    }

    /// <summary>
    /// The horizontal page breaks of a sheet.
    /// </summary>
    public class HPageBreaks
    {
        private readonly Worksheet sheet;

        internal HPageBreaks(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>Adds a page break above the first row of <paramref name="Before"/>.</summary>
        public void Add(object Before)
        {
            Range range = (Range)Before;
            if (range.FirstRow > 0)
                sheet.Sheet.SetRowBreak(range.FirstRow - 1);
        }
    }

    /// <summary>
    /// The drawing objects of a sheet (lines, pictures, ...), by name.
    /// </summary>
    public class Shapes
    {
        private readonly Worksheet sheet;

        internal Shapes(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// The shape named <paramref name="Index"/>, looked for in groups too. A shape without a
        /// stored name has Excel's default one, its kind and object number ("Line 172"), and is
        /// found by that number.
        /// </summary>
        public Shape Item(object Index)
        {
            string name = Convert.ToString(Index);
            HSSFShape shape = null;
            if (sheet.Sheet.DrawingPatriarch is HSSFPatriarch patriarch)
            {
                Match number = Regex.Match(name, @"\s([0-9]+)$");
                shape = Find(patriarch, s => string.Equals(s.ShapeName, name, StringComparison.OrdinalIgnoreCase))
                    ?? (number.Success ? Find(patriarch, s => string.IsNullOrEmpty(s.ShapeName) && s.ShapeId % 1024 == int.Parse(number.Groups[1].Value)) : null);
            }
            if (shape == null)
                throw new ArgumentException("The sheet has no shape named " + name + ".");
            return new Shape(shape);
        }

        private static HSSFShape Find(HSSFShapeContainer container, Predicate<HSSFShape> match)
        {
            foreach (HSSFShape shape in container.Children)
            {
                if (match(shape))
                    return shape;
                if (shape is HSSFShapeContainer group && Find(group, match) is HSSFShape inner)
                    return inner;
            }
            return null;
        }
    }

    /// <summary>
    /// A drawing object of a sheet.
    /// </summary>
    public class Shape
    {
        private readonly HSSFShape shape;

        internal Shape(HSSFShape shape)
        {
            this.shape = shape;
        }

        /// <summary>Rotation in degrees, clockwise.</summary>
        public float Rotation
        {
            get { return shape.RotationDegree; }
            set { shape.RotationDegree = (int)Math.Round(value); }
        }
    }
}
