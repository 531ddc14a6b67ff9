/*
 * Event handlers for the settings form: they add and delete customer records with parameterized
 * SQL on the shared sınıfım.Baglan connection, manage users, permissions, banks and computer names
 * through da, and open child dialogs for owner, licence, print-design and fiscal panels. Most
 * setting controls only change fields of the shared ayr object in memory.
 * ayarlariNesnesiniGuncelle copies every setting control into ayr and hands it to
 * da.ayarlariKaydet, and button25 runs it before closing. openFileDialog1 is shared by several
 * pickers, so a Title or Filter set by one handler stays in place for the next. After a modal
 * child dialog closes, the grid, list or combo it affects is reloaded.
 */
using Business.Concrete.LicenseOperations.Helpers;
using Business.Concrete.LicenseOperations.ViewModel;
using Entity.Concrete.Dtos;
using PartnerTools.Concrete;
using PartnerTools.Entity.DbTable;
using ObleNo.InterfaceComponents;
using ObleNo.InterfaceComponents.OwnerAndLicenseUI;
using ObleNo.OkcUI;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ObleNo
{
    public partial class AyarlarForm : Form
    {
        /// <summary>
        /// Adds a customer (cari) only if the phone number is filled and not already present, then
        /// clears the inputs and refreshes the grid.
        /// </summary>
        private void button12_Click_1(object sender, EventArgs e)
        {
            try
            {
                if (textBox7.Text != "")
                {
                    // Checks for a duplicate phone number before inserting. A unique constraint on
                    // cari is also handled in the catch block below.
                    SqlCommand sorgu1 = new SqlCommand("SELECT telefon FROM cari WHERE telefon = @telefon", sınıfım.Baglan);
                    sorgu1.Parameters.AddWithValue("@telefon", textBox7.Text);
                    sınıfım.baglanti();
                    // ExecuteScalar returns null when no row matches, and Convert.ToString turns
                    // null into an empty string, so an empty result means the number is free.
                    if (Convert.ToString(sorgu1.ExecuteScalar()) == "")
                    {
                        sınıfım.baglanti();
                        // The insert runs inside an explicit transaction. It is committed right
                        // after ExecuteNonQuery, so a failed insert jumps to the catch without
                        // committing.
                        SqlTransaction islem = sınıfım.Baglan.BeginTransaction();
                        // New customers always start with a balance of '0'.
                        SqlCommand sorgu = new SqlCommand("INSERT INTO cari (cariAdi, telefon, adres, grup, bakiye)" +
                        "VALUES(@cariAdi, @telefon, @adres, @grup, '0')", sınıfım.Baglan);
                        sorgu.Parameters.AddWithValue("@cariAdi", textBox6.Text);
                        sorgu.Parameters.AddWithValue("@telefon", textBox7.Text);
                        sorgu.Parameters.AddWithValue("@adres", textBox8.Text);
                        sorgu.Parameters.AddWithValue("@grup", comboBox1.Text);
                        sorgu.Transaction = islem;
                        sorgu.ExecuteNonQuery();
                        islem.Commit();
                        MessageBox.Show("KAYIT BAŞARILI...");
                        textBox6.Text = "";
                        textBox7.Text = "";
                        textBox8.Text = "";
                        cariListele();
                    }
                    else
                    {
                        MessageBox.Show("TELEFON NUMARASI DAHA ÖNCE KAYDEDİLMİŞ...");
                    }
                }
                else
                {
                    MessageBox.Show("TELEFON NUMARASI BOŞ BIRAKILAMAZ...");
                }
            }
            catch (Exception er)
            {
                // Only an exception whose message equals this exact SQL Server text gets the
                // friendly duplicate-phone notice. Any other failure, including a differently
                // worded duplicate error, shows its raw message.
                if (er.Message == "Violation of UNIQUE KEY constraint 'UQ__cari__237247E21920BF5C'. Cannot insert duplicate key in object 'dbo.cari'.\r\nThe statement has been terminated.")
                {
                    MessageBox.Show("TELEFON NUMARASI KULLANILIYOR...");
                }
                else
                {
                    MessageBox.Show(er.Message);
                }
            }
        }

        private void textBox6_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.I)
            {
                // The Text is replaced and upper-cased in place, which moves the caret. The next
                // lines put it back at the end so typing continues normally.
                textBox6.Text = textBox6.Text.Replace("ı", "I");
                textBox6.Text = textBox6.Text.ToUpper();
                textBox6.SelectionStart = textBox6.Text.Length;
            }
            else if (e.KeyValue == 222)
            {
                textBox6.Text = textBox6.Text.Replace("I", "İ");
                textBox6.Text = textBox6.Text.ToUpper();
                textBox6.SelectionStart = textBox6.Text.Length;
            }
        }

        /// <summary>
        /// Setting CharacterCasing on every change means letters typed after the first change are
        /// upper-cased by the control itself.
        /// </summary>
        private void textBox6_TextChanged(object sender, EventArgs e)
        {
            textBox6.CharacterCasing = CharacterCasing.Upper;

        }

        /// <summary>
        /// Drops any keystroke that is neither a digit nor a control character. Backspace and Ctrl
        /// key combinations still pass.
        /// </summary>
        private void textBox7_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsDigit(e.KeyChar)) && !(char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// Deletes the customer in the current grid row, but only when it is not the record with id
        /// "1" and its computed balance is exactly zero.
        /// </summary>
        private void button17_Click_1(object sender, EventArgs e)
        {
            try
            {

                // Cells[0] holds the customer id. If no cell is current, the
                // NullReferenceException is caught below and its message is shown.
                if (dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[0].Value.ToString() != "1")
                {

                    Double bilgi = Convert.ToDouble(sınıfım.BakiyeHesapla(dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[0].Value.ToString()));
                    if (bilgi == 0)
                    {
                        SqlCommand sorgu = new SqlCommand("DELETE FROM cari WHERE id = @id", sınıfım.Baglan);
                        sorgu.Parameters.AddWithValue("@id", dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[0].Value.ToString());
                        sınıfım.baglanti();
                        sorgu.ExecuteNonQuery();
                        cariListele();
                    }
                    else
                    {
                        // The "N" format adds group separators and two decimals. Under an en-US
                        // culture, a balance of 1234.5 shows as "1,234.50".
                        MessageBox.Show("BU KAYIT SİLİNEMEZ! ! !" + '\n' + "BAKİYE BİLGİSİ SIFIR OLMALIDIR" + '\n' + "BAKİYE DURUMU = " + bilgi.ToString("N"));
                    }
                }
                else
                {
                    MessageBox.Show("BU CARİ SİLİNEMEZ...");
                }

            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Stores the chosen scale program path in textBox13 only. It is saved when
        /// ayarlariNesnesiniGuncelle runs.
        /// </summary>
        private void button18_Click_1(object sender, EventArgs e)
        {
            openFileDialog1.Title = "Program seçiniz";
            openFileDialog1.Filter = "Uygulamalar (*.exe;*.lnk)|*.exe;*.lnk|Tüm Dosyalar (*.*)|*.*";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox13.Text = openFileDialog1.FileName;
            }

        }
        /// <summary>
        /// Copies every setting control into ayr and then saves it. Every field is overwritten, so
        /// earlier in-memory changes from other handlers are replaced by what the controls show
        /// now.
        /// </summary>
        private void ayarlariNesnesiniGuncelle()
        {
            ayr.bilgisayarAdi = txtBilgisayarAdi.Text;
            ayr.firmaAdi = textBox10.Text;
            ayr.adres = textBox11.Text;
            ayr.teraziProgramYolu = textBox13.Text;
            ayr.teraziBayrakKodu = textBox15.Text;
            ayr.tezgahTerazisi = checkBox13.Checked.ToString();
            ayr.comPort = comboBox4.Text;
            ayr.teraziMarkasi = comboBox8.Text;
            ayr.teraziGonderimHizi = cmbTeraziBaud.Text;
            ayr.yaziciAdi = comboBox2.Text;
            ayr.yaziciDizayn = comboBox5.Text;
            ayr.barkodYaziciAdi = comboBox3.Text;
            ayr.satisOtoYazdir = checkBox12.Checked.ToString();
            ayr.cekmece = chcCekmece.Checked.ToString();
            // The drawer connection type is stored as "USB" when that radio button is checked, and
            // as "SERİ" otherwise.
            ayr.baglantiTuru = rdUsbBaglanti.Checked ? "USB" : "SERİ";
            ayr.cekmeceBaglantiNoktasi = cmbBaglantiNoktasi.Text;
            ayr.cekmeceKomutu = txtCekmeceKomutu.Text;
            ayr.yedekPath = textBox12.Text;
            ayr.excellYolu = textBox14.Text;
            ayr.msAktif = checkBox14.Checked.ToString();
            ayr.msComPort = comboBox7.Text;
            ayr.msMesaj = textBox16.Text;
            ayr.msTuru = comboBox6.Text;
            ayr.firmaResmi = textBox17.Text;
            // SelectedValue is read directly, so a combo without a selected value throws here.
            // This overwrites whatever cmbSatisEkraniDizayn_SelectedIndexChanged put in
            // satisEkraniYerlesim.
            ayr.satisEkraniYerlesim = cmbSatisEkraniDizayn.SelectedValue.ToString();
            // A numeric box left empty or holding no number keeps its stored value, here and in
            // the other parses below, so the other settings are still saved.
            ayr.kisayolButtonSayisi = int.TryParse(txtKisayolButon.Text, out int kisayolButonSayisi) ? kisayolButonSayisi : ayr.kisayolButtonSayisi;
            ayr.callerId = chcCallerId.Checked;
            ayr.okcKullanimi = chcOkcAP.Checked;
            ayr.kisaYolButtonSize = int.TryParse(txtButtonFontSize.Text, out int butonYaziBoyutu) ? butonYaziBoyutu : ayr.kisaYolButtonSize;
            ayr.AndroidCid = chcAndroidCid.Checked;
            ayr.PortNumber = int.TryParse(txtPort.Text, out int port) ? port : ayr.PortNumber;
            ayr.OdemeButonuAdi = txtPayButtonName.Text;
            ayr.OkcAppIp = txtOkcAppIp.Text;
            ayr.OkcAppPort = int.TryParse(txtOkcAppPort.Text, out int okcAppPort) ? okcAppPort : ayr.OkcAppPort;
            ayr.MutfakYazicisi = cmbKitchenPrinter.Text;
            ayr.MutfakYazicisiAktif = chcMutfakYaziciAktif.Checked;
            da.ayarlariKaydet(ayr);
        }


        /// <summary>
        /// Saves only the scale, printer and drawer fields of ayr, leaving the other ayr fields as
        /// they are in memory.
        /// </summary>
        private void button19_Click_1(object sender, EventArgs e)
        {
            ayr.teraziProgramYolu = textBox13.Text;
            ayr.teraziBayrakKodu = textBox15.Text;
            ayr.tezgahTerazisi = checkBox13.Checked.ToString();
            ayr.comPort = comboBox4.Text;
            ayr.teraziMarkasi = comboBox8.Text;
            ayr.teraziGonderimHizi = cmbTeraziBaud.Text;
            ayr.yaziciAdi = comboBox2.Text;
            ayr.yaziciDizayn = comboBox5.Text;
            ayr.barkodYaziciAdi = comboBox3.Text;
            ayr.satisOtoYazdir = checkBox12.Checked.ToString();
            ayr.cekmece = chcCekmece.Checked.ToString();
            ayr.baglantiTuru = rdUsbBaglanti.Checked ? "USB" : "SERİ";
            ayr.cekmeceBaglantiNoktasi = cmbBaglantiNoktasi.Text;
            ayr.cekmeceKomutu = txtCekmeceKomutu.Text;
            da.ayarlariKaydet(ayr);
        }

        /// <summary>
        /// After a backup folder is chosen, drops the existing SQL Server backup device named
        /// sqlBackUP. The 'delfile' option also deletes its physical file.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox12.Text = folderBrowserDialog1.SelectedPath;

                SqlCommand komut = new SqlCommand("EXEC sp_dropdevice 'sqlBackUP', 'delfile'", sınıfım.Baglan);
                sınıfım.baglanti();

                try
                {
                    komut.ExecuteNonQuery();
                }
                catch (Exception er)
                {
                    // A missing device is expected, for example on the first setup, so that one
                    // exact message is silenced. Every other error is shown.
                    if (er.Message != "The device 'sqlBackUP' does not exist. Use sys.backup_devices to show available devices.")
                    {
                        MessageBox.Show(er.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Only updates ayr.yedekPath in memory. Nothing is saved here.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            ayr.yedekPath = textBox12.Text;
        }

        /// <summary>
        /// The filter offers .xls and .txt, and FilterIndex 1 preselects the .xls entry. The chosen
        /// path goes to textBox14, which becomes ayr.excellYolu on save.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = "Lütfen Dozya Seçiniz";
            openFileDialog1.Filter = "(*.xls)|*.xls| (*.txt)|*.txt";
            openFileDialog1.FilterIndex = 1;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    textBox14.Text = openFileDialog1.FileName;
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message);
                }
            }
        }

        /// <summary>
        /// The checkbox caption mirrors its state: AÇIK when checked, KAPALI otherwise.
        /// </summary>
        private void checkBox13_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBox13.Checked == true)
            {
                checkBox13.Text = "AÇIK";
            }
            else
            {
                checkBox13.Text = "KAPALI";
            }
        }

        /// <summary>
        /// Reuses openFileDialog1 without setting Title or Filter, so it opens with whatever the
        /// last picker set.
        /// </summary>
        private void button24_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox17.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Saves all settings and then closes. If the save throws, the form stays open.
        /// </summary>
        private void button25_Click(object sender, EventArgs e)
        {
            ayarlariNesnesiniGuncelle();
            this.Close();
        }

        /// <summary>
        /// Opens the sign-up or licence dialog depending on the button caption. The two checks are
        /// independent, and any other caption does nothing.
        /// </summary>
        private void btnOwnerSingUp_Click(object sender, EventArgs e)
        {
            if (btnOwnerSingUp.Text == "KAYDOL")
            {
                FrmOwnerPassword frmOwnerPassword = new FrmOwnerPassword();
                frmOwnerPassword.ShowDialog();
            }
            if (btnOwnerSingUp.Text == "LİSANS EKLE")
            {
                FrmLicenseAdd frmLicenseAdd = new FrmLicenseAdd();
                frmLicenseAdd.ShowDialog();
            }
        }

        /// <summary>
        /// Maps the layout text to "0" or "1" in ayr. Any other text leaves the previous value in
        /// place.
        /// </summary>
        private void cmbSatisEkraniDizayn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSatisEkraniDizayn.Text == "ÜRÜN KISA YOLU GENİŞ")
            {
                ayr.satisEkraniYerlesim = "0";
            }
            else if (cmbSatisEkraniDizayn.Text == "SATIŞ LİSTESİ GENİŞ")
            {
                ayr.satisEkraniYerlesim = "1";
            }
        }

        /// <summary>
        /// Builds a CariDto from the selected row. The cells are read in the order id, name, phone,
        /// address, group, and a null cell value throws.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                CariDto cr = new CariDto();
                cr.id = Convert.ToInt32(dataGridView1.SelectedRows[0].Cells[0].Value);
                cr.Name = dataGridView1.SelectedRows[0].Cells[1].Value.ToString();
                cr.Phone = dataGridView1.SelectedRows[0].Cells[2].Value.ToString();
                cr.Address = dataGridView1.SelectedRows[0].Cells[3].Value.ToString();
                cr.Group = dataGridView1.SelectedRows[0].Cells[4].Value.ToString();
                cariKayıtForm frm = new cariKayıtForm();
                frm.cr = cr;
                // cr must be set before cariGuncelleme is called, because that call runs before
                // the dialog is shown.
                frm.cariGuncelleme();
                frm.ShowDialog();
                cariListele();
            }
        }

        /// <summary>
        /// Reloads the customer group combo after the group dialog closes, so new groups become
        /// selectable.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            cariGrupEkle frm = new cariGrupEkle();
            frm.ShowDialog();
            CariGrupCombobox();
        }

        /// <summary>
        /// Adds a user only when a user name is given. The password may be empty, and the
        /// permission id comes from the combo's ValueMember.
        /// </summary>
        private void button8_Click_1(object sender, EventArgs e)
        {
            if (txtKullaniciAdi.Text != "")
            {
                dataAccessLayer.kullanici kl = new dataAccessLayer.kullanici();
                kl.kullaniciAdi = txtKullaniciAdi.Text;
                kl.sifre = txtKullaniciSifre.Text;
                kl.yetki_id = cmbYetkiler.SelectedValue.ToString();

                // The list is refreshed and the inputs reset only when kullaniciKaydet returns a
                // positive count.
                if (da.kullaniciKaydet(kl) > 0)
                {
                    KullanıcıListele();
                    txtKullaniciAdi.Clear();
                    txtKullaniciSifre.Clear();
                    cmbYetkiler.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Deletes the selected user. When kullaniciSilmeDenetimi returns more than 1, the delete
        /// runs directly.
        /// </summary>
        private void button7_Click_1(object sender, EventArgs e)
        {
            if (listView4.SelectedItems.Count > 0)
            {
                if (da.kullaniciSilmeDenetimi() > 1)
                {
                    if (da.kullaniciSil(listView4.SelectedItems[0].Text) > 0)
                    {
                        KullanıcıListele();
                    }
                }
                else
                {
                    // Otherwise the delete runs only if kullaniciSilmeDenetimi2 for this user does
                    // not return 1. A result of 1 shows the notice that another user with the
                    // administrator permission is needed first.
                    if (da.kullaniciSilmeDenetimi2(listView4.SelectedItems[0].Text) != 1)
                    {
                        if (da.kullaniciSil(listView4.SelectedItems[0].Text) > 0)
                        {
                            KullanıcıListele();
                        }
                    }
                    else
                    {
                        MessageBox.Show("SİSTEMDE BAŞKA BİR YÖNETİCİ YETKİSİ TANIMLANMIŞ KULLANICI OLMADAN BU KAYIT SİLİNEMEZ");
                    }
                }
            }
        }

        /// <summary>
        /// Binds the permission list. ValueMember "id" is what button8_Click_1 reads through
        /// SelectedValue.
        /// </summary>
        private void kullaniciYetkileriGetir()
        {
            cmbYetkiler.DataSource = da.yetkiListesi();
            cmbYetkiler.DisplayMember = "yetkiAdi";
            cmbYetkiler.ValueMember = "id";
        }

        /// <summary>
        /// Reloads the permission combo after the permissions dialog closes.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            yetkiIslemleri f = new yetkiIslemleri();
            f.ShowDialog();
            kullaniciYetkileriGetir();
        }

        private void label19_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the computer name. The exact duplicate-key message, which embeds the entered
        /// name, gets its own notice; any other answer that is not "ok" is shown as it is.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            string cevap = da.bilgisayarAdiKaydet(txtBilgisayarAdi.Text);

            if (cevap != "ok")
            {
                if (cevap == "Violation of UNIQUE KEY constraint 'UQ__bilgisay__312E55FE59063A47'. Cannot insert duplicate key in object 'dbo.bilgisayar'. The duplicate key value is (" + txtBilgisayarAdi.Text + ").\r\nThe statement has been terminated.")
                {
                    MessageBox.Show("BU BİLGİSAYAR ADI ZATEN KAYITLI...");
                }
                else
                {
                    MessageBox.Show(cevap);
                }
            }
        }
        private void textBox4_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the fiscal device state by colour and caption. When enabled, it makes sure an
        /// OkcResult folder exists under the current working directory.
        /// </summary>
        private void chcOkcAP_CheckedChanged(object sender, EventArgs e)
        {
            if (chcOkcAP.Checked)
            {
                chcOkcAP.BackColor = Color.Black;
                chcOkcAP.Text = "AKTİF";

                if (!Directory.Exists("OkcResult"))
                    Directory.CreateDirectory("OkcResult");
            }
            else
            {
                chcOkcAP.BackColor = Color.Red;
                chcOkcAP.Text = "PASİF";
            }
        }

        /// <summary>
        /// Sends the selected bank row to the edit dialog and writes the returned values back into
        /// the list. The list columns are 0 id, 1 name, 3 okcBankId and 4 pos.
        /// </summary>
        private void btnBankUpdate_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                dataAccessLayer.banka linqBanka = new dataAccessLayer.banka();
                linqBanka.id = int.Parse(listView1.SelectedItems[0].Text);
                linqBanka.bankaAdi = listView1.SelectedItems[0].SubItems[1].Text;
                // bool.Parse accepts the "True" or "False" that pos.ToString writes below, so the
                // column round-trips.
                linqBanka.pos = bool.Parse(listView1.SelectedItems[0].SubItems[4].Text);
                linqBanka.okcBankId = int.Parse(listView1.SelectedItems[0].SubItems[3].Text);

                BankaBilgiUpdateForm frm = new BankaBilgiUpdateForm(linqBanka);
                frm.ShowDialog();

                // frm._b is read whatever the dialog result is, so the row shows the dialog's bank
                // object even after a cancel.
                linqBanka = frm._b;
                listView1.SelectedItems[0].SubItems[1].Text = linqBanka.bankaAdi;
                listView1.SelectedItems[0].SubItems[3].Text = linqBanka.okcBankId.ToString();
                listView1.SelectedItems[0].SubItems[4].Text = linqBanka.pos.ToString();

            }
        }

        /// <summary>
        /// Requires a selected item. The columns are 0 id, 1 name, 2 permission name, 3 password
        /// and 4 permission id.
        /// </summary>
        private void listView4_DoubleClick(object sender, EventArgs e)
        {
            dataAccessLayer.kullanici kl = new dataAccessLayer.kullanici();
            kl.kullanici_id = listView4.SelectedItems[0].SubItems[0].Text;
            kl.kullaniciAdi = listView4.SelectedItems[0].SubItems[1].Text;
            kl.sifre = listView4.SelectedItems[0].SubItems[3].Text;
            kl.yetki_id = listView4.SelectedItems[0].SubItems[4].Text;
            UserUpdateForm frm = new UserUpdateForm(kl);

            // The row is updated only on OK. Column 2 is looked up again through YetkiAdiGetir,
            // because the dialog returns only the permission id.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                kl = frm._kullanici;
                listView4.SelectedItems[0].SubItems[1].Text = kl.kullaniciAdi;
                listView4.SelectedItems[0].SubItems[2].Text = da.YetkiAdiGetir(kl.yetki_id);
                listView4.SelectedItems[0].SubItems[3].Text = kl.sifre;
                listView4.SelectedItems[0].SubItems[4].Text = kl.yetki_id;
            }
        }

        /// <summary>
        /// The port box is shown only while Android caller ID is on. It is still read on save
        /// when hidden; left empty, it keeps the stored port.
        /// </summary>
        private void chcAndroidCid_CheckedChanged(object sender, EventArgs e)
        {
            if (chcAndroidCid.Checked == true)
            {
                lblPortNumber.Visible = true;
                txtPort.Visible = true;
            }
            else
            {
                lblPortNumber.Visible = false;
                txtPort.Visible = false;
            }
        }

        /// <summary>
        /// Allows only digits and backspace (char 8). Unlike textBox7, other control keys such as
        /// Ctrl+V are blocked too.
        /// </summary>
        private void txtPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }

        }

        private void button13_Click(object sender, EventArgs e)
        {
            PrintDesignDetails pd = new PrintDesignDetails();
            pd.ShowDialog();
        }

        /// <summary>
        /// Changes ayr in memory only. Nothing is saved here.
        /// </summary>
        private void chcPrintOption_CheckedChanged(object sender, EventArgs e)
        {
            ayr.YazdirmaSecenegi = chcPrintOption.Checked;
        }

        /// <summary>
        /// Validates txtPhoneNumber when it loses focus. On failure it shows the validator's
        /// message and returns focus to the phone box.
        /// </summary>
        private void txtPhoneNumber_Leave(object sender, EventArgs e)
        {
            PhoneNumberValidator validator = new PhoneNumberValidator();

            if (!validator.Validate(txtPhoneNumber.Text))
            {
                MessageBox.Show(validator.ErrorMessage);
                txtPhoneNumber.Focus();

            }
        }

        /// <summary>
        /// Forces the city text to upper case as it is typed. Setting Text moves the caret, so it
        /// is put back where the user is typing.
        /// </summary>
        private void cmbCities_TextChanged(object sender, EventArgs e)
        {
            int konum = cmbCities.SelectionStart;
            cmbCities.Text = cmbCities.Text.ToUpper();
            cmbCities.SelectionStart = konum;
        }

        /// <summary>
        /// Loads districts for the selected city asynchronously. If the selection changes again
        /// before a call returns, the call that finishes last decides the district list.
        /// </summary>
        private async void cmbCities_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The cast throws if the item is not a City. A null selection skips the load.
                var selectedItem = (City)cmbCities.SelectedItem;

                if (selectedItem != null)
                {
                    DistrictManager districtManager = new DistrictManager();



                    // Passes the city id (the manager takes the partner API credentials from the
                    // settings), then binds the returned list as the district source.
                    List<District> districtList = await districtManager.GetDistrictByCityId(
                        null,
                        null,
                        selectedItem.Id);

                    cmbDistrict.DataSource = districtList;
                }
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message);
            }
        }

        /// <summary>
        /// A positive customer id means an owner is logged in. Logging out needs the password
        /// dialog's OK, and then it resets the bindings and clears the owner fields. Otherwise the
        /// owner login dialog opens.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (LicenseUIViewModel.Instance().Customer.Id > 0)
            {
                FrmCustomerLogOutPassword frm = new FrmCustomerLogOutPassword();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    OwnerDataBindingRelationShip();
                    txtFirmaAdi.Text = string.Empty;
                    txtEmail.Text = string.Empty;
                    txtPhoneNumber.Text = string.Empty;
                    txtAddressDetail.Text = string.Empty;
                    if (cmbSeller.Items.Count > 0) cmbSeller.SelectedIndex = 0;
                    if (cmbCities.Items.Count > 0) cmbCities.SelectedIndex = 0;
                    if (cmbDistrict.Items.Count > 0) cmbDistrict.SelectedIndex = 0;
                }
            }
            else
            {
                FrmOwnerLogin ownerLogin = new FrmOwnerLogin();
                ownerLogin.ShowDialog();
            }
        }

        /// <summary>
        /// Hosts the fiscal device manager panel in a modal container.
        /// </summary>
        private void btnTsm_Click(object sender, EventArgs e)
        {

            MainContainerForm p = new MainContainerForm(new UIOkcManagerPanel());
            p.ShowDialog();

        }

        /// <summary>
        /// Changes ayr in memory only. Nothing is saved here.
        /// </summary>
        private void chcTezgahTeraziEkrani_CheckedChanged(object sender, EventArgs e)
        {
            ayr.TezgahTeraziEkrani = chcTezgahTeraziEkrani.Checked;
        }

        /// <summary>
        /// Hosts the tax sections panel in a modal container.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            MainContainerForm frm = new MainContainerForm(new InterfaceComponents.OkcUI.UITaxSectionsPanel());
            frm.ShowDialog();
        }

        /// <summary>
        /// Disposes the designer components only when called with disposing true, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }


}
