/*
 * Licence entry: shows this machine's id as a QR code, sends the typed key to the partner server
 * through LicenseUIViewModel.LicenseCheckServer and shows the answer. Only a key the server
 * accepts is stored (by the view model); a refusal leaves everything as it was.
 */
using Business.Concrete.LicenseOperations.ViewModel;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObleNo.InterfaceComponents.OwnerAndLicenseUI
{
    public class FrmLicenseAdd : Form
    {
        // Shared, so that Mono's finalizer of an undisposed dialog (or of a message box it owned)
        // never lays it out with a font already freed.
        private static readonly Font yazi = new Font("Tahoma", 11F);
        private PictureBox picMakineQr = new PictureBox();
        private Label lblAnahtar = new Label();
        private TextBox txtAnahtar = new TextBox();
        private Button btnLisansEkle = new Button();
        private Label lblSonuc = new Label();

        public FrmLicenseAdd()
        {
            Text = "LİSANS EKLE";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 560);
            Font = yazi;
            picMakineQr.SetBounds(60, 10, 300, 300);
            picMakineQr.SizeMode = PictureBoxSizeMode.Zoom;
            picMakineQr.Image = LicenseUIViewModel.Instance().MachineIdQrCode;
            lblAnahtar.Text = "LİSANS ANAHTARI";
            lblAnahtar.SetBounds(15, 320, 390, 22);
            txtAnahtar.SetBounds(15, 345, 390, 26);
            btnLisansEkle.Text = "LİSANS EKLE";
            btnLisansEkle.SetBounds(15, 385, 390, 50);
            btnLisansEkle.Click += btnLisansEkle_Click;
            lblSonuc.SetBounds(15, 445, 390, 100);
            lblSonuc.TextAlign = ContentAlignment.TopCenter;
            lblSonuc.ForeColor = Color.Tomato;
            AcceptButton = btnLisansEkle;
            Controls.AddRange(new Control[] { picMakineQr, lblAnahtar, txtAnahtar, btnLisansEkle, lblSonuc });
        }

        private async void btnLisansEkle_Click(object sender, EventArgs e)
        {
            btnLisansEkle.Enabled = false;
            lblSonuc.Text = string.Empty;
            var sonuc = await LicenseUIViewModel.Instance().LicenseCheckServer(txtAnahtar.Text.Trim());
            btnLisansEkle.Enabled = true;
            if (sonuc.IsValid == true)
            {
                MessageBox.Show("LİSANS AKTİF");
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            lblSonuc.Text = sonuc.Message;
        }
    }
}
