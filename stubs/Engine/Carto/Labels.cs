// Stand-in for the GIS engine (ESRI.ArcGIS.Carto): label and annotation properties (label engine properties, overposter placement, line label position, point placement priorities) and the annotation properties collection of a layer.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface IAnnotateLayerProperties
    {
        bool DisplayAnnotation { get; set; }
        double AnnotationMaximumScale { get; set; }
        double AnnotationMinimumScale { get; set; }
    }

    public interface ILabelEngineLayerProperties
    {
        string Expression { get; set; }
        bool IsExpressionSimple { get; set; }
        ITextSymbol Symbol { get; set; }
        double Offset { get; set; }
        IBasicOverposterLayerProperties BasicOverposterLayerProperties { get; set; }
    }

    public interface IBasicOverposterLayerProperties
    {
        esriBasicOverposterFeatureType FeatureType { get; set; }
    }

    public interface IBasicOverposterLayerProperties4 : IBasicOverposterLayerProperties
    {
        esriOverposterPointPlacementMethod PointPlacementMethod { get; set; }
        bool PointPlacementOnTop { get; set; }
        IPointPlacementPriorities PointPlacementPriorities { get; set; }
        object PointPlacementAngles { get; set; }
        esriOverposterPolygonPlacementMethod PolygonPlacementMethod { get; set; }
        ILineLabelPosition LineLabelPosition { get; set; }
        string RotationField { get; set; }
        esriLabelRotationType RotationType { get; set; }
        bool PerpendicularToAngle { get; set; }
    }

    public interface IOverposterLayerProperties
    {
        bool PlaceLabels { get; set; }
    }

    public interface ILineLabelPosition
    {
        bool InLine { get; set; }
        bool AtStart { get; set; }
        bool Parallel { get; set; }
    }

    public interface IPointPlacementPriorities
    {
        int AboveLeft { get; set; }
        int AboveCenter { get; set; }
        int AboveRight { get; set; }
        int CenterLeft { get; set; }
        int CenterRight { get; set; }
        int BelowLeft { get; set; }
        int BelowCenter { get; set; }
        int BelowRight { get; set; }
    }

    public interface IAnnotateLayerPropertiesCollection
    {
        void Add(IAnnotateLayerProperties Item);
        void Clear();
        int Count { get; }
        void QueryItem(int Index, out IAnnotateLayerProperties Item, out IElementCollection placedElements, out IElementCollection unplacedElements);
    }

    [Serializable]
    public class LineLabelPositionClass : StandInObject, ILineLabelPosition
    {
        private bool m_InLine = false;
        private bool m_AtStart = false;
        private bool m_Parallel = true;

        public bool InLine
        {
            get { return m_InLine; }
            set { m_InLine = value; }
        }

        public bool AtStart
        {
            get { return m_AtStart; }
            set { m_AtStart = value; }
        }

        public bool Parallel
        {
            get { return m_Parallel; }
            set { m_Parallel = value; }
        }
    }

    [Serializable]
    public class PointPlacementPrioritiesClass : StandInObject, IPointPlacementPriorities
    {
        private int m_AboveLeft = 2;
        private int m_AboveCenter = 2;
        private int m_AboveRight = 1;
        private int m_CenterLeft = 3;
        private int m_CenterRight = 2;
        private int m_BelowLeft = 3;
        private int m_BelowCenter = 3;
        private int m_BelowRight = 2;

        public int AboveLeft { get { return m_AboveLeft; } set { m_AboveLeft = value; } }
        public int AboveCenter { get { return m_AboveCenter; } set { m_AboveCenter = value; } }
        public int AboveRight { get { return m_AboveRight; } set { m_AboveRight = value; } }
        public int CenterLeft { get { return m_CenterLeft; } set { m_CenterLeft = value; } }
        public int CenterRight { get { return m_CenterRight; } set { m_CenterRight = value; } }
        public int BelowLeft { get { return m_BelowLeft; } set { m_BelowLeft = value; } }
        public int BelowCenter { get { return m_BelowCenter; } set { m_BelowCenter = value; } }
        public int BelowRight { get { return m_BelowRight; } set { m_BelowRight = value; } }
    }

    [Serializable]
    public class BasicOverposterLayerPropertiesClass : StandInObject, IBasicOverposterLayerProperties4, IOverposterLayerProperties
    {
        private esriBasicOverposterFeatureType m_FeatureType = esriBasicOverposterFeatureType.esriOverposterPolygon;
        private esriOverposterPointPlacementMethod m_PointPlacementMethod = esriOverposterPointPlacementMethod.esriAroundPoint;
        private bool m_PointPlacementOnTop = false;
        private IPointPlacementPriorities m_PointPlacementPriorities = new PointPlacementPrioritiesClass();
        private double[] m_PointPlacementAngles = new double[0];
        private esriOverposterPolygonPlacementMethod m_PolygonPlacementMethod = esriOverposterPolygonPlacementMethod.esriAlwaysHorizontal;
        private ILineLabelPosition m_LineLabelPosition = new LineLabelPositionClass();
        private string m_RotationField = "";
        private esriLabelRotationType m_RotationType = esriLabelRotationType.esriRotateLabelGeographic;
        private bool m_PerpendicularToAngle = false;
        private bool m_PlaceLabels = true;

        public esriBasicOverposterFeatureType FeatureType
        {
            get { return m_FeatureType; }
            set { m_FeatureType = value; }
        }

        public esriOverposterPointPlacementMethod PointPlacementMethod
        {
            get { return m_PointPlacementMethod; }
            set { m_PointPlacementMethod = value; }
        }

        public bool PointPlacementOnTop
        {
            get { return m_PointPlacementOnTop; }
            set { m_PointPlacementOnTop = value; }
        }

        public IPointPlacementPriorities PointPlacementPriorities
        {
            get { return m_PointPlacementPriorities; }
            set { m_PointPlacementPriorities = value; }
        }

        /// <summary>The angles (double[]) tried with esriSpecifiedAngles; callers get a copy.</summary>
        public object PointPlacementAngles
        {
            get { return m_PointPlacementAngles.Clone(); }
            set
            {
                Array pAngles = value as Array;
                m_PointPlacementAngles = new double[pAngles == null ? 0 : pAngles.Length];
                for (int i = 0; i < m_PointPlacementAngles.Length; i++)
                    m_PointPlacementAngles[i] = Convert.ToDouble(pAngles.GetValue(i));
            }
        }

        public esriOverposterPolygonPlacementMethod PolygonPlacementMethod
        {
            get { return m_PolygonPlacementMethod; }
            set { m_PolygonPlacementMethod = value; }
        }

        public ILineLabelPosition LineLabelPosition
        {
            get { return m_LineLabelPosition; }
            set { m_LineLabelPosition = value; }
        }

        public string RotationField
        {
            get { return m_RotationField; }
            set { m_RotationField = value; }
        }

        public esriLabelRotationType RotationType
        {
            get { return m_RotationType; }
            set { m_RotationType = value; }
        }

        public bool PerpendicularToAngle
        {
            get { return m_PerpendicularToAngle; }
            set { m_PerpendicularToAngle = value; }
        }

        public bool PlaceLabels
        {
            get { return m_PlaceLabels; }
            set { m_PlaceLabels = value; }
        }
    }

    /// <summary>Label class of a layer: expression, text symbol, offset, scale range and placement.</summary>
    [Serializable]
    public class LabelEngineLayerProperties : StandInObject, ILabelEngineLayerProperties, IAnnotateLayerProperties
    {
        private string m_Expression = "";
        private bool m_IsExpressionSimple = true;
        private ITextSymbol m_Symbol = new TextSymbolClass();
        private double m_Offset = 0;
        private IBasicOverposterLayerProperties m_BasicOverposterLayerProperties = new BasicOverposterLayerPropertiesClass();
        private bool m_DisplayAnnotation = true;
        private double m_AnnotationMaximumScale = 0;
        private double m_AnnotationMinimumScale = 0;

        public string Expression
        {
            get { return m_Expression; }
            set { m_Expression = value; }
        }

        public bool IsExpressionSimple
        {
            get { return m_IsExpressionSimple; }
            set { m_IsExpressionSimple = value; }
        }

        public ITextSymbol Symbol
        {
            get { return m_Symbol; }
            set { m_Symbol = value; }
        }

        public double Offset
        {
            get { return m_Offset; }
            set { m_Offset = value; }
        }

        public IBasicOverposterLayerProperties BasicOverposterLayerProperties
        {
            get { return m_BasicOverposterLayerProperties; }
            set { m_BasicOverposterLayerProperties = value; }
        }

        public bool DisplayAnnotation
        {
            get { return m_DisplayAnnotation; }
            set { m_DisplayAnnotation = value; }
        }

        public double AnnotationMaximumScale
        {
            get { return m_AnnotationMaximumScale; }
            set { m_AnnotationMaximumScale = value; }
        }

        public double AnnotationMinimumScale
        {
            get { return m_AnnotationMinimumScale; }
            set { m_AnnotationMinimumScale = value; }
        }
    }

    [Serializable]
    public class LabelEngineLayerPropertiesClass : LabelEngineLayerProperties
    {
    }

    /// <summary>The label classes of a layer; a new layer holds one default label class.</summary>
    public class AnnotateLayerPropertiesCollectionClass : IAnnotateLayerPropertiesCollection
    {
        private List<IAnnotateLayerProperties> m_Items = new List<IAnnotateLayerProperties>();

        public void Add(IAnnotateLayerProperties Item)
        {
            m_Items.Add(Item);
        }

        public void Clear()
        {
            m_Items.Clear();
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        public void QueryItem(int Index, out IAnnotateLayerProperties Item, out IElementCollection placedElements, out IElementCollection unplacedElements)
        {
            Item = (Index >= 0 && Index < m_Items.Count) ? m_Items[Index] : null;
            // Both collections are new and empty on every call, whatever the index, whereas the
            // engine's label classes hand back the elements placed and left unplaced by labelling.
            placedElements = new ElementCollectionClass();
            unplacedElements = new ElementCollectionClass();
        }
    }
}
