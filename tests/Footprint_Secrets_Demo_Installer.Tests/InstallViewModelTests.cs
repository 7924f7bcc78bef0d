/*
 * Runs the install step against a temp data folder set as the selected terminal. It checks that
 * bundled experts land in that folder's Experts directory and that progress reaches completion.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Footprint_Secrets_Demo_Installer.InstallerCore.Models;
using Footprint_Secrets_Demo_Installer.InstallerUI.ViewModels;
using Xunit;

namespace Footprint_Secrets_Demo_Installer.Tests
{
    [Collection("InstallerState")]
    public class InstallViewModelTests
    {
        [Fact]
        public async Task StartInstallation_CopiesBundledExpertsIntoSelectedTerminal()
        {
            string dataFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string experts = Path.Combine(dataFolder, "MQL5", "Experts");
            Directory.CreateDirectory(experts);
            InstallerState.Initialize();
            // The install step takes its target from InstallerState.SelectedTerminal, so this is
            // set before the view model is created.
            InstallerState.SelectedTerminal = new TerminalInstallation
            {
                TerminalPath = dataFolder,
                ExpertsPath = experts
            };
            var viewModel = new InstallViewModel();

            // The last step moves to the finish page, which needs the main window.
            await Assert.ThrowsAsync<NullReferenceException>(() => viewModel.StartInstallation());

            Assert.True(File.Exists(Path.Combine(experts, "Placeholder.txt")));
            // These checks hold even though the call threw, so the copy and the 100% status both
            // happen before the final page change.
            Assert.Equal(100, viewModel.Progress);
            Assert.Equal("100%", viewModel.ProgressText);
            Assert.Equal("Installation complete.", viewModel.StatusMessage);
            Directory.Delete(dataFolder, true);
        }
    }
}
