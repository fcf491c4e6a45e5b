using System.Drawing;
using System.Reflection;
using Launcher.Classes;
using Microsoft.Win32;
using VeldeNia;
using Xunit;

namespace Launcher.Tests
{
    /// <summary>
    /// Store builds against the local update server of tests/servers.sh (testgame: manifest 1.2.0
    /// and a listed .exe).
    /// </summary>
    public class UpdateTests
    {
        public UpdateTests()
        {
            Install.ResetUser();
            Install.Links(Install.PathInstall);
        }

        static LauncherButton UpdatesButtonAfterCheck(string installedVersion)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Torletro\\TestGame"))
            {
                key.SetValue("Version", installedVersion);
            }
            Install.WriteConfig(Install.PathInstall, "Platform", "store", "TrueUpdateEntry", "testgame", "RegistryEntry", "\\TestGame");
            LauncherButton updates = null;
            Install.OnUiThread(() =>
            {
                LauncherPane pane = new LauncherPane(new string[0]);
                // The check reads the manifest, then its worker completes on this thread (the log
                // may also hold lines of an earlier launcher's check).
                Install.PumpUntil(() => Install.Log(Install.Home).Contains("Line found as: 1.2.0"), 30000);
                updates = Install.Buttons(pane).Find(b => b.targetType == "TrueUpdate");
                Install.PumpUntil(() => updates.Text != "Updates", 5000);
                pane.Dispose();
            });
            Assert.Contains("Version: " + installedVersion, Install.Log(Install.Home));
            return updates;
        }

        [Fact]
        public void NewerManifestMarksUpdatesButton()
        {
            LauncherButton updates = UpdatesButtonAfterCheck("1.0.0");
            Assert.Equal("Updates!", updates.Text);
            Assert.Equal(Color.OrangeRed, updates.ForeColor);
        }

        [Fact]
        public void SameVersionLeavesUpdatesButton()
        {
            LauncherButton updates = UpdatesButtonAfterCheck("1.2.0");
            Assert.Equal("Updates", updates.Text);
            Assert.NotEqual(Color.OrangeRed, updates.ForeColor);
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
            MethodInfo compare = typeof(FTPConnector).GetMethod("CompareVersions", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.Equal(higher, compare.Invoke(new FTPConnector("testgame", installed), new object[] { installed, available }));
        }
    }
}
