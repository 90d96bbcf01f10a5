/*
 * Entry point that either shows the settings form or opens one mailto link. With no argument it
 * runs frm_main. With an argument it takes Domain, Protocol and GAFD from the registry values
 * Settings loaded, preferring machine-wide over current-user, and hands cmdLine[1] to
 * NewEmail.SendEmail. If Domain or GAFD is missing in both places, it runs the form instead of
 * sending.
 */
using System;
using System.Windows.Forms;

namespace MailTo
{
    static class MailTo
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Settings Main_Settings = new Settings();
            // Arguments Passed appear to be this
            // MailTo.exe [mailtolink]
            string[] cmdLine = System.Environment.GetCommandLineArgs();

            // GetCommandLineArgs puts the program path at index 0, so a length of 1 means no link
            // was passed; only index 1 is used, and any further arguments are ignored.
            if (cmdLine.Length == 1)
            {
                Application.Run(new frm_main(Main_Settings));
                return;
            }
            else
            {
                if(Main_Settings.LM_Key_Domain == null)
                {
                    if (Main_Settings.CU_Key_Domain == null)
                    {
                        Application.Run(new frm_main(Main_Settings));
                        return;
                    }
                    else
                    {
                        Main_Settings.Domain = Main_Settings.CU_Key_Domain.ToString();
                    }
                }
                else
                {
                    Main_Settings.Domain = Main_Settings.LM_Key_Domain.ToString();
                }

                // Protocol is the only setting with a fallback: when neither hive has it, it
                // becomes https.
                if (Main_Settings.LM_Key_Protocol == null)
                {
                    if (Main_Settings.CU_Key_Protocol == null)
                    {
                        Main_Settings.Protocol = "https";
                    }
                    else
                    {
                        Main_Settings.Protocol = Main_Settings.CU_Key_Protocol.ToString();
                    }
                }
                else
                {
                    Main_Settings.Protocol = Main_Settings.LM_Key_Protocol.ToString();
                }

                // Domain is required before this point even when GAFD turns out not to be "true"
                // and SendEmail never uses it.
                if (Main_Settings.LM_Key_GAFD == null)
                {
                    if (Main_Settings.CU_Key_GAFD == null)
                    {
                        Application.Run(new frm_main(Main_Settings));
                        return;
                    }
                    else
                    {
                        Main_Settings.GAFD = Main_Settings.CU_Key_GAFD.ToString();
                    }
                }
                else
                {
                    Main_Settings.GAFD = Main_Settings.LM_Key_GAFD.ToString();
                }

                // The link is passed exactly as received; SendEmail does all the encoding.
                NewEmail SendMail = new NewEmail(cmdLine[1]);
                SendMail.SendEmail(Main_Settings.Domain, Main_Settings.Protocol, Main_Settings.GAFD);
            }
        }
    }
}
