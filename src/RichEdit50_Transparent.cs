/*
 * Makes a RichEdit50 whose background shows through: the constructor enables double buffering and
 * transparent back colour, CreateParams adds an extended window style, and an empty
 * OnPaintBackground skips background painting.
 */
using System.Windows.Forms;


namespace Voyager_Content_Manager
{
    public class RichEdit50_Transparent : RichEdit50
    {
        public RichEdit50_Transparent()
            : base()
        {
            SetStyle(
                ControlStyles.DoubleBuffer |
                ControlStyles.SupportsTransparentBackColor,
                true);
        }

        protected override CreateParams CreateParams
        {
            get
            {

                CreateParams cp = base.CreateParams;
                // Add WS_EX_TRANSPARENT to the ex style of this control
                cp.ExStyle = cp.ExStyle | 0x00000020;
                return cp;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

    }
}
