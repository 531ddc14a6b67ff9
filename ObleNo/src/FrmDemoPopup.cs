/*
 * Demo warning shown before sales (staff login and main menu) when LicenseWarning.WarningPopUp
 * says the demo limits are reached; it only informs and closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ObleNo.InterfaceComponents.CustomerAndLicenseUI
{
    public class FrmDemoPopup : Form
    {
        public FrmDemoPopup()
        {
            Text = "DEMO SÜRÜM";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(460, 180);
            var lblMesaj = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Tahoma", 12F, FontStyle.Bold),
                Text = "PROGRAM DEMO SÜRÜMDE ÇALIŞIYOR.\nLÜTFEN LİSANS EKLEYİNİZ."
            };
            var btnTamam = new Button { Text = "TAMAM", Dock = DockStyle.Bottom, Height = 45, DialogResult = DialogResult.OK };
            Controls.Add(lblMesaj);
            Controls.Add(btnTamam);
            AcceptButton = btnTamam;
        }
    }
}
