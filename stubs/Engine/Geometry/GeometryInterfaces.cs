// Stand-in for the GIS engine (ESRI.ArcGIS.Geometry): geometry enums and interfaces.
using System;

namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryType
    {
        esriGeometryNull = 0,
        esriGeometryPoint = 1,
        esriGeometryMultipoint = 2,
        esriGeometryPolyline = 3,
        esriGeometryPolygon = 4,
        esriGeometryEnvelope = 5,
        esriGeometryPath = 6,
        esriGeometryAny = 7,
        esriGeometryMultiPatch = 9,
        esriGeometryRing = 11,
        esriGeometryLine = 13,
        esriGeometryCircularArc = 14,
        esriGeometryBezier3Curve = 15,
        esriGeometryEllipticArc = 16,
        esriGeometryBag = 17,
        esriGeometryTriangleStrip = 18,
        esriGeometryTriangleFan = 19,
        esriGeometryRay = 20,
        esriGeometrySphere = 21,
        esriGeometryTriangles = 22
    }

    public enum esriGeometryHitPartType
    {
        esriGeometryPartNone = 0,
        esriGeometryPartVertex = 1,
        esriGeometryPartBoundary = 4,
        esriGeometryPartMidpoint = 8,
        esriGeometryPartCentroid = 16,
        esriGeometryPartEndpoint = 32,
        esriGeometryPartSurface = 64
    }

    public enum esriSegmentExtension
    {
        esriNoExtension = 0,
        esriExtendTangentAtFrom = 1,
        esriExtendEmbeddedAtFrom = 2,
        esriExtendTangentAtTo = 4,
        esriExtendEmbeddedAtTo = 8,
        esriExtendTangents = 5,
        esriExtendEmbedded = 10,
        esriExtendAtFrom = 3,
        esriExtendAtTo = 12
    }

    public interface IGeometry
    {
        esriGeometryType GeometryType { get; }
        IEnvelope Envelope { get; }
        bool IsEmpty { get; }
    }

    /// <summary>
    /// Only a few of the real IPoint members are declared; QueryCoords, for example, is not.
    /// </summary>
    public interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
        void PutCoords(double X, double Y);
    }

    public interface IEnvelope : IGeometry
    {
        double XMin { get; set; }
        double YMin { get; set; }
        double XMax { get; set; }
        double YMax { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        IPoint UpperLeft { get; }
        IPoint UpperRight { get; }
        IPoint LowerLeft { get; }
        IPoint LowerRight { get; }
        void PutCoords(double XMin, double YMin, double XMax, double YMax);
        void Expand(double dx, double dy, bool asRatio);
        void Union(IEnvelope inEnvelope);
    }

    /// <summary>
    /// The real IArea also exposes Area and other members; only Centroid is declared here.
    /// </summary>
    public interface IArea
    {
        IPoint Centroid { get; }
    }

    public interface ICurve : IGeometry
    {
        double Length { get; }
        IPoint FromPoint { get; set; }
        IPoint ToPoint { get; set; }
        void QueryPointAndDistance(esriSegmentExtension extension, IPoint inPoint, bool asRatio, IPoint outPoint,
            ref double distanceAlongCurve, ref double distanceFromCurve, ref bool bRightSide);
    }

    /// <summary>
    /// In the real engine, IPolyline and IPolygon derive from IPolycurve rather than directly from
    /// ICurve, so members of IPolycurve are not available through these interfaces here.
    /// </summary>
    public interface IPolyline : ICurve
    {
    }

    public interface IPolygon : ICurve
    {
    }

    public interface ISegment : ICurve
    {
    }

    public interface ILine : ISegment
    {
        void PutCoords(IPoint from, IPoint to);
    }

    public interface ICircularArc : ISegment
    {
    }

    public interface IConstructCircularArc
    {
        void ConstructCircle(IPoint centerPoint, double Radius, bool isCCW);
    }

    public interface IEllipticArc : ISegment
    {
    }

    public interface IConstructEllipticArc
    {
        void ConstructEnvelope(IEnvelope Envelope);
    }

    public interface IPointCollection
    {
        int PointCount { get; }
        IPoint get_Point(int i);
        void AddPoint(IPoint inPoint, ref object before, ref object after);
    }

    public interface ISegmentCollection
    {
        void AddSegment(ISegment inSegment, ref object before, ref object after);
    }

    public interface IZAware
    {
        bool ZAware { get; set; }
    }

    public interface IZ
    {
        void SetConstantZ(double Z);
    }

    public interface IHitTest
    {
        bool HitTest(IPoint QueryPoint, double searchRadius, esriGeometryHitPartType geometryPart, IPoint hitPoint,
            ref double hitDistance, ref int hitPartIndex, ref int hitSegmentIndex, ref bool bRightSide);
    }

    public interface IProximityOperator
    {
        double ReturnDistance(IGeometry other);
    }

    public interface ITopologicalOperator
    {
        IGeometry Boundary { get; }
    }
}
