using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace VeldeNia
{
    /// <summary>
    /// Drop-down of languages, one entry per .resx file, shown by each file's native language name.
    /// </summary>
    public class LanguageSelector:ComboBox
    {
        /// <summary>
        /// Suffix between "strings" and ".resx" naming the configured language file.
        /// </summary>
        string languageConfig = "";
        public string selectedLanguage = "English";
        string locLanguageShown = "English";
        string locFolder = "";

        public LanguageSelector(string readLanguageConfig, string xmlFolder)
        {
            languageConfig = readLanguageConfig;
            DropDownStyle = ComboBoxStyle.DropDownList;
            FlatStyle = FlatStyle.Flat;
            ForeColor = SystemColors.Window;
            BackColor = Color.FromArgb(31, 34, 39);
            FormattingEnabled = false;
            Location = new Point(5, 5);
            Size = new Size(80, 20);
            Sorted = false;
            locFolder = xmlFolder;

            // Lets get a list of languages
            var i = 0;
            var dir = new DirectoryInfo(locFolder);
            FileInfo[] fileInfo = dir.GetFiles("*.resx");
            foreach (FileInfo file in fileInfo)
            {
                // Files are listed in directory order and Sorted is false, so item order follows
                // the file system.
                using (ResXResourceSet myResXResourceSet = new ResXResourceSet(locFolder + "\\" + file.Name))
                {
                    locLanguageShown = myResXResourceSet.GetString("String_LanguageNative");
                }
                Items.Insert(i, locLanguageShown);
                i++;
            }
            SetSelectedLanguage();
        }

        /// <summary>
        /// With nothing selected, picks the item matching the configured language file; otherwise
        /// maps the chosen native name back to its String_Language value.
        /// </summary>
        public void SetSelectedLanguage()
        {
            if (SelectedIndex < 0)
            {
                foreach (object myObj in Items)
                {
                    // Reopens the configured file once per item; if no item matches, selection
                    // stays empty and selectedLanguage keeps its prior value.
                    using (ResXResourceSet myResXResourceSet = new ResXResourceSet(locFolder + "\\strings" + languageConfig
                    + ".resx"))
                    {
                        if (myObj.ToString() == myResXResourceSet.GetString("String_LanguageNative"))
                        {
                            SelectedItem = myObj;
                            selectedLanguage = myResXResourceSet.GetString("String_Language");
                        }
                    }
                }

            }
            else
            {
                var dir = new DirectoryInfo(locFolder);
                FileInfo[] fileInfo = dir.GetFiles("*.resx");
                foreach (FileInfo file in fileInfo)
                {
                    using (ResXResourceSet myResXResourceSet = new ResXResourceSet(locFolder + "\\" + file.Name))
                    {
                        // Every file is scanned; if two share a native name, the last match wins.
                        if (SelectedItem.ToString() == myResXResourceSet.GetString("String_LanguageNative"))
                        {
                            selectedLanguage = myResXResourceSet.GetString("String_Language");
                        }
                    }
                }

            }
        }

        public string GetSelectedLanguage()
        {
            return selectedLanguage;
        }
    }
}
