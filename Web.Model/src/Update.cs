namespace Web.Model
{
    /// <summary>
    /// 升级地址
    /// </summary>
    public class Update
    {
        /// <summary>
        /// 热度升级地址
        /// </summary>
        public const string LivePath = "http://live.vendor.example/";
        /// <summary>
        /// 升级地址
        /// </summary>
        public const string UpdatePath = "http://update.vendor.example/";
        /// <summary>
        /// 帮助文件地址
        /// </summary>
        public const string HelpPath = "http://help.vendor.example/";
        /// <summary>
        /// 样式地址
        /// </summary>
        public const string StyleModulePath = "http://stylemodule.vendor.example/";

        /// <summary>
        /// 插件地址
        /// </summary>
        public const string PlusPath = "http://plus.vendor.example/";
    }
}
