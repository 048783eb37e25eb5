/*
 * Relaunches the current executable with the same arguments through the shell's "runas" verb,
 * which asks Windows to start it elevated.
 */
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
                // Each argument is wrapped in double quotes, so one containing spaces stays a
                // single argument.
                startInfo.Arguments = string.Join(" ", args.Select(arg => "\"" + arg + "\""));
                startInfo.UseShellExecute = true;
                startInfo.Verb = "runas";
                Process.Start(startInfo);
            }
            catch (Exception e)
            {
                // A failure, such as a refused elevation prompt, is only printed to the console.
                System.Console.WriteLine(e.Message);
            }
        }
    }
}
