/*
 * Pairs an AdminFileType function with a file name and a permission flag; the defaults are Lists,
 * an empty name and no permission.
 */
namespace Web.Model
{
    /// <summary>
    /// 菜单功能列表所有权限
    /// </summary>
    public  class AdminFileTypeValue
    {
        /// <summary>
        /// Leaves the three public fields at their initializers.
        /// </summary>
        public  AdminFileTypeValue() { } 
        /// <param name="FileValue">功能</param>
        /// <param name="FileName">文件名称</param>
        /// <param name="FilePermissions">是否拥有功能权限</param>
        public AdminFileTypeValue(AdminFileType FileValue, string FileName, bool FilePermissions)
        {
            this.FileValue = FileValue;
            this.FileName = FileName;
            this.FilePermissions = FilePermissions;
        }
        //菜单名称
        public AdminFileType FileValue = AdminFileType.Lists;
        //文件名称
        public string FileName = "";
        //是否有功能的权限
        public bool FilePermissions = false;
    }
}
