/*
 * Holds one user's settings: a fixed ID, set only at construction, plus the local server port,
 * destination directory and last product, which stay changeable afterwards.
 */
namespace AlvaRix.Domain
{
    public class UserSettings
    {
        public string ID { get; init; }
        public int LocalhostServerPort { get; set; }
        public string DestinationDirectory { get; set; }
        public string LastProduct { get; set; }

        public UserSettings(
            string iD,
            int localhostServerPort,
            string destinationDirectory,
            string lastProduct)
        {
            ID = iD;
            LocalhostServerPort = localhostServerPort;
            DestinationDirectory = destinationDirectory;
            LastProduct = lastProduct;
        }
    }
}
