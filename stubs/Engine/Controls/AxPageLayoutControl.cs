// Stand-in for the GIS engine's page layout control (ESRI.ArcGIS.PageLayoutControl): a Windows Forms control holding a page layout with its focus map, page and printer; it prints the page's sheets blank, through System.Drawing.Printing, to the printer its paper names. It paints a plain background.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.PageLayoutControl
{
    public class AxPageLayoutControl : Control, ISupportInitialize
    {
        private PageLayoutClass m_PageLayout = new PageLayoutClass();
        private IPrinter m_Printer = new EmfPrinterClass();

        public AxPageLayoutControl()
        {
            BackColor = Color.White;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Design-time state of the original control; the stand-in ignores it.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState
        {
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IActiveView ActiveView
        {
            get { return m_PageLayout; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPageLayout PageLayout
        {
            get { return m_PageLayout; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPage Page
        {
            get { return m_PageLayout.Page; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPrinter Printer
        {
            get { return m_Printer; }
            set { m_Printer = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public esriControlsBorderStyle BorderStyle
        {
            // The value is ignored in this stub; the engine's control shows or hides its border by
            // it.
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public esriControlsAppearance Appearance
        {
            // The value is ignored in this stub; the engine's control switches between flat and 3D
            // by it.
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public esriControlsMousePointer MousePointer
        {
            set
            {
                // Only the hourglass pointer has an effect in this stub, and every other pointer
                // gives the default cursor. The engine's control shows each pointer style the enum
                // offers.
                Cursor = value == esriControlsMousePointer.esriPointerHourglass ? Cursors.WaitCursor : Cursors.Default;
            }
        }

        /// <summary>Number of printer sheets the page takes: the page cut into sheets of the printer's
        /// paper, in the paper's orientation, that overlap by the given inches.</summary>
        public short get_PrinterPageCount(double overlap)
        {
            double PageWidth, PageHeight;
            ((PageClass)m_PageLayout.Page).QuerySize(out PageWidth, out PageHeight);
            PaperSize pSize = PrinterPaperSize(NewPrintDocument());
            double PaperWidth = pSize.Width / 100.0, PaperHeight = pSize.Height / 100.0;
            if (m_Printer.Paper.Orientation == 2)
            {
                double t = PaperWidth; PaperWidth = PaperHeight; PaperHeight = t;
            }
            return (short)(Sheets(PageWidth, PaperWidth, overlap) * Sheets(PageHeight, PaperHeight, overlap));
        }

        private static int Sheets(double Page, double Paper, double overlap)
        {
            return (int)Math.Ceiling((Page - overlap) / (Paper - overlap) - 1e-6);
        }

        /// <summary>Sends the sheets fromPage..toPage to the printer; nothing is drawn on them.</summary>
        public void PrintPageLayout(short fromPage, short toPage, double overlap)
        {
            PrintDocument pDocument = NewPrintDocument();
            pDocument.DefaultPageSettings.PaperSize = PrinterPaperSize(pDocument);
            pDocument.DefaultPageSettings.Landscape = m_Printer.Paper.Orientation == 2;
            pDocument.PrintController = new StandardPrintController();
            int iPage = fromPage;
            pDocument.PrintPage += (sender, e) => e.HasMorePages = ++iPage <= toPage;
            pDocument.Print();
        }

        private PrintDocument NewPrintDocument()
        {
            PrintDocument pDocument = new PrintDocument();
            pDocument.PrinterSettings.PrinterName = m_Printer.Paper.PrinterName;
            return pDocument;
        }

        /// <summary>The printer's paper of the paper's kind, else the document's paper.</summary>
        private PaperSize PrinterPaperSize(PrintDocument pDocument)
        {
            short FormID = ((PaperClass)m_Printer.Paper).FormID;
            if (FormID != 0)
            {
                foreach (PaperSize pSize in pDocument.PrinterSettings.PaperSizes)
                    if (pSize.RawKind == FormID)
                        return pSize;
            }
            return pDocument.DefaultPageSettings.PaperSize;
        }

        public override void Refresh()
        {
            m_PageLayout.Refresh();
            base.Refresh();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            m_PageLayout.SetDeviceSize(Width, Height);
            ((MapClass)m_PageLayout.FocusMap).SetDeviceSize(Width, Height);
        }
    }
}
