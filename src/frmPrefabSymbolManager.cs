/*
 * Lets a user compare symbol entries parsed from an XML file (left list) with those stored in the
 * database (right list), stage additions, replacements and deletions in memory, and then write
 * them back. The static DoPrefabSymbolManage methods create the form and set the login ID. Load
 * reads the database collection, and Shown draws it. Context-menu handlers move entries between
 * m_XMLSymbolInfoCollect and m_DBSymbolInfoCollect and queue removed database entries in
 * m_DBDeletedSymbolCollect. Each staging action enables tsbSaveToDB, whose Enabled state also
 * serves as the unsaved-changes flag checked when the form closes. Saving sends the queued
 * deletions first and then saves the whole collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Printing;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;
using IXVOTEC.MSRP.BaseCommandAndTool;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.MetadataLib;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// frmPrefabSymbolManager 的摘要说明。
    /// </summary>
    public class frmPrefabSymbolManager : System.Windows.Forms.Form
    {
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Designer-created controls. splitContainer1's left panel holds the help label and
        /// lvwXMLSymbolInfo for symbols from the XML file, and its right panel holds
        /// lvwDBSymbolInfo for symbols from the database.
        /// </summary>
        private System.Windows.Forms.ToolStripContainer tscMain;
        private System.Windows.Forms.ToolStrip tsBarMain;
        private System.Windows.Forms.ToolStripButton tsbLoadXML;
        private System.Windows.Forms.ToolStripButton tsbSaveToDB;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStripButton tsbCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbLargeIcon;
        private System.Windows.Forms.ToolStripButton tsbSmallIcon;
        private System.Windows.Forms.ToolStripButton tsbDetails;
        private System.Windows.Forms.ContextMenuStrip ctmXMLSymbol;
        private System.Windows.Forms.ToolStripMenuItem ctmUpdateAllToDB;
        private System.Windows.Forms.ToolStripMenuItem ctmUpdateOneToDB;
        private System.Windows.Forms.ContextMenuStrip ctmDBSymbol;
        private System.Windows.Forms.ListView lvwDBSymbolInfo;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.StatusStrip ssBarMain;
        private System.Windows.Forms.ImageList imgListLargeXML;
        private System.Windows.Forms.ImageList imgListSmallXML;
        /// <summary>
        /// Hidden 64x64 scratch picture box: each symbol is drawn into it, and its Image is then
        /// added to both image lists of the list being rebuilt.
        /// </summary>
        private System.Windows.Forms.PictureBox picTemp;
        private System.Windows.Forms.ImageList imgListLargeDB;
        private System.Windows.Forms.ImageList imgListSmallDB;
        private System.Windows.Forms.ToolStripMenuItem ctmDeleteOneSymbolFromDB;
        private System.Windows.Forms.ListView lvwXMLSymbolInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ToolStripMenuItem ctmAddOneToDB;
        private System.Windows.Forms.ToolStripMenuItem ctmDeleteAllSymbolFromDB;
        private System.Windows.Forms.ToolStripStatusLabel sslCurUserName;
        private System.Windows.Forms.Label lblHelp;
        private System.Windows.Forms.ToolStripStatusLabel sslProcess;
        private System.Windows.Forms.ToolStripProgressBar sspLoadProcess;
        /// <summary>
        /// Set the current user ID when starting the form.
        /// </summary>
        private string m_CurUserLoginID = "";
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// In-memory working list of database symbols; it is null until the Load handler fills it.
        /// All add, update and delete actions edit this list, and only the save paths write it
        /// back.
        /// </summary>
        private XMLAOSymbolInfoCollection m_DBSymbolInfoCollect = null;
        /// <summary>
        /// Symbols parsed from the last XML file; it is null until a file is loaded, and it is
        /// replaced on each successful parse.
        /// </summary>
        private XMLAOSymbolInfoCollection m_XMLSymbolInfoCollect = null;
        /// <summary>
        /// Database entries that were removed or replaced since the last save or cancel; they are
        /// passed to DeleteSymbolInfoFromDB before saving, and Contains checks keep each entry
        /// queued only once.
        /// </summary>
        private XMLAOSymbolInfoCollection m_DBDeletedSymbolCollect = new XMLAOSymbolInfoCollection();
        /// <summary>
        /// Path of the chosen XML file; it is stored before parsing, so it holds the path even when
        /// parsing throws.
        /// </summary>
        private string m_SrcXMLFileFullName = "";
        /// <summary>
        /// Disposes the designer container, which owns the components created with it here (both
        /// context menus and the four image lists).
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrefabSymbolManager));
            this.tscMain = new System.Windows.Forms.ToolStripContainer();
            this.ssBarMain = new System.Windows.Forms.StatusStrip();
            this.sslCurUserName = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslProcess = new System.Windows.Forms.ToolStripStatusLabel();
            this.sspLoadProcess = new System.Windows.Forms.ToolStripProgressBar();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lblHelp = new System.Windows.Forms.Label();
            this.picTemp = new System.Windows.Forms.PictureBox();
            this.lvwXMLSymbolInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.ctmXMLSymbol = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctmUpdateAllToDB = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmUpdateOneToDB = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmAddOneToDB = new System.Windows.Forms.ToolStripMenuItem();
            this.lvwDBSymbolInfo = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.ctmDBSymbol = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctmDeleteOneSymbolFromDB = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmDeleteAllSymbolFromDB = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBarMain = new System.Windows.Forms.ToolStrip();
            this.tsbLoadXML = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveToDB = new System.Windows.Forms.ToolStripButton();
            this.tsbCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbLargeIcon = new System.Windows.Forms.ToolStripButton();
            this.tsbSmallIcon = new System.Windows.Forms.ToolStripButton();
            this.tsbDetails = new System.Windows.Forms.ToolStripButton();
            this.imgListLargeDB = new System.Windows.Forms.ImageList(this.components);
            this.imgListSmallDB = new System.Windows.Forms.ImageList(this.components);
            this.imgListLargeXML = new System.Windows.Forms.ImageList(this.components);
            this.imgListSmallXML = new System.Windows.Forms.ImageList(this.components);
            this.tscMain.BottomToolStripPanel.SuspendLayout();
            this.tscMain.ContentPanel.SuspendLayout();
            this.tscMain.TopToolStripPanel.SuspendLayout();
            this.tscMain.SuspendLayout();
            this.ssBarMain.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTemp)).BeginInit();
            this.ctmXMLSymbol.SuspendLayout();
            this.ctmDBSymbol.SuspendLayout();
            this.tsBarMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tscMain
            // 
            // 
            // tscMain.BottomToolStripPanel
            // 
            this.tscMain.BottomToolStripPanel.Controls.Add(this.ssBarMain);
            // 
            // tscMain.ContentPanel
            // 
            this.tscMain.ContentPanel.Controls.Add(this.splitContainer1);
            this.tscMain.ContentPanel.Size = new System.Drawing.Size(768, 408);
            this.tscMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscMain.Location = new System.Drawing.Point(0, 0);
            this.tscMain.Name = "tscMain";
            this.tscMain.Size = new System.Drawing.Size(768, 455);
            this.tscMain.TabIndex = 0;
            this.tscMain.Text = "toolStripContainer1";
            // 
            // tscMain.TopToolStripPanel
            // 
            this.tscMain.TopToolStripPanel.Controls.Add(this.tsBarMain);
            // 
            // ssBarMain
            // 
            this.ssBarMain.Dock = System.Windows.Forms.DockStyle.None;
            this.ssBarMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sslCurUserName,
            this.sslProcess,
            this.sspLoadProcess});
            this.ssBarMain.Location = new System.Drawing.Point(0, 0);
            this.ssBarMain.Name = "ssBarMain";
            this.ssBarMain.Size = new System.Drawing.Size(768, 22);
            this.ssBarMain.TabIndex = 0;
            // 
            // sslCurUserName
            // 
            this.sslCurUserName.Name = "sslCurUserName";
            this.sslCurUserName.Size = new System.Drawing.Size(59, 17);
            this.sslCurUserName.Text = "当前用户:";
            // 
            // sslProcess
            // 
            this.sslProcess.Name = "sslProcess";
            this.sslProcess.Size = new System.Drawing.Size(0, 17);
            // 
            // sspLoadProcess
            // 
            this.sspLoadProcess.Name = "sspLoadProcess";
            this.sspLoadProcess.Size = new System.Drawing.Size(200, 16);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lvwDBSymbolInfo);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(3);
            this.splitContainer1.Size = new System.Drawing.Size(768, 408);
            this.splitContainer1.SplitterDistance = 330;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.splitContainer2.Panel1.Controls.Add(this.lblHelp);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.picTemp);
            this.splitContainer2.Panel2.Controls.Add(this.lvwXMLSymbolInfo);
            this.splitContainer2.Size = new System.Drawing.Size(324, 402);
            this.splitContainer2.SplitterDistance = 107;
            this.splitContainer2.TabIndex = 0;
            // 
            // lblHelp
            // 
            this.lblHelp.AutoSize = true;
            this.lblHelp.Location = new System.Drawing.Point(9, 11);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(311, 60);
            this.lblHelp.TabIndex = 0;
            this.lblHelp.Text = "操作说明:\r\n    在左边列表中显示的是通过加载XML文件生成的符号信\r\n息,右边列表中是系统预制符号库中已经存在的符号信息。\r\n    通过右键菜单执行添加和删除操作,操作完成后点击保\r\n存按钮保存到系统预制符号库。";
            // 
            // picTemp
            // 
            this.picTemp.Enabled = false;
            this.picTemp.Location = new System.Drawing.Point(189, -12);
            this.picTemp.Name = "picTemp";
            this.picTemp.Size = new System.Drawing.Size(64, 64);
            this.picTemp.TabIndex = 1;
            this.picTemp.TabStop = false;
            this.picTemp.Visible = false;
            // 
            // lvwXMLSymbolInfo
            // 
            this.lvwXMLSymbolInfo.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvwXMLSymbolInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvwXMLSymbolInfo.ContextMenuStrip = this.ctmXMLSymbol;
            this.lvwXMLSymbolInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwXMLSymbolInfo.FullRowSelect = true;
            this.lvwXMLSymbolInfo.HideSelection = false;
            this.lvwXMLSymbolInfo.Location = new System.Drawing.Point(0, 0);
            this.lvwXMLSymbolInfo.MultiSelect = false;
            this.lvwXMLSymbolInfo.Name = "lvwXMLSymbolInfo";
            this.lvwXMLSymbolInfo.Size = new System.Drawing.Size(324, 291);
            this.lvwXMLSymbolInfo.TabIndex = 0;
            this.lvwXMLSymbolInfo.UseCompatibleStateImageBehavior = false;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "名称";
            this.columnHeader1.Width = 132;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "类别";
            this.columnHeader2.Width = 104;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "类型";
            this.columnHeader3.Width = 85;
            // 
            // ctmXMLSymbol
            // 
            this.ctmXMLSymbol.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmUpdateAllToDB,
            this.ctmUpdateOneToDB,
            this.ctmAddOneToDB});
            this.ctmXMLSymbol.Name = "ctmXMLSymbol";
            this.ctmXMLSymbol.Size = new System.Drawing.Size(179, 70);
            this.ctmXMLSymbol.Opening += new System.ComponentModel.CancelEventHandler(this.ctmXMLSymbol_Opening);
            // 
            // ctmUpdateAllToDB
            // 
            this.ctmUpdateAllToDB.Name = "ctmUpdateAllToDB";
            this.ctmUpdateAllToDB.Size = new System.Drawing.Size(178, 22);
            this.ctmUpdateAllToDB.Text = "全部更新到数据库";
            this.ctmUpdateAllToDB.Click += new System.EventHandler(this.ctmUpdateAllToDB_Click);
            // 
            // ctmUpdateOneToDB
            // 
            this.ctmUpdateOneToDB.Name = "ctmUpdateOneToDB";
            this.ctmUpdateOneToDB.Size = new System.Drawing.Size(178, 22);
            this.ctmUpdateOneToDB.Text = "更新此符号到数据库";
            this.ctmUpdateOneToDB.Click += new System.EventHandler(this.ctmUpdateOneToDB_Click);
            // 
            // ctmAddOneToDB
            // 
            this.ctmAddOneToDB.Name = "ctmAddOneToDB";
            this.ctmAddOneToDB.Size = new System.Drawing.Size(178, 22);
            this.ctmAddOneToDB.Text = "添加此符号到数据库";
            this.ctmAddOneToDB.Click += new System.EventHandler(this.ctmAddOneToDB_Click);
            // 
            // lvwDBSymbolInfo
            // 
            this.lvwDBSymbolInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.lvwDBSymbolInfo.ContextMenuStrip = this.ctmDBSymbol;
            this.lvwDBSymbolInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwDBSymbolInfo.FullRowSelect = true;
            this.lvwDBSymbolInfo.HideSelection = false;
            this.lvwDBSymbolInfo.Location = new System.Drawing.Point(3, 3);
            this.lvwDBSymbolInfo.MultiSelect = false;
            this.lvwDBSymbolInfo.Name = "lvwDBSymbolInfo";
            this.lvwDBSymbolInfo.Size = new System.Drawing.Size(428, 402);
            this.lvwDBSymbolInfo.TabIndex = 0;
            this.lvwDBSymbolInfo.UseCompatibleStateImageBehavior = false;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "名称";
            this.columnHeader4.Width = 125;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "类别";
            this.columnHeader5.Width = 104;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "类型";
            this.columnHeader6.Width = 117;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "更新日期";
            this.columnHeader7.Width = 94;
            // 
            // ctmDBSymbol
            // 
            this.ctmDBSymbol.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmDeleteOneSymbolFromDB,
            this.ctmDeleteAllSymbolFromDB});
            this.ctmDBSymbol.Name = "ctmDBSymbol";
            this.ctmDBSymbol.Size = new System.Drawing.Size(143, 48);
            this.ctmDBSymbol.Opening += new System.ComponentModel.CancelEventHandler(this.ctmDBSymbol_Opening);
            // 
            // ctmDeleteOneSymbolFromDB
            // 
            this.ctmDeleteOneSymbolFromDB.Name = "ctmDeleteOneSymbolFromDB";
            this.ctmDeleteOneSymbolFromDB.Size = new System.Drawing.Size(142, 22);
            this.ctmDeleteOneSymbolFromDB.Text = "删除此符号";
            this.ctmDeleteOneSymbolFromDB.Click += new System.EventHandler(this.ctmDeleteOneSymbolFromDB_Click);
            // 
            // ctmDeleteAllSymbolFromDB
            // 
            this.ctmDeleteAllSymbolFromDB.Name = "ctmDeleteAllSymbolFromDB";
            this.ctmDeleteAllSymbolFromDB.Size = new System.Drawing.Size(142, 22);
            this.ctmDeleteAllSymbolFromDB.Text = "删除所有符号";
            this.ctmDeleteAllSymbolFromDB.Click += new System.EventHandler(this.ctmDeleteAllSymbolFromDB_Click);
            // 
            // tsBarMain
            // 
            this.tsBarMain.Dock = System.Windows.Forms.DockStyle.None;
            this.tsBarMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbLoadXML,
            this.tsbSaveToDB,
            this.tsbCancel,
            this.toolStripSeparator1,
            this.tsbLargeIcon,
            this.tsbSmallIcon,
            this.tsbDetails});
            this.tsBarMain.Location = new System.Drawing.Point(3, 0);
            this.tsBarMain.Name = "tsBarMain";
            this.tsBarMain.Size = new System.Drawing.Size(367, 25);
            this.tsBarMain.TabIndex = 0;
            // 
            // tsbLoadXML
            // 
            this.tsbLoadXML.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.ImportXML;
            this.tsbLoadXML.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLoadXML.Name = "tsbLoadXML";
            this.tsbLoadXML.Size = new System.Drawing.Size(49, 22);
            this.tsbLoadXML.Text = "加载";
            this.tsbLoadXML.ToolTipText = "加载XML文件";
            this.tsbLoadXML.Click += new System.EventHandler(this.tsbLoadXML_Click);
            // 
            // tsbSaveToDB
            // 
            this.tsbSaveToDB.Enabled = false;
            this.tsbSaveToDB.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.saveHS;
            this.tsbSaveToDB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSaveToDB.Name = "tsbSaveToDB";
            this.tsbSaveToDB.Size = new System.Drawing.Size(49, 22);
            this.tsbSaveToDB.Text = "保存";
            this.tsbSaveToDB.ToolTipText = "保存到数据库";
            this.tsbSaveToDB.Click += new System.EventHandler(this.tsbSaveToDB_Click);
            // 
            // tsbCancel
            // 
            this.tsbCancel.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.Cancel;
            this.tsbCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCancel.Name = "tsbCancel";
            this.tsbCancel.Size = new System.Drawing.Size(49, 22);
            this.tsbCancel.Text = "取消";
            this.tsbCancel.ToolTipText = "放弃修改并从数据库重新加载";
            this.tsbCancel.Click += new System.EventHandler(this.tsbCancel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbLargeIcon
            // 
            this.tsbLargeIcon.Checked = true;
            this.tsbLargeIcon.CheckOnClick = true;
            this.tsbLargeIcon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbLargeIcon.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.大图标显示;
            this.tsbLargeIcon.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbLargeIcon.Name = "tsbLargeIcon";
            this.tsbLargeIcon.Size = new System.Drawing.Size(61, 22);
            this.tsbLargeIcon.Text = "大图标";
            this.tsbLargeIcon.Click += new System.EventHandler(this.tsbLargeIcon_Click);
            // 
            // tsbSmallIcon
            // 
            this.tsbSmallIcon.CheckOnClick = true;
            this.tsbSmallIcon.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.小图标;
            this.tsbSmallIcon.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbSmallIcon.Name = "tsbSmallIcon";
            this.tsbSmallIcon.Size = new System.Drawing.Size(61, 22);
            this.tsbSmallIcon.Text = "小图标";
            this.tsbSmallIcon.Click += new System.EventHandler(this.tsbSmallIcon_Click);
            // 
            // tsbDetails
            // 
            this.tsbDetails.CheckOnClick = true;
            this.tsbDetails.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.详细信息;
            this.tsbDetails.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsbDetails.Name = "tsbDetails";
            this.tsbDetails.Size = new System.Drawing.Size(49, 22);
            this.tsbDetails.Text = "明细";
            this.tsbDetails.Click += new System.EventHandler(this.tsbDetails_Click);
            // 
            // imgListLargeDB
            // 
            this.imgListLargeDB.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imgListLargeDB.ImageSize = new System.Drawing.Size(64, 64);
            this.imgListLargeDB.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imgListSmallDB
            // 
            this.imgListSmallDB.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imgListSmallDB.ImageSize = new System.Drawing.Size(24, 24);
            this.imgListSmallDB.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imgListLargeXML
            // 
            this.imgListLargeXML.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imgListLargeXML.ImageSize = new System.Drawing.Size(64, 64);
            this.imgListLargeXML.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imgListSmallXML
            // 
            this.imgListSmallXML.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imgListSmallXML.ImageSize = new System.Drawing.Size(24, 24);
            this.imgListSmallXML.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // frmPrefabSymbolManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(768, 455);
            this.Controls.Add(this.tscMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPrefabSymbolManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "煤矿行业预制符号管理器";
            this.Shown += new System.EventHandler(this.frmPrefabSymbolManager_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPrefabSymbolManager_FormClosing);
            this.Load += new System.EventHandler(this.frmPrefabSymbolManager_Load);
            this.tscMain.BottomToolStripPanel.ResumeLayout(false);
            this.tscMain.BottomToolStripPanel.PerformLayout();
            this.tscMain.ContentPanel.ResumeLayout(false);
            this.tscMain.TopToolStripPanel.ResumeLayout(false);
            this.tscMain.TopToolStripPanel.PerformLayout();
            this.tscMain.ResumeLayout(false);
            this.tscMain.PerformLayout();
            this.ssBarMain.ResumeLayout(false);
            this.ssBarMain.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picTemp)).EndInit();
            this.ctmXMLSymbol.ResumeLayout(false);
            this.ctmDBSymbol.ResumeLayout(false);
            this.tsBarMain.ResumeLayout(false);
            this.tsBarMain.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Do the Pre Fab Symbol information management.
        /// </summary>
        public static bool DoPrefabSymbolManage(string UserLoginID)
        {
            // Modal entry point: returns true only after the dialog closes, and false if an
            // exception reaches this call.
            try
            {
                frmPrefabSymbolManager fmPreFabSymManage = new frmPrefabSymbolManager();
                // The login ID must be set before showing, because the Load handler reads it to
                // look up the user.
                fmPreFabSymManage.m_CurUserLoginID = UserLoginID;
                fmPreFabSymManage.ShowDialog();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Do the Pre Fab Symbol information management.
        /// </summary>
        public static bool DoPrefabSymbolManage(System.Windows.Forms.Form ParentForm, string UserLoginID)
        {
            // Modeless entry point: Show returns at once, so true means only that the form was
            // opened, not that editing has finished.
            try
            {
                frmPrefabSymbolManager fmPreFabSymManage = new frmPrefabSymbolManager();
                fmPreFabSymManage.m_CurUserLoginID = UserLoginID;
                fmPreFabSymManage.Show(ParentForm);
                return true;
            }
            catch
            {
                return false;
            }
        }



        /// <summary>
        /// Initialize a new object.
        /// </summary>
        private frmPrefabSymbolManager()
        {
            // The constructor is private, so instances come only from the two DoPrefabSymbolManage
            // methods.
            InitializeComponent();
        }

        /// <summary>
        /// 加载预制符号管理器
        /// </summary>
        private void frmPrefabSymbolManager_Load(object sender, System.EventArgs e)
        {
            // Looks up the user by the login ID to show the name in the status bar, then reads the
            // database symbols. They are only drawn in the Shown handler, so the form is already
            // visible while the list fills.
            UserBaseInfo CurUserInfo = UserBaseInfo.GetUserBaseInfo(this.m_CurUserLoginID);
            sslCurUserName.Text = "当前用户:" + CurUserInfo.UserLoginName;
            this.m_DBSymbolInfoCollect = XMLSymbolUtil.LoadXMLAOSymbolInfoCollectFromDB(0);
        }
        /// <summary>
        /// 将预制符号加载到ListView中
        /// </summary>
        private void frmPrefabSymbolManager_Shown(object sender, System.EventArgs e)
        {
            // Passes true so the database list gets its fourth column, the update time.
            LoadSymbolInfoCollectToListView(m_DBSymbolInfoCollect, this.lvwDBSymbolInfo, this.imgListLargeDB, this.imgListSmallDB, true);
        }
        /// <summary>
        /// 将预制符号加载到ListView中
        /// </summary>
        private bool LoadSymbolInfoCollectToListView(XMLAOSymbolInfoCollection CurAOSymbolInfoCollection, ListView lvwDestSymbolInfo, ImageList imgListLargeIcon,
            ImageList imgListSmallIcon, bool LoadUpdateTime)
        {
            // Rebuilds a list view from scratch by clearing its items and both image lists. While
            // it works, both lists and the toolbar are disabled, because Application.DoEvents
            // below lets other messages run. For a collection of three symbols, images and items
            // get the keys S0, S1 and S2, and the progress bar steps 0 to 3 before being reset to
            // 0. Returns false on any exception, after re-enabling the controls.
            try
            {
                lvwDestSymbolInfo.Items.Clear();
                imgListLargeIcon.Images.Clear();
                imgListSmallIcon.Images.Clear();
                this.UseWaitCursor = true;
                this.sslProcess.Text = "正在加载预制符号";
                lvwXMLSymbolInfo.Enabled = false;
                lvwDBSymbolInfo.Enabled = false;
                this.tsBarMain.Enabled = false;
                // The progress range follows the collection size; for an empty collection the loop
                // is skipped and the list ends up empty.
                this.sspLoadProcess.Maximum = CurAOSymbolInfoCollection.Count;
                this.sspLoadProcess.Minimum = 0;
                this.sspLoadProcess.Value = 0;
                lvwDBSymbolInfo.BeginUpdate();

                // The image lists are attached before items are added, so that the "S"+i keys
                // given to items resolve to images.
                lvwDestSymbolInfo.LargeImageList = imgListLargeIcon;
                lvwDestSymbolInfo.SmallImageList = imgListSmallIcon;
                for (int i = 0; i < CurAOSymbolInfoCollection.Count; i++)
                {
                    XMLAOSymbolInfo CurAOSymbolInfo = CurAOSymbolInfoCollection[i];
                    // The same drawing goes into both lists; each ImageList scales it to its own
                    // ImageSize of 24 or 64 pixels.
                    MapLayerAOUtil.DrawSymbolToPic(picTemp, CurAOSymbolInfo.XMLSymbolObject);
                    imgListSmallIcon.Images.Add("S" + i.ToString(), picTemp.Image);
                    imgListLargeIcon.Images.Add("S" + i.ToString(), picTemp.Image);
                    // Because the image lists were cleared above, keys restart at S0 on every
                    // rebuild, so item i always shows image i.
                    ListViewItem CurListViewItem = lvwDestSymbolInfo.Items.Add(CurAOSymbolInfo.XMLSymbolName, "S" + i.ToString());
                    CurListViewItem.SubItems.Add(CurAOSymbolInfo.XMLSymbolCategory);
                    CurListViewItem.SubItems.Add(MapLayerAOUtil.GetSymbolChsTypeName(CurAOSymbolInfo.XMLSymbolType));
                    // The symbol object itself is stored in Tag. The context-menu handlers read it
                    // back and look it up in the collections, so the list and the collections
                    // share instances.
                    CurListViewItem.Tag = CurAOSymbolInfo;
                    // Only the database list has the update-time column; the time is shown as
                    // year-month-day with a 24-hour clock.
                    if (LoadUpdateTime)
                        CurListViewItem.SubItems.Add(CurAOSymbolInfo.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    this.sspLoadProcess.Value = this.sspLoadProcess.Value + 1;
                    // Pumps messages so the progress bar repaints during long loads.
                    Application.DoEvents();
                }
                lvwXMLSymbolInfo.Enabled = true;
                lvwDBSymbolInfo.Enabled = true;
                this.tsBarMain.Enabled = true;
                lvwDBSymbolInfo.EndUpdate();
                // The view follows the checked toolbar toggle, and Details is the fallback when
                // neither icon toggle is checked.
                if (this.tsbLargeIcon.Checked) lvwDestSymbolInfo.View = View.LargeIcon;
                else if (this.tsbSmallIcon.Checked) lvwDestSymbolInfo.View = View.SmallIcon;
                else lvwDestSymbolInfo.View = View.Details;
                frmPrefabSymbolSelector.SetSymbolGroup(lvwDestSymbolInfo, 1);
                this.sslProcess.Text = "加载预制符号成功";
                this.sspLoadProcess.Value = 0;
                lvwDestSymbolInfo.Refresh();
                this.UseWaitCursor = false;
                return true;
            }
            catch
            {
                // On failure, items added before the exception stay in the list; only the controls
                // and status are restored.
                lvwXMLSymbolInfo.Enabled = true;
                lvwDBSymbolInfo.Enabled = true;
                this.tsBarMain.Enabled = true;
                lvwDBSymbolInfo.EndUpdate();
                this.sslProcess.Text = "加载预制符号失败";
                this.sspLoadProcess.Value = 0;
                this.UseWaitCursor = false;
                return false;
            }
        }
        /// <summary>
        /// 加载XML格式的符号文件
        /// </summary>
        private void tsbLoadXML_Click(object sender, System.EventArgs e)
        {
            // Cancelling the dialog returns before any state changes.
            OpenFileDialog ofdLoadXML = new OpenFileDialog();
            ofdLoadXML.Filter = "XML格式符号文件(*.xml)|*.xml";
            ofdLoadXML.FilterIndex = 0;
            ofdLoadXML.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;
            if (ofdLoadXML.ShowDialog() == DialogResult.Cancel) return;
            m_SrcXMLFileFullName = ofdLoadXML.FileName;
            try
            {
                // Parse exceptions are swallowed, leaving m_XMLSymbolInfoCollect unchanged. A file
                // that yields no symbols replaces the collection but does not rebuild the XML
                // list.
                this.m_XMLSymbolInfoCollect = XMLSymbolUtil.GetXMLAOSymbolInfoCollectFromXML(m_SrcXMLFileFullName);
                if (this.m_XMLSymbolInfoCollect.Count > 0)
                {
                    LoadSymbolInfoCollectToListView(m_XMLSymbolInfoCollect, lvwXMLSymbolInfo, imgListLargeXML, imgListSmallXML, false);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 将当前列表中预制符号信息保存到数据库
        /// </summary>
        private void tsbSaveToDB_Click(object sender, System.EventArgs e)
        {
            // Queued deletions are sent before the save. An entry replaced by
            // ctmUpdateOneToDB_Click shares category, name and type with its replacement, and this
            // order removes it before the replacement is written.
            XMLSymbolUtil.DeleteSymbolInfoFromDB(this.m_DBDeletedSymbolCollect);
            if (XMLSymbolUtil.SaveXMLAOSymbolInfoCollectToDB(m_DBSymbolInfoCollect))
            {
                // On success, the list is redrawn, the deletion queue is emptied and Save is
                // disabled, which also suppresses the close prompt. On failure, all pending state
                // is kept so the user can try again.
                LoadSymbolInfoCollectToListView(this.m_DBSymbolInfoCollect, this.lvwDBSymbolInfo, this.imgListLargeDB, this.imgListSmallDB, true);
                this.m_DBDeletedSymbolCollect.Clear();
                this.tsbSaveToDB.Enabled = false;
            }
            else
                MessageBox.Show("将预制符号保存到数据库失败,请与开发商联系", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// 放弃对当前预制符号信息列表所做的修改,并重新加载
        /// </summary>
        private void tsbCancel_Click(object sender, System.EventArgs e)
        {
            // Discards every staged change by re-reading the database list and emptying the
            // deletion queue; the XML list is left as it is.
            this.m_DBSymbolInfoCollect = XMLSymbolUtil.LoadXMLAOSymbolInfoCollectFromDB(0);
            LoadSymbolInfoCollectToListView(this.m_DBSymbolInfoCollect, this.lvwDBSymbolInfo, this.imgListLargeDB, this.imgListSmallDB, true);
            this.m_DBDeletedSymbolCollect.Clear();
            this.tsbSaveToDB.Enabled = false;
        }
        /// <summary>
        /// 改变预制符号列表中的图标大小
        /// </summary>
        private void tsbLargeIcon_Click(object sender, System.EventArgs e)
        {
            // The three view handlers keep the toggles exclusive by unchecking the other two;
            // CheckOnClick has already toggled the clicked one. Clicking an already checked button
            // unchecks it while the view stays, and the next rebuild then picks Details.
            lvwDBSymbolInfo.View = View.LargeIcon;
            lvwXMLSymbolInfo.View = View.LargeIcon;
            tsbSmallIcon.Checked = false;
            tsbDetails.Checked = false;
        }
        /// <summary>
        /// 改变预制符号列表中的图标大小
        /// </summary>
        private void tsbSmallIcon_Click(object sender, System.EventArgs e)
        {
            lvwDBSymbolInfo.View = View.SmallIcon;
            lvwXMLSymbolInfo.View = View.SmallIcon;
            tsbLargeIcon.Checked = false;
            tsbDetails.Checked = false;
        }
        /// <summary>
        /// 改变预制符号列表中的图标大小
        /// </summary>
        private void tsbDetails_Click(object sender, System.EventArgs e)
        {
            lvwDBSymbolInfo.View = View.Details;
            lvwXMLSymbolInfo.View = View.Details;
            tsbLargeIcon.Checked = false;
            tsbSmallIcon.Checked = false;
        }
        /// <summary>
        /// 将加载的XML文件中数据库尚未包含的预制符号全部添加到数据库
        /// </summary>
        private void ctmUpdateAllToDB_Click(object sender, System.EventArgs e)
        {
            // Adds only XML symbols that have no match in the database list; matched entries are
            // left unchanged. For example, XML {A, B} against database {B} adds only A.
            foreach (XMLAOSymbolInfo CurXMLAOSymbolInfo in m_XMLSymbolInfoCollect)
            {
                // IndexOf matches by category, name and type, as the add and update menus do;
                // the XML objects are never the same instances as those read from the database.
                if (m_DBSymbolInfoCollect.IndexOf(CurXMLAOSymbolInfo) == -1)
                {
                    // Only newly added entries are stamped with the current time; the XML
                    // instances themselves are added, not copies.
                    CurXMLAOSymbolInfo.UpdateTime = DateTime.Now;
                    m_DBSymbolInfoCollect.Add(CurXMLAOSymbolInfo);
                }
            }
            // The database list is redrawn and Save is enabled even when nothing was added.
            LoadSymbolInfoCollectToListView(this.m_DBSymbolInfoCollect, lvwDBSymbolInfo, this.imgListLargeDB, this.imgListSmallDB, true);
            this.tsbSaveToDB.Enabled = true;
        }
        /// <summary>
        /// 上下文菜单打开时,根据加载的XML文件是否和数据库存在包含关系而决定菜单是否可用
        /// </summary>
        private void ctmXMLSymbol_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With no selected row, all three items are disabled, so "update all" also needs a
            // selection. Otherwise, at most one of add or update is enabled: add when the selected
            // symbol has no match in the database list, update when it does.
            if ((lvwXMLSymbolInfo.Items.Count == 0) || (lvwXMLSymbolInfo.SelectedItems.Count == 0))
            {
                ctmUpdateAllToDB.Enabled = false;
                ctmAddOneToDB.Enabled = false; ctmUpdateOneToDB.Enabled = false;
            }
            else
            {
                ctmUpdateAllToDB.Enabled = true;
                ListViewItem sltListViewItem = lvwXMLSymbolInfo.SelectedItems[0];
                if (sltListViewItem.Tag == null)
                {
                    ctmAddOneToDB.Enabled = false;
                    ctmUpdateOneToDB.Enabled = false;

                }
                else
                {
                    XMLAOSymbolInfo sltXMLAOSymbolInfo = (XMLAOSymbolInfo)sltListViewItem.Tag;
                    if (m_DBSymbolInfoCollect.IndexOf(sltXMLAOSymbolInfo) == -1)
                    {
                        ctmAddOneToDB.Enabled = true;
                        ctmUpdateOneToDB.Enabled = false;
                    }
                    else
                    {
                        ctmAddOneToDB.Enabled = false;
                        ctmUpdateOneToDB.Enabled = true;
                    }
                }
            }
        }
        /// <summary>
        /// 上下文菜单打开时,根据数据库符号表存在的预制符号数量是否是0来决定菜单是否可用
        /// </summary>
        private void ctmDBSymbol_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The delete items depend only on the database list being non-empty; the delete-one
            // handler itself returns when nothing is selected.
            if ((lvwDBSymbolInfo.Items.Count == 0))
            {
                ctmDeleteAllSymbolFromDB.Enabled = false;
                ctmDeleteOneSymbolFromDB.Enabled = false;
            }
            else
            {
                ctmDeleteAllSymbolFromDB.Enabled = true;
                ctmDeleteOneSymbolFromDB.Enabled = true;
            }
        }
        /// <summary>
        /// 更新加载的XML文件中的指定预制符号信息到数据库
        /// </summary>
        private void ctmUpdateOneToDB_Click(object sender, System.EventArgs e)
        {
            // With no selection or a null Tag, nothing happens.
            if (lvwXMLSymbolInfo.SelectedItems.Count == 0) return;
            ListViewItem sltListViewItem = lvwXMLSymbolInfo.SelectedItems[0];
            if (sltListViewItem.Tag == null) { }
            else
            {
                // Exceptions here are caught and ignored, leaving the lists as they were at the
                // point of failure.
                try
                {
                    XMLAOSymbolInfo sltXMLAOSymbolInfo = (XMLAOSymbolInfo)sltListViewItem.Tag;
                    int sltIndex = m_DBSymbolInfoCollect.IndexOf(sltXMLAOSymbolInfo);
                    // A symbol with no database match is not added here; ctmAddOneToDB_Click
                    // handles that case.
                    if (sltIndex == -1) return;
                    // The matched entry is replaced by the XML object itself, so the database list
                    // and the XML list now share that instance. The replaced entry is queued for
                    // deletion, as its stored code may differ from the new one.
                    if (!m_DBDeletedSymbolCollect.Contains(this.m_DBSymbolInfoCollect[sltIndex]))
                        m_DBDeletedSymbolCollect.Add(this.m_DBSymbolInfoCollect[sltIndex]);
                    this.m_DBSymbolInfoCollect[sltIndex] = sltXMLAOSymbolInfo;
                    // The database list is redrawn so the replaced entry shows the XML symbol, and
                    // Save is enabled.
                    LoadSymbolInfoCollectToListView(this.m_DBSymbolInfoCollect, lvwDBSymbolInfo, this.imgListLargeDB, this.imgListSmallDB, true);
                    this.tsbSaveToDB.Enabled = true;
                }
                catch { }
            }
        }
        /// <summary>
        /// 将加载的XML文件中的指定预制符号信息添加到数据库
        /// </summary>
        private void ctmAddOneToDB_Click(object sender, System.EventArgs e)
        {
            if (lvwXMLSymbolInfo.SelectedItems.Count == 0) return;
            ListViewItem sltListViewItem = lvwXMLSymbolInfo.SelectedItems[0];
            if (sltListViewItem.Tag == null) { }
            else
            {
                try
                {
                    XMLAOSymbolInfo sltXMLAOSymbolInfo = (XMLAOSymbolInfo)sltListViewItem.Tag;
                    int sltIndex = m_DBSymbolInfoCollect.IndexOf(sltXMLAOSymbolInfo);
                    // An entry whose category, name and type already exist is not added again,
                    // which keeps keys unique in the database list.
                    if (sltIndex != -1) return;
                    // Unlike ctmUpdateAllToDB_Click, this path does not stamp UpdateTime before
                    // adding.
                    this.m_DBSymbolInfoCollect.Add(sltXMLAOSymbolInfo);
                    LoadSymbolInfoCollectToListView(this.m_DBSymbolInfoCollect, lvwDBSymbolInfo, this.imgListLargeDB, this.imgListSmallDB, true);
                    this.tsbSaveToDB.Enabled = true;
                }
                catch { }
            }
        }
        /// <summary>
        /// 将选中的预制符号从数据库中删除
        /// </summary>
        private void ctmDeleteOneSymbolFromDB_Click(object sender, System.EventArgs e)
        {
            // The Tag object comes from the database list itself, so it is an instance held by
            // m_DBSymbolInfoCollect.
            if (lvwDBSymbolInfo.SelectedItems.Count == 0) return;
            ListViewItem sltListViewItem = lvwDBSymbolInfo.SelectedItems[0];
            if (sltListViewItem.Tag == null) return;
            XMLAOSymbolInfo sltXMLAOSymbolInfo = (XMLAOSymbolInfo)sltListViewItem.Tag;
            if (m_DBSymbolInfoCollect.Contains(sltXMLAOSymbolInfo))
            {
                // The entry is removed from the working list and queued for deletion once; the
                // list is then redrawn without it.
                m_DBSymbolInfoCollect.Remove(sltXMLAOSymbolInfo);
                if (!m_DBDeletedSymbolCollect.Contains(sltXMLAOSymbolInfo))
                    m_DBDeletedSymbolCollect.Add(sltXMLAOSymbolInfo);
                LoadSymbolInfoCollectToListView(m_DBSymbolInfoCollect, lvwDBSymbolInfo, this.imgListLargeDB, this.imgListSmallDB, true);
            }
            this.tsbSaveToDB.Enabled = true;
        }
        /// <summary>
        /// 将所有的预制符号从数据库中删除
        /// </summary>
        private void ctmDeleteAllSymbolFromDB_Click(object sender, System.EventArgs e)
        {
            // An empty collection only clears the view. Otherwise the view is cleared and the
            // collection is drained from index 0, queueing each entry. With three entries the loop
            // runs three times, and the queue grows by up to three.
            if (this.m_DBSymbolInfoCollect.Count == 0) { this.lvwDBSymbolInfo.Items.Clear(); return; }
            else
            {
                this.lvwDBSymbolInfo.Items.Clear();
                while (m_DBSymbolInfoCollect.Count > 0)
                {
                    XMLAOSymbolInfo sltXMLAOSymbolInfo = m_DBSymbolInfoCollect[0];
                    if (!m_DBDeletedSymbolCollect.Contains(sltXMLAOSymbolInfo))
                        m_DBDeletedSymbolCollect.Add(sltXMLAOSymbolInfo);
                    m_DBSymbolInfoCollect.Remove(sltXMLAOSymbolInfo);
                }
                this.tsbSaveToDB.Enabled = true;
            }
        }
        /// <summary>
        /// 关闭预制符号管理器时提示用户是否保存对预制符号库做的修改
        /// </summary>
        private void frmPrefabSymbolManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A disabled Save button means nothing is pending, so the form closes without a
            // prompt. Answering No also closes it and discards the staged changes.
            if (this.tsbSaveToDB.Enabled == false) return;
            try
            {
                DialogResult sltResult = MessageBox.Show("预制符号信息已经修改,是否保存到数据库?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (sltResult == DialogResult.Yes)
                {
                    // Uses the same order as tsbSaveToDB_Click: queued deletions first, then the
                    // full save.
                    XMLSymbolUtil.DeleteSymbolInfoFromDB(this.m_DBDeletedSymbolCollect);
                    // Close is cancelled when the save fails. The error is reported, and the
                    // pending changes stay on the form.
                    if (!XMLSymbolUtil.SaveXMLAOSymbolInfoCollectToDB(m_DBSymbolInfoCollect))
                    {
                        MessageBox.Show("在将预制符号信息保存到数据库时发生错误:", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                    }
                }
            }
            catch (System.Exception exc)
            {
                // On an exception, the message is shown but e.Cancel is not set, so the form still
                // closes.
                MessageBox.Show("在将预制符号信息保存到数据库时发生错误:" + exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }//end of frmPrefabSymbolManager
}
