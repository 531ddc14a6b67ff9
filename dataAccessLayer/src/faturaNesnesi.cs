/*
 * Builds the SqlCommand that saves an fatura header, either as an insert or as an update keyed on
 * faturano, without running it. One command with twelve typed parameters is created in the
 * constructor and reused, so each faturaNesnesiKaydet call overwrites its values and text and
 * returns the same object. The faturaDetay and stokHareket lists are only carried along: nothing
 * here reads them, and the constructor leaves them null.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace dataAccessLayer
{
    public class faturaNesnesi
    {
        SqlCommand komut;
        
        public int id { get; set; }

        public string faturaNo { get; set; }

        public string cariNo { get; set; }

        public string cariAdi { get; set; }

        public string iskonto { get; set; }

        public string tutar { get; set; }

        public string vardiya_id { get; set; }

        public string faturaTarihi { get; set; }

        public string saat { get; set; }

        public string kullanici_id { get; set; }

        public bool faturaTipi { get; set; }

        public bool faturaTuru { get; set; }

        public string aciklama { get; set; }

        public List<faturaDetayNesnesi> faturaDetay { get; set; }

        public List<StokHareketNesnesi> stokHareket { get; set; }

        public faturaNesnesi()
        {
            komutParametreOlustur();
        }
        void komutParametreOlustur()
        {
            komut = new SqlCommand();
            komut.Parameters.Add("faturaNo", SqlDbType.NVarChar);
            komut.Parameters.Add("cariNo", SqlDbType.NVarChar);
            komut.Parameters.Add("cariAdi", SqlDbType.NVarChar);
            komut.Parameters.Add("faturaTarihi", SqlDbType.DateTime);
            komut.Parameters.Add("saat", SqlDbType.Time);
            komut.Parameters.Add("faturaTuru", SqlDbType.Bit);
            komut.Parameters.Add("aciklama", SqlDbType.NVarChar);
            komut.Parameters.Add("tutar", SqlDbType.Decimal);
            komut.Parameters.Add("iskonto", SqlDbType.Decimal);
            komut.Parameters.Add("vardiyaID", SqlDbType.NVarChar);
            komut.Parameters.Add("kullaniciID", SqlDbType.NVarChar);
            komut.Parameters.Add("faturaTipi", SqlDbType.Bit);
        }

        /// <summary>
        /// yeniKayit chooses INSERT when true and UPDATE when false; both use the same values, and
        /// the command has no connection, so the caller attaches one before executing.
        /// </summary>
        public SqlCommand faturaNesnesiKaydet(faturaNesnesi ft, Boolean yeniKayit)
        {
            komut.Parameters["faturaNo"].Value = ft.faturaNo;
            komut.Parameters["cariNo"].Value = ft.cariNo;
            komut.Parameters["cariAdi"].Value = ft.cariAdi;
            // faturaTarihi is parsed with the current culture and reformatted as a year.month.day
            // string before it goes into the DateTime parameter; null or unparsable text throws
            // here.
            komut.Parameters["faturaTarihi"].Value = DateTime.Parse(ft.faturaTarihi).ToString("yyyy.MM.dd");
            komut.Parameters["saat"].Value = ft.saat;
            komut.Parameters["faturaTuru"].Value = ft.faturaTuru;
            komut.Parameters["aciklama"].Value = ft.aciklama;
            // tutar and iskonto are parsed with the current culture, so empty or non-numeric
            // strings throw before the command is returned.
            komut.Parameters["tutar"].Value = decimal.Parse(ft.tutar);
            komut.Parameters["iskonto"].Value = decimal.Parse(ft.iskonto);
            komut.Parameters["vardiyaId"].Value = ft.vardiya_id;
            komut.Parameters["kullaniciId"].Value = ft.kullanici_id;
            komut.Parameters["faturaTipi"].Value = ft.faturaTipi;

            if (yeniKayit)
            {
                komut.CommandText = "INSERT INTO fatura(faturano, cariNo, cariAdi, faturaTarihi, saat, faturaTuru, aciklama, tutar, iskonto, vardiyaID, kullaniciID, faturaTipi)VALUES(@faturaNo, @cariNo, @cariAdi, @faturaTarihi, @saat, @faturaTuru, @aciklama, @tutar, @iskonto, @vardiyaID, @kullaniciID, @faturaTipi)"; 
            }
            else 
            {
                // The WHERE uses the same @faturaNo that is assigned, so this branch keeps the
                // number unchanged and updates every row with that faturano; faturaTuru is not in
                // the SET list, so the stored value stays as it is.
                komut.CommandText = "UPDATE fatura SET faturano = @faturaNo, cariNo = @cariNo, cariAdi = @cariAdi, faturaTarihi = @faturaTarihi, saat = @saat, aciklama = @aciklama, tutar = @tutar, iskonto = @iskonto, vardiyaID = @vardiyaID, kullaniciID = @kullaniciID, faturaTipi = @faturaTipi WHERE faturano = @faturaNo"; 
            }

            return komut;
        }
    }
}
