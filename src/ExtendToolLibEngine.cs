/*
 * Holds the tools of one extension-tool library and builds the library's tree node for a given
 * mode ID. Each ToolInfo carries an OperID naming the mode it belongs to, and "-1" means it
 * belongs to no mode. AddToolForModel and DeleteToolForModel change that OperID for a tool found
 * by name without regard to case, and DeleteAllToolForModel resets every tool of one mode.
 * GetNodeInfo then gathers the nodes of tools that are in the mode or unassigned, checks those
 * whose Tag equals the mode ID, and wraps them in a new library node. That library node is checked
 * only when all of them are.
 */
using System.Collections;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// The fields are static, so one set of values is shared across the process; nothing in this
    /// class assigns them, so they stay null until assigned.
    /// </summary>
    internal class OperateModelDefineAppInit
    {
        public static string m_SQLConnInfo;                     //数据库连接
        public static string m_strOperateModelDefineTable;      //编辑工具模式定义表
        public static string m_strOperateModelFuncItemTable;    //编辑工具模式扩展工具关联表
        public static string m_strDefaultSettintTable;          //用户默认表
        public static string m_strExtendToolInfoTable;          //扩展工具表
        public static string m_strExtentLibInfoTable;           //扩展工具库表
        public static string m_LayerNameView;                   //要素层名称表
        public static string m_UserGroupInfo;                   //用户组表
        public static string m_UserInfoTable;                   //用户信息表
        public static string m_UserOperSettingTable;            //用户权限表
    }

    //********************工具信息*******************/
    class ToolInfo
    {
        public string ToolID;
        public string ToolCaption;
        public string ToolName;
        /// <summary>
        /// Its Tag, not the OperID field, is what GetNodeByArray compares as a string with the mode
        /// ID to decide whether the node is checked.
        /// </summary>
        public TreeNode ToolNode = new TreeNode();
        public bool IsUsed;
        /// <summary>
        /// "-1" marks a tool that belongs to no mode; GetNodeInfo lists such tools under every
        /// mode.
        /// </summary>
        public string OperID;
    }
    //***************扩展工具库信息***************/
    class OperLibInfo
    {
        /// <summary>
        /// Every method here casts the elements to ToolInfo.
        /// </summary>
        public ArrayList m_ToolCol = new ArrayList(0);
        public TreeNode m_Node = new TreeNode();
        public string m_LibName;
        public string m_LibCaption;
        public string m_LibID;
        /// <summary>
        /// 获得扩展工具库节点
        /// </summary>
        /// <param name="OperID"></param>
        public void GetNodeInfo(string OperID)
        {
            int i;
            ToolInfo ToolinfoCol = new ToolInfo();
            TreeNode[] tnAry;
            bool isChecked = false;
            ArrayList ToolNodeCol = new ArrayList(0);
            for (i = 0; i < m_ToolCol.Count; i++)
            {
                ToolinfoCol = (ToolInfo)m_ToolCol[i];
                // Example: for OperID "5", tools with OperID "5" or "-1" are gathered and tools of
                // any other mode are left out.
                if (ToolinfoCol.OperID == OperID || ToolinfoCol.OperID == "-1")
                {
                    ToolNodeCol.Add(ToolinfoCol.ToolNode);
                }
            }

            tnAry = GetNodeByArray(ToolNodeCol, OperID, out isChecked);
            // Each call replaces m_Node with a fresh node, so a node obtained from an earlier call
            // is not updated.
            m_Node = new TreeNode(m_LibCaption, tnAry);
            m_Node.Name = m_LibName;
            m_Node.Tag = m_LibID;
            // A fresh TreeNode starts unchecked, so the library node stays unchecked unless every
            // child matched.
            if (isChecked == true)
            {
                m_Node.Checked = true;
            }
        }

        private TreeNode[] GetNodeByArray(ArrayList pNodeArry, string OperID, out bool isChecked)
        {
            int i;
            int OperCount = 0;
            TreeNode[] tnArry = new TreeNode[pNodeArry.Count];
            for (i = 0; i < pNodeArry.Count; i++)
            {
                tnArry[i] = (TreeNode)pNodeArry[i];
                // Matching children are checked, and the others keep whatever check state they
                // already had. Example: of 3 nodes, 2 have Tag "5", so OperCount is 2, not 3, and
                // isChecked is false.
                if (tnArry[i].Tag.ToString() == OperID)
                {
                    tnArry[i].Checked = true;
                    OperCount += 1;
                }
            }
            // An empty list gives false, so a library with no listed tools is never checked.
            if (OperCount == pNodeArry.Count && pNodeArry.Count > 0)
            {
                isChecked = true;
            }
            else
            {
                isChecked = false;
            }
            return tnArry;
        }

        /// <summary>
        /// 把工具添加到模式中去
        /// </summary>
        /// <param name="OperID">模式ID</param>
        /// <param name="ToolName">工具名称</param>
        /// <returns></returns>
        public ToolInfo AddToolForModel(string OperID, string ToolName)
        {
            // Only the first tool whose name matches without regard to case is changed; its node's
            // check state is left alone, and null is returned when no name matches.
            for (int i = 0; i < m_ToolCol.Count; i++)
            {
                ToolInfo Tool = (ToolInfo)m_ToolCol[i];
                if (ToolName.ToUpper() == Tool.ToolName.ToUpper())
                {
                    ((ToolInfo)m_ToolCol[i]).OperID = OperID;
                    return (ToolInfo)m_ToolCol[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 判断工具是否存在
        /// </summary>
        /// <param name="OperID">模式ID</param>
        /// <param name="ToolName">工具名称</param>
        /// <returns></returns>
        public bool IsToolExsit(string OperID, string ToolName)
        {
            // Returns true as soon as any tool's name matches without regard to case, whatever
            // mode that tool belongs to.
            for (int i = 0; i < m_ToolCol.Count; i++)
            {
                ToolInfo Tool = (ToolInfo)m_ToolCol[i];
                if (ToolName.ToUpper() == Tool.ToolName.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 把从模式中删除工具
        /// </summary>
        /// <param name="OperID">模式ID</param>
        /// <param name="ToolName">工具名称</param>
        /// <returns></returns>
        public ToolInfo DeleteToolForModel(string OperID, string ToolName)
        {
            for (int i = 0; i < m_ToolCol.Count; i++)
            {
                ToolInfo Tool = (ToolInfo)m_ToolCol[i];
                if (ToolName.ToUpper() == Tool.ToolName.ToUpper())
                {
                    ((ToolInfo)m_ToolCol[i]).OperID = "-1";
                    return (ToolInfo)m_ToolCol[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 把从模式中删除工具
        /// </summary>
        /// <param name="OperID">模式ID</param>
        public bool DeleteAllToolForModel(string OperID)
        {
            // Unlike DeleteToolForModel, this also unchecks each reset tool's node; an empty list
            // returns true, and false comes back only when an exception is raised inside the loop.
            try
            {
                for (int i = 0; i < m_ToolCol.Count; i++)
                {
                    ToolInfo Tool = (ToolInfo)m_ToolCol[i];
                    if (Tool.OperID == OperID)
                    {
                        ((ToolInfo)m_ToolCol[i]).OperID = "-1";
                        ((ToolInfo)m_ToolCol[i]).ToolNode.Checked = false;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
