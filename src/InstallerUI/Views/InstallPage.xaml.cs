using Footprint_Secrets_Demo_Installer.InstallerUI.ViewModels;

namespace Footprint_Secrets_Demo_Installer.InstallerUI.Views
{
    public partial class InstallPage : System.Windows.Controls.Page
    {
        public InstallPage()
        {
            InitializeComponent();
            // Each page instance gets its own view model, created with the page.
            var viewModel = new InstallViewModel();
            this.DataContext = viewModel;
            // Nothing else starts the installation, so the page starts it once it is shown.
            Loaded += async (sender, e) => await viewModel.StartInstallation();
        }
    }
}
