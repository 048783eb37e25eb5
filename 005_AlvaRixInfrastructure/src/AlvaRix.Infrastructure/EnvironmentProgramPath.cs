/*
 * Builds the node.exe path under the 32-bit Program Files folder, in a nodejs subfolder.
 */
namespace AlvaRix.Infrastructure;

public static class EnvironmentProgramPath
{
    public static string NodeExe
    {
        get
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "nodejs", "node.exe");
        }
    }
}
