using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public partial class frmPolylinePlacementProperty : Form
    {
        public frmPolylinePlacementProperty()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 编辑线图层的标注位置属性。The caller does not use the result, so the line label
        /// position is written into the given object only on OK; on Cancel it is left as it was.
        /// </summary>
        public static IBasicOverposterLayerProperties4 EditPlacemnetProperty(IBasicOverposterLayerProperties4 pBasicOLPro)
        {
            frmPolylinePlacementProperty frm = new frmPolylinePlacementProperty();
            frm.LoadPolylinePlacementPropertyToUI(pBasicOLPro);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                frm.SavePolylinePlacementProperty(pBasicOLPro);
            }
            return pBasicOLPro;
        }

        void LoadPolylinePlacementPropertyToUI(IBasicOverposterLayerProperties4 pBasicOLPro)
        {
            ILineLabelPosition pLineLabelPos = pBasicOLPro.LineLabelPosition;
            chkParallel.Checked = pLineLabelPos.Parallel;
            chkInLine.Checked = pLineLabelPos.InLine;
            chkAtStart.Checked = pLineLabelPos.AtStart;
        }

        void SavePolylinePlacementProperty(IBasicOverposterLayerProperties4 pBasicOLPro)
        {
            // The position is assigned back as a whole, so it takes effect whether the property
            // hands out the live object or a copy.
            ILineLabelPosition pLineLabelPos = pBasicOLPro.LineLabelPosition;
            pLineLabelPos.Parallel = chkParallel.Checked;
            pLineLabelPos.InLine = chkInLine.Checked;
            pLineLabelPos.AtStart = chkAtStart.Checked;
            pBasicOLPro.LineLabelPosition = pLineLabelPos;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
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
