/*
 * Lists every table and layer that ZipClassName can name. Several members are aliases that map to
 * the same table. The last group are per-mine spatial layers, whose names are built from the
 * current region, group, mine and coal seam. Members take implicit sequential values, so inserting
 * a member shifts the numbers of later ones, which matters wherever a value is stored as an
 * integer.
 */
using System;

namespace IXVOTEC.MSRP.ZipName
{
    /// <summary>
    /// 系统中的表及图层。ZipClassName.GetLayerFullName由它们得到"数据库.所有者.名称"形式的全名;
    /// 几个成员指向同一张表时得到同一个名称(见ZipClassName)
    /// </summary>
    public enum EnumLayerName
    {
        #region 用户、部门及区域
        /// <summary>
        /// Every member from here to Layer_SDELayer, and the operation-model group, names one fixed
        /// table whatever mine or coal seam is current.
        /// </summary>
        DepartmentLoginInfo,
        系统结构_系统基本信息_用户信息表,
        系统结构_系统基本信息_部门信息表,
        PowerGroupInfo,
        UserPowerGroup,
        系统结构_系统基本信息_用户组信息表,
        RegionDept,
        N25006_GroupTable,
        N25012_MineTable,
        CoalSeamInfo,
        SubSystemInfo,
        #endregion

        #region 图层信息及图层设置
        UserLayerInfo,
        Layer_UserNoExportLayer,
        LayerInfo,
        LayerInfoSetting,
        UserLayerPermissionInfo,
        运行环境_颜色设置表,
        UserLayerInfoEx,
        sdeLayerUSERLAYERINFO,
        MapLayerBaseInfo,
        MapBaseLayerInfo,
        Layer_Layer,
        sdeLayerMapLayerInfo,
        DefaultUserLayerSetting,
        Layer_SysLayerInit,
        StaticLayerInfo,
        UserLayerShowSetting,
        UserLayerSetting,
        Layer_UserLayer,
        sdeLayerUserLayerInfo,
        UserLayerLabelInfo,
        MapLayerFieldInfo,
        MapSymbolInfo,
        dtlx_symbolinfo,
        ColumnTypeDictionary,
        ZipLayerName,
        GridSetInfo,
        Layer_SDEDataSet,
        Layer_SDELayer,
        #endregion

        #region 操作模式及工具
        系统结构_系统基本信息_用户操作模式信息表,
        系统结构_系统基本信息_操作模式的功能项信息表,
        SubSystemMenuModelInfo,
        系统结构_系统基本信息_工具命令类名表,
        系统结构_系统基本信息_工具信息表,
        运行环境_显示默认设置表,
        系统结构_默认用户配置_用户操作模式记录表,
        #endregion

        #region 煤矿的空间图层(要素类及栅格)
        /// <summary>
        /// Each member here maps to a layer code. Its short name becomes the current mine's dataset
        /// name, "_" and the code, so it changes with the context and the coal seam.
        /// </summary>
        dxcj_regionposition,
        GridLine,
        MineSurroundPlanning,
        RoadwayService,
        CoalTopLimitSurface,
        Layer_ShadeRelief,
        Layer_STThickness
        #endregion
    }
}
