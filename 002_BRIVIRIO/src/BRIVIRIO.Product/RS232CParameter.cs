/*
 * Holds the four serial line settings as pattern values and builds them from plain integers. The
 * creator looks each integer up by value in its own list, so a number missing from a list throws
 * the InvalidOperationException that GetPatternValue raises.
 */
namespace BRIVIRIO.Product
{
    public class RS232CParameter
    {
        public PatternValue Baudrate { get; private set; }

        public PatternValue DataBit { get; private set; }

        public PatternValue ParityCheck { get; private set; }

        public PatternValue StopBit { get; private set; }

        public RS232CParameter(PatternValue baudrate, PatternValue dataBit, PatternValue parityCheck, PatternValue stopBit)
        {
            Baudrate = baudrate;
            DataBit = dataBit;
            ParityCheck = parityCheck;
            StopBit = stopBit;
        }
    }

    /// <summary>
    /// Makes an <see cref="RS232CParameter"/> from the values of its four pattern lists.
    /// </summary>
    public class RS232CParameterCreator : ICreator
    {
        public string Key => "RS232CParameter";

        private PatternValueList Baudrates { get; set; }

        private PatternValueList DataBits { get; set; }

        private PatternValueList ParityChecks { get; set; }

        private PatternValueList StopBits { get; set; }

        public RS232CParameterCreator(PatternValueList baudrates, PatternValueList dataBits, PatternValueList parityChecks, PatternValueList stopBits)
        {
            Baudrates = baudrates;
            DataBits = dataBits;
            ParityChecks = parityChecks;
            StopBits = stopBits;
        }

        /// <summary>
        /// Lookups run in argument order, baudrate first, so the first unknown value stops the
        /// rest.
        /// </summary>
        public RS232CParameter Create(int baudrate, int dataBit, int parityCheck, int stopBit)
        {
            return new RS232CParameter(Baudrates.GetPatternValue(baudrate), DataBits.GetPatternValue(dataBit),
                ParityChecks.GetPatternValue(parityCheck), StopBits.GetPatternValue(stopBit));
        }

        /// <summary>
        /// Expects at least four boxed ints in the order of Create; another boxed type throws
        /// InvalidCastException and fewer arguments throw IndexOutOfRangeException.
        /// </summary>
        public object CreateObject(params object[] args)
        {
            return Create((int)args[0], (int)args[1], (int)args[2], (int)args[3]);
        }
    }
}
