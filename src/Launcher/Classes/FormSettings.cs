/*
 * Builds and runs a borderless settings panel for the launcher: language and theme drop-downs, a
 * sound toggle, and buttons that open the game folder, the optional saves and logs folders, and
 * the EULA document. The constructor stores the paths it is given, loads localized captions from a
 * resx file, then adds the two selectors and builds the label and button rows, so the captions are
 * ready before any control is made. It shares state with the parent LauncherPane, reading and
 * writing its sound flag, brand and settings-open flag. Language and theme changes are written to
 * the user settings file and restart the application. Sound changes are saved and applied without
 * a restart.
 */
using VeldeNia;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Launcher.Classes
{
    public class FormSettings : Form
    {
        //Local Variables
        string language;
        string theme;
        /// <summary>
        /// Root folder from which the resx, selector and button image paths are built by string
        /// concatenation.
        /// </summary>
        string pathInstall;
        /// <summary>
        /// Path of the user config file. Language and theme changes are saved only if this file
        /// exists, while the sound toggle opens it without that check.
        /// </summary>
        string userSettings;
        string eula;
        string logs;
        string saves;

        /// <summary>
        /// Set true in the constructor only when the matching directory is not exactly ""; a null
        /// directory therefore still counts as present. These flags decide whether the saves and
        /// logs rows are added.
        /// </summary>
        bool boolSavesButton;
        bool boolLogsButton;
        //Localization Variables
        string locLanguageSelection = "Language";
        string locTheme = "Theme";
        string locSound = "Sound";
        string locOn = "On";
        string locOff = "Off";
        string locGameFolder = "Game Folder";
        string locOpen = "Open";
        string locSaves = "Saves";
        string locLogs = "Logs";
        string locEULA = "EULA";
        string locRead = "Read";
        string locSettings = "Settings";

        /// <summary>
        /// Hover colours: the enter handler paints NewColor on text buttons and the leave handler
        /// restores OldColor.
        /// </summary>
        Color OldColor = Color.White;
        Color NewColor = Color.Black;

        //Controls
        Button buttonSettings;
        Label labelSettings;
        /// <summary>
        /// Parent pane whose public fields (boolSoundOn, brand, boolSettingsOpen) this form reads
        /// and writes directly.
        /// </summary>
        LauncherPane launcherPane;

        //Constructor
        /// <summary>
        /// creates a settings page that appears on the left of launcherpane and allows for input by the user
        /// </summary>
        public FormSettings(
            int locationX,
            int locationY,
            string languageSelected,
            string themeSelected,
            string eulaDirectory,
            string logDirectory,
            string savesDirectory,
            string pathInstallDirectory,
            string userSettingsDirectory,
            LauncherPane parentPane)
        {
            // Must come first, because CreateButtons writes to labelSettings, which is created
            // here.
            InitializeComponent();

            this.Visible = true;
            this.Left = locationX;
            this.Top = locationY;
            this.Name = "SettingsForm";
            launcherPane = parentPane;
            logs = logDirectory;
            saves = savesDirectory;
            // Only an empty string hides a row, so passing "" for a directory removes both its
            // label and its Open button.
            if (logDirectory != "")
            {
                boolLogsButton = true;
            }
            if (savesDirectory != "")
            {
                boolSavesButton = true;
            }
            language = languageSelected;
            theme = themeSelected;
            pathInstall = pathInstallDirectory;
            userSettings = userSettingsDirectory;
            eula = eulaDirectory;
            // Order matters: captions must be loaded before CreateButtons builds the labels from
            // them. The selectors sit at y 55 and 95, matching the first two label rows.
            Localization(language);
            LanguageSelection();
            ThemeSelection();
            CreateButtons();
        }

        /// <summary>
        /// Builds the labels and buttons as two separate lists that are stacked on their own. The
        /// n-th button lines up with the (n+2)-th label only because both lists add their optional
        /// rows in the same order. The language and theme rows take their controls from the
        /// selectors instead.
        /// </summary>
        void CreateButtons()
        {
            //Buttons
            labelSettings.Text = locSettings;
            labelSettings.Font = new System.Drawing.Font("GillSans", 18);

            List<LauncherLabel> settingsLabels = new List<LauncherLabel>();
            settingsLabels.Add(new LauncherLabel(locLanguageSelection + ":"));
            settingsLabels.Add(new LauncherLabel(locTheme + ":"));
            settingsLabels.Add(new LauncherLabel(locSound + ":"));
            settingsLabels.Add(new LauncherLabel(locGameFolder + ":"));
            if (boolSavesButton)
            {
                settingsLabels.Add(new LauncherLabel(locSaves + ":"));
            }
            if (boolLogsButton)
            {
                settingsLabels.Add(new LauncherLabel(locLogs + ":"));
            }
            settingsLabels.Add(new LauncherLabel(locEULA + ":"));
            // Each label is 25 high with a 15 gap, so the rows fall at y = 55, 95, 135, 175, 215,
            // and so on.
            int labelSpawnHeight = 55;
            int labelHeightDifferential = 15;

            foreach (LauncherLabel label in settingsLabels)
            {
                label.Size = new System.Drawing.Size(120, 25);
                label.Location = new Point(20, labelSpawnHeight);
                Controls.Add(label);
                labelSpawnHeight = labelSpawnHeight + label.Height + labelHeightDifferential;
            }

            // The window starts at 150 high and grows by 40 per button. With saves and logs
            // present there are 5 buttons, giving 350; without them there are 3, giving 270.
            int newSettingWindowHeight = 150;

            List<LauncherButton> buttonList = new List<LauncherButton>();
            // The sound toggle has an empty target; ButtonGeneric_Click recognizes it by its type
            // only.
            buttonList.Add(new LauncherButton("SoundToggle", "", "", false,pathInstall, "Torletro", true));
            buttonList.Add(new LauncherButton("Folder", pathInstall, locOpen, false, pathInstall, "Torletro", true));
            if (boolSavesButton)
            {
                buttonList.Add(new LauncherButton("Folder", saves, locOpen, false, pathInstall, "Torletro", true));
            }
            if (boolLogsButton)
            {
                buttonList.Add(new LauncherButton("Folder", logs, locOpen, false, pathInstall, "Torletro", true));
            }
            buttonList.Add(new LauncherButton("PDF", eula, locRead, false, pathInstall, "Torletro", true));
            int buttonSpawnWidth = 140;
            // Buttons start at 130 and the sound button is 27 high, so the next buttons sit at 172
            // and 213, close to the label rows at 175 and 215.
            int buttonSpawnHeight = 130;
            int buttonHeightDifferential = 15;

            foreach (LauncherButton button in buttonList)
            {
                button.Size = new System.Drawing.Size(83, 26);
                button.Location = new Point(buttonSpawnWidth, buttonSpawnHeight);
                button.FlatAppearance.MouseOverBackColor = Color.Transparent;
                button.FlatAppearance.MouseDownBackColor = Color.Transparent;
                // The sound button shows the OFF icon when sound is off. Otherwise the sound icon,
                // like every other button's image, takes the MX variant when the pane's brand
                // equals the literal checked here, and the SL variant for any other brand.
                if (button.targetType == "SoundToggle")
                {
                    button.Size = new System.Drawing.Size(68, 27);
                    if (!launcherPane.boolSoundOn)
                    {
                        button.ChangeImage(new Bitmap(pathInstall + "\\Launcher\\Buttons\\SoundOFF.png"));
                    }
                    else
                    {
                        if (launcherPane.brand == "Matrix")
                        {
                            button.ChangeImage(new Bitmap(pathInstall + "\\Launcher\\Buttons\\SoundONMX.png"));
                        }
                        else
                        {
                            button.ChangeImage(new Bitmap(pathInstall + "\\Launcher\\Buttons\\SoundONSL.png"));
                        }
                    }
                }
                else
                {
                    if (launcherPane.brand == "Matrix")
                    {
                        button.ChangeImage(new Bitmap(pathInstall + "\\Launcher\\Buttons\\SettingsButtonMX.png"));
                    }
                    else
                    {
                        button.ChangeImage(new Bitmap(pathInstall + "\\Launcher\\Buttons\\SettingsButtonSL.png"));
                    }
                }
                // Every button shares one click handler, which branches on targetType.
                button.Click += new EventHandler(ButtonGeneric_Click);
                Controls.Add(button);
                buttonSpawnHeight = buttonSpawnHeight + button.Height + buttonHeightDifferential;
                newSettingWindowHeight += 40;
            }
            this.ClientSize = new System.Drawing.Size(250, newSettingWindowHeight);
        }

        /// <summary>
        /// The branch depends on this form's Text, not the button's. With no form text, a button
        /// that has both an Image and a Tag has them swapped, so enter and leave alternate between
        /// the two images.
        /// </summary>
        private void Button_MouseLeave(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            if (this.Text.Length > 0)
            {
                //Text
                this.OldColor = btn.ForeColor;
                btn.ForeColor = this.NewColor;
            }
            else if (btn.Image != null && btn.Tag != null)
            {
                //Image
                Image img = btn.Image;
                btn.Image = (Image)btn.Tag;
                btn.Tag = img;
            }
        }

        private void Button_MouseEnter(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            if (this.Text.Length > 0)
            {
                //Text
                btn.ForeColor = this.OldColor;
            }
            else if (btn.Image != null && btn.Tag != null)
            {
                //Image
                Image img = btn.Image;
                btn.Image = (Image)btn.Tag;
                btn.Tag = img;
            }
        }

        //methods
        void LanguageSelection()
        {
            // The selector receives the current language and the localization folder. Its change
            // event is handled by LanguageIndexChanged.
            LanguageSelector languages = new LanguageSelector(language, pathInstall + @"/Launcher/Localization");
            languages.Location = new Point(140, 55);
            languages.SelectedIndexChanged += new EventHandler(LanguageIndexChanged);
            Controls.Add(languages);
        }

        void ThemeSelection()
        {
            ThemeSelector themeSelect = new ThemeSelector(theme, pathInstall + @"/Launcher/Images");
            themeSelect.Location = new Point(140, 95);
            themeSelect.SelectedIndexChanged += new EventHandler(ThemeIndexChanged);
            Controls.Add(themeSelect);
        }

        /// <summary>
        /// Commits the choice in the selector, then compares it with the stored "Theme" value (read
        /// with a default of ""). It saves and calls Application.Restart only when the two differ,
        /// so the new theme takes effect at the next start. If the settings file is missing,
        /// nothing is saved and no restart happens.
        /// </summary>
        void ThemeIndexChanged(object sender, EventArgs e)
        {
            ThemeSelector selectTheme = (ThemeSelector)sender;
            bool restart = false;
            selectTheme.SetSelectedTheme();
            string themeSelected;
            themeSelected = selectTheme.GetSelectedTheme();
            if (System.IO.File.Exists(userSettings))
            {
                ExeConfigurationFileMap configFile = new ExeConfigurationFileMap { ExeConfigFilename = userSettings };
                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);
                if (ConfigLoader.LoadConfigLine(config, "Theme", "") != themeSelected)
                {
                    ConfigLoader.SetConfigLine(config, "Theme", themeSelected);
                    config.Save(ConfigurationSaveMode.Modified);
                    restart = true;
                }
            }
            if (restart)
            {
                Application.Restart();
            }
        }

        /// <summary>
        /// Same flow as ThemeIndexChanged but for the "Language" key. Choosing the already-stored
        /// language neither saves nor restarts.
        /// </summary>
        void LanguageIndexChanged(object sender, EventArgs e)
        {
            LanguageSelector selectLang = (LanguageSelector)sender;
            selectLang.SetSelectedLanguage();
            string langSelected;
            bool restart = false;
            langSelected = selectLang.GetSelectedLanguage();
            if (System.IO.File.Exists(userSettings))
            {
                ExeConfigurationFileMap configFile = new ExeConfigurationFileMap { ExeConfigFilename = userSettings };
                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);
                if (ConfigLoader.LoadConfigLine(config, "Language", "") != langSelected)
                {
                    ConfigLoader.SetConfigLine(config, "Language", langSelected);
                    config.Save(ConfigurationSaveMode.Modified);
                    restart = true;
                }
            }
            if (restart)
            {
                Application.Restart();
            }
        }

        /// <summary>
        /// Sets the form's position directly, using the same Left/Top coordinates the constructor
        /// sets at creation.
        /// </summary>
        public void MovePanel(int left, int top)
        {
            this.Top = top;
            this.Left = left;
        }

        void Localization(string language)
        {
            // The file name is built by appending the language string, so "fr" resolves to
            // Launcher\Localization\stringsfr.resx under pathInstall.
            using (ResXResourceSet resxSet = new ResXResourceSet(pathInstall + "\\Launcher\\Localization\\strings" + language + ".resx"))
            {
                locLanguageSelection = resxSet.GetString("String_LanguageSelection");
                locTheme = resxSet.GetString("String_Theme");
                locSound = resxSet.GetString("String_Sound");
                locOn = resxSet.GetString("String_On");
                locOff = resxSet.GetString("String_Off");
                locOpen = resxSet.GetString("String_Open");
                locSaves = resxSet.GetString("String_Saves");
                locLogs = resxSet.GetString("String_Logs");
                locEULA = resxSet.GetString("String_EULA");
                locRead = resxSet.GetString("String_Read");
                locSettings = resxSet.GetString("String_Settings");
                locGameFolder = resxSet.GetString("String_GameFolder");
            }
        }

        /// <summary>
        /// Plays the pane's sound, clears the pane's settings-open flag, closes this form, and
        /// brings the pane to the front.
        /// </summary>
        private void ButtonSettings_Click(object sender, EventArgs e)
        {
            launcherPane.PlaySound();
            launcherPane.boolSettingsOpen = false;
            this.Close();
            launcherPane.BringToFront();
        }

        /// <summary>
        /// Handles a click on any button by its targetType. GameEXE starts the target, hides this
        /// form, blocks until the process exits, and then exits the application. TrueUpdate starts
        /// the target and exits at once. SoundToggle saves and flips the sound flag. PDF opens the
        /// target. Any other type is treated as a folder. The pane sound plays only if no exception
        /// was thrown; any failure is logged with the button's type, and the Process object is
        /// always disposed.
        /// </summary>
        void ButtonGeneric_Click(object sender, EventArgs e)
        {
            LauncherButton btn = (LauncherButton)sender;
            Process procLaunchTarget = new Process();
            try
            {
                if (btn.targetType == "GameEXE")
                {
                    procLaunchTarget.StartInfo.FileName = btn.target;
                    procLaunchTarget.Start();
                    this.WindowState = FormWindowState.Minimized;
                    this.ShowInTaskbar = false;
                    procLaunchTarget.WaitForExit();
                    Application.Exit();
                }
                else if (btn.targetType == "TrueUpdate")
                {
                    procLaunchTarget.StartInfo.FileName = btn.target;
                    procLaunchTarget.Start();
                    Application.Exit();
                }
                else if (btn.targetType == "SoundToggle")
                {
                    // The in-memory flag flips only after the save; if the save throws, the flag
                    // and the icon keep the saved state.
                    bool changeBool = !launcherPane.boolSoundOn;
                    //Save the toggle to config file
                    ExeConfigurationFileMap configFile = new ExeConfigurationFileMap { ExeConfigFilename = userSettings };
                    Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);
                    // Stored as bool.ToString(), so the config value is "True" or "False".
                    ConfigLoader.SetConfigLine(config, "Sound", changeBool.ToString());
                    config.Save(ConfigurationSaveMode.Modified);
                    launcherPane.boolSoundOn = changeBool;
                    if (launcherPane.boolSoundOn)
                    {
                        if (launcherPane.brand == "Matrix")
                        {
                            btn.ChangeImage(new Bitmap(pathInstall + "\\Launcher\\Buttons\\SoundONMX.png"));
                        }
                        else
                        {
                            btn.ChangeImage(new Bitmap(pathInstall + "\\Launcher\\Buttons\\SoundONSL.png"));
                        }
                    }
                    else
                    {
                        btn.ChangeImage(new Bitmap(pathInstall + "\\Launcher\\Buttons\\SoundOFF.png"));
                    }
                }
                else if (btn.targetType == "PDF")
                {
                    procLaunchTarget.StartInfo.FileName = btn.target;
                    procLaunchTarget.Start();
                }
                else
                {
                    // CreateDirectory does nothing if the folder exists; this lets a saves or logs
                    // folder that has not been made yet still open.
                    System.IO.Directory.CreateDirectory(btn.target);
                    procLaunchTarget.StartInfo.FileName = btn.target;
                    procLaunchTarget.Start();
                }

                launcherPane.PlaySound();
            }
            catch
            {
                Logger.AddLog("Setting button of type: " + btn.targetType + ". Failed to be clicked");
            }
            finally
            {
                procLaunchTarget.Dispose();
            }
        }
        //Housekeeping Code Blocks
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
            this.buttonSettings = new System.Windows.Forms.Button();
            this.labelSettings = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonSettings
            // 
            this.buttonSettings.BackColor = System.Drawing.Color.Transparent;
            this.buttonSettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSettings.BackgroundImage")));
            this.buttonSettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonSettings.FlatAppearance.BorderSize = 0;
            this.buttonSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSettings.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSettings.Location = new System.Drawing.Point(2, 2);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(25, 25);
            this.buttonSettings.TabIndex = 6;
            this.buttonSettings.UseVisualStyleBackColor = false;
            this.buttonSettings.Click += new System.EventHandler(this.ButtonSettings_Click);
            this.buttonSettings.MouseEnter += new System.EventHandler(this.MouseoverHighlightSettings);
            this.buttonSettings.MouseLeave += new System.EventHandler(this.MouseLeaveHighlightSettings);
            // 
            // labelSettings
            // 
            this.labelSettings.AutoSize = true;
            this.labelSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.labelSettings.Location = new System.Drawing.Point(72, 14);
            this.labelSettings.Name = "labelSettings";
            this.labelSettings.Size = new System.Drawing.Size(113, 31);
            this.labelSettings.TabIndex = 11;
            this.labelSettings.Text = "Settings";
            // 
            // FormSettings
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(54)))), ((int)(((byte)(59)))));
            this.ClientSize = new System.Drawing.Size(250, 0);
            this.ControlBox = false;
            this.Controls.Add(this.labelSettings);
            this.Controls.Add(this.buttonSettings);
            this.ForeColor = System.Drawing.Color.Transparent;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Hover-enter for buttonSettings. A button with text gets NewColor. A background image
        /// with a Tag is swapped with that Tag. On the first hover, when there is no Tag, a
        /// highlighted copy is made with ImageMod.HighlightImage and swapped in, leaving the
        /// original in Tag, so later hovers only swap.
        /// </summary>
        public void MouseoverHighlightSettings(object sender, EventArgs e)
        {
            Button switchBtn = (Button)sender;

            //Label handling
            if (switchBtn.Text.Length > 0)
            {
                switchBtn.ForeColor = NewColor;
            }
            else if (switchBtn.BackgroundImage != null && switchBtn.Tag != null)
            {
                //image handling
                Image temp = switchBtn.BackgroundImage;
                switchBtn.BackgroundImage = (Image)switchBtn.Tag;
                switchBtn.Tag = temp;
            }
            else if (switchBtn.BackgroundImage != null)
            {
                switchBtn.Tag = ImageMod.HighlightImage(switchBtn.BackgroundImage, NewColor);
                Image temp = switchBtn.BackgroundImage;
                switchBtn.BackgroundImage = (Image)switchBtn.Tag;
                switchBtn.Tag = temp;
            }
        }

        /// <summary>
        /// Hover-leave counterpart. It restores OldColor on text buttons or swaps the original
        /// image back out of Tag. When Tag is null it leaves the button unchanged.
        /// </summary>
        public void MouseLeaveHighlightSettings(object sender, EventArgs e)
        {
            Button switchBtn = (Button)sender;

            //Label handling
            if (switchBtn.Text.Length > 0)
            {
                switchBtn.ForeColor = OldColor;
            }
            else if (switchBtn.BackgroundImage != null && switchBtn.Tag != null)
            {
                //image handling
                Image temp = switchBtn.BackgroundImage;
                switchBtn.BackgroundImage = (Image)switchBtn.Tag;
                switchBtn.Tag = temp;
            }
        }

    }
}
