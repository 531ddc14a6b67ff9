/*
 * Reads and writes a point-of-sale SQL Server database and returns plain objects, DataTables and
 * ListViewItems for the UI. It covers products, invoices, held sales, stock counts, cash
 * movements, users and roles, shift and profit reports, a scale PLU table, and application
 * settings. Nearly every database method shares the single connection Baglan through the toggling
 * helper Baglanti(), which is called once before a command runs and once after. The command,
 * reader, adapter and table fields are overwritten by each call. ayarlar() is the only place that
 * fills the ayr field, so it must run before any method that reads ayr.
 */
using DirectPrint;
using lisansDataLayer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace dataAccessLayer
{
    /// <summary>
    /// Owns two SqlConnections built from a local text file and releases both in Dispose. Most
    /// methods follow one pattern: build komut or adaptor against Baglan, open with Baglanti(),
    /// execute, then close with a second Baglanti().
    /// </summary>
    public class dataAccess : IDisposable
    {                
        /// <summary>
        /// Baglan comes from the second line of the connection file and serves every query in the
        /// class; conn comes from the first line and is only passed to serverConnection for the
        /// licence calls.
        /// </summary>
        SqlConnection Baglan, conn;
        /// <summary>
        /// Shared by most methods and replaced on every call, so its parameters never carry over
        /// between methods; they only carry over inside one method when CommandText is changed on
        /// the same object.
        /// </summary>
        SqlCommand komut;
        /// <summary>
        /// Shared reader field; methods that read row by row either close it themselves or leave it
        /// to be closed along with the connection by the closing Baglanti() call.
        /// </summary>
        SqlDataReader dr;
        /// <summary>
        /// Shared adapter field; Fill leaves the connection as it found it, so the surrounding
        /// Baglanti() pair still decides when the connection opens and closes.
        /// </summary>
        SqlDataAdapter adaptor;
        DataTable dt;
        /// <summary>
        /// Created in the constructor and used only to delegate licence reading, licence checking
        /// and updateControl.
        /// </summary>
        serverConnection connect;
        /// <summary>
        /// Assigned only by ayarlar(); the Excel fallback in urunKontrolMetodu, yeniPlular and
        /// TartimEtiketiYaz read it and throw NullReferenceException if ayarlar() has not run on
        /// this instance.
        /// </summary>
        ayarlarNesnesi ayr;
        public string versiyonBilgisi;

        /// <summary>
        /// Returns every logged price change for one exact barcode between two dates, BETWEEN being
        /// inclusive at both ends. The dates are passed as yyyy.MM.dd strings, so any time of day
        /// in the arguments is dropped before the comparison.
        /// </summary>
        public DataTable FiyatDegisiklikRaporuBarkod(string barkod, DateTime ilkTarih, DateTime sonTarih)
        {
            komut = new SqlCommand("SELECT * FROM FiyatDegisiklikleri WHERE tarih BETWEEN @ilkTarih AND @sonTarih AND barkod = @barkod", Baglan);
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkod;
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = ilkTarih.ToString("yyyy.MM.dd");
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = sonTarih.ToString("yyyy.MM.dd");
            // Opens the connection; the Baglanti() after Load closes it again, so the pair leaves
            // Baglan closed as it was found.
            Baglanti();
            DataTable dt2 = new DataTable();
            dt2.Load(komut.ExecuteReader());
            Baglanti();
            return dt2;
        }

        /// <summary>
        /// Same report as FiyatDegisiklikRaporuBarkod, but it matches the product name as a
        /// substring instead of an exact barcode.
        /// </summary>
        public DataTable FiyatDeğisiklikRaporuUrunAdi(string urunAdi, DateTime ilkTarih, DateTime sonTarih)
        {
            komut = new SqlCommand("SELECT * FROM FiyatDegisiklikleri WHERE tarih BETWEEN @ilkTarih AND @sonTarih AND stokAdi LIKE @stokAdi ", Baglan);
            // Wrapping in % makes the match a substring search; for example urunAdi "süt" becomes
            // "%süt%". Any % or _ typed by the user also acts as a LIKE wildcard.
            komut.Parameters.Add("stokAdi", SqlDbType.NVarChar).Value = "%" + urunAdi + "%";
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = ilkTarih.ToString("yyyy.MM.dd");
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = sonTarih.ToString("yyyy.MM.dd");
            Baglanti();
            DataTable dt2 = new DataTable();
            dt2.Load(komut.ExecuteReader());
            Baglanti();
            return dt2;
        }

        /// <summary>
        /// Expects BaglantiCümlesi.txt in the working directory, with the licence connection string
        /// on the first line and the working connection string on the second; the order of the two
        /// ReadLine calls fixes which line goes where.
        /// </summary>
        public dataAccess()
        {
            System.IO.StreamReader sr = new System.IO.StreamReader("BaglantiCümlesi.txt");
            conn = new SqlConnection(sr.ReadLine());
            Baglan = new SqlConnection(sr.ReadLine());
            sr.Close();
            connect = new serverConnection();            
        }

        /// <summary>
        /// Writes the bank's name, device bank id and pos flag, then reads the same row back so the
        /// returned object reflects what the database now stores. The read-back parses okcBankId
        /// with int.Parse, so a NULL value in that column gives an empty string and throws.
        /// </summary>
        public banka bankUpdate(banka _b)
        {
            komut = new SqlCommand("UPDATE banka SET bankaAdi = @bankaAdi, okcBankId = @okcBankId, pos = @pos WHERE id = @id", Baglan);
            komut.Parameters.Add("bankaAdi", SqlDbType.NVarChar).Value = _b.bankaAdi;
            komut.Parameters.Add("okcBankId", SqlDbType.NVarChar).Value = _b.okcBankId;
            komut.Parameters.Add("pos", SqlDbType.NVarChar).Value = _b.pos;
            komut.Parameters.Add("id", SqlDbType.NVarChar).Value = _b.id;
            // The connection stays open from here through the read-back; it is closed directly
            // with Close at the end instead of a second Baglanti().
            Baglanti();
            komut.ExecuteNonQuery();
            // Only the text changes on the same command, so @id stays bound and the read-back
            // selects the row that was just updated; the unused SET parameters travel along and
            // are ignored.
            komut.CommandText = "SELECT * FROM banka WHERE id = @id ";
            komut.Connection = Baglan;
            dr = komut.ExecuteReader();
            if (dr.Read())
            {
                _b.bankaAdi = dr["bankaAdi"].ToString();
                _b.okcBankId = int.Parse(dr["okcBankId"].ToString());
                _b.pos = bool.Parse(dr["pos"].ToString());
            }
            Baglan.Close();
            return _b;
        }

        /// <summary>
        /// Toggles instead of checking: a closed connection is opened, while an open or otherwise
        /// non-closed one is closed. Callers must keep their calls paired, because an odd number of
        /// calls leaves the connection in the opposite state for the next method; the
        /// unpaired-looking code paths elsewhere in the class are balanced by a direct Close or by
        /// extra calls.
        /// </summary>
        private void Baglanti() 
        {
            if (Baglan.State == ConnectionState.Closed)
            {
                Baglan.Open();
            }
            else 
            {
                Baglan.Close();
            }
        }      

        /// <summary>
        /// Builds a two-column lookup table for a combo box. A fixed row with id "0" and name
        /// "GENEL" comes first, followed by every cariGrup row, so the database groups start at
        /// index 1.
        /// </summary>
        public DataTable cmbCariGruplari() 
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("id");
            dt.Columns.Add("grupAdi");
            dt.Rows.Add();
            dt.Rows[0][0] = "0";
            dt.Rows[0][1] = "GENEL";
            // Row index for the next database row; it starts at 1 because row 0 already holds the
            // fixed GENEL entry.
            int i = 1;
            // This local komut hides the shared field for the rest of the method.
            SqlCommand komut = new SqlCommand("SELECT * FROM cariGrup", Baglan);
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read()) 
            {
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
        /// Returns the first customer whose phone number matches exactly, or null when no row
        /// matches. Callers must therefore check for null before using the result.
        /// </summary>
        public cari CariBulTelefonNo(string telNo) 
        {
            komut = new SqlCommand("SELECT * FROM cari WHERE telefon = @telefon", Baglan);
            komut.Parameters.Add("telefon", SqlDbType.NVarChar).Value = telNo;
            Baglanti();
            dr = komut.ExecuteReader();
            cari cr = null;
            if (dr.Read()) 
            {
                cr = new cari 
                {
                    id = Convert.ToInt32(dr["id"]),
                    cariAdi = dr["cariAdi"].ToString(),
                    adres = dr["adres"].ToString(),
                    cariGrup = dr["grup"].ToString(),
                    telefon = dr["telefon"].ToString()
                };
            }
            dr.Close();
            Baglanti();
            return cr;
        }
     
        /// <summary>
        /// Searches retail invoices by a substring of the invoice number and attaches the user name
        /// through a subquery. In the ORDER BY, DESC applies only to saat, so dates are ascending
        /// and times within a date are descending.
        /// </summary>
        public DataTable faturaNoyaGoreArama(string faturaNo) 
        {
            DataTable dt = new DataTable();
            komut = new SqlCommand("SELECT *, (SELECT kullaniciAdi FROM kullanici WHERE id = fatura.kullaniciID) as kullaniciAdi FROM fatura WHERE faturano LIKE @faturaNo AND aciklama = @aciklama ORDER BY faturatarihi, saat DESC", Baglan);
            komut.Parameters.Add("faturaNo", SqlDbType.NVarChar).Value = "%" + faturaNo + "%";
            // The description must match this text exactly, so invoices stored with any other
            // description are left out.
            komut.Parameters.Add("aciklama", SqlDbType.NVarChar).Value = "Perakende satış";
            Baglanti();
            dt.Load(komut.ExecuteReader());
            Baglanti();
            return dt;
        }

        /// <summary>
        /// ilk tablo için beklemeye alma fonksiyonu
        /// </summary>
        /// <param name="b">beklemeye alınacak baslik bilgileri</param>
        /// <param name="bd">beklemeye alınacak detay bilgileri</param>
        /// <returns>başarılıysa "1", değilse hata metni</returns>
        public string beklemeyeAl(bekleme b, List<beklemeDetay> bd) 
        {
            // Becomes "1" after the header and all detail rows are inserted; in the catch it holds
            // the full exception text instead.
            string hata = "";
            try
            {
                // The batch inserts the header and selects SCOPE_IDENTITY() in the same scope, so
                // ExecuteScalar returns the new header id that the detail rows point to.
                komut = new SqlCommand("INSERT INTO bekleme(cariNo, cariAdi, aciklama, tarih, saat, tutar)VALUES(@cariNo, @cariAdi, @aciklama, @tarih, @saat, @tutar); SELECT SCOPE_IDENTITY()", Baglan);
                // cariNo and tutar arrive as strings; if either fails to parse, the exception goes
                // to the catch below before anything is sent to the database.
                komut.Parameters.Add("cariNo", SqlDbType.Int).Value = int.Parse(b.cariNo);
                komut.Parameters.Add("cariAdi", SqlDbType.NVarChar).Value = b.cariAdi;
                komut.Parameters.Add("aciklama", SqlDbType.NVarChar).Value = b.aciklama ;
                komut.Parameters.Add("tarih", SqlDbType.Date).Value = b.tarih;
                komut.Parameters.Add("saat", SqlDbType.Time).Value = b.saat;
                komut.Parameters.Add("tutar", SqlDbType.Decimal).Value = decimal.Parse(b.tutar) ;
                Baglanti();
                int beklemeId = Convert.ToInt32(komut.ExecuteScalar());
                // The header insert and each detail insert are separate round trips with no
                // transaction around them, so a failure on detail n leaves the header and details
                // 0 to n-1 already stored.
                Baglanti();
                for (int i = 0; i < bd.Count; i++)
                {
                    komut = new SqlCommand("INSERT INTO beklemeDetay(bekleme_id, barkod, miktar, birim, fiyat, maliyet, kdv)VALUES(@bekleme_id, @barkod, @miktar, @birim, @fiyat, @maliyet, @kdv)", Baglan);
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
                hata = "1";
            }
            catch (Exception ex)
            {                
                // Closes directly instead of toggling, because an exception can occur with the
                // connection open or closed; Close works in either state, leaving Baglan closed as
                // the next caller expects.
                Baglan.Close();
                hata = ex.ToString();
            }
            return hata;
        }

        /// <summary>
        /// Returns every held sale header ordered by id, which puts them in insertion order.
        /// </summary>
        public DataTable bekleyenleriDondur() 
        {
            DataTable dt = new DataTable();
            adaptor = new SqlDataAdapter("SELECT * FROM bekleme ORDER BY id", Baglan);
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();
            return dt;
        }

        /// <summary>
        /// Returns the stored detail rows of one held sale as they are, with no product name added.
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
        /// Loads a held sale's lines to bring them back into a sale. Each line gets the product
        /// name from stok, or the literal 'DİREK SATIŞ' when its barcode has no stok row; the id is
        /// bound as text, and null is sent as an empty string.
        /// </summary>
        public DataTable bekleyeniSatisaAl(string id) 
        {
            DataTable dt = new DataTable();
            adaptor = new SqlDataAdapter("SELECT *, COALESCE((SELECT stokAdi FROM stok WHERE barkod = bd.barkod), 'DİREK SATIŞ') AS stokAdi FROM beklemeDetay AS bd WHERE bekleme_id = @bekleme_id", Baglan);
            adaptor.SelectCommand.Parameters.Add("bekleme_id", SqlDbType.NVarChar).Value = id ?? "";
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();
            return dt;
        }

        /// <summary>
        /// Deletes the held sale header and then its details on one open connection, and returns 0
        /// whether or not any rows were removed.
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
        /// Looks up a product by barcode in stok together with its current stock and opening
        /// quantity. If no stok row matches and the barcode reads as a number, it falls back to an
        /// Excel sheet. When neither source matches, it returns a new urun with only default
        /// values.
        /// </summary>
        public urun urunKontrolMetodu(string Barkod)
        {
            urun _urun = new urun();
            // mevcut is total stock in minus total stock out, and 0 when there are no movements;
            // acilisMiktari is stokGiris of the movement with the lowest id. For example,
            // movements +10, +5 and -3 in id order give mevcut 12 and acilisMiktari 10.
            komut = new SqlCommand("SELECT *, COALESCE((SELECT SUM(stokGiris) - SUM(stokCikis) FROM stokHaraket WHERE barkod = stok.barkod), 0) AS mevcut,  COALESCE((SELECT stokGiris FROM stokHaraket WHERE id = (SELECT MIN(id) FROM stokHaraket WHERE barkod = stok.barkod)),0) AS acilisMiktari, kritikSeviye FROM stok WHERE barkod = @barkod", Baglan);
            // A null barcode is sent as an empty string so the parameter always has a value.
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = Barkod ?? "";
            Baglanti();
            dr = komut.ExecuteReader();
            if (dr.Read())
            {
                _urun.id = Convert.ToInt32(dr["id"]);
                _urun.barkod = dr["barkod"].ToString();
                _urun.stokAdi = dr["stokAdi"].ToString();
                _urun.birim = dr["birim"].ToString();
                _urun.grupAdi = dr["stokGrup"].ToString();
                _urun.kdv = Convert.ToInt16(dr["kdv"]);
                _urun.resim = dr["resim"].ToString();
                _urun.hizliMenu = Convert.ToBoolean(dr["hizliMenu"]);
                _urun.menuAdi = dr["menu"].ToString();
                _urun.maliyet = Convert.ToDecimal(dr["maliyet"]);
                _urun.fiyat = Convert.ToDecimal(dr["satisFiyati_1"]);
                _urun.teraziUrunOmru = Convert.ToInt32(dr["teraziUrunOmru"]);
                _urun.acilisMiktari = Convert.ToDouble(dr["acilisMiktari"]);
                _urun.mevcut = Convert.ToDouble(dr["mevcut"]);
                _urun.kritikSeviye = Convert.ToDouble(dr["kritikSeviye"]);
            }
            else if (double.TryParse(Barkod, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out double barkodSayi))
            {
                // The connection is open at this point; the first call closes it and the second
                // reopens it, so the single Baglanti() after dr.Close() still ends with Baglan
                // closed.
                Baglanti();
                Baglanti();
                // The workbook path comes from ayr.excellYolu. Hdr=Yes takes column names from the
                // first row, and Imex=1 makes the Jet provider read mixed-type columns as text.
                OleDbConnection OleDbConn = new OleDbConnection("Provider = Microsoft.Jet.OLEDB.4.0;Data Source = " + ayr.excellYolu + ";Extended Properties='Excel 8.0;Hdr=Yes;Imex=1;'");
                OleDbCommand OleDbCmd = new OleDbCommand("SELECT * FROM [Sayfa1$] WHERE barkod = ?", OleDbConn);
                // The barcode is bound as a Double so it can match a cell that the Excel provider
                // reads as a number rather than text.
                OleDbCmd.Parameters.Add("barkod", OleDbType.Double).Value = barkodSayi;
                OleDbConn.Open();
                OleDbDataReader reader = OleDbCmd.ExecuteReader();
                if (reader.Read())
                {
                    // There is no stok row for this product, so id is 0 and the fields that Excel
                    // does not supply are set to neutral values.
                    _urun.id = 0;
                    _urun.barkod = Barkod;
                    _urun.stokAdi = reader["stokAdi"].ToString();
                    _urun.kdv = Convert.ToInt16(reader["kdv"]);
                    _urun.birim = reader["birim"].ToString();
                    _urun.grupAdi = reader["grup"].ToString();
                    _urun.maliyet = Convert.ToDecimal(reader["maliyet"]);
                    _urun.fiyat = Convert.ToDecimal(reader["fiyat"]);
                    _urun.teraziUrunOmru = 0;
                    _urun.resim = "";
                    _urun.hizliMenu = false;
                    _urun.menuAdi = "";
                }
                // The connection is closed before the reader; the later reader Close still runs,
                // because a reader can be closed after its connection.
                OleDbConn.Close();
                reader.Close();
            }
            dr.Close();
            Baglanti();
            return _urun;
        }

        /// <summary>
        /// Re-reads one stok row by barcode so an edited product can be refreshed in a list. Unlike
        /// urunKontrolMetodu it computes no stock figures, so mevcut and acilisMiktari stay at
        /// their defaults.
        /// </summary>
        public urun guncellenenUrunuListedeDuzelt(string barkodNo) 
        {
            urun _urun = new urun();
            komut = new SqlCommand("SELECT * FROM stok WHERE barkod = @barkod", Baglan);
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkodNo;
            Baglanti();
            dr = komut.ExecuteReader();
            if (dr.Read()) 
            {
                _urun.id = Convert.ToInt32(dr["id"]);
                _urun.barkod = dr["barkod"].ToString();
                _urun.stokAdi = dr["stokAdi"].ToString();
                _urun.birim = dr["birim"].ToString();
                _urun.grupAdi = dr["stokGrup"].ToString();
                _urun.kdv = Convert.ToInt32(dr["kdv"]);
                _urun.maliyet = Convert.ToDecimal(dr["maliyet"]);
                _urun.fiyat = Convert.ToDecimal(dr["satisFiyati_1"]);
                _urun.hizliMenu = Convert.ToBoolean(dr["hizliMenu"]);
                _urun.menuAdi = dr["menu"].ToString();
                _urun.resim = dr["resim"].ToString();
                _urun.teraziUrunOmru = Convert.ToInt32(dr["teraziUrunOmru"]);
                _urun.kritikSeviye = Convert.ToDouble(dr["kritikSeviye"]);
            }
            dr.Close();
            Baglanti();
            return _urun;
        }

        /// <summary>
        /// Inserts one cash-drawer movement and returns the number of rows affected. Parameters
        /// bind by name, so their order here does not need to match the VALUES list.
        /// </summary>
        public int kasaHareketiKaydet(kasaHareketi k)
        {
            komut = new SqlCommand("INSERT INTO kasaHaraket(faturano, cariNo, cariAdi, tarih, saat, bankaNo, kasaGiris, kasaCikis, odemeTipi, vardiyaID, haraketTipi)VALUES(@faturano, @cariNo, @cariAdi, @tarih, @saat, @bankaNo, @kasaGiris, @kasaCikis, @odemeTipi, @vardiyaID, @haraketTipi)", Baglan);
            komut.Parameters.Add("faturano", SqlDbType.NVarChar).Value = k.faturaNo;
            komut.Parameters.Add("cariNo", SqlDbType.NVarChar).Value = k.cariNo;
            komut.Parameters.Add("cariAdi", SqlDbType.NVarChar).Value = k.cariAdi;
            // tarih is parsed with the current culture and stored as a yyyy.MM.dd string, so the
            // time of day is dropped before the insert.
            komut.Parameters.Add("tarih", SqlDbType.NVarChar).Value = Convert.ToDateTime(k.tarih).ToString("yyyy.MM.dd");
            komut.Parameters.Add("saat", SqlDbType.NVarChar).Value = k.saat;
            komut.Parameters.Add("kasaGiris", SqlDbType.Decimal).Value = k.kasaGiris;
            komut.Parameters.Add("kasaCikis", SqlDbType.Decimal).Value = k.kasaCikis;
            komut.Parameters.Add("odemeTipi", SqlDbType.NVarChar).Value = k.odemeTipi;
            komut.Parameters.Add("vardiyaID", SqlDbType.NVarChar).Value = k.vardiya_id;
            // haraketTipi is a bit flag; the end-of-day reports count a row as sales income only
            // when this flag is 1.
            komut.Parameters.Add("haraketTipi", SqlDbType.Bit).Value = k.hareketTipi;
            komut.Parameters.Add("bankaNo", SqlDbType.NVarChar).Value = k.bankaNo;
            Baglanti();
            int _r= komut.ExecuteNonQuery();
            Baglanti();
            return _r;
        }

        /// <summary>
        /// Deletes one cash movement by its numeric id and returns the row count, which is 0 when
        /// the id does not exist; a non-numeric id throws in Convert.ToInt32 before anything
        /// reaches the database.
        /// </summary>
        public int kasaHareketiSil(string id)
        {
            komut = new SqlCommand("DELETE kasaHaraket WHERE id = @id", Baglan);
            komut.Parameters.Add("id", SqlDbType.Int).Value = Convert.ToInt32(id);
            Baglanti();
            int _r = komut.ExecuteNonQuery();
            Baglanti();
            return _r;
        }

        /// <summary>
        /// Returns every cash movement recorded against one invoice number, in whatever order the
        /// server returns them, with all columns mapped onto kasaHareketi.
        /// </summary>
        public List<kasaHareketi> kasaHareketiGetir(string faturaNo)
        {
            kasaHareketi k;
            List<kasaHareketi> KHL = new List<kasaHareketi>();
            komut = new SqlCommand("SELECT * FROM kasaHaraket WHERE faturaNo = @faturano", Baglan);
            komut.Parameters.Add("faturano", SqlDbType.NVarChar).Value = faturaNo;
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read()) 
            {
                k = new kasaHareketi();
                k.id = Convert.ToInt32(dr["id"]);
                k.bankaNo = dr["bankaNo"].ToString();
                k.tarih = dr["tarih"].ToString();
                k.saat = dr["saat"].ToString();
                k.cariAdi = dr["cariAdi"].ToString();
                k.cariNo = dr["cariNo"].ToString();
                k.faturaNo = dr["faturaNo"].ToString();
                k.hareketTipi = Convert.ToBoolean(dr["haraketTipi"]);
                k.kasaCikis = Convert.ToDecimal(dr["kasaCikis"]);
                k.kasaGiris = Convert.ToDecimal(dr["kasaGiris"]);
                k.odemeTipi = dr["odemeTipi"].ToString();
                k.vardiya_id = Convert.ToInt32(dr["vardiyaID"]);
                KHL.Add(k);
            }
            dr.Close();
            Baglanti();
            return KHL;
        }

        /// <summary>
        /// Maps a device bank id to the bank name. ExecuteScalar returns null when no bank has that
        /// id, and ToString on null then throws NullReferenceException.
        /// </summary>
        public string BkmIdyeGoreBankaAdiGetir(int okcBankId) 
        {
            komut = new SqlCommand("SELECT bankaAdi FROM banka WHERE okcBankId = @okcBankId", Baglan);
            komut.Parameters.Add("okcBankId", SqlDbType.Int).Value = okcBankId;
            Baglanti();
            object _o = komut.ExecuteScalar();
            Baglanti();
            return _o.ToString();
        }

        /// <summary>
        /// Lists every bank with id, name, balance and device bank id; the pos column is not read
        /// here, so pos keeps its default value.
        /// </summary>
        public List<banka> bankaListesi() 
        {
            List<banka> bnk = new List<banka>();
            komut = new SqlCommand("SELECT * FROM banka", Baglan);
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read()) 
            {
                banka b = new banka();
                b.id = Convert.ToInt32(dr["id"]);
                b.bankaAdi = dr["bankaAdi"].ToString();
                b.bakiye = Convert.ToDecimal(dr["bakiye"]);
                b.okcBankId = Convert.ToInt32(dr["okcBankId"].ToString());
                bnk.Add(b);
            }
            dr.Close();
            Baglanti();
            return bnk;
        }

        /// <summary>
        /// Lists every product group from stokGrup as id and name pairs.
        /// </summary>
        public List<urunGrup> urunGrupListele() 
        {
            List<urunGrup> ugl = new List<urunGrup>();
            komut = new SqlCommand("SELECT * FROM stokGrup", Baglan);
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read()) 
            {
                urunGrup ug = new urunGrup();
                ug.id = Convert.ToInt32(dr["id"]);
                ug.grupAdi = dr["grupAdi"].ToString();
                ugl.Add(ug);
            }
            dr.Close();
            Baglanti();
            return ugl;
        }

        /// <summary>
        /// Appends one row to the price-change log with the product's current cost and sale price;
        /// tarih is a string bound to a DateTime parameter, so it must be in a form SQL Server can
        /// convert.
        /// </summary>
        public void FiyatDegisikligiLogla(urun _urun, string tarih, string saat) 
        {
            komut = new SqlCommand("INSERT INTO fiyatDegisiklikleri(tarih, saat, barkod, stokAdi, maliyet, satisFiyati)VALUES(@tarih, @saat, @barkod, @stokAdi, @maliyet, @satisFiyati)", Baglan);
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
        /// Lists the quick-menu headings as id and name pairs from the menu table.
        /// </summary>
        public List<kisaYolBaslik> urunKisaYolBasliklari() 
        {   
            List<kisaYolBaslik> kyl = new List<kisaYolBaslik>();
            komut = new SqlCommand("SELECT * FROM menu", Baglan);
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read())
            {
                kisaYolBaslik ky = new kisaYolBaslik();
                ky.id = Convert.ToInt32(dr["id"]);
                ky.baslikAdi = dr["menuAdi"].ToString();
                kyl.Add(ky);
            }
            dr.Close();
            Baglanti();
            return kyl;
        }

        /// <summary>
        /// Lists invoices with faturaTuru = 0 that contain the given barcode. The inner join gives
        /// one row per matching detail line, so an invoice that carries the barcode on three lines
        /// appears three times.
        /// </summary>
        public DataTable uruneGoreFaturaBul(string barkod) 
        {
            dt = new DataTable();
            adaptor = new SqlDataAdapter("SELECT cariNo, f.faturano, f.cariAdi, f.faturatarihi, f.aciklama, f.tutar, f.vardiyaID, (SELECT kullaniciAdi FROM kullanici WHERE id = f.kullaniciID) AS kullaniciAdi, f.kullaniciID, f.faturaTuru, f.faturaTipi FROM fatura AS f INNER JOIN faturaDetay AS fd ON f.faturano = fd.faturano WHERE fd.barkod = @barkod AND f.faturaTuru = 0",Baglan);
            adaptor.SelectCommand.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkod ?? "";
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();
            return dt;
        }

        /// <summary>
        /// The first lisansNesnesi is replaced at once by the one returned from serverConnection,
        /// which reads it through the conn connection.
        /// </summary>
        public lisansNesnesi sqlLisansCek() 
        {
            lisansNesnesi lsn = new lisansNesnesi();
            lsn = connect.sqlLisansCek(conn);
            return lsn;
        }

        /// <summary>
        /// Hands both connections to serverConnection; what the check does is decided there.
        /// </summary>
        public void lisansKolntrol() 
        {
            connect.lsnKntr(conn, Baglan);            
        }

        public DataTable sayilacakStok(string stokGrup)
        {
            DataTable dt = new DataTable();
            if (stokGrup == null)
            {
                // COALESCE wraps SUM(in) - SUM(out), so a product with no movements reports 0
                // instead of NULL.
                adaptor = new SqlDataAdapter("SELECT barkod, stokAdi, (SELECT COALESCE(SUM(stokGiris) - SUM(stokCikis), 0) FROM stokHaraket WHERE barkod = stok.barkod) AS mevcut, maliyet FROM stok", Baglan);
            }
            else
            {
                adaptor = new SqlDataAdapter("SELECT barkod, stokAdi, (SELECT COALESCE(SUM(stokGiris) - SUM(stokCikis), 0) FROM stokHaraket WHERE barkod = stok.barkod) AS mevcut, maliyet FROM stok WHERE stokGrup = @stokGrup ", Baglan);
            }
            adaptor.SelectCommand.Parameters.Add("stokGrup", SqlDbType.NVarChar).Value = stokGrup ?? "";
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();
            return dt;
        }

        /// <summary>
        /// Returns the stock-count view of a single barcode: barcode, name, current stock and cost.
        /// When nothing matches it returns an empty urun; the reader is not closed here and goes
        /// away when the second Baglanti() closes the connection.
        /// </summary>
        public urun sayilacakStokBarkod(string barkod) 
        {
            urun our = new urun();
            komut = new SqlCommand("SELECT barkod, stokAdi, (SELECT COALESCE(SUM(stokGiris) - SUM(stokCikis), 0) FROM stokHaraket WHERE barkod = stok.barkod) AS mevcut, maliyet FROM stok WHERE barkod = @barkod ", Baglan);
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkod ?? "";
            Baglanti();
            SqlDataReader reader = komut.ExecuteReader();
            if (reader.Read())
	        {
                our = new urun();
                our.barkod = reader["barkod"].ToString();
                our.stokAdi = reader["stokAdi"].ToString();
                our.mevcut = Convert.ToDouble(reader["mevcut"]);
                our.maliyet = Convert.ToDecimal(reader["maliyet"]);
	        }
            Baglanti();
            return our;
        }

        /// <summary>
        /// Saves a new stock count: it inserts the header, reads its new id, then writes each
        /// detail row together with a stock movement that brings recorded stock to the counted
        /// amount. The movement's faturano is "SYM" plus the count id, which is how sayimGuncelle
        /// and sayimSil find these movements later. Returns the new count id.
        /// </summary>
        public int sayimKaydet(List<sayimDetay> syd, sayimBaslik syb)
        {
            komut = new SqlCommand("INSERT INTO sayimBaslik(tarih, eksikFiyatFarki, fazlaFiyatFarki)VALUES(@tarih, @eksikFiyatFarki, @fazlaFiyatFarki); SELECT SCOPE_IDENTITY()", Baglan);
            komut.Parameters.Add("tarih", SqlDbType.NVarChar).Value = syb.tarih;
            komut.Parameters.Add("eksikFiyatFarki", SqlDbType.Decimal).Value = syb.eksikFiyatFarki;
            komut.Parameters.Add("fazlaFiyatFarki", SqlDbType.Decimal).Value = syb.fazlaFiyatFarki;
            Baglanti();
            int _r = Convert.ToInt32(komut.ExecuteScalar());
            Baglanti();
            // Each iteration opens and closes the connection around its own insert, and no
            // transaction wraps the loop, so a failing row leaves earlier rows stored.
            for (int i = 0; i < syd.Count; i++)
            {
                Baglanti();
                komut = new SqlCommand("INSERT INTO sayimDetay(sayim_id, barkod, stokAdi, mevcut, sayilan, fark, maliyet, fiyatFarki)VALUES(@sayim_id, @barkod, @stokAdi, @mevcut, @sayilan, @fark, @maliyet, @fiyatFarki);INSERT INTO stokHaraket(barkod, stokGiris, stokCikis, faturano, HaraketTipi)VALUES(@barkod, @stokGiris, @stokCikis, @faturano, @HaraketTipi)", Baglan);
                komut.Parameters.Add("sayim_id", SqlDbType.Int).Value = _r;
                komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = syd[i].barkod;
                komut.Parameters.Add("stokAdi", SqlDbType.NVarChar).Value = syd[i].stokAdi;
                komut.Parameters.Add("mevcut", SqlDbType.Float).Value = syd[i].mevcut;
                komut.Parameters.Add("sayilan", SqlDbType.Float).Value = syd[i].sayilan;
                komut.Parameters.Add("fark", SqlDbType.Float).Value = syd[i].fark;
                komut.Parameters.Add("maliyet", SqlDbType.Float).Value = syd[i].maliyet;
                komut.Parameters.Add("fiyatFarki", SqlDbType.Decimal).Value = syd[i].fiyatFarki;
                // A difference of zero or less becomes stock out and anything positive becomes
                // stock in. For example, fark "-2.5" gives stokCikis 2.5, stokGiris 0 and
                // HaraketTipi 0; fark "3" gives stokGiris 3. A zero fark still writes a movement
                // row with both quantities 0.
                if (Convert.ToDouble(syd[i].fark) <= 0)
                {
                    komut.Parameters.Add("stokCikis", SqlDbType.Float).Value = Math.Abs(Convert.ToDouble(syd[i].fark));
                    komut.Parameters.Add("stokGiris", SqlDbType.Float).Value = 0;
                    komut.Parameters.Add("HaraketTipi", SqlDbType.Bit).Value = 0;
                }
                else if (Convert.ToDouble(syd[i].fark) > 0)
                {
                    komut.Parameters.Add("stokGiris", SqlDbType.Float).Value = Math.Abs(Convert.ToDouble(syd[i].fark));
                    komut.Parameters.Add("stokCikis", SqlDbType.Float).Value = 0;
                    komut.Parameters.Add("HaraketTipi", SqlDbType.Bit).Value = 1;
                }
                komut.Parameters.Add("faturano", SqlDbType.NVarChar).Value = "SYM" + _r.ToString();
                komut.ExecuteNonQuery();
                Baglanti();
            }
            return _r;
        }

        /// <summary>
        /// Rewrites an existing count. It updates the header, and only when a header row matched
        /// does it delete the old details and "SYM"+id movements and insert the new list in the
        /// same way as sayimKaydet. Returns the number of header rows updated, so 0 means nothing
        /// else was touched.
        /// </summary>
        public int sayimGuncelle(List<sayimDetay> syd, sayimBaslik syb) 
        {
            komut = new SqlCommand("UPDATE sayimBaslik SET tarih = @tarih, eksikFiyatFarki = @eksikFiyatFarki, fazlaFiyatFarki = @fazlaFiyatFarki WHERE id = @id", Baglan);
            // The date is parsed and re-serialised as yyyy.MM.dd before being bound to a DateTime
            // parameter, which drops any time of day.
            komut.Parameters.Add("tarih", SqlDbType.DateTime).Value = Convert.ToDateTime(syb.tarih).ToString("yyyy.MM.dd");
            komut.Parameters.Add("eksikFiyatFarki", SqlDbType.Decimal).Value = Convert.ToDouble(syb.eksikFiyatFarki);
            komut.Parameters.Add("fazlaFiyatFarki", SqlDbType.Decimal).Value = Convert.ToDouble(syb.fazlaFiyatFarki);
            komut.Parameters.Add("id", SqlDbType.Int).Value = Convert.ToInt32(syb.id);
            Baglanti();
            int _r = komut.ExecuteNonQuery();
            Baglanti();
            if (_r > 0)
            {
                komut = new SqlCommand("DELETE sayimDetay WHERE sayim_id = @sayim_id; DELETE stokHaraket WHERE faturano = @faturaSayim_id", Baglan);
                komut.Parameters.Add("sayim_id", SqlDbType.NVarChar).Value = syb.id;
                komut.Parameters.Add("faturaSayim_id", SqlDbType.NVarChar).Value = "SYM" + syb.id;
                // The connection opens here and stays open through the delete and the whole insert
                // loop, and is closed once after the loop.
                Baglanti();
                komut.ExecuteNonQuery();
                for (int i = 0; i < syd.Count; i++)
                {
                    komut = new SqlCommand("INSERT INTO sayimDetay(sayim_id, barkod, stokAdi, mevcut, sayilan, fark, maliyet, fiyatFarki)VALUES(@sayim_id, @barkod, @stokAdi, @mevcut, @sayilan, @fark, @maliyet, @fiyatFarki);INSERT INTO stokHaraket(barkod, stokGiris, stokCikis, faturano, HaraketTipi)VALUES(@barkod, @stokGiris, @stokCikis, @faturano, @HaraketTipi)", Baglan);
                    komut.Parameters.Add("sayim_id", SqlDbType.Int).Value = syb.id;
                    komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = syd[i].barkod;
                    komut.Parameters.Add("stokAdi", SqlDbType.NVarChar).Value = syd[i].stokAdi;
                    komut.Parameters.Add("mevcut", SqlDbType.Float).Value = syd[i].mevcut;
                    komut.Parameters.Add("sayilan", SqlDbType.Float).Value = syd[i].sayilan;
                    komut.Parameters.Add("fark", SqlDbType.Float).Value = syd[i].fark;
                    komut.Parameters.Add("maliyet", SqlDbType.Float).Value = syd[i].maliyet;
                    komut.Parameters.Add("fiyatFarki", SqlDbType.Decimal).Value = syd[i].fiyatFarki;
                    if (Convert.ToDouble(syd[i].fark) <= 0)
                    {
                        komut.Parameters.Add("stokCikis", SqlDbType.Float).Value = Math.Abs(Convert.ToDouble(syd[i].fark));
                        komut.Parameters.Add("stokGiris", SqlDbType.Float).Value = 0;
                        komut.Parameters.Add("HaraketTipi", SqlDbType.Bit).Value = 0;
                    }
                    else if (Convert.ToDouble(syd[i].fark) > 0)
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
            return _r;
        }

        /// <summary>
        /// Deletes a count header, its details and its "SYM"+id stock movements in one batch. id is
        /// sent as Int for the header and as text for the other two statements.
        /// </summary>
        public int sayimSil(string id) 
        {
            komut = new SqlCommand("DELETE sayimBaslik WHERE id = @id; DELETE sayimDetay WHERE sayim_id = @sayim_id; DELETE stokHaraket WHERE faturano = @sayimFaturaNo", Baglan);
            komut.Parameters.Add("id", SqlDbType.Int).Value = id;
            komut.Parameters.Add("sayim_id", SqlDbType.NVarChar).Value = id;
            komut.Parameters.Add("sayimFaturaNo", SqlDbType.NVarChar).Value = "SYM" + id;
            Baglanti();
            int _r = komut.ExecuteNonQuery();
            Baglanti();
            return _r;
        }

        /// <summary>
        /// Lists count headers whose date falls in the inclusive range. Both dates are parsed with
        /// the current culture, and every column is returned as a string.
        /// </summary>
        public List<sayimBaslik> sayimListesi(string ilkTarih, string sonTarih)
        {
            List<sayimBaslik> _sb = new List<sayimBaslik>();
            komut = new SqlCommand("SELECT * FROM sayimBaslik WHERE tarih BETWEEN @ilkTarih AND @sonTarih", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read())
            {
                sayimBaslik s = new sayimBaslik();
                s.id = dr["id"].ToString();
                s.tarih = dr["tarih"].ToString();
                s.eksikFiyatFarki = dr["eksikFiyatFarki"].ToString();
                s.fazlaFiyatFarki = dr["fazlaFiyatFarki"].ToString();
                _sb.Add(s);
            }
            dr.Close();
            Baglanti();
            return _sb;
        }

        /// <summary>
        /// Reads the detail rows of one count as strings, the same sayimDetay shape that
        /// sayimKaydet and sayimGuncelle take; it only reads and changes nothing.
        /// </summary>
        public List<sayimDetay> sayimUpdate(string id) 
        {
            List<sayimDetay> _syd = new List<sayimDetay>() ;
            komut = new SqlCommand("SELECT * FROM sayimDetay WHERE sayim_id = @sayim_id", Baglan);
            komut.Parameters.Add("sayim_id", SqlDbType.NVarChar).Value = id;
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read())
            {
                sayimDetay s = new sayimDetay();
                s.barkod = dr["barkod"].ToString();
                s.stokAdi = dr["stokAdi"].ToString();
                s.sayilan = dr["sayilan"].ToString();
                s.mevcut = dr["mevcut"].ToString();
                s.maliyet = dr["maliyet"].ToString();
                s.fark = dr["fark"].ToString();
                s.fiyatFarki = dr["fiyatFarki"].ToString();
                _syd.Add(s);
            }
            dr.Close();
            Baglanti();
            return _syd;
        }

        /// <summary>
        /// Servisten gelen datatable'da mevcut ürünleri silmek için fonksiyon...
        /// </summary>
        /// <param name="dt">Datatable sadece yeni gelenler kontrol edilecek...</param>
        /// <returns>Geriye Yeniler kalıyor...</returns>
        public DataTable mevcutUrunKontrolu(DataTable dt) 
        {
            // For each row it asks whether the barcode already exists in stok; a non-zero COUNT
            // converts to true and removes the row. After RemoveAt the next row shifts into index
            // i, so i-- makes the loop check it: with rows A, B, C where A exists, A is removed, i
            // goes from 0 to -1 and back to 0, and B is checked next.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                komut = new SqlCommand("SELECT COUNT(barkod) FROM stok WHERE barkod = @barkod", Baglan);
                komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = dt.Rows[i]["barkod"].ToString();
                Baglanti();
                if (Convert.ToBoolean(komut.ExecuteScalar()))
                {
                    dt.Rows.RemoveAt(i);
                    i--;
                }
                Baglanti();
            }
            return dt;
        }

        /// <summary>
        /// Vardiya listesini en son 30 vardiya olacak şekilde geri döndürüyor...
        /// </summary>
        /// <returns>son 30 vardiya</returns>
        public List<ListViewItem> vardiyaListesi() 
        {
            // Builds one ListViewItem per shift, newest first, limited to 30 rows. The columns are
            // fixed by the order of SubItems.Add: id, kasaDevir, baslangic, bitis,
            // baslangicAciklama, bitisAciklama and kontrol.
            List<ListViewItem> item = new List<ListViewItem>();
            komut = new SqlCommand("SELECT TOP(30) * FROM vardiya ORDER BY id DESC",Baglan);
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read()) 
            {
                ListViewItem it = new ListViewItem();
                it.Text = dr["id"].ToString();
                it.SubItems.Add(dr["kasaDevir"].ToString());
                it.SubItems.Add(dr["baslangic"].ToString());
                it.SubItems.Add(dr["bitis"].ToString());
                it.SubItems.Add(dr["baslangicAciklama"].ToString());
                it.SubItems.Add(dr["bitisAciklama"].ToString());
                it.SubItems.Add(dr["kontrol"].ToString());
                item.Add(it);
            }
            dr.Close();
            Baglanti();
            return item;
        }
        /// <summary>
        /// Vardiyaya göre gun sonu raporu hazırlıyor...
        /// </summary>
        /// <param name="vardiyaNo">vardiya numarası string formatında gönderilmeli...</param>
        /// <returns>gunSonuRaporu Nesnesi...</returns>
        public gunSonuRaporu gunSonuRaporuVardiya(string vardiyaNo)
        {
            // The connection opens once on the next Baglanti() and stays open through all of the
            // report's queries until the single Baglanti() before return. Every total is stored as
            // an N-formatted string and parsed back later with the same current culture; for
            // example 1234.5 becomes "1,234.50" under an English culture and parses back to
            // 1234.5.
            gunSonuRaporu g = new gunSonuRaporu();
            // Cash sales total for the shift: incoming movements (haraketTipi 1) paid 'NAKİT',
            // excluding faturano '00000', whose invoice description is a retail or sales invoice.
            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE k.vardiyaID = @vardiyaNo AND k.haraketTipi = 1 AND k.odemeTipi = 'NAKİT' AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI')", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            Baglanti();
            g.nakitToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));

            //Get Kredi Karti Toplami
            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano WHERE k.vardiyaID = @vardiyaNo AND k.haraketTipi = 1 AND k.odemeTipi = 'KREDİ KARTI' AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI')", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            g.krediKartiToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));

            //Get Iskontolar Toplami        
            komut = new SqlCommand("SELECT COALESCE(SUM(iskonto), 0) FROM fatura WHERE vardiyaID = @vardiyaNo AND (aciklama = 'perakende satış' OR aciklama = 'SATIŞ FATURASI')", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            g.iskontoToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));            

            //Get Acik Hesaplar Toplami
            komut = new SqlCommand("SELECT COALESCE(SUM(tutar), 0) AS Toplam FROM fatura WHERE faturaTipi = 0 AND vardiyaID = @vardiyaNo AND (aciklama = 'perakende satış' OR aciklama = 'SATIŞ FATURASI')", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            g.acikHesapToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));
            // For example, faturaTipi 0 invoices totalling 500 with cash 300 and card 150 give an
            // open-account total of 500 - (300 + 150) = 50.
            g.acikHesapToplami = (Convert.ToDouble(g.acikHesapToplami) - (Convert.ToDouble(g.nakitToplami) + Convert.ToDouble(g.krediKartiToplami))).ToString("N");

            //Get Kasa Girisi            
            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) AS kasaGiris FROM kasaHaraket WHERE faturano = '00000' AND vardiyaID = @vardiyaNo ", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            g.kasaGirisToplam = Convert.ToDouble(komut.ExecuteScalar()).ToString("N");
            
            //Get Kasa Cikisi
            komut = new SqlCommand("SELECT COALESCE(SUM(kasaCikis), 0) AS kasaCikis FROM kasaHaraket WHERE vardiyaID = @vardiyaNo", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            g.kasaCikisToplam = Convert.ToDouble(komut.ExecuteScalar()).ToString("N");
            
            //Get iade istemleri
            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) AS kasaGiris FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano WHERE k.vardiyaID = @vardiyaNo AND f.aciklama = 'İADE İŞLEMİ'",Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            g.kasaGirisToplam = (Convert.ToDouble(g.kasaGirisToplam) + Convert.ToDouble(komut.ExecuteScalar())).ToString("N");            

            // Vardiyanın baslangıcındaki kasa devri hesaplanması...
            komut = new SqlCommand("SELECT kasaDevir FROM vardiya WHERE id = @vardiyaNo ",Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            g.vardiyaKasaDevir = komut.ExecuteScalar().ToString();
            // araToplam is cash + card + cash-in + carry-over, and sonuc subtracts cash-out. For
            // example, 300 + 150 + 20 + 100 = 570, and with cash-out 70 sonuc is 500.
            g.araToplam = (double.Parse(g.nakitToplami) + double.Parse(g.krediKartiToplami) + double.Parse(g.kasaGirisToplam) + double.Parse(g.vardiyaKasaDevir)).ToString("N");            
            g.sonuc = (double.Parse(g.araToplam) - double.Parse(g.kasaCikisToplam)).ToString("N");

            //Stock Satis
            komut = new SqlCommand("SELECT fd.stokAdi, SUM(fd.miktar) AS miktar, fd.fiyat AS fiyat, (sum(fd.miktar) * fd.fiyat) as toplam FROM faturaDetay AS fd INNER JOIN fatura as f ON fd.faturano = f.faturano WHERE f.vardiyaID = @vardiyaNo AND f.faturaturu = 1 AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI') GROUP BY fd.stokAdi, fd.fiyat",Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            dr = komut.ExecuteReader();
            double urunToplam = 0;
            while (dr.Read()) 
            {
                ListViewItem lst = new ListViewItem();
                lst.Text = dr["stokAdi"].ToString();
                lst.SubItems.Add(dr["miktar"].ToString());
                lst.SubItems.Add(dr["fiyat"].ToString());
                lst.SubItems.Add(dr["toplam"].ToString());
                urunToplam += Convert.ToDouble(dr["toplam"].ToString());
                g.stokSatisListesi.Add(lst);
            }
            g.stokSatisToplami = urunToplam.ToString("N");
            dr.Close();

            // Kullanıcı Satislari
            komut = new SqlCommand("SELECT k.kullaniciAdi, SUM(f.tutar) AS tutar FROM fatura as f INNER JOIN kullanici AS k ON f.kullaniciID = k.id WHERE vardiyaID = @vardiyaNo AND faturaTipi = 0 AND (aciklama = 'perakende satış' OR aciklama = 'SATIŞ FATURASI') GROUP BY kullaniciAdi", Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            dr = komut.ExecuteReader();
            double toplam = 0;
            while (dr.Read()) 
            {
                ListViewItem lst = new ListViewItem();
                lst.Text = dr["kullaniciAdi"].ToString();
                lst.SubItems.Add(dr["tutar"].ToString());
                toplam += Convert.ToDouble(dr["tutar"].ToString());
                g.kullaniciSatisListesi.Add(lst);
            }
            g.kullaniciSatisToplami = toplam.ToString("N");
            dr.Close();

            // Bilgisayar bazlı Satışlar.
            komut = new SqlCommand("SELECT SUBSTRING(k.faturano, 1, 2) as bilgisayarAdi, COALESCE(SUM(kasaGiris), 0) as tutar FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE k.vardiyaID = @vardiyaNo AND k.haraketTipi = 1 AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI') group by SUBSTRING(k.faturano, 1, 2)",Baglan);
            komut.Parameters.Add("vardiyaNo", SqlDbType.Int).Value = Convert.ToInt32(vardiyaNo);
            dr = komut.ExecuteReader();
            toplam = 0;
            while (dr.Read()) 
            {
                ListViewItem lst = new ListViewItem();
                lst.Text = dr["bilgisayarAdi"].ToString();
                lst.SubItems.Add(dr["tutar"].ToString());
                g.pcSatislariListesi.Add(lst);
                toplam += Convert.ToDouble(dr["tutar"]);
            }
            g.bilgisayarSatisToplam = string.Format("{0:N}", Convert.ToDecimal(toplam));
            // Closes the connection opened at the start of the report; the readers above were
            // already closed.
            Baglanti();
            return g;            
        }

        /// <summary>
        /// Tarih bilgisine göre gun sonu raporu hazırlıyor...
        /// </summary>
        /// <param name="ilkTarih">ilk tarih - datetime formatında gönderilmeli...</param>
        /// <param name="sonTarih">ikinci tarih - datetime formatında gönderilmeli...</param>
        /// <returns>gunSonuRaporu nesnesi...</returns>
        public gunSonuRaporu gunSonuRaporuTarih(string ilkTarih, string sonTarih)
        {
            // Builds the same report as gunSonuRaporuVardiya over an inclusive date range instead
            // of one shift. Movement queries filter on kasaHaraket.tarih and invoice queries on
            // fatura.faturatarihi. There is no shift carry-over here, so araToplam has only three
            // terms.
            gunSonuRaporu g = new gunSonuRaporu();
            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE k.tarih BETWEEN @ilkTarih AND @sonTarih AND k.haraketTipi = 1 AND k.odemeTipi = 'NAKİT' AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI')", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            Baglanti();
            g.nakitToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));

            //Get Kredi Karti Toplami
            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano WHERE k.tarih BETWEEN @ilkTarih AND @sonTarih AND k.haraketTipi = 1 AND k.odemeTipi = 'KREDİ KARTI' AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI')", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            g.krediKartiToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));

            //Get Iskontolar Toplami        
            komut = new SqlCommand("SELECT COALESCE(SUM(iskonto), 0) FROM fatura WHERE faturatarihi BETWEEN @ilkTarih AND @sonTarih  AND (aciklama = 'perakende satış' OR aciklama = 'SATIŞ FATURASI') ", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            g.iskontoToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));

            //Get Acik Hesaplar Toplami
            komut = new SqlCommand("SELECT COALESCE(SUM(tutar), 0) AS Toplam FROM fatura WHERE faturaTipi = 0 AND faturatarihi BETWEEN @ilkTarih AND @sonTarih AND (aciklama = 'perakende satış' OR aciklama = 'SATIŞ FATURASI')", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            g.acikHesapToplami = string.Format("{0:N}", Convert.ToDouble(komut.ExecuteScalar()));
            // Same arithmetic as the shift report: faturaTipi 0 total minus cash and card.
            g.acikHesapToplami = (Convert.ToDouble(g.acikHesapToplami) - (Convert.ToDouble(g.nakitToplami) + Convert.ToDouble(g.krediKartiToplami))).ToString("N");

            //Get Kasa Girisi            
            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) AS kasaGiris FROM kasaHaraket WHERE faturano = '00000' AND tarih BETWEEN @ilkTarih AND @sonTarih ", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            g.kasaGirisToplam = Convert.ToDouble(komut.ExecuteScalar()).ToString("N");

            //Get Kasa Cikisi
            komut = new SqlCommand("SELECT COALESCE(SUM(kasaCikis), 0) AS kasaCikis FROM kasaHaraket WHERE tarih BETWEEN @ilkTarih AND @sonTarih", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            g.kasaCikisToplam = Convert.ToDouble(komut.ExecuteScalar()).ToString("N");

            //Get iade istemleri
            komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) AS kasaGiris FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturaNo = f.faturaNo WHERE tarih BETWEEN @ilkTarih AND @sonTarih AND f.aciklama = 'İADE İŞLEMİ'",Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            g.kasaGirisToplam = (Convert.ToDouble(g.kasaGirisToplam) + Convert.ToDouble(komut.ExecuteScalar())).ToString("N");            
            // For example, cash 300 + card 150 + cash-in 20 gives araToplam 470, and with cash-out
            // 70 sonuc is 400.
            g.araToplam = (double.Parse(g.nakitToplami) + double.Parse(g.krediKartiToplami) + double.Parse(g.kasaGirisToplam)).ToString("N");
            g.sonuc = (double.Parse(g.araToplam) - double.Parse(g.kasaCikisToplam)).ToString("N");

            //Stock Satis
            komut = new SqlCommand("SELECT fd.stokAdi, SUM(fd.miktar) AS miktar, fd.fiyat AS fiyat, (sum(fd.miktar) * fd.fiyat) as toplam FROM faturaDetay AS fd INNER JOIN fatura as f ON fd.faturano = f.faturano WHERE f.faturatarihi BETWEEN @ilkTarih AND @sonTarih AND f.faturaturu = 1 AND (aciklama = 'perakende satış' OR aciklama = 'SATIŞ FATURASI') GROUP BY fd.stokAdi, fd.fiyat", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            dr = komut.ExecuteReader();
            double urunToplam = 0;
            while (dr.Read())
            {
                ListViewItem lst = new ListViewItem();
                lst.Text = dr["stokAdi"].ToString();
                lst.SubItems.Add(dr["miktar"].ToString());
                lst.SubItems.Add(dr["fiyat"].ToString());
                lst.SubItems.Add(dr["toplam"].ToString());
                urunToplam += Convert.ToDouble(dr["toplam"].ToString());
                g.stokSatisListesi.Add(lst);
            }
            g.stokSatisToplami = urunToplam.ToString("N");
            dr.Close();

            // Kullanıcı Satislari
            komut = new SqlCommand("SELECT k.kullaniciAdi, SUM(f.tutar) AS tutar FROM fatura as f INNER JOIN kullanici AS k ON f.kullaniciID = k.id WHERE faturatarihi BETWEEN @ilkTarih AND @sonTarih AND faturaTipi = 0 AND (aciklama = 'perakende satış' OR aciklama = 'SATIŞ FATURASI') GROUP BY kullaniciAdi", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            dr = komut.ExecuteReader();
            double toplam = 0;
            while (dr.Read())
            {
                ListViewItem lst = new ListViewItem();
                lst.Text = dr["kullaniciAdi"].ToString();
                // This report formats each user's amount with N, while the shift report shows the
                // raw value.
                lst.SubItems.Add(string.Format("{0:N}", Convert.ToDecimal(dr["tutar"].ToString())));
                toplam += Convert.ToDouble(dr["tutar"].ToString());
                g.kullaniciSatisListesi.Add(lst);
            }
            g.kullaniciSatisToplami = toplam.ToString("N");
            dr.Close();

            // Bilgisayar bazlı Satışlar.
            komut = new SqlCommand("SELECT SUBSTRING(k.faturano, 1, 2) as bilgisayarAdi, COALESCE(SUM(kasaGiris), 0) as tutar FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE k.tarih BETWEEN @ilkTarih AND @sonTarih AND k.haraketTipi = 1 AND k.faturano != '00000' AND (f.aciklama = 'perakende satış' OR f.aciklama = 'SATIŞ FATURASI') group by SUBSTRING(k.faturano, 1, 2)", Baglan);
            komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
            komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
            dr = komut.ExecuteReader();
            toplam = 0;
            while (dr.Read())
            {
                ListViewItem lst = new ListViewItem();
                lst.Text = dr["bilgisayarAdi"].ToString();
                lst.SubItems.Add(string.Format("{0:N}", Convert.ToDecimal(dr["tutar"])));
                g.pcSatislariListesi.Add(lst);
                toplam += Convert.ToDouble(dr["tutar"]);
            }
            g.bilgisayarSatisToplam = string.Format("{0:N}", Convert.ToDecimal(toplam));
            Baglanti();
            return g;            
        }

        /// <summary>
        /// Returns every registered computer name. The reader is not closed here; the second
        /// Baglanti() closes the connection and the reader goes with it.
        /// </summary>
        public List<string> bilgisayarListesi() 
        {
            List<string> bl = new List<string>();
            komut = new SqlCommand("SELECT bilgisayarAdi FROM bilgisayar", Baglan);
            Baglanti();
            dr = komut.ExecuteReader();
            while (dr.Read()) 
            {
                bl.Add(dr["bilgisayarAdi"].ToString());
            }
            Baglanti();
            return bl;
        }

        /// <summary>
        /// Builds one row per registered computer with cash, card and total incoming retail sales
        /// in the date range. The ListViewItem's own Text is left empty, so the columns are: empty
        /// text, computer name, cash, card, total. Only the 'perakende satış' description counts
        /// here, unlike the end-of-day reports, which also include 'SATIŞ FATURASI'.
        /// </summary>
        public List<ListViewItem> bilgisayarSatislari(string ilkTarih, string sonTarih) 
        {
            // bilgisayarListesi closes the connection when it finishes, so the Baglanti() inside
            // the loop opens it again for each computer.
            List<string> bilgi = bilgisayarListesi();
            List<ListViewItem> sat = new List<ListViewItem>();
            ListViewItem item;
            for (int i = 0; i < bilgi.Count; i++)
            {
                item = new ListViewItem();
                Baglanti();
                item.SubItems.Add(bilgi[i]);
                komut = new SqlCommand("SELECT COALESCE(SUM(kasaGiris), 0) FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE k.tarih BETWEEN @ilkTarih AND @sonTarih AND k.haraketTipi = 1 AND k.odemeTipi = 'NAKİT' AND k.faturano != '00000' AND f.aciklama = 'perakende satış' AND SUBSTRING(k.faturano, 1, 2) = @bilgisayar", Baglan);
                komut.Parameters.Add("ilkTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(ilkTarih);
                komut.Parameters.Add("sonTarih", SqlDbType.DateTime).Value = Convert.ToDateTime(sonTarih);
                komut.Parameters.Add("bilgisayar", SqlDbType.NVarChar).Value = bilgi[i];
                item.SubItems.Add(komut.ExecuteScalar().ToString());
                // Only the text changes, so @ilkTarih, @sonTarih and @bilgisayar stay bound for
                // the card query and the total query that follow.
                komut.CommandText = "SELECT COALESCE(SUM(kasaGiris), 0) FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE k.tarih BETWEEN @ilkTarih AND @sonTarih AND k.haraketTipi = 1 AND k.odemeTipi = 'KREDİ KARTI' AND k.faturano != '00000' AND f.aciklama = 'perakende satış' AND SUBSTRING(k.faturano, 1, 2) = @bilgisayar";
                item.SubItems.Add(komut.ExecuteScalar().ToString());
                komut.CommandText = "SELECT COALESCE(SUM(kasaGiris), 0) FROM kasaHaraket AS k INNER JOIN fatura AS f ON k.faturano = f.faturano  WHERE k.tarih BETWEEN @ilkTarih AND @sonTarih AND k.haraketTipi = 1 AND k.faturano != '00000' AND f.aciklama = 'perakende satış' AND SUBSTRING(k.faturano, 1, 2) = @bilgisayar";
                item.SubItems.Add(komut.ExecuteScalar().ToString());
                Baglanti();
                sat.Add(item);
            }            
            return sat;
        }

        /// <summary>
        /// Copies the settings object into the application settings and saves them. String flags go
        /// through bool.Parse and the layout through int.Parse; a bad value throws before Save, so
        /// nothing is persisted. The parameter hides the ayr field, which this method does not
        /// update, and the connection settings are not written here.
        /// </summary>
        public void ayarlariKaydet(ayarlarNesnesi ayr)
        {
            Properties.Settings.Default.firmaAdi = ayr.firmaAdi;
            Properties.Settings.Default.adres = ayr.adres;
            Properties.Settings.Default.yaziciAdi = ayr.yaziciAdi;
            Properties.Settings.Default.BarkodYaziciAdi = ayr.barkodYaziciAdi;
            Properties.Settings.Default.yedekPath = ayr.yedekPath;
            Properties.Settings.Default.satisOtoYazdir = bool.Parse(ayr.satisOtoYazdir);
            Properties.Settings.Default.teraziProgramYolu = ayr.teraziProgramYolu;
            Properties.Settings.Default.excellYolu = ayr.excellYolu;
            Properties.Settings.Default.comPort = ayr.comPort;
            Properties.Settings.Default.yaziciDizayn = ayr.yaziciDizayn ;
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
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Reads every application setting, including the connection fields, into a new settings
        /// object, stores it in the ayr field for the other methods, and returns it. Booleans are
        /// turned into "True"/"False" strings, which bool.Parse in ayarlariKaydet reads back.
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
            ayr.yaziciAdi= Properties.Settings.Default.yaziciAdi;
            ayr.barkodYaziciAdi = Properties.Settings.Default.BarkodYaziciAdi;
            ayr.yedekPath = Properties.Settings.Default.yedekPath;
            ayr.satisOtoYazdir = Properties.Settings.Default.satisOtoYazdir.ToString();
            ayr.teraziProgramYolu = Properties.Settings.Default.teraziProgramYolu;
            ayr.teraziGonderimHizi = Properties.Settings.Default.teraziGonderiHizi;
            ayr.excellYolu = Properties.Settings.Default.excellYolu;
            ayr.comPort = Properties.Settings.Default.comPort;
            ayr.yaziciDizayn=Properties.Settings.Default.yaziciDizayn ;
            ayr.tezgahTerazisi = Properties.Settings.Default.tezgahTerazisi.ToString();
            ayr.teraziBayrakKodu = Properties.Settings.Default.teraziBayrakkodu;
            ayr.msComPort = Properties.Settings.Default.msComPort;
            ayr.msAktif = Properties.Settings.Default.msAktif.ToString();
            ayr.msTuru = Properties.Settings.Default.msTuru;
            ayr.msMesaj = Properties.Settings.Default.msMesaj;
            ayr.teraziMarkasi = Properties.Settings.Default.teraziMarkasi ;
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
            return ayr;
        }

        /// <summary>
        /// Stores the database version string that versiyonGuncellemesi later parses to choose
        /// which schema steps to run.
        /// </summary>
        public void veritabaniVersiyonu(string versiyon)
        {
            Properties.Settings.Default.dbVersiyon = versiyon;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Lists invoices that match every filter at once: customer-name substring, inclusive date
        /// range, invoice type bit, exact description, and the two-character computer prefix of
        /// faturano. Ordered by date ascending, then time descending.
        /// </summary>
        public DataTable faturaListele(string cariAdi, string ilkTarih, string sonTarih, bool faturaTuru, string aciklama, string bilgisayarAdi)
        {
            DataTable dt = new DataTable();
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
        /// Loads one invoice header for editing into a faturaNesnesi, or returns an empty object
        /// when the number is unknown; the connection is closed directly with Close.
        /// </summary>
        public faturaNesnesi duzeltilenFaturaDondur(string faturaNo)
        {
            faturaNesnesi ft = new faturaNesnesi();
            komut = new SqlCommand("SELECT * FROM fatura WHERE faturano = @faturaNo", Baglan);
            komut.Parameters.Add("faturaNo", SqlDbType.NVarChar).Value = faturaNo;
            Baglanti();
            dr = komut.ExecuteReader();
            if (dr.Read()) 
            {
                ft.cariNo = dr["cariNo"].ToString();
                ft.cariAdi = dr["cariAdi"].ToString();
                ft.aciklama = dr["aciklama"].ToString();
                ft.faturaTarihi = dr["faturatarihi"].ToString();
                ft.id = Convert.ToInt32(dr["id"].ToString());
                ft.iskonto = dr["iskonto"].ToString();
                ft.kullanici_id = dr["kullaniciID"].ToString();
                ft.saat = dr["saat"].ToString();
                ft.vardiya_id = dr["vardiyaID"].ToString();
                ft.tutar = dr["tutar"].ToString();
                ft.faturaTipi = Convert.ToBoolean(dr["faturaTipi"].ToString());
                ft.faturaTuru = Convert.ToBoolean(dr["faturaTuru"].ToString());
            }
            Baglan.Close();
            return ft;
        }

        /// <summary>
        /// Saves an invoice by rebuilding everything under its number. The header is written first,
        /// then every existing detail and stock-movement row for faturano is deleted, then each
        /// detail and its matching movement are inserted, all on one open connection.
        /// ft.stokHareket is indexed in step with ft.faturaDetay, so it needs at least as many
        /// entries. Returns an empty string.
        /// </summary>
        public string faturaKaydet(faturaNesnesi ft, bool yeniKayit)
        {
            faturaNesnesi f = new faturaNesnesi();
            komut = f.faturaNesnesiKaydet(ft, yeniKayit);            
            komut.Connection = Baglan;
            Baglanti();
            komut.ExecuteNonQuery();
            faturaDetayNesnesi fd = new faturaDetayNesnesi();
            komut = fd.faturaDetayVarsaSil(ft.faturaNo);
            komut.Connection = Baglan;
            komut.ExecuteNonQuery();
            StokHareketNesnesi sh = new StokHareketNesnesi();
            komut = sh.StokHareketVarsaSil(ft.faturaNo);
            komut.Connection = Baglan;
            komut.ExecuteNonQuery();
            SqlCommand[] cmd;
            SqlCommand cmd2;
            SqlCommand cmd3 = new SqlCommand();
            cmd3.Connection = Baglan;
            for (int i = 0; i < ft.faturaDetay.Count; i++)
            {
                cmd = fd.faturaDetayKaydet(ft.faturaDetay[i]);
                cmd[0].Connection = Baglan;
                cmd[0].ExecuteNonQuery();
                // The second command of each detail pair runs only when faturaTuru is false; what
                // it does is decided in faturaDetayNesnesi.
                if (!ft.faturaTuru)
                {
                    cmd[1].Connection = Baglan;
                    cmd[1].ExecuteNonQuery();                    
                }
                cmd2 = sh.stokHareketKaydet(ft.stokHareket[i]);
                cmd2.Connection = Baglan;
                cmd2.ExecuteNonQuery();
            }
            Baglanti();
            return "";
        }

        /// <summary>
        /// Deletes a single invoice line by id and returns the row count, which is 0 when the id no
        /// longer exists.
        /// </summary>
        public int FaturaDetaySatirSil(faturaDetayNesnesi faturaDetay) 
        {
            komut = new SqlCommand("DELETE faturaDetay WHERE id = @id", Baglan);
            komut.Parameters.Add("id", SqlDbType.Int).Value = faturaDetay.id;
            Baglanti();
            int i = komut.ExecuteNonQuery();
            Baglanti();
            return i;
        }

        /// <summary>
        /// Runs the ortalamaMaliyet stored procedure for a purchase line and returns its scalar
        /// result as a string. fiyat and miktar are parsed with the current culture, and a
        /// procedure that returns no row makes ToString throw.
        /// </summary>
        public string ortalamaMaliyetGet(string barkod, string fiyat, string miktar, string faturaNo) 
        {
            string maliyet = "";            
            komut = new SqlCommand("EXEC ortalamaMaliyet @barkod, @fiyat, @miktar, @faturaNo", Baglan);
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkod;
            komut.Parameters.Add("fiyat", SqlDbType.Money).Value = Convert.ToDecimal(fiyat);
            komut.Parameters.Add("miktar", SqlDbType.Float).Value = double.Parse(miktar);
            komut.Parameters.Add("faturaNo", SqlDbType.NVarChar).Value = faturaNo;
            Baglanti();
            maliyet = komut.ExecuteScalar().ToString();
            Baglanti();
            return maliyet;
        }

        /// <summary>
        /// Returns every detail line of one invoice; a null number is sent as an empty string and
        /// so matches nothing.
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
        /// Deletes an invoice from four tables in order (header, details, stock movements, cash
        /// movements) and returns the sum of the row counts. For example, 1 header, 3 lines, 3
        /// movements and 1 cash row give 8, and 0 means nothing matched.
        /// </summary>
        public int faturaSil(string faturaNo)
        {
            int i = 0;
            Baglanti();
            komut = new SqlCommand("DELETE fatura WHERE faturano = @faturano", Baglan);
            komut.Parameters.Add("faturano", SqlDbType.NVarChar).Value = faturaNo;
            i += komut.ExecuteNonQuery();
            komut = new SqlCommand("DELETE faturaDetay WHERE faturano = @faturano", Baglan);
            komut.Parameters.Add("faturano", SqlDbType.NVarChar).Value = faturaNo;
            i += komut.ExecuteNonQuery();
            komut = new SqlCommand("DELETE stokHaraket WHERE faturano = @faturano", Baglan);
            komut.Parameters.Add("faturano", SqlDbType.NVarChar).Value = faturaNo;
            i += komut.ExecuteNonQuery();
            komut = new SqlCommand("DELETE kasaHaraket WHERE faturano = @faturano", Baglan);
            komut.Parameters.Add("faturano", SqlDbType.NVarChar).Value = faturaNo;
            i += komut.ExecuteNonQuery();
            Baglanti();
            return i;
        }

        /// <summary>
        /// Returns every user row with all columns into the shared dt field.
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
        /// Inserts a user and returns the row count; yetki_id arrives as a string and int.Parse
        /// throws on a non-numeric value before the insert.
        /// </summary>
        public int kullaniciKaydet(kullanici k)
        {
            int _r = 0;
            using (komut = new SqlCommand("INSERT INTO kullanici (kullaniciAdi, sifre, yetki_id)VALUES(@kullaniciAdi, @sifre, @yetki_id)", Baglan))
            {
                komut.Parameters.Add("kullaniciAdi", SqlDbType.NVarChar).Value = k.kullaniciAdi;
                komut.Parameters.Add("sifre", SqlDbType.NVarChar).Value = k.sifre;
                komut.Parameters.Add("yetki_id", SqlDbType.Int).Value = int.Parse(k.yetki_id);
                Baglanti();
                _r = komut.ExecuteNonQuery();
                Baglanti();
            }
            return _r;
        }

        /// <summary>
        /// Updates name, role and password by id, and returns the same object when exactly one row
        /// changed, or null otherwise, so callers can treat null as failure.
        /// </summary>
        public kullanici kullaniciGuncelle(kullanici kullanici)
        {
            komut = new SqlCommand("UPDATE kullanici SET kullaniciAdi = @kullaniciAdi, yetki_id = @yetki_id, sifre = @sifre WHERE id = @id", Baglan);
            komut.Parameters.Add("kullaniciAdi", SqlDbType.NVarChar).Value = kullanici.kullaniciAdi;
            komut.Parameters.Add("yetki_id", SqlDbType.Int).Value = kullanici.yetki_id;
            komut.Parameters.Add("sifre", SqlDbType.NVarChar).Value = kullanici.sifre;
            komut.Parameters.Add("id", SqlDbType.Int).Value = kullanici.kullanici_id;
            Baglanti();
            int sonucDeger = komut.ExecuteNonQuery();
            Baglanti();
            if (sonucDeger == 1)
            {
                return kullanici;
            }
            return null;
        }

        /// <summary>
        /// Deletes a user by numeric id and returns the row count, which is 0 when the id does not
        /// exist.
        /// </summary>
        public int kullaniciSil(string id)
        {
            int _r = 0;
            using (komut = new SqlCommand("DELETE FROM kullanici WHERE id = @id", Baglan))
            {
                komut.Parameters.Add("id", SqlDbType.Int).Value = int.Parse(id);
                Baglanti();
                _r = komut.ExecuteNonQuery();
                Baglanti();
            }
            return _r;
        }

        //Kullanici silme denetimi için yönetici yetkili (yetki_id = 1) kullanıcı sayısı
        public int kullaniciSilmeDenetimi()
        {
            // Used with kullaniciSilmeDenetimi2 before a deletion; the count is returned from
            // inside the using block after the connection has already been closed.
            using (komut = new SqlCommand("SELECT COUNT(id) FROM kullanici WHERE yetki_id = @yetki_id", Baglan))
            {
                komut.Parameters.Add("yetki_id", SqlDbType.Int).Value = 1;
                Baglanti();
                int sayi= Convert.ToInt32(komut.ExecuteScalar());
                Baglanti();
                return sayi;
            }
        }
        
        //Kullanici silme denetimi için seçili kullanıcının yetki numarası
        public int kullaniciSilmeDenetimi2(string id)
        {
            // Convert.ToInt32 turns the null result for an unknown user id into 0, so 0 means no
            // such user.
            using (komut = new SqlCommand("SELECT yetki_id FROM kullanici WHERE id = @id", Baglan))
            {
                komut.Parameters.Add("id", SqlDbType.Int).Value = int.Parse(id);
                Baglanti();
                int sayi = Convert.ToInt32(komut.ExecuteScalar());
                Baglanti();
                return sayi;
            }
        }

        /// <summary>
        /// An id of 0 means a new customer. It is inserted only when no existing customer has the
        /// same phone number, so a duplicate phone returns 0 without inserting. Any other id
        /// updates that row. Returns the number of rows written.
        /// </summary>
        public int cariKayit(cari cr)
        {
            int _r = 0;
            if (cr.id == 0)
            {
                komut = new SqlCommand("SELECT COUNT(telefon) FROM cari WHERE telefon = @telefon", Baglan);
                komut.Parameters.Add("telefon", SqlDbType.NVarChar).Value = cr.telefon ?? "";
                Baglanti();
                int i = Convert.ToInt16(komut.ExecuteScalar());
                Baglanti();
                if (i == 0)
                {
                    komut = new SqlCommand("INSERT INTO cari(cariAdi, telefon, adres, grup, bakiye)VALUES(@cariAdi, @telefon, @adres, @grup, '0')", Baglan);
                    komut.Parameters.Add("@cariAdi", SqlDbType.NVarChar).Value = cr.cariAdi;
                    komut.Parameters.Add("@telefon", SqlDbType.NVarChar).Value = cr.telefon;
                    komut.Parameters.Add("@adres", SqlDbType.NVarChar).Value = cr.adres;
                    komut.Parameters.Add("@grup", SqlDbType.NVarChar).Value = cr.cariGrup;
                    Baglanti();
                    _r = komut.ExecuteNonQuery();
                    Baglanti();
                }
            }
            else
            {
                komut = new SqlCommand("UPDATE cari SET cariAdi = @cariAdi, telefon = @telefon, adres = @adres, grup = @grup WHERE id = @id", Baglan);
                komut.Parameters.Add("@cariAdi", SqlDbType.NVarChar).Value = cr.cariAdi;
                komut.Parameters.Add("@telefon", SqlDbType.NVarChar).Value = cr.telefon;
                komut.Parameters.Add("@adres", SqlDbType.NVarChar).Value = cr.adres;
                komut.Parameters.Add("@grup", SqlDbType.NVarChar).Value = cr.cariGrup;
                komut.Parameters.Add("@id", SqlDbType.Int).Value = cr.id;
                Baglanti();
                _r = komut.ExecuteNonQuery();
                Baglanti();
            }
            return _r;
        }

        /// <summary>
        /// Returns a role's name by numeric id; an unknown id makes ExecuteScalar return null, and
        /// ToString then throws.
        /// </summary>
        public string YetkiAdiGetir(string id) 
        {
            komut = new SqlCommand("SELECT yetkiAdi FROM yetkiler WHERE id = @id",Baglan);
            komut.Parameters.Add("id", SqlDbType.Int).Value = int.Parse(id);
            Baglanti();
            object o = komut.ExecuteScalar();
            Baglanti();
            return o.ToString();
        }

        /// <summary>
        /// Loads every role with all 24 permission flags. Each bit column is read through
        /// bool.Parse on its "True"/"False" text, so a NULL flag would throw. The satisYapGiris
        /// column maps to the satisYapmaGiris property.
        /// </summary>
        public List<yetkiler> yetkiListesi() 
        {
            komut = new SqlCommand("SELECT * FROM yetkiler", Baglan);
            Baglanti();
            List<yetkiler> yl = new List<yetkiler>();
            dr = komut.ExecuteReader();
            while (dr.Read()) 
            {
                yetkiler y = new yetkiler();
                y.id = dr["id"].ToString();
                y.yetkiAdi = dr["YetkiAdi"].ToString();
                y.urunlereGiris = bool.Parse(dr["urunlereGiris"].ToString());
                y.satinAlmaGiris = bool.Parse(dr["satinAlmaGiris"].ToString());
                y.sayimYapGiris = bool.Parse(dr["sayimYapGiris"].ToString());
                y.satisYapmaGiris = bool.Parse(dr["satisYapGiris"].ToString());
                y.kasaIslemleriGiris = bool.Parse(dr["kasaIslemleriGiris"].ToString());
                y.ayarlarGiris = bool.Parse(dr["ayarlarGiris"].ToString());
                y.raporlarGiris = bool.Parse(dr["raporlarGiris"].ToString());
                y.fiyatDegistir = bool.Parse(dr["fiyatDegistir"].ToString());
                y.satisBul = bool.Parse(dr["satisBul"].ToString());
                y.musteriSec = bool.Parse(dr["musteriSec"].ToString());
                y.direkSatis = bool.Parse(dr["direkSatis"].ToString());
                y.satisDuzelt = bool.Parse(dr["satisDuzelt"].ToString());
                y.satisSil = bool.Parse(dr["satisSil"].ToString());
                y.kasaGiris = bool.Parse(dr["kasaGiris"].ToString());
                y.kasaCikis = bool.Parse(dr["kasaCikis"].ToString());
                y.kasaHareketiDuzelt = bool.Parse(dr["kasaHareketiDuzelt"].ToString());
                y.kasaHareketiSil = bool.Parse(dr["kasaHareketiSil"].ToString());
                y.satinAlmaYap = bool.Parse(dr["satinAlmaYap"].ToString());
                y.firmayaIadeYap = bool.Parse(dr["firmayaIadeYap"].ToString());
                y.islemiSil = bool.Parse(dr["islemiSil"].ToString());
                y.islemiDuzelt = bool.Parse(dr["islemiDuzelt"].ToString());
                y.sadeceSatisYap = bool.Parse(dr["sadeceSatisYap"].ToString());
                y.iskontoYap = bool.Parse(dr["iskontoYap"].ToString());
                y.veresiyeSatisYap = bool.Parse(dr["veresiyeSatisYap"].ToString());
                yl.Add(y);
            }
            dr.Close();
            Baglanti();
            return yl;
        }

        /// <summary>
        /// An empty id inserts a new role and any other id updates that role. The name and 24 flag
        /// parameters are added once after the branch because both statements use the same names.
        /// Returns the row count.
        /// </summary>
        public int yetkiKaydet(yetkiler yt)
        {
            if (string.IsNullOrEmpty(yt.id))
            {
                komut = new SqlCommand("INSERT INTO yetkiler(yetkiAdi, urunlereGiris, satinAlmaGiris, sayimYapGiris, satisYapGiris, kasaIslemleriGiris, ayarlarGiris, raporlarGiris, fiyatDegistir, satisBul, musteriSec, direkSatis, satisDuzelt, satisSil, kasaGiris, kasaCikis, kasaHareketiDuzelt, kasaHareketiSil, satinAlmaYap, firmayaIadeYap, islemiSil, islemiDuzelt, sadeceSatisYap, iskontoYap, veresiyeSatisYap)VALUES(@yetkiAdi, @urunlereGiris, @satinAlmaGiris, @sayimYapGiris, @satisYapGiris, @kasaIslemleriGiris, @ayarlarGiris, @raporlarGiris, @fiyatDegistir, @satisBul, @musteriSec, @direkSatis, @satisDuzelt, @satisSil, @kasaGiris, @kasaCikis, @kasaHareketiDuzelt, @kasaHareketiSil, @satinAlmaYap, @firmayaIadeYap, @islemiSil, @islemiDuzelt, @sadeceSatisYap, @iskontoYap, @veresiyeSatisYap)", Baglan);
            }
            else
            {
                komut = new SqlCommand("UPDATE yetkiler SET yetkiAdi = @yetkiAdi, urunlereGiris = @urunlereGiris, satinAlmaGiris = @satinAlmaGiris, sayimYapGiris = @sayimYapGiris, satisYapGiris = @satisYapGiris, kasaIslemleriGiris = @kasaIslemleriGiris, ayarlarGiris = @ayarlarGiris, raporlarGiris = @raporlarGiris, fiyatDegistir = @fiyatDegistir, satisBul = @satisBul, musteriSec = @musteriSec, direkSatis = @direkSatis, satisDuzelt = @satisDuzelt, satisSil = @satisSil, kasaGiris = @kasaGiris, kasaCikis = @kasaCikis, kasaHareketiDuzelt = @kasaHareketiDuzelt, kasaHareketiSil = @kasaHareketiSil, satinAlmaYap = @satinAlmaYap, firmayaIadeYap = @firmayaIadeYap, islemiSil = @islemiSil, islemiDuzelt = @islemiDuzelt, sadeceSatisYap = @sadeceSatisYap, iskontoYap = @iskontoYap, veresiyeSatisYap = @veresiyeSatisYap WHERE id = @id", Baglan);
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
            int i = komut.ExecuteNonQuery();
            Baglanti();
            return i;
        }

        /// <summary>
        /// Deletes a role and returns the row count, or 0 when the delete fails. An exception whose
        /// message exactly matches the foreign-key conflict from kullanici.yetki_id shows a fixed
        /// "in use" message; any other failure shows the raw message. The Baglanti() after the
        /// catch still closes the connection, since the connection stays open when the command
        /// throws.
        /// </summary>
        public int yetkiSil(string yetki_id) 
        {
            int _r = 0;
            komut = new SqlCommand("DELETE FROM yetkiler WHERE id = @yetki_id", Baglan);
            komut.Parameters.Add("yetki_id", SqlDbType.Int).Value = int.Parse(yetki_id);
            Baglanti();
            try
            {
                _r = komut.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                if (ex.Message == "The DELETE statement conflicted with the REFERENCE constraint \"FK__kullanici__yetki__34C8D9D1\". The conflict occurred in database \"ZalriliaBarkod\", table \"dbo.kullanici\", column 'yetki_id'.\r\nThe statement has been terminated.")
                {
                    MessageBox.Show("BU YETKİ KULLANILIYOR BU YÜZDEN SİLİNEMEZ...");
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }                
            }
            Baglanti();
            return _r;
        }

        /// <summary>
        /// Cari Grup Adı Ekle...
        /// </summary>
        /// <param name="grupAdi">eklenecek grup adı...</param>
        /// <returns>Eklenen satır sayısı, grup adı boşsa 0</returns>
        public int cariGrupAdiKaydet(string grupAdi) 
        {            
                // A null or empty name returns 0 without touching the database.
                if (!string.IsNullOrEmpty(grupAdi))
                {
                    komut = new SqlCommand("INSERT INTO cariGrup (grupAdi)VALUES(@grupAdi)", Baglan);
                    komut.Parameters.Add("grupAdi", SqlDbType.NVarChar).Value = grupAdi;
                    Baglanti();
                    int _r = komut.ExecuteNonQuery();
                    Baglanti();
                    return _r;
                }
                return 0;
        }

        /// <summary>
        /// Gönderilen id numarasındaki cari grup adını günceller...
        /// </summary>
        /// <param name="id">Güncellenecek grup id numarası...</param>
        /// <param name="grupAdi">Yeni grupAdi...</param>
        /// <returns>Geriye Güncellenmiş satır sayısı dönüyor...</returns>
        public int cariGrupAdiGuncelle(string id ,string grupAdi) 
        {            
                // The id is parsed as an int, so a non-numeric id throws before the update runs.
                komut = new SqlCommand("UPDATE cariGrup SET grupAdi = @grupAdi WHERE id = @id", Baglan);
                komut.Parameters.Add("grupAdi", SqlDbType.NVarChar).Value = grupAdi;
                komut.Parameters.Add("id", SqlDbType.NVarChar).Value = int.Parse(id);
                Baglanti();
                int _r = komut.ExecuteNonQuery();
                Baglanti();
                return _r;
        }

        /// <summary>
        /// Gönderilen id numarasına göre cari grup adını siler…
        /// </summary>
        /// <param name="id">Silinecek id numarası…</param>
        /// <returns>Geriye silinmiş satır sayısı dönüyor...</returns>        
        public int cariGrupAdiSil(string id)
        {           
                komut = new SqlCommand("DELETE cariGrup WHERE id = @id", Baglan);
                komut.Parameters.Add("id", SqlDbType.Int).Value = int.Parse(id);
                Baglanti();
                int _r =komut.ExecuteNonQuery();
                Baglanti();
                return _r;
        }

        /// <summary>
        /// A null group returns every customer; any other value, including an empty string, filters
        /// on grup equal to that value. cariListesi differs by treating an empty string as no
        /// filter.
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
        /// İsmi arananlar dataTablo olarak geri dönüyor...
        /// </summary>
        /// <param name="cariAdi">Aranacak olan cari ismin gönderiyor...</param>
        /// <returns>DataTable olarak geriye dönüyor...</returns>
        public DataTable CariGetirIsim(string cariAdi)
        {          
                // Wrapping the name in % makes this a substring search; any % or _ in the input
                // also act as wildcards.
                DataTable dt = new DataTable();
                adaptor = new SqlDataAdapter("SELECT * FROM cari WHERE cariAdi LIKE @cariAdi", Baglan);
                adaptor.SelectCommand.Parameters.Add("cariAdi", SqlDbType.NVarChar).Value = "%" + cariAdi + "%";
                Baglanti();
                adaptor.Fill(dt);
                Baglanti();
                return dt;            
        }

        /// <summary>
        /// Gönderilen barkod numarasının kritik seviye ve stok adeti sql den bakılır...
        /// </summary>
        /// <param name="barkodNo">Sorgulanacak barkod numarası...</param>
        /// <returns>Sonucu readonly sınıf olarak geriye gönderir...</returns>
        public stokAdetUyari urunStokBilgisi(string barkodNo) 
        {
            // The inner join needs at least one stock movement for the barcode, so a product with
            // no movements returns no row and the returned object keeps its default values. The
            // reader is left to be closed along with the connection.
            stokAdetUyari s = new stokAdetUyari();
            komut = new SqlCommand("SELECT COALESCE((SUM(sh.stokGiris) - SUM(sh.stokCikis)), 0) AS miktar, s.kritikSeviye, s.stokAdi FROM stokHaraket AS sh INNER JOIN stok AS s ON sh.barkod = s.barkod  WHERE s.barkod = @barkod group by s.kritikSeviye, s.stokAdi",Baglan);
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkodNo;
            Baglanti();
            dr = komut.ExecuteReader();
            if (dr.Read()) 
            {
                s.stokAdi = dr["stokAdi"].ToString();
                s.stokMiktari = dr["miktar"].ToString();
                s.kritikSeviye = dr["kritikSeviye"].ToString();
            }
            Baglanti();
            return s;
        }

        public string satisSayisi() 
        {
            // Counts retail sales in the shift with the highest id, which is taken to be the
            // current shift.
            komut = new SqlCommand("SELECT COUNT(*) FROM fatura WHERE faturaTuru = 1 AND aciklama = 'perakende satış' AND vardiyaID = (SELECT MAX(id) FROM vardiya)", Baglan);
            Baglanti();
            string sayi = komut.ExecuteScalar().ToString();
            Baglanti();
            return sayi;
        }

        /// <summary>
        /// Cari listesini dataTable olarak geri dönüyor...
        /// </summary>
        /// <param name="grup">Gruba göre filtrelemek istersek grup adını gönder eğer umrumda değilse null gönder...</param>
        /// <returns>geriye DataTable olarak dönüyor</returns>
        public DataTable cariListesi(string grup) 
        {
            // A null or empty group returns every customer with five columns; otherwise only that
            // group's customers. The result goes into the shared dt field.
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
        /// Cari hesap extresini DataTable olarak geri dönüyor.
        /// </summary>
        /// <param name="cariNo">cari No gönderilmeli</param>
        /// <param name="ilkTarih">tarih formatında gönderilmeli</param>
        /// <param name="sonTarih">tarih formatında gönderilmeli</param>
        /// <returns>DataTable</returns>
        public DataTable cariExtresi(string cariNo, string ilkTarih, string sonTarih)
        {
            // Passes the customer number and two date-only strings to the cariExtre stored
            // procedure and loads its first result set.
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

        /// <summary>
        /// Eski versiyonunu yenisine update ediyor...
        /// </summary>
        /// <param name="versiyon">dogru versiyon...</param>
        /// <returns>vt lere bakıp true veya false dönüyor...</returns>
        public bool updateControl(string versiyon) 
        {
            return connect.updateControl(versiyon);
        }

        public yetkiler yetkiDurumu(string id)
        {
            // Joins the user to their role and copies the permission flags; an unknown user id
            // returns a yetkiler with default flags and no id set. The connection is closed before
            // the reader, and the reader's Close still runs afterwards.
            yetkiler y = new yetkiler();
            komut = new SqlCommand("SELECT * FROM kullanici AS k INNER JOIN yetkiler AS y ON k.yetki_id = y.id WHERE k.id = @kullanici_id", Baglan);
            komut.Parameters.Add("kullanici_id", SqlDbType.Int).Value = int.Parse(id);
            Baglanti();
            dr = komut.ExecuteReader();
            if (dr.Read()) 
            {
    
                y.yetkiAdi = dr["yetkiAdi"].ToString();
                y.urunlereGiris = bool.Parse(dr["urunlereGiris"].ToString());
                y.satinAlmaGiris = bool.Parse(dr["satinAlmaGiris"].ToString());
                y.sayimYapGiris = bool.Parse(dr["sayimYapGiris"].ToString());
                y.satisYapmaGiris = bool.Parse(dr["satisYapGiris"].ToString());
                y.kasaIslemleriGiris = bool.Parse(dr["kasaIslemleriGiris"].ToString());
                y.ayarlarGiris = bool.Parse(dr["ayarlarGiris"].ToString());
                y.raporlarGiris = bool.Parse(dr["raporlarGiris"].ToString());
                y.satisBul = bool.Parse(dr["satisBul"].ToString());
                y.satisDuzelt = bool.Parse(dr["satisDuzelt"].ToString());
                y.satisSil = bool.Parse(dr["satisSil"].ToString());
                y.fiyatDegistir = bool.Parse(dr["fiyatDegistir"].ToString());
                y.musteriSec = bool.Parse(dr["musteriSec"].ToString());
                y.direkSatis = bool.Parse(dr["direkSatis"].ToString());
                y.kasaCikis = bool.Parse(dr["kasaCikis"].ToString());
                y.kasaGiris = bool.Parse(dr["kasaGiris"].ToString());
                y.kasaHareketiDuzelt = bool.Parse(dr["kasaHareketiDuzelt"].ToString());
                y.kasaHareketiSil = bool.Parse(dr["kasaHareketiSil"].ToString());
                y.satinAlmaYap = bool.Parse(dr["satinAlmaYap"].ToString());
                y.firmayaIadeYap = bool.Parse(dr["firmayaIadeYap"].ToString());
                y.islemiSil = bool.Parse(dr["islemiSil"].ToString());
                y.islemiDuzelt = bool.Parse(dr["islemiDuzelt"].ToString());
                y.sadeceSatisYap = bool.Parse(dr["sadeceSatisYap"].ToString());
                y.iskontoYap = bool.Parse(dr["iskontoYap"].ToString());
                y.veresiyeSatisYap = bool.Parse(dr["veresiyeSatisYap"].ToString());
            }
            Baglanti();
            dr.Close();
            return y;
        }

        /// <summary>
        /// Returns "ok" on success or the server's message on failure; the finally block closes the
        /// connection on both paths. The bilgisayar table created in versiyonGuncellemesi has a
        /// unique three-character name column, so a duplicate or over-long name comes back as
        /// message text instead of an exception.
        /// </summary>
        public string bilgisayarAdiKaydet(string bilgisayarAdi)
        {
            string sonuc = "ok";

            komut = new SqlCommand("INSERT INTO bilgisayar(bilgisayarAdi)VALUES(@bilgisayarAdi)", Baglan);
            komut.Parameters.Add("bilgisayarAdi", SqlDbType.NVarChar).Value = bilgisayarAdi;
            Baglanti();
            try
            {
                komut.ExecuteNonQuery();
                sonuc = "ok";
            }
            catch (Exception ex)
            {
                sonuc = ex.Message;
            }
            finally
            {
                Baglanti();
            }            
            return sonuc;
        }

        /// <summary>
        /// Turns the stored version string into a number by removing "v" and the dots; for example
        /// "v2.1.1" becomes 211. Each block runs when that number is below its threshold and then
        /// saves its own version string. All blocks compare against the number read at the start,
        /// so a database at 204 runs the 211, 221 and 222 blocks in one call. A failing block
        /// throws before its Save, leaving the version at the last step that completed.
        /// </summary>
        public void versiyonGuncellemesi() 
        {
            int versiyonNo = int.Parse(Properties.Settings.Default.dbVersiyon.Replace("v", string.Empty).Replace(".", string.Empty));
            if (versiyonNo < 204)
            {
                // Creates yetkiler with a first full-permission role that gets identity 1 and has
                // sadeceSatisYap as the only flag set to 0. It then adds kullanici.yetki_id with
                // default 1 pointing at that role, and drops the old per-user permission columns
                // that the role flags replace.
                komut = new SqlCommand("CREATE TABLE yetkiler(id int primary key not null identity(1, 1), yetkiAdi nvarchar(25) not null, urunlereGiris bit not null, satinAlmaGiris bit not null, sayimYapGiris bit not null, satisYapGiris bit not null, kasaIslemleriGiris bit not null, ayarlarGiris bit not null, raporlarGiris bit not null, fiyatDegistir bit not null, satisBul bit Not null, musteriSec bit not null, direkSatis bit not null, satisDuzelt bit not null, satisSil bit not null, kasaGiris bit not null, kasaCikis bit not null, kasaHareketiDuzelt bit not null, kasaHareketiSil bit not null, satinAlmaYap bit not null, firmayaIadeYap bit not null, islemiSil bit not null, islemiDuzelt bit not null, sadeceSatisYap bit not null, iskontoYap bit not null, veresiyeSatisYap bit not null);INSERT INTO yetkiler(yetkiAdi, urunlereGiris, satinAlmaGiris, sayimYapGiris, satisYapGiris, kasaIslemleriGiris, ayarlarGiris, raporlarGiris, fiyatDegistir, satisBul, musteriSec, direkSatis, satisDuzelt, satisSil, kasaGiris, kasaCikis, kasaHareketiDuzelt, kasaHareketiSil, satinAlmaYap, firmayaIadeYap, islemiSil, islemiDuzelt, sadeceSatisYap, iskontoYap, veresiyeSatisYap)VALUES('YÖNETİCİ', 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 1, 1);ALTER TABLE kullanici ADD yetki_id int not null DEFAULT(1) FOREIGN KEY REFERENCES yetkiler(id);ALTER TABLE kullanici DROP COLUMN satinAlma;ALTER TABLE kullanici DROP COLUMN satisYapma;ALTER TABLE kullanici DROP COLUMN kasaIslemleri;ALTER TABLE kullanici DROP COLUMN raporAlma;ALTER TABLE kullanici DROP COLUMN urunlereGiris;ALTER TABLE kullanici DROP COLUMN iadeAlma;ALTER TABLE kullanici DROP COLUMN iskontoYapma;ALTER TABLE kullanici DROP COLUMN acikHesaplar;ALTER TABLE kullanici DROP COLUMN ayarlaraGirmek;ALTER TABLE kullanici DROP COLUMN sadeceSatisYap", Baglan);
                Baglanti();
                int _r = komut.ExecuteNonQuery();
                Baglanti();
                // Only the text changes on the same command. This batch widens every faturano
                // column to 25 characters and creates the bilgisayar and pluTablosu tables.
                komut.CommandText = "ALTER TABLE fatura ALTER COLUMN faturano nvarchar(25);ALTER TABLE faturaDetay ALTER COLUMN faturano nvarchar(25);ALTER TABLE kasaHaraket ALTER COLUMN faturano nvarchar(25);ALTER TABLE stokHaraket ALTER COLUMN faturano nvarchar(25);CREATE TABLE bilgisayar(id int Primary key not null identity(1,1), bilgisayarAdi nvarchar(3) not null unique);CREATE TABLE pluTablosu(pluNo int primary key not null identity(1, 1), stokId int not null)";
                Baglanti();
                _r = komut.ExecuteNonQuery();
                Baglanti();
                Properties.Settings.Default.dbVersiyon = "v2.0.4";
                Properties.Settings.Default.Save();
            }
            if (versiyonNo < 211)
            {
                // Adds the user audit table read by kullaniciDenetimRaporu and the okcBankId
                // column used by the bank methods.
                komut = new SqlCommand("CREATE TABLE kullaniciDenetimi(id int primary key identity(1,1) not null, kullaniciId int not null, tarih datetime not null, saat time(2) not null , islem nvarchar(250) not null); ALTER TABLE banka ADD okcBankId int Default(0)", Baglan);
                Baglanti();
                komut.ExecuteNonQuery();
                Baglanti();
                Properties.Settings.Default.dbVersiyon = "v2.1.1";
                Properties.Settings.Default.Save();
            }
            if (versiyonNo < 221) 
            {                
                // This step only advances the version string; it has no schema change.
                Properties.Settings.Default.dbVersiyon = "v2.2.1";
                Properties.Settings.Default.Save();
            }
            if (versiyonNo < 222) 
            {
                // Creates the price-change log that FiyatDegisikligiLogla writes and the
                // FiyatDegisiklikRaporu methods read.
                komut = new SqlCommand("CREATE TABLE fiyatDegisiklikleri(id int Primary key not null identity(1,1), tarih datetime, saat nvarchar(10) not null, barkod nvarchar(25) NOT NULL, stokAdi nvarchar(150), maliyet decimal(8,2) not null, satisFiyati decimal(8,2) not null)",Baglan);
                Baglanti();
                komut.ExecuteNonQuery();
                Baglanti();
                Properties.Settings.Default.dbVersiyon = "v2.2.2";
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Tüm PLU tablosunu dataTable olarak geri döndürür....
        /// </summary>
        /// <returns>PLU tablosunu geriler</returns>
        public DataTable pluListesi() 
        {
            // Joins each PLU number to its product and orders by PLU number, so the rows come out
            // in scale key order.
            dt = new DataTable();
            adaptor = new SqlDataAdapter("SELECT p.pluNo, s.barkod, s.stokAdi, s.satisFiyati_1, s.teraziUrunOmru, s.id FROM pluTablosu AS p INNER JOIN stok AS s ON p.stokId = s.id ORDER BY p.pluNo", Baglan);
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();
            return dt;
        }

        /// <summary>
        /// Yeni tabloya eklenen ürünleri PLU tablosunu bakar ve yoksa ekler
        /// </summary>
        public void yeniPlular() 
        {
            // The left join with p.pluNo is null keeps only products without a PLU row. The
            // barcode must also be exactly 7 characters and start with the scale flag code from
            // settings; for example, with flag "27" the barcode "2712345" qualifies. Each match is
            // inserted through pluSatiriKaydet, which opens and closes the connection itself.
            dt = new DataTable();
            adaptor = new SqlDataAdapter("SELECT p.pluNo, s.id, s.barkod, s.stokAdi, s.satisFiyati_1, s.teraziUrunOmru FROM stok AS s left JOIN pluTablosu AS p ON s.id = p.stokId where SUBSTRING(s.barkod, 1, 2) = @bayrakKodu and LEN(s.barkod) = 7 and p.pluNo is null", Baglan);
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
        /// Stoka yeni eklenen ürünlerin ne PLU tablosuna eklenmesi için insert fonksiyonu
        /// </summary>
        /// <param name="id">eklenen ürünün id numarası</param>
        /// <returns>0</returns>
        public int pluSatiriKaydet(string id) 
        {
            // The string id is bound as Int and converted when the command runs; the PLU number
            // itself comes from the table's identity column.
            komut = new SqlCommand("INSERT INTO pluTablosu(stokId)VALUES(@stokId)",Baglan);
            komut.Parameters.Add("stokId", SqlDbType.Int).Value = id;
            Baglanti();
            komut.ExecuteNonQuery();
            Baglanti();
            return 0;
        }

        /// <summary>
        /// PLU tablosunda satır güncelleme fonksiyonu
        /// </summary>
        /// <param name="_pluNo">PLU tablosundaki plu numarası</param>
        /// <param name="_stokId">PLU tablosunda yeni eşleştirilecek id numarası</param>
        /// <returns>Güncellenen satır sayısı</returns>
        public int pluTablosuGuncelle(string _pluNo, string _stokId) 
        {
            // Both ids are parsed before the command is built, so non-numeric input throws without
            // touching the database. Returns 0 when the PLU number does not exist.
            int _r = 0;
            int stokid = int.Parse(_stokId);
            int plu = int.Parse(_pluNo);            

            komut = new SqlCommand("UPDATE pluTablosu SET stokId = @stokId WHERE pluNo = @pluNo", Baglan);
            komut.Parameters.Add("stokId", SqlDbType.Int).Value = stokid;
            komut.Parameters.Add("pluNo", SqlDbType.Int).Value = plu;
            Baglanti();
            _r = komut.ExecuteNonQuery();
            Baglanti();
            return _r;
        }

        /// <summary>
        /// Kullanıcıya ve tarih aralığına göre denetim kayıtlarını getirir
        /// </summary>
        /// <param name="kullaniciId">Kullanıcı id</param>
        /// <param name="ilkTarih">ilk tarih</param>
        /// <param name="sonTarih">son tarih</param>
        /// <returns>Denetim satırları</returns>
        public ListViewItem[] kullaniciDenetimRaporu(string kullaniciId, string ilkTarih, string sonTarih) 
        {
            // Returns one ListViewItem per audit entry of a user in the inclusive date range, with
            // name, action, date and time; when nothing matches it returns an empty array, not
            // null. The dates are sent as yyyy-MM-dd text; entries written by
            // kullaniciDenetimSatirEkle carry only a date, so entries on the end date fall inside
            // the range.
            dt = new DataTable();
            ListViewItem[] satirlar = null;
            string sorgu = "SELECT k.kullaniciAdi, kd.islem, kd.tarih, kd.saat FROM kullaniciDenetimi kd INNER JOIN kullanici k ON k.id = kd.kullaniciId WHERE kd.kullaniciId = @kullaniciId AND kd.tarih BETWEEN @ilkTarih AND @sonTarih ";
            adaptor = new SqlDataAdapter(sorgu, Baglan);
            adaptor.SelectCommand.Parameters.Add("kullaniciId", SqlDbType.NVarChar).Value = kullaniciId ?? "";
            adaptor.SelectCommand.Parameters.Add("ilkTarih", SqlDbType.NVarChar).Value = Convert.ToDateTime(ilkTarih).ToString("yyyy-MM-dd");
            adaptor.SelectCommand.Parameters.Add("sonTarih", SqlDbType.NVarChar).Value = Convert.ToDateTime(sonTarih).ToString("yyyy-MM-dd");
            Baglanti();
            adaptor.Fill(dt);
            Baglanti();
            satirlar = new ListViewItem[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ListViewItem li = new ListViewItem();
                li.Text = dt.Rows[i]["kullaniciAdi"].ToString();
                li.SubItems.Add(dt.Rows[i]["islem"].ToString());
                li.SubItems.Add(dt.Rows[i]["tarih"].ToString());
                li.SubItems.Add(dt.Rows[i]["saat"].ToString());
                satirlar[i]= li;
            }
            return satirlar;
        }

        /// <summary>
        /// Kullanıcı bazında kullanıcı denetim raporu satırı ekler
        /// </summary>
        /// <returns>Eklenen satır sayısı</returns>
        public int kullaniciDenetimSatirEkle(string kullaniciId, string islem, string tarih, string saat) 
        {
            // Writes one audit entry. The date is reduced to yyyy.MM.dd so it is stored at
            // midnight, and saat must be text that SQL Server can convert to a time. Returns the
            // row count.
            int sonuc=0;
            komut = new SqlCommand("INSERT INTO kullaniciDenetimi (kullaniciId, islem, tarih, saat)VALUES(@kullaniciId, @islem, @tarih, @saat)",Baglan);
            komut.Parameters.Add("kullaniciId", SqlDbType.Int).Value = int.Parse(kullaniciId);
            komut.Parameters.Add("islem", SqlDbType.NVarChar).Value = islem;
            komut.Parameters.Add("tarih", SqlDbType.DateTime).Value = Convert.ToDateTime(tarih).ToString("yyyy.MM.dd");
            komut.Parameters.Add("saat", SqlDbType.Time).Value = saat;
            Baglanti();
            sonuc = komut.ExecuteNonQuery();
            Baglanti();
            return sonuc;
        }

        /// <summary>
        /// Vardiya bazlı ve ilk tarih son tarih bazlı iskontoları getirir...
        /// </summary>
        /// <param name="vardiyaNo">Eğer vardiyaya göre kontrol edilecekse gönder umrunda değilse 0 gönder</param>
        /// <param name="ilkTarih">İlk trih</param>
        /// <param name="sonTarih">Son tarih</param>
        /// <returns>İskonto toplamı</returns>
        private string iskontolarToplamı(string vardiyaNo, string ilkTarih, string sonTarih)
        {
            // A vardiyaNo of "0" sums discounts over the date range; any other value sums them for
            // that shift. Unlike the end-of-day reports, no invoice-description filter is applied.
            // All three parameters are added every time, and the query ignores the unused ones.
            Double toplam = 0;
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = Baglan;
            if (vardiyaNo == "0")
            {
                cmd.CommandText = "SELECT COALESCE(SUM(iskonto), 0) FROM fatura WHERE faturatarihi BETWEEN @ilkTarih AND @sonTarih";
            }
            else 
            {
                cmd.CommandText = "SELECT COALESCE(SUM(iskonto), 0) FROM fatura WHERE vardiyaID = @vardiyaNo";
            }
            cmd.Parameters.Add("ilkTarih", SqlDbType.NVarChar).Value = ilkTarih ?? "";
            cmd.Parameters.Add("sonTarih", SqlDbType.NVarChar).Value = sonTarih ?? "";
            cmd.Parameters.Add("vardiyaNo", SqlDbType.NVarChar).Value = vardiyaNo ?? "";
            Baglanti();
            toplam = Convert.ToDouble(cmd.ExecuteScalar());
            Baglanti();
            return toplam.ToString("N");
        }

        /// <summary>
        /// Kazanc raporu için vardiyaya göre kar zararı getirir...
        /// </summary>
        /// <param name="vardiyaNo">Vardiya numarası, tüm vardiyalar içinde istenirse 0 genidlecek....</param>
        /// <returns>Kazanç raporu</returns>
        public KazancRaporNesnesi kazancRaporuCekVardiya(string vardiyaNo, string ilkTarih, string sonTarih) 
        {
            // Builds per-barcode cost, sales and profit totals for retail and sales invoices of
            // faturaTuru 1, either for one shift or, when vardiyaNo is "0", for a date range.
            // After the rows it asks iskontolarToplamı for discounts over the same scope, which
            // reopens and closes the connection on its own.
            KazancRaporNesnesi k = new KazancRaporNesnesi();
            if (vardiyaNo == "0")
            {
                komut = new SqlCommand("SELECT f.barkod, f.stokAdi, SUM(f.miktar * f.maliyet) as maliyet_toplam, SUM(f.miktar * f.fiyat) as satış_toplam, f.kdv as kdv FROM faturaDetay as f INNER JOIN fatura AS ft ON f.faturano = ft.faturano WHERE (ft.aciklama = 'perakende satış' OR ft.aciklama = 'SATIŞ FATURASI') AND ft.faturatarihi BETWEEN @ilkTarih AND @sonTarih AND ft.faturaTuru = 1 GROUP BY f.barkod, f.stokAdi, f.kdv", Baglan);
            }
            else 
            {
                komut = new SqlCommand("SELECT f.barkod, f.stokAdi, SUM(f.miktar * f.maliyet) as maliyet_toplam, SUM(f.miktar * f.fiyat) as satış_toplam, f.kdv as kdv  FROM faturaDetay as f INNER JOIN fatura AS ft ON f.faturano = ft.faturano WHERE (ft.aciklama = 'perakende satış' OR ft.aciklama = 'SATIŞ FATURASI') AND ft.vardiyaID = @vardiyaNo AND f.faturano = ft.faturano AND ft.faturaturu = 1 GROUP BY f.barkod, f.stokAdi, f.kdv", Baglan);
            }
            komut.Parameters.Add("ilkTarih", SqlDbType.NVarChar).Value = ilkTarih ?? "";
            komut.Parameters.Add("sonTarih", SqlDbType.NVarChar).Value = sonTarih ?? "";
            komut.Parameters.Add("vardiyaNo", SqlDbType.NVarChar).Value = vardiyaNo ?? "";
            Baglanti();
            dr = komut.ExecuteReader();
            int sayac = 0;
            double maliyetTop = 0;
            double satisTop = 0;
            double kdvTop = 0;
            double kazacTop = 0;
            while (dr.Read()) 
            {
                ListViewItem it = new ListViewItem();
                it.Text = dr["barkod"].ToString();
                it.SubItems.Add(dr["stokAdi"].ToString());
                it.SubItems.Add(string.Format("{0:N}",Convert.ToDouble(dr["maliyet_toplam"])).ToString());
                it.SubItems.Add(string.Format("{0:N}",Convert.ToDouble(dr["satış_toplam"])).ToString());
                it.SubItems.Add(string.Format("{0:N}",(Convert.ToDouble(dr["satış_toplam"]) - Convert.ToDouble(dr["maliyet_toplam"]))));
                maliyetTop += Convert.ToDouble(dr["maliyet_toplam"]);
                satisTop += Convert.ToDouble(dr["satış_toplam"]);
                // VAT is taken out of the gross sales total by building the divisor "1," plus the
                // rate as two digits. This depends on a current culture that uses a comma as
                // decimal separator. For example, a rate of 18 gives 1.18, so 118 of sales yields
                // 118 - 100 = 18; a rate of 8 gives "1,08".
                kdvTop += (Convert.ToDouble(dr["satış_toplam"]) - Convert.ToDouble(dr["satış_toplam"]) / Convert.ToDouble("1,"+string.Format("{0:D2}", Convert.ToInt32(dr["kdv"]))));
                kazacTop+=(Convert.ToDouble(dr["satış_toplam"]) - Convert.ToDouble(dr["maliyet_toplam"]));
                sayac++;
            }
            dr.Close();
            Baglanti();
            double iskontolar = Convert.ToDouble(iskontolarToplamı(vardiyaNo, ilkTarih, sonTarih));
            k.iskontoToplam = iskontolar.ToString("N");
            k.kdvToplam = kdvTop.ToString("N");
            k.maliyetToplam = maliyetTop.ToString("N");
            k.satisToplam = satisTop.ToString("N");
            // kazancToplam is profit after subtracting discounts, and sonucToplam is profit before
            // discounts; for example, profit 200 with discounts 15 gives 185 and 200.
            k.kazancToplam = (kazacTop-iskontolar).ToString("N");
            k.sonucToplam = kazacTop.ToString("N");
            return k;
        }

        /// <summary>
        /// Returns false when at least one held sale exists and true when the bekleme table is
        /// empty.
        /// </summary>
        public bool bekleyenVarmi() 
        {
            komut = new SqlCommand("SELECT COUNT(*) FROM bekleme", Baglan);
            Baglanti();
            int i = Convert.ToInt16(komut.ExecuteScalar());
            Baglanti();
            if (i > 0)
	        {
                return false;
	        }
            return true;
        }

        /// <summary>
        /// Same report as kazancRaporuCekVardiya, limited to one stock group through a join to stok
        /// and to 'perakende satış' invoices only. The date branch requires faturaturu = 1, while
        /// the shift branch has no faturaturu condition. Discounts still come from
        /// iskontolarToplamı, which has no group filter.
        /// </summary>
        public KazancRaporNesnesi KazancRaporuCekStoklarGrubaGöre(string vardiyaNo, string ilkTarih, string sonTarih, string grup) 
        {
            KazancRaporNesnesi k = new KazancRaporNesnesi();            
            if (vardiyaNo != "0")
            {
                komut = new SqlCommand("SELECT f.barkod, f.stokAdi, SUM(f.miktar * f.maliyet) as maliyet_toplam, SUM(f.miktar * f.fiyat) as satış_toplam, f.kdv as kdv  FROM faturaDetay as f INNER JOIN stok as s on f.barkod = s.barkod INNER JOIN fatura AS ft ON f.faturano = ft.faturano WHERE ft.vardiyaID = @vardiyaNo AND s.stokGrup = @grup AND ft.aciklama = 'perakende satış' GROUP BY f.barkod, f.stokAdi, f.kdv", Baglan);
            }
            else 
            {
                komut = new SqlCommand("SELECT f.barkod, f.stokAdi, SUM(f.miktar * f.maliyet) as maliyet_toplam, SUM(f.miktar * f.fiyat) as satış_toplam, f.kdv as kdv  FROM faturaDetay as f INNER JOIN stok as s on f.barkod = s.barkod INNER JOIN fatura AS ft ON f.faturano = ft.faturano WHERE ft.faturatarihi BETWEEN @ilkTarih AND @sonTarih AND ft.faturaturu = 1 AND s.stokGrup = @grup AND ft.aciklama = 'perakende satış' GROUP BY f.barkod, f.stokAdi, f.kdv", Baglan);
            }
            komut.Parameters.Add("vardiyaNo", SqlDbType.NVarChar).Value = vardiyaNo ?? "";
            komut.Parameters.Add("ilkTarih", SqlDbType.NVarChar).Value = ilkTarih ?? "";
            komut.Parameters.Add("sonTarih", SqlDbType.NVarChar).Value = sonTarih ?? "";
            komut.Parameters.Add("grup", SqlDbType.NVarChar).Value = grup ?? "";
            Baglanti();
            dr = komut.ExecuteReader();
            int sayac = 0;
            double maliyetTop = 0;
            double satisTop = 0;
            double kdvTop = 0;
            double kazacTop = 0;
            while (dr.Read()) 
            {
                ListViewItem it = new ListViewItem();
                it.Text = dr["barkod"].ToString();
                it.SubItems.Add(dr["stokAdi"].ToString());
                it.SubItems.Add(string.Format("{0:N}",Convert.ToDouble(dr["maliyet_toplam"])).ToString());
                it.SubItems.Add(string.Format("{0:N}",Convert.ToDouble(dr["satış_toplam"])).ToString());
                it.SubItems.Add(string.Format("{0:N}",(Convert.ToDouble(dr["satış_toplam"]) - Convert.ToDouble(dr["maliyet_toplam"]))));
                maliyetTop += Convert.ToDouble(dr["maliyet_toplam"]);
                satisTop += Convert.ToDouble(dr["satış_toplam"]);
                kdvTop += (Convert.ToDouble(dr["satış_toplam"]) - Convert.ToDouble(dr["satış_toplam"]) / Convert.ToDouble("1," + string.Format("{0:D2}", Convert.ToInt32(dr["kdv"]))));
                kazacTop += (Convert.ToDouble(dr["satış_toplam"]) - Convert.ToDouble(dr["maliyet_toplam"]));
                sayac++;
            }
            dr.Close();
            Baglanti();
            double iskontolar = Convert.ToDouble(iskontolarToplamı(vardiyaNo, ilkTarih, sonTarih));
            k.iskontoToplam = iskontolar.ToString("N");
            k.kdvToplam = kdvTop.ToString("N");
            k.maliyetToplam = maliyetTop.ToString("N");
            k.satisToplam = satisTop.ToString("N");
            k.kazancToplam = (kazacTop - iskontolar).ToString("N");
            k.sonucToplam = kazacTop.ToString("N");
            return k;
        }

        /// <summary>
        /// Ortalama maliyet hesabı yapar...
        /// </summary>
        /// <param name="barkod">Urunun barkodu</param>
        /// <param name="_alisFiyat">Ürünün alış fiyatı</param>
        /// <param name="_alisMiktar">Ürünün alış miktarı</param>
        /// <returns>Geriye ortalama maliyet değeri gönderilir...</returns>
        public double ortalamaMaliyetHesabi(string barkod, string _alisFiyat, string _alisMiktar)
        {
            // Computes a weighted average cost: (current cost × stock on hand + purchase price ×
            // purchase quantity) / (stock on hand + purchase quantity). For example, cost 10 with
            // 20 in stock, buying 30 at 12, gives (200 + 360) / 50 = 11.2. When the weighted total
            // is zero or less, the purchase price is returned as it is.
            double maliyet = 0;
            double mevcut = 0;
            double alisFiyat = double.Parse(_alisFiyat);
            double alisMiktar = double.Parse(_alisMiktar);

            double sonuc = 0;
            komut = new SqlCommand("SELECT maliyet FROM stok WHERE barkod = @barkod", Baglan);
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = barkod;
            Baglanti();
            maliyet = Convert.ToDouble(komut.ExecuteScalar());
            // Only the text changes, so @barkod stays bound for the stock-on-hand query that
            // follows.
            komut.CommandText = "SELECT COALESCE(SUM(stokGiris)- SUM(stokCikis), 0) FROM stokHaraket WHERE barkod = @barkod";
            mevcut = Convert.ToDouble(komut.ExecuteScalar());
            Baglanti();
            sonuc = (maliyet * mevcut) + (alisFiyat * alisMiktar);
            if (sonuc > 0)
            {
                sonuc /= mevcut + alisMiktar;
            }            
            else
	        {
                sonuc = alisFiyat;
	        }
            
            return sonuc;
        }

        /// <summary>
        /// Tartım etiketi yazıcağa yazdırılır...
        /// </summary>
        /// <param name="barkod">barkod no</param>
        /// <param name="fiyat">fiyat</param>
        /// <param name="kiloGram">kg</param>
        /// <param name="tutar">tutar</param>
        public void TartimEtiketiYaz(string barkod, string fiyat, string kiloGram, string tutar) 
        {
            // Prints a weighed-item label. It looks up the product, builds the label barcode and
            // fills a printer template file, then sends the raw text to the barcode printer named
            // in settings. The weight's commas are removed and the result is padded to five
            // digits; for example, barcode "2712345" with kiloGram "1,250" becomes "271234501250".
            // Values above 32767 after removing commas overflow Convert.ToInt16.
            urun _urun = urunKontrolMetodu(barkod);
            _urun.barkod = barkod + string.Format("{0:D5}", Convert.ToInt16(kiloGram.Replace(",",string.Empty)));
            System.IO.StreamReader sr = new System.IO.StreamReader("Barkod sablonlari\\TARTIM ETİKETİ.prn");
            string sablon = sr.ReadToEnd();
            sr.Close();
            sablon = sablon.Replace("*BARKOD*",_urun.barkod);
            sablon = sablon.Replace("*URUNADI*",_urun.stokAdi);
            sablon = sablon.Replace("*FIYAT*", fiyat);
            sablon = sablon.Replace("*TUTAR*",tutar);
            sablon = sablon.Replace("*KILOGRAM*",kiloGram);
            // The expiry date is today plus the product's shelf life in days, and the packing date
            // is today, both in the current culture's short date format.
            sablon = sablon.Replace("*SKT*", System.DateTime.Now.AddDays(_urun.teraziUrunOmru).ToShortDateString());
            sablon = sablon.Replace("*PKT*", System.DateTime.Now.ToShortDateString());
            sablon = sablon.Replace("*FIRMAADI*",ayr.firmaAdi);
            DirectPrint.DirectPrint.SendStringToPrinter(ayr.barkodYaziciAdi, sablon);
        }

        /// <summary>
        /// Seçilen aileye göre tüm ürünlerin fiyatını değiştirmek için update fonksiyonu...
        /// </summary>
        /// <param name="urn">urun nesnesiyle gönder barkod maliyet ve fiyat olmalı...</param>
        public void TopluFiyatGuncelle(urun urn) 
        {
            // Writes the new cost and price for one barcode, then logs the change with the current
            // date and time as short strings, so the log always receives the values just written.
            komut = new SqlCommand("UPDATE stok SET maliyet = @maliyet, satisFiyati_1 = @fiyat WHERE barkod = @barkod", Baglan);
            komut.Parameters.Add("maliyet", SqlDbType.Decimal).Value = urn.maliyet;
            komut.Parameters.Add("fiyat", SqlDbType.Decimal).Value = urn.fiyat;
            komut.Parameters.Add("barkod", SqlDbType.NVarChar).Value = urn.barkod;
            Baglanti();
            komut.ExecuteNonQuery();
            Baglanti();            
            FiyatDegisikligiLogla(urn, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());
        }

        /// <summary>
        /// Gönderilen gruba göre stok listesini getiriyor...
        /// </summary>
        /// <param name="text">Grup Adı...</param>
        /// <returns>DataTable geri dönüyor... Ürün için maliyet ve fiyat olmalı...</returns>
        public DataTable TopluFiyatDegistir(string text) 
        {
            // A null or empty group returns every product's barcode, name, cost and price;
            // otherwise only that group's products. The group parameter is added in both cases.
            string sorgu;            
            if (string.IsNullOrEmpty(text))
            {
                sorgu = "SELECT barkod, stokAdi, maliyet, satisFiyati_1 FROM stok";                
            }
            else 
            {   
                sorgu = "SELECT barkod, stokAdi, maliyet, satisFiyati_1 FROM stok WHERE stokGrup = @stokGrup";
            }
            adaptor = new SqlDataAdapter(sorgu,Baglan);
            adaptor.SelectCommand.Parameters.Add("stokGrup", SqlDbType.NVarChar).Value = text ?? "";
            Baglanti();
            dt = new DataTable();
            adaptor.Fill(dt);
            Baglanti();
            return dt;
        }

        public string KasaDevirNakitHesapla(string vardiyaId, string tarih, string bankaNo) 
        {
            // The balance is computed only when bankaNo is "0"; for any other bank the method
            // returns 0 formatted with N.
            double sonuc = 0;
            if (bankaNo == "0")
            {
                // Net cash balance of all movements before a date, or, when a shift id is given,
                // before that shift; for example, cash in 900 and cash out 300 give "600.00" under
                // an English culture.
                string ilkSorgu = "Select coalesce(Sum(kasaGiris) - Sum(kasaCikis), 0) From kasaHaraket where odemeTipi = 'NAKİT' and tarih < @tarih";
                string ikinciSorgu = "Select coalesce(Sum(kasaGiris) - Sum(kasaCikis), 0) From kasaHaraket where odemeTipi = 'NAKİT' and vardiyaID < @vardiyaId";
                if (string.IsNullOrEmpty(vardiyaId))
                {
                    komut = new SqlCommand(ilkSorgu, Baglan);
                    komut.Parameters.Add("tarih", SqlDbType.NVarChar).Value = tarih;
                }
                else
                {
                    komut = new SqlCommand(ikinciSorgu, Baglan);
                    komut.Parameters.Add("vardiyaId", SqlDbType.NVarChar).Value = vardiyaId;
                }
                Baglanti();
                sonuc = Convert.ToDouble(komut.ExecuteScalar());
                Baglanti();
            }
            return string.Format("{0:N}",sonuc);
        }

        /// <summary>
        /// Net card balance for one bank across all movements before a date, or before a shift id
        /// when one is given. COALESCE guarantees a value, which is formatted with N directly from
        /// the returned object.
        /// </summary>
        public string KasaDevirKKHesapla(string vardiyaId, string tarih, string bankaNo) 
        {
            string ilkSorgu   = "Select coalesce(Sum(kasaGiris) - Sum(kasaCikis), 0)  From kasaHaraket where odemeTipi = 'KREDİ KARTI' and bankaNo = @bankaNo and tarih < @tarih";
            string ikinciSorgu = "Select coalesce(Sum(kasaGiris) - Sum(kasaCikis), 0) From kasaHaraket where odemeTipi = 'KREDİ KARTI' and bankaNo = @bankaNo and vardiyaID < @vardiyaId";
            if (string.IsNullOrEmpty(vardiyaId))
            {
                komut = new SqlCommand(ilkSorgu, Baglan);
                komut.Parameters.Add("tarih", SqlDbType.NVarChar).Value = tarih;
                komut.Parameters.Add("bankaNo", SqlDbType.NVarChar).Value = bankaNo;
            }
            else
            {
                komut = new SqlCommand(ikinciSorgu, Baglan);
                komut.Parameters.Add("vardiyaId", SqlDbType.NVarChar).Value = vardiyaId;
                komut.Parameters.Add("bankaNo", SqlDbType.NVarChar).Value = bankaNo;
            }
            Baglanti();
            object sonuc = komut.ExecuteScalar();
            Baglanti();            
            return string.Format("{0:N}",sonuc);
        }

        /// <summary>
        /// Disposes both connections; the reader, command and adapter fields are not disposed here.
        /// </summary>
        public void Dispose()
        {
            Baglan.Dispose();
            conn.Dispose();
        }
    }
}
