/*
 * Extends a tally pin with a contact-closure number and a channel. Both are either derived from
 * the pin number, in groups of three pins, or given explicitly.
 */
namespace BRIVIRIO.Product
{
    internal class ContactClosurePin : TallyPin
    {
        /// <summary>
        /// 接点番号
        /// </summary>
        public int ContactClosureNo { get; private set; }

        /// <summary>
        /// チャンネル
        /// </summary>
        public int Channel { get; private set; }

        /// <summary>
        /// The number of pins per contact closure, used as the divisor for both the closure number
        /// and the channel.
        /// </summary>
        private readonly int StrainCount = 3;

        public ContactClosurePin(int pinNo, PinControl pinControl, int palseWidth)
       : base(pinNo, pinControl, palseWidth)
        {
            // For example, pin 7 gives closure 7/3+1 = 3 and channel 7%3 = 1, and pin 0 gives
            // closure 1 and channel 0.
            this.ContactClosureNo = pinNo / StrainCount + 1;
            this.Channel = pinNo % StrainCount;
        }

        public ContactClosurePin(int contactClosureNo, int channel, int pinNo, PinControl pinControl, int palseWidth)
            : base(pinNo, pinControl, palseWidth)
        {
            ContactClosureNo = contactClosureNo;
            Channel = channel;
        }

        public override TallyPin Clone()
        {
            // Uses the explicit constructor, so the stored closure number and channel are copied
            // rather than recomputed from the pin number.
            return new ContactClosurePin(ContactClosureNo, Channel, this.PinNo, this.PinControl, this.PalseWidth);
        }
    }
}
