/*
 * Edits one analysis setting as text: a name, a range min/max and a condition min/max. Callers
 * assign RangeMin, RangeMax, ConditionMin and ConditionMax first and SettingType after them,
 * because only the SettingType setter copies the stored values into the boxes, picks the unit
 * labels and locks the range boxes a type does not use. The getters read the boxes back, so they
 * return whatever the user left there. KeyPress limits the four numeric boxes to digits, control
 * keys and one point, Enter moves focus on, and OK and Cancel close the dialog through their
 * DialogResult values.
 */
namespace TCD_Utility
{
    using System;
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

    public class frmSettingPartial : Form
    {
        private System.ComponentModel.IContainer components = null;
        private wmgCMS.WaterMarkTextBox txtDisplayName;
        private wmgCMS.WaterMarkTextBox txtConditionMax;
        private System.Windows.Forms.TextBox textBox5;
        private wmgCMS.WaterMarkTextBox txtConditionMin;
        private System.Windows.Forms.TextBox textBox6;
        private Iocomp.Instrumentation.Standard.Label labCondition;
        private Iocomp.Instrumentation.Standard.Label labDisplayName;
        private System.Windows.Forms.TextBox txtRangeUnit;
        private wmgCMS.WaterMarkTextBox txtRangeMax;
        private System.Windows.Forms.TextBox textBox2;
        private Iocomp.Instrumentation.Standard.Label labAnalysis;
        private wmgCMS.WaterMarkTextBox txtRangeMin;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox txtConditionUnit;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;

        public frmSettingPartial()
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

        #region class member
        /// <summary>
        /// Each of the four numeric boxes gets Tag "1" and the same KeyPress and KeyUp handlers.
        /// The disabled boxes hold the "~" separators and the unit text, and textBox1 and textBox6
        /// are added last, so they are drawn behind the range and condition rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.labCondition = new Iocomp.Instrumentation.Standard.Label();
            this.labDisplayName = new Iocomp.Instrumentation.Standard.Label();
            this.txtRangeUnit = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.labAnalysis = new Iocomp.Instrumentation.Standard.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.txtConditionUnit = new System.Windows.Forms.TextBox();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.txtDisplayName = new wmgCMS.WaterMarkTextBox();
            this.txtConditionMax = new wmgCMS.WaterMarkTextBox();
            this.txtConditionMin = new wmgCMS.WaterMarkTextBox();
            this.txtRangeMax = new wmgCMS.WaterMarkTextBox();
            this.txtRangeMin = new wmgCMS.WaterMarkTextBox();
            this.SuspendLayout();
            //
            // textBox5
            //
            this.textBox5.BackColor = System.Drawing.Color.White;
            this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox5.Enabled = false;
            this.textBox5.ForeColor = System.Drawing.Color.Black;
            this.textBox5.Location = new System.Drawing.Point(236, 88);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(21, 28);
            this.textBox5.TabIndex = 40;
            this.textBox5.Text = "~";
            //
            // textBox6
            //
            this.textBox6.BackColor = System.Drawing.Color.White;
            this.textBox6.Enabled = false;
            this.textBox6.Location = new System.Drawing.Point(153, 85);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(250, 35);
            this.textBox6.TabIndex = 39;
            //
            // labCondition
            //
            this.labCondition.LoadingBegin();
            this.labCondition.Location = new System.Drawing.Point(8, 88);
            this.labCondition.Name = "labCondition";
            this.labCondition.Size = new System.Drawing.Size(140, 28);
            this.labCondition.Text = "Condition";
            this.labCondition.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Far;
            this.labCondition.LoadingEnd();
            //
            // labDisplayName
            //
            this.labDisplayName.LoadingBegin();
            this.labDisplayName.Location = new System.Drawing.Point(8, 8);
            this.labDisplayName.Name = "labDisplayName";
            this.labDisplayName.Size = new System.Drawing.Size(140, 28);
            this.labDisplayName.Text = "Name";
            this.labDisplayName.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Far;
            this.labDisplayName.LoadingEnd();
            //
            // txtRangeUnit
            //
            this.txtRangeUnit.BackColor = System.Drawing.Color.White;
            this.txtRangeUnit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRangeUnit.Enabled = false;
            this.txtRangeUnit.ForeColor = System.Drawing.Color.Black;
            this.txtRangeUnit.Location = new System.Drawing.Point(320, 48);
            this.txtRangeUnit.Name = "txtRangeUnit";
            this.txtRangeUnit.Size = new System.Drawing.Size(80, 28);
            this.txtRangeUnit.TabIndex = 37;
            this.txtRangeUnit.Text = "°C";
            //
            // textBox2
            //
            this.textBox2.BackColor = System.Drawing.Color.White;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Enabled = false;
            this.textBox2.ForeColor = System.Drawing.Color.Black;
            this.textBox2.Location = new System.Drawing.Point(236, 48);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(21, 28);
            this.textBox2.TabIndex = 35;
            this.textBox2.Text = "~";
            //
            // labAnalysis
            //
            this.labAnalysis.LoadingBegin();
            this.labAnalysis.Location = new System.Drawing.Point(8, 48);
            this.labAnalysis.Name = "labAnalysis";
            this.labAnalysis.Size = new System.Drawing.Size(140, 28);
            this.labAnalysis.Text = "Analysis";
            this.labAnalysis.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Far;
            this.labAnalysis.LoadingEnd();
            //
            // textBox1
            //
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(152, 45);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(250, 35);
            this.textBox1.TabIndex = 34;
            //
            // txtConditionUnit
            //
            this.txtConditionUnit.BackColor = System.Drawing.Color.White;
            this.txtConditionUnit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtConditionUnit.Enabled = false;
            this.txtConditionUnit.ForeColor = System.Drawing.Color.Black;
            this.txtConditionUnit.Location = new System.Drawing.Point(320, 88);
            this.txtConditionUnit.Name = "txtConditionUnit";
            this.txtConditionUnit.Size = new System.Drawing.Size(80, 28);
            this.txtConditionUnit.TabIndex = 46;
            this.txtConditionUnit.Text = "°C";
            //
            // btOK
            //
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(408, 8);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(96, 40);
            this.btOK.TabIndex = 4;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            //
            // btCancel
            //
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(408, 56);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(96, 40);
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            //
            // txtDisplayName
            //
            this.txtDisplayName.Font = new System.Drawing.Font("Microsoft JhengHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtDisplayName.Location = new System.Drawing.Point(152, 8);
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(250, 33);
            this.txtDisplayName.TabIndex = 42;
            this.txtDisplayName.WaterMarkColor = System.Drawing.Color.Gray;
            this.txtDisplayName.WaterMarkText = "Name";
            //
            // txtConditionMax
            //
            this.txtConditionMax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtConditionMax.Font = new System.Drawing.Font("Microsoft JhengHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtConditionMax.Location = new System.Drawing.Point(253, 88);
            this.txtConditionMax.Name = "txtConditionMax";
            this.txtConditionMax.Size = new System.Drawing.Size(70, 26);
            this.txtConditionMax.TabIndex = 3;
            this.txtConditionMax.Tag = "1";
            this.txtConditionMax.WaterMarkColor = System.Drawing.Color.Gray;
            this.txtConditionMax.WaterMarkText = "100.00";
            this.txtConditionMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            this.txtConditionMax.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtEnter_KeyUp);
            //
            // txtConditionMin
            //
            this.txtConditionMin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtConditionMin.Font = new System.Drawing.Font("Microsoft JhengHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtConditionMin.Location = new System.Drawing.Point(160, 88);
            this.txtConditionMin.Name = "txtConditionMin";
            this.txtConditionMin.Size = new System.Drawing.Size(70, 26);
            this.txtConditionMin.TabIndex = 2;
            this.txtConditionMin.Tag = "1";
            this.txtConditionMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtConditionMin.WaterMarkColor = System.Drawing.Color.Gray;
            this.txtConditionMin.WaterMarkText = "100.00";
            this.txtConditionMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            this.txtConditionMin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtEnter_KeyUp);
            //
            // txtRangeMax
            //
            this.txtRangeMax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRangeMax.Font = new System.Drawing.Font("Microsoft JhengHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtRangeMax.Location = new System.Drawing.Point(253, 48);
            this.txtRangeMax.Name = "txtRangeMax";
            this.txtRangeMax.Size = new System.Drawing.Size(70, 26);
            this.txtRangeMax.TabIndex = 1;
            this.txtRangeMax.Tag = "1";
            this.txtRangeMax.WaterMarkColor = System.Drawing.Color.Gray;
            this.txtRangeMax.WaterMarkText = "100.00";
            this.txtRangeMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            this.txtRangeMax.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtEnter_KeyUp);
            //
            // txtRangeMin
            //
            this.txtRangeMin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRangeMin.Font = new System.Drawing.Font("Microsoft JhengHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtRangeMin.Location = new System.Drawing.Point(160, 48);
            this.txtRangeMin.Name = "txtRangeMin";
            this.txtRangeMin.Size = new System.Drawing.Size(70, 26);
            this.txtRangeMin.TabIndex = 0;
            this.txtRangeMin.Tag = "1";
            this.txtRangeMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRangeMin.WaterMarkColor = System.Drawing.Color.Gray;
            this.txtRangeMin.WaterMarkText = "100.00";
            this.txtRangeMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            this.txtRangeMin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtEnter_KeyUp);
            //
            // frmSettingPartial
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 27F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 141);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.txtConditionUnit);
            this.Controls.Add(this.txtDisplayName);
            this.Controls.Add(this.txtConditionMax);
            this.Controls.Add(this.textBox5);
            this.Controls.Add(this.txtConditionMin);
            this.Controls.Add(this.textBox6);
            this.Controls.Add(this.labCondition);
            this.Controls.Add(this.labDisplayName);
            this.Controls.Add(this.txtRangeUnit);
            this.Controls.Add(this.txtRangeMax);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.labAnalysis);
            this.Controls.Add(this.txtRangeMin);
            this.Controls.Add(this.textBox1);
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettingPartial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmSettingPartial_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region Private Properties
        /// <summary>
        /// Values handed in through the setters wait here until the next SettingType assignment
        /// copies them into the text boxes.
        /// </summary>
        private string _settingType;
        private string _displayName;
        private string _rangeMin;
        private string _rangeMax;
        private string _conditionMin;
        private string _conditionMax;
        #endregion

        #region Public Properties

        public string SettingType
        {
            set
            {
                // 初始化TextBox的Tag都為1 , 在type判斷時會轉為0(啟用關閉)
                txtRangeMin.Tag = "1";
                txtRangeMax.Tag = "1";
                txtConditionMin.Tag = "1";
                txtConditionMax.Tag = "1";

                // A string that matches no case leaves the box texts and units as they were, but
                // all Tags stay "1", so every box ends up editable.
                _settingType = value;
                switch (_settingType)
                {
                    case "Slope-Rising":
                        {
                            // 設置已經存在的value
                            txtRangeMin.Text = _rangeMin;
                            txtRangeMax.Text = _rangeMax;
                            txtConditionMin.Text = _conditionMin;
                            txtConditionMax.Text = _conditionMax;

                            // 設置Textbox的Unit要顯示的值
                            txtRangeUnit.Text = "(°C)";
                            // Slope types measure the condition in °C/sec, T-Range and T-Above in
                            // seconds, and T-Peak in °C.
                            txtConditionUnit.Text = "(°C/sec)";
                        }
                        break;

                    case "T-Range":
                        {
                            // 設置已經存在的value
                            txtRangeMin.Text = _rangeMin;
                            txtRangeMax.Text = _rangeMax;
                            txtConditionMin.Text = _conditionMin;
                            txtConditionMax.Text = _conditionMax;

                            // 設置Textbox的Unit要顯示的值
                            txtRangeUnit.Text = "(°C)";
                            txtConditionUnit.Text = "(sec)";
                        }
                        break;

                    case "T-Above":
                        {
                            // 設置已經存在的value, Text "-" 代表將Textbox設為disable
                            txtRangeMin.Text = _rangeMin;
                            // Tag "0" makes txtNumber_KeyPress reject every key and the box
                            // read-only, so the "-" cannot be edited and RangeMax returns "-".
                            txtRangeMax.Text = "-";
                            txtRangeMax.Tag = "0";
                            txtConditionMin.Text = _conditionMin;
                            txtConditionMax.Text = _conditionMax;

                            // 設置Textbox的Unit要顯示的值
                            txtRangeUnit.Text = "(°C)";
                            txtConditionUnit.Text = "(sec)";
                        }
                        break;

                    // T-Peak locks both range boxes, so RangeMin and RangeMax each return "-" and
                    // the range unit shows "(-)".
                    case "T-Peak":
                        {
                            // 設置已經存在的value, Text "-" 代表將Textbox設為disable
                            txtRangeMin.Text = "-";
                            txtRangeMax.Text = "-";
                            txtRangeMin.Tag = "0";
                            txtRangeMax.Tag = "0";
                            txtConditionMin.Text = _conditionMin;
                            txtConditionMax.Text = _conditionMax;

                            // 設置Textbox的Unit要顯示的值
                            txtRangeUnit.Text = "(-)";
                            txtConditionUnit.Text = "(°C)";

                        }
                        break;

                    // Same values and units as Slope-Rising; only the stored type string differs.
                    case "Slope-Falling":
                        {
                            // 設置已經存在的value
                            txtRangeMin.Text = _rangeMin;
                            txtRangeMax.Text = _rangeMax;
                            txtConditionMin.Text = _conditionMin;
                            txtConditionMax.Text = _conditionMax;

                            // 設置Textbox的Unit要顯示的值
                            txtRangeUnit.Text = "(°C)";
                            txtConditionUnit.Text = "(°C/sec)";
                        }
                        break;
                }
                // Delete and paste do not go through KeyPress, so a locked box is read-only too.
                txtRangeMin.ReadOnly = txtRangeMin.Tag.ToString() == "0";
                // No case locks the condition boxes, so their ReadOnly is not touched here.
                txtRangeMax.ReadOnly = txtRangeMax.Tag.ToString() == "0";
            }
            get
            {
                return _settingType;
            }
        }

        /// <summary>
        /// The getter reads the text box rather than _displayName, so it reflects edits made after
        /// the setter ran.
        /// </summary>
        public string DisplayName
        {
            set
            {
                txtDisplayName.Text = value;
                _displayName = value;
            }
            get
            {
                return txtDisplayName.Text;
            }
        }

        /// <summary>
        /// The setter only stores the value, and the box changes on the next SettingType
        /// assignment. The getter returns the raw box text, which may be "-" for a locked box, may
        /// be empty, and is never parsed, so callers convert it themselves.
        /// </summary>
        public string RangeMin
        {
            get { return txtRangeMin.Text; }
            set { _rangeMin = value; }
        }

        public string RangeMax
        {
            get { return txtRangeMax.Text; }
            set { _rangeMax = value; }
        }

        public string ConditionMin
        {
            get { return txtConditionMin.Text; }
            set { _conditionMin = value; }
        }

        public string ConditionMax
        {
            get { return txtConditionMax.Text; }
            set { _conditionMax = value; }
        }

        #endregion

        private void frmSettingPartial_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// limit value to float in TextBox 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control keys such as Backspace pass, while letters and '-' are swallowed, so
            // negative values cannot be typed. For example, typing "1.5" is accepted key by key.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
            {
                e.Handled = true;
            }

            // This check comes last, so a locked box (Tag "0") rejects every key, digits included,
            // whatever the tests above decided.
            if ((sender as TextBox).Tag.ToString() == "0")
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// move to the next control on Enter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtEnter_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The arguments mean forward, tab stops only, nested controls included and wrap
                // around. By TabIndex, Enter in txtRangeMin moves to txtRangeMax, and Enter in
                // txtConditionMax moves to btOK.
                this.SelectNextControl((sender as Control), true, true, true, true);
            }
        }

    }
}
