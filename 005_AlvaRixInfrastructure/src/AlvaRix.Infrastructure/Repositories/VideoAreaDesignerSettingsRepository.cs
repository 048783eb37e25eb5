/*
 * Stores video area designer settings as JSON in VideoAreaDesignerSettings.txt inside a settable
 * directory. Load reads that file from the given folder, and Save writes the current settings
 * back. Update and ChangeDirectory change only the in-memory state until the next Save.
 */
using AlvaRix.Domain;
using System.IO;
using Newtonsoft.Json;

namespace AlvaRix.Infrastructure
{
    public class VideoAreaDesignerSettingsRepository : IVideoAreaDesignerSettingsRepository
    {
        private readonly string FileName = "VideoAreaDesignerSettings.txt";
        
        private string DestinationDirectory { get; set; }

        /// <summary>
        /// The path is recomputed on each access, so after ChangeDirectory the next Save writes
        /// into the new folder.
        /// </summary>
        private string FilePath => Path.Combine(DestinationDirectory, FileName);

        private VideoAreaDesignerSettings VideoAreaDesignerSettings { get; set; }

        public VideoAreaDesignerSettingsRepository(string destinationDirectory,VideoAreaDesignerSettings videoAreaDesignerSettings)
        {
            DestinationDirectory = destinationDirectory;
            VideoAreaDesignerSettings = videoAreaDesignerSettings;
        }

        public void ChangeDirectory(string destinationDirectory)
        {
            DestinationDirectory = destinationDirectory;
        }

        public string GetDirectory()
        {
            return DestinationDirectory;
        }

        public VideoAreaDesignerSettings GetVideoAreaDesignerSettings()
        {
            return VideoAreaDesignerSettings;
        }

        public void Load(string solutionDirectoryPath)
        {
            // The directory is set before reading. If the file is missing or unreadable, the
            // exception leaves the new directory in place with the old settings. Unlike
            // SolutionDevicesSettingsRepository.Load, this uses the given folder itself, not its
            // parent.
            DestinationDirectory = solutionDirectoryPath;
            var videoAreaDesignerSettings = JsonConvert.DeserializeObject<VideoAreaDesignerSettings>(File.ReadAllText(FilePath));
            VideoAreaDesignerSettings = videoAreaDesignerSettings;
        }

        public void Save()
        {
            var jsonData = JsonConvert.SerializeObject(VideoAreaDesignerSettings);
            File.WriteAllText(FilePath, jsonData);
        }

        public void Update(VideoAreaDesignerSettings videoAreaDesignerSettings)
        {
            VideoAreaDesignerSettings = videoAreaDesignerSettings;
        }
    }
}
