/*
 * Pairs a message received from a controller with its error code. Both values are set once in the
 * constructor and have private setters.
 */
namespace BRIVIRIO.IO
{
    /// <summary>
    /// IDKコントローラから受信したメッセージを表します。
    /// </summary>
    public class ReceivedBRIVIRIOCommandResult
    {
        /// <summary>
        /// IDKコントローラからの受信コマンドを設定、取得します。
        /// </summary>
        public string ReceivedMessage { get; private set; }
        /// <summary>
        /// IDKコマンド送受信結果を設定、取得します。
        /// </summary>
        public BRIVIRIOCommandErrorCode ErrorCode { get; private set; }


        public ReceivedBRIVIRIOCommandResult(string receivedMessage, BRIVIRIOCommandErrorCode errorCode)
        {
            this.ReceivedMessage = receivedMessage;
            this.ErrorCode = errorCode;
        }
    }
}
