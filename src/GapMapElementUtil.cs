/*
 * Builds ArcObjects graphic elements and runs a point-based feature lookup. Each Draw method
 * creates a fresh symbol, converts System.Drawing colours through MapLayerAOUtil.GetRgbColorByRGB,
 * builds a geometry, attaches both to a new element and returns that element. The methods share no
 * state and can be called in any order. Every method except DrawTextElement catches exceptions
 * raised inside its try block and returns null, so callers have to check the result.
 */
using System;
using System.Drawing;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Output;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public class GapMapElementUtil
    {
        /// <summary>
        /// 根据查找半径及鼠标屏幕坐标查找要素
        /// </summary>
        /// <param name="SearchDist">查找半径</param>
        /// <param name="pPoint">屏幕坐标点</param>
        /// <param name="pFeaturelayer">要素层</param>
        /// <returns>返回选中的要素</returns>
        public static IFeature FindFeatureFromFeatureLayer(double SearchDist, IPoint pPoint, IFeatureLayer pFeaturelayer)
        {
            try
            {
                // A point's envelope has zero width and height, so the expansion below alone sets
                // the size of the search box.
                IEnvelope pEnvelpoe = pPoint.Envelope;
                // With additive expansion the box grows by SearchDist on every side. For example,
                // point (10, 20) with SearchDist 2 gives the box (8, 18) to (12, 22). SearchDist
                // is therefore in the point's coordinate units.
                pEnvelpoe.Expand(SearchDist, SearchDist, false);
                ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                pSpatialFilter.Geometry = pEnvelpoe as IGeometry;
                // Intersects keeps any feature whose shape touches or crosses the box, not only
                // features that lie inside it.
                pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                // Only the first feature from the cursor is returned. If several intersect, the
                // data source decides which comes first; if none do, NextFeature yields null.
                IFeatureCursor pFeatureCursor = pFeaturelayer.FeatureClass.Search(pSpatialFilter as IQueryFilter, false);
                IFeature pFeature = pFeatureCursor.NextFeature();
                return pFeature;
            }
            catch (Exception ex)
            {
                // Any failure, such as a layer with no feature class, ends as null, which looks
                // the same to the caller as finding nothing.
                return null;
            }
        }
        /// <summary>
        /// 绘制圆Element
        /// </summary>
        /// <param name="pCentrelPoint">圆心</param>
        /// <param name="pRadius">半径</param>
        /// <param name="pFillColor">填充色</param>
        /// <param name="pOutLineColor">外边线色</param>
        /// <returns></returns>
        public static IElement DrawCircleElement(IPoint pCentrelPoint, double pRadius, System.Drawing.Color pFillColor, System.Drawing.Color pOutLineColor)
        {
            try
            {
                object Missing = System.Reflection.Missing.Value;
                IElement pElement = new CircleElementClass();
                ICircleElement pCircle = new CircleElementClass();
                ICircularArc pCircularArc = new CircularArcClass();
                ISegmentCollection pSegColl = new PolygonClass();
                IConstructCircularArc pConsCircuArc = new CircularArcClass();
                IFillSymbol pFillSymbol = new SimpleFillSymbolClass();
                ILineSymbol pOutLine = new SimpleLineSymbolClass();
                // The outline colour goes on the line symbol, which then becomes the fill symbol's
                // outline, so the element draws with both colours.
                pOutLine.Color = MapLayerAOUtil.GetRgbColorByRGB(pOutLineColor);
                pFillSymbol.Color = MapLayerAOUtil.GetRgbColorByRGB(pFillColor);
                pFillSymbol.Outline = pOutLine;
                // Passing false builds the circle clockwise. A full circle starts and ends at the
                // same point, so this one segment is a closed ring.
                pConsCircuArc.ConstructCircle(pCentrelPoint, pRadius, false);
                pCircularArc = pConsCircuArc as ICircularArc;
                // This object is the element that gets returned: its symbol is set through
                // IFillShapeElement, and the casts below reach it as IElement.
                IFillShapeElement pFillShapeElm = new CircleElementClass();
                pFillShapeElm.Symbol = pFillSymbol;
                pCircle = pFillShapeElm as ICircleElement;
                pElement = pCircle as IElement;
                // Passing Missing for both the before and after positions appends the arc to the
                // empty polygon.
                pSegColl.AddSegment(pCircularArc as ISegment, ref Missing, ref Missing);
                // The single-arc polygon becomes the element's geometry. For example, centre (0,
                // 0) with radius 5 gives a filled disk of diameter 10.
                pElement.Geometry = pSegColl as IGeometry;
                return pElement;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// 绘制文本Element
        /// </summary>
        /// <param name="pPoint">要素点</param>
        /// <param name="strText">要绘制的字符串</param>
        /// <param name="pTextSymbol">文本符号</param>
        /// <returns></returns>
        public static IElement DrawTextElement(IPoint pPoint,string strText,ITextSymbol pTextSymbol)
        {
            // Unlike the other builders this method has no try block, so any exception reaches the
            // caller.
            IElement pElement = new TextElementClass();
            ITextElement pTextElement = new TextElementClass();
            // Font, size and colour all come from the caller's symbol.
            pTextElement.Symbol = pTextSymbol;
            pTextElement.Text = strText;
            pElement = pTextElement as IElement;
            // The point is the text's anchor; how the text sits around it depends on the symbol's
            // alignment settings.
            pElement.Geometry = pPoint;
            return pElement;
        }
		 /// <summary>
		/// 绘制矩形Element
		/// </summary>
		/// <param name="pXMin">矩形最小X坐标</param>
		/// <param name="pYMin">矩形最小Y坐标</param>
		/// <param name="pXMax">矩形最大X坐标</param>
		/// <param name="pYMax">矩形最大Y坐标</param>
		/// <param name="pFillColor">矩形填充色</param>
		/// <param name="pOutLineColor">矩形外边框</param>
		/// <returns></returns>
		public static IElement DrawRactanglePolygonElement(double pXMin, double pYMin, double pXMax, double pYMax, System.Drawing.Color pFillColor, System.Drawing.Color pOutLineColor)
        {
            // These objects are created before the try, so a failure while creating them
            // propagates instead of turning into null.
            IFillShapeElement fillShapeEle = new RectangleElementClass();
            IFillSymbol fillSym = new SimpleFillSymbolClass();
            ILineSymbol outlineSym = new SimpleLineSymbolClass();
            IEnvelope envelop = new EnvelopeClass();
            IElement rectElement = new RectangleElementClass();
            IRectangleElement rectEle = new RectangleElementClass();
            try
            {

                System.Drawing.Color color1 = pFillColor;
                IRgbColor rgbFillColor = MapLayerAOUtil.GetRgbColorByRGB(color1);
                fillSym.Color = rgbFillColor;
                Color color2 = pOutLineColor;
                IRgbColor rgbOutlineColor = MapLayerAOUtil.GetRgbColorByRGB(color2);
                outlineSym.Color = rgbOutlineColor;
                fillSym.Outline = outlineSym;
                // The element actually returned is fillShapeEle, reached as IElement through
                // IRectangleElement after its symbol is set.
                fillShapeEle.Symbol = fillSym;
                rectEle = fillShapeEle as IRectangleElement;
                rectElement = rectEle as IElement;
                // The envelope's corners define the rectangle. For example, (0, 0, 10, 5) gives a
                // 10 by 5 rectangle with its lower-left corner at the origin.
                envelop.PutCoords(pXMin, pYMin, pXMax, pYMax);
                rectElement.Geometry = envelop as IGeometry;
                return rectElement;
            }
            catch (Exception ex)
            {
                // Any exception inside the try returns null instead of an element.
                return null;
            }
        }	

        /// <summary>
        /// 划线Element
        /// </summary>
        /// <param name="pFromX">起点X</param>
        /// <param name="pFromY">起点Y</param>
        /// <param name="pToX">终点X</param>
        /// <param name="pToY">终点Y</param>
        /// <param name="pLineColor">线条颜色</param>
        /// <returns></returns>
        public static IElement DrawLineElement(double pFromX, double pFromY, double pToX, double pToY, System.Drawing.Color pLineColor)
        {
            ILineElement lineElement = new LineElementClass();
            IElement pElement = new LineElementClass();
            ILine line = new LineClass();
            IPoint pPoint = new PointClass();
            ILineSymbol outlineSym = new SimpleLineSymbolClass();
            ISegmentCollection addSegment = new PolylineClass();
            object missing = System.Reflection.Missing.Value;
            IPoint pStartPoint = new PointClass();
            IPoint pEndPoint = new PointClass();
            try
            {
                System.Drawing.Color color2 = pLineColor;
                IRgbColor rgbOutlineColor = MapLayerAOUtil.GetRgbColorByRGB(color2);
                outlineSym.Color = rgbOutlineColor;
                // The line symbol is the only symbol here, so pLineColor is the single colour
                // drawn.
                lineElement.Symbol = outlineSym;
                // The segment runs from (pFromX, pFromY) to (pToX, pToY). For example, (0, 0) to
                // (3, 4) gives a line of length 5.
                pStartPoint.PutCoords(pFromX, pFromY);
                line.FromPoint = pStartPoint;
                pEndPoint.PutCoords(pToX, pToY);
                line.ToPoint = pEndPoint;
                line.PutCoords(pStartPoint, pEndPoint);
                // The segment is wrapped in a one-segment polyline, because a line element takes a
                // polyline geometry rather than a bare segment.
                addSegment.AddSegment(line as ISegment, ref missing, ref missing);
                pElement = lineElement as IElement;
                pElement.Geometry = addSegment as IGeometry;
                return pElement;
            }
            catch (Exception ex)
            {
                // Any exception inside the try returns null instead of an element.
                return null;
            }
        }

        /// <summary>
        /// 画矩形椭圆
        /// </summary>
        /// <param name="pXMin">矩形最小点X坐标</param>
        /// <param name="pYMin">矩形最小点Y坐标</param>
        /// <param name="pXMax">矩形最大点X坐标</param>
        /// <param name="pYMax">矩形最大点Y坐标</param>
        /// <param name="pFillColor">矩形椭圆填充颜色</param>
        /// <param name="pOutLineColor">矩形椭圆外框颜色</param>
        /// <returns></returns>
        public static IElement DrawEllipticArcElement(double pXMin, double pYMin, double pXMax, double pYMax, System.Drawing.Color pFillColor, System.Drawing.Color pOutLineColor)
        {

            IConstructEllipticArc pellipticArc = new EllipticArcClass();
            IEllipseElement pellipse = new EllipseElementClass();
            IElement pelement = new EllipseElementClass();
            IEnvelope pEllipseEnvelope = new EnvelopeClass();
            IEllipticArc pArc = new EllipticArcClass();
            ISegmentCollection pSegColl = new PolygonClass();
            IFillShapeElement pFillEllipse = new EllipseElementClass();
            IFillSymbol fillShapeSym = new SimpleFillSymbolClass();
            object missing = System.Reflection.Missing.Value;
            try
            {

                ILineSymbol outlineSym = new SimpleLineSymbolClass();
                Color color2 = pOutLineColor;
                IRgbColor rgbOutlineColor = MapLayerAOUtil.GetRgbColorByRGB(color2);
                outlineSym.Color = rgbOutlineColor;
                fillShapeSym.Outline = outlineSym;
                System.Drawing.Color color1 = pFillColor;
                IRgbColor rgbFillColor = MapLayerAOUtil.GetRgbColorByRGB(color1);
                fillShapeSym.Color = rgbFillColor;
                pFillEllipse.Symbol = fillShapeSym as ISymbol;
                pellipse = pFillEllipse as IEllipseElement;
                // Z awareness is switched off on the envelope before its coordinates are set,
                // which keeps the construction two-dimensional.
                IZAware zAware = pEllipseEnvelope as IZAware;
                zAware.ZAware = false;
                pEllipseEnvelope.PutCoords(pXMin, pYMin, pXMax, pYMax);
                // ConstructEnvelope fits the ellipse inside the box. For example, (0, 0, 4, 2)
                // gives centre (2, 1) with half-axes 2 and 1.
                pellipticArc.ConstructEnvelope(pEllipseEnvelope);
                pArc = pellipticArc as IEllipticArc;
                // The full elliptic arc closes on itself, so as the polygon's only segment it
                // forms the whole ellipse outline.
                pSegColl.AddSegment(pArc as ISegment, ref missing, ref missing);
                // The returned element is pFillEllipse, whose symbol was set above, seen through
                // IEllipseElement and then IElement.
                pelement = pellipse as IElement;
                pelement.Geometry = pSegColl as IGeometry;
                return pelement;
            }
            catch (Exception ex)
            {
                // Any exception inside the try returns null instead of an element.
                return null;
            }
        }
    }
}
