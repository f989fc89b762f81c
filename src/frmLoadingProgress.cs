/*
 * A fixed-size window, centred on the screen and without a control box, whose label and progress
 * bar the caller drives through ModuleName, Max and Value; each property reads or writes its
 * control directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TCD_Utility
{
    /// <summary>
    /// A small window with a text and a progress bar, shown while a long job runs.
    /// </summary>
    public class frmLoadingProgress : Form
    {
        private Label labModuleName;
        private ProgressBar progressBar1;

        public frmLoadingProgress()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labModuleName = new Label();
            this.progressBar1 = new ProgressBar();
            this.SuspendLayout();
            // 
            // labModuleName
            // 
            this.labModuleName.Location = new Point(12, 12);
            this.labModuleName.Name = "labModuleName";
            this.labModuleName.Size = new Size(360, 28);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(12, 48);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(360, 28);
            // 
            // frmLoadingProgress
            // 
            this.ClientSize = new Size(384, 90);
            this.ControlBox = false;
            this.Controls.Add(this.labModuleName);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmLoadingProgress";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        public int Max
        {
            set { progressBar1.Maximum = value; }
            get { return progressBar1.Maximum; }
        }

        public int Value
        {
            // ProgressBar throws ArgumentOutOfRangeException for a value outside Minimum (0 here)
            // to Maximum, so set Max before Value.
            set { progressBar1.Value = value; }
            get { return progressBar1.Value; }
        }

        public string ModuleName
        {
            set { labModuleName.Text = value; }
            get { return labModuleName.Text; }
        }
    }
}
