/*
 * Checks how SelectTerminalViewModel picks default choices from the detected data folders and
 * executable candidates in InstallerState, and when it writes the choice back as SelectedTerminal.
 */
using System.Collections.Generic;
using Footprint_Secrets_Demo_Installer.InstallerCore.Models;
using Footprint_Secrets_Demo_Installer.InstallerUI.ViewModels;
using Xunit;

namespace Footprint_Secrets_Demo_Installer.Tests
{
    [Collection("InstallerState")]
    public class SelectTerminalViewModelTests
    {
        [Fact]
        public void Constructor_SelectsFirstDetectedPairAndPublishesEachNewChoice()
        {
            var first = new TerminalInstallation { TerminalPath = "first", ExpertsPath = "first/MQL5/Experts" };
            var second = new TerminalInstallation { TerminalPath = "second", ExpertsPath = "second/MQL5/Experts" };
            InstallerState.Initialize();
            InstallerState.DetectedInstallations = new List<TerminalInstallation> { first, second };
            InstallerState.TerminalExeCandidates = new List<string> { "a/terminal64.exe", "b/terminal64.exe" };

            var viewModel = new SelectTerminalViewModel();

            // With two of each available, the first data folder and the first executable are
            // chosen, and the executable path is also stamped onto that installation object
            // itself.
            Assert.Same(first, viewModel.SelectedInstallation);
            Assert.Equal("a/terminal64.exe", viewModel.SelectedExe);
            Assert.True(viewModel.CanContinue);
            Assert.Same(first, InstallerState.SelectedTerminal);
            Assert.Equal("a/terminal64.exe", first.TerminalExe);

            // Changing the folder publishes the new choice and copies the current executable,
            // still the first candidate, onto it.
            viewModel.SelectedInstallation = second;

            Assert.Same(second, InstallerState.SelectedTerminal);
            Assert.Equal("a/terminal64.exe", second.TerminalExe);
        }

        [Fact]
        public void WithoutExecutable_CannotContinueAndKeepsEarlierSelection()
        {
            var earlier = new TerminalInstallation { TerminalPath = "earlier" };
            var detected = new TerminalInstallation { TerminalPath = "detected" };
            InstallerState.Initialize();
            InstallerState.DetectedInstallations = new List<TerminalInstallation> { detected };
            // No executable candidates are set here, so a selection cannot be completed.
            InstallerState.SelectedTerminal = earlier;

            var viewModel = new SelectTerminalViewModel();

            // The view model still shows the detected folder, but because CanContinue is false it
            // leaves the earlier shared choice untouched.
            Assert.Same(detected, viewModel.SelectedInstallation);
            Assert.False(viewModel.CanContinue);
            Assert.Same(earlier, InstallerState.SelectedTerminal);
        }
    }
}
