using System.Drawing;

namespace NewPCLink.General
{
    /// <summary>
    /// The program's shared colours and fonts.
    /// </summary>
    public static class SoftwareDefined
    {
        public static readonly Color color_white = Color.White;
        public static readonly Color color_SFGray = Color.FromArgb(191, 191, 191);
        public static readonly Font font_B_20 = new Font("Arial", 20F, FontStyle.Bold);
    }
}
