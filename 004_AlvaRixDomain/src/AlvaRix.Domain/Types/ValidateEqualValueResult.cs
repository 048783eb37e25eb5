namespace AlvaRix.Domain
{
    /// <summary>
    /// How a value compares with the one it must equal.
    /// </summary>
    public enum ValidateEqualValueResult
    {
        Short,
        Equal,
        Over
    }
}
