/*
 * Tells whether HTML text is a device login page.
 */
using AlvaRix.Infrastructure;
using System.Text.RegularExpressions;

namespace AlvaRix.Server;
internal class LoginStatusValidater
{
    /// <summary>
    /// device dependent
    /// </summary>
    private readonly string LoginHtmlPattern = @".+function Try_login\(\).+";
    public LoginStatusValidater()
    {
    }
    public bool Vaidate(DeviceHttpClient client)
    {
        return Regex.IsMatch(client.Get("main.html"), LoginHtmlPattern);
    }
    public bool VaidateHtmlText(string htmlText)
    {
        return Regex.IsMatch(htmlText, LoginHtmlPattern);
    }
}
