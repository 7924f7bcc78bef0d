/*
 * Declares an internal models class that has no members or behaviour.
 */
namespace Footprint_Secrets_Demo_Installer.InstallerCore.Models
{
    internal class InstallResult
    {
    }
}
