/*
 * Edits the scale range in which labels are shown. Both EditScaleRange overloads build the dialog
 * and hand off to EditScaleRangeByUI, which fills the two text boxes from the label properties,
 * shows the dialog modally and, on OK, parses both texts back into the minimum and maximum scale.
 * btnOK_Click closes with OK only when both texts parse as non-negative numbers. The check box
 * copies the layer's own range into the boxes and locks them; it needs a layer.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public partial class frmScaleRange : Form
    {
        /// <summary>
        /// Source of MinimumScale and MaximumScale when chkUseLayerRange is checked; only the
        /// two-argument overload sets it, otherwise it stays null.
        /// </summary>
        IGeoFeatureLayer m_pGeoFeatLayer = null;

        public frmScaleRange()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 编辑标注的显示比例尺范围。The caller does not use the result, so the range is written
        /// into the given label properties only on OK; on Cancel they are left as they were.
        /// </summary>
        public static IAnnotateLayerProperties EditScaleRange(IAnnotateLayerProperties pAnnoLayerProp)
        {
            frmScaleRange frm = new frmScaleRange();
            // Without a layer its range cannot be taken over.
            frm.chkUseLayerRange.Enabled = false;
            return frm.EditScaleRangeByUI(pAnnoLayerProp);
        }

        /// <summary>
        /// 编辑标注的显示比例尺范围,可以使用图层的显示比例尺范围
        /// </summary>
        public static IAnnotateLayerProperties EditScaleRange(IAnnotateLayerProperties pAnnoLayerProp, IGeoFeatureLayer pGeoFeatLayer)
        {
            frmScaleRange frm = new frmScaleRange();
            // Set before EditScaleRangeByUI shows the dialog, because the check box handler reads
            // it.
            frm.m_pGeoFeatLayer = pGeoFeatLayer;
            return frm.EditScaleRangeByUI(pAnnoLayerProp);
        }

        IAnnotateLayerProperties EditScaleRangeByUI(IAnnotateLayerProperties pAnnoLayerProp)
        {
            // ToString and the later parse both use the current culture, so an untouched value
            // reads back as the same number.
            txtMinScale.Text = pAnnoLayerProp.AnnotationMinimumScale.ToString();
            txtMaxScale.Text = pAnnoLayerProp.AnnotationMaximumScale.ToString();
            if (ShowDialog() == DialogResult.OK)
            {
                // btnOK_Click sets OK only after both trimmed texts pass double.TryParse, so these
                // conversions see valid numbers; for example, " 25000 " trims to 25000.
                pAnnoLayerProp.AnnotationMinimumScale = Convert.ToDouble(txtMinScale.Text.Trim());
                pAnnoLayerProp.AnnotationMaximumScale = Convert.ToDouble(txtMaxScale.Text.Trim());
            }
            return pAnnoLayerProp;
        }

        private void chkUseLayerRange_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUseLayerRange.Checked)
            {
                // Unchecking does not restore the earlier values; the boxes keep the layer's range
                // and become editable again.
                txtMinScale.Text = m_pGeoFeatLayer.MinimumScale.ToString();
                txtMaxScale.Text = m_pGeoFeatLayer.MaximumScale.ToString();
            }
            txtMinScale.Enabled = !chkUseLayerRange.Checked;
            txtMaxScale.Enabled = !chkUseLayerRange.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            double dTemp;
            // Negative values are rejected, while zero passes, which the form's note treats as no
            // limit. On failure the dialog stays open and focus moves to the faulty box.
            if (!double.TryParse(txtMinScale.Text.Trim(), out dTemp) || dTemp < 0)
            {
                MessageBox.Show("输入不合法，请重新输入！", "错误");
                txtMinScale.Focus();
                return;
            }
            if (!double.TryParse(txtMaxScale.Text.Trim(), out dTemp) || dTemp < 0)
            {
                MessageBox.Show("输入不合法，请重新输入！", "错误");
                txtMaxScale.Focus();
                return;
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
    }
}
