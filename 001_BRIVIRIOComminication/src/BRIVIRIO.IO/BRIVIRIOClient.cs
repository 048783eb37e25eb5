/*
 * Sends a command to a controller through the inherited connection and raises CommandReceived for
 * every result of receive type. The two retry wrappers build a RetryExecuter for each call and
 * repeat SendToUnit until a result reports IsSuccess, so every attempt, failed ones included, can
 * raise the event. When all attempts are rejected, the synchronous wrapper returns the last result
 * and the async wrapper faults its task.
 */
using System;
using System.Threading.Tasks;

namespace BRIVIRIO.IO
{    
    /// <summary>
    /// 指定したコントローラと通信し、その応答を受信します
    /// </summary>
    public class BRIVIRIOClient : BRIVIRIOConnection
    {      
        /// <summary>
        /// IDKコマンド受信時に発生します。
        /// </summary>
        public event EventHandler<MessageResult> CommandReceived;

        /// <summary>
        /// IDKコネクションを初期化します。
        /// </summary>
        public BRIVIRIOClient(SocketPool socketPool) :base(socketPool)
        {

        }

        /// <summary>
        /// IDKコマンドを指定したIDKコントローラへ送信します。
        /// </summary>
        /// <param name="brivirioCommand">送信対象のIDKコマンド</param>
        /// <returns>MessageResult</returns>
        public new MessageResult SendToUnit(string brivirioCommand)
        {
            //コマンド送信 + 受信処理
            var result = base.SendToUnit(brivirioCommand);

            // IsSuccess is not checked, so a LAN read that times out still raises the event,
            // because it yields an unsuccessful receive result. Send-stage failures return
            // send-type results and raise nothing.
            if (result.Type == MessageType.Receive)
            {
                this.CommandReceived?.Invoke(this, result);
            }

            return result;
        }

        /// <summary>
        /// 非同期処理にて、受信完了時のみIDKコマンドを送信します。
        /// </summary>
        /// <param name="brivirioCommand">IDKコマンド</param>
        /// <param name="retryCount">リトライ総数</param>
        /// <param name="waitTime">ms単位のリトライインターバル</param>
        public async System.Threading.Tasks.Task<MessageResult> SendToUnitAsync(string brivirioCommand, int retryCount = 2, int waitTime = 500)
        {
             var executer = new RetryExecuter(new RetryPolicy(retryCount, waitTime));

            // Nothing catches RetryOverException here, so when every attempt is rejected the task
            // faults with it, and its Result holds the last result.
            return await executer.ExecuteAsync(()=>{ return SendToUnit(brivirioCommand); },(s) => s.IsSuccess); 
        }

        /// <summary>
        /// リトライ処理付きの通信を行います。
        /// </summary>
        /// <param name="brivirioCommand">IDKコマンド</param>
        /// <param name="retryCount">リトライ総数</param>
        /// <param name="waitTime">ms単位のリトライインターバル</param>
        public MessageResult SendToUnitRetry(string brivirioCommand , int retryCount = 2 , int waitTime = 500)
        {
            // With the defaults, RetryCount 2 and WaitTime 500 allow up to three attempts, with
            // 500 ms between them.
            var executer = new RetryExecuter(new RetryPolicy(retryCount, waitTime));

            try
            {
                return executer.Execute(() => { return SendToUnit(brivirioCommand); }, (s) => s.IsSuccess);
            }
            catch (RetryOverException ex)//失敗回数が上限以上の場合
            {
                // Execute throws this after the last rejected attempt. Its Result is the final
                // MessageResult and is returned in place of the exception. An exception thrown by
                // SendToUnit on the last attempt still propagates.
                return (MessageResult)ex.Result;
            }
        }
    }
}
