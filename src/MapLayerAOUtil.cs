/*
 * Opens one ArcSDE workspace from configuration and provides static ArcObjects helpers for map
 * symbology. The private constructor runs on the first read of Instance. It builds the connection
 * property set and opens the workspace, and the SDE lookup methods read that shared workspace
 * through Instance.CurSdeWorkspace, so the first such call triggers the connection. Renderers,
 * symbols and label properties are stored as byte arrays written through IPersistStream into an
 * XMLStream. They are read back by creating an empty object of the recorded type and loading the
 * bytes into it, which is why each save has a matching type-name or type-enum helper. The
 * remaining methods convert colors and fonts between ArcObjects and System.Drawing, draw graphics
 * into a view, and map renderer, symbol, geometry and text-alignment types to display labels and
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using stdole;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;


using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Analyst3D;

using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.SubSystemManager;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 地图分层图形符号工具类(单例类,提供AOUtilities符号工具类的方法，所有方法都静态化了)
    /// </summary>
    public partial class MapLayerAOUtil
    {


        #region 属性及构造函数


        /// <summary>
        /// Short name of the default version. The constructor prefixes it with the configured layer
        /// owner and a dot, so an owner "SDE" gives the full version name "SDE.DEFAULT".
        /// </summary>
        public const string SDEDefaultVersionShortName = "DEFAULT";

        /// <summary>
        /// sde工作空间
        /// </summary>
        private IWorkspace m_pWorkspace = null;
        /// <summary>
        /// Full version name of the current workspace. The constructor sets it from configuration,
        /// each assignment to CurSdeWorkspace replaces it, and EditVersion exposes it read-only.
        /// </summary>
        private string m_VersionName = "";


        /// <summary>
        /// Private, so instances come only from Instance. It reads the SDE settings from
        /// MSRPBaseConfig and opens the workspace once.
        /// </summary>
        private MapLayerAOUtil()
        {
            // A failure while reading configuration or connecting is logged and swallowed, leaving
            // m_pWorkspace null. The SDE lookups below then fail when they call get_Datasets on
            // it: the table and feature-layer lookups catch this and return null, while the
            // dataset and raster lookups throw to the caller.
            try
            {

                SDEServiceInfo CurSdeServiceInfo = MSRPBaseConfig.Instance.SdeServiceInfo;//从配置文件中获取SDE服务器连接信息
                //拼接工作区完整版本名
                m_VersionName = CurSdeServiceInfo.SdeLayerOwner + "." + SDEDefaultVersionShortName;


                //创建链接属性集
                IPropertySet propertySet = new PropertySetClass();
                // These keys form the ArcSDE connection property set. SERVER, INSTANCE, DATABASE,
                // PORT, USER and PASSWORD identify the server process, the geodatabase and the
                // login.
                propertySet.SetProperty("SERVER", CurSdeServiceInfo.SdeServiceServer);//SDE服务器所在IP地址
                propertySet.SetProperty("INSTANCE", CurSdeServiceInfo.SdeInstance);
                propertySet.SetProperty("DATABASE", CurSdeServiceInfo.SdeDBConnInfo.InitialCatalog);
                propertySet.SetProperty("PORT", CurSdeServiceInfo.SdePort);
                propertySet.SetProperty("USER", CurSdeServiceInfo.SdeUserID);
                propertySet.SetProperty("PASSWORD", CurSdeServiceInfo.SdePassword);
                // The version is the owner-qualified default version built above, so the opened
                // workspace reads that version.
                propertySet.SetProperty("VERSION", m_VersionName);


                // The second argument to Open is a parent window handle; 0 means no owner window.
                IWorkspaceFactory workspaceFactory = new SdeWorkspaceFactoryClass();
                m_pWorkspace = workspaceFactory.Open(propertySet, 0);
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }

        }
        /// <summary>
        /// 当前SDE工作区
        /// </summary>
        public IWorkspace CurSdeWorkspace
        {
            get
            {
                return m_pWorkspace;
            }
            set
            {
                //  获得此空间数据库连接的默认版本 
                m_pWorkspace = value;
                // After an assignment, a versioned workspace supplies its own version name, so
                // EditVersion matches the workspace just set. A non-versioned workspace leaves the
                // name empty.
                if (m_pWorkspace is IVersionedWorkspace)
                {
                    IVersion workspaceVersion = (IVersion)m_pWorkspace;
                    // The cast to IVersion succeeds because this branch runs only when the
                    // workspace implements IVersionedWorkspace. The version name is then read from
                    // the workspace object itself.
                    m_VersionName = workspaceVersion.VersionName;
                }
                else
                {
                    m_VersionName = "";
                }
            }
        }

        /// <summary>
        /// 当前编辑版本
        /// </summary>
        public string EditVersion
        {
            // Returns the version name recorded last, either by the constructor or by the
            // CurSdeWorkspace setter.
            get { return m_VersionName; }
        }


        private volatile static MapLayerAOUtil _Instance = null;
        /// <summary>
        /// Creates the single instance lazily on the first read. That read runs the constructor and
        /// so opens the SDE connection. Later reads return the same object, even when the
        /// connection attempt failed and the workspace is null.
        /// </summary>
        public static MapLayerAOUtil Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new MapLayerAOUtil();
                return _Instance;
            }
        }

        #endregion

        #region 一些基本方法

        /// <summary>
        /// Builds an ArcObjects RGB color from separate 0–255 channel values, setting each channel
        /// through its own property.
        /// </summary>
        public static IRgbColor GetRgbColorByRGB(int Red, int Green, int Blue)
        {
            IRgbColor RgbColor = new RgbColor();
            RgbColor.Red = Red;
            RgbColor.Blue = Blue;
            RgbColor.Green = Green;
            return RgbColor;
        }

        /// <summary>
        /// Copies only R, G and B from the GDI color and drops its alpha.
        /// ConvertDotNetColorToEsriColor, by contrast, carries alpha into Transparency.
        /// </summary>
        public static IRgbColor GetRgbColorByRGB(System.Drawing.Color GDIColor)
        {
            IRgbColor RgbColor = new RgbColor();
            RgbColor.Red = GDIColor.R;
            RgbColor.Blue = GDIColor.B;
            RgbColor.Green = GDIColor.G;
            return RgbColor;
        }

        /// <summary>
        /// Color.FromArgb reads the int as 0xAARRGGBB before the three channels are copied. For
        /// example, 0x00FF8000 gives red 255, green 128 and blue 0, and the alpha byte is ignored.
        /// </summary>
        public static IRgbColor GetRgbColorByLong(int Color)
        {
            System.Drawing.Color DColor = System.Drawing.Color.FromArgb(Color);
            IRgbColor RgbColor = new RgbColor();
            RgbColor.Red = DColor.R;
            RgbColor.Blue = DColor.B;
            RgbColor.Green = DColor.G;
            return RgbColor;
        }

        /// <summary>
        /// 从当前地图中查找FeatureLayer
        /// </summary>
        /// <param name="pMap"></param>
        /// <param name="LayerEnName"></param>
        /// <returns></returns>
        public static IFeatureLayer FindFeatureLayerByNameFromMap(IMap pMap, String LayerEnName)
        {
            // Any exception, such as reading BrowseName of a feature layer whose FeatureClass is
            // null, is swallowed and reported as "not found" without logging.
            try
            {
                IDataset pDataset = null;
                IFeatureLayer pCurFeatLayer;

                // Walks only the map's top-level layers by index. Layers nested in a group layer
                // are not reached, because the group layer itself is not an IFeatureLayer.
                for (int i = 0; i < pMap.LayerCount; i++)
                {
                    if (pMap.get_Layer(i) is IFeatureLayer)
                    {
                        pCurFeatLayer = (IFeatureLayer)pMap.get_Layer(i);
                        pDataset = (IDataset)pCurFeatLayer.FeatureClass;
                        // Matches on the browse name of the feature class's dataset, not the
                        // layer's display name. Both sides are upper-cased, so case is ignored,
                        // and the first match in layer order is returned.
                        if (pDataset.BrowseName.ToUpper() == LayerEnName.ToUpper())
                        {
                            return (IFeatureLayer)pMap.get_Layer(i);
                        }
                    }
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// 通过指定名称从SDE中查找FeatureLayer(非要素类名称)
        /// </summary>
        /// <param name="pWorkspace"></param>
        /// <param name="LayerEnName"></param>
        /// <returns></returns>
        public static IFeatureLayer FindFeatureLayerByNameFromSDE(String LayerShortName)
        {
            try
            {
                IFeatureClass pFeatClass = null;
                // Reads the shared workspace through Instance, so the first call here also opens
                // the SDE connection.
                IWorkspace pWorkspace = MapLayerAOUtil.Instance.CurSdeWorkspace;
                //返回所有要素类集

                IEnumDataset pEnumDS = pWorkspace.get_Datasets(esriDatasetType.esriDTFeatureDataset);
                // Only classes inside feature datasets are searched, because the enumeration above
                // lists feature datasets only. The name of the dataset to look in is derived from
                // the short layer name by ZipClassName.
                string DSEnName = ZipClassName.GetFullFeatDatasetName(LayerShortName, true);
                IFeatureClassContainer pCurFeatClassContainer = (IFeatureClassContainer)pEnumDS.Next();

                while (pCurFeatClassContainer != null)
                {
                    IDataset pCurDataset = (IDataset)pCurFeatClassContainer;
                    // A dataset whose browse name matches may still not hold the class. In that
                    // case get_ClassByName gives null and the loop moves on to the next dataset
                    // instead of returning.
                    if (pCurDataset.BrowseName.ToUpper() == DSEnName.ToUpper())
                    {
                        pFeatClass = pCurFeatClassContainer.get_ClassByName(LayerShortName);
                        if (pFeatClass != null)
                        {
                            // A new FeatureLayer is wrapped around the class and named by the
                            // class alias rather than its table name. It is not added to any map;
                            // the caller must do that.
                            IFeatureLayer pFeatLayer = new FeatureLayerClass();
                            pFeatLayer.FeatureClass = pFeatClass;
                            pFeatLayer.Name = pFeatClass.AliasName;
                            return pFeatLayer;
                        }
                    }
                    pCurFeatClassContainer = (IFeatureClassContainer)pEnumDS.Next();
                }
                return null;
            }
            catch (Exception Ex)
            {
                // Errors are logged and reported as null, so a connection failure and a missing
                // layer look the same to the caller.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(Ex);
                return null;
            }
        }

        /// <summary>
        /// 通过指定名称从SDE中查找独立表(非要素类名称)
        /// </summary>
        /// <param name="pWorkspace"></param>
        /// <param name="LayerEnName"></param>
        /// <returns></returns>
        public static ITable FindTableByNameFromFromSde(String TableShortName)
        {
            try
            {
                IWorkspace pWorkspace = MapLayerAOUtil.Instance.CurSdeWorkspace;
                // Enumerates stand-alone tables only; feature classes are not considered.
                IEnumDataset pEnumDS = pWorkspace.get_Datasets(esriDatasetType.esriDTTable);
                IDataset pCurDs = pEnumDS.Next();//向前迭代

                while (pCurDs != null)
                {
                    // Compares the dataset Name with the given name, both upper-cased, and returns
                    // the first match through an "as ITable" cast. A match that is not a table
                    // would therefore come back as null.
                    if (pCurDs.Name.ToUpper() == TableShortName.ToUpper())
                    {
                        return pCurDs as ITable;
                    }
                    pCurDs = pEnumDS.Next();
                }
                return null;
            }
            catch (Exception Ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(Ex);
                return null;
            }
        }


        /// <summary>
        /// 通过名称从SDE中查询要素集
        /// </summary>
        /// <param name="pWorkspace"></param>
        /// <param name="DSEnName"></param>
        /// <returns></returns>
        public static IDataset FindeDataSetByNameFromSDE(String DSEnName)
        {
            // This method has no try/catch, so a null workspace or an enumeration error is thrown
            // to the caller.
            IWorkspace pWorkspace = MapLayerAOUtil.Instance.CurSdeWorkspace;
            IEnumDataset pEnumDS = pWorkspace.get_Datasets(esriDatasetType.esriDTFeatureDataset);//返回所有要素类集
            IDataset pCurDs = pEnumDS.Next();
            while (pCurDs != null)
            {
                // Case-insensitive comparison on the dataset Name; the first feature dataset in
                // enumeration order that matches is returned.
                if (pCurDs.Name.ToUpper() == DSEnName.ToUpper())
                    return pCurDs;
                pCurDs = pEnumDS.Next();
            }
            return null;
        }

        /// <summary>
        /// 从二进制数据流中加载FeatureRenderer
        /// </summary>
        /// <param name="RendererBlod"></param>
        /// <returns></returns>
        public static IFeatureRenderer LoadFeatureRendererFromBold(byte[] RendererBlod, EnumRendererType RendererType)
        {
            // Without a known type or any bytes there is nothing to restore. An invalid type or a
            // null or empty blob returns null before any COM object is created.
            if (RendererType == EnumRendererType.InvalidRenderer || RendererBlod == null || RendererBlod.Length == 0)
                return null;


            try
            {
                // The persisted XML holds only the renderer's state, so an empty renderer of the
                // recorded type is created first and the bytes are loaded into it. The type passed
                // in must be the one SaveFeatureRendererToBold reported for these bytes.
                IFeatureRenderer pFeatRenderer = GetInitFeatRendererByType(RendererType);
                if (pFeatRenderer != null)
                {
                    IXMLStream pXMLStream = new XMLStream();
                    // The array is passed by ref, as the COM signature requires. Its content
                    // becomes the XML stream that IPersistStream.Load reads through the stream's
                    // IStream interface.
                    pXMLStream.LoadFromBytes(ref RendererBlod);
                    // IPersistStream is the COM persistence interface used to load the renderer.
                    // If the renderer does not implement it, the "as" cast yields null, the Load
                    // call throws, and the catch returns null.
                    IPersistStream pPersistStreamPrim = pFeatRenderer as IPersistStream;
                    pPersistStreamPrim.Load(pXMLStream as IStream);
                    // Reset rewinds the XML stream once loading is done; by this point the
                    // renderer already holds its restored state.
                    pXMLStream.Reset();
                    return pFeatRenderer;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception)
            {
                // Any load failure returns null without logging, so callers cannot tell a corrupt
                // blob from a mismatched type.
                return null;
            }
        }
        /// <summary>
        /// 将FeatureRenderer保存为二进制数据
        /// </summary>
        /// <param name="pFeatRenderer"></param>
        /// <returns></returns>
        public static byte[] SaveFeatureRendererToBold(IFeatureRenderer pFeatRenderer, out EnumRendererType CurRendererType)
        {


            try
            {
                // The type is worked out before saving so the caller can store it beside the
                // bytes; LoadFeatureRendererFromBold needs that type to rebuild the renderer.
                CurRendererType = GetRendererTypeByRendererObject(pFeatRenderer);
                if (CurRendererType == EnumRendererType.InvalidRenderer)
                    return null;

                //强制转换，这样才能Save进去
                IPersistStream pPersistStream = pFeatRenderer as IPersistStream;
                IXMLStream pXMLStream = new XMLStream();
                // Writes the renderer's state into the XML stream. The 0 passed as fClearDirty
                // leaves the renderer's dirty flag as it was.
                pPersistStream.Save(pXMLStream as IStream, 0);
                // These bytes are the input that LoadFeatureRendererFromBold takes back together
                // with the reported type.
                return pXMLStream.SaveToBytes();
            }
            catch (Exception Ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(Ex);
                // The out parameter must be assigned on every path, so a failure reports
                // InvalidRenderer together with the null result.
                CurRendererType = EnumRendererType.InvalidRenderer;
                return null;
            }

        }
        /// <summary>
        /// 将FeatureRenderer保存为二进制数据
        /// </summary>
        /// <param name="pFeatRenderer"></param>
        /// <returns></returns>
        public static byte[] SaveFeatureRendererToBold(IFeatureRenderer pFeatRenderer)
        {
            // Convenience overload for callers that do not need the detected renderer type.
            EnumRendererType CurRendererType;
            return SaveFeatureRendererToBold(pFeatRenderer, out CurRendererType);
        }

        /// <summary>
        /// 从二进制流对象中加载符号
        /// </summary>
        /// <param name="SymbolBlod"></param>
        /// <returns></returns>
        public static ISymbol LoadSymbolFromBlod(byte[] SymbolBlod, string SymbolRealTypeName)
        {
            // There is no null or empty check here, unlike the renderer loader. A bad blob or an
            // unknown type name is turned into null by the catch, without logging.
            try
            {
                // SymbolRealTypeName is a class name such as GetSymbolRealTypeNameByObject
                // produces. GetInitSymbolByType turns it back into an empty symbol of that class,
                // and an unknown name gives null.
                ISymbol pSymbol = GetInitSymbolByType(SymbolRealTypeName);
                if (pSymbol != null)
                {
                    IXMLStream pXMLStream = new XMLStream();
                    pXMLStream.LoadFromBytes(ref SymbolBlod);
                    IPersistStream pPersistStreamPrim = pSymbol as IPersistStream;
                    // Same sequence as the renderer loader: bytes into the XML stream, then
                    // IPersistStream.Load copies them into the empty symbol.
                    pPersistStreamPrim.Load(pXMLStream as IStream);
                    pXMLStream.Reset();
                    return pSymbol;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// 将符号对象保存为二进制流
        /// </summary>
        /// <param name="pFeatRenderer"></param>
        /// <returns></returns>
        public static byte[] SaveSymbolToBlod(ISymbol pSymbol)
        {
            try
            {
                //强制转换，这样才能Save进去
                IPersistStream pPersistStream = pSymbol as IPersistStream;
                IXMLStream pXMLStream = new XMLStream();
                // If the symbol does not implement IPersistStream, the "as" cast above yields null
                // and this call throws. The exception is logged and null is returned.
                pPersistStream.Save(pXMLStream as IStream, 0);
                // The bytes are meant to be stored together with the class name from
                // GetSymbolRealTypeNameByObject, because LoadSymbolFromBlod needs both.
                return pXMLStream.SaveToBytes();
            }
            catch (Exception Ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(Ex);
                return null;
            }

        }
        /// <summary>
        /// 从当前地图中查找RasterLayer
        /// </summary>
        /// <param name="pMap"></param>
        /// <param name="LayerEnName"></param>
        /// <returns></returns>
        public static IRasterLayer FindRasterLayerByNameFromMap(IMap pMap, String LayerEnName)
        {
            // Matches raster layers by the layer's display Name, ignoring case, among top-level
            // layers only. There is no catch here, so a null map throws to the caller.
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                if (pMap.get_Layer(i) is IRasterLayer && pMap.get_Layer(i).Name.ToUpper() == LayerEnName.ToUpper())
                {
                    return (IRasterLayer)pMap.get_Layer(i);
                }
            }
            return null;
        }

        /// <summary>
        /// 从SDE中查找RasterLayer
        /// </summary>
        /// <param name="pWorkspace"></param>
        /// <param name="LayerEnName"></param>
        /// <returns></returns>
        public static IRasterLayer FindRasterLayerByNameFromSDE(String LayerEnName)
        {
            IWorkspace pWorkspace = MapLayerAOUtil.Instance.CurSdeWorkspace;
            // Enumerates the workspace's raster datasets; each item is cast to IRasterDataset so
            // its complete name can be read.
            IEnumDataset pEnumDS = pWorkspace.get_Datasets(esriDatasetType.esriDTRasterDataset);//返回所有要素类集
            IRasterDataset pRasterDataset = (IRasterDataset)pEnumDS.Next();
            while (pRasterDataset != null)
            {
                string CompleteName = pRasterDataset.CompleteName;
                // A substring test on the upper-cased complete name, so the first raster whose
                // name merely contains the text wins. For example, searching "DEM" would also
                // match a raster named "DEM_OLD" if it comes first in the enumeration.
                if (CompleteName.ToUpper().Contains(LayerEnName.ToUpper()))
                {
                    IRasterLayer pRasterLayer = new RasterLayerClass();
                    // CreateFromDataset builds the layer from the dataset; the new layer is not
                    // added to any map.
                    pRasterLayer.CreateFromDataset(pRasterDataset);
                    return pRasterLayer;
                }
                pRasterDataset = (IRasterDataset)pEnumDS.Next();
            }
            return null;
        }


        /// <summary>
        /// 通过平面点及DEM数据获取地表高程点
        /// </summary>
        /// <param name="pRasterLayer"></param>
        /// <param name="p2DPoint"></param>
        /// <returns></returns>
        public static double GetZFromRasterLayer(IRasterLayer pRasterLayer, IPoint p2DPoint)
        {
            try
            {
                double CurZValue = 0d;
                IRaster pRaster = pRasterLayer.Raster;
                // The raster is wrapped as a surface on band 0, so that ISurface can give a height
                // at any planar coordinate inside the raster.
                IRasterSurface pRasterSurface = new RasterSurface();
                pRasterSurface.PutRaster(pRaster, 0);
                ISurface pSurface = pRasterSurface as ISurface;
                // Only X and Y of the point are used; any Z already on the point is ignored in
                // favour of the surface value.
                CurZValue = pSurface.get_Z(p2DPoint.X, p2DPoint.Y);//地形图高程数据
                return CurZValue;
            }
            catch (Exception Ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(Ex);
                // Failures are logged and return 0, which callers cannot tell apart from a real
                // elevation of 0.
                return 0;
            }
        }


        public static IAnnotateLayerProperties LoadLayerLabelPropFromBlod(byte[] LabelPropBlod)
        {
            // Null or empty input means no saved label settings; it yields null without creating
            // any object.
            if (LabelPropBlod == null || LabelPropBlod.Length == 0)
                return null;


            try
            {
                // Saved label settings are restored into a new LabelEngineLayerProperties, the
                // same class GetDefaultLabelPropByShapeType builds. If the as cast ever yields
                // null, the else branch returns null.
                IAnnotateLayerProperties AnnoLayerProp = new LabelEngineLayerProperties() as IAnnotateLayerProperties;
                if (AnnoLayerProp != null)
                {
                    IXMLStream pXMLStream = new XMLStream();
                    pXMLStream.LoadFromBytes(ref LabelPropBlod);
                    IPersistStream pPersistStream = AnnoLayerProp as IPersistStream;
                    // Same load sequence as the renderer and symbol loaders: bytes into the XML
                    // stream, then IPersistStream.Load reads them into the empty object.
                    pPersistStream.Load(pXMLStream as IStream);
                    pXMLStream.Reset();
                    return AnnoLayerProp;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception Ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(Ex);
                return null;
            }
        }
        /// <summary>
        /// 将图层标注属性保存为二进制数据
        /// </summary>
        /// <param name="pFeatRenderer"></param>
        /// <returns></returns>
        public static byte[] SaveLayerLabelPropToBlod(IAnnotateLayerProperties pLabelProp)
        {
            // A null label property has nothing to persist and returns null rather than an empty
            // array.
            if (pLabelProp == null)
                return null;

            try
            {
                //强制转换，这样才能Save进去
                IPersistStream pPersistStream = pLabelProp as IPersistStream;
                IXMLStream pXMLStream = new XMLStream();
                // fClearDirty 0 leaves the properties' dirty flag unchanged; the resulting bytes
                // are what LoadLayerLabelPropFromBlod reads back.
                pPersistStream.Save(pXMLStream as IStream, 0);
                return pXMLStream.SaveToBytes();
            }
            catch (Exception Ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(Ex);
                return null;
            }
        }

        public static void CreatePictureFromSymbol()
        {
        }

        /// <summary>
        /// Builds label settings for a layer of the given geometry type: a 10-point font, a fixed
        /// color, labels taken from the OBJECTID field, and display turned on. Errors are logged
        /// and give null.
        /// </summary>
        public static IAnnotateLayerProperties GetDefaultLabelPropByShapeType(esriGeometryType CurLayerShapeType)
        {
            try
            {

                IAnnotateLayerProperties pAnno;
                ILabelEngineLayerProperties pLabelEngineLayerProperties;

                IRgbColor pColor = new RgbColor();
                // ArcObjects packs RGB as red + green×256 + blue×65536. Here 128 + 32768 +
                // 16711680 = 16744576, which sets red 128, green 128 and blue 255.
                pColor.RGB = 128 + 128 * 256 + 255 * 65536;

                // The font comes from stdole's StdFont, and only its size is changed here.
                IFontDisp pFont = new StdFont() as IFontDisp;
                pFont.Size = 10;



                //  Create a new annotation layer properties object.
                pAnno = new LabelEngineLayerPropertiesClass();

                //  Create a new label engine layer properties object.
                pLabelEngineLayerProperties = new LabelEngineLayerPropertiesClass();

                //  Set the label point or polygon.
                switch (CurLayerShapeType)
                {
                    // Point and multipoint layers get point placement, polylines get line
                    // placement and polygons get polygon placement. Every other geometry type
                    // falls back to line placement.
                    case esriGeometryType.esriGeometryPoint:
                    case esriGeometryType.esriGeometryMultipoint:
                        pLabelEngineLayerProperties.BasicOverposterLayerProperties.FeatureType = esriBasicOverposterFeatureType.esriOverposterPoint;
                        break;
                    case esriGeometryType.esriGeometryPolyline:
                        pLabelEngineLayerProperties.BasicOverposterLayerProperties.FeatureType = esriBasicOverposterFeatureType.esriOverposterPolyline;//need line
                        break;
                    case esriGeometryType.esriGeometryPolygon:
                        pLabelEngineLayerProperties.BasicOverposterLayerProperties.FeatureType = esriBasicOverposterFeatureType.esriOverposterPolygon;
                        break;
                    default:
                        pLabelEngineLayerProperties.BasicOverposterLayerProperties.FeatureType = esriBasicOverposterFeatureType.esriOverposterPolyline;
                        break;
                }

                //  Create a text symbol for annotation.
                pLabelEngineLayerProperties.Symbol.Color = pColor;
                // Color and font are set on the label engine's text symbol. The expression
                // assigned next names the OBJECTID field in brackets, so each feature is labelled
                // with its object id.
                pLabelEngineLayerProperties.Symbol.Font = pFont;

                //  Set the expression.
                pLabelEngineLayerProperties.Expression = "[OBJECTID]";

                //  Assign to pAnno.
                pAnno = pLabelEngineLayerProperties as IAnnotateLayerProperties;
                // DisplayAnnotation must be true for the layer to draw these labels; otherwise it
                // keeps the settings but shows nothing.
                pAnno.DisplayAnnotation = true;


                return pAnno;
            }
            catch (Exception Ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(Ex);
                return null;
            }
        }


        /// <summary>
        /// 从默认数据库中加载标注要素属性
        /// </summary>
        /// <param name="UserLoginID"></param>
        /// <param name="LayerEnName"></param>
        /// <returns></returns>
        public static IAnnotateLayerProperties LoadLabelPropFromSde(string UserLoginID, string LayerEnName)
        {
            try
            {
                string strSql;
                List<SqlParameter> SqlParams = new List<SqlParameter>();
                // The permission table name is used only by the ordinary-user query, but it is
                // resolved before the branch for both cases.
                string UserPermissionLayerNameStr = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerPermissionInfo);
                // The default user reads the shared default label setting from the static layer
                // table. Any other user reads their own saved setting from the user label table.
                if (MapLayerDBUtil.CurUserIsDefaultUser(UserLoginID))///如果是默认用户
                {
                    string StaticLayerNameStr = ZipClassName.GetLayerFullName(EnumLayerName.StaticLayerInfo);
                    // The static row is found by the layer's custom name and a public flag. A
                    // CoalSeamCode of "00" marks a public layer and selects IsPublic=1; any other
                    // code selects IsPublic=0.
                    string LayerCustomName = ZipClassName.GetLayerCustomName(LayerEnName, true);
                    string CoalSeamCode = ZipClassName.GetLayerCoalSeamCode(LayerEnName);
                    bool IsPublicLayer = false;
                    if (CoalSeamCode.ToUpper() == "00")
                        IsPublicLayer = true;

                    // Convert.ToInt32 writes the bool as 1 or 0 into the SQL text. The layer name
                    // itself is passed as the @LayerCustomName parameter, with null replaced by an
                    // empty string.
                    strSql = @"SELECT DefaultLayerLabelProp AS LayerLabelProp FROM "
                                + StaticLayerNameStr + @" WHERE LayerCustomName=@LayerCustomName AND IsPublic=" + Convert.ToInt32(IsPublicLayer);
                    SqlParams.Add(new SqlParameter("@LayerCustomName", LayerCustomName ?? string.Empty));

                }
                else////如果是一般用户
                {

                    string UserLayerNameStr = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerLabelInfo, "00", EnumGeometryType.UnSupportedGeometry);
                    // The subquery turns the layer's English name into LayerID values through the
                    // permission table, so a setting is found only when that table has a row for
                    // the layer. The user is matched through @UserID.
                    strSql = @"SELECT LayerLabelProp FROM "
                                 + UserLayerNameStr + @" WHERE UserID=@UserID AND LayerID IN (SELECT LayerID FROM " + UserPermissionLayerNameStr + @" WHERE LayerEnName=@LayerEnName)";
                    SqlParams.Add(new SqlParameter("@UserID", UserLoginID ?? string.Empty));
                    SqlParams.Add(new SqlParameter("@LayerEnName", LayerEnName ?? string.Empty));

                }




                // Uses a SQL Server connection string, separate from the SDE property set above.
                // The using block closes the connection on every path, including the return inside
                // it.
                using (SqlConnection MyConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {

                    // Each branch above built its SQL text and its parameter list together, so the
                    // parameters added here match the placeholders in whichever text was chosen.
                    SqlCommand mySqlCmd = new SqlCommand(strSql, MyConn);
                    mySqlCmd.Parameters.AddRange(SqlParams.ToArray());
                    MyConn.Open();
                    // ExecuteScalar returns the first column of the first row, or null when no row
                    // matches.
                    Object obj = mySqlCmd.ExecuteScalar();

                    byte[] LabelPropBlod = null;
                    // A database NULL comes back as DBNull, whose ToString is empty, so this check
                    // filters it out before the byte[] cast. Both the no-row case and the NULL
                    // case reach the loader as null and yield null.
                    if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
                        LabelPropBlod = (byte[])obj;

                    return LoadLayerLabelPropFromBlod(LabelPropBlod);
                }
            }
            catch (Exception Ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(Ex);
                return null;
            }
        }


        /// <summary>
        /// 根据Size画出Symbol
        /// </summary>
        /// <param name="Size"></param>
        /// <param name="pSymbol"></param>
        /// <param name="lGap"></param>
        /// <returns></returns>
        public static Bitmap DrawToDC(Size Size, ISymbol pSymbol, int lGap)
        {
            // Passes the size's width and height to the overload that takes them separately.
            return DrawToDC(Size.Width, Size.Height, pSymbol, lGap);

        }
        /// <summary>
        /// 绘制（类似AOU的绘制，单点符号，线符号，面符号）
        /// </summary>
        /// <param name="pActiveView"></param>
        /// <param name="pGeometry"></param>
        public static void DrawGraphic(IActiveView pActiveView, IGeometry pGeometry)
        {
            IElement pElement;

            // Each supported geometry gets an element with a default simple symbol: markers use
            // size 5, and envelopes use a rectangle element with a fill symbol. Any other geometry
            // type returns without drawing anything.
            switch (pGeometry.GeometryType)
            {
                case esriGeometryType.esriGeometryPoint: //点
                    ISimpleMarkerSymbol pMarkerSymbol = new SimpleMarkerSymbolClass();
                    pMarkerSymbol.Size = 5;
                    IMarkerElement pMarkerElement = new MarkerElementClass();
                    pMarkerElement.Symbol = pMarkerSymbol;
                    pElement = (IElement)pMarkerElement;
                    pElement.Geometry = pGeometry;
                    break;
                case esriGeometryType.esriGeometryPolyline://线
                    ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
                    ILineElement pLineElement = new LineElementClass();
                    pLineElement.Symbol = pLineSymbol;
                    pElement = (IElement)pLineElement;
                    pElement.Geometry = pGeometry;
                    break;
                case esriGeometryType.esriGeometryPolygon: //面
                    ISimpleFillSymbol pFilleSymbol = new SimpleFillSymbolClass();
                    IFillShapeElement pFillShapeElement = new PolygonElementClass();
                    pFillShapeElement.Symbol = pFilleSymbol;
                    pElement = (IElement)pFillShapeElement;
                    pElement.Geometry = pGeometry;
                    break;
                case esriGeometryType.esriGeometryEnvelope: // 框
                    pFilleSymbol = new SimpleFillSymbolClass();
                    pFillShapeElement = new RectangleElementClass();
                    pFillShapeElement.Symbol = pFilleSymbol;
                    pElement = (IElement)pFillShapeElement;
                    pElement.Geometry = pGeometry;
                    break;
                default: //其它
                    pElement = null;
                    return;
            }

            // The element is added at z-order 0 to the view's graphics container, where it stays
            // until other code removes it. The graphics phase is refreshed before and after the
            // add, so the view redraws that phase including the new element.
            IGraphicsContainer pGraphicContainer = pActiveView.GraphicsContainer;
            pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
            pGraphicContainer.AddElement(pElement, 0);
            pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }
        /// <summary>
        /// 绘制（类似AOU的绘制，单点符号，线符号，面符号）
        /// </summary>
        /// <param name="pActiveView"></param>
        /// <param name="pGeometry"></param>
        public static void DrawGraphic(IActiveView pActiveView, IGeometry pGeometry, ISymbol pSymbol)
        {
            IElement pElement;

            // The supplied symbol is cast to the interface each element needs: marker, line or
            // fill. A symbol of the wrong kind for the geometry throws InvalidCastException, which
            // this method does not catch.
            switch (pGeometry.GeometryType)
            {
                case esriGeometryType.esriGeometryPoint: //点
                    IMarkerElement pMarkerElement = new MarkerElementClass();
                    IMarkerSymbol pMarkerSymbol = (IMarkerSymbol)pSymbol;
                    pMarkerElement.Symbol = pMarkerSymbol;
                    pElement = (IElement)pMarkerElement;
                    pElement.Geometry = pGeometry;
                    break;
                case esriGeometryType.esriGeometryPolyline://线
                    ILineElement pLineElement = new LineElementClass();
                    ILineSymbol pLineSymbol = (ILineSymbol)pSymbol;
                    pLineElement.Symbol = pLineSymbol;
                    pElement = (IElement)pLineElement;
                    pElement.Geometry = pGeometry;
                    break;
                case esriGeometryType.esriGeometryPolygon: //面
                    IFillShapeElement pFillShapeElement = new PolygonElementClass();
                    IFillSymbol pFilleSymbol = (IFillSymbol)pSymbol;
                    pFillShapeElement.Symbol = pFilleSymbol;
                    pElement = (IElement)pFillShapeElement;
                    pElement.Geometry = pGeometry;
                    break;
                case esriGeometryType.esriGeometryEnvelope: // 框
                    pFillShapeElement = new RectangleElementClass();
                    pFilleSymbol = (IFillSymbol)pSymbol;
                    pFillShapeElement.Symbol = pFilleSymbol;
                    pElement = (IElement)pFillShapeElement;
                    pElement.Geometry = pGeometry;
                    break;
                default: //其它
                    pElement = null;
                    return;
            }

            // Same add-and-refresh sequence as the overload that uses default symbols.
            IGraphicsContainer pGraphicContainer = pActiveView.GraphicsContainer;
            pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
            pGraphicContainer.AddElement(pElement, 0);
            pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }
        /// <summary>
        /// 根据符合的类型创建无重叠的画图框，可以用于画点线面的体形图
        /// </summary>
        /// <param name="pSymbol"></param>
        /// <param name="pEnvelope"></param>
        /// <returns></returns>
        private static IGeometry CreateSymShape(ISymbol pSymbol, IEnvelope pEnvelope)
        {
            // Picks a preview geometry inside the envelope. Marker symbols are drawn at its
            // centroid, line and text symbols along a horizontal line through its vertical middle,
            // and any other symbol fills the envelope itself.
            if (pSymbol is IMarkerSymbol) //符号
            {
                IArea pArea = (IArea)pEnvelope;
                return pArea.Centroid;
            }
            else if (pSymbol is ILineSymbol || pSymbol is ITextSymbol)
            {
                IPolyline pLine = new PolylineClass();
                IPoint pPoint = new PointClass();
                pPoint.X = pEnvelope.XMin;
                // For an envelope from (0,0) to (100,40), Height / 2 is 20, so the line runs from
                // (0,20) to (100,20).
                pPoint.Y = pEnvelope.YMin + pEnvelope.Height / 2;
                pLine.FromPoint = pPoint;
                pPoint = new PointClass();
                pPoint.X = pEnvelope.XMax;
                pPoint.Y = pEnvelope.YMin + pEnvelope.Height / 2;
                pLine.ToPoint = pPoint;
                return (IGeometry)pLine;
            }
            else
                return pEnvelope;
        }

        /// <summary>
        /// 将符号绘制在thumbnailBitmap
        /// </summary>
        /// <param name="thumbnailBitmap"></param>
        /// <param name="pSymbol"></param>
        public static void DrawSymbolToPic(PictureBox picBox, ISymbol pSymbol)
        {
            // Renders the symbol at the picture box's current pixel size with no gap and replaces
            // the box's image with the result.
            picBox.Image = DrawToDC(picBox.Width, picBox.Height, pSymbol, 0);
        }

        /// <summary>
        /// 将Esri颜色转换为.NetFrameWorkd中的颜色
        /// </summary>
        /// <param name="pEsriColor"></param>
        /// <returns></returns>
        public static System.Drawing.Color ConvertEsriColorToDotNetColor(IRgbColor pEsriColor)
        {
            // Three-argument FromArgb gives a fully opaque color, so any transparency on the
            // ArcObjects color is not carried over.
            return System.Drawing.Color.FromArgb(pEsriColor.Red, pEsriColor.Green, pEsriColor.Blue);
        }
        /// <summary>
        /// 将Esri颜色转换为.NetFrameWorkd中的颜色
        /// </summary>
        /// <param name="pEsriColor"></param>
        /// <returns></returns>
        public static System.Drawing.Color ConvertEsriColorToDotNetColor(IColor pEsriColor)
        {
            // Sets UseWindowsDithering on the caller's own color object, a change that lasts
            // beyond this call.
            pEsriColor.UseWindowsDithering = true;
            if (pEsriColor is IRgbColor)
            {
                IRgbColor temp = (IRgbColor)pEsriColor;
                return System.Drawing.Color.FromArgb(temp.Red, temp.Green, temp.Blue);
            }
            else
            {
                // Other color models go through the packed RGB value: assigning it to a new
                // RgbColor splits it into red, green and blue.
                IRgbColor temp = new RgbColor();
                temp.RGB = pEsriColor.RGB;
                return System.Drawing.Color.FromArgb(temp.Red, temp.Green, temp.Blue);
            }
        }

        public static IRgbColor ConvertDotNetColorToEsriColor(System.Drawing.Color pDotNetColor)
        {

            IRgbColor temp = new RgbColor();
            temp.Green = pDotNetColor.G;
            temp.Red = pDotNetColor.R;
            temp.Blue = pDotNetColor.B;
            // The .NET alpha byte is copied into Transparency. For example, Color.FromArgb(128,
            // 255, 0, 0) yields red 255 with Transparency 128.
            temp.Transparency = pDotNetColor.A;
            return temp;
        }


        /// <summary>
        /// 将Esri字体转换为.Net字体
        /// </summary>
        /// <param name="pFontDisp"></param>
        /// <returns></returns>
        public static Font ConvertEsriFontToDotNetFont(IFontDisp pFontDisp)
        {
            // Styles combine as flags: a bold italic font becomes Bold | Italic, and with no flag
            // set the style stays Regular.
            FontStyle FontStyle1 = FontStyle.Regular;
            if (pFontDisp.Bold)
            {
                FontStyle1 = FontStyle.Bold;
            }
            if (pFontDisp.Italic)
            {
                FontStyle1 |= FontStyle.Italic;
            }
            if (pFontDisp.Underline)
            {
                FontStyle1 |= FontStyle.Underline;
            }
            if (pFontDisp.Strikethrough)
            {
                FontStyle1 |= FontStyle.Strikeout;
            }
            // IFontDisp.Size is a decimal point size and is cast to float for the GDI+ Font
            // constructor. The returned Font is a new IDisposable object owned by the caller.
            Font _Font = new Font(pFontDisp.Name, (float)pFontDisp.Size, FontStyle1);
            return _Font;
        }


        /// <summary>
        /// 根据符号类型获取要素层类型
        /// </summary>
        public static string GetFeatLayerSymbolNameByType(esriGeometryType CurFeatLayerType)
        {
            // Only point, polyline and polygon have display labels here; any other geometry type
            // returns an empty string. GetFeatLayerTypeBySymbolName reverses this mapping.
            switch (CurFeatLayerType)
            {
                case esriGeometryType.esriGeometryPoint:
                    return "标记符号";
                case esriGeometryType.esriGeometryPolyline:
                    return "线符号";
                case esriGeometryType.esriGeometryPolygon:
                    return "填充符号";
            }
            return "";
        }

        /// <summary>
        /// 根据要素层符号类型获取要素层类型
        /// </summary>
        /// <returns></returns>
        public static esriGeometryType GetFeatLayerTypeBySymbolName(string FeatLayerSymbolName)
        {
            // Inverse of GetFeatLayerSymbolNameByType; text not among the three labels maps to
            // esriGeometryNull.
            switch (FeatLayerSymbolName)
            {
                case "标记符号":
                    return esriGeometryType.esriGeometryPoint;
                case "线符号":
                    return esriGeometryType.esriGeometryPolyline;
                case "填充符号":
                    return esriGeometryType.esriGeometryPolygon;
            }
            return esriGeometryType.esriGeometryNull;
        }

        /// <summary>
        /// 根据类型值获取初始的空的渲染对象
        /// </summary>
        /// <param name="FeatRendererType"></param>
        /// <returns></returns>
        public static IFeatureRenderer GetInitFeatRendererByType(EnumRendererType FeatRendererType)
        {
            IFeatureRenderer RendererResult;
            // Creates an empty renderer of the requested class for LoadFeatureRendererFromBold to
            // load state into. InvalidRenderer and any other unlisted value give null.
            switch (FeatRendererType)
            {
                case EnumRendererType.BiUniqueValueRenderer:
                    RendererResult = new BiUniqueValueRendererClass();
                    break;
                case EnumRendererType.ChartRenderer:
                    RendererResult = new ChartRendererClass();
                    break;
                case EnumRendererType.ClassBreaksRenderer:
                    RendererResult = new ClassBreaksRendererClass();
                    break;
                case EnumRendererType.DotDensityRenderer:
                    RendererResult = new DotDensityRendererClass();
                    break;
                case EnumRendererType.ProportionalSymbolRenderer:
                    RendererResult = new ProportionalSymbolRendererClass();
                    break;
                case EnumRendererType.ScaleDependentRenderer:
                    RendererResult = new ScaleDependentRendererClass();
                    break;
                case EnumRendererType.SimpleRenderer:
                    RendererResult = new SimpleRendererClass();
                    break;
                case EnumRendererType.UniqueValueRenderer:
                    RendererResult = new UniqueValueRendererClass();
                    break;
                default:
                    RendererResult = null;
                    break;
            }
            return RendererResult;
        }

        /// <summary>
        /// 根据渲染对象获取渲染的显示名称
        /// </summary>
        /// <param name="pFeatRenderer"></param>
        /// <returns></returns>
        public static EnumRendererType GetRendererTypeByRendererObject(IFeatureRenderer pFeatRenderer)
        {
            EnumRendererType RendererType;
            // The tests run in a fixed order and the first interface that matches decides the
            // type, so a renderer implementing several of these interfaces is classed by the
            // earliest test. Null and unrecognised renderers give InvalidRenderer.
            if (pFeatRenderer == null)
                RendererType = EnumRendererType.InvalidRenderer;
            else if (pFeatRenderer is IBivariateRenderer)
                RendererType = EnumRendererType.BiUniqueValueRenderer;
            else if (pFeatRenderer is IChartRenderer)
                RendererType = EnumRendererType.ChartRenderer;
            else if (pFeatRenderer is IClassBreaksRenderer)
                RendererType = EnumRendererType.ClassBreaksRenderer;
            else if (pFeatRenderer is IDotDensityRenderer)
                RendererType = EnumRendererType.DotDensityRenderer;
            else if (pFeatRenderer is IProportionalSymbolRenderer)
                RendererType = EnumRendererType.ProportionalSymbolRenderer;
            else if (pFeatRenderer is IScaleDependentRenderer)
                RendererType = EnumRendererType.ScaleDependentRenderer;
            else if (pFeatRenderer is ISimpleRenderer)
                RendererType = EnumRendererType.SimpleRenderer;
            else if (pFeatRenderer is IUniqueValueRenderer)
                RendererType = EnumRendererType.UniqueValueRenderer;
            else
                RendererType = EnumRendererType.InvalidRenderer;

            return RendererType;
        }

        /// <summary>
        /// 根据渲染对象获取渲染的显示名称
        /// </summary>
        /// <param name="pFeatRenderer"></param>
        /// <returns></returns>
        public static string GetRendererNameByRendererObject(IFeatureRenderer pFeatRenderer)
        {
            // Same test order as GetRendererTypeByRendererObject, but returns a display label.
            // Null gets its own label, distinct from the label for an unknown renderer.
            if (pFeatRenderer == null)
                return "空的渲染对象";
            else if (pFeatRenderer is IBivariateRenderer)
                return "二元唯一值渲染对象";
            else if (pFeatRenderer is IChartRenderer)
                return "图表渲染对象";
            else if (pFeatRenderer is IClassBreaksRenderer)
                return "分级渲染对象";
            else if (pFeatRenderer is IDotDensityRenderer)
                return "点密度渲染对象";
            else if (pFeatRenderer is IProportionalSymbolRenderer)
                return "比例符号渲染对象";
            else if (pFeatRenderer is IScaleDependentRenderer)
                return "比例尺依赖渲染对象";
            else if (pFeatRenderer is ISimpleRenderer)
                return "简单渲染对象";
            else if (pFeatRenderer is IUniqueValueRenderer)
                return "唯一值渲染对象";
            else
                return "错误的渲染对象";
        }
        /// <summary>
        /// 根据渲染类型返回对应的描述
        /// </summary>
        /// <param name="FeatRendererType"></param>
        /// <returns></returns>
        public static string GetRendererNameByType(EnumRendererType FeatRendererType)
        {
            // The labels match GetRendererNameByRendererObject case for case, so a type and a
            // renderer of that type show the same text.
            switch (FeatRendererType)
            {
                case EnumRendererType.BiUniqueValueRenderer:
                    return "二元唯一值渲染对象";
                case EnumRendererType.ChartRenderer:
                    return "图表渲染对象";
                case EnumRendererType.ClassBreaksRenderer:
                    return "分级渲染对象";
                case EnumRendererType.DotDensityRenderer:
                    return "点密度渲染对象";
                case EnumRendererType.ProportionalSymbolRenderer:
                    return "比例符号渲染对象";
                case EnumRendererType.ScaleDependentRenderer:
                    return "比例尺依赖渲染对象";
                case EnumRendererType.SimpleRenderer:
                    return "简单渲染对象";
                case EnumRendererType.UniqueValueRenderer:
                    return "唯一值渲染对象";
                default:
                    return "错误的渲染对象";
            }
        }

        public static EnumRendererType GetRendererTypeByName(string RendererName)
        {
            EnumRendererType RendererType;
            // Reverse of the two label methods: both the empty-renderer label and any unknown text
            // map to InvalidRenderer, so the two cannot be told apart afterwards.
            if (RendererName == "空的渲染对象")
                RendererType = EnumRendererType.InvalidRenderer;
            else if (RendererName == "二元唯一值渲染对象")
                RendererType = EnumRendererType.BiUniqueValueRenderer;
            else if (RendererName == "图表渲染对象")
                RendererType = EnumRendererType.ChartRenderer;
            else if (RendererName == "分级渲染对象")
                RendererType = EnumRendererType.ClassBreaksRenderer;
            else if (RendererName == "点密度渲染对象")
                RendererType = EnumRendererType.DotDensityRenderer;
            else if (RendererName == "比例符号渲染对象")
                RendererType = EnumRendererType.ProportionalSymbolRenderer;
            else if (RendererName == "比例尺依赖渲染对象")
                RendererType = EnumRendererType.ScaleDependentRenderer;
            else if (RendererName == "简单渲染对象")
                RendererType = EnumRendererType.SimpleRenderer;
            else if (RendererName == "唯一值渲染对象")
                RendererType = EnumRendererType.UniqueValueRenderer;
            else
                RendererType = EnumRendererType.InvalidRenderer;
            return RendererType;
        }



        /// <summary>
        /// 根据符号获取符号的类型
        /// </summary>
        /// <param name="pSymbol"></param>
        /// <returns></returns>
        public static string GetSymbolRealTypeNameByObject(ISymbol pSymbol)
        {
            // Narrows first by family interface (marker, line, fill, text), then by concrete
            // class. The name returned is what LoadSymbolFromBlod later passes to
            // GetInitSymbolByType, and an unmatched symbol gives an empty string.
            if (pSymbol is IMarkerSymbol)
            {
                // Within each family, the first class in this list that the symbol matches decides
                // the name, so the order of the tests matters.
                if (pSymbol is ArrowMarkerSymbol)
                    return typeof(ArrowMarkerSymbol).Name;
                else if (pSymbol is BarChartSymbol)
                    return typeof(BarChartSymbol).Name;
                else if (pSymbol is CharacterMarker3DSymbol)
                    return typeof(CharacterMarker3DSymbol).Name;
                else if (pSymbol is CharacterMarkerSymbol)
                    return typeof(CharacterMarkerSymbol).Name;
                else if (pSymbol is MultiLayerMarkerSymbol)
                    return typeof(MultiLayerMarkerSymbol).Name;
                else if (pSymbol is PictureMarkerSymbol)
                    return typeof(PictureMarkerSymbol).Name;
                else if (pSymbol is PieChartSymbol)
                    return typeof(PieChartSymbol).Name;
                else if (pSymbol is SimpleMarker3DSymbol)
                    return typeof(SimpleMarker3DSymbol).Name;
                else if (pSymbol is SimpleMarkerSymbol)
                    return typeof(SimpleMarkerSymbol).Name;
                else if (pSymbol is StackedChartSymbol)
                    return typeof(StackedChartSymbol).Name;
                else
                    return "";
            }
            else if (pSymbol is ILineSymbol)
            {

                if (pSymbol is CartographicLineSymbol)
                    return typeof(CartographicLineSymbol).Name;
                else if (pSymbol is HashLineSymbol)
                    return typeof(HashLineSymbol).Name;
                else if (pSymbol is MarkerLineSymbol)
                    return typeof(MarkerLineSymbol).Name;
                else if (pSymbol is CharacterMarkerSymbol)
                    return typeof(MultiLayerLineSymbol).Name;
                else if (pSymbol is MultiLayerLineSymbol)
                    return typeof(MultiLayerLineSymbol).Name;
                else if (pSymbol is PictureLineSymbol)
                    return typeof(PictureLineSymbol).Name;
                else if (pSymbol is SimpleLine3DSymbol)
                    return typeof(SimpleLine3DSymbol).Name;
                else if (pSymbol is SimpleMarker3DSymbol)
                    return typeof(SimpleLineSymbol).Name;
                else if (pSymbol is SimpleLineSymbol)
                    return typeof(SimpleLineSymbol).Name;
                else if (pSymbol is TextureLineSymbol)
                    return typeof(TextureLineSymbol).Name;
                else
                    return "";

            }
            else if (pSymbol is IFillSymbol)
            {
                // Fill symbols are matched the same way, in list order, and a fill symbol of an
                // unlisted class gives an empty string.
                if (pSymbol is ColorRampSymbol)
                    return typeof(ColorRampSymbol).Name;
                else if (pSymbol is ColorSymbol)
                    return typeof(ColorSymbol).Name;
                else if (pSymbol is DotDensityFillSymbol)
                    return typeof(DotDensityFillSymbol).Name;
                else if (pSymbol is GradientFillSymbol)
                    return typeof(GradientFillSymbol).Name;
                else if (pSymbol is LineFillSymbol)
                    return typeof(LineFillSymbol).Name;
                else if (pSymbol is MarkerFillSymbol)
                    return typeof(MarkerFillSymbol).Name;
                else if (pSymbol is MultiLayerFillSymbol)
                    return typeof(MultiLayerFillSymbol).Name;
                else if (pSymbol is PictureFillSymbol)
                    return typeof(PictureFillSymbol).Name;
                else if (pSymbol is RasterRGBSymbol)
                    return typeof(RasterRGBSymbol).Name;
                else if (pSymbol is SimpleFillSymbol)
                    return typeof(SimpleFillSymbol).Name;
                else if (pSymbol is TextureFillSymbol)
                    return typeof(TextureFillSymbol).Name;
                else
                    return "";
            }
            else if (pSymbol is ITextSymbol)
            {
                // Every text symbol reports the TextSymbol class name, which GetInitSymbolByType
                // maps back to a new TextSymbolClass.
                return typeof(TextSymbol).Name;
            }
            else
            { return ""; }


        }

        /// <summary>
        /// 根据类名获取符号
        /// </summary>
        /// <param name="SymbolRealTypeName"></param>
        /// <returns></returns>
        public static ISymbol GetInitSymbolByType(string SymbolRealTypeName)
        {
            // Any exception while creating the COM object is turned into null, the same result as
            // an unknown name.
            try
            {
                // The case labels are class names such as GetSymbolRealTypeNameByObject returns,
                // so a symbol saved under that name can be recreated empty and then loaded. An
                // unlisted name returns null.
                switch (SymbolRealTypeName)
                {
                    case "ArrowMarkerSymbol":
                        return new ArrowMarkerSymbolClass();
                    case "BarChartSymbol":
                        return new BarChartSymbolClass();
                    case "CharacterMarker3DSymbol":
                        return new CharacterMarker3DSymbolClass();
                    case "CharacterMarkerSymbol":
                        return new CharacterMarkerSymbolClass();
                    case "Marker3DSymbol":
                        return new Marker3DSymbolClass();
                    case "MultiLayerMarkerSymbol":
                        return new MultiLayerMarkerSymbolClass();
                    case "PictureMarkerSymbol":
                        return new PictureMarkerSymbolClass();
                    case "PieChartSymbol":
                        return new PieChartSymbolClass();
                    case "SimpleMarker3DSymbol":
                        return new SimpleMarker3DSymbolClass();
                    case "SimpleMarkerSymbol":
                        return new SimpleMarkerSymbolClass();
                    case "StackedChartSymbol":
                        return new StackedChartSymbolClass();
                    case "CartographicLineSymbol":
                        return new CartographicLineSymbolClass();
                    case "HashLineSymbol":
                        return new HashLineSymbolClass();
                    case "MarkerLineSymbol":
                        return new MarkerLineSymbolClass();
                    case "MultiLayerLineSymbol":
                        return new MultiLayerLineSymbolClass();
                    case "PictureLineSymbol":
                        return new PictureLineSymbolClass();
                    case "SimpleLine3DSymbol":
                        return new SimpleLine3DSymbolClass();
                    case "SimpleLineSymbol":
                        return new SimpleLineSymbolClass();
                    case "TextureLineSymbol":
                        return new TextureLineSymbolClass();
                    case "ColorRampSymbol":
                        return new ColorRampSymbolClass();
                    case "ColorSymbol":
                        return new ColorSymbolClass();
                    case "DotDensityFillSymbol":
                        return new DotDensityFillSymbolClass();
                    case "GradientFillSymbol":
                        return new GradientFillSymbolClass();
                    case "LineFillSymbol":
                        return new LineFillSymbolClass();
                    case "MarkerFillSymbol":
                        return new MarkerFillSymbolClass();
                    case "MultiLayerFillSymbol":
                        return new MultiLayerFillSymbolClass();
                    case "PictureFillSymbol":
                        return new PictureFillSymbolClass();
                    case "SimpleFillSymbol":
                        return new SimpleFillSymbolClass();
                    case "TextureFillSymbol":
                        return new TextureFillSymbolClass();
                    case "TextSymbol":
                        return new TextSymbolClass();
                    default:
                        return null;
                }

            }
            catch
            { return null; }
        }

        /// <summary>
        /// 根据渲染类型名称创建渲染对象实例
        /// </summary>
        /// <param name="SymbolRealTypeName"></param>
        /// <returns></returns>
        public static IFeatureRenderer GetInitFeatureRenderByType(string SymbolRealTypeName)
        {
            try
            {
                // String counterpart of GetInitFeatRendererByType. The case labels equal the
                // EnumRendererType member names, so an enum value's ToString() selects the same
                // renderer class.
                switch (SymbolRealTypeName)
                {
                    case "BiUniqueValueRenderer":
                        return new BiUniqueValueRendererClass();
                    case "ChartRenderer":
                        return new ChartRendererClass();
                    case "ClassBreaksRenderer":
                        return new ClassBreaksRendererClass();
                    case "DotDensityRenderer":
                        return new DotDensityRendererClass();
                    case "ProportionalSymbolRenderer":
                        return new ProportionalSymbolRendererClass();
                    case "ScaleDependentRenderer":
                        return new ScaleDependentRendererClass();
                    case "SimpleRenderer":
                        return new SimpleRendererClass();
                    case "UniqueValueRenderer":
                        return new UniqueValueRendererClass();
                    default:
                        return null;
                }
            }
            catch
            { return null; }

        }

        /// <summary>
        /// 将符合类型代码转为中文返回
        /// </summary>
        /// <param name="SymbolRealTypeName"></param>
        /// <returns></returns>
        public static string GetSymbolChsTypeName(string SymbolRealTypeName)
        {
            try
            {
                // Maps the symbol class names handled by GetInitSymbolByType to Chinese labels for
                // display; a name not listed here gives an empty string.
                switch (SymbolRealTypeName)
                {
                    case "ArrowMarkerSymbol":
                        return "箭头标记符号";
                    case "BarChartSymbol":
                        return "条形图标记符号";
                    case "CharacterMarker3DSymbol":
                        return "3D字符标记符号";
                    case "CharacterMarkerSymbol":
                        return "字符标记符号";
                    case "Marker3DSymbol":
                        return "3D标记符号";
                    case "MultiLayerMarkerSymbol":
                        return "多层标记符号";
                    case "PictureMarkerSymbol":
                        return "位图标记符号";
                    case "PieChartSymbol":
                        return "饼图标记符号";
                    case "SimpleMarker3DSymbol":
                        return "简单3D标记符号";
                    case "SimpleMarkerSymbol":
                        return "简单标记符号";
                    case "StackedChartSymbol":
                        return "堆积标记符号";
                    case "CartographicLineSymbol":
                        return "制图线符号";
                    case "HashLineSymbol":
                        return "杂凑线符号";
                    case "MarkerLineSymbol":
                        return "标记线符号";
                    case "MultiLayerLineSymbol":
                        return "多层线符号";
                    case "PictureLineSymbol":
                        return "位图线符号";
                    case "SimpleLine3DSymbol":
                        return "简单3D线符号";
                    case "SimpleLineSymbol":
                        return "简单线符号";
                    case "TextureLineSymbol":
                        return "纹理线符号";
                    case "ColorRampSymbol":
                        return "随机颜色填充符号";
                    case "ColorSymbol":
                        return "颜色填充符号";
                    case "DotDensityFillSymbol":
                        return "点密度填充符号";
                    case "GradientFillSymbol":
                        return "梯度填充符号";
                    case "LineFillSymbol":
                        return "线填充符号";
                    case "MarkerFillSymbol":
                        return "标记填充符号";
                    case "MultiLayerFillSymbol":
                        return "多层填充符号";
                    case "PictureFillSymbol":
                        return "位图填充符号";
                    case "SimpleFillSymbol":
                        return "简单填充符号";
                    case "TextureFillSymbol":
                        return "纹理填充符号";
                    default:
                        return "";
                }

            }
            catch
            { return ""; }
        }

        /// <summary>
        /// 将符合类型代码转为中文返回
        /// </summary>
        /// <param name="pSymbol"></param>
        /// <returns></returns>
        public static string GetSymbolChsTypeName(ISymbol pSymbol)
        {
            // Two-step lookup: first the object's class name, then its label. A symbol with no
            // recognised class returns an empty string straight away.
            string RealTypeName = GetSymbolRealTypeNameByObject(pSymbol);
            if (RealTypeName == "")
                return "";
            return GetSymbolChsTypeName(RealTypeName);
        }


        /// <summary>
        /// 为图层控件获取图层要素类型（对于透明的线和面，要特殊处理一下）
        /// </summary>
        /// <param name="CurLayerGeometryType"></param>
        public static string GetGeometryTypeString(esriFeatureType FeatureType, esriGeometryType GeoType)
        {
            // Only simple features are split by geometry. Dimension features get one fixed label,
            // and every other feature type, such as annotation, is reported as unsupported.
            if (FeatureType == esriFeatureType.esriFTSimple)
            {
                // Point, line, polyline and polygon each have their own label, and
                // esriGeometryNull has a separate error label. Multipoint and all other geometry
                // types fall through to the unsupported label.
                switch (GeoType)
                {
                    case esriGeometryType.esriGeometryNull:
                        return "错误的图层类型";
                    case esriGeometryType.esriGeometryPoint:
                        return "点图层";
                    case esriGeometryType.esriGeometryLine:
                        return "线图层";
                    case esriGeometryType.esriGeometryPolyline:
                        return "多线图层";
                    case esriGeometryType.esriGeometryPolygon:
                        return "面图层";
                    default:
                        return "未支持的图层类型";
                }
            }
            else if (FeatureType == esriFeatureType.esriFTDimension)
                return "尺寸标注图层";
            else
                return "未支持的图层类型";


        }

        #region 文本符号处理

        /// <summary>
        /// 获取对齐方式名称
        /// </summary>
        /// <param name="TextVAlign"></param>
        /// <returns></returns>
        public static string GetTextVerticalAlignString(esriTextVerticalAlignment TextVAlign)
        {

            // Each vertical alignment maps to a label, and GetTextVerticalAlignType is the
            // inverse; an unlisted value yields an empty string.
            switch (TextVAlign)
            {
                case esriTextVerticalAlignment.esriTVABaseline:
                    return "基线对齐";
                case esriTextVerticalAlignment.esriTVABottom:
                    return "底部对齐";
                case esriTextVerticalAlignment.esriTVATop:
                    return "顶部对齐";
                case esriTextVerticalAlignment.esriTVACenter:
                    return "中部对齐";
                default:
                    return "";
            }
        }
        /// <summary>
        /// 获取对齐方式对象
        /// </summary>
        /// <param name="TextVAlign"></param>
        /// <returns></returns>
        public static esriTextVerticalAlignment GetTextVerticalAlignType(string strAlignType)
        {

            // Unknown text falls back to baseline alignment rather than failing, so any unlisted
            // value ends at baseline after a round trip.
            switch (strAlignType)
            {
                case "基线对齐":
                    return esriTextVerticalAlignment.esriTVABaseline;
                case "底部对齐":
                    return esriTextVerticalAlignment.esriTVABottom;
                case "顶部对齐":
                    return esriTextVerticalAlignment.esriTVATop;
                case "中部对齐":
                    return esriTextVerticalAlignment.esriTVACenter;
                default:
                    return esriTextVerticalAlignment.esriTVABaseline;
            }
        }


        /// <summary>
        /// 获取对齐方式名称
        /// </summary>
        /// <param name="TextVAlign"></param>
        /// <returns></returns>
        public static string GetTextHorizontalAlignString(esriTextHorizontalAlignment TextHAlign)
        {
            // Labels for horizontal alignment; GetTextHorizontalAlignType is the inverse, and an
            // unlisted value yields an empty string.
            switch (TextHAlign)
            {
                case esriTextHorizontalAlignment.esriTHACenter:
                    return "居中对齐";
                case esriTextHorizontalAlignment.esriTHAFull:
                    return "全行对齐";
                case esriTextHorizontalAlignment.esriTHALeft:
                    return "左对齐";
                case esriTextHorizontalAlignment.esriTHARight:
                    return "右对齐";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 获取对齐方式对象
        /// </summary>
        /// <param name="TextVAlign"></param>
        /// <returns></returns>
        public static esriTextHorizontalAlignment GetTextHorizontalAlignType(string strAlignType)
        {

            // Unknown text falls back to centered alignment here, unlike the vertical mapping,
            // which falls back to baseline.
            switch (strAlignType)
            {
                case "居中对齐":
                    return esriTextHorizontalAlignment.esriTHACenter;
                case "全行对齐":
                    return esriTextHorizontalAlignment.esriTHAFull;
                case "左对齐":
                    return esriTextHorizontalAlignment.esriTHALeft;
                case "右对齐":
                    return esriTextHorizontalAlignment.esriTHARight;
                default:
                    return esriTextHorizontalAlignment.esriTHACenter;
            }
        }

        #endregion
        #endregion

    }
}
