/*
 * Resolves ids from base-data tables (lines, voltages, station, bay and device types) to their
 * text, and caches each table in its own dictionary. Every getter passes its dictionary and a
 * query node name to GetValue. GetValue fills the dictionary from BaseDataSql.xml on first use and
 * afterwards only looks keys up. The overloads that take a DbConnect read from that connection
 * instead of ConnMain, but they fill the same dictionaries, so whichever call runs first decides
 * which database the cache came from.
 */
using System.Collections.Generic;
using System.Web;
using Linger.Common;
using renvoZa.Rule;
using DBAdapte;
using System.Data;

namespace renvoZa.YaoXin
{
    public class CBaseData : BaseCache
    {
        public const string xml = "BaseDataSql.xml";
        //获取线路表
        private Dictionary<string, string> dicLine = new Dictionary<string, string>();

        public string GetLine(string lineid)
        {
            return GetValue(dicLine, lineid, "AllLine");
        }
        //获取电压等级表
        private Dictionary<string, string> dictVoltage = new Dictionary<string, string>();

        public string GetVoltage(string volid)
        {
            return GetValue(dictVoltage, volid, "GetVoltage");
        }
        public string GetVoltage(string volid,DbConnect dbConnect)
        {
            return GetValue(dictVoltage, volid, "GetVoltage", dbConnect);
        }
        //获取变电站类型表
        private Dictionary<string, string> dictStationType = new Dictionary<string, string>();

        public string GetStationType(string stid)
        {
            return GetValue(dictStationType, stid, "AllStationType");
        }
        //获取间隔类型表
        private Dictionary<string, string> dictSpaceType = new Dictionary<string, string>();

        public string GetSpaceType(string stid)
        {
            return GetValue(dictSpaceType, stid, "AllSpaceType");
        }
        public string GetSpaceType(string stid,DbConnect dbConnect)
        {
            return GetValue(dictSpaceType, stid, "AllSpaceType",dbConnect);
        }
        //获取设备类型表
        private Dictionary<string, string> dictDeviceType = new Dictionary<string, string>();

        public string GetDeviceType(string dtid)
        {
            return GetValue(dictDeviceType, dtid, "AllDeviceType");
        }
        //获取遥信类型表
        private Dictionary<string, string> dictSignalType = new Dictionary<string, string>();
        //获取告警等级表
        private Dictionary<string, string> dictWarnLevel = new Dictionary<string, string>();
        //获取间隔、位置与设备类型的关系表
        private Dictionary<string, string> dictSpaceWeizhiDevType = new Dictionary<string, string>();


        //获取特定的项值
        public string GetValue(Dictionary<string, string> dict, string key, string strSQL)
        {
            // Loading happens only while the dictionary is empty. A query that returns no rows
            // leaves it empty, so the query runs again on every call.
            if (dict.Count == 0)
            {
                DBAdapter dadp = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
                using (IDataReader dr = dadp.ExecuteReader(Class1.GetXmlObj(xml).GetSqlString(strSQL)))
                {
                    while (dr.Read())
                    {
                        // Column 0 is the key and column 1 the value; an id repeated in the result
                        // keeps the value of the last row read.
                        dict[dr[0].ToString()] = dr[1].ToString();
                    }
                }
            }

            // An unknown key yields string.Empty rather than an exception, so callers cannot tell
            // a missing id from an empty stored value.
            if (dict.ContainsKey(key))
                return dict[key];
            else
                return string.Empty;
        }
        public string GetValue(Dictionary<string, string> dict, string key, string strSQL, DbConnect dbConnect)
        {
            if (dict.Count == 0)
            {
                // This works like the other overload, except that the adapter is chosen by the
                // enum member's name; for example, DbConnect.ConnMain picks "ConnMain".
                DBAdapter dadp = YshGrid.GetCurrDBManager().GetDBAdapter(dbConnect.ToString());
                using (IDataReader dr = dadp.ExecuteReader(Class1.GetXmlObj(xml).GetSqlString(strSQL)))
                {
                    while (dr.Read())
                    {
                        dict[dr[0].ToString()] = dr[1].ToString();
                    }
                }
            }

            if (dict.ContainsKey(key))
                return dict[key];
            else
                return string.Empty;
        }
    }
}
