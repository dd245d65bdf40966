// Stand-in for the GIS engine (ESRI.ArcGIS.esriSystem): IStream, IXMLStream and XMLStream(Class), a byte buffer that IPersistStream writes to and reads from.
using System;
using System.IO;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>A stream objects are persisted to.</summary>
    public interface IStream
    {
    }

    /// <summary>A stream whose content is handed out and taken in as bytes.</summary>
    public interface IXMLStream : IStream
    {
        byte[] SaveToBytes();
        void LoadFromBytes(ref byte[] bytes);
        void Reset();
    }

    /// <summary>
    /// Holds the saved state of one or more objects. Each Save appends a block (length + bytes);
    /// each Load reads the next block. LoadFromBytes and Reset start reading at the beginning.
    /// </summary>
    public class XMLStream : IXMLStream
    {
        private MemoryStream m_Buffer = new MemoryStream();
        private long m_ReadPos = 0;

        public byte[] SaveToBytes()
        {
            return m_Buffer.ToArray();
        }

        public void LoadFromBytes(ref byte[] bytes)
        {
            m_Buffer = new MemoryStream();
            if (bytes != null)
                m_Buffer.Write(bytes, 0, bytes.Length);
            m_ReadPos = 0;
        }

        public void Reset()
        {
            m_ReadPos = 0;
        }

        internal void WriteBlock(byte[] block)
        {
            m_Buffer.Seek(0, SeekOrigin.End);
            byte[] len = BitConverter.GetBytes(block.Length);
            m_Buffer.Write(len, 0, len.Length);
            m_Buffer.Write(block, 0, block.Length);
        }

        internal byte[] ReadBlock()
        {
            byte[] all = m_Buffer.ToArray();
            if (m_ReadPos + 4 > all.Length)
                throw new InvalidOperationException("The stream holds no more saved objects.");
            int len = BitConverter.ToInt32(all, (int)m_ReadPos);
            if (len < 0 || m_ReadPos + 4 + len > all.Length)
                throw new InvalidOperationException("The stream's content is not a saved object.");
            byte[] block = new byte[len];
            Array.Copy(all, m_ReadPos + 4, block, 0, len);
            m_ReadPos += 4 + len;
            return block;
        }
    }

    public class XMLStreamClass : XMLStream
    {
    }
}
