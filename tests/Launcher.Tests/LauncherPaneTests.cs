/*
 * Checks the buttons and links a LauncherPane builds from Launcher.exe.config in the install
 * folder, and that user settings under My Games are applied. Each test rewrites the config from
 * the shipped default with a few keys changed. It then builds a pane on the shared UI thread and
 * inspects button texts and targets. No launcher process is started.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using VeldeNia;
using Xunit;

namespace Launcher.Tests
{
    public class LauncherPaneTests
    {
        public LauncherPaneTests()
        {
            // Clears My Games and refreshes the backslash-named links before every test.
            Install.ResetUser();
            Install.Links(Install.PathInstall);
        }

        [Fact]
        public void ShowsConfiguredButtonsAndSteamLinks()
        {
            // Platform Steam with SteamID 4242 drives the store, forum and support links asserted
            // below.
            Install.WriteConfig(Install.PathInstall, "Manual", "\\Manual.pdf", "TutorialButton", "True", "TutorialButtonPath", "https://www.example.test/tutorial",
                "EditorButton", "True", "EditorButtonPath", "\\Editor.exe", "Platform", "Steam", "SteamID", "4242");
            Install.OnUiThread(() =>
            {
                LauncherPane pane = new LauncherPane(new string[0]);
                // Each of these texts must appear on exactly one button.
                foreach (string text in new[] { "Play", "Tutorial", "Editor", "Manual", "Product Page", "Forum", "Support", "Version: 1.0.0" })
                {
                    Assert.Single(Install.Buttons(pane), b => b.Text == text);
                }
                // A URL path is used as is, while a local path is joined onto the install folder
                // with a backslash.
                Assert.Equal("https://www.example.test/tutorial", Install.Button(pane, "Tutorial").target);
                Assert.Equal(Install.PathInstall + "\\Editor.exe", Install.Button(pane, "Editor").target);
                // Trace: SteamID 4242 becomes store.steampowered.com/app/4242,
                // steamcommunity.com/app/4242/discussions/, and appid=4242 for Support.
                Assert.Equal("https://store.steampowered.com/app/4242", Install.Button(pane, "Product Page").target);
                Assert.Equal("https://steamcommunity.com/app/4242/discussions/", Install.Button(pane, "Forum").target);
                Assert.Equal("https://help.steampowered.com/en/wizard/HelpWithGame/?appid=4242", Install.Button(pane, "Support").target);
                List<string> targets = Install.Buttons(pane).Select(b => b.target).ToList();
                // This test writes none of these three targets, so they come from the shipped
                // default config or from the launcher itself.
                Assert.Contains("https://store.steampowered.com/publisher/StudioOne", targets);
                Assert.Contains("https://www.studio-one.example/facebook-one", targets);
                Assert.Contains("https://www.studio-one.example/steam-one", targets);
                // With Platform Steam the pane has no Updates button.
                Assert.DoesNotContain(Install.Buttons(pane), b => b.Text == "Updates");
                pane.Dispose();
            });
        }

        /// <summary>
        /// Each row gives the platform, the brand, and the expected product page, forum and logo
        /// website.
        /// </summary>
        [Theory]
        [InlineData("gog", "Matrix", "https://www.gog.com/game/slug", "https://www.studio-two.example/forums/viewforum.php?f=7", "https://www.studio-two.example/")]
        [InlineData("epic", "Torletro", "https://www.epicgames.com/store/product/slug", "https://www.studio-one.example/forum/viewforum.php?f=7", "https://www.studio-one.example/")]
        [InlineData("store", "SyteRen", "https://www.studio-two.example/game/shop-slug", "https://www.studio-two.example/forums/viewforum.php?f=7", "https://www.studio-two.example/")]
        public void LinksFollowPlatformAndBrand(string platform, string brand, string productPage, string forum, string logoWebsite)
        {
            // SupportForumID is a full URL, and it becomes the Support target unchanged on all
            // three platforms. ForumID 7 ends up as f=7 in the forum link.
            Install.WriteConfig(Install.PathInstall, "Platform", platform, "Brand", brand, "GOGSlug", "slug", "StoreSlug", "shop-slug",
                "ForumID", "7", "SupportForumID", "https://www.help.example/ticket");
            Install.OnUiThread(() =>
            {
                LauncherPane pane = new LauncherPane(new string[0]);
                // Trace: gog uses GOGSlug, giving gog.com/game/slug. store uses StoreSlug
                // "shop-slug" on the studio-two site. Epic's page also ends in "slug".
                Assert.Equal(productPage, Install.Button(pane, "Product Page").target);
                Assert.Equal(forum, Install.Button(pane, "Forum").target);
                Assert.Equal("https://www.help.example/ticket", Install.Button(pane, "Support").target);
                List<string> targets = Install.Buttons(pane).Select(b => b.target).ToList();
                // The forum and logo site follow the brand: Matrix and SyteRen map to studio-two,
                // Torletro to studio-one.
                Assert.Contains(logoWebsite, targets);
                // The steam-one link and the Updates button must both appear only for the store
                // platform.
                Assert.Equal(platform == "store", targets.Contains("https://www.studio-one.example/steam-one"));
                Assert.Equal(platform == "store", Install.Buttons(pane).Any(b => b.Text == "Updates"));
                pane.Dispose();
            });
        }

        [Fact]
        public void UserSettingsFromMyGamesAreApplied()
        {
            Install.WriteConfig(Install.PathInstall);
            using (Bitmap dusk = new Bitmap(64, 48))
            {
                // A 64x48 image lets the BackgroundImage size confirm that theme Dusk was chosen.
                dusk.Save(Install.PathInstall + "/Launcher/Images/Dusk.png", ImageFormat.Png);
            }
            Install.Links(Install.PathInstall);
            // This is the user settings file the launcher reads. Sound False must leave
            // boolSoundOn false.
            Install.WriteSettings(Install.UserLauncherFolder + "/LauncherSettings.config", "Language", "English", "Theme", "Dusk", "Sound", "False");
            Install.OnUiThread(() =>
            {
                LauncherPane pane = new LauncherPane(new string[0]);
                Assert.Equal(new Size(64, 48), pane.BackgroundImage.Size);
                Assert.False(pane.boolSoundOn);
                pane.Dispose();
            });
            // The expected text must match the launcher's log line exactly, character for
            // character. It is checked after the pane is disposed.
            Assert.Contains("Setings from MyDocuments loaded succeeded", Install.Log(Install.Home));
        }
    }
}
