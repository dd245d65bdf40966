/*
 * Caches the current user's login ID, the SDE connection string, the full names of the user, mode
 * and setting tables, and the layer list rows in public static fields. InitSetting fills them all
 * in one call. Until it has run they are null. Calling it again for another user overwrites every
 * field, so the cache holds one user at a time for the whole process.
 */
using System.Data;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 用户操作模式设置用到的数据库连接、表名及图层列表(由InitSetting给定用户登录名后赋值)
    /// </summary>
    public static class UserSettingInit
    {
        public static string m_UserID;                      //当前用户登录名
        public static string m_SQLConnInfo;                 //数据库连接
        public static string m_strLayerList;                //图层列表
        public static string m_strModelDefineTable;         //用户操作模式信息表
        public static string m_strBaseSettingTable;         //显示默认设置表
        public static string m_strUserOperSetTable;         //用户操作模式记录表
        public static string m_strUserInfoTable;            //用户信息表
        public static string m_strUserGroupTable;           //用户组信息表
        public static string m_strUserDepartmentTable;      //部门信息表
        /// <summary>
        /// Rows from m_strLayerList whose LayerCustomName does not contain TEMP. It is null until
        /// InitSetting's query succeeds.
        /// </summary>
        public static DataTable m_LayerListTable;           //图层列表中的图层(名称不含TEMP)

        /// <summary>
        /// 给类中的常量赋值,并加载图层列表
        /// </summary>
        /// <param name="UserLoginID">用户登录名</param>
        public static void InitSetting(string UserLoginID)
        {
            // Only m_UserID depends on the argument. The table names and connection string are
            // resolved again on each call.
            m_UserID = UserLoginID;
            m_SQLConnInfo = MSRPBaseConfig.Instance.MSRPSdeDBConnString;
            m_strLayerList = ZipClassName.GetLayerFullName(EnumLayerName.Layer_Layer);
            m_strModelDefineTable = ZipClassName.GetLayerFullName(EnumLayerName.系统结构_系统基本信息_用户操作模式信息表);
            m_strBaseSettingTable = ZipClassName.GetLayerFullName(EnumLayerName.运行环境_显示默认设置表);
            m_strUserOperSetTable = ZipClassName.GetLayerFullName(EnumLayerName.系统结构_默认用户配置_用户操作模式记录表);
            m_strUserInfoTable = ZipClassName.GetLayerFullName(EnumLayerName.系统结构_系统基本信息_用户信息表);
            m_strUserGroupTable = ZipClassName.GetLayerFullName(EnumLayerName.系统结构_系统基本信息_用户组信息表);
            m_strUserDepartmentTable = ZipClassName.GetLayerFullName(EnumLayerName.系统结构_系统基本信息_部门信息表);

            // Saving a user's modes (UserModelInfo) reads this list, so it is loaded here too.
            DataSet SQLDataSet = new DataSet();
            // SqlDataAdapter.Fill opens and closes a closed connection by itself, so no Open call
            // is needed.
            using (SqlConnection SQLConn = new SqlConnection(m_SQLConnInfo))
            {
                // TEMP is matched at any position in the name, so a name like LayerTEMP1 is left
                // out as well.
                SqlDataAdapter SQLDataAdapter = new SqlDataAdapter("SELECT * FROM " + m_strLayerList + " WHERE LayerCustomName NOT LIKE '%TEMP%'", SQLConn);
                SQLDataAdapter.Fill(SQLDataSet, "LayerListTable");
            }
            // If Fill throws, this line is not reached. m_LayerListTable then keeps its earlier
            // value while the string fields above already hold the new user's values.
            m_LayerListTable = SQLDataSet.Tables["LayerListTable"];
        }
    }
}
