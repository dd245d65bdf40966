using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using ESRI.ArcGIS.MapControl;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// A legend control contract. It binds to an AxMapControl and exposes per-layer legend entries
    /// keyed by string in a SortedList.
    /// </summary>
    public interface IMapLegendUICtrl
    {
        /// <summary>
        /// 当前Legend控件的地图
        /// </summary>
        IMap CurMap { get; }

        /// <summary>
        /// 当前Legend控件的MapControl
        /// </summary>
        AxMapControl CurMapCtrl { get; set; }

        /// <summary>
        /// 当前Legend控件的图层缩略图大小
        /// </summary>
        Size LegendSize { get; set; }

        /// <summary>
        /// 是否显示影像图层图例
        /// </summary>
        bool DisplayRasterLegend { get; set; }

        /// <summary>
        /// 是否显示复杂制图符号的图例
        /// </summary>
        bool DisplayComplexLegend { get; set; }

        /// <summary>
        /// 是否获取并显示图层图例
        /// </summary>
        bool AutoDisplayLegend { get; set; }

        /// <summary>
        /// 是否显示图层名称
        /// </summary>
        bool DisplayLegendTitle { get; set; }

        /// <summary>
        /// 当前Legend控件的图层图例数目
        /// </summary>
        int LegendCount { get; }

        /// <summary>
        /// 获得当前Legend空间所有的图例列表
        /// </summary>
        SortedList<string, LayerLegendInfo> LegendList { get; }

        /// <summary>
        /// Rebuilds all legend entries from the current map. It returns whether the reload
        /// succeeded.
        /// </summary>
        bool ReloadLegend();

        void ClearLegend();

        /// <summary>
        /// Removes the entry for one layer. It returns whether that layer had an entry.
        /// </summary>
        bool RemoveLegend(ILayer LegendLayer);
    }
}
