// Stand-in for the Crownwood Magic tab control (MagicLibrary), which no package registry serves.
// Only the members the DesignLabeling panel calls, built on the WinForms TabControl; the style
// settings are stored only and the tabs stay on top.
using System;

namespace Crownwood.Magic.Common
{
    public enum VisualStyle
    {
        Plain
    }
}

namespace Crownwood.Magic.Controls
{
    public class TabControl : System.Windows.Forms.TabControl
    {
        public enum HideTabsModes
        {
            ShowAlways
        }

        public event EventHandler SelectionChanged;

        public HideTabsModes HideTabsMode { get; set; }
        public bool InsetBorderPagesOnly { get; set; }
        public bool InsetPlain { get; set; }
        public bool PositionTop { get; set; }
        public Crownwood.Magic.Common.VisualStyle Style { get; set; }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectionChanged?.Invoke(this, e);
        }
    }

    public class TabPage : System.Windows.Forms.TabPage
    {
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public bool Selected { get; set; }
    }
}
