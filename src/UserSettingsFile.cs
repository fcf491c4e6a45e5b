using System;
using System.IO;

public class UserSettingsFile
{
    public UserSettingsFile(string sourcePath, string settingsFolder)
    {
        // settingsFolder is appended without a separator, so it must begin with one.
        string userRoot = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + settingsFolder;
        Directory.CreateDirectory(userRoot);
        //Now create all of the directories
        foreach (string dirPath in Directory.GetDirectories(sourcePath, "*", SearchOption.AllDirectories))
        {
            Directory.CreateDirectory(dirPath.Replace(sourcePath, userRoot));
        }
        //Copy all the files that don't exist yet, existing files are kept
        foreach (string newPath in Directory.GetFiles(sourcePath, "*.*", SearchOption.AllDirectories))
        {
            // Only missing files are copied, so the user's edited settings survive every launch.
            if (!File.Exists(newPath.Replace(sourcePath, userRoot)))
            {
                File.Copy(newPath, newPath.Replace(sourcePath, userRoot), false);
            }
        }
    }
}
