// Stand-in for the GIS engine (ESRI.ArcGIS.Geodatabase): feature datasets, tables, feature classes and raster datasets listed in GDB_CATALOG; a table or feature class reads and writes its SQL table (OBJECTID, SHAPE as text, attribute columns).
using System;
using System.Collections.Generic;
using System.Text;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A feature dataset: holds the feature classes whose catalog PARENT is its name.</summary>
    public class SdeFeatureDataset : IDataset, IFeatureClassContainer
    {
        private SdeWorkspace m_Workspace;
        private CatalogEntry m_Entry;

        internal SdeFeatureDataset(SdeWorkspace Workspace, CatalogEntry Entry)
        {
            m_Workspace = Workspace;
            m_Entry = Entry;
        }

        public string Name { get { return m_Entry.Name; } }
        public string BrowseName { get { return m_Entry.Name; } }
        public IWorkspace Workspace { get { return m_Workspace; } }

        private List<CatalogEntry> ClassEntries()
        {
            List<CatalogEntry> pList = new List<CatalogEntry>();
            foreach (CatalogEntry pEntry in m_Workspace.ReadCatalog())
            {
                if (string.Equals(pEntry.DatasetType, "FeatureClass", StringComparison.OrdinalIgnoreCase)
                    && string.Equals(pEntry.Parent, m_Entry.Name, StringComparison.OrdinalIgnoreCase))
                    pList.Add(pEntry);
            }
            return pList;
        }

        public int ClassCount
        {
            get { return ClassEntries().Count; }
        }

        public IFeatureClass get_Class(int Index)
        {
            return (IFeatureClass)m_Workspace.GetDataset(ClassEntries()[Index]);
        }

        /// <summary>The class named by its full or short name (case-insensitive), or null.</summary>
        public IFeatureClass get_ClassByName(string Name)
        {
            List<CatalogEntry> pEntries = ClassEntries();
            foreach (CatalogEntry pEntry in pEntries)
            {
                if (string.Equals(pEntry.Name, Name, StringComparison.OrdinalIgnoreCase))
                    return (IFeatureClass)m_Workspace.GetDataset(pEntry);
            }
            foreach (CatalogEntry pEntry in pEntries)
            {
                if (pEntry.Matches(Name))
                    return (IFeatureClass)m_Workspace.GetDataset(pEntry);
            }
            return null;
        }
    }

    /// <summary>A table kept in a SQL table whose key is OBJECTID.</summary>
    public class SdeTable : IDataset, ITable
    {
        internal SdeWorkspace m_Workspace;
        internal CatalogEntry m_Entry;
        private Fields m_Fields;
        private int m_LastReservedOID = 0;

        internal SdeTable(SdeWorkspace Workspace, CatalogEntry Entry)
        {
            m_Workspace = Workspace;
            m_Entry = Entry;
        }

        public string Name { get { return m_Entry.Name; } }
        public string BrowseName { get { return m_Entry.Name; } }
        public IWorkspace Workspace { get { return m_Workspace; } }

        internal string TableName
        {
            get { return string.IsNullOrEmpty(m_Entry.TableName) ? CatalogEntry.ShortName(m_Entry.Name) : m_Entry.TableName; }
        }

        public IFields Fields
        {
            get { return GetFields(); }
        }

        internal Fields GetFields()
        {
            if (m_Fields == null)
                m_Fields = m_Workspace.ReadFields(TableName);
            return m_Fields;
        }

        /// <summary>A new row object of this table (features for feature classes).</summary>
        internal virtual SdeRow MakeRow()
        {
            return new SdeRow(this, GetFields());
        }

        /// <summary>Changes kept by a subclass when the table's rows change.</summary>
        protected virtual void OnRowsChanged()
        {
        }

        /// <summary>
        /// SELECT &lt;SubFields or *&gt; FROM &lt;table&gt; WHERE &lt;clause&gt;. SubFields may start with
        /// DISTINCT and may put the names in parentheses. A spatial filter keeps the rows whose shape meets
        /// the filter geometry: their envelopes first, then the shapes themselves.
        /// </summary>
        internal List<SdeRow> SearchRows(IQueryFilter QueryFilter)
        {
            Fields pFields = GetFields();
            ISpatialFilter pSpatialFilter = QueryFilter as ISpatialFilter;
            IEnvelope pFilterEnvelope = null;
            if (pSpatialFilter != null && pSpatialFilter.Geometry != null && !pSpatialFilter.Geometry.IsEmpty)
                pFilterEnvelope = pSpatialFilter.Geometry.Envelope;

            bool bDistinct = false;
            List<string> pNames = new List<string>();
            string strSubFields = QueryFilter == null ? null : QueryFilter.SubFields;
            if (!string.IsNullOrEmpty(strSubFields))
            {
                string strText = strSubFields.Trim();
                if (strText.Length > 8 && strText.Substring(0, 8).ToUpperInvariant() == "DISTINCT"
                    && (strText[8] == ' ' || strText[8] == '('))
                {
                    bDistinct = true;
                    strText = strText.Substring(8);
                }
                foreach (string strPart in strText.Replace("(", " ").Replace(")", " ").Split(','))
                {
                    if (strPart.Trim() != "")
                        pNames.Add(strPart.Trim());
                }
                if (pNames.Contains("*"))
                    pNames.Clear();
            }
            if (pNames.Count > 0 && !bDistinct)
            {
                if (pFields.OIDIndex >= 0 && !ContainsName(pNames, pFields.Name(pFields.OIDIndex)))
                    pNames.Insert(0, pFields.Name(pFields.OIDIndex));
                if (pFilterEnvelope != null && pFields.ShapeIndex >= 0 && !ContainsName(pNames, pFields.Name(pFields.ShapeIndex)))
                    pNames.Add(pFields.Name(pFields.ShapeIndex));
            }

            StringBuilder pSql = new StringBuilder("SELECT ");
            if (bDistinct)
                pSql.Append("DISTINCT ");
            pSql.Append(pNames.Count == 0 ? "*" : string.Join(", ", pNames.ToArray()));
            pSql.Append(" FROM ").Append(TableName);
            string strWhere = QueryFilter == null ? null : QueryFilter.WhereClause;
            if (!string.IsNullOrEmpty(strWhere) && strWhere.Trim() != "")
                pSql.Append(" WHERE ").Append(strWhere);

            string[] pColumnNames;
            Type[] pColumnTypes;
            List<object[]> pData = m_Workspace.Read(pSql.ToString(), null, out pColumnNames, out pColumnTypes);

            int[] pFieldIndex = new int[pColumnNames.Length];
            for (int c = 0; c < pColumnNames.Length; c++)
            {
                pFieldIndex[c] = pFields.FindField(pColumnNames[c]);
                if (pFieldIndex[c] < 0 && pNames.Count == pColumnNames.Length)
                    pFieldIndex[c] = pFields.FindField(pNames[c]);
            }

            List<SdeRow> pRows = new List<SdeRow>();
            foreach (object[] pValues in pData)
            {
                SdeRow pRow = MakeRow();
                for (int c = 0; c < pValues.Length; c++)
                {
                    if (pFieldIndex[c] >= 0)
                        pRow.LoadValue(pFieldIndex[c], pValues[c]);
                }
                // The filter's SpatialRel is never read, so every spatial filter acts as
                // intersects here. In the library, touches, within and the other relations each
                // give their own test.
                if (pFilterEnvelope != null && !ShapeMeets(pRow.ShapeValue(), pSpatialFilter.Geometry, pFilterEnvelope))
                    continue;
                pRows.Add(pRow);
            }
            return pRows;
        }

        private static bool ContainsName(List<string> Names, string Name)
        {
            foreach (string strName in Names)
            {
                if (string.Equals(strName, Name, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>The shape meets the filter geometry: a point, a line's segments or a polygon's inside or
        /// edges are at no distance from it.</summary>
        private static bool ShapeMeets(IGeometry Shape, IGeometry FilterGeometry, IEnvelope FilterEnvelope)
        {
            if (Shape == null || Shape.IsEmpty)
                return false;
            IEnvelope pEnv = Shape.Envelope;
            if (pEnv.XMax < FilterEnvelope.XMin || pEnv.XMin > FilterEnvelope.XMax
                || pEnv.YMax < FilterEnvelope.YMin || pEnv.YMin > FilterEnvelope.YMax)
                return false;
            return ((IProximityOperator)Shape).ReturnDistance(FilterGeometry) == 0;
        }

        /// <summary>A new OBJECTID: one more than the table's largest (and than any handed out before).</summary>
        internal int ReserveOID()
        {
            string[] pNames;
            Type[] pTypes;
            List<object[]> pData = m_Workspace.Read("SELECT MAX(OBJECTID) FROM " + TableName, null, out pNames, out pTypes);
            int iMax = 0;
            if (pData.Count > 0 && !(pData[0][0] is DBNull) && pData[0][0] != null)
                iMax = Convert.ToInt32(pData[0][0]);
            m_LastReservedOID = Math.Max(iMax, m_LastReservedOID) + 1;
            return m_LastReservedOID;
        }

        /// <summary>INSERT for a new row, UPDATE of the values it holds otherwise; either leaves its undo statement.</summary>
        internal void StoreRow(SdeRow Row)
        {
            Fields pFields = GetFields();
            List<string> pColumns = new List<string>();
            List<object> pValues = new List<object>();
            for (int i = 0; i < pFields.FieldCount; i++)
            {
                if (i == pFields.OIDIndex || !Row.IsLoaded(i))
                    continue;
                pColumns.Add(pFields.Name(i));
                pValues.Add(Row.DatabaseValue(i));
            }
            string strOIDName = pFields.OIDIndex >= 0 ? pFields.Name(pFields.OIDIndex) : "OBJECTID";

            if (Row.IsNew)
            {
                StringBuilder pNames = new StringBuilder(strOIDName);
                StringBuilder pParams = new StringBuilder("@p0");
                List<object> pArgs = new List<object>();
                pArgs.Add(Row.OID);
                for (int i = 0; i < pColumns.Count; i++)
                {
                    pNames.Append(", ").Append(pColumns[i]);
                    pParams.Append(", @p").Append(i + 1);
                    pArgs.Add(pValues[i]);
                }
                m_Workspace.ExecuteEdit("INSERT INTO " + TableName + " (" + pNames + ") VALUES (" + pParams + ")", pArgs.ToArray(),
                    "DELETE FROM " + TableName + " WHERE " + strOIDName + " = @p0", new object[] { Row.OID });
                Row.IsNew = false;
            }
            else
            {
                if (pColumns.Count == 0 || Row.OID < 0)
                    return;
                string[] pOldNames;
                Type[] pOldTypes;
                List<object[]> pOld = m_Workspace.Read("SELECT " + string.Join(", ", pColumns.ToArray()) + " FROM " + TableName
                    + " WHERE " + strOIDName + " = @p0", new object[] { Row.OID }, out pOldNames, out pOldTypes);
                StringBuilder pSet = new StringBuilder();
                List<object> pArgs = new List<object>();
                pArgs.Add(Row.OID);
                for (int i = 0; i < pColumns.Count; i++)
                {
                    if (i > 0)
                        pSet.Append(", ");
                    pSet.Append(pColumns[i]).Append(" = @p").Append(i + 1);
                    pArgs.Add(pValues[i]);
                }
                string strUpdate = "UPDATE " + TableName + " SET " + pSet + " WHERE " + strOIDName + " = @p0";
                object[] pUndoArgs = null;
                if (pOld.Count > 0)
                {
                    pUndoArgs = new object[pColumns.Count + 1];
                    pUndoArgs[0] = Row.OID;
                    Array.Copy(pOld[0], 0, pUndoArgs, 1, pColumns.Count);
                }
                m_Workspace.ExecuteEdit(strUpdate, pArgs.ToArray(), pUndoArgs == null ? null : strUpdate, pUndoArgs);
            }
            OnRowsChanged();
        }

        /// <summary>DELETE of the row; the undo statement inserts it again with all its columns.</summary>
        internal void DeleteRow(SdeRow Row)
        {
            if (Row.IsNew || Row.OID < 0)
                return;
            Fields pFields = GetFields();
            string strOIDName = pFields.OIDIndex >= 0 ? pFields.Name(pFields.OIDIndex) : "OBJECTID";
            string[] pOldNames;
            Type[] pOldTypes;
            List<object[]> pOld = m_Workspace.Read("SELECT * FROM " + TableName + " WHERE " + strOIDName + " = @p0",
                new object[] { Row.OID }, out pOldNames, out pOldTypes);
            string strUndo = null;
            if (pOld.Count > 0)
            {
                StringBuilder pParams = new StringBuilder();
                for (int i = 0; i < pOldNames.Length; i++)
                    pParams.Append(i > 0 ? ", " : "").Append("@p").Append(i);
                strUndo = "INSERT INTO " + TableName + " (" + string.Join(", ", pOldNames) + ") VALUES (" + pParams + ")";
            }
            m_Workspace.ExecuteEdit("DELETE FROM " + TableName + " WHERE " + strOIDName + " = @p0", new object[] { Row.OID },
                strUndo, pOld.Count > 0 ? pOld[0] : null);
            OnRowsChanged();
        }
    }

    /// <summary>A feature class: a table with a SHAPE column, its shape and feature type from the catalog.</summary>
    public class SdeFeatureClass : SdeTable, IFeatureClass, IGeoDataset
    {
        private IEnvelope m_Extent;

        internal SdeFeatureClass(SdeWorkspace Workspace, CatalogEntry Entry)
            : base(Workspace, Entry)
        {
        }

        public string AliasName
        {
            get { return string.IsNullOrEmpty(m_Entry.AliasName) ? CatalogEntry.ShortName(m_Entry.Name) : m_Entry.AliasName; }
        }

        public esriGeometryType ShapeType
        {
            get
            {
                switch ((m_Entry.ShapeType ?? "").ToUpperInvariant())
                {
                    case "POINT": return esriGeometryType.esriGeometryPoint;
                    case "MULTIPOINT": return esriGeometryType.esriGeometryMultipoint;
                    case "POLYLINE": return esriGeometryType.esriGeometryPolyline;
                    case "POLYGON": return esriGeometryType.esriGeometryPolygon;
                    // Any catalog shape type besides these four, such as a multipatch, reports
                    // esriGeometryNull here, although the library names further geometry types.
                    default: return esriGeometryType.esriGeometryNull;
                }
            }
        }

        public esriFeatureType FeatureType
        {
            get
            {
                switch ((m_Entry.FeatureType ?? "").ToUpperInvariant())
                {
                    case "ANNOTATION": return esriFeatureType.esriFTAnnotation;
                    case "DIMENSION": return esriFeatureType.esriFTDimension;
                    // Only annotation and dimension are told apart. Every other catalog feature
                    // type, including the library's network junction and edge types, comes back as
                    // simple.
                    default: return esriFeatureType.esriFTSimple;
                }
            }
        }

        public IFeatureCursor Search(IQueryFilter QueryFilter, bool Recycling)
        {
            // Recycling is ignored, so each row is a separate feature object. The library, with
            // recycling true, hands back one reused object whose values change on each
            // NextFeature.
            return new SdeCursor(SearchRows(QueryFilter));
        }

        /// <summary>A new feature with a new OBJECTID; Store writes it.</summary>
        public IFeature CreateFeature()
        {
            SdeFeature pFeature = (SdeFeature)MakeRow();
            pFeature.MarkNew(ReserveOID());
            return pFeature;
        }

        internal override SdeRow MakeRow()
        {
            return new SdeFeature(this, GetFields());
        }

        protected override void OnRowsChanged()
        {
            m_Extent = null;
        }

        /// <summary>The envelope of all shapes (empty when there are none).</summary>
        public IEnvelope Extent
        {
            get
            {
                if (m_Extent == null)
                {
                    IEnvelope pExtent = new EnvelopeClass();
                    QueryFilterClass pFilter = new QueryFilterClass();
                    Fields pFields = GetFields();
                    if (pFields.ShapeIndex >= 0)
                    {
                        pFilter.SubFields = pFields.Name(pFields.ShapeIndex);
                        foreach (SdeRow pRow in SearchRows(pFilter))
                        {
                            IGeometry pShape = pRow.ShapeValue();
                            if (pShape != null && !pShape.IsEmpty)
                                pExtent.Union(pShape.Envelope);
                        }
                    }
                    m_Extent = pExtent;
                }
                IEnvelope pCopy = new EnvelopeClass();
                if (!m_Extent.IsEmpty)
                    pCopy.PutCoords(m_Extent.XMin, m_Extent.YMin, m_Extent.XMax, m_Extent.YMax);
                return pCopy;
            }
        }
    }

    /// <summary>A raster dataset; its default raster is itself, and a raster surface over it answers the catalog's SURFACEZ.</summary>
    public class SdeRasterDataset : IDataset, IRasterDataset, IRaster
    {
        private SdeWorkspace m_Workspace;
        private CatalogEntry m_Entry;

        internal SdeRasterDataset(SdeWorkspace Workspace, CatalogEntry Entry)
        {
            m_Workspace = Workspace;
            m_Entry = Entry;
        }

        public string Name { get { return m_Entry.Name; } }
        public string BrowseName { get { return m_Entry.Name; } }
        public IWorkspace Workspace { get { return m_Workspace; } }
        public string CompleteName { get { return m_Entry.Name; } }

        internal double SurfaceZ
        {
            get { return m_Entry.SurfaceZ; }
        }

        public IRaster CreateDefaultRaster()
        {
            // This returns the same object rather than a new raster as the library does. So a
            // dataset's default raster is the dataset itself, and it casts back to
            // SdeRasterDataset.
            return this;
        }
    }
}
