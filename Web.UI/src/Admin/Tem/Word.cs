/*
 * Maintains the per-model field records (title, type code, and show, search, sort, key, property
 * and default flags) behind each content model, and renders them for the admin pages. The static
 * entry points react to schema changes. SysAutoAdd maps a database column type to a field type
 * code, sets flag defaults from a field-type keyword and saves through AddValue, creating the
 * Sys_Arti_Info and Arti_File system models when first needed, while SysAutoDel removes a field
 * row. The instance methods share one BLL object: AddValue updates or inserts one row, and Add1
 * and Add2 call SetIsBeing and Delete_IsBeing, with Add2 also clearing the model's Word_ cache
 * entry. List compares a table's live columns with the saved field rows to build an editable HTML
 * form, and CreateWordFile exports a model's rows to XML files.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Web.Model.Admin.Tem;
using System.Collections.Generic;
using Web.BLL.Admin.Tem;
using Web.Language;
using Base.DataBase;
using System.IO;
using Base.Log;

namespace Web.UI.Admin.Tem
{
    using Language = Web.Language.Language;

    /// <summary>
    /// Word操作类
    /// </summary>
    public class Word
    {
        /// <summary>
        /// 系统自动删除字段
        /// </summary>
        /// <param name="TableName">模型表</param>
        /// <param name="FieldName">删除的字段</param>
        /// <returns></returns>
        public static bool SysAutoDel(string TableName, string FieldName)
        {
            // The model ID is looked up by table name; if pnumeric rejects it, nothing is looked
            // up or deleted.
            string MdbID = Mdb.GetMdbID(TableName);
            if (Base.Fun.fun.pnumeric(MdbID))
            {
                Web.BLL.Admin.Tem.Word wordBLL = new Web.BLL.Admin.Tem.Word();
                // Read_ID finds the field row by model ID and field name, and its result passes
                // the same pnumeric check before Delete runs, so an unknown field leaves the data
                // unchanged.
                string id = wordBLL.Read_ID(MdbID, FieldName);
                if (Base.Fun.fun.pnumeric(id))
                {
                    wordBLL.Delete(id);
                }
            }
            // Returns false on every path, whether or not a row was deleted.
            return false;
        }
        /// <summary>
        /// 系统自动添加字段
        /// </summary>
        /// <param name="TableName">模型表名</param>
        /// <param name="OldFieldName">原字段</param>
        /// <param name="NewFieldName">新字段</param>
        /// <param name="FieldTitle">字段标题</param>
        public static bool SysAutoAdd(string fieldType, string TableName, string OldFieldName, string NewFieldName, string FieldTitle)
        {
            // IsAdd stays false unless the column is found and AddValue succeeds; the
            // related-model steps further down never change it.
            bool IsAdd = false;
            string MdbID = Mdb.GetMdbID(TableName);
            if (Base.Fun.fun.pnumeric(MdbID))
            {
                // A separate instance is needed because AddValue is an instance method that works
                // through that instance's own WordBLL.
                Word word = new Word();
                Web.BLL.Admin.Tem.Word wordBLL = new Web.BLL.Admin.Tem.Word();
                Web.BLL.Admin.FieldMessage fieldmessage = new Web.BLL.Admin.FieldMessage();
                // OldID is the field row saved under the old column name, if any; it decides below
                // whether a stored row is edited or keyword defaults are applied to a new one.
                string OldID = wordBLL.Read_ID(MdbID, OldFieldName);
                // The live columns of the table come from FieldMessage, and the old name is
                // matched case-insensitively, so Title and title count as the same column. If no
                // column matches, no field row is written at all.
                List<Base.DataBase.Model.Word> wordList = fieldmessage.ReadList(TableName);
                Base.DataBase.Model.Word fm = wordList.Find(f => string.Compare(f.ColName, OldFieldName, true) == 0);
                if (fm != null)
                {
                    // Starts from an empty model that is replaced by the stored row when OldID
                    // passes pnumeric, so an existing row keeps its flags and only the properties
                    // assigned next change.
                    Web.Model.Admin.Tem.Word Model = new Web.Model.Admin.Tem.Word();
                    if (Base.Fun.fun.pnumeric(OldID))
                    {
                        Model = wordBLL.Read(OldID);
                    }
                    Model.Mdbid = MdbID;
                    Model.Title = FieldTitle;
                    // The record takes NewFieldName even though the column metadata fm was found
                    // under OldFieldName.
                    Model.Wordname = NewFieldName;
                    DataWordType dtype = new DataWordType("");
                    // The type code is the integer value of the SqlType result for the column's
                    // type name and scale, stored as text.
                    Model.Type = ((int)dtype.SqlType(fm.TypeName, fm.Xscale)).ToString();
                    // The defaults below apply only when no stored row exists; a renamed existing
                    // field keeps its own Show, Search, Sort, Get, key, property and default
                    // settings.
                    if (!Base.Fun.fun.pnumeric(OldID))
                    {
                        // Every newly recorded field is shown, whatever its keyword.
                        Model.Show = "1";
                        // Search is on for catid, artiid, id, order, posid, isaudit, title and
                        // keyword; any other keyword, including an empty or unknown one, gets 0.
                        if (fieldType.Equals("catid") || fieldType.Equals("artiid") || fieldType.Equals("id") || fieldType.Equals("order") || fieldType.Equals("posid") || fieldType.Equals("isaudit") || fieldType.Equals("title") || fieldType.Equals("keyword"))
                        {
                            Model.Search = "1";
                        }
                        else
                        {
                            Model.Search = "0";
                        }
                        // Sort is on for catid, id, order, posttime, posid, isaudit and datetime.
                        // For example catid ends with Search 1, Sort 1 and Get 1, while title gets
                        // Search 1, Sort 0 and Get 0.
                        if (fieldType.Equals("catid") || fieldType.Equals("id") || fieldType.Equals("order") || fieldType.Equals("posttime") || fieldType.Equals("posid") || fieldType.Equals("isaudit") || fieldType.Equals("datetime"))
                        {
                            Model.Sort = "1";
                        }
                        else
                        {
                            Model.Sort = "0";
                        }
                        // Get is set only for catid and id.
                        if (fieldType.Equals("catid") || fieldType.Equals("id"))
                        {
                            Model.Get = "1";
                        }
                        else
                        {
                            Model.Get = "0";
                        }
                        // The key flag copies the column's ColStat from the database metadata.
                        Model.Iscolstat = fm.ColStat ? "1" : "0";
                        //属性
                        if (fieldType.Equals("title"))
                        {
                            // Codes are 1 for title, 4 for pic and 0 otherwise, the same option
                            // values that List renders in its property select.
                            Model.IsProperty = "1";
                        }
                        else if (fieldType.Equals("pic"))
                        {
                            Model.IsProperty = "4";
                        }
                        else
                        {
                            Model.IsProperty = "0";
                        }
                        // Only isdel, status and isaudit set IsDefault and DefaultValue; for any
                        // other keyword both keep whatever the new model starts with. isdel and
                        // status get scope 2 with value 0, isaudit gets scope 1 with value 1,
                        // matching the option values List offers in its default-condition select.
                        if (fieldType.Equals("isdel") || fieldType.Equals("status"))
                        {
                            Model.IsDefault = "2";
                            Model.DefaultValue = "0";
                        }
                        else if (fieldType.Equals("isaudit"))
                        {
                            Model.IsDefault = "1";
                            Model.DefaultValue = "1";
                        }
                    }
                    // The full-text flag is refreshed from the column metadata for both new and
                    // existing rows.
                    Model.IsFullSearch = fm.IsFulltextindexed ? "1" : "0";
                    //添加字段结束
                    if (word.AddValue(Model))
                    {
                        IsAdd = true;
                    }
                }
            }
            //添加关联模型
            if (fieldType.Equals("classify") || fieldType.Equals("author"))
            {
                // This runs outside the model-ID check, so a classify or author field ensures
                // Sys_Arti_Info exists even when no field row was written.
                Add_Sys_Arti_Info();
            }
            else if (fieldType.Equals("filelist"))
            {
                // Sys_Arti_Info is created first because Add_Arti_File ends by registering a
                // relation from Arti_File to it; each helper returns without work if its model
                // already has an ID.
                Add_Sys_Arti_Info();
                Add_Arti_File();
            }
            return IsAdd;
        }
        /// <summary>
        /// 添加文件关联系统模型
        /// </summary>
        private static void Add_Arti_File()
        {
            // Only runs when no model is registered under Arti_File, so repeated calls create it
            // once.
            string FileMdbID = Mdb.GetMdbID("Arti_File");
            if (!Base.Fun.fun.pnumeric(FileMdbID))
            {
                Mdb Mdbs = new Mdb();
                Word Words = new Word();
                Web.Model.Admin.Tem.Mdb Mdb1 = new Web.Model.Admin.Tem.Mdb();
                // Titles are looked up through Language.getKeyValue with the Chinese text as key,
                // while the short name AF and the connection name SyCms are fixed.
                Mdb1.Title = Language.getKeyValue("内容多文件");
                Mdb1.Mdbname = "Arti_File";
                Mdb1.SqlLink = "SyCms";
                Mdb1.Shortname = "AF";
                Mdb1.IsSetup = "0";
                Mdb1.IsSys = "1";
                // Add receives the model by ref and Mdb1.Id is read afterwards to link every field
                // row; if Add fails, no field rows are written and no relation is added.
                if (Mdbs.Add(ref Mdb1))
                {
                    // One Word1 instance is reused for all twelve rows, and Id is set to an empty
                    // string before each AddValue so every row takes the lookup-then-insert path
                    // instead of updating the row written just before.
                    Web.Model.Admin.Tem.Word Word1 = new Web.Model.Admin.Tem.Word();
                    Word1.Mdbid = Mdb1.Id;

                    Word1.Id = "";
                    Word1.Title = "ID";
                    Word1.Wordname = "ID";
                    Word1.Type = "1";
                    Word1.Show = "1";
                    Word1.Search = "1";
                    Word1.Sort = "1";
                    Word1.Get = "1";
                    Word1.Iscolstat = "1";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    // The result of AddValue is not checked, so one failed field row does not stop
                    // the rest.
                    Words.AddValue(Word1);

                    Word1.Id = "";
                    Word1.Title = Language.getKeyValue("文件地址");
                    Word1.Wordname = "FileUrl";
                    Word1.Type = "2";
                    Word1.Show = "1";
                    Word1.Search = "0";
                    Word1.Sort = "0";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    Word1.Id = "";
                    Word1.Title = Language.getKeyValue("文件名称");
                    Word1.Wordname = "FileName";
                    Word1.Type = "2";
                    Word1.Show = "1";
                    Word1.Search = "0";
                    Word1.Sort = "0";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    // FileName is the only row here with property 1, the code List shows as title.
                    Word1.IsProperty = "1";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    Word1.Id = "";
                    Word1.Title = Language.getKeyValue("文件大小");
                    Word1.Wordname = "FileSize";
                    Word1.Type = "2";
                    Word1.Show = "1";
                    Word1.Search = "0";
                    Word1.Sort = "0";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    Word1.Id = "";
                    Word1.Title = Language.getKeyValue("文件扩展名");
                    Word1.Wordname = "FileExt";
                    Word1.Type = "2";
                    Word1.Show = "1";
                    Word1.Search = "0";
                    Word1.Sort = "0";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    Word1.Id = "";
                    Word1.Title = Language.getKeyValue("其它信息");
                    Word1.Wordname = "FileMess";
                    Word1.Type = "2";
                    Word1.Show = "1";
                    Word1.Search = "0";
                    Word1.Sort = "0";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    // Hits and the rows after it use type code 1 and are sortable; FileType, Type,
                    // ClassID and ArtiID are also marked as search conditions.
                    Word1.Id = "";
                    Word1.Title = Language.getKeyValue("人气");
                    Word1.Wordname = "Hits";
                    Word1.Type = "1";
                    Word1.Show = "1";
                    Word1.Search = "0";
                    Word1.Sort = "1";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    Word1.Id = "";
                    Word1.Title = Language.getKeyValue("排序");
                    Word1.Wordname = "OrderID";
                    Word1.Type = "1";
                    Word1.Show = "1";
                    Word1.Search = "0";
                    Word1.Sort = "1";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    Word1.Id = "";
                    Word1.Title = Language.getKeyValue("文件类型");
                    Word1.Wordname = "FileType";
                    Word1.Type = "1";
                    Word1.Show = "1";
                    Word1.Search = "1";
                    Word1.Sort = "1";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    Word1.Id = "";
                    Word1.Title = Language.getKeyValue("类型(0栏目1专题)");
                    Word1.Wordname = "Type";
                    Word1.Type = "1";
                    Word1.Show = "1";
                    Word1.Search = "1";
                    Word1.Sort = "1";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    Word1.Id = "";
                    Word1.Title = Language.getKeyValue("栏目ID");
                    Word1.Wordname = "ClassID";
                    Word1.Type = "1";
                    Word1.Show = "1";
                    Word1.Search = "1";
                    Word1.Sort = "1";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    Word1.Id = "";
                    Word1.Title = Language.getKeyValue("内容ID");
                    Word1.Wordname = "ArtiID";
                    Word1.Type = "1";
                    Word1.Show = "1";
                    Word1.Search = "1";
                    Word1.Sort = "1";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);
                    // Once all field rows are written, a relation from Arti_File to Sys_Arti_Info
                    // is registered using FileType and ID.
                    Relation.SysAutoAdd("Arti_File", "Sys_Arti_Info", "FileType", "ID");
                }
            }
        }

        /// <summary>
        /// 添加关联系统模型
        /// </summary>
        private static void Add_Sys_Arti_Info()
        {
            // Same once-only pattern as Add_Arti_File, here for the Sys_Arti_Info model with short
            // name SAI and eight field rows.
            string FileMdbID = Mdb.GetMdbID("Sys_Arti_Info");
            if (!Base.Fun.fun.pnumeric(FileMdbID))
            {
                Word Words = new Word();
                Mdb Mdbs = new Mdb();
                Web.Model.Admin.Tem.Mdb Mdb1 = new Web.Model.Admin.Tem.Mdb();
                Mdb1.Title = Language.getKeyValue("内容选项");
                Mdb1.Mdbname = "Sys_Arti_Info";
                Mdb1.SqlLink = "SyCms";
                Mdb1.Shortname = "SAI";
                Mdb1.IsSetup = "0";
                Mdb1.IsSys = "1";
                if (Mdbs.Add(ref Mdb1))
                {
                    // Unlike Add_Arti_File, Id is never assigned here, so each AddValue call sees
                    // either the value the model starts with or the empty string AddValue itself
                    // leaves on this instance.
                    Web.Model.Admin.Tem.Word Word1 = new Web.Model.Admin.Tem.Word();
                    Word1.Mdbid = Mdb1.Id;

                    Word1.Title = "ID";
                    Word1.Wordname = "ID";
                    Word1.Type = "1";
                    Word1.Show = "1";
                    Word1.Search = "1";
                    Word1.Sort = "1";
                    Word1.Get = "1";
                    Word1.Iscolstat = "1";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    Word1.Title = Language.getKeyValue("字段类型");
                    Word1.Wordname = "FieldType";
                    Word1.Type = "2";
                    Word1.Show = "1";
                    Word1.Search = "1";
                    Word1.Sort = "0";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    Word1.Title = Language.getKeyValue("地址");
                    Word1.Wordname = "Url";
                    Word1.Type = "2";
                    Word1.Show = "1";
                    Word1.Search = "0";
                    Word1.Sort = "0";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    Word1.Title = Language.getKeyValue("标题");
                    Word1.Wordname = "Title";
                    Word1.Type = "2";
                    Word1.Show = "1";
                    Word1.Search = "1";
                    Word1.Sort = "0";
                    Word1.Get = "1";
                    Word1.Iscolstat = "0";
                    // Title is the row here with property 1 and Get 1.
                    Word1.IsProperty = "1";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    Word1.Title = Language.getKeyValue("排序");
                    Word1.Wordname = "Orders";
                    Word1.Type = "1";
                    Word1.Show = "1";
                    Word1.Search = "0";
                    Word1.Sort = "1";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    Word1.Title = Language.getKeyValue("数量");
                    Word1.Wordname = "Num";
                    Word1.Type = "1";
                    Word1.Show = "1";
                    Word1.Search = "0";
                    Word1.Sort = "1";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    Word1.Title = Language.getKeyValue("类型(0栏目1专题)");
                    Word1.Wordname = "Type";
                    Word1.Type = "1";
                    Word1.Show = "1";
                    Word1.Search = "1";
                    Word1.Sort = "1";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);

                    Word1.Title = Language.getKeyValue("栏目ID");
                    Word1.Wordname = "ClassID";
                    Word1.Type = "1";
                    Word1.Show = "1";
                    Word1.Search = "1";
                    Word1.Sort = "1";
                    Word1.Get = "0";
                    Word1.Iscolstat = "0";
                    Word1.IsProperty = "0";
                    Word1.IsFullSearch = "0";
                    Words.AddValue(Word1);
                }
            }
        }

        #region 变量

        /// <summary>
        /// Each Word instance owns one BLL object that all instance methods share; the static
        /// methods create their own.
        /// </summary>
        Web.BLL.Admin.Tem.Word WordBLL = new Web.BLL.Admin.Tem.Word();
        #endregion

        /// <summary>
        /// 插入数据库 正在设置
        /// </summary>
        /// <param name="Mdbid">模型ID</param>
        /// <returns></returns>
        public bool Add1(string Mdbid)
        {
            // Only calls SetIsBeing for the model; the result is true in every case.
            WordBLL.SetIsBeing(Mdbid);
            return true;
        }
        /// <summary>
        /// 返回model
        /// </summary>
        /// <param name="id">word</param>
        /// <returns></returns>
        public Web.Model.Admin.Tem.Word View(string id)
        {
            // Returns whatever the BLL Read gives for the id, with no null check here.
            return WordBLL.Read(id);
        }
        /// <summary>
        /// 插入数据库
        /// </summary>
        /// <param name="WordModel">字段信息</param>
        /// <returns></returns>
        public bool AddValue(Web.Model.Admin.Tem.Word WordModel)
        {
            // Add starts true and is cleared when the update affects no rows or the insert returns
            // an Id that pnumeric rejects.
            bool Add = true;
            if (!Base.Fun.fun.pnumeric(WordModel.Id))
            {
                // Without a usable Id, the Read overload that takes a model is asked for the
                // matching stored row, and that row's Id then decides between update and insert.
                // From here on WordModel may refer to a different object than the caller passed.
                WordModel = WordBLL.Read(WordModel);
            }
            if (Base.Fun.fun.pnumeric(WordModel.Id))
            {
                // An update count of 0 counts as failure; success writes a Modify log entry
                // against the prefixed Tem_Mdb_Word table name.
                if (WordBLL.Update(WordModel) == 0)
                {
                    Add = false;
                }
                else
                {
                    Base.Log.Log.Add(Log.Operation.Modify, TablePrefix.GetTableName("Tem_Mdb_Word"));
                }
            }
            else
            {
                // The Id of the model that Insert returns must pass pnumeric for the add to count;
                // success writes an Add log entry.
                if (!Base.Fun.fun.pnumeric(WordBLL.Insert(WordModel).Id))
                {
                    Add = false;
                }
                else
                {
                    Base.Log.Log.Add(Log.Operation.Add, TablePrefix.GetTableName("Tem_Mdb_Word"));
                }
            }
            // Clearing Id lets a caller reuse its model for the next field, but it reaches the
            // caller's object only when WordModel still points to it, that is when the Id was
            // already usable or Read returned the same instance.
            WordModel.Id = "";
            return Add;
        }
        /// <summary>
        /// 插入数据库 设置完成
        /// </summary>
        /// <param name="Mdbid">模型ID</param>
        /// <returns></returns>
        public bool Add2(string Mdbid)
        {
            // Calls Delete_IsBeing and then clears the cache entry named Word_ plus the model ID,
            // for example Word_7 for model 7, the same key CreateWordFile clears.
            WordBLL.Delete_IsBeing(Mdbid);
            Base.Cache.Cache fc = new Base.Cache.Cache();
            fc.clear("Word_" + Mdbid);
            fc.Dispose();
            return true;
        }

        /// <summary>
        ///选择调用显示标签 
        /// </summary>
        /// <param name="mdbid"></param>
        /// <returns></returns>
        public string ShowWordList(string mdbid)
        {
            // Builds one option per stored field of the model; an empty list yields an empty
            // string.
            StringBuilder htmlStr = new StringBuilder();
            List<Web.Model.Admin.Tem.Word> wordList = WordBLL.ReadList(mdbid);
            foreach (Web.Model.Admin.Tem.Word Model in wordList)
            {
                // The option value packs Id and Type with ||| between them, so Id 12 with Type 2
                // gives 12|||2; only the title is HTML-encoded.
                htmlStr.Append("<option value=\"" + Model.Id + "|||" + Model.Type + "\">[" + DataWordType.GetDataWordTypeName(Model.Type) + "]" + HttpUtility.HtmlEncode(Model.Title) + "</option>");
            }
            return htmlStr.ToString();
        }
        /// <summary>
        /// 查看 title
        /// </summary>
        /// <param name="id">word</param>
        /// <returns></returns>
        public string ViewTitle(string id)
        {
            // Returns an empty string when no row is found for the id.
            string str = "";
            Web.Model.Admin.Tem.Word WordModel = WordBLL.Read(id);
            if (WordModel != null)
            {
                 str=WordModel.Title;
            }
            return str;
        }

        /// <summary>
        /// Same as ViewTitle but returns the stored Wordname, or an empty string when the row is
        /// missing.
        /// </summary>
        public string ViewName(string id)
        {
            string str = "";
            Web.Model.Admin.Tem.Word WordModel = WordBLL.Read(id);
            if (WordModel != null)
            {
                str = WordModel.Wordname;
            }
            return str;
        }
        /// <summary>
        /// 通过模型ID显示字段信息
        /// </summary>
        /// <param name="mdbid">模型ID</param>
        public string List(string mdbid)
        {
            // Returns an empty string when the model is not found or its table has no columns.
            StringBuilder htmlStr = new StringBuilder();
            Mdb mdbBLL = new Mdb();
            Web.Model.Admin.Tem.Mdb Mdb1 = mdbBLL.View(mdbid);
            if (Mdb1 != null)
            {
                Web.BLL.Admin.FieldMessage fmBLL = new Web.BLL.Admin.FieldMessage();
                // Live columns are read from the model's table over its own SqlLink, and saved
                // rows come from WordBLL; the output follows the column order, not the saved
                // order.
                List<Base.DataBase.Model.Word> fieldList = fmBLL.ReadList(Mdb1.Mdbname, Mdb1.SqlLink);
                List<Web.Model.Admin.Tem.Word> wordList = WordBLL.ReadList(mdbid);

                int FieldCont = fieldList.Count;
                if (FieldCont > 0)
                {
                    string Stat;
                    // RowsCount tells the form handler how many numbered groups follow; every
                    // input name below ends in _i, with i running from 0 to RowsCount minus 1.
                    htmlStr.Append("<input type=\"hidden\" value=\"" + FieldCont + "\" name=\"RowsCount\" />");
                    string IsFullSearch = "0";
                    String tbType;
                    int i = 0;
                    // The type code tbType is recomputed from the live column on every render,
                    // using the model's SqlLink.
                    DataWordType DWType = new DataWordType(Mdb1.SqlLink);
                    foreach (Base.DataBase.Model.Word fm in fieldList)
                    {
                        #region 确定是否已添加

                        // A column counts as saved only if a row has exactly the same Wordname;
                        // this match is case-sensitive, unlike the lookup in SysAutoAdd.
                        Web.Model.Admin.Tem.Word wordModel = wordList.Find(w => w.Wordname == fm.ColName);

                        #endregion
                        // IsFullSearch is reassigned for each column, so no value carries over
                        // from the previous one.
                        if (fm.IsFulltextindexed)
                        {
                            IsFullSearch = "1";
                        }
                        else
                        {
                            IsFullSearch = "0";
                        }

                        tbType = ((int)DWType.SqlType(fm.TypeName, fm.Xscale)).ToString();
                        // Stat starts as the column's description in the database, HTML-encoded
                        // like the titles below.
                        Stat = HttpUtility.HtmlEncode(fmBLL.ReadDataDescription(Mdb1.Mdbname, fm.ColName, Mdb1.SqlLink));

                        // Saved columns get the true icon and prefilled controls; unsaved ones,
                        // further down, get the false icon and empty controls.
                        if (wordModel != null)
                        {
                            // An empty database description falls back to the saved title. When
                            // both exist and differ, the description is shown in red, for example
                            // description Name against saved title Full name; equal text is shown
                            // plain.
                            if (Stat.Length == 0)
                            {
                                Stat = HttpUtility.HtmlEncode(wordModel.Title);
                            }
                            else if (!Stat.Equals(HttpUtility.HtmlEncode(wordModel.Title)))
                            {
                                Stat = "<font color=red>" + Stat + "</font>";
                            }
                            // IsSetup equal to 0 renders the full editor with two rows per column;
                            // any other value renders only title, type, key flag and name, with no
                            // Show, Search, Sort, Property, IsDefault or IsFullSearch inputs.
                            if (Mdb1.IsSetup.Equals("0"))
                            {
                                // The key flag posted in colstat_i is 1 when either the saved row
                                // or the live column marks a key. Sort is disabled for type codes
                                // 4 and 7, and since disabled or unticked checkboxes are not
                                // submitted, Show_i, Search_i and Sort_i arrive only as 1 when
                                // ticked.
                                htmlStr.Append("<tr><td rowspan=\"2\">" + (i + 1) + "<br><img src=\"images/icon/true.png\"></td><td align=\"left\" colspan=\"2\">" + Language.getKeyValue("字段说明") + "：<input type=\"text\" value=\"" + HttpUtility.HtmlEncode(wordModel.Title) + "\" name=\"Title_" + i + "\" />&nbsp;&nbsp;" + Language.getKeyValue("类型") + "：<input type=\"hidden\" value=\"" + tbType + "\" name=\"Type_" + i + "\" />" + DataWordType.GetDataWordTypeName(tbType) + "&nbsp;&nbsp;<input type=\"hidden\" name=\"colstat_" + i + "\" value=\"" + ((wordModel.Iscolstat.Equals("1") || fm.ColStat) ? "1" : "0") + "\"/>" + ((wordModel.Iscolstat.Equals("1") || fm.ColStat) ? "<font color=red>" + Language.getKeyValue("主键") + "</font>" : "") + "&nbsp;&nbsp;" + Language.getKeyValue("字段名称") + "：" + fm.ColName + "&nbsp;&nbsp;" + (IsFullSearch.Equals("1") ? "<font color=blue>" + Language.getKeyValue("全文检索字段") + "</font>" : Language.getKeyValue("非全文检索字段")) + "<input type=\"hidden\" value=\"" + IsFullSearch + "\" name=\"IsFullSearch_" + i + "\"></td></tr>"
                               + "<tr><td align=\"left\">" + Language.getKeyValue("字段说明") + "：<input type=\"hidden\" value=\"" + wordModel.Wordname + "\" name=\"WordName_" + i + "\">" + Stat + "</td>"
                               + "<td align=\"left\">" + Language.getKeyValue("显示") + "：<input type=\"checkbox\" name=\"Show_" + i + "\" " + (wordModel.Show.Equals("1") ? "checked" : "") + " value=\"1\" />&nbsp;&nbsp;&nbsp;条件：<input type=\"checkbox\" " + (wordModel.Search.Equals("1") ? "checked" : "") + " name=\"Search_" + i + "\" value=\"1\" />&nbsp;&nbsp;&nbsp;" + Language.getKeyValue("排序") + "：<input type=\"checkbox\" name=\"Sort_" + i + "\" " + ((tbType.Equals("4") || tbType.Equals("7")) ? " disabled=\"disabled\"" : (wordModel.Sort.Equals("1") ? "checked" : "")) + " value=\"1\" />&nbsp;&nbsp;&nbsp;" + Language.getKeyValue("属性") + "：<select name=\"Property_" + i + "\"><option " + (wordModel.IsProperty.Equals("0") ? "selected" : "") + " value=\"0\" >" + Language.getKeyValue("其它") + "</option><option " + (wordModel.IsProperty.Equals("1") ? "selected" : "") + " value=\"1\" >" + Language.getKeyValue("标题") + "</option><option " + (wordModel.IsProperty.Equals("2") ? "selected" : "") + " value=\"2\" >" + Language.getKeyValue("内容") + "</option><option " + (wordModel.IsProperty.Equals("3") ? "selected" : "") + " value=\"3\" >" + Language.getKeyValue("摘要") + "</option><option " + (wordModel.IsProperty.Equals("4") ? "selected" : "") + " value=\"4\" >" + Language.getKeyValue("图片") + "</option></select>");
                                // Default-condition controls appear only for non-key columns with
                                // type code 1, 5 or 6, preselected from the saved IsDefault
                                // through isSelected.
                                if (!wordModel.Iscolstat.Equals("1") && !fm.ColStat)
                                {
                                    if (tbType.Equals("1") || tbType.Equals("5") || tbType.Equals("6"))
                                    {
                                        htmlStr.Append("&nbsp;&nbsp;&nbsp;<select name=\"IsDefault_" + i + "\"><option value=\"0\"" + Base.Fun.fun.isSelected(wordModel.IsDefault, "0") + ">" + Language.getKeyValue("选择默认条件范围") + "</option><option value=\"1\"" + Base.Fun.fun.isSelected(wordModel.IsDefault, "1") + ">" + Language.getKeyValue("前台条件") + "</option><option value=\"2\"" + Base.Fun.fun.isSelected(wordModel.IsDefault, "2") + ">" + Language.getKeyValue("预览及前台条件") + "</option></select>&nbsp;" + Language.getKeyValue("值") + "：<input type=\"text\" name=\"DefaultValue_" + i + "\" value=\"" + HttpUtility.HtmlEncode(wordModel.DefaultValue) + "\" size=\"4\" />");
                                    }
                                }
                                htmlStr.Append("</td></tr>");
                                htmlStr.Append("<tr style=\"height:1px;font-size:0px;\"><td colspan=\"3\" style=\"height:1px;font-size:0px;border:0px;padding:0px;\"><hr/></td></tr>");
                            }
                            else
                            {
                                // This mode writes the saved type into Type_i instead of the
                                // recomputed tbType, so the form shows the stored type code.
                                htmlStr.Append("<tr><td>" + (i + 1) + "<br><img src=\"images/icon/true.png\"></td><td align=\"left\" colspan=\"2\">" + Language.getKeyValue("字段说明") + "：<input type=\"text\" value=\"" + HttpUtility.HtmlEncode(wordModel.Title) + "\" name=\"Title_" + i + "\" />&nbsp;&nbsp;" + Language.getKeyValue("类型") + "：<input type=\"hidden\" value=\"" + wordModel.Type + "\" name=\"Type_" + i + "\" />" + DataWordType.GetDataWordTypeName(wordModel.Type) + "&nbsp;&nbsp;<input type=\"hidden\" name=\"colstat_" + i + "\" value=\"" + ((wordModel.Iscolstat.Equals("1") || fm.ColStat) ? "1" : "0") + "\"/>" + ((wordModel.Iscolstat.Equals("1") || fm.ColStat) ? "<font color=red>" + Language.getKeyValue("主键") + "</font>" : "") + "&nbsp;&nbsp;" + Language.getKeyValue("字段名称") + "：" + fm.ColName + "<input type=\"hidden\" value=\"" + wordModel.Wordname + "\" name=\"WordName_" + i + "\"></td></tr>");
                                htmlStr.Append("<tr style=\"height:1px;font-size:0px;\"><td colspan=\"2\" style=\"height:1px;font-size:0px;border:0px;padding:0px;\"><hr/></td></tr>");
                            }
                        }
                        else
                        {
                            // Without a database description, an unsaved column is titled by its
                            // HTML-encoded column name.
                            if (Stat.Length == 0)
                            {
                                Stat = HttpUtility.HtmlEncode(fm.ColName);
                            }
                            if (Mdb1.IsSetup.Equals("0"))
                            {
                                // Unsaved columns start with Show, Search and Sort unticked and
                                // property 0 selected; the key flag comes only from the live
                                // column.
                                htmlStr.Append("<tr><td rowspan=\"2\">" + (i + 1) + "<br><img src=\"images/icon/false.png\"></td><td align=\"left\" colspan=\"2\">" + Language.getKeyValue("字段说明") + "：<input type=\"text\" value=\"" + Stat + "\" name=\"Title_" + i + "\" />&nbsp;&nbsp;" + Language.getKeyValue("类型") + "：<input type=\"hidden\" value=\"" + tbType + "\" name=\"Type_" + i + "\" />" + DataWordType.GetDataWordTypeName(tbType) + "&nbsp;&nbsp;<input type=\"hidden\" name=\"colstat_" + i + "\" value=\"" + (fm.ColStat ? "1" : "0") + "\"/>" + (fm.ColStat ? "<font color=red>" + Language.getKeyValue("主键") + "</font>" : "") + "&nbsp;&nbsp;" + Language.getKeyValue("字段名称") + "：" + fm.ColName + "&nbsp;&nbsp;" + (IsFullSearch.Equals("1") ? "<font color=blue>" + Language.getKeyValue("全文检索字段") + "</font>" : Language.getKeyValue("非全文检索字段")) + "<input type=\"hidden\" value=\"" + IsFullSearch + "\" name=\"IsFullSearch_" + i + "\"></td></tr>"
                                + "<tr><td align=\"left\">" + Language.getKeyValue("字段说明") + "：<input type=\"hidden\" value=\"" + fm.ColName + "\" name=\"WordName_" + i + "\">" + Stat + "</td><td align=\"left\">" + Language.getKeyValue("显示") + "：<input type=\"checkbox\" name=\"Show_" + i + "\" value=\"1\" />&nbsp;&nbsp;&nbsp;" + Language.getKeyValue("条件") + "：<input type=\"checkbox\" name=\"Search_" + i + "\" value=\"1\" />&nbsp;&nbsp;&nbsp;" + Language.getKeyValue("排序") + "：<input type=\"checkbox\" name=\"Sort_" + i + "\"" + ((tbType.Equals("4") || tbType.Equals("7")) ? " disabled=\"disabled\"" : "") + " value=\"1\" />&nbsp;&nbsp;&nbsp;" + Language.getKeyValue("属性") + "：<select name=\"Property_" + i + "\"><option selected value=\"0\" >" + Language.getKeyValue("其它") + "</option><option value=\"1\" >" + Language.getKeyValue("标题") + "</option><option value=\"2\">" + Language.getKeyValue("内容") + "</option><option value=\"3\">" + Language.getKeyValue("摘要") + "</option><option value=\"4\">" + Language.getKeyValue("图片") + "</option></select>");
                                if (!fm.ColStat)
                                {
                                    if (tbType.Equals("1") || tbType.Equals("5") || tbType.Equals("6"))
                                    {
                                        // Same type-code rule as for saved columns, with no scope
                                        // preselected and an empty value.
                                        htmlStr.Append("&nbsp;&nbsp;&nbsp;<select name=\"IsDefault_" + i + "\"><option value=\"0\">" + Language.getKeyValue("选择默认条件范围") + "</option><option value=\"1\">" + Language.getKeyValue("前台条件") + "</option><option value=\"2\">" + Language.getKeyValue("预览及前台条件") + "</option></select>&nbsp;" + Language.getKeyValue("值") + "：<input type=\"text\" name=\"DefaultValue_" + i + "\" value=\"\" size=\"4\" />");
                                    }
                                }
                                htmlStr.Append("</td></tr>");
                                htmlStr.Append("<tr style=\"height:2px;font-size:0px;\"><td colspan=\"3\" style=\"height:2px;font-size:0px;\"><hr></td></tr>");
                            }
                            else
                            {
                                // Here the type comes from tbType because there is no saved row to
                                // read it from.
                                htmlStr.Append("<tr><td>" + (i + 1) + "<br><img src=\"images/icon/false.png\"></td><td align=\"left\" colspan=\"2\">" + Language.getKeyValue("字段说明") + "：<input type=\"text\" value=\"" + Stat + "\" name=\"Title_" + i + "\" />&nbsp;&nbsp;" + Language.getKeyValue("类型") + "：<input type=\"hidden\" value=\"" + tbType + "\" name=\"Type_" + i + "\" />" + DataWordType.GetDataWordTypeName(tbType) + "&nbsp;&nbsp;<input type=\"hidden\" name=\"colstat_" + i + "\" value=\"" + (fm.ColStat ? "1" : "0") + "\"/>" + (fm.ColStat ? "<font color=red>" + Language.getKeyValue("主键") + "</font>" : "") + "&nbsp;&nbsp;" + Language.getKeyValue("字段名称") + "：" + fm.ColName + "<input type=\"hidden\" value=\"" + fm.ColName + "\" name=\"WordName_" + i + "\"></td></tr>");
                                htmlStr.Append("<tr style=\"height:1px;font-size:0px;\"><td colspan=\"3\" style=\"height:1px;font-size:0px;border:0px;padding:0px;\"><hr/></td></tr>");
                            }
                        }
                        // i advances once per column in every branch, keeping the _i suffixes
                        // contiguous and in step with RowsCount.
                        i++;
                    }
                }
            }
            return htmlStr.ToString();
        }
        /// <summary>
        /// 根据Name得到ID
        /// </summary>
        /// <param name="MdbID"></param>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        public static string GetID(string MdbID, string FieldName)
        {
            // Static helper for callers without an instance; returns Read_ID's result unchanged.
            Web.BLL.Admin.Tem.Word bll = new Web.BLL.Admin.Tem.Word();
            return bll.Read_ID(MdbID, FieldName);
        }

        public static void CreateWordFile(string path, string MdbId)
        {
            Web.BLL.Admin.Tem.Word wordBLL = new Web.BLL.Admin.Tem.Word();
            // All field rows of the model are read as a DataTable, renamed so the exported XML
            // uses Tem_Mdb_Word as its table name.
            DataTable dt = wordBLL.ReadListALL_DataTable(MdbId);
            dt.TableName = "Tem_Mdb_Word";
            // Schema and data go to two files under Template/System/DataBase in the given path,
            // for example Word_7_Schema.yq and Word_7.yq for model 7; the schema file keeps the
            // column types needed to read the data back.
            dt.WriteXmlSchema(Base.IO.Dir.Combine(path, "Template/System/DataBase/Word_" + MdbId + "_Schema.yq"));
            dt.WriteXml(Base.IO.Dir.Combine(path, "Template/System/DataBase/Word_" + MdbId + ".yq"));
            dt.Dispose();
            // After writing, createfile is called for both files with the same relative paths
            // given a leading slash.
            File.createfile(0, path, "/Template/System/DataBase/Word_" + MdbId + "_Schema.yq");
            File.createfile(0, path, "/Template/System/DataBase/Word_" + MdbId + ".yq");
            // Once the export is done, clears the same Word_ cache key as Add2.
            Base.Cache.Cache fc = new Base.Cache.Cache();
            fc.clear("Word_" + MdbId);
            fc.Dispose();
        }
    }
}
