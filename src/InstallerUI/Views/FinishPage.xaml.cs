/*
 * Loads the finish page's XAML, then binds the page to a new FinishViewModel instance.
 */
using Footprint_Secrets_Demo_Installer.InstallerUI.ViewModels;

namespace Footprint_Secrets_Demo_Installer.InstallerUI.Views
{
    public partial class FinishPage : System.Windows.Controls.Page
    {
        public FinishPage()
        {
            InitializeComponent();
            this.DataContext = new FinishViewModel();
        }
    }
}
