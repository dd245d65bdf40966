// Stand-in for the GIS engine's map control (ESRI.ArcGIS.MapControl): a Windows Forms control holding a map as its active view; it raises OnExtentUpdated on every extent change and hands its mouse events to the current tool. It paints a plain background.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.MapControl
{
    /// <summary>Arguments of OnExtentUpdated.</summary>
    public class IMapControlEvents2_OnExtentUpdatedEvent
    {
        public object newEnvelope;

        public IMapControlEvents2_OnExtentUpdatedEvent(object newEnvelope)
        {
            this.newEnvelope = newEnvelope;
        }
    }

    public delegate void IMapControlEvents2_OnExtentUpdatedEventHandler(object sender, IMapControlEvents2_OnExtentUpdatedEvent e);

    public class AxMapControl : Control, ISupportInitialize
    {
        private MapClass m_Map;
        private ITool m_CurrentTool;
        private int m_ToolCursor = 0;

        public event IMapControlEvents2_OnExtentUpdatedEventHandler OnExtentUpdated;

        public AxMapControl()
        {
            BackColor = Color.White;
            SetMap(new MapClass());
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
        public IMap Map
        {
            get { return m_Map; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IActiveView ActiveView
        {
            get { return m_Map; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnvelope Extent
        {
            // Extent can only be set here, while the engine's map control also lets it be read;
            // read it through ActiveView or Map instead.
            set { m_Map.Extent = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnvelope FullExtent
        {
            // FullExtent is write-only in this stub, unlike the engine's control, where it can
            // also be read.
            set { m_Map.FullExtent = value; }
        }

        /// <summary>The tool that gets the control's mouse events.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ITool CurrentTool
        {
            get { return m_CurrentTool; }
            set
            {
                m_CurrentTool = value;
                UpdateToolCursor();
            }
        }

        public override void Refresh()
        {
            m_Map.Refresh();
            base.Refresh();
        }

        private void SetMap(MapClass pMap)
        {
            m_Map = pMap;
            m_Map.SetDeviceSize(Width, Height);
            m_Map.ExtentChanged += new EventHandler(Map_ExtentChanged);
        }

        private void Map_ExtentChanged(object sender, EventArgs e)
        {
            if (OnExtentUpdated != null)
                OnExtentUpdated(this, new IMapControlEvents2_OnExtentUpdatedEvent(m_Map.Extent));
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (m_Map != null)
                m_Map.SetDeviceSize(Width, Height);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (m_CurrentTool != null)
                m_CurrentTool.OnMouseDown(GetButton(e.Button), GetShift(), e.X, e.Y);
            UpdateToolCursor();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_CurrentTool != null)
                m_CurrentTool.OnMouseMove(GetButton(e.Button), GetShift(), e.X, e.Y);
            UpdateToolCursor();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_CurrentTool != null)
                m_CurrentTool.OnMouseUp(GetButton(e.Button), GetShift(), e.X, e.Y);
            UpdateToolCursor();
        }

        /// <summary>1 = left, 2 = right, 4 = middle.</summary>
        internal static int GetButton(MouseButtons Buttons)
        {
            int button = 0;
            if ((Buttons & MouseButtons.Left) != 0) button |= 1;
            if ((Buttons & MouseButtons.Right) != 0) button |= 2;
            if ((Buttons & MouseButtons.Middle) != 0) button |= 4;
            return button;
        }

        /// <summary>1 = Shift, 2 = Ctrl, 4 = Alt.</summary>
        internal static int GetShift()
        {
            int shift = 0;
            Keys keys = Control.ModifierKeys;
            if ((keys & Keys.Shift) != 0) shift |= 1;
            if ((keys & Keys.Control) != 0) shift |= 2;
            if ((keys & Keys.Alt) != 0) shift |= 4;
            return shift;
        }

        /// <summary>
        /// Shows the tool's cursor (a Windows cursor or icon handle); a handle that cannot be used leaves the
        /// default cursor. Under Mono such handles are no cursors, so the default cursor stays.
        /// </summary>
        private void UpdateToolCursor()
        {
            int handle = m_CurrentTool != null ? m_CurrentTool.Cursor : 0;
            if (handle == m_ToolCursor)
                return;
            m_ToolCursor = handle;
            if (Type.GetType("Mono.Runtime") != null)
                return;
            try
            {
                Cursor = handle != 0 ? new Cursor(new IntPtr(handle)) : Cursors.Default;
            }
            catch (Exception)
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
