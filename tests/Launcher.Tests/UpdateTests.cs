/*
 * Checks the store build's update check through its log and, separately, the rules of
 * FTPConnector's private version comparison. LogAfterCheck writes the installed version to the
 * registry, starts a store-configured launcher and returns its log once the check line appears.
 * Each test then looks for the version read, the manifest line and whether an update was reported.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Launcher.Classes;
using Microsoft.Win32;
using Xunit;

namespace Launcher.Tests
{
    /// <summary>
    /// Store builds against the local update server of tests/servers.sh (testgame: manifest 1.2.0
    /// and a listed .exe). The button's text and colour are set right after the log's " An Update
    /// was found".
    /// </summary>
    public class UpdateTests
    {
        public UpdateTests()
        {
            Install.ResetUser();
        }

        /// <summary>A store build started as a user would; returns its log once its check completed.</summary>
        static string LogAfterCheck(string installedVersion)
        {
            // Written before the launcher starts so that its check reads this version.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Torletro\\TestGame"))
            {
                key.SetValue("Version", installedVersion);
            }
            string folder = Install.NewInstall();
            string home = Path.GetDirectoryName(folder) + "/home";
            Install.WriteConfig(folder, "Platform", "store", "TrueUpdateEntry", "testgame", "RegistryEntry", "\\TestGame");
            Install.Links(folder);
            Process launcher = Install.StartLauncher(folder, home, "");
            try
            {
                Install.WaitFor(() => Install.Log(home).Contains("Updates have been checked for"), 30000);
                return Install.Log(home);
            }
            finally
            {
                // Killed whether the wait succeeds or throws.
                launcher.Kill();
            }
        }

        [Fact]
        public void NewerManifestMarksUpdatesButton()
        {
            string log = LogAfterCheck("1.0.0");
            Assert.Contains("Version: 1.0.0", log);
            Assert.Contains("Line found as: 1.2.0", log);
            Assert.Contains(" An Update was found", log);
            Assert.DoesNotContain("///failed to finish check for updates///", log);
        }

        [Fact]
        public void SameVersionLeavesUpdatesButton()
        {
            string log = LogAfterCheck("1.2.0");
            Assert.Contains("Line found as: 1.2.0", log);
            Assert.Contains("Updates have been checked for", log);
            Assert.DoesNotContain(" An Update was found", log);
        }

        [Theory]
        [InlineData("1.173b", "1.173", 1)]
        [InlineData("1.173", "1.173b", 2)]
        [InlineData("1.173a", "1.173b", 2)]
        [InlineData("1.0", "1.0.1", 2)]
        [InlineData("1.0.1", "1.0", 1)]
        [InlineData("2.0", "10.0", 2)]
        [InlineData("1.2.0", "1.2.0", 0)]
        public void CompareVersionsRules(string installed, string available, int higher)
        {
            // Reached by reflection because CompareVersions is a non-public instance method, so
            // renaming it breaks this lookup.
            MethodInfo compare = typeof(FTPConnector).GetMethod("CompareVersions", BindingFlags.Instance | BindingFlags.NonPublic);
            // Expected results are 0 for equal, 1 when the installed version is higher and 2 when
            // the available one is. 2.0 against 10.0 gives 2, so parts compare as numbers, and
            // 1.173b beats 1.173, so a letter suffix counts as higher.
            Assert.Equal(higher, compare.Invoke(new FTPConnector("testgame", installed), new object[] { installed, available }));
        }
    }
}
