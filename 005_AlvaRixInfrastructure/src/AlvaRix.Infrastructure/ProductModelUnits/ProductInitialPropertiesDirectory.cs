namespace AlvaRix.Infrastructure
{
    /// <summary>
    /// Keeps the properties read from a device in the form of the model data (one encrypted file per property).
    /// </summary>
    public class ProductInitialPropertiesDirectory
    {
        public void Save(string directory, string propertyName, string text)
        {
            var filePath = Path.Combine(directory, propertyName);
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            File.WriteAllText(filePath, IDKAESCryption.Encrypt(text));
        }
    }
}
