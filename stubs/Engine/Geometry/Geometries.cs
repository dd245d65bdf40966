// Stand-in for the GIS engine (ESRI.ArcGIS.Geometry): points, envelopes, polylines, polygons and segments, with plain planar results.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>One vertex of a stand-in geometry.</summary>
    [Serializable]
    public struct GeometryVertex
    {
        public double X;
        public double Y;
        public double Z;

        public GeometryVertex(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    /// <summary>
    /// Base of the stand-in geometries. Every geometry is seen as a list of vertices (a closed ring for
    /// polygons and envelopes, densified for arcs); distances, hit tests and envelopes are computed from it.
    /// </summary>
    [Serializable]
    public abstract class GeometryBase : StandInObject, IGeometry, IZAware, IProximityOperator, IHitTest
    {
        protected bool m_ZAware = false;

        public abstract esriGeometryType GeometryType { get; }
        public abstract bool IsEmpty { get; }

        /// <summary>The vertices; for areas a ring whose last vertex equals the first.</summary>
        internal abstract List<GeometryVertex> Vertices();

        /// <summary>True for polygons and envelopes (a point inside is at distance 0).</summary>
        internal virtual bool IsArea { get { return false; } }

        public bool ZAware
        {
            get { return m_ZAware; }
            set { m_ZAware = value; }
        }

        public virtual IEnvelope Envelope
        {
            get
            {
                EnvelopeClass pEnv = new EnvelopeClass();
                List<GeometryVertex> pts = Vertices();
                if (pts.Count == 0)
                    return pEnv;
                double xmin = double.MaxValue, ymin = double.MaxValue, xmax = double.MinValue, ymax = double.MinValue;
                foreach (GeometryVertex v in pts)
                {
                    xmin = Math.Min(xmin, v.X); ymin = Math.Min(ymin, v.Y);
                    xmax = Math.Max(xmax, v.X); ymax = Math.Max(ymax, v.Y);
                }
                pEnv.PutCoords(xmin, ymin, xmax, ymax);
                return pEnv;
            }
        }

        public double ReturnDistance(IGeometry other)
        {
            // A geometry that does not come from this stub gives 0 here instead of a distance.
            GeometryBase pOther = other as GeometryBase;
            if (pOther == null || IsEmpty || pOther.IsEmpty)
                return 0;
            List<GeometryVertex> a = Vertices();
            List<GeometryVertex> b = pOther.Vertices();
            if (IsArea && b.Count > 0 && GeometryMath.InRing(a, b[0].X, b[0].Y))
                return 0;
            if (pOther.IsArea && a.Count > 0 && GeometryMath.InRing(b, a[0].X, a[0].Y))
                return 0;
            return GeometryMath.DistanceBetween(a, b);
        }

        public bool HitTest(IPoint QueryPoint, double searchRadius, esriGeometryHitPartType geometryPart, IPoint hitPoint,
            ref double hitDistance, ref int hitPartIndex, ref int hitSegmentIndex, ref bool bRightSide)
        {
            // geometryPart is ignored and only vertices are tested, so a query point near the
            // middle of a segment or inside a polygon misses unless a vertex lies within
            // searchRadius, whereas the real engine hit-tests the part type asked for (boundary,
            // midpoint, centroid and so on); hitPartIndex is always 0 and bRightSide always false
            // here.
            List<GeometryVertex> pts = Vertices();
            double qx = QueryPoint.X, qy = QueryPoint.Y;
            double best = double.MaxValue;
            int bestIndex = -1;
            double bx = 0, by = 0;
            int n = IsArea && pts.Count > 1 ? pts.Count - 1 : pts.Count;
            for (int i = 0; i < n; i++)
            {
                double d = GeometryMath.Dist(qx, qy, pts[i].X, pts[i].Y);
                if (d < best) { best = d; bestIndex = i; bx = pts[i].X; by = pts[i].Y; }
            }
            if (bestIndex < 0 || best > searchRadius)
                return false;
            if (hitPoint != null)
                hitPoint.PutCoords(bx, by);
            hitDistance = best;
            hitPartIndex = 0;
            hitSegmentIndex = bestIndex;
            bRightSide = false;
            return true;
        }
    }

    [Serializable]
    public class PointClass : GeometryBase, IPoint, IZ
    {
        private double m_X = 0;
        private double m_Y = 0;
        private double m_Z = 0;
        private bool m_Empty = true;

        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPoint; } }
        public override bool IsEmpty { get { return m_Empty; } }

        public double X { get { return m_X; } set { m_X = value; m_Empty = false; } }
        public double Y { get { return m_Y; } set { m_Y = value; m_Empty = false; } }
        public double Z { get { return m_Z; } set { m_Z = value; } }

        public void PutCoords(double X, double Y)
        {
            m_X = X;
            m_Y = Y;
            m_Empty = false;
        }

        public void SetConstantZ(double Z)
        {
            m_Z = Z;
        }

        internal override List<GeometryVertex> Vertices()
        {
            List<GeometryVertex> pts = new List<GeometryVertex>();
            if (!m_Empty)
                pts.Add(new GeometryVertex(m_X, m_Y, m_Z));
            return pts;
        }

        internal static PointClass Make(GeometryVertex v)
        {
            PointClass p = new PointClass();
            p.PutCoords(v.X, v.Y);
            p.Z = v.Z;
            return p;
        }
    }

    [Serializable]
    public class EnvelopeClass : GeometryBase, IEnvelope, IArea
    {
        private double m_XMin = 0;
        private double m_YMin = 0;
        private double m_XMax = 0;
        private double m_YMax = 0;
        private bool m_Empty = true;

        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryEnvelope; } }
        public override bool IsEmpty { get { return m_Empty; } }
        internal override bool IsArea { get { return true; } }

        public double XMin { get { return m_XMin; } set { m_XMin = value; m_Empty = false; } }
        public double YMin { get { return m_YMin; } set { m_YMin = value; m_Empty = false; } }
        public double XMax { get { return m_XMax; } set { m_XMax = value; m_Empty = false; } }
        public double YMax { get { return m_YMax; } set { m_YMax = value; m_Empty = false; } }

        /// <summary>Setting the width keeps XMin.</summary>
        public double Width { get { return m_XMax - m_XMin; } set { m_XMax = m_XMin + value; m_Empty = false; } }
        /// <summary>Setting the height keeps YMin.</summary>
        public double Height { get { return m_YMax - m_YMin; } set { m_YMax = m_YMin + value; m_Empty = false; } }

        public IPoint UpperLeft { get { return Corner(m_XMin, m_YMax); } }
        public IPoint UpperRight { get { return Corner(m_XMax, m_YMax); } }
        public IPoint LowerLeft { get { return Corner(m_XMin, m_YMin); } }
        public IPoint LowerRight { get { return Corner(m_XMax, m_YMin); } }

        private static IPoint Corner(double x, double y)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            return p;
        }

        public void PutCoords(double XMin, double YMin, double XMax, double YMax)
        {
            m_XMin = Math.Min(XMin, XMax);
            m_XMax = Math.Max(XMin, XMax);
            m_YMin = Math.Min(YMin, YMax);
            m_YMax = Math.Max(YMin, YMax);
            m_Empty = false;
        }

        /// <summary>
        /// asRatio is ignored, so dx and dy are always added to each side; the real engine scales
        /// width and height by dx and dy about the center when asRatio is true.
        /// </summary>
        public void Expand(double dx, double dy, bool asRatio)
        {
            m_XMin -= dx; m_XMax += dx;
            m_YMin -= dy; m_YMax += dy;
        }

        public void Union(IEnvelope inEnvelope)
        {
            if (inEnvelope == null || inEnvelope.IsEmpty)
                return;
            if (m_Empty)
            {
                PutCoords(inEnvelope.XMin, inEnvelope.YMin, inEnvelope.XMax, inEnvelope.YMax);
                return;
            }
            PutCoords(Math.Min(m_XMin, inEnvelope.XMin), Math.Min(m_YMin, inEnvelope.YMin),
                Math.Max(m_XMax, inEnvelope.XMax), Math.Max(m_YMax, inEnvelope.YMax));
        }

        public override IEnvelope Envelope { get { return (IEnvelope)Clone(); } }

        public IPoint Centroid { get { return Corner((m_XMin + m_XMax) / 2, (m_YMin + m_YMax) / 2); } }

        /// <summary>The ring LowerLeft, UpperLeft, UpperRight, LowerRight, LowerLeft.</summary>
        internal override List<GeometryVertex> Vertices()
        {
            List<GeometryVertex> pts = new List<GeometryVertex>();
            if (m_Empty)
                return pts;
            pts.Add(new GeometryVertex(m_XMin, m_YMin, 0));
            pts.Add(new GeometryVertex(m_XMin, m_YMax, 0));
            pts.Add(new GeometryVertex(m_XMax, m_YMax, 0));
            pts.Add(new GeometryVertex(m_XMax, m_YMin, 0));
            pts.Add(new GeometryVertex(m_XMin, m_YMin, 0));
            return pts;
        }
    }

    /// <summary>Base of polylines and polygons: one part, kept as a list of vertices (arcs are densified).</summary>
    [Serializable]
    public abstract class PolycurveBase : GeometryBase, ICurve, IPointCollection, ISegmentCollection, IZ
    {
        /// <summary>
        /// Polylines and polygons hold a single part here, as a flat vertex list, whereas the real
        /// classes keep several parts made of true segments; a circular or elliptic arc added
        /// through AddSegment therefore becomes 72 chords and its curve is lost.
        /// </summary>
        protected List<GeometryVertex> m_Points = new List<GeometryVertex>();

        public override bool IsEmpty { get { return m_Points.Count == 0; } }

        internal override List<GeometryVertex> Vertices()
        {
            return new List<GeometryVertex>(m_Points);
        }

        public double Length { get { return GeometryMath.PathLength(Vertices()); } }

        public IPoint FromPoint
        {
            get { return m_Points.Count == 0 ? new PointClass() : PointClass.Make(m_Points[0]); }
            set
            {
                GeometryVertex v = new GeometryVertex(value.X, value.Y, value.Z);
                if (m_Points.Count == 0)
                    m_Points.Add(v);
                else
                    m_Points[0] = v;
            }
        }

        public IPoint ToPoint
        {
            get { return m_Points.Count == 0 ? new PointClass() : PointClass.Make(m_Points[m_Points.Count - 1]); }
            set
            {
                GeometryVertex v = new GeometryVertex(value.X, value.Y, value.Z);
                if (m_Points.Count < 2)
                    m_Points.Add(v);
                else
                    m_Points[m_Points.Count - 1] = v;
            }
        }

        public void QueryPointAndDistance(esriSegmentExtension extension, IPoint inPoint, bool asRatio, IPoint outPoint,
            ref double distanceAlongCurve, ref double distanceFromCurve, ref bool bRightSide)
        {
            // extension and asRatio are ignored: the nearest point is never sought on an extended
            // curve, and distanceAlongCurve is always an absolute length, whereas the real engine
            // returns it as a fraction of the curve's length when asRatio is true.
            GeometryMath.NearestOnPath(Vertices(), inPoint.X, inPoint.Y, outPoint,
                ref distanceAlongCurve, ref distanceFromCurve, ref bRightSide);
        }

        public int PointCount { get { return m_Points.Count; } }

        public IPoint get_Point(int i)
        {
            return PointClass.Make(m_Points[i]);
        }

        public void AddPoint(IPoint inPoint, ref object before, ref object after)
        {
            // before and after are ignored and the point is always appended, while the real
            // collection inserts it before or after the given index when one is passed.
            m_Points.Add(new GeometryVertex(inPoint.X, inPoint.Y, inPoint.Z));
        }

        /// <summary>Appends the segment's vertices, leaving out its first vertex where it is the current last one.</summary>
        public void AddSegment(ISegment inSegment, ref object before, ref object after)
        {
            // As in AddPoint, before and after are ignored and the vertices always go at the end.
            List<GeometryVertex> pts = ((GeometryBase)inSegment).Vertices();
            for (int i = 0; i < pts.Count; i++)
            {
                if (i == 0 && m_Points.Count > 0)
                {
                    GeometryVertex last = m_Points[m_Points.Count - 1];
                    if (last.X == pts[0].X && last.Y == pts[0].Y)
                        continue;
                }
                m_Points.Add(pts[i]);
            }
        }

        public void SetConstantZ(double Z)
        {
            for (int i = 0; i < m_Points.Count; i++)
            {
                GeometryVertex v = m_Points[i];
                v.Z = Z;
                m_Points[i] = v;
            }
        }
    }

    [Serializable]
    public class PolylineClass : PolycurveBase, IPolyline
    {
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPolyline; } }
    }

    /// <summary>A polygon of one ring; the ring closes itself (the last vertex joins the first).</summary>
    [Serializable]
    public class PolygonClass : PolycurveBase, IPolygon, IArea, ITopologicalOperator
    {
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPolygon; } }
        internal override bool IsArea { get { return true; } }

        internal override List<GeometryVertex> Vertices()
        {
            List<GeometryVertex> pts = new List<GeometryVertex>(m_Points);
            if (pts.Count > 1 && (pts[0].X != pts[pts.Count - 1].X || pts[0].Y != pts[pts.Count - 1].Y))
                pts.Add(pts[0]);
            return pts;
        }

        public IPoint Centroid
        {
            get
            {
                List<GeometryVertex> pts = Vertices();
                double a = GeometryMath.SignedArea(pts);
                IPoint p = new PointClass();
                if (pts.Count == 0)
                    return p;
                if (a == 0)
                {
                    IEnvelope pEnv = Envelope;
                    p.PutCoords((pEnv.XMin + pEnv.XMax) / 2, (pEnv.YMin + pEnv.YMax) / 2);
                    return p;
                }
                double cx = 0, cy = 0;
                for (int i = 0; i + 1 < pts.Count; i++)
                {
                    double f = pts[i].X * pts[i + 1].Y - pts[i + 1].X * pts[i].Y;
                    cx += (pts[i].X + pts[i + 1].X) * f;
                    cy += (pts[i].Y + pts[i + 1].Y) * f;
                }
                p.PutCoords(cx / (6 * a), cy / (6 * a));
                return p;
            }
        }

        /// <summary>The ring as a polyline.</summary>
        public IGeometry Boundary
        {
            get
            {
                PolylineClass pLine = new PolylineClass();
                object missing = Type.Missing;
                foreach (GeometryVertex v in Vertices())
                    pLine.AddPoint(PointClass.Make(v), ref missing, ref missing);
                pLine.ZAware = m_ZAware;
                return pLine;
            }
        }
    }

    /// <summary>Base of segments (line, circular and elliptic arc).</summary>
    [Serializable]
    public abstract class SegmentBase : GeometryBase, ISegment
    {
        public override bool IsEmpty { get { return Vertices().Count == 0; } }

        public double Length { get { return GeometryMath.PathLength(Vertices()); } }

        public virtual IPoint FromPoint
        {
            get { List<GeometryVertex> pts = Vertices(); return pts.Count == 0 ? new PointClass() : PointClass.Make(pts[0]); }
            // Setting an end point of an arc throws here, whereas the real segments accept new end
            // points through ICurve.
            set { throw new NotSupportedException("The stand-in sets the end points of lines only."); }
        }

        public virtual IPoint ToPoint
        {
            get { List<GeometryVertex> pts = Vertices(); return pts.Count == 0 ? new PointClass() : PointClass.Make(pts[pts.Count - 1]); }
            set { throw new NotSupportedException("The stand-in sets the end points of lines only."); }
        }

        public void QueryPointAndDistance(esriSegmentExtension extension, IPoint inPoint, bool asRatio, IPoint outPoint,
            ref double distanceAlongCurve, ref double distanceFromCurve, ref bool bRightSide)
        {
            // As on polycurves, extension and asRatio are ignored, so the result is never on an
            // extension and never a ratio.
            GeometryMath.NearestOnPath(Vertices(), inPoint.X, inPoint.Y, outPoint,
                ref distanceAlongCurve, ref distanceFromCurve, ref bRightSide);
        }
    }

    [Serializable]
    public class LineClass : SegmentBase, ILine
    {
        private GeometryVertex m_From;
        private GeometryVertex m_To;
        private bool m_HasFrom = false;
        private bool m_HasTo = false;

        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryLine; } }

        public override IPoint FromPoint
        {
            get { return base.FromPoint; }
            set { m_From = new GeometryVertex(value.X, value.Y, value.Z); m_HasFrom = true; }
        }

        public override IPoint ToPoint
        {
            get { return base.ToPoint; }
            set { m_To = new GeometryVertex(value.X, value.Y, value.Z); m_HasTo = true; }
        }

        public void PutCoords(IPoint from, IPoint to)
        {
            FromPoint = from;
            ToPoint = to;
        }

        internal override List<GeometryVertex> Vertices()
        {
            List<GeometryVertex> pts = new List<GeometryVertex>();
            if (m_HasFrom && m_HasTo)
            {
                pts.Add(m_From);
                pts.Add(m_To);
            }
            return pts;
        }
    }

    /// <summary>A full circle (ConstructCircle), densified into 72 chords.</summary>
    [Serializable]
    public class CircularArcClass : SegmentBase, ICircularArc, IConstructCircularArc
    {
        private double m_CenterX = 0;
        private double m_CenterY = 0;
        private double m_Radius = 0;
        private bool m_Constructed = false;

        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryCircularArc; } }

        /// <summary>
        /// isCCW is ignored, so Vertices always yields a clockwise ring starting at the top. Length
        /// and distances come from 72 chords and fall a little short of a true circle: for example,
        /// radius 10 gives a Length of about 62.812 instead of 2πr ≈ 62.832.
        /// </summary>
        public void ConstructCircle(IPoint centerPoint, double Radius, bool isCCW)
        {
            m_CenterX = centerPoint.X;
            m_CenterY = centerPoint.Y;
            m_Radius = Radius;
            m_Constructed = true;
        }

        internal override List<GeometryVertex> Vertices()
        {
            return m_Constructed ? GeometryMath.Ellipse(m_CenterX, m_CenterY, m_Radius, m_Radius) : new List<GeometryVertex>();
        }
    }

    /// <summary>A full ellipse inscribed in an envelope (ConstructEnvelope), densified into 72 chords.</summary>
    [Serializable]
    public class EllipticArcClass : SegmentBase, IEllipticArc, IConstructEllipticArc
    {
        private double m_CenterX = 0;
        private double m_CenterY = 0;
        private double m_SemiX = 0;
        private double m_SemiY = 0;
        private bool m_Constructed = false;

        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryEllipticArc; } }

        /// <summary>
        /// As with the circle, the ellipse is measured on 72 chords, so Length and distances are
        /// slightly smaller than those of a true elliptic arc.
        /// </summary>
        public void ConstructEnvelope(IEnvelope Envelope)
        {
            m_CenterX = (Envelope.XMin + Envelope.XMax) / 2;
            m_CenterY = (Envelope.YMin + Envelope.YMax) / 2;
            m_SemiX = Envelope.Width / 2;
            m_SemiY = Envelope.Height / 2;
            m_Constructed = true;
        }

        internal override List<GeometryVertex> Vertices()
        {
            return m_Constructed ? GeometryMath.Ellipse(m_CenterX, m_CenterY, m_SemiX, m_SemiY) : new List<GeometryVertex>();
        }
    }

    /// <summary>Planar computations on vertex lists.</summary>
    internal static class GeometryMath
    {
        public static double Dist(double x1, double y1, double x2, double y2)
        {
            double dx = x2 - x1, dy = y2 - y1;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public static double PathLength(List<GeometryVertex> pts)
        {
            double len = 0;
            for (int i = 0; i + 1 < pts.Count; i++)
                len += Dist(pts[i].X, pts[i].Y, pts[i + 1].X, pts[i + 1].Y);
            return len;
        }

        public static double SignedArea(List<GeometryVertex> ring)
        {
            double a = 0;
            for (int i = 0; i + 1 < ring.Count; i++)
                a += ring[i].X * ring[i + 1].Y - ring[i + 1].X * ring[i].Y;
            return a / 2;
        }

        /// <summary>Closed clockwise ring of an ellipse, 72 chords, starting at the top.</summary>
        public static List<GeometryVertex> Ellipse(double cx, double cy, double rx, double ry)
        {
            List<GeometryVertex> pts = new List<GeometryVertex>();
            const int n = 72;
            for (int i = 0; i <= n; i++)
            {
                double t = Math.PI / 2 - 2 * Math.PI * (i % n) / n;
                pts.Add(new GeometryVertex(cx + rx * Math.Cos(t), cy + ry * Math.Sin(t), 0));
            }
            return pts;
        }

        public static bool InRing(List<GeometryVertex> ring, double x, double y)
        {
            bool inside = false;
            for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
            {
                if (((ring[i].Y > y) != (ring[j].Y > y)) &&
                    (x < (ring[j].X - ring[i].X) * (y - ring[i].Y) / (ring[j].Y - ring[i].Y) + ring[i].X))
                    inside = !inside;
            }
            if (inside)
                return true;
            // on the boundary counts as inside
            for (int i = 0; i + 1 < ring.Count; i++)
            {
                double nx, ny;
                if (PointSegment(x, y, ring[i], ring[i + 1], out nx, out ny) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>Distance from (x,y) to segment a-b, with the nearest point.</summary>
        public static double PointSegment(double x, double y, GeometryVertex a, GeometryVertex b, out double nx, out double ny)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y;
            double len2 = dx * dx + dy * dy;
            double t = len2 == 0 ? 0 : ((x - a.X) * dx + (y - a.Y) * dy) / len2;
            t = Math.Max(0, Math.Min(1, t));
            nx = a.X + t * dx;
            ny = a.Y + t * dy;
            return Dist(x, y, nx, ny);
        }

        private static double PointToPath(double x, double y, List<GeometryVertex> pts)
        {
            if (pts.Count == 1)
                return Dist(x, y, pts[0].X, pts[0].Y);
            double best = double.MaxValue;
            for (int i = 0; i + 1 < pts.Count; i++)
            {
                double nx, ny;
                best = Math.Min(best, PointSegment(x, y, pts[i], pts[i + 1], out nx, out ny));
            }
            return best;
        }

        private static bool SegmentsCross(GeometryVertex a, GeometryVertex b, GeometryVertex c, GeometryVertex d)
        {
            double d1 = (d.X - c.X) * (a.Y - c.Y) - (d.Y - c.Y) * (a.X - c.X);
            double d2 = (d.X - c.X) * (b.Y - c.Y) - (d.Y - c.Y) * (b.X - c.X);
            double d3 = (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
            double d4 = (b.X - a.X) * (d.Y - a.Y) - (b.Y - a.Y) * (d.X - a.X);
            return ((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0));
        }

        /// <summary>Shortest distance between two vertex paths (0 where they cross).</summary>
        public static double DistanceBetween(List<GeometryVertex> a, List<GeometryVertex> b)
        {
            if (a.Count == 0 || b.Count == 0)
                return 0;
            for (int i = 0; i + 1 < a.Count; i++)
                for (int j = 0; j + 1 < b.Count; j++)
                    if (SegmentsCross(a[i], a[i + 1], b[j], b[j + 1]))
                        return 0;
            double best = double.MaxValue;
            foreach (GeometryVertex v in a)
                best = Math.Min(best, PointToPath(v.X, v.Y, b));
            foreach (GeometryVertex v in b)
                best = Math.Min(best, PointToPath(v.X, v.Y, a));
            return best;
        }

        public static void NearestOnPath(List<GeometryVertex> pts, double x, double y, IPoint outPoint,
            ref double distanceAlongCurve, ref double distanceFromCurve, ref bool bRightSide)
        {
            if (pts.Count == 0)
                return;
            double best = double.MaxValue, along = 0, walked = 0, bx = pts[0].X, by = pts[0].Y;
            bool right = false;
            if (pts.Count == 1)
                best = Dist(x, y, bx, by);
            for (int i = 0; i + 1 < pts.Count; i++)
            {
                double nx, ny;
                double d = PointSegment(x, y, pts[i], pts[i + 1], out nx, out ny);
                if (d < best)
                {
                    best = d;
                    bx = nx;
                    by = ny;
                    along = walked + Dist(pts[i].X, pts[i].Y, nx, ny);
                    right = ((pts[i + 1].X - pts[i].X) * (y - pts[i].Y) - (pts[i + 1].Y - pts[i].Y) * (x - pts[i].X)) < 0;
                }
                walked += Dist(pts[i].X, pts[i].Y, pts[i + 1].X, pts[i + 1].Y);
            }
            if (outPoint != null)
                outPoint.PutCoords(bx, by);
            distanceAlongCurve = along;
            distanceFromCurve = best;
            bRightSide = right;
        }
    }
}
