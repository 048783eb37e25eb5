/*
 * Rebuilds a solution's device group list from a flat list of file paths. Each path containing
 * deviceGroup.txt marks a folder whose deviceGroup.txt is read as DataContract XML into one
 * DeviceGroup. The groups are wrapped in a DeviceGroupList in path order.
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
    public class LoadDeviceGroupListAction
    {
        public DeviceGroupList LoadDeviceGroupList(string[] files)
        {
            return new DeviceGroupList(GetDeviceGroups(files), new EntityID(4));
        }

        private List<DeviceGroup> GetDeviceGroups(string[] files)
        {
            var dirPathes = GetDeviceGroupDirectoryPathes(files);
            var list = new List<DeviceGroup>();
            foreach(var path in dirPathes)
            {
                var deviceGroup = LoadDeviceGroup(path);
                list.Add(deviceGroup);
            }
            return list;
        }

        private List<string> GetDeviceGroupDirectoryPathes(string[] files)
        {
            // This is a substring test on the whole path. A path listed twice yields its group
            // twice, and an array with no match gives an empty list.
            return files.Where(s => s.Contains("deviceGroup.txt")).Select(s => Path.GetDirectoryName(s)).ToList();
        }

        private DeviceGroup LoadDeviceGroup(string path)
        {
            var dataContractSerializer = new DataContractSerializer(typeof(DeviceGroup));

            var txtPath = Path.Combine(path, "deviceGroup.txt");

            object deviceGroup = null;
            // A missing or malformed deviceGroup.txt throws here, which stops the whole list from
            // loading.
            using (XmlReader reader = XmlReader.Create(txtPath))
            {
                 deviceGroup = dataContractSerializer.ReadObject(reader);
            }

            return (DeviceGroup)deviceGroup;
        }
    }
}
