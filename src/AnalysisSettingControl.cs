/*
 * A bordered user control holding a selection check box and a watermarked display-name text box at
 * fixed positions. It adds no properties or events of its own, so callers can reach the two child
 * controls only through the base control's Controls collection.
 */
namespace TCD_Utility
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;


    using System.Management;

    using System.Runtime;

    using Microsoft.Win32;
    using Microsoft.Win32.SafeHandles;



    using Iocomp.Classes;
    using Iocomp.Instrumentation;

    using wmgCMS;

    public class AnalysisSettingControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox cbSelected;
        private wmgCMS.WaterMarkTextBox txtDisplayName;

        public AnalysisSettingControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cbSelected = new System.Windows.Forms.CheckBox();
            this.txtDisplayName = new wmgCMS.WaterMarkTextBox();
            this.SuspendLayout();
            //
            // cbSelected
            //
            this.cbSelected.AutoSize = true;
            this.cbSelected.Location = new System.Drawing.Point(5, 5);
            this.cbSelected.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.cbSelected.Name = "cbSelected";
            this.cbSelected.Size = new System.Drawing.Size(15, 14);
            this.cbSelected.TabIndex = 0;
            this.cbSelected.UseVisualStyleBackColor = true;
            //
            // txtDisplayName
            //
            this.txtDisplayName.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtDisplayName.Location = new System.Drawing.Point(39, 26);
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(141, 29);
            this.txtDisplayName.TabIndex = 1;
            this.txtDisplayName.WaterMarkColor = System.Drawing.Color.Gray;
            this.txtDisplayName.WaterMarkText = "Display Name";
            //
            // AnalysisSettingControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.txtDisplayName);
            this.Controls.Add(this.cbSelected);
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "AnalysisSettingControl";
            this.Size = new System.Drawing.Size(718, 225);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
