/*
 * Builds the host's main window and wires it to a MapLayerManager for one login. The constructor
 * lays out the two checkbox layer trees in tabs, the map control, a menu whose items call the
 * library's static dialogs, and a navigation toolbar button. The manager is created last, once the
 * map and both trees exist, and it loads the user's layers into them. After that, tree check
 * changes, tool menu clicks and the navigation button all go to that one manager.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.MapControl;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.SubSystemManager;

namespace MapLayerManagerExample
{
    /// <summary>
    /// The host's part: a main window with the map control and the public and private layer trees,
    /// a MapLayerManager for the login, and a menu with the library's host entry points.
    /// </summary>
    public class MainForm : Form
    {
        private readonly string m_UserLoginID;
        private readonly AxMapControl axMapControl = new AxMapControl();
        private readonly TreeView tvwPublicLayerInfo = new TreeView();
        private readonly TreeView tvwPrivateLayerInfo = new TreeView();
        private readonly ToolStripButton btnNavigation = new ToolStripButton("导航图");
        private MapLayerManager m_MapLayerManager;
        private frmMapNavigation m_frmMapNavigation;

        public MainForm(SubSystemInfo CurSubSystemInfo, string UserLoginID)
        {
            m_UserLoginID = UserLoginID;
            Text = "MapLayerManager - " + UserLoginID;
            Size = new Size(1000, 700);

            TabControl tabLayers = new TabControl { Dock = DockStyle.Left, Width = 260 };
            // Both trees share one AfterCheck handler, and each tab caption is chosen by comparing
            // the tree reference.
            foreach (TreeView tvw in new[] { tvwPublicLayerInfo, tvwPrivateLayerInfo })
            {
                tvw.Dock = DockStyle.Fill;
                tvw.CheckBoxes = true;
                tvw.AfterCheck += tvwLayerInfo_AfterCheck;
                TabPage page = new TabPage(tvw == tvwPublicLayerInfo ? "公共图层" : "私有图层");
                page.Controls.Add(tvw);
                tabLayers.TabPages.Add(page);
            }
            ((System.ComponentModel.ISupportInitialize)axMapControl).BeginInit();
            axMapControl.Dock = DockStyle.Fill;
            ((System.ComponentModel.ISupportInitialize)axMapControl).EndInit();

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem mnuLayer = new ToolStripMenuItem("图层");
            // These lambdas read m_MapLayerManager when clicked, not when built, so they use the
            // manager that is assigned further down in the constructor.
            mnuLayer.DropDownItems.Add("图层设置", null, (s, e) => frmLayerInfoSetting.ManLayerInfoSetting(m_UserLoginID, axMapControl.Map, m_MapLayerManager));
            mnuLayer.DropDownItems.Add("图层可见性与模式", null, (s, e) => frmLayerVisibleSetting.ManLayerVisibleSetting(m_UserLoginID, m_MapLayerManager));
            mnuLayer.DropDownItems.Add("操作模式定义", null, (s, e) => frmOperateModelDefine.ManOperateModel(m_UserLoginID));
            mnuLayer.DropDownItems.Add("预制符号管理", null, (s, e) => frmPrefabSymbolManager.DoPrefabSymbolManage(this, m_UserLoginID));
            mnuLayer.DropDownItems.Add("定义查询", null, (s, e) => FrmDefineLayer.ExcuteDefineLayer(axMapControl.Map, this, ""));
            mnuLayer.DropDownItems.Add("图层标注", null, (s, e) => frmLabelPropEditor.EditLabelProp(MapFeatureLayers(), axMapControl.Map));
            ToolStripMenuItem mnuMap = new ToolStripMenuItem("地图");
            mnuMap.DropDownItems.Add("打印预览", null, (s, e) => frmPrintView.PrintView(axMapControl.Map));
            mnuMap.DropDownItems.Add("打印", null, (s, e) => frmPrintView.PrintMap(axMapControl.Map));
            mnuMap.DropDownItems.Add("打印设置", null, (s, e) => frmPrintView.PrintSet(axMapControl.Map));
            mnuMap.DropDownItems.Add("导出图片", null, (s, e) => frmExportMapToPicture.ExportMapToPicture(axMapControl.ActiveView, axMapControl.ActiveView.Extent));
            mnuMap.DropDownItems.Add("经纬网", null, (s, e) => new frmWoofAndBackGroudColor(axMapControl.Map, m_UserLoginID).ShowDialog(this));
            ToolStripMenuItem mnuTool = new ToolStripMenuItem("工具");
            menu.Items.AddRange(new ToolStripItem[] { mnuLayer, mnuMap, mnuTool });

            ToolStrip toolBar = new ToolStrip();
            btnNavigation.CheckOnClick = true;
            btnNavigation.Click += btnNavigation_Click;
            toolBar.Items.Add(btnNavigation);

            Controls.Add(axMapControl);
            Controls.Add(tabLayers);
            Controls.Add(toolBar);
            Controls.Add(menu);
            MainMenuStrip = menu;

            // The manager is handed the map and both trees, so it must be built after those
            // controls exist, and before LoadUserLayersToMainMap fills them.
            m_MapLayerManager = new MapLayerManager(CurSubSystemInfo, UserLoginID, axMapControl.Map, tvwPublicLayerInfo, tvwPrivateLayerInfo);
            m_MapLayerManager.LoadUserLayersToMainMap();

            // The host reports a click on one of its tools; the manager switches to the tool's mode.
            foreach (DictionaryEntry entry in MapLayerDBUtil.GetToolIDModelMapping())
            {
                // The key is copied into a local on each pass, so each menu item's lambda holds
                // its own tool ID rather than a shared loop variable.
                string ToolID = (string)entry.Key;
                mnuTool.DropDownItems.Add(ToolID, null, (s, e) => m_MapLayerManager.UpdateLayerVisibleByUserClick(ToolID, false));
            }
        }

        public MapLayerManager CurMapLayerManager { get { return m_MapLayerManager; } }
        public AxMapControl MapControl { get { return axMapControl; } }

        /// <summary>The map's feature layers by name, as the host hands them to the label editor.</summary>
        private ListDictionary MapFeatureLayers()
        {
            ListDictionary FeatureLayers = new ListDictionary();
            // Only layers that are IGeoFeatureLayer are kept. Because the dictionary is keyed by
            // name, a later layer with the same name replaces an earlier one: two layers named
            // "Roads" leave only the second in the result.
            for (int i = 0; i < axMapControl.Map.LayerCount; i++)
                if (axMapControl.Map.get_Layer(i) is IGeoFeatureLayer)
                    FeatureLayers[axMapControl.Map.get_Layer(i).Name] = axMapControl.Map.get_Layer(i);
            return FeatureLayers;
        }

        private void tvwLayerInfo_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Action is Unknown when a check changes from code rather than from a mouse or key, so
            // check changes made in code are not passed back to the manager.
            if (e.Action != TreeViewAction.Unknown)
                m_MapLayerManager.UpdateLayerVisibleByUIOperate(true, e.Node);
        }

        private void btnNavigation_Click(object sender, EventArgs e)
        {
            // The navigation form is created on the first click and then reused. CheckOnClick has
            // already toggled Checked when Click fires, so the form is shown or hidden to match
            // the button state.
            if (m_frmMapNavigation == null)
                m_frmMapNavigation = new frmMapNavigation(m_MapLayerManager, axMapControl, this, btnNavigation, null);
            m_frmMapNavigation.Visible = btnNavigation.Checked;
        }
    }
}
