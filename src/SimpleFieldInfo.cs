using ESRI.ArcGIS.Geodatabase;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    ///  字段信息类
    /// </summary>
    public class SimpleFieldInfo
    {
        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldEnName;
        /// <summary>
        /// 字段别名
        /// </summary>
        public string AliasName;
        /// <summary>
        /// 字段类型
        /// </summary>
        public esriFieldType FieldType;
        /// <summary>
        /// 字段长度
        /// </summary>
        public int FieldSize;
    }
}
