/*
 * Owner logout. Owner.json keeps no password, so the one typed is checked by the partner server
 * (a login with the owner's e-mail); then SingUpOrLogin deletes Owner.json and resets the licence
 * view model. OK once the owner file is gone; otherwise the message is shown.
 */
using Business.Concrete.LicenseOperations.ViewModel;
using PartnerTools.Concrete;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObleNo.InterfaceComponents.OwnerAndLicenseUI
{
    public class FrmCustomerLogOutPassword : Form
    {
        // Shared, so that Mono's finalizer of an undisposed dialog (or of a message box it owned)
        // never lays it out with a font already freed.
        private static readonly Font yazi = new Font("Tahoma", 11F);
        private Label lblSifre = new Label();
        private TextBox txtSifre = new TextBox();
        private Button btnCikis = new Button();

        public FrmCustomerLogOutPassword()
        {
            Text = "KULLANICI ÇIKIŞI";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(380, 150);
            Font = yazi;
            lblSifre.Text = "ŞİFRE";
            lblSifre.SetBounds(15, 15, 350, 22);
            txtSifre.SetBounds(15, 40, 350, 26);
            txtSifre.PasswordChar = '*';
            btnCikis.Text = "ÇIKIŞ YAP";
            btnCikis.SetBounds(15, 85, 350, 50);
            btnCikis.Click += btnCikis_Click;
            AcceptButton = btnCikis;
            Controls.AddRange(new Control[] { lblSifre, txtSifre, btnCikis });
        }

        private async void btnCikis_Click(object sender, EventArgs e)
        {
            var vm = LicenseUIViewModel.Instance();
            btnCikis.Enabled = false;
            var sonuc = await new CustomerManager().LoginCustomer(vm.Customer.Email, txtSifre.Text);
            btnCikis.Enabled = true;
            if (!sonuc.Success)
            {
                MessageBox.Show(sonuc.Message);
                return;
            }
            vm.SingUpOrLogin();
            if (vm.GetCustomerToFile() == null)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show("KULLANICI DOSYASI SİLİNEMEDİ");
            }
        }
    }
}
