// Stand-in for the WebView browser control, a renderer that can't be had here. It fetches and
// renders nothing: Navigate keeps the address and, once it has returned, raises NavigationStarting
// on the UI thread and, unless a handler cancels, shows the address and raises NavigationCompleted.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Toolkit.Win32.UI.Controls.Interop.WinRT;

namespace Microsoft.Toolkit.Forms.UI.Controls
{
    public class WebViewCompatible : Control
    {
        public event EventHandler<WebViewControlNavigationStartingEventArgs> NavigationStarting;
        public event EventHandler<WebViewControlNavigationCompletedEventArgs> NavigationCompleted;

        public Uri Source { get; private set; }

        public WebViewCompatible()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            ForeColor = Color.Black;
        }

        public void Navigate(string source)
        {
            Navigate(new Uri(source));
        }

        public void Navigate(Uri source)
        {
            SynchronizationContext context = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
            context.Post(state => RaiseNavigation(source), null);
        }

        void RaiseNavigation(Uri source)
        {
            if (IsDisposed)
            {
                return;
            }
            WebViewControlNavigationStartingEventArgs startingArgs = new WebViewControlNavigationStartingEventArgs(source);
            NavigationStarting?.Invoke(this, startingArgs);
            if (startingArgs.Cancel)
            {
                return;
            }
            Source = source;
            Text = source.ToString();
            Invalidate();
            // IsSuccess is always true in this stub. The real control reports false when a
            // navigation fails.
            NavigationCompleted?.Invoke(this, new WebViewControlNavigationCompletedEventArgs(source, true));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush textBrush = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(Text, Font, textBrush, ClientRectangle);
            }
        }
    }
}

namespace Microsoft.Toolkit.Win32.UI.Controls.Interop.WinRT
{
    public class WebViewControlNavigationStartingEventArgs : EventArgs
    {
        public WebViewControlNavigationStartingEventArgs(Uri uri)
        {
            Uri = uri;
        }

        public bool Cancel { get; set; }

        public Uri Uri { get; }
    }

    public class WebViewControlNavigationCompletedEventArgs : EventArgs
    {
        public WebViewControlNavigationCompletedEventArgs(Uri uri, bool isSuccess)
        {
            Uri = uri;
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }

        public Uri Uri { get; }
    }
}
