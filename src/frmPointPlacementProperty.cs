/*
 * Lets a user edit how point labels are placed, working on an ArcGIS overposter properties object
 * through a modal dialog. A static EditPlacemnetProperty overload clones the incoming properties,
 * fills the radio buttons from PointPlacementMethod and shows the form. The radio handlers, the
 * eight position pictures and the angle and field sub-editors all write straight into the shared
 * m_pBasicOLPro. On OK that edited object is returned; otherwise the clone taken before editing is
 * returned. The chosen around-point position is stored as a priority of 9: the click handler
 * writes it, and InitGrbPic reads it back to highlight a picture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public partial class frmPointPlacementProperty : Form
    {
        /// <summary>
        /// Live properties object being edited. Every handler writes into it directly, and the
        /// angle and field buttons may replace it with the object their editors return. It must be
        /// assigned before LoadPolygonPlacementPropertyToUI runs, because checking a radio button
        /// there fires handlers that use it.
        /// </summary>
        IBasicOverposterLayerProperties4 m_pBasicOLPro;
        /// <summary>
        /// Copy made with IClone.Clone before any edit. EditPlacemnetProperty hands it back when
        /// the dialog ends with anything other than OK, because by then m_pBasicOLPro may already
        /// have been changed in place.
        /// </summary>
        IClone m_pCloneBasicOLPro;
        /// <summary>
        /// Layer passed on to the rotation field editor; it stays null when the single-argument
        /// overload opens the dialog.
        /// </summary>
        IGeoFeatureLayer m_pGeoFeatureLaeyr;
        /// <summary>
        /// False from construction until LoadPolygonPlacementPropertyToUI has finished setting up
        /// the controls.
        /// </summary>
        bool m_UIInitFinished;
        /// <summary>
        /// Counter stamped into a picture's Tag on each click and then incremented, so the most
        /// recently clicked picture is the one whose Tag equals m_picClickTimes - 1. It starts at
        /// 1, so the first click stamps 1 and the zeros written by InitGrbPic never match
        /// afterwards.
        /// </summary>
        int m_picClickTimes = 1;

        public frmPointPlacementProperty()
        {
            m_UIInitFinished = false;
            InitializeComponent();
        }

        /// <summary>
        /// Opens the dialog without a layer and disables the rotation field radio button. Callers
        /// must use the return value: after OK it is the edited object, otherwise it is the
        /// pre-edit clone, while the object passed in may already hold changes made during the
        /// dialog.
        /// </summary>
        public static IBasicOverposterLayerProperties4 EditPlacemnetProperty(IBasicOverposterLayerProperties4 pBasicOLPro)
        {
            frmPointPlacementProperty frm = new frmPointPlacementProperty();
            frm.m_pBasicOLPro = pBasicOLPro;
            // pBasicOLPro must support IClone; otherwise the as cast yields null and the Clone
            // call throws.
            IClone pClone = pBasicOLPro as IClone;
            frm.m_pCloneBasicOLPro = pClone.Clone();
            frm.LoadPolygonPlacementPropertyToUI(pBasicOLPro);
            frm.rbField.Enabled = false;
            // ShowDialog blocks until btnOK_Click or btnCancel_Click sets DialogResult; closing
            // the window from its title bar yields Cancel and so also takes the clone branch.
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {
                return frm.m_pBasicOLPro;
            }
            else
            {
                return frm.m_pCloneBasicOLPro as IBasicOverposterLayerProperties4;
            }
        }

        /// <summary>
        /// Same flow as the other overload, but keeps the layer for the rotation field editor and
        /// leaves the rotation field option enabled.
        /// </summary>
        public static IBasicOverposterLayerProperties4 EditPlacemnetProperty(IBasicOverposterLayerProperties4 pBasicOLPro, IGeoFeatureLayer pGeoFeatureLayer)
        {
            frmPointPlacementProperty frm = new frmPointPlacementProperty();
            frm.m_pBasicOLPro = pBasicOLPro;
            IClone pClone = pBasicOLPro as IClone;
            frm.m_pCloneBasicOLPro = pClone.Clone();
            frm.m_pGeoFeatureLaeyr = pGeoFeatureLayer;
            frm.LoadPolygonPlacementPropertyToUI(pBasicOLPro);
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {
                return frm.m_pBasicOLPro;
            }
            else
            {
                return frm.m_pCloneBasicOLPro as IBasicOverposterLayerProperties4;
            }
        }


        /// <summary>
        /// Checks the radio button that matches the stored method and sets which of the position
        /// grid, angle button and field button are usable. Setting Checked from false to true fires
        /// that button's CheckedChanged handler, which writes the same method back and repeats the
        /// enable settings; the on-top handler also sets PointPlacementOnTop to true. A method
        /// outside these four cases leaves every radio unchecked and all controls in their designer
        /// state.
        /// </summary>
        void LoadPolygonPlacementPropertyToUI(IBasicOverposterLayerProperties4 pBasicOLPro)
        {
            switch (pBasicOLPro.PointPlacementMethod)
            {
                case esriOverposterPointPlacementMethod.esriAroundPoint:
                    //偏移并环绕点标注
                    InitGrbPic();
                    rbRound.Checked = true;
                    btnField.Enabled = false;
                    btnAngle.Enabled = false;
                    break;
                case esriOverposterPointPlacementMethod.esriOnTopPoint:
                    //标注在点上
                    rbOnTop.Checked = true;
                    grbLocation.Enabled = false;
                    btnField.Enabled = false;
                    btnAngle.Enabled = false;
                    break;
                case esriOverposterPointPlacementMethod.esriSpecifiedAngles:
                    rbAngle.Checked = true;
                    btnField.Enabled = false;
                    grbLocation.Enabled = false;
                    break;
                case esriOverposterPointPlacementMethod.esriRotationField:
                    rbField.Checked = true;
                    btnAngle.Enabled = false;
                    grbLocation.Enabled = false;
                    break;
            }
            m_UIInitFinished = true;
        }

        /// <summary>
        /// 根据存储的属性，初始化定位图片框的颜色
        /// </summary>
        void InitGrbPic()
        {
            // Tags start at 0, below the first click stamp of 1, so once UpdatePicsColor runs none
            // of these pictures counts as the last one clicked.
            picB.Tag = 0;
            picL.Tag = 0;
            picLB.Tag = 0;
            picLT.Tag = 0;
            picR.Tag = 0;
            picRB.Tag = 0;
            picRT.Tag = 0;
            picT.Tag = 0;

            // Highlights the first position whose priority is 9, tested in the fixed order below;
            // if two positions held 9, only the first would be shown. Example: the priorities
            // written by the picL case have CenterLeft 9 and no other 9, so every earlier test
            // fails and picL turns Lime.
            if (m_pBasicOLPro.PointPlacementPriorities.BelowCenter == 9)
            {
                picB.BackColor = System.Drawing.Color.Lime;
                return;
            }
            if (m_pBasicOLPro.PointPlacementPriorities.AboveLeft == 9)
            {
                picLT.BackColor = System.Drawing.Color.Lime;
                return;
            }
            if (m_pBasicOLPro.PointPlacementPriorities.AboveCenter == 9)
            {
                picT.BackColor = System.Drawing.Color.Lime;
                return;
            }
            if (m_pBasicOLPro.PointPlacementPriorities.AboveRight == 9)
            {
                picRT.BackColor = System.Drawing.Color.Lime;
                return;
            }
            if (m_pBasicOLPro.PointPlacementPriorities.BelowLeft == 9)
            {
                picLB.BackColor = System.Drawing.Color.Lime;
                return;
            }
            if (m_pBasicOLPro.PointPlacementPriorities.BelowRight == 9)
            {
                picRB.BackColor = System.Drawing.Color.Lime;
                return;
            }
            if (m_pBasicOLPro.PointPlacementPriorities.CenterLeft == 9)
            {
                picL.BackColor = System.Drawing.Color.Lime;
                return;
            }
            if (m_pBasicOLPro.PointPlacementPriorities.CenterRight == 9)
            {
                picR.BackColor = System.Drawing.Color.Lime;
                return;
            }
            // No position holds 9, so picRT is highlighted; the stored priorities themselves are
            // left unchanged.
            picRT.BackColor = System.Drawing.Color.Lime;
        }

        /// <summary>
        /// Repaints all eight position pictures so that only the one stamped by the latest click is
        /// Lime and the rest are Aqua. Example: clicking picL with the counter at 1 stamps picL.Tag
        /// = 1 and raises the counter to 2; here 1 == 2 - 1, so picL turns Lime, while a Tag of 0
        /// or null gives Aqua. A later click on picT stamps 2 and raises the counter to 3, so picL
        /// falls back to Aqua.
        /// </summary>
        void UpdatePicsColor()
        {
            // The null test covers pictures that were never stamped because InitGrbPic did not
            // run; the cast assumes any Tag present is a boxed int.
            if (picB.Tag != null && (int)picB.Tag == m_picClickTimes - 1)
            {
                picB.BackColor = System.Drawing.Color.Lime;
            }
            else
            {
                picB.BackColor = System.Drawing.Color.Aqua;
            }
            if (picL.Tag != null && (int)picL.Tag == m_picClickTimes - 1)
            {
                picL.BackColor = System.Drawing.Color.Lime;
            }
            else
            {
                picL.BackColor = System.Drawing.Color.Aqua;
            }
            if (picLB.Tag != null && (int)picLB.Tag == m_picClickTimes - 1)
            {
                picLB.BackColor = System.Drawing.Color.Lime;
            }
            else
            {
                picLB.BackColor = System.Drawing.Color.Aqua;
            }
            if (picLT.Tag != null && (int)picLT.Tag == m_picClickTimes - 1)
            {
                picLT.BackColor = System.Drawing.Color.Lime;
            }
            else
            {
                picLT.BackColor = System.Drawing.Color.Aqua;
            }
            if (picR.Tag != null && (int)picR.Tag == m_picClickTimes - 1)
            {
                picR.BackColor = System.Drawing.Color.Lime;
            }
            else
            {
                picR.BackColor = System.Drawing.Color.Aqua;
            }
            if (picRB.Tag != null && (int)picRB.Tag == m_picClickTimes - 1)
            {
                picRB.BackColor = System.Drawing.Color.Lime;
            }
            else
            {
                picRB.BackColor = System.Drawing.Color.Aqua;
            }
            if (picRT.Tag != null && (int)picRT.Tag == m_picClickTimes - 1)
            {
                picRT.BackColor = System.Drawing.Color.Lime;
            }
            else
            {
                picRT.BackColor = System.Drawing.Color.Aqua;
            }
            if (picT.Tag != null && (int)picT.Tag == m_picClickTimes - 1)
            {
                picT.BackColor = System.Drawing.Color.Lime;
            }
            else
            {
                picT.BackColor = System.Drawing.Color.Aqua;
            }
        }

        /// <summary>
        /// 定位图片框单击，更新定位的属性及界面可用状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picLT_Click(object sender, EventArgs e)
        {
            // Shared Click handler for the eight outer pictures. It branches on the control's
            // Name, so renaming a picture in the designer sends its clicks to the default branch,
            // where they do nothing. Every case writes all eight positions into a fresh priorities
            // object and assigns it as a whole, so no priority from the previous choice survives.
            IPointPlacementPriorities pPointPlacementPriorities = new PointPlacementPrioritiesClass();

            PictureBox pic = (PictureBox)sender;

            switch (pic.Name)
            {
                case ("picB"):
                    //设置属性
                    pPointPlacementPriorities.BelowCenter = 9;
                    pPointPlacementPriorities.AboveCenter = 0;
                    pPointPlacementPriorities.AboveLeft = 0;
                    pPointPlacementPriorities.AboveRight = 0;
                    pPointPlacementPriorities.BelowLeft = 6;
                    pPointPlacementPriorities.BelowRight = 6;
                    pPointPlacementPriorities.CenterLeft = 3;
                    pPointPlacementPriorities.CenterRight = 3;
                    m_pBasicOLPro.PointPlacementPriorities = pPointPlacementPriorities;
                    // Stamp the picture and advance the counter before repainting, so that
                    // UpdatePicsColor sees this picture as the latest click.
                    picB.Tag = m_picClickTimes;
                    m_picClickTimes++;
                    UpdatePicsColor();
                    break;
                case ("picL"):
                    //设置属性
                    pPointPlacementPriorities.BelowCenter = 3;
                    pPointPlacementPriorities.AboveCenter = 3;
                    pPointPlacementPriorities.AboveLeft = 6;
                    pPointPlacementPriorities.AboveRight = 0;
                    pPointPlacementPriorities.BelowLeft = 6;
                    pPointPlacementPriorities.BelowRight = 6;
                    pPointPlacementPriorities.CenterLeft = 9;
                    pPointPlacementPriorities.CenterRight = 0;
                    m_pBasicOLPro.PointPlacementPriorities = pPointPlacementPriorities;
                    picL.Tag = m_picClickTimes;
                    m_picClickTimes++;
                    UpdatePicsColor();
                    break;
                case ("picLB"):
                    //设置属性
                    pPointPlacementPriorities.BelowCenter = 6;
                    pPointPlacementPriorities.AboveCenter = 0;
                    pPointPlacementPriorities.AboveLeft = 0;
                    pPointPlacementPriorities.AboveRight = 0;
                    pPointPlacementPriorities.BelowLeft = 9;
                    pPointPlacementPriorities.BelowRight = 0;
                    pPointPlacementPriorities.CenterLeft = 6;
                    pPointPlacementPriorities.CenterRight = 0;
                    m_pBasicOLPro.PointPlacementPriorities = pPointPlacementPriorities;
                    picLB.Tag = m_picClickTimes;
                    m_picClickTimes++;
                    UpdatePicsColor();
                    break;
                case ("picLT"):
                    //设置属性
                    pPointPlacementPriorities.BelowCenter = 0;
                    pPointPlacementPriorities.AboveCenter = 6;
                    pPointPlacementPriorities.AboveLeft = 9;
                    pPointPlacementPriorities.AboveRight = 0;
                    pPointPlacementPriorities.BelowLeft = 0;
                    pPointPlacementPriorities.BelowRight = 0;
                    pPointPlacementPriorities.CenterLeft = 6;
                    pPointPlacementPriorities.CenterRight = 0;
                    m_pBasicOLPro.PointPlacementPriorities = pPointPlacementPriorities;
                    picLT.Tag = m_picClickTimes;
                    m_picClickTimes++;
                    UpdatePicsColor();
                    break;
                case ("picR"):
                    //设置属性
                    pPointPlacementPriorities.BelowCenter = 6;
                    pPointPlacementPriorities.AboveCenter = 6;
                    pPointPlacementPriorities.AboveLeft = 0;
                    pPointPlacementPriorities.AboveRight = 3;
                    pPointPlacementPriorities.BelowLeft = 0;
                    pPointPlacementPriorities.BelowRight = 3;
                    pPointPlacementPriorities.CenterLeft = 0;
                    pPointPlacementPriorities.CenterRight = 9;
                    m_pBasicOLPro.PointPlacementPriorities = pPointPlacementPriorities;
                    picR.Tag = m_picClickTimes;
                    m_picClickTimes++;
                    UpdatePicsColor();
                    break;
                case ("picRB"):
                    //设置属性
                    pPointPlacementPriorities.BelowCenter = 6;
                    pPointPlacementPriorities.AboveCenter = 0;
                    pPointPlacementPriorities.AboveLeft = 0;
                    pPointPlacementPriorities.AboveRight = 0;
                    pPointPlacementPriorities.BelowLeft = 0;
                    pPointPlacementPriorities.BelowRight = 9;
                    pPointPlacementPriorities.CenterLeft = 0;
                    pPointPlacementPriorities.CenterRight = 6;
                    m_pBasicOLPro.PointPlacementPriorities = pPointPlacementPriorities;
                    picRB.Tag = m_picClickTimes;
                    m_picClickTimes++;
                    UpdatePicsColor();
                    break;
                case ("picRT"):
                    //设置属性
                    pPointPlacementPriorities.BelowCenter = 0;
                    pPointPlacementPriorities.AboveCenter = 0;
                    pPointPlacementPriorities.AboveLeft = 0;
                    pPointPlacementPriorities.AboveRight = 9;
                    pPointPlacementPriorities.BelowLeft = 0;
                    pPointPlacementPriorities.BelowRight = 0;
                    pPointPlacementPriorities.CenterLeft = 6;
                    pPointPlacementPriorities.CenterRight = 6;
                    m_pBasicOLPro.PointPlacementPriorities = pPointPlacementPriorities;
                    picRT.Tag = m_picClickTimes;
                    m_picClickTimes++;
                    UpdatePicsColor();
                    break;
                case ("picT"):
                    //设置属性
                    pPointPlacementPriorities.BelowCenter = 0;
                    pPointPlacementPriorities.AboveCenter = 9;
                    pPointPlacementPriorities.AboveLeft = 3;
                    pPointPlacementPriorities.AboveRight = 3;
                    pPointPlacementPriorities.BelowLeft = 0;
                    pPointPlacementPriorities.BelowRight = 0;
                    pPointPlacementPriorities.CenterLeft = 6;
                    pPointPlacementPriorities.CenterRight = 6;
                    m_pBasicOLPro.PointPlacementPriorities = pPointPlacementPriorities;
                    picT.Tag = m_picClickTimes;
                    m_picClickTimes++;
                    UpdatePicsColor();
                    break;
                // No wired picture reaches this branch; the centre picture pictureBox8 has no
                // Click handler.
                default:
                    break;
            }
        }

        #region 点位置可用性
        /// <summary>
        /// Each of these four handlers writes its method without testing the sender's Checked
        /// state, so it also runs when its button is cleared by a sibling being checked.
        /// </summary>
        private void rbOnTop_CheckedChanged(object sender, EventArgs e)
        {
            m_pBasicOLPro.PointPlacementMethod = esriOverposterPointPlacementMethod.esriOnTopPoint;
            // Only this handler sets PointPlacementOnTop; the other handlers leave it as it is.
            m_pBasicOLPro.PointPlacementOnTop = true;
            grbLocation.Enabled = false;
            btnField.Enabled = false;
            btnAngle.Enabled = false;
        }

        private void rbRound_CheckedChanged(object sender, EventArgs e)
        {
            m_pBasicOLPro.PointPlacementMethod = esriOverposterPointPlacementMethod.esriAroundPoint;
            // Only the around-point method enables the position grid, matching
            // LoadPolygonPlacementPropertyToUI.
            grbLocation.Enabled = true;
            btnField.Enabled = false;
            btnAngle.Enabled = false;

        }

        private void rbAngle_CheckedChanged(object sender, EventArgs e)
        {
            m_pBasicOLPro.PointPlacementMethod = esriOverposterPointPlacementMethod.esriSpecifiedAngles;
            btnAngle.Enabled = true;
            btnField.Enabled = false;
            grbLocation.Enabled = false;

        }

        private void rbField_CheckedChanged(object sender, EventArgs e)
        {
            m_pBasicOLPro.PointPlacementMethod = esriOverposterPointPlacementMethod.esriRotationField;
            btnField.Enabled = true;
            btnAngle.Enabled = false;
            grbLocation.Enabled = false;
        }
        #endregion

        #region 角度
        private void btnAngle_Click(object sender, EventArgs e)
        {
            // m_pBasicOLPro is replaced by whatever the angle editor returns, which may be a
            // different instance; a later OK returns that object.
            m_pBasicOLPro = frmPointPlacementAngles.EditPointPlacementAngles(m_pBasicOLPro);
        }

        private void btnField_Click(object sender, EventArgs e)
        {
            // Passes the stored layer, which is null when the single-argument overload opened this
            // dialog.
            m_pBasicOLPro = frmRotation.EditRotationProperty(m_pBasicOLPro, m_pGeoFeatureLaeyr);
        }
        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            // This value becomes the result of ShowDialog in EditPlacemnetProperty, where OK
            // selects the edited object.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel makes EditPlacemnetProperty return the pre-edit clone.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
    }
}
