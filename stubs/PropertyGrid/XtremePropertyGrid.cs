// Stand-in for the property-grid ActiveX's interop (XtremePropertyGrid): items, item collections, constraints and enums.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace XtremePropertyGrid
{
    /// <summary>Kind of value an item holds. The two spellings the callers use for one kind have the same value.</summary>
    public enum PropertyItemType
    {
        PropertyItemString = 0,
        PropertyItemNumber = 1,
        PropertyItemDouble = 2,
        PropertyItemColor = 3,
        PropertyItemFont = 4,
        PropertyItemMultilineString = 5,
        pgiString = 0,
        pgiInteger = 1,
        pgiDouble = 2,
        pgiDateTime = 6
    }

    [Flags]
    public enum PropertyItemFlags
    {
        ItemHasComboButton = 2,
        ItemHasExpandButton = 4,
        pgiEditCombo = 2
    }

    public interface IPropertyGridItem
    {
        PropertyGridItem AddChildItem(PropertyItemType Type, string Caption, object Value);
        bool Expanded { set; }
        bool ReadOnly { set; }
        string Description { set; }
        PropertyItemFlags Flags { set; }
        PropertyGridItemConstraints Constraints { get; }
        bool ConstraintEdit { set; }
        object Tag { set; }
        object Value { get; set; }
        string Caption { get; }
        PropertyGridItem Parent { get; }
        PropertyGridItems Childs { get; }
    }

    public interface IPropertyGridItems : IEnumerable
    {
        /// <summary>1-based, as the callers index it.</summary>
        PropertyGridItem this[int Index] { get; }
    }

    /// <summary>
    /// One row of the grid (a category when it has no parent). It keeps its state itself; the
    /// grid only shows it through its tree node.
    /// </summary>
    public class PropertyGridItem : IPropertyGridItem
    {
        private AxXtremePropertyGrid.AxPropertyGrid m_Grid;
        private PropertyGridItem m_Parent;
        private PropertyItemType m_Type;
        private bool m_IsCategory;
        private bool m_Removed;
        private string m_Caption;
        private object m_Value;
        private string m_Description = "";
        private bool m_ReadOnly;
        private bool m_Expanded;
        private bool m_ConstraintEdit = true;
        private PropertyItemFlags m_Flags;
        private PropertyGridItemConstraints m_Constraints = new PropertyGridItemConstraints();
        private PropertyGridItems m_Childs;
        private TreeNode m_Node = new TreeNode();

        internal PropertyGridItem(AxXtremePropertyGrid.AxPropertyGrid Grid, PropertyGridItem Parent, bool IsCategory, PropertyItemType Type, string Caption, object Value)
        {
            m_Grid = Grid;
            m_Parent = Parent;
            m_IsCategory = IsCategory;
            m_Type = Type;
            m_Caption = Caption == null ? "" : Caption;
            // A category's value is an empty string, never null.
            m_Value = IsCategory ? "" : CoerceValue(Type, Value);
            m_Node.Tag = this;
            m_Childs = new PropertyGridItems(this, m_Node.Nodes);
            UpdateNode();
        }

        public PropertyGridItem AddChildItem(PropertyItemType Type, string Caption, object Value)
        {
            PropertyGridItem aItem = new PropertyGridItem(m_Grid, this, false, Type, Caption, Value);
            m_Childs.Add(aItem);
            return aItem;
        }

        public bool Expanded
        {
            set { m_Expanded = value; ApplyExpanded(); }
        }

        public bool ReadOnly
        {
            get { return m_ReadOnly; }
            set { m_ReadOnly = value; UpdateNode(); }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value == null ? "" : value; UpdateNode(); }
        }

        public PropertyItemFlags Flags
        {
            get { return m_Flags; }
            set { m_Flags = value; UpdateNode(); }
        }

        public PropertyGridItemConstraints Constraints
        {
            get { return m_Constraints; }
        }

        /// <summary>True (the default): text may be typed besides the listed choices; false: only a choice.</summary>
        public bool ConstraintEdit
        {
            get { return m_ConstraintEdit; }
            set { m_ConstraintEdit = value; UpdateNode(); }
        }

        public object Tag
        {
            set { }
        }

        /// <summary>
        /// The value, converted to the item's kind as it is set (a number item given "0.00" keeps
        /// 0.0, an empty text gives 0); a value that does not fit the kind throws.
        /// </summary>
        public object Value
        {
            get { return m_Value; }
            set { m_Value = m_IsCategory ? (value == null ? "" : value) : CoerceValue(m_Type, value); UpdateNode(); }
        }

        public string Caption
        {
            get { return m_Caption; }
        }

        public PropertyGridItem Parent
        {
            get { return m_Parent; }
        }

        public PropertyGridItems Childs
        {
            get { return m_Childs; }
        }

        internal PropertyItemType Type
        {
            get { return m_Type; }
        }

        internal bool IsCategory
        {
            get { return m_IsCategory; }
        }

        /// <summary>True once the item, or a parent of it, was cleared out of its collection.</summary>
        internal bool IsRemoved
        {
            get { return m_Removed || (m_Parent != null && m_Parent.IsRemoved); }
            set { m_Removed = value; }
        }

        internal TreeNode Node
        {
            get { return m_Node; }
        }

        /// <summary>The value as the grid shows it.</summary>
        internal string ValueText
        {
            get
            {
                if (m_Value == null) return "";
                if (m_Type == PropertyItemType.PropertyItemColor)
                {
                    Color aColor = ColorTranslator.FromOle((int)m_Value);
                    return aColor.R + "," + aColor.G + "," + aColor.B;
                }
                if (m_Type == PropertyItemType.PropertyItemFont)
                {
                    stdole.IFontDisp pFont = (stdole.IFontDisp)m_Value;
                    return pFont.Name + ", " + pFont.Size.ToString();
                }
                return m_Value.ToString();
            }
        }

        /// <summary>Reads text typed in the grid as a value of the item's kind; false if it does not fit.</summary>
        internal bool TryParseText(string Text, out object Value)
        {
            Value = null;
            if (!m_ConstraintEdit && m_Constraints.Count > 0 && !m_Constraints.Contains(Text)) return false;
            try
            {
                Value = CoerceValue(m_Type, Text);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal void ApplyExpanded()
        {
            if (m_Expanded) m_Node.Expand();
            else m_Node.Collapse();
        }

        private void UpdateNode()
        {
            m_Node.Text = m_IsCategory ? m_Caption : m_Caption + ": " + ValueText;
            m_Node.ForeColor = m_ReadOnly ? SystemColors.GrayText : SystemColors.WindowText;
            if (m_Grid != null) m_Grid.OnItemUpdated(this);
        }

        private static object CoerceValue(PropertyItemType Type, object Value)
        {
            // Empty text counts as no value: 0 for numbers.
            if (Value is string && ((string)Value).Trim() == "") Value = null;
            switch (Type)
            {
                case PropertyItemType.PropertyItemNumber:
                case PropertyItemType.PropertyItemColor:
                    return Convert.ToInt32(Value);
                case PropertyItemType.PropertyItemDouble:
                    return Convert.ToDouble(Value);
                case PropertyItemType.pgiDateTime:
                    return Convert.ToDateTime(Value);
                case PropertyItemType.PropertyItemFont:
                    if (Value != null && !(Value is stdole.IFontDisp))
                        throw new InvalidCastException("A font item takes a font (stdole.IFontDisp), not " + Value.GetType().Name + ".");
                    return Value;
                default:
                    return Convert.ToString(Value);
            }
        }
    }

    /// <summary>The children of an item, or the grid's categories. Indexed from 1.</summary>
    public class PropertyGridItems : IPropertyGridItems
    {
        private PropertyGridItem m_Owner;
        private TreeNodeCollection m_Nodes;
        private List<PropertyGridItem> m_Items = new List<PropertyGridItem>();

        internal PropertyGridItems(PropertyGridItem Owner, TreeNodeCollection Nodes)
        {
            m_Owner = Owner;
            m_Nodes = Nodes;
        }

        public PropertyGridItem this[int Index]
        {
            get { return m_Items[Index - 1]; }
        }

        public void Clear()
        {
            foreach (PropertyGridItem aItem in m_Items)
                aItem.IsRemoved = true;
            m_Items.Clear();
            m_Nodes.Clear();
        }

        /// <summary>Enumerates a copy, so rows may be added while it is held; Reset works.</summary>
        public IEnumerator GetEnumerator()
        {
            return m_Items.ToArray().GetEnumerator();
        }

        internal void Add(PropertyGridItem Item)
        {
            m_Items.Add(Item);
            m_Nodes.Add(Item.Node);
            Item.ApplyExpanded();
            if (m_Owner != null) m_Owner.ApplyExpanded();
        }

        internal PropertyGridItem FindItem(string Caption)
        {
            foreach (PropertyGridItem aItem in m_Items)
            {
                if (aItem.Caption == Caption) return aItem;
                PropertyGridItem aFound = aItem.Childs.FindItem(Caption);
                if (aFound != null) return aFound;
            }
            return null;
        }
    }

    /// <summary>The choices of a combo item: their captions (the data objects are not kept).</summary>
    public class PropertyGridItemConstraints
    {
        private List<string> m_Captions = new List<string>();

        public void Add(string Caption, object Data)
        {
            m_Captions.Add(Caption);
        }

        internal int Count
        {
            get { return m_Captions.Count; }
        }

        internal bool Contains(string Caption)
        {
            return m_Captions.Contains(Caption);
        }

        internal string[] Captions
        {
            get { return m_Captions.ToArray(); }
        }
    }
}
