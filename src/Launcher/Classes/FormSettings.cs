using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using VeldeNia;

namespace Launcher.Classes
{
    public class FormSettings : Form
    {

        string locLanguageSelection = "Language";
        string locTheme = "Theme";
        string locSound = "Sound";
        string locOn = "On";
        string locOff = "Off";
        string locGameFolder = "Game Folder";
        string locOpen = "Open";
        string locSaves = "Saves";
        string locLogs = "Logs";
        string  locEULA = "EULA";
        string locRead = "Read";
        string locSettings = "Settings";


        string language;
        string theme;

        string pathInstall;
        string userSettings;
        string eula;
        string logs;
        string saves;

        Button buttonSettings;
        Label labelSettings;

        LauncherPane launcherPane;

        bool boolSavesButton;
        bool boolLogsButton;

        public FormSettings(int locationX, int locationY, string languageSelected, string themeSelected, string eulaDirectory,
            string logDirectory, string savesDirectory,
            string pathInstallDirectory, string userSettingsDirectory, LauncherPane parentPane)
        {
            
            
            // Must run first, because it creates labelSettings, which CreateButtons sets later.
            InitializeComponent();

            this.Visible = true;

            // These coordinates are kept only because InitializeComponent sets StartPosition to
            // Manual.
            this.Left = locationX;
            this.Top = locationY;

            this.Name = "SettingsForm";

            launcherPane = parentPane;

            logs = logDirectory;
            saves = savesDirectory;

            // An empty path hides that folder's row. Any other value, null included, adds both a
            // label and a button.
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

            // pathInstall and language must be assigned before Localization, LanguageSelection and
            // ThemeSelection run, since all three build paths from them.
            pathInstall = pathInstallDirectory;
            userSettings = userSettingsDirectory;

            eula = eulaDirectory;


            // Localization must come before CreateButtons, or the labels would show the built-in
            // English defaults.
            Localization(language);
            LanguageSelection();
            ThemeSelection();

            CreateButtons();
        }

        private void CreateButtons()
        {
            labelSettings.Text = locSettings;
            labelSettings.Font = new Font("GillSans", 18);

            // The labels and buttonList are built in parallel. Saves and logs are added under the
            // same flags and in the same order, so each label stays beside its button.
            List<LauncherLabel> labelList = new List<LauncherLabel>();
            labelList.Add(new LauncherLabel(locLanguageSelection + ":"));

            labelList.Add(new LauncherLabel(locTheme + ":"));
            labelList.Add(new LauncherLabel(locSound + ":"));
            labelList.Add(new LauncherLabel(locGameFolder + ":"));
            if (boolSavesButton)
            {
                labelList.Add(new LauncherLabel(locSaves + ":"));
            }
            if (boolLogsButton)
            {
                labelList.Add(new LauncherLabel(locLogs + ":"));
            }
            labelList.Add(new LauncherLabel(locEULA + ":"));

            // Label rows are 25 high with a 15 gap, so they sit at y = 55, 95, 135, 175 and on
            // down.
            int staticpoint = 20;
            int y = 55;
            int howmuch = 15;

            foreach (LauncherLabel label in labelList)
            {
                label.Size = new Size(120, 25);
                label.Location = new Point(staticpoint, y);

                Controls.Add(label);

                y = y + label.Height + howmuch;
            }

            // The height grows by 40 per button. With saves and logs, 5 buttons give 150 + 200 =
            // 350. Without them, 3 buttons give 270.
            int heightTotal = 150;

            List<LauncherButton> buttonList = new List<LauncherButton>();
            buttonList.Add(new LauncherButton("SoundToggle", "", "", false, pathInstall, "Torletro"));


            buttonList.Add(new LauncherButton("Folder", pathInstall, locOpen, false, pathInstall, "Torletro"));
            if (boolSavesButton)
            {
                buttonList.Add(new LauncherButton("Folder", saves, locOpen, false, pathInstall, "Torletro"));
            }
            if (boolLogsButton)
            {
                buttonList.Add(new LauncherButton("Folder", logs, locOpen, false, pathInstall, "Torletro"));
            }
            buttonList.Add(new LauncherButton("PDF", eula, locRead, false, pathInstall, "Torletro"));


            int staticPoint = 140;
            // Buttons start at 130, level with the third label row, because language and theme use
            // selectors placed at 55 and 95.
            int yActive = 130;

            int height = 15;

            foreach (LauncherButton button in buttonList)
            {
                button.Size = new Size(83, 26);
                button.Location = new Point(staticPoint, yActive);

                button.FlatAppearance.MouseOverBackColor = Color.Transparent;
                button.FlatAppearance.MouseDownBackColor = Color.Transparent;


                // The sound button is taller (27), so the next row starts at 130 + 27 + 15 = 172.
                // The "Matrix" brand picks the MX images and every other brand picks SL. The off
                // state has a single image.
                if (button.targetType == "SoundToggle")
                {
                    button.Size = new Size(68, 27);

                    if (launcherPane.boolSoundOn == false)
                    {
                        button.Image = new Bitmap(pathInstall + @"\Launcher\Buttons\SoundOFF.png");
                    }
                    else
                    {
                        if (launcherPane.brand == "Matrix")
                        {
                            button.Image = new Bitmap(pathInstall + @"\Launcher\Buttons\SoundONMX.png");
                        }
                        else
                        {
                            button.Image = new Bitmap(pathInstall + @"\Launcher\Buttons\SoundONSL.png");
                        }
                    }
                }
                else
                {
                    if (launcherPane.brand == "Matrix")
                    {
                        button.Image = new Bitmap(pathInstall + @"\Launcher\Buttons\SettingsButtonMX.png");
                    }
                    else
                    {
                        button.Image = new Bitmap(pathInstall + @"\Launcher\Buttons\SettingsButtonSL.png");
                    }
                }
                // Every button shares one handler, which dispatches on targetType.
                button.Click += ButtonGeneric_Click;
                Controls.Add(button);
                yActive = yActive + button.Height + height;

                heightTotal = heightTotal + 40;
            }

            // Replaces the designer's zero height with the height summed from the rows.
            ClientSize = new Size(250, heightTotal);
        }

        void LanguageSelection()
        {
            LanguageSelector selectorLanguage = new LanguageSelector(language, (pathInstall + "/Launcher/Localization"));

            selectorLanguage.Location = new Point(140, 55);

            selectorLanguage.SelectedIndexChanged += LanguageIndexChanged;

            Controls.Add(selectorLanguage);

        }

        void ThemeSelection()
        {
            ThemeSelector selectorTheme = new ThemeSelector(theme, (pathInstall + "/Launcher/Images"));

            selectorTheme.Location = new Point(140, 95);

            selectorTheme.SelectedIndexChanged += themeIndexChanged;

            Controls.Add(selectorTheme);

        }

        void themeIndexChanged(object sender, EventArgs e)
        {
            bool changed = false;

            ThemeSelector selectorChanging = (ThemeSelector)sender;

            selectorChanging.SetSelectedTheme();

            string selectedTheme = selectorChanging.GetSelectedTheme();

            // If the settings file is missing, nothing is saved and the launcher does not restart.
            if (File.Exists(userSettings))
            {
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = userSettings;
                Configuration libConfig = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

                // Restarts only when the stored value actually changes, so picking the current
                // theme again does nothing.
                if (libConfig.AppSettings.Settings["Theme"].Value != selectedTheme)
                {

                    libConfig.AppSettings.Settings["Theme"].Value = selectedTheme;
                    libConfig.Save(ConfigurationSaveMode.Modified);
                    changed = true;
                }
            }

            if (changed)
            {
                // The restart is what applies the new theme, since it is only read at startup.
                Application.Restart();

            }
        }


        void LanguageIndexChanged(object sender, EventArgs e)
        {
            bool changed = false;

            LanguageSelector selectorChanging = (LanguageSelector)sender;

            selectorChanging.SetSelectedLanguage();

            string selectedLanguage = selectorChanging.GetSelectedLanguage();

            if (File.Exists(userSettings))
            {
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = userSettings;
                Configuration libConfig = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

                if (libConfig.AppSettings.Settings["Language"].Value != selectedLanguage)
                {

                    // Same rule as the theme: only a real change is saved and triggers a restart.
                    libConfig.AppSettings.Settings["Language"].Value = selectedLanguage;
                    libConfig.Save(ConfigurationSaveMode.Modified);
                    changed = true;
                }
            }

            if(changed)
            {
               Application.Restart();
                
            }
        }

        public void MovePanel(int left, int top)
        {
            Top = top;
            Left = left;
        }

        void Localization(string language)
        {


            // The file name is "strings" + language + ".resx", so each language needs its own file
            // in Launcher\Localization.
            string s = pathInstall + @"\Launcher\Localization\strings" + language + ".resx";
            using (ResXResourceSet resxSet = new ResXResourceSet(s))
            {
                // GetString returns null for a missing key, which replaces the English default
                // rather than falling back to it.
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
        void buttonSettings_Click(object sender, EventArgs e)
        {
            launcherPane.PlaySound();
            // Clears the pane's open flag before closing, then returns the pane to the front.
            launcherPane.boolSettingsOpen = false;

            Close();

            launcherPane.BringToFront();

        }

        void ButtonGeneric_Click(object sender, EventArgs e)
        {
            LauncherButton activeButton = (LauncherButton)sender;

            Process execute = new Process();

            // Any exception jumps to the empty catch, so PlaySound runs only when the action
            // completed.
            try
            {
                if (activeButton.targetType == "GameEXE")
                {
                    execute.StartInfo.FileName = activeButton.target;
                    execute.Start();

                    // The launcher hides and blocks until the game process ends, then quits.
                    WindowState = FormWindowState.Minimized;

                    this.ShowInTaskbar = false;
                    execute.WaitForExit();
                    Application.Exit();
                    
                }
                else if (activeButton.targetType == "TrueUpdate")
                {
                    execute.StartInfo.FileName =activeButton.target;
                    execute.Start();

                    Application.Exit();
                }
                else if (activeButton.targetType == "SoundToggle")
                {
                    // The stored value is bool.ToString(), so it is "True" or "False". It is
                    // written unconditionally, unlike theme and language.
                    launcherPane.boolSoundOn = !launcherPane.boolSoundOn;

                    string setValue = launcherPane.boolSoundOn.ToString();

                    ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                    fileMap.ExeConfigFilename = userSettings;
                    Configuration configFile = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

                    configFile.AppSettings.Settings["Sound"].Value = setValue;
                    configFile.Save(ConfigurationSaveMode.Modified);

                    if (launcherPane.boolSoundOn)
                    {
                        if (launcherPane.brand == "Matrix")
                        {
                            activeButton.Image = new Bitmap(pathInstall + @"\Launcher\Buttons\SoundONMX.png");
                        }
                        else
                        {
                            activeButton.Image = new Bitmap(pathInstall + @"\Launcher\Buttons\SoundONSL.png");
                        }
                    }
                    else
                    {
                        activeButton.Image = new Bitmap(pathInstall + @"\Launcher\Buttons\SoundOFF.png");
                    }
                    
                }
                else if (activeButton.targetType == "PDF")
                {
                    execute.StartInfo.FileName = activeButton.target;
                    execute.Start();
                }
                else //Open folder
                {
                    // Creates the folder when it is missing so opening it does not fail. If it
                    // already exists, this does nothing.
                    Directory.CreateDirectory(activeButton.target);

                    execute.StartInfo.FileName = activeButton.target;
                    execute.Start();
                }
                launcherPane.PlaySound();
            }
            catch
            {

            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSettings));
            this.buttonSettings = new Button();
            this.labelSettings = new Label();
            this.SuspendLayout();
            // 
            // buttonSettings
            // 
            this.buttonSettings.BackColor = Color.Transparent;
            this.buttonSettings.BackgroundImage = (Image)resources.GetObject("buttonSettings.BackgroundImage");
            this.buttonSettings.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonSettings.Cursor = Cursors.Hand;
            this.buttonSettings.FlatAppearance.BorderSize = 0;
            this.buttonSettings.FlatStyle = FlatStyle.Flat;
            this.buttonSettings.ForeColor = Color.Transparent;
            this.buttonSettings.ImageAlign = ContentAlignment.MiddleRight;
            this.buttonSettings.Location = new Point(2, 2);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new Size(25, 25);
            this.buttonSettings.TabIndex = 6;
            this.buttonSettings.UseVisualStyleBackColor = false;
            this.buttonSettings.Click += new EventHandler(this.buttonSettings_Click);
            // 
            // labelSettings
            // 
            this.labelSettings.AutoSize = true;
            this.labelSettings.Font = new Font("Microsoft Sans Serif", 20F);
            this.labelSettings.Location = new Point(72, 14);
            this.labelSettings.Name = "labelSettings";
            this.labelSettings.Size = new Size(113, 31);
            this.labelSettings.TabIndex = 11;
            this.labelSettings.Text = "Settings";
            // 
            // FormSettings
            // 
            this.BackColor = Color.FromArgb(51, 54, 59);
            this.ClientSize = new Size(250, 0);
            this.ControlBox = false;
            this.Controls.Add(this.labelSettings);
            this.Controls.Add(this.buttonSettings);
            this.ForeColor = Color.Transparent;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

 
}
