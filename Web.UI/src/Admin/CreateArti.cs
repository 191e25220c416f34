/*
 * Drives static HTML generation for the admin area from a query string. ActionName reads the
 * action parameter and returns a localized label, and sets Type and an HTML list of the affected
 * category or special IDs by reference. Create accepts either a query string or a JSON object,
 * turns JSON into &key=value pairs, and chooses the target from action. It checks the IDs and
 * hands the work to Category, Special or Arti, sharing one CmsHtml.Html instance that is disposed
 * at the end. Category and special builds also report to AutoTask.HtmlCreateHtml with 0 or 1 and
 * the ID list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Text;
using System.Web.UI;
using Base.Fun;
using Web.Language;


namespace Web.UI.Admin
{
    public class CreateArti
    {

        /// <summary>
        /// Type and IDString are outputs. IDString is reset first, so an unknown action returns its
        /// raw value as Name, with IDString empty and Type left as the caller set it.
        /// </summary>
        public static String ActionName(String FileContent, ref String Type, ref String IDString)
        { 
        
            IDString="";
            String Name = fun.GetRequest("action", FileContent);


            switch (Name)
            {
                case "class":
                    Type="0";
                    Name = Web.Language.Language.getKeyValue("生成栏目");
                    IDString = ReadCateName(Type, fun.GetRequest("classid", FileContent)); 
                    break;
                case "special":
                    Type = "1";
                    Name = Web.Language.Language.getKeyValue("生成专题");
                    IDString = ReadCateName(Type, fun.GetRequest("specialid", FileContent)); 
                    break;
                case "content":
                    Type = "0";
                    Name = Web.Language.Language.getKeyValue("生成栏目下全部内容");
                    IDString = ReadCateName(Type, fun.GetRequest("classid", FileContent)); 
                    break;
                case "specialcontent":
                    Type = "1";
                    Name = Web.Language.Language.getKeyValue("生成专题下栏目及内容");
                    IDString = ReadCateName(Type, fun.GetRequest("specialid", FileContent)); 
                    break;
                // Unlike the other cases, Type is taken from the ClassType parameter, and only the
                // single ID is shown, HTML-encoded, instead of a list of names.
                case "contentone":
                    IDString = "ID：" + HttpUtility.HtmlEncode(fun.GetRequest("id", FileContent));
                    Type = fun.GetRequest("ClassType", FileContent);
                    Name = Web.Language.Language.getKeyValue("生成单篇");
                    break;
            }

            return Name;
        }

        /// <summary>
        /// Type "0" looks each ID up as a category and any other Type as a special. For Type "0"
        /// and "4,9" the result is
        /// &lt;ol&gt;&lt;li&gt;[4]name&lt;/li&gt;&lt;li&gt;[9]name&lt;/li&gt;&lt;/ol&gt;, where
        /// each name is the lookup result.
        /// </summary>
        private static String ReadCateName(String Type, String ClassID)
        {
            StringBuilder Response=new StringBuilder();
            string[] Arr = ClassID.Split(',');
            if (Arr.Length > 0)
            {
                Response.Append("<ol>");

                foreach (string id in Arr)
                {
                    if (Type.Equals("0"))
                    {
                        // Only the ID is HTML-encoded; the looked-up name is appended exactly as
                        // it is returned.
                        Response.Append("<li>[" + HttpUtility.HtmlEncode(id) + "]" + Web.UI.Admin.Category.GetClassName(id) + "</li>");
                    }
                    else
                    { 
                        Response.Append("<li>[" + HttpUtility.HtmlEncode(id) + "]" + Web.UI.Admin.Special.GetSpecialName(id) + "</li>");
                    }
                }
                Response.Append("</ol>");
            }

            return Response.ToString();
        }



        /// <summary>
        /// ResponseFileName is passed through to every builder. Path, when not empty, goes to
        /// CmsHtml.Html and to the error log.
        /// </summary>
        public static void Create(String QueryString, String ResponseFileName,String Path)
        {

            // A value wrapped in braces is treated as JSON. For example,
            // {"action":"class","Classid":"5"} becomes "&action=class&Classid=5", which
            // fun.GetRequest then reads like any query string.
            if (QueryString.StartsWith("{") && QueryString.EndsWith("}"))
            {
                Dictionary<String, Object> pairs = JsonHelper.JsonToDictionary(QueryString);
                QueryString = "";
                foreach (String key in pairs.Keys)
                {
                    QueryString = QueryString + "&" + key + "=" + pairs[key];
                }
            }



            CmsHtml.Html createhtml;
             
            // Parameters are read once here. ModelID and ParDomainID are used only by contentone,
            // which looks them up when they are absent.
            String action = fun.GetRequest("action", QueryString);
            String classid = "";
            String specialid = "";
            classid = fun.GetRequest("Classid", QueryString);
            specialid = fun.GetRequest("specialid", QueryString);
            String ModelID = fun.GetRequest("Modelid", QueryString);
            String ParDomainID = fun.GetRequest("ParDomainid", QueryString);
        

            if (Path.Length>0)
            {
                createhtml= new  CmsHtml.Html(Path);
            }
            else { 
                createhtml = new CmsHtml.Html(); 
            }

            try
            {
                // The action is lowercased, so "Class" matches. An unknown action builds nothing,
                // and the builder is still disposed.
                switch (action.ToLower())
                {
                    case "class":   //生成栏目页
                        // fun.pnumeric is applied with the commas removed, so a list such as "3,7"
                        // is accepted, while any other character skips the build.
                        if (classid.Length > 0 && fun.pnumeric(classid.Replace(",", "")))
                        {
                                Category Cate = new Category();
                                Cate.CreateClass(createhtml, classid,ResponseFileName);

                                Web.UI.Admin.System.AutoTask.HtmlCreateHtml(0, classid);

                        }
                        break;
                    case "special":  //生成专题
                        if (specialid.Length > 0 && fun.pnumeric(specialid.Replace(",", "")))
                        {
                            // Empty entries are dropped, so "3,,7" builds 3 and 7. Each ID is
                            // still checked on its own before ViewOne loads it.
                            String[] ids = specialid.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);

                            String Domain = "";
                            String FileName = "";
                            for (int i = 0; i < ids.Length; i++)
                            {
                                Special SPBLL = new Special();
                                Web.Model.Admin.Special model = new Web.Model.Admin.Special();

                                if (fun.pnumeric(ids[i]))
                                {
                                    if (SPBLL.ViewOne(ref model, ids[i]))
                                    {
                                        String DomainID = model.DoMainId;

                                        // A special without a usable domain ID takes its parent's
                                        // domain when that one is usable; otherwise its own value
                                        // goes to GetDomain unchanged.
                                        if (!fun.pnumeric(DomainID))
                                        {
                                            if(fun.pnumeric(model.ParentId))
                                            { 
                                                 String ParentDomainID=Special.DoMain(model.ParentId);

                                                 if (fun.pnumeric(ParentDomainID))
                                                 {
                                                     DomainID = ParentDomainID;
                                                 }
                                            }
                                        }

                                        Web.UI.Admin.NoTable.Domain.GetDomain(DomainID, ref Domain,ref FileName);
                                        Special.CreateSpecial(createhtml, ids[i], model.SpecialUrl, model.Index_Tem, model.ListUrl, model.List_Tem, DomainID, Domain, FileName, ResponseFileName);
                                    }
                                }
                            }
                            // Runs once with the whole original ID list, even when some IDs were
                            // skipped above.
                            Web.UI.Admin.System.AutoTask.HtmlCreateHtml(1, specialid);
                        }
                        break;
                    case "content":
                        if (classid.Length > 0 && fun.pnumeric(classid.Replace(",", "")))
                        {
                            String sContentType = fun.GetRequest("ContentType", QueryString);
                            Category Apart = new Category();
                            // "1" passes ContentNum, "2" passes a date pair and "3" passes an ID
                            // pair. Any other value, including empty, calls ModelClass with no
                            // arguments.
                            switch (sContentType)
                            {
                                case "1":
                                    String ContentNum = fun.GetRequest("ContentNum", QueryString);
                                    if (fun.pnumeric(ContentNum))
                                    {
                                        Apart.ModelClass(createhtml, classid, ResponseFileName, sContentType, new String[] { ContentNum });
                                    }
                                    break;
                                case "2":
                                    String ContentTime1 = fun.GetRequest("ContentTime1", QueryString);
                                    String ContentTime2 = fun.GetRequest("ContentTime2", QueryString);
                            
                                    // Both dates must parse, and Base.Time.Time.TimeBad must
                                    // accept the pair; otherwise nothing is built.
                                    if (fun.IsDate(ContentTime1) && fun.IsDate(ContentTime2) && Base.Time.Time.TimeBad(DateTime.Parse(ContentTime1), DateTime.Parse(ContentTime2)))
                                    {
                                        Apart.ModelClass(createhtml, classid, ResponseFileName, sContentType, new String[] { ContentTime1, ContentTime2 });
                                    }
                                    break;
                                case "3":
                                    String ContentID1 = fun.GetRequest("ContentID1", QueryString);
                                    String ContentID2 = fun.GetRequest("ContentID2", QueryString);
                  
                                    // The IDs are compared as numbers, so "9" to "10" passes and
                                    // "10" to "9" does not. Equal IDs are allowed.
                                    if (fun.pnumeric(ContentID1) && fun.pnumeric(ContentID2) && (double.Parse(ContentID1) <= double.Parse(ContentID2)))
                                    {
                                        Apart.ModelClass(createhtml, classid, ResponseFileName, sContentType, new String[] { ContentID1, ContentID2 });
                                    }
                                    break;
                                default:
                                    Apart.ModelClass(createhtml, classid, ResponseFileName, sContentType, new String[]{});
                                    break;
                            }

                       
                        }
                        break;
                    case "contentone": //生成单篇页,
                        String ID = fun.GetRequest("id", QueryString);
                        // Commas are not stripped here, so classid must be a single value.
                        if (fun.pnumeric(classid) && fun.pnumeric(ID))
                        {

                            String ClassType = fun.IsZero(fun.GetRequest("ClassType", QueryString));

                            // A ClassType of "0" after fun.IsZero means a category; any other
                            // value is handled as a special.
                            if (ClassType.Equals("0"))
                            {
                                // Values from the query string are kept when usable; otherwise
                                // they are looked up from the category.
                                if (!fun.pnumeric(ModelID))
                                {
                                    ModelID = Category.GetModelId(classid);
                                }
                                if (!fun.pnumeric(ParDomainID))
                                {
                                    ParDomainID = Category.DoMain(classid);
                                }
                            }
                            else
                            {
                                if (!fun.pnumeric(ModelID))
                                {
                                    ModelID = Special.GetModelId(classid);
                                }
                                if (!fun.pnumeric(ParDomainID))
                                {
                                    ParDomainID = Special.DoMain(classid);
                                }
                            }
                            // Without a usable model ID, no article is generated.
                            if (fun.pnumeric(ModelID))
                            {
   

                                String Domain = "";
                                String FileName = "";
                                Web.UI.Admin.NoTable.Domain.GetDomain(ParDomainID, ref Domain, ref FileName);

                                Arti.CreateContent(createhtml, ResponseFileName, classid, ParDomainID, Domain, FileName, ModelID, "4", new String[] { ID, "0" }, ClassType,1,1);
                            }
                        }
                        break;

                    case "specialcontent": //生成整个专题.
                        if (specialid.Length > 0 && fun.pnumeric(specialid.Replace(",", "")))
                        {

                            Special Ap = new Special();
                            // The whole comma list goes to ModelSpecial in one call, with an empty
                            // mode and no arguments.
                            Ap.ModelSpecial(createhtml, specialid, ResponseFileName, "", new String[]{});
                            
                        }
                        break;
                }
            }
            catch (global::System.Exception ex)
            {
               // Exceptions are logged, whether or not a ResponseFileName is given.
               Base.Error.Error.WriteError(ex,Path);
            }
            finally
            {

                // Runs after success, after a logged error, and for unknown actions alike.
                createhtml.Dispose();
            }

        }
    }
}
