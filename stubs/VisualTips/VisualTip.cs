// A stand-in for the Skybound.VisualTips control library: the content of one tip.
using System.Drawing;

namespace Skybound.VisualTips
{
    public class VisualTip
    {
        public string Text { get; set; }

        public string Title { get; set; }

        public Image FooterImage { get; set; }
    }
}
