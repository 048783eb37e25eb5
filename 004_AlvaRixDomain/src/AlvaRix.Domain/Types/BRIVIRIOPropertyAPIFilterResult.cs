namespace AlvaRix.Domain
{
    public enum BRIVIRIOPropertyAPIFilterResultType
    {
        /// <summary>The device's firmware does not take the value: it is posted as it is.</summary>
        InCompatible,
        /// <summary>The data is posted in the filter's form.</summary>
        Formatted,
        /// <summary>Nothing is posted.</summary>
        Block
    }

    public class BRIVIRIOPropertyAPIFilterResult
    {
        public BRIVIRIOPropertyAPIFilterResultType Type { get; private set; }

        public string DataString { get; private set; }

        public BRIVIRIOPropertyAPIFilterResult(BRIVIRIOPropertyAPIFilterResultType type, string dataString)
        {
            Type = type;
            DataString = dataString;
        }
    }
}
