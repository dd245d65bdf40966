/*
 * Loads the system settings once per process and shares them. The first Instance access runs
 * FindConfigFile, which prefers the MSRP_CONFIG variable and otherwise uses the Database folder
 * beside the assembly. The constructor then parses the root attributes and the SdeService element
 * into a DBConnInfo wrapped in an SDEServiceInfo. EventLogger, SubSystemInfo and ZipClassName all
 * read their connection data and log settings through this instance. If loading throws, the error
 * reaches the caller of Instance.
 */
using System;
using System.IO;
using System.Xml;

namespace IXVOTEC.MSRP.SystemConfig
{
    /// <summary>
    /// 系统基本配置(单例)。配置文件为Database\MSRPConfig.xml(与程序集同目录下的Database文件夹),
    /// 如果设置了环境变量MSRP_CONFIG则使用该变量给定的文件。格式:
    /// &lt;MSRPConfig AppRunModel="Release" LogFile="MSRPEvent.log"&gt;
    ///   &lt;SdeService Server="127.0.0.1" Port="14330" Instance="sde:sqlserver:127.0.0.1,14330"
    ///               Database="MSRP" Owner="SDE" User="sa" Password="..." /&gt;
    /// &lt;/MSRPConfig&gt;
    /// </summary>
    public class MSRPBaseConfig
    {
        /// <summary>
        /// 配置文件名称
        /// </summary>
        public const string CConfigFileName = "MSRPConfig.xml";

        /// <summary>
        /// 给定配置文件全路径的环境变量
        /// </summary>
        public const string CConfigEnvName = "MSRP_CONFIG";

        /// <summary>
        /// If the constructor throws, this stays null, so the next Instance access tries to read
        /// the file again.
        /// </summary>
        private static MSRPBaseConfig m_Instance = null;
        private static readonly object m_Lock = new object();

        private SDEServiceInfo m_SdeServiceInfo;
        private string m_AppRunModel;
        private string m_LogFileName;

        /// <summary>
        /// 系统配置的唯一实例(第一次使用时读取配置文件)
        /// </summary>
        public static MSRPBaseConfig Instance
        {
            get
            {
                // The lock makes sure only one thread reads and parses the file on the first
                // access.
                lock (m_Lock)
                {
                    if (m_Instance == null)
                        m_Instance = new MSRPBaseConfig(FindConfigFile());
                    return m_Instance;
                }
            }
        }

        private MSRPBaseConfig(string ConfigFileName)
        {
            XmlDocument pDoc = new XmlDocument();
            // Load throws on a missing or malformed file, and the exception passes out through
            // Instance.
            pDoc.Load(ConfigFileName);
            XmlElement pRoot = pDoc.DocumentElement;
            // The indexer returns the first child element named SdeService. The root element's own
            // name is not checked.
            XmlElement pSde = pRoot["SdeService"];
            if (pSde == null)
                throw new Exception("配置文件" + ConfigFileName + "中没有SdeService节点");

            // GetAttribute returns "" for a missing attribute. A missing Port therefore yields a
            // server-only connection string, and a missing Owner yields full names such as
            // "MSRP..X".
            DBConnInfo pConnInfo = new DBConnInfo(pSde.GetAttribute("Server"), pSde.GetAttribute("Port"),
                pSde.GetAttribute("Database"), pSde.GetAttribute("User"), pSde.GetAttribute("Password"));
            m_SdeServiceInfo = new SDEServiceInfo(pConnInfo, pSde.GetAttribute("Owner"), pSde.GetAttribute("Instance"));

            // The raw text is stored. EventLogger compares it with Developer ignoring case.
            m_AppRunModel = pRoot.GetAttribute("AppRunModel");
            string strLogFile = pRoot.GetAttribute("LogFile");
            if (strLogFile != "")
                m_LogFileName = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ConfigFileName)), strLogFile);
            else
                m_LogFileName = "";
        }

        /// <summary>
        /// 查找配置文件:环境变量MSRP_CONFIG,否则为程序集目录下的Database\MSRPConfig.xml
        /// </summary>
        private static string FindConfigFile()
        {
            string strEnvFile = Environment.GetEnvironmentVariable(CConfigEnvName);
            // The variable's path is returned without an existence check, so a wrong path fails
            // later in Load.
            if (!string.IsNullOrEmpty(strEnvFile))
                return strEnvFile;

            // The folder comes from Assembly.Location, the loaded assembly's file, not the working
            // directory.
            string strFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(MSRPBaseConfig).Assembly.Location), "Database"), CConfigFileName);
            if (File.Exists(strFile))
                return strFile;
            throw new FileNotFoundException("未找到系统配置文件Database" + Path.DirectorySeparatorChar + CConfigFileName
                + ",也可以用环境变量" + CConfigEnvName + "给定");
        }

        /// <summary>
        /// SDE服务连接信息
        /// </summary>
        public SDEServiceInfo SdeServiceInfo
        {
            get { return m_SdeServiceInfo; }
        }

        /// <summary>
        /// SDE数据库连接信息
        /// </summary>
        public DBConnInfo SdeDBConnInfo
        {
            get { return m_SdeServiceInfo.SdeDBConnInfo; }
        }

        /// <summary>
        /// SDE数据库的SqlClient连接字符串
        /// </summary>
        public string MSRPSdeDBConnString
        {
            // A new connection string is built on each read.
            get { return m_SdeServiceInfo.SdeDBConnInfo.GetSqlConnString(); }
        }

        /// <summary>
        /// 程序运行模式(Developer或Release)
        /// </summary>
        internal string AppRunModel
        {
            get { return m_AppRunModel; }
        }

        /// <summary>
        /// 事件日志文件全路径(配置中未给定时为空)
        /// </summary>
        internal string LogFileName
        {
            get { return m_LogFileName; }
        }
    }
}
