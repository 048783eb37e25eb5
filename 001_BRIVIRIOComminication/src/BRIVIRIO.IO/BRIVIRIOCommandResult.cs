namespace BRIVIRIO.IO
{
    /// <summary>
    /// IDKコマンドの送受信結果を表します。
    /// </summary>
    public class BRIVIRIOCommandResult : MessageResult
    {
        /// <summary>
        /// IDKコマンド処理の結果を設定、取得します。
        /// </summary>
        public BRIVIRIOCommandErrorCode ErrorCode { get; private set; }

        /// <summary>
        /// BRIVIRIOCommandResultのインスタンスを初期化します。
        /// </summary>
        /// <param name="message">送受信したメッセージ</param>
        /// <param name="type">送受信の種別</param>
        /// <param name="isSuccess">送受信が成功したか</param>
        /// <param name="errorCode">IDKコマンド処理の結果</param>
        public BRIVIRIOCommandResult(string message, MessageType type, bool isSuccess, BRIVIRIOCommandErrorCode errorCode)
            : base(message, type, isSuccess)
        {
            // ErrorCode is set only here and is stored independently of the isSuccess flag passed
            // to the base constructor.
            this.ErrorCode = errorCode;
        }
    }
}
