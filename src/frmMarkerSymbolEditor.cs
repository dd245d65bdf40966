/*
 * Modal editor for an ArcObjects marker symbol. The static EditSymbol builds the form, stores a
 * clone of the incoming symbol, loads the symbol into the panel for its type and shows the dialog.
 * The form holds one working symbol object per marker type. Each control's handler writes its
 * value straight into the matching object and redraws picPreview, so no separate step reads the
 * controls back. The m_UIInitFinished flag must stay false while code fills the controls;
 * otherwise their change events would write into the symbols and redraw during loading. OK returns
 * the object for the selected type, and Cancel returns a fresh copy of the stored clone.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.esriSystem;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
	/// <summary>
	/// 标记符号编辑器
	/// </summary>
	public class frmMarkerSymbolEditor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Preview surface. Every handler that changes a symbol passes that symbol, with this
		/// control, to MapLayerAOUtil.DrawSymbolToPic.
		/// </summary>
		private System.Windows.Forms.PictureBox picPreview;
		/// <summary>
		/// All four color buttons share this one dialog. Each handler seeds it with the symbol's
		/// current color before showing it, except the transparency button when the symbol has no
		/// transparency color; the dialog then opens on its last color.
		/// </summary>
		private System.Windows.Forms.ColorDialog dlgColor;
		private System.Windows.Forms.GroupBox groupBox3;
		/// <summary>
		/// The constructor moves the three property panels to this panel's location, and they are
		/// shown one at a time.
		/// </summary>
		private System.Windows.Forms.GroupBox grbSimpleMarker;
		private System.Windows.Forms.NumericUpDown nudSimpleMarkerAngle;
		private System.Windows.Forms.NumericUpDown nudSimpleMarkerY;
		private System.Windows.Forms.NumericUpDown nudSimpleMarkerX;
		private System.Windows.Forms.NumericUpDown nudSimpleMarkerSize;
		private System.Windows.Forms.Button btnSimpleMarkerColor;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// The selected index is cast directly to esriSimpleMarkerStyle. The five items must
		/// therefore stay in that enum's order: circle, square, cross, X, diamond.
		/// </summary>
		private System.Windows.Forms.ComboBox cboSimpleMarkerStyle;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// The selected index doubles as an EmuMarkerSymbolType value. The five items added in the
		/// constructor must follow that enum's order.
		/// </summary>
		private System.Windows.Forms.ComboBox cboMarkerSymType;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox grbArrowMarker;
		private System.Windows.Forms.NumericUpDown nudArrowMarkerAngle;
		private System.Windows.Forms.NumericUpDown nudArrowMarkerY;
		private System.Windows.Forms.NumericUpDown nudArrowMarkerX;
		private System.Windows.Forms.NumericUpDown nudArrowMarkerLength;
		/// <summary>
		/// Holds the arrow width. It has no explicit limits, so it uses the NumericUpDown defaults
		/// of 0 to 100.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudArrowMarkerWith;
		private System.Windows.Forms.Button btnArrowMarkerColor;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.GroupBox grbPicMarkerSymbol;
		private System.Windows.Forms.Button btnPic;
		private System.Windows.Forms.NumericUpDown nuPicMarkerAngle;
		private System.Windows.Forms.NumericUpDown nuPicMarkerSymbolY;
		private System.Windows.Forms.NumericUpDown nuPicMarkerSymbolX;
		private System.Windows.Forms.NumericUpDown nuPicMarkerSize;
		private System.Windows.Forms.Button btnPicMarkerColor;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		/// <summary>
		/// btnPic_Click sets this dialog's filter to bitmap files on every click.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog dlgOpenBmpFile;
		private System.Windows.Forms.Button btnTransparencyColor;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.CheckBox chkSwapForeGroundBackGroundColor;
		private System.Windows.Forms.Button btnDefaultSymbol;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region 新增字段
		/// <summary>
		/// Copy of the caller's symbol, taken in EditSymbol before any edit. Cancel returns a clone
		/// of it, and SaveSettingToSymbol falls back to it, so handlers never edit it.
		/// </summary>
		private IClone m_pSymClone;										// 传入的符号的克隆
		/// <summary>
		/// Each type field holds the object that the handlers edit for that type. It is the
		/// incoming symbol when the type matches; otherwise it is a default object created in the
		/// constructor.
		/// </summary>
		private ISimpleMarkerSymbol m_pSimpleMarkerSymbol;				// 简单标记符号
		private IArrowMarkerSymbol m_pArrowMarkerSymbol;				// 箭头标记符号
		private IPictureMarkerSymbol m_pPictureMarkerSymbol;			// 图片标记符号
		private ICharacterMarkerSymbol m_pCharacterMarkerSymbol;		// 字符标记符号
		private IMultiLayerMarkerSymbol m_pMultiLayerMarkerSymbol;		// 多层标记符号

		/// <summary>
		/// Starts as the caller's symbol and is replaced when the user picks a library symbol.
		/// After OK it holds the result of SaveSettingToSymbol.
		/// </summary>
		private IMarkerSymbol m_pSourceMarkerSym;						// 返回给调用者的符号
		/// <summary>
		/// While false, the type, value, color, picture and checkbox handlers return without
		/// touching any symbol. OK, Cancel, the library button and size validation do not check
		/// this flag.
		/// </summary>
		private bool m_UIInitFinished = false;							// 是否完成内部界面初始化
		/// <summary>
		/// Current type as an EmuMarkerSymbolType value. SaveSettingToSymbol switches on it to
		/// choose which object to return.
		/// </summary>
		private int m_MarkerSymType;									// 标记符号的类型
		#endregion

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// Runs on both the disposing and the finalizing path, so the base form always releases
			// its own resources.
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.picPreview = new System.Windows.Forms.PictureBox();
			this.dlgColor = new System.Windows.Forms.ColorDialog();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnDefaultSymbol = new System.Windows.Forms.Button();
			this.grbPicMarkerSymbol = new System.Windows.Forms.GroupBox();
			this.chkSwapForeGroundBackGroundColor = new System.Windows.Forms.CheckBox();
			this.grbArrowMarker = new System.Windows.Forms.GroupBox();
			this.nudArrowMarkerAngle = new System.Windows.Forms.NumericUpDown();
			this.nudArrowMarkerY = new System.Windows.Forms.NumericUpDown();
			this.nudArrowMarkerX = new System.Windows.Forms.NumericUpDown();
			this.nudArrowMarkerLength = new System.Windows.Forms.NumericUpDown();
			this.nudArrowMarkerWith = new System.Windows.Forms.NumericUpDown();
			this.btnArrowMarkerColor = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.btnTransparencyColor = new System.Windows.Forms.Button();
			this.label20 = new System.Windows.Forms.Label();
			this.btnPic = new System.Windows.Forms.Button();
			this.nuPicMarkerAngle = new System.Windows.Forms.NumericUpDown();
			this.nuPicMarkerSymbolY = new System.Windows.Forms.NumericUpDown();
			this.nuPicMarkerSymbolX = new System.Windows.Forms.NumericUpDown();
			this.nuPicMarkerSize = new System.Windows.Forms.NumericUpDown();
			this.btnPicMarkerColor = new System.Windows.Forms.Button();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.grbSimpleMarker = new System.Windows.Forms.GroupBox();
			this.nudSimpleMarkerAngle = new System.Windows.Forms.NumericUpDown();
			this.nudSimpleMarkerY = new System.Windows.Forms.NumericUpDown();
			this.nudSimpleMarkerX = new System.Windows.Forms.NumericUpDown();
			this.nudSimpleMarkerSize = new System.Windows.Forms.NumericUpDown();
			this.btnSimpleMarkerColor = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.cboSimpleMarkerStyle = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cboMarkerSymType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.dlgOpenBmpFile = new System.Windows.Forms.OpenFileDialog();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.grbPicMarkerSymbol.SuspendLayout();
			this.grbArrowMarker.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudArrowMarkerAngle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudArrowMarkerY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudArrowMarkerX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudArrowMarkerLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudArrowMarkerWith)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nuPicMarkerAngle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nuPicMarkerSymbolY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nuPicMarkerSymbolX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nuPicMarkerSize)).BeginInit();
			this.grbSimpleMarker.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudSimpleMarkerAngle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSimpleMarkerY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSimpleMarkerX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSimpleMarkerSize)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.picPreview);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(155, 210);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "预览";
			// 
			// picPreview
			// 
			this.picPreview.Location = new System.Drawing.Point(6, 20);
			this.picPreview.Name = "picPreview";
			this.picPreview.Size = new System.Drawing.Size(143, 144);
			this.picPreview.TabIndex = 2;
			this.picPreview.TabStop = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.btnDefaultSymbol);
			this.groupBox3.Controls.Add(this.grbPicMarkerSymbol);
			this.groupBox3.Controls.Add(this.grbSimpleMarker);
			this.groupBox3.Controls.Add(this.cboMarkerSymType);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Location = new System.Drawing.Point(171, 12);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(327, 210);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "属性";
			// 
			// btnDefaultSymbol
			// 
			this.btnDefaultSymbol.Location = new System.Drawing.Point(245, 15);
			this.btnDefaultSymbol.Name = "btnDefaultSymbol";
			this.btnDefaultSymbol.Size = new System.Drawing.Size(75, 20);
			this.btnDefaultSymbol.TabIndex = 6;
			this.btnDefaultSymbol.Text = "查找符号库";
			this.btnDefaultSymbol.UseVisualStyleBackColor = true;
			this.btnDefaultSymbol.Click += new System.EventHandler(this.btnDefaultSymbol_Click);
			// 
			// grbPicMarkerSymbol
			// 
			this.grbPicMarkerSymbol.Controls.Add(this.chkSwapForeGroundBackGroundColor);
			this.groupBox3.Controls.Add(this.grbArrowMarker);
			this.grbPicMarkerSymbol.Controls.Add(this.btnTransparencyColor);
			this.grbPicMarkerSymbol.Controls.Add(this.label20);
			this.grbPicMarkerSymbol.Controls.Add(this.btnPic);
			this.grbPicMarkerSymbol.Controls.Add(this.nuPicMarkerAngle);
			this.grbPicMarkerSymbol.Controls.Add(this.nuPicMarkerSymbolY);
			this.grbPicMarkerSymbol.Controls.Add(this.nuPicMarkerSymbolX);
			this.grbPicMarkerSymbol.Controls.Add(this.nuPicMarkerSize);
			this.grbPicMarkerSymbol.Controls.Add(this.btnPicMarkerColor);
			this.grbPicMarkerSymbol.Controls.Add(this.label14);
			this.grbPicMarkerSymbol.Controls.Add(this.label15);
			this.grbPicMarkerSymbol.Controls.Add(this.label16);
			this.grbPicMarkerSymbol.Controls.Add(this.label17);
			this.grbPicMarkerSymbol.Controls.Add(this.label18);
			this.grbPicMarkerSymbol.Controls.Add(this.label19);
			this.grbPicMarkerSymbol.Location = new System.Drawing.Point(2, 198);
			this.grbPicMarkerSymbol.Name = "grbPicMarkerSymbol";
			this.grbPicMarkerSymbol.Size = new System.Drawing.Size(315, 152);
			this.grbPicMarkerSymbol.TabIndex = 10;
			this.grbPicMarkerSymbol.TabStop = false;
			this.grbPicMarkerSymbol.Text = "图片标记符号属性";
			// 
			// chkSwapForeGroundBackGroundColor
			// 
			this.chkSwapForeGroundBackGroundColor.AutoSize = true;
			this.chkSwapForeGroundBackGroundColor.Location = new System.Drawing.Point(150, 56);
			this.chkSwapForeGroundBackGroundColor.Name = "chkSwapForeGroundBackGroundColor";
			this.chkSwapForeGroundBackGroundColor.Size = new System.Drawing.Size(132, 16);
			this.chkSwapForeGroundBackGroundColor.TabIndex = 8;
			this.chkSwapForeGroundBackGroundColor.Text = "交换前景和背景颜色";
			this.chkSwapForeGroundBackGroundColor.UseVisualStyleBackColor = true;
			this.chkSwapForeGroundBackGroundColor.CheckedChanged += new System.EventHandler(this.chkSwapForeGroundBackGroundColor_CheckedChanged);
			// 
			// grbArrowMarker
			// 
			this.grbArrowMarker.Controls.Add(this.nudArrowMarkerAngle);
			this.grbArrowMarker.Controls.Add(this.nudArrowMarkerY);
			this.grbArrowMarker.Controls.Add(this.nudArrowMarkerX);
			this.grbArrowMarker.Controls.Add(this.nudArrowMarkerLength);
			this.grbArrowMarker.Controls.Add(this.nudArrowMarkerWith);
			this.grbArrowMarker.Controls.Add(this.btnArrowMarkerColor);
			this.grbArrowMarker.Controls.Add(this.label8);
			this.grbArrowMarker.Controls.Add(this.label9);
			this.grbArrowMarker.Controls.Add(this.label10);
			this.grbArrowMarker.Controls.Add(this.label11);
			this.grbArrowMarker.Controls.Add(this.label12);
			this.grbArrowMarker.Controls.Add(this.label13);
			this.grbArrowMarker.Location = new System.Drawing.Point(288, 0);
			this.grbArrowMarker.Name = "grbArrowMarker";
			this.grbArrowMarker.Size = new System.Drawing.Size(315, 152);
			this.grbArrowMarker.TabIndex = 9;
			this.grbArrowMarker.TabStop = false;
			this.grbArrowMarker.Text = "箭头标记符号属性";
			// 
			// nudArrowMarkerAngle
			// 
			this.nudArrowMarkerAngle.Location = new System.Drawing.Point(219, 66);
			this.nudArrowMarkerAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
			this.nudArrowMarkerAngle.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
			this.nudArrowMarkerAngle.Name = "nudArrowMarkerAngle";
			this.nudArrowMarkerAngle.Size = new System.Drawing.Size(58, 21);
			this.nudArrowMarkerAngle.TabIndex = 4;
			this.nudArrowMarkerAngle.ValueChanged += new System.EventHandler(this.nudArrowMarkerAngle_ValueChanged);
			// 
			// nudArrowMarkerY
			// 
			this.nudArrowMarkerY.Location = new System.Drawing.Point(219, 112);
			this.nudArrowMarkerY.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.nudArrowMarkerY.Name = "nudArrowMarkerY";
			this.nudArrowMarkerY.Size = new System.Drawing.Size(58, 21);
			this.nudArrowMarkerY.TabIndex = 4;
			this.nudArrowMarkerY.ValueChanged += new System.EventHandler(this.nudArrowMarkerY_ValueChanged);
			// 
			// nudArrowMarkerX
			// 
			this.nudArrowMarkerX.Location = new System.Drawing.Point(57, 112);
			this.nudArrowMarkerX.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.nudArrowMarkerX.Name = "nudArrowMarkerX";
			this.nudArrowMarkerX.Size = new System.Drawing.Size(58, 21);
			this.nudArrowMarkerX.TabIndex = 4;
			this.nudArrowMarkerX.ValueChanged += new System.EventHandler(this.nudArrowMarkerX_ValueChanged);
			// 
			// nudArrowMarkerLength
			// 
			this.nudArrowMarkerLength.Location = new System.Drawing.Point(57, 26);
			this.nudArrowMarkerLength.Name = "nudArrowMarkerLength";
			this.nudArrowMarkerLength.Size = new System.Drawing.Size(58, 21);
			this.nudArrowMarkerLength.TabIndex = 4;
			this.nudArrowMarkerLength.ValueChanged += new System.EventHandler(this.nudArrowMarkerLength_ValueChanged);
			// 
			// nudArrowMarkerWith
			// 
			this.nudArrowMarkerWith.Location = new System.Drawing.Point(57, 66);
			this.nudArrowMarkerWith.Name = "nudArrowMarkerWith";
			this.nudArrowMarkerWith.Size = new System.Drawing.Size(58, 21);
			this.nudArrowMarkerWith.TabIndex = 4;
			this.nudArrowMarkerWith.ValueChanged += new System.EventHandler(this.nudArrowMarkerWith_ValueChanged);
			// 
			// btnArrowMarkerColor
			// 
			this.btnArrowMarkerColor.BackColor = System.Drawing.Color.Lime;
			this.btnArrowMarkerColor.Location = new System.Drawing.Point(219, 24);
			this.btnArrowMarkerColor.Name = "btnArrowMarkerColor";
			this.btnArrowMarkerColor.Size = new System.Drawing.Size(50, 21);
			this.btnArrowMarkerColor.TabIndex = 3;
			this.btnArrowMarkerColor.UseVisualStyleBackColor = false;
			this.btnArrowMarkerColor.Click += new System.EventHandler(this.btnArrowMarkerColor_Click);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(163, 28);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(41, 12);
			this.label8.TabIndex = 2;
			this.label8.Text = "颜 色:";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(163, 112);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(41, 12);
			this.label9.TabIndex = 0;
			this.label9.Text = "Y偏移:";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(163, 69);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(41, 12);
			this.label10.TabIndex = 0;
			this.label10.Text = "角 度:";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(10, 114);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(41, 12);
			this.label11.TabIndex = 0;
			this.label11.Text = "X偏移:";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(10, 69);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(41, 12);
			this.label12.TabIndex = 0;
			this.label12.Text = "宽 度:";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(10, 28);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(41, 12);
			this.label13.TabIndex = 0;
			this.label13.Text = "长 度:";
			// 
			// btnTransparencyColor
			// 
			this.btnTransparencyColor.BackColor = System.Drawing.Color.White;
			this.btnTransparencyColor.Location = new System.Drawing.Point(79, 53);
			this.btnTransparencyColor.Name = "btnTransparencyColor";
			this.btnTransparencyColor.Size = new System.Drawing.Size(50, 21);
			this.btnTransparencyColor.TabIndex = 7;
			this.btnTransparencyColor.UseVisualStyleBackColor = false;
			this.btnTransparencyColor.Click += new System.EventHandler(this.btnTransparencyColor_Click);
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(9, 57);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(71, 12);
			this.label20.TabIndex = 6;
			this.label20.Text = "透明度颜色:";
			// 
			// btnPic
			// 
			this.btnPic.Location = new System.Drawing.Point(59, 24);
			this.btnPic.Name = "btnPic";
			this.btnPic.Size = new System.Drawing.Size(55, 21);
			this.btnPic.TabIndex = 5;
			this.btnPic.Text = "。。。";
			this.btnPic.UseVisualStyleBackColor = true;
			this.btnPic.Click += new System.EventHandler(this.btnPic_Click);
			// 
			// nuPicMarkerAngle
			// 
			this.nuPicMarkerAngle.Location = new System.Drawing.Point(219, 82);
			this.nuPicMarkerAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
			this.nuPicMarkerAngle.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
			this.nuPicMarkerAngle.Name = "nuPicMarkerAngle";
			this.nuPicMarkerAngle.Size = new System.Drawing.Size(58, 21);
			this.nuPicMarkerAngle.TabIndex = 4;
			this.nuPicMarkerAngle.ValueChanged += new System.EventHandler(this.nuPicMarkerAngle_ValueChanged);
			// 
			// nuPicMarkerSymbolY
			// 
			this.nuPicMarkerSymbolY.Location = new System.Drawing.Point(219, 112);
			this.nuPicMarkerSymbolY.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.nuPicMarkerSymbolY.Name = "nuPicMarkerSymbolY";
			this.nuPicMarkerSymbolY.Size = new System.Drawing.Size(58, 21);
			this.nuPicMarkerSymbolY.TabIndex = 4;
			this.nuPicMarkerSymbolY.ValueChanged += new System.EventHandler(this.nuPicMarkerSymbolY_ValueChanged);
			// 
			// nuPicMarkerSymbolX
			// 
			this.nuPicMarkerSymbolX.Location = new System.Drawing.Point(57, 112);
			this.nuPicMarkerSymbolX.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.nuPicMarkerSymbolX.Name = "nuPicMarkerSymbolX";
			this.nuPicMarkerSymbolX.Size = new System.Drawing.Size(58, 21);
			this.nuPicMarkerSymbolX.TabIndex = 4;
			this.nuPicMarkerSymbolX.ValueChanged += new System.EventHandler(this.nuPicMarkerSymbolX_ValueChanged);
			// 
			// nuPicMarkerSize
			// 
			this.nuPicMarkerSize.Location = new System.Drawing.Point(57, 82);
			this.nuPicMarkerSize.Name = "nuPicMarkerSize";
			this.nuPicMarkerSize.Size = new System.Drawing.Size(58, 21);
			this.nuPicMarkerSize.TabIndex = 4;
			this.nuPicMarkerSize.ValueChanged += new System.EventHandler(this.nuPicMarkerSize_ValueChanged);
			// 
			// btnPicMarkerColor
			// 
			this.btnPicMarkerColor.BackColor = System.Drawing.Color.Lime;
			this.btnPicMarkerColor.Location = new System.Drawing.Point(227, 23);
			this.btnPicMarkerColor.Name = "btnPicMarkerColor";
			this.btnPicMarkerColor.Size = new System.Drawing.Size(50, 21);
			this.btnPicMarkerColor.TabIndex = 3;
			this.btnPicMarkerColor.UseVisualStyleBackColor = false;
			this.btnPicMarkerColor.Click += new System.EventHandler(this.btnPicMarkerColor_Click);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(163, 28);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(59, 12);
			this.label14.TabIndex = 2;
			this.label14.Text = "背景颜色:";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(163, 112);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(41, 12);
			this.label15.TabIndex = 0;
			this.label15.Text = "Y偏移:";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(163, 85);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(41, 12);
			this.label16.TabIndex = 0;
			this.label16.Text = "角 度:";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(10, 114);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(41, 12);
			this.label17.TabIndex = 0;
			this.label17.Text = "X偏移:";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(10, 85);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(41, 12);
			this.label18.TabIndex = 0;
			this.label18.Text = "大 小:";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(10, 28);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(41, 12);
			this.label19.TabIndex = 0;
			this.label19.Text = "图 片:";
			// 
			// grbSimpleMarker
			// 
			this.grbSimpleMarker.Controls.Add(this.nudSimpleMarkerAngle);
			this.grbSimpleMarker.Controls.Add(this.nudSimpleMarkerY);
			this.grbSimpleMarker.Controls.Add(this.nudSimpleMarkerX);
			this.grbSimpleMarker.Controls.Add(this.nudSimpleMarkerSize);
			this.grbSimpleMarker.Controls.Add(this.btnSimpleMarkerColor);
			this.grbSimpleMarker.Controls.Add(this.label3);
			this.grbSimpleMarker.Controls.Add(this.cboSimpleMarkerStyle);
			this.grbSimpleMarker.Controls.Add(this.label7);
			this.grbSimpleMarker.Controls.Add(this.label5);
			this.grbSimpleMarker.Controls.Add(this.label6);
			this.grbSimpleMarker.Controls.Add(this.label4);
			this.grbSimpleMarker.Controls.Add(this.label2);
			this.grbSimpleMarker.Location = new System.Drawing.Point(5, 40);
			this.grbSimpleMarker.Name = "grbSimpleMarker";
			this.grbSimpleMarker.Size = new System.Drawing.Size(315, 152);
			this.grbSimpleMarker.TabIndex = 4;
			this.grbSimpleMarker.TabStop = false;
			this.grbSimpleMarker.Text = "简单标记符号属性";
			// 
			// nudSimpleMarkerAngle
			// 
			this.nudSimpleMarkerAngle.Location = new System.Drawing.Point(219, 66);
			this.nudSimpleMarkerAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
			this.nudSimpleMarkerAngle.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
			this.nudSimpleMarkerAngle.Name = "nudSimpleMarkerAngle";
			this.nudSimpleMarkerAngle.Size = new System.Drawing.Size(58, 21);
			this.nudSimpleMarkerAngle.TabIndex = 4;
			this.nudSimpleMarkerAngle.ValueChanged += new System.EventHandler(this.nudSimpleMarkerAngle_ValueChanged);
			// 
			// nudSimpleMarkerY
			// 
			this.nudSimpleMarkerY.Location = new System.Drawing.Point(219, 112);
			this.nudSimpleMarkerY.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.nudSimpleMarkerY.Name = "nudSimpleMarkerY";
			this.nudSimpleMarkerY.Size = new System.Drawing.Size(58, 21);
			this.nudSimpleMarkerY.TabIndex = 4;
			this.nudSimpleMarkerY.ValueChanged += new System.EventHandler(this.nudSimpleMarkerY_ValueChanged);
			// 
			// nudSimpleMarkerX
			// 
			this.nudSimpleMarkerX.Location = new System.Drawing.Point(57, 112);
			this.nudSimpleMarkerX.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.nudSimpleMarkerX.Name = "nudSimpleMarkerX";
			this.nudSimpleMarkerX.Size = new System.Drawing.Size(58, 21);
			this.nudSimpleMarkerX.TabIndex = 4;
			this.nudSimpleMarkerX.ValueChanged += new System.EventHandler(this.nudSimpleMarkerX_ValueChanged);
			// 
			// nudSimpleMarkerSize
			// 
			this.nudSimpleMarkerSize.Location = new System.Drawing.Point(57, 66);
			this.nudSimpleMarkerSize.Name = "nudSimpleMarkerSize";
			this.nudSimpleMarkerSize.Size = new System.Drawing.Size(58, 21);
			this.nudSimpleMarkerSize.TabIndex = 4;
			this.nudSimpleMarkerSize.ValueChanged += new System.EventHandler(this.nudSimpleMarkerSize_ValueChanged);
            this.nudSimpleMarkerSize.Validating += new System.ComponentModel.CancelEventHandler(this.nudSimpleMarkerSize_Validating);
			// 
			// btnSimpleMarkerColor
			// 
			this.btnSimpleMarkerColor.BackColor = System.Drawing.Color.Lime;
			this.btnSimpleMarkerColor.Location = new System.Drawing.Point(237, 24);
			this.btnSimpleMarkerColor.Name = "btnSimpleMarkerColor";
			this.btnSimpleMarkerColor.Size = new System.Drawing.Size(50, 21);
			this.btnSimpleMarkerColor.TabIndex = 3;
			this.btnSimpleMarkerColor.UseVisualStyleBackColor = false;
			this.btnSimpleMarkerColor.Click += new System.EventHandler(this.btnSimpleMarkerColor_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(194, 28);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(35, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "颜色:";
			// 
			// cboSimpleMarkerStyle
			// 
			this.cboSimpleMarkerStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSimpleMarkerStyle.FormattingEnabled = true;
			this.cboSimpleMarkerStyle.Location = new System.Drawing.Point(51, 25);
			this.cboSimpleMarkerStyle.Name = "cboSimpleMarkerStyle";
			this.cboSimpleMarkerStyle.Size = new System.Drawing.Size(112, 20);
			this.cboSimpleMarkerStyle.TabIndex = 1;
			this.cboSimpleMarkerStyle.SelectedIndexChanged += new System.EventHandler(this.cboSimpleMarkerStyle_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(163, 112);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(41, 12);
			this.label7.TabIndex = 0;
			this.label7.Text = "Y偏移:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(163, 69);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(41, 12);
			this.label5.TabIndex = 0;
			this.label5.Text = "角 度:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(10, 114);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(41, 12);
			this.label6.TabIndex = 0;
			this.label6.Text = "X偏移:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(10, 69);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(41, 12);
			this.label4.TabIndex = 0;
			this.label4.Text = "大 小:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "样 式:";
			// 
			// cboMarkerSymType
			// 
			this.cboMarkerSymType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMarkerSymType.FormattingEnabled = true;
			this.cboMarkerSymType.ItemHeight = 12;
			this.cboMarkerSymType.Location = new System.Drawing.Point(61, 14);
			this.cboMarkerSymType.Name = "cboMarkerSymType";
			this.cboMarkerSymType.Size = new System.Drawing.Size(178, 20);
			this.cboMarkerSymType.TabIndex = 6;
			this.cboMarkerSymType.SelectedIndexChanged += new System.EventHandler(this.cboMarkerSymType_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 12);
			this.label1.TabIndex = 5;
			this.label1.Text = "类型:";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(339, 228);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(56, 20);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "确定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(423, 228);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(56, 20);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// dlgOpenBmpFile
			// 
			this.dlgOpenBmpFile.FileName = "openFileDialog1";
			// 
			// frmMarkerSymbolEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(504, 252);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frmMarkerSymbolEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "标记符号编辑器";
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.grbPicMarkerSymbol.ResumeLayout(false);
			this.grbPicMarkerSymbol.PerformLayout();
			this.grbArrowMarker.ResumeLayout(false);
			this.grbArrowMarker.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudArrowMarkerAngle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudArrowMarkerY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudArrowMarkerX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudArrowMarkerLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudArrowMarkerWith)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nuPicMarkerAngle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nuPicMarkerSymbolY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nuPicMarkerSymbolX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nuPicMarkerSize)).EndInit();
			this.grbSimpleMarker.ResumeLayout(false);
			this.grbSimpleMarker.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudSimpleMarkerAngle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSimpleMarkerY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSimpleMarkerX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSimpleMarkerSize)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region 构造函数
		// 必须完成所有的初始化工作后才能开始初始化界面
		protected frmMarkerSymbolEditor()
		{
			// Cleared first because InitializeComponent wires the handlers, and the steps below
			// set control values that raise their events.
			m_UIInitFinished = false;

			InitializeComponent();		

			// Added in EmuMarkerSymbolType order; later code compares the list indexes with that
			// enum.
			cboMarkerSymType.Items.Add("简单标记符号");
			cboMarkerSymType.Items.Add("箭头标记符号");
			cboMarkerSymType.Items.Add("图片标记符号");	
			cboMarkerSymType.Items.Add("字符标记符号");	
			cboMarkerSymType.Items.Add("多层标记符号");	
			// Raises SelectedIndexChanged, which does nothing yet because m_UIInitFinished is
			// still false.
			cboMarkerSymType.SelectedIndex = 0;

			// Order must match esriSimpleMarkerStyle, because the style handler casts the selected
			// index to that enum.
			cboSimpleMarkerStyle.Items.Add("圆形");
			cboSimpleMarkerStyle.Items.Add("方形");
			cboSimpleMarkerStyle.Items.Add("十字符");
			cboSimpleMarkerStyle.Items.Add("交叉符");
			cboSimpleMarkerStyle.Items.Add("菱形");

			// All panels start hidden. LoadSourceSymbolToForm shows the one that matches the
			// incoming symbol.
			grbArrowMarker.Visible		= false;
			grbSimpleMarker.Visible		= false;
			grbPicMarkerSymbol.Visible	= false;

			// Placing the other two panels at grbSimpleMarker's position lets all three share one
			// area of the form.
			grbArrowMarker.Location		= grbSimpleMarker.Location;
			grbPicMarkerSymbol.Location	= grbSimpleMarker.Location;
			
			// 简单标记
			m_pSimpleMarkerSymbol			= new SimpleMarkerSymbolClass();
			cboMarkerSymType.SelectedIndex	= (int)m_pSimpleMarkerSymbol.Style;
			// The simple panel is filled from a new default symbol, so it shows that symbol's
			// values if the user switches to this type. Each Value assignment throws if the number
			// lies outside the control's Minimum and Maximum.
			btnSimpleMarkerColor.BackColor	= MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pSimpleMarkerSymbol.Color);
			dlgColor.Color					= MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pSimpleMarkerSymbol.Color);
			nudSimpleMarkerSize.Value		= (Decimal)m_pSimpleMarkerSymbol.Size;
			nudSimpleMarkerAngle.Value		= (Decimal)m_pSimpleMarkerSymbol.Angle;
			nudSimpleMarkerX.Value			= (Decimal)m_pSimpleMarkerSymbol.XOffset;
			nudSimpleMarkerY.Value			= (Decimal)m_pSimpleMarkerSymbol.YOffset;			

			// 箭头标记
			m_pArrowMarkerSymbol				= new ArrowMarkerSymbolClass();
			// The arrow panel is filled from a default arrow marker in the same way. Length and
			// width are limited to 0 to 100, angle to -360 to 360, and the offsets to -100 to 100.
			btnArrowMarkerColor.BackColor		= MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pArrowMarkerSymbol.Color);
			nudArrowMarkerAngle.Value			= (Decimal)m_pArrowMarkerSymbol.Angle;
			nudArrowMarkerLength.Value			= (Decimal)m_pArrowMarkerSymbol.Length;
			nudArrowMarkerWith.Value			= (Decimal)m_pArrowMarkerSymbol.Width;
			nudArrowMarkerY.Value				= (Decimal)m_pArrowMarkerSymbol.YOffset;
			nudArrowMarkerX.Value				= (Decimal)m_pArrowMarkerSymbol.XOffset;

			// 图片标记
			m_pPictureMarkerSymbol					= new PictureMarkerSymbolClass();
			btnPicMarkerColor.BackColor				= MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pPictureMarkerSymbol.BackgroundColor);
			// A picture marker may have no transparency color. In that case the button keeps its
			// designer white.
			if (m_pPictureMarkerSymbol.BitmapTransparencyColor != null)
			{
				btnTransparencyColor.BackColor			= MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pPictureMarkerSymbol.BitmapTransparencyColor);
			}
			chkSwapForeGroundBackGroundColor.Checked= m_pPictureMarkerSymbol.SwapForeGroundBackGroundColor;
			nuPicMarkerAngle.Value					= (Decimal)m_pPictureMarkerSymbol.Angle;
			nuPicMarkerSize.Value					= (Decimal)m_pPictureMarkerSymbol.Size;
			nuPicMarkerSymbolX.Value				= (Decimal)m_pPictureMarkerSymbol.XOffset;
			nuPicMarkerSymbolY.Value				= (Decimal)m_pPictureMarkerSymbol.YOffset;

			// 字符标记
			m_pCharacterMarkerSymbol = new CharacterMarkerSymbolClass();

			// 多层标记
			m_pMultiLayerMarkerSymbol = new MultiLayerMarkerSymbolClass();
		}
		#endregion

		#region 编辑标记符号
        //================================================================
        // Create date:2011/7/24 11:19:39 
        // Description:编辑标记符号
        //================================================================ 
        public static IMarkerSymbol EditSymbol(IMarkerSymbol pSourceMarkerSym)
		{
			// Any failure makes the method return null. For example, a null argument makes the
			// Clone call below throw.
			try
			{
				// The constructor is protected, so this static method is the way callers get the
				// form.
				frmMarkerSymbolEditor pSymbolEditor	= new frmMarkerSymbolEditor();

				pSymbolEditor.m_pSourceMarkerSym	= pSourceMarkerSym;
				// The clone is taken before loading, so it keeps the symbol's state as passed in,
				// apart from later edits to the shared object.
				pSymbolEditor.m_pSymClone			= ((IClone)pSourceMarkerSym).Clone();

				// 加载传入的符号
				pSymbolEditor.LoadSourceSymbolToForm();
				// Set only after loading, so that filling the controls did not write into the
				// symbol or redraw the preview.
				pSymbolEditor.m_UIInitFinished		= true;	// 界面初始化完成

				// Edits go straight into the symbol objects, including the caller's own object
				// when the type matches. The caller's object can therefore change even when the
				// result is Cancel.
				DialogResult DR						= pSymbolEditor.ShowDialog();
				// OK returns m_pSourceMarkerSym as set by btnOK_Click. Any other result, including
				// closing through the title bar, returns a new copy of the stored clone.
				if (DR == DialogResult.OK)
					return pSymbolEditor.m_pSourceMarkerSym;
				else
					return (IMarkerSymbol)pSymbolEditor.m_pSymClone.Clone();
			}
			catch(Exception e)
			{
				return null;
			}
		}
		#endregion

		#region 窗体相关内部方法
        //================================================================
        // Create date:2011/7/24 11:18:00 
        // Description:加载传入的符号,设置相应的界面显示
        //================================================================ 
        private bool LoadSourceSymbolToForm()
		{
			// Returns false if any step throws, for example a symbol size above 100 for a control
			// whose range is 0 to 100. Controls set before the failure keep their new values, and
			// the preview is not drawn.
			try
			{
				// The chain stops at the first interface the symbol implements. A symbol matching
				// none leaves m_MarkerSymType, the type fields and the panels unchanged, but it is
				// still drawn.
				if (m_pSourceMarkerSym is ISimpleMarkerSymbol)
				{
					// The caller's object itself is held, not a copy, so every later edit on the
					// simple panel changes it directly.
					m_pSimpleMarkerSymbol				= (ISimpleMarkerSymbol)m_pSourceMarkerSym;
					m_MarkerSymType						= (int)EmuMarkerSymbolType.SimpleMarker;

					// Only the matching panel is shown. A library symbol may replace one of another
					// type, so the type list follows and the other panels are hidden.
					cboMarkerSymType.SelectedIndex		= (int)EmuMarkerSymbolType.SimpleMarker;
					grbSimpleMarker.Visible				= true;							
					grbArrowMarker.Visible				= false;
					grbPicMarkerSymbol.Visible			= false;
					// The style's enum value is used as the list index, which relies on the item
					// order set in the constructor.
					cboSimpleMarkerStyle.SelectedIndex	= (int)m_pSimpleMarkerSymbol.Style;
					btnSimpleMarkerColor.BackColor		= MapLayerAOUtil.ConvertEsriColorToDotNetColor(m_pSimpleMarkerSymbol.Color);
					// The dialog is seeded here too, although btnSimpleMarkerColor_Click seeds it
					// again before showing it.
					dlgColor.Color						= MapLayerAOUtil.ConvertEsriColorToDotNetColor(m_pSimpleMarkerSymbol.Color);
					nudSimpleMarkerSize.Value			= (decimal)m_pSimpleMarkerSymbol.Size;
					nudSimpleMarkerAngle.Value			= (decimal)m_pSimpleMarkerSymbol.Angle;
					nudSimpleMarkerX.Value				= (decimal)m_pSimpleMarkerSymbol.XOffset;
					nudSimpleMarkerY.Value				= (decimal)m_pSimpleMarkerSymbol.YOffset;
				}
				else if (m_pSourceMarkerSym is IArrowMarkerSymbol)
				{
					// As with the simple type, the arrow field now refers to the caller's object,
					// and edits go straight into it.
					m_pArrowMarkerSymbol				= (IArrowMarkerSymbol)m_pSourceMarkerSym;
					cboMarkerSymType.SelectedIndex		= (int)EmuMarkerSymbolType.ArrowMarker;
					m_MarkerSymType						= (int)EmuMarkerSymbolType.ArrowMarker;
					grbArrowMarker.Visible				= true;
					grbSimpleMarker.Visible				= false;
					grbPicMarkerSymbol.Visible			= false;
					btnArrowMarkerColor.BackColor		= MapLayerAOUtil.ConvertEsriColorToDotNetColor(m_pArrowMarkerSymbol.Color);
					nudArrowMarkerAngle.Value			= (decimal)m_pArrowMarkerSymbol.Angle;
					nudArrowMarkerLength.Value			= (decimal)m_pArrowMarkerSymbol.Length;
					nudArrowMarkerWith.Value			= (decimal)m_pArrowMarkerSymbol.Width;
					nudArrowMarkerY.Value				= (decimal)m_pArrowMarkerSymbol.YOffset;
					nudArrowMarkerX.Value				= (decimal)m_pArrowMarkerSymbol.XOffset;
				}
				else if (m_pSourceMarkerSym is IPictureMarkerSymbol)
				{
					m_pPictureMarkerSymbol				= (IPictureMarkerSymbol)m_pSourceMarkerSym;
					cboMarkerSymType.SelectedIndex		= (int)EmuMarkerSymbolType.PictureMarker;
					m_MarkerSymType						= (int)EmuMarkerSymbolType.PictureMarker;
					grbPicMarkerSymbol.Visible			= true;
					grbSimpleMarker.Visible				= false;
					grbArrowMarker.Visible				= false;

					// The background color is shown on btnPicMarkerColor, whose label names it as
					// the background color.
					btnPicMarkerColor.BackColor			= MapLayerAOUtil.ConvertEsriColorToDotNetColor(m_pPictureMarkerSymbol.BackgroundColor);
					btnPicMarkerColor.BackColor			= MapLayerAOUtil.ConvertEsriColorToDotNetColor(m_pPictureMarkerSymbol.BackgroundColor);
					// If the symbol has no transparency color, the button keeps whatever color it
					// last showed. After a library pick, that color can belong to an earlier
					// symbol.
					if (m_pPictureMarkerSymbol.BitmapTransparencyColor != null)
					{
						btnTransparencyColor.BackColor		= MapLayerAOUtil.ConvertEsriColorToDotNetColor(m_pPictureMarkerSymbol.BitmapTransparencyColor);
					}
					chkSwapForeGroundBackGroundColor.Checked= m_pPictureMarkerSymbol.SwapForeGroundBackGroundColor;
					nuPicMarkerAngle.Value					= (decimal)m_pPictureMarkerSymbol.Angle;
					nuPicMarkerSize.Value					= (decimal)m_pPictureMarkerSymbol.Size;
					nuPicMarkerSymbolX.Value				= (decimal)m_pPictureMarkerSymbol.XOffset;
					nuPicMarkerSymbolY.Value				= (decimal)m_pPictureMarkerSymbol.YOffset;
				}
				else if (m_pSourceMarkerSym is ICharacterMarkerSymbol)
				{
					// Character markers have no panel on this form, so only the type list and the
					// preview reflect them.
					m_pCharacterMarkerSymbol			= (ICharacterMarkerSymbol)m_pSourceMarkerSym;
					cboMarkerSymType.SelectedIndex		= (int)EmuMarkerSymbolType.CharacterMarker;
					m_MarkerSymType						= (int)EmuMarkerSymbolType.CharacterMarker;

					grbSimpleMarker.Visible				= false;
					grbArrowMarker.Visible				= false;
					grbPicMarkerSymbol.Visible			= false;
				}
				else if (m_pSourceMarkerSym is IMultiLayerMarkerSymbol)
				{
					// Multilayer markers likewise have no panel; all three panels are hidden.
					m_pMultiLayerMarkerSymbol			= (IMultiLayerMarkerSymbol)m_pSourceMarkerSym;
					cboMarkerSymType.SelectedIndex		= (int)EmuMarkerSymbolType.MultilayerMarker;
					m_MarkerSymType						= (int)EmuMarkerSymbolType.MultilayerMarker;

					grbSimpleMarker.Visible				= false;
					grbArrowMarker.Visible				= false;
					grbPicMarkerSymbol.Visible			= false;
				}
				
				
				// Draws the incoming symbol. For the five matched types it is the same object the
				// type field now holds.
				MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pSourceMarkerSym);
				
				return true;
			}
			catch(Exception e)
			{
				return false;
			}
		}

        //================================================================
        // Create date:2011/7/24 11:18:54 
        // Description:保存界面上的参数设置到符号
        //================================================================ 
		private IMarkerSymbol SaveSettingToSymbol()
		{
			// Controls are not read here because the handlers have already written every change.
			// The method only picks the object for m_MarkerSymType. A value outside the five cases
			// returns the stored clone itself.
			switch(m_MarkerSymType)
			{
				case (int)EmuMarkerSymbolType.SimpleMarker:			return m_pSimpleMarkerSymbol;
				case (int)EmuMarkerSymbolType.ArrowMarker:			return m_pArrowMarkerSymbol;
				case (int)EmuMarkerSymbolType.PictureMarker:		return m_pPictureMarkerSymbol;
				case (int)EmuMarkerSymbolType.CharacterMarker:		return m_pCharacterMarkerSymbol;
				case (int)EmuMarkerSymbolType.MultilayerMarker:		return m_pMultiLayerMarkerSymbol;
				default:											return (IMarkerSymbol)m_pSymClone;					
			}
		}
		#endregion

		#region 界面相关事件
        //================================================================
        // Create date:2011/7/24 11:16:43 
        // Description:选择相应的设置面板进行编辑
        //================================================================ 
		private void cboMarkerSymType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The guard skips the selections that the constructor and LoadSourceSymbolToForm make
			// in code.
			if (m_UIInitFinished)
			{
				// Switching types does not convert the symbol. It shows the object already held
				// for the new type, which is a constructor default unless that type was loaded or
				// picked, and OK returns that object.
				if (cboMarkerSymType.SelectedIndex == (int)EmuMarkerSymbolType.SimpleMarker)
				{
                    grbSimpleMarker.Visible = true;
				    grbArrowMarker.Visible = false;
				    grbPicMarkerSymbol.Visible = false;
					m_MarkerSymType						= (int)EmuMarkerSymbolType.SimpleMarker;	
					MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pSimpleMarkerSymbol);
				}	
				else if (cboMarkerSymType.SelectedIndex == (int)EmuMarkerSymbolType.ArrowMarker)
				{
					grbSimpleMarker.Visible				= false;
					grbPicMarkerSymbol.Visible			= false;
                    grbArrowMarker.Visible = true;
					m_MarkerSymType						= (int)EmuMarkerSymbolType.ArrowMarker;
					MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pArrowMarkerSymbol);
				}
				else if (cboMarkerSymType.SelectedIndex == (int)EmuMarkerSymbolType.PictureMarker)
				{
					grbPicMarkerSymbol.Visible			= true;	
					grbSimpleMarker.Visible				= false;
                    grbArrowMarker.Visible = false;
					m_MarkerSymType						= (int)EmuMarkerSymbolType.PictureMarker;
					MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pPictureMarkerSymbol);
				}
				else if (cboMarkerSymType.SelectedIndex == (int)EmuMarkerSymbolType.CharacterMarker)
				{
					// The character and multilayer types show no panel, so the preview is the only
					// feedback for them.
					grbPicMarkerSymbol.Visible			= false;
					grbSimpleMarker.Visible				= false;
                    grbArrowMarker.Visible = false;
					m_MarkerSymType						= (int)EmuMarkerSymbolType.CharacterMarker;
					MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pCharacterMarkerSymbol);
				}
				else if (cboMarkerSymType.SelectedIndex == (int)EmuMarkerSymbolType.MultilayerMarker)
				{
					grbPicMarkerSymbol.Visible			= false;
					grbSimpleMarker.Visible				= false;
                    grbArrowMarker.Visible = false;
					m_MarkerSymType						= (int)EmuMarkerSymbolType.MultilayerMarker;	
					MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pMultiLayerMarkerSymbol);
				}
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:41 
        // Description:点击确定按钮,保存参数设置
        //================================================================ 
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Picks the object for the selected type. EditSymbol returns it once ShowDialog
			// reports OK.
			m_pSourceMarkerSym	= SaveSettingToSymbol();
			// On a modal form, setting DialogResult ends the dialog; Close follows.
			DialogResult		= DialogResult.OK;

			Close();
		}

        //================================================================
        // Create date:2011/7/24 11:16:39 
        // Description:修改箭头标记符号长度
        //================================================================ 
		private void nudArrowMarkerLength_ValueChanged(object sender, System.EventArgs e)
		{
			// Every value handler follows this pattern: check the flag, write the control's value
			// into the held object, then redraw the preview.
			if (m_UIInitFinished)
			{
				// Length runs from 0 to 100, the control's default limits.
				m_pArrowMarkerSymbol.Length	= (double)nudArrowMarkerLength.Value;
				MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pArrowMarkerSymbol);
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:37 
        // Description:选择简单标记符号的样式
        //================================================================ 
		private void cboSimpleMarkerStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_UIInitFinished)
			{
				// Index 0 to 4 maps to esriSimpleMarkerStyle by cast; for example, index 4 gives
				// the diamond style.
				m_pSimpleMarkerSymbol.Style	= (esriSimpleMarkerStyle)cboSimpleMarkerStyle.SelectedIndex;
				MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pSimpleMarkerSymbol);
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:36 
        // Description:修改简单标记符号颜色
        //================================================================ 
		private void btnSimpleMarkerColor_Click(object sender, System.EventArgs e)
		{
			if (m_UIInitFinished)
			{
				// Exceptions here are caught and ignored, so a failed conversion ends the click
				// without any message.
				try
				{
					// Seeds the shared dialog with the symbol's current color, so the dialog opens
					// on that color.
					dlgColor.Color	= MapLayerAOUtil.ConvertEsriColorToDotNetColor(m_pSimpleMarkerSymbol.Color);
					DialogResult DR	= dlgColor.ShowDialog();
					if (DR == DialogResult.OK)
					{
						btnSimpleMarkerColor.BackColor		= dlgColor.Color;
						// The button and the symbol both take the chosen color before the preview
						// is redrawn.
						m_pSimpleMarkerSymbol.Color			=(IColor)MapLayerAOUtil.ConvertDotNetColorToEsriColor(dlgColor.Color);

						MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pSimpleMarkerSymbol);
					}
				}
				catch (Exception ex)
				{  }
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:34 
        // Description:修改简单标记符号角度
        //================================================================ 
		private void nudSimpleMarkerAngle_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_UIInitFinished)
			{
				// The angle control allows -360 to 360.
				m_pSimpleMarkerSymbol.Angle		= (double)nudSimpleMarkerAngle.Value;
				MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pSimpleMarkerSymbol);
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:33 
        // Description:修改简单标记符号Y的偏移
        //================================================================ 
		private void nudSimpleMarkerY_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_UIInitFinished)
			{
				// Offsets run from -100 to 100. The designer sets Minimum to -100, and Maximum
				// keeps its default of 100.
				m_pSimpleMarkerSymbol.YOffset		= (double)nudSimpleMarkerY.Value;
				MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pSimpleMarkerSymbol);
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:31 
        // Description:修改简单标记符号X的偏移
        //================================================================ 
		private void nudSimpleMarkerX_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_UIInitFinished)
			{
				m_pSimpleMarkerSymbol.XOffset		= (double)nudSimpleMarkerX.Value;
				MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pSimpleMarkerSymbol);
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:30 
        // Description:修改简单标记符号大小
        //================================================================ 
		private void nudSimpleMarkerSize_ValueChanged(object sender, System.EventArgs e)
		{
		    // Unlike the other value handlers, this one shows errors from the Size setter or the
		    // redraw in a warning box titled with the product name.
		    try
			{
				if (m_UIInitFinished)
				{
					// ValueChanged fires before Validating, so each entered value, including 0, is
					// written here. Validation only holds focus afterwards.
					m_pSimpleMarkerSymbol.Size		= (double)nudSimpleMarkerSize.Value;
					MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pSimpleMarkerSymbol);
				}
			}
            catch (Exception ex)
			{
			    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:29 
        // Description:修改箭头标记符号角度
        //================================================================ 
		private void nudArrowMarkerAngle_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_UIInitFinished)
			{
				// Same -360 to 360 range as the simple marker's angle.
				m_pArrowMarkerSymbol.Angle	= (double)nudArrowMarkerAngle.Value;
				MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pArrowMarkerSymbol);
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:28 
        // Description:修改箭头标记符号Y的偏移
        //================================================================ 
		private void nudArrowMarkerY_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_UIInitFinished)
			{
				// Offset range is -100 to 100, as on the simple panel.
				m_pArrowMarkerSymbol.YOffset	= (double)nudArrowMarkerY.Value;
				MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pArrowMarkerSymbol);
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:26 
        // Description:修改箭头标记符号X的偏移
        //================================================================ 
		private void nudArrowMarkerX_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_UIInitFinished)
			{
				m_pArrowMarkerSymbol.XOffset	= (double)nudArrowMarkerX.Value;
				MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pArrowMarkerSymbol);
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:25 
        // Description:修改箭头标记符号宽度
        //================================================================ 
		private void nudArrowMarkerWith_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_UIInitFinished)
			{
				// Width runs from 0 to 100, the control's default limits.
				m_pArrowMarkerSymbol.Width			= (double)nudArrowMarkerWith.Value;
				MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pArrowMarkerSymbol);
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:24 
        // Description:修改箭头标记符号颜色
        //================================================================ 
		private void btnArrowMarkerColor_Click(object sender, System.EventArgs e)
		{
			// Unlike the simple and picture color buttons, this handler has no try block, so an
			// exception here leaves the handler.
			if (m_UIInitFinished)
			{
				dlgColor.Color		= MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pArrowMarkerSymbol.Color);
				DialogResult DR		= dlgColor.ShowDialog();
				if (DR == DialogResult.OK)
				{
					btnArrowMarkerColor.BackColor	= dlgColor.Color;
					m_pArrowMarkerSymbol.Color	    =(IColor)MapLayerAOUtil.ConvertDotNetColorToEsriColor(dlgColor.Color);

					MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pArrowMarkerSymbol);
				}
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:23 
        // Description:点击取消按钮
        //================================================================ 
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// EditSymbol turns Cancel into a fresh copy of the stored clone.
			DialogResult	= DialogResult.Cancel;
			Close();
		}

        //================================================================
        // Create date:2011/7/24 11:16:22 
        // Description:编辑图片标记符号背景色
        //================================================================ 
		private void btnPicMarkerColor_Click(object sender, System.EventArgs e)
		{
			if (m_UIInitFinished)
			{
				try
				{
					// Seeds the shared dialog with the picture marker's background color before
					// showing it.
					dlgColor.Color	= MapLayerAOUtil.ConvertEsriColorToDotNetColor(m_pPictureMarkerSymbol.BackgroundColor);
					DialogResult DR	= dlgColor.ShowDialog();
					if (DR == DialogResult.OK)
					{
						btnPicMarkerColor.BackColor		    = dlgColor.Color;
						m_pPictureMarkerSymbol.BackgroundColor=(IColor)MapLayerAOUtil.ConvertDotNetColorToEsriColor(dlgColor.Color);

						MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pPictureMarkerSymbol);
					}
				}
				catch (Exception ex)
				{  }
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:21 
        // Description:选择图片标记符号的图片
        //================================================================ 
		private void btnPic_Click(object sender, System.EventArgs e)
		{					
			// The filter is set on every click, even before the flag is checked.
			dlgOpenBmpFile.Filter = "BMP文件(*.bmp)|*.bmp";
            
			if (m_UIInitFinished)
			{
				try
				{
					if (dlgOpenBmpFile.ShowDialog() == DialogResult.OK)
					{
						// Continues only when a name was chosen and the file exists; otherwise the
						// symbol is left as it was.
						if (dlgOpenBmpFile.FileName != "" && System.IO.File.Exists(dlgOpenBmpFile.FileName))
						{
							// Loads the chosen file into the held picture marker as a bitmap
							// picture, then redraws the preview.
							m_pPictureMarkerSymbol.CreateMarkerSymbolFromFile(esriIPictureType.esriIPictureBitmap, dlgOpenBmpFile.FileName);
							MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pPictureMarkerSymbol);
						}
					}
				}
				catch (Exception ex)
				{  }
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:17 
        // Description:修改图片标记符号大小
        //================================================================ 
		private void nuPicMarkerSize_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_UIInitFinished)
			{
				// Size runs from 0 to 100, the control's default limits.
				m_pPictureMarkerSymbol.Size		= (double)nuPicMarkerSize.Value;
				MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pPictureMarkerSymbol);
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:16 
        // Description:修改图片标记符号角度
        //================================================================ 
		private void nuPicMarkerAngle_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_UIInitFinished)
			{
				// The angle control allows -360 to 360.
				m_pPictureMarkerSymbol.Angle	= (double)nuPicMarkerAngle.Value;
				MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pPictureMarkerSymbol);
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:15 
        // Description:修改图片标记符号X的偏移
        //================================================================ 
		private void nuPicMarkerSymbolX_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_UIInitFinished)
			{
				// Offset range is -100 to 100.
				m_pPictureMarkerSymbol.XOffset	= (double)nuPicMarkerSymbolX.Value;
				MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pPictureMarkerSymbol);
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:13 
        // Description:修改图片标记符号Y的偏移
        //================================================================ 
		private void nuPicMarkerSymbolY_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_UIInitFinished)
			{
				// Offset range is -100 to 100.
				m_pPictureMarkerSymbol.YOffset	= (double)nuPicMarkerSymbolY.Value;
				MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pPictureMarkerSymbol);
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:11 
        // Description:编辑图片标记符号的透明色
        //================================================================ 
		private void btnTransparencyColor_Click(object sender, System.EventArgs e)
		{
			if (m_UIInitFinished)
			{
				try
				{
					// Without an existing transparency color, the dialog opens on whatever color
					// it held last.
					if (m_pPictureMarkerSymbol.BitmapTransparencyColor != null)
					{
						dlgColor.Color	= MapLayerAOUtil.ConvertEsriColorToDotNetColor(m_pPictureMarkerSymbol.BitmapTransparencyColor);
					}

					DialogResult DR	= dlgColor.ShowDialog();
					if (DR == DialogResult.OK)
					{
						btnTransparencyColor.BackColor			        = dlgColor.Color;
						// The chosen color becomes the transparency color of the held picture
						// marker, and the preview is redrawn.
						m_pPictureMarkerSymbol.BitmapTransparencyColor	=(IColor)MapLayerAOUtil.ConvertDotNetColorToEsriColor(dlgColor.Color);

						MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pPictureMarkerSymbol);
					}
				}
				catch (Exception ex)
				{  }
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:10 
        // Description:交换相应的前景色和背景色
        //================================================================ 
		private void chkSwapForeGroundBackGroundColor_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_UIInitFinished)
			{
				// Checking or clearing the box writes the flag straight into the held picture
				// marker.
				m_pPictureMarkerSymbol.SwapForeGroundBackGroundColor	= chkSwapForeGroundBackGroundColor.Checked;

				MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pPictureMarkerSymbol);
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:07 
        // Description:获取符号列表
        //================================================================ 
		private void btnDefaultSymbol_Click(object sender, System.EventArgs e)
		{
			// Asks frmPrefabSymbolSelector for a point symbol and casts the result to
			// IMarkerSymbol. A null result leaves the form unchanged.
			IMarkerSymbol pMarkerSymbol	= (IMarkerSymbol)frmPrefabSymbolSelector.SelectPrefabSymbol(esriGeometryType.esriGeometryPoint);
			if (pMarkerSymbol != null)
			{
				// The pick replaces m_pSourceMarkerSym, but m_pSymClone still holds the copy taken
				// in EditSymbol, so Cancel still returns a copy of the caller's symbol.
				m_pSourceMarkerSym	= pMarkerSymbol;
				// The flag is lowered so that reloading the controls writes nothing into the new
				// symbol, and raised again afterwards.
				m_UIInitFinished	= false;
				LoadSourceSymbolToForm();
				m_UIInitFinished	= true;
			}
		}

        //================================================================
        // Create date:2011/7/24 11:16:06 
        // Description:验证标记符号大小
        //================================================================ 
		private void nudSimpleMarkerSize_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Rejects sizes of 0 or less with a warning. Setting Cancel keeps focus in the control
			// until the value is valid.
			if (nudSimpleMarkerSize.Value <= new decimal(0))
			{
				MessageBox.Show("标记符号大小必须为大于0的值", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel	= true;
			}
		}		
		#endregion
	}
}
