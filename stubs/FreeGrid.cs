// Stand-in for the maker's FreeGrid library, which cannot be had: settings of Web.config, and the document that
// hands a job the page of its request.
using System.Collections.Specialized;
using System.Configuration;
using System.Web.UI;

namespace FreeGrid
{
    public static class ConfigHelper
    {
        /// <summary>A key of appSettings.</summary>
        public static string GetConfig(string key) { return ConfigurationManager.AppSettings[key]; }

        /// <summary>A key of a NameValueSectionHandler section, e.g. &lt;Config&gt;.</summary>
        public static string GetConfig(string section, string key)
        {
            var s = ConfigurationManager.GetSection(section) as NameValueCollection;
            return s == null ? null : s[key];
        }
    }

    public class YshDocument
    {
        readonly Page page;

        public YshDocument(Page page) { this.page = page; }

        public Page GetPage() { return page; }
    }
}
