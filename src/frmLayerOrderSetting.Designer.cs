namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    partial class frmLayerOrderSetting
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.spcMain = new System.Windows.Forms.SplitContainer();
            this.btnMoveBottom = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveTop = new System.Windows.Forms.Button();
            this.lvwLayerInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.ctmJustLayerOrder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctmItemMoveTop = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmItemMoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmItemMoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmItemMoveBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.spcMain.Panel1.SuspendLayout();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            this.ctmJustLayerOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcMain
            // 
            this.spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMain.Location = new System.Drawing.Point(0, 0);
            this.spcMain.Name = "spcMain";
            this.spcMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcMain.Panel1
            // 
            this.spcMain.Panel1.Controls.Add(this.btnMoveBottom);
            this.spcMain.Panel1.Controls.Add(this.btnMoveDown);
            this.spcMain.Panel1.Controls.Add(this.btnMoveUp);
            this.spcMain.Panel1.Controls.Add(this.btnMoveTop);
            this.spcMain.Panel1.Controls.Add(this.lvwLayerInfo);
            // 
            // spcMain.Panel2
            // 
            this.spcMain.Panel2.Controls.Add(this.btnCancel);
            this.spcMain.Panel2.Controls.Add(this.btnOK);
            this.spcMain.Size = new System.Drawing.Size(493, 351);
            this.spcMain.SplitterDistance = 277;
            this.spcMain.TabIndex = 0;
            // 
            // btnMoveBottom
            // 
            this.btnMoveBottom.Location = new System.Drawing.Point(430, 177);
            this.btnMoveBottom.Name = "btnMoveBottom";
            this.btnMoveBottom.Size = new System.Drawing.Size(50, 23);
            this.btnMoveBottom.TabIndex = 5;
            this.btnMoveBottom.Text = "最底层";
            this.btnMoveBottom.UseVisualStyleBackColor = true;
            this.btnMoveBottom.Click += new System.EventHandler(this.btnMoveBottom_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Location = new System.Drawing.Point(430, 131);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(50, 23);
            this.btnMoveDown.TabIndex = 4;
            this.btnMoveDown.Text = "下移";
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Location = new System.Drawing.Point(430, 85);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(50, 23);
            this.btnMoveUp.TabIndex = 3;
            this.btnMoveUp.Text = "上移";
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveTop
            // 
            this.btnMoveTop.Location = new System.Drawing.Point(430, 39);
            this.btnMoveTop.Name = "btnMoveTop";
            this.btnMoveTop.Size = new System.Drawing.Size(50, 23);
            this.btnMoveTop.TabIndex = 2;
            this.btnMoveTop.Text = "最顶层";
            this.btnMoveTop.UseVisualStyleBackColor = true;
            this.btnMoveTop.Click += new System.EventHandler(this.btnMoveTop_Click);
            // 
            // lvwLayerInfo
            // 
            this.lvwLayerInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvwLayerInfo.ContextMenuStrip = this.ctmJustLayerOrder;
            this.lvwLayerInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvwLayerInfo.FullRowSelect = true;
            this.lvwLayerInfo.GridLines = true;
            this.lvwLayerInfo.HideSelection = false;
            this.lvwLayerInfo.Location = new System.Drawing.Point(0, 0);
            this.lvwLayerInfo.MultiSelect = false;
            this.lvwLayerInfo.Name = "lvwLayerInfo";
            this.lvwLayerInfo.ShowGroups = false;
            this.lvwLayerInfo.Size = new System.Drawing.Size(410, 277);
            this.lvwLayerInfo.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwLayerInfo.TabIndex = 1;
            this.lvwLayerInfo.UseCompatibleStateImageBehavior = false;
            this.lvwLayerInfo.View = System.Windows.Forms.View.Details;
            this.lvwLayerInfo.SelectedIndexChanged += new System.EventHandler(this.lvwLayerInfo_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "显示序号";
            this.columnHeader1.Width = 88;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "图层中文名称";
            this.columnHeader2.Width = 185;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "图层自定义名称";
            this.columnHeader3.Width = 147;
            // 
            // ctmJustLayerOrder
            // 
            this.ctmJustLayerOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmItemMoveTop,
            this.ctmItemMoveUp,
            this.ctmItemMoveDown,
            this.ctmItemMoveBottom});
            this.ctmJustLayerOrder.Name = "ctmJustLayerOrder";
            this.ctmJustLayerOrder.Size = new System.Drawing.Size(107, 92);
            this.ctmJustLayerOrder.Opening += new System.ComponentModel.CancelEventHandler(this.ctmJustLayerOrder_Opening);
            // 
            // ctmItemMoveTop
            // 
            this.ctmItemMoveTop.Name = "ctmItemMoveTop";
            this.ctmItemMoveTop.Size = new System.Drawing.Size(106, 22);
            this.ctmItemMoveTop.Text = "最顶层";
            this.ctmItemMoveTop.Click += new System.EventHandler(this.btnMoveTop_Click);
            // 
            // ctmItemMoveUp
            // 
            this.ctmItemMoveUp.Name = "ctmItemMoveUp";
            this.ctmItemMoveUp.Size = new System.Drawing.Size(106, 22);
            this.ctmItemMoveUp.Text = "上移";
            this.ctmItemMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // ctmItemMoveDown
            // 
            this.ctmItemMoveDown.Name = "ctmItemMoveDown";
            this.ctmItemMoveDown.Size = new System.Drawing.Size(106, 22);
            this.ctmItemMoveDown.Text = "下移";
            this.ctmItemMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // ctmItemMoveBottom
            // 
            this.ctmItemMoveBottom.Name = "ctmItemMoveBottom";
            this.ctmItemMoveBottom.Size = new System.Drawing.Size(106, 22);
            this.ctmItemMoveBottom.Text = "最底层";
            this.ctmItemMoveBottom.Click += new System.EventHandler(this.btnMoveBottom_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(261, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(157, 24);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmLayerOrderSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(493, 351);
            this.Controls.Add(this.spcMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLayerOrderSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置图层显示顺序";
            this.Load += new System.EventHandler(this.frmLayerOrderSetting_Load);
            this.spcMain.Panel1.ResumeLayout(false);
            this.spcMain.Panel2.ResumeLayout(false);
            this.spcMain.ResumeLayout(false);
            this.ctmJustLayerOrder.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer spcMain;
        private System.Windows.Forms.ListView lvwLayerInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ContextMenuStrip ctmJustLayerOrder;
        private System.Windows.Forms.ToolStripMenuItem ctmItemMoveTop;
        private System.Windows.Forms.ToolStripMenuItem ctmItemMoveUp;
        private System.Windows.Forms.ToolStripMenuItem ctmItemMoveDown;
        private System.Windows.Forms.ToolStripMenuItem ctmItemMoveBottom;
        private System.Windows.Forms.Button btnMoveBottom;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Button btnMoveTop;
    }
}
