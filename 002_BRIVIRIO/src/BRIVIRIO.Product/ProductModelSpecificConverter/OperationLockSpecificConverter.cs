/*
 * Maps the OperationLock setting to a list of strings split on commas; empty text gives one empty
 * string.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class OperationLockSpecificConverter : ISpecificConverter
    {
        public string Key => "OperationLock";
        public object Convert(XElement specificElement)
        {
            var value = specificElement.Value;
            return value.Split(',').ToList();
        }
    }
}
