/*
 * Holds one license record as strings, passed between the local table, the server table and
 * callers; mesaj carries a status message.
 */
namespace lisansDataLayer
{
    public class lisansNesnesi
    {
        public string lisansKey { get; set; }
        public string firmaAdi { get; set; }
        public string email { get; set; }
        public string sifre { get; set; }
        public string bayiNo { get; set; }
        public string kullaniciKodu { get; set; }

        public string mesaj { get; set; }
    }
}
