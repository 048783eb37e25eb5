/*
 * Hands device settings to an external process over an anonymous outbound pipe. Send starts the
 * process with the pipe's client handle, then collects every settings path with its value and
 * writes them as one comma-joined text.
 */
using BRIVIRIO.Product;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;

namespace AlvaRix.Infrastructure
{
    class JsExeClient
    {
        public void Send(ProductModelUnit deviceSettings)
        {
            using (var pipe = new AnonymousPipeServerStream(PipeDirection.Out, HandleInheritability.Inheritable))
            {
                // The process is started before any data is written, so it has the handle it needs
                // to read from the pipe.
                JsExeProcessRunnner.Run(pipe.GetClientHandleAsString());

                var pathes = deviceSettings.GetPathes();

                var pairs = new List<(string, dynamic)>();

                foreach (var path in pathes)
                {
                    dynamic value = deviceSettings.GetValue(path);

                    pairs.Add((path, value));
                }

                Write(pipe, pairs);
            }                
        }

        void Write(AnonymousPipeServerStream stream, List<(string, dynamic)> list)
        {
            // Paths and values are flattened alternately, so ("a",1) and ("b",2) give "a,1,b,2".
            var stringToSend = string.Join(",", list.Select(s => string.Join(",", s.Item1, s.Item2)));

            // Disposing the writer flushes the text and closes the pipe stream.
            using (StreamWriter writer = new StreamWriter(stream))
            {
                writer.Write(stringToSend);
            }
        }
        }
}
