/*
 * Sends progress commands over a named pipe to a progress bar form running in another process.
 * SetMaximum, AddCount and CloseForm each open a fresh client connection to PipeName, wait up to
 * Timeout milliseconds to connect, write one text line and dispose the pipe. Timeout,
 * invalid-operation and I/O failures are caught and recorded in IsTimeout, which is never cleared.
 * Callers can check it after any sequence of calls to learn that at least one command failed.
 */
using AlvaRix.Domain;
using System.IO.Pipes;

namespace AlvaRix.Infrastructure;

public class ProgressBarFormProcessClient : IProgressBarFormProcessClient
{
    public string PipeName { get; private set; }
    public bool IsTimeout { get; private set; }

    /// <summary>
    /// Connect timeout in milliseconds, shared by all three commands.
    /// </summary>
    private readonly int Timeout = 5000;
    public ProgressBarFormProcessClient(string pipeName)
    {

        PipeName = pipeName;
    }

    public void SetMaximum(int maximum)
    {
        try
        {
            using (NamedPipeClientStream namedPipeClientStream = new NamedPipeClientStream(PipeName))
            {
                namedPipeClientStream.Connect(Timeout);
                using (StreamWriter sw = new StreamWriter(namedPipeClientStream))
                {
                    // The line has the form Maximum=<n>, e.g. Maximum=10.
                    sw.WriteLineAsync("Maximum=" + maximum.ToString());
                }
            }
        }
        catch (TimeoutException)
        {
            IsTimeout = true;
            return;
        }
        catch (InvalidOperationException)
        {
            IsTimeout = true;
            return;
        }
        catch (IOException)
        {
            IsTimeout = true;
            return;
        }
    }

    public void AddCount()
    {
        try
        {
            using (NamedPipeClientStream namedPipeClientStream = new NamedPipeClientStream(PipeName))
            {
                namedPipeClientStream.Connect(Timeout);
                using (StreamWriter sw = new StreamWriter(namedPipeClientStream))
                {
                    // A bare Count line with no value, sent once per call.
                    sw.WriteLineAsync("Count");
                }
            }
        }
        catch (TimeoutException)
        {
            IsTimeout = true;
            return;
        }
        catch (InvalidOperationException)
        {
            IsTimeout = true;
            return;
        }
        catch (IOException)
        {
            IsTimeout = true;
            return;
        }
    }

    public void CloseForm()
    {
        try
        {
            using (NamedPipeClientStream namedPipeClientStream = new NamedPipeClientStream(PipeName))
            {
                namedPipeClientStream.Connect(Timeout);
                using (StreamWriter sw = new StreamWriter(namedPipeClientStream))
                {
                    // Written as the line Close. A failure here also only sets IsTimeout, so a
                    // caller that needs the form closed must check that flag.
                    sw.WriteLineAsync("Close");
                }
            }
        }
        catch (TimeoutException)
        {
            IsTimeout = true;
            return;
        }
        catch (InvalidOperationException)
        {
            IsTimeout = true;
            return;
        }
        catch (IOException)
        {
            IsTimeout = true;
            return;
        }
    }
}
