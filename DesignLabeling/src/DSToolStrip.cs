using System.Windows.Forms;

namespace DesignLabeling
{
    /// <summary>
    /// The panels' tool strip, drawn with the product's silver colour table.
    /// </summary>
    public class DSToolStrip : ToolStrip
    {
        public DSToolStrip()
        {
            Renderer = new ToolStripRenderer();
        }
    }
}
