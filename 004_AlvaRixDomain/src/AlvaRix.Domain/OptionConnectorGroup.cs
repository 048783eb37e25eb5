/*
 * A list of option connectors with lookups by type and number and value-style equality. Nothing
 * and IsNothing model the empty case: Nothing builds a fresh empty group on each access, and
 * IsNothing is true for any group with no connectors. The group enumerates the list it was given,
 * in that list's order.
 */
using System.Collections;

namespace AlvaRix.Domain
{
    public class OptionConnectorGroup :IEnumerable<OptionConnector>
    {
        /// <summary>
        /// Option Connector たち
        /// </summary>
        private List<OptionConnector> OptionConnectors { get; set; }


        /// <summary>
        /// 空オブジェクトかどうか
        /// </summary>
        public bool IsNothing 
        {
            get 
            {
                return !this.OptionConnectors.Any();
            }
        }


        /// <summary>
        /// 空オブジェクト
        /// </summary>
        public static OptionConnectorGroup Nothing
        {
            get
            {
                return new(new());
            }
        }


        /// <summary>
        /// Option Connector IOからオブジェクトを作る
        /// </summary>
        /// <param name="optionConnectors"></param>
        public OptionConnectorGroup(List<OptionConnector> optionConnectors)
        {
            // The list is kept by reference, so the caller's later changes to it show up in the
            // group.
            this.OptionConnectors = optionConnectors;
        }


        /// <summary>
        /// タイプと番号から探す
        /// </summary>
        /// <param name="type"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        public OptionConnector Search(OptionConnectorType type, int number)
        {
            // Returns the first connector matching both type and number. When none matches it
            // throws KeyNotFoundException, so use Contains first when absence is possible.
            foreach (var item in this.OptionConnectors)
            {
                if (item.Type == type && item.Number == number)
                {
                    return item;
                }
            }

            throw new KeyNotFoundException();
        }


        /// <summary>
        /// タイプと番号に対応するオプションボードがあるかどうか
        /// </summary>
        /// <param name="type"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        public bool Contains(OptionConnectorType type, int number)
        {
            foreach (var item in this.OptionConnectors)
            {
                if (item.Type == type && item.Number == number)
                {
                    return true;
                }
            }

            return false;
        }


        public IEnumerator<OptionConnector> GetEnumerator()
        {
            return this.OptionConnectors.GetEnumerator();
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.OptionConnectors.GetEnumerator();
        }


        public override bool Equals(object? obj)
        {
            if (obj == null) { return false; }

            if (obj.GetType() != this.GetType()) { return false; }

            var other = (OptionConnectorGroup)obj;

            // Order is ignored: a group of connectors A, B equals one of B, A, because only the
            // counts and membership through OptionConnector.Equals are compared.
            if (this.OptionConnectors.Count() != other.Count()) { return false; }

            foreach (var item in other)
            { 
                if (!this.OptionConnectors.Any(s => s.Equals(item))) { return false; }
            }

            return true;
        }

        public override int GetHashCode()
        {
            // A constant hash keeps equal groups hashing alike whatever their order.
            return 1;
        }
    }
}
