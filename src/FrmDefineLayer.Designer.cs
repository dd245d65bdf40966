namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    partial class FrmDefineLayer
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDefineLayer));
            this.LabLayerName = new System.Windows.Forms.Label();
            this.CmbLayersName = new System.Windows.Forms.ComboBox();
            this.GrpSearch = new System.Windows.Forms.GroupBox();
            this.ChkLockSqltext = new System.Windows.Forms.CheckBox();
            this.BtnClear = new System.Windows.Forms.Button();
            this.BtnQuerryInfo = new System.Windows.Forms.Button();
            this.BtnSearch = new System.Windows.Forms.Button();
            this.RTxtSql = new System.Windows.Forms.RichTextBox();
            this.BtnAddSql = new System.Windows.Forms.Button();
            this.CmbFieldCompare = new System.Windows.Forms.ComboBox();
            this.CmbValue = new System.Windows.Forms.ComboBox();
            this.CmbCompare = new System.Windows.Forms.ComboBox();
            this.CmbFieldsName = new System.Windows.Forms.ComboBox();
            this.BtnExit = new System.Windows.Forms.Button();
            this.CmbCoalseamsName = new System.Windows.Forms.ComboBox();
            this.LabCoalseam = new System.Windows.Forms.Label();
            this.GrpQuickSet = new System.Windows.Forms.GroupBox();
            this.ChkCField = new System.Windows.Forms.CheckBox();
            this.ChkVLayer = new System.Windows.Forms.CheckBox();
            this.ChkQuickSet = new System.Windows.Forms.CheckBox();
            this.RightButton = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tlmZoomToFeature = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.MapDeFineLayer = new ESRI.ArcGIS.MapControl.AxMapControl();
            this.GrpSearch.SuspendLayout();
            this.GrpQuickSet.SuspendLayout();
            this.RightButton.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MapDeFineLayer)).BeginInit();
            this.SuspendLayout();
            // 
            // LabLayerName
            // 
            this.LabLayerName.AutoSize = true;
            this.LabLayerName.Location = new System.Drawing.Point(8, 47);
            this.LabLayerName.Name = "LabLayerName";
            this.LabLayerName.Size = new System.Drawing.Size(35, 12);
            this.LabLayerName.TabIndex = 11;
            this.LabLayerName.Text = "图层:";
            // 
            // CmbLayersName
            // 
            this.CmbLayersName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbLayersName.FormattingEnabled = true;
            this.CmbLayersName.Location = new System.Drawing.Point(42, 43);
            this.CmbLayersName.Name = "CmbLayersName";
            this.CmbLayersName.Size = new System.Drawing.Size(316, 20);
            this.CmbLayersName.TabIndex = 2;
            this.CmbLayersName.SelectedIndexChanged += new System.EventHandler(this.CmbLayersName_SelectedIndexChanged);
            // 
            // GrpSearch
            // 
            this.GrpSearch.Controls.Add(this.ChkLockSqltext);
            this.GrpSearch.Controls.Add(this.BtnClear);
            this.GrpSearch.Controls.Add(this.BtnQuerryInfo);
            this.GrpSearch.Controls.Add(this.BtnSearch);
            this.GrpSearch.Controls.Add(this.RTxtSql);
            this.GrpSearch.Controls.Add(this.BtnAddSql);
            this.GrpSearch.Controls.Add(this.CmbFieldCompare);
            this.GrpSearch.Controls.Add(this.CmbValue);
            this.GrpSearch.Controls.Add(this.CmbCompare);
            this.GrpSearch.Controls.Add(this.CmbFieldsName);
            this.GrpSearch.Location = new System.Drawing.Point(9, 78);
            this.GrpSearch.Name = "GrpSearch";
            this.GrpSearch.Size = new System.Drawing.Size(501, 121);
            this.GrpSearch.TabIndex = 3;
            this.GrpSearch.TabStop = false;
            this.GrpSearch.Text = "定义查询条件";
            // 
            // ChkLockSqltext
            // 
            this.ChkLockSqltext.AutoSize = true;
            this.ChkLockSqltext.Checked = true;
            this.ChkLockSqltext.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkLockSqltext.Location = new System.Drawing.Point(439, 19);
            this.ChkLockSqltext.Name = "ChkLockSqltext";
            this.ChkLockSqltext.Size = new System.Drawing.Size(48, 16);
            this.ChkLockSqltext.TabIndex = 9;
            this.ChkLockSqltext.Text = "锁定";
            this.ChkLockSqltext.CheckedChanged += new System.EventHandler(this.ChkLockSqltext_CheckedChanged);
            // 
            // BtnClear
            // 
            this.BtnClear.Location = new System.Drawing.Point(437, 67);
            this.BtnClear.Name = "BtnClear";
            this.BtnClear.Size = new System.Drawing.Size(58, 22);
            this.BtnClear.TabIndex = 7;
            this.BtnClear.Text = "清空";
            this.BtnClear.Click += new System.EventHandler(this.BtnClear_Click);
            // 
            // BtnQuerryInfo
            // 
            this.BtnQuerryInfo.Location = new System.Drawing.Point(437, 41);
            this.BtnQuerryInfo.Name = "BtnQuerryInfo";
            this.BtnQuerryInfo.Size = new System.Drawing.Size(58, 22);
            this.BtnQuerryInfo.TabIndex = 6;
            this.BtnQuerryInfo.Text = "语法...";
            this.BtnQuerryInfo.Click += new System.EventHandler(this.BtnQuerryInfo_Click);
            // 
            // BtnSearch
            // 
            this.BtnSearch.Location = new System.Drawing.Point(437, 93);
            this.BtnSearch.Name = "BtnSearch";
            this.BtnSearch.Size = new System.Drawing.Size(58, 22);
            this.BtnSearch.TabIndex = 8;
            this.BtnSearch.Text = "确定↓";
            this.BtnSearch.Click += new System.EventHandler(this.BtnSearch_Click);
            // 
            // RTxtSql
            // 
            this.RTxtSql.Location = new System.Drawing.Point(166, 15);
            this.RTxtSql.MaxLength = 2000;
            this.RTxtSql.Name = "RTxtSql";
            this.RTxtSql.ReadOnly = true;
            this.RTxtSql.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.RTxtSql.Size = new System.Drawing.Size(265, 98);
            this.RTxtSql.TabIndex = 5;
            this.RTxtSql.Text = "";
            this.RTxtSql.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RTxtSql_KeyPress);
            this.RTxtSql.TextChanged += new System.EventHandler(this.RTxtSql_TextChanged);
            // 
            // BtnAddSql
            // 
            this.BtnAddSql.Location = new System.Drawing.Point(80, 93);
            this.BtnAddSql.Name = "BtnAddSql";
            this.BtnAddSql.Size = new System.Drawing.Size(80, 22);
            this.BtnAddSql.TabIndex = 4;
            this.BtnAddSql.Text = "添加条件 >>";
            this.BtnAddSql.Click += new System.EventHandler(this.BtnAddSql_Click);
            // 
            // CmbFieldCompare
            // 
            this.CmbFieldCompare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbFieldCompare.FormattingEnabled = true;
            this.CmbFieldCompare.Location = new System.Drawing.Point(13, 93);
            this.CmbFieldCompare.Name = "CmbFieldCompare";
            this.CmbFieldCompare.Size = new System.Drawing.Size(61, 20);
            this.CmbFieldCompare.TabIndex = 3;
            // 
            // CmbValue
            // 
            this.CmbValue.FormattingEnabled = true;
            this.CmbValue.Location = new System.Drawing.Point(12, 67);
            this.CmbValue.Name = "CmbValue";
            this.CmbValue.Size = new System.Drawing.Size(148, 20);
            this.CmbValue.TabIndex = 2;
            // 
            // CmbCompare
            // 
            this.CmbCompare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbCompare.FormattingEnabled = true;
            this.CmbCompare.Location = new System.Drawing.Point(12, 41);
            this.CmbCompare.Name = "CmbCompare";
            this.CmbCompare.Size = new System.Drawing.Size(62, 20);
            this.CmbCompare.TabIndex = 1;
            this.CmbCompare.SelectedIndexChanged += new System.EventHandler(this.CmbCompare_SelectedIndexChanged);
            // 
            // CmbFieldsName
            // 
            this.CmbFieldsName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbFieldsName.FormattingEnabled = true;
            this.CmbFieldsName.Location = new System.Drawing.Point(12, 15);
            this.CmbFieldsName.Name = "CmbFieldsName";
            this.CmbFieldsName.Size = new System.Drawing.Size(148, 20);
            this.CmbFieldsName.TabIndex = 0;
            this.CmbFieldsName.SelectedIndexChanged += new System.EventHandler(this.CmbFieldsName_SelectedIndexChanged);
            // 
            // BtnExit
            // 
            this.BtnExit.Location = new System.Drawing.Point(426, 205);
            this.BtnExit.Name = "BtnExit";
            this.BtnExit.Size = new System.Drawing.Size(70, 22);
            this.BtnExit.TabIndex = 7;
            this.BtnExit.Text = "关闭";
            this.BtnExit.Click += new System.EventHandler(this.BtnExit_Click);
            // 
            // CmbCoalseamsName
            // 
            this.CmbCoalseamsName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbCoalseamsName.FormattingEnabled = true;
            this.CmbCoalseamsName.Location = new System.Drawing.Point(42, 11);
            this.CmbCoalseamsName.Name = "CmbCoalseamsName";
            this.CmbCoalseamsName.Size = new System.Drawing.Size(316, 20);
            this.CmbCoalseamsName.TabIndex = 1;
            this.CmbCoalseamsName.SelectedIndexChanged += new System.EventHandler(this.CmbCoalseamsName_SelectedIndexChanged);
            // 
            // LabCoalseam
            // 
            this.LabCoalseam.AutoSize = true;
            this.LabCoalseam.Location = new System.Drawing.Point(8, 15);
            this.LabCoalseam.Name = "LabCoalseam";
            this.LabCoalseam.Size = new System.Drawing.Size(35, 12);
            this.LabCoalseam.TabIndex = 10;
            this.LabCoalseam.Text = "煤层:";
            // 
            // GrpQuickSet
            // 
            this.GrpQuickSet.Controls.Add(this.ChkCField);
            this.GrpQuickSet.Controls.Add(this.ChkVLayer);
            this.GrpQuickSet.Controls.Add(this.ChkQuickSet);
            this.GrpQuickSet.Location = new System.Drawing.Point(365, 3);
            this.GrpQuickSet.Name = "GrpQuickSet";
            this.GrpQuickSet.Size = new System.Drawing.Size(145, 73);
            this.GrpQuickSet.TabIndex = 8;
            this.GrpQuickSet.TabStop = false;
            this.GrpQuickSet.Text = "快速设置";
            // 
            // ChkCField
            // 
            this.ChkCField.AutoSize = true;
            this.ChkCField.Checked = true;
            this.ChkCField.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkCField.Location = new System.Drawing.Point(17, 44);
            this.ChkCField.Name = "ChkCField";
            this.ChkCField.Size = new System.Drawing.Size(108, 16);
            this.ChkCField.TabIndex = 2;
            this.ChkCField.Text = "只对自定义字段";
            this.ChkCField.CheckedChanged += new System.EventHandler(this.CmbLayersName_SelectedIndexChanged);
            // 
            // ChkVLayer
            // 
            this.ChkVLayer.AutoSize = true;
            this.ChkVLayer.Checked = true;
            this.ChkVLayer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkVLayer.Location = new System.Drawing.Point(17, 20);
            this.ChkVLayer.Name = "ChkVLayer";
            this.ChkVLayer.Size = new System.Drawing.Size(96, 16);
            this.ChkVLayer.TabIndex = 1;
            this.ChkVLayer.Text = "只对可见图层";
            this.ChkVLayer.CheckedChanged += new System.EventHandler(this.CmbCoalseamsName_SelectedIndexChanged);
            // 
            // ChkQuickSet
            // 
            this.ChkQuickSet.AutoSize = true;
            this.ChkQuickSet.Checked = true;
            this.ChkQuickSet.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkQuickSet.Location = new System.Drawing.Point(83, 10);
            this.ChkQuickSet.Name = "ChkQuickSet";
            this.ChkQuickSet.Size = new System.Drawing.Size(48, 16);
            this.ChkQuickSet.TabIndex = 0;
            this.ChkQuickSet.Text = "启用";
            this.ChkQuickSet.Visible = false;
            this.ChkQuickSet.CheckedChanged += new System.EventHandler(this.CmbCoalseamsName_SelectedIndexChanged);
            // 
            // RightButton
            // 
            this.RightButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlmZoomToFeature});
            this.RightButton.Name = "RightButton";
            this.RightButton.Size = new System.Drawing.Size(135, 26);
            // 
            // tlmZoomToFeature
            // 
            this.tlmZoomToFeature.Name = "tlmZoomToFeature";
            this.tlmZoomToFeature.Size = new System.Drawing.Size(134, 22);
            this.tlmZoomToFeature.Text = "定位到图元";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.MapDeFineLayer, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(633, 504);
            this.tableLayoutPanel1.TabIndex = 12;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.GrpSearch);
            this.panel1.Controls.Add(this.LabLayerName);
            this.panel1.Controls.Add(this.GrpQuickSet);
            this.panel1.Controls.Add(this.CmbLayersName);
            this.panel1.Controls.Add(this.CmbCoalseamsName);
            this.panel1.Controls.Add(this.BtnExit);
            this.panel1.Controls.Add(this.LabCoalseam);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(627, 234);
            this.panel1.TabIndex = 0;
            // 
            // MapDeFineLayer
            // 
            this.MapDeFineLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MapDeFineLayer.Location = new System.Drawing.Point(3, 243);
            this.MapDeFineLayer.Name = "MapDeFineLayer";
            this.MapDeFineLayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("MapDeFineLayer.OcxState")));
            this.MapDeFineLayer.Size = new System.Drawing.Size(627, 258);
            this.MapDeFineLayer.TabIndex = 1;
            // 
            // FrmDefineLayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(633, 504);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmDefineLayer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图层图元显示定义";
            this.GrpSearch.ResumeLayout(false);
            this.GrpSearch.PerformLayout();
            this.GrpQuickSet.ResumeLayout(false);
            this.GrpQuickSet.PerformLayout();
            this.RightButton.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MapDeFineLayer)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LabLayerName;
        private System.Windows.Forms.ComboBox CmbLayersName;
        private System.Windows.Forms.GroupBox GrpSearch;
        private System.Windows.Forms.Button BtnExit;
        private System.Windows.Forms.ComboBox CmbCoalseamsName;
        private System.Windows.Forms.Label LabCoalseam;
        private System.Windows.Forms.GroupBox GrpQuickSet;
        private System.Windows.Forms.CheckBox ChkQuickSet;
        private System.Windows.Forms.CheckBox ChkCField;
        private System.Windows.Forms.CheckBox ChkVLayer;
        private System.Windows.Forms.ComboBox CmbCompare;
        private System.Windows.Forms.ComboBox CmbFieldsName;
        private System.Windows.Forms.ComboBox CmbFieldCompare;
        private System.Windows.Forms.ComboBox CmbValue;
        private System.Windows.Forms.Button BtnAddSql;
        private System.Windows.Forms.Button BtnSearch;
        private System.Windows.Forms.RichTextBox RTxtSql;
        private System.Windows.Forms.Button BtnQuerryInfo;
        private System.Windows.Forms.Button BtnClear;
        private System.Windows.Forms.CheckBox ChkLockSqltext;
        private System.Windows.Forms.ContextMenuStrip RightButton;
        private System.Windows.Forms.ToolStripMenuItem tlmZoomToFeature;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private ESRI.ArcGIS.MapControl.AxMapControl MapDeFineLayer;
    }
}
