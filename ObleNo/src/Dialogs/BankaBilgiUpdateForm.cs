/*
 * Edits a bank's name, ÖKC bank id and pos flag through dataAccess.bankUpdate. _b always holds the
 * bank to show: the one given, or the row read back after saving.
 */
using dataAccessLayer;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObleNo
{
    /// <summary>
    /// Shows a fixed-size dialog filled from the given bank. On save it parses the ÖKC id, sends
    /// bankUpdate a new banka built from the fields plus the kept id and balance, and closes with
    /// OK. A non-numeric id or a thrown error only shows a message, keeping the dialog open and _b
    /// unchanged.
    /// </summary>
    public class BankaBilgiUpdateForm : Form
    {
        public banka _b;
        public TextBox txtBankaAdi = new TextBox();
        public TextBox txtOkcBankId = new TextBox();
        public CheckBox chcPos = new CheckBox();
        public Button btnKaydet = new Button();

        public BankaBilgiUpdateForm(banka b)
        {
            _b = b;
            Text = "BANKA BİLGİSİ";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(420, 240);
            Font = new Font("Tahoma", 11F);
            Controls.Add(new Label { Text = "BANKA ADI", Location = new Point(15, 18), AutoSize = true });
            txtBankaAdi.SetBounds(150, 15, 255, 26);
            txtBankaAdi.CharacterCasing = CharacterCasing.Upper;
            txtBankaAdi.Text = b.bankaAdi;
            Controls.Add(new Label { Text = "ÖKC BANKA ID", Location = new Point(15, 58), AutoSize = true });
            txtOkcBankId.SetBounds(150, 55, 120, 26);
            txtOkcBankId.Text = b.okcBankId.ToString();
            chcPos.Text = "POS";
            chcPos.SetBounds(150, 95, 120, 26);
            chcPos.Checked = b.pos;
            btnKaydet.Text = "KAYDET";
            btnKaydet.SetBounds(15, 160, 390, 60);
            btnKaydet.Click += btnKaydet_Click;
            Controls.AddRange(new Control[] { txtBankaAdi, txtOkcBankId, chcPos, btnKaydet });
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // TryParse rejects empty text and input such as "12a", so the update is never sent
            // with an id that is not a whole int.
            if (!int.TryParse(txtOkcBankId.Text, out int okcBankId))
            {
                MessageBox.Show("ÖKC BANKA ID SAYI OLMALIDIR");
                return;
            }
            try
            {
                // id and bakiye come from _b, not the fields; without bakiye the new object would
                // carry the type's default and the update would send that instead. _b is replaced
                // only if bankUpdate returns without throwing.
                _b = new dataAccess().bankUpdate(new banka { id = _b.id, bankaAdi = txtBankaAdi.Text, okcBankId = okcBankId, pos = chcPos.Checked, bakiye = _b.bakiye });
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
