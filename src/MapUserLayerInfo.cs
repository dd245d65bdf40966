/*
 * Loads, holds and saves one user's display settings for one map layer, using a SQL Server
 * connection string from system configuration. Reads use either a shared layer-info table filtered
 * by region, group and mine codes, or a join with a per-user table, chosen by whether the login is
 * the default user. Callers can also fill the object in memory with LoadUserLayerInfoFromParam.
 * Writes go only to the per-user table, as an INSERT or an UPDATE decided by m_IsNewObject.
 * Writable property setters (other than FeatRendererType) and missing renderer or label defaults
 * raise m_FeldHasUpdate, which UpdateLayerInfoToSDE checks before it touches the database.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Specialized;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;

using IXVOTEC.MSRP.SubSystemManager;
using SystemConfig = IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// Holds one layer's per-user state. The caller should check the bool result of the load
    /// methods before using the values, because a failed load leaves placeholder values rather than
    /// throwing.
    /// </summary>
    public class MapUserLayerInfo
    {
        /// <summary>
        /// Stays 0 on a new object and is set to -1 when a load finds no row or throws, so -1 marks
        /// a failed load.
        /// </summary>
        private int m_LayerID = 0;
        /// <summary>
        /// Null until a load method sets it. It is the UserID key for both the join query and the
        /// INSERT/UPDATE.
        /// </summary>
        private string m_UserLoginID = null;
        private string m_LayerEnName = string.Empty;
        private string m_LayerChName = string.Empty;
        private string m_LayerCustomName = string.Empty;
        private esriGeometryType m_LayerShapeType;
        private esriFeatureType m_LayerFeatureType = esriFeatureType.esriFTSimple;
        private short m_LayerShowOrder = 0;
        private double m_LayerMaxShowScale;
        private double m_LayerMinShowScale;
        private IAnnotateLayerProperties m_pLayerLabelProp;
        private bool m_ShowNavigate;
        private bool m_ShowUIControl;
        /// <summary>
        /// The renderer set through LayerRender recomputes this from the object, and
        /// UpdateLayerInfoToSDE overwrites it with the type reported while serializing the
        /// renderer.
        /// </summary>
        private EnumRendererType m_FeatRendererType;     //渲染类型,Enum
        private IFeatureRenderer m_pFeatRenderer;        //渲染器对象         
        private ListDictionary m_LayerFieldsInfo;        //图层字段显示信息
        private bool m_IsPublic;                         //是否公有层  
        private string m_FilterExpress = string.Empty; //过滤表达式
        private int m_LayerTransparency = 0;             //图层透明度  
        //数据变化标志位
        private bool m_FeldHasUpdate = false;            //数据变化标志
        /// <summary>
        /// Selects INSERT (true) or UPDATE (false) in UpdateLayerInfoToSDE. It becomes false after
        /// a database load and after a successful save.
        /// </summary>
        private bool m_IsNewObject = false;              //新创建的标志

        /// <summary>
        /// 通过图层名称和用户名建立图层信息
        /// </summary>
        public MapUserLayerInfo(string LayerEnName, string UserLoginID)
        {
            // A failed lookup does not throw here, so check LayerID for -1 after using this
            // constructor.
            LoadUserLayerInfoByLayerName(LayerEnName, UserLoginID);
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public MapUserLayerInfo()
        {
            // The object has no database row yet, so the first save will INSERT.
            m_IsNewObject = true;
        }


        /// <summary>
        /// 图层ID
        /// </summary>
        public int LayerID
        {
            get { return m_LayerID; }
        }

        /// <summary>
        /// 用户LoginID
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string UserLoginID
        {
            get { return m_UserLoginID; }
        }


        /// <summary>
        /// 图层英文名
        /// </summary>
        public string LayerEnName
        {
            get { return m_LayerEnName; }
        }

        /// <summary>
        /// 图层中文名
        /// </summary>
        public string LayerChName
        {
            get { return m_LayerChName; }
        }

        /// <summary>
        /// 图层的自定义名称
        /// </summary>
        public string LayerCustomName
        {
            get { return m_LayerCustomName; }
        }

        /// <summary>
        /// 图层渲染类Enum类型
        /// </summary>
        public EnumRendererType FeatRendererType
        {
            get { return m_FeatRendererType; }
            // This setter does not raise m_FeldHasUpdate, and a later save replaces the value with
            // the type derived from the renderer itself.
            set { m_FeatRendererType = value; }
        }

        /// <summary>
        /// 图层显示排序
        /// </summary>
        public short LayerShowOrder
        {
            get { return m_LayerShowOrder; }
            set
            {
                m_LayerShowOrder = value;
                // Marks the object dirty so the next UpdateLayerInfoToSDE call writes it. The same
                // pattern applies to every setter below that sets this flag.
                m_FeldHasUpdate = true;
            }
        }

        /// <summary>
        /// 图层的渲染类型
        /// </summary>
        public esriGeometryType LayerShapeType
        {
            get { return m_LayerShapeType; }
        }

        /// <summary>
        /// 方便导出数据库时使用
        /// </summary>
        public esriFeatureType LayerFeatureType
        {
            get { return m_LayerFeatureType; }
        }

        /// <summary>
        /// 图层渲染器
        /// </summary>
        public IFeatureRenderer LayerRender
        {
            get
            {
                return m_pFeatRenderer;
            }
            set
            {
                m_pFeatRenderer = value;
                // The type is derived from the renderer object, so the renderer and its type can't
                // drift apart when assigned through this property.
                m_FeatRendererType = MapLayerAOUtil.GetRendererTypeByRendererObject(m_pFeatRenderer);
                m_FeldHasUpdate = true;
            }
        }
        /// <summary>
        /// 图层标记属性
        /// </summary>
        public IAnnotateLayerProperties LayerLabelProp
        {
            get
            {
                return m_pLayerLabelProp;
            }
            set
            {
                m_pLayerLabelProp = value;
                m_FeldHasUpdate = true;
            }
        }

        /// <summary>
        /// 图层最大显示比例
        /// </summary>
        public double LayerMaxShowScale
        {
            get { return m_LayerMaxShowScale; }
            set
            {
                m_LayerMaxShowScale = value;
                m_FeldHasUpdate = true;
            }
        }

        /// <summary>
        /// 图层最小显示比例
        /// </summary>
        public double LayerMinShowScale
        {
            get { return m_LayerMinShowScale; }
            set
            {
                m_LayerMinShowScale = value;
                m_FeldHasUpdate = true;
            }
        }


        /// <summary>
        /// 图层显示导航
        /// </summary>
        public bool LayerShowNavigate
        {
            get { return m_ShowNavigate; }
            set
            {
                m_ShowNavigate = value;
                m_FeldHasUpdate = true;
            }
        }

        /// <summary>
        /// Read-only. Only the two load methods set it, and UpdateLayerInfoToSDE does not persist
        /// it.
        /// </summary>
        public bool LayermShowUIControl
        {
            get  { return m_ShowUIControl; }
        }

       
        /// <summary>
        /// 过滤表达式，缺省为空
        /// </summary>
        public string FilterExpress
        {
            get { return m_FilterExpress; }
        }

        /// <summary>
        /// 图层透明度
        /// </summary>
        public int LayerTransparency
        {
            get
            {
                return m_LayerTransparency;
            }
            set
            {
                m_LayerTransparency = value;
                m_FeldHasUpdate = true;
            }
        }

        /// <summary>
        /// 图层字段显示信息
        /// </summary>
        public ListDictionary LayerFieldsInfo
        {
            get { return m_LayerFieldsInfo; }
        }

        /// <summary>
        /// 是否是公有层
        /// </summary>
        public bool IsPublic
        {
            get { return m_IsPublic; }
        }

        /// <summary>
        /// 地图层信息是否更新
        /// </summary>
        public bool FeldHasUpdate
        {
            get { return m_FeldHasUpdate; }
            // Public so a caller can force a save or discard pending changes. UpdateLayerInfoToSDE
            // returns false at once while this is false.
            set { m_FeldHasUpdate = value; }
        }

        /// <summary>
        /// 通过图层名，显示读取图层信息
        /// </summary>
        /// <param name="LayerEnName">图层英文名</param>
        /// <param name="UserLoginID">用户登录名</param>
        public bool LoadUserLayerInfoByLayerName(string LayerEnName, string UserLoginID)
        {
            try
            {

                // Loading from the database means any later save is an UPDATE of the existing
                // per-user row.
                m_IsNewObject = false;
                m_UserLoginID = UserLoginID;
                string sdeConn = SystemConfig.MSRPBaseConfig.Instance.MSRPSdeDBConnString;
                using (SqlConnection con = new SqlConnection(sdeConn))
                {
                    string strSql = "";

                    // Table names are resolved at run time and concatenated into the SQL, while
                    // all row values travel as parameters.
                    string sLayerTableName = ZipName.ZipClassName.GetLayerFullName(ZipName.EnumLayerName.sdeLayerMapLayerInfo);
                    string sLayerUserInfoTableName = ZipName.ZipClassName.GetLayerFullName(ZipName.EnumLayerName.sdeLayerUSERLAYERINFO);
                    DataTable pAllLayerFieldInfoTable = MapLayerDBUtil.GetAllLayerFieldInfoTable(ZipName.ZipClassName.CurRegionCode,                        
                                                        ZipName.ZipClassName.GroupCode,ZipName.ZipClassName.MineCode);


                    //无论是否系统管理员，均取系统的最新的图层信息
                    if (MapLayerDBUtil.CurUserIsDefaultUser(UserLoginID))
                    {
                        // The default user reads the shared layer settings for the current region,
                        // group and mine. Both queries list the same 17 columns in the same order,
                        // so the reader indices below work for either branch.
                        strSql = "SELECT LayerID,LayerEnName,LayerChName,LayerShowOrder,LayerType,LayerMaxShowScale,LayerMinShowScale,"
                          + "LayerRendererType,LayerRenderer,LayerLabelProp,ShowNavigate,IsPublic,LayerCustomName,ShowUIControl,DefaultFilter,DefaultLayerTransparency,FeatureType FROM "
                          + sLayerUserInfoTableName + " WHERE RegionCode=@RegionCode AND GroupCode=@GroupCode AND MineCode=@MineCode AND LayerEnName=@LayerEnName";
                    }
                    else
                    {
                        string strUserTableName = ZipName.ZipClassName.GetLayerFullName(ZipName.EnumLayerName.sdeLayerUserLayerInfo, ZipName.EnumGeometryType.NoGeometry);
                        // Other users get layer identity fields from the shared table (A) and
                        // display settings from their own rows (B). With no B row for this user
                        // and layer, the join yields nothing and the method returns false.
                        strSql = "SELECT A.LayerID,A.LayerEnName,A.LayerChName,B.LayerShowOrder,A.LayerType,B.LayerMaxShowScale,B.LayerMinShowScale,"
                             + "B.LayerRendererType,B.LayerRenderer,B.LayerLabelProp,B.ShowNavigate,A.IsPublic,A.LayerCustomName,A.ShowUIControl,A.DefaultFilter,B.LayerTransparency,A.FeatureType  FROM "
                             + sLayerUserInfoTableName + " A," + strUserTableName + " B WHERE B.LayerID=A.LayerID AND B.UserID=@UserID AND A.LayerEnName=@LayerEnName";
                    }
                    con.Open();
                    SqlCommand theCommand = new SqlCommand(strSql, con);
                    // All five parameters are added for either query, and null values become empty
                    // strings so a parameter is never left without a value.
                    theCommand.Parameters.AddWithValue("@RegionCode", ZipName.ZipClassName.CurRegionCode ?? string.Empty);
                    theCommand.Parameters.AddWithValue("@GroupCode", ZipName.ZipClassName.GroupCode ?? string.Empty);
                    theCommand.Parameters.AddWithValue("@MineCode", ZipName.ZipClassName.MineCode ?? string.Empty);
                    theCommand.Parameters.AddWithValue("@UserID", UserLoginID ?? string.Empty);
                    theCommand.Parameters.AddWithValue("@LayerEnName", LayerEnName ?? string.Empty);
                    SqlDataReader theReader = theCommand.ExecuteReader();
                    // Only the first matching row is used, and any further rows are ignored.
                    if (theReader.Read())
                    {
                        m_LayerID = theReader.GetInt32(0);
                        // Column 1 is not read. The name passed in is stored instead.
                        m_LayerEnName = LayerEnName;
                        m_LayerChName = theReader.GetString(2);
                        m_LayerShowOrder = theReader.IsDBNull(3) ? (Int16)0 : theReader.GetInt16(3);
                        m_LayerShapeType = (esriGeometryType)(theReader.IsDBNull(4) ? 0 : theReader.GetInt32(4));
                        // A null scale falls back to 1.0 for the maximum and 50000.0 for the
                        // minimum. Stored decimals are converted to double.
                        m_LayerMaxShowScale = theReader.IsDBNull(5) ? 1.0 : Convert.ToDouble(theReader.GetDecimal(5));
                        m_LayerMinShowScale = theReader.IsDBNull(6) ? 50000.0 : Convert.ToDouble(theReader.GetDecimal(6));
                        // The stored type is read as a 16-bit value. A null type falls back to
                        // SimpleRenderer before the blob is deserialized with it.
                        m_FeatRendererType = (EnumRendererType)(theReader.IsDBNull(7) ? (int)EnumRendererType.SimpleRenderer : theReader.GetInt16(7));
                        byte[] bytesRender = theReader.GetValue(8) as byte[];
                        // The blob may be null when the column is null, because the 'as' cast then
                        // yields null. The renderer type from column 7 tells the helper how to
                        // rebuild the object.
                        m_pFeatRenderer = MapLayerAOUtil.LoadFeatureRendererFromBold(bytesRender, m_FeatRendererType);

                        // With no usable stored renderer, a simple renderer with a default symbol
                        // for the geometry type is built, and the object is marked dirty so the
                        // next save stores it.
                        if (m_pFeatRenderer == null)
                        {
                            m_FeatRendererType = EnumRendererType.SimpleRenderer;
                            m_pFeatRenderer = new SimpleRendererClass();
                            ISimpleRenderer pSimpleRenderer = m_pFeatRenderer as ISimpleRenderer;
                            pSimpleRenderer.Symbol = LayerSymbolBuilder.GetDefaultSymbolByLayerShapeType(m_LayerShapeType);
                            m_FeldHasUpdate = true;
                        }
                        byte[] bytesLabelProp = theReader.GetValue(9) as byte[];
                        // The label properties follow the same pattern: deserialize the blob, and
                        // if that yields null, build defaults from the shape type and mark the
                        // object dirty.
                        m_pLayerLabelProp = MapLayerAOUtil.LoadLayerLabelPropFromBlod(bytesLabelProp);

                        if (m_pLayerLabelProp == null)
                        {
                            m_pLayerLabelProp = LayerLabelPropBuilder.GetLabelPropByShapeType(m_LayerShapeType);
                            m_FeldHasUpdate = true;
                        }

                        if (!theReader.IsDBNull(10)) m_ShowNavigate = theReader.GetBoolean(10);
                        else m_ShowNavigate = false;
                        
                        // Null flags default to false here, while a null ShowUIControl in column
                        // 13 defaults to true.
                        m_IsPublic = theReader.IsDBNull(11)?false:theReader.GetBoolean(11);
                        // Column 2 is read without a null check, so a null Chinese name throws
                        // and the catch block resets the object.
                        m_LayerCustomName = theReader.IsDBNull(12) ? "" : theReader.GetString(12);

                        m_ShowUIControl = theReader.IsDBNull(13) ? true : theReader.GetBoolean(13);
                        //过滤表达式
                        string strFilterExpress = theReader.IsDBNull(14) ? string.Empty : theReader.GetString(14); //过滤表达式

                        //替换专题过滤表达式
                        if (!string.IsNullOrEmpty(strFilterExpress))
                            strFilterExpress = ReplaceFilterExpress(strFilterExpress,UserLoginID);
                          
                        // The stored filter is kept with the current user's code already
                        // substituted, so the value returned by FilterExpress is user-specific.
                        m_FilterExpress = strFilterExpress;
                        m_LayerTransparency = theReader.IsDBNull(15) ? 0 : theReader.GetInt32(15);

                        m_LayerFeatureType = (esriFeatureType)(theReader.IsDBNull(16) ? (int)esriFeatureType.esriFTSimple : theReader.GetInt32(16));
                        // Field display info is fetched separately by layer name, after the main
                        // row has been read.
                        m_LayerFieldsInfo = MapLayerDBUtil.GetLayerFieldInfo(m_LayerEnName);
                    }
                    else
                    {
                        //说明用户队图层没进行过任何设置
                        m_LayerID = -1;
                        // On no matching row the identity and display fields are reset, so LayerID
                        // -1 and an empty name signal "no settings". The method returns false
                        // without logging.
                        m_LayerEnName = "";
                        m_LayerChName = "";
                        m_LayerShowOrder = 0;
                        m_LayerShapeType = esriGeometryType.esriGeometryNull;
                        m_LayerMaxShowScale = 0.0;
                        m_LayerMinShowScale = 0.0;
                        m_FeatRendererType = EnumRendererType.InvalidRenderer;
                        m_pFeatRenderer = null;
                        m_pLayerLabelProp = null;
                        m_LayerFieldsInfo = null;
                        m_FilterExpress = string.Empty;
                        m_LayerTransparency = 0;
                        return false;
                    }
                }
                return true;

            }          
            catch (Exception ex)
            {
                // Any exception resets most fields and logs the error. Fields not listed here,
                // such as the custom name and flags, keep whatever values were read before the
                // failure.
                m_LayerID = -1;
                m_LayerEnName = "";
                m_LayerChName = "";
                m_LayerShowOrder = 0;
                m_LayerShapeType = esriGeometryType.esriGeometryNull;
                m_LayerMaxShowScale = 0.0;
                m_LayerMinShowScale = 0.0;
                m_FeatRendererType = EnumRendererType.InvalidRenderer;
                m_pFeatRenderer = null;
                m_pLayerLabelProp = null;
                m_LayerFieldsInfo = null;
                m_FilterExpress = string.Empty;
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }
       

        /// <summary>
        /// 从给定的参数中加载图层信息
        /// </summary>
        /// <param name="LayerEnName">图层英文名</param>
        public bool LoadUserLayerInfoFromParam(string UserLoginID,int LayerID, 
            string LayerEnName, string LayerChName, 
            string LayerCustomName,
            esriGeometryType LayerShapeType,
            esriFeatureType LayerFeatureType,
            short LayerShowOrder, 
            double LayerMaxShowScale,
            double LayerMinShowScale, 
            bool ShowNavigate,
            EnumRendererType FeatRendererType, 
            IFeatureRenderer pLayerRender,
            IAnnotateLayerProperties pLayerLabelProp, 
            ListDictionary LayerFieldsInfo, 
            bool IsNewObject,
            bool IsPublic,
            bool LayerShowUIControl,
            string FilterExpress,
            int LayerTransparency)
        {
            try
            {
                // The caller decides whether the next save inserts or updates. A new object is
                // marked dirty at once, so it will be inserted even without further edits.
                m_IsNewObject = IsNewObject;
                if (IsNewObject) m_FeldHasUpdate = true;
                else m_FeldHasUpdate = false;

                m_UserLoginID = UserLoginID;
                m_LayerID = LayerID;
                m_LayerEnName = LayerEnName;
                m_LayerChName = LayerChName;
                m_LayerCustomName = LayerCustomName;
                m_LayerShapeType = LayerShapeType;
                m_LayerFeatureType = LayerFeatureType;
                m_LayerShowOrder = LayerShowOrder;
                m_LayerMaxShowScale = LayerMaxShowScale;
                m_LayerMinShowScale = LayerMinShowScale;
                m_ShowNavigate = ShowNavigate;
                m_LayerTransparency = LayerTransparency;

                //如果是空的，就利用图层类型创建默认的显示风格
                if (pLayerRender == null)
                {
                    // A null renderer is replaced by a default simple renderer for the shape type,
                    // ignoring the FeatRendererType argument, and the object is marked dirty.
                    m_FeatRendererType = EnumRendererType.SimpleRenderer;
                    m_pFeatRenderer = new SimpleRendererClass();
                    ISimpleRenderer pSimpleRenderer = m_pFeatRenderer as ISimpleRenderer;
                    pSimpleRenderer.Symbol = LayerSymbolBuilder.GetDefaultSymbolByLayerShapeType(m_LayerShapeType);
                    m_FeldHasUpdate = true;
                }
                else
                {
                    // A supplied renderer is trusted together with the supplied type, and no
                    // consistency check is made between them.
                    m_FeatRendererType = FeatRendererType;
                    m_pFeatRenderer = pLayerRender;
                }
                m_pLayerLabelProp = pLayerLabelProp;

                // A null label argument gets defaults from the shape type, which also forces a
                // later save.
                if (m_pLayerLabelProp == null)
                {
                    m_pLayerLabelProp = LayerLabelPropBuilder.GetLabelPropByShapeType(m_LayerShapeType);
                    m_FeldHasUpdate = true;
                }

                m_LayerFieldsInfo = LayerFieldsInfo;
                m_IsPublic = IsPublic;
                m_ShowUIControl = LayerShowUIControl;
                m_FilterExpress = FilterExpress;
            
                return true;
            }
            catch (Exception ex)
            {
                // After an exception the object is treated as new and clean, with LayerID -1, and
                // the failure is logged. Other fields keep whatever was assigned before the throw.
                m_IsNewObject = true;
                m_FeldHasUpdate = false;
                m_UserLoginID = "";
                m_LayerID = -1;
                m_LayerFieldsInfo = null;
                m_LayerTransparency = 0;
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新或插入图层属性到SDE,并更新标志位
        /// </summary>
        public bool UpdateLayerInfoToSDE()
        {
            // Nothing changed, so no connection is opened and false is returned. A false result
            // therefore means either "nothing to save" or "save failed".
            if (!m_FeldHasUpdate) return false;
            try
            {
                string sdeConn = SystemConfig.MSRPBaseConfig.Instance.MSRPSdeDBConnString;
                int iAffectedCount = 0;
                using (SqlConnection con = new SqlConnection(sdeConn))
                {
                    string strSql = "";
                    // Serializing also reports the renderer type through the out parameter, which
                    // is what gets stored in LayerRendererType.
                    byte[] bytesRender = MapLayerAOUtil.SaveFeatureRendererToBold(m_pFeatRenderer, out m_FeatRendererType);
                    
                    //如果是专题图的渲染方式,且不包含实质的符号定义
                    if (bytesRender==null || bytesRender.Length == 0)
                    {
                        // An empty or null blob makes the renderer be replaced by a default simple
                        // renderer, which is serialized again. The in-memory renderer changes too,
                        // so the object matches what is stored.
                        m_FeatRendererType = EnumRendererType.SimpleRenderer;
                        m_pFeatRenderer = new SimpleRendererClass();
                        ISimpleRenderer pSimpleRenderer = m_pFeatRenderer as ISimpleRenderer;
                        pSimpleRenderer.Symbol = LayerSymbolBuilder.GetDefaultSymbolByLayerShapeType(m_LayerShapeType);
                        //重新获取二进制流
                        bytesRender = MapLayerAOUtil.SaveFeatureRendererToBold(m_pFeatRenderer, out m_FeatRendererType);
                    }


                    // Label properties are serialized the same way, and an empty result is rebuilt
                    // from the shape type before the write.
                    byte[] bytesLabelProp = MapLayerAOUtil.SaveLayerLabelPropToBlod(m_pLayerLabelProp);

                    if (bytesLabelProp==null || bytesLabelProp.Length == 0)
                    {
                        m_pLayerLabelProp = LayerLabelPropBuilder.GetLabelPropByShapeType(m_LayerShapeType);
                        bytesLabelProp = MapLayerAOUtil.SaveLayerLabelPropToBlod(m_pLayerLabelProp);
                    }

                    con.Open();
                    string strUserTableName = ZipName.ZipClassName.GetLayerFullName(ZipName.EnumLayerName.sdeLayerUserLayerInfo, ZipName.EnumGeometryType.NoGeometry);
                    //这种情况下就是新创建的对象了
                    if (m_IsNewObject)
                    {
                        // Only display columns go to the per-user table. Identity fields, the
                        // filter, IsPublic and ShowUIControl are never written by this method.
                        strSql = "INSERT INTO "+strUserTableName+"(UserID,LayerID,LayerShowOrder,LayerMaxShowScale,LayerMinShowScale,"
                                + "ShowNavigate,LayerRendererType,LayerRenderer,LayerLabelProp,LayerTransparency) "
                                + "VALUES(@UserID,@LayerID,@LayerShowOrder,@LayerMaxShowScale,@LayerMinShowScale,"
                                + "@ShowNavigate,@LayerRendererType,@LayerRenderer,@LayerLabelProp,@LayerTransparency)";
                    }
                    else
                    {   
                         // The UPDATE is keyed on UserID and LayerID. If no row matches, zero rows
                         // are affected and the method returns false.
                         strSql = "UPDATE " + strUserTableName + " SET LayerShowOrder=@LayerShowOrder,LayerMaxShowScale=@LayerMaxShowScale,LayerMinShowScale=@LayerMinShowScale,"
                          + "ShowNavigate=@ShowNavigate,LayerRendererType=@LayerRendererType,LayerRenderer=@LayerRenderer,LayerLabelProp=@LayerLabelProp,LayerTransparency=@LayerTransparency  "
                          + "WHERE UserID=@UserID AND LayerID=@LayerID";
                    }
                    SqlCommand pComm = new SqlCommand(strSql, con);
                    pComm.Parameters.Add("@LayerID", SqlDbType.Int);
                    pComm.Parameters.Add("@LayerShowOrder", SqlDbType.SmallInt);
                    pComm.Parameters.Add("@LayerMaxShowScale", SqlDbType.Decimal);
                    pComm.Parameters.Add("@LayerMinShowScale", SqlDbType.Decimal);
                    pComm.Parameters.Add("@ShowNavigate", SqlDbType.Bit);
                    pComm.Parameters.Add("@LayerRendererType", SqlDbType.SmallInt);
                    pComm.Parameters.Add("@LayerRenderer", SqlDbType.Image);
                    pComm.Parameters.Add("@LayerLabelProp", SqlDbType.Image);
                    pComm.Parameters.Add("@LayerTransparency", SqlDbType.Int);
                    // Both branches of the condition yield m_UserLoginID, because the UserLoginID
                    // property returns that field. A null ID is sent as an empty string.
                    pComm.Parameters.AddWithValue("@UserID", (m_IsNewObject ? m_UserLoginID : UserLoginID) ?? string.Empty);
                    pComm.Parameters["@LayerID"].Value = m_LayerID;
                    pComm.Parameters["@LayerShowOrder"].Value = m_LayerShowOrder;
                    pComm.Parameters["@LayerMaxShowScale"].Value = m_LayerMaxShowScale;
                    pComm.Parameters["@LayerMinShowScale"].Value = m_LayerMinShowScale;
                    pComm.Parameters["@ShowNavigate"].Value = m_ShowNavigate;
                    // The enum is stored as a 16-bit value to match the SmallInt parameter and the
                    // GetInt16 read in LoadUserLayerInfoByLayerName.
                    pComm.Parameters["@LayerRendererType"].Value = Convert.ToInt16(m_FeatRendererType);
                    pComm.Parameters["@LayerRenderer"].Value = bytesRender;
                    pComm.Parameters["@LayerLabelProp"].Value = bytesLabelProp;
                    pComm.Parameters["@LayerTransparency"].Value = m_LayerTransparency;
                    // The same parameter set serves both statements, because INSERT and UPDATE use
                    // the same ten names.
                    iAffectedCount = pComm.ExecuteNonQuery();
                }
                // The flags are cleared whenever the command ran without throwing, even if it
                // affected zero rows. A repeated call will then return false without writing.
                m_FeldHasUpdate = false;
                m_IsNewObject = false;
                // For example, an UPDATE matching one row returns true, and one matching none
                // returns false.
                return iAffectedCount != 0;

            }
            catch (Exception ex)
            {
                // On failure m_FeldHasUpdate and m_IsNewObject stay as they were, so calling again
                // retries the same INSERT or UPDATE.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }

        }
        /// <summary>
        /// 过滤表达式替换相当于
        /// </summary>
        public static string ReplaceFilterExpress(string strSrcExpress,string UserLoginID)
        {
            try
            {
                //目前约定符号是如果出现了 'CurrentUserCode' ，则替换掉
                string strTempSign = "'CurrentUserCode'".ToUpper();
                // The token is matched without regard to case, because both sides are upper-cased
                // before the Contains test.
                if (strSrcExpress.ToUpper().Contains(strTempSign))
                {
                    // Single quotes in the login are doubled so it stays inside one SQL string
                    // literal. For example, "owner = 'currentusercode'" with login ab'c gives
                    // "OWNER = 'ab''c'". Text outside the inserted login comes back upper-cased.
                    string strDstExpress =strSrcExpress.ToUpper().Replace(strTempSign, "'"+(UserLoginID ?? string.Empty).Replace("'", "''")+"'");
                    return strDstExpress;
                }
                //没出现返回原样
                return strSrcExpress;
            }
            catch (Exception)
            {
                // Any error returns the input unchanged, so the caller always gets a usable string
                // and never an exception.
                return strSrcExpress;
            }
            
        }
    }
    
}
