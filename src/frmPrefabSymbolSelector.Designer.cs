namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    partial class frmPrefabSymbolSelector
    {
        private System.Windows.Forms.ToolStripContainer ttscMain;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbLargeIcon;
        private System.Windows.Forms.ToolStripButton tsbSmallIcon;
        private System.Windows.Forms.ToolStripButton tsbDetails;
        private System.Windows.Forms.SplitContainer spcMain;
        private System.Windows.Forms.ListView lvwSymbolInfo;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ImageList imgListLargeIcon;
        private System.Windows.Forms.ImageList imgListSmallIcon;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.PictureBox picTemp;
        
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
            this.ttscMain = new System.Windows.Forms.ToolStripContainer();
            this.spcMain = new System.Windows.Forms.SplitContainer();
            this.lvwSymbolInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.picTemp = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbLargeIcon = new System.Windows.Forms.ToolStripButton();
            this.tsbSmallIcon = new System.Windows.Forms.ToolStripButton();
            this.tsbDetails = new System.Windows.Forms.ToolStripButton();
            this.imgListLargeIcon = new System.Windows.Forms.ImageList(this.components);
            this.imgListSmallIcon = new System.Windows.Forms.ImageList(this.components);
            this.ttscMain.ContentPanel.SuspendLayout();
            this.ttscMain.TopToolStripPanel.SuspendLayout();
            this.ttscMain.SuspendLayout();
            this.spcMain.Panel1.SuspendLayout();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTemp)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ttscMain
            // 
            // 
            // ttscMain.ContentPanel
            // 
            this.ttscMain.ContentPanel.Controls.Add(this.spcMain);
            this.ttscMain.ContentPanel.Size = new System.Drawing.Size(504, 317);
            this.ttscMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttscMain.Location = new System.Drawing.Point(0, 0);
            this.ttscMain.Name = "ttscMain";
            this.ttscMain.Size = new System.Drawing.Size(504, 342);
            this.ttscMain.TabIndex = 0;
            this.ttscMain.Text = "toolStripContainer1";
            // 
            // ttscMain.TopToolStripPanel
            // 
            this.ttscMain.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // spcMain
            // 
            this.spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.spcMain.Location = new System.Drawing.Point(0, 0);
            this.spcMain.Name = "spcMain";
            this.spcMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcMain.Panel1
            // 
            this.spcMain.Panel1.Controls.Add(this.lvwSymbolInfo);
            // 
            // spcMain.Panel2
            // 
            this.spcMain.Panel2.Controls.Add(this.picTemp);
            this.spcMain.Panel2.Controls.Add(this.btnCancel);
            this.spcMain.Panel2.Controls.Add(this.btnOK);
            this.spcMain.Size = new System.Drawing.Size(504, 317);
            this.spcMain.SplitterDistance = 260;
            this.spcMain.TabIndex = 0;
            // 
            // lvwSymbolInfo
            // 
            this.lvwSymbolInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvwSymbolInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwSymbolInfo.FullRowSelect = true;
            this.lvwSymbolInfo.HideSelection = false;
            this.lvwSymbolInfo.Location = new System.Drawing.Point(0, 0);
            this.lvwSymbolInfo.MultiSelect = false;
            this.lvwSymbolInfo.Name = "lvwSymbolInfo";
            this.lvwSymbolInfo.Size = new System.Drawing.Size(504, 260);
            this.lvwSymbolInfo.TabIndex = 1;
            this.lvwSymbolInfo.UseCompatibleStateImageBehavior = false;
            this.lvwSymbolInfo.DoubleClick += new System.EventHandler(this.lvwSymbolInfo_DoubleClick);
            this.lvwSymbolInfo.Click += new System.EventHandler(this.lvwSymbolInfo_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "名称";
            this.columnHeader1.Width = 183;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "类别";
            this.columnHeader2.Width = 80;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "类型";
            this.columnHeader3.Width = 100;
            // 
            // picTemp
            // 
            this.picTemp.Enabled = false;
            this.picTemp.Location = new System.Drawing.Point(12, -21);
            this.picTemp.Name = "picTemp";
            this.picTemp.Size = new System.Drawing.Size(64, 64);
            this.picTemp.TabIndex = 2;
            this.picTemp.TabStop = false;
            this.picTemp.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(255, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(174, 15);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbLargeIcon,
            this.tsbSmallIcon,
            this.tsbDetails});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(183, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tsbLargeIcon
            // 
            this.tsbLargeIcon.Checked = true;
            this.tsbLargeIcon.CheckOnClick = true;
            this.tsbLargeIcon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbLargeIcon.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.大图标显示;
            this.tsbLargeIcon.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbLargeIcon.Name = "tsbLargeIcon";
            this.tsbLargeIcon.Size = new System.Drawing.Size(61, 22);
            this.tsbLargeIcon.Text = "大图标";
            this.tsbLargeIcon.Click += new System.EventHandler(this.tsbLargeIcon_Click);
            // 
            // tsbSmallIcon
            // 
            this.tsbSmallIcon.CheckOnClick = true;
            this.tsbSmallIcon.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.小图标;
            this.tsbSmallIcon.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbSmallIcon.Name = "tsbSmallIcon";
            this.tsbSmallIcon.Size = new System.Drawing.Size(61, 22);
            this.tsbSmallIcon.Text = "小图标";
            this.tsbSmallIcon.Click += new System.EventHandler(this.tsbSmallIcon_Click);
            // 
            // tsbDetails
            // 
            this.tsbDetails.CheckOnClick = true;
            this.tsbDetails.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.详细信息;
            this.tsbDetails.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDetails.Name = "tsbDetails";
            this.tsbDetails.Size = new System.Drawing.Size(49, 22);
            this.tsbDetails.Text = "明细";
            this.tsbDetails.Click += new System.EventHandler(this.tsbDetails_Click);
            // 
            // imgListLargeIcon
            // 
            this.imgListLargeIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imgListLargeIcon.ImageSize = new System.Drawing.Size(64, 64);
            this.imgListLargeIcon.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imgListSmallIcon
            // 
            this.imgListSmallIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imgListSmallIcon.ImageSize = new System.Drawing.Size(32, 32);
            this.imgListSmallIcon.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // frmPrefabSymbolSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 342);
            this.Controls.Add(this.ttscMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPrefabSymbolSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "煤矿行业预制符号选择器";
            this.Load += new System.EventHandler(this.frmPrefabSymbolSelector_Load);
            this.ttscMain.ContentPanel.ResumeLayout(false);
            this.ttscMain.TopToolStripPanel.ResumeLayout(false);
            this.ttscMain.TopToolStripPanel.PerformLayout();
            this.ttscMain.ResumeLayout(false);
            this.ttscMain.PerformLayout();
            this.spcMain.Panel1.ResumeLayout(false);
            this.spcMain.Panel2.ResumeLayout(false);
            this.spcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picTemp)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
