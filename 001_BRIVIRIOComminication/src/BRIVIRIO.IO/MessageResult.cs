/*
 * Records the outcome of one send or receive: the text, its direction, whether it succeeded, when
 * the result was made, and the LAN endpoint or serial port used. Each factory fixes the direction
 * and fills at most one of LANSettings and SerialPort, leaving the other null. The overloads that
 * take no location leave both null. Every factory goes through the constructor that uses
 * DateTime.Now, so ConnectionTime is when the result object was built, not when the bytes moved.
 */
using System;

namespace BRIVIRIO.IO
{
    /// <summary>
    /// メッセージの送受信結果を表します。
    /// </summary>
    public class MessageResult
    {
        /// <summary>
        /// 送受信したメッセージを設定、取得します。
        /// </summary>
        public string Message { get; protected set; }
        /// <summary>
        /// 送信か受信かの種別を設定、取得します。
        /// </summary>
        public MessageType Type { get; protected set; }
        /// <summary>
        /// 送受信が成功したかを設定、取得します。
        /// </summary>
        public bool IsSuccess { get; protected set; }
        /// <summary>
        /// 通信を行った日時を設定、取得します。
        /// </summary>
        public DateTime ConnectionTime { get; protected set; }
        /// <summary>
        /// 通信に使用したLAN接続設定を設定、取得します。
        /// </summary>
        public LANConnectionSettings LANSettings { get; protected set; }
        /// <summary>
        /// 通信に使用したシリアルポート名を設定、取得します。
        /// </summary>
        public string SerialPort { get; protected set; }

        /// <summary>
        /// 指定した通信日時でMessageResultのインスタンスを初期化します。
        /// </summary>
        public MessageResult(string message, MessageType type, bool isSuccess, DateTime connectionTime, LANConnectionSettings lanSettings = null, string serialPort = null)
        {
            // All properties have protected setters. After construction, only this class and
            // subclasses such as BRIVIRIOCommandResult can change them.
            this.Message = message;
            this.Type = type;
            this.IsSuccess = isSuccess;
            this.ConnectionTime = connectionTime;
            this.LANSettings = lanSettings;
            this.SerialPort = serialPort;
        }

        /// <summary>
        /// 現在日時を通信日時としてMessageResultのインスタンスを初期化します。
        /// </summary>
        public MessageResult(string message, MessageType type, bool isSuccess = false, LANConnectionSettings lanSettings = null, string serialPort = null)
            : this(message, type, isSuccess, DateTime.Now, lanSettings, serialPort)
        {
        }

        /// <summary>
        /// 送信結果を生成します。
        /// </summary>
        public static MessageResult CreateSendMessageResult(string command, bool isSuccess = false)
        {
            // isSuccess defaults to false, so passing only the command records a failed send.
            return new MessageResult(command, MessageType.Send, isSuccess);
        }

        /// <summary>
        /// LAN接続での送信結果を生成します。
        /// </summary>
        public static MessageResult CreateSendMessageResult(string command, bool isSuccess, LANConnectionSettings lanSettings)
        {
            // The LANConnectionSettings fourth argument selects the second constructor. The time
            // comes from DateTime.Now, and SerialPort stays null.
            return new MessageResult(command, MessageType.Send, isSuccess, lanSettings);
        }

        /// <summary>
        /// シリアル接続での送信結果を生成します。
        /// </summary>
        public static MessageResult CreateSendMessageResult(string command, bool isSuccess, string serialPortName)
        {
            // The named argument skips lanSettings, which stays null.
            return new MessageResult(command, MessageType.Send, isSuccess, serialPort: serialPortName);
        }

        /// <summary>
        /// 受信結果を生成します。
        /// </summary>
        public static MessageResult CreateReceiveMessageResult(string command, bool isSuccess)
        {
            // For receive results, the command parameter carries the received text. LANConnection
            // passes the reply cut from @ to just before the CRLF, or the partial text on a
            // timeout.
            return new MessageResult(command, MessageType.Receive, isSuccess);
        }

        /// <summary>
        /// LAN接続での受信結果を生成します。
        /// </summary>
        public static MessageResult CreateReceiveMessageResult(string command, bool isSuccess, LANConnectionSettings lanSettings)
        {
            return new MessageResult(command, MessageType.Receive, isSuccess, lanSettings);
        }

        /// <summary>
        /// シリアル接続での受信結果を生成します。
        /// </summary>
        public static MessageResult CreateReceiveMessageResult(string command, bool isSuccess, string serialPortName)
        {
            return new MessageResult(command, MessageType.Receive, isSuccess, serialPort: serialPortName);
        }
    }
}
