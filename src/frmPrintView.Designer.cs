namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    partial class frmPrintView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  清理所有正在使用的资源。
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrintView));
            this.pageLayoutPrintView = new ESRI.ArcGIS.PageLayoutControl.AxPageLayoutControl();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolbtPrintSet = new System.Windows.Forms.ToolStripButton();
            this.toolbtPrint = new System.Windows.Forms.ToolStripButton();
            this.toolbtSaveAsPic = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolCboZoomToPercent = new System.Windows.Forms.ToolStripComboBox();
            this.dlgPrint = new System.Windows.Forms.PrintDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pageLayoutPrintView)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pageLayoutPrintView
            // 
            this.pageLayoutPrintView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageLayoutPrintView.Location = new System.Drawing.Point(0, 0);
            this.pageLayoutPrintView.Name = "pageLayoutPrintView";
            this.pageLayoutPrintView.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pageLayoutPrintView.OcxState")));
            this.pageLayoutPrintView.Size = new System.Drawing.Size(590, 440);
            this.pageLayoutPrintView.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbtPrintSet,
            this.toolbtPrint,
            this.toolbtSaveAsPic,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.toolCboZoomToPercent});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(590, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolbtPrintSet
            // 
            this.toolbtPrintSet.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.PrintPreview;
            this.toolbtPrintSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtPrintSet.Name = "toolbtPrintSet";
            this.toolbtPrintSet.Size = new System.Drawing.Size(73, 22);
            this.toolbtPrintSet.Text = "打印设置";
            this.toolbtPrintSet.Click += new System.EventHandler(this.toolbtPrintSet_Click);
            // 
            // toolbtPrint
            // 
            this.toolbtPrint.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.PrintSetup;
            this.toolbtPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtPrint.Name = "toolbtPrint";
            this.toolbtPrint.Size = new System.Drawing.Size(49, 22);
            this.toolbtPrint.Text = "打印";
            this.toolbtPrint.Click += new System.EventHandler(this.toolbtPrint_Click);
            // 
            // toolbtSaveAsPic
            // 
            this.toolbtSaveAsPic.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.另存为;
            this.toolbtSaveAsPic.ImageTransparentColor = System.Drawing.Color.Silver;
            this.toolbtSaveAsPic.Name = "toolbtSaveAsPic";
            this.toolbtSaveAsPic.Size = new System.Drawing.Size(49, 22);
            this.toolbtSaveAsPic.Text = "图片";
            this.toolbtSaveAsPic.Click += new System.EventHandler(this.toolbtSaveAsPic_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(53, 22);
            this.toolStripLabel1.Text = "显示比例";
            // 
            // toolCboZoomToPercent
            // 
            this.toolCboZoomToPercent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolCboZoomToPercent.Name = "toolCboZoomToPercent";
            this.toolCboZoomToPercent.Size = new System.Drawing.Size(121, 25);
            this.toolCboZoomToPercent.SelectedIndexChanged += new System.EventHandler(this.toolCboZoomToPercent_Click);
            // 
            // frmPrintView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 440);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.pageLayoutPrintView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPrintView";
            this.Text = "打印预览";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmPrintView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pageLayoutPrintView)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ESRI.ArcGIS.PageLayoutControl.AxPageLayoutControl pageLayoutPrintView;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolbtPrint;
        private System.Windows.Forms.ToolStripButton toolbtPrintSet;
        private System.Windows.Forms.ToolStripButton toolbtSaveAsPic;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox toolCboZoomToPercent;
        private System.Windows.Forms.PrintDialog dlgPrint;
    }
}
