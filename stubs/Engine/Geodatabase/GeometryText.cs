// Stand-in for the GIS engine (ESRI.ArcGIS.Geodatabase): the text form of shapes kept in the SHAPE columns ("POINT (x y)", "LINESTRING (x y, ...)", "POLYGON ((x y, ...))", with Z when the shape is Z-aware).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    internal static class GeometryText
    {
        /// <summary>The text of a geometry, or null for no or an empty geometry.</summary>
        public static string ToText(IGeometry Shape)
        {
            if (Shape == null || Shape.IsEmpty)
                return null;
            IZAware pZAware = Shape as IZAware;
            bool bZ = pZAware != null && pZAware.ZAware;
            string strZ = bZ ? " Z" : "";

            IPoint pPoint = Shape as IPoint;
            if (pPoint != null)
                return "POINT" + strZ + " (" + Coords(pPoint, bZ) + ")";

            IEnvelope pEnvelope = Shape as IEnvelope;
            if (pEnvelope != null)
                return "POLYGON ((" + Num(pEnvelope.XMin) + " " + Num(pEnvelope.YMin) + ", " + Num(pEnvelope.XMin) + " " + Num(pEnvelope.YMax) + ", "
                    + Num(pEnvelope.XMax) + " " + Num(pEnvelope.YMax) + ", " + Num(pEnvelope.XMax) + " " + Num(pEnvelope.YMin) + ", "
                    + Num(pEnvelope.XMin) + " " + Num(pEnvelope.YMin) + "))";

            List<IPoint> pPoints = new List<IPoint>();
            IPointCollection pCollection = Shape as IPointCollection;
            if (pCollection != null)
            {
                for (int i = 0; i < pCollection.PointCount; i++)
                    pPoints.Add(pCollection.get_Point(i));
            }
            else if (Shape is ICurve)
            {
                // A curve that is not a point collection is written by its two end points only, so
                // whatever lies between them is lost.
                pPoints.Add(((ICurve)Shape).FromPoint);
                pPoints.Add(((ICurve)Shape).ToPoint);
            }

            StringBuilder pText = new StringBuilder();
            switch (Shape.GeometryType)
            {
                case esriGeometryType.esriGeometryPolygon:
                    pText.Append("POLYGON").Append(strZ).Append(" ((");
                    AppendCoords(pText, pPoints, bZ);
                    return pText.Append("))").ToString();
                default:
                    pText.Append("LINESTRING").Append(strZ).Append(" (");
                    AppendCoords(pText, pPoints, bZ);
                    return pText.Append(")").ToString();
            }
        }

        private static void AppendCoords(StringBuilder pText, List<IPoint> pPoints, bool bZ)
        {
            for (int i = 0; i < pPoints.Count; i++)
                pText.Append(i > 0 ? ", " : "").Append(Coords(pPoints[i], bZ));
        }

        private static string Coords(IPoint pPoint, bool bZ)
        {
            return Num(pPoint.X) + " " + Num(pPoint.Y) + (bZ ? " " + Num(pPoint.Z) : "");
        }

        private static string Num(double d)
        {
            return d.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The geometry of a text, or null for no text. Parts of MULTILINESTRING and MULTIPOLYGON are joined
        /// into one part (the geometries have one part); a third coordinate is the Z value.
        /// </summary>
        public static IGeometry FromText(string Text)
        {
            if (Text == null || Text.Trim() == "")
                return null;
            string strText = Text.Trim();
            int iOpen = strText.IndexOf('(');
            string strHead = (iOpen < 0 ? strText : strText.Substring(0, iOpen)).Trim().ToUpperInvariant();
            string[] pHead = strHead.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            string strType = pHead.Length > 0 ? pHead[0] : "";
            bool bZ = pHead.Length > 1 && pHead[1].Contains("Z");

            List<double[]> pCoords = new List<double[]>();
            if (iOpen >= 0)
            {
                int iClose = strText.LastIndexOf(')');
                string strBody = iClose > iOpen ? strText.Substring(iOpen + 1, iClose - iOpen - 1) : strText.Substring(iOpen + 1);
                foreach (string strTuple in strBody.Replace("(", " ").Replace(")", " ").Split(','))
                {
                    string[] pParts = strTuple.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    if (pParts.Length < 2)
                        continue;
                    double[] pXYZ = new double[3];
                    for (int i = 0; i < pParts.Length && i < 3; i++)
                        pXYZ[i] = double.Parse(pParts[i], NumberStyles.Float, CultureInfo.InvariantCulture);
                    if (pParts.Length > 2)
                        bZ = true;
                    pCoords.Add(pXYZ);
                }
            }

            IGeometry pShape;
            if (strType == "POINT")
            {
                IPoint pPoint = new PointClass();
                if (pCoords.Count > 0)
                {
                    pPoint.PutCoords(pCoords[0][0], pCoords[0][1]);
                    pPoint.Z = pCoords[0][2];
                }
                pShape = pPoint;
            }
            else
            {
                IPointCollection pCollection;
                if (strType == "POLYGON" || strType == "MULTIPOLYGON")
                    pCollection = new PolygonClass();
                else
                    pCollection = new PolylineClass();
                object missing = Type.Missing;
                foreach (double[] pXYZ in pCoords)
                {
                    IPoint pPoint = new PointClass();
                    pPoint.PutCoords(pXYZ[0], pXYZ[1]);
                    pPoint.Z = pXYZ[2];
                    pCollection.AddPoint(pPoint, ref missing, ref missing);
                }
                pShape = (IGeometry)pCollection;
            }
            IZAware pZAware = pShape as IZAware;
            if (pZAware != null)
                pZAware.ZAware = bZ;
            return pShape;
        }
    }
}
