/*
 * Wraps a raw window handle as an IWin32Window, so it can be passed where Windows Forms asks for a
 * window.
 */
using System;

namespace SSLabel
{
    public class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        private IntPtr _hwnd;

        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get
            {
                return _hwnd;
            }
        }
    }
}
