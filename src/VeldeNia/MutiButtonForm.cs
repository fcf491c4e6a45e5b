/*
 * Builds a borderless picker window holding one LauncherButton per subfolder of the current
 * working directory that contains a Launcher.exe.config, with the buttons stacked top to bottom.
 * Clicking a button first reads MyGamesFolder from multi.config in the working directory. It then
 * writes the button's target as selectedLauncher into MutiLauncherSettings.config, under the
 * Personal folder's My Games\Shared\<that value>\Launcher. Finally it restarts the application so
 * the next start picks up the choice.
 */
using Launcher.Classes;
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace VeldeNia
{
    /// <summary>
    /// Game picker of a bundle: one button for each game folder of the working folder. The choice is
    /// stored as selectedLauncher in the shared MutiLauncherSettings.config and the launcher restarts
    /// into that game.
    /// </summary>
    public class MutiButtonForm : Form
    {
        public MutiButtonForm()
        {
            BackColor = Color.FromArgb(51, 54, 59);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            Name = "MutiButtonForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            string pathInstall = LauncherPane.GetExecutingDirectoryName();
            int y = 20;
            // Button order is the order Directory.GetDirectories returns. A folder without
            // Launcher.exe.config, such as a Redist folder, gets no button.
            foreach (string pathGame in Directory.GetDirectories(Directory.GetCurrentDirectory()))
            {
                if (!File.Exists(pathGame + "\\Launcher.exe.config"))
                {
                    continue;
                }
                string gameFolder = Path.GetFileName(pathGame);
                // The target is a backslash plus the folder name, so folder GameB gives "\GameB",
                // which is the value later saved as selectedLauncher.
                LauncherButton gameButton = new LauncherButton("Folder", "\\" + gameFolder, gameFolder, false, pathInstall, "", true);
                gameButton.Location = new Point(20, y);
                gameButton.Click += new EventHandler(GameButton_Click);
                Controls.Add(gameButton);
                Logger.AddLog("Muti launcher game found: " + gameFolder);
                // y starts at 20 and each button adds its height plus a 10 px gap. With two
                // buttons of height h, y ends at 40 + 2h.
                y = y + gameButton.Height + 10;
            }
            // Height is the final y plus 10, so the bottom margin is 20 px once the last 10 px gap
            // is counted. The width is fixed at 197.
            ClientSize = new Size(197, y + 10);
        }

        void GameButton_Click(object sender, EventArgs e)
        {
            LauncherButton gameButton = (LauncherButton)sender;
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(Directory.GetCurrentDirectory() + "\\multi.config");
            // MyGamesFolder is read as an element directly under appSettings, not as an add key. A
            // missing file or node throws here, before anything is written.
            string myGamesVar = xDoc.SelectSingleNode("//appSettings").SelectSingleNode("MyGamesFolder").Attributes.GetNamedItem("value").Value;

            ExeConfigurationFileMap configFile = new ExeConfigurationFileMap
            {
                ExeConfigFilename = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\My Games\\Shared\\" + myGamesVar + "\\Launcher\\MutiLauncherSettings.config"
            };
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);
            ConfigLoader.SetConfigLine(config, "selectedLauncher", gameButton.target);
            // The save has to come before Application.Restart, or the new process would read the
            // old selection.
            config.Save(ConfigurationSaveMode.Modified);
            Logger.AddLog("Muti launcher selected: " + gameButton.target);
            Application.Restart();
        }
    }
}
