using System;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public partial class frmUserSelector : Form
    {
        //选中用户的登录名(默认用户为"default")
        private string m_SelectUserID = "";

        public frmUserSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 选择一个用户。Returns the chosen user's login ID ("default" for the default user) or ""
        /// on Cancel. The tree holds the groups and users the given login may manage.
        /// </summary>
        public static string SelectUserID(string UserLoginID)
        {
            frmUserSelector frm = new frmUserSelector();
            MapLayerDBUtil.LoadUserInfoToTreeView(UserLoginID, frm.tvwUserInfo);
            if (frm.ShowDialog() == DialogResult.OK)
                return frm.m_SelectUserID;
            else
                return "";
        }

        private void tvwUserInfo_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // User nodes have image 2 and the key "U" + login ID.
            if (e.Node.ImageIndex == 2)
            {
                m_SelectUserID = e.Node.Name.Substring(1);
                CmdOK.Enabled = true;
            }
            else
            {
                m_SelectUserID = "";
                CmdOK.Enabled = false;
            }
        }
    }
}
