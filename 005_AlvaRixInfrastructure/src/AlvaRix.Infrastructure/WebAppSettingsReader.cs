/*
 * Loads every settings file found under ProgramFolder.WebAppSettingsDirectory. Each file's parsed
 * JSON is paired with an ID taken from its path.
 */
using System;
using System.Collections.Generic;
using AlvaRix.Domain;
using System.Text.RegularExpressions;

namespace AlvaRix.Infrastructure
{
    public class WebAppSettingsReader
    {
        public WebAppSettingList Read()
        {
            var webAppSettings = new List<WebAppSetting>();
            var pathes = PropertyFilePathesGenerator.Generate(ProgramFolder.WebAppSettingsDirectory);

            foreach (var path in pathes)
            {
                var rx = new Regex(@"property.*");
                // The ID is the path from the first "property" onward, with backslashes turned
                // into slashes. For example, ...\settings\property\a\b.json gives
                // property/a/b.json, and a path with no match gives an empty ID.
                var id = rx.Match(path).Value.Replace(@"\", "/");

                var jsonData = JsonReader.GetJsonData(path);
                webAppSettings.Add(new WebAppSetting(id, jsonData));
            }

            return new WebAppSettingList(webAppSettings);
        }
    }
}
