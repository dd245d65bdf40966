// Stand-in for the GIS engine (ESRI.ArcGIS.Display): colours (IColor, IRgbColor, RgbColor) and colour ramps (algorithmic, random, IEnumColors).
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Display
{
    public enum esriColorRampAlgorithm
    {
        esriHSVAlgorithm = 0,
        esriCIELabAlgorithm = 1,
        esriLabLChAlgorithm = 2
    }

    /// <summary>A colour. RGB packs red + green*256 + blue*65536.</summary>
    public interface IColor
    {
        int RGB { get; set; }
        bool UseWindowsDithering { get; set; }
        byte Transparency { get; set; }
    }

    public interface IRgbColor : IColor
    {
        int Red { get; set; }
        int Green { get; set; }
        int Blue { get; set; }
    }

    [Serializable]
    public class RgbColor : StandInObject, IRgbColor
    {
        private int m_Red = 0;
        private int m_Green = 0;
        private int m_Blue = 0;
        private bool m_UseWindowsDithering = true;
        private byte m_Transparency = 255;

        public int Red { get { return m_Red; } set { m_Red = value & 0xFF; } }
        public int Green { get { return m_Green; } set { m_Green = value & 0xFF; } }
        public int Blue { get { return m_Blue; } set { m_Blue = value & 0xFF; } }

        public int RGB
        {
            get { return m_Red + m_Green * 256 + m_Blue * 65536; }
            set
            {
                m_Red = value & 0xFF;
                m_Green = (value >> 8) & 0xFF;
                m_Blue = (value >> 16) & 0xFF;
            }
        }

        public bool UseWindowsDithering
        {
            get { return m_UseWindowsDithering; }
            set { m_UseWindowsDithering = value; }
        }

        public byte Transparency
        {
            get { return m_Transparency; }
            set { m_Transparency = value; }
        }

        internal static RgbColor FromRGB(int RGB)
        {
            RgbColor pColor = new RgbColorClass();
            pColor.RGB = RGB;
            return pColor;
        }

        /// <summary>A copy of a colour (colours are passed by value), or null.</summary>
        internal static IColor Copy(IColor pColor)
        {
            if (pColor == null)
                return null;
            return (IColor)((IClone)pColor).Clone();
        }
    }

    [Serializable]
    public class RgbColorClass : RgbColor
    {
    }

    /// <summary>The colours of a ramp, one after another; Next gives null after the last.</summary>
    public interface IEnumColors
    {
        IColor Next();
    }

    [Serializable]
    internal class EnumColors : IEnumColors
    {
        private List<int> m_Colors;
        private int m_Index = 0;

        internal EnumColors(List<int> Colors)
        {
            m_Colors = Colors;
        }

        public IColor Next()
        {
            if (m_Index >= m_Colors.Count)
                return null;
            return RgbColor.FromRGB(m_Colors[m_Index++]);
        }
    }

    public interface IColorRamp
    {
        string Name { get; set; }
        int Size { get; set; }
        void CreateRamp(out bool ok);
        IEnumColors Colors { get; }
    }

    public interface IAlgorithmicColorRamp : IColorRamp
    {
        esriColorRampAlgorithm Algorithm { get; set; }
        IColor FromColor { get; set; }
        IColor ToColor { get; set; }
    }

    public interface IRandomColorRamp : IColorRamp
    {
        int StartHue { get; set; }
        int EndHue { get; set; }
        int MinSaturation { get; set; }
        int MaxSaturation { get; set; }
        int MinValue { get; set; }
        int MaxValue { get; set; }
        int Seed { get; set; }
    }

    /// <summary>Base of the ramps: CreateRamp fills the list of colours that Colors enumerates.</summary>
    [Serializable]
    public abstract class ColorRampBase : StandInObject, IColorRamp
    {
        private string m_Name = "";
        private int m_Size = 0;
        protected List<int> m_Colors = new List<int>();

        public string Name { get { return m_Name; } set { m_Name = value; } }
        public int Size { get { return m_Size; } set { m_Size = value; } }

        public void CreateRamp(out bool ok)
        {
            m_Colors = new List<int>();
            if (m_Size <= 0)
            {
                ok = false;
                return;
            }
            for (int i = 0; i < m_Size; i++)
                m_Colors.Add(MakeColor(i));
            ok = true;
        }

        protected abstract int MakeColor(int i);

        public IEnumColors Colors
        {
            get { return new EnumColors(new List<int>(m_Colors)); }
        }

        /// <summary>RGB value from hue 0-360, saturation and value 0-100.</summary>
        internal static int HsvToRgb(double h, double s, double v)
        {
            s /= 100; v /= 100;
            h = ((h % 360) + 360) % 360 / 60;
            int i = (int)Math.Floor(h);
            double f = h - i, p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
            double r, g, b;
            switch (i)
            {
                case 0: r = v; g = t; b = p; break;
                case 1: r = q; g = v; b = p; break;
                case 2: r = p; g = v; b = t; break;
                case 3: r = p; g = q; b = v; break;
                case 4: r = t; g = p; b = v; break;
                default: r = v; g = p; b = q; break;
            }
            return (int)Math.Round(r * 255) + (int)Math.Round(g * 255) * 256 + (int)Math.Round(b * 255) * 65536;
        }
    }

    /// <summary>A ramp from FromColor to ToColor (channels interpolated linearly).</summary>
    [Serializable]
    public class AlgorithmicColorRampClass : ColorRampBase, IAlgorithmicColorRamp
    {
        private esriColorRampAlgorithm m_Algorithm = esriColorRampAlgorithm.esriHSVAlgorithm;
        private IColor m_FromColor = RgbColor.FromRGB(0);
        private IColor m_ToColor = RgbColor.FromRGB(0xFFFFFF);

        /// <summary>
        /// The algorithm is kept but MakeColor never reads it. Colours are always blended channel
        /// by channel in RGB, while the engine's ramp interpolates in HSV, CIELab or LabLCh by this
        /// setting.
        /// </summary>
        public esriColorRampAlgorithm Algorithm { get { return m_Algorithm; } set { m_Algorithm = value; } }
        public IColor FromColor { get { return RgbColor.Copy(m_FromColor); } set { m_FromColor = RgbColor.Copy(value); } }
        public IColor ToColor { get { return RgbColor.Copy(m_ToColor); } set { m_ToColor = RgbColor.Copy(value); } }

        protected override int MakeColor(int i)
        {
            double t = Size <= 1 ? 0 : (double)i / (Size - 1);
            int a = m_FromColor.RGB, b = m_ToColor.RGB;
            int rgb = 0;
            for (int shift = 0; shift <= 16; shift += 8)
            {
                int ca = (a >> shift) & 0xFF, cb = (b >> shift) & 0xFF;
                rgb |= ((int)Math.Round(ca + (cb - ca) * t) & 0xFF) << shift;
            }
            return rgb;
        }
    }

    /// <summary>Random colours within the hue, saturation and value ranges, repeatable by Seed.</summary>
    [Serializable]
    public class RandomColorRampClass : ColorRampBase, IRandomColorRamp
    {
        private int m_StartHue = 0;
        private int m_EndHue = 360;
        private int m_MinSaturation = 0;
        private int m_MaxSaturation = 100;
        private int m_MinValue = 0;
        private int m_MaxValue = 100;
        private int m_Seed = 0;
        [NonSerialized]
        private Random m_Random;

        public int StartHue { get { return m_StartHue; } set { m_StartHue = value; } }
        public int EndHue { get { return m_EndHue; } set { m_EndHue = value; } }
        public int MinSaturation { get { return m_MinSaturation; } set { m_MinSaturation = value; } }
        public int MaxSaturation { get { return m_MaxSaturation; } set { m_MaxSaturation = value; } }
        public int MinValue { get { return m_MinValue; } set { m_MinValue = value; } }
        public int MaxValue { get { return m_MaxValue; } set { m_MaxValue = value; } }
        public int Seed { get { return m_Seed; } set { m_Seed = value; } }

        /// <summary>
        /// Colours come from System.Random seeded by Seed. The same seed gives the same colours
        /// here, but not the colours the engine's ramp would give for that seed.
        /// </summary>
        protected override int MakeColor(int i)
        {
            if (i == 0 || m_Random == null)
                m_Random = new Random(m_Seed);
            double h = m_StartHue + m_Random.NextDouble() * (m_EndHue - m_StartHue);
            double s = m_MinSaturation + m_Random.NextDouble() * (m_MaxSaturation - m_MinSaturation);
            double v = m_MinValue + m_Random.NextDouble() * (m_MaxValue - m_MinValue);
            return HsvToRgb(h, s, v);
        }
    }
}
