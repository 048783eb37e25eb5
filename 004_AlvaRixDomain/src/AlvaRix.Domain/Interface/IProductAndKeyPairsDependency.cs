namespace AlvaRix.Domain
{
    /// <summary>
    /// A class that needs product_and_keys.json; Tag names the field of each product's entry that it reads.
    /// </summary>
    public interface IProductAndKeyPairsDependency
    {
        string Tag { get; }
        /// <summary>
        /// Receives the parsed key pairs. Implementers read the matching product entry's field
        /// named by Tag.
        /// </summary>
        void SetDependency(object productAndKeyPairs);
    }
}
