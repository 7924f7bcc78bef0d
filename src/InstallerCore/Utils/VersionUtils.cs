/*
 * Declares an internal utilities class that has no members or behaviour.
 */
namespace Footprint_Secrets_Demo_Installer.InstallerCore.Utils
{
    internal class VersionUtils
    {
    }
}
