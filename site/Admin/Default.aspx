<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>管理中心</title>
</head>
<body>
    <div id="WinLoadViewWait"><%= Web.UI.Admin.Default.LoadView() %></div>
    <div id="UseerNameMessage"><span id="UseerNameMessageButton"></span></div>
    <div class="l_nav"></div>
    <div class="Rnr"></div>
    <div class="Ttime"></div>
    <div id="login"></div>
    <div class="copyright"><%= Web.UI.Admin.Default.CopyRight() %></div>
    <%= Web.UI.Admin.Default.View(false) %>
</body>
</html>
