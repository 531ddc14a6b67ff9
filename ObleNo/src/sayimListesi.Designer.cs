namespace ObleNo
{
    partial class sayimListesi
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblZeminKapsayici = new System.Windows.Forms.TableLayoutPanel();
            this.btnSil = new System.Windows.Forms.Button();
            this.btnIptal = new System.Windows.Forms.Button();
            this.dtIlkTarih = new System.Windows.Forms.DateTimePicker();
            this.dtSonTarih = new System.Windows.Forms.DateTimePicker();
            this.txtArama = new System.Windows.Forms.TextBox();
            this.lstSayimlar = new System.Windows.Forms.ListView();
            this.id = new System.Windows.Forms.ColumnHeader();
            this.tarih = new System.Windows.Forms.ColumnHeader();
            this.eksiFiyatFarki = new System.Windows.Forms.ColumnHeader();
            this.fazlaFiyatFarki = new System.Windows.Forms.ColumnHeader();
            this.btnDuzelt = new System.Windows.Forms.Button();
            this.tblZeminKapsayici.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblZeminKapsayici
            // 
            this.tblZeminKapsayici.ColumnCount = 4;
            this.tblZeminKapsayici.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblZeminKapsayici.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblZeminKapsayici.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblZeminKapsayici.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblZeminKapsayici.Controls.Add(this.btnSil, 0, 2);
            this.tblZeminKapsayici.Controls.Add(this.btnIptal, 2, 2);
            this.tblZeminKapsayici.Controls.Add(this.dtIlkTarih, 0, 0);
            this.tblZeminKapsayici.Controls.Add(this.dtSonTarih, 1, 0);
            this.tblZeminKapsayici.Controls.Add(this.txtArama, 2, 0);
            this.tblZeminKapsayici.Controls.Add(this.lstSayimlar, 0, 1);
            this.tblZeminKapsayici.Controls.Add(this.btnDuzelt, 0, 3);
            this.tblZeminKapsayici.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblZeminKapsayici.Location = new System.Drawing.Point(0, 0);
            this.tblZeminKapsayici.Margin = new System.Windows.Forms.Padding(0);
            this.tblZeminKapsayici.Name = "tblZeminKapsayici";
            this.tblZeminKapsayici.RowCount = 4;
            this.tblZeminKapsayici.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tblZeminKapsayici.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 72F));
            this.tblZeminKapsayici.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblZeminKapsayici.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 13F));
            this.tblZeminKapsayici.Size = new System.Drawing.Size(589, 503);
            this.tblZeminKapsayici.TabIndex = 0;
            // 
            // btnSil
            // 
            this.btnSil.BackColor = System.Drawing.Color.Red;
            this.tblZeminKapsayici.SetColumnSpan(this.btnSil, 2);
            this.btnSil.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSil.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSil.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnSil.ForeColor = System.Drawing.Color.White;
            this.btnSil.Location = new System.Drawing.Point(3, 390);
            this.btnSil.Name = "btnSil";
            this.btnSil.Size = new System.Drawing.Size(288, 44);
            this.btnSil.TabIndex = 6;
            this.btnSil.Text = "SİL";
            this.btnSil.UseVisualStyleBackColor = false;
            this.btnSil.Click += new System.EventHandler(this.btnSil_Click);
            // 
            // btnIptal
            // 
            this.btnIptal.BackColor = System.Drawing.Color.Tomato;
            this.tblZeminKapsayici.SetColumnSpan(this.btnIptal, 2);
            this.btnIptal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnIptal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIptal.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnIptal.ForeColor = System.Drawing.Color.White;
            this.btnIptal.Location = new System.Drawing.Point(297, 390);
            this.btnIptal.Name = "btnIptal";
            this.btnIptal.Size = new System.Drawing.Size(289, 44);
            this.btnIptal.TabIndex = 5;
            this.btnIptal.Text = "İPTAL";
            this.btnIptal.UseVisualStyleBackColor = false;
            this.btnIptal.Click += new System.EventHandler(this.btnIptal_Click);
            // 
            // dtIlkTarih
            // 
            this.dtIlkTarih.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtIlkTarih.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtIlkTarih.Location = new System.Drawing.Point(3, 3);
            this.dtIlkTarih.Name = "dtIlkTarih";
            this.dtIlkTarih.Size = new System.Drawing.Size(141, 20);
            this.dtIlkTarih.TabIndex = 0;
            this.dtIlkTarih.ValueChanged += new System.EventHandler(this.dtIlkTarih_ValueChanged);
            // 
            // dtSonTarih
            // 
            this.dtSonTarih.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtSonTarih.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtSonTarih.Location = new System.Drawing.Point(150, 3);
            this.dtSonTarih.Name = "dtSonTarih";
            this.dtSonTarih.Size = new System.Drawing.Size(141, 20);
            this.dtSonTarih.TabIndex = 1;
            this.dtSonTarih.ValueChanged += new System.EventHandler(this.dtSonTarih_ValueChanged);
            // 
            // txtArama
            // 
            this.txtArama.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tblZeminKapsayici.SetColumnSpan(this.txtArama, 2);
            this.txtArama.Location = new System.Drawing.Point(297, 3);
            this.txtArama.Name = "txtArama";
            this.txtArama.Size = new System.Drawing.Size(289, 20);
            this.txtArama.TabIndex = 2;
            // 
            // lstSayimlar
            // 
            this.lstSayimlar.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.id,
            this.tarih,
            this.eksiFiyatFarki,
            this.fazlaFiyatFarki});
            this.tblZeminKapsayici.SetColumnSpan(this.lstSayimlar, 4);
            this.lstSayimlar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSayimlar.FullRowSelect = true;
            this.lstSayimlar.Location = new System.Drawing.Point(0, 25);
            this.lstSayimlar.Margin = new System.Windows.Forms.Padding(0);
            this.lstSayimlar.Name = "lstSayimlar";
            this.lstSayimlar.Size = new System.Drawing.Size(589, 362);
            this.lstSayimlar.TabIndex = 3;
            this.lstSayimlar.UseCompatibleStateImageBehavior = false;
            this.lstSayimlar.View = System.Windows.Forms.View.Details;
            // 
            // id
            // 
            this.id.Text = "ID";

            // 
            // tarih
            // 
            this.tarih.Text = "TARİH";
            this.tarih.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tarih.Width = 200;
            // 
            // eksiFiyatFarki
            // 
            this.eksiFiyatFarki.Text = "EKSİ FİYAT FARKI";
            this.eksiFiyatFarki.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.eksiFiyatFarki.Width = 150;
            // 
            // fazlaFiyatFarki
            // 
            this.fazlaFiyatFarki.Text = "FAZLA FİYAT FARKI";
            this.fazlaFiyatFarki.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.fazlaFiyatFarki.Width = 150;
            // 
            // btnDuzelt
            // 
            this.btnDuzelt.BackColor = System.Drawing.Color.OrangeRed;
            this.tblZeminKapsayici.SetColumnSpan(this.btnDuzelt, 4);
            this.btnDuzelt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDuzelt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDuzelt.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnDuzelt.ForeColor = System.Drawing.Color.White;
            this.btnDuzelt.Location = new System.Drawing.Point(3, 440);
            this.btnDuzelt.Name = "btnDuzelt";
            this.btnDuzelt.Size = new System.Drawing.Size(583, 60);
            this.btnDuzelt.TabIndex = 4;
            this.btnDuzelt.Text = "DÜZELT";
            this.btnDuzelt.UseVisualStyleBackColor = false;
            this.btnDuzelt.Click += new System.EventHandler(this.btnDuzelt_Click);
            // 
            // sayimListesi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(589, 503);
            this.Controls.Add(this.tblZeminKapsayici);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "sayimListesi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SAYIMLAR LİSTESİ";
            this.Load += new System.EventHandler(this.sayimListesi_Load);
            this.tblZeminKapsayici.ResumeLayout(false);
            this.tblZeminKapsayici.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblZeminKapsayici;
        private System.Windows.Forms.DateTimePicker dtIlkTarih;
        private System.Windows.Forms.DateTimePicker dtSonTarih;
        private System.Windows.Forms.TextBox txtArama;
        private System.Windows.Forms.ListView lstSayimlar;
        private System.Windows.Forms.Button btnIptal;
        private System.Windows.Forms.ColumnHeader id;
        private System.Windows.Forms.ColumnHeader tarih;
        private System.Windows.Forms.ColumnHeader eksiFiyatFarki;
        private System.Windows.Forms.ColumnHeader fazlaFiyatFarki;
        private System.Windows.Forms.Button btnDuzelt;
        private System.Windows.Forms.Button btnSil;
    }
}
