/*
 * A modal dialog that edits the labels of feature layers: the first annotation class of a layer,
 * its label field, text symbol, placement, scale range and whether labels show. Four static
 * EditLabelProp methods fill in the shared state and then show the form. The button handlers all
 * change the one object held in m_pCurLabelProp in place, so edits are live while the dialog is
 * open. Before any edits, copies of the original properties are taken. On OK the edited object is
 * returned, and on Cancel the copy is returned or written back onto the layer.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using IXVOTEC.MSRP.SubSystemManager;


namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public partial class frmLabelPropEditor : Form
    {
        /// <summary>
        /// Layers keyed by name, as passed to the multi-layer EditLabelProp; null in the other
        /// overloads, which makes Cancel restore at most one layer.
        /// </summary>
        private ListDictionary m_FeatLayerList = null;
        /// <summary>
        /// Layer whose fields fill the field combo; null when only label properties were passed in.
        /// </summary>
        private IGeoFeatureLayer m_pGeoFeatLayer = null;
        private IMap m_pMap = null;
        
        /// <summary>
        /// Copy of the single properties object as it was before editing; returned on Cancel and
        /// written back to m_pGeoFeatLayer when that is set.
        /// </summary>
        private IClone m_pClone = null;
        /// <summary>
        /// Pre-edit copies for the multi-layer case, stored in the same order as m_ArrayDctKeys and
        /// the layer combo items.
        /// </summary>
        private IArray m_pCloneArray = null;
        /// <summary>
        /// Dictionary keys by combo index, so a selected index can be turned back into a layer.
        /// </summary>
        private string[] m_ArrayDctKeys = null;
        
        /// <summary>
        /// True only in the single-layer overload; it makes placement and scale-range editing also
        /// receive the layer and keeps Cancel from taking the multi-layer path.
        /// </summary>
        private bool m_bLayerInputed = false;
        private bool m_bFieldInputed = false;

        /// <summary>
        /// The live properties object every handler edits; not a copy.
        /// </summary>
        private IAnnotateLayerProperties m_pCurLabelProp = null;

        private string m_LabelExpress;

        #region 构造、建立函数
        /// <summary>
        /// Protected so outside code cannot build the form directly; the static EditLabelProp
        /// methods create and set it up.
        /// </summary>
        protected frmLabelPropEditor()
        {
            InitializeComponent();
        }        

        /// <summary>
        /// Returns true only if the user pressed OK; the layers were already changed in place, and
        /// Cancel puts their stored copies back.
        /// </summary>
        public static bool EditLabelProp(ListDictionary GeoFeatLayerList, IMap pMap)
        {
            frmLabelPropEditor frmLabelPropEditor = new frmLabelPropEditor();

            frmLabelPropEditor.m_FeatLayerList = GeoFeatLayerList;

            frmLabelPropEditor.m_pGeoFeatLayer = null;
            frmLabelPropEditor.m_pCurLabelProp = null;
            frmLabelPropEditor.m_LabelExpress = "";

            
            System.Collections.IDictionaryEnumerator CustomerEnum = GeoFeatLayerList.GetEnumerator();
            string strKeyValue = "";     
            IGeoFeatureLayer pGeoFeatLayer = null;

            // Leaves pGeoFeatLayer holding the last entry's layer, which AddLayersNameToCob needs
            // as a starting layer before the combo selection replaces it.
            while (CustomerEnum.MoveNext())
            {
                strKeyValue = CustomerEnum.Key as string;

                pGeoFeatLayer = (IGeoFeatureLayer)CustomerEnum.Value;
            }
            // Fills the layer list; selecting its first entry makes that layer the one edited.
            frmLabelPropEditor.m_pGeoFeatLayer = pGeoFeatLayer;
            frmLabelPropEditor.AddLayersNameToCob(GeoFeatLayerList);

            DialogResult dr = frmLabelPropEditor.ShowDialog();

            // The map is redrawn after either result, so both kept edits and restored copies
            // become visible.
            IActiveView pActiveView = (IActiveView)pMap;
            pActiveView.Refresh();

            return dr == DialogResult.OK;
        }

        /// <summary>
        /// Edits the layer's first annotation class and returns it on OK, or the pre-edit copy on
        /// Cancel, after Cancel has also written that copy back to the layer.
        /// </summary>
        public static IAnnotateLayerProperties EditLabelProp(IGeoFeatureLayer pGeoFeatLayer)
        {
            frmLabelPropEditor frmLabelPropEditor = new frmLabelPropEditor();

            frmLabelPropEditor.m_FeatLayerList = null;

            frmLabelPropEditor.m_pGeoFeatLayer = pGeoFeatLayer;

            frmLabelPropEditor.m_bLayerInputed = true;
            frmLabelPropEditor.m_bFieldInputed = true;

            // The combo is only used to show the name here, since no layer list exists to pick
            // from.
            frmLabelPropEditor.cboLayerName.Text = pGeoFeatLayer.Name;
            frmLabelPropEditor.cboLayerName.Enabled = false;

            frmLabelPropEditor.AddLayerFieldsToCbo(pGeoFeatLayer);

            IElementCollection dElements = new ElementCollectionClass();
            IElementCollection tElements = new ElementCollectionClass();

            // Index 0 is the annotation class this dialog edits; the two element collections are
            // required out arguments and are not read afterwards.
            pGeoFeatLayer.AnnotationProperties.QueryItem(0, out frmLabelPropEditor.m_pCurLabelProp, out dElements, out tElements);
            
            // The copy is taken before any handler runs, so it holds the state from before the
            // dialog opened.
            IClone pClone = (IClone)frmLabelPropEditor.m_pCurLabelProp;
            frmLabelPropEditor.m_pClone = pClone.Clone();

            ILabelEngineLayerProperties pLELayerProp = (ILabelEngineLayerProperties)frmLabelPropEditor.m_pCurLabelProp;
            frmLabelPropEditor.cboFieldName.Text = pLELayerProp.Expression;
            // Marks the expression as simple, matching the bracketed single-field form that the
            // field combo writes.
            pLELayerProp.IsExpressionSimple = true;

            frmLabelPropEditor.DrawTxtSymboToPic();

            frmLabelPropEditor.chkIsLabel.Checked = frmLabelPropEditor.m_pCurLabelProp.DisplayAnnotation;

            DialogResult dr = frmLabelPropEditor.ShowDialog();

            if (dr == DialogResult.OK)
                return frmLabelPropEditor.m_pCurLabelProp;
            else
                return (IAnnotateLayerProperties)frmLabelPropEditor.m_pClone;
        }

        /// <summary>
        /// Edits a properties object with no layer attached, so fields cannot be listed and the
        /// field combo is disabled; Cancel restores nothing, and the caller instead gets the
        /// untouched copy.
        /// </summary>
        public static IAnnotateLayerProperties EditLabelProp(IAnnotateLayerProperties pSrcLabelProp)
        {
            frmLabelPropEditor frmLabelPropEditor = new frmLabelPropEditor();

            frmLabelPropEditor.m_FeatLayerList = null;

            frmLabelPropEditor.m_pGeoFeatLayer = null;
            frmLabelPropEditor.m_pCurLabelProp = pSrcLabelProp;

            IClone pClone = (IClone)pSrcLabelProp;
            frmLabelPropEditor.m_pClone = pClone.Clone();

            frmLabelPropEditor.cboLayerName.Enabled = false;

            ILabelEngineLayerProperties pLELayerProp = (ILabelEngineLayerProperties)frmLabelPropEditor.m_pCurLabelProp;
            frmLabelPropEditor.cboFieldName.Text = pLELayerProp.Expression;
            frmLabelPropEditor.cboFieldName.Enabled = false;

            frmLabelPropEditor.m_LabelExpress = "";

            

            frmLabelPropEditor.DrawTxtSymboToPic();

            frmLabelPropEditor.chkIsLabel.Checked = pSrcLabelProp.DisplayAnnotation;

            DialogResult dr = frmLabelPropEditor.ShowDialog();

            if (dr == DialogResult.OK)
                return frmLabelPropEditor.m_pCurLabelProp;
            else
                return (IAnnotateLayerProperties)frmLabelPropEditor.m_pClone;
        }

        /// <summary>
        /// Like the overload above, but first replaces the expression with LabelExpress.
        /// </summary>
        public static IAnnotateLayerProperties EditLabelProp(IAnnotateLayerProperties pSrcLabelProp, string LabelExpress)
        {
            frmLabelPropEditor frmLabelPropEditor = new frmLabelPropEditor();

            frmLabelPropEditor.m_FeatLayerList = null;

            frmLabelPropEditor.m_pGeoFeatLayer = null;
            frmLabelPropEditor.m_pCurLabelProp = pSrcLabelProp;

            IClone pClone = (IClone)pSrcLabelProp;
            // The copy is made before the expression is replaced, so the object returned on Cancel
            // keeps the original expression.
            frmLabelPropEditor.m_pClone = pClone.Clone();

            frmLabelPropEditor.cboLayerName.Enabled = false;

            ILabelEngineLayerProperties pLELayerProp = (ILabelEngineLayerProperties)frmLabelPropEditor.m_pCurLabelProp;
            pLELayerProp.Expression = LabelExpress;
            frmLabelPropEditor.cboFieldName.Text = pLELayerProp.Expression;
            frmLabelPropEditor.cboFieldName.Enabled = false;

            frmLabelPropEditor.DrawTxtSymboToPic();

            frmLabelPropEditor.chkIsLabel.Checked = pSrcLabelProp.DisplayAnnotation;

            DialogResult dr = frmLabelPropEditor.ShowDialog();

            if (dr == DialogResult.OK)
                return frmLabelPropEditor.m_pCurLabelProp;
            else
                return (IAnnotateLayerProperties)frmLabelPropEditor.m_pClone;
        }

        /// <summary>
        /// 整理图层的属性表字段到列表上
        /// </summary>
        /// <param name="pGeoFeatureLayer"></param>
        private void AddLayerFieldsToCbo(IGeoFeatureLayer pGeoFeatureLayer)
        {
            cboFieldName.Items.Clear();

            // Items are alias names; cboFieldName_SelectedIndexChanged maps the chosen alias back
            // to the real field name.
            for (int i = 0; i < pGeoFeatureLayer.FeatureClass.Fields.FieldCount; i++)
            {
                cboFieldName.Items.Add(pGeoFeatureLayer.FeatureClass.Fields.get_Field(i).AliasName);
            }
        }

        /// <summary>
        /// 整理图层名称
        /// </summary>
        /// <param name="pListDct"></param>
        private void AddLayersNameToCob(ListDictionary pListDct)
        {
            int Index = 0;

            IClone pClone = null;
            IGeoFeatureLayer pGoeFeatLayer = null;
            IAnnotateLayerProperties pAnnotateLayerProp = null;
            IElementCollection dElements = new ElementCollectionClass();
            IElementCollection tElements = new ElementCollectionClass();

            // Loads the starting layer's first class so m_pCurLabelProp is set before the combo
            // selection changes it.
            m_pGeoFeatLayer.AnnotationProperties.QueryItem(0, out m_pCurLabelProp, out dElements, out tElements);

            System.Collections.IDictionaryEnumerator FLEnum = pListDct.GetEnumerator();

            // Sized from the key count; the loop fills one slot per entry, in enumeration order.
            m_ArrayDctKeys = new string[pListDct.Keys.Count];
            m_pCloneArray = new ArrayClass();
            while (FLEnum.MoveNext())
            {
                pGoeFeatLayer = (IGeoFeatureLayer)FLEnum.Value;

                pGoeFeatLayer.AnnotationProperties.QueryItem(0, out pAnnotateLayerProp, out dElements, out tElements);

                pClone = (IClone)pAnnotateLayerProp;
                // Pre-edit copies, put back on the layers by Cancel.
                m_pCloneArray.Add(pClone.Clone());

                cboLayerName.Items.Add(pGoeFeatLayer.Name);
                m_ArrayDctKeys[Index] = (string)FLEnum.Key;

                Index++;
            }

            // Setting the index fires cboLayerName_SelectedIndexChanged, which switches
            // m_pGeoFeatLayer and m_pCurLabelProp to the first layer.
            if (cboLayerName.Items.Count > 0)
            {
                cboLayerName.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Shows the current label symbol in the preview box.
        /// </summary>
        private void DrawTxtSymboToPic()
        {
            ILabelEngineLayerProperties pLELayerProp = (ILabelEngineLayerProperties)m_pCurLabelProp;
            // Sets the symbol's own text to a fixed sample string so the preview has something to
            // draw; this changes the live symbol.
            pLELayerProp.Symbol.Text = "IXVOTEC";

            MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)pLELayerProp.Symbol);
        }
        
        #endregion

        #region 按键响应

        /// <summary>
        /// Opens the placement editor that matches the layer's feature type; other feature types do
        /// nothing.
        /// </summary>
        private void btnSetLabelPlacement_Click(object sender, EventArgs e)
        {
            ILabelEngineLayerProperties pLELayerProp = (ILabelEngineLayerProperties)m_pCurLabelProp;

            switch (pLELayerProp.BasicOverposterLayerProperties.FeatureType)
            {
                case esriBasicOverposterFeatureType.esriOverposterPointFeature:
                    // Only the single-layer overload passes the layer along to the point editor.
                    if (m_bLayerInputed)
                        frmPointPlacementProperty.EditPlacemnetProperty((IBasicOverposterLayerProperties4)pLELayerProp.BasicOverposterLayerProperties, m_pGeoFeatLayer);
                    else
                        frmPointPlacementProperty.EditPlacemnetProperty((IBasicOverposterLayerProperties4)pLELayerProp.BasicOverposterLayerProperties);
                    break;
                    
                case esriBasicOverposterFeatureType.esriOverposterPolygonFeature:
                    frmPolygonPlacementProperty.EditPlacemnetProperty((IBasicOverposterLayerProperties4)pLELayerProp.BasicOverposterLayerProperties);
                    break;

                case esriBasicOverposterFeatureType.esriOverposterPolylineFeature:
                    frmPolylinePlacementProperty.EditPlacemnetProperty((IBasicOverposterLayerProperties4)pLELayerProp.BasicOverposterLayerProperties);
                    break;
            }
        }

        private void btnSetTxtSym_Click(object sender, EventArgs e)
        {
            ILabelEngineLayerProperties pLELayerProp = (ILabelEngineLayerProperties)m_pCurLabelProp;
            // The editor's result replaces the symbol on the live properties, and the preview is
            // then redrawn from it.
            pLELayerProp.Symbol = frmTextSymbolEditor.EditSymbol(pLELayerProp.Symbol);
            MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)pLELayerProp.Symbol);
        }

        private void btnScaleRange_Click(object sender, EventArgs e)
        {
            if (m_bLayerInputed)
                frmScaleRange.EditScaleRange(m_pCurLabelProp, m_pGeoFeatLayer);
            else
                frmScaleRange.EditScaleRange(m_pCurLabelProp);
        }

        /// <summary>
        /// Switches every piece of shared state to the chosen layer and reloads the controls from
        /// that layer's first annotation class.
        /// </summary>
        private void cboLayerName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index to key to layer works because the combo items and m_ArrayDctKeys were filled
            // in the same enumeration.
            m_pGeoFeatLayer = (IGeoFeatureLayer)m_FeatLayerList[m_ArrayDctKeys[cboLayerName.SelectedIndex]];

            IElementCollection dElements = new ElementCollectionClass();
            IElementCollection tElements = new ElementCollectionClass();
            m_pGeoFeatLayer.AnnotationProperties.QueryItem(0, out m_pCurLabelProp, out dElements, out tElements);

            cboFieldName.Items.Clear();
            AddLayerFieldsToCbo(m_pGeoFeatLayer);

            ILabelEngineLayerProperties pLELayerProp = (ILabelEngineLayerProperties)m_pCurLabelProp;
            cboFieldName.Text = pLELayerProp.Expression;

            DrawTxtSymboToPic();
            // Setting Checked fires chkIsLabel_CheckedChanged, which writes the same value back.
            chkIsLabel.Checked = m_pCurLabelProp.DisplayAnnotation;
        }

        /// <summary>
        /// Turns the chosen alias into a field expression, for example alias "Road Name" on field
        /// ROADNM gives "[ROADNM]".
        /// </summary>
        private void cboFieldName_SelectedIndexChanged(object sender, EventArgs e)
        {
            ILabelEngineLayerProperties pLELayerProp = (ILabelEngineLayerProperties)m_pCurLabelProp;

            string AliasFieldName = cboFieldName.Text.Trim();
            // Relies on the text matching an alias, as the items come from AddLayerFieldsToCbo.
            int FiledIndex = m_pGeoFeatLayer.FeatureClass.Fields.FindFieldByAliasName(AliasFieldName);
            string fieldname = m_pGeoFeatLayer.FeatureClass.Fields.get_Field(FiledIndex).Name;

            pLELayerProp.Expression = "[" + fieldname + "]";
        }

        /// <summary>
        /// Nothing is copied here; the edits already sit on m_pCurLabelProp and the layers.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Writes the stored pre-edit copies back before closing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Multi-layer case: copy i belongs to the i-th dictionary entry, because both were
                // built in enumeration order.
                if (!m_bLayerInputed && m_FeatLayerList != null)
                {
                    System.Collections.IDictionaryEnumerator FLEnum = m_FeatLayerList.GetEnumerator();

                    IGeoFeatureLayer pGoeFeatLayer = null;
                    int Index = 0;

                    while (FLEnum.MoveNext())
                    {
                        pGoeFeatLayer = (IGeoFeatureLayer)FLEnum.Value;
                        RestoreFirstLabelProp(pGoeFeatLayer, (IAnnotateLayerProperties)m_pCloneArray.get_Element(Index));

                        Index++;
                    }
                }
                else
                {
                    // With properties only, there is no layer to restore; the caller gets m_pClone
                    // from EditLabelProp instead.
                    if (m_pGeoFeatLayer != null)
                    {
                        RestoreFirstLabelProp(m_pGeoFeatLayer, m_pClone as IAnnotateLayerProperties);
                    }
                }

                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception Ex)
            {
                // Any failure during the restore is logged and the dialog still closes as Cancel,
                // so some layers may already have been restored.
                EventLogger eventLogger = EventLoggerFactory.GetLoggerFactory().FirstEventLogger;
                eventLogger.LogEvent(Ex);

                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
        #endregion

        /// <summary>
        /// Puts the stored copy back as the layer's first annotation class, the one edited here,
        /// and keeps the layer's other classes after it.
        /// </summary>
        private static void RestoreFirstLabelProp(IGeoFeatureLayer pGeoFeatLayer, IAnnotateLayerProperties pStoredLabelProp)
        {
            IAnnotateLayerPropertiesCollection pAnnoProps = pGeoFeatLayer.AnnotationProperties;
            // Saves every class after the first, for example for A, B and C it keeps B and C; a
            // layer with no classes gives an empty array through Math.Max.
            IAnnotateLayerProperties[] pOtherLabelProps = new IAnnotateLayerProperties[Math.Max(pAnnoProps.Count - 1, 0)];
            IElementCollection dElements, tElements;
            for (int i = 0; i < pOtherLabelProps.Length; i++)
                pAnnoProps.QueryItem(i + 1, out pOtherLabelProps[i], out dElements, out tElements);

            // The collection is rebuilt rather than edited in place, so the order comes out as
            // stored copy, then B, then C.
            pAnnoProps.Clear();
            pAnnoProps.Add(pStoredLabelProp);
            foreach (IAnnotateLayerProperties pLabelProp in pOtherLabelProps)
                pAnnoProps.Add(pLabelProp);
        }

        /// <summary>
        /// Applies the checkbox straight to the live properties, so it only matters on OK unless a
        /// copy is restored.
        /// </summary>
        private void chkIsLabel_CheckedChanged(object sender, EventArgs e)
        {
            m_pCurLabelProp.DisplayAnnotation = chkIsLabel.Checked;
        }
    }
}
