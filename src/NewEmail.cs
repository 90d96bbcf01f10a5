/*
 * Turns a mailto link into a web compose address on the host in Gmail_URL and opens it with the
 * browser registered for http links. The constructor stores the link in SendURL. SendEmail
 * percent-encodes it and builds the web address from the protocol, an optional domain path and
 * Compose_cmd. It then calls GetDefaultBrowser, which fills DefaultBroswer from the current-user
 * key or else the machine-wide one. The address goes into that browser command, which is started
 * through WMI's Win32_Process.Create.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.Management;

namespace MailTo
{
    public class NewEmail
    {

        /// <summary>
        /// The default value of these keys is the command line used to open http links; the
        /// current-user key is read first.
        /// </summary>
        private string DefBrowserLocCU = @"HKEY_CURRENT_USER\Software\Classes\http\shell\open\command";
        private string DefBrowserLocLM = @"HKEY_LOCAL_MACHINE\Software\Classes\http\shell\open\command";

        [Obsolete("Member To is obsolete", false)]
        public string To;
        [Obsolete("Member cc is obsolete", false)]
        public string cc;
        [Obsolete("Member bcc is obsolete", false)]
        public string bcc;
        [Obsolete("Member subject is obsolete", false)]
        public string subject;
        [Obsolete("Member body is obsolete", false)]
        public string body;
        // Format should be url?extsrc=mailto&url=
        public string Compose_cmd = "?extsrc=mailto&url=";

        /// <summary>
        /// Holds the raw mailto link until SendEmail replaces it with the built web address, so a
        /// second SendEmail call would encode that address instead of the link.
        /// </summary>
        public string SendURL;

        public string Gmail_URL = "mail.google.com";
        /// <summary>
        /// Stays null when neither registry key has a value, and SendEmail then returns without
        /// launching anything.
        /// </summary>
        private string DefaultBroswer;

        private object BrowserCheck;

        public string Browser_CMD;

        public NewEmail(string Mailto_Link)
        {
            SendURL = Mailto_Link;
        }

        [Obsolete("This constructor is obsolete, No need to rebuild the url for google", true)]
        public NewEmail(string ToField, string ccField, string bccField, string subjectField, string BodyField)
        {
            To = ToField;
            cc = ccField;
            bcc = bccField;
            subject = subjectField;
            body = BodyField;
            BrowserCheck = Registry.GetValue(DefBrowserLocCU, "", null);

            if (BrowserCheck == null)
            {
                BrowserCheck = Registry.GetValue(DefBrowserLocLM, "", null);
                if (BrowserCheck == null)
                {
                    return;
                }
                else
                {
                    DefaultBroswer = BrowserCheck.ToString();
                }
            }
            else
            {
                DefaultBroswer = BrowserCheck.ToString();
            }


        }

        public void GetDefaultBrowser()
        {

            // GetValue with a null default returns null for a missing key or value, so null falls
            // through to the machine-wide key; if neither is found, DefaultBroswer keeps its
            // earlier value.
            BrowserCheck = Registry.GetValue(DefBrowserLocCU, "", null);

            if (BrowserCheck == null)
            {
                BrowserCheck = Registry.GetValue(DefBrowserLocLM, "", null);
                if (BrowserCheck == null)
                {
                    return;
                }
                else
                {
                    DefaultBroswer = BrowserCheck.ToString();
                }
            }
            else
            {
                DefaultBroswer = BrowserCheck.ToString();
            }
        }

        public void SendEmail(string Domain, string Protocol, string GAFD)
        {
            // Escaping the whole link, including its colon, ? and &, keeps the link's own query
            // from being read as parameters of the web address; mailto:x becomes mailto%3Ax.
            string EncodedLink = Uri.EscapeDataString(SendURL);
            // Only the exact string "true" adds the /a/{Domain} segment, giving
            // {Protocol}://{Gmail_URL}/a/{Domain}/{Compose_cmd}{encoded link}; any other value,
            // "True" included, leaves that segment out.
            if (GAFD == "true")
            {
                SendURL = Protocol + "://" + Gmail_URL + "/a/" + Domain + "/" + Compose_cmd + EncodedLink;
            }
            else
            {
                SendURL = Protocol + "://" + Gmail_URL + "/" + Compose_cmd + EncodedLink;
            }
            // get the default browser
            GetDefaultBrowser();
            // With no browser registered there is nothing to open the link in
            if (DefaultBroswer == null)
            {
                return;
            }
            // Keep quotes in the link from ending the quoted argument
            string QuotedURL = SendURL.Replace("\"", "%22");
            // Check to see if the command is %1
            if (DefaultBroswer.Contains("%1"))
            {
                Browser_CMD = DefaultBroswer.Replace("%1", QuotedURL);
            }
            else
            {
                Browser_CMD = DefaultBroswer + " \"" + QuotedURL.Trim() + "\"";
            }


            ManagementClass oMClass = new ManagementClass("Win32_Process");

            // Launch the process with the WMI class Win32_Process.
            object[] methodArgs = { Browser_CMD, null, null, 0 };
            // Win32_Process.Create takes the command line, working directory, startup settings and
            // an out process id; its return code is not read here.
            oMClass.InvokeMethod("Create", methodArgs);
        }

    }
}
