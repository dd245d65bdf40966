/*
 * Lets the user build a where-clause for one feature layer of the current coal seam or of the
 * shared dataset, preview that layer alone in the embedded map control, and store the clause as
 * the layer's definition expression. ExcuteDefineLayer sets the map, owner and seam code, then
 * InitControl fills the operator and seam combos. Each selection then cascades: a seam loads the
 * layer list, a layer loads the field list and the current expression, and a field loads its
 * distinct values. m_strSqlQuery holds the clause text and is kept in step with RTxtSql through
 * its TextChanged event. BtnSearch writes that text onto the layer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 图层图元显示定义窗口
    /// </summary>
    public partial class FrmDefineLayer : Form
    {
        /// <summary>
        /// Main map. Layers are looked up in it by name, its full extent sizes the preview, and its
        /// selection is cleared on exit; only ExcuteDefineLayer assigns it.
        /// </summary>
        private IMap m_Map;
        /// <summary>
        /// Cast to IWin32Window when the form is shown, so it must be a window that can own this
        /// form.
        /// </summary>
        private object m_ParentForm;
        /// <summary>
        /// Picks which seam name goes into the seam combo and which seam feature dataset is opened.
        /// </summary>
        private string m_CoalSeamCode;
        /// <summary>
        /// Current clause. Empty means no condition yet, so BtnAddSql starts a new clause instead
        /// of joining with AND or OR.
        /// </summary>
        private string m_strSqlQuery = "";

        /// <summary>
        /// Maps each CmbFieldsName index to the real field name, because the combo shows aliases.
        /// It is sized to the full field count, so slots past the shown items stay null when fields
        /// are filtered.
        /// </summary>
        private string[] m_FieldNameArr;
        /// <summary>
        /// Snapshot of the field-name array, together with the field item count below, taken each
        /// time BtnSearch is clicked.
        /// </summary>
        private string[] m_FieldNameArrLastTime;
        private int m_FieldCount;
        /// <summary>
        /// Seam list taken from ZipClassName.CurMineCoalSeamInfo; InitControl matches
        /// m_CoalSeamCode against it.
        /// </summary>
        private CoalSeamInfo[] m_CoalSeamInfo;
        /// <summary>
        /// Parallel to CmbLayersName: element i is the layer shown at item i. Both lists are filled
        /// together so their indices stay aligned.
        /// </summary>
        private IArray m_pArrayLayersOfCurCoal;
        /// <summary>
        /// Layer being edited; it stays null until a layer item is selected.
        /// </summary>
        private IFeatureLayer m_Featlayer;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmDefineLayer()
        {
            // Controls must exist before they are touched; the zoom menu item is then disabled.
            InitializeComponent();
            tlmZoomToFeature.Enabled = false;
        }
        /// <summary>
        /// 执行图层图元显示定义
        /// </summary>
        /// <param name="pMap"></param>
        /// <param name="ParentForm"></param>
        /// <param name="strCoalSeamCode"></param>
        public static void ExcuteDefineLayer(IMap pMap, object ParentForm, string strCoalSeamCode)
        {
            // The fields must be set before InitControl. Selecting its first seam item runs the
            // layer-loading chain, which reads m_Map and m_CoalSeamCode.
            FrmDefineLayer frmDLayer = new FrmDefineLayer();
            frmDLayer.m_Map = pMap; //地图
            frmDLayer.m_ParentForm = ParentForm; 
            frmDLayer.m_CoalSeamCode = strCoalSeamCode;

            frmDLayer.InitControl();
            // Shown modeless with an owner, so this call returns at once.
            frmDLayer.Show((IWin32Window)ParentForm);
        }

        /// <summary>
        /// 初始化界面(运算符初始化,煤层初始化)
        /// </summary>
        /// <returns></returns>
        private int InitControl()
        {
            // Returns 1 on success. On any exception it shows the message and returns -1.
            try
            {
                //比较运算符添加
                this.CmbCompare.Items.Clear();
                this.CmbCompare.Items.Add("=");
                this.CmbCompare.Items.Add(">");
                this.CmbCompare.Items.Add("<");
                this.CmbCompare.Items.Add(">=");
                this.CmbCompare.Items.Add("<=");
                this.CmbCompare.Items.Add("<>");
                this.CmbCompare.Items.Add("IS");
                this.CmbCompare.Items.Add("LIKE");
                // Choosing index 0 raises CmbCompare_SelectedIndexChanged; m_Featlayer is still
                // null, so no field list is loaded yet.
                this.CmbCompare.SelectedIndex = 0;

                this.CmbFieldCompare.Items.Clear();
                this.CmbFieldCompare.Items.Add("AND");
                this.CmbFieldCompare.Items.Add("OR");
                this.CmbFieldCompare.SelectedIndex = 0;

                //煤层名称添加
                this.CmbCoalseamsName.Items.Clear();
                // Every seam whose code equals m_CoalSeamCode is added, so normally one name goes
                // ahead of the shared entry.
                m_CoalSeamInfo = ZipClassName.CurMineCoalSeamInfo;
                //添加当前煤层
                foreach (CoalSeamInfo pInfo in m_CoalSeamInfo)
                {
                    if (pInfo.CoalSeamCode == this.m_CoalSeamCode)
                    {
                        this.CmbCoalseamsName.Items.Add(pInfo.CoalSeamName);
                    }
                }
                //添加当前公共图层 
                this.CmbCoalseamsName.Items.Add("公共图层");
                // The shared entry is appended last, which GetAllFeatureLayerNamesOfCurCoal relies
                // on. If no seam matched, index 0 is that shared entry. Selecting index 0 raises
                // the seam handler and loads the layers.
                this.CmbCoalseamsName.SelectedIndex = 0;

                return 1;
            }
            catch (Exception pEx)
            {
                MessageBox.Show(pEx.Message, "查询任意图元时出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
        }

        //加载当前图层中的字段
        private void LoadFieldsNameToCbo()
        {
            // Rebuilt on each layer change, each ChkCField toggle and each non-IS operator choice.
            this.CmbFieldsName.Items.Clear();

            m_FieldNameArr = new String[m_Featlayer.FeatureClass.Fields.FieldCount];

            IField pF;

            // When checked, fields whose upper-cased name contains SHAPE (for example
            // SHAPE_Length) and OBJECTID are left out.
            if (this.ChkCField.Checked)
            {
                for (int i = 0; i < m_Featlayer.FeatureClass.Fields.FieldCount; i++)
                {
                    pF = m_Featlayer.FeatureClass.Fields.get_Field(i);
                    //不包含Shape相关字段,不包含OBJECTID字段
                    if (!pF.Name.ToUpper().Contains("SHAPE") && pF.Name.ToUpper() != "OBJECTID")
                    {
                        this.CmbFieldsName.Items.Add(pF.AliasName);
                        // Filtered names are packed from the front by using the new item count
                        // minus one as the index. Example: fields OBJECTID, SHAPE, NAME, DEPTH
                        // give items [NAME, DEPTH] and the array [NAME, DEPTH, null, null].
                        this.m_FieldNameArr[this.CmbFieldsName.Items.Count - 1] = pF.Name;
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_Featlayer.FeatureClass.Fields.FieldCount; i++)
                {
                    pF = m_Featlayer.FeatureClass.Fields.get_Field(i);
                    this.CmbFieldsName.Items.Add(pF.AliasName);
                    // Unfiltered, combo index and field index are the same.
                    this.m_FieldNameArr[i] = pF.Name;
                }
            }

            // Selecting the first field raises CmbFieldsName_SelectedIndexChanged, which fills the
            // value list.
            if (this.CmbFieldsName.Items.Count > 0)
                this.CmbFieldsName.SelectedIndex = 0;
        }

        //添加该煤层中的所有图层的图层名称到图层下拉框
        public void LoadLayersNameToCbo()
        {
            //清空图层下拉框
            CmbLayersName.Items.Clear();
            //添加图层
            m_pArrayLayersOfCurCoal = new ArrayClass();

            // Class names come from the geodatabase dataset. Only classes that have a layer of the
            // same name in m_Map are listed, and with ChkVLayer checked only visible ones.
            String[] LayerNames = GetAllFeatureLayerNamesOfCurCoal(this.CmbCoalseamsName.SelectedIndex);

            //添加当前煤层的图层
            for (int i = 0; i < LayerNames.Length; i++)
            {
                IFeatureLayer _FeatLayer = MapLayerAOUtil.FindFeatureLayerByNameFromMap(m_Map,LayerNames[i]);

                if (_FeatLayer != null)
                {
                    if (this.ChkVLayer.Checked)
                    {
                        if (_FeatLayer.Visible)
                        {
                            // The combo shows the feature class alias, while the array keeps the
                            // layer object at the same index.
                            CmbLayersName.Items.Add(_FeatLayer.FeatureClass.AliasName);
                            m_pArrayLayersOfCurCoal.Add(_FeatLayer);
                        }
                    }
                    else
                    {
                        CmbLayersName.Items.Add(_FeatLayer.FeatureClass.AliasName);
                        m_pArrayLayersOfCurCoal.Add(_FeatLayer);
                    }
                }
            }
            // If no layer qualifies, the combo stays empty and no layer selection event follows.
            if (CmbLayersName.Items.Count > 0)
                CmbLayersName.SelectedIndex = 0;
        }
        //获得所有要素图层的名字
        private String[] GetAllFeatureLayerNamesOfCurCoal(int index)
        {
            IDataset pDataset;
            IFeatureClassContainer pPFClassContainer;

            // The shared-layers entry is always added last, so the last index means the shared
            // dataset and any other index means the seam of m_CoalSeamCode, the only seam added
            // to the combo.
            if (CmbCoalseamsName.SelectedIndex != CmbCoalseamsName.Items.Count - 1)
            {
                //打开煤层要素数据集
                pPFClassContainer = MapLayerAOUtil.FindeDataSetByNameFromSDE
                    (ZipClassName.GetFullFeatDatasetName(m_CoalSeamCode))
                                                as IFeatureClassContainer;
            }
            else
            {
                //打开公共要素数据集
                pPFClassContainer = MapLayerAOUtil.FindeDataSetByNameFromSDE
                    (ZipClassName.GetFullFeatDatasetName("00")) 
                                            as IFeatureClassContainer;
            }
          

            // Each class's BrowseName is the name later used to find its layer in the map. If the
            // dataset lookup yields null or a non-container, this line throws; from InitControl
            // that is caught and shown.
            String[] FeatLayerNames = new String[pPFClassContainer.ClassCount];
            for (int i = 0; i < pPFClassContainer.ClassCount; i++)
            {
                pDataset = pPFClassContainer.get_Class(i) as IDataset;
                FeatLayerNames[i] = pDataset.BrowseName;
            }

            return FeatLayerNames;
        }

        //是否能够输入后者编辑sql语句文本框
        private void RTxtSql_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Replacing the key with '\0' suppresses typed characters while the lock is on,
                // which backs up the ReadOnly flag.
                if (this.ChkLockSqltext.Checked)
                    e.KeyChar = '\0';
            }
            catch (Exception pEx)
            {
                MessageBox.Show(pEx.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //====================控件的事件处理
        //（1）当煤层下拉框中的选项变化时
        private void CmbCoalseamsName_SelectedIndexChanged(object sender, EventArgs e)
        {
            //1.用当前选中的煤层名来加载所有该煤层的图层到图层下拉框
            LoadLayersNameToCbo();
        }
        //（2）当图层下拉框中的选项变化的时候,获取该图层名的要素图层
        private string GetFLayerChName(IFeatureLayer pFLayer, int FieldID)
        {
            // Falls back to the field name when the alias is blank or only whitespace.
            string strAliaName = pFLayer.FeatureClass.Fields.get_Field(FieldID).AliasName;
            if (strAliaName.Trim() == "")
            {
                strAliaName = pFLayer.FeatureClass.Fields.get_Field(FieldID).Name;
            }
            return strAliaName;
        }
        /// <summary>
        /// Also wired to ChkCField.CheckedChanged, so toggling the custom-field filter reloads the
        /// fields for the same layer.
        /// </summary>
        private void CmbLayersName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The combo index reads from the parallel array built in LoadLayersNameToCbo.
                m_Featlayer = m_pArrayLayersOfCurCoal.get_Element(CmbLayersName.SelectedIndex) as IFeatureLayer;

                //设置字段操作类的当前要素图层
                FeatureLayerFieldInfoManager.ZipFieldName.FeatureLayer = m_Featlayer;

                //清空地图
                this.MapDeFineLayer.Map.ClearLayers();
                //加载图层
                this.MapDeFineLayer.Map.AddLayer(m_Featlayer);
                // The preview holds only this layer but uses the main map's full extent, so it
                // lines up with the main view.
                this.MapDeFineLayer.Map.Extent = this.m_Map.FullExtent;

                //将当前要素图层字段加载到字段下拉框
                LoadFieldsNameToCbo();

                IFeatureLayerDefinition pFLD = (IFeatureLayerDefinition)m_Featlayer;
                // Setting Text raises RTxtSql_TextChanged, which stores a trimmed copy and enables
                // BtnSearch. The next line then replaces that copy with the untrimmed expression.
                this.RTxtSql.Text = pFLD.DefinitionExpression;
                m_strSqlQuery = pFLD.DefinitionExpression;
            }
            catch (Exception pex)
            {
                MessageBox.Show(pex.Message, "返回图层字段结构错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //（3）当字段下拉框中的选项变化时获取该字段
        private void CmbFieldsName_SelectedIndexChanged(object sender, EventArgs e)
        {
            //清空符号下拉框
            this.CmbValue.Items.Clear();
            // The value list is cleared first, so a layer-less state leaves it empty.
            this.CmbValue.Text = "";
            if (this.m_Featlayer == null)
                return;
            //1.获得当前字段属性值
            IFeatureLayer pFlayer = m_Featlayer;
            IFeatureClass pFC = pFlayer.FeatureClass;

            //2.搜索后把未取值的的字段值添加到符号下拉框中
            IQueryFilter pQFilter = new QueryFilterClass();

            //获取要素字段
            string strFieldName = m_FieldNameArr[this.CmbFieldsName.SelectedIndex].ToString();
            IFeatureCursor pFCursor;
            try
            {
                // The field name is wrapped in DISTINCT(...) in SubFields. Any exception from
                // building or running the search returns quietly with an empty list.
                pQFilter.SubFields = "DISTINCT(" + strFieldName + ")";
                pQFilter.WhereClause = "";
                pFCursor = pFC.Search(pQFilter, false);
            }
            catch (Exception ex)
            {
                return;
            }

            if (pFCursor == null)
            {
                return;
            }
            IFeature pFeature;


            IArray pFCursorArrary = new ArrayClass();
            string strStr="";
            try
            {
                pFeature = pFCursor.NextFeature();

                while (pFeature != null)
                {
                    try
                    {
                        // Each value goes through the shared field helper. If conversion fails,
                        // the value is treated as blank and skipped.
                        strStr = Convert.ToString(FeatureLayerFieldInfoManager.ZipFieldName.GetFeatureFieldValue(pFeature, strFieldName));
                    }catch
                    {
                        strStr ="";
                    }
                        if (strStr.Trim() != "")
                        {
                            if (!this.CmbValue.Items.Contains(strStr))
                            {
                                this.CmbValue.Items.Add(strStr.Trim());
                            }
                        }

                    pFeature = pFCursor.NextFeature();
                }
            }
            catch (Exception ex)
            {
                return;
            }
            // Pre-selects the first distinct value, if there is one.
            if (CmbValue.Items.Count > 0)
                this.CmbValue.SelectedIndex = 0;
        }

        //语法检查
        private void BtnQuerryInfo_Click(object sender, EventArgs e)
        {
            // Runs the current clause against the layer and fetches one feature, without changing
            // the layer. A bad clause, or no layer yet, lands in the catch and reports failure.
            try
            {
                IQueryFilter pQFilter = new QueryFilterClass();
                pQFilter.WhereClause = this.m_strSqlQuery;
                IFeatureLayer pFLayer = m_Featlayer as IFeatureLayer;

                IFeatureCursor pFCursor = pFLayer.Search(pQFilter, false);
                IFeature pFeature = pFCursor.NextFeature();

                // A valid clause that matches nothing gets its own success message.
                if (pFeature != null)
                {
                    MessageBox.Show("语法检查成功");
                }
                else
                {
                    MessageBox.Show("语法检查成功,但查询到0个图元");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("语法检查失败"+ex.Message);
            }
        }
        //转义条件值中的单引号
        private static string EscapeSqlValue(string strValue)
        {
            // Doubles single quotes so the value stays inside its quoted literal, e.g. a'b becomes
            // a''b. A null value passes through unchanged.
            return strValue == null ? null : strValue.Replace("'", "''");
        }
        //添加Sql语句
        private void BtnAddSql_Click(object sender, EventArgs e)
        {
            // Each click appends one condition built from the selected field, operator and value.
            if (m_strSqlQuery == "")
            {
                switch (CmbCompare.Text.Trim())
                {
                    case ">":
                    case "<":
                    case "=":
                    case ">=":
                    case "<=":
                    case "<>":
                        // The value is first mapped through GetFeatureFieldCodeValue for this
                        // field, then escaped and always quoted, with no spaces: DEPTH>='100'.
                        m_strSqlQuery = m_FieldNameArr[this.CmbFieldsName.SelectedIndex] + CmbCompare.Text.Trim() + "'" + 
                            EscapeSqlValue(FeatureLayerFieldInfoManager.ZipFieldName.GetFeatureFieldCodeValue
                            (m_FieldNameArr[this.CmbFieldsName.SelectedIndex], CmbValue.Text.Trim())) + "'";
                        break;
                    case "LIKE":
                        // The value is wrapped in wildcards: NAME LIKE '%abc%'.
                        m_strSqlQuery = m_FieldNameArr[this.CmbFieldsName.SelectedIndex] + " " +
                            CmbCompare.Text.Trim() + " '%" + 
                            EscapeSqlValue(FeatureLayerFieldInfoManager.ZipFieldName.GetFeatureFieldCodeValue
                            (m_FieldNameArr[this.CmbFieldsName.SelectedIndex], CmbValue.Text.Trim())) + "%'";
                        break;
                    case "IS":
                        // The value text is inserted raw, unquoted and unmapped, so it reads like
                        // DEPTH IS NOT NULL.
                        m_strSqlQuery = m_FieldNameArr[this.CmbFieldsName.SelectedIndex] + " " +
                            CmbCompare.Text.Trim() + " " + CmbValue.Text.Trim();
                        break;
                }
            }
            else
            {
                switch (CmbCompare.Text.Trim())
                {
                    case ">":
                    case "<":
                    case "=":
                    case ">=":
                    case "<=":
                    case "<>":
                        // Later conditions are joined with the chosen AND or OR and no
                        // parentheses, so mixed joins follow the database's operator precedence.
                        m_strSqlQuery = m_strSqlQuery+" " + CmbFieldCompare.Text.Trim() + " " +
                            m_FieldNameArr[this.CmbFieldsName.SelectedIndex] +
                            CmbCompare.Text.Trim() + "'" + 
                            EscapeSqlValue(FeatureLayerFieldInfoManager.ZipFieldName.GetFeatureFieldCodeValue
                            (m_FieldNameArr[this.CmbFieldsName.SelectedIndex], CmbValue.Text.Trim())) + "'";
                        break;
                    case "LIKE":
                        m_strSqlQuery = m_strSqlQuery + " " + CmbFieldCompare.Text.Trim() + " " +
                            m_FieldNameArr[this.CmbFieldsName.SelectedIndex] + " " +
                            CmbCompare.Text.Trim() + " '%" + 
                            EscapeSqlValue(FeatureLayerFieldInfoManager.ZipFieldName.GetFeatureFieldCodeValue
                            (m_FieldNameArr[this.CmbFieldsName.SelectedIndex], CmbValue.Text.Trim())) + "%'";
                        break;
                    case "IS":
                        m_strSqlQuery = m_strSqlQuery + " " + CmbFieldCompare.Text.Trim() + " " +
                            m_FieldNameArr[this.CmbFieldsName.SelectedIndex] + " " +
                            CmbCompare.Text.Trim() + " " + CmbValue.Text.Trim();
                        break;
                }
            }
            // Through RTxtSql_TextChanged this also re-stores a trimmed copy and enables
            // BtnSearch.
            this.RTxtSql.Text = m_strSqlQuery;
        }
        //清空Sql语句
        private void BtnClear_Click(object sender, EventArgs e)
        {
            // Setting the text raises TextChanged too, so the apply button is re-enabled with an
            // empty clause.
            m_strSqlQuery = "";
            this.RTxtSql.Text = "";
        }
        //是否锁定输入Sql语句
        private void ChkLockSqltext_CheckedChanged(object sender, EventArgs e)
        {
            // The box starts read-only because the designer checks this box by default.
            this.RTxtSql.ReadOnly = this.ChkLockSqltext.Checked;
        }
        //执行查询
        private void BtnSearch_Click(object sender, EventArgs e)
        {
            //用于返回部分信息时进行对比，是否与上次不一样，不一样要重新创建
            m_FieldNameArrLastTime = m_FieldNameArr;
            // Captures the current field item count next to the array snapshot.
            m_FieldCount = CmbFieldsName.Items.Count;

            try
            {
                IQueryFilter pQFilter = new QueryFilterClass();
                pQFilter.WhereClause = m_strSqlQuery;

                // The cursor is not read. If Search throws on the clause, control jumps to the
                // catch before the expression is assigned, so the layer keeps its old one.
                IFeatureCursor pCursor = m_Featlayer.Search(pQFilter, false);

                IFeatureLayerDefinition pFLD = (IFeatureLayerDefinition)m_Featlayer;
                // Assigned to the layer object that was found in m_Map, and shown in the preview.
                pFLD.DefinitionExpression = m_strSqlQuery;

                // Stays disabled until the clause text changes again.
                this.BtnSearch.Enabled = false;
                //刷新地图
                this.MapDeFineLayer.ActiveView.Refresh();
            }
            catch(Exception ex)
            {
                MessageBox.Show("设置失败"+ex.Message);
            }
        }
        //退出
        private void BtnExit_Click(object sender, EventArgs e)
        {
            // Clears the main map's selection, partially refreshing the selection draw phase
            // before and after, then closes. Definition expressions already applied are left on
            // the layers.
            IActiveView pAV = m_Map as IActiveView;
            //刷新地图
            pAV.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);

            //清空处理
            m_Map.ClearSelection();//清空选中要素
            //刷新地图
            pAV.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);

            //退出
            this.Close();
        }
        //设置查询条件
        private void RTxtSql_TextChanged(object sender, EventArgs e)
        {
            // Every text change, whether typed or set by code, lands here.
            m_strSqlQuery = this.RTxtSql.Text.Trim();
            this.BtnSearch.Enabled = true;
        }

        //运算符事件变化
        private void CmbCompare_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any operator except IS reloads the full field list. That resets the field to the
            // first item and refills its values, which restores real values after IS replaced
            // them.
            switch (CmbCompare.Text.Trim())
            {
                case ">":
                case "<":
                case "=":
                case ">=":
                case "<=":
                case "<>":
                case "LIKE":
                    if (this.m_Featlayer != null)
                    {
                        LoadFieldsNameToCbo();
                    }
                    break;
                case "IS":
                    // The chosen field stays; its value list is replaced by NULL and NOT NULL.
                    this.CmbValue.Items.Clear();
                    // These two strings are inserted raw by the IS branch of BtnAddSql.
                    this.CmbValue.Items.Add("NULL");
                    this.CmbValue.Items.Add("NOT NULL");
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container's components are disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }

}
