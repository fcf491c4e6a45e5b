/*
 * A label that takes its text and an 11-point GillSans font on creation.
 */
using System.Windows.Forms;

namespace Launcher.Classes
{
    class LauncherLabel : Label
    {
        public LauncherLabel(string text)
        {
            this.Text = text;
            this.Font = new System.Drawing.Font("GillSans",11);
        }
    }
}
