/*
 * Wraps a caller-supplied function that maps a received frame to a reply; Run stores the reply and
 * sets IsSendMessage whenever the reply differs from string.Empty.
 */
using System;

namespace BRIVIRIO.IO.Server
{
    internal class ReceiveMessageProcess
    {
        private Func<string, string> Function { get; set; }
        public string SendMessage { get; set; }
        public bool IsSendMessage { get; set; }

        public ReceiveMessageProcess(Func<string, string> function)
        {
            Function = function;
        }

        public void Run(string message)
        {
            SendMessage = Function.Invoke(message);
            if (SendMessage != string.Empty)
            {
                IsSendMessage = true;
            }
            return;
        }
    }
}
