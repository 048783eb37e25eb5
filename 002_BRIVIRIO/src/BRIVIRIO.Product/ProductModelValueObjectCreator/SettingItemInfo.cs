/*
 * Immutable description of one setting item. Its Type is checked for enums by
 * ProductModelValueObjectCreator, and its initial value, count, items and validate objects are
 * stored untyped in whatever form the building converter supplies.
 */
using System;

namespace BRIVIRIO.Product
{
    public class SettingItemInfo
    {
        public SettingItemInfo(Type type, object initialValue, object count, object items, object validate)
        {
            this.Type = type;
            this.InitialValue = initialValue;
            this.Count = count;
            this.Items = items;
            this.Validate = validate;
        }

        public Type Type { get; private set; }

        public object InitialValue { get; private set; }

        public object Count { get; private set; }

        public object Items { get; private set; }

        public object Validate { get; private set; }
    }
}
