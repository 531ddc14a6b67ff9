/*
 * Prepares the SQL for saving one faturaDetay line without running it: a delete of every line for
 * an faturaNo, and a pair of commands that insert the line and then set the matching stok row's
 * maliyet. The pair lives in an array built once in the constructor and reused, so every
 * faturaDetayKaydet call overwrites the same two commands and returns the same array. The commands
 * carry no connection, so the caller attaches one, along with any transaction, and executes them.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace dataAccessLayer
{
    public class faturaDetayNesnesi
    {
        /// <summary>
        /// Index 0 is the faturaDetay insert and index 1 the stok maliyet update; faturaDetayKaydet
        /// depends on this layout.
        /// </summary>
        SqlCommand[] komut;

        public int id { get; set; }
        
        public string faturaNo { get; set; }

        public string barkod { get; set; }

        public string stokId { get; set; }

        public string stokAdi { get; set; }

        public string miktar { get; set; }

        public string birim { get; set; }

        public string fiyat { get; set; }

        public string kdv { get; set; }

        public string iskonto { get; set; }

        public string maliyet { get; set; }

        public string vardiyaId { get; set; }

        public string kullaniciId { get; set; }
        public faturaDetayNesnesi()
        {
            // The parameters must exist before any save, because faturaDetayKaydet only assigns
            // values by name.
            komut = new SqlCommand[2];
            parametreOlustur();
        }

        void parametreOlustur()
        {
            komut[0] = new SqlCommand();
            komut[0].Parameters.Add("id", SqlDbType.Int);
            komut[0].Parameters.Add("barkod", SqlDbType.NVarChar);
            komut[0].Parameters.Add("stokAdi", SqlDbType.NVarChar);
            komut[0].Parameters.Add("stokId", SqlDbType.NVarChar);
            komut[0].Parameters.Add("miktar", SqlDbType.Float);
            komut[0].Parameters.Add("birim", SqlDbType.NVarChar);
            komut[0].Parameters.Add("fiyat", SqlDbType.Decimal);
            komut[0].Parameters.Add("kdv", SqlDbType.Int);
            komut[0].Parameters.Add("iskonto", SqlDbType.Decimal);
            komut[0].Parameters.Add("maliyet", SqlDbType.Decimal);
            komut[0].Parameters.Add("vardiyaId", SqlDbType.Decimal);
            komut[0].Parameters.Add("kullaniciId", SqlDbType.Decimal);
            komut[0].Parameters.Add("faturaNo", SqlDbType.NVarChar);

            komut[1] = new SqlCommand();
            komut[1].Parameters.Add("maliyet", SqlDbType.Decimal);
            komut[1].Parameters.Add("barkod", SqlDbType.NVarChar);
        }
        SqlCommand Sil;
        /// <summary>
        /// Creates a fresh command on each call, independent of the reused array.
        /// </summary>
        public SqlCommand faturaDetayVarsaSil(string faturaNo)
        {
            Sil = new SqlCommand("DELETE faturaDetay WHERE faturaNo = @faturaNo");
            Sil.Parameters.Add("faturaNo", SqlDbType.NVarChar).Value = faturaNo;

            return Sil;
        }
        
        
        public SqlCommand[] faturaDetayKaydet(faturaDetayNesnesi ftn)
        {
            komut[0].Parameters["id"].Value = ftn.id;
            komut[0].Parameters["barkod"].Value = ftn.barkod;
            komut[0].Parameters["stokAdi"].Value = ftn.stokAdi;
            komut[0].Parameters["stokId"].Value = ftn.stokId;
            // Text fields are parsed with the current culture, so "2,5" reads as 2.5 only where a
            // comma is the decimal separator; null or unparsable text throws, leaving the
            // parameters already set in this call holding their new values.
            komut[0].Parameters["miktar"].Value = double.Parse(ftn.miktar);
            komut[0].Parameters["birim"].Value = ftn.birim;
            komut[0].Parameters["fiyat"].Value = decimal.Parse(ftn.fiyat);
            komut[0].Parameters["kdv"].Value = int.Parse(ftn.kdv);
            komut[0].Parameters["iskonto"].Value = decimal.Parse(ftn.iskonto);
            komut[0].Parameters["maliyet"].Value = decimal.Parse(ftn.maliyet);
            komut[0].Parameters["vardiyaId"].Value = ftn.vardiyaId;
            komut[0].Parameters["kullaniciId"].Value = ftn.kullaniciId;
            komut[0].Parameters["faturaNo"].Value = ftn.faturaNo;

            // The trailing SELECT scope_identity() makes the new faturaDetay row's identity the
            // first result, so ExecuteScalar on this command returns that id.
            komut[0].CommandText = "INSERT INTO faturaDetay(faturano, barkod, stokID, stokAdi, miktar, birim, fiyat, kdv, iskonto, vardiyaID, kullaniciID, maliyet)VALUES(@faturaNo, @barkod, @stokId, @stokAdi, @miktar, @birim, @fiyat, @kdv, @iskonto, @vardiyaID, @kullaniciID, @maliyet); SELECT scope_identity()";

            // The stok update writes ftn.fiyat, passed as the raw string, into maliyet for every
            // stok row with this barkod.
            komut[1].Parameters["maliyet"].Value = ftn.fiyat;
            komut[1].Parameters["barkod"].Value = ftn.barkod;

            komut[1].CommandText = "UPDATE stok SET maliyet = @maliyet WHERE barkod = @barkod";
            
            return komut;
        }
    }

}
