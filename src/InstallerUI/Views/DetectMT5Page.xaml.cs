using Footprint_Secrets_Demo_Installer.InstallerUI.ViewModels;

namespace Footprint_Secrets_Demo_Installer.InstallerUI.Views
{
    public partial class DetectMT5Page : System.Windows.Controls.Page
    {
        public DetectMT5Page()
        {
            InitializeComponent();
            // Each page instance gets its own view model, created with the page.
            var viewModel = new DetectMT5ViewModel();
            this.DataContext = viewModel;
            // Nothing else starts the search, so the page starts it once it is shown.
            Loaded += async (sender, e) => await viewModel.RunDetectionAsync();
        }
    }
}
