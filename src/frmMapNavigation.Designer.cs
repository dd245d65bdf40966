namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    partial class frmMapNavigation
    {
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
            this.navigationMapCtrl1 = new IXVOTEC.MSRP.MapLayerManagerLib.NavigationMapCtrl();
            this.SuspendLayout();
            // 
            // navigationMapCtrl1
            // 
            this.navigationMapCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigationMapCtrl1.Location = new System.Drawing.Point(0, 0);
            this.navigationMapCtrl1.Name = "navigationMapCtrl1";
            this.navigationMapCtrl1.Size = new System.Drawing.Size(164, 221);
            this.navigationMapCtrl1.TabIndex = 0;
            // 
            // frmMapNavigation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(164, 221);
            this.Controls.Add(this.navigationMapCtrl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmMapNavigation";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "导航图";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMapNavigation_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private NavigationMapCtrl navigationMapCtrl1;
        private System.ComponentModel.IContainer components = null;
    }
}
