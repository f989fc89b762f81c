/*
 * Edits a list of analysis rules and writes them back to the injected config. Each rule has a
 * type, a display name, a range pair and a condition pair, and is held in MyAnalysisSettings. Each
 * rule is mirrored by the grid row with the same index, and every handler relies on row x and list
 * entry x matching. Load reads the rules from config, or seeds six defaults when config returns no
 * names. Selecting a row copies that rule into the editor boxes, and the modify button copies the
 * boxes back. Add and delete change the list and the grid together. OK and save rewrite config
 * from the list, while export and import use a second XMLDefaultConfig bound to a chosen .asf
 * file. Config must be assigned before the form loads, because Load reads it immediately.
 */
using Iocomp.Instrumentation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TCD_Utility
{
    /// <summary>
    /// The same type-to-text formatting (for example "40~150(°C)" and "0~3(°C/sec)") is repeated in
    /// Load, btModify_Click and BtImport_Click. btAddSetting_Click writes the same strings as
    /// literals. All four places must change together or rows will render differently depending on
    /// how they were filled.
    /// </summary>
    public class frmSetting1 : Form
    {
        private IContainer components;
        private DataGridView dgvPreview;
        private Button btAddSetting;
        private Button btOK;
        private Button btDeleteSelected;
        private Button btExport;
        private Button btImport;
        private Panel panel1;
        private wmgCMS.WaterMarkTextBox txtRangeMin;
        private TextBox textBox1;
        private TextBox textBox2;
        private wmgCMS.WaterMarkTextBox txtRangeMax;
        private TextBox txtRangeUnit;
        private Iocomp.Instrumentation.Standard.Label labAnalysis;
        private Iocomp.Instrumentation.Standard.Label labDisplayName;
        private Iocomp.Instrumentation.Standard.Label labCondition;
        private TextBox txtConditionUnit;
        private wmgCMS.WaterMarkTextBox txtConditionMax;
        private TextBox textBox5;
        private wmgCMS.WaterMarkTextBox txtConditionMin;
        private TextBox textBox6;
        private Button btSave;
        private wmgCMS.WaterMarkTextBox txtDisplayName;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private Button btModify;
        private OpenFileDialog openFileDlgOpen;

        /// <summary>
        /// Assigned through Config before Load. It is read by Load, written by OK and save, and
        /// holds the last export and import paths.
        /// </summary>
        private Project.XMLDefaultConfig config;

        /// <summary>
        /// The working copy of all rules. Index x is the rule shown in grid row x. Import replaces
        /// this list object with a new one instead of clearing it.
        /// </summary>
        private List<AnalysisSettings> MyAnalysisSettings = new List<AnalysisSettings>();
        private bool bChanged;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the Load, SelectionChanged and button handlers. btOK
        /// carries DialogResult.OK, so when the form is shown modally a click runs btOK_Click and
        /// then closes the dialog with OK. btSave starts hidden. The Chinese button and title texts
        /// set here are replaced by Language lookups in frmSetting1_Load.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.dgvPreview = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.btAddSetting = new Button();
            this.btOK = new Button();
            this.btDeleteSelected = new Button();
            this.btExport = new Button();
            this.btImport = new Button();
            this.panel1 = new Panel();
            this.btSave = new Button();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.txtRangeUnit = new TextBox();
            this.labAnalysis = new Iocomp.Instrumentation.Standard.Label();
            this.labDisplayName = new Iocomp.Instrumentation.Standard.Label();
            this.labCondition = new Iocomp.Instrumentation.Standard.Label();
            this.txtConditionUnit = new TextBox();
            this.textBox5 = new TextBox();
            this.textBox6 = new TextBox();
            this.btModify = new Button();
            this.txtDisplayName = new wmgCMS.WaterMarkTextBox();
            this.txtConditionMax = new wmgCMS.WaterMarkTextBox();
            this.txtConditionMin = new wmgCMS.WaterMarkTextBox();
            this.txtRangeMax = new wmgCMS.WaterMarkTextBox();
            this.txtRangeMin = new wmgCMS.WaterMarkTextBox();
            this.openFileDlgOpen = new OpenFileDialog();
            ((ISupportInitialize)(this.dgvPreview)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvPreview
            // 
            this.dgvPreview.AllowUserToAddRows = false;
            this.dgvPreview.AllowUserToDeleteRows = false;
            this.dgvPreview.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPreview.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.dgvPreview.Location = new Point(12, 12);
            this.dgvPreview.MultiSelect = false;
            this.dgvPreview.Name = "dgvPreview";
            this.dgvPreview.RowHeadersVisible = false;
            this.dgvPreview.RowTemplate.Height = 24;
            this.dgvPreview.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvPreview.Size = new Size(691, 207);
            this.dgvPreview.TabIndex = 0;
            this.dgvPreview.SelectionChanged += new EventHandler(this.dgvPreview_SelectionChanged);
            // 
            // Column1
            // 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column1.HeaderText = "Name";
            this.Column1.Name = "Column1";
            this.Column1.Width = 200;
            // 
            // Column2
            // 
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column2.HeaderText = "Analysis";
            this.Column2.Name = "Column2";
            this.Column2.Width = 220;
            // 
            // Column3
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column3.HeaderText = "Condition";
            this.Column3.Name = "Column3";
            this.Column3.Width = 250;
            // 
            // btAddSetting
            // 
            this.btAddSetting.Location = new Point(19, 12);
            this.btAddSetting.Name = "btAddSetting";
            this.btAddSetting.Size = new Size(159, 65);
            this.btAddSetting.TabIndex = 2;
            this.btAddSetting.Text = "新增條件";
            this.btAddSetting.UseVisualStyleBackColor = true;
            this.btAddSetting.Click += new EventHandler(this.btAddSetting_Click);
            // 
            // btOK
            // 
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Location = new Point(19, 299);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(159, 65);
            this.btOK.TabIndex = 3;
            this.btOK.Text = "完成";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // 
            // btDeleteSelected
            // 
            this.btDeleteSelected.Location = new Point(19, 83);
            this.btDeleteSelected.Name = "btDeleteSelected";
            this.btDeleteSelected.Size = new Size(159, 65);
            this.btDeleteSelected.TabIndex = 4;
            this.btDeleteSelected.Text = "刪除已選項目";
            this.btDeleteSelected.UseVisualStyleBackColor = true;
            this.btDeleteSelected.Click += new EventHandler(this.btDeleteSelected_Click);
            // 
            // btExport
            // 
            this.btExport.Location = new Point(19, 225);
            this.btExport.Name = "btExport";
            this.btExport.Size = new Size(159, 65);
            this.btExport.TabIndex = 5;
            this.btExport.Text = "匯出設定";
            this.btExport.UseVisualStyleBackColor = true;
            this.btExport.Click += new EventHandler(this.BtExport_Click);
            // 
            // btImport
            // 
            this.btImport.Location = new Point(19, 154);
            this.btImport.Name = "btImport";
            this.btImport.Size = new Size(159, 65);
            this.btImport.TabIndex = 6;
            this.btImport.Text = "匯入設定";
            this.btImport.UseVisualStyleBackColor = true;
            this.btImport.Click += new EventHandler(this.BtImport_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btOK);
            this.panel1.Controls.Add(this.btExport);
            this.panel1.Controls.Add(this.btImport);
            this.panel1.Controls.Add(this.btAddSetting);
            this.panel1.Controls.Add(this.btDeleteSelected);
            this.panel1.Controls.Add(this.btSave);
            this.panel1.Dock = DockStyle.Right;
            this.panel1.Location = new Point(711, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(196, 377);
            this.panel1.TabIndex = 7;
            // 
            // btSave
            // 
            this.btSave.Location = new Point(37, 308);
            this.btSave.Name = "btSave";
            this.btSave.Size = new Size(89, 29);
            this.btSave.TabIndex = 7;
            this.btSave.Text = "儲存";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Visible = false;
            this.btSave.Click += new EventHandler(this.btSave_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = Color.White;
            this.textBox1.Enabled = false;
            this.textBox1.Location = new Point(211, 260);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(223, 33);
            this.textBox1.TabIndex = 10;
            // 
            // textBox2
            // 
            this.textBox2.BackColor = Color.White;
            this.textBox2.BorderStyle = BorderStyle.None;
            this.textBox2.Enabled = false;
            this.textBox2.ForeColor = Color.Black;
            this.textBox2.Location = new Point(293, 263);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(21, 26);
            this.textBox2.TabIndex = 11;
            this.textBox2.Text = "~";
            // 
            // txtRangeUnit
            // 
            this.txtRangeUnit.BackColor = Color.White;
            this.txtRangeUnit.BorderStyle = BorderStyle.None;
            this.txtRangeUnit.Enabled = false;
            this.txtRangeUnit.ForeColor = Color.Black;
            this.txtRangeUnit.Location = new Point(377, 263);
            this.txtRangeUnit.Name = "txtRangeUnit";
            this.txtRangeUnit.Size = new Size(53, 26);
            this.txtRangeUnit.TabIndex = 14;
            this.txtRangeUnit.Text = "°C";
            // 
            // labAnalysis
            // 
            this.labAnalysis.LoadingBegin();
            this.labAnalysis.Location = new Point(211, 226);
            this.labAnalysis.Name = "labAnalysis";
            this.labAnalysis.Size = new Size(140, 28);
            this.labAnalysis.Text = "Analysis";
            this.labAnalysis.TextLayout.AlignmentHorizontal.Style = StringAlignment.Near;
            this.labAnalysis.LoadingEnd();
            // 
            // labDisplayName
            // 
            this.labDisplayName.LoadingBegin();
            this.labDisplayName.Location = new Point(12, 226);
            this.labDisplayName.Name = "labDisplayName";
            this.labDisplayName.Size = new Size(140, 28);
            this.labDisplayName.Text = "Name";
            this.labDisplayName.TextLayout.AlignmentHorizontal.Style = StringAlignment.Near;
            this.labDisplayName.LoadingEnd();
            // 
            // labCondition
            // 
            this.labCondition.LoadingBegin();
            this.labCondition.Location = new Point(440, 226);
            this.labCondition.Name = "labCondition";
            this.labCondition.Size = new Size(140, 28);
            this.labCondition.Text = "Condition";
            this.labCondition.TextLayout.AlignmentHorizontal.Style = StringAlignment.Near;
            this.labCondition.LoadingEnd();
            // 
            // txtConditionUnit
            // 
            this.txtConditionUnit.BackColor = Color.White;
            this.txtConditionUnit.BorderStyle = BorderStyle.None;
            this.txtConditionUnit.Enabled = false;
            this.txtConditionUnit.ForeColor = Color.Black;
            this.txtConditionUnit.Location = new Point(610, 263);
            this.txtConditionUnit.Name = "txtConditionUnit";
            this.txtConditionUnit.Size = new Size(79, 26);
            this.txtConditionUnit.TabIndex = 24;
            this.txtConditionUnit.Text = "°C";
            // 
            // textBox5
            // 
            this.textBox5.BackColor = Color.White;
            this.textBox5.BorderStyle = BorderStyle.None;
            this.textBox5.Enabled = false;
            this.textBox5.ForeColor = Color.Black;
            this.textBox5.Location = new Point(522, 263);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Size(21, 26);
            this.textBox5.TabIndex = 22;
            this.textBox5.Text = "~";
            // 
            // textBox6
            // 
            this.textBox6.BackColor = Color.White;
            this.textBox6.Enabled = false;
            this.textBox6.Location = new Point(440, 260);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Size(263, 33);
            this.textBox6.TabIndex = 21;
            // 
            // btModify
            // 
            this.btModify.Location = new Point(544, 304);
            this.btModify.Name = "btModify";
            this.btModify.Size = new Size(159, 65);
            this.btModify.TabIndex = 30;
            this.btModify.Text = "儲存";
            this.btModify.UseVisualStyleBackColor = true;
            this.btModify.Click += new EventHandler(this.btModify_Click);
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.Font = new Font("Microsoft JhengHei", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.txtDisplayName.Location = new Point(12, 260);
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new Size(193, 33);
            this.txtDisplayName.TabIndex = 29;
            this.txtDisplayName.WaterMarkColor = Color.Gray;
            this.txtDisplayName.WaterMarkText = "Name";
            // 
            // txtConditionMax
            // 
            this.txtConditionMax.BorderStyle = BorderStyle.None;
            this.txtConditionMax.Font = new Font("Microsoft JhengHei", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.txtConditionMax.Location = new Point(539, 263);
            this.txtConditionMax.Name = "txtConditionMax";
            this.txtConditionMax.Size = new Size(70, 26);
            this.txtConditionMax.TabIndex = 23;
            this.txtConditionMax.WaterMarkColor = Color.Gray;
            this.txtConditionMax.WaterMarkText = "100.00";
            // 
            // txtConditionMin
            // 
            this.txtConditionMin.BorderStyle = BorderStyle.None;
            this.txtConditionMin.Font = new Font("Microsoft JhengHei", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.txtConditionMin.Location = new Point(446, 263);
            this.txtConditionMin.Name = "txtConditionMin";
            this.txtConditionMin.Size = new Size(70, 26);
            this.txtConditionMin.TabIndex = 20;
            this.txtConditionMin.TextAlign = HorizontalAlignment.Right;
            this.txtConditionMin.WaterMarkColor = Color.Gray;
            this.txtConditionMin.WaterMarkText = "100.00";
            // 
            // txtRangeMax
            // 
            this.txtRangeMax.BorderStyle = BorderStyle.None;
            this.txtRangeMax.Font = new Font("Microsoft JhengHei", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.txtRangeMax.Location = new Point(310, 263);
            this.txtRangeMax.Name = "txtRangeMax";
            this.txtRangeMax.Size = new Size(70, 26);
            this.txtRangeMax.TabIndex = 13;
            this.txtRangeMax.WaterMarkColor = Color.Gray;
            this.txtRangeMax.WaterMarkText = "100.00";
            // 
            // txtRangeMin
            // 
            this.txtRangeMin.BorderStyle = BorderStyle.None;
            this.txtRangeMin.Font = new Font("Microsoft JhengHei", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.txtRangeMin.Location = new Point(217, 263);
            this.txtRangeMin.Name = "txtRangeMin";
            this.txtRangeMin.Size = new Size(70, 26);
            this.txtRangeMin.TabIndex = 8;
            this.txtRangeMin.TextAlign = HorizontalAlignment.Right;
            this.txtRangeMin.WaterMarkColor = Color.Gray;
            this.txtRangeMin.WaterMarkText = "100.00";
            // 
            // frmSetting1
            // 
            this.AutoScaleDimensions = new SizeF(11F, 24F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(907, 377);
            this.Controls.Add(this.txtDisplayName);
            this.Controls.Add(this.txtConditionUnit);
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
            this.Controls.Add(this.dgvPreview);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.btModify);
            this.Font = new Font("Microsoft JhengHei", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new Padding(6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetting1";
            this.Text = "資料分析設定";
            this.Load += new EventHandler(this.frmSetting1_Load);
            ((ISupportInitialize)(this.dgvPreview)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One rule. Each bound has a double property and a string property, and both read and
        /// write the same backing field, so setting either changes the other.
        /// </summary>
        private class AnalysisSettings
        {
            public string DisplayName
            {
                set { _displayname = value; }
                get { return _displayname; }
            }

            public string SettingType
            {
                set { _settingtype = value; }
                get { return _settingtype; }
            }

            /// <summary>
            /// An empty string is stored as 0. Any other text goes through Double.Parse with the
            /// current culture, so "abc" throws FormatException and the old value stays. The getter
            /// formats the double again, so "40.50" reads back as "40.5".
            /// </summary>
            public string RangeMinString
            {
                set
                {
                    if (value == "")
                        value = "0";
                    _rangemin = Double.Parse(value);
                }
                get { return _rangemin.ToString(); }
            }
            public double RangeMin
            {
                set
                {
                    _rangemin = value;
                }
                get { return _rangemin; }
            }

            /// <summary>
            /// Same rules as RangeMinString, applied to the upper range bound.
            /// </summary>
            public string RangeMaxString
            {
                set
                {
                    if (value == "")
                        value = "0";
                    _rangemax = Double.Parse(value);
                }
                get { return _rangemax.ToString(); }
            }
            public double RangeMax
            {
                set
                {
                    _rangemax = value;
                }
                get { return _rangemax; }
            }

            /// <summary>
            /// Same rules as RangeMinString, applied to the lower condition bound.
            /// </summary>
            public string ConditionMinString
            {
                set
                {
                    if (value == "")
                        value = "0";
                    _conditionmin = Double.Parse(value);
                }
                get { return _conditionmin.ToString(); }
            }
            public double ConditionMin
            {
                set
                {
                    _conditionmin = value;
                }
                get { return _conditionmin; }
            }

            /// <summary>
            /// Same rules as RangeMinString, applied to the upper condition bound.
            /// </summary>
            public string ConditionMaxString
            {
                set
                {
                    if (value == "")
                        value = "0";
                    _conditionmax = Double.Parse(value);
                }
                get { return _conditionmax.ToString(); }
            }
            public double ConditionMax
            {
                set
                {
                    _conditionmax = value;
                }
                get { return _conditionmax; }
            }

            /// <summary>
            /// A new rule starts with empty name and type, both ranges 0 to 1000. These values
            /// remain when no type case assigns others.
            /// </summary>
            private string _displayname = "";
            private string _settingtype = "";
            private double _rangemin = 0;
            private double _rangemax = 1000;
            private double _conditionmin = 0;
            private double _conditionmax = 1000;
        }

        public frmSetting1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only. Nothing checks for null, so Load will throw if this was never set.
        /// </summary>
        public Project.XMLDefaultConfig Config
        {
            set { config = value; }
        }




        /// <summary>
        /// Localizes every caption, fills MyAnalysisSettings from config or from defaults, and then
        /// builds one grid row per rule.
        /// </summary>
        private void frmSetting1_Load(object sender, EventArgs e)
        {
            //主Form項目語系化
            this.Text = Language.GetValue("AnalysisSetting", "Title");
            btImport.Text = Language.GetValue("AnalysisSetting", "ImportSetting");
            btExport.Text = Language.GetValue("AnalysisSetting", "ExportSetting");
            btDeleteSelected.Text = Language.GetValue("AnalysisSetting", "DeleteSetting");
            btAddSetting.Text = Language.GetValue("AnalysisSetting", "AddSetting");
            btOK.Text = Language.GetValue("AnalysisSetting", "Ok");
            btSave.Text = Language.GetValue("AnalysisSetting", "Save");
            btModify.Text = Language.GetValue("AnalysisSetting", "Modify");
            labDisplayName.Text = Language.GetValue("AnalysisSetting", "DisplayName");
            labAnalysis.Text = Language.GetValue("AnalysisSetting", "Analysis");
            labCondition.Text = Language.GetValue("AnalysisSetting", "Condition");
            dgvPreview.Columns[0].HeaderText = Language.GetValue("AnalysisSetting", "DisplayName");
            dgvPreview.Columns[1].HeaderText = Language.GetValue("AnalysisSetting", "Analysis");
            dgvPreview.Columns[2].HeaderText = Language.GetValue("AnalysisSetting", "Condition");



            // A null result means config holds no stored rules. An empty list instead takes the
            // else branch and gives zero rules.
            List<string> sets = config.GetAnalysisSettingNames();

            if (sets == null)
            {
                //first time load
                for (int x = 0; x < 6; x++)
                {
                    // Six blank rules are created first, so the indexed assignments below can fill
                    // them in place.
                    AnalysisSettings temp = new AnalysisSettings();
                    MyAnalysisSettings.Add(temp);
                }

                // These defaults carry the same values btAddSetting_Click gives a new rule of each
                // type.
                MyAnalysisSettings[0].SettingType = "Slope-Rising";
                MyAnalysisSettings[0].DisplayName = "Heat up";
                MyAnalysisSettings[0].RangeMax = 150;
                MyAnalysisSettings[0].RangeMin = 40;
                MyAnalysisSettings[0].ConditionMin = 0;
                MyAnalysisSettings[0].ConditionMax = 3;


                MyAnalysisSettings[1].SettingType = "T-Range";
                MyAnalysisSettings[1].DisplayName = "Time 150°C-185°C";
                MyAnalysisSettings[1].RangeMin = 150;
                MyAnalysisSettings[1].RangeMax = 185;
                MyAnalysisSettings[1].ConditionMin = 30;
                MyAnalysisSettings[1].ConditionMax = 120;


                MyAnalysisSettings[2].SettingType = "T-Above";
                MyAnalysisSettings[2].DisplayName = "Time above 220.0°C";
                MyAnalysisSettings[2].RangeMin = 220;
                MyAnalysisSettings[2].RangeMax = 100000;
                MyAnalysisSettings[2].ConditionMin = 0;
                MyAnalysisSettings[2].ConditionMax = 100;

                MyAnalysisSettings[3].SettingType = "T-Above";
                MyAnalysisSettings[3].DisplayName = "Time above 230.0°C";
                MyAnalysisSettings[3].RangeMin = 230;
                MyAnalysisSettings[3].RangeMax = 100000;
                MyAnalysisSettings[3].ConditionMin = 28;
                MyAnalysisSettings[3].ConditionMax = 100;

                MyAnalysisSettings[4].SettingType = "T-Peak";
                MyAnalysisSettings[4].DisplayName = "Peak";
                MyAnalysisSettings[4].RangeMin = 0;
                MyAnalysisSettings[4].RangeMax = 0;
                MyAnalysisSettings[4].ConditionMin = 230;
                MyAnalysisSettings[4].ConditionMax = 250;


                // For this type, RangeMin is larger than RangeMax and ConditionMin is larger than
                // ConditionMax. The grid shows them in that order as "180~100(°C)" and
                // "3~0(°C/sec)".
                MyAnalysisSettings[5].SettingType = "Slope-Falling";
                MyAnalysisSettings[5].DisplayName = "Cool down";
                MyAnalysisSettings[5].RangeMin = 180;
                MyAnalysisSettings[5].RangeMax = 100;
                MyAnalysisSettings[5].ConditionMin = 3;
                MyAnalysisSettings[5].ConditionMax = 0;

            }
            else
            {
                // Each named rule is read field by field. An empty stored bound becomes 0. A bound
                // that is not a number throws out of Load, because nothing here catches it.
                for (int x = 0; x < sets.Count; x++)
                {
                    AnalysisSettings temp = new AnalysisSettings();
                    temp.SettingType = config.GetAnalysisSetting(sets[x], "SettingType");
                    temp.DisplayName = config.GetAnalysisSetting(sets[x], "DisplayName");
                    temp.RangeMinString = config.GetAnalysisSetting(sets[x], "RangeMin");
                    temp.RangeMaxString = config.GetAnalysisSetting(sets[x], "RangeMax");
                    temp.ConditionMinString = config.GetAnalysisSetting(sets[x], "ConditionMin");
                    temp.ConditionMaxString = config.GetAnalysisSetting(sets[x], "ConditionMax");

                    MyAnalysisSettings.Add(temp);
                }
            }


            //listview
            dgvPreview.Rows.Clear();
            // Adds Count blank rows in one call, then fills them by index. Row x therefore takes
            // rule x.
            dgvPreview.Rows.Add(MyAnalysisSettings.Count);
            for (int x = 0; x < MyAnalysisSettings.Count; x++)
            {
                dgvPreview.Rows[x].Cells[0].Value = MyAnalysisSettings[x].DisplayName;
                // The cell Tag keeps the rule type next to its name.
                dgvPreview.Rows[x].Cells[0].Tag = MyAnalysisSettings[x].SettingType;
                // A type outside these five cases leaves the Analysis and Condition cells empty.
                // T-Above shows only RangeMin, and T-Peak shows "-" for its range. Example: a
                // Slope-Rising rule with 40, 150, 0 and 3 shows "40~150(°C)" and "0~3(°C/sec)".
                switch (MyAnalysisSettings[x].SettingType)
                {
                    case "Slope-Rising":
                        dgvPreview.Rows[x].Cells[1].Value = MyAnalysisSettings[x].RangeMinString + "~" + MyAnalysisSettings[x].RangeMaxString + "(°C)";
                        dgvPreview.Rows[x].Cells[2].Value = MyAnalysisSettings[x].ConditionMinString + "~" + MyAnalysisSettings[x].ConditionMaxString + "(°C/sec)";
                        break;
                    case "T-Range":
                        dgvPreview.Rows[x].Cells[1].Value = MyAnalysisSettings[x].RangeMinString + "~" + MyAnalysisSettings[x].RangeMaxString + "(°C)";
                        dgvPreview.Rows[x].Cells[2].Value = MyAnalysisSettings[x].ConditionMinString + "~" + MyAnalysisSettings[x].ConditionMaxString + "(sec)";
                        break;
                    case "Slope-Falling":
                        dgvPreview.Rows[x].Cells[1].Value = MyAnalysisSettings[x].RangeMinString + "~" + MyAnalysisSettings[x].RangeMaxString + "(°C)";
                        dgvPreview.Rows[x].Cells[2].Value = MyAnalysisSettings[x].ConditionMinString + "~" + MyAnalysisSettings[x].ConditionMaxString + "(°C/sec)";
                        break;
                    case "T-Above":
                        dgvPreview.Rows[x].Cells[1].Value = MyAnalysisSettings[x].RangeMinString + "(°C)";
                        dgvPreview.Rows[x].Cells[2].Value = MyAnalysisSettings[x].ConditionMinString + "~" + MyAnalysisSettings[x].ConditionMaxString + "(sec)";
                        break;
                    case "T-Peak":
                        dgvPreview.Rows[x].Cells[1].Value = "-";
                        dgvPreview.Rows[x].Cells[2].Value = MyAnalysisSettings[x].ConditionMinString + "~" + MyAnalysisSettings[x].ConditionMaxString + "(°C)";
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the analysis rules in config and writes each rule under the key "AnalysisSetting"
        /// followed by its index. The keys are renumbered from 0 every time, so after a delete
        /// there are no gaps. Bounds are written in their string form.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            // Clearing first means any rules deleted in this form do not survive among the stored
            // ones.
            config.AnalysisSettingClear();

            for (int x = 0; x < MyAnalysisSettings.Count; x++)
            {
                config.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "SettingType", MyAnalysisSettings[x].SettingType);
                config.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "DisplayName", MyAnalysisSettings[x].DisplayName);
                config.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "RangeMin", MyAnalysisSettings[x].RangeMinString);
                config.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "RangeMax", MyAnalysisSettings[x].RangeMaxString);
                config.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "ConditionMin", MyAnalysisSettings[x].ConditionMinString);
                config.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "ConditionMax", MyAnalysisSettings[x].ConditionMaxString);

            }
        }

        /// <summary>
        /// Asks for a rule type in frmAnalysisSettingType. If the user confirms, appends one grid
        /// row and one rule with fixed defaults for that type. Cancelling changes nothing.
        /// </summary>
        private void btAddSetting_Click(object sender, EventArgs e)
        {
            frmAnalysisSettingType frmAST = new frmAnalysisSettingType();
            if (frmAST.ShowDialog() == DialogResult.OK)
            {
                AnalysisSettings temp = new AnalysisSettings();
                // The new row goes at the end, and so does the list entry below, which keeps the
                // indexes aligned.
                dgvPreview.Rows.Add(1);
                int index = dgvPreview.Rows.Count - 1;
                dgvPreview.Rows[index].Cells[0].Tag = frmAST.AnalysisSettingType;
                temp.SettingType = frmAST.AnalysisSettingType;
                // An unlisted type still gets a row and a rule. The row has its Tag but empty
                // cells, and the rule keeps the class defaults of 0 to 1000 with an empty name.
                switch (frmAST.AnalysisSettingType)
                {
                    case "Slope-Rising":
                        dgvPreview.Rows[index].Cells[0].Value = "Heat up";
                        dgvPreview.Rows[index].Cells[1].Value = "40~150(°C)";
                        dgvPreview.Rows[index].Cells[2].Value = "0~3(°C/sec)";
                        temp.DisplayName = "Heat up";
                        temp.RangeMin = 40;
                        temp.RangeMax = 150;
                        temp.ConditionMin = 0;
                        temp.ConditionMax = 3;
                        break;
                    case "T-Range":
                        dgvPreview.Rows[index].Cells[0].Value = "Time 150°C-185°C";
                        dgvPreview.Rows[index].Cells[1].Value = "150~185(°C)";
                        dgvPreview.Rows[index].Cells[2].Value = "30~120(sec)";
                        temp.DisplayName = "Time 150°C-185°C";
                        temp.RangeMin = 150;
                        temp.RangeMax = 185;
                        temp.ConditionMin = 30;
                        temp.ConditionMax = 120;
                        break;
                    case "T-Above":
                        dgvPreview.Rows[index].Cells[0].Value = "Time above 220.0°C";
                        dgvPreview.Rows[index].Cells[1].Value = "220(°C)";
                        dgvPreview.Rows[index].Cells[2].Value = "0~100(sec)";
                        temp.DisplayName = "Time above 220.0°C";
                        temp.RangeMin = 220;
                        temp.RangeMax = 100000;
                        temp.ConditionMin = 0;
                        temp.ConditionMax = 100;
                        break;
                    case "T-Peak":
                        dgvPreview.Rows[index].Cells[0].Value = "Peak";
                        dgvPreview.Rows[index].Cells[1].Value = "-";
                        dgvPreview.Rows[index].Cells[2].Value = "230~250(°C)";
                        temp.DisplayName = "Peak";
                        temp.RangeMin = 0;
                        temp.RangeMax = 0;
                        temp.ConditionMin = 230;
                        temp.ConditionMax = 250;
                        break;
                    case "Slope-Falling":
                        dgvPreview.Rows[index].Cells[0].Value = "Cool down";
                        dgvPreview.Rows[index].Cells[1].Value = "180~100(°C)";
                        dgvPreview.Rows[index].Cells[2].Value = "3~0(°C/sec)";
                        temp.DisplayName = "Cool down";
                        temp.RangeMin = 180;
                        temp.RangeMax = 100;
                        temp.ConditionMin = 3;
                        temp.ConditionMax = 0;
                        break;
                }
                // The rule is added after its row. Any SelectionChanged that Rows.Add raises for
                // the new row sees RowIndex >= Count and returns without touching the boxes.
                MyAnalysisSettings.Add(temp);
            }
        }

        /// <summary>
        /// Writes the same keys and values as btOK_Click, but does not close the form.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            config.AnalysisSettingClear();
            for (int x = 0; x < MyAnalysisSettings.Count; x++)
            {
                config.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "SettingType", MyAnalysisSettings[x].SettingType);
                config.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "DisplayName", MyAnalysisSettings[x].DisplayName);
                config.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "RangeMin", MyAnalysisSettings[x].RangeMinString);
                config.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "RangeMax", MyAnalysisSettings[x].RangeMaxString);
                config.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "ConditionMin", MyAnalysisSettings[x].ConditionMinString);
                config.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "ConditionMax", MyAnalysisSettings[x].ConditionMaxString);

            }
        }

        private void btDeleteSelected_Click(object sender, EventArgs e)
        {
            // With no current cell, for example on an empty grid, there is nothing to delete.
            if (dgvPreview.CurrentCell == null)
                return;
            int row = dgvPreview.CurrentCell.RowIndex;
            // The list entry goes first, so that a SelectionChanged raised while the grid row is
            // removed finds its index checked against the shorter list. The grid may raise it
            // before the row is gone, so the editor is filled again from the row now current.
            MyAnalysisSettings.RemoveAt(row);
            dgvPreview.Rows.RemoveAt(row);
            // With no rows left, this call stops at its guard, and the boxes keep the deleted
            // rule's text.
            dgvPreview_SelectionChanged(dgvPreview, EventArgs.Empty);
        }

        /// <summary>
        /// Copies the current rule into the editor boxes and sets the unit boxes for its type.
        /// </summary>
        private void dgvPreview_SelectionChanged(object sender, EventArgs e)
        {
            // The second check covers moments when the grid and the list differ in length, such as
            // during an add or a delete.
            if (dgvPreview.CurrentCell == null || dgvPreview.CurrentCell.RowIndex >= MyAnalysisSettings.Count)
                return;
            int row = dgvPreview.CurrentCell.RowIndex;
            string type = MyAnalysisSettings[row].SettingType;
            txtDisplayName.Text = MyAnalysisSettings[row].DisplayName;

            // Boxes that do not apply to a type show "-". T-Above uses "-" for the range max, and
            // T-Peak uses "-" for both range boxes. An unlisted type updates only the name, so the
            // other boxes keep the previous row's text.
            switch (type)
            {
                case "Slope-Rising":
                    txtRangeMin.Text = MyAnalysisSettings[row].RangeMinString;
                    txtRangeMax.Text = MyAnalysisSettings[row].RangeMaxString;
                    txtConditionMin.Text = MyAnalysisSettings[row].ConditionMinString;
                    txtConditionMax.Text = MyAnalysisSettings[row].ConditionMaxString;
                    txtRangeUnit.Text = "(°C)";
                    txtConditionUnit.Text = "(°C/sec)";
                    break;
                case "T-Range":
                    txtRangeMin.Text = MyAnalysisSettings[row].RangeMinString;
                    txtRangeMax.Text = MyAnalysisSettings[row].RangeMaxString;
                    txtConditionMin.Text = MyAnalysisSettings[row].ConditionMinString;
                    txtConditionMax.Text = MyAnalysisSettings[row].ConditionMaxString;
                    txtRangeUnit.Text = "(°C)";
                    txtConditionUnit.Text = "(sec)";
                    break;
                case "T-Above":
                    txtRangeMin.Text = MyAnalysisSettings[row].RangeMinString;
                    txtRangeMax.Text = "-";
                    txtConditionMin.Text = MyAnalysisSettings[row].ConditionMinString;
                    txtConditionMax.Text = MyAnalysisSettings[row].ConditionMaxString;
                    txtRangeUnit.Text = "(°C)";
                    txtConditionUnit.Text = "(sec)";
                    break;
                case "T-Peak":
                    txtRangeMin.Text = "-";
                    txtRangeMax.Text = "-";
                    txtConditionMin.Text = MyAnalysisSettings[row].ConditionMinString;
                    txtConditionMax.Text = MyAnalysisSettings[row].ConditionMaxString;
                    txtRangeUnit.Text = "(-)";
                    txtConditionUnit.Text = "(°C)";
                    break;
                case "Slope-Falling":
                    txtRangeMin.Text = MyAnalysisSettings[row].RangeMinString;
                    txtRangeMax.Text = MyAnalysisSettings[row].RangeMaxString;
                    txtConditionMin.Text = MyAnalysisSettings[row].ConditionMinString;
                    txtConditionMax.Text = MyAnalysisSettings[row].ConditionMaxString;
                    txtRangeUnit.Text = "(°C)";
                    txtConditionUnit.Text = "(°C/sec)";
                    break;
            }
        }

        /// <summary>
        /// Copies the editor boxes into the selected rule and then rebuilds that row's Analysis and
        /// Condition cells. An empty box is saved as 0. A box that holds no number is shown in a
        /// message, and the row shows what the rule kept: the boxes before it.
        /// </summary>
        private void btModify_Click(object sender, EventArgs e)
        {
            // With no current cell there is no rule to modify.
            if (dgvPreview.CurrentCell == null)
                return;
            // The editor boxes are applied to whichever row is current now, which is the row they
            // were last filled from unless the boxes were edited after another row was selected.
            int row = dgvPreview.CurrentCell.RowIndex;
            string type = MyAnalysisSettings[row].SettingType;

            //更新顯示
            dgvPreview.Rows[row].Cells[0].Value = txtDisplayName.Text;
            // The name is stored before the try block, so it is kept even when a bound then fails
            // to parse.
            MyAnalysisSettings[row].DisplayName = txtDisplayName.Text;
            try
            {
                // T-Above and T-Peak never read the boxes that show "-". They assign fixed strings
                // instead, so a "-" is never parsed. Example: after a T-Peak edit, both range
                // values are 0 whatever the range boxes hold.
                switch (type)
                {
                    case "Slope-Rising":
                    case "T-Range":
                    case "Slope-Falling":
                        // The assignments run in order, so a failure stops partway. With boxes
                        // "45", "x", "1" and "2", RangeMin becomes 45 and the three later values
                        // stay as they were.
                        MyAnalysisSettings[row].RangeMinString = txtRangeMin.Text;
                        MyAnalysisSettings[row].RangeMaxString = txtRangeMax.Text;
                        MyAnalysisSettings[row].ConditionMinString = txtConditionMin.Text;
                        MyAnalysisSettings[row].ConditionMaxString = txtConditionMax.Text;
                        break;
                    case "T-Above":
                        MyAnalysisSettings[row].RangeMinString = txtRangeMin.Text;
                        MyAnalysisSettings[row].RangeMaxString = "100000";
                        MyAnalysisSettings[row].ConditionMinString = txtConditionMin.Text;
                        MyAnalysisSettings[row].ConditionMaxString = txtConditionMax.Text;
                        break;
                    case "T-Peak":
                        MyAnalysisSettings[row].RangeMinString = "0";
                        MyAnalysisSettings[row].RangeMaxString = "0";
                        MyAnalysisSettings[row].ConditionMinString = txtConditionMin.Text;
                        MyAnalysisSettings[row].ConditionMaxString = txtConditionMax.Text;
                        break;
                }
            }
            catch (FormatException ex)
            {
                // The parse exception text is shown with an empty caption, and the method then
                // continues to redraw the row.
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The cells are rebuilt from the stored doubles, not from the box text. "40.0" typed
            // into a box therefore shows as "40".
            switch (type)
            {
                case "Slope-Rising":
                    dgvPreview.Rows[row].Cells[1].Value = MyAnalysisSettings[row].RangeMinString + "~" + MyAnalysisSettings[row].RangeMaxString + "(°C)";
                    dgvPreview.Rows[row].Cells[2].Value = MyAnalysisSettings[row].ConditionMinString + "~" + MyAnalysisSettings[row].ConditionMaxString + "(°C/sec)";
                    break;
                case "T-Range":
                    dgvPreview.Rows[row].Cells[1].Value = MyAnalysisSettings[row].RangeMinString + "~" + MyAnalysisSettings[row].RangeMaxString + "(°C)";
                    dgvPreview.Rows[row].Cells[2].Value = MyAnalysisSettings[row].ConditionMinString + "~" + MyAnalysisSettings[row].ConditionMaxString + "(sec)";
                    break;
                case "Slope-Falling":
                    dgvPreview.Rows[row].Cells[1].Value = MyAnalysisSettings[row].RangeMinString + "~" + MyAnalysisSettings[row].RangeMaxString + "(°C)";
                    dgvPreview.Rows[row].Cells[2].Value = MyAnalysisSettings[row].ConditionMinString + "~" + MyAnalysisSettings[row].ConditionMaxString + "(°C/sec)";
                    break;
                case "T-Above":
                    dgvPreview.Rows[row].Cells[1].Value = MyAnalysisSettings[row].RangeMinString + "(°C)";
                    dgvPreview.Rows[row].Cells[2].Value = MyAnalysisSettings[row].ConditionMinString + "~" + MyAnalysisSettings[row].ConditionMaxString + "(sec)";
                    break;
                case "T-Peak":
                    dgvPreview.Rows[row].Cells[1].Value = "-";
                    dgvPreview.Rows[row].Cells[2].Value = MyAnalysisSettings[row].ConditionMinString + "~" + MyAnalysisSettings[row].ConditionMaxString + "(°C)";
                    break;
            }


        }

        /// <summary>
        /// Exports the current list, including unsaved edits, to a user-chosen .asf file. Config is
        /// not changed apart from the remembered export path.
        /// </summary>
        private void BtExport_Click(object sender, EventArgs e)
        {
            // The dialog starts in the folder of the last exported file if that file still exists.
            // Otherwise it starts in the AnalysisSettings folder under App.app.Path, which is
            // created if missing.
            string Last_ExportedAnalysisSettingFile = config.GetSetting("LastExportAnalysisSettingFile");
            if (Last_ExportedAnalysisSettingFile == "")
            {
                if (!Directory.Exists(App.app.Path + "AnalysisSettings\\"))
                    Directory.CreateDirectory(App.app.Path + "AnalysisSettings\\");
                openFileDlgOpen.InitialDirectory = App.app.Path + "AnalysisSettings\\";
            }
            else
            {
                if (File.Exists(Last_ExportedAnalysisSettingFile))
                {
                    openFileDlgOpen.InitialDirectory = Path.GetDirectoryName(Last_ExportedAnalysisSettingFile);
                }
                else
                {
                    if (!Directory.Exists(App.app.Path + "AnalysisSettings\\"))
                        Directory.CreateDirectory(App.app.Path + "AnalysisSettings\\");
                    openFileDlgOpen.InitialDirectory = App.app.Path + "AnalysisSettings\\";
                }
            }
            // An open-file dialog with CheckFileExists off is used as a save dialog, so a new file
            // name can be typed. The suggested name is "MyAnalysisSetting".
            openFileDlgOpen.Filter = "Analysis Setting File (*.asf)|*.asf";
            openFileDlgOpen.FileName = "MyAnalysisSetting";
            openFileDlgOpen.CheckFileExists = false;
            if (openFileDlgOpen.ShowDialog() == DialogResult.OK)
            {
                //寫入檔案
                Project.XMLDefaultConfig xml = new Project.XMLDefaultConfig();
                string path = openFileDlgOpen.FileName;
                // Choosing No at the overwrite prompt leaves the file and the remembered path
                // untouched.
                if (File.Exists(path))
                {
                    DialogResult yesno = MessageBox.Show(Language.GetValue("Msg", "FileExistOverWrite"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (yesno == DialogResult.No)
                        return;
                }
                // A new XMLDefaultConfig is pointed at the chosen file. It receives the same key
                // layout that btOK_Click writes to config.
                xml.SystemFilePath = openFileDlgOpen.FileName;
                for (int x = 0; x < MyAnalysisSettings.Count; x++)
                {
                    xml.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "SettingType", MyAnalysisSettings[x].SettingType);
                    xml.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "DisplayName", MyAnalysisSettings[x].DisplayName);
                    xml.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "RangeMin", MyAnalysisSettings[x].RangeMinString);
                    xml.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "RangeMax", MyAnalysisSettings[x].RangeMaxString);
                    xml.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "ConditionMin", MyAnalysisSettings[x].ConditionMinString);
                    xml.SetAnalysisSetting("AnalysisSetting" + x.ToString(), "ConditionMax", MyAnalysisSettings[x].ConditionMaxString);
                }
                // Unlike import, no try block surrounds this, so a failure in Save propagates out
                // of the handler. The path is remembered only after Save returns.
                xml.Save();
                config.SetSetting("LastExportAnalysisSettingFile", path);
                MessageBox.Show(Language.GetValue("Msg", "ExportAnalysisSettingOk"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }

        /// <summary>
        /// Replaces the list and the grid with the rules from a user-chosen .asf file. Like Load,
        /// it reads the stored strings back through the *String properties. Config rules are not
        /// written here, so the import reaches config only through OK or save.
        /// </summary>
        private void BtImport_Click(object sender, EventArgs e)
        {
            // The starting folder is chosen as in BtExport_Click, but from the last import path.
            string Last_ImportedAnalysisSettingFile = config.GetSetting("LastImportAnalysisSettingFile");
            if (Last_ImportedAnalysisSettingFile == "")
            {
                if (!Directory.Exists(App.app.Path + "AnalysisSettings\\"))
                    Directory.CreateDirectory(App.app.Path + "AnalysisSettings\\");
                openFileDlgOpen.InitialDirectory = App.app.Path + "AnalysisSettings\\";
            }
            else
            {
                if (File.Exists(Last_ImportedAnalysisSettingFile))
                {
                    openFileDlgOpen.InitialDirectory = Path.GetDirectoryName(Last_ImportedAnalysisSettingFile);
                }
                else
                {
                    if (!Directory.Exists(App.app.Path + "AnalysisSettings\\"))
                        Directory.CreateDirectory(App.app.Path + "AnalysisSettings\\");
                    openFileDlgOpen.InitialDirectory = App.app.Path + "AnalysisSettings\\";
                }
            }
            openFileDlgOpen.Filter = "Analysis Setting File (*.asf)|*.asf";
            // Preselects the last imported file, which is an empty name when none has been
            // recorded. CheckFileExists is on because only an existing file can be read.
            openFileDlgOpen.FileName = Last_ImportedAnalysisSettingFile;
            openFileDlgOpen.CheckFileExists = true;
            if (openFileDlgOpen.ShowDialog() == DialogResult.OK)
            {
                // An exception inside this block, such as a Double.Parse failure on a bad bound,
                // is shown in a message.
                try
                {
                    //讀取檔案
                    Project.XMLDefaultConfig xml = new Project.XMLDefaultConfig();
                    xml.SystemFilePath = openFileDlgOpen.FileName;
                    List<string> sets = xml.GetAnalysisSettingNames();

                    // A null names list means the file has no rules. The message is shown, and the
                    // list, the grid and the remembered path all stay unchanged.
                    if (sets == null)
                    {
                        MessageBox.Show(Language.GetValue("Msg", "NoAnalysisSettings"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // The path is remembered before the rules are parsed, so it is kept even if a
                    // bound below fails.
                    config.SetSetting("LastImportAnalysisSettingFile", openFileDlgOpen.FileName);
                    // The import replaces all current rules and does not merge them. The rules are
                    // read into a new list that takes the place of the current one once all are
                    // read, so a bad bound leaves the list and grid as they were. The grid is
                    // rebuilt from the new list so that row indexes match again.
                    List<AnalysisSettings> imported = new List<AnalysisSettings>();

                    for (int x = 0; x < sets.Count; x++)
                    {
                        AnalysisSettings temp = new AnalysisSettings();
                        temp.SettingType = xml.GetAnalysisSetting(sets[x], "SettingType");
                        temp.DisplayName = xml.GetAnalysisSetting(sets[x], "DisplayName");
                        temp.RangeMinString = xml.GetAnalysisSetting(sets[x], "RangeMin");
                        temp.RangeMaxString = xml.GetAnalysisSetting(sets[x], "RangeMax");
                        temp.ConditionMinString = xml.GetAnalysisSetting(sets[x], "ConditionMin");
                        temp.ConditionMaxString = xml.GetAnalysisSetting(sets[x], "ConditionMax");

                        imported.Add(temp);
                    }
                    // The swap happens only after every rule has parsed. A failure above therefore
                    // jumps to the catch block with MyAnalysisSettings still the old list.
                    MyAnalysisSettings = imported;

                    //顯示內容
                    dgvPreview.Rows.Clear();
                    // As in Load, Count blank rows are added and then filled by index, which
                    // restores the row-to-rule alignment for the new list.
                    dgvPreview.Rows.Add(MyAnalysisSettings.Count);
                    for (int x = 0; x < MyAnalysisSettings.Count; x++)
                    {
                        dgvPreview.Rows[x].Cells[0].Value = MyAnalysisSettings[x].DisplayName;
                        dgvPreview.Rows[x].Cells[0].Tag = MyAnalysisSettings[x].SettingType;
                        // Same formatting as Load. A rule with an unlisted type gets a row with
                        // empty Analysis and Condition cells.
                        switch (MyAnalysisSettings[x].SettingType)
                        {
                            case "Slope-Rising":
                                dgvPreview.Rows[x].Cells[1].Value = MyAnalysisSettings[x].RangeMinString + "~" + MyAnalysisSettings[x].RangeMaxString + "(°C)";
                                dgvPreview.Rows[x].Cells[2].Value = MyAnalysisSettings[x].ConditionMinString + "~" + MyAnalysisSettings[x].ConditionMaxString + "(°C/sec)";
                                break;
                            case "T-Range":
                                dgvPreview.Rows[x].Cells[1].Value = MyAnalysisSettings[x].RangeMinString + "~" + MyAnalysisSettings[x].RangeMaxString + "(°C)";
                                dgvPreview.Rows[x].Cells[2].Value = MyAnalysisSettings[x].ConditionMinString + "~" + MyAnalysisSettings[x].ConditionMaxString + "(sec)";
                                break;
                            case "Slope-Falling":
                                dgvPreview.Rows[x].Cells[1].Value = MyAnalysisSettings[x].RangeMinString + "~" + MyAnalysisSettings[x].RangeMaxString + "(°C)";
                                dgvPreview.Rows[x].Cells[2].Value = MyAnalysisSettings[x].ConditionMinString + "~" + MyAnalysisSettings[x].ConditionMaxString + "(°C/sec)";
                                break;
                            case "T-Above":
                                dgvPreview.Rows[x].Cells[1].Value = MyAnalysisSettings[x].RangeMinString + "(°C)";
                                dgvPreview.Rows[x].Cells[2].Value = MyAnalysisSettings[x].ConditionMinString + "~" + MyAnalysisSettings[x].ConditionMaxString + "(sec)";
                                break;
                            case "T-Peak":
                                dgvPreview.Rows[x].Cells[1].Value = "-";
                                dgvPreview.Rows[x].Cells[2].Value = MyAnalysisSettings[x].ConditionMinString + "~" + MyAnalysisSettings[x].ConditionMaxString + "(°C)";
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the block is reported with its message and an empty
                    // caption. The list is not touched unless the swap above was already reached.
                    MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
