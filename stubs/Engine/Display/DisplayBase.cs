// Stand-in for the GIS engine (ESRI.ArcGIS.Display): ISymbol (drawing calls draw nothing), the screen display and display transformations, the display feedbacks, the transparency filter and tagRECT.
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    /// <summary>A device rectangle in pixels.</summary>
    [Serializable]
    public struct tagRECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>A symbol. The stand-in has no renderer: SetupDC, Draw and ResetDC draw nothing.</summary>
    public interface ISymbol
    {
        void SetupDC(int hDC, IDisplayTransformation Transformation);
        void Draw(IGeometry Geometry);
        void ResetDC();
    }

    /// <summary>Maps device pixels to map coordinates.</summary>
    public interface IDisplayTransformation
    {
        tagRECT DeviceFrame { get; }
        IEnvelope VisibleBounds { get; set; }
        IPoint ToMapPoint(int x, int y);
    }

    public interface IScreenDisplay
    {
        IDisplayTransformation DisplayTransformation { get; }
    }

    /// <summary>
    /// A free-standing transformation: the device frame is (0, 0, width, height) of the visible bounds,
    /// one pixel per map unit, pixel row 0 at the top.
    /// </summary>
    public class DisplayTransformationClass : IDisplayTransformation
    {
        private IEnvelope m_VisibleBounds = new EnvelopeClass();

        public IEnvelope VisibleBounds
        {
            get { return m_VisibleBounds; }
            set { m_VisibleBounds = value == null ? new EnvelopeClass() : (IEnvelope)((IClone)value).Clone(); }
        }

        public tagRECT DeviceFrame
        {
            get
            {
                tagRECT rect;
                rect.left = 0;
                rect.top = 0;
                rect.right = (int)Math.Round(m_VisibleBounds.Width);
                rect.bottom = (int)Math.Round(m_VisibleBounds.Height);
                return rect;
            }
        }

        public IPoint ToMapPoint(int x, int y)
        {
            IPoint pPoint = new PointClass();
            pPoint.PutCoords(m_VisibleBounds.XMin + x, m_VisibleBounds.YMax - y);
            return pPoint;
        }
    }

    /// <summary>Base of the stand-in symbols: keeps state (IClone, IPersistStream through StandInObject) and draws nothing.</summary>
    [Serializable]
    public abstract class SymbolBase : StandInObject, ISymbol
    {
        public void SetupDC(int hDC, IDisplayTransformation Transformation)
        {
        }

        public void Draw(IGeometry Geometry)
        {
        }

        public void ResetDC()
        {
        }
    }

    /// <summary>A display feedback: follows the mouse on a display. Nothing is drawn.</summary>
    public interface IDisplayFeedback
    {
        IScreenDisplay Display { get; set; }
        void MoveTo(IPoint Point);
    }

    public interface IMoveEnvelopeFeedback : IDisplayFeedback
    {
        void Start(IEnvelope Envelope, IPoint Point);
        IEnvelope Stop();
    }

    public interface IResizeEnvelopeFeedback : IDisplayFeedback
    {
        void Start(IEnvelope Envelope, IPoint Point);
        IEnvelope Stop();
    }

    public interface ILineMovePointFeedback : IDisplayFeedback
    {
    }

    public interface IPolygonMovePointFeedback : IDisplayFeedback
    {
    }

    /// <summary>Moves a copy of the started envelope by the mouse's offset from the start point.</summary>
    public class MoveEnvelopeFeedbackClass : IMoveEnvelopeFeedback
    {
        private IScreenDisplay m_Display;
        private IEnvelope m_Envelope;
        private double m_StartX, m_StartY, m_DX, m_DY;

        public IScreenDisplay Display { get { return m_Display; } set { m_Display = value; } }

        public void Start(IEnvelope Envelope, IPoint Point)
        {
            m_Envelope = (IEnvelope)((IClone)Envelope).Clone();
            m_StartX = Point.X;
            m_StartY = Point.Y;
            m_DX = m_DY = 0;
        }

        public void MoveTo(IPoint Point)
        {
            m_DX = Point.X - m_StartX;
            m_DY = Point.Y - m_StartY;
        }

        public IEnvelope Stop()
        {
            if (m_Envelope == null)
                return null;
            IEnvelope pEnv = new EnvelopeClass();
            pEnv.PutCoords(m_Envelope.XMin + m_DX, m_Envelope.YMin + m_DY, m_Envelope.XMax + m_DX, m_Envelope.YMax + m_DY);
            m_Envelope = null;
            return pEnv;
        }
    }

    /// <summary>Resizes a copy of the started envelope: the corner nearest the start point follows the mouse, the opposite one stays.</summary>
    public class ResizeEnvelopeFeedback : IResizeEnvelopeFeedback
    {
        private IScreenDisplay m_Display;
        private IEnvelope m_Envelope;
        private double m_FixedX, m_FixedY, m_MovingX, m_MovingY;

        public IScreenDisplay Display { get { return m_Display; } set { m_Display = value; } }

        public void Start(IEnvelope Envelope, IPoint Point)
        {
            m_Envelope = (IEnvelope)((IClone)Envelope).Clone();
            bool bLeft = Math.Abs(Point.X - Envelope.XMin) <= Math.Abs(Point.X - Envelope.XMax);
            bool bBottom = Math.Abs(Point.Y - Envelope.YMin) <= Math.Abs(Point.Y - Envelope.YMax);
            m_FixedX = bLeft ? Envelope.XMax : Envelope.XMin;
            m_FixedY = bBottom ? Envelope.YMax : Envelope.YMin;
            m_MovingX = bLeft ? Envelope.XMin : Envelope.XMax;
            m_MovingY = bBottom ? Envelope.YMin : Envelope.YMax;
        }

        public void MoveTo(IPoint Point)
        {
            m_MovingX = Point.X;
            m_MovingY = Point.Y;
        }

        public IEnvelope Stop()
        {
            if (m_Envelope == null)
                return null;
            IEnvelope pEnv = new EnvelopeClass();
            pEnv.PutCoords(m_FixedX, m_FixedY, m_MovingX, m_MovingY);
            m_Envelope = null;
            return pEnv;
        }
    }

    /// <summary>A display filter that draws with a transparency (created by the code, not used further).</summary>
    public interface ITransparencyDisplayFilter
    {
    }

    public class TransparencyDisplayFilterClass : ITransparencyDisplayFilter
    {
    }
}
