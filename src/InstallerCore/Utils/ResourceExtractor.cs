/*
 * Copies every manifest resource of the executing assembly whose name starts with the fixed prefix
 * into a fixed folder under the temp directory, rebuilding subfolders from the dotted names.
 * ExtractAllToTemp creates the folder and hands each matching name to ExtractSingle, which maps it
 * to a path and copies the stream. Existing files are overwritten, and the folder is not emptied
 * first.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Footprint_Secrets_Demo_Installer.InstallerCore.Utils
{
    public static class ResourceExtractor
    {
        /// <summary>
        /// The trailing dot makes the stripped remainder start at the first real segment.
        /// </summary>
        private const string ResourceRoot =
            "Footprint_Secrets_Demo_Installer.InstallerResources.";

        /// <summary>
        /// Extracts all embedded InstallerResources to a temp directory
        /// and returns the root path.
        /// </summary>
        public static string ExtractAllToTemp()
        {
            // Every call uses the same folder, so repeated runs write to the same place.
            var targetRoot = Path.Combine(
                Path.GetTempPath(),
                "FootprintSecretsInstaller"
            );

            Directory.CreateDirectory(targetRoot);

            var assembly = Assembly.GetExecutingAssembly();
            // The prefix match ignores case.
            var resourceNames = assembly
                .GetManifestResourceNames()
                .Where(r => r.StartsWith(ResourceRoot, StringComparison.OrdinalIgnoreCase));

            foreach (var resourceName in resourceNames)
            {
                ExtractSingle(assembly, resourceName, targetRoot);
            }

            return targetRoot;
        }

        private static void ExtractSingle(
            Assembly assembly,
            string resourceName,
            string targetRoot)
        {
            // Strip prefix
            var relative = resourceName.Replace(ResourceRoot, "");

            // Convert dots to folder structure
            var parts = relative.Split('.');

            // A remainder with no dot has no extension and is skipped.
            if (parts.Length < 2)
                return; // no file extension

            // The last two segments form the file name and the rest form folders, so
            // "MQL5.Experts.Robot.ex5" becomes MQL5\Experts\Robot.ex5. A name with extra dots is
            // split into folders.
            var fileName = parts[parts.Length - 2] + "." + parts[parts.Length - 1];
            var folderParts = parts.Take(parts.Length - 2).ToArray();
            // With no folder segments, the file lands directly in targetRoot.
            var folder = folderParts.Length == 0
                ? ""
                : Path.Combine(folderParts);

            var fullFolder = Path.Combine(targetRoot, folder);
            // This does nothing when the folder already exists.
            Directory.CreateDirectory(fullFolder);

            var outputPath = Path.Combine(fullFolder, fileName);

            // File.Create truncates any existing file at outputPath before copying.
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            using (var file = File.Create(outputPath))
            {
                if (stream == null)
                    return;

                stream.CopyTo(file);
            }
        }
    }
}
