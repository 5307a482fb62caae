using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.General
{
    /// <summary>
    /// A small modal message: the text, a tick for success or a cross for failure, and an OK
    /// button that closes it.
    /// </summary>
    public class G_Tick_MessageBox : Form
    {
        /// <param name="message">the text shown</param>
        /// <param name="tick">true shows a tick, false a cross</param>
        /// <param name="buttons">how many buttons; one, OK, is all this box has</param>
        /// <param name="flag">not used by this box</param>
        public G_Tick_MessageBox(string message, bool tick, int buttons, bool flag)
        {
            Panel p_Mark = new Panel();
            p_Mark.SetBounds(10, 20, 60, 60);
            p_Mark.Paint += (sender, e) =>
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                if (tick)
                    e.Graphics.DrawLines(new Pen(Color.ForestGreen, 7), new[] { new Point(10, 32), new Point(24, 46), new Point(50, 14) });
                else
                {
                    Pen cross = new Pen(Color.Firebrick, 7);
                    e.Graphics.DrawLine(cross, 12, 12, 48, 48);
                    e.Graphics.DrawLine(cross, 48, 12, 12, 48);
                }
            };

            Label l_Message = new Label();
            l_Message.Text = message;
            l_Message.Font = new Font("Arial", 12F);
            l_Message.TextAlign = ContentAlignment.MiddleLeft;
            l_Message.SetBounds(80, 20, 270, 60);

            Button b_Ok = new Button();
            b_Ok.Text = "OK";
            b_Ok.DialogResult = DialogResult.OK;
            b_Ok.SetBounds(140, 100, 80, 30);

            Controls.AddRange(new Control[] { p_Mark, l_Message, b_Ok });
            AcceptButton = b_Ok;
            BackColor = SoftwareDefined.color_white;
            ClientSize = new Size(360, 145);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
