/*
 * Tests whether a socket has been disposed by reading Available, which throws
 * ObjectDisposedException after disposal.
 */
using System;
using System.Net.Sockets;

namespace BRIVIRIO.IO
{
    /// <summary>
    /// Socketがプールされてる場合の拡張メソッド
    /// </summary>
    public static  class SocketExtension
    {
        /// <summary>
        /// Socketが破棄されているかどうかを判定します。
        /// Socketを使用するときはプールされているので、破棄されていないかを拡張メソッドで判定します。
        /// </summary>
        /// <param name="target">拡張するSocketインスタンス</param>
        /// <returns>破棄している場合、true</returns>
        public static bool IsDisposed(this Socket target)
        {
            try
            {
                // Other errors, such as SocketException, are not caught and reach the caller.
                var temp = target.Available;
            }
            catch (ObjectDisposedException ex)
            {
                return true;
            }

            return false;
        }
    }
}
