// Stand-in for outside code that no package registry serves: the Office Excel object model
// (Microsoft.Office.Interop.Excel), reduced to the members the program calls. A range is a block of
// cells of one NPOI sheet; its edits (values, formats, merges, row and column inserts and deletes)
// are made on the NPOI workbook, which Workbook.Save writes out.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// A block of cells, rows <see cref="FirstRow"/>..<see cref="LastRow"/> by columns
    /// <see cref="FirstColumn"/>..<see cref="LastColumn"/> (0-based, as NPOI counts).
    /// </summary>
    public class Range
    {
        private const int LastRowIndex = Worksheet.LastRowIndex;
        private const int LastColumnIndex = Worksheet.LastColumnIndex;

        private readonly bool columnsView;

        internal Range(Worksheet worksheet, int firstRow, int firstColumn, int lastRow, int lastColumn, bool columnsView = false)
        {
            Worksheet = worksheet;
            FirstRow = firstRow;
            FirstColumn = firstColumn;
            LastRow = lastRow;
            LastColumn = lastColumn;
            this.columnsView = columnsView;
        }

        internal Worksheet Worksheet { get; }
        internal int FirstRow { get; }
        internal int FirstColumn { get; }
        internal int LastRow { get; }
        internal int LastColumn { get; }

        private ISheet Sheet => Worksheet.Sheet;
        private HSSFWorkbook Book => Worksheet.Parent.Book;
        private bool IsEntireRow => FirstColumn == 0 && LastColumn == LastColumnIndex;
        private bool IsEntireColumn => FirstRow == 0 && LastRow == LastRowIndex;

        /// <summary>1-based number of the first row.</summary>
        public int Row => FirstRow + 1;

        /// <summary>1-based number of the first column.</summary>
        public int Column => FirstColumn + 1;

        public Range EntireRow => new Range(Worksheet, FirstRow, 0, LastRow, LastColumnIndex);

        public Range EntireColumn => new Range(Worksheet, 0, FirstColumn, LastRowIndex, LastColumn, true);

        public Range Cells => this;

        public Font Font => new Font(this);

        public Interior Interior => new Interior(this);

        public Borders Borders => new Borders(this);

        public Style Style => new Style(this);

        /// <summary>
        /// <c>[row, column]</c> (1-based, relative to this range) is one cell; assigning to it sets
        /// the cell's value. With one argument: on <c>Columns</c> the column of that letter or number,
        /// otherwise the n-th cell, row by row.
        /// </summary>
        public dynamic this[object RowIndex, object ColumnIndex = null]
        {
            get { return At(RowIndex, ColumnIndex); }
            set { At(RowIndex, ColumnIndex).Value2 = (object)value; }
        }

        /// <summary>
        /// The value of the first cell (number, text, bool or null), or for a larger block a 1-based
        /// object[,]. Setting a value fills every cell; setting an array fills the block from it.
        /// </summary>
        public object Value2
        {
            get
            {
                if (FirstRow == LastRow && FirstColumn == LastColumn)
                    return ValueOf(Sheet.GetRow(FirstRow)?.GetCell(FirstColumn));
                int rows = Math.Min(LastRow, Math.Max(Sheet.LastRowNum, FirstRow)) - FirstRow + 1;
                int columns = LastColumn - FirstColumn + 1;
                object[,] values = (object[,])Array.CreateInstance(typeof(object), new[] { rows, columns }, new[] { 1, 1 });
                for (int r = 0; r < rows; r++)
                    for (int c = 0; c < columns; c++)
                        values[r + 1, c + 1] = ValueOf(Sheet.GetRow(FirstRow + r)?.GetCell(FirstColumn + c));
                return values;
            }
            set
            {
                if (value is Array array && array.Rank == 2)
                {
                    for (int r = FirstRow; r <= LastRow; r++)
                        for (int c = FirstColumn; c <= LastColumn; c++)
                        {
                            int i = array.GetLowerBound(0) + r - FirstRow;
                            int j = array.GetLowerBound(1) + c - FirstColumn;
                            object item = i <= array.GetUpperBound(0) && j <= array.GetUpperBound(1) ? array.GetValue(i, j) : null;
                            Write(CellAt(r, c), item);
                        }
                    return;
                }
                foreach (ICell cell in EachCell(true))
                    Write(cell, value);
            }
        }

        /// <summary>Setting a name defines it in the workbook for this block (replacing one of that name).</summary>
        public object Name
        {
            get
            {
                string reference = Reference();
                for (int i = 0; i < Book.NumberOfNames; i++)
                    if (Book.GetNameAt(i).RefersToFormula == reference)
                        return Book.GetNameAt(i).NameName;
                return null;
            }
            set
            {
                string text = Convert.ToString(value);
                IName name = null;
                for (int i = 0; i < Book.NumberOfNames && name == null; i++)
                    if (Book.GetNameAt(i).SheetIndex < 0 && string.Equals(Book.GetNameAt(i).NameName, text, StringComparison.OrdinalIgnoreCase))
                        name = Book.GetNameAt(i);
                if (name == null)
                {
                    name = Book.CreateName();
                    name.NameName = text;
                }
                name.RefersToFormula = Reference();
            }
        }

        public object NumberFormat
        {
            get { return FirstCell()?.CellStyle.GetDataFormatString(); }
            set
            {
                string format = Convert.ToString(value);
                short index = Book.CreateDataFormat().GetFormat(format);
                Restyle("format=" + format, style => style.DataFormat = index);
            }
        }

        /// <summary>Takes an <see cref="XlHAlign"/> (or its number); other numbers leave the alignment as it is.</summary>
        public object HorizontalAlignment
        {
            get { return FirstCell()?.CellStyle.Alignment; }
            set
            {
                HorizontalAlignment? alignment = HAlign(value);
                if (alignment.HasValue)
                    Restyle("halign=" + alignment, style => style.Alignment = alignment.Value);
            }
        }

        /// <summary>Takes an <see cref="XlVAlign"/> (or its number).</summary>
        public object VerticalAlignment
        {
            get { return FirstCell()?.CellStyle.VerticalAlignment; }
            set
            {
                VerticalAlignment alignment = VAlign(value);
                Restyle("valign=" + alignment, style => style.VerticalAlignment = alignment);
            }
        }

        public object WrapText
        {
            get { return FirstCell()?.CellStyle.WrapText ?? false; }
            set
            {
                bool wrap = Convert.ToBoolean(value);
                Restyle("wrap=" + wrap, style => style.WrapText = wrap);
            }
        }

        /// <summary>True when the first cell lies in a merged area; setting merges or unmerges the block.</summary>
        public object MergeCells
        {
            get { return MergedIndexes().Count > 0; }
            set
            {
                if (Convert.ToBoolean(value))
                    Merge();
                else
                    Sheet.RemoveMergedRegions(MergedIndexes());
            }
        }

        /// <summary>Height of the first row in points; setting it sets every row of the block.</summary>
        public object RowHeight
        {
            get { return (double)(Sheet.GetRow(FirstRow)?.HeightInPoints ?? Sheet.DefaultRowHeightInPoints); }
            set
            {
                float points = Convert.ToSingle(value);
                int last = IsEntireColumn ? Sheet.LastRowNum : LastRow;
                for (int r = FirstRow; r <= last; r++)
                    (Sheet.GetRow(r) ?? Sheet.CreateRow(r)).HeightInPoints = points;
            }
        }

        /// <summary>Merges the block into one cell (areas it overlaps are merged away first).</summary>
        public void Merge(object Across = null)
        {
            Sheet.RemoveMergedRegions(MergedIndexes());
            if (FirstRow != LastRow || FirstColumn != LastColumn)
                Sheet.AddMergedRegion(new CellRangeAddress(FirstRow, LastRow, FirstColumn, LastColumn));
        }

        /// <summary>Fits whole columns to their widest text, whole rows to their tallest.</summary>
        public void AutoFit()
        {
            if (IsEntireColumn)
            {
                for (int c = FirstColumn; c <= Math.Min(LastColumn, UsedLastColumn()); c++)
                    Sheet.AutoSizeColumn(c, true);
            }
            else if (IsEntireRow)
            {
                for (int r = FirstRow; r <= Math.Min(LastRow, Sheet.LastRowNum); r++)
                    if (Sheet.GetRow(r) != null)
                        Sheet.AutoSizeRow(r, true);
            }
            else
                throw new InvalidOperationException("AutoFit needs whole rows or columns.");
        }

        /// <summary>
        /// Deletes whole rows or columns, or with <see cref="XlDeleteShiftDirection.xlShiftToLeft"/>
        /// the block, moving the cells to its right leftwards. Cells, merged areas, names, page
        /// breaks and drawings below (or to the right) move with them.
        /// </summary>
        public object Delete(object Shift = null)
        {
            if (IsEntireRow)
                DeleteRows();
            else if (IsEntireColumn || (Shift is XlDeleteShiftDirection direction && direction == XlDeleteShiftDirection.xlShiftToLeft))
                ShiftLeft();
            else
                throw new NotSupportedException("Only whole rows, whole columns or a shift to the left can be deleted.");
            return true;
        }

        /// <summary>
        /// Inserts as many whole rows as the block has above its first row; they take the height
        /// and cell formats of the row above, as Excel does.
        /// </summary>
        public object Insert(object Shift = null, object CopyOrigin = null)
        {
            if (!IsEntireRow)
                throw new NotSupportedException("Only whole rows can be inserted.");
            int count = LastRow - FirstRow + 1;
            List<CellRangeAddress> merged = TakeMergedRegions();
            if (Sheet.PhysicalNumberOfRows > 0 && FirstRow <= Sheet.LastRowNum)
                Sheet.ShiftRows(FirstRow, Sheet.LastRowNum, count, true, false);
            MoveDrawings(FirstRow, int.MaxValue, count, FirstRow);
            IRow above = FirstRow > 0 ? Sheet.GetRow(FirstRow - 1) : null;
            for (int r = FirstRow; r < FirstRow + count; r++)
            {
                IRow row = Sheet.GetRow(r) ?? Sheet.CreateRow(r);
                if (above == null)
                    continue;
                row.Height = above.Height;
                foreach (ICell cell in above.Cells)
                    (row.GetCell(cell.ColumnIndex) ?? row.CreateCell(cell.ColumnIndex)).CellStyle = cell.CellStyle;
            }
            foreach (CellRangeAddress region in merged)
            {
                if (region.FirstRow >= FirstRow)
                    AddMerged(region.FirstRow + count, region.LastRow + count, region.FirstColumn, region.LastColumn);
                else
                    AddMerged(region.FirstRow, region.LastRow >= FirstRow ? region.LastRow + count : region.LastRow, region.FirstColumn, region.LastColumn);
            }
            return true;
        }

        /// <summary>
        /// Copies the block's values, formats and merged areas (for whole rows also their heights)
        /// to the block of the same size whose top left cell is the first cell of <paramref name="Destination"/>.
        /// </summary>
        public object Copy(object Destination)
        {
            Range target = (Range)Destination;
            if (target.Worksheet != Worksheet)
                throw new NotSupportedException("Copies stay on one sheet.");
            int lastRow = Math.Min(LastRow, Sheet.LastRowNum);
            int lastColumn = IsEntireRow ? UsedLastColumn() : LastColumn;
            int rowOffset = target.FirstRow - FirstRow;
            int columnOffset = IsEntireRow ? 0 : target.FirstColumn - FirstColumn;
            List<ICell> sources = new List<ICell>();
            List<short> heights = new List<short>();
            for (int r = FirstRow; r <= lastRow; r++)
            {
                IRow row = Sheet.GetRow(r);
                heights.Add(row?.Height ?? Sheet.DefaultRowHeight);
                for (int c = FirstColumn; c <= lastColumn; c++)
                    sources.Add(row?.GetCell(c));
            }
            // Snapshot first: the target block may overlap this one.
            List<KeyValuePair<ICellStyle, object>> copies = sources.ConvertAll(cell =>
                new KeyValuePair<ICellStyle, object>(cell?.CellStyle, cell == null ? null : cell.CellType == CellType.Formula ? (object)new Formula(cell.CellFormula) : ValueOf(cell)));
            int width = lastColumn - FirstColumn + 1;
            for (int i = 0; i < copies.Count; i++)
            {
                int r = FirstRow + i / width + rowOffset;
                int c = FirstColumn + i % width + columnOffset;
                if (r > LastRowIndex || c > LastColumnIndex)
                    continue;
                IRow row = Sheet.GetRow(r) ?? Sheet.CreateRow(r);
                if (IsEntireRow && i % width == 0)
                    row.Height = heights[i / width];
                ICell cell = row.GetCell(c);
                if (copies[i].Key == null)
                {
                    if (cell != null)
                        row.RemoveCell(cell);
                    continue;
                }
                cell = cell ?? row.CreateCell(c);
                cell.CellStyle = copies[i].Key;
                Write(cell, copies[i].Value);
            }
            foreach (CellRangeAddress region in Sheet.MergedRegions)
                if (region.FirstRow >= FirstRow && region.LastRow <= lastRow && region.FirstColumn >= FirstColumn && region.LastColumn <= lastColumn)
                    new Range(Worksheet, region.FirstRow + rowOffset, region.FirstColumn + columnOffset,
                        region.LastRow + rowOffset, region.LastColumn + columnOffset).Merge();
            return true;
        }

        /// <summary>Replaces <paramref name="What"/> in the text cells of the block.</summary>
        public bool Replace(object What, object Replacement, object LookAt = null, object SearchOrder = null,
            object MatchCase = null, object MatchByte = null)
        {
            string what = Convert.ToString(What);
            string replacement = Convert.ToString(Replacement);
            bool whole = LookAt is XlLookAt lookAt && lookAt == XlLookAt.xlWhole;
            RegexOptions options = MatchCase is bool matchCase && matchCase ? RegexOptions.None : RegexOptions.IgnoreCase;
            string pattern = whole ? "^" + Regex.Escape(what) + "$" : Regex.Escape(what);
            foreach (ICell cell in EachCell(false))
            {
                if (cell.CellType != CellType.String || !Regex.IsMatch(cell.StringCellValue, pattern, options))
                    continue;
                cell.SetCellValue(Regex.Replace(cell.StringCellValue, pattern, replacement.Replace("$", "$$"), options));
            }
            return true;
        }

        #region Cells

        private Range At(object rowIndex, object columnIndex)
        {
            if (columnIndex == null || columnIndex == Type.Missing)
            {
                if (columnsView)
                {
                    int column = rowIndex is string letters ? CellReference.ConvertColStringToIndex(letters) : FirstColumn + Convert.ToInt32(rowIndex) - 1;
                    return new Range(Worksheet, FirstRow, column, LastRow, column, true);
                }
                int n = Convert.ToInt32(rowIndex) - 1;
                int width = LastColumn - FirstColumn + 1;
                return Cell(FirstRow + n / width, FirstColumn + n % width);
            }
            int c = columnIndex is string col ? CellReference.ConvertColStringToIndex(col) + 1 : Convert.ToInt32(columnIndex);
            return Cell(FirstRow + Convert.ToInt32(rowIndex) - 1, FirstColumn + c - 1);
        }

        private Range Cell(int row, int column)
        {
            if (row < 0 || row > LastRowIndex || column < 0 || column > LastColumnIndex)
                throw new ArgumentOutOfRangeException(nameof(row), "The cell lies outside the sheet.");
            return new Range(Worksheet, row, column, row, column);
        }

        private ICell CellAt(int row, int column)
        {
            IRow r = Sheet.GetRow(row) ?? Sheet.CreateRow(row);
            return r.GetCell(column) ?? r.CreateCell(column);
        }

        private ICell FirstCell() => Sheet.GetRow(FirstRow)?.GetCell(FirstColumn);

        /// <summary>
        /// The cells of the block, made where missing when <paramref name="create"/>. For whole rows
        /// or columns only the cells that exist are visited.
        /// </summary>
        private IEnumerable<ICell> EachCell(bool create)
        {
            bool span = IsEntireRow || IsEntireColumn;
            create = create && !span;
            int lastRow = Math.Min(LastRow, span ? Sheet.LastRowNum : LastRow);
            for (int r = FirstRow; r <= lastRow; r++)
            {
                IRow row = Sheet.GetRow(r);
                if (row == null && !create)
                    continue;
                row = row ?? Sheet.CreateRow(r);
                int lastColumn = Math.Min(LastColumn, span ? row.LastCellNum - 1 : LastColumn);
                for (int c = FirstColumn; c <= lastColumn; c++)
                {
                    ICell cell = row.GetCell(c);
                    if (cell == null && create)
                        cell = row.CreateCell(c);
                    if (cell != null)
                        yield return cell;
                }
            }
        }

        private int UsedLastColumn()
        {
            int last = -1;
            for (int r = Sheet.FirstRowNum; r <= Sheet.LastRowNum; r++)
                last = Math.Max(last, (Sheet.GetRow(r)?.LastCellNum ?? 0) - 1);
            return last;
        }

        /// <summary>This block as an absolute reference with its sheet, e.g. <c>'Process Data'!$A$5:$I$5</c>.</summary>
        private string Reference()
        {
            return new AreaReference(new CellReference(Sheet.SheetName, FirstRow, FirstColumn, true, true),
                new CellReference(Sheet.SheetName, LastRow, LastColumn, true, true), SpreadsheetVersion.EXCEL97).FormatAsString();
        }

        private static object ValueOf(ICell cell)
        {
            if (cell == null)
                return null;
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric: return cell.NumericCellValue;
                case CellType.String: return cell.StringCellValue;
                case CellType.Boolean: return cell.BooleanCellValue;
                case CellType.Error: return (int)cell.ErrorCellValue;
                default: return null;
            }
        }

        /// <summary>
        /// Stores a value as Excel does when it is assigned: text that reads as a number (in the
        /// current culture) becomes that number unless the cell is formatted as text ("@"), a
        /// leading apostrophe keeps text as it is, a range stands for its value.
        /// </summary>
        internal static void Write(ICell cell, object value)
        {
            if (value is Range range)
                value = range.Value2;
            switch (value)
            {
                case null:
                case DBNull _:
                    cell.SetBlank();
                    break;
                case Formula formula:
                    cell.SetCellFormula(formula.Text);
                    break;
                case string text:
                    if (text.Length == 0)
                        cell.SetBlank();
                    else if (text[0] == '\'')
                        cell.SetCellValue(text.Substring(1));
                    else if (cell.CellStyle.GetDataFormatString() != "@"
                        && double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out double number)
                        && !double.IsNaN(number) && !double.IsInfinity(number))
                        cell.SetCellValue(number);
                    else
                        cell.SetCellValue(text);
                    break;
                case bool flag:
                    cell.SetCellValue(flag);
                    break;
                case DateTime date:
                    cell.SetCellValue(date);
                    break;
                case char _:
                    cell.SetCellValue(value.ToString());
                    break;
                case IConvertible convertible when convertible.GetTypeCode() >= TypeCode.SByte && convertible.GetTypeCode() <= TypeCode.Decimal:
                    double d = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    if (double.IsNaN(d) || double.IsInfinity(d))
                        cell.SetCellErrorValue(FormulaError.NUM.Code);
                    else
                        cell.SetCellValue(d);
                    break;
                default:
                    cell.SetCellValue(Convert.ToString(value, CultureInfo.CurrentCulture));
                    break;
            }
        }

        /// <summary>A formula carried by a copy.</summary>
        private sealed class Formula
        {
            internal Formula(string text) { Text = text; }
            internal string Text { get; }
        }

        #endregion

        #region Formats

        /// <summary>
        /// Gives every cell of the block a style that is its present one changed by
        /// <paramref name="apply"/>. Styles are shared: one derived style per source style and change.
        /// </summary>
        internal void Restyle(string change, Action<ICellStyle> apply)
        {
            Dictionary<string, ICellStyle> derived = Worksheet.Parent.DerivedStyles;
            foreach (ICell cell in EachCell(true))
            {
                string key = cell.CellStyle.Index + "|" + change;
                if (!derived.TryGetValue(key, out ICellStyle style))
                {
                    style = Book.CreateCellStyle();
                    style.CloneStyleFrom(cell.CellStyle);
                    apply(style);
                    derived[key] = style;
                    derived[style.Index + "|" + change] = style;
                }
                cell.CellStyle = style;
            }
        }

        /// <summary>As <see cref="Restyle"/>, for a change of the cells' font.</summary>
        internal void RestyleFont(string change, Action<IFont> apply)
        {
            Dictionary<string, IFont> derived = Worksheet.Parent.DerivedFonts;
            Restyle("font:" + change, style =>
            {
                IFont source = style.GetFont(Book);
                string key = source.Index + "|" + change;
                if (!derived.TryGetValue(key, out IFont font))
                {
                    font = Book.CreateFont();
                    font.FontName = source.FontName;
                    font.FontHeight = source.FontHeight;
                    font.IsBold = source.IsBold;
                    font.IsItalic = source.IsItalic;
                    font.IsStrikeout = source.IsStrikeout;
                    font.Color = source.Color;
                    font.TypeOffset = source.TypeOffset;
                    font.Underline = source.Underline;
                    font.Charset = source.Charset;
                    apply(font);
                    derived[key] = font;
                }
                style.SetFont(font);
            });
        }

        /// <summary>The palette index nearest to a <see cref="System.Drawing.Color"/> or an OLE colour number.</summary>
        internal short ColorIndex(object color)
        {
            Color c = color is Color drawing ? drawing : ColorTranslator.FromOle(Convert.ToInt32(color));
            HSSFPalette palette = Book.GetCustomPalette();
            return (palette.FindColor(c.R, c.G, c.B) ?? palette.FindSimilarColor(c.R, c.G, c.B)).Indexed;
        }

        private static HorizontalAlignment? HAlign(object value)
        {
            switch (Convert.ToInt32(value))
            {
                case (int)XlHAlign.xlHAlignLeft: return NPOI.SS.UserModel.HorizontalAlignment.Left;
                case (int)XlHAlign.xlHAlignCenter: return NPOI.SS.UserModel.HorizontalAlignment.Center;
                case (int)XlHAlign.xlHAlignRight: return NPOI.SS.UserModel.HorizontalAlignment.Right;
                default: return null;
            }
        }

        private static VerticalAlignment VAlign(object value)
        {
            switch (Convert.ToInt32(value))
            {
                case (int)XlVAlign.xlVAlignTop: return NPOI.SS.UserModel.VerticalAlignment.Top;
                case (int)XlVAlign.xlVAlignCenter: return NPOI.SS.UserModel.VerticalAlignment.Center;
                case (int)XlVAlign.xlVAlignBottom: return NPOI.SS.UserModel.VerticalAlignment.Bottom;
                default: throw new ArgumentOutOfRangeException(nameof(value), value, "Not an XlVAlign value.");
            }
        }

        #endregion

        #region Inserts and deletes

        private void DeleteRows()
        {
            int count = LastRow - FirstRow + 1;
            int last = Sheet.LastRowNum;
            List<CellRangeAddress> merged = TakeMergedRegions();
            if (LastRow < last)
                Sheet.ShiftRows(LastRow + 1, last, -count, true, false);
            for (int r = Math.Max(FirstRow, last - count + 1); r <= last; r++)
                if (Sheet.GetRow(r) is IRow row)
                    Sheet.RemoveRow(row);
            MoveDrawings(FirstRow, LastRow, -count, FirstRow);
            foreach (CellRangeAddress region in merged)
            {
                if (region.LastRow < FirstRow)
                    AddMerged(region.FirstRow, region.LastRow, region.FirstColumn, region.LastColumn);
                else if (region.FirstRow > LastRow)
                    AddMerged(region.FirstRow - count, region.LastRow - count, region.FirstColumn, region.LastColumn);
                else
                    AddMerged(Math.Min(region.FirstRow, FirstRow), Math.Max(region.LastRow - count, FirstRow - 1), region.FirstColumn, region.LastColumn);
            }
        }

        /// <summary>Deletes the block's columns within its rows; what lies to the right moves left.</summary>
        private void ShiftLeft()
        {
            int count = LastColumn - FirstColumn + 1;
            int lastRow = Math.Min(LastRow, Sheet.LastRowNum);
            for (int r = FirstRow; r <= lastRow; r++)
            {
                IRow row = Sheet.GetRow(r);
                if (row == null)
                    continue;
                int lastCell = row.LastCellNum - 1;
                for (int c = FirstColumn; c <= lastCell; c++)
                {
                    ICell source = c + count <= lastCell ? row.GetCell(c + count) : null;
                    ICell target = row.GetCell(c);
                    if (source == null)
                    {
                        if (target != null)
                            row.RemoveCell(target);
                        continue;
                    }
                    target = target ?? row.CreateCell(c);
                    target.CellStyle = source.CellStyle;
                    Write(target, source.CellType == CellType.Formula ? new Formula(source.CellFormula) : ValueOf(source));
                }
            }
            if (IsEntireColumn)
                for (int c = FirstColumn; c + count <= LastColumnIndex; c++)
                    Sheet.SetColumnWidth(c, Sheet.GetColumnWidth(c + count));

            List<CellRangeAddress> merged = TakeMergedRegions();
            foreach (CellRangeAddress region in merged)
            {
                if (region.FirstRow < FirstRow || region.LastRow > LastRow || region.LastColumn < FirstColumn)
                    AddMerged(region.FirstRow, region.LastRow, region.FirstColumn, region.LastColumn);
                else if (region.FirstColumn > LastColumn)
                    AddMerged(region.FirstRow, region.LastRow, region.FirstColumn - count, region.LastColumn - count);
                else
                    AddMerged(region.FirstRow, region.LastRow, Math.Min(region.FirstColumn, FirstColumn), Math.Max(region.LastColumn - count, FirstColumn - 1));
            }

            // Names on these rows to the right of the block move left with their cells; names
            // inside it are lost (#REF!), as in Excel.
            for (int i = 0; i < Book.NumberOfNames; i++)
            {
                IName name = Book.GetNameAt(i);
                if (name.IsDeleted || name.IsFunctionName || name.RefersToFormula == null || name.RefersToFormula.Contains("#REF!"))
                    continue;
                AreaReference area;
                try { area = new AreaReference(name.RefersToFormula, SpreadsheetVersion.EXCEL97); }
                catch (Exception) { continue; }
                CellReference a = area.FirstCell, b = area.LastCell;
                if (!string.Equals(a.SheetName, Sheet.SheetName, StringComparison.OrdinalIgnoreCase)
                    || a.Row < FirstRow || b.Row > LastRow || b.Col < FirstColumn)
                    continue;
                if (a.Col >= FirstColumn && b.Col <= LastColumn)
                    name.RefersToFormula = "'" + Sheet.SheetName.Replace("'", "''") + "'!#REF!";
                else if (a.Col > LastColumn)
                    name.RefersToFormula = new Range(Worksheet, a.Row, a.Col - count, b.Row, b.Col - count).Reference();
            }
        }

        private List<CellRangeAddress> TakeMergedRegions()
        {
            List<CellRangeAddress> regions = new List<CellRangeAddress>(Sheet.MergedRegions);
            for (int i = Sheet.NumMergedRegions - 1; i >= 0; i--)
                Sheet.RemoveMergedRegion(i);
            return regions;
        }

        private void AddMerged(int firstRow, int lastRow, int firstColumn, int lastColumn)
        {
            if (lastRow >= firstRow && lastColumn >= firstColumn && (lastRow > firstRow || lastColumn > firstColumn))
                Sheet.AddMergedRegion(new CellRangeAddress(firstRow, lastRow, firstColumn, lastColumn));
        }

        private List<int> MergedIndexes()
        {
            List<int> indexes = new List<int>();
            for (int i = 0; i < Sheet.NumMergedRegions; i++)
                if (Sheet.GetMergedRegion(i).Intersects(new CellRangeAddress(FirstRow, LastRow, FirstColumn, LastColumn)))
                    indexes.Add(i);
            return indexes;
        }

        /// <summary>
        /// Moves the drawings anchored at rows <paramref name="from"/> and below by
        /// <paramref name="delta"/> rows; those anchored inside the deleted rows up to
        /// <paramref name="to"/> go to row <paramref name="floor"/>.
        /// </summary>
        private void MoveDrawings(int from, int to, int delta, int floor)
        {
            if (!(Sheet.DrawingPatriarch is HSSFPatriarch patriarch))
                return;
            foreach (HSSFShape shape in patriarch.Children)
            {
                if (!(shape.Anchor is HSSFClientAnchor anchor) || anchor.Row1 < from)
                    continue;
                int shift = delta < 0 && anchor.Row1 <= to ? floor - anchor.Row1 : delta;
                int row1 = anchor.Row1 + shift, row2 = Math.Max(row1, anchor.Row2 + shift);
                anchor.SetAnchor((short)anchor.Col1, row1, anchor.Dx1, anchor.Dy1, (short)anchor.Col2, row2, anchor.Dx2, anchor.Dy2);
            }
        }

        #endregion
    }

    /// <summary>The font of a range's cells.</summary>
    public class Font
    {
        private readonly Range range;

        internal Font(Range range)
        {
            this.range = range;
        }

        public object Bold
        {
            set
            {
                bool bold = Convert.ToBoolean(value);
                range.RestyleFont("bold=" + bold, font => font.IsBold = bold);
            }
        }

        /// <summary>A <see cref="System.Drawing.Color"/> or an OLE colour number; the nearest palette colour is used.</summary>
        public object Color
        {
            set
            {
                short index = range.ColorIndex(value);
                range.RestyleFont("color=" + index, font => font.Color = index);
            }
        }
    }

    /// <summary>The fill of a range's cells.</summary>
    public class Interior
    {
        private readonly Range range;

        internal Interior(Range range)
        {
            this.range = range;
        }

        /// <summary>A <see cref="System.Drawing.Color"/> or an OLE colour number; the nearest palette colour is used.</summary>
        public object Color
        {
            set
            {
                short index = range.ColorIndex(value);
                range.Restyle("fill=" + index, style =>
                {
                    style.FillForegroundColor = index;
                    style.FillPattern = FillPattern.SolidForeground;
                });
            }
        }
    }

    /// <summary>The borders of a range's cells.</summary>
    public class Borders
    {
        private const int xlContinuous = 1;
        private const int xlLineStyleNone = -4142;

        private readonly Range range;

        internal Borders(Range range)
        {
            this.range = range;
        }

        /// <summary>The line style of all edges of every cell: 1 (continuous, thin) or -4142 (none).</summary>
        public object Value
        {
            set
            {
                int lineStyle = Convert.ToInt32(value);
                if (lineStyle != xlContinuous && lineStyle != xlLineStyleNone)
                    throw new ArgumentOutOfRangeException(nameof(value), value, "Only continuous lines or none.");
                BorderStyle border = lineStyle == xlContinuous ? BorderStyle.Thin : BorderStyle.None;
                range.Restyle("border=" + border, style =>
                {
                    style.BorderTop = border;
                    style.BorderBottom = border;
                    style.BorderLeft = border;
                    style.BorderRight = border;
                });
            }
        }
    }

    /// <summary>
    /// A range's style. Excel would change the named style, and so every cell using it; here the
    /// change goes to the range's own cells.
    /// </summary>
    public class Style
    {
        private readonly Range range;

        internal Style(Range range)
        {
            this.range = range;
        }

        public object VerticalAlignment
        {
            set { range.VerticalAlignment = value; }
        }
    }
}
