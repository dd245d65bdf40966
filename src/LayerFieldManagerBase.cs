/*
 * Manages field metadata for a feature layer and writes a combined class code into edited
 * features. The first construction loads a lookup table of class names, codes and combined-code
 * expressions from SQL Server into a static DataTable. InitManagerBase then reads the layer's
 * fields into LayerFieldInfo entries, each with its class-name-to-code values from that table, or
 * it reuses the list cached under the layer's name. ShareCombinExpList caches the combined-code
 * expressions alongside that list. CalcAndSaveCombinClassCode tests those expressions against an
 * edited feature and stores the first matching code in its ClassCode field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.SubSystemManager;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    //要素层字段管理器
    public class LayerFieldManagerBase
    {
        /// <summary>
        /// Serves both as the layer's field name and as a column name of the lookup table.
        /// </summary>
        public const string CCombinCodeFieldName = "ClassCode";
        protected IFeatureLayer m_pCurFeatLayer = null;
        protected LayerEditableInfo m_LayerEditableInfo = null;
        /// <summary>
        /// Keyed by the field's index in the feature class; excluded field types leave gaps in the
        /// keys.
        /// </summary>
        protected Dictionary<int, LayerFieldInfo> m_CureLayerFieldList = null;
        /// <summary>
        /// Static, so it is filled once by whichever constructor runs first and then shared by
        /// every instance.
        /// </summary>
        protected static System.Data.DataTable m_AllSelectItemTable;
        protected bool m_LayerHasClassCode = false;
        /// <summary>
        /// Maps a class code to a where-clause fragment; as a SortedList it is walked in ascending
        /// code order by CalcAndSaveCombinClassCode.
        /// </summary>
        protected SortedList<int, string> m_CombinExpList = new SortedList<int, string>();
        /// <summary>
        /// Keyed by layer Name, so layers with the same name share one entry; each manager for that
        /// name receives the same Dictionary instance.
        /// </summary>
        protected static SortedList<string, Dictionary<int, LayerFieldInfo>> m_AllLayerFieldInfoList = new SortedList<string, Dictionary<int, LayerFieldInfo>>();
        /// <summary>
        /// The combined-code expressions cached with the field list, keyed by layer name, so a manager
        /// that takes a cached field list gets the layer's expressions too.
        /// </summary>
        protected static SortedList<string, SortedList<int, string>> m_AllCombinExpList = new SortedList<string, SortedList<int, string>>();
        public LayerFieldManagerBase()
        {
            // GetAllSelectItemTable returns a table even when loading fails, so a failed load is
            // not retried and later instances see the empty table.
            if (m_AllSelectItemTable == null)
                m_AllSelectItemTable = GetAllSelectItemTable();
        }
        public LayerFieldManagerBase(IFeatureLayer pCurFeatLayer)
        {
            if (m_AllSelectItemTable == null)
                m_AllSelectItemTable = GetAllSelectItemTable();
            InitManagerBase(pCurFeatLayer);
        }
        public LayerFieldManagerBase(IFeatureLayer pCurFeatLayer, IXVOTEC.MSRP.SubSystemManager.LayerEditableInfo CurLayerEditableInfo)
        {
            if(m_AllSelectItemTable == null)
                m_AllSelectItemTable = GetAllSelectItemTable();
            InitManagerBase(pCurFeatLayer, CurLayerEditableInfo);
        }
        public bool InitManagerBase(IFeatureLayer pCurFeatLayer, LayerEditableInfo CurLayerEditableInfo)
        {
            m_pCurFeatLayer = pCurFeatLayer;
            m_LayerEditableInfo = CurLayerEditableInfo;
            // Only the first manager for a layer name reads the feature class; later ones get the
            // cached Dictionary itself, so changes made through one manager are visible to all.
            if (m_AllLayerFieldInfoList.ContainsKey(pCurFeatLayer.Name) == false)
            {
                m_CureLayerFieldList = LoadFieldInfoFromFeatClass(pCurFeatLayer, m_LayerEditableInfo);
                m_AllLayerFieldInfoList.Add(pCurFeatLayer.Name, m_CureLayerFieldList);
            }
            else
                m_CureLayerFieldList = m_AllLayerFieldInfoList[pCurFeatLayer.Name];
            // This must follow the load, because the load is what fills m_CombinExpList and
            // m_LayerHasClassCode, and ShareCombinExpList stores them the first time it sees the
            // name.
            ShareCombinExpList(pCurFeatLayer.Name);
            return true;
        }
        /// <summary>
        /// Loads fields with no editable info, so every looked-up field gets false for the flag
        /// that the LayerEditableInfo overload derives from the edit type.
        /// </summary>
        public virtual bool InitManagerBase(IFeatureLayer pCurFeatLayer)
        {
            m_pCurFeatLayer = pCurFeatLayer;
            if (m_AllLayerFieldInfoList.ContainsKey(pCurFeatLayer.Name) == false)
            {
                m_CureLayerFieldList = LoadFieldInfoFromFeatClass(pCurFeatLayer, null);
                m_AllLayerFieldInfoList.Add(pCurFeatLayer.Name, m_CureLayerFieldList);
            }
            else
                m_CureLayerFieldList = m_AllLayerFieldInfoList[pCurFeatLayer.Name];
            ShareCombinExpList(pCurFeatLayer.Name);
            return true;
        }
        //组合码表达式随字段信息缓存:首次加载时存入,以后取出
        protected void ShareCombinExpList(string LayerName)
        {
            // Example: the first load of a layer finds codes {1, 2}, so a copy of those is stored;
            // a later manager for that name, whose own list is empty, receives a copy of {1, 2}
            // and has its flag set to true. Each manager works on its own copy, so changes to it
            // never reach the cache.
            if (!m_AllCombinExpList.ContainsKey(LayerName))
                m_AllCombinExpList.Add(LayerName, m_LayerHasClassCode ? new SortedList<int, string>(m_CombinExpList) : new SortedList<int, string>());
            m_CombinExpList = new SortedList<int, string>(m_AllCombinExpList[LayerName]);
            m_LayerHasClassCode = m_CombinExpList.Count > 0;
        }
        /// <summary>
        /// 计算合成分类字段编码值，并保存到图层中
        /// </summary>
        /// <param name="pCurWorkspaceEdit">当前编辑的工作空间</param>
        /// <param name="pEditedFeat">当前编辑的要素</param>
        /// <returns>合成分类编码</returns>
        public int CalcAndSaveCombinClassCode(IWorkspaceEdit pCurWorkspaceEdit, IFeature pEditedFeat)
        {
            // A return of 0 covers a null workspace, a layer without a ClassCode field, no
            // matching expression and a failure alike, so 0 also means that nothing was written.
            if (pCurWorkspaceEdit == null)
                return 0;
            int iCombinClassCodeFieldIndex = m_pCurFeatLayer.FeatureClass.Fields.FindField(CCombinCodeFieldName);
            if(iCombinClassCodeFieldIndex <= 0)
                return 0;
            // The search, set_Value and Store run inside one edit operation, so that an exception
            // can roll them back through AbortEditOperation.
            pCurWorkspaceEdit.StartEditOperation();
            try
            {
                int iCombinClassCode = 0;

                for (int i = 0; i < m_CombinExpList.Count; i++)
                {
                    string WhereExpress = m_CombinExpList.Values[i];
                    if (!string.IsNullOrEmpty(WhereExpress))
                    {
                        IQueryFilter CurQueryFilter = new QueryFilterClass();
                        // Example: the expression Grade>2 and OID 15 give "(Grade>2) AND
                        // OBJECTID=15"; the parentheses stop an OR inside the expression from
                        // escaping the OBJECTID test.
                        CurQueryFilter.WhereClause = "(" + WhereExpress + ") AND OBJECTID=" + pEditedFeat.OID.ToString();
                        IFeatureCursor CurFeatureCursor = m_pCurFeatLayer.FeatureClass.Search(CurQueryFilter, false);
                        IFeature RemoveFeature = CurFeatureCursor.NextFeature();
                        if (RemoveFeature != null)
                        {
                            // The first matching code in ascending key order wins, and the break
                            // leaves later codes untested. Example: if the expressions for both 3
                            // and 7 match, 3 is written.
                            iCombinClassCode = m_CombinExpList.Keys[i];
                            RemoveFeature.set_Value(iCombinClassCodeFieldIndex, iCombinClassCode);
                            RemoveFeature.Store();
                            break;
                        }
                    }
                }
                pCurWorkspaceEdit.StopEditOperation();
                // When no expression matches, nothing was stored and 0 is returned.
                return iCombinClassCode;
            }
            catch (Exception)
            {
                pCurWorkspaceEdit.AbortEditOperation();
                return 0;
            }
        }

        /// <summary>
        /// The getter returns this manager's list. The setter writes the cache entry under the
        /// current layer's Name, so m_pCurFeatLayer must already be set, and the value reaches
        /// managers that are initialised for that name afterwards.
        /// </summary>
        public Dictionary<int, LayerFieldInfo> CureLayerFieldList
        {
            get
            {
                return m_CureLayerFieldList;
            }
            set
            {
                if (m_AllLayerFieldInfoList.ContainsKey(m_pCurFeatLayer.Name))
                    m_AllLayerFieldInfoList[m_pCurFeatLayer.Name] = value;
                else
                    m_AllLayerFieldInfoList.Add(m_pCurFeatLayer.Name, value);
            }
        }

        static System.Data.DataTable GetAllSelectItemTable()
        {
            // The columns are declared before Fill so that query results map onto them by name
            // with these types, with ClassCode held as short and ClassImage as byte[].
            System.Data.DataTable LoadedValueTable = new System.Data.DataTable();
            LoadedValueTable.Columns.Add("TypeName", typeof(string));
            LoadedValueTable.Columns.Add("TypeAlias", typeof(string));
            LoadedValueTable.Columns.Add("ClassName", typeof(string));
            LoadedValueTable.Columns.Add(CCombinCodeFieldName, typeof(short));
            LoadedValueTable.Columns.Add("TableEnum", typeof(string));
            LoadedValueTable.Columns.Add("CodeEnum", typeof(string));
            LoadedValueTable.Columns.Add("ClassMark", typeof(string));
            LoadedValueTable.Columns.Add("ClassImage", typeof(byte[]));
            LoadedValueTable.Columns.Add("CombinExp", typeof(string));
            try
            {
                string LayerFullName = ZipName.ZipClassName.GetLayerFullName(ZipName.EnumLayerName.ZipLayerName);
                using (SqlConnection oSqlConnection = new SqlConnection(SystemConfig.MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    // Rows come back ordered by TypeName, and that order is kept for the Select
                    // calls made later.
                    string QueryTable = string.Format("SELECT TypeName,TypeAlias,ClassName,ClassCode,TableEnum,CodeEnum,ClassMark,ClassImage,CombinExp " +
                                            "FROM {0} ORDER BY TypeName",
                                            LayerFullName);
                    SqlDataAdapter CurAdpater = new SqlDataAdapter(QueryTable, oSqlConnection);
                    oSqlConnection.Open();
                    CurAdpater.Fill(LoadedValueTable);
                    oSqlConnection.Close();
                }
                return LoadedValueTable;
            }
            catch (Exception)
            {
                // On any exception the table is returned with its column schema intact, so the
                // Select calls in LoadFieldInfoFromFeatClass still run and just find no rows.
                return LoadedValueTable;
            }
        }
        /// <summary>
        /// 从地理数据库中读取字段信息
        /// </summary>
        /// <param name="pEditedFeatLayer"></param>
        /// <returns></returns>
        protected virtual Dictionary<int, LayerFieldInfo> LoadFieldInfoFromFeatClass(IFeatureLayer pEditedFeatLayer, LayerEditableInfo CurLayerEditableInfo)
        {
            Dictionary<int, LayerFieldInfo> results = new Dictionary<int, LayerFieldInfo>();
            try
            {
                IDataset pCurFeatClassDataset = pEditedFeatLayer.FeatureClass as IDataset;
                string sFeatClassDatasetName = pCurFeatClassDataset.BrowseName;
                string CustomFeatClassName = IXVOTEC.MSRP.ZipName.ZipClassName.GetLayerCustomName(sFeatClassDatasetName, false);
                for (int i = 0; i < pEditedFeatLayer.FeatureClass.Fields.FieldCount; i++)
                {
                    IField pCurField = pEditedFeatLayer.FeatureClass.Fields.get_Field(i);
                    // Geometry, raster and blob fields are skipped, and every other type gets an
                    // entry.
                    if (pCurField.Type != esriFieldType.esriFieldTypeGeometry && pCurField.Type != esriFieldType.esriFieldTypeRaster && pCurField.Type != esriFieldType.esriFieldTypeBlob)
                    {
                        LayerFieldInfo pFieldInfo = null;
                        // OBJECTID, Shape.LEN and Shape.AREA get fixed aliases and a true flag
                        // without a lookup; names are compared in uppercase, so their case in the
                        // geodatabase does not matter.
                        if (pCurField.Name.ToUpper() == "OBJECTID")
                            pFieldInfo = new LayerFieldInfo(i, pCurField.Name, "OID", pCurField.Type, pCurField.Length, true);
                        else if (pCurField.Name.ToUpper() == "SHAPE.LEN")
                            pFieldInfo = new LayerFieldInfo(i, pCurField.Name, "长度", pCurField.Type, pCurField.Length, true);
                        else if (pCurField.Name.ToUpper() == "SHAPE.AREA")
                            pFieldInfo = new LayerFieldInfo(i, pCurField.Name, "面积", pCurField.Type, pCurField.Length, true);
                        else
                        {
                            // Example: a field LandUse on a layer whose custom name is Parcel
                            // selects rows with TypeName 'LandUse' whose TableEnum contains
                            // Parcel.
                            string FilterText = "TypeName='" + pCurField.Name + "' And TableEnum Like '%" + CustomFeatClassName + "%'";
                            System.Data.DataRow[] FilterRows = m_AllSelectItemTable.Select(FilterText);
                            Dictionary<string, int> ValueDomaineCol = new Dictionary<string, int>();
                            for (int j = 0; j < FilterRows.Length; j++)
                            {
                                // Rows lacking a ClassName or a code are skipped, and for a
                                // repeated ClassName the first row wins; the short code is widened
                                // to int.
                                if (FilterRows[j].IsNull("ClassName") == false && FilterRows[j].IsNull(CCombinCodeFieldName) == false)
                                {
                                    string ClassName = FilterRows[j]["ClassName"].ToString();
                                    if (ValueDomaineCol.ContainsKey(ClassName) == false)
                                    {
                                        ValueDomaineCol.Add(FilterRows[j]["ClassName"].ToString(), Convert.ToInt32(FilterRows[j][CCombinCodeFieldName]));
                                    }
                                }
                            }
                            // Without editable info, every looked-up field gets false for the
                            // flag.
                            if (CurLayerEditableInfo == null)
                            {
                                pFieldInfo = new LayerFieldInfo(i, pCurField.Name, pCurField.AliasName, pCurField.Type, pCurField.Length,
                                    false, ValueDomaineCol);
                            }
                            else
                            {
                                // CanNotChange and OnlyAttribEdit set the flag only for field
                                // names listed in uppercase in LayerPropertyCanNotBeEdited, while
                                // AddNew and CanAllEdit set it for every field. Any other edit
                                // type leaves pFieldInfo null, and null is then stored at that
                                // index.
                                switch (CurLayerEditableInfo.LayerEditTypeValue)
                                {
                                    case LayerEditType.CanNotChange:
                                        pFieldInfo = new LayerFieldInfo(i, pCurField.Name, pCurField.AliasName, pCurField.Type, pCurField.Length,
                                            CurLayerEditableInfo.LayerPropertyCanNotBeEdited.Contains(pCurField.Name.ToUpper()), ValueDomaineCol);
                                        break;
                                    case LayerEditType.OnlyAttribEdit:
                                        pFieldInfo = new LayerFieldInfo(i, pCurField.Name, pCurField.AliasName, pCurField.Type, pCurField.Length,
                                            CurLayerEditableInfo.LayerPropertyCanNotBeEdited.Contains(pCurField.Name.ToUpper()), ValueDomaineCol);
                                        break;
                                    case LayerEditType.AddNew:
                                        pFieldInfo = new LayerFieldInfo(i, pCurField.Name, pCurField.AliasName, pCurField.Type, pCurField.Length,
                                            true, ValueDomaineCol);
                                        break;
                                    case LayerEditType.CanAllEdit:
                                        pFieldInfo = new LayerFieldInfo(i, pCurField.Name, pCurField.AliasName, pCurField.Type, pCurField.Length,
                                            true, ValueDomaineCol);
                                        break;
                                }
                            }
                            // The expression list is rebuilt only when the layer has a ClassCode
                            // field with codes, on the first load of that layer; it is cached with
                            // the field list (ShareCombinExpList).
                            if (pCurField.Name.ToUpper() == CCombinCodeFieldName.ToUpper() && ValueDomaineCol.Count > 0)
                            {
                                m_LayerHasClassCode = true;
                                m_CombinExpList.Clear();
                                // Example: values {Road: 1, River: 4} give filters "ClassCode=1"
                                // and "ClassCode=4" over the whole table, not just this layer's
                                // rows, and each takes the CombinExp of the first row found. A
                                // NULL CombinExp becomes "" and is skipped by
                                // CalcAndSaveCombinClassCode. Two class names sharing one code
                                // make Add throw, which ends the load in the catch below.
                                foreach (int CurFeatType in ValueDomaineCol.Values)
                                {
                                    string Filter = "ClassCode=" + CurFeatType.ToString();
                                    System.Data.DataRow[] RowAry = m_AllSelectItemTable.Select(Filter);
                                    if (RowAry.Length > 0)
                                    {
                                        string WhereExpress = RowAry[0]["CombinExp"].ToString();
                                        m_CombinExpList.Add(CurFeatType, WhereExpress);
                                    }
                                }
                            }
                        }
                        results.Add(i, pFieldInfo);
                    }
                }
                return results;
            }
            catch (Exception Err)
            {
                // The error is logged and the fields read so far are returned; InitManagerBase
                // caches them just as it would a complete list.
                IXVOTEC.MSRP.SubSystemManager.EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(Err);
                return results;
            }
        }
    }
}
