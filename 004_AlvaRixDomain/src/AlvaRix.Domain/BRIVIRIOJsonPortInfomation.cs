/*
 * Holds the settings of one port in an immutable DataContract record. Code sets all six values
 * once, through the constructor, and serialization reads them through the DataMember properties.
 */
using System.Runtime.Serialization;

namespace AlvaRix.Domain
{
	/// <summary>
	/// アイテム単体情報
	/// </summary>
	[DataContract]
    public class BRIVIRIOJsonPortInfomation
    {
		[DataMember]
		public int PortIndex { get; private set; }

		[DataMember]
		public bool Active { get; private set; }

		[DataMember]
		public string Name { get; private set; }

		[DataMember]
		public string ID { get; private set; }

		[DataMember]
		public int Pattern { get; private set; }

		[DataMember]
		public bool LineStart { get; private set; }

		/// <summary>
		/// The constructor checks no argument, so null or empty name and iD values are stored
		/// exactly as passed.
		/// </summary>
		public BRIVIRIOJsonPortInfomation(int portIndex, bool active, string name, string iD, int pattern, bool lineStart)
		{
			PortIndex = portIndex;
			Active = active;
			Name = name;
			ID = iD;
			Pattern = pattern;
			LineStart = lineStart;
		}
	}
}
