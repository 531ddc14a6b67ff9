// A product row of the stok table (pinned in SdContext).
namespace Entity.Concrete.OldTableModels
{
    public class stok
    {
        public int id { get; set; }
        public string stokAdi { get; set; }
        public string barkod { get; set; }
        public string stokGrup { get; set; }
        public decimal maliyet { get; set; }
        public decimal satisFiyati_1 { get; set; }
        public decimal satisFiyati_2 { get; set; }
        public decimal satisFiyati_3 { get; set; }
        /// <summary>
        /// iskonto is a double here while faturaDetay.iskonto is a decimal, so copying it into an
        /// invoice line needs an explicit conversion.
        /// </summary>
        public double iskonto { get; set; }
        public int kdv { get; set; }
        public string birim { get; set; }
        public string resim { get; set; }
        public bool hizliMenu { get; set; }
        public string menu { get; set; }
        public int teraziUrunOmru { get; set; }
        public double kritikSeviye { get; set; }
    }
}
