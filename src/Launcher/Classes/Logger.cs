/*
 * Writes timestamped lines to one log file shared by the whole program, and fills it with system
 * details. A lock serialises writers so that lines from different threads don't interleave.
 * Nothing reaches the file until CreateLogFile has set the path; earlier AddLog calls return
 * without writing, though the RichTextBox overload still shows its text. CreateSystemLog logs most
 * SystemInformation properties and then the OS platform, architecture and description.
 */
using Launcher;
using System;
using System.IO;
using System.Media;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Launcher.Classes
{
    class Logger
    {
        private static readonly object Locker = new Object();
        /// <summary>
        /// Stays empty until CreateLogFile runs, and while it is empty both AddLog overloads skip
        /// the file.
        /// </summary>
        private static string LogFilePath = "";
        /// <summary>
        /// Opens, appends to and closes the file for each line, and always returns true.
        /// </summary>
        public static bool AddLog(string Input)
        {
            lock (Locker)
            {
                if (LogFilePath != "")
                {
                    using (StreamWriter w = File.AppendText(LogFilePath))
                    {
                        w.WriteLine("[" + DateTime.Now.ToString() + "]" + Input);
                        w.Close();
                    }
                }
            }
            return true;
        }

        public static bool AddLog(string Input, RichTextBox richTextBox1)
        {
            lock (Locker)
            {


                if (LogFilePath != "")
                {
                    using (StreamWriter w = File.AppendText(LogFilePath))
                    {
                        w.WriteLine("[" + DateTime.Now.ToString() + "]" + Input);
                        w.Close();
                    }
                }
                // Runs inside the lock even when there is no log file, and starts each message on
                // a new line in the box.
                richTextBox1.AppendText("\n" + Input);
            }
            return true;
        }
        
        /// <summary>
        /// Creates the file or empties an existing one, then points every later AddLog call at it.
        /// </summary>
        public static bool CreateLogFile(string logfilepath)

        {
            File.WriteAllText(logfilepath, string.Empty);
            LogFilePath = logfilepath;
            return true;
            
        }

        public static bool CreateSystemLog()
        {
            AddLog("Starting System Info Collection");
            // Reads each public static property of SystemInformation by reflection; the three
            // names skipped below identify the computer and the user.
            PropertyInfo[] infos = typeof(SystemInformation).GetProperties();
            for (int i = 0; i < infos.Length; i++)
            {
                if (infos[i].Name != "ComputerName" & infos[i].Name != "UserDomainName" & infos[i].Name != "UserName")
                {
                    // A property the platform can't read (PowerStatus under Mono) is logged as such.
                    try
                    {
                        AddLog("        " + infos[i].Name + " : " + infos[i].GetValue(null, null).ToString());
                    }
                    catch (Exception e)
                    {
                        AddLog("        " + infos[i].Name + " : not readable (" + e.GetBaseException().GetType().Name + ")");
                    }
                }
            }
            OSProcesserandHardwareCheck();
            AddLog("System Info Collection Complete!");
            AddLog("Starting Hardware Info Collection");
            return true;
        }

        public static bool OSProcesserandHardwareCheck() 
        {
            
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                AddLog("OS is: Windows");
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                AddLog("OS is: Linux");
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                AddLog("OS is: OSX");
            AddLog("    " + System.Runtime.InteropServices.RuntimeInformation.OSArchitecture.ToString());
            AddLog("    " + System.Runtime.InteropServices.RuntimeInformation.OSDescription.ToString());
            return true;
        }
    }
}
