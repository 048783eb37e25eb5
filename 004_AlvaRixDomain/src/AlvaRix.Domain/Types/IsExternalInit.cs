namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Lets init accessors compile for .NET Framework, which lacks this type.
    /// </summary>
    internal static class IsExternalInit
    {
    }
}
