/*
 * Generates static content pages. CreateContent finds the content template and URL pattern of a
 * category or special section, builds one query on the model's table for the chosen range of rows,
 * and passes each row's columns as variables to CreatePage. CreatePage loads the template named in
 * the setting plus its extra files, renders each through the shared Html object, and can log every
 * address to a progress file. UrlDoMain turns absolute URLs into site-relative ones for file
 * naming.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Base.Conn;
using Base.Fun;

namespace Web.UI.Admin
{
    /// <summary>
    /// 内容页生成
    /// </summary>
    public class Arti
    {
        /// <summary>
        /// 去掉地址前的 http://域名、https://域名 或 //域名
        /// </summary>
        public static string UrlDoMain(string Url, string DoMain)
        {
            if (string.IsNullOrEmpty(Url) || string.IsNullOrEmpty(DoMain))
                return Url;
            foreach (string head in new string[] { "http://", "https://", "//" })
            {
                if (Url.StartsWith(head + DoMain, global::System.StringComparison.OrdinalIgnoreCase))
                    return Url.Substring((head + DoMain).Length);
            }
            return Url;
        }
        /// <summary>
        /// 按模板设置（List="模板ID"）生成一个页面及模板的附带文件，地址写入进度文件
        /// </summary>
        internal static void CreatePage(CmsHtml.Html html, string TemSetting, string Url, string Domain, string FileName, string Querystring, Dictionary<string, string> AppVarList, string ResponseFileName)
        {
            string TemID = Regxp.RegExpValue(TemSetting, "List");
            // Nothing is generated unless the setting names a numeric template ID and a URL is
            // given.
            if (!fun.pnumeric(TemID) || string.IsNullOrEmpty(Url))
                return;
            Database db = new Database();
            List<Web.Model.Admin.Tem.Tem> tem = db.GetModelList<Web.Model.Admin.Tem.Tem>("select * from [Tem] where [Id]=@Id", db.CreateParameter("@Id", TemID));
            db.Dispose();
            if (tem.Count == 0)
                return;
            string PageUrl = UrlDoMain(Url, Domain);
            List<Web.Model.Admin.Tem.List> pages = Tem.List.TemList(TemID);
            // The main template goes first with an empty FileName, so it is written to the page's
            // own address. The extra files follow, at addresses built from their file names.
            pages.Insert(0, new Web.Model.Admin.Tem.List { Html = tem[0].Html });
            foreach (Web.Model.Admin.Tem.List page in pages)
            {
                string address = page.FileName.Length > 0 ? Tem.List.TemUrl(PageUrl, page.FileName) : PageUrl;
                html.TemContent = page.Html;
                // An address ending in "/" is written as index.html. For example, FileName "out"
                // and address "/news/1/" give "out/news/1/index.html".
                html.FileName = (FileName.Length > 0 ? FileName.TrimEnd('/', '\\') + "/" : "") + address.TrimStart('/') + (address.EndsWith("/") ? "index.html" : "");
                html.SetQuerystring = Querystring;
                html.SetAppVarList = AppVarList;
                // Each per-page setting is assigned anew on every pass, because one Html object
                // renders all the pages.
                html.IsDemo = 0;
                html.CreateHtml();
                // Each generated address is appended as its own line, so the progress file grows
                // as pages are written.
                if (!string.IsNullOrEmpty(ResponseFileName))
                    global::System.IO.File.AppendAllText(ResponseFileName, address + global::System.Environment.NewLine);
            }
        }
        /// <summary>
        /// 生成栏目（ClassType 0）或专题下的内容页。ContentType：1 最新args[0]条，2 按添加时间，3 按ID范围，4 单篇，其它全部
        /// </summary>
        public static void CreateContent(CmsHtml.Html html, string ResponseFileName, string ClassID, string DoMainID, string Domain, string FileName, string ModelID, string ContentType, string[] args, string ClassType, int Index, int Total)
        {
            string Content_Tem, Content_Url, field;
            // ClassType "0" means a category, whose rows are filtered by [ClassID]. Any other
            // value means a special section, filtered by [SpecialID].
            if (ClassType.Equals("0"))
            {
                Web.Model.Admin.Category model = Category.Read(ClassID);
                Content_Tem = model.Content_Tem;
                Content_Url = model.Content_Url;
                field = "[ClassID]";
            }
            else
            {
                Web.Model.Admin.Special model = new Web.Model.Admin.Special();
                new Special().ViewOne(ref model, ClassID);
                Content_Tem = model.Content_Tem;
                Content_Url = model.Content_Url;
                field = "[SpecialID]";
            }
            Database db = new Database();
            object TableName = db.GetValue("select [TableName] from [Model] where [ModelID]=@ModelID", db.CreateParameter("@ModelID", ModelID));
            // Without a table name for the model there is nothing to query, so the connection is
            // released and no page is made.
            if (TableName == null || TableName.ToString().Length == 0)
            {
                db.Dispose();
                return;
            }
            string sql = "select * from [" + TableName + "] where " + field + "=@ClassID";
            List<DbParameter> ps = new List<DbParameter> { db.CreateParameter("@ClassID", ClassID) };
            switch (ContentType)
            {
                case "1":
                    // sql.Substring(6) drops the leading "select", so with args[0] "10" this gives
                    // "select top 10 * from [T] where ... order by [ID] desc". SelectTop turns
                    // that into LIMIT form on the other databases. A non-numeric args[0] makes
                    // int.Parse throw.
                    sql = Base.DataBase.Difference.SelectTop(db.GetSQL(), "select top " + int.Parse(args[0]) + sql.Substring(6) + " order by [ID] desc");
                    break;
                case "2":
                    sql += " and [AddTime]>=@Arg1 and [AddTime]<=@Arg2";
                    // Both bounds are inclusive, and args must hold two parseable dates, otherwise
                    // DateTime.Parse throws before the query runs.
                    ps.Add(db.CreateParameter("@Arg1", global::System.DateTime.Parse(args[0])));
                    ps.Add(db.CreateParameter("@Arg2", global::System.DateTime.Parse(args[1])));
                    break;
                case "3":
                    sql += " and [ID]>=@Arg1 and [ID]<=@Arg2";
                    ps.Add(db.CreateParameter("@Arg1", args[0]));
                    ps.Add(db.CreateParameter("@Arg2", args[1]));
                    break;
                case "4":
                    sql += " and [ID]=@Arg1";
                    ps.Add(db.CreateParameter("@Arg1", args[0]));
                    break;
            }
            DataTable dt = db.GetData(sql, ps.ToArray());
            db.Dispose();
            // The connection is already released here because all rows are buffered in the
            // DataTable.
            foreach (DataRow row in dt.Rows)
            {
                Dictionary<string, string> vars = new Dictionary<string, string>();
                foreach (DataColumn col in dt.Columns)
                    vars[col.ColumnName] = row[col].ToString();
                string ID = row["ID"].ToString();
                // [SystemCreateID] in the URL pattern becomes ClassID_ID, so class 3 and row 17
                // give "3_17". The query string tells the template which row it renders and
                // whether it belongs to a category.
                CreatePage(html, Content_Tem, Content_Url.Replace("[SystemCreateID]", ClassID + "_" + ID), Domain, FileName, "ClassID=" + ClassID + "&ID=" + ID + "&IsCategory=" + (ClassType.Equals("0") ? "1" : "0"), vars, ResponseFileName);
            }
            dt.Dispose();
        }
    }
}
