/*
 * Builds the property API filter group for the MSD-V6 key. It has the same filter set and cache
 * list as the V4 factory, but its version-gated filters use a lower reference of 2.0001.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace AlvaRix.Domain
{
    /// <summary>
    /// Project用のプロパティAPIフィルター生成クラスです。
    /// </summary>
    class MSD_V6SeriesPropertyAPIFilterFactory : IProductPropertyAPIFilterFactory
    {
        /// <summary>
        /// キーを取得します。
        /// </summary>
        public string Key { get; } = "MSD-V6";

        /// <summary>
        /// プロパティAPIフィルターを生成して取得します。
        /// </summary>
        /// <returns></returns>
        public BRIVIRIOPropertyAPIFilterGroup Create()
        {
            // Every filter that takes a reference version gets 2.0001 here, so firmware 2.0001 or
            // newer passes through all four unfiltered. The login filter applies regardless of
            // version. A new instance is built on each call, and port.json is listed for caching
            // because two of these filters look it up.
            return new BRIVIRIOPropertyAPIFilterGroup(new List<IIDKPropertyAPIFilter>()
            {
                new ResolutionInSDVoEAPIFilter(ReferenceVersion_Semtec2Supported),
                new SamplingFrequencyInSDVoEAPIFilter(ReferenceVersion_Semtec2Supported),
                new EDIDSelectInSDVoEAPIFilter(ReferenceVersion_Semtec2Supported),
                new SignalOffPriorityAPIFilter(ReferenceVersion_Semtec2Supported),
                new LoginOnOffAPIFilter(),
            }, CatcheTargetPropertyNames);
        }

        /// <summary>
        /// バージョン2.0001以降でSEMTECⅡ機能使用可能な参照バージョンです。
        /// </summary>
        private const double ReferenceVersion_Semtec2Supported = 2.0001;

        /// <summary>
        /// キャッシュ対象取得用のプロパティ名リストを取得します。
        /// </summary>
        public ReadOnlyCollection<string> CatcheTargetPropertyNames { get; } = new ReadOnlyCollection<string>(new List<string>()
        {
            "property/outputsettings/port.json",
        });
    }
}
