/*
 * Exercises the layer query dialog and the attribute managers against the BOREHOLE layer of the
 * map loaded for user1 from the MSRPEWS subsystem, plus the dialog's seam filter on gas-point
 * layers. Helpers load that map, find the borehole layer, fetch one feature by OBJECTID and build
 * an attribute manager with the host's field list and Elevation lock. Grid tests load field items
 * first, then a feature's values, then write back through UpdateManageFieldValue or
 * InsertNewFeatureFieldValue. Finally blocks put seeded rows 1 and 3 back and delete inserted
 * features, so later tests see the same data.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.SubSystemManager;
using AxXtremePropertyGrid;
using Xunit;

namespace MapLayerManagerLib.Tests
{
    public class DefineLayerTests
    {
        // The map as the example's main window loads it for user1.
        private static IMap LoadUserMap()
        {
            IMap pMap = new MapClass();
            // The two TreeViews are throwaway; the tests use only the layers
            // LoadUserLayersToMainMap adds to pMap.
            new MapLayerManager(SubSystemInfo.GetSubSystemInfo("MSRPEWS"), "user1", pMap, new TreeView(), new TreeView()).LoadUserLayersToMainMap();
            return pMap;
        }

        private static List<int> OIDs(IFeatureCursor pCursor)
        {
            List<int> lst = new List<int>();
            // Drains the cursor until NextFeature returns null and keeps the cursor's order, so
            // tests compare against OID lists such as {2, 3} in the order the search yields them.
            for (IFeature pFeat = pCursor.NextFeature(); pFeat != null; pFeat = pCursor.NextFeature())
                lst.Add(pFeat.OID);
            return lst;
        }


        private static IFeatureLayer Borehole(IMap pMap)
        {
            // Looks the layer up by its qualified SDE name, not by the display text "钻孔" that the
            // dialog lists.
            return MapLayerAOUtil.FindFeatureLayerByNameFromMap(pMap, "MSRP.SDE.C140100JTKM00_BOREHOLE");
        }

        private static IFeature Feature(IFeatureLayer pLayer, int OID)
        {
            IQueryFilter pFilter = new QueryFilterClass();
            // OBJECTID is numeric and needs no quotes, so OID 3 gives OBJECTID=3; the first match
            // is returned, or null when no row has that OID.
            pFilter.WhereClause = "OBJECTID=" + OID;
            // A non-recycling cursor hands out a feature object that stays valid after the cursor
            // moves on, which callers rely on when they keep and edit it.
            return pLayer.FeatureClass.Search(pFilter, false).NextFeature();
        }

        private static object Value(IFeature pFeat, string Field)
        {
            // Reads by field index, so the value comes back in its stored type, such as a short
            // for HoleType or DBNull for an empty field, which is what the asserts compare
            // against.
            return pFeat.get_Value(pFeat.Fields.FindField(Field));
        }

        // The attribute manager as a host makes it for BOREHOLE: the layer's field settings (upper case)
        // and its edit rights (Elevation locked).
        private static LayerFilterFiledInfoManager BoreholeManager(IFeatureLayer pLayer)
        {
            List<string> lstFields = new List<string>();
            // Names are upper-cased, so "HoleType" becomes "HOLETYPE"; the locked "ELEVATION"
            // below and the field subset in AGridOfSomeFieldsSavesTheFieldsItShows use the same
            // form.
            foreach (SimpleFieldInfo pInfo in MapLayerDBUtil.GetLayerFieldInfo("C140100JTKM00_BOREHOLE").Values)
                lstFields.Add(pInfo.FieldEnName.ToUpper());
            LayerFilterFiledInfoManager pManager = new LayerFilterFiledInfoManager(lstFields);
            // Binds the manager to this layer with Data edit rights and ELEVATION as the one
            // locked field; ReadOnlyFieldsAreRefused checks that this lock reaches the grid.
            pManager.InitManagerBase(pLayer, new LayerEditableInfo(LayerEditType.Data, new[] { "ELEVATION" }));
            return pManager;
        }

        // Puts a feature's values back as seeded.
        private static void Restore(IFeatureLayer pLayer, int OID, string Name, short HoleType, short ClassCode)
        {
            IFeature pFeat = Feature(pLayer, OID);
            // Sets only the three fields the edit tests change, then Store writes them to the
            // feature class; callers pass the seeded values Name ZK1 or ZK3, HoleType 1 and
            // ClassCode 11.
            pFeat.set_Value(pFeat.Fields.FindField("Name"), Name);
            pFeat.set_Value(pFeat.Fields.FindField("HoleType"), HoleType);
            pFeat.set_Value(pFeat.Fields.FindField("ClassCode"), ClassCode);
            pFeat.Store();
        }

        [Fact]
        public void DefinitionQueryOnACodedFieldChosenByName()
        {
            IMap pMap = LoadUserMap();
            using (Form host = new Form())
            {
                host.Show();
                // With an empty third argument the layer list holds "钻孔";
                // ASeamsLayersAndTheIsOperator passes "08" and gets exactly three seam layers.
                FrmDefineLayer.ExcuteDefineLayer(pMap, host, "");
                // The dialog is taken as the last entry in Application.OpenForms, the form just
                // opened.
                FrmDefineLayer frm = (FrmDefineLayer)Application.OpenForms[Application.OpenForms.Count - 1];
                // The finally block clears the layer's DefinitionExpression so later searches
                // through this layer see all features again.
                try
                {
                    ComboBox cmbLayers = Dialogs.Field<ComboBox>(frm, "CmbLayersName");
                    // Setting SelectedIndex raises SelectedIndexChanged as a user pick does, so
                    // the field list used next follows from this layer.
                    cmbLayers.SelectedIndex = cmbLayers.Items.IndexOf("钻孔");
                    ComboBox cmbFields = Dialogs.Field<ComboBox>(frm, "CmbFieldsName");
                    cmbFields.SelectedIndex = cmbFields.Items.IndexOf("HoleType");
                    ComboBox cmbValue = Dialogs.Field<ComboBox>(frm, "CmbValue");
                    // HoleType is coded, so the value list shows descriptions, not codes, in the
                    // order asserted here.
                    Assert.Equal(new object[] { "地质钻孔", "水文钻孔" }, cmbValue.Items.Cast<object>().ToArray());
                    cmbValue.SelectedIndex = cmbValue.Items.IndexOf("水文钻孔");
                    // The condition is written with the code, not the description: "水文钻孔" becomes
                    // HoleType='2', quoted even though the field is numeric, as the expected
                    // expression shows.
                    Dialogs.Click(frm, "BtnAddSql");
                    // an Integer (Int32) coded field is chosen by name too
                    cmbFields.SelectedIndex = cmbFields.Items.IndexOf("HoleState");
                    Assert.Equal(new object[] { "在用", "封闭" }, cmbValue.Items.Cast<object>().ToArray());
                    cmbValue.SelectedIndex = cmbValue.Items.IndexOf("封闭");
                    // CmbFieldCompare picks the word that joins this condition to the previous
                    // one, giving the OR in the final expression.
                    Dialogs.Field<ComboBox>(frm, "CmbFieldCompare").SelectedItem = "OR";
                    Dialogs.Click(frm, "BtnAddSql");
                    Dialogs.Click(frm, "BtnSearch");

                    IFeatureLayer pLayer = Borehole(pMap);
                    string strDef = ((IFeatureLayerDefinition)pLayer).DefinitionExpression;
                    // Feature 2 is 水文钻孔 (code 2) and feature 3 is 封闭 (code 2), so the OR matches
                    // OIDs 2 and 3.
                    Assert.Equal("HoleType='2' OR HoleState='2'", strDef);
                    IQueryFilter pFilter = new QueryFilterClass();
                    pFilter.WhereClause = strDef;
                    // The expression is run directly on the feature class, then a layer search
                    // with no filter checks that the layer itself now applies it.
                    Assert.Equal(new[] { 2, 3 }, OIDs(pLayer.FeatureClass.Search(pFilter, false)).ToArray());
                    Assert.Equal(new[] { 2, 3 }, OIDs(pLayer.Search(null, false)).ToArray());
                }
                finally
                {
                    ((IFeatureLayerDefinition)Borehole(pMap)).DefinitionExpression = "";
                    frm.Close();
                }
            }
        }
        /// <summary>
        /// Feature 3 is seeded as 地质钻孔 with class code 11; changing HoleType in the grid also moves
        /// ClassCode to 12, though the grid's ClassCode item is never set.
        /// </summary>
        [Fact]
        public void EditAFeatureAttributeThroughTheGrid()
        {
            IFeatureLayer pLayer = Borehole(LoadUserMap());
            IWorkspaceEdit pWorkspaceEdit = (IWorkspaceEdit)MapLayerAOUtil.Instance.CurSdeWorkspace;
            LayerFilterFiledInfoManager pManager = BoreholeManager(pLayer);
            AxPropertyGrid pGrid = new AxPropertyGrid();
            try
            {
                Assert.True(pManager.LoadFieldInfoToFeaturePropGrid(pGrid, "钻孔"));
                IFeature pFeat = Feature(pLayer, 3);
                Assert.True(pManager.LoadManageFieldValue(pFeat, pGrid, new List<string>()));
                // Coded fields show descriptions: HoleType 1 as 地质钻孔, ClassCode 11 as 地质钻孔类, and
                // HoleState as 封闭.
                Assert.Equal("地质钻孔", pGrid.FindItem("HoleType").Value);
                Assert.Equal("地质钻孔类", pGrid.FindItem("ClassCode").Value);
                Assert.Equal("封闭", pGrid.FindItem("HoleState").Value);

                pGrid.FindItem("HoleType").Value = "水文钻孔";
                pGrid.FindItem("Name").Value = "ZK3-1";
                // On save, descriptions turn back into codes: 水文钻孔 is stored as short 2, and
                // ClassCode follows as 12.
                Assert.True(pManager.UpdateManageFieldValue(pWorkspaceEdit, pFeat, pGrid, pFeat.Shape));

                IFeature pStored = Feature(pLayer, 3);
                Assert.Equal("ZK3-1", Value(pStored, "Name"));
                Assert.Equal((short)2, Value(pStored, "HoleType"));
                Assert.Equal((short)12, Value(pStored, "ClassCode"));
                Assert.Equal("水文钻孔类", pGrid.FindItem("ClassCode").Value);
            }
            finally
            {
                // Puts feature 3 back to its seeded Name, HoleType and ClassCode even when an
                // assert failed.
                Restore(pLayer, 3, "ZK3", 1, 11);
            }
        }

        [Fact]
        public void CodedValuesConvertBothWays()
        {
            IFeatureLayer pLayer = Borehole(LoadUserMap());
            // ZipFieldName is a shared instance, so FeatureLayer is set before any lookup.
            FeatureLayerFieldInfoManager pManager = FeatureLayerFieldInfoManager.ZipFieldName;
            pManager.FeatureLayer = pLayer;
            IFeature pFeat = Feature(pLayer, 2);
            Assert.Equal("水文钻孔", pManager.GetFeatureFieldValue(pFeat, "HoleType"));
            // The reverse lookup gives the code as the string "1", not as a short.
            Assert.Equal("1", pManager.GetFeatureFieldCodeValue("HoleType", "地质钻孔"));
            // an Integer (Int32) coded field, by field index
            Assert.Equal("在用", pManager.GetFeatureFieldValue(pFeat, pFeat.Fields.FindField("HoleState")));
            // fields without a code list pass as they are
            Assert.Equal("ZK2", pManager.GetFeatureFieldValue(pFeat, "Name"));
            // Name has no code list, so "ZK2" goes through unchanged both ways.
            Assert.Equal("ZK2", pManager.GetFeatureFieldCodeValue("Name", "ZK2"));
        }

        [Fact]
        public void ReadOnlyFieldsAreRefused()
        {
            IFeatureLayer pLayer = Borehole(LoadUserMap());
            LayerFilterFiledInfoManager pManager = BoreholeManager(pLayer);
            AxPropertyGrid pGrid = new AxPropertyGrid();
            pManager.LoadFieldInfoToFeaturePropGrid(pGrid, "钻孔");
            IFeature pFeat = Feature(pLayer, 1);
            pManager.LoadManageFieldValue(pFeat, pGrid, new List<string>());
            // The ELEVATION lock shows as a read-only item; a value written into it anyway is
            // dropped on save, so feature 1 keeps its seeded 812.5 while the update still reports
            // success.
            Assert.True(pGrid.FindItem("Elevation").ReadOnly);
            Assert.False(pGrid.FindItem("Name").ReadOnly);

            pGrid.FindItem("Elevation").Value = 900.0;
            Assert.True(pManager.UpdateManageFieldValue((IWorkspaceEdit)MapLayerAOUtil.Instance.CurSdeWorkspace, pFeat, pGrid, pFeat.Shape));
            Assert.Equal(812.5, Value(Feature(pLayer, 1), "Elevation"));
        }

        [Fact]
        public void AGridOfSomeFieldsSavesTheFieldsItShows()
        {
            IFeatureLayer pLayer = Borehole(LoadUserMap());
            IWorkspaceEdit pWorkspaceEdit = (IWorkspaceEdit)MapLayerAOUtil.Instance.CurSdeWorkspace;
            LayerFilterFiledInfoManager pManager = BoreholeManager(pLayer);
            // the grid lacks the editable ClassCode field
            AxPropertyGrid pGrid = new AxPropertyGrid();
            // Only the four listed upper-case fields get grid items, so ClassCode has none.
            pManager.LoadFieldInfoToFeaturePropGrid(pGrid, "钻孔", new List<string> { "NAME", "HOLETYPE", "ELEVATION", "HOLESTATE" }, true);
            IFeature pFeat = Feature(pLayer, 1);
            pManager.LoadManageFieldValue(pFeat, pGrid, new List<string>());
            pGrid.FindItem("Name").Value = "ZK1-1";
            pGrid.FindItem("HoleType").Value = "水文钻孔";
            IFeature pNew = null;
            try
            {
                // ClassCode is still written as 12 for 水文钻孔, because it is derived from HoleType
                // and not read from a grid item.
                Assert.True(pManager.UpdateManageFieldValue(pWorkspaceEdit, pFeat, pGrid, pFeat.Shape));
                IFeature pStored = Feature(pLayer, 1);
                Assert.Equal("ZK1-1", Value(pStored, "Name"));
                Assert.Equal((short)2, Value(pStored, "HoleType"));
                Assert.Equal((short)12, Value(pStored, "ClassCode"));

                // The same grid inserts a new feature on feature 1's shape, and the new row gets
                // ClassCode 12 as well.
                pNew = pManager.InsertNewFeatureFieldValue(pWorkspaceEdit, pGrid, pLayer, pFeat.Shape);
                Assert.NotNull(pNew);
                Assert.Equal((short)12, Value(Feature(pLayer, pNew.OID), "ClassCode"));
            }
            finally
            {
                Restore(pLayer, 1, "ZK1", 1, 11);
                // The inserted row is deleted only when the insert got that far.
                if (pNew != null) Feature(pLayer, pNew.OID).Delete();
            }
        }

        [Fact]
        public void NewFeaturesGetTheirClassCodeFromTheRules()
        {
            IFeatureLayer pLayer = Borehole(LoadUserMap());
            IWorkspaceEdit pWorkspaceEdit = (IWorkspaceEdit)MapLayerAOUtil.Instance.CurSdeWorkspace;
            // Every insert reuses feature 1's geometry, so only the attributes differ.
            IGeometry pShape = Feature(pLayer, 1).Shape;
            List<int> lstNew = new List<int>();
            try
            {
                // One insert per HoleType: 水文钻孔 gives ClassCode 12, 地质钻孔 gives 11, and an empty
                // value gives no code, stored as DBNull.
                foreach (string strHoleType in new[] { "水文钻孔", "地质钻孔", "" })
                {
                    // a new manager each time, as a host showing another feature makes one
                    LayerFilterFiledInfoManager pManager = BoreholeManager(pLayer);
                    AxPropertyGrid pGrid = new AxPropertyGrid();
                    pManager.LoadFieldInfoToFeaturePropGrid(pGrid, "钻孔");
                    pGrid.FindItem("HoleType").Value = strHoleType;
                    IFeature pNew = pManager.InsertNewFeatureFieldValue(pWorkspaceEdit, pGrid, pLayer, pShape);
                    // Each OID is kept at once so the finally block deletes every inserted row
                    // even when a later assert fails.
                    lstNew.Add(pNew.OID);
                    // the Name left blank is not written
                    Assert.Equal(DBNull.Value, Value(Feature(pLayer, pNew.OID), "Name"));
                    object objCode = Value(Feature(pLayer, pNew.OID), "ClassCode");
                    Assert.Equal(strHoleType == "水文钻孔" ? (object)(short)12 : strHoleType == "地质钻孔" ? (object)(short)11 : DBNull.Value, objCode);
                    // the grid shows the stored class code, none when no rule fits
                    Assert.Equal(strHoleType == "" ? "" : strHoleType + "类", pGrid.FindItem("ClassCode").Value);
                }
            }
            finally
            {
                foreach (int iOID in lstNew)
                    Feature(pLayer, iOID).Delete();
            }
        }
        [Fact]
        public void ASeamsLayersAndTheIsOperator()
        {
            IMap pMap = LoadUserMap();
            using (Form host = new Form())
            {
                host.Show();
                FrmDefineLayer.ExcuteDefineLayer(pMap, host, "08");
                FrmDefineLayer frm = (FrmDefineLayer)Application.OpenForms[Application.OpenForms.Count - 1];
                try
                {
                    ComboBox cmbLayers = Dialogs.Field<ComboBox>(frm, "CmbLayersName");
                    Assert.Equal(new object[] { "8号瓦斯测点", "8号采区边界", "8号巷道" }, cmbLayers.Items.Cast<object>().ToArray());
                    cmbLayers.SelectedItem = "8号瓦斯测点";
                    Dialogs.Field<ComboBox>(frm, "CmbFieldsName").SelectedItem = "GasValue";
                    Dialogs.Field<ComboBox>(frm, "CmbCompare").SelectedItem = "IS";
                    ComboBox cmbValue = Dialogs.Field<ComboBox>(frm, "CmbValue");
                    Assert.Equal(new object[] { "NULL", "NOT NULL" }, cmbValue.Items.Cast<object>().ToArray());
                    cmbValue.SelectedItem = "NOT NULL";
                    Dialogs.Click(frm, "BtnAddSql");
                    // The condition only reaches the SQL box and is never searched, so no layer
                    // definition changes and closing the form is all the cleanup needed.
                    Assert.Equal("GasValue IS NOT NULL", Dialogs.Field<RichTextBox>(frm, "RTxtSql").Text);
                }
                finally
                {
                    frm.Close();
                }
            }
        }
    }
}
