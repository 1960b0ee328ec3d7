// A stand-in for the Skybound.VisualTips control library: shows a VisualTip's title and text as a
// Windows Forms ToolTip over the control (the footer image is not drawn).
using System.ComponentModel;
using System.Windows.Forms;

namespace Skybound.VisualTips
{
    public class VisualTipProvider : Component
    {
        private readonly ToolTip toolTip = new ToolTip();

        public VisualTipProvider(IContainer container)
        {
            container.Add(this);
        }

        public void SetVisualTip(Control control, VisualTip tip)
        {
            toolTip.ToolTipTitle = tip.Title ?? "";
            toolTip.SetToolTip(control, tip.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
