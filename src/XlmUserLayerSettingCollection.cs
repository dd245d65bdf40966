/*
 * Keeps an ordered list of XlmUserLayerSetting entries in an ArrayList and exposes it as a
 * non-generic ICollection, with lookup by position and by each entry's LayerCustomName. Name
 * lookups compare upper-cased strings and return the first match. Contains(XlmUserLayerSetting)
 * and Remove rely instead on the list's own Equals comparison. Read paths turn out-of-range
 * indexes and exceptions into null or -1. The index setter, Remove and RemoveAt report failures by
 * throwing a generic Exception with a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 从XML文件中载入对应行业的符号分类
    /// </summary>
    public class XlmUserLayerSettingCollection : ICollection
    {

        /// <summary>
        /// Collection名称
        /// </summary>
        public string CollectionName;
        /// <summary>
        /// Entries stay in insertion order; Add does not check for duplicate names.
        /// </summary>
        ArrayList m_XmlUserLayerSettingArray = new ArrayList();

        #region 通过索引值获取库
        /// <summary>
        /// 通过索引值获取库
        /// </summary>
        public XlmUserLayerSetting this[int index]
        {
            get
            {
                try
                {
                    // Reads outside 0..Count-1 return null instead of throwing.
                    if (index >= m_XmlUserLayerSettingArray.Count || index < 0)
                        return null;
                    else
                        return (XlmUserLayerSetting)m_XmlUserLayerSettingArray[index];
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                // Writes, unlike reads, throw for any index outside 0..Count-1, so the setter
                // cannot append.
                if (index >= m_XmlUserLayerSettingArray.Count || index < 0)
                    throw (new Exception("索引超过范围"));
                else
                    m_XmlUserLayerSettingArray[index] = value;
            }

        }
        #endregion

        #region 通过库名称返库
        /// <summary>
        /// 通过库名称返库
        /// </summary>
        public XlmUserLayerSetting this[string SymbolName]
        {
            get
            {


                try
                {
                    for (int i = 0; i < m_XmlUserLayerSettingArray.Count; i++)
                    {
                        XlmUserLayerSetting pSymbolInfo = (XlmUserLayerSetting)m_XmlUserLayerSettingArray[i];
                        // Upper-casing both sides makes the match case-insensitive; a null
                        // SymbolName or an entry without a name throws inside the try and yields
                        // null.
                        if (pSymbolInfo.LayerCustomName.ToUpper() == SymbolName.ToUpper())
                            return pSymbolInfo;
                    }
                    return null;
                }
                catch
                {
                    return null;
                }
            }
        }
        #endregion 

        #region 接口相互关系
        public void CopyTo(System.Array array, int index)
        {
            m_XmlUserLayerSettingArray.CopyTo(array, index);
        }

        public int Count
        {
            get
            {
                return m_XmlUserLayerSettingArray.Count;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                // The collection takes no locks, so threads that share it have to lock on SyncRoot
                // around access.
                return false; ;
            }
        }

        public object SyncRoot
        {
            get
            {
                // The lock object is the collection itself.
                return this;
            }
        }

        public IEnumerator GetEnumerator()
        {
            // Hands out the ArrayList's own enumerator, which throws if the collection changes
            // during enumeration.
            return m_XmlUserLayerSettingArray.GetEnumerator();
        }

        public void Add(XlmUserLayerSetting AOSymbolInfo)
        {
            m_XmlUserLayerSettingArray.Add(AOSymbolInfo);
        }

        public void Remove(XlmUserLayerSetting AOSymbolInfo)
        {
            try
            {
                // ArrayList.Remove removes only the first occurrence matched by Equals.
                m_XmlUserLayerSettingArray.Remove(AOSymbolInfo);
            }
            catch
            {
                throw new Exception("指定的元素不存在");
            }
        }

        public void RemoveAt(int index)
        {
            try
            {
                // An index outside the list makes ArrayList throw, and that is rethrown here as
                // the generic exception.
                m_XmlUserLayerSettingArray.RemoveAt(index);
            }
            catch
            {
                throw new Exception("指定的索引不存在");
            }
        }

        public void Clear()
        {
            m_XmlUserLayerSettingArray.Clear();
        }

        public int IndexOf(XlmUserLayerSetting AOSymbolInfo)
        {

            try
            {
                for (int i = 0; i < m_XmlUserLayerSettingArray.Count; i++)
                {
                    XlmUserLayerSetting pSymbolInfo = (XlmUserLayerSetting)m_XmlUserLayerSettingArray[i];
                    // Matches by name, not by reference, so a different object named "ROADS" finds
                    // an entry named "roads".
                    if (pSymbolInfo.LayerCustomName.ToUpper() == AOSymbolInfo.LayerCustomName.ToUpper())
                        return i;
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }

        public bool Contains(XlmUserLayerSetting AOSymbolInfo)
        {
            // Unlike IndexOf, this uses Equals, so a distinct object with the same name is not
            // found.
            return m_XmlUserLayerSettingArray.Contains(AOSymbolInfo);
        }

        public bool Contains(string XMLSymbolCategory)
        {
            foreach (XlmUserLayerSetting pSymbolInfo in m_XmlUserLayerSettingArray)
            {
                // A null name never matches, so Contains(null) returns false.
                if (XMLSymbolCategory != null && pSymbolInfo.LayerCustomName.ToUpper() == XMLSymbolCategory.ToUpper())
                    return true;
            }
            return false;
        }
        #endregion 

    }
    
}
