using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// Carries an RS-232C relay command: output ports, retry-over settings, the raw command text
    /// and receive-data settings. Most public properties read straight through to the nested
    /// settings objects. Those objects are not null-checked, so reading a property throws if one
    /// was passed as null. CommandHexStrings formats Command with CommandStringFormatter each time
    /// it is read.
    /// </summary>
    public class ControlCommunicationCommand : ExternalCommand
    {
        private OutputPortGroup OutputPorts { get; set; }

        /// <summary>
        /// 返信なし時の処理設定[TIME OUT], タイムアウト時間[N], 返信なし時の再送回数, 再送間隔[N], [RETRY OVER]
        /// </summary>
        private RetryOverSettings RetryOverSettings { get; set; }

        /// <summary>
        /// RS-232C受信データ設定
        /// </summary>
        private InReceiveDataSettings InReceiveDataSettings { get; set; }

        /// <summary>
        /// タイムアウト時間
        /// </summary>
        public int Timeout
        {
            get { return this.RetryOverSettings.Timeout; }
        }

        public int RetryCount
        {
            get { return this.RetryOverSettings.RetryCount; }
        }

        public int Interval
        {
            get { return this.RetryOverSettings.Interval; }
        }

        public RetryOverProcess Retryover
        {
            get { return this.RetryOverSettings.Retryover; }
        }

        /// <summary>
        /// Counts the characters of the raw text, quotes included, not the number of formatted
        /// tokens. For example, "A'0D'" gives 5, while CommandHexStrings would give 2 tokens if
        /// "0D" is accepted as hex.
        /// </summary>
        public int CommandSize { get { return this.Command.Length; } }

        /// <summary>
        /// RS-232C送信コマンド[]
        /// </summary>
        public string Command { get; private set; }

        /// <summary>
        /// RS-232C受信データ
        /// </summary>
        public List<int> ReceiveCommand { get; private set; }

        /// <summary>
        /// RS-232C受信データ
        /// </summary>
        public DisplayFlag DisplayFlag
        {
            get { return this.InReceiveDataSettings.DisplayFlag; }
        }

        public int Delimiter
        {
            get { return this.InReceiveDataSettings.Delimiter; }
        }

        /// <summary>
        /// TSR-830 CU用送信コマンド[OS2 OS9 OS3 CM]
        /// </summary>
        public string[] CommandHexStrings
        {
            get
            {
                // Builds a new array on every read. An empty Command gives an empty array, and a
                // null Command throws.
                return CommandStringFormatter.ToHexStringArray(this.Command);
            }
        }
        public override int PortNumber
        {
            // The port number comes from the port group, not from the base ExternalCommand, which
            // returns 0.
            get { return OutputPorts.PortNumber; }
        }

        /// <summary>
        /// Stores all four arguments by reference, without checks.
        /// </summary>
        public ControlCommunicationCommand(OutputPortGroup bitPort, RetryOverSettings retryOverSettings, string command, InReceiveDataSettings inReceiveDataSettings)
        {
            OutputPorts = bitPort;
            RetryOverSettings = retryOverSettings;
            Command = command;
            InReceiveDataSettings = inReceiveDataSettings;
        }

        public ControlCommunicationCommand Clone()
        {
            // The three settings objects are cloned. The command string is immutable, so it can be
            // shared safely between copies.
            return new ControlCommunicationCommand
                (
                OutputPorts.Clone(),
                RetryOverSettings.Clone(),
                Command,
                InReceiveDataSettings.Clone()
                );
        }
    }
}
