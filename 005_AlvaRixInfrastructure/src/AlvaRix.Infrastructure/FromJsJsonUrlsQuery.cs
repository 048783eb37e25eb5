/*
 * Collects URLs for a product by running Node. It finds the product's Main.html, gets script paths
 * from that HTML through JsScriptUrlsBuilder, runs Node with a fixed server-side script followed
 * by those scripts, and filters the comma-separated reply.
 */
using AlvaRix.Domain;
using System.Text.RegularExpressions;

namespace AlvaRix.Infrastructure;

internal class FromJsJsonUrlsQuery
{
    private const string JsFilePath = @"..\wwwroot\html\brivirio_js\WebApp\ServerSide\sendParentProcessOfUrls.js";
    private JsScriptUrlsBuilder JsScriptUrlsBuilder { get; set; }
    private JsRuntimeRunner JsRuntimeRunner { get; set; }


    public List<string> GetUrls(string product)
    {
        var filePath = GetHtmlPath(product);      
        string html = File.ReadAllText(filePath);
        var jss = JsScriptUrlsBuilder.Build(html);
        // The fixed script goes first so Node runs it as the entry script and receives the page
        // scripts as its arguments.
        List<string> jssList = new List<string>() { JsFilePath };
        jssList.AddRange(jss);
        var jssArray = jssList.ToArray();
        string message = string.Empty;
        this.JsRuntimeRunner.Run(jssArray, ref message);
        return ParseMessage(message);
    }
    private string GetHtmlPath(string product)
    {
        string directory = ModelSeriesWebPagesDirectory.GetDirectory(product);
        string[] htmlPaths = Directory.GetFiles(Path.Combine(directory, "wwwroot", "html"))
                    .Where(s => Regex.IsMatch(Path.GetFileName(s), @"^(Main|main)\.html$"))
                    .ToArray();
        // Throws if wwwroot\html has no Main.html or main.html; if both exist, the first one
        // listed is used.
        return htmlPaths[0];
    }

    private List<string> ParseMessage(string message)
    {
        // Matching items keep their url= prefix, e.g. "url=a1,foo" yields only "url=a1".
        return message.Split(",")
                    .Where(s => Regex.IsMatch(s, "^url=[\\\a-zA-Z0-9]+$"))
                    .ToList();
    }
}
