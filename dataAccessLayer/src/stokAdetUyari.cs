/*
 * Holds a name, two numeric strings and a Color that stokGorselBilgisi derives from them.
 */
using System;
using System.Drawing;

namespace dataAccessLayer
{
    public class stokAdetUyari
    {
        public String stokAdi { get; set; }
        public String stokMiktari { get; set; }
        public String kritikSeviye { get; set; }
        public Color renk { get; set; }
        public void stokGorselBilgisi()
        {
            // A value below kritikSeviye gives Red (3 vs 5), and an equal or higher one gives
            // Green (5 vs 5); null or non-numeric strings throw.
            if (Double.Parse(stokMiktari) < Double.Parse(kritikSeviye))
            {
                renk = Color.Red;
            }
            else
            {
                renk = Color.Green;
            }

            // Keeps at most 10 characters, so repeated calls change nothing further.
            if (stokAdi.Length > 10) {
                stokAdi = stokAdi.Substring(0, 10);
            }
        }
        public stokAdetUyari()
        {
        }
    }
}
