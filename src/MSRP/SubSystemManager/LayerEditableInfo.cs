/*
 * Describes how a layer may be edited. The enum gives each of four values two names. The class
 * pairs one value with a list of locked field names, which it stores in upper case so lookups can
 * ignore case.
 */
using System;
using System.Collections.Generic;

namespace IXVOTEC.MSRP.SubSystemManager
{
    /// <summary>
    /// 图层编辑类型。两组名称按位置相同:前两种只锁定不可编辑字段,后两种锁定全部字段
    /// </summary>
    public enum LayerEditType
    {
        CanNotChange = 0,
        OnlyAttribEdit = 1,
        AddNew = 2,
        CanAllEdit = 3,
        /// <summary>
        /// These aliases equal the first four values, so Data == CanNotChange, and ToString on such
        /// a value may return either name.
        /// </summary>
        Data = CanNotChange,
        Create = OnlyAttribEdit,
        Operator = AddNew,
        Visiable = CanAllEdit
    }

    /// <summary>
    /// 图层可编辑信息:编辑类型及不可编辑的字段(大写字段名)
    /// </summary>
    public class LayerEditableInfo
    {
        private LayerEditType m_LayerEditType;
        private List<string> m_LayerPropertyCanNotBeEdited = new List<string>();

        public LayerEditableInfo(LayerEditType EditType, IEnumerable<string> CanNotBeEditedFields)
        {
            m_LayerEditType = EditType;
            if (CanNotBeEditedFields != null)
            {
                foreach (string strField in CanNotBeEditedFields)
                    m_LayerPropertyCanNotBeEdited.Add(strField.ToUpper());
            }
        }

        /// <summary>
        /// 图层编辑类型
        /// </summary>
        public LayerEditType LayerEditTypeValue
        {
            get { return m_LayerEditType; }
        }

        /// <summary>
        /// 不可编辑的字段名称(大写)
        /// </summary>
        public List<string> LayerPropertyCanNotBeEdited
        {
            // This returns the live list, so a caller's changes alter this object.
            get { return m_LayerPropertyCanNotBeEdited; }
        }
    }
}
