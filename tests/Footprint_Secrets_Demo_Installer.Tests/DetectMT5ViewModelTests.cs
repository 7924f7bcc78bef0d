/*
 * Builds a fake per-user config tree and a fake MetaTrader install in a throwaway temp folder,
 * then points the config location at it. It runs detection and checks which data folders and
 * terminal executables DetectMT5ViewModel reports and shares through InstallerState.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Footprint_Secrets_Demo_Installer.InstallerUI.ViewModels;
using Xunit;

namespace Footprint_Secrets_Demo_Installer.Tests
{
    /// <summary>
    /// Every test class that touches the static InstallerState joins this xUnit collection, so
    /// those classes never run in parallel and overwrite each other's state.
    /// </summary>
    [Collection("InstallerState")]
    public class DetectMT5ViewModelTests
    {
        [Fact]
        public async Task RunDetectionAsync_FindsDataFoldersWithExpertsAndTerminalExecutables()
        {
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string terminals = Path.Combine(root, "config", "MetaQuotes", "Terminal");
            string withExperts = Path.Combine(terminals, "A");
            string experts = Path.Combine(withExperts, "MQL5", "Experts");
            Directory.CreateDirectory(experts);
            // Folder B has MQL5 but no Experts subfolder, and the single-result assertion below
            // shows it must be skipped.
            Directory.CreateDirectory(Path.Combine(terminals, "B", "MQL5"));
            string exe = Path.Combine(root, "MetaTrader 5", "terminal64.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(exe));
            File.WriteAllText(exe, "");
            // On Linux, ApplicationData is read from XDG_CONFIG_HOME.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "config"));
            InstallerState.Initialize();
            var viewModel = new DetectMT5ViewModel();

            try
            {
                await viewModel.RunDetectionAsync();
            }
            finally
            {
                // Cleanup runs before the asserts, which only read results already held in memory.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
                Directory.Delete(root, true);
            }

            var installation = Assert.Single(viewModel.Installations);
            Assert.Equal(withExperts, installation.TerminalPath);
            Assert.Equal(experts, installation.ExpertsPath);
            Assert.Contains(exe, viewModel.FoundExeFiles);
            Assert.False(viewModel.IsSearching);
            Assert.True(viewModel.HasResults);
            Assert.False(viewModel.NoResults);
            // These same-instance checks show that the view model's lists are handed to
            // InstallerState by reference, not copied.
            Assert.Same(viewModel.Installations, InstallerState.DetectedInstallations);
            Assert.Same(viewModel.FoundExeFiles, InstallerState.TerminalExeCandidates);
        }
    }
}
