// Stand-in for the GIS engine (ESRI.ArcGIS.Output): exporters (JPEG, PDF, BMP, TIFF) that write a blank image or one-page document of the asked pixel size to the asked file, and the printer and paper settings.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Output
{
    public interface IExporter
    {
        string ExportFileName { set; }
        short Resolution { get; set; }
        IEnvelope PixelBounds { set; }
        int StartExporting();
        void FinishExporting();
    }

    /// <summary>Common part of the exporters: keeps the settings; FinishExporting writes the file.</summary>
    public abstract class ExporterBase : IExporter
    {
        private string m_ExportFileName = "";
        private short m_Resolution = 96;
        private IEnvelope m_PixelBounds;

        public string ExportFileName
        {
            set { m_ExportFileName = value; }
        }

        public short Resolution
        {
            get { return m_Resolution; }
            set { m_Resolution = value; }
        }

        public IEnvelope PixelBounds
        {
            set { m_PixelBounds = value; }
        }

        /// <summary>Returns the handle of the device the caller draws on (nothing is drawn).</summary>
        public int StartExporting()
        {
            return 1;
        }

        public void FinishExporting()
        {
            int width = Math.Max(1, (int)Math.Round(Math.Abs(m_PixelBounds.Width)));
            int height = Math.Max(1, (int)Math.Round(Math.Abs(m_PixelBounds.Height)));
            WriteFile(m_ExportFileName, width, height, m_Resolution);
        }

        protected abstract void WriteFile(string FileName, int Width, int Height, short Dpi);

        /// <summary>Saves a white bitmap of the size in the given format.</summary>
        protected static void SaveBlankImage(string FileName, int Width, int Height, short Dpi, ImageFormat Format)
        {
            using (Bitmap bmp = new Bitmap(Width, Height, PixelFormat.Format24bppRgb))
            {
                bmp.SetResolution(Dpi, Dpi);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                }
                bmp.Save(FileName, Format);
            }
        }
    }

    public class JpegExporterClass : ExporterBase
    {
        protected override void WriteFile(string FileName, int Width, int Height, short Dpi)
        {
            SaveBlankImage(FileName, Width, Height, Dpi, ImageFormat.Jpeg);
        }
    }

    public class DibExporterClass : ExporterBase
    {
        protected override void WriteFile(string FileName, int Width, int Height, short Dpi)
        {
            SaveBlankImage(FileName, Width, Height, Dpi, ImageFormat.Bmp);
        }
    }

    public class TiffExporterClass : ExporterBase
    {
        protected override void WriteFile(string FileName, int Width, int Height, short Dpi)
        {
            SaveBlankImage(FileName, Width, Height, Dpi, ImageFormat.Tiff);
        }
    }

    /// <summary>Writes a valid one-page PDF whose blank page has the pixel size at the resolution.</summary>
    public class PDFExporterClass : ExporterBase
    {
        protected override void WriteFile(string FileName, int Width, int Height, short Dpi)
        {
            string w = (Width * 72.0 / Dpi).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
            string h = (Height * 72.0 / Dpi).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
            string[] objects = new string[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + w + " " + h + "] /Contents 4 0 R /Resources << >> >>",
                "<< /Length 0 >>\nstream\n\nendstream"
            };
            StringBuilder sb = new StringBuilder();
            sb.Append("%PDF-1.4\n");
            long[] offsets = new long[objects.Length];
            for (int i = 0; i < objects.Length; i++)
            {
                offsets[i] = Encoding.ASCII.GetByteCount(sb.ToString());
                sb.Append((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            long xref = Encoding.ASCII.GetByteCount(sb.ToString());
            sb.Append("xref\n0 " + (objects.Length + 1) + "\n");
            sb.Append("0000000000 65535 f \n");
            foreach (long offset in offsets)
                sb.Append(offset.ToString("0000000000") + " 00000 n \n");
            sb.Append("trailer\n<< /Size " + (objects.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            File.WriteAllBytes(FileName, Encoding.ASCII.GetBytes(sb.ToString()));
        }
    }

    public interface IPaper
    {
        string PrinterName { get; set; }
        short Orientation { get; set; }
        short FormID { set; }
    }

    public interface IPrinter
    {
        IPaper Paper { get; set; }
    }

    public class PaperClass : IPaper
    {
        private string m_PrinterName = "";
        private short m_Orientation = 1;
        private short m_FormID = 0;

        public string PrinterName
        {
            get { return m_PrinterName; }
            set { m_PrinterName = value; }
        }

        /// <summary>1 portrait, 2 landscape.</summary>
        public short Orientation
        {
            get { return m_Orientation; }
            set { m_Orientation = value; }
        }

        /// <summary>The Windows paper kind (PaperSize.RawKind) of the printer's paper; 0 is a custom paper.</summary>
        public short FormID
        {
            get { return m_FormID; }
            set { m_FormID = value; }
        }
    }

    /// <summary>The printer of a page layout: its paper names the printer, the paper kind and orientation.</summary>
    public class EmfPrinterClass : IPrinter
    {
        private IPaper m_Paper = new PaperClass();

        public IPaper Paper
        {
            get { return m_Paper; }
            set { m_Paper = value; }
        }
    }
}
