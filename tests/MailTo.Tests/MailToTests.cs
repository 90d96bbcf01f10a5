/*
 * Drives the settings window inside the test process and runs MailTo.exe under mono as a child
 * process to see what it does with a mailto link. Every test reads and writes the same registry,
 * so each one clears or overwrites the values it depends on before acting. Values are written
 * either through Settings.Set or directly with Registry.SetValue. Helpers then start MailTo.exe
 * and either capture the URL it hands to the http handler or check that it keeps running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace MailTo.Tests
{
    /// <summary>
    /// Run with HOME and MONO_REGISTRY_PATH at temporary folders (README), so the registry here is
    /// the tests' own, and the MailTo.exe that a test starts reads it too.
    /// </summary>
    public class MailToTests
    {
        private const string Link = "mailto:someone@example.com?subject=Hi&body=Hello";
        private const string EncodedLink = "mailto%3Asomeone%40example.com%3Fsubject%3DHi%26body%3DHello";
        private const string CU_MailTo = @"HKEY_CURRENT_USER\SOFTWARE\MailTo\";

        [Theory]
        [InlineData(false, @"HKEY_CURRENT_USER\")]
        [InlineData(true, @"HKEY_LOCAL_MACHINE\")]
        public void SettingsWindowSavesSettingsAndRegistersHandler(bool AllUsers, string Hive)
        {
            // A fresh random domain, so the assertion cannot pass on a value left by an earlier
            // run.
            string Domain = Guid.NewGuid().ToString("N") + ".example";
            frm_main Window = new frm_main(new Settings());
            // Button.PerformClick raises Click only when the button can be selected, which needs
            // the form to be shown.
            Window.Show();
            Window.Controls["txt_Domain"].Text = Domain;
            ((ComboBox)Window.Controls["cmb_Protocol"]).SelectedItem = "http";
            ((CheckBox)Window.Controls["chk_GAFD"]).Checked = true;
            ((CheckBox)Window.Controls["chk_AllUsers"]).Checked = AllUsers;
            ((Button)Window.Controls["btn_Save"]).PerformClick();

            // A shown, non-modal form is disposed by Close, so this proves the Save handler ran
            // through to its end.
            Assert.True(Window.IsDisposed);
            Settings Saved = new Settings();
            Assert.Equal(Domain, AllUsers ? Saved.LM_Key_Domain : Saved.CU_Key_Domain);
            Assert.Equal("http", AllUsers ? Saved.LM_Key_Protocol : Saved.CU_Key_Protocol);
            Assert.Equal("true", AllUsers ? Saved.LM_Key_GAFD : Saved.CU_Key_GAFD);
            // Saving also registers the current process's own executable as the mailto open
            // command in the chosen hive, with the link passed as the quoted "%1".
            Assert.Equal("\"" + Environment.GetCommandLineArgs()[0] + "\" \"%1\"", Registry.GetValue(Hive + @"SOFTWARE\Classes\mailto\shell\open\command", "", null));
        }

        [Fact]
        public void SettingsWindowShowsMachineValuesOverUserValues()
        {
            // Every field differs between the two hives, so each control reveals which hive it was
            // filled from.
            new Settings().Set(new string[] { "user.example", "https", "false" }, false);
            new Settings().Set(new string[] { "machine.example", "http", "true" }, true);

            using (frm_main Window = new frm_main(new Settings()))
            {
                Assert.Equal("machine.example", Window.Controls["txt_Domain"].Text);
                Assert.Equal("http", Window.Controls["cmb_Protocol"].Text);
                Assert.True(((CheckBox)Window.Controls["chk_GAFD"]).Checked);
            }
        }

        /// <summary>
        /// The browser's command takes the URL in place of "%1", or after it where it has none.
        /// </summary>
        [Theory]
        [InlineData("true", " \"%1\"", "https://mail.google.com/a/example.org/?extsrc=mailto&url=" + EncodedLink)]
        [InlineData("false", "", "https://mail.google.com/?extsrc=mailto&url=" + EncodedLink)]
        public void LinkOpensGmailComposeInDefaultBrowser(string GAFD, string BrowserArgument, string ComposeURL)
        {
            // The GAFD "true" case expects the domain in the path (/a/example.org/); the "false"
            // case expects no domain at all.
            ClearSettings();
            new Settings().Set(new string[] { "example.org", "https", GAFD }, false);

            Assert.Equal(ComposeURL, OpenLink(BrowserArgument));
        }

        [Fact]
        public void LinkUsesMachineValuesThenUserValuesThenHttps()
        {
            ClearSettings();
            new Settings().Set(new string[] { "user.example", "http", "false" }, false);
            new Settings().Set(new string[] { "machine.example", "https", "true" }, true);
            Assert.StartsWith("https://mail.google.com/a/machine.example/?", OpenLink(" \"%1\""));

            // Only user values are left and none of them is Protocol, so the expected "https" here
            // comes from the fallback.
            ClearSettings();
            Registry.SetValue(CU_MailTo, "Domain", "user.example");
            Registry.SetValue(CU_MailTo, "GAFD", "true");
            Assert.StartsWith("https://mail.google.com/a/user.example/?", OpenLink(" \"%1\""));
        }

        [Fact]
        public void LinkBeforeDomainOrGAFDIsSetOpensSettingsWindow()
        {
            ClearSettings();
            AssertLinkOpensWindow();

            // Domain alone is still not enough; with GAFD missing, MailTo.exe should open the
            // window again.
            Registry.SetValue(CU_MailTo, "Domain", "example.org");
            AssertLinkOpensWindow();
        }

        private static void ClearSettings()
        {
            // The false argument stops DeleteSubKeyTree from throwing when the key is already
            // absent.
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\MailTo", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\MailTo", false);
        }

        /// <summary>
        /// Mono writes registry values to its files a few seconds late; MailTo.exe must read them now.
        /// </summary>
        private static Process StartMailTo()
        {
            foreach (RegistryKey Hive in new RegistryKey[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                foreach (string Key in new string[] { @"SOFTWARE\MailTo", @"SOFTWARE\Classes\http\shell\open\command" })
                {
                    Hive.OpenSubKey(Key)?.Flush();
                }
            }
            // The link is quoted so it reaches MailTo.exe as a single argument.
            ProcessStartInfo StartInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MailTo.exe") + "\" \"" + Link + "\"");
            StartInfo.UseShellExecute = false;
            return Process.Start(StartInfo);
        }

        /// <summary>
        /// Registers a default browser that writes the URL it is given into a file, and returns that URL.
        /// </summary>
        private static string OpenLink(string BrowserArgument)
        {
            string URLFile = Path.GetTempFileName();
            // sh -c receives the URL as $0, either in place of "%1" or appended after the command
            // when BrowserArgument is empty.
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\Classes\http\shell\open\command", "", "/bin/sh -c 'echo \"$0\" > " + URLFile + "'" + BrowserArgument);
            Assert.True(StartMailTo().WaitForExit(30000));
            // The handler may still be writing after MailTo.exe exits, so this polls for up to 100
            // × 100 ms = 10 s until the file is non-empty; Trim then drops the newline that echo
            // adds.
            for (int Tries = 0; Tries < 100 && new FileInfo(URLFile).Length == 0; Tries++)
            {
                System.Threading.Thread.Sleep(100);
            }
            return File.ReadAllText(URLFile).Trim();
        }

        private static void AssertLinkOpensWindow()
        {
            Process MailToProcess = StartMailTo();
            // A process still running after 5 s is read as the settings window being open; it is
            // killed so it does not outlive the test.
            Assert.False(MailToProcess.WaitForExit(5000));
            MailToProcess.Kill();
        }
    }
}
