namespace BRIVIRIO.Product
{
    /// <summary>
    /// The audio selection of the two SDI inputs.
    /// </summary>
    public class SDIInputAudioGroup
    {
        /// <summary>
        /// Both inputs are set only by the constructor, so an instance never changes.
        /// </summary>
        public SDIInputAudioPattern Input1 { get; private set; }

        public SDIInputAudioPattern Input2 { get; private set; }

        public SDIInputAudioGroup(SDIInputAudioPattern input1, SDIInputAudioPattern input2)
        {
            Input1 = input1;
            Input2 = input2;
        }
    }
}
