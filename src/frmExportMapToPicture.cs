/*
 * Shows a save dialog and writes a given map extent of an active view to a JPEG, PDF, BMP or TIFF
 * file. ExportMapToPicture passes the chosen filter position to ExportEnveToPic. That method picks
 * an exporter and sizes the output in pixels with ConvertRWToPoxels. It then draws the view into
 * the exporter's device context between StartExporting and FinishExporting.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using Microsoft.Win32;
using ESRI.ArcGIS.Output;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public partial class frmExportMapToPicture : Form
    {
        public frmExportMapToPicture()
        {
            InitializeComponent();
            dlgSavePic.Title = "保存为图片";
            dlgSavePic.Filter = "Jpg Files(*.jpg)|*.jpg|PDF Files(*.pdf)|*.pdf|BMP Files(*.bmp)|*.bmp|TIFF Files(*.tif)|*.tif";

            // FilterIndex is 1-based and follows the filter order, which is exactly the ImageType
            // numbering used by ExportEnveToPic.
            dlgSavePic.FilterIndex = 1;
            dlgSavePic.RestoreDirectory = true;

        }

        public static void ExportMapToPicture(IActiveView pActiveView, IEnvelope pEnv)
        {
            frmExportMapToPicture frmExportPic = new frmExportMapToPicture();
            if (frmExportPic.dlgSavePic.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string m_filename = frmExportPic.dlgSavePic.FileName;
                if (m_filename != "")
                {
                    // Cancel or an empty file name writes nothing.
                    ExportEnveToPic(pActiveView, pEnv, frmExportPic.dlgSavePic.FilterIndex, m_filename);
                }
            }
        }

        /// <summary>
        /// 视图另存为图片
        /// </summary>
        /// <param name="?">?</param>
        /// <param name="?">envelop</param>
        /// <param name="?">图片类型1-jpg 2-pdf 3-bmp 4-tif</param>
        /// <param name="?">图片路径</param>
        private static  void ExportEnveToPic(IActiveView pView, IEnvelope InEnv, int ImageType, string strPath)
        {
            IExporter pExporter = null;
            if (strPath == "")
                return;

            IEnvelope pExportEnve;
            tagRECT pExprotRect;
            int resolution, iHwnd, lResampleRatio;
            IEnvelope pRealWorldDisplayBounds = InEnv;

            switch (ImageType)
            {
                case 1:
                    pExporter = new JpegExporterClass();
                    resolution = 100;
                    pExporter.Resolution = (short)resolution;
                    break;
                case 2:
                    pExporter = new PDFExporterClass();
                    resolution = 100;
                    pExporter.Resolution = (short)resolution;
                    break;
                case 3:
                    pExporter = new DibExporterClass();
                    resolution = 100;
                    break;
                case 4:
                    pExporter = new TiffExporterClass();
                    resolution = 100;
                    pExporter.Resolution = (short)resolution;
                    break;
            }

            pExporter.ExportFileName = strPath;

            lResampleRatio = 500;

            pExprotRect.left = 0;
            pExprotRect.top = 0;
            // 设置成 视图区域像素宽度
            pExprotRect.right = (int)ConvertRWToPoxels(pView, pRealWorldDisplayBounds.Width);
            pExprotRect.bottom = (int)ConvertRWToPoxels(pView, pRealWorldDisplayBounds.Height);

            pExportEnve = new EnvelopeClass();
            pExportEnve.PutCoords(pExprotRect.left, pExprotRect.top, pExprotRect.right, pExprotRect.bottom);

            // PixelBounds is set before StartExporting so the output file gets these pixel
            // dimensions.
            pExporter.PixelBounds = pExportEnve;

            iHwnd = pExporter.StartExporting();

            // Draws the extent pRealWorldDisplayBounds into the pixel rectangle on the exporter's
            // device context, at the exporter's resolution.
            pView.Output(iHwnd, (int)pExporter.Resolution, ref pExprotRect, pRealWorldDisplayBounds, null);

            // finish writing and cleanup
            pExporter.FinishExporting();
        }

        private static double ConvertRWToPoxels(IActiveView pAView, double RWUnits)
        {
            double modifiedLength = 0;
            IDisplayTransformation pDT = pAView.ScreenDisplay.DisplayTransformation;
            tagRECT deviceRECT;
            deviceRECT = pDT.DeviceFrame;
            int pixelExtent = deviceRECT.right;
            IEnvelope mapBounds = pDT.VisibleBounds;
            double realWorldDisplayExtent = mapBounds.Width;
            // For example, a visible extent 2000 map units wide on an 800-pixel device frame gives
            // 2.5 units per pixel, so 500 units become 200 pixels. Heights use this same
            // horizontal ratio.
            double mapUnitsPerPixel = realWorldDisplayExtent / pixelExtent;
            modifiedLength = RWUnits / mapUnitsPerPixel;
            return modifiedLength;
        }

    }
}
