namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    partial class frmLayerVisibleSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.LblInfo = new System.Windows.Forms.Label();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.tvwUserInfo = new System.Windows.Forms.TreeView();
            this.ctxUserInfo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxUserItemUseCurSettingToOther = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxItemUserUseCurSettingToAll = new System.Windows.Forms.ToolStripMenuItem();
            this.lvwModelInfo = new System.Windows.Forms.ListView();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tvwLayerInfo = new System.Windows.Forms.TreeView();
            this.btnApplay = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSaveExit = new System.Windows.Forms.Button();
            this.ctxLayerInfo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxItemLayerUseCurSettingToOther = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxItemLayerUseCurSettingToAll = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.ctxUserInfo.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.ctxLayerInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(551, 401);
            this.splitContainer1.SplitterDistance = 246;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer3.Size = new System.Drawing.Size(246, 401);
            this.splitContainer3.SplitterDistance = 126;
            this.splitContainer3.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.LblInfo);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(246, 126);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // LblInfo
            // 
            this.LblInfo.AutoSize = true;
            this.LblInfo.Location = new System.Drawing.Point(28, 22);
            this.LblInfo.Name = "LblInfo";
            this.LblInfo.Size = new System.Drawing.Size(0, 12);
            this.LblInfo.TabIndex = 0;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.tvwUserInfo);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.lvwModelInfo);
            this.splitContainer4.Size = new System.Drawing.Size(246, 271);
            this.splitContainer4.SplitterDistance = 145;
            this.splitContainer4.TabIndex = 0;
            // 
            // tvwUserInfo
            // 
            this.tvwUserInfo.ContextMenuStrip = this.ctxUserInfo;
            this.tvwUserInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwUserInfo.FullRowSelect = true;
            this.tvwUserInfo.HideSelection = false;
            this.tvwUserInfo.Location = new System.Drawing.Point(0, 0);
            this.tvwUserInfo.Name = "tvwUserInfo";
            this.tvwUserInfo.Size = new System.Drawing.Size(246, 145);
            this.tvwUserInfo.TabIndex = 2;
            this.tvwUserInfo.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvwUserInfo_NodeMouseClick);
            // 
            // ctxUserInfo
            // 
            this.ctxUserInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxUserItemUseCurSettingToOther,
            this.ctxItemUserUseCurSettingToAll});
            this.ctxUserInfo.Name = "ctxUserInfo";
            this.ctxUserInfo.Size = new System.Drawing.Size(251, 48);
            // 
            // ctxUserItemUseCurSettingToOther
            // 
            this.ctxUserItemUseCurSettingToOther.Name = "ctxUserItemUseCurSettingToOther";
            this.ctxUserItemUseCurSettingToOther.Size = new System.Drawing.Size(250, 22);
            this.ctxUserItemUseCurSettingToOther.Text = "将当前用户的设置应用到指定用户";
            this.ctxUserItemUseCurSettingToOther.Click += new System.EventHandler(this.ctxUserItemUseCurSettingToOther_Click);
            // 
            // ctxItemUserUseCurSettingToAll
            // 
            this.ctxItemUserUseCurSettingToAll.Name = "ctxItemUserUseCurSettingToAll";
            this.ctxItemUserUseCurSettingToAll.Size = new System.Drawing.Size(250, 22);
            this.ctxItemUserUseCurSettingToAll.Text = "将当前用户的设置应用到所有用户";
            this.ctxItemUserUseCurSettingToAll.Click += new System.EventHandler(this.ctxItemUserUseCurSettingToAll_Click);
            // 
            // lvwModelInfo
            // 
            this.lvwModelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwModelInfo.FullRowSelect = true;
            this.lvwModelInfo.GridLines = true;
            this.lvwModelInfo.HideSelection = false;
            this.lvwModelInfo.Location = new System.Drawing.Point(0, 0);
            this.lvwModelInfo.MultiSelect = false;
            this.lvwModelInfo.Name = "lvwModelInfo";
            this.lvwModelInfo.Size = new System.Drawing.Size(246, 122);
            this.lvwModelInfo.TabIndex = 2;
            this.lvwModelInfo.UseCompatibleStateImageBehavior = false;
            this.lvwModelInfo.Click += new System.EventHandler(this.lvwModelInfo_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tvwLayerInfo);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.btnApplay);
            this.splitContainer2.Panel2.Controls.Add(this.btnCancel);
            this.splitContainer2.Panel2.Controls.Add(this.btnSaveExit);
            this.splitContainer2.Size = new System.Drawing.Size(301, 401);
            this.splitContainer2.SplitterDistance = 344;
            this.splitContainer2.TabIndex = 0;
            // 
            // tvwLayerInfo
            // 
            this.tvwLayerInfo.CheckBoxes = true;
            this.tvwLayerInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwLayerInfo.Enabled = false;
            this.tvwLayerInfo.HideSelection = false;
            this.tvwLayerInfo.Location = new System.Drawing.Point(0, 0);
            this.tvwLayerInfo.Name = "tvwLayerInfo";
            this.tvwLayerInfo.Size = new System.Drawing.Size(301, 344);
            this.tvwLayerInfo.TabIndex = 0;
            this.tvwLayerInfo.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwLayerInfo_AfterCheck);
            // 
            // btnApplay
            // 
            this.btnApplay.Location = new System.Drawing.Point(192, 18);
            this.btnApplay.Name = "btnApplay";
            this.btnApplay.Size = new System.Drawing.Size(75, 23);
            this.btnApplay.TabIndex = 14;
            this.btnApplay.Text = "应用";
            this.btnApplay.UseVisualStyleBackColor = true;
            this.btnApplay.Click += new System.EventHandler(this.btnApplay_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(111, 18);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSaveExit
            // 
            this.btnSaveExit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSaveExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSaveExit.Location = new System.Drawing.Point(30, 18);
            this.btnSaveExit.Name = "btnSaveExit";
            this.btnSaveExit.Size = new System.Drawing.Size(75, 23);
            this.btnSaveExit.TabIndex = 12;
            this.btnSaveExit.Text = "确定";
            this.btnSaveExit.UseVisualStyleBackColor = true;
            this.btnSaveExit.Click += new System.EventHandler(this.btnSaveExit_Click);
            // 
            // ctxLayerInfo
            // 
            this.ctxLayerInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxItemLayerUseCurSettingToOther,
            this.ctxItemLayerUseCurSettingToAll});
            this.ctxLayerInfo.Name = "ctxLayerInfo";
            this.ctxLayerInfo.Size = new System.Drawing.Size(299, 48);
            // 
            // ctxItemLayerUseCurSettingToOther
            // 
            this.ctxItemLayerUseCurSettingToOther.Name = "ctxItemLayerUseCurSettingToOther";
            this.ctxItemLayerUseCurSettingToOther.Size = new System.Drawing.Size(298, 22);
            this.ctxItemLayerUseCurSettingToOther.Text = "将当前图层的设置应用于指定煤层对应图层";
            // 
            // ctxItemLayerUseCurSettingToAll
            // 
            this.ctxItemLayerUseCurSettingToAll.Name = "ctxItemLayerUseCurSettingToAll";
            this.ctxItemLayerUseCurSettingToAll.Size = new System.Drawing.Size(298, 22);
            this.ctxItemLayerUseCurSettingToAll.Text = "将当前图层的设置应用于其它煤层对应图层";
            // 
            // frmLayerVisibleSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 401);
            this.Controls.Add(this.splitContainer1);
            this.Name = "frmLayerVisibleSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户操作模式与图层可见性设置";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.frmLayerVisibleSetting_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            this.ctxUserInfo.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ctxLayerInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button btnApplay;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSaveExit;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.TreeView tvwLayerInfo;
        private System.Windows.Forms.ContextMenuStrip ctxUserInfo;
        private System.Windows.Forms.ToolStripMenuItem ctxUserItemUseCurSettingToOther;
        private System.Windows.Forms.ToolStripMenuItem ctxItemUserUseCurSettingToAll;
        private System.Windows.Forms.ContextMenuStrip ctxLayerInfo;
        private System.Windows.Forms.ToolStripMenuItem ctxItemLayerUseCurSettingToOther;
        private System.Windows.Forms.ToolStripMenuItem ctxItemLayerUseCurSettingToAll;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label LblInfo;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.TreeView tvwUserInfo;
        private System.Windows.Forms.ListView lvwModelInfo;
    }
}
