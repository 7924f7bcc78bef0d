/*
 * Takes a one-time snapshot of the selected terminal's paths for the summary page, showing
 * placeholder text when nothing is selected. The properties are getter-only, so later
 * InstallerState changes are not shown unless a new instance is created.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Footprint_Secrets_Demo_Installer.InstallerUI.ViewModels
{
    public class SummaryViewModel : INotifyPropertyChanged
    {
        public string TerminalPath { get; }
        public string ExpertsPath { get; }
        public string TerminalExe { get; }

        /// <summary>
        /// Reads InstallerState at construction, so the selection step must already have run.
        /// </summary>
        public SummaryViewModel()
        {
            var terminal = InstallerState.SelectedTerminal;

            if (terminal != null)
            {
                TerminalPath = terminal.TerminalPath;
                ExpertsPath = terminal.ExpertsPath;
                TerminalExe = terminal.TerminalExe;
            }
            else
            {
                TerminalPath = "No terminal selected.";
                ExpertsPath = "-";
                TerminalExe = "-";
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
