/*
 * Starts a Windows Forms app whose single form gets a pipe name, title and caption from the
 * command line.
 */
using System;
using System.Windows.Forms;

namespace ProgressBarForm
{
    static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] arguments)
        {
            ApplicationConfiguration.Initialize();

            Form1 form = new Form1();

            // Arguments are positional and optional, and any missing one stays an empty string, so
            // one argument leaves the title and caption empty.
            string pipeName = "";
            if (arguments.Length >= 1)
            {
                pipeName = arguments[0];
            }

            string title = "";
            if (arguments.Length >= 2)
            {
                title = arguments[1];
            }

            string caption = "";
            if (arguments.Length >= 3)
            {
                caption = arguments[2];
            }

            // Must come before Application.Run, which blocks until the form closes.
            form.Subscribe(pipeName, title, caption);
            Application.Run(form);
        }
    }
}
