/*
 * Holds a list of response actions and uses property API data to build a response from the one
 * whose name matches. ResponseTemporary filters the list by name and passes the port and data to
 * the first match. Enumeration walks the same list in its stored order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain
{
    public class ResponseTemporaryActionGroup : IEnumerable<ResponseTemporaryAction>
    {
        List<ResponseTemporaryAction> Converters { get; set; }
        string ProductID { get; set; }
        public ResponseTemporaryActionGroup(List<ResponseTemporaryAction> converters, string productID)
        {
            Converters = converters;
            ProductID = productID;
        }
        /// <summary>
        /// 正しい応答に変換する
        /// </summary>
        public dynamic ResponseTemporary(string basePropertyName, string port, BRIVIRIOPropertyAPIData propertyAPIData)
        {
            // Names must match PropertyName exactly and case-sensitively. List order is kept, so
            // when two actions share a name, the one stored earlier wins.
            var converters = GetConverters(basePropertyName);

            if (converters is null) { throw new KeyNotFoundException(); }
            // When nothing matches, the result is an empty list, reported as KeyNotFoundException.
            if (converters.Count == 0) { throw new KeyNotFoundException(); }

            return converters.First().Response(port, propertyAPIData);
        }
        ResponseTemporaryAction GetConverter(string basePropertyName, string targetPropertyName)
        {
            ResponseTemporaryAction result = null;

            foreach (var item in Converters)
            {
                if (item.PropertyName == basePropertyName)
                {
                    result = item;
                }
            }

            return result;
        }
        List<ResponseTemporaryAction> GetConverters(string url)
        {
            var converters = new List<ResponseTemporaryAction>();

            foreach (var item in Converters)
            {
                if (item.PropertyName == url)
                {
                    converters.Add(item);
                }
            }

            return converters;
        }
        /// <summary>
        /// Enumeration runs over the list passed to the constructor, so later changes to that list
        /// show up here.
        /// </summary>
        public IEnumerator<ResponseTemporaryAction> GetEnumerator() => Converters.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => Converters.GetEnumerator();
    }
}
