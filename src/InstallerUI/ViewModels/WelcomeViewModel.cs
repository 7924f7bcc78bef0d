namespace Footprint_Secrets_Demo_Installer.InstallerUI.ViewModels
{
    /// <summary>
    /// The welcome page shows fixed text, so its view model offers nothing to bind.
    /// </summary>
    public class WelcomeViewModel
    {
    }
}
