/*
 * Holds the main window's current page and the navigation button state, and wires up the shared
 * NavigationService. Construction creates the service with a reference back to this view model,
 * publishes it through InstallerState, builds the Next, Back and Cancel commands, and shows the
 * welcome page. ShowNavigationButtons and CanGoNext are read live from the service, so
 * RefreshNavigationState must be called after any change that affects them.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Input;
using Footprint_Secrets_Demo_Installer.InstallerUI.Views;

namespace Footprint_Secrets_Demo_Installer
{
    public class MainWindowViewModel : INotifyPropertyChanged
    {
        private Page _currentPage;

        public NavigationService Navigation { get; }

        public ICommand NextCommand { get; }
        public ICommand BackCommand { get; }
        public ICommand CancelCommand { get; }

        public Page CurrentPage
        {
            get => _currentPage;
            private set
            {
                _currentPage = value;
                OnPropertyChanged();
            }
        }

        public bool ShowNavigationButtons => Navigation.ShowNavigationButtons;
        public bool CanGoNext => Navigation.CanGoNext;

        public MainWindowViewModel()
        {
            Navigation = new NavigationService(this);

            // Published before the first page is built, so pages and their view models can reach
            // navigation through InstallerState.
            InstallerState.Navigation = Navigation;

            NextCommand = new RelayCommand(_ => Navigation.Next());
            BackCommand = new RelayCommand(_ => Navigation.Back());
            // Cancel ends the whole application at once, with no confirmation.
            CancelCommand = new RelayCommand(_ => System.Windows.Application.Current.Shutdown());

            SetPage(new WelcomePage());
            RefreshNavigationState();
        }

        public void SetPage(Page page)
        {
            CurrentPage = page;
        }

        public void OnNavigationChanged()
        {
            RefreshNavigationState();
        }

        public void RefreshNavigationState()
        {
            // These are computed properties with no setter, so raising these events is the only
            // way bindings re-evaluate them.
            OnPropertyChanged(nameof(ShowNavigationButtons));
            OnPropertyChanged(nameof(CanGoNext));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
