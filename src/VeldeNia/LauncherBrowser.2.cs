using System.Drawing;
using System.Windows.Forms;

namespace VeldeNia
{
    /// <summary>
    /// Embedded page showing the publisher news for the given game on the given store platform.
    /// </summary>
    public class LauncherBrowser:WebBrowser
    {
        string navigation;
        readonly string navigationPlatform;
        readonly string navigationGameID;
        readonly string brand;
        string gogPage;
        string steamPage;
        string storePage;

        public LauncherBrowser(string gameID, string platform, string gameBrand)
        {
            AllowNavigation = true;
            AllowWebBrowserDrop = false;
            IsWebBrowserContextMenuEnabled = true;
            Location = new Point(0, 65);
            ScrollBarsEnabled = false;
            Size = new Size(398, 420);
            TabIndex = 18;
            WebBrowserShortcutsEnabled = false;
            navigationPlatform = platform;
            navigationGameID = gameID;
            brand = gameBrand;
            // Only the exact brand "Matrix" selects the second site; any other value, including
            // null, uses the first.
            if (brand == "Matrix")
            {
                gogPage = "http://www.publisher-two.example/launcher/?gameid=";
                steamPage = "http://www.publisher-two.example/launcher/steam/?gameid=";
                storePage = "http://www.publisher-two.example/launcher/?gameid=";
            }
            else
            {
                gogPage = "http://www.publisher-one.example/launcher/?gameid=";
                steamPage = "http://www.publisher-one.example/launcher/steam/?gameid=";
                storePage = "http://www.publisher-one.example/launcher/?gameid=";

            }
            NavigateTorletroPage(navigationGameID, navigationPlatform);
        }

        /// <summary>
        /// Builds the address by appending the game ID to the platform's base URL, e.g. "Steam"
        /// with ID 42 gives ".../launcher/steam/?gameid=42".
        /// </summary>
        private void NavigateTorletroPage(string navigationGameID, string navigationPlatform)
        {
            var gameID = navigationGameID;
            var platform = navigationPlatform;
            switch (platform)
            {
                case "GOG":
                    navigation = gogPage + gameID;
                    break;

                case "Steam":
                    navigation = steamPage + gameID;
                    break;

                // Any platform other than "GOG" or "Steam" falls back to the generic store page.
                default:
                    navigation = storePage + gameID;
                    break;
            }
            Navigate(navigation);
        }


    }
}
