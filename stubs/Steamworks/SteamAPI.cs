// Stand-in for the Steamworks.NET wrapper and the Steam client behind it, which can't be had here.
// It holds only the members the launcher calls. Whether Steam started the game is read from the
// environment, as the Steam client leaves it for a game it starts: SteamAppId set means started by
// Steam; SteamTenfoot, SteamDeck and SteamVR set to "1" mean Big Picture, Steam Deck and VR.
using System;

namespace Steamworks
{
    public static class SteamAPI
    {
        internal static bool boolInitialized = false;

        public static bool Init()
        {
            boolInitialized = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("SteamAppId"));
            return boolInitialized;
        }
    }

    public static class SteamUtils
    {
        public static bool IsSteamInBigPictureMode()
        {
            return ReadFlag("SteamTenfoot");
        }

        public static bool IsSteamRunningOnSteamDeck()
        {
            return ReadFlag("SteamDeck");
        }

        public static bool IsSteamRunningInVR()
        {
            return ReadFlag("SteamVR");
        }

        static bool ReadFlag(string variableName)
        {
            // Like the wrapper, the interface can't be asked before a successful Init.
            if (!SteamAPI.boolInitialized)
            {
                throw new InvalidOperationException("Steamworks is not initialized.");
            }
            return Environment.GetEnvironmentVariable(variableName) == "1";
        }
    }

    public static class Packsize
    {
        // There is no native binary whose struct packing could differ.
        public static bool Test()
        {
            return true;
        }
    }

    public static class DllCheck
    {
        // There is no native binary whose version could differ.
        public static bool Test()
        {
            return true;
        }
    }
}
