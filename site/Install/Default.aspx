<%@ Page Language="C#" %>
<%
    Web.UI.Install.Installed.IsContinue();
    string root = Base.Fun.Management.RealDirectory();
    System.IO.Directory.CreateDirectory(root + "App_Data");
    Base.Conn.Database db = new Base.Conn.Database();
    string err = "";
    foreach (string sql in System.IO.File.ReadAllText(root + "Install/SyCms.sql").Split(new string[] { ";\n" }, StringSplitOptions.RemoveEmptyEntries))
    {
        if (sql.Trim().Length > 0 && !db.ExeSql(sql))
            err += db.ErrMessage + "<br>";
    }
    db.Dispose();
    if (err.Length == 0)
        System.IO.File.WriteAllText(root + "Install/lock.config", DateTime.Now.ToString());
    Response.Write(err.Length == 0 ? "安装完成" : err);
%>
