/*
 * Builds label-engine annotation properties for a feature layer, chosen by its geometry type. Each
 * overload creates a new LabelEngineLayerPropertiesClass and sets its visible scale range, a
 * simple bracketed field expression and a text symbol. It then sets overposter placement for
 * point, polygon or polyline geometry and returns the object through IAnnotateLayerProperties. The
 * first three overloads read the shared static scale defaults, so changing those fields affects
 * every later call; the last overload takes the range as arguments. Each call returns a new object
 * that is not yet attached to any layer.
 */
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;

using ESRI.ArcGIS.DataSourcesGDB;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// Stateless apart from the two public scale defaults, which callers may overwrite.
    /// </summary>
    public static class LayerLabelPropBuilder
    {
        #region 全局变量
        /// <summary>
        /// 默认最大显示比例尺为1:1
        /// </summary>
        public static double CLayerLabelMaxShowScale = 1;
        /// <summary>
        /// 默认最小显示比例尺为1:50000
        /// </summary>
        public static double CLayerLabelMinShowScale = 50000;
        #endregion

        #region   根据图层的shp类型获取一个默认的注记
        /// <summary>
        /// 根据图层的shp类型获取一个默认的注记,按字段
        /// </summary>
        /// <param name="LayerShapeType"></param>
        /// <param name="LabelExpression"></param>
        /// <returns></returns>
        public static IAnnotateLayerProperties GetLabelPropByShapeType(esriGeometryType LayerShapeType, string LabelExpression)
        {
            //共有LabelEngineLayerPropertiesClass和ComplexEngineLayerPropertiesClass//
            ILabelEngineLayerProperties pLabelEngineLayerProperties = new LabelEngineLayerPropertiesClass();
            // The same COM object is used through both interfaces; this view exposes the scale
            // range and is the value returned.
            IAnnotateLayerProperties pAnnotateLayerProp = (IAnnotateLayerProperties)pLabelEngineLayerProperties;
            pAnnotateLayerProp.AnnotationMaximumScale = CLayerLabelMaxShowScale;//以近换远,值越小，图层显示越详细，与比例尺的值有反比关系不是比例尺
            pAnnotateLayerProp.AnnotationMinimumScale = CLayerLabelMinShowScale;//以远换近，值越大，图层显示越不详细
            // An empty expression falls back to the object id field; anything else is used
            // verbatim, so callers supply the bracket syntax themselves, e.g. "[NAME]".
            if (LabelExpression == "") pLabelEngineLayerProperties.Expression = "[OBJECTID]";
            else pLabelEngineLayerProperties.Expression = LabelExpression;
            // Marks the expression as a plain field reference, matching the bracket form, rather
            // than a script.
            pLabelEngineLayerProperties.IsExpressionSimple = true;

            ITextSymbol pTextSymbol = new TextSymbolClass();
            // The font is built through stdole.StdFont because the text symbol's Font property
            // takes an OLE IFontDisp.
            stdole.IFontDisp pFont = new stdole.StdFont() as stdole.IFontDisp;
            pFont.Name = "新宋体";
            pFont.Bold = false;
            // Font size is a decimal value in points.
            pFont.Size = 10.0M;
            pTextSymbol.Font = pFont;
            pLabelEngineLayerProperties.Symbol = pTextSymbol;

            // The overposter properties are owned by the label engine object, so edits made
            // through this cast apply to the returned properties.
            IBasicOverposterLayerProperties4 pOverLayerProperties = (IBasicOverposterLayerProperties4)pLabelEngineLayerProperties.BasicOverposterLayerProperties;
            IOverposterLayerProperties pOverLayerPro = (IOverposterLayerProperties)pOverLayerProperties;
            // Turns label placement on so the engine draws these labels once the properties are
            // applied.
            pOverLayerPro.PlaceLabels = true;
            // Geometry types other than the three handled keep the overposter's initial feature
            // type and placement.
            switch (LayerShapeType)
            {
                case esriGeometryType.esriGeometryPoint:
                    pOverLayerProperties.FeatureType = esriBasicOverposterFeatureType.esriOverposterPoint;
                    // Point labels are placed on top of the point itself.
                    pOverLayerProperties.PointPlacementMethod = esriOverposterPointPlacementMethod.esriOnTopPoint;
                    break;
                case esriGeometryType.esriGeometryPolygon:
                    pOverLayerProperties.FeatureType = esriBasicOverposterFeatureType.esriOverposterPolygon;
                    pOverLayerProperties.PolygonPlacementMethod = esriOverposterPolygonPlacementMethod.esriMixedStrategy;
                    break;
                case esriGeometryType.esriGeometryPolyline:
                    pOverLayerProperties.FeatureType = esriBasicOverposterFeatureType.esriOverposterLine;
                    // InLine puts the label text on the line itself.
                    ILineLabelPosition pLineLabelPos = pOverLayerProperties.LineLabelPosition;
                    pLineLabelPos.InLine = true;
                    break;
            }
            return pAnnotateLayerProp;
        }
        /// <summary>
        /// 根据图层的shp类型获取一个默认的注记,按图层
        /// </summary>
        /// <param name="LayerShapeType"></param>
        /// <returns></returns>
        public static IAnnotateLayerProperties GetLabelPropByShapeType(esriGeometryType LayerShapeType)
        {
            // Passes the object id expression explicitly, giving the same result as the first
            // overload called with an empty expression.
            return GetLabelPropByShapeType(LayerShapeType, "[OBJECTID]");
        }
        /// <summary>
        /// 根据图层的shp类型获取一个默认的注记,按字段
        /// </summary>
        /// <param name="LayerShapeType"></param>
        /// <param name="pLabelFont"></param>
        /// <param name="pLabelColor"></param>
        /// <returns></returns>
        public static IAnnotateLayerProperties GetLabelPropByShapeType(esriGeometryType LayerShapeType, stdole.IFontDisp pLabelFont, IColor pLabelColor)
        {
            //共有LabelEngineLayerPropertiesClass和ComplexEngineLayerPropertiesClass//
            ILabelEngineLayerProperties pLabelEngineLayerProperties = new LabelEngineLayerPropertiesClass();
            IAnnotateLayerProperties pAnnotateLayerProp = (IAnnotateLayerProperties)pLabelEngineLayerProperties;
            pAnnotateLayerProp.AnnotationMaximumScale = CLayerLabelMaxShowScale;//以近换远,值越小，图层显示越详细，与比例尺的值有反比关系不是比例尺
            pAnnotateLayerProp.AnnotationMinimumScale = CLayerLabelMinShowScale;//以远换近，值越大，图层显示越不详细
            // The expression is fixed here, so labels read the field named Name whatever the
            // layer.
            pLabelEngineLayerProperties.Expression = "[Name]";
            pLabelEngineLayerProperties.IsExpressionSimple = true;

            ITextSymbol pTextSymbol = new TextSymbolClass();
            // Color and font come from the caller and are assigned as given, with no defaults
            // substituted.
            pTextSymbol.Color = pLabelColor;
            pTextSymbol.Font = pLabelFont;
            pLabelEngineLayerProperties.Symbol = pTextSymbol;

            IBasicOverposterLayerProperties4 pOverLayerProperties = (IBasicOverposterLayerProperties4)pLabelEngineLayerProperties.BasicOverposterLayerProperties;
            IOverposterLayerProperties pOverLayerPro = (IOverposterLayerProperties)pOverLayerProperties;
            pOverLayerPro.PlaceLabels = true;
            switch (LayerShapeType)
            {
                case esriGeometryType.esriGeometryPoint:
                    pOverLayerProperties.FeatureType = esriBasicOverposterFeatureType.esriOverposterPoint;
                    pOverLayerProperties.PointPlacementMethod = esriOverposterPointPlacementMethod.esriOnTopPoint;
                    break;
                case esriGeometryType.esriGeometryPolygon:
                    pOverLayerProperties.FeatureType = esriBasicOverposterFeatureType.esriOverposterPolygon;
                    pOverLayerProperties.PolygonPlacementMethod = esriOverposterPolygonPlacementMethod.esriMixedStrategy;
                    break;
                case esriGeometryType.esriGeometryPolyline:
                    pOverLayerProperties.FeatureType = esriBasicOverposterFeatureType.esriOverposterLine;
                    ILineLabelPosition pLineLabelPos = pOverLayerProperties.LineLabelPosition;
                    // Polyline labels from this overload sit at the start of the line, rather than
                    // in-line as in the first overload.
                    pLineLabelPos.AtStart = true;
                    break;
            }
            return pAnnotateLayerProp;
        }
        /// <summary>
        /// //根据图层的shp类型获取一个默认的注记,按图层
        /// </summary>
        /// <param name="LayerShapeType"></param>
        /// <param name="pLabelFont"></param>
        /// <param name="pLabelColor"></param>
        /// <param name="LabelFieldName"></param>
        /// <param name="LabelMaxShowScale"></param>
        /// <param name="LabelMinShowScale"></param>
        /// <returns></returns>
        public static IAnnotateLayerProperties GetLabelPropByShapeType(esriGeometryType LayerShapeType, stdole.IFontDisp pLabelFont, IColor pLabelColor, string LabelFieldName, double LabelMaxShowScale, double LabelMinShowScale)
        {
            //共有LabelEngineLayerPropertiesClass和ComplexEngineLayerPropertiesClass//
            ILabelEngineLayerProperties pLabelEngineLayerProperties = new LabelEngineLayerPropertiesClass();
            IAnnotateLayerProperties pAnnotateLayerProp = (IAnnotateLayerProperties)pLabelEngineLayerProperties;
            // The caller's range replaces the static defaults with the same meaning; max 1 and min
            // 50000 show labels between 1:1 and 1:50000.
            pAnnotateLayerProp.AnnotationMaximumScale = LabelMaxShowScale;//以近换远,值越小，图层显示越详细，与比例尺的值有反比关系不是比例尺
            pAnnotateLayerProp.AnnotationMinimumScale = LabelMinShowScale;//以远换近，值越大，图层显示越不详细
            // Pass the bare field name; "ROADNAME" becomes "[ROADNAME]".
            pLabelEngineLayerProperties.Expression = "[" + LabelFieldName + "]";
            pLabelEngineLayerProperties.IsExpressionSimple = true;

            ITextSymbol pTextSymbol = new TextSymbolClass();
            pTextSymbol.Color = pLabelColor;
            pTextSymbol.Font = pLabelFont;
            pLabelEngineLayerProperties.Symbol = pTextSymbol;

            IBasicOverposterLayerProperties4 pOverLayerProperties = (IBasicOverposterLayerProperties4)pLabelEngineLayerProperties.BasicOverposterLayerProperties;
            IOverposterLayerProperties pOverLayerPro = (IOverposterLayerProperties)pOverLayerProperties;
            switch (LayerShapeType)
            {
                case esriGeometryType.esriGeometryPoint:
                    pOverLayerProperties.FeatureType = esriBasicOverposterFeatureType.esriOverposterPoint;
                    pOverLayerProperties.PointPlacementMethod = esriOverposterPointPlacementMethod.esriOnTopPoint;
                    break;
                case esriGeometryType.esriGeometryPolygon:
                    pOverLayerProperties.FeatureType = esriBasicOverposterFeatureType.esriOverposterPolygon;
                    pOverLayerProperties.PolygonPlacementMethod = esriOverposterPolygonPlacementMethod.esriMixedStrategy;
                    break;
                case esriGeometryType.esriGeometryPolyline:
                    pOverLayerProperties.FeatureType = esriBasicOverposterFeatureType.esriOverposterLine;
                    ILineLabelPosition pLineLabelPos = pOverLayerProperties.LineLabelPosition;
                    // Parallel, at the start and not in-line: labels run alongside the line near
                    // its start instead of lying on it.
                    pLineLabelPos.Parallel = true;
                    pLineLabelPos.AtStart = true;
                    pLineLabelPos.InLine = false;
                    // The edited position object is assigned back to the overposter properties.
                    pOverLayerProperties.LineLabelPosition = pLineLabelPos;
                    break;
            }
            return pAnnotateLayerProp;
        }
        #endregion        
    }
}
