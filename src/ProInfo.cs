/*
 * Holds a mode's ID and name. The ID is fixed at construction and exposed read-only, while the
 * name can be read and written; the Description and DisplayName attributes label both properties
 * for component-model consumers.
 */
using System.ComponentModel;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 模式属性
    /// </summary>
    class ProInfo
    {
        private string m_strModeName;       //模式名称
        /// <summary>
        /// 构造函数
        /// </summary>
        public ProInfo(string ModelName, string ModelID)
        {
            m_strModelID = ModelID;
            m_strModeName = ModelName;
        }
        /// <summary>
        /// With only an ID given, the name starts as an empty string rather than null.
        /// </summary>
        public ProInfo(string ModelID)
        {
            m_strModelID = ModelID;
            m_strModeName = "";
        }
        private string m_strModelID;       //模式ID
        [Description("模式ID号"), DisplayName("模式ID号")]
        public string GetModeID
        {
            get { return m_strModelID; }
        }

        [DisplayName("模式名称")]
        [Description("设置或者修改模式名称")]
        public string SetModeName
        {
            get { return m_strModeName; }
            set { m_strModeName = value; }
        }
    }
}
