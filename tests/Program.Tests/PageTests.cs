/*
 * Tests page generation and address handling on a small site that the constructor builds.
 * CreateArti.Create takes an action query, given either as ampersand pairs or as JSON, writes
 * pages under the site root, and lists each written address in a response file. ReWriter rules,
 * Repeat_Url address checks, SyCmsHtml label rendering, the Default page parts and the
 * InterfaceList plugin scan are checked against the same data. xUnit creates a new instance for
 * every test, so each one starts from the constructor's fresh database and emptied output folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Base.Conn;
using Web.UI;
using Web.UI.Admin;
using Web.UI.Html;
using Xunit;

namespace Program.Tests
{
    public interface ITestPlugin { }

    [Serializable]
    public class TestPluginName : Attribute { public TestPluginName(string name) { } }

    [TestPluginName("示例插件")]
    public class TestPlugin : ITestPlugin { }

    /// <summary>
    /// Page and address generation on a database made from the shipped schema:
    /// categories 1 (top, domain 1 in folder d1) > 2 (child), 3 (single page), 4 (outside link);
    /// special 1 (parent) and 2 (child of 1); Arti rows 1..3 in category 2 / special 2.
    /// </summary>
    public class PageTests
    {
        private string root = TestSite.Root;

        public PageTests()
        {
            TestSite.NewDatabase();
            // These folders are emptied so that Read returns null for pages that were not written,
            // and so that Log holds only this test's error files.
            foreach (string dir in new[] { "html", "d1", "Log" })
                if (Directory.Exists(root + dir)) Directory.Delete(root + dir, true);
            Database db = new Database();
            // Template 1 prints the class id and the IsIndex flag inside a typed sycms tag and
            // serves both index and list pages. Template 2 prints an article's id and title. The
            // Tem_List row attaches an rss.xml, built with template 1, to pages that use template
            // 1.
            string[] sql = {
                "insert into [DoMain]([ID],[DoMainName],[Path]) values(1,'a.test','d1')",
                "insert into [Tem]([Id],[Html]) values(1,'<sycms type=\"x\">P{$ClassID}-{$IsIndex}</sycms>')",
                "insert into [Tem]([Id],[Html]) values(2,'C{$ID}:{$Title}')",
                "insert into [Tem_List]([TemID],[FileName],[Html]) values(1,'rss.xml','R{$ClassID}')",
                "insert into [Category]([ClassId],[ClassName],[DoMainId],[ParentPath],[ModelId],[Type],[ClassUrl],[ListUrl],[Index_Tem],[List_Tem],[Content_Tem],[Content_Url]) values(1,'新闻',1,'0',1,0,'http://a.test/html/c1/','/html/c1/list.html','List=\"1\"','List=\"1\"','List=\"2\"','/html/c1/[SystemCreateID].html')",
                "insert into [Category]([ClassId],[ClassName],[DoMainId],[ParentPath],[ModelId],[Type],[ClassUrl],[ListUrl],[Index_Tem],[List_Tem],[Content_Tem],[Content_Url]) values(2,'国内',0,'0,1',1,0,'/html/c2/','/html/c2/list.html','List=\"1\"','List=\"1\"','List=\"2\"','/html/c2/[SystemCreateID].html')",
                "insert into [Category]([ClassId],[ClassName],[DoMainId],[ParentPath],[Type],[ClassUrl],[ListUrl],[Index_Tem],[List_Tem]) values(3,'关于',0,'0',1,'/html/c3/','/html/c3/list.html','List=\"1\"','List=\"1\"')",
                "insert into [Category]([ClassId],[ClassName],[DoMainId],[ParentPath],[Type],[ClassUrl],[ListUrl],[Index_Tem],[List_Tem]) values(4,'外链',0,'0',2,'/html/c4/','/html/c4/list.html','List=\"1\"','List=\"1\"')",
                "insert into [Special]([SpecialId],[SpecialName],[ParentId],[DoMainId],[ModelId],[SpecialUrl],[ListUrl],[Index_Tem],[List_Tem],[Content_Tem],[Content_Url]) values(1,'专题一',0,0,1,'/html/s1/','/html/s1/list.html','List=\"1\"','List=\"1\"','List=\"2\"','/html/s1/[SystemCreateID].html')",
                "insert into [Special]([SpecialId],[SpecialName],[ParentId],[DoMainId],[ModelId],[SpecialUrl],[ListUrl],[Index_Tem],[List_Tem],[Content_Tem],[Content_Url]) values(2,'专题二',1,0,1,'/html/s2/','/html/s2/list.html','List=\"1\"','List=\"1\"','List=\"2\"','/html/s2/[SystemCreateID].html')",
                "insert into [Arti]([ID],[ClassID],[SpecialID],[Title],[AddTime]) values(1,2,2,'一','2026-01-01 00:00:00')",
                "insert into [Arti]([ID],[ClassID],[SpecialID],[Title],[AddTime]) values(2,2,2,'二','2026-02-01 00:00:00')",
                "insert into [Arti]([ID],[ClassID],[SpecialID],[Title],[AddTime]) values(3,2,0,'三','2026-03-01 00:00:00')" };
            foreach (string s in sql) Assert.True(db.ExeSql(s), db.ErrMessage);
            db.Dispose();
        }

        /// <summary>
        /// Returns null rather than throwing when the file is absent, so assertions can check that
        /// a page was not written.
        /// </summary>
        private string Read(string file) { return File.Exists(root + file) ? File.ReadAllText(root + file) : null; }

        private string[] Create(string query)
        {
            string response = root + "response.txt";
            // The old response file is deleted so earlier lines do not mix in. If no file appears,
            // the result is an empty array.
            File.Delete(response);
            CreateArti.Create(query, response, root);
            return File.Exists(response) ? File.ReadAllLines(response) : new string[0];
        }

        [Fact]
        public void ActionNameForEachAction()
        {
            string type = "x", ids = "";
            // ActionName returns the label for the action. Through the ref arguments it sets type
            // to 0 for categories and 1 for specials, and fills ids with an HTML list of the named
            // items.
            Assert.Equal("生成栏目", CreateArti.ActionName("&action=class&classid=1,2", ref type, ref ids));
            Assert.Equal("0", type);
            Assert.Equal("<ol><li>[1]新闻</li><li>[2]国内</li></ol>", ids);
            Assert.Equal("生成专题", CreateArti.ActionName("&action=special&specialid=2", ref type, ref ids));
            Assert.Equal("1|<ol><li>[2]专题二</li></ol>", type + "|" + ids);
            Assert.Equal("生成栏目下全部内容", CreateArti.ActionName("&action=content&classid=2", ref type, ref ids));
            Assert.Equal("生成专题下栏目及内容", CreateArti.ActionName("&action=specialcontent&specialid=1", ref type, ref ids));
            Assert.Equal("1", type);
            Assert.Equal("生成单篇", CreateArti.ActionName("&action=contentone&id=<5>&ClassType=0", ref type, ref ids));
            // The raw id is HTML-encoded, so <5> becomes &lt;5&gt;. An unknown action comes back
            // as is, with type 0 and ids empty.
            Assert.Equal("0|ID：&lt;5&gt;", type + "|" + ids);
            Assert.Equal("other", CreateArti.ActionName("&action=other", ref type, ref ids));
            Assert.Equal("0|", type + "|" + ids);
        }

        [Fact]
        public void CreateClassWritesPagesIntoDomainFolderAndRemakesParents()
        {
            // Id 999 is skipped. Category 3 gets only its index and rss, and category 4 gets
            // nothing. For category 2, rss.xml is listed once after the index and once after the
            // list page.
            string[] made = Create("&action=class&classid=2,999,3,4");
            Assert.Equal(new[] { "/html/c2/", "/html/c2/rss.xml", "/html/c2/list.html", "/html/c2/rss.xml", "/html/c3/", "/html/c3/rss.xml" }, made);
            // The same template yields IsIndex 1 on the index page and 0 on the list page.
            Assert.Equal("P2-1", Read("html/c2/index.html"));
            Assert.Equal("R2", Read("html/c2/rss.xml"));
            Assert.Equal("P2-0", Read("html/c2/list.html"));
            Assert.Null(Read("html/c3/list.html"));
            Assert.Null(Read("html/c4/index.html"));
            // the parent (category 1, domain a.test) is remade by AutoTask into its domain's folder
            Assert.Equal("P1-1", Read("d1/html/c1/index.html"));
            Assert.Equal("P1-0", Read("d1/html/c1/list.html"));
        }

        [Fact]
        public void CreateSpecialFromJsonRemakesParent()
        {
            // The JSON form of the query behaves like the ampersand form. Generating the child
            // special also remakes its parent's list.
            string[] made = Create("{\"action\":\"special\",\"specialid\":\"2\"}");
            Assert.Equal(new[] { "/html/s2/", "/html/s2/rss.xml", "/html/s2/list.html", "/html/s2/rss.xml" }, made);
            Assert.Equal("P2-1", Read("html/s2/index.html"));
            Assert.Equal("P1-0", Read("html/s1/list.html"));
        }

        [Fact]
        public void CreateContentByTypeAndRange()
        {
            // ContentType 1 with ContentNum 2 takes the newest two articles, ids 3 then 2. An
            // article's page is named from its category and id, for example 2_3.
            Assert.Equal(new[] { "/html/c2/2_3.html", "/html/c2/2_2.html" }, Create("&action=content&classid=2&ContentType=1&ContentNum=2"));
            Assert.Equal("C3:三", Read("html/c2/2_3.html"));
            // ContentType 2 keeps articles whose AddTime lies between the two times. This window
            // holds only article 2.
            Assert.Equal(new[] { "/html/c2/2_2.html" }, Create("&action=content&classid=2&ContentType=2&ContentTime1=2026-01-15&ContentTime2=2026-02-15"));
            // ContentType 3 takes an inclusive id range in ascending order.
            Assert.Equal(new[] { "/html/c2/2_1.html", "/html/c2/2_2.html" }, Create("&action=content&classid=2&ContentType=3&ContentID1=1&ContentID2=2"));
            // Without a ContentType, all three articles of category 2 are written.
            Assert.Equal(3, Create("&action=content&classid=2").Length);
            // A reversed id range, a reversed time window or a time that cannot be parsed writes
            // nothing.
            Assert.Empty(Create("&action=content&classid=2&ContentType=3&ContentID1=3&ContentID2=1"));
            Assert.Empty(Create("&action=content&classid=2&ContentType=2&ContentTime1=2026-03-01&ContentTime2=2026-01-01"));
            Assert.Empty(Create("&action=content&classid=2&ContentType=2&ContentTime1=bad&ContentTime2=2026-01-01"));
        }

        [Fact]
        public void CreateContentOneAndSpecialContent()
        {
            // ClassType 0 uses the category's content address and ClassType 1 uses the special's,
            // so article 1 is written under special 2's folder.
            Assert.Equal(new[] { "/html/c2/2_2.html" }, Create("&action=contentone&classid=2&id=2&ClassType=0"));
            Assert.Equal(new[] { "/html/s2/2_1.html" }, Create("&action=contentone&classid=2&id=1&ClassType=1"));
            Assert.Equal("C1:一", Read("html/s2/2_1.html"));
            string[] made = Create("&action=specialcontent&specialid=2");
            // The special's own pages come first, then only articles 1 and 2. Article 3 has
            // SpecialID 0.
            Assert.Equal(new[] { "/html/s2/", "/html/s2/rss.xml", "/html/s2/list.html", "/html/s2/rss.xml", "/html/s2/2_1.html", "/html/s2/2_2.html" }, made);
        }

        [Fact]
        public void CreateErrorIsLoggedWithAndWithoutResponseFile()
        {
            // a folder where the list page must be written makes the write fail
            Directory.CreateDirectory(root + "html/c2/list.html");
            // The failing write is logged whether or not a response file path is given.
            Create("&action=class&classid=2");
            Assert.Contains("html/c2/list.html", File.ReadAllText(Directory.GetFiles(root + "Log")[0]));
            // The log folder is cleared so the second check reads the file written by the run
            // without a response path.
            Directory.Delete(root + "Log", true);
            CreateArti.Create("&action=class&classid=2", "", root);
            Assert.Contains("html/c2/list.html", File.ReadAllText(Directory.GetFiles(root + "Log")[0]));
        }

        [Fact]
        public void SystemRewriterOnlyInRewriteMode()
        {
            // SystemRewriter returns no rules unless IsCreateHtml is 2.
            Assert.Equal("", ReWriter.SystemRewriter("0"));
            new Database().RunSql("update [SiteInfo] set [IsCreateHtml]=2");
            string rules = ReWriter.SystemRewriter("0");
            // Argument "0" yields the main site's rules, which leave out category 1 because it
            // belongs to domain 1.
            Assert.Contains("<LookFor><![CDATA[/html/c2/list_(\\d*).html]]></LookFor>", rules);
            Assert.Contains("ClassID=2&SpecialID=2&IsCategory=1&IsIndex=0", rules);
            Assert.Contains("<LookFor><![CDATA[/html/s2/(\\d*)_(\\d*).html]]></LookFor>", rules);
            Assert.DoesNotContain("/html/c1/", rules);
            // special 1 is on the main site although category 1 (same id) has a domain
            Assert.Contains("<LookFor><![CDATA[/html/s1(\\/?)]]></LookFor>", rules);
            // Argument "1" yields the rules for domain 1 only.
            string domainRules = ReWriter.SystemRewriter("1");
            Assert.Contains("<LookFor><![CDATA[/html/c1(\\/?)]]></LookFor>", domainRules);
            Assert.DoesNotContain("/html/c2/", domainRules);
        }

        [Fact]
        public void RepeatUrlUpdateIsExistAndTemList()
        {
            Database db = new Database();
            // A second Update for the same category replaces the stored address instead of adding
            // another row.
            Repeat_Url.Update("0", "2", "/html/x/");
            Repeat_Url.Update("0", "2", "/html/y/");
            Assert.Equal("/html/y/", db.GetValue("select [Url] from [Repeat_Url] where [ClassID]=2").ToString());
            // Checking an address against the row that holds it gives an empty string. Checking it
            // from another item gives a script-style array naming the holder's category path.
            Assert.Equal("", Repeat_Url.IsExist("1", "2", "/html/y/"));
            Assert.Equal("['0','列表地址与｛新闻 > 国内｝栏目地址相同。','',0]", Repeat_Url.IsExist("1", "1", "/html/y/"));
            // Update without an address deletes the row.
            Repeat_Url.Update("0", "2");
            Assert.Equal(0, db.GetRowCount("select * from [Repeat_Url]"));
            // an address held by a special (Type 2, ClassID is the special's id) names no category
            Assert.True(db.ExeSql("insert into [Repeat_Url]([ClassID],[Type],[Url]) values(23,2,'/sp/c/')"), db.ErrMessage);
            Assert.Equal("['0','栏目地址与｛｝专题地址相同。','',0]", Repeat_Url.IsExist("0", "2", "/sp/c/"));
            // SetTemList stores the Tem_List file's address, built from the page's folder path
            // without the host and page name, as a Type 4 row keyed by the template id.
            Repeat_Url.SetTemList("List=\"1\"", "4", "1", "0", "http://a.test/html/c1/index.html", "1");
            Assert.Equal("/html/c1/rss.xml", db.GetValue("select [Url] from [Repeat_Url] where [Type]=4 and [TemID]='1'").ToString());
            db.Dispose();
        }

        [Fact]
        public void SyCmsHtmlRunsTagPagesOnly()
        {
            // Labels are filled only inside sycms tags that carry a type attribute. An untyped tag
            // is returned untouched.
            Assert.Equal("A7", SyCmsHtml.RunLabelHtml("<sycms type=\"a\">A{$id}</sycms>", "id=7"));
            Assert.Equal("<sycms>A{$id}</sycms>", SyCmsHtml.RunLabelHtml("<sycms>A{$id}</sycms>", "id=7"));
            // Rendering a label writes no page file to the site root.
            Assert.False(File.Exists(root + "1.dhtml"));
            // Every element gets SyCms="Yes", including void ones like br.
            Assert.Equal("<div SyCms=\"Yes\" class=\"a\"><b SyCms=\"Yes\">x</b><br SyCms=\"Yes\"></div>", SyCmsHtml.SetHtml("<div class=\"a\"><b>x</b><br></div>"));
        }

        [Fact]
        public void DefaultPageParts()
        {
            Assert.Contains("return (\"您确定要退出管理系统吗？\");", Default.View(false));
            Assert.Contains("UserLogin(1);", Default.View(false));
            Assert.DoesNotContain("LoadWindow();", Default.View(false));
            // LoadWindow is emitted only when View is called with true.
            Assert.Contains("LoadWindow();", Default.View(true));
            Assert.Equal("页面加载中，请稍候……<br><br>如长时间没有反应，请刷新页面。", Default.LoadView());
            Assert.Equal("版权所有 © 本站 保留所有权利", Default.CopyRight());
        }

        [Fact]
        public void InterfaceListReadsPluginAssemblies()
        {
            // The bin folder is rebuilt: the test assembly is copied under two names and an
            // unrelated library under a third. Only Addin.dll is listed, in the form
            // file:type{name}, even though CmsHtml.dll holds the same types.
            string bin = root + "bin/";
            if (Directory.Exists(bin)) Directory.Delete(bin, true);
            Directory.CreateDirectory(bin);
            File.Copy(root + "Program.Tests.dll", bin + "Addin.dll");
            File.Copy(root + "Program.Tests.dll", bin + "CmsHtml.dll");
            File.Copy(root + "Newtonsoft.Json.dll", bin + "Other.dll");
            List<string> list = InterfaceList.readList("Program.Tests.ITestPlugin");
            Assert.Equal(new[] { "Addin.dll:Program.Tests.TestPlugin{示例插件}" }, list);
        }
    }
}
