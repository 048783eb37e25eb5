/*
 * Restarts the current executable with the same arguments under the Windows runas verb, which asks
 * for elevation through UAC. Any failure, including a declined prompt, is written to the console
 * rather than thrown, and the caller gets no sign of success or failure.
 */
using System.Diagnostics;
using System.Security.Principal;

namespace AlvaRix.Server
{
    internal static class AdminProcessRunner
    {
        public static void RunAs(string[] args)
        {
            try
            {
                /*-- 開始情報を生成します---------------------*/
                var path = Process.GetCurrentProcess().MainModule.FileName;
                var info = new ProcessStartInfo(path);

                /*--コマンドライン引数生成-----------------*/
                foreach (var arg in args)
                {
                    info.ArgumentList.Add(arg);
                }

                /*--プロセス開始-------------------------*/
                info.UseShellExecute = true;
                info.Verb = "runas";

                Process.Start(info);
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }
    }
}
