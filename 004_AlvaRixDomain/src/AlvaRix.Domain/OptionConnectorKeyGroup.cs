/*
 * Holds a list of connector keys and answers questions about it by connector type. Counts come
 * from filtering that list by In, Out or Audio. The Get…Only methods return new groups over
 * freshly built lists that hold just one type. Indexing and enumeration go straight to the held
 * list.
 */
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain
{
    public class OptionConnectorKeyGroup : IEnumerable<OptionConnectorKey>
    {
        private List<OptionConnectorKey> OptionConnectors { get; set; }

        /// <summary>
        /// True when the group holds no keys.
        /// </summary>
        public bool IsNothing => !OptionConnectors.Any();

        public OptionConnectorKeyGroup(List<OptionConnectorKey> optionConnectors)
        {
            OptionConnectors = optionConnectors;
        }

        public OptionConnectorKey this[int index] => OptionConnectors[index];

        public int GetMax()
        {
            // Max throws on an empty sequence, so an empty group returns 0 early.
            if (OptionConnectors.Count == 0)
            {
                return 0;
            }

            // Gives the size of the largest type bucket: 2 In, 3 Out and 1 Audio give 3.
            return OptionConnectors.GroupBy(s => s.Type).Select(s => s.Count()).Max();
        }

        public int GetInputCount()
        {
            if (OptionConnectors.Count == 0)
            {
                return 0;
            }

            return OptionConnectors.Where(s => s.Type == OptionConnectorType.In).Count();
        }

        public int GetOutputCount()
        {
            if (OptionConnectors.Count == 0)
            {
                return 0;
            }

            return OptionConnectors.Where(s => s.Type == OptionConnectorType.Out).Count();
        }

        public int GetAudioCount()
        {
            // There is no empty check here, but Count on an empty list already yields 0.
            return OptionConnectors.Where(s => s.Type == OptionConnectorType.Audio).Count();
        }

        public OptionConnectorKeyGroup GetAudioOnly()
        {
            return new OptionConnectorKeyGroup(OptionConnectors.Where(s => s.Type == OptionConnectorType.Audio).ToList());
        }

        public OptionConnectorKeyGroup GetInputOnly()
        {
            return new OptionConnectorKeyGroup(OptionConnectors.Where(s => s.Type == OptionConnectorType.In).ToList());
        }

        public OptionConnectorKeyGroup GetOutputOnly()
        {
            return new OptionConnectorKeyGroup(OptionConnectors.Where(s => s.Type == OptionConnectorType.Out).ToList());
        }

        public IEnumerator<OptionConnectorKey> GetEnumerator()
        {
            return OptionConnectors.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return OptionConnectors.GetEnumerator();
        }
    }
}
