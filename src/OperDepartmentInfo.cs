/*
 * Builds the department tree from the department and user tables. Each OperDepartmentInfo
 * constructor loads its own row, then constructs every direct sub-department, whose code is its
 * own plus two characters, so creating one department builds its whole subtree. It hangs the child
 * department nodes and member user nodes under its own TreeNode. Which members are loaded depends
 * on the creating user: admins and the department's manager get every user, anyone else gets only
 * themselves. Lookup and replace methods search the department's own members first, then its
 * sub-departments depth-first. Static helpers list the departments a user may start from and fill
 * a TreeView with a group and its mines.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
	/// <summary>
	/// OperDepartmentInfo 的摘要说明。
	/// </summary>
	internal class OperDepartmentInfo
	{
		//数据库相关变量
		public string m_DepartMentCode;		//部门代码
		public string m_DepartMentName;		//部门名称
		public string m_ManagerID;			//管理员登录名
		public string m_ManagerName;		//管理名称

		//邻接链表计算相关变量
		public  string m_HigherDepCode = "Top";//父部门代码 默认为顶级部门
		/// <summary>
		/// Holds OperUserInfo objects, while m_LowerDept holds OperDepartmentInfo objects; both are
		/// filled only by GetAllInfoByCode.
		/// </summary>
		public	ArrayList m_DepMemebers = new ArrayList(0);//下属部门成员链表
		public	ArrayList m_LowerDept = new ArrayList(0);// 下一级部门链表
		/// <summary>
		/// Set true whenever any other code starts with this one, even if none of them is exactly
		/// two characters longer and so none was added to m_LowerDept.
		/// </summary>
		public  bool m_IsHaveDepart;		//是否含有下一级部门(无下级部门为底层部门)

      
		//TreeView控件结点树状链表相关变量
		private TreeNode	m_DeptInfoNode;      //包含下属关系的结点信息
        public TreeNode GetDepartFullNode
        {
            get{ return m_DeptInfoNode; }
        }

		public OperDepartmentInfo(string DepCode,OperUserInfo CreateUser)
		{
			m_DepartMentCode = DepCode;

			// The node's Name is the department code and its Tag "DP" marks it as a department;
			// user nodes use "US".
			m_DeptInfoNode = new TreeNode();
			m_DeptInfoNode.Name = DepCode;
			m_DeptInfoNode.Tag = "DP";

			// Runs the database load, which recurses into child constructors, so each department
			// in the subtree opens its own connection.
			GetAllInfoByCode(DepCode,CreateUser);
		}


		/// <summary>
		/// 得到下一级部门及专题基本参数
		/// </summary>
		private void GetAllInfoByCode(string DepCode,OperUserInfo CreateUser)
		{	

			// Any exception here is swallowed, leaving the name fields null, the node text empty
			// and the lists as filled so far.
			try
			{
				SqlConnection conn = new SqlConnection( MSRPBaseConfig.Instance.MSRPSdeDBConnString);

				DataSet ds = new DataSet();
				DataTable dtUser, dtDepart;

				//部门键值表
				string strSelectDepartInfo = "SELECT * FROM " + UserSettingInit.m_strUserDepartmentTable;
				//用户信息表
				string strSelectUserInfo = "SELECT * FROM " + UserSettingInit.m_strUserInfoTable + " WHERE DeptCode=@DeptCode";

				using (conn)
				{
					//1. 打开连接
	                conn.Open();

					//2.从数据库中获取用与建立关系的数据集
					SqlDataAdapter myCommand = new SqlDataAdapter(strSelectUserInfo, conn);
					myCommand.SelectCommand.Parameters.AddWithValue("@DeptCode", (object)DepCode ?? DBNull.Value);
					myCommand.Fill(ds,"UserInfo");
					myCommand = new SqlDataAdapter(strSelectDepartInfo, conn);
					myCommand.Fill(ds,"DepartInfo");

	                dtDepart = ds.Tables["DepartInfo"];
	                dtUser = ds.Tables["UserInfo"];
					//本级部门信息			
					DataRow[] CurDepart = dtDepart.Select("DeptCode='" + DepCode + "'");
					if( CurDepart.Length > 0)
					{
						DataRow dr = CurDepart[0];
						m_DepartMentName = dr["DeptName"].ToString();
						m_ManagerID = dr["DeptAdminID"].ToString();
						m_ManagerName = dr["Leader"].ToString();

						//显示名称以最佳方式处理
						if( m_DepartMentName != "")
							m_DeptInfoNode.Text = m_DepartMentName;
						else
							m_DeptInfoNode.Text = m_DepartMentCode;
					}
					//下级部门信息
					DataRow[] LowerDepList = dtDepart.Select("DeptCode LIKE '" + DepCode + "%'");
					if(LowerDepList.Length > 1)
					{

						m_IsHaveDepart = true;
						for(int i = 0; i < LowerDepList.Length; i++)
						{
							DataRow dr = LowerDepList[i];
							string strLowCode =dr["DeptCode"].ToString();
							// The case-insensitive compare skips this department's own row.
							if(strLowCode.ToUpper() != DepCode.ToUpper()
								&& strLowCode .Length == DepCode.Length + 2)
							{
								OperDepartmentInfo mDepInfo = new OperDepartmentInfo(strLowCode ,CreateUser);
								// Set only after the child's constructor has finished, so during
								// its own load the child still has "Top" as its parent code.
								mDepInfo.m_HigherDepCode = DepCode;
								m_DeptInfoNode.Nodes.Add(mDepInfo.GetDepartFullNode);
								m_LowerDept.Add(mDepInfo);
							}
						}
					}
					else
					{
						m_IsHaveDepart = false;
					}

					//获取本级部门下的用户信息,如果当前用户名不是管理员名称，就不添加
					if( CreateUser.IsAdmin || (CreateUser.UserLoginID == m_ManagerID))
	                {
	                    for (int i = 0; i < dtUser.Rows.Count; i++)
	                    {
	                        DataRow dr = dtUser.Rows[i];
	                        string Name = dr["LoginID"].ToString();
	                        // The two-argument constructor skips loading model settings for each
	                        // listed user.
	                        OperUserInfo axOperUserInfo = new OperUserInfo(Name, false);
	                        m_DeptInfoNode.Nodes.Add(axOperUserInfo.UserNode);
	                        m_DepMemebers.Add(axOperUserInfo);
	                    }
	                }
	                else
	                {
	                    for (int i = 0; i < dtUser.Rows.Count; i++)
	                    {
	                        DataRow dr = dtUser.Rows[i];
	                        string Name = dr["LoginID"].ToString();
	                        // Anyone else is added only as their own entry, and only if they
	                        // belong to this department.
	                        if (Name == CreateUser.UserLoginID)
	                        {
	                            OperUserInfo axOperUserInfo = new OperUserInfo(Name, false);
	                            m_DeptInfoNode.Nodes.Add(axOperUserInfo.UserNode);
	                            m_DepMemebers.Add(axOperUserInfo);
	                        }
	                    }
	                }

					//3. 关闭连接
					conn.Close();
				}
			}
			catch{}

		}

		/// <summary>
		/// 根据ID获取当前部门下的用户对象
		/// </summary>
		/// <param name="UserID"></param>
		/// <returns></returns>
		public OperUserInfo GetUserInfoByID(string UserID)
		{
			//从属成员
			for(int i = 0; i < m_DepMemebers.Count; i++)
			{
				// Searches depth-first: own members before sub-departments. Returns the first user
				// whose login matches, or null if there is none in the whole subtree.
				OperUserInfo mUserInfo =(OperUserInfo) m_DepMemebers[i];
				if( mUserInfo.UserLoginID == UserID)
				{
					return mUserInfo;
				}
			}
			// 下级部门
			for(int i = 0; i < m_LowerDept.Count; i++)
			{
				OperDepartmentInfo mDeptInfo = (OperDepartmentInfo)m_LowerDept[i];
				OperUserInfo mUserInfo = mDeptInfo.GetUserInfoByID(UserID);
				if(mUserInfo != null)
				{
					return mUserInfo;
				}
			}
			return null;
		}

		/// <summary>
		/// 根据登录ID设置当前部门中的用户对象
		/// </summary>
		/// <param name="SetUserInfo"></param>
		/// <returns></returns>
		public bool SetUserInfoByID(OperUserInfo SetUserInfo)
		{
			// Replaces the list entry in the first department, depth-first, that holds this login.
			// The user node already attached to m_DeptInfoNode is not swapped.
			string UserID = SetUserInfo.UserLoginID;
			//1.从属成员
			for(int i = 0; i < m_DepMemebers.Count; i++)
			{
				OperUserInfo mUserInfo =(OperUserInfo) m_DepMemebers[i];
				if( mUserInfo.UserLoginID == UserID)
				{
					m_DepMemebers[i] = SetUserInfo;
					return true;
				}
			}
			//2.下级部门
			for(int i = 0; i < m_LowerDept.Count; i++)
			{
                OperDepartmentInfo mDeptInfo = (OperDepartmentInfo)m_LowerDept[i];
				if (mDeptInfo.SetUserInfoByID(SetUserInfo))
				{
					m_LowerDept[i] = mDeptInfo;
					return true;
				}
			}
			// False means no department in the subtree holds that login, and nothing was changed.
			return false;
		}


		/// <summary>
		/// 部门操作添加本级地图
		/// </summary>
		/// <param name="GetUser"></param>
		/// <returns></returns>
		public TreeNode GetNodeByUserID(OperUserInfo GetUser)
		{
			SqlConnection conn=new SqlConnection( MSRPBaseConfig.Instance.MSRPSdeDBConnString);
			SqlCommand cmd = conn.CreateCommand();
			//用于判别部门下使用，只有二级部门录入
			if(GetUser.IsAdmin)
			{
				double result;
                // Admins get the node only for codes of the shapes GetAllDepartment selects.
                // Example: for "AB01" the fourth character '0' is numeric and the length is 4, so
                // the node is returned. For "ABCD01" the fourth character 'D' is not numeric, so
                // length 6 is required. A code shorter than four characters makes Substring throw.
                if (!IsNumeric(this.m_DepartMentCode.Substring(3, 1), out result))
				{
				
					if (this.m_DepartMentCode.Length==6)  //三级部门
					{
						return m_DeptInfoNode;
					}
					else
						return null;
				}
				 else
				{  
					if (this.m_DepartMentCode.Length==4) //二级部门
					{
						return m_DeptInfoNode;
					}
					else
						return null;
				}
					
			}
			else//加载本系统的部门
			{
				// The manager gets the full department node with every loaded member and
				// sub-department.
				if (m_ManagerID == GetUser.UserLoginID)
				{
					return m_DeptInfoNode;
				}
				else
				{   
					//从属成员
                    for (int i = 0; i < m_DepMemebers.Count; i++)
                    {
                        OperUserInfo mUserInfo = (OperUserInfo)m_DepMemebers[i];
                        // A plain member gets a fresh two-level node holding only themselves. Any
                        // other user gets null.
                        if (mUserInfo.UserLoginID == GetUser.UserLoginID)
                        {
                            TreeNode OneLevelNode = GetOneChildNode(GetUser);
                            return OneLevelNode;
                        }
                    }
					return null;
				}
                
			}
		}

		//为每一个一级子节点添加节点
		private TreeNode GetOneChildNode(OperUserInfo pUser)
		{
			// Both nodes are new and not attached to m_DeptInfoNode. The department text uses the
			// name with no fallback to the code.
			TreeNode PreTomNode = new TreeNode();
			TreeNode TomNode = new TreeNode();

			PreTomNode.Name = this.m_DepartMentCode;
			PreTomNode.Tag = "DP";
			PreTomNode.Text = this.m_DepartMentName;

			TomNode.Name = pUser.UserLoginID;
			TomNode.Tag = "US";
			TomNode.Text = pUser.UserName;
			PreTomNode.Nodes.Add(TomNode);

			return PreTomNode;
		}

		/// <summary>
		/// 获取系统中所有部门的列表
		/// </summary>
		/// <param name="UserInfo"></param>
		/// <returns></returns>
		public static ArrayList GetAllDepartment(OperUserInfo UserInfo)
		{
			ArrayList DepartCol = new ArrayList(0);
			string DeptCode;
			string s;
			// Admins get codes of two letters plus two digits or four letters plus two digits,
			// sorted by name. Other users get the departments they administer plus the department
			// they belong to.
			if(UserInfo.IsAdmin)
			{
				s = "SELECT * FROM " + UserSettingInit.m_strUserDepartmentTable + " WHERE DeptCode LIKE '[A-Z][A-Z][0-9][0-9]' OR " +
                    " DeptCode LIKE '[A-Z][A-Z][A-Z][A-Z][0-9][0-9]'" +
					"ORDER BY deptname";
			}
			else
			{
				s = "SELECT * FROM " + UserSettingInit.m_strUserDepartmentTable + " WHERE DeptAdminID=@LoginID" +
					" OR DeptCode=(SELECT DeptCode FROM " + UserSettingInit.m_strUserInfoTable + " WHERE LoginID=@LoginID)";
			}
			SqlConnection sqlConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
			try
			{
				SqlCommand sqlCmd = new SqlCommand(s, sqlConn);
				if (!UserInfo.IsAdmin)
					sqlCmd.Parameters.AddWithValue("@LoginID", (object)UserInfo.UserLoginID ?? DBNull.Value);
				sqlConn.Open();
                // Each row builds a full OperDepartmentInfo subtree, which opens its own
                // connection while this reader is still open. Exceptions here are not caught; the
                // finally block only disposes the connection.
                SqlDataReader pReader = sqlCmd.ExecuteReader();
                while (pReader.Read())
				{
                    DeptCode = pReader["DeptCode"].ToString();

					OperDepartmentInfo pDep = new OperDepartmentInfo(DeptCode,UserInfo);
					if(pDep != null)
					{
						DepartCol.Add(pDep);
					}
				}
				sqlConn.Close();
			}
			finally
			{
				if (sqlConn != null)
					sqlConn.Dispose();
			}
			return DepartCol;
		}

        //加载组、矿节点
        public static bool LoadGroupAndMineToTreeView(TreeView tvwDeptInfo, bool NeedClearNode, string strTagValue)
        {
            try
            {
                // Clearing is optional so the group can be added to nodes the caller has already
                // loaded.
                if (NeedClearNode)
                    tvwDeptInfo.Nodes.Clear();
                string strGroupTableName = ZipClassName.GetLayerFullName(EnumLayerName.N25006_GroupTable);
                string strMineTableName = ZipClassName.GetLayerFullName(EnumLayerName.N25012_MineTable);
                //初始化组节点
                using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string SQLString = "SELECT GroupCode,ShortName FROM " + strGroupTableName;
                    SqlCommand cmd = new SqlCommand(SQLString, conn);
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    // Only the first row of the group table is used. If the table is empty nothing
                    // is added and the method still returns true.
                    if (dr.Read())
                    {
                        TreeNode NodeGroup = tvwDeptInfo.Nodes.Add(dr.GetString(0), dr.GetString(1));
                        NodeGroup.Tag = strTagValue;
                        // The reader is closed before the command is reused, because the
                        // connection holds one open reader at a time.
                        dr.Close();
                        //加载下面的组对应的矿
                        string strMineNodeName;
                        TreeNode NodeMine;
                        SQLString = "SELECT MineCode,MineName FROM " + strMineTableName + " WHERE GroupCode=@GroupCode";
                        cmd.CommandText = SQLString;
                        cmd.Parameters.AddWithValue("@GroupCode", NodeGroup.Name);
                        dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            // Mine node names join the group code and the mine code. Example:
                            // group "G1" and mine "M03" give "G1M03".
                            strMineNodeName = NodeGroup.Name + dr.GetString(0);
                            NodeMine = NodeGroup.Nodes.Add(strMineNodeName, dr.GetString(1));
                            NodeMine.Tag = strTagValue;
                        }
                    }
                    conn.Close();
                }
                return true;
            }
            catch
            {
                // Any failure returns false, and nodes added before the failure stay in the tree.
                return false;
            }

        }

        //判断字符串能否转换为数字
        private bool IsNumeric(string s, out double result)
        {
            bool flag = true;
            try
            {
                // Parses with the current culture. A single digit parses; any exception yields
                // false with result 0.
                result = double.Parse(s);
            }
            catch
            {
                result = 0.0;
                flag = false;
            }
            return flag;
        }
	}
}
