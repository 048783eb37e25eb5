// Stand-in for the maker's BRIVIRIO.Utility library (not available): written from its callers in this project.
namespace BRIVIRIO.Utility
{
    /// <summary>
    /// Makes numbered names: "In 1", "In 2", ... or "COMMAND A", "COMMAND B", ...
    /// The serial type is the product's SerialType enum (Number or Alphabet), which lives outside this library.
    /// </summary>
    public static class SerialNameListGenerator
    {
        public static List<string> Generate(string name, int count, Enum serialType, bool withSpace)
        {
            var separator = withSpace ? " " : "";
            return Enumerable.Range(1, count).Select(s => name + separator + ToSerial(s, serialType)).ToList();
        }

        private static string ToSerial(int number, Enum serialType)
        {
            if (serialType.ToString() != "Alphabet") return number.ToString();

            var text = "";
            for (; number > 0; number = (number - 1) / 26)
            {
                text = (char)('A' + (number - 1) % 26) + text;
            }
            return text;
        }
    }
}
