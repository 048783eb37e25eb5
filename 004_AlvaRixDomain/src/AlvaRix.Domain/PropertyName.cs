/*
 * Sorts property file paths into menu-info, port or setting properties by regular expression,
 * where setting means matching neither pattern.
 */
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
    public static class PropertyName
    {
        // menuinfo propertyの正規表現
        private const string MenuInfoPropertyPattern = @"property/[a-z]+/property_[a-z]+.json";
        private const string PortPropertyPattern = @"property/[a-z]+/port.json";

        public static bool IsSettingProperty(string propertyName) => !IsMenuInfoProperty(propertyName) && !IsPortProperty(propertyName);
        public static bool IsMenuInfoProperty(string propertyName) => Regex.IsMatch(propertyName, MenuInfoPropertyPattern);
        public static bool IsPortProperty(string propertyName) => Regex.IsMatch(propertyName, PortPropertyPattern);
    }
}
