/*
 * Gives the process one shared exception log. GetLoggerFactory lazily builds a single factory
 * under a lock, and the factory builds the one EventLogger. That logger reads its file path and
 * run model from MSRPBaseConfig once, when it is created, and falls back to the temporary folder
 * and Release. LogEvent appends a timestamped exception text under a lock shared by every logger,
 * and reports failure by returning false instead of throwing.
 */
using System;
using System.IO;
using System.Text;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.SubSystemManager
{
    /// <summary>
    /// 程序运行模式
    /// </summary>
    public enum EnumAppRunModel
    {
        /// <summary>
        /// 开发调试模式
        /// </summary>
        Developer = 0,
        /// <summary>
        /// 发布运行模式
        /// </summary>
        Release = 1
    }

    /// <summary>
    /// 事件日志记录器工厂(单例)
    /// </summary>
    public class EventLoggerFactory
    {
        /// <summary>
        /// Created on the first GetLoggerFactory call and reused for the rest of the process.
        /// </summary>
        private static EventLoggerFactory m_Factory = null;
        private static readonly object m_Lock = new object();
        /// <summary>
        /// Built once here, so every caller shares this logger and the log path it fixed when it
        /// was built.
        /// </summary>
        private EventLogger m_FirstEventLogger;

        private EventLoggerFactory()
        {
            m_FirstEventLogger = new EventLogger();
        }

        /// <summary>
        /// 获取日志记录器工厂
        /// </summary>
        public static EventLoggerFactory GetLoggerFactory()
        {
            // The lock keeps two threads that make the first call at the same time from creating
            // two factories.
            lock (m_Lock)
            {
                if (m_Factory == null)
                    m_Factory = new EventLoggerFactory();
                return m_Factory;
            }
        }

        /// <summary>
        /// 系统的第一个(默认)日志记录器
        /// </summary>
        public EventLogger FirstEventLogger
        {
            get { return m_FirstEventLogger; }
        }
    }

    /// <summary>
    /// 事件日志记录器:把异常写到日志文件中,本身从不抛出异常
    /// </summary>
    public class EventLogger
    {
        /// <summary>
        /// 默认日志文件名
        /// </summary>
        public const string CDefaultLogFileName = "MSRPEvent.log";

        private static readonly object m_WriteLock = new object();
        private string m_LogFileName = null;
        private EnumAppRunModel m_AppRunModel = EnumAppRunModel.Release;

        internal EventLogger()
        {
            // The log file and run model come from the settings file; without it the log goes to
            // the temporary folder and the run model is Release.
            try
            {
                // Instance throws when the settings file is missing or malformed. The catch below
                // then leaves the run model at Release.
                MSRPBaseConfig pConfig = MSRPBaseConfig.Instance;
                m_LogFileName = pConfig.LogFileName;
                // The match ignores case, so "developer" also selects Developer. Any other value,
                // including an empty one, keeps Release.
                if (string.Equals(pConfig.AppRunModel, EnumAppRunModel.Developer.ToString(), StringComparison.OrdinalIgnoreCase))
                    m_AppRunModel = EnumAppRunModel.Developer;
            }
            catch (Exception)
            {
                m_LogFileName = null;
            }
            // An empty LogFile attribute also arrives here as "" and gets the temporary-folder
            // path.
            if (string.IsNullOrEmpty(m_LogFileName))
                m_LogFileName = Path.Combine(Path.GetTempPath(), CDefaultLogFileName);
        }

        /// <summary>
        /// 程序运行模式
        /// </summary>
        public EnumAppRunModel AppRunModel
        {
            get { return m_AppRunModel; }
        }

        /// <summary>
        /// 记录异常(时间、类型、信息及调用堆栈)
        /// </summary>
        /// <param name="ex">需要记录的异常</param>
        /// <returns>如果写入成功则返回true</returns>
        public bool LogEvent(Exception ex)
        {
            try
            {
                StringBuilder sbText = new StringBuilder();
                // Each entry is a millisecond timestamp, a space and ex.ToString(), which carries
                // the type, message and stack trace. A null exception is logged as "(null)".
                sbText.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")).Append(' ');
                sbText.AppendLine(ex == null ? "(null)" : ex.ToString());
                // The lock is static, so writes from any EventLogger in this process never
                // interleave. Other processes are not covered.
                lock (m_WriteLock)
                {
                    // UTF8Encoding(false) writes no byte-order mark. AppendAllText creates the
                    // file if it is missing, but a missing folder or a denied write throws and
                    // ends up as false.
                    File.AppendAllText(m_LogFileName, sbText.ToString(), new UTF8Encoding(false));
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
