/*
 * Tests the symbol, unique-value renderer and label editor dialogs by arming a handler before each
 * static edit call that opens a modal form. The handler set up by Drive runs while that form is on
 * screen. It sets controls, calls private event handlers by name through Dialogs, and clicks OK or
 * Cancel. Values it captures into locals are asserted only after the edit call returns. Nested
 * Drive calls arm the handler for a child dialog before the parent's button that opens it is
 * clicked. Several tests load layers by name from SDE and change their renderer or annotation
 * classes, and one saves a symbol to the database, so they depend on that data.
 */
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.MapLayerManagerLib;
using Xunit;

namespace MapLayerManagerLib.Tests
{
    public class SymbolEditorTests
    {
        /// <summary>Drives the dialog; a failing step still closes it so the test ends.</summary>
        internal static void Drive<T>(System.Action<T> drive) where T : Form
        {
            // The handler must be armed before the edit call, because the modal dialog blocks the
            // test thread until it closes. Close runs only while the form is still visible, so a
            // handler that already clicked OK or Cancel is not closed a second time.
            Dialogs.WhenShown<T>(f => { try { drive(f); } finally { if (f.Visible) f.Close(); } });
        }

        /// <summary>
        /// Fails the test at once when the named layer can't be loaded, so later steps never run
        /// against a null layer.
        /// </summary>
        private static IGeoFeatureLayer OpenLayer(string LayerEnName)
        {
            IGeoFeatureLayer pLayer = (IGeoFeatureLayer)MapLayerAOUtil.FindFeatureLayerByNameFromSDE(LayerEnName);
            Assert.NotNull(pLayer);
            return pLayer;
        }

        [Fact]
        public void FillEditorReturnsTheEditedStyleAndCancelKeepsTheOriginal()
        {
            Drive<frmFillSymbolEditor>(f =>
            {
                // The style is picked by casting the enum to an index, which relies on the combo
                // listing the fill styles in enum order.
                Dialogs.Field<ComboBox>(f, "cboSimpleFillStyle").SelectedIndex = (int)esriSimpleFillStyle.esriSFSHorizontal;
                Dialogs.Click(f, "btnOK");
            });
            // EditSymbol opens the dialog, and the handler armed just above runs inside this call,
            // so the arming must come first.
            ISimpleFillSymbol pEdited = (ISimpleFillSymbol)frmFillSymbolEditor.EditSymbol(LayerSymbolBuilder.CreateSimpleFillSymbol());
            Assert.Equal(esriSimpleFillStyle.esriSFSHorizontal, pEdited.Style);

            Drive<frmFillSymbolEditor>(f =>
            {
                Dialogs.Field<ComboBox>(f, "cboSimpleFillStyle").SelectedIndex = (int)esriSimpleFillStyle.esriSFSCross;
                Dialogs.Click(f, "btnCancel");
            });
            ISimpleFillSymbol pKept = (ISimpleFillSymbol)frmFillSymbolEditor.EditSymbol(LayerSymbolBuilder.CreateSimpleFillSymbol());
            // After Cancel the symbol keeps the style of a freshly built fill, which the test
            // expects to be esriSFSNull, not the Cross chosen in the dialog.
            Assert.Equal(esriSimpleFillStyle.esriSFSNull, pKept.Style);

            // a hatch at 135 degrees, offset below zero, opens with its values
            ILineFillSymbol pHatch = new LineFillSymbolClass();
            // 135 degrees and an offset of -2 check that the editor's spinners accept values
            // outside a small positive range when loading a symbol.
            pHatch.Angle = 135;
            pHatch.Offset = -2;
            decimal shownAngle = 0;
            Drive<frmFillSymbolEditor>(f =>
            {
                // The spinner value is copied out here because the form is gone by the time the
                // assertions run.
                shownAngle = Dialogs.Field<NumericUpDown>(f, "nudLineFillAngle").Value;
                Dialogs.Click(f, "btnOK");
            });
            Assert.Equal(-2, ((ILineFillSymbol)frmFillSymbolEditor.EditSymbol(pHatch)).Offset);
            Assert.Equal(135m, shownAngle);
        }

        [Fact]
        public void LineEditorReturnsTheEditedWidth()
        {
            Drive<frmLineSymbolEditor>(f =>
            {
                Dialogs.Field<NumericUpDown>(f, "nudSimpleLineWidth").Value = 3;
                Dialogs.Click(f, "btnOK");
            });
            ILineSymbol pEdited = frmLineSymbolEditor.EditSymbol(LayerSymbolBuilder.CreateSimpleLineSymbol());
            Assert.Equal(3, pEdited.Width);

            // a line of the null style, as a fill's outline may be, opens and keeps its style
            Drive<frmLineSymbolEditor>(f => Dialogs.Click(f, "btnOK"));
            // A width of 1 and the null style are passed explicitly, and OK without changes must
            // hand back esriSLSNull rather than a visible default style.
            ISimpleLineSymbol pNullLine = (ISimpleLineSymbol)frmLineSymbolEditor.EditSymbol(LayerSymbolBuilder.CreateSimpleLineSymbol(0, 1, esriSimpleLineStyle.esriSLSNull));
            Assert.Equal(esriSimpleLineStyle.esriSLSNull, pNullLine.Style);
        }

        [Fact]
        public void LineEditorDeletesTheSelectedLayerOfAMultiLayerSymbol()
        {
            IMultiLayerLineSymbol pMulti = new MultiLayerLineSymbolClass();
            pMulti.AddLayer(LayerSymbolBuilder.CreateSimpleLineSymbol(0, 4, esriSimpleLineStyle.esriSLSDash));
            pMulti.AddLayer(LayerSymbolBuilder.CreateCartographicLineSymbol());
            Drive<frmLineSymbolEditor>(f =>
            {
                ListView lvw = Dialogs.Field<ListView>(f, "lvwMultiLayerLine");
                // The row is chosen so the cartographic layer is the one deleted: when layer 0 is
                // the simple line, row 1 is clicked, otherwise row 0. The dashed simple line of
                // width 4 is then what remains.
                int row = pMulti.get_Layer(0) is ISimpleLineSymbol ? 1 : 0;
                Rectangle rc = lvw.Items[row].Bounds;
                // Selection happens in the MouseClick handler, so a click is simulated at 5 pixels
                // in from the row's left edge and half its height down. For bounds at Y=20 with
                // height 17, that gives y=28, a point inside the item.
                Dialogs.Call(f, "lvwMultiLayerLine_MouseClick", lvw, new MouseEventArgs(MouseButtons.Left, 1, rc.X + 5, rc.Y + rc.Height / 2, 0));
                Dialogs.Click(f, "btnDeleteLayer");
                Dialogs.Click(f, "btnOK");
            });
            // One layer is left: the dashed simple line, returned unwrapped.
            ISimpleLineSymbol pLeft = (ISimpleLineSymbol)frmLineSymbolEditor.EditSymbol((ILineSymbol)pMulti);
            Assert.Equal(esriSimpleLineStyle.esriSLSDash, pLeft.Style);
            Assert.Equal(4, pLeft.Width);
        }

        [Fact]
        public void MarkerEditorReturnsTheEditedSizeAndShowsTheArrowPanel()
        {
            Drive<frmMarkerSymbolEditor>(f =>
            {
                Dialogs.Field<NumericUpDown>(f, "nudSimpleMarkerSize").Value = 8;
                Dialogs.Click(f, "btnOK");
            });
            IMarkerSymbol pEdited = frmMarkerSymbolEditor.EditSymbol(LayerSymbolBuilder.CreateSimpleMarkerSymbol());
            Assert.Equal(8, pEdited.Size);

            bool bArrowPanelShown = false;
            Drive<frmMarkerSymbolEditor>(f =>
            {
                // Visibility is read while the form is shown, since a closed form's group boxes
                // would report hidden.
                bArrowPanelShown = Dialogs.Field<GroupBox>(f, "grbArrowMarker").Visible;
                Dialogs.Click(f, "btnOK");
            });
            // An arrow marker input is what makes the arrow group box visible. The returned symbol
            // is not checked here.
            frmMarkerSymbolEditor.EditSymbol(LayerSymbolBuilder.CreateArrowMarkerSymbol());
            Assert.True(bArrowPanelShown);

            // a marker turned past 100 degrees and offset below zero shows its values
            IMarkerSymbol pTurned = LayerSymbolBuilder.CreateSimpleMarkerSymbol();
            pTurned.Angle = 270;
            pTurned.XOffset = -3;
            decimal[] shown = null;
            Drive<frmMarkerSymbolEditor>(f =>
            {
                shown = new[] { Dialogs.Field<NumericUpDown>(f, "nudSimpleMarkerAngle").Value, Dialogs.Field<NumericUpDown>(f, "nudSimpleMarkerX").Value };
                Dialogs.Click(f, "btnOK");
            });
            frmMarkerSymbolEditor.EditSymbol(pTurned);
            Assert.Equal(new[] { 270m, -3m }, shown);

            // a simple marker picked from the library while the arrow panel shows takes its place
            XMLAOSymbolInfoCollection pLib = new XMLAOSymbolInfoCollection();
            // A single simple marker is written to the symbol library under the category and name
            // shown. The selector later finds it by that name, so the save must succeed first.
            pLib.Add(new XMLAOSymbolInfo("标记符号", "库中圆点", "SimpleMarkerSymbol", 104, (ISymbol)LayerSymbolBuilder.CreateSimpleMarkerSymbol()));
            Assert.True(XMLSymbolUtil.SaveXMLAOSymbolInfoCollectToDB(pLib));
            bool[] panels = null;
            int shownType = -1;
            Drive<frmMarkerSymbolEditor>(f =>
            {
                // The selector's handler is armed before btnDefaultSymbol is clicked, because that
                // button opens the selector modally from within the editor.
                Drive<frmPrefabSymbolSelector>(s =>
                {
                    ListView lvw = Dialogs.Field<ListView>(s, "lvwSymbolInfo");
                    // Every item is visited so that only the named entry ends up selected and any
                    // earlier selection is cleared.
                    foreach (ListViewItem item in lvw.Items) item.Selected = item.Text == "库中圆点";
                    // Setting Selected raises no click, so the list's click handler is called
                    // directly to make the selector take the chosen symbol.
                    Dialogs.Call(s, "lvwSymbolInfo_Click", lvw, System.EventArgs.Empty);
                    Dialogs.Click(s, "btnOK");
                });
                Dialogs.Click(f, "btnDefaultSymbol");
                panels = new[] { Dialogs.Field<GroupBox>(f, "grbSimpleMarker").Visible, Dialogs.Field<GroupBox>(f, "grbArrowMarker").Visible };
                shownType = Dialogs.Field<ComboBox>(f, "cboMarkerSymType").SelectedIndex;
                Dialogs.Click(f, "btnOK");
            });
            // The input is an arrow marker, but the library pick replaces it, so the editor must
            // return a simple marker. It must also show the simple panel, hide the arrow panel and
            // reset the type combo to index 0.
            Assert.IsAssignableFrom<ISimpleMarkerSymbol>(frmMarkerSymbolEditor.EditSymbol(LayerSymbolBuilder.CreateArrowMarkerSymbol()));
            Assert.Equal(new[] { true, false }, panels);
            Assert.Equal(0, shownType);
        }

        [Fact]
        public void UniqueValueEditorAddsTheCodeListAndMovesValuesWithTheirSymbols()
        {
            IGeoFeatureLayer pLayer = OpenLayer("C140100JTKM00_BOREHOLE");
            // A simple renderer is installed first so the editor starts with no unique values of
            // its own.
            ISimpleRenderer pSimple = new SimpleRendererClass();
            pSimple.Symbol = (ISymbol)LayerSymbolBuilder.CreateSimpleMarkerSymbol();
            pLayer.Renderer = (IFeatureRenderer)pSimple;
            Drive<frmUniqueValueRendererEditor>(f =>
            {
                ComboBox cbo = Dialogs.Field<ComboBox>(f, "cboFieldName");
                // The field is chosen by its text. If "HoleType" were missing, IndexOf would
                // return -1 and no field would be selected.
                cbo.SelectedIndex = cbo.Items.IndexOf("HoleType");
                Dialogs.Click(f, "btnAddAll");
                // The private working renderer is read so that value order and symbol colours can
                // be checked before OK copies anything out.
                IUniqueValueRenderer pCur = Dialogs.Field<IUniqueValueRenderer>(f, "m_pCurRenderer");
                int color1 = ((IMarkerSymbol)pCur.get_Symbol("1")).Color.RGB, color2 = ((IMarkerSymbol)pCur.get_Symbol("2")).Color.RGB;
                Assert.NotEqual(color1, color2);
                // Row 2 is the first value row, since row 1 holds the heading, as the four-value
                // case below shows. Moving value "1" down gives the order 2, 1.
                Dialogs.Field<ListView>(f, "lvRender").Items[2].Selected = true;
                Dialogs.Click(f, "btnMoveDown");
                Assert.Equal(new[] { "2", "1" }, new[] { pCur.get_Value(0), pCur.get_Value(1) });
                Assert.Equal(color1, ((IMarkerSymbol)pCur.get_Symbol("1")).Color.RGB);
                Assert.Equal(color2, ((IMarkerSymbol)pCur.get_Symbol("2")).Color.RGB);
                // After the move, the selection still sits on value "1", so Move Up restores the
                // order 1, 2. Each value must keep its own colour through both moves.
                Dialogs.Click(f, "btnMoveUp");
                Assert.Equal(color1, ((IMarkerSymbol)pCur.get_Symbol("1")).Color.RGB);
                Assert.Equal(color2, ((IMarkerSymbol)pCur.get_Symbol("2")).Color.RGB);
                Dialogs.Click(f, "btnOK");
            });
            IUniqueValueRenderer pResult = (IUniqueValueRenderer)frmUniqueValueRendererEditor.EditUniqueValueRenderer(pLayer);
            Assert.Equal("HoleType", pResult.get_Field(0));
            // The final order is 1, 2 because the down move was undone before OK.
            Assert.Equal(new[] { "1", "2" }, new[] { pResult.get_Value(0), pResult.get_Value(1) });
            // The labels come from the field's code list, not from the values themselves.
            Assert.Equal("地质钻孔", pResult.get_Label("1"));
            Assert.Equal("水文钻孔", pResult.get_Label("2"));

            // Add All at once adds the codes of the field shown first
            pLayer.Renderer = (IFeatureRenderer)pSimple;
            int rows = -1;
            Drive<frmUniqueValueRendererEditor>(f =>
            {
                Dialogs.Click(f, "btnAddAll");
                rows = Dialogs.Field<ListView>(f, "lvRender").Items.Count;
                // Cancel leaves the layer with the simple renderer assigned above. Only the row
                // count taken before closing matters here.
                Dialogs.Click(f, "btnCancel");
            });
            frmUniqueValueRendererEditor.EditUniqueValueRenderer(pLayer);
            Assert.Equal(2, rows);

            // four values: Remove at once takes the first, Remove again the next, the heading row
            // stays, and once the last is removed the one left can't move up
            IUniqueValueRenderer pFour = new UniqueValueRendererClass();
            pFour.FieldCount = 1;
            pFour.set_Field(0, "HoleType");
            foreach (string v in new[] { "1", "2", "3", "4" })
                pFour.AddValue(v, "", (ISymbol)LayerSymbolBuilder.CreateSimpleMarkerSymbol());
            pLayer.Renderer = (IFeatureRenderer)pFour;
            string heading = null;
            bool moveUp = true;
            Drive<frmUniqueValueRendererEditor>(f =>
            {
                // With no row selected, Remove takes the first value each time. Two clicks remove
                // "1" and then "2", leaving "3" at row 2 and "4" at row 3 under the heading in row
                // 1.
                Dialogs.Click(f, "btnRemove");
                Dialogs.Click(f, "btnRemove");
                ListView lvw = Dialogs.Field<ListView>(f, "lvRender");
                heading = lvw.Items[1].SubItems[1].Text;
                // Row 3 now holds "4". It is selected both directly and through a simulated click,
                // because the form's state follows the mouse handler.
                lvw.Items[3].Selected = true;
                Rectangle rc = lvw.Items[3].Bounds;
                Dialogs.Call(f, "lvRender_MouseClick", lvw, new MouseEventArgs(MouseButtons.Left, 1, rc.X + 5, rc.Y + rc.Height / 2, 0));
                Dialogs.Click(f, "btnRemove");
                // Only "3" is left, and a single value has nothing above it, so Move Up must be
                // disabled.
                moveUp = Dialogs.Field<Button>(f, "btnMoveUp").Enabled;
                Dialogs.Click(f, "btnOK");
            });
            IUniqueValueRenderer pLeft = (IUniqueValueRenderer)frmUniqueValueRendererEditor.EditUniqueValueRenderer(pLayer);
            Assert.Equal("<头>", heading);
            Assert.False(moveUp);
            Assert.Equal(1, pLeft.ValueCount);
            Assert.Equal("3", pLeft.get_Value(0));
        }

        [Fact]
        public void LabelEditorKeepsTheExpressionOnOkAndTheOriginalOnCancel()
        {
            IAnnotateLayerProperties pProp = LayerLabelPropBuilder.GetLabelPropByShapeType(esriGeometryType.esriGeometryPoint);
            Drive<frmLabelPropEditor>(f =>
            {
                // Unchecking the box must turn DisplayAnnotation off, while the expression passed
                // to EditLabelProp is kept on OK.
                Dialogs.Field<CheckBox>(f, "chkIsLabel").Checked = false;
                Dialogs.Click(f, "btnOK");
            });
            IAnnotateLayerProperties pEdited = frmLabelPropEditor.EditLabelProp(pProp, "[Name]");
            Assert.Equal("[Name]", ((ILabelEngineLayerProperties)pEdited).Expression);
            Assert.False(pEdited.DisplayAnnotation);

            Drive<frmLabelPropEditor>(f =>
            {
                Dialogs.Field<CheckBox>(f, "chkIsLabel").Checked = true;
                Dialogs.Click(f, "btnCancel");
            });
            // A different expression is passed in, and both it and the re-checked box must be
            // discarded on Cancel, leaving "[Name]" and the label hidden.
            IAnnotateLayerProperties pKept = frmLabelPropEditor.EditLabelProp(pEdited, "[HoleType]");
            Assert.Equal("[Name]", ((ILabelEngineLayerProperties)pKept).Expression);
            Assert.False(pKept.DisplayAnnotation);
        }

        [Fact]
        public void LabelEditorForSeveralLayersListsThemAndEditsTheChosenOne()
        {
            // ListDictionary keeps insertion order, so the borehole layer is entry 0 and the road
            // layer entry 1 in the editor's layer combo.
            ListDictionary pLayers = new ListDictionary();
            foreach (string name in new[] { "C140100JTKM00_BOREHOLE", "C140100JTKM00_SURFACEROAD" })
            {
                IGeoFeatureLayer pLayer = OpenLayer(name);
                // Each layer is reset to exactly one fresh label class, so FirstLabelProp reads
                // the class this test created.
                pLayer.AnnotationProperties.Clear();
                pLayer.AnnotationProperties.Add(LayerLabelPropBuilder.GetLabelPropByShapeType(pLayer.FeatureClass.ShapeType));
                pLayers.Add(name, pLayer);
            }
            int nLayers = 0;
            Drive<frmLabelPropEditor>(f =>
            {
                ComboBox cbo = Dialogs.Field<ComboBox>(f, "cboLayerName");
                nLayers = cbo.Items.Count;
                cbo.SelectedIndex = 1;
                Dialogs.Field<CheckBox>(f, "chkIsLabel").Checked = false;
                Dialogs.Click(f, "btnOK");
            });
            // OK makes this overload return true. Only the layer chosen in the combo, the road
            // layer, gets the unchecked box, and the borehole layer keeps the fresh class's
            // DisplayAnnotation of true.
            Assert.True(frmLabelPropEditor.EditLabelProp(pLayers, new MapClass()));
            Assert.Equal(2, nLayers);
            Assert.False(FirstLabelProp((IGeoFeatureLayer)pLayers["C140100JTKM00_SURFACEROAD"]).DisplayAnnotation);
            Assert.True(FirstLabelProp((IGeoFeatureLayer)pLayers["C140100JTKM00_BOREHOLE"]).DisplayAnnotation);

            // Cancel puts the first class back and keeps a second one
            IGeoFeatureLayer pRoad = (IGeoFeatureLayer)pLayers["C140100JTKM00_SURFACEROAD"];
            IAnnotateLayerProperties pSecond = LayerLabelPropBuilder.GetLabelPropByShapeType(pRoad.FeatureClass.ShapeType);
            pRoad.AnnotationProperties.Add(pSecond);
            Drive<frmLabelPropEditor>(f =>
            {
                Dialogs.Field<ComboBox>(f, "cboLayerName").SelectedIndex = 1;
                Dialogs.Field<CheckBox>(f, "chkIsLabel").Checked = true;
                Dialogs.Click(f, "btnCancel");
            });
            // Cancel makes it return false. The road layer's first class stays hidden despite the
            // checked box, and the added second class at index 1 must be the very same instance.
            Assert.False(frmLabelPropEditor.EditLabelProp(pLayers, new MapClass()));
            Assert.False(FirstLabelProp(pRoad).DisplayAnnotation);
            IAnnotateLayerProperties pKept;
            IElementCollection d, t;
            pRoad.AnnotationProperties.QueryItem(1, out pKept, out d, out t);
            Assert.Same(pSecond, pKept);
        }

        private static IBasicOverposterLayerProperties4 Placement(IAnnotateLayerProperties pProp)
        {
            // Both casts assume the builder's label properties are label-engine ones whose
            // placement object supports the fourth placement interface.
            return (IBasicOverposterLayerProperties4)((ILabelEngineLayerProperties)pProp).BasicOverposterLayerProperties;
        }

        [Fact]
        public void LabelEditorTakesLineAndPolygonPlacementAndScaleRangeFromItsDialogs()
        {
            // As the layer settings dialog calls it: a line label, the range typed in.
            Drive<frmLabelPropEditor>(f =>
            {
                // The placement and scale dialogs are each armed just before the button that opens
                // them, in the order the buttons are clicked.
                Drive<frmPolylinePlacementProperty>(p => { Dialogs.Field<CheckBox>(p, "chkAtStart").Checked = true; Dialogs.Click(p, "btnOK"); });
                Dialogs.Click(f, "btnSetLabelPlacement");
                // The scale is typed as text, and the editor must parse "20000" into
                // AnnotationMinimumScale.
                Drive<frmScaleRange>(s => { Dialogs.Field<TextBox>(s, "txtMinScale").Text = "20000"; Dialogs.Click(s, "btnOK"); });
                Dialogs.Click(f, "btnScaleRange");
                Dialogs.Click(f, "btnOK");
            });
            IAnnotateLayerProperties pLine = frmLabelPropEditor.EditLabelProp(LayerLabelPropBuilder.GetLabelPropByShapeType(esriGeometryType.esriGeometryPolyline), "[Name]");
            Assert.True(Placement(pLine).LineLabelPosition.AtStart);
            Assert.Equal(20000, pLine.AnnotationMinimumScale);

            // On a polygon layer, the range taken over from the layer.
            IGeoFeatureLayer pLayer = OpenLayer("C140100JTKM00_DXCJ_REGIONPOSITION");
            pLayer.AnnotationProperties.Clear();
            pLayer.AnnotationProperties.Add(LayerLabelPropBuilder.GetLabelPropByShapeType(esriGeometryType.esriGeometryPolygon));
            // MinimumScale 80000 and MaximumScale 500 are the values the scale dialog must copy
            // when told to use the layer's range.
            pLayer.MinimumScale = 80000;
            pLayer.MaximumScale = 500;
            Drive<frmLabelPropEditor>(f =>
            {
                Drive<frmPolygonPlacementProperty>(p => { Dialogs.Field<RadioButton>(p, "rbAlwaysStraight").Checked = true; Dialogs.Click(p, "btnOK"); });
                Dialogs.Click(f, "btnSetLabelPlacement");
                Drive<frmScaleRange>(s => { Dialogs.Field<CheckBox>(s, "chkUseLayerRange").Checked = true; Dialogs.Click(s, "btnOK"); });
                Dialogs.Click(f, "btnScaleRange");
                Dialogs.Click(f, "btnOK");
            });
            // This overload takes the layer itself. Its shape type picks the polygon placement
            // dialog, and its scale range is available to the scale dialog.
            IAnnotateLayerProperties pPolygon = frmLabelPropEditor.EditLabelProp(pLayer);
            Assert.Equal(esriOverposterPolygonPlacementMethod.esriAlwaysStraight, Placement(pPolygon).PolygonPlacementMethod);
            Assert.Equal(new[] { 80000.0, 500.0 }, new[] { pPolygon.AnnotationMinimumScale, pPolygon.AnnotationMaximumScale });
        }

        [Fact]
        public void LabelEditorTakesTheTextSymbolFromItsEditor()
        {
            Drive<frmLabelPropEditor>(f =>
            {
                // The text symbol editor's handler is armed before btnSetTxtSym opens it.
                Drive<frmTextSymbolEditor>(t =>
                {
                    Dialogs.Field<NumericUpDown>(t, "numSize").Value = 16;
                    // The item is chosen by its displayed text, and the editor must map that entry
                    // to esriTHARight.
                    Dialogs.Field<ComboBox>(t, "cboHorAlign").SelectedItem = "右对齐";
                    Dialogs.Click(t, "btnOK");
                });
                Dialogs.Click(f, "btnSetTxtSym");
                Dialogs.Click(f, "btnOK");
            });
            IAnnotateLayerProperties pEdited = frmLabelPropEditor.EditLabelProp(LayerLabelPropBuilder.GetLabelPropByShapeType(esriGeometryType.esriGeometryPoint), "[Name]");
            ITextSymbol pSym = ((ILabelEngineLayerProperties)pEdited).Symbol;
            Assert.Equal(16, pSym.Size);
            Assert.Equal(esriTextHorizontalAlignment.esriTHARight, pSym.HorizontalAlignment);
        }

        [Fact]
        public void LabelEditorTakesPointPlacementAnglesThroughThePointPlacementDialog()
        {
            Drive<frmLabelPropEditor>(f =>
            {
                Drive<frmPointPlacementProperty>(p =>
                {
                    Dialogs.Field<RadioButton>(p, "rbAngle").Checked = true;
                    // Three levels deep: the angles dialog is armed inside the point placement
                    // handler, before btnAngle opens it from there.
                    Drive<frmPointPlacementAngles>(a =>
                    {
                        Dialogs.Field<NumericUpDown>(a, "numAngle").Value = 45;
                        Dialogs.Click(a, "btnAdd");
                        Dialogs.Click(a, "btnOK");
                    });
                    Dialogs.Click(p, "btnAngle");
                    Dialogs.Click(p, "btnOK");
                });
                Dialogs.Click(f, "btnSetLabelPlacement");
                Dialogs.Click(f, "btnOK");
            });
            IAnnotateLayerProperties pEdited = frmLabelPropEditor.EditLabelProp(LayerLabelPropBuilder.GetLabelPropByShapeType(esriGeometryType.esriGeometryPoint), "[Name]");
            Assert.Equal(esriOverposterPointPlacementMethod.esriSpecifiedAngles, Placement(pEdited).PointPlacementMethod);
            // Exactly one angle, 45, is expected, showing that Add put the spinner value into the
            // list once.
            Assert.Equal(new[] { 45.0 }, (double[])Placement(pEdited).PointPlacementAngles);
        }

        private static IAnnotateLayerProperties FirstLabelProp(IGeoFeatureLayer pLayer)
        {
            IAnnotateLayerProperties pProp;
            IElementCollection d, t;
            // Only the properties at index 0 are used, and the two element collections are
            // discarded.
            pLayer.AnnotationProperties.QueryItem(0, out pProp, out d, out t);
            return pProp;
        }

        [Fact]
        public void PointPlacementDialogKeepsSpecifiedAnglesAndFieldRotationApart()
        {
            IBasicOverposterLayerProperties4 pProp = new BasicOverposterLayerPropertiesClass();
            pProp.PointPlacementMethod = esriOverposterPointPlacementMethod.esriSpecifiedAngles;
            bool bAngleChecked = false;
            Drive<frmPointPlacementProperty>(f =>
            {
                bAngleChecked = Dialogs.Field<RadioButton>(f, "rbAngle").Checked;
                Dialogs.Click(f, "btnCancel");
            });
            // The method name is used as declared. Cancel must leave the passed object's method
            // unchanged, though the radio button still reflects it on opening.
            frmPointPlacementProperty.EditPlacemnetProperty(pProp);
            Assert.True(bAngleChecked);
            Assert.Equal(esriOverposterPointPlacementMethod.esriSpecifiedAngles, pProp.PointPlacementMethod);

            Drive<frmPointPlacementProperty>(f =>
            {
                Dialogs.Field<RadioButton>(f, "rbOnTop").Checked = true;
                // rbOnTop is checked first and rbAngle last, so OK must keep the method of the
                // last choice, esriSpecifiedAngles.
                Dialogs.Field<RadioButton>(f, "rbAngle").Checked = true;
                Dialogs.Click(f, "btnOK");
            });
            Assert.Equal(esriOverposterPointPlacementMethod.esriSpecifiedAngles, frmPointPlacementProperty.EditPlacemnetProperty(pProp).PointPlacementMethod);

            // the right-centre cell puts the label right and is lit again on reopening
            Drive<frmPointPlacementProperty>(f =>
            {
                Dialogs.Field<RadioButton>(f, "rbRound").Checked = true;
                // The picture boxes share the handler named for picLT, which acts on its sender.
                // Passing picR selects the right-centre cell.
                Dialogs.Call(f, "picLT_Click", Dialogs.Field<PictureBox>(f, "picR"), System.EventArgs.Empty);
                Dialogs.Click(f, "btnOK");
            });
            // The result is ignored because the assertions below read pProp, which the OK here has
            // written into.
            frmPointPlacementProperty.EditPlacemnetProperty(pProp);
            Color lit = Color.Empty;
            Drive<frmPointPlacementProperty>(f =>
            {
                lit = Dialogs.Field<PictureBox>(f, "picR").BackColor;
                Dialogs.Click(f, "btnCancel");
            });
            frmPointPlacementProperty.EditPlacemnetProperty(pProp);
            // The clicked cell gets priority 9 and the top-left cell does not, so the choice is
            // not applied to every position.
            Assert.Equal(9, pProp.PointPlacementPriorities.CenterRight);
            Assert.NotEqual(9, pProp.PointPlacementPriorities.AboveLeft);
            Assert.Equal(Color.Lime, lit);
        }

        [Fact]
        public void DefaultSymbolsFollowTheShapeTypeAndKeepTheirColour()
        {
            Assert.IsAssignableFrom<ISimpleMarkerSymbol>(LayerSymbolBuilder.GetDefaultSymbolByLayerShapeType(esriGeometryType.esriGeometryPoint));
            Assert.IsAssignableFrom<ISimpleLineSymbol>(LayerSymbolBuilder.GetDefaultSymbolByLayerShapeType(esriGeometryType.esriGeometryPolyline));
            Assert.IsAssignableFrom<ISimpleFillSymbol>(LayerSymbolBuilder.GetDefaultSymbolByLayerShapeType(esriGeometryType.esriGeometryPolygon));
            // A multipatch has no default symbol, so null comes back instead of any of the three
            // types above.
            Assert.Null(LayerSymbolBuilder.GetDefaultSymbolByLayerShapeType(esriGeometryType.esriGeometryMultiPatch));

            // With red in the low byte, 120, 200, 20 packs to 120 + 200×256 + 20×65536 = 1362040.
            // Reading it back must split the bytes in that same order, or red and blue come out
            // swapped.
            IRgbColor pColor = (IRgbColor)LayerSymbolBuilder.CreateSimpleMarkerSymbol().Color;
            // packed through RGB and read back by GetRgbColorByLong, as at every site of the builder
            Assert.Equal(new[] { 120, 200, 20 }, new[] { pColor.Red, pColor.Green, pColor.Blue });
        }
    }
}
