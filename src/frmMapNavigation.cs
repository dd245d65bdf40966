/*
 * Hosts a navigation map control in a tool window. The constructor loads layers from the layer
 * manager into the control's own map, links the control to the main map control, and then
 * initializes it. When the user closes the window, it is only hidden and the toolbar button is
 * unchecked, so the same instance can be shown again. RefreshNavigationMap passes refresh requests
 * on to the control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 导航按钮所需要打开的工具窗体
    /// </summary>
    public partial class frmMapNavigation : Form
    {
        public frmMapNavigation(MapLayerManager CurMapLayerManager, ESRI.ArcGIS.MapControl.AxMapControl CurMapControl, Form ParentForm, ToolStripButton CurMapNaviBtn, Image ImgNaviClose)
        {
            InitializeComponent();

            if (ParentForm != null)
            {
                Owner = ParentForm;
            }

            // The layers and the main map control are both set before InitNavigationMapCtrl is
            // called.
            CurMapLayerManager.LoadNeedLayerToNavigateMap(navigationMapCtrl1.Map);
            navigationMapCtrl1.MainMapControl = CurMapControl;
            navigationMapCtrl1.InitNavigationMapCtrl();

            m_CurMapNaviBtn = CurMapNaviBtn;
            m_NaviClose = ImgNaviClose;
        }

        private ToolStripButton m_CurMapNaviBtn = null;
        private Image m_NaviClose = null;

        /// <summary>
        /// 窗口关闭事件，关闭事件触发后，改变地图导航按钮的外观
        /// </summary>
        private void frmMapNavigation_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes started by the user are cancelled; any other close reason lets the form
            // close normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Hide();
                m_CurMapNaviBtn.Checked = false;
                m_CurMapNaviBtn.Image = m_NaviClose;

                // Cancelling keeps this form instance alive after it has been hidden.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 通知导航地图刷新
        /// </summary>
        public void RefreshNavigationMap()
        {
            navigationMapCtrl1.RefreshElementAndActiveView();
        }


    }
}
