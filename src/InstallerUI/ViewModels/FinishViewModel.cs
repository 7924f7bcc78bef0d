using System.Windows.Input;

namespace Footprint_Secrets_Demo_Installer.InstallerUI.ViewModels
{
    /// <summary>
    /// Closes the installer from the last page, as the main window's Cancel does.
    /// </summary>
    public class FinishViewModel
    {
        public ICommand FinishCommand { get; } =
            new RelayCommand(_ => System.Windows.Application.Current.Shutdown());
    }
}
