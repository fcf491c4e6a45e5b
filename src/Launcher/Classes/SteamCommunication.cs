/*
 * Probes the Steamworks.NET binding at startup and asks Steam how the program was launched,
 * reporting results only through Logger.
 */
using System;

namespace Launcher.Classes
{
    static class SteamCommunication
    {

        /// <summary>
        /// Runs the two binding self-tests, then initialises the Steam API and logs whether Init
        /// succeeded. Failed self-tests are logged but don't stop Init. A missing native library
        /// surfaces as DllNotFoundException, which is logged instead of thrown.
        /// </summary>
        public static void CheckSteamworks()
        {
            try
            {
                if (!Steamworks.Packsize.Test())
                {
                    Logger.AddLog("[Steamworks.NET] Packsize Test returned false, the wrong version of Steamworks.NET is being run in this platform.");
                }

                if (!Steamworks.DllCheck.Test())
                {
                    Logger.AddLog("[Steamworks.NET] DllCheck Test returned false, One or more of the Steamworks binaries seems to be the wrong version.");
                }
                Logger.AddLog("If steam has started " + Steamworks.SteamAPI.Init().ToString());
                Logger.AddLog("   Steam_api.dll found");
            }
            catch (System.DllNotFoundException e) 
            {
                Logger.AddLog("[Steamworks.NET] Could not load [lib]steam_api.dll/so/dylib. It's likely not in the correct location. Refer to the README for more details.\n" + e);
            }
        }

        /// <summary>
        /// Returns true as soon as Steam reports Big Picture mode, a Steam Deck or VR, checked in
        /// that order; each query runs once for the log and again for the test. Any exception gives
        /// false.
        /// </summary>
        public static bool CheckForNonStandadStart()
        {
            try
            {
                Logger.AddLog("If is in big picture mode: " + Steamworks.SteamUtils.IsSteamInBigPictureMode().ToString());

                if (Steamworks.SteamUtils.IsSteamInBigPictureMode() ) { return true; }

                Logger.AddLog("If is started on the steam deck: " + Steamworks.SteamUtils.IsSteamRunningOnSteamDeck().ToString());
                if (Steamworks.SteamUtils.IsSteamRunningOnSteamDeck() ) { return true; }

                Logger.AddLog("If is started on steam VR: " + Steamworks.SteamUtils.IsSteamRunningInVR().ToString());
                if (Steamworks.SteamUtils.IsSteamRunningInVR()) { return true; }
                
                

            }
            catch { }
            return false;
        }
    }
}
