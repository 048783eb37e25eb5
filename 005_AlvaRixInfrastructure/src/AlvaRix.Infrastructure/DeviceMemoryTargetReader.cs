/*
 * Looks up a product's entry in the device memory JSON data and returns its target paths or its
 * count for one memory type. Each public call reloads the data, scans Patterns in order and uses
 * the first entry whose Product equals the key. A key with no match raises KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AlvaRix.Domain;
using BRIVIRIOFlux;

namespace AlvaRix.Infrastructure
{
    public class DeviceMemoryTargetReader
    {
        public string[] ReadTarget(DeviceMemoryType type, string key)
        {
            dynamic data = JsonReader.GetJsonData(ProgramFileName.DeviceMemoryFile);

            foreach(var pattern in data.Patterns)
            {
                // Only the first matching entry is used, so any later duplicate Product entries
                // are never read.
                if (pattern.Product != key) continue;

                return GetPathes(type, pattern);
            }

            throw new KeyNotFoundException();
        }
        public int ReadCount(DeviceMemoryType type, string key)
        {
            dynamic data = JsonReader.GetJsonData(ProgramFileName.DeviceMemoryFile);

            foreach (var pattern in data.Patterns)
            {
                if (pattern.Product != key) continue;

                return GetCount(type, pattern);
            }

            throw new KeyNotFoundException();
        }

        /// <summary>
        /// Each memory type maps to its own list in the entry. Any other type raises
        /// NotImplementedException.
        /// </summary>
        private string[] GetPathes(DeviceMemoryType type, dynamic item)
        {
            switch (type)
            {
                case DeviceMemoryType.CrossPointLoaderAndMaster:
                    return item.CrossPointTargets.ToObject<List<string>>().ToArray();
                case DeviceMemoryType.PLD:
                    return item.PresetTargets.ToObject<List<string>>().ToArray();

                case DeviceMemoryType.AT9000:
                    return item.PatternTargets.ToObject<List<string>>().ToArray();

                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// The dynamic field is converted to int at runtime, so a stored value that does not fit an
        /// int fails here.
        /// </summary>
        private int GetCount(DeviceMemoryType type, dynamic item)
        {
            switch (type)
            {
                case DeviceMemoryType.CrossPointLoaderAndMaster:
                    return item.CrossPointCount;
                case DeviceMemoryType.PLD:
                    return item.PresetCount;
                case DeviceMemoryType.AT9000:
                    return item.PatternCount;
                default:
                    throw new System.NotImplementedException();
            }
        }
    }
}
