/*
 * Holds one permission set per row: a required name and a bool column for each permission.
 * kullanici rows reference a set through yetki_id and the ForeignKey attribute on their yetki
 * navigation.
 */
using System.ComponentModel.DataAnnotations;

namespace Entity.Concrete.OldTableModels
{
    /// <summary>
    /// A permission role; the bools carry the column names, so satisYapGiris here.
    /// </summary>
    public class yetkiler
    {
        public int id { get; set; }
        /// <summary>
        /// Required with a 25-character limit, so EF validation fails on save when a role has no
        /// name or a longer one.
        /// </summary>
        [Required, StringLength(25)]
        public string yetkiAdi { get; set; }
        /// <summary>
        /// Every flag is a non-nullable bool, so a yetkiler object created in code starts with all
        /// permissions false until each one is set.
        /// </summary>
        public bool urunlereGiris { get; set; }
        public bool satinAlmaGiris { get; set; }
        public bool sayimYapGiris { get; set; }
        public bool satisYapGiris { get; set; }
        public bool kasaIslemleriGiris { get; set; }
        public bool ayarlarGiris { get; set; }
        public bool raporlarGiris { get; set; }
        public bool fiyatDegistir { get; set; }
        public bool satisBul { get; set; }
        public bool musteriSec { get; set; }
        public bool direkSatis { get; set; }
        public bool satisDuzelt { get; set; }
        public bool satisSil { get; set; }
        public bool kasaGiris { get; set; }
        public bool kasaCikis { get; set; }
        public bool kasaHareketiDuzelt { get; set; }
        public bool kasaHareketiSil { get; set; }
        public bool satinAlmaYap { get; set; }
        public bool firmayaIadeYap { get; set; }
        public bool islemiSil { get; set; }
        public bool islemiDuzelt { get; set; }
        public bool sadeceSatisYap { get; set; }
        public bool iskontoYap { get; set; }
        public bool veresiyeSatisYap { get; set; }
    }
}
