// Stand-in for the GIS engine (ESRI.ArcGIS.Geodatabase): the SDE workspace, kept in the project's SQL database (catalog table GDB_CATALOG), with edit sessions and edit operations.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>One row of the catalog table GDB_CATALOG.</summary>
    internal class CatalogEntry
    {
        public string Name;
        public string DatasetType;
        public string Parent;
        public string ShapeType;
        public string FeatureType;
        public string TableName;
        public string AliasName;
        public double SurfaceZ;

        /// <summary>The last dotted part of a name ("DB.OWNER.CLASS" gives "CLASS").</summary>
        public static string ShortName(string Name)
        {
            if (Name == null)
                return "";
            int iDot = Name.LastIndexOf('.');
            return iDot < 0 ? Name : Name.Substring(iDot + 1);
        }

        /// <summary>True when the given full or short name names this entry (case-insensitive).</summary>
        public bool Matches(string OtherName)
        {
            if (OtherName == null)
                return false;
            return string.Equals(Name, OtherName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(ShortName(Name), ShortName(OtherName), StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// The workspace. Datasets come from GDB_CATALOG; every write goes straight to the database and,
    /// inside an edit operation or edit session, leaves an undo statement so that AbortEditOperation
    /// and StopEditing(false) put the tables back as they were.
    /// </summary>
    public class SdeWorkspace : IWorkspace, IFeatureWorkspace, IWorkspaceEdit, IVersionedWorkspace, IVersion
    {
        internal const string CatalogTableName = "GDB_CATALOG";

        private string m_ConnectionString;
        private string m_VersionName;
        private Dictionary<string, IDataset> m_Datasets = new Dictionary<string, IDataset>(StringComparer.OrdinalIgnoreCase);

        private bool m_IsBeingEdited = false;
        private bool m_InEditOperation = false;
        private List<UndoStep> m_OperationUndo = new List<UndoStep>();
        private List<UndoStep> m_SessionUndo = new List<UndoStep>();

        private class UndoStep
        {
            public string Sql;
            public object[] Args;
        }

        internal SdeWorkspace(string ConnectionString, string VersionName)
        {
            m_ConnectionString = ConnectionString;
            m_VersionName = VersionName;
        }

        #region IVersion
        public string VersionName
        {
            get { return m_VersionName; }
        }
        #endregion

        #region IWorkspace
        public IEnumDataset get_Datasets(esriDatasetType DatasetType)
        {
            string strType;
            switch (DatasetType)
            {
                case esriDatasetType.esriDTFeatureDataset: strType = "FeatureDataset"; break;
                case esriDatasetType.esriDTFeatureClass: strType = "FeatureClass"; break;
                case esriDatasetType.esriDTTable: strType = "Table"; break;
                case esriDatasetType.esriDTRasterDataset: strType = "RasterDataset"; break;
                default: strType = ""; break;
            }
            List<IDataset> pList = new List<IDataset>();
            foreach (CatalogEntry pEntry in ReadCatalog())
            {
                if (string.Equals(pEntry.DatasetType, strType, StringComparison.OrdinalIgnoreCase))
                    pList.Add(GetDataset(pEntry));
            }
            return new EnumDataset(pList);
        }
        #endregion

        #region IFeatureWorkspace
        public IQueryDef CreateQueryDef()
        {
            return new QueryDef(this);
        }
        #endregion

        #region IWorkspaceEdit
        public void StartEditing(bool withUndoRedo)
        {
            // withUndoRedo is ignored and undo statements are recorded either way, unlike
            // ArcObjects, where false turns off undo and redo of edit operations.
            m_IsBeingEdited = true;
            m_SessionUndo.Clear();
        }

        /// <summary>Ends the session; without saving, every write of the session is undone.</summary>
        public void StopEditing(bool saveEdits)
        {
            if (m_InEditOperation)
            {
                if (saveEdits)
                    StopEditOperation();
                else
                    AbortEditOperation();
            }
            if (!saveEdits)
                RunUndo(m_SessionUndo);
            m_SessionUndo.Clear();
            m_IsBeingEdited = false;
        }

        public bool IsBeingEdited()
        {
            return m_IsBeingEdited;
        }

        public void StartEditOperation()
        {
            m_InEditOperation = true;
            m_OperationUndo.Clear();
        }

        /// <summary>Keeps the operation's writes (in the session, they can still be undone by StopEditing(false)).</summary>
        public void StopEditOperation()
        {
            if (m_IsBeingEdited)
                m_SessionUndo.AddRange(m_OperationUndo);
            m_OperationUndo.Clear();
            m_InEditOperation = false;
        }

        /// <summary>Undoes the writes made since StartEditOperation.</summary>
        public void AbortEditOperation()
        {
            RunUndo(m_OperationUndo);
            m_OperationUndo.Clear();
            m_InEditOperation = false;
        }

        private void RunUndo(List<UndoStep> Steps)
        {
            for (int i = Steps.Count - 1; i >= 0; i--)
                Execute(Steps[i].Sql, Steps[i].Args);
        }
        #endregion

        #region catalog and SQL
        internal List<CatalogEntry> ReadCatalog()
        {
            List<CatalogEntry> pList = new List<CatalogEntry>();
            string strSql = "SELECT NAME, DATASETTYPE, PARENT, SHAPETYPE, FEATURETYPE, TABLENAME, ALIASNAME, SURFACEZ FROM "
                + CatalogTableName + " ORDER BY NAME";
            using (SqlConnection pConnection = OpenConnection())
            using (SqlCommand pCommand = new SqlCommand(strSql, pConnection))
            using (SqlDataReader pReader = pCommand.ExecuteReader())
            {
                while (pReader.Read())
                {
                    CatalogEntry pEntry = new CatalogEntry();
                    pEntry.Name = TextOf(pReader, 0);
                    pEntry.DatasetType = TextOf(pReader, 1);
                    pEntry.Parent = TextOf(pReader, 2);
                    pEntry.ShapeType = TextOf(pReader, 3);
                    pEntry.FeatureType = TextOf(pReader, 4);
                    pEntry.TableName = TextOf(pReader, 5);
                    pEntry.AliasName = TextOf(pReader, 6);
                    pEntry.SurfaceZ = pReader.IsDBNull(7) ? 0 : Convert.ToDouble(pReader.GetValue(7));
                    pList.Add(pEntry);
                }
            }
            return pList;
        }

        private static string TextOf(SqlDataReader pReader, int i)
        {
            return pReader.IsDBNull(i) ? null : Convert.ToString(pReader.GetValue(i)).Trim();
        }

        /// <summary>The dataset object of a catalog entry; one object per name, kept for the workspace's life.</summary>
        internal IDataset GetDataset(CatalogEntry pEntry)
        {
            IDataset pDataset;
            if (m_Datasets.TryGetValue(pEntry.Name, out pDataset))
                return pDataset;
            string strType = (pEntry.DatasetType ?? "").ToUpperInvariant();
            if (strType == "FEATUREDATASET")
                pDataset = new SdeFeatureDataset(this, pEntry);
            else if (strType == "FEATURECLASS")
                pDataset = new SdeFeatureClass(this, pEntry);
            else if (strType == "RASTERDATASET")
                pDataset = new SdeRasterDataset(this, pEntry);
            else
                pDataset = new SdeTable(this, pEntry);
            m_Datasets[pEntry.Name] = pDataset;
            return pDataset;
        }

        internal SqlConnection OpenConnection()
        {
            SqlConnection pConnection = new SqlConnection(m_ConnectionString);
            pConnection.Open();
            return pConnection;
        }

        internal static void AddParameters(SqlCommand pCommand, object[] Args)
        {
            if (Args == null)
                return;
            for (int i = 0; i < Args.Length; i++)
                pCommand.Parameters.AddWithValue("@p" + i, Args[i] == null ? DBNull.Value : Args[i]);
        }

        /// <summary>Runs a statement whose values are the parameters @p0, @p1, ...</summary>
        internal int Execute(string Sql, object[] Args)
        {
            using (SqlConnection pConnection = OpenConnection())
            using (SqlCommand pCommand = new SqlCommand(Sql, pConnection))
            {
                AddParameters(pCommand, Args);
                return pCommand.ExecuteNonQuery();
            }
        }

        /// <summary>Runs a write and keeps its undo statement while an edit operation or session is open.</summary>
        internal int ExecuteEdit(string Sql, object[] Args, string UndoSql, object[] UndoArgs)
        {
            // The write reaches the database at once, so other connections see it before
            // StopEditing(true), unlike versioned editing in ArcObjects, where edits stay in the
            // edit session until it is saved.
            int iCount = Execute(Sql, Args);
            if (UndoSql != null && (m_InEditOperation || m_IsBeingEdited))
            {
                UndoStep pStep = new UndoStep();
                pStep.Sql = UndoSql;
                pStep.Args = UndoArgs;
                if (m_InEditOperation)
                    m_OperationUndo.Add(pStep);
                else
                    m_SessionUndo.Add(pStep);
            }
            return iCount;
        }

        /// <summary>Reads a query: column names and types, and every row's values.</summary>
        internal List<object[]> Read(string Sql, object[] Args, out string[] Names, out Type[] Types)
        {
            List<object[]> pRows = new List<object[]>();
            using (SqlConnection pConnection = OpenConnection())
            using (SqlCommand pCommand = new SqlCommand(Sql, pConnection))
            {
                AddParameters(pCommand, Args);
                using (SqlDataReader pReader = pCommand.ExecuteReader())
                {
                    Names = new string[pReader.FieldCount];
                    Types = new Type[pReader.FieldCount];
                    for (int i = 0; i < pReader.FieldCount; i++)
                    {
                        Names[i] = pReader.GetName(i);
                        Types[i] = pReader.GetFieldType(i);
                    }
                    while (pReader.Read())
                    {
                        object[] pValues = new object[pReader.FieldCount];
                        pReader.GetValues(pValues);
                        pRows.Add(pValues);
                    }
                }
            }
            return pRows;
        }

        /// <summary>The fields of a SQL table, from its declared column types.</summary>
        internal Fields ReadFields(string TableName)
        {
            Fields pFields = new Fields();
            using (SqlConnection pConnection = OpenConnection())
            using (SqlCommand pCommand = new SqlCommand("SELECT * FROM " + TableName + " WHERE 1=0", pConnection))
            using (SqlDataReader pReader = pCommand.ExecuteReader())
            {
                DataTable pSchema = null;
                try
                {
                    pSchema = pReader.GetSchemaTable();
                }
                catch (Exception)
                {
                    pSchema = null;
                }
                for (int i = 0; i < pReader.FieldCount; i++)
                {
                    int iSize = 0;
                    if (pSchema != null && i < pSchema.Rows.Count && pSchema.Columns.Contains("ColumnSize")
                        && !(pSchema.Rows[i]["ColumnSize"] is DBNull))
                        iSize = Convert.ToInt32(pSchema.Rows[i]["ColumnSize"]);
                    pFields.Add(new Field(pReader.GetName(i), pReader.GetFieldType(i), iSize));
                }
            }
            return pFields;
        }
        #endregion
    }

    /// <summary>Walks a fixed list of datasets.</summary>
    internal class EnumDataset : IEnumDataset
    {
        private List<IDataset> m_Datasets;
        private int m_Index = 0;

        public EnumDataset(List<IDataset> Datasets)
        {
            m_Datasets = Datasets;
        }

        public IDataset Next()
        {
            if (m_Index >= m_Datasets.Count)
                return null;
            return m_Datasets[m_Index++];
        }
    }
}
