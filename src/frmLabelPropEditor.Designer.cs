namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    partial class frmLabelPropEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboFieldName = new System.Windows.Forms.ComboBox();
            this.cboLayerName = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnSetTxtSym = new System.Windows.Forms.Button();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkIsLabel = new System.Windows.Forms.CheckBox();
            this.btnScaleRange = new System.Windows.Forms.Button();
            this.btnSetLabelPlacement = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboFieldName);
            this.groupBox1.Controls.Add(this.cboLayerName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(9, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(245, 72);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "图层字段";
            // 
            // cboFieldName
            // 
            this.cboFieldName.FormattingEnabled = true;
            this.cboFieldName.Location = new System.Drawing.Point(65, 43);
            this.cboFieldName.Name = "cboFieldName";
            this.cboFieldName.Size = new System.Drawing.Size(163, 20);
            this.cboFieldName.TabIndex = 3;
            this.cboFieldName.SelectedIndexChanged += new System.EventHandler(this.cboFieldName_SelectedIndexChanged);
            // 
            // cboLayerName
            // 
            this.cboLayerName.FormattingEnabled = true;
            this.cboLayerName.Location = new System.Drawing.Point(65, 14);
            this.cboLayerName.Name = "cboLayerName";
            this.cboLayerName.Size = new System.Drawing.Size(163, 20);
            this.cboLayerName.TabIndex = 3;
            this.cboLayerName.SelectedIndexChanged += new System.EventHandler(this.cboLayerName_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "字\u3000段:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "图\u3000层:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnSetTxtSym);
            this.groupBox2.Controls.Add(this.picPreview);
            this.groupBox2.Location = new System.Drawing.Point(9, 90);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(245, 72);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "标注字体";
            // 
            // btnSetTxtSym
            // 
            this.btnSetTxtSym.Location = new System.Drawing.Point(161, 27);
            this.btnSetTxtSym.Name = "btnSetTxtSym";
            this.btnSetTxtSym.Size = new System.Drawing.Size(67, 24);
            this.btnSetTxtSym.TabIndex = 1;
            this.btnSetTxtSym.Text = "设置...";
            this.btnSetTxtSym.UseVisualStyleBackColor = true;
            this.btnSetTxtSym.Click += new System.EventHandler(this.btnSetTxtSym_Click);
            // 
            // picPreview
            // 
            this.picPreview.Location = new System.Drawing.Point(8, 20);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(147, 36);
            this.picPreview.TabIndex = 0;
            this.picPreview.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkIsLabel);
            this.groupBox3.Controls.Add(this.btnScaleRange);
            this.groupBox3.Controls.Add(this.btnSetLabelPlacement);
            this.groupBox3.Location = new System.Drawing.Point(9, 168);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(245, 87);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "其他设置";
            // 
            // chkIsLabel
            // 
            this.chkIsLabel.AutoSize = true;
            this.chkIsLabel.Location = new System.Drawing.Point(8, 63);
            this.chkIsLabel.Name = "chkIsLabel";
            this.chkIsLabel.Size = new System.Drawing.Size(96, 16);
            this.chkIsLabel.TabIndex = 2;
            this.chkIsLabel.Text = "是否标注图层";
            this.chkIsLabel.UseVisualStyleBackColor = true;
            this.chkIsLabel.CheckedChanged += new System.EventHandler(this.chkIsLabel_CheckedChanged);
            // 
            // btnScaleRange
            // 
            this.btnScaleRange.Location = new System.Drawing.Point(137, 24);
            this.btnScaleRange.Name = "btnScaleRange";
            this.btnScaleRange.Size = new System.Drawing.Size(100, 24);
            this.btnScaleRange.TabIndex = 1;
            this.btnScaleRange.Text = "标注范围设置";
            this.btnScaleRange.UseVisualStyleBackColor = true;
            this.btnScaleRange.Click += new System.EventHandler(this.btnScaleRange_Click);
            // 
            // btnSetLabelPlacement
            // 
            this.btnSetLabelPlacement.Location = new System.Drawing.Point(5, 25);
            this.btnSetLabelPlacement.Name = "btnSetLabelPlacement";
            this.btnSetLabelPlacement.Size = new System.Drawing.Size(100, 24);
            this.btnSetLabelPlacement.TabIndex = 1;
            this.btnSetLabelPlacement.Text = "标注位置设置";
            this.btnSetLabelPlacement.UseVisualStyleBackColor = true;
            this.btnSetLabelPlacement.Click += new System.EventHandler(this.btnSetLabelPlacement_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(190, 266);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 20);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(116, 266);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 20);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmLabelPropEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 293);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmLabelPropEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图层标注编辑器";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cboLayerName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboFieldName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnSetTxtSym;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnSetLabelPlacement;
        private System.Windows.Forms.Button btnScaleRange;
        private System.Windows.Forms.CheckBox chkIsLabel;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
    }
}
