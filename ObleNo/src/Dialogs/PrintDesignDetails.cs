/*
 * Receipt layout editor: lists the stored layouts through EfPrintDesignDal and saves the edited
 * template text of the chosen one with Update. Names stay as they are (the seed looks for "Fiş").
 */
using DataRepository.Concrete.EfDal;
using Entity.Concrete;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObleNo
{
    /// <summary>
    /// Lists every stored PrintDesing in a combo box and shows the selected one's DesingString in a
    /// monospaced editor. Saving sends an Update carrying the same Id and name with the edited
    /// text. Selecting an item fills the editor through SelectedIndexChanged. After a save the list
    /// is reloaded from the store and the same position reselected, so the editor then shows the
    /// text as read back.
    /// </summary>
    public class PrintDesignDetails : Form
    {
        public ComboBox cmbDizayn = new ComboBox();
        public TextBox txtDizayn = new TextBox();
        public Button btnKaydet = new Button();
        EfPrintDesignDal printDesignDal = new EfPrintDesignDal();

        public PrintDesignDetails()
        {
            Text = "FİŞ DİZAYNI";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(620, 640);
            Font = new Font("Tahoma", 10F);
            cmbDizayn.SetBounds(15, 15, 590, 26);
            cmbDizayn.DropDownStyle = ComboBoxStyle.DropDownList;
            // This must match the property spelling DesingName, since the items are the entity
            // objects themselves.
            cmbDizayn.DisplayMember = "DesingName";
            txtDizayn.SetBounds(15, 50, 590, 500);
            txtDizayn.Multiline = true;
            txtDizayn.AcceptsTab = true;
            txtDizayn.ScrollBars = ScrollBars.Both;
            // No wrapping and a fixed-width font keep each template line on one screen line with
            // its columns aligned.
            txtDizayn.WordWrap = false;
            txtDizayn.Font = new Font(FontFamily.GenericMonospace, 10F);
            btnKaydet.Text = "KAYDET";
            btnKaydet.SetBounds(15, 565, 590, 60);
            cmbDizayn.SelectedIndexChanged += (s, e) => Goster();
            btnKaydet.Click += btnKaydet_Click;
            Controls.AddRange(new Control[] { cmbDizayn, txtDizayn, btnKaydet });
            Listele(0);
        }

        void Listele(int secili)
        {
            cmbDizayn.Items.Clear();
            foreach (PrintDesing pd in printDesignDal.GetAll())
                cmbDizayn.Items.Add(pd);
            // Setting SelectedIndex raises SelectedIndexChanged, which fills the editor. With 3
            // items and secili 2 the third is shown, but if a reload returns only 2, nothing is
            // selected.
            if (cmbDizayn.Items.Count > secili)
                cmbDizayn.SelectedIndex = secili;
        }

        void Goster()
        {
            txtDizayn.Text = ((PrintDesing)cmbDizayn.SelectedItem).DesingString;
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // Nothing is saved when no layout is selected, as happens with an empty list.
            if (!(cmbDizayn.SelectedItem is PrintDesing pd))
                return;
            try
            {
                printDesignDal.Update(new PrintDesing { Id = pd.Id, DesingName = pd.DesingName, DesingString = txtDizayn.Text });
                Listele(cmbDizayn.SelectedIndex);
                MessageBox.Show("KAYIT BAŞARILI...");
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message);
            }
        }
    }
}
