/*
 * Maps the display names of a field's drop-down choices to integer codes and back, and carries
 * read-only descriptive data for one field (display names, table name, unit mark, image). The
 * lookups work only on the dictionary passed to the constructor, which the class does not check
 * for null.
 */
using System.Collections.Generic;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 该类用于记录字段显示类型、字段默认值、字段下拉列表选择项，以及这些选择项与真实字段数据的对照关系
    /// </summary>
    public class CommonFieldInfo
    {
        //该条字段的图像
        byte[] m_ClassImage;

        //该条字段的中文显示名称
        string m_strTypeName = "";

        //该条字段的显示名称
        string m_strTypeAlias = "";

        //显示字段的前缀和后缀，如“元”，“亩”，“%”
        string m_strClassMark = "";

        //字段的下拉列表的选择项
        Dictionary<string, int> m_SelectItemDict = null;


        //TableName
        string m_strTableName = "";

        /// <summary>
        /// Set only by the constructor and exposed through EnumName.
        /// </summary>
        string m_strEnumName = "";

        //初始化该类
        public CommonFieldInfo(string TypeName,string TypeAlias,string TableName,string ClassMark,string EnumName,byte[] ClassImage,Dictionary<string,int> SelectItemDict)
        {
            // Stores each argument as given. The dictionary and image array are the caller's own
            // objects, so later changes made through SelectItemDict or ClassImage affect this
            // instance too.
            m_strTypeName = TypeName;
            m_strTableName = TableName;
            m_strTypeAlias = TypeAlias;
            m_ClassImage = ClassImage;
            m_strClassMark = ClassMark;

            m_SelectItemDict = SelectItemDict;
            m_strEnumName = EnumName;
        }

        //方法集
        ///通过名称获得字段枚举代码
        public int GetSelectCodeFromName(string Name)
        {
            // Key lookup is exact and case-sensitive under the dictionary's default comparer. For
            // example, with {"水田":1,"旱地":2}, "旱地" gives 2.
            if (m_SelectItemDict.ContainsKey(Name))
                return m_SelectItemDict[Name];

            // -1 marks a name that is not in the dictionary, so no real code should be -1.
            return -1;
        }
        ///通过枚举代码返回名称
        public string GetSelectNameFromCode(int Code)
        {
            // ContainsValue scans every entry before the second scan below runs, so a code that is
            // present costs two passes and a missing one costs one.
            if (m_SelectItemDict.ContainsValue(Code))
            {
                // Several names may share one code. In that case the key returned is whichever one
                // the enumeration reaches first.
                Dictionary<string,int>.Enumerator pEnumCivil = m_SelectItemDict.GetEnumerator();
                while (pEnumCivil.MoveNext())
                {
                    if (pEnumCivil.Current.Value == Code)
                        return pEnumCivil.Current.Key;
                }
                // Not reachable once ContainsValue has found the code. It only satisfies the
                // compiler's need for a return on every path.
                return "";
            }
            return "";
        }

        //属性接口
        public string TypeName
        {
            get { return m_strTypeName; }
        }
        public string TypeAlias
        {
            get { return m_strTypeAlias; }
        }
        public string TableName
        {
            get { return m_strTableName; }
        }
        public string EnumName
        {
            get { return m_strEnumName; }
        }
        public Dictionary<string, int> SelectItemDict
        {
            get { return m_SelectItemDict; }
        }
        public byte[] ClassImage
        {
            get { return m_ClassImage; }
        }
    }
}
