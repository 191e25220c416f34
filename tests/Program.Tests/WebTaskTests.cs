/*
 * Tests for SyCms.Task.Task schedulers running tasks from the Task table; a task succeeds when the
 * page for category N appears at wtN/index.html. Made polls up to 100 times at 100 ms, about ten
 * seconds, because pages are generated in the background, while absence is checked after a
 * one-second sleep. Each test deletes its tasks in finally so none stays loaded for the next test.
 */
using System.IO;
using System.Threading;
using Base.Conn;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Web.Task的定时任务：任务内容是生成页面的查询，栏目N的首页生成到 wtN/index.html
    /// </summary>
    public class WebTaskTests
    {
        private static string Page(int n)
        {
            return TestSite.Root + "wt" + n + "/index.html";
        }

        private static bool Made(int n)
        {
            for (int i = 0; i < 100 && !File.Exists(Page(n)); i++)
                Thread.Sleep(100);
            return File.Exists(Page(n));
        }

        private static void Remove(int n)
        {
            if (Directory.Exists(TestSite.Root + "wt" + n))
                Directory.Delete(TestSite.Root + "wt" + n, true);
        }

        private static void RunSql(string sql, params string[] values)
        {
            Database db = new Database();
            // Both parameters are always bound, so every call needs two values, and each statement
            // must affect exactly one row.
            Assert.Equal(1, db.RunSql(sql, db.CreateParameter("@a", values[0]), db.CreateParameter("@b", values[1])));
            db.Dispose();
        }

        /// <summary>
        /// 三个栏目，任务1（k1）生成栏目1，任务2（k2）以JSON生成栏目2
        /// </summary>
        private static void Site()
        {
            TestSite.NewDatabase();
            // The only template renders its category number in a paragraph, e.g. "<p>1</p>" for
            // category 1.
            RunSql("insert into [Tem]([Title],[Html]) values(@a,@b)", "i", "<p>{$ClassID}</p>");
            for (int n = 1; n <= 3; n++)
            {
                Remove(n);
                // ClassUrl /wtN/ sets the output folder; leftover folders are removed first so any
                // page found later is new.
                RunSql("insert into [Category]([ClassName],[Index_Tem],[ClassUrl],[ParentPath]) values(@a,'List=1',@b,'0')", "c" + n, "/wt" + n + "/");
            }
            // Two tasks name the same action, one as a query string under k1 and one as JSON under
            // k2, each with interval 1.
            RunSql("insert into [Task]([AppKey],[Title],[Content],[Interval]) values(@a,'t',@b,1)", "k1", "action=class&classid=1");
            RunSql("insert into [Task]([AppKey],[Title],[Content],[Interval]) values(@a,'t',@b,1)", "k2", "{\"action\":\"class\",\"classid\":\"2\"}");
        }

        [Fact]
        public void TaskLoad_RunsOnlyTheTasksOfItsKey()
        {
            Site();
            SyCms.Task.Task t = new SyCms.Task.Task();
            try
            {
                t.TaskLoad("k1");
                Assert.True(Made(1));
                Assert.Equal("<p>1</p>", File.ReadAllText(Page(1)));
                // 其它AppKey的任务既不载入也不能添加
                t.add(2);
                t.run(2);
                Thread.Sleep(1000);
                Assert.False(File.Exists(Page(2)));
            }
            finally
            {
                t.delete(1);
                t.delete(2);
            }
        }

        [Fact]
        public void Commands_AddStopRunModiDelete()
        {
            Site();
            SyCms.Task.Task t = new SyCms.Task.Task();
            try
            {
                t.TaskLoad("k1");
                Assert.True(Made(1));
                // A k1 task inserted after loading runs only once add picks it up.
                RunSql("insert into [Task]([AppKey],[Title],[Content],[Interval]) values(@a,'t',@b,1)", "k1", "action=class&classid=3");
                t.add(3);
                Assert.True(Made(3));

                // Stop, then removing the page and calling run shows that run restarts the task
                // and regenerates it.
                t.stop(3);
                Remove(3);
                t.run(3);
                Assert.True(Made(3));

                // Task 1's content now points at category 2 as JSON, and modi reloads it so page 2
                // appears.
                RunSql("update [Task] set [Content]=@b where [AppKey]=@a and [ID]=1", "k1", "{\"action\":\"class\",\"classid\":\"2\"}");
                t.modi(1);
                Assert.True(Made(2));

                // 删除后的任务不再运行，也不能修改
                t.delete(3);
                Remove(3);
                t.run(3);
                t.modi(3);
                Thread.Sleep(1000);
                Assert.False(File.Exists(Page(3)));
            }
            finally
            {
                t.delete(1);
                t.delete(3);
            }
        }
    }
}
