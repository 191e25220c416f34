/*
 * Holds setup settings as strings: a user name, a password, a domain, an IsCreate value starting
 * at "0" and a PostValue starting at "80".
 */
namespace Web.Model.Admin.WebIIS
{
    public class Setup
    {
        private string username = "";
        public string UserName { get { return username; } set { username = value; } }

        private string userpassword = "";
        public string UserPassWord { get { return userpassword; } set { userpassword = value; } }

        private string domain="";
        public string DoMain { get { return domain; } set { domain = value; } }

        private string iscreate = "0";
        public string IsCreate { get { return iscreate; } set { iscreate = value; } }

        /// <summary>
        /// PostValue is a string that starts as "80". Consumers must parse it before using it as a
        /// number.
        /// </summary>
        private string postvalue = "80";
        public string PostValue { get { return postvalue; } set { postvalue = value; } }
    }
}
