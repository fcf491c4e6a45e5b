/*
 * An embedded browser panel that loads a launcher page for one game as soon as it is built. The
 * constructor fixes the control's layout and picks a set of three URL prefixes by brand. It then
 * hands the game ID and platform to NavigateTorletroPage, which chooses one prefix, appends the ID
 * and navigates.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VeldeNia
{
    public class LauncherBrowser : WebBrowser
    {
        string navigation;
        string navigationPlatform;
        string navigationGameID;
        string brand;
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
            // Only the exact brand "Matrix" selects the first host; any other value, null
            // included, falls through to the second.
            if (brand == "Matrix")
            {
                gogPage = "http://www.publisher-b.example/launcher/?gameid=";
                steamPage = "http://www.publisher-b.example/launcher/steam/?gameid=";
                storePage = "http://www.publisher-b.example/launcher/?gameid=";
            }
            else
            {
                gogPage = "http://www.publisher-a.example/launcher/?gameid=";
                steamPage = "http://www.publisher-a.example/launcher/steam/?gameid=";
                storePage = "http://www.publisher-a.example/launcher/?gameid=";
            }
            NavigateTorletroPage(navigationGameID, navigationPlatform);
        }

        private void NavigateTorletroPage(string navigationGameID, string navigationPlatform)
        {
            // Platform matching is exact and case-sensitive: "GOG" and "Steam" get their own
            // prefixes, and anything else gets the store prefix, which holds the same text as the
            // GOG one. For example, ID "42" on "Steam" yields the Steam prefix followed by 42.
            if (navigationPlatform == "GOG")
            {
                navigation = gogPage + navigationGameID;
            }
            else if (navigationPlatform == "Steam")
            {
                navigation = steamPage + navigationGameID;
            }
            else
            {
                navigation = storePage + navigationGameID;
            }
            Navigate(navigation);
        }
    }
}
