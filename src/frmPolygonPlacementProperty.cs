/*
 * Lets the user choose how polygon labels are placed: always horizontal, always straight or the
 * mixed strategy. EditPlacemnetProperty loads the current method into the three radio buttons,
 * shows the dialog modally and, on OK, writes the checked button back as a method value. Loading
 * and saving map the same three buttons in the same order, so an unchanged dialog writes back the
 * method it showed, unless that method fell to the default branch.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public partial class frmPolygonPlacementProperty : Form
    {
        public frmPolygonPlacementProperty()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 编辑面图层的标注位置属性。The caller does not use the result, so the chosen method is
        /// written into the given object only on OK; on Cancel it is left as it was.
        /// </summary>
        public static IBasicOverposterLayerProperties4 EditPlacemnetProperty(IBasicOverposterLayerProperties4 pBasicOLPro)
        {
            frmPolygonPlacementProperty frm = new frmPolygonPlacementProperty();
            // Loading before ShowDialog makes the dialog open with the current method selected.
            frm.LoadPolygonPlacementPropertyToUI(pBasicOLPro);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                frm.SavePolygonPlacementProperty(pBasicOLPro);
            }
            return pBasicOLPro;
        }

        void LoadPolygonPlacementPropertyToUI(IBasicOverposterLayerProperties4 pBasicOLPro)
        {
            // Any method other than horizontal or straight, including one this switch does not
            // name, shows as the mixed strategy, so one radio button always starts checked.
            switch (pBasicOLPro.PolygonPlacementMethod)
            {
                case esriOverposterPolygonPlacementMethod.esriAlwaysHorizontal:
                    rbAlwaysHorizontal.Checked = true;
                    break;
                case esriOverposterPolygonPlacementMethod.esriAlwaysStraight:
                    rbAlwaysStraight.Checked = true;
                    break;
                default:
                    rbMixedStrategy.Checked = true;
                    break;
            }
        }

        void SavePolygonPlacementProperty(IBasicOverposterLayerProperties4 pBasicOLPro)
        {
            // The buttons are tested in order and mixed is the fallback. A method that loaded
            // through the default branch is saved back as esriMixedStrategy on OK.
            if (rbAlwaysHorizontal.Checked)
                pBasicOLPro.PolygonPlacementMethod = esriOverposterPolygonPlacementMethod.esriAlwaysHorizontal;
            else if (rbAlwaysStraight.Checked)
                pBasicOLPro.PolygonPlacementMethod = esriOverposterPolygonPlacementMethod.esriAlwaysStraight;
            else
                pBasicOLPro.PolygonPlacementMethod = esriOverposterPolygonPlacementMethod.esriMixedStrategy;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // ShowDialog returns this value to EditPlacemnetProperty, which saves only on OK.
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
