/*
 * Builds ArcObjects display symbols (marker, line, fill and text) and a unique-value renderer,
 * either from explicit arguments or from fixed defaults. Each parameterless overload picks sizes,
 * styles and colors and passes them to its parameterized overload. That overload creates the
 * symbol object, converts integer colors through MapLayerAOUtil.GetRgbColorByLong and sets
 * properties one by one. Most builders catch any exception and return null, so callers must check
 * for null rather than catch. The Symbol Tools section maps a geometry type or an
 * EnumSymbolObjectType value to one of these default builders and names an existing symbol by its
 * interface. The class has no fields, so every call is independent of the others.
 */
using System;
using System.Collections;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using stdole;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 图层符号生成器
    /// </summary>
    public static class LayerSymbolBuilder
    {
        #region Marker Symbol
        /// <summary>
        /// 创建一个简单的标记符号
        /// </summary>
        /// <returns></returns>
        public static ISimpleMarkerSymbol CreateSimpleMarkerSymbol()
        {
            // Default point marker: a size-3 circle with outline size 1, filled from red 20, green
            // 200, blue 120 and outlined with the integer color 255. The components are set on an
            // IRgbColor only to read back its packed RGB integer, because the parameterized
            // overload takes colors as integers.
            try
            {
                IRgbColor pRgbColor = new RgbColorClass();
                pRgbColor.Red = 20;
                pRgbColor.Blue = 120;
                pRgbColor.Green = 200;
                return CreateSimpleMarkerSymbol(3, pRgbColor.RGB, true, 255, 1, esriSimpleMarkerStyle.esriSMSCircle);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建一个简单的标记符号
        /// </summary>
        /// <param name="Size">标记大小</param>
        /// <param name="Color">标记颜色</param>
        /// <param name="HasOutLine">是否有边框</param>
        /// <param name="OutLineColor">边框颜色</param>
        /// <param name="OutLineSize">边框宽度</param>
        /// <param name="MarkerStyle">标记样式</param>
        /// <returns></returns>
        public static ISimpleMarkerSymbol CreateSimpleMarkerSymbol(double Size, int Color, bool HasOutLine, int OutLineColor, double OutLineSize, esriSimpleMarkerStyle MarkerStyle)
        {
            // Creates a new SimpleMarkerSymbolClass and copies each argument onto it. Both colors
            // go through GetRgbColorByLong, so callers pass packed integers rather than color
            // objects. Outline color and size are stored even when HasOutLine is false. Any
            // exception from a setter or from the color conversion returns null instead of a
            // partly configured symbol.
            try
            {
                ISimpleMarkerSymbol pSimpleMarkerSymbol = new SimpleMarkerSymbolClass();
                pSimpleMarkerSymbol.Size = Size;
                pSimpleMarkerSymbol.Color = MapLayerAOUtil.GetRgbColorByLong(Color);
                pSimpleMarkerSymbol.Outline = HasOutLine;
                pSimpleMarkerSymbol.OutlineColor = MapLayerAOUtil.GetRgbColorByLong(OutLineColor);
                pSimpleMarkerSymbol.OutlineSize = OutLineSize;
                pSimpleMarkerSymbol.Style = MarkerStyle;
                return pSimpleMarkerSymbol;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 通过源字体文档创建一个字符标记字符
        /// </summary>
        /// <param name="pFont">字符目标字体</param>
        /// <param name="Size">字符大小</param>
        /// <param name="Color">字符颜色</param>
        /// <param name="CharacterIndex">字符Index 65~90 A~Z</param>
        /// <returns></returns>
        public static ICharacterMarkerSymbol CreateCharacterMarkerSymbol(double Size, int Color, double Angle, double XOffSet, double YOffSet, int CharacterIndex, IFontDisp pFont)
        {
            // Sets angle, color, size, offsets, glyph index and font on a new character marker and
            // returns it. The font object is assigned as given, and the index is not compared
            // against the glyphs in that font. Any exception during assignment makes the method
            // return null.
            try
            {
                ICharacterMarkerSymbol pCharacterMarkerSymbol = new CharacterMarkerSymbolClass();
                pCharacterMarkerSymbol.Angle = Angle;
                pCharacterMarkerSymbol.Color = MapLayerAOUtil.GetRgbColorByLong(Color);
                pCharacterMarkerSymbol.Size = Size;
                pCharacterMarkerSymbol.XOffset = XOffSet;
                pCharacterMarkerSymbol.YOffset = YOffSet;
                pCharacterMarkerSymbol.CharacterIndex = CharacterIndex;
                pCharacterMarkerSymbol.Font = pFont;
                return pCharacterMarkerSymbol;
            }
            catch
            {
                return null;
            }

        }
        /// <summary>
        /// 创建一个简单字符标记符号
        /// </summary>
        /// <returns></returns>
        public static ICharacterMarkerSymbol CreateCharacterMarkerSymbol()
        {
            // Default character marker: builds an OLE StdFont named Times New Roman at font size
            // 15. It then asks the parameterized overload for a size-10 glyph at index 65, with no
            // rotation or offset. The color comes from red, green and blue all set to 123 and
            // passed as the packed RGB value.
            try
            {
                StdFont pStdFont = new StdFontClass();
                // StdFontClass is reached through IFontDisp because the marker's Font property
                // takes that interface.
                IFontDisp pMarkerFont = pStdFont as IFontDisp;
                IRgbColor pColor = new RgbColorClass();
                pColor.Red = 123;
                pColor.Blue = 123;
                pColor.Green = 123;
                pMarkerFont.Name = "Times New Roman";
                pMarkerFont.Size = 15;
                return CreateCharacterMarkerSymbol(10, pColor.RGB, 0, 0, 0, 65, pMarkerFont);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 根据制定的参数创建一个箭头标记符号
        /// </summary>
        /// <param name="Angle">角度</param>
        /// <param name="Color">颜色</param>
        /// <param name="Length">长度</param>
        /// <param name="Size">大小</param>
        /// <param name="pStyle">风格</param>
        /// <param name="Width">宽度</param>
        /// <param name="XOffSet">X偏移量</param>
        /// <param name="YOffSet">Y便宜量</param>
        /// <returns></returns>
        public static IArrowMarkerSymbol CreateArrowMarkerSymbol(double Angle, int Color, double Length, double Size, esriArrowMarkerStyle pStyle, double Width, double XOffSet, double YOffSet)
        {
            // Copies all eight arguments onto a new arrow marker, converting Color from its packed
            // integer. Returns null if any setter throws.
            try
            {
                IArrowMarkerSymbol pArrowMarkerSymbol = new ArrowMarkerSymbolClass();
                pArrowMarkerSymbol.Angle = Angle;
                pArrowMarkerSymbol.Color = MapLayerAOUtil.GetRgbColorByLong(Color);
                pArrowMarkerSymbol.Length = Length;
                pArrowMarkerSymbol.Size = Size;
                pArrowMarkerSymbol.Style = pStyle;
                pArrowMarkerSymbol.Width = Width;
                pArrowMarkerSymbol.XOffset = XOffSet;
                pArrowMarkerSymbol.YOffset = YOffSet;
                return pArrowMarkerSymbol;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        ///  创建一个默认的箭头标记符号
        /// </summary>
        /// <returns></returns>
        public static IArrowMarkerSymbol CreateArrowMarkerSymbol()
        {
            try
            {
                // Default arrow: angle 0, color integer 0, length 6, size 6, plain style, width 3
                // and no offset. The called overload already turns its own failures into null.
                return CreateArrowMarkerSymbol(0, 0, 6, 6, esriArrowMarkerStyle.esriAMSPlain, 3, 0, 0);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 根据传入的单色标记数组创建新的多色标记（注意：后顺序的标记会覆盖前顺序的标记）
        /// </summary>
        /// <param name="pMarkerSymbolCol"></param>
        /// <returns></returns>
        public static IMultiLayerMarkerSymbol CreateMultiLayerMarkerSymbol(ArrayList pMarkerSymbolCol)
        {
            // Adds each list item as a layer, then moves it to index i. Whatever position AddLayer
            // uses, the final layer indexes follow the list order. For example, a list of [circle,
            // diamond] ends with the circle at index 0 and the diamond at index 1. An empty list
            // yields a multilayer symbol with no layers. Items are cast with as, so an item that
            // is not an IMarkerSymbol reaches AddLayer as null. Any exception in the loop makes
            // the whole method return null.
            try
            {
                IMultiLayerMarkerSymbol pMultiMarkerSymbol = new MultiLayerMarkerSymbolClass();
                IMarkerSymbol pLayerSymbol;
                for (int i = 0; i < pMarkerSymbolCol.Count; i++)
                {
                    pLayerSymbol = pMarkerSymbolCol[i] as IMarkerSymbol;
                    pMultiMarkerSymbol.AddLayer(pLayerSymbol);
                    pMultiMarkerSymbol.MoveLayer(pLayerSymbol, i);
                }
                return pMultiMarkerSymbol;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建位图标记符号
        /// </summary>
        /// <param name="Angle">偏转角度</param>
        /// <param name="Size">大小</param>
        /// <param name="XOffSet">X偏移量</param>
        /// <param name="YOffSet">Y偏移量</param>
        /// <param name="BitMapFileName">位图文件路劲</param>
        /// <param name="BackGroudColor">背景色</param>
        /// <param name="TransparentColor">透明色</param>
        /// <returns></returns>
        public static IPictureMarkerSymbol CreatePicMarkerSymbol(double Angle, double Size, double XOffSet, double YOffSet, int Color, int BackGroudColor, int TransparentColor, string BitMapFileName)
        {
            // Unlike most builders here, this overload has no try/catch. A missing or unreadable
            // bitmap, or any setter failure, reaches the caller as an exception. The bitmap is
            // loaded first through CreateMarkerSymbolFromFile. After that the angle, size, offsets
            // and the three integer colors are applied.
            IPictureMarkerSymbol pic = new PictureMarkerSymbolClass();
            pic.CreateMarkerSymbolFromFile(esriIPictureType.esriIPictureBitmap, BitMapFileName);
            pic.Angle = Angle;
            pic.Size = Size;
            pic.XOffset = XOffSet;
            pic.YOffset = YOffSet;
            pic.Color = MapLayerAOUtil.GetRgbColorByLong(Color);
            pic.BackgroundColor = MapLayerAOUtil.GetRgbColorByLong(BackGroudColor);
            pic.BitmapTransparencyColor = MapLayerAOUtil.GetRgbColorByLong(TransparentColor);
            return pic;
        }
        /// <summary>
        /// Default picture marker: DefaultMarkerSymbol.bmp at size 12, with no rotation or offset
        /// and symbol color 0. The background and transparency colors both come from red, green and
        /// blue set to 255. A missing file throws here; GetInitSymbolBySymbolObjectType catches
        /// that and returns null.
        /// </summary>
        public static IPictureMarkerSymbol CreatePicMarkerSymbol()
        {
            IPictureMarkerSymbol pic = new PictureMarkerSymbolClass();
            IRgbColor pColor = new RgbColorClass();
            pColor.Red = 255;
            pColor.Blue = 255;
            pColor.Green = 255;
            // The bitmap path is built from the application base directory, not the current
            // working directory, so the file must sit next to the application.
            string strFileName = AppDomain.CurrentDomain.BaseDirectory + @"DefaultMarkerSymbol.bmp";
            pic = CreatePicMarkerSymbol(0, 12, 0, 0, 0, pColor.RGB, pColor.RGB, strFileName);
            return pic;

        }
        /// <summary>
        /// 按确定的参数创建一个多简单重叠符号
        /// </summary>
        /// <returns></returns>
        public static IMultiLayerMarkerSymbol CreateMultiLayerMarkerSymbol()
        {
            try
            {
                // Default multilayer marker: a size-6 circle and then a size-12 diamond, both with
                // outline color 0 and outline size 1. They are combined in that order, so the
                // circle becomes layer 0 and the diamond layer 1.
                ArrayList pSimpleMarkerSymbolCol = new ArrayList(0);
                ISimpleMarkerSymbol pSimpleMarkerSymbol = null;

                pSimpleMarkerSymbol = CreateSimpleMarkerSymbol(6, 65535, true, 0, 1, esriSimpleMarkerStyle.esriSMSCircle);
                pSimpleMarkerSymbolCol.Add(pSimpleMarkerSymbol);

                pSimpleMarkerSymbol = CreateSimpleMarkerSymbol(12, 255, true, 0, 1, esriSimpleMarkerStyle.esriSMSDiamond);
                pSimpleMarkerSymbolCol.Add(pSimpleMarkerSymbol);

                return CreateMultiLayerMarkerSymbol(pSimpleMarkerSymbolCol);
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Line Symbol
        /// <summary>
        /// 创建一个简单的线型符号
        /// </summary>
        /// <param name="Color">颜色</param>
        /// <param name="Width">线型宽度</param>
        /// <param name="pStyle">线型</param>
        /// <returns></returns>
        public static ISimpleLineSymbol CreateSimpleLineSymbol(int Color, double Width, esriSimpleLineStyle pStyle)
        {
            // Sets color, width and style on a new simple line, with Color converted from a packed
            // integer by GetRgbColorByLong. Returns null if any step throws.
            try
            {
                ISimpleLineSymbol pSimpleLineSymbol = new SimpleLineSymbolClass();
                pSimpleLineSymbol.Color = MapLayerAOUtil.GetRgbColorByLong(Color);
                pSimpleLineSymbol.Width = Width;
                pSimpleLineSymbol.Style = pStyle;
                return pSimpleLineSymbol;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建一个简单的线符号（偏黑色的线符号）
        /// </summary>
        /// <returns></returns>
        public static ISimpleLineSymbol CreateSimpleLineSymbol()
        {
            try
            {
                // Default line: solid, width 1, with a color from an IRgbColor whose three
                // components are 0. Other defaults in this class use it for outlines, and several
                // line kinds with no builder of their own get it from
                // GetInitSymbolBySymbolObjectType.
                IRgbColor pColor = new RgbColorClass();
                pColor.Red = 0;
                pColor.Green = 0;
                pColor.Blue = 0;
                ISimpleLineSymbol pSimpleLineSymbol = CreateSimpleLineSymbol(pColor.RGB, 1, esriSimpleLineStyle.esriSLSSolid);
                return pSimpleLineSymbol;
            }
            catch
            {
                return null;
            }

        }
        /// <summary>
        /// 创建一个默认的CartographicLineSymbol
        /// </summary>
        /// <returns></returns>
        public static ICartographicLineSymbol CreateCartographicLineSymbol()
        {
            // Default cartographic line: square caps, round joins, color 0, width 1 and miter
            // limit 10. The dash template has interval 1 and two pattern elements, each given as a
            // mark length then a gap length: (0, 7) and (1, 1).
            try
            {
                IRgbColor pColor = new RgbColorClass();
                ITemplate pTemplate = new TemplateClass();

                pTemplate.Interval = 1;
                pTemplate.AddPatternElement(0, 7);
                pTemplate.AddPatternElement(1, 1);
                return CreateCartographicLineSymbol(esriLineCapStyle.esriLCSSquare, esriLineJoinStyle.esriLJSRound, 0, 1, 10, pTemplate);

            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建一个CartographicLineSymbol
        /// </summary>
        /// <param name="CapStyle">线帽类型</param>
        /// <param name="JoinStyle">线帽连接处理类型</param>
        /// <param name="Color">线的颜色</param>
        /// <param name="Width">宽度</param>
        /// <param name="MiterLimite">类似于缓冲的线宽</param>
        /// <param name="pTemplate"></param>
        /// <returns></returns>
        public static ICartographicLineSymbol CreateCartographicLineSymbol(esriLineCapStyle CapStyle, esriLineJoinStyle JoinStyle, int Color, double Width, double MiterLimite, ITemplate pTemplate)
        {
            try
            {
                // ICartographicLineSymbol does not carry the template, so it is set through the
                // ILineProperties interface of the same object. The variable is then cast back so
                // the cap, join, color, width and miter limit can be set. Any failure returns
                // null.
                ICartographicLineSymbol pCLineSymbol = new CartographicLineSymbolClass();
                ILineProperties pLinePro = pCLineSymbol as ILineProperties;
                pLinePro.Template = pTemplate;
                pCLineSymbol = pLinePro as ICartographicLineSymbol;
                pCLineSymbol.Cap = CapStyle;
                pCLineSymbol.Join = JoinStyle;
                pCLineSymbol.Color = MapLayerAOUtil.GetRgbColorByLong(Color);
                pCLineSymbol.Width = Width;
                pCLineSymbol.MiterLimit = MiterLimite;

                return pCLineSymbol;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建一个默认的PictureLineSymbol
        /// </summary>
        /// <returns></returns>
        public static IPictureLineSymbol CreatePictureLineSymbol()
        {
            try
            {
                // Default picture line: DefaultLineSymbol.bmp from the application base directory,
                // with background and transparency colors 65535 and symbol color 0. It uses no
                // offset and no rotation, width 6 and X and Y scale 0.1. Unlike the picture marker
                // default, a load failure comes back as null rather than an exception, because the
                // parameterized overload catches it.
                IPictureLineSymbol pPictureLineSymbol = new PictureLineSymbolClass();
                string strFilePath = AppDomain.CurrentDomain.BaseDirectory + @"DefaultLineSymbol.bmp";
                pPictureLineSymbol = CreatePictureLineSymbol(65535, 65535, 0, 0, false, 6, 0.1, 0.1, strFilePath);
                return pPictureLineSymbol;

            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建一个PictureLineSymbol
        /// </summary>
        /// <param name="BackgroundColor">背景色</param>
        /// <param name="TransparentColor">透明色</param>
        /// <param name="Color">颜色</param>
        /// <param name="OffSet">偏移量</param>
        /// <param name="IsRotate">是否旋转</param>
        /// <param name="Width">宽度</param>
        /// <param name="XScale">X比例</param>
        /// <param name="YScal">Y比例</param>
        /// <param name="BmpFilePath">位图文件</param>
        /// <returns></returns>
        public static IPictureLineSymbol CreatePictureLineSymbol(int BackgroundColor, int TransparentColor, int Color, double OffSet, bool IsRotate, double Width, double XScale, double YScal, string BmpFilePath)
        {
            try
            {
                // Loads the bitmap before setting any property, so a bad path fails at the first
                // step and the method returns null. The remaining arguments are copied as given,
                // and the three integer colors go through GetRgbColorByLong.
                IPictureLineSymbol pPictureLineSymbol = new PictureLineSymbolClass();
                pPictureLineSymbol.CreateLineSymbolFromFile(esriIPictureType.esriIPictureBitmap, BmpFilePath);
                pPictureLineSymbol.BackgroundColor = MapLayerAOUtil.GetRgbColorByLong(BackgroundColor);
                pPictureLineSymbol.BitmapTransparencyColor = MapLayerAOUtil.GetRgbColorByLong((TransparentColor));
                pPictureLineSymbol.Color = MapLayerAOUtil.GetRgbColorByLong(Color);
                pPictureLineSymbol.Offset = OffSet;
                pPictureLineSymbol.Rotate = IsRotate;
                pPictureLineSymbol.Width = Width;
                pPictureLineSymbol.XScale = XScale;
                pPictureLineSymbol.YScale = YScal;
                return pPictureLineSymbol;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建一个默认的HashLineSymbol
        /// </summary>
        /// <returns></returns>
        public static IHashLineSymbol CreateHashLineSymbol()
        {
            try
            {
                // Default hash line: a template with pattern elements (5, 2), (5, 5) and (2, 5)
                // and interval 5. Hashes are drawn at angle 90 and width 4 with the integer color
                // 65525.
                ITemplate pTemplate = new TemplateClass();
                pTemplate.AddPatternElement(5, 2);
                pTemplate.AddPatternElement(5, 5);
                pTemplate.AddPatternElement(2, 5);
                pTemplate.Interval = 5;

                ISimpleLineSymbol pSimpleLineSymbol = CreateSimpleLineSymbol(0, 1, esriSimpleLineStyle.esriSLSSolid);
                return CreateHashLineSymbol(90, 65525, 4, pTemplate);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建一个HashLineSymbol
        /// </summary>
        /// <param name="Angle">倾斜角度</param>
        /// <param name="Color">颜色</param>
        /// <param name="Width">宽度</param>
        /// <param name="pTemplate">ITemplate</param>
        /// <returns></returns>
        public static IHashLineSymbol CreateHashLineSymbol(double Angle, int Color, double Width, ITemplate pTemplate)
        {
            try
            {
                // As with the cartographic line, the template is assigned through ILineProperties
                // on the same object. The variable is then cast back to IHashLineSymbol for color,
                // width and angle. Angle is passed through unchanged, and a failure at any step
                // returns null.
                IHashLineSymbol pHashLineSymbol = new HashLineSymbolClass();
                ILineProperties pLineProerties = pHashLineSymbol as ILineProperties;
                pLineProerties.Template = pTemplate;
                pHashLineSymbol = pLineProerties as IHashLineSymbol;
                pHashLineSymbol.Color = MapLayerAOUtil.GetRgbColorByLong(Color);
                pHashLineSymbol.Width = Width;
                pHashLineSymbol.Angle = Angle;
                return pHashLineSymbol;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建一个默认的MultiLayerHashLineSymbol,其中包括了两层linelayer，一个背层一个前层
        /// Color:DefaultBackColor{255,236,228}
        /// DefaultForeColor{0,0,0}
        /// </summary>
        /// <returns></returns>
        public static IMultiLayerLineSymbol CreateMultiLayerLineSymbol()
        {
            try
            {
                // Default two-layer line: first a width-2 dashed line from red 255, green 228,
                // blue 236, then a width-4 dashed line with color 0. They are added in that order,
                // so the width-2 line ends at layer index 0 and the width-4 line at index 1.
                IRgbColor pColor = new RgbColorClass();
                pColor.Red = 255;
                pColor.Blue = 236;
                pColor.Green = 228;
                ISimpleLineSymbol pBackLineSymbol = CreateSimpleLineSymbol(pColor.RGB, 2, esriSimpleLineStyle.esriSLSDash);
                ArrayList pLineSymbolCol = new ArrayList(0);
                pLineSymbolCol.Add(pBackLineSymbol);

                ISimpleLineSymbol pForeLineSymbol = CreateSimpleLineSymbol(0, 4, esriSimpleLineStyle.esriSLSDash);
                pLineSymbolCol.Add(pForeLineSymbol);

                return CreateMultiLayerLineSymbol(pLineSymbolCol);
            }
            catch
            {
                return null;
            }

        }
        /// <summary>
        /// 创建一个MultiLayerLineSymbol
        /// </summary>
        /// <param name="pLineSymbolCol"></param>
        /// <returns></returns>
        public static IMultiLayerLineSymbol CreateMultiLayerLineSymbol(ArrayList pLineSymbolCol)
        {
            try
            {
                // Uses the same add-then-move loop as the multilayer marker builder: each item is
                // added and moved to index i, so layer order matches list order. Items are cast
                // with as ILineSymbol. An empty list gives a symbol with no layers, and any
                // exception returns null.
                IMultiLayerLineSymbol pMultiLayerLineSymbol = new MultiLayerLineSymbolClass();
                ILineSymbol pLayerSymbol;
                for (int i = 0; i < pLineSymbolCol.Count; i++)
                {
                    pLayerSymbol = (pLineSymbolCol[i] as ILineSymbol);
                    pMultiLayerLineSymbol.AddLayer(pLayerSymbol);
                    pMultiLayerLineSymbol.MoveLayer(pLayerSymbol, i);
                }
                return pMultiLayerLineSymbol;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Fill Symbol
        /// <summary>
        /// 创建一个默认的SimpleFillSymbol
        /// </summary>
        /// <returns></returns>
        public static ISimpleFillSymbol CreateSimpleFillSymbol()
        {
            //DefaultOutLine Black width 2 solid
            try
            {
                // Default fill: a solid width-2 outline built from components that are all 0, and
                // an esriSFSNull fill style. The null style leaves the interior unpainted, so the
                // fill color 22356 has no visible effect unless the Style is later changed.
                IRgbColor pColor = new RgbColorClass();
                pColor.Red = 0;
                pColor.Blue = 0;
                pColor.Green = 0;
                ISimpleLineSymbol pSimpleLineSymbol = CreateSimpleLineSymbol(pColor.RGB, 2, esriSimpleLineStyle.esriSLSSolid);
                return CreateSimpleFillSymbol(22356, pSimpleLineSymbol, esriSimpleFillStyle.esriSFSNull);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建一个简单填充符号
        /// </summary>
        /// <param name="Color">填充颜色</param>
        /// <param name="pOutLineSymbol">外边框</param>
        /// <param name="pStyle">填充样式</param>
        /// <returns></returns>
        public static ISimpleFillSymbol CreateSimpleFillSymbol(int Color, ILineSymbol pOutLineSymbol, esriSimpleFillStyle pStyle)
        {
            try
            {
                // Assigns color, outline and style on a new simple fill, with the color converted
                // from its packed integer. Returns null if any setter throws.
                ISimpleFillSymbol pSimpleFillSymbol = new SimpleFillSymbolClass();
                pSimpleFillSymbol.Color = MapLayerAOUtil.GetRgbColorByLong(Color);
                pSimpleFillSymbol.Outline = pOutLineSymbol;
                pSimpleFillSymbol.Style = pStyle;
                return pSimpleFillSymbol;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建一个MarkerFillSymbol,默认中间填充蓝色菱形。
        /// </summary>
        /// <returns></returns>
        public static IMarkerFillSymbol CreateMarkerFillSymbol()
        {
            try
            {
                //default (222,218,60)MarkerSymbol BackGround 
                //default (0,0,0) Outline BackGround SolidWidth 1
                IRgbColor pColor = new RgbColorClass();
                // Default marker fill: a grid of size-6 diamonds colored from red 60, green 218,
                // blue 222, with outline color 0 and outline size 1. The grid is turned 45 degrees
                // and the background color is 0. The polygon outline is the default line from
                // CreateSimpleLineSymbol.
                pColor.Red = 60;
                pColor.Blue = 222;
                pColor.Green = 218;
                IMarkerSymbol pSimpleMarkerSymbol = CreateSimpleMarkerSymbol(6, pColor.RGB, true, 0, 1, esriSimpleMarkerStyle.esriSMSDiamond);
                ILineSymbol SimpleLineSymbol = CreateSimpleLineSymbol();
                return CreateMarkerFillSymbol(0, 45, SimpleLineSymbol, pSimpleMarkerSymbol, esriMarkerFillStyle.esriMFSGrid);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建一个MarkerFillSymbol
        /// </summary>
        /// <param name="Color">背景色</param>
        /// <param name="GridAngle">角度</param>
        /// <param name="pOutLineSymbol">边界</param>
        /// <param name="pMarkerSymbol">填充符号</param>
        /// <param name="pStyle">填充样式</param>
        /// <returns></returns>
        public static IMarkerFillSymbol CreateMarkerFillSymbol(int Color, double GridAngle, ILineSymbol pOutLineSymbol, IMarkerSymbol pMarkerSymbol, esriMarkerFillStyle pStyle)
        {
            try
            {

                // Sets background color, grid angle, polygon outline, the repeated marker and the
                // placement style on a new marker fill. Returns null if any setter throws.
                IMarkerFillSymbol pMarkerFillSymbol = new MarkerFillSymbolClass();
                pMarkerFillSymbol.Color = MapLayerAOUtil.GetRgbColorByLong(Color);
                pMarkerFillSymbol.GridAngle = GridAngle;
                pMarkerFillSymbol.Outline = pOutLineSymbol;
                pMarkerFillSymbol.MarkerSymbol = pMarkerSymbol;
                pMarkerFillSymbol.Style = pStyle;
                return pMarkerFillSymbol;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建一个默认的LineFillSymbol
        /// </summary>
        /// <returns></returns>
        public static ILineFillSymbol CreateLineFillSymbol()
        {
            try
            {
                // Default line fill: width-1 dash-dot hatch lines and a solid width-1 polygon
                // outline, both with color 0. The hatch angle is 60, the spacing 3 and the
                // background color integer 65536.
                ISimpleLineSymbol pSeparationLineSymbol = CreateSimpleLineSymbol(0, 1, esriSimpleLineStyle.esriSLSDashDot);
                ISimpleLineSymbol pFillOutLineSymbol = CreateSimpleLineSymbol(0, 1, esriSimpleLineStyle.esriSLSSolid);
                return CreateLineFillSymbol(60, 65536, pSeparationLineSymbol, pFillOutLineSymbol, 3);
            }
            catch
            {
                return null;
            }

        }
        /// <summary>
        /// 创建一个LineFillSymbol
        /// </summary>
        /// <param name="Angle">线角度</param>
        /// <param name="Color">背景色</param>
        /// <param name="pFillLineSymbol">填充线型</param>
        /// <param name="pOutLineSymbol">填充区边界</param>
        /// <param name="SeparaDis">线间距</param>
        /// <returns></returns>
        public static ILineFillSymbol CreateLineFillSymbol(double Angle, int Color, ILineSymbol pFillLineSymbol, ILineSymbol pOutLineSymbol, double SeparaDis)
        {
            try
            {
                // Copies angle, background color, hatch line, outline and separation onto a new
                // line fill. Separation is the spacing between neighbouring hatch lines, for
                // example 3 in the default. Any exception returns null.
                ILineFillSymbol pLineFillSymbol = new LineFillSymbolClass();
                pLineFillSymbol.Angle = Angle;
                pLineFillSymbol.Color = MapLayerAOUtil.GetRgbColorByLong(Color);
                pLineFillSymbol.LineSymbol = pFillLineSymbol;
                pLineFillSymbol.Outline = pOutLineSymbol;
                pLineFillSymbol.Separation = SeparaDis;
                return pLineFillSymbol;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建一个默认的GradientFillSymbol
        /// </summary>
        /// <returns></returns>
        public static IGradientFillSymbol CreateGradientFillSymbol()
        {
            try
            {
                //default FillAngle 0度 Start and End Gradient Coluor Percentage--Gradient Color 
                //default AlgorithmcRamp FromColor ToColor
                //default Marker Line Symbol Width 1 Color 0 Style SLSSolid
                //default Gradient IntervalCount(Color) 40 Style GFSCircular
                IRgbColor pColor = new RgbColorClass();
                // Default gradient fill: an HSV algorithmic ramp from red 233, green 215, blue 211
                // to red 122, green 135, blue 23. It is drawn circular with 40 color steps, angle
                // 0 and percentage 1, with a solid width-1 outline of color 0.
                IColorRamp pColorRamp;
                IAlgorithmicColorRamp pAlgColorRamp = new AlgorithmicColorRampClass();
                ISimpleLineSymbol pMarkerLineSymbol = CreateSimpleLineSymbol(0, 1, esriSimpleLineStyle.esriSLSSolid);
                pAlgColorRamp.Algorithm = esriColorRampAlgorithm.esriHSVAlgorithm;
                pColor.Red = 233;
                pColor.Blue = 211;
                pColor.Green = 215;
                pAlgColorRamp.FromColor = pColor;
                // pColor is reused here, so from this line on it holds the end components. The
                // pColor.RGB passed to the builder below is therefore the packed end color, not
                // the start color.
                pColor.Red = 122;
                pColor.Blue = 023;
                pColor.Green = 135;
                pAlgColorRamp.ToColor = pColor;
                pColorRamp = pAlgColorRamp as IColorRamp;
                return CreateGradientFillSymbol(pColor.RGB, pColorRamp, 0, 1, 40, pMarkerLineSymbol, esriGradientFillStyle.esriGFSCircular);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建一梯度填充符号
        /// </summary>
        /// <param name="Color">背景色</param>
        /// <param name="pColorRamp">颜色间距</param>
        /// <param name="pFillAngle">填充线角度</param>
        /// <param name="StartPercentage">开始颜色过度值</param>
        /// <param name="ColorCount">颜色数量</param>
        /// <param name="pOutLineSymbol">填充边</param>
        /// <param name="Style">填充样式</param>
        /// <returns></returns>
        public static IGradientFillSymbol CreateGradientFillSymbol(int Color, IColorRamp pColorRamp, double pFillAngle, double StartPercentage, int ColorCount, ILineSymbol pOutLineSymbol, esriGradientFillStyle Style)
        {
            try
            {
                // Sets background color, ramp, angle, percentage, interval count, outline and
                // style on a new gradient fill. IntervalCount is the number of color steps taken
                // from the ramp, for example 40 in the default. Any exception returns null.
                IGradientFillSymbol pGradientFillSymbol = new GradientFillSymbolClass();
                pGradientFillSymbol.Color = MapLayerAOUtil.GetRgbColorByLong(Color);
                pGradientFillSymbol.ColorRamp = pColorRamp;
                pGradientFillSymbol.GradientAngle = pFillAngle;
                pGradientFillSymbol.GradientPercentage = StartPercentage;
                pGradientFillSymbol.IntervalCount = ColorCount;
                pGradientFillSymbol.Outline = pOutLineSymbol;
                pGradientFillSymbol.Style = Style;
                return pGradientFillSymbol;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建一个PictureFillSymbol
        /// </summary>
        /// <param name="Angle">角度</param>
        /// <param name="BackgroundColor">背景色</param>
        /// <param name="TransparentColor">透明色</param>
        /// <param name="Color">符号色</param>
        /// <param name="pOutLineSymbol"></param>
        /// <param name="XScal"></param>
        /// <param name="YScal"></param>
        /// <param name="strFillName"></param>
        /// <returns></returns>
        public static IPictureFillSymbol CreatePictureFillSymbol(double Angle, int BackgroundColor, int TransparentColor, int Color, ILineSymbol pOutLineSymbol, double XScal, double YScal, string strFillName)
        {
            try
            {
                IPictureFillSymbol pPictureFillSymbol = new PictureFillSymbolClass();

                // Loads the bitmap as the fill tile first, then applies angle, the three integer
                // colors, the outline and the X and Y scale. A missing file or any setter failure
                // returns null.
                pPictureFillSymbol.CreateFillSymbolFromFile(esriIPictureType.esriIPictureBitmap, strFillName);
                pPictureFillSymbol.Angle = Angle;
                pPictureFillSymbol.BackgroundColor = MapLayerAOUtil.GetRgbColorByLong(BackgroundColor);
                pPictureFillSymbol.BitmapTransparencyColor = MapLayerAOUtil.GetRgbColorByLong(TransparentColor);
                pPictureFillSymbol.Color = MapLayerAOUtil.GetRgbColorByLong(Color);
                pPictureFillSymbol.Outline = pOutLineSymbol;
                pPictureFillSymbol.XScale = XScal;
                pPictureFillSymbol.YScale = YScal;

                return pPictureFillSymbol;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 创建一个默认的PictureFillSymbol
        /// </summary>
        /// <returns></returns>
        public static IPictureFillSymbol CreatePictureFillSymbol()
        {
            try
            {
                // Default picture fill: DefaultFillSymbol.bmp from the application base directory,
                // tiled at scale 0.5 in both directions with angle 0. The background and
                // transparency colors are 0. Red 20, green 255, blue 120 color both the width-1
                // dashed outline and the symbol itself.
                string strFileName = AppDomain.CurrentDomain.BaseDirectory + @"DefaultFillSymbol.bmp";
                IRgbColor pColor = new RgbColorClass();
                pColor.Green = 255;
                pColor.Red = 20;
                pColor.Blue = 120;
                ISimpleLineSymbol pOutLIneSymbol = CreateSimpleLineSymbol(pColor.RGB, 1, esriSimpleLineStyle.esriSLSDash);

                return CreatePictureFillSymbol(0, 0, 0, pColor.RGB, pOutLIneSymbol, 0.5, 0.5, strFileName);
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Text Symbol
        /// <summary>
        /// 创建一个简单的文本符号
        /// </summary>
        /// <returns></returns>
        public static ISimpleTextSymbol CreateSimpleTextSymbol()
        {
            // Default text symbol: font size 10 without bold, italic or underline, symbol size 10,
            // no rotation or offset, color from RGB 0, centered horizontally and vertically. The
            // font name is whatever StdFontClass starts with. There is no try/catch, so any
            // failure reaches the caller.
            IRgbColor TextColor = new RgbColorClass();
            TextColor.RGB = 0;
            IFontDisp TextFont = new StdFontClass() as IFontDisp;
            TextFont.Bold = false;
            TextFont.Italic = false;
            TextFont.Underline = false;
            TextFont.Size = 10;
            return CreateSimpleTextSymbol(10, 0, 0, 0, TextColor, TextFont, esriTextHorizontalAlignment.esriTHACenter, esriTextVerticalAlignment.esriTVACenter);

        }
        /// <summary>
        /// 依据所给参数创建一个SimpleTextSymbol
        /// </summary>
        /// <param name="Size">大小</param>
        /// <param name="Angle">角度</param>
        /// <param name="XOffset">X偏移量</param>
        /// <param name="YOffset">Y偏移量</param>
        /// <param name="pTextColor">文本颜色</param>
        /// <param name="pTextFont">文本字体</param>
        /// <param name="HorAlign"></param>
        /// <param name="VertAlign"></param>
        /// <returns></returns>
        public static ISimpleTextSymbol CreateSimpleTextSymbol(double Size, double Angle, double XOffset, double YOffset,
        IColor pTextColor, IFontDisp pTextFont, esriTextHorizontalAlignment HorAlign, esriTextVerticalAlignment VertAlign)
        {
            // Sets the arguments on a new TextSymbolClass and always sets RightToLeft to false.
            // Unlike the other builders, color and font are taken as objects and assigned
            // directly, not converted from integers. There is no try/catch, so exceptions
            // propagate.
            ISimpleTextSymbol pTSym = new TextSymbolClass();
            pTSym.Size = Size;
            pTSym.Angle = Angle;
            pTSym.XOffset = XOffset;
            pTSym.YOffset = YOffset;
            pTSym.Color = pTextColor;
            pTSym.Font = pTextFont;
            pTSym.RightToLeft = false;
            pTSym.HorizontalAlignment = HorAlign;
            pTSym.VerticalAlignment = VertAlign;
            return pTSym;
        }
        #endregion
        #region Symbol Tools
        /// <summary>
        /// 获取制定图层默认符号的类型，标注符号无法判断
        /// </summary>
        /// <param name="ShapeType">制定的图层形状类型</param>
        /// <returns></returns>
        public static EnumSymbolObjectType GetDefaultSymbolObjectTypeByShapeType(esriGeometryType ShapeType)
        {
            // Maps a geometry type to the simple symbol kind that can draw it. Point and
            // multipoint give the simple marker kind, polyline and line give the simple line kind,
            // and polygon and envelope give the simple fill kind. Every other geometry type, such
            // as a multipatch, gives ErrorSymbolObjType, which GetDefaultSymbolByLayerShapeType
            // turns into a null symbol.
            try
            {
                EnumSymbolObjectType pSymbolObjectType;
                switch (ShapeType)
                {
                    case esriGeometryType.esriGeometryPoint:
                        pSymbolObjectType = EnumSymbolObjectType.SimpleMarkerSymbolObj;
                        break;
                    case esriGeometryType.esriGeometryMultipoint:
                        pSymbolObjectType = EnumSymbolObjectType.SimpleMarkerSymbolObj;
                        break;
                    case esriGeometryType.esriGeometryPolyline:
                        pSymbolObjectType = EnumSymbolObjectType.SimpleLineSymbolObj;
                        break;
                    case esriGeometryType.esriGeometryLine:
                        pSymbolObjectType = EnumSymbolObjectType.SimpleLineSymbolObj;
                        break;
                    case esriGeometryType.esriGeometryPolygon:
                        pSymbolObjectType = EnumSymbolObjectType.SimpleFillSymbolObj;
                        break;
                    case esriGeometryType.esriGeometryEnvelope:
                        pSymbolObjectType = EnumSymbolObjectType.SimpleFillSymbolObj;
                        break;
                    default:
                        pSymbolObjectType = EnumSymbolObjectType.ErrorSymbolObjType;
                        break;
                }
                return pSymbolObjectType;
            }
            catch
            {
                return EnumSymbolObjectType.ErrorSymbolObjType;
            }
        }
        /// <summary>
        /// 获取指定图层的默认符号建议应用于featurelayer
        /// </summary>
        /// <param name="pFeatureLayer">目标图层</param>
        public static ISymbol GetDefaultSymbolByLayer(IFeatureLayer pFeatureLayer, ref EnumSymbolObjectType SymbolObjectType)
        {
            // Returns the symbol the layer already draws with; it builds no new default. A layer
            // that is not an IGeoFeatureLayer, including a null layer, returns null and leaves
            // SymbolObjectType unchanged. For a geo layer, SymbolObjectType is set from the
            // feature class shape type before the renderer is checked. It is therefore filled in
            // even when null is returned because the renderer is not simple. Exceptions, for
            // example from a layer with no feature class, also give null.
            try
            {
                IGeoFeatureLayer pGeoFeatureLayer;
                if (pFeatureLayer is  IGeoFeatureLayer)
                {
                    pGeoFeatureLayer = (IGeoFeatureLayer)pFeatureLayer;
                     SymbolObjectType = GetDefaultSymbolObjectTypeByShapeType(pGeoFeatureLayer.FeatureClass.ShapeType);
                }
                else
                {
                    return null;
                }
                
                ISimpleRenderer pRender;
                // Only a simple renderer holds one symbol for the whole layer; unique-value and
                // every other renderer type return null here.
                if (pGeoFeatureLayer.Renderer is ISimpleRenderer)
                {
                    pRender =(ISimpleRenderer)pGeoFeatureLayer.Renderer;
                }
                else
                {
                    return null;
                }
                ISymbol pSymbol = pRender.Symbol;
                return pSymbol;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 获取指定图层的默认符号建议应用于featurelayer
        /// </summary>
        /// <param name="LayerShapeType">目标图层形状类型</param>
        public static ISymbol GetDefaultSymbolByLayerShapeType(esriGeometryType LayerShapeType, ref EnumSymbolObjectType SymbolObjectType)
        {
            try
            {
                // Fills the ref argument first, so the caller learns the chosen kind even if
                // building the symbol fails. It then builds the matching parameterless default.
                // For example, esriGeometryEnvelope yields SimpleFillSymbolObj and the hollow
                // default fill. ErrorSymbolObjType returns null.
                SymbolObjectType = GetDefaultSymbolObjectTypeByShapeType(LayerShapeType);
                ISymbol pSymbol;
                #region

                switch ((EnumSymbolObjectType)SymbolObjectType)
                {
                    case EnumSymbolObjectType.SimpleFillSymbolObj:
                        pSymbol = CreateSimpleFillSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.SimpleLineSymbolObj:
                        pSymbol = CreateSimpleLineSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.SimpleMarkerSymbolObj:
                        pSymbol = CreateSimpleMarkerSymbol() as ISymbol;
                        break;
                    default:
                        pSymbol = null;
                        break;
                }
                return pSymbol;
                #endregion
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 获取指定图层的默认符号建议应用于featurelayer
        /// </summary>
        /// <param name="LayerShapeType">目标图层形状类型</param>
        public static ISymbol GetDefaultSymbolByLayerShapeType(esriGeometryType LayerShapeType)
        {
            // The value starts at ErrorSymbolObjType only because ref needs an assigned variable;
            // the overload overwrites it and this overload discards it.
            EnumSymbolObjectType SymbolObjectType = EnumSymbolObjectType.ErrorSymbolObjType;
            return GetDefaultSymbolByLayerShapeType(LayerShapeType, ref SymbolObjectType);
        }
        /// <summary>
        /// 根据指定的SymbolObjectType创建初始化的符号。如PictureMarkerSymbol、PictureFillSymbol等符号需要默认的bmp文件路径
        /// </summary>
        /// <param name="SymbolObjectType"></param>
        /// <returns></returns>
        public static ISymbol GetInitSymbolBySymbolObjectType(EnumSymbolObjectType SymbolObjectType)
        {
            try
            {
                // Builds a new default symbol for the requested kind by calling one of the
                // parameterless builders. Some kinds share a builder. Both character marker kinds
                // give the 2D character marker. The marker line, 3D simple line, texture line and
                // simple line kinds all give the default simple line. The multilayer fill, texture
                // fill and simple fill kinds all give the hollow default fill. The picture marker
                // builder's exception for a missing bitmap is caught here and returned as null, as
                // is any kind with no case.
                ISymbol pSymbol;
                switch (SymbolObjectType)
                {
                    case EnumSymbolObjectType.ArrowMarkerSymbolObj:
                        pSymbol = CreateArrowMarkerSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.CharacterMarker3DSymbolObj:
                        pSymbol = CreateCharacterMarkerSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.CharacterMarkerSymbolObj:
                        pSymbol = CreateCharacterMarkerSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.MultiLayerMarkerSymbolObj:
                        pSymbol = CreateMultiLayerMarkerSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.PictureMarkerSymbolObj:
                        pSymbol = CreatePicMarkerSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.SimpleMarkerSymbolObj:
                        pSymbol = CreateSimpleMarkerSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.CartographicLineSymbolObj:
                        pSymbol = CreateCartographicLineSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.HashLineSymbolObj:
                        pSymbol = CreateHashLineSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.MarkerLineSymbolObj:
                        pSymbol = CreateSimpleLineSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.MultiLayerLineSymbolObj:
                        pSymbol = CreateMultiLayerLineSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.PictureLineSymbolObj:
                        pSymbol = CreatePictureLineSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.SimpleLine3DSymbolObj:
                        pSymbol = CreateSimpleLineSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.SimpleLineSymbolObj:
                        pSymbol = CreateSimpleLineSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.TextureLineSymbolObj:
                        pSymbol = CreateSimpleLineSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.LineFillSymbolObj:
                        pSymbol = CreateLineFillSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.MarkerFillSymbolObj:
                        pSymbol = CreateMarkerFillSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.MultiLayerFillSymbolObj:
                        pSymbol = CreateSimpleFillSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.PictureFillSymbolObj:
                        pSymbol = CreatePictureFillSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.SimpleFillSymbolObj:
                        pSymbol = CreateSimpleFillSymbol() as ISymbol;
                        break;
                    case EnumSymbolObjectType.TextureFillSymbolObj:
                        pSymbol = CreateSimpleFillSymbol() as ISymbol;
                        break;
                    default:
                        pSymbol = null;
                        break;
                }
                return pSymbol;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 获取制定符号的输出类型符号名
        /// </summary>
        /// <param name="pSymbol"></param>
        /// <returns></returns>
        public static string GetLayerSymbolTypeName(ISymbol pSymbol)
        {
            try
            {
                // Tests interfaces in a fixed order and stops at the first match, so a symbol that
                // implements several of them gets the earliest name in its branch. The outer test
                // picks marker, then line, and treats everything else as a fill. A text symbol, or
                // a null pSymbol for which every is test is false, therefore gets the
                // unsupported-fill name. An empty string comes back only if an exception occurs.
                string pSymbolName = "";
                if (pSymbol is IMarkerSymbol)
                {
                    if (pSymbol is IArrowMarkerSymbol) pSymbolName = "箭头标记符号";
                    else if (pSymbol is ICharacterMarkerSymbol) pSymbolName = "字符标记符号";
                    else if (pSymbol is IPictureMarkerSymbol) pSymbolName = "位图标记符号";
                    else if (pSymbol is ISimpleMarkerSymbol) pSymbolName = "简单标记符号";
                    else if (pSymbol is  ISimpleMarker3DSymbol) pSymbolName = "3D简单标记符号";
                    else if (pSymbol is IMarker3DSymbol) pSymbolName = "3D标记符号";
                    else if (pSymbol is ICharacterMarker3DSymbol) pSymbolName = "3D字符标记符号";
                    else if (pSymbol is IMultiLayerMarkerSymbol) pSymbolName = "多层标记符号";
                    else pSymbolName = "未支持的标记符号";
                }
                else if (pSymbol is ILineSymbol)
                {
                    if (pSymbol is ISimpleLineSymbol) pSymbolName = "简单线符号";
                    else if (pSymbol is IMultiLayerLineSymbol) pSymbolName = "多层线符号";
                    else if (pSymbol is IPictureLineSymbol) pSymbolName = "位图线符号";
                    else if (pSymbol is ICartographicLineSymbol) pSymbolName = "制图线符号";
                    else if (pSymbol is IHashLineSymbol) pSymbolName = "Hash线符号";
                    else if (pSymbol is IMarkerLineSymbol) pSymbolName = "标记线符号";
                    else if (pSymbol is ISimpleLine3DSymbol) pSymbolName = "3D简单线符号";
                    else if (pSymbol is ITextureLineSymbol) pSymbolName = "3D纹理线符号";
                    else pSymbolName = "未支持的线符号";

                }
                else
                {
                    if (pSymbol is ISimpleFillSymbol) pSymbolName = "简单填充符号";
                    else if (pSymbol is IMarkerFillSymbol) pSymbolName = "标记填充符号";
                    else if (pSymbol is ILineFillSymbol) pSymbolName = "线填充符号";
                    else if (pSymbol is IGradientFillSymbol) pSymbolName = "梯度填充符号";
                    else if (pSymbol is IPictureFillSymbol) pSymbolName = "位图填充符号";
                    else if (pSymbol is ITextureFillSymbol) pSymbolName = "3D纹理填充符号";
                    else if (pSymbol is IMultiLayerFillSymbol) pSymbolName = "多层填充符号";
                    else pSymbolName = "未支持的填充符号";
                }
                return pSymbolName;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 根据所给的字段名信息和图层FeatureClass默认创建一个UniqueRenderer
        /// RendererFieldInfo 渲染属性名信息 实体图层的形状类型 RendererFieldInfo实体图层的形状类型
        /// </summary>
        /// <returns></returns>
        #endregion
        public static IUniqueValueRenderer CreateDefaultUniqueValueRenderer(SimpleFieldInfo RendererFieldInfo, esriGeometryType LayerShapeType)
        {
            try
            {
                // Builds a renderer keyed on one field: FieldCount 1, and field 0 set to
                // FieldEnName with its string-type flag false. No values are added and
                // UseDefaultSymbol is true, so every feature draws with the default symbol until
                // values are added. That default symbol is labelled with the field name.
                IUniqueValueRenderer pUniqueValueRenderer = new UniqueValueRendererClass();
                pUniqueValueRenderer.FieldCount = 1;
                pUniqueValueRenderer.set_Field(0, RendererFieldInfo.FieldEnName);
                pUniqueValueRenderer.set_FieldType(0, false);
                // The default symbol comes from the geometry-type default. For a shape type that
                // maps to ErrorSymbolObjType it is null, and the renderer is still returned. A
                // null RendererFieldInfo, or any renderer error, returns null.
                ISymbol pDefaultSymbol = GetDefaultSymbolByLayerShapeType(LayerShapeType);
                pUniqueValueRenderer.DefaultSymbol = pDefaultSymbol;
                pUniqueValueRenderer.DefaultLabel = RendererFieldInfo.FieldEnName;
                pUniqueValueRenderer.UseDefaultSymbol = true;
                return pUniqueValueRenderer;
            }
            catch(Exception)
            {
                return null;
            }

        }
    }


}
