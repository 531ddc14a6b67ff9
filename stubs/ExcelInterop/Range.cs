// Stands in for Microsoft Excel's COM interop (Microsoft.Office.Interop.Excel): a Range is one cell
// of an NPOI sheet, addressed from 1 like Excel.
using NPOI.SS.UserModel;
using System.Globalization;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        private readonly ISheet _sheet;
        private readonly int _row;
        private readonly int _column;
        private object _value;

        internal Range(ISheet sheet, int row, int column)
        {
            _sheet = sheet;
            _row = row;
            _column = column;
        }

        private Range(object value)
        {
            _value = value;
        }

        // Lets "range.Cells[r, c] = text" pass a value, as COM's untyped indexer does.
        public static implicit operator Range(string value) => new Range(value);

        public Range Cells => this;

        // Cells[1, 1] is this range's own top-left cell.
        public Range this[int row, int column]
        {
            get => new Range(_sheet, _row + row - 1, _column + column - 1);
            set => this[row, column].Value2 = value?.Value2;
        }

        public object Value2
        {
            get => _sheet == null ? _value : CellValue();
            set
            {
                if (_sheet == null)
                {
                    _value = value;
                    return;
                }
                ICell cell = Cell();
                string text = value?.ToString();
                // Excel stores text that reads as a number as a number.
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out double number))
                    cell.SetCellValue(number);
                else
                    cell.SetCellValue(text);
            }
        }

        public object NumberFormat
        {
            get => Cell().CellStyle.GetDataFormatString();
            set
            {
                IWorkbook book = _sheet.Workbook;
                ICellStyle style = book.CreateCellStyle();
                style.DataFormat = book.CreateDataFormat().GetFormat(value.ToString());
                Cell().CellStyle = style;
            }
        }

        private ICell Cell()
        {
            IRow row = _sheet.GetRow(_row - 1) ?? _sheet.CreateRow(_row - 1);
            return row.GetCell(_column - 1) ?? row.CreateCell(_column - 1);
        }

        private object CellValue()
        {
            ICell cell = Cell();
            if (cell.CellType == CellType.Numeric)
                return cell.NumericCellValue;
            return cell.CellType == CellType.Blank ? null : cell.StringCellValue;
        }
    }
}
