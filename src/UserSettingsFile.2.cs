using System;
using System.IO;

/// <summary>
/// Copies a default settings tree into a folder under the user's documents, never overwriting files
/// that already exist there.
/// </summary>
public class UserSettingsFile
{
  public UserSettingsFile(string sourcePath, string settingsFolder)
  {
    // settingsFolder is appended as is, so it needs its own leading separator.
    var directoryName = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + settingsFolder;
    Directory.CreateDirectory(directoryName);
    foreach (string dirPath in Directory.GetDirectories(sourcePath, "*",
        SearchOption.AllDirectories))
      Directory.CreateDirectory(dirPath.Replace(sourcePath, directoryName));

    foreach (string newPath in Directory.GetFiles(sourcePath, "*.*",
        SearchOption.AllDirectories))
      if (!File.Exists(newPath.Replace(sourcePath, directoryName)))
      {
        File.Copy(newPath, newPath.Replace(sourcePath, directoryName), false);
      }
  }
}
