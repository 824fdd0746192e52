/*
 * Checks that the Excel interop API opens an .xls file written with NPOI, edits it and saves it
 * back, so that NPOI reading the same file sees every edit. Each test builds a workbook with NPOI
 * and writes it to its own temporary path. It then opens that path through Excel.Application,
 * changes cells, styles, rows, columns, names or sheet visibility, and saves. Finally it rereads
 * the file with a fresh HSSFWorkbook and asserts on the result. Dispose deletes the file after
 * each test.
 */
using System;
using System.Drawing;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Stubs.Tests
{
    public class ExcelStandInTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own file name.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), "stubs-" + Guid.NewGuid().ToString("N") + ".xls");

        public void Dispose()
        {
            // File.Delete does not throw when the file was never created.
            File.Delete(path);
        }

        /// <summary>A template like the report's: a titled sheet with a named block further down.</summary>
        private void WriteTemplate()
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Process Data");
            book.CreateSheet("EDI");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("Title");
            sheet.CreateRow(3).CreateCell(0).SetCellValue("Feed");
            sheet.CreateRow(4).CreateCell(0).SetCellValue("delete me");
            sheet.CreateRow(5).CreateCell(0).SetCellValue("Pass 1 flow");
            // Rows are 0-based in NPOI, so this merges A6:C6, the row that holds "Pass 1 flow".
            sheet.AddMergedRegion(new CellRangeAddress(5, 5, 0, 2));
            IName name = book.CreateName();
            name.NameName = "FlowSpec";
            // The name points at A6. After the deletion shifts it up and the insertion shifts it
            // back, it must read $A$6 again.
            name.RefersToFormula = "'Process Data'!$A$6";
            using (FileStream stream = File.Create(path))
                book.Write(stream);
        }

        [Fact]
        public void OpenedWorkbookIsEditedAndSavedSoItsCellsReadBack()
        {
            WriteTemplate();
            Excel.Application app = new Excel.Application();
            // ReadOnly is false, so the Save below writes back to the same path.
            Excel.Workbook workBook = app.Workbooks.Open(path, 0, false, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t", true, false, 0, true);
            // The sheet is asked for in lower case and was created as "Process Data", so the
            // lookup has to ignore case.
            Excel.Worksheet ws = (Excel.Worksheet)workBook.Sheets["process data"];

            // Interop Cells are 1-based (row, column), so [2, 1] is NPOI row 1, cell 0.
            ws.Cells[2, 1] = "Winflows Version 1";
            // The text "12.50" is expected back as the number 12.5, not as a string.
            ws.Cells[4, 2] = "12.50";
            ws.Cells[4, 3] = 7f;
            ((Excel.Range)ws.Cells[4, 3]).NumberFormat = "0.00";
            // C1 was never created by the template, yet it is expected bold afterwards. Formatting
            // the range must create the cell.
            Excel.Range header = ws.Range[ws.Cells[1, 1], ws.Cells[1, 3]];
            header.Font.Bold = true;
            header.Interior.Color = Color.White;
            ((Excel.Range)ws.Cells[5, 1]).EntireRow.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
            Excel.Range flowSpec = ws.get_Range("FlowSpec", "FlowSpec");
            Assert.Equal(5, flowSpec.Row);
            ((Excel.Range)ws.Cells[flowSpec.Row, 1]).EntireRow.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
            ws.Cells[flowSpec.Row, 1] = "inserted";
            (workBook.Sheets["EDI"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
            workBook.Save();
            app.Quit();

            HSSFWorkbook saved;
            using (FileStream stream = File.OpenRead(path))
                saved = new HSSFWorkbook(stream);
            ISheet sheet = saved.GetSheet("Process Data");
            Assert.Equal("Winflows Version 1", sheet.GetRow(1).GetCell(0).StringCellValue);
            Assert.Equal(12.5, sheet.GetRow(3).GetCell(1).NumericCellValue);
            Assert.Equal("0.00", sheet.GetRow(3).GetCell(2).CellStyle.GetDataFormatString());
            Assert.True(sheet.GetRow(0).GetCell(2).CellStyle.GetFont(saved).IsBold);
            // Only the header range is bold; A4 ("Feed") keeps its plain font.
            Assert.False(sheet.GetRow(3).GetCell(0).CellStyle.GetFont(saved).IsBold);
            Assert.Equal("inserted", sheet.GetRow(4).GetCell(0).StringCellValue);
            Assert.Equal("Pass 1 flow", sheet.GetRow(5).GetCell(0).StringCellValue);
            Assert.Equal("'Process Data'!$A$6", saved.GetName("FlowSpec").RefersToFormula);
            Assert.Equal(new CellRangeAddress(5, 5, 0, 2).FormatAsString(), sheet.GetMergedRegion(0).FormatAsString());
            Assert.True(saved.IsSheetVeryHidden(saved.GetSheetIndex("EDI")));
        }

        [Fact]
        public void DeletingColumnsOrABlockToTheLeftPullsCellsAndNamesLeft()
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Process Data");
            IRow row = sheet.CreateRow(1);
            string[] captions = { "Stream", "Pass 2", "Pass 3", "Unit", "", "", "", "", "", "Note", "End" };
            for (int c = 0; c < captions.Length; c++)
                row.CreateCell(c).SetCellValue(captions[c]);
            foreach (string column in new[] { "B", "C" })
            {
                IName name = book.CreateName();
                name.NameName = "pdPass" + (column == "B" ? 2 : 3);
                name.RefersToFormula = "'Process Data'!$" + column + "$2:$" + column + "$3";
            }
            using (FileStream stream = File.Create(path))
                book.Write(stream);

            Excel.Application app = new Excel.Application();
            Excel.Workbook workBook = app.Workbooks.Open(path);
            Excel.Worksheet ws = (Excel.Worksheet)workBook.Sheets[1];
            // Deleting J drops "Note" and moves "End" to J, leaving 10 cells.
            ws.Columns["J"].Delete();
            // Removing B2:B3 shifts row 2 left. "Pass 3" lands in B, and the pdPass3 name follows
            // it to column 2.
            ws.Range["pdPass2", "pdPass2"].Delete(Excel.XlDeleteShiftDirection.xlShiftToLeft);
            Excel.Range pass3 = ws.Range["pdPass3", "pdPass3"];
            Assert.Equal(2, pass3.Column);
            // A second left shift leaves "Unit" in B and "End" in H (index 7). That gives 8 cells,
            // so LastCellNum is 8.
            pass3.Delete(Excel.XlDeleteShiftDirection.xlShiftToLeft);
            workBook.Save();

            using (FileStream stream = File.OpenRead(path))
                book = new HSSFWorkbook(stream);
            row = book.GetSheetAt(0).GetRow(1);
            Assert.Equal("Unit", row.GetCell(1).StringCellValue);
            Assert.Equal("End", row.GetCell(7).StringCellValue);
            Assert.Equal(8, row.LastCellNum);
            // pdPass2's cells were deleted outright, so its reference becomes #REF!.
            Assert.Contains("#REF!", book.GetName("pdPass2").RefersToFormula);
        }
    }
}
