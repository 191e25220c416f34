/*
 * Tests the admin content-view logic. Model_View stores each user's chosen field ids for a
 * category, special or model, writes a View and a ViewSql file per choice into
 * Template/System/Model, and deletes or rewrites them when views, users, classes or fields change.
 * Model_Field_Class saves layout tabs from XML and renders them as HTML. The helpers build views,
 * run SQL, list Model_View rows as user:class:field, and read back the written files.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Base.Conn;
using Web.UI.Admin.Content;
using Xunit;
using MV = Web.Model.Admin.Content.Model_View;
using L = Web.Language.Language;

namespace Program.Tests
{
    public class ContentViewTests
    {
        /// <summary>
        /// Every generated view file lands in this folder, so the file counts below count
        /// everything in it.
        /// </summary>
        static string Dir { get { return TestSite.Root + "Template/System/Model/"; } }

        /// <summary>
        /// The argument order is class id, Type, ListType, user id, comma-separated field ids and
        /// IsType.
        /// </summary>
        static MV View(string classId, string type, string listType, string userId, string field, string isType = "0")
        {
            return new MV { ClassID = classId, Type = type, ListType = listType, UserID = userId, Field = field, IsType = isType };
        }

        static void Sql(string sql)
        {
            Database db = new Database();
            Assert.True(db.ExeSql(sql), db.ErrMessage);
            db.Dispose();
        }

        /// <summary>
        /// The rows are sorted by user, class and field, so the joined string is stable. A view
        /// with several fields is stored as one row per field id.
        /// </summary>
        static List<string> Rows()
        {
            Database db = new Database();
            DataTable dt = db.GetData("select [UserID],[ClassID],[Field] from [Model_View] order by [UserID],[ClassID],[Field]");
            db.Dispose();
            return dt.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1] + ":" + r[2]).ToList();
        }

        /// <summary>Arti model 1 with fields Title (1) and Content (2); category 1 and special 1 of that model.</summary>
        static void Site()
        {
            TestSite.NewDatabase();
            // The folder is removed so files from earlier tests do not inflate the counts. Title
            // and Content get field ids 1 and 2 from their insert order.
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
            Sql("insert into [Model_Field]([FieldName],[ModelID],[OrderID]) values('Title',1,1)");
            Sql("insert into [Model_Field]([FieldName],[ModelID],[OrderID]) values('Content',1,2)");
            Sql("insert into [Category]([ClassName],[ModelId]) values('新闻',1)");
            Sql("insert into [Special]([SpecialName],[ModelId]) values('专题',1)");
        }

        static string[] Files(string name, string n)
        {
            // Going by the calls below, the name takes ListType in brackets, then Type, then the
            // user id. For example, class 1 with Type 1, ListType 0 and user 7 gives
            // Field_1_[0]1_7_1.
            return new[] { Dir + name + "View" + n + ".yq", Dir + name + "ViewSql" + n + ".yq" };
        }

        static string FieldNames(string file)
        {
            DataTable dt = new DataTable();
            // The View file is XML that loads into a DataTable with a FieldName column.
            dt.ReadXml(file);
            return string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["FieldName"].ToString()));
        }

        [Fact]
        public void AddReplacesTheListAndViewJoinsIt()
        {
            TestSite.NewDatabase();
            Model_View mv = new Model_View();
            // A second Add replaces the user's list for that view instead of merging it, so only 5
            // remains.
            mv.Add(View("4", "0", "0", "7", "3,5,9"));
            Assert.Equal("3,5,9", mv.View(View("4", "0", "0", "7", "")).Field);
            mv.Add(View("4", "0", "0", "7", "5"));
            Assert.Equal("5", mv.View(View("4", "0", "0", "7", "")).Field);
            // The result is true only when that user's current list for the view holds the field.
            // Field 3 was dropped by the replacement, and user 8 has no rows at all.
            Assert.True(Model_View.FieldIDClose(View("4", "0", "0", "7", "5")));
            Assert.False(Model_View.FieldIDClose(View("4", "0", "0", "7", "3")));
            Assert.False(Model_View.FieldIDClose(View("4", "0", "0", "8", "5")));
        }

        [Theory]
        [InlineData("0", "1:11:3,2:10:3,2:10:5")]
        [InlineData("1", "1:11:3")]
        [InlineData("2", "1:10:5,2:10:3,2:10:5")]
        [InlineData("3", "1:10:5,2:10:5")]
        [InlineData("9", "1:10:3,1:10:5,1:11:3,2:10:3,2:10:5")]
        public void DelDeletesOnlyTheRowsOfItsIsType(string isType, string left)
        {
            TestSite.NewDatabase();
            Model_View mv = new Model_View();
            mv.Add(View("10", "0", "0", "1", "3,5", "9"));
            mv.Add(View("11", "0", "0", "1", "3", "9"));
            mv.Add(View("10", "0", "0", "2", "3,5", "9"));
            // The delete request names user 1, class 10 and field 3, and IsType decides the scope.
            // With 0 it removes user 1's rows in class 10, with 1 every row in class 10, with 2
            // user 1's field 3 in any class, and with 3 field 3 for every user. With 9 nothing is
            // removed.
            mv.Del(View("10", "0", "0", "1", "3", isType));
            Assert.Equal(left, string.Join(",", Rows()));
        }

        [Fact]
        public void UserCreateWritesViewFilesForCategorySpecialAndModel()
        {
            Site();
            Model_View mv = new Model_View();
            // User 7 gets a category view (Type 0) with fields "2,1", a special view (Type 1) with
            // field 1, and a model view (ListType 1) with field 2.
            foreach (MV v in new[] { View("1", "0", "0", "7", "2,1"), View("1", "1", "0", "7", "1"), View("1", "0", "1", "7", "2") })
            {
                mv.Add(v);
                mv.UserCreate(v);
            }
            string[] c = Files("Field_1_[0]0_7_1", "1"), s = Files("Field_1_[0]1_7_1", "1"), m = Files("Field_1_[1]0_7_1", "2");
            // The fields come out in OrderID order, Title before Content, even though they were
            // given as "2,1". The SQL selects from the model's table.
            Assert.Equal("Title,Content", FieldNames(c[0]));
            Assert.Equal("Select [Title],[Content] From [Arti]", File.ReadAllText(c[1]));
            Assert.Equal("Title", FieldNames(s[0]));
            Assert.Equal("Select [Title] From [Arti]", File.ReadAllText(s[1]));
            Assert.Equal("Content", FieldNames(m[0]));
            // The model view's SQL file is written, but its text is not compared.
            Assert.True(File.Exists(m[1]));
            // Three views with two files each make six files.
            Assert.Equal(6, Directory.GetFiles(Dir).Length);

            // ListType 3 writes no files.
            mv.UserCreate(View("1", "0", "3", "7", "1"));
            Assert.Equal(6, Directory.GetFiles(Dir).Length);
        }

        [Fact]
        public void UserDelAndClassDelRemoveRowsAndFiles()
        {
            Site();
            Model_View mv = new Model_View();
            foreach (MV v in new[] { View("1", "0", "0", "7", "1"), View("1", "0", "0", "8", "1"), View("1", "0", "1", "7", "2") })
            {
                mv.Add(v);
                mv.UserCreate(v);
            }
            // Only user 7's model-view rows and files go. The category rows of users 7 and 8
            // remain.
            mv.UserDel(View("1", "0", "1", "7", ""));
            Assert.Equal("7:1:1,8:1:1", string.Join(",", Rows()));
            Assert.All(Files("Field_1_[1]0_7_1", "2"), f => Assert.False(File.Exists(f)));
            Assert.All(Files("Field_1_[0]0_7_1", "1"), f => Assert.True(File.Exists(f)));

            // Removes the remaining category rows of both users along with every file left in the
            // folder.
            Model_View.ClassDel("0", "0", "1");
            Assert.Empty(Rows());
            Assert.Empty(Directory.GetFiles(Dir));
        }

        [Fact]
        public void ModiFieldDropsTheFieldAndRewritesEveryUsersFiles()
        {
            Site();
            Model_View mv = new Model_View();
            foreach (MV v in new[] { View("1", "0", "0", "7", "1,2"), View("1", "0", "0", "8", "2,1"), View("1", "1", "0", "8", "1"), View("1", "0", "0", "9", "1") })
            {
                mv.Add(v);
                mv.UserCreate(v);
            }
            // The two SQL files are overwritten with "old" to show which ones ModiField
            // regenerates.
            File.WriteAllText(Files("Field_1_[0]1_8_1", "1")[1], "old");
            File.WriteAllText(Files("Field_1_[0]0_9_1", "1")[1], "old");

            // Field 2 is dropped from every user's lists. Users 7 and 8 had it, so their files are
            // rewritten with Title only. User 9 never listed field 2, so its file keeps "old".
            Model_View.ModiField("2", "1");
            Assert.Equal("7:1:1,8:1:1,8:1:1,9:1:1", string.Join(",", Rows()));
            Assert.Equal("Select [Title] From [Arti]", File.ReadAllText(Files("Field_1_[0]0_7_1", "1")[1]));
            Assert.Equal("Title", FieldNames(Files("Field_1_[0]0_8_1", "1")[0]));
            Assert.Equal("Select [Title] From [Arti]", File.ReadAllText(Files("Field_1_[0]1_8_1", "1")[1]));
            Assert.Equal("old", File.ReadAllText(Files("Field_1_[0]0_9_1", "1")[1]));
        }

        /// <summary>
        /// Three tabs in document order, used by the layout tests below.
        /// </summary>
        const string Layout = "<ModelLayout><Title><Name>甲</Name></Title><Title><Name>乙</Name></Title><Title><Name>丙</Name></Title></ModelLayout>";

        static string Tabs(List<Web.Model.Admin.Content.Model_Field_Class> list)
        {
            // Each tab is rendered as OrderID, Title and IsSys, then @ and the layout id.
            return string.Join(",", list.Select(t => t.OrderID + t.Title + t.IsSys + "@" + t.LayoutID));
        }

        [Fact]
        public void SaveReadClassSaveViewAndDel()
        {
            TestSite.NewDatabase();
            Model_Field_Class.Save("5", Layout);
            Model_Field_Class.Save("6", "<ModelLayout><Title><Name>丁</Name></Title></ModelLayout>");
            // The tabs are numbered in reverse, so the first one gets the highest OrderID (2) and
            // is the only one with IsSys 1. Layouts 5 and 6 are kept apart.
            Assert.Equal("2甲1@5,1乙0@5,0丙0@5", Tabs(Model_Field_Class.ReadClass("0", "1", "1", "5")));
            // Saving layout 5 again replaces its three tabs with two.
            Model_Field_Class.Save("5", "<ModelLayout><Title><Name>戊</Name></Title><Title><Name>己</Name></Title></ModelLayout>");
            Assert.Equal("1戊1@5,0己0@5", Tabs(Model_Field_Class.ReadClass("0", "1", "1", "5")));

            // SaveView returns the tabs it builds, stamped with the given layout id.
            Assert.Equal("2甲1@7,1乙0@7,0丙0@7", Tabs(Model_Field_Class.SaveView("7", Layout)));
            Model_Field_Class.Save("", Layout);
            Database db = new Database();
            // Layout 5 has 2 tabs and layout 6 has 1, making 3. Neither SaveView nor a Save with
            // an empty id added rows.
            Assert.Equal(3, int.Parse(db.GetValue("select count(*) from [Model_Field_Class]").ToString()));
            db.Dispose();

            // Once layout 5 has no rows, ReadClass falls back to two default tabs titled through
            // the language keys, stamped with whatever id was asked for, including an empty one.
            Model_Field_Class.Del_ID("5");
            string defaults = "1" + L.getKeyValue("基本信息") + "1@{0},0" + L.getKeyValue("高级设置") + "0@{0}";
            Assert.Equal(string.Format(defaults, "5"), Tabs(Model_Field_Class.ReadClass("0", "1", "1", "5")));
            Assert.Equal(string.Format(defaults, ""), Tabs(Model_Field_Class.ReadClass("0", "1", "1", "")));
            // A single saved tab gets OrderID 0 and IsSys 1.
            Assert.Equal("0丁1@6", Tabs(Model_Field_Class.ReadClass("0", "1", "1", "6")));
        }

        [Fact]
        public void ReadClassViewStringForSystemAndOtherLayouts()
        {
            TestSite.NewDatabase();
            Sql("insert into [Roles]([RoleName]) values('编辑')");
            Sql("insert into [Roles]([RoleName]) values('作者')");
            Model_Field_Class.Save("3", Layout);
            // Type 1 renders a role selector in which RoleID 2 is preselected. Option 0 carries
            // the global label and the roles follow in id order.
            var layout = new Web.Model.Admin.Content.Model_Layout { ID = "3", Type = "1", RoleID = "2", WinHeight = "400", WinWidth = "600", WinMove = "1" };

            string html = Model_Field_Class.ReadClassViewString(layout);
            Assert.Contains("<option value=\"0\">" + L.getKeyValue("【全局】") + "</option><option value=\"1\">编辑</option><option value=\"2\" selected>作者</option></select>", html);
            Assert.Contains("value=\"400\" name=\"winheight\"", html);
            // Tab 丙 opens with index 2 of layout 3 and has a delete icon. The first tab, 甲, has
            // none and is marked as the current tab.
            Assert.Contains("ShowArtiBar(2,3,'_Layout_');\">丙</span><img src=\"images/tab/Del.png\"", html);
            Assert.Contains("id=\"itemLink_Layout_0\" onclick=\"return false;\" class=\"dq\"", html);
            Assert.Contains("ShowArtiBar(0,3,'_Layout_');\">甲</span></a>", html);

            // Type 0 drops the role selector and shows an add button instead.
            layout.Type = "0";
            html = Model_Field_Class.ReadClassViewString(layout);
            Assert.DoesNotContain("<select", html);
            Assert.Contains("addNew.png", html);
            Assert.Contains(">甲<", html);

            // Layout 4 has no saved tabs, so the two defaults are shown and only the second one
            // can be deleted.
            layout.ID = "4";
            html = Model_Field_Class.ReadClassViewString(layout);
            Assert.Contains("ShowArtiBar(0,2,'_Layout_');\">" + L.getKeyValue("基本信息") + "</span></a>", html);
            Assert.Contains("ShowArtiBar(1,2,'_Layout_');\">" + L.getKeyValue("高级设置") + "</span><img src=\"images/tab/Del.png\"", html);
        }
    }
}
