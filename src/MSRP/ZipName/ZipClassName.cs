/*
 * Keeps the current region, group and mine, with their coal seams, for the whole process, and
 * turns EnumLayerName members and layer-name strings into database names. The static constructor
 * fills two lookups: system tables map to one fixed table name, and mine layers map to a layer
 * code. InitZipName must succeed before mine names mean anything, because the dataset prefix is
 * built from its context fields. Every full name is the configured database and owner plus a short
 * name, read from MSRPBaseConfig on each call, so a missing settings file makes these methods
 * throw. The string parsers rely only on the fixed character positions of mine layer names.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.ZipName
{
    /// <summary>
    /// 当前区域、集团、煤矿的上下文(进程内共享),以及表名和图层名的生成。
    /// 表及数据集的全名为"数据库.图层所有者.简称"。煤矿图层(要素类、栅格)的简称为
    /// "C"+区域编码(6位)+集团编码(2位)+煤矿编码(2位)+煤层编码(2位)+"_"+图层代码,
    /// 如C140100JTKM07_ROADWAYSERVICE;煤层编码"00"为公共图层。要素数据集的简称为其前13位,
    /// 如C140100JTKM07。图层自定义名称为图层代码,如ROADWAYSERVICE。
    /// </summary>
    public static class ZipClassName
    {
        /// <summary>
        /// 公共图层的煤层编码
        /// </summary>
        public const string CPublicCoalSeamCode = "00";

        //数据集简称的前缀
        private const string CDatasetPrefix = "C";
        //区域编码的长度,图层简称中煤层编码的位置及数据集简称的长度
        private const int CRegionCodeLength = 6;
        /// <summary>
        /// One prefix char plus 6 region, 2 group and 2 mine chars gives 11, where the seam code
        /// starts. Adding 2 seam chars gives 13, which is both the dataset name length and the
        /// index of the '_'.
        /// </summary>
        private const int CCoalSeamCodeIndex = 11;
        private const int CDatasetNameLength = 13;

        /// <summary>
        /// These stay "" until InitZipName succeeds. Before then a dataset name is just "C" plus
        /// the seam code, e.g. "C00".
        /// </summary>
        private static string m_RegionCode = "";
        private static string m_GroupCode = "";
        private static string m_MineCode = "";
        /// <summary>
        /// Starts as an empty array rather than null, so callers can loop over it before any
        /// InitZipName call.
        /// </summary>
        private static CoalSeamInfo[] m_CurMineCoalSeamInfo = new CoalSeamInfo[0];

        //各成员对应的表名(几个成员指向同一张表)
        private static readonly Dictionary<EnumLayerName, string> m_TableNames = new Dictionary<EnumLayerName, string>();
        //煤矿图层的图层代码
        private static readonly Dictionary<EnumLayerName, string> m_MineLayerCodes = new Dictionary<EnumLayerName, string>();

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so listing one member twice makes this
        /// constructor fail and every later use of the class throw TypeInitializationException.
        /// </summary>
        static ZipClassName()
        {
            AddTable("DepartmentLoginInfo", EnumLayerName.DepartmentLoginInfo, EnumLayerName.系统结构_系统基本信息_用户信息表);
            AddTable("DepartmentInfo", EnumLayerName.系统结构_系统基本信息_部门信息表);
            AddTable("PowerGroupInfo", EnumLayerName.PowerGroupInfo, EnumLayerName.UserPowerGroup, EnumLayerName.系统结构_系统基本信息_用户组信息表);
            AddTable("RegionDept", EnumLayerName.RegionDept);
            AddTable("N25006_GroupTable", EnumLayerName.N25006_GroupTable);
            AddTable("N25012_MineTable", EnumLayerName.N25012_MineTable);
            AddTable("CoalSeamInfo", EnumLayerName.CoalSeamInfo);
            AddTable("SubSystemInfo", EnumLayerName.SubSystemInfo);

            // The mine's layer list (one row per layer of each mine).
            AddTable("UserLayerInfo", EnumLayerName.UserLayerInfo, EnumLayerName.Layer_UserNoExportLayer, EnumLayerName.LayerInfo,
                EnumLayerName.LayerInfoSetting, EnumLayerName.UserLayerPermissionInfo, EnumLayerName.运行环境_颜色设置表);
            // The view of that list joined with the default settings (Layer* and Default* columns).
            AddTable("UserLayerInfoEx", EnumLayerName.UserLayerInfoEx, EnumLayerName.sdeLayerUSERLAYERINFO);
            // The base layer list, the same for every mine (keyed by custom name and IsPublic).
            AddTable("MapLayerBaseInfo", EnumLayerName.MapLayerBaseInfo, EnumLayerName.MapBaseLayerInfo, EnumLayerName.Layer_Layer,
                EnumLayerName.sdeLayerMapLayerInfo);
            AddTable("DefaultUserLayerSetting", EnumLayerName.DefaultUserLayerSetting, EnumLayerName.Layer_SysLayerInit, EnumLayerName.StaticLayerInfo);
            // Each user's settings of each layer.
            AddTable("UserLayerShowSetting", EnumLayerName.UserLayerShowSetting, EnumLayerName.UserLayerSetting, EnumLayerName.Layer_UserLayer,
                EnumLayerName.sdeLayerUserLayerInfo, EnumLayerName.UserLayerLabelInfo);
            AddTable("MapLayerFieldInfo", EnumLayerName.MapLayerFieldInfo);
            AddTable("MapSymbolInfo", EnumLayerName.MapSymbolInfo);
            AddTable("dtlx_symbolinfo", EnumLayerName.dtlx_symbolinfo);
            AddTable("ColumnTypeDictionary", EnumLayerName.ColumnTypeDictionary, EnumLayerName.ZipLayerName);
            AddTable("GridSetInfo", EnumLayerName.GridSetInfo);
            AddTable("Layer_SDEDataSet", EnumLayerName.Layer_SDEDataSet);
            AddTable("Layer_SDELayer", EnumLayerName.Layer_SDELayer);

            AddTable("OperateModelDefine", EnumLayerName.系统结构_系统基本信息_用户操作模式信息表);
            AddTable("OperateModelFuncItem", EnumLayerName.系统结构_系统基本信息_操作模式的功能项信息表, EnumLayerName.SubSystemMenuModelInfo);
            AddTable("ExtendToolInfo", EnumLayerName.系统结构_系统基本信息_工具命令类名表);
            AddTable("ExtendLibInfo", EnumLayerName.系统结构_系统基本信息_工具信息表);
            AddTable("LayerVisibleDefaultSetting", EnumLayerName.运行环境_显示默认设置表);
            AddTable("UserOperModelSetting", EnumLayerName.系统结构_默认用户配置_用户操作模式记录表);

            // The codes are already upper case because they are placed as-is into uppercase layer
            // names.
            m_MineLayerCodes.Add(EnumLayerName.dxcj_regionposition, "DXCJ_REGIONPOSITION");
            m_MineLayerCodes.Add(EnumLayerName.GridLine, "GRIDLINE");
            m_MineLayerCodes.Add(EnumLayerName.MineSurroundPlanning, "MINESURROUNDPLANNING");
            m_MineLayerCodes.Add(EnumLayerName.RoadwayService, "ROADWAYSERVICE");
            m_MineLayerCodes.Add(EnumLayerName.CoalTopLimitSurface, "COALTOPLIMITSURFACE");
            m_MineLayerCodes.Add(EnumLayerName.Layer_ShadeRelief, "SHADERELIEF");
            m_MineLayerCodes.Add(EnumLayerName.Layer_STThickness, "STTHICKNESS");
        }

        /// <summary>
        /// The params list lets several alias members share one table name.
        /// </summary>
        private static void AddTable(string TableName, params EnumLayerName[] LayerNames)
        {
            foreach (EnumLayerName LayerName in LayerNames)
                m_TableNames.Add(LayerName, TableName);
        }

        #region 当前上下文

        /// <summary>
        /// 当前区域编码
        /// </summary>
        public static string CurRegionCode
        {
            get { return m_RegionCode; }
        }

        /// <summary>
        /// 当前集团编码
        /// </summary>
        public static string GroupCode
        {
            get { return m_GroupCode; }
        }

        /// <summary>
        /// 当前煤矿编码
        /// </summary>
        public static string MineCode
        {
            get { return m_MineCode; }
        }

        /// <summary>
        /// 当前煤矿的煤层
        /// </summary>
        public static CoalSeamInfo[] CurMineCoalSeamInfo
        {
            get { return m_CurMineCoalSeamInfo; }
        }

        /// <summary>
        /// 把上下文设置为给定的集团和煤矿,并从数据库中读取其区域编码和煤层。
        /// 集团或煤矿编码为空时由用户的部门编码(集团2位+煤矿2位+...)得到,
        /// 部门编码中没有煤矿时取该集团的第一个煤矿
        /// </summary>
        /// <param name="UserLoginID">用户登录名</param>
        /// <param name="GroupCode">集团编码</param>
        /// <param name="MineCode">煤矿编码</param>
        /// <returns>如果成功则返回true</returns>
        public static bool InitZipName(string UserLoginID, string GroupCode, string MineCode)
        {
            try
            {
                // Inputs are trimmed and uppercased, so " jt" becomes "JT". Null counts as
                // missing.
                string strGroupCode = (GroupCode ?? "").Trim().ToUpper();
                string strMineCode = (MineCode ?? "").Trim().ToUpper();
                string strRegionCode = "";
                List<CoalSeamInfo> CoalSeamList = new List<CoalSeamInfo>();

                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    dbconn.Open();
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = dbconn;
                    object objValue;

                    // The department lookup runs only when a code is missing, and any code the
                    // caller gave is kept.
                    if (strGroupCode == "" || strMineCode == "")
                    {
                        cmd.CommandText = "SELECT DeptCode FROM " + GetLayerFullName(EnumLayerName.DepartmentLoginInfo) + " WHERE LoginID=@LoginID";
                        cmd.Parameters.AddWithValue("@LoginID", UserLoginID ?? "");
                        objValue = cmd.ExecuteScalar();
                        // An unknown login gives "", and then no codes can be derived from it.
                        string strDeptCode = (objValue == null || objValue is DBNull) ? "" : objValue.ToString().Trim().ToUpper();
                        // For DeptCode "JTKM01" the group is "JT" and the mine is "KM". For "JT01"
                        // only the group is taken, since 4 is shorter than 6.
                        if (strGroupCode == "" && strDeptCode.Length >= 2)
                            strGroupCode = strDeptCode.Substring(0, 2);
                        // Department codes of a mine are group(2) + mine(2) + department(2).
                        if (strMineCode == "" && strDeptCode.Length >= 6)
                            strMineCode = strDeptCode.Substring(2, 2);
                    }

                    if (strMineCode == "")
                    {
                        // ExecuteScalar returns the first column of the first row, so ORDER BY
                        // picks the smallest MineCode of the group. A group with no mines leaves
                        // "".
                        cmd.CommandText = "SELECT MineCode FROM " + GetLayerFullName(EnumLayerName.N25012_MineTable)
                            + " WHERE GroupCode=@GroupCode ORDER BY MineCode";
                        // This removes the previous query's parameters from the reused command
                        // before new ones are added.
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@GroupCode", strGroupCode);
                        objValue = cmd.ExecuteScalar();
                        strMineCode = (objValue == null || objValue is DBNull) ? "" : objValue.ToString().Trim().ToUpper();
                    }

                    // The region depends only on the group. With no matching row it is "".
                    cmd.CommandText = "SELECT RegionCode FROM " + GetLayerFullName(EnumLayerName.RegionDept) + " WHERE GroupCode=@GroupCode";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@GroupCode", strGroupCode);
                    objValue = cmd.ExecuteScalar();
                    strRegionCode = (objValue == null || objValue is DBNull) ? "" : objValue.ToString().Trim().ToUpper();

                    // Sorting by CoalSeamCode keeps CurMineCoalSeamInfo in ascending seam order.
                    cmd.CommandText = "SELECT CoalSeamCode,CoalSeamName,FeatureDsName FROM " + GetLayerFullName(EnumLayerName.CoalSeamInfo)
                        + " WHERE RegionCode=@RegionCode AND GroupCode=@GroupCode AND MineCode=@MineCode ORDER BY CoalSeamCode";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@RegionCode", strRegionCode);
                    cmd.Parameters.AddWithValue("@GroupCode", strGroupCode);
                    cmd.Parameters.AddWithValue("@MineCode", strMineCode);
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                            CoalSeamList.Add(new CoalSeamInfo(dr.GetString(0), dr.GetString(1), dr.GetString(2)));
                    }
                }

                // The context is written only after every query succeeds, so a failure leaves the
                // previous context unchanged.
                m_RegionCode = strRegionCode;
                m_GroupCode = strGroupCode;
                m_MineCode = strMineCode;
                m_CurMineCoalSeamInfo = CoalSeamList.ToArray();
                // True is returned even when lookups found nothing, leaving empty codes and no
                // coal seams.
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }
        #endregion

        #region 名称生成

        //全名前缀:数据库.图层所有者.
        private static string FullNamePrefix
        {
            get
            {
                MSRPBaseConfig pConfig = MSRPBaseConfig.Instance;
                // With database "MSRP" and owner "SDE" this gives "MSRP.SDE.".
                return pConfig.SdeDBConnInfo.InitialCatalog + "." + pConfig.SdeServiceInfo.SdeLayerOwner + ".";
            }
        }

        //当前煤矿给定煤层的数据集简称
        private static string GetShortFeatDatasetName(string CoalSeamCode)
        {
            // With region 140100, group JT, mine KM and seam "07" this gives "C140100JTKM07". A
            // null seam gives only the first 11 chars, and lower case in any part is uppercased.
            return (CDatasetPrefix + m_RegionCode + m_GroupCode + m_MineCode + (CoalSeamCode ?? "")).ToUpper();
        }

        //简称是否为煤矿图层的名称(C+6位数字的区域编码+...+"_"+图层代码)
        private static bool IsMineLayerName(string ShortName)
        {
            // A name needs at least one char after the '_' at index 13, so at least 15 chars. The
            // leading 'C' is matched ignoring case.
            if (ShortName.Length <= CDatasetNameLength + 1 || char.ToUpper(ShortName[0]) != CDatasetPrefix[0]
                || ShortName[CDatasetNameLength] != '_')
                return false;
            // Only the six region chars must be digits. The group, mine and seam chars are not
            // checked.
            for (int i = 1; i <= CRegionCodeLength; i++)
            {
                if (!char.IsDigit(ShortName[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 当前上下文中给定表或图层的全名(煤矿图层取公共煤层"00")
        /// </summary>
        public static string GetLayerFullName(EnumLayerName LayerName)
        {
            // Both short overloads use seam "00" and differ only in the geometry argument, which
            // does not affect the name.
            return GetLayerFullName(LayerName, CPublicCoalSeamCode, EnumGeometryType.UnSupportedGeometry);
        }

        /// <summary>
        /// 当前上下文中给定表或图层的全名(煤矿图层取公共煤层"00")
        /// </summary>
        public static string GetLayerFullName(EnumLayerName LayerName, EnumGeometryType GeometryType)
        {
            return GetLayerFullName(LayerName, CPublicCoalSeamCode, GeometryType);
        }

        /// <summary>
        /// 当前煤矿给定煤层中给定表或图层的全名;系统表与煤层无关
        /// </summary>
        public static string GetLayerFullName(EnumLayerName LayerName, string CoalSeamCode, EnumGeometryType GeometryType)
        {
            // GeometryType does not take part in the name, and a system table ignores
            // CoalSeamCode.
            return FullNamePrefix + GetLayerShortName(LayerName, CoalSeamCode);
        }

        /// <summary>
        /// 图层简称(如图层英文名)的全名
        /// </summary>
        public static string GetLayerFullName(string LayerShortName)
        {
            // A full name is cut to its last part and then prefixed with the current database and
            // owner, so "OLD.X.NAME" becomes the current prefix plus "NAME".
            return FullNamePrefix + GetLayerShortName(LayerShortName ?? "");
        }

        /// <summary>
        /// 全名中的简称(最后一个"."之后的部分)
        /// </summary>
        public static string GetLayerShortName(string LayerFullName)
        {
            if (LayerFullName == null)
                return "";
            // "A.B.NAME" gives "NAME", a name with no dot is returned whole, and a trailing dot
            // gives "".
            int iDot = LayerFullName.LastIndexOf('.');
            return (iDot < 0) ? LayerFullName : LayerFullName.Substring(iDot + 1);
        }

        /// <summary>
        /// 当前上下文中给定表或图层的简称(煤矿图层取公共煤层"00")
        /// </summary>
        public static string GetLayerShortName(EnumLayerName LayerName, EnumGeometryType GeometryType)
        {
            // GeometryType is not passed on.
            return GetLayerShortName(LayerName, CPublicCoalSeamCode);
        }

        private static string GetLayerShortName(EnumLayerName LayerName, string CoalSeamCode)
        {
            string strName;
            // System tables are looked up first and mine layers second.
            if (m_TableNames.TryGetValue(LayerName, out strName))
                return strName;
            if (m_MineLayerCodes.TryGetValue(LayerName, out strName))
                return GetShortFeatDatasetName(CoalSeamCode) + "_" + strName;
            // Every declared member is in one of the two lookups, so only a value cast from some
            // other integer reaches this throw.
            throw new ArgumentException("没有为" + LayerName.ToString() + "定义表名");
        }

        /// <summary>
        /// 图层的自定义名称(与煤矿和煤层无关的图层代码),如C140100JTKM07_ROADWAYSERVICE为ROADWAYSERVICE
        /// </summary>
        /// <param name="LayerName">图层简称或全名</param>
        /// <param name="IsShortName">给定的是否为简称(全名也按简称处理)</param>
        public static string GetLayerCustomName(string LayerName, bool IsShortName)
        {
            // A null name becomes "" here, fails the mine-name check and returns "".
            string strShortName = GetLayerShortName(LayerName);
            if (IsMineLayerName(strShortName))
                return strShortName.Substring(CDatasetNameLength + 1);
            return strShortName;
        }

        /// <summary>
        /// 图层名称中的煤层编码,公共图层为"00"
        /// </summary>
        public static string GetLayerCoalSeamCode(string LayerEnName)
        {
            string strShortName = GetLayerShortName(LayerEnName);
            if (IsMineLayerName(strShortName))
                return strShortName.Substring(CCoalSeamCodeIndex, 2);
            // Every name that is not a mine layer reports "00", the same code as a public layer.
            return CPublicCoalSeamCode;
        }

        /// <summary>
        /// 当前煤矿公共要素数据集的简称
        /// </summary>
        public static string GetCurMineShortPublicDatasetName()
        {
            // In the context above this is "C140100JTKM00".
            return GetShortFeatDatasetName(CPublicCoalSeamCode);
        }

        /// <summary>
        /// 当前煤矿公共要素数据集的全名
        /// </summary>
        public static string GetCurMineFullPublicDatasetName()
        {
            return FullNamePrefix + GetShortFeatDatasetName(CPublicCoalSeamCode);
        }

        /// <summary>
        /// 当前煤矿给定煤层的要素数据集全名
        /// </summary>
        public static string GetFullFeatDatasetName(string CoalSeamCode)
        {
            return FullNamePrefix + GetShortFeatDatasetName(CoalSeamCode);
        }

        /// <summary>
        /// 给定图层所在要素数据集的全名
        /// </summary>
        /// <param name="LayerName">图层简称或全名</param>
        /// <param name="IsShortName">给定的是否为简称(全名也按简称处理)</param>
        public static string GetFullFeatDatasetName(string LayerName, bool IsShortName)
        {
            string strShortName = GetLayerShortName(LayerName);
            if (IsMineLayerName(strShortName))
                return FullNamePrefix + strShortName.Substring(0, CDatasetNameLength).ToUpper();
            // Any other name, including "" or null, maps to the current mine's public dataset.
            return GetCurMineFullPublicDatasetName();
        }
        #endregion
    }
}
