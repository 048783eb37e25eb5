/*
 * Starts the separate progress-bar form program, passing it this server's process id, a title and
 * a caption. It returns this server's own id, not the id of the child process.
 */
using AlvaRix.Infrastructure;
using System.Diagnostics;

namespace AlvaRix.Server
{
    internal static class ProgressBarFormProcessRunner
    {
        /// <summary>
        /// ProgressBar付きのフォームを出す
        /// </summary>
        /// <returns>今のprocessId</returns>
        public static int Run(string title = "", string caption = "")
        {
            var process = Process.GetCurrentProcess();
            var args = new string[]
            {
                process.Id.ToString(),
                title,
                caption
            };

            var fileName = ProgramFileName.ProgressBarFormFileName;

            ProcessStartInfo processStartInfo = new ProcessStartInfo(fileName);

            // Each argument is wrapped in double quotes and the results are joined by spaces. For
            // example, process 1234 with title A and caption B gives "1234" "A" "B", and the
            // default empty strings become a bare pair of quotes.
            processStartInfo.Arguments = string.Join(" ", args.Select(arg => "\"" + arg + "\""));

            Process.Start(processStartInfo);

            return process.Id;
        }
    }
}
