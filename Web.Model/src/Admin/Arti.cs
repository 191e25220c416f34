/*
 * Plain data holder with public fields for an article's flags, ownership, title, audit value,
 * template and domain; strings start empty, IsStatus starts true and the other flags false.
 */
namespace Web.Model.Admin
{
    public class Arti
    {
        public Arti()
        { }
        public bool IsCreate;
        public bool IsAudit;
        public bool IsDel;
        public string ClassID = "";
        public string ArtiID = "";
        public string AddUser = "";
        public string Title = "";
        public string AuditValue = "";
        public bool IsStatus = true;
        public string Url = "";
        public string TemPlate = "";
        public string DoMainID = "";
        public string DoMainName = "";
        public string DoMainPath = "";
    }
}
