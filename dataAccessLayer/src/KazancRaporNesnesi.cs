/*
 * Carries report totals as preformatted strings plus a list of WinForms ListViewItem rows; it has
 * no logic, and the constructor leaves every property, including listItemUrun, null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dataAccessLayer
{
    public class KazancRaporNesnesi
    {
        public String iskontoToplam { get; set; }

        public String maliyetToplam { get; set; }

        public String satisToplam { get; set; }

        public String kazancToplam { get; set; }

        public String kdvToplam { get; set; }

        public String sonucToplam { get; set; }

        public List<ListViewItem> listItemUrun { get; set; }

        public KazancRaporNesnesi()
        {
        }
    }
}
