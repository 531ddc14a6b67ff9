/*
 * Edits a user's name, password and role through dataAccess.kullaniciGuncelle. Returns OK, with
 * the saved user in _kullanici, only when the update touched the row.
 */
using dataAccessLayer;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObleNo
{
    /// <summary>
    /// Shows a fixed dialog filled with the given user's name and password, and a role list read
    /// from yetkiListesi. Saving sends kullaniciGuncelle a new kullanici with the original
    /// kullanici_id. A null result or an exception shows a message and keeps the dialog open. The
    /// kl field keeps the user given, while _kullanici is set only by a save.
    /// </summary>
    public class UserUpdateForm : Form
    {
        public kullanici _kullanici;
        kullanici kl;
        public TextBox txtKullaniciAdi = new TextBox();
        public TextBox txtSifre = new TextBox();
        public ComboBox cmbYetki = new ComboBox();
        public Button btnKaydet = new Button();

        public UserUpdateForm(kullanici kl)
        {
            this.kl = kl;
            Text = "KULLANICI";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(420, 240);
            Font = new Font("Tahoma", 11F);
            string[] basliklar = { "KULLANICI ADI", "ŞİFRE", "YETKİ" };
            Control[] alanlar = { txtKullaniciAdi, txtSifre, cmbYetki };
            for (int i = 0; i < alanlar.Length; i++)
            {
                Controls.Add(new Label { Text = basliklar[i], Location = new Point(15, 18 + i * 40), AutoSize = true });
                alanlar[i].SetBounds(150, 15 + i * 40, 255, 26);
                Controls.Add(alanlar[i]);
            }
            txtKullaniciAdi.Text = kl.kullaniciAdi;
            txtSifre.Text = kl.sifre;
            // The stored password is loaded but its characters are hidden, so saving without
            // touching the field sends the same value back.
            txtSifre.UseSystemPasswordChar = true;
            cmbYetki.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbYetki.DataSource = new dataAccess().yetkiListesi();
            cmbYetki.DisplayMember = "yetkiAdi";
            cmbYetki.ValueMember = "id";
            btnKaydet.Text = "KAYDET";
            btnKaydet.SetBounds(15, 160, 390, 60);
            btnKaydet.Click += btnKaydet_Click;
            Controls.Add(btnKaydet);
            // The role is selected by value in Load, once the form is shown and the combo box's
            // data binding is in place, rather than in the constructor.
            Load += (s, e) => cmbYetki.SelectedValue = kl.yetki_id;
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // An empty name or no selected role returns without a message. Through ValueMember,
            // SelectedValue holds the role's id, which is sent as a string.
            if (txtKullaniciAdi.Text == "" || cmbYetki.SelectedValue == null)
                return;
            try
            {
                _kullanici = new dataAccess().kullaniciGuncelle(new kullanici { kullanici_id = kl.kullanici_id, kullaniciAdi = txtKullaniciAdi.Text, sifre = txtSifre.Text, yetki_id = cmbYetki.SelectedValue.ToString() });
                if (_kullanici == null)
                {
                    MessageBox.Show("KULLANICI GÜNCELLENEMEDİ...");
                    return;
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message);
            }
        }
    }
}
