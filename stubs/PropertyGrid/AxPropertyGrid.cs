// Stand-in for the property-grid ActiveX's Windows Forms wrapper (AxXtremePropertyGrid): a tree of categories and items with a value editor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XtremePropertyGrid;

namespace AxXtremePropertyGrid
{
    public delegate void _DPropertyGridEvents_ValueChangedEventHandler(object sender, _DPropertyGridEvents_ValueChangedEvent e);

    public delegate void _DPropertyGridEvents_InplaceButtonDownEventHandler(object sender, _DPropertyGridEvents_InplaceButtonDownEvent e);

    public class _DPropertyGridEvents_ValueChangedEvent
    {
        public PropertyGridItem item;

        public _DPropertyGridEvents_ValueChangedEvent(PropertyGridItem item)
        {
            this.item = item;
        }
    }

    public class _DPropertyGridEvents_InplaceButtonDownEvent
    {
        public PropertyGridItem item;

        public _DPropertyGridEvents_InplaceButtonDownEvent(PropertyGridItem item)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// The grid: categories and their items in a tree ("caption: value"); below it the selected
    /// item's description, a value box (text, number, or a choice from the item's constraints) and
    /// the in-place button. A typed or chosen value is set on the item and ValueChanged is raised;
    /// the button raises InplaceButtonDown (a colour item opens a colour dialog instead).
    /// </summary>
    public class AxPropertyGrid : UserControl, ISupportInitialize
    {
        private TreeView m_Tree;
        private Panel m_EditPanel;
        private Label m_DescriptionLabel;
        private ComboBox m_ValueBox;
        private Button m_InplaceButton;
        private PropertyGridItems m_Categories;
        private PropertyGridItem m_EditItem;

        public event _DPropertyGridEvents_ValueChangedEventHandler ValueChanged;
        public event _DPropertyGridEvents_InplaceButtonDownEventHandler InplaceButtonDown;

        public AxPropertyGrid()
        {
            m_Tree = new TreeView();
            m_Tree.Dock = DockStyle.Fill;
            m_Tree.HideSelection = false;
            m_Tree.AfterSelect += new TreeViewEventHandler(m_Tree_AfterSelect);

            m_ValueBox = new ComboBox();
            m_ValueBox.Dock = DockStyle.Fill;
            m_ValueBox.SelectionChangeCommitted += new EventHandler(m_ValueBox_SelectionChangeCommitted);
            m_ValueBox.KeyDown += new KeyEventHandler(m_ValueBox_KeyDown);
            m_ValueBox.Leave += new EventHandler(m_ValueBox_Leave);

            m_InplaceButton = new Button();
            m_InplaceButton.Dock = DockStyle.Right;
            m_InplaceButton.Width = 28;
            m_InplaceButton.Text = "...";
            m_InplaceButton.Click += new EventHandler(m_InplaceButton_Click);

            m_DescriptionLabel = new Label();
            m_DescriptionLabel.Dock = DockStyle.Top;
            m_DescriptionLabel.Height = 20;

            m_EditPanel = new Panel();
            m_EditPanel.Dock = DockStyle.Bottom;
            m_EditPanel.Height = 46;
            m_EditPanel.Controls.Add(m_ValueBox);
            m_EditPanel.Controls.Add(m_InplaceButton);
            m_EditPanel.Controls.Add(m_DescriptionLabel);

            this.Controls.Add(m_Tree);
            this.Controls.Add(m_EditPanel);

            m_Categories = new PropertyGridItems(null, m_Tree.Nodes);
            ShowItemInEditor(null);
        }

        /// <summary>The ActiveX's saved state from the form's resources; ignored.</summary>
        public AxHost.State OcxState
        {
            set { }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public PropertyGridItems Categories
        {
            get { return m_Categories; }
        }

        public PropertyGridItem AddCategory(string Caption)
        {
            if (m_EditItem != null && m_EditItem.IsRemoved) ShowItemInEditor(null);
            PropertyGridItem aCategory = new PropertyGridItem(this, null, true, PropertyItemType.PropertyItemString, Caption, "");
            m_Categories.Add(aCategory);
            return aCategory;
        }

        /// <summary>The first item (depth first) with this caption, or null.</summary>
        public PropertyGridItem FindItem(string Caption)
        {
            return m_Categories.FindItem(Caption);
        }

        /// <summary>Raised by the value box after the new value is set on the item.</summary>
        public void RaiseOnValueChanged(object sender, _DPropertyGridEvents_ValueChangedEvent e)
        {
            if (ValueChanged != null) ValueChanged(sender, e);
        }

        /// <summary>Raised by the in-place button.</summary>
        public void RaiseOnInplaceButtonDown(object sender, _DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            if (InplaceButtonDown != null) InplaceButtonDown(sender, e);
        }

        /// <summary>An item's value or state changed (by code or by the editor): the editor follows it.</summary>
        internal void OnItemUpdated(PropertyGridItem Item)
        {
            if (Item == m_EditItem) ShowItemInEditor(Item);
        }

        private void ShowItemInEditor(PropertyGridItem Item)
        {
            m_EditItem = Item;
            m_ValueBox.Items.Clear();
            if (Item == null)
            {
                m_DescriptionLabel.Text = "";
                m_ValueBox.DropDownStyle = ComboBoxStyle.DropDown;
                m_ValueBox.Text = "";
                m_ValueBox.Enabled = false;
                m_InplaceButton.Enabled = false;
                return;
            }

            m_DescriptionLabel.Text = Item.Description == "" ? Item.Caption : Item.Caption + ": " + Item.Description;
            bool bChoiceOnly = Item.Constraints.Count > 0 && !Item.ConstraintEdit;
            m_ValueBox.DropDownStyle = bChoiceOnly ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            m_ValueBox.Items.AddRange(Item.Constraints.Captions);
            if (bChoiceOnly) m_ValueBox.SelectedIndex = m_ValueBox.Items.IndexOf(Item.ValueText);
            else m_ValueBox.Text = Item.IsCategory ? "" : Item.ValueText;

            bool bTextType = Item.Type != PropertyItemType.PropertyItemColor && Item.Type != PropertyItemType.PropertyItemFont;
            m_ValueBox.Enabled = !Item.IsCategory && !Item.ReadOnly && bTextType;
            m_InplaceButton.Enabled = !Item.ReadOnly &&
                ((Item.Flags & PropertyItemFlags.ItemHasExpandButton) != 0 || Item.Type == PropertyItemType.PropertyItemColor);
        }

        /// <summary>Sets the typed or chosen text on the edited item and raises ValueChanged; text that does not fit is undone.</summary>
        private void CommitEditorText(string Text)
        {
            PropertyGridItem aItem = m_EditItem;
            if (aItem == null || aItem.IsRemoved || !m_ValueBox.Enabled) return;
            if (Text == aItem.ValueText) return;

            object objValue;
            if (!aItem.TryParseText(Text, out objValue))
            {
                ShowItemInEditor(aItem);
                return;
            }
            aItem.Value = objValue;
            RaiseOnValueChanged(this, new _DPropertyGridEvents_ValueChangedEvent(aItem));
        }

        private void m_Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowItemInEditor(e.Node == null ? null : (PropertyGridItem)e.Node.Tag);
        }

        private void m_ValueBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (m_ValueBox.SelectedItem != null) CommitEditorText(m_ValueBox.SelectedItem.ToString());
        }

        private void m_ValueBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) CommitEditorText(m_ValueBox.Text);
        }

        private void m_ValueBox_Leave(object sender, EventArgs e)
        {
            CommitEditorText(m_ValueBox.Text);
        }

        private void m_InplaceButton_Click(object sender, EventArgs e)
        {
            PropertyGridItem aItem = m_EditItem;
            if (aItem == null || aItem.IsRemoved) return;
            if (aItem.Type == PropertyItemType.PropertyItemColor)
            {
                // The colour value is an OLE colour (0x00BBGGRR), as IColor.RGB gives it.
                ColorDialog dlgColor = new ColorDialog();
                dlgColor.Color = ColorTranslator.FromOle((int)aItem.Value);
                if (dlgColor.ShowDialog(this) != DialogResult.OK) return;
                aItem.Value = ColorTranslator.ToOle(dlgColor.Color);
                RaiseOnValueChanged(this, new _DPropertyGridEvents_ValueChangedEvent(aItem));
            }
            else
                RaiseOnInplaceButtonDown(this, new _DPropertyGridEvents_InplaceButtonDownEvent(aItem));
        }
    }
}
