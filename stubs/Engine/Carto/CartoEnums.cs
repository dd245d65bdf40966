// Stand-in for the GIS engine (ESRI.ArcGIS.Carto): the esri* enums of the map, labels and page layout.
using System;

namespace ESRI.ArcGIS.Carto
{
    public enum esriViewDrawPhase
    {
        esriViewNone = 0,
        esriViewBackground = 1,
        esriViewGeography = 2,
        esriViewGeoSelection = 4,
        esriViewGraphics = 8,
        esriViewGraphicSelection = 16,
        esriViewForeground = 32
    }

    /// <summary>The callers use three spellings per kind; each spelling of one kind has the same value.</summary>
    public enum esriBasicOverposterFeatureType
    {
        esriOverposterPoint = 0,
        esriOverposterPolyline = 1,
        esriOverposterPolygon = 2,
        esriOverposterLine = 1,
        esriOverposterPointFeature = 0,
        esriOverposterPolylineFeature = 1,
        esriOverposterPolygonFeature = 2
    }

    public enum esriOverposterPointPlacementMethod
    {
        esriAroundPoint = 0,
        esriOnTopPoint = 1,
        esriSpecifiedAngles = 2,
        esriRotationField = 3
    }

    public enum esriOverposterPolygonPlacementMethod
    {
        esriAlwaysHorizontal = 0,
        esriAlwaysStraight = 1,
        esriMixedStrategy = 2
    }

    public enum esriLabelRotationType
    {
        esriRotateLabelGeographic = 0,
        esriRotateLabelArithmetic = 1
    }

    public enum esriPageFormID
    {
        esriPageFormLetter = 0,
        esriPageFormLegal = 1,
        esriPageFormTabloid = 2,
        esriPageFormC = 3,
        esriPageFormD = 4,
        esriPageFormE = 5,
        esriPageFormA5 = 6,
        esriPageFormA4 = 7,
        esriPageFormA3 = 8,
        esriPageFormA2 = 9,
        esriPageFormA1 = 10,
        esriPageFormA0 = 11,
        esriPageFormCUSTOM = 12,
        esriPageFormSameAsPrinter = 13
    }
}
