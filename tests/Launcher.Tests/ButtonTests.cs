/*
 * Checks what launcher buttons start and where they point. Game.exe and update.exe are copies of
 * RecordingGame.exe. ClickAndRecord builds a pane on the shared UI thread, clicks the named
 * button, then waits for the single line in the record file, which has the form
 * program|arguments|working folder. The remaining tests inspect button targets or drive a real
 * window drag with xdotool.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Launcher.Classes;
using VeldeNia;
using Xunit;

namespace Launcher.Tests
{
    public class ButtonTests
    {
        public ButtonTests()
        {
            // Deletes My Games and the record file, so settings and records from an earlier test
            // cannot leak into this one.
            Install.ResetUser();
            File.Copy(Install.PathInstall + "/RecordingGame.exe", Install.PathInstall + "/Game.exe", true);
            File.Copy(Install.PathInstall + "/RecordingGame.exe", Install.PathInstall + "/update.exe", true);
            Directory.CreateDirectory(Install.PathInstall + "/Sub");
            Install.Links(Install.PathInstall);
        }

        static string ClickAndRecord(string buttonText, string[] arguments)
        {
            Install.OnUiThread(() =>
            {
                LauncherPane pane = new LauncherPane(arguments);
                Install.Click(Install.Button(pane, buttonText));
                pane.Dispose();
            });
            // Pumps messages on the test thread for up to 10 s. Assert.Single then fails on no
            // record or on more than one.
            Install.PumpUntil(() => Install.Records().Length > 0);
            return Assert.Single(Install.Records());
        }

        [Theory]
        [InlineData("False")]
        [InlineData("True")]
        public void PlayStartsGameWithArgumentsInWorkingSubDirectory(string needsAltStart)
        {
            // Runs with NeedsAltStart False and True, and both must yield the same record.
            Install.WriteConfig(Install.PathInstall, "Arguments", "-cfg", "workingSubDirectory", "\\Sub", "NeedsAltStart", needsAltStart);
            string record = ClickAndRecord("Play", new[] { "-windowed", "LAUNCHEROFFLINE" });
            // Trace: of the launcher's own arguments only -windowed is passed on, and
            // LAUNCHEROFFLINE is dropped. The config's -cfg follows it. The working folder is the
            // install folder plus "/Sub", from workingSubDirectory "\Sub".
            Assert.Equal("Game.exe|-windowed -cfg|" + Install.PathInstall + "/Sub", record);
        }

        [Fact]
        public void SecondaryGameButtonPassesOnlyItsOwnArguments()
        {
            Install.WriteConfig(Install.PathInstall, "Arguments", "-cfg", "SecondaryButtonPresent", "True", "SecondaryButtonType", "ArgGameEXE",
                "SecondaryButtonPath", "\\Game.exe", "SecondaryButtonString", "String_Extras", "SecondaryButtonArguments", "-second");
            string record = ClickAndRecord("Extras", new[] { "-windowed" });
            // Only "-second" is passed: neither the launcher's -windowed nor the config's -cfg.
            // The working folder is not checked here.
            Assert.StartsWith("Game.exe|-second|", record);
        }

        [Fact]
        public void UpdatesButtonStartsTheUpdater()
        {
            Install.WriteConfig(Install.PathInstall, "Platform", "store", "Updater", "\\update.exe");
            // The arguments between the bars are empty. Platform store is what makes an Updates
            // button appear at all.
            Assert.StartsWith("update.exe||", ClickAndRecord("Updates", new string[0]));
        }

        [Fact]
        public void LogoAndNotesButtonsCarryTheirTargets()
        {
            // A 40-pixel width on a button image shows that logoImageDev1.PNG was loaded. Links
            // runs again afterwards so the new file also gets its backslash-named link.
            using (Bitmap logo = new Bitmap(40, 40))
            {
                logo.Save(Install.PathInstall + "/Launcher/Logos/logoImageDev1.PNG", ImageFormat.Png);
            }
            Install.Links(Install.PathInstall);
            Install.WriteConfig(Install.PathInstall, "DevWebsite", "https://dev-one.example/", "Notes", "\\Notes.txt");
            try
            {
                Install.OnUiThread(() =>
                {
                    LauncherPane pane = new LauncherPane(new string[0]);
                    Assert.Contains(Install.Buttons(pane), b => b.target == "https://dev-one.example/" && b.Image.Width == 40);
                    // The notes path is joined onto the install folder with a backslash. The
                    // version text 1.0.0 comes from the shipped default config.
                    Assert.Equal(Install.PathInstall + "\\Notes.txt", Install.Button(pane, "Version: 1.0.0").target);
                    pane.Dispose();
                });
            }
            finally
            {
                // Deleted so that later tests sharing this output folder see no developer logo.
                File.Delete(Install.PathInstall + "/Launcher/Logos/logoImageDev1.PNG");
            }
        }

        [Fact]
        public void DragOnPanelMovesWindowAndOpenSettingsPanel()
        {
            // A press, a 100 px move and a release through the window manager (openbox, tests/run.sh).
            Install.WriteConfig(Install.PathInstall);
            Install.OnUiThread(() =>
            {
                LauncherPane pane = new LauncherPane(new string[0]);
                pane.Show();
                // Waits up to 5 s for the pane to become the active window, so xdotool input
                // reaches it.
                Install.PumpUntil(() => Form.ActiveForm == pane, 5000);
                Install.Click(Install.All(pane).Single(c => c.Name == "buttonSettings"));
                Point start = pane.Location;
                Point press = pane.PointToScreen(new Point(300, 300));
                // The press point must land on a ModifiedTableLayoutPanel, the last visible
                // control under it in the All order, since that panel is what handles the drag.
                Assert.IsType<ModifiedTableLayoutPanel>(Install.All(pane).Last(c => c.Visible && c.RectangleToScreen(c.ClientRectangle).Contains(press)));
                Process xdotool = Install.Run("xdotool", "mousemove " + press.X + " " + press.Y + " sleep 0.3 mousedown 1 sleep 0.3 mousemove_relative -- -50 -50 sleep 0.2 mousemove_relative -- -50 -50 sleep 0.3 mouseup 1");
                // The two relative moves of -50,-50 add up to 100 px left and 100 px up.
                Point moved = new Point(start.X - 100, start.Y - 100);
                Install.PumpUntil(() => xdotool.HasExited && pane.Location == moved);
                Assert.Equal(moved, pane.Location);
                // The open settings form must have moved along with the pane.
                Assert.Equal(pane.Location, pane.formSettings.Location);
                pane.Dispose();
            });
        }
    }
}
