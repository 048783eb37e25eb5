/*
 * Binds one base property name to a copy delegate and to two lookups: one turns a port string into
 * an index, the other fetches the base JSON by property name. Copy runs both lookups first and
 * then calls the delegate with their results. Exceptions thrown inside the delegate are written to
 * the console and swallowed. Failures in either lookup reach the caller.
 */
namespace AlvaRix.Domain;

public class BRIVIRIOPropertyCopyAction
{
    #region Properties
    public string PropertyName { get; private set; }
    public Action<int, object, BRIVIRIOPropertyAPIData, BRIVIRIOFlux.Dispatcher> CopyMethod { get; private set; }

    private Func<string, string, int> GetPortIndexMethod { get; set; }

    private Func<string, object> GetJSONMethod { get; set; }
    #endregion

    #region Methods
    public BRIVIRIOPropertyCopyAction(string basePropertyName, Action<int, object, BRIVIRIOPropertyAPIData, 
        BRIVIRIOFlux.Dispatcher> copyMethod, Func<string, string, int> getPortIndexMethod, Func<string, object> getJSONMethod)
    {
        this.PropertyName = basePropertyName;
        CopyMethod = copyMethod;

        GetPortIndexMethod = getPortIndexMethod;
        GetJSONMethod = getJSONMethod;
    }

    public static BRIVIRIOPropertyCopyAction CreateFromIDKJSONCopyPattern(string basePropertyName, 
        IDKJSONCopyPattern pattern, Func<string, string, int> getPortIndexMethod, Func<string, object> getJSONMethod)
    {
        return new BRIVIRIOPropertyCopyAction(basePropertyName, pattern.CopyMethod, getPortIndexMethod, getJSONMethod);
    }

    /// <summary>
    /// ポート情報とロード済みのゲッターオブジェクトから、コピーを行う
    /// </summary>
    /// <param name="port"></param>
    /// <param name="propertyAPIData"></param>
    /// <param name="dispatcher"></param>
    public void Copy(string port, BRIVIRIOPropertyAPIData propertyAPIData, BRIVIRIOFlux.Dispatcher dispatcher)
    {
        // The property name goes in as the url argument, so the port index lookup can tell
        // properties apart.
        var portIndex = GetPortIndex(PropertyName, port);
        var baseJson = GetJSONMethod(PropertyName);

        try
        {
            // A copy that throws partway has already done whatever it dispatched before the throw,
            // because only the message is logged.
            CopyMethod(portIndex, baseJson, propertyAPIData, dispatcher);
        }
        catch(Exception e)
        {
            Console.WriteLine(e.Message);
        }
    }

    public int GetPortIndex(string url, string port)
    {
        return GetPortIndexMethod(url, port);
    }
    #endregion
}
