// Stand-in for the GIS engine's page layout control (ESRI.ArcGIS.PageLayoutControl): a Windows Forms control holding a page layout with its focus map, page and printer; printing does nothing but keep the settings. It paints a plain background.
using System;
using System.ComponentModel;
using System.Drawing;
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
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public esriControlsAppearance Appearance
        {
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public esriControlsMousePointer MousePointer
        {
            set
            {
                Cursor = value == esriControlsMousePointer.esriPointerHourglass ? Cursors.WaitCursor : Cursors.Default;
            }
        }

        /// <summary>Number of printer pages the layout takes: one.</summary>
        public short get_PrinterPageCount(double overlap)
        {
            return 1;
        }

        /// <summary>Sends the pages to the printer: the stand-in prints nothing.</summary>
        public void PrintPageLayout(short fromPage, short toPage, double overlap)
        {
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
