/*
 * Builds a hidden web view that loads one page and shows itself when a navigation completes. From
 * then on, navigations inside the view are cancelled, and http or https targets go to
 * Process.Start instead. The control is not added to any parent here, so the caller places
 * marketingBrowser on a form and calls KillBox to dispose of it.
 */
using Microsoft.Toolkit.Forms.UI.Controls;
using Microsoft.Toolkit.Win32.UI.Controls.Interop.WinRT;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Launcher.Classes
{
    class WebboxControler
    {
        /// <summary>
        /// Increased for every box created and shared across instances; it gives each control a
        /// distinct Name and Text.
        /// </summary>
        public static int numberofWebboxs = 0;
        public WebViewCompatible marketingBrowser;
        bool navigationCompleted;

        public WebboxControler(int locX, int locY, int sizX, int sizY, string navigation)
        {
            AddWebox(new Point(locX, locY), new Size(sizX, sizY), navigation);
        }

        public WebboxControler(Point location, Size size , string navigation)
        {
            AddWebox(location, size, navigation);
        }

        /// <summary>
        /// Both constructors leave enabled and tabIndex at their defaults. The event handlers are
        /// attached after Navigate has been called.
        /// </summary>
        void AddWebox(Point location, Size size, string navigation, bool enabled = true, int tabIndex= 6)
        {
            numberofWebboxs++;
            marketingBrowser = new Microsoft.Toolkit.Forms.UI.Controls.WebViewCompatible
            {
                Location = location,
                Name = "webViewCompatible_" + numberofWebboxs.ToString(),
                Size = size,
                TabIndex = tabIndex,
                Text = "webViewCompatible_" + numberofWebboxs.ToString(),
                Visible = false,
            };
            marketingBrowser.Navigate(navigation);
            marketingBrowser.Enabled = enabled;
            marketingBrowser.NavigationStarting += WebViewCompatible_NavigationStarting;
            marketingBrowser.NavigationCompleted += WebViewCompatible_NavigationCompleted;
            Logger.AddLog("     Navigating to: " + navigation);
        }

        /// <summary>
        /// Until a page has finished loading, navigations go ahead. After that each one is
        /// cancelled, and only http or https links are opened outside, so other schemes are
        /// dropped.
        /// </summary>
        private void WebViewCompatible_NavigationStarting(object sender, WebViewControlNavigationStartingEventArgs e)
        {
            if (navigationCompleted)
            {
                e.Cancel = true;
                if (e.Uri != null && (e.Uri.Scheme == Uri.UriSchemeHttp || e.Uri.Scheme == Uri.UriSchemeHttps))
                {
                    System.Diagnostics.Process.Start(e.Uri.ToString());
                }
            }
        }
        private void WebViewCompatible_NavigationCompleted(object sender, WebViewControlNavigationCompletedEventArgs e)
        {
            navigationCompleted = true;
            marketingBrowser.Visible = true;
        }

        /// <summary>
        /// Exceptions from Dispose are logged, not rethrown.
        /// </summary>
        internal void KillBox()
        {
            try
            { 
                marketingBrowser.Dispose();
            }
            catch
            {
                Logger.AddLog("##### Webbox Failed to die #####");
            }
        }
    }
}
