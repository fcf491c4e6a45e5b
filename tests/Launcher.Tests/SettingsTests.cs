/*
 * Exercises the launcher's settings panel and its selectors in process, inside Install.OnUiThread.
 * xUnit builds a fresh instance per test, so the constructor runs before every test. It points
 * Saves at documents\TestSaves, writes a German resource file derived from the English one and
 * adds a blank Night.png theme image; Dispose removes the German file afterwards. Most tests build
 * a LauncherPane, open the panel by clicking its settings button through OpenPanel, inspect
 * controls and dispose the pane inside the UI callback; file and log checks run after the callback
 * returns.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Launcher.Classes;
using VeldeNia;
using Xunit;

namespace Launcher.Tests
{
    public class SettingsTests : System.IDisposable
    {
        /// <summary>
        /// Written by the constructor and deleted by Dispose, so this extra language exists only
        /// while a test runs.
        /// </summary>
        readonly string germanResx = Install.PathInstall + "/Launcher/Localization/stringsGerman.resx";

        public SettingsTests()
        {
            Install.ResetUser();
            Install.WriteConfig(Install.PathInstall, "Saves", "documents\\TestSaves");
            // A second language of the test's own.
            string resx = File.ReadAllText(Install.PathInstall + "/Launcher/Localization/stringsEnglish.resx");
            // Each Replace changes every matching value in the text. Whichever entries hold
            // English, Play or Language become German, Spielen and Sprache, which later tests
            // expect as the language name, a button text and a label.
            resx = resx.Replace("<value>English</value>", "<value>German</value>").Replace("<value>Play</value>", "<value>Spielen</value>")
                .Replace("<value>Language</value>", "<value>Sprache</value>");
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(resx);
            // The selector lists native names, so this entry is what makes Deutsch appear beside
            // English.
            xmlDoc.SelectSingleNode("//data[@name='String_LanguageNative']/value").InnerText = "Deutsch";
            xmlDoc.Save(germanResx);
            // A blank 32 by 16 image gives the theme folder a second entry, Night; the
            // random-theme test also counts its size among the candidates.
            using (Bitmap night = new Bitmap(32, 16))
            {
                night.Save(Install.PathInstall + "/Launcher/Images/Night.png", ImageFormat.Png);
            }
            Install.Links(Install.PathInstall);
        }

        public void Dispose()
        {
            File.Delete(germanResx);
        }

        static FormSettings OpenPanel(LauncherPane pane)
        {
            // Single fails unless exactly one control in the pane is named buttonSettings.
            Install.Click(Install.All(pane).Single(c => c.Name == "buttonSettings"));
            return pane.formSettings;
        }

        [Fact]
        public void PanelListsLanguagesAndThemesWithCurrentSelected()
        {
            Install.OnUiThread(() =>
            {
                LauncherPane pane = new LauncherPane(new string[0]);
                FormSettings panel = OpenPanel(pane);
                LanguageSelector languages = panel.Controls.OfType<LanguageSelector>().Single();
                Assert.Equal(new[] { "Deutsch", "English" }, languages.Items.Cast<string>().OrderBy(s => s));
                Assert.Equal("English", languages.SelectedItem);
                ThemeSelector themes = panel.Controls.OfType<ThemeSelector>().Single();
                Assert.Contains("Night", themes.Items.Cast<string>());
                Assert.Equal("Main", themes.SelectedItem);
                Assert.Contains(Install.All(panel).OfType<Label>(), l => l.Text == "Language:");
                pane.Dispose();
            });
        }

        [Fact]
        public void ThemeFolderWithoutImagesStillOffersMain()
        {
            // A fresh, empty folder: with no images to list, Main must still be the only choice
            // and the selection.
            string folder = Path.Combine(Path.GetTempPath(), "launcher-tests", System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Install.OnUiThread(() =>
            {
                ThemeSelector themes = new ThemeSelector("Main", folder);
                Assert.Equal(new[] { "Main" }, themes.Items.Cast<string>());
                Assert.Equal("Main", themes.GetSelectedTheme());
            });
        }

        [Fact]
        public void SoundToggleStoresSoundOffAndShowsItsImage()
        {
            Install.OnUiThread(() =>
            {
                LauncherPane pane = new LauncherPane(new string[0]);
                LauncherButton sound = Install.Buttons(OpenPanel(pane)).Single(b => b.targetType == "SoundToggle");
                Install.Click(sound);
                Assert.False(pane.boolSoundOn);
                using (Bitmap soundOff = new Bitmap(Install.PathInstall + "/Launcher/Buttons/SoundOFF.png"))
                {
                    // Only the top-left pixel of the button's unlit image is compared with
                    // SoundOFF.png.
                    Assert.Equal(soundOff.GetPixel(0, 0), ((Bitmap)sound.unlit_image).GetPixel(0, 0));
                }
                pane.Dispose();
            });
            // Read after the UI callback has returned, and matched as raw XML text, so attribute
            // order and quoting must match exactly.
            Assert.Contains("key=\"Sound\" value=\"False\"", File.ReadAllText(Install.UserLauncherFolder + "/LauncherSettings.config"));
        }

        [Fact]
        public void SavesOpenCreatesTheFolder()
        {
            Install.OnUiThread(() =>
            {
                LauncherPane pane = new LauncherPane(new string[0]);
                // Picked by target suffix, which comes from the Saves value documents\TestSaves
                // set in the constructor; the test expects the documents part to resolve under
                // Install.Home.
                LauncherButton saves = Install.Buttons(OpenPanel(pane)).Single(b => b.target.EndsWith("TestSaves"));
                Install.Click(saves);
                pane.Dispose();
            });
            Assert.True(Directory.Exists(Install.Home + "/TestSaves"));
        }

        [Fact]
        public void ChosenNativeNameMapsBackToItsLanguage()
        {
            Install.OnUiThread(() =>
            {
                LanguageSelector languages = new LanguageSelector("English", Install.PathInstall + "/Launcher/Localization");
                // A native name alone isn't enough: SetSelectedLanguage maps it back to German,
                // the name the constructor's replacement gave the copied English file.
                languages.SelectedItem = "Deutsch";
                languages.SetSelectedLanguage();
                Assert.Equal("German", languages.GetSelectedLanguage());
            });
        }

        [Fact]
        public void SavedLanguageGivesItsLabelsAtStart()
        {
            // Written before the pane is built, since the saved language must already apply at
            // startup, to the main buttons and to the panel's labels.
            Install.WriteSettings(Install.UserLauncherFolder + "/LauncherSettings.config", "Language", "German", "Theme", "Main", "Sound", "True");
            Install.OnUiThread(() =>
            {
                LauncherPane pane = new LauncherPane(new string[0]);
                Assert.Single(Install.Buttons(pane), b => b.Text == "Spielen");
                Assert.Contains(Install.All(OpenPanel(pane)).OfType<Label>(), l => l.Text == "Sprache:");
                pane.Dispose();
            });
        }

        [Fact]
        public void RandomThemePicksAnImageOfTheFolder()
        {
            Install.WriteConfig(Install.PathInstall, "Theme", "random");
            // Each image is disposed right after its size is read, since Image.FromFile keeps the
            // file locked until then; the pane's background is matched by size only.
            Size[] sizes = Directory.GetFiles(Install.PathInstall + "/Launcher/Images").Select(f => { using (Image i = Image.FromFile(f)) { return i.Size; } }).ToArray();
            Install.OnUiThread(() =>
            {
                LauncherPane pane = new LauncherPane(new string[0]);
                Assert.Contains(pane.BackgroundImage.Size, sizes);
                pane.Dispose();
            });
            Assert.Contains("Random Theme was number", Install.Log(Install.Home));
        }
    }
}
