/*
 * Holds one named, categorised symbol entry with its ArcObjects symbol, and converts it to and
 * from XML through IXmlSerializable. WriteXml persists the symbol through IPersistStream into an
 * XML stream, takes the resulting bytes and writes them as hex text after the Category, Name,
 * FullType and Code elements. ReadXml reverses this: it reads the same elements, decodes the hex
 * into bytes, creates an empty symbol from the FullType string through
 * MapLayerAOUtil.GetInitSymbolByType and loads the bytes into it. If that helper returns null for
 * the type string, the symbol is left null.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public class XMLAOSymbolInfo:IXmlSerializable
    {
        /// <summary>
        /// Both constructors set this to the current time, and it is not part of the XML, so an
        /// object that has been read keeps its construction time.
        /// </summary>
        private DateTime m_UpdateTime;
        #region Public properties   
        public string XMLSymbolCategory
        {
            set
            {
                m_XMLSymbolCategory = value;
            }
            get
            {
                return m_XMLSymbolCategory;
            }
        }

        public string XMLSymbolName
        {
            set
            {
                m_XMLSymbolName = value;
            }
            get
            {
                return m_XMLSymbolName;
            }
        }

        public string XMLSymbolType
        {
            set
            {
                m_XMLSymbolType = value;
            }
            get
            {
                return m_XMLSymbolType;
            }
        }

        public int XMLSymbolCode
        {
            set
            {
                m_XMLSymbolCode = value;
            }
            get
            {
                return m_XMLSymbolCode;
            }
        }

        public ISymbol XMLSymbolObject
        {
            set
            {
                m_XMLSymbolObject = value;
            }
            get
            {
                return m_XMLSymbolObject;
            }
        }

        public DateTime UpdateTime
        {
            set
            {
                m_UpdateTime = value;
            }
            get
            {
                return m_UpdateTime;
            }
        }
        #endregion

        #region Private Class Members
        private string m_XMLSymbolCategory = "";
        private string m_XMLSymbolName = "";
        private string m_XMLSymbolType = "";
        /// <summary>
        /// The code stays -1 until it is set or read.
        /// </summary>
        private int m_XMLSymbolCode = -1;
        private ISymbol m_XMLSymbolObject = null;
        #endregion

        #region Constructor
        public XMLAOSymbolInfo()
        {
            m_UpdateTime = System.DateTime.Now;
        }

        /// <summary>
        /// ReadXml rebuilds the symbol from XMLSymbolType, so for a round trip that string has to
        /// name the same kind as pSymbol.
        /// </summary>
        public XMLAOSymbolInfo(string CurXMLSymbolCategory, string CurXMLSymbolName, string CurXMLSymbolType, int CurXMLSymbolCode, ISymbol pSymbol)
        {
            m_XMLSymbolCategory = CurXMLSymbolCategory;
            m_XMLSymbolName = CurXMLSymbolName;
            m_XMLSymbolType = CurXMLSymbolType;
            m_XMLSymbolCode = CurXMLSymbolCode;
            m_XMLSymbolObject = pSymbol;
            m_UpdateTime = System.DateTime.Now;
        }  
        #endregion

        #region IXmlSerializable Members
        public XmlSchema GetSchema()
        {
            // Calling GetSchema always throws.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Element order must match WriteXml: Category, Name, FullType, Code, Symbol. Any exception
        /// is passed on, so a broken entry fails the whole read.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            try
            {
                // The reader must sit on an enclosing element named after this class. WriteXml
                // never writes that element, so it comes from whoever writes the surrounding
                // document.
                reader.ReadStartElement(typeof(XMLAOSymbolInfo).Name);
                m_XMLSymbolCategory = reader.ReadElementString("Category");
                m_XMLSymbolName = reader.ReadElementString("Name");
                m_XMLSymbolType = reader.ReadElementString("FullType");
                // A non-numeric Code makes Convert.ToInt32 throw.
                m_XMLSymbolCode = Convert.ToInt32(reader.ReadElementString("Code"));
                reader.ReadStartElement("Symbol");
                // After ReadStartElement the reader sits on the hex text node, and each byte takes
                // two hex characters. For example, 4 characters need a 2-byte buffer.
                byte[] btarray = new byte[(reader.Value.Length) / 2];
                int rr = reader.ReadContentAsBinHex(btarray, 0, btarray.Length);
                // ReadString moves past any remaining text, and ReadEndElement then closes Symbol.
                reader.ReadString();
                reader.ReadEndElement();
                // The enclosing element's end tag is consumed only if it comes next, which leaves
                // the reader just after this entry.
                if (reader.MoveToContent() == XmlNodeType.EndElement)
                    reader.ReadEndElement();
                // An empty symbol of the named kind is created first, so the saved bytes have an
                // object to load into.
                ISymbol pSymbol = MapLayerAOUtil.GetInitSymbolByType(XMLSymbolType);
                if (pSymbol != null)
                {
                    IPersistStream pPersistStream = (IPersistStream)pSymbol;
                    IXMLStream pXMLStream = new XMLStreamClass();
                    // The bytes are the XML stream content that WriteXml saved; loading them into
                    // the stream and then into the fresh symbol restores the symbol's properties.
                    pXMLStream.LoadFromBytes(ref btarray);
                    pPersistStream.Load(pXMLStream as IStream);
                    m_XMLSymbolObject = pSymbol;
                }
                else
                    m_XMLSymbolObject = null;
            }
            catch
            {
                throw;
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            // Exceptions here are caught and dropped, so a failure ends the write without any
            // signal to the caller.
            try
            {
                // The symbol is persisted before anything is written, so if this fails (for
                // example with a null symbol), no element of this entry is written.
                IPersistStream pPersistStream = (IPersistStream)m_XMLSymbolObject;
                IXMLStream pXMLStream = new XMLStreamClass();
                // The 1 is IPersistStream.Save's clear-dirty flag.
                pPersistStream.Save(pXMLStream as IStream, 1);
                byte[] btarray = pXMLStream.SaveToBytes();
                writer.WriteElementString("Category", m_XMLSymbolCategory);
                writer.WriteElementString("Name", m_XMLSymbolName);
                writer.WriteElementString("FullType", m_XMLSymbolType);
                writer.WriteElementString("Code", m_XMLSymbolCode.ToString());
                writer.WriteStartElement("Symbol");
                // The bytes are written as hex, two characters per byte, which is what ReadXml's
                // buffer sizing assumes.
                writer.WriteBinHex(btarray, 0, btarray.Length);
                writer.WriteEndElement();
                writer.Flush();
            }
            catch
            {
            }
        }
        #endregion
    }
}
