using System;
using System.Diagnostics;

namespace AlvaRix.Server
{
    internal static class AdminProcessRunner
    {
        public static void RunAs(string[] args)
        {
            try
            {
                var startInfo = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName);
                foreach (var arg in args)
                {
                    startInfo.ArgumentList.Add(arg);
                }
                startInfo.UseShellExecute = true;
                startInfo.Verb = "runas";
                Process.Start(startInfo);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }
    }
}
