/*
 * Builds a per-product sales summary from invoice lines and shows it in a list view with total
 * quantity and total amount. On load, one button is created per product group, then the name
 * search runs. The search box, date pickers and BUL rerun the name search, and a group button
 * reruns it filtered by that group. Each run clears the list and recomputes both totals; the list
 * then feeds the Excel export and the detail form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using dataAccessLayer;
using System.Data.SqlClient;
using System.Management;
using DirekYazdir;
using System.Security;
using Excel = Microsoft.Office.Interop.Excel;


namespace ObleNo
{
    public partial class urunSatisRaporu : Form
    {
        /// <summary>
        /// Loads product groups and is passed to the detail form; urunGrupDoldur replaces it with a
        /// fresh instance.
        /// </summary>
        dataAccess acc;
        /// <summary>
        /// Supplies the SQL connection the report query runs on.
        /// </summary>
        sadesMetodClass sınıfım;
        public urunSatisRaporu()
        {
            InitializeComponent();
            acc = new dataAccess();
            sınıfım = new sadesMetodClass();
            cmbMiktarFiltre.SelectedIndex = 0;
        }


        /// <summary>
        /// Width is panel width divided by (count / 3 + 1) in integer division, and height is a
        /// third of the panel. With 7 groups in a 1097-pixel panel, 7 / 3 = 2, so each button is
        /// 1097 / 3 = 365 wide. The group id goes into Name, but clicks read only Text.
        /// </summary>
        void urunGrupDoldur()
        {
            acc = new dataAccess();

            List<urunGrup> urunGrup = acc.urunGrupListele();
            for (int i = 0; i < urunGrup.Count; i++)
            {
                Button btn = new Button();
                btn.FlatStyle = FlatStyle.Flat;
                btn.Margin = new Padding(0, 0, 0, 0);
                btn.BackColor = Color.Orange;
                btn.ForeColor = Color.Black;
                btn.FlatAppearance.BorderColor = Color.White;
                btn.Size = new Size(flwGrupBtn.Width / ((urunGrup.Count / 3) + 1), (flwGrupBtn.Height / 3));
                btn.Text = urunGrup[i].grupAdi;
                btn.Name = urunGrup[i].id.ToString();
                btn.Click += new EventHandler(BtnGrup_Click);
                flwGrupBtn.Controls.Add(btn);
            }
        }

        /// <summary>
        /// A null grupAdı filters by names containing the search text; otherwise the query filters
        /// by stock group and ignores the search text. Both queries take invoice dates inclusively
        /// between the pickers' dates, sent as "yyyy.MM.dd" strings. Rows group by name, VAT and
        /// barcode, so one product sold at two VAT rates gives two rows.
        /// </summary>
        void raporuGetir(string grupAdı)
        {
            lstÜrünListesi.Items.Clear();
            SqlCommand komut = new SqlCommand();
            double tutar = 0;
            double toplamAdet = 0;
            string sorgu="";
            if (grupAdı==null)
            {
                 sorgu = "SELECT fd.barkod, fd.stokAdi, SUM(fd.miktar) AS miktar, SUM(fd.miktar * fd.fiyat) AS fiyat, fd.kdv FROM faturaDetay as fd INNER JOIN fatura AS f ON fd.faturano = f.faturano WHERE fd.stokAdi LIKE @urunAra AND f.faturatarihi BETWEEN @ilkTarih AND @sonTarih AND f.faturaTipi = 0 GROUP BY fd.stokAdi, fd.kdv, fd.barkod ORDER BY miktar DESC";
                komut.Parameters.AddWithValue("urunAra", "%" + txtUrunAra.Text + "%");
                komut.Parameters.AddWithValue("ilkTarih", ilkTarih.Value.Date.ToString("yyyy.MM.dd"));
                komut.Parameters.AddWithValue("sonTarih", sonTarih.Value.Date.ToString("yyyy.MM.dd"));
            }
            else
            {
                 sorgu = "SELECT fd.barkod, fd.stokAdi, SUM(fd.miktar) AS miktar, SUM(fd.miktar * fd.fiyat) AS fiyat, fd.kdv FROM faturaDetay as fd INNER JOIN fatura AS f ON fd.faturano = f.faturano INNER JOIN stok AS s ON s.barkod = fd.barkod WHERE s.stokGrup = @grupAdi AND f.faturatarihi BETWEEN @ilkTarih AND @sonTarih AND f.faturatipi = 0 GROUP BY fd.stokAdi, fd.kdv, fd.barkod ORDER BY miktar DESC";
                komut.Parameters.AddWithValue("ilkTarih", ilkTarih.Value.Date.ToString("yyyy.MM.dd"));
                komut.Parameters.AddWithValue("sonTarih", sonTarih.Value.Date.ToString("yyyy.MM.dd"));
                komut.Parameters.AddWithValue("grupAdi", grupAdı);
            }
            komut.Connection = sınıfım.Baglan;
            komut.CommandText = sorgu;
            sınıfım.baglanti();
            SqlDataReader dr = komut.ExecuteReader();
            // s matches the index of the item just added only because the list was cleared first.
            // The amount column shows SUM(miktar * fiyat) formatted with N, while the totals add
            // the unformatted values.
            int s = 0;
            while (dr.Read())
            {
                lstÜrünListesi.Items.Add(dr["stokAdi"].ToString());
                lstÜrünListesi.Items[s].SubItems.Add(dr["miktar"].ToString());
                lstÜrünListesi.Items[s].SubItems.Add(string.Format("{0:N}", Convert.ToDouble(dr["fiyat"].ToString())));
                lstÜrünListesi.Items[s].SubItems.Add(dr["barkod"].ToString());
                tutar += Convert.ToDouble(dr["fiyat"]);
                toplamAdet += Convert.ToDouble(dr["miktar"]);
                s++;
            }

            dr.Close();
            sınıfım.Baglan.Close();

            txtSonucDeğer.Text = tutar.ToString("N");
            txtToplamAdet.Text = toplamAdet.ToString();
        }

        private void urunSatisRaporu_Load(object sender, EventArgs e)
        {
            urunGrupDoldur();
            // With an empty search box the pattern is "%%", so every product sold in the range is
            // listed. The first three columns then split the list width 2:1:1.
            raporuGetir(null);
            lstÜrünListesi.Columns[0].Width = lstÜrünListesi.Width / 2;
            lstÜrünListesi.Columns[1].Width = lstÜrünListesi.Width / 4;
            lstÜrünListesi.Columns[2].Width = lstÜrünListesi.Width / 4;

        }

        private void BtnGrup_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            raporuGetir(btn.Text);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtUrunAra_TextChanged(object sender, EventArgs e)
        {
            // Only three or more characters trigger a rerun, so clearing or shortening the text
            // leaves the list as it was until BUL is pressed.
            if (txtUrunAra.Text.Length > 2)
            {
                raporuGetir(null);
            }
        }

        private void ilkTarih_ValueChanged(object sender, EventArgs e)
        {
            // A date change always reruns the name search, so a list filtered by a group button
            // returns to the name filter.
            raporuGetir(null);
        }

        private void sonTarih_ValueChanged(object sender, EventArgs e)
        {
            raporuGetir(null);
        }

        private void btnBul_Click(object sender, EventArgs e)
        {
            raporuGetir(null);
        }

        /// <summary>
        /// Writes a header row, then one row per list item, copying name, quantity and formatted
        /// amount as displayed text; the barcode is not exported. Any failure is shown in a message
        /// box.
        /// </summary>
        private void btnExcelExport_Click(object sender, EventArgs e)
        {
            Excel.Application uyg = null;
            try
            {
                uyg = new Excel.Application();
                Excel.Workbook wb = uyg.Workbooks.Add(Type.Missing);
                Excel.Worksheet ws = wb.Sheets[1];
                Excel.Range rng = ws.Cells[1, 1];
                rng.NumberFormat = "POST";

                rng.Cells[1, 1] = "URUN ADI";
                rng.Cells[1, 2] = "SATIŞ ADEDİ";
                rng.Cells[1, 3] = "TUTAR";

                int row = 2;
                for (int i = 0; i < lstÜrünListesi.Items.Count; i++)
                {
                    rng.Cells[row, 1] = lstÜrünListesi.Items[i].SubItems[0].Text;
                    rng.Cells[row, 2] = lstÜrünListesi.Items[i].SubItems[1].Text;
                    rng.Cells[row, 3] = lstÜrünListesi.Items[i].SubItems[2].Text;
                    row++;
                }



                wb.SaveAs("URUN_SATIŞ.xls",
                Excel.XlFileFormat.xlWorkbookNormal, Type.Missing, Type.Missing, false, false,
                Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                uyg?.Quit();
            }
        }

        private void lstÜrünListesi_DoubleClick(object sender, EventArgs e)
        {
            // Reads the barcode from the fourth subitem and the name from the first, both filled
            // by raporuGetir.
            string stokBarkod = lstÜrünListesi.SelectedItems[0].SubItems[3].Text;
            string urunAdı=lstÜrünListesi.SelectedItems[0].SubItems[0].Text;
            urunSatisReportDetayForm detayForm = new urunSatisReportDetayForm(acc,stokBarkod,urunAdı);
            detayForm.ShowDialog();
        }
    }
}
