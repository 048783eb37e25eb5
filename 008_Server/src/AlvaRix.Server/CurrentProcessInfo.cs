/*
 * Reports whether the current Windows user token is in the built-in Administrators role; under UAC
 * a non-elevated token reports false.
 */
using System.Security.Principal;

namespace AlvaRix.Server
{
    internal static class CurrentProcessInfo
    {
        public static bool IsAdmin
        {
            get
            {
                var identity = WindowsIdentity.GetCurrent();
                var principal = new WindowsPrincipal(identity);

                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
