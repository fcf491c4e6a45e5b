/*
 * Builds and runs the launcher window for one game. The constructor reads the install's
 * Launcher.exe.config, or the sub-launcher last picked when a multi.config exists, then the
 * per-user settings under Documents\My Games and the command-line flags, and stores them in
 * fields. It then localizes captions, loads the backdrop, applies brand and platform links and
 * creates every button. Later constructor steps read fields that earlier steps set, so their order
 * carries data forward. Every generated button sends its click to ButtonGeneric_Click, which acts
 * on the button's targetType. Beside the UI run a duplicate-instance killer, an internet check
 * that feeds the marketing browser, and an update check.
 */
using Launcher.Classes;
using Launcher.Classes.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.IO.Compression;

namespace VeldeNia
{
    public partial class LauncherPane : Form, IWindowMouseInterface
    {
        #region Declarations
        #region Startup Variables
        /// <summary>
        /// Suffix of the localization file name, so the default English opens stringsEnglish.resx
        /// in Launcher\Localization; replaced by the Language value from the per-user settings file
        /// when that file exists.
        /// </summary>
        private string language = "English";


        //App Setup vars
        private string gameID = "";
        /// <summary>
        /// Read from GOGSlug; SetupGOG and SetupEPIC both append it to their product page address.
        /// </summary>
        private string gogID = "";
        private string steamID = "";
        private string storeID = "";
        private string EpicID = "";
        /// <summary>
        /// Read from Brand; the value SyteRen is rewritten to Matrix, and every later check tests
        /// only for Matrix, so any other value, including empty, gets the first brand's links, logo
        /// and icon.
        /// </summary>
        public string brand = "";
        private string platform = "";
        /// <summary>
        /// From NeedsAltStart; decides which UseShellExecute setting is tried first when a game is
        /// started, the other one being the fallback.
        /// </summary>
        private bool AltStart = false;
        /// <summary>
        /// From CloseAfterStart; when true the launcher exits right after starting a game instead
        /// of waiting for the game to end. A skipped launch forces it to true.
        /// </summary>
        private bool CloseStart = false;
        /// <summary>
        /// Backdrop name chosen by the user; the value Main, in any case, is replaced in
        /// LoadGraphics by Maintheme.
        /// </summary>
        private string theme = "Main";
        /// <summary>
        /// The config's Theme value, which a user theme of Main resolves to; it may itself be
        /// random, a web address or an image file name.
        /// </summary>
        private string Maintheme = "Main";


        //Process Call vars
        private string exeArguments = "";
        /// <summary>
        /// Appended to pathInstall to form the working directory of a started game, so a value
        /// should start with a separator: \bin gives &lt;install&gt;\bin, and an empty value keeps
        /// the install folder.
        /// </summary>
        private string workingSubDirectory = "";
        /// <summary>
        /// Started early in the constructor so the check overlaps the rest of setup;
        /// MarketingBrowser reads its result only if it has already completed by then.
        /// </summary>
        private Task<bool> InternetConnectionTask;

        //Launcher version
        private string gameVersion = "Show Game Version";

        //locations
        private string userSettingsLocation = "";
        /// <summary>
        /// Set by the SKIPLAUNCHER argument or by the Steamworks start check; the game is then
        /// started at once and the launcher exits without being used.
        /// </summary>
        public bool SkipLauncher = false;
        /// <summary>
        /// Set by the LAUNCHEROFFLINE argument; applied after the config is read so it overrides
        /// BrowserIsActive.
        /// </summary>
        public bool SkipMarketingBrowser = false;
        /// <summary>
        /// Command-line arguments with the two launcher flags taken out, followed by the config's
        /// Arguments value; joined with spaces when the game is started.
        /// </summary>
        public List<string> passThroughArgs = new List<string>();
        /// <summary>
        /// Holds the SecondaryButtonArguments value; an ArgGameEXE click makes passThroughArgs
        /// refer to this list.
        /// </summary>
        public List<string> SecondpassThroughArgs = new List<string>();
        //Muti Launcher VARS//
        private string selectedLauncher = "";
        /// <summary>
        /// True when multi.config exists but no usable sub-launcher is recorded; the constructor
        /// then opens the choice dialog.
        /// </summary>
        public bool MutiIsTrue = false;
        private bool secondaryButtonPresent = false;
        private bool secondaryButtonIsLarge = false;
        /// <summary>
        /// True whenever multi.config exists, whether or not a sub-launcher was selected; it adds
        /// the change-game button.
        /// </summary>
        private bool MutiLauncherPresent = false;
        //Path vars
        private string pathInstall = "";
        /// <summary>
        /// Relative to pathInstall, joined with plain concatenation, so the value needs a leading
        /// separator, e.g. \Game.exe.
        /// </summary>
        private string pathEXE = "";
        private string pathManual = "";
        private string pathNotes = "";
        private string pathUpdate = "";
        private string pathEula = "";
        /// <summary>
        /// Turned into an absolute folder in the constructor from its first segment (appdata,
        /// documents, root or none), then handed to the settings form.
        /// </summary>
        private string pathLogs = "";
        private string pathSound = "";
        private string pathTutorial = "";
        private bool boolTutorialButton = false;
        private bool boolTutorialIsBig = false;
        private string pathEditor = "";
        private bool boolEditorButton = false;
        private bool boolEditorIsBig = false;
        /// <summary>
        /// Reused for two files: first the install's Launcher.exe.config, then the per-user
        /// LauncherSettings.config path, which is the value the settings form receives.
        /// </summary>
        private string userSettings = "";
        private string pathSaves = "";
        /// <summary>
        /// Passed to FTPConnector together with gameVersion when the update check runs.
        /// </summary>
        private string trueUpdate = "";
        /// <summary>
        /// Subkey name below HKEY_LOCAL_MACHINE that holds a Version value; ReadRegistry tries it
        /// under several folder prefixes.
        /// </summary>
        private string pathRegistry = "";
        private bool boolIsBeta = false;
        private string pathManualsFolder = "";
        private bool boolManualsFolderButton = false;
        private string pathGuidesFolder = "";
        private bool boolGuidesFolderButton = false;
        /// <summary>
        /// Folder relative to pathInstall; the Extras button appears only when this is non-empty
        /// and the folder exists.
        /// </summary>
        private string PathExtrasFolder = "";

        //Image vars
        private string fullPathLauncherImage = "";
        private string fullPathLogoImage = "";

        //Presences
        private string website = "";
        private string support = "";
        private string forum = "";
        private string supportForum = "";
        private string facebookPresence = "";
        private string twitterPresence = "";
        private string youtubePresence = "";
        private string twitchPresence = "https://www.studio-one.example/twitch-one";
        private string steamPresence = "https://www.studio-one.example/steam-one";
        private string instergramPresence = "https://www.studio-one.example/instergram-one";
        private string discordPresence = "";

        //LogoWebsites
        private string logoWebsite = "http://studio-one.example/";
        /// <summary>
        /// Overwritten from DevWebsite in the constructor; the initial value only survives if
        /// config loading fails before that line.
        /// </summary>
        private string devLogoWebsite = "http://studio-one.example/";
        private string devLogoWebsite2 = "http://studio-one.example/";
        private string devLogoWebsite3 = "http://studio-one.example/";
        /// <summary>
        /// Holds DevWebsite, DevWebsite2 and DevWebsite3 in that order; the n-th dev logo file
        /// found in CreateButtons gets the n-th entry as its link.
        /// </summary>
        public List<string> devLogoWebsitesList = new List<string>();

        //FlagsOnLogos
        private string facebookSource = "\\Launcher\\Buttons\\launcher_fb-icon.PNG";
        private string instergramSource = "\\Launcher\\Buttons\\launcher_ig-icon.PNG";
        private string twitterSource = "\\Launcher\\Buttons\\launcher_tw-icon.PNG";
        private string discordSource = "\\Launcher\\Buttons\\launcher_d-icon.PNG";
        private string youtubeSource = "\\Launcher\\Buttons\\launcher_yt-icon.PNG";
        private string twitchSource = "\\Launcher\\Buttons\\launcher_twitch-icon.PNG";
        private string steamSource = "\\Launcher\\Buttons\\launcher_steam-icon.PNG";
        /// <summary>
        /// Replaced by CheckBrand with the logo file matching the brand before the buttons are
        /// built.
        /// </summary>
        private string logoSource = "\\Launcher\\Logos\\logoImageSL.PNG";

        //secondary button vars

        private string secondaryButtonName = "";
        private string secondaryButtonPath = "";
        private string secondaryButtonTargetType = "";
        /// <summary>
        /// Resource name that Localization looks up for the secondary button caption, so it has to
        /// be read from the config before Localization runs.
        /// </summary>
        private string secondaryButtonLoc = "";

        //bools

        private bool boolUpdateButton = true;
        /// <summary>
        /// Controls the Steam presence icon; the gog and epic setups turn it off, the store setup
        /// turns it on and the steam setup leaves it as it is.
        /// </summary>
        private bool boolSteamButton = true;
        private bool boolManualButton = true;
        private bool boolLogsButton = true;
        private bool boolLogsInDocuments = true;
        /// <summary>
        /// Guards against a second settings form; while true, WndProc keeps the settings form
        /// aligned to this window.
        /// </summary>
        public bool boolSettingsOpen = false;
        /// <summary>
        /// Written by the update worker on its own thread and read afterwards by the completion
        /// handler; stays false when the check fails.
        /// </summary>
        private bool boolUpdateAvailable = false;
        public bool boolSoundOn = true;
        private bool boolBrowser = false;
        private bool navigationCompleted = false;
        private bool boolCoverTop = false;
        /// <summary>
        /// The initial true is replaced whenever the config loads, and an absent CoverBottomBar
        /// reads as FALSE, so the bottom cover needs an explicit TRUE.
        /// </summary>
        private bool boolCoverBottom = true;
        /// <summary>
        /// Lets the Upgrade bottom button appear; it also needs an UpgradeUrl longer than five
        /// characters.
        /// </summary>
        private bool boolUpgradeAvailable = false;
        //Text vars

        private string ReplacementTitle = "";

        //Text Selections
        private string urlToUpgrade = "";

        //English
        private string locPlay = "Play";
        /// <summary>
        /// Each caption field starts with an English default that Localization overwrites; a name
        /// missing from the resource file yields null rather than keeping the default.
        /// </summary>
        private string locForum = "Forum";
        private string locManual = "Manual";
        private string locProductPage = "Product Page";
        private string locSupport = "Support";
        private string locUpdates = "Updates";
        private string locTutorial = "Tutorial";
        private string locEditor = "Editor";
        private string locVersion = "Version";
        private string locSecondaryButton = "Button";
        private string locGuidesFolder = "Guides";
        private string locManualsFolder = "Manuals";
        private string locExtrasFolder = "Extras";
        private string locMutiLauncherButton = "Change Game";
        private string locUpgrade = "Upgrade";

        //start Sound Vars
        private SoundPlayer soundPlayer = new SoundPlayer();
        #endregion
        #region Form Vars

        //Declarations
        public LanguageSelector languageSelector;
        /// <summary>
        /// Created by the settings button; WndProc moves it along with this window while
        /// boolSettingsOpen is true.
        /// </summary>
        public FormSettings formSettings;
        /// <summary>
        /// Set only when MarketingBrowser got a connection and built the web view; KillWebBox
        /// closes it before a game starts.
        /// </summary>
        private MarketingDataClass marketingBrowser;
        /// <summary>
        /// Kept so UpdateChecker_Completed can mark the update button once the background check
        /// finds an update.
        /// </summary>
        private LauncherButton updateButton;
        private Image launcherImage;
        /// <summary>
        /// Foreground colour of text buttons when the mouse leaves them.
        /// </summary>
        private Color OldColor = SystemColors.ButtonFace;
        /// <summary>
        /// Foreground colour of text buttons under the mouse, and the tint handed to the image
        /// highlighter.
        /// </summary>
        private Color NewColor = Color.Gray;
        /// <summary>
        /// Shared by both legacy hover handlers, so it holds the colour of whichever button was
        /// entered last.
        /// </summary>
        private Color originalColor;
        private const int WM_NCHITTEST = 0x0084;
        private const int HT_CLIENT = 0x0001;
        private const int HT_CAPTION = 0x0002;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        /// <summary>
        /// Starts as Minimized, so the first resize that leaves the window in Normal counts as a
        /// change in LauncherPane_Resize.
        /// </summary>
        private FormWindowState LastWindowState = FormWindowState.Minimized;
        private IntPtr sptr_Pointer = IntPtr.Zero;

        #endregion

        #endregion

        #region WindowRegion
        /// <summary>
        /// Runs the whole setup in a fixed order. Most steps sit in their own try, log a failure
        /// and let the later steps run, with fields keeping the values declared above.
        /// </summary>
        public LauncherPane(string[] passThroughArgsEXE)
        {
            
            // Runs on its own thread so the one-second wait inside KillDuplicateProcess does not
            // hold up building the window.
            Thread t = new Thread(KillDuplicateProcess);
            t.Start();

            #region Initialization

            //Initialize
            InitializeComponent();
            // Pins the window to its current size, 1000 by 537 from InitializeComponent, by
            // setting both limits to it, so it cannot be resized.
            MaximumSize = Size;
            MinimumSize = Size;
            //Start in center of screen
            CenterToScreen();
            //Load Arguments into Variables
            if (passThroughArgsEXE.Length != 0)
            {
                // Copies the arguments into the list so the launcher's own flags can be taken out
                // while the rest pass on to the game.
                for(int i  = 0; i < passThroughArgsEXE.Length; i++)
                {
                    passThroughArgs.Add(passThroughArgsEXE[i]);
                }
                // Iterates a ToList copy because matching flags are removed from passThroughArgs
                // inside the loop. Matching ignores case, so skiplauncher counts too, and each
                // matched flag is consumed rather than passed to the game.
                foreach (string item in passThroughArgs.ToList())
                {
                    if (item.ToUpper() == "SKIPLAUNCHER")
                    {
                        SkipLauncher = true;
                        passThroughArgs.Remove(item);
                    }
                    if(item.ToUpper()== "LAUNCHEROFFLINE")
                    {
                        SkipMarketingBrowser = true;
                        passThroughArgs.Remove(item);
                    }
                }
            }

            // Only MarketingBrowser consumes this task; starting it here gives the check the whole
            // setup time to finish.
            InternetConnectionTask = Task.Run(InternetConnection.CheckForInternetConnection);

            #endregion

            #region AppSettings

            //Gets the install directory

            pathInstall = GetExecutingDirectoryName();
            
            // The launcher's own config must sit next to the exe; without it nothing else can be
            // set up.
            userSettings = pathInstall + "\\Launcher.exe.config";

            if (!File.Exists(userSettings))
            {
                // Asks the application to exit and leaves the constructor at once, so none of the
                // later steps run.
                Application.Exit();
                return;
            }

            // Maps an arbitrary file path so ConfigurationManager can read it the way it reads an
            // application config.
            var configFile = new ExeConfigurationFileMap
            {
                ExeConfigFilename = userSettings
            };

            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);

            // Name of the folder under Documents\My Games that holds this game's log and per-user
            // settings.
            userSettingsLocation = ConfigLoader.LoadConfigLine(config, "MyGamesEntry", "");

            //first call to build folder structer in my documents, to carry settings and system log
            new UserSettingsFile(pathInstall + "\\Launcher\\Settings", "\\My Games\\" + userSettingsLocation + "\\Launcher");


            try
            {
                var appSettings = new AppSettingsReader();


                //if this game has a muti launcher, it will have multi.config, and we load that in. 

                pathInstall = GetExecutingDirectoryName();

                // Multi detection looks in the process working directory, not in pathInstall, so
                // it depends on the folder the launcher was started from.
                if (File.Exists(Directory.GetCurrentDirectory() + "\\multi.config"))
                {

                    MutiLauncherPresent = true;

                    XmlDocument xDoc = new XmlDocument();
                    xDoc.Load(Directory.GetCurrentDirectory() + "\\multi.config");
                    // Reads the value attribute of the MyGamesFolder element under appSettings; a
                    // missing element makes the chain throw, which lands in the catch below and
                    // shows the invalid config message.
                    string myGamesVar = xDoc.SelectSingleNode("//appSettings").SelectSingleNode("MyGamesFolder").Attributes.GetNamedItem("value").Value;

                    //with the muti, it requires the subfolder be created for itself
                    new UserSettingsFile(Directory.GetCurrentDirectory() + "\\Launcher\\MutiLauncherSettings", "\\My Games\\Shared\\" + myGamesVar + "\\Launcher");

                    //then we load all the shared variables into memory ready for the swith 

                    configFile.ExeConfigFilename = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\My Games\\Shared\\" + myGamesVar + "\\Launcher\\MutiLauncherSettings.config";

                    // Opens the shared per-user settings file that records which sub-launcher was
                    // chosen last.
                    config = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);

                    //if the muti selection isn't blank, then we load it into the variable
                    selectedLauncher = ConfigLoader.LoadConfigLine(config, "selectedLauncher", "");


                    //if its blank, we exlpicly trigger muti from here so it doesn't try to load a bad location/return to muti after failed boot
                    if (selectedLauncher == "")
                    {
                        // No game picked yet, so the choice dialog is shown near the end of the
                        // constructor and pathInstall stays the exe folder.
                        MutiIsTrue = true;
                    }

                    //else if we have a selected launcher, we switch the settings name file execname and pathinstall to point to the last selected game
                    else if (File.Exists(Directory.GetCurrentDirectory() + selectedLauncher + "\\Launcher.exe.config"))
                    {
                        // selectedLauncher is appended directly, so it is stored with a leading
                        // separator; \GameA turns the working directory into <cwd>\GameA, whose
                        // Launcher.exe.config is read next.
                        pathInstall = Directory.GetCurrentDirectory() + selectedLauncher;

                    }
                    //okay last catch all is 
                    else
                    {
                        // The recorded folder has no Launcher.exe.config, so the user is asked
                        // again rather than loading from a missing location.
                        MutiIsTrue = true;
                    }

                }

                // Reopens the config from pathInstall, which now points at the selected
                // sub-launcher when one was found and at the exe folder otherwise.
                userSettings = pathInstall + "\\Launcher.exe.config";
                configFile = new ExeConfigurationFileMap
                {
                    ExeConfigFilename = userSettings
                };

                config = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);

                //Loads all the variables from the AppConfig file

                var appSettings2 = new AppSettingsReader();

                // The null default is what the version button shows unless SetupStore replaces it
                // with the registry value.
                gameVersion = ConfigLoader.LoadConfigLine(config, "GameVersion", "null");

                // Lowercased so the platform switches match steam, gog and epic whatever case the
                // config uses.
                platform = ConfigLoader.LoadConfigLine(config, "Platform", "").ToLowerInvariant();

                forum = ConfigLoader.LoadConfigLine(config, "ForumID", "");

                supportForum = ConfigLoader.LoadConfigLine(config, "SupportForumID", "");

                storeID = ConfigLoader.LoadConfigLine(config, "StoreSlug", "");

                steamID = ConfigLoader.LoadConfigLine(config, "SteamID", "");

                gogID = ConfigLoader.LoadConfigLine(config, "GOGSlug", "");

                brand = ConfigLoader.LoadConfigLine(config, "Brand", "");

                // Both brand values share one set of links and images, since the rest of the class
                // only tests for Matrix.
                if (brand == "SyteRen")
                {
                    brand = "Matrix";
                }


                pathEXE = ConfigLoader.LoadConfigLine(config, "EXE", "");

                pathManual = ConfigLoader.LoadConfigLine(config, "Manual", "");
                //if there is no manual, turn off
                if (pathManual == "")
                {
                    boolManualButton = false;
                }
                // Only the text true, in any case, counts; it decides where a log path without a
                // keyword is rooted.
                boolLogsInDocuments = ConfigLoader.LoadConfigLine(config, "LogsInDocuments", "").ToUpper() == "TRUE";
                pathLogs = ConfigLoader.LoadConfigLine(config, "Logs", "");
                //if there is no logs entry, turn it off
                if (pathLogs == "")
                {
                    boolLogsButton = false;
                }
                else
                {
                    // The first path segment picks the root. Splitting on both slash kinds with
                    // empty entries dropped means appdata/MyGame/Logs and appdata\MyGame\Logs both
                    // yield appdata here.
                    string[] logSplit = pathLogs.Split(new string[] { "/", "\\" }, StringSplitOptions.RemoveEmptyEntries);
                    switch (logSplit[0].ToLower())
                    {
                        case "appdata":
                            {
                                // Example: appdata\MyGame\Logs becomes the roaming
                                // application-data folder, then \..\ to step up to its parent,
                                // then \MyGame\Logs left after removing the seven keyword
                                // characters.
                                pathLogs = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\..\\" + pathLogs.Remove(0, "appdata".Length);
                            }
                            break;
                        case "documents":
                            {
                                // Example: documents\MyGame\Logs becomes the Documents folder
                                // followed by \MyGame\Logs.
                                pathLogs = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + pathLogs.Remove(0, "documents".Length);
                            }
                            break;
                        case "root":
                            {
                                // root paths resolve inside pathInstall, which is the selected
                                // sub-launcher folder when one is active.
                                pathLogs = pathInstall + pathLogs.Remove(0, "root".Length);
                            }
                            break;
                        default:
                            {
                                // Without a keyword the whole value is appended, so it needs its
                                // own leading separator, e.g. \Logs under Documents or under the
                                // install folder.
                                if (boolLogsInDocuments)
                                {
                                    pathLogs = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + pathLogs;
                                }
                                else
                                {
                                    pathLogs = pathInstall + pathLogs;
                                }
                            }
                            break;
                    }
                }
                Logger.AddLog("pathLogs after location check set to: " + pathLogs);

                pathSaves = ConfigLoader.LoadConfigLine(config, "Saves", "");
                if (pathSaves != "")
                {
                    string[] saveSplit = pathSaves.Split(new string[] { "/", "\\" }, StringSplitOptions.RemoveEmptyEntries);
                    // Same keyword rules as the log path above; an empty Saves value skips
                    // resolution and leaves pathSaves empty.
                    switch (saveSplit[0].ToLower())
                    {
                        case "appdata":
                            {
                                pathSaves = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\..\\" + pathSaves.Remove(0, "appdata".Length);
                            }
                            break;
                        case "documents":
                            {
                                pathSaves = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + pathSaves.Remove(0, "documents".Length);

                            }
                            break;
                        case "root":
                            {
                                pathSaves = pathInstall + pathSaves.Remove(0, "root".Length);
                            }
                            break;
                        default:
                            {
                                // Unlike logs, a save path without a keyword is always rooted in
                                // Documents, whatever LogsInDocuments says.
                                pathSaves = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + pathSaves;
                            }
                            break;
                    }

                }
                Logger.AddLog("pathSaves after location check set to: " + pathSaves);

                devLogoWebsite = ConfigLoader.LoadConfigLine(config, "DevWebsite", "");
                devLogoWebsite2 = ConfigLoader.LoadConfigLine(config, "DevWebsite2", "");
                devLogoWebsite3 = ConfigLoader.LoadConfigLine(config, "DevWebsite3", "");

                // Three fixed slots; an empty config value still takes its slot, so each dev logo
                // keeps its position-based pairing.
                devLogoWebsitesList.Add(devLogoWebsite);
                devLogoWebsitesList.Add(devLogoWebsite2);
                devLogoWebsitesList.Add(devLogoWebsite3);

                // Tutorial and editor buttons need an explicit TRUE; any other text, or an absent
                // key, leaves them off even when a path is set.
                boolTutorialButton = ConfigLoader.LoadConfigLine(config, "TutorialButton", "").ToUpper() == "TRUE";
                pathTutorial = ConfigLoader.LoadConfigLine(config, "TutorialButtonPath", "");

                boolTutorialIsBig = ConfigLoader.LoadConfigLine(config, "TutorialButtonIsLarge", "").ToUpper() == "TRUE";

                boolEditorButton = ConfigLoader.LoadConfigLine(config, "EditorButton", "").ToUpper() == "TRUE";

                pathEditor = ConfigLoader.LoadConfigLine(config, "EditorButtonPath", "");

                boolEditorIsBig = ConfigLoader.LoadConfigLine(config, "EditorButtonIsLarge", "").ToUpper() == "TRUE";

                pathManualsFolder = ConfigLoader.LoadConfigLine(config, "ManualsFolderPath", "");
                pathGuidesFolder = ConfigLoader.LoadConfigLine(config, "GuidesFolderPath", "");

                // Folder buttons appear whenever a path is configured; unlike the Extras folder,
                // no existence check is made here.
                if (pathManualsFolder != "")
                {
                    boolManualsFolderButton = true;
                }
                if (pathGuidesFolder != "")
                {
                    boolGuidesFolderButton = true;
                }

                //gets second button variables

                secondaryButtonPresent = ConfigLoader.LoadConfigLine(config, "SecondaryButtonPresent", "").ToUpper() == "TRUE";
                secondaryButtonName = ConfigLoader.LoadConfigLine(config, "SecondaryButtonName", "");
                secondaryButtonPath = ConfigLoader.LoadConfigLine(config, "SecondaryButtonPath", "");
                secondaryButtonTargetType = ConfigLoader.LoadConfigLine(config, "SecondaryButtonType", "");
                secondaryButtonIsLarge = ConfigLoader.LoadConfigLine(config, "SecondaryButtonIsLarge", "").ToUpper() == "TRUE";
                secondaryButtonLoc = ConfigLoader.LoadConfigLine(config, "SecondaryButtonString", "");

                // Target of the update button, started by a TrueUpdate click just before the
                // launcher exits.
                pathUpdate = ConfigLoader.LoadConfigLine(config, "Updater", "");

                pathNotes = ConfigLoader.LoadConfigLine(config, "Notes", "");

                pathEula = ConfigLoader.LoadConfigLine(config, "EULA", "");

                //arguments for starting launcher

                exeArguments = ConfigLoader.LoadConfigLine(config, "Arguments", "");
                // Config arguments follow the command-line ones: -a on the command line and -b in
                // Arguments start the game with -a -b. An empty Arguments value still adds an
                // empty entry to the list.
                passThroughArgs.Add(exeArguments);

                // The same variable is reused for the secondary button's arguments, which go into
                // their own list.
                exeArguments = ConfigLoader.LoadConfigLine(config, "SecondaryButtonArguments", "");
                SecondpassThroughArgs.Add(exeArguments);

                workingSubDirectory = ConfigLoader.LoadConfigLine(config, "workingSubDirectory", "");

                boolIsBeta = ConfigLoader.LoadConfigLine(config, "IsBeta", "").ToUpper() == "TRUE";


                // Read as a flag; any text other than true, in any case, means the normal start
                // order is used.
                AltStart = ConfigLoader.LoadConfigLine(config, "NeedsAltStart", "").ToUpper() == "TRUE";

                // Same flag rule; a skipped launch later forces this on regardless of the config.
                CloseStart = ConfigLoader.LoadConfigLine(config, "CloseAfterStart", "").ToUpper() == "TRUE";



                //sound changes overwrite defaults
                pathSound = pathInstall + "\\Launcher\\Sounds\\click.wav";

                //Backdrop changes overwrite defaults

                fullPathLauncherImage = pathInstall + "\\Launcher\\Images\\Main.PNG";

                fullPathLogoImage = pathInstall + "\\Launcher\\Logos\\logoImage.PNG";

                //Replace Title

                boolCoverTop = ConfigLoader.LoadConfigLine(config, "CoverTopBar", "FALSE").ToUpper() == "TRUE";

                // The CoverTopBar and CoverBottomBar values decide whether PaintTopOrBottom
                // replaces the transparent bars with painted covers later in the constructor.
                boolCoverBottom = ConfigLoader.LoadConfigLine(config, "CoverBottomBar", "FALSE").ToUpper() == "TRUE";

                ReplacementTitle = ConfigLoader.LoadConfigLine(config, "ReplacementTitleTop", "");

                urlToUpgrade = ConfigLoader.LoadConfigLine(config, "UpgradeUrl", "");

                // Whatever the config names here is what a user theme of Main turns into in
                // LoadGraphics.
                Maintheme = ConfigLoader.LoadConfigLine(config, "Theme", "");
                trueUpdate = ConfigLoader.LoadConfigLine(config,"TrueUpdateEntry", "");
                pathRegistry = ConfigLoader.LoadConfigLine(config, "RegistryEntry", "");
                PathExtrasFolder = ConfigLoader.LoadConfigLine(config, "ExtrasFolder", "");
                boolBrowser = ConfigLoader.LoadConfigLine(config, "BrowserIsActive", "").ToUpper() == "TRUE";

                //final overrides
                if (SkipMarketingBrowser)
                {
                    // Applied last so the LAUNCHEROFFLINE flag wins over BrowserIsActive.
                    boolBrowser = false;
                }
            }
            catch
            {
                //if error don't panic just can't proceed. Catch to stop from assumptions
                MessageBox.Show("Error: Invalid Config File. Please reinstall your game or contact support.", "Invalid Config File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion

            #region LoggerSetup
            //Starts the system log in users documents for multi support
            try
            {
                // Log and per-user settings share Documents\My Games\<MyGamesEntry>\Launcher, the
                // folder UserSettingsFile was asked to build earlier.
                string mydocDirect = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                Logger.CreateLogFile(mydocDirect + "\\My Games\\" + userSettingsLocation + "\\Launcher\\log.txt");
                Logger.AddLog("Log created!");

                //check for SKIP operaion
                try
                {
                    // A command-line skip has already decided; only otherwise is Steam asked
                    // whether this start should bypass the launcher.
                    if (!SkipLauncher)
                    {
                        // If Steamworks.NET cannot be loaded, CheckSteamworks throws first and the
                        // catch logs it, leaving SkipLauncher as the command line set it.
                        SteamCommunication.CheckSteamworks();
                        // Replaces SkipLauncher with the answer, so true here means the game
                        // starts without the launcher being used.
                        SkipLauncher = SteamCommunication.CheckForNonStandadStart();
                    }
                }
                catch
                {
                    Logger.AddLog("Steamworks.NET.dll not found");
                }
                try
                {
                    if (SkipLauncher)
                    {
                        // Forced so startexe does not block waiting for the game, and instead
                        // binds KillSelf to the form's Load event.
                        CloseStart = true;
                        startexe(pathInstall + pathEXE);
                    }
                }
                catch (Exception)
                {
                    Logger.AddLog("Failed to skip launcher");
                }

                Logger.CreateSystemLog();


                //Load Additional Settings
                userSettings = mydocDirect + "\\My Games\\" + userSettingsLocation + "\\Launcher\\LauncherSettings.config";


                //Load Settings

                if (File.Exists(userSettings))
                {
                    // userSettings now holds the per-user file path, which the settings form
                    // receives later.
                    configFile = new ExeConfigurationFileMap
                    {
                        ExeConfigFilename = userSettings
                    };

                    config = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);

                    language = ConfigLoader.LoadConfigLine(config, "Language", "");

                    theme = ConfigLoader.LoadConfigLine(config, "Theme", "");

                    // Only the exact text False turns sound off; lowercase false or any other
                    // value leaves it on.
                    if (ConfigLoader.LoadConfigLine(config, "Sound", "") == "False")
                    {
                        boolSoundOn = false;
                    }

                    Logger.AddLog("Setings from MyDocuments loaded succeeded");
                }
            }
            catch
            {
                // Values not yet read when the failure happened keep their field defaults:
                // English, the Main theme and sound on.
                Logger.AddLog("///Setings from MyDocuments not loaded succeeded///");
                Logger.AddLog("///Setings using default///");
            }


            #endregion

            #region StringAndGraphics

            try
            {
                // Must run before CreateButtons, which builds every caption from the loc fields.
                Localization(language);
                Logger.AddLog("language set: " + language);
            }
            catch
            {
                MessageBox.Show("Error: Invalid Settings File. Please delete the settings file and retry. (" + Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\My Games\\" + userSettingsLocation + ")", "Invalid Settings File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.AddLog("///language not found: " + language + "///");
            }

            //Background picture
            try
            {
                // Failures here include an empty Images folder, no matching file and a failed
                // download; the form then keeps its DimGray background colour.
                LoadGraphics(theme, Maintheme);
                Logger.AddLog("Theme loaded: " + theme);
            }
            catch
            {
                MessageBox.Show("Error: Could not load the correct background image. Please delete the settings file and retry. (Documents\\My Games\\[Game Title]\\Launcher)", "Invalid Settings File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.AddLog("///Theme not found: " + theme + "///");
            }


            //Replace title displays
            try
            {
                // Cover bitmaps are sized from each panel's client area at this moment, so they
                // are built after InitializeComponent set those sizes.
                if (boolCoverTop)
                {
                    PaintTopOrBottom(tableLayoutPanelTopSecondLayer, true);
                    // The title label goes into the middle column of the top bar, drawn over the
                    // painted cover.
                    TitleWriter(tableLayoutPanelTopSecondLayer, ReplacementTitle);
                }
                Logger.AddLog("Top Cover loaded: " + boolCoverTop);
                if (boolCoverBottom)
                {
                    PaintTopOrBottom(tableLayoutPanelBotSecondLayer, false);
                }
                Logger.AddLog("Bottom Cover loaded: " + boolCoverBottom);
            }
            catch
            {
                MessageBox.Show("Error: Could not set Covers. Please contact support with this message", "Unable to load Graphics", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.AddLog("///Covers issue: top: " + boolCoverTop + " bottom: " + boolCoverBottom + "///");
                Logger.AddLog("///Covers issue: Title: " + ReplacementTitle + "///");
            }

            #endregion
            #region BrandSetup
            //Check what presences to add later

            CheckBrand(brand);


            //check if Beta (turns off update and upgrade buttons if Beta)

            try
            {
                // Checked before the platform switch so SetupStore already sees the update button
                // off and starts no update check.
                if (boolIsBeta)
                {
                    boolUpdateButton = false;
                    boolUpgradeAvailable = false;
                    Logger.AddLog("Booted as Beta");
                }
            }
            catch
            {
                Logger.AddLog("///Failed to find out if beta///");
            }

            //add urls based on what platform is set up

            try
            {
                Logger.AddLog("Setting up for: " + platform);
                // Runs after CheckBrand, because SetupSteam then overwrites website, support,
                // forum and the logo link, and SetupGOG and SetupEPIC overwrite website. Any value
                // other than steam, gog or epic, including empty, takes the own-store setup.
                switch (platform)
                {
                    case "steam":
                        SetupSteam();
                        break;
                    case "gog":
                        SetupGOG();
                        break;
                    case "epic":
                        SetupEPIC();
                        break;
                    default:
                        SetupStore();
                        break;
                }
            }
            catch
            {
                Logger.AddLog("///Failed to setup platform///");
            }

            #endregion

            //Information panel web view
            #region MarketingBrowser
            //Create marketing browser for reuse later
            try { 
            // Runs as a separate task that is not awaited, so the window is not held up;
            // MarketingBrowser catches and logs its own failures.
            if (boolBrowser && !SkipLauncher)
            {

                Logger.AddLog("setting up for Marketing browser");
                    Task.Factory.StartNew(() => MarketingBrowser(InternetConnectionTask));
                }
            }
            catch
            {
                Logger.AddLog("///failed to set up marketing browser///");
            }
            #endregion

            #region ButtonBuilding

            //Buttons
            Logger.AddLog("setting up buttons");
            try
            {
                // Reads fields set by every earlier step: localized captions, brand links,
                // platform flags and gameVersion.
                CreateButtons();
            }
            catch
            {
                Logger.AddLog("///failed to create buttons///");
            }
            #endregion

            #region Muti Detection
            //check to see if this is a muti launcher
            try
            {
                // ShowDialog blocks the constructor here until the choice dialog closes.
                if (MutiIsTrue)
                {
                    Logger.AddLog("Showing Muti select screen");
                    MutiShow();
                }
            }
            catch
            {
                Logger.AddLog("///failed to detect or show muti launcher///");
            }
            #endregion

            Logger.AddLog("Launcher is set up!");

            //check for skips around launcher

            try
            {
                // Second exit route for a skipped launch: KillSelf runs directly here, besides the
                // Load binding that startexe made.
                if (SkipLauncher)
                {
                    Logger.AddLog("Trying to kill launcher!");
                    KillSelf(this, new EventArgs());
                }
            }
            catch
            {
                Logger.AddLog("Failed to kill launcher!");
            }
        }

        #endregion
        #region PlatformSetup
        /// <summary>
        /// Sets up GoG game links, sets the update button and steam button visibility off
        /// </summary>
        private void SetupGOG()
        {
            // gameID is later appended to the marketing browser address.
            gameID = storeID;
            Logger.AddLog("     Setting gameID to: " + gameID);
            // The product page button opens the store page for the GOG slug.
            website = "https://www.gog.com/game/" + gogID;

            // GOG builds get no update button, no update check, no Upgrade button and no Steam
            // icon.
            boolUpdateButton = false;
            boolUpgradeAvailable = false;
            boolSteamButton = false;
        }

        /// <summary>
        /// Points the product, support, forum and brand-logo links at Steam pages for SteamID and
        /// turns off updates and upgrades; the Steam icon keeps its earlier setting.
        /// </summary>
        private void SetupSteam()
        {
            gameID = storeID;
            Logger.AddLog("     Setting gameID to: " + gameID);
            website = "https://store.steampowered.com/app/" + steamID;
            Logger.AddLog("     Setting website link to: " + website);
            support = "https://help.steampowered.com/en/wizard/HelpWithGame/?appid=" + steamID;
            Logger.AddLog("     Setting support link to: " + support);
            forum = "https://steamcommunity.com/app/" + steamID + "/discussions/";
            Logger.AddLog("     Setting forum link to: " + forum);
            logoWebsite = "https://store.steampowered.com/publisher/StudioOne";
            Logger.AddLog("     Setting logoWebsite link to: " + logoWebsite);
            //clear update button
            boolUpdateButton = false;
            boolUpgradeAvailable = false;
            Logger.AddLog("     Update button Hidden");
            Logger.AddLog("Steam set up!");
        }

        /// <summary>
        /// Sets up Epic store links, sets the update button and steam button visibility off
        /// </summary>
        private void SetupEPIC()
        {
            gameID = storeID;
            Logger.AddLog("     Setting gameID to: " + gameID);
            website = "https://www.epicgames.com/store/product/" + gogID;

            boolUpdateButton = false;
            boolSteamButton = false;
            boolUpgradeAvailable = false;
        }

        /// <summary>
        /// Sets up the own store version via the registry and activates the update finder.
        /// </summary>
        private void SetupStore()
        {
            // The only setup that reads the installed version and may start an update check.
            boolSteamButton = true;
            // The registry Version replaces the config's GameVersion; when no key or value is
            // found it becomes an empty string.
            gameVersion = ReadRegistry(pathRegistry, "Version");
            gameID = storeID;
            Logger.AddLog("     Setting gameID to: " + gameID);
            // Turns the Upgrade button on; it still needs an UpgradeUrl longer than five
            // characters to appear.
            boolUpgradeAvailable = true;
            // The check runs on a BackgroundWorker so the FTP connection does not block the
            // constructor; its completion handler marks updateButton, which CreateButtons creates
            // under the same flag.
            if (boolUpdateButton)
            {
                //Checks if an update is available for this app.
                BackgroundWorker bw = new BackgroundWorker();

                //Checks in the background
                bw.DoWork += new DoWorkEventHandler(UpdateChecker_DoWork);
                //Finishes by calling the activate button function
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(UpdateChecker_Completed);
                // Kickstarts the background process
                bw.RunWorkerAsync();
            }
        }
        #endregion

        #region ButtonLogicAndFunctions
        private static void Button_Test(object sender, EventArgs e)
        {
            Logger.AddLog("     Button Responded Correctly");
        }

        /// <summary>
        /// Does all of the generic button setup.
        /// </summary>
        private void CreateButtons()
        {
            // The version button shows a caption such as Version: 1.2.3, or Version: with nothing
            // after it when the registry held no value.
            LauncherButton versionButton = new LauncherButton(false, pathNotes, locVersion + ": " + gameVersion, pathInstall, 810, 40, 190, 25, true);

            versionButton.Font = new Font("GillSans", 10);

            versionButton.TextAlign = ContentAlignment.MiddleRight;

            // Clicks go to the generic handler, which acts on the targetType LauncherButton
            // assigned.
            versionButton.Click += new EventHandler(ButtonGeneric_Click);

            versionButton.Anchor = AnchorStyles.Right;

            // Joins the close and minimize buttons in the top-right stack of the title bar.
            tableLayoutPanelTopThirdLayer.Controls.Add(versionButton);

            //Logo buttons

            List<LauncherButton> logoButtons = new List<LauncherButton>();

            //logo for the brand
            logoButtons.Add(new LauncherButton(logoWebsite, logoSource, pathInstall, false));


            //logos for the devs and their linked websites
            int devCounter = 0;
            // Dev logos are found by file name in Launcher\Logos; a missing folder throws here,
            // and the constructor's catch then skips every button after this point.
            DirectoryInfo di = new DirectoryInfo(pathInstall + "\\Launcher\\Logos");
            foreach (FileInfo file in di.GetFiles("logoImageDev*.PNG"))
            {
                string websiteName = "";
                // Pairs the n-th logo file, in the order GetFiles returns them, with the n-th dev
                // website; a fourth logo or later gets an empty website.
                if (devCounter < devLogoWebsitesList.Count()  && devLogoWebsitesList.ElementAt(devCounter) != null)
                {
                    websiteName = devLogoWebsitesList[devCounter];
                }
                logoButtons.Add(new LauncherButton(websiteName, "\\Launcher\\Logos\\" + file.Name, pathInstall, false));

                devCounter++;
            }


            //resting point for first button in button array
            int rightCounter = 980;

            int rightPos = 415;
            int rightSpacing = 5;

            // Right-to-left flow, so the brand logo, added first, sits at the right edge with the
            // dev logos to its left.
            ModifiedFlowLayoutPanel alwaysOnFlow = new ModifiedFlowLayoutPanel()
            {
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
                AutoSize = true,
                FlowDirection = FlowDirection.RightToLeft,
                WrapContents = false,
                Margin = new Padding(0, 0, 13, 0),
                Padding = new Padding(0, 0, rightSpacing, 0),
            };
            tableLayoutPanelMidThirdLayer.Controls.Add(alwaysOnFlow);
            tableLayoutPanelMidThirdLayer.SetRow(alwaysOnFlow, 2);
            tableLayoutPanelMidThirdLayer.SetColumn(alwaysOnFlow, 2);

            //for each button to add, add and iterate position
            foreach (LauncherButton item in logoButtons)
            {

                item.Location = new Point(rightCounter - item.Image.Width, rightPos);
                // Each logo button is exactly as wide as its image and 62 pixels high.
                item.Size = new Size(item.Image.Width, 62);
                item.Margin = new Padding(0, 0, rightSpacing, 0);
                item.Anchor = AnchorStyles.Right;
                // Only logos with a target become clickable; the rest get no click handler and no
                // hover or press colour, so they look like plain pictures.
                if (item.target != "")
                {
                    item.Click += new EventHandler(ButtonGeneric_Click);
                }
                else
                {
                    item.FlatAppearance.BorderSize = 0;
                    item.FlatAppearance.MouseOverBackColor = Color.Transparent;
                    item.FlatAppearance.MouseDownBackColor = Color.Transparent;
                }

                alwaysOnFlow.Controls.Add(item);

            }

            //rightbuttons

            rightCounter = 820;
            rightPos = 120;
            rightSpacing = 1;

            // Buttons are added in a fixed order (Play, change game, secondary, tutorial, editor,
            // manual, folders, updates), and that order is their top-to-bottom order in the panel
            // below.
            List<LauncherButton> rightButtons = new List<LauncherButton>();

            //Play Button and assuming muti is triggered, the muti button
            rightButtons.Add(new LauncherButton("GameEXE", pathEXE, locPlay, true, pathInstall, brand, true));
            if (MutiLauncherPresent)
            {
                // Its click opens the choice dialog through the MultiLauncherChoice case; the path
                // passed here is not used for that.
                rightButtons.Add(new LauncherButton("MultiLauncherChoice", secondaryButtonPath, locMutiLauncherButton, false, pathInstall, brand, true));
            }

            //secondary button if present
            if (secondaryButtonPresent)
            {
                rightButtons.Add(new LauncherButton(secondaryButtonTargetType, secondaryButtonPath, locSecondaryButton, secondaryButtonIsLarge, pathInstall, brand, true));
            }

            //Tutorial button if present
            if (boolTutorialButton)
            {
                //if it's a website, we send it a website, else we send it to install folder to fail back to explorer gently


                if (pathTutorial.StartsWith("http") || pathTutorial.StartsWith("www"))
                {
                    // A tutorial path starting with http or www opens as a website; anything else
                    // is treated as a location inside the install folder.
                    rightButtons.Add(new LauncherButton("Website", pathTutorial, locTutorial, boolTutorialIsBig, pathInstall, brand, true));
                }
                else
                {
                    rightButtons.Add(new LauncherButton("InstallFolder", pathTutorial, locTutorial, boolTutorialIsBig, pathInstall, brand, true));
                }
            }

            //Editor Button if present
            if (boolEditorButton)
            {
                // The editor uses the GameEXE type, so clicking it passes the game's arguments,
                // minimizes the launcher and exits it just as Play does.
                rightButtons.Add(new LauncherButton("GameEXE", pathEditor, locEditor, boolEditorIsBig, pathInstall, brand, true));
            }

            //manual button if present
            if (boolManualButton)
            {
                rightButtons.Add(new LauncherButton("Manual", pathManual, locManual, false, pathInstall, brand, true));
            }

            //manuals folder
            if (boolManualsFolderButton)
            {
                rightButtons.Add(new LauncherButton("InstallFolder", pathManualsFolder, locManualsFolder, false, pathInstall, brand, true));
            }

            //guides folder
            if (boolGuidesFolderButton)
            {
                rightButtons.Add(new LauncherButton("InstallFolder", pathGuidesFolder, locGuidesFolder, false, pathInstall, brand, true));
            }

            //extras folder
            if (Directory.Exists(pathInstall + PathExtrasFolder) && PathExtrasFolder != "")
            {
                // Shown only when PathExtrasFolder is non-empty and that folder exists below
                // pathInstall.
                rightButtons.Add(new LauncherButton("InstallFolder", PathExtrasFolder, locExtrasFolder, false, pathInstall, brand, true));
            }

            //update button

            if (boolUpdateButton)
            {
                // Kept in a field so the update check can mark this button later.
                updateButton = new LauncherButton("TrueUpdate", pathUpdate, locUpdates, false, pathInstall, brand, true);
                rightButtons.Add(updateButton);
            }

            Logger.AddLog("Starting button event binding");

            //second flow layout panel
            ModifiedFlowLayoutPanel topRightflow = new ModifiedFlowLayoutPanel()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                AutoSize = true,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                Margin = new Padding(0, 51,0, 0),
                Padding = Padding.Empty,
            };
            // Top-down flow with a 51-pixel top margin, which sets where the stack of right-hand
            // buttons begins.
            tableLayoutPanelMidThirdLayer.Controls.Add(topRightflow);
            tableLayoutPanelMidThirdLayer.SetColumn(topRightflow, 2);




            //For each button in the generic list, position, size and put the button away.
            foreach (LauncherButton item in rightButtons)
            {

                if (!item.isLarge)
                {
                    rightCounter = rightCounter + 30;
                }
                item.Anchor = AnchorStyles.Right;

                item.FlatAppearance.MouseOverBackColor = Color.Transparent;


                // Every right-hand button, including the change-game button, goes through the
                // generic click handler.
                item.Click += new EventHandler(ButtonGeneric_Click);
                // No margin, so the stacked buttons sit edge to edge.
                item.Margin = Padding.Empty;

                topRightflow.Controls.Add(item);

                rightPos = rightPos + item.Height + rightSpacing;

                rightCounter = 820;
            }

            Logger.AddLog("button events have be bound");

            //end of game buttons
            rightPos = 494;

            List<LauncherButton> bottomButtons = new List<LauncherButton>();

            //bottom set
            //buttons that are present vs buttons that need to be inferred 

            bottomButtons.Add(new LauncherButton(true, website, locProductPage, pathInstall, 260, rightPos, 180, 30, true));
            bottomButtons.Add(new LauncherButton(true, forum, locForum, pathInstall, 447, rightPos, 110, 30, true));
            bottomButtons.Add(new LauncherButton(true, support, locSupport, pathInstall, 565, rightPos, 140, 30, true));

            // Needs boolUpgradeAvailable, which only the store setup leaves on, and a URL longer
            // than five characters, so an empty or short placeholder value hides the button.
            if (boolUpgradeAvailable & urlToUpgrade.Length > 5)
            {
                bottomButtons.Add(new LauncherButton(true, urlToUpgrade, locUpgrade, pathInstall, 565, rightPos, 140, 30, true));
            }


            // Laid out first; the click handlers are attached afterwards in the loop below.
            BottomMaker(tableLayoutPanelBotSecondLayer, bottomButtons);

            foreach (LauncherButton item in bottomButtons)
            {
                item.Click += new EventHandler(ButtonGeneric_Click);
            }


            rightCounter = 950;
            rightPos = 495;
            rightSpacing = 5;

            //second flow layout panel
            ModifiedFlowLayoutPanel botRightFlow = new ModifiedFlowLayoutPanel()
            {
                Anchor = AnchorStyles.Right,
                AutoSize = true,
                FlowDirection = FlowDirection.RightToLeft,
                WrapContents = false,
                Margin = new Padding(0,0,23,0),
                Padding = new Padding(0, 0, rightSpacing, 0),
            };
            tableLayoutPanelBotSecondLayer.Controls.Add(botRightFlow);
            tableLayoutPanelBotSecondLayer.SetRow(botRightFlow, 0);
            tableLayoutPanelBotSecondLayer.SetColumn(botRightFlow, 2);


            //build buttons
            List<LauncherButton> presenceButtons = new List<LauncherButton>();
            // All presence buttons are clickable. The flow runs right to left, so the first added,
            // Facebook, sits at the right edge and Steam, when shown, at the left end.
            presenceButtons.Add(new LauncherButton(facebookPresence, facebookSource, pathInstall, true));
            presenceButtons.Add(new LauncherButton(instergramPresence, instergramSource, pathInstall, true));
            presenceButtons.Add(new LauncherButton(twitterPresence, twitterSource, pathInstall, true));
            presenceButtons.Add(new LauncherButton(discordPresence, discordSource, pathInstall, true));
            presenceButtons.Add(new LauncherButton(youtubePresence, youtubeSource, pathInstall, true));
            presenceButtons.Add(new LauncherButton(twitchPresence, twitchSource, pathInstall, true));
            // The Steam icon appears only when the platform setup left boolSteamButton on, which
            // is the case for the store and steam platforms.
            if (boolSteamButton)
            {
                presenceButtons.Add(new LauncherButton(steamPresence, steamSource, pathInstall, true));
            }

            //loop button operations
            foreach (LauncherButton item in presenceButtons)
            {
                //adds beacon
                item.Click += new EventHandler(ButtonGeneric_Click);

                //add
                botRightFlow.Controls.Add(item);
                rightCounter = rightCounter - item.Width - rightSpacing;
            }

        }

        /// <summary>
        /// Changes the bottom button panel to sing as a group - essentually building the button panel as a seperate entity to the images that should be on the outside
        /// </summary>
        /// <param name="sender">The panel holding the buttons</param>
        /// <param name="listOfButtons">List of the buttons</param>
        private void BottomMaker(ModifiedTableLayoutPanel sender, List<LauncherButton> listOfButtons)
        {
            //creates a container so buttons can spread rather than be fixed

            int count = listOfButtons.Count;

            // Anchor None centres the auto-sized flow panel inside its table cell, so the button
            // group stays centred whatever its width.
            FlowLayoutPanel flowLayoutPanel = new FlowLayoutPanel()
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,

                Anchor = AnchorStyles.None,
                Dock = DockStyle.None,
                WrapContents = false,
            };
            // Column 1 is the 54 percent middle column between the two 23 percent side columns of
            // the bottom bar.
            sender.Controls.Add(flowLayoutPanel, 1, 0);


            //iterates over all of the buttons
            for (int i = 0; i < count; i++)
            {
                var control = listOfButtons.ElementAt(i);

                // Auto-size lets each caption set its own width, which changes with the language.
                control.TextAlign = ContentAlignment.MiddleCenter;
                control.AutoSize = true;
                control.AutoSizeMode = AutoSizeMode.GrowAndShrink;

                //add control to layout panel
                flowLayoutPanel.Controls.Add(control);

                //if processing any thing but the last item, add separation
                if (i != count - 1)
                {
                    // Separators go only between buttons: three buttons give two bars, four give
                    // three.
                    AddSeparations(flowLayoutPanel, '|');
                }
            }
        }

        private void AddSeparations(FlowLayoutPanel sender, char separatorChar)
        {
            // A large bar character in its own label acts as the visual divider between bottom
            // links.
            Label label = new Label()
            {
                Text = separatorChar.ToString(),
                AutoSize = true,
                Font = new Font("Arial", 20, FontStyle.Regular),
                TextAlign = ContentAlignment.MiddleCenter,
                Anchor = AnchorStyles.Top,
            };

            sender.Controls.Add(label);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Logger.AddLog("Attemting to close program");
            // Ends the application's message loops, so an open settings form closes too.
            Application.Exit();
        }

        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            PlaySound();
            // The click sound is started before the window minimizes.
            WindowState = FormWindowState.Minimized;
            Logger.AddLog("Launcher has been shrunk");
        }

        private void LauncherPane_Resize(object sender, EventArgs e)
        {
            // Acts only on real state changes, tracked through LastWindowState.
            if (WindowState != LastWindowState)
            {
                LastWindowState = WindowState;
                switch (WindowState)
                {
                    case FormWindowState.Maximized:
                        break;
                    case FormWindowState.Normal:
                        // A restore to Normal makes the window visible again after startexe hid
                        // it, except during a skipped launch.
                        if (!SkipLauncher)
                        {
                            Visible = true;
                        }

                        break;
                    case FormWindowState.Minimized:
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Deals with the various types of buttons in the launcher and how to open them.
        /// </summary>
        /// <param name="sender">The button that was clicked, but passes as an object</param>
        /// <param name="e"></param>
        private void ButtonGeneric_Click(object sender, EventArgs e)
        {
            Logger.AddLog("Button has been pressed");
            LauncherButton buttonSender = (LauncherButton)sender;
            // Placeholder; each start path below replaces it with the process that Process.Start
            // returns.
            Process buttonClick = new Process();
            try
            {
                PlaySound();
                switch (buttonSender.targetType)
                {
                    // ArgGameEXE starts exactly like GameEXE except for the argument list used.
                    case "ArgGameEXE":
                    case "GameEXE":
                        if (buttonSender.targetType == "ArgGameEXE")
                        {
                            // After this both fields refer to the same list, so later starts also
                            // use the secondary arguments.
                            passThroughArgs = SecondpassThroughArgs;
                        }
                        Logger.AddLog("     It was an exe, attempting start of exe");
                        // Closes the marketing browser before the game starts; false means there
                        // was none or closing failed.
                        Logger.AddLog("     Killed Marketing Browser? " + KillWebBox());
                        buttonClick.StartInfo.FileName = buttonSender.target;

                        //some games access dll or other files in the same folder that the launcher is in rather than in the folder the exe actually lives in. Setting the working directory to that solves this issue.
                        ProcessStartInfo startInfo = new ProcessStartInfo(buttonSender.target);
                        // Working directory is the install folder plus workingSubDirectory rather
                        // than the exe's own folder.
                        startInfo.WorkingDirectory = pathInstall + workingSubDirectory;
                        // Arguments are joined with spaces in list order: [-a, -b] gives -a -b.
                        if (passThroughArgs.Any())
                        {
                            Logger.AddLog("     arguments passed: " + string.Join(", ", passThroughArgs));
                            startInfo.Arguments = string.Join(" ", passThroughArgs);
                        }
                        // With AltStart the start info is tried as built and UseShellExecute false
                        // is the fallback; otherwise false is tried first and true is the
                        // fallback. A second failure reaches the outer catch and its error
                        // message.
                        if (AltStart)
                        {
                            Logger.AddLog("     Begining Alt start");
                            try
                            {
                                buttonClick = Process.Start(startInfo);
                                Logger.AddLog("     Application Started in Alt mode");
                            }
                            catch (Exception)
                            {
                                //if alt didn't work, don't close. Switch to shell start.
                                startInfo.UseShellExecute = false;
                                buttonClick = Process.Start(startInfo);
                                Logger.AddLog("     Application Restarted in normal mode");
                            }
                        }
                        else
                        {
                            Logger.AddLog("     Begining normal start");
                            try
                            {
                                startInfo.UseShellExecute = false;
                                buttonClick = Process.Start(startInfo);
                                Logger.AddLog("     Application Started");
                            }
                            catch (Exception)
                            {
                                //else, we assume muti or other Steam issue. So retry with alt
                                startInfo.UseShellExecute = true;
                                buttonClick = Process.Start(startInfo);
                                Logger.AddLog("     Application Restarted in Alt mode");
                            }
                        }
                        // The launcher leaves the screen and the taskbar while the game runs.
                        WindowState = FormWindowState.Minimized;
                        Logger.AddLog("     Laucher shrunk");
                        ShowInTaskbar = false;
                        Logger.AddLog("     Laucher hidden from taskbar");
                        if (!CloseStart)
                        {
                            Logger.AddLog("     Laucher waiting for exe to shut");
                            // Blocks the UI thread until the game process ends; only then does the
                            // launcher exit.
                            buttonClick.WaitForExit();
                        }
                        Logger.AddLog("     Laucher Exiting");
                        // The launcher always exits after a game start, waiting first unless
                        // CloseStart is set.
                        Application.Exit();
                        break;
                    // Starts the updater and exits at once, without waiting for it.
                    case "TrueUpdate":
                        Logger.AddLog("     it was trueUpdate, attempting start of update.exe");
                        buttonClick.StartInfo.FileName = buttonSender.target;
                        buttonClick.Start();
                        Logger.AddLog("     update.exe Started");
                        Logger.AddLog("     Laucher Exiting");
                        Application.Exit();
                        break;
                    case "MultiLauncherChoice":
                        Logger.AddLog("     it was MultiLauncherChoice, attempting start of Muti Show function");
                        MutiShow();
                        break;
                    // Any other type (websites, folders, manuals) is started from its target
                    // alone, with no arguments, and the launcher stays open.
                    default:
                        Logger.AddLog("     it was not knowen, attempting start of: " + buttonSender.target);
                        buttonClick.StartInfo.FileName = buttonSender.target;
                        buttonClick.Start();
                        Logger.AddLog("     Unknown Started");
                        break;
                }
            }
            catch
            {
                // Shown for any failure in the chosen case, with the target so a wrong path can be
                // seen.
                MessageBox.Show("Error: Could not find indicated location. " + buttonSender.target, "Invalid target location", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.AddLog("     Button had error");
            }
            Logger.AddLog("Button action compelled");

        }
       
        /// <summary>
        /// (Legacy) Changes the font to yellow from orange for manual mouseover
        /// </summary>
        private void Button_MouseEnter(object sender, EventArgs e)
        {
            LauncherButton senderButton = (LauncherButton)sender;
            Logger.AddLog("User is considering: " + senderButton.Text);
            // Saved for MouseLeave; because the field is shared, entering a second button before
            // leaving the first overwrites it.
            originalColor = senderButton.ForeColor;
            senderButton.ForeColor = Color.Yellow;
        }

        /// <summary>
        /// (Legacy) Changes the font to orange when mouse leaves the button area.
        /// </summary>
        private void Button_MouseLeave(object sender, EventArgs e)
        {
            LauncherButton senderButton = (LauncherButton)sender;
            Logger.AddLog("User is no longer considering: " + senderButton.Text);
            senderButton.ForeColor = originalColor;
        }

        /// <summary>
        /// Function that is called if the launcher is to start an exe.
        /// </summary>
        /// <param name="filename">Full filename location of the exe</param>

        public void startexe(String filename)
        {
            // Same start logic as the GameEXE click, used without any button: the constructor
            // calls it when the launch is skipped.
            Process buttonClick = new Process();
            Logger.AddLog("     It was an exe, attempting start of exe");
            buttonClick.StartInfo.FileName = filename;

            //some games access dll or other files in the same folder that the launcher is in rather than in the folder the exe actually lives in. Setting the working directory to that solves this issue.
            ProcessStartInfo startInfo = new ProcessStartInfo(filename);
            startInfo.WorkingDirectory = pathInstall + workingSubDirectory;
            if (passThroughArgs.Any())
            {
                Logger.AddLog("     arguments passed: " + string.Join(", ", passThroughArgs));
                startInfo.Arguments = string.Join(" ", passThroughArgs);
            }
            if (AltStart)
            {
                Logger.AddLog("     Begining Alt start");
                try
                {
                    buttonClick = Process.Start(startInfo);
                    Logger.AddLog("     Application Started");
                }
                catch (Exception)
                {
                    //if alt didn't work, don't close. Switch to shell start.
                    startInfo.UseShellExecute = false;
                    buttonClick = Process.Start(startInfo);
                    Logger.AddLog("     Application Restarted in normal mode");
                }
            }
            else
            {
                Logger.AddLog("     Begining normal start");
                try
                {
                    startInfo.UseShellExecute = false;
                    buttonClick = Process.Start(startInfo);
                    Logger.AddLog("     Application Started");
                }
                catch (Exception)
                {
                    //else, we assume muti or other Steam issue. So retry with alt
                    startInfo.UseShellExecute = true;
                    buttonClick = Process.Start(startInfo);
                    Logger.AddLog("     Application Restarted in Alt mode");
                }
            }
            // Here the browser is closed after the start; on the constructor's skip path no
            // browser exists yet, so this logs false.
            Logger.AddLog("     Killed Marketing Browser? " + KillWebBox());

            WindowState = FormWindowState.Minimized;
            Logger.AddLog("     Launcher shrunk");
            ShowInTaskbar = false;
            Logger.AddLog("     Launcher hidden from taskbar");
            // Hide makes the form invisible; LauncherPane_Resize shows it again on a restore to
            // Normal unless the launch was skipped.
            this.Hide();
            if (!CloseStart)
            {
                Logger.AddLog("     Launcher waiting for exe to shut");
                // Blocks the caller, here the constructor, until the game exits.
                buttonClick.WaitForExit();
            }
            else
            {
                Logger.AddLog("     Launcher bound to death");
                // Load has not fired yet when called from the constructor, so the launcher exits
                // as soon as it would first be shown.
                this.Load += KillSelf;
            }
        }

        /// <summary>
        /// Exits the code in a controlled manner.
        /// </summary>
        private void KillSelf(object sender, EventArgs e)
        {
            Logger.AddLog("     Laucher Exiting");
            // Ends the message loop; KillSelf runs both directly and from Load on a skipped
            // launch.
            Application.Exit();
        }
        #endregion
        #region OtherStuff

        /// <summary>
        /// Changes the background image and translates images that request random images to an actual image file.
        /// </summary>
        /// <param name="themeConfig">the image file name to load (eg main, GermanyCampaign), or a URL</param>
        /// <param name="mainTheme">what main is defined as.</param>
        private void LoadGraphics(string themeConfig, string mainTheme)
        {
            //if background image in user main, start there

            string theme = themeConfig;

            // The user theme Main, in any case, becomes the config's theme, which may itself be
            // random, a web address or a file name.
            if (themeConfig.ToLower() == "main")
            {
                Logger.AddLog("BackgroundImage set to main in user folder, which is " + mainTheme);
                theme = mainTheme;
            }

            if (theme.ToLower() == "random")
            {
                Logger.AddLog("Loading BackgroundImage from Random");

                // Picks among every file directly inside Launcher\Images.
                List<string> files = Directory.GetFiles(pathInstall + "\\Launcher\\Images\\").ToList();
                Random random = new Random();
                // The upper bound is exclusive, so four files give an index from 0 to 3; an empty
                // folder gives 0, the lookup throws and the constructor's catch handles it.
                int randomIndex = random.Next(0, files.Count);
                theme = files[randomIndex];
                Logger.AddLog("Random Theme was number: " + (randomIndex + 1) + " out of " + files.Count + " It should be: " + theme);
                launcherImage = new Bitmap(theme);

            }
            else
            {
                //if a web address to an image, then load from there
                if (theme.Contains("www."))
                {
                    Logger.AddLog("Loading BackgroundImage from web");
                    using (var webClient = new System.Net.WebClient())
                    {
                        var imageBytes = webClient.DownloadData(theme);
                        using (var imageStream = new MemoryStream(imageBytes))
                        {
                            launcherImage = new Bitmap(imageStream);
                        }
                    }
                }
                else //not a web address then check to see if the image is *any* kind of supported image as listed by MS, jpg, png, gif, whatever
                {
                    Logger.AddLog("BackgroundImage trying to load:" + Directory.GetFiles(pathInstall + "\\Launcher\\Images\\", theme + ".*").First());
                    // Matches the name with any extension, so Main finds Main.PNG; with several
                    // matches the first one returned wins, and with none First throws.
                    launcherImage = new Bitmap(Directory.GetFiles(pathInstall + "\\Launcher\\Images\\", theme + ".*").First());
                }
            }
            // Animated images such as GIFs advance through OnFrameChanged, which repaints the form
            // on each frame.
            if (ImageAnimator.CanAnimate(launcherImage))
            {
                ImageAnimator.Animate(launcherImage, OnFrameChanged);
            }
            BackgroundImage = launcherImage;
            Logger.AddLog("Back groundImage has been loaded");
            // Double buffering the middle panel reduces flicker when it repaints over the
            // backdrop.
            SetDoubleBuffered(tableLayoutPanelMidThirdLayer);
        }

        private void OnFrameChanged(object o, EventArgs e)
        {
            // Requests a repaint; OnPaint then moves the animation to its current frame.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // base.OnPaint is not called, so Paint handlers on this form do not run; the
            // background image is drawn in the separate background paint step.
            ImageAnimator.UpdateFrames();
        }

        public static void SetDoubleBuffered(Control c)
        {
            //taxes too much system load
            if (SystemInformation.TerminalServerSession)
                return;

            // DoubleBuffered is protected on Control, so it is set through reflection; under a
            // terminal server session this is skipped.
            System.Reflection.PropertyInfo aProp = typeof(Control).GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance);

            aProp.SetValue(c, true, null);
        }

        /// <summary>
        /// WS_EX_COMPOSITED paints the window and all its children bottom to top in one buffered
        /// pass, which keeps the stacked transparent panels from flickering.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        private void Localization(string language)
        {
            // The language name forms the file name, so French opens stringsFrench.resx; a missing
            // file throws to the caller, leaving the English captions untouched.
            using (ResXResourceSet resxSet = new ResXResourceSet(pathInstall + "\\Launcher\\Localization\\strings" + language + ".resx"))
            {
                locPlay = resxSet.GetString("String_Play");
                locForum = resxSet.GetString("String_Forum");
                locManual = resxSet.GetString("String_Manual");
                locProductPage = resxSet.GetString("String_ProductPage");
                locSupport = resxSet.GetString("String_Support");
                locUpdates = resxSet.GetString("String_Updates");
                locTutorial = resxSet.GetString("String_Tutorial");
                locEditor = resxSet.GetString("String_Editor");
                locVersion = resxSet.GetString("String_Version");
                // The secondary caption is looked up under the resource name held in
                // secondaryButtonLoc, not a fixed name.
                locSecondaryButton = resxSet.GetString(secondaryButtonLoc);
                locManualsFolder = resxSet.GetString("String_Manuals");
                locGuidesFolder = resxSet.GetString("String_Guides");
                locExtrasFolder = resxSet.GetString("String_Extras");
                locMutiLauncherButton = resxSet.GetString("String_MutiButton");
                locUpgrade = resxSet.GetString("String_Upgrade");
            }
        }

        /// <summary>
        /// reusable brand checks for the second brand vs the main brand links
        /// </summary>
        /// <param name="brand">game brand to check - should come from program config</param>
        private void CheckBrand(string brand)
        {
            Logger.AddLog("Checking brand");
            // Only the exact value Matrix selects the second brand; anything else, including
            // empty, gets the first brand.
            if (brand == "Matrix")
            {
                //change link urls
                facebookPresence = "https://www.studio-two.example/facebook-two";
                twitterPresence = "https://www.studio-two.example/twitter-two";
                discordPresence = "https://www.studio-two.example/discord-two";
                youtubePresence = "https://www.studio-two.example/youtube-two";

                //what if theirs an alt url
                if (!forum.Contains("www"))
                {
                    // A ForumID without www is treated as a forum number and appended as the f
                    // value of the brand's forum page; a value containing www is kept as a full
                    // address.
                    forum = "https://www.studio-two.example/forums/viewforum.php?f=" + forum;
                }
                logoWebsite = "https://www.studio-two.example/";

                //change logo(s)
                logoSource = "\\Launcher\\Logos\\logoImageMX.PNG";

                //change website page
                website = "https://www.studio-two.example/game/" + storeID;

                //what if theirs an alt url for support

                if (!support.Contains("www"))
                {
                    // support is still empty at this point, so SupportForumID decides: a full
                    // address containing www is used as is, otherwise it is taken as a forum
                    // number.
                    if (!supportForum.Contains("www"))
                    {
                        support = "https://www.studio-two.example/forums/viewforum.php?f=" + supportForum;
                    }
                    else
                    {
                        support = supportForum;
                    }
                }

                //set icon

                Icon = new Icon(pathInstall + "\\Launcher\\Icons\\Matrix_DesktopIcon.ico");
            }
            else
            {
                facebookPresence = "https://www.studio-one.example/facebook-one";
                twitterPresence = "https://www.studio-one.example/twitter-one";
                discordPresence = "https://www.studio-one.example/discord-one";
                youtubePresence = "https://www.studio-one.example/youtube-one";
                if (!forum.Contains("www"))
                {
                    forum = "https://www.studio-one.example/forum/viewforum.php?f=" + forum;
                }
                logoWebsite = "https://www.studio-one.example/";

                //change logo(s)
                logoSource = "\\Launcher\\Logos\\logoImageSL.PNG";

                website = "https://www.studio-one.example/game/" + storeID;

                if (!support.Contains("www"))
                {
                    if (!supportForum.Contains("www"))
                    {
                        support = "https://www.studio-one.example/forum/viewforum.php?f=" + supportForum;
                    }
                    else
                    {
                        support = supportForum;
                    }
                }

                //set icon
                Icon = new Icon(pathInstall + "\\Launcher\\Icons\\Torletro_DesktopIcon.ico");
            }
        }

        /// <summary>
        /// Builds the 350 by 384 marketing area on the middle layer: a placeholder picture goes in
        /// first, and a web view of the brand's launcher page is stacked on top only when the
        /// internet check has already reported a connection.
        /// </summary>
        private async Task MarketingBrowser(Task<bool> task)
        {
            Logger.AddLog("2 Making Marketing Browser");
            try { 

            //Determine brand and set navigation
            string gameNavigationGog;
            string gameNavigationSteam;
            string gameNavigationDefault;
            string gameNavigationEpic;
            string offlinesource;

            if (brand == "Matrix")
            {
                gameNavigationGog = "https://www.studio-two.example/newlauncher/game/";
                gameNavigationSteam = "https://www.studio-two.example/newlauncher/steam/game/";
                gameNavigationDefault = "https://www.studio-two.example/newlauncher/game/";
                gameNavigationEpic = "https://www.studio-two.example/newlauncher/game/";
                offlinesource = pathInstall + "\\Launcher\\Images\\Placeholder\\Matrix_marketing.png";
            }
            else
            {
                gameNavigationGog = "https://www.studio-one.example/newlauncher/game/";
                gameNavigationSteam = "https://www.studio-one.example/newlauncher/steam/game/";
                gameNavigationDefault = "https://www.studio-one.example/newlauncher/game/";
                gameNavigationEpic = "https://www.studio-one.example/newlauncher/game/";
                offlinesource = pathInstall + "\\Launcher\\Images\\Placeholder\\Torletro_marketing.png";
            }


            string navigation;

            // Only steam gets its own address per brand; gog, epic and the store share one prefix.
            // gameID, set by the platform setup from StoreSlug, is appended.
            switch (platform)
            {
                case "gog":
                    navigation = gameNavigationGog + gameID;
                    break;
                case "steam":
                    navigation = gameNavigationSteam + gameID;
                    break;
                case "epic":
                    navigation = gameNavigationEpic + gameID;
                    break;
                default:
                    navigation = gameNavigationDefault + gameID;
                    break;
            }

            int boxWidth = 350;
            int boxHeight = 384;
            Size boxSize = new Size(boxWidth, boxHeight);
            Logger.AddLog("2 Marketing panel setting up");
                Panel holderPanel = new Panel();
                holderPanel.Size = boxSize;
                holderPanel.Location = new Point(10, 80);
                holderPanel.Anchor = AnchorStyles.None;
                Logger.AddLog("2 Marketing panel set up");
            // DataClass attaches holderPanel to the middle layer; holderPanel then hosts both the
            // picture and the browser.
            DataClass holderData = new DataClass(tableLayoutPanelMidSecondLayer)
            {
                controlToAttach = holderPanel
            };
            holderData.updateTargetControl();
            Logger.AddLog("2 Marketing panel attached");
            // The brand's placeholder image covers the panel, so the area is filled even offline.
            PictureBox offlinePicture = Launcher.Classes.ImageMod.AddPictureBox(new Point(0, 0), boxSize, offlinesource, "PictureBox_",false, 7);
            Logger.AddLog("2 Marketing panel pic setting up");
            DataClass picData = new DataClass(holderPanel)
            {
                controlToAttach = offlinePicture,
                depth = 1
            };

            picData.updateTargetControl();
            Logger.AddLog("2 Marketing panel pic attached");
            bool isInternetConnected = false;
            Logger.AddLog("2 Marketing panel internet testing");
            // The result is read only if the check has already finished; otherwise
            // isInternetConnected stays false and only the placeholder is shown.
            if (task.IsCompleted)
            {
                isInternetConnected = await task;
            }

            Logger.AddLog("2 Marketing panel internet has returned");

            // The browser fills the panel at depth 0, above the placeholder picture at depth 1.
            if (isInternetConnected == true)
            {
                Logger.AddLog("2 Marketing panel internet connected");
                //kickstart browser
                MarketingDataClass newBrowser = new MarketingDataClass(holderPanel, navigation);
                newBrowser.dock = DockStyle.Fill;
                newBrowser.depth = 0;
                newBrowser.updateTargetControl();

                marketingBrowser = newBrowser;

                Logger.AddLog("     2 Navigating to: " + navigation);
            }

            Logger.AddLog("2 Marketing Browser made");
            }
            catch
            {
                Logger.AddLog("2 Marketing Browser Failed");
                Logger.AddLog("2 Checking to see if needed file is present:");

                try
                {
                    // Logs whether the web view library file is present in pathInstall, to help
                    // diagnose the failure.
                    if (File.Exists(pathInstall + "\\Microsoft.Toolkit.Forms.UI.Controls.WebView.dll"))
                    {
                        Logger.AddLog("2 File Exists");
                    }
                    else
                    {
                        Logger.AddLog("2 File Does not Exist");
                    }
                }
                catch
                {
                    Logger.AddLog("2 Unable to read files");
                }
            }
        }

        private bool KillWebBox()
        {
            try
            {
                // marketingBrowser is null when no browser was made; the resulting exception is
                // caught and reported as false.
                marketingBrowser.KillBox();
            }
            catch
            {
                return false;
            }
            return true;
        }


        private string MultiLauncher()
        {
            return "";
        }

        public void PlaySound()
        {
            // Set on every call so the current pathSound is used; a missing file throws in Load
            // and is only logged.
            soundPlayer.SoundLocation = pathSound;
            try
            {
                if (boolSoundOn)
                {
                    Logger.AddLog("Trying to play sound");
                    soundPlayer.Load();
                    // Play returns at once while the sound plays in the background.
                    soundPlayer.Play();
                    Logger.AddLog("Sound played!");
                }
            }
            catch
            {
                Logger.AddLog("Sound couldn't play!");
            }
        }

        /// <summary>
        /// Gets the current Executing directory
        /// </summary>
        /// <returns>A string of the directory that this exe is executing in.</returns>
        public static string GetExecutingDirectoryName()
        {
            // Uses the entry assembly's code base, so the result is the exe's folder even when the
            // working directory differs.
            Uri location = new Uri(Assembly.GetEntryAssembly().GetName().CodeBase);
            return new FileInfo(location.LocalPath).Directory.FullName;
        }

        private void KillDuplicateProcess()
        {
            //Small delay to ensure process has started and is running by the OS by the time the check runs
            Thread.Sleep(1000);

            Process currentProcess = Process.GetCurrentProcess();
            // Every process with this executable's name, this one included.
            Process[] processList = Process.GetProcessesByName(currentProcess.ProcessName);

            if (processList.Length > 1)
            {
                foreach (Process singleProcess in processList)
                {
                    // Each other instance is ended, so a newly started launcher replaces one
                    // already running.
                    if (singleProcess.Id != currentProcess.Id)
                    {
                        try
                        {
                            singleProcess.Kill();
                        }
                        catch
                        {
                            // It ended after it was listed, or may not be ended (access denied).
                            Logger.AddLog("Could not end the earlier launcher " + singleProcess.Id);
                        }
                    }
                }
            }
        }

        private void buttonSettings_Click(object sender, EventArgs e)
        {
            Logger.AddLog("Tring to open Settings");
            // A click while the settings form is open only plays the sound.
            if (!boolSettingsOpen)
            {
                // The settings form gets this window's position for alignment, the resolved log
                // and save paths, and the per-user settings path.
                formSettings = new FormSettings(Left, Top, language, theme, pathEula, pathLogs, pathSaves, pathInstall, userSettings, this);
                Logger.AddLog("Settings open");

                // An owned form stays in front of this window and minimizes with it.
                AddOwnedForm(formSettings);
                boolSettingsOpen = true;
                Logger.AddLog("Settings added");



            }
            PlaySound();
        }

        /// <summary>
        /// Runs on every message, not only moves, so the settings form tracks Left and Top as the
        /// launcher is dragged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Is settings open?
            if (boolSettingsOpen)
            {
                // Send what we know over
                formSettings.MovePanel(Left, Top);
            }
            base.WndProc(ref m);
        }
        public void MessageTrigger(ref Message m)
        {

        }

        /// <summary>
        /// Runs on the worker thread; any failure leaves boolUpdateAvailable false, so no update is
        /// shown.
        /// </summary>
        public void UpdateChecker_DoWork(object sender, EventArgs e)
        {
            try
            {
                Logger.AddLog("Starts Checking for updates");
                FTPConnector ftpUpdateChecker = new FTPConnector(trueUpdate, gameVersion);
                //Bool is true if the FTP connection to the update folder succeeded and the version on the website is different from the game's version.
                ftpUpdateChecker.Connect();
                boolUpdateAvailable = ftpUpdateChecker.GetBoolUpdateAvailable();
            }
            catch
            {
                Logger.AddLog("///failed to check for updates///");
            }
        }

        /// <summary>
        /// Runs once DoWork has finished and marks an available update: Updates becomes Updates! in
        /// orange red.
        /// </summary>
        public void UpdateChecker_Completed(object sender, EventArgs e)
        {
            try
            {
                Logger.AddLog("Updates have been checked for");
                if (boolUpdateAvailable)
                {
                    Logger.AddLog(" An Update was found");
                    updateButton.Text += "!";
                    updateButton.ForeColor = Color.OrangeRed;
                    updateButton.Update();
                }
            }
            catch
            {
                Logger.AddLog("///failed to finish check for updates///");
            }
        }

        private string ReturnRegistryWithAddress(string registry, string keyName)
        {
            // Reads HKEY_LOCAL_MACHINE only; a missing key or value gives an empty string, which
            // ReadRegistry treats as not found.
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registry))
            {
                if (key != null)
                {
                    Logger.AddLog("Registry found : " + key.Name);
                    Object o = key.GetValue(keyName);
                    if (o != null)
                    {
                        //return version from game registry
                        return o.ToString();
                    }
                }
            }

            return "";

        }

        private string ReadRegistry(string registry,string keyName)
        {
            // Leading separators are stripped so the value can be joined to the folder prefixes
            // below.
            registry = registry.TrimStart(new char[] { '\\', '/' });

            List<string> registryFolders = new List<string>();
            // Tried in order: the path as given, then two vendor folders under SOFTWARE, then the
            // same two under WOW6432Node, where 32-bit installs land on 64-bit Windows. The first
            // non-empty value wins.
            registryFolders.Add("");
            registryFolders.Add("SOFTWARE\\Torletro\\");
            registryFolders.Add("SOFTWARE\\SyteRen\\");
            registryFolders.Add("SOFTWARE\\WOW6432Node\\Torletro\\");
            registryFolders.Add("SOFTWARE\\WOW6432Node\\SyteRen\\");


            foreach (string path in registryFolders)
            {
                Logger.AddLog("looking for Registry: " + path + registry);
                string registryResult = ReturnRegistryWithAddress(path + registry, keyName);
                if (registryResult != "")
                {
                    Logger.AddLog("Found at " + keyName + " :" + registryResult);
                    return registryResult;
                }
            }
            return "";
        }

        /// <summary>
        /// Shows the Muti Launcher Choice form
        /// </summary>
        private void MutiShow()
        {
            // Modal with this window as owner, so the caller waits until the choice dialog closes.
            MutiButtonForm newMuti = new MutiButtonForm();
            newMuti.ShowDialog(this);
        }

        /// <summary>
        /// Event triggered by the load event, used for hooking up custom mouseover.
        /// </summary>
        private void LauncherPane_Load(object sender, EventArgs e)
        {
            //settings
            buttonSettings.MouseEnter += new EventHandler(MouseoverHighlightSettings);
            // The settings button uses its own handlers because its picture is a background image.
            buttonSettings.MouseLeave += new EventHandler(MouseLeaveHighlightSettings);


            //top two
            buttonMinimize.MouseEnter += new EventHandler(MouseoverHighlight);
            buttonMinimize.MouseLeave += new EventHandler(MouseLeaveHighlight);

            buttonClose.MouseEnter += new EventHandler(MouseoverHighlight);
            buttonClose.MouseLeave += new EventHandler(MouseLeaveHighlight);

        }

        /// <summary>
        /// Used to generically highlight buttons no matter what they are - tagging holds the image string.
        /// </summary>
        private void MouseoverHighlight(object sender, EventArgs e)
        {
            Button senderAsButton = (Button)sender;

            //if there is text
            if (senderAsButton.Text.Length > 0)
            {
                // Text buttons such as X and - only change colour.
                senderAsButton.ForeColor = NewColor;
                return;
            }
            //if an image, but an image already holding a value in the tag
            if (senderAsButton.Image != null && senderAsButton.Tag  != null)
            {
                // Tag already holds the highlighted copy, so swap it in; Image and Tag trade
                // places on every enter and leave.
                Image tempImage = senderAsButton.Image;
                senderAsButton.Image = (Image)senderAsButton.Tag;
                senderAsButton.Tag = tempImage;
                return;
            }

            //if an image, but image needs tagging for return
            if (senderAsButton.Image != null)
            {
                // First hover: build the highlighted copy once, then swap so Image shows it and
                // Tag keeps the original for the leave handler.
                senderAsButton.Tag = Launcher.Classes.ImageMod.HighlightImage(senderAsButton.Image,NewColor);
                Image tempImage = senderAsButton.Image;
                senderAsButton.Image = (Image)senderAsButton.Tag;
                senderAsButton.Tag = tempImage;
            }

        }

        /// <summary>
        /// Used to generically turn off mouseoer highlighting no matter what the button is.
        /// </summary>
        private void MouseLeaveHighlight(object sender, EventArgs e)
        {
            Button senderAsButton = (Button)sender;

            //if there is text
            if (senderAsButton.Text.Length > 0)
            {
                senderAsButton.ForeColor = OldColor;
                return;
            }
            //if an image, but an image already holding a value in the tag
            if (senderAsButton.Image != null && senderAsButton.Tag  != null)
            {
                // Swaps back, leaving the highlighted copy in Tag for the next hover.
                Image tempImage = senderAsButton.Image;
                senderAsButton.Image = (Image)senderAsButton.Tag;
                senderAsButton.Tag = tempImage;
            }
        }

        /// <summary>
        /// Used to highlight the settings button no matter what type of button it is, as it is a UI.Button kind of thing.
        /// </summary>
        public void MouseoverHighlightSettings(object sender, EventArgs e)
        {
            // Same swap rules as MouseoverHighlight, applied to BackgroundImage, where the
            // settings button's picture is set.
            Button senderAsButton = (Button)sender;

            //if there is text
            if (senderAsButton.Text.Length > 0)
            {
                senderAsButton.ForeColor = NewColor;
                return;
            }
            //if an image, but an image already holding a value in the tag
            if (senderAsButton.BackgroundImage  != null && senderAsButton.Tag != null)
            {
                Image tempImage = senderAsButton.BackgroundImage;
                senderAsButton.BackgroundImage = (Image)senderAsButton.Tag;
                senderAsButton.Tag = tempImage;
                return;
            }

            //if an image, but image needs tagging for return
            if (senderAsButton.BackgroundImage  != null)
            {
                senderAsButton.Tag = Launcher.Classes.ImageMod.HighlightImage(senderAsButton.BackgroundImage, NewColor);
                Image tempImage = senderAsButton.BackgroundImage;
                senderAsButton.BackgroundImage = (Image)senderAsButton.Tag;
                senderAsButton.Tag = tempImage;
            }
        }

        /// <summary>
        /// Used to generically hide the highlight for the settings button 
        /// </summary>
        public void MouseLeaveHighlightSettings(object sender, EventArgs e)
        {
            Button senderAsButton = (Button)sender;

            //if there is text
            if (senderAsButton.Text.Length > 0)
            {
                senderAsButton.ForeColor = OldColor;
                return;
            }
            //if an image, but an image already holding a value in the tag
            if (senderAsButton.BackgroundImage != null && senderAsButton.Tag != null)
            {
                // Swaps the original background back in and keeps the highlight in Tag.
                Image tempImage = senderAsButton.BackgroundImage;
                senderAsButton.BackgroundImage = (Image)senderAsButton.Tag;
                senderAsButton.Tag = tempImage;
            }
        }

        /// <summary>
        /// Paints the boxes for the top and bottom edges.
        /// </summary>
        private void PaintTopOrBottom(ModifiedTableLayoutPanel sender, bool top)
        {
            // The pen we are going to paint with
            Pen dk = new Pen(Color.FromArgb(30, 34, 40));


            // Get the bounding rectangle of the control
            Rectangle tabRect = sender.ClientRectangle;

            // Create the image we are going to draw on
            Bitmap bmp = new Bitmap(tabRect.Width, tabRect.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            // Get the compatible Graphics object to for it
            Graphics g = Graphics.FromImage(bmp);

            //here, fill a rectange as the back drop - in the color of the dark
            g.FillRectangle(dk.Brush, tabRect);

            // The same pen is reused for the separating line, two pixels wide in a lighter colour.
            dk.Width = 2;
            dk.Color = Color.FromArgb(173, 168, 162);


            // The line goes on the edge facing the middle area: the bottom of the top bar, the top
            // of the bottom bar.
            if (top)
            {
                g.DrawLine(dk, tabRect.Left, tabRect.Bottom, tabRect.Right, tabRect.Bottom);
            }
            else
            {
                g.DrawLine(dk, tabRect.Left, tabRect.Top, tabRect.Right, tabRect.Top);
            }
            // Graphics and pen are released once drawing is done; the bitmap stays with the panel.
            g.Dispose();
            dk.Dispose();

            // The bitmap keeps the panel's size at this moment, e.g. 1000 by 69 for the top bar,
            // and becomes its background.
            sender.BackgroundImage = bmp;



        }

        /// <summary>
        /// Places a centred title label in the given bar, in Arial 17 regular unless other values
        /// are passed.
        /// </summary>
        private void TitleWriter(ModifiedTableLayoutPanel sender, string title, float FontSize = 17, System.Drawing.FontStyle fontStyle = FontStyle.Regular)
        {
            ModifiedLabel dynamicLabel = new ModifiedLabel()
            {
                Text = title,
                Anchor = AnchorStyles.None,
                Dock = DockStyle.Fill,
                Font = new Font("Arial", FontSize, fontStyle),
                TextAlign = ContentAlignment.MiddleCenter,
            };
            // Column 1 is the middle column of the bar, between the settings button and the window
            // buttons.
            sender.Controls.Add(dynamicLabel, 1, 0);
        }

        #endregion

    }
}
