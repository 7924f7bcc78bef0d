/*
 * Lets the user pick a terminal data folder and a terminal executable, either from detection
 * results or through file dialogs, and records the pair in InstallerState.SelectedTerminal.
 * Construction reads the detected installations and executable candidates from InstallerState and
 * preselects the first of each. Every change to either selection goes through
 * UpdateInstallerState, which writes the combination only when both parts are present. A manually
 * chosen folder must contain MQL5\Experts; otherwise ErrorMessage is set and the current selection
 * is kept.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Footprint_Secrets_Demo_Installer.InstallerCore.Models;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Footprint_Secrets_Demo_Installer.InstallerUI.ViewModels
{
    public class SelectTerminalViewModel : INotifyPropertyChanged
    {
        private List<TerminalInstallation> _installations;
        private TerminalInstallation _selectedInstallation;
        private string _selectedExe;
        private string _errorMessage;

        public List<TerminalInstallation> Installations
        {
            get => _installations;
            set
            {
                _installations = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Observable so that executables picked by hand appear in the bound list as they are
        /// added.
        /// </summary>
        public ObservableCollection<string> TerminalExeCandidates { get; }

        public TerminalInstallation SelectedInstallation
        {
            get => _selectedInstallation;
            set
            {
                _selectedInstallation = value;
                // InstallerState is updated before the change notifications, so it already holds
                // the pair when bound controls react.
                UpdateInstallerState();
                OnPropertyChanged();
                OnPropertyChanged(nameof(CanContinue));
            }
        }

        public string SelectedExe
        {
            get => _selectedExe;
            set
            {
                _selectedExe = value;
                UpdateInstallerState();
                OnPropertyChanged();
                OnPropertyChanged(nameof(CanContinue));
            }
        }

        public ICommand SelectManualAppDataCommand { get; }
        public ICommand SelectManualExeCommand { get; }

        public ICommand NextCommand { get; }

        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                _errorMessage = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(HasError));
            }
        }

        /// <summary>
        /// A null or empty ErrorMessage hides the error, and the ErrorMessage setter announces
        /// HasError because HasError is derived from it.
        /// </summary>
        public bool HasError => !string.IsNullOrEmpty(ErrorMessage);

        /// <summary>
        /// Both a data folder and a non-empty executable path are required before continuing.
        /// </summary>
        public bool CanContinue => SelectedInstallation != null && !string.IsNullOrEmpty(SelectedExe);

        public SelectTerminalViewModel()
        {
            Installations = InstallerState.DetectedInstallations;
            // The collection constructor copies the list, so executables added by hand do not
            // change InstallerState.TerminalExeCandidates.
            TerminalExeCandidates = new ObservableCollection<string>(InstallerState.TerminalExeCandidates);

            // Auto-select first available
            if (Installations != null && Installations.Count > 0)
                SelectedInstallation = Installations[0];

            // The installation set above leaves UpdateInstallerState waiting because SelectedExe
            // is still empty; setting the executable here completes the pair and stores it.
            if (TerminalExeCandidates != null && TerminalExeCandidates.Count > 0)
                SelectedExe = TerminalExeCandidates[0];

            // Commands
            SelectManualAppDataCommand = new RelayCommand(_ => SelectManualAppData());
            SelectManualExeCommand = new RelayCommand(_ => SelectManualExe());

            NextCommand = new RelayCommand(_ => InstallerState.Navigation.Next());
        }

        private void UpdateInstallerState()
        {
            // Returns early, so clearing either side leaves any earlier
            // InstallerState.SelectedTerminal as it was.
            if (SelectedInstallation == null || string.IsNullOrEmpty(SelectedExe))
                return;

            // Combine them before passing into InstallerState
            SelectedInstallation.TerminalExe = SelectedExe;
            // The executable path is written into the selected installation object itself, which
            // may be one of the shared detection results, and that same object is stored.
            InstallerState.SelectedTerminal = SelectedInstallation;
        }

        private void SelectManualAppData()
        {
            var dialog = new CommonOpenFileDialog
            {
                IsFolderPicker = true,
                Title = "Select your MetaTrader 5 data folder"
            };

            // Cancelling the folder picker leaves the selection and the error message unchanged.
            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                string terminalPath = dialog.FileName;

                // For example, picking D:\Data checks for D:\Data\MQL5\Experts.
                string mql5 = Path.Combine(terminalPath, "MQL5");
                string experts = Path.Combine(mql5, "Experts");

                if (!Directory.Exists(experts))
                {
                    ErrorMessage = "Invalid folder. Please select a MetaTrader 5 data folder containing MQL5/Experts.";
                    return;
                }

                ErrorMessage = null;
                // The new installation is not added to Installations; it takes the current
                // SelectedExe, and assigning it runs UpdateInstallerState.
                SelectedInstallation = new TerminalInstallation
                {
                    TerminalPath = terminalPath,
                    ExpertsPath = experts,
                    TerminalExe = SelectedExe
                };
            }
        }

        private void SelectManualExe()
        {
            var dialog = new OpenFileDialog
            {
                Title = "Select MetaTrader terminal.exe",
                Filter = "Executable Files (*.exe)|*.exe|All Files (*.*)|*.*"
            };

            // ShowDialog returns a nullable bool, so comparing with true treats both cancel and
            // null as no choice.
            if (dialog.ShowDialog() == true)
            {
                SelectedExe = dialog.FileName;

                // Prevents a duplicate entry when the same executable is picked more than once.
                if (!TerminalExeCandidates.Contains(SelectedExe))
                    TerminalExeCandidates.Add(SelectedExe);

                OnPropertyChanged(nameof(CanContinue));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([CallerMemberName] string name = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
