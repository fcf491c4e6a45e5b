using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VeldeNia;
using Xunit;

namespace Launcher.Tests
{
    public class ButtonTests
    {
        public ButtonTests()
        {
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
            Install.PumpUntil(() => Install.Records().Length > 0);
            return Assert.Single(Install.Records());
        }

        [Theory]
        [InlineData("False")]
        [InlineData("True")]
        public void PlayStartsGameWithArgumentsInWorkingSubDirectory(string needsAltStart)
        {
            Install.WriteConfig(Install.PathInstall, "Arguments", "-cfg", "workingSubDirectory", "\\Sub", "NeedsAltStart", needsAltStart);
            string record = ClickAndRecord("Play", new[] { "-windowed", "LAUNCHEROFFLINE" });
            Assert.Equal("Game.exe|-windowed -cfg|" + Install.PathInstall + "/Sub", record);
        }

        [Fact]
        public void SecondaryGameButtonPassesOnlyItsOwnArguments()
        {
            Install.WriteConfig(Install.PathInstall, "Arguments", "-cfg", "SecondaryButtonPresent", "True", "SecondaryButtonType", "ArgGameEXE",
                "SecondaryButtonPath", "\\Game.exe", "SecondaryButtonString", "String_Extras", "SecondaryButtonArguments", "-second");
            string record = ClickAndRecord("Extras", new[] { "-windowed" });
            Assert.StartsWith("Game.exe|-second|", record);
        }

        [Fact]
        public void UpdatesButtonStartsTheUpdater()
        {
            Install.WriteConfig(Install.PathInstall, "Platform", "store", "Updater", "\\update.exe");
            Assert.StartsWith("update.exe||", ClickAndRecord("Updates", new string[0]));
        }

        [Fact]
        public void LogoAndNotesButtonsCarryTheirTargets()
        {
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
                    Assert.Equal(Install.PathInstall + "\\Notes.txt", Install.Button(pane, "Version: 1.0.0").target);
                    pane.Dispose();
                });
            }
            finally
            {
                File.Delete(Install.PathInstall + "/Launcher/Logos/logoImageDev1.PNG");
            }
        }

        [DllImport("libX11.so.6")]
        static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11.so.6")]
        static extern IntPtr XDefaultRootWindow(IntPtr display);

        [DllImport("libX11.so.6")]
        static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);

        [DllImport("libX11.so.6")]
        static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, ref IntPtr data, int count);

        [DllImport("libX11.so.6")]
        static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// There is no window manager under Xvfb: this sets the root window's _NET_ACTIVE_WINDOW,
        /// which Mono reads for Form.ActiveForm, as one would.
        /// </summary>
        static void SetActiveWindow(IntPtr window)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            XChangeProperty(display, XDefaultRootWindow(display), XInternAtom(display, "_NET_ACTIVE_WINDOW", false), (IntPtr)33, 32, 0, ref window, 1);
            XCloseDisplay(display);
        }

        [Fact]
        public void PressOnPanelAsksWindowsToDragTheWindow()
        {
            string user32Log = Path.Combine(Path.GetTempPath(), "launcher-tests-user32.txt");
            File.Delete(user32Log);
            Environment.SetEnvironmentVariable("USER32_LOG", user32Log);
            Install.WriteConfig(Install.PathInstall);
            Install.OnUiThread(() =>
            {
                LauncherPane pane = new LauncherPane(new string[0]);
                pane.Show();
                SetActiveWindow(pane.Handle);
                Install.PumpUntil(() => Form.ActiveForm == pane, 3000);
                Control panel = Install.All(pane).First(c => c.GetType().Name == "ModifiedTableLayoutPanel");
                Install.Invoke(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                pane.Dispose();
            });
            Assert.Matches(@"^hwnd=-?\d+ msg=161 wParam=2$", Assert.Single(File.ReadAllLines(user32Log)));
        }
    }
}
