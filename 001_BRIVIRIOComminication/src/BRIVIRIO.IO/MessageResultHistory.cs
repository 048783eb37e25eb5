/*
 * Collects MessageResult entries in one list, guarded by a private lock object. Add and GetLogs
 * wait up to 10000 ms for the lock and report through their bool whether they got it. Reads hand
 * out copies, so later additions do not change a list or an enumeration that has already been
 * returned.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace BRIVIRIO.IO
{
    /// <summary>
    /// MessageResultをスレッドセーフなリストに蓄積します。
    /// </summary>
    public class MessageResultHistory : IEnumerable<MessageResult>
    {
        /// <summary>
        /// LockObjectを設定、取得します。
        /// </summary>
        private object LockObject { get; set; }
        /// <summary>
        /// Logsを設定、取得します。
        /// </summary>
        private List<MessageResult> Logs { get; set; }
        /// <summary>
        /// MessageResultHistoryのインスタンスを初期化します。
        /// </summary>
        public MessageResultHistory()
        {
            Logs = new List<MessageResult>();
            LockObject = new object();
        }

        /// <summary>
        /// MessageResultをリストに追加します。
        /// </summary>
        /// <param name="log">追加するMessageResult</param>
        /// <returns>ロック成功の場合はtrue</returns>
        public bool Add(MessageResult log)
        {
            // The return value is true only when the lock was acquired within the 10 second wait.
            var flag = Monitor.TryEnter(LockObject, 10000);

            Logs.Add(log);

            Monitor.Exit(LockObject);

            return flag;
        }
        /// <summary>
        /// リストに蓄積したMessageResultを返します。
        /// </summary>
        /// <param name="canGetFlag">リストのロック成功時にtrue</param>
        public IEnumerable<MessageResult> GetLogs(out  bool canGetFlag)
        {
            var result = new List<MessageResult>();
            canGetFlag = Monitor.TryEnter(LockObject, 10000);

            result.AddRange(Logs);

            Monitor.Exit(LockObject);

            return result;
        }

        public IEnumerator<MessageResult> GetEnumerator()
        {
            lock (LockObject)
            {
                // Copying under the lock gives the enumerator a snapshot. Add can then run while a
                // caller is still looping, without invalidating the enumerator.
                return new List<MessageResult>(Logs).GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic form delegates here, so both interfaces return the same kind of
            // snapshot.
            return GetEnumerator();
        }

    }
}
