// Stand-in for outside code that no package registry serves: the Office Excel object model
// (Microsoft.Office.Interop.Excel), reduced to the members the program calls. No Excel program is
// started: the workbook file is read and written by NPOI (.xls, BIFF8), and the application's
// switches (Visible, Interactive, ...) only hold their values.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The application object: holds the open workbooks and the display switches.
    /// </summary>
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get; }

        /// <summary>The workbook opened or added last, or null when none is open.</summary>
        public Workbook ActiveWorkbook { get; internal set; }

        public bool Visible { get; set; }

        public bool Interactive { get; set; } = true;

        public bool DisplayAlerts { get; set; } = true;

        public bool UserControl { get; set; }

        /// <summary>Closes every workbook without saving.</summary>
        public void Quit()
        {
            Workbooks.Items.Clear();
            ActiveWorkbook = null;
        }
    }

    /// <summary>
    /// The open workbooks of an application.
    /// </summary>
    public class Workbooks
    {
        private readonly Application app;

        internal readonly List<Workbook> Items = new List<Workbook>();

        internal Workbooks(Application app)
        {
            this.app = app;
        }

        /// <summary>
        /// Reads the .xls file at <paramref name="Filename"/>; Save writes it back there. Only
        /// ReadOnly has an effect (Save then refuses); the other arguments steer Excel's own dialogs
        /// and text import, which do not happen here.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
            object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null,
            object Origin = null, object Delimiter = null, object Editable = null, object Notify = null,
            object Converter = null, object AddToMru = null)
        {
            HSSFWorkbook book;
            using (FileStream stream = File.OpenRead(Filename))
                book = new HSSFWorkbook(stream);
            return Register(new Workbook(book, Path.GetFullPath(Filename), ReadOnly is bool readOnly && readOnly));
        }

        /// <summary>
        /// Adds a new workbook with one empty sheet, "Sheet1". It has no file until one is given,
        /// so Save refuses it.
        /// </summary>
        public Workbook Add(object Template = null)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            book.CreateSheet("Sheet1");
            return Register(new Workbook(book, null, false));
        }

        private Workbook Register(Workbook workbook)
        {
            Items.Add(workbook);
            app.ActiveWorkbook = workbook;
            return workbook;
        }
    }

    /// <summary>
    /// The workbook interface Excel's Workbook implements; the program names it in a signature.
    /// </summary>
    public interface _Workbook
    {
        void Save();
    }

    /// <summary>
    /// A workbook held in memory as an NPOI <see cref="HSSFWorkbook"/>.
    /// </summary>
    public class Workbook : _Workbook
    {
        private readonly Dictionary<ISheet, Worksheet> sheets = new Dictionary<ISheet, Worksheet>();
        private readonly bool readOnly;

        /// <summary>Cell styles derived by a formatting call, keyed by the source style and the change.</summary>
        internal readonly Dictionary<string, ICellStyle> DerivedStyles = new Dictionary<string, ICellStyle>();

        /// <summary>Fonts derived by a formatting call, keyed by the source font and the change.</summary>
        internal readonly Dictionary<string, IFont> DerivedFonts = new Dictionary<string, IFont>();

        internal Workbook(HSSFWorkbook book, string fullName, bool readOnly)
        {
            Book = book;
            FullName = fullName;
            this.readOnly = readOnly;
            Sheets = new Sheets(this);
        }

        internal HSSFWorkbook Book { get; }

        /// <summary>The file the workbook was opened from; null for an added workbook.</summary>
        private string FullName { get; set; }

        public Sheets Sheets { get; }

        /// <summary>The same collection as <see cref="Sheets"/>: a workbook here holds worksheets only.</summary>
        public Sheets Worksheets => Sheets;

        public object ActiveSheet => Sheet(Book.GetSheetAt(Book.ActiveSheetIndex));

        /// <summary>Writes the workbook to the file it was opened from.</summary>
        public void Save()
        {
            if (FullName == null)
                throw new InvalidOperationException("The workbook has no file to save to.");
            if (readOnly)
                throw new InvalidOperationException("The workbook was opened read-only: " + FullName);
            using (FileStream stream = new FileStream(FullName, FileMode.Create, FileAccess.Write))
                Book.Write(stream);
        }

        /// <summary>Writes the workbook to <paramref name="Filename"/>, which Save then writes to.</summary>
        public void SaveAs(string Filename)
        {
            FullName = Path.GetFullPath(Filename);
            using (FileStream stream = new FileStream(FullName, FileMode.Create, FileAccess.Write))
                Book.Write(stream);
        }

        internal Worksheet Sheet(ISheet sheet)
        {
            if (!sheets.TryGetValue(sheet, out Worksheet worksheet))
            {
                worksheet = new Worksheet(this, sheet);
                sheets.Add(sheet, worksheet);
            }
            return worksheet;
        }
    }

    /// <summary>
    /// The worksheets of a workbook, by name (any case) or by 1-based position.
    /// </summary>
    public class Sheets
    {
        private readonly Workbook workbook;

        internal Sheets(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count => workbook.Book.NumberOfSheets;

        /// <summary>The sheet with that name or 1-based position, or null when there is none.</summary>
        public Worksheet this[object Index]
        {
            get
            {
                int index = Index is string name ? workbook.Book.GetSheetIndex(name) : Convert.ToInt32(Index) - 1;
                if (index < 0 || index >= Count)
                    return null;
                return workbook.Sheet(workbook.Book.GetSheetAt(index));
            }
        }
    }
}
