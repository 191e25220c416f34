namespace Web.Model
{
    /// <summary>
    /// isOk defaults to false and message to null until set.
    /// </summary>
    public class Task
    {
        /// <summary>
        /// 操作是否成功
        /// </summary>
        public bool isOk { get; set; }
        /// <summary>
        /// 操作反馈
        /// </summary>
        public string message { get; set; } 


    }
}
