namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    partial class frmTextSymbolEditor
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
            this.cboVerAlign = new System.Windows.Forms.ComboBox();
            this.lblVerAlign = new System.Windows.Forms.Label();
            this.cboHorAlign = new System.Windows.Forms.ComboBox();
            this.lblHorAlign = new System.Windows.Forms.Label();
            this.numAngle = new System.Windows.Forms.NumericUpDown();
            this.lblAngle = new System.Windows.Forms.Label();
            this.btnColor = new System.Windows.Forms.Button();
            this.lblColor = new System.Windows.Forms.Label();
            this.numSize = new System.Windows.Forms.NumericUpDown();
            this.lblSize = new System.Windows.Forms.Label();
            this.btnFont = new System.Windows.Forms.Button();
            this.txtFont = new System.Windows.Forms.TextBox();
            this.lblFont = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.dlgFont = new System.Windows.Forms.FontDialog();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSize)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(260, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 20);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(186, 290);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 20);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboVerAlign);
            this.groupBox1.Controls.Add(this.lblVerAlign);
            this.groupBox1.Controls.Add(this.cboHorAlign);
            this.groupBox1.Controls.Add(this.lblHorAlign);
            this.groupBox1.Controls.Add(this.numAngle);
            this.groupBox1.Controls.Add(this.lblAngle);
            this.groupBox1.Controls.Add(this.btnColor);
            this.groupBox1.Controls.Add(this.lblColor);
            this.groupBox1.Controls.Add(this.numSize);
            this.groupBox1.Controls.Add(this.lblSize);
            this.groupBox1.Controls.Add(this.btnFont);
            this.groupBox1.Controls.Add(this.txtFont);
            this.groupBox1.Controls.Add(this.lblFont);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(308, 184);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "文本符号属性";
            // 
            // cboVerAlign
            // 
            this.cboVerAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVerAlign.FormattingEnabled = true;
            this.cboVerAlign.Items.AddRange(new object[] {
            "顶部对齐",
            "中部对齐",
            "基线对齐",
            "底部对齐"});
            this.cboVerAlign.Location = new System.Drawing.Point(84, 152);
            this.cboVerAlign.Name = "cboVerAlign";
            this.cboVerAlign.Size = new System.Drawing.Size(210, 20);
            this.cboVerAlign.TabIndex = 12;
            this.cboVerAlign.SelectedIndexChanged += new System.EventHandler(this.TextSymbolValue_Changed);
            // 
            // lblVerAlign
            // 
            this.lblVerAlign.AutoSize = true;
            this.lblVerAlign.Location = new System.Drawing.Point(12, 156);
            this.lblVerAlign.Name = "lblVerAlign";
            this.lblVerAlign.Size = new System.Drawing.Size(65, 12);
            this.lblVerAlign.TabIndex = 11;
            this.lblVerAlign.Text = "垂直对齐:";
            // 
            // cboHorAlign
            // 
            this.cboHorAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHorAlign.FormattingEnabled = true;
            this.cboHorAlign.Items.AddRange(new object[] {
            "左对齐",
            "居中对齐",
            "右对齐",
            "全行对齐"});
            this.cboHorAlign.Location = new System.Drawing.Point(84, 124);
            this.cboHorAlign.Name = "cboHorAlign";
            this.cboHorAlign.Size = new System.Drawing.Size(210, 20);
            this.cboHorAlign.TabIndex = 10;
            this.cboHorAlign.SelectedIndexChanged += new System.EventHandler(this.TextSymbolValue_Changed);
            // 
            // lblHorAlign
            // 
            this.lblHorAlign.AutoSize = true;
            this.lblHorAlign.Location = new System.Drawing.Point(12, 128);
            this.lblHorAlign.Name = "lblHorAlign";
            this.lblHorAlign.Size = new System.Drawing.Size(65, 12);
            this.lblHorAlign.TabIndex = 9;
            this.lblHorAlign.Text = "水平对齐:";
            // 
            // numAngle
            // 
            this.numAngle.DecimalPlaces = 1;
            this.numAngle.Location = new System.Drawing.Point(84, 96);
            this.numAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numAngle.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.numAngle.Name = "numAngle";
            this.numAngle.Size = new System.Drawing.Size(210, 21);
            this.numAngle.TabIndex = 8;
            this.numAngle.ValueChanged += new System.EventHandler(this.TextSymbolValue_Changed);
            // 
            // lblAngle
            // 
            this.lblAngle.AutoSize = true;
            this.lblAngle.Location = new System.Drawing.Point(12, 100);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.Size = new System.Drawing.Size(41, 12);
            this.lblAngle.TabIndex = 7;
            this.lblAngle.Text = "角度:";
            // 
            // btnColor
            // 
            this.btnColor.Location = new System.Drawing.Point(84, 68);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(56, 20);
            this.btnColor.TabIndex = 6;
            this.btnColor.UseVisualStyleBackColor = false;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(12, 72);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(41, 12);
            this.lblColor.TabIndex = 5;
            this.lblColor.Text = "颜色:";
            // 
            // numSize
            // 
            this.numSize.DecimalPlaces = 2;
            this.numSize.Location = new System.Drawing.Point(84, 44);
            this.numSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numSize.Name = "numSize";
            this.numSize.Size = new System.Drawing.Size(210, 21);
            this.numSize.TabIndex = 4;
            this.numSize.ValueChanged += new System.EventHandler(this.TextSymbolValue_Changed);
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(12, 48);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(41, 12);
            this.lblSize.TabIndex = 3;
            this.lblSize.Text = "大小:";
            // 
            // btnFont
            // 
            this.btnFont.Location = new System.Drawing.Point(262, 18);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(32, 20);
            this.btnFont.TabIndex = 2;
            this.btnFont.Text = "...";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // txtFont
            // 
            this.txtFont.Location = new System.Drawing.Point(84, 18);
            this.txtFont.Name = "txtFont";
            this.txtFont.ReadOnly = true;
            this.txtFont.Size = new System.Drawing.Size(172, 21);
            this.txtFont.TabIndex = 1;
            // 
            // lblFont
            // 
            this.lblFont.AutoSize = true;
            this.lblFont.Location = new System.Drawing.Point(12, 22);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(41, 12);
            this.lblFont.TabIndex = 0;
            this.lblFont.Text = "字体:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.picPreview);
            this.groupBox2.Location = new System.Drawing.Point(8, 198);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(308, 84);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "预览";
            // 
            // picPreview
            // 
            this.picPreview.BackColor = System.Drawing.Color.White;
            this.picPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPreview.Location = new System.Drawing.Point(12, 18);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(282, 56);
            this.picPreview.TabIndex = 0;
            this.picPreview.TabStop = false;
            // 
            // frmTextSymbolEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 318);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTextSymbolEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "文本符号编辑";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSize)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cboVerAlign;
        private System.Windows.Forms.Label lblVerAlign;
        private System.Windows.Forms.ComboBox cboHorAlign;
        private System.Windows.Forms.Label lblHorAlign;
        private System.Windows.Forms.NumericUpDown numAngle;
        private System.Windows.Forms.Label lblAngle;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.NumericUpDown numSize;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.TextBox txtFont;
        private System.Windows.Forms.Label lblFont;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.FontDialog dlgFont;
        private System.Windows.Forms.ColorDialog dlgColor;
    }
}
