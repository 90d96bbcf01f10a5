namespace MailTo
{
    partial class frm_main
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
            this.lbl_Domain = new System.Windows.Forms.Label();
            this.txt_Domain = new System.Windows.Forms.TextBox();
            this.lbl_Protocol = new System.Windows.Forms.Label();
            this.cmb_Protocol = new System.Windows.Forms.ComboBox();
            this.chk_GAFD = new System.Windows.Forms.CheckBox();
            this.chk_AllUsers = new System.Windows.Forms.CheckBox();
            this.btn_Save = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Domain
            // 
            this.lbl_Domain.AutoSize = true;
            this.lbl_Domain.Location = new System.Drawing.Point(12, 15);
            this.lbl_Domain.Name = "lbl_Domain";
            this.lbl_Domain.Size = new System.Drawing.Size(43, 13);
            this.lbl_Domain.TabIndex = 0;
            this.lbl_Domain.Text = "Domain";
            // 
            // txt_Domain
            // 
            this.txt_Domain.Location = new System.Drawing.Point(70, 12);
            this.txt_Domain.Name = "txt_Domain";
            this.txt_Domain.Size = new System.Drawing.Size(200, 20);
            this.txt_Domain.TabIndex = 1;
            // 
            // lbl_Protocol
            // 
            this.lbl_Protocol.AutoSize = true;
            this.lbl_Protocol.Location = new System.Drawing.Point(12, 41);
            this.lbl_Protocol.Name = "lbl_Protocol";
            this.lbl_Protocol.Size = new System.Drawing.Size(46, 13);
            this.lbl_Protocol.TabIndex = 2;
            this.lbl_Protocol.Text = "Protocol";
            // 
            // cmb_Protocol
            // 
            this.cmb_Protocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Protocol.Items.AddRange(new object[] {
            "https",
            "http"});
            this.cmb_Protocol.Location = new System.Drawing.Point(70, 38);
            this.cmb_Protocol.Name = "cmb_Protocol";
            this.cmb_Protocol.Size = new System.Drawing.Size(200, 21);
            this.cmb_Protocol.TabIndex = 3;
            // 
            // chk_GAFD
            // 
            this.chk_GAFD.AutoSize = true;
            this.chk_GAFD.Location = new System.Drawing.Point(15, 67);
            this.chk_GAFD.Name = "chk_GAFD";
            this.chk_GAFD.Size = new System.Drawing.Size(200, 17);
            this.chk_GAFD.TabIndex = 4;
            this.chk_GAFD.Text = "Google Apps for your Domain";
            // 
            // chk_AllUsers
            // 
            this.chk_AllUsers.AutoSize = true;
            this.chk_AllUsers.Location = new System.Drawing.Point(15, 90);
            this.chk_AllUsers.Name = "chk_AllUsers";
            this.chk_AllUsers.Size = new System.Drawing.Size(140, 17);
            this.chk_AllUsers.TabIndex = 5;
            this.chk_AllUsers.Text = "Save for all users";
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(195, 115);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(75, 23);
            this.btn_Save.TabIndex = 6;
            this.btn_Save.Text = "Save";
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // frm_main
            // 
            this.AcceptButton = this.btn_Save;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 150);
            this.Controls.Add(this.lbl_Domain);
            this.Controls.Add(this.txt_Domain);
            this.Controls.Add(this.lbl_Protocol);
            this.Controls.Add(this.cmb_Protocol);
            this.Controls.Add(this.chk_GAFD);
            this.Controls.Add(this.chk_AllUsers);
            this.Controls.Add(this.btn_Save);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frm_main";
            this.Text = "MailTo Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_Domain;
        private System.Windows.Forms.TextBox txt_Domain;
        private System.Windows.Forms.Label lbl_Protocol;
        private System.Windows.Forms.ComboBox cmb_Protocol;
        private System.Windows.Forms.CheckBox chk_GAFD;
        private System.Windows.Forms.CheckBox chk_AllUsers;
        private System.Windows.Forms.Button btn_Save;
    }
}
