/*
 * Checks and creates the stored layer settings in the SDE database. The two check methods each
 * open a new connection, run one COUNT query and return a bool; any exception is logged and
 * returned as false, so false means either "not yet initialized" or "query failed". The two init
 * methods pass true to a MapLayerDBUtil call and return its result.
 */
using System;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 图层设置初始化类(默认图层设置及用户图层设置的检测与生成)
    /// </summary>
    public static class MapLayerInitSetting
    {
        /// <summary>
        /// 检测默认图层设置是否已经初始化(每个基本图层都有其默认设置记录)
        /// </summary>
        /// <returns>如果已经初始化则返回true</returns>
        public static bool DefaultLayerSettingHasInitialize()
        {
            try
            {
                string tblDefaultUserLayerSetting = ZipClassName.GetLayerFullName(EnumLayerName.DefaultUserLayerSetting);
                string tblLayerBaseInfo = ZipClassName.GetLayerFullName(EnumLayerName.MapLayerBaseInfo);
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    // Base layers without a default row are the ones InitDefaultLayerSetting adds.
                    string strSql = "SELECT COUNT(*) FROM " + tblLayerBaseInfo + " WHERE LayerCustomName NOT IN (SELECT LayerCustomName FROM " + tblDefaultUserLayerSetting + ")";
                    SqlCommand cmd = new SqlCommand(strSql, dbconn);
                    dbconn.Open();
                    // Counts base layers whose LayerCustomName has no row in the default setting
                    // table, so zero means initialized, and an empty base table also counts as
                    // initialized. Example: 12 base layers with 10 default rows gives 2, so the
                    // method returns false.
                    return Convert.ToInt32(cmd.ExecuteScalar()) == 0;
                }
            }
            catch (Exception e)
            {
                // A failure such as a bad connection string or a missing table is logged and
                // reported the same as "not initialized".
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return false;
            }
        }

        /// <summary>
        /// 生成默认图层设置(保留已有的设置,补充新的图层)
        /// </summary>
        /// <returns>如果成功则返回true</returns>
        public static bool InitDefaultLayerSetting()
        {
            // The result is MapLayerDBUtil's result, unchanged.
            return MapLayerDBUtil.SaveAllLayerInfoInitSettingToSde(true);
        }

        /// <summary>
        /// 以默认图层设置为基础生成给定用户的图层设置
        /// </summary>
        /// <param name="UserLoginID">用户登录名</param>
        /// <returns>如果成功则返回true</returns>
        public static bool InitUserLayerSetting(string UserLoginID)
        {
            // Takes the login ID as given, including null, and returns MapLayerDBUtil's result.
            return MapLayerDBUtil.SaveUserLayerSettingFromDefault(UserLoginID, true);
        }

        /// <summary>
        /// 检测给定用户的图层设置是否已经生成(当前矿的用户图层设置表中有此用户的记录)
        /// </summary>
        /// <param name="UserLoginID">用户登录名</param>
        /// <returns>如果已经生成则返回true</returns>
        public static bool UserLayerSettingHasInitialize(string UserLoginID)
        {
            try
            {
                string tblUserLayerSetting = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerShowSetting, EnumGeometryType.Table);
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string strSql = "SELECT COUNT(*) FROM " + tblUserLayerSetting + " WHERE UserID=@UserID";
                    SqlCommand cmd = new SqlCommand(strSql, dbconn);
                    // A null login ID is sent as an empty string, because AddWithValue with null
                    // leaves the parameter without a value and the command fails. The query then
                    // counts only rows whose UserID is empty.
                    cmd.Parameters.AddWithValue("@UserID", UserLoginID ?? "");
                    dbconn.Open();
                    // Any positive count returns true, so one row for the user is enough, whatever
                    // the number of layers.
                    return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                }
            }
            catch (Exception e)
            {
                // As with the default check, an error is logged and read as "not generated".
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return false;
            }
        }
    }
}
