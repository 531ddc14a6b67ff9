/*
 * Sales screen: a barcode adds its product (again adds one more), lines show quantity, price and
 * total; NAKİT or KREDİ KARTI (with a bank) pays. With okcKullanimi on, the fiscal device takes the
 * payment first (OkcResultDataWaitForm) and only an OK books the sale. SatisKaydet books it as
 * HuginOrderManager.SetReceiptDocument does: invoice, lines, stock out, one cash entry.
 */
using dataAccessLayer;
using GmpSampleSim;
using OKC.Ingenico.DeviceSend;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObleNo
{
    /// <summary>
    /// The sale lives only in satirlar until SatisKaydet writes it; closing the form drops lines
    /// that were not paid.
    /// </summary>
    public class SatisForm : Form
    {
        /// <summary>
        /// Written as the user on the invoice and on each of its lines.
        /// </summary>
        public string kullanıcıID;
        public dataAccessLayer.yetkiler yt;

        /// <summary>
        /// One line per distinct barcode; Tutar is recomputed from the product price on each read,
        /// e.g. fiyat 12.50 and Miktar 3 give 37.50.
        /// </summary>
        public class Satir
        {
            public urun Urun;
            public decimal Miktar;
            public decimal Tutar => Urun.fiyat * Miktar;
        }
        /// <summary>
        /// The rows of lstSatirlar are written in this list's order, so a selected row index is
        /// also an index into satirlar.
        /// </summary>
        public readonly List<Satir> satirlar = new List<Satir>();
        public decimal Toplam => satirlar.Sum(x => x.Tutar);

        TextBox txtBarkod = new TextBox();
        ListView lstSatirlar = new ListView();
        Label lblToplam = new Label();
        ComboBox cmbBanka = new ComboBox();
        Button btnSil = new Button(), btnNakit = new Button(), btnKart = new Button();

        public SatisForm()
        {
            Text = "SATIŞ";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(800, 560);
            Font = new Font("Tahoma", 11F);
            var lblBarkod = new Label { Text = "BARKOD" };
            lblBarkod.SetBounds(15, 18, 80, 22);
            txtBarkod.SetBounds(100, 15, 400, 26);
            txtBarkod.KeyDown += txtBarkod_KeyDown;
            lstSatirlar.SetBounds(15, 55, 770, 360);
            lstSatirlar.View = View.Details;
            lstSatirlar.FullRowSelect = true;
            lstSatirlar.MultiSelect = false;
            lstSatirlar.Columns.Add("BARKOD", 150);
            lstSatirlar.Columns.Add("ÜRÜN ADI", 300);
            lstSatirlar.Columns.Add("MİKTAR", 90, HorizontalAlignment.Right);
            lstSatirlar.Columns.Add("FİYAT", 100, HorizontalAlignment.Right);
            lstSatirlar.Columns.Add("TUTAR", 110, HorizontalAlignment.Right);
            // The Delete key works like the SATIR SİL button.
            lstSatirlar.KeyDown += (s, e) => { if (e.KeyCode == Keys.Delete) btnSil_Click(s, e); };
            lblToplam.SetBounds(440, 425, 345, 40);
            lblToplam.Font = new Font("Tahoma", 20F, FontStyle.Bold);
            lblToplam.TextAlign = ContentAlignment.MiddleRight;
            btnSil.Text = "SATIR SİL";
            btnSil.SetBounds(15, 425, 160, 40);
            btnSil.Click += btnSil_Click;
            btnNakit.Text = "NAKİT";
            btnNakit.SetBounds(15, 480, 200, 60);
            // A null bank means a cash payment everywhere below.
            btnNakit.Click += (s, e) => Ode(null);
            cmbBanka.SetBounds(300, 497, 240, 26);
            cmbBanka.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbBanka.DisplayMember = "bankaAdi";
            btnKart.Text = "KREDİ KARTI";
            btnKart.SetBounds(555, 480, 230, 60);
            btnKart.Click += btnKart_Click;
            Controls.AddRange(new Control[] { lblBarkod, txtBarkod, lstSatirlar, lblToplam, btnSil, btnNakit, cmbBanka, btnKart });
            // The bank list is loaded when the form loads, the empty total is shown and the cursor
            // goes to the barcode box.
            Load += (s, e) => { cmbBanka.DataSource = new dataAccess().bankaListesi(); Listele(); txtBarkod.Select(); };
        }

        /// <summary>Adds one of the product; false when the barcode is unknown.</summary>
        public bool UrunEkle(string barkod)
        {
            // A barcode already on a line only raises that line's quantity, with no lookup.
            var satir = satirlar.FirstOrDefault(x => x.Urun.barkod == barkod);
            if (satir == null)
            {
                urun urn;
                var da = new dataAccess();
                da.ayarlar(); // urunKontrolMetodu reads the Excel list path from it
                // An unknown barcode falls through to the Excel product list, which throws when absent.
                try { urn = da.urunKontrolMetodu(barkod); }
                catch (Exception ex) when (!(ex is SqlException)) { urn = null; }
                // A product with an empty stokAdi is treated as unknown and no line is added.
                if (string.IsNullOrEmpty(urn?.stokAdi))
                    return false;
                satirlar.Add(satir = new Satir { Urun = urn });
            }
            // A new line starts at 0, so the first scan makes it 1 and each later scan adds 1.
            satir.Miktar++;
            Listele();
            return true;
        }

        public void SatirSil(int index)
        {
            // The index is expected to be a row of satirlar; Listele then renumbers the view.
            satirlar.RemoveAt(index);
            Listele();
        }

        void Listele()
        {
            lstSatirlar.Items.Clear();
            foreach (var s in satirlar)
                lstSatirlar.Items.Add(new ListViewItem(new[] { s.Urun.barkod, s.Urun.stokAdi, s.Miktar.ToString("N"), s.Urun.fiyat.ToString("N"), s.Tutar.ToString("N") }));
            // The total label is refreshed together with the rows, so it always matches the lines
            // shown.
            lblToplam.Text = "TOPLAM: " + Toplam.ToString("N");
        }

        /// <summary>The device request: one ST_ITEM per line, one payment (bank's okcBankId, 0 for cash), hundredths.</summary>
        public ExternalDataGet OkcVerisi(banka bnk)
        {
            // GetStokGroupId is called once per line to fill the department index.
            var da = new dataAccess();
            var items = satirlar.Select(s => new ST_ITEM
            {
                name = s.Urun.stokAdi,
                barcode = s.Urun.barkod,
                deptIndex = da.GetStokGroupId(s.Urun.barkod),
                vatRate = s.Urun.kdv,
                unitPrice = Kurus(s.Urun.fiyat),
                amount = Kurus(s.Tutar),
                quantity = s.Miktar,
                unitType = s.Urun.birim == "ADET" ? EItemUnitTypes.ITEM_NUMBER : EItemUnitTypes.ITEM_KILOGRAM
            }).ToList();
            // The whole total is sent as one payment; a cash sale gets bank id 0.
            var odeme = new List<ST_PAYMENT_REQUEST> { new ST_PAYMENT_REQUEST { bankBkmId = (uint)(bnk?.okcBankId ?? 0), payAmount = Kurus(Toplam) } };
            return new ExternalDataGet(items, odeme, 0, (int)ExternalDataType.IslemTipleri.ISLEM_TIPI_REQUEST, null, 1);
        }

        /// <summary>
        /// Rounds to the nearest hundredth with ties to even: 12.345 becomes 1234.5 and then 1234,
        /// while 12.355 becomes 1236.
        /// </summary>
        static uint Kurus(decimal tutar) => (uint)Math.Round(tutar * 100);

        /// <summary>
        /// Books the sale (bnk null: NAKİT, else KREDİ KARTI at that bank), clears the lines and
        /// returns the invoice number.
        /// </summary>
        public string SatisKaydet(banka bnk)
        {
            var da = new dataAccess();
            // The shift number is read once and used for the invoice, every line and the cash
            // entry; it is turned back into an int for the cash entry.
            string vrdNo = da.VardiyaNo().ToString();
            // One invoice number ties together the invoice, its lines, the stock movements and the
            // cash entry.
            string faturaNo = da.FaturaNoOlustur();
            // Taken once so the invoice and the cash entry carry the same total.
            decimal toplam = Toplam;
            faturaNesnesi fatura = new faturaNesnesi
            {
                faturaNo = faturaNo,
                tutar = toplam.ToString("N"),
                faturaTuru = true,
                aciklama = "perakende satış",
                cariAdi = "YENİ SATIŞ",
                cariNo = 0.ToString(),
                iskonto = 0.ToString(),
                vardiya_id = vrdNo,
                faturaTarihi = DateTime.Now.Date.ToShortDateString(),
                saat = DateTime.Now.ToShortTimeString(),
                kullanici_id = kullanıcıID,
                faturaDetay = new List<faturaDetayNesnesi>(),
                stokHareket = new List<StokHareketNesnesi>()
            };
            foreach (var s in satirlar)
            {
                fatura.faturaDetay.Add(new faturaDetayNesnesi
                {
                    miktar = s.Miktar.ToString("N"),
                    kdv = s.Urun.kdv.ToString(),
                    fiyat = s.Urun.fiyat.ToString("N"),
                    iskonto = 0m.ToString("N"),
                    birim = s.Urun.birim,
                    maliyet = s.Urun.maliyet.ToString("N"),
                    stokAdi = s.Urun.stokAdi,
                    kullaniciId = kullanıcıID,
                    faturaNo = faturaNo,
                    vardiyaId = vrdNo,
                    barkod = s.Urun.barkod,
                    stokId = s.Urun.id.ToString()
                });
                // Each line moves its quantity out of stock with nothing in.
                fatura.stokHareket.Add(new StokHareketNesnesi { stokCikis = s.Miktar.ToString("N"), stokGiris = 0.ToString(), barkod = s.Urun.barkod, faturaNo = faturaNo, hareketTipi = true });
            }
            da.faturaKaydet(fatura, true);
            da.kasaHareketiKaydet(new kasaHareketi
            {
                tarih = DateTime.Now.Date.ToShortDateString(),
                faturaNo = faturaNo,
                cariNo = 0.ToString(),
                cariAdi = "YENİ SATIŞ",
                saat = DateTime.Now.ToShortTimeString(),
                bankaNo = (bnk?.id ?? 0).ToString(),
                kasaGiris = toplam,
                kasaCikis = 0,
                odemeTipi = bnk == null ? "NAKİT" : "KREDİ KARTI",
                vardiya_id = int.Parse(vrdNo),
                hareketTipi = true
            });
            // The lines are cleared only after both writes; an exception leaves them so the sale
            // can be paid again.
            satirlar.Clear();
            Listele();
            return faturaNo;
        }

        void Ode(banka bnk)
        {
            // An empty sale does nothing.
            if (satirlar.Count == 0)
                return;
            try
            {
                // The setting is read on each payment; any result but OK from the device dialog
                // returns without booking and keeps the lines.
                if (new dataAccess().ayarlar().okcKullanimi)
                    using (var okc = new OkcResultDataWaitForm(OkcVerisi(bnk)))
                        if (okc.ShowDialog() != DialogResult.OK)
                            return;
                SatisKaydet(bnk);
            }
            catch (Exception ex)
            {
                // Errors from the device request or the booking are shown as their message; the
                // lines remain.
                MessageBox.Show(ex.Message);
            }
            txtBarkod.Select();
        }

        private void txtBarkod_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter with a non-blank barcode adds a product.
            if (e.KeyCode != Keys.Enter || txtBarkod.Text.Trim() == "")
                return;
            // Keeps the Enter key from reaching the text box after it has been handled.
            e.SuppressKeyPress = true;
            if (!UrunEkle(txtBarkod.Text.Trim()))
                MessageBox.Show("ÜRÜN BULUNAMADI: " + txtBarkod.Text.Trim());
            // The box is cleared whether or not the product was found, ready for the next scan.
            txtBarkod.Clear();
        }

        private void btnSil_Click(object sender, EventArgs e)
        {
            // Nothing selected deletes nothing; focus still returns to the barcode box.
            if (lstSatirlar.SelectedIndices.Count > 0)
                SatirSil(lstSatirlar.SelectedIndices[0]);
            txtBarkod.Select();
        }

        private void btnKart_Click(object sender, EventArgs e)
        {
            // With no bank selected, for example when the bank list is empty, the payment is
            // refused.
            if (cmbBanka.SelectedItem is banka bnk)
                Ode(bnk);
            else
                MessageBox.Show("BANKA SEÇİNİZ");
        }
    }
}
