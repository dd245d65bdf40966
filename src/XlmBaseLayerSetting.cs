/*
 * Holds one map layer's display settings (names, show order, scale range, renderer, label
 * properties, flags, transparency, geometry and feature type, and a field-info dictionary) and
 * turns them into XML and back through IXmlSerializable. WriteXml emits child elements in a fixed
 * sequence, and ReadXml reads them back by name in that same sequence, so the two methods must
 * change together. The renderer and the label properties are saved through IPersistStream into an
 * XMLStream, and the resulting bytes are written as BinHex text. Reading reverses this: it builds
 * an empty object first, then loads the bytes into it, choosing the renderer class from the saved
 * renderer type. The field dictionary is flattened into one delimited string. Setting the
 * renderer, the label properties or ShowNavigate through their properties also sets the update
 * flag.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using System.Collections;
using ESRI.ArcGIS.Geometry;
using System.Xml;
using System.Xml.Serialization;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.esriSystem;
using System.Collections.Specialized;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 图层显示风格树和图层饼图示
    /// </summary>
    public class XlmBaseLayerSetting : IXmlSerializable
    {
        #region 属性
        /// <summary>
        /// 基础图层在MSRP系统中显示的名称
        /// </summary>
        private string m_LayerCustomName;
        /// <summary>
        /// 图层中文名称
        /// </summary>
        private string m_LayerChName;
        /// <summary>
        /// 图层类型
        /// </summary>
        private esriFeatureType m_LayerFeatureType = esriFeatureType.esriFTSimple;
        /// <summary>
        /// 图层几何类型
        /// </summary>
        private esriGeometryType m_LayerShapeType;
        /// <summary>
        /// 显示顺序
        /// </summary>
        private int m_LayerShowOrder;
        /// <summary>
        /// 最大显示比例
        /// </summary>
        private float m_LayerMaxShowScale;
        /// <summary>
        /// 最小显示比例
        /// </summary>
        private float m_LayerMinShowScale;
        /// <summary>
        /// 渲染类型
        /// </summary>
        private EnumRendererType m_LayerRendererType;
        /// <summary>
        /// 图层显示的渲染器
        /// </summary>
        private IFeatureRenderer m_LayerRenderer;
        /// <summary>
        /// 图层标注的属性
        /// </summary>
        private IAnnotateLayerProperties m_LayerLabelProp;
        /// <summary>
        /// 是否在目录树上
        /// </summary>
        private bool m_ShowNavigate;
        /// <summary>
        /// 是否公开
        /// </summary>
        private bool m_IsPublic;
        /// <summary>
        /// 透明度
        /// </summary>
        private int m_LayerTransparency;
        /// <summary>
        /// 是否在界面中显示控制点
        /// </summary>
        private bool m_ShowUIControl;
        /// <summary>
        /// 图层要显示的数据信息
        /// </summary>
        private ListDictionary m_LayerFieldInfo = null;
        /// <summary>
        /// 图层显示风格是否已经更新
        /// </summary>
        private bool m_FeldHasUpdate;

        /// <summary>
        /// 基础图层在MSRP系统中显示的名称
        /// </summary>
        public string LayerCustomName
        {
            get { return m_LayerCustomName; }
            set { m_LayerCustomName = value; }
        }
        /// <summary>
        /// 图层要显示的数据信息
        /// </summary>
        public System.Collections.Specialized.ListDictionary LayerFieldsInfo
        {
            // Returns the stored dictionary reference itself, so a caller that edits the returned
            // dictionary changes this object's field info directly.
            get { return m_LayerFieldInfo; }
            set { m_LayerFieldInfo = value; }
        }

        /// <summary>
        /// 图层显示风格是否已经更新
        /// </summary>
        public bool FeldHasUpdate
        {
            get { return m_FeldHasUpdate; }
            set { m_FeldHasUpdate = value; }
        }
        /// <summary>
        /// 显示顺序
        /// </summary>
        public int LayerShowOrder
        {
            get { return m_LayerShowOrder; }
            set { m_LayerShowOrder = value; }
        }
        /// <summary>
        /// 图层类型
        /// </summary>
        public esriGeometryType LayerType
        {
            get { return m_LayerShapeType; }
            set { m_LayerShapeType = value; }
        }
        /// <summary>
        /// 图层类型
        /// </summary>
        public esriFeatureType LayerFeatureType
        {
            get { return m_LayerFeatureType; }
            set { m_LayerFeatureType = value; }
        }
        /// <summary>
        /// 图层中文名称
        /// </summary>
        public string LayerChName
        {
            get { return m_LayerChName; }
            set { m_LayerChName = value; }
        }
        /// <summary>
        /// 最大显示比例
        /// </summary>
        public float LayerMaxShowScale
        {
            get { return m_LayerMaxShowScale; }
            set { m_LayerMaxShowScale = value; }
        }
        /// <summary>
        /// 最小显示比例
        /// </summary>
        public float LayerMinShowScale
        {
            get { return m_LayerMinShowScale; }
            set { m_LayerMinShowScale = value; }
        }
        /// <summary>
        /// 渲染类型
        /// </summary>
        public EnumRendererType LayerRendererType
        {
            get { return m_LayerRendererType; }
            set { m_LayerRendererType = value; }
        }
        /// <summary>
        /// 图层显示的渲染器
        /// </summary>
        public IFeatureRenderer LayerRenderer
        {
            get { return m_LayerRenderer; }
            set
            {
                m_LayerRenderer = value;
                // The renderer type is recomputed from the new renderer object, so
                // LayerRendererType follows whatever renderer was last assigned through this
                // property. For a null assignment, the result is whatever MapLayerAOUtil returns
                // for null.
                m_LayerRendererType = MapLayerAOUtil.GetRendererTypeByRendererObject(m_LayerRenderer);
                // Any renderer assignment, including assigning the same object again, marks the
                // style as updated.
                m_FeldHasUpdate = true;
            }
        }
        /// <summary>
        /// 图层标注的属性
        /// </summary>
        public IAnnotateLayerProperties LayerLabelProp
        {
            get { return m_LayerLabelProp; }
            set
            {
                m_LayerLabelProp = value;
                // As with the renderer, every assignment sets the update flag without comparing
                // against the old value.
                m_FeldHasUpdate = true;
            }
        }
        /// <summary>
        /// 是否在目录树上
        /// </summary>
        public bool ShowNavigate
        {
            get { return m_ShowNavigate; }
            set
            {
                m_ShowNavigate = value;
                // This visibility flag is the only boolean setting whose setter also marks the
                // style as updated. IsPublic, LayerShowUIControl and LayerTransparency do not
                // touch the flag.
                m_FeldHasUpdate = true;
            }
        }
        /// <summary>
        /// 是否公开
        /// </summary>
        public bool IsPublic
        {
            get { return m_IsPublic; }
            set { m_IsPublic = value; }
        }
        /// <summary>
        /// 透明度
        /// </summary>
        public int LayerTransparency
        {
            get { return m_LayerTransparency; }
            set { m_LayerTransparency = value; }
        }
        /// <summary>
        /// 是否在界面中显示控制点
        /// </summary>
        public bool LayerShowUIControl
        { 
            get { return m_ShowUIControl; }
            set { m_ShowUIControl = value; }
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pLayerCustomName">基础图层在MSRP系统中显示的名称</param>
        /// <param name="pLayerChName">图层中文名称</param>
        /// <param name="pLayerShowOrder">显示级别</param>
        /// <param name="pLayerMaxShowScale">最大显示比例</param>
        /// <param name="pLayerMinShowScale">最小显示比例</param>
        /// <param name="pLayerRendererType">渲染类型</param>
        /// <param name="pLayerRenderer">图层显示的渲染器</param>
        /// <param name="pLayerLabelProp">图层标注的属性</param>
        /// <param name="pShowNavigate">是否在目录树上</param>
        /// <param name="pIsPublic">是否公开</param>
        /// <param name="pLayerTransparency">透明度</param>
        /// <param name="pLayerShowUIControl">是否在界面中显示控制点</param>
        /// <param name="pLayerType">显示图层的类型</param>
        /// <param name="pFeldHasUpdate">
        /// 图层显示风格是否已经更新
        /// </param>
        /// <param name="pLayerFieldsInfo">显示字段信息</param>
        public XlmBaseLayerSetting(string pLayerCustomName, string pLayerChName,
            int pLayerShowOrder, double pLayerMaxShowScale, double pLayerMinShowScale,
            EnumRendererType pLayerRendererType, IFeatureRenderer pLayerRenderer,
            IAnnotateLayerProperties pLayerLabelProp, bool pShowNavigate, bool pIsPublic,
            int pLayerTransparency,bool pLayerShowUIControl, esriGeometryType pLayerType, 
            esriFeatureType FeatureType,
            bool pFeldHasUpdate, ListDictionary pLayerFieldsInfo)
        {
            m_LayerCustomName = pLayerCustomName;
            m_LayerShowOrder = pLayerShowOrder;
            // The scales arrive as double and are narrowed to float, so precision beyond float is
            // lost before they are stored.
            m_LayerMaxShowScale = Convert.ToSingle(pLayerMaxShowScale);
            m_LayerMinShowScale = Convert.ToSingle(pLayerMinShowScale);
            // The constructor assigns fields directly rather than through the setters. The
            // renderer type is therefore taken as passed and not derived from pLayerRenderer, and
            // the update flag is exactly pFeldHasUpdate.
            m_LayerRendererType = pLayerRendererType;
            m_LayerRenderer = pLayerRenderer;
            m_LayerLabelProp = pLayerLabelProp;
            m_ShowNavigate = pShowNavigate;
            m_IsPublic = pIsPublic;
            m_LayerTransparency = pLayerTransparency;
            m_LayerChName = pLayerChName;
            m_ShowUIControl = pLayerShowUIControl;
            m_LayerShapeType = pLayerType;
            m_LayerFeatureType = FeatureType;
            m_LayerFieldInfo = pLayerFieldsInfo;
            m_FeldHasUpdate = pFeldHasUpdate;
        }
        #endregion
        #region IXmlSerializable 成员
        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create the instance before calling
        /// ReadXml. Until ReadXml runs, LayerFieldsInfo is null and the feature type is
        /// esriFTSimple.
        /// </summary>
        public XlmBaseLayerSetting()
        {
        }
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void ReadXml(XmlReader reader)
        {
            try
            {
                // The reader must be positioned on a wrapper element whose name is the class name.
                // That start tag is consumed here, and the matching end tag is consumed after the
                // last setting.
                reader.ReadStartElement(typeof(XlmBaseLayerSetting).Name);

                // Each ReadElementString expects the next element to have exactly this name, so
                // the element order must match what WriteXml writes. Booleans were written with
                // ToString as True or False, which Convert.ToBoolean accepts.
                this.FeldHasUpdate = Convert.ToBoolean(reader.ReadElementString("FeldHasUpdate"));
                this.IsPublic = Convert.ToBoolean(reader.ReadElementString("IsPublic"));
                this.LayerChName = reader.ReadElementString("LayerChName");
                this.LayerCustomName = reader.ReadElementString("LayerCustomName");
                #region 读取字段信息
                // The expected format is the keys, each followed by a bar, then a semicolon, then
                // an alias|name|type| triple for each key. Example: keys A and B give
                // A|B|;aa|A1|esriFieldTypeString|bb|B1|esriFieldTypeInteger|.
                string layerFieldAndResult = reader.ReadElementString("LayerFieldsInfo");
                //分割字符串
                string[] fieldAndResult = layerFieldAndResult.Split(';');
                // A string with no semicolon leaves only one part, so index 1 throws. An empty
                // dictionary writes just ";", which splits into two empty parts and yields no
                // entries.
                string fieldName = fieldAndResult[0];
                string filedResult = fieldAndResult[1];
                //分割字段
                string[] fieldall = fieldName.Split('|');
                //分割结果集
                string[] resulAll = filedResult.Split('|');
                ArrayList infoArr = new ArrayList();
                //以一个结果集读取
                for (int i = 0; i + 2 < resulAll.Length; i = i + 3)
                {
                    SimpleFieldInfo fieldInfo = new SimpleFieldInfo();
                    fieldInfo.AliasName = resulAll[i];
                    fieldInfo.FieldEnName = resulAll[i + 1];
                    string fieldType = resulAll[i + 2];
                    // The type text must be an esriFieldType member name, as produced by the
                    // enum's ToString in WriteXml. Any other text makes Enum.Parse throw.
                    fieldInfo.FieldType = (esriFieldType)Enum.Parse(typeof(esriFieldType), fieldType);
                    infoArr.Add(fieldInfo);
                }
                ListDictionary tasksinfo = new ListDictionary();
                // Keys and triples are paired by position. The keys part ends in a bar, so its
                // last split element is empty, which is why the bound is Length - 1: "A|B|" gives
                // three parts and two keys. Extra keys or extra triples beyond the shorter count
                // are dropped.
                for (int i = 0; i < fieldall.Length - 1 && i < infoArr.Count; i++)
                {
                    string fieldname = fieldall[i];
                    //如果名称为空就不读取
                    if (!fieldname.Equals(string.Empty))
                        tasksinfo.Add(fieldname, infoArr[i]);
                }
                this.LayerFieldsInfo = tasksinfo;
                #endregion

                #region 读取标注属性
                //反序化标注属性
                reader.ReadStartElement("LayerLabelProp");
                // The text node holds hexadecimal with two characters per byte, so the buffer is
                // half the text length. For example, 20 hex characters become 10 bytes.
                byte[] buffLayerLable = new byte[reader.Value.Length / 2];
                //读取
                int lenLayerLable = reader.ReadContentAsBinHex(buffLayerLable, 0, buffLayerLable.Length);
                //根据标注属性创建对象
                IAnnotateLayerProperties labelProp = new LabelEngineLayerPropertiesClass();
                if (labelProp != null)
                {
                    IPersistStream stream = (IPersistStream)labelProp;
                    IXMLStream xmlStream = new XMLStreamClass();
                    xmlStream.LoadFromBytes(ref buffLayerLable);

                    stream.Load(xmlStream as ESRI.ArcGIS.esriSystem.IStream);
                    // Assigning through the property also sets the update flag.
                    this.LayerLabelProp = labelProp;
                }
                reader.ReadString();
                #endregion

                #region 读取其他信息

                string strLayerMaxShowScale = reader.ReadElementString("LayerMaxShowScale");
                // Float text is parsed with the current culture. WriteXml also formats with the
                // current culture, so the values round-trip only when both run under the same
                // culture settings.
                this.LayerMaxShowScale =Convert.ToSingle( strLayerMaxShowScale);
                string strLayerMinShowScale = reader.ReadElementString("LayerMinShowScale");
                this.LayerMinShowScale = Convert.ToSingle(strLayerMinShowScale);
                string strLayerRendererType = reader.ReadElementString("LayerRendererType");
                // The renderer type must be known before the renderer bytes are read, because it
                // decides which renderer class is created to receive them.
                this.LayerRendererType = (EnumRendererType)Enum.Parse(typeof(EnumRendererType), strLayerRendererType);


                #endregion
                #region 反序列化RenderType

                //反序列化RenderType
                reader.ReadStartElement("LayerRenderer");
                byte[] buffLayerRender = new byte[reader.Value.Length / 2];
                int lenLayerRender = reader.ReadContentAsBinHex(buffLayerRender, 0, buffLayerRender.Length);
                //根据保存的渲染类型创建对象
                IFeatureRenderer renderer = MapLayerAOUtil.GetInitFeatureRenderByType(this.LayerRendererType.ToString());
                if (renderer != null)
                {
                    IPersistStream stream = (IPersistStream)renderer;
                    IXMLStream xmlStream = new XMLStreamClass();
                    xmlStream.LoadFromBytes(ref buffLayerRender);

                    stream.Load(xmlStream as ESRI.ArcGIS.esriSystem.IStream);
                    // The setter recomputes LayerRendererType from the loaded renderer and sets
                    // the update flag.
                    this.LayerRenderer = renderer;
                }

                reader.ReadString();
                #endregion
                #region 读取其他信息

                // After the renderer block, the remaining simple settings are read in the same
                // order that WriteXml writes them.
                this.LayerShowOrder = Convert.ToInt32(reader.ReadElementString("LayerShowOrder"));
                this.ShowNavigate = Convert.ToBoolean(reader.ReadElementString("LayerShowNavigate"));
                this.LayerShowUIControl =  Convert.ToBoolean(reader.ReadElementString("LayerShowUIControl"));
                this.LayerTransparency = Convert.ToInt32(reader.ReadElementString("LayerTransparency"));
                string layerType = reader.ReadElementString("LayerType");
                // Both enums are stored by member name and parsed back by name, so renaming an
                // enum member breaks reading of saved XML.
                this.LayerType = (esriGeometryType)Enum.Parse(typeof(esriGeometryType), layerType);
                layerType = reader.ReadElementString("FeatureType");
                this.m_LayerFeatureType = (esriFeatureType)Enum.Parse(typeof(esriFeatureType), layerType);
                #endregion
                // Consumes the end tag of the wrapper element opened at the start of the method.
                reader.ReadEndElement();
               // When the reader still has a value and the next content node is an end element,
               // that end tag is consumed as well, leaving the reader past it.
               if(reader.HasValue && reader.MoveToContent() == XmlNodeType.EndElement) reader.ReadEndElement();
            }
            catch (Exception)
            {
                // Read errors are rethrown unchanged, so a failure partway leaves this object with
                // only the settings read before the failure.
                throw;
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            try
            {

                // No wrapper element is written here. The caller (XmlSerializer) writes the
                // element that ReadXml expects to open and close.
                writer.WriteElementString("FeldHasUpdate", this.FeldHasUpdate.ToString());
                writer.WriteElementString("IsPublic", this.IsPublic.ToString());
                writer.WriteElementString("LayerChName", this.LayerChName);
                writer.WriteElementString("LayerCustomName", this.LayerCustomName);

                #region 写入字段信息
                //声明字符串
                string fieldResult = string.Empty;
                //写入字段信息
                string fieldALL = string.Empty;
                //写入列名
                string fieldName = string.Empty;
                //写入结果集
                string resultAll = string.Empty;
                //取出字段名称集
                System.Collections.IEnumerator FieldEn = this.LayerFieldsInfo.Keys.GetEnumerator();
                //将指针指向独立的结点
                FieldEn.Reset();
                // Builds the keys part, appending a bar after every key, so a non-empty result
                // always ends in "|".
                while (FieldEn.MoveNext())
                {
                    //名称和名称之间存竖线分开
                    resultAll = resultAll + FieldEn.Current.ToString() + "|";
                }

                // The semicolon separates the keys part from the triples part and is written even
                // when the dictionary is empty.
                resultAll = resultAll + ";";
                System.Collections.IEnumerator fieldinfo = this.LayerFieldsInfo.Values.GetEnumerator();
                fieldinfo.Reset();
                // ListDictionary enumerates Keys and Values in the same order, so the i-th triple
                // lines up with the i-th key, which is the pairing ReadXml relies on. Each value
                // must be a SimpleFieldInfo with non-null AliasName and FieldEnName, and
                // LayerFieldsInfo itself must not be null, or a NullReferenceException ends the
                // write.
                while (fieldinfo.MoveNext())
                {
                    SimpleFieldInfo sfield = fieldinfo.Current as SimpleFieldInfo;
                    fieldResult = fieldResult + sfield.AliasName.ToString() + "|" + sfield.FieldEnName.ToString() + "|" + sfield.FieldType.ToString() + "|"; ;
                }
                fieldALL = resultAll + fieldResult;
                writer.WriteElementString("LayerFieldsInfo", fieldALL);
                #endregion

                #region 写入标注
                //序列化标注属性
                //实例化对象提供IPersistStream接口
                IPersistStream perstreamLable = (IPersistStream)this.LayerLabelProp;
                //实例化IXMLStream
                IXMLStream streamLable = new XMLStreamClass();
                //创建类型到流中
                perstreamLable.Save(streamLable, 1);
                //将流转成字节
                byte[] StreamLable = null;
                // LayerLabelProp must be non-null and implement IPersistStream, or the cast above
                // throws. Its persisted form is taken as bytes from the XMLStream.
                StreamLable = streamLable.SaveToBytes();
                writer.WriteStartElement("LayerLabelProp");
                //变成16进制写入xml
                writer.WriteBinHex(StreamLable, 0, StreamLable.Length);
                writer.WriteEndElement();
                #endregion
                //属性
                writer.WriteElementString("LayerMaxShowScale", this.LayerMaxShowScale.ToString());
                // Scales are formatted with the current culture and must be parsed back under the
                // same culture.
                writer.WriteElementString("LayerMinShowScale", this.LayerMinShowScale.ToString());
                #region 序列化RenderType


                //实例化对象提供IPersistStream接口
                IPersistStream perstrea = (IPersistStream)this.LayerRenderer;

                //实例化IXMLStream
                IXMLStream stream = new XMLStreamClass();
                //创建类型到流中
                perstrea.Save(stream, 1);
                //将流转成字节
                byte[] Stream = null;
                // The renderer is persisted the same way as the label properties: IPersistStream
                // into an XMLStream, then to bytes. LayerRenderer must be non-null and implement
                // IPersistStream.
                Stream = stream.SaveToBytes();

                //将类型名称写成字符串保存
                writer.WriteElementString("LayerRendererType", this.LayerRendererType.ToString());

                writer.WriteStartElement("LayerRenderer");
                //变成16进制写入xml
                writer.WriteBinHex(Stream, 0, Stream.Length);
                writer.WriteEndElement();
                #endregion
                // The remaining settings follow in the exact order ReadXml reads them.
                writer.WriteElementString("LayerShowOrder", this.LayerShowOrder.ToString());
                writer.WriteElementString("LayerShowNavigate", this.ShowNavigate.ToString());
                writer.WriteElementString("LayerShowUIControl", this.LayerShowUIControl.ToString());
                writer.WriteElementString("LayerTransparency", this.LayerTransparency.ToString());
                writer.WriteElementString("LayerType", this.LayerType.ToString());
                // The feature type is written from the field directly, and ReadXml also assigns
                // the field directly.
                writer.WriteElementString("FeatureType", this.m_LayerFeatureType.ToString());
                // Pushes any buffered output to the underlying writer before returning.
                writer.Flush();
            }
            catch (Exception ex)
            {
                // Write errors are shown in a message box and not rethrown, so the caller gets no
                // exception and the output stops at the element where the failure happened.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
