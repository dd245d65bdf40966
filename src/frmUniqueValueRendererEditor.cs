/*
 * Runs a modal dialog that edits a unique-value renderer for one feature layer and hands the
 * result back to the caller. A static EditUniqueValueRenderer overload creates the form and calls
 * LoadRenderInfoToLv, which fills the field list and builds a working renderer: a copy of the
 * layer's unique-value renderer, or a new one when the layer has a simple renderer. ShowDialog
 * then runs the button and list events, and each of them changes m_pCurRenderer and lvRender
 * together. Load and Add All give the list a fixed layout: row 0 is the default symbol for all
 * other values, row 1 is a heading, and each later row is one renderer value, with its picture in
 * imgRender under a numeric string key. On OK the working renderer is returned; on cancel the
 * caller gets the layer's own renderer or null, depending on the overload.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;



namespace IXVOTEC.MSRP.MapLayerManagerLib
{
   /// <summary>
   /// The constructor is protected, so the form is only created through the static
   /// EditUniqueValueRenderer methods.
   /// </summary>
   public class frmUniqueValueRendererEditor : Form
    {
        //变量

        private IGeoFeatureLayer m_pCurGeoFeatLayer = null;
        /// <summary>
        /// Working renderer that every edit goes to and that OK returns; it is a separate renderer
        /// object from the layer's own one.
        /// </summary>
        private IUniqueValueRenderer m_pCurRenderer = null;
        /// <summary>
        /// Real name (not alias) of the field Add All reads values from; set by the caller, by
        /// loading an existing renderer, or by choosing a field in the combo.
        /// </summary>
        private string m_RendererFieldName;
        /// <summary>
        /// Counter for image keys: each new picture takes the current number as its key and the
        /// counter is then incremented, so no key is used twice, even for the new pictures that
        /// moves add.
        /// </summary>
        private int m_indexImgKey = 0;//用于保存image列表中的存储序列号
        private System.Collections.Specialized.ListDictionary m_ValueSymbolList = null;  //列表字典，保存唯一符号值和符号

        /// <summary>
        /// Symbol being built or edited at the moment; Add All reuses it for each value, so after a
        /// fill it holds the last value's symbol.
        /// </summary>
        private ESRI.ArcGIS.Display.ISymbol m_pDefaultSymbol = null;//默认符号值
        /// <summary>
        /// Master copy of the default symbol; every use of it takes a clone, so neither the
        /// renderer's default nor any per-value symbol is this object.
        /// </summary>
        private IClone m_pDefaultSymClone = null;
        private IUniqueValueRenderer m_pRenderBak = null;//用于保存备份的要素渲染，用于重置时恢复状态
        /// <summary>
        /// Keys are the combo box indices returned by Items.Add and values are the real field
        /// names, so a selected index turns into the name that Add All needs.
        /// </summary>
        private System.Collections.Hashtable m_pFieldsNameHashTable = null;//保存下拉列表的字段名称，保存所有的可用字段中文名对应的字段英文名

        /// <summary>
        /// Stays false while LoadRenderInfoToLv sets the field combo, so the selection handler does
        /// not clear the list during loading.
        /// </summary>
        private bool m_bUIInitFinish = false;//UI初始化加载完成标志

        //控件
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cboFieldName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView lvRender;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.PictureBox picSymbol;
        private System.Windows.Forms.Button btnAddAll;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnRemoveAll;
        private System.Windows.Forms.ComboBox cboLayerName;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ImageList imgRender;
        private System.ComponentModel.IContainer components = null;

        //函数
        //构造函数
        protected  frmUniqueValueRendererEditor()
        {
            InitializeComponent();
            m_bUIInitFinish = false;

            // Details view with four columns: symbol picture, value (the renderer key that remove,
            // move and edit read from column 1), label, and status (column 3, used to mark the row
            // being edited).
            lvRender.CheckBoxes = false;
            lvRender.View = System.Windows.Forms.View.Details;
            lvRender.LabelEdit = true;
            lvRender.MultiSelect = false;

            lvRender.Columns.Add("符号", 60);
            lvRender.Columns.Add("值", 120);
            lvRender.Columns.Add("标注", 120);
            lvRender.Columns.Add("状态", 120);

            picSymbol.Height = 20;
            picSymbol.Width = 60;
            // Replaces the designer's 16x16 image size so the stored pictures match the 60x20
            // drawing box.
            imgRender.ImageSize = new System.Drawing.Size(60, 20);
        }

        //工厂方法
        public static IFeatureRenderer EditUniqueValueRenderer(IGeoFeatureLayer pGeoFeatLayer)
        {
            // Loads with no field name, so Add All uses the field of the copied renderer or the
            // first listed field.
            frmUniqueValueRendererEditor pUniqueValueRendererSet = new frmUniqueValueRendererEditor();
            pUniqueValueRendererSet.m_pCurGeoFeatLayer = pGeoFeatLayer;//传递进来的要素类，用于选取符合要求的数据
            pUniqueValueRendererSet.LoadRenderInfoToLv("");
            pUniqueValueRendererSet.m_ValueSymbolList = null;

            //创建对话框，显示
            System.Windows.Forms.DialogResult DrResult = pUniqueValueRendererSet.ShowDialog();


            //如果按下了确定按钮，则返回用户设置的渲染，否则返回原来的值    
            if (DrResult == System.Windows.Forms.DialogResult.OK)
                return (IFeatureRenderer)pUniqueValueRendererSet.m_pCurRenderer;
            else
                return pGeoFeatLayer.Renderer;
        }
        //带有指定使用渲染字段的静态方法
        public static IFeatureRenderer EditUniqueValueRenderer(IGeoFeatureLayer pGeoFeatLayer, string RendererFieldName)
        {
            // The field name is set before loading, so in the simple-renderer case Add All uses it
            // rather than the first field shown; loading an existing unique-value renderer
            // replaces it with that renderer's field.
            frmUniqueValueRendererEditor pUniqueValueRendererSet = new frmUniqueValueRendererEditor();
            pUniqueValueRendererSet.m_pCurGeoFeatLayer = pGeoFeatLayer;//传递进来的要素类，用于选取符合要求的数据
            pUniqueValueRendererSet.m_RendererFieldName = RendererFieldName;//传递进来的渲染字段的英文名，用于设置渲染
            pUniqueValueRendererSet.LoadRenderInfoToLv(RendererFieldName);
            pUniqueValueRendererSet.m_ValueSymbolList = null;

            //创建对话框，显示
            System.Windows.Forms.DialogResult DrResult = pUniqueValueRendererSet.ShowDialog();


            //如果按下了确定按钮，则返回用户设置的渲染，否则返回原来的值    
            if (DrResult == System.Windows.Forms.DialogResult.OK)
                return (IFeatureRenderer)pUniqueValueRendererSet.m_pCurRenderer;
            else
                return pGeoFeatLayer.Renderer;
        }


        /// <summary>
        /// Unlike the other two overloads, this one returns the unique-value interface and gives
        /// null on cancel, so callers can tell cancel apart from a result.
        /// </summary>
        public static IUniqueValueRenderer EditUniqueValueRenderer(IGeoFeatureLayer pGeoFeatLayer, 
            string RendererFieldName, System.Collections.Specialized.ListDictionary ValueSymbolList)
        {
            frmUniqueValueRendererEditor pUniqueValueRendererSet = new frmUniqueValueRendererEditor();
            pUniqueValueRendererSet.m_pCurGeoFeatLayer = pGeoFeatLayer;//传递进来的要素类，用于选取符合要求的数据
            pUniqueValueRendererSet.m_RendererFieldName = RendererFieldName;//传递进来的渲染字段的英文名，用于设置渲染
            pUniqueValueRendererSet.m_ValueSymbolList = ValueSymbolList;
            pUniqueValueRendererSet.LoadRenderInfoToLv(RendererFieldName);

            //创建对话框，显示
            System.Windows.Forms.DialogResult DrResult = pUniqueValueRendererSet.ShowDialog();
            //如果按下了确定按钮，则返回用户设置的渲染，否则返回原来的值    
            if (DrResult == System.Windows.Forms.DialogResult.OK)
                return (IUniqueValueRenderer)pUniqueValueRendererSet.m_pCurRenderer;
            else
                return null;
        }
        //根据传入的图层，创建下拉列表控件并加载数据，同时更新列表视图中的渲染信息
        private void LoadRenderInfoToLv(string strFieldName)
        {
            // The layer combo is disabled and serves only as a label showing the layer name.
            this.cboLayerName.Text = m_pCurGeoFeatLayer.Name;
            this.cboLayerName.Enabled = false;
            // A fresh renderer is the working copy for the simple-renderer case; the unique-value
            // branch replaces it with a copy of the layer's renderer.
            this.m_pCurRenderer = new UniqueValueRendererClass();

            //创建HashTable
            m_pFieldsNameHashTable = new System.Collections.Hashtable();

            //显示字段列表
            IField pFiled;
            // Lists every field whose upper-cased name does not contain SHAPE, so a name such as
            // shape_length is skipped as well; the combo shows aliases while the hashtable keeps
            // the real names.
            for (int i = 0; i < m_pCurGeoFeatLayer.FeatureClass.Fields.FieldCount; i++)
            {
                pFiled = m_pCurGeoFeatLayer.FeatureClass.Fields.get_Field(i);
                if (!pFiled.Name.ToUpper().Contains("SHAPE"))
                    m_pFieldsNameHashTable.Add(this.cboFieldName.Items.Add(pFiled.AliasName),pFiled.Name);
            }
            strFieldName = this.cboFieldName.Items[0].ToString();

            //初始化渲染
            string strValue;

            // A layer with neither renderer kind gets only the layer name and the field list; none
            // of the code below runs for it.
            if (m_pCurGeoFeatLayer.Renderer is IUniqueValueRenderer)//图层已经具有渲染了
            {
                // Edits go to a separate renderer object rather than to the one the layer holds.
                m_pCurRenderer = CopyUniqueValueRender((IUniqueValueRenderer)m_pCurGeoFeatLayer.Renderer);

                // Takes the alias of the renderer's first field for the combo and the heading row,
                // and on the next line its real name for Add All.
                string str = m_pCurGeoFeatLayer.FeatureClass.Fields.get_Field(m_pCurGeoFeatLayer.FeatureClass.Fields.FindField(m_pCurRenderer.get_Field(0))).AliasName;
                m_RendererFieldName = m_pCurGeoFeatLayer.FeatureClass.Fields.get_Field(m_pCurGeoFeatLayer.FeatureClass.Fields.FindField(m_pCurRenderer.get_Field(0))).Name;
                // Any selection event raised here is ignored, because the init flag is still
                // false.
                cboFieldName.Text = str;
                if (m_pCurRenderer.DefaultSymbol != null)//有默认符号
                {
                    // The master clone is drawn through a further clone, so drawing the picture
                    // never works on the master itself.
                    IClone pClone = (IClone)m_pCurRenderer.DefaultSymbol;
                    m_pDefaultSymClone = pClone.Clone();
                    MapLayerAOUtil.DrawSymbolToPic(picSymbol, (ESRI.ArcGIS.Display.ISymbol)m_pDefaultSymClone.Clone());
                    
                }
                else//没有默认符号，需要创建
                {
                    // Builds a plain default symbol of the kind that matches the geometry, keeps a
                    // master clone of it, and gives the renderer a clone of its own.
                    switch (m_pCurGeoFeatLayer.FeatureClass.ShapeType)
                    {
                        case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint:
                            this.m_pDefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)LayerSymbolBuilder.CreateSimpleMarkerSymbol();
                            MapLayerAOUtil.DrawSymbolToPic(picSymbol, m_pDefaultSymbol);
                            break;
                        case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon:
                            this.m_pDefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)LayerSymbolBuilder.CreateSimpleFillSymbol();
                            MapLayerAOUtil.DrawSymbolToPic(picSymbol, m_pDefaultSymbol);
                            break;
                        case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline:
                            this.m_pDefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)LayerSymbolBuilder.CreateSimpleLineSymbol();
                            MapLayerAOUtil.DrawSymbolToPic(picSymbol, m_pDefaultSymbol);
                            break;
                    }
                    IClone pClone = (IClone)m_pDefaultSymbol;
                    m_pDefaultSymClone = pClone.Clone();
                    m_pCurRenderer.DefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)m_pDefaultSymClone.Clone();
                    m_pCurRenderer.UseDefaultSymbol = true;
                }
                // The default picture is stored under the key "default", so row 0 can be found and
                // redrawn after the default symbol is edited.
                imgRender.Images.Add("default", picSymbol.Image);

                // Row 0 stands for all other values and row 1 is the heading with the field alias;
                // because of these two fixed rows, list row N holds renderer value N - 2.
                ListViewItem lvItem = this.lvRender.Items.Add("", "default");
                lvItem.SubItems.Add("<全部其他值>");
                lvItem.SubItems.Add("<全部其他值>");
                lvItem.SubItems.Add("");

                lvItem = lvRender.Items.Add("");
                lvItem.SubItems.Add("<头>");
                lvItem.SubItems.Add(str);
                lvItem.SubItems.Add("");
                // Each value gets its own picture drawn from its symbol under the next numeric
                // key; for example, the first three values of a fresh form use keys 0, 1 and 2.
                for (int i = 0; i < m_pCurRenderer.ValueCount; i++)
                {
                    strValue = m_pCurRenderer.get_Value(i);
                    MapLayerAOUtil.DrawSymbolToPic(picSymbol, m_pCurRenderer.get_Symbol(strValue));
                    imgRender.Images.Add(m_indexImgKey.ToString(), picSymbol.Image);
                    lvItem = lvRender.Items.Add("", m_indexImgKey.ToString());
                    m_indexImgKey++;
                    lvItem.SubItems.Add(strValue);
                    lvItem.SubItems.Add(m_pCurRenderer.get_Label(strValue));
                    lvItem.SubItems.Add("");
                }

                ////加载后如果当前是最后一个符号
                // As after Add All, the first value row is selected, so moving up is off and
                // Remove and moving down act on it.
                if (lvRender.Items.Count > 2)
                {
                    lvRender.Items[2].Selected = true;
                    UpdateLvBeingEdit(2);
                }
                btnMoveUp.Enabled = false;
                // Moving down needs at least two value rows, which means at least 4 rows in total
                // with the two fixed rows.
                if (lvRender.Items.Count < 4)
                {
                    btnMoveDown.Enabled = false;
                }
                else
                {
                    btnMoveDown.Enabled = true;
                }

                if (lvRender.Items.Count == 2)//没有唯一值
                {
                    this.btnRemove.Enabled = false;
                    this.btnRemoveAll.Enabled = false;
                }
                else
                {
                    this.btnRemove.Enabled = true;
                    this.btnRemoveAll.Enabled = true;
                }
            }
            else if (m_pCurGeoFeatLayer.Renderer is ISimpleRenderer)//单值符号创建渲染
            {
                // This branch starts from a default symbol only; values are added later by Add
                // All.
                switch (m_pCurGeoFeatLayer.FeatureClass.ShapeType)
                {
                    case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint:
                        this.m_pDefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)LayerSymbolBuilder.CreateSimpleMarkerSymbol();
                        MapLayerAOUtil.DrawSymbolToPic(picSymbol, m_pDefaultSymbol);
                        break;
                    case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon:
                        this.m_pDefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)LayerSymbolBuilder.CreateSimpleFillSymbol();
                        MapLayerAOUtil.DrawSymbolToPic(picSymbol, m_pDefaultSymbol);
                        break;
                    case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline:
                        this.m_pDefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)LayerSymbolBuilder.CreateSimpleLineSymbol();
                        MapLayerAOUtil.DrawSymbolToPic(picSymbol, m_pDefaultSymbol);
                        break;
                }
                IClone pClone = (IClone)m_pDefaultSymbol;
                m_pDefaultSymClone = pClone.Clone();
                m_pCurRenderer.DefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)pClone.Clone();
                m_pCurRenderer.UseDefaultSymbol = true;
                imgRender.Images.Add("default", picSymbol.Image);
                
                // Selects the first field; since the init flag is false, the handler leaves the
                // list alone.
                this.cboFieldName.SelectedIndex = 0;
                
                m_pCurRenderer.FieldCount = 1;
                // The renderer's field is found from the alias shown, through
                // FindFieldByAliasName, and stored as the real field name.
                m_pCurRenderer.set_Field(0, m_pCurGeoFeatLayer.FeatureClass.Fields.get_Field(m_pCurGeoFeatLayer.FeatureClass.Fields.FindFieldByAliasName(this.cboFieldName.Text.Trim())).Name);
                // The field-change handler is not active yet, so Add All takes the field shown
                // unless the caller named one.
                if (String.IsNullOrEmpty(m_RendererFieldName)) m_RendererFieldName = m_pCurRenderer.get_Field(0);
                // Only the default row is added here; Add All adds the heading and the value rows,
                // which is why every button that needs a value row is turned off below.
                ListViewItem lvItem = this.lvRender.Items.Add("", "default");
                lvItem.SubItems.Add("<全部其他值>");
                lvItem.SubItems.Add("<全部其他值>");
                lvItem.SubItems.Add("");

                btnMoveDown.Enabled = false;
                btnMoveUp.Enabled = false;
                btnRemove.Enabled = false;
                btnRemoveAll.Enabled = false;
            }
            
            //初始化完成
            m_bUIInitFinish = true;
        }
        //根据原始渲染，copy一份出来，用于UI界面操作，为了支持重置功能，防止意外
        private IUniqueValueRenderer CopyUniqueValueRender(IUniqueValueRenderer pUniqueValueRender)
        {

            // Builds a new renderer with the same default label, default symbol, color scheme and
            // first field, then adds each value with its symbol and label. This code hands the
            // symbol objects over as they are and clones none of them. FieldCount is copied in
            // full, but only field 0 is set.
            IUniqueValueRenderer CopyRend = new UniqueValueRendererClass();
            //写默认符号

            CopyRend.DefaultLabel = pUniqueValueRender.DefaultLabel;
            CopyRend.DefaultSymbol = pUniqueValueRender.DefaultSymbol;
            CopyRend.ColorScheme = pUniqueValueRender.ColorScheme;
            //Copy渲染属性值
            CopyRend.FieldCount = pUniqueValueRender.FieldCount;
            CopyRend.set_Field(0, pUniqueValueRender.get_Field(0));

            //逐个复制唯一值和符号

            for (int i = 0; i < pUniqueValueRender.ValueCount; i++)
            {
                // Each value is added with an empty label and then given the source label by its
                // value.
                CopyRend.AddValue(pUniqueValueRender.get_Value(i), "", pUniqueValueRender.get_Symbol(pUniqueValueRender.get_Value(i)));
                CopyRend.set_Label(pUniqueValueRender.get_Value(i), pUniqueValueRender.get_Label(pUniqueValueRender.get_Value(i)));
            }
            return CopyRend;
        }
        //根据图层信息，利用distinct统计给定字段的唯一值个数，并返回。
        private int GetFeatureDistinctCoutOfFeatureLayer(string strFieldName)
        {
            // Counts the distinct values of the field by running a query definition on the layer's
            // table and stepping through the resulting cursor one row at a time.
            IDataset pDataSet = (ESRI.ArcGIS.Geodatabase.IDataset)m_pCurGeoFeatLayer.FeatureClass;
            IFeatureWorkspace pFeatureWks = (ESRI.ArcGIS.Geodatabase.IFeatureWorkspace)pDataSet.Workspace;
            ESRI.ArcGIS.Geodatabase.IQueryDef pQueryDef = pFeatureWks.CreateQueryDef();
            pQueryDef.Tables = pDataSet.BrowseName;
            // The field name is placed directly into the subfields text; for a field named TYPE
            // this gives Distinct(TYPE).
            pQueryDef.SubFields = "Distinct(" + strFieldName + ")";
            ESRI.ArcGIS.Geodatabase.ICursor pAttriCursor = pQueryDef.Evaluate();
            ESRI.ArcGIS.Geodatabase.IRow pRow = pAttriCursor.NextRow();
            int i = 0;
            while (pRow != null)
            {
                i++;
                pRow = pAttriCursor.NextRow();
            }
            return i;

        }

        //根据给定的数油去产生随机的色带
        private ESRI.ArcGIS.Display.IRandomColorRamp CreateRandomColorRamp(int size, out string RandomColorRampName)
        {
            // Fixed hue, value and saturation ranges are used with the same Seed every time, and
            // the ramp size is the number of colors the caller asks for.
            IRandomColorRamp pRColorRamp = new RandomColorRampClass();
            pRColorRamp.StartHue = 40;
            pRColorRamp.EndHue = 255;
            pRColorRamp.MinValue = 65;
            pRColorRamp.MaxValue = 90;
            pRColorRamp.MinSaturation = 25;
            pRColorRamp.MaxSaturation = 45;
            pRColorRamp.Size = size;
            pRColorRamp.Seed = 23;
            bool ok;
            pRColorRamp.CreateRamp(out ok);
            // The ramp is always named "default"; that name is handed back and stored as the
            // renderer's ColorScheme.
            pRColorRamp.Name = "default";
            RandomColorRampName = pRColorRamp.Name;
            return pRColorRamp;
        }
        //添加全部符合条件的唯一值到渲染中去
        private void AddAllValuesToLv(string strFieldName)
        {
            // Rebuilds the list and the renderer's values from the coded values that the
            // field-info manager holds for the field, with one random color per value. Any
            // exception ends the fill at that point with no message, because the catch below is
            // empty.
            try
            {
                
                //清除Listview
                lvRender.Items.Clear();
                //列表中的第一个为预设的符号
                FeatureLayerFieldInfoManager.ZipFieldName.FeatureLayer = m_pCurGeoFeatLayer;
                string strValue;

                //刷新界面
                int findOBJECTID = FeatureLayerFieldInfoManager.ZipFieldName.FeatureLayer.FeatureClass.Fields.FindField(strFieldName);
                LayerFieldInfo lFieldInfo = FeatureLayerFieldInfoManager.ZipFieldName.AllFieldInfoDict[findOBJECTID];

               
                ListViewItem lvItem = lvRender.Items.Add("", "default");
                lvItem.SubItems.Add("<全部其他值>");
                lvItem.SubItems.Add("<全部其他值>");
                lvItem.SubItems.Add("");

                // The heading row shows FieldChName from the field info.
                lvItem = lvRender.Items.Add("");
                lvItem.SubItems.Add("<标题>");
                lvItem.SubItems.Add(lFieldInfo.FieldChName);
                lvItem.SubItems.Add("");

                string RColorRampName;
                // One color per value: the ramp size is the number of entries in SelectItemDict.
                int numberSum = lFieldInfo.SelectItemDict.Count;
                ESRI.ArcGIS.Display.IEnumColors pEnumClrs = CreateRandomColorRamp(numberSum, out RColorRampName).Colors;
                
                // Old values are cleared first, so a repeated Add All does not add values twice;
                // the field, the color scheme name and a fresh clone of the master default symbol
                // are then set.
                m_pCurRenderer.RemoveAllValues();
                m_pCurRenderer.FieldCount = 1;
                m_pCurRenderer.set_Field(0, strFieldName);
                m_pCurRenderer.ColorScheme = RColorRampName;


                m_pDefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)m_pDefaultSymClone.Clone();
                m_pCurRenderer.DefaultSymbol = m_pDefaultSymbol;
                m_pCurRenderer.UseDefaultSymbol = true;
                // The first color is taken before the loop and the next one at the end of each
                // pass, so value k gets color k.
                ESRI.ArcGIS.Display.IColor pColor = pEnumClrs.Next();

                string numberCode;
                foreach (int number in lFieldInfo.SelectItemDict.Values)
                {
                    
                    // Each value starts from its own clone of the master default symbol, and only
                    // its color is changed; the cast to the simple symbol interface for the
                    // geometry requires the default symbol to be of that kind.
                    m_pDefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)m_pDefaultSymClone.Clone();
                    if (m_pCurGeoFeatLayer.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline)
                    {
                        ESRI.ArcGIS.Display.ISimpleLineSymbol pLineSymbol = (ESRI.ArcGIS.Display.ISimpleLineSymbol)m_pDefaultSymbol;
                        pLineSymbol.Color = pColor;
                    }
                    else if (m_pCurGeoFeatLayer.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint)
                    {
                        ESRI.ArcGIS.Display.ISimpleMarkerSymbol pMarkerSymbol = (ESRI.ArcGIS.Display.ISimpleMarkerSymbol)m_pDefaultSymbol;
                        pMarkerSymbol.Color = pColor;
                    }
                    else if (m_pCurGeoFeatLayer.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon)
                    {
                        ESRI.ArcGIS.Display.ISimpleFillSymbol pFillSymbol = (ESRI.ArcGIS.Display.ISimpleFillSymbol)m_pDefaultSymbol;
                        pFillSymbol.Color = pColor;
                    }
                    // The picture is drawn and stored under a new numeric key before the row that
                    // shows it is added with that key.
                    MapLayerAOUtil.DrawSymbolToPic(picSymbol, m_pDefaultSymbol);
                    imgRender.Images.Add(m_indexImgKey.ToString(), picSymbol.Image);
                    lvItem = lvRender.Items.Add("", m_indexImgKey.ToString());
                    m_indexImgKey++;
                    strValue = number.ToString();
                    numberCode = strValue;

                    int intValue; short shortValue;
                    // For a combo-input field the label becomes the name that
                    // GetSelectNameFromCode returns for the code; otherwise the label is the
                    // number itself.
                    if (lFieldInfo.IsCboInput && (int.TryParse(strValue, out intValue) || short.TryParse(strValue, out shortValue)))
                    {
                        numberCode = lFieldInfo.GetSelectNameFromCode(System.Convert.ToInt32(strValue));
                    }

                   

                    lvItem.SubItems.Add(strValue);
                    lvItem.SubItems.Add(numberCode);
                    lvItem.SubItems.Add("");

                    //添加唯一值到渲染中去
                    m_pCurRenderer.AddValue(strValue, "", m_pDefaultSymbol);

                    // The label is set by the value's text, which is the same text as list column
                    // 1, the key that remove, move and edit use.
                    m_pCurRenderer.set_Label(strValue, numberCode);
                    
                    //颜色递进
                    pColor = pEnumClrs.Next();
                }             
                // Row 2 is the first value row; with no values this index does not exist, and the
                // empty catch ends the method.
                lvRender.Items[2].Selected = true;
                UpdateLvBeingEdit(2); 
                
            }
            catch (Exception)
            {
            }
           
        }
       
        /// <summary>
        /// Fills from m_RendererFieldName, then sets the buttons for row 2 being selected: move up
        /// off, move down only with at least two values (four rows), and remove only when a value
        /// row exists.
        /// </summary>
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            try
            {
                AddAllValuesToLv(m_RendererFieldName);

                btnMoveUp.Enabled = false;
                if (lvRender.Items.Count < 4)
                {
                    btnMoveDown.Enabled = false;
                }
                else
                {
                    btnMoveDown.Enabled = true;
                }

                if (lvRender.Items.Count == 2)//没有唯一值
                {
                    this.btnRemove.Enabled = false;
                    this.btnRemoveAll.Enabled = false;
                }
                else
                {
                    this.btnRemove.Enabled = true;
                    this.btnRemoveAll.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Errors thrown outside the fill are logged here; errors inside the fill are
                // caught in AddAllValuesToLv.
                IXVOTEC.MSRP.SubSystemManager.EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// Changing the field drops all values and leaves only the default row, so the user runs
        /// Add All again for the new field, and the heading row comes back with that fill.
        /// </summary>
        private void cboFieldName_SelectedIndexChanged(object sender, EventArgs e)
        {
            //获取被选中的字段的英文名称
            if (m_bUIInitFinish)
            {
                // The hashtable turns the combo index into the real field name.
                if (m_pFieldsNameHashTable.ContainsKey(cboFieldName.SelectedIndex))
                    m_RendererFieldName = m_pFieldsNameHashTable[cboFieldName.SelectedIndex].ToString();

                //切换字段后，清除已有设置
                m_pCurRenderer.RemoveAllValues();
                lvRender.Items.Clear();
                ListViewItem lvItem = this.lvRender.Items.Add("", "default");
                lvItem.SubItems.Add("<全部其他值>");
                lvItem.SubItems.Add("<全部其他值>");
                
            }
        }

        /// <summary>
        /// Clears the renderer's values and puts the list back to the default row alone, then turns
        /// off every button that needs a value row.
        /// </summary>
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            m_pCurRenderer.RemoveAllValues();
            lvRender.Items.Clear();
            ListViewItem lvItem = this.lvRender.Items.Add("", "default");
            lvItem.SubItems.Add("<全部其他值>");
            lvItem.SubItems.Add("<全部其他值>");

            btnMoveUp.Enabled = false;
            btnMoveDown.Enabled = false;
            btnRemove.Enabled = false;
            btnRemoveAll.Enabled = false;
        }

        /// <summary>
        /// Needs a selected row; the value is removed from the renderer by its text in column 1,
        /// not by position, and then the row itself is removed.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            
            //Iselect 给出的是列表视图中的编号，0代表第1行，由于无唯一值和标题两行存在，因此第二行开始才算一个唯一值
            int IselectIndex = lvRender.SelectedIndices[0];
            //以下内置的位置时由渲染决定的，把Index从列表中移除
            m_pCurRenderer.RemoveValue(lvRender.Items[IselectIndex].SubItems[1].Text);
            //列表中移除唯一符号
            lvRender.Items.RemoveAt(IselectIndex);

            if (lvRender.Items.Count == 2)//没有唯一值
            {
                this.btnRemoveAll.Enabled = false;
                this.btnRemove.Enabled = false;
            }
            else if (lvRender.Items.Count == 3)
            {
                // With one value left, row 2 is selected.
                lvRender.Items[2].Selected = true;
            }
            else
            {
                // Selects the row above the one removed, or the new row 2 when row 2 was removed,
                // so the heading row is never selected.
                lvRender.Items[Math.Max(IselectIndex - 1, 2)].Selected = true;
                UpdateLvBeingEdit(Math.Max(IselectIndex - 1, 2));
            }
            // The move buttons follow the row now selected, as a click on it sets them.
            int iSelected = lvRender.SelectedIndices.Count > 0 ? lvRender.SelectedIndices[0] : 0;
            // For example, with rows 0 to 4 and row 2 removed, four rows remain and row 2 is
            // selected, so move up is off and move down is on because 2 < 3. With no row selected,
            // iSelected is 0, which turns both off.
            btnMoveUp.Enabled = iSelected > 2;
            btnMoveDown.Enabled = iSelected >= 2 && iSelected < lvRender.Items.Count - 1;

        }

        /// <summary>
        /// Swaps the selected value with the one above it in both the renderer and the list; the
        /// moved row gets a copy of its picture under a new key, and the item in the row above is
        /// left as it is. A selected row at index 3 or more is required.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            // The moved row keeps its own picture, found by its image key.
            picSymbol.Image = imgRender.Images[lvRender.Items[lvRender.SelectedIndices[0]].ImageKey];
            //Iselect-1，把唯一符号上移，同时，它下面的唯一符号下移
            //先取出上一个唯一值和它的标注
            string strFront = lvRender.Items[lvRender.SelectedIndices[0] - 1].SubItems[1].Text;
            string strFrontLabel = lvRender.Items[lvRender.SelectedIndices[0] - 1].SubItems[2].Text;
            //取出前1个值的符号
            IClone  m_ppFrontSym = (IClone)m_pCurRenderer.get_Symbol(strFront);//这样获取返回的是默认的符号
            // Both symbols are cloned before the values move, because set_Symbol is keyed by value
            // text.
            m_ppFrontSym = m_ppFrontSym.Clone();
            //先取出本行的符号，在列表中是位于上一行
            string strValue = lvRender.Items[lvRender.SelectedIndices[0]].SubItems[1].Text;
            string strlabel = lvRender.Items[lvRender.SelectedIndices[0]].SubItems[2].Text;
            IClone pSym = (IClone)m_pCurRenderer.get_Symbol(strValue);
            pSym = pSym.Clone();

            //添加新的图像到图像列表
            this.imgRender.Images.Add(m_indexImgKey.ToString(), picSymbol.Image);

            //首先把后面的唯一值往前移动
            
            m_pCurRenderer.set_Value(lvRender.SelectedIndices[0] - 2, strFront);//唯一值
            // Row N maps to value index N - 2, so the two set_Value calls swap indexes N - 2 and N
            // - 3; for example, selecting row 4 puts the row-3 value at index 2 and the selected
            // value at index 1.
            m_pCurRenderer.set_Value(lvRender.SelectedIndices[0] - 3, strValue);//唯一值
            
            //打印输出到Debug窗口
            System.Diagnostics.Debug.Print(lvRender.SelectedIndices[0].ToString());
            // Only prints the selected row and each value to the debug output; it changes nothing.
            for (int i = 0; i < m_pCurRenderer.ValueCount; i++)
            {
                System.Diagnostics.Debug.Print(m_pCurRenderer.get_Value(i));
            }
            
            // Symbols and labels are set again by value text, so each value keeps its own symbol
            // and label after the swap.
            m_pCurRenderer.set_Symbol(strValue, (ESRI.ArcGIS.Display.ISymbol)pSym);
            
            
            m_pCurRenderer.set_Label(strValue, strlabel);//唯一值
            //然后把前面的移动到后面
            m_pCurRenderer.set_Value(lvRender.SelectedIndices[0] - 2, strFront);
            m_pCurRenderer.set_Symbol(strFront, (ESRI.ArcGIS.Display.ISymbol)m_ppFrontSym);
            m_pCurRenderer.set_Label(strFront, strFrontLabel);


            //使用一个临时的变量保存当前列表中所选中的行
            int ii = this.lvRender.SelectedIndices[0];
            //重置列表
            lvRender.Items.RemoveAt(ii);
            // The selected row is removed and a new one is inserted a row higher, holding value
            // index ii - 3, which after the swap is the moved value; for example, ii = 4 inserts
            // at row 3 showing value index 1.
            ListViewItem lvItem = lvRender.Items.Insert(ii - 1, "", m_indexImgKey.ToString());
            m_indexImgKey++;
            lvItem.SubItems.Add(m_pCurRenderer.get_Value(ii -3));
            lvItem.SubItems.Add(m_pCurRenderer.get_Label(m_pCurRenderer.get_Value(ii - 3)));
            lvItem.SubItems.Add("");


            lvItem.Selected = true;
            UpdateLvBeingEdit(lvItem.Index);
            btnMoveDown.Enabled = true;
            // Reaching row 2 means the moved value is now first, so it cannot move up any further.
            if (ii - 1 == 2)
            {
                btnMoveUp.Enabled = false;
                
            }
        }


        /// <summary>
        /// Swaps the selected value with the one below it; a selected value row with a row below it
        /// is required.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            // The moved row keeps its own picture, found by its image key.
            picSymbol.Image = imgRender.Images[lvRender.Items[lvRender.SelectedIndices[0]].ImageKey];

            //Iselect+1，把唯一符号下移，同时，它上面的唯一符号上移
            //先取出一个唯一值和它的标注
            string strBack = this.lvRender.Items[this.lvRender.SelectedIndices[0] + 1].SubItems[1].Text;
            string strBackLabel = this.lvRender.Items[this.lvRender.SelectedIndices[0] + 1].SubItems[2].Text;
            //取出符号
            IClone pSym = (IClone)m_pCurRenderer.get_Symbol(strBack);
            // The moving value's own symbol, kept before the values are swapped.
            IClone pCurSym = ((IClone)m_pCurRenderer.get_Symbol(this.lvRender.Items[this.lvRender.SelectedIndices[0]].SubItems[1].Text)).Clone();
            //添加新的图像到图像列表
            this.imgRender.Images.Add(m_indexImgKey.ToString(), picSymbol.Image);
            //首先把前面的唯一值往后移动
            // Both values are swapped before symbols and labels are set by value.

            m_pCurRenderer.set_Value(this.lvRender.SelectedIndices[0] - 1, this.lvRender.Items[this.lvRender.SelectedIndices[0]].SubItems[1].Text);
            // Row N maps to value index N - 2, so these calls put the selected value at index N -
            // 1 and the value below at index N - 2; for example, selecting row 3 swaps indexes 1
            // and 2.
            m_pCurRenderer.set_Value(this.lvRender.SelectedIndices[0] - 2, strBack);
            // The moving value's symbol and label are set by its text, read from the list row,
            // which has not changed yet.
            m_pCurRenderer.set_Symbol(this.lvRender.Items[this.lvRender.SelectedIndices[0]].SubItems[1].Text, (ESRI.ArcGIS.Display.ISymbol)pCurSym);
            m_pCurRenderer.set_Label(this.lvRender.Items[this.lvRender.SelectedIndices[0]].SubItems[1].Text, this.lvRender.Items[this.lvRender.SelectedIndices[0]].SubItems[2].Text);

            //然后把前面的移动到后面
            m_pCurRenderer.set_Symbol(strBack, (ESRI.ArcGIS.Display.ISymbol)pSym);
            m_pCurRenderer.set_Label(strBack, strBackLabel);


            //使用一个临时的变量保存当前列表中所选中的行
            int ii = this.lvRender.SelectedIndices[0];
            //重置列表
            lvRender.Items.RemoveAt(ii);
            // The row is reinserted one lower with value index ii - 1, which after the swap is the
            // moved value; for example, ii = 3 removes row 3, inserts at row 4 and shows index 2.
            ListViewItem lvItem = lvRender.Items.Insert(ii + 1, "", m_indexImgKey.ToString());
            m_indexImgKey++;
            lvItem.SubItems.Add(m_pCurRenderer.get_Value(ii - 1));
            lvItem.SubItems.Add(m_pCurRenderer.get_Label(m_pCurRenderer.get_Value(ii - 1)));
            lvItem.SubItems.Add("");


            lvItem.Selected = true;
            UpdateLvBeingEdit(lvItem.Index);

            btnMoveUp.Enabled = true;
            // Landing on the last row turns moving down off.
            if (ii + 1 == lvRender.Items.Count - 1)
            {
                btnMoveDown.Enabled = false;
               
            }




        }
        //列表双击事件中实现编辑符号功能,0位默认符号
        private void lvRender_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Row 1 is ignored. Row 0 edits the default symbol, and each later row edits its
            // value's symbol; the row's picture is then replaced in imgRender, which is the list's
            // SmallImageList, at the index of the row's key.
            string strValue;
            ListViewHitTestInfo info = lvRender.HitTest(e.Location);
            if (info != null)
            {
                if (info.Item.Index == 1) return;//双击表头返回

                if (info.Item.Index == 0)//双击默认符号
                {
                    switch (m_pCurGeoFeatLayer.FeatureClass.ShapeType)
                    {
                        case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint:
                            // The editor gets a clone of the master default, and the master is
                            // then replaced with a clone of the edited result.
                            m_pDefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)frmMarkerSymbolEditor.EditSymbol((IMarkerSymbol)m_pDefaultSymClone.Clone());
                            MapLayerAOUtil.DrawSymbolToPic(picSymbol, m_pDefaultSymbol);
                            break;
                        case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon:
                            m_pDefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)frmFillSymbolEditor.EditSymbol((IFillSymbol)m_pDefaultSymClone.Clone());
                            MapLayerAOUtil.DrawSymbolToPic(picSymbol, m_pDefaultSymbol);
                            break;
                        case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline:
                            m_pDefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)frmLineSymbolEditor.EditSymbol((ILineSymbol)m_pDefaultSymClone.Clone());
                            MapLayerAOUtil.DrawSymbolToPic(picSymbol, m_pDefaultSymbol);
                            break;
                    }
                    IClone pClone = (IClone)m_pDefaultSymbol;
                    m_pDefaultSymClone = pClone.Clone();
                    // The renderer gets a clone of its own of the new master.
                    m_pCurRenderer.DefaultSymbol = (ESRI.ArcGIS.Display.ISymbol)m_pDefaultSymClone.Clone();
                    m_pCurRenderer.UseDefaultSymbol = true;

                    // Replaces the "default" picture at its index, so row 0 shows the new symbol
                    // without a new key being added.
                    lvRender.SmallImageList.Images[imgRender.Images.IndexOfKey(lvRender.Items[info.Item.Index].ImageKey)] = picSymbol.Image;

                }
                else//双击图像
                {
                    strValue = info.Item.SubItems[1].Text;
                    // Draws the current symbol first; each case below then draws the edited one.
                    MapLayerAOUtil.DrawSymbolToPic(picSymbol, m_pCurRenderer.get_Symbol(strValue));

                    switch (m_pCurGeoFeatLayer.FeatureClass.ShapeType)
                    {
                        case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint:
                            // The value's symbol is passed to the editor as it is, and the symbol
                            // the editor returns is stored back under the same value.
                            m_pCurRenderer.set_Symbol(strValue, (ESRI.ArcGIS.Display.ISymbol)frmMarkerSymbolEditor.EditSymbol((IMarkerSymbol)m_pCurRenderer.get_Symbol(strValue)));
                            MapLayerAOUtil.DrawSymbolToPic(picSymbol, m_pCurRenderer.get_Symbol(strValue));
                            break;
                        case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon:
                            m_pCurRenderer.set_Symbol(strValue, (ESRI.ArcGIS.Display.ISymbol)frmFillSymbolEditor.EditSymbol((IFillSymbol)m_pCurRenderer.get_Symbol(strValue)));
                            MapLayerAOUtil.DrawSymbolToPic(picSymbol, m_pCurRenderer.get_Symbol(strValue));
                            break;
                        case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline:
                            m_pCurRenderer.set_Symbol(strValue, (ESRI.ArcGIS.Display.ISymbol)frmLineSymbolEditor.EditSymbol((ILineSymbol)m_pCurRenderer.get_Symbol(strValue)));
                            MapLayerAOUtil.DrawSymbolToPic(picSymbol, m_pCurRenderer.get_Symbol(strValue));
                            break;
                    }
                    // The picture at this row's key index is replaced, and the row keeps its key.
                    lvRender.SmallImageList.Images[imgRender.Images.IndexOfKey(lvRender.Items[info.Item.Index].ImageKey)] = picSymbol.Image;
                }
                lvRender.Refresh();
            }

        }
        //确定编辑目标
        private void lvRender_MouseClick(object sender, MouseEventArgs e)
        {
            // Sets the buttons for the clicked row: rows 0 and 1 turn them all off, while value
            // rows turn on remove and whichever moves their position allows.
            string strValue = "";
            ListViewHitTestInfo info = lvRender.HitTest(e.Location);
            if (info != null)
            {
                if (info.Item.Index < 2)//表头和default选项
                {
                    btnMoveDown.Enabled = false;
                    btnMoveUp.Enabled = false;
                    btnRemove.Enabled = false;
                    btnRemoveAll.Enabled = false;

                }
                else //可编辑
                {
                    btnRemove.Enabled = true;
                    btnRemoveAll.Enabled = true;
                    //如果是第2行，则不能向上操作
                    if (info.Item.Index == 2)
                    {
                        btnMoveUp.Enabled = false;
                        // More than three rows means at least two values, the minimum for any
                        // move.
                        if (lvRender.Items.Count > 3)
                            btnMoveDown.Enabled = true;
                    }
                    //如果是最后一行，则不能向下操作
                    else if (info.Item.Index == lvRender.Items.Count - 1)
                    {
                        btnMoveDown.Enabled = false;
                        if (lvRender.Items.Count > 3)
                            btnMoveUp.Enabled = true;
                    }
                    else
                    {
                        //在合适的情况下，按钮可用，至少要有两个实质的可渲染对象，用于上下移动
                        if (lvRender.Items.Count > 3)
                        {
                            btnMoveUp.Enabled = true;
                            btnMoveDown.Enabled = true;
                        }
                    }
                    //高亮显示，需要编辑的符号
                    UpdateLvBeingEdit(info.Item.Index);
                    lvRender.Refresh();
                }
               
            }
        }
        //高亮显示 需要编辑的行
        private void UpdateLvBeingEdit(int SelectIndex)
        {
            // Clears the status column of every value row from row 2 on and marks only the given
            // row; the index must be an existing row that has a status sub-item.
            for (int i = 2; i < lvRender.Items.Count; i++)
            {
                lvRender.Items[i].SubItems[3].Text = "";
            }
            lvRender.Items[SelectIndex].SubItems[3].Text = "正在编辑";
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult makes ShowDialog in the factory methods return Cancel.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Makes ShowDialog return OK, so the factory methods return the working renderer.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void frmUniqueValueRendererEditor_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The designer container disposed here owns imgRender.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The field combo is a drop-down list, so only listed aliases can be
        /// picked. picSymbol is hidden and serves only as a drawing surface. The image list starts
        /// at 16x16 before the constructor resizes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboFieldName = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboLayerName = new System.Windows.Forms.ComboBox();
            this.lvRender = new System.Windows.Forms.ListView();
            this.imgRender = new System.Windows.Forms.ImageList(this.components);
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnAddAll = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.picSymbol = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSymbol)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboFieldName);
            this.groupBox1.Location = new System.Drawing.Point(219, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(212, 40);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "字 段";
            // 
            // cboFieldName
            // 
            this.cboFieldName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFieldName.FormattingEnabled = true;
            this.cboFieldName.Location = new System.Drawing.Point(6, 14);
            this.cboFieldName.Name = "cboFieldName";
            this.cboFieldName.Size = new System.Drawing.Size(200, 20);
            this.cboFieldName.TabIndex = 2;
            this.cboFieldName.SelectedIndexChanged += new System.EventHandler(this.cboFieldName_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cboLayerName);
            this.groupBox2.Location = new System.Drawing.Point(1, 11);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(212, 40);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "图层";
            // 
            // cboLayerName
            // 
            this.cboLayerName.FormattingEnabled = true;
            this.cboLayerName.Location = new System.Drawing.Point(6, 14);
            this.cboLayerName.Name = "cboLayerName";
            this.cboLayerName.Size = new System.Drawing.Size(200, 20);
            this.cboLayerName.TabIndex = 2;
            // 
            // lvRender
            // 
            this.lvRender.FullRowSelect = true;
            this.lvRender.GridLines = true;
            this.lvRender.HideSelection = false;
            this.lvRender.Location = new System.Drawing.Point(6, 57);
            this.lvRender.MultiSelect = false;
            this.lvRender.Name = "lvRender";
            this.lvRender.Size = new System.Drawing.Size(394, 206);
            this.lvRender.SmallImageList = this.imgRender;
            this.lvRender.TabIndex = 3;
            this.lvRender.UseCompatibleStateImageBehavior = false;
            this.lvRender.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvRender_MouseDoubleClick);
            this.lvRender.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvRender_MouseClick);
            // 
            // imgRender
            // 
            this.imgRender.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgRender.ImageSize = new System.Drawing.Size(16, 16);
            this.imgRender.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Enabled = false;
            this.btnMoveUp.Location = new System.Drawing.Point(405, 118);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(41, 22);
            this.btnMoveUp.TabIndex = 4;
            this.btnMoveUp.Text = "上移";
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Enabled = false;
            this.btnMoveDown.Location = new System.Drawing.Point(405, 164);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(41, 22);
            this.btnMoveDown.TabIndex = 4;
            this.btnMoveDown.Text = "下移";
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Location = new System.Drawing.Point(5, 266);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(98, 26);
            this.btnAddAll.TabIndex = 6;
            this.btnAddAll.Text = "添加全部符号";
            this.btnAddAll.UseVisualStyleBackColor = true;
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(109, 266);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(98, 26);
            this.btnRemove.TabIndex = 6;
            this.btnRemove.Text = "删除";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Location = new System.Drawing.Point(213, 266);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(98, 26);
            this.btnRemoveAll.TabIndex = 6;
            this.btnRemoveAll.Text = "全部删除";
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // picSymbol
            // 
            this.picSymbol.Location = new System.Drawing.Point(13, 306);
            this.picSymbol.Name = "picSymbol";
            this.picSymbol.Size = new System.Drawing.Size(48, 15);
            this.picSymbol.TabIndex = 5;
            this.picSymbol.TabStop = false;
            this.picSymbol.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(377, 306);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 20);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(295, 306);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 20);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmUniqueValueRendererEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 336);
            this.Controls.Add(this.lvRender);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnRemoveAll);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAddAll);
            this.Controls.Add(this.picSymbol);
            this.Controls.Add(this.btnMoveDown);
            this.Controls.Add(this.btnMoveUp);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmUniqueValueRendererEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "唯一值符号编辑器";
            this.Load += new System.EventHandler(this.frmUniqueValueRendererEditor_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSymbol)).EndInit();
            this.ResumeLayout(false);

        }


    }
}
