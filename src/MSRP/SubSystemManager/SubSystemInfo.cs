/*
 * Holds one row of the subsystem table: the ID and three load flags, fixed at construction.
 * GetSubSystemInfo builds the table name through ZipClassName and the connection string through
 * MSRPBaseConfig. It selects the row by a parameterised name and maps NULL flags to false. Any
 * failure, including a missing row, is logged through the shared EventLogger and gives null, so
 * callers must check for null.
 */
using System;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.SubSystemManager
{
    /// <summary>
    /// 子系统信息:子系统标识及其需要加载的图层种类(来自子系统信息表的一行)
    /// </summary>
    public class SubSystemInfo
    {
        private short m_SubSystemID;
        private bool m_NeedFeatureLayer;
        private bool m_NeedRasterLayer;
        private bool m_NeedLayerVisibleControl;

        public SubSystemInfo(short SubSystemID, bool NeedFeatureLayer, bool NeedRasterLayer, bool NeedLayerVisibleControl)
        {
            m_SubSystemID = SubSystemID;
            m_NeedFeatureLayer = NeedFeatureLayer;
            m_NeedRasterLayer = NeedRasterLayer;
            m_NeedLayerVisibleControl = NeedLayerVisibleControl;
        }

        /// <summary>
        /// 从子系统信息表中读取给定名称的子系统
        /// </summary>
        /// <param name="SubSystemName">子系统名称,如MSRPEWS</param>
        /// <returns>子系统信息,如果未找到或出错则返回null</returns>
        public static SubSystemInfo GetSubSystemInfo(string SubSystemName)
        {
            try
            {
                // The connection string comes from the settings singleton, so a missing settings
                // file surfaces here as a logged exception and a null result.
                using (SqlConnection dbconn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    // The result is the database and owner prefix plus the fixed SubSystemInfo
                    // table name.
                    string tblSubSystemInfo = ZipClassName.GetLayerFullName(EnumLayerName.SubSystemInfo);
                    string strSql = "SELECT SubSystemID,NeedFeatureLayer,NeedRasterLayer,NeedLayerVisibleControl FROM "
                        + tblSubSystemInfo + " WHERE SubSystemName=@SubSystemName";
                    SqlCommand cmd = new SqlCommand(strSql, dbconn);
                    // A null name is sent as "", which matches only rows whose name is empty.
                    cmd.Parameters.AddWithValue("@SubSystemName", SubSystemName ?? "");
                    dbconn.Open();
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // Throwing here sends "not found" down the same log-and-return-null path
                        // as a database error. When several rows match, only the first is used.
                        if (!dr.Read())
                            throw new Exception("未找到子系统" + SubSystemName);
                        // GetInt16 needs a smallint column, and a NULL ID throws. Each flag reads
                        // as true only when it is non-NULL and true.
                        return new SubSystemInfo(dr.GetInt16(0),
                            !dr.IsDBNull(1) && dr.GetBoolean(1), !dr.IsDBNull(2) && dr.GetBoolean(2), !dr.IsDBNull(3) && dr.GetBoolean(3));
                    }
                }
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return null;
            }
        }

        /// <summary>
        /// 子系统ID
        /// </summary>
        public short SubSystemID
        {
            get { return m_SubSystemID; }
        }

        /// <summary>
        /// 是否需要加载要素图层
        /// </summary>
        public bool NeedFeatureLayer
        {
            get { return m_NeedFeatureLayer; }
        }

        /// <summary>
        /// 是否需要加载栅格图层
        /// </summary>
        public bool NeedRasterLayer
        {
            get { return m_NeedRasterLayer; }
        }

        /// <summary>
        /// 是否需要按操作模式控制图层可见性
        /// </summary>
        public bool NeedLayerVisibleControl
        {
            get { return m_NeedLayerVisibleControl; }
        }
    }
}
