/*
 * Saves one project as a folder named by the project ID inside the solution folder. It writes the
 * project's XML project.txt, then each device the settings extract for that project ID into device
 * folders beneath it.
 */
using AlvaRix.Domain;
using System.Runtime.Serialization;
using System.Xml;

namespace AlvaRix.Infrastructure
{

    public class SaveProjectAction
    {
        private SaveDeviceAction SaveDeviceAction { get; set; }

        public SaveProjectAction(SaveDeviceAction saveDeviceAction) {
            this.SaveDeviceAction = saveDeviceAction;
        }

        public void SaveProject(string derectory, Project project, SolutionDevicesSettings solutionDevicesSettings) {
            var projectDirectory = CreateProjectDirectory(derectory, project);
            var directoryName = projectDirectory.FullName;
            WriteProjectFile(directoryName, project);
            // The project file is written first; its devices are then saved through the shared
            // device action under the project's own folder rather than the solution folder.
            SaveExtractDevice(directoryName, project, solutionDevicesSettings);

        }

        private DirectoryInfo CreateProjectDirectory(string directory, Project project) {
            var directoryName = Path.Combine(directory, project.ID);
            return Directory.CreateDirectory(directoryName);
        }

        private void WriteProjectFile(string derectoryName, Project project) {
            var outPutPath = Path.Combine(derectoryName, "project.txt");
            var serializer = new DataContractSerializer(typeof(Project));

            using (XmlWriter writer = XmlWriter.Create(outPutPath)) {
                serializer.WriteObject(writer, project);
            }
        }


        private void SaveExtractDevice(string derectoryName, Project project, SolutionDevicesSettings solutionDevicesSettings) {
            // Only the devices that ExtractDevice returns for this project ID are saved here.
            foreach (var device in solutionDevicesSettings.ExtractDevice(project.ID)) {
                this.SaveDeviceAction.SaveDevice(derectoryName, device);
            }
        }

    }
}
