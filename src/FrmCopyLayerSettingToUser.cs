/*
 * Dialog that copies the top-level nodes of a caller's tree, except those named "-1", and lets the
 * user pick a node tagged "US". The picked node stays in m_UserInfoNode for the caller after OK.
 */
using System;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public partial class FrmCopyLayerSettingToUser : Form
    {

        /// <summary>
        /// Null unless a "US" node is selected. It refers to this dialog's cloned node, not the
        /// caller's node.
        /// </summary>
        public TreeNode m_UserInfoNode;

        #region 构造函数
        public FrmCopyLayerSettingToUser(TreeView AddTree)
        {
            InitializeComponent();

            InitCtrl(AddTree);
        }

        //初始化树
        private bool InitCtrl(TreeView UserTree)
        {
                    TreeNode pNode = new TreeNode();        
                        tvwUserInfo.Nodes.Clear();
                        for (int i = 0; i < UserTree.Nodes.Count; i++)
                        { 
                            // Clone copies the node together with its children, so the caller's
                            // tree stays unchanged.
                            pNode =(TreeNode)  UserTree.Nodes[i].Clone();
                            if (pNode.Name != "-1")
                            {
                                tvwUserInfo.Nodes.Add(pNode); 
                            }
                        }
                        tvwUserInfo.ExpandAll();

                        // The result reports whether any node was copied, and the constructor
                        // ignores it.
                        if (tvwUserInfo.Nodes.Count == 0)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
        }


        #endregion

        /// <summary>
        /// The OK button's DialogResult, set in the designer, closes the dialog by itself.
        /// </summary>
        private void CmdOK_Click(object sender, EventArgs e)
        {
            
        }

        #region 窗体事件
        private void TvwUser_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Each selection resets the choice, so OK is enabled only while a "US" node is
            // selected.
            if (e.Node.Tag.ToString() == "US")
            {
                m_UserInfoNode = e.Node;
                CmdOK.Enabled = true;
            }
            else
            {
                m_UserInfoNode = null;
                CmdOK.Enabled = false;
            }
        }
        #endregion
    }
}
