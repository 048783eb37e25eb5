/*
 * Saves a whole solution as a folder tree. The destination's solution ID folder holds
 * solution.txt, each project folder inside it holds project.txt, and each device folder inside
 * that holds device.txt, its property file and its memory folders.
 */
using AlvaRix.Domain;
using System.Runtime.Serialization;
using System.Xml;

namespace AlvaRix.Infrastructure
{
    public class SaveSolutionAction
    {
        private SaveProjectAction SaveProjectAction { get; set; }

        public SaveSolutionAction(SaveProjectAction saveProjectAction) {
            this.SaveProjectAction = saveProjectAction;
        }

        public void SaveSolution(string distinationDirectory, SolutionDevicesSettings solutionDevicesSettings, Solution solution) {
            // CreateDirectory also makes any missing parent folders, and it returns the folder if
            // it already exists.
            var directoryName = Directory.CreateDirectory(Path.Combine(distinationDirectory, solution.ID)).FullName;
            WriteSolutionFile(directoryName, solution);
            SaveProjects(directoryName, solutionDevicesSettings);
        }

        private void WriteSolutionFile(string derectoryName, Solution solution) {
            var serializer = new DataContractSerializer(typeof(Solution));
            using (XmlWriter writer = XmlWriter.Create(Path.Combine(derectoryName, "solution.txt"))) {
                serializer.WriteObject(writer, solution);
            }
        }

        private void SaveProjects(string derectoryName, SolutionDevicesSettings solutionDevicesSettings) {
            // Projects come from the settings object, not from the Solution instance serialized
            // above.
            foreach (var project in solutionDevicesSettings.Projects) {
                this.SaveProjectAction.SaveProject(derectoryName, project, solutionDevicesSettings);
            }
        }

        private DirectoryInfo CreateDirectory(Project project) {
            return Directory.CreateDirectory(project.ID);
        }
    }
}
