/*
 * Drives the settings window of the point-of-sale program. The constructor builds the fixed list
 * columns and the two sales-screen layout choices. It starts loading cities and sellers from the
 * partner service and binds the owner registration fields to the licence view model, rebinding
 * them whenever that model raises RefreshBinding. Load reads the stored settings object into the
 * controls, while each tab's data (shifts, banks, printers and ports, users, customers) is fetched
 * only when that tab is selected. Database lists all build a command on the shared sınıfım.Baglan
 * connection, call baglanti(), fill a ListView row by row and then close the connection.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using dataAccessLayer;
using System.Data.SqlClient;
using System.Drawing.Printing;
using PartnerTools.Entity.AdminAppDto;
using PartnerTools.Entity.DbTable;
using PartnerTools.Concrete;
using Business.Concrete.LicenseOperations;
using ObleNo.InterfaceComponents.CustomerAndLicenseUI.EntityViewModel;
using Business.Concrete.LicenseOperations.ViewModel;

namespace ObleNo
{
    public partial class AyarlarForm : Form
    {
        /// <summary>
        /// Shared helper whose Baglan connection is used by every SQL command in this form; each
        /// method closes Baglan itself once its reader or write is done.
        /// </summary>
        sadesMetodClass sınıfım = new sadesMetodClass();
        bool yetkiSeçimKontrolü = false;
        /// <summary>
        /// Backing table for cmbSatisEkraniDizayn; its id column holds "0" or "1", the values
        /// AyarlarıGetir later matches against the stored satisEkraniYerlesim through
        /// SelectedValue.
        /// </summary>
        DataTable dtSatisEkranDizayn;
        /// <summary>
        /// Order matters here: da must exist before GetCities, GetSellers and the binding setup
        /// run. The ListView columns must be added here because the list methods later address them
        /// by index.
        /// </summary>
        public AyarlarForm()
        {
            InitializeComponent();
            dtSatisEkranDizayn = new DataTable();
            dtSatisEkranDizayn.Columns.Add("id");
            dtSatisEkranDizayn.Columns.Add("satisEkranDizayn");
            // Each row is added empty and then filled by index, so row 0 is the wide-shortcut
            // layout and row 1 is the wide-sales-list layout.
            dtSatisEkranDizayn.Rows.Add();
            dtSatisEkranDizayn.Rows[0][0] = "0";
            dtSatisEkranDizayn.Rows[0][1] = "ÜRÜN KISA YOLU GENİŞ";

            dtSatisEkranDizayn.Rows.Add();
            dtSatisEkranDizayn.Rows[1][0] = "1";
            dtSatisEkranDizayn.Rows[1][1] = "SATIŞ LİSTESİ GENİŞ";
            cmbSatisEkraniDizayn.DataSource = dtSatisEkranDizayn;
            cmbSatisEkraniDizayn.DisplayMember = "satisEkranDizayn";
            cmbSatisEkraniDizayn.ValueMember = "id";

            listView1.View = View.Details;
            listView4.View = View.Details;
            listView5.View = View.Details;
            listView1.FullRowSelect = true;
            listView4.FullRowSelect = true;
            listView5.FullRowSelect = true;

            listView1.Font = new Font("thoma", 12, FontStyle.Regular);
            listView4.Font = new Font("thoma", 12, FontStyle.Regular);
            listView5.Font = new Font("thoma", 8, FontStyle.Regular);
            listView1.Columns.Add("ID", 50, HorizontalAlignment.Left);
            listView1.Columns.Add("ADI", 200, HorizontalAlignment.Center);
            listView1.Columns.Add("BAKİYE", 75, HorizontalAlignment.Center);
            listView1.Columns.Add("OKC BANK ID", 75, HorizontalAlignment.Center);
            listView1.Columns.Add("POS", 75, HorizontalAlignment.Center);

            listView4.Columns.Add("NO", 50, HorizontalAlignment.Center);
            listView4.Columns.Add("KULLANICI ADI", 200, HorizontalAlignment.Center);
            listView4.Columns.Add("YETKİ", 200, HorizontalAlignment.Center);
            // The password and permission-id columns are zero width, so they never show, but their
            // values still ride on each ListViewItem as sub-items 3 and 4.
            listView4.Columns.Add("ŞİFRE", 0, HorizontalAlignment.Center);
            listView4.Columns.Add("YETKİID", 0, HorizontalAlignment.Center);

            listView5.Columns.Add("NO", 30, HorizontalAlignment.Center);
            listView5.Columns.Add("BAŞLANGIÇ", 120, HorizontalAlignment.Center);
            listView5.Columns.Add("ACILIŞ NOT", 100, HorizontalAlignment.Center);
            listView5.Columns.Add("BİTİŞ", 120, HorizontalAlignment.Center);
            listView5.Columns.Add("BİTİS NOT", 100, HorizontalAlignment.Center);
            listView5.Columns.Add("KASA DEVİR", 100, HorizontalAlignment.Right);
            da = new dataAccess();
            // GetCities and GetSellers are async void and are not awaited, so the constructor
            // returns before the combo boxes have data; their DataSource is set later, when each
            // task completes.
            GetCities();
            GetSellers();
            OwnerDataBindingRelationShip();
            // The same method is subscribed to the singleton's RefreshBinding, so every refresh of
            // the licence data rebuilds all bindings against a fresh OwnerViewModel.
            LicenseUIViewModel.Instance().RefreshBinding += OwnerDataBindingRelationShip;
        }
        /// <summary>
        /// Rebuilds the owner-registration bindings. It first asks the licence singleton to prepare
        /// its activation page, then wraps its current Customer in a new OwnerViewModel.
        /// </summary>
        private void OwnerDataBindingRelationShip()
        {
            LicenseUIViewModel.Instance().LicenseActivationPage();
            OwnerViewModel viewModel = new OwnerViewModel(LicenseUIViewModel.Instance().Customer);
            // Each Clear comes before the matching Add because a control cannot hold two bindings
            // for the same property; without it, the second RefreshBinding call would throw
            // ArgumentException.
            txtFirmaAdi.DataBindings.Clear();
            txtFirmaAdi.DataBindings.Add("Text", viewModel, "Name");
            txtPhoneNumber.DataBindings.Clear();
            txtPhoneNumber.DataBindings.Add("Text", viewModel, "Phone");
            txtEmail.DataBindings.Clear();
            txtEmail.DataBindings.Add("Text", viewModel, "Email");
            txtAddressDetail.DataBindings.Clear();
            txtAddressDetail.DataBindings.Add("Text", viewModel, "AddressDetail");
            cmbCities.DataBindings.Clear();
            cmbCities.DataBindings.Add("Text", viewModel, "CityName");
            cmbDistrict.DataBindings.Clear();
            cmbDistrict.DataBindings.Add("Text", viewModel, "DistrictName");
            cmbSeller.DataBindings.Clear();
            // The seller is bound on SelectedValue rather than Text, so the view model gets the
            // seller's id, not the shown name.
            cmbSeller.DataBindings.Add("SelectedValue", viewModel, "SellerId");
            // The button and label bindings point at the singleton itself, not at the per-call
            // OwnerViewModel, so their text, enabled state and result message follow the licence
            // model directly.
            btnOwnerSingUp.DataBindings.Clear();
            btnOwnerSingUp.DataBindings.Add("Text", LicenseUIViewModel.Instance(), "ButtonText");
            btnOwnerSingUp.DataBindings.Add("Enabled", LicenseUIViewModel.Instance(), "ButtonEnable");
            btnLogin.DataBindings.Clear();
            btnLogin.DataBindings.Add("Text", LicenseUIViewModel.Instance(), "ButtonLoginText");
            lblResultMessage.DataBindings.Clear();
            lblResultMessage.DataBindings.Add("Text", LicenseUIViewModel.Instance(), "ResultMessage");
        }

        /// <summary>
        /// Sets the cities combo's DataSource from the partner service once the call finishes.
        /// Like GetSellers, any failure is shown as a message box and leaves the combo without a
        /// DataSource.
        /// </summary>
        async void GetCities()
        {
            try
            {
                CityManager _manager = new CityManager();
                cmbCities.DataSource = await _manager.GetCitiesAsync();
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message);
            }
        }
        /// <summary>
        /// Loads the sellers list for cmbSeller; any failure is shown as a message box and leaves
        /// the combo without a DataSource.
        /// </summary>
        async void GetSellers()
        {
            try
            {
                SellerManager _manager = new SellerManager();
                cmbSeller.DataSource = await _manager.GetSellersAsync();
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message);
            }
        }
        /// <summary>
        /// Rebuilds the bank list from the banka table. The widths are fractions of the current
        /// list width: at 800 pixels wide they are 80, 266, 100, 160 and 160.
        /// </summary>
        private void BankaListele()
        {
            try
            {
                listView1.Columns[0].Width = listView1.Width / 10;
                listView1.Columns[1].Width = listView1.Width / 3;
                listView1.Columns[2].Width = listView1.Width / 8;
                listView1.Columns[3].Width = listView1.Width / 5;
                listView1.Columns[4].Width = listView1.Width / 5;
                listView1.Items.Clear();

                SqlCommand cmdGetir = new SqlCommand("SELECT * FROM banka", sınıfım.Baglan);
                sınıfım.baglanti();
                SqlDataReader dr = cmdGetir.ExecuteReader();
                // Running index of the item just added; sub-items are attached through Items[a],
                // so it must advance once per row in step with Items.Add.
                int a = 0;
                while (dr.Read())
                {
                    listView1.Items.Add(dr["id"].ToString());
                    listView1.Items[a].SubItems.Add(dr["bankaAdi"].ToString());
                    listView1.Items[a].SubItems.Add(dr["bakiye"].ToString());
                    listView1.Items[a].SubItems.Add(dr["okcBankId"].ToString());
                    // The pos column shows whatever text was stored for the bank, which
                    // button2_Click writes as the checkbox's "True" or "False".
                    listView1.Items[a].SubItems.Add(dr["pos"].ToString());
                    a = a + 1;
                }
                dr.Close();
                sınıfım.Baglan.Close();
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message);
            }
        }
        /// <summary>
        /// Fills the user list from kullanici joined to yetkiler, so a user whose yetki_id has no
        /// matching permission row does not appear.
        /// </summary>
        private void KullanıcıListele()
        {
            try
            {
                listView4.Items.Clear();
                SqlCommand cmdGetir = new SqlCommand("SELECT k.id, k.kullaniciAdi, y.yetkiAdi AS yetkiAdi, k.yetki_id, sifre, k.yetki_id FROM kullanici AS k INNER JOIN yetkiler AS y ON y.id = k.yetki_id", sınıfım.Baglan);
                sınıfım.baglanti();
                SqlDataReader dr = cmdGetir.ExecuteReader();
                int a = 0;
                while (dr.Read())
                {
                    listView4.Items.Add(dr["id"].ToString());
                    listView4.Items[a].SubItems.Add(dr["kullaniciAdi"].ToString());
                    listView4.Items[a].SubItems.Add(dr["yetkiAdi"].ToString());
                    listView4.Items[a].SubItems.Add(dr["sifre"].ToString());
                    listView4.Items[a].SubItems.Add(dr["yetki_id"].ToString());
                    a = a + 1;
                }
                sınıfım.Baglan.Close();
                dr.Close();

                // Column widths are set after filling. At 600 pixels wide this gives 120, 300 and
                // 120, with the hidden columns forced back to 0.
                listView4.Columns[0].Width = listView4.Width / 5;
                listView4.Columns[1].Width = listView4.Width / 2;
                listView4.Columns[2].Width = listView4.Width / 5;
                listView4.Columns[3].Width = 0;
                listView4.Columns[4].Width = 0;
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message);
            }
        }
        /// <summary>
        /// Reloads the customer-group combo from cariGrup; "GENEL" is set as the starting text
        /// after Items is cleared.
        /// </summary>
        private void CariGrupCombobox()
        {
            try
            {
                comboBox1.Items.Clear();
                comboBox1.Text = "GENEL";
                SqlCommand cmdGetir = new SqlCommand("SELECT grupAdi FROM cariGrup", sınıfım.Baglan);
                sınıfım.baglanti();
                SqlDataReader dr = cmdGetir.ExecuteReader();
                while (dr.Read())
                {
                    comboBox1.Items.Add(dr["grupAdi"].ToString());
                }
                dr.Close();
                sınıfım.Baglan.Close();
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message);
            }
        }
        /// <summary>
        /// Toggles the open and close shift buttons. If any vardiya row still has kontrol '0',
        /// ExecuteScalar returns that value and only closing is offered.
        /// </summary>
        private void VardiyaSırası()
        {
            try
            {
                SqlCommand cmdKontrol = new SqlCommand("SELECT kontrol FROM vardiya WHERE kontrol = '0'", sınıfım.Baglan);
                sınıfım.baglanti();
                // With no matching row, ExecuteScalar returns null, which Convert.ToString turns
                // into an empty string. That case counts as "no open shift", so only the open
                // button is enabled.
                if (Convert.ToString(cmdKontrol.ExecuteScalar()) != "")
                {
                    button10.Enabled = false;
                    button10.Text = "";
                    button9.Enabled = true;
                    button9.Text = "VARDİYA KAPAT";
                }
                else
                {
                    button10.Enabled = true;
                    button10.Text = "VARDİYA AÇ";
                    button9.Enabled = false;
                    button9.Text = "";
                }
                sınıfım.Baglan.Close();
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message);
            }
        }
        /// <summary>
        /// Lists shifts newest first, ordered by id descending, with start and end times, their
        /// notes and the cash carried over.
        /// </summary>
        private void VardiyaListele()
        {
            try
            {
                listView5.Items.Clear();
                int a = 0;
                SqlCommand cmdGetir = new SqlCommand("SELECT * FROM vardiya ORDER BY id DESC", sınıfım.Baglan);
                sınıfım.baglanti();
                SqlDataReader dr = cmdGetir.ExecuteReader();
                while (dr.Read())
                {
                    listView5.Items.Add(dr["id"].ToString());
                    listView5.Items[a].SubItems.Add(dr["baslangic"].ToString());
                    listView5.Items[a].SubItems.Add(dr["baslangicAciklama"].ToString());
                    listView5.Items[a].SubItems.Add(dr["bitis"].ToString());
                    listView5.Items[a].SubItems.Add(dr["bitisAciklama"].ToString());
                    listView5.Items[a].SubItems.Add(dr["kasaDevir"].ToString());
                    a++;
                }
                sınıfım.Baglan.Close();
                dr.Close();
                // Column 1 is set to a quarter of the width and then reassigned to a third; only
                // the last assignment takes effect.
                listView5.Columns[1].Width = listView5.Width / 4;
                listView5.Columns[2].Width = listView5.Width / 4;
                listView5.Columns[3].Width = listView5.Width / 4;
                listView5.Columns[4].Width = listView5.Width / 4;
                listView5.Columns[1].Width = listView5.Width / 3;
            }
            catch (Exception hata)
            {
                MessageBox.Show("listele metodunda hata oluştu..." + hata.Message);
            }
        }
        /// <summary>
        /// Adds every installed printer name to the receipt, barcode and kitchen printer combos. It
        /// runs each time tab 4 is selected and adds only the names a combo does not hold yet.
        /// </summary>
        void YazıcılarıGetir()
        {
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                if (!comboBox2.Items.Contains(printer))
                    comboBox2.Items.Add(printer);
                if (!comboBox3.Items.Contains(printer))
                    comboBox3.Items.Add(printer);
                if (!cmbKitchenPrinter.Items.Contains(printer))
                    cmbKitchenPrinter.Items.Add(printer);
            }
        }
        /// <summary>
        /// Copies the loaded settings object ayr into the controls, so it needs ayr to be set
        /// before it runs.
        /// </summary>
        private void AyarlarıGetir()
        {
            comboBox2.Text = ayr.yaziciAdi;
            comboBox3.Text = ayr.barkodYaziciAdi;
            textBox10.Text = ayr.firmaAdi;
            textBox11.Text = ayr.adres;
            textBox13.Text = ayr.teraziProgramYolu;
            checkBox12.Checked = Convert.ToBoolean(ayr.satisOtoYazdir);
            checkBox13.Checked = Convert.ToBoolean(ayr.tezgahTerazisi);
            textBox12.Text = ayr.yedekPath;
            textBox14.Text = ayr.excellYolu;
            comboBox4.Text = ayr.comPort;
            comboBox5.Text = ayr.yaziciDizayn;
            textBox15.Text = ayr.teraziBayrakKodu;
            comboBox8.Text = ayr.teraziMarkasi;
            cmbTeraziBaud.Text = ayr.teraziGonderimHizi;
            comboBox6.Text = ayr.msTuru;
            comboBox7.Text = ayr.msComPort;
            checkBox14.Checked = Convert.ToBoolean(ayr.msAktif);
            textBox16.Text = ayr.msMesaj;
            textBox17.Text = ayr.firmaResmi;
            cmbSatisEkraniDizayn.SelectedValue = ayr.satisEkraniYerlesim;
            // bool.Parse accepts only "True" or "False", ignoring case and surrounding spaces; any
            // other stored text throws FormatException, and Load has no catch for it.
            chcCekmece.Checked = bool.Parse(ayr.cekmece);
            // Only the exact text "USB" selects the USB option; every other stored value,
            // including null, falls through to the serial option.
            if (ayr.baglantiTuru == "USB")
            {
                this.rdUsbBaglanti.Checked = true;
            }
            else
            {
                this.rdSeriBaglanti.Checked = true;
            }
            txtCekmeceKomutu.Text = ayr.cekmeceKomutu;
            cmbBaglantiNoktasi.Text = ayr.cekmeceBaglantiNoktasi;
            txtBilgisayarAdi.Text = ayr.bilgisayarAdi;
            txtKisayolButon.Text = ayr.kisayolButtonSayisi.ToString();
            chcCallerId.Checked = ayr.callerId;
            txtButtonFontSize.Text = ayr.kisaYolButtonSize.ToString();
            chcOkcAP.Checked = Convert.ToBoolean(ayr.okcKullanimi);
            chcAndroidCid.Checked = ayr.AndroidCid;
            chcPrintOption.Checked = ayr.YazdirmaSecenegi;
            txtPort.Text = ayr.PortNumber.ToString();
            txtPayButtonName.Text = ayr.OdemeButonuAdi;
            txtOkcAppIp.Text = ayr.OkcAppIp;
            txtOkcAppPort.Text = ayr.OkcAppPort.ToString();
            chcTezgahTeraziEkrani.Checked = ayr.TezgahTeraziEkrani;

            chcMutfakYaziciAktif.Checked = ayr.MutfakYazicisiAktif;
            cmbKitchenPrinter.Text = ayr.MutfakYazicisi;
        }
        private void cariListele()
        {
            dataGridView1.DataSource = da.cariListesi(null);
        }

        private dataAccess da;
        public dataAccessLayer.yetkiler yt;
        ayarlarNesnesi ayr;
        /// <summary>
        /// Positions the window, switches to tab 1 and then loads settings. Setting SelectedIndex
        /// to 1 raises SelectedIndexChanged only when the tab was not already 1, and that event
        /// loads the shift list.
        /// </summary>
        private void AyarlarForm_Load(object sender, EventArgs e)
        {
            this.Top = 10;
            this.Left = 10;
            tabControl1.SelectedIndex = 1;
            // The settings object is read before AyarlarıGetir, which dereferences ayr on every
            // line.
            ayr = da.ayarlar();


            AyarlarıGetir();
        }
        /// <summary>
        /// Adds a bank with a starting balance of 0.00, only when the name box is not empty; the
        /// insert runs inside its own transaction on the shared connection.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                if (textBox1.Text != "")
                {
                    sınıfım.baglanti();
                    SqlTransaction islem = sınıfım.Baglan.BeginTransaction();
                    using (SqlCommand kmtBankaEkle = new SqlCommand("INSERT INTO banka(bankaAdi, bakiye, okcBankId, pos)VALUES(@bankaAdi,'0.00', @okcBankId, @pos)", sınıfım.Baglan))
                    {
                        kmtBankaEkle.Parameters.AddWithValue("@bankaAdi", textBox1.Text);
                        kmtBankaEkle.Parameters.AddWithValue("@okcBankId", txtOkcBankId.Text);
                        // Stores the OKC checkbox state as text, so the pos column holds "True" or
                        // "False".
                        kmtBankaEkle.Parameters.AddWithValue("@pos", chcOkcAP.Checked.ToString());
                        kmtBankaEkle.Transaction = islem;
                        kmtBankaEkle.ExecuteNonQuery();
                    }
                    islem.Commit();
                    sınıfım.Baglan.Close();
                    // The name box is cleared after the commit and close, then the list is
                    // reloaded so the new row and its id appear.
                    textBox1.Text = "";
                    BankaListele();
                }
            }
            catch (Exception hata)
            {
                // Closing the connection rolls back a transaction left open by a failed insert.
                sınıfım.Baglan.Close();
                MessageBox.Show(hata.Message);
            }
        }
        /// <summary>
        /// Deletes the selected bank by the id in column 0. With nothing selected, SelectedItems[0]
        /// throws, and the catch shows that exception's message instead of deleting.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                if (listView1.SelectedItems[0].Text != "")
                {
                    SqlCommand kmtBankaSil = new SqlCommand("DELETE FROM banka WHERE id = @id", sınıfım.Baglan);
                    kmtBankaSil.Parameters.AddWithValue("@id", listView1.SelectedItems[0].SubItems[0].Text);
                    sınıfım.baglanti();
                    kmtBankaSil.ExecuteNonQuery();
                    BankaListele();
                    sınıfım.Baglan.Close();
                }
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message);
            }
        }
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Forces upper-case input while the bank name is typed.
            textBox1.CharacterCasing = CharacterCasing.Upper;
        }
        private void textBox1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.I)
            {
                textBox1.Text = textBox1.Text.Replace("ı", "I");
                textBox1.Text = textBox1.Text.ToUpper();
                textBox1.SelectionStart = textBox1.Text.Length;
            }
            else if (e.KeyValue == 222)
            {
                textBox1.Text = textBox1.Text.Replace("I", "İ");
                textBox1.Text = textBox1.Text.ToUpper();
                textBox1.SelectionStart = textBox1.Text.Length;
            }
        }
        /// <summary>
        /// Loads each tab's data only when it is shown. Tabs 1, 2, 4, 5, 7 and 8 have handlers, and
        /// all other indexes do nothing.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 1)
            {
                VardiyaListele();
                VardiyaSırası();
            }
            else if (tabControl1.SelectedIndex == 2)
            {
                BankaListele();
            }
            else if (tabControl1.SelectedIndex == 4)
            {
                YazıcılarıGetir();
                // The cash drawer port combo and comboBox4 get the same system port list. Like the
                // printers, a port is added only when the combo does not hold it yet.
                foreach (string port in SerialPort.GetPortNames())
                {
                    if (!comboBox4.Items.Contains(port))
                        comboBox4.Items.Add(port);
                    if (!cmbBaglantiNoktasi.Items.Contains(port))
                        cmbBaglantiNoktasi.Items.Add(port);
                }

            }
            else if (tabControl1.SelectedIndex == 5)
            {
                KullanıcıListele();
                kullaniciYetkileriGetir();

            }
            else if (tabControl1.SelectedIndex == 7)
            {
                CariGrupCombobox();
                cariListele();

            }
            else if (tabControl1.SelectedIndex == 8)
            {
                // Only comboBox7, whose text comes from msComPort, is filled on tab 8.
                foreach (string port in SerialPort.GetPortNames())
                {
                    if (!comboBox7.Items.Contains(port))
                        comboBox7.Items.Add(port);
                }
            }
        }
        /// <summary>
        /// Keeps label13, which serves as the close control, pinned 115 pixels from the right edge
        /// and 75 from the bottom as the form resizes.
        /// </summary>
        private void AyarlarForm_SizeChanged(object sender, EventArgs e)
        {
            label13.Location = new Point(this.Width - 115, this.Height - 75);
        }
        private void label13_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Hover swaps label13 to white on red text; MouseLeave restores red on white.
        /// </summary>
        private void label13_MouseMove(object sender, MouseEventArgs e)
        {
            label13.BackColor = Color.White;
            label13.ForeColor = Color.Red;
        }
        private void label13_MouseLeave(object sender, EventArgs e)
        {
            label13.BackColor = Color.Red;
            label13.ForeColor = Color.White;
        }
        /// <summary>
        /// Opens the shift dialog in open mode, which shows its extra label2 and textBox2.
        /// ShowDialog blocks, so the buttons and the list refresh only after the dialog closes.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            YeniVardiyaForm Fm = new YeniVardiyaForm();
            Fm.button1.Text = "VARDİYA AÇ";
            Fm.label2.Visible = true;
            Fm.textBox2.Visible = true;
            Fm.ShowDialog();
            VardiyaSırası();
            VardiyaListele();
        }
        /// <summary>
        /// Opens the same dialog in close mode, with only the button text changed, then refreshes
        /// the shift state and list once it returns.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            YeniVardiyaForm Fm = new YeniVardiyaForm();
            Fm.button1.Text = "VARDİYA KAPAT";
            Fm.ShowDialog();
            VardiyaSırası();
            VardiyaListele();
        }
        internal string versiyonBilgisi;

    }
}
