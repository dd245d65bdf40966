/*
 * Drives the layer settings dialog through its own controls for user1, admin, the default profile
 * and a temporary user, checking the database, XML export files and map layers. Each test
 * registers a handler with Dialogs.WhenShown and then calls ManLayerInfoSetting. The handler
 * selects a user and a layer, sets grid items and raises the change event itself, clicks buttons,
 * closes the form, and stores what it reads in outer locals for later asserts. Nested dialogs are
 * answered by handlers registered just before the click that opens them.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxXtremePropertyGrid;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.MapControl;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.SystemConfig;
using XtremePropertyGrid;
using Xunit;

namespace MapLayerManagerLib.Tests
{
    public class LayerInfoSettingTests
    {
        /// <summary>
        /// Used both as the layer tree's node key and as the upper-cased map layer name, and found
        /// by exact match in both.
        /// </summary>
        private const string CLayer = "C140100JTKM00_SURFACEROAD";

        /// <summary>
        /// Each call builds a new map control and manager and loads the user's layers, so a second
        /// call within one test starts afresh.
        /// </summary>
        private static MapLayerManager LoadManager(string UserLoginID, out IMap pMap)
        {
            AxMapControl axMap = new AxMapControl();
            pMap = axMap.Map;
            MapLayerManager mgr = new MapLayerManager(SubSystemInfo.GetSubSystemInfo("MSRPEWS"), UserLoginID, pMap, new TreeView(), new TreeView());
            mgr.LoadUserLayersToMainMap();
            return mgr;
        }

        private static TreeNode Find(TreeView tvw, string Name)
        {
            // Nodes.Find matches node keys across the whole tree, children included; the first
            // match wins, and null leaves the tree with no selection.
            TreeNode[] found = tvw.Nodes.Find(Name, true);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>Selects the user, then the layer, as clicks in the two trees do.</summary>
        private static AxPropertyGrid SelectLayer(frmLayerInfoSetting f, string UserLoginID, string LayerName)
        {
            TreeView tvwUser = Dialogs.Field<TreeView>(f, "tvwUserInfo");
            // User nodes are keyed with a "U" prefix, e.g. "Uuser1"; setting SelectedNode raises
            // AfterSelect as a click would.
            tvwUser.SelectedNode = Find(tvwUser, "U" + UserLoginID);
            TreeView tvwLayer = Dialogs.Field<TreeView>(f, "tvwLayerInfo");
            tvwLayer.SelectedNode = Find(tvwLayer, LayerName);
            return Dialogs.Field<AxPropertyGrid>(f, "LayerPropGrid");
        }

        private static void SetItem(AxPropertyGrid grid, string Caption, object Value)
        {
            PropertyGridItem item = grid.FindItem(Caption);
            item.Value = Value;
            // Raises ValueChanged with the changed item after setting it, so the form reacts as it
            // would to an edit typed into the grid.
            grid.RaiseOnValueChanged(grid, new _DPropertyGridEvents_ValueChangedEvent(item));
        }

        private static object Scalar(string Sql, string UserID, string LayerName)
        {
            // Each read opens its own connection, so values come from the database and not from
            // the dialog's objects; ExecuteScalar gives the first column of the first row, or null
            // when no row matches.
            using (SqlConnection con = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                SqlCommand cmd = new SqlCommand(Sql, con);
                cmd.Parameters.AddWithValue("@UserID", UserID);
                cmd.Parameters.AddWithValue("@LayerEnName", LayerName);
                con.Open();
                return cmd.ExecuteScalar();
            }
        }

        private static IFeatureLayer FindMapLayer(IMap pMap, string LayerName)
        {
            for (int i = 0; i < pMap.LayerCount; i++)
                if (pMap.get_Layer(i).Name.ToUpper() == LayerName) return (IFeatureLayer)pMap.get_Layer(i);
            return null;
        }

        /// <summary>Answers the next file dialog with this path, as typing it and pressing Save/Open does.</summary>
        private static void WhenFileDialogShown(string FileName)
        {
            // A null FileName clicks Cancel; otherwise the path is typed into the name box and the
            // Open/Save button is clicked, with the FileDialog read from the form's owner field.
            Action<Form> drive = d =>
            {
                FileDialog fd = Dialogs.Field<FileDialog>(d, "owner");
                if (FileName == null) { Dialogs.Field<Button>(fd, "cancelButton").PerformClick(); return; }
                Dialogs.Field<ComboBox>(fd, "fileNameComboBox").Text = FileName;
                Dialogs.Field<Button>(fd, "openSaveButton").PerformClick();
            };
            // The dialog form type is non-public, so it is fetched by reflection and WhenShown is
            // invoked through MakeGenericMethod.
            Type tDialogForm = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic);
            typeof(Dialogs).GetMethod("WhenShown").MakeGenericMethod(tDialogForm).Invoke(null, new object[] { drive });
        }

        /// <summary>Answers the next message boxes in turn, as clicking their buttons does.</summary>
        private static void AnswerMessageBoxes(params DialogResult[] Answers)
        {
            // With no answers left nothing is registered, which ends the chain.
            if (Answers.Length == 0) return;
            Action<Form> answer = b =>
            {
                // The handler for the next box is registered before this one is answered, so (No,
                // OK, Yes) answers the first box No, the second OK and the third Yes.
                AnswerMessageBoxes(Answers.Skip(1).ToArray());
                b.DialogResult = Answers[0];
            };
            Type tBox = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
            typeof(Dialogs).GetMethod("WhenShown").MakeGenericMethod(tBox).Invoke(null, new object[] { answer });
        }

        /// <summary>
        /// {0} takes the column to read from UserLayerShowSetting; the join picks the given user's
        /// row for the layer whose LayerEnName matches, both bound as parameters in Scalar.
        /// </summary>
        private const string CUserColumns = "SELECT B.{0} FROM UserLayerShowSetting B, UserLayerInfo A WHERE A.LayerID=B.LayerID AND B.UserID=@UserID AND A.LayerEnName=@LayerEnName";

        /// <summary>
        /// Runs two sessions: the first saves scale and transparency and checks the database; the
        /// second, on a newly loaded map, checks that the grid shows them and that Apply puts them
        /// on the layer together with a new minimum scale.
        /// </summary>
        [Fact]
        public void SavedScaleAndTransparencyComeBackAndReachTheMap()
        {
            IMap pMap;
            MapLayerManager mgr = LoadManager("user1", out pMap);
            Dialogs.WhenShown<frmLayerInfoSetting>(f =>
            {
                AxPropertyGrid grid = SelectLayer(f, "user1", CLayer);
                SetItem(grid, "图层最大显示比例", 1500.0);
                SetItem(grid, "图层透明度", 40.0);
                Dialogs.Click(f, "btnSaveExit");
                f.Close();
            });
            frmLayerInfoSetting.ManLayerInfoSetting("user1", pMap, mgr);
            // Scale is compared as decimal and transparency as int, whatever numeric type the
            // column returns.
            Assert.Equal(1500m, Convert.ToDecimal(Scalar(string.Format(CUserColumns, "LayerMaxShowScale"), "user1", CLayer)));
            Assert.Equal(40, Convert.ToInt32(Scalar(string.Format(CUserColumns, "LayerTransparency"), "user1", CLayer)));

            // Reopened on a fresh start: the grid shows the saved values; Apply puts them on the map.
            double shownMax = 0, shownTrans = 0;
            mgr = LoadManager("user1", out pMap);
            Dialogs.WhenShown<frmLayerInfoSetting>(f =>
            {
                AxPropertyGrid grid = SelectLayer(f, "user1", CLayer);
                shownMax = (double)grid.FindItem("图层最大显示比例").Value;
                shownTrans = (double)grid.FindItem("图层透明度").Value;
                SetItem(grid, "图层最小显示比例", 90000.0);
                // Apply, not save: the 90000 minimum scale is checked on the map layer only.
                Dialogs.Click(f, "btnApplay");
                f.Close();
            });
            frmLayerInfoSetting.ManLayerInfoSetting("user1", pMap, mgr);
            Assert.Equal(1500.0, shownMax);
            Assert.Equal(40.0, shownTrans);
            IFeatureLayer pLayer = FindMapLayer(pMap, CLayer);
            Assert.Equal(1500.0, pLayer.MaximumScale);
            Assert.Equal(90000.0, pLayer.MinimumScale);
            Assert.Equal(40, ((ILayerEffects)pLayer).Transparency);
        }

        /// <summary>
        /// Saves transparency alone on a base and a user setting and rereads both through new
        /// objects; the old values are kept and written back in finally.
        /// </summary>
        [Fact]
        public void ATransparencyChangeAloneIsSaved()
        {
            IMap pMap;
            LoadManager("user1", out pMap);
            MapBaseLayerInfo baseInfo = new MapBaseLayerInfo("BOREHOLE");
            MapUserLayerInfo userInfo = new MapUserLayerInfo(CLayer, "user1");
            int[] old = { baseInfo.LayerTransparency, userInfo.LayerTransparency };
            try
            {
                baseInfo.LayerTransparency = 35;
                userInfo.LayerTransparency = 45;
                Assert.True(baseInfo.UpdateLayerInfoToSDE());
                Assert.True(userInfo.UpdateLayerInfoToSDE());
                Assert.Equal(35, new MapBaseLayerInfo("BOREHOLE").LayerTransparency);
                Assert.Equal(45, new MapUserLayerInfo(CLayer, "user1").LayerTransparency);
                // the default user's own login reads the default settings
                Assert.Equal(35, new MapUserLayerInfo("C140100JTKM00_BOREHOLE", MapLayerDBUtil.GetDefaultUserLoginID()).LayerTransparency);
            }
            finally
            {
                baseInfo.LayerTransparency = old[0];
                baseInfo.UpdateLayerInfoToSDE();
                userInfo.LayerTransparency = old[1];
                userInfo.UpdateLayerInfoToSDE();
            }
        }

        /// <summary>
        /// Opens the order dialog from the grid's in-place button, checks each move of the third
        /// row, then puts the row selected on opening at the top and saves.
        /// </summary>
        [Fact]
        public void OrderDialogsNewOrderIsSaved()
        {
            IMap pMap;
            MapLayerManager mgr = LoadManager("user1", out pMap);
            string[] moved = new string[3];
            Dialogs.WhenShown<frmLayerInfoSetting>(f =>
            {
                AxPropertyGrid grid = SelectLayer(f, "user1", CLayer);
                Dialogs.WhenShown<frmLayerOrderSetting>(o =>
                {
                    // the third row moved down one row, up one row again, then to the bottom
                    ListView lvw = Dialogs.Field<ListView>(o, "lvwLayerInfo");
                    // The row selected when the dialog opens; moved to the top at the end, it is
                    // expected to be CLayer's row, saved with LayerShowOrder 0.
                    ListViewItem picked = lvw.SelectedItems[0];
                    string third = lvw.Items[2].Tag.ToString();
                    lvw.Items[2].Selected = true;
                    Dialogs.Click(o, "btnMoveDown");
                    // Each step stores its word only if the third row's Tag sits where the move
                    // should put it, so the final assert shows which move failed.
                    moved[0] = lvw.Items[3].Tag.ToString() == third ? "down" : "";
                    lvw.Items[3].Selected = true;
                    Dialogs.Click(o, "btnMoveUp");
                    moved[1] = lvw.Items[2].Tag.ToString() == third ? "up" : "";
                    Dialogs.Click(o, "btnMoveBottom");
                    moved[2] = lvw.Items[lvw.Items.Count - 1].Tag.ToString() == third ? "bottom" : "";
                    picked.Selected = true;
                    Dialogs.Click(o, "btnMoveTop");
                    Dialogs.Click(o, "btnOK");
                });
                PropertyGridItem item = grid.FindItem("图层显示顺序");
                // Raising InplaceButtonDown on this item opens the order dialog whose handler is
                // registered just above.
                grid.RaiseOnInplaceButtonDown(grid, new _DPropertyGridEvents_InplaceButtonDownEvent(item));
                Dialogs.Click(f, "btnSaveExit");
                f.Close();
            });
            frmLayerInfoSetting.ManLayerInfoSetting("user1", pMap, mgr);
            Assert.Equal(0, Convert.ToInt32(Scalar(string.Format(CUserColumns, "LayerShowOrder"), "user1", CLayer)));
            Assert.Equal(new[] { "down", "up", "bottom" }, moved);
        }

        /// <summary>
        /// As admin, saves a new scale on the default profile's SURFACEROAD_1 and copies that
        /// profile to user1 through the user selector; the value must reach both the database and
        /// user1's grid.
        /// </summary>
        [Fact]
        public void CopyFromTheDefaultProfileReachesTheUser()
        {
            IMap pMap;
            MapLayerManager mgr = LoadManager("admin", out pMap);
            double shownMax = 0;
            Dialogs.WhenShown<frmLayerInfoSetting>(f =>
            {
                // user1's settings are shown once, then the default profile gets a new scale
                SelectLayer(f, "user1", CLayer);
                AxPropertyGrid grid = SelectLayer(f, "default", "SURFACEROAD_1");
                SetItem(grid, "图层最大显示比例", 7777.0);
                Dialogs.Click(f, "btnSaveExit");
                // The selector handler picks user1 and confirms; it is registered before the menu
                // click that opens the selector.
                Dialogs.WhenShown<frmUserSelector>(u =>
                {
                    TreeView tvw = Dialogs.Field<TreeView>(u, "tvwUserInfo");
                    tvw.SelectedNode = Find(tvw, "Uuser1");
                    Dialogs.Click(u, "CmdOK");
                });
                Dialogs.Field<ToolStripMenuItem>(f, "ctxUserCurUserSettingToOtherOne").PerformClick();
                grid = SelectLayer(f, "user1", CLayer);
                // Read without reopening the dialog, so the copy must already show in the form.
                shownMax = (double)grid.FindItem("图层最大显示比例").Value;
                f.Close();
            });
            frmLayerInfoSetting.ManLayerInfoSetting("admin", pMap, mgr);
            Assert.Equal(7777m, Convert.ToDecimal(Scalar(string.Format(CUserColumns, "LayerMaxShowScale"), "user1", CLayer)));
            Assert.Equal(7777.0, shownMax);
        }

        /// <summary>
        /// Adds a new login user2; selecting it brings up three message boxes, and after they are
        /// answered the settings rows for user2 must exist.
        /// </summary>
        [Fact]
        public void SettingsGeneratedForTheSelectedUserAfterAFailedLoad()
        {
            IMap pMap;
            MapLayerManager mgr = LoadManager("admin", out pMap);
            using (SqlConnection con = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                con.Open();
                new SqlCommand("INSERT INTO DepartmentLoginInfo (LoginID, LoginName, GroupID, EmployeeCode, Name, IsUse, DeptCode, RegistDate, UseToDate) VALUES (N'user2', N'user2', N'G03', N'E0002', N'新用户', 1, N'JTKM01', '2020-01-01 00:00:00', '2099-12-31 00:00:00')", con).ExecuteNonQuery();
            }
            try
            {
                Dialogs.WhenShown<frmLayerInfoSetting>(f =>
                {
                    // not now; then the layer fails to load, and now yes
                    AnswerMessageBoxes(DialogResult.No, DialogResult.OK, DialogResult.Yes);
                    SelectLayer(f, "user2", CLayer);
                    f.Close();
                });
                frmLayerInfoSetting.ManLayerInfoSetting("admin", pMap, mgr);
                // A LayerID for user2 and CLayer shows that the settings were generated.
                Assert.NotNull(Scalar(string.Format(CUserColumns, "LayerID"), "user2", CLayer));
            }
            finally
            {
                using (SqlConnection con = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    con.Open();
                    // Deletes the generated settings rows, then the login row inserted above.
                    new SqlCommand("DELETE FROM UserLayerShowSetting WHERE UserID='user2'; DELETE FROM DepartmentLoginInfo WHERE LoginID='user2'", con).ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void LayerSettingCopiedToTheOtherSeamArrives()
        {
            // Settings saved on the 07 layer are copied through the seam selector to the seam
            // listed as 8号煤; the 08 layer must then hold them in the database and on the map.
            const string CSeam07 = "C140100JTKM07_GASPOINT", CSeam08 = "C140100JTKM08_GASPOINT";
            IMap pMap;
            MapLayerManager mgr = LoadManager("user1", out pMap);
            Dialogs.WhenShown<frmLayerInfoSetting>(f =>
            {
                AxPropertyGrid grid = SelectLayer(f, "user1", CSeam07);
                SetItem(grid, "图层最大显示比例", 2500.0);
                SetItem(grid, "图层透明度", 30.0);
                Dialogs.Click(f, "btnSaveExit");
                Dialogs.WhenShown<frmCoalSeamSelector>(s =>
                {
                    ListBox lst = Dialogs.Field<ListBox>(s, "lstCoalSeam");
                    // FindString returns the first item starting with the text, or -1 when none
                    // does.
                    lst.SelectedIndex = lst.FindString("8号煤");
                    Dialogs.Click(s, "CmdOK");
                });
                Dialogs.Field<ToolStripMenuItem>(f, "ctxUseCurLayerSettingToOtherOne").PerformClick();
                f.Close();
            });
            frmLayerInfoSetting.ManLayerInfoSetting("user1", pMap, mgr);
            Assert.Equal(2500m, Convert.ToDecimal(Scalar(string.Format(CUserColumns, "LayerMaxShowScale"), "user1", CSeam08)));
            Assert.Equal(30, Convert.ToInt32(Scalar(string.Format(CUserColumns, "LayerTransparency"), "user1", CSeam08)));
            Assert.Equal(2500.0, FindMapLayer(pMap, CSeam08).MaximumScale);
        }

        /// <summary>
        /// Like Scalar but without parameters, for the fixed queries on DefaultUserLayerSetting.
        /// </summary>
        private static object Exec(string Sql)
        {
            using (SqlConnection con = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                con.Open();
                return new SqlCommand(Sql, con).ExecuteScalar();
            }
        }

        [Fact]
        public void UserSettingsSurviveAnXmlRoundTrip()
        {
            const string CBorehole = "C140100JTKM00_BOREHOLE";
            // A Guid in the temp file name keeps runs from sharing a file; the file is deleted
            // after the checks.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "user-layer-settings-" + Guid.NewGuid().ToString("N") + ".xml");
            IMap pMap;
            MapLayerManager mgr = LoadManager("user1", out pMap);
            // The two start unequal, so the final assert fails if the handler never ran or no
            // imported setting was found.
            int fieldsBefore = -1, fieldsAfter = -2;
            Dialogs.WhenShown<frmLayerInfoSetting>(f =>
            {
                AxPropertyGrid grid = SelectLayer(f, "user1", CBorehole);
                SetItem(grid, "图层最大显示比例", 1234567.8);
                Dialogs.Click(f, "btnSaveExit");
                // Field count of the in-memory setting, keyed by layer name, before export, to
                // compare with the count after import.
                fieldsBefore = ((MapUserLayerInfo)Dialogs.Field<System.Collections.Specialized.ListDictionary>(f, "m_SelectUserLayerSetting")[CBorehole]).LayerFieldsInfo.Count;
                WhenFileDialogShown(file);
                // Exports with 1234567.8 saved; the 4444 saved next is replaced by importing this
                // file and saving again.
                Dialogs.Field<ToolStripMenuItem>(f, "ctmExportUserSetting").PerformClick();
                SetItem(grid, "图层最大显示比例", 4444.0);
                Dialogs.Click(f, "btnSaveExit");
                WhenFileDialogShown(file);
                Dialogs.Field<ToolStripMenuItem>(f, "ctmImportUserSetting").PerformClick();
                Dialogs.Click(f, "btnSaveExit");
                MapUserLayerInfo imported = (MapUserLayerInfo)Dialogs.Field<System.Collections.Specialized.ListDictionary>(f, "m_SelectUserLayerSetting")[CBorehole];
                if (imported != null) fieldsAfter = imported.LayerFieldsInfo.Count;
                f.Close();
            });
            frmLayerInfoSetting.ManLayerInfoSetting("user1", pMap, mgr);
            // a file with a broken value imports nothing
            System.IO.File.WriteAllText(file, System.IO.File.ReadAllText(file).Replace("<LayerID>", "<LayerID>x"));
            Assert.Equal(0, XmlUserLayerSettingUtil.GetXlmUserLayerSettingCollectionFromXML(file).Count);
            System.IO.File.Delete(file);
            Assert.Equal(fieldsBefore, fieldsAfter);
            // The imported value, not the 4444 saved after export, is what the database holds.
            Assert.Equal(1234567.8m, Convert.ToDecimal(Scalar(string.Format(CUserColumns, "LayerMaxShowScale"), "user1", CBorehole)));
        }

        [Fact]
        public void DefaultSettingsSurviveAnXmlRoundTrip()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "default-layer-settings-" + Guid.NewGuid().ToString("N") + ".xml");
            IMap pMap;
            MapLayerManager mgr = LoadManager("admin", out pMap);
            // Reads one column of the default profile row for GRIDLINE.
            const string CDefault = "SELECT {0} FROM DefaultUserLayerSetting WHERE LayerCustomName='GRIDLINE'";
            object[] saved = null;
            Dialogs.WhenShown<frmLayerInfoSetting>(f =>
            {
                // The default profile is selected through the "default" user node.
                AxPropertyGrid grid = SelectLayer(f, "default", "GRIDLINE_1");
                SetItem(grid, "图层最大显示比例", 5555.0);
                SetItem(grid, "是否在导航图上显示", "是");
                // a layer without a Name field gets a unique-value renderer on its OBJECTID
                SetItem(grid, "渲染对象类型", "唯一值渲染对象");
                Dialogs.Click(f, "btnSaveExit");
                WhenFileDialogShown(file);
                Dialogs.Field<ToolStripMenuItem>(f, "ctmExportDefaultSetting").PerformClick();
                SetItem(grid, "图层最大显示比例", 6666.0);
                SetItem(grid, "是否在导航图上显示", "否");
                Dialogs.Click(f, "btnSaveExit");
                WhenFileDialogShown(file);
                // Importing brings back 5555, 是 and the unique-value renderer over the 6666 and 否
                // saved after export.
                Dialogs.Field<ToolStripMenuItem>(f, "ctmImportDefaultSetting").PerformClick();
                Dialogs.Click(f, "btnSaveExit");
                // Read right after the import is saved, before the cleanup below overwrites the
                // navigation flag and renderer.
                saved = new[] { Exec(string.Format(CDefault, "DefaultLayerMaxShowScale")), Exec(string.Format(CDefault, "DefaultShowNavigate")),
                    Exec(string.Format(CDefault, "DefaultLayerRendererType")), Exec(string.Format(CDefault, "DefaultLayerRenderer")) };
                // the default profile is put back as the users made from it expect it
                SetItem(grid, "是否在导航图上显示", "否");
                SetItem(grid, "渲染对象类型", "简单渲染对象");
                Dialogs.Click(f, "btnSaveExit");
                f.Close();
            });
            frmLayerInfoSetting.ManLayerInfoSetting("admin", pMap, mgr);
            // The same unreadable-entry check as for the user file, here on LayerShowOrder.
            System.IO.File.WriteAllText(file, System.IO.File.ReadAllText(file).Replace("<LayerShowOrder>", "<LayerShowOrder>x"));
            Assert.Equal(0, XmlBaseLayerSettingUtil.GetXmlBaseLayerSettingCollectionFromXML(file).Count);
            System.IO.File.Delete(file);
            Assert.Equal(5555m, Convert.ToDecimal(saved[0]));
            Assert.True(Convert.ToBoolean(saved[1]));
            // The renderer type is stored as the enum's int value, and the renderer itself as a
            // byte array.
            Assert.Equal((int)EnumRendererType.UniqueValueRenderer, Convert.ToInt32(saved[2]));
            Assert.NotNull(saved[3] as byte[]);
        }
    }
}
