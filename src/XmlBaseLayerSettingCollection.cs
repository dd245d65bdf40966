/*
 * Wraps an ArrayList as a non-generic ICollection of XlmBaseLayerSetting so that XmlSerializer can
 * write and read it. For ICollection types, XmlSerializer uses the int indexer to find the item
 * type and Add to fill the collection on reading.
 */
using System;
using System.Collections;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 默认图层设置集合(导出到XML或从XML导入)
    /// </summary>
    public class XmlBaseLayerSettingCollection : ICollection
    {
        /// <summary>
        /// Holds XlmBaseLayerSetting items only; Add takes nothing else.
        /// </summary>
        ArrayList m_XmlBaseLayerSettingArray = new ArrayList();

        #region 通过索引值获取图层设置
        /// <summary>
        /// 通过索引值获取图层设置,索引超出范围时返回null
        /// </summary>
        public XlmBaseLayerSetting this[int index]
        {
            get
            {
                // A negative index, or one at or past Count, returns null instead of throwing.
                // Example: index 3 on a three-item collection gives null.
                if (index >= m_XmlBaseLayerSettingArray.Count || index < 0)
                    return null;
                else
                    return (XlmBaseLayerSetting)m_XmlBaseLayerSettingArray[index];
            }
        }
        #endregion

        #region 接口相互关系
        public void CopyTo(System.Array array, int index)
        {
            m_XmlBaseLayerSettingArray.CopyTo(array, index);
        }

        public int Count
        {
            get
            {
                return m_XmlBaseLayerSettingArray.Count;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                // The collection has no locking of its own. SyncRoot returns the collection itself
                // for callers that need to lock.
                return false;
            }
        }

        public object SyncRoot
        {
            get
            {
                return this;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return m_XmlBaseLayerSettingArray.GetEnumerator();
        }

        /// <summary>
        /// Null is accepted and stored. The indexer then returns null for that slot, just as it
        /// does for an out-of-range index.
        /// </summary>
        public void Add(XlmBaseLayerSetting BaseLayerSetting)
        {
            m_XmlBaseLayerSettingArray.Add(BaseLayerSetting);
        }
        #endregion
    }
}
