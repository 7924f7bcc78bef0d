using System.Collections.Generic;
using Footprint_Secrets_Demo_Installer.InstallerCore.Models;

namespace Footprint_Secrets_Demo_Installer
{
    /// <summary>
    /// State that the wizard's pages share: the navigation, the detection results and the chosen
    /// terminal.
    /// </summary>
    public static class InstallerState
    {
        public static NavigationService Navigation { get; set; }

        public static List<TerminalInstallation> DetectedInstallations { get; set; }

        public static List<string> TerminalExeCandidates { get; set; }

        public static TerminalInstallation SelectedTerminal { get; set; }

        /// <summary>
        /// Starts with empty results and no selection, so the selection page can be built even
        /// when detection is skipped.
        /// </summary>
        public static void Initialize()
        {
            DetectedInstallations = new List<TerminalInstallation>();
            TerminalExeCandidates = new List<string>();
            SelectedTerminal = null;
        }
    }
}
