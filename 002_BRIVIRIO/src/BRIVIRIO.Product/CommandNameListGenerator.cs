/*
 * Produces count command names from the COMMAND resource text, using SerialType.Alphabet.
 */
using BRIVIRIO.Utility;
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    public static class CommandNameListGenerator
    {
        public static List<string> Generate(int count)
        {
            return SerialNameListGenerator.Generate(Properties.Resources.COMMAND, count, SerialType.Alphabet, true);
        }
    }
}
