/*
 * Implements a modal dialog that edits an ArcObjects fill symbol of one of four kinds: simple,
 * marker, line or multi-layer fill. Callers go through the static EditSymbol. It clones the
 * incoming symbol, loads it into the controls with LoadSymbolToUI and shows the form. The form
 * keeps one working symbol per kind plus one outline line symbol. Control events write straight
 * into the working symbol of the visible kind and redraw the preview, and each outline change is
 * pushed to all four. OK returns the working symbol of the selected kind, any other close returns
 * the clone taken before editing, and a flag keeps handlers idle while the code itself fills the
 * controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// Summary description for frmFillSymbolEditor.
    /// </summary>
    public class frmFillSymbolEditor : System.Windows.Forms.Form
    {
        //定义高亮显示符号区域
        private ISimpleFillSymbol m_pSimpleFillSym;
        /// <summary>
        /// Working symbols, one per kind, and the type combo index 0 to 3 chooses which one is
        /// shown, edited and returned. When LoadSymbolToUI receives a symbol of a kind, that kind's
        /// field points at the caller's object itself, so edits change that object as they happen.
        /// </summary>
        private IMarkerFillSymbol m_pMarkerFillSym;
        private ILineFillSymbol m_pLineFillSym;
        private IMultiLayerFillSymbol m_pMultiLayerFillSym;
        /// <summary>
        /// Outline line symbol for all four working symbols. The outline handlers assign it to the
        /// Outline of each one after every change.
        /// </summary>
        private ILineSymbol m_pOutLineSym;

        //定义外部符号属性
        private IFillSymbol m_pCurFillSym;
        //定义符号克隆
        private IClone m_pFillSymClone;

        /// <summary>
        /// False while the constructor and LoadSymbolToUI fill the controls, so the ValueChanged,
        /// SelectedIndexChanged and CheckedChanged handlers return early instead of writing
        /// half-loaded values into the symbols. LoadSymbolToUI sets it true at its end, and only
        /// btnDefaultSymbol_Click clears it again.
        /// </summary>
        private Boolean m_bUIInitFinish;

        private GroupBox groupBox3;
        private GroupBox grbMarkerFillSym;
        private NumericUpDown nudMarkerFillYSeparation;
        private NumericUpDown numMarkerFillYOffSet;
        private NumericUpDown nudMarkerfillXOffSet;
        private NumericUpDown nudMarkerFillXSeparation;
        private Button btnMarkerFillColor;
        private Label label3;
        private Label label7;
        private Label label5;
        private Label label6;
        private Label label4;
        private GroupBox grbSimpleFillSym;
        private Button btnSimpleFillColor;
        private Label label8;
        private ComboBox cboFillSymType;
        private Label label1;
        private GroupBox groupBox1;
        private PictureBox picPreview;
        private RadioButton rbRandomFill;
        private RadioButton rbGridFill;
        private Label label9;
        private ComboBox cboSimpleFillStyle;
        private Label label2;
        private Button btnMarkerFillSym;
        private GroupBox groupBox2;
        private Button btnOutLine;
        private NumericUpDown nudOutLineSeperation;
        private Label label11;
        private Button btnOutLineColor;
        private Label label10;
        private GroupBox grbLineFillSym;
        private Button btnLineFillSym;
        private NumericUpDown nudLineFillAngle;
        private NumericUpDown nudLineFillSeparation;
        private NumericUpDown nudLineFillOffSet;
        private Button btnLineFillColor;
        private Label label14;
        private Label label16;
        private Label label17;
        private Label label18;
        /// <summary>
        /// One colour picker is shared by the fill, marker, line and outline colour buttons. Each
        /// handler seeds it with its button's BackColor so it opens on the current colour.
        /// </summary>
        private ColorDialog dlgColor;
        private Button btnCancel;
        private Button btnOK;
        private Button btnDefaultSymbol;
        private System.ComponentModel.IContainer components = null;

        //以下方法供内部调用只能用protected
        protected frmFillSymbolEditor()
        {
            // The controls and their event wiring must exist before the combos are filled below.
            // With the flag false, the SelectedIndex assignments that follow raise handlers that
            // return at once.
            InitializeComponent();
            m_bUIInitFinish = false;

            //初始化符号类型
            cboFillSymType.Items.Add("简单填充");
            cboFillSymType.Items.Add("标记符号填充");
            cboFillSymType.Items.Add("线符号填充");
            cboFillSymType.Items.Add("多层符号填充");
            // This order is the mapping every switch on cboFillSymType.SelectedIndex relies on,
            // btnOK_Click included: 0 simple, 1 marker, 2 line, 3 multi-layer.
            cboFillSymType.SelectedIndex = 0;

            //初始化符号STYLE类型
            cboSimpleFillStyle.Items.Add("实体填充");
            cboSimpleFillStyle.Items.Add("无填充");
            cboSimpleFillStyle.Items.Add("水平填充");
            cboSimpleFillStyle.Items.Add("垂直填充");
            cboSimpleFillStyle.Items.Add("负45度填充");
            cboSimpleFillStyle.Items.Add("正45度填充");
            cboSimpleFillStyle.Items.Add("十字形填充");
            cboSimpleFillStyle.Items.Add("X形填充");
            // The eight entries are matched to esriSimpleFillStyle only by position, since the
            // index is cast to and from that enum. Reordering or inserting an item changes which
            // style gets written.
            cboSimpleFillStyle.SelectedIndex = 0;

            //界面布局调整
            grbSimpleFillSym.Location = grbMarkerFillSym.Location;
            // All three property panels sit at one spot, so only one may be visible at a time.
            // Each branch that shows a panel hides the other two, and the multi-layer kind shows
            // none.
            grbLineFillSym.Location = grbMarkerFillSym.Location;

            grbMarkerFillSym.Visible = false;
            grbSimpleFillSym.Visible = false;
            grbLineFillSym.Visible = false;

            // Each kind gets a freshly created default symbol, so switching the type combo always
            // has an object to preview, edit and return, even for kinds the loaded symbol is not.
            m_pSimpleFillSym = new SimpleFillSymbolClass();
            // Replaces the 0 selected above with the new symbol's own style, taken as its enum
            // position.
            cboSimpleFillStyle.SelectedIndex = (int)(m_pSimpleFillSym.Style);
            btnSimpleFillColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pSimpleFillSym.Color);

            //创建一个默认标记填充符号
            m_pMarkerFillSym = new MarkerFillSymbolClass();
            btnMarkerFillColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pMarkerFillSym.Color);
            // Only the grid and random styles check a radio button. Any other style leaves both
            // buttons as they are.
            switch (m_pMarkerFillSym.Style)
            {
                case esriMarkerFillStyle.esriMarkerFillGrid:
                    rbGridFill.Checked = true;
                    break;
                case esriMarkerFillStyle.esriMarkerFillRandom:
                    rbRandomFill.Checked = true;
                    break;
            }
            //设置markfillsym属性UI界面
            IFillProperties pFillProperties = (IFillProperties)m_pMarkerFillSym;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum. The
            // offsets take -100 to 100; the separations keep the defaults, 0 to 100 with no
            // decimals. A symbol value outside that range fails here.
            nudMarkerfillXOffSet.Value = (decimal)(pFillProperties.XOffset);
            numMarkerFillYOffSet.Value = (decimal)(pFillProperties.YOffset);
            nudMarkerFillXSeparation.Value = (decimal)(pFillProperties.XSeparation);
            nudMarkerFillYSeparation.Value = (decimal)(pFillProperties.YSeparation);

            //创建一个默认线符号填充符号
            m_pLineFillSym = new LineFillSymbolClass();
            btnLineFillColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pLineFillSym.Color);
            // The angle box accepts -360 to 360 and the offset box -100 to 100, while separation
            // keeps the default 0 to 100. A symbol value outside these ranges throws here, the
            // same as for the marker boxes.
            nudLineFillAngle.Value = (decimal)(m_pLineFillSym.Angle);
            nudLineFillOffSet.Value = (decimal)(m_pLineFillSym.Offset);
            nudLineFillSeparation.Value = (decimal)(m_pLineFillSym.Separation);

            //创建一个默认的多层符号填充
            m_pMultiLayerFillSym = new MultiLayerFillSymbolClass();

            //创建一个默认轮廓线
            m_pOutLineSym = new SimpleLineSymbolClass();
            btnOutLineColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pOutLineSym.Color);
            // Width goes into a box with the default 0 to 100 range, so a wider default outline
            // would throw here.
            nudOutLineSeperation.Value = (decimal)(m_pOutLineSym.Width);
        }

        //frmFillSymbolEditor.EditSymbol(参数)
        public static IFillSymbol EditSymbol(IFillSymbol pOldFillSymbol)
        {
            // Example: a caller passes a line fill, so LoadSymbolToUI points m_pLineFillSym at
            // that very object. The user sets the angle to 45. OK returns that same object with
            // angle 45. Cancel returns the clone made here with the old angle, and the passed
            // object still carries 45, so callers should use the returned symbol.
            frmFillSymbolEditor frmFillEditor = new frmFillSymbolEditor();
            frmFillEditor.m_pCurFillSym = pOldFillSymbol;
            IClone pClone = (IClone)pOldFillSymbol;
            // The snapshot must be taken before LoadSymbolToUI, because from then on the controls
            // write into the passed object directly.
            frmFillEditor.m_pFillSymClone = pClone.Clone();

            frmFillEditor.LoadSymbolToUI(pOldFillSymbol);

            // Blocks until the form closes. Only btnOK_Click sets OK, and Cancel or closing the
            // window gives a non-OK result.
            DialogResult dlgRes = frmFillEditor.ShowDialog();
            if (dlgRes == DialogResult.OK)
            {
                // This is the working symbol for the kind selected when OK was clicked, which may
                // be of a different kind than the one passed in.
                return frmFillEditor.m_pCurFillSym;
            }
            else
            {
                // The cast holds because the clone was made from the IFillSymbol passed in.
                return (IFillSymbol)frmFillEditor.m_pFillSymClone;
            }
        }


        //设置符号至用户界面属性
        private void LoadSymbolToUI(IFillSymbol pCurFillSym)
        {
            //填充符号预览
            MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)pCurFillSym);
            // The kinds are tested in this order, and the first interface the object supports
            // wins. An object matching none still gets the preview and outline below, but the
            // combo, panels and working fields stay as they were.
            if (pCurFillSym is ISimpleFillSymbol)
            {
                // This raises cboFillSymType_SelectedIndexChanged, which returns at once because
                // the flag is still false during loading.
                cboFillSymType.SelectedIndex = 0;
                m_pSimpleFillSym = (ISimpleFillSymbol)pCurFillSym;
                cboSimpleFillStyle.SelectedIndex = (Int32)(m_pSimpleFillSym.Style);
                btnSimpleFillColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor(m_pSimpleFillSym.Color);
                grbSimpleFillSym.Visible = true;
                grbLineFillSym.Visible = false;
                grbMarkerFillSym.Visible = false;
            }
            else if (pCurFillSym is IMarkerFillSymbol)
            {
                cboFillSymType.SelectedIndex = 1;
                m_pMarkerFillSym = (IMarkerFillSymbol)pCurFillSym;
                btnMarkerFillColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pMarkerFillSym.Color);
                switch (m_pMarkerFillSym.Style)
                {
                    case esriMarkerFillStyle.esriMarkerFillGrid:
                        rbGridFill.Checked = true;
                        break;
                    case esriMarkerFillStyle.esriMarkerFillRandom:
                        rbRandomFill.Checked = true;
                        break;
                }
                //设置markfillsym属性UI界面
                IFillProperties pFillProperties = (IFillProperties)m_pMarkerFillSym;
                nudMarkerfillXOffSet.Value = (decimal)(pFillProperties.XOffset);
                numMarkerFillYOffSet.Value = (decimal)(pFillProperties.YOffset);
                nudMarkerFillXSeparation.Value = (decimal)(pFillProperties.XSeparation);
                nudMarkerFillYSeparation.Value = (decimal)(pFillProperties.YSeparation);

                grbSimpleFillSym.Visible = false;
                grbLineFillSym.Visible = false;
                grbMarkerFillSym.Visible = true; 
            }
            else if (pCurFillSym is ILineFillSymbol)
            {
                cboFillSymType.SelectedIndex = 2;
                m_pLineFillSym = (ILineFillSymbol)pCurFillSym;
                btnLineFillColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pLineFillSym.Color);
                nudLineFillAngle.Value = (decimal)(m_pLineFillSym.Angle);
                nudLineFillOffSet.Value = (decimal)(m_pLineFillSym.Offset);
                nudLineFillSeparation.Value = (decimal)(m_pLineFillSym.Separation);

                grbSimpleFillSym.Visible = false;
                grbLineFillSym.Visible = true;
                grbMarkerFillSym.Visible = false;
            }
            else if (pCurFillSym is IMultiLayerFillSymbol)
            {
                cboFillSymType.SelectedIndex = 3;
                m_pMultiLayerFillSym = (IMultiLayerFillSymbol)pCurFillSym;

                grbSimpleFillSym.Visible = false;
                grbLineFillSym.Visible = false;
                grbMarkerFillSym.Visible = false; 
            }

            //界面显示
            m_pOutLineSym = pCurFillSym.Outline;
            btnOutLineColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pOutLineSym.Color);
            nudOutLineSeperation.Value = (decimal)(m_pOutLineSym.Width);

            // From here on, control events write into the working symbols and redraw the preview.
            m_bUIInitFinish = true;
        }

        //界面事件处理
        private void cboFillSymType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only the controls are refreshed, from the working symbol of the chosen kind. Nothing
            // is converted, so switching from simple to line shows the line symbol's own earlier
            // values, not the simple symbol's colour.
            if (m_bUIInitFinish)
            {
                // The index is compared as a string. A value of -1, with nothing selected, falls
                // to the default and changes nothing.
                switch (cboFillSymType.SelectedIndex.ToString())
                {
                    case "0":
                        MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pSimpleFillSym);
                        cboSimpleFillStyle.SelectedIndex = (Int32)(m_pSimpleFillSym.Style);
                        btnSimpleFillColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pSimpleFillSym.Color);
                        grbSimpleFillSym.Visible = true;
                        grbLineFillSym.Visible = false;
                        grbMarkerFillSym.Visible = false;
                        break;
                    case "1":
                        MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pMarkerFillSym);
                        btnMarkerFillColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pMarkerFillSym.Color);
                        switch (m_pMarkerFillSym.Style)
                        {
                            case esriMarkerFillStyle.esriMarkerFillGrid:
                                rbGridFill.Checked = true;
                                break;
                            case esriMarkerFillStyle.esriMarkerFillRandom:
                                rbRandomFill.Checked = true;
                                break;
                        }
                        //设置markfillsym属性UI界面
                        IFillProperties pFillProperties = (IFillProperties)m_pMarkerFillSym;
                        // With the flag true, each box whose value actually changes raises its
                        // ValueChanged handler, which writes that value back to the marker symbol
                        // and redraws.
                        nudMarkerfillXOffSet.Value = (decimal)(pFillProperties.XOffset);
                        numMarkerFillYOffSet.Value = (decimal)(pFillProperties.YOffset);
                        nudMarkerFillXSeparation.Value = (decimal)(pFillProperties.XSeparation);
                        nudMarkerFillYSeparation.Value = (decimal)(pFillProperties.YSeparation);

                        grbSimpleFillSym.Visible = false;
                        grbLineFillSym.Visible = false;
                        grbMarkerFillSym.Visible = true;
                        break;
                    case "2":
                        MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pLineFillSym);
                        btnLineFillColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pLineFillSym.Color);
                        nudLineFillAngle.Value = (decimal)(m_pLineFillSym.Angle);
                        nudLineFillOffSet.Value = (decimal)(m_pLineFillSym.Offset);
                        nudLineFillSeparation.Value = (decimal)(m_pLineFillSym.Separation);

                        grbSimpleFillSym.Visible = false;
                        grbLineFillSym.Visible = true;
                        grbMarkerFillSym.Visible = false;
                        break;
                    case "3":
                        MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pMultiLayerFillSym);
                        grbSimpleFillSym.Visible = false;
                        grbLineFillSym.Visible = false;
                        grbMarkerFillSym.Visible = false;
                        break;
                    default:
                        break;
                }
            }
        }

        private void cboSimpleFillStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_bUIInitFinish)
            {
                //这里注意有空状态和实体状态
                m_pSimpleFillSym.Style = (esriSimpleFillStyle)(cboSimpleFillStyle.SelectedIndex);
                MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pSimpleFillSym);
            }
        }

        private void btnSimpleFillColor_Click(object sender, System.EventArgs e)
        {
            if (m_bUIInitFinish)
            {
                // Seeding from the button means that cancelling the dialog leaves both the button
                // and the symbol unchanged.
                dlgColor.Color = btnSimpleFillColor.BackColor;
                if (dlgColor.ShowDialog() == DialogResult.OK)
                {
                    m_pSimpleFillSym.Color = (IColor)(MapLayerAOUtil.ConvertDotNetColorToEsriColor(dlgColor.Color));
                    btnSimpleFillColor.BackColor = dlgColor.Color;
                    MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pSimpleFillSym);
                }
            }
        }

        /// <summary>
        /// This handler is registered only on rbGridFill. The two buttons share a container, so
        /// checking either one unchecks the other and raises this event, and this one handler
        /// covers both choices.
        /// </summary>
        private void rbGridFill_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_bUIInitFinish)
            {
                if (rbGridFill.Checked)
                    m_pMarkerFillSym.Style = esriMarkerFillStyle.esriMarkerFillGrid;
                else if (rbRandomFill.Checked)
                    m_pMarkerFillSym.Style = esriMarkerFillStyle.esriMarkerFillRandom;

                MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pMarkerFillSym);
            }
        }

        private void btnMarkerFillColor_Click(object sender, System.EventArgs e)
        {
            if (m_bUIInitFinish)
            {
                dlgColor.Color = btnMarkerFillColor.BackColor;
                if (dlgColor.ShowDialog() == DialogResult.OK)
                {
                    m_pMarkerFillSym.Color = (IColor)(MapLayerAOUtil.ConvertDotNetColorToEsriColor(dlgColor.Color));
                    btnMarkerFillColor.BackColor = dlgColor.Color;
                    MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pMarkerFillSym);
                }
            }
        }

        private void btnMarkerFillSym_Click(object sender, System.EventArgs e)
        {
            if (m_bUIInitFinish)
            {
                // Opens the marker editor on the current marker and stores whatever it returns as
                // the new marker.
                m_pMarkerFillSym.MarkerSymbol = frmMarkerSymbolEditor.EditSymbol(m_pMarkerFillSym.MarkerSymbol);
                // Re-reads the fill's Color after the marker is replaced, so the button shows the
                // value the symbol now reports.
                btnMarkerFillColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pMarkerFillSym.Color);
                MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pMarkerFillSym);
            }
        }

        private void nudMarkerFillXSeparation_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_bUIInitFinish)
            {
                // Separation and offset belong to IFillProperties, which the marker fill object
                // also implements, so the working symbol is cast on each change.
                IFillProperties pFillProperties = (IFillProperties)m_pMarkerFillSym;
                pFillProperties.XSeparation = (double)(nudMarkerFillXSeparation.Value);
                MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pMarkerFillSym);
            }
        }

        private void nudMarkerFillYSeparation_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_bUIInitFinish)
            {
                IFillProperties pFillProperties = (IFillProperties)m_pMarkerFillSym;
                pFillProperties.YSeparation = (double)(nudMarkerFillYSeparation.Value);
                MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pMarkerFillSym);
            }
        }

        private void nudMarkerfillXOffSet_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_bUIInitFinish)
            {
                IFillProperties pFillProperties = (IFillProperties)m_pMarkerFillSym;
                pFillProperties.XOffset = (double)(nudMarkerfillXOffSet.Value);
                MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pMarkerFillSym);
            }
        }

        private void numMarkerFillYOffSet_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_bUIInitFinish)
            {
                IFillProperties pFillProperties = (IFillProperties)m_pMarkerFillSym;
                pFillProperties.YOffset = (double)(numMarkerFillYOffSet.Value);
                MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pMarkerFillSym);
            }
        }

        private void btnLineFillColor_Click(object sender, System.EventArgs e)
        {
            if (m_bUIInitFinish)
            {
                dlgColor.Color = btnLineFillColor.BackColor;
                if (dlgColor.ShowDialog() == DialogResult.OK)
                {
                    m_pLineFillSym.Color = (IColor)(MapLayerAOUtil.ConvertDotNetColorToEsriColor(dlgColor.Color));
                    btnLineFillColor.BackColor = dlgColor.Color;
                    MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pLineFillSym);
                }
            }
        }

        private void btnLineFillSym_Click(object sender, System.EventArgs e)
        {
            // Replaces the line that draws the hatching with the line editor's result, then
            // refreshes the colour button from the fill's Color.
            m_pLineFillSym.LineSymbol = frmLineSymbolEditor.EditSymbol(m_pLineFillSym.LineSymbol);
            btnLineFillColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pLineFillSym.Color);
            MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pLineFillSym);
        }

        private void nudLineFillOffSet_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_bUIInitFinish)
            {
                m_pLineFillSym.Offset = (Double)(nudLineFillOffSet.Value);
                MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pLineFillSym);
            }
        }

        private void nudLineFillAngle_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_bUIInitFinish)
            {
                // The angle is stored as entered in the box's -360 to 360 range, with no
                // normalising here.
                m_pLineFillSym.Angle = (Double)(nudLineFillAngle.Value);
                MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pLineFillSym);
            }
        }

        private void nudLineFillSeparation_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_bUIInitFinish)
            {
                m_pLineFillSym.Separation = (Double)(nudLineFillSeparation.Value);
                MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pLineFillSym);
            }
        }

        private void btnOutLineColor_Click(object sender, System.EventArgs e)
        {
            dlgColor.Color = btnOutLineColor.BackColor;
            if (dlgColor.ShowDialog() == DialogResult.OK)
            {
                btnOutLineColor.BackColor = dlgColor.Color;
                //这里只是改变其中一个属性制 浅复制 所以其它几个都要设定
                m_pOutLineSym.Color = (IColor)(MapLayerAOUtil.ConvertDotNetColorToEsriColor(dlgColor.Color));
                // Each branch assigns the outline to all four working symbols, so whichever kind
                // is chosen at OK carries it, and the branch only decides which symbol the preview
                // draws. An index of -1 matches no case and skips both the assignments and the
                // redraw.
                switch (cboFillSymType.SelectedIndex)
                {
                    case 0:
                        m_pSimpleFillSym.Outline = m_pOutLineSym;
                        m_pLineFillSym.Outline = m_pOutLineSym;
                        m_pMarkerFillSym.Outline = m_pOutLineSym;
                        m_pMultiLayerFillSym.Outline = m_pOutLineSym;
                        MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pSimpleFillSym);
                        break;
                    case 1:
                        m_pSimpleFillSym.Outline = m_pOutLineSym;
                        m_pLineFillSym.Outline = m_pOutLineSym;
                        m_pMarkerFillSym.Outline = m_pOutLineSym;
                        m_pMultiLayerFillSym.Outline = m_pOutLineSym;
                        MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pMarkerFillSym);
                        break;
                    case 2:
                        m_pSimpleFillSym.Outline = m_pOutLineSym;
                        m_pLineFillSym.Outline = m_pOutLineSym;
                        m_pMarkerFillSym.Outline = m_pOutLineSym;
                        m_pMultiLayerFillSym.Outline = m_pOutLineSym;
                        MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pLineFillSym);
                        break;
                    case 3:
                        m_pSimpleFillSym.Outline = m_pOutLineSym;
                        m_pLineFillSym.Outline = m_pOutLineSym;
                        m_pMarkerFillSym.Outline = m_pOutLineSym;
                        m_pMultiLayerFillSym.Outline = m_pOutLineSym;
                        MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pMultiLayerFillSym);
                        break;
                }
                
            }
        }

        private void nudOutLineSeperation_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_bUIInitFinish)
            {
                // Example: entering 3 sets the shared outline's width to 3.0, then the switch
                // gives that outline to all four symbols and redraws the selected one.
                m_pOutLineSym.Width = (double)(nudOutLineSeperation.Value);
                switch (cboFillSymType.SelectedIndex)
                {
                    case 0:
                        m_pSimpleFillSym.Outline = m_pOutLineSym;
                        m_pLineFillSym.Outline = m_pOutLineSym;
                        m_pMarkerFillSym.Outline = m_pOutLineSym;
                        m_pMultiLayerFillSym.Outline = m_pOutLineSym;
                        MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pSimpleFillSym);
                        break;
                    case 1:
                        m_pSimpleFillSym.Outline = m_pOutLineSym;
                        m_pLineFillSym.Outline = m_pOutLineSym;
                        m_pMarkerFillSym.Outline = m_pOutLineSym;
                        m_pMultiLayerFillSym.Outline = m_pOutLineSym;
                        MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pMarkerFillSym);
                        break;
                    case 2:
                        m_pSimpleFillSym.Outline = m_pOutLineSym;
                        m_pLineFillSym.Outline = m_pOutLineSym;
                        m_pMarkerFillSym.Outline = m_pOutLineSym;
                        m_pMultiLayerFillSym.Outline = m_pOutLineSym;
                        MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pLineFillSym);
                        break;
                    case 3:
                        m_pSimpleFillSym.Outline = m_pOutLineSym;
                        m_pLineFillSym.Outline = m_pOutLineSym;
                        m_pMarkerFillSym.Outline = m_pOutLineSym;
                        m_pMultiLayerFillSym.Outline = m_pOutLineSym;
                        MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pMultiLayerFillSym);
                        break;
                }
           }
        }
        
        private void btnOutLine_Click(object sender, System.EventArgs e)
        {
            if (m_bUIInitFinish)
            {
                // The editor's return replaces the shared outline object itself, so the switch
                // below has to hand the new object to all four symbols.
                m_pOutLineSym = frmLineSymbolEditor.EditSymbol(m_pOutLineSym);
                btnOutLineColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor((IRgbColor)m_pOutLineSym.Color);
                // With the flag true, this raises nudOutLineSeperation_ValueChanged when the width
                // differs, and that handler already pushes the outline and redraws. The switch
                // then repeats the same work.
                nudOutLineSeperation.Value = (decimal)m_pOutLineSym.Width;

                switch (cboFillSymType.SelectedIndex)
                {
                    case 0:
                        m_pSimpleFillSym.Outline = m_pOutLineSym;
                        m_pLineFillSym.Outline = m_pOutLineSym;
                        m_pMarkerFillSym.Outline = m_pOutLineSym;
                        m_pMultiLayerFillSym.Outline = m_pOutLineSym;
                        MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pSimpleFillSym);
                        break;
                    case 1:
                        m_pSimpleFillSym.Outline = m_pOutLineSym;
                        m_pLineFillSym.Outline = m_pOutLineSym;
                        m_pMarkerFillSym.Outline = m_pOutLineSym;
                        m_pMultiLayerFillSym.Outline = m_pOutLineSym;
                        MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pMarkerFillSym);
                        break;
                    case 2:
                        m_pSimpleFillSym.Outline = m_pOutLineSym;
                        m_pLineFillSym.Outline = m_pOutLineSym;
                        m_pMarkerFillSym.Outline = m_pOutLineSym;
                        m_pMultiLayerFillSym.Outline = m_pOutLineSym;
                        MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pLineFillSym);
                        break;
                    case 3:
                        m_pSimpleFillSym.Outline = m_pOutLineSym;
                        m_pLineFillSym.Outline = m_pOutLineSym;
                        m_pMarkerFillSym.Outline = m_pOutLineSym;
                        m_pMultiLayerFillSym.Outline = m_pOutLineSym;
                        MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pMultiLayerFillSym);
                        break;
                }
                
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // The result is chosen by the selected kind, not by the type of symbol passed in.
            // Index 3 returns the multi-layer symbol, whose only edits here are to its outline.
            switch (cboFillSymType.SelectedIndex)
            {
                case 0:
                    m_pCurFillSym = m_pSimpleFillSym;
                    break;
                case 1:
                    m_pCurFillSym = m_pMarkerFillSym;
                    break;
                case 2:
                    m_pCurFillSym = m_pLineFillSym;
                    break;
                case 3:
                    m_pCurFillSym = m_pMultiLayerFillSym;
                    break;
            }
            // Setting DialogResult is what makes ShowDialog in EditSymbol return OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // close the form
            m_pCurFillSym = (IFillSymbol)m_pFillSymClone;
            // EditSymbol returns the clone for any non-OK result anyway, so the assignment above
            // only keeps the field in line with that.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnDefaultSymbol_Click(object sender, System.EventArgs e)
        {
            // Offers prefab symbols for polygon geometry and casts the pick to IFillSymbol. A null
            // result means nothing was picked, and the form stays as it is.
            IFillSymbol pNewFillSym = (IFillSymbol)frmPrefabSymbolSelector.SelectPrefabSymbol(esriGeometryType.esriGeometryPolygon);
            if (pNewFillSym != null)
            {
                // At OK, btnOK_Click overwrites this with the working symbol of the selected kind.
                // LoadSymbolToUI below is what makes the picked symbol that working symbol.
                m_pCurFillSym = pNewFillSym;

                // Clearing the flag stops the control changes made during loading from writing
                // into the working symbols. LoadSymbolToUI sets it true again at its end, so the
                // line after it only repeats that.
                m_bUIInitFinish = false;
                LoadSymbolToUI(pNewFillSym);
                m_bUIInitFinish = true;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // On explicit disposal, releases only the designer components. The symbols held in the
            // fields are not released here.
            if (disposing)
            {
                if (components != null)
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
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnDefaultSymbol = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnOutLine = new System.Windows.Forms.Button();
            this.nudOutLineSeperation = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.btnOutLineColor = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.cboFillSymType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grbMarkerFillSym = new System.Windows.Forms.GroupBox();
            this.btnMarkerFillSym = new System.Windows.Forms.Button();
            this.rbRandomFill = new System.Windows.Forms.RadioButton();
            this.rbGridFill = new System.Windows.Forms.RadioButton();
            this.nudMarkerFillYSeparation = new System.Windows.Forms.NumericUpDown();
            this.numMarkerFillYOffSet = new System.Windows.Forms.NumericUpDown();
            this.nudMarkerfillXOffSet = new System.Windows.Forms.NumericUpDown();
            this.nudMarkerFillXSeparation = new System.Windows.Forms.NumericUpDown();
            this.btnMarkerFillColor = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.grbLineFillSym = new System.Windows.Forms.GroupBox();
            this.btnLineFillSym = new System.Windows.Forms.Button();
            this.nudLineFillAngle = new System.Windows.Forms.NumericUpDown();
            this.nudLineFillSeparation = new System.Windows.Forms.NumericUpDown();
            this.nudLineFillOffSet = new System.Windows.Forms.NumericUpDown();
            this.btnLineFillColor = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.grbSimpleFillSym = new System.Windows.Forms.GroupBox();
            this.cboSimpleFillStyle = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSimpleFillColor = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOutLineSeperation)).BeginInit();
            this.grbMarkerFillSym.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarkerFillYSeparation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarkerFillYOffSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarkerfillXOffSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarkerFillXSeparation)).BeginInit();
            this.grbLineFillSym.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineFillAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineFillSeparation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineFillOffSet)).BeginInit();
            this.grbSimpleFillSym.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnDefaultSymbol);
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.cboFillSymType);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.grbMarkerFillSym);
            this.groupBox3.Controls.Add(this.grbLineFillSym);
            this.groupBox3.Controls.Add(this.grbSimpleFillSym);
            this.groupBox3.Location = new System.Drawing.Point(191, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(347, 286);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "属性";
            // 
            // btnDefaultSymbol
            // 
            this.btnDefaultSymbol.Location = new System.Drawing.Point(258, 14);
            this.btnDefaultSymbol.Name = "btnDefaultSymbol";
            this.btnDefaultSymbol.Size = new System.Drawing.Size(75, 20);
            this.btnDefaultSymbol.TabIndex = 15;
            this.btnDefaultSymbol.Text = "查找符号库";
            this.btnDefaultSymbol.UseVisualStyleBackColor = true;
            this.btnDefaultSymbol.Click += new System.EventHandler(this.btnDefaultSymbol_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnOutLine);
            this.groupBox2.Controls.Add(this.nudOutLineSeperation);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.btnOutLineColor);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Location = new System.Drawing.Point(8, 207);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(332, 73);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "轮廓线";
            // 
            // btnOutLine
            // 
            this.btnOutLine.Location = new System.Drawing.Point(179, 20);
            this.btnOutLine.Name = "btnOutLine";
            this.btnOutLine.Size = new System.Drawing.Size(89, 21);
            this.btnOutLine.TabIndex = 8;
            this.btnOutLine.Text = "轮廓线...";
            this.btnOutLine.UseVisualStyleBackColor = true;
            this.btnOutLine.Click += new System.EventHandler(this.btnOutLine_Click);
            // 
            // nudOutLineSeperation
            // 
            this.nudOutLineSeperation.Location = new System.Drawing.Point(67, 46);
            this.nudOutLineSeperation.Name = "nudOutLineSeperation";
            this.nudOutLineSeperation.Size = new System.Drawing.Size(58, 21);
            this.nudOutLineSeperation.TabIndex = 7;
            this.nudOutLineSeperation.ValueChanged += new System.EventHandler(this.nudOutLineSeperation_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 48);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 6;
            this.label11.Text = "宽 度:";
            // 
            // btnOutLineColor
            // 
            this.btnOutLineColor.BackColor = System.Drawing.Color.Lime;
            this.btnOutLineColor.Location = new System.Drawing.Point(67, 16);
            this.btnOutLineColor.Name = "btnOutLineColor";
            this.btnOutLineColor.Size = new System.Drawing.Size(50, 21);
            this.btnOutLineColor.TabIndex = 5;
            this.btnOutLineColor.UseVisualStyleBackColor = false;
            this.btnOutLineColor.Click += new System.EventHandler(this.btnOutLineColor_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 4;
            this.label10.Text = "颜 色:";
            // 
            // cboFillSymType
            // 
            this.cboFillSymType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFillSymType.FormattingEnabled = true;
            this.cboFillSymType.ItemHeight = 12;
            this.cboFillSymType.Location = new System.Drawing.Point(61, 14);
            this.cboFillSymType.Name = "cboFillSymType";
            this.cboFillSymType.Size = new System.Drawing.Size(178, 20);
            this.cboFillSymType.TabIndex = 6;
            this.cboFillSymType.SelectedIndexChanged += new System.EventHandler(this.cboFillSymType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "类型:";
            // 
            // grbMarkerFillSym
            // 
            this.grbMarkerFillSym.Controls.Add(this.btnMarkerFillSym);
            this.grbMarkerFillSym.Controls.Add(this.rbRandomFill);
            this.grbMarkerFillSym.Controls.Add(this.rbGridFill);
            this.grbMarkerFillSym.Controls.Add(this.nudMarkerFillYSeparation);
            this.grbMarkerFillSym.Controls.Add(this.numMarkerFillYOffSet);
            this.grbMarkerFillSym.Controls.Add(this.nudMarkerfillXOffSet);
            this.grbMarkerFillSym.Controls.Add(this.nudMarkerFillXSeparation);
            this.grbMarkerFillSym.Controls.Add(this.btnMarkerFillColor);
            this.grbMarkerFillSym.Controls.Add(this.label3);
            this.grbMarkerFillSym.Controls.Add(this.label7);
            this.grbMarkerFillSym.Controls.Add(this.label5);
            this.grbMarkerFillSym.Controls.Add(this.label6);
            this.grbMarkerFillSym.Controls.Add(this.label9);
            this.grbMarkerFillSym.Controls.Add(this.label4);
            this.grbMarkerFillSym.Location = new System.Drawing.Point(8, 46);
            this.grbMarkerFillSym.Name = "grbMarkerFillSym";
            this.grbMarkerFillSym.Size = new System.Drawing.Size(332, 158);
            this.grbMarkerFillSym.TabIndex = 4;
            this.grbMarkerFillSym.TabStop = false;
            this.grbMarkerFillSym.Text = "标记填充符号属性";
            // 
            // btnMarkerFillSym
            // 
            this.btnMarkerFillSym.Location = new System.Drawing.Point(198, 52);
            this.btnMarkerFillSym.Name = "btnMarkerFillSym";
            this.btnMarkerFillSym.Size = new System.Drawing.Size(89, 21);
            this.btnMarkerFillSym.TabIndex = 6;
            this.btnMarkerFillSym.Text = "标记符号...";
            this.btnMarkerFillSym.UseVisualStyleBackColor = true;
            this.btnMarkerFillSym.Click += new System.EventHandler(this.btnMarkerFillSym_Click);
            // 
            // rbRandomFill
            // 
            this.rbRandomFill.AutoSize = true;
            this.rbRandomFill.Location = new System.Drawing.Point(77, 52);
            this.rbRandomFill.Name = "rbRandomFill";
            this.rbRandomFill.Size = new System.Drawing.Size(71, 16);
            this.rbRandomFill.TabIndex = 5;
            this.rbRandomFill.TabStop = true;
            this.rbRandomFill.Text = "随机填充";
            this.rbRandomFill.UseVisualStyleBackColor = true;
            // 
            // rbGridFill
            // 
            this.rbGridFill.AutoSize = true;
            this.rbGridFill.Location = new System.Drawing.Point(77, 25);
            this.rbGridFill.Name = "rbGridFill";
            this.rbGridFill.Size = new System.Drawing.Size(71, 16);
            this.rbGridFill.TabIndex = 5;
            this.rbGridFill.TabStop = true;
            this.rbGridFill.Text = "网格填充";
            this.rbGridFill.UseVisualStyleBackColor = true;
            this.rbGridFill.CheckedChanged += new System.EventHandler(this.rbGridFill_CheckedChanged);
            // 
            // nudMarkerFillYSeparation
            // 
            this.nudMarkerFillYSeparation.Location = new System.Drawing.Point(229, 86);
            this.nudMarkerFillYSeparation.Name = "nudMarkerFillYSeparation";
            this.nudMarkerFillYSeparation.Size = new System.Drawing.Size(58, 21);
            this.nudMarkerFillYSeparation.TabIndex = 4;
            this.nudMarkerFillYSeparation.ValueChanged += new System.EventHandler(this.nudMarkerFillYSeparation_ValueChanged);
            // 
            // numMarkerFillYOffSet
            // 
            this.numMarkerFillYOffSet.Location = new System.Drawing.Point(229, 119);
            this.numMarkerFillYOffSet.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.numMarkerFillYOffSet.Name = "numMarkerFillYOffSet";
            this.numMarkerFillYOffSet.Size = new System.Drawing.Size(58, 21);
            this.numMarkerFillYOffSet.TabIndex = 4;
            this.numMarkerFillYOffSet.ValueChanged += new System.EventHandler(this.numMarkerFillYOffSet_ValueChanged);
            // 
            // nudMarkerfillXOffSet
            // 
            this.nudMarkerfillXOffSet.Location = new System.Drawing.Point(67, 119);
            this.nudMarkerfillXOffSet.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.nudMarkerfillXOffSet.Name = "nudMarkerfillXOffSet";
            this.nudMarkerfillXOffSet.Size = new System.Drawing.Size(58, 21);
            this.nudMarkerfillXOffSet.TabIndex = 4;
            this.nudMarkerfillXOffSet.ValueChanged += new System.EventHandler(this.nudMarkerfillXOffSet_ValueChanged);
            // 
            // nudMarkerFillXSeparation
            // 
            this.nudMarkerFillXSeparation.Location = new System.Drawing.Point(67, 86);
            this.nudMarkerFillXSeparation.Name = "nudMarkerFillXSeparation";
            this.nudMarkerFillXSeparation.Size = new System.Drawing.Size(58, 21);
            this.nudMarkerFillXSeparation.TabIndex = 4;
            this.nudMarkerFillXSeparation.ValueChanged += new System.EventHandler(this.nudMarkerFillXSeparation_ValueChanged);
            // 
            // btnMarkerFillColor
            // 
            this.btnMarkerFillColor.BackColor = System.Drawing.Color.Lime;
            this.btnMarkerFillColor.Location = new System.Drawing.Point(237, 24);
            this.btnMarkerFillColor.Name = "btnMarkerFillColor";
            this.btnMarkerFillColor.Size = new System.Drawing.Size(50, 21);
            this.btnMarkerFillColor.TabIndex = 3;
            this.btnMarkerFillColor.UseVisualStyleBackColor = false;
            this.btnMarkerFillColor.Click += new System.EventHandler(this.btnMarkerFillColor_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(196, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "颜色:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(176, 121);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "Y偏移:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(176, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "Y间隔:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 121);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "X偏移:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 28);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "填充样式:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "X间隔:";
            // 
            // grbLineFillSym
            // 
            this.grbLineFillSym.Controls.Add(this.btnLineFillSym);
            this.grbLineFillSym.Controls.Add(this.nudLineFillAngle);
            this.grbLineFillSym.Controls.Add(this.nudLineFillSeparation);
            this.grbLineFillSym.Controls.Add(this.nudLineFillOffSet);
            this.grbLineFillSym.Controls.Add(this.btnLineFillColor);
            this.grbLineFillSym.Controls.Add(this.label14);
            this.grbLineFillSym.Controls.Add(this.label16);
            this.grbLineFillSym.Controls.Add(this.label17);
            this.grbLineFillSym.Controls.Add(this.label18);
            this.grbLineFillSym.Location = new System.Drawing.Point(6, 207);
            this.grbLineFillSym.Name = "grbLineFillSym";
            this.grbLineFillSym.Size = new System.Drawing.Size(332, 158);
            this.grbLineFillSym.TabIndex = 11;
            this.grbLineFillSym.TabStop = false;
            this.grbLineFillSym.Text = "线填充符号属性";
            // 
            // btnLineFillSym
            // 
            this.btnLineFillSym.Location = new System.Drawing.Point(181, 20);
            this.btnLineFillSym.Name = "btnLineFillSym";
            this.btnLineFillSym.Size = new System.Drawing.Size(89, 21);
            this.btnLineFillSym.TabIndex = 7;
            this.btnLineFillSym.Text = "线符号...";
            this.btnLineFillSym.UseVisualStyleBackColor = true;
            this.btnLineFillSym.Click += new System.EventHandler(this.btnLineFillSym_Click);
            // 
            // nudLineFillAngle
            // 
            this.nudLineFillAngle.Location = new System.Drawing.Point(228, 66);
            this.nudLineFillAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.nudLineFillAngle.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
            this.nudLineFillAngle.Name = "nudLineFillAngle";
            this.nudLineFillAngle.Size = new System.Drawing.Size(58, 21);
            this.nudLineFillAngle.TabIndex = 4;
            this.nudLineFillAngle.ValueChanged += new System.EventHandler(this.nudLineFillAngle_ValueChanged);
            // 
            // nudLineFillSeparation
            // 
            this.nudLineFillSeparation.Location = new System.Drawing.Point(66, 112);
            this.nudLineFillSeparation.Name = "nudLineFillSeparation";
            this.nudLineFillSeparation.Size = new System.Drawing.Size(58, 21);
            this.nudLineFillSeparation.TabIndex = 4;
            this.nudLineFillSeparation.ValueChanged += new System.EventHandler(this.nudLineFillSeparation_ValueChanged);
            // 
            // nudLineFillOffSet
            // 
            this.nudLineFillOffSet.Location = new System.Drawing.Point(66, 66);
            this.nudLineFillOffSet.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.nudLineFillOffSet.Name = "nudLineFillOffSet";
            this.nudLineFillOffSet.Size = new System.Drawing.Size(58, 21);
            this.nudLineFillOffSet.TabIndex = 4;
            this.nudLineFillOffSet.ValueChanged += new System.EventHandler(this.nudLineFillOffSet_ValueChanged);
            // 
            // btnLineFillColor
            // 
            this.btnLineFillColor.BackColor = System.Drawing.Color.Lime;
            this.btnLineFillColor.Location = new System.Drawing.Point(65, 20);
            this.btnLineFillColor.Name = "btnLineFillColor";
            this.btnLineFillColor.Size = new System.Drawing.Size(50, 21);
            this.btnLineFillColor.TabIndex = 3;
            this.btnLineFillColor.UseVisualStyleBackColor = false;
            this.btnLineFillColor.Click += new System.EventHandler(this.btnLineFillColor_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(13, 24);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(35, 12);
            this.label14.TabIndex = 2;
            this.label14.Text = "颜色:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(175, 68);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 12);
            this.label16.TabIndex = 0;
            this.label16.Text = "角 度:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(13, 114);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 0;
            this.label17.Text = "间 隔:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(13, 68);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(47, 12);
            this.label18.TabIndex = 0;
            this.label18.Text = "偏　移:";
            // 
            // grbSimpleFillSym
            // 
            this.grbSimpleFillSym.Controls.Add(this.cboSimpleFillStyle);
            this.grbSimpleFillSym.Controls.Add(this.label2);
            this.grbSimpleFillSym.Controls.Add(this.btnSimpleFillColor);
            this.grbSimpleFillSym.Controls.Add(this.label8);
            this.grbSimpleFillSym.Location = new System.Drawing.Point(9, 35);
            this.grbSimpleFillSym.Name = "grbSimpleFillSym";
            this.grbSimpleFillSym.Size = new System.Drawing.Size(332, 158);
            this.grbSimpleFillSym.TabIndex = 9;
            this.grbSimpleFillSym.TabStop = false;
            this.grbSimpleFillSym.Text = "简单填充符号属性";
            // 
            // cboSimpleFillStyle
            // 
            this.cboSimpleFillStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSimpleFillStyle.FormattingEnabled = true;
            this.cboSimpleFillStyle.Location = new System.Drawing.Point(63, 20);
            this.cboSimpleFillStyle.Name = "cboSimpleFillStyle";
            this.cboSimpleFillStyle.Size = new System.Drawing.Size(112, 20);
            this.cboSimpleFillStyle.TabIndex = 6;
            this.cboSimpleFillStyle.SelectedIndexChanged += new System.EventHandler(this.cboSimpleFillStyle_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "样 式:";
            // 
            // btnSimpleFillColor
            // 
            this.btnSimpleFillColor.BackColor = System.Drawing.Color.Lime;
            this.btnSimpleFillColor.Location = new System.Drawing.Point(63, 59);
            this.btnSimpleFillColor.Name = "btnSimpleFillColor";
            this.btnSimpleFillColor.Size = new System.Drawing.Size(50, 21);
            this.btnSimpleFillColor.TabIndex = 3;
            this.btnSimpleFillColor.UseVisualStyleBackColor = false;
            this.btnSimpleFillColor.Click += new System.EventHandler(this.btnSimpleFillColor_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 63);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "颜 色:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.picPreview);
            this.groupBox1.Location = new System.Drawing.Point(4, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(181, 286);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "预览";
            // 
            // picPreview
            // 
            this.picPreview.Location = new System.Drawing.Point(6, 20);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(169, 184);
            this.picPreview.TabIndex = 2;
            this.picPreview.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(455, 304);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 20);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(371, 304);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 20);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmFillSymbolEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 331);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmFillSymbolEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "填充符号编码器";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOutLineSeperation)).EndInit();
            this.grbMarkerFillSym.ResumeLayout(false);
            this.grbMarkerFillSym.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarkerFillYSeparation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarkerFillYOffSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarkerfillXOffSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarkerFillXSeparation)).EndInit();
            this.grbLineFillSym.ResumeLayout(false);
            this.grbLineFillSym.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineFillAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineFillSeparation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineFillOffSet)).EndInit();
            this.grbSimpleFillSym.ResumeLayout(false);
            this.grbSimpleFillSym.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
