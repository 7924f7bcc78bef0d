using System;
using System.Windows.Controls;
using Footprint_Secrets_Demo_Installer.InstallerUI.ViewModels;
using Footprint_Secrets_Demo_Installer.InstallerUI.Views;

namespace Footprint_Secrets_Demo_Installer
{
    /// <summary>
    /// Moves the main window through the wizard's pages in a fixed order and tells it which
    /// navigation buttons the current page allows.
    /// </summary>
    public class NavigationService
    {
        private static readonly Type[] PageOrder =
        {
            typeof(WelcomePage),
            typeof(DetectMT5Page),
            typeof(SelectTerminalPage),
            typeof(SummaryPage),
            typeof(InstallPage),
            typeof(FinishPage)
        };

        public MainWindowViewModel ViewModel { get; }

        /// <summary>
        /// Hidden on the pages that move the wizard on themselves.
        /// </summary>
        public bool ShowNavigationButtons =>
            !(ViewModel.CurrentPage is SelectTerminalPage
              || ViewModel.CurrentPage is InstallPage
              || ViewModel.CurrentPage is FinishPage);

        public bool CanGoNext =>
            !(ViewModel.CurrentPage?.DataContext is DetectMT5ViewModel detect && detect.IsSearching);

        public NavigationService(MainWindowViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public void Next()
        {
            MoveBy(1);
        }

        public void Back()
        {
            MoveBy(-1);
        }

        /// <summary>
        /// Creates a new instance of the neighbouring page; past either end nothing happens.
        /// </summary>
        private void MoveBy(int step)
        {
            int index = Array.IndexOf(PageOrder, ViewModel.CurrentPage?.GetType()) + step;
            if (index < 0 || index >= PageOrder.Length)
                return;

            ViewModel.SetPage((Page)Activator.CreateInstance(PageOrder[index]));
            ViewModel.OnNavigationChanged();
        }
    }
}
