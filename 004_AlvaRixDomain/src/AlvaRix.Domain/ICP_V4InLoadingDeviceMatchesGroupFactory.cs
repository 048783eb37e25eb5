/*
 * Supplies the in-loading match pattern group for two model series keys, ICP-V4 and MSD-V, whose
 * factories are identical apart from the key. Each Create call builds a fresh group holding one
 * pattern that pairs the no-signal-image property path with the bitmap save-info path and runs a
 * bitmap applier on the device.
 */
using System.Collections.Generic;

namespace AlvaRix.Domain
{
    internal class ICP_V4InLoadingDeviceMatchesGroupFactory : IModelSeriesInLoadingDeviceMatchesGroupFactory
    {
        public string Key
        {
            get
            {
                return "ICP-V4";
            }
        }

        public InLoadingDeviceNeededMatchPatternGroup Create()
        {
            return new InLoadingDeviceNeededMatchPatternGroup(new List<InLoadingDeviceNeededMatchPattern>()
            {
                new InLoadingDeviceNeededMatchPattern("property/outputsettings/no_signal_image.json"
                , "property/bitmap/save_info.json", device =>
                {
                    // A new applier is made each time the action runs, so no applier state carries
                    // over between devices.
                    var applier = new DummyBitmapApplier();
                    applier.ApplyFromSaveInfo(device);
                })
            });
        }
    }

    internal class MSD_VInLoadingDeviceMatchesGroupFactory : IModelSeriesInLoadingDeviceMatchesGroupFactory
    {
        /// <summary>
        /// The selecting factory passes the property name Key together with a looked-up key, so
        /// this string is what a product's table entry must name to reach this implementer.
        /// </summary>
        public string Key
        {
            get
            {
                return "MSD-V";
            }
        }

        public InLoadingDeviceNeededMatchPatternGroup Create()
        {
            return new InLoadingDeviceNeededMatchPatternGroup(new List<InLoadingDeviceNeededMatchPattern>()
            {
                new InLoadingDeviceNeededMatchPattern("property/outputsettings/no_signal_image.json"
                , "property/bitmap/save_info.json", device =>
                {
                    var applier = new DummyBitmapApplier();
                    applier.ApplyFromSaveInfo(device);
                })
            });
        }
    }
}
