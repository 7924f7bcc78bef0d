namespace Footprint_Secrets_Demo_Installer.InstallerCore.Utils
{
    /// <summary>
    /// Declares no members, so it adds no behaviour to extraction or terminal lookup.
    /// </summary>
    internal class PathUtils
    {
    }
}
