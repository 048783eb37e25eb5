/*
 * Recursively copies a directory tree: the destination is created if needed, files directly inside
 * the source are copied, then DirectoryCopy calls itself for each subdirectory with a matching
 * destination path.
 */
namespace AlvaRix.Infrastructure;

public static class DirectoryHelper
{
    /// <summary>
    /// Takes the destination first and the source second, and overwrites any file of the same name
    /// already at the destination.
    /// </summary>
    public static void DirectoryCopy(string destinationDirectory, string sourceDirectory)
    {
        #region destinationDirectoryが存在しなければ作成
        if (Directory.Exists(destinationDirectory) == false)
        {
            Directory.CreateDirectory(destinationDirectory);
        }
        #endregion

        var directoryInfo = new DirectoryInfo(sourceDirectory);
        var subDictionaryInfos = directoryInfo.GetDirectories();


        #region File Copy
        var fileInfos = directoryInfo.GetFiles();
        foreach (var fileInfo in fileInfos)
        {
            var fileName = fileInfo.FullName;
            var newFilePath = Path.Combine(destinationDirectory, fileInfo.Name);
            File.Copy(fileName, newFilePath, true);
        }
        #endregion

        #region Recursive
        // Each subfolder is finished before the next; e.g. source\a\b ends up as destination\a\b.
        foreach (var subDictionaryInfo in subDictionaryInfos)
        {
            var subDictionaryPath = subDictionaryInfo.FullName;
            DirectoryCopy(Path.Combine(destinationDirectory, subDictionaryInfo.Name), subDictionaryPath);
        }
        #endregion
    }
}
