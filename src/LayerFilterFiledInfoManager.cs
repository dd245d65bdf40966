/*
 * Connects a feature layer's attribute fields to three views: a DataTable for a grid, an Xtreme
 * property grid for editing, and the feature class itself. InitManagerBase must run first. It
 * builds, or reuses from a per-layer-name cache, the dictionary of LayerFieldInfo entries that
 * every other method walks. Only fields whose upper-case names appear in the constructor's filter
 * list are kept. Grid items are matched back to fields by display name through FindItem, and
 * integer code fields shown as drop-downs are turned between stored codes and choice names in both
 * directions. Edits and inserts run inside a workspace edit operation, and the layer's combined
 * class code is recalculated afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.ZipName;
using XtremePropertyGrid;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// Field manager limited to a caller-supplied set of field names, built on
    /// LayerFieldManagerBase's cache, select-item table and combined-code helpers.
    /// </summary>
    public class LayerFilterFiledInfoManager : LayerFieldManagerBase
    {
        /// <summary>
        /// Upper-case field names that LoadFieldInfoFromFeatClass keeps; a field is matched by
        /// ToUpper of its name, so lower-case entries here never match.
        /// </summary>
        private List<string> m_strFilterFieldNames = null;

        /// <summary>
        /// Keeps the given list as is; it must be non-null before InitManagerBase triggers a field
        /// load.
        /// </summary>
        public LayerFilterFiledInfoManager(List<string> lstFilterFildNames)
        {
            m_strFilterFieldNames = lstFilterFildNames;
        }

        /// <summary>
        /// Sets the current layer and its field dictionary, then returns true. The dictionary is
        /// cached under the layer name, so a second call with a layer of the same name reuses the
        /// first list even if this instance's filter list differs.
        /// </summary>
        public override bool InitManagerBase(IFeatureLayer pCurFeatLayer)
        {
            m_pCurFeatLayer = pCurFeatLayer;
            
            if (!m_AllLayerFieldInfoList.ContainsKey(pCurFeatLayer.Name))
            {
                // No editable-layer info is passed, so in LoadFieldInfoFromFeatClass every
                // ordinary field takes the branch that makes it not read-only.
                m_CureLayerFieldList = LoadFieldInfoFromFeatClass(pCurFeatLayer, null);
                m_AllLayerFieldInfoList.Add(pCurFeatLayer.Name, m_CureLayerFieldList);
            }
            else
                m_CureLayerFieldList = m_AllLayerFieldInfoList[pCurFeatLayer.Name];
            // Called in both branches, after m_CureLayerFieldList is set, with the same layer-name
            // key.
            ShareCombinExpList(pCurFeatLayer.Name);
            return true;
        }

        /// <summary>
        /// Appends one row per feature matching strFilter. The table must have one column per entry
        /// in CureLayerFieldList, in the dictionary's enumeration order, plus a final column that
        /// receives the IFeature itself. Returns false and logs if anything throws; rows already
        /// added stay in the table.
        /// </summary>
        public bool LoadFeatueFieldValueToDataGridView(DataTable pDataTable, string strFilter)
        {
            try
            {
                // The where clause is passed through unchanged; an empty filter string selects all
                // features.
                IQueryFilter pQueryFilter = new QueryFilterClass();
                pQueryFilter.WhereClause = strFilter;
                // A non-recycling cursor, so each returned IFeature is a distinct object and can
                // safely be stored in the table's last column.
                IFeatureCursor pFeatureCursor = m_pCurFeatLayer.FeatureClass.Search(pQueryFilter, false);
                IFeature pCurFeature = pFeatureCursor.NextFeature();
                while (pCurFeature != null)
                {
                    // Sized from the table, not from the field list. Example: 4 field entries need
                    // at least 5 columns, because the feature lands at index 4.
                    object[] objValueCols = new object[pDataTable.Columns.Count];

                    int i = 0;
                    // Walks the same dictionary order that was used to build the table's columns,
                    // so position i here is column i there.
                    foreach (LayerFieldInfo pFieldInfo in CureLayerFieldList.Values)
                    {
                        if (pFieldInfo != null)
                        {
                            // FieldIndex is the feature class field position recorded when the
                            // field list was loaded.
                            object obj = pCurFeature.get_Value(pFieldInfo.FieldIndex);
                           
                            // Int16 and Int32 codes are turned into choice names here.
                            if ((obj.GetType() == typeof(Int16) || obj.GetType() == typeof(Int32)) && pFieldInfo.IsCboInput)
                            {
                                // The stored integer code becomes its display name so the grid
                                // shows the same text as the property grid's drop-down.
                                string strTemp = pFieldInfo.GetSelectNameFromCode(Convert.ToInt32(obj));
                                objValueCols[i] = strTemp;
                            }
                            else
                            {
                                // Empty values become "", keeping the cell from holding an empty
                                // non-string object.
                                if (obj == null || obj.ToString() == "")
                                    objValueCols[i] = "";
                                else
                                objValueCols[i] = obj;
                            }
                        }
                        // Incremented even for null entries, so column positions stay aligned and
                        // a null entry leaves its column null.
                        i++;
                    }
                    // After the loop i equals the entry count, which is the extra feature column.
                    objValueCols[i] = pCurFeature;

                    pDataTable.Rows.Add(objValueCols);

                    pCurFeature = pFeatureCursor.NextFeature();
                }
                return true;
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds a category holding only the fields named in lstCurCateFiedNames, which are compared
        /// against upper-case English names. When IsClearPropGridCate is false, earlier categories
        /// are kept, so several calls can build a multi-category grid.
        /// </summary>
        public bool LoadFieldInfoToFeaturePropGrid(AxXtremePropertyGrid.AxPropertyGrid FeaturePropGrid, string strCategoryName, List<string> lstCurCateFiedNames, bool IsClearPropGridCate)
        {
                        
            try
            {
                // Layout is suspended while items are added and resumed on both the success and
                // the exception path.
                FeaturePropGrid.SuspendLayout();
                if (IsClearPropGridCate)
                    FeaturePropGrid.Categories.Clear();

                // Reads the field dictionary built by InitManagerBase; calling this before
                // initialisation has no list to walk.
                Dictionary<int, LayerFieldInfo> dicCurLayerFieldList = m_CureLayerFieldList;
                // The new category is added even if no field passes the filter, leaving it empty.
                XtremePropertyGrid.IPropertyGridItem cata = FeaturePropGrid.AddCategory(strCategoryName);
                cata.Expanded = true;

                foreach (LayerFieldInfo pLayerField in dicCurLayerFieldList.Values)
                {
                    //只加载当前分类中指定的字段
                    if (!lstCurCateFiedNames.Contains(pLayerField.FieldEnName.ToUpper()))
                        continue;

                    // Stays null for input types not handled below, and those fields get no grid
                    // item.
                    XtremePropertyGrid.IPropertyGridItem cata1 = null;

                    if (pLayerField.FieldInputType == EnumFieldInputType.String)
                        cata1 = cata.AddChildItem(XtremePropertyGrid.PropertyItemType.pgiString, pLayerField.FieldChName, "");
                    else if (pLayerField.FieldInputType == EnumFieldInputType.Int)
                    {
                        // A plain integer gets a numeric editor with default 0; a coded integer
                        // gets a string combo instead.
                        if(!pLayerField.IsCboInput)
                            cata1 = cata.AddChildItem(XtremePropertyGrid.PropertyItemType.pgiInteger, pLayerField.FieldChName, 0);
                        else
                        {
                            // Coded fields hold the choice name as a string;
                            // UpdateManageFieldValue and InsertNewFeatureFieldValue convert it
                            // back with GetSelectCodeFromName.
                            cata1 = cata.AddChildItem(XtremePropertyGrid.PropertyItemType.pgiString, pLayerField.FieldChName, "");
                            // Each drop-down entry pairs a choice name with its integer code.
                            cata1.Flags = XtremePropertyGrid.PropertyItemFlags.pgiEditCombo;

                            foreach (string key in pLayerField.SelectItemDict.Keys)
                                cata1.Constraints.Add(key, pLayerField.SelectItemDict[key]);
                            // ConstraintEdit is false, so the user can only pick listed names and
                            // cannot type free text.
                            cata1.ConstraintEdit = false;
                        }
                            
                    }
                    else if (pLayerField.FieldInputType == EnumFieldInputType.Double)
                        cata1 = cata.AddChildItem(XtremePropertyGrid.PropertyItemType.pgiDouble, pLayerField.FieldChName, "0.00");
                    else if (pLayerField.FieldInputType == EnumFieldInputType.Date)
                        cata1 = cata.AddChildItem(XtremePropertyGrid.PropertyItemType.pgiDateTime, pLayerField.FieldChName, DateTime.Now);
                    // The item caption is FieldChName. Later lookups use FindItem on that caption,
                    // so two fields sharing a display name would resolve to the same item.
                    if (cata1 != null)
                    {
                        // Read-only status comes from the LayerFieldInfo flag set when the field
                        // list was loaded.
                        cata1.ReadOnly = pLayerField.IsReadOnly;
                        cata1.Tag = pLayerField;//用Tag挂接到当前具体的操作字段信息对象上
                    }
                }

                FeaturePropGrid.ResumeLayout();
                return true;
            }
            catch (System.Exception ex)
            {
                FeaturePropGrid.ResumeLayout();
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }
        /// <summary>
        /// Same item building as the filtered overload, but always clears all categories first and
        /// adds every loaded field to a single category.
        /// </summary>
        public bool LoadFieldInfoToFeaturePropGrid(AxXtremePropertyGrid.AxPropertyGrid FeaturePropGrid, string strCategoryName)
        {

            try
            {
                FeaturePropGrid.SuspendLayout();
                FeaturePropGrid.Categories.Clear();

                // Reads the dictionary built by InitManagerBase.
                Dictionary<int, LayerFieldInfo> dicCurLayerFieldList = m_CureLayerFieldList;
                XtremePropertyGrid.IPropertyGridItem cata = FeaturePropGrid.AddCategory(strCategoryName);
                cata.Expanded = true;

                foreach (LayerFieldInfo pLayerField in dicCurLayerFieldList.Values)
                {
                    XtremePropertyGrid.IPropertyGridItem cata1 = null;

                    if (pLayerField.FieldInputType == EnumFieldInputType.String)
                        cata1 = cata.AddChildItem(XtremePropertyGrid.PropertyItemType.pgiString, pLayerField.FieldChName, "");
                    else if (pLayerField.FieldInputType == EnumFieldInputType.Int)
                    {
                        // Integer fields without choices get a numeric editor; coded ones get a
                        // name combo.
                        if (!pLayerField.IsCboInput)
                            cata1 = cata.AddChildItem(XtremePropertyGrid.PropertyItemType.pgiInteger, pLayerField.FieldChName, 0);
                        else
                        {
                            // String combo holding choice names, not codes.
                            cata1 = cata.AddChildItem(XtremePropertyGrid.PropertyItemType.pgiString, pLayerField.FieldChName, "");
                            cata1.Flags = XtremePropertyGrid.PropertyItemFlags.pgiEditCombo;

                            foreach (string key in pLayerField.SelectItemDict.Keys)
                                cata1.Constraints.Add(key, pLayerField.SelectItemDict[key]);
                            // Only listed choice names are accepted.
                            cata1.ConstraintEdit = false;
                        }

                    }
                    else if (pLayerField.FieldInputType == EnumFieldInputType.Double)
                        cata1 = cata.AddChildItem(XtremePropertyGrid.PropertyItemType.pgiDouble, pLayerField.FieldChName, "0.00");
                    else if (pLayerField.FieldInputType == EnumFieldInputType.Date)
                        cata1 = cata.AddChildItem(XtremePropertyGrid.PropertyItemType.pgiDateTime, pLayerField.FieldChName, DateTime.Now);
                    // Types other than string, int, double and date leave cata1 null and add
                    // nothing.
                    if (cata1 != null)
                    {
                        cata1.ReadOnly = pLayerField.IsReadOnly;
                        cata1.Tag = pLayerField;//用Tag挂接到当前具体的操作字段信息对象上
                    }
                }

                FeaturePropGrid.ResumeLayout();
                return true;
            }
            catch (System.Exception ex)
            {
                FeaturePropGrid.ResumeLayout();
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// Copies a feature's values into grid items that already exist, matched by display name.
        /// Fields named (upper-case) in lstExcludedFields are skipped and keep whatever value their
        /// item has. Fields without an item in the grid are ignored, so a grid built for one
        /// category can be filled from the whole list.
        /// </summary>
        public bool LoadManageFieldValue( 
            IFeature pCurEditFeature,
             AxXtremePropertyGrid.AxPropertyGrid pAxPropertyGrid, List<string> lstExcludedFields)
        {
            try
            {
                foreach (LayerFieldInfo pFieldInfo in CureLayerFieldList.Values)
                {
                    //忽略被排除的字段
                    if (lstExcludedFields.Contains(pFieldInfo.FieldEnName.ToUpper()))
                        continue;

                    if (pFieldInfo != null)
                    {
                        //数据表列类型同值
                        XtremePropertyGrid.IPropertyGridItem curItem = pAxPropertyGrid.FindItem(pFieldInfo.FieldChName);
                        // The item may be missing because the filtered overload only added some
                        // fields.
                        if (curItem == null)
                        {
                            continue;
                        }
                        object obj = pCurEditFeature.get_Value(pFieldInfo.FieldIndex);
                        
                        // Null or empty values clear the item to "" so no value left from an
                        // earlier feature stays visible.
                        if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
                        {
                            // Only Int16 and Int32 codes are mapped to names; other numeric types
                            // are shown as stored.
                            if ((obj.GetType() == typeof(Int16) || obj.GetType() == typeof(Int32)) && pFieldInfo.IsCboInput)
                            {
                                // Converts the stored code to the name that matches the combo's
                                // constraints.
                                string strSelectVal = pFieldInfo.GetSelectNameFromCode(Convert.ToInt32(obj));
                                curItem.Value = strSelectVal;//系统内码不可编辑
                            }
                            else
                            {//Oracle数据中为数字的将转换为double类型,这个类型无法检测
                                // Already guarded by the outer check, so in practice only the
                                // assignment of obj runs.
                                if (obj == null || obj.ToString() == "")
                                    curItem.Value = "";
                                else
                                    curItem.Value = obj;
                            }
                        }
                        else
                            curItem.Value = "";
                    }
                }
                // Repaints the grid once after all items are set.
                pAxPropertyGrid.Refresh();
                return true;
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes grid values back into pEditedFeature, replaces its shape, and stores it within
        /// one edit operation, then refreshes the combined class code. Returns false for a null
        /// feature or on any exception, after aborting the edit operation.
        /// </summary>
        public bool UpdateManageFieldValue(IWorkspaceEdit pCurWorkspaceEdit, IFeature pEditedFeature, AxXtremePropertyGrid.AxPropertyGrid pAxPropertyGrid, IGeometry pUpdatedGeometry)
        {
            if (pEditedFeature == null)
                return false;
            try
            {
                // An edit operation has to be open before set_Value and Store so the change can be
                // aborted as a unit in the catch block.
                pCurWorkspaceEdit.StartEditOperation();
                // Set while looping when a field's name matches the combined-code field name; used
                // after the edit to show the recalculated code.
                LayerFieldInfo pCombineCodeFieldInfo = null; //组合码

                foreach (LayerFieldInfo pFieldInfo in CureLayerFieldList.Values)
                {
                    // Checked before the read-only test, so the combined-code field is found even
                    // when it cannot be edited.
                    if (pFieldInfo != null && pFieldInfo.FieldEnName.ToUpper() == CCombinCodeFieldName.ToUpper())
                        pCombineCodeFieldInfo = pFieldInfo;
                    //不能更新OID-唯一/系统类型-
                    if (pFieldInfo != null && !pFieldInfo.IsReadOnly)
                    {
                        // Fields left out of the grid by the category filter have no item and
                        // keep their stored values.
                        XtremePropertyGrid.IPropertyGridItem curItem = pAxPropertyGrid.FindItem(pFieldInfo.FieldChName);
                        // Skipped silently, leaving the stored value unchanged.
                        if (curItem == null) continue;
                        
                        object objValue = curItem.Value;
                        // Empty grid values are not written, so clearing an item in the grid does
                        // not clear the stored attribute.
                        if (objValue != null && objValue.ToString() != "")
                        {                            
                            if (!pFieldInfo.IsCboInput)
                            {
                                switch (pFieldInfo.FieldInputType)
                                {
                                    case EnumFieldInputType.Int:
                                        // Only positive numbers are written. A 0 or negative entry
                                        // leaves the stored value unchanged, so the default 0 from
                                        // a new grid item is not saved.
                                        int iVal = (int)objValue;
                                        if (iVal > 0)
                                        {
                                            pEditedFeature.set_Value(pFieldInfo.FieldIndex, objValue);
                                        }
                                        break;
                                    case EnumFieldInputType.Double:
                                        // Same positive-only rule as for integers.
                                        double dbVal = (double)objValue;
                                        if (dbVal > 0)
                                        {
                                            pEditedFeature.set_Value(pFieldInfo.FieldIndex, objValue);
                                        }
                                        break;
                                    default://日期/String
                                        // Date and string values are written as the grid holds
                                        // them.
                                        pEditedFeature.set_Value(pFieldInfo.FieldIndex, objValue);
                                        break;
                                }
                            }
                            else
                            {//对系统(下拉)类型单独处理
                                // Turns the chosen name back into its code; a result of -1 is
                                // taken as no match and nothing is written.
                                int iSelectCode = pFieldInfo.GetSelectCodeFromName(objValue.ToString());

                                if (iSelectCode != -1)
                                    pEditedFeature.set_Value(pFieldInfo.FieldIndex, iSelectCode);
                            }
                        }
                    }
                }
                // The shape is replaced with the caller's geometry on every update, even when only
                // attributes changed.
                pEditedFeature.Shape = pUpdatedGeometry;
                // Store commits attributes and geometry together inside the open operation.
                pEditedFeature.Store();

                // The operation is closed before the combined code is recalculated, so that
                // recalculation runs outside it.
                pCurWorkspaceEdit.StopEditOperation();

                //保证了修改编码具有统一性-数据库一个字段更新
                if (m_LayerHasClassCode)
                {
                    // A result of 0 is treated as no code, and the grid is left unchanged.
                    int iClassCode = CalcAndSaveCombinClassCode(pCurWorkspaceEdit, pEditedFeature);
                    if (iClassCode != 0)
                    {
                        //更新组合码字段
                        string strCombineSelectName = pCombineCodeFieldInfo.GetSelectNameFromCode(iClassCode);
                        XtremePropertyGrid.IPropertyGridItem curItem = pAxPropertyGrid.FindItem(pCombineCodeFieldInfo.FieldChName);
                        if (curItem != null) curItem.Value = strCombineSelectName;
                    }
                }                

                return true;
            }
            catch (System.Exception ex)
            {
                // Cancels whatever part of the operation is still open, and returns false without
                // logging.
                pCurWorkspaceEdit.AbortEditOperation();
                return false;
            }
        }

        /// <summary>
        /// Creates a feature on pFeatureLayer with the given geometry and attribute values from the
        /// grid, using the same write rules as UpdateManageFieldValue. Returns the stored feature,
        /// or null after aborting the edit operation. The field list used is this manager's current
        /// one, so it must describe pFeatureLayer.
        /// </summary>
        public IFeature InsertNewFeatureFieldValue(IWorkspaceEdit pCurWorkspaceEdit, AxXtremePropertyGrid.AxPropertyGrid pAxPropertyGrid, IFeatureLayer pFeatureLayer, IGeometry pGeometry)
        {
            try
            {
                // Opened before CreateFeature so that the creation itself is undone if a later
                // step throws.
                pCurWorkspaceEdit.StartEditOperation();
                // CreateFeature returns a new feature, and values set below are saved by the Store
                // call further down.
                IFeature pNewFeature = pFeatureLayer.FeatureClass.CreateFeature();
                pNewFeature.Shape = pGeometry;
                // Found during the loop and used after the combined code is recalculated.
                LayerFieldInfo pCombineCodeFieldInfo = null; //组合码
                foreach (LayerFieldInfo pFieldInfo in CureLayerFieldList.Values)
                {
                    if (pFieldInfo != null && pFieldInfo.FieldEnName.ToUpper() == CCombinCodeFieldName.ToUpper())
                        pCombineCodeFieldInfo = pFieldInfo;

                    if (pFieldInfo != null && !pFieldInfo.IsReadOnly)
                    {
                        XtremePropertyGrid.IPropertyGridItem curItem = pAxPropertyGrid.FindItem(pFieldInfo.FieldChName);
                        // Fields without a grid item are left at the values the new feature starts
                        // with.
                        if (curItem == null) continue;
                        object objValue = curItem.Value;
                        // Blank items write nothing, leaving those fields at their initial values.
                        if (objValue != null && objValue.ToString() != "")
                        {
                            if (!pFieldInfo.IsCboInput)
                            {
                                switch (pFieldInfo.FieldInputType)
                                {
                                    case EnumFieldInputType.Int:
                                        // Positive values only; the grid's default 0 is not
                                        // written.
                                        int iVal = (int)objValue;
                                        if (iVal > 0)
                                        {
                                            pNewFeature.set_Value(pFieldInfo.FieldIndex, objValue);
                                        }
                                        break;
                                    case EnumFieldInputType.Double:
                                        // Positive values only, as for integers.
                                        double dbVal = (double)objValue;
                                        if (dbVal > 0)
                                        {
                                            pNewFeature.set_Value(pFieldInfo.FieldIndex, objValue);
                                        }
                                        break;
                                    default://日期/String
                                        pNewFeature.set_Value(pFieldInfo.FieldIndex, objValue);
                                        break;
                                }
                            }
                            else
                            {//对系统(下拉)类型单独处理
                                // Name to code; -1 means the name was not found and the field is
                                // skipped.
                                int iSelectCode = pFieldInfo.GetSelectCodeFromName(objValue.ToString());

                                if (iSelectCode != -1)
                                    pNewFeature.set_Value(pFieldInfo.FieldIndex, iSelectCode);
                            }
                        }
                    }
                }
                // Stores the new row with its shape and attributes.
                pNewFeature.Store();

                pCurWorkspaceEdit.StopEditOperation();

                // Done after the edit operation closes, matching the update path.
                if (m_LayerHasClassCode)
                {
                    // A non-zero result is shown in the grid as its choice name.
                    int iClassCode = CalcAndSaveCombinClassCode(pCurWorkspaceEdit, pNewFeature);
                    if (iClassCode != 0)
                    {
                        //更新组合码字段
                        string strCombineSelectName = pCombineCodeFieldInfo.GetSelectNameFromCode(iClassCode);
                        XtremePropertyGrid.IPropertyGridItem curItem = pAxPropertyGrid.FindItem(pCombineCodeFieldInfo.FieldChName);
                        if (curItem != null) curItem.Value = strCombineSelectName;
                    }
                }

                return pNewFeature;
            }
            catch (System.Exception ex)
            {
                pCurWorkspaceEdit.AbortEditOperation();
                return null;
            }
        }

        /// <summary>
        /// Rebuilds an existing table row from a feature after editing, with the same column layout
        /// as LoadFeatueFieldValueToDataGridView: one column per field entry in dictionary order,
        /// then the feature. Returns false on any exception without logging.
        /// </summary>
        public bool UpdateFeatureValueToDataTable(DataRowView pDataRowView, IFeature pCurEditFeature)
        {
            try
            {
                // Sized from the row's table so the array matches the row's column count exactly.
                object[] objValueCols = new object[pDataRowView.DataView.Table.Columns.Count];

                // Column position follows dictionary order and advances for null entries too.
                int i = 0;
                foreach (LayerFieldInfo pFieldInfo in CureLayerFieldList.Values)
                {
                    if (pFieldInfo != null)
                    {
                        object obj = pCurEditFeature.get_Value(pFieldInfo.FieldIndex);
                        // Coded integers are shown by name, matching the other table loaders.
                        if ((obj.GetType() == typeof(Int16) || obj.GetType() == typeof(Int32)) && pFieldInfo.IsCboInput)
                        {
                            string strSelectVal = pFieldInfo.GetSelectNameFromCode(Convert.ToInt32(obj));
                            objValueCols[i] = strSelectVal;//系统内码不可编辑
                        }
                        else
                        {
                            if (obj == null || obj.ToString() == "")
                                objValueCols[i] = "";
                            else
                                objValueCols[i] = obj;
                        }
                    }
                    // Keeps later columns aligned even when an entry is null.
                    i++;
                }

                // The final column holds the feature object again so later edits on this row can
                // reach it.
                objValueCols[i] = pCurEditFeature;//将Feature对象放入数据表中
                // Replacing ItemArray updates all columns of the row in one assignment.
                pDataRowView.Row.ItemArray = objValueCols;
                return true;
            }
            catch (System.Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Appends a row for a newly inserted feature, using the same column layout as the other
        /// table methods, so the table shows the new feature without being reloaded.
        /// </summary>
        public bool InsertNewFeatureValueToDataTable(DataTable pDataTable, IFeature pCurEditFeature)
        {
            try
            {
                // One slot per table column; the last is filled with the feature.
                object[] objValueCols = new object[pDataTable.Columns.Count];

                int i = 0;
                foreach (LayerFieldInfo pFieldInfo in CureLayerFieldList.Values)
                {
                    if (pFieldInfo != null)
                    {
                        object obj = pCurEditFeature.get_Value(pFieldInfo.FieldIndex);

                        // Int16 and Int32 codes on combo fields become names; other values are
                        // copied as they are.
                        if ((obj.GetType() == typeof(Int16) || obj.GetType() == typeof(Int32)) && pFieldInfo.IsCboInput)
                        {
                            string strTemp = pFieldInfo.GetSelectNameFromCode(Convert.ToInt32(obj));
                            objValueCols[i] = strTemp;
                        }
                        else
                        {
                            if (obj == null || obj.ToString() == "")
                                objValueCols[i] = "";
                            else
                                objValueCols[i] = obj;
                        }
                    }
                    // Counts every entry so column positions match the table schema.
                    i++;
                }
                objValueCols[i] = pCurEditFeature;//将Feature对象放入数据表中
                // The new DataRow returned by Add is not used further here.
                DataRow pNewDataRow = pDataTable.Rows.Add(objValueCols);
                
                return true;
            }
            catch (System.Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a dictionary keyed by feature class field position. Only filtered fields that are
        /// not blob, raster or geometry are included. Each entry carries a display name, a
        /// read-only flag and choice names mapped to codes, taken from the select-item table. On an
        /// exception the error is logged and the entries built so far are returned, so the result
        /// can be partial.
        /// </summary>
        protected override Dictionary<int, LayerFieldInfo> LoadFieldInfoFromFeatClass(IFeatureLayer pEditedFeatLayer, IXVOTEC.MSRP.SubSystemManager.LayerEditableInfo CurLayerEditableInfo)
        {
            Dictionary<int, LayerFieldInfo> dicLayerFieldList = new Dictionary<int, LayerFieldInfo>();

            try
            {
                #region 获取当前编辑图层的类型属性简称
                // The browse name is reduced to the layer's short name, which is used below to
                // pick the choice rows that belong to this layer.
                IDataset pCurLayerDataset = pEditedFeatLayer.FeatureClass as IDataset;
                string strBrowseName = pCurLayerDataset.BrowseName;
                string strCurLayerEn = ZipClassName.GetLayerCustomName(strBrowseName, false);
                #endregion


                // Field position i becomes both the dictionary key and LayerFieldInfo's
                // FieldIndex, which later get_Value and set_Value calls depend on.
                for (int i = 0; i < pEditedFeatLayer.FeatureClass.Fields.FieldCount; i++)
                {
                    IField pCurField = pEditedFeatLayer.FeatureClass.Fields.get_Field(i);

                    //指定的字段属性比对
                    if (!m_strFilterFieldNames.Contains(pCurField.Name.ToUpper()))
                        continue;

                    //不需要处理为空的二进制/Raster/几何字段
                    if (pCurField.Type == esriFieldType.esriFieldTypeBlob
                        || pCurField.Type == esriFieldType.esriFieldTypeRaster
                        || pCurField.Type == esriFieldType.esriFieldTypeGeometry)
                        continue;

                    LayerFieldInfo pNewFieldInfo = null;
                    // OID, length and area fields get fixed display names and are always
                    // read-only.
                    if (pCurField.Name.ToUpper() == "OBJECTID")
                        pNewFieldInfo = new LayerFieldInfo(i, pCurField.Name, "OID", pCurField.Type, pCurField.Length, true);
                    else if (pCurField.Name.ToUpper() == "SHAPE.LEN")
                        pNewFieldInfo = new LayerFieldInfo(i, pCurField.Name, "长度", pCurField.Type, pCurField.Length, true);
                    else if (pCurField.Name.ToUpper() == "SHAPE.AREA")
                        pNewFieldInfo = new LayerFieldInfo(i, pCurField.Name, "面积", pCurField.Type, pCurField.Length, true);
                    else
                    {
                        //处理类型属性显示问题
                        {
                            //按字段名和当前图层简称查找下拉选项
                            string strSelfSelectExp = "TypeName='" + pCurField.Name + "' And TableEnum Like '%" + strCurLayerEn + "%'";
                         
                            // Matches rows whose TypeName equals the field name as stored, with
                            // its case kept, and whose TableEnum contains the layer short name.
                            DataRow[] pCureFieldSelectItemRows = m_AllSelectItemTable.Select(strSelfSelectExp);

                            // Maps choice name to integer code. A repeated ClassName makes Add
                            // throw, which ends the load through the outer catch.
                            Dictionary<string, int> dicSelectItemDicts = new Dictionary<string, int>();
                            for (int j = 0; j < pCureFieldSelectItemRows.Length; j++)
                            {
                                // Rows missing either the name or the code column value are
                                // ignored.
                                if (!pCureFieldSelectItemRows[j].IsNull("ClassName")
                                    && !pCureFieldSelectItemRows[j].IsNull(CCombinCodeFieldName))
                                {
                                    dicSelectItemDicts.Add(pCureFieldSelectItemRows[j]["ClassName"].ToString(), Convert.ToInt32(pCureFieldSelectItemRows[j][CCombinCodeFieldName]));
                                }
                            }

                            //如果是用户绘制的通用Point图层_编辑图层设置表中没有对应
                            if (CurLayerEditableInfo == null)
                            {
                                // With no editable-layer info, ordinary fields are editable and
                                // still get their choice list.
                                pNewFieldInfo = new LayerFieldInfo(i, pCurField.Name, pCurField.AliasName, pCurField.Type, pCurField.Length, false, dicSelectItemDicts);
                            }
                            else
                            {
                                //制作创建要素时的字段属性输入类定义,必须要传入参数
                                switch (CurLayerEditableInfo.LayerEditTypeValue)
                                {
                                    // Data and Create layers are read-only only for fields named,
                                    // upper-case, in LayerPropertyCanNotBeEdited.
                                    case LayerEditType.Data:
                                        pNewFieldInfo = new LayerFieldInfo(i, pCurField.Name, pCurField.AliasName, pCurField.Type, pCurField.Length,
                                            CurLayerEditableInfo.LayerPropertyCanNotBeEdited.Contains(pCurField.Name.ToUpper()), dicSelectItemDicts);
                                        break;
                                    case LayerEditType.Create:
                                        pNewFieldInfo = new LayerFieldInfo(i, pCurField.Name, pCurField.AliasName, pCurField.Type, pCurField.Length,
                                            CurLayerEditableInfo.LayerPropertyCanNotBeEdited.Contains(pCurField.Name.ToUpper()), dicSelectItemDicts);
                                        break;
                                    // Operator and Visiable layers make every such field
                                    // read-only.
                                    case LayerEditType.Operator:
                                        pNewFieldInfo = new LayerFieldInfo(i, pCurField.Name, pCurField.AliasName, pCurField.Type, pCurField.Length,
                                            true, dicSelectItemDicts);
                                        break;
                                    case LayerEditType.Visiable:
                                        pNewFieldInfo = new LayerFieldInfo(i, pCurField.Name, pCurField.AliasName, pCurField.Type, pCurField.Length,
                                            true, dicSelectItemDicts);
                                        break;
                                    // Other edit types leave pNewFieldInfo null, and a null entry
                                    // is still added below. Null entries are why the table and
                                    // edit loops test pFieldInfo before use.
                                    default:
                                        break;
                                }
                            }
                            //-----设置编码字段和图层的自定义组合码数据结果集
                            if (pCurField.Name.ToUpper() == CCombinCodeFieldName.ToUpper() && dicSelectItemDicts.Count > 0)
                            {
                                // Marks the layer as having a combined class code, so update and
                                // insert recalculate it after storing.
                                m_LayerHasClassCode = true;
                                // Cleared first so entries from an earlier field load do not mix
                                // with this layer's expressions.
                                m_CombinExpList.Clear();

                                foreach (int iClassCode in dicSelectItemDicts.Values)
                                {
                                    //形成图层自定义组合码表达式Hash表
                                    string strFieldSelectExp = "ClassCode=" + iClassCode.ToString();
                                    // For each code, the first row of the select-item table with
                                    // that ClassCode supplies the CombinExp stored under the code.
                                    // Codes with no row are left out.
                                    DataRow[] pMaxLayerCombineRows = m_AllSelectItemTable.Select(strFieldSelectExp);
                                    if (pMaxLayerCombineRows.Length > 0)
                                    {
                                        string strTemp = pMaxLayerCombineRows[0]["CombinExp"].ToString();//查找对应组合码的表达式
                                        m_CombinExpList.Add(iClassCode, strTemp);
                                    }
                                }
                            }
                        }
                    }
                    // Added whether or not pNewFieldInfo was set.
                    dicLayerFieldList.Add(i, pNewFieldInfo);
                }
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }

            // Returned after a logged exception too, so callers get a possibly incomplete but
            // non-null dictionary.
            return dicLayerFieldList;
        }
    }
}
