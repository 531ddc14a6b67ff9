/*
 * Owner login with e-mail and password through LicenseUIViewModel.LoginCustomer, which stores the
 * owner it gets back. OK on success; otherwise the server's message is shown.
 */
using Business.Concrete.LicenseOperations.ViewModel;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObleNo.InterfaceComponents.OwnerAndLicenseUI
{
    public class FrmOwnerLogin : Form
    {
        // Shared, so that Mono's finalizer of an undisposed dialog (or of a message box it owned)
        // never lays it out with a font already freed.
        private static readonly Font yazi = new Font("Tahoma", 11F);
        private Label lblEmail = new Label();
        private Label lblSifre = new Label();
        private TextBox txtEmail = new TextBox();
        private TextBox txtSifre = new TextBox();
        private Button btnGiris = new Button();

        public FrmOwnerLogin()
        {
            Text = "KULLANICI GİRİŞİ";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(380, 210);
            Font = yazi;
            lblEmail.Text = "E-POSTA";
            lblEmail.SetBounds(15, 15, 350, 22);
            txtEmail.SetBounds(15, 40, 350, 26);
            txtEmail.Text = LicenseUIViewModel.Instance().Customer?.Email;
            lblSifre.Text = "ŞİFRE";
            lblSifre.SetBounds(15, 75, 350, 22);
            txtSifre.SetBounds(15, 100, 350, 26);
            txtSifre.PasswordChar = '*';
            btnGiris.Text = "GİRİŞ YAP";
            btnGiris.SetBounds(15, 145, 350, 50);
            btnGiris.Click += btnGiris_Click;
            AcceptButton = btnGiris;
            Controls.AddRange(new Control[] { lblEmail, txtEmail, lblSifre, txtSifre, btnGiris });
        }

        private async void btnGiris_Click(object sender, EventArgs e)
        {
            var vm = LicenseUIViewModel.Instance();
            btnGiris.Enabled = false;
            bool girildi = await vm.LoginCustomer(txtEmail.Text.Trim(), txtSifre.Text);
            btnGiris.Enabled = true;
            if (girildi)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show(vm.ResultMessage);
            }
        }
    }
}
