/*
 * Represents one operation model: its numeric ID, its name, and the list of tools assigned to it,
 * all kept in SQL Server tables whose names and connection string come from
 * OperateModelDefineAppInit. Static members work on the model table as a whole: they list models,
 * create a model with the next free ID, delete a model's rows from several tables, and rebuild the
 * default per-layer settings. An instance loads its name and tool rows when it is built, then
 * keeps two index-aligned lists, tool IDs and ToolInfo objects. AddTool and DeleteTool write to
 * the database at once; AddToolNotSave and DeleteToolNotSave change only the lists until
 * SaveToolInfoToDB brings the table in line with them. Each method that queries creates, opens and
 * disposes its own SqlConnection.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using IXVOTEC.MSRP.SubSystemManager;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    /// <summary>
    /// The only constructor takes an existing model ID, so every instance reads its name and tools
    /// from the database while it is being built.
    /// </summary>
    class ModelInfo
    {
        /// <summary>
        /// 模型id,名称
        /// </summary>
        private string m_strModelName;
        /// <summary>
        /// Holds the integer ID from the constructor as text, so the methods that paste it straight
        /// into SQL always paste digits.
        /// </summary>
        private string m_strModelID;
        /// <summary>
        /// 系统工具列表
        /// </summary>
        private ArrayList m_ToolIDCol = new ArrayList(0);
        /// <summary>
        /// Kept parallel to m_ToolIDCol: entry i here is the ToolInfo for ID i there. The add,
        /// delete and lookup methods depend on both lists having the same order and count.
        /// </summary>
        private ArrayList m_ToolInfoCol = new ArrayList(0);

        /// <summary>
        /// The name is read before the tools. If no model row matches, GetModelName returns "", and
        /// the ModelName setter later treats that empty name as a new model.
        /// </summary>
        public ModelInfo(int ModelID)
        {
            m_strModelID = ModelID.ToString();
            // GetModelName turns a lookup error or a missing row into "", never null, so the
            // setter's comparisons below cannot fail on null.
            m_strModelName = GetModelName(m_strModelID);
            //导入该模型下的工具信息
            LoadToolInfoFromDB();
        }

        public string ModelName
        {
            get 
            {
                return m_strModelName;
            }
            set
            {
                // An empty stored name means no name has been saved yet, so the new value is
                // always written to the database, even when it is also empty.
                if (m_strModelName == "")
                {
                    //说明该模型是新创建的
                    m_strModelName = value;
                    ModiModelName(m_strModelName, m_strModelID);
                }
                else
                {
                    //判断提交的字符串是否与系统中的相同/如果不同则需修改数据表名称
                    if (m_strModelName.ToUpper() !=value.ToUpper())
                    {
                        // The comparison ignores case, so renaming "Survey" to "SURVEY" skips the
                        // UPDATE but still changes the name in memory. A failed UPDATE only shows
                        // a message box, and the in-memory name changes anyway.
                        ModiModelName(value, m_strModelID);
                    }
                    m_strModelName = value;
                }
            }
        }
        /// <summary>
        /// Returns the live list rather than a copy, so a caller who changes it directly also has
        /// to keep m_ToolIDCol in step.
        /// </summary>
        public ArrayList GetToolInfoCol
        {
            get { return m_ToolInfoCol; }
        }
        public string GetModelID
        {
            get { return m_strModelID; }
        }

        /// <summary>
        /// Rebuilds the default-setting table from scratch: one row for every pair of layer name
        /// and model ID, each with LayerVisible set to 0. For example, 3 layers and 2 models give 6
        /// rows.
        /// </summary>
        public static bool CreateDefaultUserOperateSetting()
        {
            SqlConnection m_sqlConnect = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
            SqlDataAdapter m_sqlAdp;
            DataSet m_DataSet = new DataSet();
            DataTable pDefineTable, preSetTable;
            DataRow pDefineRow, pPreSetRow;
            SqlCommand sqlComm = m_sqlConnect.CreateCommand();
            string strLayerName;
            int ModelID;
            int irow, idef;

            string strSqlDefine = "SELECT LayerEnName FROM " + OperateModelDefineAppInit.m_LayerNameView;
            string strSqlPreSet = "SELECT MODELID FROM " + OperateModelDefineAppInit.m_strOperateModelDefineTable;
            string strDelete = "DELETE FROM " + OperateModelDefineAppInit.m_strDefaultSettintTable;
            string strInsert = "INSERT INTO " + OperateModelDefineAppInit.m_strDefaultSettintTable + "(LayerName,ModelID,LayerVisible) VALUES (@LayerName,@ModelID,@LayerVisible)";
            try
            {
                using (m_sqlConnect)
                {
                    m_sqlConnect.Open();
                    m_sqlAdp = new SqlDataAdapter(strSqlDefine, m_sqlConnect);
                    m_sqlAdp.Fill(m_DataSet, "Table1");
                    m_sqlAdp = new SqlDataAdapter(strSqlPreSet, m_sqlConnect);
                    m_sqlAdp.Fill(m_DataSet, "Table2");

                    pDefineTable = m_DataSet.Tables["Table1"];
                    preSetTable = m_DataSet.Tables["Table2"];

                    // The whole table is emptied before anything is inserted, and no transaction
                    // is used. If an insert fails, the method returns false and the table keeps
                    // whatever rows were written before the failure.
                    sqlComm.CommandText = strDelete;
                    sqlComm.ExecuteNonQuery();
                    sqlComm.CommandText = strInsert;
                    // The three parameters are declared once, and only their values change inside
                    // the loops, so one command serves every insert.
                    sqlComm.Parameters.Add("@LayerName", SqlDbType.VarChar, 50);
                    sqlComm.Parameters.Add("@ModelID", SqlDbType.SmallInt, 2);
                    sqlComm.Parameters.Add("@LayerVisible", SqlDbType.Bit, 1);
                    // Outer loop over layers, inner loop over models, so rows are written grouped
                    // by layer.
                    for (irow = 0; irow < pDefineTable.Rows.Count; irow++)
                    {
                        pDefineRow = pDefineTable.Rows[irow];
                        strLayerName = pDefineRow["LayerEnName"].ToString();
                        for (idef = 0; idef < preSetTable.Rows.Count; idef++)
                        {
                            pPreSetRow = preSetTable.Rows[idef];
                            // Parsing through ToString means a NULL MODELID becomes "" and makes
                            // Convert throw, which ends in the catch and a false result.
                            ModelID = Convert.ToInt32(pPreSetRow[0].ToString());
                            sqlComm.Parameters["@LayerName"].Value = strLayerName;
                            sqlComm.Parameters["@ModelID"].Value = ModelID;
                            sqlComm.Parameters["@LayerVisible"].Value = 0;
                            sqlComm.ExecuteNonQuery();
                        }
                    }
                    m_sqlConnect.Close();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the model IDs, and through ModelNameCol the names, with entry i in one list
        /// matching entry i in the other, in the order the reader returns them.
        /// </summary>
        public static ArrayList GetAllModelInfo(out ArrayList ModelNameCol)
        {
            SqlConnection m_sqlConnect = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
            SqlCommand sqlComm = m_sqlConnect.CreateCommand();
            SqlDataReader Reader;
            string strCmd;
            // The out list is created before the try so it is always assigned. On an error the
            // method returns null, yet ModelNameCol may already hold the names read before the
            // failure.
            ModelNameCol = new ArrayList(0);

            strCmd = "SELECT * FROM " + OperateModelDefineAppInit.m_strOperateModelDefineTable;
            try
            {
                int nModelID;
                string strModelName;
                ArrayList ModelIDCol=new ArrayList(0);
                
                sqlComm.CommandText = strCmd;
                using (m_sqlConnect)
                {
                    m_sqlConnect.Open();
                    Reader = sqlComm.ExecuteReader();
                    while (Reader.Read())
                    {
                        // Reads the columns by name. Because SELECT * is used, any extra columns
                        // in the table are ignored.
                        nModelID = Convert.ToInt32(Reader["MODELID"].ToString());
                        ModelIDCol.Add(nModelID);
                        strModelName = Reader["MODELNAME"].ToString();
                        ModelNameCol.Add(strModelName);
                    }
                    Reader.Close();
                    m_sqlConnect.Close();
                }
                return ModelIDCol;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Deletes every row for the model from four tables: default settings, the model
        /// definition, its function items and user settings. They run in that order as separate
        /// statements without a transaction, so a failure partway leaves the earlier deletes in
        /// place and returns false after logging.
        /// </summary>
        public static bool DeleteOperModelInDB(string ModelID)
        {
            SqlConnection m_sqlConnect;
            SqlCommand m_sqlComm;
            string strDelete1,strDelete2,strDelete3,strDelete4,strAll;
            try
            {
                m_sqlConnect = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
                m_sqlComm = m_sqlConnect.CreateCommand();

                strDelete1 = "DELETE FROM "+OperateModelDefineAppInit.m_strDefaultSettintTable 
                    +" WHERE ModelID=@ModelID";
                strDelete2 = "DELETE FROM " + OperateModelDefineAppInit.m_strOperateModelDefineTable 
                    + " WHERE MODELID=@ModelID";
                strDelete3 = "DELETE FROM " + OperateModelDefineAppInit.m_strOperateModelFuncItemTable
                    + " WHERE MODELID=@ModelID";
                strDelete4 = "DELETE FROM " + OperateModelDefineAppInit.m_UserOperSettingTable
                    + " WHERE MODELID=@ModelID";
                strAll = strDelete1 + ";" + strDelete2 + ";" + strDelete3;
                m_sqlComm.CommandText = strAll;
                // A null ModelID is sent as "". The one parameter stays attached while CommandText
                // changes, so all four statements share it.
                m_sqlComm.Parameters.AddWithValue("@ModelID", ModelID ?? "");
                using (m_sqlConnect)
                {
                    m_sqlConnect.Open();
                    // Each statement is run on its own, one after another, by resetting
                    // CommandText on the same command.
                    m_sqlComm.CommandText = strDelete1;
                    m_sqlComm.ExecuteNonQuery();
                    m_sqlComm.CommandText = strDelete2;
                    m_sqlComm.ExecuteNonQuery();
                    m_sqlComm.CommandText = strDelete3;
                    m_sqlComm.ExecuteNonQuery();
                    m_sqlComm.CommandText = strDelete4;
                    m_sqlComm.ExecuteNonQuery();
                    m_sqlConnect.Close();
                }
                return true;
            }
            catch(Exception ex)
            {
                // Errors are logged through the shared event logger rather than rethrown, so
                // callers see only the false result.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }
        public static bool CheckDefaultLayerSetting()
        {
            SqlConnection pSQLConn = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
            SqlDataAdapter m_sqlAdp = new SqlDataAdapter();
            string strSqlDef = "SELECT LayerEnName FROM " + OperateModelDefineAppInit.m_LayerNameView;
            string strSqlPreSet = "SELECT ModelID FROM " + OperateModelDefineAppInit.m_strOperateModelDefineTable;
            string strSql2 = "SELECT * FROM " + OperateModelDefineAppInit.m_strDefaultSettintTable;
            return false;
        }
        //添加模型信息
        public static ModelInfo CreateModelByName(string strModelName)
        {
            // Creates a model with ID one above the current maximum, inserts its row and returns a
            // loaded ModelInfo for it. It returns null only when GetMaxModelID reports an error
            // with -1. Database errors from the insert itself are not caught here and reach the
            // caller.
            SqlConnection m_sqlConnect = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
            SqlCommand sqlComm = m_sqlConnect.CreateCommand();
            SqlTransaction tran;
            ModelInfo pTempModel;
            string strInstert;
            //获取生成模型ID值
            int iModelID = GetMaxModelID();
            if (iModelID != -1)
            {
                // For example, a current maximum of 7 gives the new model ID 8; an empty table
                // gives 0 and so ID 1.
                iModelID = iModelID + 1;
                strInstert = "INSERT INTO " + OperateModelDefineAppInit.m_strOperateModelDefineTable +
                        "(MODELID,MODELNAME) VALUES(" + iModelID + ",@ModelName)";
                sqlComm.CommandText = strInstert;
                sqlComm.Parameters.AddWithValue("@ModelName", strModelName ?? "");

                // The insert commits before the constructor runs, because the constructor reads
                // the model's name back from the table.
                using (m_sqlConnect)
                {
                    m_sqlConnect.Open();
                    sqlComm.ExecuteNonQuery();
                    m_sqlConnect.Close();
                }
                //添加之后创建一个与之相关的ModelInfo类
                pTempModel = new ModelInfo(iModelID);
                //添加模型名称
                pTempModel.ModelName = strModelName;
                // The constructor has already read the inserted name, so the setter finds the same
                // name and does not issue another UPDATE.
                return pTempModel;
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// Returns the largest MODELID, 0 for an empty table, or -1 after logging any error. -1 is
        /// the signal that CreateModelByName checks to give up.
        /// </summary>
        private static int GetMaxModelID()
        {
            SqlConnection m_sqlConnect;
            SqlCommand sqlComm;
            int MaxModelID;
            string strResult;
            string strSql1, strSql2;
            try
            {
                m_sqlConnect = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
                sqlComm = m_sqlConnect.CreateCommand();
                strSql1 = "SELECT MAX(MODELID) FROM " + OperateModelDefineAppInit.m_strOperateModelDefineTable;
                strSql2 = "SELECT Count(*) FROM " + OperateModelDefineAppInit.m_strOperateModelDefineTable;
                sqlComm.CommandText = strSql1;
                using (m_sqlConnect)
                {
                    m_sqlConnect.Open();
                    // MAX over an empty table gives DBNull, and its text is "", which counts as 0,
                    // so CreateModelByName then produces ID 1.
                    strResult = sqlComm.ExecuteScalar().ToString();
                    if (strResult != "")
                    {
                        MaxModelID = Convert.ToInt32(strResult);
                    }
                    else
                    {
                        MaxModelID = 0;
                    }
                    m_sqlConnect.Close();
                }
                return MaxModelID;

            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return -1;
            }
        }
        /// <summary>
        /// Reads one model's name. When no row matches, ExecuteScalar returns null and the ToString
        /// call throws. That case, like any database error, is logged and gives "".
        /// </summary>
        private string GetModelName(string ModelID)
        {
            SqlConnection m_sqlConnect = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
            SqlCommand sqlComm = m_sqlConnect.CreateCommand();
            string strSql;
            string strRes;
            strSql = "SELECT MODELNAME FROM " + OperateModelDefineAppInit.m_strOperateModelDefineTable
                + " WHERE MODELID='" + ModelID + "'";
            sqlComm.CommandText = strSql;
            try
            {
                using (m_sqlConnect)
                {
                    m_sqlConnect.Open();
                    strRes = sqlComm.ExecuteScalar().ToString();
                    m_sqlConnect.Close();
                }
                return strRes;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return "";
            }
        }
        /// <summary>
        /// Writes a new MODELNAME for the given ID. It returns nothing, and failures are reported
        /// only by a warning dialog, so callers cannot detect them.
        /// </summary>
        private void ModiModelName(string ModelName, string ModelID)
        {
            SqlConnection m_sqlConnect = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
            SqlCommand sqlComm = m_sqlConnect.CreateCommand();
            string strSql;
            strSql = "UPDATE " + OperateModelDefineAppInit.m_strOperateModelDefineTable
                + " SET MODELNAME=@ModelName WHERE MODELID='" + ModelID + "'";
            try
            {
                using (m_sqlConnect)
                {
                    sqlComm.CommandText = strSql;
                    sqlComm.Parameters.AddWithValue("@ModelName", ModelName ?? "");
                    m_sqlConnect.Open();
                    sqlComm.ExecuteNonQuery();
                    m_sqlConnect.Close();
                }
            }
            catch
            {
                MessageBox.Show("修改名称出错!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        //导入工具信息
        private bool LoadToolInfoFromDB()
        {
            // Fills the tool lists for this model in two stages: first the MENUID values from the
            // function-item table, then the details of each one from the extended tool table.
            SqlConnection m_sqlConnect = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
            SqlCommand sqlComm = m_sqlConnect.CreateCommand();
            SqlDataReader Reader;
            string strSql;

            strSql = "SELECT * FROM " + OperateModelDefineAppInit.m_strOperateModelFuncItemTable
                + " WHERE MODELID=" + m_strModelID;
            try
            {
                // Only the ID list is cleared here. m_ToolInfoCol is expected to be empty, as it
                // is when the constructor calls this method.
                m_ToolIDCol.Clear();
                sqlComm.CommandText = strSql;
                using (m_sqlConnect)
                {
                    m_sqlConnect.Open();
                    Reader = sqlComm.ExecuteReader();
                    while (Reader.Read())
                    {
                        String ID = Reader["MENUID"].ToString();
                        m_ToolIDCol.Add(ID);
                    }
                    Reader.Close();
                    m_sqlConnect.Close();
                }
                // The result is not checked. If the detail lookup stops partway, the rebuild below
                // still makes the ID list match exactly the tools that were added.
                GetToolCaptionCol(m_ToolIDCol);
                // Only the IDs that gave a tool are kept, so the two lists stay parallel.
                m_ToolIDCol.Clear();
                foreach (ToolInfo pTool in m_ToolInfoCol)
                    m_ToolIDCol.Add(pTool.ToolID);
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// For each ID, runs one parameterized query and appends a ToolInfo, with its TreeNode, to
        /// m_ToolInfoCol only when a matching ClassID row exists. IDs with no row are skipped.
        /// </summary>
        private bool GetToolCaptionCol(ArrayList pClassIDCol)
        {
            SqlConnection m_sqlConnect = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
            SqlCommand sqlComm = m_sqlConnect.CreateCommand();
            SqlDataReader Reader;
            ToolInfo pToolInfo = new ToolInfo();
            TreeNode pNewNode;
            int index;
            string strGetID;
            string strSql;
            //对需获得相应menu值的CommandID好将其用于生成TreeNode的Tag作为唯一标示
            strSql = "SELECT CmdCaption,ClassName FROM " + OperateModelDefineAppInit.m_strExtendToolInfoTable
                + " WHERE ClassID=@SetClassID";
            try
            {
                using (m_sqlConnect)
                {
                    m_sqlConnect.Open();
                    sqlComm.CommandText = strSql;
                    // The parameter is declared once as VarChar(10), and only its value is set on
                    // each pass of the loop.
                    sqlComm.Parameters.Add("@SetClassID", System.Data.SqlDbType.VarChar, 10);

                    for (index = 0; index < pClassIDCol.Count; index++)
                    {
                        strGetID = pClassIDCol[index].ToString();
                        sqlComm.Parameters["@SetClassID"].Value = strGetID;
                        pToolInfo = new ToolInfo();
                        // Each reader is closed at the end of its pass, which lets the same
                        // command run again on this connection for the next ID.
                        Reader = sqlComm.ExecuteReader();
                        if (Reader.Read())
                        {
                            pNewNode = new TreeNode();
                            pToolInfo.ToolID = strGetID;
                            pNewNode.Tag = strGetID;
                            pToolInfo.ToolName = Reader["ClassName"].ToString();
                            pNewNode.Name = pToolInfo.ToolName;
                            pToolInfo.ToolCaption = Reader["CmdCaption"].ToString();
                            // The node shows the caption when there is one and otherwise falls
                            // back to the class name. For example, an empty CmdCaption with
                            // ClassName "ZoomTool" gives the node the text "ZoomTool".
                            if (pToolInfo.ToolCaption != "")
                            {
                                pNewNode.Text = pToolInfo.ToolCaption;
                            }
                            else
                            {
                                pNewNode.Text = pToolInfo.ToolName;
                            }
                            
                            pToolInfo.IsUsed = true;
                            pToolInfo.OperID = m_strModelID;
                            pToolInfo.ToolNode = pNewNode;
                            m_ToolInfoCol.Add(pToolInfo);
                        }
                        // Only the first matching row is used. Any other rows with the same
                        // ClassID are ignored.
                        Reader.Close();
                    }
                    m_sqlConnect.Close();
                }
                return true;
            }
            catch
            {
                // Any tools added before the error stay in m_ToolInfoCol.
                return false;
            }
        }
        //不修改数据库的值而改变其对象的值
        public bool AddToolNotSave(ToolInfo pTool)
        {
            // Adds the tool to both lists in memory, unless its ID is already present. A null
            // pTool throws inside the try and gives false.
            try
            {
                int index = GetItemInToolCol(pTool.ToolID, m_ToolIDCol);
                if (index == -1)
                {
                    // Both lists grow at the end together, which keeps them index-aligned.
                    m_ToolInfoCol.Add(pTool);
                    m_ToolIDCol.Add(pTool.ToolID);
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Removes the tool whose ID matches in memory only. The database changes only when
        /// SaveToolInfoToDB is called.
        /// </summary>
        public bool DeleteToolNotSave(ToolInfo pTool)
        {
            try
            {
                int index = GetItemInToolCol(pTool.ToolID, m_ToolIDCol);
                if (index != -1)
                {
                    // The index comes from the ID list and is used on both lists, which works only
                    // while they stay parallel.
                    m_ToolInfoCol.RemoveAt(index);
                    m_ToolIDCol.RemoveAt(index);
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Inserts a function-item row for this model and the given ID, then adds the tool to both
        /// lists. It returns false without any database work when the ID is already present.
        /// </summary>
        public bool AddTool(String ToolID)
        {
            SqlConnection m_sqlConnect = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
            SqlCommand sqlComm = m_sqlConnect.CreateCommand();
            int index = GetItemInToolCol(ToolID, m_ToolIDCol);
            if (index == -1)
            {
                //填加该工具到数据库中
                SqlTransaction tran;
                ToolInfo pNewTool;                
                string strInsert;

                strInsert = "INSERT INTO " + OperateModelDefineAppInit.m_strOperateModelFuncItemTable +
                    "(MODELID,MENUID) VALUES(" + m_strModelID + ",@MenuID)";
                sqlComm.CommandText = strInsert;
                sqlComm.Parameters.AddWithValue("@MenuID", ToolID ?? "");
                try
                {
                    using (m_sqlConnect)
                    {
                        m_sqlConnect.Open();
                        // The single insert runs in its own transaction, committed before the tool
                        // details are read.
                        tran = m_sqlConnect.BeginTransaction();
                        sqlComm.Transaction = tran;
                        sqlComm.ExecuteNonQuery();
                        tran.Commit();
                        m_sqlConnect.Close();
                    }
                    // The row is already committed at this point, so a false result from here on
                    // does not undo the insert.
                    pNewTool = CreateToolInfoByTooID(ToolID);
                    // CreateToolInfoByTooID returns null only after an exception. If no ClassID
                    // row exists, it returns an empty ToolInfo, which is still added to the lists.
                    if (pNewTool != null)
                    {
                        m_ToolInfoCol.Add(pNewTool);
                        m_ToolIDCol.Add(ToolID);
                    }
                    else
                        return false;

                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Deletes this model's row for the given ID inside a transaction, then removes the tool
        /// from both lists at the index found before the delete. It returns false if the ID is not
        /// present in memory.
        /// </summary>
        public bool DeleteTool(String ToolID)
        {
            SqlConnection m_sqlConnect = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
            SqlCommand sqlComm = m_sqlConnect.CreateCommand();
            int ToolIndex = GetItemInToolCol(ToolID, m_ToolIDCol);
            if (ToolIndex == -1)
            {
                return false;
            }
            //如果包含该工具则状态可调-删除
            SqlTransaction tran;
            string strDelete;

            // Converting m_strModelID to an integer puts it into the SQL text as a bare number.
            strDelete = "DELETE FROM " + OperateModelDefineAppInit.m_strOperateModelFuncItemTable +
                " WHERE MODELID=" + Convert.ToInt32(m_strModelID) + " AND MENUID=@MenuID";
            sqlComm.CommandText = strDelete;
            sqlComm.Parameters.AddWithValue("@MenuID", ToolID ?? "");
            try
            {
                using (m_sqlConnect)
                {
                    m_sqlConnect.Open();
                    tran = m_sqlConnect.BeginTransaction();
                    sqlComm.Transaction = tran;
                    sqlComm.ExecuteNonQuery();
                    tran.Commit();
                    m_sqlConnect.Close();
                }
                // The lists change only after the commit succeeds, so a database error leaves
                // memory unchanged.
                m_ToolIDCol.RemoveAt(ToolIndex);
                m_ToolInfoCol.RemoveAt(ToolIndex);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Builds a ToolInfo from the extended tool table using ClassName and CmdCaption. Unlike
        /// GetToolCaptionCol, it sets no TreeNode and no IsUsed flag.
        /// </summary>
        private ToolInfo CreateToolInfoByTooID(String ToolID)
        {
            SqlConnection m_sqlConnect = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
            SqlCommand sqlComm = m_sqlConnect.CreateCommand();
            SqlDataReader Reader;
            ToolInfo pNewTool = new ToolInfo();
            try
            {
                string strSearch;
                strSearch = "SELECT ClassName,CmdCaption FROM " + OperateModelDefineAppInit.m_strExtendToolInfoTable
                    + " WHERE ClassID=@ClassID";
                sqlComm.CommandText = strSearch;
                sqlComm.Parameters.AddWithValue("@ClassID", ToolID ?? "");
                using (m_sqlConnect)
                {
                    m_sqlConnect.Open();
                    Reader = sqlComm.ExecuteReader();
                    // When no row matches, the fields keep their defaults, and even ToolID is left
                    // unset.
                    if (Reader.Read())
                    {
                        pNewTool.ToolID = ToolID;
                        pNewTool.ToolCaption = Reader["CmdCaption"].ToString();
                        pNewTool.ToolName = Reader["ClassName"].ToString();
                    }
                    m_sqlConnect.Close();
                }
                return pNewTool;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Linear search that returns the first index whose text equals ToolID exactly, with case
        /// counted, or -1. A null ToolID never matches, and an exception such as a null entry also
        /// gives -1.
        /// </summary>
        private int GetItemInToolCol(String ToolID, ArrayList pToolIDCol)
        {
            try
            {
                for (int i = 0; i < pToolIDCol.Count; i++)
                {
                    if (ToolID == pToolIDCol[i].ToString())
                    {
                        return i;
                    }
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }

        //保存工具信息到数据库
        public bool SaveToolInfoToDB()
        {
            // Makes the function-item rows for this model match m_ToolInfoCol: it inserts rows for
            // tools that have none and deletes rows whose MENUID is no longer in the list. For
            // example, tools {A,B} in memory and rows {B,C} in the table lead to inserting A and
            // deleting C.
            int i, j;
            SqlConnection m_sqlConnect = new SqlConnection(OperateModelDefineAppInit.m_SQLConnInfo);
            SqlTransaction tran;
            SqlDataAdapter m_sqlAdp;
            SqlCommandBuilder sqlBuilder;
            DataSet m_DataSet;
            DataTable DataTableItem;
            DataRow pDataRow, pNewDataRow;
            string strSearch;

            // Only this model's rows are loaded, so the rows the builder generates touch no other
            // model.
            strSearch = "SELECT * FROM " + OperateModelDefineAppInit.m_strOperateModelFuncItemTable
                + " WHERE MODELID=" + Convert.ToInt32(m_strModelID);
            try
            {
                using (m_sqlConnect)
                {
                    m_sqlConnect.Open();

                    m_sqlAdp = new SqlDataAdapter(strSearch, m_sqlConnect);
                    m_DataSet = new DataSet();
                    m_sqlAdp.Fill(m_DataSet, "Table1");
                    // The builder creates the INSERT and DELETE commands that Update uses. It
                    // needs the table's key columns in the SELECT to produce the DELETE.
                    sqlBuilder = new SqlCommandBuilder(m_sqlAdp);

                    DataTableItem = m_DataSet.Tables["Table1"];

                    //先判断是否有新增的数据项目
                    for (i = 0; i < m_ToolInfoCol.Count; i++)
                    {
                        // The loop ends with j equal to the row count only when no row matched,
                        // which is how the check below finds a new tool.
                        for (j = 0; j < DataTableItem.Rows.Count; j++)
                        {
                            pDataRow = DataTableItem.Rows[j];
                            if (pDataRow["MENUID"].ToString() == ((ToolInfo)m_ToolInfoCol[i]).ToolID)
                            {
                                break;
                            }
                        }
                        // Rows added here are matched by the second loop, so they are never marked
                        // for deletion in the same call.
                        if (j == DataTableItem.Rows.Count)
                        {
                            //增加新的数据行到数据库表中
                            pNewDataRow = DataTableItem.NewRow();
                            pNewDataRow["MODELID"] = Convert.ToInt32(m_strModelID);
                            pNewDataRow["MENUID"] = ((ToolInfo)m_ToolInfoCol[i]).ToolID;
                            DataTableItem.Rows.Add(pNewDataRow);
                        }
                    }

                    //下一步执行删除操作
                    for (i = 0; i < DataTableItem.Rows.Count; i++)
                    {
                        pDataRow = DataTableItem.Rows[i];
                        for (j = 0; j < m_ToolInfoCol.Count; j++)
                        {
                            if (pDataRow["MENUID"].ToString() == ((ToolInfo)m_ToolInfoCol[j]).ToolID)
                            {
                                break;
                            }
                        }
                        // Delete on a loaded row only marks it as deleted and leaves it in the
                        // collection, so the indexes in this loop stay valid.
                        if (j == m_ToolInfoCol.Count)
                        {
                            //删除当前数据行
                            pDataRow.Delete();
                        }
                    }
                    // Sends the pending inserts and deletes to the database. Any failure is caught
                    // and gives false.
                    m_sqlAdp.Update(m_DataSet, "Table1");
                    m_sqlConnect.Close();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

    }

}
