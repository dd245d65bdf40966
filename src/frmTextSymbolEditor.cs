/*
 * Edits an ArcObjects text symbol in a modal dialog with a live preview. EditSymbol clones the
 * source symbol into m_pPreviewTextSym, loads the source's font, size, colour, angle and
 * alignments into the controls, and shows the form. Each change writes every control into the
 * preview copy and redraws it. Only OK writes the controls into the source symbol. Font name and
 * style are kept in fields rather than controls and are changed only through the font dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using stdole;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public partial class frmTextSymbolEditor : Form
    {
        //用于预览的文本符号(源符号的副本)
        ITextSymbol m_pPreviewTextSym;
        //当前选择的字体名称及样式(字体名称不经过.Net字体转换,未安装的字体名称保持不变)
        string m_FontName;
        /// <summary>
        /// Bold, Italic, Underline and Strikeout bits of this value become the matching IFontDisp
        /// flags in SaveUIToTextSymbol.
        /// </summary>
        FontStyle m_FontStyle;
        /// <summary>
        /// False until LoadTextSymbolToUI has filled every control, so DrawPreview ignores change
        /// events raised while controls are still being set and never writes half-loaded values
        /// into the preview symbol.
        /// </summary>
        bool m_UIInitFinished;

        public frmTextSymbolEditor()
        {
            m_UIInitFinished = false;
            InitializeComponent();
        }

        /// <summary>
        /// 编辑文本符号。On OK the edits are written into the given symbol (callers read it back
        /// after the call) and it is returned; on Cancel it is returned as it was.
        /// </summary>
        public static ITextSymbol EditSymbol(ITextSymbol pSourceTextSym)
        {
            frmTextSymbolEditor frm = new frmTextSymbolEditor();
            // The preview works on a clone, so redraws never touch the caller's symbol and Cancel
            // leaves it exactly as passed.
            frm.m_pPreviewTextSym = (ITextSymbol)((IClone)pSourceTextSym).Clone();
            frm.LoadTextSymbolToUI(pSourceTextSym);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                frm.SaveUIToTextSymbol(pSourceTextSym);
            }
            return pSourceTextSym;
        }

        void LoadTextSymbolToUI(ITextSymbol pTextSym)
        {
            m_FontName = pTextSym.Font.Name;
            // Only the style goes through the .NET conversion; the name is read straight from the
            // ESRI font.
            m_FontStyle = MapLayerAOUtil.ConvertEsriFontToDotNetFont(pTextSym.Font).Style;
            txtFont.Text = m_FontName;
            // Setting Value throws if the symbol's size lies outside the control's
            // Minimum..Maximum range, and the same holds for the angle below.
            numSize.Value = Convert.ToDecimal(pTextSym.Size);
            btnColor.BackColor = MapLayerAOUtil.ConvertEsriColorToDotNetColor(pTextSym.Color);
            numAngle.Value = Convert.ToDecimal(pTextSym.Angle);
            // Alignments are read back later from the combo Text, so these strings must be ones
            // GetTextHorizontalAlignType and GetTextVerticalAlignType accept.
            cboHorAlign.SelectedItem = MapLayerAOUtil.GetTextHorizontalAlignString(pTextSym.HorizontalAlignment);
            cboVerAlign.SelectedItem = MapLayerAOUtil.GetTextVerticalAlignString(pTextSym.VerticalAlignment);
            // The flag is set before the first DrawPreview, so the preview is drawn once all
            // controls are loaded.
            m_UIInitFinished = true;
            DrawPreview();
        }

        void SaveUIToTextSymbol(ITextSymbol pTextSym)
        {
            // A new StdFont is built on each save, so every font property comes from the fields
            // and controls and none from the old font.
            IFontDisp pFont = new StdFontClass() as IFontDisp;
            pFont.Name = m_FontName;
            pFont.Size = numSize.Value;
            // For example, m_FontStyle = Bold | Italic gives Bold and Italic true and Underline
            // and Strikethrough false.
            pFont.Bold = (m_FontStyle & FontStyle.Bold) != 0;
            pFont.Italic = (m_FontStyle & FontStyle.Italic) != 0;
            pFont.Underline = (m_FontStyle & FontStyle.Underline) != 0;
            pFont.Strikethrough = (m_FontStyle & FontStyle.Strikeout) != 0;
            pTextSym.Font = pFont;
            pTextSym.Size = Convert.ToDouble(numSize.Value);
            pTextSym.Color = MapLayerAOUtil.ConvertDotNetColorToEsriColor(btnColor.BackColor);
            pTextSym.Angle = Convert.ToDouble(numAngle.Value);
            pTextSym.HorizontalAlignment = MapLayerAOUtil.GetTextHorizontalAlignType(cboHorAlign.Text);
            pTextSym.VerticalAlignment = MapLayerAOUtil.GetTextVerticalAlignType(cboVerAlign.Text);
        }

        void DrawPreview()
        {
            if (!m_UIInitFinished) return;
            // The whole UI state is written into the preview copy on each redraw, so the picture
            // always reflects all controls together.
            SaveUIToTextSymbol(m_pPreviewTextSym);
            MapLayerAOUtil.DrawSymbolToPic(picPreview, (ISymbol)m_pPreviewTextSym);
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            // A size of 0 makes the Font constructor throw. A family that is not installed is
            // replaced by a default one, and OK then stores that replacement name in m_FontName.
            dlgFont.Font = new Font(m_FontName, (float)numSize.Value, m_FontStyle);
            if (dlgFont.ShowDialog() == DialogResult.OK)
            {
                m_FontName = dlgFont.Font.Name;
                m_FontStyle = dlgFont.Font.Style;
                txtFont.Text = m_FontName;
                // The size is rounded to two decimals before it goes into the NumericUpDown; for
                // example, 10.333 becomes 10.33.
                numSize.Value = Convert.ToDecimal(Math.Round(dlgFont.Font.SizeInPoints, 2));
                DrawPreview();
            }
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            dlgColor.Color = btnColor.BackColor;
            if (dlgColor.ShowDialog() == DialogResult.OK)
            {
                btnColor.BackColor = dlgColor.Color;
                DrawPreview();
            }
        }

        private void TextSymbolValue_Changed(object sender, EventArgs e)
        {
            DrawPreview();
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
