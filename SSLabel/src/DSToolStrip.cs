/*
 * Gives the tool strip a professional renderer whose colour table paints every gradient stop
 * silver and the border white, with square corners.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SSLabel
{
    /// <summary>
    /// The panels' tool strip, drawn with the product's silver colour table.
    /// </summary>
    public class DSToolStrip : ToolStrip
    {
        public DSToolStrip()
        {
            // Each strip gets its own renderer instance.
            Renderer = new ToolStripRenderer();
        }
    }

    internal class ToolStripRenderer : ToolStripProfessionalRenderer
    {
        public ToolStripRenderer() : base(new DSColorTable()) 
        {
            // Square corners instead of the rounded ends the professional renderer draws by
            // default.
            this.RoundedEdges = false;
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // Only defers to the base, which draws the border in the colour table's
            // ToolStripBorder.
            base.OnRenderToolStripBorder(e);
        }
    }

    internal class DSColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// Begin, middle and end are all Silver, so the gradient comes out as a flat fill.
        /// </summary>
        public override Color ToolStripGradientBegin
        {
            get
            {
                return Color.Silver;
            }
        }
        public override Color ToolStripGradientMiddle
        {
            get
            {
                return Color.Silver;
            }
        }
        public override Color ToolStripGradientEnd
        {
            get
            {
                return Color.Silver;
            }
        }

        public override Color ToolStripBorder
        {
            get
            {
                return Color.White;
            }
        }
    }
}
