// Stand-in for the GIS engine (ESRI.ArcGIS.SystemUI): the tool interface a map control hands its mouse events to, the control enums, and the data object helper.
using System;

namespace ESRI.ArcGIS.SystemUI
{
    /// <summary>A map tool: the control it is set on passes its mouse events (button 1 = left, 2 = right, 4 = middle; x, y in client pixels) and shows its cursor.</summary>
    public interface ITool
    {
        int Cursor { get; }
        void OnMouseDown(int button, int shift, int x, int y);
        void OnMouseMove(int button, int shift, int x, int y);
        void OnMouseUp(int button, int shift, int x, int y);
        bool Deactivate();
    }

    public enum esriControlsBorderStyle
    {
        esriNoBorder = 0,
        esriBorder = 1
    }

    public enum esriControlsAppearance
    {
        esriFlat = 0,
        esri3D = 1
    }

    public enum esriControlsMousePointer
    {
        esriPointerDefault = 0,
        esriPointerArrow = 1,
        esriPointerCrosshair = 2,
        esriPointerHourglass = 11
    }

    public interface IDataObjectHelper
    {
    }

    public class DataObjectHelperClass : IDataObjectHelper
    {
    }
}
