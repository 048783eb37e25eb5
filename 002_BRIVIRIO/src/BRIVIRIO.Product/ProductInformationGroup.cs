/*
 * Observable product list with linear host-name lookups; both scans return on the first entry
 * whose HostName equals the argument by ordinal, case-sensitive string comparison.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BRIVIRIO.Product
{
	public class ProductInformationGroup : ObservableCollection<ProductInformation>
	{
		public ProductInformation Search(string hostName)
		{
			using (IEnumerator<ProductInformation> enumerator = base.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ProductInformation current = enumerator.Current;
					if (current.HostName == hostName)
					{
						return current;
					}
				}
			}
			// No match throws KeyNotFoundException; calling Contains first avoids it.
			throw new KeyNotFoundException();
		}

		public bool Contains(string hostName)
		{
			using (IEnumerator<ProductInformation> enumerator = base.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ProductInformation current = enumerator.Current;
					if (current.HostName == hostName)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
