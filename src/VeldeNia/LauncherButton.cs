using System.Drawing;
using System.Windows.Forms;

namespace VeldeNia
{
    /// <summary>
    /// Carries a target and its type in public fields for the click handler to read; this class
    /// only builds the look.
    /// </summary>
    public class LauncherButton : Button
    {
        public string target;
        public string targetType;
        static string buttonImage = @"\Launcher\Buttons\launcherButton.png";
        public bool isLarge;
        string buttonImageLarge = @"\Launcher\Buttons\launcherButtonLargeSL.png";

        /// <summary>
        /// Website and Folder targets are kept as given; any other type becomes a path under
        /// source, so buttonTarget needs a leading separator like the image paths.
        /// </summary>
        public LauncherButton(string buttonTargetType, string buttonTarget, string buttonText,  bool bigButton, string source, string brand)
        {
            isLarge = bigButton;
            targetType = buttonTargetType;
            if (targetType == "Website")
            {  
                target = buttonTarget;
            }
            else if (targetType == "Folder")
            {
                target = buttonTarget;
            }
            else
            {
                target = source + buttonTarget;
            }
            Text = buttonText;
            BackColor = Color.Transparent;
            Cursor = Cursors.Hand;
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseOverBackColor = Color.LightGray;
            FlatStyle = FlatStyle.Flat;
            ForeColor = SystemColors.ButtonFace;
            UseVisualStyleBackColor = false;
            // Large buttons take a brand-specific image. Every image file must exist under source,
            // or the Bitmap constructor throws.
            if (isLarge)
            {
                if(brand == "Matrix")
                {
                    buttonImageLarge = @"\Launcher\Buttons\launcherButtonLargeMX.png";
                }
                else
                {
                    buttonImageLarge = @"\Launcher\Buttons\launcherButtonLargeSL.png";
                }
                Size = new Size(187, 49);
                Image = new Bitmap(source + buttonImageLarge);
                Font = new Font("GillSans", 18, FontStyle.Bold);
            }
            else
            {
                Size = new Size(157, 30);
                Image = new Bitmap(source + buttonImage);
                Font = new Font("GillSans", 11);
            }
            // With Selectable off, clicks and tabbing never give the button focus.
            SetStyle(ControlStyles.Selectable, false);
        }
        /// <summary>
        /// Text-only button at caller-given bounds; hover and pressed backgrounds stay transparent
        /// so only the text changes nothing visually.
        /// </summary>
        public LauncherButton(bool isWebsite, string buttonTarget, string buttonText, string source, int locationX, int locationY, int sizeX, int sizeY)
        {
            if (isWebsite)
            {
                target = buttonTarget;
            }
            else
            {
                target = source + buttonTarget;
            }
            Text = buttonText;
            BackColor = Color.Transparent;
            Cursor = Cursors.Hand;
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseOverBackColor = Color.Transparent;
            FlatAppearance.MouseDownBackColor = Color.Transparent;
            FlatStyle = FlatStyle.Flat;
            Font = new Font("GillSans", 12);
            ForeColor = SystemColors.ButtonFace;
            Location = new Point(locationX, locationY);
            Size = new Size(sizeX, sizeY);
            UseVisualStyleBackColor = false;
            SetStyle(ControlStyles.Selectable, false);
        }

        /// <summary>
        /// Small icon button whose tooltip shows the target; an empty target keeps the default
        /// cursor so it does not look clickable.
        /// </summary>
        public LauncherButton(string buttonTarget, string imageSource, string source)
        {
            target = buttonTarget;
            Image = new Bitmap(source + imageSource);
            BackColor = Color.Transparent;
            BackgroundImageLayout = ImageLayout.Zoom;
            if (target == "")
            {
                Cursor = Cursors.Default;
            }
            else
            {
                Cursor = Cursors.Hand;
            }
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseOverBackColor = Color.Transparent;
            FlatStyle = FlatStyle.Flat;
            Font = new Font("GillSans", 14);
            ForeColor = SystemColors.ButtonFace;
            var tooltip = new ToolTip()
            {
                ShowAlways = true
            };
            Size = new Size(19,20);
            tooltip.SetToolTip(this, target);
            UseVisualStyleBackColor = false;
            SetStyle(ControlStyles.Selectable, false);
        }
    }
}
