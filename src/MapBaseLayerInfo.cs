/*
 * Holds one map layer's display settings: custom and Chinese names, shape type, draw order, scale
 * range, renderer, label properties, navigation and UI flags, transparency and field info. It
 * moves them between memory and SQL Server. LoadBaseLayerInfoByCustomName reads one row by joining
 * the layer information table with the default user setting table. LoadBaseLayerInfoFromParam
 * fills the same fields from arguments without touching the database. The setters mark the object
 * dirty through m_FeldHasUpdate. UpdateLayerInfoToSDE writes the settings to the default user
 * setting table only when the object is dirty, using INSERT for a new object and UPDATE otherwise.
 * Renderer and label objects are converted to and from byte arrays by MapLayerAOUtil. The file's
 * own note says only attribute data is handled here.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;
using IXVOTEC.MSRP.ZipName;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.SystemConfig;

//备注：仅处理属性数据，不处理图形数据
namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 该类定义了图层的基本属性
    /// </summary>
    public class MapBaseLayerInfo
    {
        //图层业务名称
        protected string m_LayerCustomName;
        //图层中文名称
        protected string m_LayerChName;
        //图层的Shape类型
        private ESRI.ArcGIS.Geometry.esriGeometryType m_LayerShapeType;
        /// <summary>
        /// Loading by custom name never sets this, so it keeps the simple-feature default. Only
        /// LoadBaseLayerInfoFromParam replaces it.
        /// </summary>
        private esriFeatureType m_LayerFeatureType = esriFeatureType.esriFTSimple; 
        //图层显示顺序
        private short m_LayerShowOrder=0;
        //图层开始显示比例尺（最大比例尺）
        private double m_LayerMaxShowScale;
        //图层结束显示比例尺（最小比例尺）
        private double m_LayerMinShowScale;

        /// <summary>
        /// Stored and saved as a plain integer. No range is enforced here.
        /// </summary>
        private int m_LayerTransparency = 0;

        //注记
        private ESRI.ArcGIS.Carto.IAnnotateLayerProperties m_pLayerLabelProp;
        //显示是否允许图层定位
        private bool m_ShowNavigate;
        /// <summary>
        /// Read-only from outside. It comes from the layer information table on load or from
        /// LoadBaseLayerInfoFromParam.
        /// </summary>
        private bool m_ShowUIControl;//是否允许C2地图中显示用户界面

        //图层符号化的样式
        private EnumRendererType m_FeatRendererType;
        //图层渲染
        private ESRI.ArcGIS.Carto.IFeatureRenderer m_pFeatRenderer;
        //将被符号化的属性字段
        private ListDictionary m_LayerFieldInfo = null;

        /// <summary>
        /// Forms part of the row key together with the custom name. Both the load join and the
        /// UPDATE match on it.
        /// </summary>
        private bool m_IsPublic;//是否是政府版发布数据
        /// <summary>
        /// Set by every property setter and by a new-object parameter load. It is cleared after a
        /// successful save, and UpdateLayerInfoToSDE does nothing while it is false.
        /// </summary>
        private bool m_FeldHasUpdate;//是否属性发生变化
        /// <summary>
        /// Chooses INSERT (true) or UPDATE (false) in UpdateLayerInfoToSDE.
        /// </summary>
        private bool m_IsNewObject;//是否是新生成的对象

        //定义系统读取图层属性的构造方法
        public MapBaseLayerInfo(string LayerCustomName)
        {
            // The Boolean result is discarded, so callers cannot tell a failed or empty load from
            // a successful one except by checking whether LayerCustomName is empty.
            LoadBaseLayerInfoByCustomName(LayerCustomName);
        }
        //该方法忽略参数，默认定义该类将执行保存新数据的操作
        public MapBaseLayerInfo()
        {
            // Only the new-object flag is set. The object stays clean, so UpdateLayerInfoToSDE
            // does nothing until a setter or LoadBaseLayerInfoFromParam marks it dirty.
            m_IsNewObject = true;
        }

        #region 属性接口
        public string   LayerCustomName
        {
            get{return m_LayerCustomName;}
        }
        public string LayerChName
        {
            get { return m_LayerChName; }
        }
        public short LayerShowOrder
        {
            get { return m_LayerShowOrder; }
            set{
                // Every setter in this region follows the same pattern: store the value, then mark
                // the object dirty, even if the value has not changed.
                m_LayerShowOrder = value;
                m_FeldHasUpdate = true;
            }
        }
        public ESRI.ArcGIS.Geometry.esriGeometryType LayerShapeType
        {
            get { return m_LayerShapeType; }
        }
        public esriFeatureType LayerFeatureType
        {
            get { return m_LayerFeatureType; }
        }
        public ESRI.ArcGIS.Carto.IFeatureRenderer LayerRender
        {
            get { return m_pFeatRenderer; }
            set {
                m_pFeatRenderer = value;
                // The renderer type is derived from the renderer object rather than set on its
                // own, so LayerRendererType always follows the last renderer assigned here.
                m_FeatRendererType = MapLayerAOUtil.GetRendererTypeByRendererObject(m_pFeatRenderer);
                m_FeldHasUpdate = true;
            }
        }
        public EnumRendererType LayerRendererType
        {
            get { return m_FeatRendererType; }
        }
        public ESRI.ArcGIS.Carto.IAnnotateLayerProperties LayerLabelProp
        {
            get { return m_pLayerLabelProp; }
            set {
                m_pLayerLabelProp = value;
                m_FeldHasUpdate = true;
            }
        }
        public double  LayerMaxShowScale
        {
            get { return m_LayerMaxShowScale; }
            set{
                m_LayerMaxShowScale = value;
                m_FeldHasUpdate = true;
            }
        }
        public double LayerMinShowScale
        {
            get { return m_LayerMinShowScale; }
            set{
                m_LayerMinShowScale = value;
                m_FeldHasUpdate = true;
            }
        }
        public int LayerTransparency
        {
            get { return m_LayerTransparency; }
            set {
                m_LayerTransparency = value;
                m_FeldHasUpdate = true;
            }
        }

        public bool LayerShowNavigate
        {
            get { return m_ShowNavigate; }
            set{
                m_ShowNavigate = value;
                m_FeldHasUpdate = true;
            }
        }
        public bool LayerShowUIControl
        {
            get { return m_ShowUIControl; }
        }

        public ListDictionary LayerFieldsInfo
        {
            get { return m_LayerFieldInfo; }
        }

        //该条信息是否是政府版的信息
        public bool IsPublic
        {
            get { return m_IsPublic; }
        }

        //该条信息是否进行了文件更新操作
        public bool FeldHasUpdate  
        {
            // Public setter, so callers can force a save or discard pending changes.
            get { return m_FeldHasUpdate; }
            set { m_FeldHasUpdate = value; }
        }
        #endregion

        //重新装载图层数据
        public bool LoadBaseLayerInfoByCustomName(string LayerCustomName)
        {
            // Any exception, whether from the connection, the query or column conversion, goes to
            // the catch block, which resets the fields and returns false.
            try
            {
                // Cleared before the query runs, so even when no row is found a later save takes
                // the UPDATE path.
                m_IsNewObject = false;
                //获得System.Data.SqlClient.SqlConnection连接
                string pGDBConStr = MSRPBaseConfig.Instance.MSRPSdeDBConnString;
                String pStrFullName;
                // The using block disposes the connection, and with it any reader still open, on
                // every exit path.
                using (System.Data.SqlClient.SqlConnection pSqlConnection = new System.Data.SqlClient.SqlConnection(pGDBConStr))
                {
                    //查询图层信息存储表的名字
                    pStrFullName = ZipClassName.GetLayerFullName(EnumLayerName.MapBaseLayerInfo);
                    //查询图层显示顺序存储表的名字
                    String pStrShoworderFullName = ZipClassName.GetLayerFullName(EnumLayerName.DefaultUserLayerSetting);
                    //构造查询语句
                    String pStrExec = "SELECT A.LayerCustomName,B.LayerChName,DefaultLayerShowOrder AS LayerShowOrder,B.LayerType,DefaultLayerMaxShowScale AS LayerMaxShowScale,DefaultLayerMinShowScale AS LayerMinShowScale,DefaultLayerRendererType AS LayerRendererType,DefaultLayerRenderer AS LayerRenderer,DefaultLayerLabelProp AS LayerLabelProp,DefaultShowNavigate AS ShowNavigate,A.IsPublic,B.ShowUIControl,DefaultLayerTransparency as LayerTransparency \r\n" +
                         " FROM " + pStrShoworderFullName + " AS A," +
                         pStrFullName + " AS B \r\n" +
                         " WHERE B.LayerCustomName=@LayerCustomName AND A.LayerCustomName=B.LayerCustomName AND A.IsPublic=B.IsPublic";
                    //必须要用这种方式构造sql执行语句，否则在地图上浏览时左侧图层管理器的图层上面会出现长时间的提示符
                    pSqlConnection.Open();
                    //使用System.Data.SqlClient.SqlCommand执行sql语句查询该图层信息
                    System.Data.SqlClient.SqlCommand pSqlCmd = new System.Data.SqlClient.SqlCommand(pStrExec, pSqlConnection);
                    // The custom name is passed as a parameter. A null name becomes DBNull, and
                    // since an equality test against NULL never matches, no row is found.
                    pSqlCmd.Parameters.AddWithValue("@LayerCustomName", (object)LayerCustomName ?? DBNull.Value);
                    //数据读取通过ExecuteReader获取返回的数据流形式保存，数据读取完毕关闭SqlDatdReader
                    System.Data.SqlClient.SqlDataReader pSqlDateRead = pSqlCmd.ExecuteReader();
                    // Only the first matching row is used. NULL columns fall back to defaults:
                    // draw order 0, null shape type, maximum scale 1, minimum scale 50000, invalid
                    // renderer type, navigation off, not public, UI control on, transparency 0.
                    // Scale columns are read as decimal and converted to double. A NULL name in
                    // column 0 or 1 makes GetString throw.
                    if (pSqlDateRead.Read())//从返回的记录流中读取数据           
                    {
                        //读取业务显示名称
                        m_LayerCustomName = pSqlDateRead.GetString(0);
                        //读取业务中文名称
                        m_LayerChName = pSqlDateRead.GetString(1);
                        //读取图层显示的优先顺序
                        m_LayerShowOrder = pSqlDateRead.IsDBNull(2) ? (short)0 : pSqlDateRead.GetInt16(2);
                        //读取图层的Shape类型
                        m_LayerShapeType = (ESRI.ArcGIS.Geometry.esriGeometryType)(pSqlDateRead.IsDBNull(3) ? (int)esriGeometryType.esriGeometryNull : pSqlDateRead.GetInt32(3));
                        //图层显示的最大比例尺
                        m_LayerMaxShowScale = pSqlDateRead.IsDBNull(4) ? 1 : Convert.ToDouble(pSqlDateRead.GetDecimal(4));
                        //图层显示的最小比例尺
                        m_LayerMinShowScale = pSqlDateRead.IsDBNull(5) ? 50000 : Convert.ToDouble(pSqlDateRead.GetDecimal(5));
                        //图层符号化类型
                        m_FeatRendererType = pSqlDateRead.IsDBNull(6) ? EnumRendererType.InvalidRenderer : (EnumRendererType)pSqlDateRead.GetInt16(6);
                        //获得图层渲染的byte数据
                        byte[] bufFeatRender = pSqlDateRead.GetValue(7) as byte[];
                        //读取图层渲染对象
                        m_pFeatRenderer = MapLayerAOUtil.LoadFeatureRendererFromBold(bufFeatRender, m_FeatRendererType);
                        //读取注记内容
                        byte[] btLayerLabelProp = pSqlDateRead.GetValue(8) as byte[];
                        // The label and renderer blobs come through GetValue with an as cast, so a
                        // NULL column arrives as a null array for MapLayerAOUtil to handle.
                        m_pLayerLabelProp = MapLayerAOUtil.LoadLayerLabelPropFromBlod(btLayerLabelProp);
                        //该图层是否是政府版图层
                        m_IsPublic = pSqlDateRead.IsDBNull(10)?false:pSqlDateRead.GetBoolean(10);
                        //该图层是否允许图层导航
                        m_ShowNavigate = pSqlDateRead.IsDBNull(9)?false:pSqlDateRead.GetBoolean(9);
                        //以下属性因为不是从老版本继承下来而是后加，用以判断图层是否允许常规图层是否可视，所以判断空属性值时将其默认为true
                        m_ShowUIControl = pSqlDateRead.IsDBNull(11) ? true : pSqlDateRead.GetBoolean(11);

                        // The reader is closed before the field information is fetched for this
                        // layer's name and public flag.
                        m_LayerTransparency = pSqlDateRead.IsDBNull(12) ? 0 : pSqlDateRead.GetInt32(12);

                        //读取完毕
                        pSqlDateRead.Close();
                        //读取该图层的属性字段信息
                        m_LayerFieldInfo = MapLayerDBUtil.GetLayerFieldInfo(m_LayerCustomName, this.IsPublic);
                    }
                    else//没有查询到返回记录
                    {
                        // No matching row still returns true. The fields listed are reset, while
                        // field info, the public, navigation and UI-control flags and feature type
                        // keep their previous values.
                        m_LayerCustomName = "";
                        m_LayerChName = "";
                        m_LayerShowOrder = 0;
                        m_LayerShapeType = (ESRI.ArcGIS.Geometry.esriGeometryType)(esriGeometryType.esriGeometryNull);
                        m_LayerMaxShowScale = 0;
                        m_LayerMinShowScale = 0;
                        m_LayerTransparency = 0;
                        m_FeatRendererType = EnumRendererType.InvalidRenderer;
                        m_pFeatRenderer = null;
                        m_pLayerLabelProp = null;
                    }
                }
                // True means the query ran, not that the layer exists. An empty LayerCustomName
                // shows that no row was found.
                return true;
            }
            catch (System.Exception ex)
            {
                // The exception is logged and most fields are reset, matching the no-row case, but
                // the method returns false.
                m_LayerCustomName = "";
                m_LayerChName = "";
                m_LayerShowOrder = 0;
                m_LayerShapeType = (ESRI.ArcGIS.Geometry.esriGeometryType)(esriGeometryType.esriGeometryNull);
                m_LayerMaxShowScale = 0;
                m_LayerMinShowScale = 0;
                m_FeatRendererType = EnumRendererType.InvalidRenderer;
                m_pFeatRenderer = null;
                m_pLayerLabelProp = null;
                //记录日志
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        ///从参数信息装载数据,该内容不会更新到数据库，只有调用UpdateLayerInfoToSDE()方法
        ///才会更新数据到数据库
        public bool LoadBaseLayerInfoFromParam(string LayerCustomName, string LayerChName, ESRI.ArcGIS.Geometry.esriGeometryType LayerShapeType, esriFeatureType LayerFeatureType,
            short LayerShowOrder, double LayerMaxShowScale, double LayerMinShowScale, bool ShowNavigate, 
            EnumRendererType FeatRendererType, IFeatureRenderer pLayerRender, IAnnotateLayerProperties pLayerLabelProp, 
            ListDictionary LayerFieldInfo, bool IsPublic, bool IsNewObject, bool ShowUIControl, int Transparency)
        {
            try
            {
                // A new object starts dirty, so one call to UpdateLayerInfoToSDE inserts it. An
                // existing object starts clean and is saved only after a setter changes it.
                m_IsNewObject = IsNewObject;
                if (IsNewObject)
                    m_FeldHasUpdate = true;
                else
                    m_FeldHasUpdate = false;
                
                m_LayerCustomName = LayerCustomName;
                m_LayerChName = LayerChName;
                m_LayerShapeType = LayerShapeType;
                m_LayerFeatureType = LayerFeatureType;
                m_LayerShowOrder = LayerShowOrder;
                m_LayerMaxShowScale = LayerMaxShowScale;
                m_LayerMinShowScale = LayerMinShowScale;
                m_ShowNavigate = ShowNavigate;
                // A null renderer forces the invalid renderer type whatever type was passed, so
                // the stored type cannot describe a renderer that is absent.
                if (pLayerRender == null)
                    m_FeatRendererType = EnumRendererType.InvalidRenderer;
                else
                    m_FeatRendererType = FeatRendererType;

                // Renderer, label properties and the field dictionary are kept as the passed
                // references, so the caller's objects and this instance share state.
                m_pFeatRenderer = pLayerRender;
                m_pLayerLabelProp = pLayerLabelProp;
                m_LayerFieldInfo = LayerFieldInfo;

                // With LayerCustomName, this decides which row a later UPDATE affects.
                m_IsPublic = IsPublic;
                m_ShowUIControl = ShowUIControl;

                m_LayerTransparency = Transparency;
                return true;
            }
            catch (System.Exception ex)
            {
                // On failure the object is marked new but not dirty, and both names are cleared.
                m_IsNewObject = true;
                m_FeldHasUpdate = false;

                m_LayerCustomName = "";
                m_LayerChName = "";
                //记录日志
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        //将新更新的数据存储到数据库中
        public bool UpdateLayerInfoToSDE()
        {
            // Returns false both when there is nothing to save and when the save fails.
            if (!m_FeldHasUpdate)
                return false;

            try
            {
                //获得System.Data.SqlClient.SqlConnection连接
                string pGDBConStr = MSRPBaseConfig.Instance.MSRPSdeDBConnString;
                int iResult = 0;
                // Each save opens and disposes its own connection. The target table name is
                // resolved from the default user setting entry.
                using (System.Data.SqlClient.SqlConnection pSqlConnection = new System.Data.SqlClient.SqlConnection(pGDBConStr))
                {
                    string strSql = "";
                    //查询图层信息存储表的名字
                    String pStrFullName = ZipClassName.GetLayerFullName(EnumLayerName.DefaultUserLayerSetting);
                    // Serialising the renderer also overwrites m_FeatRendererType through the out
                    // parameter, so the saved type matches the saved blob.
                    byte[] bufFeatRender = MapLayerAOUtil.SaveFeatureRendererToBold(m_pFeatRenderer,out m_FeatRendererType);
                    // A null or zero-length blob is saved with the invalid renderer type.
                    if (bufFeatRender == null || bufFeatRender.Length == 0)
                        m_FeatRendererType = EnumRendererType.InvalidRenderer;
                    byte[] bufLabelProp = MapLayerAOUtil.SaveLayerLabelPropToBlod(m_pLayerLabelProp);

                    //必须要用这种方式构造sql执行语句，否则在地图上浏览时左侧图层管理器的图层上面会出现长时间的提示符
                    pSqlConnection.Open();
                    // INSERT writes all ten columns. UPDATE changes the eight setting columns of
                    // the row matched by name and public flag.
                    if (m_IsNewObject)
                    {
                        //构造SQL执行语句

                        strSql = "INSERT INTO " + pStrFullName + "(LayerCustomName,DefaultLayerShowOrder,DefaultLayerMaxShowScale,DefaultLayerMinShowScale,DefaultShowNavigate,DefaultLayerRendererType,DefaultLayerRenderer,DefaultLayerLabelProp,DefaultLayerTransparency,IsPublic) VALUES(@LayerCustomName,@DefaultLayerShowOrder,@LayerMaxShowScale,@LayerMinShowScale,@ShowNavigate,@LayerRendererType,@LayerRenderer,@LayerLabelProp,@LayerTransparency,@IsPublic)";
                    }
                    else//已经存在该信息，则执行修改操作
                    {
                        //构造SQL执行语句
                        strSql = "UPDATE " + pStrFullName + " SET DefaultLayerShowOrder=@DefaultLayerShowOrder,DefaultLayerMaxShowScale=@LayerMaxShowScale,DefaultLayerMinShowScale=@LayerMinShowScale,DefaultLayerTransparency=@LayerTransparency,DefaultShowNavigate=@ShowNavigate,DefaultLayerRendererType=@LayerRendererType,DefaultLayerRenderer=@LayerRenderer,DefaultLayerLabelProp=@LayerLabelProp WHERE LayerCustomName=@LayerCustomName AND IsPublic=@IsPublic";
                    }
                    // Both statements use the same ten parameters, so one parameter setup serves
                    // either branch.
                    System.Data.SqlClient.SqlCommand pSqlCmd = new System.Data.SqlClient.SqlCommand(strSql, pSqlConnection);
                    System.Data.SqlClient.SqlParameterCollection pSqlParamaters = pSqlCmd.Parameters;
                    pSqlParamaters.Add("@DefaultLayerShowOrder", System.Data.SqlDbType.SmallInt);
                    pSqlParamaters.Add("@LayerCustomName", System.Data.SqlDbType.VarChar);
                    pSqlParamaters.Add("@LayerMaxShowScale", System.Data.SqlDbType.Decimal);
                    pSqlParamaters.Add("@LayerMinShowScale", System.Data.SqlDbType.Decimal);
                    pSqlParamaters.Add("@ShowNavigate", System.Data.SqlDbType.Bit);
                    pSqlParamaters.Add("@LayerRendererType", System.Data.SqlDbType.SmallInt);
                    pSqlParamaters.Add("@LayerRenderer", System.Data.SqlDbType.Image);
                    pSqlParamaters.Add("@LayerLabelProp", System.Data.SqlDbType.Image);
                    pSqlParamaters.Add("@LayerTransparency", System.Data.SqlDbType.Int);
                    pSqlParamaters.Add("@IsPublic", System.Data.SqlDbType.Bit);

                    // Values come from the fields as they stand now, including any changes made
                    // through setters since the load.
                    pSqlParamaters["@DefaultLayerShowOrder"].Value = this.m_LayerShowOrder;
                    pSqlParamaters["@LayerCustomName"].Value = this.m_LayerCustomName;
                    pSqlParamaters["@LayerMaxShowScale"].Value = this.m_LayerMaxShowScale;
                    pSqlParamaters["@LayerMinShowScale"].Value = this.m_LayerMinShowScale;
                    pSqlParamaters["@ShowNavigate"].Value = this.m_ShowNavigate;
                    pSqlParamaters["@LayerRendererType"].Value = Convert.ToInt16(this.m_FeatRendererType);
                    // A null blob is sent as DBNull, giving a NULL column that the loader reads
                    // back as a null array.
                    pSqlParamaters["@LayerRenderer"].Value = (object)bufFeatRender ?? DBNull.Value;
                    pSqlParamaters["@LayerLabelProp"].Value = (object)bufLabelProp ?? DBNull.Value;
                    pSqlParamaters["@LayerTransparency"].Value = m_LayerTransparency;
                    pSqlParamaters["@IsPublic"].Value = this.m_IsPublic;
                    // The affected-row count is kept but not checked. An UPDATE that matches no
                    // row still counts as success below.
                    iResult = pSqlCmd.ExecuteNonQuery();

                }
                // After a successful write the object is clean and no longer new, so the next save
                // uses UPDATE.
                m_FeldHasUpdate = false;
                m_IsNewObject = false;
                return true;
            }
            catch (System.Exception ex)
            {
                //记录日志
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                // After a failure both flags keep their values, so a retry repeats the same INSERT
                // or UPDATE.
                return false;
            }
        }


    }
}
