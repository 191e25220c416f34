/*
 * Reads and writes model-field records in the prefixed Tem_Mdb_Word table, with each method
 * opening and disposing its own Database. ReadList caches a model's field list under "Word_" plus
 * the model ID and reuses it while the cache holds it. SetIsBeing, Update and Delete_IsBeing work
 * together through the IsBeing column. SetIsBeing flags every field of a model, Update clears the
 * flag on each field it saves, and Delete_IsBeing then removes the fields still flagged. Called in
 * that order, the three drop the fields that were not saved in between.
 */
using System.Collections.Generic;
using System.Data;
using Base.Conn;

namespace Web.BLL.Admin.Tem
{
    /// <summary>
    /// 模型字段 Tem_Mdb_Word
    /// </summary>
    public class Word
    {
        /// <summary>
        /// Resolved once per instance through TablePrefix, so every query here targets the same
        /// physical table.
        /// </summary>
        private string tableName = Web.UI.TablePrefix.GetTableName("Tem_Mdb_Word");

        /// <summary>
        /// 根据模型ID与字段名得到ID，不存在为空
        /// </summary>
        public string Read_ID(string Mdbid, string Wordname)
        {
            Database db = new Database();
            string id = db.GetValue("select [Id] from [" + tableName + "] where [Mdbid]=@Mdbid and [Wordname]=@Wordname", db.CreateParameter("@Mdbid", Mdbid), db.CreateParameter("@Wordname", Wordname)).ToString();
            db.Dispose();
            return id;
        }
        /// <summary>
        /// 读取一个字段，不存在为null
        /// </summary>
        public Web.Model.Admin.Tem.Word Read(string id)
        {
            Database db = new Database();
            Web.Model.Admin.Tem.Word model = db.select<Web.Model.Admin.Tem.Word>(tableName, id);
            db.Dispose();
            // A missing row is recognised by an empty Id on the mapped model, which is turned into
            // null for callers.
            return model.Id.Length > 0 ? model : null;
        }
        /// <summary>
        /// 按模型ID与字段名取得ID，写入model
        /// </summary>
        public Web.Model.Admin.Tem.Word Read(Web.Model.Admin.Tem.Word model)
        {
            // Only Id is overwritten; the other properties of the passed model are left as they
            // are.
            model.Id = Read_ID(model.Mdbid, model.Wordname);
            return model;
        }
        /// <summary>
        /// 添加，返回带新ID的model
        /// </summary>
        public Web.Model.Admin.Tem.Word Insert(Web.Model.Admin.Tem.Word model)
        {
            Database db = new Database();
            // The value returned by insert is stored as the model's new Id.
            model.Id = db.insert(tableName, model).ToString();
            db.Dispose();
            return model;
        }
        /// <summary>
        /// 修改，并清除正在设置标记，返回行数
        /// </summary>
        public int Update(Web.Model.Admin.Tem.Word model)
        {
            Database db = new Database();
            int rows = db.update(tableName, model);
            // Runs as a separate statement after the update and clears the flag for this Id even
            // when the update changed no rows.
            db.RunSql("update [" + tableName + "] set [IsBeing]=0 where [Id]=@Id", db.CreateParameter("@Id", model.Id));
            db.Dispose();
            return rows;
        }
        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(string id)
        {
            Database db = new Database();
            // Returns the affected row count, so 0 means no field had this id.
            int rows = db.delete(tableName, "[Id]=@Id", db.CreateParameter("@Id", id));
            db.Dispose();
            return rows;
        }
        /// <summary>
        /// 模型的字段列表（缓存 Word_{mdbid}）
        /// </summary>
        public List<Web.Model.Admin.Tem.Word> ReadList(string Mdbid)
        {
            Base.Cache.Cache fc = new Base.Cache.Cache();
            List<Web.Model.Admin.Tem.Word> list = fc.get("Word_" + Mdbid) as List<Web.Model.Admin.Tem.Word>;
            if (list == null)
            {
                Database db = new Database();
                // Loaded in [Id] order only on a cache miss; later calls for the same Mdbid get
                // this same list object.
                list = db.selectListWhere<Web.Model.Admin.Tem.Word>(tableName, "[Mdbid]=@Mdbid", "order by [Id]", db.CreateParameter("@Mdbid", Mdbid));
                db.Dispose();
                fc.add("Word_" + Mdbid, list, 30);
            }
            fc.Dispose();
            return list;
        }
        /// <summary>
        /// 模型的全部字段记录
        /// </summary>
        public DataTable ReadListALL_DataTable(string Mdbid)
        {
            Database db = new Database();
            // Reads all columns straight from the database and bypasses the ReadList cache.
            DataTable dt = db.GetData("select * from [" + tableName + "] where [Mdbid]=@Mdbid order by [Id]", db.CreateParameter("@Mdbid", Mdbid));
            db.Dispose();
            return dt;
        }
        /// <summary>
        /// 标记模型的字段为正在设置
        /// </summary>
        public void SetIsBeing(string Mdbid)
        {
            Database db = new Database();
            db.RunSql("update [" + tableName + "] set [IsBeing]=1 where [Mdbid]=@Mdbid", db.CreateParameter("@Mdbid", Mdbid));
            db.Dispose();
        }
        /// <summary>
        /// 删除仍带正在设置标记的字段
        /// </summary>
        public void Delete_IsBeing(string Mdbid)
        {
            Database db = new Database();
            // Only rows still flagged by SetIsBeing are removed; fields saved through Update since
            // then have IsBeing=0 and stay.
            db.delete(tableName, "[Mdbid]=@Mdbid and [IsBeing]=1", db.CreateParameter("@Mdbid", Mdbid));
            db.Dispose();
        }
    }
}
