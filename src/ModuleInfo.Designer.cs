namespace TCD_Utility
{
    partial class ModuleInfo
    {
        private System.ComponentModel.IContainer components = null;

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
            this.btAdjustTime = new System.Windows.Forms.Button();
            this.labPCTime = new Iocomp.Instrumentation.Standard.Label();
            this.labRTC = new Iocomp.Instrumentation.Standard.Label();
            this.labFirmwareVersion = new Iocomp.Instrumentation.Standard.Label();
            this.labModuleName = new Iocomp.Instrumentation.Standard.Label();
            this.txtPCTime = new System.Windows.Forms.TextBox();
            this.txtRTC = new System.Windows.Forms.TextBox();
            this.txtFirmwareVersion = new System.Windows.Forms.TextBox();
            this.txtModulename = new System.Windows.Forms.TextBox();
            this.labSampleIn10ms = new Iocomp.Instrumentation.Standard.Label();
            this.labSampleInSec = new Iocomp.Instrumentation.Standard.Label();
            this.labLogCount = new Iocomp.Instrumentation.Standard.Label();
            this.txtSample10ms = new System.Windows.Forms.TextBox();
            this.txtSampleSec = new System.Windows.Forms.TextBox();
            this.txtLogCount = new System.Windows.Forms.TextBox();
            this.btSet = new System.Windows.Forms.Button();
            this.labMaxLogTime = new Iocomp.Instrumentation.Standard.Label();
            this.txtMaxLogTime = new System.Windows.Forms.TextBox();
            this.tabModuleInfo = new System.Windows.Forms.TabControl();
            this.tabPageModuleInfo = new System.Windows.Forms.TabPage();
            this.btUpdateFirmware = new System.Windows.Forms.Button();
            this.tabPageLogSetting = new System.Windows.Forms.TabPage();
            this.cmbLogOverWrite = new System.Windows.Forms.ComboBox();
            this.labOverwriteOnDataLoggerFull = new Iocomp.Instrumentation.Standard.Label();
            this.txtDataLogStatus = new System.Windows.Forms.TextBox();
            this.labDataLogStatus = new Iocomp.Instrumentation.Standard.Label();
            this.labMaxLogCount = new Iocomp.Instrumentation.Standard.Label();
            this.txtMaxLogCount = new System.Windows.Forms.TextBox();
            this.labLogTime = new Iocomp.Instrumentation.Standard.Label();
            this.txtLogTime = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabModuleInfo.SuspendLayout();
            this.tabPageModuleInfo.SuspendLayout();
            this.tabPageLogSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // btAdjustTime
            // 
            this.btAdjustTime.BackColor = System.Drawing.Color.Silver;
            this.btAdjustTime.Location = new System.Drawing.Point(190, 215);
            this.btAdjustTime.Name = "btAdjustTime";
            this.btAdjustTime.Size = new System.Drawing.Size(220, 32);
            this.btAdjustTime.TabIndex = 4;
            this.btAdjustTime.Text = "Adjust Time";
            this.btAdjustTime.UseVisualStyleBackColor = false;
            this.btAdjustTime.Click += new System.EventHandler(this.btAdjustTime_Click);
            // 
            // labPCTime
            // 
            this.labPCTime.LoadingBegin();
            this.labPCTime.Location = new System.Drawing.Point(11, 176);
            this.labPCTime.Name = "labPCTime";
            this.labPCTime.Size = new System.Drawing.Size(173, 33);
            this.labPCTime.Text = "label1";
            this.labPCTime.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Far;
            this.labPCTime.UpdateFrameRate = 50D;
            this.labPCTime.LoadingEnd();
            // 
            // labRTC
            // 
            this.labRTC.LoadingBegin();
            this.labRTC.Location = new System.Drawing.Point(11, 137);
            this.labRTC.Name = "labRTC";
            this.labRTC.Size = new System.Drawing.Size(173, 33);
            this.labRTC.Text = "label1";
            this.labRTC.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Far;
            this.labRTC.UpdateFrameRate = 50D;
            this.labRTC.LoadingEnd();
            // 
            // labFirmwareVersion
            // 
            this.labFirmwareVersion.LoadingBegin();
            this.labFirmwareVersion.Location = new System.Drawing.Point(11, 56);
            this.labFirmwareVersion.Name = "labFirmwareVersion";
            this.labFirmwareVersion.Size = new System.Drawing.Size(173, 33);
            this.labFirmwareVersion.Text = "label1";
            this.labFirmwareVersion.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Far;
            this.labFirmwareVersion.UpdateFrameRate = 50D;
            this.labFirmwareVersion.LoadingEnd();
            // 
            // labModuleName
            // 
            this.labModuleName.LoadingBegin();
            this.labModuleName.Location = new System.Drawing.Point(11, 17);
            this.labModuleName.Name = "labModuleName";
            this.labModuleName.Size = new System.Drawing.Size(173, 33);
            this.labModuleName.Text = "label1";
            this.labModuleName.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Far;
            this.labModuleName.UpdateFrameRate = 50D;
            this.labModuleName.LoadingEnd();
            // 
            // txtPCTime
            // 
            this.txtPCTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPCTime.Location = new System.Drawing.Point(190, 176);
            this.txtPCTime.Name = "txtPCTime";
            this.txtPCTime.Size = new System.Drawing.Size(220, 33);
            this.txtPCTime.TabIndex = 8;
            // 
            // txtRTC
            // 
            this.txtRTC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRTC.Location = new System.Drawing.Point(190, 137);
            this.txtRTC.Name = "txtRTC";
            this.txtRTC.Size = new System.Drawing.Size(220, 33);
            this.txtRTC.TabIndex = 7;
            // 
            // txtFirmwareVersion
            // 
            this.txtFirmwareVersion.BackColor = System.Drawing.SystemColors.Control;
            this.txtFirmwareVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFirmwareVersion.Location = new System.Drawing.Point(190, 56);
            this.txtFirmwareVersion.Name = "txtFirmwareVersion";
            this.txtFirmwareVersion.Size = new System.Drawing.Size(220, 33);
            this.txtFirmwareVersion.TabIndex = 6;
            // 
            // txtModulename
            // 
            this.txtModulename.BackColor = System.Drawing.SystemColors.Control;
            this.txtModulename.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtModulename.Location = new System.Drawing.Point(190, 17);
            this.txtModulename.Name = "txtModulename";
            this.txtModulename.Size = new System.Drawing.Size(220, 33);
            this.txtModulename.TabIndex = 5;
            // 
            // labSampleIn10ms
            // 
            this.labSampleIn10ms.LoadingBegin();
            this.labSampleIn10ms.Location = new System.Drawing.Point(8, 249);
            this.labSampleIn10ms.Name = "labSampleIn10ms";
            this.labSampleIn10ms.Size = new System.Drawing.Size(288, 33);
            this.labSampleIn10ms.Text = "label1";
            this.labSampleIn10ms.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Far;
            this.labSampleIn10ms.UpdateFrameRate = 50D;
            this.labSampleIn10ms.LoadingEnd();
            // 
            // labSampleInSec
            // 
            this.labSampleInSec.LoadingBegin();
            this.labSampleInSec.Location = new System.Drawing.Point(8, 210);
            this.labSampleInSec.Name = "labSampleInSec";
            this.labSampleInSec.Size = new System.Drawing.Size(288, 33);
            this.labSampleInSec.Text = "label1";
            this.labSampleInSec.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Far;
            this.labSampleInSec.UpdateFrameRate = 50D;
            this.labSampleInSec.LoadingEnd();
            // 
            // labLogCount
            // 
            this.labLogCount.LoadingBegin();
            this.labLogCount.Location = new System.Drawing.Point(8, 54);
            this.labLogCount.Name = "labLogCount";
            this.labLogCount.Size = new System.Drawing.Size(288, 33);
            this.labLogCount.Text = "label1";
            this.labLogCount.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Far;
            this.labLogCount.UpdateFrameRate = 50D;
            this.labLogCount.LoadingEnd();
            // 
            // txtSample10ms
            // 
            this.txtSample10ms.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSample10ms.Location = new System.Drawing.Point(302, 249);
            this.txtSample10ms.Name = "txtSample10ms";
            this.txtSample10ms.Size = new System.Drawing.Size(200, 33);
            this.txtSample10ms.TabIndex = 7;
            // 
            // txtSampleSec
            // 
            this.txtSampleSec.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSampleSec.Location = new System.Drawing.Point(302, 210);
            this.txtSampleSec.Name = "txtSampleSec";
            this.txtSampleSec.Size = new System.Drawing.Size(200, 33);
            this.txtSampleSec.TabIndex = 6;
            // 
            // txtLogCount
            // 
            this.txtLogCount.BackColor = System.Drawing.SystemColors.Control;
            this.txtLogCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLogCount.Location = new System.Drawing.Point(302, 54);
            this.txtLogCount.Name = "txtLogCount";
            this.txtLogCount.Size = new System.Drawing.Size(200, 33);
            this.txtLogCount.TabIndex = 5;
            // 
            // btSet
            // 
            this.btSet.BackColor = System.Drawing.Color.Silver;
            this.btSet.Location = new System.Drawing.Point(348, 343);
            this.btSet.Name = "btSet";
            this.btSet.Size = new System.Drawing.Size(154, 32);
            this.btSet.TabIndex = 4;
            this.btSet.Text = "Set";
            this.btSet.UseVisualStyleBackColor = false;
            this.btSet.Click += new System.EventHandler(this.btSet_Click);
            // 
            // labMaxLogTime
            // 
            this.labMaxLogTime.LoadingBegin();
            this.labMaxLogTime.Location = new System.Drawing.Point(8, 171);
            this.labMaxLogTime.Name = "labMaxLogTime";
            this.labMaxLogTime.Size = new System.Drawing.Size(288, 33);
            this.labMaxLogTime.Text = "label1";
            this.labMaxLogTime.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Far;
            this.labMaxLogTime.UpdateFrameRate = 50D;
            this.labMaxLogTime.LoadingEnd();
            // 
            // txtMaxLogTime
            // 
            this.txtMaxLogTime.BackColor = System.Drawing.SystemColors.Control;
            this.txtMaxLogTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMaxLogTime.Location = new System.Drawing.Point(302, 171);
            this.txtMaxLogTime.Name = "txtMaxLogTime";
            this.txtMaxLogTime.Size = new System.Drawing.Size(200, 33);
            this.txtMaxLogTime.TabIndex = 9;
            // 
            // tabModuleInfo
            // 
            this.tabModuleInfo.Controls.Add(this.tabPageModuleInfo);
            this.tabModuleInfo.Controls.Add(this.tabPageLogSetting);
            this.tabModuleInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabModuleInfo.Location = new System.Drawing.Point(0, 0);
            this.tabModuleInfo.Name = "tabModuleInfo";
            this.tabModuleInfo.SelectedIndex = 0;
            this.tabModuleInfo.Size = new System.Drawing.Size(547, 420);
            this.tabModuleInfo.TabIndex = 7;
            // 
            // tabPageModuleInfo
            // 
            this.tabPageModuleInfo.Controls.Add(this.btUpdateFirmware);
            this.tabPageModuleInfo.Controls.Add(this.labPCTime);
            this.tabPageModuleInfo.Controls.Add(this.btAdjustTime);
            this.tabPageModuleInfo.Controls.Add(this.labModuleName);
            this.tabPageModuleInfo.Controls.Add(this.txtModulename);
            this.tabPageModuleInfo.Controls.Add(this.txtRTC);
            this.tabPageModuleInfo.Controls.Add(this.labRTC);
            this.tabPageModuleInfo.Controls.Add(this.txtFirmwareVersion);
            this.tabPageModuleInfo.Controls.Add(this.txtPCTime);
            this.tabPageModuleInfo.Controls.Add(this.labFirmwareVersion);
            this.tabPageModuleInfo.Location = new System.Drawing.Point(4, 33);
            this.tabPageModuleInfo.Name = "tabPageModuleInfo";
            this.tabPageModuleInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageModuleInfo.Size = new System.Drawing.Size(539, 383);
            this.tabPageModuleInfo.TabIndex = 0;
            this.tabPageModuleInfo.Text = "Module Infomation";
            this.tabPageModuleInfo.UseVisualStyleBackColor = true;
            // 
            // btUpdateFirmware
            // 
            this.btUpdateFirmware.BackColor = System.Drawing.Color.Silver;
            this.btUpdateFirmware.Location = new System.Drawing.Point(190, 95);
            this.btUpdateFirmware.Name = "btUpdateFirmware";
            this.btUpdateFirmware.Size = new System.Drawing.Size(220, 32);
            this.btUpdateFirmware.TabIndex = 10;
            this.btUpdateFirmware.Text = "Update Firmware";
            this.btUpdateFirmware.UseVisualStyleBackColor = false;
            this.btUpdateFirmware.Click += new System.EventHandler(this.btUpdateFirmware_Click);
            // 
            // tabPageLogSetting
            // 
            this.tabPageLogSetting.Controls.Add(this.cmbLogOverWrite);
            this.tabPageLogSetting.Controls.Add(this.labOverwriteOnDataLoggerFull);
            this.tabPageLogSetting.Controls.Add(this.txtDataLogStatus);
            this.tabPageLogSetting.Controls.Add(this.labDataLogStatus);
            this.tabPageLogSetting.Controls.Add(this.labMaxLogCount);
            this.tabPageLogSetting.Controls.Add(this.txtMaxLogCount);
            this.tabPageLogSetting.Controls.Add(this.labLogTime);
            this.tabPageLogSetting.Controls.Add(this.txtLogTime);
            this.tabPageLogSetting.Controls.Add(this.labMaxLogTime);
            this.tabPageLogSetting.Controls.Add(this.txtLogCount);
            this.tabPageLogSetting.Controls.Add(this.txtMaxLogTime);
            this.tabPageLogSetting.Controls.Add(this.btSet);
            this.tabPageLogSetting.Controls.Add(this.labSampleIn10ms);
            this.tabPageLogSetting.Controls.Add(this.txtSampleSec);
            this.tabPageLogSetting.Controls.Add(this.labSampleInSec);
            this.tabPageLogSetting.Controls.Add(this.txtSample10ms);
            this.tabPageLogSetting.Controls.Add(this.labLogCount);
            this.tabPageLogSetting.Location = new System.Drawing.Point(4, 33);
            this.tabPageLogSetting.Name = "tabPageLogSetting";
            this.tabPageLogSetting.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLogSetting.Size = new System.Drawing.Size(539, 383);
            this.tabPageLogSetting.TabIndex = 1;
            this.tabPageLogSetting.Text = "Log Setting";
            this.tabPageLogSetting.UseVisualStyleBackColor = true;
            // 
            // cmbLogOverWrite
            // 
            this.cmbLogOverWrite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogOverWrite.FormattingEnabled = true;
            this.cmbLogOverWrite.Items.AddRange(new object[] {
            "No",
            "Yes"});
            this.cmbLogOverWrite.Location = new System.Drawing.Point(302, 293);
            this.cmbLogOverWrite.Name = "cmbLogOverWrite";
            this.cmbLogOverWrite.Size = new System.Drawing.Size(200, 32);
            this.cmbLogOverWrite.TabIndex = 23;
            // 
            // labOverwriteOnDataLoggerFull
            // 
            this.labOverwriteOnDataLoggerFull.LoadingBegin();
            this.labOverwriteOnDataLoggerFull.Location = new System.Drawing.Point(8, 288);
            this.labOverwriteOnDataLoggerFull.Name = "labOverwriteOnDataLoggerFull";
            this.labOverwriteOnDataLoggerFull.Size = new System.Drawing.Size(288, 33);
            this.labOverwriteOnDataLoggerFull.Text = "Overwrite on Data Logger Full";
            this.labOverwriteOnDataLoggerFull.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Far;
            this.labOverwriteOnDataLoggerFull.UpdateFrameRate = 50D;
            this.labOverwriteOnDataLoggerFull.LoadingEnd();
            // 
            // txtDataLogStatus
            // 
            this.txtDataLogStatus.BackColor = System.Drawing.SystemColors.Control;
            this.txtDataLogStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDataLogStatus.Location = new System.Drawing.Point(302, 15);
            this.txtDataLogStatus.Name = "txtDataLogStatus";
            this.txtDataLogStatus.Size = new System.Drawing.Size(200, 33);
            this.txtDataLogStatus.TabIndex = 18;
            // 
            // labDataLogStatus
            // 
            this.labDataLogStatus.LoadingBegin();
            this.labDataLogStatus.Location = new System.Drawing.Point(8, 15);
            this.labDataLogStatus.Name = "labDataLogStatus";
            this.labDataLogStatus.Size = new System.Drawing.Size(288, 33);
            this.labDataLogStatus.Text = "label1";
            this.labDataLogStatus.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Far;
            this.labDataLogStatus.UpdateFrameRate = 50D;
            this.labDataLogStatus.LoadingEnd();
            // 
            // labMaxLogCount
            // 
            this.labMaxLogCount.LoadingBegin();
            this.labMaxLogCount.Location = new System.Drawing.Point(8, 132);
            this.labMaxLogCount.Name = "labMaxLogCount";
            this.labMaxLogCount.Size = new System.Drawing.Size(288, 33);
            this.labMaxLogCount.Text = "label1";
            this.labMaxLogCount.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Far;
            this.labMaxLogCount.UpdateFrameRate = 50D;
            this.labMaxLogCount.LoadingEnd();
            // 
            // txtMaxLogCount
            // 
            this.txtMaxLogCount.BackColor = System.Drawing.SystemColors.Control;
            this.txtMaxLogCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMaxLogCount.Location = new System.Drawing.Point(302, 132);
            this.txtMaxLogCount.Name = "txtMaxLogCount";
            this.txtMaxLogCount.Size = new System.Drawing.Size(200, 33);
            this.txtMaxLogCount.TabIndex = 15;
            // 
            // labLogTime
            // 
            this.labLogTime.LoadingBegin();
            this.labLogTime.Location = new System.Drawing.Point(8, 93);
            this.labLogTime.Name = "labLogTime";
            this.labLogTime.Size = new System.Drawing.Size(288, 33);
            this.labLogTime.Text = "label1";
            this.labLogTime.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Far;
            this.labLogTime.UpdateFrameRate = 50D;
            this.labLogTime.LoadingEnd();
            // 
            // txtLogTime
            // 
            this.txtLogTime.BackColor = System.Drawing.SystemColors.Control;
            this.txtLogTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLogTime.Location = new System.Drawing.Point(302, 93);
            this.txtLogTime.Name = "txtLogTime";
            this.txtLogTime.Size = new System.Drawing.Size(200, 33);
            this.txtLogTime.TabIndex = 12;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // ModuleInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(547, 420);
            this.Controls.Add(this.tabModuleInfo);
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModuleInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Module Information";
            this.Load += new System.EventHandler(this.ModuleInfo_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ModuleInfo_FormClosing);
            this.tabModuleInfo.ResumeLayout(false);
            this.tabPageModuleInfo.ResumeLayout(false);
            this.tabPageModuleInfo.PerformLayout();
            this.tabPageLogSetting.ResumeLayout(false);
            this.tabPageLogSetting.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btAdjustTime;
        private System.Windows.Forms.TextBox txtPCTime;
        private System.Windows.Forms.TextBox txtRTC;
        private System.Windows.Forms.TextBox txtFirmwareVersion;
        private System.Windows.Forms.TextBox txtModulename;
        private System.Windows.Forms.TextBox txtSample10ms;
        private System.Windows.Forms.TextBox txtSampleSec;
        private System.Windows.Forms.TextBox txtLogCount;
        private System.Windows.Forms.Button btSet;
        private Iocomp.Instrumentation.Standard.Label labPCTime;
        private Iocomp.Instrumentation.Standard.Label labRTC;
        private Iocomp.Instrumentation.Standard.Label labFirmwareVersion;
        private Iocomp.Instrumentation.Standard.Label labModuleName;
        private Iocomp.Instrumentation.Standard.Label labSampleInSec;
        private Iocomp.Instrumentation.Standard.Label labLogCount;
        private Iocomp.Instrumentation.Standard.Label labSampleIn10ms;
        private Iocomp.Instrumentation.Standard.Label labMaxLogTime;
        private System.Windows.Forms.TextBox txtMaxLogTime;
        private System.Windows.Forms.TabControl tabModuleInfo;
        private System.Windows.Forms.TabPage tabPageModuleInfo;
        private System.Windows.Forms.TabPage tabPageLogSetting;
        private Iocomp.Instrumentation.Standard.Label labMaxLogCount;
        private System.Windows.Forms.TextBox txtMaxLogCount;
        private Iocomp.Instrumentation.Standard.Label labLogTime;
        private System.Windows.Forms.TextBox txtLogTime;
        private System.Windows.Forms.TextBox txtDataLogStatus;
        private Iocomp.Instrumentation.Standard.Label labDataLogStatus;
        private System.Windows.Forms.ComboBox cmbLogOverWrite;
        private Iocomp.Instrumentation.Standard.Label labOverwriteOnDataLoggerFull;
        private System.Windows.Forms.Button btUpdateFirmware;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
