namespace AlvaRix.Infrastructure
{
    using System;
    using System.Diagnostics;
    using System.IO;

    public class ExceptionWriter
    {
        [Conditional("DEBUG")]
        public static void Write(Exception ex)
        {
#if DEBUG
            if (!Directory.Exists(ProgramFolder.DedugFileDirectory))
            {
                Directory.CreateDirectory(ProgramFolder.DedugFileDirectory);
            }

            using (var fw = new StreamWriter(Path.Combine(ProgramFolder.DedugFileDirectory, FileName), true))
            {
                fw.WriteLine(ex.Message);
                fw.WriteLine(ex.StackTrace.ToString());
            }
#endif
        }

        static readonly string FileName = "Error.txt";
    }
}
