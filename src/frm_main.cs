using System;
using System.Windows.Forms;

namespace MailTo
{
    public partial class frm_main : Form
    {
        private Settings Main_Settings;

        /// <summary>
        /// Shows the values the given Settings read, machine-wide first, then this user's, as
        /// Program picks them. Protocol falls back to "https" where neither is set.
        /// </summary>
        public frm_main(Settings Main_Settings)
        {
            InitializeComponent();
            this.Main_Settings = Main_Settings;

            txt_Domain.Text = (Main_Settings.LM_Key_Domain ?? Main_Settings.CU_Key_Domain)?.ToString();
            cmb_Protocol.SelectedItem = (Main_Settings.LM_Key_Protocol ?? Main_Settings.CU_Key_Protocol ?? "https").ToString();
            chk_GAFD.Checked = (Main_Settings.LM_Key_GAFD ?? Main_Settings.CU_Key_GAFD)?.ToString() == "true";
        }

        /// <summary>
        /// GAFD is saved as the lowercase "true" or "false", since SendEmail tests GAFD == "true".
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            Main_Settings.Set(new string[] { txt_Domain.Text, cmb_Protocol.Text, chk_GAFD.Checked ? "true" : "false" }, chk_AllUsers.Checked);
            Close();
        }
    }
}
