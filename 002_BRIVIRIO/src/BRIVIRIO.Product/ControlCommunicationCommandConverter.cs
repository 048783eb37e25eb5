/*
 * Converts a ControlCommunicationCommand to and from comma-separated fields. Ten fixed fields come
 * first: delay, port, memo, command size, command, timeout, retry count, interval, retry-over
 * process and display flag. The last part depends on the display flag. When the flag is Off, the
 * serializer writes one delimiter field; for Ascii or Hex it writes every receive-command value.
 * Parse reads its fixed fields starting from index 1. It then builds an output port group,
 * retry-over settings and receive-data settings, choosing the receive branch from the display
 * flag. A flag outside Off, Ascii and Hex throws ArgumentException in both directions.
 */
using System;
using System.Linq;

namespace BRIVIRIO.Product
{
    public static class ControlCommunicationCommandConverter
    {
        /// <summary>
        /// Only the last part of the output changes between the two helpers; the first ten fields
        /// are identical.
        /// </summary>
        public static string ToCommandParameters(ControlCommunicationCommand externalCommand)
        {
            switch (externalCommand.DisplayFlag)
            {
                case DisplayFlag.Off:
                    return (ToCommandParametersInNotDisplayReceiveData(externalCommand));

                case DisplayFlag.Ascii:
                case DisplayFlag.Hex:
                    return (ToCommandParametersInDisplayReceiveData(externalCommand));

                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// ReceiveCommand is joined with commas before the outer join, so its values become
        /// separate trailing fields. Example: values 13 and 10 add ",13,10" after the display flag.
        /// An empty ReceiveCommand leaves a trailing comma.
        /// </summary>
        private static string ToCommandParametersInDisplayReceiveData(ControlCommunicationCommand externalCommand)
        {
            var delay = externalCommand.Delay;
            var portNumber = externalCommand.PortNumber;
            var memo = externalCommand.Memo;
            var commandSize = externalCommand.CommandSize;
            var command = externalCommand.Command;
            var timeout = externalCommand.Timeout;
            var retryCount = externalCommand.RetryCount;
            var intarval = externalCommand.Interval;
            var retryOver = (int)externalCommand.Retryover;
            var	displayFlag = (int)externalCommand.DisplayFlag;
            var receiveCommandValues = string.Join(",", externalCommand.ReceiveCommand);

            return (string.Join(",", delay, portNumber, memo, commandSize, command, timeout, retryCount,
                    intarval, retryOver, displayFlag, receiveCommandValues));
        }

        /// <summary>
        /// Writes exactly eleven fields, with the delimiter as the last one.
        /// </summary>
        private static string ToCommandParametersInNotDisplayReceiveData(ControlCommunicationCommand externalCommand)
        {
            var delay = externalCommand.Delay;
            var portNumber = externalCommand.PortNumber;
            var memo = externalCommand.Memo;
            var commandSize = externalCommand.CommandSize;
            var command = externalCommand.Command;
            var timeout = externalCommand.Timeout;
            var retryCount = externalCommand.RetryCount;
            var intarval = externalCommand.Interval;
            var retryOver = (int)externalCommand.Retryover;
            var displayFlag = (int)externalCommand.DisplayFlag;
            var receiveCommandDelimiter = externalCommand.Delimiter;
            return (string.Join(",", delay, portNumber, memo, commandSize, command, timeout, retryCount,
                    intarval, retryOver, displayFlag, receiveCommandDelimiter));
        }

        /// <summary>
        /// Index 0 is never read, and the fields are taken from index 1 onward.
        /// ExternalCommandItem2Converter puts the item number in front of the element's values
        /// before calling this method.
        /// </summary>
        public static ControlCommunicationCommand Parse(System.Collections.Generic.IEnumerable<string> parameters)
        {
            var	txtValues		= parameters.ToArray();
            int	delay			= int.Parse(txtValues[1]);
            int	portNumber		= int.Parse(txtValues[2]);
            var	memo			= txtValues[3];
            					// The value at index 4 is parsed and then discarded. It must still
            					// be integer text, or int.Parse throws FormatException.
            					int.Parse(txtValues[4]);
            string	command		= txtValues[5];
            int	timeout			= int.Parse(txtValues[6]);
            int	retryCount		= int.Parse(txtValues[7]);
            int	intarval		= int.Parse(txtValues[8]);
            RetryOverProcess	retryOver		= (RetryOverProcess)int.Parse(txtValues[9]);
            DisplayFlag	displayFlag		= (DisplayFlag)int.Parse(txtValues[10]);

            var outputPortGroup = OutputPortGroup.Create(portNumber);

            var retryOverSettings = new RetryOverSettings(timeout, retryCount, intarval, retryOver);
            InReceiveDataSettings inReceiveDataSettings = null;
            // A display flag that is not a defined member of the enum reaches the default branch
            // and throws.
            switch (displayFlag)
            {
                case DisplayFlag.Off:
                    // Every field from index 10 onward is parsed as an int, and that includes the
                    // display-flag field itself. Any non-integer field in this range throws
                    // FormatException.
                    var commandGroup = (ReceiveCheckCommandGroup.Create(txtValues.Skip(10).Select(
                        (s) =>
                        {
                            return int.Parse(s);
                        }).ToArray()));
                    inReceiveDataSettings = new InReceiveDataSettings(displayFlag, commandGroup);
                    break;

                case DisplayFlag.Ascii:
                case DisplayFlag.Hex:
                    // Only index 11 is read, and any later fields are ignored. Fewer than twelve
                    // values throw IndexOutOfRangeException.
                    var delimiter = int.Parse(txtValues[11]);
                    inReceiveDataSettings = new InReceiveDataSettings(displayFlag, delimiter);
                    break;

                default:
                    throw new ArgumentException();
            }

            return (new ControlCommunicationCommand(outputPortGroup, retryOverSettings, command, inReceiveDataSettings));
        }
    }
}
