// Stands in for Microsoft Excel's COM interop (Microsoft.Office.Interop.Excel): Workbook, Sheets
// and Worksheet over an NPOI HSSF workbook.
using NPOI.HSSF.UserModel;
using System;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        private readonly HSSFWorkbook _book;

        internal Workbook(HSSFWorkbook book)
        {
            _book = book;
            Sheets = new Sheets(book);
        }

        public Sheets Sheets { get; }

        // Writes the workbook as an Excel 97-2003 .xls. Like Excel, a bare file name goes to the
        // user's Documents folder.
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange,
            object ConflictResolution = null, object AddToMru = null, object TextCodepage = null,
            object TextVisualLayout = null, object Local = null)
        {
            string path = Filename.ToString();
            if (!Path.IsPathRooted(path))
            {
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), path);
            }
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                _book.Write(stream);
            }
        }
    }

    public class Sheets
    {
        private readonly HSSFWorkbook _book;

        internal Sheets(HSSFWorkbook book)
        {
            _book = book;
        }

        // Excel counts sheets from 1.
        public Worksheet this[int index] => new Worksheet(_book.GetSheetAt(index - 1));
    }

    public class Worksheet
    {
        internal Worksheet(NPOI.SS.UserModel.ISheet sheet)
        {
            Cells = new Range(sheet, 1, 1);
        }

        public Range Cells { get; }
    }
}
