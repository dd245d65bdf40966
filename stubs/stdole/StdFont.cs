// Stand-in for stdole's font object (StdFont, StdFontClass, IFontDisp), a COM object that Mono cannot create
// (no COM): a plain class with the members the callers use.
using System;

namespace stdole
{
    /// <summary>A font as the GIS engine's symbols carry it. Size is in points, as a decimal (currency).</summary>
    public interface IFontDisp
    {
        string Name { get; set; }
        decimal Size { get; set; }
        bool Bold { get; set; }
        bool Italic { get; set; }
        bool Underline { get; set; }
        bool Strikethrough { get; set; }
    }

    [Serializable]
    public class StdFont : IFontDisp
    {
        private string m_Name = "Arial";
        private decimal m_Size = 8.25M;
        private bool m_Bold = false;
        private bool m_Italic = false;
        private bool m_Underline = false;
        private bool m_Strikethrough = false;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public decimal Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        public bool Bold
        {
            get { return m_Bold; }
            set { m_Bold = value; }
        }

        public bool Italic
        {
            get { return m_Italic; }
            set { m_Italic = value; }
        }

        public bool Underline
        {
            get { return m_Underline; }
            set { m_Underline = value; }
        }

        public bool Strikethrough
        {
            get { return m_Strikethrough; }
            set { m_Strikethrough = value; }
        }
    }

    [Serializable]
    public class StdFontClass : StdFont
    {
    }
}
