/*
 * Rebuilds a solution's project list from a flat list of file paths. Each path containing
 * project.txt marks a folder whose project.txt is deserialized from DataContract XML into a
 * Project. The results are wrapped in a ProjectList in path order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Runtime.Serialization;
using AlvaRix.Domain;
using System.IO;

namespace AlvaRix.Infrastructure
{
    public class LoadProjectListAction
    {
        public ProjectList LoadProjectList(string[] files)
        {
            return new ProjectList(GetProjects(files), new EntityID(4));
        }

        private List<Project> GetProjects(string[] files)
        {
            var dirPathes = GetProjectDirectoryPathes(files);
            var list = new List<Project>();
            foreach (var path in dirPathes)
            {
                var project = LoadProject(path);
                list.Add(project);
            }
            return list;
        }

        private List<string> GetProjectDirectoryPathes(string[] files)
        {
            // This is a substring match on the whole path. A path listed twice yields its project
            // twice, and no match gives an empty list.
            return files.Where(s => s.Contains("project.txt")).Select(s=>Path.GetDirectoryName(s)).ToList();
        }

        
        private Project LoadProject(string path)
        {
            var dataContractSerializer = new DataContractSerializer(typeof(Project));

            var txtPath = Path.Combine(path, "project.txt");

            object project = null;
            // A missing or malformed project.txt throws here, which stops the whole list from
            // loading.
            using (XmlReader reader = XmlReader.Create(txtPath))
            {
                 project = dataContractSerializer.ReadObject(reader);
            }

            return (Project)project;
        }
    }
}
