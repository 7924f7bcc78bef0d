// Stand-in for the folder picker of Microsoft.WindowsAPICodePack.Dialogs, which the build does not
// take from NuGet. It holds only what the installer calls and hands the pick on to WPF's own
// OpenFolderDialog, so it always picks a folder.
using Microsoft.Win32;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        Ok,
        Cancel
    }

    public class CommonOpenFileDialog
    {
        public bool IsFolderPicker { get; set; }

        public string Title { get; set; }

        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            var dialog = new OpenFolderDialog { Title = Title };
            if (dialog.ShowDialog() != true)
                return CommonFileDialogResult.Cancel;

            FileName = dialog.FolderName;
            return CommonFileDialogResult.Ok;
        }
    }
}
