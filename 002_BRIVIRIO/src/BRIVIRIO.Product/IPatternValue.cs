namespace BRIVIRIO.Product
{
    /// <summary>
    /// A value chosen from a list of named patterns.
    /// </summary>
    public interface IPatternValue
    {
        /// <summary>
        /// This is the only member a pattern value must expose.
        /// </summary>
        string Name { get; }
    }
}
