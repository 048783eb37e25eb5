/*
 * Picks a localhost port once per instance: it starts at the first port free of TCP use, then
 * claims it with a named mutex such as "App,44300", moving to "App,44301" while another holder
 * owns that name.
 */
namespace AlvaRix.Server;
internal class LocalhostServerPortPool
{
    private Mutex Mutex { get; set; }
    private int Port { get; set; } = -1;

    public int GetPort(string applicationName)
    {
        if (Port == -1)
        {
            var searcher = new UnUsedPortSearcher();
            var unUsedPort = searcher.Search(Properties.Settings.Default.LocalhostServerPort);
            TryRegisterPort(applicationName, unUsedPort);
        }
        return Port;
    }
    private bool TryRegisterPort(string applicationName, int port)
    {
        var result = false;
        var nameAndPort = string.Join(",", applicationName, port);
        Mutex = new Mutex(initiallyOwned: true, nameAndPort, out result);
        if (!result)
        {
            Mutex.Close();
            port = port + 1;
            return TryRegisterPort(applicationName, port);
        }
        Port = port;
        return true;
    }
    public void ReleaseObject()
    {
        // Only the thread that called GetPort owns the mutex, so this must run on that thread and
        // after GetPort.
        Mutex.ReleaseMutex();
        Mutex.Close();
    }
}
