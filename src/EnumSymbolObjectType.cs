/*
 * Enumerates symbol object kinds with explicit codes. Zero flags an error, and the named kinds run
 * contiguously from 8 to 30: marker names hold 8 to 15, line names 16 to 23 and fill names 24 to
 * 30.
 */
using System.Windows.Forms;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;

using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.SystemUI;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public enum EnumSymbolObjectType
    {
        /// <summary>
        /// No member has a value from 1 to 7, so casting such an int yields an unnamed value rather
        /// than a symbol kind.
        /// </summary>
        ErrorSymbolObjType = 0,
        SimpleMarkerSymbolObj = 8,
        CharacterMarkerSymbolObj = 9,
        PictureMarkerSymbolObj = 10,
        ArrowMarkerSymbolObj = 11,
        SimpleMarker3DSymbolObj = 12,
        Marker3DSymbolObj = 13,
        CharacterMarker3DSymbolObj = 14,
        MultiLayerMarkerSymbolObj = 15,
        SimpleLineSymbolObj = 16,
        MultiLayerLineSymbolObj = 17,
        PictureLineSymbolObj = 18,
        CartographicLineSymbolObj = 19,
        HashLineSymbolObj = 20,
        MarkerLineSymbolObj = 21,
        SimpleLine3DSymbolObj = 22,
        TextureLineSymbolObj = 23,
        SimpleFillSymbolObj = 24,
        MarkerFillSymbolObj = 25,
        LineFillSymbolObj = 26,
        GradientFillSymbolObj = 27,
        PictureFillSymbolObj = 28,
        TextureFillSymbolObj = 29,
        MultiLayerFillSymbolObj = 30,
    }
}
