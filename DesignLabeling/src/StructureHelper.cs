/*
 * QMMaterial is a read-only id and name pair that can also show its name on one line.
 * WindowWrapper turns a raw window handle into an IWin32Window, which DESPanel.ShowForm passes as
 * the form's owner.
 */
using System;
using System.Drawing.Imaging;


namespace DesignLabeling
{
    public class QMMaterial
    {
        string _sName = "";
        string _sId = "";

        public QMMaterial(string Identifier, string Name)
        {
            _sId = Identifier;
            _sName = Name;
        }

        public string Name
        {
            get
            {
                return _sName;
            }
        }

        public string SingleLineName
        {
            get
            {
                // Each CR and each LF becomes its own space, so "A\r\nB" becomes "A  B". A null
                // name throws here.
                string Single = _sName.Replace("\r", " ");
                Single = Single.Replace("\n", " ");
                return Single;
            }
        }

        public string Id
        {
            get
            {
                return _sId;
            }
        }
    }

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
