using System;
using System.Web;
using System.Text;
using Web.Language;

namespace Web.UI.Admin
{
    public class Default
    {
        public static string View(Boolean UserLogin) {
            StringBuilder Str = new StringBuilder();
            Str.Append("<script type=\"text/javascript\">\r\n");
            Str.Append("    var fenlerexCheckUnload = true;\r\n");
            Str.Append("    window.onbeforeunload = function() {");
            Str.Append("        var Url = top.location.href;");

            // Setting fenlerexCheckUnload to false lets scripted navigation leave without the exit
            // prompt. URLs containing javascript:void(0) never prompt.
            Str.Append("        if (fenlerexCheckUnload && Url.indexOf(\"javascript:void(0)\") == -1)");
            Str.Append("            return (\"" + Web.Language.Language.getKeyValue("CMS退出提示") + "\"); ");
            Str.Append("    }\r\n");
            // Offsets taken from the window size. For example, a window 800 high and 1280 wide
            // gives a 660 high nav and a right pane 687 high and 1045 wide.
            Str.Append("    var Wh = 0,Ww = 0,LeftH = 140,RightH = 113,RightW = 235;\r\n");
            Str.Append("    $(document).ready(function() {\r\n");
            // The handlers are delegated on document, so text fields added later get them too.
            Str.Append("        $(document).delegate(\":text, :password, textarea\", \"blur\", SetoncontextmenuOff);\r\n");
            Str.Append("        $(document).delegate(\":text, :password, textarea\", \"focus\", SetoncontextmenuOn);");
            Str.Append("        $(\"#WinLoadViewWait\").hide();\r\n");
            Str.Append("        var sycmswindow=$(window);");
            Str.Append("        Wh = sycmswindow.height();\r\n");
            Str.Append("        Ww = sycmswindow.width();\r\n");
            Str.Append("        $(\".l_nav\").css(\"height\", Wh - LeftH);\r\n");
            Str.Append("        $(\".Rnr\").css({\"height\":Wh - RightH,\"width\":Ww - RightW});\r\n");

            Str.Append("        if(!$(\"#login\").hasClass(\"nocenter\")){");
            // Puts the box's top-left corner 200 pixels above and to the left of the window
            // center. The class nocenter keeps the box's own position.
            Str.Append("            $(\"#login\").css({\"top\":Wh / 2 - 200,\"left\": Ww / 2 - 200});");
            Str.Append("        }\r\n");
            Str.Append("        sycmswindow.resize(function() {\r\n");
            Str.Append("            WinSizeFun(this);\r\n");
            Str.Append("        });\r\n");
            Str.Append("        $('.Ttime').jclock({ withDate: true, withWeek: true });\r\n");
            // Without a login the script calls UserLogin(1); with one it calls LoadWindow. Both
            // functions must exist on the page.
            if (!UserLogin)
            {
                Str.Append("        UserLogin(1);\r\n");
            }
            else
            {
                Str.Append("        LoadWindow();\r\n");
            }

            Str.Append("    });\r\n");

            Str.Append("    var UseerNameMessage = $(\"#UseerNameMessage\");\r\n");
            Str.Append("    var UseerNameMessageTime = null;\r\n");
            Str.Append("    $(\"#UseerNameMessageButton\").bind(\"mouseover\", function () {\r\n");
            Str.Append("        var Index = parseInt(UseerNameMessage.css('z-index'));\r\n");
            // Hovering the button raises the panel to z-index 90000 only when it is below 10.
            Str.Append("        if (Index < 10)\r\n");
            Str.Append("        {\r\n");
            Str.Append("            UseerNameMessage.css(\"z-index\", \"90000\");\r\n");
            Str.Append("        }\r\n");
            Str.Append("    });\r\n");
            Str.Append("    UseerNameMessage.bind(\"mouseout\", function ()\r\n");
            Str.Append("    {\r\n");
            Str.Append("        if (UseerNameMessageTime != null)\r\n");
            Str.Append("        {\r\n");
            Str.Append("            clearTimeout(UseerNameMessageTime);\r\n");
            Str.Append("        }\r\n");
            // Leaving the panel drops it back to z-index 1 after 2000 ms, unless the pointer
            // returns first, which clears the timer.
            Str.Append("        UseerNameMessageTime=setTimeout(function () {UseerNameMessageTime=UseerNameMessage.css(\"z-index\", \"1\");}, 2000);\r\n");
            Str.Append("    }).bind(\"mouseover\",function()\r\n");
            Str.Append("    {\r\n");
            Str.Append("        if (UseerNameMessageTime != null)\r\n");
            Str.Append("        {\r\n");
            Str.Append("            clearTimeout(UseerNameMessageTime);\r\n");
            Str.Append("        }\r\n");
            Str.Append("    });");

            // Runs each time the script loads, outside the ready handler.
            Str.Append("    AutoTask();");
            Str.Append("</script>");
            return Str.ToString();
      
        }


        public static String LoadView()
        {
           return Web.Language.Language.getKeyValue("页面加载") + "<br><br>" + Web.Language.Language.getKeyValue("页面加载1");
        }

        public static String CopyRight()
        {
            // The language value is decoded here, so it is expected to be stored URL-encoded.
            return HttpUtility.UrlDecode(Web.Language.Language.getKeyValue("版权"));
        }

    
    }
}
