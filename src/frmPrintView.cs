/*
 * Shows a caller's map in an ArcGIS page layout for previewing, printing or printer setup.
 * PrintView, PrintMap and PrintSet share the same preparation. Each builds a new form, adds the
 * caller's visible feature layers to the layout's focus map, copies the caller's extent and
 * creates the shared PrintDocument on first use. Each then calls UpdatePageLayout to copy printer
 * name, paper size, margin alignment and orientation from that document into the layout, and stops
 * if that fails. PrintView then shows the form, PrintMap prints straight away and PrintSet opens
 * the printer dialog, whose choices are kept in the static document for later calls.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.PageLayoutControl;
using IXVOTEC.MSRP.Config;


namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public partial class frmPrintView : Form
    {
        /// <summary>
        /// Static, so every form and every entry point shares one instance. It is created by the
        /// static entry points before UpdatePageLayout reads it, so the instance handlers depend on
        /// one of those having run first.
        /// </summary>
        static PrintDocument m_pPrintDoc;

        public frmPrintView()
        {
            InitializeComponent();

            pageLayoutPrintView.ActiveView.ShowScrollBars = true;
            pageLayoutPrintView.BorderStyle = ESRI.ArcGIS.SystemUI.esriControlsBorderStyle.esriNoBorder;
            pageLayoutPrintView.CausesValidation = true;
            pageLayoutPrintView.Appearance = ESRI.ArcGIS.SystemUI.esriControlsAppearance.esriFlat;
            // UpdatePageLayout overwrites this with the document's OriginAtMargins value.
            pageLayoutPrintView.PageLayout.AlignToMargins = true;

            toolCboZoomToPercent.Items.Add("50%");
            toolCboZoomToPercent.Items.Add("75%");
            toolCboZoomToPercent.Items.Add("100%");
            toolCboZoomToPercent.Items.Add("150%");
            toolCboZoomToPercent.Items.Add("200%");
            // SelectedIndexChanged is already wired by InitializeComponent, so selecting "75%"
            // here runs toolCboZoomToPercent_Click and zooms the empty layout to 75 percent.
            toolCboZoomToPercent.SelectedIndex = 1;
        }

        /// <summary>
        /// 打印预览。
        /// </summary>
        /// <param name="pMap">要打印预览的二维地图</param>
        public static void PrintView(IMap pMap)
        {
            try
            {
                // The caller's map is read through IActiveView only for its Extent, which becomes
                // the view area of the new layout map.
                IActiveView pActiveView = (IActiveView)pMap;
                frmPrintView frmPrintViewNew = new frmPrintView();
                // Only feature layers with Visible set are added, in the caller's order. Other
                // layer types and hidden layers do not appear in the preview.
                for (int i = 0; i < pMap.LayerCount; i++)
                {
                    if (pMap.get_Layer(i) is IFeatureLayer)
                    {
                        IFeatureLayer pFLayer = (IFeatureLayer)pMap.get_Layer(i);
                        if (pFLayer.Visible)
                        {
                            frmPrintViewNew.pageLayoutPrintView.ActiveView.FocusMap.AddLayer(pFLayer);
                        }
                    }
                }
                IActiveView pNewMap = (IActiveView)frmPrintViewNew.pageLayoutPrintView.ActiveView.FocusMap;
                // The extent is set after the layers are added, so the layout map shows the same
                // area the caller was viewing.
                pNewMap.Extent = pActiveView.Extent;
                pNewMap.Refresh();

                // Created once per process; later calls reuse it, together with any settings
                // picked earlier in the printer dialog.
                if (m_pPrintDoc == null)
                {
                    m_pPrintDoc = new PrintDocument();
                }

                // On failure UpdatePageLayout has already shown its own message, so this returns
                // without showing the form.
                if (!frmPrintViewNew.UpdatePageLayout(frmPrintViewNew.pageLayoutPrintView)) { return; }
                frmPrintViewNew.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show("在打印预览过程中发生错误:" + ex.Message + "请与系统管理员联系", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand); 
            }
        }

        /// <summary>
        /// 直接打印输出。
        /// </summary>
        /// <param name="pMap">要打印预览的二维地图</param>
        public static void PrintMap(IMap pMap)
        {
            // Same preparation as PrintView, but the form is never shown. Errors inside the print
            // handler are reported by that handler; any other exception here ends the call with no
            // message.
            try
            {
                IActiveView pActiveView = (IActiveView)pMap;
                frmPrintView frmPrintViewNew = new frmPrintView();
                for (int i = 0; i < pMap.LayerCount; i++)
                {
                    if (pMap.get_Layer(i) is IFeatureLayer)
                    {
                        IFeatureLayer pFLayer = (IFeatureLayer)pMap.get_Layer(i);
                        if (pFLayer.Visible)
                        {
                            frmPrintViewNew.pageLayoutPrintView.ActiveView.FocusMap.AddLayer(pFLayer);
                        }
                    }
                }
                IActiveView pNewMap = (IActiveView)frmPrintViewNew.pageLayoutPrintView.ActiveView.FocusMap;
                pNewMap.Extent = pActiveView.Extent;
                pNewMap.Refresh();

                if (m_pPrintDoc == null)
                {
                    m_pPrintDoc = new PrintDocument();
                }

                if (!frmPrintViewNew.UpdatePageLayout(frmPrintViewNew.pageLayoutPrintView)) { return; }
                // Calls the button handler directly with this hidden form as sender, so printing
                // uses the layout just prepared.
                frmPrintViewNew.toolbtPrint_Click(frmPrintViewNew, new EventArgs());
            }
            catch
            {
            }
        }
        public static void PrintSet(IMap pMap)
        {
            try
            {
                IActiveView pActiveView = (IActiveView)pMap;
                frmPrintView frmPrintViewNew = new frmPrintView();
                for (int i = 0; i < pMap.LayerCount; i++)
                {
                    if (pMap.get_Layer(i) is IFeatureLayer)
                    {
                        IFeatureLayer pFLayer = (IFeatureLayer)pMap.get_Layer(i);
                        if (pFLayer.Visible)
                        {
                            frmPrintViewNew.pageLayoutPrintView.ActiveView.FocusMap.AddLayer(pFLayer);
                        }
                    }
                }
                IActiveView pNewMap = (IActiveView)frmPrintViewNew.pageLayoutPrintView.ActiveView.FocusMap;
                pNewMap.Extent = pActiveView.Extent;
                pNewMap.Refresh();

                if (m_pPrintDoc == null)
                {
                    m_pPrintDoc = new PrintDocument();
                }

                if (!frmPrintViewNew.UpdatePageLayout(frmPrintViewNew.pageLayoutPrintView)) { return; }

                // Opens the printer dialog for a form that is never shown. Choosing OK updates the
                // shared document for later previews and prints.
                frmPrintViewNew.toolbtPrintSet_Click(frmPrintViewNew, new EventArgs());
            }
            catch (Exception ex)
            {
                MessageBox.Show("在打印设置过程中发生错误:" + ex.Message + "请与系统管理员联系", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// 打印按钮。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolbtPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns before the pointer is switched, so the pointer is left unchanged when
                // there is no layout.
                if (pageLayoutPrintView.PageLayout == null)
                {
                    return;
                }
                pageLayoutPrintView.MousePointer = ESRI.ArcGIS.SystemUI.esriControlsMousePointer.esriPointerHourglass;
                IPrinter pPrinter = pageLayoutPrintView.Printer;
                // Makes the printer's paper orientation match the layout page, using the same
                // codes GetOrientation returns (1 portrait, 2 landscape).
                if (pPrinter.Paper.Orientation != pageLayoutPrintView.Page.Orientation) pPrinter.Paper.Orientation = pageLayoutPrintView.Page.Orientation;
                // get_PrinterPageCount(0) gives how many printer pages the layout needs with zero
                // overlap. PrintPageLayout then prints pages 1 through that count, also with zero
                // overlap.
                pageLayoutPrintView.PrintPageLayout(1, pageLayoutPrintView.get_PrinterPageCount(0), 0);
                pageLayoutPrintView.MousePointer = ESRI.ArcGIS.SystemUI.esriControlsMousePointer.esriPointerDefault;
            }
            catch (Exception ex)
            {
                MessageBox.Show("在打印地图过程中发生错误:" + ex.Message + "请与系统管理员联系", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Converts a zoom label to a percentage. Any text not listed, including null, falls back
        /// to 100.
        /// </summary>
        private int GetPercent(string strPercent)
        {
            int iPercent = 100;
            switch (strPercent)
            {
                case "10%":
                    iPercent = 10;
                    break;
                case "20%":
                    iPercent = 20;
                    break;
                case "50%":
                    iPercent = 50;
                    break;
                case "75%":
                    iPercent = 75;
                    break;
                case "100%":
                    iPercent = 100;
                    break;
                case "150%":
                    iPercent = 150;
                    break;
                case "200%":
                    iPercent = 200;
                    break;
            }
            return iPercent;
        }

        /// <summary>
        /// 在打印预览范围中调换大小。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolCboZoomToPercent_Click(object sender, EventArgs e)
        {
            // Reads the label at the selected index, for example index 2 gives "100%", then
            // GetPercent gives 100, so the layout is zoomed to 100 percent.
            string strPercent = (string)toolCboZoomToPercent.Items[toolCboZoomToPercent.SelectedIndex];
            int iPercent = GetPercent(strPercent);
            pageLayoutPrintView.PageLayout.ZoomToPercent(iPercent);
            pageLayoutPrintView.Refresh();
        }

        /// <summary>
        /// 启用打印设置对话框，选择打印机的设置信息.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolbtPrintSet_Click(object sender, EventArgs e)
        {
            // With Document set, the dialog works on the shared document's PrinterSettings. So the
            // printer name assigned next is written into that document, and the dialog's choices
            // are kept there.
            dlgPrint.Document = m_pPrintDoc;
            dlgPrint.PrinterSettings.PrinterName = pageLayoutPrintView.Printer.Paper.PrinterName;
            dlgPrint.AllowPrintToFile = false;
            dlgPrint.AllowCurrentPage = false;
            dlgPrint.AllowSelection = false;
            // Only OK pushes the settings into the layout; Cancel leaves the layout as it was.
            if (dlgPrint.ShowDialog() == DialogResult.OK)
            {
                UpdatePageLayout(pageLayoutPrintView);
            }
        }

        private bool UpdatePageLayout(AxPageLayoutControl pgLayoutCtrl)
        {
            try
            {
                // A fresh paper bound to the document's printer name replaces the control
                // printer's paper. This is how a printer chosen in the dialog reaches the layout.
                IPaper pNewPaper = new PaperClass();
                pNewPaper.PrinterName = m_pPrintDoc.PrinterSettings.PrinterName;
                IPrinter pPrinter = pgLayoutCtrl.Printer;
                pPrinter.Paper = pNewPaper;
                pgLayoutCtrl.Printer = pPrinter;
                pgLayoutCtrl.Printer = pPrinter;
                // Tells the page about the new printer before the form ID and orientation are set
                // from the document.
                pgLayoutCtrl.PageLayout.Page.PrinterChanged(pPrinter);
                // The paper kind is mapped through GetESRIPageSize, so any size other than A2 to
                // A5 becomes A4 on the layout page.
                pgLayoutCtrl.PageLayout.Page.FormID = GetESRIPageSize(m_pPrintDoc.DefaultPageSettings.PaperSize);
                pgLayoutCtrl.PageLayout.AlignToMargins = m_pPrintDoc.OriginAtMargins;
                pgLayoutCtrl.PageLayout.Page.Orientation = GetOrientation(m_pPrintDoc.DefaultPageSettings.Landscape);
                // The printer's form ID takes the raw Windows paper code, so it can differ from
                // the page's mapped form, for example Letter paper on an A4 page.
                pgLayoutCtrl.Printer.Paper.FormID = (short)(m_pPrintDoc.DefaultPageSettings.PaperSize.RawKind);
                pgLayoutCtrl.Refresh();
                // Selecting "100%" runs the zoom handler, so every successful update leaves the
                // layout at 100 percent.
                toolCboZoomToPercent.SelectedIndex = 2;
                return true;
            }
            catch (Exception)
            {
                // Any exception in the steps above is reported as a missing printer. Callers get
                // false and stop.
                MessageBox.Show("找不到打印机，不能进行打印的相关操作！\n请在安装打印机后重试！", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }

        /// <summary>
        /// 取得页面可打印区域的矩形
        /// </summary>
        /// <returns></returns>
        private IEnvelope GetRectPrintableArea(System.Drawing.RectangleF aRectangleF)
        {
            IEnvelope pRectPrintableArea;
            IPoint pPoint = new PointClass();
            pRectPrintableArea = new EnvelopeClass();
            pPoint.X = aRectangleF.X; //Left;
            pPoint.Y = aRectangleF.Y; //Top;
            //不需要x,y坐标，直接width和height搞定 
            pRectPrintableArea.Width = aRectangleF.Width;
            pRectPrintableArea.Height = aRectangleF.Height;
            return pRectPrintableArea;
        }

        /// <summary>
        /// Produces the layout's orientation codes: landscape gives 2, portrait gives 1.
        /// </summary>
        private short GetOrientation(bool IsLandscape)
        {
            if (IsLandscape)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// 将Windows操作系统枚举类转换为ESRI打印类定义。
        /// </summary>
        /// <param name="pPaperSize"></param>
        /// <returns></returns>
        private esriPageFormID GetESRIPageSize(PaperSize pPaperSize)
        {
            // A2, A3, A4 and A5 map one to one, and A4Small maps to A4. Every other kind, such as
            // Letter or a custom size, falls through to A4.
            switch (pPaperSize.Kind)
            {
                case PaperKind.A3:
                    return esriPageFormID.esriPageFormA3;
                case PaperKind.A2:
                    return esriPageFormID.esriPageFormA2;
                case PaperKind.A4:
                    return esriPageFormID.esriPageFormA4;
                case PaperKind.A5:
                    return esriPageFormID.esriPageFormA5;
                case PaperKind.A4Small:
                    return esriPageFormID.esriPageFormA4;
            }
            return esriPageFormID.esriPageFormA4;
        }

        /// <summary>
        /// 将ESRI页面大小枚举类转换为Windows页面打印类定义
        /// </summary>
        /// <param name="FormID"></param>
        /// <returns></returns>
        private PaperKind GetWinPageSize(esriPageFormID FormID)
        {
            switch (FormID)
            {
                case esriPageFormID.esriPageFormA2:
                    return PaperKind.A2;
                case esriPageFormID.esriPageFormA3:
                    return PaperKind.A3;
                case esriPageFormID.esriPageFormA4:
                    return PaperKind.A4;
                case esriPageFormID.esriPageFormA5:
                    return PaperKind.A5;
            }
            return PaperKind.A4;
        }

        /// <summary>
        /// 将当前打印地图另存为图片格式。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolbtSaveAsPic_Click(object sender, EventArgs e)
        {
            // Exports the layout's focus map rather than the whole page, using that map's current
            // extent as the area to write.
            IActiveView pActiveView = ((IActiveView)pageLayoutPrintView.ActiveView.FocusMap);
            frmExportMapToPicture.ExportMapToPicture(pActiveView, pActiveView.Extent);
        }

        private void frmPrintView_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 退出打印设置窗体。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolbtExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
