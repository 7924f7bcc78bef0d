using System.Windows;

namespace Footprint_Secrets_Demo_Installer.InstallerUI
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // The view model shows the first page and publishes the navigation to InstallerState.
            this.DataContext = new MainWindowViewModel();
        }
    }
}
