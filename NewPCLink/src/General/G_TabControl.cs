using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.General
{
    /// <summary>
    /// A TabControl whose pages are turned by the page's own arrows, so its tab headers are
    /// flattened out of sight.
    /// </summary>
    public class G_TabControl : TabControl
    {
        public G_TabControl()
        {
            Appearance = TabAppearance.FlatButtons;
            SizeMode = TabSizeMode.Fixed;
            ItemSize = new Size(0, 1);
        }
    }
}
