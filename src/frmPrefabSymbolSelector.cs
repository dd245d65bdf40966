/*
 * Shows a modal picker of prefabricated ArcGIS symbols that fit one layer geometry type.
 * SelectPrefabSymbol checks the type and opens the form. On Load the form fetches an
 * XMLAOSymbolInfoCollection from XMLSymbolUtil for that type. It then renders every symbol through
 * the hidden picTemp into two image lists, fills the list view, and groups the items by their type
 * column. Click, double-click and OK store the chosen symbol in m_pSelectedSymbol, which the
 * static entry point returns only when the dialog ends with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// Non-generic wrapper over an ArrayList, so every typed access casts; lookups by name and by
    /// fields compare upper-cased strings, so they ignore case.
    /// </summary>
    public class XMLAOSymbolInfoCollection : System.Collections.ICollection
    {
        /// <summary>
        /// Insertion order is the order used by the integer indexer, by enumeration and by the list
        /// view built from it.
        /// </summary>
        private System.Collections.ArrayList m_AOSymbolInfoArray = new System.Collections.ArrayList();
        public string CollectionName;
        /// <summary>
        /// The getter returns null instead of throwing for an index outside 0..Count-1, e.g. index
        /// 3 on a count of 3. The setter throws for the same index, so it can replace elements but
        /// never append.
        /// </summary>
        public IXVOTEC.MSRP.MapLayerManagerLib.XMLAOSymbolInfo this[System.Int32 index]
        {
            get
            {

                try
                {
                    if (index >= m_AOSymbolInfoArray.Count || index < 0)
                        return null;
                    return (XMLAOSymbolInfo)m_AOSymbolInfoArray[index];
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                if (index >= m_AOSymbolInfoArray.Count || index < 0)
                    throw new System.Exception("索引超过范围");
                m_AOSymbolInfoArray[index] = value;
            }
        }
        /// <summary>
        /// Returns the first element whose name matches ignoring case, or null. Any exception, such
        /// as a null SymbolName or an element with a null name, is swallowed, so the search stops
        /// there and returns null even if a later element would match.
        /// </summary>
        public IXVOTEC.MSRP.MapLayerManagerLib.XMLAOSymbolInfo this[String SymbolName]
        {
            get
            {
                try
                {
                    for (int i = 0; i < m_AOSymbolInfoArray.Count; i++)
                    {
                        IXVOTEC.MSRP.MapLayerManagerLib.XMLAOSymbolInfo curAOSymbolInfo = (XMLAOSymbolInfo)m_AOSymbolInfoArray[i];
                        if (curAOSymbolInfo.XMLSymbolName.ToUpper() == SymbolName.ToUpper())
                            return curAOSymbolInfo;
                    }
                    return null;
                }
                catch
                {
                    return null;
                }
               
            }
        }
        #region ICollection 成员

        public void CopyTo(System.Array array, int index)
        {
            m_AOSymbolInfoArray.CopyTo(array, index);
        }

        public int Count
        {
            get { return m_AOSymbolInfoArray.Count; }
        }

        /// <summary>
        /// The collection does no locking; SyncRoot is the collection itself for callers that lock
        /// externally.
        /// </summary>
        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        #endregion
        #region IEnumerable 成员
        //返回本类型的迭代器枚举数
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumerates the backing ArrayList directly, so changing the collection during a
            // foreach makes the enumerator throw.
            return m_AOSymbolInfoArray.GetEnumerator();
        }

        #endregion

        public void Add(IXVOTEC.MSRP.MapLayerManagerLib.XMLAOSymbolInfo AOSymbolInfo)
        {
            m_AOSymbolInfoArray.Add(AOSymbolInfo);
        }

        /// <summary>
        /// ArrayList.Remove compares with Equals and does nothing when the element is absent. The
        /// catch only rewraps other failures.
        /// </summary>
        public void Remove(IXVOTEC.MSRP.MapLayerManagerLib.XMLAOSymbolInfo AOSymbolInfo)
        {
            try
            {
                m_AOSymbolInfoArray.Remove(AOSymbolInfo);
            }
            catch
            {
                throw new System.Exception("指定的元素不存在");
            }
            
        }

        /// <summary>
        /// An out-of-range index raises ArgumentOutOfRangeException inside ArrayList, which is
        /// replaced by a general Exception carrying only this message.
        /// </summary>
        public void RemoveAt(Int32 index)
        {
            try
            {
                m_AOSymbolInfoArray.RemoveAt(index);
            }
            catch
            {
                throw new System.Exception("指定的索引不存在");
            }
        }

        public void Clear()
        {
            m_AOSymbolInfoArray.Clear();
        }

        /// <summary>
        /// Matches by value on category, name and type, ignoring case, not by reference. Returns
        /// the first such index, and -1 when there is no match or any compared field is null.
        /// </summary>
        public int IndexOf(IXVOTEC.MSRP.MapLayerManagerLib.XMLAOSymbolInfo AOSymbolInfo)
        {
            try
            {
                for (int i = 0; i < m_AOSymbolInfoArray.Count; i++)
                {
                    IXVOTEC.MSRP.MapLayerManagerLib.XMLAOSymbolInfo curAOSymbolInfo = (XMLAOSymbolInfo)m_AOSymbolInfoArray[i];
                    if (curAOSymbolInfo.XMLSymbolCategory.ToUpper() == AOSymbolInfo.XMLSymbolCategory.ToUpper() &&
                        curAOSymbolInfo.XMLSymbolName.ToUpper() == AOSymbolInfo.XMLSymbolName.ToUpper() &&
                        curAOSymbolInfo.XMLSymbolType.ToUpper() == AOSymbolInfo.XMLSymbolType.ToUpper())
                        return i;
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Unlike IndexOf, this delegates to ArrayList.Contains, which uses Equals instead of the
        /// three-field comparison.
        /// </summary>
        public bool Contains(IXVOTEC.MSRP.MapLayerManagerLib.XMLAOSymbolInfo AOSymbolInfo)
        {
            return m_AOSymbolInfoArray.Contains(AOSymbolInfo);
        }

        /// <summary>
        /// Category is compared first and the &amp;&amp; short-circuits, so a null category
        /// argument returns false without reading names. There is no catch here: a null name
        /// argument, or a null name or category in an element reached, throws
        /// NullReferenceException.
        /// </summary>
        public bool Contains(string XMLSymbolCategory, string XMLSymbolName)
        {
            string upperCategory = XMLSymbolCategory == null ? null : XMLSymbolCategory.ToUpper();
            foreach (XMLAOSymbolInfo curAOSymbolInfo in m_AOSymbolInfoArray)
            {
                if (curAOSymbolInfo.XMLSymbolCategory.ToUpper() == upperCategory && curAOSymbolInfo.XMLSymbolName.ToUpper() == XMLSymbolName.ToUpper() )
                    return true;
            }
            return false;
        }
    }
    public partial class frmPrefabSymbolSelector : Form
    {
        /// <summary>
        /// Set once in the constructor and passed to the symbol loader on Load.
        /// </summary>
        private ESRI.ArcGIS.Geometry.esriGeometryType m_LayerShapeGeoType;
        /// <summary>
        /// Only point, polyline and polygon are accepted. Other types throw, and the catch shows
        /// the message in a warning box and returns null. Null is also returned when the dialog
        /// closes with anything but OK.
        /// </summary>
        public static ISymbol SelectPrefabSymbol(ESRI.ArcGIS.Geometry.esriGeometryType LayerShapeGeoType)
        {
            
            try
            {
                if (LayerShapeGeoType != esriGeometryType.esriGeometryPoint && LayerShapeGeoType != esriGeometryType.esriGeometryPolyline && LayerShapeGeoType != esriGeometryType.esriGeometryPolygon)
                    throw new System.Exception("所选择的符号适应图层参数类型错误");
                frmPrefabSymbolSelector frmSymbolSelect = new frmPrefabSymbolSelector(LayerShapeGeoType);
                if (frmSymbolSelect.ShowDialog() == DialogResult.OK)
                    return frmSymbolSelect.SelectedSymbol;
                else
                    return null;
            }
            catch (System.Exception excep)
            {
                MessageBox.Show(excep.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds the symbol last clicked, double-clicked or selected at OK; callers of SelectPrefabSymbol receive
        /// it only when the dialog ends with OK.
        /// </summary>
        private ISymbol m_pSelectedSymbol = null;
        public ISymbol SelectedSymbol
        {
            get { return m_pSelectedSymbol; }
        }
        private XMLAOSymbolInfoCollection m_XMLSymbolInfoColl = null;
        
        /// <summary>
        /// Private, so instances come only from SelectPrefabSymbol after the geometry type has been
        /// checked.
        /// </summary>
        private frmPrefabSymbolSelector(ESRI.ArcGIS.Geometry.esriGeometryType LayerShapeGeoType)
		{
			InitializeComponent();
            m_LayerShapeGeoType = LayerShapeGeoType;
		}

        /// <summary>
        /// The false argument leaves out the update-time subitem, because this form defines only
        /// three columns.
        /// </summary>
        private void frmPrefabSymbolSelector_Load(object sender, EventArgs e)
        {
            //在线符号库装载预制符号
            m_XMLSymbolInfoColl = XMLSymbolUtil.LoadXMLAOSymbolInfoCollectFromDB((short)0, m_LayerShapeGeoType);
            
            LoadSymbolInfoCollectToListView(m_XMLSymbolInfoColl, this.lvwSymbolInfo, this.imgListLargeIcon, this.imgListSmallIcon,false);
        }
        /// <summary>
        /// Rebuilds the view from scratch: it clears items and both image lists and reattaches the
        /// lists. For each symbol it stores one drawing under the key "S"+i in both lists, e.g. the
        /// third symbol gets "S2", and the item refers to that key. Any exception returns false and
        /// leaves the items added so far; Load ignores the result.
        /// </summary>
        private bool LoadSymbolInfoCollectToListView(XMLAOSymbolInfoCollection CurAOSymbolInfoCollection, ListView lvwDestSymbolInfo, ImageList imgListLargeIcon, ImageList imgListSmallIcon,bool LoadUpdateTime)
        {
            try
            {
                lvwDestSymbolInfo.Items.Clear();
                imgListLargeIcon.Images.Clear();
                imgListSmallIcon.Images.Clear();
                lvwDestSymbolInfo.LargeImageList = imgListLargeIcon;
                lvwDestSymbolInfo.SmallImageList = imgListSmallIcon;
                for (int i = 0; i < CurAOSymbolInfoCollection.Count; i++)
                {
                    XMLAOSymbolInfo curXMLAOSymbolInfo = CurAOSymbolInfoCollection[i];
                    // picTemp is shared scratch space, so its image must be copied into the lists
                    // before the next symbol is drawn over it.
                    MapLayerAOUtil.DrawSymbolToPic(this.picTemp, curXMLAOSymbolInfo.XMLSymbolObject);
                    imgListSmallIcon.Images.Add("S" + i.ToString(), this.picTemp.Image);
                    imgListLargeIcon.Images.Add("S" + i.ToString(), this.picTemp.Image);
                    ListViewItem curListViewItem = lvwDestSymbolInfo.Items.Add(curXMLAOSymbolInfo.XMLSymbolName, "S" + i.ToString());
                    curListViewItem.SubItems.Add(curXMLAOSymbolInfo.XMLSymbolCategory);
                    curListViewItem.SubItems.Add(MapLayerAOUtil.GetSymbolChsTypeName(curXMLAOSymbolInfo.XMLSymbolType));
                    curListViewItem.Tag = curXMLAOSymbolInfo;
                    if (LoadUpdateTime)
                        curListViewItem.SubItems.Add(curXMLAOSymbolInfo.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                //分类符号
                SetSymbolGroup(lvwDestSymbolInfo, 2);
                // The view follows whichever toolbar button is checked and falls back to Details
                // when neither icon button is checked.
                if (this.tsbLargeIcon.Checked)
                    lvwDestSymbolInfo.View = View.LargeIcon;
                else if (this.tsbSmallIcon.Checked)
                    lvwDestSymbolInfo.View = View.SmallIcon;
                else
                    lvwDestSymbolInfo.View = View.Details;
                lvwDestSymbolInfo.Refresh();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Groups items by the text of the given subitem; index 2 here is the type name. The
        /// SortedList only detects duplicate names, so groups are added in the order first met, not
        /// sorted. Errors are swallowed, leaving the remaining items ungrouped.
        /// </summary>
        public static void SetSymbolGroup(ListView lvwDestSymbolInfo,int GroupByItemIndex)
        {
            try
            {
                lvwDestSymbolInfo.Groups.Clear();
                SortedList<string, ListViewGroup> curGroup = new SortedList<string, ListViewGroup>();
                foreach(ListViewItem curItem in lvwDestSymbolInfo.Items)
                {
                    string curGroupName=curItem.SubItems[GroupByItemIndex].Text;
                    ListViewGroup curListViewGroup=null;
                    if (!curGroup.ContainsKey(curGroupName))
                    {
                        curListViewGroup = new ListViewGroup(curGroupName);
                        curGroup.Add(curGroupName, curListViewGroup);
                        lvwDestSymbolInfo.Groups.Add(curListViewGroup);
                    }
                    else
                        curListViewGroup=curGroup[curGroupName];
                    curItem.Group=curListViewGroup;
                }
            }
            catch(System.Exception)
            {
            }
        }

        /// <summary>
        /// The three buttons act as a radio group: CheckOnClick toggles the clicked one and each
        /// handler unchecks the other two. Clicking an already checked button unchecks it, leaving
        /// none checked while the view stays unchanged.
        /// </summary>
        private void tsbLargeIcon_Click(object sender, EventArgs e)
        {
            lvwSymbolInfo.View = View.LargeIcon;
            this.tsbSmallIcon.Checked = false;
            this.tsbDetails.Checked = false;
        }

        private void tsbSmallIcon_Click(object sender, EventArgs e)
        {
            lvwSymbolInfo.View = View.SmallIcon;
            this.tsbLargeIcon.Checked = false;
            this.tsbDetails.Checked = false;
        }

        private void tsbDetails_Click(object sender, EventArgs e)
        {
            lvwSymbolInfo.View = View.Details;
            this.tsbLargeIcon.Checked = false;
            this.tsbSmallIcon.Checked = false;
        }

        /// <summary>
        /// A click stores the item's symbol and enables OK. An item without a symbol clears the
        /// stored symbol but leaves OK enabled if an earlier click enabled it.
        /// </summary>
        private void lvwSymbolInfo_Click(object sender, EventArgs e)
        {
            if (this.lvwSymbolInfo.SelectedItems.Count == 0)
                return;
            ListViewItem curListViewItem = this.lvwSymbolInfo.SelectedItems[0];
            if (curListViewItem.Tag == null)
                return;
            XMLAOSymbolInfo curXMLAoSymbolInfo = (XMLAOSymbolInfo)curListViewItem.Tag;
            if (curXMLAoSymbolInfo.XMLSymbolObject!=null)
            {
                this.m_pSelectedSymbol = curXMLAoSymbolInfo.XMLSymbolObject;
                this.btnOK.Enabled = true;
            }
            else
                this.m_pSelectedSymbol = null;
        }
        /// <summary>
        /// OK reads the current selection again instead of relying on the last click. With nothing
        /// selected the dialog ends as Cancel. Setting DialogResult on a modal form closes it, so
        /// the caller can still receive OK with a null symbol when the item has none.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.lvwSymbolInfo.SelectedItems.Count == 0)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                XMLAOSymbolInfo curXMLAoSymbolInfo = this.lvwSymbolInfo.SelectedItems[0].Tag as XMLAOSymbolInfo;
                this.m_pSelectedSymbol = curXMLAoSymbolInfo == null ? null : curXMLAoSymbolInfo.XMLSymbolObject;
                this.DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// DialogResult is set before Close so ShowDialog reports Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// A double-click ends the dialog at once: OK with the item's symbol, or Cancel when the
        /// item has none.
        /// </summary>
        private void lvwSymbolInfo_DoubleClick(object sender, EventArgs e)
        {
            if (this.lvwSymbolInfo.SelectedItems.Count == 0)
                return;
            ListViewItem curListViewItem = this.lvwSymbolInfo.SelectedItems[0];
            if (curListViewItem.Tag == null)
                return;
            XMLAOSymbolInfo curXMLAoSymbolInfo = (XMLAOSymbolInfo)curListViewItem.Tag;
            if (curXMLAoSymbolInfo.XMLSymbolObject != null)
            {
                this.m_pSelectedSymbol = curXMLAoSymbolInfo.XMLSymbolObject;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.m_pSelectedSymbol = null;
                this.DialogResult = DialogResult.Cancel;
            }
            this.Close();
        }
       
    }
}
