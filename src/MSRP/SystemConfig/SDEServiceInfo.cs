/*
 * Groups the spatial database settings. It wraps a DBConnInfo with a layer owner and an instance
 * string, and passes the server, port, user and password through from the wrapped object.
 * MSRPBaseConfig builds it from the settings file, and ZipClassName uses SdeLayerOwner as the
 * middle part of every full name.
 */
using System;

namespace IXVOTEC.MSRP.SystemConfig
{
    /// <summary>
    /// SDE服务连接信息(空间数据库所在服务器、实例、端口、图层所有者及登录信息)
    /// </summary>
    public class SDEServiceInfo
    {
        private DBConnInfo m_SdeDBConnInfo;
        private string m_SdeLayerOwner;
        private string m_SdeInstance;

        public SDEServiceInfo(DBConnInfo SdeDBConnInfo, string SdeLayerOwner, string SdeInstance)
        {
            // The connection info is not null-checked. A null here makes each forwarding property
            // throw NullReferenceException.
            m_SdeDBConnInfo = SdeDBConnInfo;
            // Null owner and instance become "". An empty owner gives ZipClassName full names of
            // the form "DB..NAME".
            m_SdeLayerOwner = SdeLayerOwner ?? "";
            m_SdeInstance = SdeInstance ?? "";
        }

        /// <summary>
        /// SDE数据库连接信息
        /// </summary>
        public DBConnInfo SdeDBConnInfo
        {
            get { return m_SdeDBConnInfo; }
        }

        /// <summary>
        /// SDE图层所有者
        /// </summary>
        public string SdeLayerOwner
        {
            get { return m_SdeLayerOwner; }
        }

        /// <summary>
        /// SDE服务器所在IP地址
        /// </summary>
        public string SdeServiceServer
        {
            // Server, port, user and password are read live from the wrapped DBConnInfo on each
            // call, not copied.
            get { return m_SdeDBConnInfo.DataSource; }
        }

        /// <summary>
        /// SDE服务实例
        /// </summary>
        public string SdeInstance
        {
            get { return m_SdeInstance; }
        }

        public string SdePort
        {
            get { return m_SdeDBConnInfo.Port; }
        }

        public string SdeUserID
        {
            get { return m_SdeDBConnInfo.UserID; }
        }

        public string SdePassword
        {
            get { return m_SdeDBConnInfo.Password; }
        }
    }
}
