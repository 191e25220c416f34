/*
 * Declares the FormGetType enum, which has a single String member.
 */
namespace Web.Model.Admin.Content
{
    /// <summary>
    /// 表单值读取方式
    /// </summary>
    public class ReadFormTypeValue
    {
        public enum FormGetType
        {
            String
        }
    }
}
