/*
 * Names geometry kinds. ZipClassName accepts them but never uses them to build a name.
 */
using System;

namespace IXVOTEC.MSRP.ZipName
{
    /// <summary>
    /// 图层(表)的几何类型。名称只说明图层的几何类型,不参与表名的组成,
    /// 所以同一张表无论给定哪一个(包括大小写不同的)成员都得到同一个名称
    /// </summary>
    public enum EnumGeometryType
    {
        /// <summary>
        /// The members are numbered in order from 0, so adding one in the middle shifts the numbers
        /// of those after it.
        /// </summary>
        UnSupportedGeometry = 0,
        Geometry_None,
        NoGeometry,
        Table,
        Polygon,
        polygon,
        polyline,
        multipoint
    }
}
