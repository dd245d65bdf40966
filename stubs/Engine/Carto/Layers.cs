// Stand-in for the GIS engine (ESRI.ArcGIS.Carto): map layers (feature, dimension and raster layers) keeping name, visibility, scale range, transparency, feature class, renderer, definition query and label classes; IEnumLayer.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface ILayer
    {
        string Name { get; set; }
        bool Visible { get; set; }
        double MaximumScale { get; set; }
        double MinimumScale { get; set; }
        bool ShowTips { get; set; }
    }

    public interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; set; }
        string DisplayField { get; set; }
        IFeatureCursor Search(IQueryFilter QueryFilter, bool Recycling);
    }

    public interface IGeoFeatureLayer : IFeatureLayer
    {
        IFeatureRenderer Renderer { get; set; }
        IAnnotateLayerPropertiesCollection AnnotationProperties { get; }
        bool DisplayAnnotation { get; set; }
    }

    public interface IFeatureLayerDefinition
    {
        string DefinitionExpression { get; set; }
    }

    public interface IFeatureLayerDefinition2 : IFeatureLayerDefinition
    {
    }

    public interface ILayerEffects
    {
        short Transparency { get; set; }
    }

    public interface IRasterLayer : ILayer
    {
        void CreateFromDataset(IRasterDataset RasterDataset);
        IRaster Raster { get; }
    }

    public interface IEnumLayer
    {
        ILayer Next();
    }

    /// <summary>Common part of the layer classes: name, visibility, scale range, tips and transparency.</summary>
    public abstract class LayerBase : ILayer, ILayerEffects
    {
        private string m_Name = "";
        private bool m_Visible = true;
        private double m_MaximumScale = 0;
        private double m_MinimumScale = 0;
        private bool m_ShowTips = false;
        private short m_Transparency = 0;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        public double MaximumScale
        {
            get { return m_MaximumScale; }
            set { m_MaximumScale = value; }
        }

        public double MinimumScale
        {
            get { return m_MinimumScale; }
            set { m_MinimumScale = value; }
        }

        public bool ShowTips
        {
            get { return m_ShowTips; }
            set { m_ShowTips = value; }
        }

        public short Transparency
        {
            get { return m_Transparency; }
            set { m_Transparency = value; }
        }
    }

    public class FeatureLayerClass : LayerBase, IGeoFeatureLayer, IFeatureLayerDefinition2
    {
        private IFeatureClass m_FeatureClass;
        private string m_DisplayField = "";
        private IFeatureRenderer m_Renderer;
        private IAnnotateLayerPropertiesCollection m_AnnotationProperties = new AnnotateLayerPropertiesCollectionClass();
        private bool m_DisplayAnnotation = false;
        private string m_DefinitionExpression = "";

        public FeatureLayerClass()
        {
            m_AnnotationProperties.Add(new LabelEngineLayerPropertiesClass());
        }

        /// <summary>Setting the class names an unnamed layer after it and gives the layer a simple renderer for its shape type.</summary>
        public IFeatureClass FeatureClass
        {
            get { return m_FeatureClass; }
            set
            {
                m_FeatureClass = value;
                if (value == null)
                    return;
                if (string.IsNullOrEmpty(Name))
                    Name = value.AliasName;
                if (m_Renderer == null)
                {
                    SimpleRendererClass pRenderer = new SimpleRendererClass();
                    pRenderer.Symbol = GetDefaultSymbol(value.ShapeType);
                    m_Renderer = pRenderer;
                }
            }
        }

        public string DisplayField
        {
            get { return m_DisplayField; }
            set { m_DisplayField = value; }
        }

        public IFeatureRenderer Renderer
        {
            get { return m_Renderer; }
            set { m_Renderer = value; }
        }

        public IAnnotateLayerPropertiesCollection AnnotationProperties
        {
            get { return m_AnnotationProperties; }
        }

        public bool DisplayAnnotation
        {
            get { return m_DisplayAnnotation; }
            set { m_DisplayAnnotation = value; }
        }

        public string DefinitionExpression
        {
            get { return m_DefinitionExpression; }
            set { m_DefinitionExpression = value; }
        }

        /// <summary>Searches the feature class; the layer's definition query narrows the filter's where clause.</summary>
        public IFeatureCursor Search(IQueryFilter QueryFilter, bool Recycling)
        {
            if (string.IsNullOrEmpty(m_DefinitionExpression))
                return m_FeatureClass.Search(QueryFilter, Recycling);
            if (QueryFilter == null)
            {
                IQueryFilter pFilter = new QueryFilterClass();
                pFilter.WhereClause = m_DefinitionExpression;
                return m_FeatureClass.Search(pFilter, Recycling);
            }
            string strWhere = QueryFilter.WhereClause;
            QueryFilter.WhereClause = string.IsNullOrEmpty(strWhere) ? m_DefinitionExpression : "(" + m_DefinitionExpression + ") AND (" + strWhere + ")";
            try
            {
                return m_FeatureClass.Search(QueryFilter, Recycling);
            }
            finally
            {
                QueryFilter.WhereClause = strWhere;
            }
        }

        private static ISymbol GetDefaultSymbol(esriGeometryType ShapeType)
        {
            switch (ShapeType)
            {
                case esriGeometryType.esriGeometryPoint:
                case esriGeometryType.esriGeometryMultipoint:
                    return (ISymbol)new SimpleMarkerSymbolClass();
                case esriGeometryType.esriGeometryPolygon:
                case esriGeometryType.esriGeometryEnvelope:
                    return (ISymbol)new SimpleFillSymbolClass();
                default:
                    return (ISymbol)new SimpleLineSymbolClass();
            }
        }
    }

    public class DimensionLayerClass : FeatureLayerClass
    {
    }

    public class RasterLayerClass : LayerBase, IRasterLayer
    {
        private IRaster m_Raster;

        /// <summary>Takes the dataset's default raster and its name.</summary>
        public void CreateFromDataset(IRasterDataset RasterDataset)
        {
            m_Raster = RasterDataset.CreateDefaultRaster();
            IDataset pDataset = RasterDataset as IDataset;
            if (pDataset != null)
                Name = pDataset.Name;
        }

        public IRaster Raster
        {
            get { return m_Raster; }
        }
    }

    /// <summary>Walks a fixed list of layers.</summary>
    public class EnumLayerClass : IEnumLayer
    {
        private List<ILayer> m_Layers;
        private int m_Index = 0;

        public EnumLayerClass(IEnumerable<ILayer> Layers)
        {
            m_Layers = new List<ILayer>(Layers);
        }

        public ILayer Next()
        {
            if (m_Index >= m_Layers.Count)
                return null;
            return m_Layers[m_Index++];
        }
    }
}
