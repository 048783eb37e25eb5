/*
 * Provides absolute paths to two server-side Node scripts by joining the application directory
 * with fixed backslash-separated relative paths, so the results are Windows-style.
 */
namespace AlvaRix.Infrastructure;  

public static class JsFilePath
{
    public static string SubMenuInfoGroup
    {
        get
        {
            return Path.Combine(ProgramFolder.ApplicationDirectory, @"wwwroot\html\brivirio_js\WebApp\ServerSide\sendParentProcessOfSubMenuInfoGroup.js");
        }
    }

    public static string Urls
    {
        get
        {
            return Path.Combine(ProgramFolder.ApplicationDirectory, @"wwwroot\html\brivirio_js\WebApp\ServerSide\sendParentProcessOfUrls.js");
        }
    }
}
