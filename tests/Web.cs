using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;

namespace renvoZa.Tests
{
    /// <summary>A request of the web app, with the sign-in cookie and a session, as AjaxPage gets it.</summary>
    static class Web
    {
        /// <summary>The host of a test request: the test folder plays the app folder, so Server.MapPath("~/x") maps into it.</summary>
        class Host : SimpleWorkerRequest
        {
            readonly byte[] form;
            public readonly StringWriter Output;

            public Host(string query, string form, StringWriter output) : base("/", AppDomain.CurrentDomain.BaseDirectory, "ajax.ashx", query, output)
            {
                this.form = form == null ? null : Encoding.UTF8.GetBytes(form);
                Output = output;
            }

            public override string MapPath(string path) { return Path.Combine(GetAppPathTranslated(), path.TrimStart('/')); }

            /// <summary>With a form, a POST of it, as a page sends one.</summary>
            public override string GetHttpVerbName() { return form == null ? base.GetHttpVerbName() : "POST"; }

            public override string GetKnownRequestHeader(int index)
            {
                if (form == null) return base.GetKnownRequestHeader(index);
                if (index == HeaderContentType) return "application/x-www-form-urlencoded";
                return index == HeaderContentLength ? form.Length.ToString() : base.GetKnownRequestHeader(index);
            }

            public override byte[] GetPreloadedEntityBody() { return form; }

            public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        }

        static Web() { AppDomain.CurrentDomain.SetData(".appVPath", "/"); }   // the app's virtual root, which MapPath needs

        public static HttpContext Request(string login, string query = "", string form = null)
        {
            End();                                           // the previous request ends as AjaxPage ends one
            HttpContext.Current = null;                      // outside a host, System.Web reads its settings only then
            var ctx = new HttpContext(new Host(query, form, new StringWriter()));
            if (login != null) ctx.Request.Cookies.Add(new HttpCookie("ysh_jwt", login));
            SessionStateUtility.AddHttpSessionStateToContext(ctx, new HttpSessionStateContainer("test",
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
                HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = ctx;
            return ctx;
        }

        /// <summary>POST ajax.ashx?query with the form fields args and new (JSON arrays) by "tester" (made by Tester), answered
        /// by AjaxPage: the status, a space and the body.</summary>
        public static string Ajax(string query, string args, string ctor = "[]")
        {
            HttpContext ctx = Request("tester", query, "args=" + HttpUtility.UrlEncode(args) + "&new=" + HttpUtility.UrlEncode(ctor));
            new AjaxPage().ProcessRequest(ctx);
            ctx.Response.Flush();
            return ctx.Response.StatusCode + " " + ((Host)((IServiceProvider)ctx).GetService(typeof(HttpWorkerRequest))).Output;
        }

        /// <summary>Sets a key of Web.config's appSettings for this run.</summary>
        public static void Config(string key, string value)
        {
            var settings = (System.Collections.Specialized.NameValueCollection)typeof(FreeGrid.ConfigHelper)
                .GetField("appSettings", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            typeof(System.Collections.Specialized.NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(settings, false);
            settings.Set(key, value);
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
