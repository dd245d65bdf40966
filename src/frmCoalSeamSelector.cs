/*
 * Shows a modal list of the current mine's coal seams and returns the code of the chosen one.
 * SelectCoalSeamCode fills the list in the same order as m_CoalSeamInfos, so a list index maps
 * straight to an array entry. OK is enabled only while an item is selected.
 */
using System;
using System.Windows.Forms;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public partial class frmCoalSeamSelector : Form
    {
        //当前矿的煤层(与列表中的顺序一致)
        private CoalSeamInfo[] m_CoalSeamInfos = null;

        public frmCoalSeamSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 选择当前矿的一个煤层。Returns the chosen seam's code, or "" on Cancel.
        /// </summary>
        /// <param name="UserLoginID">当前登录用户</param>
        /// <param name="SelectUserID">图层设置所属的用户</param>
        public static string SelectCoalSeamCode(string UserLoginID, string SelectUserID)
        {
            frmCoalSeamSelector frm = new frmCoalSeamSelector();
            // The list text is built from this same array, so list item i is m_CoalSeamInfos[i],
            // shown as name(code).
            frm.m_CoalSeamInfos = ZipClassName.CurMineCoalSeamInfo;
            foreach (CoalSeamInfo pCoalSeamInfo in frm.m_CoalSeamInfos)
                frm.lstCoalSeam.Items.Add(pCoalSeamInfo.CoalSeamName + "(" + pCoalSeamInfo.CoalSeamCode + ")");
            // Cancel and closing the window both give an empty string. The SelectedIndex check
            // also covers an OK result with nothing selected.
            if (frm.ShowDialog() == DialogResult.OK && frm.lstCoalSeam.SelectedIndex >= 0)
                return frm.m_CoalSeamInfos[frm.lstCoalSeam.SelectedIndex].CoalSeamCode;
            else
                return "";
        }

        private void lstCoalSeam_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps OK disabled while no seam is selected. The designer starts the button
            // disabled.
            CmdOK.Enabled = (lstCoalSeam.SelectedIndex >= 0);
        }
    }
}
