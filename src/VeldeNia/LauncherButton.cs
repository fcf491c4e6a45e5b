/*
 * Flat, borderless launcher buttons that carry a target string and can highlight on hover. Three
 * constructors build a text button with a background image sized by type, a positioned text-only
 * button, and an image-only icon. Each one calls Construction, which sets the shared look. When
 * highlighting is requested, Construction also hooks the hover handlers and keeps plain and lit
 * copies of any image already assigned. The handlers recolour text buttons and swap images on
 * text-less ones, and ChangeImage replaces an icon's picture together with its hover pair.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Launcher.Classes;

namespace VeldeNia
{
    public class LauncherButton:Button
    {
        /// <summary>
        /// Path or address the button stands for; file targets already carry the source folder as a
        /// prefix.
        /// </summary>
        public string target;
        /// <summary>
        /// White is restored on mouse leave, and gray is both the hover text colour and the tint
        /// passed to ImageMod.HighlightImage.
        /// </summary>
        readonly Color OldColor = Color.White;
        readonly Color NewColor = Color.Gray;
        public string targetType;
        public bool isLarge;
        public Image unlit_image;
        public Image lit_image;

        public LauncherButton(string buttonTargetType, string buttonTarget, string buttonText, bool bigButton, string source, string brand, bool Highlight)
        {
            Logger.AddLog("Button begining created");
            // Construction runs before Image is set here, so no lit image is captured and hover
            // feedback comes from the text colour alone.
            Construction(this, Highlight);
            var buttonSource = "\\Launcher\\Buttons\\launcherButton.png";

            isLarge = bigButton;
            targetType = buttonTargetType;
            target = buttonTarget;
            Logger.AddLog("     Button is " + targetType + ":");
            Logger.AddLog("     " + buttonTarget);
            // Websites and folders keep the target as given, while every other type is made
            // relative to source; for example, source C:\Game and target \run.exe give
            // C:\Game\run.exe.
            if (!(targetType == "Website" | targetType == "Folder"))
            {
                target = source + buttonTarget;
            }

            Text = buttonText;
            FlatAppearance.MouseOverBackColor = Color.LightGray;
            FlatStyle = FlatStyle.Flat;
            ForeColor = SystemColors.ButtonFace;
            UseVisualStyleBackColor = false;
            if (bigButton)
            {
                Logger.AddLog("     Button is Large");
                // Large buttons use a brand-specific image: "Matrix" selects the MX file and any
                // other brand the SL one. Normal buttons keep the generic image.
                if (brand == "Matrix")
                {
                    buttonSource = "\\Launcher\\Buttons\\launcherButtonLargeMX.png";
                }
                else
                {
                    buttonSource = "\\Launcher\\Buttons\\launcherButtonLargeSL.png";
                }
                Size = new Size(187, 49);
                Image = ImageMod.ResizeImageRatio(new Bitmap(source + buttonSource), Size);
                Font = new Font("GillSans", 18, FontStyle.Bold);

            }
            else
            {
                Logger.AddLog("     Button is normal sized");
                Size = new Size(157, 30);
                Image = ImageMod.ResizeImageRatio(new Bitmap(source + buttonSource), Size);
                Font = new Font("GillSans", 11);
            }
            // With Selectable turned off, clicking the button does not move focus to it.
            SetStyle(ControlStyles.Selectable, false);
            Logger.AddLog("Button Has been created!!");
        }


        //In this overload, the button will open a website, or file/folder relative to the source.
        //The button will not expand or have an image.
        public LauncherButton(bool isWebsite, string buttonTarget, string buttonText, string source, int locationX, int locationY, int sizeX, int sizeY, bool Highlight)
        {
            Logger.AddLog("Button begining created");
            Construction(this, Highlight);

            if (isWebsite)
            {
                target = buttonTarget;
                Logger.AddLog("     Button is website:");
            }
            else
            {
                target = source + buttonTarget;
                Logger.AddLog("     Button is file or folder");
            }
            Logger.AddLog("     " + buttonTarget);
            Text = buttonText;
            Logger.AddLog("     Button is called " + buttonText);
            FlatAppearance.MouseOverBackColor = Color.Transparent;
            FlatAppearance.MouseDownBackColor = Color.Transparent;
            FlatStyle = FlatStyle.Flat;
            Font = new Font("GillSans", 12);
            ForeColor = SystemColors.ButtonFace;
            Location = new Point(locationX, locationY);
            Size = new Size(sizeX, sizeY);
            UseVisualStyleBackColor = false;
            SetStyle(ControlStyles.Selectable, false);
            Logger.AddLog("Button Has been created!!");

        }

        //In this overload, the button shows an image file.
        //The button will not expand.
        public LauncherButton(string buttonTarget, string imageSource, string source, bool Highlight)
        {
            Construction(this, Highlight);
            target = buttonTarget;
            Image = new Bitmap(source + imageSource);
            BackgroundImageLayout = ImageLayout.Zoom;
            // The picture is rescaled through ImageMod using its own width and a height of 56,
            // independent of the 19 by 20 button size set below.
            Image = ImageMod.ResizeImageRatio(Image, Image.Width, 56);
            FlatAppearance.MouseOverBackColor = Color.Transparent;
            FlatStyle = FlatStyle.Flat;
            Font = new Font("GillSans", 14);
            ForeColor = SystemColors.ButtonFace;
            Size = new Size(19, 20);
            UseVisualStyleBackColor = false;
            var toolTip = new ToolTip() { ShowAlways = true };
            toolTip.SetToolTip(this, target);
            SetStyle(ControlStyles.Selectable, false);
            // Called again now that Image is set, so this call records the unlit image and builds
            // its lit copy.
            Construction(this, Highlight);
            // An empty target keeps the default cursor to show the icon does nothing on click; set
            // after Construction, which gives every button the hand cursor.
            if (target == "")
            {
                Cursor = Cursors.Default;
            }
            Logger.AddLog("community icon Has been created!!");

        }



        private protected void Construction(Button button, bool Highlight)
        {
            button.BackColor = Color.Transparent;
            button.FlatAppearance.BorderSize = 0;
            button.Cursor = Cursors.Hand;
            if (Highlight)
            {
                // Only an image present at call time is captured; a button that gets its image
                // later gets a lit pair only through ChangeImage.
                if (Image != null)
                {
                    unlit_image = Image;
                    lit_image = ImageMod.HighlightImage(Image, NewColor);
                }
                button.MouseEnter += OnMouseEnterHighlight;
                button.MouseLeave += OnMouseLeaveHighlight;
            }
        }


        protected void OnMouseEnterHighlight(object sender, EventArgs e)
        {
            Logger.AddLog("User is considering: " + Text);
            // Any text makes the highlight a colour change; only a text-less button swaps images,
            // and only when a lit image exists.
            if (Text.Length > 0)
            {
                ForeColor = NewColor;
            }
            else if (lit_image != null)
            {
                Image = lit_image;
            }
        }

        /// <summary>
        /// Mirrors the enter handler, restoring white text or the unlit image under the same
        /// text-length rule.
        /// </summary>
        protected void OnMouseLeaveHighlight(object sender, EventArgs e)
        {
            if (Text.Length > 0)
            {
                ForeColor = OldColor;
            }
            else if (unlit_image != null)
            {
                Image = unlit_image;
            }
            Logger.AddLog("User is no longer considering: " + Text);
        }

        /// <summary>
        /// The bitmap passed in becomes the button's own, and a later ChangeImage call disposes it.
        /// </summary>
        public void ChangeImage(Bitmap bitmap)
        {
            // The hover images replaced here were made for this button alone, so they are released
            // once the button shows the new picture.
            Image previousUnlit = unlit_image;
            Image previousLit = lit_image;
            Image = bitmap;
            unlit_image = bitmap;
            lit_image = ImageMod.HighlightImage(Image, NewColor);
            // Disposal comes after the new images are assigned, so the button never points at a
            // disposed image.
            previousUnlit?.Dispose();
            previousLit?.Dispose();
        }


    }
}
