/*
 * Shows a dialog for reordering map layers and writes the chosen order back into the layer
 * dictionary passed to the constructor. The constructor fixes the mode: base layers (values are
 * MapBaseLayerInfo) or user layers (values are MapUserLayerInfo). On Load, LoadLayerInfoToListView
 * fills the list with the visible layers and sorts it by stored show order through
 * ListViewItemComparer. It then renumbers column 0 to 0..n-1. The move buttons and matching
 * context-menu items write a temporary sort number into column 0 and re-insert the row.
 * UpdateLayerOrder then renumbers the rows, and UpdateUICtrlStatusByListView enables only the
 * moves that are possible. Only OK calls SaveAllLayerOrderInfo, which gives each listed layer its
 * row index as LayerShowOrder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;
using System.Data.OleDb;
using System.Windows.Forms;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 常用图层显示顺序设置界面
    /// </summary>
    public partial class frmLayerOrderSetting : Form
    {
        /// <summary>
        /// 用于存储当前用户的图层显示顺序设置信息，
        /// 注意：视图配置文件不存储图层自身相关信息，仅存储图层显示控制信息，
        /// 反映的是图层CustomName到图层ui参数配置信息的对应关系
        /// </summary>
        private string m_UserLoginID = "";
        /// <summary>
        /// Maps a layer key to its settings object; the mode flag decides which type the values are
        /// cast to. It is read at load and written on OK.
        /// </summary>
        private ListDictionary m_LayerSettingDict = null;

        /// <summary>
        /// 标识设定图层清单是基础图层清单还是辅助图层清单
        /// </summary>
        private bool m_IsBaseLayerSetting = false;
        /// <summary>
        /// 图层显示顺序是否有更新
        /// </summary>
        private bool m_LayerOrderUpdate = false;

        /// <summary>
        /// Custom name of the row to preselect, compared case-insensitively; an empty value matches
        /// no layer, so the first row is selected instead.
        /// </summary>
        private string m_SelectLayerCustomName = "";

        /// <summary>
        /// 构造函数：基础图层设置(全局)
        /// </summary>
        /// <param name="BaseLayerSettingDict"></param>
        public frmLayerOrderSetting(ListDictionary BaseLayerSettingDict)
        {
            this.InitializeComponent();

            //当前编辑的是基础图层设置参数
            this.m_IsBaseLayerSetting = true;
            // The dictionary is kept by reference and only read until OK is pressed; m_UserLoginID
            // appears only in error messages.
            this.m_LayerSettingDict = BaseLayerSettingDict;

            //注意：视图配置文件不存储图层自身相关信息，仅存储图层显示控制信息，
            //反映的是图层CustomName到图层ui参数配置信息的对应关系
            this.m_UserLoginID = "default".ToLower();
        }

        /// <summary>
        /// 构造函数：基础图层设置(全局)
        /// </summary>
        /// <param name="BaseLayerSettingDict"></param>
        public frmLayerOrderSetting(ListDictionary BaseLayerSettingDict, string SelectLayerCustomName)
        {
            this.InitializeComponent();

            //当前编辑的是基础图层设置参数
            this.m_IsBaseLayerSetting = true;
            this.m_LayerSettingDict = BaseLayerSettingDict;

            //注意：视图配置文件不存储图层自身相关信息，仅存储图层显示控制信息，
            //反映的是图层CustomName到图层ui参数配置信息的对应关系
            this.m_UserLoginID = "default".ToLower();
            // Same as the single-argument constructor, but with a layer to preselect on load.
            this.m_SelectLayerCustomName = SelectLayerCustomName;
        }

        /// <summary>
        /// 构造函数：用户图层设置
        /// </summary>
        /// <param name="UserLoginID"></param>
        /// <param name="UserLayerSettingDict"></param>
        public frmLayerOrderSetting(string UserLoginID, ListDictionary UserLayerSettingDict)
        {
            this.InitializeComponent();

            //当前编辑的是用户图层设置参数
            this.m_IsBaseLayerSetting = false;
            this.m_LayerSettingDict = UserLayerSettingDict;

            //注意：视图配置文件不存储图层自身相关信息，仅存储图层显示控制信息，
            //反映的是图层CustomName到图层ui参数配置信息的对应关系
            this.m_UserLoginID = UserLoginID.ToUpper();
        }

        /// <summary>
        ///构造函数：用户图层设置
        /// </summary>
        public frmLayerOrderSetting(string UserLoginID, ListDictionary UserLayerSettingDict, string SelectLayerCustomName)
        {
            this.InitializeComponent();

            //当前编辑的是用户图层设置参数
            this.m_IsBaseLayerSetting = false;
            this.m_LayerSettingDict = UserLayerSettingDict;

            //注意：视图配置文件不存储图层自身相关信息，仅存储图层显示控制信息，
            //反映的是图层CustomName到图层ui参数配置信息的对应关系
            this.m_UserLoginID = UserLoginID.ToUpper();
            this.m_SelectLayerCustomName = SelectLayerCustomName;
        }

        private bool LoadLayerInfoToListView()
        {
            try
            {
                //清空视图图层列表
                this.lvwLayerInfo.Items.Clear();

                //设置显示图片集合
                this.lvwLayerInfo.SmallImageList = MapLayerDBUtil.LayerImageList;

                // ListDictionary enumerates in insertion order, which sets the row order before
                // the sort below.
                IEnumerator LayerNameEnumerator = this.m_LayerSettingDict.Keys.GetEnumerator();
                if (m_IsBaseLayerSetting)
                {
                    while (LayerNameEnumerator.MoveNext())
                    {
                        //图层设置-字典键
                        String DictKeyString = (String)LayerNameEnumerator.Current;

                        //基础图层对象
                        MapBaseLayerInfo BaseLayerInfo = (MapBaseLayerInfo)this.m_LayerSettingDict[DictKeyString];
                        // Layers with LayerShowUIControl false get no row, so saving leaves their
                        // stored order unchanged.
                        if (BaseLayerInfo.LayerShowUIControl)
                        {
                            //添加listViewItem到ui listView中
                            ListViewItem LayerInfoItem =
                            this.lvwLayerInfo.Items.Add(BaseLayerInfo.LayerShowOrder.ToString());

                            //显示图层图像
                            IXVOTEC.MSRP.MapLayerManagerLib.MapLayerDBUtil.SetLayerNodeImage(IXVOTEC.MSRP.MapLayerManagerLib.MapLayerDBUtil.LayerImageList, LayerInfoItem, BaseLayerInfo.LayerFeatureType, BaseLayerInfo.LayerShapeType);

                            //设置名称...
                            LayerInfoItem.Name = BaseLayerInfo.LayerShowOrder.ToString();
                            // The dictionary key is kept in Tag so SaveAllLayerOrderInfo can find
                            // this entry again.
                            LayerInfoItem.Tag = DictKeyString;
                            LayerInfoItem.SubItems.Add(BaseLayerInfo.LayerChName);
                            LayerInfoItem.SubItems.Add(BaseLayerInfo.LayerCustomName);

                            if (BaseLayerInfo.LayerCustomName.ToUpper() == m_SelectLayerCustomName.ToUpper())
                            {
                                LayerInfoItem.Selected = true;
                                this.lvwLayerInfo.TopItem = LayerInfoItem;
                            }
                        }
                    }
                }
                else
                {
                    // A duplicate coal seam code makes Add throw; the catch below then fails the
                    // whole load and OK is disabled.
                    Dictionary<string, string> CodeDict = new Dictionary<string, string>();
                    foreach (CoalSeamInfo csi in ZipClassName.CurMineCoalSeamInfo)
                        CodeDict.Add(csi.CoalSeamCode, csi.CoalSeamName);

                    while (LayerNameEnumerator.MoveNext())
                    {
                        //图层唯一标示序列号
                        String DictKeyString = (String)LayerNameEnumerator.Current;

                        //图层对象
                        MapUserLayerInfo LayerInfo = (MapUserLayerInfo)this.m_LayerSettingDict[DictKeyString];
                        if (LayerInfo.LayermShowUIControl)
                        {
                            //唯一
                            string onlyString = LayerInfo.LayerCustomName + "_"
                                + Convert.ToInt32(LayerInfo.IsPublic).ToString();
                            //防止重复
                            bool ishave = false;
                            // Skips a layer whose name-plus-public key already has a row, so each
                            // such pair is listed once.
                            for (int i = 0; i < lvwLayerInfo.Items.Count; i++)
                            {
                                if (lvwLayerInfo.Items[i].Tag.ToString() == onlyString)
                                {
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                //添加listViewItem到ui listView中
                                ListViewItem LayerInfoItem =
                                this.lvwLayerInfo.Items.Add(LayerInfo.LayerShowOrder.ToString());

                                //设置名称...
                                LayerInfoItem.Name = LayerInfo.LayerShowOrder.ToString();
                                LayerInfoItem.Tag = onlyString;

                                //显示图层图像
                                IXVOTEC.MSRP.MapLayerManagerLib.MapLayerDBUtil.SetLayerNodeImage(IXVOTEC.MSRP.MapLayerManagerLib.MapLayerDBUtil.LayerImageList, LayerInfoItem, LayerInfo.LayerFeatureType, LayerInfo.LayerShapeType);

                                //根据煤层编码设置显示的中文名称;
                                string LayerCoalSeamCode = ZipClassName.GetLayerCoalSeamCode(LayerInfo.LayerEnName);
                                // For a code other than "00", the Chinese name is shortened by the
                                // coal seam name's length minus one.
                                if (LayerCoalSeamCode != "00")
                                {
                                    // A code that is not in CodeDict throws KeyNotFoundException,
                                    // which is caught below and fails the load.
                                    string LayerCoalSeamName = CodeDict[LayerCoalSeamCode];
                                    // For example, a coal seam name of 3 characters drops the
                                    // first 2 characters of LayerChName.
                                    string CoalSeamBaseCHName = LayerInfo.LayerChName.Substring(LayerCoalSeamName.Length - 1);
                                    LayerInfoItem.SubItems.Add(CoalSeamBaseCHName);
                                }
                                else
                                    LayerInfoItem.SubItems.Add(LayerInfo.LayerChName);

                                LayerInfoItem.SubItems.Add(LayerInfo.LayerCustomName);

                                if (LayerInfo.LayerCustomName.ToUpper() == m_SelectLayerCustomName.ToUpper())
                                {
                                    LayerInfoItem.Selected = true;
                                    this.lvwLayerInfo.TopItem = LayerInfoItem;
                                }
                            }
                        }
                    }
                }
                // Sorts by column 0 as a decimal, so stored orders 2, 10 and 1 become 1, 2, 10
                // rather than the text order 1, 10, 2.
                this.lvwLayerInfo.ListViewItemSorter = new ListViewItemComparer(0);
                this.lvwLayerInfo.Sorting = SortOrder.Ascending;
                this.lvwLayerInfo.Sort();
                // Column 0 then holds the row position, from which the move buttons compute keys.
                this.UpdateLayerOrder();

                // Falls back to the first row when no layer matched m_SelectLayerCustomName.
                if (this.lvwLayerInfo.Items.Count > 0 && this.lvwLayerInfo.SelectedItems.Count == 0)
                    this.lvwLayerInfo.Items[0].Selected = true;

                // Sets the initial button states for whichever row ended up selected.
                this.UpdateUICtrlStatusByListView();

                return true;
            }
            catch (Exception exp)
            {
                MessageBox.Show("在加载" + m_UserLoginID + "的图层设置过程中发生错误:" + exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Load returns false, so frmLayerOrderSetting_Load disables OK.
                return false;
            }
        }

        /// <summary>
        /// 工具按钮控件状态更新
        /// </summary>
        private void UpdateUICtrlStatusByListView()
        {
            //条件
            if (this.lvwLayerInfo.SelectedItems.Count == 0)
                return;

            //设置布局刷新暂停
            this.SuspendLayout();

            // All moves are enabled first so that a state from an earlier selection does not carry
            // over; the switch then disables the impossible ones.
            this.btnMoveTop.Enabled = true;
            this.ctmItemMoveTop.Enabled = true;

            this.btnMoveUp.Enabled = true;
            this.ctmItemMoveUp.Enabled = true;

            this.btnMoveDown.Enabled = true;
            this.ctmItemMoveDown.Enabled = true;

            this.btnMoveBottom.Enabled = true;
            this.ctmItemMoveBottom.Enabled = true;

            // MultiSelect is false, so the first selected index is the only one.
            switch (this.lvwLayerInfo.SelectedIndices[0])
            {
                case 0:
                    this.btnMoveTop.Enabled = false;
                    this.ctmItemMoveTop.Enabled = false;

                    this.btnMoveUp.Enabled = false;
                    this.ctmItemMoveUp.Enabled = false;
                    // With two or more rows, the top row can still move down.
                    if (this.lvwLayerInfo.Items.Count > 1) break;
                    // A single row is both first and last, so it falls through and all four moves
                    // end up disabled.
                    goto default;
                default:
                    // The last row cannot move down or to the bottom.
                    if (this.lvwLayerInfo.SelectedIndices[0] == this.lvwLayerInfo.Items.Count - 1)
                    {
                        this.btnMoveDown.Enabled = false;
                        this.ctmItemMoveDown.Enabled = false;

                        this.btnMoveBottom.Enabled = false;
                        this.ctmItemMoveBottom.Enabled = false;
                    }
                    break;
            }

            //恢复刷新
            this.ResumeLayout();
        }

        /// <summary>
        /// 更新listView中的项目显示顺序，
        /// 注意：仅更新Item中的显示顺序；
        /// </summary>
        private void UpdateLayerOrder()
        {
            try
            {
                // Rewrites column 0 with each row's position, so fractional or out-of-range sort
                // numbers from a move become whole numbers 0..n-1 again.
                for (int index = 0; index < this.lvwLayerInfo.Items.Count; index++)
                {
                    ListViewItem item = this.lvwLayerInfo.Items[index];
                    item.Text = index.ToString();//显示序号项
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 保存图层显示顺序信息
        /// </summary>
        /// <returns>true:成功；false:失败</returns>
        private bool SaveAllLayerOrderInfo()
        {
            try
            {
                // Each row's index j becomes that layer's LayerShowOrder, and every listed layer
                // is flagged as updated, moved or not.
                if (m_IsBaseLayerSetting)
                {
                    //基础图层设置信息
                    for (int j = 0; j < this.lvwLayerInfo.Items.Count; j++)
                    {
                        ListViewItem item = this.lvwLayerInfo.Items[j];
                        string CustomNameString = item.Tag.ToString();
                        //图层设置信息
                        if (this.m_LayerSettingDict.Contains(CustomNameString))
                        {
                            MapBaseLayerInfo layerInfo = (MapBaseLayerInfo)this.m_LayerSettingDict[CustomNameString];
                            // For example, the third row from the top is saved with LayerShowOrder
                            // 2.
                            layerInfo.LayerShowOrder = (short)j;
                            layerInfo.FeldHasUpdate = true;
                        }
                    }
                }
                else
                {
                    //读取矿井煤层编码、名称
                    Dictionary<string, string> CodeDict = new Dictionary<string, string>();
                    foreach (CoalSeamInfo csi in ZipClassName.CurMineCoalSeamInfo)
                        CodeDict.Add(csi.CoalSeamCode, csi.CoalSeamName);
                    //用户图层设置信息
                    for (int j = 0; j < this.lvwLayerInfo.Items.Count; j++)
                    {
                        ListViewItem item = this.lvwLayerInfo.Items[j];
                        string onlyString = item.Tag.ToString();
                        //图层设置信息
                        if (this.m_LayerSettingDict.Contains(onlyString))
                        {
                            MapUserLayerInfo layerInfo = (MapUserLayerInfo)this.m_LayerSettingDict[onlyString];
                            layerInfo.LayerShowOrder = (short)j;
                            layerInfo.FeldHasUpdate = true;
                        }
                        else //如果直接找不到，按图层自定义名称查找
                        {
                            // Fallback: every key whose custom name equals the tag minus its
                            // two-character public suffix gets the same order j.
                            foreach (string str in this.m_LayerSettingDict.Keys)
                            {
                                string customname = ZipClassName.GetLayerCustomName(str, true);
                                // For example, tag ABC_0 gives ABC, which is matched against
                                // GetLayerCustomName for each key.
                                if (onlyString.Substring(0, onlyString.Length - 2) == customname)
                                {
                                    MapUserLayerInfo layerInfo = (MapUserLayerInfo)this.m_LayerSettingDict[str];
                                    layerInfo.LayerShowOrder = (short)j;
                                    layerInfo.FeldHasUpdate = true;
                                }
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception exp)
            {
                MessageBox.Show("在保存" + m_UserLoginID + "的图层设置过程中发生错误:" + exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        #region 自定义窗体事件

        private void frmLayerOrderSetting_Load(object sender, EventArgs e)
        {
            // When loading fails, the list may be empty or partial, so OK is disabled to prevent
            // saving it.
            if (!this.LoadLayerInfoToListView())
                this.btnOK.Enabled = false;
        }

        private void btnMoveTop_Click(object sender, EventArgs e)
        {
            // The button and the context-menu item share this handler; with nothing selected
            // nothing moves.
            if (this.lvwLayerInfo.SelectedItems.Count == 0) return;
            ListViewItem LvwSeletedItem = this.lvwLayerInfo.SelectedItems[0];
            // Column 0 is the sort key for the attached comparer, so the new position number is
            // written before the item is re-inserted; -1 sorts before the first row's 0.
            LvwSeletedItem.Text = Convert.ToString(-1);
            this.lvwLayerInfo.Items.RemoveAt(LvwSeletedItem.Index);
            // The row is removed and inserted at position 0; its -1 in column 0 keeps it first
            // under the comparer.
            this.lvwLayerInfo.Items.Insert(0, LvwSeletedItem);

            this.m_LayerOrderUpdate = true;
            // Renumbers every row 0..n-1 so that column 0 again matches the row position. Moves up
            // and down otherwise leave a number between two rows.
            this.UpdateLayerOrder();
        }

        /// <summary>
        /// Rows 0..n-1 carry their positions in column 0 before any move, which the fractional
        /// numbers below rely on.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if (this.lvwLayerInfo.SelectedItems.Count == 0) return;
            ListViewItem LvwSeletedItem = this.lvwLayerInfo.SelectedItems[0];
            int index = LvwSeletedItem.Index;
            // For example, moving up from row 3 writes 1.5, which sorts between rows 1 and 2, so
            // the row lands at 2, the same index Insert uses.
            LvwSeletedItem.Text = Convert.ToString(index - 1.5m);
            this.lvwLayerInfo.Items.RemoveAt(LvwSeletedItem.Index);
            this.lvwLayerInfo.Items.Insert(index - 1, LvwSeletedItem);

            this.m_LayerOrderUpdate = true;
            this.UpdateLayerOrder();
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            if (this.lvwLayerInfo.SelectedItems.Count == 0) return;
            ListViewItem LvwSeletedItem = this.lvwLayerInfo.SelectedItems[0];
            int index = LvwSeletedItem.Index;
            // For example, moving down from row 3 writes 4.5. After removal, the remaining numbers
            // are 0, 1, 2, 4, 5..., so the row sorts to position 4 = index + 1.
            LvwSeletedItem.Text = Convert.ToString(index + 1.5m);
            this.lvwLayerInfo.Items.RemoveAt(LvwSeletedItem.Index);
            this.lvwLayerInfo.Items.Insert(index + 1, LvwSeletedItem);

            this.m_LayerOrderUpdate = true;
            this.UpdateLayerOrder();
        }

        private void btnMoveBottom_Click(object sender, EventArgs e)
        {
            if (this.lvwLayerInfo.SelectedItems.Count == 0) return;
            ListViewItem LvwSeletedItem = this.lvwLayerInfo.SelectedItems[0];
            // Count is taken before removal and sorts after the last row's Count - 1.
            LvwSeletedItem.Text = Convert.ToString(this.lvwLayerInfo.Items.Count);
            this.lvwLayerInfo.Items.RemoveAt(LvwSeletedItem.Index);
            // Add appends the row, and its number, larger than every remaining row's, keeps it
            // last.
            this.lvwLayerInfo.Items.Add(LvwSeletedItem);

            this.m_LayerOrderUpdate = true;
            this.UpdateLayerOrder();
        }

        /// <summary>
        /// Keeps the move buttons in step with the current selection.
        /// </summary>
        private void lvwLayerInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateUICtrlStatusByListView();
        }

        private void ctmJustLayerOrder_Opening(object sender, CancelEventArgs e)
        {
            // Refreshes the menu items just before the context menu opens, so they match the
            // selected row.
            this.UpdateUICtrlStatusByListView();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The dialog closes with OK whichever value the save returns; a failure is reported
            // only by the message box inside SaveAllLayerOrderInfo.
            this.SaveAllLayerOrderInfo();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel never calls SaveAllLayerOrderInfo, so no LayerShowOrder or FeldHasUpdate
            // value is written.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion
    }

    /// <summary>
    /// 列表排序
    /// </summary>
    class ListViewItemComparer : IComparer
    {
        /// <summary>
        /// Index of the subitem whose text is parsed as a number; 0 is the item's own Text.
        /// </summary>
        private int col;
        public ListViewItemComparer()
        {
            col = 0;
        }
        public ListViewItemComparer(int column)
        {
            col = column;
        }
        public int Compare(object x, object y)
        {
            ListViewItem ItemX = (ListViewItem)x;
            ListViewItem ItemY = (ListViewItem)y;
            // Text that is not a decimal number throws here; for example, "1.5" against "2"
            // compares as less.
            decimal orderX = Convert.ToDecimal(ItemX.SubItems[col].Text);
            decimal orderY = Convert.ToDecimal(ItemY.SubItems[col].Text);
            return decimal.Compare(orderX, orderY);
        }
    }
}
