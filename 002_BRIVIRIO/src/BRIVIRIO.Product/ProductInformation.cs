/*
 * Host name, port number and version for one product, set once in the constructor;
 * ProductInformationGroup finds entries by host name.
 */
namespace BRIVIRIO.Product
{
	public class ProductInformation
	{
		public string HostName { get; private set; }

		public int PortNumber { get; private set; }

		public VersionInformation Verison { get; private set; }

		public ProductInformation(string hostName, int portNumber, VersionInformation verison)
		{
			this.HostName = hostName;
			this.PortNumber = portNumber;
			this.Verison = verison;
		}
	}
}
