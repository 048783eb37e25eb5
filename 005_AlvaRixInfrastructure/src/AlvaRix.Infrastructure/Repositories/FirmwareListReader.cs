/*
 * Builds the firmware list from the folder tree under ProgramFolder.ModelSeriesWebPagesDirectory.
 * Every directory named model_data, at any depth, is scanned. Each subdirectory exactly two levels
 * below it becomes one Firmware, made from those two folder names.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AlvaRix.Infrastructure
{
    public class FirmwareListReader
    {
        public FirmwareList Read()
        {
            var firmwares = new List<Firmware>();
            var webPageDirs = Directory.GetDirectories(ProgramFolder.ModelSeriesWebPagesDirectory, "*", SearchOption.AllDirectories);

            // Path.GetFileName on a directory path returns its last segment, so this keeps
            // model_data folders at any depth.
            var modelDataDirs = webPageDirs.Where(s => Path.GetFileName(s) == "model_data").ToArray();

            for (var i = 0; i < modelDataDirs.Length; i++)
            {
                var modelDataDirectory = modelDataDirs[i];

                // Each path is made relative to model_data and split, and only two-segment paths
                // are kept. For example, model_data\X1\2.0 gives ("X1","2.0"), while model_data\X1
                // and model_data\X1\2.0\img are dropped.
                var versionDirs = Directory.GetDirectories(modelDataDirectory, "*", SearchOption.AllDirectories)
                    .Select(s => s.Replace(modelDataDirectory + Path.DirectorySeparatorChar, ""))
                    .Select(s => s.Split(Path.DirectorySeparatorChar))
                    .Where(s => s.Length == 2)
                    .Select(s => new KeyValuePair<string, string>(s[0], s[1]))
                    .GroupBy(s => s.Key);

                // The grouping only sets the output order: pairs come out grouped by their first
                // folder, with the groups in order of first appearance.
                foreach (var infos in versionDirs)
                {
                    foreach (var info in infos)
                    {
                        var firmware = new Firmware(info.Key, info.Value);
                        firmwares.Add(firmware);
                    }
                }
            }

            return new FirmwareList(firmwares);
        }
    }
}
