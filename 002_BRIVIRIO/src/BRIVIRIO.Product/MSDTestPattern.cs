/*
 * A value object for an MSD test pattern and its scroll amount, compared by value.
 */
namespace BRIVIRIO.Product
{
    public class MSDTestPattern
    {
        public TestPatternMSDPatterns Pattern { get; private set; }
        public int Scroll { get; private set; }
        public MSDTestPattern(TestPatternMSDPatterns pattern, int scroll)
        {
            Pattern = pattern;
            Scroll = scroll;
        }

        public override bool Equals(object obj) 
        {
            // Only instances of exactly the same type can be equal, so a subclass instance never
            // equals a base one.
            if (obj == null || this.GetType() != obj.GetType()) return false;

            MSDTestPattern other = (MSDTestPattern)obj;
            return this.Pattern == other.Pattern && this.Scroll == other.Scroll;
        }

        public override int GetHashCode()
        {
            // Equal objects give equal hashes; for example, pattern value 3 with scroll 1 gives 3
            // XOR 1 = 2.
            return (int)Pattern ^ Scroll;
        }
    }
}
