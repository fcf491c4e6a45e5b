/*
 * Runs the launcher as a separate process, each test on a fresh install from Install.NewInstall
 * and with a home folder of its own. Each test judges the run by two outputs: the lines the
 * recording game appends (name|arguments|working folder, read through Install.Records) and the
 * launcher's log in that home. Tests where the launcher should exit wait on it with a timeout;
 * tests where it should stay open stop it through End in a finally block.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Xunit;

namespace Launcher.Tests
{
    /// <summary>Starts that end or replace the launcher process, run out of process as a user would.</summary>
    public class StartTests
    {
        /// <summary>
        /// A new GUID per test instance keeps each test's log apart.
        /// </summary>
        readonly string home = Path.Combine(Path.GetTempPath(), "launcher-tests", System.Guid.NewGuid().ToString("N"), "home");

        public StartTests()
        {
            Install.ResetUser();
            Directory.CreateDirectory(home);
        }

        static void End(Process process)
        {
            // Process.Kill throws once the process has exited, so only a running launcher is
            // stopped.
            if (!process.HasExited)
            {
                process.Kill();
            }
        }

        [Fact]
        public void SkipLauncherStartsConfiguredExeWithOtherArguments()
        {
            string folder = Install.NewInstall();
            Process launcher = Install.StartLauncher(folder, home, "-a skiplauncher -b LAUNCHEROFFLINE");
            Assert.True(launcher.WaitForExit(20000));
            Install.WaitFor(() => Install.Records().Length > 0);
            // skiplauncher and LAUNCHEROFFLINE are both dropped from the passed arguments,
            // whatever their case, leaving -a -b.
            Assert.Equal("Game.exe|-a -b|" + folder, Assert.Single(Install.Records()));
            Assert.Equal("", Install.Log(home));
        }

        [Fact]
        public void SkipLauncherWithoutConfigSearchesPastLauncherAndEditorNames()
        {
            string folder = Install.NewInstall();
            // Game.exe becomes MapEditor.exe and RecordingGame.exe is removed. The expected
            // record, TheGame.exe from bin but run in the install folder, shows the search passing
            // the editor's name and reaching a subfolder.
            File.Delete(folder + "/Launcher.exe.config");
            File.Move(folder + "/Game.exe", folder + "/MapEditor.exe");
            File.Delete(folder + "/RecordingGame.exe");
            Directory.CreateDirectory(folder + "/bin");
            File.Copy(folder + "/MapEditor.exe", folder + "/bin/TheGame.exe");
            Process launcher = Install.StartLauncher(folder, home, "SKIPLAUNCHER -x");
            Assert.True(launcher.WaitForExit(20000));
            Install.WaitFor(() => Install.Records().Length > 0);
            Assert.Equal("TheGame.exe|-x|" + folder, Assert.Single(Install.Records()));
        }

        [Fact]
        public void SkipLauncherWithConfigWithoutExeKeySearchesTheFolder()
        {
            string folder = Install.NewInstall();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(folder + "/Launcher.exe.config");
            // Only the EXE entry is removed, so the rest of the config stays in effect; with
            // RecordingGame.exe gone, Game.exe is expected.
            XmlNode exe = xmlDoc.SelectSingleNode("//appSettings/add[@key='EXE']");
            exe.ParentNode.RemoveChild(exe);
            xmlDoc.Save(folder + "/Launcher.exe.config");
            File.Delete(folder + "/RecordingGame.exe");
            Process launcher = Install.StartLauncher(folder, home, "SKIPLAUNCHER -x");
            Assert.True(launcher.WaitForExit(20000));
            Install.WaitFor(() => Install.Records().Length > 0);
            Assert.Equal("Game.exe|-x|" + folder, Assert.Single(Install.Records()));
        }

        [Fact]
        public void InstallFolderWithAccentedNameStarts()
        {
            string folder = Install.NewInstall("jeu é");
            Install.Links(folder);
            Process launcher = Install.StartLauncher(folder, home, "");
            try
            {
                // Stops waiting if the launcher exits, so a crash goes straight to the assert
                // below.
                Install.WaitFor(() => launcher.HasExited || Install.Log(home).Contains("Launcher is set up!"));
                Assert.Contains("Launcher is set up!", Install.Log(home));
            }
            finally
            {
                End(launcher);
            }
        }

        [Fact]
        public void SteamBigPictureStartsGameWithoutWindow()
        {
            string folder = Install.NewInstall();
            Directory.CreateDirectory(folder + "/Sub");
            Install.WriteConfig(folder, "Arguments", "-cfg", "workingSubDirectory", "\\Sub");
            Install.Links(folder);
            // SteamTenfoot set to 1 alongside SteamAppId is expected to make the launcher start
            // the game at once and exit.
            Process launcher = Install.StartLauncher(folder, home, "-x", new Dictionary<string, string> { { "SteamAppId", "4242" }, { "SteamTenfoot", "1" } });
            Assert.True(launcher.WaitForExit(30000));
            Install.WaitFor(() => Install.Records().Length > 0);
            // Joining all records means a second start would fail the match. The command-line -x
            // comes before the configured -cfg, and the working folder gains \Sub from
            // workingSubDirectory.
            Assert.Equal("Game.exe|-x -cfg|" + folder + "/Sub", string.Join("\n", Install.Records()));
            Assert.Contains("Trying to kill launcher!", Install.Log(home));
        }

        [Fact]
        public void SteamStartWithoutBigPictureShowsWindow()
        {
            string folder = Install.NewInstall();
            Install.Links(folder);
            Process launcher = Install.StartLauncher(folder, home, "", new Dictionary<string, string> { { "SteamAppId", "4242" } });
            try
            {
                Install.WaitFor(() => Install.Log(home).Contains("Launcher is set up!"));
                // False means the launcher is still running after three seconds.
                Assert.False(launcher.WaitForExit(3000));
                Assert.Contains("If steam has started True", Install.Log(home));
                Assert.DoesNotContain("Trying to kill launcher!", Install.Log(home));
                // No record: Steam alone doesn't start the game.
                Assert.Empty(Install.Records());
            }
            finally
            {
                End(launcher);
            }
        }

        [Fact]
        public void NewStartEndsEarlierLauncher()
        {
            string folder = Install.NewInstall();
            Install.Links(folder);
            Process first = Install.StartLauncher(folder, home, "");
            // Null until the second start succeeds, so the finally block only stops a process that
            // exists.
            Process second = null;
            try
            {
                Install.WaitFor(() => Install.Log(home).Contains("Launcher is set up!"));
                // The first launcher's own check runs a second after its start.
                System.Threading.Thread.Sleep(2000);
                second = Install.StartLauncher(folder, home, "");
                // The first launcher must exit within 15 seconds of the second start, while the
                // second must still be running 2 seconds later.
                Assert.True(first.WaitForExit(15000));
                Assert.False(second.WaitForExit(2000));
            }
            finally
            {
                End(first);
                if (second != null)
                {
                    End(second);
                }
            }
        }
    }
}
