/*
 * Carries one command for the task runner: an operation name and the task ID it applies to,
 * defaulting to an empty string and 0.
 */
namespace SyCms.Task
{
    /// <summary>
    /// 管道消息，如 {"type":"add","id":3}
    /// </summary>
    public class TaskMessage
    {
        private string _type = "";
        private int _id = 0;
        /// <summary>
        /// 操作：add、stop、run、modi、del
        /// </summary>
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// 任务ID
        /// </summary>
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
