/*
 * Reads and writes map-layer configuration in the SQL Server database named by
 * MSRPBaseConfig.Instance.MSRPSdeDBConnString, and fills WinForms TreeViews from it. Table names
 * come from ZipClassName.GetLayerFullName, and many queries filter by ZipClassName's current
 * region, group and mine codes, which SaveUserLayerSettingFromDefault switches for a while and
 * then restores. Default per-layer display settings, holding serialized renderer and label blobs,
 * are built for the default user and copied into each user's settings. Field info is returned as
 * ListDictionary objects keyed by upper-case field name plus "_0" or "_1". Tree nodes take their
 * icons from the static LayerImageList, which the static constructor fills. Most methods catch
 * every exception, log it and return a sentinel such as "", -1, false or null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 地图应用系统图层管理辅助类
    /// </summary>
    public static class MapLayerDBUtil
    {
        #region 公共常数

        /// <summary>
        /// 系统管理员部门名称
        /// </summary>
        public const string CSysAdmin_GroupName = "系统管理员";

        /// <summary>
        /// 数据库管理员部门名称
        /// </summary>
        public const string CDBAdmin_GroupName = "数据库管理员";

        /// <summary>
        /// 默认用户用户名
        /// </summary>
        public const string CDefault_UserName = "默认用户";

        /// <summary>
        /// MSRPEWS系统名称
        /// </summary>
        public const string CEWS_SystemName = "MSRPEWS";

        /// <summary>
        /// 默认用户登录名
        /// </summary>
        public const string CDefault_UserLoginID = "default";

        /// <summary>
        /// 默认用户登录名
        /// </summary>
        public const string CDefault_UserLoginName = "default";

        /// <summary>
        /// 公共数据集名称
        /// </summary>
        public const string CPublic = "public";

        /// <summary>
        /// 公共数据集别名
        /// </summary>
        public const string CPublicAliasName = "公共图层";

        /// <summary>
        /// 个性数据集名称
        /// </summary>
        public const string CPivate = "private";

        /// <summary>
        /// 基本地图操作模块名称
        /// </summary>
        public const string CBasicOperateModelName = "基本地图操作";

        /// <summary>
        /// 图层最大显示比例
        /// </summary>
        public const double CLayerMaxShowScale = 1d;

        /// <summary>
        /// 图层最小显示比例
        /// </summary>
        public const double CLayerMinShowScale = 100000d;

        /// <summary>
        /// 当前用户编码过滤占位符
        /// </summary>
        public const string CUserCodeFilterStub = "'CurrentUserCode'";
        #endregion

        #region 系统配置函数

        /// <summary>
        /// 获取默认用户LoginID
        /// </summary>
        /// <returns>默认用户LoginID</returns>
        public static string GetDefaultUserLoginID()
        {
            // Looks up the default user's LoginID with one query per call. CurUserIsDefaultUser
            // calls it on every check, so each check costs a database round trip.
            try
            {
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    // The table name is resolved against the current ZipClassName context, so the
                    // lookup follows whichever region, group and mine is active.
                    string strDefaultUserLoginIDTable = ZipClassName.GetLayerFullName(EnumLayerName.DepartmentLoginInfo);
                    // The name literal is the same text as CDefault_UserName. If that constant
                    // changes, this query no longer finds the row.
                    string strSQLCommand = "SELECT LoginID FROM " + strDefaultUserLoginIDTable + " WHERE NAME='默认用户'";
                    dbconn.Open();
                    SqlCommand cmdGetDefaultUserLoginID = new SqlCommand(strSQLCommand, dbconn);
                    // When no row matches, ExecuteScalar yields null and ToString throws. The
                    // catch below then logs the exception and returns an empty string.
                    return cmdGetDefaultUserLoginID.ExecuteScalar().ToString();
                }
            }
            catch (Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                // An empty result makes CurUserIsDefaultUser match only null or empty IDs, so a
                // failed lookup treats every real login as a non-default user.
                return "";
            }
        }

        /// <summary>
        /// 检测给定用户是否是默认用户
        /// </summary>
        /// <param name="UserLoginID">用户登录名</param>
        /// <returns>如果是默认用户则返回true</returns>
        public static bool CurUserIsDefaultUser(string UserLoginID)
        {
            // A null or empty ID also counts as the default user.
            if (string.IsNullOrEmpty(UserLoginID) || UserLoginID.ToUpper() == GetDefaultUserLoginID().ToUpper())
                return true;
            else
                return false;
        }

        /// <summary>
        /// 获取给定子系统名称的子系统ID
        /// </summary>
        /// <param name="SubSystemName">子系统名称</param>
        /// <returns>如果未发现则返回-1</returns>
        public static short GetSubSystemID(string SubSystemName)
        {
            // Resolves a subsystem name to its SubSystemID with a parameterized query. A null name
            // is sent as an empty string.
            try
            {
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string tblSubSystemInfo = ZipClassName.GetLayerFullName(EnumLayerName.SubSystemInfo);
                    string strSql = "SELECT SubSystemID FROM " + tblSubSystemInfo + " WHERE SubSystemName=@SubSystemName";
                    SqlCommand cmdSubSysID = new SqlCommand(strSql, dbconn);
                    cmdSubSysID.Parameters.AddWithValue("@SubSystemName", SubSystemName ?? "");
                    dbconn.Open();
                    // ExecuteScalar returns null when no row matches. Convert.ToInt16 maps a null
                    // object to 0, so -1 comes back only when an exception is thrown, such as a
                    // connection failure or a value outside the Int16 range.
                    object objSubSystemID = cmdSubSysID.ExecuteScalar();
                    // The explicit Close runs before the conversion. The using block would dispose
                    // the connection anyway.
                    dbconn.Close();
                    return Convert.ToInt16(objSubSystemID);
                }
            }
            catch (Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return -1;
            }
        }

        /// <summary>
        /// 保留原有的图层配置信息并将其它图层的默认配置信息保存到数据库中
        /// </summary>
        /// <param name="bMatchOldSetting">是否根据原有设置进行匹配</param>
        /// <returns>如果成功则返回true</returns>
        public static bool SaveAllLayerInfoInitSettingToSde(bool bMatchOldSetting)
        {
            // Creates a DefaultUserLayerSetting row for every base layer that has none yet. Each
            // new row gets a simple renderer and label properties derived from the layer's
            // geometry type. Returns false after logging on any error.
            try
            {
                string tblLayerInfo = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerInfo);
                string tblDefaultUserLayerSetting = ZipClassName.GetLayerFullName(EnumLayerName.DefaultUserLayerSetting);
                string tblLayerBaseInfo = ZipClassName.GetLayerFullName(EnumLayerName.MapLayerBaseInfo);
                string tblLayerFieldInfo = ZipClassName.GetLayerFullName(EnumLayerName.MapLayerFieldInfo);
                string tblUseSymbol = ZipClassName.GetLayerFullName(EnumLayerName.MapSymbolInfo);

                // Two connections are opened because cmd1 keeps a SqlDataReader open across the
                // loop while cmd2 executes the inserts. A single connection without multiple
                // active result sets cannot run a second command while a reader is open.
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    using (SqlConnection dbconn2 = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                    {
                        SqlCommand cmd1 = new SqlCommand();
                        cmd1.Connection = dbconn;
                        dbconn.Open();

                        SqlCommand cmd2 = new SqlCommand();
                        cmd2.Connection = dbconn2;
                        dbconn2.Open();

                        string strSql = "";
                        XMLAOSymbolInfoCollection SYMBOLINFOCOLL;
                        // The symbol collection is loaded once before the loop. Each row then
                        // looks up its PrefabSymbolName in it instead of querying per layer.
                        SYMBOLINFOCOLL = XMLSymbolUtil.LoadXMLAOSymbolInfoCollectFromDB(0);

                        // Without matching, every existing default setting is deleted, so the
                        // select below finds all base layers and regenerates them.
                        if (!bMatchOldSetting)
                        {
                            strSql = "DELETE FROM " + tblDefaultUserLayerSetting;
                            cmd2.CommandText = strSql;
                            cmd2.ExecuteNonQuery();
                        }

                        // This cleanup always runs. It removes default rows whose LayerCustomName
                        // no longer exists in the base layer table, so orphan settings disappear
                        // in both modes.
                        strSql = "DELETE FROM " + tblDefaultUserLayerSetting + " WHERE LayerCustomName NOT IN " + " (SELECT LayerCustomName FROM " + tblLayerBaseInfo + ")";
                        cmd2.CommandText = strSql;
                        cmd2.ExecuteNonQuery();

                        // Selects base layers that still lack a default row. HasNameField counts
                        // field-info rows named 'Name' for the same custom name, layer type and
                        // public flag; 0 means no label field. The ordering only decides the
                        // insertion order.
                        strSql = "SELECT A.LayerCustomName,A.LayerType,A.IsPublic,A.DefaultOrder,A.PrefabSymbolName," +
                     " HasNameField=(SELECT COUNT(*) FROM " + tblLayerFieldInfo + " WHERE LayerCustomName=A.LayerCustomName " +
                     "     AND LayerType=A.LayerType AND IsPublic=A.IsPublic AND FieldName='Name') FROM " + tblLayerBaseInfo + " A " +
                     "WHERE LayerCustomName NOT IN (SELECT LayerCustomName FROM " + tblDefaultUserLayerSetting + ") ORDER BY IsPublic,LayerType DESC";
                        cmd1.CommandText = strSql;

                        SqlDataReader dr = cmd1.ExecuteReader();

                        // Custom name of the CoalTopLimitSurface polygon layer. That one layer
                        // always gets the default symbol for its shape type, even when a prefab
                        // symbol name is stored for it.
                        string strLayerCustomNameTmp = ZipClassName.GetLayerCustomName(
                            ZipClassName.GetLayerShortName(EnumLayerName.CoalTopLimitSurface, EnumGeometryType.Polygon), true);

                        // The insert command text and typed parameters are set once. Each loop
                        // pass below only overwrites the parameter values before executing.
                        strSql = "INSERT INTO " + tblDefaultUserLayerSetting + "(LayerCustomName,IsPublic,DefaultLayerShowOrder,DefaultLayerMaxShowScale," +
                            "DefaultLayerMinShowScale,DefaultShowNavigate,DefaultLayerRendererType,DefaultLayerRenderer,DefaultLayerLabelProp) " +
                            "VALUES(@LayerCustomName,@IsPublic,@LayerShowOrder,@LayerMaxShowScale,@LayerMinShowScale,@ShowNavigate," +
                            "@LayerRendererType,@LayerRenderer,@LayerLabelProp)";
                        cmd2.CommandText = strSql;

                        cmd2.Parameters.Clear();
                        // The Parameters["..."] lookups in the loop use exactly these names, so
                        // renaming one here requires the same change below.
                        cmd2.Parameters.Add("LayerCustomName", SqlDbType.VarChar);
                        cmd2.Parameters.Add("IsPublic", SqlDbType.Bit);
                        cmd2.Parameters.Add("LayerShowOrder", SqlDbType.SmallInt);
                        cmd2.Parameters.Add("LayerMaxShowScale", SqlDbType.Decimal);
                        cmd2.Parameters.Add("LayerMinShowScale", SqlDbType.Decimal);
                        cmd2.Parameters.Add("ShowNavigate", SqlDbType.Bit);
                        cmd2.Parameters.Add("LayerRendererType", SqlDbType.SmallInt);
                        // The renderer and label properties go into the image columns as the byte
                        // arrays produced by MapLayerAOUtil.
                        cmd2.Parameters.Add("LayerRenderer", SqlDbType.Image);
                        cmd2.Parameters.Add("LayerLabelProp", SqlDbType.Image);

                        while (dr.Read())
                        {
                            string strLayerCustomName = dr.GetString(0);
                            // LayerType holds an esriGeometryType value stored as an int, and it
                            // drives both the default symbol and the label builder.
                            esriGeometryType LayerShapeType = (esriGeometryType)dr.GetInt32(1);
                            bool IsPublicLayer = dr.GetBoolean(2);
                            // A NULL DefaultOrder becomes 0. A NULL PrefabSymbolName becomes "",
                            // which selects the default symbol below.
                            short LayerShowOrder = (dr.IsDBNull(3) ? (short)0 : dr.GetInt16(3));
                            string strPrefabSymbolName = (dr.IsDBNull(4) ? "" : dr.GetString(4));
                            // Any positive count sets the flag, so a layer with a 'Name' field
                            // gets "[Name]" labels. A NULL count counts as no name field.
                            bool bHasNameField = (dr.IsDBNull(5) ? 0 : ((dr.GetInt32(5) > 0) ? 1 : 0)) == 1;

                            EnumRendererType RendererType;
                            IFeatureRenderer LayerRenderer;
                            // The comparison is case-insensitive, so a stored name differing only
                            // in case still takes the special branch.
                            if (strLayerCustomName.ToUpper() != strLayerCustomNameTmp.ToUpper())
                            {
                                RendererType = EnumRendererType.SimpleRenderer;
                                ISimpleRenderer rendTmp = new SimpleRendererClass();
                                ISymbol symbTmp = null;
                                if (strPrefabSymbolName == "")
                                    symbTmp = LayerSymbolBuilder.GetDefaultSymbolByLayerShapeType(LayerShapeType);
                                else
                                {
                                    // If the prefab name is absent from the collection or its
                                    // symbol object is null, the code falls back to the shape-type
                                    // default. An unknown name therefore never fails the insert.
                                    XMLAOSymbolInfo SYMBOLINFO = SYMBOLINFOCOLL[strPrefabSymbolName];
                                    if ((SYMBOLINFO != null) && (SYMBOLINFO.XMLSymbolObject != null))
                                        symbTmp = SYMBOLINFO.XMLSymbolObject;
                                    else
                                        symbTmp = LayerSymbolBuilder.GetDefaultSymbolByLayerShapeType(LayerShapeType);
                                }
                                rendTmp.Symbol = symbTmp;
                                LayerRenderer = (IFeatureRenderer)rendTmp;
                            }
                            else
                            {
                                // Both branches produce a SimpleRenderer. The only difference is
                                // that this one ignores the prefab symbol.
                                RendererType = EnumRendererType.SimpleRenderer;
                                ISimpleRenderer rendTmp = new SimpleRendererClass();
                                ISymbol symbTmp = LayerSymbolBuilder.GetDefaultSymbolByLayerShapeType(LayerShapeType);
                                rendTmp.Symbol = symbTmp;
                                LayerRenderer = (IFeatureRenderer)rendTmp;
                            }

                            // Label properties depend only on the shape type and whether a 'Name'
                            // field exists. With one, the label expression is "[Name]"; otherwise
                            // the builder's own default overload is used.
                            IAnnotateLayerProperties labelProp = null;
                            if (bHasNameField == true)
                                labelProp = LayerLabelPropBuilder.GetLabelPropByShapeType(LayerShapeType, "[Name]");
                            else
                                labelProp = LayerLabelPropBuilder.GetLabelPropByShapeType(LayerShapeType);

                            cmd2.Parameters["LayerCustomName"].Value = strLayerCustomName;
                            cmd2.Parameters["IsPublic"].Value = IsPublicLayer;
                            cmd2.Parameters["LayerShowOrder"].Value = LayerShowOrder;
                            // Every generated row gets the same constants: max scale 1, min scale
                            // 100000 and navigation off. Only the order, renderer and labels vary
                            // per layer.
                            cmd2.Parameters["LayerMaxShowScale"].Value = CLayerMaxShowScale;
                            cmd2.Parameters["LayerMinShowScale"].Value = CLayerMinShowScale;
                            cmd2.Parameters["ShowNavigate"].Value = false;
                            // The enum value is stored as smallint. LoadBaseLayerInfoToTreeView
                            // casts it back to EnumRendererType when reading.
                            cmd2.Parameters["LayerRendererType"].Value = Convert.ToInt16(RendererType);
                            cmd2.Parameters["LayerRenderer"].Value = MapLayerAOUtil.SaveFeatureRendererToBold(LayerRenderer);
                            cmd2.Parameters["LayerLabelProp"].Value = MapLayerAOUtil.SaveLayerLabelPropToBlod(labelProp);
                            cmd2.ExecuteNonQuery();
                        }
                        // Returns true even when no layer lacked a setting and nothing was
                        // inserted.
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // No transaction wraps the deletes and inserts, so rows written before an
                // exception stay in the table when false is returned.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return false;
            }
        }

        /// <summary>
        /// 将默认用户的图层信息配置同步到用户的登录名下
        /// </summary>
        /// <param name="UserLoginID">指定用户的登录名</param>
        /// <param name="bMatchOldSetting">是否根据原有设置进行匹配</param>
        /// <returns>如果成功则返回true</returns>
        public static bool SaveUserLayerSettingFromDefault(string UserLoginID, bool bMatchOldSetting)
        {
            // A null or empty login ID returns false before touching the database or the
            // ZipClassName context.
            if (string.IsNullOrEmpty(UserLoginID))
                return false;
            else
            {
                // bDefInit records whether the ZipClassName context was switched. The group and
                // mine codes are captured before the try block, so both the success path and the
                // catch can restore them.
                bool bDefInit = true;
                string strDefGroupCode = ZipClassName.GroupCode;
                string strDefMineCode = ZipClassName.MineCode;
                try
                {
                    // GetUserBaseInfo signals "not found" with an empty UserLoginID. That return
                    // happens before any context switch, so nothing needs restoring there.
                    UserBaseInfo ui = GetUserBaseInfo(UserLoginID);
                    if (ui.UserLoginID == "")
                        return false;

                    // If the user's region, group or mine differs from the current context,
                    // compared case-insensitively, ZipClassName is re-initialised to the user's
                    // group and mine. The table names and code parameters below then refer to the
                    // user's mine.
                    if ((ZipClassName.CurRegionCode.ToUpper() != ui.RegionCode.ToUpper()) ||
                        (ZipClassName.GroupCode.ToUpper() != ui.GroupCode.ToUpper()) || (ZipClassName.MineCode.ToUpper() != ui.MineCode.ToUpper()))
                    {
                        bDefInit = false;
                        ZipClassName.InitZipName(UserLoginID, ui.GroupCode, ui.MineCode);
                    }
                    else
                    {
                        bDefInit = true;
                    }

                    // Table names are resolved after the possible switch. Resolving them earlier
                    // would target the previous mine's tables.
                    string tblLayerInfo = ZipClassName.GetLayerFullName(EnumLayerName.MapLayerBaseInfo);
                    string tblLayerInfoEx = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerInfoEx);
                    string tblDefaultUserLayerSetting = ZipClassName.GetLayerFullName(EnumLayerName.DefaultUserLayerSetting);
                    // The per-user show-setting table is resolved with EnumGeometryType.Table. The
                    // same call appears in GetNeedLoadLayerInfo for the same table.
                    string tblUserLayerSetting = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerShowSetting, EnumGeometryType.Table);

                    using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                    {
                        SqlCommand cmd = new SqlCommand();
                        cmd.Connection = dbconn;
                        // All four parameters are attached once and shared by the delete and
                        // insert statements that reuse this command.
                        cmd.Parameters.AddWithValue("@UserID", UserLoginID);
                        // The code parameters read ZipClassName after the switch, so they carry
                        // the user's codes. Null codes are sent as "".
                        cmd.Parameters.AddWithValue("@RegionCode", ZipClassName.CurRegionCode ?? "");
                        cmd.Parameters.AddWithValue("@GroupCode", ZipClassName.GroupCode ?? "");
                        cmd.Parameters.AddWithValue("@MineCode", ZipClassName.MineCode ?? "");
                        dbconn.Open();
                        string strSql = "";
                        // Without matching, all of the user's show settings are deleted. With
                        // matching, only rows whose LayerID is no longer in the current mine's
                        // UserLayerInfoEx are removed, and settings for layers that still exist
                        // are kept.
                        if (!bMatchOldSetting)
                        {
                            strSql = "DELETE FROM " + tblUserLayerSetting + " WHERE UserID=@UserID";
                            cmd.CommandText = strSql;
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            strSql = "DELETE FROM " + tblUserLayerSetting + " WHERE UserID=@UserID " +
                            " AND  LayerID NOT IN (SELECT LayerID FROM " + tblLayerInfoEx + " WHERE RegionCode=@RegionCode" +
                            " AND GroupCode=@GroupCode AND MineCode=@MineCode)";
                            cmd.CommandText = strSql;
                            cmd.ExecuteNonQuery();
                        }

                        // Copies settings from UserLayerInfoEx for the current mine, skipping
                        // LayerIDs the user already has. Example: the user keeps layers 5 and 7
                        // and the mine lists 5, 7 and 9, so matching mode inserts only 9.
                        strSql = "INSERT INTO " + tblUserLayerSetting + "(LayerID,UserID,LayerShowOrder,LayerMaxShowScale,LayerMinShowScale,LayerTransparency," +
                         "ShowNavigate,LayerRendererType,LayerRenderer,LayerLabelProp)  SELECT LayerID,UserID=@UserID,LayerShowOrder,LayerMaxShowScale,LayerMinShowScale,LayerTransparency," +
                         "ShowNavigate,LayerRendererType,LayerRenderer,LayerLabelProp  FROM " + tblLayerInfoEx + " WHERE RegionCode=@RegionCode" +
                         " AND GroupCode=@GroupCode AND MineCode=@MineCode" +
                         " AND LayerID NOT IN (SELECT D.LayerID FROM " + tblUserLayerSetting + "  AS D WHERE D.UserID=@UserID) " +
                         "ORDER BY LayerID " ;
                        cmd.CommandText = strSql;
                        int iRowCount = cmd.ExecuteNonQuery();
                    }

                    // Restores the caller's group and mine context on the success path. Without
                    // this, later calls in the process would keep using the user's mine.
                    if (bDefInit == false)
                        ZipClassName.InitZipName(UserLoginID, strDefGroupCode, strDefMineCode);

                    return true;
                }
                catch (Exception e)
                {
                    EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                    // The same restore runs on failure, so an exception in the SQL leaves
                    // ZipClassName as the caller had it.
                    if (bDefInit == false)
                        ZipClassName.InitZipName(UserLoginID, strDefGroupCode, strDefMineCode);
                    return false;
                }
            }
        }

        /// <summary>
        /// 使用用户登录名下的个性图层信息设置保存到默认用户图层信息设置表中
        /// </summary>
        /// <param name="SrcUserBaseInfo">源用户信息</param>
        /// <param name="CoalSeamCode">煤层ID</param>
        /// <param name="SrcUserLayerSettingTableName">用户图层信息个性设置表名称</param>
        /// <param name="OpUserLoginID">操作用户登录ID</param>
        /// <returns>如果成功则返回true</returns>
        public static bool SaveUserLayerSettingToDefault(UserBaseInfo SrcUserBaseInfo, string CoalSeamCode,
            string SrcUserLayerSettingTableName, string OpUserLoginID)
        {
            // Overwrites default settings with one user's personal settings. The user's table name
            // is supplied by the caller, and rows are joined through UserLayerInfo on
            // LayerCustomName and IsPublic.
            try
            {
                string tblLayerInfoEx = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerInfo);
                string tblDefaultUserLayerSetting = ZipClassName.GetLayerFullName(EnumLayerName.DefaultUserLayerSetting);
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    // Only layers of the given coal seam, or of seam code '00', are updated. '00'
                    // is also the Tag given to the public dataset node in the TreeView loaders.
                    string strSql = "UPDATE " + tblDefaultUserLayerSetting + " SET " +
                                    "DefaultLayerShowOrder=B.LayerShowOrder," +
                                    "DefaultLayerMaxShowScale=B.LayerMaxShowScale," +
                                    "DefaultLayerMinShowScale=B.LayerMinShowScale," +
                                    "DefaultLayerTransparency=B.LayerTransparency," +
                                    "DefaultShowNavigate=B.ShowNavigate," +
                                    "DefaultLayerRendererType=B.LayerRendererType," +
                                    "DefaultLayerRenderer=B.LayerRenderer," +
                                    "DefaultLayerLabelProp=B.LayerLabelProp " +
                                    " FROM " + tblDefaultUserLayerSetting + " A, " + SrcUserLayerSettingTableName + " B," + tblLayerInfoEx + " C " +
                                    " WHERE A.LayerCustomName=C.LayerCustomName AND A.IsPublic=C.IsPublic " +
                                    " AND B.UserID=@UserID AND B.LayerID=C.LayerID " +
                                    " AND (C.CoalSeamCode=@CoalSeamCode OR C.CoalSeamCode='00')";

                    SqlCommand cmd = new SqlCommand(strSql, dbconn);
                    // The user's login ID is matched against the UserID column of the source
                    // table. Null values become "".
                    cmd.Parameters.AddWithValue("@UserID", SrcUserBaseInfo.UserLoginID ?? "");
                    cmd.Parameters.AddWithValue("@CoalSeamCode", CoalSeamCode ?? "");
                    dbconn.Open();
                    int iRowCount = cmd.ExecuteNonQuery();
                    dbconn.Close();
                    // True only when at least one default row changed. A valid call that matches
                    // nothing returns false, just like a failure.
                    return (iRowCount > 0);
                }
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取给定图层自定义名称的字段信息
        /// </summary>
        /// <param name="LayerCustomName">图层名称</param>
        /// <param name="IsPublic">是否是公共图层</param>
        /// <returns>图层字段信息</returns>
        public static ListDictionary GetLayerFieldInfo(string LayerCustomName, bool IsPublic)
        {
            // Reads field definitions for one custom-named layer in the current region, group and
            // mine. IsPublic is written into the SQL as the literal 0 or 1.
            try
            {
                ListDictionary strFieldName_FieldInfo = new ListDictionary();
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string tblLayerFieldInfo = ZipClassName.GetLayerFullName(EnumLayerName.MapLayerFieldInfo);
                    // DISTINCT applies to the name, alias and type together, so one field name can
                    // still come back more than once with different aliases.
                    string strSql = "SELECT DISTINCT FieldName,AliasName,FieldType FROM " + tblLayerFieldInfo + " WHERE " +
                                    "RegionCode=@RegionCode AND GroupCode=@GroupCode AND " +
                                    "MineCode=@MineCode AND LayerCustomName=@LayerCustomName AND IsPublic=" +
                                    Convert.ToInt32(IsPublic).ToString();

                    SqlCommand cmd = new SqlCommand(strSql, dbconn);
                    cmd.Parameters.AddWithValue("@RegionCode", ZipClassName.CurRegionCode ?? "");
                    cmd.Parameters.AddWithValue("@GroupCode", ZipClassName.GroupCode ?? "");
                    cmd.Parameters.AddWithValue("@MineCode", ZipClassName.MineCode ?? "");
                    cmd.Parameters.AddWithValue("@LayerCustomName", LayerCustomName ?? "");
                    dbconn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        SimpleFieldInfo FieldInfo = new SimpleFieldInfo();
                        // A NULL in any of the three columns makes GetString throw, and the method
                        // then returns null.
                        FieldInfo.FieldEnName = dr.GetString(0);
                        FieldInfo.AliasName = dr.GetString(1);
                        FieldInfo.FieldType = (esriFieldType)dr.GetInt32(2);
                        // The key is the upper-case field name plus the public flag. For example,
                        // field "Name" on a public layer gives "NAME_1", and only the first row
                        // per key is kept.
                        string strKey = FieldInfo.FieldEnName.ToUpper() + "_" + Convert.ToInt32(IsPublic).ToString();
                        if (!strFieldName_FieldInfo.Contains(strKey))
                            strFieldName_FieldInfo.Add(strKey, FieldInfo);
                    }
                }
                // No matching rows give an empty dictionary. null is returned only after an
                // exception, so callers can tell "no fields" from "failed".
                return strFieldName_FieldInfo;
            }
            catch (Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return null;
            }
        }

        /// <summary>
        /// 获取给定图层英文名称的字段信息
        /// </summary>
        /// <param name="LayerEnName">英文图层名称</param>
        /// <returns>图层字段信息</returns>
        public static ListDictionary GetLayerFieldInfo(string LayerEnName)
        {
            // The overload by English layer name takes IsPublic from each row. One result can
            // therefore hold both "NAME_0" and "NAME_1" entries.
            try
            {
                ListDictionary strFieldName_FieldInfo = new ListDictionary();
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string tblLayerFieldInfo = ZipClassName.GetLayerFullName(EnumLayerName.MapLayerFieldInfo);
                    string strSql = "SELECT DISTINCT FieldName,AliasName,FieldType,IsPublic FROM " + tblLayerFieldInfo + " WHERE " +
                                    "RegionCode=@RegionCode AND GroupCode=@GroupCode AND " +
                                    "MineCode=@MineCode AND LayerEnName=@LayerEnName";

                    SqlCommand cmd = new SqlCommand(strSql, dbconn);
                    cmd.Parameters.AddWithValue("@RegionCode", ZipClassName.CurRegionCode ?? "");
                    cmd.Parameters.AddWithValue("@GroupCode", ZipClassName.GroupCode ?? "");
                    cmd.Parameters.AddWithValue("@MineCode", ZipClassName.MineCode ?? "");
                    cmd.Parameters.AddWithValue("@LayerEnName", LayerEnName ?? "");
                    dbconn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        SimpleFieldInfo FieldInfo = new SimpleFieldInfo();
                        FieldInfo.FieldEnName = dr.GetString(0);
                        FieldInfo.AliasName = dr.GetString(1);
                        FieldInfo.FieldType = (esriFieldType)dr.GetInt32(2);
                        bool IsPublic = dr.GetBoolean(3);
                        string strKey = FieldInfo.FieldEnName.ToUpper() + "_" + Convert.ToInt32(IsPublic).ToString();
                        if (!strFieldName_FieldInfo.Contains(strKey))
                            strFieldName_FieldInfo.Add(strKey, FieldInfo);
                    }
                }
                return strFieldName_FieldInfo;
            }
            catch (Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return null;
            }
        }

        /// <summary>
        /// 获取当前矿井所有图层的字段信息表
        /// </summary>
        /// <returns>图层字段信息</returns>
        public static DataTable GetAllLayerFieldInfoTable(string RegionCode, string GroupCode, string MineCode)
        {
            // Loads all field rows of the current ZipClassName region, group and mine into one
            // DataTable. The DataTable overload of GetLayerFieldInfo can then filter it in memory
            // per layer without another query.
            try
            {
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string tblLayerFieldInfo = ZipClassName.GetLayerFullName(EnumLayerName.MapLayerFieldInfo);
                    string strSql = "SELECT LayerEnName,FieldName,AliasName,FieldType,IsPublic FROM " + tblLayerFieldInfo + " WHERE " +
                                    "RegionCode=@RegionCode AND GroupCode=@GroupCode AND " +
                                    "MineCode=@MineCode";

                    SqlDataAdapter da = new SqlDataAdapter(strSql, dbconn);
                    // The filter values come from ZipClassName, not from the method's three
                    // arguments.
                    da.SelectCommand.Parameters.AddWithValue("@RegionCode", ZipClassName.CurRegionCode ?? "");
                    da.SelectCommand.Parameters.AddWithValue("@GroupCode", ZipClassName.GroupCode ?? "");
                    da.SelectCommand.Parameters.AddWithValue("@MineCode", ZipClassName.MineCode ?? "");
                    dbconn.Open();
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    dbconn.Close();
                    return dt;
                }
            }
            catch (Exception)
            {
                // Unlike the other readers, failures here return null without logging.
                return null;
            }
        }

        /// <summary>
        /// 获取给定图层英文名称的字段信息
        /// </summary>
        /// <param name="dtLayerFieldInfo">给定包含图层字段信息的DataTable</param>
        /// <param name="LayerEnName">英文图层名称</param>
        /// <returns>图层字段信息</returns>
        public static ListDictionary GetLayerFieldInfo(DataTable dtLayerFieldInfo, string LayerEnName)
        {
            // Filters an already loaded field table by LayerEnName. A null table throws inside the
            // try, so the method returns null after logging.
            try
            {
                ListDictionary strFieldName_FieldInfo = new ListDictionary();
                // Single quotes are doubled for the DataTable.Select expression language. For
                // example, O'X becomes LayerEnName='O''X'; a null name matches "".
                DataRow[] drs = dtLayerFieldInfo.Select("LayerEnName='" + (LayerEnName ?? "").Replace("'", "''") + "'");
                foreach (DataRow dr in drs)
                {
                    SimpleFieldInfo FieldInfo = new SimpleFieldInfo();
                    FieldInfo.FieldEnName = dr["FieldName"].ToString();
                    FieldInfo.AliasName = dr["AliasName"].ToString();
                    // Convert.ToInt32 accepts whatever numeric type the column was filled with.
                    // The (bool) cast on IsPublic throws if that cell is DBNull.
                    FieldInfo.FieldType = (esriFieldType)Convert.ToInt32(dr["FieldType"]);
                    bool IsPublic = (bool)dr["IsPublic"];
                    // Uses the same key scheme as the database overloads, so results from either
                    // path can be used interchangeably.
                    string strKey = FieldInfo.FieldEnName.ToUpper() + "_" + Convert.ToInt32(IsPublic).ToString();
                    if (!strFieldName_FieldInfo.Contains(strKey))
                        strFieldName_FieldInfo.Add(strKey, FieldInfo);
                }
                return strFieldName_FieldInfo;
            }
            catch (Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return null;
            }
        }


        /// <summary>
        /// 获取给定图层简称对应的图层ID
        /// </summary>
        /// <param name="strLayerShortName">图层简称</param>
        /// <returns>图层ID，如果未找到则返回-1</returns>
        public static int GetLayerIDByLayerShortName(string strLayerShortName)
        {
            // Looks up a LayerID by English layer name. If no row matches, Convert.ToInt32 turns
            // the null scalar into 0, and -1 is returned only after an exception.
            try
            {
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string tblLayerFullInfo = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerInfo);
                    string strSql = "SELECT LayerID FROM " + tblLayerFullInfo + " WHERE LayerEnName=@LayerEnName";
                    SqlCommand cmd = new SqlCommand(strSql, dbconn);
                    cmd.Parameters.AddWithValue("@LayerEnName", strLayerShortName ?? "");
                    dbconn.Open();
                    return Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
            catch (Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return -1;
            }
        }

        /// <summary>
        /// 获取工具ID与模块ID对应关系
        /// </summary>
        /// <returns>工具ID与模块ID的对照表，如果失败则返回null</returns>
        public static Hashtable GetToolIDModelMapping()
        {
            // Builds a map from MenuID to ModelID, with the smallint ModelID stored as its decimal
            // string. The Hashtable starts with capacity 53.
            try
            {
                Hashtable MENUID_MODELID = new Hashtable(53);
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string tblModelSubSysMenu = ZipClassName.GetLayerFullName(EnumLayerName.SubSystemMenuModelInfo);
                    //获取MenuID与ModelID的对照关系
                    string strSql = "SELECT DISTINCT MenuID,ModelID FROM " + tblModelSubSysMenu + " ORDER BY MenuID";
                    SqlCommand cmd = new SqlCommand(strSql, dbconn);
                    dbconn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    // When one MenuID appears with several ModelIDs, only the first row the reader
                    // returns is kept. ORDER BY MenuID does not fix which ModelID comes first.
                    while (dr.Read())
                    {
                        if (!MENUID_MODELID.Contains(dr.GetString(0)))
                            MENUID_MODELID.Add(dr.GetString(0), dr.GetInt16(1).ToString());
                    }
                }
                return MENUID_MODELID;
            }
            catch (Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return null;
            }
        }

        /// <summary>
        /// 获取指定LoginID的用户信息
        /// </summary>
        /// <param name="UserLoginID">用户的登录名</param>
        /// <returns>用户基本信息，如果未找到则返回UserLoginID为空的用户信息</returns>
        public static UserBaseInfo GetUserBaseInfo(string UserLoginID)
        {
            // Loads one user's record and derives group, mine and region codes from DeptCode. Any
            // failure, including a missing user or a NULL in a non-nullable column, yields an
            // object whose UserLoginID is "".
            try
            {
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    UserBaseInfo ui = new UserBaseInfo();
                    string tblDepartmentLoginInfo = ZipClassName.GetLayerFullName(EnumLayerName.DepartmentLoginInfo);
                    string tblRegionDept = ZipClassName.GetLayerFullName(EnumLayerName.RegionDept);
                    //获取用户信息记录
                    string strSql = "SELECT LoginName,GroupID,EmployeeCode,Name,EMail,Telephone,IsUse,DeptCode,RegistDate,UseToDate "
                                    + " FROM " + tblDepartmentLoginInfo + " WHERE LoginID=@LoginID";

                    SqlCommand cmd = new SqlCommand(strSql, dbconn);
                    cmd.Parameters.AddWithValue("@LoginID", UserLoginID ?? "");
                    dbconn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        ui.UserLoginID = UserLoginID;
                        ui.UserLoginName = dr.GetString(0);
                        ui.PowerGroupID = dr.GetString(1);
                        // EmployeeCode, EMail and Telephone may be NULL and become "". The other
                        // string and date columns are read directly and throw on NULL.
                        ui.EmployeeCode = (dr.IsDBNull(2) ? "" : dr.GetString(2));
                        ui.UserName = dr.GetString(3);
                        ui.EMail = (dr.IsDBNull(4) ? "" : dr.GetString(4));
                        ui.Telephone = (dr.IsDBNull(5) ? "" : dr.GetString(5));
                        // IsUse is true only for the smallint value 1. NULL and any other value
                        // mean false.
                        ui.IsUse = ((dr.IsDBNull(6) ? 0 : (dr.GetInt16(6) == 1 ? 1 : 0)) == 1);
                        ui.DeptCode = dr.GetString(7);
                        ui.RegistDate = dr.GetDateTime(8);
                        ui.UseToDate = dr.GetDateTime(9);
                        if (ui.DeptCode.Length >= 4)
                        {
                            // The first two characters of DeptCode are the group code. For
                            // example, both JTKM01 and JT01 give "JT".
                            ui.GroupCode = ui.DeptCode.Substring(0, 2);
                            int minecode = -1;
                            // Letters there are the user's mine code (JTKM01); digits mean a
                            // group department (JT01), which takes the current context's MineCode.
                            if (!int.TryParse(ui.DeptCode.Substring(2, 2), out minecode))
                                ui.MineCode = ui.DeptCode.Substring(2, 2);
                            else
                                ui.MineCode = ZipClassName.MineCode;
                            // The reader must be closed before the same command and connection run
                            // the region query below. A connection cannot run a second reader
                            // while the first is open.
                            dr.Close();

                            //找区域编码
                            strSql = "SELECT RegionCode FROM " + tblRegionDept + " WHERE GroupCode=@GroupCode";
                            // Region comes from RegionDept by group code. If no row matches,
                            // RegionCode keeps whatever value UserBaseInfo was constructed with.
                            cmd.CommandText = strSql;
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@GroupCode", ui.GroupCode);
                            dr = cmd.ExecuteReader();
                            if (dr.Read())
                                ui.RegionCode = dr.GetString(0);
                        }
                        else
                        {
                            // A DeptCode shorter than four characters leaves group and mine empty
                            // and skips the region lookup.
                            ui.GroupCode = "";
                            ui.MineCode = "";
                        }
                    }
                    else
                        throw new Exception("未找到给定用户信息");
                    return ui;
                }
            }
            catch (Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                // Callers such as SaveUserLayerSettingFromDefault test for this empty UserLoginID
                // to detect "not found" as well as any error.
                return new UserBaseInfo() { UserLoginID = "" };
            }
        }

        /// <summary>
        /// 将指定的用户信息加载到TreeView表中
        /// </summary>
        /// <param name="UserLoginID">用户登录名</param>
        /// <param name="tvwUserInfo">需要加载到的TreeView表</param>
        /// <returns>如果成功则返回true</returns>
        internal static bool LoadUserInfoToTreeView(string UserLoginID, TreeView tvwUserInfo)
        {
            // Fills a tree of permission groups and their users. Users in a group named as system
            // or database administrator see every group; other users see only groups they
            // administer.
            if (UserLoginID.Trim() == "" || tvwUserInfo == null)
                return false;
            try
            {
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    dbconn.Open();
                    string tblDepartmentLoginInfo = ZipClassName.GetLayerFullName(EnumLayerName.DepartmentLoginInfo);
                    string tblPowerGroupInfo = ZipClassName.GetLayerFullName(EnumLayerName.PowerGroupInfo);
                    //获取部门用户树信息
                    string strSql = "SELECT LoginID FROM " + tblDepartmentLoginInfo + " WHERE LoginID=@LoginID" +
                                    "  AND GroupID IN (SELECT GroupID FROM " + tblPowerGroupInfo +
                                    " WHERE GroupName IN ('" + CSysAdmin_GroupName + "','" + CDBAdmin_GroupName + "'))";
                    SqlCommand cmdExist = new SqlCommand(strSql, dbconn);
                    cmdExist.Parameters.AddWithValue("@LoginID", UserLoginID);
                    // Any returned LoginID means the user belongs to one of the two administrator
                    // groups.
                    bool bExist = (cmdExist.ExecuteScalar() != null);
                    if (bExist == true)
                    {
                        strSql = "SELECT GroupID,GroupName FROM " + tblPowerGroupInfo;
                    }
                    else
                    {
                        strSql = "SELECT GroupID,GroupName FROM " + tblPowerGroupInfo + " WHERE GroupAdmin=@LoginID";
                    }

                    // A new ImageList is built per call. Its insertion order fixes the indexes
                    // used below: 0 for the root, 1 for groups and 2 for users.
                    ImageList imgList = new ImageList();
                    imgList.Images.Add("GroupRoot", MapLayerManagerRes.GroupRoot.ToBitmap());
                    imgList.Images.Add("UserGroup", MapLayerManagerRes.UserGroupImage.ToBitmap());
                    imgList.Images.Add("SingleUser", MapLayerManagerRes.SingleUser.ToBitmap());

                    tvwUserInfo.Nodes.Clear();
                    tvwUserInfo.ImageList = imgList;

                    SqlCommand cmd = new SqlCommand(strSql, dbconn);
                    cmd.Parameters.AddWithValue("@LoginID", UserLoginID);
                    SqlDataReader dr = cmd.ExecuteReader();
                    // The root node is keyed "Root". Administrators also get a "Udefault" node for
                    // the default user directly under it.
                    TreeNode tdRoot = tvwUserInfo.Nodes.Add("Root", "所有可用组", 0);
                    TreeNode tdCurrent = null;
                    if (bExist == true)
                    {
                        tdCurrent = tdRoot.Nodes.Add("Udefault", CDefault_UserName, 2);
                        tdCurrent.SelectedImageIndex = 2;
                    }

                    // A second connection is needed because dr stays open on the first one while
                    // each group's users are queried.
                    using (SqlConnection dbconn2 = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                    {
                        SqlCommand cmd2 = new SqlCommand();
                        cmd2.Connection = dbconn2;
                        dbconn2.Open();

                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                string strGoupIDTmp = dr.GetString(0);
                                // Group nodes are keyed "G" plus GroupID and user nodes "U" plus
                                // LoginID. Each user node's Tag holds the LoginName.
                                tdCurrent = tdRoot.Nodes.Add("G" + strGoupIDTmp, dr.GetString(1), 1);
                                tdCurrent.SelectedImageIndex = 1;
                                strSql = "SELECT LoginID,LoginName,Name FROM " + tblDepartmentLoginInfo + " WHERE GroupID=@GroupID";
                                cmd2.CommandText = strSql;
                                cmd2.Parameters.Clear();
                                cmd2.Parameters.AddWithValue("@GroupID", strGoupIDTmp);
                                SqlDataReader dr2 = cmd2.ExecuteReader();
                                while (dr2.Read())
                                {
                                    TreeNode tdTmp = tdCurrent.Nodes.Add("U" + dr2.GetString(0), dr2.GetString(2), 2);
                                    tdTmp.SelectedImageIndex = 2;
                                    tdTmp.Tag = dr2.GetString(1);
                                    // The node for the requesting user is selected, with the login
                                    // IDs compared case-insensitively.
                                    if (dr2.GetString(0).ToUpper() == UserLoginID.ToUpper())
                                        tvwUserInfo.SelectedNode = tdTmp;
                                }
                                dr2.Close();
                            }
                        }
                        else
                        {
                            // When the group query returned nothing, the tree shows only the
                            // user's own group and the user.
                            strSql = "SELECT A.GroupID,A.GroupName,B.LoginName,B.Name FROM " + tblPowerGroupInfo + " A," +
                                tblDepartmentLoginInfo + " B  WHERE A.GroupID=B.GroupID AND B.LoginID=@LoginID";
                            cmd2.CommandText = strSql;
                            cmd2.Parameters.Clear();
                            cmd2.Parameters.AddWithValue("@LoginID", UserLoginID);
                            SqlDataReader dr2 = cmd2.ExecuteReader();

                            if (dr2.Read())
                            {
                                string strGoupIDTmp = dr2.GetString(0);
                                tdCurrent = tdRoot.Nodes.Add("G" + strGoupIDTmp, dr2.GetString(1), 1);
                                tdCurrent.SelectedImageIndex = 1;
                                TreeNode tdTmp = tdCurrent.Nodes.Add("U" + UserLoginID, dr2.GetString(3), 2);
                                tdTmp.SelectedImageIndex = 2;
                                tdTmp.Tag = dr2.GetString(2);
                            }

                            // The Count checks guard the path root, first group, first user, so a
                            // user whose group row is missing leaves nothing selected instead of
                            // throwing.
                            if (tvwUserInfo.Nodes.Count > 0 && tvwUserInfo.Nodes[0].Nodes.Count > 0 && tvwUserInfo.Nodes[0].Nodes[0].Nodes.Count > 0)
                                tvwUserInfo.SelectedNode = tvwUserInfo.Nodes[0].Nodes[0].Nodes[0];
                        }
                    }
                }
                // Runs after both connections are disposed, and only when no exception occurred.
                tvwUserInfo.ExpandAll();
                return true;
            }
            catch (Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return false;
            }
        }

        /// <summary>
        /// 获取指定子系统下面的用户可用图层
        /// </summary>
        /// <param name="SubSystemID">子系统ID</param>
        /// <param name="UserLoginName">用户登录名</param>
        /// <returns>公共数据集的图层列表</returns>
        public static Dictionary<string, string> GetNeedLoadLayerInfo(short SubSystemID, string UserLoginName)
        {
            // sFullName_TableName maps each upper-case layer full name returned by the stored
            // procedure to its upper-case table name. SLN_DC collects the layers that have a
            // show-setting row for the user.
            Dictionary<string, string> sFullName_TableName = new Dictionary<string, string>();
            SortedList<string, short> SLN_DC = new SortedList<string, short>();

            try
            {
                // The prefix is "catalog.owner." from the configuration. For example, catalog DB
                // and owner SDE with layer L1 give the key "DB.SDE.L1".
                string tmpFullPublicDSName = MSRPBaseConfig.Instance.SdeDBConnInfo.InitialCatalog + "." +
                                        MSRPBaseConfig.Instance.SdeServiceInfo.SdeLayerOwner + ".";

                // The stored procedure is called under the same prefix and receives the subsystem,
                // the user and the current region, group and mine codes.
                string strSQLCommand = "EXECUTE " + tmpFullPublicDSName + "CheckUserNeedLayerInfo @SubSystemID,@UserLoginID,@RegionCode,@GroupCode,@MineCode";


                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    SqlCommand cmdCheckUserNeeadData = new SqlCommand(strSQLCommand, dbconn);
                    cmdCheckUserNeeadData.Parameters.Add("@SubSystemID", SqlDbType.SmallInt);
                    cmdCheckUserNeeadData.Parameters.Add("@UserLoginID", SqlDbType.VarChar);
                    cmdCheckUserNeeadData.Parameters.Add("@RegionCode", SqlDbType.VarChar);
                    cmdCheckUserNeeadData.Parameters.Add("@GroupCode", SqlDbType.VarChar);
                    cmdCheckUserNeeadData.Parameters.Add("@MineCode", SqlDbType.VarChar);
                    cmdCheckUserNeeadData.Parameters["@SubSystemID"].Value = SubSystemID;
                    // The value passed as UserLoginName goes into @UserLoginID. The second query
                    // reuses that parameter as the UserID filter.
                    cmdCheckUserNeeadData.Parameters["@UserLoginID"].Value = UserLoginName;
                    cmdCheckUserNeeadData.Parameters["@RegionCode"].Value = ZipClassName.CurRegionCode;
                    cmdCheckUserNeeadData.Parameters["@GroupCode"].Value = ZipClassName.GroupCode;
                    cmdCheckUserNeeadData.Parameters["@MineCode"].Value = ZipClassName.MineCode;
                    dbconn.Open();
                    SqlDataReader drUserNeedData = cmdCheckUserNeeadData.ExecuteReader();
                    while (drUserNeedData.Read())
                    {
                        string strFeatDSFullName = tmpFullPublicDSName + drUserNeedData.GetString(0);
                        string strFeatDSTableName = tmpFullPublicDSName + drUserNeedData.GetString(1);
                        // Duplicate full names are ignored, and keys and values are upper-cased so
                        // later lookups are case-insensitive.
                        if (!sFullName_TableName.ContainsKey(strFeatDSFullName.ToUpper()))
                            sFullName_TableName.Add(strFeatDSFullName.ToUpper(), strFeatDSTableName.ToUpper());
                    }
                    drUserNeedData.Close();

                    string strLayerInfoExName = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerShowSetting, EnumGeometryType.Table);
                    string strLayerInfo = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerInfo);

                    strSQLCommand = "SELECT A.LayerEnName,B.LayerShowOrder FROM " + strLayerInfo + " AS A," + strLayerInfoExName +
                    " AS B WHERE A.LayerID=B.LayerID AND B.UserID=@UserLoginID ORDER BY B.LayerShowOrder";
                    // The same command and its five parameters are reused. Only @UserLoginID
                    // appears in the new text.
                    cmdCheckUserNeeadData.CommandText = strSQLCommand;
                    drUserNeedData = cmdCheckUserNeeadData.ExecuteReader();
                    while (drUserNeedData.Read())
                    {
                        // SortedList keeps its keys ordered by layer name, so the ORDER BY on
                        // LayerShowOrder does not carry into the loop below. A duplicate
                        // LayerEnName makes Add throw and sends control to the catch.
                        SLN_DC.Add(drUserNeedData.GetString(0), drUserNeedData.GetInt16(1));
                    }
                    dbconn.Close();
                }

                // The result keeps only layers that both the procedure returned and the user has a
                // show setting for. For example, if the procedure gives L1 and L2 and the user has
                // settings for L2 and L3, only L2 remains.
                Dictionary<string, string> sFullName_TableNameOUT = new Dictionary<string, string>();
                foreach (string strLayerName in SLN_DC.Keys)
                {
                    string strFeatDSFullName = tmpFullPublicDSName + strLayerName;
                    if (sFullName_TableName.ContainsKey(strFeatDSFullName.ToUpper()))
                        sFullName_TableNameOUT.Add(strFeatDSFullName.ToUpper(), sFullName_TableName[strFeatDSFullName.ToUpper()]);
                }

                return sFullName_TableNameOUT;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                // On failure, the procedure's full result is returned without the show-setting
                // filter, or empty if the failure came first.
                return sFullName_TableName;
            }
        }

        /// <summary>
        /// 将指定煤矿的图层信息加载到TreeView表中
        /// </summary>
        /// <param name="RegionCode">区域编码</param>
        /// <param name="GroupCode">集团公司代码</param>
        /// <param name="MineCode">煤矿代码</param>
        /// <param name="tvwLayerInfo">需要加载到的TreeView表</param>
        /// <returns>如果成功则返回true</returns>
        internal static bool LoadLayerInfoToTreeView(string RegionCode, string GroupCode, string MineCode, TreeView tvwLayerInfo)
        {
            // Builds a dataset-and-layer tree for an explicit region, group and mine. All four
            // inputs must be present or false is returned before any work.
            if (tvwLayerInfo == null || string.IsNullOrEmpty(RegionCode) ||
                string.IsNullOrEmpty(GroupCode) || string.IsNullOrEmpty(MineCode))
                return false;
            try
            {
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string tblLayerInfo = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerInfo);
                    string tblCoalSeamInfo = ZipClassName.GetLayerFullName(EnumLayerName.CoalSeamInfo);
                    string tblLayerBaseInfo = ZipClassName.GetLayerFullName(EnumLayerName.MapLayerBaseInfo);
                    tvwLayerInfo.Nodes.Clear();
                    tvwLayerInfo.ImageList = LayerImageList;

                    // The public node key is "C" + region + group + mine + "00". For example,
                    // region 11, group JT and mine KM give "C11JTKM00".
                    string strKey = "C" + RegionCode + GroupCode + MineCode + "00";
                    TreeNode tdRoot = tvwLayerInfo.Nodes.Add(strKey, CPublicAliasName);

                    //获取煤层数据集信息
                    string strSql = "SELECT FeatureDsName,CoalSeamName FROM " + tblCoalSeamInfo + " WHERE RegionCode=@RegionCode" +
                                    " AND GroupCode=@GroupCode AND MineCode=@MineCode";
                    SqlCommand cmd = new SqlCommand(strSql, dbconn);
                    cmd.Parameters.AddWithValue("@RegionCode", RegionCode);
                    cmd.Parameters.AddWithValue("@GroupCode", GroupCode);
                    cmd.Parameters.AddWithValue("@MineCode", MineCode);
                    dbconn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        // Each coal-seam row becomes a top-level node whose key is the feature
                        // dataset name. The layer query below matches DataSetName against that
                        // key.
                        tdRoot = tvwLayerInfo.Nodes.Add(dr.GetString(0), dr.GetString(1));
                    }

                    // Every top-level node, public and seam alike, gets its layers from one query
                    // on DataSetName. Only rows with a numeric RegionCode that join to base info
                    // on custom name, type and public flag are included.
                    foreach (TreeNode td in tvwLayerInfo.Nodes)
                    {
                        string strFullDatasetName = td.Name;
                        strSql = "SELECT A.LayerEnName,A.LayerChName,A.LayerType,A.LayerID,B.ShowUIControl,A.FeatureType " +
                                " FROM " + tblLayerInfo + " AS A," + tblLayerBaseInfo + " AS B " +
                                " WHERE A.DataSetName=@DataSetName AND ISNUMERIC(RegionCode)=1 " +
                                " AND A.LayerCustomName=B.LayerCustomName AND A.LayerType=B.LayerType " +
                                " AND A.IsPublic=B.IsPublic";

                        cmd.CommandText = strSql;
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@DataSetName", strFullDatasetName ?? "");
                        // The previous reader is closed before re-executing the shared command.
                        // Otherwise ExecuteReader would fail on the open connection.
                        dr.Close();
                        dr = cmd.ExecuteReader();

                        while (dr.Read())
                        {
                            // A NULL ShowUIControl counts as visible. Only an explicit false hides
                            // the layer.
                            bool bShowNode = (dr.IsDBNull(4) || dr.GetBoolean(4));
                            if (bShowNode == true)
                            {
                                TreeNode tdTmp = td.Nodes.Add(dr.GetString(0), dr.GetString(1));
                                // The node Tag carries the LayerID. Other code reading the tree
                                // identifies a layer by this value, not by the node text.
                                tdTmp.Tag = dr.GetInt32(3);
                                esriGeometryType CurShportype = (esriGeometryType)dr.GetInt32(2);
                                // A NULL FeatureType is treated as 1, the value of esriFTSimple,
                                // so the layer gets a point, line or polygon icon.
                                esriFeatureType CurFeatureType = (esriFeatureType)(dr.IsDBNull(5) ? 1 : dr.GetInt32(5));
                                SetLayerNodeImage(LayerImageList, tdTmp, CurFeatureType, CurShportype);
                            }
                        }
                        td.ExpandAll();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return false;
            }
        }

        /// <summary>
        /// 将当前煤矿的图层信息加载到TreeView表中
        /// </summary>
        /// <param name="tvwLayerInfo">需要加载到的TreeView表</param>
        /// <returns>如果成功则返回true</returns>
        internal static bool LoadLayerInfoToTreeView(TreeView tvwLayerInfo)
        {
            // Same tree layout as the overload above, but built from the current ZipClassName
            // mine. Seam nodes come from CurMineCoalSeamInfo instead of a query.
            if (tvwLayerInfo == null)
                return false;
            try
            {
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string tblLayerInfo = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerInfo);
                    string tblCoalSeamInfo = ZipClassName.GetLayerFullName(EnumLayerName.CoalSeamInfo);
                    string tblLayerBaseInfo = ZipClassName.GetLayerFullName(EnumLayerName.MapLayerBaseInfo);
                    tvwLayerInfo.Nodes.Clear();
                    tvwLayerInfo.ImageList = LayerImageList;
                    // The public node key is the current mine's short public dataset name. Its
                    // layers are found when DataSetName stores that same short name.
                    TreeNode tdRoot = tvwLayerInfo.Nodes.Add(ZipClassName.GetCurMineShortPublicDatasetName(), CPublicAliasName);

                    //获取煤层数据集信息
                    CoalSeamInfo[] CoalSeamInfoList = ZipClassName.CurMineCoalSeamInfo;
                    foreach (CoalSeamInfo CoalSeamInfoTmp in CoalSeamInfoList)
                        tvwLayerInfo.Nodes.Add(CoalSeamInfoTmp.FeatDatasetName, CoalSeamInfoTmp.CoalSeamName);


                    dbconn.Open();
                    foreach (TreeNode td in tvwLayerInfo.Nodes)
                    {
                        string strFullDatasetName = td.Name;
                        string strSql = "SELECT A.LayerEnName,A.LayerChName,A.LayerType,A.LayerID,B.ShowUIControl,A.FeatureType FROM " +
                                        tblLayerInfo + " AS A," + tblLayerBaseInfo + " AS B " +
                                        " WHERE A.DataSetName=@DataSetName AND ISNUMERIC(RegionCode)=1 " +
                                        " AND A.LayerCustomName=B.LayerCustomName AND A.LayerType=B.LayerType " +
                                        " AND A.IsPublic=B.IsPublic";

                        // A fresh command is created per dataset node. The reader is closed at the
                        // end of each pass because all nodes share one connection.
                        SqlCommand cmd = new SqlCommand(strSql, dbconn);
                        cmd.Parameters.AddWithValue("@DataSetName", strFullDatasetName ?? "");
                        SqlDataReader dr = cmd.ExecuteReader();

                        while (dr.Read())
                        {
                            bool bShowNode = (dr.IsDBNull(4) || dr.GetBoolean(4));
                            if (bShowNode == true)
                            {
                                TreeNode tdTmp = td.Nodes.Add(dr.GetString(0), dr.GetString(1));
                                tdTmp.Tag = dr.GetInt32(3);
                                esriGeometryType CurShportype = (esriGeometryType)dr.GetInt32(2);
                                esriFeatureType CurFeatureType = (esriFeatureType)(dr.IsDBNull(5) ? 1 : dr.GetInt32(5));
                                SetLayerNodeImage(LayerImageList, tdTmp, CurFeatureType, CurShportype);
                            }
                        }
                        dr.Close();
                    }
                    tvwLayerInfo.ExpandAll();
                }
                return true;
            }
            catch (Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return false;
            }
        }

        /// <summary>
        /// 加载图层信息到地图配置界面中
        /// </summary>
        /// <param name="LayerInfoColl">给定需要加载的图层信息</param>
        /// <param name="LoadedLayerNameDict">已经加载的图层名称表</param>
        /// <param name="tvwPublicLayerInfo">公共图层的图层容器</param>
        /// <param name="tvwCoalLayerInfo">个性图层的图层容器</param>
        /// <returns>如果成功则返回true</returns>
        public static bool LoadLayerInfoToTreeView(ListDictionary LayerInfoColl,
            Dictionary<string, string> LoadedLayerNameDict, TreeView tvwPublicLayerInfo, TreeView tvwCoalLayerInfo)
        {
            // Fills separate public and coal-seam trees with check boxes. Only layers present in
            // LoadedLayerNameDict are shown: its keys are matched against upper-case layer full
            // names and its values against upper-case dataset full names.
            if (LayerInfoColl == null || LayerInfoColl.Count == 0 || tvwPublicLayerInfo == null || tvwCoalLayerInfo == null)
                return false;
            try
            {
                tvwPublicLayerInfo.Nodes.Clear();
                tvwCoalLayerInfo.Nodes.Clear();
                tvwPublicLayerInfo.ImageList = LayerImageList;
                tvwCoalLayerInfo.ImageList = LayerImageList;
                tvwPublicLayerInfo.CheckBoxes = true;
                tvwCoalLayerInfo.CheckBoxes = true;

                TreeNode tdTmp = null;
                // The public node is added only when the public dataset's full name is among the
                // loaded values; without it no public layer is loaded either.
                if (LoadedLayerNameDict.ContainsValue(ZipClassName.GetCurMineFullPublicDatasetName().ToUpper()))
                {
                    tdTmp = tvwPublicLayerInfo.Nodes.Add(ZipClassName.GetCurMineShortPublicDatasetName(),
                        CPublicAliasName);
                    tdTmp.Tag = "00";
                }
                CoalSeamInfo[] CoalSeamInfoList = ZipClassName.CurMineCoalSeamInfo;
                foreach (CoalSeamInfo CoalSeamInfoTmp in CoalSeamInfoList)
                {
                    // A seam node appears only when its full feature dataset name is among the
                    // loaded values, so seams without loaded layers have no node.
                    if (LoadedLayerNameDict.ContainsValue(ZipClassName.GetFullFeatDatasetName(CoalSeamInfoTmp.CoalSeamCode).ToUpper()))
                    {
                        tdTmp = tvwCoalLayerInfo.Nodes.Add(CoalSeamInfoTmp.FeatDatasetName, CoalSeamInfoTmp.CoalSeamName);
                        tdTmp.Tag = CoalSeamInfoTmp.CoalSeamCode;
                    }
                }

                IEnumerator SC = LayerInfoColl.Values.GetEnumerator();
                // tdPublic is the first public node, or null when the public dataset was not among
                // the loaded values.
                TreeNode tdPublic = tvwPublicLayerInfo.Nodes.Count > 0 ? tvwPublicLayerInfo.Nodes[0] : null;
                while (SC.MoveNext())
                {
                    MapUserLayerInfo LayerTmp = (MapUserLayerInfo)SC.Current;
                    // Layers with LayermShowUIControl false never appear, even if loaded.
                    if (LayerTmp.LayermShowUIControl)
                    {
                        if (LayerTmp.IsPublic)
                        {
                            if (LoadedLayerNameDict.ContainsKey(ZipClassName.GetLayerFullName(LayerTmp.LayerEnName).ToUpper()))
                            {
                                TreeNode ttmp = tdPublic.Nodes.Add(LayerTmp.LayerEnName, LayerTmp.LayerChName);
                                ttmp.Tag = LayerTmp.LayerID;
                                SetLayerNodeImage(LayerImageList, ttmp, LayerTmp.LayerFeatureType, LayerTmp.LayerShapeType);
                            }
                        }
                        else
                        {
                            // Non-public layers are placed under the seam node whose Tag equals
                            // the seam code taken from the layer name, compared
                            // case-insensitively.
                            string strSeamCodeTmp = ZipClassName.GetLayerCoalSeamCode(LayerTmp.LayerEnName);
                            foreach (TreeNode tdSeam in tvwCoalLayerInfo.Nodes)
                                if (tdSeam.Tag.ToString().ToUpper() == strSeamCodeTmp.ToUpper())
                                {
                                    if (LoadedLayerNameDict.ContainsKey(ZipClassName.GetLayerFullName(LayerTmp.LayerEnName).ToUpper()))
                                    {
                                        TreeNode ttmp = tdSeam.Nodes.Add(LayerTmp.LayerEnName, LayerTmp.LayerChName);
                                        ttmp.Tag = LayerTmp.LayerID;
                                        SetLayerNodeImage(LayerImageList, ttmp, LayerTmp.LayerFeatureType, LayerTmp.LayerShapeType);
                                    }
                                }
                        }
                    }
                }
                tvwPublicLayerInfo.ExpandAll();
                tvwCoalLayerInfo.ExpandAll();
                return true;
            }
            catch (Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return false;
            }
        }

        /// <summary>
        /// 加载图层信息到地图配置界面中
        /// </summary>
        /// <param name="AllLayerInfoColl">给定需要加载的图层信息</param>
        /// <param name="LoadedLayerNameDict">已经加载的图层名称表</param>
        /// <param name="tvwAllLayerInfo">所有图层的图层容器</param>
        /// <returns>如果成功则返回true</returns>
        public static bool LoadLayerInfoToTreeView(ListDictionary AllLayerInfoColl,
            Dictionary<string, string> LoadedLayerNameDict, TreeView tvwAllLayerInfo)
        {
            // Single-tree version of the overload above. The public node and the seam nodes are
            // siblings in one TreeView.
            if (AllLayerInfoColl == null || AllLayerInfoColl.Count == 0 || tvwAllLayerInfo == null)
                return false;
            try
            {
                tvwAllLayerInfo.Nodes.Clear();
                tvwAllLayerInfo.ImageList = LayerImageList;
                tvwAllLayerInfo.CheckBoxes = true;

                TreeNode tdTmp = null;
                if (LoadedLayerNameDict.ContainsValue(ZipClassName.GetCurMineFullPublicDatasetName().ToUpper()))
                {
                    tdTmp = tvwAllLayerInfo.Nodes.Add(ZipClassName.GetCurMineShortPublicDatasetName(),
                        CPublicAliasName);
                    tdTmp.Tag = "00";
                }
                CoalSeamInfo[] CoalSeamInfoList = ZipClassName.CurMineCoalSeamInfo;
                foreach (CoalSeamInfo CoalSeamInfoTmp in CoalSeamInfoList)
                {
                    string strKey = ZipClassName.GetFullFeatDatasetName(CoalSeamInfoTmp.CoalSeamCode);
                    if (LoadedLayerNameDict.ContainsValue(strKey.ToUpper()))
                    {
                        tdTmp = tvwAllLayerInfo.Nodes.Add(CoalSeamInfoTmp.FeatDatasetName, CoalSeamInfoTmp.CoalSeamName);
                        tdTmp.Tag = CoalSeamInfoTmp.CoalSeamCode;
                    }
                }

                IEnumerator SC = AllLayerInfoColl.Values.GetEnumerator();
                while (SC.MoveNext())
                {
                    MapUserLayerInfo LayerTmp = (MapUserLayerInfo)SC.Current;
                    // Every layer, public or not, is placed by its seam code. A layer goes under
                    // the public node only when that code equals the public node's "00" Tag.
                    string strSeamCodeTmp = ZipClassName.GetLayerCoalSeamCode(LayerTmp.LayerEnName);
                    if (LayerTmp.LayermShowUIControl)
                    {
                        foreach (TreeNode tdSeam in tvwAllLayerInfo.Nodes)
                            if (tdSeam.Tag.ToString().ToUpper() == strSeamCodeTmp.ToUpper())
                            {
                                if (LoadedLayerNameDict.ContainsKey(
                                    ZipClassName.GetLayerFullName(LayerTmp.LayerEnName).ToUpper()))
                                {
                                    TreeNode ttmp = tdSeam.Nodes.Add(LayerTmp.LayerEnName, LayerTmp.LayerChName);
                                    ttmp.Tag = LayerTmp.LayerID;
                                    SetLayerNodeImage(LayerImageList, ttmp, LayerTmp.LayerFeatureType, LayerTmp.LayerShapeType);
                                }
                            }
                    }
                }
                tvwAllLayerInfo.ExpandAll();
                return true;
            }
            catch (Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return false;
            }
        }



        /// <summary>
        /// 将基础图层信息加载到指定的TreeView中
        /// </summary>
        /// <param name="tvwLayerInfo">需要加载的TreeView</param>
        /// <param name="BaseLayerInfoColl">需要加载到的图层信息</param>
        /// <returns>如果成功则返回true</returns>
        public static bool LoadBaseLayerInfoToTreeView(TreeView tvwLayerInfo, out ListDictionary BaseLayerInfoColl)
        {
            // Lists base layers with their default settings and returns each as a
            // MapBaseLayerInfo. BaseLayerInfoColl is null whenever false is returned.
            if (tvwLayerInfo == null)
            {
                BaseLayerInfoColl = null;
                return false;
            }
            try
            {
                BaseLayerInfoColl = new ListDictionary();
                tvwLayerInfo.Nodes.Clear();
                tvwLayerInfo.ImageList = LayerImageList;
                // Layers with IsPublic true go under the node keyed CPivate and labelled with the
                // public alias, with Tag 1. The others go under the node keyed CPublic, with Tag
                // 0.
                TreeNode tdRootPrivate = tvwLayerInfo.Nodes.Add(CPivate, CPublicAliasName);
                tdRootPrivate.Tag = 1;
                TreeNode tdRootPublic = tvwLayerInfo.Nodes.Add(CPublic, "煤层图层");
                tdRootPublic.Tag = 0;

                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string tblLayerBaseInfo = ZipClassName.GetLayerFullName(EnumLayerName.MapLayerBaseInfo);
                    string tblLayerInfo = ZipClassName.GetLayerFullName(EnumLayerName.DefaultUserLayerSetting);
                    // Joins base layers with their default settings on custom name and public
                    // flag. A layer without a default row is not listed, which
                    // SaveAllLayerInfoInitSettingToSde prevents by creating one.
                    string strSql = "SELECT A.LayerCustomName,A.LayerChName,A.IsPublic,B.DefaultLayerShowOrder AS LayerShowOrder," +
                        "A.LayerType,B.DefaultLayerMaxShowScale AS LayerMaxShowScale,B.DefaultLayerMinShowScale AS LayerMinShowScale," +
                        "B.DefaultLayerRendererType AS LayerRendererType,B.DefaultLayerRenderer AS LayerRenderer,B.DefaultLayerLabelProp AS LayerLabelProp," +
                        "B.DefaultShowNavigate AS ShowNavigate,A.ShowUIControl,B.DefaultLayerTransparency AS LayerTransparency,A.FeatureType  FROM " +
                        tblLayerBaseInfo + " AS A," + tblLayerInfo + " AS B  WHERE A.LayerCustomName=B.LayerCustomName AND A.IsPublic=B.IsPublic";

                    dbconn.Open();
                    SqlCommand cmd = new SqlCommand(strSql, dbconn);
                    SqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        string strLayerCustomName = dr.GetString(0);
                        string strLayerChName = dr.GetString(1);
                        bool IsPublicLayer = (!dr.IsDBNull(2) && dr.GetBoolean(2));
                        Int16 LayerShowOrder = (dr.IsDBNull(3) ? (Int16)0 : dr.GetInt16(3));
                        esriGeometryType LayerShapeType = (esriGeometryType)(dr.IsDBNull(4) ? 0 : dr.GetInt32(4));
                        // A NULL max scale becomes CLayerMaxShowScale (1). A NULL min scale
                        // becomes 50000, not the 100000 that SaveAllLayerInfoInitSettingToSde
                        // writes.
                        double LayerMaxShowScale = (dr.IsDBNull(5) ? CLayerMaxShowScale : Convert.ToDouble(dr.GetDecimal(5)));
                        double LayerMinShowScale = (dr.IsDBNull(6) ? 50000d : Convert.ToDouble(dr.GetDecimal(6)));
                        // A NULL renderer type falls back to AOSelfRenderer, and the loader then
                        // decodes the blob according to that type.
                        EnumRendererType LayerRndType = (EnumRendererType)((dr.IsDBNull(7) ? (int)EnumRendererType.AOSelfRenderer : dr.GetInt16(7)));
                        // The "as byte[]" cast turns DBNull into null, so MapLayerAOUtil receives
                        // null for a missing blob instead of throwing here.
                        byte[] LayerRenderer = dr.GetValue(8) as byte[];
                        IFeatureRenderer LayerRnd = MapLayerAOUtil.LoadFeatureRendererFromBold(LayerRenderer, LayerRndType);
                        byte[] LayerLabelProp = dr.GetValue(9) as byte[];
                        IAnnotateLayerProperties LayerLP = MapLayerAOUtil.LoadLayerLabelPropFromBlod(LayerLabelProp);
                        bool bShowNavigate = (!dr.IsDBNull(10) && dr.GetBoolean(10));
                        bool bShowUIControl = dr.IsDBNull(11) || dr.GetBoolean(11);
                        // A NULL transparency becomes 0. Any non-NULL value must be an int,
                        // because GetInt32 does not convert other types.
                        int TransValue = (dr.IsDBNull(12) ? 0 : dr.GetInt32(12));
                        esriFeatureType CurFeatureType = (esriFeatureType)((dr.IsDBNull(13) ? 1 : dr.GetInt32(13)));
                        if (bShowUIControl == true)
                        {
                            // Field info costs one extra query per visible layer and uses the
                            // current ZipClassName codes. A failed lookup passes null into the
                            // layer info.
                            ListDictionary ldFieldInfo = GetLayerFieldInfo(strLayerCustomName, IsPublicLayer);
                            MapBaseLayerInfo layerInfoTmp = new MapBaseLayerInfo();
                            layerInfoTmp.LoadBaseLayerInfoFromParam(strLayerCustomName, strLayerChName, LayerShapeType, CurFeatureType,
                                 LayerShowOrder, LayerMaxShowScale, LayerMinShowScale, bShowNavigate, LayerRndType, LayerRnd,
                                 LayerLP, ldFieldInfo, IsPublicLayer, false, bShowUIControl, TransValue);
                            if (IsPublicLayer)
                            {
                                // Collection and node keys are the custom name plus "_1" for
                                // public or "_0" otherwise, e.g. "Road_1". A duplicate key makes
                                // Add throw, so the whole load returns false.
                                BaseLayerInfoColl.Add(strLayerCustomName + "_1", layerInfoTmp);
                                TreeNode tdTmp = tdRootPrivate.Nodes.Add(strLayerCustomName + "_1", strLayerChName);
                                SetLayerNodeImage(LayerImageList, tdTmp, CurFeatureType, LayerShapeType);
                            }
                            else
                            {
                                BaseLayerInfoColl.Add(strLayerCustomName + "_0", layerInfoTmp);
                                TreeNode tdTmp = tdRootPublic.Nodes.Add(strLayerCustomName + "_0", strLayerChName);
                                SetLayerNodeImage(LayerImageList, tdTmp, CurFeatureType, LayerShapeType);
                            }
                        }
                    }
                }
                tvwLayerInfo.ExpandAll();
                return true;
            }
            catch (Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                BaseLayerInfoColl = null;
                return false;
            }
        }

        /// <summary>
        /// 将基础图层信息加载到指定的TreeView中
        /// </summary>
        /// <param name="tvwLayerInfo">需要加载的TreeView</param>
        /// <returns>如果成功则返回true</returns>
        public static bool LoadBaseLayerInfoToTreeView(TreeView tvwLayerInfo)
        {
            // Lighter version of the overload above. It lists every visible base layer without
            // default settings or a returned collection, and its root nodes get no Tag.
            if (tvwLayerInfo == null)
                return false;
            try
            {
                tvwLayerInfo.Nodes.Clear();
                tvwLayerInfo.ImageList = LayerImageList;
                TreeNode tdRootPrivate = tvwLayerInfo.Nodes.Add(CPivate, CPublicAliasName);
                TreeNode tdRootPublic = tvwLayerInfo.Nodes.Add(CPublic, "煤层图层");
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string tblLayerBaseInfo = ZipClassName.GetLayerFullName(EnumLayerName.MapLayerBaseInfo);
                    string strSql = "SELECT LayerCustomName,LayerChName,IsPublic,ShowUIControl,LayerType,FeatureType FROM " + tblLayerBaseInfo;

                    dbconn.Open();
                    SqlCommand cmd = new SqlCommand(strSql, dbconn);
                    SqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        string strLayerCustomName = dr.GetString(0);
                        string strLayerChName = dr.GetString(1);
                        bool IsPublicLayer = (!dr.IsDBNull(2) && dr.GetBoolean(2));
                        // As in the other loaders, a NULL ShowUIControl shows the layer and a NULL
                        // FeatureType means esriFTSimple.
                        bool bShowUIControl = dr.IsDBNull(3) || dr.GetBoolean(3);
                        esriGeometryType LayerShapeType = (esriGeometryType)(dr.IsDBNull(4) ? 0 : dr.GetInt32(4));
                        esriFeatureType CurFeatureType = (esriFeatureType)((dr.IsDBNull(5) ? 1 : dr.GetInt32(5)));
                        if (bShowUIControl == true)
                        {
                            if (IsPublicLayer)
                            {
                                TreeNode tdTmp = tdRootPrivate.Nodes.Add(strLayerCustomName + "_1", strLayerChName);
                                SetLayerNodeImage(LayerImageList, tdTmp, CurFeatureType, LayerShapeType);
                            }
                            else
                            {
                                TreeNode tdTmp = tdRootPublic.Nodes.Add(strLayerCustomName + "_0", strLayerChName);
                                SetLayerNodeImage(LayerImageList, tdTmp, CurFeatureType, LayerShapeType);
                            }
                        }
                    }
                }
                tvwLayerInfo.ExpandAll();
                return true;
            }
            catch (Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return false;
            }
        }

        /// <summary>
        /// 设置图层项图标
        /// </summary>
        /// <param name="UsedImageList">指定的ImageList容器</param>
        /// <param name="lviCurrent">当前的图层项</param>
        /// <param name="CurFeatureType">图层的要素类型</param>
        /// <param name="CurGeoType">图层的几何类型</param>
        public static void SetLayerNodeImage(ImageList UsedImageList, ListViewItem lviCurrent, esriFeatureType CurFeatureType, esriGeometryType CurGeoType)
        {
            // Sets a list item's icon from its feature and geometry type. Nothing is set unless
            // all four icon keys exist in the given list, and exceptions are swallowed.
            try
            {
                if (UsedImageList.Images.ContainsKey(CPointLayerImgKey) && UsedImageList.Images.ContainsKey(CPolylineLayerImgKey) &&
                   UsedImageList.Images.ContainsKey(CPolygonLayerImgKey) && UsedImageList.Images.ContainsKey(CDimensionLayerImgKey))
                {
                    // Simple features use their point, line or polygon icon, and dimension
                    // features use the dimension icon. Any other combination leaves the current
                    // ImageKey unchanged.
                    if (CurFeatureType == esriFeatureType.esriFTSimple)
                    {
                        if (CurGeoType == esriGeometryType.esriGeometryPoint)
                            lviCurrent.ImageKey = CPointLayerImgKey;
                        else if (CurGeoType == esriGeometryType.esriGeometryPolyline)
                            lviCurrent.ImageKey = CPolylineLayerImgKey;
                        else if (CurGeoType == esriGeometryType.esriGeometryPolygon)
                            lviCurrent.ImageKey = CPolygonLayerImgKey;
                    }
                    else if (CurFeatureType == esriFeatureType.esriFTDimension)
                        lviCurrent.ImageKey = CDimensionLayerImgKey;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 设置图层节点图标
        /// </summary>
        /// <param name="UsedImageList">指定的ImageList容器</param>
        /// <param name="tdCurrent">当前的图层节点</param>
        /// <param name="CurFeatureType">图层的要素类型</param>
        /// <param name="CurGeoType">图层的几何类型</param>
        private static void SetLayerNodeImage(ImageList UsedImageList, TreeNode tdCurrent, esriFeatureType CurFeatureType, esriGeometryType CurGeoType)
        {
            // TreeNode version used by the loaders in this class. It also sets SelectedImageKey so
            // the icon stays the same when the node is selected.
            try
            {
                if (UsedImageList.Images.ContainsKey(CPointLayerImgKey) && UsedImageList.Images.ContainsKey(CPolylineLayerImgKey) &&
                   UsedImageList.Images.ContainsKey(CPolygonLayerImgKey) && UsedImageList.Images.ContainsKey(CDimensionLayerImgKey))
                {
                    if (CurFeatureType == esriFeatureType.esriFTSimple)
                    {
                        if (CurGeoType == esriGeometryType.esriGeometryPoint)
                        {
                            tdCurrent.ImageKey = CPointLayerImgKey;
                            tdCurrent.SelectedImageKey = CPointLayerImgKey;
                        }
                        else if (CurGeoType == esriGeometryType.esriGeometryPolyline)
                        {
                            tdCurrent.ImageKey = CPolylineLayerImgKey;
                            tdCurrent.SelectedImageKey = CPolylineLayerImgKey;
                        }
                        else if (CurGeoType == esriGeometryType.esriGeometryPolygon)
                        {
                            tdCurrent.ImageKey = CPolygonLayerImgKey;
                            tdCurrent.SelectedImageKey = CPolygonLayerImgKey;
                        }
                    }
                    else if (CurFeatureType == esriFeatureType.esriFTDimension)
                    {
                        tdCurrent.ImageKey = CDimensionLayerImgKey;
                        tdCurrent.SelectedImageKey = CDimensionLayerImgKey;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region 图层图标ImageList加载函数

        /// <summary>
        /// 点图层项图片关键字
        /// </summary>
        public const string CPointLayerImgKey = "Point";

        /// <summary>
        /// 线图层项图片关键字
        /// </summary>
        public const string CPolylineLayerImgKey = "Polyline";

        /// <summary>
        /// 面图层项图片关键字
        /// </summary>
        public const string CPolygonLayerImgKey = "Polygon";

        /// <summary>
        /// 文字标注层图片关键字
        /// </summary>
        public const string CDimensionLayerImgKey = "Dimension";

        /// <summary>
        /// 全局的图层图标容器
        /// </summary>
        public static ImageList LayerImageList = new ImageList();

        /// <summary>
        /// 初始化全局的图层图标容器
        /// </summary>
        static MapLayerDBUtil()
        {
            // The static constructor runs before the first use of any member, after the
            // LayerImageList field initializer has created the list. If a resource fails to load,
            // the error is swallowed and SetLayerNodeImage then sets no icons at all.
            try
            {
                // Pixels of this color in the added images are drawn transparent.
                LayerImageList.TransparentColor = Color.Silver;
                LayerImageList.Images.Add(CPointLayerImgKey, MapLayerManagerRes.PointLayer);
                LayerImageList.Images.Add(CPolylineLayerImgKey, MapLayerManagerRes.PolylineLayer);
                LayerImageList.Images.Add(CPolygonLayerImgKey, MapLayerManagerRes.PolygonLayer);
                LayerImageList.Images.Add(CDimensionLayerImgKey, MapLayerManagerRes.DimensionLayer);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region 符号操作辅助函数

        /// <summary>
        /// 点符号的默认符号名称
        /// </summary>
        public const string CPointSymbolName = "标记符号";

        /// <summary>
        /// 线符号的默认符号名称
        /// </summary>
        public const string CPolylineSymbolName = "线符号";

        /// <summary>
        /// 面符号的默认符号名称
        /// </summary>
        public const string CPolygonSymbolName = "填充符号";

        #endregion
    }
}
