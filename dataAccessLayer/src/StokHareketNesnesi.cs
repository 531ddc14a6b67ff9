/*
 * Builds parameterized SqlCommand objects for the stokHaraket table without running them: one
 * deletes all rows for an faturaNo, the other inserts one row from another instance's values. The
 * insert reuses one command created in the constructor, so each call overwrites the previous
 * values and returns the same object, which the caller must execute before the next call. Neither
 * command has a connection attached.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace dataAccessLayer
{
    public class StokHareketNesnesi
    {
        /// <summary>
        /// Reusable insert command whose five parameters are created once, so stokHareketKaydet
        /// only fills in values.
        /// </summary>
        SqlCommand komut;
        
        public int id { get; set; }

        public string barkod { get; set; }

        public string faturaNo { get; set; }

        public string stokGiris { get; set; }

        public string stokCikis { get; set; }

        public Boolean hareketTipi { get; set; }

        public StokHareketNesnesi()
        {
            komut = new SqlCommand();
            komutParametreOlustur();
        }
        void komutParametreOlustur()
        {
            komut.Parameters.Add("faturaNo", SqlDbType.NVarChar);
            komut.Parameters.Add("barkod", SqlDbType.NVarChar);
            komut.Parameters.Add("stokGiris", SqlDbType.Float);
            komut.Parameters.Add("stokCikis", SqlDbType.Float);
            komut.Parameters.Add("hareketTipi", SqlDbType.Bit);
        }
        SqlCommand sil;
        /// <summary>
        /// Returns a new command on each call, so later calls do not affect it.
        /// </summary>
        public SqlCommand StokHareketVarsaSil(string faturaNo)
        {
            sil = new SqlCommand("DELETE stokHaraket WHERE faturaNo = @faturaNo");
            sil.Parameters.Add("faturaNo", SqlDbType.NVarChar).Value = faturaNo;

            return sil;
        }
        public SqlCommand stokHareketKaydet(StokHareketNesnesi shn)
        {
            komut.Parameters["faturaNo"].Value = shn.faturaNo;
            komut.Parameters["barkod"].Value = shn.barkod;
            // When hareketTipi is true only stokCikis is carried and stokGiris is written as 0;
            // when false the reverse happens, e.g. true with stokCikis "3" yields stokGiris 0 and
            // stokCikis "3".
            if (shn.hareketTipi == true)
            {
                komut.Parameters["stokGiris"].Value = 0;
                komut.Parameters["stokCikis"].Value = shn.stokCikis;
            }
            else
            {
                komut.Parameters["stokGiris"].Value = shn.stokGiris;
                komut.Parameters["stokCikis"].Value = 0;
            }

            komut.Parameters["hareketTipi"].Value = shn.hareketTipi;

            komut.CommandText = "INSERT INTO stokHaraket(faturano, barkod, stokGiris, stokCikis, haraketTipi)VALUES(@faturaNo, @barkod, @stokGiris, @stokCikis, @hareketTipi)"; 

            return komut;
        }
    }
}
