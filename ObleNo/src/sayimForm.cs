/*
 * Stock count screen. A group (or every product) or a single barcode adds rows with the current
 * stock and cost; the quantity typed into SAYILAN gives each row its difference and the cost of
 * that difference. KAYDET books a new count (sayimKaydet) or, once a count was chosen through
 * SAYIMLAR (sayimListesi's idTasiEvent), rewrites that one (sayimGuncelle). Rows with no counted
 * quantity are left out.
 */
using dataAccessLayer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ObleNo
{
    public class sayimForm : Form
    {
        public ComboBox cmbGrup = new ComboBox();
        public TextBox txtBarkod = new TextBox();
        public DataGridView dtgSayim = new DataGridView();
        public Label lblFarklar = new Label();
        public Button btnKaydet = new Button();
        public Button btnSayimlar = new Button();
        public Button btnTemizle = new Button();
        public Button btnCikis = new Button();
        /// <summary>
        /// The count being corrected; null while a new count is entered.
        /// </summary>
        public sayimBaslik duzeltilenSayim;
        public double eksikFiyatFarki;
        public double fazlaFiyatFarki;
        dataAccess acc = new dataAccess();

        public sayimForm()
        {
            Text = "SAYIM";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(900, 560);
            Font = new Font("Tahoma", 11F);
            BackColor = Color.White;
            cmbGrup.SetBounds(10, 10, 300, 26);
            cmbGrup.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbGrup.SelectionChangeCommitted += (s, e) => grupGetir(cmbGrup.SelectedIndex == 0 ? null : cmbGrup.Text);
            txtBarkod.SetBounds(320, 10, 300, 26);
            txtBarkod.KeyDown += txtBarkod_KeyDown;
            dtgSayim.SetBounds(10, 45, 880, 400);
            dtgSayim.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dtgSayim.AllowUserToAddRows = false;
            dtgSayim.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dtgSayim.BackgroundColor = Color.White;
            foreach (string kolon in new[] { "barkod:BARKOD", "stokAdi:ÜRÜN ADI", "mevcut:MEVCUT", "sayilan:SAYILAN", "fark:FARK", "maliyet:MALİYET", "fiyatFarki:FİYAT FARKI" })
            {
                string[] k = kolon.Split(':');
                dtgSayim.Columns.Add(k[0], k[1]);
                dtgSayim.Columns[k[0]].ReadOnly = k[0] != "sayilan";
            }
            dtgSayim.CellEndEdit += (s, e) => hesapla(e.RowIndex);
            lblFarklar.SetBounds(10, 450, 880, 26);
            lblFarklar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            int x = 10;
            foreach (Button btn in new[] { btnKaydet, btnSayimlar, btnTemizle, btnCikis })
            {
                btn.SetBounds(x, 490, 212, 60);
                btn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                btn.FlatStyle = FlatStyle.Flat;
                btn.ForeColor = Color.White;
                btn.BackColor = Color.SteelBlue;
                x += 222;
            }
            btnKaydet.Text = "KAYDET";
            btnKaydet.BackColor = Color.ForestGreen;
            btnKaydet.Click += btnKaydet_Click;
            btnSayimlar.Text = "SAYIMLAR";
            btnSayimlar.Click += btnSayimlar_Click;
            btnTemizle.Text = "YENİ SAYIM";
            btnTemizle.Click += (s, e) => temizle();
            btnCikis.Text = "ÇIKIŞ";
            btnCikis.BackColor = Color.Red;
            btnCikis.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { cmbGrup, txtBarkod, dtgSayim, lblFarklar, btnKaydet, btnSayimlar, btnTemizle, btnCikis });
            Load += sayimForm_Load;
        }

        private void sayimForm_Load(object sender, EventArgs e)
        {
            cmbGrup.Items.Add("TÜM ÜRÜNLER");
            foreach (urunGrup grup in acc.urunGrupListele())
                cmbGrup.Items.Add(grup.grupAdi);
            toplamlar();
        }

        /// <summary>
        /// Adds the products of a group (every product when grup is null); products already in the
        /// grid are kept as they are.
        /// </summary>
        public void grupGetir(string grup)
        {
            DataTable dt = acc.sayilacakStok(grup);
            foreach (DataRow satir in dt.Rows)
                satirEkle(satir["barkod"].ToString(), satir["stokAdi"].ToString(), satir["mevcut"].ToString(), satir["maliyet"].ToString(), "");
            toplamlar();
        }

        /// <summary>
        /// Adds one product by barcode and returns its row, or -1 when no product has it.
        /// </summary>
        public int barkodEkle(string barkod)
        {
            urun urn = acc.sayilacakStokBarkod(barkod);
            if (urn.barkod == null)
                return -1;
            return satirEkle(urn.barkod, urn.stokAdi, urn.mevcut.ToString(), urn.maliyet.ToString(), "");
        }

        private int satirEkle(string barkod, string stokAdi, string mevcut, string maliyet, string sayilan)
        {
            foreach (DataGridViewRow satir in dtgSayim.Rows)
                if (satir.Cells["barkod"].Value.ToString() == barkod)
                    return satir.Index;
            int i = dtgSayim.Rows.Add(barkod, stokAdi, mevcut, sayilan, "", maliyet, "");
            hesapla(i);
            return i;
        }

        /// <summary>
        /// fark = counted - current stock, fiyatFarki = fark × cost; both are cleared while SAYILAN
        /// holds no number.
        /// </summary>
        public void hesapla(int i)
        {
            DataGridViewRow satir = dtgSayim.Rows[i];
            if (double.TryParse(Convert.ToString(satir.Cells["sayilan"].Value), out double sayilan))
            {
                double fark = sayilan - Convert.ToDouble(satir.Cells["mevcut"].Value);
                satir.Cells["fark"].Value = fark.ToString();
                satir.Cells["fiyatFarki"].Value = Math.Round(fark * Convert.ToDouble(satir.Cells["maliyet"].Value), 2).ToString();
            }
            else
            {
                satir.Cells["fark"].Value = "";
                satir.Cells["fiyatFarki"].Value = "";
            }
            toplamlar();
        }

        /// <summary>
        /// Shortage (negative) and surplus cost totals of the counted rows.
        /// </summary>
        private void toplamlar()
        {
            eksikFiyatFarki = 0;
            fazlaFiyatFarki = 0;
            foreach (DataGridViewRow satir in dtgSayim.Rows)
            {
                if (!double.TryParse(Convert.ToString(satir.Cells["fiyatFarki"].Value), out double fiyatFarki))
                    continue;
                if (fiyatFarki < 0)
                    eksikFiyatFarki += fiyatFarki;
                else
                    fazlaFiyatFarki += fiyatFarki;
            }
            lblFarklar.Text = "EKSİK FİYAT FARKI: " + eksikFiyatFarki.ToString("N") + "     FAZLA FİYAT FARKI: " + fazlaFiyatFarki.ToString("N") + "     ÜRÜN: " + dtgSayim.Rows.Count;
        }

        /// <summary>
        /// Saves the counted rows: a new count returns its id, a corrected one the updated header
        /// count (1). Returns 0 when no row has a counted quantity.
        /// </summary>
        public int kaydet()
        {
            List<sayimDetay> detaylar = new List<sayimDetay>();
            foreach (DataGridViewRow satir in dtgSayim.Rows)
            {
                if (Convert.ToString(satir.Cells["fark"].Value) == "")
                    continue;
                detaylar.Add(new sayimDetay()
                {
                    barkod = satir.Cells["barkod"].Value.ToString(),
                    stokAdi = satir.Cells["stokAdi"].Value.ToString(),
                    mevcut = satir.Cells["mevcut"].Value.ToString(),
                    sayilan = satir.Cells["sayilan"].Value.ToString(),
                    fark = satir.Cells["fark"].Value.ToString(),
                    maliyet = satir.Cells["maliyet"].Value.ToString(),
                    fiyatFarki = satir.Cells["fiyatFarki"].Value.ToString()
                });
            }
            if (detaylar.Count == 0)
                return 0;
            sayimBaslik baslik = new sayimBaslik()
            {
                eksikFiyatFarki = eksikFiyatFarki.ToString(),
                fazlaFiyatFarki = fazlaFiyatFarki.ToString()
            };
            if (duzeltilenSayim == null)
            {
                baslik.tarih = DateTime.Now.ToString("yyyy.MM.dd");
                return acc.sayimKaydet(detaylar, baslik);
            }
            baslik.id = duzeltilenSayim.id;
            baslik.tarih = duzeltilenSayim.tarih;
            return acc.sayimGuncelle(detaylar, baslik);
        }

        /// <summary>
        /// idTasiEvent handler: loads the chosen count's rows with their stored stock, cost and
        /// counted quantity, so KAYDET rewrites that count.
        /// </summary>
        public void sayimYukle(sayimBaslik syb)
        {
            temizle();
            duzeltilenSayim = syb;
            Text = "SAYIM DÜZELT (" + syb.id + " - " + syb.tarih + ")";
            foreach (sayimDetay detay in acc.sayimUpdate(syb.id))
                satirEkle(detay.barkod, detay.stokAdi, detay.mevcut, detay.maliyet, detay.sayilan);
            toplamlar();
        }

        public void temizle()
        {
            dtgSayim.Rows.Clear();
            duzeltilenSayim = null;
            Text = "SAYIM";
            toplamlar();
        }

        private void txtBarkod_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            e.SuppressKeyPress = true;
            int i = barkodEkle(txtBarkod.Text);
            if (i < 0)
            {
                MessageBox.Show("ÜRÜN BULUNAMADI...");
                return;
            }
            txtBarkod.Clear();
            dtgSayim.CurrentCell = dtgSayim["sayilan", i];
            dtgSayim.BeginEdit(true);
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            dtgSayim.EndEdit();
            int sonuc = kaydet();
            if (sonuc > 0)
            {
                MessageBox.Show("SAYIM KAYDEDİLDİ...");
                temizle();
            }
            else
            {
                MessageBox.Show("SAYILAN MİKTAR GİRİLMEDİ...");
            }
        }

        private void btnSayimlar_Click(object sender, EventArgs e)
        {
            sayimListesi liste = new sayimListesi();
            liste.idTasiEvent += sayimYukle;
            liste.ShowDialog();
        }
    }
}
