/*
 * Searches in the background for terminal installations and terminal executables, waits at most 20
 * seconds, and exposes the outcome to the detection page. RunDetectionAsync runs one search and
 * copies both result lists into InstallerState for the terminal selection step. It then sets the
 * flags the page binds to: IsSearching starts true and is cleared when the search ends, and
 * HasResults and NoResults are always set as opposites. SkipCommand moves straight to the next
 * step through the shared navigation service.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Footprint_Secrets_Demo_Installer.InstallerCore.Services;
using Footprint_Secrets_Demo_Installer.InstallerCore.Models;

namespace Footprint_Secrets_Demo_Installer.InstallerUI.ViewModels
{
    public class DetectMT5ViewModel : INotifyPropertyChanged
    {
        private readonly MT5Locator _locator = new MT5Locator();

        private List<TerminalInstallation> _installations;
        private List<string> _foundExeFiles;
        /// <summary>
        /// True from construction, so the page shows its searching state even before
        /// RunDetectionAsync has been called.
        /// </summary>
        private bool _isSearching = true;
        private bool _noResults;
        private bool _hasResults;

        public List<TerminalInstallation> Installations
        {
            get => _installations;
            set
            {
                _installations = value;
                OnPropertyChanged();
            }
        }

        public List<string> FoundExeFiles
        {
            get => _foundExeFiles;
            set
            {
                _foundExeFiles = value;
                OnPropertyChanged();
            }
        }

        public bool IsSearching
        {
            get => _isSearching;
            set
            {
                _isSearching = value;
                OnPropertyChanged();
            }
        }

        public bool NoResults
        {
            get => _noResults;
            set
            {
                _noResults = value;
                OnPropertyChanged();
            }
        }

        public bool HasResults
        {
            get => _hasResults;
            set
            {
                _hasResults = value;
                OnPropertyChanged();
            }
        }

        public DetectMT5ViewModel()
        {
            SkipCommand = new RelayCommand(_ => InstallerState.Navigation.Next());
        }

        public async Task RunDetectionAsync()
        {
            await StartSearchAsync();
        }

        private async Task StartSearchAsync()
        {
            await Task.Delay(300);
            // Both lookups run on a pool thread so the UI stays responsive. The results are
            // published below only if the search finishes first, so a late search changes nothing.
            var searchTask = Task.Run(() =>
                (_locator.FindInstallations(), _locator.FindTerminalExeCandidates()));

            var timeoutTask = Task.Delay(20000);
            // WhenAny returns whichever task ends first, so the 20000 ms delay caps the wait at
            // about 20 seconds after the initial 300 ms pause.
            var completed = await Task.WhenAny(searchTask, timeoutTask);

            // On timeout both lists become empty rather than null, so the Count checks below and
            // later readers of InstallerState simply see no results.
            if (completed == timeoutTask)
            {
                Installations = new List<TerminalInstallation>();
                FoundExeFiles = new List<string>();
            }
            else
            {
                (Installations, FoundExeFiles) = await searchTask;
            }

            // Stored before the flags change, because the terminal selection page reads these
            // lists when its view model is constructed.
            InstallerState.DetectedInstallations = Installations;
            InstallerState.TerminalExeCandidates = FoundExeFiles;

            IsSearching = false;

            // For example, no installations but two executables gives HasResults true and
            // NoResults false.
            HasResults = Installations.Count > 0 || FoundExeFiles.Count > 0;
            NoResults = !HasResults;

            OnPropertyChanged(nameof(HasResults));
            OnPropertyChanged(nameof(NoResults));
            // Null-conditional because Navigation exists only once the main window view model has
            // been built; the refresh makes the main window re-read ShowNavigationButtons and
            // CanGoNext now that detection is over.
            InstallerState.Navigation?.ViewModel?.RefreshNavigationState();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand SkipCommand { get; }

        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
