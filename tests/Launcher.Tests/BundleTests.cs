/*
 * Builds a bundle install in a temporary folder: a launcher copy with the shipped Bundle files
 * laid over it, game installs GameA (version 1.5) and GameB (version 2.0) each with its own
 * config, and a Redist folder with none. One test runs the launcher in process with a saved
 * selection and expects GameB's version. The other starts it out of process with no selection and
 * reads its log for the picker.
 */
using System.Diagnostics;
using System.IO;
using VeldeNia;
using Xunit;

namespace Launcher.Tests
{
    public class BundleTests
    {
        readonly string bundle;

        public BundleTests()
        {
            Install.ResetUser();
            bundle = Install.NewInstall("bundle");
            foreach (string file in Directory.GetFiles(Install.PathInstall + "/Bundle", "*", SearchOption.AllDirectories))
            {
                // Cutting off the Bundle prefix keeps the relative path, so PathInstall/Bundle/<x>
                // is copied to bundle/<x>.
                string target = bundle + file.Substring((Install.PathInstall + "/Bundle").Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
            foreach (string game in new[] { "GameA", "GameB" })
            {
                Install.CopyInstall(bundle + "/" + game);
                Install.WriteConfig(bundle + "/" + game, "GameVersion", game == "GameA" ? "1.5" : "2.0");
            }
            // Redist has no Launcher.exe.config, so the picker must skip it, as checked by the
            // DoesNotContain assertion below.
            Directory.CreateDirectory(bundle + "/Redist");
            Install.Links(bundle);
        }

        [Fact]
        public void SelectedGameOfBundleIsLoaded()
        {
            // "\GameB" has the form MutiButtonForm writes: a backslash plus the folder name.
            Install.WriteSettings(Install.Home + "/My Games/Shared/ExampleBundle/Launcher/MutiLauncherSettings.config", "selectedLauncher", "\\GameB");
            string workingFolder = Directory.GetCurrentDirectory();
            // The launcher finds the games from the current directory, so the test switches to the
            // bundle. The finally block restores the directory even when an assertion fails.
            Directory.SetCurrentDirectory(bundle);
            try
            {
                Install.OnUiThread(() =>
                {
                    LauncherPane pane = new LauncherPane(new string[0]);
                    Assert.Single(Install.Buttons(pane), b => b.Text == "Version: 2.0");
                    Assert.Equal("MultiLauncherChoice", Install.Button(pane, "Change Game").targetType);
                    pane.Dispose();
                });
            }
            finally
            {
                Directory.SetCurrentDirectory(workingFolder);
            }
        }

        [Fact]
        public void BundleWithoutSelectionOpensPickerListingItsGames()
        {
            string home = Path.GetDirectoryName(bundle) + "/home";
            Process launcher = Install.StartLauncher(bundle, home, "");
            try
            {
                // WaitFor gives up silently after 20 s, so a timeout surfaces through the
                // assertions that follow.
                Install.WaitFor(() => Install.Log(home).Contains("Muti launcher game found: GameB"), 20000);
                string log = Install.Log(home);
                Assert.Contains("Showing Muti select screen", log);
                Assert.Contains("Muti launcher game found: GameA", log);
                Assert.Contains("Muti launcher game found: GameB", log);
                Assert.DoesNotContain("found: Redist", log);
                // The picker must still be open, so the process has not exited. It is killed in
                // finally.
                Assert.False(launcher.HasExited);
            }
            finally
            {
                launcher.Kill();
            }
        }
    }
}
