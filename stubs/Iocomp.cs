// Stand-in for Iocomp.Instrumentation.Standard.Label, a label of a commercial control set that
// is not served here: a control that draws its Text with the horizontal alignment that
// TextLayout.AlignmentHorizontal.Style sets. Only the members that TCD_Utility calls.
using System.Drawing;
using System.Windows.Forms;

namespace Iocomp.Classes
{
    public class AlignmentHorizontal
    {
        public StringAlignment Style { get; set; }
    }

    public class TextLayout
    {
        private readonly AlignmentHorizontal alignmentHorizontal = new AlignmentHorizontal();

        public AlignmentHorizontal AlignmentHorizontal
        {
            get { return alignmentHorizontal; }
        }
    }
}

namespace Iocomp.Instrumentation.Standard
{
    public class Label : Control
    {
        private readonly Iocomp.Classes.TextLayout textLayout = new Iocomp.Classes.TextLayout();

        public Label()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Iocomp.Classes.TextLayout TextLayout
        {
            get { return textLayout; }
        }

        public double UpdateFrameRate { get; set; }

        public void LoadingBegin()
        {
            SuspendLayout();
        }

        public void LoadingEnd()
        {
            ResumeLayout();
            Invalidate();
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (StringFormat format = new StringFormat())
            using (Brush brush = new SolidBrush(ForeColor))
            {
                format.Alignment = textLayout.AlignmentHorizontal.Style;
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(Text, Font, brush, ClientRectangle, format);
            }
        }
    }
}
