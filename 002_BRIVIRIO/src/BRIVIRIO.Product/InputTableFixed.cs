using System;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// Groups four fixed-input enum settings, assigned once at construction without validation.
    /// </summary>
    public class InputTableFixed
    {
        public InputTableFixedType Type { get; private set; }
        public InputTableFixedAspectType Aspect { get; private set; }
        public InputTableFixedAnalogType Analog { get; private set; }
        public InputTableFixedAudioType Audio { get; private set; }

        public InputTableFixed(InputTableFixedType type, InputTableFixedAspectType aspect, InputTableFixedAnalogType analog, InputTableFixedAudioType audio)
        {
            Type = type;
            Aspect = aspect;
            Analog = analog;
            Audio = audio;
        }
    }
}
