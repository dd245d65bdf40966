// Stand-in for the GIS engine (ESRI.ArcGIS.Display): marker, line, fill, text, chart and colour symbols, keeping the values set on them (they draw nothing).
using System;
using System.Collections.Generic;
using System.IO;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Display
{
    #region enums

    /// <summary>
    /// Declares the engine's symbol enums and interfaces, and classes that only store what is set
    /// on them. Base classes hold colour, size and width, with colours copied in and out through
    /// RgbColor.Copy; SymbolCopy copies nested symbols, colour ramps and fonts on set. Multi-layer
    /// marker and line symbols keep their layers in SymbolLayers, index 0 on top, and pass Color
    /// and Size or Width on to their layers. Picture symbols read the file's bytes and keep them.
    /// The symbols draw nothing.
    /// </summary>
    public enum esriSimpleMarkerStyle
    {
        esriSMSCircle = 0,
        esriSMSSquare = 1,
        esriSMSCross = 2,
        esriSMSX = 3,
        esriSMSDiamond = 4
    }

    public enum esriArrowMarkerStyle
    {
        esriAMSPlain = 0
    }

    public enum esriIPictureType
    {
        esriIPictureEMF = 0,
        esriIPictureBitmap = 1
    }

    public enum esriSimpleLineStyle
    {
        esriSLSSolid = 0,
        esriSLSDash = 1,
        esriSLSDot = 2,
        esriSLSDashDot = 3,
        esriSLSDashDotDot = 4,
        esriSLSNull = 5,
        esriSLSInsideFrame = 6
    }

    public enum esriLineCapStyle
    {
        esriLCSButt = 0,
        esriLCSRound = 1,
        esriLCSSquare = 2
    }

    public enum esriLineJoinStyle
    {
        esriLJSMitre = 0,
        esriLJSRound = 1,
        esriLJSBevel = 2
    }

    public enum esriSimpleFillStyle
    {
        esriSFSSolid = 0,
        esriSFSNull = 1,
        esriSFSHollow = 1,
        esriSFSHorizontal = 2,
        esriSFSVertical = 3,
        esriSFSForwardDiagonal = 4,
        esriSFSBackwardDiagonal = 5,
        esriSFSCross = 6,
        esriSFSDiagonalCross = 7
    }

    /// <summary>Both spellings the callers use exist (esriMFSGrid / esriMarkerFillGrid ...).</summary>
    public enum esriMarkerFillStyle
    {
        esriMFSGrid = 0,
        esriMFSRandom = 1,
        esriMarkerFillGrid = 0,
        esriMarkerFillRandom = 1
    }

    public enum esriGradientFillStyle
    {
        esriGFSLinear = 0,
        esriGFSRectangular = 1,
        esriGFSCircular = 2,
        esriGFSBuffered = 3
    }

    public enum esriTextHorizontalAlignment
    {
        esriTHALeft = 0,
        esriTHACenter = 1,
        esriTHARight = 2,
        esriTHAFull = 3
    }

    public enum esriTextVerticalAlignment
    {
        esriTVATop = 0,
        esriTVACenter = 1,
        esriTVABaseline = 2,
        esriTVABottom = 3
    }

    #endregion

    #region interfaces

    public interface IMarkerSymbol : ISymbol
    {
        IColor Color { get; set; }
        double Size { get; set; }
        double Angle { get; set; }
        double XOffset { get; set; }
        double YOffset { get; set; }
    }

    public interface ISimpleMarkerSymbol : IMarkerSymbol
    {
        esriSimpleMarkerStyle Style { get; set; }
        bool Outline { get; set; }
        IColor OutlineColor { get; set; }
        double OutlineSize { get; set; }
    }

    public interface ICharacterMarkerSymbol : IMarkerSymbol
    {
        int CharacterIndex { get; set; }
        stdole.IFontDisp Font { get; set; }
    }

    public interface IArrowMarkerSymbol : IMarkerSymbol
    {
        esriArrowMarkerStyle Style { get; set; }
        double Length { get; set; }
        double Width { get; set; }
    }

    public interface IPictureMarkerSymbol : IMarkerSymbol
    {
        void CreateMarkerSymbolFromFile(esriIPictureType type, string Filename);
        IColor BackgroundColor { get; set; }
        IColor BitmapTransparencyColor { get; set; }
        bool SwapForeGroundBackGroundColor { get; set; }
    }

    /// <summary>
    /// This stub's interface has no ClearLayers or DeleteLayer, so a marker layer, once added,
    /// cannot be removed; the engine's multi-layer marker symbol can remove layers.
    /// </summary>
    public interface IMultiLayerMarkerSymbol : IMarkerSymbol
    {
        int LayerCount { get; }
        IMarkerSymbol get_Layer(int Index);
        void AddLayer(IMarkerSymbol Layer);
        void MoveLayer(IMarkerSymbol Layer, int toIndex);
    }

    public interface ILineSymbol : ISymbol
    {
        IColor Color { get; set; }
        double Width { get; set; }
    }

    public interface ISimpleLineSymbol : ILineSymbol
    {
        esriSimpleLineStyle Style { get; set; }
    }

    /// <summary>A dash pattern: marks and gaps in multiples of Interval.</summary>
    public interface ITemplate
    {
        /// <summary>
        /// Pattern elements can only be added in this stub and are never read back or cleared; the
        /// engine's template also offers PatternElementCount, QueryPatternElement and
        /// ClearPatternElements.
        /// </summary>
        double Interval { get; set; }
        void AddPatternElement(double mark, double gap);
    }

    public interface ILineProperties
    {
        ITemplate Template { get; set; }
    }

    public interface ICartographicLineSymbol : ILineSymbol
    {
        esriLineCapStyle Cap { get; set; }
        esriLineJoinStyle Join { get; set; }
        double MiterLimit { get; set; }
    }

    public interface IHashLineSymbol : ILineSymbol
    {
        double Angle { get; set; }
    }

    public interface IMarkerLineSymbol : ILineSymbol
    {
        IMarkerSymbol MarkerSymbol { get; set; }
    }

    public interface IPictureLineSymbol : ILineSymbol
    {
        void CreateLineSymbolFromFile(esriIPictureType type, string Filename);
        IColor BackgroundColor { get; set; }
        IColor BitmapTransparencyColor { get; set; }
        double Offset { get; set; }
        bool Rotate { get; set; }
        double XScale { get; set; }
        double YScale { get; set; }
    }

    public interface IMultiLayerLineSymbol : ILineSymbol
    {
        int LayerCount { get; }
        ILineSymbol get_Layer(int Index);
        void AddLayer(ILineSymbol Layer);
        void DeleteLayer(ILineSymbol Layer);
        void MoveLayer(ILineSymbol Layer, int toIndex);
    }

    /// <summary>Which layers of a multi-layer symbol are drawn.</summary>
    public interface ILayerVisible
    {
        /// <summary>
        /// Only the setter exists in this stub, and nothing reads the stored flags; the engine's
        /// ILayerVisible also has get_LayerVisible.
        /// </summary>
        void set_LayerVisible(int Index, bool Visible);
    }

    public interface IFillSymbol : ISymbol
    {
        IColor Color { get; set; }
        ILineSymbol Outline { get; set; }
    }

    public interface ISimpleFillSymbol : IFillSymbol
    {
        esriSimpleFillStyle Style { get; set; }
    }

    public interface IFillProperties
    {
        double XOffset { get; set; }
        double YOffset { get; set; }
        double XSeparation { get; set; }
        double YSeparation { get; set; }
    }

    public interface IMarkerFillSymbol : IFillSymbol
    {
        IMarkerSymbol MarkerSymbol { get; set; }
        esriMarkerFillStyle Style { get; set; }
        double GridAngle { get; set; }
    }

    public interface ILineFillSymbol : IFillSymbol
    {
        ILineSymbol LineSymbol { get; set; }
        double Angle { get; set; }
        double Offset { get; set; }
        double Separation { get; set; }
    }

    public interface IGradientFillSymbol : IFillSymbol
    {
        IColorRamp ColorRamp { get; set; }
        double GradientAngle { get; set; }
        double GradientPercentage { get; set; }
        int IntervalCount { get; set; }
        esriGradientFillStyle Style { get; set; }
    }

    public interface IPictureFillSymbol : IFillSymbol
    {
        void CreateFillSymbolFromFile(esriIPictureType type, string Filename);
        double Angle { get; set; }
        IColor BackgroundColor { get; set; }
        IColor BitmapTransparencyColor { get; set; }
        double XScale { get; set; }
        double YScale { get; set; }
    }

    public interface IMultiLayerFillSymbol : IFillSymbol
    {
    }

    public interface ITextSymbol : ISymbol
    {
        IColor Color { get; set; }
        stdole.IFontDisp Font { get; set; }
        double Size { get; set; }
        string Text { get; set; }
        double Angle { get; set; }
        bool RightToLeft { get; set; }
        esriTextHorizontalAlignment HorizontalAlignment { get; set; }
        esriTextVerticalAlignment VerticalAlignment { get; set; }
    }

    public interface ISimpleTextSymbol : ITextSymbol
    {
        double XOffset { get; set; }
        double YOffset { get; set; }
    }

    #endregion

    #region bases

    /// <summary>Copies of values that the engine passes by value.</summary>
    internal static class SymbolCopy
    {
        /// <summary>
        /// A value without IClone is stored by reference in this stub, so later edits by the caller
        /// reach the symbol; the engine stores its own copy of a symbol property that is set.
        /// </summary>
        internal static T Of<T>(T value) where T : class
        {
            IClone pClone = value as IClone;
            return pClone == null ? value : (T)pClone.Clone();
        }

        /// <summary>
        /// Only name, size, bold, italic, underline and strikethrough are copied in this stub; a
        /// standard font's Weight and Charset fall back to the new StdFontClass defaults instead of
        /// following the source font.
        /// </summary>
        internal static stdole.IFontDisp Font(stdole.IFontDisp pFont)
        {
            if (pFont == null)
                return null;
            stdole.IFontDisp pCopy = new stdole.StdFontClass();
            pCopy.Name = pFont.Name;
            pCopy.Size = pFont.Size;
            pCopy.Bold = pFont.Bold;
            pCopy.Italic = pFont.Italic;
            pCopy.Underline = pFont.Underline;
            pCopy.Strikethrough = pFont.Strikethrough;
            return pCopy;
        }

        internal static byte[] ReadPicture(string Filename)
        {
            // The bytes are kept without checking them against the picture type, so a file in
            // another format is accepted here; the engine loads the picture and fails on one it
            // cannot read. A missing file throws from File.ReadAllBytes.
            return File.ReadAllBytes(Filename);
        }
    }

    /// <summary>Base of the marker symbols. Colours are copied on set and on get.</summary>
    [Serializable]
    public abstract class MarkerSymbolBase : SymbolBase, IMarkerSymbol
    {
        protected IColor m_Color = RgbColor.FromRGB(0);
        protected double m_Size = 8;
        protected double m_Angle = 0;
        protected double m_XOffset = 0;
        protected double m_YOffset = 0;

        public virtual IColor Color { get { return RgbColor.Copy(m_Color); } set { m_Color = RgbColor.Copy(value); } }
        public virtual double Size { get { return m_Size; } set { m_Size = value; } }
        public virtual double Angle { get { return m_Angle; } set { m_Angle = value; } }
        public double XOffset { get { return m_XOffset; } set { m_XOffset = value; } }
        public double YOffset { get { return m_YOffset; } set { m_YOffset = value; } }
    }

    /// <summary>Base of the line symbols.</summary>
    [Serializable]
    public abstract class LineSymbolBase : SymbolBase, ILineSymbol
    {
        protected IColor m_Color = RgbColor.FromRGB(0);
        protected double m_Width = 1;

        public virtual IColor Color { get { return RgbColor.Copy(m_Color); } set { m_Color = RgbColor.Copy(value); } }
        public virtual double Width { get { return m_Width; } set { m_Width = value; } }
    }

    /// <summary>Base of the fill symbols: the outline is copied on set (a black 1-wide simple line by default).</summary>
    [Serializable]
    public abstract class FillSymbolBase : SymbolBase, IFillSymbol
    {
        protected IColor m_Color = RgbColor.FromRGB(0xC0C0C0);
        protected ILineSymbol m_Outline = new SimpleLineSymbolClass();

        public virtual IColor Color { get { return RgbColor.Copy(m_Color); } set { m_Color = RgbColor.Copy(value); } }
        public virtual ILineSymbol Outline { get { return m_Outline; } set { m_Outline = SymbolCopy.Of(value); } }
    }

    /// <summary>A list of layers, index 0 on top; AddLayer puts the new layer on top and keeps the caller's object.</summary>
    [Serializable]
    public class SymbolLayers<T> where T : class
    {
        private List<T> m_Layers = new List<T>();
        private List<bool> m_Visible = new List<bool>();

        public int Count { get { return m_Layers.Count; } }
        public T this[int Index] { get { return m_Layers[Index]; } }

        public void Add(T Layer)
        {
            m_Layers.Insert(0, Layer);
            m_Visible.Insert(0, true);
        }

        public void Delete(T Layer)
        {
            int i = m_Layers.IndexOf(Layer);
            if (i < 0)
                return;
            m_Layers.RemoveAt(i);
            m_Visible.RemoveAt(i);
        }

        public void Move(T Layer, int toIndex)
        {
            int i = m_Layers.IndexOf(Layer);
            if (i < 0)
                return;
            bool bVisible = m_Visible[i];
            m_Layers.RemoveAt(i);
            m_Visible.RemoveAt(i);
            toIndex = Math.Max(0, Math.Min(toIndex, m_Layers.Count));
            m_Layers.Insert(toIndex, Layer);
            m_Visible.Insert(toIndex, bVisible);
        }

        public void SetVisible(int Index, bool Visible) { m_Visible[Index] = Visible; }
    }

    #endregion

    #region markers

    [Serializable]
    public class SimpleMarkerSymbol : MarkerSymbolBase, ISimpleMarkerSymbol
    {
        private esriSimpleMarkerStyle m_Style = esriSimpleMarkerStyle.esriSMSCircle;
        private bool m_Outline = false;
        private IColor m_OutlineColor = RgbColor.FromRGB(0);
        private double m_OutlineSize = 1;

        public esriSimpleMarkerStyle Style { get { return m_Style; } set { m_Style = value; } }
        public bool Outline { get { return m_Outline; } set { m_Outline = value; } }
        public IColor OutlineColor { get { return RgbColor.Copy(m_OutlineColor); } set { m_OutlineColor = RgbColor.Copy(value); } }
        public double OutlineSize { get { return m_OutlineSize; } set { m_OutlineSize = value; } }
    }

    [Serializable]
    public class SimpleMarkerSymbolClass : SimpleMarkerSymbol
    {
    }

    [Serializable]
    public class CharacterMarkerSymbol : MarkerSymbolBase, ICharacterMarkerSymbol
    {
        private int m_CharacterIndex = 65;
        private stdole.IFontDisp m_Font = new stdole.StdFontClass();

        public int CharacterIndex { get { return m_CharacterIndex; } set { m_CharacterIndex = value; } }
        public stdole.IFontDisp Font { get { return m_Font; } set { m_Font = SymbolCopy.Font(value); } }
    }

    [Serializable]
    public class CharacterMarkerSymbolClass : CharacterMarkerSymbol
    {
    }

    [Serializable]
    public class ArrowMarkerSymbol : MarkerSymbolBase, IArrowMarkerSymbol
    {
        private esriArrowMarkerStyle m_Style = esriArrowMarkerStyle.esriAMSPlain;
        private double m_Length = 8;
        private double m_Width = 5;

        public esriArrowMarkerStyle Style { get { return m_Style; } set { m_Style = value; } }
        public double Length { get { return m_Length; } set { m_Length = value; } }
        public double Width { get { return m_Width; } set { m_Width = value; } }
    }

    [Serializable]
    public class ArrowMarkerSymbolClass : ArrowMarkerSymbol
    {
    }

    /// <summary>The picture file's bytes are kept in the symbol, so they are saved with it.</summary>
    [Serializable]
    public class PictureMarkerSymbol : MarkerSymbolBase, IPictureMarkerSymbol
    {
        private esriIPictureType m_PictureType = esriIPictureType.esriIPictureBitmap;
        private byte[] m_Picture = null;
        private IColor m_BackgroundColor = RgbColor.FromRGB(0xFFFFFF);
        private IColor m_BitmapTransparencyColor = null;
        private bool m_SwapForeGroundBackGroundColor = false;

        public void CreateMarkerSymbolFromFile(esriIPictureType type, string Filename)
        {
            m_Picture = SymbolCopy.ReadPicture(Filename);
            m_PictureType = type;
        }

        public IColor BackgroundColor { get { return RgbColor.Copy(m_BackgroundColor); } set { m_BackgroundColor = RgbColor.Copy(value); } }
        public IColor BitmapTransparencyColor { get { return RgbColor.Copy(m_BitmapTransparencyColor); } set { m_BitmapTransparencyColor = RgbColor.Copy(value); } }
        public bool SwapForeGroundBackGroundColor { get { return m_SwapForeGroundBackGroundColor; } set { m_SwapForeGroundBackGroundColor = value; } }
    }

    [Serializable]
    public class PictureMarkerSymbolClass : PictureMarkerSymbol
    {
    }

    /// <summary>Layers are live objects (get_Layer gives the stored layer). Color is the top layer's; setting it colours every layer.</summary>
    [Serializable]
    public class MultiLayerMarkerSymbol : MarkerSymbolBase, IMultiLayerMarkerSymbol
    {
        private SymbolLayers<IMarkerSymbol> m_Layers = new SymbolLayers<IMarkerSymbol>();

        public int LayerCount { get { return m_Layers.Count; } }
        public IMarkerSymbol get_Layer(int Index) { return m_Layers[Index]; }
        public void AddLayer(IMarkerSymbol Layer) { m_Layers.Add(Layer); }
        public void MoveLayer(IMarkerSymbol Layer, int toIndex) { m_Layers.Move(Layer, toIndex); }

        public override IColor Color
        {
            get { return m_Layers.Count > 0 ? m_Layers[0].Color : base.Color; }
            set
            {
                base.Color = value;
                for (int i = 0; i < m_Layers.Count; i++)
                    m_Layers[i].Color = value;
            }
        }

        /// <summary>The largest layer's size.</summary>
        public override double Size
        {
            get
            {
                if (m_Layers.Count == 0)
                    return base.Size;
                double dSize = 0;
                for (int i = 0; i < m_Layers.Count; i++)
                    dSize = Math.Max(dSize, m_Layers[i].Size);
                return dSize;
            }
            set
            {
                double dOld = Size;
                base.Size = value;
                for (int i = 0; i < m_Layers.Count; i++)
                    m_Layers[i].Size = dOld == 0 ? value : m_Layers[i].Size * value / dOld;
            }
        }
    }

    [Serializable]
    public class MultiLayerMarkerSymbolClass : MultiLayerMarkerSymbol
    {
    }

    #endregion

    #region lines

    [Serializable]
    public class SimpleLineSymbol : LineSymbolBase, ISimpleLineSymbol
    {
        private esriSimpleLineStyle m_Style = esriSimpleLineStyle.esriSLSSolid;

        public esriSimpleLineStyle Style { get { return m_Style; } set { m_Style = value; } }
    }

    [Serializable]
    public class SimpleLineSymbolClass : SimpleLineSymbol
    {
    }

    [Serializable]
    public class TemplateClass : StandInObject, ITemplate
    {
        private double m_Interval = 1;
        private List<double[]> m_Elements = new List<double[]>();

        public double Interval { get { return m_Interval; } set { m_Interval = value; } }
        public void AddPatternElement(double mark, double gap)
        {
            m_Elements.Add(new double[] { mark, gap });
        }
    }

    /// <summary>Base of the cartographic-style lines (cartographic, hash, marker): cap, join, template, offset.</summary>
    [Serializable]
    public abstract class CartographicLineBase : LineSymbolBase, ICartographicLineSymbol, ILineProperties
    {
        private esriLineCapStyle m_Cap = esriLineCapStyle.esriLCSButt;
        private esriLineJoinStyle m_Join = esriLineJoinStyle.esriLJSMitre;
        private double m_MiterLimit = 2;
        private ITemplate m_Template = null;

        public esriLineCapStyle Cap { get { return m_Cap; } set { m_Cap = value; } }
        public esriLineJoinStyle Join { get { return m_Join; } set { m_Join = value; } }
        public double MiterLimit { get { return m_MiterLimit; } set { m_MiterLimit = value; } }
        public ITemplate Template { get { return m_Template; } set { m_Template = value; } }
    }

    [Serializable]
    public class CartographicLineSymbol : CartographicLineBase
    {
    }

    [Serializable]
    public class CartographicLineSymbolClass : CartographicLineSymbol
    {
    }

    [Serializable]
    public class HashLineSymbol : CartographicLineBase, IHashLineSymbol
    {
        private double m_Angle = 45;

        public double Angle { get { return m_Angle; } set { m_Angle = value; } }
    }

    [Serializable]
    public class HashLineSymbolClass : HashLineSymbol
    {
    }

    /// <summary>MarkerSymbol is kept by reference (the caller's object).</summary>
    [Serializable]
    public class MarkerLineSymbol : CartographicLineBase, IMarkerLineSymbol
    {
        private IMarkerSymbol m_MarkerSymbol = new SimpleMarkerSymbolClass();

        public IMarkerSymbol MarkerSymbol { get { return m_MarkerSymbol; } set { m_MarkerSymbol = value; } }

        public override IColor Color
        {
            get { return m_MarkerSymbol != null ? m_MarkerSymbol.Color : base.Color; }
            set
            {
                base.Color = value;
                if (m_MarkerSymbol != null)
                    m_MarkerSymbol.Color = value;
            }
        }
    }

    [Serializable]
    public class MarkerLineSymbolClass : MarkerLineSymbol
    {
    }

    [Serializable]
    public class PictureLineSymbol : LineSymbolBase, IPictureLineSymbol
    {
        private esriIPictureType m_PictureType = esriIPictureType.esriIPictureBitmap;
        private byte[] m_Picture = null;
        private IColor m_BackgroundColor = RgbColor.FromRGB(0xFFFFFF);
        private IColor m_BitmapTransparencyColor = null;
        private double m_Offset = 0;
        private bool m_Rotate = false;
        private double m_XScale = 1;
        private double m_YScale = 1;

        public void CreateLineSymbolFromFile(esriIPictureType type, string Filename)
        {
            m_Picture = SymbolCopy.ReadPicture(Filename);
            m_PictureType = type;
        }

        public IColor BackgroundColor { get { return RgbColor.Copy(m_BackgroundColor); } set { m_BackgroundColor = RgbColor.Copy(value); } }
        public IColor BitmapTransparencyColor { get { return RgbColor.Copy(m_BitmapTransparencyColor); } set { m_BitmapTransparencyColor = RgbColor.Copy(value); } }
        public double Offset { get { return m_Offset; } set { m_Offset = value; } }
        public bool Rotate { get { return m_Rotate; } set { m_Rotate = value; } }
        public double XScale { get { return m_XScale; } set { m_XScale = value; } }
        public double YScale { get { return m_YScale; } set { m_YScale = value; } }
    }

    [Serializable]
    public class PictureLineSymbolClass : PictureLineSymbol
    {
    }

    /// <summary>Layers are live objects; ILayerVisible switches single layers. Color is the top layer's; Width the widest.</summary>
    [Serializable]
    public class MultiLayerLineSymbol : LineSymbolBase, IMultiLayerLineSymbol, ILayerVisible
    {
        private SymbolLayers<ILineSymbol> m_Layers = new SymbolLayers<ILineSymbol>();

        public int LayerCount { get { return m_Layers.Count; } }
        public ILineSymbol get_Layer(int Index) { return m_Layers[Index]; }
        public void AddLayer(ILineSymbol Layer) { m_Layers.Add(Layer); }
        public void DeleteLayer(ILineSymbol Layer) { m_Layers.Delete(Layer); }
        public void MoveLayer(ILineSymbol Layer, int toIndex) { m_Layers.Move(Layer, toIndex); }
        public void set_LayerVisible(int Index, bool Visible) { m_Layers.SetVisible(Index, Visible); }

        public override IColor Color
        {
            get { return m_Layers.Count > 0 ? m_Layers[0].Color : base.Color; }
            set
            {
                base.Color = value;
                for (int i = 0; i < m_Layers.Count; i++)
                    m_Layers[i].Color = value;
            }
        }

        public override double Width
        {
            get
            {
                if (m_Layers.Count == 0)
                    return base.Width;
                double dWidth = 0;
                for (int i = 0; i < m_Layers.Count; i++)
                    dWidth = Math.Max(dWidth, m_Layers[i].Width);
                return dWidth;
            }
            set
            {
                base.Width = value;
                for (int i = 0; i < m_Layers.Count; i++)
                    m_Layers[i].Width = value;
            }
        }
    }

    [Serializable]
    public class MultiLayerLineSymbolClass : MultiLayerLineSymbol
    {
    }

    #endregion

    #region fills

    [Serializable]
    public class SimpleFillSymbol : FillSymbolBase, ISimpleFillSymbol
    {
        private esriSimpleFillStyle m_Style = esriSimpleFillStyle.esriSFSSolid;

        public esriSimpleFillStyle Style { get { return m_Style; } set { m_Style = value; } }
    }

    [Serializable]
    public class SimpleFillSymbolClass : SimpleFillSymbol
    {
    }

    /// <summary>The marker symbol is copied on set; Color is the marker's colour.</summary>
    [Serializable]
    public class MarkerFillSymbol : FillSymbolBase, IMarkerFillSymbol, IFillProperties
    {
        private IMarkerSymbol m_MarkerSymbol = new SimpleMarkerSymbolClass();
        private esriMarkerFillStyle m_Style = esriMarkerFillStyle.esriMFSGrid;
        private double m_GridAngle = 0;
        private double m_XOffset = 0;
        private double m_YOffset = 0;
        private double m_XSeparation = 10;
        private double m_YSeparation = 10;

        public IMarkerSymbol MarkerSymbol { get { return m_MarkerSymbol; } set { m_MarkerSymbol = SymbolCopy.Of(value); } }
        public esriMarkerFillStyle Style { get { return m_Style; } set { m_Style = value; } }
        public double GridAngle { get { return m_GridAngle; } set { m_GridAngle = value; } }
        public double XOffset { get { return m_XOffset; } set { m_XOffset = value; } }
        public double YOffset { get { return m_YOffset; } set { m_YOffset = value; } }
        public double XSeparation { get { return m_XSeparation; } set { m_XSeparation = value; } }
        public double YSeparation { get { return m_YSeparation; } set { m_YSeparation = value; } }

        public override IColor Color
        {
            get { return m_MarkerSymbol != null ? m_MarkerSymbol.Color : base.Color; }
            set
            {
                base.Color = value;
                if (m_MarkerSymbol != null)
                    m_MarkerSymbol.Color = value;
            }
        }
    }

    [Serializable]
    public class MarkerFillSymbolClass : MarkerFillSymbol
    {
    }

    /// <summary>The line symbol is copied on set; Color is the line's colour.</summary>
    [Serializable]
    public class LineFillSymbol : FillSymbolBase, ILineFillSymbol
    {
        private ILineSymbol m_LineSymbol = new SimpleLineSymbolClass();
        private double m_Angle = 45;
        private double m_Offset = 0;
        private double m_Separation = 10;

        public ILineSymbol LineSymbol { get { return m_LineSymbol; } set { m_LineSymbol = SymbolCopy.Of(value); } }
        public double Angle { get { return m_Angle; } set { m_Angle = value; } }
        public double Offset { get { return m_Offset; } set { m_Offset = value; } }
        public double Separation { get { return m_Separation; } set { m_Separation = value; } }

        public override IColor Color
        {
            get { return m_LineSymbol != null ? m_LineSymbol.Color : base.Color; }
            set
            {
                base.Color = value;
                if (m_LineSymbol != null)
                    m_LineSymbol.Color = value;
            }
        }
    }

    [Serializable]
    public class LineFillSymbolClass : LineFillSymbol
    {
    }

    /// <summary>The colour ramp is copied on set.</summary>
    [Serializable]
    public class GradientFillSymbol : FillSymbolBase, IGradientFillSymbol
    {
        private IColorRamp m_ColorRamp = new AlgorithmicColorRampClass();
        private double m_GradientAngle = 0;
        private double m_GradientPercentage = 1;
        private int m_IntervalCount = 5;
        private esriGradientFillStyle m_Style = esriGradientFillStyle.esriGFSLinear;

        public IColorRamp ColorRamp { get { return m_ColorRamp; } set { m_ColorRamp = SymbolCopy.Of(value); } }
        public double GradientAngle { get { return m_GradientAngle; } set { m_GradientAngle = value; } }
        public double GradientPercentage { get { return m_GradientPercentage; } set { m_GradientPercentage = value; } }
        public int IntervalCount { get { return m_IntervalCount; } set { m_IntervalCount = value; } }
        public esriGradientFillStyle Style { get { return m_Style; } set { m_Style = value; } }
    }

    [Serializable]
    public class GradientFillSymbolClass : GradientFillSymbol
    {
    }

    [Serializable]
    public class PictureFillSymbol : FillSymbolBase, IPictureFillSymbol, IFillProperties
    {
        private esriIPictureType m_PictureType = esriIPictureType.esriIPictureBitmap;
        private byte[] m_Picture = null;
        private double m_Angle = 0;
        private IColor m_BackgroundColor = RgbColor.FromRGB(0xFFFFFF);
        private IColor m_BitmapTransparencyColor = null;
        private double m_XScale = 1;
        private double m_YScale = 1;
        private double m_XOffset = 0;
        private double m_YOffset = 0;
        private double m_XSeparation = 0;
        private double m_YSeparation = 0;

        public void CreateFillSymbolFromFile(esriIPictureType type, string Filename)
        {
            m_Picture = SymbolCopy.ReadPicture(Filename);
            m_PictureType = type;
        }

        public double Angle { get { return m_Angle; } set { m_Angle = value; } }
        public IColor BackgroundColor { get { return RgbColor.Copy(m_BackgroundColor); } set { m_BackgroundColor = RgbColor.Copy(value); } }
        public IColor BitmapTransparencyColor { get { return RgbColor.Copy(m_BitmapTransparencyColor); } set { m_BitmapTransparencyColor = RgbColor.Copy(value); } }
        public double XScale { get { return m_XScale; } set { m_XScale = value; } }
        public double YScale { get { return m_YScale; } set { m_YScale = value; } }
        public double XOffset { get { return m_XOffset; } set { m_XOffset = value; } }
        public double YOffset { get { return m_YOffset; } set { m_YOffset = value; } }
        public double XSeparation { get { return m_XSeparation; } set { m_XSeparation = value; } }
        public double YSeparation { get { return m_YSeparation; } set { m_YSeparation = value; } }
    }

    [Serializable]
    public class PictureFillSymbolClass : PictureFillSymbol
    {
    }

    /// <summary>
    /// This stub has no layers at all: it draws and stores only the base colour and outline,
    /// whereas the engine's multi-layer fill symbol keeps a stack of fill layers with AddLayer,
    /// get_Layer and LayerCount.
    /// </summary>
    [Serializable]
    public class MultiLayerFillSymbol : FillSymbolBase, IMultiLayerFillSymbol
    {
    }

    [Serializable]
    public class MultiLayerFillSymbolClass : MultiLayerFillSymbol
    {
    }

    /// <summary>The fill symbol the dot density renderer uses.</summary>
    [Serializable]
    public class DotDensityFillSymbol : FillSymbolBase
    {
    }

    [Serializable]
    public class DotDensityFillSymbolClass : DotDensityFillSymbol
    {
    }

    /// <summary>A fill of one colour (raster colour symbol).</summary>
    [Serializable]
    public class ColorSymbol : FillSymbolBase
    {
    }

    [Serializable]
    public class ColorSymbolClass : ColorSymbol
    {
    }

    /// <summary>A fill showing a colour ramp (raster legends).</summary>
    [Serializable]
    public class ColorRampSymbol : FillSymbolBase
    {
    }

    [Serializable]
    public class ColorRampSymbolClass : ColorRampSymbol
    {
    }

    /// <summary>A raster RGB legend symbol (only tested for).</summary>
    [Serializable]
    public class RasterRGBSymbol : FillSymbolBase
    {
    }

    #endregion

    #region charts

    /// <summary>Chart symbols are marker symbols (only made and tested for).</summary>
    [Serializable]
    public class BarChartSymbol : MarkerSymbolBase
    {
    }

    [Serializable]
    public class BarChartSymbolClass : BarChartSymbol
    {
    }

    [Serializable]
    public class PieChartSymbol : MarkerSymbolBase
    {
    }

    [Serializable]
    public class PieChartSymbolClass : PieChartSymbol
    {
    }

    [Serializable]
    public class StackedChartSymbol : MarkerSymbolBase
    {
    }

    [Serializable]
    public class StackedChartSymbolClass : StackedChartSymbol
    {
    }

    #endregion

    #region text

    /// <summary>A text symbol. The font is copied on set; Font gives the symbol's own font (edits to it take effect).</summary>
    [Serializable]
    public class TextSymbol : SymbolBase, ISimpleTextSymbol
    {
        private IColor m_Color = RgbColor.FromRGB(0);
        private stdole.IFontDisp m_Font = new stdole.StdFontClass();
        private double m_Size = 8;
        private string m_Text = "";
        private double m_Angle = 0;
        private bool m_RightToLeft = false;
        private esriTextHorizontalAlignment m_HorizontalAlignment = esriTextHorizontalAlignment.esriTHACenter;
        private esriTextVerticalAlignment m_VerticalAlignment = esriTextVerticalAlignment.esriTVABaseline;
        private double m_XOffset = 0;
        private double m_YOffset = 0;

        public IColor Color { get { return RgbColor.Copy(m_Color); } set { m_Color = RgbColor.Copy(value); } }
        public stdole.IFontDisp Font { get { return m_Font; } set { m_Font = SymbolCopy.Font(value); } }
        public double Size { get { return m_Size; } set { m_Size = value; } }
        public string Text { get { return m_Text; } set { m_Text = value; } }
        public double Angle { get { return m_Angle; } set { m_Angle = value; } }
        public bool RightToLeft { get { return m_RightToLeft; } set { m_RightToLeft = value; } }
        public esriTextHorizontalAlignment HorizontalAlignment { get { return m_HorizontalAlignment; } set { m_HorizontalAlignment = value; } }
        public esriTextVerticalAlignment VerticalAlignment { get { return m_VerticalAlignment; } set { m_VerticalAlignment = value; } }
        public double XOffset { get { return m_XOffset; } set { m_XOffset = value; } }
        public double YOffset { get { return m_YOffset; } set { m_YOffset = value; } }
    }

    [Serializable]
    public class TextSymbolClass : TextSymbol
    {
    }

    #endregion
}
