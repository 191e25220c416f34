/*
 * Runs page-generation jobs on timers. TaskLoad stores the AppKey and starts a timer for every
 * Task row with that key, and the other public methods find a task's timer by ID to pause it, fire
 * it, reload it or remove it. timers and periods are kept in step, with one entry each per loaded
 * task. Read always filters by the stored AppKey, so TaskLoad must run before add can find
 * anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Base.Conn;
using Base.Fun;

namespace SyCms.Task
{
    /// <summary>
    /// 定时任务：表Task中本AppKey的每条任务按Interval分钟运行其Content（生成页面的查询）
    /// </summary>
    public class Task
    {
        private string appKey = "";
        /// <summary>
        /// Holds the live timer per task ID, keeping each timer referenced so it stays alive while
        /// it runs.
        /// </summary>
        private Dictionary<int, Timer> timers = new Dictionary<int, Timer>();
        /// <summary>
        /// Period in milliseconds per task, kept so run can restart a paused timer at the same
        /// interval.
        /// </summary>
        private Dictionary<int, int> periods = new Dictionary<int, int>();

        /// <summary>
        /// 载入并启动该AppKey的全部任务
        /// </summary>
        public void TaskLoad(string appKey)
        {
            this.appKey = appKey;
            Database db = new Database();
            DataTable dt = db.GetData("select [ID] from [Task] where [AppKey]=@AppKey", db.CreateParameter("@AppKey", appKey));
            db.Dispose();
            foreach (DataRow r in dt.Rows)
                add(Convert.ToInt32(r["ID"]));
        }
        /// <summary>
        /// 读取本AppKey的一条任务，不存在为null
        /// </summary>
        private DataRow Read(int id)
        {
            Database db = new Database();
            DataRow r = db.GetRow("select * from [Task] where [ID]=@ID and [AppKey]=@AppKey", db.CreateParameter("@ID", id), db.CreateParameter("@AppKey", appKey));
            db.Dispose();
            return r;
        }
        /// <summary>
        /// 启动一条任务：立即运行，之后每Interval分钟运行
        /// </summary>
        public void add(int id)
        {
            DataRow r = Read(id);
            if (r == null)
                return;
            // Any existing timer for this ID is disposed first, so re-adding never leaves two
            // timers firing for one task.
            delete(id);
            // Interval is in minutes, so 5 becomes 300000 ms. An Interval of 0 gives period 0, and
            // the timer then fires once only.
            periods[id] = Convert.ToInt32(r["Interval"]) * 60000;
            timers[id] = new Timer(Create, r["Content"].ToString(), 0, periods[id]);
        }
        /// <summary>
        /// 停止任务
        /// </summary>
        public void stop(int id)
        {
            if (timers.ContainsKey(id))
                timers[id].Change(Timeout.Infinite, Timeout.Infinite);
        }
        /// <summary>
        /// 立即运行任务，之后按间隔继续
        /// </summary>
        public void run(int id)
        {
            if (timers.ContainsKey(id))
                timers[id].Change(0, periods[id]);
        }
        /// <summary>
        /// 重新读取任务设置并启动
        /// </summary>
        public void modi(int id)
        {
            if (timers.ContainsKey(id))
            {
                delete(id);
                add(id);
            }
        }
        /// <summary>
        /// 停止并移除任务
        /// </summary>
        public void delete(int id)
        {
            if (timers.ContainsKey(id))
            {
                timers[id].Dispose();
                timers.Remove(id);
                periods.Remove(id);
            }
        }
        /// <summary>
        /// 运行任务内容
        /// </summary>
        private void Create(object Content)
        {
            Web.UI.Admin.CreateArti.Create(Content.ToString(), "", Management.RealDirectory());
        }
    }
}
