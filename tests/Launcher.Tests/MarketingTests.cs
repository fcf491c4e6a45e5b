/*
 * Checks the marketing panel a pane gets when BrowserIsActive is set. Online and in process, the
 * panel must hold a visible web view at the store-slug address plus a picture box, and clicking
 * Play must dispose the web view. The LAUNCHEROFFLINE argument must skip panel setup entirely. A
 * launcher started out of process in an isolated network must show a placeholder picture instead
 * of navigating.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Toolkit.Forms.UI.Controls;
using VeldeNia;
using Xunit;

namespace Launcher.Tests
{
    public class MarketingTests
    {
        public MarketingTests()
        {
            Install.ResetUser();
            // Play needs a program to start, so Game.exe is made a copy of RecordingGame.exe.
            File.Copy(Install.PathInstall + "/RecordingGame.exe", Install.PathInstall + "/Game.exe", true);
            Install.Links(Install.PathInstall);
        }

        [Fact]
        public void OnlinePanelShowsNewsPageUntilPlay()
        {
            // Online: tests/servers.sh points www.google.com.mx at this machine.
            Install.WriteConfig(Install.PathInstall, "BrowserIsActive", "True", "StoreSlug", "example-game");
            Install.OnUiThread(() =>
            {
                LauncherPane pane = new LauncherPane(new string[0]);
                pane.Show();
                // Pumping for up to 10 s lets the pane finish building the panel before the checks
                // run.
                Install.PumpUntil(() => Install.All(pane).OfType<WebViewCompatible>().Any(w => w.Visible));
                // On failure the message lists log lines containing "conected" or "]2 ", showing
                // how the connection check went.
                Assert.True(Install.All(pane).OfType<WebViewCompatible>().Any(), "No web view. " + string.Join(" | ", Install.Log(Install.Home).Split('\n').Where(l => l.Contains("conected") || l.Contains("]2 "))));
                WebViewCompatible webView = Install.All(pane).OfType<WebViewCompatible>().Single();
                Assert.True(webView.Visible);
                // In the stub, Source is set only when NavigationStarting is not cancelled.
                // StoreSlug example-game ends the address.
                Assert.Equal("https://www.studio-one.example/newlauncher/steam/game/example-game", webView.Source.ToString());
                Assert.Contains(Install.All(pane), c => c is System.Windows.Forms.PictureBox);
                Install.Click(Install.Button(pane, "Play"));
                // Clicking Play must already have disposed the web view, before pane.Dispose is
                // called.
                Assert.True(webView.IsDisposed);
                pane.Dispose();
            });
        }

        [Fact]
        public void LauncherOfflineArgumentDropsThePanel()
        {
            Install.WriteConfig(Install.PathInstall, "BrowserIsActive", "True");
            Install.OnUiThread(() =>
            {
                LauncherPane pane = new LauncherPane(new[] { "LAUNCHEROFFLINE" });
                // Without the panel the pane must still build exactly one Play button.
                Assert.Single(Install.Buttons(pane), b => b.Text == "Play");
                pane.Dispose();
            });
            // The log is read after the pane is gone. Panel setup must never have started.
            Assert.DoesNotContain("setting up for Marketing browser", Install.Log(Install.Home));
        }

        [Fact]
        public void OfflinePanelShowsPlaceholderPicture()
        {
            string folder = Install.NewInstall();
            string home = Path.GetDirectoryName(folder) + "/home";
            Install.WriteConfig(folder, "BrowserIsActive", "True");
            Install.Links(folder);
            string hosts = Path.GetDirectoryName(folder) + "/hosts";
            File.WriteAllLines(hosts, File.ReadAllLines("/etc/hosts").Where(l => !l.Contains("www.google.com.mx")));
            // Offline: a network namespace of its own (loopback only) whose hosts file lacks the name.
            string runtime = System.Environment.GetEnvironmentVariable("LAUNCHER_RUNTIME") ?? "mono";
            // unshare -n gives the launcher a network namespace of its own, brought up with
            // loopback only. -m lets the bind mount replace /etc/hosts for this process alone.
            Process launcher = Install.Run("unshare", "-nm sh -c \"ip link set lo up && mount --bind '" + hosts + "' /etc/hosts && exec '" + runtime + "' Launcher.exe\"",
                folder, new System.Collections.Generic.Dictionary<string, string> { { "HOME", home }, { "MONO_IOMAP", "all" } });
            try
            {
                // Waits up to 20 s for the line logged once the browser is made. Later lines are
                // checked after the wait.
                Install.WaitFor(() => Install.Log(home).Contains("2 Marketing Browser made"), 20000);
                string log = Install.Log(home);
                Assert.Contains("New Pic box called: PictureBox_", log);
                Assert.Contains("2 Marketing panel pic attached", log);
                // Offline, the panel must show the picture and must never log a navigation.
                Assert.DoesNotContain("Navigating to", log);
            }
            finally
            {
                launcher.Kill();
            }
        }
    }
}
