/*
 * Defines one method that receives a Windows Forms message by reference, so the implementer can
 * alter it.
 */
namespace Launcher.Classes.Interfaces
{
    using System.Windows.Forms;

    internal interface IWindowMouseInterface
    {
        #region IWindowMouseInterface Members
        void MessageTrigger(ref Message m);
        #endregion
    }
}
