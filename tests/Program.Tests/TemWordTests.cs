/*
 * Tests for the template field layer: NewMdb registers a model row in Tem_Mdb, field rows in
 * Tem_Mdb_Word are written through SysAutoAdd, AddValue or the Add1/AddValue/Add2 save cycle, and
 * results are read back through the View methods or by raw SQL via Scalar. Each test begins with
 * TestSite.NewDatabase, so ids restart and assertions such as GetID returning "2" rest on
 * insertion order. Flags and Made pack several columns into one pipe-joined string so that one
 * Assert.Equal compares them all. The cache key "Word_" plus the model id is checked to show which
 * calls fill the per-model field cache and which clear it.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Base.Conn;
using Xunit;
using Mdb = Web.UI.Admin.Tem.Mdb;
using UIWord = Web.UI.Admin.Tem.Word;
using WordModel = Web.Model.Admin.Tem.Word;

namespace Program.Tests
{
    /// <summary>
    /// Template fields: Web.UI.Admin.Tem.Word over Tem_Mdb / Tem_Mdb_Word of the shipped schema.
    /// </summary>
    public class TemWordTests
    {
        static string NewMdb(string table, string isSetup)
        {
            // Title, Mdbname and Shortname all take the table name, IsSys is "0", and IsSetup is
            // passed through because List renders a different set of inputs when it is not "0".
            Web.Model.Admin.Tem.Mdb m = new Web.Model.Admin.Tem.Mdb { Title = table, Mdbname = table, SqlLink = "SyCms", Shortname = table, IsSetup = isSetup, IsSys = "0" };
            Assert.True(new Mdb().Add(ref m));
            // Add takes the model by ref, and the new key is read back from its Id afterwards.
            return m.Id;
        }

        static string Scalar(string sql, object v)
        {
            Database db = new Database();
            // The first column of every row is joined with commas, so a count query yields one
            // number, a list query yields comma-separated values and an empty result yields "".
            // The only parameter is always named @v.
            string s = string.Join(",", db.GetData(sql, db.CreateParameter("@v", v)).Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            db.Dispose();
            return s;
        }

        /// <summary>Title|Type|Show|Search|Sort|Get|Iscolstat|IsProperty|IsDefault|DefaultValue|IsFullSearch</summary>
        static string Flags(string mdbid, string name)
        {
            WordModel w = new UIWord().View(UIWord.GetID(mdbid, name));
            // An empty DefaultValue shows as two adjacent pipes, as in "0||0".
            return string.Join("|", w.Title, w.Type, w.Show, w.Search, w.Sort, w.Get, w.Iscolstat, w.IsProperty, w.IsDefault, w.DefaultValue, w.IsFullSearch);
        }

        /// <summary>Models named table and the number of their fields.</summary>
        static string Made(string table)
        {
            // A result such as "1|8" means one model row with that name and eight field rows under
            // its id, and "0|0" means neither exists.
            return Scalar("select count(*) from [Tem_Mdb] where [Mdbname]=@v", table) + "|" + Scalar("select count(*) from [Tem_Mdb_Word] where [Mdbid]=@v", Mdb.GetMdbID(table));
        }

        static void Save(string mdbid, string name, string title, string type, string iscolstat = "0", string property = "0")
        {
            // Show is always "1" and Search, Sort and Get are always "0". No Id is given, and
            // after Add1 these saves are logged as Modify rather than Add, so an existing entry is
            // matched by model and field name.
            Assert.True(new UIWord().AddValue(new WordModel { Mdbid = mdbid, Title = title, Wordname = name, Type = type, Show = "1", Search = "0", Sort = "0", Get = "0", Iscolstat = iscolstat, IsProperty = property }));
        }

        [Fact]
        public void SysAutoAddSetsDefaultsOnceThenRefreshesTypeOnly()
        {
            TestSite.NewDatabase();
            string arti = NewMdb("Arti", "0");
            // The first argument is a preset kind: "order", "id" and "isaudit" produce different
            // Get, Iscolstat, IsDefault and DefaultValue values, as the three Flags strings below
            // show.
            Assert.True(UIWord.SysAutoAdd("order", "Arti", "ClassID", "ClassID", "栏目"));
            Assert.True(UIWord.SysAutoAdd("id", "Arti", "ID", "ID", "编号"));
            Assert.True(UIWord.SysAutoAdd("isaudit", "Arti", "SpecialID", "SpecialID", "审核"));
            Assert.Equal("栏目|1|1|1|1|0|0|0|0||0", Flags(arti, "ClassID"));
            // Only the "id" kind sets both Get and Iscolstat to 1.
            Assert.Equal("编号|1|1|1|1|1|1|0|0||0", Flags(arti, "ID"));
            // The "isaudit" kind sets IsDefault to 1 with a DefaultValue of 1.
            Assert.Equal("审核|1|1|1|1|0|0|0|1|1|0", Flags(arti, "SpecialID"));

            // an existing entry keeps its stored flags; title, type and full-text come anew
            WordModel w = new UIWord().View(UIWord.GetID(arti, "ClassID"));
            // These three columns are changed directly through the BLL so the next SysAutoAdd
            // shows which ones it overwrites.
            w.Show = "0"; w.Type = "2"; w.IsFullSearch = "1";
            // Update returns the number of affected rows, 1 for a single entry.
            Assert.Equal(1, new Web.BLL.Admin.Tem.Word().Update(w));
            Assert.True(UIWord.SysAutoAdd("pic", "Arti", "ClassID", "ClassID", "新"));
            // Show keeps the stored 0, Type goes back from 2 to 1, IsFullSearch from 1 to 0, and
            // the title becomes the new one; Search and Sort stay 1 rather than taking the "pic"
            // values seen on Goods.
            Assert.Equal("新|1|0|1|1|0|0|0|0||0", Flags(arti, "ClassID"));

            // type and scale are read from the live column
            Database db = new Database();
            // A real table with a DECIMAL(10,2) and a TEXT column lets the type derived from each
            // column be checked; on failure the database error becomes the assertion message.
            Assert.True(db.ExeSql("create table [Goods]([ID] INTEGER PRIMARY KEY, [Price] DECIMAL(10,2), [Body] TEXT)"), db.ErrMessage);
            db.Dispose();
            string goods = NewMdb("Goods", "0");
            Assert.True(UIWord.SysAutoAdd("pic", "Goods", "Price", "Price", "价格"));
            Assert.True(UIWord.SysAutoAdd("title", "Goods", "Body", "Body", "正文"));
            // The DECIMAL column gives Type 3 and IsProperty 4, with Search and Sort 0 under the
            // "pic" kind.
            Assert.Equal("价格|3|1|0|0|0|0|4|0||0", Flags(goods, "Price"));
            // The TEXT column gives Type 4, and the "title" kind sets Search and IsProperty to 1.
            Assert.Equal("正文|4|1|1|0|0|0|1|0||0", Flags(goods, "Body"));

            // nothing is saved for a table that is not registered nor for a missing column
            Assert.False(UIWord.SysAutoAdd("order", "Nope", "ID", "ID", "x"));
            Assert.False(UIWord.SysAutoAdd("order", "Arti", "NoSuch", "NoSuch", "x"));
            // Five entries in all: three on Arti and two on Goods. The failed calls insert
            // nothing, and the second ClassID call updated its entry instead of adding one.
            Assert.Equal("5", Scalar("select count(*) from [Tem_Mdb_Word] where [Id]>@v", 0));
        }

        [Fact]
        public void SysAutoAddMakesRelatedSystemModelsOnce()
        {
            TestSite.NewDatabase();
            NewMdb("Arti", "0");
            // The "classify" kind creates the related system model Sys_Arti_Info with eight fields
            // but leaves Arti_File absent.
            Assert.True(UIWord.SysAutoAdd("classify", "Arti", "Title", "Title", "分类"));
            Assert.Equal("1|8", Made("Sys_Arti_Info"));
            Assert.Equal("0|0", Made("Arti_File"));
            Assert.True(UIWord.SysAutoAdd("author", "Arti", "Title", "Title", "作者"));
            Assert.False(UIWord.SysAutoAdd("filelist", "Nope", "x", "x", "文件"));
            Assert.True(UIWord.SysAutoAdd("filelist", "Arti", "Content", "Content", "文件"));
            // Still one Sys_Arti_Info model with eight fields, so later kinds do not create it a
            // second time.
            Assert.Equal("1|8", Made("Sys_Arti_Info"));
            // The "filelist" kind creates Arti_File with twelve fields.
            Assert.Equal("1|12", Made("Arti_File"));
            Assert.Equal("ID,FieldType,Url,Title,Orders,Num,Type,ClassID", Scalar("select [Wordname] from [Tem_Mdb_Word] where [Mdbid]=@v order by [Id]", Mdb.GetMdbID("Sys_Arti_Info")));
            // The || operator concatenates strings in SQLite; the one relation row links
            // Arti_File.FileType to Sys_Arti_Info.ID.
            Assert.Equal("Arti_File|FileType|Sys_Arti_Info|ID", Scalar("select [Mdbname]||'|'||[FieldName]||'|'||[RelMdbname]||'|'||[RelFieldName] from [Tem_Relation] where [ID]>@v", 0));
            // The created system model gets Shortname SAI, IsSetup 0 and IsSys 1, unlike the rows
            // NewMdb makes.
            Assert.Equal("SAI|0|1", Scalar("select [Shortname]||'|'||[IsSetup]||'|'||[IsSys] from [Tem_Mdb] where [Mdbname]=@v", "Sys_Arti_Info"));
        }

        [Fact]
        public void SysAutoDelRemovesOnlyThatField()
        {
            TestSite.NewDatabase();
            string arti = NewMdb("Arti", "0");
            UIWord.SysAutoAdd("order", "Arti", "ClassID", "ClassID", "栏目");
            UIWord.SysAutoAdd("title", "Arti", "Title", "Title", "标题");
            // An unregistered table gives false.
            Assert.False(UIWord.SysAutoDel("Nope", "ClassID"));
            // A field that never had an entry gives false.
            Assert.False(UIWord.SysAutoDel("Arti", "Content"));
            Assert.False(UIWord.SysAutoDel("Arti", "ClassID"));
            // Only Title remains, so the ClassID entry is gone while the other field is kept.
            Assert.Equal("Title", Scalar("select [Wordname] from [Tem_Mdb_Word] where [Mdbid]=@v", arti));
        }

        [Fact]
        public void SaveCycleKeepsSavedFieldsDropsTheRestAndLogs()
        {
            TestSite.NewDatabase();
            string arti = NewMdb("Arti", "0");
            UIWord ui = new UIWord();
            Save(arti, "ID", "ID", "1");
            Save(arti, "Title", "Title", "2");
            Save(arti, "Content", "Content", "4");
            // ReadList returns the three entries and, as the next assertion shows, caches them
            // under "Word_" plus the model id.
            Assert.Equal(3, new Web.BLL.Admin.Tem.Word().ReadList(arti).Count);
            Assert.NotNull(HttpRuntime.Cache["Word_" + arti]);

            // Add1 opens the cycle; fields saved after it are the ones Add2 keeps.
            Assert.True(ui.Add1(arti));
            Save(arti, "ID", "编号", "1");
            Save(arti, "Title", "标题", "2");
            // an id that is no entry updates nothing and logs nothing
            Assert.False(ui.AddValue(new WordModel { Id = "99", Mdbid = arti, Title = "x", Wordname = "x" }));
            // Add2 keeps ID and Title and drops Content, which was not saved in this cycle.
            Assert.True(ui.Add2(arti));

            // Closing the cycle clears the cached field list.
            Assert.Null(HttpRuntime.Cache["Word_" + arti]);
            Assert.Equal("编号,标题", string.Join(",", new Web.BLL.Admin.Tem.Word().ReadList(arti).Select(w => w.Title)));
            // The Log holds three Adds for the first saves and two Modifies for the re-saves; the
            // call with id 99 and the dropped Content entry add no rows.
            Assert.Equal("Add,Add,Add,Modify,Modify", Scalar("select [Operation] from [Log] where [TableName]=@v order by [ID]", "Tem_Mdb_Word"));
        }

        [Fact]
        public void ViewsAndOptionList()
        {
            TestSite.NewDatabase();
            string arti = NewMdb("Arti", "0");
            UIWord ui = new UIWord();
            Save(arti, "ID", "编号", "1");
            Save(arti, "Title", "标题", "2");
            string id = UIWord.GetID(arti, "Title");
            // On a fresh database the second saved field gets id 2.
            Assert.Equal("2", id);
            Assert.Equal("Title", ui.View(id).Wordname);
            Assert.Equal("标题", ui.ViewTitle(id));
            Assert.Equal("Title", ui.ViewName(id));
            // An unknown id gives null from View and empty strings from ViewTitle and ViewName.
            Assert.Null(ui.View("9"));
            Assert.Equal("", ui.ViewTitle("9"));
            Assert.Equal("", ui.ViewName("9"));
            // GetID returns "" for a field that has no entry.
            Assert.Equal("", UIWord.GetID(arti, "Content"));
            // Each option value is Type, three empty parts and the id, e.g. "1|||1" for ID with
            // Type 1; the bracketed label follows Type.
            Assert.Equal("<option value=\"1|||1\">[整数]编号</option><option value=\"2|||2\">[字符]标题</option>", ui.ShowWordList(arti));
        }

        static List<string> Posted(string html, string name)
        {
            // Collects the value attribute of every input named name_N in page order; it matches
            // only where value directly precedes name.
            return Regex.Matches(html, "value=\"([^\"]*)\" name=\"" + name + "_\\d+\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        [Fact]
        public void ListShowsEveryColumnInOrder()
        {
            TestSite.NewDatabase();
            // Arti: ID (key), ClassID, SpecialID, Title (TEXT), Content (TEXT), AddTime (DATETIME)
            string full = NewMdb("Arti", "0");
            // ID is saved with Iscolstat 1 to mark it on the page.
            Save(full, "ID", "编号", "1", "1");
            // The title holds a quote and a tag to check HTML encoding, and IsProperty is 1.
            Save(full, "Title", "标题\"<b>", "2", "0", "1");
            UIWord ui = new UIWord();
            string html = ui.List(full);
            // The hidden RowsCount is 6, one row for each live column of Arti, saved or not.
            Assert.Contains("value=\"6\" name=\"RowsCount\"", html);
            // a saved title is HTML-encoded in the box and in the text
            Assert.Equal("编号,ClassID,SpecialID,标题&quot;&lt;b&gt;,Content,AddTime", string.Join(",", Posted(html, "Title")));
            Assert.Contains("name=\"WordName_3\">标题&quot;&lt;b&gt;</td>", html);
            // With IsSetup "0" the type comes from the column: Title was saved with Type 2 but
            // shows 4 as a TEXT column, and AddTime shows 5 as DATETIME.
            Assert.Equal("1,1,1,4,4,5", string.Join(",", Posted(html, "Type")));
            Assert.Equal("0,0,0,0,0,0", string.Join(",", Posted(html, "IsFullSearch")));
            Assert.Equal(2, Regex.Matches(html, "true.png").Count);
            Assert.Equal(4, Regex.Matches(html, "false.png").Count);
            // Row 0 (ID) carries the saved Iscolstat 1; row 1 (ClassID) has none saved and shows
            // 0.
            Assert.Contains("name=\"colstat_0\" value=\"1\"", html);
            Assert.Contains("name=\"colstat_1\" value=\"0\"", html);
            // Row 3 is Title, whose saved IsProperty 1 selects option 1.
            Assert.Contains("<option selected value=\"1\" >", Regex.Match(html, "name=\"Property_3\">.*?</select>").Value);
            // Sort is disabled on rows 3 and 4, the TEXT columns; the two rows are rendered with
            // different spacing, hence two checks.
            Assert.Contains("name=\"Sort_3\"  disabled=\"disabled\"", html);
            Assert.Contains("name=\"Sort_4\" disabled=\"disabled\"", html);
            // a default range only for non-key integer, date and boolean columns
            Assert.Equal("1,2,5", string.Join(",", Regex.Matches(html, "name=\"IsDefault_(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value)));

            // IsSetup other than 0: title rows only, the saved type, a saved key mark
            string brief = NewMdb("Arti", "1");
            Save(brief, "ID", "编号", "2");
            Save(brief, "ClassID", "栏目", "1", "1");
            html = ui.List(brief);
            Assert.Equal("编号,栏目,SpecialID,Title,Content,AddTime", string.Join(",", Posted(html, "Title")));
            // Here ID keeps its saved Type 2 instead of the column's 1.
            Assert.Equal("2,1,1,4,4,5", string.Join(",", Posted(html, "Type")));
            Assert.Contains("name=\"colstat_1\" value=\"1\"", html);
            Assert.DoesNotContain("Show_", html);
            Assert.DoesNotContain("IsFullSearch_", html);
            // An unknown model id renders as an empty string.
            Assert.Equal("", ui.List("99"));
        }

        [Fact]
        public void CreateWordFileWritesReadableFilesAndFtpLog()
        {
            TestSite.NewDatabase();
            string arti = NewMdb("Arti", "0");
            Save(arti, "ID", "编号", "1");
            Save(arti, "Title", "标题", "2");
            // ReadList fills the cache so the last assertion shows that CreateWordFile clears it.
            new Web.BLL.Admin.Tem.Word().ReadList(arti);
            string path = TestSite.Root + "WordFile";
            // The output folder is removed first so the files read below can only come from this
            // call.
            if (Directory.Exists(path))
                Directory.Delete(path, true);

            UIWord.CreateWordFile(path, arti);

            DataTable dt = new DataTable();
            // The schema file is read before the data file; both are DataTable XML despite the .yq
            // extension.
            dt.ReadXmlSchema(path + "/Template/System/DataBase/Word_" + arti + "_Schema.yq");
            dt.ReadXml(path + "/Template/System/DataBase/Word_" + arti + ".yq");
            Assert.Equal("Tem_Mdb_Word", dt.TableName);
            Assert.Equal("编号,标题", string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["Title"])));
            // One FtpLog row per written file, schema first, each with IsDir 0, IsCreate 1 and a
            // path relative to the output folder; the name holds 1 because arti is the first model
            // on the fresh database.
            Assert.Equal("0|1|/Template/System/DataBase/Word_1_Schema.yq,0|1|/Template/System/DataBase/Word_1.yq", Scalar("select [IsDir]||'|'||[IsCreate]||'|'||[Name] from [FtpLog] where [id]>@v order by [id]", 0));
            Assert.Null(HttpRuntime.Cache["Word_" + arti]);
        }
    }
}
