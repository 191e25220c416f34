/*
 * Tests whether a layout type string equals the integer value of `TypeEnum.SystemModel`, written
 * as decimal text.
 */
namespace Web.UI.Admin.Content
{
    /// <summary>
    /// 内容布局
    /// </summary>
    public class Model_Layout
    {
        /// <summary>
        /// 是否为系统布局(Model.TypeEnum.SystemModel)
        /// </summary>
        public static bool IsSystemLayout(string type)
        {
            return type.Equals(((int)Web.Model.Admin.Content.Model.TypeEnum.SystemModel).ToString());
        }
    }
}
