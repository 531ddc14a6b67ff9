/*
 * Holds one product's data as plain settable properties with no logic of its own, so callers
 * create it with the empty constructor and then set each value.
 */
namespace dataAccessLayer
{
    /// <summary>
    /// One product (stok row) with its stock figures; fiyat, fiyat2 and fiyat3 are satisFiyati_1..3.
    /// </summary>
    public class urun
    {
        public int id { get; set; }
        public string barkod { get; set; }
        public string stokAdi { get; set; }
        public string birim { get; set; }
        public string grupAdi { get; set; }
        public int kdv { get; set; }
        public string resim { get; set; }
        public bool hizliMenu { get; set; }
        public string menuAdi { get; set; }
        public decimal maliyet { get; set; }
        public decimal fiyat { get; set; }
        public decimal fiyat2 { get; set; }
        public decimal fiyat3 { get; set; }
        public int teraziUrunOmru { get; set; }
        /// <summary>
        /// The three stock figures are double while cost and prices are decimal, so C# needs an
        /// explicit cast to mix them.
        /// </summary>
        public double acilisMiktari { get; set; }
        public double mevcut { get; set; }
        public double kritikSeviye { get; set; }
        public urun()
        {
        }
    }
}
