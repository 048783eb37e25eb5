/*
 * Launches node.exe from the 32-bit Program Files folder, passing the given pipe handle as its
 * only argument.
 */
using BRIVIRIO.Product;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;

namespace AlvaRix.Infrastructure
{
    static class JsExeProcessRunnner
    {
        public static void Run(string handle)
        {
            var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "node.exe");
            var startInfo = new ProcessStartInfo(filePath);

            var arguments = new string[] { handle};

            foreach (var argument in arguments)
            {
                // ArgumentList quotes each entry as needed, so a handle string passes intact.
                startInfo.ArgumentList.Add(argument);
            }

            // The process is not waited on.
            var process = Process.Start(startInfo);
        }
    }
}
