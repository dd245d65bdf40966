/*
 * Keeps map layer visibility settings in SQL Server tables, both per user and as a per-model
 * "base" default; the table names come from UserSettingInit. Static methods seed the base table
 * from the layer list and model list, bring it back in line when models change, and copy it into a
 * user's table the first time that user needs settings. An instance loads one model's layers into
 * m_LayerInfoArray as OperLayerInfo items, from the user table or, with login ID "-1", from the
 * base table. The tree view then toggles visibility on those items, and one of the two save
 * methods writes them back. The setters raise m_IsSettingChange and the saves clear it, so the
 * caller can tell whether unsaved edits exist.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;


using IXVOTEC.MSRP;
using IXVOTEC.MSRP.SystemConfig;
namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// 用户模式信息类,用来管理操作不同用户的模式设置信息
    /// </summary>
    class UserModelInfo
    {

        #region 属性定义
        /// <summary>
        /// 用户登录ID
        /// </summary>
        private string m_UserLoginID;
        /// <summary>
        /// 当前的模式ID
        /// </summary>
        private string m_strModelID;
        /// <summary>
        /// 当前的模式中文名字
        /// </summary>
        private string m_strModelName;

        /// <summary>
        /// 存储图层信息的数组
        /// </summary>
        private ArrayList m_LayerInfoArray = new ArrayList(0);
        /// <summary>
        /// 与数据表对应的图层列表
        /// </summary>
        private ArrayList m_LayerListCol = new ArrayList(0);
        /// <summary>
        /// One TreeNode per row that GetModelLayerInfo reads is appended here. Its Name is the
        /// layer name, its Tag the IsPublic number and Checked the visibility. Nodes accumulate on
        /// every call, because the list is never cleared.
        /// </summary>
        private ArrayList m_NodeCol=new ArrayList(0);

        #endregion
        #region 公开属性
        /// <summary>
        /// 当前用户ID
        /// </summary>
        public string UserLoginID
        {
            get { return m_UserLoginID; }
        }
        /// <summary>
        /// 当前模式ID
        /// </summary>
        public string ModelID
        {
            get { return m_strModelID; }
        }
        /// <summary>
        /// 当前模式名
        /// </summary>
        public string ModelName
        {
            get { return m_strModelName; }
        }
        /// <summary>
        /// 包含图层信息的数组
        /// </summary>
        public ArrayList LayerInfoArray
        {
            get { return m_LayerInfoArray; }
            // Replacing the list does not touch m_IsSettingChange, so a caller that swaps in new
            // settings must set IsSettingChanged itself if they need saving.
            set { m_LayerInfoArray = value; }
        }
       /// <summary>
        /// 这是布尔类型，表示当前的模式是否恭在刷新变化
       /// </summary>
       private bool m_IsSettingChange = false;
        /// <summary>
        /// 这是布尔类型变量，表示当前模式的设置信息是否发送变化
        /// </summary>
        public bool IsSettingChanged
        {
            get { return m_IsSettingChange; }
            // Set to true by SetLayerVisible and SetLayerInfoVisibleByNode, and reset to false
            // only after a save method returns without throwing.
            set { m_IsSettingChange = value; }
        }


        #endregion

        /// <summary>
        /// 在用户图层数据库中创建一个默认的用户操作信息表
        /// </summary>
        public static bool CreateDefaultUserOperateSetting()
        {
            // Rebuilds the whole base setting table. It deletes every row, then inserts one hidden
            // row for each non-temporary layer crossed with each model. For example, 3 layers (one
            // named "RoadTemp") and 2 models give 2 × 2 = 4 rows. Any exception returns false
            // instead of propagating.
            SqlConnection MyConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            SqlDataAdapter SqlDA;
            DataSet MyDataSet = new DataSet();
            DataTable ModelLayerTable, modelTable;
            DataRow LayerDataRow, modelDataRow;
            SqlCommand myCommand = MyConnection.CreateCommand();
            int i, j;

            string SQLSelect = "SELECT LayerCustomName,IsPublic FROM " + UserSettingInit.m_strLayerList;//查询图层列表
            string SQLSelectModel = "SELECT MODELID FROM " + UserSettingInit.m_strModelDefineTable;//查询模式定义表
            // This delete has no WHERE clause, so all existing base settings for every model are
            // discarded before the inserts.
            string SQLDel = "DELETE FROM " + UserSettingInit.m_strBaseSettingTable;//清空用户设置表
            string SQLInsert = "INSERT INTO " + UserSettingInit.m_strBaseSettingTable + "(LayerName,ModelID,LayerVisible,IsPublic) VALUES (@LayerName,@ModelID,@LayerVisible,@SetPublic)";

            try
            {
                // The using block disposes the connection when the block ends, including when an
                // exception jumps to the catch below.
                using (MyConnection)
                {
                    string strLayerName;
                    int nModelID;
                    MyConnection.Open();
                    SqlDA = new SqlDataAdapter(SQLSelect, MyConnection);
                    SqlDA.Fill(MyDataSet, "Table1");
                    SqlDA = new SqlDataAdapter(SQLSelectModel, MyConnection);
                    // Both lookups are buffered into the DataSet before any write, so the same
                    // open connection can then run the delete and the inserts.
                    SqlDA.Fill(MyDataSet, "Table2");
                    ModelLayerTable = MyDataSet.Tables["Table1"];
                    modelTable = MyDataSet.Tables["Table2"];
                    myCommand.CommandText = SQLDel;
                    myCommand.ExecuteNonQuery();

                    myCommand.CommandText = SQLInsert;
                    // The four parameters are created once and only their values change in the
                    // loop. SQL Server binds them by name, so the order they are added in does not
                    // matter.
                    myCommand.Parameters.Add("@LayerName", SqlDbType.VarChar, 50);
                    myCommand.Parameters.Add("@ModelID", SqlDbType.SmallInt, 2);
                    myCommand.Parameters.Add("@SetPublic", SqlDbType.Bit, 1);

                    myCommand.Parameters.Add("@LayerVisible", SqlDbType.Bit,1);

                    for (i = 0; i < ModelLayerTable.Rows.Count; i++)
                    {
                        LayerDataRow = ModelLayerTable.Rows[i];
                        strLayerName = LayerDataRow["LayerCustomName"].ToString();

                        // Contains is case-sensitive here, so only names holding "Temp" in exactly
                        // that case are skipped.
                        if (strLayerName.Contains("Temp") == false)//是否是临时图层
                        {
                            for (j = 0; j < modelTable.Rows.Count; j++)
                            {
                                modelDataRow = modelTable.Rows[j];
                                // The model ID goes through string to Int32 and is sent as
                                // SmallInt. A non-numeric ID throws, and the catch turns that into
                                // a false result.
                                nModelID = Convert.ToInt32(modelDataRow["ModelID"].ToString());

                                myCommand.Parameters["@LayerName"].Value = strLayerName;
                                myCommand.Parameters["@ModelID"].Value = nModelID;
                                myCommand.Parameters["@LayerVisible"].Value = 0;//不可见
                                // A DBNull IsPublic cannot be cast to bool and throws
                                // InvalidCastException, which also ends in a false result.
                                myCommand.Parameters["@SetPublic"].Value = (bool)LayerDataRow["IsPublic"];
                                myCommand.ExecuteNonQuery();
                            }
                        }
                    }
                    MyConnection.Close();
                }
                return true;
            }
            catch { return false; }
        }

        #region 构造函数
        /// <summary>
        /// Builds settings for a real user. The model name is fetched first; an empty result means
        /// the lookup failed, and the user is warned but construction continues.
        /// </summary>
        public UserModelInfo(string UserID,string ModelID)
        {
            m_UserLoginID = UserID;
            m_strModelID = ModelID;
            
            m_strModelName = GetModelNameByID(m_strModelID);
            if (m_strModelName == "")
            {
                MessageBox.Show("获取图层模式信息失败,请与管理员或开发商联系", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // GetModelLayerInfo returns null on any database error, so after a failure
            // LayerInfoArray can be null rather than empty.
            m_LayerInfoArray = GetModelLayerInfo(UserID, ModelID);
           
        }
        #endregion
        
        /// <summary>
        /// 构造函数，获取当前Model下base界面设置
        /// </summary>
        /// <param name="ModelID">模式id</param>
        public UserModelInfo(string ModelID)
        {
            // The login ID "-1" marks an instance that edits the base settings of a model rather
            // than a user's own settings. In that mode SaveBaseModelSettingToDB is the matching
            // save.
            m_UserLoginID = "-1";
            m_strModelID = ModelID;
            // Unlike the user constructor, a failed name lookup here stays silent and leaves
            // ModelName as an empty string.
            m_strModelName = GetModelNameByID(ModelID);

            m_LayerInfoArray = GetBaseModelSetting(ModelID);
        }
        /// <summary>
        /// 得到Base_LayerSetting 表里面的当前model的层设置
        /// </summary>
        /// <param name="ModelID">模式ID</param>
        /// <returns>返回当前模式的图层设置</returns>
        private ArrayList GetBaseModelSetting(string ModelID)
        {
            SqlConnection MyConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            SqlCommand MyCommand = MyConnection.CreateCommand();
            SqlDataReader MyDataReader;
            OperLayerInfo modelLayerInfo ;
            ArrayList layerArray = new ArrayList(0);
            // The inner join on LayerName = LayerCustomName returns only base rows whose layer
            // still appears in the layer list. The Chinese display name comes from that list.
            string SQLSelect = "SELECT A.LayerName,ModelID,LayerVisible,LayerChName,A.IsPublic FROM " + UserSettingInit.m_strBaseSettingTable + " AS A,"+ UserSettingInit.m_strLayerList+" AS B  "
                + " WHERE A.ModelID=@ModelID AND A.LayerName=B.LayerCustomName";
            
            // There is no try block here, so connection or query errors propagate to the
            // constructor's caller.
            using (MyConnection)
            {
                MyCommand.CommandText = SQLSelect;
                MyCommand.Parameters.AddWithValue("@ModelID", ModelID ?? "");
                MyConnection.Open();
                MyDataReader = MyCommand.ExecuteReader();
                while (MyDataReader.Read())
                {
                    modelLayerInfo = new OperLayerInfo();
                    // The bit column is stored as 1 or 0 in the int field. That is the form
                    // GetLayerIndexByName and SaveBaseSettingToDB expect. ModeID is left unset on
                    // these items.
                    modelLayerInfo.IsPublic=(bool)MyDataReader["IsPublic"]?1:0;

                    modelLayerInfo.LayerChName = MyDataReader["LayerChName"].ToString();
                    modelLayerInfo.LayerName = MyDataReader["LayerName"].ToString();
                    modelLayerInfo.LayerVisible = (bool)MyDataReader["LayerVisible"];
                    
                    layerArray.Add(modelLayerInfo);
                }
                MyConnection.Close();
            }
            return layerArray;
        }

        /// <summary>
        /// 检测base图层设置是否正确，因为增加新图层以后，其设置并没有保存到数据库
        /// </summary>
        public static void DetectBaseLayerSetting()
        {
            // Brings the base setting table back in line with the model list in two passes on an
            // in-memory copy, then pushes the changes in one adapter update. Errors are not
            // caught.
            SqlConnection MyConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            SqlDataAdapter SqlDA;
            DataTable baseSettingTable, ModelTable, LayerListTable;
            DataRow BaseSettingDataRow, ModelDataRow, LayerListRow, newBaseSettingDataRow;
            DataSet MyDataSet = new DataSet();
            SqlCommandBuilder builder;
            string SQLSelect;
            int i, j, k;
            using (MyConnection)
            {
                MyConnection.Open();
                // Temporary layers are filtered out here, so models added later get rows only for
                // permanent layers.
                SQLSelect = "SELECT * FROM " + UserSettingInit.m_strLayerList + " WHERE LayerCustomName NOT LIKE '%TEMP%'";//查询图层列表
                SqlDA = new SqlDataAdapter(SQLSelect, MyConnection);
                SqlDA.Fill(MyDataSet, "LayerList");
                SQLSelect = "SELECT * FROM " + UserSettingInit.m_strModelDefineTable;//查询模式定义表
                SqlDA = new SqlDataAdapter(SQLSelect, MyConnection);
                SqlDA.Fill(MyDataSet, "ModelList");
                SQLSelect = "SELECT * FROM " + UserSettingInit.m_strBaseSettingTable;//base图层设置表
                SqlDA = new SqlDataAdapter(SQLSelect, MyConnection);
                SqlDA.Fill(MyDataSet, "BaseSetting");
                // The builder is attached to SqlDA, which at this point is the adapter for the
                // base setting table. Update below uses it to generate INSERT and DELETE commands
                // from its SELECT *. SqlCommandBuilder needs a primary key on that table to build
                // the DELETE.
                builder = new SqlCommandBuilder(SqlDA);
                baseSettingTable = MyDataSet.Tables["BaseSetting"];
                ModelTable = MyDataSet.Tables["ModelList"];
                LayerListTable = MyDataSet.Tables["LayerList"];

                // For each model, the inner loop scans every base row for one with the same
                // ModelID. A model that already has any row is left as it is; only a model with
                // none gets a full set of hidden rows.
                for (i = 0; i < ModelTable.Rows.Count; i++)//检测模式中是否有base设置中所没有的模式，此时要为此模式构建base设置中该模式下的图层设置
                {
                    ModelDataRow = ModelTable.Rows[i];
                    for (j = 0; j < baseSettingTable.Rows.Count; j++)
                    {
                        BaseSettingDataRow = baseSettingTable.Rows[j];
                        if (ModelDataRow["ModelID"].ToString() == BaseSettingDataRow["ModelID"].ToString())
                        {
                            break;//存在该模式
                        }
                    }
                    // j reaches Rows.Count only when the inner loop ran to the end without hitting
                    // break, which means no row for this model exists.
                    if (j == baseSettingTable.Rows.Count)//若不存在该模式，则创建该模式
                    {
                        for (k = 0; k < LayerListTable.Rows.Count; k++)
                        {
                            ModelDataRow = LayerListTable.Rows[k];
                            newBaseSettingDataRow = baseSettingTable.NewRow();
                            newBaseSettingDataRow["LayerName"] = ModelDataRow["LayerCustomName"].ToString();
                            newBaseSettingDataRow["ModelID"] = ModelTable.Rows[i]["ModelID"].ToString();
                            // The bit value is assigned as its string form, "True" or "False",
                            // which the DataRow converts to the column's type.
                            newBaseSettingDataRow["IsPublic"]=ModelDataRow["IsPublic"].ToString();
                            newBaseSettingDataRow["LayerVisible"] = 0;
                            baseSettingTable.Rows.Add(newBaseSettingDataRow);
                        }
                    }
                }

                //检测base设置中是否有模式，已经没有对应的模式，若此时要清空设置
                for (i = 0; i < baseSettingTable.Rows.Count; i++)
                {
                    BaseSettingDataRow = baseSettingTable.Rows[i];
                    for (j = 0; j < ModelTable.Rows.Count; j++)
                    {
                        ModelDataRow = ModelTable.Rows[j];
                        if (BaseSettingDataRow["ModelID"].ToString() == ModelDataRow["ModelID"].ToString())
                        {
                            break;
                        }
                    }
                    if (j == ModelTable.Rows.Count)//若是没有找到,则删除。
                    {
                        BaseSettingDataRow.Delete();
                    }
                }
                // Sends every Added and Deleted row to the database in one call, using the
                // commands generated by the builder.
                SqlDA.Update(MyDataSet, "BaseSetting");
                MyDataSet.Dispose();
                MyConnection.Close();
            }
        }

       
        /// <summary>
        /// 得到所有图层模式的信息
        /// </summary>
        /// <returns>返回所有模式ID和模式NAME</returns>
        public static ArrayList GetModelCol()
        {
            // Returns one GetModelInfo per row of the model definition table, in reader order. An
            // empty table gives an empty list, and errors propagate.
            SqlConnection MyConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            SqlCommand myCommand = MyConnection.CreateCommand();
            SqlDataReader MyDataReader;
            ArrayList modelCol = new ArrayList(0);
            string SQLSelect;
            SQLSelect = "SELECT * FROM " + UserSettingInit.m_strModelDefineTable;//查询所有模式
            string modelName,modelID;
            GetModelInfo modelInfo;
            using (MyConnection)
            {
                MyConnection.Open();
                myCommand.CommandText = SQLSelect;
                MyDataReader = myCommand.ExecuteReader();
                while (MyDataReader.Read())
                {
                    modelInfo = new GetModelInfo();
                    modelName = MyDataReader["MODELNAME"].ToString();
                    modelID = MyDataReader["MODELID"].ToString();

                    modelInfo.ModelID = modelID;
                    modelInfo.ModelName = modelName;

                    modelCol.Add(modelInfo);
                }
                MyDataReader.Close();
                MyConnection.Close();
            }
            return modelCol;
        }
 
       /// <summary>
       /// 由base地图图层设置信息来初始化当前用户的地图图层操作信息表
       /// </summary>
       /// <param name="UserID">当前用户的登录ID</param>
       /// <returns></returns>
        public static bool CreateUserOperInfoByDefault(string UserID)
       {
           // Copies all base rows, for every model, into the user's table under the user's login
           // ID, but only when that user has no rows yet. It returns true both after copying and
           // when nothing was needed, and false on any exception.
           try
           {
               SqlConnection myConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
               string SQLSelect = "SELECT * FROM " + UserSettingInit.m_strBaseSettingTable;
               string SQLSelectUserSetting = "SELECT * FROM " + UserSettingInit.m_strUserOperSetTable + " WHERE LOGINID=@LoginID";

               SqlDataAdapter SqlDA_Base, SqlDA_User;
               SqlCommandBuilder builder;
               DataTable baseTable, userOperTable;
               DataSet MyDataSet = new DataSet();
               DataRow baseRow, userOperRow;
               int i;
               string layerName;
               using (myConnection)//这样可以防止数据库异常
               {
                   myConnection.Open();
                   SqlDA_Base = new SqlDataAdapter(SQLSelect, myConnection);
                   SqlDA_Base.Fill(MyDataSet, "TableBase");
                   SqlDA_User = new SqlDataAdapter(SQLSelectUserSetting, myConnection);
                   SqlDA_User.SelectCommand.Parameters.AddWithValue("@LoginID", UserID ?? "");
                   SqlDA_User.Fill(MyDataSet, "TableUserSetting");
                   // The builder generates the INSERT used by SqlDA_User.Update from the user
                   // table's SELECT * query.
                   builder = new SqlCommandBuilder(SqlDA_User);
                   baseTable = MyDataSet.Tables["TableBase"];
                   userOperTable = MyDataSet.Tables["TableUserSetting"];
                   if (userOperTable.Rows.Count == 0)//若当前用户在数据库中还没有自己的设置，则由base表中的地图层设置复制过来
                   {
                       if (baseTable.Rows.Count == 0)//如果没有base层设置表，先初始化该表
                       {
                           // CreateDefaultUserOperateSetting opens its own connection and its
                           // result is not checked. If it fails, the refill simply finds no rows
                           // and nothing is copied.
                           CreateDefaultUserOperateSetting();
                           SqlDA_Base = new SqlDataAdapter(SQLSelect, myConnection);
                           // A new table name is used because filling "TableBase" again would
                           // merge into the existing empty table instead of giving a fresh one.
                           SqlDA_Base.Fill(MyDataSet, "TableBaseNew");
                           baseTable = MyDataSet.Tables["TableBaseNew"];
                       }
                       for (i = 0; i < baseTable.Rows.Count; i++)//将所有base中的图层信息的修改，添加赋值到指定用户下
                       {
                           baseRow = baseTable.Rows[i];
                           layerName = baseRow["LayerName"].ToString();
                           userOperRow = userOperTable.NewRow();
         
                           // Each copied row keeps the base row's model, visibility and IsPublic
                           // values; only LOGINID is new.
                           userOperRow["LOGINID"] = UserID;
                           userOperRow["LayerName"] = layerName;
                           userOperRow["MODELID"] = baseRow["ModelID"];
                           userOperRow["LAYERVISIBLE"] = baseRow["LayerVisible"];
                           userOperRow["IsPublic"] = baseRow["IsPublic"];
                           userOperTable.Rows.Add(userOperRow);
                       }
                       // Only rows added in the loop are Added, so the update runs just the
                       // generated INSERTs for this user.
                       SqlDA_User.Update(MyDataSet, "TableUserSetting");
                   }
                   myConnection.Close();
               }
               return true;
           }
           catch { return false; }
       }
        /// <summary>
        /// 通过模式ID得到模式的名字
        /// </summary>
        /// <param name="ModelID"></param>
        /// <returns></returns>
        private string GetModelNameByID(string ModelID)
       {
           // Returns the model name, or an empty string on any failure. ExecuteScalar returns null
           // when no row matches, and calling ToString on that throws into the catch, so an
           // unknown ID also gives "".
           SqlConnection MyConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
           SqlCommand myCommand = MyConnection.CreateCommand();
           
           string modelName, sqlSelect;
           sqlSelect = "SELECT MODELNAME FROM " + UserSettingInit.m_strModelDefineTable + " WHERE MODELID=@ModelID";
           try
           {
               using (MyConnection)
               {
                   myCommand.CommandText = sqlSelect;
                   myCommand.Parameters.AddWithValue("@ModelID", ModelID ?? "");
                   MyConnection.Open();
                   modelName = myCommand.ExecuteScalar().ToString();
                   MyConnection.Close();
               }
               return modelName;
           }
           catch { return ""; }
       }

        #region 得到某用户指定模式下的图层设置，并保存到数据库
       /// <summary>
        /// 保存图层数据库中
       /// sde数据库中，对应的地图图层操作信息表中
       /// </summary>
        public  void SaveOperInfoToDB()
        {
            // The boolean result of the save is discarded. The flag is cleared only if the save
            // did not throw.
            SaveLayerSettingToTable(m_UserLoginID, m_strModelID, m_LayerInfoArray);
            m_IsSettingChange = false;
        }
       /// <summary>
       /// 保存到数据库中
       /// </summary>
        public  void SaveBaseModelSettingToDB()
        {
            // Writes to the base setting table instead of the user table, for instances built with
            // the single-argument constructor.
            SaveBaseSettingToDB(m_strModelID, m_LayerInfoArray);
            m_IsSettingChange = false;
        }
        #endregion
 
       /// <summary>
        /// 设置某图层的可见性
       /// </summary>
       /// <param name="LayerName"></param>
       /// <param name="IsVisible"></param>
       public void SetLayerVisible(string LayerName, bool IsVisible)
            {
                // The lookup key is the layer name followed by its IsPublic digit, for example
                // "Roads1", not the plain name. See GetLayerIndexByName.
                int index=GetLayerIndexByName(LayerName);
                ((OperLayerInfo)m_LayerInfoArray[index]).LayerVisible=IsVisible;
                // Marks unsaved changes so the caller knows a save method is needed.
                this.m_IsSettingChange=true;
            }
        

        /// <summary>
        /// 通过指定的模式ID和用户ID得到图层操作信息
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="ModelID"></param>
        /// <returns></returns>
        private ArrayList GetModelLayerInfo(string UserID, string ModelID)
        {
            try
            {
                // Reads the user's rows for one model and enriches each one from the cached
                // non-temporary layer list. This gives the display name and the IsPublic flag, and
                // each row also gets a tree node. Any exception returns null.
                SqlConnection MyConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                SqlCommand myCommand = MyConnection.CreateCommand();
                SqlDataReader MyDataReader;
                OperLayerInfo layerInfo;
                ArrayList layerInfoCol = new ArrayList(0);//得到该用户的地图图层信息

                string SQLSelect;
                DataTable baseLayeListTable;
                SqlDataAdapter baseAdapter;
                DataRow BaseDataRow;
                DataSet baseDataSet = new DataSet();
                DataRow[] theRow;
                TreeNode tempNode;
                
                SQLSelect = "SELECT * FROM " + UserSettingInit.m_strUserOperSetTable + " WHERE LOGINID=@LoginID" + " AND MODELID=@ModelID";//查找此模式下的图层设置
                string baseSQLSelect = "SELECT * FROM " + UserSettingInit.m_strLayerList+" WHERE LayerCustomName NOT LIKE '%Temp%'";
                using (MyConnection)
                {
                    MyConnection.Open();
                    baseAdapter = new SqlDataAdapter(baseSQLSelect, MyConnection);
                    baseAdapter.Fill(baseDataSet, "TableBase");
                    baseLayeListTable = baseDataSet.Tables["TableBase"];
                    myCommand.CommandText = SQLSelect;
                    myCommand.Parameters.AddWithValue("@LoginID", UserID ?? "");
                    myCommand.Parameters.AddWithValue("@ModelID", ModelID ?? "");
                    MyDataReader = myCommand.ExecuteReader();
                    while (MyDataReader.Read())
                    {
                        layerInfo = new OperLayerInfo();
                        tempNode = new TreeNode();

                        // Uses the field, not the ModelID parameter; the constructor sets
                        // m_strModelID before calling this, so the two match.
                        layerInfo.ModeID = m_strModelID;
                        string layerName;
                        bool isPublic;
                        string strChName;
                        layerName = MyDataReader["LayerName"].ToString();
                        // A true column value makes the layer visible and a false one hides it.
                        if (MyDataReader["LAYERVISIBLE"] == null)
                        {
                            layerInfo.LayerVisible = false;
                        }
                        else
                        {
                            if ((bool)MyDataReader["LAYERVISIBLE"] == false)
                            {
                                layerInfo.LayerVisible = false;
                            }
                            else
                            {
                                layerInfo.LayerVisible = true;
                            }
                        }

                        // Single quotes in the name are doubled so the filter expression stays
                        // valid, for example Lake's becomes 'Lake''s'. The IsPublic value is
                        // appended as the reader's True or False, so the name must match with the
                        // same public flag.
                        theRow = baseLayeListTable.Select("LayerCustomName='" + layerName.Replace("'", "''") + "' AND IsPublic=" + MyDataReader["IsPublic"]);
                        if (theRow.Length > 0)
                        {
                            // When several list rows match, only the first one's flag and display
                            // name are used.
                            BaseDataRow = theRow[0];
                            isPublic = (bool)BaseDataRow["IsPublic"];
                            strChName = BaseDataRow["LayerChName"].ToString();

                            if (isPublic == false)
                            {
                                layerInfo.IsPublic = 0;
                            }
                            else if (isPublic == true)
                            {
                                layerInfo.IsPublic = 1;
                            }
                            else
                            {
                                layerInfo.IsPublic = -1;
                            }
                        }
                        else
                        {
                            // A user row with no matching layer list entry gets IsPublic -1 and
                            // shows its internal name as display text. SaveLayerSettingToTable
                            // later treats such items as stale and deletes them.
                            layerInfo.IsPublic = -1;
                            strChName = layerName;
                        }
                        
                        layerInfo.LayerName = layerName;
                        layerInfo.LayerChName = strChName;

                        tempNode.Name = layerInfo.LayerName;
                        // The Tag carries the numeric IsPublic, the same value that is appended to
                        // the name when building a lookup key.
                        tempNode.Tag = layerInfo.IsPublic;
                        tempNode.Text = strChName;
                        tempNode.Checked = layerInfo.LayerVisible;

                        m_NodeCol.Add(tempNode);
                        layerInfoCol.Add(layerInfo);
                    }
                    MyDataReader.Close();
                    MyConnection.Close();
                }
                return layerInfoCol;
            }
            catch { return null; }

        }

        /// <summary>
        /// 当点击树型菜单节点时，设置相应的图层信息
        /// </summary>
        /// <param name="TempNode"></param>
        public void SetLayerInfoVisibleByNode(TreeNode TempNode)
        {

            int theIndex;
            string name = TempNode.Name;
            theIndex = GetLayerIndexByName(name);
            // The change flag is raised before the lookup, so it is set even when no layer matches
            // and nothing changes.
            this.m_IsSettingChange = true;
            // An unmatched node is ignored silently instead of raising an error.
            if (theIndex == -1)
            { return; }

            ((OperLayerInfo)m_LayerInfoArray[theIndex]).LayerVisible = TempNode.Checked;

        }
         /// <summary>
        /// 保存用户的操作设置到图层设置信息表中
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="ModelID"></param>
        /// <param name="ModelLayerInfoCol"></param>
        /// <returns>若需要增加新的用户设置信息，则返回为真，否则，则返回false</returns>
        private bool SaveLayerSettingToTable(string UserID, string ModelID, ArrayList ModelLayerInfoCol)
        {
            // Reconciles the user's table with the cached layer list. The first pass updates or
            // deletes a row for each in-memory layer; the second inserts hidden rows for list
            // layers missing from memory. Example: memory has Roads(1) and Old(1), and the list
            // has Roads public and Rivers private. Roads is updated, Old is deleted, Rivers is
            // inserted hidden, and the result is true.
            int i;
            int j, isPublic;
            SqlConnection myConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            SqlCommand myCommand = myConnection.CreateCommand();
            OperLayerInfo LayerInfo;
            DataRow LayerListRow;
            bool IsNeedAdd = false;//是否需要添加新的记录

            string dataAdapterUpdateCommandText, SqlSelectForComm, SQLInsert;
            string layerNameInfo;
            int rowEffected;
            using (myConnection)
            {
                myConnection.Open();
                //State：若图层已经存在于用户设置表中，则更新其可见性字段
                //否则，则在该表中添加新纪录
                for (i = 0; i < ModelLayerInfoCol.Count; i++)
                {
                    LayerInfo = (OperLayerInfo)ModelLayerInfoCol[i];
                    // Matching is case-insensitive on the name and also requires the same public
                    // flag, so a layer whose IsPublic changed counts as not found.
                    for (j = 0; j < UserSettingInit.m_LayerListTable.Rows.Count; j++)
                    {
                        LayerListRow = UserSettingInit.m_LayerListTable.Rows[j];
                        layerNameInfo = LayerListRow["LayerCustomName"].ToString();
                        isPublic = (bool)LayerListRow["IsPublic"] ? 1 : 0;
                        //因为有临时图层不需要保存该属性
                        if (layerNameInfo.ToUpper().Contains("TEMP")) { continue; }
                        if (layerNameInfo.ToUpper() == LayerInfo.LayerName.ToUpper() && isPublic == LayerInfo.IsPublic)
                        {
                            //该图层已存在于用户设置表中，则仅更该其可见性字段值
                            dataAdapterUpdateCommandText = "UPDATE " + UserSettingInit.m_strUserOperSetTable
                                + " SET LAYERVISIBLE=@LayerVisible WHERE LOGINID=@LoginID"
                                + " AND LayerName=@LayerName AND MODELID=@ModelID AND IsPublic=@IsPublic";
                            myCommand.CommandText = dataAdapterUpdateCommandText;
                            // Parameters are cleared on every statement because the command text
                            // switches between UPDATE, DELETE and INSERT, each with its own set.
                            myCommand.Parameters.Clear();
                            // Visibility and IsPublic are sent as the strings "1" and "0", which
                            // SQL Server converts to the bit columns.
                            myCommand.Parameters.AddWithValue("@LayerVisible", (LayerInfo.LayerVisible ? 1 : 0).ToString());
                            myCommand.Parameters.AddWithValue("@LoginID", UserID ?? "");
                            myCommand.Parameters.AddWithValue("@LayerName", layerNameInfo);
                            myCommand.Parameters.AddWithValue("@ModelID", ModelID ?? "");
                            myCommand.Parameters.AddWithValue("@IsPublic", isPublic.ToString());
                            rowEffected = myCommand.ExecuteNonQuery();
                            break;
                        }
                    }
                    // j equals the row count only when no list row matched, because a match exits
                    // through break. The item's row is then deleted and the result becomes true.
                    if (j == UserSettingInit.m_LayerListTable.Rows.Count)//表示一直没有找到相应的图层，或者是有新图层信息添加，则导致不能在用户设置信息表中找到，于是，需要将这些图层信息删除，并需要添加新的记录到用户设置信息表中
                    {
                        SqlSelectForComm = "DELETE FROM " + UserSettingInit.m_strUserOperSetTable
                            + " WHERE LOGINID=@LoginID AND MODELID=@ModelID AND LayerName=@LayerName AND IsPublic=@IsPublic";
                        myCommand.CommandText = SqlSelectForComm;
                        myCommand.Parameters.Clear();
                        myCommand.Parameters.AddWithValue("@LoginID", UserID ?? "");
                        myCommand.Parameters.AddWithValue("@ModelID", ModelID ?? "");
                        myCommand.Parameters.AddWithValue("@LayerName", LayerInfo.LayerName ?? "");
                        myCommand.Parameters.AddWithValue("@IsPublic", LayerInfo.IsPublic.ToString());
                        myCommand.ExecuteNonQuery();
                        IsNeedAdd = true;
                    }
                }
                // The second pass does not skip temporary layers, so any list row, temporary or
                // not, that has no in-memory item gets a new hidden row.
                for (i = 0; i < UserSettingInit.m_LayerListTable.Rows.Count; i++)
                {
                    LayerListRow = UserSettingInit.m_LayerListTable.Rows[i];
                    layerNameInfo = LayerListRow["LayerCustomName"].ToString();
                    isPublic=(bool)LayerListRow["IsPublic"]?1:0;
                    for (j = 0; j < ModelLayerInfoCol.Count; j++)
                    {
                        LayerInfo = (OperLayerInfo)ModelLayerInfoCol[j];
                        if (layerNameInfo.ToUpper() == LayerInfo.LayerName.ToUpper()&&LayerInfo.IsPublic==isPublic)
                        {
                            break;
                        }
                    }

                    // No in-memory item matched this list layer by name and flag, so it is
                    // inserted with visibility "0".
                    if (j == ModelLayerInfoCol.Count)//表示没有找到，则需要新添一条纪录
                    {

                        SQLInsert = "INSERT INTO " + UserSettingInit.m_strUserOperSetTable + "(LOGINID,LayerName,MODELID,LAYERVISIBLE,IsPublic) VALUES ("
                            + "@LoginID,@LayerName,@ModelID,@LayerVisible,@IsPublic)";
                        myCommand.CommandText = SQLInsert;
                        myCommand.Parameters.Clear();
                        myCommand.Parameters.AddWithValue("@LoginID", UserID ?? "");
                        myCommand.Parameters.AddWithValue("@LayerName", layerNameInfo);
                        myCommand.Parameters.AddWithValue("@ModelID", ModelID ?? "");
                        myCommand.Parameters.AddWithValue("@LayerVisible", "0");
                        myCommand.Parameters.AddWithValue("@IsPublic", isPublic.ToString());
                        myCommand.ExecuteNonQuery();
                        IsNeedAdd = true;
                    }
                }
                
                myConnection.Close();
            }
            return IsNeedAdd;
        }
         /// <summary>
        /// 保存模式地图图层设置
        /// </summary>
        /// <param name="ModelID"></param>
        /// <param name="LayerSettingCol"></param>
        private void SaveBaseSettingToDB(string ModelID, ArrayList  LayerSettingCol)
        {
            // Updates visibility in the base setting table for each in-memory layer of this model.
            // It only issues UPDATEs, so a layer with no base row changes nothing, and errors
            // propagate.
            SqlConnection MyConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
            SqlCommand MyCommand = MyConnection.CreateCommand();
            string sql;
            OperLayerInfo layerInfo;
            int i;

            sql = "UPDATE " + UserSettingInit.m_strBaseSettingTable + " SET LayerVisible=@SetVisible WHERE LayerName=@SetLayerName AND ModelID=@SetModelID AND IsPublic=@SetPublic";
            using (MyConnection)
            {
                MyCommand.CommandText = sql;
                // The typed parameters are created once and reused for every layer. Only their
                // values are reset inside the loop, while @SetModelID is fixed for the whole run.
                MyCommand.Parameters.Add("@SetVisible", SqlDbType.Bit);
                MyCommand.Parameters.Add("@SetLayerName", SqlDbType.VarChar);
                MyCommand.Parameters.Add("@SetPublic",SqlDbType.Bit);
                MyCommand.Parameters.AddWithValue("@SetModelID", ModelID ?? "");
                MyConnection.Open();
                for (i = 0; i < LayerSettingCol.Count; i++)
                {
                    layerInfo = (OperLayerInfo)LayerSettingCol[i];

                    MyCommand.Parameters["@SetVisible"].Value = layerInfo.LayerVisible ? 1 : 0;
                    MyCommand.Parameters["@SetLayerName"].Value = layerInfo.LayerName;
                    // Any IsPublic other than 1, including -1, is written as 0 and matches only
                    // private rows.
                    MyCommand.Parameters["@SetPublic"].Value = layerInfo.IsPublic == 1 ? 1 : 0;

                    MyCommand.ExecuteNonQuery();
                }

                MyConnection.Close();
            }
        }
        /// <summary>
        /// 从数据库中查询当前的图层列表集
        /// </summary>
        /// <returns>返回当前的图层名字列表</returns>
        private ArrayList GetLayerList()
        {
            try
            {
                // Returns the names of all layers whose name does not contain "Temp", in reader
                // order, or null on any failure.
                SqlConnection MyConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                SqlCommand myCommand = MyConnection.CreateCommand();
                SqlDataReader MyDataReader;
                ArrayList  layerList = new ArrayList(0);//得到图层名字列表
                string SQLSelect;
                SQLSelect = "SELECT LayerCustomName FROM " + UserSettingInit.m_strLayerList + " WHERE LayerCustomName NOT LIKE '%Temp%'";
                using (MyConnection)
                {
                    myCommand.CommandText = SQLSelect;
                    MyConnection.Open();
                    MyDataReader = myCommand.ExecuteReader();
                    while (MyDataReader.Read())
                    {
                        layerList.Add(MyDataReader["LayerCustomName"].ToString());
                    }
                    MyDataReader.Close();
                    MyConnection.Close();
                }
                return layerList;
            }
            catch { return null; }
        }

        /// <summary>
        ///从图层信息数组中找到指定NAME的数组元素位置
        /// </summary>
        /// <param name="LayerName"></param>
        /// <returns></returns>
        private int GetLayerIndexByName(string LayerName)
        {
            // Returns the first index whose upper-cased name plus IsPublic digits equals the
            // upper-cased argument, or -1 if none does. For example, "Roads" with IsPublic 1
            // builds "ROADS1", which matches the argument "roads1", while an item with IsPublic -1
            // needs the suffix "-1".
            int i;
            for (i = 0; i < m_LayerInfoArray.Count; i++)
            {
                OperLayerInfo tempLayerInfo = (OperLayerInfo)m_LayerInfoArray[i];
                if (tempLayerInfo.LayerName.ToUpper() + tempLayerInfo.IsPublic.ToString() == LayerName.ToUpper())
                { return i; }
            }
            return -1;
        }
    }

    /// <summary>
    /// 图层操作信息类，用来存储用户操作地图图层可见性信息
    /// </summary>
    class OperLayerInfo
    {
        /// <summary>
        /// Filled in only by GetModelLayerInfo; items built from the base settings leave it null.
        /// </summary>
        public string ModeID;//图层所在的模式ID
        public string LayerName;//图层名
        public string LayerChName;//图层中文名
        public bool LayerVisible;//图层可见性
        /// <summary>
        /// 1 for a public layer and 0 for a private one. GetModelLayerInfo sets -1 when the layer
        /// is not in the layer list.
        /// </summary>
        public int IsPublic;//是否公有
    }
    /// <summary>
    /// 获得模式信息类
    /// </summary>
    class GetModelInfo
    {
        /// <summary>
        /// Filled in by GetModelCol from the MODELID and MODELNAME columns, both kept as strings.
        /// </summary>
        public string ModelID;
        public string ModelName;
    }
    /// <summary>
    /// 用户组信息类
    /// </summary>
    class UserGroupInfo
    {
        public string GroupID;
        public string GroupName;
        public string GroupAdmin;
    }
}
