/*
 * Holds the layer manager, user login ID, main form and main map that the current user's layer
 * settings work with. The two constructors differ only in whether a main form is given.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 当前用户地图图层设置对象
    /// </summary>
    public class MapLayerSetting
    {
        private MapLayerManager m_CurMapLayerManager = null;
        private string m_UserLoginID = "";
        private Form m_MainForm = null;
        private IMap m_pMainMap = null;

        public MapLayerSetting(MapLayerManager CurMapLayerManager, string UserLoginID, Form MainForm, IMap pMainMap)
        {
            m_CurMapLayerManager = CurMapLayerManager;
            m_UserLoginID = UserLoginID;
            m_MainForm = MainForm;
            m_pMainMap = pMainMap;
        }

        /// <summary>
        /// With this constructor m_MainForm stays null, and the other fields are set as given.
        /// </summary>
        public MapLayerSetting(MapLayerManager CurMapLayerManager, string UserLoginID, IMap pMainMap)
        {
            m_CurMapLayerManager = CurMapLayerManager;
            m_UserLoginID = UserLoginID;
            m_pMainMap = pMainMap;
        }
    }
}
