// Stand-in for the Priritia Desktop Search application and its installer. The installer's part
// (/install or /install=LANGUAGE) registers the install folder and the UI language; the application
// would index and search, the stand-in records each argument it is asked, one a line, in commands.log.
using System;
using System.IO;
using Microsoft.Win32;

namespace Priritia.DesktopSearch
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

            if (args.Length == 1 && args[0].Split('=')[0] == "/install")
            {
                using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Priritia\Desktop Search"))
                {
                    key.SetValue("InstallDir", folder);
                    key.SetValue("UILanguage", args[0].Contains("=") ? args[0].Substring("/install=".Length) : "en");
                }

                return;
            }

            foreach (var argument in args)
            {
                Console.WriteLine(argument);
                File.AppendAllText(Path.Combine(folder, "commands.log"), argument + Environment.NewLine);
            }
        }
    }
}
