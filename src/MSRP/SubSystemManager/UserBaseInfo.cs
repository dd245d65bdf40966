using System;
using IXVOTEC.MSRP.MapLayerManagerLib;

namespace IXVOTEC.MSRP.SubSystemManager
{
    /// <summary>
    /// 用户基本信息(由MapLayerDBUtil.GetUserBaseInfo从用户信息表中填写)
    /// </summary>
    public class UserBaseInfo
    {
        public string UserLoginID { get; set; } = "";
        public string UserLoginName { get; set; } = "";
        public string PowerGroupID { get; set; } = "";
        public string EmployeeCode { get; set; } = "";
        public string UserName { get; set; } = "";
        public string EMail { get; set; } = "";
        public string Telephone { get; set; } = "";
        public bool IsUse { get; set; }
        public string DeptCode { get; set; } = "";
        public DateTime RegistDate { get; set; }
        public DateTime UseToDate { get; set; }
        public string GroupCode { get; set; } = "";
        public string MineCode { get; set; } = "";
        public string RegionCode { get; set; } = "";

        /// <summary>
        /// 获取指定LoginID的用户信息(同MapLayerDBUtil.GetUserBaseInfo)
        /// </summary>
        /// <param name="UserLoginID">用户的登录名</param>
        /// <returns>用户基本信息,如果未找到则返回UserLoginID为空的用户信息</returns>
        public static UserBaseInfo GetUserBaseInfo(string UserLoginID)
        {
            return MapLayerDBUtil.GetUserBaseInfo(UserLoginID);
        }
    }
}
