// Stand-in for the GIS engine (ESRI.ArcGIS.Geodatabase): the geodatabase interfaces (workspace, datasets, feature classes, rows, fields, filters, cursors, edit sessions, rasters).
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceFactory
    {
        IWorkspace Open(IPropertySet ConnectionProperties, int hWnd);
    }

    public interface IWorkspace
    {
        IEnumDataset get_Datasets(esriDatasetType DatasetType);
    }

    public interface IFeatureWorkspace
    {
        IQueryDef CreateQueryDef();
    }

    public interface IWorkspaceEdit
    {
        void StartEditing(bool withUndoRedo);
        void StopEditing(bool saveEdits);
        bool IsBeingEdited();
        void StartEditOperation();
        void StopEditOperation();
        void AbortEditOperation();
    }

    public interface IVersionedWorkspace
    {
    }

    public interface IVersion
    {
        string VersionName { get; }
    }

    /// <summary>
    /// Unlike the library's IEnumDataset, this interface has no Reset, so a caller cannot rewind an
    /// enumeration and can walk it only once.
    /// </summary>
    public interface IEnumDataset
    {
        IDataset Next();
    }

    public interface IDataset
    {
        string Name { get; }
        string BrowseName { get; }
        IWorkspace Workspace { get; }
    }

    public interface IGeoDataset
    {
        IEnvelope Extent { get; }
    }

    public interface IFeatureClassContainer
    {
        int ClassCount { get; }
        IFeatureClass get_Class(int Index);
        IFeatureClass get_ClassByName(string Name);
    }

    public interface IField
    {
        string Name { get; }
        string AliasName { get; }
        esriFieldType Type { get; }
        int Length { get; }
    }

    public interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int Index);
        int FindField(string Name);
        int FindFieldByAliasName(string Name);
    }

    public interface ITable
    {
    }

    public interface IFeatureClass
    {
        string AliasName { get; }
        esriGeometryType ShapeType { get; }
        esriFeatureType FeatureType { get; }
        IFields Fields { get; }
        IFeatureCursor Search(IQueryFilter QueryFilter, bool Recycling);
        IFeature CreateFeature();
    }

    public interface IRow
    {
        int OID { get; }
        IFields Fields { get; }
        object get_Value(int Index);
        void set_Value(int Index, object Value);
        void Store();
        void Delete();
    }

    public interface IFeature : IRow
    {
        IGeometry Shape { get; set; }
        IGeometry ShapeCopy { get; }
    }

    public interface ICursor
    {
        IRow NextRow();
    }

    public interface IFeatureCursor
    {
        IFeature NextFeature();
    }

    public interface IQueryFilter
    {
        string WhereClause { get; set; }
        string SubFields { get; set; }
    }

    public interface ISpatialFilter : IQueryFilter
    {
        IGeometry Geometry { get; set; }
        /// <summary>
        /// SpatialRel can only be set here, while the library's property can also be read back.
        /// </summary>
        esriSpatialRelEnum SpatialRel { set; }
    }

    public interface IQueryDef
    {
        string Tables { set; }
        string SubFields { set; }
        ICursor Evaluate();
    }

    public interface IRaster
    {
    }

    public interface IRasterDataset
    {
        string CompleteName { get; }
        IRaster CreateDefaultRaster();
    }

    public interface ISurface
    {
        double get_Z(double X, double Y);
    }
}
