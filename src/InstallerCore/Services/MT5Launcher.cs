/*
 * Declares an internal services class that has no members or behaviour.
 */
namespace Footprint_Secrets_Demo_Installer.InstallerCore.Services
{
    internal class MT5Launcher
    {
    }
}
