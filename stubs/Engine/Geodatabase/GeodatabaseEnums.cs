// Stand-in for the GIS engine (ESRI.ArcGIS.Geodatabase): the geodatabase enums (dataset, feature, field types and spatial relations).
using System;

namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriDatasetType
    {
        esriDTFeatureDataset = 4,
        esriDTFeatureClass = 5,
        esriDTTable = 10,
        esriDTRasterDataset = 12
    }

    public enum esriFeatureType
    {
        esriFTSimple = 1,
        esriFTAnnotation = 11,
        esriFTDimension = 13
    }

    public enum esriFieldType
    {
        esriFieldTypeSmallInteger = 0,
        esriFieldTypeInteger = 1,
        esriFieldTypeSingle = 2,
        esriFieldTypeDouble = 3,
        esriFieldTypeString = 4,
        esriFieldTypeDate = 5,
        esriFieldTypeOID = 6,
        esriFieldTypeGeometry = 7,
        esriFieldTypeBlob = 8,
        esriFieldTypeRaster = 9
    }

    /// <summary>
    /// Only the intersects relation is listed here, while the library's enum names many more
    /// spatial relations, each with its own number.
    /// </summary>
    public enum esriSpatialRelEnum
    {
        esriSpatialRelIntersects = 1
    }
}
