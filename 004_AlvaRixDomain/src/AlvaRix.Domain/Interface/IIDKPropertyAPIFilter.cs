namespace AlvaRix.Domain
{
    /// <summary>
    /// A filter on what is posted to a device: Validate tells whether it applies, Filter what is sent instead.
    /// </summary>
    public interface IIDKPropertyAPIFilter
    {
        BRIVIRIOPropertyAPIFilterResult Filter(ConnectionDestinationInfoDto dto, string dataString);
        /// <summary>
        /// Only Validate receives propertyName. Filter gets just the destination and the data.
        /// </summary>
        bool Validate(ConnectionDestinationInfoDto dto, string propertyName, string dataString);
    }
}
