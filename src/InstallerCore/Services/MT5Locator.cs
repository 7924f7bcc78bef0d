/*
 * Finds MetaTrader 5 terminal data folders under the user's roaming application data and searches
 * for a terminal executable. FindInstallations collects each data folder that contains
 * MQL5\Experts. It then runs one executable search and gives that same path, possibly null, to
 * every entry. FindTerminalExeCandidates works on its own: it returns every terminal*.exe found at
 * four fixed paths and in the top three folder levels of each ready drive, without duplicates.
 * Nothing is cached, so each call scans the disk again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Footprint_Secrets_Demo_Installer.InstallerCore.Models;

namespace Footprint_Secrets_Demo_Installer.InstallerCore.Services
{
    /// <summary>
    /// Finds all MetaTrader 5 terminal installations
    /// and resolves the terminal executable.
    /// </summary>
    public class MT5Locator
    {
        public List<TerminalInstallation> FindInstallations()
        {
            var result = new List<TerminalInstallation>();

            result.AddRange(FindAppDataInstallations());

            // The executable search runs once, even when no installations were found. When it
            // returns null, every entry's TerminalExe stays null.
            var terminalExe = FindTerminalExe();

            // Attach the same terminal exe to all installations
            foreach (var inst in result)
            {
                inst.TerminalExe = terminalExe;
            }

            return result;
        }

        /// <summary>
        /// Yields one entry per direct subfolder of the Terminal root that contains MQL5\Experts;
        /// subfolders without it are dropped.
        /// </summary>
        private IEnumerable<TerminalInstallation> FindAppDataInstallations()
        {
            var list = new List<TerminalInstallation>();

            var mtRoot = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "MetaQuotes",
                "Terminal"
            );

            // A missing root gives an empty list instead of letting GetDirectories throw.
            if (!Directory.Exists(mtRoot))
                return list;

            // Only direct children are inspected. An exception from GetDirectories is not caught
            // here and propagates out of FindInstallations.
            foreach (var terminalDir in Directory.GetDirectories(mtRoot))
            {
                var expertsDir = Path.Combine(
                    Path.Combine(terminalDir, "MQL5"),
                    "Experts"
                );

                if (Directory.Exists(expertsDir))
                {
                    list.Add(new TerminalInstallation
                    {
                        TerminalPath = terminalDir,
                        ExpertsPath = expertsDir,
                        TerminalExe = null // assigned later
                    });
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the first fixed path that exists, else the first hit of a recursive Program
        /// Files scan, else null.
        /// </summary>
        private string FindTerminalExe()
        {
            // ---- 1) Standard install locations ----
            var knownPaths = new[]
            {
        @"C:\Program Files\MetaTrader 5\terminal64.exe",
        @"C:\Program Files\MetaTrader 5\terminal.exe",
        @"C:\Program Files (x86)\MetaTrader 5\terminal64.exe",
        @"C:\Program Files (x86)\MetaTrader 5\terminal.exe"
    };

            // Order decides the winner: 64-bit before 32-bit, and Program Files before Program
            // Files (x86).
            foreach (var path in knownPaths)
            {
                if (File.Exists(path))
                    return path;
            }

            // ---- 2) Deep scan in Program Files folders ----
            try
            {
                var programFiles =
                    Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

                var programFilesX86 =
                    Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);

                // Both GetFiles calls complete before FirstOrDefault. Unreadable subfolders are
                // skipped; any other exception abandons both scans and the method returns null.
                var options = new EnumerationOptions { RecurseSubdirectories = true, AttributesToSkip = 0 };
                // The pattern matches any exe whose name starts with "terminal", such as
                // terminal64.exe. Program Files hits come before x86 hits; within each folder the
                // order is whatever the file system returns.
                var match = Directory
                    .GetFiles(programFiles, "terminal*.exe", options)
                    .Concat(Directory.GetFiles(programFilesX86, "terminal*.exe", options))
                    .FirstOrDefault();

                if (match != null)
                    return match;
            }
            catch
            {
                // ignore, fallback to nothing
            }

            // Reached when neither scan matched or either scan threw.
            return null;
        }

        /// <summary>
        /// Unlike FindTerminalExe, this collects every match rather than the first one, and it
        /// never returns null; it may return an empty list.
        /// </summary>
        public List<string> FindTerminalExeCandidates()
        {
            var found = new List<string>();

            // ---- 1) Known install paths first ----
            var knownPaths = new[]
            {
            @"C:\Program Files\MetaTrader 5\terminal64.exe",
            @"C:\Program Files\MetaTrader 5\terminal.exe",
            @"C:\Program Files (x86)\MetaTrader 5\terminal64.exe",
            @"C:\Program Files (x86)\MetaTrader 5\terminal.exe"
        };

            // Every existing known path is added, not just the first.
            foreach (var p in knownPaths)
            {
                if (File.Exists(p))
                    found.Add(p);
            }

            // ---- 2) Scan all ready drives ----
            var drives = DriveInfo.GetDrives();

            // Covers every drive that reports ready, not only the system drive.
            foreach (var drive in drives)
            {
                if (!drive.IsReady)
                    continue;

                var rootPath = drive.RootDirectory.FullName;

                // ---- 3) Depth 0: root → Program Files ----
                string[] level0;
                // If a drive root cannot be listed, the whole drive is skipped. Files directly in
                // the root are never checked.
                try { level0 = Directory.GetDirectories(rootPath); }
                catch { continue; }

                foreach (var dir0 in level0)
                {
                    // check terminal*.exe here
                    TryAddExe(found, dir0);

                    // ---- 4) Depth 1: Program Files → vendor folders ----
                    string[] level1;
                    // The folder's own files were already checked above, so an unlistable folder
                    // only loses its subfolders.
                    try { level1 = Directory.GetDirectories(dir0); }
                    catch { continue; }

                    // Trace for C:\: dir0 is C:\Program Files and dir1 is C:\Program
                    // Files\MetaTrader 5, so terminal64.exe is found here. That same file was also
                    // added from the known paths.
                    foreach (var dir1 in level1)
                    {
                        // check terminal*.exe here (important!)
                        TryAddExe(found, dir1);

                        // ---- 5) Depth 2: vendor folders → app folders ----
                        string[] level2;
                        try { level2 = Directory.GetDirectories(dir1); }
                        catch { continue; }

                        foreach (var dir2 in level2)
                        {
                            // This is the deepest level searched; executables in further
                            // subfolders are not found.
                            TryAddExe(found, dir2);
                        }
                    }
                }
            }

            // Distinct removes repeats such as the known-path duplicates and keeps first-seen
            // order, so known paths stay in front. Comparison is case-sensitive.
            return found.Distinct().ToList();
        }

        /// <summary>
        /// Adds the matches in this one folder only. Any exception is swallowed, so one unreadable
        /// folder does not abort the drive scan.
        /// </summary>
        private void TryAddExe(List<string> list, string folder)
        {
            try
            {
                var exes = Directory.GetFiles(
                    folder,
                    "terminal*.exe",
                    SearchOption.TopDirectoryOnly
                );

                list.AddRange(exes);
            }
            catch { }
        }
    }
}
