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

            string visualConstructor = "";
            if (arguments.Length >= 1)
            {
                visualConstructor = arguments[0];
            }

            string argument2 = "";
            if (arguments.Length >= 2)
            {
                argument2 = arguments[1];
            }

            string argument3 = "";
            if (arguments.Length >= 3)
            {
                argument3 = arguments[2];
            }

            form.Subscribe(visualConstructor, argument2, argument3);
            Application.Run(form);
        }
    }
}
