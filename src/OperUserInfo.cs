/*
 * Loads one user's login, real name, group, department and admin flag from the user, group and
 * department tables, and builds a TreeNode tagged "US" for that user. Per-model layer settings are
 * loaded through UserModelInfo unless the two-argument constructor is used. The parameterless
 * constructor stands for the base layer setting under the login "-1", and GetUserModel branches on
 * that value. CopyOperUserInfo carries layer visibility from one user's model list to another's by
 * position.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;

using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;


namespace IXVOTEC.MSRP.MapLayerManagerLib
{
	/// <summary>
	/// OperUserInfo 的摘要说明。
	/// </summary>
	internal class OperUserInfo
	{
		#region 数据库成员
		private string m_GroupID;		//用户组号
		private string m_UserLoginID;	//用户登录账号
		private string m_UserName;		//用户真名
		private string m_GroupName;		//用户组名称
		private string m_DePartID;      //所属部门代码
		private string m_DePartName;    //所属部门名称
		/// <summary>
		/// True only when the group name equals one of the two administrator group names checked in
		/// GetUserInfoByID.
		/// </summary>
		private bool m_IsAdmin;			//是否具有管理权限
		#endregion

		/// <summary>
		/// Stays null if GetUserInfoByID fails, because the constructors return before creating it.
		/// </summary>
		private TreeNode m_UserNode;    //结点

	    #region 类属性接口
		public string GroupID
		{
			get{ return m_GroupID; }
		}

		public string UserLoginID
		{
			get{ return m_UserLoginID; }
		}

		public string UserName
		{
			get{ return m_UserName; }
		}

      public string GroupName
		{
            get{ return m_GroupName; }
		}

      public string DepartName
      {
          get { return m_DePartName; }
      }

      public string DepartID
      {
          get { return m_DePartID; }
      }


		public bool IsAdmin
		{
			get{ return m_IsAdmin; }
		}

      public TreeNode UserNode
      {
          get { return m_UserNode; }
      }

      /// <summary>
      /// Starts as an empty list, so it is still empty when the lookup fails or the two-argument
      /// constructor is used.
      /// </summary>
      ArrayList m_ModelInfoArray = new ArrayList(0);//专题信息集合
      ArrayList m_ManageDeptCol = new ArrayList(0);

      public ArrayList ManageDeptArray
      {
          get { return m_ManageDeptCol; }
          set { m_ManageDeptCol = value; }
      }

      public ArrayList ModelInfoArray
      {
          get { return m_ModelInfoArray; }
          set { m_ModelInfoArray = value; }
      }

		#endregion 


		#region  构造函数
		//通过ID构造
		public OperUserInfo(string UserID)
		{
			// The login is stored before the lookup, so after a failed lookup UserLoginID is set
			// while UserNode is null and no models are loaded.
			m_UserLoginID = UserID;

			//填入属性
			if( !GetUserInfoByID(UserID))
				return;

			//树形结构信息
			m_UserNode = new TreeNode();
			m_UserNode.Name = UserID;
			m_UserNode.Tag = "US";
			m_UserNode.Text = m_UserName;

			m_ModelInfoArray = GetUserModel(UserID);
		}

      /// <summary>
      /// Same as the one-argument constructor but never calls GetUserModel, which avoids writing
      /// model settings to the database.
      /// </summary>
      public OperUserInfo(string UserID, bool HaveNoModelInfo)
      {
          m_UserLoginID = UserID;

          //填入属性
          if (!GetUserInfoByID(UserID))
              return;

          //树形结构信息
          m_UserNode = new TreeNode();
          m_UserNode.Name = UserID;
          m_UserNode.Tag = "US";
          m_UserNode.Text = m_UserName;
      }

      /// <summary>
      /// 基础图层模式设置
      /// </summary>
      public OperUserInfo()
      {
          // "-1" is the value GetUserModel checks to take the base layer branch instead of a real
          // user lookup.
          m_UserLoginID = "-1";

          //树形结构信息
          m_UserNode = new TreeNode();
          m_UserNode.Name = "-1";
          m_UserNode.Tag = "US";
          m_UserNode.Text = "基本图层模式设置";

          m_ModelInfoArray = GetUserModel(m_UserLoginID);
      }
      #endregion

      #region 操作方法

      public ArrayList GetUserModel(string UserID)//获取模式
      {
          int i;
          ArrayList ModelCol = new ArrayList(0);//模式集合
          ArrayList valueCol = new ArrayList(0);//专题信息集合
          ModelCol = UserModelInfo.GetModelCol();

          UserModelInfo pUserModel;
          if (UserID != "-1")
          {
              // For a real user, default settings are created first. Then one UserModelInfo per
              // model is built and saved before being added. The list follows the order of
              // GetModelCol, and CopyOperUserInfo relies on that order.
              UserModelInfo.CreateUserOperInfoByDefault(UserID);
              for (i = 0; i < ModelCol.Count; i++)
              {
                  string strModelID = ((GetModelInfo)ModelCol[i]).ModelID;
                  pUserModel = new UserModelInfo(UserID, strModelID);
                  pUserModel.SaveOperInfoToDB();
                  if (pUserModel != null)
                  {
                      valueCol.Add(pUserModel);
                  }
              }
              return valueCol;
          }
          else
          {
              // The base layer branch calls DetectBaseLayerSetting and builds each model from its
              // ID alone, without saving.
              UserModelInfo.DetectBaseLayerSetting();
              for (i = 0; i < ModelCol.Count; i++)
              {
                  string strModelID = ((GetModelInfo)ModelCol[i]).ModelID;
                  pUserModel = new UserModelInfo(strModelID);
                  if (pUserModel != null)
                  {
                      valueCol.Add(pUserModel);
                  }
              }
              return valueCol;
          }

      }

      //根据登录名查找该登录名对应的所有信息，并填入类的成员
      private bool GetUserInfoByID(string UserID)
      {
          SqlConnection conn = new SqlConnection( MSRPBaseConfig.Instance.MSRPSdeDBConnString);
          SqlCommand cmd = conn.CreateCommand();

          try
          {
              // 创建SQL命令对象
              string sqlSelectSpeUser = "SELECT * FROM " + UserSettingInit.m_strUserInfoTable + " WHERE LoginID=@LoginID";
              string sqlSelectGroupName = "SELECT GroupName FROM " + UserSettingInit.m_strUserGroupTable + " WHERE GroupID=(SELECT GROUPID FROM " + UserSettingInit.m_strUserInfoTable + " WHERE LoginID=@LoginID)";
              string sqlSelectDepartName = "SELECT DeptName FROM " + UserSettingInit.m_strUserDepartmentTable + " WHERE DeptCode=(SELECT DeptCode FROM " + UserSettingInit.m_strUserInfoTable + " WHERE LoginID=@LoginID)";
              // One command and one parameter serve all three queries; only CommandText changes
              // between them.
              cmd.Parameters.AddWithValue("@LoginID", UserID ?? string.Empty);

              using (conn)
              {
                  // 打开连接
                  conn.Open();

                  // 获取部门名称
                  cmd.CommandText = sqlSelectDepartName;
                  // If the user or the department row is missing, ExecuteScalar returns null,
                  // ToString throws, and the method returns false.
                  m_DePartName = cmd.ExecuteScalar().ToString();
                   // 获取用户组
                  cmd.CommandText = sqlSelectGroupName;
                  m_GroupName = cmd.ExecuteScalar().ToString();
                  // The group name must be read before the admin flag can be set.
                  if ((m_GroupName == "系统管理员") || (m_GroupName == "数据库管理员"))
                  {
                      m_IsAdmin = true;
                  }
                  else
                  {
                      m_IsAdmin = false;
                  }

                  //获取用户信息
                  cmd.CommandText = sqlSelectSpeUser;
                  SqlDataReader dr = cmd.ExecuteReader();
                  // If several rows match the login, the values from the last row are kept.
                  while(dr.Read())
                  {
                      m_GroupID = dr["GroupID"].ToString();
                      m_UserName = dr["Name"].ToString();
                      m_DePartID = dr["DeptCode"].ToString(); 
                  }

                  // 关闭连接
                  conn.Close();
              }

              return true;	
          }
          catch(System.Exception)
          {
              return false;
          }
      }
      #endregion 操作方法


      #region 静态操作方法
      //拷贝用户操作信息
      public static bool CopyOperUserInfo(OperUserInfo SrcOperUserInfo,OperUserInfo DestOperUserInfo)
      {
          try
          {
              // Models and layers are paired by index, so both users need the same models and
              // layers in the same order. A shorter destination list throws, which returns false
              // after the earlier pairs have already been copied.
              for (int i = 0; i < SrcOperUserInfo.ModelInfoArray.Count; i++)
              {
                  UserModelInfo SrcModelInfo = (UserModelInfo)SrcOperUserInfo.ModelInfoArray[i];
                  UserModelInfo DestModelInfo = (UserModelInfo)DestOperUserInfo.ModelInfoArray[i];
                  for (int j = 0; j < SrcModelInfo.LayerInfoArray.Count; j++)
                  {
                      OperLayerInfo SrcLayerInfo = (OperLayerInfo)SrcModelInfo.LayerInfoArray[j];
                      OperLayerInfo DestLayerInfo = (OperLayerInfo)DestModelInfo.LayerInfoArray[j];
                      // Only visibility is copied. Each destination model is then flagged as
                      // changed.
                      DestLayerInfo.LayerVisible = SrcLayerInfo.LayerVisible;
                  }
                  DestModelInfo.IsSettingChanged = true;
              }
              return true;
          }
          catch
          {
              return false;
          }

      }
      #endregion

    }
}
