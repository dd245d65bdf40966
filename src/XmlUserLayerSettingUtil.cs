/*
 * Stores the user layer setting collection in an XML file and reads it back with XmlSerializer,
 * with both methods using the same collection type as root. Each catches every exception, passes
 * it to the first event logger, and returns a fallback instead of throwing.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using IXVOTEC.MSRP.SubSystemManager;
namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// Xml处理类
    /// </summary>
    public static class XmlUserLayerSettingUtil
    {
        /// <summary>
        /// 将图层符号配置序列化成XML文件
        /// </summary>
        /// <param name="AOSymbolInfoColl">图层符号配置对象</param>
        /// <param name="XMLFileFullName">XML的文件全路径</param>
        public static bool SaveXmlUserLayerSettingCollectionToXML(XlmUserLayerSettingCollection AOSymbolInfoColl, string XMLFileFullName)
        {
            try
            {
                // The StreamWriter creates the file or overwrites an existing one, so a save
                // replaces earlier content rather than appending to it.
                using (StreamWriter writer = new StreamWriter(XMLFileFullName))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XlmUserLayerSettingCollection));
                    serializer.Serialize(writer, AOSymbolInfoColl);
                    writer.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing directory or a type that cannot be serialized, is
                // logged here and reaches the caller only as false.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 将图层符号配置从XML文件反序列化成对象
        /// </summary>
        /// <param name="XMLFileFullName">XML文件的全路径</param>
        /// <returns>图层符号配置对象</returns>
        public static XlmUserLayerSettingCollection GetXlmUserLayerSettingCollectionFromXML(string XMLFileFullName)
        {
            // Created up front so that a missing, unreadable or malformed file yields an empty
            // collection, never null.
            XlmUserLayerSettingCollection XlmUserLayerSettingColl = new XlmUserLayerSettingCollection();
            try
            {
                using (StreamReader reader = new StreamReader(XMLFileFullName))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // Inline DTDs are skipped and, with no resolver, no external resources are
                    // fetched while the file is parsed.
                    settings.DtdProcessing = DtdProcessing.Ignore;
                    settings.XmlResolver = null;
                    using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(XlmUserLayerSettingCollection));
                        XlmUserLayerSettingColl = (XlmUserLayerSettingCollection)serializer.Deserialize(xmlReader);
                        return XlmUserLayerSettingColl;
                    }
                }
            }
            catch(Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return XlmUserLayerSettingColl;
            }

        }
    }
}
