/*
 * Holds what an attribute-editing form needs to know about one field: its index, two names,
 * read-only flag, an input kind derived from the geodatabase field type, and an optional table
 * that maps display names to codes. Both constructors derive the input kind through
 * GetFieldUITypeFromFieldType, and the first also decides from the table whether a drop-down is
 * offered. The two lookup methods then translate between display names and stored integer codes.
 * Name to code is used when a value is written, and code to name when attributes are loaded. The
 * dictionary passed in is kept by reference, not copied.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;


namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    //根据属性编辑的类型，提供非常好的输入接口，如某个取值范围，或某个字段的值组成的下拉菜单供用户挑选，数据处理人员能更加高效的输入
    public class LayerFieldInfo
    {
        int m_FieldIndex = 0;
        string m_FieldEnName = "";
        string m_FieldChName = "";
        ESRI.ArcGIS.Geodatabase.esriFieldType m_FieldType;
        EnumFieldInputType m_InputValueType;
        int m_FieldSize = -1;
        bool m_IsReadOnly = false;
        /// <summary>
        /// Maps display name to stored code; keys are unique, but several names may share one code.
        /// </summary>
        Dictionary<string, int> m_SelectItemDict = new Dictionary<string, int>();
        bool m_IsCboInput = false;
        

        #region 属性

        public int FieldIndex { get { return m_FieldIndex; } }
        public EnumFieldInputType FieldInputType { get { return m_InputValueType; } }

        public string FieldChName { get { return m_FieldChName; } }
        public string FieldEnName { get { return m_FieldEnName; } }

        public bool IsReadOnly { get { return m_IsReadOnly; } }

        public bool IsCboInput { get { return m_IsCboInput; } }

        public Dictionary<string, int> SelectItemDict { get { return m_SelectItemDict; } }

        #endregion

        #region 构造函数

        //根据字段类型和值域表来判断用户应该使用哪种输入方式
        public LayerFieldInfo(int FieldIndex, string FieldEnName, string FieldChName, ESRI.ArcGIS.Geodatabase.esriFieldType FieldType, int FieldSize, bool IsReadOnly, Dictionary<string, int> SelectItemDict)
        {
            m_FieldIndex = FieldIndex;
            m_FieldEnName = FieldEnName;
            m_FieldChName = FieldChName;
            m_FieldType = FieldType;
            m_FieldSize = FieldSize;
            m_IsReadOnly = IsReadOnly;
            m_SelectItemDict = SelectItemDict;
            m_InputValueType = GetFieldUITypeFromFieldType(m_FieldType);
            // A drop-down is offered only when the table has at least one entry; a null or empty
            // table leaves free input.
            if (m_SelectItemDict == null || m_SelectItemDict.Count == 0) m_IsCboInput = false;
            else m_IsCboInput = true;
        }

        public LayerFieldInfo(int FieldIndex, string FieldEnName, string FieldChName, ESRI.ArcGIS.Geodatabase.esriFieldType FieldType, int FieldSize, bool IsReadOnly)
        {
            m_FieldIndex = FieldIndex;
            m_FieldEnName = FieldEnName;
            m_FieldChName = FieldChName;
            m_FieldType = FieldType;
            m_FieldSize = FieldSize;
            m_IsReadOnly = IsReadOnly;
            m_InputValueType = GetFieldUITypeFromFieldType(m_FieldType);
            // This overload keeps the empty dictionary from the field initializer, so lookups
            // return -1 or "".
            m_IsCboInput = false;
        }

        #endregion

        //根据字段类型返回界面控件编辑类型
        public static EnumFieldInputType GetFieldUITypeFromFieldType(ESRI.ArcGIS.Geodatabase.esriFieldType FieldType)
        {
            // OID and both integer widths map to Int, and Single and Double map to Double; any
            // other type, such as geometry, blob or GUID, falls to Other.
            switch (FieldType)
            {
                case ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeOID:
                    return EnumFieldInputType.Int;
                case ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeSingle:
                case ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeDouble:
                    return EnumFieldInputType.Double;
                case ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeSmallInteger:
                case ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeInteger:
                    return EnumFieldInputType.Int;
                case ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeDate:
                    return EnumFieldInputType.Date;
                case ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeString:
                    return EnumFieldInputType.String;
                default:
                    return EnumFieldInputType.Other;
            }
        }

        //根据值域表中的值域名称返回Code，字段编辑的时候用到
        public int GetSelectCodeFromName(string Name)
        {
            // -1 marks a name not in the table; the match is case-sensitive, as in the dictionary.
            if (m_SelectItemDict.ContainsKey(Name)) return m_SelectItemDict[Name];
            else return -1;
        }

        //根据值域表中的Code返回值域名称，加载属性的时候用到
        public string GetSelectNameFromCode(int Code)
        {
            // ContainsValue and the loop both scan linearly; when several names share the code,
            // the first one the enumerator yields is returned, so {"A":1,"B":1} with Code 1 gives
            // whichever of A or B enumerates first.
            if (m_SelectItemDict.ContainsValue(Code))
            {
                Dictionary<string, int>.Enumerator n = m_SelectItemDict.GetEnumerator();
                while (n.MoveNext())
                {
                    if (n.Current.Value == Code)
                        return n.Current.Key;
                }
                return "";
            }
            else
                return "";
        }


    }
}
