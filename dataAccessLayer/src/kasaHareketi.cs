namespace dataAccessLayer
{
    /// <summary>
    /// One cash movement (kasaHaraket row). tarih and saat are kept as text.
    /// </summary>
    public class kasaHareketi
    {
        public int id { get; set; }
        public string faturaNo { get; set; }
        public string cariNo { get; set; }
        public string cariAdi { get; set; }
        public string tarih { get; set; }
        public string saat { get; set; }
        public string bankaNo { get; set; }
        public decimal kasaGiris { get; set; }
        public decimal kasaCikis { get; set; }
        public string odemeTipi { get; set; }
        public int vardiya_id { get; set; }
        public bool hareketTipi { get; set; }
        public kasaHareketi()
        {
        }
    }
}
