/*
 * A modal dialog for editing an ArcObjects line symbol as an ordered stack of layers. EditSymbol
 * builds the form, keeps a clone of the incoming symbol, loads it through InitSourceSymbolToUI and
 * shows it; OK returns the edited symbol and any other close returns the clone. The working stack
 * is m_pMultiLayerLineSym, and row i of the list view stands for layer i, with a thumbnail stored
 * in an image list. The three typed fields point at the layer being edited, and the property
 * handlers write to it, redraw the preview and redraw that row's thumbnail. m_UIInitFinished is
 * cleared whenever code fills the controls, so their change events do not write back.
 * m_IsChechedShouldDo blocks visibility updates while rows are rebuilt.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using IXVOTEC.MSRP.SubSystemManager;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public class frmLineSymbolEditor : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView lvwMultiLayerLine;
        private System.Windows.Forms.ComboBox cboLineSymType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grbSimpleLineSym;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboSimpleLineStyle;
        private System.Windows.Forms.Button btnSimpleLinerColor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudSimpleLineWidth;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox grbCartoLineSym;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton rbBoth;
        private System.Windows.Forms.RadioButton rbTo;
        private System.Windows.Forms.RadioButton rbFrom;
        private System.Windows.Forms.RadioButton rbNoe;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton rbSquare;
        private System.Windows.Forms.RadioButton rbRound;
        private System.Windows.Forms.RadioButton rbButt;
        private System.Windows.Forms.NumericUpDown nudCartoLineWidth;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCartoLineColor;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.Button btnDeleteLayer;
        private System.Windows.Forms.Button btnAddLayer;
        /// <summary>
        /// Hidden picture box used as a drawing surface: a symbol is drawn into it and its Image is
        /// copied into the image list as a row thumbnail.
        /// </summary>
        private System.Windows.Forms.PictureBox picBaseLayerSym;
        /// <summary>
        /// One color dialog shared by all three color buttons; each handler seeds it with its own
        /// button's color first.
        /// </summary>
        private System.Windows.Forms.ColorDialog dlgColor;
        /// <summary>
        /// Holds one thumbnail per row, stored under a string key that the row's ImageKey refers
        /// to; keys and positions need not match after rows move.
        /// </summary>
        private System.Windows.Forms.ImageList imgMultiLayerLineSym;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;

        private System.Windows.Forms.Button btnDefaultSymbol;
        private System.Windows.Forms.GroupBox grdMarkerLineSym;
        private System.Windows.Forms.Button btnMarkerLineColor;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nudMarkerLineWidth;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnSearchMarkerSymbol;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is the designer's container, which owns the image list.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnDeleteLayer = new System.Windows.Forms.Button();
            this.btnAddLayer = new System.Windows.Forms.Button();
            this.lvwMultiLayerLine = new System.Windows.Forms.ListView();
            this.imgMultiLayerLineSym = new System.Windows.Forms.ImageList(this.components);
            this.grbCartoLineSym = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rbBoth = new System.Windows.Forms.RadioButton();
            this.rbTo = new System.Windows.Forms.RadioButton();
            this.rbFrom = new System.Windows.Forms.RadioButton();
            this.rbNoe = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rbSquare = new System.Windows.Forms.RadioButton();
            this.rbRound = new System.Windows.Forms.RadioButton();
            this.rbButt = new System.Windows.Forms.RadioButton();
            this.nudCartoLineWidth = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.btnCartoLineColor = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.cboLineSymType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grbSimpleLineSym = new System.Windows.Forms.GroupBox();
            this.nudSimpleLineWidth = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSimpleLinerColor = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboSimpleLineStyle = new System.Windows.Forms.ComboBox();
            this.picBaseLayerSym = new System.Windows.Forms.PictureBox();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnDefaultSymbol = new System.Windows.Forms.Button();
            this.grdMarkerLineSym = new System.Windows.Forms.GroupBox();
            this.btnSearchMarkerSymbol = new System.Windows.Forms.Button();
            this.nudMarkerLineWidth = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.btnMarkerLineColor = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.grbCartoLineSym.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCartoLineWidth)).BeginInit();
            this.grbSimpleLineSym.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSimpleLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBaseLayerSym)).BeginInit();
            this.grdMarkerLineSym.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarkerLineWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.picPreview);
            this.groupBox1.Location = new System.Drawing.Point(6, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(283, 124);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "预览";
            // 
            // picPreview
            // 
            this.picPreview.Location = new System.Drawing.Point(6, 21);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(271, 90);
            this.picPreview.TabIndex = 2;
            this.picPreview.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnMoveUp);
            this.groupBox2.Controls.Add(this.btnMoveDown);
            this.groupBox2.Controls.Add(this.btnDeleteLayer);
            this.groupBox2.Controls.Add(this.btnAddLayer);
            this.groupBox2.Controls.Add(this.lvwMultiLayerLine);
            this.groupBox2.Location = new System.Drawing.Point(6, 144);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(283, 189);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "符号图层";
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.向上;
            this.btnMoveUp.Location = new System.Drawing.Point(195, 150);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(32, 32);
            this.btnMoveUp.TabIndex = 4;
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.向下;
            this.btnMoveDown.Location = new System.Drawing.Point(243, 150);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(32, 32);
            this.btnMoveDown.TabIndex = 3;
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnDeleteLayer
            // 
            this.btnDeleteLayer.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.删除;
            this.btnDeleteLayer.Location = new System.Drawing.Point(147, 150);
            this.btnDeleteLayer.Name = "btnDeleteLayer";
            this.btnDeleteLayer.Size = new System.Drawing.Size(32, 32);
            this.btnDeleteLayer.TabIndex = 2;
            this.btnDeleteLayer.UseVisualStyleBackColor = true;
            this.btnDeleteLayer.Click += new System.EventHandler(this.btnDeleteLayer_Click);
            // 
            // btnAddLayer
            // 
            this.btnAddLayer.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.增加;
            this.btnAddLayer.Location = new System.Drawing.Point(101, 150);
            this.btnAddLayer.Name = "btnAddLayer";
            this.btnAddLayer.Size = new System.Drawing.Size(32, 32);
            this.btnAddLayer.TabIndex = 1;
            this.btnAddLayer.UseVisualStyleBackColor = true;
            this.btnAddLayer.Click += new System.EventHandler(this.btnAddLayer_Click);
            // 
            // lvwMultiLayerLine
            // 
            this.lvwMultiLayerLine.GridLines = true;
            this.lvwMultiLayerLine.HideSelection = false;
            this.lvwMultiLayerLine.Location = new System.Drawing.Point(6, 20);
            this.lvwMultiLayerLine.Name = "lvwMultiLayerLine";
            this.lvwMultiLayerLine.Size = new System.Drawing.Size(271, 124);
            this.lvwMultiLayerLine.SmallImageList = this.imgMultiLayerLineSym;
            this.lvwMultiLayerLine.TabIndex = 0;
            this.lvwMultiLayerLine.UseCompatibleStateImageBehavior = false;
            this.lvwMultiLayerLine.View = System.Windows.Forms.View.Details;
            this.lvwMultiLayerLine.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwMultiLayerLine_ItemChecked);
            this.lvwMultiLayerLine.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvwMultiLayerLine_MouseClick);
            // 
            // imgMultiLayerLineSym
            // 
            this.imgMultiLayerLineSym.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgMultiLayerLineSym.ImageSize = new System.Drawing.Size(16, 16);
            this.imgMultiLayerLineSym.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // grbCartoLineSym
            // 
            this.grbCartoLineSym.Controls.Add(this.groupBox6);
            this.grbCartoLineSym.Controls.Add(this.groupBox5);
            this.grbCartoLineSym.Controls.Add(this.nudCartoLineWidth);
            this.grbCartoLineSym.Controls.Add(this.label5);
            this.grbCartoLineSym.Controls.Add(this.btnCartoLineColor);
            this.grbCartoLineSym.Controls.Add(this.label6);
            this.grbCartoLineSym.Location = new System.Drawing.Point(290, 335);
            this.grbCartoLineSym.Name = "grbCartoLineSym";
            this.grbCartoLineSym.Size = new System.Drawing.Size(263, 209);
            this.grbCartoLineSym.TabIndex = 10;
            this.grbCartoLineSym.TabStop = false;
            this.grbCartoLineSym.Text = "制图线符号属性";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rbBoth);
            this.groupBox6.Controls.Add(this.rbTo);
            this.groupBox6.Controls.Add(this.rbFrom);
            this.groupBox6.Controls.Add(this.rbNoe);
            this.groupBox6.Location = new System.Drawing.Point(143, 69);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(108, 129);
            this.groupBox6.TabIndex = 14;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "制图线头修饰";
            // 
            // rbBoth
            // 
            this.rbBoth.AutoSize = true;
            this.rbBoth.Location = new System.Drawing.Point(17, 103);
            this.rbBoth.Name = "rbBoth";
            this.rbBoth.Size = new System.Drawing.Size(71, 16);
            this.rbBoth.TabIndex = 6;
            this.rbBoth.TabStop = true;
            this.rbBoth.Text = "双向箭头";
            this.rbBoth.UseVisualStyleBackColor = true;
            // 
            // rbTo
            // 
            this.rbTo.AutoSize = true;
            this.rbTo.Location = new System.Drawing.Point(17, 75);
            this.rbTo.Name = "rbTo";
            this.rbTo.Size = new System.Drawing.Size(59, 16);
            this.rbTo.TabIndex = 5;
            this.rbTo.TabStop = true;
            this.rbTo.Text = "尾箭头";
            this.rbTo.UseVisualStyleBackColor = true;
            // 
            // rbFrom
            // 
            this.rbFrom.AutoSize = true;
            this.rbFrom.Location = new System.Drawing.Point(17, 47);
            this.rbFrom.Name = "rbFrom";
            this.rbFrom.Size = new System.Drawing.Size(59, 16);
            this.rbFrom.TabIndex = 4;
            this.rbFrom.TabStop = true;
            this.rbFrom.Text = "首箭头";
            this.rbFrom.UseVisualStyleBackColor = true;
            // 
            // rbNoe
            // 
            this.rbNoe.AutoSize = true;
            this.rbNoe.Location = new System.Drawing.Point(17, 22);
            this.rbNoe.Name = "rbNoe";
            this.rbNoe.Size = new System.Drawing.Size(35, 16);
            this.rbNoe.TabIndex = 3;
            this.rbNoe.TabStop = true;
            this.rbNoe.Text = "无";
            this.rbNoe.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rbSquare);
            this.groupBox5.Controls.Add(this.rbRound);
            this.groupBox5.Controls.Add(this.rbButt);
            this.groupBox5.Location = new System.Drawing.Point(10, 69);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(108, 129);
            this.groupBox5.TabIndex = 13;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "制图线头属性";
            // 
            // rbSquare
            // 
            this.rbSquare.AutoSize = true;
            this.rbSquare.Location = new System.Drawing.Point(20, 98);
            this.rbSquare.Name = "rbSquare";
            this.rbSquare.Size = new System.Drawing.Size(59, 16);
            this.rbSquare.TabIndex = 2;
            this.rbSquare.TabStop = true;
            this.rbSquare.Text = "方　头";
            this.rbSquare.UseVisualStyleBackColor = true;
            this.rbSquare.CheckedChanged += new System.EventHandler(this.rbSquare_CheckedChanged);
            // 
            // rbRound
            // 
            this.rbRound.AutoSize = true;
            this.rbRound.Location = new System.Drawing.Point(20, 66);
            this.rbRound.Name = "rbRound";
            this.rbRound.Size = new System.Drawing.Size(59, 16);
            this.rbRound.TabIndex = 1;
            this.rbRound.TabStop = true;
            this.rbRound.Text = "圆　头";
            this.rbRound.UseVisualStyleBackColor = true;
            this.rbRound.CheckedChanged += new System.EventHandler(this.rbRound_CheckedChanged);
            // 
            // rbButt
            // 
            this.rbButt.AutoSize = true;
            this.rbButt.Location = new System.Drawing.Point(20, 29);
            this.rbButt.Name = "rbButt";
            this.rbButt.Size = new System.Drawing.Size(59, 16);
            this.rbButt.TabIndex = 0;
            this.rbButt.TabStop = true;
            this.rbButt.Text = "粗　头";
            this.rbButt.UseVisualStyleBackColor = true;
            this.rbButt.CheckedChanged += new System.EventHandler(this.rbButt_CheckedChanged);
            // 
            // nudCartoLineWidth
            // 
            this.nudCartoLineWidth.Location = new System.Drawing.Point(174, 27);
            this.nudCartoLineWidth.Name = "nudCartoLineWidth";
            this.nudCartoLineWidth.Size = new System.Drawing.Size(58, 21);
            this.nudCartoLineWidth.TabIndex = 12;
            this.nudCartoLineWidth.ValueChanged += new System.EventHandler(this.nudCartoLineWidth_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(124, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "宽 度:";
            // 
            // btnCartoLineColor
            // 
            this.btnCartoLineColor.BackColor = System.Drawing.Color.Lime;
            this.btnCartoLineColor.Location = new System.Drawing.Point(59, 25);
            this.btnCartoLineColor.Name = "btnCartoLineColor";
            this.btnCartoLineColor.Size = new System.Drawing.Size(50, 21);
            this.btnCartoLineColor.TabIndex = 10;
            this.btnCartoLineColor.UseVisualStyleBackColor = false;
            this.btnCartoLineColor.Click += new System.EventHandler(this.btnCartoLineColor_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 29);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "颜 色:";
            // 
            // cboLineSymType
            // 
            this.cboLineSymType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLineSymType.FormattingEnabled = true;
            this.cboLineSymType.ItemHeight = 12;
            this.cboLineSymType.Location = new System.Drawing.Point(334, 23);
            this.cboLineSymType.Name = "cboLineSymType";
            this.cboLineSymType.Size = new System.Drawing.Size(151, 20);
            this.cboLineSymType.TabIndex = 8;
            this.cboLineSymType.SelectedIndexChanged += new System.EventHandler(this.cboLineSymType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(299, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "类型:";
            // 
            // grbSimpleLineSym
            // 
            this.grbSimpleLineSym.Controls.Add(this.nudSimpleLineWidth);
            this.grbSimpleLineSym.Controls.Add(this.label4);
            this.grbSimpleLineSym.Controls.Add(this.btnSimpleLinerColor);
            this.grbSimpleLineSym.Controls.Add(this.label3);
            this.grbSimpleLineSym.Controls.Add(this.label2);
            this.grbSimpleLineSym.Controls.Add(this.cboSimpleLineStyle);
            this.grbSimpleLineSym.Location = new System.Drawing.Point(295, 55);
            this.grbSimpleLineSym.Name = "grbSimpleLineSym";
            this.grbSimpleLineSym.Size = new System.Drawing.Size(263, 233);
            this.grbSimpleLineSym.TabIndex = 9;
            this.grbSimpleLineSym.TabStop = false;
            this.grbSimpleLineSym.Text = "简单线符号属性";
            // 
            // nudSimpleLineWidth
            // 
            this.nudSimpleLineWidth.Location = new System.Drawing.Point(68, 97);
            this.nudSimpleLineWidth.Name = "nudSimpleLineWidth";
            this.nudSimpleLineWidth.Size = new System.Drawing.Size(58, 21);
            this.nudSimpleLineWidth.TabIndex = 12;
            this.nudSimpleLineWidth.ValueChanged += new System.EventHandler(this.nudSimpleLineWidth_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "宽 度:";
            // 
            // btnSimpleLinerColor
            // 
            this.btnSimpleLinerColor.BackColor = System.Drawing.Color.Lime;
            this.btnSimpleLinerColor.Location = new System.Drawing.Point(68, 59);
            this.btnSimpleLinerColor.Name = "btnSimpleLinerColor";
            this.btnSimpleLinerColor.Size = new System.Drawing.Size(50, 21);
            this.btnSimpleLinerColor.TabIndex = 10;
            this.btnSimpleLinerColor.UseVisualStyleBackColor = false;
            this.btnSimpleLinerColor.Click += new System.EventHandler(this.btnSimpleLinerColor_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "颜 色:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "风 格:";
            // 
            // cboSimpleLineStyle
            // 
            this.cboSimpleLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSimpleLineStyle.FormattingEnabled = true;
            this.cboSimpleLineStyle.Location = new System.Drawing.Point(68, 21);
            this.cboSimpleLineStyle.Name = "cboSimpleLineStyle";
            this.cboSimpleLineStyle.Size = new System.Drawing.Size(124, 20);
            this.cboSimpleLineStyle.TabIndex = 0;
            this.cboSimpleLineStyle.SelectedIndexChanged += new System.EventHandler(this.cboSimpleLineStyle_SelectedIndexChanged);
            // 
            // picBaseLayerSym
            // 
            this.picBaseLayerSym.Location = new System.Drawing.Point(242, 344);
            this.picBaseLayerSym.Name = "picBaseLayerSym";
            this.picBaseLayerSym.Size = new System.Drawing.Size(47, 32);
            this.picBaseLayerSym.TabIndex = 11;
            this.picBaseLayerSym.TabStop = false;
            this.picBaseLayerSym.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(433, 294);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 20);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(365, 294);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 20);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnDefaultSymbol
            // 
            this.btnDefaultSymbol.Location = new System.Drawing.Point(488, 22);
            this.btnDefaultSymbol.Name = "btnDefaultSymbol";
            this.btnDefaultSymbol.Size = new System.Drawing.Size(75, 20);
            this.btnDefaultSymbol.TabIndex = 14;
            this.btnDefaultSymbol.Text = "查找符号库";
            this.btnDefaultSymbol.UseVisualStyleBackColor = true;
            this.btnDefaultSymbol.Click += new System.EventHandler(this.btnDefaultSymbol_Click);
            // 
            // grdMarkerLineSym
            // 
            this.grdMarkerLineSym.Controls.Add(this.btnSearchMarkerSymbol);
            this.grdMarkerLineSym.Controls.Add(this.nudMarkerLineWidth);
            this.grdMarkerLineSym.Controls.Add(this.label8);
            this.grdMarkerLineSym.Controls.Add(this.btnMarkerLineColor);
            this.grdMarkerLineSym.Controls.Add(this.label7);
            this.grdMarkerLineSym.Location = new System.Drawing.Point(12, 344);
            this.grdMarkerLineSym.Name = "grdMarkerLineSym";
            this.grdMarkerLineSym.Size = new System.Drawing.Size(198, 117);
            this.grdMarkerLineSym.TabIndex = 15;
            this.grdMarkerLineSym.TabStop = false;
            this.grdMarkerLineSym.Text = "符号线符号属性";
            // 
            // btnSearchMarkerSymbol
            // 
            this.btnSearchMarkerSymbol.Location = new System.Drawing.Point(19, 82);
            this.btnSearchMarkerSymbol.Name = "btnSearchMarkerSymbol";
            this.btnSearchMarkerSymbol.Size = new System.Drawing.Size(108, 23);
            this.btnSearchMarkerSymbol.TabIndex = 16;
            this.btnSearchMarkerSymbol.Text = "查找标注符号库";
            this.btnSearchMarkerSymbol.UseVisualStyleBackColor = true;
            this.btnSearchMarkerSymbol.Click += new System.EventHandler(this.btnSearchMarkerSymbol_Click);
            // 
            // nudMarkerLineWidth
            // 
            this.nudMarkerLineWidth.Location = new System.Drawing.Point(64, 51);
            this.nudMarkerLineWidth.Name = "nudMarkerLineWidth";
            this.nudMarkerLineWidth.Size = new System.Drawing.Size(58, 21);
            this.nudMarkerLineWidth.TabIndex = 13;
            this.nudMarkerLineWidth.ValueChanged += new System.EventHandler(this.nudMarkerLineWidth_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(17, 60);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 12;
            this.label8.Text = "宽 度:";
            // 
            // btnMarkerLineColor
            // 
            this.btnMarkerLineColor.BackColor = System.Drawing.Color.Lime;
            this.btnMarkerLineColor.Location = new System.Drawing.Point(64, 20);
            this.btnMarkerLineColor.Name = "btnMarkerLineColor";
            this.btnMarkerLineColor.Size = new System.Drawing.Size(50, 21);
            this.btnMarkerLineColor.TabIndex = 11;
            this.btnMarkerLineColor.UseVisualStyleBackColor = false;
            this.btnMarkerLineColor.Click += new System.EventHandler(this.btnMarkerLineColor_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 10;
            this.label7.Text = "颜 色:";
            // 
            // frmLineSymbolEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 335);
            this.Controls.Add(this.grdMarkerLineSym);
            this.Controls.Add(this.btnDefaultSymbol);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grbCartoLineSym);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.picBaseLayerSym);
            this.Controls.Add(this.grbSimpleLineSym);
            this.Controls.Add(this.cboLineSymType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmLineSymbolEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "线符号编辑器";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.grbCartoLineSym.ResumeLayout(false);
            this.grbCartoLineSym.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCartoLineWidth)).EndInit();
            this.grbSimpleLineSym.ResumeLayout(false);
            this.grbSimpleLineSym.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSimpleLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBaseLayerSym)).EndInit();
            this.grdMarkerLineSym.ResumeLayout(false);
            this.grdMarkerLineSym.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarkerLineWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clone of the symbol passed to EditSymbol. It is returned on cancel, and on OK when no
        /// layers remain, because the source itself may have been changed in place.
        /// </summary>
        private IClone m_pSymClone;
        /// <summary>
        /// Working symbol; layer i always corresponds to list row i, and every layer operation
        /// keeps the two in step.
        /// </summary>
        private IMultiLayerLineSymbol m_pMultiLayerLineSym;
        /// <summary>
        /// Holds the caller's symbol (or a prefab pick) while loading, and the result after OK.
        /// </summary>
        private ILineSymbol m_pCurLineSym;
        /// <summary>
        /// Layer currently shown in the simple-line panel. The handlers change this object and then
        /// redraw the whole stack.
        /// </summary>
        private ISimpleLineSymbol m_pSimpleLineSym;
        /// <summary>
        /// Layer currently shown in the cartographic panel, set by LoadCustomSymbolToUI or by a
        /// type change.
        /// </summary>
        private ICartographicLineSymbol m_pCartographicLineSym;
        /// <summary>
        /// Layer currently shown in the marker-line panel; also the target of the marker library
        /// button.
        /// </summary>
        private IMarkerLineSymbol m_pMarkerLineSymbol;
        /// <summary>
        /// Next free image-list key. It grows on every add, insert and move and is reset only when
        /// the UI is rebuilt, so new thumbnails never reuse a key still held by a row.
        /// </summary>
        private int m_IndexLvKey = 0;
        /// <summary>
        /// Row index, and so layer index, under edit.
        /// </summary>
        private int m_IndexLvSelected = 0;
        /// <summary>
        /// While false, the property handlers do nothing; code that fills controls clears it so
        /// their change events are not taken as user edits.
        /// </summary>
        private bool m_UIInitFinished;
        /// <summary>
        /// While false, ItemChecked does not touch layer visibility; the move buttons clear it
        /// while they rebuild a row.
        /// </summary>
        private bool m_IsChechedShouldDo = true;

        /// <summary>
        /// Protected, so instances come only from the static EditSymbol.
        /// </summary>
        protected frmLineSymbolEditor()
        {
            InitializeComponent();

            // Cleared before the combo boxes get their first selection, because that raises
            // SelectedIndexChanged and the type handler would use m_pMultiLayerLineSym before it
            // exists.
            m_UIInitFinished = false;

            #region 初始化符号类型
            this.cboLineSymType.Items.Add("简单线符号");
            this.cboLineSymType.Items.Add("制图线符号");
            this.cboLineSymType.Items.Add("符号线符号");
            // Index 0, 1 and 2 are simple, cartographic and marker line; LoadCustomSymbolToUI and
            // the type handler rely on that order.
            this.cboLineSymType.SelectedIndex = 0;

            //简单线符号
            this.cboSimpleLineStyle.Items.Add("连续线");
            // Each entry's position is its style value: SelectedIndex is cast directly to
            // esriSimpleLineStyle and back, so the seven entries must stay in enum order.
            this.cboSimpleLineStyle.Items.Add("虚线");
            this.cboSimpleLineStyle.Items.Add("点线");
            this.cboSimpleLineStyle.Items.Add("点划线");
            this.cboSimpleLineStyle.Items.Add("双点划线");
            this.cboSimpleLineStyle.Items.Add("空线");
            this.cboSimpleLineStyle.Items.Add("内部框线");
            this.cboSimpleLineStyle.SelectedIndex = 0;
            #endregion

            #region 初始化多图层列表
            this.lvwMultiLayerLine.Items.Clear();
            this.lvwMultiLayerLine.LabelEdit = false;
            this.lvwMultiLayerLine.View = View.Details;
            this.lvwMultiLayerLine.FullRowSelect = true;
            this.lvwMultiLayerLine.MultiSelect = false;
            // Check boxes drive layer visibility through lvwMultiLayerLine_ItemChecked.
            this.lvwMultiLayerLine.CheckBoxes = true;

            this.lvwMultiLayerLine.GridLines = true;
            this.lvwMultiLayerLine.Columns.Add("预览", 120, HorizontalAlignment.Center);
            // The second column holds the editing marker written by UpdateLvBeingEdit.
            this.lvwMultiLayerLine.Columns.Add("状态标识", 120, HorizontalAlignment.Right);

            // Sized 120 by 20 to match the image list's ImageSize below, so thumbnails drawn here
            // fill the 120-wide preview column.
            this.picBaseLayerSym.Height = 20;
            this.picBaseLayerSym.Width = 120;

            this.imgMultiLayerLineSym.ImageSize = new System.Drawing.Size(120, 20);
            #endregion

            #region 初始化符号属性框
            // Placeholder stack, replaced when InitSourceSymbolToUI loads the real symbol.
            this.m_pMultiLayerLineSym = new MultiLayerLineSymbolClass();

            //初始化参数默认给简单线符号赋参数
            this.m_pSimpleLineSym = new SimpleLineSymbolClass();
            // Shows a new simple symbol's default style and width; the color is cast to IRgbColor
            // for conversion.
            this.cboSimpleLineStyle.SelectedIndex = (int)m_pSimpleLineSym.Style;
            this.btnSimpleLinerColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pSimpleLineSym.Color);
            this.nudSimpleLineWidth.Value = (decimal)m_pSimpleLineSym.Width;

            //为制图线符号属性框附默认参数
            this.m_pCartographicLineSym = new CartographicLineSymbolClass();
            this.btnCartoLineColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pCartographicLineSym.Color);
            this.nudCartoLineWidth.Value = (decimal)m_pCartographicLineSym.Width;

            // A cap outside these three cases leaves every cap radio button unchecked.
            switch (this.m_pCartographicLineSym.Cap)
            {
                case esriLineCapStyle.esriLCSButt:
                    {
                        this.rbButt.Checked = true;
                        break;
                    }
                case esriLineCapStyle.esriLCSRound:
                    {
                        this.rbRound.Checked = true;
                        break;
                    }
                case esriLineCapStyle.esriLCSSquare:
                    {
                        this.rbSquare.Checked = true;
                        break;
                    }
            }

            //为符号线符号属性框附默认参数
            this.m_pMarkerLineSymbol = new MarkerLineSymbolClass();
            
            //为符号线样式设定默认值
            this.btnMarkerLineColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pMarkerLineSymbol.Color);
            this.nudMarkerLineWidth.Value = (decimal)m_pMarkerLineSymbol.Width;
            #endregion

            //隐藏不应显示的控件
            this.grbCartoLineSym.Visible = false;
            this.grbSimpleLineSym.Visible = false;
            this.grdMarkerLineSym.Visible = false;
            //保证所有符号属性框坐标一致
            this.grbCartoLineSym.Location = this.grbSimpleLineSym.Location;
            this.grdMarkerLineSym.Location = this.grbSimpleLineSym.Location;
        }
        /// <summary>
        /// 编辑线符号
        /// </summary>
        /// <param name="pSourceLineSym">原始线符号</param>
        /// <returns>修改后线符号</returns>
        public static ILineSymbol EditSymbol(ILineSymbol pSourceLineSym)
        {
            // Sequence: create the form, set the source, clone it, fill the UI, then show it
            // modally.
            frmLineSymbolEditor symEditor = new frmLineSymbolEditor();
            symEditor.m_pCurLineSym = pSourceLineSym;
            IClone pSourceClone = (IClone)pSourceLineSym;
            // The clone is taken before any editing, because the editor changes the source object
            // itself: a single-layer source becomes a layer of the working stack, and a
            // multi-layer source is used as the stack directly.
            symEditor.m_pSymClone = pSourceClone.Clone();
            symEditor.InitSourceSymbolToUI();
            // Blocks until the form closes; closing it with the window button also yields a result
            // other than OK, so the clone is returned.
            DialogResult dialogResult = symEditor.ShowDialog();
            if (dialogResult == DialogResult.OK)
                return symEditor.m_pCurLineSym;
            else
                return (ILineSymbol)symEditor.m_pSymClone;
        }

        /// <summary>
        /// Rebuilds the list, the thumbnails and the working stack from m_pCurLineSym. It is called
        /// once from EditSymbol and again when a library symbol replaces the current one.
        /// </summary>
        private void InitSourceSymbolToUI()
        {
            this.imgMultiLayerLineSym.Images.Clear();
            this.lvwMultiLayerLine.Items.Clear();
            // With the image list and rows both cleared, the row-count keys used by
            // AddSymbolToLvAndImg match this counter: three layers get keys 0, 1 and 2, and the
            // counter ends at 3.
            m_IndexLvKey = 0;
            //原符号为单层线符号
            if ((m_pCurLineSym is ISimpleLineSymbol) ||
                (m_pCurLineSym is ICartographicLineSymbol) ||
                (m_pCurLineSym is IMarkerLineSymbol))
            {
                // A single-layer source is wrapped into a new working multi-layer symbol, so all
                // layer operations work the same way. OK unwraps it again when exactly one layer
                // remains.
                m_pMultiLayerLineSym = new MultiLayerLineSymbolClass();
                // The single layer is row 0.
                m_IndexLvSelected = 0;
                m_pMultiLayerLineSym.AddLayer(m_pCurLineSym);
                AddSymbolToLvAndImg(m_pCurLineSym);
                LoadCustomSymbolToUI(m_pCurLineSym);
            }
            //原符号为多图层符号
            else if (m_pCurLineSym is IMultiLayerLineSymbol)
            {
                // A multi-layer source becomes the working stack itself, so edits change the
                // caller's object; the clone keeps the original.
                this.m_pMultiLayerLineSym = (IMultiLayerLineSymbol)m_pCurLineSym;
                // One row per layer, in layer order, so row index and layer index agree.
                for (int i = 0; i <= this.m_pMultiLayerLineSym.LayerCount - 1; i++)
                {
                    AddSymbolToLvAndImg(m_pMultiLayerLineSym.get_Layer(i));
                }
                // The first layer's properties fill the panel, matching the row selected below.
                LoadCustomSymbolToUI(this.m_pMultiLayerLineSym.get_Layer(0));
            }
            // Row 0 becomes the edited row and gets the editing marker.
            lvwMultiLayerLine.Items[0].Selected = true;
            m_IndexLvSelected = 0;
            this.lvwMultiLayerLine.Items[0].SubItems[1].Text = "正在编辑";
            // Row 0 cannot move up; with a single row it cannot move down either.
            this.btnMoveUp.Enabled = false;
            if (lvwMultiLayerLine.Items.Count < 2)
            {
                this.btnMoveDown.Enabled = false;
            }
            // The preview always shows the whole stack, not only the edited layer.
            MapLayerAOUtil.DrawSymbolToPic(picPreview, m_pMultiLayerLineSym);
            // Only now do control changes count as user edits.
            m_UIInitFinished = true;
        }
        #region Private Method

        #region ListView操作函数

        /// <summary>
        /// 添加符号及符号缩略图
        /// </summary>
        private void AddSymbolToLvAndImg(ILineSymbol pCustomSymbol)
        {
            // Draws the symbol into the hidden picture box, stores that image under the current
            // row count as key, and appends a checked row that uses the key.
            try
            {
                // The image list is detached from the list view while the image is added, then
                // attached again before the row is created.
                this.lvwMultiLayerLine.SmallImageList = null;
                MapLayerAOUtil.DrawSymbolToPic(this.picBaseLayerSym, pCustomSymbol);
                string strKey = this.lvwMultiLayerLine.Items.Count.ToString();
                this.imgMultiLayerLineSym.Images.Add(strKey, this.picBaseLayerSym.Image);
                this.lvwMultiLayerLine.SmallImageList = this.imgMultiLayerLineSym;
                ListViewItem itmData = this.lvwMultiLayerLine.Items.Add("", strKey);
                itmData.SubItems.Add("");
                itmData.Checked = true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and not passed on, so a layer can end up without a row.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
            // The key counter advances even if adding failed.
            m_IndexLvKey++;
        }

        /// <summary>
        /// 插入符号及符号缩略图
        /// </summary>
        /// <param name="indexImg">插入的位置</param>
        /// <param name="pCustomLineSym">插入的符号</param>
        private void InsertSymbolToLvAndImg(int indexImg, ILineSymbol pCustomLineSym)
        {
            // Uses the running counter rather than the row count as key, so the key is new even
            // after moves. Example: after loading three layers (keys 0 to 2, counter 3), an insert
            // at row 1 gets key 3.
            MapLayerAOUtil.DrawSymbolToPic(picBaseLayerSym, pCustomLineSym);
            imgMultiLayerLineSym.Images.Add(m_IndexLvKey.ToString(), picBaseLayerSym.Image);
            ListViewItem itmData = lvwMultiLayerLine.Items.Insert(indexImg, "", m_IndexLvKey.ToString());
            itmData.SubItems.Add("");
            // Setting Checked raises ItemChecked; callers place the layer before inserting the
            // row, so the row's index already names a layer.
            itmData.Checked = true;
            m_IndexLvKey++;
        }

        /// <summary>
        /// 移除符号及符号缩略图
        /// </summary>
        private void RemoveSymbolFromLvAndImg(int indexImg)
        {
            // Removes the row at the index and the image stored under that index as key.
            lvwMultiLayerLine.SmallImageList = null;
            lvwMultiLayerLine.Items.RemoveAt(indexImg);
            imgMultiLayerLineSym.Images.RemoveByKey(indexImg.ToString());

            for (int i = 1; i <= lvwMultiLayerLine.Items.Count; i++)
            {
                lvwMultiLayerLine.Items[i].ImageKey = i.ToString();
            }
        }

        #endregion

        /// <summary>
        /// Picks the panel by the symbol's runtime interface, stores the symbol in the matching
        /// typed field, sets the type combo and fills the controls. Callers clear m_UIInitFinished
        /// first, so these assignments do not run the edit handlers.
        /// </summary>
        private void LoadCustomSymbolToUI(ILineSymbol pCustomSymbol)
        {
            #region 简单线符号
            // The marker test comes before the cartographic test, so a symbol that has both
            // interfaces is shown in the marker panel.
            if (pCustomSymbol is ISimpleLineSymbol)
            {
                this.m_pSimpleLineSym = (ISimpleLineSymbol)pCustomSymbol;
                this.grbSimpleLineSym.Visible = true;
                this.grbCartoLineSym.Visible = false;
                this.grdMarkerLineSym.Visible = false;
                this.cboLineSymType.SelectedIndex = 0;
                // A missing color is replaced with black on the symbol itself, so the conversion
                // below always has a color.
                if (this.m_pSimpleLineSym.Color == null)
                {
                    IRgbColor pRGBColor = new RgbColorClass();
                    pRGBColor.Blue = 0;
                    pRGBColor.Red = 0;
                    pRGBColor.Green = 0;
                    this.m_pSimpleLineSym.Color = pRGBColor;
                }
                // The IRgbColor overload is used when possible; any other color model goes through
                // the general IColor overload.
                if (this.m_pSimpleLineSym.Color is IRgbColor)
                    this.btnSimpleLinerColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pSimpleLineSym.Color);
                else
                    this.btnSimpleLinerColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor(m_pSimpleLineSym.Color);
                this.cboSimpleLineStyle.SelectedIndex = (int)m_pSimpleLineSym.Style;
                // Width must lie within the control's range, which the designer leaves at the
                // default 0 to 100; NumericUpDown throws for values outside it.
                this.nudSimpleLineWidth.Value = (decimal)m_pSimpleLineSym.Width;
            }
            #endregion

            #region 符号线符号
            else if (pCustomSymbol is IMarkerLineSymbol)
            {
                m_pMarkerLineSymbol = (IMarkerLineSymbol)pCustomSymbol;
                this.grbSimpleLineSym.Visible = false;
                this.grbCartoLineSym.Visible = false;
                this.grdMarkerLineSym.Visible = true;
                // Index 2 is the marker line entry.
                this.cboLineSymType.SelectedIndex = 2;
                if (m_pMarkerLineSymbol.Color == null)
                {
                    IRgbColor pRGBColor = new RgbColorClass();
                    pRGBColor.Blue = 0;
                    pRGBColor.Red = 0;
                    pRGBColor.Green = 0;
                    m_pMarkerLineSymbol.Color = pRGBColor;
                }
                // The color is cast to IRgbColor with no fallback for other color models.
                this.btnMarkerLineColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pMarkerLineSymbol.Color);
                this.nudMarkerLineWidth.Value = (decimal)m_pMarkerLineSymbol.Width;
            }
            #endregion

            #region 制图线符号
            else if (pCustomSymbol is ICartographicLineSymbol)
            {
                m_pCartographicLineSym = (ICartographicLineSymbol)pCustomSymbol;
                this.grbSimpleLineSym.Visible = false;
                this.grbCartoLineSym.Visible = true;
                this.grdMarkerLineSym.Visible = false;
                // Index 1 is the cartographic entry.
                this.cboLineSymType.SelectedIndex = 1;
                if (m_pCartographicLineSym.Color == null)
                {
                    IRgbColor pRGBColor = new RgbColorClass();
                    pRGBColor.Blue = 0;
                    pRGBColor.Red = 0;
                    pRGBColor.Green = 0;
                    m_pCartographicLineSym.Color = pRGBColor;
                }
                this.btnCartoLineColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pCartographicLineSym.Color);
                this.nudCartoLineWidth.Value = (decimal)m_pCartographicLineSym.Width;

                // Same mapping from cap to radio button as in the constructor; these assignments
                // raise CheckedChanged, which the cleared flag makes harmless.
                switch (m_pCartographicLineSym.Cap)
                {
                    case esriLineCapStyle.esriLCSButt:
                        {
                            this.rbButt.Checked = true;
                            break;
                        }
                    case esriLineCapStyle.esriLCSRound:
                        {
                            this.rbRound.Checked = true;
                            break;
                        }
                    case esriLineCapStyle.esriLCSSquare:
                        {
                            this.rbSquare.Checked = true;
                            break;
                        }
                }
            }
            #endregion
        }
        #endregion
        /*简单线符号函数开始*/

        private void cboSimpleLineStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every property handler follows one pattern: write the value to the edited layer,
            // redraw the stack preview, redraw the layer's thumbnail and replace the selected
            // row's image.
            if (m_UIInitFinished)
            {
                // Relies on the combo entries being in esriSimpleLineStyle order.
                this.m_pSimpleLineSym.Style = (esriSimpleLineStyle)this.cboSimpleLineStyle.SelectedIndex;
                MapLayerAOUtil.DrawSymbolToPic(this.picPreview, this.m_pMultiLayerLineSym);
                MapLayerAOUtil.DrawSymbolToPic(this.picBaseLayerSym, this.m_pSimpleLineSym);
                // The selection is read again from the list view, because the stored index can lag
                // behind it.
                this.m_IndexLvSelected = this.lvwMultiLayerLine.SelectedIndices[0];
                // The image is replaced at the position of the row's key, not at the row index.
                // Example: if row 0 has key 3 after a move, the image at position IndexOfKey("3")
                // is swapped.
                this.lvwMultiLayerLine.SmallImageList.Images[this.imgMultiLayerLineSym.Images.IndexOfKey(this.lvwMultiLayerLine.Items[m_IndexLvSelected].ImageKey)] = this.picBaseLayerSym.Image;
                this.lvwMultiLayerLine.Refresh();
            }
        }

        private void btnSimpleLinerColor_Click(object sender, EventArgs e)
        {
            if (m_UIInitFinished)
            {
                // The dialog opens at the color the button shows now.
                this.dlgColor.Color = this.btnSimpleLinerColor.BackColor;
                if (this.dlgColor.ShowDialog() == DialogResult.OK)
                {
                    this.btnSimpleLinerColor.BackColor = this.dlgColor.Color;
                    // The .NET color is converted to an ArcObjects RGB color before it is set on
                    // the symbol.
                    this.m_pSimpleLineSym.Color = MapLayerAOUtil.ConvertDotNetColorToEsriColor(dlgColor.Color);
                    MapLayerAOUtil.DrawSymbolToPic(this.picPreview, this.m_pMultiLayerLineSym);
                    MapLayerAOUtil.DrawSymbolToPic(this.picBaseLayerSym, this.m_pSimpleLineSym);
                    this.m_IndexLvSelected = this.lvwMultiLayerLine.SelectedIndices[0];
                    this.lvwMultiLayerLine.SmallImageList.Images[this.imgMultiLayerLineSym.Images.IndexOfKey(this.lvwMultiLayerLine.Items[m_IndexLvSelected].ImageKey)] = this.picBaseLayerSym.Image;
                    this.lvwMultiLayerLine.Refresh();
                }
            }
        }

        private void nudSimpleLineWidth_ValueChanged(object sender, EventArgs e)
        {
            if (m_UIInitFinished)
            {
                // NumericUpDown gives a decimal; the symbol's width is a double.
                this.m_pSimpleLineSym.Width = (double)this.nudSimpleLineWidth.Value;
                MapLayerAOUtil.DrawSymbolToPic(this.picPreview, this.m_pMultiLayerLineSym);
                MapLayerAOUtil.DrawSymbolToPic(this.picBaseLayerSym, this.m_pSimpleLineSym);
                this.m_IndexLvSelected = this.lvwMultiLayerLine.SelectedIndices[0];
                this.lvwMultiLayerLine.SmallImageList.Images[this.imgMultiLayerLineSym.Images.IndexOfKey(this.lvwMultiLayerLine.Items[m_IndexLvSelected].ImageKey)] = this.picBaseLayerSym.Image;
                this.lvwMultiLayerLine.Refresh();
            }
        }

        /*简单线符号函数结束*/

        /*制图线符号函数开始*/

        private void cboLineSymType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Replaces the selected layer with a new default symbol of the chosen type at the same
            // index; the old layer's settings are lost.
            if (m_UIInitFinished)
            {
                // The old layer is removed before the new one is added, so the MoveLayer index
                // below counts the same number of layers as before.
                m_pMultiLayerLineSym.DeleteLayer(m_pMultiLayerLineSym.get_Layer(m_IndexLvSelected));
                if (this.cboLineSymType.SelectedIndex == 1)
                {
                    m_pCartographicLineSym = new CartographicLineSymbolClass();
                    m_pMultiLayerLineSym.AddLayer(m_pCartographicLineSym);
                    m_pMultiLayerLineSym.MoveLayer(m_pCartographicLineSym, m_IndexLvSelected);
                    MapLayerAOUtil.DrawSymbolToPic(picBaseLayerSym, m_pCartographicLineSym);
                    // Cleared because LoadCustomSymbolToUI sets cboLineSymType.SelectedIndex,
                    // which would run this handler again and replace the layer a second time.
                    m_UIInitFinished = false;
                    LoadCustomSymbolToUI(this.m_pCartographicLineSym);
                    m_UIInitFinished = true;
                    this.grbSimpleLineSym.Visible = false;
                    this.grdMarkerLineSym.Visible = false;
                    this.grbCartoLineSym.Visible = true;
                }
                if (this.cboLineSymType.SelectedIndex == 2)
                {
                    m_pMarkerLineSymbol = new MarkerLineSymbolClass();
                    m_pMultiLayerLineSym.AddLayer(m_pMarkerLineSymbol);
                    m_pMultiLayerLineSym.MoveLayer(m_pMarkerLineSymbol, m_IndexLvSelected);
                    MapLayerAOUtil.DrawSymbolToPic(picBaseLayerSym, m_pMarkerLineSymbol);
                    m_UIInitFinished = false;
                    LoadCustomSymbolToUI(this.m_pMarkerLineSymbol);
                    m_UIInitFinished = true;
                    this.grbSimpleLineSym.Visible = false;
                    this.grbCartoLineSym.Visible = false;
                    this.grdMarkerLineSym.Visible = true;
                }
                else if (this.cboLineSymType.SelectedIndex == 0)
                {
                    m_pSimpleLineSym = new SimpleLineSymbolClass();
                    m_pMultiLayerLineSym.AddLayer(m_pSimpleLineSym);
                    m_pMultiLayerLineSym.MoveLayer(m_pSimpleLineSym, m_IndexLvSelected);
                    MapLayerAOUtil.DrawSymbolToPic(picBaseLayerSym, m_pSimpleLineSym);
                    m_UIInitFinished = false;
                    LoadCustomSymbolToUI(this.m_pSimpleLineSym);
                    m_UIInitFinished = true;
                    this.grbSimpleLineSym.Visible = true;
                    this.grbCartoLineSym.Visible = false;
                    this.grdMarkerLineSym.Visible = false;
                }

                // The thumbnail drawn in the chosen branch goes into the selected row's image.
                MapLayerAOUtil.DrawSymbolToPic(picPreview, this.m_pMultiLayerLineSym);
                this.m_IndexLvSelected = this.lvwMultiLayerLine.SelectedIndices[0];
                this.lvwMultiLayerLine.SmallImageList.Images[this.imgMultiLayerLineSym.Images.IndexOfKey(this.lvwMultiLayerLine.Items[m_IndexLvSelected].ImageKey)] = this.picBaseLayerSym.Image;
                this.lvwMultiLayerLine.Refresh();
            }
        }

        private void btnCartoLineColor_Click(object sender, EventArgs e)
        {
            if (m_UIInitFinished)
            {
                this.dlgColor.Color = this.btnCartoLineColor.BackColor;
                if (this.dlgColor.ShowDialog() == DialogResult.OK)
                {
                    // The converted color goes to the symbol, then to the button.
                    IRgbColor pRGB = MapLayerAOUtil.ConvertDotNetColorToEsriColor(dlgColor.Color);
                    this.m_pCartographicLineSym.Color = pRGB;
                    this.btnCartoLineColor.BackColor = this.dlgColor.Color;
                    MapLayerAOUtil.DrawSymbolToPic(this.picPreview, this.m_pMultiLayerLineSym);
                    MapLayerAOUtil.DrawSymbolToPic(this.picBaseLayerSym, this.m_pCartographicLineSym);
                    this.m_IndexLvSelected = this.lvwMultiLayerLine.SelectedIndices[0];
                    this.lvwMultiLayerLine.SmallImageList.Images[this.imgMultiLayerLineSym.Images.IndexOfKey(this.lvwMultiLayerLine.Items[m_IndexLvSelected].ImageKey)] = this.picBaseLayerSym.Image;
                    this.lvwMultiLayerLine.Refresh();
                }
            }
        }

        private void btnMarkerLineColor_Click(object sender, EventArgs e)
        {
            if (m_UIInitFinished)
            {
                this.dlgColor.Color = this.btnMarkerLineColor.BackColor;
                if (this.dlgColor.ShowDialog() == DialogResult.OK)
                {
                    IRgbColor pRGB = MapLayerAOUtil.ConvertDotNetColorToEsriColor(dlgColor.Color);
                    this.m_pMarkerLineSymbol.Color = pRGB;
                    // When the marker is itself multi-layer, every marker layer gets the same RGB
                    // object, as well as the line symbol.
                    if (this.m_pMarkerLineSymbol.MarkerSymbol is IMultiLayerMarkerSymbol)
                    {
                        IMultiLayerMarkerSymbol pMultiLayMarker = this.m_pMarkerLineSymbol.MarkerSymbol as IMultiLayerMarkerSymbol;
                        for (int i = 0; i < pMultiLayMarker.LayerCount; i++)
                        {
                            pMultiLayMarker.get_Layer(i).Color = pRGB;
                        }
                    }
                    MapLayerAOUtil.DrawSymbolToPic(this.picPreview, this.m_pMultiLayerLineSym);
                    MapLayerAOUtil.DrawSymbolToPic(this.picBaseLayerSym, this.m_pMarkerLineSymbol);
                    this.btnMarkerLineColor.BackColor = this.dlgColor.Color;
                    this.m_IndexLvSelected = this.lvwMultiLayerLine.SelectedIndices[0];
                    this.lvwMultiLayerLine.SmallImageList.Images[this.imgMultiLayerLineSym.Images.IndexOfKey(this.lvwMultiLayerLine.Items[m_IndexLvSelected].ImageKey)] = this.picBaseLayerSym.Image;
                    this.lvwMultiLayerLine.Refresh();
                }
            }
        }

        private void nudCartoLineWidth_ValueChanged(object sender, EventArgs e)
        {
            if (m_UIInitFinished)
            {
                // A new cartographic width updates the stack preview and the row thumbnail.
                this.m_pCartographicLineSym.Width = (double)this.nudCartoLineWidth.Value;
                MapLayerAOUtil.DrawSymbolToPic(this.picPreview, this.m_pMultiLayerLineSym);
                MapLayerAOUtil.DrawSymbolToPic(this.picBaseLayerSym, this.m_pCartographicLineSym);
                this.m_IndexLvSelected = this.lvwMultiLayerLine.SelectedIndices[0];
                this.lvwMultiLayerLine.SmallImageList.Images[this.imgMultiLayerLineSym.Images.IndexOfKey(this.lvwMultiLayerLine.Items[m_IndexLvSelected].ImageKey)] = this.picBaseLayerSym.Image;
                this.lvwMultiLayerLine.Refresh();
            }
        }

        private void nudMarkerLineWidth_ValueChanged(object sender, EventArgs e)
        {
            if (m_UIInitFinished)
            {
                // For a marker line, the value is written to the symbol's Width property.
                this.m_pMarkerLineSymbol.Width = (double)this.nudMarkerLineWidth.Value;
                MapLayerAOUtil.DrawSymbolToPic(this.picPreview, this.m_pMultiLayerLineSym);
                MapLayerAOUtil.DrawSymbolToPic(this.picBaseLayerSym, this.m_pMarkerLineSymbol);
                this.m_IndexLvSelected = this.lvwMultiLayerLine.SelectedIndices[0];
                this.lvwMultiLayerLine.SmallImageList.Images[this.imgMultiLayerLineSym.Images.IndexOfKey(this.lvwMultiLayerLine.Items[m_IndexLvSelected].ImageKey)] = this.picBaseLayerSym.Image;
                this.lvwMultiLayerLine.Refresh();
            }
        }

        private void rbButt_CheckedChanged(object sender, EventArgs e)
        {
            if (m_UIInitFinished)
            {
                // CheckedChanged fires for the button that turns off as well as the one that turns
                // on; only the newly checked button sets the cap.
                if (this.rbButt.Checked)
                {
                    this.m_pCartographicLineSym.Cap = esriLineCapStyle.esriLCSButt;
                    MapLayerAOUtil.DrawSymbolToPic(this.picPreview, this.m_pMultiLayerLineSym);
                    MapLayerAOUtil.DrawSymbolToPic(this.picBaseLayerSym, this.m_pCartographicLineSym);
                    this.m_IndexLvSelected = this.lvwMultiLayerLine.SelectedIndices[0];
                    this.lvwMultiLayerLine.SmallImageList.Images[this.imgMultiLayerLineSym.Images.IndexOfKey(this.lvwMultiLayerLine.Items[m_IndexLvSelected].ImageKey)] = this.picBaseLayerSym.Image;
                    this.lvwMultiLayerLine.Refresh();
                }
            }
        }

        private void rbRound_CheckedChanged(object sender, EventArgs e)
        {
            if (m_UIInitFinished)
            {
                if (this.rbRound.Checked)
                {
                    this.m_pCartographicLineSym.Cap = esriLineCapStyle.esriLCSRound;
                    MapLayerAOUtil.DrawSymbolToPic(this.picPreview, this.m_pMultiLayerLineSym);
                    MapLayerAOUtil.DrawSymbolToPic(this.picBaseLayerSym, this.m_pCartographicLineSym);
                    this.m_IndexLvSelected = this.lvwMultiLayerLine.SelectedIndices[0];
                    this.lvwMultiLayerLine.SmallImageList.Images[this.imgMultiLayerLineSym.Images.IndexOfKey(this.lvwMultiLayerLine.Items[m_IndexLvSelected].ImageKey)] = this.picBaseLayerSym.Image;
                    this.lvwMultiLayerLine.Refresh();
                }
            }
        }

        private void rbSquare_CheckedChanged(object sender, EventArgs e)
        {
            if (m_UIInitFinished)
            {
                if (this.rbSquare.Checked)
                {
                    this.m_pCartographicLineSym.Cap = esriLineCapStyle.esriLCSSquare;
                    MapLayerAOUtil.DrawSymbolToPic(this.picPreview, this.m_pMultiLayerLineSym);
                    MapLayerAOUtil.DrawSymbolToPic(this.picBaseLayerSym, this.m_pCartographicLineSym);
                    this.m_IndexLvSelected = this.lvwMultiLayerLine.SelectedIndices[0];
                    this.lvwMultiLayerLine.SmallImageList.Images[this.imgMultiLayerLineSym.Images.IndexOfKey(this.lvwMultiLayerLine.Items[m_IndexLvSelected].ImageKey)] = this.picBaseLayerSym.Image;
                    this.lvwMultiLayerLine.Refresh();
                }
            }
        }

        /*制图线符号函数结束*/
  

        #region 符号图层操作

        private void btnAddLayer_Click(object sender, EventArgs e)
        {
            // A new default simple layer is added, and the panel switches to it with handlers off.
            m_pSimpleLineSym = new SimpleLineSymbolClass();
            m_pMultiLayerLineSym.AddLayer(m_pSimpleLineSym);

            m_UIInitFinished = false;
            LoadCustomSymbolToUI(m_pSimpleLineSym);
            m_UIInitFinished = true;
            MapLayerAOUtil.DrawSymbolToPic(picPreview, m_pMultiLayerLineSym);
            // An empty list occurs only after every layer was deleted, which leaves
            // m_IndexLvSelected at 0, so the layer goes to index 0.
            if (lvwMultiLayerLine.Items.Count == 0)
            {
                this.m_pMultiLayerLineSym.MoveLayer(m_pSimpleLineSym, this.m_IndexLvSelected);
                InsertSymbolToLvAndImg(m_IndexLvSelected, this.m_pSimpleLineSym);
                lvwMultiLayerLine.Items[this.m_IndexLvSelected].Selected = true;
            }
            else
            {
                // Otherwise the new layer goes just below the selected row. Example: with row 1 of
                // 3 selected, the new layer is at 2 and the old row 2 moves to 3.
                this.m_pMultiLayerLineSym.MoveLayer(this.m_pSimpleLineSym, this.m_IndexLvSelected + 1);
                InsertSymbolToLvAndImg(this.m_IndexLvSelected + 1, this.m_pSimpleLineSym);
                lvwMultiLayerLine.Items[this.m_IndexLvSelected + 1].Selected = true;
            }
            if (lvwMultiLayerLine.SelectedIndices.Count > 0)
            {
                // The new row is now the edited one.
                m_IndexLvSelected = lvwMultiLayerLine.SelectedIndices[0];
            }
            UpdateLvBeingEdit(m_IndexLvSelected);
            btnDeleteLayer.Enabled = true;
            // Move buttons are enabled only where a neighbor exists; disabling is left to the
            // other handlers.
            if (lvwMultiLayerLine.Items.Count > 1)
            {
                if (m_IndexLvSelected != 0)
                    btnMoveUp.Enabled = true;
                if (m_IndexLvSelected != lvwMultiLayerLine.Items.Count - 1)
                    btnMoveDown.Enabled = true;
            }
            // Enables again the controls turned off when the last layer was deleted.
            this.cboLineSymType.Enabled = true;
            this.grbCartoLineSym.Enabled = true;
            this.grbSimpleLineSym.Enabled = true;
            lvwMultiLayerLine.Refresh();
        }

        private void btnDeleteLayer_Click(object sender, EventArgs e)
        {
            // Removes the selected layer and its row at the same index, keeping the two aligned.
            if (lvwMultiLayerLine.Items.Count > 0)
            {
                m_pMultiLayerLineSym.DeleteLayer(m_pMultiLayerLineSym.get_Layer(m_IndexLvSelected));
                lvwMultiLayerLine.Items.RemoveAt(this.m_IndexLvSelected);
                if (lvwMultiLayerLine.Items.Count < 2)
                {
                    this.btnMoveUp.Enabled = false;
                    this.btnMoveDown.Enabled = false;
                }
                // With no layers left, editing controls are disabled until a layer is added; OK in
                // this state returns the clone.
                if (lvwMultiLayerLine.Items.Count == 0)
                {
                    this.btnDeleteLayer.Enabled = false;
                    m_IndexLvSelected = 0;
                    this.cboLineSymType.Enabled = false;
                    this.grbCartoLineSym.Enabled = false;
                    this.grbSimpleLineSym.Enabled = false;
                }
                else
                {
                    // After a delete, the row above takes the selection. When the first row was
                    // deleted, the new first row takes it instead. The flag is cleared so that
                    // loading that layer does not fire the type change, which would replace it.
                    m_UIInitFinished = false;
                    if (this.m_IndexLvSelected > 0)
                    {
                        this.lvwMultiLayerLine.Items[this.m_IndexLvSelected - 1].Selected = true;
                        LoadCustomSymbolToUI(m_pMultiLayerLineSym.get_Layer(this.m_IndexLvSelected - 1));
                    }
                    else
                    {
                        this.m_IndexLvSelected = 0;
                        this.lvwMultiLayerLine.Items[this.m_IndexLvSelected].Selected = true;
                        LoadCustomSymbolToUI(this.m_pMultiLayerLineSym.get_Layer(this.m_IndexLvSelected));
                    }
                    m_UIInitFinished = true;
                }
                if (lvwMultiLayerLine.SelectedIndices.Count > 0)
                {
                    // The editing marker follows the newly selected row. Example: deleting row 2
                    // of 4 selects row 1.
                    m_IndexLvSelected = lvwMultiLayerLine.SelectedIndices[0];
                    UpdateLvBeingEdit(m_IndexLvSelected);
                }
                lvwMultiLayerLine.Refresh();
                MapLayerAOUtil.DrawSymbolToPic(picPreview, m_pMultiLayerLineSym);
            }
        }

        /// <summary>
        /// Moves the selected layer up one place. The button is disabled on row 0, so the index is
        /// at least 1 here.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            // Blocked because setting Checked on the rebuilt row raises ItemChecked while rows and
            // layers are out of step.
            m_IsChechedShouldDo = false;
            // The row is removed and inserted again, so a fresh thumbnail is stored under a new
            // key.
            MapLayerAOUtil.DrawSymbolToPic(picBaseLayerSym, m_pMultiLayerLineSym.get_Layer(m_IndexLvSelected));
            imgMultiLayerLineSym.Images.Add(m_IndexLvKey.ToString(), picBaseLayerSym.Image);
            // The check state, and so the layer's visibility choice, is carried over to the new
            // row.
            bool isChecked = lvwMultiLayerLine.Items[m_IndexLvSelected].Checked;
            lvwMultiLayerLine.Items.RemoveAt(m_IndexLvSelected);
            ListViewItem itmData = lvwMultiLayerLine.Items.Insert(m_IndexLvSelected - 1, "", m_IndexLvKey.ToString());
            itmData.SubItems.Add("");
            itmData.Checked = isChecked;
            m_IndexLvKey++;
            // The same layer moves in the symbol. Example: moving row 2 up puts it at index 1, and
            // the old layer 1 goes to 2.
            m_pMultiLayerLineSym.MoveLayer(m_pMultiLayerLineSym.get_Layer(m_IndexLvSelected), m_IndexLvSelected - 1);
            MapLayerAOUtil.DrawSymbolToPic(picPreview, m_pMultiLayerLineSym);
            // Reaching row 0 disables moving up.
            if (m_IndexLvSelected - 1 == 0)
            {
                this.btnMoveUp.Enabled = false;
            }
            if (lvwMultiLayerLine.Items.Count > 1)
            {
                this.btnMoveDown.Enabled = true;
            }
            lvwMultiLayerLine.Items[m_IndexLvSelected - 1].Selected = true;
            LoadCustomSymbolToUI(m_pMultiLayerLineSym.get_Layer(m_IndexLvSelected - 1));
            if (lvwMultiLayerLine.SelectedIndices.Count > 0)
            {
                m_IndexLvSelected = lvwMultiLayerLine.SelectedIndices[0];
            }
            UpdateLvBeingEdit(m_IndexLvSelected);
            lvwMultiLayerLine.Refresh();
            m_IsChechedShouldDo = true;
        }
        /// <summary>
        /// Mirror of btnMoveUp_Click: moves the selected layer down one place, and the button is
        /// disabled on the last row.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            m_IsChechedShouldDo = false;
            MapLayerAOUtil.DrawSymbolToPic(picBaseLayerSym, this.m_pMultiLayerLineSym.get_Layer(m_IndexLvSelected));
            imgMultiLayerLineSym.Images.Add(m_IndexLvKey.ToString(), picBaseLayerSym.Image);
            bool isChecked = lvwMultiLayerLine.Items[m_IndexLvSelected].Checked;
            lvwMultiLayerLine.Items.RemoveAt(m_IndexLvSelected);
            ListViewItem itmData = lvwMultiLayerLine.Items.Insert(m_IndexLvSelected + 1, "", m_IndexLvKey.ToString());
            itmData.SubItems.Add("");
            itmData.Checked = isChecked;
            m_IndexLvKey++;
            m_pMultiLayerLineSym.MoveLayer(m_pMultiLayerLineSym.get_Layer(m_IndexLvSelected), m_IndexLvSelected + 1);
            MapLayerAOUtil.DrawSymbolToPic(picPreview, m_pMultiLayerLineSym);

            // Reaching the last row disables moving down. Example: with 3 rows, moving from 1 to 2
            // disables it.
            if (m_IndexLvSelected + 1 == lvwMultiLayerLine.Items.Count - 1)
            {
                btnMoveDown.Enabled = false;
            }
            if (lvwMultiLayerLine.Items.Count > 1)
            {
                btnMoveUp.Enabled = true;
            }
            lvwMultiLayerLine.Items[m_IndexLvSelected + 1].Selected = true;
            LoadCustomSymbolToUI(m_pMultiLayerLineSym.get_Layer(m_IndexLvSelected + 1));
            if (lvwMultiLayerLine.SelectedIndices.Count > 0)
            {
                m_IndexLvSelected = lvwMultiLayerLine.SelectedIndices[0];
            }
            UpdateLvBeingEdit(m_IndexLvSelected);
            lvwMultiLayerLine.Refresh();
            m_IsChechedShouldDo = true;
        }
        #endregion

        /// <summary>
        /// Clears the status column of every row, then marks the given row; the index must be a
        /// valid row.
        /// </summary>
        private void UpdateLvBeingEdit(int SelectIndex)
        {
            for (int i = 0; i < lvwMultiLayerLine.Items.Count; i++)
            {
                lvwMultiLayerLine.Items[i].SubItems[1].Text = "";
            }
            this.lvwMultiLayerLine.Items[SelectIndex].SubItems[1].Text = "正在编辑";
        }
        private void lvwMultiLayerLine_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks outside any row, or before loading is done, are ignored.
            ListViewHitTestInfo lvInfo = this.lvwMultiLayerLine.HitTest(e.Location);

            if (lvInfo.Item != null && this.m_UIInitFinished)
            {
                lvInfo.Item.Selected = true;
                this.m_IndexLvSelected = lvInfo.Item.Index;
                UpdateLvBeingEdit(this.m_IndexLvSelected);
                // Loading the layer sets controls, including the type combo, so handlers are
                // turned off to avoid replacing or changing the layer.
                m_UIInitFinished = false;
                LoadCustomSymbolToUI(m_pMultiLayerLineSym.get_Layer(m_IndexLvSelected));
                m_UIInitFinished = true;

                if (m_pMultiLayerLineSym.get_Layer(m_IndexLvSelected) is ISimpleLineSymbol)
                {
                    m_pSimpleLineSym = (ISimpleLineSymbol)(m_pMultiLayerLineSym.get_Layer(m_IndexLvSelected));
                    this.grbCartoLineSym.Visible = false;
                    this.grdMarkerLineSym.Visible = false;
                    grbSimpleLineSym.Visible = true;
                }
                else if (m_pMultiLayerLineSym.get_Layer(m_IndexLvSelected) is IMarkerLineSymbol)
                {
                    m_pMarkerLineSymbol = (IMarkerLineSymbol)(m_pMultiLayerLineSym.get_Layer(m_IndexLvSelected));
                    this.grbCartoLineSym.Visible = false;
                    this.grbSimpleLineSym.Visible = false;
                    grdMarkerLineSym.Visible = true;
                }
                else if (m_pMultiLayerLineSym.get_Layer(m_IndexLvSelected) is ICartographicLineSymbol)
                {
                    m_pCartographicLineSym = (ICartographicLineSymbol)(m_pMultiLayerLineSym.get_Layer(m_IndexLvSelected));
                    this.grbCartoLineSym.Visible = true;
                    this.grbSimpleLineSym.Visible = false;
                    this.grdMarkerLineSym.Visible = false;
                }
                lvwMultiLayerLine.Refresh();

                // Move buttons follow the row's position. Example: with 3 layers, row 0 enables
                // only down, row 2 only up, row 1 both.
                if (m_pMultiLayerLineSym.LayerCount < 2)
                {
                    btnMoveUp.Enabled = false;
                    btnMoveDown.Enabled = false;
                }
                else if (m_IndexLvSelected == 0)
                {
                    btnMoveUp.Enabled = false;
                    btnMoveDown.Enabled = true;
                }
                else if (m_IndexLvSelected == lvwMultiLayerLine.Items.Count - 1)
                {
                    btnMoveUp.Enabled = true;
                    btnMoveDown.Enabled = false;
                }
                else
                {
                    btnMoveUp.Enabled = true;
                    btnMoveDown.Enabled = true;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A single layer is returned on its own rather than wrapped; two or more return the
            // stack; none returns the clone of the original.
            if (m_pMultiLayerLineSym.LayerCount == 1)
            {
                m_pCurLineSym = m_pMultiLayerLineSym.get_Layer(0);
            }
            else if (m_pMultiLayerLineSym.LayerCount > 1)
            {
                m_pCurLineSym = m_pMultiLayerLineSym;
            }
            else if (m_pMultiLayerLineSym.LayerCount == 0)
            {
                m_pCurLineSym = (ILineSymbol)this.m_pSymClone;
            }
            // Setting DialogResult ends ShowDialog in EditSymbol with OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel always gives back the clone taken before editing.
            this.m_pCurLineSym = (ILineSymbol)m_pSymClone;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void lvwMultiLayerLine_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Row index equals layer index, so the row's check state sets the visibility of the
            // layer at that index.
            if (this.m_IsChechedShouldDo)
            {
                ILayerVisible pLayerVisible = (ILayerVisible)this.m_pMultiLayerLineSym;
                pLayerVisible.set_LayerVisible(e.Item.Index, e.Item.Checked);
                MapLayerAOUtil.DrawSymbolToPic(this.picPreview, this.m_pMultiLayerLineSym);
            }
        }

        private void btnDefaultSymbol_Click(object sender, EventArgs e)
        {
            // Opens the library picker for polyline symbols; a null result means nothing was
            // picked, and the UI stays as it was.
            ILineSymbol pLineSymbol = (ILineSymbol)frmPrefabSymbolSelector.SelectPrefabSymbol(esriGeometryType.esriGeometryPolyline);
            if (pLineSymbol != null)
            {
                // The picked symbol replaces the whole working stack; m_pSymClone is not changed,
                // so Cancel still returns the original.
                this.m_pCurLineSym = pLineSymbol;
                m_UIInitFinished = false;
                InitSourceSymbolToUI();
                m_UIInitFinished = true;
            }
        }

        private void btnSearchMarkerSymbol_Click(object sender, EventArgs e)
        {
            // Opens the library picker for point symbols and uses the pick as the marker of the
            // current marker-line layer.
            IMarkerSymbol pMarkerSymbol = (IMarkerSymbol)frmPrefabSymbolSelector.SelectPrefabSymbol(esriGeometryType.esriGeometryPoint);
            if (pMarkerSymbol != null)
            {
                this.m_pMarkerLineSymbol.MarkerSymbol = pMarkerSymbol;
                if (m_pMarkerLineSymbol.Color == null)
                {
                    IRgbColor pRGBColor = new RgbColorClass();
                    pRGBColor.Blue = 0;
                    pRGBColor.Red = 0;
                    pRGBColor.Green = 0;
                    m_pMarkerLineSymbol.Color = pRGBColor;
                }
                // The UI is rebuilt from this marker line alone, so the working stack then holds
                // only this layer.
                m_pCurLineSym = m_pMarkerLineSymbol;
                m_UIInitFinished = false;
                this.InitSourceSymbolToUI();
                m_UIInitFinished = true;
            }
        }
    }
}
