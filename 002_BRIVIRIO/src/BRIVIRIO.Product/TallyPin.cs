namespace BRIVIRIO.Product
{
    /// <summary>
    /// Holds a tally pin's number, control mode and pulse width, fixed at construction.
    /// </summary>
    public class TallyPin
    {
        /// <summary>
        /// Tallyピン番号
        /// </summary>
        public int PinNo { get; private set; }

        public PinControl PinControl { get; private set; }

        public int PalseWidth { get; private set; }

        public TallyPin(int pinNo, PinControl pinControl, int palseWidth)
        {
            this.PinNo = pinNo;
            this.PinControl = pinControl;
            this.PalseWidth = palseWidth;
        }

        /// <summary>
        /// Virtual, so cloning through a TallyPin reference returns a ContactClosurePin when the
        /// pin is one.
        /// </summary>
        public virtual TallyPin Clone()
        {
            return new TallyPin(this.PinNo, this.PinControl, this.PalseWidth);
        }
    }
}
