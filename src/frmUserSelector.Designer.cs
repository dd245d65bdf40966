namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    partial class frmUserSelector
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tvwUserInfo = new System.Windows.Forms.TreeView();
            this.CmdOK = new System.Windows.Forms.Button();
            this.CmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tvwUserInfo
            // 
            this.tvwUserInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvwUserInfo.HideSelection = false;
            this.tvwUserInfo.Location = new System.Drawing.Point(3, 3);
            this.tvwUserInfo.Name = "tvwUserInfo";
            this.tvwUserInfo.Size = new System.Drawing.Size(213, 319);
            this.tvwUserInfo.TabIndex = 0;
            this.tvwUserInfo.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwUserInfo_AfterSelect);
            // 
            // CmdOK
            // 
            this.CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CmdOK.Enabled = false;
            this.CmdOK.Location = new System.Drawing.Point(230, 12);
            this.CmdOK.Name = "CmdOK";
            this.CmdOK.Size = new System.Drawing.Size(81, 21);
            this.CmdOK.TabIndex = 1;
            this.CmdOK.Text = "确定";
            this.CmdOK.UseVisualStyleBackColor = true;
            // 
            // CmdCancel
            // 
            this.CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CmdCancel.Location = new System.Drawing.Point(230, 48);
            this.CmdCancel.Name = "CmdCancel";
            this.CmdCancel.Size = new System.Drawing.Size(81, 21);
            this.CmdCancel.TabIndex = 2;
            this.CmdCancel.Text = "取消";
            this.CmdCancel.UseVisualStyleBackColor = true;
            // 
            // frmUserSelector
            // 
            this.AcceptButton = this.CmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CmdCancel;
            this.ClientSize = new System.Drawing.Size(323, 325);
            this.Controls.Add(this.CmdCancel);
            this.Controls.Add(this.CmdOK);
            this.Controls.Add(this.tvwUserInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUserSelector";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请选择目标用户";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView tvwUserInfo;
        private System.Windows.Forms.Button CmdOK;
        private System.Windows.Forms.Button CmdCancel;
    }
}
