/*
 * Manages one user's ArcGIS map layers. The user's layer settings are read from SQL Server tables
 * into a static ListDictionary keyed by layer name. Matching feature and raster layers are loaded
 * from the SDE workspace held by MapLayerAOUtil.Instance into the main map, and each layer gets
 * the renderer, labels, transparency, scale range and filter stored in its setting. Construction
 * loads the settings and the user's operate modes; a LoadUserLayersToMainMap overload then clears
 * and rebuilds the map in a fixed order: feature layers, rendering, labels, raster layers, mode
 * visibility, trees, tree check states. After that, visibility flows from tree to map through
 * UpdateLayerVisibleByUIOperate, from map to tree through UpdateUIControlByMapCtrl, and from
 * toolbar clicks to the map through the mode tables. The static helpers at the end work on any
 * IMap and settings table, so they can run without an instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.SqlClient;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.DataSourcesGDB;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.MetadataLib;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// The instance holds the main map, the optional public and private trees and the mode tables.
    /// The per-user layer settings live in a static field, so every instance, and the static
    /// CurUserLayerSetting property, see whichever user's settings were loaded last by any
    /// instance.
    /// </summary>
    public class MapLayerManager
    {
        #region 类变量声明
        //系统地图服务属性信息
        private IMap m_pMainMap = null;
        //图层选中状态改变对树型控件状态改变处理变量声明
        private TreeView m_tvwPrivateLayerInfo = null;
        /// <summary>
        /// Either tree may be null. The constructors below set which ones exist, and the
        /// tree-building and tree-sync code picks its branch from these two references.
        /// </summary>
        private TreeView m_tvwPublicLayerInfo = null;

        #endregion

        #region 类公共构造函数

        //私有数据源图层设置树和私有图层设置树
        public MapLayerManager(SubSystemInfo CurSubSystemInfo,string UserLoginID, IMap pMainMap, TreeView tvwPublicLayerInfo,
            TreeView tvwPrivateLayerInfo)
        {
            // The fields are assigned before the loads because LoadUserLayerInfo and
            // LoadUserOperateInfo read m_UserLoginID and the static settings field. A failed load
            // is turned into an exception, logged in the catch and not rethrown, so the object is
            // always constructed. Its settings or mode tables may then be null, and later calls
            // report this only by returning false.
            try
            {
                m_CurSubSystemInfo = CurSubSystemInfo;
                m_UserLoginID = UserLoginID;
                m_pMainMap = pMainMap;
                m_tvwPublicLayerInfo = tvwPublicLayerInfo;
                m_tvwPrivateLayerInfo = tvwPrivateLayerInfo;
                // Runs once here, before either load. LoadUserOperateInfo calls it again with the
                // same login ID.
                UserSettingInit.InitSetting(m_UserLoginID);
                //调用方读取用户当前图层设置函数，获取当前用户设置信息
                if (!LoadUserLayerInfo())
                    throw new Exception("加载用户图层设置信息失败");
                ///调用获取模式操作信息函数，获取当前用户模式操作信息
                if (!LoadUserOperateInfo())
                    throw new Exception("加载用户操作模式信息失败");
                
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// Same sequence as the two-tree constructor. Here the private tree is null, so tree
        /// loading and syncing use only the public tree, and private-tree lookups are skipped.
        /// </summary>
        public MapLayerManager(SubSystemInfo CurSubSystemInfo,string UserLoginID, IMap pMainMap,
            TreeView tvwLayerInfo)
        {
            try
            {
                m_CurSubSystemInfo = CurSubSystemInfo;
                m_UserLoginID = UserLoginID;
                m_pMainMap = pMainMap;
                m_tvwPublicLayerInfo = tvwLayerInfo;
                m_tvwPrivateLayerInfo = null;
                UserSettingInit.InitSetting(m_UserLoginID);
                //调用方读取用户当前图层设置函数，获取当前用户设置信息
                if (!LoadUserLayerInfo())
                    throw new Exception("加载用户图层设置信息失败");

                ///调用获取模式操作信息函数，获取当前用户模式操作信息
                if (!LoadUserOperateInfo())
                    throw new Exception("加载用户操作模式信息失败");
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// Creates a manager with no trees. LoadUserLayersToMainMap then skips building trees
        /// entirely, because both tree references stay null.
        /// </summary>
        public MapLayerManager(SubSystemInfo CurSubSystemInfo,string UserLoginID, IMap pMainMap)
        {
            try
            {
                m_CurSubSystemInfo = CurSubSystemInfo;
                m_UserLoginID = UserLoginID;
                m_pMainMap = pMainMap;
                m_tvwPublicLayerInfo = null;
                m_tvwPrivateLayerInfo = null;
                UserSettingInit.InitSetting(m_UserLoginID);

                //调用方读取用户当前图层设置函数，获取当前用户设置信息
                if (!LoadUserLayerInfo())
                    throw new Exception("加载用户图层设置信息失败");

                ///调用获取模式操作信息函数，获取当前用户模式操作信息
                if (!LoadUserOperateInfo())
                    throw new Exception("加载用户操作模式信息失败");
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);             
            }
        }
        #endregion

        #region 子系统信息
        private SubSystemInfo m_CurSubSystemInfo = null;
        /// <summary>
        /// Read-only view of the subsystem passed in at construction. Its NeedFeatureLayer,
        /// NeedRasterLayer and NeedLayerVisibleControl flags decide which steps the map loaders
        /// run.
        /// </summary>
        public SubSystemInfo CurSybSystemInfo
        {
            get { return m_CurSubSystemInfo; }
        }
        private string m_UserLoginID;
        public string UserLoginID
        {
            get { return m_UserLoginID; }
        } 
        #endregion

        #region 地图管理相关属性

        /// <summary>
        /// Passes straight through to the MapLayerAOUtil singleton. Setting it changes the
        /// workspace for every caller of that singleton, and the loaders here read CurSdeWorkspace
        /// at call time, so a new value takes effect on the next load.
        /// </summary>
        public IWorkspace SdeWorkspace
        {
            get
            {
                return MapLayerAOUtil.Instance.CurSdeWorkspace;
            }
            set
            {
                MapLayerAOUtil.Instance.CurSdeWorkspace = value;
            }
        }
        /// <summary>
        /// Read from the singleton's EditVersion on each access; no copy is kept here.
        /// </summary>
        public string SdeVersionName
        {
            get
            {
                return MapLayerAOUtil.Instance.EditVersion;
            }
        }
        //获取和设置地图控件
        public IMap MainMap
        {
            get{return m_pMainMap;}
        }
        
        //获取和设置当前用户的地图服务图层
        private static ListDictionary m_CurMapLayerInfoTable=null;
        //更新的图层信息怎加到列表中
        private Dictionary<string, string> m_AllowLoadLayerFullNameDict = new Dictionary<string,string>();
        //“已加载的图层名”和“图层完整名”对的键值对
        private Dictionary<string, string> m_LoadedLoayerFullNameDict = new Dictionary<string,string>();
        //当前用户地图图层设置对象
        private MapLayerSetting m_CurMapLayerSettingObj = null;
        /// <summary>
        /// Exposes the live dictionary of layers actually loaded, keyed by full layer name with the
        /// dataset full name as value. The dataset overloads clear and refill this same object, but
        /// the parameterless overload replaces the field. A reference taken before that call then
        /// no longer follows later changes.
        /// </summary>
        public Dictionary<string, string> LoadedLayerFullNameDict { get { return m_LoadedLoayerFullNameDict; } }
        //获取当前用户地图图层信息
        public MapLayerSetting CurMapLayerSetting
        {
            // Created lazily on first access and then reused for the instance's lifetime. It is
            // never rebuilt, even after SwitchLoginUser changes the loaded settings.
            get
            {
                if(m_CurMapLayerSettingObj == null)
                {
                    // The form-owning constructor is used only when there is both a public tree
                    // (its FindForm supplies the owner) and a main map. Otherwise the map-only
                    // constructor is used.
                    if(m_tvwPublicLayerInfo != null && m_pMainMap != null)
                        m_CurMapLayerSettingObj = new MapLayerSetting(this,m_UserLoginID,m_tvwPublicLayerInfo.FindForm(),m_pMainMap);
                    else
                        m_CurMapLayerSettingObj = new MapLayerSetting(this, m_UserLoginID, m_pMainMap);
                }
                return m_CurMapLayerSettingObj;

            }
        }

        /// <summary>
        /// Instance view of the static settings table. The internal setter also writes the static
        /// field, so it replaces the settings for every instance.
        /// </summary>
        public ListDictionary CurUserLayerSettingList
        {
            get { return m_CurMapLayerInfoTable; }
            internal set { m_CurMapLayerInfoTable = value; }
        }

        /// <summary>
        /// Static access to the same table, for code that has no manager instance. It is null until
        /// some instance has loaded settings.
        /// </summary>
        public static ListDictionary CurUserLayerSetting
        {
            get { return m_CurMapLayerInfoTable; }
        }
        
        #endregion 

        #region  地图操作主要方法

        //从sde中加载图层到主地图控件
        public bool LoadUserLayersToMainMap()
        {
            // The steps run in a fixed order. Layers must be in the map before
            // RendererAllFeatureLayer and SetAllFeatLayerLabel, since both walk the map's layers.
            // Mode visibility runs after rendering, and the trees are synced last from the final
            // layer states. Each step that returns false is turned into an exception, which stops
            // all later steps.
            try
            {
                // Every call rebuilds the map from nothing, so any layer added by other code is
                // removed as well.
                m_pMainMap.ClearLayers();
                
                if (m_CurSubSystemInfo.NeedFeatureLayer)
                {
                    //调用SDE加载图层函数，以及加载用户要素图层
                    m_AllowLoadLayerFullNameDict = MapLayerDBUtil.GetNeedLoadLayerInfo(m_CurSubSystemInfo.SubSystemID,m_UserLoginID);
                    //对于一般子系统，由于加载的地址图层比较少而且使用的地图范围一样，当图层加载完毕后，设置允许加载的图层全名
                    m_LoadedLoayerFullNameDict = m_AllowLoadLayerFullNameDict;
                    
                    // m_CurMapLayerInfoTable supplies only the draw order here. A needed layer
                    // with no entry in it is created but never added to the map, because
                    // SortFeatLayerOrderAddToMap adds only names present in both tables.
                    if (!LoadFeatureLayerFromSDE(MSRPBaseConfig.Instance.SdeServiceInfo, MapLayerAOUtil.Instance.CurSdeWorkspace,
                        m_pMainMap, m_CurMapLayerInfoTable, m_LoadedLoayerFullNameDict))
                        throw new Exception("将Feature图层加载到给定地图控件错误");
                    //调用配置渲染对象函数 
                    if (!RendererAllFeatureLayer(m_pMainMap, m_CurMapLayerInfoTable,false))
                        throw new Exception("为给定地图控件中的图层设置渲染对象错误");
                    //调用配置标注属性对象函数
                    if (!SetAllFeatLayerLabel(true))
                        throw new Exception("为给定地图控件中的图层设置标注属性对象错误");

                }
                // Raster layers are added after the feature layers and come from a fixed list of
                // names, not from the per-user allowed list.
                if (m_CurSubSystemInfo.NeedRasterLayer)
                {
                    if (!LoadAllRasterLayerFromSDE(MSRPBaseConfig.Instance.SdeServiceInfo,  MapLayerAOUtil.Instance.CurSdeWorkspace, m_pMainMap))
                        throw new Exception("将栅格图层加载到给定地图控件错误");
                }

                //调用设置基础操作模式下的可见图层
                if (m_CurSubSystemInfo.NeedLayerVisibleControl)
                {
                    // UseBasicMapOperateToMap applies m_UserLastOperateModelID, which is the basic
                    // mode after LoadUserOperateInfo but the last clicked mode after a successful
                    // toolbar switch. A mode entry can make visible again a layer that rendering
                    // had just hidden.
                    if (!UseBasicMapOperateToMap())
                        throw new Exception("为当前用户设置基于基本地图操作模式的图层可见性失败");
                }

                //生成所有图层树
                if (m_tvwPublicLayerInfo != null && m_tvwPrivateLayerInfo != null)
                    MapLayerDBUtil.LoadLayerInfoToTreeView(m_CurMapLayerInfoTable, m_LoadedLoayerFullNameDict,
                        m_tvwPublicLayerInfo, m_tvwPrivateLayerInfo);
                else if (m_tvwPublicLayerInfo != null)
                    MapLayerDBUtil.LoadLayerInfoToTreeView(m_CurMapLayerInfoTable, m_LoadedLoayerFullNameDict,
                        m_tvwPublicLayerInfo); 

                
                // Copies each layer's Visible state into the trees' check boxes and recomputes the
                // parent checks. Its false result is not checked, so a tree-sync failure does not
                // make this method return false.
                UpdateUIControlByMapCtrl();

                return true;
            }
            catch (Exception ex)
            {
                // Reached on the first failing step. The map is left as far as it got, for example
                // holding feature layers but no raster layers.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// Same pipeline as the parameterless overload, but it loads only the allowed layers whose
        /// dataset full name equals FullFeatureDatasetName, ignoring case.
        /// </summary>
        public bool LoadUserLayersToMainMap(string FullFeatureDatasetName)
        {
            try
            {
                m_pMainMap.ClearLayers();
                if (m_CurSubSystemInfo.NeedFeatureLayer)
                {
                    //调用SDE加载图层函数，以及加载用户要素图层
                    m_AllowLoadLayerFullNameDict = MapLayerDBUtil.GetNeedLoadLayerInfo(m_CurSubSystemInfo.SubSystemID,
                        m_UserLoginID);
                    // Cleared and refilled in place, not replaced, so references obtained through
                    // LoadedLayerFullNameDict stay current.
                    m_LoadedLoayerFullNameDict.Clear();
                    //获取需要加载的要素数据集全名
                    foreach (KeyValuePair<string, string> kvp in m_AllowLoadLayerFullNameDict)
                    {
                        // Example: the allowed set is {ROADL → "db.own.DS1", WELLP → "db.own.DS2"}
                        // and the argument is "DB.OWN.DS1". Upper-casing both sides matches only
                        // the first entry, so only ROADL is loaded.
                        if (kvp.Value.ToUpper() == FullFeatureDatasetName.ToUpper())
                            m_LoadedLoayerFullNameDict.Add(kvp.Key, kvp.Value);
                    }
                    if (!LoadFeatureLayerFromSDE(MSRPBaseConfig.Instance.SdeServiceInfo,  MapLayerAOUtil.Instance.CurSdeWorkspace,
                        m_pMainMap, m_CurMapLayerInfoTable, m_LoadedLoayerFullNameDict))
                        throw new Exception("将Feature图层加载到给定地图控件错误");
                    //调用配置渲染对象函数
                    if (!RendererAllFeatureLayer(m_pMainMap, m_CurMapLayerInfoTable,false))
                        throw new Exception("为给定地图控件中的图层设置渲染对象错误");
                    //调用配置标注属性对象函数
                    if (!SetAllFeatLayerLabel(true))
                        throw new Exception("为给定地图控件中的图层设置标注属性对象错误");
                }
                if (m_CurSubSystemInfo.NeedRasterLayer)
                {
                    if (!LoadAllRasterLayerFromSDE(MSRPBaseConfig.Instance.SdeServiceInfo,  MapLayerAOUtil.Instance.CurSdeWorkspace, m_pMainMap))
                        throw new Exception("将栅格图层加载到给定地图控件错误");
                }

                //调用设置基础操作模式下的可见图层
                if (m_CurSubSystemInfo.NeedLayerVisibleControl)
                {
                    if (!UseBasicMapOperateToMap())
                        throw new Exception("为当前用户设置基于基本地图操作模式的图层可见性失败");
                }

                //生成所有图层树
                if (m_tvwPublicLayerInfo != null && m_tvwPrivateLayerInfo != null)
                    MapLayerDBUtil.LoadLayerInfoToTreeView(m_CurMapLayerInfoTable, m_LoadedLoayerFullNameDict,
                        m_tvwPublicLayerInfo, m_tvwPrivateLayerInfo);
                else if (m_tvwPublicLayerInfo != null)
                    MapLayerDBUtil.LoadLayerInfoToTreeView(m_CurMapLayerInfoTable, m_LoadedLoayerFullNameDict,
                        m_tvwPublicLayerInfo);

                
                UpdateUIControlByMapCtrl();
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        //进行地图定位时，使得地图控件中的在某个给定数据集中的Feature图层置顶
        public bool LoadUserLayersToMainMap(List<string> FullFeatureDatasetNameList)
        {
            try
            {
                // The extent is captured before ClearLayers and restored at the end, so the view
                // does not move when the layer set is rebuilt.
                IActiveView pActiveView = (IActiveView)m_pMainMap;
                IEnvelope pExtent = pActiveView.Extent;

                m_pMainMap.ClearLayers();

                if (m_CurSubSystemInfo.NeedFeatureLayer)
                {
                    //调用SDE加载图层函数，以及加载用户要素图层
                    m_AllowLoadLayerFullNameDict = MapLayerDBUtil.GetNeedLoadLayerInfo(m_CurSubSystemInfo.SubSystemID,
                        m_UserLoginID);

                    //转换为大写
                    for (int i = 0; i < FullFeatureDatasetNameList.Count; i++)
                        FullFeatureDatasetNameList[i] = FullFeatureDatasetNameList[i].ToUpper();
                    // A name listed several times in the argument still loads each allowed layer
                    // only once, because the loop runs over the allowed entries and uses Contains.
                    m_LoadedLoayerFullNameDict.Clear();
                    //获取需要加载的要数据集全名
                    foreach (KeyValuePair<string, string> kvp in m_AllowLoadLayerFullNameDict)
                    {
                        // The argument list was upper-cased in place above, so the caller's list
                        // comes back modified. Only each allowed value needs upper-casing here, so
                        // one Contains call per value does a case-insensitive match.
                        if (FullFeatureDatasetNameList.Contains(kvp.Value.ToUpper()))
                            m_LoadedLoayerFullNameDict.Add(kvp.Key, kvp.Value);
                    }
                    if (!LoadFeatureLayerFromSDE(MSRPBaseConfig.Instance.SdeServiceInfo,  MapLayerAOUtil.Instance.CurSdeWorkspace,
                        m_pMainMap, m_CurMapLayerInfoTable, m_LoadedLoayerFullNameDict))
                        throw new Exception("将Feature图层加载到给定地图控件错误");
                    //调用配置渲染对象函数
                    if (!RendererAllFeatureLayer(m_pMainMap, m_CurMapLayerInfoTable,false))
                        throw new Exception("为给定地图控件中的图层设置渲染对象错误");
                    //调用配置标注属性对象函数
                    if (!SetAllFeatLayerLabel(true))
                        throw new Exception("为给定地图控件中的图层设置标注属性对象错误");
                }
                if (m_CurSubSystemInfo.NeedRasterLayer)
                {
                    if (!LoadAllRasterLayerFromSDE(MSRPBaseConfig.Instance.SdeServiceInfo,  MapLayerAOUtil.Instance.CurSdeWorkspace, m_pMainMap))
                        throw new Exception("将栅格图层加载到给定地图控件错误");
                }

                //调用设置基础操作模式下的可见图层
                if (m_CurSubSystemInfo.NeedLayerVisibleControl)
                {
                    if (!UseBasicMapOperateToMap())
                        throw new Exception("为当前用户设置基于基本地图操作模式的图层可见性失败");
                }

                //生成所有图层树
                if (m_tvwPublicLayerInfo != null && m_tvwPrivateLayerInfo != null)
                    MapLayerDBUtil.LoadLayerInfoToTreeView(m_CurMapLayerInfoTable, m_LoadedLoayerFullNameDict,
                        m_tvwPublicLayerInfo, m_tvwPrivateLayerInfo);
                else if (m_tvwPublicLayerInfo != null)
                    MapLayerDBUtil.LoadLayerInfoToTreeView(m_CurMapLayerInfoTable, m_LoadedLoayerFullNameDict,
                        m_tvwPublicLayerInfo);
                

                UpdateUIControlByMapCtrl();
                // Set after the UI sync; no explicit refresh is requested here.
                pActiveView.Extent = pExtent;
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        //设置地图控件中所有图层的标注属性
        public bool SetMainMapLayerLabel()
        {
            // Applies labels without redrawing the map; callers needing a redraw call
            // SetAllFeatLayerLabel(true).
            return SetAllFeatLayerLabel(false);
        }

        //为系统地图服务添加地图点击属性设置函数
        public bool SetAllFeatLayerLabel(bool RefreshMap)
        {
            // With no map there is nothing to label, and this counts as success.
            if (m_pMainMap == null)
                return true;
            
            try
            {
                for (int i = 0; i < m_pMainMap.LayerCount; i++)
                {
                    ILayer pLayer = m_pMainMap.get_Layer(i);
                    if (!(pLayer is IFeatureLayer))
                        continue;

                    IFeatureLayer pFeatLayer = (IFeatureLayer)pLayer;
                    // Only simple feature classes take label settings from the layer settings
                    // table. Dimension classes get a fixed display field, and any other feature
                    // type is skipped.
                    if (pFeatLayer.FeatureClass.FeatureType == esriFeatureType.esriFTSimple)
                    {
                        string LayerFullName = pFeatLayer.Name;
                        // Looked up by the layer's Name as stored. The loaders here upper-case
                        // layer names, so this finds only upper-case setting keys.
                        if (m_CurMapLayerInfoTable.Contains(LayerFullName))
                        {
                            MapUserLayerInfo objMapLayerInfo = (MapUserLayerInfo)m_CurMapLayerInfoTable[LayerFullName];
                            SetFeatLayerLabelProp(pFeatLayer, objMapLayerInfo);
                        }
                    }
                    else if (pFeatLayer.FeatureClass.FeatureType == esriFeatureType.esriFTDimension)
                    {
                        pFeatLayer.DisplayField = "DIMLENGTH";
                    }
                    
                }
                if (RefreshMap)
                {
                    IActiveView pActiveView = (IActiveView)m_pMainMap;
                    pActiveView.Refresh();
                }
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        //用于用户登录注销后用户图层信息更新的相关函数
        public bool SwitchLoginUser()
        {
            // Reloads the new user's settings and modes, then re-renders and relabels the layers
            // already in the map. It does not clear or reload the layers themselves, so the
            // previous user's layer set stays in place. LoadUserLayerInfo and LoadUserOperateInfo
            // already log their own failures and just return false here.
            try
            {                
                //加载用户图层信息
                if (!LoadUserLayerInfo())
                    return false;
                
                //加载用户操作模式
                if (!LoadUserOperateInfo())
                    return false;

                //设置图层渲染参数
                if (!RendererAllFeatureLayer(m_pMainMap, m_CurMapLayerInfoTable,false))
                    throw new Exception("为给定地图控件中的图层设置渲染对象错误");
                //添加地图点击属性设置函数
                if (!SetAllFeatLayerLabel(true))
                    throw new Exception("为给定地图控件中的图层设置标注属性对象错误");

                //设置基础操作模式下的可见图层
                if (m_CurSubSystemInfo.NeedLayerVisibleControl)
                {                                       
                    if (!UseBasicMapOperateToMap())
                        throw new Exception("为当前用户设置基于基本地图操作模式的图层可见性失败");
                }

                UpdateUIControlByMapCtrl();
               
                return true;

            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        //根据用户点击按钮的ClassID来切换地图操作模式
        public bool UpdateLayerVisibleByUserClick(string ToolBarClassID,bool UseDefaultOperateModel)
        {
            try
            {
                // Clicking the same tool again is a success with no work done. Both last-click
                // fields are reset by LoadUserOperateInfo, so after a reload the first click
                // always goes through.
                if (ToolBarClassID == m_UserLastClickToolBarClassID)
                    return true;

                // A tool with no mode mapping reports false and leaves the current visibility
                // alone. If the mapping table was never loaded, the null access is caught and also
                // gives false.
                if (!m_ToolIDModelMapping.Contains(ToolBarClassID))
                    return false;
                
                string CurMapOperateModelID = m_ToolIDModelMapping[ToolBarClassID] as string;
                // A different tool that maps to the current mode returns early. The clicked tool
                // is not recorded in that case, so m_UserLastClickToolBarClassID still names the
                // earlier tool.
                if (CurMapOperateModelID == m_UserLastOperateModelID)
                    return true;
                //设置当前用户当前地图的显示操作模式
                if (!UseCurOperateModelToMainMap(CurMapOperateModelID))
                    return false;

                //更新用户界面相关信息
                UpdateUIControlByMapCtrl();

                //更新返回成功后记录上次点击成功的工具栏和地图模式值
                m_UserLastClickToolBarClassID = ToolBarClassID;
                // Both fields are written only after the mode was applied and the UI updated, so a
                // failed switch leaves them on the mode actually shown.
                m_UserLastOperateModelID = CurMapOperateModelID;

                return true;
              
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }
        #endregion

        /////////////////////////////////////下面为几个比较重要的工具函数/////////////////////////////////////////

        #region 用户相关操作设置
        //当前点击操作设置
        private string m_UserLastClickToolBarClassID = "";
        /// <summary>
        /// Holds the ID of the mode currently applied. UseBasicMapOperateToMap and
        /// UseCurOperateModelToMainMap() re-apply this value, so after a toolbar switch they
        /// restore the clicked mode, not the basic one.
        /// </summary>
        private string m_UserLastOperateModelID = "";

        
        //执行用户登录后的用户操作信息加载
        public bool LoadUserOperateInfo()
        {
            try
            {
                UserSettingInit.InitSetting(m_UserLoginID);
                //加载当前用户相关管理信息函数
                OperUserInfo objUserInfo = new OperUserInfo(m_UserLoginID);
                // A new table replaces the old one on every call, so models of a previous user do
                // not carry over. A duplicate ModelID makes Hashtable.Add throw, and the method
                // then logs and returns false.
                m_CurUserModelInfoTable = new Hashtable();
                //根据给定的用户标识获取用户图层地图操作
                ArrayList CurModelArray = objUserInfo.ModelInfoArray;
                foreach (UserModelInfo objInfo in CurModelArray)
                {
                    m_CurUserModelInfoTable.Add(objInfo.ModelID, objInfo);
                }
                
                //获取默认的地图操作
                // The mode goes back to the basic one, so no tool counts as clicked: the next
                // click of the last tool switches to its mode again.
                m_UserLastClickToolBarClassID = "";
                // Picks the model whose ModelName equals the literal above. If no model matches,
                // m_UserLastOperateModelID keeps its earlier value, which is the empty string on a
                // fresh instance, and UseBasicMapOperateToMap then returns false.
                foreach (UserModelInfo objInfo in m_CurUserModelInfoTable.Values)
                {
                    if (objInfo.ModelName == "基本地图操作")
                    {
                        m_UserLastOperateModelID = objInfo.ModelID;
                        break;
                    }
                }

                ///////////////////////////////////
                //获取工具栏按钮标识和地图模式对象ID相互影射信息
                m_ToolIDModelMapping = MapLayerDBUtil.GetToolIDModelMapping();
                
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 根据同户的站点模式选择来进行当前图层的显示设置
        /// </summary>
        /// <returns>布尔值,True:地图显示设置成功,False:地图显示设置失败</returns>
        public bool UseCurOperateModelToMainMap()
        {
            // Re-applies whatever mode was last applied, without the tool and mode checks done by
            // UpdateLayerVisibleByUserClick.
            return UseCurOperateModelToMainMap(m_UserLastOperateModelID);
        }

        /// <summary>
        /// 用户UI图层树响应函数，实现在树控件和地图控件中比保存两者图层的可停止状态一致
        /// 其中比较树中点的完整关键字标识每个图层的唯一性，地图中采用图层名称标识图层的唯一性
        /// </summary>
        /// <param name="RefreshMap">是否刷新地图</param>
        /// <param name="tdChanged">发生变化的父节点,从这个父结点图层处遍历</param>
        /// <returns>布尔值,True:地图显示设置成功,False:地图显示设置失败</returns>
        public bool UpdateLayerVisibleByUIOperate(bool RefreshMap, TreeNode tdChanged)
        {
            //参数检查
            if (m_pMainMap == null || m_pMainMap.LayerCount <= 0)
                return false;
            // At least one tree must exist. The layer loop below looks nodes up in the public tree
            // first, so the public tree is the one expected to be set.
            if (m_tvwPublicLayerInfo == null && m_tvwPrivateLayerInfo == null)
                return false;

            try
            {
                //修改地图中可见图层
                IEnumLayer enumLayer = m_pMainMap.get_Layers(null, false);
                // Goes through every layer, including those inside group layers, because
                // get_Layers with a null UID and recursive false returns the map's layers in
                // order. Only feature layers are matched against tree nodes.
                ILayer pLayer = enumLayer.Next();
                while (pLayer != null)
                {
                    if (pLayer is IFeatureLayer)
                    {
                        string LayerFullName = pLayer.Name;
                        // TreeNodeCollection.Find matches TreeNode.Name and searches all levels
                        // when its second argument is true, so tree nodes must be keyed by the
                        // exact layer name. Only the first match is used.
                        TreeNode[] objTDNode = m_tvwPublicLayerInfo.Nodes.Find(LayerFullName, true);
                        if (objTDNode.Length > 0)
                        {
                            // A changed node with no children is itself a layer node, so every
                            // found layer simply takes its node's check state. When the changed
                            // node is a parent, only layers whose node sits directly under it are
                            // touched.
                            if (tdChanged.Nodes.Count == 0)
                                pLayer.Visible = objTDNode[0].Checked;
                            else //需要确保改变的结点是当前结点的父结点
                            {
                                if (objTDNode[0].Parent == tdChanged)
                                {
                                    // Both branches give the child the parent's state: x || true
                                    // is true and x && false is false. For example, unchecking a
                                    // dataset node unchecks every layer node under it and hides
                                    // those layers.
                                    if (tdChanged.Checked)
                                        objTDNode[0].Checked = (objTDNode[0].Checked || tdChanged.Checked);
                                    else
                                        objTDNode[0].Checked = (objTDNode[0].Checked && tdChanged.Checked);
                                    pLayer.Visible = objTDNode[0].Checked;
                                }
                            }
                        }
                        else if (m_tvwPrivateLayerInfo != null)
                        {
                            // Searched only when the layer was not found in the public tree, so a
                            // name present in both trees is driven by the public node.
                            objTDNode = m_tvwPrivateLayerInfo.Nodes.Find(LayerFullName, true);
                            if (objTDNode.Length > 0)
                            {
                                if (tdChanged.Nodes.Count == 0)
                                {
                                    pLayer.Visible = objTDNode[0].Checked;
                                }
                                else //需要确保改变的结点是当前结点的父结点
                                {
                                    if (objTDNode[0].Parent == tdChanged)
                                    {
                                        if (tdChanged.Checked)
                                            objTDNode[0].Checked = (objTDNode[0].Checked || tdChanged.Checked);
                                        else
                                            objTDNode[0].Checked = (objTDNode[0].Checked && tdChanged.Checked);
                                        pLayer.Visible = objTDNode[0].Checked;
                                    }
                                }
                            }
                        }
                    }
                    pLayer = enumLayer.Next();
                }
                ///////////////////////////////////////////////////////
                //修改图层树中按钮相应信息
                foreach (TreeNode objNode in m_tvwPublicLayerInfo.Nodes)
                {
                    // A root node ends up checked only if all of its children are checked. A root
                    // with no children counts as checked. This recomputation runs after the layer
                    // loop because that loop may have changed child states.
                    bool NewValue = true;
                    foreach (TreeNode objSubNode in objNode.Nodes)
                    {
                        if (!objSubNode.Checked)
                            NewValue = false;
                    }
                    objNode.Checked = NewValue;
                }

                if (m_tvwPrivateLayerInfo != null)
                {
                    foreach (TreeNode objNode in m_tvwPrivateLayerInfo.Nodes)
                    {
                        bool NewValue = true;
                        foreach (TreeNode objSubNode in objNode.Nodes)
                        {
                            if (!objSubNode.Checked)
                                NewValue = false;
                        }
                        objNode.Checked = NewValue;
                    }
                }


                // Visibility changes are not drawn until the view is refreshed; without RefreshMap
                // the caller must refresh later.
                if (RefreshMap)
                {
                    IActiveView pActiveView = (IActiveView)m_pMainMap;
                    pActiveView.Refresh();
                }
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 基于地图控件图层更新菜单和树控件图层状态
        /// </summary>
        /// <returns>布尔值,True:图层管理控件中相关状态设置成功,False:图层管理控件中相关状态设置失败</returns>
        public bool UpdateUIControlByMapCtrl()
        {
            try
            {
                //修改相应的UI界面控制选择
                IEnumLayer enumLayer = m_pMainMap.get_Layers(null, false);
                ILayer pLayer = enumLayer.Next();
                while (pLayer != null)
                {
                    string LayerFullName = pLayer.Name;
                    // Each layer is looked up in the public tree and in the private tree; a layer
                    // has its node in one of them.
                    if (m_tvwPublicLayerInfo != null)
                    {
                        // The map is the source here: each node named like a layer takes that
                        // layer's Visible value. This is the opposite direction from
                        // UpdateLayerVisibleByUIOperate.
                        TreeNode[] objTDNode = m_tvwPublicLayerInfo.Nodes.Find(LayerFullName,true);
                        if(objTDNode.Length>0)
                            objTDNode[0].Checked = pLayer.Visible;
                    }
                    if (m_tvwPrivateLayerInfo != null)
                    {
                        TreeNode[] objTDNode = m_tvwPrivateLayerInfo.Nodes.Find(LayerFullName, true);
                       if(objTDNode.Length>0)
                            objTDNode[0].Checked = pLayer.Visible;
                    }
                    pLayer = enumLayer.Next();
                }

                ///////////////////////////////////////////////////////
                //修改图层树中按钮相应信息
                foreach (TreeNode objNode in m_tvwPublicLayerInfo.Nodes)
                {
                    bool NewValue = true;
                    foreach (TreeNode objSubNode in objNode.Nodes)
                    {
                        if (!objSubNode.Checked)
                            NewValue = false;
                    }
                    // The same all-children rule as in UpdateLayerVisibleByUIOperate, so a root
                    // with one hidden layer beneath it shows unchecked.
                    objNode.Checked = NewValue;
                }
                // A tree is empty when none of its datasets is loaded.
                if (m_tvwPublicLayerInfo.Nodes.Count > 0)
                    m_tvwPublicLayerInfo.SelectedNode = m_tvwPublicLayerInfo.Nodes[0];

                //修改图层树中按钮相应信息
                if (m_tvwPrivateLayerInfo != null)
                {
                    foreach (TreeNode objNode in m_tvwPrivateLayerInfo.Nodes)
                    {
                        bool NewValue = true;
                        foreach (TreeNode objSubNode in objNode.Nodes)
                        {
                            if (!objSubNode.Checked)
                                NewValue = false;
                        }
                        objNode.Checked = NewValue;
                    }
                    if (m_tvwPrivateLayerInfo.Nodes.Count > 0)
                        m_tvwPrivateLayerInfo.SelectedNode = m_tvwPrivateLayerInfo.Nodes[0];
                }

                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);             
                return false;
            }

        }


        //设置主控件中图层的渲染
        public bool SetMainMapLayerRenderer(bool RefreshMap)
        {
            // Renders the main map with the current user's settings; RefreshMap controls only
            // whether the view redraws afterwards.
            return RendererAllFeatureLayer(m_pMainMap, m_CurMapLayerInfoTable,RefreshMap);
        }

        //为导航地图控件加载图层
        public bool LoadNeedLayerToNavigateMap(IMap pNavigateMap)
        {
            try
            {
                // The navigation map is rebuilt from nothing on each call. Only settings flagged
                // LayerShowNavigate contribute, whether or not the layer is in the main map.
                pNavigateMap.ClearLayers();
                // SortedList keeps its int keys ascending, so its values come out in
                // LayerShowOrder order regardless of how the settings table was enumerated.
                SortedList CurLayerTable = new SortedList();
                foreach(MapUserLayerInfo objInfo in m_CurMapLayerInfoTable.Values)
                {
                    if (objInfo.LayerShowNavigate == false)
                        continue;

                    string LayerFullName = objInfo.LayerEnName;
                    int LayerKey = objInfo.LayerShowOrder;
                    // Equal show orders are moved up to the next free number. Example: orders 5, 5
                    // and 6 in that enumeration order become 5, 6 and then 7, because the third
                    // finds 6 taken.
                    bool HasKey = CurLayerTable.Contains(LayerKey);
                    //防止主键相同，增大排序号
                    while (HasKey)
                    {
                        int NewInt = Convert.ToInt32(LayerKey) + 1;
                        LayerKey = NewInt;
                        HasKey = CurLayerTable.Contains(LayerKey);
                    }
                    
                    CurLayerTable.Add(LayerKey, LayerFullName);
                }

                //添加图层
                string[] FullNameArray = new string[CurLayerTable.Count];
                // The values come in LayerShowOrder order; the first one is added last, on top.
                CurLayerTable.Values.CopyTo(FullNameArray, 0);
                for (int i = FullNameArray.Length - 1; i >= 0; i--)
                {
                    string FullName = FullNameArray[i];
                    // Each layer is fetched from SDE by its LayerEnName. A name not found there
                    // returns null and is skipped without failing the method.
                    IFeatureLayer pFeatLayer = MapLayerAOUtil.FindFeatureLayerByNameFromSDE(FullName);
                    if (pFeatLayer != null)
                    {
                        // Navigation layers are always made visible, whatever their visibility in
                        // the main map.
                        pFeatLayer.Visible = true;
                        pNavigateMap.AddLayer(pFeatLayer);
                    }
                }
                IActiveView pActiveView = (IActiveView)pNavigateMap;
                pActiveView.Refresh();
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false; 
            }

        }
        #endregion

        /////////////////////////////////////下面为几个比较重要的工具函数/////////////////////////////////////////

        #region 主要工具函数

        private Hashtable m_CurUserModelInfoTable = null;

        //地图操作按钮名称和地图操作模式ID相关影射信息
        private Hashtable m_ToolIDModelMapping = null;

        /// <summary>
        /// 加载用户的相关的图层设置，包括加载默认图层设置，保存用户的图层设置至数据库 
        /// </summary>
        /// <returns>布尔值,True:图层加载成功,False:图层加载失败</returns>
        private bool LoadUserLayerInfo()
        {
            // The result goes into the static field, so this replaces the settings seen by every
            // instance. A null or empty result means the user's saved settings are missing or out
            // of date, and they are then rebuilt from the system defaults.
            try
            {
                //根据给定用户用户标识获取当前用户图层信息
                m_CurMapLayerInfoTable = LoadMapLayerInfoToCollect(m_UserLoginID);

                //如果加载不成功，则设置依据系统缺省设置进行用户图层的初始化
                if (m_CurMapLayerInfoTable == null || m_CurMapLayerInfoTable.Count == 0)
                {
                    
                    // Starts as Yes, so the rebuild happens without asking unless the logger's run
                    // model is Developer. Only in that mode is the user shown a Yes/No box.
                    DialogResult LoadDefaultLayer = DialogResult.Yes;
                    if (EventLoggerFactory.GetLoggerFactory().FirstEventLogger.AppRunModel == EnumAppRunModel.Developer)
                    {
                        LoadDefaultLayer = MessageBox.Show("对不起,在加载你的地图图层设置过程中发生错误,你可以选择是否加载默认图层设置",
                                Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }
                    // The defaults are created once if absent, copied into this user's settings,
                    // and then loaded again through the same path as the first attempt.
                    if (LoadDefaultLayer == DialogResult.Yes)
                    {
                        //如果默认图层设置尚未初始化，则调用函数进行初始化
                        if (!MapLayerInitSetting.DefaultLayerSettingHasInitialize())
                            if (!MapLayerInitSetting.InitDefaultLayerSetting())
                                throw new Exception("在生成默认的地图图层设置过程中发生错误,请与开发商联系");

                        //以默认图层设置为基础来初始化当前用户的图层设置
                        if (!MapLayerInitSetting.InitUserLayerSetting(m_UserLoginID))
                            throw new Exception("在加载默认的地图图层过程中发生错误,请与开发商联系");

                        //再次调用函数加载当前用户图层设置
                        m_CurMapLayerInfoTable = LoadMapLayerInfoToCollect(m_UserLoginID);
                        // After the rebuild only null counts as failure; an empty table is
                        // accepted and loads no feature layers.
                        if (m_CurMapLayerInfoTable == null)
                            throw new Exception("在根据系统默认图层设置生成当前用户的图层设置过程中发生错误,请与开发商联系");

                    }
                    else
                        throw new Exception("在加载当前用户的图层设置时发生错误,请重新执行图层初始化操作");
                    
                }
                
                
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }
        
        //从数据库中加载某一给定数据集中的要素图层至主地图控件
        private bool LoadAllFeatureLayerFromSDE(SDEServiceInfo CurSDEServiceInfo, IWorkspace pSdeWorkspace
            , IMap pMainMap, ListDictionary CurMapLayerInfoTable)
        {
            // Loads every feature layer that the dataset table lists for the current region, group
            // and mine, all hidden, and adds them in the user's saved order. It returns false when
            // the table has no matching rows.
            try
            {
                ///////////////// 1.获取工程中所有的数据集名称 ////////////////////////
                NameValueCollection DatasetNameValue = new NameValueCollection();

                //新建获取图层渲染要素的SQL连接
                string SqlConnectionStr = CurSDEServiceInfo.SdeDBConnInfo.GetSqlConnString();
                using (SqlConnection pSqlConnection = new SqlConnection(SqlConnectionStr))
                {
                    string DataSetTableName = ZipClassName.GetLayerFullName(EnumLayerName.Layer_SDEDataSet);
                    string LayerTableName = ZipClassName.GetLayerFullName(EnumLayerName.Layer_SDELayer);
                    // Full SDE names are built as catalog.owner.name. For example, catalog "GIS",
                    // owner "SDE" and dataset "X1" give "GIS.SDE.X1". Dataset BrowseName and the
                    // class names are compared in this form below.
                    string SdeLayerFullNamePrefix = CurSDEServiceInfo.SdeDBConnInfo.InitialCatalog + "." + CurSDEServiceInfo.SdeLayerOwner;

                    //实例化sql语句，获取图层数据集名称和图层对象名
                    string SqlLoadShadeReliefInfo = @"SELECT DataSetName,LayerEnName FROM " + DataSetTableName
                        + @" WHERE DataSetName LIKE @DataSetPrefix";
                                        
                    //读取数据并将图层渲染参数存放于二进制数组中
                    pSqlConnection.Open();
                    SqlCommand pSqlCommand = new SqlCommand(SqlLoadShadeReliefInfo, pSqlConnection);
                    // The pattern is "C" followed by the current region, group and mine codes and
                    // a trailing %, so LIKE selects every dataset whose name starts with that
                    // prefix. The values go in as parameters; only the table name is concatenated.
                    pSqlCommand.Parameters.AddWithValue("@DataSetPrefix", "C" + ZipClassName.CurRegionCode + ZipClassName.GroupCode
                        + ZipClassName.MineCode + "%");
                    SqlDataReader objDataReader = pSqlCommand.ExecuteReader();
                    while (objDataReader.Read())
                    {
                        // Key is the layer's full name and value is its dataset's full name. The
                        // inner loop matches the value against each dataset and passes the key to
                        // get_ClassByName.
                        string SDEDataSetName = SdeLayerFullNamePrefix + "." + (objDataReader["DataSetName"].ToString());
                        string SDEFeatLayerFullName = SdeLayerFullNamePrefix + "." + (objDataReader["LayerEnName"].ToString());
                        DatasetNameValue.Add(SDEFeatLayerFullName, SDEDataSetName);
                    }
                }
                if (DatasetNameValue.Count == 0)
                    return false;

                //////////////2.将工程中所有的特征图层并排序///////////////////////////
                IEnumDataset pEnumDataset = pSdeWorkspace.get_Datasets(esriDatasetType.esriDTFeatureDataset);
                IFeatureClassContainer pFeatClsContainer = null;
                IFeatureClass pFeatureClass;
                IFeatureLayer pFeatLayer = null;

                ListDictionary CurOrderDict = new ListDictionary();

                IDataset pDataset = pEnumDataset.Next();
                while (pDataset != null)
                {
                    pFeatClsContainer = (IFeatureClassContainer)pDataset;
                    
                    // Compared ignoring case because dataset names from the database and from the
                    // workspace may differ in case.
                    string DatasetFullName = pDataset.BrowseName;
                    for (int i = 0; i < DatasetNameValue.Count; i++)
                    {
                        string CurFullDatasetName = DatasetNameValue.Get(i);
                        //因为Oracle不区分大小写
                        if (CurFullDatasetName.ToUpper() == DatasetFullName.ToUpper())
                        {
                            string SDELayerName = DatasetNameValue.GetKey(i);

                            pFeatLayer = new FeatureLayerClass();
                            pFeatureClass = pFeatClsContainer.get_ClassByName(SDELayerName);
                            pFeatLayer.FeatureClass = pFeatureClass;
                            // Layers loaded here start hidden; a later visibility step decides
                            // what is shown.
                            pFeatLayer.Visible = false;
                            // Named by the upper-cased short name so that the keys of CurOrderDict
                            // meet the settings keys in SortFeatLayerOrderAddToMap. Two layers
                            // with the same short name make ListDictionary.Add throw, and the
                            // method returns false.
                            pFeatLayer.Name = (ZipClassName.GetLayerShortName(SDELayerName)).ToUpper();
                            CurOrderDict.Add(pFeatLayer.Name, pFeatLayer);

                            System.Diagnostics.Debug.WriteLine(pFeatLayer.Name);

                        }
                    }

                    pDataset = pEnumDataset.Next();

                }

                // Layers that are in CurOrderDict but have no setting are dropped at this point.
                return SortFeatLayerOrderAddToMap(pMainMap, CurOrderDict, CurMapLayerInfoTable);

            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        //将SDE中的栅格图层加载到地图控件中
        private bool LoadAllRasterLayerFromSDE(SDEServiceInfo CurSDEServiceInfo, IWorkspace pSdeWorkspace, IMap pMainMap)
        {
            try
            {
                ///////////////// 1.获取工程中所有的数据集名称 ////////////////////////
                NameValueCollection DatasetNameValue = new NameValueCollection();
                

                // Raster candidates are a fixed list: one shade-relief name built with code "00",
                // plus one thickness name per coal seam of the current mine. For example, three
                // seams give four candidate names. The empty values are not read.
                string SdeLayerFullNamePrefix = CurSDEServiceInfo.SdeDBConnInfo.InitialCatalog + "." + CurSDEServiceInfo.SdeLayerOwner;

                //添加基底面图层    
                string LayerFullName = ZipClassName.GetLayerFullName(EnumLayerName.Layer_ShadeRelief, "00",
                    EnumGeometryType.Geometry_None);
                DatasetNameValue.Add(LayerFullName, "");

                //添加露天图层
                CoalSeamInfo[] CurSeamCodeArrayList = ZipClassName.CurMineCoalSeamInfo;
                for(int i=0;i<CurSeamCodeArrayList.Length;i++)
                {
                    LayerFullName = ZipClassName.GetLayerFullName(EnumLayerName.Layer_STThickness,
                        CurSeamCodeArrayList[i].CoalSeamCode, EnumGeometryType.Geometry_None);
                    DatasetNameValue.Add(LayerFullName, "");
                }

                //直接遍历查找栅格图层
                IEnumDataset pEnumDataset = pSdeWorkspace.get_Datasets(esriDatasetType.esriDTRasterDataset);
                IDataset pDataset = pEnumDataset.Next();
                while (pDataset != null)
                {
                    // Each raster dataset is checked against every candidate name, ignoring case.
                    // The break stops after the first matching name, so one dataset yields at most
                    // one layer.
                    if (pDataset is IRasterDataset)
                    {
                        IRasterDataset pRasterDataset = (IRasterDataset)pDataset;
                        for (int i = 0; i < DatasetNameValue.Count; i++)
                        {
                            LayerFullName = DatasetNameValue.GetKey(i);
                            //数据库中Oreacle数据不区分大小
                            if (pDataset.Name.ToUpper() == LayerFullName.ToUpper())
                            {
                                IRasterLayer pRasterLayer = new RasterLayerClass();
                                // The layer is created hidden and named exactly as the dataset,
                                // keeping the dataset's case, unlike the upper-cased feature layer
                                // names.
                                pRasterLayer.CreateFromDataset(pRasterDataset);
                                pRasterLayer.Visible = false;
                                pRasterLayer.Name = pDataset.Name;
                                //将图层加载到地图控件
                                pMainMap.AddLayer(pRasterLayer);
                                // Rasters are added in workspace enumeration order, not in any
                                // saved show order, and a candidate with no dataset is silently
                                // absent.
                                break;
                            }
                        }

                        
                    }
                    pDataset = pEnumDataset.Next();
                }
                pEnumDataset = null;
                
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }

        }

        //从SDE中加载指定的图层
        private bool LoadFeatureLayerFromSDE(SDEServiceInfo CurSDEServiceInfo, IWorkspace pSdeWorkspace
            , IMap pMainMap, ListDictionary CurMapLayerInfoTable, Dictionary<string, string> NeedLayerFullNameDict)
        {
            try
            {
                // Loads only the layers named in NeedLayerFullNameDict (full layer name → dataset
                // full name). Each is created visible and typed by its feature class, and the set
                // is then added to the map in saved show order.
                ListDictionary CurOrderDict = new ListDictionary();
                //获取工程中所有的特征图层并排序
                IEnumDataset pEnumDataset = pSdeWorkspace.get_Datasets(esriDatasetType.esriDTFeatureDataset);
                IFeatureClassContainer pFeatClsContainer = null;
                IFeatureClass pFeatureClass;
                IFeatureLayer pFeatLayer = null;
                //////////////2.将工程中所有的特征图层并排序///////////////////////////
                IDataset pDataset = pEnumDataset.Next();
                while (pDataset != null)
                {
                    pFeatClsContainer = (IFeatureClassContainer)pDataset;

                    //属于需要加载的图层

                    foreach (KeyValuePair<string, string> kvp in NeedLayerFullNameDict)
                    {
                        //因为Oracle不区分大小写
                        if (kvp.Value.ToUpper() == pDataset.BrowseName.ToUpper())
                        {
                            //根据图层全名称获取要素类
                            string FullLayerName = kvp.Key;
                            // Looks the class up by its full layer name inside the dataset whose
                            // browse name matched. A name missing from that dataset throws, and
                            // the method returns false before anything is added to the map.
                            pFeatureClass = pFeatClsContainer.get_ClassByName(FullLayerName);
                            pFeatLayer = null;
                            // Simple feature classes become feature layers and dimension classes
                            // become dimension layers. A dimension class needs its own layer type
                            // to draw.
                            if (pFeatureClass.FeatureType == esriFeatureType.esriFTSimple)
                                pFeatLayer = new FeatureLayerClass();
                            else if (pFeatureClass.FeatureType == esriFeatureType.esriFTDimension)
                                pFeatLayer = new DimensionLayerClass();
                            pFeatLayer.FeatureClass = pFeatureClass;
                            pFeatLayer.Visible = true;
                            // The same upper-cased short-name key as in
                            // LoadAllFeatureLayerFromSDE, which is why RendererAllFeatureLayer and
                            // the label code can find settings by layer name.
                            pFeatLayer.Name = (ZipClassName.GetLayerShortName(FullLayerName)).ToUpper();
                            CurOrderDict.Add(pFeatLayer.Name, pFeatLayer);
                        }
                    }

                    // Stops enumerating datasets once every needed layer has been created. For
                    // example, if all three needed layers sit in the second dataset, the rest are
                    // never read. With an empty dictionary the counts are both zero, so the loop
                    // stops after the first dataset.
                    if (CurOrderDict.Count == NeedLayerFullNameDict.Count)
                    {
                        break;
                    }
                    pDataset = pEnumDataset.Next();

                }

                // Nothing has been added to the map before this call, so a failure above leaves
                // the map exactly as ClearLayers left it.
                return SortFeatLayerOrderAddToMap(pMainMap, CurOrderDict, CurMapLayerInfoTable);

            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        //当前用户在地图控件中的图层设置
        private bool UseCurOperateModelToMainMap(string UserOperateModelID)
        {
            try
            {
                // An unknown mode ID is a plain false, not an error. This covers the empty ID used
                // before any mode is set.
                if (!m_CurUserModelInfoTable.Contains(UserOperateModelID))
                    return false;
                UserModelInfo objCurModelInfo = m_CurUserModelInfoTable[UserOperateModelID] as UserModelInfo;

                //读取当前

                Hashtable ModelLayerVisible = new Hashtable(53);
                foreach (OperLayerInfo objLayerInfo in objCurModelInfo.LayerInfoArray)
                {
                    // The model key is the upper-cased layer name followed by IsPublic (0 or 1), for
                    // example "ROAD1", as is the layer's key below; only the first entry for each
                    // key is kept, so later duplicates in the model are ignored.
                    string ModelVisibleKey = objLayerInfo.LayerName.ToUpper() + objLayerInfo.IsPublic.ToString();
                    if (!ModelLayerVisible.Contains(ModelVisibleKey))
                        ModelLayerVisible.Add(ModelVisibleKey, objLayerInfo.LayerVisible);
                }

                // Maps each setting's LayerEnName to the mode's visibility. The join uses
                // LayerCustomName plus the public flag as 0 or 1, so a private and a public layer
                // with the same custom name stay apart. For example, custom name "well" with
                // IsPublic false gives "WELL0".
                Hashtable CurLayerVisible = new Hashtable(107);
                foreach (MapUserLayerInfo objMapUserInfo in m_CurMapLayerInfoTable.Values)
                {
                    //查找相符合的图层图是
                    string ModelVisibleKey = objMapUserInfo.LayerCustomName.ToUpper() + Convert.ToInt32(objMapUserInfo.IsPublic).ToString();
                    if (ModelLayerVisible.Contains(ModelVisibleKey))
                    {
                        // Hashtable.Add throws if two settings share a LayerEnName. That would be
                        // caught and the mode would not be applied at all.
                        CurLayerVisible.Add(objMapUserInfo.LayerEnName, (bool)(ModelLayerVisible[ModelVisibleKey]));
                    }
                }

                IEnumLayer enumLayer = m_pMainMap.get_Layers(null, false);
                ILayer pLayer = enumLayer.Next();
                while (pLayer != null)
                {
                    if (pLayer is IFeatureLayer)
                    {
                        // Layers the mode does not mention keep their current visibility; only
                        // listed feature layers are set.
                        if (CurLayerVisible.Contains(pLayer.Name))
                            pLayer.Visible = (bool)(CurLayerVisible[pLayer.Name]);
                    }
                    pLayer = enumLayer.Next();
                }

                IActiveView pActiveView = (IActiveView)m_pMainMap;
                // Refreshes unconditionally, so each mode switch redraws the main map.
                pActiveView.Refresh();
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        //使用基本地图操作设置地图图层可见性
        private bool UseBasicMapOperateToMap()
        {
            try
            {
                // An empty ID means no basic mode was found in LoadUserOperateInfo. That returns
                // false, which the callers turn into an error.
                if (!string.IsNullOrEmpty(m_UserLastOperateModelID))
                {
                    if (!UseCurOperateModelToMainMap(m_UserLastOperateModelID))
                        throw new Exception("为当前用户设置基于基本地图操作的图层可见性失败");

                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }
        #endregion

        //////////////////全局静态函数///////////////////////////
        #region Map管理工具箱

        /// <summary>
        /// 根据文件路径从服务器端加载用户图层设置文件
        /// </summary>
        /// <param name="UserLoginID">用户登录名</param>
        /// <returns>是否加载成功,True:加载成功 ;False:加载失败</returns>
        public static ListDictionary LoadMapLayerInfoToCollect(string UserLoginID)
        {
            // NeedChangeZipName is false exactly when the method switched ZipClassName to the
            // user's own group and mine codes. The finally block then restores the original codes
            // on every exit, including the early null returns and exceptions. On success they are
            // also restored just before returning.
            bool NeedChangeZipName = true;
            string OrgGroupCode = ZipClassName.GroupCode;
            string OrgMineCode = ZipClassName.MineCode;
            try
            {
                //调用DBUtil函数，获取当前用户的行政分区信息

                //保证加载过程中用户投影参数的一致性(解决用户在没有注销的情况下修改投影参数再次登录用户信息重登录加载的问题）
                UserBaseInfo objUserBaseInfo = MapLayerDBUtil.GetUserBaseInfo(UserLoginID);
                // An empty UserLoginID on the returned record means the user was not found. The
                // null result makes LoadUserLayerInfo treat the settings as missing.
                if (objUserBaseInfo.UserLoginID == "")
                    return null;
                // The comparison ignores case. A switch happens when any of the three codes
                // differs, so the table names and query parameters below use the user's codes.
                if (ZipClassName.CurRegionCode.ToUpper() != objUserBaseInfo.RegionCode.ToUpper()
                    || ZipClassName.GroupCode.ToUpper() != objUserBaseInfo.GroupCode.ToUpper()
                    || ZipClassName.MineCode.ToUpper() != objUserBaseInfo.MineCode.ToUpper())
                {
                    NeedChangeZipName = false;
                    ZipClassName.InitZipName(UserLoginID, objUserBaseInfo.GroupCode, objUserBaseInfo.MineCode);
                }
                else
                    NeedChangeZipName = true;

                //准备查询用户图层语句
                string LayerPropTabName = ZipClassName.GetLayerFullName(EnumLayerName.Layer_SDEDataSet);
                string LayerFieldTableName = ZipClassName.GetLayerFullName(EnumLayerName.Layer_SysLayerInit);
                string NoClassTableName = ZipClassName.GetLayerFullName(EnumLayerName.Layer_UserNoExportLayer);
                string UserLayerTableName = ZipClassName.GetLayerFullName(EnumLayerName.Layer_UserLayer, EnumGeometryType.Geometry_None);
                string UserDefineTableName = ZipClassName.GetLayerFullName(EnumLayerName.Layer_Layer);

                //检查是否有用户所在行政分区的新增图层，如果有，则直接执行添加语句，将其加入到默认为不可见的图层中
                //动态统计用户不带有增量更新的图层个数
                int NoClassCount = 0;
                // Counts layers defined for the user's region, group and mine that the user has no
                // row for yet.
                using (SqlConnection pSqlConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {

                    string CheckNewLayerStatement = "SELECT COUNT(*) FROM "
                        + NoClassTableName + " WHERE RegionCode=@RegionCode AND GroupCode=@GroupCode"
                        + " AND MineCode=@MineCode AND LayerID NOT IN(SELECT LayerID FROM "
                        + UserLayerTableName + " WHERE UserID=@UserID)";
                    SqlCommand pSqlCmd = new SqlCommand(CheckNewLayerStatement, pSqlConn);
                    pSqlCmd.Parameters.AddWithValue("@RegionCode", ZipClassName.CurRegionCode);
                    pSqlCmd.Parameters.AddWithValue("@GroupCode", ZipClassName.GroupCode);
                    pSqlCmd.Parameters.AddWithValue("@MineCode", ZipClassName.MineCode);
                    pSqlCmd.Parameters.AddWithValue("@UserID", UserLoginID ?? string.Empty);
                    pSqlConn.Open();
                    object CheckResult = pSqlCmd.ExecuteScalar();
                    if (CheckResult != null)
                        NoClassCount = System.Convert.ToInt32(CheckResult);
                    else
                        throw new Exception("在检查用户的图层设置过程中发生软件内部错误,请与开发商联系");

                }


                //检查是否有用户已经加载的过期图层，由于过期图层不属于NoClassTable，必须首先将其删除再进行后面的检查操作
                int PassTimeCount = 0;
                // The reverse check: counts rows the user has for layers no longer defined in that
                // region, group and mine.
                string CheckPassTimeLayerStatement = "SELECT COUNT(*) FROM " + UserLayerTableName + " WHERE UserID=@UserID"
                    + " AND LayerID NOT IN ( SELECT LayerID FROM " + NoClassTableName + " WHERE RegionCode=@RegionCode"
                    + " AND GroupCode=@GroupCode AND MineCode=@MineCode)";
                using (SqlConnection pSqlConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {

                    SqlCommand pSqlCmd = new SqlCommand(CheckPassTimeLayerStatement, pSqlConn);
                    pSqlCmd.Parameters.AddWithValue("@UserID", UserLoginID ?? string.Empty);
                    pSqlCmd.Parameters.AddWithValue("@RegionCode", ZipClassName.CurRegionCode);
                    pSqlCmd.Parameters.AddWithValue("@GroupCode", ZipClassName.GroupCode);
                    pSqlCmd.Parameters.AddWithValue("@MineCode", ZipClassName.MineCode);
                    pSqlConn.Open();
                    object CheckResult = pSqlCmd.ExecuteScalar();
                    if (CheckResult != null)
                        PassTimeCount = System.Convert.ToInt32(CheckResult);
                    else
                        throw new Exception("在检查用户的图层设置过程中发生软件内部错误,请与开发商联系");
                }
                // Either kind of mismatch makes the saved settings out of date, and null makes
                // LoadUserLayerInfo rebuild them from defaults. For example, a region with 11
                // layers and a user with rows for 10 of them gives NoClassCount 1 and a null
                // result.
                if (PassTimeCount > 0 || NoClassCount > 0)
                    return null;

                //生成图层的要素字段信息。避免在每个图层的查询都连接一次数据库
                System.Data.DataTable objFieldTable = MapLayerDBUtil.GetAllLayerFieldInfoTable(ZipClassName.CurRegionCode,
                    ZipClassName.GroupCode, ZipClassName.MineCode);
                //实例化sql语句
                string SqlLoadMapLayer = @"SELECT A.LayerID,B.LayerEnName,B.LayerChName,B.LayerType,A.LayerShowOrder,A.LayerMaxShowScale,A.LayerMinShowScale,A.ShowNavigate,A.LayerRendererType,A.LayerRenderer,A.LayerLabelProp,B.IsPublic,B.LayerCustomName,B.ShowUIControl,B.DefaultFilter,A.LayerTransparency,B.FeatureType  FROM "
                    + UserLayerTableName + " A,"
                                        + NoClassTableName + " B WHERE A.LayerID=B.LayerID AND A.UserID=@UserID"
                                        +" ORDER BY A.LayerShowOrder";


                //创建相关的数据容器
                ListDictionary LayerSetting = new ListDictionary();


                //创建SQL连接对象，查询图层渲染参数
                using (SqlConnection pSqlConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    // The connection is opened with no transaction, so the two count queries above
                    // and this read each see the database as it is at that moment.
                    string CurFilterExpress = string.Empty;
                    int FeatureCount = 0;

                    SqlCommand pSqlCommand = new SqlCommand(SqlLoadMapLayer, pSqlConnection);
                    pSqlCommand.Parameters.AddWithValue("@UserID", UserLoginID ?? string.Empty);
                    pSqlConnection.Open();
                    SqlDataReader objDataReader = pSqlCommand.ExecuteReader();
                    while (objDataReader.Read())
                    {
                        int LayerID = objDataReader.GetInt32(0);
                        string LayerEnName = objDataReader.GetString(1);
                        string LayerChName = objDataReader.IsDBNull(2)
                            ? "" : objDataReader.GetString(2);
                        esriGeometryType LayerType = (esriGeometryType)(objDataReader.GetInt32(3));
                        short LayerShowOrder = objDataReader.GetInt16(4);
                        // A null maximum scale becomes 1 and a null minimum scale becomes 50000.
                        // These are the values later written to the layer's MaximumScale and
                        // MinimumScale.
                        double LayerMaxShowScale = objDataReader.IsDBNull(5)
                            ? 1 : System.Convert.ToDouble(objDataReader.GetDecimal(5));
                        double LayerMinShowScale = objDataReader.IsDBNull(6)
                            ? 50000 : System.Convert.ToDouble(objDataReader.GetDecimal(6));
                        bool ShowNavigate = objDataReader.IsDBNull(7) ? false : objDataReader.GetBoolean(7);
                        EnumRendererType LayerRenderType = (EnumRendererType)(objDataReader.IsDBNull(8) ? 0 : objDataReader.GetInt16(8));
                        byte[] LayerRendererProp=null;
                        if (!objDataReader.IsDBNull(9))
                            LayerRendererProp = (byte[])objDataReader.GetValue(9);

                        byte[] LayerLabelProp = null;
                        if (!objDataReader.IsDBNull(10))
                            LayerLabelProp = (byte[])objDataReader.GetValue(10);
                        bool IsPublic = (objDataReader.IsDBNull(11) ? false : objDataReader.GetBoolean(11));
                        string LayerCustomName = objDataReader.IsDBNull(12) ? "" : objDataReader.GetString(12);
                        bool ShowUIControl = (objDataReader.IsDBNull(13) ? true : objDataReader.GetBoolean(13));
                        //防止重名,保存代用户标识的情况从而避免数据库查询
                        string RepFilterExpress = objDataReader.IsDBNull(14) ? string.Empty : objDataReader.GetString(14);
                        // Only a non-empty default filter is passed to ReplaceFilterExpress with
                        // the login ID. An empty or null filter stays empty.
                        if (!string.IsNullOrEmpty(RepFilterExpress))
                            RepFilterExpress = MapUserLayerInfo.ReplaceFilterExpress(RepFilterExpress, UserLoginID);
                        CurFilterExpress = RepFilterExpress;
                        FeatureCount = objDataReader.IsDBNull(15) ? 0 : objDataReader.GetInt32(15);
                        esriFeatureType CurFeatueType = objDataReader.IsDBNull(16) ? esriFeatureType.esriFTSimple : (esriFeatureType)(objDataReader.GetInt32(16));
                        /*以下为参数转换函数*/
                        //1.数据矩阵解析为Layer Rendering对象
                        IFeatureRenderer objLayerRender
                            = MapLayerAOUtil.LoadFeatureRendererFromBold(LayerRendererProp, LayerRenderType);
                        // A renderer that cannot be rebuilt is only reported to debug output; the
                        // setting is still stored with a null renderer. RendererAllFeatureLayer
                        // then hides that layer.
                        if (objLayerRender == null)
                        {
                            System.Diagnostics.Debug.WriteLine("Error");
                        }
                        //2.数据矩阵解析为Layer Label对象
                        IAnnotateLayerProperties objLayerAnnotate
                            = MapLayerAOUtil.LoadLayerLabelPropFromBlod(LayerLabelProp);
                        // Labels fall back in three steps: the stored blob, then label properties
                        // read from SDE for the layer name, then a default chosen by geometry
                        // type.
                        if (objLayerAnnotate == null)
                        {
                            objLayerAnnotate = MapLayerAOUtil.LoadLabelPropFromSde(string.Empty,LayerEnName);
                            if (objLayerAnnotate == null)
                                objLayerAnnotate = MapLayerAOUtil.GetDefaultLabelPropByShapeType(LayerType);
                        }

                        //3.获取当前图层字段信息列表 
                        ListDictionary LayerFieldInfoCollect
                            = MapLayerDBUtil.GetLayerFieldInfo(objFieldTable, LayerEnName);

                        //将参数数据放置于数组中
                        MapUserLayerInfo objLayerInfo = new MapUserLayerInfo();
                        objLayerInfo.LoadUserLayerInfoFromParam(UserLoginID,LayerID,LayerEnName, LayerChName,LayerCustomName, LayerType,CurFeatueType,
                            LayerShowOrder, LayerMaxShowScale, LayerMinShowScale, ShowNavigate,
                            LayerRenderType, objLayerRender, objLayerAnnotate,
                            LayerFieldInfoCollect, false,IsPublic,ShowUIControl,CurFilterExpress,FeatureCount);


                        // Rows arrive sorted by LayerShowOrder, and ListDictionary keeps insertion
                        // order. That is why its keys can serve as the draw order in
                        // SortFeatLayerOrderAddToMap. A duplicate LayerEnName makes Add throw, and
                        // the whole load returns null.
                        LayerSetting.Add(LayerEnName, objLayerInfo);
                    }
                }

                //还原原始的ZipName
                ZipClassName.InitZipName(UserLoginID, OrgGroupCode, OrgMineCode);
                return LayerSetting;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return null;
            }
            finally
            {
                //一定要确保在方法中原始的ZipName得到还原
                if (!NeedChangeZipName)
                    ZipClassName.InitZipName(UserLoginID, OrgGroupCode, OrgMineCode);
            }
        }

        //加载默认的图层设置
        public static ListDictionary LoadMapLayerInfoToCollect()
        {
            // Reads the system default settings joined on custom name and public flag. There is no
            // ORDER BY, so entries follow the order in which the server returns rows.
            try
            {
                //准备查询用户图层语句
                string LayerInfoTabName = ZipClassName.GetLayerFullName(EnumLayerName.Layer_Layer);
                string LayerDefSetTabName = ZipClassName.GetLayerFullName(EnumLayerName.Layer_SysLayerInit);
                string SqlLoadMapLayerDefault = @"SELECT A.LayerCustomName,A.LayerChName,B.DefaultLayerShowOrder AS LayerShowOrder,A.LayerType,B.DefaultLayerMaxShowScale AS LayerMaxShowScale,B.DefaultLayerMinShowScale AS LayerMinShowScale,B.DefaultLayerRendererType AS LayerRendererType,B.DefaultLayerRenderer AS LayerRenderer,B.DefaultLayerLabelProp AS LayerLabelProp,B.DefaultShowNavigate AS ShowNavigate,A.IsPublic,A.ShowUIControl,B.DefaultLayerTransparency AS LayerTransparency,A.FeatureType  FROM "
                    + LayerInfoTabName + " A,"
                                        + LayerDefSetTabName + " B WHERE A.LayerCustomName=B.LayerCustomName AND A.IsPublic=B.IsPublic ";

                ListDictionary LayerSetting = new ListDictionary();

                using (SqlConnection pSqlConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    //创建SQL连接对象，查询图层渲染参数
                    SqlCommand pSqlCommand = new SqlCommand(SqlLoadMapLayerDefault, pSqlConnection);
                    pSqlConnection.Open();
                    SqlDataReader objDataReader = pSqlCommand.ExecuteReader();
                    while (objDataReader.Read())
                    {
                        string LayerEnName = objDataReader.GetString(0);
                        string LayerChName = objDataReader.GetString(1);
                        // A null show order becomes 0, and the scale bounds default to 1 and 50000
                        // as in the per-user loader.
                        short LayerShowOrder = objDataReader.IsDBNull(2) ? (short)0 : objDataReader.GetInt16(2);
                        esriGeometryType LayerType = (esriGeometryType)(objDataReader.IsDBNull(3) ? 0 : objDataReader.GetInt32(3));
                        double LayerMaxShowScale = objDataReader.IsDBNull(4)
                            ? 1 : System.Convert.ToDouble(objDataReader.GetDecimal(4));
                        double LayerMinShowScale = objDataReader.IsDBNull(5)
                            ? 50000 : System.Convert.ToDouble(objDataReader.GetDecimal(5));
                        EnumRendererType LayerRenderType = (EnumRendererType)(objDataReader.IsDBNull(6) ? 7 : objDataReader.GetInt16(6));
                        byte[] LayerRendererProp = objDataReader.GetValue(7) as byte[];
                        IFeatureRenderer objLayerRender
                            = MapLayerAOUtil.LoadFeatureRendererFromBold(LayerRendererProp, LayerRenderType);
                        byte[] LayerLabelProp = objDataReader.GetValue(8) as byte[];
                        IAnnotateLayerProperties objLayerAnnotate
                            = MapLayerAOUtil.LoadLayerLabelPropFromBlod(LayerLabelProp);

                        // Navigation and public flags default to false when null, while
                        // ShowUIControl defaults to true. A layer with no stored flag is therefore
                        // shown and controllable.
                        bool ShowNavigate = !objDataReader.IsDBNull(9) && objDataReader.GetBoolean(9);
                        bool IsPublic = !objDataReader.IsDBNull(10) && objDataReader.GetBoolean(10);
                        bool ShowUIControl = (objDataReader.IsDBNull(11) || (objDataReader.GetBoolean(11)));
                        int CurLayerTransparency = (objDataReader.IsDBNull(12) ? 0 : objDataReader.GetInt32(12));
                        esriFeatureType CurFeatueType = (esriFeatureType)(objDataReader.IsDBNull(13) ? (int)esriFeatureType.esriFTSimple : (objDataReader.GetInt32(13)));
                        
                        //3.获取当前图层字段信息列表 
                        ListDictionary LayerFieldInfoCollect
                            = MapLayerDBUtil.GetLayerFieldInfo(LayerEnName, IsPublic);

                        //将参数数据放置于数组中
                        MapBaseLayerInfo objLayerInfo = new MapBaseLayerInfo();
                        objLayerInfo.LoadBaseLayerInfoFromParam(LayerEnName, LayerChName,LayerType,CurFeatueType,
                            LayerShowOrder, LayerMaxShowScale, LayerMinShowScale, ShowNavigate,
                            LayerRenderType, objLayerRender, objLayerAnnotate, LayerFieldInfoCollect,
                            IsPublic, false, ShowUIControl, CurLayerTransparency);


                        // The key joins the custom name and the public flag as 0 or 1, so "ROAD"
                        // public and "ROAD" private become "ROAD_1" and "ROAD_0". This differs
                        // from the per-user table, which is keyed by LayerEnName alone.
                        LayerSetting.Add(LayerEnName + "_" + Convert.ToInt32(IsPublic).ToString(), objLayerInfo);
                    }
                }

                return LayerSetting;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return null;
            }
        }


        /// <summary>
        /// 为给定要素图层加载渲染对象
        /// </summary>
        /// <param name="pFeatLayer">要素图层对象</param>
        /// <param name="objMapLayerInfo">图层信息</param>
        /// <returns>渲染加载是否成功</returns>
        public static bool SetFeatLayerRenderer(IFeatureLayer pFeatLayer, MapUserLayerInfo objMapLayerInfo)
        {
            // Only layers that can carry a renderer qualify; any other layer returns false without
            // touching anything.
            if (!(pFeatLayer is IGeoFeatureLayer))
                return false;

            try
            {
                IGeoFeatureLayer pGeoFeatLayer = (IGeoFeatureLayer)pFeatLayer;
                // The renderer object from the settings is assigned directly, not copied here.
                pGeoFeatLayer.Renderer = objMapLayerInfo.LayerRender;
                pGeoFeatLayer.MaximumScale = objMapLayerInfo.LayerMaxShowScale;
                pGeoFeatLayer.MinimumScale = objMapLayerInfo.LayerMinShowScale;
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        //为主地图服务集合中所有要素图层添加显示渲染属性
        public static bool RendererAllFeatureLayer(IMap pMainMap, ListDictionary CurMapLayerSetting, bool RefreshMap)
        {
            // Goes through the top-level layers only. Each feature layer with a matching
            // upper-cased setting gets transparency, and simple or dimension layers then get
            // scales and, where allowed, a renderer. Layers without a setting are left unchanged.
            try
            {
                //指定渲染对象标识
                ILayer pLayer;
                for (int i = 0; i < pMainMap.LayerCount; i++)
                {
                    pLayer = pMainMap.get_Layer(i);
                    if (pLayer is IFeatureLayer)
                    {
                        //图层透明属性设置
                        string LayerName;
                        ILayerEffects pLayerEffect;
                        ESRI.ArcGIS.Display.ITransparencyDisplayFilter CurFilter;
                        MapUserLayerInfo objMapLayerInfo;
                        // Transparency is applied to every feature layer that supports layer
                        // effects, before the type checks below, so dimension layers receive it
                        // too. The setting's int value is cast to short.
                        if (pLayer is ILayerEffects)
                        {
                            LayerName = pLayer.Name.ToUpper();
                            pLayerEffect = (ILayerEffects)pLayer;
                            CurFilter = new ESRI.ArcGIS.Display.TransparencyDisplayFilterClass();
                            if(CurMapLayerSetting.Contains(LayerName))
                            {
                                 objMapLayerInfo = (MapUserLayerInfo)CurMapLayerSetting[LayerName];
                                 pLayerEffect.Transparency = (short)objMapLayerInfo.LayerTransparency;
                            }
                        }

                        IFeatureLayer pFeatLayer = (IFeatureLayer)pLayer;
                        if (pFeatLayer is IGeoFeatureLayer && pFeatLayer.FeatureClass.FeatureType==esriFeatureType.esriFTSimple)
                        {
                            IGeoFeatureLayer pGeoFeatLayer = (IGeoFeatureLayer)pFeatLayer;
                            IFeatureClass pFeatClass = pFeatLayer.FeatureClass;

                            LayerName = pGeoFeatLayer.Name.ToUpper();
                            if (CurMapLayerSetting.Contains(LayerName))
                            {
                                objMapLayerInfo = (MapUserLayerInfo)CurMapLayerSetting[LayerName];
                               
                                // A setting without a renderer hides the layer. So does
                                // ShowUIControl false. Only a setting with a renderer and
                                // ShowUIControl true gets its renderer, scale range, map tips and
                                // definition expression.
                                if (objMapLayerInfo.LayerRender != null)
                                {
                                    if (!objMapLayerInfo.LayermShowUIControl)
                                        pGeoFeatLayer.Visible = false;
                                    else
                                    {
                                        pGeoFeatLayer.Renderer = objMapLayerInfo.LayerRender;
                                        pGeoFeatLayer.MaximumScale = objMapLayerInfo.LayerMaxShowScale;
                                        pGeoFeatLayer.MinimumScale = objMapLayerInfo.LayerMinShowScale;
                                        pGeoFeatLayer.ShowTips = true;
                                        IFeatureLayerDefinition2 pDefinition2 = (IFeatureLayerDefinition2)pGeoFeatLayer;
                                        // The setting's filter becomes the layer's definition
                                        // query, limiting which features draw. An empty filter
                                        // shows all features.
                                        pDefinition2.DefinitionExpression = objMapLayerInfo.FilterExpress;
                                        
                                        
                                    }
                                }
                                else
                                {
                                    pGeoFeatLayer.Visible = false;
                                }
                            }
                        }
                        else if (pFeatLayer.FeatureClass.FeatureType == esriFeatureType.esriFTDimension)
                        {
                            // Dimension layers use the same hide rules, but only their scale range
                            // is set; no renderer or filter is applied to them.
                            LayerName = pFeatLayer.Name.ToUpper();
                            if (CurMapLayerSetting.Contains(LayerName))
                            {
                                objMapLayerInfo = (MapUserLayerInfo)CurMapLayerSetting[LayerName];

                                if (objMapLayerInfo.LayerRender != null)
                                {
                                    if (!objMapLayerInfo.LayermShowUIControl)
                                        pFeatLayer.Visible = false;
                                    else
                                    {
                                        pFeatLayer.MaximumScale = objMapLayerInfo.LayerMaxShowScale;
                                        pFeatLayer.MinimumScale = objMapLayerInfo.LayerMinShowScale;
                                    }
                                }
                                else
                                {
                                    pFeatLayer.Visible = false;
                                }
                            }
                        }
                    }
                }

                if (RefreshMap)
                {
                    IActiveView pActiveView = (IActiveView)pMainMap;
                    pActiveView.Refresh();
                }
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }

        }

        //为系统地图服务添加地图属性“用户选择”设置
        public static bool SetFeatLayerLabelProp(IFeatureLayer pFeatLayer, MapUserLayerInfo objMapLayerInfo)
        {
            // Same type guard as SetFeatLayerRenderer: only layers that carry annotation
            // properties can take label settings.
            if (!(pFeatLayer is IGeoFeatureLayer))
                return false;
            try
            {
                IGeoFeatureLayer pGeoFeatLayer = (IGeoFeatureLayer)pFeatLayer;
                IAnnotateLayerPropertiesCollection objAnnotateLayerPropCollect = pGeoFeatLayer.AnnotationProperties;
                ILabelEngineLayerProperties pEngLayerLabelProp
                    = (ILabelEngineLayerProperties)(objMapLayerInfo.LayerLabelProp);

                IAnnotateLayerProperties pLayerProp; IElementCollection pPlacedElement, pUnplacedElement;
                // Reads the layer's first existing label class before the collection is cleared.
                // If the collection is empty this call throws, and the method returns false.
                objAnnotateLayerPropCollect.QueryItem(0, out pLayerProp, out pPlacedElement, out pUnplacedElement);
                // Clearing first leaves the setting's label properties as the layer's only label
                // class. The cast above also throws if they are not label-engine properties, which
                // the catch turns into false.
                pGeoFeatLayer.AnnotationProperties.Clear();
                pGeoFeatLayer.AnnotationProperties.Add(objMapLayerInfo.LayerLabelProp);
                // Whether labels draw at all follows the setting's own DisplayAnnotation flag.
                pGeoFeatLayer.DisplayAnnotation = objMapLayerInfo.LayerLabelProp.DisplayAnnotation;
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }


        //根据当前图层设置，重新对图层进行堆栈，排序并加载到地图中
        public static bool SortFeatLayerOrderAddToMap(IMap pMainMap, ListDictionary MapLayerTable, ListDictionary UserLayerInfoTable)
        {
            // Adds the layers of MapLayerTable in the order of UserLayerInfoTable's keys. Names
            // missing from either table are not added, and the first key in that order ends up
            // topmost.
            try
            {
                //使用从图层数据库中加载图层顺序信息来保证图层显示一致性
                string[] FullNameArray = new string[UserLayerInfoTable.Count];
                UserLayerInfoTable.Keys.CopyTo(FullNameArray, 0);
                // Sized for every loaded layer, but filled only with names that also have a
                // setting. For example, three loaded layers of which two have settings give [A, B,
                // null].
                string[] OrderFeatLayerName = new string[MapLayerTable.Count];
                int NoNullCount = 0;
                for (int i = 0; i < FullNameArray.Length; i++)
                {
                    if (MapLayerTable.Contains(FullNameArray[i]))
                        OrderFeatLayerName[NoNullCount++] = FullNameArray[i];
                }

                //从小到大添加图层（渲染图形时，著图层先顺序着色）
                for (int i = OrderFeatLayerName.Length - 1; i >= 0; i--)
                {
                    // The trailing nulls left by unmatched layers are skipped. Keys are compared
                    // exactly, so the upper-cased layer names meet only setting keys that are
                    // upper-case too.
                    if (OrderFeatLayerName.GetValue(i) != null)
                    {
                        IFeatureLayer pFeatLayer
                            = (IFeatureLayer)MapLayerTable[OrderFeatLayerName.GetValue(i)];
                        pMainMap.AddLayer(pFeatLayer);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        //为系统地图服务添加Label设置函数的重载
        public static bool SetAllFeatLayerLabel(IMap pMainMap, ListDictionary MapLayerInfoTable, bool RefreshMap)
        {
            // The overload without a force flag labels only the layers whose settings report
            // FeldHasUpdate.
            return SetAllFeatLayerLabel(pMainMap, MapLayerInfoTable, RefreshMap, false);
        }

        //为系统地图服务添加Label设置函数
        public static bool SetAllFeatLayerLabel(IMap pMainMap, ListDictionary MapLayerInfoTable,
            bool RefreshMap, bool ForceSetAllLayer)
        {
            try
            {
                for (int i = 0; i < pMainMap.LayerCount; i++)
                {
                    ILayer pLayer = pMainMap.get_Layer(i);
                    if (!(pLayer is IFeatureLayer))
                        continue;

                    IFeatureLayer pFeatLayer = (IFeatureLayer)pLayer;
                    if (pFeatLayer.FeatureClass.FeatureType == esriFeatureType.esriFTSimple)
                    {
                        string LayerFullName = pFeatLayer.Name.ToUpper();
                        if (MapLayerInfoTable.Contains(LayerFullName))
                        {
                            MapUserLayerInfo objMapLayerInfo = (MapUserLayerInfo)MapLayerInfoTable[LayerFullName];
                            // ForceSetAllLayer applies every matching setting. Otherwise only
                            // settings flagged FeldHasUpdate are reapplied, leaving the labels of
                            // the other layers untouched.
                            if (ForceSetAllLayer)
                                SetFeatLayerLabelProp(pFeatLayer, objMapLayerInfo);
                            else if(objMapLayerInfo.FeldHasUpdate)
                                SetFeatLayerLabelProp(pFeatLayer, objMapLayerInfo);
                        }
                    }
                    else if (pFeatLayer.FeatureClass.FeatureType == esriFeatureType.esriFTDimension)
                    {
                        pFeatLayer.DisplayField = "DIMLENGTH";

                    }
                }
                if (RefreshMap)
                {
                    IActiveView pActiveView = (IActiveView)pMainMap;
                    pActiveView.Refresh();
                }
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }


        #endregion
    }
}
