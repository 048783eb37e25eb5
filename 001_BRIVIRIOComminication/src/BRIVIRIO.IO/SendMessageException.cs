using System;

namespace BRIVIRIO.IO
{
    /// <summary>
    /// Messageの送信処理が失敗した際に発生する例外情報を表します。
    /// </summary>
    public class SendMessageException : Exception
    {
        /// <summary>
        /// 送信結果情報を設定、取得します。
        /// </summary>
        public MessageResult Result { get; private set; }

        /// <summary>
        /// SendMessageExceptionのインスタンスを初期化します。
        /// </summary>
        /// <param name="result">Messageの送信結果</param>
        public SendMessageException(MessageResult result)
        {
            // The base exception message is left at its default. Details are only in Result.
            this.Result = result;
        }
    }
}
