using System.Collections.Generic;
using BRIVIRIO.Product;

namespace AlvaRix.Domain;

/// <summary>
/// 接続情報ストア
/// </summary>
public class ConnectionDestinationInfoStore
{
    // Public Properties

    /// <summary>
    /// 接続先機器のID
    /// １台の正逆制御機器に対して１つ指定する
    /// </summary>
    public string DeviceID { get; init; }

    /// <summary>
    /// ログイン情報(ID、Password、Role）
    /// </summary>
    public LoginInformation LoginInformation { get; private set; }

    /// <summary>
    /// サーバーセッションID
    /// </summary>
    public string SessionID { get; private set; }

    /// <summary>
    /// サーバースペック情報
    /// </summary>
    public VersionInformation VersionInformation { get; private set; }

    /// <summary>
    /// サーバープロパティー
    /// </summary>
    public Dictionary<string, object> PropertyTable { get; private set; }

    // Constructors
    /// <summary>
    /// インスタンスの生成
    /// </summary>
    /// <param name="deviceID">接続先機器ID</param>
    public ConnectionDestinationInfoStore(string deviceID)
    {
        // DeviceID is fixed here; login, session, version and property values stay null until
        // their Update methods are called.
        DeviceID = deviceID;
    }

    // Public Methods

    /// <summary>
    /// ログイン情報(ID、Password、Role）を更新する
    /// </summary>
    public void UpdateLoginInformation(LoginInformation loginInformation)
    {
        // Passing null clears the stored login information.
        LoginInformation = loginInformation;
    }

    /// <summary>
    /// サーバーセッションIDを更新する
    /// </summary>
    public void UpdateSessionID(string sessionID)
    {
        SessionID = sessionID;
    }
    
    /// <summary>
    /// サーバースペック情報を更新する
    /// </summary>
    public void UpdateVersionInformation(VersionInformation versionInformation)
    {
        VersionInformation = versionInformation;
    }
    
    /// <summary>
    /// サーバープロパティ－を更新する
    /// </summary>
    public void UpdateProperty(Dictionary<string, object> propertyTable)
    {
        // The dictionary reference is kept, so later changes the caller makes to it also appear in
        // PropertyTable.
        PropertyTable = propertyTable;
    }

    /// <summary>
    /// DTOに変換する
    /// </summary>
    public ConnectionDestinationInfoDto GetDto()
    {
        // Values that were never updated reach the DTO as null.
        return new ConnectionDestinationInfoDto(LoginInformation, SessionID, VersionInformation, PropertyTable);
    }
}
