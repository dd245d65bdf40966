/*
 * Carries one user's account fields as plain get/set properties with no checks. The strings start
 * as "", the dates as DateTime.MinValue and IsUse as false until they are set. GetUserBaseInfo
 * only forwards to MapLayerDBUtil, which fills the object. Setting GroupCode, MineCode or
 * RegionCode here does not change the current context that ZipClassName keeps in its own static
 * fields.
 */
using System;
using IXVOTEC.MSRP.MapLayerManagerLib;

namespace IXVOTEC.MSRP.SubSystemManager
{
    /// <summary>
    /// 用户基本信息(由MapLayerDBUtil.GetUserBaseInfo从用户信息表中填写)
    /// </summary>
    public class UserBaseInfo
    {
        /// <summary>
        /// Every string field starts as "" rather than null, so a fresh object can be read without
        /// null checks unless a setter stores null.
        /// </summary>
        private string m_UserLoginID = "";
        private string m_UserLoginName = "";
        private string m_PowerGroupID = "";
        private string m_EmployeeCode = "";
        private string m_UserName = "";
        private string m_EMail = "";
        private string m_Telephone = "";
        /// <summary>
        /// An object that was never filled reports the user as not in use.
        /// </summary>
        private bool m_IsUse;
        private string m_DeptCode = "";
        /// <summary>
        /// Both dates are default(DateTime), that is DateTime.MinValue, until set, so an unfilled
        /// UseToDate lies before any real date.
        /// </summary>
        private DateTime m_RegistDate;
        private DateTime m_UseToDate;
        /// <summary>
        /// These codes are copied as given, with no trimming or case change.
        /// ZipClassName.InitZipName uppercases its own copies.
        /// </summary>
        private string m_GroupCode = "";
        private string m_MineCode = "";
        private string m_RegionCode = "";

        /// <summary>
        /// The setters accept any value, including null, with no validation.
        /// </summary>
        public string UserLoginID
        {
            get { return m_UserLoginID; }
            set { m_UserLoginID = value; }
        }

        public string UserLoginName
        {
            get { return m_UserLoginName; }
            set { m_UserLoginName = value; }
        }

        public string PowerGroupID
        {
            get { return m_PowerGroupID; }
            set { m_PowerGroupID = value; }
        }

        public string EmployeeCode
        {
            get { return m_EmployeeCode; }
            set { m_EmployeeCode = value; }
        }

        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        public string EMail
        {
            get { return m_EMail; }
            set { m_EMail = value; }
        }

        public string Telephone
        {
            get { return m_Telephone; }
            set { m_Telephone = value; }
        }

        public bool IsUse
        {
            get { return m_IsUse; }
            set { m_IsUse = value; }
        }

        public string DeptCode
        {
            get { return m_DeptCode; }
            set { m_DeptCode = value; }
        }

        public DateTime RegistDate
        {
            get { return m_RegistDate; }
            set { m_RegistDate = value; }
        }

        public DateTime UseToDate
        {
            get { return m_UseToDate; }
            set { m_UseToDate = value; }
        }

        public string GroupCode
        {
            get { return m_GroupCode; }
            set { m_GroupCode = value; }
        }

        public string MineCode
        {
            get { return m_MineCode; }
            set { m_MineCode = value; }
        }

        public string RegionCode
        {
            get { return m_RegionCode; }
            set { m_RegionCode = value; }
        }

        /// <summary>
        /// 获取指定LoginID的用户信息(同MapLayerDBUtil.GetUserBaseInfo)
        /// </summary>
        /// <param name="UserLoginID">用户的登录名</param>
        /// <returns>用户基本信息,如果未找到则返回UserLoginID为空的用户信息</returns>
        public static UserBaseInfo GetUserBaseInfo(string UserLoginID)
        {
            // The result, and how a lookup failure is reported, come entirely from MapLayerDBUtil.
            return MapLayerDBUtil.GetUserBaseInfo(UserLoginID);
        }
    }
}
