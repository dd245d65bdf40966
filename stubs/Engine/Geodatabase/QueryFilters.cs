// Stand-in for the GIS engine (ESRI.ArcGIS.Geodatabase): query filters, the spatial filter and the query definition (a plain SELECT over the workspace's tables).
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public class QueryFilterClass : IQueryFilter
    {
        private string m_WhereClause = "";
        private string m_SubFields = "*";

        public string WhereClause
        {
            get { return m_WhereClause; }
            set { m_WhereClause = value; }
        }

        public string SubFields
        {
            get { return m_SubFields; }
            set { m_SubFields = value; }
        }
    }

    /// <summary>A query filter with a geometry; the search keeps features whose envelope meets the geometry's envelope.</summary>
    public class SpatialFilterClass : QueryFilterClass, ISpatialFilter
    {
        private IGeometry m_Geometry;

        public IGeometry Geometry
        {
            get { return m_Geometry; }
            set { m_Geometry = value; }
        }

        public esriSpatialRelEnum SpatialRel
        {
            // The relation set here is dropped, unlike in the library, where it chooses the
            // spatial test. Searches in this stub always keep the features that meet the geometry,
            // as for intersects.
            set { }
        }
    }

    /// <summary>SELECT &lt;SubFields&gt; FROM &lt;Tables&gt;; dataset names in Tables become their SQL tables.</summary>
    internal class QueryDef : IQueryDef
    {
        private SdeWorkspace m_Workspace;
        private string m_Tables = "";
        private string m_SubFields = "*";

        public QueryDef(SdeWorkspace Workspace)
        {
            m_Workspace = Workspace;
        }

        public string Tables
        {
            set { m_Tables = value; }
        }

        public string SubFields
        {
            set { m_SubFields = value; }
        }

        public ICursor Evaluate()
        {
            List<CatalogEntry> pCatalog = m_Workspace.ReadCatalog();
            List<string> pTables = new List<string>();
            foreach (string strPart in (m_Tables ?? "").Split(','))
            {
                string strTable = strPart.Trim();
                if (strTable == "")
                    continue;
                foreach (CatalogEntry pEntry in pCatalog)
                {
                    if (!string.IsNullOrEmpty(pEntry.TableName) && pEntry.Matches(strTable))
                    {
                        strTable = pEntry.TableName;
                        break;
                    }
                }
                pTables.Add(strTable);
            }
            // No WHERE clause is added, because this query definition has no WhereClause as the
            // library's IQueryDef has, so every row of the listed tables is read.
            string strSql = "SELECT " + (string.IsNullOrEmpty(m_SubFields) ? "*" : m_SubFields) + " FROM " + string.Join(", ", pTables.ToArray());

            string[] pNames;
            Type[] pTypes;
            List<object[]> pData = m_Workspace.Read(strSql, null, out pNames, out pTypes);
            Fields pFields = new Fields();
            for (int i = 0; i < pNames.Length; i++)
                pFields.Add(new Field(pNames[i], pTypes[i], 0));
            List<SdeRow> pRows = new List<SdeRow>();
            foreach (object[] pValues in pData)
            {
                SdeRow pRow = new SdeRow(null, pFields);
                for (int i = 0; i < pValues.Length; i++)
                    pRow.LoadValue(i, pValues[i]);
                pRows.Add(pRow);
            }
            return new SdeCursor(pRows);
        }
    }
}
