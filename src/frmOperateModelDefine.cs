/*
 * A WinForms dialog where administrators define operation modes and choose, in a checkbox tree
 * grouped by library, which tools each mode contains. The static ManOperateModel entry points
 * first fill the OperateModelDefineAppInit statics with the connection string and table names,
 * then check the login's group, and only then create the form modally or modelessly. On load, the
 * form reads all modes into m_ModelCol, which runs parallel to the rows of lvwModelInfo, and reads
 * the libraries and tools of the MSRPEWS subsystem into m_LibInfoCol, from which the tree is built
 * for the selected mode. Ticking tree nodes goes through SetNode, which changes both collections
 * in memory only; Apply and OK write every mode to the database. Adding or deleting a mode, by
 * contrast, touches the database at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public class frmOperateModelDefine : Form
    {
        /// <summary>
        /// Being protected, this constructor is reachable from outside only through
        /// ManOperateModel, which sets up the static table names and checks the user's rights
        /// before creating the instance.
        /// </summary>
        protected frmOperateModelDefine()
        {
            InitializeComponent();
        }

        //用户登录ID
        private string m_UserLoginID = "";
        /// <summary>
        /// Holds one ModelInfo per row of lvwModelInfo, added in the same order. SetNode and
        /// ctxDeleteModel_Click use one index for both, so every insert or removal must change both
        /// in step.
        /// </summary>
        private ArrayList m_ModelCol = new ArrayList(0);//模式信息集

        /// <summary>
        /// Modal entry point: returns false without showing the form when the user lacks rights,
        /// and otherwise returns the dialog outcome.
        /// </summary>
        public static bool ManOperateModel(string UserLoginID)
        {
            // Must run first, because IsHavePower and every later query read the connection string
            // and table names from these statics.
            InitConstParam();
            if (!IsHavePower(UserLoginID))
            {
                MessageBox.Show("您没有登陆该模块的权限,如需进入请与管理员联系",
                                "系统提示",
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false; ;
            }
            frmOperateModelDefine frmOperModelDef = new frmOperateModelDefine();
            frmOperModelDef.m_UserLoginID = UserLoginID;
            DialogResult Dr = frmOperModelDef.ShowDialog();
            // Only OK (the 确定 button) counts as success. Any other result returns false.
            if (Dr == DialogResult.OK)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Modeless entry point owned by MainForm. It returns as soon as the form is shown, so
        /// saving happens only through the form's own buttons.
        /// </summary>
        public static void ManOperateModel(string UserLoginID, Form MainForm)
        {
            InitConstParam();
            if (!IsHavePower(UserLoginID))
            {
                MessageBox.Show("您没有登陆该模块的权限,如需进入请与管理员联系",
                                "系统提示",
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            frmOperateModelDefine frmOperModelDef = new frmOperateModelDefine();
            frmOperModelDef.m_UserLoginID = UserLoginID;
            frmOperModelDef.Show(MainForm);
        }

        /// <summary>
        /// Looks up the group name of the login through a subquery on the user table. It returns
        /// true only for one of the two administrator group names. No matching row, any other name,
        /// or any exception gives false.
        /// </summary>
        private static bool IsHavePower(string UserID)
        {
            SqlConnection Conn = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
            SqlCommand Cmd = Conn.CreateCommand();
            SqlDataReader dr;
            string strGroupLevel = "";
            try
            {
                // The subquery sits behind '=', so a LoginID matching several user rows makes SQL
                // Server raise an error, which the catch below turns into false.
                string strSql = "SELECT GroupName FROM " + OperateModelDefineAppInit.m_UserGroupInfo
                                + " WHERE GroupID=(SELECT GroupID FROM " + OperateModelDefineAppInit.m_UserInfoTable
                                + " WHERE LoginID=@LoginID)";
                Cmd.CommandText = strSql;
                // A null login is sent as an empty string, which normally matches no user and so
                // yields false.
                Cmd.Parameters.AddWithValue("@LoginID", UserID ?? "");
                using (Conn)
                {
                    Conn.Open();
                    dr = Cmd.ExecuteReader();
                    // Only the first row is read; strGroupLevel stays empty when the user or group
                    // is not found.
                    if (dr.Read())
                    {
                        strGroupLevel = dr["GroupName"].ToString();
                    }
                    dr.Close();
                    Conn.Close();
                }
                // An exact string comparison, so any difference in spelling or in trailing spaces
                // in GroupName denies access.
                if (strGroupLevel == "数据库管理员" || strGroupLevel == "系统管理员")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 给类中的常量赋值
        /// </summary>
        private static void InitConstParam()
        {
            // These are process-wide statics, so every later instance of the form, through either
            // overload, reuses the values written here.
            OperateModelDefineAppInit.m_SQLConnInfo = MSRPBaseConfig.Instance.MSRPSdeDBConnString;
            // Each physical table name comes from ZipClassName.GetLayerFullName for its enum
            // entry; the queries below concatenate these names directly into SQL.
            OperateModelDefineAppInit.m_LayerNameView = ZipClassName.GetLayerFullName(EnumLayerName.运行环境_颜色设置表);
            OperateModelDefineAppInit.m_strDefaultSettintTable = ZipClassName.GetLayerFullName(EnumLayerName.运行环境_显示默认设置表);
            OperateModelDefineAppInit.m_strExtendToolInfoTable = ZipClassName.GetLayerFullName(EnumLayerName.系统结构_系统基本信息_工具命令类名表);
            OperateModelDefineAppInit.m_strOperateModelDefineTable = ZipClassName.GetLayerFullName(EnumLayerName.系统结构_系统基本信息_用户操作模式信息表);
            OperateModelDefineAppInit.m_strOperateModelFuncItemTable = ZipClassName.GetLayerFullName(EnumLayerName.系统结构_系统基本信息_操作模式的功能项信息表);
            OperateModelDefineAppInit.m_UserGroupInfo = ZipClassName.GetLayerFullName(EnumLayerName.系统结构_系统基本信息_用户组信息表);
            OperateModelDefineAppInit.m_UserInfoTable = ZipClassName.GetLayerFullName(EnumLayerName.系统结构_系统基本信息_用户信息表);
            OperateModelDefineAppInit.m_strExtentLibInfoTable = ZipClassName.GetLayerFullName(EnumLayerName.系统结构_系统基本信息_工具信息表);
            OperateModelDefineAppInit.m_UserOperSettingTable = ZipClassName.GetLayerFullName(EnumLayerName.系统结构_默认用户配置_用户操作模式记录表);
        }
        private ArrayList LoadDefaultUserOperModelSetToArray(string strUserID)
        {
            return null;
        }
        private void frmOperateModelDefine_Load(object sender, EventArgs e)
        {
            // The designer columns are cleared and re-added below with different widths, so the
            // layout set in InitializeComponent is replaced at load.
            lvwModelInfo.Sort();
            lvwModelInfo.View = View.Details;
            lvwModelInfo.Items.Clear();
            lvwModelInfo.Columns.Clear();
            lvwModelInfo.Columns.Add("模式ID", 60);
            lvwModelInfo.Columns.Add("模式名称", 160);
            // The subsystem ID is looked up once by its code and kept for the reload that
            // ProGridModel_Leave does after adding a mode.
            m_EWSSubSystemID = MapLayerDBUtil.GetSubSystemID("MSRPEWS");
            ArrayList sModelName;
            // IDs come back as the return value and names through the out list; the loop counts
            // names, so both lists must have the same length.
            ArrayList sModelID = ModelInfo.GetAllModelInfo(out sModelName);
            for (int i = 0; i < sModelName.Count; i++)
            {
                // The ID must convert to an integer, or the load throws.
                ModelInfo modelinfo = new ModelInfo(Convert.ToInt32(sModelID[i]));
                m_ModelCol.Add(modelinfo);
                ListViewItem modelItem = lvwModelInfo.Items.Add(sModelID[i].ToString());
                modelItem.SubItems.Add(sModelName[i].ToString());
                // The Tag holds the model ID string, and every later lookup compares against
                // Tag.ToString() rather than the row index.
                modelItem.Tag = modelinfo.GetModelID;
            }
            // With no modes, neither the libraries nor the tree are loaded; m_LibInfoCol stays
            // empty until a first mode is added.
            if (lvwModelInfo.Items.Count > 0)
            {
                lvwModelInfo.Items[0].Selected = true;
                AddModelDetailToListView(0);
                GetAllToolItemBySubSystemID(m_EWSSubSystemID);
                // The tree is built for the first mode's ID, the one shown in the detail list just
                // above.
                AddLibInfoToTreeView(tvwToolFuncInfo, ref m_LibInfoCol, lvwModelInfo.Items[0].Tag.ToString());
            }
        }

        //在LIstView中显示模式的信息
        private void AddModelDetailToListView(int SelectIndex)
        {
            // A negative index, such as the -1 from GetSelectItem, leaves the grid and the detail
            // list unchanged.
            if (SelectIndex < 0) return;
            // The ModelInfo is found by comparing IDs with the row's Tag, not by position, so the
            // lookup works even if the two collections drift apart.
            int curIndex = -1;
            for (int i = 0; i < m_ModelCol.Count; i++)
            {
                if (((ModelInfo)m_ModelCol[i]).GetModelID == lvwModelInfo.Items[SelectIndex].Tag.ToString())
                {
                    curIndex = i;
                    break;
                }
            }
            // An ID with no ModelInfo leaves the previous mode's details on screen.
            if (curIndex == -1)
            {
                return;
            }
            ModelInfo curModelInfo = (ModelInfo)m_ModelCol[curIndex];
            // ProInfo wraps the name and ID so that the PropertyGrid can show them and let the
            // user edit the name.
            ProInfo prolist = new ProInfo(curModelInfo.ModelName, curModelInfo.GetModelID);
            propGridModel.SelectedObject = prolist;
            // "EDIT" tells ProGridModel_Leave that leaving the grid renames this existing mode.
            propGridModel.Tag = "EDIT";
            LvwModelDetail.Sort();
            LvwModelDetail.View = View.Details;
            LvwModelDetail.Items.Clear();
            LvwModelDetail.Columns.Clear();
            LvwModelDetail.Columns.Add("工具编号", 80);
            LvwModelDetail.Columns.Add("工具名称", 120);
            LvwModelDetail.Columns.Add("工具英文名", 120);
            ArrayList itemCol = curModelInfo.GetToolInfoCol;
            for (int i = 0; i < itemCol.Count; i++)
            {
                ToolInfo curItem = (ToolInfo)itemCol[i];
                // The column order matters: SetNode matches rows on column 0 (ToolID) when adding
                // and on column 2 (class name) when removing.
                ListViewItem item = LvwModelDetail.Items.Add(curItem.ToolID);
                item.SubItems.Add(curItem.ToolCaption);
                item.SubItems.Add(curItem.ToolName);
            }
        }

        /// <summary>
        /// 由于通过CMDIS进入系统后,某些功能不能正确工作,所所有在本程序中自己读
        /// 取这些信息,而不依赖CMDIS
        /// </summary>
        /// <param name="SubSystemID"></param>
        private void GetAllToolItemBySubSystemID(short SubSystemID)
        {
            // Three queries share one connection: the subsystem's libraries, the tools whose LibID
            // belongs to those libraries, and every row of the mode/function-item table, used to
            // mark which tools are already assigned.
            SqlConnection Conn = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
            SqlDataAdapter myAdap;
            DataSet myds = new DataSet();
            DataTable myOperTable, myToolTable, myModelItem;

            string strName;
            string strOperModelID;

            //获得工具类所在的类库的信息
            string strSql1 = "SELECT * FROM " + OperateModelDefineAppInit.m_strExtentLibInfoTable
                             + " WHERE SubSystemID=" + SubSystemID.ToString();
            //找到属于该系统的工具及工具所在的类库
            string strSql2 = "SELECT * FROM " + OperateModelDefineAppInit.m_strExtendToolInfoTable
                             + " WHERE LibID IN (SELECT LibID FROM " + OperateModelDefineAppInit.m_strExtentLibInfoTable
                             + " WHERE SubSystemID=" + SubSystemID.ToString() + ")";

            //找到效据库中所有已选取的工具
            string strSql3 = "SELECT * FROM " + OperateModelDefineAppInit.m_strOperateModelFuncItemTable;
            using (Conn)
            {
                Conn.Open();
                myAdap = new SqlDataAdapter(strSql1, Conn);
                myAdap.Fill(myds, "Table1");
                myAdap = new SqlDataAdapter(strSql2, Conn);
                myAdap.Fill(myds, "Table2");
                myAdap = new SqlDataAdapter(strSql3, Conn);
                myAdap.Fill(myds, "Table3");
                Conn.Close();
            }
            myOperTable = myds.Tables["Table1"];
            myToolTable = myds.Tables["Table2"];
            myModelItem = myds.Tables["Table3"];
            // Cleared so that the OperLibInfo objects from an earlier call are replaced by fresh
            // ones built from the database.
            m_LibInfoCol.Clear();
            for (int i = 0; i < myOperTable.Rows.Count; i++)
            {
                DataRow dr = myOperTable.Rows[i];
                OperLibInfo OperLibItem = new OperLibInfo();
                strName = dr["LibCaption"].ToString();
                OperLibItem.m_LibCaption = strName;
                strName = dr["LibName"].ToString();
                OperLibItem.m_LibName = strName;
                // From here on, strName holds the LibID, which the inner loop compares against
                // each tool row.
                strName = dr["LibID"].ToString();
                OperLibItem.m_LibID = strName;
                for (int j = 0; j < myToolTable.Rows.Count; j++)
                {
                    DataRow dr2 = myToolTable.Rows[j];
                    string strLibID = dr2["LibID"].ToString();
                    TreeNode Node = new TreeNode();
                    // LibIDs are compared case-insensitively, so "ab1" and "AB1" match.
                    if (strLibID.ToUpper() == strName.ToUpper())
                    {
                        ToolInfo ToolItem = new ToolInfo();
                        ToolItem.ToolName = dr2["ClassName"].ToString();
                        ToolItem.ToolID = dr2["ClassID"].ToString();
                        ToolItem.ToolCaption = dr2["CmdCaption"].ToString();
                        // Assignment is looked up by MENUID equal to the tool's ClassID. If a tool
                        // is listed for several modes, only the MODELID of the first row returned
                        // is kept.
                        DataRow[] DR = myModelItem.Select("MENUID='" + ToolItem.ToolID + "'");
                        if (DR.Length > 0)
                        {
                            strOperModelID = DR[0]["MODELID"].ToString();
                            ToolItem.IsUsed = true;
                        }
                        else
                        {
                            ToolItem.IsUsed = false;
                            // "-1" marks a tool with no mode. SetNode writes the same value back
                            // when a tool is unticked.
                            strOperModelID = "-1";
                        }
                        ToolItem.OperID = strOperModelID;
                        // The node's Name is the class name; SetNode passes it to OperLibInfo and
                        // matches it against detail column 2.
                        Node.Name = ToolItem.ToolName;
                        // When the caption is empty, the node shows the class name instead.
                        if (ToolItem.ToolCaption != "")
                        {
                            Node.Text = ToolItem.ToolCaption;
                        }
                        else
                        {
                            Node.Text = ToolItem.ToolName;
                        }
                        Node.Tag = strOperModelID;
                        ToolItem.ToolNode = Node;
                        OperLibItem.m_ToolCol.Add(ToolItem);
                    }
                }
                m_LibInfoCol.Add(OperLibItem);
            }
            // Safe to dispose here, because every value has already been copied into OperLibInfo
            // and ToolInfo objects.
            myds.Dispose();
        }

        /// <summary>
        /// One OperLibInfo per library of the subsystem, each with its ToolInfo list.
        /// GetAllToolItemBySubSystemID rebuilds it, and AddLibInfoToTreeView, SetNode and
        /// ctxDeleteModel_Click read and change it.
        /// </summary>
        private ArrayList m_LibInfoCol = new ArrayList(0);//类库信息集
        /// <summary>
        /// 设置树型视图控件显示指定工具模式的节点
        /// </summary>
        /// <param name="pTreeView"></param>
        /// <param name="OperID"></param>
        private void AddLibInfoToTreeView(TreeView pTreeView, ref ArrayList LibInfoCol, string OperID)
        {
            // The method only appends nodes, so callers must clear the tree first, as
            // SetControlOnLvwModelInfo does.
            for (int i = 0; i < LibInfoCol.Count; i++)
            {
                OperLibInfo curLibInfo = (OperLibInfo)LibInfoCol[i];
                // GetNodeInfo is called with the mode ID before m_Node is read, so the node is
                // rebuilt for that mode.
                curLibInfo.GetNodeInfo(OperID);
                TreeNode node = curLibInfo.m_Node;
                // A library whose node has no child nodes is left out of the tree entirely.
                if (node.Nodes.Count > 0)
                    pTreeView.Nodes.Add(node);
            }
            pTreeView.ExpandAll();
        }
        private void btnSaveExit_Click(object sender, EventArgs e)
        {
            // Every mode is saved, not only the selected one, so unsaved changes on any mode are
            // written.
            for (int i = 0; i < m_ModelCol.Count; i++)
            {
                ModelInfo curModelInfo = (ModelInfo)m_ModelCol[i];
                curModelInfo.SaveToolInfoToDB();
            }
            // The button's DialogResult closes only the modal form; the modeless one is closed here.
            Close();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Changes made since the last Apply are not written by this form before it closes.
            Close();
        }
        /// <summary>
        /// Returns the index of the first selected row, or -1 when nothing is selected. Since
        /// MultiSelect is off, at most one row is selected.
        /// </summary>
        private int GetSelectItem(ListView Lvw)
        {
            for (int i = 0; i < Lvw.Items.Count; i++)
            {
                if (Lvw.Items[i].Selected)
                {
                    return i;
                }
            }
            return -1;
        }
        private void tvwToolFuncInfo_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }
        private void lvwModelInfo_Click(object sender, EventArgs e)
        {
            // On each click, the detail list and the tree are rebuilt for the row that is now
            // selected.
            SetControlOnLvwModelInfo();
        }
        private void SetControlOnLvwModelInfo()
        {
            int SelIndex = GetSelectItem(lvwModelInfo);
            if (SelIndex == -1)
                return;
            // The mode ID is read before the rebuild so that the tree matches the row whose
            // details are shown.
            string strModelID = lvwModelInfo.Items[SelIndex].Tag.ToString();
            AddModelDetailToListView(SelIndex);
            // Cleared first, because AddLibInfoToTreeView only appends library nodes.
            tvwToolFuncInfo.Nodes.Clear();
            AddLibInfoToTreeView(tvwToolFuncInfo, ref m_LibInfoCol, strModelID);
        }
        /// <summary>
        /// A reentrancy guard. Setting Checked in code raises AfterCheck again, and while this flag
        /// is false those nested events return at once instead of cascading.
        /// </summary>
        private bool m_IsSetComplete = true;
        private void tvwToolFuncInfo_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!m_IsSetComplete)
                return;
            m_IsSetComplete = false;
            // A node without a parent is a library node. Its new state is copied to every tool
            // under it.
            if (e.Node.Parent == null)
            {
                for (int i = 0; i < e.Node.Nodes.Count; i++)
                {
                    if (e.Node.Checked)
                    {
                        e.Node.Nodes[i].Checked = true;
                    }
                    else
                    {
                        e.Node.Nodes[i].Checked = false;
                    }
                    // SetNode is called for each child explicitly, because the AfterCheck events
                    // those children raise are suppressed by the guard.
                    SetNode(e.Node.Nodes[i]);
                }
                m_IsSetComplete = true ;
            }
            else
            {
                // For a tool node, the model is updated first, then the parent's tick is brought
                // into line with its children.
                SetNode(e.Node);
                if (!e.Node.Checked)
                {
                    // Unticking any tool always unticks its library.
                    e.Node.Parent.Checked = false;
                }
                else
                {
                    // The parent is ticked only if the scan finds no unticked sibling. For
                    // example, with 3 tools of which 2 are ticked, ticking the third lets i reach
                    // 3, so the library becomes ticked.
                    int i = 0;
                    while (i < e.Node.Parent.Nodes.Count)
                    {
                        if (!e.Node.Parent.Nodes[i].Checked)
                        {
                            e.Node.Parent.Checked = false;
                            break;
                        }
                        i++;
                    }
                    if (i == e.Node.Parent.Nodes.Count)
                    {
                        e.Node.Parent.Checked = true;
                    }
                }
                m_IsSetComplete = true;
            }
        }
        private void SetNode(TreeNode pNode)
        {
            string strToolName = "";
            string strModelID = "";
            string strLibID = "";
            ListViewItem item = new ListViewItem();
            int nIndex;
            // Without a selected mode there is nothing to assign the tool to, so nothing changes.
            int SelIndex = GetSelectItem(lvwModelInfo);
            if (SelIndex == -1)
            {
                return;
            }
            // The parent node's Tag is taken as the library ID and matched against m_LibID; an
            // empty Tag leaves everything unchanged.
            strLibID = pNode.Parent.Tag.ToString();
            if (strLibID != "")
            {
                strToolName = pNode.Name;
                strModelID = lvwModelInfo.Items[SelIndex].Tag.ToString();
                if (pNode.Checked)
                {
                    for (int i = 0; i < m_LibInfoCol.Count; i++)
                    {
                        OperLibInfo curOperLibInfo = (OperLibInfo)m_LibInfoCol[i];
                        if (curOperLibInfo.m_LibID == strLibID)
                        {
                            // The tool is marked for the mode in the library's list and then added
                            // to the selected ModelInfo. Neither change reaches the database until
                            // Apply or OK.
                            ToolInfo curToolInfo = ((OperLibInfo)m_LibInfoCol[i]).AddToolForModel(strModelID, strToolName);
                            ((ModelInfo)m_ModelCol[SelIndex]).AddToolNotSave(curToolInfo);
                            //添加到列表中显示
                            for (i = 0; i < LvwModelDetail.Items.Count; i++)
                            {
                                // If the tool's ID is already listed, the method returns, so no
                                // duplicate row appears.
                                if (LvwModelDetail.Items[i].SubItems[0].Text == curToolInfo.ToolID)
                                {
                                    return;
                                }
                            }
                            LvwModelDetail.Sort();
                            LvwModelDetail.View = View.Details;
                            item = LvwModelDetail.Items.Add(curToolInfo.ToolID);
                            item.SubItems.Add(curToolInfo.ToolCaption);
                            item.SubItems.Add(curToolInfo.ToolName);
                            // The row's Tag records the OperID that AddToolForModel returned.
                            item.Tag = curToolInfo.OperID;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < m_LibInfoCol.Count; i++)
                    {
                        OperLibInfo curOperLibInfo = (OperLibInfo)m_LibInfoCol[i];
                        nIndex = -1;
                        if (curOperLibInfo.m_LibID == strLibID)
                        {
                            // The row is found by class name in column 2, compared
                            // case-insensitively.
                            for (int j = 0; j < LvwModelDetail.Items.Count; j++)
                            {
                                item = LvwModelDetail.Items[j];
                                if (item.SubItems[2].Text.ToUpper() == pNode.Name.ToUpper())
                                {
                                    nIndex = j;
                                    break;
                                }
                            }
                            // A tool not shown in the detail list is left alone, and the model is
                            // not changed either.
                            if (nIndex == -1)
                            {
                                return;
                            }
                            pNode.Tag = "-1";
                            // Removes the tool from the library's list for this mode and then from
                            // the ModelInfo; the change is saved only by Apply or OK.
                            ToolInfo curToolInfo = ((OperLibInfo)m_LibInfoCol[i]).DeleteToolForModel(strModelID, strToolName);
                            ((ModelInfo)m_ModelCol[SelIndex]).DeleteToolNotSave(curToolInfo);
                            LvwModelDetail.Sort();
                            LvwModelDetail.View = View.Details;
                            LvwModelDetail.Items.RemoveAt(nIndex);
                            break;
                        }
                    }
                }                
            }
        }
        private void btnApplay_Click(object sender, EventArgs e)
        {
            int i;
            // Saves every mode and keeps the form open.
            for (i = 0; i < m_ModelCol.Count; i++)
            {
                ModelInfo curModelInfo = (ModelInfo)m_ModelCol[i];
                curModelInfo.SaveToolInfoToDB();
            }
        }
        private void tvwToolFuncInfo_AfterSelect_1(object sender, TreeViewEventArgs e)
        {            
        }
        private void ctxDeleteModel_Click(object sender, EventArgs e)
        {
            int itemIndex = GetSelectItem(lvwModelInfo);
            if (itemIndex == -1)
            {
                return;
            }
            ListViewItem curItem = lvwModelInfo.Items[itemIndex];
            // The ID comes from the first column's text, which Load and ProGridModel_Leave fill
            // with the same value they store in the Tag.
            string strModelID = curItem.SubItems[0].Text;
            string strModelName = curItem.SubItems[1].Text;
            // The mode with this fixed name cannot be deleted. The check uses the displayed name,
            // so renaming that mode removes the protection.
            if (strModelName == "基本地图操作")
            {
                MessageBox.Show("该模式不能删除",
                                "系统提示",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            for (int i = 0; i < m_ModelCol.Count; i++)
            {
                ModelInfo curModerInfo = (ModelInfo)m_ModelCol[i];
                if (curModerInfo.GetModelID == strModelID)
                {
                    // The mode is first removed from every library's tool list, so the tree no
                    // longer shows its tools.
                    for (int j = 0; j < m_LibInfoCol.Count; j++)
                    {
                        ((OperLibInfo)m_LibInfoCol[j]).DeleteAllToolForModel(strModelID);
                    }
                    // Unlike tool edits, the delete is written to the database at once and cannot
                    // be undone with Cancel.
                    ModelInfo.DeleteOperModelInDB(strModelID);
                    // The same index is removed from both collections, relying on their parallel
                    // order.
                    m_ModelCol.RemoveAt(i);
                    lvwModelInfo.Items.RemoveAt(i);
                    if (lvwModelInfo.Items.Count > 0)
                    {
                        lvwModelInfo.Items[0].Selected = true;
                        SetControlOnLvwModelInfo();
                    }
                    else
                    {
                        // With no modes left, the grid shows a blank placeholder with ID "0".
                        ProInfo prolist = new ProInfo("", "0");
                        propGridModel.SelectedObject = prolist;
                    }
                    return;
                }
            }
        }
        private void ctxAddModel_Click(object sender, EventArgs e)
        {
            SqlConnection Conn = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
            SqlCommand Cmd = Conn.CreateCommand();
            // COUNT is queried first because MAX over an empty table returns NULL, which could not
            // be converted to a number.
            string strSql = "SELECT MAX(MODELID) FROM " + OperateModelDefineAppInit.m_strOperateModelDefineTable;
            string strSql2 = "SELECT COUNT(*) FROM " + OperateModelDefineAppInit.m_strOperateModelDefineTable;
            string strMaxID;
            int iTemp;
            int iCount;
            using (Conn)
            {
                Conn.Open();
                Cmd.CommandText = strSql2;
                // SQL Server returns COUNT(*) as int, so the direct cast matches.
                iCount = (int)Cmd.ExecuteScalar();
                if (iCount > 0)
                {
                    Cmd.CommandText = strSql;
                    // The proposed ID is the maximum plus one; for example, IDs 1, 2 and 5 give
                    // "6", and an empty table gives "1".
                    iTemp = Convert.ToInt32(Cmd.ExecuteScalar().ToString());
                    iTemp++;
                    strMaxID = iTemp.ToString();
                }
                else
                {
                    strMaxID = "1";
                }
                Conn.Close();
            }
            //给界面赋值,让用户填写名称
            LvwModelDetail.Items.Clear();
            // This ID is only displayed. CreateModelByName later receives just the name, so the
            // stored ID is whatever that method assigns.
            ProInfo prolist = new ProInfo("", strMaxID);
            // "ADD" makes the next Leave of the grid create a new mode instead of renaming one.
            propGridModel.Tag = "ADD";
            propGridModel.SelectedObject = prolist;
            propGridModel.Enabled = true;
            propGridModel.Focus();
        }


        private short m_EWSSubSystemID;

        private void TxtNewModelName_KeyDown(object sender, KeyEventArgs e)
        {
           
        }

        /// <summary>
        /// Fires when focus leaves the grid. The grid's Tag ("EDIT" or "ADD") decides whether this
        /// renames the selected mode or creates a new one.
        /// </summary>
        private void ProGridModel_Leave(object sender, EventArgs e)
        {
            ProInfo curProList = (ProInfo)propGridModel.SelectedObject;
            if (Convert.ToString(propGridModel.Tag) == "EDIT")
            {
                int index = GetSelectItem(lvwModelInfo);
                if (index == -1)
                {
                    return;
                }
                // Answering No reloads the selected mode through SetControlOnLvwModelInfo, which
                // replaces the grid's ProInfo and so discards the typed name.
                if (MessageBox.Show("需定修改吗?", "系统提示"
                                    , MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    SetControlOnLvwModelInfo();
                    propGridModel.Enabled = false;
                    return;
                }
                for (int i = 0; i < m_ModelCol.Count; i++)
                {
                    // The rename is matched by ID and applied both to the ModelInfo and to the
                    // visible row.
                    if (((ModelInfo)m_ModelCol[i]).GetModelID == curProList.GetModeID)
                    {
                        ((ModelInfo)m_ModelCol[i]).ModelName = curProList.SetModeName;
                        for (int j = 0; j < lvwModelInfo.Items.Count; j++)
                        {
                            if (lvwModelInfo.Items[j].Tag.ToString() == curProList.GetModeID)
                            {
                                lvwModelInfo.Items[j].SubItems[1].Text = curProList.SetModeName;
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            else if (Convert.ToString(propGridModel.Tag) == "ADD")
            {
                // An empty name creates nothing, and the Tag stays "ADD", so the name is checked
                // again the next time focus leaves the grid.
                if (curProList.SetModeName != "")
                {
                    // The new ModelInfo and its row are both appended at the end, which keeps
                    // m_ModelCol and lvwModelInfo in the same order.
                    ModelInfo modelInfo = ModelInfo.CreateModelByName(curProList.SetModeName);
                    m_ModelCol.Add(modelInfo);
                    ListViewItem item = lvwModelInfo.Items.Add(modelInfo.GetModelID);
                    item.SubItems.Add(modelInfo.ModelName);
                    item.Tag = modelInfo.GetModelID;
                    // The libraries are reloaded here so that the tree can be built even if the
                    // form opened with no modes and skipped this load.
                    GetAllToolItemBySubSystemID(m_EWSSubSystemID);
                    item.Selected = true;
                    // This refresh runs AddModelDetailToListView, which sets the Tag back to
                    // "EDIT" for the new mode.
                    SetControlOnLvwModelInfo();
                }
                else
                {
                    MessageBox.Show("请输入新建模式的名称", "系统提示", MessageBoxButtons.OK
                                    , MessageBoxIcon.Exclamation);
                    propGridModel.Focus();
                }
            }
            else
            {
            }
            // Every Leave ends with the grid disabled. The edit menu item, or adding a mode,
            // enables it again.
            propGridModel.Enabled = false;
        }

        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Enabling the grid and focusing it lets the user edit the name; the change is applied
            // when focus leaves, through ProGridModel_Leave.
            propGridModel.Enabled = true;
            propGridModel.Focus();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The usual designer Dispose: it frees the components container, which owns the context
        /// menu, and then the form.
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
        /// Designer layout. btnSaveExit returns DialogResult.OK and btnCancel returns Cancel, the
        /// tree shows checkboxes, the grid starts disabled, and the mode list gets the
        /// add/delete/edit context menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.LvwModelDetail = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.propGridModel = new System.Windows.Forms.PropertyGrid();
            this.lvwModelInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.ctxEditModel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxAddModel = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxDeleteModel = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tvwToolFuncInfo = new System.Windows.Forms.TreeView();
            this.btnApplay = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSaveExit = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.ctxEditModel.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1.Controls.Add(this.lvwModelInfo);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(3);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(3);
            this.splitContainer1.Size = new System.Drawing.Size(686, 411);
            this.splitContainer1.SplitterDistance = 288;
            this.splitContainer1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.LvwModelDetail);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 259);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(282, 149);
            this.panel2.TabIndex = 2;
            // 
            // LvwModelDetail
            // 
            this.LvwModelDetail.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.LvwModelDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LvwModelDetail.FullRowSelect = true;
            this.LvwModelDetail.GridLines = true;
            this.LvwModelDetail.HideSelection = false;
            this.LvwModelDetail.Location = new System.Drawing.Point(0, 0);
            this.LvwModelDetail.MultiSelect = false;
            this.LvwModelDetail.Name = "LvwModelDetail";
            this.LvwModelDetail.Size = new System.Drawing.Size(282, 149);
            this.LvwModelDetail.TabIndex = 18;
            this.LvwModelDetail.UseCompatibleStateImageBehavior = false;
            this.LvwModelDetail.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "工具编号";
            this.columnHeader3.Width = 79;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "工具名称";
            this.columnHeader4.Width = 120;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "工具英文名";
            this.columnHeader5.Width = 120;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.propGridModel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 154);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(282, 105);
            this.panel1.TabIndex = 1;
            // 
            // propGridModel
            // 
            this.propGridModel.AllowDrop = true;
            this.propGridModel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propGridModel.Enabled = false;
            this.propGridModel.HelpVisible = false;
            this.propGridModel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.propGridModel.Location = new System.Drawing.Point(0, 0);
            this.propGridModel.Name = "propGridModel";
            this.propGridModel.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.propGridModel.Size = new System.Drawing.Size(282, 105);
            this.propGridModel.TabIndex = 8;
            this.propGridModel.ViewBackColor = System.Drawing.Color.White;
            this.propGridModel.Leave += new System.EventHandler(this.ProGridModel_Leave);
            // 
            // lvwModelInfo
            // 
            this.lvwModelInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvwModelInfo.ContextMenuStrip = this.ctxEditModel;
            this.lvwModelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lvwModelInfo.FullRowSelect = true;
            this.lvwModelInfo.GridLines = true;
            this.lvwModelInfo.HideSelection = false;
            this.lvwModelInfo.Location = new System.Drawing.Point(3, 3);
            this.lvwModelInfo.MultiSelect = false;
            this.lvwModelInfo.Name = "lvwModelInfo";
            this.lvwModelInfo.Size = new System.Drawing.Size(282, 151);
            this.lvwModelInfo.TabIndex = 0;
            this.lvwModelInfo.UseCompatibleStateImageBehavior = false;
            this.lvwModelInfo.View = System.Windows.Forms.View.Details;
            this.lvwModelInfo.Click += new System.EventHandler(this.lvwModelInfo_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "模式ID";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "模式名称";
            this.columnHeader2.Width = 120;
            // 
            // ctxEditModel
            // 
            this.ctxEditModel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxAddModel,
            this.ctxDeleteModel,
            this.ToolStripMenuItem});
            this.ctxEditModel.Name = "ctxEditModel";
            this.ctxEditModel.Size = new System.Drawing.Size(143, 70);
            // 
            // ctxAddModel
            // 
            this.ctxAddModel.Name = "ctxAddModel";
            this.ctxAddModel.Size = new System.Drawing.Size(142, 22);
            this.ctxAddModel.Text = "添加操作模式";
            this.ctxAddModel.Click += new System.EventHandler(this.ctxAddModel_Click);
            // 
            // ctxDeleteModel
            // 
            this.ctxDeleteModel.Name = "ctxDeleteModel";
            this.ctxDeleteModel.Size = new System.Drawing.Size(142, 22);
            this.ctxDeleteModel.Text = "删除操作模式";
            this.ctxDeleteModel.Click += new System.EventHandler(this.ctxDeleteModel_Click);
            // 
            // ToolStripMenuItem
            // 
            this.ToolStripMenuItem.Name = "ToolStripMenuItem";
            this.ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.ToolStripMenuItem.Text = "编辑操作模式";
            this.ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.tvwToolFuncInfo);
            this.splitContainer2.Panel2.Controls.Add(this.btnApplay);
            this.splitContainer2.Panel2.Controls.Add(this.btnCancel);
            this.splitContainer2.Panel2.Controls.Add(this.btnSaveExit);
            this.splitContainer2.Size = new System.Drawing.Size(388, 405);
            this.splitContainer2.SplitterDistance = 337;
            this.splitContainer2.TabIndex = 0;
            // 
            // tvwToolFuncInfo
            // 
            this.tvwToolFuncInfo.CheckBoxes = true;
            this.tvwToolFuncInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwToolFuncInfo.Location = new System.Drawing.Point(0, 0);
            this.tvwToolFuncInfo.Name = "tvwToolFuncInfo";
            this.tvwToolFuncInfo.Size = new System.Drawing.Size(388, 337);
            this.tvwToolFuncInfo.TabIndex = 4;
            this.tvwToolFuncInfo.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwToolFuncInfo_AfterCheck);
            this.tvwToolFuncInfo.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwToolFuncInfo_AfterSelect_1);
            // 
            // btnApplay
            // 
            this.btnApplay.Location = new System.Drawing.Point(241, 21);
            this.btnApplay.Name = "btnApplay";
            this.btnApplay.Size = new System.Drawing.Size(75, 23);
            this.btnApplay.TabIndex = 6;
            this.btnApplay.Text = "应用";
            this.btnApplay.UseVisualStyleBackColor = true;
            this.btnApplay.Click += new System.EventHandler(this.btnApplay_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(160, 21);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSaveExit
            // 
            this.btnSaveExit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSaveExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSaveExit.Location = new System.Drawing.Point(79, 21);
            this.btnSaveExit.Name = "btnSaveExit";
            this.btnSaveExit.Size = new System.Drawing.Size(75, 23);
            this.btnSaveExit.TabIndex = 4;
            this.btnSaveExit.Text = "确定";
            this.btnSaveExit.UseVisualStyleBackColor = true;
            this.btnSaveExit.Click += new System.EventHandler(this.btnSaveExit_Click);
            // 
            // frmOperateModelDefine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(686, 411);
            this.Controls.Add(this.splitContainer1);
            this.Name = "frmOperateModelDefine";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户操作模式定义";
            this.Load += new System.EventHandler(this.frmOperateModelDefine_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ctxEditModel.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// lvwModelInfo lists the modes, LvwModelDetail lists the selected mode's tools,
        /// tvwToolFuncInfo is the library/tool checkbox tree, and propGridModel edits the mode
        /// name.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView lvwModelInfo;
        private System.Windows.Forms.ContextMenuStrip ctxEditModel;
        private System.Windows.Forms.ToolStripMenuItem ctxAddModel;
        private System.Windows.Forms.ToolStripMenuItem ctxDeleteModel;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button btnApplay;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSaveExit;
        private System.Windows.Forms.TreeView tvwToolFuncInfo;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView LvwModelDetail;
        private System.Windows.Forms.PropertyGrid propGridModel;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
    }
}
