using System;
using System.IO;
using System.IO.Pipes;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ProgressBarForm
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the title and caption, then serves the named pipe: one connection per message,
        /// "Maximum=n" sets the bar's maximum, "Count" adds one, "Close" closes the form.
        /// </summary>
        public void Subscribe(string pipeName, string title, string caption)
        {
            Text = title;
            captionLabel.Text = caption;

            Task.Run(() =>
            {
                // The next instance listens before the current one is closed, so that no message is lost between them.
                var server = new NamedPipeServerStream(pipeName, PipeDirection.In, NamedPipeServerStream.MaxAllowedServerInstances);
                while (true)
                {
                    server.WaitForConnection();
                    var next = new NamedPipeServerStream(pipeName, PipeDirection.In, NamedPipeServerStream.MaxAllowedServerInstances);
                    string message;
                    using (var reader = new StreamReader(server))
                    {
                        message = reader.ReadLine();
                    }
                    server = next;

                    if (message == null) continue;
                    while (!IsHandleCreated) System.Threading.Thread.Sleep(10);
                    Invoke(new Action(() => Receive(message)));
                    if (message == "Close") return;
                }
            });
        }

        private void Receive(string message)
        {
            if (message.StartsWith("Maximum="))
            {
                progressBar.Maximum = int.Parse(message.Substring("Maximum=".Length));
            }
            else if (message == "Count")
            {
                if (progressBar.Value < progressBar.Maximum) progressBar.Value++;
            }
            else if (message == "Close")
            {
                Close();
            }
        }
    }
}
