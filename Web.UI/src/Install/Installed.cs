/*
 * Stops the current request with a red notice when Install\lock.config exists under the
 * application root.
 */
using System;

namespace Web.UI.Install
{
    public class Installed
    {
        public static void IsContinue()
        {
            // MapPath("~") is trimmed of its trailing backslash, so the appended path has no
            // doubled separator.
            if (Base.IO.File.isexist(System.Web.HttpContext.Current.Server.MapPath("~").TrimEnd(new char[] { '\\' }) + @"\Install\lock.config"))
            {
                System.Web.HttpContext.Current.Response.Write("<html><body style=\"padding:0px;margin:0px;overflow:hidden\"><div style=\"width:100%;position:absolute;top:0px;left:0px;font-size:12px;color:red;border:1px red solid;background-color:yellow;padding:8px;\">" + Web.Language.Language.getKeyValue("请删除安装目录下的lock.config再继续。") + "</div></body></html>");
                // Response.End ends processing here, so callers continue only when the lock file
                // is absent.
                System.Web.HttpContext.Current.Response.End();
            }
        }
    }
}
