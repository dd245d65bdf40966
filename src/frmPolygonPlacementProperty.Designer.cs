namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    partial class frmPolygonPlacementProperty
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
            this.rbMixedStrategy = new System.Windows.Forms.RadioButton();
            this.rbAlwaysStraight = new System.Windows.Forms.RadioButton();
            this.rbAlwaysHorizontal = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(200, 118);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 20);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(126, 118);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 20);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbMixedStrategy);
            this.groupBox1.Controls.Add(this.rbAlwaysStraight);
            this.groupBox1.Controls.Add(this.rbAlwaysHorizontal);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(248, 100);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "位置";
            // 
            // rbMixedStrategy
            // 
            this.rbMixedStrategy.AutoSize = true;
            this.rbMixedStrategy.Location = new System.Drawing.Point(18, 68);
            this.rbMixedStrategy.Name = "rbMixedStrategy";
            this.rbMixedStrategy.Size = new System.Drawing.Size(155, 16);
            this.rbMixedStrategy.TabIndex = 2;
            this.rbMixedStrategy.TabStop = true;
            this.rbMixedStrategy.Text = "先水平放置，然后平直放置";
            this.rbMixedStrategy.UseVisualStyleBackColor = true;
            // 
            // rbAlwaysStraight
            // 
            this.rbAlwaysStraight.AutoSize = true;
            this.rbAlwaysStraight.Location = new System.Drawing.Point(18, 44);
            this.rbAlwaysStraight.Name = "rbAlwaysStraight";
            this.rbAlwaysStraight.Size = new System.Drawing.Size(71, 16);
            this.rbAlwaysStraight.TabIndex = 1;
            this.rbAlwaysStraight.TabStop = true;
            this.rbAlwaysStraight.Text = "总是平直";
            this.rbAlwaysStraight.UseVisualStyleBackColor = true;
            // 
            // rbAlwaysHorizontal
            // 
            this.rbAlwaysHorizontal.AutoSize = true;
            this.rbAlwaysHorizontal.Location = new System.Drawing.Point(18, 20);
            this.rbAlwaysHorizontal.Name = "rbAlwaysHorizontal";
            this.rbAlwaysHorizontal.Size = new System.Drawing.Size(71, 16);
            this.rbAlwaysHorizontal.TabIndex = 0;
            this.rbAlwaysHorizontal.TabStop = true;
            this.rbAlwaysHorizontal.Text = "总是水平";
            this.rbAlwaysHorizontal.UseVisualStyleBackColor = true;
            // 
            // frmPolygonPlacementProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 146);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPolygonPlacementProperty";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "面标注位置属性";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbMixedStrategy;
        private System.Windows.Forms.RadioButton rbAlwaysStraight;
        private System.Windows.Forms.RadioButton rbAlwaysHorizontal;
    }
}
