/*
 * Exercises the operate-mode definition dialog and the layer-visibility dialog end to end against
 * the SDE database named by MSRPBaseConfig. It drives each form's private handlers and fields
 * through the Dialogs helper instead of real mouse input. Small helpers wrap the repeated steps of
 * adding, selecting or deleting a mode row, clicking a user and ticking a layer node, while Scalar
 * and Execute read and write the tables directly to check what the forms stored. Most tests set up
 * a Dialogs.WhenShown callback and then call the static entry point that opens the form, asserting
 * on its bool result, the stored rows and the map's layer visibility. Tests that change shared
 * rows for fixed logins such as admin and user1 put them back in finally blocks.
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
    public class OperateModelTests
    {
        /// <summary>
        /// Opens a fresh connection for each call and returns the first column of the first row, or
        /// null when the statement yields no rows; ExecuteScalar has already produced the value, so
        /// disposing the connection before returning is harmless.
        /// </summary>
        private static object Scalar(string Sql)
        {
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                return new SqlCommand(Sql, conn).ExecuteScalar();
            }
        }

        /// <summary>
        /// INSERT, UPDATE and DELETE still run under ExecuteScalar, which returns null for them, so
        /// the result is simply dropped.
        /// </summary>
        private static void Execute(string Sql)
        {
            Scalar(Sql);
        }

        /// <summary>
        /// Renders each mode row as "ID=name", with the item text as the mode ID and the second
        /// sub-item as the name, e.g. "14=模式C"; callers split on '=' or match the whole string.
        /// </summary>
        private static List<string> ModeTexts(Form frm)
        {
            return Dialogs.Field<ListView>(frm, "lvwModelInfo").Items.Cast<ListViewItem>()
                .Select(i => i.Text + "=" + i.SubItems[1].Text).ToList();
        }

        // Adds a mode as the admin does: context menu 添加操作模式, a name typed into the grid, the grid left.
        private static string AddMode(Form frm, string Name)
        {
            Dialogs.Call(frm, "ctxAddModel_Click", frm, EventArgs.Empty);
            PropertyGrid grid = Dialogs.Field<PropertyGrid>(frm, "propGridModel");
            // The ID is read from the same ProInfo object the grid edits, so it is the ID the grid
            // offered before the name was committed.
            ProInfo info = (ProInfo)grid.SelectedObject;
            info.SetModeName = Name;
            // Calling the grid's Leave handler stands in for focus moving off the grid, which is
            // the point at which the tests expect the typed name to be taken.
            Dialogs.Call(frm, "ProGridModel_Leave", grid, EventArgs.Empty);
            return info.GetModeID;
        }

        private static void SelectMode(Form frm, string ModeName)
        {
            ListView lvw = Dialogs.Field<ListView>(frm, "lvwModelInfo");
            // First throws if no row carries that name, so a missing mode fails at selection;
            // setting Selected raises no Click, hence the explicit handler call.
            lvw.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == ModeName).Selected = true;
            Dialogs.Call(frm, "lvwModelInfo_Click", lvw, EventArgs.Empty);
        }

        private static void DeleteMode(Form frm, string ModeName)
        {
            ListView lvw = Dialogs.Field<ListView>(frm, "lvwModelInfo");
            // The delete handler acts on the selected row, so the row is selected first; the form
            // itself is passed as sender, as for a context-menu click.
            lvw.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == ModeName).Selected = true;
            Dialogs.Call(frm, "ctxDeleteModel_Click", frm, EventArgs.Empty);
        }

        /// <summary>
        /// Builds an empty map and a MapLayerManager for subsystem "MSRPEWS" with throwaway tree
        /// views, then loads the login's layers into the map; tests keep the manager to hand to
        /// frmLayerVisibleSetting and to call UpdateLayerVisibleByUserClick.
        /// </summary>
        private static IMap LoadMap(string UserLoginID, out MapLayerManager Manager)
        {
            IMap pMap = new MapClass();
            Manager = new MapLayerManager(SubSystemInfo.GetSubSystemInfo("MSRPEWS"), UserLoginID, pMap, new TreeView(), new TreeView());
            Manager.LoadUserLayersToMainMap();
            return pMap;
        }

        /// <summary>
        /// Returns the visibility of the first layer whose name matches exactly, and throws
        /// ArgumentException naming the layer when none does, so a renamed layer fails the test
        /// instead of reading as hidden.
        /// </summary>
        private static bool Visible(IMap pMap, string LayerName)
        {
            for (int i = 0; i < pMap.LayerCount; i++)
                if (pMap.get_Layer(i).Name == LayerName)
                    return pMap.get_Layer(i).Visible;
            throw new ArgumentException(LayerName);
        }

        private static object UserVisible(string LoginID, int ModelID, string LayerName)
        {
            // Gives the stored LAYERVISIBLE for one login, mode and bare layer name such as
            // "GASPOINT", or null when no row exists; the tests compare it with true or false. Map
            // layers carry a prefix such as "C140100JTKM07_", the table does not.
            return Scalar("SELECT LAYERVISIBLE FROM UserOperModelSetting WHERE LOGINID='" + LoginID + "' AND MODELID=" + ModelID + " AND LayerName='" + LayerName + "'");
        }

        // Clicks a user's node in the visibility dialog's department/user tree.
        private static void ClickUser(Form frm, string UserLoginID)
        {
            TreeView users = Dialogs.Field<TreeView>(frm, "tvwUserInfo");
            // Find with searchAllChildren set matches node keys at any depth; indexing [0] throws
            // when the login is not in the tree.
            TreeNode node = users.Nodes.Find(UserLoginID, true)[0];
            users.SelectedNode = node;
            // Setting SelectedNode raises no NodeMouseClick, so the handler is called with a
            // synthetic single left click at (0,0).
            Dialogs.Call(frm, "tvwUserInfo_NodeMouseClick", users, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        private static void Tick(Form frm, string NodeName, bool Checked)
        {
            // Setting Checked raises the TreeView's BeforeCheck and AfterCheck events, so handlers
            // the form attaches there run as they would for a user's tick.
            Dialogs.Field<TreeView>(frm, "tvwLayerInfo").Nodes.Find(NodeName, true)[0].Checked = Checked;
        }

        [Fact]
        public void AdminDefinesAModeWithTwoTools()
        {
            try
            {
                // The callback is set up first; the form is only opened by ManOperateModel below.
                Dialogs.WhenShown<frmOperateModelDefine>(frm =>
                {
                    AddMode(frm, "量测模式");
                    TreeView tvw = Dialogs.Field<TreeView>(frm, "tvwToolFuncInfo");
                    // Only the direct children of the first root node are scanned; both tool nodes
                    // are expected at that level.
                    foreach (TreeNode node in tvw.Nodes[0].Nodes)
                        if (node.Name == "MapIdentifyTool" || node.Name == "MapMeasureTool")
                            node.Checked = true;
                    Dialogs.Click(frm, "btnSaveExit");
                });
                // ManOperateModel returns true after the dialog is closed with btnSaveExit, and
                // false after btnCancel.
                Assert.True(frmOperateModelDefine.ManOperateModel("admin"));

                List<string> modes = null, tools = null;
                Dialogs.WhenShown<frmOperateModelDefine>(frm =>
                {
                    modes = ModeTexts(frm);
                    SelectMode(frm, "量测模式");
                    tools = Dialogs.Field<ListView>(frm, "LvwModelDetail").Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                    Dialogs.Click(frm, "btnCancel");
                });
                Assert.False(frmOperateModelDefine.ManOperateModel("admin"));
                Assert.Contains("量测模式", modes.Select(m => m.Split('=')[1]));
                // The two ticked tools appear in the detail list as codes T0003 and T0004; sorting
                // keeps the check independent of list order.
                Assert.Equal(new[] { "T0003", "T0004" }, tools.OrderBy(t => t).ToArray());

                // A tool unticked leaves the mode, also when the mode lists a tool the library no longer has.
                Execute("INSERT INTO OperateModelFuncItem (MODELID, MENUID) SELECT MODELID, N'T0000' FROM OperateModelDefine WHERE MODELNAME=N'量测模式'");
                Dialogs.WhenShown<frmOperateModelDefine>(frm =>
                {
                    SelectMode(frm, "量测模式");
                    Dialogs.Field<TreeView>(frm, "tvwToolFuncInfo").Nodes.Find("MapIdentifyTool", true)[0].Checked = false;
                    Dialogs.Click(frm, "btnSaveExit");
                });
                Assert.True(frmOperateModelDefine.ManOperateModel("admin"));
                // Only T0004 is expected: the unticked MapIdentifyTool and the injected T0000 must
                // both have left the mode.
                Assert.Equal("T0004", Scalar("SELECT MENUID FROM OperateModelFuncItem WHERE MODELID IN (SELECT MODELID FROM OperateModelDefine WHERE MODELNAME=N'量测模式')"));
            }
            finally
            {
                // Function rows are deleted first because they are found through the mode name in
                // OperateModelDefine; removing the mode first would leave them unmatched.
                Execute("DELETE FROM OperateModelFuncItem WHERE MODELID IN (SELECT MODELID FROM OperateModelDefine WHERE MODELNAME=N'量测模式')");
                Execute("DELETE FROM OperateModelDefine WHERE MODELNAME=N'量测模式'");
            }
        }

        [Fact]
        public void ModeIDsStayUniqueAfterADelete()
        {
            // With a shown host form, ManOperateModel opens the dialog modelessly and returns, so
            // the test drives it directly; Single() also proves only one instance is open.
            using (Form host = new Form())
            try
            {
                host.Show();
                frmOperateModelDefine.ManOperateModel("admin", host);
                Form frm = Application.OpenForms.OfType<frmOperateModelDefine>().Single();
                string idA = AddMode(frm, "模式A");
                string idB = AddMode(frm, "模式B");
                DeleteMode(frm, "模式A");
                string idC = AddMode(frm, "模式C");
                // The ID the grid offers is the ID the mode gets: one above the largest.
                Assert.Equal((Convert.ToInt32(idB) + 1).ToString(), idC);
                Assert.Contains(idC + "=模式C", ModeTexts(frm));
                Assert.Equal("模式C", Scalar("SELECT MODELNAME FROM OperateModelDefine WHERE MODELID=" + idC));
                Assert.Equal("模式B", Scalar("SELECT MODELNAME FROM OperateModelDefine WHERE MODELID=" + idB));
                // Both remaining modes are removed through the dialog; the finally block also
                // deletes by name in case an assertion stopped the test early.
                DeleteMode(frm, "模式B");
                DeleteMode(frm, "模式C");
                // The modeless dialog closes on 确定.
                Dialogs.Click(frm, "btnSaveExit");
                Assert.Empty(Application.OpenForms.OfType<frmOperateModelDefine>());
            }
            finally
            {
                // OpenForms is copied with ToList because closing a form removes it from that
                // collection mid-loop.
                foreach (Form frm in Application.OpenForms.OfType<frmOperateModelDefine>().ToList())
                    frm.Close();
                Execute("DELETE FROM OperateModelDefine WHERE MODELNAME IN (N'模式A', N'模式B', N'模式C')");
            }
        }

        [Fact]
        public void OnlyAdministratorsDefineModes()
        {
            string message = null;
            // The refusal is a message box; other tests may leave forms of their own open.
            Dialogs.WhenShown<Form>(f =>
            {
                // Only visible forms titled "系统提示" are treated as the message box; its title is
                // captured as proof it appeared.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(b => b.Visible && b.Text == "系统提示").ToList())
                {
                    message = box.Text;
                    box.Close();
                }
            });
            // A non-admin login is refused, so ManOperateModel returns false without any save.
            Assert.False(frmOperateModelDefine.ManOperateModel("user1"));
            Assert.Equal("系统提示", message);
        }

        [Fact]
        public void UserHidesALayerInTheBasicMode()
        {
            MapLayerManager mgr;
            IMap pMap = LoadMap("user1", out mgr);
            try
            {
                // The layer starts visible, so the later hidden state comes from this test's
                // untick.
                Assert.True(Visible(pMap, "C140100JTKM07_ROADWAYSERVICE"));
                Dialogs.WhenShown<frmLayerVisibleSetting>(frm =>
                {
                    ClickUser(frm, "user1");
                    Tick(frm, "ROADWAYSERVICE0", false);
                    Dialogs.Click(frm, "btnSaveExit");
                });
                // The dialog returns true only because it was closed with btnSaveExit.
                Assert.True(frmLayerVisibleSetting.ManLayerVisibleSetting("user1", mgr));
                // The basic mode is MODELID 1 in UserOperModelSetting; its row for ROADWAYSERVICE
                // must now read false.
                Assert.Equal(false, UserVisible("user1", 1, "ROADWAYSERVICE"));
                Assert.False(Visible(pMap, "C140100JTKM07_ROADWAYSERVICE"));
                // One unticked node hides every map layer with that layer name, here under both
                // the JTKM07 and JTKM08 prefixes, while other layers stay visible.
                Assert.False(Visible(pMap, "C140100JTKM08_ROADWAYSERVICE"));
                Assert.True(Visible(pMap, "C140100JTKM07_GASPOINT"));
            }
            finally
            {
                // Every mode-1 layer for user1 is reset to visible, not just the one this test
                // changed.
                Execute("UPDATE UserOperModelSetting SET LAYERVISIBLE=1 WHERE LOGINID='user1' AND MODELID=1");
            }
        }

        // Moves the login into a new department for the body, then back to JTKM01.
        private static void InNewDepartment(string LoginID, string DeptCode, Action Body)
        {
            // The new department is created first so the login can be pointed at it in the next
            // statement.
            Execute("INSERT INTO DepartmentInfo (DeptCode, DeptName, DeptAdminID, Leader) VALUES (N'" + DeptCode + "', N'测量队', N'admin', N'赵工')");
            Execute("UPDATE DepartmentLoginInfo SET DeptCode='" + DeptCode + "' WHERE LoginID='" + LoginID + "'");
            try
            {
                Body();
            }
            finally
            {
                // The login is always put back into JTKM01, so it must start there; the department
                // row is deleted only after the login has left it.
                Execute("UPDATE DepartmentLoginInfo SET DeptCode='JTKM01' WHERE LoginID='" + LoginID + "'");
                Execute("DELETE FROM DepartmentInfo WHERE DeptCode='" + DeptCode + "'");
            }
        }

        [Fact]
        public void AnAdminInNoListedDepartmentGetsAnEmptyDialog()
        {
            MapLayerManager mgr;
            // Only the manager is needed here; the map it loads is not checked.
            LoadMap("admin", out mgr);
            // an admin is shown only departments coded as two letters and two digits, or four letters and two digits
            InNewDepartment("admin", "JTKM001", () =>
            {
                int shownModes = -1;
                Dialogs.WhenShown<frmLayerVisibleSetting>(frm =>
                {
                    shownModes = Dialogs.Field<ListView>(frm, "lvwModelInfo").Items.Count;
                    frm.Close();
                });
                // The dialog is closed without saving, so the entry point returns false.
                Assert.False(frmLayerVisibleSetting.ManLayerVisibleSetting("admin", mgr));
                // -1 is the value if the callback never ran; 0 proves the dialog opened with no
                // mode rows.
                Assert.Equal(0, shownModes);
            });
        }

        [Fact]
        public void AUserLeftOutOfTheTreeStillTicksLayers()
        {
            MapLayerManager mgr;
            LoadMap("user1", out mgr);
            // a department whose parent code is no node of the tree
            InNewDepartment("user1", "QQQQ01", () =>
            {
                Exception thrown = null;
                bool applyOn = false;
                Dialogs.WhenShown<frmLayerVisibleSetting>(frm =>
                {
                    // Any exception raised by the tick's handlers is recorded rather than thrown
                    // inside the callback, so the assertion below reports it.
                    try { Tick(frm, "ROADWAYSERVICE0", false); } catch (Exception ex) { thrown = ex; }
                    // The button's name "btnApplay" is used as the form declares it; its Enabled
                    // state after the tick shows the change was registered.
                    applyOn = Dialogs.Field<Button>(frm, "btnApplay").Enabled;
                    frm.Close();
                });
                Assert.False(frmLayerVisibleSetting.ManLayerVisibleSetting("user1", mgr));
                Assert.Null(thrown);
                Assert.True(applyOn);
            });
        }

        [Fact]
        public void SettingsCopiedToAnotherUserArrive()
        {
            MapLayerManager mgr;
            IMap pMap = LoadMap("admin", out mgr);
            try
            {
                using (Form host = new Form())
                {
                    host.Show();
                    // Opened modelessly under a host form, so the test keeps hold of the dialog
                    // and calls its handlers directly.
                    frmLayerVisibleSetting.ManLayerVisibleSetting("admin", mgr, host);
                    Form frm = Application.OpenForms.OfType<frmLayerVisibleSetting>().Single();
                    ClickUser(frm, "user1");
                    Tick(frm, "GASPOINT0", false);
                    Dialogs.WhenShown<FrmCopyLayerSettingToUser>(copy =>
                    {
                        TreeView users = Dialogs.Field<TreeView>(copy, "tvwUserInfo");
                        // The copy dialog's user tree must have no top-level node keyed "-1".
                        Assert.Empty(users.Nodes.Find("-1", false));
                        // admin is chosen as the copy target, i.e. the manager's own login.
                        users.SelectedNode = users.Nodes.Find("admin", true)[0];
                        Dialogs.Click(copy, "CmdOK");
                    });
                    // The copy dialog's callback was set up above, before this handler opens it.
                    Dialogs.Call(frm, "ctxUserItemUseCurSettingToOther_Click", frm, EventArgs.Empty);
                    Dialogs.Click(frm, "btnSaveExit");
                    Assert.Empty(Application.OpenForms.OfType<frmLayerVisibleSetting>());
                }
                // Only GASPOINT was unticked, so BOREHOLE must reach admin unchanged as true.
                Assert.Equal(false, UserVisible("user1", 1, "GASPOINT"));
                Assert.Equal(false, UserVisible("admin", 1, "GASPOINT"));
                Assert.Equal(true, UserVisible("admin", 1, "BOREHOLE"));
                // The manager's user received the copy, so its map is re-applied.
                Assert.False(Visible(pMap, "C140100JTKM07_GASPOINT"));
                Assert.True(Visible(pMap, "C140100JTKM00_BOREHOLE"));
            }
            finally
            {
                // Resets mode 1 for both logins, since the copy also wrote admin's rows.
                Execute("UPDATE UserOperModelSetting SET LAYERVISIBLE=1 WHERE LOGINID IN ('user1','admin') AND MODELID=1");
            }
        }

        [Fact]
        public void EachModeShowsItsOwnLayers()
        {
            // Mode 90 and its T0004 tool are inserted directly rather than through
            // frmOperateModelDefine.
            Execute("INSERT INTO OperateModelDefine (MODELID, MODELNAME) VALUES (90, N'钻探模式')");
            Execute("INSERT INTO OperateModelFuncItem (MODELID, MENUID) VALUES (90, N'T0004')");
            try
            {
                MapLayerManager mgr;
                IMap pMap = LoadMap("user1", out mgr);
                // The mode's tool is in use while the settings are saved; its next click still switches to its mode.
                Assert.True(mgr.UpdateLayerVisibleByUserClick("T0004", false));
                Dialogs.WhenShown<frmLayerVisibleSetting>(frm =>
                {
                    // A mode row chosen before the user: the tree then shows, and takes ticks for, the first mode.
                    SelectMode(frm, "钻探模式");
                    ClickUser(frm, "user1");
                    Tick(frm, "GASPOINT0", false);
                    // After the user is clicked, selecting the mode again makes the tree show and
                    // take ticks for mode 90.
                    SelectMode(frm, "钻探模式");
                    Tick(frm, "BOREHOLE1", true);
                    Dialogs.Click(frm, "btnSaveExit");
                });
                Assert.True(frmLayerVisibleSetting.ManLayerVisibleSetting("user1", mgr));
                Assert.Equal(false, UserVisible("user1", 1, "GASPOINT"));
                // The BOREHOLE tick went to mode 90, while the earlier GASPOINT untick went to
                // mode 1.
                Assert.Equal(true, UserVisible("user1", 90, "BOREHOLE"));

                Assert.False(Visible(pMap, "C140100JTKM07_GASPOINT"));
                Assert.True(Visible(pMap, "C140100JTKM07_ROADWAYSERVICE"));
                // Clicking T0004 switches the map to mode 90: BOREHOLE shown, ROADWAYSERVICE and
                // SURFACEROAD hidden.
                Assert.True(mgr.UpdateLayerVisibleByUserClick("T0004", false));
                Assert.True(Visible(pMap, "C140100JTKM00_BOREHOLE"));
                Assert.False(Visible(pMap, "C140100JTKM07_ROADWAYSERVICE"));
                Assert.False(Visible(pMap, "C140100JTKM00_SURFACEROAD"));
                // T0001 switches back to mode 1's layers, with GASPOINT still hidden as saved.
                Assert.True(mgr.UpdateLayerVisibleByUserClick("T0001", false));
                Assert.True(Visible(pMap, "C140100JTKM07_ROADWAYSERVICE"));
                Assert.False(Visible(pMap, "C140100JTKM07_GASPOINT"));
            }
            finally
            {
                // Mode 90's rows are deleted from all four tables, including settings the dialog
                // may have written for it.
                foreach (string table in new[] { "OperateModelDefine", "OperateModelFuncItem", "UserOperModelSetting", "LayerVisibleDefaultSetting" })
                    Execute("DELETE FROM " + table + " WHERE MODELID=90");
                Execute("UPDATE UserOperModelSetting SET LAYERVISIBLE=1 WHERE LOGINID='user1' AND MODELID=1");
            }
        }
    }
}
