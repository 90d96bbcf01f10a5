/*
 * Reads and writes the program's Domain, Protocol and GAFD registry values under SOFTWARE\MailTo,
 * in both the machine-wide and current-user hives. The constructor loads all six raw values once,
 * each null where absent, and Program.Main picks one value from each pair. Set writes one hive's
 * three values and registers the running executable as that hive's mailto open command.
 * ParseEmailString is marked obsolete as an error, so calls to it don't compile.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;

namespace MailTo
{
    public class Settings
    {

        private string Reg_DATA_LM = @"HKEY_LOCAL_MACHINE\SOFTWARE\MailTo\";
        private string Reg_DATA_CU = @"HKEY_CURRENT_USER\SOFTWARE\MailTo\";

        /// <summary>
        /// These fields hold raw registry values as object, so null can mark an unset value;
        /// callers convert them with ToString.
        /// </summary>
        public object LM_Key_Domain;
        public object CU_Key_Domain;

        public object LM_Key_Protocol;
        public object CU_Key_Protocol;

        public object LM_Key_GAFD;
        public object CU_Key_GAFD;

        // This for selecting the key to ues for sending new email
        public string Domain;
        public string Protocol;
        public string GAFD;

        public string BaseURL;

        private string[] LocalSettings = new string[3];

        /**
         * This member is Obsolete as of 3-2-2012
         */
        public string cc, bcc, sub, body, to;

        // This member is Obsolete as of 3-2-2012
        public string[] splitTo;
 

        public Settings()
        {
            // With a null default, GetValue returns null both when the key is missing and when the
            // value is, so callers can't tell these cases apart.
            LM_Key_Domain = Registry.GetValue(Reg_DATA_LM, "Domain", null);
            CU_Key_Domain = Registry.GetValue(Reg_DATA_CU, "Domain", null);

            LM_Key_Protocol = Registry.GetValue(Reg_DATA_LM, "Protocol", null);
            CU_Key_Protocol = Registry.GetValue(Reg_DATA_CU, "Protocol", null);

            LM_Key_GAFD = Registry.GetValue(Reg_DATA_LM, "GAFD", null);
            CU_Key_GAFD = Registry.GetValue(Reg_DATA_CU, "GAFD", null);
        }


        /// <summary>
        /// Settings must hold at least three entries, in the order domain, protocol, GAFD; fewer
        /// throws IndexOutOfRangeException.
        /// </summary>
        public void Set(string[] Settings, bool LocalMachine)
        {
            if (LocalMachine == true)
            {
                // Any exception here, not only a denied write, shows the permission message, and
                // values written before the failure stay in place.
                try
                {
                    // Use these to set the default for all users
                    Registry.SetValue(Reg_DATA_LM, "Domain", Settings[0], RegistryValueKind.String);
                    Registry.SetValue(Reg_DATA_LM, "Protocol", Settings[1], RegistryValueKind.String);
                    Registry.SetValue(Reg_DATA_LM, "GAFD", Settings[2], RegistryValueKind.String);
                    // Quoting both the executable path and %1 makes the shell pass the clicked
                    // link as one argument, which Program.Main reads as cmdLine[1].
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\mailto\shell\open\command", "", "\"" + System.Environment.GetCommandLineArgs()[0] + "\" \"%1\"");

                }
                catch (Exception)
                {
                    MessageBox.Show("You have insufficient permissions to apply these settings to all uesrs.", "Access Privilege Alert!");
                }
            }
            else
            {
                // Use these to set the default for the current user
                Registry.SetValue(Reg_DATA_CU, "Domain", Settings[0], RegistryValueKind.String);
                // This branch has no try, so a failed current-user write propagates to the caller.
                Registry.SetValue(Reg_DATA_CU, "Protocol", Settings[1], RegistryValueKind.String);
                Registry.SetValue(Reg_DATA_CU, "GAFD", Settings[2], RegistryValueKind.String);
                Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Classes\mailto\shell\open\command", "", "\"" + System.Environment.GetCommandLineArgs()[0] + "\" \"%1\"");
            }

            
        }
        /**
         * Obsolete as of 3-2-2012
         */
        [Obsolete("This method is obsolete, No longer a need to parse", true)]
        public NewEmail ParseEmailString(string Line)
        {
            if (Line.Contains("?"))
            {
                // Splitting on both ? and & leaves the scheme and address in splitTo[0] and puts
                // each query parameter in its own entry.
                splitTo = Line.Trim().Split(new char[2] { '?', '&' });
                foreach (string EmailSetting in splitTo)
                {
                    // bcc= is tested before cc= because every bcc= entry also contains cc= and
                    // would otherwise be stored in cc.
                    if (EmailSetting.Contains("bcc="))
                    {
                        bcc = EmailSetting;
                        continue;
                    }
                    if (EmailSetting.Contains("cc="))
                    {
                        cc = EmailSetting;
                        continue;
                    }
                    if (EmailSetting.Contains("subject="))
                    {
                        // The subject key is renamed to su; for example, mailto:x?subject=hi gives
                        // to = x and sub = su=hi.
                        sub = EmailSetting.Replace("subject=", "su=");
                        continue;
                    }
                    if (EmailSetting.Contains("body="))
                    {
                        body = EmailSetting;
                        continue;
                    }
                }
            }
            else
            {
                // Without a query, the text after the first colon is the address; a line with no
                // colon throws IndexOutOfRangeException.
                to = Line.Split(new char[1] { ':' })[1];
                return new NewEmail(to, "", "", "", "");
            }

            // Parameters that never appeared keep whatever value an earlier call left in these
            // fields.
            to = splitTo[0].Split(new char[1] { ':' })[1];
            return new NewEmail(to, cc, bcc, sub, body);
           
        }


        
    }
}
