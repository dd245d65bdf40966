/*
 * Writes an XmlBaseLayerSettingCollection to an XML file and reads one back, both with
 * XmlSerializer. Both methods log any exception. Saving reports a failure as false, and loading
 * returns an empty collection, so a caller cannot tell a failed read from a file with no settings.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using IXVOTEC.MSRP.SubSystemManager;
namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 默认图层设置的Xml处理类
    /// </summary>
    public static class XmlBaseLayerSettingUtil
    {
        /// <summary>
        /// 将默认图层设置序列化成XML文件
        /// </summary>
        /// <param name="BaseLayerSettingColl">默认图层设置集合</param>
        /// <param name="XMLFileFullName">XML的文件全路径</param>
        public static bool SaveXmlBaseLayerSettingCollectionToXML(XmlBaseLayerSettingCollection BaseLayerSettingColl, string XMLFileFullName)
        {
            try
            {
                // StreamWriter creates the file or overwrites an existing one, writing UTF-8.
                using (StreamWriter writer = new StreamWriter(XMLFileFullName))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(XmlBaseLayerSettingCollection));
                    // If serialization throws here, a partly written file may be left behind, and
                    // the method returns false.
                    serializer.Serialize(writer, BaseLayerSettingColl);
                    // Close flushes the file before returning true. The using block would also
                    // dispose the writer.
                    writer.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 将默认图层设置从XML文件反序列化成对象
        /// </summary>
        /// <param name="XMLFileFullName">XML文件的全路径</param>
        /// <returns>默认图层设置集合,出错时为空集合</returns>
        public static XmlBaseLayerSettingCollection GetXmlBaseLayerSettingCollectionFromXML(string XMLFileFullName)
        {
            // The collection is created first so that the catch block returns an empty collection
            // rather than null.
            XmlBaseLayerSettingCollection BaseLayerSettingColl = new XmlBaseLayerSettingCollection();
            try
            {
                using (StreamReader reader = new StreamReader(XMLFileFullName))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // The reader ignores any DTD and has no resolver, so a DOCTYPE in the file
                    // neither stops the read nor loads anything outside the file.
                    settings.DtdProcessing = DtdProcessing.Ignore;
                    settings.XmlResolver = null;
                    using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(XmlBaseLayerSettingCollection));
                        BaseLayerSettingColl = (XmlBaseLayerSettingCollection)serializer.Deserialize(xmlReader);
                        return BaseLayerSettingColl;
                    }
                }
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                // On a missing file, unreadable XML or a type mismatch, the empty collection
                // created above is returned.
                return BaseLayerSettingColl;
            }
        }
    }
}
