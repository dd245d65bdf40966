/*
 * Edits map layer display settings, both each user's own and the shared default ones, in a dialog
 * backed by database tables. Picking a user in the upper tree fills the layer tree and selects one
 * settings dictionary into form fields. Picking a layer fills the property grid from that layer's
 * info object, and grid edits write straight into that object and flag it as changed. The save and
 * apply buttons write every flagged entry back, and apply also re-renders the main map when the
 * logged-in user edits their own settings. Context-menu handlers copy settings between users or
 * coal seams with SQL against tables named by the global ZipClassName context, switching and
 * restoring it around each lookup; others export or import settings as XML.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using System.Xml;
using System.Xml.Serialization;

using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using XtremePropertyGrid;

using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
	/// <summary>
	/// Instances come only from the static ManLayerInfoSetting overloads, because the constructor
	/// is protected. Each overload sets the login ID, map and manager fields before showing the
	/// form. Load and every handler can therefore rely on m_UserLoginID being set, while m_pMainMap
	/// and m_CurMapLayerManager may be null depending on the overload used, and code that
	/// re-renders the map or touches the manager checks for that first.
	/// </summary>
	public class frmLayerInfoSetting:Form
	{
		/// <summary>
		/// ID of the logged-in user. Handlers compare it case-insensitively with the selected user
		/// to decide whether the apply button may be enabled and whether edits should also go into
		/// the manager's live settings list.
		/// </summary>
		private string m_UserLoginID = null;		
		/// <summary>
		/// Settings of the selected non-default user, keyed by the English layer name that the
		/// layer tree uses as node Name. The dictionary can be the manager's live list, one taken
		/// from m_LastOperateUserLayerInfoTable, one loaded from the database, or one built by the
		/// import handler. It stays null when the user has no settings yet.
		/// </summary>
		private ListDictionary m_SelectUserLayerSetting = null;
		/// <summary>
		/// Default (base) layer settings, loaded on the first visit to the default user and reused
		/// on later visits so edits made earlier in the dialog survive. Layer nodes look entries up
		/// by their Name. The importer keys entries as custom name plus _0 or _1 from IsPublic.
		/// </summary>
		private ListDictionary m_SelectBaseLayerSetting = null;
		/// <summary>
		/// Main map that apply and the copy handlers re-render. It is null when the form was opened
		/// through the overload that takes only a login ID.
		/// </summary>
		private IMap m_pMainMap = null;

		/// <summary>
		/// Layer info object shown in the grid for a non-default user. ValueChanged and
		/// InplaceButtonDown write into it directly, and it is reset to null whenever the user or
		/// the whole dictionary changes.
		/// </summary>
		private MapUserLayerInfo m_SelectUserCurMapLayerInfo = null;
		/// <summary>
		/// Layer info object shown in the grid while the default user is selected. It is the object
		/// the base-settings branches of ValueChanged and InplaceButtonDown edit.
		/// </summary>
		private MapBaseLayerInfo m_SelectBaseCurMapLayerInfo = null;
		/// <summary>
		/// Map layer manager of the calling window, or null. When the logged-in user is selected
		/// and this is set, its CurUserLayerSettingList is used as the settings dictionary itself,
		/// so grid edits reach the very objects the manager holds.
		/// </summary>
		private MapLayerManager m_CurMapLayerManager = null;
		/// <summary>
		/// Selected user's ID, taken from the user node's Name after its first character. The value
		/// "default" in any letter case switches every handler to the base settings path.
		/// </summary>
		private string m_SelectUserID = null;

		/// <summary>
		/// Region, group and mine codes of the selected user, used to build that user's layer tree.
		/// For the default user they are copied from the current ZipClassName context instead of a
		/// user record.
		/// </summary>
		private string m_SelectUserRegionCode = null;
		private string m_SelectUserGroupCode = null;
		private string m_SelectUserMineCode = null;

		/// <summary>
		/// Cache of settings dictionaries by user ID for non-default users already opened in this
		/// dialog, so going back to such a user skips the database load and keeps unsaved edits.
		/// Copy handlers reload the entries for users whose rows they overwrite, but only when the
		/// user is already cached. Keys are the raw ID strings, so lookups are case-sensitive.
		/// </summary>
		private Hashtable m_LastOperateUserLayerInfoTable = new Hashtable(17);
        private bool m_IsLoadFinished = false;

		private System.Windows.Forms.ContextMenuStrip ctxLayerInfo;
		private System.Windows.Forms.ToolStripMenuItem ctxUseCurLayerSettingToOtherOne;
		private System.Windows.Forms.ContextMenuStrip ctxUserInfo;
		private System.Windows.Forms.ToolStripMenuItem ctxUserCurUserSettingToOtherOne;
		private System.Windows.Forms.ToolStripMenuItem ctxUserCurUserSettingToOtherAll;
		private System.Windows.Forms.ToolStripMenuItem ctxUseCurLayerSettingToOtherAll;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.SplitContainer splitContainer3;
		private System.Windows.Forms.TreeView tvwUserInfo;
		private System.Windows.Forms.TreeView tvwLayerInfo;
		private System.Windows.Forms.SplitContainer splitContainer4;
		private System.Windows.Forms.Button btnApplay;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSaveExit;
		private System.Windows.Forms.Label lblOperateNotify;
		private System.Windows.Forms.ToolStripStatusLabel ssLabelCurUserName;
		private System.Windows.Forms.ToolStripStatusLabel ssLabelCurOperateUserName;
		private System.Windows.Forms.ToolStripStatusLabel ssLabelLayerName;
		private AxXtremePropertyGrid.AxPropertyGrid LayerPropGrid;
		private System.Windows.Forms.ToolStripMenuItem ctmExportLayerSetting;
		private System.Windows.Forms.ToolStripMenuItem ctmExportDefaultSetting;
		private System.Windows.Forms.ToolStripMenuItem ctmExportUserSetting;
		private System.Windows.Forms.ToolStripMenuItem ctmImportLayerSetting;
		private System.Windows.Forms.ToolStripMenuItem ctmImportUserSetting;
		private System.Windows.Forms.ToolStripMenuItem ctmImportDefaultSetting;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Runs the designer setup first, because the controls touched below do not exist before
		/// it. Save and apply start disabled and are enabled only by later grid edits, imports or
		/// copies. The status labels start blank until a user and a layer are chosen.
		/// </summary>
		protected frmLayerInfoSetting()
		{
			InitializeComponent();
			btnSaveExit.Enabled = false;
			btnApplay.Enabled = false;
            ssLabelCurUserName.Text = "";
            ssLabelCurOperateUserName.Text = "";
            ssLabelLayerName.Text = "";
		}
        #region 
		//打开图层参数设置窗体,弹出模式
		public static bool ManLayerInfoSetting(string UserLoginID)
		{
			// Opens the dialog modally with no map and no manager. Apply then cannot re-render a
			// map, and selecting the logged-in user takes the database path like any other user.
			// The method returns true only when the dialog ends with DialogResult.Yes; any other
			// close gives false.
			frmLayerInfoSetting frmLayerManage = new frmLayerInfoSetting();
			frmLayerManage.m_UserLoginID = UserLoginID;
			frmLayerManage.m_pMainMap = null;
			frmLayerManage.m_CurMapLayerManager = null;
			DialogResult dlgRect =frmLayerManage.ShowDialog();
			return (dlgRect==DialogResult.Yes);
		}

		//打开图层参数设置窗体,弹出模式
		public static bool ManLayerInfoSetting(string UserLoginID,IMap pMainMap)
		{
			// Opens the dialog modally with a main map but no manager. Apply can re-render the
			// map, but the logged-in user's settings are loaded from the database or cache rather
			// than from a live manager list. Returns true only for DialogResult.Yes.
			frmLayerInfoSetting frmLayerManage = new frmLayerInfoSetting();
			frmLayerManage.m_UserLoginID = UserLoginID;
			frmLayerManage.m_pMainMap = pMainMap;
			frmLayerManage.m_CurMapLayerManager = null;
			DialogResult dlgRect =frmLayerManage.ShowDialog();
			return (dlgRect==DialogResult.Yes);
		}

		//打开图层参数设置窗体,弹出模式
		public static bool ManLayerInfoSetting(string UserLoginID,IMap pMainMap,MapLayerManager CurMapLayerManager)
		{
			// Opens the dialog modally with both the main map and the live manager. Edits to the
			// logged-in user's own settings then act on the manager's list, and apply re-renders
			// the map from it. Returns true only for DialogResult.Yes.
			frmLayerInfoSetting frmLayerManage = new frmLayerInfoSetting();
			frmLayerManage.m_UserLoginID = UserLoginID;
			frmLayerManage.m_pMainMap = pMainMap;
			frmLayerManage.m_CurMapLayerManager = CurMapLayerManager;
			DialogResult dlgRect =frmLayerManage.ShowDialog();
			return (dlgRect==DialogResult.Yes);
		}

		//打开图层参数设置窗体,非弹出模式
		public static void ManLayerInfoSetting(string UserLoginID,IMap pMainMap,MapLayerManager CurMapLayerManager,Form MainForm)
		{
			// Shows the dialog without blocking, owned by MainForm, and returns at once. There is
			// no result value; changes reach the caller only through the shared manager list, the
			// re-rendered map and the database rows the buttons write.
			frmLayerInfoSetting frmLayerManage = new frmLayerInfoSetting();
			frmLayerManage.m_UserLoginID = UserLoginID;
			frmLayerManage.m_pMainMap = pMainMap;
			frmLayerManage.m_CurMapLayerManager = CurMapLayerManager;
            frmLayerManage.Show(MainForm);
		}
        #endregion
		/// <summary>
		/// Fills the user tree for the login ID through MapLayerDBUtil. If the helper left a node
		/// selected, the status bar names it as the logged-in user; otherwise that label stays
		/// blank. The load-finished flag is set only after the tree is built.
		/// </summary>
		private void frmLayerInfoSetting_Load(object sender, EventArgs e)
		{
			MapLayerDBUtil.LoadUserInfoToTreeView(m_UserLoginID,tvwUserInfo);
            if (tvwUserInfo.SelectedNode != null) ssLabelCurUserName.Text = "当前登录用户:" + tvwUserInfo.SelectedNode.Text;
            m_IsLoadFinished = true;
            
		}

		

		/// <summary>
		/// Reacts only to nodes whose image index is 2, which the code's own comment marks as
		/// person nodes; selecting any other node changes nothing. Reselecting the current user
		/// keeps everything as it is. Otherwise it resets the shown layer, resolves the user's
		/// codes, builds the layer tree and picks the settings dictionary from one of three
		/// sources: the base settings for the default user, the manager's live list for the
		/// logged-in user, or the cache and then the database for others. Missing settings trigger
		/// an offer to create them.
		/// </summary>
		private void tvwUserInfo_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode ParentNode = e.Node;
			switch (ParentNode.ImageIndex)
			{
				case 2://人员节点
					this.Text = ParentNode.Text + "的图层设置";
					ssLabelCurOperateUserName.Text = "当前操作用户:" + ParentNode.Text;
					ssLabelLayerName.Text = "";
					// The node Name carries a one-character prefix in front of the user ID, so
					// Substring(1) yields the ID. For example a Name of "Uabc" gives "abc", and
					// the comparison with the current ID ignores case, so "ABC" counts as the same
					// user.
					if (!String.IsNullOrEmpty(m_SelectUserID) && m_SelectUserID.ToUpper() == (ParentNode.Name).Substring(1).ToUpper())
					{
					//相同用户,不需要重新加载
					}
					else
					{
							try 
							{
								// The grid stays disabled until a layer node is picked, because no
								// layer info is current after a user switch;
								// tvwLayerInfo_AfterSelect enables it again.
								LayerPropGrid.Enabled = false;
								m_SelectUserID = ParentNode.Name.Substring(1);
								// Clearing the current user layer info makes the next layer
								// selection load fresh instead of hitting the same-layer early
								// return in tvwLayerInfo_AfterSelect. Without it a layer with the
								// same English name would keep showing the previous user's object.
								m_SelectUserCurMapLayerInfo = null;
                                if (m_SelectUserID.ToUpper() == m_UserLoginID.ToUpper()) btnApplay.Enabled = false;
                                else btnApplay.Enabled = false;
								//首先判断用户是否是默认用户,默认用户图层信息
								if (m_SelectUserID.ToLower() == "default".ToLower())
								{//读取默认图层设置表
									//加载默认图层设置
									m_SelectUserRegionCode = ZipClassName.CurRegionCode;
									m_SelectUserGroupCode = ZipClassName.GroupCode;
									m_SelectUserMineCode = ZipClassName.MineCode;
									// The overload with an out parameter both fills the tree and
									// returns the base dictionary, and runs only on the first
									// visit. Later visits rebuild only the tree and keep the
									// existing dictionary, so edits made earlier in this dialog
									// are not lost.
									if (m_SelectBaseLayerSetting == null) MapLayerDBUtil.LoadBaseLayerInfoToTreeView(tvwLayerInfo,out m_SelectBaseLayerSetting);
									else MapLayerDBUtil.LoadBaseLayerInfoToTreeView(tvwLayerInfo);
									// A null or empty base dictionary means no default settings
									// exist in the store yet. On Yes the full initial settings are
									// written with SaveAllLayerInfoInitSettingToSde and then
									// reloaded into the field; on No the field stays empty and
									// later layer selections go through the error path.
									if (m_SelectBaseLayerSetting == null || m_SelectBaseLayerSetting.Count==0)
									{
								DialogResult dlgRect = MessageBox.Show("基本图层设置还没有初始化,是否要初始化基本图层设置?" ,Application.ProductName,MessageBoxButtons.YesNo,MessageBoxIcon.Question );
								if (dlgRect == DialogResult.Yes)
								{
									if (MapLayerDBUtil.SaveAllLayerInfoInitSettingToSde(true))
									{
										//重新加载
										m_SelectBaseLayerSetting = MapLayerManager.LoadMapLayerInfoToCollect();
									}
								}
									}
								}
								else
								{
									UserBaseInfo aUserBaseInfo;
									// For the logged-in user with a manager, the manager's own
									// list is used rather than a copy, so grid edits and the save
									// buttons work on the same objects the live map uses. The
									// cache table is not touched on this path.
									if ((m_UserLoginID.ToUpper() == m_SelectUserID.ToUpper()) && m_CurMapLayerManager!=null)
									{
										aUserBaseInfo = MapLayerDBUtil.GetUserBaseInfo(m_SelectUserID);
										m_SelectUserRegionCode = aUserBaseInfo.RegionCode;
										m_SelectUserGroupCode = aUserBaseInfo.GroupCode;
										m_SelectUserMineCode = aUserBaseInfo.MineCode;

										MapLayerDBUtil.LoadLayerInfoToTreeView(m_CurMapLayerManager.CurUserLayerSettingList,m_CurMapLayerManager.LoadedLayerFullNameDict,tvwLayerInfo);
										m_SelectUserLayerSetting = m_CurMapLayerManager.CurUserLayerSettingList;										
									}
									else
									{//加载不同用户所使用的图层
										// Other users, and the logged-in user when no manager was
										// passed, get a tree built from their own region, group
										// and mine codes, which may differ from the logged-in
										// user's codes.
										aUserBaseInfo = MapLayerDBUtil.GetUserBaseInfo(m_SelectUserID);
										m_SelectUserRegionCode = aUserBaseInfo.RegionCode;
										m_SelectUserGroupCode = aUserBaseInfo.GroupCode;
										m_SelectUserMineCode = aUserBaseInfo.MineCode;
                                    
										MapLayerDBUtil.LoadLayerInfoToTreeView(m_SelectUserRegionCode,m_SelectUserGroupCode,m_SelectUserMineCode,tvwLayerInfo);

										m_SelectUserLayerSetting = null;
										// A user opened earlier in this dialog comes from the
										// cache, so unsaved edits made before switching away are
										// still present.
										if (m_LastOperateUserLayerInfoTable.Contains(m_SelectUserID))
										{//最近操作过的用户直接从哈希表中取出,不用再重新加载
											m_SelectUserLayerSetting = (ListDictionary)m_LastOperateUserLayerInfoTable[m_SelectUserID];
										}
										else
										{//重新加载
											// Load from the database only when the user already
											// has rows. Otherwise m_SelectUserLayerSetting stays
											// null and the prompt below runs.
											if (MapLayerInitSetting.UserLayerSettingHasInitialize(m_SelectUserID))
											{//先判断此用户的图层是否存在
												//存在,则加载
												m_SelectUserLayerSetting = MapLayerManager.LoadMapLayerInfoToCollect(m_SelectUserID);
												// Hashtable.Add throws on a duplicate key, so every
												// insertion is guarded with Contains first.
												if (!m_LastOperateUserLayerInfoTable.Contains(m_SelectUserID))
													m_LastOperateUserLayerInfoTable.Add(m_SelectUserID,m_SelectUserLayerSetting);												
											}
										}

										// Null here means the user has no settings yet.
										if (m_SelectUserLayerSetting == null)
										{//此用户还没有生成自己的图层设置
											// Reached when neither the cache nor the database has
											// settings for the user. On Yes the user's settings
											// are created from the defaults, reloaded, and stored
											// in the cache; on No the dictionary stays null.
											DialogResult dlgRect = MessageBox.Show("此用户还没有生成自己的图层设置,是否要生成?" ,Application.ProductName,MessageBoxButtons.YesNo,MessageBoxIcon.Question );
											if (dlgRect == DialogResult.Yes)
											{
												if (MapLayerDBUtil.SaveUserLayerSettingFromDefault(m_SelectUserID,true))
												{												
													m_SelectUserLayerSetting = MapLayerManager.LoadMapLayerInfoToCollect(m_SelectUserID);
													// Adds the reloaded dictionary when the user is not
													// cached. If the key exists but holds no
													// ListDictionary it is overwritten; an existing
													// dictionary is kept as it is.
													if (!m_LastOperateUserLayerInfoTable.Contains(m_SelectUserID))
														m_LastOperateUserLayerInfoTable.Add(m_SelectUserID,m_SelectUserLayerSetting);
													else
													{
														ListDictionary aListDictionary = m_LastOperateUserLayerInfoTable[m_SelectUserID] as ListDictionary;
														if (aListDictionary == null) m_LastOperateUserLayerInfoTable[m_SelectUserID] = m_SelectUserLayerSetting;
													}
												}
											}
										}
									}
								}
								// The layer tree shows no check boxes and is fully expanded.
								// Selecting the first child of the first root fires
								// tvwLayerInfo_AfterSelect, so a layer's settings appear at once.
								// A tree with no root, or with an empty first root, throws here
								// and is reported through the catch as a load failure.
								tvwLayerInfo.CheckBoxes = false;
								tvwLayerInfo.ExpandAll();
								tvwLayerInfo.SelectedNode =  tvwLayerInfo.Nodes[0].Nodes[0];
								tvwLayerInfo.Refresh();		
							}
							catch(Exception except)
							{
								// Fields already changed before the failure stay changed; for
								// example m_SelectUserID already holds the new ID, so reselecting
								// the same node afterwards counts as the same user and does not
								// reload.
								MessageBox.Show("加载用户" + ParentNode.Text + "的图层设置信息失败:" + except.Message   , Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
					} 
					break;
			}

		}
		/// <summary>
		/// Shows the selected layer's settings in the grid. Nodes without settings are filtered out
		/// first, then the layer info is looked up by node Name in the base or user dictionary and
		/// handed to the matching grid loader. If the lookup itself fails, the catch offers the
		/// same initialisation that user selection offers.
		/// </summary>
		private void tvwLayerInfo_AfterSelect(object sender, TreeViewEventArgs e)
		{
			//加载该图层的设置参数
			TreeNode LayerNode = e.Node;
			// Three kinds of nodes carry no settings and are ignored: those with an empty Name,
			// root nodes whose Name starts with C, and the public and private group nodes. The
			// empty-Name check comes first so Substring(0,1) never runs on an empty string.
			if (String.IsNullOrEmpty(LayerNode.Name)) return;
			if (LayerNode.Name.Substring(0,1).ToUpper() == "C" && LayerNode.Parent == null) return;

            if (LayerNode.Name.ToUpper() == "public".ToUpper() || LayerNode.Name.ToUpper() == "private".ToUpper()) return;

				try
				{
					// The grid is enabled before loading, so it stays usable even when the loader
					// fails partway and leaves a partly built grid.
					LayerPropGrid.Enabled = true;
					ssLabelLayerName.Text = "当前操作图层:" + LayerNode.Text;
					// A missing key returns null from the dictionary indexer; the grid loader then
					// fails inside its own catch and returns false, leaving the grid empty or
					// partly built. The default path has no same-layer shortcut, so reselecting a
					// layer always rebuilds the grid.
					if (m_SelectUserID.ToUpper() == "default".ToUpper())
					{//加载基本图层设置信息
						m_SelectBaseCurMapLayerInfo  =(MapBaseLayerInfo)m_SelectBaseLayerSetting[LayerNode.Name];
						LoadBaseLayerInfoToPropertyGrid(m_SelectBaseCurMapLayerInfo,LayerPropGrid);						
					}
					else
					{
						// The grid is not rebuilt when the same layer, matched by English name
						// ignoring case, is already shown, so a selection event caused by a
						// refresh keeps the current rows.
						if (m_SelectUserCurMapLayerInfo != null && m_SelectUserCurMapLayerInfo.LayerEnName.ToUpper() == LayerNode.Name.ToUpper() )		return;
						m_SelectUserCurMapLayerInfo  =(MapUserLayerInfo)m_SelectUserLayerSetting[LayerNode.Name];
						LoadUserLayerInfoToPropertyGrid(m_SelectUserCurMapLayerInfo,LayerPropGrid);			
					}
				}
				catch (Exception except)
				{
					// Reached mainly when the dictionary itself or m_SelectUserID is null, because
					// both grid loaders catch their own errors and return false instead of
					// throwing.
					MessageBox.Show("加载图层" + LayerNode.Text + "设置信息失败:" + except.Message    , Application.ProductName 
						, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    #region 如果加载失败,则提示是否加载默认图层参数到数据库

                    if (m_SelectUserID.ToUpper()=="default".ToUpper())
                    {
                        DialogResult dlgRect = MessageBox.Show("基本图层设置还没有初始化,是否要初始化基本图层设置?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgRect == DialogResult.Yes)
                        {
                            if (MapLayerDBUtil.SaveAllLayerInfoInitSettingToSde(true))
                            {
                                //重新加载
                                m_SelectBaseLayerSetting = MapLayerManager.LoadMapLayerInfoToCollect();
                            }
                        }
                    }
                    else
                    {
                        // Unlike user selection, this path stores the reloaded settings only in
                        // the field, not in m_LastOperateUserLayerInfoTable.
                        if (m_SelectUserLayerSetting == null || m_SelectUserLayerSetting.Count == 0)
                        {//此用户还没有生成自己的图层设置
                            DialogResult dlgRect = MessageBox.Show("此用户还没有生成自己的图层设置,是否要生成?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dlgRect == DialogResult.Yes)
                            {
                                if (MapLayerDBUtil.SaveUserLayerSettingFromDefault(m_SelectUserID, true))
                                {
                                    m_SelectUserLayerSetting = MapLayerManager.LoadMapLayerInfoToCollect(m_SelectUserID);
                                }
                            }
                        }
                    }
                    #endregion
				}
		}

		#region 把图层参数设置加载到tvwLayerInfo中

		/// <summary>
		/// Rebuilds the grid from a base layer info in three categories: basic properties, renderer
		/// and label. The captions set here are the switch keys in LayerPropGrid_ValueChanged and
		/// LayerPropGrid_InplaceButtonDown, and the text symbol rows are read back there by
		/// position. Renaming a caption or reordering these rows therefore breaks those handlers.
		/// Any exception leaves a partly built grid and returns false; the shown callers ignore the
		/// result.
		/// </summary>
		private bool LoadBaseLayerInfoToPropertyGrid(MapBaseLayerInfo aBaseLayerInfo,AxXtremePropertyGrid.AxPropertyGrid LayerPropGrid)
		{
			try
			{
				// Existing categories are removed first so rows of the previously shown layer
				// never mix with the new ones.
				LayerPropGrid.Categories.Clear();

				//图层基本属性
				IPropertyGridItem BaseItem = LayerPropGrid.AddCategory("图层基本属性");
				BaseItem.Expanded = true;
				IPropertyGridItem CurItem;

				//图层自定义名称
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemString,"图层自定义名称",aBaseLayerInfo.LayerCustomName);
				// Identity rows are read-only; ValueChanged has no case for their captions, so
				// they are never written back.
				CurItem.ReadOnly = true;
                CurItem.Description = "图层自定义名称";
				
				//图层中文名称
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemString,"图层中文名称",aBaseLayerInfo.LayerChName);
				CurItem.ReadOnly = true;
                CurItem.Description = "图层的别名";

				//几何类型----点,线,面,尺寸标注
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemString,"图层几何类型",MapLayerAOUtil.GetGeometryTypeString(aBaseLayerInfo.LayerFeatureType,aBaseLayerInfo.LayerShapeType));
				CurItem.ReadOnly = true;
                CurItem.Description = "图层几何类型:点,线,面,尺寸标注";

				//图层最大显示比例
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemDouble,"图层最大显示比例",aBaseLayerInfo.LayerMaxShowScale);
                CurItem.Description = "超过此地图比例,图元将不再显示";

				//图层最小显示比例
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemDouble,"图层最小显示比例",aBaseLayerInfo.LayerMinShowScale);
                CurItem.Description = "超过此地图比例,图元将不再显示";

				//图层透明度
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemDouble,"图层透明度",aBaseLayerInfo.LayerTransparency);
                CurItem.Description = "图层透明度,值越大越透明,数值范围：0-100";

				//图层显示顺序
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemNumber,"图层显示顺序",aBaseLayerInfo.LayerShowOrder);
				CurItem.Flags = PropertyItemFlags.ItemHasExpandButton;
                //当前图层显示的顺序，用户可以交叉查看临边图层或自己设置的顺序
                CurItem.Description = "系统将根据这个顺序在加载图层时进行调整";

				//是否在导航图上显示
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemString,"是否在导航图上显示",aBaseLayerInfo.LayerShowNavigate? "是" : "否");
				CurItem.Flags = PropertyItemFlags.ItemHasComboButton;
				CurItem.Constraints.Add("是",true);
				CurItem.Constraints.Add("否",false);
                CurItem.Description = "一般将煤层边界线和巷道图层加载到导航图";
				//-------------------------------------------------
				//图层渲染属性
				BaseItem = LayerPropGrid.AddCategory("图层渲染属性");
				BaseItem.Expanded = true;

				//渲染对象类型
				IPropertyGridItem LayerRenItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemString,"渲染对象类型","");
				LayerRenItem.Flags = PropertyItemFlags.ItemHasComboButton;
				LayerRenItem.Expanded = true;
				LayerRenItem.Constraints.Add(MapLayerAOUtil.GetRendererNameByType(EnumRendererType.SimpleRenderer),EnumRendererType.SimpleRenderer);
				LayerRenItem.Constraints.Add(MapLayerAOUtil.GetRendererNameByType(EnumRendererType.UniqueValueRenderer),EnumRendererType.UniqueValueRenderer);
				
				// A simple renderer gets one child row naming its symbol type, with an expand
				// button that opens a symbol editor matched to the symbol kind.
				if (aBaseLayerInfo.LayerRender is ISimpleRenderer)
				{
					ISimpleRenderer pSimpleRenderer = (ISimpleRenderer)aBaseLayerInfo.LayerRender;
					ISymbol ActiveSymbol = pSimpleRenderer.Symbol;
					LayerRenItem.Value = MapLayerAOUtil.GetRendererNameByType(EnumRendererType.SimpleRenderer);
					//符号类型---
					CurItem = LayerRenItem.AddChildItem(PropertyItemType.PropertyItemString,"符号",LayerSymbolBuilder.GetLayerSymbolTypeName(ActiveSymbol));
					CurItem.Flags = PropertyItemFlags.ItemHasExpandButton;
				}
				else if (aBaseLayerInfo.LayerRender is IUniqueValueRenderer)
				{
					// Unique-value rows are built by AddPropertyGridItemByUniqueValueRenderer,
					// which ValueChanged also calls when the renderer type is switched, so both
					// paths produce the same row layout.
					IUniqueValueRenderer pUIValueRenderer = (IUniqueValueRenderer)aBaseLayerInfo.LayerRender;
					LayerRenItem.Value = MapLayerAOUtil.GetRendererNameByType(EnumRendererType.UniqueValueRenderer);
					//单值工厂
					//1.是否使用默认符号

					//2.如果使用默认符号,则默认符号属性
					
					//3.默认标注字段

					//4.以下是分类字段

					//5.分类值列表
					AddPropertyGridItemByUniqueValueRenderer(aBaseLayerInfo,(PropertyGridItem)LayerRenItem,pUIValueRenderer);
				}
						
				//--------------------------------------------------
				//图层标注属性
				BaseItem = LayerPropGrid.AddCategory("图层标注属性");
				BaseItem.Flags = PropertyItemFlags.ItemHasExpandButton;
				BaseItem.Expanded = true;

				//图层标注字段
				ILabelEngineLayerProperties  pLabelProp = (ILabelEngineLayerProperties)aBaseLayerInfo.LayerLabelProp;
				// The label field row shows the field alias found from the label expression; for
				// example "[Name]" on a public layer is looked up under the key "NAME_1".
				string LabelCustomField = GetFieldAliasNameByLabelExpress(aBaseLayerInfo.LayerFieldsInfo,pLabelProp.Expression,aBaseLayerInfo.IsPublic);
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemString,"图层标注字段" ,LabelCustomField);
				//当前记录中的字段
				CurItem.Flags = PropertyItemFlags.ItemHasComboButton;

				// The combo lists every field except SHAPE, showing aliases and carrying English
				// names as data.
				AddLayerFieldInfoToPropertyItem(CurItem,aBaseLayerInfo.LayerFieldsInfo);
				//标注偏移值
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemDouble,"标注偏移值",pLabelProp.Offset);

				//标注属性符号属性
				ITextSymbol pTextSymbol = pLabelProp.Symbol;
				//标注文本角度
				//标注文本颜色
				//标注文本字体
				//标注文本大小
				//垂直对齐方式
				//水平对齐方式
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemMultilineString,"标注文本符号属性","");
				CurItem.Flags = PropertyItemFlags.ItemHasExpandButton;
				CurItem.Expanded = true;

				IPropertyGridItem ValueItem = CurItem.AddChildItem(PropertyItemType.PropertyItemDouble,"标注文本角度" ,pTextSymbol.Angle);
				// The colour is held as an RGB integer; ValueChanged unboxes it straight back to
				// int, so the row must keep an integer value.
				ValueItem = CurItem.AddChildItem(PropertyItemType.PropertyItemColor,"标注文本颜色",pTextSymbol.Color.RGB);
				ValueItem = CurItem.AddChildItem(PropertyItemType.PropertyItemFont,"标注文本字体",pTextSymbol.Font);
				ValueItem = CurItem.AddChildItem(PropertyItemType.PropertyItemDouble,"标注文本大小",pTextSymbol.Size);
				
				ValueItem = CurItem.AddChildItem(PropertyItemType.PropertyItemString,"垂直对齐方式",MapLayerAOUtil.GetTextVerticalAlignString(pTextSymbol.VerticalAlignment));
				ValueItem.Flags = PropertyItemFlags.ItemHasComboButton;
				// Each alignment combo pairs display text with the enum value, and ValueChanged
				// turns the chosen text back into the enum through MapLayerAOUtil.
				ValueItem.Constraints.Add(MapLayerAOUtil.GetTextVerticalAlignString(esriTextVerticalAlignment.esriTVABaseline),esriTextVerticalAlignment.esriTVABaseline);
				ValueItem.Constraints.Add(MapLayerAOUtil.GetTextVerticalAlignString(esriTextVerticalAlignment.esriTVABottom),esriTextVerticalAlignment.esriTVABottom);
				ValueItem.Constraints.Add(MapLayerAOUtil.GetTextVerticalAlignString(esriTextVerticalAlignment.esriTVATop),esriTextVerticalAlignment.esriTVATop);
				ValueItem.Constraints.Add(MapLayerAOUtil.GetTextVerticalAlignString(esriTextVerticalAlignment.esriTVACenter),esriTextVerticalAlignment.esriTVACenter);
				
				ValueItem = CurItem.AddChildItem(PropertyItemType.PropertyItemString,"水平对齐方式",MapLayerAOUtil.GetTextHorizontalAlignString(pTextSymbol.HorizontalAlignment));
				ValueItem.Flags = PropertyItemFlags.ItemHasComboButton;
				ValueItem.Constraints.Add(MapLayerAOUtil.GetTextHorizontalAlignString(esriTextHorizontalAlignment.esriTHACenter),esriTextHorizontalAlignment.esriTHACenter);
				ValueItem.Constraints.Add(MapLayerAOUtil.GetTextHorizontalAlignString(esriTextHorizontalAlignment.esriTHAFull),esriTextHorizontalAlignment.esriTHAFull);
				ValueItem.Constraints.Add(MapLayerAOUtil.GetTextHorizontalAlignString(esriTextHorizontalAlignment.esriTHALeft),esriTextHorizontalAlignment.esriTHALeft);
				ValueItem.Constraints.Add(MapLayerAOUtil.GetTextHorizontalAlignString(esriTextHorizontalAlignment.esriTHARight),esriTextHorizontalAlignment.esriTHARight);
				return true;
				
			}
			catch (Exception)
			{
				return false;
			}

		}


		/// <summary>
		/// Builds the same grid for a user layer info. The first row shows the English name where
		/// the base version shows the custom name; all other captions and the row order match, so
		/// the same handlers serve both kinds of layer.
		/// </summary>
		private bool LoadUserLayerInfoToPropertyGrid(MapUserLayerInfo aUserLayerInfo,AxXtremePropertyGrid.AxPropertyGrid LayerPropGrid)
		{
			try
			{
				// Old categories are cleared first, as in the base loader, so rows from two layers
				// never mix.
				LayerPropGrid.Categories.Clear();

				//图层基本属性
				IPropertyGridItem BaseItem = LayerPropGrid.AddCategory("图层基本属性");
				BaseItem.Expanded = true;
				IPropertyGridItem CurItem;

				//图层英文名称
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemString,"图层英文名称",aUserLayerInfo.LayerEnName);
				CurItem.ReadOnly = true;
                CurItem.Description = "图层的全名";

				//图层中文名称
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemString,"图层中文名称",aUserLayerInfo.LayerChName);
				CurItem.ReadOnly = true;
                CurItem.Description = "图层的别名";

				//几何类型----点,线,面,尺寸标注
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemString,"图层几何类型",MapLayerAOUtil.GetGeometryTypeString(aUserLayerInfo.LayerFeatureType,aUserLayerInfo.LayerShapeType));
				CurItem.ReadOnly = true;
                CurItem.Description = "点,线,面,尺寸标注";

				//图层最大显示比例
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemDouble,"图层最大显示比例",aUserLayerInfo.LayerMaxShowScale);
                CurItem.Description = "超过此地图比例,图元将不再显示";

				//图层最小显示比例
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemDouble,"图层最小显示比例",aUserLayerInfo.LayerMinShowScale);
                CurItem.Description = "超过此地图比例,图元将不再显示";

				//图层透明度
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemDouble,"图层透明度",aUserLayerInfo.LayerTransparency);
				CurItem.Description = "图层透明度,值越大越透明,数值范围：0-100";

				//图层显示顺序
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemNumber,"图层显示顺序",aUserLayerInfo.LayerShowOrder);
				CurItem.Flags = PropertyItemFlags.ItemHasExpandButton;
                //当前图层显示的顺序，用户可以交叉查看临边图层或自己设置的顺序
                CurItem.Description = "系统将根据这个顺序在加载图层时进行调整";

				//是否在导航图上显示
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemString,"是否在导航图上显示",aUserLayerInfo.LayerShowNavigate? "是" : "否");
				CurItem.Flags = PropertyItemFlags.ItemHasComboButton;
				CurItem.Constraints.Add("是",true);
				CurItem.Constraints.Add("否",false);
                CurItem.Description = "一般将煤层边界线和巷道图层加载到导航图";
				//-------------------------------------------------
				//图层渲染属性
				BaseItem = LayerPropGrid.AddCategory("图层渲染属性");
				BaseItem.Expanded = true;

				//渲染对象类型
				IPropertyGridItem LayerRenItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemString,"渲染对象类型","");
				LayerRenItem.Flags = PropertyItemFlags.ItemHasComboButton;
				LayerRenItem.Expanded = true;
				LayerRenItem.Constraints.Add(MapLayerAOUtil.GetRendererNameByType(EnumRendererType.SimpleRenderer),EnumRendererType.SimpleRenderer);
				LayerRenItem.Constraints.Add(MapLayerAOUtil.GetRendererNameByType(EnumRendererType.UniqueValueRenderer),EnumRendererType.UniqueValueRenderer);
		
				// Renderer branches match the base loader: one symbol row for a simple renderer,
				// the full unique-value row set otherwise, and an empty renderer row for any other
				// renderer type.
				if (aUserLayerInfo.LayerRender is ISimpleRenderer)
				{
					ISimpleRenderer pSimpleRenderer = (ISimpleRenderer)aUserLayerInfo.LayerRender;
					ISymbol ActiveSymbol = pSimpleRenderer.Symbol;
					LayerRenItem.Value = MapLayerAOUtil.GetRendererNameByType(EnumRendererType.SimpleRenderer);
					//符号类型---
					CurItem = LayerRenItem.AddChildItem(PropertyItemType.PropertyItemString,"符号",LayerSymbolBuilder.GetLayerSymbolTypeName(ActiveSymbol));
					CurItem.Flags = PropertyItemFlags.ItemHasExpandButton;
				}
				else if (aUserLayerInfo.LayerRender is IUniqueValueRenderer)
				{
					IUniqueValueRenderer pUIValueRenderer = (IUniqueValueRenderer)aUserLayerInfo.LayerRender;
					LayerRenItem.Value = MapLayerAOUtil.GetRendererNameByType(EnumRendererType.UniqueValueRenderer);
					//单值工厂
					//1.是否使用默认符号

					//2.如果使用默认符号,则默认符号属性
					
					//3.默认标注字段

					//4.以下是分类字段

					//5.分类值列表
					AddPropertyGridItemByUniqueValueRenderer(aUserLayerInfo,(PropertyGridItem)LayerRenItem,pUIValueRenderer);
				}
						
				//--------------------------------------------------
				//图层标注属性
				BaseItem = LayerPropGrid.AddCategory("图层标注属性");
				BaseItem.Flags = PropertyItemFlags.ItemHasExpandButton;
				BaseItem.Expanded = true;

				//图层标注字段
				ILabelEngineLayerProperties  pLabelProp = (ILabelEngineLayerProperties)aUserLayerInfo.LayerLabelProp;
				string LabelCustomField = GetFieldAliasNameByLabelExpress(aUserLayerInfo.LayerFieldsInfo,pLabelProp.Expression,aUserLayerInfo.IsPublic);
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemString,"图层标注字段" ,LabelCustomField);
				//当前记录中的字段
				CurItem.Flags = PropertyItemFlags.ItemHasComboButton;

				AddLayerFieldInfoToPropertyItem(CurItem,aUserLayerInfo.LayerFieldsInfo);
				//标注偏移值
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemDouble,"标注偏移值",pLabelProp.Offset);
				//标注属性符号属性
				ITextSymbol pTextSymbol = pLabelProp.Symbol;
				//标注文本角度
				//标注文本颜色
				//标注文本字体
				//标注文本大小
				//垂直对齐方式
				//水平对齐方式
				CurItem = BaseItem.AddChildItem(PropertyItemType.PropertyItemMultilineString,"标注文本符号属性","");
				CurItem.Flags = PropertyItemFlags.ItemHasExpandButton;
				CurItem.Expanded = true;

				IPropertyGridItem ValueItem = CurItem.AddChildItem(PropertyItemType.PropertyItemDouble,"标注文本角度" ,pTextSymbol.Angle);
				ValueItem = CurItem.AddChildItem(PropertyItemType.PropertyItemColor,"标注文本颜色",pTextSymbol.Color.RGB);
				ValueItem = CurItem.AddChildItem(PropertyItemType.PropertyItemFont,"标注文本字体",pTextSymbol.Font);
				ValueItem = CurItem.AddChildItem(PropertyItemType.PropertyItemDouble,"标注文本大小",pTextSymbol.Size);
				
				ValueItem = CurItem.AddChildItem(PropertyItemType.PropertyItemString,"垂直对齐方式",MapLayerAOUtil.GetTextVerticalAlignString(pTextSymbol.VerticalAlignment));
				ValueItem.Flags = PropertyItemFlags.ItemHasComboButton;
				ValueItem.Constraints.Add(MapLayerAOUtil.GetTextVerticalAlignString(esriTextVerticalAlignment.esriTVABaseline),esriTextVerticalAlignment.esriTVABaseline);
				ValueItem.Constraints.Add(MapLayerAOUtil.GetTextVerticalAlignString(esriTextVerticalAlignment.esriTVABottom),esriTextVerticalAlignment.esriTVABottom);
				ValueItem.Constraints.Add(MapLayerAOUtil.GetTextVerticalAlignString(esriTextVerticalAlignment.esriTVATop),esriTextVerticalAlignment.esriTVATop);
				ValueItem.Constraints.Add(MapLayerAOUtil.GetTextVerticalAlignString(esriTextVerticalAlignment.esriTVACenter),esriTextVerticalAlignment.esriTVACenter);
				
				ValueItem = CurItem.AddChildItem(PropertyItemType.PropertyItemString,"水平对齐方式",MapLayerAOUtil.GetTextHorizontalAlignString(pTextSymbol.HorizontalAlignment));
				ValueItem.Flags = PropertyItemFlags.ItemHasComboButton;
				ValueItem.Constraints.Add(MapLayerAOUtil.GetTextHorizontalAlignString(esriTextHorizontalAlignment.esriTHACenter),esriTextHorizontalAlignment.esriTHACenter);
				ValueItem.Constraints.Add(MapLayerAOUtil.GetTextHorizontalAlignString(esriTextHorizontalAlignment.esriTHAFull),esriTextHorizontalAlignment.esriTHAFull);
				ValueItem.Constraints.Add(MapLayerAOUtil.GetTextHorizontalAlignString(esriTextHorizontalAlignment.esriTHALeft),esriTextHorizontalAlignment.esriTHALeft);
				ValueItem.Constraints.Add(MapLayerAOUtil.GetTextHorizontalAlignString(esriTextHorizontalAlignment.esriTHARight),esriTextHorizontalAlignment.esriTHARight);
				return true;
				
			}
			catch (Exception)
			{
				return false;
			}

		}

		/// <summary>
		/// Adds one combo choice per field, showing the alias and carrying the English name as
		/// data, and skips the geometry field named SHAPE in any letter case. Fields come in the
		/// dictionary's enumeration order. A null collection throws; the return value is always
		/// true.
		/// </summary>
		private bool AddLayerFieldInfoToPropertyItem(IPropertyGridItem CurItem,ListDictionary LayerFieldsInfoColl)
		{
			foreach(SimpleFieldInfo aFieldsInfo in LayerFieldsInfoColl.Values)
			{
                if (aFieldsInfo.FieldEnName.ToUpper() != "SHAPE")
                {
                    CurItem.Constraints.Add(aFieldsInfo.AliasName, aFieldsInfo.FieldEnName);
                }
			}
			return true;
		}

		//通过表达式取出对应的字段
        private string GetFieldAliasNameByLabelExpress(ListDictionary FieldsInfoColl,string LabelExpress,bool IsPublicLayer)
        {
            //先把中括号去掉
            string FieldNameWithMark = LabelExpress.Substring(1,LabelExpress.Length-2);
            // Drops the first and last characters of the expression, which are the brackets of a
            // single-field expression such as "[Name]". The key is the upper-cased name plus _1
            // for a public layer or _0 otherwise, so "[Name]" on a public layer looks up "NAME_1".
            // An unknown key returns empty text, and an expression shorter than two characters
            // throws from Substring.
            string MapKey = FieldNameWithMark.ToUpper()+"_"+Convert.ToInt32(IsPublicLayer).ToString();
            if (FieldsInfoColl.Contains(MapKey))
            {
                SimpleFieldInfo aFieldsInfo=(SimpleFieldInfo)FieldsInfoColl[MapKey];
                return aFieldsInfo.AliasName;
            }
            else return "";

        }
		//通过字段别名取出对应的表达式
        private string GetLabelExpressByFieldAliasName(ListDictionary FieldsInfoColl, string FieldAliasName)
		{
			// Returns the first field whose alias matches case-insensitively, wrapped in brackets
			// as a label expression; a field named NAME becomes "[NAME]". Fields are checked in
			// dictionary order, so with duplicate aliases the first one wins. No match returns
			// empty text, which ValueChanged stores as an empty expression.
			foreach(SimpleFieldInfo aFieldInfo in FieldsInfoColl.Values)
			{
				if (aFieldInfo.AliasName.ToUpper() == FieldAliasName.ToUpper())
					return "["+aFieldInfo.FieldEnName+"]";
			}
			return "";
		}
        #endregion


		/// <summary>
		/// Writes one edited grid value into the current layer info, choosing the target by the row
		/// caption. Both branches run the same caption switch against different objects, and
		/// unmatched captions fall through but still mark the info changed. Apply is enabled only
		/// when the logged-in user edits their own settings, while save is enabled after any edit
		/// that gets that far. Exceptions, such as a failed conversion of typed text, go only to
		/// debug output, and the layer info keeps its previous value.
		/// </summary>
		private void LayerPropGrid_ValueChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
		{
			try 
			{
				// No user chosen yet, or no layer shown, means there is nothing to write into.
				if (m_SelectUserID == null) return;
				if (m_SelectBaseCurMapLayerInfo == null && m_SelectUserCurMapLayerInfo == null) return;

				if (m_SelectUserID.ToUpper() == "default".ToUpper())
				{
					// Creates label properties suited to the shape type when the default layer has
					// none, so the label cases below always have a symbol to edit.
					if (m_SelectBaseCurMapLayerInfo.LayerLabelProp == null)
					{
						m_SelectBaseCurMapLayerInfo.LayerLabelProp =LayerLabelPropBuilder.GetLabelPropByShapeType(m_SelectBaseCurMapLayerInfo.LayerShapeType);
					}
				
					//更新图层标注的内容
					ILabelEngineLayerProperties pLabelEnProp = (ILabelEngineLayerProperties)m_SelectBaseCurMapLayerInfo.LayerLabelProp;
					ITextSymbol pTextSymbol = pLabelEnProp.Symbol;
					
					#region 界面内容对象

					switch (e.item.Caption)
					{
						case "图层最大显示比例":
							m_SelectBaseCurMapLayerInfo.LayerMaxShowScale = Convert.ToDouble(e.item.Value);
							break;
						case "图层最小显示比例":
							m_SelectBaseCurMapLayerInfo.LayerMinShowScale = Convert.ToDouble(e.item.Value);
							break;

						case "图层显示顺序":
							// Convert.ToInt16 throws an OverflowException for orders outside
							// -32768 to 32767, and the edit is dropped.
							m_SelectBaseCurMapLayerInfo.LayerShowOrder = Convert.ToInt16(e.item.Value);
							break;
						case "图层透明度":
							// This path stores the value without a range check. Convert.ToInt32
							// rounds halves to even, so 50.5 becomes 50 and 51.5 becomes 52.
							double MyValue = Convert.ToDouble(e.item.Value);
							m_SelectBaseCurMapLayerInfo.LayerTransparency = Convert.ToInt32(MyValue);
							break;
						case "是否在导航图上显示":
							m_SelectBaseCurMapLayerInfo.LayerShowNavigate =(e.item.Value.ToString()=="是" ? true:false );
							break;
						case "渲染对象类型":
							// The renderer is replaced only when the type actually changed or the
							// old one is unrecognised, so choosing the same type again keeps the
							// existing symbols. A new simple renderer gets the default symbol for
							// the shape type and a single symbol row under the edited item. A new
							// unique-value renderer has its rows rebuilt below.
							EnumRendererType OldRendererType = MapLayerAOUtil.GetRendererTypeByRendererObject(m_SelectBaseCurMapLayerInfo.LayerRender);
							EnumRendererType NewRendererType = MapLayerAOUtil.GetRendererTypeByName(e.item.Value.ToString());
							esriGeometryType aGeomType = m_SelectBaseCurMapLayerInfo.LayerShapeType;
							
							if (OldRendererType!=NewRendererType|| OldRendererType == EnumRendererType.InvalidRenderer)
							{
								m_SelectBaseCurMapLayerInfo.LayerRender = MapLayerAOUtil.GetInitFeatRendererByType(NewRendererType);
								if (NewRendererType == EnumRendererType.SimpleRenderer)
								{
									//子项也跟着改变
									ISymbol DefSymbol = LayerSymbolBuilder.GetDefaultSymbolByLayerShapeType(aGeomType);
									ISimpleRenderer pSimpleRenderer = (ISimpleRenderer)m_SelectBaseCurMapLayerInfo.LayerRender;
									pSimpleRenderer.Symbol = DefSymbol;

									//修改子项
									PropertyGridItem Item = (PropertyGridItem)e.item;
									Item.Childs.Clear();
									PropertyGridItem SubItem = (PropertyGridItem)Item.AddChildItem(PropertyItemType.PropertyItemString,"符号",LayerSymbolBuilder.GetLayerSymbolTypeName(DefSymbol));
									SubItem.Flags = PropertyItemFlags.ItemHasExpandButton;
								}
								else if (NewRendererType == EnumRendererType.UniqueValueRenderer)
								{
									//单值工厂
									//1.是否使用默认符号
									string fieldName = "NAME_";
									// The unique-value field key is NAME_ plus the public flag,
									// for example NAME_0 for a private layer. When that field is
									// missing the key falls back to OBJECTID_ with the same
									// suffix.
									fieldName = fieldName + Convert.ToInt32(m_SelectBaseCurMapLayerInfo.IsPublic).ToString();
									SimpleFieldInfo field;

									if(m_SelectBaseCurMapLayerInfo.LayerFieldsInfo.Contains(fieldName))
									{
										field = (SimpleFieldInfo)m_SelectBaseCurMapLayerInfo.LayerFieldsInfo[fieldName];
									}
									else
									{
										fieldName = "OBJECTID_";
										fieldName = fieldName + Convert.ToInt32(m_SelectBaseCurMapLayerInfo.IsPublic).ToString();
										field = (SimpleFieldInfo)m_SelectBaseCurMapLayerInfo.LayerFieldsInfo[fieldName];
									}

									IUniqueValueRenderer pUIValueRenderer = LayerSymbolBuilder.CreateDefaultUniqueValueRenderer(
										field
										,m_SelectBaseCurMapLayerInfo.LayerShapeType);
									m_SelectBaseCurMapLayerInfo.LayerRender = (IFeatureRenderer )pUIValueRenderer;
									AddPropertyGridItemByUniqueValueRenderer(m_SelectBaseCurMapLayerInfo,e.item,pUIValueRenderer);
								}
							}
							break;
						// Toggles whether the default symbol row is editable and sets the
						// renderer's UseDefaultSymbol; the cast assumes the current renderer is a
						// unique-value renderer.
						case "是否使用默认符号":
							bool UseDefaultSym = true;
							if (e.item.Value.ToString() == "否") UseDefaultSym = false;
							//重新设置一下默认符号,如果选择使用默认符号的话
							//调整子项
							foreach(PropertyGridItem Item in ((PropertyGridItem)e.item.Parent).Childs)
							{
								if (Item.Caption == "默认符号")
								{
									Item.ReadOnly = !UseDefaultSym;
									break;
								}
							}
							IUniqueValueRenderer TmpUIValueRenderer = (IUniqueValueRenderer)m_SelectBaseCurMapLayerInfo.LayerRender;
							TmpUIValueRenderer.UseDefaultSymbol = UseDefaultSym;
							break;

						case "图层标注字段":
							// An alias that matches no field yields an empty expression.
							pLabelEnProp.Expression = GetLabelExpressByFieldAliasName(m_SelectBaseCurMapLayerInfo.LayerFieldsInfo,e.item.Value.ToString());
							break;
						case "标注偏移值":
							pLabelEnProp.Offset = Convert.ToDouble(e.item.Value);
							break;
						case "标注文本角度":
							pTextSymbol.Angle = Convert.ToDouble(e.item.Value);
							break;
						case "标注文本颜色":
							// The grid value must be a boxed int; the RGB integer is wrapped in a
							// fresh RgbColor before being assigned to the symbol.
							IRgbColor pTmpColor = new RgbColor();
							pTmpColor.RGB = (int)e.item.Value;  
							pTextSymbol.Color = pTmpColor;
							break;
						case "标注文本字体":
							// A font change carries its size into the symbol and refreshes the
							// size row at position 4, so the two rows never disagree.
							pTextSymbol.Font = (stdole.IFontDisp)e.item.Value;
							pTextSymbol.Size = Convert.ToDouble(pTextSymbol.Font.Size);
							IPropertyGridItem AItem = e.item.Parent.Childs[4];
							AItem.Value =  pTextSymbol.Size;
							break;
						case "标注文本大小":
							pTextSymbol.Size = Convert.ToDouble(e.item.Value);
							// A size change writes back into the font and the font row
							// (Childs[3]) gets the font. Both handlers depend on the row order set
							// when the grid is built.
							pTextSymbol.Font.Size = Convert.ToDecimal(pTextSymbol.Size);
							IPropertyGridItem BItem = e.item.Parent.Childs[3];
							BItem.Value =  pTextSymbol.Font;
							break;
						case "垂直对齐方式":
							pTextSymbol.VerticalAlignment = MapLayerAOUtil.GetTextVerticalAlignType(e.item.Value.ToString());
							break;
						case "水平对齐方式":
							pTextSymbol.HorizontalAlignment = MapLayerAOUtil.GetTextHorizontalAlignType(e.item.Value.ToString());
							break;
						default:
							break;
					}
					#endregion
					// The changed flag makes the save buttons write this entry. Apply stays
					// disabled for default-user edits, which only the save button stores.
					m_SelectBaseCurMapLayerInfo.FeldHasUpdate = true;
					btnApplay.Enabled = false;
				}
				else
				{
					// Unlike the default branch, no label properties are created here. The cast
					// and the Symbol read happen before the switch, so they must succeed for any
					// caption, not only label ones, to be stored.
					ILabelEngineLayerProperties tmpLabelEnProp = (ILabelEngineLayerProperties)m_SelectUserCurMapLayerInfo.LayerLabelProp;
					ITextSymbol tmpTextSymbol = tmpLabelEnProp.Symbol;
					
					#region 界面内容对象					
					switch (e.item.Caption)
					{
						case "图层最大显示比例":
							m_SelectUserCurMapLayerInfo.LayerMaxShowScale = Convert.ToDouble(e.item.Value);
							break;
						case "图层最小显示比例":
							m_SelectUserCurMapLayerInfo.LayerMinShowScale = Convert.ToDouble(e.item.Value);
							break;

						case "图层显示顺序":
							m_SelectUserCurMapLayerInfo.LayerShowOrder = Convert.ToInt16(e.item.Value);
							break;
						case "是否在导航图上显示":
							m_SelectUserCurMapLayerInfo.LayerShowNavigate =(e.item.Value.ToString()=="是" ? true:false );
							break;
						case "图层透明度":
							// Values outside 0 to 100 show a message and store 0; for example 120
							// stores 0, while 37.5 stores 38 because halves round to even.
							double myTmpValue = Convert.ToDouble(e.item.Value);
							if(myTmpValue > 100 || myTmpValue < 0)
							{
								MessageBox.Show("输入数据有错，数据在0-100之间！");
								m_SelectUserCurMapLayerInfo.LayerTransparency = 0;
							}
							else
							{
								m_SelectUserCurMapLayerInfo.LayerTransparency = Convert.ToInt32(myTmpValue);
							}
							break;
						case "渲染对象类型":
							// Same renderer switch as the default branch, applied to the user
							// layer info; the unique-value field key again uses NAME_ or OBJECTID_
							// plus the public flag.
							EnumRendererType myOldRendererType = MapLayerAOUtil.GetRendererTypeByRendererObject(m_SelectUserCurMapLayerInfo.LayerRender);
							EnumRendererType myNewRendererType = MapLayerAOUtil.GetRendererTypeByName(e.item.Value.ToString());
							esriGeometryType myGeomType = m_SelectUserCurMapLayerInfo.LayerShapeType;
							
							if (myOldRendererType!=myNewRendererType|| myOldRendererType == EnumRendererType.InvalidRenderer)
							{
								m_SelectUserCurMapLayerInfo.LayerRender = MapLayerAOUtil.GetInitFeatRendererByType(myNewRendererType);
								if (myNewRendererType == EnumRendererType.SimpleRenderer)
								{
									//子项也跟着改变
									ISymbol DefSymbol = LayerSymbolBuilder.GetDefaultSymbolByLayerShapeType(myGeomType);
									ISimpleRenderer pSimpleRenderer = (ISimpleRenderer)m_SelectUserCurMapLayerInfo.LayerRender;
									pSimpleRenderer.Symbol = DefSymbol;

									//修改子项
									PropertyGridItem Item = (PropertyGridItem)e.item;
									Item.Childs.Clear();
									PropertyGridItem SubItem = (PropertyGridItem)Item.AddChildItem(PropertyItemType.PropertyItemString,"符号",LayerSymbolBuilder.GetLayerSymbolTypeName(DefSymbol));
									SubItem.Flags = PropertyItemFlags.ItemHasExpandButton;
								}
								else if (myNewRendererType == EnumRendererType.UniqueValueRenderer)
								{
									//单值工厂
									//1.是否使用默认符号
									string fieldName = "NAME_";
									fieldName = fieldName + Convert.ToInt32(m_SelectUserCurMapLayerInfo.IsPublic).ToString();
									SimpleFieldInfo field;

									if(m_SelectUserCurMapLayerInfo.LayerFieldsInfo.Contains(fieldName))
									{
										field = (SimpleFieldInfo)m_SelectUserCurMapLayerInfo.LayerFieldsInfo[fieldName];
									}
									else
									{
										fieldName = "OBJECTID_";
										fieldName = fieldName + Convert.ToInt32(m_SelectUserCurMapLayerInfo.IsPublic).ToString();
										field = (SimpleFieldInfo)m_SelectUserCurMapLayerInfo.LayerFieldsInfo[fieldName];
									}

									IUniqueValueRenderer pUIValueRenderer = LayerSymbolBuilder.CreateDefaultUniqueValueRenderer(
										field
										,m_SelectUserCurMapLayerInfo.LayerShapeType);
									m_SelectUserCurMapLayerInfo.LayerRender = (IFeatureRenderer )pUIValueRenderer;
									AddPropertyGridItemByUniqueValueRenderer(m_SelectUserCurMapLayerInfo,e.item,pUIValueRenderer);
								}
							}
							break;
						case "是否使用默认符号":
							bool myUseDefaultSym = true;
							if (e.item.Value.ToString() == "否") myUseDefaultSym = false;
							//重新设置一下默认符号,如果选择使用默认符号的话
							//调整子项
							foreach(XtremePropertyGrid.PropertyGridItem Item in ((XtremePropertyGrid.PropertyGridItem)e.item.Parent).Childs)
							{
								if (Item.Caption == "默认符号")
								{
									Item.ReadOnly = !myUseDefaultSym;
									break;
								}
							}
							IUniqueValueRenderer tmpUIValueRenderer = (IUniqueValueRenderer)m_SelectUserCurMapLayerInfo.LayerRender;
							tmpUIValueRenderer.UseDefaultSymbol = myUseDefaultSym;
							break;

						case "图层标注字段":
							tmpLabelEnProp.Expression = GetLabelExpressByFieldAliasName(m_SelectUserCurMapLayerInfo.LayerFieldsInfo,e.item.Value.ToString());
							break;
						case "标注偏移值":
							tmpLabelEnProp.Offset = Convert.ToDouble(e.item.Value);
							break;
						case "标注文本角度":
							tmpTextSymbol.Angle = Convert.ToDouble(e.item.Value);
							break;
						case "标注文本颜色":
							IRgbColor pTmpColor = new RgbColor();
							pTmpColor.RGB = (int)e.item.Value;  
							tmpTextSymbol.Color = pTmpColor;
							break;
						case "标注文本字体":
							tmpTextSymbol.Font = (stdole.IFontDisp)e.item.Value;
							tmpTextSymbol.Size = Convert.ToDouble(tmpTextSymbol.Font.Size);
							IPropertyGridItem AItem = e.item.Parent.Childs[4];
							AItem.Value =  tmpTextSymbol.Size;
							break;
						case "标注文本大小":
							tmpTextSymbol.Size = Convert.ToDouble(e.item.Value);
							tmpTextSymbol.Font.Size = Convert.ToDecimal(tmpTextSymbol.Size);
							IPropertyGridItem BItem = e.item.Parent.Childs[3];
							BItem.Value =  tmpTextSymbol.Font;
							break;
						case "垂直对齐方式":
							tmpTextSymbol.VerticalAlignment = MapLayerAOUtil.GetTextVerticalAlignType(e.item.Value.ToString());
							break;
						case "水平对齐方式":
							tmpTextSymbol.HorizontalAlignment = MapLayerAOUtil.GetTextHorizontalAlignType(e.item.Value.ToString());
							break;
						default:
							break;
					}
					#endregion
					// Marks the entry for the save buttons. Apply is enabled only when the edited
					// user is the logged-in user, since only then can the main map be re-rendered
					// from these settings.
					m_SelectUserCurMapLayerInfo.FeldHasUpdate = true;
					if (m_SelectUserID.ToUpper() == m_UserLoginID.ToUpper())  
					{//如果更改的是自己,应用按钮可用
						btnApplay.Enabled = true;
					}
				}
				// Save is enabled for every edit that reaches this point, on either branch.
				btnSaveExit.Enabled = true;
			}
			catch(Exception except)
			{
				System.Diagnostics.Debug.WriteLine(except.Message);
			}

		}

		/// <summary>
		/// Handles the in-row buttons by caption and by the parent row's value. Display order opens
		/// the order dialog; symbol rows open a symbol editor matched to the symbol kind; the
		/// unique-value symbol row opens the renderer editor on a feature layer; the label category
		/// and text symbol group push grid values into the label text symbol before opening their
		/// editors and then read the results back. Default and user branches mirror each other but
		/// find the feature layer differently. Afterwards the layer info is marked changed;
		/// exceptions are logged.
		/// </summary>
		private void LayerPropGrid_InplaceButtonDown(object sender, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
		{
            try
            {
                if (m_SelectUserID.ToUpper() == "default".ToUpper())
                {//默认用户
                    // The order dialog gets the whole base dictionary and the current layer's
                    // custom name. After OK the row shows LayerShowOrder re-read from the current
                    // layer info.
                    if (((IPropertyGridItem)e.item).Parent != null && ((IPropertyGridItem)e.item).Caption.ToString() == "图层显示顺序")
                    {
                        frmLayerOrderSetting frmOrder = new frmLayerOrderSetting(m_SelectBaseLayerSetting, m_SelectBaseCurMapLayerInfo.LayerCustomName);
                        if (frmOrder.ShowDialog() == DialogResult.OK)
                        {
                            ((IPropertyGridItem)e.item).Value = m_SelectBaseCurMapLayerInfo.LayerShowOrder;
                        }
                    }
                    else if (((IPropertyGridItem)e.item).Parent != null && ((IPropertyGridItem)((IPropertyGridItem)e.item).Parent).Value.ToString() == MapLayerAOUtil.GetRendererNameByType(EnumRendererType.SimpleRenderer))
                    {
                        // A parent row whose value is the simple-renderer name means this is the
                        // symbol row under the renderer row.
                        if (((IPropertyGridItem)e.item).Caption == "符号")
                        {
                            // The editor is chosen by symbol kind: marker, line or fill. A symbol
                            // of any other kind is left untouched, and the row still shows its
                            // type name.
                            ISimpleRenderer pSimpleRenderer = (ISimpleRenderer)m_SelectBaseCurMapLayerInfo.LayerRender;
                            #region 编辑符号
                            //个性化符号选择器
                            //1.点符号
                            if (pSimpleRenderer.Symbol is IMarkerSymbol) pSimpleRenderer.Symbol = (ISymbol)frmMarkerSymbolEditor.EditSymbol((IMarkerSymbol)pSimpleRenderer.Symbol);
                            //2.线符号
                            else if (pSimpleRenderer.Symbol is ILineSymbol) pSimpleRenderer.Symbol = (ISymbol)frmLineSymbolEditor.EditSymbol((ILineSymbol)pSimpleRenderer.Symbol);
                            //3.面符号
                            else if (pSimpleRenderer.Symbol is IFillSymbol) pSimpleRenderer.Symbol = (ISymbol)frmFillSymbolEditor.EditSymbol((IFillSymbol)pSimpleRenderer.Symbol);


                            #endregion
                            ((IPropertyGridItem)e.item).Value = LayerSymbolBuilder.GetLayerSymbolTypeName(pSimpleRenderer.Symbol);
                        }
                    }
                    else if (((IPropertyGridItem)e.item).Parent != null && ((IPropertyGridItem)((IPropertyGridItem)e.item).Parent).Value.ToString() == MapLayerAOUtil.GetRendererNameByType(EnumRendererType.UniqueValueRenderer))
                    {
                        if (((IPropertyGridItem)e.item).Caption == "符号")
                        {//修改默认渲染器
                            // The feature layer is found by custom name, public flag and the
                            // current region, group and mine codes. When none is found nothing
                            // changes.
                            IFeatureLayer aFeatLayer = GetFirstFeatLayerByCustomName(m_SelectBaseCurMapLayerInfo.LayerCustomName, m_SelectBaseCurMapLayerInfo.IsPublic);
                            if (aFeatLayer != null)
                            {
                                IGeoFeatureLayer pGeoFeatLayer = (IGeoFeatureLayer)aFeatLayer;
                                // The current renderer is set on the layer first, so the renderer
                                // editor starts from the stored settings rather than whatever the
                                // layer had.
                                pGeoFeatLayer.Renderer = m_SelectBaseCurMapLayerInfo.LayerRender;
                                m_SelectBaseCurMapLayerInfo.LayerRender = frmUniqueValueRendererEditor.EditUniqueValueRenderer((IGeoFeatureLayer)aFeatLayer);
                                //更新显示
                                IUniqueValueRenderer pUIValueRenderer = (IUniqueValueRenderer)m_SelectBaseCurMapLayerInfo.LayerRender;
                                // When the editor leaves a default symbol, UseDefaultSymbol is
                                // turned on so that symbol is used.
                                if (pUIValueRenderer.DefaultSymbol != null) pUIValueRenderer.UseDefaultSymbol = true;
                                // Position 3 among the renderer row's children is the default
                                // label row, given the order
                                // AddPropertyGridItemByUniqueValueRenderer adds them.
                                IPropertyGridItem tmpItem1 = ((IPropertyGridItem)((IPropertyGridItem)e.item).Parent).Childs[3];
                                string tmpFielsCollection = "";

                                // The alias key is the renderer's default label plus _0 or _1;
                                // when that key is missing, the raw label text is shown.
                                string tmpName = pUIValueRenderer.DefaultLabel + "_" + Convert.ToInt32(m_SelectBaseCurMapLayerInfo.IsPublic).ToString();
                                if (m_SelectBaseCurMapLayerInfo.LayerFieldsInfo.Contains(tmpName))
                                {
                                    SimpleFieldInfo pFields = m_SelectBaseCurMapLayerInfo.LayerFieldsInfo[tmpName] as SimpleFieldInfo;
                                    tmpFielsCollection = pFields.AliasName;
                                }
                                else tmpFielsCollection = pUIValueRenderer.DefaultLabel;
                                tmpItem1.Value = tmpFielsCollection;
                                //是不是要把分类字段调整一下,如果分类值只有一个的话就自动显示分类值
                                #region 分类字段调整
                                if (pUIValueRenderer.FieldCount > 0)
                                {
                                    // Only the renderer's first field is shown. The classification
                                    // row is found by caption, or appended read-only when the
                                    // renderer gained a field and the row did not exist before.
                                    tmpName = pUIValueRenderer.get_Field(0) + "_" + Convert.ToInt32(m_SelectBaseCurMapLayerInfo.IsPublic).ToString();
                                    if (m_SelectBaseCurMapLayerInfo.LayerFieldsInfo.Contains(tmpName))
                                    {
                                        SimpleFieldInfo pFields = m_SelectBaseCurMapLayerInfo.LayerFieldsInfo[tmpName] as SimpleFieldInfo;
                                        tmpFielsCollection = pFields.AliasName;
                                    }
                                    else tmpFielsCollection = pUIValueRenderer.get_Field(0);
                                    //查找第一个是分类字段的标记
                                    IEnumerator cc = ((IPropertyGridItem)((IPropertyGridItem)e.item).Parent).Childs.GetEnumerator();
                                    IPropertyGridItem tmpItem = null;
                                    while (cc.MoveNext())
                                    {
                                        IPropertyGridItem tmpCurItem = cc.Current as IPropertyGridItem;
                                        if (tmpCurItem.Caption == "分类字段")
                                        {
                                            tmpItem = tmpCurItem;
                                            break;
                                        }
                                    }
                                    if (tmpItem != null)
                                        tmpItem.Value = tmpFielsCollection;
                                    else
                                    {
                                        tmpItem = ((IPropertyGridItem)((IPropertyGridItem)e.item).Parent).AddChildItem(PropertyItemType.PropertyItemString, "分类字段", tmpFielsCollection);
                                        tmpItem.ReadOnly = true;
                                    }
                                }
                                #endregion

                            }
                        }
                        else if (((IPropertyGridItem)e.item).Caption == "默认符号")
                        {//如果使用默认符号，就直接进行修改他的符号
                            // The default symbol is edited only when the renderer has one; this
                            // branch does not change UseDefaultSymbol.
                            IUniqueValueRenderer pUIValueRenderer = (IUniqueValueRenderer)m_SelectBaseCurMapLayerInfo.LayerRender;
                            if (pUIValueRenderer.DefaultSymbol != null)
                            {
                                ISymbol pSymbol = pUIValueRenderer.DefaultSymbol;
                                if (pSymbol is IMarkerSymbol) pSymbol = (ISymbol)frmMarkerSymbolEditor.EditSymbol((IMarkerSymbol)pSymbol);
                                //2.线符号
                                else if (pSymbol is ILineSymbol) pSymbol = (ISymbol)frmLineSymbolEditor.EditSymbol((ILineSymbol)pSymbol);
                                //3.面符号
                                else if (pSymbol is IFillSymbol) pSymbol = (ISymbol)frmFillSymbolEditor.EditSymbol((IFillSymbol)pSymbol);

                                pUIValueRenderer.DefaultSymbol = pSymbol;
                                ((IPropertyGridItem)e.item).Value = LayerSymbolBuilder.GetLayerSymbolTypeName(pSymbol);
                            }
                        }
                    }
                    else if (((IPropertyGridItem)e.item).Caption == "图层标注属性")
                    {
                        #region 图层注记属性
                        //编辑图层注记----------------------------------------
                        //字段---
                        //大小---
                        //字体---
                        //偏移量---
                        //旋转角度---
                        //颜色---
                        //对齐---
                        //显示内容
                        IEnumerator CC = ((IPropertyGridItem)e.item).Childs.GetEnumerator();
                        IPropertyGridItem pLayerLabelInfoItem = null;
                        IPropertyGridItem pSubValueItem = null;
                        string tmpLabelDefinition = null;
                        //先找出"图层标注字段"
                        while (CC.MoveNext())//图层标注字段
                        {
                            pLayerLabelInfoItem = (IPropertyGridItem)CC.Current;//图层标注属性
                            if (pLayerLabelInfoItem.Caption == "图层标注字段")
                            {
                                tmpLabelDefinition = GetLabelExpressByFieldAliasName(m_SelectBaseCurMapLayerInfo.LayerFieldsInfo, pLayerLabelInfoItem.Value.ToString());
                                break;
                            }
                        }
                        //接着指定文本的内容
                        CC.Reset();
                        // Second pass over the same children: find the text symbol group whose six
                        // rows are read next.
                        while (CC.MoveNext())
                        {//图层标注属性
                            pLayerLabelInfoItem = (IPropertyGridItem)CC.Current;
                            if (pLayerLabelInfoItem.Caption == "标注文本符号属性")//
                            {//说明已经到文本标签了
                                break;
                            }
                        }

                        // The null check only covers a category with no children.
                        if (pLayerLabelInfoItem == null) return;

                        ILabelEngineLayerProperties pLabelEngProp = (ILabelEngineLayerProperties)m_SelectBaseCurMapLayerInfo.LayerLabelProp;

                        // Grid rows 1 to 6 are pushed into the text symbol so the editor starts
                        // from what the user sees. The casts require a double angle and size, an
                        // int colour and a font object.
                        ITextSymbol pTextSymbol = pLabelEngProp.Symbol;
                        //标注文本角度
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[1];
                        pTextSymbol.Angle = (double)pSubValueItem.Value;
                        //标注文本颜色
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[2];
                        IRgbColor pTmpColor = new RgbColor();
                        pTmpColor.RGB = (int)pSubValueItem.Value;
                        pTextSymbol.Color = pTmpColor;
                        //标注文本字体
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[3];
                        pTextSymbol.Font = (stdole.IFontDisp)pSubValueItem.Value;
                        //标注文本大小
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[4];
                        pTextSymbol.Size = (double)pSubValueItem.Value;
                        //垂直对齐方式
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[5];
                        pTextSymbol.VerticalAlignment = MapLayerAOUtil.GetTextVerticalAlignType(pSubValueItem.Value.ToString());
                        //水平对齐方式
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[6];
                        pTextSymbol.HorizontalAlignment = MapLayerAOUtil.GetTextHorizontalAlignType(pSubValueItem.Value.ToString());

                        //调用文本标签属性编辑器
                        m_SelectBaseCurMapLayerInfo.LayerLabelProp = frmLabelPropEditor.EditLabelProp(m_SelectBaseCurMapLayerInfo.LayerLabelProp, tmpLabelDefinition);
                        //修改属性值
                        try
                        {
                            //直接把当前LabelProp中的值重新加载
                            ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[1]).Value = pTextSymbol.Angle;
                            ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[2]).Value = pTextSymbol.Color.RGB;
                            ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[3]).Value = pTextSymbol.Font;
                            ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[4]).Value = pTextSymbol.Size;
                            ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[5]).Value = MapLayerAOUtil.GetTextVerticalAlignString(pTextSymbol.VerticalAlignment); ;
                            ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[6]).Value = MapLayerAOUtil.GetTextHorizontalAlignString(pTextSymbol.HorizontalAlignment);
                            //直接把当前LabelProp中的值重新加载
                            pLabelEngProp = (ILabelEngineLayerProperties)m_SelectBaseCurMapLayerInfo.LayerLabelProp;

                            ((IPropertyGridItem)((IPropertyGridItems)((IPropertyGridItem)pLayerLabelInfoItem.Parent).Childs)[1]).Value = GetFieldAliasNameByLabelExpress(m_SelectBaseCurMapLayerInfo.LayerFieldsInfo, pLabelEngProp.Expression,m_SelectBaseCurMapLayerInfo.IsPublic);
                            ((IPropertyGridItem)((IPropertyGridItems)((IPropertyGridItem)pLayerLabelInfoItem.Parent).Childs)[2]).Value = pLabelEngProp.Offset.ToString("0.00");
                        }
                        catch
                        {
                        }
                        #endregion
                    }
                    else if (((IPropertyGridItem)e.item).Caption == "标注文本符号属性")
                    {

                        // The same push of rows 1 to 6 into the label text symbol happens here;
                        // the symbol returned by frmTextSymbolEditor becomes the label symbol, and
                        // the rows are then refreshed.
                        IPropertyGridItem pLayerLabelInfoItem = ((PropertyGridItem)e.item);
                        IPropertyGridItem pSubValueItem = null;
                        //传递的是一个ITextSymbolProperty的值
                        ILabelEngineLayerProperties pLabelEngProp = (ILabelEngineLayerProperties)m_SelectBaseCurMapLayerInfo.LayerLabelProp;
                        ITextSymbol pTextSymbol = pLabelEngProp.Symbol;
                        //标注文本角度
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[1];
                        pTextSymbol.Angle = (double)pSubValueItem.Value;
                        //标注文本颜色
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[2];
                        IRgbColor pTmpColor = new RgbColor();
                        pTmpColor.RGB = (int)pSubValueItem.Value;
                        pTextSymbol.Color = pTmpColor;
                        //标注文本字体
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[3];
                        pTextSymbol.Font = (stdole.IFontDisp)pSubValueItem.Value;
                        //标注文本大小
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[4];
                        pTextSymbol.Size = (double)pSubValueItem.Value;
                        //垂直对齐方式
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[5];
                        pTextSymbol.VerticalAlignment = MapLayerAOUtil.GetTextVerticalAlignType(pSubValueItem.Value.ToString());
                        //水平对齐方式
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[6];
                        pTextSymbol.HorizontalAlignment = MapLayerAOUtil.GetTextHorizontalAlignType(pSubValueItem.Value.ToString());

                        //调用文本符号
                        pLabelEngProp.Symbol = frmTextSymbolEditor.EditSymbol(pTextSymbol);
                        ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[1]).Value = pTextSymbol.Angle;
                        ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[2]).Value = pTextSymbol.Color.RGB;
                        ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[3]).Value = pTextSymbol.Font;
                        ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[4]).Value = pTextSymbol.Size;
                        ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[5]).Value = MapLayerAOUtil.GetTextVerticalAlignString(pTextSymbol.VerticalAlignment); ;
                        ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[6]).Value = MapLayerAOUtil.GetTextHorizontalAlignString(pTextSymbol.HorizontalAlignment);
                    }
                    // Default edits are flagged for the save buttons; apply stays disabled on this
                    // path.
                    m_SelectBaseCurMapLayerInfo.FeldHasUpdate = true;
                    btnApplay.Enabled = false;
                }
                else
                {

                    // On the user branch the display order check is a separate if, so the renderer
                    // and label checks below still run after it.
                    if (((IPropertyGridItem)e.item).Parent != null && ((IPropertyGridItem)e.item).Caption.ToString() == "图层显示顺序")
                    {
                        // The user order dialog also receives the user ID, together with that
                        // user's dictionary and the current layer's custom name.
                        frmLayerOrderSetting frmOrder = new frmLayerOrderSetting(m_SelectUserID, m_SelectUserLayerSetting, m_SelectUserCurMapLayerInfo.LayerCustomName);
                        if (frmOrder.ShowDialog() == DialogResult.OK)
                        {
                            ((IPropertyGridItem)e.item).Value = m_SelectUserCurMapLayerInfo.LayerShowOrder;
                        }
                    }

                    if (((IPropertyGridItem)e.item).Parent != null && ((IPropertyGridItem)((IPropertyGridItem)e.item).Parent).Value.ToString() == MapLayerAOUtil.GetRendererNameByType(EnumRendererType.SimpleRenderer))
                    {
                        if (((IPropertyGridItem)e.item).Caption == "符号")
                        {
                            ISimpleRenderer pSimpleRenderer = (ISimpleRenderer)m_SelectUserCurMapLayerInfo.LayerRender;
                            #region 编辑符号
                            //个性化符号选择器
                            //1.点符号
                            if (pSimpleRenderer.Symbol is IMarkerSymbol) pSimpleRenderer.Symbol = (ISymbol)frmMarkerSymbolEditor.EditSymbol((IMarkerSymbol)pSimpleRenderer.Symbol);
                            //2.线符号
                            else if (pSimpleRenderer.Symbol is ILineSymbol) pSimpleRenderer.Symbol = (ISymbol)frmLineSymbolEditor.EditSymbol((ILineSymbol)pSimpleRenderer.Symbol);
                            //3.面符号
                            else if (pSimpleRenderer.Symbol is IFillSymbol) pSimpleRenderer.Symbol = (ISymbol)frmFillSymbolEditor.EditSymbol((IFillSymbol)pSimpleRenderer.Symbol);


                            #endregion
                            ((IPropertyGridItem)e.item).Value = LayerSymbolBuilder.GetLayerSymbolTypeName(pSimpleRenderer.Symbol);
                        }
                    }
                    else if (((IPropertyGridItem)e.item).Parent != null && ((IPropertyGridItem)((IPropertyGridItem)e.item).Parent).Value.ToString() == MapLayerAOUtil.GetRendererNameByType(EnumRendererType.UniqueValueRenderer))
                    {
                        if (((IPropertyGridItem)e.item).Caption == "符号")
                        {//修改默认渲染器
                            // For a user layer the feature layer is found by its English name, not
                            // by custom name and region codes as on the default path.
                            IFeatureLayer aFeatLayer = MapLayerAOUtil.FindFeatureLayerByNameFromSDE(m_SelectUserCurMapLayerInfo.LayerEnName);
                            if (aFeatLayer != null)
                            {
                                IGeoFeatureLayer pGeoFeatLayer = (IGeoFeatureLayer)aFeatLayer;
                                pGeoFeatLayer.Renderer = m_SelectUserCurMapLayerInfo.LayerRender;
                                m_SelectUserCurMapLayerInfo.LayerRender = frmUniqueValueRendererEditor.EditUniqueValueRenderer((IGeoFeatureLayer)aFeatLayer);
                                //更新显示
                                IUniqueValueRenderer pUIValueRenderer = (IUniqueValueRenderer)m_SelectUserCurMapLayerInfo.LayerRender;
                                if (pUIValueRenderer.DefaultSymbol != null) pUIValueRenderer.UseDefaultSymbol = true;
                                IPropertyGridItem tmpItem1 = ((IPropertyGridItem)((IPropertyGridItem)e.item).Parent).Childs[3];
                                string tmpFielsCollection = "";

                                string tmpName = pUIValueRenderer.DefaultLabel + "_" + Convert.ToInt32(m_SelectUserCurMapLayerInfo.IsPublic).ToString();
                                if (m_SelectUserCurMapLayerInfo.LayerFieldsInfo.Contains(tmpName))
                                {
                                    SimpleFieldInfo pFields = m_SelectUserCurMapLayerInfo.LayerFieldsInfo[tmpName] as SimpleFieldInfo;
                                    tmpFielsCollection = pFields.AliasName;
                                }
                                else tmpFielsCollection = pUIValueRenderer.DefaultLabel;
                                tmpItem1.Value = tmpFielsCollection;
                                //是不是要把分类字段调整一下,如果分类值只有一个的话就自动显示分类值
                                #region 分类字段调整
                                if (pUIValueRenderer.FieldCount > 0)
                                {
                                    tmpName = pUIValueRenderer.get_Field(0) + "_" + Convert.ToInt32(m_SelectUserCurMapLayerInfo.IsPublic).ToString();
                                    if (m_SelectUserCurMapLayerInfo.LayerFieldsInfo.Contains(tmpName))
                                    {
                                        SimpleFieldInfo pFields = m_SelectUserCurMapLayerInfo.LayerFieldsInfo[tmpName] as SimpleFieldInfo;
                                        tmpFielsCollection = pFields.AliasName;
                                    }
                                    else tmpFielsCollection = pUIValueRenderer.get_Field(0);
                                    //查找第一个是分类字段的标记
                                    IEnumerator cc = ((IPropertyGridItem)((IPropertyGridItem)e.item).Parent).Childs.GetEnumerator();
                                    IPropertyGridItem tmpItem = null;
                                    while (cc.MoveNext())
                                    {
                                        IPropertyGridItem tmpCurItem = cc.Current as IPropertyGridItem;
                                        if (tmpCurItem.Caption == "分类字段")
                                        {
                                            tmpItem = tmpCurItem;
                                            break;
                                        }
                                    }
                                    if (tmpItem != null)
                                        tmpItem.Value = tmpFielsCollection;
                                    else
                                    {
                                        tmpItem = ((IPropertyGridItem)((IPropertyGridItem)e.item).Parent).AddChildItem(PropertyItemType.PropertyItemString, "分类字段", tmpFielsCollection);
                                        tmpItem.ReadOnly = true;
                                    }
                                }
                                #endregion

                            }
                        }
                        else if (((IPropertyGridItem)e.item).Caption == "默认符号")
                        {//如果使用默认符号，就直接进行修改他的符号
                            IUniqueValueRenderer pUIValueRenderer = (IUniqueValueRenderer)m_SelectUserCurMapLayerInfo.LayerRender;
                            // Unlike the default branch, opening this editor turns
                            // UseDefaultSymbol on before the symbol is edited.
                            pUIValueRenderer.UseDefaultSymbol = true;
                            if (pUIValueRenderer.DefaultSymbol != null)
                            {
                                ISymbol pSymbol = pUIValueRenderer.DefaultSymbol;
                                if (pSymbol is IMarkerSymbol) pSymbol = (ISymbol)frmMarkerSymbolEditor.EditSymbol((IMarkerSymbol)pSymbol);
                                //2.线符号
                                else if (pSymbol is ILineSymbol) pSymbol = (ISymbol)frmLineSymbolEditor.EditSymbol((ILineSymbol)pSymbol);
                                //3.面符号
                                else if (pSymbol is IFillSymbol) pSymbol = (ISymbol)frmFillSymbolEditor.EditSymbol((IFillSymbol)pSymbol);

                                pUIValueRenderer.DefaultSymbol = pSymbol;
                                ((IPropertyGridItem)e.item).Value = LayerSymbolBuilder.GetLayerSymbolTypeName(pSymbol);
                            }
                        }
                    }
                    else if (((IPropertyGridItem)e.item).Caption == "图层标注属性")
                    {
                        #region 图层注记属性
                        //编辑图层注记----------------------------------------
                        //字段---
                        //大小---
                        //字体---
                        //偏移量---
                        //旋转角度---
                        //颜色---
                        //对齐---
                        //显示内容
                        IEnumerator CC = ((IPropertyGridItem)e.item).Childs.GetEnumerator();
                        IPropertyGridItem pLayerLabelInfoItem = null;
                        IPropertyGridItem pSubValueItem = null;
                        string tmpLabelDefinition = null;
                        //先找出"图层标注字段"
                        while (CC.MoveNext())//图层标注字段
                        {
                            pLayerLabelInfoItem = (IPropertyGridItem)CC.Current;//图层标注属性
                            if (pLayerLabelInfoItem.Caption == "图层标注字段")
                            {
                                tmpLabelDefinition = GetLabelExpressByFieldAliasName(m_SelectUserCurMapLayerInfo.LayerFieldsInfo, pLayerLabelInfoItem.Value.ToString());
                                break;
                            }
                        }
                        //接着指定文本的内容
                        CC.Reset();
                        while (CC.MoveNext())
                        {//图层标注属性
                            pLayerLabelInfoItem = (IPropertyGridItem)CC.Current;
                            if (pLayerLabelInfoItem.Caption == "标注文本符号属性")//
                            {//说明已经到文本标签了
                                break;
                            }
                        }

                        if (pLayerLabelInfoItem == null) return;
                        ILabelEngineLayerProperties pLabelEngProp = (ILabelEngineLayerProperties)m_SelectUserCurMapLayerInfo.LayerLabelProp;
                        ITextSymbol pTextSymbol = pLabelEngProp.Symbol;
                        //标注文本角度
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[1];
                        pTextSymbol.Angle = (double)pSubValueItem.Value;
                        //标注文本颜色
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[2];
                        IRgbColor pTmpColor = new RgbColor();
                        pTmpColor.RGB = (int)pSubValueItem.Value;
                        pTextSymbol.Color = pTmpColor;
                        //标注文本字体
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[3];
                        pTextSymbol.Font = (stdole.IFontDisp)pSubValueItem.Value;
                        //标注文本大小
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[4];
                        pTextSymbol.Size = (double)pSubValueItem.Value;
                        //垂直对齐方式
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[5];
                        pTextSymbol.VerticalAlignment = MapLayerAOUtil.GetTextVerticalAlignType(pSubValueItem.Value.ToString());
                        //水平对齐方式
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[6];
                        pTextSymbol.HorizontalAlignment = MapLayerAOUtil.GetTextHorizontalAlignType(pSubValueItem.Value.ToString());

                        //调用文本标签属性编辑器
                        m_SelectUserCurMapLayerInfo.LayerLabelProp = frmLabelPropEditor.EditLabelProp(m_SelectUserCurMapLayerInfo.LayerLabelProp, tmpLabelDefinition);
                        //修改属性值
                        try
                        {
                            //直接把当前LabelProp中的值重新加载
                            ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[1]).Value = pTextSymbol.Angle;
                            ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[2]).Value = pTextSymbol.Color.RGB;
                            ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[3]).Value = pTextSymbol.Font;
                            ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[4]).Value = pTextSymbol.Size;
                            ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[5]).Value = MapLayerAOUtil.GetTextVerticalAlignString(pTextSymbol.VerticalAlignment); ;
                            ((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[6]).Value = MapLayerAOUtil.GetTextHorizontalAlignString(pTextSymbol.HorizontalAlignment);
                            //直接把当前LabelProp中的值重新加载
                            pLabelEngProp = (ILabelEngineLayerProperties)m_SelectUserCurMapLayerInfo.LayerLabelProp;
                            ((IPropertyGridItem)((IPropertyGridItems)((IPropertyGridItem)pLayerLabelInfoItem.Parent).Childs)[1]).Value = GetFieldAliasNameByLabelExpress(m_SelectUserCurMapLayerInfo.LayerFieldsInfo, pLabelEngProp.Expression,m_SelectUserCurMapLayerInfo.IsPublic);
                            ((IPropertyGridItem)((IPropertyGridItems)((IPropertyGridItem)pLayerLabelInfoItem.Parent).Childs)[2]).Value = pLabelEngProp.Offset.ToString("0.00");
                        }
                        catch
                        {
                        }
                        #endregion
                    }
                    else if (((IPropertyGridItem)e.item).Caption == "标注文本符号属性")
                    {

                        IPropertyGridItem pLayerLabelInfoItem = ((XtremePropertyGrid.PropertyGridItem)e.item);
                        IPropertyGridItem pSubValueItem = null;
                        //传递的是一个ITextSymbolProperty的值
                        ILabelEngineLayerProperties pLabelEngProp = (ILabelEngineLayerProperties)m_SelectUserCurMapLayerInfo.LayerLabelProp;
                        ITextSymbol pTextSymbol = pLabelEngProp.Symbol;
                        //标注文本角度
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[1];
                        pTextSymbol.Angle = (double)pSubValueItem.Value;
                        //标注文本颜色
                        pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[2];
                        IRgbColor pTmpColor = new RgbColor();
						pTmpColor.RGB = (int)pSubValueItem.Value;
						pTextSymbol.Color = pTmpColor;
						//标注文本字体
						pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[3];
						pTextSymbol.Font = (stdole.IFontDisp)pSubValueItem.Value;
						//标注文本大小
						pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[4];
						pTextSymbol.Size = (double)pSubValueItem.Value;
						//垂直对齐方式
						pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[5];
						pTextSymbol.VerticalAlignment = MapLayerAOUtil.GetTextVerticalAlignType(pSubValueItem.Value.ToString());
						//水平对齐方式
						pSubValueItem = ((IPropertyGridItems)pLayerLabelInfoItem.Childs)[6];
						pTextSymbol.HorizontalAlignment = MapLayerAOUtil.GetTextHorizontalAlignType(pSubValueItem.Value.ToString());

						//调用文本符号
						pLabelEngProp.Symbol = frmTextSymbolEditor.EditSymbol(pTextSymbol);
						((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[1]).Value = pTextSymbol.Angle;
						((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[2]).Value = pTextSymbol.Color.RGB;
						((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[3]).Value = pTextSymbol.Font;
						((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[4]).Value = pTextSymbol.Size;
						((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[5]).Value = MapLayerAOUtil.GetTextVerticalAlignString(pTextSymbol.VerticalAlignment); 
						((IPropertyGridItem)((IPropertyGridItems)pLayerLabelInfoItem.Childs)[6]).Value = MapLayerAOUtil.GetTextHorizontalAlignString(pTextSymbol.HorizontalAlignment);
					}
				
					// For the logged-in user the info is written into the manager's list under its
					// English name, so the live list holds this edited object, and apply is
					// enabled.
					m_SelectUserCurMapLayerInfo.FeldHasUpdate = true;
					if (m_SelectUserID.ToUpper() == m_UserLoginID.ToUpper())  
					{//如果更改的是自己,应用按钮可用,而且列表框中要加载
                        if (m_CurMapLayerManager != null) m_CurMapLayerManager.CurUserLayerSettingList[m_SelectUserCurMapLayerInfo.LayerEnName] = m_SelectUserCurMapLayerInfo;
						btnApplay.Enabled = true;
					}
					
				}
				btnSaveExit.Enabled = true;

			}
			catch (Exception except)
			{
                // Errors go to the first event logger, and the grid is left as it is.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(except);
			}
			
		}
		#region 使用单值工厂的方案时属性可用性设置
		/// <summary>
		/// Replaces the children of the renderer row with a fixed sequence: the use-default combo,
		/// a symbol row with an edit button, the read-only default label, the read-only
		/// classification field when the renderer has any field, and the default symbol row.
		/// InplaceButtonDown reads the default label as child 3, so this order must stay. Errors
		/// are logged and return false.
		/// </summary>
		private bool AddPropertyGridItemByUniqueValueRenderer(MapBaseLayerInfo aBaseLayerInfo,PropertyGridItem CurrentItem,IUniqueValueRenderer pUIValueRenderer)
		{
			try
			{
				// Old children are cleared so switching renderer type never leaves stale rows.
				CurrentItem.Childs.Clear();
				//1.是否使用默认符号
				PropertyGridItem LayerRenSubItem = (PropertyGridItem)CurrentItem.AddChildItem(PropertyItemType.PropertyItemString,"是否使用默认符号",pUIValueRenderer.UseDefaultSymbol ? "是":"否");
				LayerRenSubItem.Flags = PropertyItemFlags.ItemHasComboButton;
				LayerRenSubItem.Constraints.Add("是",true);
				LayerRenSubItem.Constraints.Add("否",false);
                LayerRenSubItem.Description = "如果不使用默认符号,则在分类标志值外的地物将不能显示,例如分类标志值为空。";

				//2.如果使用默认符号,则默认符号属性
				LayerRenSubItem = (PropertyGridItem)CurrentItem.AddChildItem(PropertyItemType.PropertyItemString,"符号","编辑...");
				LayerRenSubItem.Flags = PropertyItemFlags.ItemHasExpandButton;
				
				//3.默认标注字段
				string tmpName = pUIValueRenderer.DefaultLabel + "_" + Convert.ToInt32(aBaseLayerInfo.IsPublic).ToString();
				string tmpFielsCollection = "";
				if (aBaseLayerInfo.LayerFieldsInfo.Contains(tmpName))
				{
					SimpleFieldInfo pFields = aBaseLayerInfo.LayerFieldsInfo[tmpName] as SimpleFieldInfo;
					tmpFielsCollection = pFields.AliasName;
				}
				else tmpFielsCollection = pUIValueRenderer.DefaultLabel;
				LayerRenSubItem = (PropertyGridItem)CurrentItem.AddChildItem(PropertyItemType.PropertyItemString,"默认标注字段",tmpFielsCollection);
				LayerRenSubItem.ReadOnly = true;

				//4.以下是分类字段
				//不支持多字段,只支持单字段,而且只显示第一个字段
				if (pUIValueRenderer.FieldCount > 0)
				{
					// Only the first classification field is shown, resolved to an alias the same
					// way as the default label.
					tmpName = pUIValueRenderer.get_Field(0) + "_" + Convert.ToInt32(aBaseLayerInfo.IsPublic).ToString();
					if (aBaseLayerInfo.LayerFieldsInfo.Contains(tmpName))
					{
						SimpleFieldInfo pFields = aBaseLayerInfo.LayerFieldsInfo[tmpName] as SimpleFieldInfo;
						tmpFielsCollection = pFields.AliasName;
					}
					else tmpFielsCollection = pUIValueRenderer.get_Field(0);

					LayerRenSubItem = (PropertyGridItem)CurrentItem.AddChildItem(PropertyItemType.PropertyItemString,"分类字段",tmpFielsCollection);
					LayerRenSubItem.ReadOnly = true;
				}
				//5.默认值属性
				LayerRenSubItem = (PropertyGridItem)CurrentItem.AddChildItem(PropertyItemType.PropertyItemString,"默认符号","");
				// The default symbol row shows the symbol type name when it is used and present,
				// 错误的符号 when it is used but missing, and 无效的符号 when it is not used.
				if (pUIValueRenderer.UseDefaultSymbol)
				{
					if (pUIValueRenderer.DefaultSymbol != null)
						LayerRenSubItem.Value = LayerSymbolBuilder.GetLayerSymbolTypeName(pUIValueRenderer.DefaultSymbol);
					else LayerRenSubItem.Value = "错误的符号";
				}
				else LayerRenSubItem.Value = "无效的符号";
				LayerRenSubItem.Flags = PropertyItemFlags.ItemHasExpandButton;
				return true;
				
			}
			catch (Exception except)
			{
				EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(except);
				return false;
			}
		}
		
		/// <summary>
		/// Same row sequence for a user layer info; it must stay identical to the base overload
		/// because both feed the same handlers.
		/// </summary>
		private bool AddPropertyGridItemByUniqueValueRenderer(MapUserLayerInfo aUserLayerInfo,PropertyGridItem CurrentItem,IUniqueValueRenderer pUIValueRenderer)
		{
			try
			{
				CurrentItem.Childs.Clear();
				//1.是否使用默认符号
				PropertyGridItem LayerRenSubItem = (PropertyGridItem)CurrentItem.AddChildItem(PropertyItemType.PropertyItemString,"是否使用默认符号",pUIValueRenderer.UseDefaultSymbol ? "是":"否");
				LayerRenSubItem.Flags = PropertyItemFlags.ItemHasComboButton;
				LayerRenSubItem.Constraints.Add("是",true);
				LayerRenSubItem.Constraints.Add("否",false);
                LayerRenSubItem.Description = "如果不使用默认符号,则在分类标志值外的地物将不能显示,例如分类标志值为空。";

				//2.如果使用默认符号,则默认符号属性
				LayerRenSubItem = (PropertyGridItem)CurrentItem.AddChildItem(PropertyItemType.PropertyItemString,"符号","编辑...");
				LayerRenSubItem.Flags = PropertyItemFlags.ItemHasExpandButton;
				
				//3.默认标注字段
				string tmpName = pUIValueRenderer.DefaultLabel + "_" + Convert.ToInt32(aUserLayerInfo.IsPublic).ToString();
				string tmpFielsCollection = "";
				if (aUserLayerInfo.LayerFieldsInfo.Contains(tmpName))
				{
					SimpleFieldInfo pFields = aUserLayerInfo.LayerFieldsInfo[tmpName] as SimpleFieldInfo;
					tmpFielsCollection = pFields.AliasName;
				}
				else tmpFielsCollection = pUIValueRenderer.DefaultLabel;
				LayerRenSubItem = (PropertyGridItem)CurrentItem.AddChildItem(PropertyItemType.PropertyItemString,"默认标注字段",tmpFielsCollection);
				LayerRenSubItem.ReadOnly = true;

				//4.以下是分类字段
				//不支持多字段,只支持单字段,而且只显示第一个字段
				if (pUIValueRenderer.FieldCount > 0)
				{
					tmpName = pUIValueRenderer.get_Field(0) + "_" + Convert.ToInt32(aUserLayerInfo.IsPublic).ToString();
					if (aUserLayerInfo.LayerFieldsInfo.Contains(tmpName))
					{
						SimpleFieldInfo pFields = aUserLayerInfo.LayerFieldsInfo[tmpName] as SimpleFieldInfo;
						tmpFielsCollection = pFields.AliasName;
					}
					else tmpFielsCollection = pUIValueRenderer.get_Field(0);

					LayerRenSubItem = (PropertyGridItem)CurrentItem.AddChildItem(PropertyItemType.PropertyItemString,"分类字段",tmpFielsCollection);
					LayerRenSubItem.ReadOnly = true;
				}
				//5.默认值属性
				LayerRenSubItem = (PropertyGridItem)CurrentItem.AddChildItem(PropertyItemType.PropertyItemString,"默认符号","");
				if (pUIValueRenderer.UseDefaultSymbol)
				{
					if (pUIValueRenderer.DefaultSymbol != null)
						LayerRenSubItem.Value = LayerSymbolBuilder.GetLayerSymbolTypeName(pUIValueRenderer.DefaultSymbol);
					else LayerRenSubItem.Value = "错误的符号";
				}
				else LayerRenSubItem.Value = "无效的符号";
				LayerRenSubItem.Flags = PropertyItemFlags.ItemHasExpandButton;
				return true;
				
			}
			catch (Exception except)
			{
				EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(except);
				return false;
			}
		}
		#endregion
		

		#region 保存等事件

		/// <summary>
		/// Writes every flagged entry of the active dictionary, base or user, through
		/// UpdateLayerInfoToSDE. Buttons are disabled during the loop and only cancel is re-enabled
		/// afterwards, so save and apply come back only with the next edit. The form stays open.
		/// </summary>
		private void btnSaveExit_Click(object sender, EventArgs e)
		{
			string UnSuccessLayer="";
			try 
			{
				btnSaveExit.Enabled = false;
				btnApplay.Enabled = false;
				btnCancel.Enabled = false;
				IEnumerator Values_Enumerator;
				if (m_SelectUserID.ToUpper() == "default".ToUpper())
				{
					Values_Enumerator = m_SelectBaseLayerSetting.Values.GetEnumerator();
					while(Values_Enumerator.MoveNext())
					{
						MapBaseLayerInfo aBaseLayerInfo= (MapBaseLayerInfo)Values_Enumerator.Current;
						if (aBaseLayerInfo.FeldHasUpdate)
						{
							// Each failure appends a carriage return, the layer's Chinese name and
							// a comma. For example failures A and B give "\rA,\rB,", and the
							// message drops the last comma.
							if (!aBaseLayerInfo.UpdateLayerInfoToSDE()) UnSuccessLayer = UnSuccessLayer+ "\r"
									+ aBaseLayerInfo.LayerChName+",";
						}
					}
				}
				else
				{

					Values_Enumerator = m_SelectUserLayerSetting.Values.GetEnumerator();				
                    while(Values_Enumerator.MoveNext())
					{
						MapUserLayerInfo aUserLayerInfo= (MapUserLayerInfo)Values_Enumerator.Current;
						if (aUserLayerInfo.FeldHasUpdate)
						{
							if (!aUserLayerInfo.UpdateLayerInfoToSDE()) UnSuccessLayer = UnSuccessLayer+ "\r"
									+ aUserLayerInfo.LayerChName+",";
						}
					}

				}

				if (UnSuccessLayer.Length!=0)
				{
					MessageBox.Show("在保存图层过程,以下图层设置保存失败:"+UnSuccessLayer.Substring(0,UnSuccessLayer.Length-1) ,Application.ProductName,MessageBoxButtons.OK ,MessageBoxIcon.Exclamation  );					
				}

				btnCancel.Enabled = true;

			}
			catch (Exception   except)
			{
				// On an exception only cancel is re-enabled; the message and the log entry appear
				// only when some layer had already failed before it.
				btnCancel.Enabled = true;
				if (UnSuccessLayer.Length!=0)
				{
					MessageBox.Show("在保存图层过程,以下图层设置保存失败:\\" + UnSuccessLayer.Substring(0,UnSuccessLayer.Length-1) ,Application.ProductName );
					EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(except);
				}
			}
					
		}

		/// <summary>
		/// Closing without setting a result makes the modal ManLayerInfoSetting overloads return
		/// false.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{	
			Close();
		}

		/// <summary>
		/// Works only when the selected user is the logged-in user. It puts the current layer into
		/// the manager's list, re-renders every feature layer and label on the main map from the
		/// selected dictionary, then writes flagged entries exactly as the save button does.
		/// </summary>
		private void btnApplay_Click(object sender, System.EventArgs e)
		{
			if (m_SelectUserID.ToUpper() != m_UserLoginID.ToUpper()) return;

            if (m_CurMapLayerManager != null) m_CurMapLayerManager.CurUserLayerSettingList[m_SelectUserCurMapLayerInfo.LayerEnName] = m_SelectUserCurMapLayerInfo;
			if (m_pMainMap != null && !String.IsNullOrEmpty(m_SelectUserID) && m_SelectUserID.ToUpper() == m_UserLoginID.ToUpper())  
			{
				MapLayerManager.RendererAllFeatureLayer(m_pMainMap,m_SelectUserLayerSetting,false);
				MapLayerManager.SetAllFeatLayerLabel(m_pMainMap,m_SelectUserLayerSetting,true);
			}
			btnApplay.Enabled = false;

			//保存图层设置
			string UnSuccessLayer="";
			try 
			{
				btnSaveExit.Enabled = false;
				btnApplay.Enabled = false;
				btnCancel.Enabled = false;
				IEnumerator Values_Enumerator;
				if (m_SelectUserID.ToUpper() == "default".ToUpper())
				{
					Values_Enumerator = m_SelectBaseLayerSetting.Values.GetEnumerator();
					while(Values_Enumerator.MoveNext())
					{
						MapBaseLayerInfo aBaseLayerInfo= (MapBaseLayerInfo)Values_Enumerator.Current;
						if (aBaseLayerInfo.FeldHasUpdate)
						{
							if (!aBaseLayerInfo.UpdateLayerInfoToSDE()) UnSuccessLayer = UnSuccessLayer+ "\r"
									+ aBaseLayerInfo.LayerChName+",";
						}
					}
				}
				else
				{
					Values_Enumerator = m_SelectUserLayerSetting.Values.GetEnumerator();				
					while(Values_Enumerator.MoveNext())
					{
						MapUserLayerInfo aUserLayerInfo= (MapUserLayerInfo)Values_Enumerator.Current;
						if (aUserLayerInfo.FeldHasUpdate)
						{
							if (!aUserLayerInfo.UpdateLayerInfoToSDE()) UnSuccessLayer = UnSuccessLayer+ "\r"
									+ aUserLayerInfo.LayerChName+",";
						}
					}
				}

				if (UnSuccessLayer.Length!=0)
				{
					MessageBox.Show("在保存图层过程,以下图层设置保存失败:"+UnSuccessLayer.Substring(0,UnSuccessLayer.Length-1) ,Application.ProductName,MessageBoxButtons.OK ,MessageBoxIcon.Exclamation  );					
				}

				btnCancel.Enabled = true;
			}
			catch (Exception)
			{
				btnCancel.Enabled = true;
				if (UnSuccessLayer.Length!=0)
				{
					MessageBox.Show("在保存图层过程,以下图层设置保存失败:\\" + UnSuccessLayer.Substring(0,UnSuccessLayer.Length-1) ,Application.ProductName );
				}
			}
		}
		#endregion

		#region 交叉操作图层设置的事件
		/// <summary>
		/// The copy items are enabled only on user nodes (image index 2); export and import items
		/// are not touched and stay enabled.
		/// </summary>
		private void ctxUserInfo_Opening(object sender, CancelEventArgs e)
		{
			TreeNode tmpTreeNode = tvwUserInfo.SelectedNode;
			//1.只有选在用户节点时,此菜单才会显示
			if (tmpTreeNode.ImageIndex != 2)
			{
				ctxUserCurUserSettingToOtherOne.Enabled = false;
				ctxUserCurUserSettingToOtherAll.Enabled = false;
			}
			else
			{
				ctxUserCurUserSettingToOtherOne.Enabled = true;
				ctxUserCurUserSettingToOtherAll.Enabled = true;
			}

		}
		/// <summary>
		/// Copies all settings of the selected user to one chosen user. Three cases: default source
		/// copies the defaults to the target; default target needs an admin group and a coal seam
		/// choice, then writes the source's settings into the defaults; otherwise the target's rows
		/// are replaced by the source's rows across both users' tables. Validation failures are
		/// thrown as exceptions and shown by the catch.
		/// </summary>
		private void ctxUserCurUserSettingToOtherOne_Click(object sender, System.EventArgs e)
		{
			try
			{
				TreeNode tmpTreeNode = tvwUserInfo.SelectedNode;
				//1.只有选在用户节点时,此菜单才会显示
				if (tmpTreeNode.ImageIndex != 2) return;
				
				//得到选中的用户ID
				string SelectUserID = tmpTreeNode.Name.Substring(1);
				//选择目标用户
				string DestUserID = frmUserSelector.SelectUserID(m_UserLoginID);
				// An empty choice means the selector was cancelled or nothing was picked, and
				// copying to the same user is refused.
				if (String.IsNullOrEmpty(DestUserID)) throw new Exception("没有选择目标用户");
				//判断与源用户是否相等
				if (SelectUserID.ToUpper() == DestUserID.ToUpper()) throw new Exception("源用户与目标用户相同,不能复制");

				if(SelectUserID.ToUpper() == "default".ToUpper())
				{//把从缺省设置复制给当前用户
					if (!MapLayerDBUtil.SaveUserLayerSettingFromDefault(DestUserID,false))
						throw new Exception("将默认图层设置复制到用户\""+DestUserID+"\"失败");
					// The cache is refreshed only for a target already opened in this dialog.
					if (m_LastOperateUserLayerInfoTable.Contains(DestUserID)) m_LastOperateUserLayerInfoTable[DestUserID] = MapLayerManager.LoadMapLayerInfoToCollect(DestUserID);
				}
				else
				{
					if (DestUserID.ToUpper() == "default".ToUpper())
					{//把当前用户的图层设置到默认用户中去
						//判断当前用户的角色是系统管理员和数据库管理员
						//1.
						UserBaseInfo aUserBaseInfo = MapLayerDBUtil.GetUserBaseInfo(m_UserLoginID);
						bool IsBaseUser=false;
						using (SqlConnection aSqlConnection= new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
						{
							string SQLValue = "SELECT GroupName FROM " + ZipClassName.GetLayerFullName(EnumLayerName.UserPowerGroup) 
								+ " WHERE GroupID=@GroupID AND GroupName IN ('系统管理员','数据库管理员')";
							SqlCommand MyCmd = new SqlCommand(SQLValue,aSqlConnection);
							MyCmd.Parameters.AddWithValue("@GroupID", aUserBaseInfo.PowerGroupID ?? "");
							aSqlConnection.Open();
							object GroupName = MyCmd.ExecuteScalar();
                            if (GroupName == null || GroupName.ToString() == "") IsBaseUser = false;
                            else IsBaseUser = true;
							aSqlConnection.Close();
						}
						if (!IsBaseUser) throw new Exception("只有系统管理员或数据库管理员可以将一个用户的图层设置复制到默认用户图层设置");
						//2.把当前用户的图层设置复制到默认用户图层设置中
						string DestUserTable="";
						// The current group and mine codes are saved so the logged-in user's
						// ZipClassName context can be restored after switching it.
						string ScrGroupCode = ZipClassName.GroupCode;
						string ScrMineCode = ZipClassName.MineCode;

						//判断当前用户所在地区
						UserBaseInfo aScrUserBaseInfo = MapLayerDBUtil.GetUserBaseInfo(SelectUserID);
						bool NeedReInit = false;
						// If the source user's region, group or mine differs from the current
						// context, the context is switched to the source user just long enough to
						// read the table name, then restored; the name must be read before the
						// restore.
						if (aScrUserBaseInfo.RegionCode.ToUpper()!=ZipClassName.CurRegionCode.ToUpper()||
							aScrUserBaseInfo.GroupCode.ToUpper() != ZipClassName.GroupCode.ToUpper() ||
							aScrUserBaseInfo.MineCode.ToUpper() != ZipClassName.MineCode.ToUpper() )
						{
							NeedReInit = true;//需要重新初始化ZIPNAME类
							ZipClassName.InitZipName(SelectUserID,aScrUserBaseInfo.GroupCode,aScrUserBaseInfo.MineCode);
						}
						DestUserTable = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerSetting, EnumGeometryType.Table);

						if (NeedReInit)
						{
							ZipClassName.InitZipName(m_UserLoginID,ScrGroupCode,ScrMineCode);
							NeedReInit= false;
						}

						//通过煤层窗口选择煤层
						string SelectCoalSeamCode  = frmCoalSeamSelector.SelectCoalSeamCode(m_UserLoginID,aScrUserBaseInfo.UserLoginID);
						// An empty seam code means no seam was chosen and aborts the copy.
						if (SelectCoalSeamCode==""  ) throw new Exception("没有选择将目标用户的哪个煤层的图层设置复制到默认用户");
						if (!MapLayerDBUtil.SaveUserLayerSettingToDefault(aScrUserBaseInfo,SelectCoalSeamCode, DestUserTable,m_UserLoginID))
							throw new Exception("将用户\""+aScrUserBaseInfo.UserName+"\"的图层设置保存到默认用户图层设置失败");

						//重新加载了所有的基本图层设置
						m_SelectBaseLayerSetting = MapLayerManager.LoadMapLayerInfoToCollect();
                        // The reloaded base dictionary no longer holds the object shown in the
                        // grid, so the current base info is cleared until a layer is selected
                        // again.
                        m_SelectBaseCurMapLayerInfo = null;
					}
					else
					{//把当前用户的图层设置复制到某一个用户的图层设置中去
						// Each table name is read under its owner's ZipClassName context, source
						// first and then target, with the logged-in user's context restored in
						// between and at the end.
						string SrcUserTable="";
						string DestUserTable="";
						string ScrGroupCode = ZipClassName.GroupCode;
						string ScrMineCode = ZipClassName.MineCode;

						//判断当前用户所在地区
						UserBaseInfo aScrUserBaseInfo = MapLayerDBUtil.GetUserBaseInfo(SelectUserID);
						UserBaseInfo aDestUserBaseInfo = MapLayerDBUtil.GetUserBaseInfo(DestUserID);
						bool NeedReInit = false;
						if (aScrUserBaseInfo.RegionCode.ToUpper()!=ZipClassName.CurRegionCode.ToUpper()||
							aScrUserBaseInfo.GroupCode.ToUpper() != ZipClassName.GroupCode.ToUpper() ||
							aScrUserBaseInfo.MineCode.ToUpper() != ZipClassName.MineCode.ToUpper() )
						{
							NeedReInit = true;//需要重新初始化ZIPNAME类
							ZipClassName.InitZipName(SelectUserID,aScrUserBaseInfo.GroupCode,aScrUserBaseInfo.MineCode);
						}
						SrcUserTable = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerSetting, EnumGeometryType.Table);

						if (NeedReInit)
						{
							ZipClassName.InitZipName(m_UserLoginID,ScrGroupCode,ScrMineCode);
							NeedReInit= false;
						}
					
						//获得目标用户所在地区
						if (aDestUserBaseInfo.RegionCode.ToUpper()!=ZipClassName.CurRegionCode.ToUpper()||
							aDestUserBaseInfo.GroupCode.ToUpper() != ZipClassName.GroupCode.ToUpper() ||
							aDestUserBaseInfo.MineCode.ToUpper() != ZipClassName.MineCode.ToUpper() )
						{
							NeedReInit = true;//需要重新初始化ZIPNAME类
							ZipClassName.InitZipName(DestUserID,aDestUserBaseInfo.GroupCode,aDestUserBaseInfo.MineCode);
						}
						DestUserTable = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerSetting, EnumGeometryType.Table);
						if (NeedReInit) ZipClassName.InitZipName(m_UserLoginID,ScrGroupCode,ScrMineCode);

						//B.从SrcTable中把数据复制到DestTable中
						using (SqlConnection aSqlConnection= new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
						{
							//先判断DestUser是否之前已经复制过
							string SQLValue = "DELETE FROM " + DestUserTable + " WHERE UserID=@DestUserID";
							// Deleting the target's rows before inserting the source's rows makes
							// a repeated copy replace settings instead of duplicating them; both
							// statements run in order on the same connection.
							SqlCommand MyCmd = new SqlCommand(SQLValue,aSqlConnection);
							MyCmd.Parameters.AddWithValue("@DestUserID", DestUserID);
							MyCmd.Parameters.AddWithValue("@SrcUserID", SelectUserID);
							aSqlConnection.Open();
							MyCmd.ExecuteNonQuery();

							SQLValue = "INSERT INTO " + DestUserTable + "(LayerID,UserID,LayerShowOrder,LayerMaxShowScale"  
								+",LayerMinShowScale" 
								+",LayerTransparency" 
								+",ShowNavigate" 
								+",LayerRendererType" 
								+",LayerRenderer" 
								+",LayerLabelProp"
								+")  (SELECT B.LayerID,UserID=@DestUserID"
								+",B.LayerShowOrder,B.LayerMaxShowScale, B.LayerMinShowScale" 
								+",B.LayerTransparency" 
								+",B.ShowNavigate" 
								+",B.LayerRendererType" 
								+",B.LayerRenderer" 
								+",B.LayerLabelProp"
								+"  FROM " + SrcUserTable +" AS B WHERE UserID=@SrcUserID)";
							MyCmd.CommandText = SQLValue;
							MyCmd.ExecuteNonQuery();
							//若果有此用户的设置,则将刷新数据到最近操作窗口
							if (m_LastOperateUserLayerInfoTable.Contains(DestUserID)) m_LastOperateUserLayerInfoTable[DestUserID] = MapLayerManager.LoadMapLayerInfoToCollect(DestUserID);
						}

					}

				}
				//判断是否为当前登录用户,如果是要刷新一下应用按钮的可用性和图层信息
				if (DestUserID.ToUpper() == m_UserLoginID.ToUpper()  && m_CurMapLayerManager!=null)
				{
					// When the target is the logged-in user and a manager exists, the live list is
					// reloaded from the database and the main map re-rendered from it.
					btnApplay.Enabled = true;
					m_CurMapLayerManager.CurUserLayerSettingList = MapLayerManager.LoadMapLayerInfoToCollect(m_UserLoginID);
					MapLayerManager.RendererAllFeatureLayer(m_pMainMap,m_CurMapLayerManager.CurUserLayerSettingList,false);
					MapLayerManager.SetAllFeatLayerLabel(m_pMainMap,m_CurMapLayerManager.CurUserLayerSettingList,true);
				}	
			}
			catch (Exception except)
			{
				MessageBox.Show("在将选定用户的图层设置复制到其它指定用户时发生错误:" + except.Message ,Application.ProductName,
					MessageBoxButtons.OK ,MessageBoxIcon.Exclamation  );
			}

		}
		/// <summary>
		/// Copies the selected user's settings to every other user found in the tree, with the same
		/// ZipClassName switching and delete-then-insert steps as the single-target copy, or from
		/// the defaults when the source is the default user. The live list is refreshed at the end.
		/// This handler has no catch, so an error stops the remaining users.
		/// </summary>
		private void ctxUserCurUserSettingToOtherAll_Click(object sender, System.EventArgs e)
		{
			TreeNode tmpTreeNode = tvwUserInfo.SelectedNode;
			//1.只有选在用户节点时,此菜单才会显示
			if (tmpTreeNode.ImageIndex != 2) return;
				
			//得到选中的用户ID
			string SelectUserID = tmpTreeNode.Name.Substring(1);
			//收集除源用户外的所有用户
			ArrayList DestUserList = new ArrayList();
			string TmpUserName;
			TreeNode tn;
			// Only grandchildren of the first root are scanned, and only nodes whose Name starts
			// with U count as users; the ID is the Name after that letter.
			foreach (TreeNode OrgNode in tvwUserInfo.Nodes[0].Nodes)
			{
				for (IEnumerator CC = OrgNode.Nodes.GetEnumerator();CC.MoveNext();)
				{
					tn = (TreeNode)CC.Current;
					if (tn.Name.Substring(0,1).ToUpper() == "U")
					{
						TmpUserName = tn.Name.Substring(1);
						if (TmpUserName.ToUpper() != SelectUserID.ToUpper()) DestUserList.Add(tn.Name.Substring(1));
					}
				}

			}

			IEnumerator DestUserListEnumerator = DestUserList.GetEnumerator();

			if(SelectUserID.ToUpper() == "default".ToUpper())
			{//把从缺省设置复制给当前用户
				// The result of SaveUserLayerSettingFromDefault is not checked, so one failing
				// target does not stop the loop.
				while( DestUserListEnumerator.MoveNext())
				{
					TmpUserName = DestUserListEnumerator.Current.ToString();
					MapLayerDBUtil.SaveUserLayerSettingFromDefault(TmpUserName,false);
					//若果有此用户的设置,则将刷新数据到最近操作窗口
					if (m_LastOperateUserLayerInfoTable.Contains(TmpUserName)) m_LastOperateUserLayerInfoTable[TmpUserName] = MapLayerManager.LoadMapLayerInfoToCollect(TmpUserName);
				}
			}
			else
			{
				while( DestUserListEnumerator.MoveNext())
				{
					TmpUserName = DestUserListEnumerator.Current.ToString();
					// The source table defaults to the current context's name and is recomputed
					// only when the source user lives in another region, group or mine.
					string SrcUserTable = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerSetting, EnumGeometryType.Table);
					string ScrGroupCode = ZipClassName.GroupCode;
					string ScrMineCode = ZipClassName.MineCode;

					//判断当前用户所在地区
					UserBaseInfo aScrUserBaseInfo = MapLayerDBUtil.GetUserBaseInfo(SelectUserID);
					UserBaseInfo aDestUserBaseInfo = MapLayerDBUtil.GetUserBaseInfo(TmpUserName);
					bool NeedReInit = false;
					if (aScrUserBaseInfo.RegionCode.ToUpper()!=ZipClassName.CurRegionCode.ToUpper()||
						aScrUserBaseInfo.GroupCode.ToUpper() != ZipClassName.GroupCode.ToUpper() ||
						aScrUserBaseInfo.MineCode.ToUpper() != ZipClassName.MineCode.ToUpper() )
					{
						NeedReInit = true;//需要重新初始化ZIPNAME类
						ZipClassName.InitZipName(SelectUserID,aScrUserBaseInfo.GroupCode,aScrUserBaseInfo.MineCode);
						SrcUserTable =  ZipClassName.GetLayerFullName(EnumLayerName.UserLayerSetting, EnumGeometryType.Table);
					}
					if (NeedReInit)
					{
						ZipClassName.InitZipName(m_UserLoginID,ScrGroupCode,ScrMineCode);
						NeedReInit= false;
					}
					//获得目标用户所在地区
					string DestUserTable;
					if (aDestUserBaseInfo.RegionCode.ToUpper()!=ZipClassName.CurRegionCode.ToUpper()||
						aDestUserBaseInfo.GroupCode.ToUpper() != ZipClassName.GroupCode.ToUpper() ||
						aDestUserBaseInfo.MineCode.ToUpper() != ZipClassName.MineCode.ToUpper() )
					{
						NeedReInit = true;//需要重新初始化ZIPNAME类
						ZipClassName.InitZipName(TmpUserName,aDestUserBaseInfo.GroupCode,aDestUserBaseInfo.MineCode);
					}
					DestUserTable = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerSetting, EnumGeometryType.Table);
					if (NeedReInit) ZipClassName.InitZipName(m_UserLoginID,ScrGroupCode,ScrMineCode);

					using (SqlConnection aSqlConnection= new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
					{
						//先判断DestUser是否之前已经复制过
						string SQLValue = "DELETE FROM " + DestUserTable + " WHERE UserID=@DestUserID";
						SqlCommand MyCmd = new SqlCommand(SQLValue,aSqlConnection);
						MyCmd.Parameters.AddWithValue("@DestUserID", TmpUserName);
						MyCmd.Parameters.AddWithValue("@SrcUserID", SelectUserID);
						aSqlConnection.Open();
						MyCmd.ExecuteNonQuery();

						//然后再把数据复制过来
						SQLValue = "INSERT INTO " + DestUserTable + "(LayerID,UserID,LayerShowOrder,LayerMaxShowScale"  
							+",LayerMinShowScale" 
							+",LayerTransparency" 
							+",ShowNavigate" 
							+",LayerRendererType" 
							+",LayerRenderer" 
							+",LayerLabelProp"
							+")  (SELECT B.LayerID,UserID=@DestUserID"
							+",B.LayerShowOrder,B.LayerMaxShowScale, B.LayerMinShowScale" 
							+",B.LayerTransparency" 
							+",B.ShowNavigate" 
							+",B.LayerRendererType" 
							+",B.LayerRenderer" 
							+",B.LayerLabelProp"
							+"  FROM " + SrcUserTable +" AS B WHERE UserID=@SrcUserID)";
						MyCmd.CommandText = SQLValue;
						MyCmd.ExecuteNonQuery();
						//若果有此用户的设置,则将刷新数据到最近操作窗口
						if (m_LastOperateUserLayerInfoTable.Contains(TmpUserName)) m_LastOperateUserLayerInfoTable[TmpUserName] = MapLayerManager.LoadMapLayerInfoToCollect(TmpUserName);
						// DoEvents lets the window repaint between targets during a long copy.
						System.Windows.Forms.Application.DoEvents();
					}
				}
			}
			//源用户不是当前登录用户时,刷新一下当前登录用户的图层
			if (SelectUserID.ToUpper() != m_UserLoginID && m_CurMapLayerManager!=null)
			{
				m_CurMapLayerManager.CurUserLayerSettingList = MapLayerManager.LoadMapLayerInfoToCollect(m_UserLoginID);
				MapLayerManager.RendererAllFeatureLayer(m_pMainMap,m_CurMapLayerManager.CurUserLayerSettingList,false);
				MapLayerManager.SetAllFeatLayerLabel(m_pMainMap,m_CurMapLayerManager.CurUserLayerSettingList,true,true);//将当前图层设为可见
			}
		}

		/// <summary>
		/// Copy items are disabled on root nodes, on layers under the 公共图层 group, and when the user
		/// node shown as 默认用户 is selected; otherwise both are enabled. With no selected layer node
		/// the items keep their previous state.
		/// </summary>
		private void ctxLayerInfo_Opening(object sender, CancelEventArgs e)
		{
			TreeNode tmpTreeNode = tvwLayerInfo.SelectedNode;
			if (tmpTreeNode == null) return;


			//1.只有父节点不能复制,其它节点均可复制
			if (tmpTreeNode.Parent == null)
			{
				ctxUseCurLayerSettingToOtherOne.Enabled = false;
				ctxUseCurLayerSettingToOtherAll.Enabled = false;
			}
			else
			{
				//如果是公共图层的设置,则不用处理
				if (tmpTreeNode.Parent.Text != "公共图层")
				{
					TreeNode theUserNode = tvwUserInfo.SelectedNode;

					if(theUserNode != null && theUserNode.Text =="默认用户")
					{
						ctxUseCurLayerSettingToOtherOne.Enabled = false;
						ctxUseCurLayerSettingToOtherAll.Enabled = false;
					}
					else
					{
						ctxUseCurLayerSettingToOtherOne.Enabled = true;
						ctxUseCurLayerSettingToOtherAll.Enabled = true;
					}
					

				}
				else
				{
						ctxUseCurLayerSettingToOtherOne.Enabled = false;
						ctxUseCurLayerSettingToOtherAll.Enabled = false;
				}
			}

		}
		/// <summary>
		/// Copies one layer's settings, for the selected user, to the same layer of another chosen
		/// coal seam inside that user's table. The target layer name is derived from the source
		/// name by swapping its seam code, and the live list is updated when the selected user is
		/// the logged-in user.
		/// </summary>
		private void ctxUseCurLayerSettingToOther_Click(object sender, System.EventArgs e)
		{
			if (tvwLayerInfo.SelectedNode ==null) return;
			if (tvwLayerInfo.SelectedNode.Parent ==null) return;
			if (tvwLayerInfo.SelectedNode.Parent.Text=="公共图层")return;
			TreeNode tmpTreeNode = tvwLayerInfo.SelectedNode;
			//获得当前登录用户所在地区
			string ScrGroupCode = ZipClassName.GroupCode;
			string ScrMineCode = ZipClassName.MineCode;
			//判断当前用户所在地区
			bool NeedReInit = false;

			//源图层中煤层编号
			string SrcCoalSeamCode1 = tmpTreeNode.Parent.Name;
			// The source seam code is the last two characters of the parent node's Name; for
			// example "ABC03" gives "03".
			string SrcCoalSeamCode = SrcCoalSeamCode1.Substring(SrcCoalSeamCode1.Length-2,2);
			//目标煤层中煤层编号
			string SelectCoalSeamCode  = frmCoalSeamSelector.SelectCoalSeamCode(m_UserLoginID,m_SelectUserID);
			// Nothing happens when no seam is chosen or the chosen seam equals the source seam.
			if(SelectCoalSeamCode=="" || SrcCoalSeamCode.ToUpper()== SelectCoalSeamCode.ToUpper()) return;

			try
			{
				//源用户编号和目标用户编号一样，就不用添加相同的值

				UserBaseInfo aDestUserBaseInfo = MapLayerDBUtil.GetUserBaseInfo(m_SelectUserID);
				// The context is switched to the selected user only to read that user's table
				// name, then restored right after.
				if (aDestUserBaseInfo.RegionCode.ToUpper()!=ZipClassName.CurRegionCode
					|| aDestUserBaseInfo.GroupCode.ToUpper() != ZipClassName.GroupCode.ToUpper() 
					|| aDestUserBaseInfo.MineCode.ToUpper() != ZipClassName.MineCode.ToUpper() )
				{
					NeedReInit = true;//需要重新初始化ZIPNAME类
					ZipClassName.InitZipName(m_SelectUserID,aDestUserBaseInfo.GroupCode,aDestUserBaseInfo.MineCode);
				}
				string DestUserTable = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerSetting, EnumGeometryType.Table);

				if (NeedReInit)
				{
					ZipClassName.InitZipName(m_UserLoginID,ScrGroupCode,ScrMineCode);
				}
				
				//B.从SrcTable中把数据复制到DestTable中
				int SrcLayerID = (int)tmpTreeNode.Tag;
				string SrcLayerEnName = tmpTreeNode.Name;
				// Characters 0 to 10 and from 13 on are kept and positions 11 and 12 receive the
				// new seam code, so "ABCDEFGHIJK03XYZ" with seam "05" becomes "ABCDEFGHIJK05XYZ".
				// Names shorter than 13 characters throw.
				string DestLayerEnName = SrcLayerEnName.Substring(0,11) + SelectCoalSeamCode
					+ SrcLayerEnName.Substring(13);

				using (SqlConnection aSqlConnection= new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
				{
					// The layer table name is read under the restored context of the logged-in
					// user.
					string LayerTable = ZipClassName.GetLayerFullName(EnumLayerName.LayerInfo);
					//先删除DestTable中相应图层的记录
					string SQLValue = "DELETE FROM " + DestUserTable + " WHERE UserID=@UserID AND LayerID IN ( SELECT LayerID FROM "+LayerTable+" WHERE LayerEnName=@DestLayerEnName)";
					// The target layer's existing rows for this user are deleted first; the insert
					// then copies the source layer's row with the target LayerID looked up by
					// name, so repeated copies replace rather than duplicate.
					SqlCommand MyCmd = new SqlCommand(SQLValue,aSqlConnection);
					MyCmd.Parameters.AddWithValue("@UserID", m_SelectUserID);
					MyCmd.Parameters.AddWithValue("@DestLayerEnName", DestLayerEnName);
					
					aSqlConnection.Open();
					MyCmd.ExecuteNonQuery();

					SQLValue = "INSERT INTO " + DestUserTable + "(LayerID,UserID,LayerShowOrder,LayerMaxShowScale"  
						+",LayerMinShowScale,LayerTransparency,ShowNavigate" 
						+",LayerRendererType" 
						+",LayerRenderer" 
						+",LayerLabelProp"
						+")  SELECT (SELECT TOP 1 LayerID FROM "+LayerTable+" WHERE LayerEnName=@DestLayerEnName) AS DestLayerID" 
						+",UserID=@UserID"
						+",B.LayerShowOrder,B.LayerMaxShowScale,B.LayerMinShowScale,B.LayerTransparency" 
						+",B.ShowNavigate" 
						+",B.LayerRendererType" 
						+",B.LayerRenderer" 
						+",B.LayerLabelProp"
						+"  FROM " + DestUserTable +" AS B WHERE UserID=@UserID AND LayerID="+SrcLayerID.ToString();
					MyCmd.CommandText = SQLValue;
					MyCmd.ExecuteNonQuery();
				}
				//判断是否为当前登录用户,如果是要刷新一下当前登录用户的图层
				if (NeedReInit)
				{
					// The context is restored again after the copy; restoring the logged-in user's
					// context a second time leaves it unchanged.
					ZipClassName.InitZipName(m_UserLoginID,ScrGroupCode,ScrMineCode);
					
				}
				// For the logged-in user with a manager, a new MapUserLayerInfo built from the
				// target name and user ID replaces the list entry, and the map is re-rendered with
				// all layers made visible.
				if (m_SelectUserID.ToUpper() == m_UserLoginID.ToUpper()  && m_CurMapLayerManager!=null)
				{
					MapUserLayerInfo aUserLayerInfo = new MapUserLayerInfo(DestLayerEnName,m_SelectUserID);
					//将值放到哈希表
					m_CurMapLayerManager.CurUserLayerSettingList[DestLayerEnName] = aUserLayerInfo;
					MapLayerManager.RendererAllFeatureLayer(m_pMainMap,m_CurMapLayerManager.CurUserLayerSettingList,false);
					MapLayerManager.SetAllFeatLayerLabel(m_pMainMap,m_CurMapLayerManager.CurUserLayerSettingList,true,true);//全部涂层可见
				}	
			}

			catch (Exception except)
			{
				// The logged-in user's context is put back before the error is shown, so a failure
				// leaves ZipClassName as it was found.
				if (NeedReInit)
				{
					ZipClassName.InitZipName(m_UserLoginID,ScrGroupCode,ScrMineCode);
					
				}
				MessageBox.Show("在将" + tmpTreeNode.Text + "的图层设置应用到"+SelectCoalSeamCode+ "煤层对应图层的过程中发生错误:" + except.ToString() + ",请与开发商联系" ,Application.ProductName,
					MessageBoxButtons.OK ,MessageBoxIcon.Asterisk  );
			}
		}

		/// <summary>
		/// Copies the selected layer's settings to the same layer in every other coal seam of the
		/// current mine, using the same name splice and delete-then-insert steps as the single-seam
		/// copy. Each seam opens its own connection, and for the logged-in user the map is
		/// re-rendered after each seam.
		/// </summary>
		private void ctxUseCurLayerSettingToOtherAll_Click(object sender, System.EventArgs e)
		{
			if (tvwLayerInfo.SelectedNode ==null) return;
			if (tvwLayerInfo.SelectedNode.Parent ==null) return;
			if (tvwLayerInfo.SelectedNode.Parent.Text=="公共图层")return;
			TreeNode tmpTreeNode = tvwLayerInfo.SelectedNode;
			//获得当前登录用户所在地区
			string ScrGroupCode = ZipClassName.GroupCode;			
			string ScrMineCode = ZipClassName.MineCode;
			//判断当前用户所在地区
			bool NeedReInit = false;

			//源图层中煤层编号
			string SrcCoalSeamCodeLonge = tmpTreeNode.Parent.Name;
			string SrcCoalSeamCode = SrcCoalSeamCodeLonge.Substring(SrcCoalSeamCodeLonge.Length-2,2);
			try
			{
				UserBaseInfo aDestUserBaseInfo = MapLayerDBUtil.GetUserBaseInfo(m_SelectUserID);
				if (aDestUserBaseInfo.RegionCode.ToUpper()!=ZipClassName.CurRegionCode
					|| aDestUserBaseInfo.GroupCode.ToUpper() != ZipClassName.GroupCode.ToUpper() 
					|| aDestUserBaseInfo.MineCode.ToUpper() != ZipClassName.MineCode.ToUpper() )
				{
					NeedReInit = true;//需要重新初始化ZIPNAME类
					ZipClassName.InitZipName(m_SelectUserID,aDestUserBaseInfo.GroupCode,aDestUserBaseInfo.MineCode);
				}
				string DestUserTable = ZipClassName.GetLayerFullName(EnumLayerName.UserLayerSetting, EnumGeometryType.Table);

				if (NeedReInit)
				{
					ZipClassName.InitZipName(m_UserLoginID,ScrGroupCode,ScrMineCode);
				}

				// The node Tag must hold the source layer's int LayerID, and its Name is the name
				// spliced for each target seam.
				int SrcLayerID = (int)tmpTreeNode.Tag;
				string SrcLayerEnName = tmpTreeNode.Name;

				//目标煤层中煤层编号==>其它所有煤层
				CoalSeamInfo[] aCoalSeamInfos = ZipClassName.CurMineCoalSeamInfo;
				foreach(CoalSeamInfo aCoalSeamInfo in aCoalSeamInfos)
				{
					string SelectCoalSeamCode  = aCoalSeamInfo.CoalSeamCode;
					// The source seam is skipped by comparing codes; every other seam in
					// CurMineCoalSeamInfo gets a copy.
					if(SrcCoalSeamCode.ToUpper() != SelectCoalSeamCode)
					{
						//B.从SrcTable中把数据复制到DestTable中
						string DestLayerEnName = SrcLayerEnName.Substring(0,11) + SelectCoalSeamCode
							+ SrcLayerEnName.Substring(13);

						using (SqlConnection aSqlConnection= new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
						{
							string LayerTable = ZipClassName.GetLayerFullName(EnumLayerName.LayerInfo);
							//先删除DestTable中相应图层的记录
							string SQLValue = "DELETE FROM " + DestUserTable + " WHERE UserID=@UserID AND LayerID IN ( SELECT LayerID FROM "+LayerTable+" WHERE LayerEnName=@DestLayerEnName)";
							SqlCommand MyCmd = new SqlCommand(SQLValue,aSqlConnection);
							MyCmd.Parameters.AddWithValue("@UserID", m_SelectUserID);
							MyCmd.Parameters.AddWithValue("@DestLayerEnName", DestLayerEnName);
					
							aSqlConnection.Open();
							MyCmd.ExecuteNonQuery();

							SQLValue = "INSERT INTO " + DestUserTable + "(LayerID,UserID,LayerShowOrder,LayerMaxShowScale"  
								+",LayerMinShowScale,LayerTransparency,ShowNavigate" 
								+",LayerRendererType" 
								+",LayerRenderer" 
								+",LayerLabelProp"
								+")  SELECT (SELECT TOP 1 LayerID FROM "+LayerTable+" WHERE LayerEnName=@DestLayerEnName) AS DestLayerID" 
								+",UserID=@UserID"
                                + ",B.LayerShowOrder,B.LayerMaxShowScale,B.LayerMinShowScale,B.LayerTransparency" 
								+",B.ShowNavigate" 
								+",B.LayerRendererType" 
								+",B.LayerRenderer" 
								+",B.LayerLabelProp"
								+"  FROM " + DestUserTable +" AS B WHERE UserID=@UserID AND LayerID="+SrcLayerID.ToString();
							MyCmd.CommandText = SQLValue;
							MyCmd.ExecuteNonQuery();
						}
						//判断是否为当前登录用户,如果是要刷新一下当前登录用户的图层
						if (m_SelectUserID.ToUpper() == m_UserLoginID.ToUpper()  && m_CurMapLayerManager!=null)
						{
							MapUserLayerInfo aUserLayerInfo = new MapUserLayerInfo(DestLayerEnName,m_SelectUserID);
							//将值放到哈希表
							m_CurMapLayerManager.CurUserLayerSettingList[DestLayerEnName] = aUserLayerInfo;
							MapLayerManager.RendererAllFeatureLayer(m_pMainMap,m_CurMapLayerManager.CurUserLayerSettingList,false);
							MapLayerManager.SetAllFeatLayerLabel(m_pMainMap,m_CurMapLayerManager.CurUserLayerSettingList,true,true);
						}	
					}
				}

				// The context switched for the selected user is restored once after all seams are
				// done, or in the catch on failure.
				if (NeedReInit)
				{
					ZipClassName.InitZipName(m_UserLoginID,ScrGroupCode,ScrMineCode);
				}
			}
			catch (Exception except)
			{
				if (NeedReInit)
				{
					ZipClassName.InitZipName(m_UserLoginID,ScrGroupCode,ScrMineCode);
					
				}
				MessageBox.Show("在将" + tmpTreeNode.Text + "的图层设置应用到其它所有煤层对应图层的过程中发生错误:" + except.ToString() + ",请与开发商联系。" ,Application.ProductName,
					MessageBoxButtons.OK ,MessageBoxIcon.Asterisk  );
			}
		}
		/// <summary>
		/// Finds a feature layer for a custom layer name: it reads the first English layer name
		/// matching the custom name, the public flag and the current region, group and mine codes,
		/// then loads that layer through MapLayerAOUtil. Empty results return null, and errors are
		/// logged and also return null.
		/// </summary>
		private IFeatureLayer GetFirstFeatLayerByCustomName(string LayerCustomName,bool IsPublic)
		{
			//需要加上查询当前用户的地区,类型等属性
            try
            {
                string TmpCollectionSource = "";
                using (SqlConnection aSqlConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string LayerInfoSettingTable = ZipClassName.GetLayerFullName(EnumLayerName.LayerInfoSetting);
                    // The public flag is written into the query as 0 or 1; the other values go in
                    // as parameters, with null codes replaced by empty text.
                    string SQLValue = "SELECT TOP 1 LayerEnName FROM " + LayerInfoSettingTable
                        + " WHERE LayerCustomName=@LayerCustomName AND IsPublic=" + Convert.ToInt32(IsPublic).ToString()
                        + " AND RegionCode=@RegionCode AND GroupCode=@GroupCode AND MineCode=@MineCode";
                    SqlCommand cmd = new SqlCommand(SQLValue, aSqlConnection);
                    cmd.Parameters.AddWithValue("@LayerCustomName", LayerCustomName ?? "");
                    cmd.Parameters.AddWithValue("@RegionCode", ZipClassName.CurRegionCode ?? "");
                    cmd.Parameters.AddWithValue("@GroupCode", ZipClassName.GroupCode ?? "");
                    cmd.Parameters.AddWithValue("@MineCode", ZipClassName.MineCode ?? "");
                    aSqlConnection.Open();
                    object RecordCount = cmd.ExecuteScalar();
                    if (RecordCount.ToString() != null)
                        TmpCollectionSource = RecordCount.ToString();

                }
                if (TmpCollectionSource != "") return MapLayerAOUtil.FindFeatureLayerByNameFromSDE(TmpCollectionSource);
                return null;
            }
            catch(Exception e)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(e);
                return null;

            }
			
		}


		#endregion
        #region 图层设置导出导入的事件

        /// <summary>
        /// Exports the in-memory base dictionary, including unsaved edits and the changed flags, to
        /// an XML file the user picks.
        /// </summary>
        private void ctmExportDefaultSetting_Click(object sender, EventArgs e)
        {
            try
            {
                //将默认图层设置导到XML中
                XmlBaseLayerSettingCollection xmlBaseLayerSettingCollection = new XmlBaseLayerSettingCollection();
                // A null dictionary shows a message and writes nothing; an empty one writes
                // nothing without a message.
                if (m_SelectBaseLayerSetting != null)
                {
                    IEnumerator eNum = m_SelectBaseLayerSetting.Values.GetEnumerator();
                    while (eNum.MoveNext())
                    {
                        
                        MapBaseLayerInfo baseLayer = (MapBaseLayerInfo)eNum.Current;

                        // Every base layer info is copied field by field into an XML item,
                        // including the renderer, the label properties and the field list.
                        XlmBaseLayerSetting xlmBaseLayer = new XlmBaseLayerSetting(
                            baseLayer.LayerCustomName, baseLayer.LayerChName, baseLayer.LayerShowOrder
                            , baseLayer.LayerMaxShowScale, baseLayer.LayerMinShowScale, baseLayer.LayerRendererType, baseLayer.LayerRender
                            , baseLayer.LayerLabelProp, baseLayer.LayerShowNavigate, baseLayer.IsPublic
                            , baseLayer.LayerTransparency, baseLayer.LayerShowUIControl, baseLayer.LayerShapeType
                            , baseLayer.LayerFeatureType, baseLayer.FeldHasUpdate, baseLayer.LayerFieldsInfo
                            );
                        xmlBaseLayerSettingCollection.Add(xlmBaseLayer);
                    }                  

                }
                else
                {
                    MessageBox.Show("默认图层设置还没有加载，请加载！");
                }
                if (xmlBaseLayerSettingCollection.Count != 0)
                {
                    SaveFileDialog saveDia = new SaveFileDialog();
                    saveDia.Filter = "XML 文档(*.Xml)|*.xml";
                    saveDia.AddExtension = true;
                    // Cancelling the save dialog writes nothing.
                    if (saveDia.ShowDialog() == DialogResult.OK)
                    {
                        string strXmlFileName = saveDia.FileName;
                        saveDia.CheckFileExists = true;

                        XmlBaseLayerSettingUtil.SaveXmlBaseLayerSettingCollectionToXML(xmlBaseLayerSettingCollection, strXmlFileName);
                    }
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.Message);
            }

        }

        /// <summary>
        /// Replaces the in-memory default settings with the file's contents, all marked changed, so
        /// that the save button writes them to the database. A cancelled dialog changes nothing.
        /// </summary>
        private void ctmImportDefaultSetting_Click(object sender, EventArgs e)
        {
            try
            {
                ListDictionary baseSettings = new ListDictionary();
                XmlBaseLayerSettingCollection xmlBaseLayerSettingCollection = new XmlBaseLayerSettingCollection();
                //从XML中获得默认图层设置
                OpenFileDialog openDig = new OpenFileDialog();
                openDig.AddExtension = true;
                openDig.Filter = "XML 文档(*.Xml)|*.xml";

                if (openDig.ShowDialog() == DialogResult.OK)
                {
                    string strXmlFileName = openDig.FileName;
                    xmlBaseLayerSettingCollection = XmlBaseLayerSettingUtil.GetXmlBaseLayerSettingCollectionFromXML(strXmlFileName);
                }
                // Each file entry becomes a new MapBaseLayerInfo flagged as changed, so the save
                // button writes all of them.
                if (xmlBaseLayerSettingCollection.Count != 0)
                {
                    for (int i = 0; i < xmlBaseLayerSettingCollection.Count; i++)
                    {
                        MapBaseLayerInfo baseLayer = new MapBaseLayerInfo();
                        XlmBaseLayerSetting xlmBaseLayer = xmlBaseLayerSettingCollection[i];
                        baseLayer.LoadBaseLayerInfoFromParam(
                            xlmBaseLayer.LayerCustomName, xlmBaseLayer.LayerChName, xlmBaseLayer.LayerType, xlmBaseLayer.LayerFeatureType
                            , Convert.ToInt16(xlmBaseLayer.LayerShowOrder), xlmBaseLayer.LayerMaxShowScale, xlmBaseLayer.LayerMinShowScale
                            , xlmBaseLayer.ShowNavigate, xlmBaseLayer.LayerRendererType, xlmBaseLayer.LayerRenderer
                            , xlmBaseLayer.LayerLabelProp, xlmBaseLayer.LayerFieldsInfo, xlmBaseLayer.IsPublic
                            , false, xlmBaseLayer.LayerShowUIControl, xlmBaseLayer.LayerTransparency
                            );
                        baseLayer.FeldHasUpdate = true;
                        // The key is the custom name plus _0 or _1; for example a public layer
                        // named Roadway is stored under "Roadway_1". Duplicate keys keep the first
                        // entry from the file.
                        string tmpRemark = xlmBaseLayer.LayerCustomName + "_" + Convert.ToInt32(xlmBaseLayer.IsPublic).ToString();
                        if (!baseSettings.Contains(tmpRemark))
                            baseSettings.Add(tmpRemark, baseLayer);
                    }
                    m_SelectBaseLayerSetting = baseSettings;
                    btnSaveExit.Enabled = true;
                    // Replaying the selection event for the current node reloads the grid from the
                    // new dictionary, so the shown object belongs to the imported set.
                    if (tvwLayerInfo.SelectedNode != null) tvwLayerInfo_AfterSelect(tvwLayerInfo, new TreeViewEventArgs(tvwLayerInfo.SelectedNode));
                }
            }
            catch (Exception except)
            {
                MessageBox.Show("请选择默认设置文件！" + except.Message);
            }

        }

        /// <summary>
        /// Exports the selected user's in-memory dictionary, with unsaved edits, to an XML file;
        /// unlike the default export, a null dictionary gives no message and writes nothing.
        /// </summary>
        private void ctmExportUserSetting_Click(object sender, EventArgs e)
        {
            try
            {               
                //将当前选中的用户的图层设置导到的XML中
                XlmUserLayerSettingCollection xmlUserLayerSettingCollection = new XlmUserLayerSettingCollection();
                if (m_SelectUserLayerSetting != null)
                {
                    IEnumerator eNum = m_SelectUserLayerSetting.Values.GetEnumerator();
                    while (eNum.MoveNext())
                    {
                        MapUserLayerInfo userLayer = (MapUserLayerInfo)eNum.Current;
                        XlmUserLayerSetting xmlUserLayer = new XlmUserLayerSetting();
                        // Each user layer info is copied field by field into an XML item, keeping
                        // its original user ID, layer ID and names.
                        xmlUserLayer.LoadUserLayerInfoFromParam(
                           userLayer.UserLoginID, userLayer.LayerID, userLayer.LayerEnName, userLayer.LayerChName
                            , userLayer.LayerCustomName,userLayer.LayerShapeType,userLayer.LayerFeatureType, userLayer.LayerShowOrder
                            , userLayer.LayerMaxShowScale, userLayer.LayerMinShowScale, userLayer.LayerShowNavigate
                            , userLayer.FeatRendererType, userLayer.LayerRender, userLayer.LayerLabelProp, userLayer.LayerFieldsInfo
                            , userLayer.IsPublic,userLayer.LayermShowUIControl, userLayer.FilterExpress, userLayer.LayerTransparency
                            );

                        xmlUserLayerSettingCollection.Add(xmlUserLayer);
                    }
                }
                if (xmlUserLayerSettingCollection.Count != 0)
                {
                    SaveFileDialog saveDia = new SaveFileDialog();
                    saveDia.Filter = "XML文档(*.Xml)|*.xml";
                    saveDia.AddExtension = true;
                    if (saveDia.ShowDialog() == DialogResult.OK)
                    {
                        string strXmlFileName = saveDia.FileName;
                        saveDia.CheckFileExists = true;
                        XmlUserLayerSettingUtil.SaveXmlUserLayerSettingCollectionToXML(xmlUserLayerSettingCollection, strXmlFileName);
                    }
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.Message);
            }
        }


        /// <summary>
        /// Replaces the selected user's in-memory settings with the file's contents, keyed by
        /// English layer name like the loaded ones and all marked changed for the selected user,
        /// so that the save button writes them. A cancelled dialog changes nothing.
        /// </summary>
        private void ctmImportUserSetting_Click(object sender, EventArgs e)
        {
            try
            {
                ListDictionary baseSettings = new ListDictionary();
                XlmUserLayerSettingCollection xmlUserSetterCollection = new XlmUserLayerSettingCollection();
                //从XML中获得选中用户图层设置
                OpenFileDialog openDig = new OpenFileDialog();  
                openDig.AddExtension = true;
                openDig.Filter = "XML 文档(*.Xml)|*.xml";

                if (openDig.ShowDialog() == DialogResult.OK)
                {
                    string strXmlFileName = openDig.FileName;
                    xmlUserSetterCollection = XmlUserLayerSettingUtil.GetXlmUserLayerSettingCollectionFromXML(strXmlFileName);
                }
                if (xmlUserSetterCollection.Count != 0)
                {
                    for (int i = 0; i < xmlUserSetterCollection.Count; i++)
                    {
                        // Each file entry becomes a new MapUserLayerInfo assigned to the selected
                        // user instead of the user stored in the file.
                        MapUserLayerInfo userLayer = new MapUserLayerInfo();
                        XlmUserLayerSetting xmlUserLayer = xmlUserSetterCollection[i];
                        userLayer.LoadUserLayerInfoFromParam(
                           m_SelectUserID, xmlUserLayer.LayerID, xmlUserLayer.LayerEnName, xmlUserLayer.LayerChName
                            , xmlUserLayer.LayerCustomName,xmlUserLayer.LayerShapeType,xmlUserLayer.LayerFeatureType, xmlUserLayer.LayerShowOrder
                            , xmlUserLayer.LayerMaxShowScale, xmlUserLayer.LayerMinShowScale, xmlUserLayer.LayerShowNavigate
                            , xmlUserLayer.FeatRendererType, xmlUserLayer.LayerRender, xmlUserLayer.LayerLabelProp, xmlUserLayer.LayerFieldsInfo
                            , false, xmlUserLayer.IsPublic, xmlUserLayer.LayerShowUIControl, xmlUserLayer.FilterExpress, xmlUserLayer.LayerTransparency
                            );
                        userLayer.FeldHasUpdate = true;
                        // Duplicate English names keep the first entry from the file.
                        if (!baseSettings.Contains(xmlUserLayer.LayerEnName))
                            baseSettings.Add(xmlUserLayer.LayerEnName, userLayer);
                    }

                    m_SelectUserLayerSetting = baseSettings;
                    btnSaveExit.Enabled = true;
                    // Clearing the shown layer info stops the same-layer shortcut in
                    // tvwLayerInfo_AfterSelect, so the replayed selection loads the imported
                    // object.
                    m_SelectUserCurMapLayerInfo = null;
                    if (tvwLayerInfo.SelectedNode != null) tvwLayerInfo_AfterSelect(tvwLayerInfo, new TreeViewEventArgs(tvwLayerInfo.SelectedNode));
                }

            }
            catch (Exception except)
            {
                MessageBox.Show("请选择用户设置文件！" + except.Message);
            }

        }

        #endregion

		/// <summary>
		/// Disposes the designer component container when disposing is true, then lets the base
		/// form release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer-built layout: user tree above layer tree on the left, property grid above the
		/// save, cancel and apply buttons on the right, a notes label across the top and a status
		/// strip below. It also wires every event handler of the form; the single-seam layer copy
		/// item is wired to ctxUseCurLayerSettingToOther_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLayerInfoSetting));
			this.ctxUserInfo = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctxUserCurUserSettingToOtherOne = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxUserCurUserSettingToOtherAll = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmExportLayerSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmExportDefaultSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmExportUserSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmImportLayerSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmImportUserSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmImportDefaultSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxLayerInfo = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctxUseCurLayerSettingToOtherOne = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxUseCurLayerSettingToOtherAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.ssLabelCurUserName = new System.Windows.Forms.ToolStripStatusLabel();
			this.ssLabelCurOperateUserName = new System.Windows.Forms.ToolStripStatusLabel();
			this.ssLabelLayerName = new System.Windows.Forms.ToolStripStatusLabel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.lblOperateNotify = new System.Windows.Forms.Label();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.tvwUserInfo = new System.Windows.Forms.TreeView();
			this.tvwLayerInfo = new System.Windows.Forms.TreeView();
			this.splitContainer4 = new System.Windows.Forms.SplitContainer();
			this.LayerPropGrid = new AxXtremePropertyGrid.AxPropertyGrid();
			this.btnApplay = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSaveExit = new System.Windows.Forms.Button();
			this.ctxUserInfo.SuspendLayout();
			this.ctxLayerInfo.SuspendLayout();
			this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			this.splitContainer4.Panel1.SuspendLayout();
			this.splitContainer4.Panel2.SuspendLayout();
			this.splitContainer4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.LayerPropGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// ctxUserInfo
			// 
			this.ctxUserInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ctxUserCurUserSettingToOtherOne,
			this.ctxUserCurUserSettingToOtherAll,
			this.ctmExportLayerSetting,
			this.ctmImportLayerSetting});
			this.ctxUserInfo.Name = "ctxUserInfo";
			this.ctxUserInfo.Size = new System.Drawing.Size(327, 114);
			this.ctxUserInfo.Opening += new System.ComponentModel.CancelEventHandler(this.ctxUserInfo_Opening);
			// 
			// ctxUserCurUserSettingToOtherOne
			// 
			this.ctxUserCurUserSettingToOtherOne.Name = "ctxUserCurUserSettingToOtherOne";
			this.ctxUserCurUserSettingToOtherOne.Size = new System.Drawing.Size(326, 22);
			this.ctxUserCurUserSettingToOtherOne.Text = "将当前用户的所有图层设置应用到指定用户";
			this.ctxUserCurUserSettingToOtherOne.Click += new System.EventHandler(this.ctxUserCurUserSettingToOtherOne_Click);
			// 
			// ctxUserCurUserSettingToOtherAll
			// 
			this.ctxUserCurUserSettingToOtherAll.Name = "ctxUserCurUserSettingToOtherAll";
			this.ctxUserCurUserSettingToOtherAll.Size = new System.Drawing.Size(326, 22);
			this.ctxUserCurUserSettingToOtherAll.Text = "将当前用户的所有图层设置应用到其它所有用户";
			this.ctxUserCurUserSettingToOtherAll.Click += new System.EventHandler(this.ctxUserCurUserSettingToOtherAll_Click);
			// 
			// ctmExportLayerSetting
			// 
			this.ctmExportLayerSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ctmExportDefaultSetting,
			this.ctmExportUserSetting});
			this.ctmExportLayerSetting.Name = "ctmExportLayerSetting";
			this.ctmExportLayerSetting.Size = new System.Drawing.Size(326, 22);
			this.ctmExportLayerSetting.Text = "导出图层参数设置";
			// 
			// ctmExportDefaultSetting
			// 
			this.ctmExportDefaultSetting.Name = "ctmExportDefaultSetting";
			this.ctmExportDefaultSetting.Size = new System.Drawing.Size(152, 22);
			this.ctmExportDefaultSetting.Text = "默认设置";
			this.ctmExportDefaultSetting.Click += new System.EventHandler(this.ctmExportDefaultSetting_Click);
			// 
			// ctmExportUserSetting
			// 
			this.ctmExportUserSetting.Name = "ctmExportUserSetting";
			this.ctmExportUserSetting.Size = new System.Drawing.Size(152, 22);
			this.ctmExportUserSetting.Text = "用户设置";
			this.ctmExportUserSetting.Click += new System.EventHandler(this.ctmExportUserSetting_Click);
			// 
			// ctmImportLayerSetting
			// 
			this.ctmImportLayerSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ctmImportUserSetting,
			this.ctmImportDefaultSetting});
			this.ctmImportLayerSetting.Name = "ctmImportLayerSetting";
			this.ctmImportLayerSetting.Size = new System.Drawing.Size(326, 22);
			this.ctmImportLayerSetting.Text = "导入图层参数设置";
			// 
			// ctmImportUserSetting
			// 
			this.ctmImportUserSetting.Name = "ctmImportUserSetting";
			this.ctmImportUserSetting.Size = new System.Drawing.Size(152, 22);
			this.ctmImportUserSetting.Text = "用户设置";
			this.ctmImportUserSetting.Click += new System.EventHandler(this.ctmImportUserSetting_Click);
			// 
			// ctmImportDefaultSetting
			// 
			this.ctmImportDefaultSetting.Name = "ctmImportDefaultSetting";
			this.ctmImportDefaultSetting.Size = new System.Drawing.Size(122, 22);
			this.ctmImportDefaultSetting.Text = "默认设置";
			this.ctmImportDefaultSetting.Click += new System.EventHandler(this.ctmImportDefaultSetting_Click);
			// 
			// ctxLayerInfo
			// 
			this.ctxLayerInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ctxUseCurLayerSettingToOtherOne,
			this.ctxUseCurLayerSettingToOtherAll});
			this.ctxLayerInfo.Name = "ctxLayerInfo";
			this.ctxLayerInfo.Size = new System.Drawing.Size(327, 48);
			this.ctxLayerInfo.Opening += new System.ComponentModel.CancelEventHandler(this.ctxLayerInfo_Opening);
			// 
			// ctxUseCurLayerSettingToOtherOne
			// 
			this.ctxUseCurLayerSettingToOtherOne.Name = "ctxUseCurLayerSettingToOtherOne";
			this.ctxUseCurLayerSettingToOtherOne.Size = new System.Drawing.Size(326, 22);
			this.ctxUseCurLayerSettingToOtherOne.Text = "将当前图层设置应用到指定煤层的对应图层";
			this.ctxUseCurLayerSettingToOtherOne.Click += new System.EventHandler(this.ctxUseCurLayerSettingToOther_Click);
			// 
			// ctxUseCurLayerSettingToOtherAll
			// 
			this.ctxUseCurLayerSettingToOtherAll.Name = "ctxUseCurLayerSettingToOtherAll";
			this.ctxUseCurLayerSettingToOtherAll.Size = new System.Drawing.Size(326, 22);
			this.ctxUseCurLayerSettingToOtherAll.Text = "将当前图层设置应用到其它所有煤层的对应图层";
			this.ctxUseCurLayerSettingToOtherAll.Click += new System.EventHandler(this.ctxUseCurLayerSettingToOtherAll_Click);
			// 
			// toolStripContainer1
			// 
			this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(641, 470);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.LeftToolStripPanelVisible = false;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.RightToolStripPanelVisible = false;
			this.toolStripContainer1.Size = new System.Drawing.Size(641, 492);
			this.toolStripContainer1.TabIndex = 2;
			this.toolStripContainer1.Text = "toolStripContainer1";
			this.toolStripContainer1.TopToolStripPanelVisible = false;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ssLabelCurUserName,
			this.ssLabelCurOperateUserName,
			this.ssLabelLayerName});
			this.statusStrip1.Location = new System.Drawing.Point(0, 0);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(641, 22);
			this.statusStrip1.TabIndex = 0;
			// 
			// ssLabelCurUserName
			// 
			this.ssLabelCurUserName.Name = "ssLabelCurUserName";
			this.ssLabelCurUserName.Size = new System.Drawing.Size(59, 17);
			this.ssLabelCurUserName.Text = "当前用户:";
			this.ssLabelCurUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ssLabelCurOperateUserName
			// 
			this.ssLabelCurOperateUserName.Name = "ssLabelCurOperateUserName";
			this.ssLabelCurOperateUserName.Size = new System.Drawing.Size(119, 17);
			this.ssLabelCurOperateUserName.Text = "当前正在操作的用户:";
			this.ssLabelCurOperateUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ssLabelLayerName
			// 
			this.ssLabelLayerName.Name = "ssLabelLayerName";
			this.ssLabelLayerName.Size = new System.Drawing.Size(119, 17);
			this.ssLabelLayerName.Text = "当前正在操作的图层:";
			this.ssLabelLayerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.splitContainer1.Panel1.Controls.Add(this.lblOperateNotify);
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Size = new System.Drawing.Size(641, 470);
			this.splitContainer1.SplitterDistance = 54;
			this.splitContainer1.TabIndex = 0;
			// 
			// lblOperateNotify
			// 
			this.lblOperateNotify.Location = new System.Drawing.Point(12, 0);
			this.lblOperateNotify.Name = "lblOperateNotify";
			this.lblOperateNotify.Padding = new System.Windows.Forms.Padding(5);
			this.lblOperateNotify.Size = new System.Drawing.Size(551, 45);
			this.lblOperateNotify.TabIndex = 0;
			this.lblOperateNotify.Text = "首先在用户信息中选择一个用户,然后选择一个图层。\r\n如果未选择图层,则图层参数设置区域将不可用。\r\n如果对默认用户的图层设置后,请点击\"确定\"按钮保存；如果对自己的图层设置后，请点击\"应用\"按钮预览,点击确定按钮生效。";
			this.lblOperateNotify.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
			this.splitContainer2.Panel2.Controls.Add(this.splitContainer4);
			this.splitContainer2.Size = new System.Drawing.Size(641, 412);
			this.splitContainer2.SplitterDistance = 218;
			this.splitContainer2.TabIndex = 1;
			// 
			// splitContainer3
			// 
			this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer3.Location = new System.Drawing.Point(0, 0);
			this.splitContainer3.Name = "splitContainer3";
			this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer3.Panel1.Controls.Add(this.tvwUserInfo);
			this.splitContainer3.Panel2.Controls.Add(this.tvwLayerInfo);
			this.splitContainer3.Size = new System.Drawing.Size(218, 412);
			this.splitContainer3.SplitterDistance = 172;
			this.splitContainer3.TabIndex = 0;
			// 
			// tvwUserInfo
			// 
			this.tvwUserInfo.ContextMenuStrip = this.ctxUserInfo;
			this.tvwUserInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvwUserInfo.HideSelection = false;
			this.tvwUserInfo.Location = new System.Drawing.Point(0, 0);
			this.tvwUserInfo.Name = "tvwUserInfo";
			this.tvwUserInfo.Size = new System.Drawing.Size(218, 172);
			this.tvwUserInfo.TabIndex = 0;
			this.tvwUserInfo.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwUserInfo_AfterSelect);
			// 
			// tvwLayerInfo
			// 
			this.tvwLayerInfo.ContextMenuStrip = this.ctxLayerInfo;
			this.tvwLayerInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvwLayerInfo.HideSelection = false;
			this.tvwLayerInfo.Location = new System.Drawing.Point(0, 0);
			this.tvwLayerInfo.Name = "tvwLayerInfo";
			this.tvwLayerInfo.Size = new System.Drawing.Size(218, 236);
			this.tvwLayerInfo.TabIndex = 0;
			this.tvwLayerInfo.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwLayerInfo_AfterSelect);
			// 
			// splitContainer4
			// 
			this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer4.Location = new System.Drawing.Point(0, 0);
			this.splitContainer4.Name = "splitContainer4";
			this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer4.Panel1.Controls.Add(this.LayerPropGrid);
			this.splitContainer4.Panel2.Controls.Add(this.btnApplay);
			this.splitContainer4.Panel2.Controls.Add(this.btnCancel);
			this.splitContainer4.Panel2.Controls.Add(this.btnSaveExit);
			this.splitContainer4.Size = new System.Drawing.Size(419, 412);
			this.splitContainer4.SplitterDistance = 352;
			this.splitContainer4.TabIndex = 0;
			// 
			// LayerPropGrid
			// 
			this.LayerPropGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LayerPropGrid.Location = new System.Drawing.Point(0, 0);
			this.LayerPropGrid.Name = "LayerPropGrid";
			this.LayerPropGrid.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("LayerPropGrid.OcxState")));
			this.LayerPropGrid.Size = new System.Drawing.Size(419, 352);
			this.LayerPropGrid.TabIndex = 0;
			this.LayerPropGrid.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.LayerPropGrid_ValueChanged);
			this.LayerPropGrid.InplaceButtonDown += new AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEventHandler(this.LayerPropGrid_InplaceButtonDown);
			// 
			// btnApplay
			// 
			this.btnApplay.Location = new System.Drawing.Point(213, 15);
			this.btnApplay.Name = "btnApplay";
			this.btnApplay.Size = new System.Drawing.Size(75, 23);
			this.btnApplay.TabIndex = 14;
			this.btnApplay.Text = "应用";
			this.btnApplay.UseVisualStyleBackColor = true;
			this.btnApplay.Click += new System.EventHandler(this.btnApplay_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(132, 15);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSaveExit
			// 
			this.btnSaveExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSaveExit.Location = new System.Drawing.Point(51, 15);
			this.btnSaveExit.Name = "btnSaveExit";
			this.btnSaveExit.Size = new System.Drawing.Size(75, 23);
			this.btnSaveExit.TabIndex = 12;
			this.btnSaveExit.Text = "确定";
			this.btnSaveExit.UseVisualStyleBackColor = true;
			this.btnSaveExit.Click += new System.EventHandler(this.btnSaveExit_Click);
			// 
			// frmLayerInfoSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(641, 492);
			this.Controls.Add(this.toolStripContainer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmLayerInfoSetting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "图层参数设置";
			this.Load += new System.EventHandler(this.frmLayerInfoSetting_Load);
			this.ctxUserInfo.ResumeLayout(false);
			this.ctxLayerInfo.ResumeLayout(false);
			this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			this.splitContainer3.ResumeLayout(false);
			this.splitContainer4.Panel1.ResumeLayout(false);
			this.splitContainer4.Panel2.ResumeLayout(false);
			this.splitContainer4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.LayerPropGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
