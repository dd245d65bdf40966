/*
 * Holds database server, port, catalog and login. GetSqlConnString turns them into a SqlClient
 * connection string. The constructor replaces null with "", so every property returns a non-null
 * string. MSRPBaseConfig builds one of these from the SdeService element, and ZipClassName reads
 * InitialCatalog as the database part of its full names.
 */
using System;
using System.Data.SqlClient;

namespace IXVOTEC.MSRP.SystemConfig
{
    /// <summary>
    /// 数据库连接信息(服务器、端口、数据库、登录名及密码)
    /// </summary>
    public class DBConnInfo
    {
        private string m_DataSource = "127.0.0.1";
        private string m_Port = "14330";
        private string m_InitialCatalog = "MSRP";
        private string m_UserID = "";
        private string m_Password = "";

        public DBConnInfo(string DataSource, string Port, string InitialCatalog, string UserID, string Password)
        {
            // The null-to-"" mapping is why GetSqlConnString can compare m_Port with "" without a
            // null check.
            m_DataSource = DataSource ?? "";
            m_Port = Port ?? "";
            m_InitialCatalog = InitialCatalog ?? "";
            m_UserID = UserID ?? "";
            m_Password = Password ?? "";
        }

        /// <summary>
        /// 数据库服务器地址
        /// </summary>
        public string DataSource
        {
            get { return m_DataSource; }
        }

        /// <summary>
        /// 数据库服务端口
        /// </summary>
        public string Port
        {
            get { return m_Port; }
        }

        /// <summary>
        /// 数据库名称
        /// </summary>
        public string InitialCatalog
        {
            get { return m_InitialCatalog; }
        }

        public string UserID
        {
            get { return m_UserID; }
        }

        public string Password
        {
            get { return m_Password; }
        }

        /// <summary>
        /// 获取SqlClient连接字符串(Data Source=服务器,端口;Initial Catalog=数据库;...)
        /// </summary>
        public string GetSqlConnString()
        {
            SqlConnectionStringBuilder pBuilder = new SqlConnectionStringBuilder();
            // With an empty port only the server is used. Server S with port 1433 gives "S,1433",
            // the server,port form SqlClient accepts.
            pBuilder.DataSource = (m_Port == "") ? m_DataSource : m_DataSource + "," + m_Port;
            pBuilder.InitialCatalog = m_InitialCatalog;
            pBuilder.UserID = m_UserID;
            pBuilder.Password = m_Password;
            // The builder quotes values containing separators such as ';', so a password with such
            // characters does not break the string.
            return pBuilder.ConnectionString;
        }
    }
}
