/*
 * Parses an element's text as an int; empty or non-numeric text throws FormatException.
 */
using System;
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    public static class IntSpecificConverter
    {
        public static object Convert(XElement specificElement)
        {
            return int.Parse(specificElement.Value);
        }
    }
}
