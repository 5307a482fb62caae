using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.General
{
    /// <summary>
    /// A control's design-size size, position and font, kept in its Tag for rescaling.
    /// </summary>
    public class UI_info
    {
        private readonly Size size;
        private readonly Point localPoint;
        private readonly Font font;

        public UI_info(Control control)
        {
            size = control.Size;
            localPoint = control.Location;
            font = control.Font;
        }

        public Size getSize()
        {
            return size;
        }

        public Point getLocalPoint()
        {
            return localPoint;
        }

        public Font getFont()
        {
            return font;
        }
    }
}
