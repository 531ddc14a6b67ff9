/*
 * Permission roles: lists them through yetkiListesi, saves the name and the permission flags with
 * yetkiKaydet (a new role when none is chosen) and deletes with yetkiSil.
 */
using DataRepository.Concrete.EfDal;
using dataAccessLayer;
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ObleNo
{
    /// <summary>
    /// Each role is one yetkiler row; its bool properties become the check list, so adding a flag
    /// property to yetkiler adds a box here without further changes.
    /// </summary>
    public class yetkiIslemleri : Form
    {
        public ListBox lstYetkiler = new ListBox();
        public TextBox txtYetkiAdi = new TextBox();
        public CheckedListBox clbIzinler = new CheckedListBox();
        public Button btnYeni = new Button();
        public Button btnKaydet = new Button();
        public Button btnSil = new Button();
        // The permission flags, in the order yetkiler declares them.
        static readonly PropertyInfo[] izinler = typeof(yetkiler).GetProperties().Where(p => p.PropertyType == typeof(bool)).ToArray();

        public yetkiIslemleri()
        {
            Text = "YETKİ İŞLEMLERİ";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(640, 560);
            Font = new Font("Tahoma", 10F);
            lstYetkiler.SetBounds(15, 15, 250, 460);
            lstYetkiler.DisplayMember = "yetkiAdi";
            txtYetkiAdi.SetBounds(280, 15, 345, 26);
            clbIzinler.SetBounds(280, 50, 345, 425);
            clbIzinler.CheckOnClick = true;
            // Boxes are added in the same order as izinler, so box i always stands for izinler[i];
            // Goster and btnKaydet_Click both depend on that index match.
            foreach (PropertyInfo izin in izinler)
                clbIzinler.Items.Add(izin.Name);
            btnYeni.Text = "YENİ";
            btnYeni.SetBounds(15, 490, 195, 55);
            btnKaydet.Text = "KAYDET";
            btnKaydet.SetBounds(222, 490, 195, 55);
            btnSil.Text = "SİL";
            btnSil.SetBounds(430, 490, 195, 55);
            // A null selection clears the editors, since Goster treats null as no role.
            lstYetkiler.SelectedIndexChanged += (s, e) => Goster(lstYetkiler.SelectedItem as yetkiler);
            // Clearing the selection makes the next save send a null id and so create a role;
            // Goster(null) is also called directly because setting -1 when nothing is selected
            // raises no change event.
            btnYeni.Click += (s, e) => { lstYetkiler.SelectedIndex = -1; Goster(null); };
            btnKaydet.Click += btnKaydet_Click;
            btnSil.Click += btnSil_Click;
            Controls.AddRange(new Control[] { lstYetkiler, txtYetkiAdi, clbIzinler, btnYeni, btnKaydet, btnSil });
            // Listele ends with Goster(null), so the form opens with empty editors.
            Listele();
        }

        void Listele()
        {
            // Every reload drops the selection; after a save or delete the editors are cleared as
            // well.
            lstYetkiler.Items.Clear();
            foreach (yetkiler yt in new dataAccess().yetkiListesi())
                lstYetkiler.Items.Add(yt);
            Goster(null);
        }

        void Goster(yetkiler yt)
        {
            txtYetkiAdi.Text = yt?.yetkiAdi ?? "";
            for (int i = 0; i < izinler.Length; i++)
                clbIzinler.SetItemChecked(i, yt != null && (bool)izinler[i].GetValue(yt));
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // Only an empty name is refused, and silently; a name of spaces passes.
            if (txtYetkiAdi.Text == "")
                return;
            // The id is taken from the selected role, so the save updates that role; with none
            // selected it stays null.
            yetkiler yt = new yetkiler { id = (lstYetkiler.SelectedItem as yetkiler)?.id, yetkiAdi = txtYetkiAdi.Text };
            for (int i = 0; i < izinler.Length; i++)
                izinler[i].SetValue(yt, clbIzinler.GetItemChecked(i));
            try
            {
                // The list reloads only when yetkiSil's counterpart reports changed rows; a zero
                // result leaves the typed values in place.
                if (new dataAccess().yetkiKaydet(yt) > 0)
                    Listele();
            }
            catch (Exception hata)
            {
                // After an exception nothing is reloaded, so the editors keep what was typed.
                MessageBox.Show(hata.Message);
            }
        }

        private void btnSil_Click(object sender, EventArgs e)
        {
            // Nothing selected means nothing to delete.
            if (!(lstYetkiler.SelectedItem is yetkiler yt))
                return;
            // yetkiSil counts on the foreign key to refuse a role in use, but the table now
            // cascades the delete to its users; refuse here with yetkiSil's own message.
            if (new EfUserDal().GetUsers().Any(k => k.yetki_id.ToString() == yt.id))
            {
                MessageBox.Show("BU YETKİ KULLANILIYOR BU YÜZDEN SİLİNEMEZ...");
                return;
            }
            // The list reloads only when a row was removed.
            if (new dataAccess().yetkiSil(yt.id) > 0)
                Listele();
        }
    }
}
