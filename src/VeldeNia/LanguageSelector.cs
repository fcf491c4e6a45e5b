/*
 * A flat, dark drop-down list that offers one entry per .resx file in a localisation folder, each
 * shown by its String_LanguageNative text, and keeps the matching String_Language value in
 * selectedLanguage. The constructor fills the list and then calls SetSelectedLanguage. With
 * nothing selected, that method picks the entry named by the configured language's file; otherwise
 * it maps the chosen entry back to its file. GetSelectedLanguage returns whatever the last lookup
 * stored.
 */
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;

namespace VeldeNia
{
    public class LanguageSelector : ComboBox
    {
        /// <summary>
        /// Suffix joined to "strings" to name the configured language's file, so for a value X the
        /// path is locFolder\stringsX.resx.
        /// </summary>
        string languageConfig = "";
        /// <summary>
        /// Stays "English" until a lookup finds a match, so a config whose native name matches no
        /// entry leaves it unchanged.
        /// </summary>
        public string selectedLanguage = "English";
        string locLanguageShown = "English";
        string locFolder = "";

        public LanguageSelector(string readLanguageConfig, string xmlFolder)
        {
            languageConfig = readLanguageConfig;
            DropDownStyle = ComboBoxStyle.DropDownList;
            FlatStyle = FlatStyle.Flat;
            ForeColor = SystemColors.Window;
            BackColor = Color.FromArgb(31,34,39);
            FormattingEnabled = false;
            Location = new System.Drawing.Point(5, 5);
            Size = new System.Drawing.Size(80, 20);
            Sorted = false;
            locFolder = xmlFolder;
            int indexCounter = 0;
            DirectoryInfo dir1 = new DirectoryInfo(locFolder);
            foreach (FileInfo file1 in dir1.GetFiles("*.resx"))
            {
                using (ResXResourceSet resxSet = new ResXResourceSet(locFolder + @"\" + file1.Name))
                {
                    locLanguageShown = resxSet.GetString("String_LanguageNative");
                }
                // Items keep the folder's file order, since Sorted is false and each one goes in
                // at the next index.
                Items.Insert(indexCounter, locLanguageShown);
                indexCounter++;
            }
            SetSelectedLanguage();
        }
        public void SetSelectedLanguage()
        {
            // Nothing is picked right after the first fill, so the configured file decides the
            // selection; that same file is reopened for every item compared.
            if (SelectedIndex < 0)
            {
                foreach (string stringItem in Items)
                {
                    using (ResXResourceSet resxSet = new ResXResourceSet(locFolder + @"\strings" + languageConfig + ".resx"))
                    {
                        if (stringItem == resxSet.GetString("String_LanguageNative"))
                        {
                            SelectedItem = stringItem;
                            selectedLanguage = resxSet.GetString("String_Language");
                        }
                    }
                }
            }
            else
            {
                DirectoryInfo dir1 = new DirectoryInfo(locFolder);
                foreach (FileInfo file1 in dir1.GetFiles("*.resx"))
                {
                    using (ResXResourceSet resxSet = new ResXResourceSet(locFolder + @"\" + file1.Name))
                    {
                        // Matching is by the native display text, so if two files share a
                        // String_LanguageNative, the one enumerated last decides selectedLanguage.
                        if (SelectedItem.ToString() == resxSet.GetString("String_LanguageNative"))
                        {
                            selectedLanguage = resxSet.GetString("String_Language");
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
