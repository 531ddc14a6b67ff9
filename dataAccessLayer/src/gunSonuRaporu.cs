/*
 * Carries report totals as preformatted strings and three lists of WinForms ListViewItem rows,
 * with no calculation of its own.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dataAccessLayer
{
    public class gunSonuRaporu
    {
        public String nakitToplami { get; set; }

        public String krediKartiToplami { get; set; }

        public String yemekCekiToplami { get; set; }

        public String acikHesapToplami { get; set; }

        public String iskontoToplami { get; set; }

        public String araToplam { get; set; }

        public String sonuc { get; set; }

        public String stokSatisToplami { get; set; }

        public String kullaniciSatisToplami { get; set; }

        public String kasaGirisToplam { get; set; }

        public String kasaCikisToplam { get; set; }

        public String bilgisayarSatisToplam { get; set; }

        public string vardiyaKasaDevir { get; set; }

        /// <summary>
        /// Holding ListViewItem rows lets them be added directly to a WinForms ListView's items.
        /// </summary>
        public List<ListViewItem> stokSatisListesi { get; set; }

        public List<ListViewItem> kullaniciSatisListesi { get; set; }

        public List<ListViewItem> pcSatislariListesi { get; set; }

        /// <summary>
        /// The three lists are created here so callers can add rows right away; every string total
        /// stays null until it is set.
        /// </summary>
        public gunSonuRaporu()
        {
            stokSatisListesi = new List<ListViewItem>();
            kullaniciSatisListesi = new List<ListViewItem>();
            pcSatislariListesi = new List<ListViewItem>();
        }
    }
}
