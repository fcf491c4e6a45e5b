/*
 * Checks whether a newer build of a game is published. Connect lists the game's directory on an
 * update FTP server, picks a version from the '.exe' entry in that listing, then calls
 * CheckForUpdate, which fetches the first line of a manifest over HTTP and compares it with the
 * installed version. The outcome is kept in boolUpdateAvailable, which callers read through
 * GetBoolUpdateAvailable after Connect returns. CompareVersions and its two ComplexCompare helpers
 * rank dotted version strings whose parts may end in a letter suffix, and CompareFileVersions
 * ranks them with System.Version instead. Exceptions inside Connect are swallowed, so a failed
 * check leaves the flag as it was.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Launcher.Classes
{
    class FTPConnector
    {
        private string game;
        /// <summary>
        /// Base of the manifest URL; CheckForUpdate appends the game title and then Manifest, which
        /// is why Manifest carries its own leading slash.
        /// </summary>
        private string PubFTPAddress = "http://ftp.gamepublisher.example/pub/";
        private string Manifest = "/manifest";
        private string versionInstalled;
        /// <summary>
        /// Set by Connect from the FTP listing; it stays an empty string when the listing has no
        /// '.exe' entry or when Connect fails before that point.
        /// </summary>
        private string versionAvailable = "";
        /// <summary>
        /// Becomes true only through DownloadAvailable; nothing in this class sets it back to
        /// false.
        /// </summary>
        private bool boolUpdateAvailable;

        /// <summary>
        /// The title becomes the last path segment of both the FTP and the HTTP address, and the
        /// installed version is what CheckForUpdate compares against the manifest line.
        /// </summary>
        public FTPConnector(string gameTitle, string gameVersionInstalled)
        {
            this.game = gameTitle;
            this.versionInstalled = gameVersionInstalled;
        }

        /// <summary>
        /// Runs the whole check synchronously: list the directory, extract a version, then call
        /// CheckForUpdate. Every exception, from the request through the version comparison, is
        /// caught and dropped, so callers get no error and can only read GetBoolUpdateAvailable
        /// afterwards.
        /// </summary>
        public void Connect()
        {
            string ftpAddress = "ftp://update3.gamepublisher.example/" + game;
            var request = (FtpWebRequest)WebRequest.Create(ftpAddress);
            request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            request.Credentials = new NetworkCredential("FTP_USER", "FTP_PASSWORD");
            request.KeepAlive = false;
            request.UseBinary = true;
            request.UsePassive = true;
            // Asks for a fresh listing instead of a cached one.
            request.CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(
                System.Net.Cache.HttpRequestCacheLevel.BypassCache);
            // Starts null, and appending to null yields just the appended text, so the first line
            // needs no special case. If the server sends no lines it stays null, Split below
            // throws, and the inner catch absorbs it.
            string directoryList = null;
            try
            {
                var response = (FtpWebResponse)request.GetResponse();
                var stream = response.GetResponseStream();
                var reader = new StreamReader(stream);
                try
                {
                    // Each line gets a trailing '|', so the later Split also yields one empty
                    // entry at the end. An exception during the read is swallowed, and the lines
                    // read so far are still used.
                    while (reader.Peek() != -1)
                    {
                        directoryList += reader.ReadLine() + "|";
                    }
                }
                catch
                {
                }
                reader.Close();
                response.Close();
                stream.Close();
                try
                {
                    // Entries are put in string order before GetUpdateVersion scans them, so when
                    // several '.exe' entries exist, the one sorted last decides the version.
                    var lineList = directoryList.Split("|".ToCharArray());
                    Array.Sort(lineList);
                    versionAvailable = GetUpdateVersion(lineList);
                    // Runs even when versionAvailable came out empty, because the update decision
                    // rests on the manifest line.
                    CheckForUpdate();
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Scans listing lines for a month token and tracks the latest date seen; returns the
        /// version after "-v" in the ".exe" line found, or "" when no line contains ".exe".
        /// </summary>
        String GetUpdateVersion(string[] directoryList)
        {
            // Both dates start from the same fixed baseline, so the first date parsed from the
            // listing can raise checkLastaccessDate.
            var cultureInfo = new CultureInfo("en-US");
            DateTime latestData;
            DateTime.TryParseExact("01011970", "MMddyyyy", cultureInfo, DateTimeStyles.None, out latestData);
            DateTime checkLastaccessDate;
            DateTime.TryParseExact("01011970", "MMddyyyy", cultureInfo, DateTimeStyles.None, out checkLastaccessDate);
            string updateVersion = "";
            // Each month name is padded with spaces so that it matches only a month token standing
            // on its own in a listing line, not letters inside a file name.
            string[] Months = new string[] { " Jan ", " Feb ", " Mar ", " Apr ", " May ", " Jun ", " Jul ", " Aug ", " Sep ", " Oct ", " Nov ", " Dec " };
            bool complete = false;
            string tryThis = "";
            // complete is set only on a '.exe' line, so without one the while loop below could
            // never end; this returns the empty string first.
            if (!directoryList.Any(entry => entry.Contains(".exe")))
            {
                return updateVersion;
            }
            // The date test on each '.exe' line always passes. A parsed latestData above
            // checkLastaccessDate is copied into it just before the test, and a line without a
            // month leaves latestData at or below it. So a single pass of the foreach finishes the
            // loop, and the last '.exe' line in sorted order supplies the version.
            while (!complete)
            {
                foreach (var item in directoryList)
                {
                    foreach (var item2 in Months)
                    {
                        if (item.Contains(item2))
                        {
                            int pos = item.IndexOf(item2);
                            if (pos < 0) { break; }
                            // Takes the 13 characters starting at the space before the month, e.g.
                            // ' Mar 14 10:22'. If fewer characters follow that space, Substring
                            // throws and Connect's catch absorbs it.
                            tryThis = item.Substring(pos, 13);
                            // The month number comes from the token's position in Months and is
                            // zero-padded to two digits: ' Mar ' gives 3, then '03'.
                            int monthint = Array.IndexOf(Months, item2) + 1;
                            string month = "";
                            if (monthint < 10) { month = "0" + monthint.ToString(); }
                            else { month = monthint.ToString(); }
                            // Trace for ' Mar 14 10:22': Trim gives 'Mar 14 10:22', Remove drops
                            // 'Mar' to leave ' 14 10:22', Insert prefixes '03', and removing the
                            // spaces gives '031410:22', which fits MMddHH:mm.
                            tryThis = tryThis.Trim();
                            tryThis = tryThis.Remove(0, 3);
                            tryThis = tryThis.Insert(0, month);
                            tryThis = tryThis.Replace(" ", "");
                            // The token holds either a time or a four-digit year, so the year form
                            // is tried when the time form fails. If both fail, latestData becomes
                            // DateTime's default value.
                            if (!DateTime.TryParseExact(tryThis, "MMddHH:mm", cultureInfo, DateTimeStyles.None, out latestData))
                            {
                                DateTime.TryParseExact(tryThis, "MMddyyyy", cultureInfo, DateTimeStyles.None, out latestData);
                            }
                            if (latestData.Date > checkLastaccessDate.Date)
                            {
                                checkLastaccessDate = latestData;
                            }
                            // Only the first month token found in a line is used.
                            break;

                        }

                    }
                    if (item.Contains(".exe") && latestData.Date <= checkLastaccessDate.Date)
                    {
                        // Takes the text between '-v' and the last four characters, so a line
                        // ending 'game-v1.2.3.exe' yields '1.2.3'. This holds only when the line
                        // ends in the four-character extension.
                        updateVersion = item.Substring((item.IndexOf("-v") + 2), (item.Length - 4) - ((item.IndexOf("-v") + 2)));
                        complete = true;
                    }
                }
            }
            return updateVersion;
        }

        public void CheckForUpdate()
        {
           
            bool update = false;

            if (CompareVersions(versionInstalled, HTTPLineReturn(0, PubFTPAddress + game + Manifest)) == 2)
            {
                update = true;
            }
            if (update)
            {
                DownloadAvailable();
            }
            else
            {
                DownloadNotAvailable();
            }
        }

        /// <summary>
        /// The only place the update flag is set.
        /// </summary>
        public void DownloadAvailable()
        {
            boolUpdateAvailable = true;
        }

        public void DownloadNotAvailable()
        {
        }

        /// <summary>
        /// Downloads the whole document and returns its line at zero-based index Line: the loop
        /// reads Line + 1 lines and keeps the last one. Past the end ReadLine returns null, so a
        /// short document yields null. A failed download yields an empty string.
        /// </summary>
        private string HTTPLineReturn(int Line, string HTTPAddress)
        {
            Logger.AddLog("Checking for on website for line: " + Line.ToString());
            string returnString = "";
            using (var client = new WebClient())
            {
                try
                {
                    var reader = new System.IO.StringReader(client.DownloadString(HTTPAddress));
                    int i = 0;
                    {
                        do
                        {
                            try
                            {
                                returnString = reader.ReadLine();
                                Logger.AddLog("Line found as: " + returnString);
                            }
                            catch
                            {
                                Logger.AddLog("Was unable to return Line :(");
                                returnString = "";
                                break;
                            }
                            i = i + 1;
                        } while (i <= Line);
                    }
                    reader.Close();
                }
                catch
                {
                    Logger.AddLog("Unable to conect to website returning nothing");
                }
            }
            return returnString;
        }

        /// <summary>
        /// Returns 1 when version1 is higher, 2 when version2 is higher and 0 when no part differs.
        /// It compares '.'-separated parts from left to right and stops at the first difference.
        /// Example: '1.2' against '1.10' passes the equal '1', then compares 2 with 10 as integers
        /// and returns 2.
        /// </summary>
        private int CompareVersions(string version1, string version2)
        {
            var version1Parts = new List<string>();
            var version2Parts = new List<string>();
            version1Parts.AddRange(version1.Split('.'));
            version2Parts.AddRange(version2.Split('.'));

            // Iterates over the longer version, so a part that only one version has makes it the
            // higher one.
            for (int i = 0; i < Math.Max(version1Parts.Count, version2Parts.Count); i++)
            {
                // Used as a bit mask: 1 means version1 has a part at i, 2 means version2 does, and
                // 3 means both do.
                int error = 0;
                if (i < version1Parts.Count)
                    error++;
                if (i < version2Parts.Count)
                    error += 2;

                switch (error)
                {
                    case 1:
                        return 1;
                    case 2:
                        return 2;
                    case 3: //both versions are not empty there shoud be no error.

                        error = 0;
                        // Identical strings need no further work. For differing strings, error is
                        // reused as a mask of which parts parse as integers.
                        if (!version1Parts[i].Equals(version2Parts[i]))
                        {
                            int checkIntInput1;
                            if (int.TryParse(version1Parts[i], out checkIntInput1))
                                error++;
                            int checkIntInput2;
                            if (int.TryParse(version2Parts[i], out checkIntInput2))
                                error += 2;

                            int result = 0;
                            switch (error)
                            {
                                // Only version1's part is numeric, so version2's part is passed
                                // first to ComplexCompare and its 1/2 answer is swapped back into
                                // this method's order.
                                case 1:
                                    result = ComplexCompare(version2Parts[i], checkIntInput1);
                                    switch (result)
                                    {
                                        case 1:
                                            result = 2;
                                            break;
                                        case 2:
                                            result = 1;
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case 2:
                                    // Example: '3b' against 3 gives 1, so '1.3b' ranks above
                                    // '1.3'.
                                    result = ComplexCompare(version1Parts[i], checkIntInput2);
                                    break;
                                case 3:
                                    // Equal strings were skipped; forms like "01" against "1" are
                                    // equal numbers and leave result 0.
                                    if (checkIntInput1 > checkIntInput2)
                                        result = 1;
                                    else if (checkIntInput1 < checkIntInput2)
                                        result = 2;
                                    break;
                                default:
                                    // Neither part is a plain integer, e.g. '173b' against '173a'.
                                    result = ComplexCompare(version1Parts[i], version2Parts[i]);
                                    break;
                            }
                            switch (result)
                            {
                                case 1:
                                    return 1;
                                case 2:
                                    return 2;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            //both equal don't have to check .
                        }
                        break;
                    default://shouldn't be here because count of versions has no 0 length.
                        return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Compares two parts by their numeric body and their last character. A last character
        /// above 0x40 counts as a suffix and is stripped, along with any repeats of it, before
        /// parsing. A suffixed part beats a plain part with the same number, and two suffixed parts
        /// with equal numbers are ordered by character code, so '173b' beats '173a'. A part that
        /// fails to parse after stripping, or no suffix on either side, gives 0.
        /// </summary>
        private int ComplexCompare(string v1, string v2)
        {
            int error = 0;
            int version1;
            int version2;
            // Encoding.ASCII turns a non-ASCII last character into '?', which falls below 0x40 and
            // so counts as no suffix.
            var char1 = System.Text.Encoding.ASCII.GetBytes(v1.Last().ToString())[0];
            var char2 = System.Text.Encoding.ASCII.GetBytes(v2.Last().ToString())[0];

            if (char1 > 0x40) // the Ascii value for @ is 64 (0x40), letters come after it
                error++;
            if (char2 > 0x40)
                error += 2;
            switch (error)
            {
                case 1: //1 version string has an ending character
                    if (int.TryParse(v1.TrimEnd(v1.Last()), out version1) && int.TryParse(v2, out version2))
                    {
                        if (version1 == version2) return 1;
                        else if (version1 > version2) return 1;
                        else return 2;
                    }
                    break;
                case 2: //1 version string has an ending character
                    if (int.TryParse(v1, out version1) && int.TryParse(v2.TrimEnd(v2.Last()), out version2))
                    {
                        if (version1 == version2) return 2;
                        else if (version1 > version2) return 1;
                        else return 2;
                    }
                    break;
                case 3:
                    if (int.TryParse(v1.TrimEnd(v1.Last()), out version1) && int.TryParse(v2.TrimEnd(v2.Last()), out version2))
                    {
                        if (version1 == version2)//if i.e. 173 compares to 173, compare B to b
                        {
                            if (char1 == char2) return 0;//equal
                            else if (char1 > char2) return 1;
                            else return 2;
                        }
                        else if (version1 > version2) return 1;
                        else return 2;
                    }
                    break;
                default:
                    return 0; //improbable case
            }
            return 0;
        }
        /// <summary>
        /// Compares a string part with an already parsed number, first using the part without its
        /// last character. If the numbers tie or the part doesn't parse, a last character above
        /// 0x40 makes the string part higher. Otherwise the call falls to the string overload,
        /// where both last characters are at or below 0x40, so the result is 0.
        /// </summary>
        private int ComplexCompare(string v1, int v2)
        {
            var char1 = System.Text.Encoding.ASCII.GetBytes(v1.Last().ToString())[0];
            int version1;
            if (int.TryParse(v1.TrimEnd(v1.Last().ToString().ToCharArray()), out version1))
            {
                if (version1 > v2) return 1;
                else if (version1 < v2) return 2;
            }
            if (char1 > 0x40)
                return 1;
            return ComplexCompare(v1, v2.ToString());
        }

        /// <summary>
        /// Returns whichever string System.Version ranks higher and keeps userVersion on a tie.
        /// Version needs two to four numeric parts, so letter suffixes or a single number throw
        /// here, unlike in CompareVersions. Example: '1.2' against '1.2.0' returns '1.2.0', because
        /// an absent build number ranks below 0.
        /// </summary>
        public String CompareFileVersions(string userVersion, string serverVersion)
        {
            string lastChange = userVersion;
            // Creates an instance of the Version class, set the version information you want to compare.
            Version checkUserVersion = new Version(userVersion);
            Version checkServerVersion = new Version(serverVersion);

            // Compares checkUserVersion and checkServerVersion and output.
            if (checkUserVersion.CompareTo(checkServerVersion) < 0)
            {
                lastChange = serverVersion;
            }
            return lastChange;
        }

        /// <summary>
        /// Once any Connect run has set the flag, it stays true across later calls.
        /// </summary>
        public bool GetBoolUpdateAvailable()
        {
            return boolUpdateAvailable;
        }


    }




}
