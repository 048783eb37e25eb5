/*
 * Maps each Speaker value to the text that TestTone writes in its string form and that
 * TestTone.Parse matches when reading it back.
 */
using System;

namespace BRIVIRIO.Product
{
    public static class SpeakerExtension
    {
        public static string ToID(this Speaker speaker)
        {
            var text = string.Empty;
            // Parse matches these texts by exact equality, so each must stay unique. Spaces are
            // allowed because Parse splits only at the first space, and that space falls after the
            // tone text.
            switch (speaker)
            {
                case Speaker.ALL:
                    text = "ALL";
                    break;
                case Speaker.FRONT_L_R:
                    text = "FRONT L/R";
                    break;
                case Speaker.REAR_L_R:
                    text = "REAR L/R";
                    break;
                case Speaker.REAR_L_R_CENTER:
                    text = "REAR L/R CENTER";
                    break;
                case Speaker.FRONT_LEFT:
                    text = "FRONT LEFT";
                    break;
                case Speaker.FRONT_RIGHT:
                    text = "FRONT RIGHT";
                    break;
                case Speaker.LOW_FREQUENCY_EFFECT:
                    text = "LOW FREQUENCY EFFECT";
                    break;
                case Speaker.FRONT_CENTER:
                    text = "FRONT CENTER";
                    break;
                case Speaker.REAR_LEFT:
                    text = "REAR LEFT";
                    break;
                case Speaker.REAR_RIGHT:
                    text = "REAR RIGHT";
                    break;
                case Speaker.REAR_LEFT_CENTER:
                    text = "REAR LEFT CENTER";
                    break;
                case Speaker.REAR_RIGHT_ENTER:
                    text = "REAR RIGHT ENTER";
                    break;
                // Any value not listed throws ArgumentException, including during TestTone.Parse,
                // which calls ToID on every value of the enum.
                default:
                    throw new ArgumentException();
            }
            return text;
        }
    }
}
