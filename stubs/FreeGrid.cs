// Stand-in for the maker's FreeGrid library, which cannot be had: settings of Web.config, and the document that
// hands a job the page of its request.
using System.Collections.Specialized;
using System.Configuration;
using System.Web.UI;

namespace FreeGrid
{
    /// <summary>Web.config, read once: under Mono, System.Web takes the configuration over once a request object
    /// exists, and outside a web host (tests) it then reads nothing.</summary>
    public static class ConfigHelper
    {
        static readonly NameValueCollection appSettings = ConfigurationManager.AppSettings;
        static readonly NameValueCollection config = (NameValueCollection)ConfigurationManager.GetSection("Config");
        internal static readonly ConnectionStringSettingsCollection ConnectionStrings = ConfigurationManager.ConnectionStrings;

        static ConfigHelper() { }

        /// <summary>Reads Web.config now; the stand-ins call it before they touch System.Web.</summary>
        internal static void Load() { }

        /// <summary>A key of appSettings.</summary>
        public static string GetConfig(string key) { return appSettings[key]; }

        /// <summary>A key of a NameValueSectionHandler section: &lt;Config&gt;.</summary>
        public static string GetConfig(string section, string key)
        {
            var s = section == "Config" ? config : ConfigurationManager.GetSection(section) as NameValueCollection;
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
