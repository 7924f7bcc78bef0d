/*
 * Checks that SummaryViewModel shows the paths of the terminal chosen in InstallerState, and shows
 * fixed placeholder text when none is chosen.
 */
using Footprint_Secrets_Demo_Installer.InstallerCore.Models;
using Footprint_Secrets_Demo_Installer.InstallerUI.ViewModels;
using Xunit;

namespace Footprint_Secrets_Demo_Installer.Tests
{
    [Collection("InstallerState")]
    public class SummaryViewModelTests
    {
        [Fact]
        public void ShowsSelectedTerminalPaths()
        {
            InstallerState.Initialize();
            InstallerState.SelectedTerminal = new TerminalInstallation
            {
                TerminalPath = "data",
                ExpertsPath = "data/MQL5/Experts",
                TerminalExe = "mt5/terminal64.exe"
            };

            var viewModel = new SummaryViewModel();

            // Each property mirrors the matching field of SelectedTerminal.
            Assert.Equal("data", viewModel.TerminalPath);
            Assert.Equal("data/MQL5/Experts", viewModel.ExpertsPath);
            Assert.Equal("mt5/terminal64.exe", viewModel.TerminalExe);
        }

        [Fact]
        public void ShowsPlaceholdersWhenNoTerminalIsSelected()
        {
            // Initialize alone leaves no terminal selected, so the folder line shows a sentence
            // and the other two lines show a dash.
            InstallerState.Initialize();

            var viewModel = new SummaryViewModel();

            Assert.Equal("No terminal selected.", viewModel.TerminalPath);
            Assert.Equal("-", viewModel.ExpertsPath);
            Assert.Equal("-", viewModel.TerminalExe);
        }
    }
}
