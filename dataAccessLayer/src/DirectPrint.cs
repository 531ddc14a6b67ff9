/*
 * Prints text to a named printer, one line per row. The index of the next line lives outside the
 * page handler, so text that does not fit continues on further pages.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace DirekYazdir
{
    /// <summary>
    /// Sends a text (a label template already filled in) to a named printer, line by line in a
    /// fixed-width font, through PrintDocument.
    /// </summary>
    public static class DirectPrint
    {
        public static void SendStringToPrinter(string printerName, string text)
        {
            // Converting CRLF first keeps a stray carriage return out of each line; null text
            // prints a page with one blank line.
            string[] satirlar = (text ?? string.Empty).Replace("\r\n", "\n").Split('\n');
            int sira = 0;
            using (Font font = new Font(FontFamily.GenericMonospace, 9))
            using (PrintDocument pd = new PrintDocument())
            {
                pd.PrinterSettings.PrinterName = printerName;
                pd.DocumentName = "Etiket";
                pd.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top;
                    float satirYuksekligi = font.GetHeight(e.Graphics);
                    // Testing for the first line forces at least one line per page, so a line
                    // taller than the margin box cannot loop forever. Example: a 1000-unit-high
                    // box with 15-unit lines fits 66 lines per page.
                    while (sira < satirlar.Length && (y == e.MarginBounds.Top || y + satirYuksekligi <= e.MarginBounds.Bottom))
                    {
                        e.Graphics.DrawString(satirlar[sira++], font, Brushes.Black, e.MarginBounds.Left, y);
                        y += satirYuksekligi;
                    }
                    e.HasMorePages = sira < satirlar.Length;
                };
                pd.Print();
            }
        }
    }
}
