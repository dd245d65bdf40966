namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 图层图例信息(IMapLegendUICtrl.LegendList的元素类型,由宿主的图例控件实现使用)
    /// </summary>
    public class LayerLegendInfo
    {
    }
}
