using AlvaRix.Domain;
using AlvaRix.Infrastructure;

namespace AlvaRix.Application
{
    /// <summary>
    /// Writes which version events this build holds (VersionEventCollectedInfo) to the debug file directory.
    /// </summary>
    public class VersionEventCollectedInfoFile
    {
        private const string FileName = "VersionEventCollectedInfo.txt";

        public VersionEventCollectedInfoFile()
        {
            Directory.CreateDirectory(ProgramFolder.DedugFileDirectory);
            File.WriteAllLines(Path.Combine(ProgramFolder.DedugFileDirectory, FileName), VersionEventCollectedInfo.GetTextLines());
        }
    }
}
