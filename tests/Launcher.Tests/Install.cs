using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using VeldeNia;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Launcher.Tests
{
    /// <summary>
    /// The install folder the launcher reads in process is the test output folder (the entry
    /// assembly's); these helpers write its config and the user's settings, and make installs of
    /// their own for runs out of process.
    /// </summary>
    static class Install
    {
        public static readonly string PathInstall = LauncherPane.GetExecutingDirectoryName();
        static readonly string DefaultConfig = File.ReadAllText(PathInstall + "/Launcher.exe.default.config");
        public static readonly string RecordFile = Path.Combine(Path.GetTempPath(), "launcher-tests-record.txt");

        static Install()
        {
            Environment.SetEnvironmentVariable("GAME_RECORD", RecordFile);
        }

        public static string Home => Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        public static string UserLauncherFolder => Home + "/My Games/ExampleGame/Launcher";

        /// <summary>Writes folder/Launcher.exe.config from the shipped one with the keys given.</summary>
        public static void WriteConfig(string folder, params string[] keyValues)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(DefaultConfig);
            for (int i = 0; i < keyValues.Length; i += 2)
            {
                XmlElement add = (XmlElement)xmlDoc.SelectSingleNode("//appSettings/add[@key='" + keyValues[i] + "']");
                add.SetAttribute("value", keyValues[i + 1]);
            }
            xmlDoc.Save(folder + "/Launcher.exe.config");
        }

        public static void WriteSettings(string file, params string[] keyValues)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            string adds = "";
            for (int i = 0; i < keyValues.Length; i += 2)
            {
                adds += "<add key=\"" + keyValues[i] + "\" value=\"" + keyValues[i + 1] + "\" />";
            }
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" + adds + "</appSettings></configuration>");
        }

        public static void ResetUser()
        {
            // The log of the launcher built last is about to go; until the next launcher makes its
            // own, the static logger (which the internet check of that next launcher writes to
            // before) points at a file that stays.
            global::Launcher.Classes.Logger.CreateLogFile(Path.Combine(Path.GetTempPath(), "launcher-tests-between.log"));
            if (Directory.Exists(Home + "/My Games"))
            {
                Directory.Delete(Home + "/My Games", true);
            }
            File.Delete(RecordFile);
        }

        /// <summary>Backslash-named links beside the folder, for new Bitmap(path) (stubs/winpaths.sh).</summary>
        public static void Links(string folder)
        {
            Run("/bin/sh", "\"" + PathInstall + "/winpaths.sh\" \"" + folder + "\"").WaitForExit();
        }

        public static Process Run(string file, string arguments, string workingFolder = null, Dictionary<string, string> environment = null)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(file, arguments) { UseShellExecute = false, WorkingDirectory = workingFolder ?? PathInstall };
            foreach (KeyValuePair<string, string> pair in environment ?? new Dictionary<string, string>())
            {
                startInfo.EnvironmentVariables[pair.Key] = pair.Value;
            }
            return Process.Start(startInfo);
        }

        public static string[] Records()
        {
            return File.Exists(RecordFile) ? File.ReadAllLines(RecordFile) : new string[0];
        }

        static readonly System.Collections.Concurrent.BlockingCollection<Action> UiWork = new System.Collections.Concurrent.BlockingCollection<Action>();
        static Thread uiThread;

        /// <summary>
        /// Runs the body on the one UI thread of the test run, as the launcher has one: Mono hands
        /// the completion of a BackgroundWorker to the first thread that made controls.
        /// </summary>
        public static void OnUiThread(Action body)
        {
            if (uiThread == null)
            {
                uiThread = new Thread(() =>
                {
                    foreach (Action work in UiWork.GetConsumingEnumerable())
                    {
                        work();
                    }
                }) { IsBackground = true };
                uiThread.SetApartmentState(ApartmentState.STA);
                uiThread.Start();
            }
            Exception failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                UiWork.Add(() =>
                {
                    try
                    {
                        body();
                    }
                    catch (Exception e)
                    {
                        failure = e;
                    }
                    done.Set();
                });
                done.Wait();
            }
            if (failure != null)
            {
                throw new Exception("UI thread failed", failure);
            }
        }

        public static void PumpUntil(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Waits, without pumping messages, for what another process or thread does.</summary>
        public static void WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
            {
                Thread.Sleep(100);
            }
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }

        public static List<LauncherButton> Buttons(Control parent)
        {
            return All(parent).OfType<LauncherButton>().ToList();
        }

        public static LauncherButton Button(Control parent, string text)
        {
            return Buttons(parent).Single(b => b.Text == text);
        }

        /// <summary>Calls a protected On... method, as a real click or press would.</summary>
        public static void Invoke(Control control, string method, EventArgs args)
        {
            typeof(Control).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { args });
        }

        /// <summary>PerformClick needs a selectable button; LauncherButton is not selectable.</summary>
        public static void Click(Control button)
        {
            Invoke(button, "OnClick", EventArgs.Empty);
        }

        /// <summary>A copy of the built launcher in a folder of its own, for runs out of process.</summary>
        public static string NewInstall(string name = "game")
        {
            string folder = Path.Combine(Path.GetTempPath(), "launcher-tests", Guid.NewGuid().ToString("N"), name);
            CopyInstall(folder);
            return folder;
        }

        public static void CopyInstall(string folder)
        {
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(PathInstall).Where(f => !Path.GetFileName(f).StartsWith("Launcher.Tests") && !Path.GetFileName(f).StartsWith("xunit")))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
            }
            File.Copy(PathInstall + "/RecordingGame.exe", folder + "/Game.exe", true);
            foreach (string file in Directory.GetFiles(PathInstall + "/Launcher", "*", SearchOption.AllDirectories))
            {
                string target = folder + file.Substring(PathInstall.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }

        /// <summary>
        /// Starts Launcher.exe in the folder as a user would (with Mono's runtime named Launcher,
        /// stubs/process-name.sh), with a home of its own.
        /// </summary>
        public static Process StartLauncher(string folder, string home, string arguments, Dictionary<string, string> environment = null)
        {
            Dictionary<string, string> variables = new Dictionary<string, string>(environment ?? new Dictionary<string, string>());
            variables["HOME"] = home;
            variables["MONO_IOMAP"] = "all";
            return Run(Environment.GetEnvironmentVariable("LAUNCHER_RUNTIME") ?? "mono", "Launcher.exe " + arguments, folder, variables);
        }

        public static string Log(string home, string myGamesEntry = "ExampleGame")
        {
            string file = home + "/My Games/" + myGamesEntry + "/Launcher/log.txt";
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }
    }
}
