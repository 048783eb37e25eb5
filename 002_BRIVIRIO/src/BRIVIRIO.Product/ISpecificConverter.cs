/*
 * Contract for turning an XML element into an object, keyed by Key.
 */
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
	public interface ISpecificConverter
	{
		string Key { get; }

		object Convert(XElement specificElement);
	}
}
