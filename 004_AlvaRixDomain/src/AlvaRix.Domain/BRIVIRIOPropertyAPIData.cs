/*
 * Holds command ids, their current values and a port, and converts them to and from a URL-encoded
 * query of the form id%5B%5D=..&value%5B%5D=..&port=... Create pulls the pieces out of such a
 * string with three regexes. ToString writes all ids first, then all values, then the port.
 * EqualsCommand_ID compares two instances by their id lists only.
 */
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
	public class BRIVIRIOPropertyAPIData
	{
		#region プロパティ
		public string[] Command_id { init; get; }
		public string[] CurrentValue { init; get; }
		public string Port { init; get; }
		public bool IsSendingemptyPort { get; set; }
		#endregion

		#region コンストラクタ
		/// <summary>
		/// The arrays are stored as given and paired by index, so ToString expects CurrentValue to
		/// be at least as long as Command_id.
		/// </summary>
		public BRIVIRIOPropertyAPIData(string[] command_id,
			string[] currentValue, string port, bool isSendingemptyPort = false)
		{
			Command_id = command_id;
			CurrentValue = currentValue;
			Port = port;
			IsSendingemptyPort = isSendingemptyPort;
		}
		public BRIVIRIOPropertyAPIData(string command_id,
			string currentValue, string port, bool isSendingemptyPort = false)
		{
			Command_id = new string[] { command_id };
			CurrentValue = new string[] { currentValue };
			Port = port;
			IsSendingemptyPort = isSendingemptyPort;
		}
		#endregion

		#region 静的メソッド
		public static BRIVIRIOPropertyAPIData Create(string dataString)
		{
			var idMathcCollection = RegexID.Matches(dataString);
			var valueMatchCollection = RegexValue.Matches(dataString);
			var portMatch = RegexPort.Match(dataString);

			var ids = new List<string>();
			for (int i = 0; i <= idMathcCollection.Count - 1; i++)
			{
				// Strips the key prefix and a trailing '&', so "id%5B%5D=A1&" becomes "A1".
				var s = idMathcCollection[i].Value.Replace("id%5B%5D=", "").Replace("&", "");
				ids.Add(s);
			}
			var commandids = ids.ToArray();

			var contents = new List<string>();
			for (int i = 0; i <= valueMatchCollection.Count - 1; i++)
			{
				var s = valueMatchCollection[i].Value.Replace("value%5B%5D=", "").Replace("&", "");
				contents.Add(s);
			}
			var currentValues = contents.ToArray();
			// With no port= match at the end of the string, Match.Value is empty and port stays
			// empty.
			var port = !string.IsNullOrEmpty(portMatch.Value) ?
				portMatch.Value.Replace("port=", "") : portMatch.Value;
			return new BRIVIRIOPropertyAPIData(commandids, currentValues, port);
		}

		static Regex RegexID { get; } =
			new Regex(@"id%5B%5D=[a-zA-Z0-9_\-]+(&|$)");
		/// <summary>
		/// Values, unlike ids, may be empty and may contain '#' and '.'.
		/// </summary>
		static Regex RegexValue { get; } =
			new Regex(@"value%5B%5D=[a-zA-Z0-9_#\.\-]*(&|$)*");
		/// <summary>
		/// The port is only found when it is the last parameter in the string.
		/// </summary>
		static Regex RegexPort { get; } =
			new Regex(@"port=[a-zA-Z0-9_]+$");
		#endregion

		#region インスタンスメソッド
		/// <summary>
		/// For ids ["a","b"], values ["1","2"] and port "p", this gives
		/// "id%5B%5D=a&amp;id%5B%5D=b&amp;value%5B%5D=1&amp;value%5B%5D=2&amp;port=p".
		/// </summary>
		public override string ToString()
		{
			string temp = string.Empty;
			var length = Command_id.Length;
			for (int i = 0; i <= length - 1; i++)
			{
				if (!string.IsNullOrEmpty(temp))
				{
					temp += "&";
				}
				temp += "id%5B%5D=" + Command_id[i];
			}
			for (int i = 0; i <= length - 1; i++)
			{
				if (!string.IsNullOrEmpty(temp))
				{
					temp += "&";
				}
				temp += "value%5B%5D=" + CurrentValue[i];
			}
			// An empty port is written as "&port=" only when IsSendingemptyPort is set.
			if (!string.IsNullOrEmpty(Port) || IsSendingemptyPort)
			{
				temp += "&port=" + Port;
			}
			return temp;
		}

		public bool EqualsCommand_ID(BRIVIRIOPropertyAPIData propertyAPIData)
		{
			// Ids are compared position by position, so the same ids in a different order count as
			// unequal.
			if (Command_id.Length != propertyAPIData.Command_id.Length)
			{
				return false;
			}
			for (int i = 0; i <= Command_id.Length - 1; i++)
			{
				if (Command_id[i] != propertyAPIData.Command_id[i])
				{
					return false;
				}
			}
			return true;
		}
		#endregion
	}
}
