namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    partial class frmScaleRange
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.txtMaxScale = new System.Windows.Forms.TextBox();
            this.lblMaxScale = new System.Windows.Forms.Label();
            this.txtMinScale = new System.Windows.Forms.TextBox();
            this.lblMinScale = new System.Windows.Forms.Label();
            this.chkUseLayerRange = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(220, 146);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 20);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(146, 146);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 20);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblNote);
            this.groupBox1.Controls.Add(this.txtMaxScale);
            this.groupBox1.Controls.Add(this.lblMaxScale);
            this.groupBox1.Controls.Add(this.txtMinScale);
            this.groupBox1.Controls.Add(this.lblMinScale);
            this.groupBox1.Controls.Add(this.chkUseLayerRange);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(268, 128);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "标注显示比例尺范围";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(16, 104);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(161, 12);
            this.lblNote.TabIndex = 5;
            this.lblNote.Text = "(比例尺为0时表示不加限制)";
            // 
            // txtMaxScale
            // 
            this.txtMaxScale.Location = new System.Drawing.Point(130, 73);
            this.txtMaxScale.Name = "txtMaxScale";
            this.txtMaxScale.Size = new System.Drawing.Size(124, 21);
            this.txtMaxScale.TabIndex = 4;
            this.txtMaxScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMaxScale
            // 
            this.lblMaxScale.AutoSize = true;
            this.lblMaxScale.Location = new System.Drawing.Point(16, 77);
            this.lblMaxScale.Name = "lblMaxScale";
            this.lblMaxScale.Size = new System.Drawing.Size(107, 12);
            this.lblMaxScale.TabIndex = 3;
            this.lblMaxScale.Text = "放大超过(最大) 1:";
            // 
            // txtMinScale
            // 
            this.txtMinScale.Location = new System.Drawing.Point(130, 45);
            this.txtMinScale.Name = "txtMinScale";
            this.txtMinScale.Size = new System.Drawing.Size(124, 21);
            this.txtMinScale.TabIndex = 2;
            this.txtMinScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMinScale
            // 
            this.lblMinScale.AutoSize = true;
            this.lblMinScale.Location = new System.Drawing.Point(16, 49);
            this.lblMinScale.Name = "lblMinScale";
            this.lblMinScale.Size = new System.Drawing.Size(107, 12);
            this.lblMinScale.TabIndex = 1;
            this.lblMinScale.Text = "缩小超过(最小) 1:";
            // 
            // chkUseLayerRange
            // 
            this.chkUseLayerRange.AutoSize = true;
            this.chkUseLayerRange.Location = new System.Drawing.Point(18, 20);
            this.chkUseLayerRange.Name = "chkUseLayerRange";
            this.chkUseLayerRange.Size = new System.Drawing.Size(180, 16);
            this.chkUseLayerRange.TabIndex = 0;
            this.chkUseLayerRange.Text = "使用与图层相同的比例尺范围";
            this.chkUseLayerRange.UseVisualStyleBackColor = true;
            this.chkUseLayerRange.CheckedChanged += new System.EventHandler(this.chkUseLayerRange_CheckedChanged);
            // 
            // frmScaleRange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 174);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmScaleRange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "标注比例尺范围";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.TextBox txtMaxScale;
        private System.Windows.Forms.Label lblMaxScale;
        private System.Windows.Forms.TextBox txtMinScale;
        private System.Windows.Forms.Label lblMinScale;
        private System.Windows.Forms.CheckBox chkUseLayerRange;
    }
}
