// Stand-in for stdole's font object (StdFont, StdFontClass, IFontDisp). The NuGet package `stdole` (17.14.40260)
// was tried first: it only holds the COM interop types, and `new StdFontClass()` fails under Mono (no COM:
// DllNotFoundException ole32.dll), so this plain class takes its place, with the members the callers use.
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
        short Weight { get; set; }
        short Charset { get; set; }
    }

    [Serializable]
    public class StdFont : IFontDisp
    {
        private string m_Name = "Arial";
        private decimal m_Size = 8.25M;
        private short m_Weight = 400;
        private bool m_Italic = false;
        private bool m_Underline = false;
        private bool m_Strikethrough = false;
        private short m_Charset = 0;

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

        /// <summary>Bold is Weight 700 or more; setting it sets Weight to 700 or 400.</summary>
        public bool Bold
        {
            get { return m_Weight >= 700; }
            set { m_Weight = (short)(value ? 700 : 400); }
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

        public short Weight
        {
            get { return m_Weight; }
            set { m_Weight = value; }
        }

        public short Charset
        {
            get { return m_Charset; }
            set { m_Charset = value; }
        }
    }

    [Serializable]
    public class StdFontClass : StdFont
    {
    }
}
