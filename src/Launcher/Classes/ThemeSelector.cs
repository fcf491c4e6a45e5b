using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Launcher.Classes
{
    /// <summary>
    /// Drop-down list of theme names, built from the image files in the theme folder with
    /// extensions stripped, so an item's text is the bare file name.
    /// </summary>
    class ThemeSelector : ComboBox
    {
        //local variables
        string themeConfig = "";
        public string selectedTheme = "";
        string themeFolder = "";

        //constructor
        public ThemeSelector(
            string readThemeConfig,
            string themeFolderConfig)
        {
            //Stylistic formatting
            DropDownStyle = ComboBoxStyle.DropDownList;
            FlatStyle = FlatStyle.Flat;
            ForeColor = SystemColors.Window;
            BackColor = Color.FromArgb(31, 34, 39);
            FormattingEnabled = false;
            Size = new Size(80, 20);
            this.Sorted = false;

            themeConfig = readThemeConfig;
            themeFolder = themeFolderConfig;

            int count = 0;
            //adding themes to the selectable list
            DirectoryInfo di = new DirectoryInfo(themeFolder);
            string file;
            string extension;
            string name;
            // Reads the folder once at construction; themes added later appear only when a new
            // selector is built.
            List<FileInfo> files = new List<FileInfo>(di.GetFiles("*.*"));
            // Anchored at the end, so the whole extension must be an image one; ".pngx" does not pass.
            Regex imageExtensionMatch = new Regex(@"\.(bmp|gif|jpg|jpeg|jpe|jif|jfif|jfi|png|tiff|tif)$", RegexOptions.IgnoreCase);
            Logger.AddLog("Adding Themes to list:" + files.Count);
            foreach (FileInfo file1 in files)
            {
                if (imageExtensionMatch.IsMatch(Path.GetExtension(file1.FullName)))
                {
                    extension = Path.GetExtension(file1.ToString());
                    file = file1.Name;
                    // Strips the extension from the file name, e.g. "Dark.png" (8 chars) minus
                    // ".png" (4) gives "Dark".
                    name = file.Substring(0, file.Length - extension.Length);
                    // Inserting at the running count keeps the items in folder enumeration order,
                    // since Sorted is false.
                    Items.Insert(count, name);
                    count += 1;
                }
            }
            if (!Items.Contains("Main"))
            {
                // Inserts at index 1, or at 0 when no image was found and the list is empty.
                Items.Insert(Math.Min(1, Items.Count), "Main");
            }

            // SelectedIndex is still -1 here, so this takes the branch that matches the saved
            // config value.
            SetSelectedTheme();
        }

        //methods
        /// <summary>
        /// Retrieves the selected theme and displays it, if there is none selected it finds the preferred theme and sets it as the current one
        /// </summary>
        public void SetSelectedTheme()
        {
            string checkExtension;
            //don't run the code inside the loop if a theme is already selected
            if (this.SelectedIndex < 0)
            {
                foreach (object item in Items)
                {
                    // No break, so the last item equal to the config value wins; with no match
                    // nothing is selected.
                    if (item.ToString() == themeConfig)
                    {
                        SelectedItem = item;
                        selectedTheme = item.ToString();

                    }
                }

            }
            else
            {
                DirectoryInfo di = new DirectoryInfo(themeFolder);
                Logger.AddLog("Opening new Theme");
                foreach (FileInfo file1 in di.GetFiles("*.*"))
                {
                    checkExtension = Path.GetFileNameWithoutExtension(file1.ToString());
                    // Compares the selected item with each file name minus its extension; if no
                    // file matches, selectedTheme keeps its old value.
                    if (SelectedItem.ToString() == checkExtension)
                    {
                        selectedTheme = checkExtension;
                        return;
                    }
                }
            }
        }

        public string GetSelectedTheme()
        {
            return this.selectedTheme;
        }
    }
}
