// Stand-in for the GIS engine (ESRI.ArcGIS.Carto): graphic elements (line, rectangle, circle, ellipse, polygon, marker, text) that keep the geometry and symbol they are given, and the element collection.
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface IElement
    {
        IGeometry Geometry { get; set; }
    }

    public interface ILineElement
    {
        ILineSymbol Symbol { get; set; }
    }

    public interface IMarkerElement
    {
        IMarkerSymbol Symbol { get; set; }
    }

    /// <summary>The callers set fill symbols, one of them typed as ISymbol.</summary>
    public interface IFillShapeElement
    {
        ISymbol Symbol { get; set; }
    }

    public interface ITextElement
    {
        ITextSymbol Symbol { get; set; }
        string Text { get; set; }
    }

    public interface IRectangleElement
    {
    }

    public interface ICircleElement
    {
    }

    public interface IEllipseElement
    {
    }

    /// <summary>Elements placed or left unplaced by labelling (the stand-in places none).</summary>
    public interface IElementCollection
    {
    }

    /// <summary>Common part of the element classes: the geometry.</summary>
    public abstract class ElementBase : IElement
    {
        private IGeometry m_Geometry;

        public IGeometry Geometry
        {
            get { return m_Geometry; }
            set { m_Geometry = value; }
        }
    }

    /// <summary>Common part of the filled element classes: geometry and fill symbol.</summary>
    public abstract class FillShapeElementBase : ElementBase, IFillShapeElement
    {
        private ISymbol m_Symbol;

        public ISymbol Symbol
        {
            get { return m_Symbol; }
            set { m_Symbol = value; }
        }
    }

    public class LineElementClass : ElementBase, ILineElement
    {
        private ILineSymbol m_Symbol;

        public ILineSymbol Symbol
        {
            get { return m_Symbol; }
            set { m_Symbol = value; }
        }
    }

    public class MarkerElementClass : ElementBase, IMarkerElement
    {
        private IMarkerSymbol m_Symbol;

        public IMarkerSymbol Symbol
        {
            get { return m_Symbol; }
            set { m_Symbol = value; }
        }
    }

    public class TextElementClass : ElementBase, ITextElement
    {
        private ITextSymbol m_Symbol;
        private string m_Text = "";

        public ITextSymbol Symbol
        {
            get { return m_Symbol; }
            set { m_Symbol = value; }
        }

        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
    }

    public class RectangleElement : FillShapeElementBase, IRectangleElement
    {
    }

    public class RectangleElementClass : RectangleElement
    {
    }

    public class CircleElementClass : FillShapeElementBase, ICircleElement
    {
    }

    public class EllipseElementClass : FillShapeElementBase, IEllipseElement
    {
    }

    public class PolygonElementClass : FillShapeElementBase
    {
    }

    public class ElementCollectionClass : IElementCollection
    {
    }
}
