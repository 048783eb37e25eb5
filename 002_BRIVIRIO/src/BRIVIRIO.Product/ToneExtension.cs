/*
 * Text IDs for Tone values, which TestTone uses both to write and to parse its text form.
 */
using System;

namespace BRIVIRIO.Product
{
    public static class ToneExtension
    {
        public static string ToID(this Tone tone) 
        {
            var text = string.Empty;
            switch (tone)
            {
                case Tone.Off:
                    text = "Off";
                    break;
                case Tone.Tone1KHz:
                    text = "1KHz";
                    break;
                case Tone.Tone400Hz:
                    text = "400Hz";
                    break;
                // Unlisted values throw ArgumentException; TestTone.Parse calls this method for
                // every Tone value.
                default:
                    throw new ArgumentException();
            }
            return text;
        }
    }
}
