// Stand-in for WMI's ManagementClass, a Windows service that these machines lack. It holds only
// what NewEmail calls: Win32_Process.Create, which starts a command line as a new process.
using System.Diagnostics;

namespace System.Management
{
    public class ManagementClass
    {
        private string ClassName;

        public ManagementClass(string path)
        {
            ClassName = path;
        }

        /// <summary>
        /// Win32_Process.Create: args[0] is the command line, the program (quoted or bare) then its
        /// arguments. The new process id goes into args[3] and 0 is returned, as WMI does.
        /// </summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            if (ClassName != "Win32_Process" || methodName != "Create")
            {
                throw new NotSupportedException(ClassName + "." + methodName);
            }

            string CommandLine = ((string)args[0]).Trim();
            int ProgramEnd = CommandLine.StartsWith("\"") ? CommandLine.IndexOf('"', 1) + 1 : CommandLine.IndexOf(' ');
            if (ProgramEnd <= 0)
            {
                ProgramEnd = CommandLine.Length;
            }

            ProcessStartInfo StartInfo = new ProcessStartInfo(CommandLine.Substring(0, ProgramEnd).Trim('"'), CommandLine.Substring(ProgramEnd).Trim());
            StartInfo.UseShellExecute = false;
            args[3] = (uint)Process.Start(StartInfo).Id;
            return 0u;
        }
    }
}
