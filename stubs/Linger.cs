// Stand-in for the maker's Linger framework, which cannot be had: SQL nodes read from the app's XML files, date
// text, the session of the current request, and the department names of the DeviceParam database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Xml;
using DBAdapte;

namespace Linger.Common
{
    /// <summary>A file of named nodes, &lt;Sql&gt;&lt;NodeName&gt;SQL&lt;/NodeName&gt;...&lt;/Sql&gt;; a node path with "/"
    /// is a nested element. A bare name is read from the app's Sql folder, a "~/" path from the app root.</summary>
    public class XmlHelper
    {
        readonly XmlDocument doc = new XmlDocument();

        public XmlHelper(string fileName)
        {
            doc.Load(fileName.StartsWith("~/") ? AppPath.Map(fileName) : Path.Combine(AppPath.Root, "Sql", fileName));
        }

        public string GetNodeValue(string node)
        {
            XmlNode n = doc.DocumentElement.SelectSingleNode(node);
            if (n == null) throw new ArgumentException("No SQL node " + node);
            return n.InnerText;
        }

        public string GetSqlString(string node) { return GetNodeValue(node); }
    }

    /// <summary>The web app's folder: the request's app path, else the folder the program runs from.</summary>
    public static class AppPath
    {
        static AppPath() { FreeGrid.ConfigHelper.Load(); }

        public static string Root
        {
            get { return HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static string Map(string path) { return Path.Combine(Root, path.TrimStart('~', '/')); }
    }
}

namespace Linger.Common
{
    public static class Time
    {
        public static class Format
        {
            /// <summary>The date as yyyy-MM-dd, or yy-MM-dd without the century.</summary>
            public static string GetDateStr(DateTime t, bool withDate, bool withCentury)
            {
                return t.ToString(withCentury ? "yyyy-MM-dd" : "yy-MM-dd");
            }
        }
    }
}

namespace Linger.Web
{
    public static class Pager
    {
        /// <summary>The value of the current request's session, "" when there is none.</summary>
        public static string getSession(string key)
        {
            HttpContext ctx = HttpContext.Current;
            object o = ctx == null || ctx.Session == null ? null : ctx.Session[key];
            return o == null ? "" : o.ToString();
        }
    }
}

namespace Linger.Device
{
    public class DeviceParamOperate
    {
        readonly DBAdapter db;

        public DeviceParamOperate(DBAdapter db) { this.db = db; }

        public string GetDeptName(int deptIdx)
        {
            object o = db.GetSingleValue(db.GetSQL("SELECT deptname FROM sys_dept WHERE deptidx = {0}", deptIdx));
            return o == null ? "" : o.ToString();
        }
    }
}
