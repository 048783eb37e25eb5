/*
 * Keeps one LANConnection per host and port pair in each pool. Every connection object that uses
 * the same pool shares that instance, and with it the TCP client, for a given endpoint. Pools are
 * created only through GetSocketPool, which records a unique name in a static list. GetSocket adds
 * a missing entry before looking it up. Clear and Dispose both close the pooled connections.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Sockets;

namespace BRIVIRIO.IO
{
    /// <summary>
    /// ホスト名、ポート番号ごとのsocketを保持をします。
    /// </summary>
    public class SocketPool : IDisposable
    {
        /// <summary>
        /// 接続ごとのSocketのプールを設定、取得します。
        /// </summary>
        private List<LANConnection> Connections { get; set; } = new List<LANConnection>();

        /// <summary>
        /// プールを使用するアプリケーション（クラス）の名称を設定、取得します。
        /// </summary>
        public string UserName { get; private set; }

        /// <summary>
        /// This list is shared by all pools, and names are only ever added to it.
        /// </summary>
        private static List<string> UserNames { get; set; } = new List<string>();

        #region constructer method
        /// <summary>
        /// インスタンス生成後、クラスのグローバル変数として使用するプールを取得します。
        /// </summary>
        /// <param name="applicatinName">アプリケーション名</param>
        public static SocketPool GetSocketPool(string applicatinName)
        {
            // The GUID suffix keeps every name unique, even when the same application name is
            // passed twice.
            var name = applicatinName + Guid.NewGuid().ToString();
            UserNames.Add(name);
            var instance = new SocketPool(name);

            return instance;
        }

        /// <summary>
        /// 生成したSocketPoolを使用しているアプリケーション名を取得します。
        /// </summary>
        public static ReadOnlyCollection<string> GetUserNames()
        {
            // The wrapper shows the live list, not a copy, so pools created later also appear in a
            // collection that was already returned.
            return new ReadOnlyCollection<string>(SocketPool.UserNames);
        }

        private SocketPool(string userName)
        {
            this.UserName = userName;
        }
        #endregion
        #region public
        /// <summary>
        /// アプリケーションで使用するLAN接続クラスを取得します。
        /// プールにアプリケーションで送信を行うLan接続クラスがない場合、新規で接続クラスを追加します。
        /// </summary>
        /// <param name="ipAddress">LAN接続先のIPアドレス</param>
        /// <param name="portNumber">LAN接続先のポート番号</param>
        public LANConnection GetSocket(string ipAddress, int portNumber)
        {
            // Adding the entry first means Search always finds a match here, so its
            // KeyNotFoundException is not reached through GetSocket.
            IfNeedAddNewConnection(ipAddress, portNumber);

            System.Console.WriteLine("Get Socket!!--IP Address:" + ipAddress + "PortNumber:" + portNumber.ToString());

            return Search(ipAddress, portNumber);
        }

        /// <summary>
        /// プールにアプリケーションで送信を行うLan設定のLAN接続が存在するかを取得します。
        /// </summary>
        /// <param name="ipAddress">LAN接続先のIPアドレス</param>
        /// <param name="portNumber">LAN接続先のポート番号</param>
        public bool Contains(string ipAddress, int portNumber)
        {
            foreach(var connection in Connections)
            {
                // Hosts are compared as exact, case-sensitive strings, so two spellings of one
                // host get separate entries.
                if (connection.HostName != ipAddress) continue;
                if (connection.PortNumber != portNumber) continue;

                return true;
            }


            return false;
        }

        /// <summary>
        /// プール内のLAN接続をすべて切断し、プールを空にします。
        /// </summary>
        public void Clear()
        {
            foreach(var connection in Connections)
            {
                connection.Close();
            }

            // The list is emptied after the connections are closed, so a later GetSocket builds
            // fresh connection objects.
            Connections.Clear();
        }
        #endregion

        #region pivate

        private LANConnection Search(string ipAddress,int portNumber)
        {
            foreach (var connection in this.Connections)
            {
                if (connection.HostName != ipAddress) continue;
                if (connection.PortNumber != portNumber) continue;

                return connection;
            }

            throw new KeyNotFoundException();
        }

        private void IfNeedAddNewConnection(string ipAddress, int portNumber)
        {
            if (!Contains(ipAddress, portNumber))
            {
                // The new connection is not opened here. LANConnection.Open connects during its
                // first SendMessage.
                var connction = new LANConnection(ipAddress, portNumber);
                Connections.Add(connction);
                System.Console.WriteLine("Add Socket!!--IP Address:" + ipAddress + "PortNumber:" + portNumber.ToString());
            }

        }
        #endregion

        #region IDisposable メソッドを実装します。 Dispose() メソッドには、安全でないリソースを解放して、このインスタンスがガベージ コレクションされないようにマークするために実行する必要があるすべてのコードが含まれている必要があります。
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Dispose closes the connections but keeps them in the list. disposedValue
                    // makes repeat calls do nothing.
                    foreach (var connection in Connections)
                    {
                        connection.Close();
                    }
                }

                disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
        }
        #endregion
    }
}
