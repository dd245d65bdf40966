// Stand-in for the GIS engine (ESRI.ArcGIS.Carto): the screen display of an active view; its transformation maps the window's pixels to the view's extent. Nothing is drawn.
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    internal class ViewScreenDisplay : IScreenDisplay
    {
        private ViewDisplayTransformation m_DisplayTransformation;

        internal ViewScreenDisplay(ActiveViewBase View)
        {
            m_DisplayTransformation = new ViewDisplayTransformation(View);
        }

        public IDisplayTransformation DisplayTransformation
        {
            get { return m_DisplayTransformation; }
        }

        internal void SetDeviceSize(int Width, int Height)
        {
            m_DisplayTransformation.SetDeviceSize(Width, Height);
        }
    }

    /// <summary>Pixel (0,0) is the upper left corner of the view's extent; the window size defaults to 400 x 300 until its control sets it.</summary>
    internal class ViewDisplayTransformation : IDisplayTransformation
    {
        private ActiveViewBase m_View;
        private int m_Width = 400;
        private int m_Height = 300;

        internal ViewDisplayTransformation(ActiveViewBase View)
        {
            m_View = View;
        }

        internal void SetDeviceSize(int Width, int Height)
        {
            if (Width > 0 && Height > 0)
            {
                m_Width = Width;
                m_Height = Height;
            }
        }

        public tagRECT DeviceFrame
        {
            get
            {
                tagRECT rect;
                rect.left = 0;
                rect.top = 0;
                rect.right = m_Width;
                rect.bottom = m_Height;
                return rect;
            }
        }

        public IEnvelope VisibleBounds
        {
            get { return m_View.Extent; }
            set { m_View.Extent = value; }
        }

        public IPoint ToMapPoint(int x, int y)
        {
            IEnvelope pExtent = m_View.Extent;
            IPoint pPoint = new PointClass();
            pPoint.PutCoords(pExtent.XMin + x * pExtent.Width / m_Width, pExtent.YMax - y * pExtent.Height / m_Height);
            return pPoint;
        }
    }
}
