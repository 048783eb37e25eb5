namespace AlvaRix.Domain
{
    public enum BRIVIRIOPropertyAPIFilterResultType
    {
        /// <summary>The device's firmware does not take the value.</summary>
        InCompatible,
        /// <summary>The filter gives the data in another form.</summary>
        Formatted,
        /// <summary>The data is not to be posted.</summary>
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
