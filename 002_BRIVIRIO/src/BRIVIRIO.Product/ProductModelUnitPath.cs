/*
 * Extension and helper methods for comma-separated paths whose first field is a product ID.
 * CreatePath builds paths and SplitTextSeparatorCunma takes them apart. SplitTextSeparatorCunma
 * writes fields into a caller's array and returns how many it wrote. LastID, LevelID and
 * CreateAnothrProductPath all split into a 256-slot array, so a path with more than 256 fields
 * throws IndexOutOfRangeException.
 */
using System.Linq;

namespace BRIVIRIO.Product
{
    public static class ProductModelUnitPath
    {

        public static string LastID(this string path)
        {
            string[] parameters = new string[256];
            // The count is one past the last field, so subtracting one selects it: "3,0,5" gives
            // three fields and returns "5".
            var index = SplitTextSeparatorCunma(path, ref parameters) - 1;
            return parameters[index];
        }

        public static string LevelID(this string path, int level)
        {
            string[] parameters = new string[256];
            var index = SplitTextSeparatorCunma(path, ref parameters);
            // Levels are 1-based, so level 1 is the product ID and LevelID("3,0,5", 2) returns
            // "0". Level 0 throws IndexOutOfRangeException, and a level past the field count
            // returns null from an unfilled slot.
            var target = level - 1;
            return parameters[target];
        }

        public static string CreatePath(params string[] addresses)
        {
            string tmp = string.Empty;
            foreach (var address in addresses)
            {
                // The comma is skipped while the accumulated text is still empty, so leading null
                // or empty addresses vanish without separators: ("", "a") gives "a".
                tmp += string.IsNullOrEmpty(tmp) ? address : "," + address;
            }
            return tmp;
        }

        public static string CreatePath(params object[] parameters)
        {
            // Each parameter's ToString is joined with commas; a null element throws
            // NullReferenceException.
            return string.Join(",", parameters.Select(s => s.ToString()));
        }

        public static string CreatePathSingle(params object[] parameters)
        {
            var path = CreatePath(parameters);
            // This resolves to Join(string, params object[]), which appends ",1": parameters (3,
            // 0) give "3,0,1".
            path = string.Join(",", path, 1);
            return path;
        }

        public static string CreateAnothrProductPath(string path, string productID)
        {
            string[] parameters = new string[256];
            int count = SplitTextSeparatorCunma(path, ref parameters);
            // Field 0 is dropped and the rest are rejoined, so CreateAnothrProductPath("3,0,5",
            // "7") gives "7,0,5".
            var remainderParameters = string.Join(",", parameters.Skip(1).Take(count - 1));
            return productID + "," + remainderParameters;
        }

        /// <summary>
        /// Scans one character at a time from offset; a comma, carriage return or line feed closes
        /// the current field. Every separator writes a field, so "a,,b" gives three fields with an
        /// empty middle one, and "a\r\nb" gives "a", "" and "b".
        /// </summary>
        public static int SplitTextSeparatorCunma(string text, ref string[] parameters, int offset = 0)
        {
            int index = 0;
            string word = "";
            string s = "";

            for (int i = offset; i < text.Length; i++)
            {
                s = text.Substring(i, 1);

                switch (s)
                {
                    case ",":
                        parameters[index] = word;
                        index++;
                        word = "";
                        continue;

                    case "\r":
                        parameters[index] = word;
                        index++;
                        word = "";
                        continue;

                    case "\n":
                        parameters[index] = word;
                        index++;
                        word = "";
                        continue;

                    case "":
                        parameters[index] = word;
                        index++;
                        word = "";
                        continue;

                    default:
                        break;
                }

                word += s;
            }

            // The trailing field is written even when empty, so empty text returns 1 and a path
            // ending in a comma ends with an empty field.
            parameters[index] = word;
            index++;

            return index;
        }
    }
}
