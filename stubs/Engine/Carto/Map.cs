// Stand-in for the GIS engine (ESRI.ArcGIS.Carto): the map (layers in order; also the active view with extent, full extent and screen display, and the graphics container) and the enumeration of its layers. Drawing does nothing.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface IMap
    {
        int LayerCount { get; }
        ILayer get_Layer(int Index);
        IEnumLayer get_Layers(object uid, bool recursive);
        void AddLayer(ILayer Layer);
        void ClearLayers();
        void ClearSelection();
        IEnvelope Extent { get; set; }
        IEnvelope FullExtent { get; set; }
    }

    public interface IActiveView
    {
        IEnvelope Extent { get; set; }
        IEnvelope FullExtent { get; set; }
        IMap FocusMap { get; }
        IGraphicsContainer GraphicsContainer { get; }
        IScreenDisplay ScreenDisplay { get; }
        bool ShowScrollBars { get; set; }
        void Refresh();
        void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope);
        void Output(int hDC, int Dpi, ref tagRECT pixelBounds, IEnvelope visibleBounds, ITrackCancel trackCancel);
    }

    public interface IGraphicsContainer
    {
        void AddElement(IElement Element, int zorder);
        void DeleteAllElements();
        void UpdateElement(IElement Element);
    }

    /// <summary>
    /// Common part of the map and the page layout as active views: the extent (raising ExtentChanged
    /// on every change), the full extent, the graphics and the screen display.
    /// </summary>
    public abstract class ActiveViewBase : IActiveView, IGraphicsContainer
    {
        private IEnvelope m_Extent;
        private IEnvelope m_FullExtent;
        private bool m_ShowScrollBars = false;
        private List<IElement> m_Elements = new List<IElement>();
        private ViewScreenDisplay m_ScreenDisplay;

        /// <summary>Raised after the extent has changed (the map control passes it on as OnExtentUpdated).</summary>
        internal event EventHandler ExtentChanged;

        protected ActiveViewBase()
        {
            m_ScreenDisplay = new ViewScreenDisplay(this);
        }

        /// <summary>The visible extent; before one is set it is the full extent. Callers get a copy.</summary>
        public IEnvelope Extent
        {
            get { return CopyEnvelope(m_Extent != null ? m_Extent : FullExtent); }
            set
            {
                if (value == null)
                    return;
                m_Extent = CopyEnvelope(value);
                if (ExtentChanged != null)
                    ExtentChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>The set full extent, or else the extent of the content.</summary>
        public IEnvelope FullExtent
        {
            get { return CopyEnvelope(m_FullExtent != null ? m_FullExtent : GetContentExtent()); }
            set { m_FullExtent = CopyEnvelope(value); }
        }

        protected abstract IEnvelope GetContentExtent();

        public abstract IMap FocusMap { get; }

        public IGraphicsContainer GraphicsContainer
        {
            get { return this; }
        }

        public IScreenDisplay ScreenDisplay
        {
            get { return m_ScreenDisplay; }
        }

        public bool ShowScrollBars
        {
            get { return m_ShowScrollBars; }
            set { m_ShowScrollBars = value; }
        }

        /// <summary>Size in pixels of the window the view is shown in (set by its control).</summary>
        internal void SetDeviceSize(int Width, int Height)
        {
            m_ScreenDisplay.SetDeviceSize(Width, Height);
        }

        public void Refresh()
        {
        }

        public void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope)
        {
        }

        /// <summary>Draws the view to a device: the stand-in draws nothing.</summary>
        public void Output(int hDC, int Dpi, ref tagRECT pixelBounds, IEnvelope visibleBounds, ITrackCancel trackCancel)
        {
        }

        public void AddElement(IElement Element, int zorder)
        {
            m_Elements.Add(Element);
        }

        public void DeleteAllElements()
        {
            m_Elements.Clear();
        }

        public void UpdateElement(IElement Element)
        {
        }

        internal static IEnvelope CopyEnvelope(IEnvelope pEnvelope)
        {
            if (pEnvelope == null)
                return null;
            IEnvelope pCopy = new EnvelopeClass();
            pCopy.PutCoords(pEnvelope.XMin, pEnvelope.YMin, pEnvelope.XMax, pEnvelope.YMax);
            return pCopy;
        }
    }

    public class MapClass : ActiveViewBase, IMap
    {
        private List<ILayer> m_Layers = new List<ILayer>();

        public int LayerCount
        {
            get { return m_Layers.Count; }
        }

        public ILayer get_Layer(int Index)
        {
            return m_Layers[Index];
        }

        public IEnumLayer get_Layers(object uid, bool recursive)
        {
            return new EnumLayerClass(m_Layers);
        }

        /// <summary>Adds the layer on top (index 0).</summary>
        public void AddLayer(ILayer Layer)
        {
            m_Layers.Insert(0, Layer);
        }

        public void ClearLayers()
        {
            m_Layers.Clear();
        }

        public void ClearSelection()
        {
        }

        public override IMap FocusMap
        {
            get { return this; }
        }

        /// <summary>The union of the layers' feature class extents, or a default square when none is known.</summary>
        protected override IEnvelope GetContentExtent()
        {
            IEnvelope pUnion = null;
            foreach (ILayer pLayer in m_Layers)
            {
                IFeatureLayer pFeatLayer = pLayer as IFeatureLayer;
                if (pFeatLayer == null)
                    continue;
                IGeoDataset pGeoDataset = pFeatLayer.FeatureClass as IGeoDataset;
                IEnvelope pLayerExtent = null;
                try
                {
                    if (pGeoDataset != null)
                        pLayerExtent = pGeoDataset.Extent;
                }
                catch (Exception)
                {
                    pLayerExtent = null;
                }
                if (pLayerExtent == null || pLayerExtent.IsEmpty)
                    continue;
                if (pUnion == null)
                    pUnion = CopyEnvelope(pLayerExtent);
                else
                    pUnion.Union(pLayerExtent);
            }
            if (pUnion == null)
            {
                pUnion = new EnvelopeClass();
                pUnion.PutCoords(0, 0, 1000, 1000);
            }
            return pUnion;
        }
    }
}
