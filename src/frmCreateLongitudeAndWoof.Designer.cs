namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    partial class frmCreateLongitudeAndWoof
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLongitudeSpace = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtWoofSpace = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnLabelColor = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.btnLongitudeColor = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboName = new System.Windows.Forms.ComboBox();
            this.colorDlg = new System.Windows.Forms.ColorDialog();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtFeatureMax = new System.Windows.Forms.TextBox();
            this.txtFeatureMin = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtLabelMax = new System.Windows.Forms.TextBox();
            this.txtLabelMin = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "经纬线名称";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "经线间距";
            // 
            // txtLongitudeSpace
            // 
            this.txtLongitudeSpace.Location = new System.Drawing.Point(87, 24);
            this.txtLongitudeSpace.Name = "txtLongitudeSpace";
            this.txtLongitudeSpace.Size = new System.Drawing.Size(106, 21);
            this.txtLongitudeSpace.TabIndex = 2;
            this.txtLongitudeSpace.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLongitudeSpace.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLongitudeSpace_KeyPress);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtWoofSpace);
            this.groupBox1.Controls.Add(this.txtLongitudeSpace);
            this.groupBox1.Location = new System.Drawing.Point(12, 38);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(226, 98);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "经纬线间距";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(200, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "米";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(201, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "米";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "纬线间距";
            // 
            // txtWoofSpace
            // 
            this.txtWoofSpace.Location = new System.Drawing.Point(87, 62);
            this.txtWoofSpace.Name = "txtWoofSpace";
            this.txtWoofSpace.Size = new System.Drawing.Size(106, 21);
            this.txtWoofSpace.TabIndex = 2;
            this.txtWoofSpace.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWoofSpace.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWoofSpace_KeyPress);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnLabelColor);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.btnLongitudeColor);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Location = new System.Drawing.Point(12, 142);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(226, 99);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "相关颜色";
            // 
            // btnLabelColor
            // 
            this.btnLabelColor.BackColor = System.Drawing.Color.Black;
            this.btnLabelColor.Location = new System.Drawing.Point(87, 59);
            this.btnLabelColor.Name = "btnLabelColor";
            this.btnLabelColor.Size = new System.Drawing.Size(106, 23);
            this.btnLabelColor.TabIndex = 3;
            this.btnLabelColor.UseVisualStyleBackColor = false;
            this.btnLabelColor.Click += new System.EventHandler(this.btnWoofColor_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "标注颜色";
            // 
            // btnLongitudeColor
            // 
            this.btnLongitudeColor.BackColor = System.Drawing.Color.Black;
            this.btnLongitudeColor.Location = new System.Drawing.Point(87, 22);
            this.btnLongitudeColor.Name = "btnLongitudeColor";
            this.btnLongitudeColor.Size = new System.Drawing.Size(106, 23);
            this.btnLongitudeColor.TabIndex = 3;
            this.btnLongitudeColor.UseVisualStyleBackColor = false;
            this.btnLongitudeColor.Click += new System.EventHandler(this.btnLongitudeColor_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 29);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "经纬线颜色";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(22, 247);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(108, 16);
            this.checkBox1.TabIndex = 5;
            this.checkBox1.Text = "显示经纬线标注";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(334, 286);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(53, 22);
            this.button3.TabIndex = 6;
            this.button3.Text = "确定";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(395, 286);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(53, 22);
            this.button4.TabIndex = 7;
            this.button4.Text = "取消";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(-17, 266);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(531, 11);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            // 
            // cboName
            // 
            this.cboName.FormattingEnabled = true;
            this.cboName.Location = new System.Drawing.Point(99, 8);
            this.cboName.Name = "cboName";
            this.cboName.Size = new System.Drawing.Size(338, 20);
            this.cboName.TabIndex = 4;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtFeatureMax);
            this.groupBox4.Controls.Add(this.txtFeatureMin);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Location = new System.Drawing.Point(244, 38);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(225, 98);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "图元显示范围";
            // 
            // txtFeatureMax
            // 
            this.txtFeatureMax.Location = new System.Drawing.Point(98, 58);
            this.txtFeatureMax.Name = "txtFeatureMax";
            this.txtFeatureMax.Size = new System.Drawing.Size(106, 21);
            this.txtFeatureMax.TabIndex = 5;
            this.txtFeatureMax.Text = "0";
            this.txtFeatureMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtFeatureMin
            // 
            this.txtFeatureMin.Location = new System.Drawing.Point(98, 20);
            this.txtFeatureMin.Name = "txtFeatureMin";
            this.txtFeatureMin.Size = new System.Drawing.Size(106, 21);
            this.txtFeatureMin.TabIndex = 4;
            this.txtFeatureMin.Text = "0";
            this.txtFeatureMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 62);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 3;
            this.label8.Text = "最大比例";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "最小比例";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txtLabelMax);
            this.groupBox5.Controls.Add(this.txtLabelMin);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Location = new System.Drawing.Point(244, 143);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(225, 98);
            this.groupBox5.TabIndex = 9;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "标注显示范围";
            // 
            // txtLabelMax
            // 
            this.txtLabelMax.Location = new System.Drawing.Point(98, 58);
            this.txtLabelMax.Name = "txtLabelMax";
            this.txtLabelMax.Size = new System.Drawing.Size(106, 21);
            this.txtLabelMax.TabIndex = 9;
            this.txtLabelMax.Text = "0";
            this.txtLabelMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtLabelMin
            // 
            this.txtLabelMin.Location = new System.Drawing.Point(98, 20);
            this.txtLabelMin.Name = "txtLabelMin";
            this.txtLabelMin.Size = new System.Drawing.Size(106, 21);
            this.txtLabelMin.TabIndex = 8;
            this.txtLabelMin.Text = "0";
            this.txtLabelMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(20, 62);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 7;
            this.label10.Text = "最大比例";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(20, 24);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 6;
            this.label11.Text = "最小比例";
            // 
            // frmCreateLongitudeAndWoof
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(479, 314);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.cboName);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmCreateLongitudeAndWoof";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "编辑经纬线";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLongitudeSpace;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtWoofSpace;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnLabelColor;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnLongitudeColor;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cboName;
        private System.Windows.Forms.ColorDialog colorDlg;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox txtFeatureMax;
        private System.Windows.Forms.TextBox txtFeatureMin;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtLabelMax;
        private System.Windows.Forms.TextBox txtLabelMin;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
    }
}
