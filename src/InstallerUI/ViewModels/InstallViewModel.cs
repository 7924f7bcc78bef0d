/*
 * Copies the installer's extracted resource files into the selected terminal's Experts folder
 * while reporting status text and a percentage. StartInstallation reads the terminal from
 * InstallerState and unpacks the embedded resources to a temporary folder. It then copies the
 * Experts subtree with per-file progress and deletes the temporary folder even if copying throws.
 * Last, it sets Progress to 100 and advances to the next page. If copying throws, the exception
 * leaves StartInstallation and no navigation happens.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Footprint_Secrets_Demo_Installer.InstallerCore.Models;
using Footprint_Secrets_Demo_Installer.InstallerCore.Utils;

namespace Footprint_Secrets_Demo_Installer.InstallerUI.ViewModels
{
    public class InstallViewModel : INotifyPropertyChanged
    {
        private int _progress;
        private string _statusMessage;

        public int Progress
        {
            get => _progress;
            set
            {
                _progress = value;
                // ProgressText is derived from Progress, so it is announced as changed along with
                // it.
                OnPropertyChanged();
                OnPropertyChanged(nameof(ProgressText));
            }
        }

        public string ProgressText => $"{Progress}%";

        public string StatusMessage
        {
            get => _statusMessage;
            set
            {
                _statusMessage = value;
                OnPropertyChanged();
            }
        }

        public async Task StartInstallation()
        {
            // Must have been set by the terminal selection step, since CopyFilesAsync reads its
            // ExpertsPath straight away.
            TerminalInstallation terminal = InstallerState.SelectedTerminal;
            StatusMessage = "Preparing installation...";
            await Task.Delay(500);

            StatusMessage = "Extracting installer files...";
            string tempFolder = ResourceExtractor.ExtractAllToTemp();

            StatusMessage = "Copying files...";
            try
            {
                await CopyFilesAsync(terminal, tempFolder);
            }
            finally
            {
                // The unpacked files are only needed for the copy, whether it succeeds or fails.
                Directory.Delete(tempFolder, true);
            }

            StatusMessage = "Installation complete.";
            Progress = 100;
            await Task.Delay(800);

            InstallerState.Navigation.Next();
        }

        private async Task CopyFilesAsync(TerminalInstallation terminal, string source)
        {
            string expertsTarget = terminal.ExpertsPath;
            if (!Directory.Exists(source))
            {
                StatusMessage = "InstallerResources folder not found.";
                return;
            }

            var files = Directory.GetFiles(source, "*.*", SearchOption.AllDirectories);
            int total = files.Length;
            int count = 0;

            foreach (string file in files)
            {
                // GetFiles returns paths that start with source, so cutting that prefix yields the
                // relative path; for example, source C:\T and file C:\T\Experts\Sub\a.ex5 give
                // Experts\Sub\a.ex5, copied to ExpertsPath\Sub\a.ex5.
                string relative = file.Substring(source.Length).TrimStart('\\', '/');

                // Files outside the Experts subfolder are skipped and do not advance the progress
                // count.
                if (relative.StartsWith("Experts", StringComparison.OrdinalIgnoreCase))
                {
                    string target = Path.Combine(expertsTarget, relative.Substring("Experts".Length).TrimStart('\\', '/'));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target, overwrite: true);

                    count++;
                    // The count is divided by all found files, with the fraction truncated; for
                    // example, 3 of 8 gives 37.
                    Progress = (int)((count / (double)total) * 100);
                    await Task.Delay(50); // visual delay for realism
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
