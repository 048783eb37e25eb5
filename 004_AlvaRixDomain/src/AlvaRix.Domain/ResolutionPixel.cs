/*
 * Turns a product model into a table of named display resolutions with pixel sizes. The resolver
 * looks up the product in dependency data set from outside and reads the factory key stored under
 * its Tag. It then gets an IResolutionPixelGroupFactory from TypeHelper by matching Key and calls
 * Create. Both implementations shown build the same table, and ResolutionPixelGroup exposes its
 * list only for enumeration.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BRIVIRIO.Product;
using BRIVIRIO.Utility;
using AlvaRix.Utilities;
using System.Dynamic;

namespace AlvaRix.Domain
{
    #region [Instance Resolver]
    /// <summary>
    /// SetDependency must be called before Create, because GetKey reads ProductAndKeyPairs and
    /// nothing else assigns it.
    /// </summary>
    public class BRIVIRIOResolutionPixelGroupFactory : IProductAndKeyPairsDependency
    {
        /// <summary>
        /// Also serves as the indexer into the matched pair entry, so each entry needs a member
        /// named "ResolutionPixelGroup" whose value is a factory Key.
        /// </summary>
        public string Tag => "ResolutionPixelGroup";
        private dynamic ProductAndKeyPairs { get; set; }

        public ResolutionPixelGroup Create(ProductModelUnit productModelUnit)
        {
            string product = productModelUnit.ProductModel;
            string key = GetKey(product);

            // Example: if the matched entry's "ResolutionPixelGroup" value is "MSD-V", TypeHelper
            // receives "Key" and "MSD-V", and Create is called on the instance it returns.
            return TypeHelper.GetInstanceOfEqualsPropertyInImplementTypes<IResolutionPixelGroupFactory>(nameof(IResolutionPixelGroupFactory.Key), key).Create();
        }

        public void SetDependency(dynamic productAndKeyPairs)
        {
            ProductAndKeyPairs = productAndKeyPairs;
        }

        public ImpletentedValidationResult ValidateKeys(string[] keys)
        {
            throw new NotImplementedException();
        }

        private string GetKey(string product)
        {
            // Dynamic comparison that is resolved at run time, so an entry without a Product
            // member fails at the call instead of at compile time.
            Func<dynamic, bool> isEqual = data => data.Product == product;
            // Reads a member named Keys from the dependency object, passes it with the predicate
            // to FirstDynamic, and indexes the result with Tag.
            return DynamicHelper.FirstDynamic(ProductAndKeyPairs.Keys, isEqual)[Tag];
        }
    }
    #endregion

    #region [ResolutionPixelGroupFactoryImpelements]
    /// <summary>
    /// Key must equal the value held under "ResolutionPixelGroup" in the pair data to be chosen.
    /// Each Create call builds a new list, so groups from different calls share nothing.
    /// </summary>
    public class ICP_V4SeriesResolutionPixelGroupFactory : IResolutionPixelGroupFactory
    {
        public string Key => "ICP-V4";
        /// <summary>
        /// Several IDs share one size, such as every 1080i and 1080p entry and both AUTO entries at
        /// 1920x1080, so look entries up by ID, not by dimensions.
        /// </summary>
        public ResolutionPixelGroup Create() => new ResolutionPixelGroup(new()
        {
            new ResolutionPixel("RESOLUTION_AUTO_A", 1920, 1080),
            new ResolutionPixel("RESOLUTION_AUTO_B", 1920, 1080),
            new ResolutionPixel("RESOLUTION_VGA", 640, 480),
            new ResolutionPixel("RESOLUTION_SVGA", 800, 600),
            new ResolutionPixel("RESOLUTION_XGA", 1024, 768),
            new ResolutionPixel("RESOLUTION_WXGA1", 1280, 768),
            new ResolutionPixel("RESOLUTION_WXGA2", 1280, 800),
            new ResolutionPixel("RESOLUTION_QuadVGA", 1280, 960),
            new ResolutionPixel("RESOLUTION_SXGA", 1280, 1024),
            new ResolutionPixel("RESOLUTION_WXGA3", 1360, 768),
            new ResolutionPixel("RESOLUTION_WXGA4", 1366, 768),
            new ResolutionPixel("RESOLUTION_SXGAplus", 1400, 1050),
            new ResolutionPixel("RESOLUTION_WXGAplus", 1440, 900),
            new ResolutionPixel("RESOLUTION_WXGAplusplus", 1600, 900),
            new ResolutionPixel("RESOLUTION_UXGA", 1600, 1200),
            new ResolutionPixel("RESOLUTION_WSXGAplus", 1680, 1050),
            new ResolutionPixel("RESOLUTION_VESAHD", 1920, 1080),
            new ResolutionPixel("RESOLUTION_WUXGA", 1920, 1200),
            new ResolutionPixel("RESOLUTION_QWXGA", 2048, 1152),
            new ResolutionPixel("RESOLUTION_WQHD", 2560, 1440),
            new ResolutionPixel("RESOLUTION_WQXGA", 2560, 1600),
            new ResolutionPixel("RESOLUTION_480p5994hz", 720, 480),
            new ResolutionPixel("RESOLUTION_576p50Hz", 720, 576),
            new ResolutionPixel("RESOLUTION_720p50Hz", 1280, 720),
            new ResolutionPixel("RESOLUTION_720p5994hz", 1280, 720),
            new ResolutionPixel("RESOLUTION_720p60Hz", 1280, 720),
            new ResolutionPixel("RESOLUTION_1080i50Hz", 1920, 1080),
            new ResolutionPixel("RESOLUTION_1080i5994Hz", 1920, 1080),
            new ResolutionPixel("RESOLUTION_1080i60Hz", 1920, 1080),
            new ResolutionPixel("RESOLUTION_1080p50Hz", 1920, 1080),
            new ResolutionPixel("RESOLUTION_1080p5994Hz", 1920, 1080),
            new ResolutionPixel("RESOLUTION_1080p60Hz", 1920, 1080),
            new ResolutionPixel("RESOLUTION_3840p23Hz", 3840, 2160),
            new ResolutionPixel("RESOLUTION_3840p24Hz", 3840, 2160),
            new ResolutionPixel("RESOLUTION_3840p25Hz", 3840, 2160),
            new ResolutionPixel("RESOLUTION_3840p29Hz", 3840, 2160),
            new ResolutionPixel("RESOLUTION_3840p30Hz", 3840, 2160),
            new ResolutionPixel("RESOLUTION_3840p50Hz", 3840, 2160),
            new ResolutionPixel("RESOLUTION_3840p59Hz", 3840, 2160),
            new ResolutionPixel("RESOLUTION_3840p60Hz", 3840, 2160),
            new ResolutionPixel("RESOLUTION_4096p23Hz", 4096, 2160),
            new ResolutionPixel("RESOLUTION_4096p24Hz", 4096, 2160),
            new ResolutionPixel("RESOLUTION_4096p25Hz", 4096, 2160),
            new ResolutionPixel("RESOLUTION_4096p29Hz", 4096, 2160),
            new ResolutionPixel("RESOLUTION_4096p30Hz", 4096, 2160),
            new ResolutionPixel("RESOLUTION_4096p50Hz", 4096, 2160),
            new ResolutionPixel("RESOLUTION_4096p59Hz", 4096, 2160),
            new ResolutionPixel("RESOLUTION_4096p60Hz", 4096, 2160)
        });
    }

    /// <summary>
    /// Holds a separate copy of the same table as the ICP-V4 factory, so an edit to one table
    /// leaves the other unchanged.
    /// </summary>
    public class MSD_VSeriesResolutionPixelGroupFactory : IResolutionPixelGroupFactory
    {
        public string Key => "MSD-V";
        public ResolutionPixelGroup Create() => new ResolutionPixelGroup(new()
        {
            new ResolutionPixel("RESOLUTION_AUTO_A", 1920, 1080),
            new ResolutionPixel("RESOLUTION_AUTO_B", 1920, 1080),
            new ResolutionPixel("RESOLUTION_VGA", 640, 480),
            new ResolutionPixel("RESOLUTION_SVGA", 800, 600),
            new ResolutionPixel("RESOLUTION_XGA", 1024, 768),
            new ResolutionPixel("RESOLUTION_WXGA1", 1280, 768),
            new ResolutionPixel("RESOLUTION_WXGA2", 1280, 800),
            new ResolutionPixel("RESOLUTION_QuadVGA", 1280, 960),
            new ResolutionPixel("RESOLUTION_SXGA", 1280, 1024),
            new ResolutionPixel("RESOLUTION_WXGA3", 1360, 768),
            new ResolutionPixel("RESOLUTION_WXGA4", 1366, 768),
            new ResolutionPixel("RESOLUTION_SXGAplus", 1400, 1050),
            new ResolutionPixel("RESOLUTION_WXGAplus", 1440, 900),
            new ResolutionPixel("RESOLUTION_WXGAplusplus", 1600, 900),
            new ResolutionPixel("RESOLUTION_UXGA", 1600, 1200),
            new ResolutionPixel("RESOLUTION_WSXGAplus", 1680, 1050),
            new ResolutionPixel("RESOLUTION_VESAHD", 1920, 1080),
            new ResolutionPixel("RESOLUTION_WUXGA", 1920, 1200),
            new ResolutionPixel("RESOLUTION_QWXGA", 2048, 1152),
            new ResolutionPixel("RESOLUTION_WQHD", 2560, 1440),
            new ResolutionPixel("RESOLUTION_WQXGA", 2560, 1600),
            new ResolutionPixel("RESOLUTION_480p5994hz", 720, 480),
            new ResolutionPixel("RESOLUTION_576p50Hz", 720, 576),
            new ResolutionPixel("RESOLUTION_720p50Hz", 1280, 720),
            new ResolutionPixel("RESOLUTION_720p5994hz", 1280, 720),
            new ResolutionPixel("RESOLUTION_720p60Hz", 1280, 720),
            new ResolutionPixel("RESOLUTION_1080i50Hz", 1920, 1080),
            new ResolutionPixel("RESOLUTION_1080i5994Hz", 1920, 1080),
            new ResolutionPixel("RESOLUTION_1080i60Hz", 1920, 1080),
            new ResolutionPixel("RESOLUTION_1080p50Hz", 1920, 1080),
            new ResolutionPixel("RESOLUTION_1080p5994Hz", 1920, 1080),
            new ResolutionPixel("RESOLUTION_1080p60Hz", 1920, 1080),
            new ResolutionPixel("RESOLUTION_3840p23Hz", 3840, 2160),
            new ResolutionPixel("RESOLUTION_3840p24Hz", 3840, 2160),
            new ResolutionPixel("RESOLUTION_3840p25Hz", 3840, 2160),
            new ResolutionPixel("RESOLUTION_3840p29Hz", 3840, 2160),
            new ResolutionPixel("RESOLUTION_3840p30Hz", 3840, 2160),
            new ResolutionPixel("RESOLUTION_3840p50Hz", 3840, 2160),
            new ResolutionPixel("RESOLUTION_3840p59Hz", 3840, 2160),
            new ResolutionPixel("RESOLUTION_3840p60Hz", 3840, 2160),
            new ResolutionPixel("RESOLUTION_4096p23Hz", 4096, 2160),
            new ResolutionPixel("RESOLUTION_4096p24Hz", 4096, 2160),
            new ResolutionPixel("RESOLUTION_4096p25Hz", 4096, 2160),
            new ResolutionPixel("RESOLUTION_4096p29Hz", 4096, 2160),
            new ResolutionPixel("RESOLUTION_4096p30Hz", 4096, 2160),
            new ResolutionPixel("RESOLUTION_4096p50Hz", 4096, 2160),
            new ResolutionPixel("RESOLUTION_4096p59Hz", 4096, 2160),
            new ResolutionPixel("RESOLUTION_4096p60Hz", 4096, 2160)
        });
    }
    #endregion

    #region [ResolutionPixelGroup]
    /// <summary>
    /// Immutable once built, since the setters are private; the constructor accepts any widths and
    /// heights, including zero or negative ones.
    /// </summary>
    [DataContract]
    public class ResolutionPixel
    {
        [DataMember]
        public string ID { get; private set; }
        [DataMember]
        public int Horizontal { get; private set; }
        [DataMember]
        public int Vertical { get; private set; }

        public ResolutionPixel(string iD, int horizontal, int vertical)
        {
            ID = iD;
            Horizontal = horizontal;
            Vertical = vertical;
        }
    }

    /// <summary>
    /// Read-only enumerable wrapper with no Add or indexer; its private list carries no DataMember.
    /// </summary>
    [DataContract]
    public class ResolutionPixelGroup : IEnumerable<ResolutionPixel>
    {
        private List<ResolutionPixel> ResolutionPixels { get; set; }

        /// <summary>
        /// Keeps the caller's list reference, so later changes to that list show up when this group
        /// is enumerated.
        /// </summary>
        public ResolutionPixelGroup(List<ResolutionPixel> resolutionPixels)
        {
            ResolutionPixels = resolutionPixels;
        }

        /// <summary>
        /// Yields entries in list order; List&lt;T&gt; throws InvalidOperationException if the list
        /// is changed during enumeration.
        /// </summary>
        public IEnumerator<ResolutionPixel> GetEnumerator() => ResolutionPixels.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => ResolutionPixels.GetEnumerator();
    }
    #endregion
}
