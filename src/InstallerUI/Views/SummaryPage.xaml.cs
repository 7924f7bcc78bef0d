/*
 * Loads the page and binds it to a new SummaryViewModel, which snapshots the selected terminal.
 */
using Footprint_Secrets_Demo_Installer.InstallerUI.ViewModels;

namespace Footprint_Secrets_Demo_Installer.InstallerUI.Views
{
    public partial class SummaryPage : System.Windows.Controls.Page
    {
        public SummaryPage()
        {
            InitializeComponent();
            this.DataContext = new SummaryViewModel();
        }
    }
}
