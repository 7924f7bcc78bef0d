/*
 * Runs WPF's normal startup, then calls InstallerState.Initialize to set up the installer's shared
 * state.
 */
using System.Windows;

namespace Footprint_Secrets_Demo_Installer
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            InstallerState.Initialize();
        }
    }
}
