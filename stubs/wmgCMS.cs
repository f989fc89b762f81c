// Stand-in for wmgCMS.WaterMarkTextBox, a watermark text box that is not served here: a TextBox
// that, while it is empty and unfocused, draws WaterMarkText in WaterMarkColor over its client
// area. The watermark is only drawn; Text stays empty.
using System.Drawing;
using System.Windows.Forms;

namespace wmgCMS
{
    public class WaterMarkTextBox : TextBox
    {
        private string waterMarkText = "";
        private Color waterMarkColor = Color.Gray;

        public string WaterMarkText
        {
            get { return waterMarkText; }
            set { waterMarkText = value; Invalidate(); }
        }

        public Color WaterMarkColor
        {
            get { return waterMarkColor; }
            set { waterMarkColor = value; Invalidate(); }
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // 0x000F is WM_PAINT: the box has drawn itself, the watermark goes on top.
            if (m.Msg == 0x000F && Text.Length == 0 && !Focused)
            {
                using (Graphics g = CreateGraphics())
                {
                    TextRenderer.DrawText(g, waterMarkText, Font, ClientRectangle, waterMarkColor, BackColor,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                }
            }
        }
    }
}
