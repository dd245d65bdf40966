/*
 * Lets the user edit the list of angles at which point labels may be placed.
 * EditPointPlacementAngles builds the dialog, copies the angles from the label properties into
 * lstAngles, shows it modally and, on OK, writes the list back as a new double array. btnAdd and
 * btnRemove change only the list in between.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public partial class frmPointPlacementAngles : Form
    {
        public frmPointPlacementAngles()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 编辑点标注的放置角度列表。The list is written into the given object only on OK; on
        /// Cancel it is left as it was. The object is returned in both cases.
        /// </summary>
        public static IBasicOverposterLayerProperties4 EditPointPlacementAngles(IBasicOverposterLayerProperties4 pBasicOLPro)
        {
            frmPointPlacementAngles frm = new frmPointPlacementAngles();
            // Loading must come before ShowDialog, which blocks until the dialog closes.
            frm.LoadPointPlacementAnglesToUI(pBasicOLPro);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                frm.SavePointPlacementAngles(pBasicOLPro);
            }
            return pBasicOLPro;
        }

        void LoadPointPlacementAnglesToUI(IBasicOverposterLayerProperties4 pBasicOLPro)
        {
            // The angles are held as an array of doubles; anything else gives an empty list.
            Array pAngles = pBasicOLPro.PointPlacementAngles as Array;
            if (pAngles != null)
            {
                foreach (object objAngle in pAngles)
                    lstAngles.Items.Add(Convert.ToDouble(objAngle));
            }
        }

        void SavePointPlacementAngles(IBasicOverposterLayerProperties4 pBasicOLPro)
        {
            double[] dAngles = new double[lstAngles.Items.Count];
            // The unboxing cast needs every item to be a boxed double; loading and btnAdd_Click
            // add only doubles. An empty list writes a zero-length array.
            for (int i = 0; i < lstAngles.Items.Count; i++)
                dAngles[i] = (double)lstAngles.Items[i];
            pBasicOLPro.PointPlacementAngles = dAngles;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // numAngle.Value is a decimal, so it is converted to keep every item a double. No
            // duplicate check is made, so the same angle can be added twice.
            lstAngles.Items.Add(Convert.ToDouble(numAngle.Value));
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected; the check keeps RemoveAt from being
            // given -1.
            if (lstAngles.SelectedIndex >= 0)
                lstAngles.Items.RemoveAt(lstAngles.SelectedIndex);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form ends ShowDialog with that value;
            // EditPointPlacementAngles reads it.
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
