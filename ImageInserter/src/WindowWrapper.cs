/*
 * Presents a raw IntPtr window handle as the IWin32Window owner type that WinForms dialogs accept.
 */
using System;
using System.Windows.Forms;

namespace ImageInserter
{
    public class WindowWrapper : IWin32Window
    {
        IntPtr _hwnd;
        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }
    }
}
