/*
 * Describes a background task as a type string, a content string and the time it was added. It is
 * marked [Serializable] so it can be passed through serializers that require that attribute.
 */
using System;

namespace Web.Model
{
    /// <summary>
    /// 后台任务模型
    /// </summary>
    [Serializable]
    public class AutoTask
    {
        private string type = "";

        /// <summary>
        /// 类别
        /// </summary>
        public string Type { get { return type; } set { type= value; } }

        private string content = "";

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get { return content; } set { content = value; } }

        /// <summary>
        /// new DateTime() equals DateTime.MinValue, so comparing AddTime to DateTime.MinValue shows
        /// whether a time was ever assigned.
        /// </summary>
        private DateTime addtime =new DateTime();
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime { get { return addtime; } set { addtime = value; } }
    }
}
