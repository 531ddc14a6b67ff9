/*
 * Serves as the data layer of a point-of-sale program over one SQL Server connection. Each public
 * method builds a parameterized SqlCommand or SqlDataAdapter for one job: sales, held sales, cash
 * and stock movements, stock counts, customers, users and roles, shift and profit reports, the
 * scale PLU table and schema upgrades. Results go back to the UI as DataTables, DTOs or ready-made
 * ListViewItems. All methods share the connection Baglan and the fields komut, dr, adaptor and dt,
 * and each call overwrites them, so calls on one instance must not overlap. Opening and closing go
 * through the toggle Baglanti, which every method must call an even number of times so the
 * connection ends closed. Settings live in Properties.Settings, and the ayr snapshot that several
 * methods read is filled only by ayarlar.
 */
using DirekYazdir;
using Entity.Concrete.Dtos;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Zen.Barcode;

namespace dataAccessLayer
{
    /// <summary>
    /// Dispose releases only the connection. The command, reader and adapter fields are simply
    /// replaced on each call.
    /// </summary>
    public class dataAccess : IDisposable
    {

        /// <summary>
        /// The single connection behind every query. The constructor creates it closed, and the
        /// first Baglanti call of each method opens it.
        /// </summary>
        SqlConnection Baglan;
        SqlConnection conn;
        /// <summary>
        /// Command slot shared by nearly all methods and replaced at the start of each one, so its
        /// parameters belong only to the method that last set it.
        /// </summary>
        private SqlCommand komut;
        /// <summary>
        /// Shared reader. Most methods close it before the closing Baglanti, and closing the
        /// connection also ends any reader still open on it.
        /// </summary>
        private SqlDataReader dr;
        /// <summary>
        /// Shared adapter for the Fill-based queries. SqlDataAdapter.Fill leaves an already open
        /// connection open, which is why those methods still pair Baglanti around it.
        /// </summary>
        private SqlDataAdapter adaptor;
        private DataTable dt;
        /// <summary>
        /// Settings snapshot assigned only by ayarlar(). The Excel fallback, the payment-button
        /// totals, the PLU flag code and label printing dereference it and throw
        /// NullReferenceException until ayarlar has run on this instance.
        /// </summary>
        private ayarlarNesnesi ayr;
        public string versiyonBilgisi;
        static string sqlDb;

        /// <summary>
        /// Builds the path to config.json in a subfolder of the per-user local application data
        /// folder. Path.Combine inserts the separators.
        /// </summary>
        public static string configPath = Path.Combine(
    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
    "ObleNo", "config.json"
);
        /// <summary>
        /// Lists price-change log rows for one exact barcode whose tarih falls between the two
        /// dates, inclusive at both ends.
        /// </summary>
        public DataTable FiyatDegisiklikRaporuBarkod(string barkod, DateTime ilkTarih, DateTime sonTarih)
        {
            komut = new SqlCommand("SELECT * FROM FiyatDegisiklikleri WHERE tarih BETWEEN @ilkTarih AND @sonTarih AND barkod = @barkod", Baglan);
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkod;
            // The dates go in as "yyyy.MM.dd" text, so both bounds lose their time part. A row
            // stamped later on the sonTarih day falls after the upper bound.
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = ilkTarih.ToString("yyyy.MM.dd");
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = sonTarih.ToString("yyyy.MM.dd");
            // The first Baglanti opens the closed connection and the second closes it again. This
            // open/close pairing is repeated in every method below.
            Baglanti();
            DataTable dt = new DataTable();
            dt.Load(komut.ExecuteReader());
            Baglanti();
            return dt;
        }

        /// <summary>
        /// Same report as FiyatDegisiklikRaporuBarkod, but it matches product names by substring
        /// instead of barcode.
        /// </summary>
        public DataTable FiyatDeğisiklikRaporuUrunAdi(string urunAdi, DateTime ilkTarih, DateTime sonTarih)
        {
            komut = new SqlCommand("SELECT * FROM FiyatDegisiklikleri WHERE tarih BETWEEN @ilkTarih AND @sonTarih AND stokAdi LIKE @stokAdi ", Baglan);
            // Wrapping the input in % turns it into a contains match. An empty urunAdi becomes
            // "%%", which matches every row in the date range.
            komut.Parameters.Add("stokAdi", SqlDbType.NVarChar).Value = "%" + urunAdi + "%";
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = ilkTarih.ToString("yyyy.MM.dd");
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = sonTarih.ToString("yyyy.MM.dd");
            Baglanti();
            DataTable dt = new DataTable();
            dt.Load(komut.ExecuteReader());
            Baglanti();
            return dt;

        }

        /// <summary>
        /// Only builds the connection object. Nothing is opened here, so a bad connection string
        /// surfaces only at the first Baglanti.
        /// </summary>
        public dataAccess()
        {
            Baglan = new SqlConnection(GetConnectionString());
        }

        /// <summary>
        /// Reads the "LocalDb" entry from the application config file. When that entry is missing
        /// it returns an empty string instead of null, and the failure then appears when the
        /// connection is first opened.
        /// </summary>
        public static string GetConnectionString()
        {
            var connStr = ConfigurationManager.ConnectionStrings["LocalDb"]?.ConnectionString;
            return connStr ?? string.Empty;
        }

        /// <summary>
        /// Updates a bank row by id, then reads the same row back into _b so the caller sees the
        /// stored values. The returned object is the same instance that was passed in.
        /// </summary>
        public banka bankUpdate(banka _b)
        {
            komut = new SqlCommand("UPDATE banka SET bankaAdi = @bankaAdi, okcBankId = @okcBankId, pos = @pos WHERE id = @id", Baglan);
            komut.Parameters.Add("bankaAdi", SqlDbType.NVarChar).Value = _b.bankaAdi;
            komut.Parameters.Add("okcBankId", SqlDbType.NVarChar).Value = _b.okcBankId;
            komut.Parameters.Add("pos", SqlDbType.NVarChar).Value = _b.pos;
            komut.Parameters.Add("id", SqlDbType.NVarChar).Value = _b.id;
            Baglanti();
            komut.ExecuteNonQuery();
            // The same command is reused for the read-back. Its @id parameter is still attached,
            // and so are the three unused update parameters.
            komut.CommandText = "SELECT * FROM banka WHERE id = @id ";
            komut.Connection = Baglan;
            dr = komut.ExecuteReader();
            if (dr.Read())
            {
                _b.bankaAdi = dr["bankaAdi"].ToString();
                // bool.Parse accepts the "True"/"False" text that a bit column produces through
                // ToString. okcBankId must be stored as an integer string.
                _b.okcBankId = int.Parse(dr["okcBankId"].ToString());
                _b.pos = bool.Parse(dr["pos"].ToString());
            }
            // The connection is closed directly instead of through Baglanti, so the toggle's next
            // call in any method finds it Closed and opens it.
            Baglan.Close();
            return _b;
        }

        /// <summary>
        /// Toggles the connection: it opens it when Closed and closes it in any other state.
        /// Callers rely on strict pairing. If a method exits between its two calls, the next
        /// method's first Baglanti closes the connection instead of opening it, and its Execute
        /// call then fails on a closed connection.
        /// </summary>
        private void Baglanti()
        {
            switch (Baglan.State)
            {
                case ConnectionState.Closed:
                    Baglan.Open();
                    break;
                default:
                    Baglan.Close();
                    break;
            }
        }
        /// <summary>
        /// Builds a two-column table (id, grupAdi) of customer groups by copying rows from a
        /// reader. Both columns hold strings.
        /// </summary>
        public DataTable cmbCariGruplari()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("id");
            dt.Columns.Add("grupAdi");
            int i = 0;
            // This local komut hides the field of the same name, so the shared command slot is
            // left untouched by this method.
            SqlCommand komut = new SqlCommand("SELECT * FROM cariGrup", Baglan);
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read())
            {
                // Rows.Add() with no values appends an empty row. The counter i always equals its
                // index, so the next two lines fill the row just added.
                dt.Rows.Add();
                dt.Rows[i][0] = dr["id"].ToString();
                dt.Rows[i][1] = dr["grupAdi"].ToString();
                i++;
            }
            dr.Close();
            Baglanti();
            return dt;
        }
        /// <summary>
        /// Returns the first customer whose telefon equals telNo exactly, or null when none
        /// matches. Only the first row is read when numbers repeat.
        /// </summary>
        public CariDto CariBulTelefonNo(string telNo)
        {
            komut = new SqlCommand("SELECT * FROM cari WHERE telefon = @telefon", Baglan);
            komut.Parameters.Add("telefon", SqlDbType.NVarChar).Value = telNo;
            Baglanti();
            dr = komut.ExecuteReader();
            CariDto cr = null;
            if (dr.Read())
            {
                cr = new CariDto()
                {
                    id = Convert.ToInt32(dr["id"]),
                    Name = dr["cariAdi"].ToString(),
                    Address = dr["adres"].ToString(),
                    Group = dr["grup"].ToString(),
                    Phone = dr["telefon"].ToString()
                };
            }
            dr.Close();
            Baglanti();
            return cr;
        }
        /// <summary>
        /// Searches retail sales whose invoice number contains faturaNo, adding each seller's user
        /// name through a subquery on kullanici.
        /// </summary>
        public DataTable faturaNoyaGoreArama(string faturaNo)
        {
            DataTable dt = new DataTable();
            // ORDER BY sorts faturatarihi ascending and, within a day, saat descending, because
            // DESC applies only to saat.
            komut = new SqlCommand("SELECT *, (SELECT kullaniciAdi FROM kullanici WHERE id = fatura.kullaniciID) as kullaniciAdi FROM fatura WHERE faturano LIKE @faturaNo AND aciklama = @aciklama ORDER BY faturatarihi, saat DESC", Baglan);
            komut.Parameters.Add("faturaNo", SqlDbType.NVarChar).Value = "%" + faturaNo + "%";
            // The description filter is fixed, so only rows stored with exactly this aciklama text
            // are searched.
            komut.Parameters.Add("aciklama", SqlDbType.NVarChar).Value = "Perakende satış";

            Baglanti();
            dt.Load(komut.ExecuteReader());
            Baglanti();
            return dt;
        }
        /// <summary>
        /// Stores a held sale as one bekleme header plus one beklemeDetay row per line. It returns
        /// "1" on success, or the full exception text on any failure, including parse errors in the
        /// string fields.
        /// </summary>
        public string beklemeyeAl(bekleme b, List<beklemeDetay> bd)
        {
            string result = "";
            try
            {
                komut = new SqlCommand("INSERT INTO bekleme(cariNo, cariAdi, aciklama, tarih, saat, tutar)" +
                    "VALUES(@cariNo, @cariAdi, @aciklama, @tarih, @saat, @tutar); SELECT SCOPE_IDENTITY()", Baglan);
                // cariNo, tutar and the detail amounts arrive as strings and are parsed here. Text
                // in an unparseable format throws and ends in the catch block.
                komut.Parameters.Add("cariNo", SqlDbType.Int).Value = int.Parse(b.cariNo);
                komut.Parameters.Add("cariAdi", SqlDbType.NVarChar).Value = b.cariAdi;
                komut.Parameters.Add("aciklama", SqlDbType.NVarChar).Value = b.aciklama;
                komut.Parameters.Add("tarih", SqlDbType.Date).Value = b.tarih;
                komut.Parameters.Add("saat", SqlDbType.Time).Value = b.saat;
                komut.Parameters.Add("tutar", SqlDbType.Decimal).Value = decimal.Parse(b.tutar);
                Baglanti();
                // ExecuteScalar returns the SCOPE_IDENTITY of the header insert, and every detail
                // row is linked to it through bekleme_id.
                int beklemeId = Convert.ToInt32(komut.ExecuteScalar());
                Baglanti();
                // Each detail insert opens and closes the connection on its own. If a later line
                // fails, the header and the earlier lines stay written, because nothing wraps the
                // inserts in a transaction.
                for (int i = 0; i < bd.Count; i++)
                {
                    komut = new SqlCommand("INSERT INTO beklemeDetay(bekleme_id, barkod, miktar, birim, fiyat, maliyet, kdv)" +
                        "VALUES(@bekleme_id, @barkod, @miktar, @birim, @fiyat, @maliyet, @kdv)", Baglan);
                    komut.Parameters.Add("bekleme_id", SqlDbType.Int).Value = beklemeId;
                    komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = bd[i].barkod;
                    komut.Parameters.Add("miktar", SqlDbType.Float).Value = double.Parse(bd[i].miktar);
                    komut.Parameters.Add("birim", SqlDbType.NVarChar).Value = bd[i].birim;
                    komut.Parameters.Add("fiyat", SqlDbType.Decimal).Value = decimal.Parse(bd[i].fiyat);
                    komut.Parameters.Add("maliyet", SqlDbType.Decimal).Value = decimal.Parse(bd[i].maliyet);
                    komut.Parameters.Add("kdv", SqlDbType.NVarChar).Value = int.Parse(bd[i].kdv);
                    Baglanti();
                    komut.ExecuteNonQuery();
                    Baglanti();
                }
                result = "1";
            }
            catch (Exception ex)
            {
                // Closing directly here resets the connection to Closed whatever point the failure
                // interrupted, so the next method's Baglanti opens it normally.
                Baglan.Close();
                result = ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// Returns every held-sale header ordered by id, which in practice is the order they were
        /// saved.
        /// </summary>
        public DataTable bekleyenleriDondur()
        {
            DataTable dt = new DataTable();
            // Fill would open and close a closed connection by itself. Because Baglanti opens the
            // connection first, Fill leaves it open, and the second Baglanti closes it.
            adaptor = new SqlDataAdapter("SELECT * FROM bekleme ORDER BY id", Baglan);
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();
            return dt;
        }
        /// <summary>
        /// Returns the raw detail rows of one held sale.
        /// </summary>
        public DataTable bekleyenDetaylarıCek(int bekleme_id)
        {
            DataTable dt = new DataTable();
            adaptor = new SqlDataAdapter("SELECT * FROM beklemeDetay WHERE bekleme_id = @bekleme_id", Baglan);
            adaptor.SelectCommand.Parameters.Add("bekleme_id", SqlDbType.Int).Value = bekleme_id;
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();
            return dt;
        }
        /// <summary>
        /// Returns a held sale's lines with a display name attached, for loading back into the
        /// sales screen.
        /// </summary>
        public DataTable bekleyeniSatisaAl(string id)
        {
            DataTable dt = new DataTable();
            // COALESCE falls back to the literal 'DİREK SATIŞ' for any line whose barcode has no
            // stok row, so direct-entry lines still get a name.
            adaptor = new SqlDataAdapter("SELECT *, COALESCE((SELECT stokAdi FROM stok WHERE barkod = bd.barkod), 'DİREK SATIŞ') AS stokAdi FROM beklemeDetay AS bd WHERE bekleme_id = @bekleme_id", Baglan);
            adaptor.SelectCommand.Parameters.Add("bekleme_id", SqlDbType.NVarChar).Value = id ?? "";
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();
            return dt;
        }

        /// <summary>
        /// Deletes a held-sale header and its detail rows under one open connection. It always
        /// returns 0 whatever was deleted.
        /// </summary>
        public int bekleyenlerdenSil(int id)
        {
            komut = new SqlCommand("DELETE bekleme WHERE id = @id", Baglan);
            komut.Parameters.Add("id", SqlDbType.Int).Value = id;
            Baglanti();
            komut.ExecuteNonQuery();
            komut = new SqlCommand("DELETE beklemeDetay WHERE bekleme_id = @id", Baglan);
            komut.Parameters.Add("id", SqlDbType.Int).Value = id;
            komut.ExecuteNonQuery();
            Baglanti();
            return 0;
        }

        /// <summary>
        /// Looks up a product by barcode in stok, including its computed stock level. When the
        /// barcode is not in stok it falls back to an Excel sheet at ayr.excellYolu. If neither
        /// source matches, the returned urun keeps its default field values.
        /// </summary>
        public urun urunKontrolMetodu(string Barkod)
        {
            urun urn = new urun();
            // mevcut is total stokGiris minus total stokCikis over all movements for the barcode,
            // or 0 when there are none. acilisMiktari is the stokGiris of the movement with the
            // lowest id. Example: movements +10, -3 and +5 give mevcut 12 and acilisMiktari 10.
            komut = new SqlCommand("SELECT *, COALESCE((SELECT SUM(stokGiris) - SUM(stokCikis) FROM stokHaraket WHERE barkod = stok.barkod), 0) AS mevcut," +
                "" +
                " COALESCE((SELECT stokGiris FROM stokHaraket WHERE id = (SELECT MIN(id) FROM stokHaraket WHERE barkod = stok.barkod)),0) AS acilisMiktari, kritikSeviye FROM stok WHERE barkod = @barkod", Baglan);
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = Barkod ?? "";
            Baglanti();
            dr = komut.ExecuteReader();
            if (dr.Read())
            {
                urn.id = Convert.ToInt32(dr["id"]);
                urn.barkod = dr["barkod"].ToString();
                urn.stokAdi = dr["stokAdi"].ToString();
                urn.birim = dr["birim"].ToString();
                urn.grupAdi = dr["stokGrup"].ToString();
                urn.kdv = Convert.ToInt16(dr["kdv"]);
                urn.resim = dr["resim"].ToString();
                urn.hizliMenu = Convert.ToBoolean(dr["hizliMenu"]);
                urn.menuAdi = dr["menu"].ToString();
                urn.maliyet = Convert.ToDecimal(dr["maliyet"]);
                urn.fiyat = Convert.ToDecimal(dr["satisFiyati_1"]);
                urn.fiyat2 = Convert.ToDecimal(dr["satisFiyati_2"]);
                urn.fiyat3 = Convert.ToDecimal(dr["satisFiyati_3"]);
                urn.teraziUrunOmru = Convert.ToInt32(dr["teraziUrunOmru"]);
                urn.acilisMiktari = Convert.ToDouble(dr["acilisMiktari"]);
                urn.mevcut = Convert.ToDouble(dr["mevcut"]);
                urn.kritikSeviye = Convert.ToDouble(dr["kritikSeviye"]);
            }
            else
            {
                // At this point the connection is open and the reader is exhausted. This pair
                // closes the connection (ending the reader) and reopens it, so the final dr.Close
                // and Baglanti below still leave it closed.
                Baglanti();
                Baglanti();
                // Uses the Jet OLEDB 4.0 provider with the Excel 8.0 format and a header row. The
                // sheet must be named Sayfa1 and have columns barkod, stokAdi, kdv, birim, grup,
                // maliyet and fiyat.
                OleDbConnection exlBaglan = new OleDbConnection("Provider = Microsoft.Jet.OLEDB.4.0;Data Source = " + ayr.excellYolu + ";Extended Properties='Excel 8.0;Hdr=Yes;Imex=1;'");
                OleDbCommand exlKomut = new OleDbCommand("SELECT * FROM [Sayfa1$] WHERE barkod = ?", exlBaglan);
                exlKomut.Parameters.AddWithValue("barkod", Barkod ?? "");
                exlBaglan.Open();
                OleDbDataReader exlDr = exlKomut.ExecuteReader();
                if (exlDr.Read())
                {
                    // id 0 marks a product that came from the spreadsheet rather than from stok.
                    // Fields the sheet lacks are set to neutral defaults.
                    urn.id = 0;
                    urn.barkod = Barkod;
                    urn.stokAdi = exlDr["stokAdi"].ToString();
                    urn.kdv = Convert.ToInt16(exlDr["kdv"]);
                    urn.birim = exlDr["birim"].ToString();
                    urn.grupAdi = exlDr["grup"].ToString();
                    urn.maliyet = Convert.ToDecimal(exlDr["maliyet"]);
                    urn.fiyat = Convert.ToDecimal(exlDr["fiyat"]);
                    urn.teraziUrunOmru = 0;
                    urn.resim = "";
                    urn.hizliMenu = false;
                    urn.menuAdi = "";
                }
                exlBaglan.Close();
                exlDr.Close();
            }
            dr.Close();
            Baglanti();
            return urn;
        }
        /// <summary>
        /// Reloads one stok row by barcode, for example after an edit, without the stock-movement
        /// totals or the Excel fallback. An unknown barcode yields a default urun.
        /// </summary>
        public urun guncellenenUrunuListedeDuzelt(string barkodNo)
        {
            urun urn = new urun();
            komut = new SqlCommand("SELECT * FROM stok WHERE barkod = @barkod", Baglan);
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkodNo;
            Baglanti();
            dr = komut.ExecuteReader();
            if (dr.Read())
            {
                urn.id = Convert.ToInt32(dr["id"]);
                urn.barkod = dr["barkod"].ToString();
                urn.stokAdi = dr["stokAdi"].ToString();
                urn.birim = dr["birim"].ToString();
                urn.grupAdi = dr["stokGrup"].ToString();
                urn.kdv = Convert.ToInt32(dr["kdv"]);
                urn.maliyet = Convert.ToDecimal(dr["maliyet"]);
                urn.fiyat = Convert.ToDecimal(dr["satisFiyati_1"]);
                urn.fiyat2 = Convert.ToDecimal(dr["satisFiyati_2"]);
                urn.fiyat3 = Convert.ToDecimal(dr["satisFiyati_3"]);
                urn.hizliMenu = Convert.ToBoolean(dr["hizliMenu"]);
                urn.menuAdi = dr["menu"].ToString();
                urn.resim = dr["resim"].ToString();
                urn.teraziUrunOmru = Convert.ToInt32(dr["teraziUrunOmru"]);
                urn.kritikSeviye = Convert.ToDouble(dr["kritikSeviye"]);
            }
            dr.Close();
            Baglanti();
            return urn;
        }

        /// <summary>
        /// Inserts one cash-register movement and returns the affected row count, which is 1 on
        /// success.
        /// </summary>
        public int kasaHareketiKaydet(kasaHareketi k)
        {
            komut = new SqlCommand("INSERT INTO kasaHaraket(faturano, cariNo, cariAdi, tarih, saat, bankaNo, kasaGiris, kasaCikis, odemeTipi, vardiyaID, haraketTipi)" +
                "VALUES(@faturano, @cariNo, @cariAdi, @tarih, @saat, @bankaNo, @kasaGiris, @kasaCikis, @odemeTipi, @vardiyaID, @haraketTipi)", Baglan);
            komut.Parameters.Add("faturano", SqlDbType.NVarChar).Value = k.faturaNo;
            komut.Parameters.Add("cariNo", SqlDbType.NVarChar).Value = k.cariNo;
            komut.Parameters.Add("cariAdi", SqlDbType.NVarChar).Value = k.cariAdi;
            // tarih must parse with Convert.ToDateTime under the current culture. It is then
            // stored as "yyyy.MM.dd" text.
            komut.Parameters.Add("tarih", SqlDbType.NVarChar).Value = Convert.ToDateTime(k.tarih).ToString("yyyy.MM.dd");
            komut.Parameters.Add("saat", SqlDbType.NVarChar).Value = k.saat;
            komut.Parameters.Add("kasaGiris", SqlDbType.Decimal).Value = k.kasaGiris;
            komut.Parameters.Add("kasaCikis", SqlDbType.Decimal).Value = k.kasaCikis;
            komut.Parameters.Add("odemeTipi", SqlDbType.NVarChar).Value = k.odemeTipi;
            komut.Parameters.Add("vardiyaID", SqlDbType.NVarChar).Value = k.vardiya_id;
            // hareketTipi is written to the haraketTipi bit column. The shift reports count only
            // rows with haraketTipi = 1 as incoming sales payments.
            komut.Parameters.Add("haraketTipi", SqlDbType.Bit).Value = k.hareketTipi;
            komut.Parameters.Add("bankaNo", SqlDbType.NVarChar).Value = k.bankaNo;
            Baglanti();
            int cevap = komut.ExecuteNonQuery();
            Baglanti();
            return cevap;
        }
        /// <summary>
        /// Deletes one cash movement by id. id must be an integer string, and the method returns 0
        /// when no row matched.
        /// </summary>
        public int kasaHareketiSil(string id)
        {

            komut = new SqlCommand("DELETE kasaHaraket WHERE id = @id", Baglan);
            komut.Parameters.Add("id", SqlDbType.Int).Value = Convert.ToInt32(id);
            Baglanti();
            int cevap = komut.ExecuteNonQuery();
            Baglanti();
            return cevap;
        }
        /// <summary>
        /// Returns every cash movement recorded against one invoice number, one object per row.
        /// </summary>
        public List<kasaHareketi> kasaHareketiGetir(string faturaNo)
        {
            List<kasaHareketi> kasaHareketleri = new List<kasaHareketi>();
            kasaHareketi hrt;
            komut = new SqlCommand("SELECT * FROM kasaHaraket WHERE faturaNo = @faturano", Baglan);
            komut.Parameters.Add("faturano", SqlDbType.NVarChar).Value = faturaNo;
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read())
            {
                hrt = new kasaHareketi()
                {
                    id = Convert.ToInt32(dr["id"]),
                    bankaNo = dr["bankaNo"].ToString(),
                    tarih = dr["tarih"].ToString(),
                    saat = dr["saat"].ToString(),
                    cariAdi = dr["cariAdi"].ToString(),
                    cariNo = dr["cariNo"].ToString(),
                    faturaNo = dr["faturaNo"].ToString(),
                    hareketTipi = Convert.ToBoolean(dr["haraketTipi"]),
                    kasaCikis = Convert.ToDecimal(dr["kasaCikis"]),
                    kasaGiris = Convert.ToDecimal(dr["kasaGiris"]),
                    odemeTipi = dr["odemeTipi"].ToString(),
                    vardiya_id = Convert.ToInt32(dr["vardiyaID"])
                };
                kasaHareketleri.Add(hrt);
            }
            dr.Close();
            Baglanti();
            return kasaHareketleri;

        }

        /// <summary>
        /// Looks up a bank's name by its okcBankId. If no bank has that id, ExecuteScalar returns
        /// null and the ToString call below throws.
        /// </summary>
        public string BkmIdyeGoreBankaAdiGetir(int okcBankId)
        {
            komut = new SqlCommand("SELECT bankaAdi FROM banka WHERE okcBankId = @okcBankId", Baglan);
            komut.Parameters.Add("okcBankId", SqlDbType.Int).Value = okcBankId;
            Baglanti();
            var bankAdiObj = komut.ExecuteScalar();
            Baglanti();
            return bankAdiObj.ToString();
        }
        /// <summary>
        /// Loads every bank row. okcBankId goes through string parsing, so a NULL in that column
        /// throws FormatException.
        /// </summary>
        public List<banka> bankaListesi()
        {
            List<banka> bankaListesi = new List<banka>();
            komut = new SqlCommand("SELECT * FROM banka", Baglan);
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read())
            {
                banka _banka = new banka()
                {
                    id = Convert.ToInt32(dr["id"]),
                    bankaAdi = dr["bankaAdi"].ToString(),
                    bakiye = Convert.ToDecimal(dr["bakiye"]),
                    okcBankId = Convert.ToInt32(dr["okcBankId"].ToString())
                };
                bankaListesi.Add(_banka);
            }
            dr.Close();
            Baglanti();
            return bankaListesi;
        }

        /// <summary>
        /// Returns every product group as id/name pairs.
        /// </summary>
        public List<urunGrup> urunGrupListele()
        {
            List<urunGrup> listeTutucu = new List<urunGrup>();
            komut = new SqlCommand("SELECT * FROM stokGrup", Baglan);
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read())
            {
                urunGrup grup = new urunGrup()
                {
                    id = Convert.ToInt32(dr["id"]),
                    grupAdi = dr["grupAdi"].ToString()
                };
                listeTutucu.Add(grup);
            }
            dr.Close();
            Baglanti();
            return listeTutucu;
        }
        /// <summary>
        /// Appends one row to fiyatDegisiklikleri with the product's current cost and first sale
        /// price. The two price-change reports read these rows.
        /// </summary>
        public void FiyatDegisikligiLogla(urun _urun, string tarih, string saat)
        {
            komut = new SqlCommand("INSERT INTO fiyatDegisiklikleri(tarih, saat, barkod, stokAdi, maliyet, satisFiyati)" +
                "VALUES(@tarih, @saat, @barkod, @stokAdi, @maliyet, @satisFiyati)", Baglan);
            komut.Parameters.Add("tarih", SqlDbType.DateTime).Value = tarih;
            komut.Parameters.Add("saat", SqlDbType.NVarChar).Value = saat;
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = _urun.barkod;
            komut.Parameters.Add("stokAdi", SqlDbType.NVarChar).Value = _urun.stokAdi;
            komut.Parameters.Add("maliyet", SqlDbType.Decimal).Value = _urun.maliyet;
            komut.Parameters.Add("satisFiyati", SqlDbType.Decimal).Value = _urun.fiyat;
            Baglanti();

            komut.ExecuteNonQuery();

            Baglanti();
        }

        /// <summary>
        /// Returns the shortcut-menu headings (id and menuAdi) from the menu table.
        /// </summary>
        public List<kisaYolBaslik> urunKisaYolBasliklari()
        {
            List<kisaYolBaslik> baslikListesi = new List<kisaYolBaslik>();
            komut = new SqlCommand("SELECT * FROM menu", Baglan);
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read())
            {
                kisaYolBaslik yeniBaslik = new kisaYolBaslik();
                yeniBaslik.id = Convert.ToInt32(dr["id"]);
                yeniBaslik.baslikAdi = dr["menuAdi"].ToString();
                baslikListesi.Add(yeniBaslik);
            }
            dr.Close();
            Baglanti();
            return baslikListesi;
        }

        /// <summary>
        /// Finds invoices with faturaTuru 0 that contain the barcode. An invoice holding several
        /// lines with that barcode appears once per line because of the inner join.
        /// </summary>
        public DataTable uruneGoreFaturaBul(string barkod)
        {
            dt = new DataTable();
            adaptor = new SqlDataAdapter("SELECT cariNo, f.faturano, f.cariAdi, f.faturatarihi, f.aciklama, f.tutar, f.vardiyaID, (SELECT kullaniciAdi FROM kullanici WHERE id = f.kullaniciID) AS kullaniciAdi, " +
                "f.kullaniciID, f.faturaTuru, f.faturaTipi, f.iskonto FROM fatura AS f INNER JOIN faturaDetay AS fd ON f.faturano = fd.faturano WHERE fd.barkod = @barkod AND f.faturaTuru = 0", Baglan);
            adaptor.SelectCommand.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkod ?? "";
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();
            return dt;
        }

        /// <summary>
        /// Returns barcode, name, computed stock and cost for a stock count. A null stokGrup lists
        /// every product. Any other value, including an empty string, filters on that exact group
        /// name.
        /// </summary>
        public DataTable sayilacakStok(string stokGrup)
        {
            DataTable dt = new DataTable();
            if (stokGrup == null)
            {
                adaptor = new SqlDataAdapter("SELECT barkod, stokAdi, (SELECT COALESCE(SUM(stokGiris) - " +
                "SUM(stokCikis), 0) FROM stokHaraket WHERE barkod = stok.barkod) AS mevcut, maliyet FROM stok", Baglan);
            }
            else
            {
                adaptor = new SqlDataAdapter("SELECT barkod, stokAdi, (SELECT COALESCE(SUM(stokGiris) - " +
                "SUM(stokCikis), 0) FROM stokHaraket WHERE barkod = stok.barkod) AS mevcut, maliyet FROM stok " +
                "WHERE stokGrup = @stokGrup ", Baglan);
                adaptor.SelectCommand.Parameters.Add("stokGrup", SqlDbType.NVarChar).Value = stokGrup;
            }
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();
            return dt;
        }
        /// <summary>
        /// Returns barcode, name, computed stock and cost for one product. An unknown barcode gives
        /// a default urun whose barkod is not set.
        /// </summary>
        public urun sayilacakStokBarkod(string barkod)
        {
            urun urn = new urun();
            komut = new SqlCommand("SELECT barkod, stokAdi, (SELECT COALESCE(SUM(stokGiris) - " +
                "SUM(stokCikis), 0) FROM stokHaraket WHERE barkod = stok.barkod) AS mevcut, maliyet FROM stok " +
                "WHERE barkod = @barkod ", Baglan);
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkod ?? "";
            Baglanti();
            SqlDataReader drSayım = komut.ExecuteReader();
            if (drSayım.Read())
            {
                urn = new urun()
                {
                    barkod = drSayım["barkod"].ToString(),
                    stokAdi = drSayım["stokAdi"].ToString(),
                    mevcut = Convert.ToDouble(drSayım["mevcut"]),
                    maliyet = Convert.ToDecimal(drSayım["maliyet"])
                };
            }
            // Closing the connection also ends drSayım, which is not closed on its own.
            Baglanti();
            return urn;
        }

        /// <summary>
        /// Saves a stock count as one sayimBaslik header plus detail rows, and returns the new
        /// header id. For every detail row it also writes a stokHaraket correction so computed
        /// stock follows the count.
        /// </summary>
        public int sayimKaydet(List<sayimDetay> syd, sayimBaslik syb)
        {
            komut = new SqlCommand("INSERT INTO sayimBaslik(tarih, eksikFiyatFarki, fazlaFiyatFarki)" +
                "VALUES(@tarih, @eksikFiyatFarki, @fazlaFiyatFarki); SELECT SCOPE_IDENTITY()", Baglan);
            komut.Parameters.Add("tarih", SqlDbType.NVarChar).Value = syb.tarih;
            komut.Parameters.Add("eksikFiyatFarki", SqlDbType.Decimal).Value = syb.eksikFiyatFarki;
            komut.Parameters.Add("fazlaFiyatFarki", SqlDbType.Decimal).Value = syb.fazlaFiyatFarki;
            Baglanti();
            // SCOPE_IDENTITY from the header insert becomes sayimId, which the detail rows use as
            // their foreign key and as part of their movement invoice number.
            int sayimId = Convert.ToInt32(komut.ExecuteScalar());
            Baglanti();

            for (int i = 0; i < syd.Count; i++)
            {
                // Each row opens and closes the connection itself. The closing Baglanti below runs
                // after ExecuteNonQuery.
                Baglanti();
                komut = new SqlCommand("INSERT INTO sayimDetay(sayim_id, barkod, stokAdi, mevcut, sayilan, fark, maliyet, fiyatFarki)" +
                    "VALUES(@sayim_id, @barkod, @stokAdi, @mevcut, @sayilan, @fark, @maliyet, @fiyatFarki);" +
                    "INSERT INTO stokHaraket(barkod, stokGiris, stokCikis, faturano, HaraketTipi)" +
                    "VALUES(@barkod, @stokGiris, @stokCikis, @faturano, @HaraketTipi)", Baglan);
                komut.Parameters.Add("sayim_id", SqlDbType.Int).Value = sayimId;
                komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = syd[i].barkod;
                komut.Parameters.Add("stokAdi", SqlDbType.NVarChar).Value = syd[i].stokAdi;
                komut.Parameters.Add("mevcut", SqlDbType.Float).Value = syd[i].mevcut;
                komut.Parameters.Add("sayilan", SqlDbType.Float).Value = syd[i].sayilan;
                komut.Parameters.Add("fark", SqlDbType.Float).Value = syd[i].fark;
                komut.Parameters.Add("maliyet", SqlDbType.Float).Value = syd[i].maliyet;
                komut.Parameters.Add("fiyatFarki", SqlDbType.Decimal).Value = syd[i].fiyatFarki;

                // Zero and negative differences both go down this branch. fark -3 writes stokCikis
                // 3, stokGiris 0 and HaraketTipi 0, while fark 0 writes a movement with both
                // quantities 0.
                if (Convert.ToDouble(syd[i].fark) <= 0) //FARK NEGATİF İSE YAPILACAK ÇIKIŞ
                {
                    komut.Parameters.Add("stokCikis", SqlDbType.Float).Value = Math.Abs(Convert.ToDouble(syd[i].fark));
                    komut.Parameters.Add("stokGiris", SqlDbType.Float).Value = 0;
                    komut.Parameters.Add("HaraketTipi", SqlDbType.Bit).Value = 0;
                }
                else if (Convert.ToDouble(syd[i].fark) > 0) //FARK POZOTİF İSE GİRİŞ YAPILACAK
                {
                    komut.Parameters.Add("stokGiris", SqlDbType.Float).Value = Math.Abs(Convert.ToDouble(syd[i].fark));
                    komut.Parameters.Add("stokCikis", SqlDbType.Float).Value = 0;
                    komut.Parameters.Add("HaraketTipi", SqlDbType.Bit).Value = 1;
                }
                // Example: sayimId 42 gives "SYM42". sayimGuncelle and sayimSil find this count's
                // stock movements through this value.
                komut.Parameters.Add("faturano", SqlDbType.NVarChar).Value = "SYM" + sayimId;
                komut.ExecuteNonQuery();
                Baglanti();
            }
            return sayimId;
        }

        /// <summary>
        /// Rewrites an existing count. It updates the header, and only if a header row matched does
        /// it delete the old details and "SYM"+id movements and reinsert everything from syd. It
        /// returns the header update's row count, and 0 means nothing else was touched.
        /// </summary>
        public int sayimGuncelle(List<sayimDetay> syd, sayimBaslik syb)
        {
            komut = new SqlCommand("UPDATE sayimBaslik SET tarih = @tarih, eksikFiyatFarki = @eksikFiyatFarki, fazlaFiyatFarki = @fazlaFiyatFarki WHERE id = @id", Baglan);
            // The header date passes through Convert.ToDateTime with the current culture and is
            // then sent as "yyyy.MM.dd" text.
            komut.Parameters.Add("tarih", SqlDbType.DateTime).Value = Convert.ToDateTime(syb.tarih).ToString("yyyy.MM.dd");
            komut.Parameters.Add("eksikFiyatFarki", SqlDbType.Decimal).Value = Convert.ToDouble(syb.eksikFiyatFarki);
            komut.Parameters.Add("fazlaFiyatFarki", SqlDbType.Decimal).Value = Convert.ToDouble(syb.fazlaFiyatFarki);
            komut.Parameters.Add("id", SqlDbType.Int).Value = Convert.ToInt32(syb.id);
            Baglanti();
            int tetiklenen = komut.ExecuteNonQuery();
            Baglanti();
            if (tetiklenen > 0)
            {
                // Both deletes run in one batch before the reinserts, so stock movements are
                // rebuilt from scratch rather than adjusted.
                komut = new SqlCommand("DELETE sayimDetay WHERE sayim_id = @sayim_id; DELETE stokHaraket WHERE faturano = @faturaSayim_id", Baglan);
                komut.Parameters.Add("sayim_id", SqlDbType.NVarChar).Value = syb.id;
                komut.Parameters.Add("faturaSayim_id", SqlDbType.NVarChar).Value = "SYM" + syb.id;
                // The connection opened here stays open for every row insert in the loop and is
                // closed once after it.
                Baglanti();
                komut.ExecuteNonQuery();

                for (int i = 0; i < syd.Count; i++)
                {
                    komut = new SqlCommand("INSERT INTO sayimDetay(sayim_id, barkod, stokAdi, mevcut, sayilan, fark, maliyet, fiyatFarki)" +
                        "VALUES(@sayim_id, @barkod, @stokAdi, @mevcut, @sayilan, @fark, @maliyet, @fiyatFarki);" +
                        "INSERT INTO stokHaraket(barkod, stokGiris, stokCikis, faturano, HaraketTipi)" +
                        "VALUES(@barkod, @stokGiris, @stokCikis, @faturano, @HaraketTipi)", Baglan);
                    komut.Parameters.Add("sayim_id", SqlDbType.Int).Value = syb.id;
                    komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = syd[i].barkod;
                    komut.Parameters.Add("stokAdi", SqlDbType.NVarChar).Value = syd[i].stokAdi;
                    komut.Parameters.Add("mevcut", SqlDbType.Float).Value = syd[i].mevcut;
                    komut.Parameters.Add("sayilan", SqlDbType.Float).Value = syd[i].sayilan;
                    komut.Parameters.Add("fark", SqlDbType.Float).Value = syd[i].fark;
                    komut.Parameters.Add("maliyet", SqlDbType.Float).Value = syd[i].maliyet;
                    komut.Parameters.Add("fiyatFarki", SqlDbType.Decimal).Value = syd[i].fiyatFarki;

                    // Same sign rule as in sayimKaydet: fark ≤ 0 becomes an outgoing movement of
                    // |fark| and fark > 0 an incoming one.
                    if (Convert.ToDouble(syd[i].fark) <= 0) //FARK NEGATİF İSE YAPILACAK ÇIKIŞ
                    {
                        komut.Parameters.Add("stokCikis", SqlDbType.Float).Value = Math.Abs(Convert.ToDouble(syd[i].fark));
                        komut.Parameters.Add("stokGiris", SqlDbType.Float).Value = 0;
                        komut.Parameters.Add("HaraketTipi", SqlDbType.Bit).Value = 0;
                    }
                    else if (Convert.ToDouble(syd[i].fark) > 0) //FARK POZOTİF İSE GİRİŞ YAPILACAK
                    {
                        komut.Parameters.Add("stokGiris", SqlDbType.Float).Value = Math.Abs(Convert.ToDouble(syd[i].fark));
                        komut.Parameters.Add("stokCikis", SqlDbType.Float).Value = 0;
                        komut.Parameters.Add("HaraketTipi", SqlDbType.Bit).Value = 1;
                    }
                    komut.Parameters.Add("faturano", SqlDbType.NVarChar).Value = "SYM" + syb.id.ToString();
                    komut.ExecuteNonQuery();
                }
                Baglanti();
            }
            return tetiklenen;
        }

        /// <summary>
        /// Deletes a count's header, its detail rows and its "SYM"+id stock movements in one batch,
        /// and returns the count ExecuteNonQuery reports for that batch.
        /// </summary>
        public int sayimSil(string id)
        {
            komut = new SqlCommand("DELETE sayimBaslik WHERE id = @id; DELETE sayimDetay WHERE sayim_id = @sayim_id; DELETE stokHaraket WHERE faturano = @sayimFaturaNo", Baglan);
            komut.Parameters.Add("id", SqlDbType.Int).Value = id;
            komut.Parameters.Add("sayim_id", SqlDbType.NVarChar).Value = id;
            komut.Parameters.Add("sayimFaturaNo", SqlDbType.NVarChar).Value = "SYM" + id;
            Baglanti();
            int tetiklenen = komut.ExecuteNonQuery();
            Baglanti();
            return tetiklenen;
        }

        /// <summary>
        /// Lists count headers whose tarih lies between the two dates. The strings are parsed with
        /// Convert.ToDateTime under the current culture.
        /// </summary>
        public List<sayimBaslik> sayimListesi(string ilkTarih, string sonTarih)
        {
            List<sayimBaslik> sayimBasliklari = new List<sayimBaslik>();
            sayimBaslik syb;
            komut = new SqlCommand("SELECT * FROM sayimBaslik WHERE tarih BETWEEN @ilkTarih AND @sonTarih", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read())
            {
                syb = new sayimBaslik()
                {
                    id = dr["id"].ToString(),
                    tarih = dr["tarih"].ToString(),
                    eksikFiyatFarki = dr["eksikFiyatFarki"].ToString(),
                    fazlaFiyatFarki = dr["fazlaFiyatFarki"].ToString()
                };
                sayimBasliklari.Add(syb);
            }
            dr.Close();
            Baglanti();
            return sayimBasliklari;
        }

        /// <summary>
        /// Returns a count's detail rows as strings for editing. The sayim_id comparison is sent as
        /// NVarChar and converted by SQL Server.
        /// </summary>
        public List<sayimDetay> sayimUpdate(string id)
        {
            List<sayimDetay> sayimDetaylari = new List<sayimDetay>();
            komut = new SqlCommand("SELECT * FROM sayimDetay WHERE sayim_id = @sayim_id", Baglan);
            komut.Parameters.Add("sayim_id", SqlDbType.NVarChar).Value = id;
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read())
            {
                sayimDetay syd = new sayimDetay()
                {
                    barkod = dr["barkod"].ToString(),
                    stokAdi = dr["stokAdi"].ToString(),
                    sayilan = dr["sayilan"].ToString(),
                    mevcut = dr["mevcut"].ToString(),
                    maliyet = dr["maliyet"].ToString(),
                    fark = dr["fark"].ToString(),
                    fiyatFarki = dr["fiyatFarki"].ToString()
                };
                sayimDetaylari.Add(syd);
            }
            dr.Close();
            Baglanti();
            return sayimDetaylari;
        }

        /// <summary>
        /// Removes from dt every row whose barkod already exists in stok, leaving only products
        /// that are new, and returns the same table instance.
        /// </summary>
        public DataTable mevcutUrunKontrolu(DataTable dt)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                komut = new SqlCommand("SELECT COUNT(barkod) FROM stok WHERE barkod = @barkod", Baglan);
                komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = dt.Rows[i]["barkod"].ToString();
                Baglanti();
                // Convert.ToBoolean on the COUNT result is true for any non-zero count, so one or
                // more matches both drop the row.
                if (Convert.ToBoolean(komut.ExecuteScalar()))
                {
                    // After RemoveAt, the following rows shift down by one. i-- makes the loop
                    // re-examine the same index. Example: with rows A, B, C and B existing, B is
                    // removed at index 1, i goes back to 0, then to 1, and C is checked.
                    dt.Rows.RemoveAt(i);
                    i--;
                }
                Baglanti();
            }
            return dt;
        }

        /// <summary>
        /// Builds ListView rows for the 30 most recent shifts, newest first, with id as Text and
        /// six detail columns in fixed order.
        /// </summary>
        public List<ListViewItem> vardiyaListesi()
        {
            List<ListViewItem> vardiyaListesi = new List<ListViewItem>();
            komut = new SqlCommand("SELECT TOP(30) * FROM vardiya ORDER BY id DESC", Baglan);
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read())
            {
                ListViewItem lst = new ListViewItem();
                lst.Text = dr["id"].ToString();
                lst.SubItems.Add(dr["kasaDevir"].ToString());
                lst.SubItems.Add(dr["baslangic"].ToString());
                lst.SubItems.Add(dr["bitis"].ToString());
                lst.SubItems.Add(dr["baslangicAciklama"].ToString());
                lst.SubItems.Add(dr["bitisAciklama"].ToString());
                lst.SubItems.Add(dr["kontrol"].ToString());

                vardiyaListesi.Add(lst);
            }
            dr.Close();
            Baglanti();
            return vardiyaListesi;
        }

        /// <summary>
        /// Builds the end-of-shift report for one shift id. It runs a series of scalar sums and
        /// three grouped readers on one open connection, then derives subtotals from the formatted
        /// strings. vardiyaNo must be an integer string.
        /// </summary>
        public gunSonuRaporu gunSonuRaporuVardiya(string vardiyaNo)
        {
            gunSonuRaporu gsrp = new gunSonuRaporu();
            // Counts only incoming payments (haraketTipi 1) on retail or sales-invoice rows. The
            // inner join means a payment needs a matching fatura row, and the '00000' invoice
            // number is excluded from sales totals.
            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE k.vardiyaID = @vardiyaNo AND k.haraketTipi = 1 AND k.odemeTipi = 'NAKİT' AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI')", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            Baglanti();
            gsrp.nakitToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));

            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano WHERE k.vardiyaID = @vardiyaNo AND k.haraketTipi = 1 AND k.odemeTipi = 'KREDİ KARTI' AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI')", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            gsrp.krediKartiToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));

            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano WHERE k.vardiyaID = @vardiyaNo AND k.haraketTipi = 1 AND k.odemeTipi = @PayTypeName AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI')", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            // The third payment type's name comes from settings, so ayarlar must have run first.
            // Payments are matched by exact odemeTipi text.
            komut.Parameters.Add("PayTypeName", SqlDbType.NVarChar).Value = ayr.OdemeButonuAdi;
            gsrp.yemekCekiToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));

            komut = new SqlCommand("SELECT COALESCE(SUM(iskonto), 0) FROM fatura WHERE vardiyaID = @vardiyaNo AND (aciklama = 'perakende satış' OR aciklama = 'SATIŞ FATURASI')", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            gsrp.iskontoToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));


            // Starts with the total of invoices whose faturaTipi is 0. The next line subtracts the
            // cash, card and configured-type payments. Example: 500 − (200 + 100 + 50) = 150.
            komut = new SqlCommand("SELECT COALESCE(SUM(tutar), 0) AS Toplam FROM fatura WHERE faturaTipi = 0 AND vardiyaID = @vardiyaNo AND (aciklama = 'perakende satış' OR aciklama = 'SATIŞ FATURASI')", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            gsrp.acikHesapToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));
            gsrp.acikHesapToplami = (Convert.ToDouble(gsrp.acikHesapToplami) - (Convert.ToDouble(gsrp.nakitToplami) + Convert.ToDouble(gsrp.yemekCekiToplami) + Convert.ToDouble(gsrp.krediKartiToplami))).ToString("N");
            // Rows booked with invoice number '00000' are summed separately as cash-in movements.
            // Refund-invoice receipts are added to this figure further down.
            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) AS kasaGiris FROM kasaHaraket WHERE faturano = '00000' AND vardiyaID = @vardiyaNo ", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            gsrp.kasaGirisToplam = Convert.ToDouble(komut.ExecuteScalar()).ToString("N");


            // Cash-out covers every movement of the shift, whatever its invoice number or type.
            komut = new SqlCommand("SELECT COALESCE(SUM(kasaCikis), 0) AS kasaCikis FROM kasaHaraket WHERE vardiyaID = @vardiyaNo", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            gsrp.kasaCikisToplam = Convert.ToDouble(komut.ExecuteScalar()).ToString("N");

            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) AS kasaGiris FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano WHERE k.vardiyaID = @vardiyaNo AND f.aciklama = 'İADE İŞLEMİ'", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            gsrp.kasaGirisToplam = (Convert.ToDouble(gsrp.kasaGirisToplam) + Convert.ToDouble(komut.ExecuteScalar())).ToString("N");
            komut = new SqlCommand("SELECT kasaDevir FROM vardiya WHERE id = @vardiyaNo ", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            // Reads the shift's opening cash. A shift id with no vardiya row makes ExecuteScalar
            // return null, and ToString then throws.
            gsrp.vardiyaKasaDevir = komut.ExecuteScalar().ToString();

            // araToplam = cash + card + configured type + cash-in + opening cash, and sonuc
            // subtracts cash-out. Example: 100 + 50 + 20 + 30 + 200 = 400, minus 40 gives 360.
            gsrp.araToplam = (double.Parse(gsrp.nakitToplami) + double.Parse(gsrp.krediKartiToplami) + double.Parse(gsrp.yemekCekiToplami) + double.Parse(gsrp.kasaGirisToplam) + double.Parse(gsrp.vardiyaKasaDevir)).ToString("N");
            gsrp.sonuc = (double.Parse(gsrp.araToplam) - double.Parse(gsrp.kasaCikisToplam)).ToString("N");
            // Groups sold lines (faturaturu 1) by name and unit price. The same product sold at
            // two prices appears as two rows, and each row total is quantity × price.
            komut = new SqlCommand("SELECT fd.stokAdi, SUM(fd.miktar) AS miktar, fd.fiyat AS fiyat, (sum(fd.miktar) * fd.fiyat) as toplam FROM faturaDetay AS fd INNER JOIN fatura as f ON fd.faturano = f.faturano WHERE f.vardiyaID = @vardiyaNo AND f.faturaturu = 1 AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI') GROUP BY fd.stokAdi, fd.fiyat", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            dr = komut.ExecuteReader();
            double doneStockTotal = 0;
            while (dr.Read())
            {
                ListViewItem lst = new ListViewItem();
                lst.Text = dr["stokAdi"].ToString();
                lst.SubItems.Add(dr["miktar"].ToString());
                lst.SubItems.Add(dr["fiyat"].ToString());
                lst.SubItems.Add(dr["toplam"].ToString());
                doneStockTotal += Convert.ToDouble(dr["toplam"].ToString());
                gsrp.stokSatisListesi.Add(lst);
            }
            gsrp.stokSatisToplami = doneStockTotal.ToString("N");
            dr.Close();


            // Per-user totals sum cash movements on invoices with faturaTipi 0, joining through
            // fatura to the selling user.
            komut = new SqlCommand("SELECT ku.kullaniciAdi, SUM(k.kasaGiris) AS tutar FROM kasaHaraket as k INNER JOIN fatura AS f ON f.faturaNo = k.faturaNo INNER JOIN kullanici AS ku ON f.kullaniciID = ku.id WHERE f.vardiyaID = @vardiyaNo AND f.faturaTipi = 0 AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI') GROUP BY ku.kullaniciAdi", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            dr = komut.ExecuteReader();
            double userSaleTotal = 0;
            while (dr.Read())
            {
                ListViewItem lst = new ListViewItem();
                lst.Text = dr["kullaniciAdi"].ToString();
                lst.SubItems.Add(dr["tutar"].ToString());
                userSaleTotal += Convert.ToDouble(dr["tutar"].ToString());
                gsrp.kullaniciSatisListesi.Add(lst);
            }
            gsrp.kullaniciSatisToplami = userSaleTotal.ToString("N");
            dr.Close();
            // Groups sales by the first two characters of the invoice number. FaturaNoOlustur puts
            // the computer name there, so this yields per-till totals.
            komut = new SqlCommand("SELECT SUBSTRING(k.faturano, 1, 2) as bilgisayarAdi, COALESCE(SUM(kasaGiris), 0) as tutar FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE k.vardiyaID = @vardiyaNo AND k.haraketTipi = 1 AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI') group by SUBSTRING(k.faturano, 1, 2)", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            dr = komut.ExecuteReader();
            double bilgisayarToplam = 0;
            while (dr.Read())
            {
                ListViewItem pcList = new ListViewItem();
                pcList.Text = dr["bilgisayarAdi"].ToString();
                pcList.SubItems.Add(dr["tutar"].ToString());
                gsrp.pcSatislariListesi.Add(pcList);
                bilgisayarToplam += Convert.ToDouble(dr["tutar"]);
            }
            gsrp.bilgisayarSatisToplam = string.Format("{0:N}", Convert.ToDecimal(bilgisayarToplam));
            // Closes the connection opened at the first query. Closing it also ends the last
            // reader, which is not closed separately.
            Baglanti();
            return gsrp;
        }


        /// <summary>
        /// Same report as gunSonuRaporuVardiya but filtered by a date range instead of a shift. It
        /// has no opening-cash term, and the per-user totals come from invoice tutar instead of
        /// cash movements.
        /// </summary>
        public gunSonuRaporu gunSonuRaporuTarih(string ilkTarih, string sonTarih)
        {
            gunSonuRaporu gsrp = new gunSonuRaporu();
            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE k.tarih BETWEEN @ilkTarih AND @sonTarih AND k.haraketTipi = 1 AND k.odemeTipi = 'NAKİT' AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI')", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            Baglanti();
            gsrp.nakitToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));

            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano WHERE k.tarih BETWEEN @ilkTarih AND @sonTarih AND k.haraketTipi = 1 AND k.odemeTipi = 'KREDİ KARTI' AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI')", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            gsrp.krediKartiToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));

            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano WHERE k.tarih BETWEEN @ilkTarih AND @sonTarih AND k.haraketTipi = 1 AND k.odemeTipi = @PayTypeName AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI')", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            komut.Parameters.Add("PayTypeName", SqlDbType.NVarChar).Value = ayr.OdemeButonuAdi;
            gsrp.yemekCekiToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));

            komut = new SqlCommand("SELECT COALESCE(SUM(iskonto), 0) FROM fatura WHERE faturatarihi BETWEEN @ilkTarih AND @sonTarih  AND (aciklama = 'perakende satış' OR aciklama = 'SATIŞ FATURASI') ", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            gsrp.iskontoToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));

            komut = new SqlCommand("SELECT COALESCE(SUM(tutar), 0) AS Toplam FROM fatura WHERE faturaTipi = 0 AND faturatarihi BETWEEN @ilkTarih AND @sonTarih AND (aciklama = 'perakende satış' OR aciklama = 'SATIŞ FATURASI')", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            gsrp.acikHesapToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));
            gsrp.acikHesapToplami = (Convert.ToDouble(gsrp.acikHesapToplami) - (Convert.ToDouble(gsrp.nakitToplami) + Convert.ToDouble(gsrp.yemekCekiToplami) + Convert.ToDouble(gsrp.krediKartiToplami))).ToString("N");
            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) AS kasaGiris FROM kasaHaraket WHERE faturano = '00000' AND tarih BETWEEN @ilkTarih AND @sonTarih ", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            gsrp.kasaGirisToplam = Convert.ToDouble(komut.ExecuteScalar()).ToString("N");

            komut = new SqlCommand("SELECT COALESCE(SUM(kasaCikis), 0) AS kasaCikis FROM kasaHaraket WHERE tarih BETWEEN @ilkTarih AND @sonTarih", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            gsrp.kasaCikisToplam = Convert.ToDouble(komut.ExecuteScalar()).ToString("N");

            // This is the only query here that filters on the unqualified tarih column.
            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) AS kasaGiris FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturaNo = f.faturaNo WHERE tarih BETWEEN @ilkTarih AND @sonTarih AND f.aciklama = 'İADE İŞLEMİ'", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            gsrp.kasaGirisToplam = (Convert.ToDouble(gsrp.kasaGirisToplam) + Convert.ToDouble(komut.ExecuteScalar())).ToString("N");

            // Same as the shift version without vardiyaKasaDevir: cash + card + configured type +
            // cash-in, then minus cash-out.
            gsrp.araToplam = (double.Parse(gsrp.nakitToplami) + double.Parse(gsrp.krediKartiToplami) + double.Parse(gsrp.yemekCekiToplami) + double.Parse(gsrp.kasaGirisToplam)).ToString("N");
            gsrp.sonuc = (double.Parse(gsrp.araToplam) - double.Parse(gsrp.kasaCikisToplam)).ToString("N");
            komut = new SqlCommand("SELECT fd.stokAdi, SUM(fd.miktar) AS miktar, fd.fiyat AS fiyat, (sum(fd.miktar) * fd.fiyat) as toplam FROM faturaDetay AS fd INNER JOIN fatura as f ON fd.faturano = f.faturano WHERE f.faturatarihi BETWEEN @ilkTarih AND @sonTarih AND f.faturaturu = 1 AND (aciklama = 'perakende satış' OR aciklama = 'SATIŞ FATURASI') GROUP BY fd.stokAdi, fd.fiyat", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            dr = komut.ExecuteReader();
            double doneStockTotal = 0;
            while (dr.Read())
            {
                ListViewItem lst = new ListViewItem();
                lst.Text = dr["stokAdi"].ToString();
                lst.SubItems.Add(dr["miktar"].ToString());
                lst.SubItems.Add(dr["fiyat"].ToString());
                lst.SubItems.Add(dr["toplam"].ToString());
                doneStockTotal += Convert.ToDouble(dr["toplam"].ToString());
                gsrp.stokSatisListesi.Add(lst);
            }
            gsrp.stokSatisToplami = doneStockTotal.ToString("N");
            dr.Close();

            // Sums invoice tutar per user for invoices with faturaTipi 0 in the range, then
            // formats each user's amount with "N".
            komut = new SqlCommand("SELECT k.kullaniciAdi, SUM(f.tutar) AS tutar FROM fatura as f INNER JOIN kullanici AS k ON f.kullaniciID = k.id WHERE faturatarihi BETWEEN @ilkTarih AND @sonTarih AND faturaTipi = 0 AND (aciklama = 'perakende satış' OR aciklama = 'SATIŞ FATURASI') GROUP BY kullaniciAdi", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            dr = komut.ExecuteReader();
            double userSaleTotal = 0;
            while (dr.Read())
            {
                ListViewItem lst = new ListViewItem();
                lst.Text = dr["kullaniciAdi"].ToString();
                lst.SubItems.Add(string.Format("{0:N}", Convert.ToDecimal(dr["tutar"].ToString())));
                userSaleTotal += Convert.ToDouble(dr["tutar"].ToString());
                gsrp.kullaniciSatisListesi.Add(lst);
            }
            gsrp.kullaniciSatisToplami = userSaleTotal.ToString("N");
            dr.Close();

            komut = new SqlCommand("SELECT SUBSTRING(k.faturano, 1, 2) as bilgisayarAdi, COALESCE(SUM(kasaGiris), 0) as tutar FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE k.tarih BETWEEN @ilkTarih AND @sonTarih AND k.haraketTipi = 1 AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI') group by SUBSTRING(k.faturano, 1, 2)", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            dr = komut.ExecuteReader();
            double bilgisayarToplam = 0;
            while (dr.Read())
            {
                ListViewItem pcList = new ListViewItem();
                pcList.Text = dr["bilgisayarAdi"].ToString();
                pcList.SubItems.Add(string.Format("{0:N}", Convert.ToDecimal(dr["tutar"])));
                gsrp.pcSatislariListesi.Add(pcList);
                bilgisayarToplam += Convert.ToDouble(dr["tutar"]);
            }
            gsrp.bilgisayarSatisToplam = string.Format("{0:N}", Convert.ToDecimal(bilgisayarToplam));
            Baglanti();
            return gsrp;
        }

        /// <summary>
        /// Returns three ListView rows (cash, card and the configured payment type) with one till's
        /// incoming sales totals. The till is identified by the first two characters of the invoice
        /// number. vardiyaNo 0 selects the date range, and any other value selects that shift and
        /// ignores the dates.
        /// </summary>
        public List<ListViewItem> GetPointDetailReport(string pointName, string ilkTarih, string sonTarih, int vardiyaNo)
        {
            List<ListViewItem> lstViews = new List<ListViewItem>();
            // Opened once here for all three queries and closed once at the end.
            Baglanti();
            if (vardiyaNo == 0)
            {
                komut = new SqlCommand("Select Coalesce(Sum(kasaGiris), 0) From kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE LEFT(k.faturano, 2) = @bilgisayar AND k.tarih BETWEEN @ilkTarih AND @sonTarih AND k.haraketTipi = 1 AND k.odemeTipi = 'NAKİT' AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI')", Baglan);
                komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
                komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
                komut.Parameters.Add("bilgisayar", SqlDbType.NVarChar).Value = pointName;
                ListViewItem lstViewCash = new ListViewItem();
                lstViewCash.Text = "NAKİT";
                // COALESCE guarantees a numeric result, so ToString never sees null. The value is
                // shown unformatted.
                lstViewCash.SubItems.Add(komut.ExecuteScalar().ToString());
                lstViews.Add(lstViewCash);
                komut = new SqlCommand("Select Coalesce(Sum(kasaGiris), 0) From kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE LEFT(k.faturano, 2) = @bilgisayar AND k.tarih BETWEEN @ilkTarih AND @sonTarih AND k.haraketTipi = 1 AND k.odemeTipi = 'KREDİ KARTI' AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI')", Baglan);
                komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
                komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
                komut.Parameters.Add("bilgisayar", SqlDbType.NVarChar).Value = pointName;
                lstViewCash = new ListViewItem();
                lstViewCash.Text = "KREDİ KARTI";
                lstViewCash.SubItems.Add(komut.ExecuteScalar().ToString());
                lstViews.Add(lstViewCash);
                komut = new SqlCommand("Select Coalesce(Sum(kasaGiris), 0) From kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE LEFT(k.faturano, 2) = @bilgisayar AND k.tarih BETWEEN @ilkTarih AND @sonTarih AND k.haraketTipi = 1 AND k.odemeTipi = @PayTypeName AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI')", Baglan);
                komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
                komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
                komut.Parameters.Add("PayTypeName", SqlDbType.NVarChar).Value = ayr.OdemeButonuAdi;
                komut.Parameters.Add("bilgisayar", SqlDbType.NVarChar).Value = pointName;
                lstViewCash = new ListViewItem();
                lstViewCash.Text = ayr.OdemeButonuAdi;
                lstViewCash.SubItems.Add(komut.ExecuteScalar().ToString());
                lstViews.Add(lstViewCash);
            }
            else
            {
                // Shift branch: the dates are not used and only vardiyaID and the till prefix
                // filter the rows.
                komut = new SqlCommand("Select Coalesce(Sum(kasaGiris), 0) From kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE LEFT(k.faturano, 2) = @bilgisayar AND k.vardiyaID = @vardiyaId AND k.haraketTipi = 1 AND k.odemeTipi = 'NAKİT' AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI')", Baglan);
                komut.Parameters.Add("vardiyaID", SqlDbType.Int).Value = vardiyaNo;
                komut.Parameters.Add("bilgisayar", SqlDbType.NVarChar).Value = pointName;
                ListViewItem lstViewCash = new ListViewItem();
                lstViewCash.Text = "NAKİT";
                lstViewCash.SubItems.Add(komut.ExecuteScalar().ToString());
                lstViews.Add(lstViewCash);
                komut = new SqlCommand("Select Coalesce(Sum(kasaGiris), 0) From kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE LEFT(k.faturano, 2) = @bilgisayar AND k.vardiyaID = @vardiyaId AND k.haraketTipi = 1 AND k.odemeTipi = 'KREDİ KARTI' AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI')", Baglan);
                komut.Parameters.Add("vardiyaID", SqlDbType.Int).Value = vardiyaNo;
                komut.Parameters.Add("bilgisayar", SqlDbType.NVarChar).Value = pointName;
                lstViewCash = new ListViewItem();
                lstViewCash.Text = "KREDİ KARTI";
                lstViewCash.SubItems.Add(komut.ExecuteScalar().ToString());
                lstViews.Add(lstViewCash);
                komut = new SqlCommand("Select Coalesce(Sum(kasaGiris), 0) From kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE LEFT(k.faturano, 2) = @bilgisayar AND k.vardiyaID = @vardiyaId AND k.haraketTipi = 1 AND k.odemeTipi = @PayTypeName AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI')", Baglan);
                komut.Parameters.Add("vardiyaID", SqlDbType.Int).Value = vardiyaNo;
                komut.Parameters.Add("bilgisayar", SqlDbType.NVarChar).Value = pointName;
                komut.Parameters.Add("PayTypeName", SqlDbType.NVarChar).Value = ayr.OdemeButonuAdi;
                lstViewCash = new ListViewItem();
                lstViewCash.Text = ayr.OdemeButonuAdi;
                lstViewCash.SubItems.Add(komut.ExecuteScalar().ToString());
                lstViews.Add(lstViewCash);
            }
            Baglanti();
            return lstViews;
        }

        /// <summary>
        /// Returns every registered computer name in table order.
        /// </summary>
        public List<string> bilgisayarListesi()
        {
            List<string> bilgisayarListesi = new List<string>();
            komut = new SqlCommand("SELECT bilgisayarAdi FROM bilgisayar", Baglan);
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read())
            {
                bilgisayarListesi.Add(dr["bilgisayarAdi"].ToString());
            }
            // This Baglanti closes the connection, which also ends the reader still open on it.
            Baglanti();
            return bilgisayarListesi;
        }

        /// <summary>
        /// Builds one ListView row per registered computer with its retail cash, card and
        /// all-payment totals over the date range. It calls bilgisayarListesi first, which opens
        /// and closes the connection itself.
        /// </summary>
        public List<ListViewItem> bilgisayarSatislari(string ilkTarih, string sonTarih)
        {
            List<string> bilgisayarListesi = this.bilgisayarListesi();
            List<ListViewItem> bilgisayarRapor = new List<ListViewItem>();
            for (int i = 0; i < bilgisayarListesi.Count; i++)
            {
                ListViewItem lst = new ListViewItem();
                Baglanti();
                // Text stays empty, so the computer name becomes the second column and the three
                // totals the third to fifth.
                lst.SubItems.Add(bilgisayarListesi[i]);

                komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE k.tarih BETWEEN @ilkTarih AND @sonTarih AND k.haraketTipi = 1 AND k.odemeTipi = 'NAKİT' AND k.faturano != '00000' AND f.aciklama = 'perakende satış' AND SUBSTRING(k.faturano, 1, 2) = @bilgisayar", Baglan);
                komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
                komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
                komut.Parameters.Add("bilgisayar", SqlDbType.NVarChar).Value = bilgisayarListesi[i];
                lst.SubItems.Add(komut.ExecuteScalar().ToString());
                // The command is reused with new text. Its three parameters stay attached, so only
                // the payment filter changes between the queries.
                komut.CommandText = "SELECT COALESCE(SUM(kasaGiris), 0) FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE k.tarih BETWEEN @ilkTarih AND @sonTarih AND k.haraketTipi = 1 AND k.odemeTipi = 'KREDİ KARTI' AND k.faturano != '00000' AND f.aciklama = 'perakende satış' AND SUBSTRING(k.faturano, 1, 2) = @bilgisayar";
                lst.SubItems.Add(komut.ExecuteScalar().ToString());
                // With no odemeTipi filter, this third figure is the till's total over all payment
                // types.
                komut.CommandText = "SELECT COALESCE(SUM(kasaGiris), 0) FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE k.tarih BETWEEN @ilkTarih AND @sonTarih AND k.haraketTipi = 1 AND k.faturano != '00000' AND f.aciklama = 'perakende satış' AND SUBSTRING(k.faturano, 1, 2) = @bilgisayar";
                lst.SubItems.Add(komut.ExecuteScalar().ToString());
                Baglanti();
                bilgisayarRapor.Add(lst);
            }
            return bilgisayarRapor;
        }

        /// <summary>
        /// Copies the settings object into Properties.Settings and saves it.
        /// </summary>
        public void ayarlariKaydet(ayarlarNesnesi ayr)
        {
            Properties.Settings.Default.firmaAdi = ayr.firmaAdi;
            Properties.Settings.Default.adres = ayr.adres;
            Properties.Settings.Default.yaziciAdi = ayr.yaziciAdi;
            Properties.Settings.Default.BarkodYaziciAdi = ayr.barkodYaziciAdi;
            Properties.Settings.Default.yedekPath = ayr.yedekPath;
            // Boolean and numeric settings are held as strings in ayarlarNesnesi and parsed here.
            // They must be "True"/"False" (any case) or integers, or Parse throws before Save
            // runs.
            Properties.Settings.Default.satisOtoYazdir = bool.Parse(ayr.satisOtoYazdir);
            Properties.Settings.Default.teraziProgramYolu = ayr.teraziProgramYolu;
            Properties.Settings.Default.excellYolu = ayr.excellYolu;
            Properties.Settings.Default.comPort = ayr.comPort;
            Properties.Settings.Default.yaziciDizayn = ayr.yaziciDizayn;
            Properties.Settings.Default.tezgahTerazisi = bool.Parse(ayr.tezgahTerazisi);
            Properties.Settings.Default.teraziBayrakkodu = ayr.teraziBayrakKodu;
            Properties.Settings.Default.msComPort = ayr.msComPort;
            Properties.Settings.Default.msAktif = bool.Parse(ayr.msAktif);
            Properties.Settings.Default.msTuru = ayr.msTuru;
            Properties.Settings.Default.msMesaj = ayr.msMesaj;
            Properties.Settings.Default.teraziMarkasi = ayr.teraziMarkasi;
            Properties.Settings.Default.firmaResim = ayr.firmaResmi;
            Properties.Settings.Default.satisEkraniYerlesim = int.Parse(ayr.satisEkraniYerlesim);
            Properties.Settings.Default.cekmece = bool.Parse(ayr.cekmece);
            Properties.Settings.Default.cekmeceBaglantiNoktasi = ayr.cekmeceBaglantiNoktasi;
            Properties.Settings.Default.cekmeceKomutu = ayr.cekmeceKomutu;
            Properties.Settings.Default.baglantiTuru = ayr.baglantiTuru;
            Properties.Settings.Default.teraziGonderiHizi = ayr.teraziGonderimHizi;
            Properties.Settings.Default.bilgisayarAdi = ayr.bilgisayarAdi;
            Properties.Settings.Default.kisayolButonSayisi = ayr.kisayolButtonSayisi;
            Properties.Settings.Default.callerId = ayr.callerId;
            Properties.Settings.Default.okcKullanimi = ayr.okcKullanimi;
            Properties.Settings.Default.okcCihazAdi = ayr.okcCihazAdi;
            Properties.Settings.Default.kısaYolButonFontSize = ayr.kisaYolButtonSize;
            Properties.Settings.Default.AndroidCid = ayr.AndroidCid;
            Properties.Settings.Default.Port = ayr.PortNumber;
            Properties.Settings.Default.YazdirmaSecenegi = ayr.YazdirmaSecenegi;
            Properties.Settings.Default.OdemeButonuAdi = ayr.OdemeButonuAdi;
            Properties.Settings.Default.OkcAppIp = ayr.OkcAppIp;
            Properties.Settings.Default.OkcAppPort = ayr.OkcAppPort;
            Properties.Settings.Default.TezgahTeraziEkrani = ayr.TezgahTeraziEkrani;
            Properties.Settings.Default.MutfakYazicisi = ayr.MutfakYazicisi;
            Properties.Settings.Default.MutfakYazicisiAktif = ayr.MutfakYazicisiAktif;
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Builds a fresh settings snapshot from Properties.Settings, stores it in the ayr field
        /// for the other methods, and returns it.
        /// </summary>
        public ayarlarNesnesi ayarlar()
        {
            ayr = new ayarlarNesnesi();
            ayr.dataSource = Properties.Settings.Default.dataSource;
            ayr.user_id = Properties.Settings.Default.user_id;
            ayr.password = Properties.Settings.Default.password;
            ayr.database = Properties.Settings.Default.dataBase;
            ayr.IntegratedSecurity = Properties.Settings.Default.integratedSecurity.ToString();
            ayr.firmaAdi = Properties.Settings.Default.firmaAdi;
            ayr.adres = Properties.Settings.Default.adres;
            ayr.yaziciAdi = Properties.Settings.Default.yaziciAdi;
            ayr.barkodYaziciAdi = Properties.Settings.Default.BarkodYaziciAdi;
            ayr.yedekPath = Properties.Settings.Default.yedekPath;
            // Booleans are turned into "True"/"False" text, which bool.Parse in ayarlariKaydet
            // reads back unchanged.
            ayr.satisOtoYazdir = Properties.Settings.Default.satisOtoYazdir.ToString();
            ayr.teraziProgramYolu = Properties.Settings.Default.teraziProgramYolu;
            ayr.teraziGonderimHizi = Properties.Settings.Default.teraziGonderiHizi;
            ayr.excellYolu = Properties.Settings.Default.excellYolu;
            ayr.comPort = Properties.Settings.Default.comPort;
            ayr.yaziciDizayn = Properties.Settings.Default.yaziciDizayn;
            ayr.tezgahTerazisi = Properties.Settings.Default.tezgahTerazisi.ToString();
            ayr.teraziBayrakKodu = Properties.Settings.Default.teraziBayrakkodu;
            ayr.msComPort = Properties.Settings.Default.msComPort;
            ayr.msAktif = Properties.Settings.Default.msAktif.ToString();
            ayr.msTuru = Properties.Settings.Default.msTuru;
            ayr.msMesaj = Properties.Settings.Default.msMesaj;
            ayr.teraziMarkasi = Properties.Settings.Default.teraziMarkasi;
            ayr.firmaResmi = Properties.Settings.Default.firmaResim;
            ayr.satisEkraniYerlesim = Properties.Settings.Default.satisEkraniYerlesim.ToString();
            ayr.cekmece = Properties.Settings.Default.cekmece.ToString();
            ayr.cekmeceBaglantiNoktasi = Properties.Settings.Default.cekmeceBaglantiNoktasi;
            ayr.cekmeceKomutu = Properties.Settings.Default.cekmeceKomutu;
            ayr.baglantiTuru = Properties.Settings.Default.baglantiTuru;
            ayr.bilgisayarAdi = Properties.Settings.Default.bilgisayarAdi;
            ayr.kisayolButtonSayisi = Properties.Settings.Default.kisayolButonSayisi;
            ayr.callerId = Properties.Settings.Default.callerId;
            ayr.okcKullanimi = Properties.Settings.Default.okcKullanimi;
            ayr.okcCihazAdi = Properties.Settings.Default.okcCihazAdi.ToString();
            ayr.kisaYolButtonSize = Properties.Settings.Default.kısaYolButonFontSize;
            ayr.AndroidCid = Properties.Settings.Default.AndroidCid;
            ayr.PortNumber = Properties.Settings.Default.Port;
            ayr.YazdirmaSecenegi = Properties.Settings.Default.YazdirmaSecenegi;
            ayr.OdemeButonuAdi = Properties.Settings.Default.OdemeButonuAdi;
            ayr.OkcAppIp = Properties.Settings.Default.OkcAppIp;
            ayr.OkcAppPort = Properties.Settings.Default.OkcAppPort;
            ayr.TezgahTeraziEkrani = Properties.Settings.Default.TezgahTeraziEkrani;
            ayr.MutfakYazicisi = Properties.Settings.Default.MutfakYazicisi;
            ayr.MutfakYazicisiAktif = Properties.Settings.Default.MutfakYazicisiAktif;
            return ayr;
        }
        /// <summary>
        /// Stores the database version string in user settings. versiyonGuncellemesi reads it back.
        /// </summary>
        public void veritabaniVersiyonu(string versiyon)
        {
            Properties.Settings.Default.dbVersiyon = versiyon;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Lists invoices filtered by a customer-name substring, a date range, type, exact
        /// description and till, with each seller's name attached.
        /// </summary>
        public DataTable faturaListele(string cariAdi, string ilkTarih, string sonTarih, bool faturaTuru, string aciklama, string bilgisayarAdi)
        {
            DataTable dt = new DataTable();
            // The till filter compares the first two characters of faturano with bilgisayarAdi, so
            // only invoices numbered with that prefix are returned.
            komut = new SqlCommand("SELECT *, (SELECT kullaniciAdi FROM kullanici WHERE id = fatura.kullaniciID) as kullaniciAdi FROM fatura WHERE cariAdi LIKE @cariAdi AND faturatarihi BETWEEN @ilkTarih AND @sonTarih AND faturaTuru = @faturaTuru AND aciklama = @aciklama AND SUBSTRING(faturano, 1, 2) = @bilgisayarAdi ORDER BY faturatarihi, saat DESC", Baglan);
            komut.Parameters.Add("cariAdi", SqlDbType.NVarChar).Value = "%" + cariAdi + "%";
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            komut.Parameters.Add("faturaTuru", SqlDbType.Bit).Value = faturaTuru;
            komut.Parameters.Add("aciklama", SqlDbType.NVarChar).Value = aciklama;
            komut.Parameters.Add("bilgisayarAdi", SqlDbType.NVarChar).Value = bilgisayarAdi;
            Baglanti();
            dt.Load(komut.ExecuteReader());
            Baglanti();
            return dt;
        }

        /// <summary>
        /// Loads one invoice header by number. If none matches, an empty faturaNesnesi is returned.
        /// The Boolean fields come from bit columns through their "True"/"False" text.
        /// </summary>
        public faturaNesnesi duzeltilenFaturaDondur(string faturaNo)
        {
            faturaNesnesi ftr = new faturaNesnesi();
            komut = new SqlCommand("SELECT * FROM fatura WHERE faturano = @faturaNo", Baglan);
            komut.Parameters.Add("faturaNo", SqlDbType.NVarChar).Value = faturaNo;
            Baglanti();
            dr = komut.ExecuteReader();
            if (dr.Read())
            {
                ftr.cariNo = dr["cariNo"].ToString();
                ftr.cariAdi = dr["cariAdi"].ToString();
                ftr.aciklama = dr["aciklama"].ToString();
                ftr.faturaTarihi = dr["faturatarihi"].ToString();
                ftr.id = Convert.ToInt32(dr["id"].ToString());
                ftr.iskonto = dr["iskonto"].ToString();
                ftr.kullanici_id = dr["kullaniciID"].ToString();
                ftr.saat = dr["saat"].ToString();
                ftr.vardiya_id = dr["vardiyaID"].ToString();
                ftr.tutar = dr["tutar"].ToString();
                ftr.faturaTipi = Convert.ToBoolean(dr["faturaTipi"].ToString());
                ftr.faturaTuru = Convert.ToBoolean(dr["faturaTuru"].ToString());
            }
            // Closes directly instead of through Baglanti, and the still-open reader ends with the
            // connection.
            Baglan.Close();
            return ftr;
        }
        /// <summary>
        /// Saves an invoice by running the header command that faturaNesnesiKaydet builds. It then
        /// deletes any existing detail and stock-movement rows for the invoice number and writes
        /// them again line by line, so saving an edit replaces the earlier lines. It always returns
        /// an empty string.
        /// </summary>
        public string faturaKaydet(faturaNesnesi ft, bool yeniKayit)
        {
            faturaNesnesi ftr = new faturaNesnesi();
            komut = ftr.faturaNesnesiKaydet(ft, yeniKayit);
            komut.Connection = Baglan;
            Baglanti();
            komut.ExecuteNonQuery();
            faturaDetayNesnesi fdt = new faturaDetayNesnesi();
            // The delete commands come from the detail and movement helpers. They must run after
            // the header save and before the loop, or the reinserted lines would be removed or
            // doubled.
            komut = fdt.faturaDetayVarsaSil(ft.faturaNo);
            komut.Connection = Baglan;
            komut.ExecuteNonQuery();
            StokHareketNesnesi shnsn = new StokHareketNesnesi();
            komut = shnsn.StokHareketVarsaSil(ft.faturaNo);
            komut.Connection = Baglan;
            komut.ExecuteNonQuery();
            SqlCommand[] cm;
            for (int i = 0; i < ft.faturaDetay.Count; i++)
            {
                cm = fdt.faturaDetayKaydet(ft.faturaDetay[i]);
                cm[0].Connection = Baglan;
                cm[0].ExecuteNonQuery();
                // The second command from faturaDetayKaydet runs only when faturaTuru is false.
                if (!ft.faturaTuru)
                {
                    cm[1].Connection = Baglan;
                    cm[1].ExecuteNonQuery();
                }
                // stokHareket is indexed in step with faturaDetay, so it must hold at least as
                // many entries or this throws ArgumentOutOfRangeException.
                SqlCommand sqlCommand = shnsn.stokHareketKaydet(ft.stokHareket[i]);
                sqlCommand.Connection = Baglan;
                sqlCommand.ExecuteNonQuery();
            }
            Baglanti();
            return "";
        }
        /// <summary>
        /// Deletes one invoice line by its id and returns the affected row count.
        /// </summary>
        public int FaturaDetaySatirSil(faturaDetayNesnesi faturaDetay)
        {
            komut = new SqlCommand("DELETE faturaDetay WHERE id = @id", Baglan);
            komut.Parameters.Add("id", SqlDbType.Int).Value = faturaDetay.id;
            Baglanti();
            int sonuc = komut.ExecuteNonQuery();
            Baglanti();
            return sonuc;
        }
        /// <summary>
        /// Runs the stored procedure ortalamaMaliyet and returns its first value as text. fiyat and
        /// miktar must parse with the current culture.
        /// </summary>
        public string ortalamaMaliyetGet(string barkod, string fiyat, string miktar, string faturaNo)
        {
            komut = new SqlCommand("EXEC ortalamaMaliyet @barkod, @fiyat, @miktar, @faturaNo", Baglan);
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkod;
            komut.Parameters.Add("fiyat", SqlDbType.Money).Value = Convert.ToDecimal(fiyat);
            komut.Parameters.Add("miktar", SqlDbType.Float).Value = double.Parse(miktar);
            komut.Parameters.Add("faturaNo", SqlDbType.NVarChar).Value = faturaNo;
            Baglanti();
            string ortalamaMaliyet = komut.ExecuteScalar().ToString();
            Baglanti();
            return ortalamaMaliyet;
        }
        /// <summary>
        /// Returns every detail line of one invoice. A null number is sent as an empty string.
        /// </summary>
        public DataTable faturaDetayListesi(string faturaNo)
        {
            DataTable dt = new DataTable();
            adaptor = new SqlDataAdapter("SELECT * FROM faturaDetay WHERE faturano = @faturano", Baglan);
            adaptor.SelectCommand.Parameters.Add("faturano", SqlDbType.NVarChar).Value = faturaNo ?? "";
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();


            return dt;
        }
        /// <summary>
        /// Deletes an invoice's header, lines, stock movements and cash movements, and returns the
        /// sum of the four affected counts. Example: 1 header, 3 lines, 3 movements and 1 payment
        /// give 8.
        /// </summary>
        public int faturaSil(string faturaNo)
        {
            int tetiklenenSayisi = 0;
            Baglanti();
            komut = new SqlCommand("DELETE fatura WHERE faturano = @faturano", Baglan);
            komut.Parameters.Add("faturano", SqlDbType.NVarChar).Value = faturaNo;
            tetiklenenSayisi += komut.ExecuteNonQuery();
            komut = new SqlCommand("DELETE faturaDetay WHERE faturano = @faturano", Baglan);
            komut.Parameters.Add("faturano", SqlDbType.NVarChar).Value = faturaNo;
            tetiklenenSayisi += komut.ExecuteNonQuery();
            komut = new SqlCommand("DELETE stokHaraket WHERE faturano = @faturano", Baglan);
            komut.Parameters.Add("faturano", SqlDbType.NVarChar).Value = faturaNo;
            tetiklenenSayisi += komut.ExecuteNonQuery();
            komut = new SqlCommand("DELETE kasaHaraket WHERE faturano = @faturano", Baglan);
            komut.Parameters.Add("faturano", SqlDbType.NVarChar).Value = faturaNo;
            tetiklenenSayisi += komut.ExecuteNonQuery();
            Baglanti();
            return tetiklenenSayisi;
        }

        /// <summary>
        /// Returns every row of the kullanici table.
        /// </summary>
        public DataTable kullaniciList()
        {
            dt = new DataTable();
            adaptor = new SqlDataAdapter("SELECT * FROM kullanici", Baglan);
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();
            return dt;
        }
        /// <summary>
        /// Inserts a user and returns the affected row count. yetki_id must be an integer string.
        /// </summary>
        public int kullaniciKaydet(kullanici k)
        {
            int result = 0;
            using (komut = new SqlCommand("INSERT INTO kullanici (kullaniciAdi, sifre, yetki_id)" +
                "VALUES(@kullaniciAdi, @sifre, @yetki_id)", Baglan))
            {
                komut.Parameters.Add("kullaniciAdi", SqlDbType.NVarChar).Value = k.kullaniciAdi;
                komut.Parameters.Add("sifre", SqlDbType.NVarChar).Value = k.sifre;
                komut.Parameters.Add("yetki_id", SqlDbType.Int).Value = int.Parse(k.yetki_id);
                Baglanti();
                result = komut.ExecuteNonQuery();
                Baglanti();
            }
            return result;
        }

        /// <summary>
        /// Updates name, role and password by kullanici_id. It returns the same object when exactly
        /// one row changed, and null otherwise.
        /// </summary>
        public kullanici kullaniciGuncelle(kullanici kullanici)
        {
            komut = new SqlCommand("UPDATE kullanici SET kullaniciAdi = @kullaniciAdi, yetki_id = @yetki_id, sifre = @sifre WHERE id = @id", Baglan);
            komut.Parameters.Add("kullaniciAdi", SqlDbType.NVarChar).Value = kullanici.kullaniciAdi;
            komut.Parameters.Add("yetki_id", SqlDbType.Int).Value = kullanici.yetki_id;
            komut.Parameters.Add("sifre", SqlDbType.NVarChar).Value = kullanici.sifre;
            komut.Parameters.Add("id", SqlDbType.Int).Value = kullanici.kullanici_id;
            Baglanti();

            int rowCount = komut.ExecuteNonQuery();

            Baglanti();

            if (rowCount == 1)
                return kullanici;
            else
                return null;
        }

        /// <summary>
        /// Deletes a user by numeric id and returns the number of rows removed.
        /// </summary>
        public int kullaniciSil(string id)
        {
            int result = 0;
            using (komut = new SqlCommand("DELETE FROM kullanici WHERE id = @id", Baglan))
            {
                komut.Parameters.Add("id", SqlDbType.Int).Value = int.Parse(id);
                Baglanti();
                result = komut.ExecuteNonQuery();
                Baglanti();
            }
            return result;
        }

        /// <summary>
        /// Counts users whose role id is 1. The schema upgrade seeds 'YÖNETİCİ' as the first row of
        /// the identity(1,1) roles table, so this counts users holding that role.
        /// </summary>
        public int kullaniciSilmeDenetimi()
        {
            using (komut = new SqlCommand("SELECT COUNT(id) FROM kullanici WHERE yetki_id = @yetki_id", Baglan))
            {
                komut.Parameters.Add("yetki_id", SqlDbType.Int).Value = 1;
                Baglanti();
                var dataObj = komut.ExecuteScalar();
                Baglanti();
                return Convert.ToInt32(dataObj);
            }
        }
        /// <summary>
        /// Returns the role id of one user. For an unknown id, ExecuteScalar gives null and
        /// Convert.ToInt32 turns that into 0.
        /// </summary>
        public int kullaniciSilmeDenetimi2(string id)
        {
            using (komut = new SqlCommand("SELECT yetki_id FROM kullanici WHERE id = @id", Baglan))
            {
                komut.Parameters.Add("id", SqlDbType.Int).Value = int.Parse(id);
                Baglanti();
                var dataObj = komut.ExecuteScalar();
                Baglanti();
                return Convert.ToInt32(dataObj);
            }
        }

        /// <summary>
        /// Inserts a new customer (id 0) or updates an existing one, then rereads it by phone to
        /// return it with its database id. It returns null when a new customer's phone already
        /// exists or when no row changed.
        /// </summary>
        public CariDto cariKayit(CariDto cr)
        {
            // Null tax and address fields become empty strings before they are bound as
            // parameters.
            cr.TaxNumber = cr.TaxNumber == null ? "" : cr.TaxNumber;
            cr.TaxOffice = cr.TaxOffice == null ? "" : cr.TaxOffice;
            cr.Address = cr.Address == null ? "" : cr.Address;
            int tetiklenme = 0;
            if (cr.id == 0)
            {
                komut = new SqlCommand("SELECT COUNT(telefon) FROM cari WHERE telefon = @telefon", Baglan);
                komut.Parameters.Add("@telefon", SqlDbType.NVarChar).Value = cr.Phone ?? "";
                Baglanti();
                short result = Convert.ToInt16(komut.ExecuteScalar());
                Baglanti();
                // A new customer is inserted only when no customer has the same phone; otherwise
                // tetiklenme stays 0 and the method returns null.
                if (result == 0)
                {
                    komut = new SqlCommand("INSERT INTO cari(cariAdi, telefon, adres, grup, TaxNumber, TaxOffice, bakiye)" +
                        "VALUES(@cariAdi, @telefon, @adres, @grup, @TaxNumber, @TaxOffice, '0')", Baglan);
                    komut.Parameters.Add("@cariAdi", SqlDbType.NVarChar).Value = cr.Name;
                    komut.Parameters.Add("@telefon", SqlDbType.NVarChar).Value = cr.Phone;
                    komut.Parameters.Add("@adres", SqlDbType.NVarChar).Value = cr.Address;
                    komut.Parameters.Add("TaxNumber", SqlDbType.NVarChar).Value = cr.TaxNumber;
                    komut.Parameters.Add("TaxOffice", SqlDbType.NVarChar).Value = cr.TaxOffice;
                    komut.Parameters.Add("@grup", SqlDbType.NVarChar).Value = cr.Group;
                    Baglanti();
                    tetiklenme = komut.ExecuteNonQuery();
                    Baglanti();
                }
            }
            else
            {
                komut = new SqlCommand("UPDATE cari SET cariAdi = @cariAdi, telefon = @telefon, adres = @adres, grup = @grup, TaxNumber = @TaxNumber, TaxOffice = @TaxOffice WHERE id = @id", Baglan);
                komut.Parameters.Add("@cariAdi", SqlDbType.NVarChar).Value = cr.Name;
                komut.Parameters.Add("@telefon", SqlDbType.NVarChar).Value = cr.Phone;
                komut.Parameters.Add("@adres", SqlDbType.NVarChar).Value = cr.Address;
                komut.Parameters.Add("TaxNumber", SqlDbType.NVarChar).Value = cr.TaxNumber;
                komut.Parameters.Add("TaxOffice", SqlDbType.NVarChar).Value = cr.TaxOffice;
                komut.Parameters.Add("@grup", SqlDbType.NVarChar).Value = cr.Group;
                komut.Parameters.Add("@id", SqlDbType.Int).Value = cr.id;
                Baglanti();
                tetiklenme = komut.ExecuteNonQuery();
                Baglanti();
            }
            if (tetiklenme > 0)
            {
                // The reread is keyed on phone, so the id returned is the first row with that
                // phone.
                komut = new SqlCommand("select * from cari where telefon = @telefon", Baglan);
                komut.Parameters.Add("@telefon", SqlDbType.NVarChar).Value = cr.Phone;
                Baglanti();
                SqlDataReader dr = komut.ExecuteReader();
                if (dr.Read())
                {
                    cr.id = Convert.ToInt32(dr["id"]);
                    // Closing the connection here also ends the local reader, which hides the
                    // shared dr field.
                    Baglanti();
                    return cr;
                }
                Baglanti();
                return null;
            }
            return null;
        }
        /// <summary>
        /// Returns a role's name by numeric id. An unknown id makes ExecuteScalar return null, and
        /// ToString then throws.
        /// </summary>
        public string YetkiAdiGetir(string id)
        {
            komut = new SqlCommand("SELECT yetkiAdi FROM yetkiler WHERE id = @id", Baglan);
            komut.Parameters.Add("id", SqlDbType.Int).Value = int.Parse(id);
            Baglanti();
            var objYetki = komut.ExecuteScalar();
            Baglanti();
            return objYetki.ToString();
        }
        /// <summary>
        /// Loads every role with its permission flags. Each bit column becomes a bool through its
        /// "True"/"False" text, and a NULL flag would make bool.Parse throw.
        /// </summary>
        public List<yetkiler> yetkiListesi()
        {
            komut = new SqlCommand("SELECT * FROM yetkiler", Baglan);
            Baglanti();
            List<yetkiler> yetkiListesi = new List<yetkiler>();
            dr = komut.ExecuteReader();

            while (dr.Read())
            {
                yetkiler yetki = new yetkiler();
                yetki.id = dr["id"].ToString();
                yetki.yetkiAdi = dr["YetkiAdi"].ToString();
                yetki.urunlereGiris = bool.Parse(dr["urunlereGiris"].ToString());
                yetki.satinAlmaGiris = bool.Parse(dr["satinAlmaGiris"].ToString());
                yetki.sayimYapGiris = bool.Parse(dr["sayimYapGiris"].ToString());
                // The satisYapGiris column maps to the property satisYapmaGiris.
                yetki.satisYapmaGiris = bool.Parse(dr["satisYapGiris"].ToString());
                yetki.kasaIslemleriGiris = bool.Parse(dr["kasaIslemleriGiris"].ToString());
                yetki.ayarlarGiris = bool.Parse(dr["ayarlarGiris"].ToString());
                yetki.raporlarGiris = bool.Parse(dr["raporlarGiris"].ToString());
                yetki.fiyatDegistir = bool.Parse(dr["fiyatDegistir"].ToString());
                yetki.satisBul = bool.Parse(dr["satisBul"].ToString());
                yetki.musteriSec = bool.Parse(dr["musteriSec"].ToString());
                yetki.direkSatis = bool.Parse(dr["direkSatis"].ToString());
                yetki.satisDuzelt = bool.Parse(dr["satisDuzelt"].ToString());
                yetki.satisSil = bool.Parse(dr["satisSil"].ToString());
                yetki.kasaGiris = bool.Parse(dr["kasaGiris"].ToString());
                yetki.kasaCikis = bool.Parse(dr["kasaCikis"].ToString());
                yetki.kasaHareketiDuzelt = bool.Parse(dr["kasaHareketiDuzelt"].ToString());
                yetki.kasaHareketiSil = bool.Parse(dr["kasaHareketiSil"].ToString());
                yetki.satinAlmaYap = bool.Parse(dr["satinAlmaYap"].ToString());
                yetki.firmayaIadeYap = bool.Parse(dr["firmayaIadeYap"].ToString());
                yetki.islemiSil = bool.Parse(dr["islemiSil"].ToString());
                yetki.islemiDuzelt = bool.Parse(dr["islemiDuzelt"].ToString());
                yetki.sadeceSatisYap = bool.Parse(dr["sadeceSatisYap"].ToString());
                yetki.iskontoYap = bool.Parse(dr["iskontoYap"].ToString());
                yetki.veresiyeSatisYap = bool.Parse(dr["veresiyeSatisYap"].ToString());
                yetkiListesi.Add(yetki);
            }
            dr.Close();
            Baglanti();
            return yetkiListesi;
        }

        /// <summary>
        /// Inserts a role when yt.id is null or empty, otherwise updates the row with that id. The
        /// shared flag parameters are added after the branch because both statements use the same
        /// names. It returns the affected row count.
        /// </summary>
        public int yetkiKaydet(yetkiler yt)
        {
            if (string.IsNullOrEmpty(yt.id)) //yeni kayıt
            {
                komut = new SqlCommand("INSERT INTO yetkiler(yetkiAdi, urunlereGiris, satinAlmaGiris, sayimYapGiris, satisYapGiris, kasaIslemleriGiris, ayarlarGiris, raporlarGiris, fiyatDegistir, satisBul, musteriSec, direkSatis, satisDuzelt, satisSil, kasaGiris, kasaCikis, kasaHareketiDuzelt, kasaHareketiSil, satinAlmaYap, firmayaIadeYap, islemiSil, islemiDuzelt, sadeceSatisYap, iskontoYap, veresiyeSatisYap)" +
                    "VALUES(@yetkiAdi, @urunlereGiris, @satinAlmaGiris, @sayimYapGiris, @satisYapGiris, @kasaIslemleriGiris, @ayarlarGiris, @raporlarGiris, @fiyatDegistir, @satisBul, @musteriSec, @direkSatis, @satisDuzelt, @satisSil, @kasaGiris, @kasaCikis, @kasaHareketiDuzelt, @kasaHareketiSil, @satinAlmaYap, @firmayaIadeYap, @islemiSil, @islemiDuzelt, @sadeceSatisYap, @iskontoYap, @veresiyeSatisYap)", Baglan);
            }
            else //kayıt güncelle
            {
                komut = new SqlCommand("UPDATE yetkiler SET yetkiAdi = @yetkiAdi, urunlereGiris = @urunlereGiris, satinAlmaGiris = @satinAlmaGiris, sayimYapGiris = @sayimYapGiris, satisYapGiris = @satisYapGiris, kasaIslemleriGiris = @kasaIslemleriGiris, ayarlarGiris = @ayarlarGiris, raporlarGiris = @raporlarGiris, fiyatDegistir = @fiyatDegistir, satisBul = @satisBul, musteriSec = @musteriSec, direkSatis = @direkSatis, satisDuzelt = @satisDuzelt, satisSil = @satisSil, kasaGiris = @kasaGiris, kasaCikis = @kasaCikis, kasaHareketiDuzelt = @kasaHareketiDuzelt, kasaHareketiSil = @kasaHareketiSil, satinAlmaYap = @satinAlmaYap, firmayaIadeYap = @firmayaIadeYap, islemiSil = @islemiSil, islemiDuzelt = @islemiDuzelt, sadeceSatisYap = @sadeceSatisYap, iskontoYap = @iskontoYap, veresiyeSatisYap = @veresiyeSatisYap WHERE id = @id", Baglan);
                // Only the update uses @id, so only that branch adds it.
                komut.Parameters.Add("id", SqlDbType.NVarChar).Value = yt.id;
            }
            komut.Parameters.Add("yetkiAdi", SqlDbType.NVarChar).Value = yt.yetkiAdi;
            komut.Parameters.Add("urunlereGiris", SqlDbType.Bit).Value = yt.urunlereGiris;
            komut.Parameters.Add("satinAlmaGiris", SqlDbType.Bit).Value = yt.satinAlmaGiris;
            komut.Parameters.Add("sayimYapGiris", SqlDbType.Bit).Value = yt.sayimYapGiris;
            komut.Parameters.Add("satisYapGiris", SqlDbType.Bit).Value = yt.satisYapmaGiris;
            komut.Parameters.Add("kasaIslemleriGiris", SqlDbType.Bit).Value = yt.kasaIslemleriGiris;
            komut.Parameters.Add("ayarlarGiris", SqlDbType.Bit).Value = yt.ayarlarGiris;
            komut.Parameters.Add("raporlarGiris", SqlDbType.Bit).Value = yt.raporlarGiris;
            komut.Parameters.Add("fiyatDegistir", SqlDbType.Bit).Value = yt.fiyatDegistir;
            komut.Parameters.Add("satisBul", SqlDbType.Bit).Value = yt.satisBul;
            komut.Parameters.Add("musteriSec", SqlDbType.Bit).Value = yt.musteriSec;
            komut.Parameters.Add("direkSatis", SqlDbType.Bit).Value = yt.direkSatis;
            komut.Parameters.Add("satisDuzelt", SqlDbType.Bit).Value = yt.satisDuzelt;
            komut.Parameters.Add("satisSil", SqlDbType.Bit).Value = yt.satisSil;
            komut.Parameters.Add("kasaGiris", SqlDbType.Bit).Value = yt.kasaGiris;
            komut.Parameters.Add("kasaCikis", SqlDbType.Bit).Value = yt.kasaCikis;
            komut.Parameters.Add("kasaHareketiDuzelt", SqlDbType.Bit).Value = yt.kasaHareketiDuzelt;
            komut.Parameters.Add("kasaHareketiSil", SqlDbType.Bit).Value = yt.kasaHareketiSil;
            komut.Parameters.Add("satinAlmaYap", SqlDbType.Bit).Value = yt.satinAlmaYap;
            komut.Parameters.Add("firmayaIadeYap", SqlDbType.Bit).Value = yt.firmayaIadeYap;
            komut.Parameters.Add("islemiSil", SqlDbType.Bit).Value = yt.islemiSil;
            komut.Parameters.Add("islemiDuzelt", SqlDbType.Bit).Value = yt.islemiDuzelt;
            komut.Parameters.Add("sadeceSatisYap", SqlDbType.Bit).Value = yt.sadeceSatisYap;
            komut.Parameters.Add("iskontoYap", SqlDbType.Bit).Value = yt.iskontoYap;
            komut.Parameters.Add("veresiyeSatisYap", SqlDbType.Bit).Value = yt.veresiyeSatisYap;
            Baglanti();
            int result = komut.ExecuteNonQuery();
            Baglanti();
            return result;
        }
        /// <summary>
        /// Deletes a role. On failure it shows a MessageBox and returns 0, so the caller gets no
        /// exception.
        /// </summary>
        public int yetkiSil(string yetki_id)
        {
            int result = 0;
            komut = new SqlCommand("DELETE FROM yetkiler WHERE id = @yetki_id", Baglan);
            komut.Parameters.Add("yetki_id", SqlDbType.Int).Value = int.Parse(yetki_id);
            Baglanti();
            try
            {
                result = komut.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The exception text is compared in full with the server's foreign-key conflict
                // message for kullanici.yetki_id. A role still assigned to users gets the Turkish
                // notice, and any other error text is shown as is.
                if (ex.Message == "The DELETE statement conflicted with the REFERENCE constraint \"FK__kullanici__yetki__34C8D9D1\". The conflict occurred in database \"ZalriliaBarkod\", table \"dbo.kullanici\", column 'yetki_id'.\r\nThe statement has been terminated.")
                {
                    MessageBox.Show("BU YETKİ KULLANILIYOR BU YÜZDEN SİLİNEMEZ...");
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // The exception is caught, so this closing Baglanti runs on both paths and keeps the
            // connection pairing intact.
            Baglanti();
            return result;
        }
        /// <summary>
        /// Inserts a customer group. A null or empty name returns 0 without touching the database.
        /// </summary>
        public int cariGrupAdiKaydet(string grupAdi)
        {
            if (!string.IsNullOrEmpty(grupAdi))
            {
                komut = new SqlCommand("INSERT INTO cariGrup (grupAdi)" +
               "VALUES(@grupAdi)", Baglan);
                komut.Parameters.Add("grupAdi", SqlDbType.NVarChar).Value = grupAdi;
                Baglanti();
                int result = komut.ExecuteNonQuery();
                Baglanti();
                return result;
            }
            return 0;
        }

        /// <summary>
        /// Renames a customer group by id. id must be an integer string.
        /// </summary>
        public int cariGrupAdiGuncelle(string id, string grupAdi)
        {
            komut = new SqlCommand("UPDATE cariGrup SET grupAdi = @grupAdi WHERE id = @id", Baglan);
            komut.Parameters.Add("grupAdi", SqlDbType.NVarChar).Value = grupAdi;
            komut.Parameters.Add("id", SqlDbType.NVarChar).Value = int.Parse(id);
            Baglanti();
            int result = komut.ExecuteNonQuery();
            Baglanti();
            return result;
        }
        /// <summary>
        /// Deletes a customer group by id and returns the affected row count.
        /// </summary>
        public int cariGrupAdiSil(string id)
        {
            komut = new SqlCommand("DELETE cariGrup WHERE id = @id", Baglan);
            komut.Parameters.Add("id", SqlDbType.Int).Value = int.Parse(id);
            Baglanti();
            int result = komut.ExecuteNonQuery();
            Baglanti();
            return result;
        }

        /// <summary>
        /// A null group returns all customers. Any other value, including an empty string, filters
        /// on that exact group.
        /// </summary>
        public DataTable carilerListesiGetir(string grupAdi)
        {
            DataTable dt = new DataTable();
            if (grupAdi != null)
            {
                adaptor = new SqlDataAdapter("SELECT * FROM cari WHERE grup = @grup", Baglan);
                adaptor.SelectCommand.Parameters.Add("grup", SqlDbType.NVarChar).Value = grupAdi;
                Baglanti();
                adaptor.Fill(dt);
                Baglanti();
            }
            else
            {
                adaptor = new SqlDataAdapter("SELECT * FROM cari", Baglan);
                Baglanti();
                adaptor.Fill(dt);
                Baglanti();
            }
            return dt;
        }
        /// <summary>
        /// Matches customers whose name contains the input, using a LIKE pattern of the form
        /// %text%.
        /// </summary>
        public DataTable CariGetirIsim(string cariAdi)
        {
            DataTable dt = new DataTable();
            adaptor = new SqlDataAdapter("SELECT * FROM cari WHERE cariAdi LIKE @cariAdi", Baglan);
            adaptor.SelectCommand.Parameters.Add("cariAdi", SqlDbType.NVarChar).Value = "%" + cariAdi + "%";
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();
            return dt;
        }

        /// <summary>
        /// Loads one customer by id. Id "0" returns null without a query, as does an id with no
        /// row.
        /// </summary>
        public CariDto CariGetirId(string Id)
        {
            if (Id == "0")
            {
                return null;
            }
            komut = new SqlCommand("SELECT * FROM cari WHERE id = @cariNo", Baglan);
            komut.Parameters.Add("cariNo", SqlDbType.NVarChar).Value = Id;
            Baglanti();
            dr = komut.ExecuteReader();
            try
            {
                CariDto cr = null;
                if (dr.Read())
                {
                    cr = new CariDto()
                    {
                        id = Convert.ToInt32(dr["id"]),
                        Name = dr["cariAdi"].ToString(),
                        Phone = dr["telefon"].ToString(),
                        Address = dr["adres"].ToString(),
                        Group = dr["grup"].ToString(),
                        TaxNumber = dr["TaxNumber"].ToString(),
                        TaxOffice = dr["TaxOffice"].ToString()
                    };
                }
                Baglanti();
                return cr;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads a product's stock level, critical level and name from its movements. A product
        /// with no movements gives no joined row, so the returned object keeps its default fields.
        /// </summary>
        public stokAdetUyari urunStokBilgisi(string barkodNo)
        {
            stokAdetUyari sAdt = new stokAdetUyari();

            komut = new SqlCommand("SELECT COALESCE((SUM(sh.stokGiris) - SUM(sh.stokCikis)), 0) AS miktar, s.kritikSeviye, s.stokAdi FROM stokHaraket AS sh INNER JOIN stok AS s ON sh.barkod = s.barkod " +
                " WHERE s.barkod = @barkod group by s.kritikSeviye, s.stokAdi", Baglan);
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkodNo;
            Baglanti();
            dr = komut.ExecuteReader();
            if (dr.Read())
            {
                sAdt.stokAdi = dr["stokAdi"].ToString();
                sAdt.stokMiktari = dr["miktar"].ToString();
                sAdt.kritikSeviye = dr["kritikSeviye"].ToString();
            }
            Baglanti();
            return sAdt;
        }
        /// <summary>
        /// Counts retail sales (faturaTuru 1) in the shift with the highest id, whatever its
        /// kontrol value, and returns the count as text.
        /// </summary>
        public string satisSayisi()
        {
            komut = new SqlCommand("SELECT COUNT(*) FROM fatura WHERE faturaTuru = 1 AND aciklama = 'perakende satış' AND vardiyaID = (SELECT MAX(id) FROM vardiya)", Baglan);
            Baglanti();
            string satisSayisi = komut.ExecuteScalar().ToString();
            Baglanti();
            return satisSayisi;
        }
        #region CARI
        /// <summary>
        /// Lists customers with five columns. Unlike carilerListesiGetir, both null and empty
        /// string mean no group filter.
        /// </summary>
        public DataTable cariListesi(string grup)
        {
            dt = new DataTable();
            if (string.IsNullOrEmpty(grup))
            {
                adaptor = new SqlDataAdapter("SELECT id, cariAdi, telefon, adres, grup FROM cari", Baglan);
                Baglanti();
                adaptor.Fill(dt);
                Baglanti();
            }
            else
            {
                adaptor = new SqlDataAdapter("SELECT id, cariAdi, telefon, adres, grup FROM cari WHERE grup = @grup ", Baglan);
                adaptor.SelectCommand.Parameters.Add("grup", SqlDbType.NVarChar).Value = grup;
                Baglanti();
                adaptor.Fill(dt);
                Baglanti();
            }
            return dt;
        }

        /// <summary>
        /// Runs the cariExtre procedure, which versiyonGuncellemesi redefines. It merges the
        /// customer's invoices and cash movements and keeps those dated within the range.
        /// </summary>
        public DataTable cariExtresi(string cariNo, string ilkTarih, string sonTarih)
        {
            DataTable dt = new DataTable();
            komut = new SqlCommand("EXEC cariExtre @cariNo, @ilkTarih, @sonTarih", Baglan);
            komut.Parameters.Add("cariNo", SqlDbType.NVarChar).Value = cariNo;
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih).ToString("yyyy.MM.dd");
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih).ToString("yyyy.MM.dd");
            Baglanti();
            dt.Load(komut.ExecuteReader());
            Baglanti();
            return dt;

        }

        #endregion

        #region YETKİ
        /// <summary>
        /// Loads the permission flags of the role assigned to a user. An unknown user yields a new
        /// yetkiler with its default values.
        /// </summary>
        public yetkiler yetkiDurumu(string id)
        {
            yetkiler yt = new yetkiler();
            komut = new SqlCommand("SELECT * FROM kullanici AS k INNER JOIN yetkiler AS y ON k.yetki_id = y.id WHERE k.id = @kullanici_id", Baglan);
            komut.Parameters.Add("kullanici_id", SqlDbType.Int).Value = int.Parse(id);
            Baglanti();
            dr = komut.ExecuteReader();
            if (dr.Read())
            {
                yt.yetkiAdi = dr["yetkiAdi"].ToString();
                yt.urunlereGiris = bool.Parse(dr["urunlereGiris"].ToString());
                yt.satinAlmaGiris = bool.Parse(dr["satinAlmaGiris"].ToString());
                yt.sayimYapGiris = bool.Parse(dr["sayimYapGiris"].ToString());
                yt.satisYapmaGiris = bool.Parse(dr["satisYapGiris"].ToString());
                yt.kasaIslemleriGiris = bool.Parse(dr["kasaIslemleriGiris"].ToString());
                yt.ayarlarGiris = bool.Parse(dr["ayarlarGiris"].ToString());
                yt.raporlarGiris = bool.Parse(dr["raporlarGiris"].ToString());
                yt.satisBul = bool.Parse(dr["satisBul"].ToString());
                yt.satisDuzelt = bool.Parse(dr["satisDuzelt"].ToString());
                yt.satisSil = bool.Parse(dr["satisSil"].ToString());
                yt.fiyatDegistir = bool.Parse(dr["fiyatDegistir"].ToString());
                yt.musteriSec = bool.Parse(dr["musteriSec"].ToString());
                yt.direkSatis = bool.Parse(dr["direkSatis"].ToString());
                yt.kasaCikis = bool.Parse(dr["kasaCikis"].ToString());
                yt.kasaGiris = bool.Parse(dr["kasaGiris"].ToString());
                yt.kasaHareketiDuzelt = bool.Parse(dr["kasaHareketiDuzelt"].ToString());
                yt.kasaHareketiSil = bool.Parse(dr["kasaHareketiSil"].ToString());
                yt.satinAlmaYap = bool.Parse(dr["satinAlmaYap"].ToString());
                yt.firmayaIadeYap = bool.Parse(dr["firmayaIadeYap"].ToString());
                yt.islemiSil = bool.Parse(dr["islemiSil"].ToString());
                yt.islemiDuzelt = bool.Parse(dr["islemiDuzelt"].ToString());
                yt.sadeceSatisYap = bool.Parse(dr["sadeceSatisYap"].ToString());
                yt.iskontoYap = bool.Parse(dr["iskontoYap"].ToString());
                yt.veresiyeSatisYap = bool.Parse(dr["veresiyeSatisYap"].ToString());
            }
            // Closing the connection ends the reader, so the dr.Close that follows has nothing
            // left to close.
            Baglanti();
            dr.Close();
            return yt;
        }
        #endregion
        /// <summary>
        /// Registers a computer name and returns "ok", or the exception message when the insert
        /// fails. The upgrade makes the column unique and nvarchar(3), so a duplicate or a longer
        /// name is reported through that message.
        /// </summary>
        public string bilgisayarAdiKaydet(string bilgisayarAdi)
        {
            string result = "ok";
            komut = new SqlCommand("INSERT INTO bilgisayar(bilgisayarAdi)VALUES(@bilgisayarAdi)", Baglan);
            komut.Parameters.Add("bilgisayarAdi", SqlDbType.NVarChar).Value = bilgisayarAdi;
            Baglanti();
            try
            {
                komut.ExecuteNonQuery();
                result = "ok";
            }
            catch (Exception ex)
            {

                result = ex.Message;
            }
            finally
            {
                // The finally block guarantees the closing toggle on both paths, keeping the
                // open/close pairing intact.
                Baglanti();
            }
            return result;
        }

        /// <summary>
        /// Applies schema changes step by step according to the stored database version. dbVersion
        /// is read once, so every block whose threshold exceeds it runs in ascending order within
        /// this one call, and each block saves its new version string.
        /// </summary>
        public void versiyonGuncellemesi()
        {
            // Strips "v" and the dots to get a comparable integer. Example: "v2.1.1" becomes 211,
            // so the blocks for 221, 223, 225 and 235 all run.
            int dbVersion = int.Parse(Properties.Settings.Default.dbVersiyon.Replace("v", string.Empty).Replace(".", string.Empty));
            if (dbVersion < 204)
            {
                // Creates the roles table, seeds the first role, links kullanici to it through
                // yetki_id (default 1) and drops the old per-user permission columns. This all
                // runs as one batch.
                komut = new SqlCommand("CREATE TABLE yetkiler(id int primary key not null identity(1, 1), yetkiAdi nvarchar(25) not null, " +
                    "urunlereGiris bit not null, satinAlmaGiris bit not null, sayimYapGiris bit not null, satisYapGiris bit not null, " +
                    "kasaIslemleriGiris bit not null, ayarlarGiris bit not null, raporlarGiris bit not null, fiyatDegistir bit " +
                    "not null, satisBul bit Not null, musteriSec bit not null, direkSatis bit not null, satisDuzelt bit not null, satisSil bit not null, " +
                    "kasaGiris bit not null, kasaCikis bit not null, kasaHareketiDuzelt bit not null, kasaHareketiSil bit not null, satinAlmaYap bit not null, " +
                    "firmayaIadeYap bit not null, islemiSil bit not null, islemiDuzelt bit not null, sadeceSatisYap bit not null, iskontoYap bit not null, veresiyeSatisYap bit not null);" +
                    "INSERT INTO yetkiler(yetkiAdi, urunlereGiris, satinAlmaGiris, sayimYapGiris, satisYapGiris, kasaIslemleriGiris, ayarlarGiris, " +
                    "raporlarGiris, fiyatDegistir, satisBul, musteriSec, direkSatis, satisDuzelt, satisSil, kasaGiris, kasaCikis, kasaHareketiDuzelt, kasaHareketiSil, " +
                    "satinAlmaYap, firmayaIadeYap, islemiSil, islemiDuzelt, sadeceSatisYap, iskontoYap, veresiyeSatisYap)VALUES" +
                    "('YÖNETİCİ', 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 1, 1);" +
                    "ALTER TABLE kullanici ADD yetki_id int not null DEFAULT(1) FOREIGN KEY REFERENCES yetkiler(id);" +
                    "ALTER TABLE kullanici DROP COLUMN satinAlma;" +
                    "ALTER TABLE kullanici DROP COLUMN satisYapma;" +
                    "ALTER TABLE kullanici DROP COLUMN kasaIslemleri;" +
                    "ALTER TABLE kullanici DROP COLUMN raporAlma;" +
                    "ALTER TABLE kullanici DROP COLUMN urunlereGiris;" +
                    "ALTER TABLE kullanici DROP COLUMN iadeAlma;" +
                    "ALTER TABLE kullanici DROP COLUMN iskontoYapma;" +
                    "ALTER TABLE kullanici DROP COLUMN acikHesaplar;" +
                    "ALTER TABLE kullanici DROP COLUMN ayarlaraGirmek;" +
                    "ALTER TABLE kullanici DROP COLUMN sadeceSatisYap", Baglan);
                Baglanti();
                komut.ExecuteNonQuery();
                Baglanti();
                // Widens faturano to 25 characters in all four tables that carry it, then adds the
                // computer-name table and the scale PLU table.
                komut.CommandText = "ALTER TABLE fatura ALTER COLUMN faturano nvarchar(25);" +
                    "ALTER TABLE faturaDetay ALTER COLUMN faturano nvarchar(25);" +
                    "ALTER TABLE kasaHaraket ALTER COLUMN faturano nvarchar(25);" +
                    "ALTER TABLE stokHaraket ALTER COLUMN faturano nvarchar(25);" +
                    "CREATE TABLE bilgisayar(id int Primary key not null identity(1,1), bilgisayarAdi nvarchar(3) not null unique);" +
                    "CREATE TABLE pluTablosu(pluNo int primary key not null identity(1, 1), stokId int not null)";
                Baglanti();
                komut.ExecuteNonQuery();
                Baglanti();
                Properties.Settings.Default.dbVersiyon = "v2.0.4";
                Properties.Settings.Default.Save();
            }
            if (dbVersion < 211)
            {
                // Adds the user-audit table that kullaniciDenetimSatirEkle and
                // kullaniciDenetimRaporu use, plus the okcBankId column on banka.
                komut = new SqlCommand("CREATE TABLE kullaniciDenetimi(id int primary key identity(1,1) not null, " +
                    "kullaniciId int not null, tarih datetime not null, saat time(2) not null , islem nvarchar(250) not null); " +
                    "ALTER TABLE banka ADD okcBankId int Default(0)", Baglan);
                Baglanti();
                komut.ExecuteNonQuery();
                Baglanti();
                Properties.Settings.Default.dbVersiyon = "v2.1.1";
                Properties.Settings.Default.Save();
            }
            // This step only records the version and makes no schema change.
            if (dbVersion < 221)
            {
                Properties.Settings.Default.dbVersiyon = "v2.2.1";
                Properties.Settings.Default.Save();
            }
            if (dbVersion < 223)
            {
                // Creates the price-change log that FiyatDegisikligiLogla writes and the two
                // price-change reports read.
                komut = new SqlCommand("CREATE TABLE fiyatDegisiklikleri(id int Primary key not null identity(1,1), tarih datetime, saat nvarchar(10) not null, barkod nvarchar(25) NOT NULL, stokAdi nvarchar(150), maliyet decimal(8,2) not null, satisFiyati decimal(8,2) not null)", Baglan);
                Baglanti();
                komut.ExecuteNonQuery();
                Baglanti();
                Properties.Settings.Default.dbVersiyon = "v2.2.2";
                Properties.Settings.Default.Save();
            }
            if (dbVersion < 225)
            {
                //Fiş Tasarımı
                komut = new SqlCommand("CREATE TABLE PrintDesing(Id int Primary key not null identity(1, 1), DesingName nvarchar(150) not null, DesingString nvarchar(max) not null)", Baglan);
                Baglanti();
                komut.ExecuteNonQuery();
                Baglanti();
                // Seeds one receipt design. Its text holds layout tags and {…} placeholders that
                // the printing code fills in.
                komut = new SqlCommand("INSERT INTO PrintDesing(DesingName, DesingString) " +
                    "VALUES('Fiş', 'BİLGİ FİŞİ\r\n<O><B><F32>{Firma Adı}</B></F>\r\n{Firma Adresi}\r\n<L>Müşteri : {Müşteri Adı}\r\nFiş No : {Fiş No}\r\nTarih : {Tarih}\r\nSaat : {Saat}\r\n------------------------------------------------\r\n[List]\r\n{Ürün Adı}<T>{Miktar}{Birim}<T>{Satır Toplamı}\r\n------------------------------------------------\r\n<T><T><T><B><F32>TUTAR : {Fiş Toplamı}\r\n<S>\r\n* Değişim fiş ile yapılmaktadır</S>\r\n<O><N></B>YİNE BEKLERİZ\r\n\r\n<K>\r\n')", Baglan);
                Baglanti();
                komut.ExecuteNonQuery();
                Baglanti();

                Properties.Settings.Default.dbVersiyon = "v2.2.5";
                Properties.Settings.Default.Save();
            }
            if (dbVersion < 235)
            {
                // Adds the tax-section column that GetStokGroupId reads, then sets it to 0 for
                // every existing group.
                komut = new SqlCommand("ALTER TABLE stokGrup ADD OkcTaxSectionId int", Baglan);
                Baglanti();
                komut.ExecuteNonQuery();
                Baglanti();
                komut = new SqlCommand("UPDATE stokGrup SET OkcTaxSectionId = 0", Baglan);
                Baglanti();
                komut.ExecuteNonQuery();
                Baglanti();
                // Redefines cariExtre to union invoices with cash movements for the customer,
                // tagged 'Kasa Hareketi (odemeTipi)', and returns those in the date range.
                komut = new SqlCommand("ALTER PROCEDURE [dbo].[cariExtre]" +
                    "  @cariNo nvarchar(10), @ilkTarih datetime, @sonTarih datetime AS DECLARE @cariExtre TABLE (id int identity(1, 1)," +
                    "aciklama nvarchar(50),faturano nvarchar(25), tarih datetime, saat time(2), tutar numeric(18, 2) ) " +
                    "BEGIN INSERT INTO @cariExtre (faturano, aciklama, tarih, saat, tutar) SELECT faturano, aciklama, faturatarihi, " +
                    "saat, tutar FROM fatura WHERE cariNo = @cariNo; INSERT INTO @cariExtre (faturano, aciklama, tarih, saat, tutar) SELECT faturano, " +
                    "'Kasa Hareketi (' + odemeTipi + ')', tarih, saat, kasaCikis + kasaGiris FROM kasaHaraket WHERE cariNo = @cariNo; SELECT * FROM @cariExtre WHERE tarih BETWEEN @ilkTarih " +
                    "AND @sonTarih ORDER BY faturano, tarih, saat, id DESC; END", Baglan);

                Baglanti();
                komut.ExecuteNonQuery();
                Baglanti();
                Properties.Settings.Default.dbVersiyon = "v2.3.5";
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Lists PLU numbers with their linked product. The LEFT JOIN keeps a PLU whose stokId no
        /// longer matches a product, with null product columns.
        /// </summary>
        public DataTable pluListesi()
        {
            dt = new DataTable();
            adaptor = new SqlDataAdapter("SELECT p.pluNo, s.barkod, s.stokAdi, s.satisFiyati_1, s.teraziUrunOmru, s.id FROM pluTablosu AS p LEFT JOIN stok AS s ON p.stokId = s.id ORDER BY p.pluNo", Baglan);
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();
            return dt;
        }

        /// <summary>
        /// Gives a PLU number to every stock item that has none yet and whose 7-character barcode
        /// starts with the configured two-character scale flag code. Each match goes through
        /// pluSatiriKaydet one by one.
        /// </summary>
        public void yeniPlular()
        {
            dt = new DataTable();
            adaptor = new SqlDataAdapter("SELECT p.pluNo, s.id, s.barkod, s.stokAdi, s.satisFiyati_1, s.teraziUrunOmru FROM stok AS s " +
                "left JOIN pluTablosu AS p ON s.id = p.stokId where SUBSTRING(s.barkod, 1, 2) = @bayrakKodu and LEN(s.barkod) = 7 and p.pluNo is null", Baglan);
            // Reads ayr, so ayarlar must have run first. A null flag code is sent as an empty
            // string, which no two-character prefix equals.
            adaptor.SelectCommand.Parameters.Add("bayrakKodu", SqlDbType.NVarChar).Value = ayr.teraziBayrakKodu ?? "";
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                pluSatiriKaydet(dt.Rows[i]["id"].ToString());
            }
        }
        /// <summary>
        /// Assigns the next PLU number to a stock id. The number is the current row count plus one,
        /// so with 5 rows the new PLU is 6. It always returns 0.
        /// </summary>
        public int pluSatiriKaydet(string id)
        {
            komut = new SqlCommand("Select Count(*) From pluTablosu", Baglan);
            Baglanti();
            // COUNT(*) comes back as an int, so the cast succeeds.
            int pluNo = (int)komut.ExecuteScalar();
            pluNo++;
            komut = new SqlCommand("INSERT INTO pluTablosu(pluNo, stokId)VALUES(@pluNo, @stokId)", Baglan);
            komut.Parameters.Add("pluNo", SqlDbType.Int).Value = pluNo;
            komut.Parameters.Add("stokId", SqlDbType.Int).Value = id;
            komut.ExecuteNonQuery();
            Baglanti();
            return 0;
        }

        /// <summary>
        /// Points an existing PLU number at another stock id. Both arguments must be integer
        /// strings.
        /// </summary>
        public int pluTablosuGuncelle(string _pluNo, string _stokId)
        {
            int stokId = int.Parse(_stokId);
            int pluNo = int.Parse(_pluNo);
            komut = new SqlCommand("UPDATE pluTablosu SET stokId = @stokId WHERE pluNo = @pluNo", Baglan);
            komut.Parameters.Add("stokId", SqlDbType.Int).Value = stokId;
            komut.Parameters.Add("pluNo", SqlDbType.Int).Value = pluNo;
            Baglanti();
            int tetiklenen = komut.ExecuteNonQuery();
            Baglanti();
            return tetiklenen;
        }


        /// <summary>
        /// Lists one user's audit entries in a date range as ListView rows (user, action, date,
        /// time). The array is sized to the row count.
        /// </summary>
        public ListViewItem[] kullaniciDenetimRaporu(string kullaniciId, string ilkTarih, string sonTarih)
        {
            dt = new DataTable();
            string sorguString = "SELECT k.kullaniciAdi, kd.islem, kd.tarih, kd.saat FROM kullaniciDenetimi kd INNER JOIN kullanici k ON k.id = kd.kullaniciId WHERE kd.kullaniciId = @kullaniciId " +
                "AND kd.tarih BETWEEN @ilkTarih AND @sonTarih ";
            adaptor = new SqlDataAdapter(sorguString, Baglan);
            adaptor.SelectCommand.Parameters.Add("kullaniciId", SqlDbType.NVarChar).Value = kullaniciId ?? "";
            // The bounds are sent as "yyyy-MM-dd" text after culture-based parsing, so an entry
            // timed later on the last day is compared against midnight.
            adaptor.SelectCommand.Parameters.Add("ilkTarih", SqlDbType.NVarChar).Value = Convert.ToDateTime(ilkTarih).ToString("yyyy-MM-dd");
            adaptor.SelectCommand.Parameters.Add("sonTarih", SqlDbType.NVarChar).Value = Convert.ToDateTime(sonTarih).ToString("yyyy-MM-dd");
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();

            ListViewItem[] lstItm = new ListViewItem[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ListViewItem lst = new ListViewItem();
                lst.Text = dt.Rows[i]["kullaniciAdi"].ToString();
                lst.SubItems.Add(dt.Rows[i]["islem"].ToString());
                lst.SubItems.Add(dt.Rows[i]["tarih"].ToString());
                lst.SubItems.Add(dt.Rows[i]["saat"].ToString());
                lstItm[i] = lst;
            }
            return lstItm;
        }
        /// <summary>
        /// Appends one audit entry. kullaniciId must be an integer string, and tarih is sent as
        /// "yyyy.MM.dd" text.
        /// </summary>
        public int kullaniciDenetimSatirEkle(string kullaniciId, string islem, string tarih, string saat)
        {
            komut = new SqlCommand("INSERT INTO kullaniciDenetimi (kullaniciId, islem, tarih, saat)" +
                "VALUES(@kullaniciId, @islem, @tarih, @saat)", Baglan);
            komut.Parameters.Add("kullaniciId", SqlDbType.Int).Value = int.Parse(kullaniciId);
            komut.Parameters.Add("islem", SqlDbType.NVarChar).Value = islem;
            komut.Parameters.Add("tarih", SqlDbType.DateTime).Value = Convert.ToDateTime(tarih).ToString("yyyy.MM.dd");
            komut.Parameters.Add("saat", SqlDbType.Time).Value = saat;
            Baglanti();
            int tetiklenen = komut.ExecuteNonQuery();
            Baglanti();
            return tetiklenen;
        }

        /// <summary>
        /// Sums invoice discounts for a shift or, when vardiyaNo is "0", for a date range. Unlike
        /// the profit queries, it sums every invoice regardless of aciklama or type. The total is
        /// returned formatted with "N".
        /// </summary>
        string iskontolarToplamı(string vardiyaNo, string ilkTarih, string sonTarih)
        {
            double iskontoToplam = 0;
            // Uses its own local command, so the shared komut of the caller is untouched while the
            // caller is still using it.
            SqlCommand komut = new SqlCommand();
            komut.Connection = Baglan;
            if (vardiyaNo == "0")
            {
                komut.CommandText = "SELECT COALESCE(SUM(iskonto), 0) FROM fatura WHERE faturatarihi BETWEEN @ilkTarih AND @sonTarih";
                komut.Parameters.Add("ilkTarih", SqlDbType.NVarChar).Value = ilkTarih ?? "";
                komut.Parameters.Add("sonTarih", SqlDbType.NVarChar).Value = sonTarih ?? "";
            }
            else
            {
                komut.CommandText = "SELECT COALESCE(SUM(iskonto), 0) FROM fatura WHERE vardiyaID = @vardiyaNo";
                komut.Parameters.Add("vardiyaNo", SqlDbType.NVarChar).Value = vardiyaNo ?? "";
            }
            Baglanti();
            iskontoToplam = Convert.ToDouble(komut.ExecuteScalar());
            Baglanti();
            return iskontoToplam.ToString("N");
        }
        /// <summary>
        /// Builds the profit report for retail and sales-invoice lines. Cost and sales are summed
        /// per barcode, name and VAT rate, then VAT and profit are derived. vardiyaNo "0" selects
        /// the date range, and any other value selects that shift.
        /// </summary>
        public KazancRaporNesnesi kazancRaporuCekVardiya(string vardiyaNo, string ilkTarih, string sonTarih)
        {
            KazancRaporNesnesi raporNesne = new KazancRaporNesnesi();
            if (vardiyaNo == "0")
            {
                komut = new SqlCommand("SELECT f.barkod, f.stokAdi, SUM(f.miktar * f.maliyet) as maliyet_toplam, SUM(f.miktar * f.fiyat) as satış_toplam, " +
                    "f.kdv as kdv FROM faturaDetay as f INNER JOIN fatura AS ft ON f.faturano = ft.faturano WHERE (ft.aciklama = 'perakende satış' OR ft.aciklama = 'SATIŞ FATURASI') AND ft.faturatarihi BETWEEN @ilkTarih AND @sonTarih " +
                    "AND ft.faturaTuru = 1 GROUP BY f.barkod, f.stokAdi, f.kdv", Baglan);
                komut.Parameters.Add("ilkTarih", SqlDbType.NVarChar).Value = ilkTarih ?? "";
                komut.Parameters.Add("sonTarih", SqlDbType.NVarChar).Value = sonTarih ?? "";
            }
            else
            {
                komut = new SqlCommand("SELECT f.barkod, f.stokAdi, SUM(f.miktar * f.maliyet) as maliyet_toplam, SUM(f.miktar * f.fiyat) as satış_toplam, " +
                  "f.kdv as kdv  FROM faturaDetay as f INNER JOIN fatura AS ft ON f.faturano = ft.faturano WHERE (ft.aciklama = 'perakende satış' OR ft.aciklama = 'SATIŞ FATURASI') AND ft.vardiyaID = @vardiyaNo AND f.faturano = ft.faturano AND ft.faturaturu = 1 " +
                  "GROUP BY f.barkod, f.stokAdi, f.kdv", Baglan);
                komut.Parameters.Add("vardiyaNo", SqlDbType.NVarChar).Value = vardiyaNo ?? "";
            }
            Baglanti();
            dr = komut.ExecuteReader();
            int i = 0;
            double maliyetToplami = 0;
            double satisToplami = 0;
            double kdvToplam = 0;
            double kazancToplam = 0;
            while (dr.Read())
            {
                ListViewItem kzc = new ListViewItem();
                kzc.Text = dr["barkod"].ToString();
                kzc.SubItems.Add(dr["stokAdi"].ToString());
                kzc.SubItems.Add(string.Format("{0:N}", Convert.ToDouble(dr["maliyet_toplam"])));
                kzc.SubItems.Add(string.Format("{0:N}", Convert.ToDouble(dr["satış_toplam"])));
                //KAZANÇ
                kzc.SubItems.Add(string.Format("{0:N}", (Convert.ToDouble(dr["satış_toplam"]) - Convert.ToDouble(dr["maliyet_toplam"]))));
                //KAZANÇ
                maliyetToplami += Convert.ToDouble(dr["maliyet_toplam"]);
                satisToplami += Convert.ToDouble(dr["satış_toplam"]);
                // The VAT portion is sales − sales / (1 + rate/100), built as text. With kdv 18,
                // the text "1,18" parses as 1.18 only under a culture with a comma decimal
                // separator, and 118 − 118/1.18 = 18. D2 pads kdv 8 to "1,08".
                kdvToplam += (Convert.ToDouble(dr["satış_toplam"]) - (Convert.ToDouble(dr["satış_toplam"])) / Convert.ToDouble("1," + string.Format("{0:D2}", Convert.ToInt32(dr["kdv"]))));
                kazancToplam += (Convert.ToDouble(dr["satış_toplam"]) - Convert.ToDouble(dr["maliyet_toplam"]));
                i++;
            }
            dr.Close();
            Baglanti();
            // The discount sum is fetched after the reader closes, through the same vardiyaNo/date
            // selection as the main query.
            double iskontolarToplami = Convert.ToDouble(iskontolarToplamı(vardiyaNo, ilkTarih, sonTarih));
            raporNesne.iskontoToplam = iskontolarToplami.ToString("N");
            raporNesne.kdvToplam = kdvToplam.ToString("N");
            raporNesne.maliyetToplam = maliyetToplami.ToString("N");
            raporNesne.satisToplam = satisToplami.ToString("N");
            // kazancToplam is profit minus discounts, and sonucToplam is profit before discounts.
            // Example: sales 118, cost 80 and discount 5 give 33 and 38.
            raporNesne.kazancToplam = (kazancToplam - iskontolarToplami).ToString("N");
            raporNesne.sonucToplam = kazancToplam.ToString("N");
            return raporNesne;
        }


        /// <summary>
        /// Returns true only when the bekleme table has no rows, and false as soon as any held sale
        /// exists.
        /// </summary>
        public bool bekleyenVarmi()
        {
            komut = new SqlCommand("SELECT COUNT(*) FROM bekleme", Baglan);
            Baglanti();
            short result = Convert.ToInt16(komut.ExecuteScalar());
            Baglanti();
            if (result > 0)
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Same profit report as kazancRaporuCekVardiya, limited to products of one stok group and
        /// to invoices whose aciklama is 'perakende satış'. Here a non-"0" vardiyaNo selects the
        /// shift, and "0" selects the date range with faturaturu 1.
        /// </summary>
        public KazancRaporNesnesi KazancRaporuCekStoklarGrubaGöre(string vardiyaNo, string ilkTarih, string sonTarih, string grup)
        {
            KazancRaporNesnesi raporNesne = new KazancRaporNesnesi();
            if (vardiyaNo != "0")
            {
                komut = new SqlCommand("SELECT f.barkod, f.stokAdi, SUM(f.miktar * f.maliyet) as maliyet_toplam, SUM(f.miktar * f.fiyat) as satış_toplam, " +
               "f.kdv as kdv  FROM faturaDetay as f INNER JOIN stok as s on f.barkod = s.barkod INNER JOIN fatura AS ft ON f.faturano = ft.faturano WHERE ft.vardiyaID = @vardiyaNo AND s.stokGrup = @grup AND ft.aciklama = 'perakende satış' " +
               "GROUP BY f.barkod, f.stokAdi, f.kdv", Baglan);
                komut.Parameters.Add("vardiyaNo", SqlDbType.NVarChar).Value = vardiyaNo ?? "";
            }
            else
            {
                komut = new SqlCommand("SELECT f.barkod, f.stokAdi, SUM(f.miktar * f.maliyet) as maliyet_toplam, SUM(f.miktar * f.fiyat) as satış_toplam, " +
              "f.kdv as kdv  FROM faturaDetay as f INNER JOIN stok as s on f.barkod = s.barkod INNER JOIN fatura AS ft ON f.faturano = ft.faturano WHERE ft.faturatarihi BETWEEN @ilkTarih AND @sonTarih AND ft.faturaturu = 1 AND s.stokGrup = @grup AND ft.aciklama = 'perakende satış' " +
              "GROUP BY f.barkod, f.stokAdi, f.kdv", Baglan);
                komut.Parameters.Add("ilkTarih", SqlDbType.NVarChar).Value = ilkTarih ?? "";
                komut.Parameters.Add("sonTarih", SqlDbType.NVarChar).Value = sonTarih ?? "";
            }
            komut.Parameters.Add("grup", SqlDbType.NVarChar).Value = grup ?? "";
            Baglanti();
            dr = komut.ExecuteReader();
            int i = 0;
            double maliyetToplami = 0;
            double satisToplami = 0;
            double kdvToplam = 0;
            double kazancToplam = 0;
            while (dr.Read())
            {
                ListViewItem kzc = new ListViewItem();
                kzc.Text = dr["barkod"].ToString();
                kzc.SubItems.Add(dr["stokAdi"].ToString());
                kzc.SubItems.Add(string.Format("{0:N}", Convert.ToDouble(dr["maliyet_toplam"])));
                kzc.SubItems.Add(string.Format("{0:N}", Convert.ToDouble(dr["satış_toplam"])));
                //KAZANÇ
                kzc.SubItems.Add(string.Format("{0:N}", (Convert.ToDouble(dr["satış_toplam"]) - Convert.ToDouble(dr["maliyet_toplam"]))));
                //KAZANÇ
                maliyetToplami += Convert.ToDouble(dr["maliyet_toplam"]);
                satisToplami += Convert.ToDouble(dr["satış_toplam"]);
                // Same VAT rule as in kazancRaporuCekVardiya: sales − sales/(1,kdv) under a
                // comma-decimal culture.
                kdvToplam += (Convert.ToDouble(dr["satış_toplam"]) - (Convert.ToDouble(dr["satış_toplam"])) / Convert.ToDouble("1," + string.Format("{0:D2}", Convert.ToInt32(dr["kdv"]))));
                kazancToplam += (Convert.ToDouble(dr["satış_toplam"]) - Convert.ToDouble(dr["maliyet_toplam"]));
                i++;
            }
            dr.Close();
            Baglanti();
            double iskontolarToplami = Convert.ToDouble(iskontolarToplamı(vardiyaNo, ilkTarih, sonTarih));
            raporNesne.iskontoToplam = iskontolarToplami.ToString("N");
            raporNesne.kdvToplam = kdvToplam.ToString("N");
            raporNesne.maliyetToplam = maliyetToplami.ToString("N");
            raporNesne.satisToplam = satisToplami.ToString("N");
            raporNesne.kazancToplam = (kazancToplam - iskontolarToplami).ToString("N");
            raporNesne.sonucToplam = kazancToplam.ToString("N");
            return raporNesne;
        }


        /// <summary>
        /// Computes the weighted average cost after a purchase, using the current stok cost and the
        /// computed stock quantity.
        /// </summary>
        public double ortalamaMaliyetHesabi(string barkod, string _alisFiyat, string _alisMiktar)
        {
            double ortalamaMaliyet = 0;
            double alisFiyat = double.Parse(_alisFiyat);
            double alisMiktar = double.Parse(_alisMiktar);
            double _maliyet = 0;
            komut = new SqlCommand("SELECT maliyet FROM stok WHERE barkod = @barkod", Baglan);
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkod;
            Baglanti();
            double stokMaliyet = Convert.ToDouble(komut.ExecuteScalar());
            // The same command, and its @barkod parameter, is reused to read the stock level.
            komut.CommandText = "SELECT COALESCE(SUM(stokGiris)- SUM(stokCikis), 0) FROM stokHaraket WHERE barkod = @barkod";
            double stokMiktari = Convert.ToDouble(komut.ExecuteScalar());
            Baglanti();
            // Example: cost 10 on 5 units plus a purchase of 5 at 12 gives (50 + 60) / 10 = 11.
            // When the weighted sum is zero or negative, the purchase price is returned instead.
            _maliyet = (stokMaliyet * stokMiktari) + (alisFiyat * alisMiktar);
            if (_maliyet > 0)
            {
                _maliyet = _maliyet / (stokMiktari + alisMiktar);
            }
            else
            {
                _maliyet = alisFiyat;
            }
            return _maliyet;
        }


        /// <summary>
        /// Prints a weight label by filling a raw printer template and sending the text straight to
        /// the barcode printer named in settings.
        /// </summary>
        public void TartimEtiketiYaz(string barkod, string fiyat, string kiloGram, string tutar)
        {
            urun urn = urunKontrolMetodu(barkod); //NORMALDE BARKOD 13 HANE 2(bayrak):5(ürün):5(diğer) diye gitmesi gerek,ancak bizim gönderdiğimiz SD00000000000 2(bayrak):9(ürün) olarak gidiyor.

            urn.barkod = barkod + string.Format("{0:D5}", Convert.ToInt16(kiloGram.Replace(",", string.Empty)));//SD000000000002 01900 bu şekilde kod teraziye gidiyor
            // The template path is relative to the current working directory, and a missing file
            // throws FileNotFoundException.
            StreamReader sr = new StreamReader(Path.Combine("Barkod sablonlari", "TARTIM ETİKETİ.prn"));
            string etiket = sr.ReadToEnd();
            sr.Close();
            // An empty template with a configured printer calls the drawing method, and the
            // template placeholders are still replaced and sent afterwards.
            if (string.IsNullOrEmpty(etiket) && ayr.barkodYaziciAdi != "SEÇİNİZ")
            {
                TartimEtiketiDrawingMetod(barkod, fiyat, kiloGram, tutar);
            }
            //*BARKOD*,*URUNADI*,*FIYAT*,*TUTAR*,*KILOGRAM*
            etiket = etiket.Replace("*BARKOD*", urn.barkod);
            etiket = etiket.Replace("*URUNADI*", urn.stokAdi);
            etiket = etiket.Replace("*FIYAT*", fiyat);
            etiket = etiket.Replace("*TUTAR*", tutar);
            etiket = etiket.Replace("*KILOGRAM*", kiloGram);
            // The expiry date is today plus the product's shelf life in days, and the packing date
            // is today, both in short date format.
            etiket = etiket.Replace("*SKT*", DateTime.Now.AddDays(urn.teraziUrunOmru).ToShortDateString());
            etiket = etiket.Replace("*PKT*", DateTime.Now.ToShortDateString());
            // The company name is converted character by character before printing, so Turkish
            // letters reach the raw printer stream in the printer's character set.
            etiket = etiket.Replace("*FIRMAADI*", WinToDos(ayr.firmaAdi));
            DirectPrint.SendStringToPrinter(ayr.barkodYaziciAdi, etiket);
        }

        /// <summary>
        /// Replaces each character of alphabetWin with the character at the same index in
        /// alphabetDos. The two strings must be the same length and in matching order. A null input
        /// throws at the first Replace.
        /// </summary>
        public static string WinToDos(string input)
        {
            string result;
            string alphabetWin = "ıİĞÜŞÖÇöçşğü";
            string alphabetDos = "\u008D˜¦šŸ™€”‡Ÿ§\u0081";
            result = input;
            for (int i = 0; i < alphabetWin.Length; i++)
            {
                result = result.Replace(alphabetWin[i], alphabetDos[i]);
            }
            return result;
        }

        void TartimEtiketiDrawingMetod(string barkod, string fiyat, string kiloGram, string tutar)
        {
            Ean13 ean = new Ean13();
            PrintDocument pd = new PrintDocument();
            pd.PrinterSettings.PrinterName = ayr.barkodYaziciAdi;
        }

        private void PrnEtiket_PrintPage(object sender, PrintPageEventArgs e)
        {
        }

        /// <summary>
        /// Returns one of a product's three sale prices. fiyatAdi must be satisFiyati_1, _2 or _3,
        /// or the reader throws IndexOutOfRangeException. An unknown barcode returns 0.
        /// </summary>
        public decimal GetSelectedProductPrice(string barkod, string fiyatAdi)
        {
            decimal fiyat;
            fiyat = 0;
            komut = new SqlCommand("SELECT satisFiyati_1, satisFiyati_2, satisFiyati_3 FROM stok WHERE barkod = @barkod", Baglan);
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkod;
            Baglanti();
            dr = komut.ExecuteReader();
            if (dr.Read())
            {
                fiyat = Convert.ToDecimal(dr[fiyatAdi]);
            }
            dr.Close();
            Baglanti();
            return fiyat;
        }

        /// <summary>
        /// Writes a product's cost and three prices, then logs the change with today's date and
        /// time as short strings.
        /// </summary>
        public void TopluFiyatGuncelle(urun urn)
        {
            komut = new SqlCommand("UPDATE stok SET maliyet = @maliyet, satisFiyati_1 = @fiyat, " +
                "satisFiyati_2 = @fiyat2, satisFiyati_3 = @fiyat3 WHERE barkod = @barkod", Baglan);
            komut.Parameters.Add("maliyet", SqlDbType.Decimal).Value = urn.maliyet;
            komut.Parameters.Add("fiyat", SqlDbType.Decimal).Value = urn.fiyat;
            komut.Parameters.Add("fiyat2", SqlDbType.Decimal).Value = urn.fiyat2;
            komut.Parameters.Add("fiyat3", SqlDbType.Decimal).Value = urn.fiyat3;
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = urn.barkod;
            Baglanti();
            komut.ExecuteNonQuery();
            Baglanti();

            FiyatDegisikligiLogla(urn, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());
        }

        /// <summary>
        /// Lists barcode, name, cost and three prices for all products, or for one group when text
        /// is not empty. The parameter is added only when the SQL references it.
        /// </summary>
        public DataTable TopluFiyatDegistir(string text)
        {
            string sql;

            if (string.IsNullOrEmpty(text))
            {
                sql = "SELECT barkod, stokAdi, maliyet, satisFiyati_1, satisFiyati_2, satisFiyati_3 FROM stok";
            }
            else
            {
                sql = "SELECT barkod, stokAdi, maliyet, satisFiyati_1, satisFiyati_2, satisFiyati_3 FROM stok WHERE stokGrup = @stokGrup";
            }
            adaptor = new SqlDataAdapter(sql, Baglan);
            if (!string.IsNullOrEmpty(text))
            {
                adaptor.SelectCommand.Parameters.Add("stokGrup", SqlDbType.NVarChar).Value = text;
            }
            Baglanti();
            dt = new DataTable();
            adaptor.Fill(dt);
            Baglanti();
            return dt;
        }

        /// <summary>
        /// Net cash carried over before a date or before a shift: total cash in minus cash out over
        /// earlier rows. Only bankaNo "0" runs a query, and any other bank number returns zero
        /// formatted with "N".
        /// </summary>
        public string KasaDevirNakitHesapla(string vardiyaId, string tarih, string bankaNo)
        {
            double doneNakitToplam = 0;
            if (bankaNo == "0")
            {
                string commandString1 =
                "Select coalesce(Sum(kasaGiris) - Sum(kasaCikis), 0) From kasaHaraket where odemeTipi = 'NAKİT' and tarih < @tarih";
                string commandString2 =
                "Select coalesce(Sum(kasaGiris) - Sum(kasaCikis), 0) From kasaHaraket where odemeTipi = 'NAKİT' and vardiyaID < @vardiyaId";
                // An empty vardiyaId uses the date bound; otherwise shifts with a lower id are
                // summed and tarih is ignored.
                if (string.IsNullOrEmpty(vardiyaId))
                {
                    komut = new SqlCommand(commandString1, Baglan);
                    komut.Parameters.Add("tarih", SqlDbType.NVarChar).Value = tarih;
                }
                else
                {
                    komut = new SqlCommand(commandString2, Baglan);
                    komut.Parameters.Add("vardiyaId", SqlDbType.Int).Value = int.Parse(vardiyaId);

                }
                Baglanti();
                doneNakitToplam = Convert.ToDouble(komut.ExecuteScalar());
                Baglanti();
            }
            return string.Format("{0:N}", doneNakitToplam);
        }
        /// <summary>
        /// Net card balance before a date or shift, optionally for one bank. The four query strings
        /// cover the combinations of date versus shift and all banks versus bankaNo. Example:
        /// vardiyaId "12" and bankaNo "3" use commandString4.
        /// </summary>
        public string KasaDevirKKHesapla(string vardiyaId, string tarih, string bankaNo)
        {
            string commandString1 =
                "Select coalesce(Sum(kasaGiris) - Sum(kasaCikis), 0)  From kasaHaraket where odemeTipi = 'KREDİ KARTI' and tarih < @tarih";
            string commandString2 =
                "Select coalesce(Sum(kasaGiris) - Sum(kasaCikis), 0) From kasaHaraket where odemeTipi = 'KREDİ KARTI' and vardiyaID < @vardiyaId";
            string commandString3 =
                "Select coalesce(Sum(kasaGiris) - Sum(kasaCikis), 0)  From kasaHaraket where odemeTipi = 'KREDİ KARTI' and bankaNo = @bankaNo and tarih < @tarih";
            string commandString4 =
                        "Select coalesce(Sum(kasaGiris) - Sum(kasaCikis), 0) From kasaHaraket where odemeTipi = 'KREDİ KARTI' and bankaNo = @bankaNo and vardiyaID < @vardiyaId";


            if (string.IsNullOrEmpty(vardiyaId))
            {
                if (bankaNo == "0")
                {
                    komut = new SqlCommand(commandString1, Baglan);
                    komut.Parameters.Add("tarih", SqlDbType.NVarChar).Value = tarih;
                }
                else
                {
                    komut = new SqlCommand(commandString3, Baglan);
                    komut.Parameters.Add("tarih", SqlDbType.NVarChar).Value = tarih;
                    komut.Parameters.Add("bankaNo", SqlDbType.Int).Value = int.Parse(bankaNo);
                }
            }
            else
            {

                if (bankaNo == "0")
                {
                    komut = new SqlCommand(commandString2, Baglan);
                    komut.Parameters.Add("vardiyaId", SqlDbType.Int).Value = int.Parse(vardiyaId);
                }
                else
                {
                    komut = new SqlCommand(commandString4, Baglan);
                    komut.Parameters.Add("vardiyaId", SqlDbType.Int).Value = int.Parse(vardiyaId);
                    komut.Parameters.Add("bankaNo", SqlDbType.Int).Value = int.Parse(bankaNo);
                }
            }
            Baglanti();
            var cashObj = komut.ExecuteScalar();
            Baglanti();
            // COALESCE makes the scalar always numeric, so the "N" format always has a value to
            // format.
            return string.Format("{0:N}", cashObj);
        }

        /// <summary>
        /// Disposes the connection. Any later call on this instance then fails when Baglanti tries
        /// to open it.
        /// </summary>
        public void Dispose()
        {
            Baglan.Dispose();
        }

        /// <summary>
        /// Lists, per invoice, the date, number, total quantity and amount of one product. An empty
        /// ilkTarih returns all dates, and otherwise the date strings are bound as DateTime
        /// parameters.
        /// </summary>
        public List<ListViewItem> GetStockDetailReport(string barkod, string ilkTarih, string sonTarih)
        {
            // Opened once for whichever branch runs, and closed at the end, which also ends the
            // reader.
            Baglanti();
            if (string.IsNullOrEmpty(ilkTarih))
            {
                komut = new SqlCommand("Select f.faturatarihi, f.faturano, sum(fd.miktar) as miktar, sum(fd.miktar * fd.fiyat) as tutar from faturaDetay as fd Inner join fatura as f On fd.faturano = f.faturano Where fd.barkod = @barkod Group by f.faturatarihi, f.faturano", Baglan);
                komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkod;
                dr = komut.ExecuteReader();
            }
            else
            {
                komut = new SqlCommand("Select f.faturatarihi, f.faturano, sum(fd.miktar) as miktar, sum(fd.miktar * fd.fiyat) as tutar from faturaDetay as fd Inner join fatura as f On fd.faturano = f.faturano Where fd.barkod = @barkod And f.faturatarihi Between @ilkTarih And @sonTarih Group by f.faturatarihi, f.faturano", Baglan);
                komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkod;
                komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = ilkTarih;
                komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = sonTarih;
                dr = komut.ExecuteReader();
            }
            List<ListViewItem> stokHareketListesi = new List<ListViewItem>();
            while (dr.Read())
            {
                ListViewItem hareket = new ListViewItem();
                // Keeps only the text before the first space, so the date part of the DateTime
                // string is shown without the time.
                hareket.Text = dr["faturatarihi"].ToString().Split(' ')[0];
                hareket.SubItems.Add(dr["faturano"].ToString());
                hareket.SubItems.Add(dr["miktar"].ToString());
                hareket.SubItems.Add(string.Format("{0:N}", dr["tutar"]));
                stokHareketListesi.Add(hareket);
            }
            Baglanti();
            return stokHareketListesi;
        }

        /// <summary>
        /// Predicts the next fatura id as IDENT_CURRENT plus one. Example: 41 gives 42.
        /// </summary>
        public int idNo()
        {
            SqlCommand cmd = new SqlCommand("SELECT IDENT_CURRENT ('fatura')", Baglan);
            Baglanti();
            int idNo = Convert.ToInt32(cmd.ExecuteScalar()) + 1;
            Baglanti();
            return idNo;
        }

        /// <summary>
        /// Builds an invoice number as computer name + "-PKT" + the predicted id padded to five
        /// digits. Example: "K1" and 42 give "K1-PKT00042". The reports group by the first two
        /// characters of this value. It also refreshes the ayr field through ayarlar.
        /// </summary>
        public string FaturaNoOlustur()
        {
            ayr = ayarlar();
            return ayr.bilgisayarAdi + "-PKT" + string.Format("{0:D5}", idNo());
        }
        /// <summary>
        /// Returns the highest shift id whose kontrol is '0'. When there is none, the NULL result
        /// becomes 0 and the method returns 1.
        /// </summary>
        public int VardiyaNo()
        {
            SqlCommand cmd = new SqlCommand("SELECT MAX(id) FROM vardiya WHERE kontrol = '0'", Baglan);
            Baglanti();
            object sonuc = cmd.ExecuteScalar();
            Baglanti();
            int vardiyaNo = sonuc == DBNull.Value ? 0 : Convert.ToInt32(sonuc);
            if (vardiyaNo == 0)
            {
                return 1;
            }
            return vardiyaNo;
        }
        /// <summary>
        /// Returns the tax-section id of the group that the product with barcode text belongs to.
        /// The product is matched by barcode, and its group by name. No match gives a null scalar,
        /// which becomes 0.
        /// </summary>
        public int GetStokGroupId(string text)
        {
            komut = new SqlCommand("Select sg.OkcTaxSectionId from StokGrup as sg inner join stok as s on s.stokGrup = sg.grupAdi where s.barkod = @barkod", Baglan);
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = text;
            Baglanti();
            object obj = komut.ExecuteScalar();
            Baglanti();
            int taxSecId;
            if (obj == null)
            {
                taxSecId = 0;
            }
            else
            {
                taxSecId = Convert.ToInt32(obj);
            }
            return taxSecId;
        }
    }
}
