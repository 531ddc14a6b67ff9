/*
 * Opens or closes a shift; the mode comes from button1's text, which the opener sets:
 * "VARDİYA AÇ" starts a new shift with a note and the carried-over cash from textBox2,
 * "VARDİYA KAPAT" closes the open one with a note. Only one shift is open at a time.
 */
using DataRepository.Concrete.Context;
using DataRepository.Concrete.EfDal;
using Entity.Concrete.OldTableModels;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObleNo
{
    public class YeniVardiyaForm : Form
    {
        public Button button1 = new Button();
        public Label label1 = new Label();
        public Label label2 = new Label();
        public TextBox textBox1 = new TextBox();
        public TextBox textBox2 = new TextBox();
        // One font for every instance: Mono can crash finalizing an undisposed dialog's own font.
        private static readonly Font yazi = new Font("Tahoma", 11F);

        public YeniVardiyaForm()
        {
            Text = "VARDİYA";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(420, 230);
            Font = yazi;
            label1.Text = "AÇIKLAMA";
            label1.SetBounds(15, 15, 390, 22);
            textBox1.SetBounds(15, 40, 390, 26);
            textBox1.Name = "textBox1";
            label2.Text = "KASA DEVİR";
            label2.SetBounds(15, 75, 390, 22);
            label2.Visible = false;
            textBox2.SetBounds(15, 100, 390, 26);
            textBox2.Name = "textBox2";
            textBox2.Text = "0";
            textBox2.Visible = false;
            button1.SetBounds(15, 150, 390, 60);
            button1.Name = "button1";
            button1.Click += button1_Click;
            Controls.AddRange(new Control[] { label1, textBox1, label2, textBox2, button1 });
        }

        private void button1_Click(object sender, EventArgs e)
        {
            using (var c = new SdContext())
            {
                var acikVardiya = new EfWorkingPeriodDal().GetWorkingPeriod();
                if (button1.Text == "VARDİYA AÇ")
                {
                    if (acikVardiya != null)
                    {
                        MessageBox.Show("AÇIK VARDİYA VAR, ÖNCE KAPATINIZ");
                        return;
                    }
                    if (!decimal.TryParse(textBox2.Text, out decimal kasaDevir))
                    {
                        MessageBox.Show("KASA DEVİR TUTARI HATALI");
                        return;
                    }
                    c.vardiya.Add(new vardiya { baslangic = DateTime.Now, bitis = DateTime.Now, baslangicAciklama = textBox1.Text, kasaDevir = kasaDevir, kontrol = false });
                }
                else
                {
                    if (acikVardiya == null)
                    {
                        MessageBox.Show("AÇIK VARDİYA YOK");
                        return;
                    }
                    c.vardiya.Attach(acikVardiya);
                    acikVardiya.bitis = DateTime.Now;
                    acikVardiya.bitisAciklama = textBox1.Text;
                    acikVardiya.kontrol = true;
                }
                c.SaveChanges();
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
