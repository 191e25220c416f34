/*
 * Permissions holds an administrator's permission snapshot: a super-admin flag, the user's id,
 * name, roles and group as strings, and seven public bool fields for individual actions.
 * AdminFileType lists twelve action kinds whose values are distinct powers of two, so several
 * kinds can be combined into one integer with bitwise OR and tested with AND. The enum is not
 * marked [Flags], so its ToString shows a number for combined values rather than names.
 */
namespace Web.Model
{
    /// <summary>
    /// 管理员权限模型
    /// </summary>
    public class Permissions
    {
        /// <summary>
        /// The default value is false, so a new Permissions grants no system-wide rights until this
        /// is set.
        /// </summary>
        private bool superadmin;

        /// <summary>
        /// 系统权限
        /// </summary>
        public bool SuperAdmin
        {
            get { return superadmin; }
            set { superadmin = value; }
        }
        
        private string userid = "";

        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID
        {
            get { return userid; }
            set { userid = value; }
        }
        
        private string username = "";

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return username; }
            set { username = value; }
        }
        
        /// <summary>
        /// The roles are kept as one string. Nothing here splits it or checks that the roles exist.
        /// </summary>
        private string userroles = "";
        /// <summary>
        /// 角色
        /// </summary>
        public string UserRoles
        {
            get { return userroles; }
            set { userroles = value; }
        }

        private string groupid = "";
        /// <summary>
        /// 用户组
        /// </summary>
        public string GroupID
        {
            get { return groupid; }
            set { groupid = value; }
        }

        /// <summary>
        /// 添加
        /// </summary>
        public bool IsAdd;
        /// <summary>
        /// 修改
        /// </summary>
        public bool IsModi;
        /// <summary>
        /// 删除
        /// </summary>
        public bool IsDel;
        /// <summary>
        /// 属性
        /// </summary>
        public bool IsOperate;
        /// <summary>
        /// 审核权限
        /// </summary>
        public bool IsAudit;
        /// <summary>
        /// 布局权限
        /// </summary>
        public bool IsLayout;
        /// <summary>
        /// 排序权限
        /// </summary>
        public bool IsOrder;
    }
    
    /// <summary>
    /// 管理员权限类型
    /// </summary>
    public enum AdminFileType
    {
        /// <summary>
        /// Each value is a single bit. For example, Add | Modi | Del = 4 + 8 + 16 = 28, and (28
        /// &amp; (int)Del) != 0 is true while (28 &amp; (int)Audit) is 0.
        /// </summary>
        [System.ComponentModel.Description("列表")]
        Lists = 1,
        [System.ComponentModel.Description("属性")]
        Operate = 2,
        [System.ComponentModel.Description("添加")]
        Add = 4,
        [System.ComponentModel.Description("修改")]
        Modi = 8,
        [System.ComponentModel.Description("删除")]
        Del = 16,
        [System.ComponentModel.Description("审核")]
        Audit = 32,
        [System.ComponentModel.Description("排序")]
        Order = 64,
        [System.ComponentModel.Description("布局")]
        Layout = 128,
        /// <summary>
        /// Push, Recycle, Restore and Move, like Lists, have no matching bool field in Permissions,
        /// so they can only be checked through a bit mask.
        /// </summary>
        [System.ComponentModel.Description("推送")]
        Push = 256,
        [System.ComponentModel.Description("回收站")]
        Recycle = 512,
         [System.ComponentModel.Description("还原")]
        Restore = 1024,
         [System.ComponentModel.Description("移动")]
        Move = 2048
    }
}
