/*
 * A tone and speaker pair with a text form. ToString writes the tone ID and, unless the tone is
 * Off, a space and the speaker ID; Parse reads that form back, matching each part against the ToID
 * texts.
 */
using System;

namespace BRIVIRIO.Product
{
    public class TestTone
    {
        public Tone Tone { get; private set; }
        public Speaker Speaker { get; private set; }
        public TestTone(Tone tone, Speaker speaker)
        {
            this.Tone = tone;
            this.Speaker = speaker;
        }

        public static TestTone Empty => new TestTone(Tone.Off, Speaker.ALL);

        public override string ToString()
        {
            var text = this.Tone.ToID();
            // Off drops the speaker, so parsing the result gives Off with ALL. For example,
            // Tone1KHz with FRONT_LEFT gives 1KHz FRONT LEFT.
            if (this.Tone != Tone.Off) text += " " + this.Speaker.ToID();
            return text;
        }

        public static TestTone Parse(string text)
        {
            Tone tone = Tone.Off;
            Speaker speaker = Speaker.ALL;

            // Splits at the first space only, so speaker IDs that contain spaces arrive whole in
            // str2. Parts that match no ID keep the defaults Off and ALL instead of throwing.
            var index = text.IndexOf(" ");
            string str1 = string.Empty;
            string str2 = string.Empty;
            if (index == -1)
            {
                str1 = text;
                foreach (Tone value in Enum.GetValues(typeof(Tone)))
                {
                    if (value.ToID() == str1)
                        tone = value;
                }
            }
            else
            {
                str1 = text.Substring(0, index);
                foreach (Tone value in Enum.GetValues(typeof(Tone)))
                {
                    if (value.ToID() == str1)
                        tone = value;
                }
                str2 = text.Substring(index + 1, text.Length - index - 1);
                foreach (Speaker value in Enum.GetValues(typeof(Speaker)))
                {
                    if (value.ToID() == str2)
                        speaker = value;
                }
            }
            return new TestTone(tone, speaker);
        }
    }
}
