namespace Footprint_Secrets_Demo_Installer.InstallerCore.Models
{
    /// <summary>
    /// Represents a single MetaTrader 5 terminal installation.
    /// </summary>
    public class TerminalInstallation
    {
        /// <summary>
        /// Root folder of the MT5 terminal
        /// e.g. C:\Users\Name\AppData\Roaming\MetaQuotes\Terminal\A0456267...
        /// </summary>
        public string TerminalPath { get; set; }

        /// <summary>
        /// Experts folder
        /// e.g. TerminalPath\MQL5\Experts
        /// </summary>
        public string ExpertsPath { get; set; }

        /// <summary>
        /// Full path to terminal64.exe / terminal.exe
        /// Resolved by MT5Locator
        /// </summary>
        public string TerminalExe { get; set; }

        /// <summary>
        /// WPF lists that show this object without a template display the data folder path. It is
        /// null while unset.
        /// </summary>
        public override string ToString()
        {
            return TerminalPath;
        }
    }
}
