// Writes the four Excel report templates the program copies (ExcelReport.StartPoint): Report.xls,
// Report - CMS.xls, Report_Chinese.xls and Report_Chinese - CMS.xls. Each holds the sheets, the
// defined names, the shapes and the fixed labels ExcelReport addresses; the report code writes the
// values and the unit labels. Rows and columns below are 1-based, as the report code counts them.
using System;
using System.IO;
using NPOI.DDF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace ReportTemplates
{
    /// <summary>
    /// Every section method works through the shared static fields. Build resets them for each
    /// workbook, and Sheet makes a newly created sheet the current one, so each later Label, Title
    /// and Name call acts on the sheet created last.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Nine cation captions, written one per row by IonTable. Because they take nine rows,
        /// later captions land at fixed offsets: "Total Cations" at row + 9 in StreamsInfo, and the
        /// anions at offset 30 right after the cations at 21 in ElementRows.
        /// </summary>
        private static readonly string[] Cations = { "Ca", "Mg", "Na", "K", "NH4", "Ba", "Sr", "Fe", "Mn" };
        /// <summary>
        /// Twelve anion captions; in StreamsInfo they fill row + 10 to row + 21, which puts TDS at
        /// row + 22.
        /// </summary>
        private static readonly string[] Anions = { "SO4", "Cl", "F", "NO3", "Br", "PO4", "B", "SiO2", "H2S", "HCO3", "CO2", "CO3" };

        /// <summary>
        /// The workbook being built, replaced at each Build call.
        /// </summary>
        private static HSSFWorkbook book;
        /// <summary>
        /// The sheet that Label, Title and Name write to or refer to; Sheet sets it.
        /// </summary>
        private static ISheet sheet;
        /// <summary>
        /// Picks which text T returns; Build sets it before any caption is written.
        /// </summary>
        private static bool chinese;
        /// <summary>
        /// A cell style belongs to one workbook, so Build creates this bold title style again for
        /// each new book.
        /// </summary>
        private static ICellStyle bold;

        /// <summary>
        /// The optional first argument is the output folder, with the working folder as the
        /// default. CreateDirectory does nothing if the folder already exists. Any exception from
        /// writing passes out of Main instead of giving a nonzero code.
        /// </summary>
        private static int Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : ".";
            Directory.CreateDirectory(folder);
            // The outer loop sets the language and the inner one the CMS suffix. Build takes only
            // zh, so both files of a language get the same content and differ only in name, e.g.
            // zh and cms both true give "Report_Chinese - CMS.xls".
            foreach (bool zh in new[] { false, true })
                foreach (bool cms in new[] { false, true })
                {
                    string name = (zh ? "Report_Chinese" : "Report") + (cms ? " - CMS" : "") + ".xls";
                    // FileMode.Create overwrites a template already in the folder.
                    using (FileStream stream = new FileStream(Path.Combine(folder, name), FileMode.Create))
                        Build(zh).Write(stream);
                    Console.WriteLine(name);
                }
            return 0;
        }

        /// <summary>The templates of both flow-unit kinds are alike: the report writes every unit.</summary>
        private static HSSFWorkbook Build(bool zh)
        {
            // T reads this flag at each call, so it must be set before the first section writes a
            // caption.
            chinese = zh;
            book = new HSSFWorkbook();
            bold = book.CreateCellStyle();
            IFont font = book.CreateFont();
            font.IsBold = true;
            bold.SetFont(font);

            // The call order fixes the sheet order: Input Data Summary is index 0, which is the
            // sheet SetActiveSheet(0) opens on.
            InputSummary();
            ResultsSummary();
            ProcessData();
            StreamsInfo();
            ElementDetail();
            Edi();
            // The three device sheets share one layout and differ only in sheet name and in the
            // two defined names.
            Device(T("Work Exchanger", "功交换器"), "WeXInput", "WeXOutput");
            Device(T("Turbo", "涡轮"), "TurboInput", "TUrboOuput");
            Device(T("Pelton Wheel", "Pelton轮"), "PeltonInput", "PeltonOutput");
            CapexOpex();
            book.SetActiveSheet(0);
            return book;
        }

        /// <summary>
        /// Returns the caption for the current language; for strings like "Pass 1" the code passes
        /// a literal instead and writes the same text in both languages.
        /// </summary>
        private static string T(string english, string chineseText) => chinese ? chineseText : english;

        /// <summary>
        /// Creates the sheet and makes it current. Column A is set to 24 characters, since NPOI
        /// counts widths in 1/256 of a character. The title goes in A1.
        /// </summary>
        private static void Sheet(string name, string title)
        {
            sheet = book.CreateSheet(name);
            sheet.SetColumnWidth(0, 24 * 256);
            Title(1, title);
        }

        /// <summary>
        /// Turns 1-based row and column numbers into NPOI's 0-based indexes, e.g. Label(13, 7, ...)
        /// writes row index 12, cell index 6, which is G13. An existing row is reused, so several
        /// labels on one row don't wipe each other out.
        /// </summary>
        private static void Label(int row, int col, string text)
        {
            IRow r = sheet.GetRow(row - 1) ?? sheet.CreateRow(row - 1);
            r.CreateCell(col - 1).SetCellValue(text);
        }

        /// <summary>
        /// Relies on Label having just created the row and cell before it makes cell A of that row
        /// bold.
        /// </summary>
        private static void Title(int row, string text)
        {
            Label(row, 1, text);
            sheet.GetRow(row - 1).GetCell(0).CellStyle = bold;
        }

        /// <summary>A name of this sheet for the block from (row1, col1) to (row2, col2).</summary>
        private static void Name(string name, int row1, int col1, int row2 = 0, int col2 = 0)
        {
            // The name is scoped to the current sheet through SheetIndex and refers to absolute
            // cells. Left out, row2 and col2 default to the first corner, so Name("FlowSpec", 43,
            // 1) refers to the single cell $A$43, while Name("ipsumArrHeader", 52, 1, 53, 10)
            // refers to $A$52:$J$53.
            IName n = book.CreateName();
            n.NameName = name;
            n.SheetIndex = book.GetSheetIndex(sheet);
            CellReference a = new CellReference(sheet.SheetName, row1 - 1, col1 - 1, true, true);
            CellReference b = new CellReference(sheet.SheetName, (row2 > 0 ? row2 : row1) - 1, (col2 > 0 ? col2 : col1) - 1, true, true);
            n.RefersToFormula = new AreaReference(a, b, NPOI.SS.SpreadsheetVersion.EXCEL97).FormatAsString();
        }

        /// <summary>
        /// Title in row 4 and six captions in rows 5 to 10. InputSummary and Edi both call this, so
        /// the project block sits on the same rows in both sheets.
        /// </summary>
        private static void ProjectInformation()
        {
            Title(4, T("Project Information", "项目信息"));
            string[] labels = chinese ? new[] { "项目名称", "工程师", "地点", "电子邮件", "电话", "备注" }
                : new[] { "Project Name", "Engineer", "Location", "E-Mail", "Phone", "Notes" };
            for (int i = 0; i < labels.Length; i++)
                Label(5 + i, 1, labels[i]);
        }

        /// <summary>
        /// Only the title cell is named. The pH and SDI captions go two rows below it, in columns A
        /// and F.
        /// </summary>
        private static void FeedBlock(int row, string name)
        {
            Title(row, T("Feed Information", "进水信息"));
            Name(name, row, 1);
            Label(row + 2, 1, "pH");
            Label(row + 2, 6, "SDI");
        }

        private static void InputSummary()
        {
            Sheet(T("Input Data Summary", "输入信息"), T("Input Data Summary", "输入信息"));
            ProjectInformation();
            Title(12, T("Flowsheet Configuration", "流程配置"));
            string[] left = chinese
                ? new[] { "流程", "进水脱气", "级间脱气", "产水前脱气", "产水脱气", "进水勾兑", "一级回流", "二级回流", "三级回流", "四级回流", "能量回收" }
                : new[] { "Flowsheet", "Feed Stripper", "Interpass Stripper", "Preproduct Stripper", "Product Stripper", "Feed Bypass",
                    "RO1 Recycle", "RO2 Recycle", "RO3 Recycle", "RO4 Recycle", "Energy Recovery" };
            string[] right = chinese
                ? new[] { "进水加药前", "进水加药后", "级间加药", "产水前加药", "产水加药 1", "产水加药 2", "级间泵", "产水前泵", "五级回流", "", "浓水回流" }
                : new[] { "Feed Predose", "Feed Afterdose", "Interpass Dose", "Preproduct Dose", "Product Dose 1", "Product Dose 2",
                    "Interpass Pump", "Preproduct Pump", "RO5 Recycle", "", "Recycle" };
            // The loop runs over left.Length and indexes right, so the two arrays must stay the
            // same length. The empty entry in right keeps the rows lined up; the pairs fill rows
            // 13 to 23 in columns A and G.
            for (int i = 0; i < left.Length; i++)
            {
                Label(13 + i, 1, left[i]);
                Label(13 + i, 7, right[i]);
            }
            // Row 23 is the energy-recovery row, two rows above the feed block.
            FeedBlock(25, "FeedInfo");

            Title(43, T("Flow Specifications", "流量规格"));
            Name("FlowSpec", 43, 1);
            Label(45, 1, T("Recovery %", "回收率 %"));
            Label(46, 1, T("Feed Bypass", "进水勾兑"));
            Label(47, 1, T("Recycle", "回流"));
            Label(48, 1, T("Recycle 2 / 3", "回流 2 / 3"));
            Label(49, 1, T("Recycle 4 / 5", "回流 4 / 5"));

            Title(51, T("First Pass Array Data", "第一级膜堆数据"));
            Name("ROData", 51, 1);
            string[] head = chinese
                ? new[] { "段", "压力容器数", "每容器元件数", "膜元件", "元件年龄", "", "段间压降", "背压", "" }
                : new[] { "Stage", "Vessels", "Elements/Vessel", "Element", "Element Age", "", "Interstage DP", "Back Pressure", "" };
            for (int i = 0; i < head.Length; i++)
                Label(52, i + 1, head[i]);
            // The header name covers two rows and ten columns (A52:J53), although row 52 has only
            // nine captions.
            Name("ipsumArrHeader", 52, 1, 53, 10);
            // Names the first data cell, A54, just below the two header rows.
            Name("arrData", 54, 1);

            Title(57, T("Dosing Specifications", "加药规格"));
            Name("DoseSpec", 57, 1);
            Title(59, T("Stripping Specifications", "脱气规格"));
            Name("StripSpec", 59, 1);
        }

        /// <summary>
        /// Writes the captions down one column, starting at (row, col).
        /// </summary>
        private static void IonTable(int row, int col, string[] ions)
        {
            for (int i = 0; i < ions.Length; i++)
                Label(row + i, col, ions[i]);
        }

        /// <summary>
        /// Places the title at row, two captions at row + 1, the column heads at row + 3 and the
        /// sub-heads at row + 4 in columns E to I. For example, ArraySection(20) puts the column
        /// heads in row 23, where arrayHeader points.
        /// </summary>
        private static void ArraySection(int row)
        {
            Title(row, T("Array Information", "膜堆信息"));
            Label(row + 1, 4, T("Conc. TDS", "浓水 TDS"));
            Label(row + 1, 7, T("Conc. Flow", "浓水流量"));
            string[] head = chinese ? new[] { "段", "容器数", "元件数", "膜元件", "", "", "", "", "产水 TDS" }
                : new[] { "Stage", "Vessels", "Elements", "Element", "", "", "", "", "Perm. TDS" };
            for (int i = 0; i < head.Length; i++)
                Label(row + 3, i + 1, head[i]);
            string[] sub = chinese ? new[] { "进水", "产水", "进水", "压降", "mg/L" } : new[] { "Feed", "Permeate", "Feed", "DP", "mg/L" };
            for (int i = 0; i < sub.Length; i++)
                Label(row + 4, 5 + i, sub[i]);
        }

        private static void ResultsSummary()
        {
            Sheet(T("Results Summary", "结果摘要"), T("Results Summary", "结果摘要"));
            Label(4, 1, T("Stream", "流股"));
            Name("flowUnit", 4, 3);
            Label(4, 9, "TDS, mg/L");
            Name("flowData", 5, 1);
            Label(5, 1, T("Feed", "进水"));
            Label(6, 1, T("Permeate", "产水"));
            Label(7, 1, T("Split Permeate RO1", "一级分段产水"));
            Name("SplitPermeateFlow1", 7, 1);
            Label(8, 1, T("Split Permeate RO2", "二级分段产水"));
            Name("SplitPermeateFlow2", 8, 1);
            Label(9, 1, T("Concentrate", "浓水"));

            Label(11, 1, T("Design", "设计"));
            Name("design", 11, 2);
            Label(12, 1, T("Temperature", "温度"));
            Name("system", 12, 1);

            // Pass 1 starts three rows above arrayHeader; passes 2 and 3 are whole named blocks.
            ArraySection(20);
            // A23:I23, the column-head row of the section that starts at row 20.
            Name("arrayHeader", 23, 1, 23, 9);
            ArraySection(27);
            // A27:I32 covers the whole second section: its title through one row below the
            // sub-heads.
            Name("arraySection2", 27, 1, 32, 9);
            ArraySection(34);
            Name("arraySection3", 34, 1, 39, 9);

            Title(41, T("Ion", "离子"));
            string[] head = chinese ? new[] { "产水", "进水", "浓水" } : new[] { "Permeate", "Feed", "Concentrate" };
            for (int i = 0; i < 3; i++)
            {
                Label(41, 2 + i, head[i]);
                Label(41, 7 + i, head[i]);
            }
            Label(41, 6, T("Ion", "离子"));
            Name("analyticalDataCat", 42, 2);
            // Cations fill A42:A50, so TDS and pH follow in rows 51 and 52. Anions fill F42:F53,
            // so the saturation captions start at row 55.
            IonTable(42, 1, Cations);
            Label(51, 1, "TDS");
            Label(52, 1, "pH");
            IonTable(42, 6, Anions);
            Label(55, 1, "BaSO4 %");
            Label(55, 6, "CaF2 %");
            Label(56, 1, "CaSO4 %");
            Label(56, 6, "SiO2 %");
            Label(57, 1, "SrSO4 %");
            Label(58, 1, "Struvite %");

            Title(60, T("Warnings", "警告"));
            Name("ResultWarnings", 60, 1);
        }

        private static void ProcessData()
        {
            Sheet(T("Process Data", "工艺数据"), T("Process Data", "工艺数据"));
            // The flowsheet picture is pasted at A5 and takes about 18 rows.
            Label(25, 1, T("Stream", "流股"));
            Name("ProcessFlowData", 25, 1);
            Label(26, 1, T("Feed", "进水"));
            Label(27, 1, T("Permeate", "产水"));
            Label(28, 1, T("Concentrate", "浓水"));
            Label(30, 1, T("Design", "设计"));
            Label(31, 1, T("Temperature", "温度"));

            Title(33, T("RO Data", "RO 数据"));
            Label(33, 5, "Pass 1");
            Label(33, 6, "Pass 2");
            Label(33, 7, "Pass 3");
            // These three names mark the pass column heads E33, F33 and G33.
            Name("pdPass1", 33, 5);
            Name("pdPass2", 33, 6);
            Name("pdPass3", 33, 7);
            string[] ro = chinese ? new[] { "进水流量", "进水压力", "回收率", "产水流量", "分流产水流量" }
                : new[] { "Feed Flow", "Feed Pressure", "Recovery", "Permeate Flow", "Split Permeate Flow" };
            for (int i = 0; i < ro.Length; i++)
                Label(34 + i, 1, ro[i]);

            Title(40, T("Pumps", "泵"));
            Label(40, 5, "Pass 1");
            Label(40, 6, "Pass 2");
            Label(40, 7, "Pass 3");
            // The same pass columns again, at the pump heads E40:G40.
            Name("pdPass11", 40, 5);
            Name("pdPass22", 40, 6);
            Name("pdPass32", 40, 7);
            string[] pump = chinese ? new[] { "进水流量", "入口压力", "出口压力", "效率", "功率" }
                : new[] { "Feed Flow", "Inlet Pressure", "Discharge Pressure", "Efficiency", "Power" };
            for (int i = 0; i < pump.Length; i++)
                Label(41 + i, 1, pump[i]);
        }

        private static void StreamsInfo()
        {
            Sheet(T("Streams Info", "流股"), T("Streams Information", "流股信息"));
            // One defined name per page, each on the page's first ion cell in column C.
            string[] names = { "one", "six", "eleven", "sixteen", "twenty1", "twenty6" };
            string[] props = chinese
                ? new[] { "流量", "温度", "压力", "硬度", "密度", "离子强度", "渗透压", "pH", "电导率, µS/cm" }
                : new[] { "Flow", "Temperature", "Pressure", "Hardness", "Density", "Ionic Strength", "Osmotic Pressure", "pH", "Conductivity, µS/cm" };
            string[] saturations = { "BaSO4 %", "CaF2 %", "CaSO4 %", "SiO2 %", "SrSO4 %", "Struvite %", "LSI", "S&DSI" };
            // A page of four streams takes 46 rows: the stream names two rows above the first ion,
            // the ions and totals, the properties and the saturations.
            for (int page = 0; page < 6; page++)
            {
                // Page 0 starts at row 4, so its first ion is row 7 and it has no page name. Page
                // 1 starts at row 50, its ions at 53, and siP2 covers A50:F95. Each page's last
                // caption, S&DSI at row + 42, falls on start + 45, the last of its 46 rows.
                int start = 4 + 46 * page, row = start + 3;
                if (page > 0)
                    Name("siP" + (page + 1), start, 1, start + 45, 6);
                Label(row - 2, 1, T("Stream", "流股"));
                Name(names[page], row, 3);
                IonTable(row, 1, Cations);
                Label(row + 9, 1, T("Total Cations", "阳离子总量"));
                IonTable(row + 10, 1, Anions);
                Label(row + 22, 1, "TDS");
                IonTable(row + 24, 1, props);
                IonTable(row + 35, 1, saturations);
            }
        }

        private static void ElementDetail()
        {
            Sheet(T("Element Detail Data", "膜元件信息"), T("Element Detail Data", "膜元件信息"));
            // One block of 80 rows for each stage of each pass; unused blocks are deleted.
            int row = 4;
            // Three passes times six stages make 18 blocks, rows 4 to 1443. For example, pass 2
            // stage 1 is block index 6: it starts at 4 + 480 = 484 and is named p2s1 over
            // A484:I563.
            for (int pass = 1; pass <= 3; pass++)
                for (int stage = 1; stage <= 6; stage++)
                {
                    Title(row, T("Pass " + pass + " Stage " + stage, "第" + pass + "级 第" + stage + "段"));
                    Name("p" + pass + "s" + stage, row, 1, row + 79, 9);
                    ElementRows(row);
                    row += 80;
                }
        }

        /// <summary>
        /// The row captions of what ExcelReport.ElementDetailData writes into each element's
        /// column, by their offset from the block's first row. It writes the flow, pressure, flux
        /// and A-value captions (offsets 7, 10, 18 and 19) itself, with their units.
        /// </summary>
        private static void ElementRows(int row)
        {
            // Offsets from the block's first row. Offsets 21 to 41 are left for the ion tables,
            // and 52 to 56 for the salt saturations after the first one.
            var captions = new (int, string, string)[] {
                (8, "Feed", "进水"), (9, "Permeate", "产水"), (11, "Feed", "进水"), (12, "Net Driving", "净驱动压"),
                (13, "Delta P", "压降"), (14, "Feed Osm. Press", "进水渗透压"), (16, "Recovery, %", "回收率, %"),
                (17, "Beta (Conc. Pol.)", "β值(浓差极化)"), (20, "Permeate Species, mg/L", "产水离子浓度，mg/L"),
                (42, "TDS, mg/L", "TDS, mg/L"), (44, "pH", "pH"), (45, "Conductivity, µS/cm", "电导率, µS/cm"),
                (46, "Hardness, ppm as CaCO3", "硬度, ppm as CaCO3"), (47, "Density, kg/m3", "密度, kg/m3"),
                (48, "Ionic Strength", "离子强度"), (50, "Saturation Data", "难溶盐饱和度数据"), (57, "LSI", "LSI"), (58, "S&DSI", "S&DSI") };
            foreach (var (offset, english, chineseText) in captions)
                Label(row + offset, 1, T(english, chineseText));
            // Cations take offsets 21 to 29 and anions 30 to 41, which leaves 42 for TDS. The six
            // saturations take 51 to 56, just before LSI at 57.
            IonTable(row + 21, 1, Cations);
            IonTable(row + 30, 1, Anions);
            IonTable(row + 51, 1, new[] { "BaSO4 %", "CaF2 %", "CaSO4 %", "SiO2 %", "SrSO4 %", "Struvite %" });
        }

        private static void Edi()
        {
            Sheet("EDI", "EDI");
            ProjectInformation();
            // The project block reuses rows 4 to 10 from the input sheet; the feed block here is
            // titled in row 12.
            FeedBlock(12, "Feed_Information");
            Title(30, T("EDI Data", "EDI 数据"));
            // Single-cell names at A31, A45, A60 and A75, used as they stand.
            Name("first", 31, 1);
            Name("second", 45, 1);
            Name("third", 60, 1);
            Name("forth", 75, 1);
            Title(89, T("Operating Mode", "运行模式"));
            Name("Current", 90, 1);
            Name("FeedPres", 100, 1);
            // The two flow arrows of the EDI sketch; co-current flow turns them.
            HSSFPatriarch drawing = (HSSFPatriarch)sheet.CreateDrawingPatriarch();
            // The anchor takes 0-based indexes with zero offsets. For col 3, the line runs from
            // the top-left corner of D102 to that of E105; for col 6, from G102 to H105.
            foreach (int col in new[] { 3, 6 })
            {
                HSSFSimpleShape line = drawing.CreateSimpleShape(new HSSFClientAnchor(0, 0, 0, 0, col, 101, col + 1, 104));
                line.ShapeType = HSSFSimpleShape.OBJECT_TYPE_LINE;
                // The fixed names let the report code find each arrow by name.
                SetShapeName(line, col == 3 ? "Line 172" : "Line 173");
            }
            Title(110, T("Warnings", "警告"));
            Name("warnings", 110, 1);
        }

        /// <summary>
        /// Stores a shape's name, which NPOI reads but cannot set: the Unicode name property of the
        /// shape's option record, as Excel writes it.
        /// </summary>
        private static void SetShapeName(HSSFShape shape, string name)
        {
            // Gets the shape's option record through the GetOptRecord method by reflection, with
            // public and non-public instance methods both searched.
            EscherOptRecord opt = (EscherOptRecord)typeof(HSSFShape).GetMethod("GetOptRecord",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Invoke(shape, null);
            opt.AddEscherProperty(new EscherComplexProperty(EscherProperties.GROUPSHAPE__SHAPENAME, true,
                System.Text.Encoding.Unicode.GetBytes(name + "\0")));
        }

        /// <summary>
        /// Titles go in rows 5 and 30, and each title cell carries the input or output name passed
        /// in.
        /// </summary>
        private static void Device(string name, string input, string output)
        {
            Sheet(name, name);
            Title(5, T("Input", "输入"));
            Name(input, 5, 1);
            Title(30, T("Output", "输出"));
            Name(output, 30, 1);
        }

        private static void CapexOpex()
        {
            Sheet("Capex-Opex", "CAPEX / OPEX");
            Label(6, 1, T("Flow", "流量"));
            Label(7, 1, T("Electricity Cost", "电费"));
            Label(20, 1, T("Membrane Total", "膜总计"));
            // Names A20, the "Membrane Total" caption cell.
            Name("MembTotalRow", 20, 1);
        }
    }
}
