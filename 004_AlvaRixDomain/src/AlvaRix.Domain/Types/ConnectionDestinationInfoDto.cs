/*
 * Holds a connection destination's login, session ID, version information and property table, all
 * set only by the constructor.
 */
using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    /// <summary>
    /// What is known of a device this program is connected to (see ConnectionDestinationInfoStore).
    /// </summary>
    public class ConnectionDestinationInfoDto
    {
        public LoginInformation LoginInformation { get; private set; }

        public string SessionID { get; private set; }

        public VersionInformation VersionInformation { get; private set; }

        public Dictionary<string, object> PropertyTable { get; private set; }

        public ConnectionDestinationInfoDto(LoginInformation loginInformation, string sessionID, VersionInformation versionInformation, Dictionary<string, object> propertyTable)
        {
            LoginInformation = loginInformation;
            SessionID = sessionID;
            VersionInformation = versionInformation;
            // The dictionary is stored as passed, not copied, so entries changed through the
            // caller's reference show here, even though the property itself cannot be reassigned.
            PropertyTable = propertyTable;
        }
    }
}
