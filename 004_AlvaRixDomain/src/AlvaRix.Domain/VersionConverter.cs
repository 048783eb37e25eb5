/*
 * One conversion step for a single property, chosen by version range and applied through a stored
 * function.
 */
using System;

namespace AlvaRix.Domain
{
    public class VersionConverter
    {
        private Func<dynamic, dynamic> ConvertFunc { get; set; }
        /// <summary>
        /// 適用するJSONの指定のプロパティを取得します。
        /// </summary>
        public string PropertyName { get; private set; }
        /// <summary>
        /// 現在のバージョンを取得します。
        /// </summary>
        public double Version { get; private set; }

        public bool Validate(double settingVersion, double targetVersion)
        {
            // True only when Version lies in the range (targetVersion, settingVersion]. For
            // example, version 3 fits a move from 4 to 2 or from 3 to 2, but not from 4 to 3.
            return this.Version <= settingVersion && targetVersion < this.Version;
        }

        public dynamic Convert(dynamic json)
        {
            return ConvertFunc(json);
        }
    }
}
