namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    partial class NavigationMapCtrl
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationMapCtrl));
            this.NavigateMapCtrl = new ESRI.ArcGIS.MapControl.AxMapControl();
            ((System.ComponentModel.ISupportInitialize)(this.NavigateMapCtrl)).BeginInit();
            this.SuspendLayout();
            // 
            // NavigateMapCtrl
            // 
            this.NavigateMapCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NavigateMapCtrl.Location = new System.Drawing.Point(0, 0);
            this.NavigateMapCtrl.Name = "NavigateMapCtrl";
            this.NavigateMapCtrl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("NavigateMapCtrl.OcxState")));
            this.NavigateMapCtrl.Size = new System.Drawing.Size(252, 237);
            this.NavigateMapCtrl.TabIndex = 0;
            // 
            // NavigationMapCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.NavigateMapCtrl);
            this.Name = "NavigationMapCtrl";
            this.Size = new System.Drawing.Size(252, 237);
            ((System.ComponentModel.ISupportInitialize)(this.NavigateMapCtrl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ESRI.ArcGIS.MapControl.AxMapControl NavigateMapCtrl;
    }
}
