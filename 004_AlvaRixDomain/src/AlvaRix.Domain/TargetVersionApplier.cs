/*
 * Converts a product's settings down to a target version. The product's current version is read,
 * and each converter whose version range fits is chosen in group order. Its property value is then
 * read by path, converted, and sent to the Dispatcher under the same path.
 */
using BRIVIRIO.Product;
using BRIVIRIOFlux;
using System;
using System.Text;

namespace AlvaRix.Domain
{
    public class TargetVersionApplier
    {
        private VersionConverterGroup Converters { get; set; }
        private Dispatcher Dispatcher { get; set; }

        public void ApplyTargetVersion(double targetVersion, ProductModelUnit productModelUnit)
        {
            var oldVersion = VersionHelper.ConvertValue(productModelUnit.Version);
            foreach (var converter in Converters) {
                // With current version 4 and target 2, a converter at version 3 runs (3 <= 4 and 2
                // < 3), but one at version 2 does not.
                if (converter.Validate(oldVersion, targetVersion)) {
                    ApplyTargetVersion(
                        converter,
                        targetVersion,
                        productModelUnit
                        );
                }
            }
        }

        private void ApplyTargetVersion(VersionConverter versionConverter,double targetVersion, ProductModelUnit productModelUnit)
        {
            string propertyName = versionConverter.PropertyName;
            string propertyPath = PropertyPath.CreatePath(productModelUnit, propertyName);
            var value = productModelUnit.GetValue(propertyPath);
            dynamic converted = versionConverter.Convert(value);
            Dispatcher.Dispatch(propertyPath, converted);
        }
    }
}
