/*
 * One invoice line, tied to its header only by the faturano string, with the quantity as a double
 * and the prices as decimals.
 */
using System.ComponentModel.DataAnnotations;

namespace Entity.Concrete.OldTableModels
{
    public class faturaDetay
    {
        public int id { get; set; }
        [StringLength(25)]
        public string faturano { get; set; }
        [StringLength(35)]
        public string barkod { get; set; }
        [StringLength(18)]
        public string stokID { get; set; }
        [StringLength(150)]
        public string stokAdi { get; set; }
        public double miktar { get; set; }
        [StringLength(25)]
        public string birim { get; set; }
        public decimal fiyat { get; set; }
        public int kdv { get; set; }
        public decimal maliyet { get; set; }
        [StringLength(10)]
        public string vardiyaID { get; set; }
        [StringLength(5)]
        public string kullaniciID { get; set; }
        /// <summary>
        /// Added by the faturaDetayIskonto migration as decimal(18,2) NOT NULL, so values with more
        /// than two decimal places are rounded when they are stored.
        /// </summary>
        public decimal iskonto { get; set; }
    }
}
