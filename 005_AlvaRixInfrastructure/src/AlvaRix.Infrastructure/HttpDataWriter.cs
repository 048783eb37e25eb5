using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using static Newtonsoft.Json.JsonConvert;

namespace AlvaRix.Infrastructure
{
    using AlvaRix.Domain;

    public class HttpDataWriter
    {
        [Conditional("DEBUG")]
        public static void Write(string url, string dataString)
        {
#if DEBUG
            if (!Directory.Exists(ProgramFolder.DedugFileDirectory))
            {
                Directory.CreateDirectory(ProgramFolder.DedugFileDirectory);
            }

            if (!Validate(dataString))
            {
                return;
            }


            using (var fw = new StreamWriter(Path.Combine(ProgramFolder.DedugFileDirectory, FileName), true))
            {
                fw.WriteLine(url);
                fw.WriteLine(dataString);
            }
#endif
        }

        static bool Validate(string dataString)
        {
            var dataStrings = Read();

            if (dataStrings == null)
            {
                return true;
            }

            var propertyData = BRIVIRIOPropertyAPIData.Create(dataString);


            foreach (var item in dataStrings)
            {
                // 返却値を何回も保存しないよう、返却値が同じだったら保存しない
                var another = BRIVIRIOPropertyAPIData.Create(item);

                if (another.EqualsCommand_ID(propertyData))
                {
                    return false;
                }
            }

            return true;
        }


        static string[] Read()
        {
            List<string> strList = new();
#if DEBUG
            var path = Path.Combine(ProgramFolder.DedugFileDirectory, FileName);

            if (!File.Exists(path))
            {
                return null;
            }

            using (var sr = new StreamReader(path))
            {
                while (-1 < sr.Peek())
                {
                    strList.Add(sr.ReadLine());
                }
            }
#endif
            return strList.ToArray();
        }


        static readonly string FileName = "http_error.txt";
    }
}
