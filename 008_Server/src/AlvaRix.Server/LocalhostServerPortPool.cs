/*
 * Picks a localhost port once per instance. It takes the first TCP port at or above 44300 that has
 * no active connection or listener, then claims it by creating a named mutex called
 * "applicationName,port". Port stays -1 until a claim succeeds, and ReleaseObject lets the held
 * mutex go.
 */
using System.Threading;

namespace AlvaRix.Server
{
    class LocalhostServerPortPool
    {
        private Mutex Mutex { get; set; }

        public int GetPort(string applicationName)
        {
            if(Port ==-1)
            {
                var searcher = new UnUsedPortSearcher();

                var port = searcher.Search(44300);
                TryRegisterPort(applicationName, port);
            }
            return Port;
        }
        private bool TryRegisterPort(string applicationName, int port)
        {
            var isSave = false;
            var mutexName = string.Join(",", applicationName, port);
            // createdNew is false when another holder already owns this name. The code then closes
            // this handle and moves to the next number without searching again, for example from
            // "App,44300" to "App,44301".
            Mutex = new Mutex(true, mutexName, out isSave);
            if (!isSave)
            {
                Mutex.Close();
                port = port + 1;
                return TryRegisterPort(applicationName, port);
            }
            this.Port = port;
            return true;
        }
        private int Port { get; set; } = -1;

        public void ReleaseObject()
        {
            Mutex.ReleaseMutex();
            Mutex.Close();
        }

    }
}
