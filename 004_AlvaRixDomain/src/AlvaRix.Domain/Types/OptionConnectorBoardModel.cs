namespace AlvaRix.Domain
{
    /// <summary>
    /// The board fitted in an option connector slot (names as in option_connectors.json).
    /// </summary>
    public enum OptionConnectorBoardModel
    {
        None,
        HDBaseT,
        SDVoE,
        SDVoECat,
        SDVoEFiber
    }
}
