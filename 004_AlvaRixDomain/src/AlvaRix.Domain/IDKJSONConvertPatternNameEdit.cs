using AlvaRix.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace AlvaRix.Domain
{
	/**
	  * This is the JSONConvertPattern file to process and set the names of the given ports and parameters in the command file.
	  */
	class IDKJSONConvertPatternNameEdit
	{
		/**
		 * This method creates the object and defines its functions.
		 */
		public static IDKJSONConvertPattern Create()
		{
			// Define the get_Message function.
			// This takes the source jsonData and writes the name held in the property data into it.
			Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> get_Message = (dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData) =>
			{
				// Find the right object in the port array of objects in the command json file
				int index = DynamicHelper.ForIndex(jsonData.Data, (Func<dynamic, bool>)(data => data.id == propertyData.Command_id[0]));

				// Only uppercase two-character pairs match, so lowercase hex digits are skipped,
				// and a pair with a letter past F makes byte.Parse throw. For example, "4142"
				// gives bytes 0x41, 0x42, which decode to "AB".
				Regex pattern = new Regex("[A-Z0-9]{2}");
				byte[] bytes = pattern.Matches(propertyData.CurrentValue[0])
				   .Select(asciiChar => byte.Parse(asciiChar.Value, NumberStyles.HexNumber))
				   .ToArray();
				// Bytes above 0x7F decode to '?'. The name is HTML-encoded before it is stored.
				string sanitizedName = HttpUtility.HtmlEncode(new ASCIIEncoding().GetString(bytes));

				// Update the port Name
				jsonData.Param[index].Current = sanitizedName;

				return jsonData;
			};

			// Define the set functions.
			Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> set_Message_Function = (string[] ports, dynamic jsonData) =>
			{
				//convert the json segment for each port listed to match the BRIVIRIO property list.
				// This function must return an array of BRIVIRIOPropertyAPIData objects.
				var listBRIVIRIOPropertyApiData = new List<BRIVIRIOPropertyAPIData>();
				// Data and Param are read with the same index, so Param needs at least as many
				// entries as Data.
				for (var i = 0; i <= (int)jsonData.Data.Count - 1; i++)
				{
					//Convert the String to ASCII and then to hexadecimal
					string sourceString = (string)jsonData.Param[i].Current;
					byte[] hexByte = Encoding.ASCII.GetBytes(sourceString);
					// The X2 format writes uppercase pairs, so "AB" becomes "4142", which the
					// get_Message pattern reads back.
					string HexString = string.Join("", hexByte.Select(s => string.Format("{0:X2}", s)));

					// create the PropertyData object
					string commandDescription = (string)jsonData.Data[i].id;
					listBRIVIRIOPropertyApiData.Add(new BRIVIRIOPropertyAPIData(
	                   commandDescription,
					   HexString,
	                   "",
	                   true
					));
				}
				return listBRIVIRIOPropertyApiData.ToArray();
			};

			return new IDKJSONConvertPattern(get_Message, set_Message_Function, 0);
		}
	}
}
