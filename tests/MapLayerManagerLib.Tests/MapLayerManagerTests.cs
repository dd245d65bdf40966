/*
 * Exercises MapLayerManager against the live SDE database for one test login, checking the map
 * layers, tree nodes, in-memory settings and stored rows it produces. Each test edits tables
 * through Sql, builds a manager with a fresh MapClass and, where trees matter, two new TreeViews,
 * then loads layers and asserts on the results. The database is the only state shared between
 * tests, so tests that add or change rows undo them in finally blocks. Several tests build and
 * drop a first manager before editing rows, so that the settings rows they edit are in place.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.SystemConfig;
using Xunit;

namespace MapLayerManagerLib.Tests
{
    /// <summary>
    /// The job "a user's layers in the main map": MapLayerManager for the seeded user1 on the seeded mine.
    /// </summary>
    public class MapLayerManagerTests
    {
        private const string User = "user1";

        /// <summary>
        /// Opens a new connection from the configured SDE connection string, runs one statement and
        /// returns the first column of the first row, or null when there is none. The connection is
        /// disposed on return. Statements are built by string concatenation, so callers pass
        /// complete SQL text.
        /// </summary>
        private static object Sql(string Statement)
        {
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                return new SqlCommand(Statement, conn).ExecuteScalar();
            }
        }

        /// <summary>
        /// Every manager here is for the "MSRPEWS" subsystem and the one test login. The trees are
        /// the public and private TreeViews, and null is passed where no test looks at trees.
        /// </summary>
        private static MapLayerManager NewManager(IMap map, TreeView pub, TreeView pri)
        {
            return new MapLayerManager(SubSystemInfo.GetSubSystemInfo("MSRPEWS"), User, map, pub, pri);
        }

        /// <summary>
        /// Keeps only feature layers, in map index order, so the first entry is the top layer.
        /// Layers of any other kind are skipped.
        /// </summary>
        private static List<IFeatureLayer> FeatureLayers(IMap map)
        {
            List<IFeatureLayer> layers = new List<IFeatureLayer>();
            for (int i = 0; i < map.LayerCount; i++)
                if (map.get_Layer(i) is IFeatureLayer)
                    layers.Add((IFeatureLayer)map.get_Layer(i));
            return layers;
        }

        /// <summary>
        /// Single throws unless exactly one feature layer has this name, so a missing or duplicated
        /// layer fails the test here.
        /// </summary>
        private static ILayer Layer(IMap map, string Name)
        {
            return FeatureLayers(map).Single(l => l.Name == Name);
        }

        /// <summary>
        /// Find with true searches nodes at every depth by key. Single fails on zero or several
        /// matches.
        /// </summary>
        private static TreeNode Node(TreeView tvw, string Name)
        {
            return tvw.Nodes.Find(Name, true).Single();
        }

        /// <summary>
        /// Reads each feature layer's show order from the manager's settings, keyed by layer name,
        /// in map order. Comparing the result with a sorted copy checks that the orders ascend down
        /// the map.
        /// </summary>
        private static short[] ShowOrders(MapLayerManager mgr, IMap map)
        {
            return FeatureLayers(map).Select(l => ((MapUserLayerInfo)mgr.CurUserLayerSettingList[l.Name]).LayerShowOrder).ToArray();
        }

        [Fact]
        public void UserWithoutSettingsGetsTheLayersInTheMapAndTrees()
        {
            // With no stored rows for the login, the manager has to build its settings from the
            // mine's defaults.
            Sql("DELETE FROM UserLayerShowSetting WHERE UserID='" + User + "'");
            IMap map = new MapClass();
            TreeView pub = new TreeView(), pri = new TreeView();

            MapLayerManager mgr = NewManager(map, pub, pri);
            Assert.True(mgr.LoadUserLayersToMainMap());

            // the settings rows were made from the defaults
            Assert.Equal(11, Convert.ToInt32(Sql("SELECT COUNT(*) FROM UserLayerShowSetting WHERE UserID='" + User + "' AND LayerRendererType=7 AND LayerRenderer IS NOT NULL")));
            // all of the mine's layers, in show order (the first on top), visible, with the default renderer
            List<IFeatureLayer> layers = FeatureLayers(map);
            Assert.Equal(11, layers.Count);
            Assert.Equal("C140100JTKM00_BOREHOLE", layers.First().Name);
            Assert.Equal("C140100JTKM00_DXCJ_REGIONPOSITION", layers.Last().Name);
            // Holds only when orders ascend from top to bottom: for example, 1,2,3 passes but
            // 2,1,3 fails.
            Assert.Equal(ShowOrders(mgr, map).OrderBy(o => o), ShowOrders(mgr, map));
            Assert.All(layers, l => Assert.True(l.Visible));
            // Dimension layers are left out of the renderer check.
            Assert.All(layers.OfType<IGeoFeatureLayer>().Where(l => !(l is DimensionLayerClass)), l => Assert.IsType<SimpleRendererClass>(l.Renderer));
            // public layers in the public tree, seam layers under their seams, all ticked
            Assert.Equal(new[] { 5 }, pub.Nodes.Cast<TreeNode>().Select(n => n.Nodes.Count));
            // Private roots are seam nodes named after their datasets, in this order, each with
            // three layer children as the next line checks.
            Assert.Equal(new[] { "C140100JTKM07", "C140100JTKM08" }, pri.Nodes.Cast<TreeNode>().Select(n => n.Name));
            Assert.Equal(new[] { 3, 3 }, pri.Nodes.Cast<TreeNode>().Select(n => n.Nodes.Count));
            // Gathers the public group and every seam node together with their children, so every
            // parent and every leaf must be ticked.
            Assert.All(pub.Nodes.Find("C140100JTKM00", false).Concat(pri.Nodes.Cast<TreeNode>()).SelectMany(n => n.Nodes.Cast<TreeNode>().Concat(new[] { n })), n => Assert.True(n.Checked));
        }

        [Fact]
        public void MissingSettingsAreRebuiltFromTheDefaultsAndTheUsersOwnAreKept()
        {
            // This manager is dropped at once; it only has to exist before the row edits below.
            NewManager(new MapClass(), null, null);
            // Deletes one row, moves another row to order 20, and adds a row for layer 99, which
            // is not among the mine's layers.
            Sql("DELETE FROM UserLayerShowSetting WHERE UserID='" + User + "' AND LayerID=2");
            Sql("UPDATE UserLayerShowSetting SET LayerShowOrder=20 WHERE UserID='" + User + "' AND LayerID=3");
            Sql("INSERT INTO UserLayerShowSetting (UserID, LayerID, LayerShowOrder) VALUES ('" + User + "', 99, 1)");

            // The second manager reads the rows as edited.
            MapLayerManager mgr = NewManager(new MapClass(), null, null);

            Assert.Equal(11, mgr.CurUserLayerSettingList.Count);
            Assert.Equal((short)1, ((MapUserLayerInfo)mgr.CurUserLayerSettingList["C140100JTKM00_BOREHOLE"]).LayerShowOrder);
            Assert.Equal((short)20, ((MapUserLayerInfo)mgr.CurUserLayerSettingList["C140100JTKM00_SURFACEROAD"]).LayerShowOrder);
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM UserLayerShowSetting WHERE UserID='" + User + "' AND LayerID=99")));
            // the rebuilt settings are the defaults: public/private and shown in the trees as the mine's layer list says
            MapUserLayerInfo gas = (MapUserLayerInfo)mgr.CurUserLayerSettingList["C140100JTKM07_GASPOINT"];
            // These values come from the rebuilt row, so they follow the layer's defaults.
            Assert.False(gas.IsPublic);
            Assert.True(gas.LayermShowUIControl);
            Assert.Equal(100000, gas.LayerMinShowScale);
        }

        [Fact]
        public void AUserOfAnotherMineGetsThatMinesLayers()
        {
            NewManager(new MapClass(), null, null);
            // Adds a second login and one layer whose group and mine codes differ from the first
            // mine's.
            Sql("INSERT INTO DepartmentLoginInfo (LoginID, LoginName, GroupID, Name, IsUse, DeptCode, RegistDate, UseToDate) VALUES (N'user2', N'user2', N'G03', N'乙矿用户', 1, N'JTXY01', '2020-01-01 00:00:00', '2099-12-31 00:00:00')");
            Sql("INSERT INTO UserLayerInfo (LayerID, LayerEnName, LayerChName, LayerCustomName, LayerType, FeatureType, IsPublic, ShowUIControl, DataSetName, CoalSeamCode, RegionCode, GroupCode, MineCode) VALUES (20, N'C140100JTXY07_GASPOINT', N'瓦斯测点', N'GASPOINT', 1, 1, 0, 1, N'C140100JTXY07', N'07', N'140100', N'JT', N'XY')");
            try
            {
                // Three-argument constructor: no trees are given.
                MapLayerManager mgr = new MapLayerManager(SubSystemInfo.GetSubSystemInfo("MSRPEWS"), "user2", new MapClass());
                // The settings are keyed by layer name and hold only the other mine's single
                // layer.
                Assert.Equal(new object[] { "C140100JTXY07_GASPOINT" }, mgr.CurUserLayerSettingList.Keys.Cast<object>());
            }
            finally
            {
                // Each string is a table plus its key column, and appending "='user2'" completes
                // the DELETE. This also removes the rows the manager created for the second login.
                foreach (string row in new[] { "UserLayerShowSetting WHERE UserID", "UserOperModelSetting WHERE LOGINID", "DepartmentLoginInfo WHERE LoginID" })
                    Sql("DELETE FROM " + row + "='user2'");
                Sql("DELETE FROM UserLayerInfo WHERE LayerID=20");
            }
        }

        [Fact]
        public void TreeTicksAndMapVisibilityFollowEachOther()
        {
            IMap map = new MapClass();
            TreeView pub = new TreeView(), pri = new TreeView();
            MapLayerManager mgr = NewManager(map, pub, pri);
            Assert.True(mgr.LoadUserLayersToMainMap());

            // unticking a seam layer hides it alone
            TreeNode gas7 = Node(pri, "C140100JTKM07_GASPOINT");
            // The tick is changed first, and the manager is then passed the node that changed.
            gas7.Checked = false;
            Assert.True(mgr.UpdateLayerVisibleByUIOperate(true, gas7));
            Assert.False(Layer(map, "C140100JTKM07_GASPOINT").Visible);
            Assert.True(Layer(map, "C140100JTKM08_GASPOINT").Visible);
            // Once one child is unticked, its seam parent is unticked too, while the other seam's
            // layer stays visible.
            Assert.False(gas7.Parent.Checked);

            // unticking a group hides its layers
            TreeNode group = pub.Nodes[0];
            // Unticking the group node hides every layer of the public dataset and unticks each of
            // its children.
            group.Checked = false;
            Assert.True(mgr.UpdateLayerVisibleByUIOperate(true, group));
            Assert.All(FeatureLayers(map).Where(l => l.Name.StartsWith("C140100JTKM00")), l => Assert.False(l.Visible));
            Assert.All(group.Nodes.Cast<TreeNode>(), n => Assert.False(n.Checked));

            // a layer shown in the map ticks its node, in either tree
            Layer(map, "C140100JTKM07_GASPOINT").Visible = true;
            Layer(map, "C140100JTKM00_BOREHOLE").Visible = true;
            // The opposite direction: layer visibility set in the map is copied onto the tree
            // ticks.
            Assert.True(mgr.UpdateUIControlByMapCtrl());
            Assert.True(gas7.Checked);
            Assert.True(gas7.Parent.Checked);
            Assert.True(Node(pub, "C140100JTKM00_BOREHOLE").Checked);
            // One visible child re-ticks its seam parent, but the public group stays unticked.
            Assert.False(group.Checked);
        }

        [Fact]
        public void TheBasicModeSetsLayerVisibility()
        {
            // the mode's layers match whatever the case of the custom name, and a public base layer of the same name is another layer
            Sql("UPDATE UserLayerInfo SET LayerCustomName='GasPoint' WHERE LayerID IN (10,11)");
            Sql("INSERT INTO MapLayerBaseInfo (LayerCustomName, IsPublic, LayerChName, LayerType) VALUES (N'GASPOINT', 1, N'瓦斯测点', 1)");
            // Building a manager here makes the mode rows exist, so the next UPDATE can turn the
            // gas layers off in mode 1.
            NewManager(new MapClass(), null, null);
            Sql("UPDATE UserOperModelSetting SET LAYERVISIBLE=0 WHERE LOGINID='" + User + "' AND LayerName='GASPOINT' AND MODELID=1");
            try
            {
                IMap map = new MapClass();
                TreeView pub = new TreeView(), pri = new TreeView();
                MapLayerManager mgr = NewManager(map, pub, pri);
                Assert.True(mgr.LoadUserLayersToMainMap());

                Assert.False(Layer(map, "C140100JTKM07_GASPOINT").Visible);
                Assert.False(Layer(map, "C140100JTKM08_GASPOINT").Visible);
                Assert.False(Node(pri, "C140100JTKM08_GASPOINT").Checked);
                // Eleven layers less the two hidden gas layers gives nine.
                Assert.Equal(9, FeatureLayers(map).Count(l => l.Visible));

                // a tool of the mode in use changes nothing; an unknown tool is refused
                Assert.True(mgr.UpdateLayerVisibleByUserClick("T0001", false));
                // T0001 returns true and leaves the count at nine; T9999 returns false.
                Assert.False(mgr.UpdateLayerVisibleByUserClick("T9999", false));
                Assert.Equal(9, FeatureLayers(map).Count(l => l.Visible));
            }
            finally
            {
                // Restores the upper-case name, removes the public base layer and its mode rows,
                // and turns the gas layers back on in mode 1.
                Sql("UPDATE UserLayerInfo SET LayerCustomName='GASPOINT' WHERE LayerID IN (10,11)");
                Sql("DELETE FROM MapLayerBaseInfo WHERE LayerCustomName='GASPOINT' AND IsPublic=1");
                Sql("DELETE FROM UserOperModelSetting WHERE LayerName='GASPOINT' AND IsPublic=1");
                Sql("UPDATE UserOperModelSetting SET LAYERVISIBLE=1 WHERE LOGINID='" + User + "' AND LayerName='GASPOINT' AND MODELID=1");
            }
        }

        [Fact]
        public void SavedSettingsReachTheLayers()
        {
            NewManager(new MapClass(), null, null);
            Sql("UPDATE UserLayerInfo SET DefaultFilter='Name=''CurrentUserCode''' WHERE LayerID=3");
            try
            {
                // the user's settings of one layer are changed and saved, as the layer settings do
                MapUserLayerInfo info = new MapUserLayerInfo("C140100JTKM00_SURFACEROAD", User);
                UniqueValueRendererClass renderer = new UniqueValueRendererClass();
                renderer.set_Field(0, "Name");
                info.LayerRender = renderer;
                LabelEngineLayerPropertiesClass label = new LabelEngineLayerPropertiesClass();
                label.Expression = "[Name]";
                label.DisplayAnnotation = false;
                info.LayerLabelProp = label;
                info.LayerMaxShowScale = 10;
                info.LayerTransparency = 40;
                Assert.True(info.UpdateLayerInfoToSDE());

                // a new setting saved without a renderer is stored with the default one
                Sql("DELETE FROM UserLayerShowSetting WHERE UserID='" + User + "' AND LayerID=2");
                MapUserLayerInfo borehole = new MapUserLayerInfo();
                borehole.LoadUserLayerInfoFromParam(User, 2, "C140100JTKM00_BOREHOLE", "钻孔", "BOREHOLE", ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint,
                    ESRI.ArcGIS.Geodatabase.esriFeatureType.esriFTSimple, 1, 1, 5000, false, EnumRendererType.InvalidRenderer, null, null, null, true, true, true, "", 0);
                Assert.True(borehole.UpdateLayerInfoToSDE());
                Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM UserLayerShowSetting WHERE UserID='" + User + "' AND LayerID=2 AND LayerMinShowScale=5000 AND LayerRendererType=7 AND LayerRenderer IS NOT NULL")));
                // a stored setting whose renderer is lost gets the default renderer
                Sql("UPDATE UserLayerShowSetting SET LayerRenderer=NULL WHERE UserID='" + User + "' AND LayerID=4");

                IMap map = new MapClass();
                MapLayerManager mgr = NewManager(map, new TreeView(), new TreeView());
                Assert.True(mgr.LoadUserLayersToMainMap());

                IGeoFeatureLayer road = (IGeoFeatureLayer)Layer(map, "C140100JTKM00_SURFACEROAD");
                Assert.Equal("Name", ((IUniqueValueRenderer)road.Renderer).get_Field(0));
                Assert.Equal(10, road.MaximumScale);
                Assert.Equal(40, ((ILayerEffects)road).Transparency);
                Assert.Equal("NAME='user1'", ((IFeatureLayerDefinition2)road).DefinitionExpression);
                IAnnotateLayerProperties annotation; IElementCollection placed, unplaced;
                road.AnnotationProperties.QueryItem(0, out annotation, out placed, out unplaced);
                Assert.Equal("[Name]", ((ILabelEngineLayerProperties)annotation).Expression);
                Assert.False(road.DisplayAnnotation);
                // The ?? "" accepts either a null or an empty expression for a layer with no
                // filter.
                Assert.Equal("", ((IFeatureLayerDefinition2)Layer(map, "C140100JTKM00_BOREHOLE")).DefinitionExpression ?? "");
                Assert.Equal(5000, ((IGeoFeatureLayer)Layer(map, "C140100JTKM00_BOREHOLE")).MinimumScale);
                MapUserLayerInfo grid = (MapUserLayerInfo)mgr.CurUserLayerSettingList["C140100JTKM00_GRIDLINE"];
                Assert.NotNull(((ISimpleRenderer)grid.LayerRender).Symbol);
                // The map layer holds the very renderer object kept in the settings, not a copy.
                Assert.Same(grid.LayerRender, ((IGeoFeatureLayer)Layer(map, "C140100JTKM00_GRIDLINE")).Renderer);
            }
            finally
            {
                Sql("UPDATE UserLayerInfo SET DefaultFilter=NULL WHERE LayerID=3");
            }
        }

        [Fact]
        public void DatasetLoadsAndTheNavigationMapKeepTheShowOrder()
        {
            // All rows are cleared and then rebuilt by the next manager, so seven of them can be
            // marked for the navigation map.
            Sql("DELETE FROM UserLayerShowSetting WHERE UserID='" + User + "'");
            NewManager(new MapClass(), null, null);
            Sql("UPDATE UserLayerShowSetting SET ShowNavigate=1 WHERE UserID='" + User + "' AND LayerID IN (1,2,3,4,5,6,9)");
            IMap map = new MapClass();
            TreeView pub = new TreeView(), pri = new TreeView();
            MapLayerManager mgr = NewManager(map, pub, pri);

            // one seam's dataset: its layers, and a public tree with nothing in it
            Assert.True(mgr.LoadUserLayersToMainMap("msrp.sde.C140100JTKM07"));
            Assert.Equal(new[] { "C140100JTKM07_GASPOINT", "C140100JTKM07_MINESURROUNDPLANNING", "C140100JTKM07_ROADWAYSERVICE" }, FeatureLayers(map).Select(l => l.Name));
            Assert.Empty(pub.Nodes);
            Assert.Equal(3, pri.Nodes["C140100JTKM07"].Nodes.Count);
            Assert.True(pri.Nodes["C140100JTKM07"].Checked);

            // a list of datasets
            Assert.True(mgr.LoadUserLayersToMainMap(new List<string> { "MSRP.SDE.C140100JTKM08", "msrp.sde.c140100jtkm00" }));
            Assert.Equal(8, FeatureLayers(map).Count);
            Assert.Equal(ShowOrders(mgr, map).OrderBy(o => o), ShowOrders(mgr, map));
            // The seam 07 node is gone, so each load rebuilds the private tree from the datasets
            // it is given.
            Assert.Equal(new[] { "C140100JTKM08" }, pri.Nodes.Cast<TreeNode>().Select(n => n.Name));

            // the navigation map: the layers marked for it, in show order
            IMap nav = new MapClass();
            // The navigation map's layers carry display names rather than layer names, and the
            // seven marked layers appear in show order.
            Assert.True(mgr.LoadNeedLayerToNavigateMap(nav));
            Assert.Equal(new[] { "钻孔", "测量标注", "经纬网", "地面道路", "8号采区边界", "7号巷道", "矿区范围" },
                Enumerable.Range(0, nav.LayerCount).Select(i => nav.get_Layer(i).Name));

            // without trees the map is loaded the same way
            IMap map3 = new MapClass();
            // A manager built without trees loads all eleven layers just as one with trees does.
            MapLayerManager noTrees = new MapLayerManager(SubSystemInfo.GetSubSystemInfo("MSRPEWS"), User, map3);
            Assert.True(noTrees.LoadUserLayersToMainMap());
            Assert.Equal(11, FeatureLayers(map3).Count);
        }
    }
}
