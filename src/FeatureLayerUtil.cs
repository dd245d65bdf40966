/*
 * Declares a callback that takes one feature, plus a static holder for an event-name string and
 * two GDI interop imports.
 */
using System.Windows.Forms;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public delegate void BackGroundFeatureUpdateDele(IFeature pUpdateFeature);

    public static class CommonUtil
    {
        public const string BackGroundFeatureUpdate = "OtherComponent_OnBackGroundFeatureUpdate";

        /// <summary>
        /// These imports pass device-context and object handles to gdi32 as int values.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        public static extern int CreateCompatibleDC(int hDC);
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        public static extern int SelectObject(int hDC, int hObject);
    }
}
