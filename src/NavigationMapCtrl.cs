/*
 * Shows a small overview map that outlines the main map's visible extent as a hollow red rectangle
 * and keeps that outline in step with the main map. The caller assigns MainMapControl and then
 * calls InitNavigationMapCtrl. That call draws the rectangle, makes an EditElement bound to the
 * rectangle and the main view the overview's current tool, matches the overview to the main map's
 * full extent, and subscribes to the main map's extent updates. After that, the extent handler and
 * RefreshElementAndActiveView both reshape the one shared rectangle element and redraw the
 * overview.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public partial class NavigationMapCtrl : UserControl
    {
        /// <summary>
        /// Assigned through MainMapControl and read at once by InitNavigationMapCtrl, so it has to
        /// be set before that call.
        /// </summary>
        private ESRI.ArcGIS.MapControl.AxMapControl m_MainMapControl = null;
        private string m_strFloatTitle = "矿图导航";
        private bool m_IsFloating = false;
        /// <summary>
        /// The one rectangle element added during initialisation; both update paths change its
        /// geometry in place instead of adding new graphics, and it stays null until initialisation
        /// finds a non-null main extent.
        /// </summary>
        private IElement m_pExtentElement = null;

        public NavigationMapCtrl()
        {
            InitializeComponent();
        }

        public IMap Map
        {
            get { return NavigateMapCtrl.Map; }
        }

        public ESRI.ArcGIS.MapControl.AxMapControl MainMapControl
        {
            set { m_MainMapControl = value; }
        }

        public void InitNavigationMapCtrl()
        {
            try
            {
                IEnvelope pEnvl = m_MainMapControl.ActiveView.Extent;
                ILineSymbol pLineSym = new SimpleLineSymbol();
                IRgbColor pRgbc = new RgbColor();
                pRgbc.Red = 255;
                pRgbc.Blue = 0;
                pRgbc.Green = 0;
                pLineSym.Color = pRgbc;
                IElement pRectElm = null;
                if (pEnvl != null)
                {
                    // Removing every graphic first means a repeated initialisation still leaves
                    // just one rectangle on the overview.
                    NavigateMapCtrl.ActiveView.GraphicsContainer.DeleteAllElements();
                    pRectElm = new RectangleElement();
                    IFillShapeElement pFillShapeEle = pRectElm as IFillShapeElement;
                    ILineSymbol pFillLineSym = LayerSymbolBuilder.CreateSimpleLineSymbol(System.Drawing.Color.Red.ToArgb(), 2, esriSimpleLineStyle.esriSLSSolid);
                    // The null fill style draws no interior, so the overview map stays visible and
                    // only the two-wide red outline marks the main extent.
                    pFillShapeEle.Symbol = LayerSymbolBuilder.CreateSimpleFillSymbol(255, pFillLineSym, esriSimpleFillStyle.esriSFSNull); ;
                    pRectElm.Geometry = pEnvl;
                    m_pExtentElement = pRectElm;

                    NavigateMapCtrl.ActiveView.GraphicsContainer.AddElement(pRectElm, 0);
                }

                //添加编辑工具
                EditElement pSetElmTool = new EditElement();
                pSetElmTool.OnCreate(NavigateMapCtrl);
                pSetElmTool.Element = pRectElm;
                pSetElmTool.MainAview = m_MainMapControl.ActiveView;
                NavigateMapCtrl.CurrentTool = pSetElmTool;

                //获取控制范围
                string strMapExtentEntireName =ZipName.ZipClassName.GetLayerFullName(ZipName.EnumLayerName.dxcj_regionposition, ZipName.EnumGeometryType.Polygon);
                // If this layer is absent pMaskLayer is null and pGeoSet is left null; the
                // extent setup and the event subscription below still run.
                IFeatureLayer pMaskLayer = MapLayerAOUtil.FindFeatureLayerByNameFromMap(m_MainMapControl.ActiveView.FocusMap, strMapExtentEntireName);
                IGeoDataset pGeoSet = pMaskLayer != null ? pMaskLayer.FeatureClass as IGeoDataset : null;              
                // Both the full extent and the current extent come from the main map's full
                // extent, so the whole main map fits inside the overview.
                NavigateMapCtrl.FullExtent = m_MainMapControl.ActiveView.FullExtent;
                NavigateMapCtrl.Extent = m_MainMapControl.ActiveView.FullExtent;
                NavigateMapCtrl.Refresh();

                // From this point, each extent change on the main map is pushed to the rectangle
                // by the handler below.
                m_MainMapControl.OnExtentUpdated += new ESRI.ArcGIS.MapControl.IMapControlEvents2_OnExtentUpdatedEventHandler(m_MainMapControl_OnExtentUpdated);
            }
            catch (Exception exp)
            {
            }
        }
        private void m_MainMapControl_OnExtentUpdated(object sender, ESRI.ArcGIS.MapControl.IMapControlEvents2_OnExtentUpdatedEvent e)
        {
            try
            {
                // newEnvelope is the main map's new extent; UpdateElement records the changed
                // geometry and Refresh repaints the overview.
                m_pExtentElement.Geometry = e.newEnvelope as IGeometry;
                NavigateMapCtrl.ActiveView.GraphicsContainer.UpdateElement(m_pExtentElement);
                NavigateMapCtrl.ActiveView.Refresh();
            }
            catch (Exception exp)
            {
            }
        }

        /// <summary>
        /// Does the same reshaping as the extent handler but reads the extent straight from the
        /// main view, so other code in the assembly can resynchronise the outline without an extent
        /// event.
        /// </summary>
        internal void RefreshElementAndActiveView()
        {
            try
            {
                IEnvelope pEnvl = m_MainMapControl.ActiveView.Extent;
                m_pExtentElement.Geometry = pEnvl;
                NavigateMapCtrl.ActiveView.GraphicsContainer.UpdateElement(m_pExtentElement);

                NavigateMapCtrl.ActiveView.Refresh();
            }
            catch (Exception exp)
            {
            }                     
        }
    }
}
