/*
 * Defines rule records for the YC, YK, YT and YX signal kinds on top of the shared fields in
 * BaseRule, plus a small memoizing helper in BaseCache. BaseCache.Get joins its key strings and
 * returns the stored result when that key is present; otherwise it runs the factory once and
 * stores what comes back. YxRule sends each of its rule queries through that helper, running SQL
 * from InsertSignalSql.xml templates or DbAssist on the ConnMain adapter. The rows are kept in
 * per-instance dictionaries, so repeated lookups with the same arguments reach the database once
 * per YxRule object.
 */
using System.Collections.Generic;
using System.Data;
using DBAdapte;
using Linger.Common;
using renvoZa.YaoXin;


namespace renvoZa.Rule
{
    class YcRule : BaseRule
    {
        public string RuleName { get; set; }
        public string Unit { get; set; }


        private string _Overflow;
        public string Overflow
        {
            get { return _Overflow; }
            set
            {
                // Stores display text rather than the raw flag: "1" becomes 是, "0" becomes 否, and
                // anything else, null included, becomes an empty string, so reading back never
                // yields "1" or "0".
                _Overflow = value == "1" ? "是" : value == "0" ? "否" : "";
            }
        }


    }

    class YkRule : BaseRule
    {
        public string EndSignalRule { get; set; }

        public string MainSignalRule { get; set; }

    }

    class YtRule : BaseRule
    {
        public string EndSignalRule { get; set; }

        public string MainSignalRule { get; set; }


    }

    public class BaseCache
    {
        protected delegate T LoadDataFunc<T>();//工厂方法

        /// <summary>
        /// Each caller passes its own dictionary, so caches are separate per caller; whatever the
        /// factory returns, an empty list or null included, is stored and never reloaded.
        /// </summary>
        protected static T Get<T>(Dictionary<string, T> dict, LoadDataFunc<T> f, params string[] keys)
        {
            // The key is built from every argument in order, so callers must pass the same values
            // in the same order to hit the cache.
            string strKey = GudUsing.StringHelper.LinkArray(keys, ",");
            if (dict.ContainsKey(strKey)) return dict[strKey];
            T t = f();
            dict[strKey] = t;
            return t;
        }
    }

    public class BaseRule : BaseCache
    {
        public string RuleID { get; set; }
        public string DeviceType { get; set; }
        public string Voltage { get; set; }
        public string SpaceType { get; set; }
        public string Factory { get; set; }
        public string DeviceModel { get; set; }

        public int OtherInfo { get; set; }
        public int PrinVolId { get; set; }
        public string LineType { get; set; }
    }

    public class YxRule : BaseRule
    {
        public string MainSignalRule { get; set; }
        public string EndSignalRule { get; set; }
        public string WarnLevel { get; set; }
        

        private string _LightPlate;
        public string LightPlate
        {
            get { return _LightPlate; }
            set
            {
                _LightPlate = value == "1" ? "是" : value == "0" ? "否" : "";
            }
        }
        public string StaVol { get; set; }

        public string IsNormal { get; set; }
        public string IsSmart { get; set; }

        private string _IsNormalSmart;
        public string IsNormalSmart
        {
            get { return _IsNormalSmart; }
            set
            {
                // The assigned value is not used; the text is built from IsNormal and IsSmart as
                // they stand, so those two must be set first. IsNormal "1" with IsSmart "0" gives
                // 是/否, and two unset flags give "/".
                _IsNormalSmart = (IsNormal == "1" ? "是" : IsNormal == "0" ? "否" : "") +
                    "/" + (IsSmart == "1" ? "是" : IsSmart == "0" ? "否" : "");
            }
        }
        public int IsImportant { get; set; }

        private string _IfAdd;
        public string IfAdd
        {
            get { return _IfAdd; }
            set
            {
                // InitIfAdd runs before every assignment, then the stored text is whatever
                // GetIfAdd maps the incoming value to.
                Class1.InitIfAdd();
                _IfAdd = Class1.GetIfAdd(value);
            }
        }

        protected DBAdapter db
        {
            // Resolved from the current DB manager on each access rather than held, so every query
            // uses the ConnMain adapter current at that moment.
            get { return YshGrid.GetCurrDBManager().GetDBAdapter(DbConnect.ConnMain.ToString()); }
        }

        /// <summary>
        /// SQL templates for the YX rule queries are read from this file by node name.
        /// </summary>
        protected XmlHelper helper = new XmlHelper("InsertSignalSql.xml");

        //此函数防止多次取相同的规则
        Dictionary<string, List<List<string>>> dictSpaceRule = new Dictionary<string, List<List<string>>>();
        /// <summary>
        /// Rows come back as lists of column strings in query column order and are cached per
        /// voltage and stid pair for the life of this YxRule instance.
        /// </summary>
        public List<List<string>> GetSpaceRule(string voltage, string stid)
        {
            return BaseCache.Get<List<List<string>>>(dictSpaceRule, () =>
            {
                string sql = DBHelper.Format(db, helper.GetNodeValue("GetYXSpaceRule"), voltage, stid);
                List<List<string>> lstRule = new List<List<string>>();

                using (IDataReader reader = db.ExecuteReader(sql))
                {
                    int fn = reader.FieldCount;
                    while (reader.Read())
                    {
                        List<string> lst = new List<string>();
                        for (int i = 0; i < fn; i++)
                        {
                            // Database nulls arrive as DBNull, whose ToString is an empty string,
                            // so no entry in a row is null.
                            lst.Add(reader[i].ToString());
                        }
                        lstRule.Add(lst);
                    }
                }

                return lstRule;
            }, voltage, stid);
        }
        
        
        Dictionary<string, List<List<string>>> dictSpaceRuleSelfCheck = new Dictionary<string, List<List<string>>>();
        public List<List<string>> GetSpaceRuleSelfCheck(string voltage, string stid, string StaVoltage)
        {
            return BaseCache.Get<List<List<string>>>(dictSpaceRuleSelfCheck, () =>
            {
                string sql = DBHelper.Format(db, helper.GetNodeValue("GetYXSpaceRuleSelfCheck"), voltage, stid, StaVoltage);
                // Station type "49" switches to a separate template and widens voltage and stid
                // with ",-1", e.g. voltage "3" is passed as "3,-1"; the cache key still uses the
                // unmodified arguments.
                if (stid == "49")
                {
                    sql = DBHelper.Format(db, helper.GetNodeValue("GetYXSpaceRuleSelfCheck1"), voltage + ",-1", stid + ",-1", StaVoltage);
                }
                List<List<string>> lstRule = new List<List<string>>();

                using (IDataReader reader = db.ExecuteReader(sql))
                {
                    int fn = reader.FieldCount;
                    while (reader.Read())
                    {
                        List<string> lst = new List<string>();
                        for (int i = 0; i < fn; i++)
                        {
                            lst.Add(reader[i].ToString());
                        }
                        lstRule.Add(lst);
                    }
                }

                return lstRule;
            }, voltage, stid, StaVoltage);
        }


        private Dictionary<string, List<List<string>>> dictDevModeOtherInfo =
            new Dictionary<string, List<List<string>>>();
        /// <summary>
        /// Cached per strDevDt and strDevModID pair; the rows come from DbAssist's
        /// "GetDevModOtherInfo" query.
        /// </summary>
        public List<List<string>> GetDevModOtherInfo(string strDevDt, string strDevModID)
        {
            return BaseCache.Get<List<List<string>>>(dictDevModeOtherInfo, () =>
            {
                return DbAssist.GetDataList("GetDevModOtherInfo", strDevDt, strDevModID);
            }, strDevDt, strDevModID);
        }

        private Dictionary<string, List<List<string>>> dictDeviceRule = new Dictionary<string, List<List<string>>>();

        //在取规则时，规则前几部分就决定了相应规则，因此把这几条作为字典的键进行缓存
        public List<List<string>> GetDeviceRule(CDevice cDevice,
            string strNode, 
            string strDTOrDevMod, string strOther,string strPrin,
            string strStationVoltage1,
            string strLocationSql)
        {
            // The template is the station's DevSigRule entry for strNode, filled with the
            // remaining arguments; the cache key is strNode plus the next four strings, so
            // strLocationSql and cDevice do not take part in it.
            return BaseCache.Get<List<List<string>>>(dictDeviceRule, () =>
            {
                return DbAssist.GetDataListEx(DbConnect.ConnMain, db.GetSQL(cDevice.Station.DevSigRule[strNode],
                    strDTOrDevMod, strOther, strPrin,strStationVoltage1 , strLocationSql));//设备规则
            }, strNode, strDTOrDevMod, strOther, strPrin, strStationVoltage1);
        }

        private Dictionary<string, List<List<string>>> dictPrinOtherInfo =
            new Dictionary<string, List<List<string>>>();
        /// <summary>
        /// Same caching pattern as GetDevModOtherInfo, keyed by strDevDt and strPrinOptID.
        /// </summary>
        public List<List<string>> GetPrinOtherInfo(string strDevDt, string strPrinOptID)
        {
            return BaseCache.Get<List<List<string>>>(dictPrinOtherInfo, () =>
            {
                return DbAssist.GetDataList("GetPrinOtherInfo", strDevDt, strPrinOptID);
            }, strDevDt, strPrinOptID);
        }
    }
}
