/*
 * Tests ProductPaths. SetupFolders roots every folder under the IxsabexProgramData environment
 * variable, which TestSetup points at a temporary folder, and creates them. ExpandPathMacros
 * replaces {ProgramData}, {ReleaseNumber} and {ExecutableFolder}, and EstablishProgramDataFolder
 * moves the root.
 */
using System;
using System.IO;
using DALVERA.Common.AppConfig;
using Xunit;

namespace DALVERA.Common.Tests
{
    public class ProductPathsTests
    {
        private static string ProgramData => Environment.GetEnvironmentVariable("IxsabexProgramData");

        [Fact]
        public void SetupFolders_CreatesLayoutUnderIxsabexProgramData()
        {
            ProductPaths.SetupFolders();

            Assert.Equal(Path.Combine(ProgramData, "Ixsabex", "DALVERA"), ProductPaths.ProgramDataFolder);
            Assert.Equal(Path.Combine(ProductPaths.ProgramDataFolder, "Configurations"), ProductPaths.ConfigPath);
            foreach (var folder in new[] { ProductPaths.ConfigPath, ProductPaths.LogPath, ProductPaths.DataPath, ProductPaths.ToolsFolder, ProductPaths.LogArchivePath_Event })
            {
                Assert.True(Directory.Exists(folder), folder);
            }
            // The release number is REL_ followed by two two-digit groups.
            Assert.Matches(@"^REL_\d\d\.\d\d$", ProductPaths.ReleaseNumber);
        }

        [Fact]
        public void ExpandPathMacros_AndEstablishProgramDataFolder_ReplaceMacros()
        {
            // The second argument supplies the release number, and the template's backslashes come
            // out as ordinary path separators.
            Assert.Equal(Path.Combine(ProgramData, "Site", "REL_03.07"), ProductPaths.ExpandPathMacros(@"{ProgramData}\Site\{ReleaseNumber}", "REL_03.07"));
            Assert.Equal(Path.Combine(ProductPaths.ProgramExecutableFolder, "Data"), ProductPaths.ExpandPathMacros(@"{ExecutableFolder}\Data"));

            try
            {
                ProductPaths.EstablishProgramDataFolder(@"{ProgramData}\Elsewhere\{ReleaseNumber}", "REL_01.02");
                // LogPath follows the new root into its AuxiliaryLogs subfolder.
                Assert.Equal(Path.Combine(ProgramData, "Elsewhere", "REL_01.02", "AuxiliaryLogs"), ProductPaths.LogPath);
            }
            finally
            {
                // SetupFolders restores the normal root for the tests that follow.
                ProductPaths.SetupFolders();
            }
        }
    }
}
