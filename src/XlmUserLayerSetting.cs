/*
 * Holds one user's display settings for a map layer (names, shape and feature type, scale range,
 * order, renderer, label properties, field aliases, filter and transparency) and converts them to
 * and from XML through IXmlSerializable. WriteXml emits a flat, fixed sequence of child elements:
 * the renderer and label objects are saved through IPersistStream into an XMLStream and written as
 * BinHex, and the field table is packed into one delimited string. ReadXml consumes the same
 * sequence inside a wrapper element named after the class and rebuilds those objects.
 * LoadUserLayerInfoFromParam fills every field at once and builds a default renderer and label
 * properties when none are given. Several setters raise FeldHasUpdate, which marks the settings as
 * changed.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using IXVOTEC.MSRP.SubSystemManager;


namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public class XlmUserLayerSetting : IXmlSerializable
    {
        private int m_LayerID;
        private string m_UserLoginID;
        private string m_LayerEnName;
        private string m_LayerChName;
		private string m_LayerCustomName;
        private esriGeometryType m_LayerShapeType;
		/// <summary>
		/// Starts as a simple feature type; ReadXml and LoadUserLayerInfoFromParam both overwrite
		/// it directly, without going through the property.
		/// </summary>
		private esriFeatureType m_LayerFeatureType = esriFeatureType.esriFTSimple;
		/// <summary>
		/// Starts empty rather than null, so WriteXml's FilterExpress.ToString() works on a fresh
		/// object unless null is assigned later.
		/// </summary>
		private string m_FilterExpress = string.Empty;
		private short m_LayerShowOrder;
        private double m_LayerMaxShowScale;
        private double m_LayerMinShowScale;
        private IAnnotateLayerProperties m_pLayerLabelProp;
        private bool m_ShowNavigate;
        private bool m_ShowUIControl;
        private EnumRendererType m_FeatRendererType;
        private IFeatureRenderer m_pFeatRenderer;
        /// <summary>
        /// Keys are field names and values are SimpleFieldInfo objects; the XML format pairs the
        /// i-th key with the i-th value, so it depends on the order ListDictionary enumerates them.
        /// </summary>
        private ListDictionary m_LayerFieldsInfo;
        private bool m_IsPublic;
        /// <summary>
        /// Raised by the setters of show order, renderer, label properties, both scales and
        /// navigation; the name, filter, transparency, public and UI control setters leave it
        /// alone.
        /// </summary>
        private bool m_FeldHasUpdate;
        /// <summary>
        /// Set to false at the start of LoadUserLayerInfoFromParam and to true only when that
        /// method fails.
        /// </summary>
        private bool m_IsNewObject;
		private int m_LayerTransparency;
      
        /// <summary>
        /// Fields keep their defaults, so LayerFieldsInfo, LayerLabelProp and LayerRender are null
        /// until loaded; WriteXml on such an object fails and reports the error in a message box.
        /// </summary>
        public XlmUserLayerSetting() { }

        #region IXmlSerializable Members

        /// <summary>
        /// Any call throws, so callers must not ask this type for a schema.
        /// </summary>
        public XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void ReadXml(XmlReader reader)
        {
            try
            {
                // Elements are read in exactly the order WriteXml writes them; ReadElementString
                // does not skip or reorder, so renaming, adding or moving an element on one side
                // alone throws here. Any throw is passed on, so the whole read fails.
                reader.ReadStartElement(typeof(XlmUserLayerSetting).Name);
                string strFeatRendererType = reader.ReadElementString("FeatRendererType");
                // Enum.Parse throws on a name that is not in EnumRendererType, which aborts the
                // whole read.
                FeatRendererType = (EnumRendererType)Enum.Parse(typeof(EnumRendererType), strFeatRendererType);
                // The stored value does not survive the read: later setters such as
                // LayerMaxShowScale set the flag to true unconditionally, so a successful ReadXml
                // always leaves FeldHasUpdate true.
                FeldHasUpdate = Convert.ToBoolean(reader.ReadElementString("FeldHasUpdate"));
                FilterExpress = reader.ReadElementString("FilterExpress");
                IsPublic = Convert.ToBoolean(reader.ReadElementString("IsPublic"));
                LayerChName = reader.ReadElementString("LayerChName");
                LayerCustomName = reader.ReadElementString("LayerCustomName");
                LayerEnName = reader.ReadElementString("LayerEnName");

                #region Load LayerFieldsInfo

                // Format example: keys NAME and CODE give
                // "NAME|CODE|;Name|NAME|esriFieldTypeString|Code|CODE|esriFieldTypeInteger|".
                // Aliases and names must not contain '|' or ';', or the split below misaligns.
                string myData = reader.ReadElementString("LayerFieldsInfo");
                // An empty dictionary is written as ";", which splits into two empty strings; both
                // loops then run zero times and an empty dictionary results.
                string[] myDatas = myData.Split(';');
                string strHeadInfo = myDatas[0];
                string strDataInfo = myDatas[1];
                string[] strHeadInfoFormat = strHeadInfo.Split('|');
                string[] strDataInfoFormat = strDataInfo.Split('|');
                ArrayList aryFeldInfo = new ArrayList();
                ListDictionary dicFeldInfo = new ListDictionary();

                // Each field takes three entries (alias, name, type); with the example's 7 data
                // entries (the last empty) i runs 0 and 3, and the trailing empty entry is never
                // read.
                for (int i = 0; i + 2 < strDataInfoFormat.Length; i = i + 3)
                {
                    SimpleFieldInfo pSimpleFeldInfo = new SimpleFieldInfo();
                    pSimpleFeldInfo.AliasName = strDataInfoFormat[i].ToString();
                    pSimpleFeldInfo.FieldEnName = strDataInfoFormat[i + 1].ToString();
                    string strFieldType = strDataInfoFormat[i + 2].ToString();
                    pSimpleFeldInfo.FieldType = (esriFieldType)Enum.Parse(
                                                       typeof(esriFieldType), strFieldType);
                    aryFeldInfo.Add(pSimpleFeldInfo);
                }
                // The upper bound skips the empty entry left after the trailing '|': "NAME|CODE|"
                // splits into 3 entries and only indexes 0 and 1 become keys.
                for (int i = 0; i < strHeadInfoFormat.Length - 1; i++)
                {
                    string strKey = strHeadInfoFormat[i].ToString();
                    // An empty key is skipped but still uses up its index, so key i keeps pairing
                    // with record i.
                    if (strKey != string.Empty)
                    {
                        // ListDictionary.Add throws on a duplicate key, and so does indexing past
                        // the records if there are more keys than field records.
                        dicFeldInfo.Add(strKey, aryFeldInfo[i]);
                    }
                }
                LayerFieldsInfo = dicFeldInfo;
                #endregion
                LayerID = Convert.ToInt32(reader.ReadElementString("LayerID"));
                reader.ReadStartElement("LayerLabelProp");
                // BinHex uses two text characters per byte, so half the length of the element's
                // text gives the byte count WriteXml saved.
                byte[] bytLayerLabelProp = new byte[reader.Value.Length / 2];
                int tmpLayerLabelProp = reader.ReadContentAsBinHex(bytLayerLabelProp, 0, bytLayerLabelProp.Length);
                //LayerLabelProp
                IAnnotateLayerProperties pLayerLabelProp = new LabelEngineLayerPropertiesClass();
                if (pLayerLabelProp != null)
                {
                    // The label object is restored through IPersistStream from an XMLStream filled
                    // with the bytes that WriteXml produced with Save.
                    IPersistStream pPS = (IPersistStream)pLayerLabelProp;
                    IXMLStream pXMLStream = new XMLStreamClass();
                    pXMLStream.LoadFromBytes(ref bytLayerLabelProp);
                    pPS.Load(pXMLStream as IStream);
                    // Going through the setter also raises FeldHasUpdate.
                    LayerLabelProp = pLayerLabelProp;
                }
                // Moves the reader on from the LayerLabelProp content so the next
                // ReadElementString can find LayerMaxShowScale.
                reader.ReadString();
                string strLayerMaxShowScale = reader.ReadElementString("LayerMaxShowScale");
                // Write and read must use the same culture, because ToString and Convert use the
                // current culture's number format.
                LayerMaxShowScale = Convert.ToDouble(strLayerMaxShowScale);
                string strLayerMinShowScale = reader.ReadElementString("LayerMinShowScale");
                LayerMinShowScale = Convert.ToDouble(strLayerMinShowScale);
                reader.ReadStartElement("LayerRender");
                byte[] bytLayerRender = new byte[reader.Value.Length / 2];
                int tmpLayerRender = reader.ReadContentAsBinHex(bytLayerRender, 0, bytLayerRender.Length);
                //LayerRender IFeatureRenderer
                IFeatureRenderer pFeatRenderer = MapLayerAOUtil.GetInitFeatureRenderByType(FeatRendererType.ToString());
                if (pFeatRenderer != null)
                {
                    IPersistStream pPS = (IPersistStream)pFeatRenderer;
                    IXMLStream pXMLStream = new XMLStreamClass();
                    pXMLStream.LoadFromBytes(ref bytLayerRender);
                    pPS.Load(pXMLStream as IStream);
                    // The setter re-derives FeatRendererType from the loaded object and raises
                    // FeldHasUpdate.
                    LayerRender = pFeatRenderer;
                }
                reader.ReadString();
                string strLayerShapeType = reader.ReadElementString("LayerShapeType");
                LayerShapeType = (esriGeometryType)Enum.Parse(typeof(esriGeometryType), strLayerShapeType);
				// The variable is reused for the feature type, which is written to the field
				// directly.
				strLayerShapeType = reader.ReadElementString("FeatureType");
				m_LayerFeatureType = (esriFeatureType)Enum.Parse(typeof(esriFeatureType), strLayerShapeType);
				LayerShowNavigate = Convert.ToBoolean(reader.ReadElementString("LayerShowNavigate"));
                LayerShowOrder = Convert.ToInt16(reader.ReadElementString("LayerShowOrder"));
                LayerShowUIControl = Convert.ToBoolean(reader.ReadElementString("LayerShowUIControl"));
				LayerTransparency = Convert.ToInt32(reader.ReadElementString("LayerTransparency"));
				UserLoginID = reader.ReadElementString("UserLoginID");
                // Closes the wrapper element opened at the start of the read.
                reader.ReadEndElement();
                // When the reader is on a node with a value and the next content node is an end
                // element, that end element is consumed as well.
                if (reader.HasValue && reader.MoveToContent() == XmlNodeType.EndElement)
                    reader.ReadEndElement();
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace; fields assigned before the failure keep
                // their new values.
                throw;
            }
        }


        public void WriteXml(XmlWriter writer)
        {
            try
            {
                // The order here must stay identical to the reads in ReadXml. Only child elements
                // are written; the wrapper element named after the class must come from the
                // caller.
                writer.WriteElementString("FeatRendererType", FeatRendererType.ToString());
                writer.WriteElementString("FeldHasUpdate", FeldHasUpdate.ToString());
                writer.WriteElementString("FilterExpress", FilterExpress.ToString());
                writer.WriteElementString("IsPublic", IsPublic.ToString());
                writer.WriteElementString("LayerChName", LayerChName);
                writer.WriteElementString("LayerCustomName", LayerCustomName);
                writer.WriteElementString("LayerEnName", LayerEnName);

                #region Save LayerFieldsInfo

                string myData;
                string strHeadInfo = string.Empty;
                string strDataInfo = string.Empty;
                // Keys and values are enumerated separately, relying on both enumerations
                // following the same insertion order so that the reader's index pairing holds.
                foreach (string LayerFieldInfoAlias in LayerFieldsInfo.Keys)
                {
                    // Every key gets a trailing '|', which the reader drops with its Length - 1
                    // bound.
                    strHeadInfo += LayerFieldInfoAlias.ToString() + '|';
                }
                // The ';' separates the key list from the field records, and the reader splits on
                // it.
                strHeadInfo += ';';
                foreach (SimpleFieldInfo LayerFieldInfo in LayerFieldsInfo.Values)
                {
                    // Three '|'-terminated entries per field, matching the reader's step of 3;
                    // FieldType is written as its enum name so Enum.Parse can read it back.
                    strDataInfo += LayerFieldInfo.AliasName.ToString() + '|'
                        + LayerFieldInfo.FieldEnName.ToString() + '|'
                        + LayerFieldInfo.FieldType.ToString() + '|';

                }
                myData = strHeadInfo + strDataInfo;
                writer.WriteElementString("LayerFieldsInfo", myData);
                #endregion

                writer.WriteElementString("LayerID", LayerID.ToString());
                //LayerLabelProp
                IPersistStream pPS = (IPersistStream)LayerLabelProp;
                IXMLStream pXMLStream = new XMLStreamClass();
                pPS.Save((IStream)pXMLStream, 1);
                byte[] bytLayerLabelProp = pXMLStream.SaveToBytes();
                writer.WriteStartElement("LayerLabelProp");
                // The reader sizes its buffer from this hex text at two characters per byte.
                writer.WriteBinHex(bytLayerLabelProp, 0, bytLayerLabelProp.Length);
                writer.WriteEndElement();

                writer.WriteElementString("LayerMaxShowScale", LayerMaxShowScale.ToString());
                writer.WriteElementString("LayerMinShowScale", LayerMinShowScale.ToString());
                //LayerRender IFeatureRenderer
                pPS = (IPersistStream)LayerRender;
                pXMLStream = new XMLStreamClass();
                pPS.Save((IStream)pXMLStream, 1);
                byte[] bytLayerRender = pXMLStream.SaveToBytes();
                writer.WriteStartElement("LayerRender");
                writer.WriteBinHex(bytLayerRender, 0, bytLayerRender.Length);
                writer.WriteEndElement();

                writer.WriteElementString("LayerShapeType", LayerShapeType.ToString());
				// Written from the field, matching ReadXml, which also sets the field directly.
				writer.WriteElementString("FeatureType", m_LayerFeatureType.ToString());
				writer.WriteElementString("LayerShowNavigate", LayerShowNavigate.ToString());
                writer.WriteElementString("LayerShowOrder", LayerShowOrder.ToString());
                writer.WriteElementString("LayerShowUIControl", LayerShowUIControl.ToString());
				writer.WriteElementString("LayerTransparency", LayerTransparency.ToString());
				writer.WriteElementString("UserLoginID", UserLoginID.ToString());

                writer.Flush();



            }
            catch (Exception exc)
            {
                // The exception is shown and swallowed, so the caller sees no failure while the
                // writer may hold a partly written element sequence.
                MessageBox.Show(exc.Message);
            }
        }

        #endregion


        #region 属性集

        public int LayerID
        {
            get { return m_LayerID; }
            set { m_LayerID = value; }
        }

        public string UserLoginID
        {
            get { return m_UserLoginID; }
            set { m_UserLoginID = value; }
        }

        public EnumRendererType FeatRendererType
        {
            get { return m_FeatRendererType; }
            set { m_FeatRendererType = value; }
        }

        public string LayerEnName
        {
            get { return m_LayerEnName; }
            set { m_LayerEnName = value; }
        }

        public string LayerChName
        {
            get { return m_LayerChName; }
            set { m_LayerChName = value; }
        }

		public string LayerCustomName
		{
			get { return m_LayerCustomName; }
			set { m_LayerCustomName = value; }
		}

        public short LayerShowOrder
        {
            get { return m_LayerShowOrder; }
            // Besides storing the order, marks the settings as changed.
            set { m_LayerShowOrder = value; m_FeldHasUpdate = true; }
        }

        public esriGeometryType LayerShapeType
        {
            get { return m_LayerShapeType; }
            set { m_LayerShapeType = value; }
        }

		public esriFeatureType LayerFeatureType 
		{ 
			get { return m_LayerFeatureType; }
			set { m_LayerFeatureType = value; }
		}

		public IFeatureRenderer LayerRender
        {
            get { return m_pFeatRenderer; }
            set
            {
                m_pFeatRenderer = value;
                // Keeps the renderer type in step with the object, so FeatRendererType reflects
                // the renderer assigned last.
                m_FeatRendererType = MapLayerAOUtil.GetRendererTypeByRendererObject(m_pFeatRenderer);
                m_FeldHasUpdate = true;
            }
        }

        public IAnnotateLayerProperties LayerLabelProp
        {
            get { return m_pLayerLabelProp; }
            // Any assignment, including null, marks the settings as changed.
            set { m_pLayerLabelProp = value; m_FeldHasUpdate = true; }
        }              
        
        public double LayerMaxShowScale
        {
            get { return m_LayerMaxShowScale; }
            set { m_LayerMaxShowScale = value; m_FeldHasUpdate = true; }
        }

        public double LayerMinShowScale
        {
            get { return m_LayerMinShowScale; }
            set { m_LayerMinShowScale = value; m_FeldHasUpdate = true; }
        }

        public bool LayerShowNavigate
        {
            get { return m_ShowNavigate; }
            set { m_ShowNavigate = value; m_FeldHasUpdate = true; }
        }

        public bool LayerShowUIControl
        {
            get { return m_ShowUIControl; }
            // Unlike the navigation setter above, this one does not raise FeldHasUpdate.
            set { m_ShowUIControl = value; }
        }

		public string FilterExpress 
		{ 
			get { return m_FilterExpress;}
			set { m_FilterExpress = value;}
		}

		public int LayerTransparency
		{
			get{ return m_LayerTransparency;}
			set{ m_LayerTransparency = value;}
		}

		public ListDictionary LayerFieldsInfo
        {
            get { return m_LayerFieldsInfo; }
            // Stores the caller's dictionary itself, so the caller's later edits show through and
            // reach WriteXml.
            set { m_LayerFieldsInfo = value; }
        }

        public bool IsPublic
        {
            get { return m_IsPublic; }
            set { m_IsPublic = value; }
        }

        public bool FeldHasUpdate
        {
            get { return m_FeldHasUpdate; }
            // Lets a caller clear the flag after saving, or force it on.
            set { m_FeldHasUpdate = value; }
        }


        #endregion




		/// <summary>
		/// 从参数列表中加载UserLayerInfo信息
		/// </summary>
		/// <param name="UserLoginID"></param>
		/// <param name="LayerID"></param>
		/// <param name="LayerEnName"></param>
		/// <param name="LayerChName"></param>
		/// <param name="LayerCustomName"></param>
		/// <param name="LayerShapeType"></param>
		/// <param name="LayerFeatureType">对应esriFeatureType，不建议使用esriFeatureType.esriFTComplexEdge</param>
		/// <param name="LayerShowOrder"></param>
		/// <param name="LayerMaxShowScale"></param>
		/// <param name="LayerMinShowScale"></param>
		/// <param name="ShowNavigate"></param>
		/// <param name="FeatRendererType"></param>
		/// <param name="pLayerRender"></param>
		/// <param name="pLayerLabelProp"></param>
		/// <param name="LayerFieldsInfo">以大写字段名的字符串为Key,SimpleFieldInfo对象(字段别名、字段类型、字段宽度，字段长度)为Value的Hastable</param>
		/// <param name="LayerShowUIControl"></param>
		/// <param name="FilterExpress"></param>
		/// <param name="LayerTransparency"></param>
		/// <returns></returns>
		public bool LoadUserLayerInfoFromParam(
            string UserLoginID,
            int LayerID,
            string LayerEnName,
            string LayerChName,
			string LayerCustomName,
            esriGeometryType LayerShapeType,
			esriFeatureType LayerFeatureType,
            short LayerShowOrder,
            double LayerMaxShowScale,
            double LayerMinShowScale,
            bool ShowNavigate,
            EnumRendererType FeatRendererType,
            IFeatureRenderer pLayerRender,
            IAnnotateLayerProperties pLayerLabelProp,
            ListDictionary LayerFieldsInfo,
            bool IsPublic,
            bool LayerShowUIControl,
			string FilterExpress,
			int LayerTransparency)
        {
            try
            {
                // Because m_IsNewObject is set false just before the test, the flag always starts
                // false here and turns true only if a default renderer or default label properties
                // get built below.
                m_IsNewObject = false;
                if (m_IsNewObject)
                    m_FeldHasUpdate = true;
                else
                    m_FeldHasUpdate = false;
                // Fields are assigned directly, bypassing the setters, so none of these
                // assignments raises FeldHasUpdate.
                m_UserLoginID = UserLoginID;
                m_LayerID = LayerID;
                m_LayerEnName = LayerEnName;
                m_LayerChName = LayerChName;
				m_LayerCustomName = LayerCustomName;
                m_LayerShapeType = LayerShapeType;
				m_LayerFeatureType = LayerFeatureType;
				m_LayerShowOrder = LayerShowOrder;
                m_LayerMaxShowScale = LayerMaxShowScale;
                m_LayerMinShowScale = LayerMinShowScale;
                m_ShowNavigate = ShowNavigate;
				m_LayerTransparency = LayerTransparency;
                //创建新的渲染器
                if (pLayerRender == null)
                {
                    m_FeatRendererType = EnumRendererType.SimpleRenderer;
                    m_pFeatRenderer = new SimpleRendererClass();
                    ISimpleRenderer pSimpelRender = (ISimpleRenderer)m_pFeatRenderer;
                    pSimpelRender.Symbol = LayerSymbolBuilder.GetDefaultSymbolByLayerShapeType(m_LayerShapeType);
                    m_FeldHasUpdate = true;
                }
                else
                {
                    // Here the type comes from the argument and is not derived from the object as
                    // the LayerRender setter does, so the caller must pass a matching pair.
                    m_FeatRendererType = FeatRendererType;
                    m_pFeatRenderer = pLayerRender;
                }
                m_pLayerLabelProp = pLayerLabelProp;
                if (m_pLayerLabelProp == null)
                {
                    // Default label properties are chosen by shape type, which was assigned above
                    // and must be set before this call.
                    m_pLayerLabelProp = LayerLabelPropBuilder.GetLabelPropByShapeType(m_LayerShapeType);
                    m_FeldHasUpdate = true;
                }
                // Kept by reference, not copied.
                m_LayerFieldsInfo = LayerFieldsInfo;
                m_IsPublic = IsPublic;
                m_ShowUIControl = LayerShowUIControl;
				m_FilterExpress = FilterExpress;

                return true;
            }
            catch (Exception exc)
            {
                // Only these fields are reset; values assigned before the failing step stay in
                // place, and the error is logged rather than thrown, with false returned.
                m_IsNewObject = true;
                m_FeldHasUpdate = false;
                m_UserLoginID = "";
                m_LayerID = -1;
                m_LayerFieldsInfo = null;
				m_LayerTransparency = 0;
                Exception MyExc;
                MyExc = exc;
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(MyExc);
                return false;
            }
        }

    }
}
