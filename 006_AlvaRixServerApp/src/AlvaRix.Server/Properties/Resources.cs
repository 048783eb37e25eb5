/*
 * Serves the server's texts as static properties. Each read looks its own property name up in the
 * embedded resources, through one shared ResourceManager and the current UI culture.
 */
using System.Resources;

namespace AlvaRix.Server.Properties
{
    /// <summary>
    /// The server's texts (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The base name must match the embedded resource name. A key missing from it gives null
        /// from GetString, not an exception.
        /// </summary>
        private static ResourceManager ResourceManager { get; } = new ResourceManager("AlvaRix.Server.Properties.Resources", typeof(Resources).Assembly);

        internal static string SystemName => ResourceManager.GetString(nameof(SystemName));

        internal static string CompleteLoadMessage => ResourceManager.GetString(nameof(CompleteLoadMessage));

        internal static string CompleteSaveMessage => ResourceManager.GetString(nameof(CompleteSaveMessage));

        internal static string LoadFileError => ResourceManager.GetString(nameof(LoadFileError));

        internal static string IllegalValue => ResourceManager.GetString(nameof(IllegalValue));
    }
}
