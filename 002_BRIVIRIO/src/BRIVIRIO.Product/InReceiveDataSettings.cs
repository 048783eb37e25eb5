/*
 * Holds RS-232C receive settings: a display flag plus either a delimiter or a receive-check group.
 * Each constructor fills one of the two and defaults the other, with Delimiter set to 0 or checks
 * set to ReceiveCheckCommandGroup.Default. Clone picks a constructor by flag. Off keeps the checks
 * and zeroes the delimiter, while Hex and Ascii keep the delimiter and reset the checks.
 */
using System;

namespace BRIVIRIO.Product
{
    public class InReceiveDataSettings
    {
        public DisplayFlag DisplayFlag { get; private set; }

        public int Delimiter { get; private set; }

        public ReceiveCheckCommandGroup ReceiveCheckCommands { get; private set; }

        public InReceiveDataSettings(DisplayFlag displayFlag, int delimiter)
        {
            DisplayFlag = displayFlag;
            Delimiter = delimiter;
            ReceiveCheckCommands = ReceiveCheckCommandGroup.Default;
        }

        public InReceiveDataSettings(DisplayFlag displayFlag, ReceiveCheckCommandGroup receiveCheckCommands)
        {
            DisplayFlag = displayFlag;
            Delimiter = 0;
            ReceiveCheckCommands = receiveCheckCommands;
        }

        public static InReceiveDataSettings Default
        {
            get
            {
                return new InReceiveDataSettings(DisplayFlag.Off, 0);
            }
        }

        public InReceiveDataSettings Clone()
        {
            switch (DisplayFlag)
            {
                case DisplayFlag.Off:
                    // The check group is passed by reference, not cloned, so the copy shares it.
                    return new InReceiveDataSettings(DisplayFlag, ReceiveCheckCommands);
                case DisplayFlag.Hex:
                case DisplayFlag.Ascii:
                    return new InReceiveDataSettings(DisplayFlag, Delimiter);
                default:
                    // Any flag value other than Off, Hex or Ascii throws.
                    throw new System.ArgumentOutOfRangeException("DisplayFlag");
            }
        }
    }
}
