/*
 * Loads the page and creates its view model, which reads InstallerState's detection results at
 * that moment.
 */
using Footprint_Secrets_Demo_Installer.InstallerUI.ViewModels;

namespace Footprint_Secrets_Demo_Installer.InstallerUI.Views
{
    public partial class SelectTerminalPage : System.Windows.Controls.Page
    {
        public SelectTerminalPage()
        {
            InitializeComponent();
            this.DataContext = new SelectTerminalViewModel();
        }
    }
}
