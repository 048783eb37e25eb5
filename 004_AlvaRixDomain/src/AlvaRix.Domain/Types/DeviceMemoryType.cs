namespace AlvaRix.Domain
{
    /// <summary>
    /// The three kinds of device memory. The parts of the program name them differently (the memory itself, the
    /// property group it stores, the DeviceMemory.json entry), so each kind has its names here.
    /// </summary>
    public enum DeviceMemoryType
    {
        CrossPoint,
        Preset,
        Pattern,

        CrossPointMemory = CrossPoint,
        PresetMemory = Preset,
        PatternMemory = Pattern,

        Video = CrossPoint,
        Audio = Preset,
        Output = Pattern,

        CrossPointLoaderAndMaster = CrossPoint,
        PLD = Preset,
        AT9000 = Pattern
    }
}
