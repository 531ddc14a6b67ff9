// Stands in for Microsoft Excel's COM interop (Microsoft.Office.Interop.Excel): only the members
// ObleNo calls. Workbooks live in memory as NPOI HSSF workbooks, and SaveAs writes a real .xls file.
using NPOI.HSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat
    {
        xlWorkbookNormal = -4143
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        // A new workbook has one empty sheet, as Excel opens one.
        public Workbook Add(object Template = null)
        {
            var book = new HSSFWorkbook();
            book.CreateSheet("Sheet1");
            return new Workbook(book);
        }
    }
}
