/*
 * Stores and applies per-user view field selections for content models. Add replaces a selection
 * by calling Del and then inserting one row per comma-separated field ID, and View reads rows back
 * through the business layer. ClassDel, UserDel and UserCreate resolve a model ID from ListType,
 * Type and ClassID, then either remove rows and the matching generated template files under
 * Template/System/Model, or rebuild templates through Model_Field.Dispose. ModiField finds the
 * users of given fields and calls UserCreate again for each of their stored views. The same
 * ModelID resolution appears in three methods, so a change to it must be made in each.
 */
using System;
using System.Collections.Generic;
using Base.Error;
using Base.Fun;
using Base.IO;
using Web.BLL.Admin.Content;

namespace Web.UI.Admin.Content
{
    public class Model_View
    {
        /// <summary>
        /// Business-layer object shared by the instance methods; the static methods create their
        /// own, since they cannot reach this field.
        /// </summary>
        private Web.BLL.Admin.Content.Model_View ViewBLL = new Web.BLL.Admin.Content.Model_View();


        public void Add(Web.Model.Admin.Content.Model_View ViewModel)
        {

            // Field arrives as a comma-separated list. For example, "3,5,9" gives three inserts
            // with Field set to "3", "5" and "9" in turn. An empty Field still splits into one
            // empty string, so one row is inserted.
            string[] fieldIDs = ViewModel.Field.Split(',');
            // Rows chosen by IsType are removed before inserting, so the loop replaces the
            // selection instead of adding to it.
            Del(ViewModel);

            for (int i = 0; i < fieldIDs.Length; i++)
            {

                // The same model object is reused for every insert, so after Add returns, its
                // Field holds only the last ID and not the original list.
                ViewModel.Field = fieldIDs[i];
                ViewBLL.Insert(ViewModel);

            }
        }
        public static Boolean FieldIDClose(Web.Model.Admin.Content.Model_View ViewModel)
        {
            Boolean exists = false;
            Web.BLL.Admin.Content.Model_View model = new Web.BLL.Admin.Content.Model_View();

            // Gives true only when fun.pnumeric accepts the business-layer result; any result it
            // rejects gives false.
            if (fun.pnumeric(model.FieldIDClose(ViewModel)))
            {
                exists = true;
            }

            return exists;

        }

        public Web.Model.Admin.Content.Model_View View(Web.Model.Admin.Content.Model_View ViewModel)
        {
            // Passes the model straight to ReadList and returns its result unchanged.
            return ViewBLL.ReadList(ViewModel);
        }
        /// <summary>
        /// IsType "0" to "3" picks one of four delete variants, and any other value deletes
        /// nothing. Errors are logged and thrown again, so Add inserts nothing when this fails.
        /// </summary>
        public void Del(Web.Model.Admin.Content.Model_View ViewModel)
        {
            try
            {
                if (ViewModel.IsType.Equals("0"))
                {
                    ViewBLL.Delete_1(ViewModel);
                }
                else if (ViewModel.IsType.Equals("1"))
                {

                    ViewBLL.Delete_2(ViewModel);
                }
                else if (ViewModel.IsType.Equals("2"))
                {
                    ViewBLL.Delete_3(ViewModel);
                }
                else if (ViewModel.IsType.Equals("3"))
                {
                    ViewBLL.Delete_4(ViewModel);
                }
            }
            catch (global::System.Exception ex)
            {
                Error.WriteError(ex);
                throw;
            }
        }


        /// <summary>
        /// ModelID is the model id. For ListType "0" it comes from the category (Type "0") or the special
        /// (Type "1"), and any other Type leaves it "". Otherwise ClassID itself is the model id.
        /// </summary>
        public static void ClassDel(string ListType,string Type, string ClassID)
        {


            // Stays empty when ListType is "0" and Type is neither "0" nor "1", so the file names
            // below then begin with "Field__[".
            String ModelID = "";

            if (ListType.Equals("0"))
            {
                if (Type.Equals("0"))
                {
                    ModelID = Category.GetModelId(ClassID);
                }
                else if (Type.Equals("1"))
                {
                    ModelID = Special.GetModelId(ClassID);
                }
            }
            else 
            {
                ModelID = ClassID;
            }

            Web.BLL.Admin.Content.Model_View model = new Web.BLL.Admin.Content.Model_View();
            // Users are read before the rows are removed at the end, so each user's template files
            // are deleted first and the database rows last.
            List<Web.Model.Admin.Content.Model_View> users = model.ReadListUserID(Type, ClassID,ListType);
            foreach (Web.Model.Admin.Content.Model_View user in users)
            {
                if (ListType.Equals("1"))
                {
                    // ListType "1" files end in "2" and all others in "1". For example, ModelID=7,
                    // ListType=1, Type=0, UserID=12, ClassID=34 gives "Field_7_[1]0_12_34View2.yq"
                    // plus the matching ViewSql2 file.
                    File.DelFile(Base.Fun.Management.RealDirectory("Template/System/Model/Field_" + ModelID + "_[" + ListType + "]" + Type + "_" + user.UserID + "_" + ClassID + "View2.yq"));
                    File.DelFile(Base.Fun.Management.RealDirectory("Template/System/Model/Field_" + ModelID + "_[" + ListType + "]" + Type + "_" + user.UserID + "_" + ClassID + "ViewSql2.yq"));
                }
                else
                {
                    // Every ListType other than "1", including "0", gives the View1/ViewSql1 pair.
                    // For example, ModelID 7, ListType 0, Type 1, user 12 and class 34 give
                    // Field_7_[0]1_12_34View1.yq.
                    File.DelFile(Base.Fun.Management.RealDirectory("Template/System/Model/Field_" + ModelID + "_[" + ListType + "]" + Type + "_" + user.UserID + "_" + ClassID + "View1.yq"));
                    File.DelFile(Base.Fun.Management.RealDirectory("Template/System/Model/Field_" + ModelID + "_[" + ListType + "]" + Type + "_" + user.UserID + "_" + ClassID + "ViewSql1.yq"));
                }
            }

            model.Delete(ClassID, Type, ListType);


        }


        public void UserCreate(Web.Model.Admin.Content.Model_View ViewModel)
        {
            // ListType "3" rebuilds nothing.
            if (!ViewModel.ListType.Equals("3"))
            {

                String ModelID = "";

                if (ViewModel.ListType.Equals("0"))
                {

                    if (ViewModel.Type.Equals("0"))
                    {
                        ModelID = Category.GetModelId(ViewModel.ClassID);



                    }
                    else if (ViewModel.Type.Equals("1"))
                    {

                        ModelID = Special.GetModelId(ViewModel.ClassID);
                    }
                }
                else 
                {
                    ModelID = ViewModel.ClassID;
                }

                // ModiField calls this method for each stored view of a user, so this call is what
                // regenerates that user's templates.
                Model_Field.Dispose(ModelID, ViewModel.UserID, ViewModel.ListType, ViewModel.Type, ViewModel.ClassID);
            }

        }


        public void UserDel(Web.Model.Admin.Content.Model_View ViewModel)
        {

            // Unlike Del, errors here are logged and not thrown again, so callers see no failure.
            try
            {
                String ModelID = "";
                if (ViewModel.ListType.Equals("0"))
                {

                    if (ViewModel.Type.Equals("0"))
                    {
                        ModelID = Category.GetModelId(ViewModel.ClassID);
                    }
                    else if (ViewModel.Type.Equals("1"))
                    {

                        ModelID = Special.GetModelId(ViewModel.ClassID);
                    }

                }
                else 
                {
                    ModelID = ViewModel.ClassID;
                }

                // This user's rows go first, then the two template files, which are named as in
                // ClassDel.
                ViewBLL.Delete_User(ViewModel.ClassID, ViewModel.Type,ViewModel.ListType, ViewModel.UserID);

                if (ViewModel.ListType.Equals("1"))
                {
                    File.DelFile(Base.Fun.Management.RealDirectory("Template/System/Model/Field_" + ModelID + "_[" + ViewModel.ListType + "]" + ViewModel.Type + "_" + ViewModel.UserID + "_" + ViewModel.ClassID + "View2.yq"));
                    File.DelFile(Base.Fun.Management.RealDirectory("Template/System/Model/Field_" + ModelID + "_[" + ViewModel.ListType + "]" + ViewModel.Type + "_" + ViewModel.UserID + "_" + ViewModel.ClassID + "ViewSql2.yq"));
                }
                else
                {
                    File.DelFile(Base.Fun.Management.RealDirectory("Template/System/Model/Field_" + ModelID + "_[" + ViewModel.ListType + "]" + ViewModel.Type + "_" + ViewModel.UserID + "_" + ViewModel.ClassID + "View1.yq"));
                    File.DelFile(Base.Fun.Management.RealDirectory("Template/System/Model/Field_" + ModelID + "_[" + ViewModel.ListType + "]" + ViewModel.Type + "_" + ViewModel.UserID + "_" + ViewModel.ClassID + "ViewSql1.yq"));
                }

            }
            catch (global::System.Exception ex)
            {
                Error.WriteError(ex);
            }
        }

        public static void ModiField(string Field, string Type)
        {
            // Field may be a comma-separated list. Commas are stripped only for this check, so
            // "3,5" is tested as "35".
            if (fun.pnumeric(Field.Replace(",", "")))
            {

                Web.BLL.Admin.Content.Model_View model = new Web.BLL.Admin.Content.Model_View();
                // An instance is needed because UserCreate is not static.
                Model_View MV = new Model_View();

                List<Web.Model.Admin.Content.Model_View> users = model.ReadListUserID(Field);

                if (users != null)
                {

                    // With Type "1", the rows for these fields are deleted after their users were
                    // already read, so the loop below still rebuilds templates for each of those
                    // users.
                    if (Type.Equals("1"))
                    {
                        model.Delete(Field);
                    }

                    foreach (Web.Model.Admin.Content.Model_View user in users)
                    {
                        // Each user's remaining views are read again. UserID is copied onto each
                        // view before UserCreate, which passes it to Model_Field.Dispose.
                        List<Web.Model.Admin.Content.Model_View> userViews = model.ReadListOnUserID(user.UserID);

                        if (userViews != null)
                        {

                            foreach (Web.Model.Admin.Content.Model_View userView in userViews)
                            {
                                userView.UserID=user.UserID;
                                MV.UserCreate(userView);
                            }
                        }


                    }

                }
            }
        }
    }
}
