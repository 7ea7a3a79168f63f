using System.IO;
using System.Web;
using System.Web.SessionState;

namespace renvoZa.Tests
{
    /// <summary>A request of the web app, with the sign-in cookie and a session, as AjaxPage gets it.</summary>
    static class Web
    {
        public static HttpContext Request(string login)
        {
            // the previous request ends as AjaxPage ends one: what its automatic transaction holds is committed
            YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain").CommitTransaction();
            HttpContext.Current = null;                      // outside a host, System.Web reads its settings only then
            var request = new HttpRequest("ajax.ashx", "http://127.0.0.1/ajax.ashx", "");
            if (login != null) request.Cookies.Add(new HttpCookie("ysh_jwt", login));
            var ctx = new HttpContext(request, new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(ctx, new HttpSessionStateContainer("test",
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
                HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = ctx;
            return ctx;
        }

        /// <summary>Ends the request as AjaxPage does.</summary>
        public static void End() { YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain").CommitTransaction(); }

        /// <summary>A request of the test user "tester" (a system unit's user), signed in.</summary>
        public static HttpContext Tester()
        {
            Db.Exec("INSERT INTO sys_dept VALUES (900, '测试单位', '测试', '9', NULL) ON CONFLICT DO NOTHING");
            Db.Exec("INSERT INTO sys_user(userid, username, deptid) VALUES ('tester', '测试员', '900') ON CONFLICT DO NOTHING");
            return SignedIn("tester");
        }

        /// <summary>A request of a user that AjaxPage has signed in.</summary>
        public static HttpContext SignedIn(string login)
        {
            HttpContext ctx = Request(login);
            AjaxPage.Login(ctx);
            return ctx;
        }
    }
}
