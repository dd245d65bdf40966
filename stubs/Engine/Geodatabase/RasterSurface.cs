// Stand-in for the GIS engine (ESRI.ArcGIS.Analyst3D): IRasterSurface/RasterSurface, a surface over a raster that answers the raster dataset's plain SURFACEZ value.
using System;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Analyst3D
{
    public interface IRasterSurface
    {
        void PutRaster(IRaster Raster, int BandIndex);
    }

    public class RasterSurface : IRasterSurface, ISurface
    {
        private double m_Z = 0;

        /// <summary>Takes the value the raster's catalog entry gives (0 for another raster).</summary>
        public void PutRaster(IRaster Raster, int BandIndex)
        {
            SdeRasterDataset pRasterDataset = Raster as SdeRasterDataset;
            m_Z = pRasterDataset == null ? 0 : pRasterDataset.SurfaceZ;
        }

        public double get_Z(double X, double Y)
        {
            return m_Z;
        }
    }
}
