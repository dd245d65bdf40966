/*
 * Dialog that edits the label rotation settings in a layer's basic overposter properties. These
 * are the numeric field that supplies the angle, geographic or arithmetic rotation, and whether
 * labels stand perpendicular to that angle. EditRotationProperty clones the properties, fills the
 * controls, shows the form modally and returns either the edited object or the clone. The control
 * handlers write straight into the passed-in object as the user changes values. m_UIInitFinished
 * guards them so that filling the controls does not write back. Because edits land on the caller's
 * object, Cancel returns the clone while the original object keeps whatever the user changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.SystemUI;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 旋转设置，按字段
    /// </summary>
    public class frmRotation : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboFild;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.RadioButton rbGeographic;
        private System.Windows.Forms.RadioButton rbArithmetic;
        private System.Windows.Forms.CheckBox chkPToA;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Live object that the event handlers modify.
        /// </summary>
        private IBasicOverposterLayerProperties4 m_pBasicOLPro;   
        /// <summary>
        /// Snapshot taken before any edit, returned on Cancel.
        /// </summary>
        private ESRI.ArcGIS.esriSystem.IClone m_pCloneBasicOLPro;
        private IGeoFeatureLayer m_pGeoFeatureLayer;
        /// <summary>
        /// Stays false until LoadRotationPropertyToUI finishes; every handler checks it so that
        /// setting controls from code does not write into the properties.
        /// </summary>
        private bool m_UIInitFinished;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //初始化
        public frmRotation()
        {
            m_UIInitFinished = false;

            IDataObjectHelper pDOH = new ESRI.ArcGIS.SystemUI.DataObjectHelperClass();
            InitializeComponent();
        }

        //打开旋转设置窗口，确定时返回修改后的属性，取消时返回原属性的副本
        public static IBasicOverposterLayerProperties4 EditRotationProperty(IBasicOverposterLayerProperties4 pBasicOLPro, IGeoFeatureLayer pGeoFeatureLayer)
        {
            frmRotation pfrmRotation = new frmRotation();
            pfrmRotation.m_pBasicOLPro = pBasicOLPro;
            // The clone has to be taken before the controls are loaded and the dialog shown, so it
            // holds the state from before any user change.
            pfrmRotation.m_pCloneBasicOLPro = (ESRI.ArcGIS.esriSystem.IClone)pBasicOLPro;
            pfrmRotation.m_pCloneBasicOLPro = pfrmRotation.m_pCloneBasicOLPro.Clone();
            pfrmRotation.m_pGeoFeatureLayer = pGeoFeatureLayer;

            pfrmRotation.LoadRotationPropertyToUI(pBasicOLPro);

            // Blocks until a button handler closes the form; closing from the title bar also
            // yields Cancel and returns the clone.
            DialogResult pDR = pfrmRotation.ShowDialog();

            if (pDR == DialogResult.OK)
            {
                return pfrmRotation.m_pBasicOLPro;
            }
            else//DialogResult.Cancel
            {
                return (IBasicOverposterLayerProperties4)pfrmRotation.m_pCloneBasicOLPro;
            }

        }

        private void LoadRotationPropertyToUI(IBasicOverposterLayerProperties4 pBasicOLPro)
        {
            // The stored field name is put into the text before the list is filled; the list holds
            // alias names, so the text can differ from every item when a field's alias and name
            // differ.
            cboFild.Text = pBasicOLPro.RotationField;

            //生成Field字段列表,根据m_pGeoFeatureLayer获取layer中所有数字型的字段
            IField pField;
            for (int i = 0; i <= m_pGeoFeatureLayer.FeatureClass.Fields.FieldCount - 1; i++)
            {
                pField = m_pGeoFeatureLayer.FeatureClass.Fields.get_Field(i);
                // Only Double, Integer, Single and SmallInteger fields are offered as angle
                // sources.
                if (pField.Type== esriFieldType.esriFieldTypeDouble||pField.Type==esriFieldType.esriFieldTypeInteger||pField.Type==esriFieldType.esriFieldTypeSingle||pField.Type==esriFieldType.esriFieldTypeSmallInteger)
                {
                    // Aliases are shown to the user; cboFild_SelectedIndexChanged maps the chosen
                    // alias back to the real field name.
                    cboFild.Items.Add(pField.AliasName);
                }
            }

            switch (pBasicOLPro.RotationType)
            {
                case esriLabelRotationType.esriRotateLabelArithmetic:
                    rbArithmetic.Checked = true;
                    break;
                case esriLabelRotationType.esriRotateLabelGeographic:
                    rbGeographic.Checked = true;
                    break;
                // Any other rotation type is shown as arithmetic, and it is written back only if
                // the user changes a control.
                default:
                    rbArithmetic.Checked = true;
                    break;
            }

            chkPToA.Checked = pBasicOLPro.PerpendicularToAngle;
            // Set last so the handlers start writing only after every control holds its loaded
            // value.
            m_UIInitFinished = true;
        }

        //选择使用的字段作为旋转角度
        private void cboFild_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_UIInitFinished)
            {
                // FindFieldByAliasName turns the shown alias into an index, and the field's Name
                // is stored; alias "Angle" for field "ANG" stores "ANG".
                m_pBasicOLPro.RotationField = m_pGeoFeatureLayer.FeatureClass.Fields.get_Field(m_pGeoFeatureLayer.FeatureClass.Fields.FindFieldByAliasName(cboFild.Text)).Name;
            }
        }

        private void chkPToA_CheckedChanged(object sender, EventArgs e)
        {
            if (m_UIInitFinished)
            {
                m_pBasicOLPro.PerpendicularToAngle = chkPToA.Checked;    
            }            
        }

        private void rbGeographic_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the checked and the unchecked button, so only the newly
            // checked one writes the rotation type.
            if (m_UIInitFinished && rbGeographic.Checked)
                m_pBasicOLPro.RotationType = esriLabelRotationType.esriRotateLabelGeographic;
        }

        private void rbArithmetic_CheckedChanged(object sender, EventArgs e)
        {
            if (m_UIInitFinished && rbArithmetic.Checked)
                m_pBasicOLPro.RotationType = esriLabelRotationType.esriRotateLabelArithmetic;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // EditRotationProperty reads this DialogResult after ShowDialog returns.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cboFild = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rbGeographic = new System.Windows.Forms.RadioButton();
            this.rbArithmetic = new System.Windows.Forms.RadioButton();
            this.chkPToA = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(179, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "通过下面字段中的角度旋转标注:";
            // 
            // cboFild
            // 
            this.cboFild.FormattingEnabled = true;
            this.cboFild.Location = new System.Drawing.Point(9, 29);
            this.cboFild.Name = "cboFild";
            this.cboFild.Size = new System.Drawing.Size(179, 20);
            this.cboFild.TabIndex = 1;
            this.cboFild.SelectedIndexChanged += new System.EventHandler(this.cboFild_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "旋 转:";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.angle2;
            this.pictureBox2.Location = new System.Drawing.Point(119, 89);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(62, 63);
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::IXVOTEC.MSRP.MapLayerManagerLib.MapLayerManagerRes.angle1;
            this.pictureBox1.Location = new System.Drawing.Point(19, 89);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(62, 63);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // rbGeographic
            // 
            this.rbGeographic.AutoSize = true;
            this.rbGeographic.Location = new System.Drawing.Point(19, 158);
            this.rbGeographic.Name = "rbGeographic";
            this.rbGeographic.Size = new System.Drawing.Size(59, 16);
            this.rbGeographic.TabIndex = 3;
            this.rbGeographic.TabStop = true;
            this.rbGeographic.Text = "地理的";
            this.rbGeographic.UseVisualStyleBackColor = true;
            this.rbGeographic.CheckedChanged += new System.EventHandler(this.rbGeographic_CheckedChanged);
            // 
            // rbArithmetic
            // 
            this.rbArithmetic.AutoSize = true;
            this.rbArithmetic.Location = new System.Drawing.Point(119, 158);
            this.rbArithmetic.Name = "rbArithmetic";
            this.rbArithmetic.Size = new System.Drawing.Size(59, 16);
            this.rbArithmetic.TabIndex = 3;
            this.rbArithmetic.TabStop = true;
            this.rbArithmetic.Text = "数学的";
            this.rbArithmetic.UseVisualStyleBackColor = true;
            this.rbArithmetic.CheckedChanged += new System.EventHandler(this.rbArithmetic_CheckedChanged);
            // 
            // chkPToA
            // 
            this.chkPToA.AutoSize = true;
            this.chkPToA.Location = new System.Drawing.Point(9, 190);
            this.chkPToA.Name = "chkPToA";
            this.chkPToA.Size = new System.Drawing.Size(108, 16);
            this.chkPToA.TabIndex = 4;
            this.chkPToA.Text = "按角度垂直标注";
            this.chkPToA.UseVisualStyleBackColor = true;
            this.chkPToA.CheckedChanged += new System.EventHandler(this.chkPToA_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(138, 237);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 20);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(65, 237);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 20);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmRotation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(204, 266);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkPToA);
            this.Controls.Add(this.rbArithmetic);
            this.Controls.Add(this.rbGeographic);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cboFild);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmRotation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rotation";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion        
    }
}
