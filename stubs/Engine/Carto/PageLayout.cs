// Stand-in for the GIS engine (ESRI.ArcGIS.Carto): the page layout (an active view holding one focus map) and its page (paper form and orientation).
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;

namespace ESRI.ArcGIS.Carto
{
    public interface IPage
    {
        esriPageFormID FormID { get; set; }
        short Orientation { get; set; }
        void PrinterChanged(IPrinter printer);
    }

    public interface IPageLayout
    {
        bool AlignToMargins { get; set; }
        IPage Page { get; }
        void ZoomToPercent(int percent);
    }

    public class PageClass : IPage
    {
        private esriPageFormID m_FormID = esriPageFormID.esriPageFormA4;
        private short m_Orientation = 1;

        public esriPageFormID FormID
        {
            get { return m_FormID; }
            set { m_FormID = value; }
        }

        /// <summary>1 portrait, 2 landscape.</summary>
        public short Orientation
        {
            get { return m_Orientation; }
            set { m_Orientation = value; }
        }

        public void PrinterChanged(IPrinter printer)
        {
        }

        /// <summary>Page width and height in inches.</summary>
        internal void QuerySize(out double Width, out double Height)
        {
            switch (m_FormID)
            {
                case esriPageFormID.esriPageFormA2: Width = 16.54; Height = 23.39; break;
                case esriPageFormID.esriPageFormA3: Width = 11.69; Height = 16.54; break;
                case esriPageFormID.esriPageFormA5: Width = 5.83; Height = 8.27; break;
                // Every other form, Letter, Legal, A1 and A0 among them, gets the A4 size here,
                // whereas the engine sizes each form as its name says (Letter is 8.5 by 11
                // inches).
                default: Width = 8.27; Height = 11.69; break;
            }
            if (m_Orientation == 2)
            {
                double t = Width; Width = Height; Height = t;
            }
        }
    }

    /// <summary>The page with one map on it; its extent is the page (inches).</summary>
    public class PageLayoutClass : ActiveViewBase, IPageLayout
    {
        private MapClass m_FocusMap = new MapClass();
        private PageClass m_Page = new PageClass();
        private bool m_AlignToMargins = false;
        private int m_ZoomPercent = 100;

        public override IMap FocusMap
        {
            get { return m_FocusMap; }
        }

        public IPage Page
        {
            get { return m_Page; }
        }

        public bool AlignToMargins
        {
            get { return m_AlignToMargins; }
            set { m_AlignToMargins = value; }
        }

        public void ZoomToPercent(int percent)
        {
            // The percent is only stored and the extent stays as it is, whereas the engine's
            // layout zooms its view to that percentage.
            m_ZoomPercent = percent;
        }

        protected override IEnvelope GetContentExtent()
        {
            double Width, Height;
            m_Page.QuerySize(out Width, out Height);
            IEnvelope pEnvelope = new EnvelopeClass();
            pEnvelope.PutCoords(0, 0, Width, Height);
            return pEnvelope;
        }
    }
}
