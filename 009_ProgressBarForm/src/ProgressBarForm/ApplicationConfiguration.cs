using System.Windows.Forms;

namespace ProgressBarForm
{
    /// <summary>
    /// .NET 6+ generates this class; on .NET Framework it is written here.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
