/*
 * Builds, for one feature layer, a map from field position to LayerFieldInfo. Each ordinary field
 * gets a name-to-code list taken from a dictionary table that the constructor reads once from SQL
 * Server. The class uses these lists to translate between stored integer codes and the names shown
 * in combo boxes. Setting FeatureLayer clears and rebuilds that map from the table, so it must be
 * set before the lookup, code-conversion or table-loading methods return anything but empty
 * results. InitTableOrEnumFildInfo queries the same table on its own and leaves its result in
 * CurFiledInfo. A shared instance is reachable through the static ZipFieldName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IXVOTEC.MSRP.ZipName;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using IXVOTEC.MSRP.SystemConfig;
using System.Data.SqlClient;


namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 图层字段信息。
    /// V2.1版本提出。
    /// </summary>
    public class FeatureLayerFieldInfoManager
    {
        #region 构造函数
        /// <summary>
        /// 构造函数“
        /// </summary>
        public FeatureLayerFieldInfoManager()
        {
            //初始化对象
            m_AllSelectItemTable = this.GetAllSelectItemTable();
        }
        #endregion

        #region  成员变量
        IFeature m_CurEditedFeat = null;

        /// <summary>
        /// Keyed by each field's position in the feature class. The Shape field never gets an
        /// entry, so looking up its index throws KeyNotFoundException, and the callers catch that
        /// and return an empty result.
        /// </summary>
        Dictionary<int, LayerFieldInfo> m_AllFieldInfoDict = new Dictionary<int, LayerFieldInfo>();
        /// <summary>
        /// 当前要素类所有字段属性配置信息集合。
        /// </summary>
        public Dictionary<int, LayerFieldInfo> AllFieldInfoDict
        {
            get { return m_AllFieldInfoDict; }
            set { m_AllFieldInfoDict = value; }
        }

        /// <summary>
        /// Every row of the dictionary table, filtered with DataTable.Select on TypeName plus a
        /// substring of TableEnum or CodeEnum.
        /// </summary>
        DataTable m_AllSelectItemTable;
        IFeatureLayer m_pEditedFeatLayer;
        /// <summary>
        /// Backing field for the shared instance returned by ZipFieldName and replaced by
        /// InitLayerFieldName.
        /// </summary>
        static FeatureLayerFieldInfoManager m_ZipFieldName;
        #endregion  

        #region 公共方法

        #region 获取当前要素类图层的选择的字段值
        /// <summary>
        /// 获取指定要素指定字段的显示值（字段名称）：对于编码类型的，自动转换为对应的名称。
        /// </summary>
        /// <param name="?"></param>
        /// <param name="strFieldName"></param>
        /// <returns></returns>
        public string GetFeatureFieldValue(IFeature pCurEditFeature, int FieldIdx)
        {
            try
            {
                m_CurEditedFeat = pCurEditFeature;

                //获取字段在集合中的索引
                object objValue = pCurEditFeature.get_Value(FieldIdx);

                // An index with no entry throws here, and the catch returns an empty string, which
                // is the same result as a null entry.
                LayerFieldInfo pFieldInfo = m_AllFieldInfoDict[FieldIdx];

                if (pFieldInfo != null)
                {
                    // The value is read through the entry's own index. A null value throws at
                    // GetType and ends as an empty string, while DBNull is neither Int16 nor Int32
                    // and prints as empty. For example, a stored Int32 3 on a combo field becomes
                    // GetSelectNameFromCode(3), but on a plain field it becomes "3".
                    object objTemp = pCurEditFeature.get_Value(pFieldInfo.FieldIndex);

                    string strFinalRealValue = "";

                    //是否是整型编码字段并且是组合框输入时，返回对于的代码名称（String类型）。
                    if ((objTemp.GetType() == typeof(System.Int16) || objTemp.GetType() == typeof(System.Int32))
                        && pFieldInfo.IsCboInput == true)
                    {
                        // Only Int16 and Int32 values on combo-input fields are turned into names. All
                        // other values are returned as their ToString().
                        strFinalRealValue = pFieldInfo.GetSelectNameFromCode(Convert.ToInt32(objTemp));
                    }
                    else
                    {
                        if (objTemp == null || objTemp.ToString() == "")
                            strFinalRealValue = "";
                        else
                            strFinalRealValue = objTemp.ToString();
                    }
                    return strFinalRealValue;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        /// <summary>
        /// Same conversion as the index overload, but the name is first resolved with FindField. An
        /// unknown name gives -1, which is never a key, so the result is an empty string.
        /// </summary>
        public string GetFeatureFieldValue(IFeature pCurEditFeature, string strFieldName)
        {
            try
            {
                //获取字段在集合中的索引
                int index = pCurEditFeature.Fields.FindField(strFieldName);
                object obj = pCurEditFeature.get_Value(index);

                m_CurEditedFeat = pCurEditFeature;

                LayerFieldInfo pFieldInfo = m_AllFieldInfoDict[index];

                if (pFieldInfo != null)
                {
                    object objTemp = pCurEditFeature.get_Value(pFieldInfo.FieldIndex);

                    string strFinalRealValue = "";

                    //是否是整型编码字段并且是组合框输入时，返回对于的代码名称（String类型）。
                    if ((objTemp.GetType() == typeof(System.Int16) || objTemp.GetType() == typeof(System.Int32))
                        && pFieldInfo.IsCboInput == true)
                    {
                        strFinalRealValue = pFieldInfo.GetSelectNameFromCode(Convert.ToInt32(objTemp));
                    }
                    else
                    {
                        if (objTemp == null || objTemp.ToString() == "")
                            strFinalRealValue = "";
                        else
                            strFinalRealValue = objTemp.ToString();
                    }
                    return strFinalRealValue;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// 获取指定要素指定字段的实际值（保存或更新时候使用）：自动转换（如果编码），返回实际值（代码）。
        /// </summary>
        /// <param name="?"></param>
        /// <param name="strFieldName"></param>
        /// <returns></returns>
        public string GetFeatureFieldCodeValue(string strFieldName, object objValue)
        {
            // The name is resolved against the edited layer's feature class, so FeatureLayer must
            // already be set. With no layer, the null reference is caught and the result is an
            // empty string.
            try
            {
            //获取字段在集合中的索引
            int index = m_pEditedFeatLayer.FeatureClass.Fields.FindField(strFieldName);

            LayerFieldInfo pFieldInfo = m_AllFieldInfoDict[index];

            if (pFieldInfo != null)
            {
                //对于编码类型的，自动转换为对应的代码。
                string finalValue;
                // This is the reverse of GetFeatureFieldValue: only a string on a combo field is
                // mapped back to its integer code as text. Numbers, and strings on plain fields,
                // pass through ToString. A null objValue throws at GetType and yields an empty
                // string.
                if (objValue.GetType() == typeof(System.String) && pFieldInfo.IsCboInput == true)
                {
                    finalValue = pFieldInfo.GetSelectCodeFromName(objValue.ToString()).ToString();
                }
                else
                {
                    if (objValue == null || objValue.ToString() == "")
                        finalValue = "";
                    else
                        finalValue = objValue.ToString();
                }
                return finalValue; 
            }else
            {
                return "";
            }
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        /// <summary>
        /// Index-based twin of the name overload. It never touches the layer, so it works as soon
        /// as m_AllFieldInfoDict holds the index.
        /// </summary>
        public string GetFeatureFieldCodeValue(int FieldIdx, object objValue)
        {
            try
            {
            LayerFieldInfo pFieldInfo = m_AllFieldInfoDict[FieldIdx];

            if (pFieldInfo != null)
            {
                //对于编码类型的，自动转换为对应的代码。
                string finalValue;
                if (objValue.GetType() == typeof(System.String) && pFieldInfo.IsCboInput == true)
                {
                    finalValue = pFieldInfo.GetSelectCodeFromName(objValue.ToString()).ToString();
                }
                else
                {
                    if (objValue == null || objValue.ToString() == "")
                        finalValue = "";
                    else
                        finalValue = objValue.ToString();
                }
                return finalValue; 
            }else
            {
                return "";
            }
            }
            catch (Exception ex)
            {
                return "";
            }
        }


        /// <summary>
        /// 组合框：获取指定要素指定字段的Dictionary(显示名字，真实值)。
        /// </summary>
        /// <param name="??"></param>
        /// <param name="strFieldName"></param>
        /// <returns></returns>
        public Dictionary<string, int> GetFeatureFieldValueDictionary(IFeature pCurEditFeature, int FieldIdx)
        {
            //获取属性字段 对应的 显示名称
            try
            {
            m_CurEditedFeat = pCurEditFeature;

            LayerFieldInfo pFieldInfo = m_AllFieldInfoDict[FieldIdx];

            if (pFieldInfo != null)
            {
                // Returns the entry's name-to-code list, which is empty when no dictionary rows
                // matched the field. A missing index yields null through the catch, so callers
                // must test for null before binding a combo box.
                return pFieldInfo.SelectItemDict;
            }
            else
            {
                return null;
            }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        #endregion

        #region 将某个要素类图层的属性值加到DataTable的方法
        /// <summary>
        /// 将某个要素类图层的属性值加到DataTable的方法
        /// </summary>
        /// <param name="pDataTable"></param>
        /// <returns></returns>
        public bool LoadFeatueFieldValueToDataGridView(DataTable pDataTable)
        {
            try
            {
            // A null filter returns every feature. Non-recycling makes each NextFeature a distinct
            // object, which matters because each feature is kept in its row.
            IFeatureCursor pCursor = m_pEditedFeatLayer.FeatureClass.Search(null, false);
            IFeature pFeature = pCursor.NextFeature();
            while (pFeature != null)
            {
                // The table needs one column per dictionary entry plus a final column for the
                // feature. With fewer columns the array index overflows and the method returns
                // false, possibly after some rows were already added.
                object[] objarray = new object[pDataTable.Columns.Count];
                int i = 0;
                foreach (LayerFieldInfo info in m_AllFieldInfoDict.Values)
                {
                    if (info != null)
                    {
                        object objTemp = pFeature.get_Value(info.FieldIndex);

                        //是否是整型编码字段并且是组合框输入时，返回对于的代码名称（String类型）。
                        if ((objTemp.GetType() == typeof(System.Int16) || objTemp.GetType() == typeof(System.Int32))
                            && info.IsCboInput == true)
                        {
                            string strFinalRealValue = info.GetSelectNameFromCode(Convert.ToInt32(objTemp));
                            objarray[i] = strFinalRealValue;
                        }
                        else
                        {
                            if (objTemp == null || objTemp.ToString() == "")
                                objarray[i] = "";
                            else
                                objarray[i] = objTemp;
                        }

                    }
                    // i advances even for null entries, so every entry keeps its own column
                    // position.
                    i++;
                }
                // After the loop i equals the entry count. For example, 5 entries fill slots 0–4
                // and the feature goes into slot 5.
                objarray[i] = pFeature; //注意这里最外围的i快超界1位，需要+1

                pDataTable.Rows.Add(objarray);
                pFeature = pCursor.NextFeature();
            }
            return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion

        #region 根据指定字段信息（表或者枚举名字 ，字段名称）初始化下拉菜单值
        /// <summary>
        /// 根据指定字段信息（表或者枚举名字 ，字段名称）初始化下拉菜单值。
        /// 
        /// </summary>
        /// <param name="FieldInfo">自定义的字典格式，主要是需要显示值和实际值。</param>
        /// <param name="TableName"></param>
        public void InitTableOrEnumFildInfo(string TypeName, string TableNameOrEnumName, bool IsTableField)
        {
            //查询条件。
            string selectArray = "";
            if (IsTableField)
            {
                // Builds a DataTable.Select filter. LIKE '%…%' makes the name a substring match,
                // so any TableEnum or CodeEnum containing it qualifies.
                selectArray = "TypeName='" + TypeName + "'" + " And TableEnum Like '%" + TableNameOrEnumName + "%'";
            }
            else
            {
                selectArray = "TypeName='" + TypeName + "'" + " And CodeEnum Like '%" + TableNameOrEnumName + "%'";
            }
            //开始查询。
            DataRow[] searchRows = m_AllSelectItemTable.Select(selectArray);
            Dictionary<string, int> SelectItemDict = new Dictionary<string, int>();

            for (int i = 0; i < searchRows.Length; i++)
            {
                if (searchRows[i].IsNull("ClassName") == false && searchRows[i].IsNull("ClassCode") == false)
                {
                    // Rows without a name or code are skipped. A repeated ClassName makes
                    // Dictionary.Add throw, and this method has no catch.
                    SelectItemDict.Add(searchRows[i]["ClassName"].ToString(), Convert.ToInt32(searchRows[i]["ClassCode"]));
                }
            }
            // The alias, mark and image come from the first matching row only. With no match
            // CurFiledInfo becomes null, so callers must check it.
            if (searchRows.Length > 0)
            {
                byte[] tempImage = searchRows[0].IsNull("ClassImage") ? null : (byte[])searchRows[0]["ClassImage"];
                //赋值控件属性。
                m_pCommonFieldInfo = new CommonFieldInfo(TypeName, searchRows[0]["TypeAlias"].ToString(), TableNameOrEnumName, searchRows[0]["ClassMark"].ToString(), TableNameOrEnumName, tempImage, SelectItemDict);
            }
            else
            {
                m_pCommonFieldInfo = null;
            }
        }
        #endregion
        
        #endregion

        #region 属性
        public IFeatureLayer FeatureLayer
        {
            set
            {
                // Setting the layer rebuilds m_AllFieldInfoDict at once. Errors during the rebuild
                // are swallowed and can leave the dictionary partly filled.
                m_pEditedFeatLayer = value;

                this.LoadAllFieldInfoFromFeatClass();
            }
            get
            {
                return m_pEditedFeatLayer;
            }
        }
        CommonFieldInfo m_pCommonFieldInfo = null;
        /// <summary>
        /// 当前选中的下拉菜单信息对象。
        /// </summary>
        public CommonFieldInfo CurFiledInfo
        {
            get
            {
                return m_pCommonFieldInfo;
            }
        } 
        #endregion

        #region 辅助函数

        #region 从数据库中查询所有选择框的值，放到DataTable表里面
        /// <summary>
        /// 从数据库中查询所有选择框的值，放到DataTable表里面
        /// </summary>
        /// <returns></returns>
        private DataTable GetAllSelectItemTable()
        {
            // The columns are defined before the query, so a failed query still returns an empty
            // table with this schema. Later Select filters on it then match no rows instead of
            // throwing.
            DataTable pDataTable = new DataTable();

            pDataTable.Columns.Add("TypeName");
            pDataTable.Columns.Add("TypeAlias");
            pDataTable.Columns.Add("ClassName");
            // ClassCode is stored as Int16, and consumers widen it with Convert.ToInt32.
            pDataTable.Columns.Add("ClassCode", typeof(System.Int16));
            pDataTable.Columns.Add("TableEnum");
            pDataTable.Columns.Add("CodeEnum");
            pDataTable.Columns.Add("ClassMark");
            pDataTable.Columns.Add("ClassImage", typeof(byte[]));
            try
            {
            string strTableName = ZipClassName.GetLayerFullName(EnumLayerName.ColumnTypeDictionary);

            //查询所有的“数据库类对应的”值。
            using (SqlConnection pConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                string cmdString = "SELECT TypeName,TypeAlias,ClassName,ClassCode,TableEnum,CodeEnum,ClassMark,ClassImage FROM " + strTableName + " ORDER BY TypeName";
                SqlDataAdapter pDbAdapter = new SqlDataAdapter(cmdString, pConn);

                pConn.Open();

                //Fill方法隐式地打开和关闭连接，但是，如果显示地调用Open，必须显示地调用Close......
                pDbAdapter.Fill(pDataTable);

                //显式地关闭
                pConn.Close();
            }

            return pDataTable;
            }
            catch (Exception ex)
            {
                return pDataTable;
            }
        }
        #endregion

        #region 从要素类数据集中查询所有字段的信息
        /// <summary>
        /// 从要素类数据集中查询所有字段的信息
        /// </summary>
        private bool LoadAllFieldInfoFromFeatClass()
        {
            try
            {
            // Clearing first ensures a rebuild for a new layer keeps no keys from the previous
            // one.
            m_AllFieldInfoDict.Clear();

            IDataset pDataset = m_pEditedFeatLayer.FeatureClass as IDataset;
            string strTableName = pDataset.BrowseName;

            // The layer's custom name is what each field's rows are matched against in TableEnum.
            string layerCustomName = ZipClassName.GetLayerCustomName(strTableName, false);

            for (int i = 0; i < m_pEditedFeatLayer.FeatureClass.Fields.FieldCount; i++)
            {
                IField pField = m_pEditedFeatLayer.FeatureClass.Fields.get_Field(i);

                // Names are compared case-insensitively through ToUpper. Shape is skipped
                // entirely, so its position has no key.
                if (pField.Name.ToUpper() != ("Shape").ToUpper())//不显示Shape
                {
                    LayerFieldInfo pFieldInfo = null;
                    // OBJECTID, Shape.len and Shape.area get fixed display names and no select
                    // list.
                    if (pField.Name.ToUpper() == ("OBJECTID").ToUpper())
                        pFieldInfo = new LayerFieldInfo(i, pField.Name, "OID", pField.Type, pField.Length, true);
                    else if (pField.Name.ToUpper() == ("Shape.len").ToUpper())
                        pFieldInfo = new LayerFieldInfo(i, pField.Name, "长度", pField.Type, pField.Length, true);
                    else if (pField.Name.ToUpper() == ("Shape.area").ToUpper())
                        pFieldInfo = new LayerFieldInfo(i, pField.Name, "面积", pField.Type, pField.Length, true);
                    else //如果从枚举类型表中找到了下拉cbo的初始化字典，最初始显示的是中文的说明信息.直辖市(市辖区(  ))
                    {
                        // For example, a field named LX on a layer whose custom name is Road
                        // matches rows with TypeName 'LX' and a TableEnum containing Road.
                        string selectArray = "TypeName='" + pField.Name + "'" + " And TableEnum Like '%" + layerCustomName + "%'";
                        DataRow[] searchRows = m_AllSelectItemTable.Select(selectArray);
                        Dictionary<string, int> SelectItemDict = new Dictionary<string, int>();

                        for (int i1 = 0; i1 < searchRows.Length; i1++)
                        {
                            if (searchRows[i1].IsNull("ClassName") == false && searchRows[i1].IsNull("ClassCode") == false)
                            {
                                SelectItemDict.Add(searchRows[i1]["ClassName"].ToString(), Convert.ToInt32(searchRows[i1]["ClassCode"]));
                            }
                        }
                        // A field with no matching rows still gets an entry, carrying an empty
                        // list.
                        pFieldInfo = new LayerFieldInfo(i, pField.Name, pField.AliasName, pField.Type, pField.Length, true, SelectItemDict);
                    }

                    // Keys are raw field positions, so the sequence has a gap where Shape sits.
                    m_AllFieldInfoDict.Add(i, pFieldInfo);
                }
            }
                return true;
            }
            catch (Exception ex)
            {
                // A failure stops the loop, so fields after the failing one get no entry.
                return false;
            }
        }
        #endregion
        #endregion

        #region 新增 初始化所有图层中字段显示名称的方法
        /// <summary>
        /// 初始化所有图层中字段显示名称的方法
        /// </summary>
        public static void InitLayerFieldName()
        {
            // Replacing the instance re-reads the dictionary table from the database. The new
            // instance has no layer until FeatureLayer is set.
            m_ZipFieldName = new FeatureLayerFieldInfoManager();
        }
        #endregion

        #region 新增 初始化所有图层中字段显示名称的方法
        public static FeatureLayerFieldInfoManager ZipFieldName
        {
            get
            {
                // The instance is created lazily on first access when InitLayerFieldName has not
                // run.
                if (m_ZipFieldName == null)
                {
                    m_ZipFieldName = new FeatureLayerFieldInfoManager();
                }
                return m_ZipFieldName;
            }
        }
        #endregion
    }
}
