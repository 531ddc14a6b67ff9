/*
 * Reads an Excel workbook through OLE DB, with the first row of each sheet taken as the header
 * row. The constructor picks a provider from the file extension and builds one connection that
 * every method reuses. excellKolonlari returns the table names the provider reports, kolonlar
 * returns one sheet's header names, and urunListesi copies a sheet into a fixed eleven-column
 * product table. A caller-supplied list maps each product column to a source header.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace excellIslem
{
    public class excellDosyam
    {
        /// <summary>
        /// Shared by all three reading methods; each opens and closes it within its own call.
        /// </summary>
        OleDbConnection excellBaglan;
        OleDbCommand komut;
        OleDbDataReader dr;
        OleDbDataAdapter adp;
        /// <summary>
        /// Overwritten by each kolonlar and urunListesi call, so a table returned earlier is never
        /// changed by a later call; excellKolonlari uses its own local table instead.
        /// </summary>
        DataTable dt;
        public string dosyaYolu { get; set; }
        /// <summary>
        /// The connection is built here but opened only inside each method, which closes it before
        /// returning; in excellKolonlari an exception in between leaves it open.
        /// </summary>
        public excellDosyam(string fileName)
        {
            excellBaglantiOlustur(fileName);
        }

        /// <summary>
        /// FileInfo only parses the path here, so a missing file surfaces at the first Open rather
        /// than in the constructor.
        /// </summary>
        private void excellBaglantiOlustur(string fileName)
        {
            string excellBaglantiAdresi;
            FileInfo fileInfo = new FileInfo(fileName);
            // The comparison is case-sensitive, so ".XLS", ".xlsx" and any other extension all
            // take the ACE branch.
            if (fileInfo.Extension == ".xls")
            {
                excellBaglantiAdresi = "Provider = Microsoft.Jet.OLEDB.4.0;Data Source = " + fileName + @";" + @"Extended Properties='Excel 8.0;Hdr=Yes;Imex=1;'";
            }
            else
            {
                excellBaglantiAdresi = "Provider = Microsoft.ACE.OLEDB.12.0;Data Source = " + fileName + ";Extended Properties='Excel 12.0;Hdr=Yes;Imex=1;'";
            }
            excellBaglan = new OleDbConnection(excellBaglantiAdresi);
        }

        public List<string> excellKolonlari(string fileName)
        {
            excellBaglan.Open();
            // Each row of the schema table describes one table the provider exposes; TABLE_NAME is
            // the form that kolonlar and urunListesi expect inside the square brackets.
            DataTable dt = excellBaglan.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            List<string> sayfaAdlari = new List<string>();
            foreach (DataRow dr in dt.Rows)
            {
                sayfaAdlari.Add(dr["TABLE_NAME"].ToString());
            }
            excellBaglan.Close();
            return sayfaAdlari;
        }

        public List<string> kolonlar(string dosyaAdi, string sayfaAdi)
        {
            List<string> kolonlar = new List<string>();
            // Square brackets let sheet names with spaces or a trailing '$' be used as a table
            // name.
            string sorgu = "SELECT * FROM [" + sayfaAdi + "]";
            adp = new OleDbDataAdapter(sorgu, excellBaglan);
            dt = new DataTable();
            excellBaglan.Open();
            try { adp.Fill(dt); }
            finally { excellBaglan.Close(); }
            // Hdr=Yes makes the adapter name columns after the first row's cells, so these are the
            // sheet's headers.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                kolonlar.Add(dt.Columns[i].ColumnName);
            }
            return kolonlar;
        }

        /// <summary>
        /// kolonlar needs at least eleven entries, in the order of the columns added below. Entries
        /// 0 and 1 are always looked up; an empty or null entry from 2 to 10 gives that column a
        /// fixed default. A name that is not a header of the sheet makes the reader's name indexer
        /// throw. For example {"Code","Name","",…} gives grup "GENEL" and birim "ADET" on every
        /// row.
        /// </summary>
        public DataTable urunListesi(string dosyaAdi, string sayfaAdi, List<string> kolonlar)
        {
            dt = new DataTable();
            dt.Columns.Add("barkod");
            dt.Columns.Add("stokAdi");
            dt.Columns.Add("grup");
            dt.Columns.Add("birim");
            dt.Columns.Add("kdv");
            dt.Columns.Add("maliyet");
            dt.Columns.Add("fiyat");
            dt.Columns.Add("kisaYol");
            dt.Columns.Add("baslik");
            dt.Columns.Add("miktar");
            dt.Columns.Add("teraziUrunOmru");

            string sorgu;
            sorgu = "SELECT * FROM [" + sayfaAdi + "]";
            komut = new OleDbCommand(sorgu, excellBaglan);
            excellBaglan.Open();
            int i = 0;
            // Closing the reader, also when a lookup below throws, closes the connection.
            using (dr = komut.ExecuteReader(CommandBehavior.CloseConnection))
            while (dr.Read())
            {
                // The table is new, so the empty row just added is always at index i.
                dt.Rows.Add();
                dt.Rows[i]["barkod"] = dr[kolonlar[0]].ToString();
                dt.Rows[i]["stokAdi"] = dr[kolonlar[1]].ToString();
                if (string.IsNullOrEmpty(kolonlar[2]))
                {
                    dt.Rows[i]["grup"] = "GENEL";
                }
                else
                {
                    dt.Rows[i]["grup"] = dr[kolonlar[2]].ToString();
                }
                if (string.IsNullOrEmpty(kolonlar[3]))
                {
                    dt.Rows[i]["birim"] = "ADET";
                }
                else
                {
                    dt.Rows[i]["birim"] = dr[kolonlar[3]].ToString();
                }
                if (string.IsNullOrEmpty(kolonlar[4]))
                {
                    dt.Rows[i]["kdv"] = "0";
                }
                else
                {
                    dt.Rows[i]["kdv"] = dr[kolonlar[4]].ToString();
                }
                if (string.IsNullOrEmpty(kolonlar[5]))
                {
                    // Every value is stored as a string; the defaults use a comma as the decimal
                    // separator.
                    dt.Rows[i]["maliyet"] = "0,00";
                }
                else
                {
                    dt.Rows[i]["maliyet"] = dr[kolonlar[5]].ToString();
                }
                if (string.IsNullOrEmpty(kolonlar[6]))
                {
                    dt.Rows[i]["fiyat"] = "0,00";
                }
                else
                {
                    dt.Rows[i]["fiyat"] = dr[kolonlar[6]].ToString();
                }
                if (string.IsNullOrEmpty(kolonlar[7]))
                {
                    dt.Rows[i]["kisaYol"] = "0";
                }
                else
                {
                    dt.Rows[i]["kisaYol"] = dr[kolonlar[7]].ToString();
                }
                if (string.IsNullOrEmpty(kolonlar[8]))
                {
                    dt.Rows[i]["baslik"] = "";
                }
                else
                {
                    dt.Rows[i]["baslik"] = dr[kolonlar[8]].ToString();
                }
                if (string.IsNullOrEmpty(kolonlar[9]))
                {
                    dt.Rows[i]["miktar"] = "0";
                }
                else
                {
                    dt.Rows[i]["miktar"] = dr[kolonlar[9]].ToString();
                }
                if (string.IsNullOrEmpty(kolonlar[10]))
                {
                    dt.Rows[i]["teraziUrunOmru"] = "0";
                }
                else
                {
                    dt.Rows[i]["teraziUrunOmru"] = dr[kolonlar[10]].ToString();
                }
                i++;
            }
            // The reader's CloseConnection has already closed the connection, so this call has no
            // further effect.
            excellBaglan.Close();
            return dt;
        }

    }
}
