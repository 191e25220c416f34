using System;

namespace Base.Time
{
    /// <summary>
    /// 时间
    /// </summary>
    public class Time
    {
        /// <summary>
        /// 开始时间不晚于结束时间时可用
        /// </summary>
        public static bool TimeBad(DateTime from, DateTime to)
        {
            return from <= to;
        }
    }
}
