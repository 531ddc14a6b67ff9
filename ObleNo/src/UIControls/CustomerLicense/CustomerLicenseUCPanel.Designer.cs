namespace ObleNo.UIControls.CustomerLicense
{
    public partial class CustomerLicenseUCPanel : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tblZemin;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.ComboBox cmbSeller;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtFirmaAdi;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.TextBox txtAddressDetail;
        private System.Windows.Forms.Button btnOwnerSingUp;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox txtPhoneNumber;
        private System.Windows.Forms.ComboBox cmbCities;
        private System.Windows.Forms.ComboBox cmbDistrict;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label lblResultMessage;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSkipAt;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Bileşen Tasarımcısı üretimi kod



        private void InitializeComponent()
        {
            tblZemin = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            btnClose = new System.Windows.Forms.Button();
            btnLogin = new System.Windows.Forms.Button();
            cmbSeller = new System.Windows.Forms.ComboBox();
            label3 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            txtFirmaAdi = new System.Windows.Forms.TextBox();
            txtEmail = new System.Windows.Forms.TextBox();
            txtAddressDetail = new System.Windows.Forms.TextBox();
            btnOwnerSingUp = new System.Windows.Forms.Button();
            lblPhone = new System.Windows.Forms.Label();
            lblAddress = new System.Windows.Forms.Label();
            txtPhoneNumber = new System.Windows.Forms.TextBox();
            cmbCities = new System.Windows.Forms.ComboBox();
            cmbDistrict = new System.Windows.Forms.ComboBox();
            label7 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label34 = new System.Windows.Forms.Label();
            lblResultMessage = new System.Windows.Forms.Label();
            label52 = new System.Windows.Forms.Label();
            btnSkipAt = new System.Windows.Forms.Button();
            tblZemin.SuspendLayout();
            tableLayoutPanel17.SuspendLayout();
            SuspendLayout();
            // 
            // tblZemin
            // 
            tblZemin.ColumnCount = 3;
            tblZemin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.843F));
            tblZemin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.82935F));
            tblZemin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.32764F));
            tblZemin.Controls.Add(tableLayoutPanel17, 1, 1);
            tblZemin.Controls.Add(label52, 0, 1);
            tblZemin.Controls.Add(btnSkipAt, 2, 2);
            tblZemin.Dock = System.Windows.Forms.DockStyle.Fill;
            tblZemin.Location = new System.Drawing.Point(0, 0);
            tblZemin.Margin = new System.Windows.Forms.Padding(4);
            tblZemin.Name = "tblZemin";
            tblZemin.RowCount = 3;
            tblZemin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.90324F));
            tblZemin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 89.09676F));
            tblZemin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            tblZemin.Size = new System.Drawing.Size(1172, 711);
            tblZemin.TabIndex = 1;
            // 
            // tableLayoutPanel17
            // 
            tableLayoutPanel17.ColumnCount = 4;
            tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.92824F));
            tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.76952F));
            tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.68904F));
            tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.613198F));
            tableLayoutPanel17.Controls.Add(btnClose, 1, 12);
            tableLayoutPanel17.Controls.Add(btnLogin, 1, 11);
            tableLayoutPanel17.Controls.Add(cmbSeller, 1, 8);
            tableLayoutPanel17.Controls.Add(label3, 0, 0);
            tableLayoutPanel17.Controls.Add(label6, 0, 1);
            tableLayoutPanel17.Controls.Add(txtFirmaAdi, 1, 0);
            tableLayoutPanel17.Controls.Add(txtEmail, 1, 1);
            tableLayoutPanel17.Controls.Add(txtAddressDetail, 1, 4);
            tableLayoutPanel17.Controls.Add(btnOwnerSingUp, 1, 9);
            tableLayoutPanel17.Controls.Add(lblPhone, 0, 2);
            tableLayoutPanel17.Controls.Add(lblAddress, 0, 4);
            tableLayoutPanel17.Controls.Add(txtPhoneNumber, 1, 2);
            tableLayoutPanel17.Controls.Add(cmbCities, 1, 5);
            tableLayoutPanel17.Controls.Add(cmbDistrict, 1, 6);
            tableLayoutPanel17.Controls.Add(label7, 0, 5);
            tableLayoutPanel17.Controls.Add(label12, 0, 6);
            tableLayoutPanel17.Controls.Add(label34, 0, 8);
            tableLayoutPanel17.Controls.Add(lblResultMessage, 1, 10);
            tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel17.Location = new System.Drawing.Point(256, 70);
            tableLayoutPanel17.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel17.Name = "tableLayoutPanel17";
            tableLayoutPanel17.RowCount = 13;
            tblZemin.SetRowSpan(tableLayoutPanel17, 2);
            tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            tableLayoutPanel17.Size = new System.Drawing.Size(584, 641);
            tableLayoutPanel17.TabIndex = 0;
            // 
            // btnClose
            // 
            btnClose.BackColor = System.Drawing.Color.Red;
            tableLayoutPanel17.SetColumnSpan(btnClose, 3);
            btnClose.Dock = System.Windows.Forms.DockStyle.Top;
            btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnClose.Font = new System.Drawing.Font("Palatino Linotype", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
            btnClose.ForeColor = System.Drawing.Color.White;
            btnClose.Location = new System.Drawing.Point(178, 585);
            btnClose.Margin = new System.Windows.Forms.Padding(4);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(402, 52);
            btnClose.TabIndex = 19;
            btnClose.Text = "ÇIKIŞ";
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // btnLogin
            // 
            btnLogin.BackColor = System.Drawing.Color.Tomato;
            tableLayoutPanel17.SetColumnSpan(btnLogin, 3);
            btnLogin.Dock = System.Windows.Forms.DockStyle.Top;
            btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnLogin.Font = new System.Drawing.Font("Palatino Linotype", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
            btnLogin.ForeColor = System.Drawing.Color.White;
            btnLogin.Location = new System.Drawing.Point(178, 484);
            btnLogin.Margin = new System.Windows.Forms.Padding(4);
            btnLogin.Name = "btnLogin";
            btnLogin.Size = new System.Drawing.Size(402, 52);
            btnLogin.TabIndex = 10;
            btnLogin.UseVisualStyleBackColor = false;
            btnLogin.Click += btnLogin_Click;
            // 
            // cmbSeller
            // 
            cmbSeller.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cmbSeller.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            cmbSeller.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            tableLayoutPanel17.SetColumnSpan(cmbSeller, 3);
            cmbSeller.DisplayMember = "Name";
            cmbSeller.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSeller.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            cmbSeller.FormattingEnabled = true;
            cmbSeller.Location = new System.Drawing.Point(177, 343);
            cmbSeller.Name = "cmbSeller";
            cmbSeller.Size = new System.Drawing.Size(404, 35);
            cmbSeller.TabIndex = 14;
            cmbSeller.ValueMember = "Id";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
            label3.Location = new System.Drawing.Point(4, 0);
            label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(166, 40);
            label3.TabIndex = 0;
            label3.Text = "FİRMA ADI";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = System.Windows.Forms.DockStyle.Fill;
            label6.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
            label6.Location = new System.Drawing.Point(4, 40);
            label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(166, 40);
            label6.TabIndex = 1;
            label6.Text = "EMAIL";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtFirmaAdi
            // 
            txtFirmaAdi.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel17.SetColumnSpan(txtFirmaAdi, 3);
            txtFirmaAdi.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            txtFirmaAdi.Location = new System.Drawing.Point(178, 4);
            txtFirmaAdi.Margin = new System.Windows.Forms.Padding(4);
            txtFirmaAdi.Name = "txtFirmaAdi";
            txtFirmaAdi.Size = new System.Drawing.Size(402, 34);
            txtFirmaAdi.TabIndex = 4;
            txtFirmaAdi.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtEmail
            // 
            txtEmail.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel17.SetColumnSpan(txtEmail, 3);
            txtEmail.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            txtEmail.Location = new System.Drawing.Point(178, 44);
            txtEmail.Margin = new System.Windows.Forms.Padding(4);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new System.Drawing.Size(402, 34);
            txtEmail.TabIndex = 5;
            txtEmail.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtAddressDetail
            // 
            tableLayoutPanel17.SetColumnSpan(txtAddressDetail, 3);
            txtAddressDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            txtAddressDetail.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            txtAddressDetail.Location = new System.Drawing.Point(178, 164);
            txtAddressDetail.Margin = new System.Windows.Forms.Padding(4);
            txtAddressDetail.Multiline = true;
            txtAddressDetail.Name = "txtAddressDetail";
            txtAddressDetail.Size = new System.Drawing.Size(402, 72);
            txtAddressDetail.TabIndex = 7;
            txtAddressDetail.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnOwnerSingUp
            // 
            btnOwnerSingUp.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnOwnerSingUp.BackColor = System.Drawing.Color.Orange;
            tableLayoutPanel17.SetColumnSpan(btnOwnerSingUp, 3);
            btnOwnerSingUp.Enabled = false;
            btnOwnerSingUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnOwnerSingUp.Font = new System.Drawing.Font("Palatino Linotype", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
            btnOwnerSingUp.ForeColor = System.Drawing.Color.White;
            btnOwnerSingUp.Location = new System.Drawing.Point(178, 384);
            btnOwnerSingUp.Margin = new System.Windows.Forms.Padding(4);
            btnOwnerSingUp.Name = "btnOwnerSingUp";
            btnOwnerSingUp.Size = new System.Drawing.Size(402, 52);
            btnOwnerSingUp.TabIndex = 9;
            btnOwnerSingUp.UseVisualStyleBackColor = false;
            btnOwnerSingUp.Click += btnOwnerSingUp_Click;
            // 
            // lblPhone
            // 
            lblPhone.AutoSize = true;
            lblPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPhone.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
            lblPhone.Location = new System.Drawing.Point(4, 80);
            lblPhone.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblPhone.Name = "lblPhone";
            lblPhone.Size = new System.Drawing.Size(166, 40);
            lblPhone.TabIndex = 3;
            lblPhone.Text = "CEP TEL";
            lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAddress
            // 
            lblAddress.AutoSize = true;
            lblAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            lblAddress.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
            lblAddress.Location = new System.Drawing.Point(4, 160);
            lblAddress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblAddress.Name = "lblAddress";
            lblAddress.Size = new System.Drawing.Size(166, 80);
            lblAddress.TabIndex = 2;
            lblAddress.Text = "ADRES";
            lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPhoneNumber
            // 
            txtPhoneNumber.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel17.SetColumnSpan(txtPhoneNumber, 3);
            txtPhoneNumber.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            txtPhoneNumber.Location = new System.Drawing.Point(178, 84);
            txtPhoneNumber.Margin = new System.Windows.Forms.Padding(4);
            txtPhoneNumber.Name = "txtPhoneNumber";
            txtPhoneNumber.Size = new System.Drawing.Size(402, 34);
            txtPhoneNumber.TabIndex = 8;
            txtPhoneNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmbCities
            // 
            cmbCities.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cmbCities.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            cmbCities.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            tableLayoutPanel17.SetColumnSpan(cmbCities, 3);
            cmbCities.DisplayMember = "Name";
            cmbCities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbCities.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            cmbCities.FormattingEnabled = true;
            cmbCities.Location = new System.Drawing.Point(177, 243);
            cmbCities.Name = "cmbCities";
            cmbCities.Size = new System.Drawing.Size(404, 35);
            cmbCities.TabIndex = 10;
            cmbCities.ValueMember = "Id";
            cmbCities.SelectedIndexChanged += cmbCities_SelectedIndexChanged;
            // 
            // cmbDistrict
            // 
            cmbDistrict.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cmbDistrict.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            cmbDistrict.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            tableLayoutPanel17.SetColumnSpan(cmbDistrict, 3);
            cmbDistrict.DisplayMember = "Name";
            cmbDistrict.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbDistrict.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            cmbDistrict.FormattingEnabled = true;
            cmbDistrict.Location = new System.Drawing.Point(177, 283);
            cmbDistrict.Name = "cmbDistrict";
            cmbDistrict.Size = new System.Drawing.Size(404, 35);
            cmbDistrict.TabIndex = 11;
            cmbDistrict.ValueMember = "Id";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = System.Windows.Forms.DockStyle.Fill;
            label7.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
            label7.Location = new System.Drawing.Point(4, 240);
            label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(166, 40);
            label7.TabIndex = 12;
            label7.Text = "ŞEHİR";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Dock = System.Windows.Forms.DockStyle.Fill;
            label12.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
            label12.Location = new System.Drawing.Point(4, 280);
            label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(166, 40);
            label12.TabIndex = 13;
            label12.Text = "İLÇE";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label34
            // 
            label34.AutoSize = true;
            label34.Dock = System.Windows.Forms.DockStyle.Fill;
            label34.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
            label34.Location = new System.Drawing.Point(4, 340);
            label34.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label34.Name = "label34";
            label34.Size = new System.Drawing.Size(166, 40);
            label34.TabIndex = 15;
            label34.Text = "SATICI BAYİ";
            label34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblResultMessage
            // 
            lblResultMessage.AutoSize = true;
            tableLayoutPanel17.SetColumnSpan(lblResultMessage, 3);
            lblResultMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            lblResultMessage.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
            lblResultMessage.Location = new System.Drawing.Point(177, 440);
            lblResultMessage.Name = "lblResultMessage";
            lblResultMessage.Size = new System.Drawing.Size(404, 40);
            lblResultMessage.TabIndex = 18;
            lblResultMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label52
            // 
            label52.AutoSize = true;
            label52.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            label52.ForeColor = System.Drawing.Color.Red;
            label52.Location = new System.Drawing.Point(3, 70);
            label52.Name = "label52";
            label52.Size = new System.Drawing.Size(248, 243);
            label52.TabIndex = 1;
            label52.Text = "Daha önce kayıt olduysanız giriş yap butonuna basarak tekrar giriş yapabilirsiniz. Eğer yeni kullanıcıysanız bilgilerinizi doğru ve eksiksiz şekilde doldurup KAYDOL butonuna basınız.";
            // 
            // btnSkipAt
            // 
            btnSkipAt.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            btnSkipAt.BackColor = System.Drawing.Color.DarkSlateGray;
            btnSkipAt.FlatAppearance.BorderSize = 0;
            btnSkipAt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSkipAt.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
            btnSkipAt.ForeColor = System.Drawing.Color.White;
            btnSkipAt.Location = new System.Drawing.Point(844, 657);
            btnSkipAt.Margin = new System.Windows.Forms.Padding(4);
            btnSkipAt.Name = "btnSkipAt";
            btnSkipAt.Size = new System.Drawing.Size(324, 46);
            btnSkipAt.TabIndex = 10;
            btnSkipAt.Text = "ŞİMDİLİK ATLA";
            btnSkipAt.UseVisualStyleBackColor = false;
            btnSkipAt.Click += btnSkipAt_Click;
            // 
            // CustomerLicenseUCPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(tblZemin);
            Name = "CustomerLicenseUCPanel";
            Size = new System.Drawing.Size(1172, 711);
            tblZemin.ResumeLayout(false);
            tblZemin.PerformLayout();
            tableLayoutPanel17.ResumeLayout(false);
            tableLayoutPanel17.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
