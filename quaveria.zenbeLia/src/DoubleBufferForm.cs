/*
 * Base form that turns on double-buffered, user-painted drawing so derived forms paint off-screen
 * and flicker less.
 */
using System.Windows.Forms;

namespace quaveria.zenbeLia
{
    public class DoubleBufferForm : Form
    {
        public DoubleBufferForm()
        {
            EnableDoubleBuffering();
        }

        protected void EnableDoubleBuffering()
        {
            // Set the value of the double-buffering style bits to true.
            SetStyle(ControlStyles.DoubleBuffer |
                ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint,
                true);

            // Applies the new style bits to the window that already exists.
            UpdateStyles();
        }
    }
}
