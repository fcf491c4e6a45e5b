using Launcher.Classes.Interfaces;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Launcher.Classes
{
    /// <summary>
    /// Label that lets a borderless form be dragged by it and forwards window messages to a parent
    /// IWindowMouseInterface.
    /// </summary>
    public class ModifiedLabel : Label, IWindowMouseInterface
    {
        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat the click as a title-bar
        /// drag.
        /// </summary>
        private const int HT_CAPTION = 0x2, WM_NCLBUTTONDOWN = 0xA1;
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        public ModifiedLabel() : base()
        { //the other constructor                  
            //turn on the bits for double buffering and all painting in WM_PAINT  
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        public ModifiedLabel(IContainer container)
        {
            container.Add(this);
            //turn on the bits for double buffering and all painting in WM_PAINT  
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        
        void IWindowMouseInterface.MessageTrigger(ref Message m)
        {
            // Pass the message up to the parent if it exists and is the correct type
            IWindowMouseInterface parent_interface = this.Parent as IWindowMouseInterface;
            if (parent_interface != null)
            {
                parent_interface.MessageTrigger(ref m);
            }
        }

        //passing message to the parent control
        protected override void WndProc(ref Message m)
        {
            // The base handles the message before it is forwarded, so forwarding cannot suppress
            // default handling.
            base.WndProc(ref m);
            ((IWindowMouseInterface)this).MessageTrigger(ref m);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Capture is released first; otherwise the label keeps the mouse and the simulated
            // title-bar drag has no effect.
            this.Capture = false;
            // Form.ActiveForm is null when the application has no active form, which makes this
            // throw.
            _ = SendMessage(Form.ActiveForm.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
        }       
    }
}
