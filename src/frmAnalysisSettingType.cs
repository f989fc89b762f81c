/*
 * A modal dialog for picking one of five rule types; OK and Cancel end ShowDialog through their
 * DialogResult, and AnalysisSettingType then reads the chosen entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TCD_Utility
{
    /// <summary>
    /// Asks for the type of a new analysis rule. After OK, AnalysisSettingType is the chosen one
    /// of the five types that the settings dialog handles.
    /// </summary>
    public class frmAnalysisSettingType : Form
    {
        private ComboBox cmbType;
        private Button btOK;
        private Button btCancel;

        public frmAnalysisSettingType()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.cmbType = new ComboBox();
            this.btOK = new Button();
            this.btCancel = new Button();
            this.SuspendLayout();
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.Items.AddRange(new object[] {
            "Slope-Rising",
            "T-Range",
            "T-Above",
            "T-Peak",
            "Slope-Falling"});
            this.cmbType.Location = new Point(12, 12);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new Size(220, 32);
            this.cmbType.SelectedIndex = 0;
            this.cmbType.TabIndex = 0;
            // 
            // btOK
            // 
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Location = new Point(12, 56);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(105, 40);
            this.btOK.TabIndex = 1;
            this.btOK.Text = "OK";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(127, 56);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(105, 40);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Cancel";
            // 
            // frmAnalysisSettingType
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(244, 108);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Font = new Font("Microsoft JhengHei", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAnalysisSettingType";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Analysis";
            this.ResumeLayout(false);
        }

        public string AnalysisSettingType
        {
            // Not null as shown: index 0 is preselected, and DropDownList allows no typed text.
            get { return cmbType.SelectedItem.ToString(); }
        }
    }
}
