/*
 * Numbers the five marker symbol kinds 0 to 4, in the same order as the marker editor's drop-down.
 */
namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 标记符号类型(值与标记符号编辑器类型下拉框的顺序一致:简单/箭头/图片/字符/多层)
    /// </summary>
    public enum EmuMarkerSymbolType
    {
        SimpleMarker = 0,
        ArrowMarker = 1,
        PictureMarker = 2,
        CharacterMarker = 3,
        MultilayerMarker = 4,
    }
}
