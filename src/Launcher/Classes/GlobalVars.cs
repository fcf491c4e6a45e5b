/*
 * Shared launcher support: ConfigLoader reads and writes appSettings entries, showing an error
 * dialog when an entry fails. DataClass and MarketingDataClass let a worker thread have a control,
 * or a newly built browser, attached to a parent control on the UI thread. GlobalVars holds
 * process-wide static settings whose defaults stand until other launcher code overwrites them.
 * ImageMod turns images and image files into grayscale, tinted, combined or resized bitmaps and
 * picture boxes. The data classes read their fields only when updateTargetControl runs, so callers
 * set the fields first; the ImageMod drawing methods each return a new bitmap, leave their inputs
 * untouched and leave disposal to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Launcher.Classes
{
    class ConfigLoader
    {
        /// <summary>
        /// Returns the appSettings value stored under the key in value. If reading it throws for
        /// any reason, it shows a modal error naming that key and returns defaultValue, so callers
        /// get a usable string after the user dismisses the dialog.
        /// </summary>
        internal static String LoadConfigLine(System.Configuration.Configuration userConfig, String value, String defaultValue)
        {
            try
            {
                return userConfig.AppSettings.Settings[value].Value;
            }
            catch
            {
                // Blocks the calling thread until the user presses OK, so a config with several
                // bad keys shows one dialog per key.
                MessageBox.Show("Error: Invalid Config File.\nPlease reinstall your game or contact support.\nError Located:" + value, "Invalid Config File", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return defaultValue;
        }

        /// <summary>
        /// Changes only the in-memory Configuration object; nothing here saves it to disk. A key
        /// that cannot be set is not added: the dialog is shown and the configuration stays as it
        /// was.
        /// </summary>
        internal static void SetConfigLine(System.Configuration.Configuration userConfig, String value, String newValue)
        {
            try
            {
                userConfig.AppSettings.Settings[value].Value = newValue;
            }
            catch
            {
                MessageBox.Show("Error: Invalid Config File.\nPlease reinstall your game or contact support.\nError Located:" + value, "Invalid Config File", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }

    /// <summary>
    /// Lets code off the UI thread attach controlToAttach to a parent control. Set controlToAttach,
    /// depth and offset, then call updateTargetControl.
    /// </summary>
    class DataClass
    {
        private Control targetControl;
        /// <summary>
        /// Each instance builds its delegate once in the constructor so every update reuses it.
        /// </summary>
        private delegate void updateControlOnUiThreadDelegate();
        updateControlOnUiThreadDelegate updateDelegate;
        /// <summary>
        /// Added to the target's Controls on the UI thread; it must be set before
        /// updateTargetControl runs.
        /// </summary>
        internal Control controlToAttach;
        /// <summary>
        /// -1 leaves the control where Controls.Add puts it; 0 or more is passed to SetChildIndex,
        /// where index 0 is the front of the z-order.
        /// </summary>
        internal int depth = -1;
        /// <summary>
        /// Moves the target (parent) control, not the attached one; (0,0) means leave it where it
        /// is, so the target can't be moved to exactly the origin this way.
        /// </summary>
        internal Point offset = new Point(0, 0);

        internal DataClass(Control parentControl)
        {
            updateDelegate = new updateControlOnUiThreadDelegate(updateOnUiThread);
            this.targetControl = parentControl;
        }

        internal void updateTargetControl()
        {
            // Control.Invoke runs updateOnUiThread on the thread that owns the target's handle and
            // waits for it to finish. The target therefore needs a created handle, and any
            // exception thrown there comes back to this caller.
            targetControl.Invoke(this.updateDelegate);
        }

        private void updateOnUiThread()
        {
            // Skipped for the (0,0) default so an unset offset does not snap the parent to the
            // top-left corner.
            if (offset != new Point(0, 0))
            {
                this.targetControl.Location = offset;
            }
            this.targetControl.Controls.Add(controlToAttach);
            if (depth > -1)
            {
                this.targetControl.Controls.SetChildIndex(controlToAttach, depth);
            }
        }

    }

    /// <summary>
    /// Works like DataClass, but the control it attaches is a WebboxControler browser created
    /// inside the UI-thread step, so the browser control is owned by the UI thread.
    /// </summary>
    class MarketingDataClass
    {
        private Control targetControl;
        private string urlnavigation;
        private delegate void updateControlOnUiThreadDelegate();
        updateControlOnUiThreadDelegate updateDelegate;
        internal Control controlToAttach;
        internal WebboxControler marketingBrowser;
        internal int depth = -1;
        /// <summary>
        /// Applied to the browser control before it is added; Fill makes it take up the parent's
        /// client area.
        /// </summary>
        internal DockStyle dock = DockStyle.Fill;

        internal MarketingDataClass(Control parentControl, string navigation)
        {
            updateDelegate = new updateControlOnUiThreadDelegate(updateOnUiThread);
            this.targetControl = parentControl;
            this.urlnavigation = navigation;
        }

        internal void updateTargetControl()
        {
            // Synchronous like DataClass: returns only after the browser is built and added on the
            // UI thread.
            targetControl.Invoke(this.updateDelegate);
        }

        private void updateOnUiThread()
        {
            // Each call builds a new browser and replaces marketingBrowser and controlToAttach, so
            // KillBox reaches only the latest one.
            marketingBrowser = new WebboxControler(10, 80, 350, 384, urlnavigation);
            controlToAttach = marketingBrowser.marketingBrowser;
            controlToAttach.Dock = dock;
            this.targetControl.Controls.Add(controlToAttach);
            if (depth > -1)
            {
                this.targetControl.Controls.SetChildIndex(controlToAttach, depth);
            }
        }

        /// <summary>
        /// Needs updateTargetControl to have run first; before that marketingBrowser is null and
        /// this call throws.
        /// </summary>
        internal void KillBox()
        {
            marketingBrowser.KillBox();
        }
    }

    /// <summary>
    /// Static, process-wide settings. Each property starts at the default shown and keeps it until
    /// other code assigns it, so readers get these values when nothing else has set them.
    /// </summary>
    class GlobalVars
    {
        /// <summary>
        /// Reports whether a file exists and logs the check and the result. Any exception is caught
        /// and logged and gives false, so callers can't tell an unreadable path from a missing
        /// file.
        /// </summary>
        static bool IsFileThere(string Filepath)
        {
            Logger.AddLog("Checking to see if needed file: " + Filepath + " is present");
            try
            {
                if (System.IO.File.Exists(Filepath))
                {
                    Logger.AddLog("File Exists: " + Filepath);
                    return true;
                }
                else
                {
                    Logger.AddLog("File Does not Exist " + Filepath);
                    return false;
                }
            }
            catch
            {
                Logger.AddLog("Unable to read file: " + Filepath);
                return false;
            }
        }

        /// <summary>
        /// Defaults below are the values in effect before anything else assigns them; empty strings
        /// mean not set.
        /// </summary>
        public static string Language { get; set; } = "English";
        public static string GameID { get; set; } = "";
        public static string GogID { get; set; } = "";
        public static string SteamID { get; set; } = "";
        public static string StoreID { get; set; } = "";
        public static string Brand { get; set; } = "";
        public static string Platform { get; set; } = "";
        public static string Theme { get; set; } = "Main";
        public static string ExeArguments { get; set; } = "";
        public static string WorkingSubDirectory { get; set; } = "";
        public static string GameVersion { get; set; } = "Show Game Version";
        public static string UserSettingsLocation { get; set; } = "";

        /// <summary>
        /// One shared list created at startup, so items added anywhere are seen by every reader.
        /// </summary>
        public static List<string> PassThroughArgs {
            get; set;
        } = new List<string>();

        public static bool MutiIsTrue { get; set; } = false;
        public static string SelectedLauncher { get; set; } = "";

        public static string PathInstall { get; set; } = "";
        public static string PathEXE { get; set; } = "";
        public static string PathManual { get; set; } = "";
        public static string PathNotes { get; set; } = "";
        public static string PathUpdate { get; set; } = "";
        public static string PathEula { get; set; } = "";
        public static string PathLogs { get; set; } = "";
        public static string PathSound { get; set; } = "";
        public static string PathTutorial { get; set; } = "";
        public static string PathEditor { get; set; } = "";
        public static string UserSettings { get; set; } = "";
        public static string PathSaves { get; set; } = "";
        public static string TrueUpdate { get; set; } = "";
        public static string PathRegistry { get; set; } = "";
        public static string PathManualsFolder { get; set; } = "";
        public static string PathGuidesFolder { get; set; } = "";
        public static string FullPathLauncherImage { get; set; } = "";
        public static string FullPathLogoImage { get; set; } = "";

        //Presence
        public static string Website { get; set; } = "";
        public static string Support { get; set; } = "";
        public static string Forum { get; set; } = "";
        public static string SupportForum { get; set; } = "";
        public static string FacebookPresence { get; set; } = "";
        public static string TwitterPresence { get; set; } = "";
        public static string YoutubePresence { get; set; } = "";
        public static string TwitchPresence { get; set; } = "https://www.twitch.tv/torletrogroup";
        public static string SteamPresence { get; set; } = "https://steamcommunity.com/groups/TorletroGroup";

        //Business
        public static string LogoWebsite { get; set; } = "http://torletro.com/";
        public static string DevLogoWebsite { get; set; } = "http://torletro.com/";
        public static string DevLogoWebsite2 { get; set; } = "http://torletro.com/";
        public static string DevLogoWebsite3 { get; set; } = "http://torletro.com/";
        public static List<string> DevLogoWebsitesList { get; set; } = new List<string>();

        //Source
        public static string FacebookSource { get; set; } = "\\Launcher\\Buttons\\launcher_fb-icon.PNG";
        /// <summary>
        /// Icon and logo sources are relative paths with a leading backslash rather than full
        /// paths.
        /// </summary>
        public static string TwitterSource { get; set; } = "\\Launcher\\Buttons\\launcher_tw-icon.PNG";
        public static string YoutubeSource { get; set; } = "\\Launcher\\Buttons\\launcher_yt-icon.PNG";
        public static string TwitchSource { get; set; } = "\\Launcher\\Buttons\\launcher_twitch-icon.PNG";
        public static string SteamSource { get; set; } = "\\Launcher\\Buttons\\launcher_steam-icon.PNG";
        public static string LogoSource { get; set; } = "\\Launcher\\Logos\\logoImageSL.PNG";

        // Custom Buttons
        public static string secondaryButtonName { get; set; } = "";
        public static string secondaryButtonPath { get; set; } = "";
        public static bool secondaryButtonPresent { get; set; } = false;
        public static string secondaryButtonTargetType { get; set; } = "";
        public static bool secondaryButtonIsLarge { get; set; } = false;
        public static string secondaryButtonLoc { get; set; } = "";

        public static bool MutiLauncherPresent { get; set; } = false;
        public static bool boolTutorialButton { get; set; } = false;
        public static bool boolTutorialIsBig { get; set; } = false;
        public static bool boolEditorButton { get; set; } = false;
        public static bool boolEditorIsBig { get; set; } = false;
        public static bool boolIsBeta { get; set; } = false;
        /// <summary>
        /// Update, Steam, manual, logs and sound options default to on; the rest default to off.
        /// </summary>
        public static bool boolUpdateButton { get; set; } = true;
        public static bool boolSteamButton { get; set; } = true;
        public static bool boolManualButton { get; set; } = true;
        public static bool boolLogsButton { get; set; } = true;
        public static bool boolLogsInDocuments { get; set; } = true;
        public static bool boolManualsFolderButton { get; set; } = false;
        public static bool boolGuidesFolderButton { get; set; } = false;
        public static bool boolSettingsOpen { get; set; } = false;
        public static bool boolSoundOn { get; set; } = true;
        public static bool boolUpdateAvailable { get; set; } = false;
        public static bool boolExtrasFolder { get; set; } = false;
        public static bool boolBrowser { get; set; } = false;
        /// <summary>
        /// Null until assigned, so readers must handle a missing image.
        /// </summary>
        public static Image launcherImage {
            get; set;
        } = null;


        /// <summary>
        /// Default English button labels, kept unless other code replaces them.
        /// </summary>
        public static string locPlay { get; set; } = "Play";
        public static string locForum { get; set; } = "Forum";
        public static string locManual { get; set; } = "Manual";
        public static string locProductPage { get; set; } = "Product Page";
        public static string locSupport { get; set; } = "Support";
        public static string locUpdates { get; set; } = "Updates";
        public static string locTutorial { get; set; } = "Tutorial";
        public static string locEditor { get; set; } = "Editor";
        public static string locVersion { get; set; } = "Version";
        public static string locSecondaryButton { get; set; } = "Button";
        public static string locGuidesFolder { get; set; } = "Guides";
        public static string locManualsFolder { get; set; } = "Manuals";
        public static string locExtrasFolder { get; set; } = "Extras";
        public static string locMutiLauncherButton { get; set; } = "Change Game";
    }

    static class ImageMod
    {
        /// <summary>
        /// Output matches the input's size. Through the color matrix each of R, G and B becomes
        /// 0.3R + 0.59G + 0.11B of the source pixel, and alpha is carried over unchanged. Pure red
        /// (255,0,0) becomes about 76 in every channel; white stays 255 because the weights add up
        /// to 1.
        /// </summary>
        internal static Image GrayScaleImage(Image image)
        {
            Bitmap grey = new Bitmap(image.Width, image.Height);
            using (Graphics g = Graphics.FromImage(grey))
            {
                //create the grayscale ColorMatrix
                ColorMatrix colorMatrix = new ColorMatrix(
                   new float[][]
                  {
                     new float[] {.3f, .3f, .3f, 0, 0},
                     new float[] {.59f, .59f, .59f, 0, 0},
                     new float[] {.11f, .11f, .11f, 0, 0},
                     new float[] {0, 0, 0, 1, 0},
                     new float[] {0, 0, 0, 0, 1}
                  });

                //create some image attributes
                using (ImageAttributes attributes = new ImageAttributes())
                {
                    //set the color matrix attribute
                    attributes.SetColorMatrix(colorMatrix);

                    //draw the original image on the new image
                    //using the grayscale color matrix
                    g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height),
                               0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                }
            }
            return grey;
        }

        /// <summary>
        /// The result has the base image's size. The added image is drawn at (x,y) over the base
        /// and is clipped where it runs past the edges. Transparent areas of the base show the
        /// AppWorkspace system color that fills the bitmap first.
        /// </summary>
        internal static Image CombindImages(Image baseimage, Image imageToAdd, int x, int y)
        {
            Bitmap bitmapLogo = new Bitmap(baseimage.Width, baseimage.Height);
            using (Graphics grLogo = Graphics.FromImage(bitmapLogo))
            {
                grLogo.Clear(System.Drawing.SystemColors.AppWorkspace);
                grLogo.DrawImage(baseimage, new Point(0, 0));
                grLogo.DrawImage(imageToAdd, new Point(x, y));
                grLogo.Dispose();
            }
            return bitmapLogo;
        }

        /// <summary>
        /// Tints a copy of the image toward the given color. r is the color's mean brightness from
        /// 0 to 1, and each channel scale is 0.5 plus how far that channel sits above or below the
        /// mean. For pure red, r = 1/3, so R is scaled by about 1.17 and G and B by about 0.17: a
        /// mid-gray pixel (128,128,128) becomes about (149,21,21). Any neutral color, white or
        /// gray, gives 0.5 on every channel and just halves brightness.
        /// </summary>
        internal static Image HighlightImage(Image image, Color color)
        {
            Bitmap mainScreen = new Bitmap(image);
            using (Graphics g = Graphics.FromImage(mainScreen))
            {
                float r = (float)(color.R + color.G + color.B) / (3 * 255);
                float rr = (float)color.R / 255 - r;
                float rg = (float)color.G / 255 - r;
                float rb = (float)color.B / 255 - r;

                float[][] matrixItems = {
                            new float[] {0.5f + rr,  0, 0, 0, 0},
                            new float[] {0, 0.5f + rg, 0, 0, 0},
                            new float[] {0, 0, 0.5f + rb, 0, 0},
                            new float[] {0, 0, 0, 1, 0},
                            new float[] {0, 0, 0, 0, 1}};
                ColorMatrix colorMatrix = new ColorMatrix(matrixItems);
                ImageAttributes imageAttributes = new ImageAttributes();
                // A gamma of 1 leaves tones unchanged, so only the matrix alters the colors.
                imageAttributes.SetGamma(1);
                imageAttributes.SetColorMatrix(colorMatrix);

                // Drawn over a copy of the same image with default blending, so opaque pixels take
                // the tinted value.
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height),
                            0, 0, image.Width, image.Height,
                            GraphicsUnit.Pixel, imageAttributes);
                imageAttributes.Dispose();
            }

            return mainScreen;
        }

        /// <summary>
        /// Stretches to exactly width by height with no regard for aspect ratio; ResizeImageRatio
        /// keeps proportions.
        /// </summary>
        internal static Bitmap ResizeImage(Image image, int width, int height)
        {
            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height);

            // Keeps the source DPI so the result is not shown at a different physical size.
            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                // SourceCopy writes source pixels, alpha included, straight into the new bitmap
                // instead of blending them with its empty background.
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (var wrapMode = new ImageAttributes())
                {
                    // TileFlipXY lets the bicubic filter sample mirrored pixels past the edges, so
                    // borders don't fade toward transparent.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }

        /// <summary>
        /// Same resize as the width/height overload, with the dimensions taken from a Size.
        /// </summary>
        internal static Bitmap ResizeImage(Image image, System.Drawing.Size size)
        {
            var destRect = new Rectangle(0, 0, size.Width, size.Height);
            var destImage = new Bitmap(size.Width, size.Height);

            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (var wrapMode = new ImageAttributes())
                {
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }

        /// <summary>
        /// Scales the image to fit inside width by height while keeping its proportions, and can
        /// scale up as well as down. The result's size is computed, so it can be smaller than the
        /// box on one axis.
        /// </summary>
        internal static Bitmap ResizeImageRatio(Image image, int width, int height)
        {
            //ratio
            float dividerW = (float)image.Size.Width / width;
            // Each divider says how many times bigger the source is than the box on that axis.
            float dividerH = (float)image.Size.Height / height;

            // The larger divider wins so both sides fit. 800x600 into 400x400: dividerW 2 and
            // dividerH 1.5, so both sides are divided by 2, giving 400x300. 600x800 gives 300x400
            // through this branch. 100x50 into 400x400 divides by 0.25, giving 400x200.
            if (dividerW < dividerH)
            {
                // Flooring can round a very thin side down to 0, and the Bitmap constructor below
                // then throws.
                width = (int)Math.Floor(image.Size.Width / dividerH);
                height = (int)Math.Floor(image.Size.Height / dividerH);
            }
            else
            {
                width = (int)Math.Floor(image.Size.Width / dividerW);
                height = (int)Math.Floor(image.Size.Height / dividerW);
            }

            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height);

            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (var wrapMode = new ImageAttributes())
                {
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }
        /// <summary>
        /// Forwards to the width/height overload, so the fit rules are the same.
        /// </summary>
        internal static Bitmap ResizeImageRatio(Image image, System.Drawing.Size size)
        {
            return ResizeImageRatio(image, size.Width, size.Height);
        }

        /// <summary>
        /// Returns null on any failure, such as a missing image file, so callers must check for it.
        /// The source bitmap made from the file is disposed once resized, so the file is not kept open.
        /// </summary>
        internal static PictureBox AddPictureBox(Point location, 
                                                System.Drawing.Size size,
                                                string initialImage, 
                                                string name= "PictureBox_",
            bool enabled = false, int tabIndex = 7)
        {
            try
            {
                PictureBox pictureBox = new PictureBox();

                pictureBox.Location = location;
                pictureBox.Name = name;
                pictureBox.Size = size;
                pictureBox.TabIndex = tabIndex;
                pictureBox.Text = name;  
                pictureBox.Enabled = enabled;
                // The file is read through Bitmap, so a bad path or a file that isn't an image
                // throws here and ends in the catch.
                using (Bitmap bitmapSource = new Bitmap(initialImage))
                {
                    // The image is stretched to the box size, not fitted by ratio.
                    pictureBox.Image = ResizeImage(bitmapSource, size);
                }
                Logger.AddLog("     New Pic box called: " + name);
                return pictureBox;
            }
            catch(Exception ep)
            {
                // The failure is only written to the console; it is not logged through Logger.
                Console.WriteLine(ep.Message);
            }
            return null;
        }

    }

}
