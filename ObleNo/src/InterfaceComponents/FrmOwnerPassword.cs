/*
 * Owner sign-up: takes the password twice, puts it on LicenseUIViewModel's Customer (the other
 * fields come from the owner screen's bindings) and sends it with SetCustomerServer. OK only when
 * the server accepted it; otherwise the server's message is shown and the dialog stays open.
 */
using Business.Concrete.LicenseOperations.ViewModel;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObleNo.InterfaceComponents.OwnerAndLicenseUI
{
    public class FrmOwnerPassword : Form
    {
        // Shared, so that Mono's finalizer of an undisposed dialog (or of a message box it owned)
        // never lays it out with a font already freed.
        private static readonly Font yazi = new Font("Tahoma", 11F);
        private Label lblSifre = new Label();
        private Label lblSifreTekrar = new Label();
        private TextBox txtSifre = new TextBox();
        private TextBox txtSifreTekrar = new TextBox();
        private Button btnKaydol = new Button();

        public FrmOwnerPassword()
        {
            Text = "YENİ KULLANICI ŞİFRESİ";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(380, 210);
            Font = yazi;
            lblSifre.Text = "ŞİFRE";
            lblSifre.SetBounds(15, 15, 350, 22);
            txtSifre.SetBounds(15, 40, 350, 26);
            txtSifre.PasswordChar = '*';
            lblSifreTekrar.Text = "ŞİFRE (TEKRAR)";
            lblSifreTekrar.SetBounds(15, 75, 350, 22);
            txtSifreTekrar.SetBounds(15, 100, 350, 26);
            txtSifreTekrar.PasswordChar = '*';
            btnKaydol.Text = "KAYDOL";
            btnKaydol.SetBounds(15, 145, 350, 50);
            btnKaydol.Click += btnKaydol_Click;
            AcceptButton = btnKaydol;
            Controls.AddRange(new Control[] { lblSifre, txtSifre, lblSifreTekrar, txtSifreTekrar, btnKaydol });
        }

        private async void btnKaydol_Click(object sender, EventArgs e)
        {
            if (txtSifre.Text != txtSifreTekrar.Text)
            {
                MessageBox.Show("ŞİFRELER AYNI DEĞİL");
                return;
            }
            var vm = LicenseUIViewModel.Instance();
            vm.Customer.Password = txtSifre.Text;
            btnKaydol.Enabled = false;
            await vm.SetCustomerServer();
            btnKaydol.Enabled = true;
            // SetCustomerServer sets this text only when the server accepted the owner.
            if (vm.ButtonText == "LİSANS EKLE")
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
