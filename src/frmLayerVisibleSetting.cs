/*
 * Lets a user edit which map layers are visible in each operation mode, for themselves or for
 * another user picked from a department tree. The Shown handler loads the layer list, builds the
 * user tree, then fills the mode list and the layer tree for the first mode. Ticks in the layer
 * tree change the selected user's mode objects in memory. Each edited user is kept once in
 * m_AllUserInfoArray, keyed by login ID, and the special ID "-1" stands for m_BaseOperSet. OK and
 * Apply write only the modes flagged as changed, and they reload the map when the saved user is
 * the map manager's user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Windows;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Output;
using System.Collections;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Xml.Serialization;
using IXVOTEC.MSRP;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public partial class frmLayerVisibleSetting : Form
    {
        private string m_UserLoginID;

        /// <summary>
        /// Map manager whose UserLoginID is compared with each saved user; on a match it reloads
        /// its operate info, applies the current mode and refreshes its controls, in that order.
        /// </summary>
        private MapLayerManager m_CurMapLayerManager;

        /// <summary>
        /// Logged-in user ID, copied from UserSettingInit in the Shown handler; Apply is enabled
        /// only while the selected user equals it.
        /// </summary>
        private string m_UserID;
        /// <summary>
        /// Login ID of the user being edited, taken from the user tree node's Name; the value "-1"
        /// makes the handlers use m_BaseOperSet instead of m_SrcOperUserInfo.
        /// </summary>
        private string m_SelectUserID;
        /// <summary>
        /// //包含七个模式的用户信息
        /// </summary>
        private OperUserInfo m_SrcOperUserInfo;
        ArrayList m_ModelCol = new ArrayList(0);
        /// <summary>
        /// //单个用户单个操作模式的图层信息
        /// </summary>
        ArrayList m_UserModelInfoCol = new ArrayList(0);
        /// <summary>
        /// //部门集合
        /// </summary>
        ArrayList m_DepartCol = new ArrayList(0);
        /// <summary>
        /// //群组信息
        /// </summary>
        ArrayList m_GroupCol = new ArrayList(0);
        /// <summary>
        /// Re-entry guard for tvwLayerInfo_AfterCheck: the handler sets Checked on other nodes,
        /// which raises AfterCheck again, and those nested calls return at once while this is
        /// false.
        /// </summary>
        bool m_IsSetComplete = true;
        /// <summary>
        /// Base setting whose models carry UserLoginID "-1" and are saved with
        /// SaveBaseModelSettingToDB; its UserNode is placed at the top of the user tree for
        /// administrators.
        /// </summary>
        private OperUserInfo m_BaseOperSet = new OperUserInfo();
        /// <summary>
        /// 存放所有用户的信息
        /// </summary>
        ArrayList m_AllUserInfoArray = new ArrayList(0);
        /// <summary>
        /// Protected, so instances come only from the static ManLayerVisibleSetting overloads,
        /// which set the login ID and map manager before the form is shown.
        /// </summary>
        protected frmLayerVisibleSetting()
        {
            InitializeComponent();
        }

        #region 对外公开方法
        /// <summary>
        /// //管理操作模式的图层可见性的过程
        /// </summary>
        /// <param name="UserLoginID">系统用户ID</param>
        /// <param name="CurMapLayerManager">显示图层的控件</param>
        /// <returns>返回是否重新设置了操作模式</returns>
        public static bool ManLayerVisibleSetting(string UserLoginID, MapLayerManager CurMapLayerManager)
        {
            // Only the modal overload initialises UserSettingInit; the modeless overload relies on
            // it having been set up before.
            UserSettingInit.InitSetting(UserLoginID);
            frmLayerVisibleSetting FrmLVSetting = new frmLayerVisibleSetting();
            FrmLVSetting.m_UserLoginID = UserLoginID;
            FrmLVSetting.m_CurMapLayerManager = CurMapLayerManager;
            // Blocks until the form closes; all loading happens later, in the Shown handler.
            DialogResult FrmDialogResult = FrmLVSetting.ShowDialog();
            // Returns true only when the dialog result is exactly Yes, which a completed save
            // sets. A failed save (OK) and Cancel both give false.
            if (FrmDialogResult == DialogResult.Yes)
            {
                return true;// 用户库里面已经更新了操作模式,需要重新获取用户操作模式
            }
            else
            {
                return false;// 用户库里面没有更新操作模式
            }
        }
        /// <summary>
        /// //管理操作模式的图层可见性的过程
        /// </summary>
        /// <param name="UserLoginID">系统用户ID</param>
        /// <param name="CurMapLayerManager">显示图层的控件</param>
        public static void ManLayerVisibleSetting(string UserLoginID, MapLayerManager CurMapLayerManager, Form MainForm)
        {
            // Modeless variant owned by MainForm; it returns at once and reports nothing, and
            // saving happens only through the form's own buttons.
            frmLayerVisibleSetting FrmLVSetting = new frmLayerVisibleSetting();
            FrmLVSetting.m_UserLoginID = UserLoginID;
            FrmLVSetting.m_CurMapLayerManager = CurMapLayerManager;
            FrmLVSetting.Show(MainForm);
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 加载显示模式下拉控件和对应的图层表格
        /// </summary>
        private void AddLayerInfoToCtrl()
        {
            // Rebuilds the mode list from m_SrcOperUserInfo: two columns whose Tags hold field
            // names, one row per non-null model, then the first row is selected and its layers are
            // shown.
            ArrayList UserModelInfoCol = new ArrayList(0);
            lvwModelInfo.Sort();
            lvwModelInfo.View = View.Details;
            lvwModelInfo.Columns.Clear();
            lvwModelInfo.Items.Clear();
            lvwModelInfo.Columns.Add("模式ID", 60);
            lvwModelInfo.Columns.Add("模式名称", 200);
            lvwModelInfo.Columns[0].Tag = "ModelID";
            lvwModelInfo.Columns[1].Tag = "ModelName";
            //从单个用户中获取用户模式信息
            if (m_SrcOperUserInfo == null) return;
            UserModelInfoCol = m_SrcOperUserInfo.ModelInfoArray;
            // Shares the same list object, so AfterCheck edits through m_UserModelInfoCol reach
            // the user's own ModelInfoArray.
            m_UserModelInfoCol = UserModelInfoCol;
            // Row i is used as array index i by AfterCheck and AddOneModelToCtrl, which holds
            // while the array has no null entries.
            for (int i = 0; i < UserModelInfoCol.Count; i++)
            {
                UserModelInfo ModelInfo = (UserModelInfo)UserModelInfoCol[i];
                if (ModelInfo == null) continue;
                ListViewItem ModelItem = lvwModelInfo.Items.Add(ModelInfo.ModelID);
                ModelItem.SubItems.Add(ModelInfo.ModelName);
            }
            if (m_UserModelInfoCol.Count > 0)
            {
                lvwModelInfo.Items[0].Selected = true;
                AddOneModelToCtrl(0);
            }

        }


        /// <summary>
        /// Refills the mode list for UserID, where "-1" reads m_BaseOperSet, and returns that
        /// user's model array, or null when no source user is set. It selects row 0 but does not
        /// redraw the layer tree.
        /// </summary>
        private ArrayList GetUserModelInfoCol(string UserID)
        {
            ArrayList UserModelInfoCol = new ArrayList(0);
            lvwModelInfo.Items.Clear();
            if (UserID != "-1")
            {
                if (m_SrcOperUserInfo == null)
                {
                    return null;
                }
                UserModelInfoCol = m_SrcOperUserInfo.ModelInfoArray;
            }
            else
            {
                UserModelInfoCol = m_BaseOperSet.ModelInfoArray;
            }
            int i;
            for (i = 0; i < UserModelInfoCol.Count; i++)
            {
                UserModelInfo ModelInfo = (UserModelInfo)UserModelInfoCol[i];
                if (ModelInfo == null) continue;
                ListViewItem ModelItem = lvwModelInfo.Items.Add(ModelInfo.ModelID);
                ModelItem.SubItems.Add(ModelInfo.ModelName);
            }
            // After the loop i equals the array count, so this tests for a non-empty model array.
            if (i > 0)
            {
                lvwModelInfo.Items[0].Selected = true;
            }

            return UserModelInfoCol;
        }
        /// <summary>
        /// //将用户信息加载到树里面
        /// </summary>
        private void AddUserInfoToTree()
        {
            // Builds the selected user's info, fills the label from its first mode, loads the
            // departments, finds the user in them, refreshes that user's modes and caches both
            // that user and the base set before the tree is rebuilt. The label needs at least one
            // model in WorkUserInfo.
            OperUserInfo WorkUserInfo = new OperUserInfo(m_SelectUserID);

            LblInfo.Text="设置对象: "+WorkUserInfo.UserName+"\n所属部门: "+WorkUserInfo.DepartName+"\n当前模式: "+((UserModelInfo)WorkUserInfo.ModelInfoArray[0]).ModelName+"\n1.在左上方的控件中的部门里选择\n你要设置模式的对象\n2.在左下方选择您要设置的模式\n3.在右面控件里设置图层可见性";


            // m_DepartCol is the department list that GetUserIndex and SetUserInfo search.
            m_DepartCol = OperDepartmentInfo.GetAllDepartment(WorkUserInfo);
            // If the selected user is in no department, the method stops here. m_SrcOperUserInfo
            // stays null, the tree is not rebuilt and the model list stays empty.
            if (!GetUserIndex(m_SelectUserID, out m_SrcOperUserInfo)) return;
            int IsHave = IsColHaveUser(m_SelectUserID);
            // Reloads the modes from GetUserModel, so cached edits for this user are replaced by
            // the stored ones at startup.
            m_SrcOperUserInfo.ModelInfoArray = m_SrcOperUserInfo.GetUserModel(m_SelectUserID);
            m_UserModelInfoCol = m_SrcOperUserInfo.ModelInfoArray;
            AddUserInfoToCol(m_SrcOperUserInfo);
            AddUserInfoToCol(m_BaseOperSet);

            tvwUserInfo.Nodes.Clear();
            AddUserInfoToTreeView( m_DepartCol, WorkUserInfo, tvwUserInfo);
        }

        /// <summary>
        /// Linear, case-sensitive search of the cache by login ID; returns the index or -1.
        /// </summary>
        private int IsColHaveUser(string UserID)
        {
            for (int i = 0; i < m_AllUserInfoArray.Count; i++)
            {
                OperUserInfo UserInfo = (OperUserInfo)m_AllUserInfoArray[i];
                if (UserInfo.UserLoginID == UserID)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Inserts or replaces by login ID, keeping one entry per user so the save loops write each
        /// user once. Example: with cache [A, B], a new object for B replaces slot 1, while C is
        /// appended as slot 2.
        /// </summary>
        private void AddUserInfoToCol(OperUserInfo UserInfo)
        {
            for (int i = 0; i < m_AllUserInfoArray.Count; i++)
            {
                OperUserInfo CurUserInfo = (OperUserInfo)m_AllUserInfoArray[i];
                if (CurUserInfo.UserLoginID == UserInfo.UserLoginID)
                {
                    m_AllUserInfoArray[i] = UserInfo;
                    return;
                }
            }
            m_AllUserInfoArray.Add( UserInfo);
        }


        /// <summary>
        /// 将模式列表中的项添加到TreeView控件中
        /// </summary>
        /// <param name="ModelIndex">模式索引索引</param>
        private void AddOneModelToCtrl(int ModelIndex)
        {
            // Builds group nodes with Tag 0 for private, 1 for public and -1 for raster; only the
            // private and public nodes are attached to the tree at the end.
            System.Windows.Forms.TreeNode PrivateLayerNode = new TreeNode();
            PrivateLayerNode.Name = "PrivateLayer";
            PrivateLayerNode.Text = "私有图层";
            PrivateLayerNode.Tag = 0;
            // Groups start ticked and are unticked as soon as one child is hidden, so a group tick
            // means all of its children are visible; an empty group stays ticked.
            PrivateLayerNode.Checked = true;
            System.Windows.Forms.TreeNode PublicLayerNode = new TreeNode();
            PublicLayerNode.Text = "公共图层";
            PublicLayerNode.Name = "PublicLayer";
            PublicLayerNode.Tag = 1;
            PublicLayerNode.Checked = true;
            System.Windows.Forms.TreeNode RaseterNode = new TreeNode();
            RaseterNode.Text = "栅格图层";
            RaseterNode.Name = "RaseterLayer";
            RaseterNode.Tag = -1;
            RaseterNode.Checked = true;
            // With -1 the method returns before tvwLayerInfo is cleared, so the tree keeps what it
            // already showed.
            if (ModelIndex == -1) return;
            OperUserInfo CurUserInfo;
            if (m_SelectUserID != "-1")
            {
                if (m_SrcOperUserInfo == null)
                {
                    return;
                }
                CurUserInfo = m_SrcOperUserInfo;
            }
            else
            {
                CurUserInfo = m_BaseOperSet;
            }
            // ModelIndex must be a valid index into the chosen user's ModelInfoArray.
            UserModelInfo ModelInfo = (UserModelInfo)CurUserInfo.ModelInfoArray[ModelIndex];

            LblInfo.Text = "设置对象: " + CurUserInfo.UserName + "\n所属部门: " + CurUserInfo.DepartName + "\n当前模式: " + ((UserModelInfo)CurUserInfo.ModelInfoArray[ModelIndex]).ModelName + "\n1.在左上方的控件中的部门里选择\n你要设置模式的对象\n2.在左下方选择您要设置的模式\n3.在右面控件里设置图层可见性";
            // All Checked states are set on detached nodes, and the tree is attached at the end.
            tvwLayerInfo.Nodes.Clear();

            for (int i = 0; i < ModelInfo.LayerInfoArray.Count; i++)
            {
                System.Windows.Forms.TreeNode LayerNode = new TreeNode();
                OperLayerInfo LayerInfo = (OperLayerInfo)ModelInfo.LayerInfoArray[i];
                // The name joins the layer name and the public flag, so "Roads" as public gives
                // "Roads1" and as private gives "Roads0", keeping the two lists' node names
                // distinct.
                LayerNode.Name = LayerInfo.LayerName + LayerInfo.IsPublic.ToString();
                LayerNode.Text = LayerInfo.LayerChName;
                if (LayerInfo.LayerVisible == false)
                {
                    LayerNode.Checked = false;
                }
                else
                {
                    LayerNode.Checked = true;
                }
                // Layers whose IsPublic is neither 0 nor 1 get no node.
                if (LayerInfo.IsPublic == 1)
                {
                    LayerNode.Tag = 1;
                    PublicLayerNode.Nodes.Add(LayerNode);
                    if (LayerNode.Checked == false)
                    {
                        PublicLayerNode.Checked = false;
                    }
                }
                else if (LayerInfo.IsPublic == 0)
                {
                    LayerNode.Tag = 0;
                    PrivateLayerNode.Nodes.Add(LayerNode);
                    if (LayerNode.Checked == false)
                    {
                        PrivateLayerNode.Checked = false;
                    }
                }
            }
            tvwLayerInfo.Nodes.Add(PrivateLayerNode);
            tvwLayerInfo.Nodes.Add(PublicLayerNode);
            tvwLayerInfo.ExpandAll();
        }
        /// <summary>
        /// 加载所有用户组信息
        /// </summary>
        private ArrayList LoadAllGroup()
        {
            // 从数据库服务器加载用户信息表
            SqlConnection SQLConn = new SqlConnection(SystemConfig.MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            // Reads every row of the user group table into UserGroupInfo objects, keeping three
            // columns as strings; the finally block disposes the connection even when reading
            // throws.
            SqlCommand SQLComm = SQLConn.CreateCommand();
            SqlDataReader SQLDataReader;
            ArrayList GroupInfoArray = new ArrayList(0);
            UserGroupInfo GroupInfo;
            string SQLSearchStr = "SELECT * FROM " + UserSettingInit.m_strUserGroupTable;
            try
            {
                SQLComm.CommandText = SQLSearchStr;
                SQLConn.Open();
                SQLDataReader = SQLComm.ExecuteReader();
                while (SQLDataReader.Read())
                {
                    GroupInfo = new UserGroupInfo();
                    GroupInfo.GroupAdmin = SQLDataReader["GroupAdmin"].ToString();
                    GroupInfo.GroupID = SQLDataReader["GroupID"].ToString();
                    GroupInfo.GroupName = SQLDataReader["GroupName"].ToString();
                    GroupInfoArray.Add( GroupInfo);
                }
                SQLConn.Close();
            }
            finally
            {
                SQLConn.Dispose();
            }
            return GroupInfoArray;
        }
        /// <summary>
        /// 将用户信息添加到树状控件中
        /// </summary>
        /// <param name="DeptInfoArray">部门数组</param>
        /// <param name="CurUserInfo">当前用户信息</param>
        /// <param name="tvwUserInfo">人员界面树</param>
        private void AddUserInfoToTreeView(ArrayList DeptInfoArray, OperUserInfo CurUserInfo,TreeView tvwUserInfo)
        {
            // Order matters: the base node for administrators comes first, then the group and
            // department nodes from LoadGroupAndMineToTreeView, then each department's user node,
            // which is hung under a department node found by code.
            tvwUserInfo.Nodes.Clear();
            TreeNode UserNode;
            if (CurUserInfo.IsAdmin)//管理员
            {
                UserNode = m_BaseOperSet.UserNode;
                tvwUserInfo.Nodes.Add(UserNode);
            }
            OperDepartmentInfo.LoadGroupAndMineToTreeView(tvwUserInfo, false,"DP");

            for (int i = 0; i < DeptInfoArray.Count; i++)
            {
                OperDepartmentInfo CurDeptInfo = (OperDepartmentInfo)DeptInfoArray[i];
                UserNode = CurDeptInfo.GetNodeByUserID(CurUserInfo);
                TreeNode DeptNode = null;
                TreeNode[] DeptNodeArray = null;
                // Codes of up to four characters are matched by their first two, and longer codes
                // by their first four. Example: "0102" looks for node "01", and "010203" looks for
                // "0102"; Find searches Names across all levels.
                if (CurDeptInfo.m_DepartMentCode.Length <= 4)
                {
                    DeptNodeArray = tvwUserInfo.Nodes.Find(CurDeptInfo.m_DepartMentCode.Substring(0, 2), true);
                    DeptNode = DeptNodeArray.Length > 0 ? DeptNodeArray[0] : null;
                }
                else
                {
                    DeptNodeArray = tvwUserInfo.Nodes.Find(CurDeptInfo.m_DepartMentCode.Substring(0, 4), true);
                    DeptNode = DeptNodeArray.Length > 0 ? DeptNodeArray[0] : null;
                }

                // A user node is attached only when both it and its department node exist;
                // otherwise it is left out.
                if (UserNode != null && DeptNode != null)
                {
                    DeptNode.Nodes.Add(UserNode);
                }
            }
        }

        /// <summary>
        /// Linear search by exact GroupID; returns the position or -1.
        /// </summary>
        private int GetGroupIndexByID(string GroupID, ArrayList GroupCol)
        {
            for (int i = 0; i < GroupCol.Count; i++)
            {
                UserGroupInfo CurGroupInfo = (UserGroupInfo)GroupCol[i];
                if (CurGroupInfo.GroupID == GroupID)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 获取列表返回指定列表的项次
        /// </summary>
        /// <param name="pListView">列表</param>
        /// <returns></returns>
        private int GetLvwSelectIndex(ListView pListView)
        {
            // Returns the first selected row or -1. With MultiSelect off, at most one row is
            // selected.
            for (int i = 0; i < pListView.Items.Count; i++)
            {
                if (pListView.Items[i].Selected)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// 根据系统用户ID获取本地用户
        /// </summary>
        /// <param name="UserID">系统用户ID</param>
        /// <returns>本地用户信息</returns>
        private bool GetUserIndex(string UserID, out OperUserInfo GetUserInfo)
        {
            // Returns the first non-null match from the departments in order. The out value is
            // null and the result false when none match, which includes an empty m_DepartCol.
            for (int i = 0; i < m_DepartCol.Count; i++)
            {
                GetUserInfo = ((OperDepartmentInfo)m_DepartCol[i]).GetUserInfoByID(UserID);
                if (GetUserInfo != null)
                {
                    return true;
                }
            }
            GetUserInfo = null;
            return false;
        }

        private bool SetUserInfo(OperUserInfo SetUserInfo)
        {
            // Hands the user to each department in turn until SetUserInfoByID accepts it, then
            // stores that department back in its slot.
            for (int i = 0; i < m_DepartCol.Count; i++)
            {
                OperDepartmentInfo CurDeptInfo = (OperDepartmentInfo)m_DepartCol[i];
                if (CurDeptInfo.SetUserInfoByID(SetUserInfo))
                {
                    m_DepartCol[i] = CurDeptInfo;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 获取部门含有层数
        /// 公司部门代码被设计为0101，下一级别的代码为0102
        /// </summary>
        /// <returns></returns>
        private int GetTogLen()
        {
            //从数据库加载部门表
            SqlConnection SQLConn = new SqlConnection(SystemConfig.MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            // Returns the shortest DeptCode length in the department table, with the first code as
            // the starting minimum, so the table needs at least one row. Example: "01", "0101" and
            // "010101" give 2.
            SqlCommand SQLComm = SQLConn.CreateCommand();
            SqlDataReader SQLDataReader;
            ArrayList Codelist = new ArrayList(0);
            int lenth, min;
            string strtemp;
            string SQLSearchStr = "SELECT * FROM " + UserSettingInit.m_strUserDepartmentTable;
            try
            {
                SQLComm.CommandText = SQLSearchStr;
                SQLConn.Open();
                SQLDataReader = SQLComm.ExecuteReader();
                while (SQLDataReader.Read())
                {
                    strtemp = SQLDataReader["DeptCode"].ToString();
                    Codelist.Add( strtemp);

                }
                SQLConn.Close();
            }
            finally
            {
                SQLConn.Dispose();
            }
            min = (Codelist[0].ToString()).Length;
            for (int i = 1; i < Codelist.Count; i++)
            {
                strtemp = Codelist[i].ToString();
                if (strtemp.Length < min)
                {
                    min = strtemp.Length;
                }
            }
            return min;
        }

        /// <summary>
        /// 加载所有主表中所有图层信息
        /// </summary>
        private DataTable LoadLayerListToTable()
        {
            // Fills one table with all layer list rows except those whose LayerCustomName contains
            // TEMP; the Shown handler stores it in UserSettingInit.m_LayerListTable.
            SqlConnection SQLConn = new SqlConnection(SystemConfig.MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            SqlDataAdapter SQLDataAdapter;
            DataTable LayerListDataTab;
            DataSet SQLDataSet = new DataSet();
            string SQLSearchStr = "SELECT * FROM " + UserSettingInit.m_strLayerList+" WHERE LayerCustomName NOT LIKE '%TEMP%'";
            try
            {
                SQLConn.Open();
                SQLDataAdapter = new SqlDataAdapter(SQLSearchStr, SQLConn);
                SQLDataAdapter.Fill(SQLDataSet, "LayerListTable");
                SQLConn.Close();
            }
            finally
            {
                SQLConn.Dispose();
            }
            LayerListDataTab = SQLDataSet.Tables["LayerListTable"];
            return LayerListDataTab;
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// 初始化控件显示
        /// </summary>
        private void frmLayerVisibleSetting_Shown(object sender, EventArgs e)
        {
            // Order matters: the layer table is loaded first, then AddUserInfoToTree sets
            // m_SrcOperUserInfo, and only then can AddLayerInfoToCtrl fill the mode list from it.
            UserSettingInit.m_LayerListTable = LoadLayerListToTable();
            m_UserID = UserSettingInit.m_UserID;
            m_SelectUserID = m_UserID;
            AddUserInfoToTree();
            //初始化TreeView控件
            tvwUserInfo.ExpandAll();
            // User nodes are named by login ID, so this selects the logged-in user's node when it
            // is in the tree.
            TreeNode[] tvwArray = tvwUserInfo.Nodes.Find(m_SelectUserID, true);
            if (tvwArray.Length > 0) tvwUserInfo.SelectedNode = tvwArray[0];
           //初始化List控件
            AddLayerInfoToCtrl();
            tvwLayerInfo.ExpandAll();
      }
        /// <summary>
        /// 保存操作模式的信息
        /// </summary>
        private void btnSaveExit_Click(object sender, EventArgs e)
        {
            // Walks every cached user and saves only the models flagged IsSettingChanged, with
            // base models ("-1") going to SaveBaseModelSettingToDB. When the map manager's user is
            // saved, the map is refreshed.
            try
            {
                // Disabled during the save; they are not re-enabled because both paths close the
                // form.
                btnApplay.Enabled = false;
                btnSaveExit.Enabled = false;
                for (int i = 0; i < m_AllUserInfoArray.Count; i++)
                {
                    OperUserInfo UserInfo = (OperUserInfo)m_AllUserInfoArray[i];
                    for (int j = 0; j < UserInfo.ModelInfoArray.Count; j++)
                    {
                        UserModelInfo ModelInfo = (UserModelInfo)UserInfo.ModelInfoArray[j];
                        if (ModelInfo.IsSettingChanged)
                        {
                            if(ModelInfo.UserLoginID=="-1") ModelInfo.SaveBaseModelSettingToDB();
                            else ModelInfo.SaveOperInfoToDB();
                        }
                    }
                    if (UserInfo.UserLoginID == m_CurMapLayerManager.UserLoginID)
                    {
                        m_CurMapLayerManager.LoadUserOperateInfo();
                        m_CurMapLayerManager.UseCurOperateModelToMainMap();
                        m_CurMapLayerManager.UpdateUIControlByMapCtrl();
                    }
                }
                // Yes tells the static entry point that the modes were saved; the exception path
                // below shows the error and sets OK, which it reports as false.
                this.DialogResult = DialogResult.Yes;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存操作模式失败:" + ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.OK;
                Close();
            }

        }

        /// <summary>
        /// 在操作模式列表改变的时候
        /// </summary>
        private void tvwLayerInfo_AfterCheck(object sender, TreeViewEventArgs  e)
        {
            // Nested AfterCheck calls, raised by this handler's own Checked changes, stop here.
            if (!m_IsSetComplete) return;
            TreeNode CurNode = e.Node;
            int i,j;
            if (m_SelectUserID != "-1")
            {
                if (m_SrcOperUserInfo == null) return;
            }
            // The selected row is used as the index into m_UserModelInfoCol; with no row selected
            // the tick is not recorded.
            j = GetLvwSelectIndex(this.lvwModelInfo);
            if (j == -1)
            {
                return;//未选中任何模式项
            }
            // Apply is enabled only while the selected user is the logged-in user.
            if (m_SelectUserID == m_UserID) btnApplay.Enabled = true;
            else btnApplay.Enabled = false;
            // A group node pushes its state to every child and records each child's visibility in
            // the selected model. The children's own AfterCheck calls return at the guard.
            if (e.Node.Name == "PrivateLayer" || e.Node.Name == "PublicLayer" || e.Node.Name == "RaseterLayer")
            {
                m_IsSetComplete = false;
                //总父节点，设置子节点
                UserModelInfo ModelInfo = (UserModelInfo)m_UserModelInfoCol[j];
                for (i = 0; i < e.Node.Nodes.Count; i++)
                {
                    e.Node.Nodes[i].Checked = e.Node.Checked;
                    ModelInfo.SetLayerInfoVisibleByNode(e.Node.Nodes[i]);
                }
                m_UserModelInfoCol[j] = ModelInfo;
            }
            else
            {
                //设置单个点
                m_IsSetComplete = false;
                ((UserModelInfo)m_UserModelInfoCol[j]).SetLayerInfoVisibleByNode(e.Node);
                // Recomputes the parent from its children: untick on the first hidden child, or
                // tick when the loop ends without a break. Example: with three children and the
                // second unticked, the loop breaks at i = 1 and the parent is unticked; with all
                // ticked, i reaches 3 and the parent is ticked.
                for (i = 0; i < e.Node.Parent.Nodes.Count; i++)
                {
                    if (e.Node.Parent.Nodes[i].Checked == false)
                    {
                        e.Node.Parent.Checked = false;
                        break;
                    }
                }
                if (i == e.Node.Parent.Nodes.Count)
                {
                    e.Node.Parent.Checked = true;
                }
            }
            // Writes the edited list back to its owner and caches that owner, so OK and Apply find
            // the changes.
            if (m_SelectUserID != "-1")
            {
                m_SrcOperUserInfo.ModelInfoArray = m_UserModelInfoCol;
                AddUserInfoToCol(m_SrcOperUserInfo);
            }
            else
            {
                m_BaseOperSet.ModelInfoArray = m_UserModelInfoCol;
                AddUserInfoToCol(m_BaseOperSet);
            }
            // The guard is cleared only here, after all node changes are done.
            m_IsSetComplete = true;
        }

        private void lvwModelInfo_Click(object sender, EventArgs e)
        {
            // With no row selected, row 0 is highlighted but -1 is passed on, so AddOneModelToCtrl
            // leaves the layer tree unchanged.
            int index = GetLvwSelectIndex(this.lvwModelInfo);
            if (index == -1)
            {
                lvwModelInfo.Items[0].Selected = true;
            }
            AddOneModelToCtrl(index);
        }

        private void tvwUserInfo_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only nodes tagged "US", in any letter case, are users. Other nodes disable the layer
            // tree, so no ticks can be made without a user.
            if (e.Node.Tag.ToString().ToUpper() != "US")
            {
                tvwLayerInfo.Enabled = false;
                return;
            }
            else
            {
                tvwLayerInfo.Enabled = true;
                m_SelectUserID = e.Node.Name;
                int I = 0;
                // The cache is checked first so that unsaved edits for a user survive switching
                // away and back.
                for (I = 0; I < m_AllUserInfoArray.Count; I++)
                {
                    OperUserInfo UserInfo = (OperUserInfo)m_AllUserInfoArray[I];
                    if (UserInfo.UserLoginID == m_SelectUserID)
                    {
                        m_SrcOperUserInfo = UserInfo;
                        break;
                    }
                }
                // Not cached: the user is found in the departments, their modes are loaded and the
                // user is cached.
                if (I == m_AllUserInfoArray.Count)
                {
                    GetUserIndex(m_SelectUserID, out m_SrcOperUserInfo);
                    m_SrcOperUserInfo.ModelInfoArray = m_SrcOperUserInfo.GetUserModel(m_SrcOperUserInfo.UserLoginID);
                    m_AllUserInfoArray.Add(m_SrcOperUserInfo);
                }
                m_UserModelInfoCol = m_SrcOperUserInfo.ModelInfoArray;
                // Model 0 is shown after a user switch, and its row is selected so that the ticks
                // go into the mode that is shown.
                lvwModelInfo.Items[0].Selected = true;
                AddOneModelToCtrl(0);
                tvwLayerInfo.ExpandAll();
            }
        }
        /// <summary>
        /// 应用(自动保存)操作模式的信息
        /// </summary>
        private void btnApplay_Click(object sender, EventArgs e)
        {
           // Runs the same save loop as OK, but the form stays open. Apply stays disabled until a
           // tick made for the logged-in user enables it again, and the catch path only re-enables
           // OK and Cancel.
           try
            {
                btnApplay.Enabled = false;
                btnSaveExit.Enabled = false;
                btnCancel.Enabled = false;
                for (int i = 0; i < m_AllUserInfoArray.Count; i++)
                {
                    OperUserInfo UserInfo = (OperUserInfo)m_AllUserInfoArray[i];
                    for (int j = 0; j < UserInfo.ModelInfoArray.Count; j++)
                    {
                        UserModelInfo ModelInfo = (UserModelInfo)UserInfo.ModelInfoArray[j];
                        if (ModelInfo.IsSettingChanged)
                        {
                            if (ModelInfo.UserLoginID == "-1") ModelInfo.SaveBaseModelSettingToDB();
                            else ModelInfo.SaveOperInfoToDB();
                        }
                    }
                    //如果保存设置信息的是当前登录用户，那么就更新地图控件的显示
                    if (UserInfo.UserLoginID == m_CurMapLayerManager.UserLoginID)
                    {
                        m_CurMapLayerManager.LoadUserOperateInfo();
                        m_CurMapLayerManager.UseCurOperateModelToMainMap();
                        m_CurMapLayerManager.UpdateUIControlByMapCtrl();
                    }
                }
               btnSaveExit.Enabled = true;
               btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                btnSaveExit.Enabled = true;
                btnCancel.Enabled = true;
            }
        }

        /// <summary>
        /// 不保存操作模式的信息
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing; edits kept in m_AllUserInfoArray are dropped with the form.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        /// <summary>
        /// Copies the current user's settings to one user chosen in FrmCopyLayerSettingToUser,
        /// found by the chosen node's Name. The copy goes into the cached entry or a new one and is
        /// written only by OK or Apply.
        /// </summary>
        private void ctxUserItemUseCurSettingToOther_Click(object sender, EventArgs e)
        {
            string UserID = "";
            FrmCopyLayerSettingToUser FrmCopyToUser = new FrmCopyLayerSettingToUser(tvwUserInfo);
            FrmCopyToUser.ShowDialog(this);
            if (FrmCopyToUser.DialogResult == DialogResult.OK)
            {
                if (FrmCopyToUser.m_UserInfoNode != null)
                {
                    UserID = FrmCopyToUser.m_UserInfoNode.Name;
                }
                else
                {
                    MessageBox.Show("没有选择需要设置到的用户,如需设置请重新选择.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                return;
            }
            int i = 0;
            // Exact, case-sensitive login ID match, unlike the case-insensitive match in the
            // apply-to-all handler.
            for (i = 0; i < m_AllUserInfoArray.Count; i++)
             {
                 OperUserInfo UserInfo = (OperUserInfo)m_AllUserInfoArray[i];
                 if (UserInfo.UserLoginID == UserID)
                 {
                     OperUserInfo.CopyOperUserInfo(m_SrcOperUserInfo, UserInfo);
                     m_AllUserInfoArray[i] = UserInfo;
                     break;
                 }
            }
            if (i == m_AllUserInfoArray.Count)
            {
                OperUserInfo RealUserInfo = new OperUserInfo(UserID);
                OperUserInfo.CopyOperUserInfo(m_SrcOperUserInfo, RealUserInfo);
                m_AllUserInfoArray.Add(RealUserInfo);
            }
        }
        private void ctxItemUserUseCurSettingToAll_Click(object sender, EventArgs e)
        {
            // Uses UserSettingInit.m_SQLConnInfo rather than the SDE connection string used by the
            // other queries, and reads each distinct LoginID that has operation settings stored.
            SqlConnection SQLConn =new SqlConnection(UserSettingInit.m_SQLConnInfo);
            SqlCommand SQLComm=SQLConn.CreateCommand();
            List<string> UserIDCol = new List<string>();
            string SQLSearchStr = "SELECT DISTINCT LoginID FROM " + UserSettingInit.m_strUserOperSetTable;
            SQLComm.CommandText = SQLSearchStr;
            SQLConn.Open();
            SqlDataReader SQLDataReader = SQLComm.ExecuteReader();
            while (SQLDataReader.Read())
            {
                UserIDCol.Add( SQLDataReader["LoginID"].ToString());
            }
            SQLConn.Close();
            for (int i = 0; i < UserIDCol.Count; i++)
            {
                int index = 0;
                string UserID = UserIDCol[i].ToString();
                for (index = 0; index < m_AllUserInfoArray.Count; index++)
                {
                    OperUserInfo UserInfo = (OperUserInfo)m_AllUserInfoArray[index];
                    // The source user never matches, so for that ID the loop runs to the end
                    // without a break.
                    if (UserInfo.UserLoginID.ToUpper() == UserID.ToUpper() && UserInfo.UserLoginID.ToUpper() != m_SrcOperUserInfo.UserLoginID.ToUpper())
                    {
                        OperUserInfo.CopyOperUserInfo(m_SrcOperUserInfo, UserInfo);
                        break;
                    }
                }
                // index equal to the count means no cached entry; the second test stops the source
                // user from being copied onto a new copy of itself. Example: for IDs "a", "B" and
                // the source's own ID, only "a" and "B" receive the settings.
                if (index == m_AllUserInfoArray.Count && UserID.ToUpper() != m_SrcOperUserInfo.UserLoginID.ToUpper())
                {
                    OperUserInfo RealUserInfo = new OperUserInfo(UserID);
                    OperUserInfo.CopyOperUserInfo(m_SrcOperUserInfo, RealUserInfo);
                    m_AllUserInfoArray.Add(RealUserInfo);
                }
            }
        }
    }
}
