/*
 * Fiscal registers (ÖKC): lists, adds, updates and deletes them through OkcService. A register
 * needs a device number, a name and a protocol (TSM or GMP, from OkcProtokolTypes).
 */
using Business.Concrete.DataAccess;
using Core.Utilities.Result;
using DataRepository.Concrete.Context;
using Entity.Concrete.DbModels;
using Entity.Concrete.Dtos;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObleNo.OkcUI
{
    public class UIOkcManagerPanel : UserControl
    {
        public ListView lstOkc = new ListView();
        public TextBox txtAdi = new TextBox();
        public TextBox txtCihazNo = new TextBox();
        public ComboBox cmbProtokol = new ComboBox();
        public Button btnYeni = new Button();
        public Button btnKaydet = new Button();
        public Button btnSil = new Button();
        OkcService okcService = new OkcService();
        /// <summary>
        /// Loaded once, ordered by Id; combo index i always stands for protokoller[i], and Goster
        /// and btnKaydet_Click convert between the two by that position.
        /// </summary>
        List<OkcProtokolType> protokoller;

        public UIOkcManagerPanel()
        {
            Text = "ÖKC CİHAZLARI";
            lstOkc.SetBounds(15, 15, 460, 520);
            lstOkc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lstOkc.View = View.Details;
            lstOkc.FullRowSelect = true;
            lstOkc.MultiSelect = false;
            lstOkc.Columns.Add("NO", 50);
            lstOkc.Columns.Add("ADI", 160);
            lstOkc.Columns.Add("CİHAZ NO", 150);
            lstOkc.Columns.Add("PROTOKOL", 90);
            string[] basliklar = { "ADI", "CİHAZ NO", "PROTOKOL" };
            Control[] alanlar = { txtAdi, txtCihazNo, cmbProtokol };
            for (int i = 0; i < alanlar.Length; i++)
            {
                Controls.Add(new Label { Text = basliklar[i], Location = new Point(490, 15 + i * 60), AutoSize = true });
                alanlar[i].SetBounds(490, 37 + i * 60, 290, 26);
                Controls.Add(alanlar[i]);
            }
            cmbProtokol.DropDownStyle = ComboBoxStyle.DropDownList;
            // ToList runs the query before the context is disposed, so the list stays usable
            // afterwards.
            using (var c = new SdContext())
                protokoller = c.OkcProtokolTypes.OrderBy(x => x.Id).ToList();
            foreach (OkcProtokolType p in protokoller)
                cmbProtokol.Items.Add(p.Name);
            btnYeni.Text = "YENİ";
            btnYeni.SetBounds(490, 200, 90, 50);
            btnKaydet.Text = "KAYDET";
            btnKaydet.SetBounds(590, 200, 90, 50);
            btnSil.Text = "SİL";
            btnSil.SetBounds(690, 200, 90, 50);
            // The Tag holds the OkcDto that Listele stored; no selection clears the editors.
            lstOkc.SelectedIndexChanged += (s, e) => Goster(lstOkc.SelectedItems.Count > 0 ? (OkcDto)lstOkc.SelectedItems[0].Tag : null);
            // With no selection, Secili() is null and the next save sends Id 0, which adds a
            // register.
            btnYeni.Click += (s, e) => { lstOkc.SelectedItems.Clear(); Goster(null); };
            btnKaydet.Click += btnKaydet_Click;
            btnSil.Click += btnSil_Click;
            Controls.AddRange(new Control[] { lstOkc, btnYeni, btnKaydet, btnSil });
            Listele();
        }

        OkcDto Secili()
        {
            return lstOkc.SelectedItems.Count > 0 ? (OkcDto)lstOkc.SelectedItems[0].Tag : null;
        }

        void Listele()
        {
            lstOkc.Items.Clear();
            // Each reload reads every register from the service again and replaces the rows.
            foreach (OkcDto okc in okcService.GetAll(null).Data)
            {
                // The protocol name comes from the cached list; an id not in it leaves the
                // PROTOKOL cell empty.
                string protokol = protokoller.FirstOrDefault(p => p.Id == okc.ProtokolTypeId)?.Name;
                lstOkc.Items.Add(new ListViewItem(new[] { okc.Id.ToString(), okc.Name, okc.DeviceNo, protokol }) { Tag = okc });
            }
            Goster(null);
        }

        void Goster(OkcDto okc)
        {
            txtAdi.Text = okc?.Name ?? "";
            txtCihazNo.Text = okc?.DeviceNo ?? "";
            // FindIndex returns -1 for an unknown protocol id, which leaves the combo with no
            // choice, as for a new register.
            cmbProtokol.SelectedIndex = okc == null ? -1 : protokoller.FindIndex(p => p.Id == okc.ProtokolTypeId);
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            OkcDto okc = new OkcDto
            {
                Id = Secili()?.Id ?? 0,
                Name = txtAdi.Text,
                DeviceNo = txtCihazNo.Text,
                ProtokolTypeId = cmbProtokol.SelectedIndex < 0 ? 0 : protokoller[cmbProtokol.SelectedIndex].Id
            };
            try
            {
                // Id 0 (nothing selected) goes to AddOrUpdate and any other Id to Update; for
                // example, selecting register 3 and saving calls Update with Id 3.
                IResult sonuc = okc.Id == 0 ? okcService.AddOrUpdate(okc) : okcService.Update(okc);
                if (!sonuc.Success)
                {
                    // A refused save keeps the editors filled so the values can be corrected.
                    MessageBox.Show(sonuc.Message);
                    return;
                }
                Listele();
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message);
            }
        }

        private void btnSil_Click(object sender, EventArgs e)
        {
            if (Secili() == null)
                return;
            try
            {
                // The delete result is not examined; the list reloads and only an exception shows
                // a message.
                okcService.Delete(Secili().Id);
                Listele();
            }
            catch (Exception hata)
            {
                // Exceptions from the service are shown as their message; the list is not reloaded
                // then.
                MessageBox.Show(hata.Message);
            }
        }
    }
}
