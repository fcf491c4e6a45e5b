/*
 * Entry point that either shows the launcher window or starts the game directly. A SKIPLAUNCHER
 * argument, in any letter case, sends control to BackupStart after that token and any
 * LAUNCHEROFFLINE tokens are removed. Otherwise the launcher form gets the arguments. Any
 * exception while starting either one falls back to BackupStart with the original, unfiltered
 * arguments. BackupStart looks for the game path under the EXE key in Launcher.exe.config in the
 * current directory; failing that, it starts the first executable whose name contains none of the
 * excluded words, and if none is found it starts nothing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Steamworks;
using System.Xml;

namespace VeldeNia
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                List<String> argsList = args.ToList();
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                if (argsList.Count > 0)
                {
                    // ToUpper makes the token match regardless of letter case.
                    if (argsList.FindAll(item => item.ToUpper() == "SKIPLAUNCHER").Count > 0)
                    {
                        // Loops over a copy because removing from argsList while enumerating it
                        // would throw; checking each copied item removes every repeat of the
                        // tokens.
                        foreach (var item in argsList.ToList())
                        {
                            // LAUNCHEROFFLINE is removed only on this path; without SKIPLAUNCHER
                            // it goes on to the launcher.
                            if (item.ToUpper() == "LAUNCHEROFFLINE")
                            {
                                argsList.Remove(item);
                            }
                            if (item.ToUpper() == "SKIPLAUNCHER")
                            {
                                argsList.Remove(item);
                            }
                        }
                        BackupStart(argsList.ToArray());
                    }
                    else
                    {
                        RunLauncher(argsList.ToArray());
                    }
                }
                else
                {
                    RunLauncher(argsList.ToArray());
                }
            }
            catch
            {
                // Uses the raw args, so any SKIPLAUNCHER or LAUNCHEROFFLINE tokens reach the game
                // in this case.
                BackupStart(args);
            }
        }

        /// <summary>
        /// A launcher that skips its window (a Steam Big Picture, Steam Deck or VR start) has already
        /// started the game and ended itself while it was built, so it is not run: under Mono running
        /// that form throws into the catch above, which would start the game a second time.
        /// </summary>
        static void RunLauncher(String[] args)
        {
            LauncherPane launcherPane = new LauncherPane(args);
            if (!launcherPane.SkipLauncher)
            {
                Application.Run(launcherPane);
            }
        }

        static void BackupStart(String[] args)
        {
            Process processStart = new Process();
            // Arguments are joined with single spaces and no quoting, so one argument containing
            // spaces arrives as several.
            processStart.StartInfo.Arguments = String.Join(" ", args);

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Uses the current working directory, which is not necessarily the folder holding
                // this program.
                xmlDoc.Load(Directory.GetCurrentDirectory() + @"\Launcher.exe.config");
                XmlNodeList xnList = xmlDoc.SelectSingleNode("//appSettings").ChildNodes;

                foreach (XmlNode nextChild in xnList)
                {
                    if (nextChild.Name == "add" && nextChild.Attributes.GetNamedItem("key").Value == "EXE")
                    {
                        // The config value is appended to the directory with no separator added,
                        // so it must begin with one.
                        processStart.StartInfo.FileName = Directory.GetCurrentDirectory() + nextChild.Attributes.GetNamedItem("value").Value;
                        processStart.Start();
                        return;
                    }
                }
                // No EXE entry: the folder search below starts the game instead.
                throw new KeyNotFoundException("EXE");
            }
            catch
            {
                // Takes the first top-folder executable, in the order GetFiles returns them, whose
                // name has none of the excluded words. Contains is case-sensitive, so a file named
                // "Update" is not excluded.
                foreach (string EXEFile in Directory.GetFiles(Directory.GetCurrentDirectory(), "*.exe"))
                {
                    string EXEName = Path.GetFileNameWithoutExtension(EXEFile);
                    if (!(EXEName.Contains("Editor") | EXEName.Contains("Launcher") | EXEName.Contains("Error") | EXEName.Contains("update")))
                    {
                        processStart.StartInfo.FileName = EXEFile;
                        processStart.Start();
                        return;
                    }
                }
                // Searches the top folder again plus every subfolder; if this pass finds nothing
                // too, the method returns without starting anything.
                foreach (string EXEFile in Directory.GetFiles(Directory.GetCurrentDirectory(),"*.exe", SearchOption.AllDirectories))
                {
                    string EXEName = Path.GetFileNameWithoutExtension(EXEFile);
                    if (!(EXEName.Contains("Editor") | EXEName.Contains("Launcher") | EXEName.Contains("Error") | EXEName.Contains("update")))
                    {
                        processStart.StartInfo.FileName = EXEFile;
                        processStart.Start();
                        return;
                    }
                }
            }
        }
    }
}
