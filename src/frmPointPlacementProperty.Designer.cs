namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    partial class frmPointPlacementProperty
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbOther = new System.Windows.Forms.RadioButton();
            this.rbLabelPerFeature = new System.Windows.Forms.RadioButton();
            this.rbRomoveDuplicate = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grbLocation = new System.Windows.Forms.GroupBox();
            this.picRB = new System.Windows.Forms.PictureBox();
            this.picR = new System.Windows.Forms.PictureBox();
            this.picRT = new System.Windows.Forms.PictureBox();
            this.picLB = new System.Windows.Forms.PictureBox();
            this.picL = new System.Windows.Forms.PictureBox();
            this.picB = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.picT = new System.Windows.Forms.PictureBox();
            this.picLT = new System.Windows.Forms.PictureBox();
            this.btnField = new System.Windows.Forms.Button();
            this.btnAngle = new System.Windows.Forms.Button();
            this.rbField = new System.Windows.Forms.RadioButton();
            this.rbAngle = new System.Windows.Forms.RadioButton();
            this.rbOnTop = new System.Windows.Forms.RadioButton();
            this.rbRound = new System.Windows.Forms.RadioButton();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grbLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLT)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(250, 435);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 20);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(176, 435);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 20);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(4, 7);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(310, 425);
            this.tabControl1.TabIndex = 8;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(302, 400);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "位置";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbOther);
            this.groupBox2.Controls.Add(this.rbLabelPerFeature);
            this.groupBox2.Controls.Add(this.rbRomoveDuplicate);
            this.groupBox2.Enabled = false;
            this.groupBox2.Location = new System.Drawing.Point(6, 263);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(289, 94);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "重复标注";
            // 
            // rbOther
            // 
            this.rbOther.AutoSize = true;
            this.rbOther.Location = new System.Drawing.Point(18, 64);
            this.rbOther.Name = "rbOther";
            this.rbOther.Size = new System.Drawing.Size(263, 16);
            this.rbOther.TabIndex = 0;
            this.rbOther.TabStop = true;
            this.rbOther.Text = "对每一个图层要素进行标注，并自动调整位置";
            this.rbOther.UseVisualStyleBackColor = true;
            // 
            // rbLabelPerFeature
            // 
            this.rbLabelPerFeature.AutoSize = true;
            this.rbLabelPerFeature.Location = new System.Drawing.Point(18, 42);
            this.rbLabelPerFeature.Name = "rbLabelPerFeature";
            this.rbLabelPerFeature.Size = new System.Drawing.Size(167, 16);
            this.rbLabelPerFeature.TabIndex = 0;
            this.rbLabelPerFeature.TabStop = true;
            this.rbLabelPerFeature.Text = "对每一个图层要素进行标注";
            this.rbLabelPerFeature.UseVisualStyleBackColor = true;
            // 
            // rbRomoveDuplicate
            // 
            this.rbRomoveDuplicate.AutoSize = true;
            this.rbRomoveDuplicate.Location = new System.Drawing.Point(18, 20);
            this.rbRomoveDuplicate.Name = "rbRomoveDuplicate";
            this.rbRomoveDuplicate.Size = new System.Drawing.Size(95, 16);
            this.rbRomoveDuplicate.TabIndex = 0;
            this.rbRomoveDuplicate.TabStop = true;
            this.rbRomoveDuplicate.Text = "移除重复标注";
            this.rbRomoveDuplicate.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.grbLocation);
            this.groupBox1.Controls.Add(this.btnField);
            this.groupBox1.Controls.Add(this.btnAngle);
            this.groupBox1.Controls.Add(this.rbField);
            this.groupBox1.Controls.Add(this.rbAngle);
            this.groupBox1.Controls.Add(this.rbOnTop);
            this.groupBox1.Controls.Add(this.rbRound);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(289, 249);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "面设置";
            // 
            // grbLocation
            // 
            this.grbLocation.Controls.Add(this.picRB);
            this.grbLocation.Controls.Add(this.picR);
            this.grbLocation.Controls.Add(this.picRT);
            this.grbLocation.Controls.Add(this.picLB);
            this.grbLocation.Controls.Add(this.picL);
            this.grbLocation.Controls.Add(this.picB);
            this.grbLocation.Controls.Add(this.pictureBox8);
            this.grbLocation.Controls.Add(this.picT);
            this.grbLocation.Controls.Add(this.picLT);
            this.grbLocation.Location = new System.Drawing.Point(37, 35);
            this.grbLocation.Name = "grbLocation";
            this.grbLocation.Size = new System.Drawing.Size(88, 92);
            this.grbLocation.TabIndex = 3;
            this.grbLocation.TabStop = false;
            this.grbLocation.Text = "定位";
            // 
            // picRB
            // 
            this.picRB.BackColor = System.Drawing.Color.Aqua;
            this.picRB.Location = new System.Drawing.Point(59, 65);
            this.picRB.Name = "picRB";
            this.picRB.Size = new System.Drawing.Size(20, 20);
            this.picRB.TabIndex = 9;
            this.picRB.TabStop = false;
            this.picRB.Click += new System.EventHandler(this.picLT_Click);
            // 
            // picR
            // 
            this.picR.BackColor = System.Drawing.Color.Aqua;
            this.picR.Location = new System.Drawing.Point(59, 41);
            this.picR.Name = "picR";
            this.picR.Size = new System.Drawing.Size(20, 20);
            this.picR.TabIndex = 8;
            this.picR.TabStop = false;
            this.picR.Click += new System.EventHandler(this.picLT_Click);
            // 
            // picRT
            // 
            this.picRT.BackColor = System.Drawing.Color.Aqua;
            this.picRT.Location = new System.Drawing.Point(59, 15);
            this.picRT.Name = "picRT";
            this.picRT.Size = new System.Drawing.Size(20, 20);
            this.picRT.TabIndex = 11;
            this.picRT.TabStop = false;
            this.picRT.Click += new System.EventHandler(this.picLT_Click);
            // 
            // picLB
            // 
            this.picLB.BackColor = System.Drawing.Color.Aqua;
            this.picLB.Location = new System.Drawing.Point(8, 65);
            this.picLB.Name = "picLB";
            this.picLB.Size = new System.Drawing.Size(20, 20);
            this.picLB.TabIndex = 10;
            this.picLB.TabStop = false;
            this.picLB.Click += new System.EventHandler(this.picLT_Click);
            // 
            // picL
            // 
            this.picL.BackColor = System.Drawing.Color.Aqua;
            this.picL.Location = new System.Drawing.Point(8, 41);
            this.picL.Name = "picL";
            this.picL.Size = new System.Drawing.Size(20, 20);
            this.picL.TabIndex = 7;
            this.picL.TabStop = false;
            this.picL.Click += new System.EventHandler(this.picLT_Click);
            // 
            // picB
            // 
            this.picB.BackColor = System.Drawing.Color.Aqua;
            this.picB.Location = new System.Drawing.Point(34, 65);
            this.picB.Name = "picB";
            this.picB.Size = new System.Drawing.Size(20, 20);
            this.picB.TabIndex = 4;
            this.picB.TabStop = false;
            this.picB.Click += new System.EventHandler(this.picLT_Click);
            // 
            // pictureBox8
            // 
            this.pictureBox8.Location = new System.Drawing.Point(34, 41);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(20, 20);
            this.pictureBox8.TabIndex = 3;
            this.pictureBox8.TabStop = false;
            // 
            // picT
            // 
            this.picT.BackColor = System.Drawing.Color.Aqua;
            this.picT.Location = new System.Drawing.Point(34, 15);
            this.picT.Name = "picT";
            this.picT.Size = new System.Drawing.Size(20, 20);
            this.picT.TabIndex = 6;
            this.picT.TabStop = false;
            this.picT.Click += new System.EventHandler(this.picLT_Click);
            // 
            // picLT
            // 
            this.picLT.BackColor = System.Drawing.Color.Aqua;
            this.picLT.Location = new System.Drawing.Point(8, 15);
            this.picLT.Name = "picLT";
            this.picLT.Size = new System.Drawing.Size(20, 20);
            this.picLT.TabIndex = 5;
            this.picLT.TabStop = false;
            this.picLT.Click += new System.EventHandler(this.picLT_Click);
            // 
            // btnField
            // 
            this.btnField.Location = new System.Drawing.Point(37, 222);
            this.btnField.Name = "btnField";
            this.btnField.Size = new System.Drawing.Size(84, 21);
            this.btnField.TabIndex = 1;
            this.btnField.Text = "字段...";
            this.btnField.UseVisualStyleBackColor = true;
            this.btnField.Click += new System.EventHandler(this.btnField_Click);
            // 
            // btnAngle
            // 
            this.btnAngle.Location = new System.Drawing.Point(37, 173);
            this.btnAngle.Name = "btnAngle";
            this.btnAngle.Size = new System.Drawing.Size(84, 21);
            this.btnAngle.TabIndex = 1;
            this.btnAngle.Text = "角度...";
            this.btnAngle.UseVisualStyleBackColor = true;
            this.btnAngle.Click += new System.EventHandler(this.btnAngle_Click);
            // 
            // rbField
            // 
            this.rbField.AutoSize = true;
            this.rbField.Location = new System.Drawing.Point(18, 200);
            this.rbField.Name = "rbField";
            this.rbField.Size = new System.Drawing.Size(167, 16);
            this.rbField.TabIndex = 0;
            this.rbField.TabStop = true;
            this.rbField.Text = "标注在指定字段的一个角度";
            this.rbField.UseVisualStyleBackColor = true;
            this.rbField.CheckedChanged += new System.EventHandler(this.rbField_CheckedChanged);
            // 
            // rbAngle
            // 
            this.rbAngle.AutoSize = true;
            this.rbAngle.Location = new System.Drawing.Point(18, 151);
            this.rbAngle.Name = "rbAngle";
            this.rbAngle.Size = new System.Drawing.Size(107, 16);
            this.rbAngle.TabIndex = 0;
            this.rbAngle.TabStop = true;
            this.rbAngle.Text = "标注在指定角度";
            this.rbAngle.UseVisualStyleBackColor = true;
            this.rbAngle.CheckedChanged += new System.EventHandler(this.rbAngle_CheckedChanged);
            // 
            // rbOnTop
            // 
            this.rbOnTop.AutoSize = true;
            this.rbOnTop.Location = new System.Drawing.Point(18, 131);
            this.rbOnTop.Name = "rbOnTop";
            this.rbOnTop.Size = new System.Drawing.Size(83, 16);
            this.rbOnTop.TabIndex = 0;
            this.rbOnTop.TabStop = true;
            this.rbOnTop.Text = "标注在点上";
            this.rbOnTop.UseVisualStyleBackColor = true;
            this.rbOnTop.CheckedChanged += new System.EventHandler(this.rbOnTop_CheckedChanged);
            // 
            // rbRound
            // 
            this.rbRound.AutoSize = true;
            this.rbRound.Location = new System.Drawing.Point(18, 20);
            this.rbRound.Name = "rbRound";
            this.rbRound.Size = new System.Drawing.Size(119, 16);
            this.rbRound.TabIndex = 0;
            this.rbRound.TabStop = true;
            this.rbRound.Text = "偏移并环绕点标注";
            this.rbRound.UseVisualStyleBackColor = true;
            this.rbRound.CheckedChanged += new System.EventHandler(this.rbRound_CheckedChanged);
            // 
            // frmPointPlacementProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(315, 459);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmPointPlacementProperty";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "标注位置属性";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grbLocation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picRB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLT)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbField;
        private System.Windows.Forms.RadioButton rbAngle;
        private System.Windows.Forms.RadioButton rbOnTop;
        private System.Windows.Forms.RadioButton rbRound;
        private System.Windows.Forms.Button btnField;
        private System.Windows.Forms.Button btnAngle;
        private System.Windows.Forms.GroupBox grbLocation;
        private System.Windows.Forms.PictureBox picRB;
        private System.Windows.Forms.PictureBox picR;
        private System.Windows.Forms.PictureBox picRT;
        private System.Windows.Forms.PictureBox picLB;
        private System.Windows.Forms.PictureBox picL;
        private System.Windows.Forms.PictureBox picB;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox picT;
        private System.Windows.Forms.PictureBox picLT;
        private System.Windows.Forms.RadioButton rbOther;
        private System.Windows.Forms.RadioButton rbLabelPerFeature;
        private System.Windows.Forms.RadioButton rbRomoveDuplicate;
    }
}
