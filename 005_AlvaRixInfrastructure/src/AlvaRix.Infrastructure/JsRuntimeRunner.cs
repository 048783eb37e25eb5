/*
 * Launches Node with the given arguments, then collects a text reply through GetMessage and hands
 * it back through the ref parameter.
 */
using System.Diagnostics;
using System.IO.Pipes;
using System.Text;

namespace AlvaRix.Infrastructure;

public class JsRuntimeRunner
{      
    public int Run(string[] args,ref string message)
    {
        var currentProcess = Process.GetCurrentProcess();
        var parentID = currentProcess.Id;
        parentID.ToString();
        var processInfo = new ProcessStartInfo(EnvironmentProgramPath.NodeExe);
        foreach (var arg in args)
        {
            // ArgumentList passes each entry as its own argument and quotes any path that contains
            // spaces.
            processInfo.ArgumentList.Add(arg);
        }
        var process = Process.Start(processInfo);
        message = GetMessage();
        return currentProcess.Id;
    }

    private string GetMessage()
    {
        var sb = string.Empty;
        using (AnonymousPipeServerStream pipe = new AnonymousPipeServerStream())
        {
            bool isBreak = false;
            // Reads up to 4096 bytes per pass and appends them as UTF-8 text until the accumulated
            // text contains a CRLF; the result keeps the CRLF and anything else read in that
            // chunk.
            while (isBreak == false)
            {
                if (pipe.CanRead)
                {
                    byte[] pipeBuffer = new byte[4096];
                    int readLength = pipe.Read(pipeBuffer, 0, pipeBuffer.Length);
                    sb += Encoding.UTF8.GetString(pipeBuffer, 0, readLength);
                    isBreak = sb.Contains("\r\n");
                }
            }
        }
        return sb;
    }
}
