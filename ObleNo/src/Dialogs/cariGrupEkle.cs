/*
 * Customer groups: the list comes from cmbCariGruplari; a name can be added, the selected group
 * renamed or deleted through the cariGrupAdi* calls of dataAccess.
 */
using dataAccessLayer;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ObleNo
{
    /// <summary>
    /// Keeps a list bound to the rows of cmbCariGruplari, with a text box that follows the selected
    /// row. Each button runs one data call through Calistir. The list is rebound and the selection
    /// and text cleared only when that call returns more than zero. A result of zero does nothing,
    /// and an exception shows its message.
    /// </summary>
    public class cariGrupEkle : Form
    {
        public ListBox lstGruplar = new ListBox();
        public TextBox txtGrupAdi = new TextBox();
        public Button btnEkle = new Button();
        public Button btnGuncelle = new Button();
        public Button btnSil = new Button();

        public cariGrupEkle()
        {
            Text = "CARİ GRUPLARI";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(420, 420);
            Font = new Font("Tahoma", 11F);
            lstGruplar.SetBounds(15, 15, 390, 260);
            txtGrupAdi.SetBounds(15, 285, 390, 26);
            txtGrupAdi.CharacterCasing = CharacterCasing.Upper;
            btnEkle.Text = "EKLE";
            btnEkle.SetBounds(15, 325, 125, 50);
            btnGuncelle.Text = "GÜNCELLE";
            btnGuncelle.SetBounds(147, 325, 125, 50);
            btnSil.Text = "SİL";
            btnSil.SetBounds(280, 325, 125, 50);
            btnEkle.Click += (s, e) => Calistir(() => new dataAccess().cariGrupAdiKaydet(txtGrupAdi.Text));
            // Rename and delete need a selected row, and rename also needs a non-empty name, while
            // add passes the text as typed.
            btnGuncelle.Click += (s, e) => { if (SeciliId() != null && txtGrupAdi.Text != "") Calistir(() => new dataAccess().cariGrupAdiGuncelle(SeciliId(), txtGrupAdi.Text)); };
            btnSil.Click += (s, e) => { if (SeciliId() != null) Calistir(() => new dataAccess().cariGrupAdiSil(SeciliId())); };
            lstGruplar.SelectedIndexChanged += (s, e) => { if (SeciliId() != null) txtGrupAdi.Text = lstGruplar.Text; };
            Controls.AddRange(new Control[] { lstGruplar, txtGrupAdi, btnEkle, btnGuncelle, btnSil });
            Listele();
        }

        string SeciliId()
        {
            // Returns null when nothing is selected or the item is not a DataRowView, and that
            // null turns off rename, delete and the text copy.
            return (lstGruplar.SelectedItem as DataRowView)?["id"].ToString();
        }

        void Listele()
        {
            // The members are set before DataSource so the binding uses them from the start.
            lstGruplar.DisplayMember = "grupAdi";
            lstGruplar.ValueMember = "id";
            lstGruplar.DataSource = new dataAccess().cmbCariGruplari();
            // Binding selects the first row; clearing that selection stops it from becoming the
            // target of the next rename or delete.
            lstGruplar.ClearSelected();
            txtGrupAdi.Text = "";
        }

        void Calistir(Func<int> islem)
        {
            try
            {
                if (islem() > 0)
                    Listele();
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message);
            }
        }
    }
}
