/*
 * Sales of one product between two dates, one row per invoice (date, invoice no, quantity, amount)
 * from dataAccess.GetStockDetailReport, with the quantity and amount totals below. It starts with
 * the date range of the open product sales report; changing either date reruns it.
 */
using dataAccessLayer;
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ObleNo
{
    public class urunSatisReportDetayForm : Form
    {
        public DateTimePicker dtIlkTarih = new DateTimePicker();
        public DateTimePicker dtSonTarih = new DateTimePicker();
        public ListView lstSatislar = new ListView();
        public Label lblToplam = new Label();
        public Button btnCikis = new Button();
        public double toplamMiktar;
        public double toplamTutar;
        dataAccess acc;
        string barkod;

        public urunSatisReportDetayForm(dataAccess acc, string stokBarkod, string urunAdi)
        {
            this.acc = acc;
            barkod = stokBarkod;
            Text = urunAdi + " SATIŞLARI";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(640, 480);
            Font = new Font("Tahoma", 11F);
            BackColor = Color.White;

            // The report's pickers are private, so they are found by name.
            urunSatisRaporu rapor = Application.OpenForms.OfType<urunSatisRaporu>().LastOrDefault();
            if (rapor != null)
            {
                dtIlkTarih.Value = ((DateTimePicker)rapor.Controls.Find("ilkTarih", true)[0]).Value;
                dtSonTarih.Value = ((DateTimePicker)rapor.Controls.Find("sonTarih", true)[0]).Value;
            }
            dtIlkTarih.SetBounds(10, 10, 200, 26);
            dtSonTarih.SetBounds(220, 10, 200, 26);
            lstSatislar.SetBounds(10, 45, 620, 340);
            lstSatislar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstSatislar.View = View.Details;
            lstSatislar.FullRowSelect = true;
            lstSatislar.Columns.Add("TARİH", 130);
            lstSatislar.Columns.Add("FATURA NO", 200);
            lstSatislar.Columns.Add("MİKTAR", 120, HorizontalAlignment.Right);
            lstSatislar.Columns.Add("TUTAR", 140, HorizontalAlignment.Right);
            lblToplam.SetBounds(10, 395, 620, 26);
            lblToplam.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnCikis.Text = "ÇIKIŞ";
            btnCikis.SetBounds(480, 425, 150, 45);
            btnCikis.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCikis.BackColor = Color.Red;
            btnCikis.ForeColor = Color.White;
            btnCikis.FlatStyle = FlatStyle.Flat;
            btnCikis.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { dtIlkTarih, dtSonTarih, lstSatislar, lblToplam, btnCikis });
            dtIlkTarih.ValueChanged += (s, e) => raporGetir();
            dtSonTarih.ValueChanged += (s, e) => raporGetir();
            Load += (s, e) => raporGetir();
        }

        /// <summary>
        /// Refills the list for the picked dates and recomputes both totals; the amount column is
        /// formatted text of the current culture, so it is parsed back the same way.
        /// </summary>
        public void raporGetir()
        {
            lstSatislar.Items.Clear();
            toplamMiktar = 0;
            toplamTutar = 0;
            foreach (ListViewItem satir in acc.GetStockDetailReport(barkod, dtIlkTarih.Value.Date.ToString("yyyy.MM.dd"), dtSonTarih.Value.Date.ToString("yyyy.MM.dd")))
            {
                lstSatislar.Items.Add(satir);
                toplamMiktar += Convert.ToDouble(satir.SubItems[2].Text);
                toplamTutar += double.Parse(satir.SubItems[3].Text, NumberStyles.Number);
            }
            lblToplam.Text = "TOPLAM ADET: " + toplamMiktar + "     TOPLAM TUTAR: " + toplamTutar.ToString("N");
        }
    }
}
