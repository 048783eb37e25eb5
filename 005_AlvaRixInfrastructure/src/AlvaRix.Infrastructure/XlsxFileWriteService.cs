/*
 * Exports a product model's settings to an xlsx file. It first writes a text file beside the
 * target that lists the page's script URLs and the current and default property values. That
 * file's path goes to FromJsSubMenuInfoGroupQuery to obtain the submenu items, which
 * XlsxFileObjectFactory turns into a workbook. The workbook is then written, and the text file is
 * deleted.
 */
using BRIVIRIO.IO;
using BRIVIRIO.Product;
using BRIVIRIO.Xlsx;
using AlvaRix.Domain;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AlvaRix.Infrastructure
{
    public class XlsxFileWriteService
    {
        JsScriptUrlsBuilder JsScriptUrlsBuilder { get; set; }

        FromJsSubMenuInfoGroupQuery FromJsSubMenuInfoGroupQuery { get; set; } = new();

        public void Write(string fileName, ProductModelUnit deviceSettings)
        {
            var directoryName = Path.GetDirectoryName(fileName);

            var temporaryFileName = string.Empty;

            // ファイルを出力する直前にのみ取得する
            {
                // The ref parameter returns the generated path, which both the query below and the
                // final delete depend on.
                CreateTemporaryFile(directoryName, deviceSettings, ref temporaryFileName);
            }

            var FromJsSubMenuInfoGroup = FromJsSubMenuInfoGroupQuery.GetSubMenuInfoGroup(deviceSettings, temporaryFileName);

            var xlsxFileObject = XlsxFileObjectFactory.Create(FromJsSubMenuInfoGroup);

            var writer = new XlsxWriter();

            writer.Write(fileName, xlsxFileObject);

            File.Delete(temporaryFileName);
        }

        void CreateTemporaryFile(string directoryName, ProductModelUnit deviceSettings, ref string temporaryFileName)
        {
            var html = File.ReadAllText(GetHtmlPath(deviceSettings.ProductModel));

            var scriptPathses = JsScriptUrlsBuilder.Build(html);

            var properties = ProductModelUnitProperty.GetList(deviceSettings);

            var defaultProperties = ProductModelUnitProperty.GetDefaultList(deviceSettings);

            // The file holds the script count, the script URLs, the property count and the current
            // property lines, then the default lines with no count of their own, so the defaults
            // can only be found by counting past the current lines.
            List<string> lines = new();


            var scriptPathCount = scriptPathses.Count;

            var propertiesCount = properties.Count;


            // Each entry reads "url=ID,value=V", so ID "A/B" with value 3 gives "url=A/B,value=3".
            var propertyList = properties.Select(s => $"url={s.PropertyID},value={s.Value}" + "\r\n").ToList();
            var defaultPropertyList = defaultProperties.Select(s => $"url={s.PropertyID},value={s.Value}" + "\r\n").ToList();

            lines.Add(scriptPathCount.ToString());
            lines.AddRange(scriptPathses);

            lines.Add(propertiesCount.ToString());
            lines.AddRange(propertyList);

            lines.AddRange(defaultPropertyList);


            var fileName = DateTime.Now.ToString("yyyy-MMMM-dddd-HH-MMMM-ss") + ".txt";

            temporaryFileName = Path.Combine(directoryName, fileName);

            File.WriteAllLines(temporaryFileName, lines);
        }

        string GetHtmlPath(string product)
        {
            var modelSeriewWebPageDirectory = ModelSeriesWebPagesDirectory.GetDirectory(product);

            var wwwrootDirectory = Path.Combine(modelSeriewWebPageDirectory, "wwwroot", "html");

            // Takes the first file Directory.GetFiles returns from wwwroot/html; an empty folder
            // throws IndexOutOfRangeException.
            return Directory.GetFiles(wwwrootDirectory)[0];
        }

    }

}
