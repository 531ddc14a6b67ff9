namespace ObleNo
{
    partial class urunSatisRaporu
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
            this.tblZeminPanel = new System.Windows.Forms.TableLayoutPanel();
            this.txtToplamAdet = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.ilkTarih = new System.Windows.Forms.DateTimePicker();
            this.sonTarih = new System.Windows.Forms.DateTimePicker();
            this.txtUrunAra = new System.Windows.Forms.TextBox();
            this.btnBul = new System.Windows.Forms.Button();
            this.flwGrupBtn = new System.Windows.Forms.FlowLayoutPanel();
            this.lstÜrünListesi = new System.Windows.Forms.ListView();
            this.urunAdi = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.satisAdet = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.tutar = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label1 = new System.Windows.Forms.Label();
            this.txtSonucDeğer = new System.Windows.Forms.TextBox();
            this.cmbMiktarFiltre = new System.Windows.Forms.ComboBox();
            this.cmbFiyatFiltre = new System.Windows.Forms.ComboBox();
            this.btnExcelExport = new System.Windows.Forms.Button();
            this.barcode = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.tblZeminPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblZeminPanel
            // 
            this.tblZeminPanel.ColumnCount = 6;
            this.tblZeminPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tblZeminPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tblZeminPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblZeminPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblZeminPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblZeminPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblZeminPanel.Controls.Add(this.txtToplamAdet, 2, 3);
            this.tblZeminPanel.Controls.Add(this.label2, 1, 3);
            this.tblZeminPanel.Controls.Add(this.button1, 0, 4);
            this.tblZeminPanel.Controls.Add(this.ilkTarih, 0, 0);
            this.tblZeminPanel.Controls.Add(this.sonTarih, 1, 0);
            this.tblZeminPanel.Controls.Add(this.txtUrunAra, 2, 0);
            this.tblZeminPanel.Controls.Add(this.btnBul, 3, 0);
            this.tblZeminPanel.Controls.Add(this.flwGrupBtn, 0, 1);
            this.tblZeminPanel.Controls.Add(this.lstÜrünListesi, 0, 2);
            this.tblZeminPanel.Controls.Add(this.label1, 3, 3);
            this.tblZeminPanel.Controls.Add(this.txtSonucDeğer, 5, 3);
            this.tblZeminPanel.Controls.Add(this.cmbMiktarFiltre, 4, 0);
            this.tblZeminPanel.Controls.Add(this.cmbFiyatFiltre, 5, 0);
            this.tblZeminPanel.Controls.Add(this.btnExcelExport, 0, 3);
            this.tblZeminPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblZeminPanel.Location = new System.Drawing.Point(0, 0);
            this.tblZeminPanel.Margin = new System.Windows.Forms.Padding(4);
            this.tblZeminPanel.Name = "tblZeminPanel";
            this.tblZeminPanel.RowCount = 5;
            this.tblZeminPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tblZeminPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tblZeminPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tblZeminPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tblZeminPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tblZeminPanel.Size = new System.Drawing.Size(1111, 617);
            this.tblZeminPanel.TabIndex = 0;
            // 
            // txtToplamAdet
            // 
            this.txtToplamAdet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtToplamAdet.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtToplamAdet.Location = new System.Drawing.Point(333, 503);
            this.txtToplamAdet.Margin = new System.Windows.Forms.Padding(1);
            this.txtToplamAdet.Name = "txtToplamAdet";
            this.txtToplamAdet.Size = new System.Drawing.Size(220, 34);
            this.txtToplamAdet.TabIndex = 10;
            this.txtToplamAdet.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.OrangeRed;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(173, 499);
            this.label2.Margin = new System.Windows.Forms.Padding(7, 0, 1, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(158, 43);
            this.label2.TabIndex = 9;
            this.label2.Text = "TOPLAM ADET:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Red;
            this.tblZeminPanel.SetColumnSpan(this.button1, 6);
            this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Palatino Linotype", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(7, 543);
            this.button1.Margin = new System.Windows.Forms.Padding(7, 1, 7, 1);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(1097, 73);
            this.button1.TabIndex = 6;
            this.button1.Text = "ÇIKIŞ";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ilkTarih
            // 
            this.ilkTarih.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ilkTarih.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.ilkTarih.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ilkTarih.Location = new System.Drawing.Point(7, 4);
            this.ilkTarih.Margin = new System.Windows.Forms.Padding(7, 1, 1, 1);
            this.ilkTarih.Name = "ilkTarih";
            this.ilkTarih.Size = new System.Drawing.Size(158, 34);
            this.ilkTarih.TabIndex = 0;
            this.ilkTarih.ValueChanged += new System.EventHandler(this.ilkTarih_ValueChanged);
            // 
            // sonTarih
            // 
            this.sonTarih.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.sonTarih.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.sonTarih.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.sonTarih.Location = new System.Drawing.Point(167, 4);
            this.sonTarih.Margin = new System.Windows.Forms.Padding(1);
            this.sonTarih.Name = "sonTarih";
            this.sonTarih.Size = new System.Drawing.Size(164, 34);
            this.sonTarih.TabIndex = 1;
            this.sonTarih.ValueChanged += new System.EventHandler(this.sonTarih_ValueChanged);
            // 
            // txtUrunAra
            // 
            this.txtUrunAra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUrunAra.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtUrunAra.Location = new System.Drawing.Point(333, 4);
            this.txtUrunAra.Margin = new System.Windows.Forms.Padding(1);
            this.txtUrunAra.Name = "txtUrunAra";
            this.txtUrunAra.Size = new System.Drawing.Size(220, 34);
            this.txtUrunAra.TabIndex = 2;
            this.txtUrunAra.TextChanged += new System.EventHandler(this.txtUrunAra_TextChanged);
            // 
            // btnBul
            // 
            this.btnBul.BackColor = System.Drawing.Color.OrangeRed;
            this.btnBul.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnBul.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBul.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnBul.ForeColor = System.Drawing.Color.White;
            this.btnBul.Location = new System.Drawing.Point(555, 1);
            this.btnBul.Margin = new System.Windows.Forms.Padding(1, 1, 7, 1);
            this.btnBul.Name = "btnBul";
            this.btnBul.Size = new System.Drawing.Size(103, 41);
            this.btnBul.TabIndex = 3;
            this.btnBul.Text = "BUL";
            this.btnBul.UseVisualStyleBackColor = false;
            this.btnBul.Click += new System.EventHandler(this.btnBul_Click);
            // 
            // flwGrupBtn
            // 
            this.tblZeminPanel.SetColumnSpan(this.flwGrupBtn, 6);
            this.flwGrupBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flwGrupBtn.Location = new System.Drawing.Point(7, 43);
            this.flwGrupBtn.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.flwGrupBtn.Name = "flwGrupBtn";
            this.flwGrupBtn.Size = new System.Drawing.Size(1097, 182);
            this.flwGrupBtn.TabIndex = 4;
            // 
            // lstÜrünListesi
            // 
            this.lstÜrünListesi.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.urunAdi,
            this.satisAdet,
            this.tutar,
            this.barcode});
            this.tblZeminPanel.SetColumnSpan(this.lstÜrünListesi, 6);
            this.lstÜrünListesi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstÜrünListesi.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lstÜrünListesi.FullRowSelect = true;
            this.lstÜrünListesi.HideSelection = false;
            this.lstÜrünListesi.Location = new System.Drawing.Point(7, 225);
            this.lstÜrünListesi.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lstÜrünListesi.Name = "lstÜrünListesi";
            this.lstÜrünListesi.Size = new System.Drawing.Size(1097, 274);
            this.lstÜrünListesi.TabIndex = 5;
            this.lstÜrünListesi.UseCompatibleStateImageBehavior = false;
            this.lstÜrünListesi.View = System.Windows.Forms.View.Details;
            this.lstÜrünListesi.DoubleClick += new System.EventHandler(this.lstÜrünListesi_DoubleClick);
            // 
            // urunAdi
            // 
            this.urunAdi.Text = "URUN ADI";
            // 
            // satisAdet
            // 
            this.satisAdet.Text = "SATIŞ ADET";
            this.satisAdet.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tutar
            // 
            this.tutar.Text = "TUTAR";
            this.tutar.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.OrangeRed;
            this.tblZeminPanel.SetColumnSpan(this.label1, 2);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(555, 500);
            this.label1.Margin = new System.Windows.Forms.Padding(1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(331, 41);
            this.label1.TabIndex = 7;
            this.label1.Text = "TOPLAM TUTAR :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSonucDeğer
            // 
            this.txtSonucDeğer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSonucDeğer.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtSonucDeğer.Location = new System.Drawing.Point(888, 503);
            this.txtSonucDeğer.Margin = new System.Windows.Forms.Padding(1, 1, 7, 1);
            this.txtSonucDeğer.Name = "txtSonucDeğer";
            this.txtSonucDeğer.Size = new System.Drawing.Size(216, 34);
            this.txtSonucDeğer.TabIndex = 8;
            this.txtSonucDeğer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmbMiktarFiltre
            // 
            this.cmbMiktarFiltre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbMiktarFiltre.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.cmbMiktarFiltre.FormattingEnabled = true;
            this.cmbMiktarFiltre.Items.AddRange(new object[] {
            "EN ÇOK SATAN",
            "EN AZ SATAN"});
            this.cmbMiktarFiltre.Location = new System.Drawing.Point(669, 4);
            this.cmbMiktarFiltre.Margin = new System.Windows.Forms.Padding(4);
            this.cmbMiktarFiltre.Name = "cmbMiktarFiltre";
            this.cmbMiktarFiltre.Size = new System.Drawing.Size(214, 35);
            this.cmbMiktarFiltre.TabIndex = 11;
            // 
            // cmbFiyatFiltre
            // 
            this.cmbFiyatFiltre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbFiyatFiltre.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.cmbFiyatFiltre.FormattingEnabled = true;
            this.cmbFiyatFiltre.Items.AddRange(new object[] {
            "EN ÇOK TUTAR",
            "EN AZ TUTAR"});
            this.cmbFiyatFiltre.Location = new System.Drawing.Point(891, 4);
            this.cmbFiyatFiltre.Margin = new System.Windows.Forms.Padding(4);
            this.cmbFiyatFiltre.Name = "cmbFiyatFiltre";
            this.cmbFiyatFiltre.Size = new System.Drawing.Size(216, 35);
            this.cmbFiyatFiltre.TabIndex = 12;
            // 
            // btnExcelExport
            // 
            this.btnExcelExport.BackColor = System.Drawing.Color.OrangeRed;
            this.btnExcelExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnExcelExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExcelExport.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnExcelExport.ForeColor = System.Drawing.Color.White;
            this.btnExcelExport.Location = new System.Drawing.Point(1, 500);
            this.btnExcelExport.Margin = new System.Windows.Forms.Padding(1);
            this.btnExcelExport.Name = "btnExcelExport";
            this.btnExcelExport.Size = new System.Drawing.Size(164, 41);
            this.btnExcelExport.TabIndex = 13;
            this.btnExcelExport.Text = "EXCEL";
            this.btnExcelExport.UseVisualStyleBackColor = false;
            this.btnExcelExport.Click += new System.EventHandler(this.btnExcelExport_Click);
            // 
            // barcode
            // 
            this.barcode.Text = "BARKOD";
            // 
            // urunSatisRaporu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1111, 617);
            this.ControlBox = false;
            this.Controls.Add(this.tblZeminPanel);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "urunSatisRaporu";
            this.Text = "ÜRÜN SATIŞ RAPORU";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.urunSatisRaporu_Load);
            this.tblZeminPanel.ResumeLayout(false);
            this.tblZeminPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblZeminPanel;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DateTimePicker ilkTarih;
        private System.Windows.Forms.DateTimePicker sonTarih;
        private System.Windows.Forms.TextBox txtUrunAra;
        private System.Windows.Forms.Button btnBul;
        private System.Windows.Forms.FlowLayoutPanel flwGrupBtn;
        private System.Windows.Forms.ListView lstÜrünListesi;
        private System.Windows.Forms.TextBox txtSonucDeğer;
        private System.Windows.Forms.ColumnHeader urunAdi;
        private System.Windows.Forms.ColumnHeader satisAdet;
        private System.Windows.Forms.ColumnHeader tutar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtToplamAdet;
        private System.Windows.Forms.ComboBox cmbMiktarFiltre;
        private System.Windows.Forms.ComboBox cmbFiyatFiltre;
        private System.Windows.Forms.Button btnExcelExport;
        private System.Windows.Forms.ColumnHeader barcode;
    }
}
