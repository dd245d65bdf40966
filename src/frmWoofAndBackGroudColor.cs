/*
 * Manages the current login's map grids. Grid names are listed from the GridSetInfo table with a
 * parameterised SQL query, and frmCreateLongitudeAndWoof is opened to create or edit a grid on the
 * map. On load the form starts an edit session on the shared SDE workspace only if none is
 * running, and keeps it in m_pWorkspaceEdit. The grid form reports written features through
 * NofityNeedSaveMapEdit. On close, only a session this form started is stopped, and it is saved
 * only if that report came.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 用户经纬网管理:列出当前用户的经纬网,新建和编辑经纬网
    /// </summary>
    public partial class frmWoofAndBackGroudColor : Form
    {
        private IMap m_pMap = null;
        private string m_LoginID = "";
        //本窗体开启的编辑会话
        private IWorkspaceEdit m_pWorkspaceEdit = null;
        //是否有需要保存的地图编辑
        private bool m_NeedSaveMapEdit = false;

        public frmWoofAndBackGroudColor(IMap pMap, string LoginID)
        {
            InitializeComponent();
            m_pMap = pMap;
            m_LoginID = LoginID;
        }

        /// <summary>
        /// 通知本窗体有经纬线要素写入,关闭时需要保存编辑
        /// </summary>
        public void NofityNeedSaveMapEdit()
        {
            m_NeedSaveMapEdit = true;
        }

        /// <summary>
        /// 加载当前用户的经纬网名称
        /// </summary>
        private void LoadGridInfo()
        {
            lstGridName.Items.Clear();
            // The table name is built from the layer naming scheme. The login is bound as a
            // parameter, and a null login queries for an empty LoginID.
            string strSql = "Select GridName From " + ZipClassName.GetLayerFullName(EnumLayerName.GridSetInfo, "00", EnumGeometryType.multipoint)
                            + " Where LoginID=@LoginID";
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand pCommand = new SqlCommand(strSql, conn);
                pCommand.Parameters.AddWithValue("@LoginID", m_LoginID ?? string.Empty);
                SqlDataReader reader = pCommand.ExecuteReader();
                while (reader.Read())
                {
                    lstGridName.Items.Add(reader["GridName"].ToString());
                }
                // The using block disposes the connection even when reading throws.
                reader.Close();
            }
        }

        /// <summary>
        /// The grid features are written inside this edit session (frmCreateLongitudeAndWoof only
        /// opens edit operations), so it is started here unless one is already running.
        /// </summary>
        private void frmWoofAndBackGroudColor_Load(object sender, EventArgs e)
        {
            try
            {
                IWorkspaceEdit pWorkspaceEdit = (IWorkspaceEdit)MapLayerAOUtil.Instance.CurSdeWorkspace;
                if (!pWorkspaceEdit.IsBeingEdited())
                {
                    // Passing false starts the session without undo/redo.
                    pWorkspaceEdit.StartEditing(false);
                    // The field stays null when a session was already running, so FormClosed never
                    // stops a session that another caller started.
                    m_pWorkspaceEdit = pWorkspaceEdit;
                }
                // The load sits inside the try, so a database error shows a message and the form
                // still opens with an empty list.
                LoadGridInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show("加载经纬网信息出错！错误：" + ex.Message, "系统提示");
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            string strGridName;
            if (frmCreateLongitudeAndWoof.EditLongitudeAndWoof(this, m_pMap, m_LoginID, out strGridName))
            {
                // The list is reloaded before the new name is selected. SelectedItem only takes
                // effect if strGridName is among the loaded names.
                LoadGridInfo();
                lstGridName.SelectedItem = strGridName;
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (lstGridName.SelectedIndex < 0)
            {
                MessageBox.Show("请选择一个经纬网！", "系统提示");
                return;
            }
            // This overload's result is ignored and the list is not reloaded afterwards.
            frmCreateLongitudeAndWoof.EditLongitudeAndWoof(this, m_pMap, lstGridName.SelectedItem.ToString(), m_LoginID);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 关闭时结束本窗体开启的编辑会话,有经纬线写入时保存编辑
        /// </summary>
        private void frmWoofAndBackGroudColor_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (m_pWorkspaceEdit != null)
                {
                    // With false, StopEditing discards the session's edits.
                    m_pWorkspaceEdit.StopEditing(m_NeedSaveMapEdit);
                    // Cleared so that a later pass does not stop the same session twice.
                    m_pWorkspaceEdit = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存经纬线出错！错误：" + ex.Message, "系统提示");
            }
        }
    }
}
