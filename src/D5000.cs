/*
 * Builds D5000 signal-address strings for one substation and writes them back to the database. A
 * constructor loads the station record and derives its area, a voltage string with "kV" removed,
 * and a short station name. The GetYx overloads look up a device or bay configuration row,
 * substitute its text into a signal rule, fill the {地区}, {站名} and {变压器编号} placeholders, and strip
 * whitespace. RefreshD5000Desc walks the station, then each bay and each bay's devices, computing
 * one description per signal and sending the updates in bulk.
 */
using Linger.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace renvoZa
{
    public class D5000
    {
        public string Area { get; set; }
        public string StationName { get; set; }
        public YaoXin.CStation cStation { get; set; }
        public string StationVol { get; set; }

        /// <summary>
        /// Prepended by GetYc, GetYk and GetYt; this class never assigns it beyond the empty
        /// default.
        /// </summary>
        public string strLocation = string.Empty;

        public const string D5000XML = "D5000.xml";

        public D5000(string strStationID)
        {
            cStation = new YaoXin.CStation(strStationID);

            Area = cStation.Area;

            StationVol = cStation.Voltage1Name.Replace("kV", "");

            // The lazy group stops before an optional parenthesised suffix, so "220kV东湖(新)变电站"
            // gives "东湖"; without a match StationName stays null and {站名} is later replaced by
            // nothing.
            Regex rx = new Regex(@"\d+kV(.+?)(\(.+\))?变电站");

            Match m = rx.Match(cStation.StationName);
            if (m.Success)
            {
                StationName = m.Groups[1].Value.Trim();
            }

        }

        /// <summary>
        /// Same derivation as the other constructor, but the station and its voltage are read
        /// through the supplied connection.
        /// </summary>
        public D5000(string strStationID, DbConnect dbConnect)
        {
            cStation = new YaoXin.CStation(strStationID, dbConnect);

            Area = cStation.Area;

            StationVol = cStation.GetVoltage1Name(dbConnect).Replace("kV", "");

            Regex rx = new Regex(@"\d+kV(.+?)(\(.+\))?变电站");

            Match m = rx.Match(cStation.StationName);
            if (m.Success)
            {
                StationName = m.Groups[1].Value.Trim();
            }

        }

        /// <summary>
        /// 获取遥信的D5000表达式
        /// </summary>
        /// <param name="cDevice"></param>
        public string GetYx(string strSignalRule, bool bIfLocation, YaoXin.CDevice cDevice)
        {
            // Assumes at least one info row; its fields 1, 3 and 4 build the key used to find the
            // device's D5000 configuration.
            List<List<string>> devinfos = YaoXin.CDevice.GetOtherInfo(cDevice.DeviceID);

            string strDevOtherInfo = YaoXin.CDevice.GetDevModOtherInfo(devinfos[0][1], "0", devinfos[0][3], devinfos[0][4]);


            // rs[0] is the token searched for in the rule and rs[1] its replacement, which may
            // hold two alternatives separated by "&&".
            List<string> rs = DbAssist.GetDataEx(D5000XML, "GetD5000DeviceConfig", new object[] { strDevOtherInfo, this.StationVol });

            if (rs.Count == 0 || string.IsNullOrEmpty(rs[0]))
                return "";

            if(!strSignalRule.Contains(rs[0]))
                return "";

            // With rs[1] = "A&&B" a location signal takes "B" and others take "A"; if rs[1] is
            // just "A", location signals get "".
            if (bIfLocation && rs[1].Split(new string[] { "&&" }, StringSplitOptions.None).Length < 2)
                return "";

            string strRule = strSignalRule.Replace(rs[0], rs[1].Split(new string[] { "&&" }, StringSplitOptions.None)[bIfLocation ? 1 : 0]);
            strRule = ReplacePrefix(strRule, cDevice.Space);
            // After prefix filling, ConfigOfRuleReplace applies device-specific substitutions,
            // then every whitespace character is removed.
            return new Regex(@"\s+", RegexOptions.Compiled).Replace(ConfigOfRuleReplace.Replace(strRule, cDevice), "");

        }

        public string GetYx(string strSignalRule, YaoXin.CSpace cSpace)
        {

            // Bay configuration is keyed by bay voltage, bay type and station voltage, and rs[1]
            // is used whole, without a "&&" split.
            List<string> rs = DbAssist.GetDataEx(D5000XML, "GetD5000SpaceConfig", new object[] { cSpace.Voltage, cSpace.SpaceType, this.StationVol });


            if (rs.Count == 0 || string.IsNullOrEmpty(rs[0]))
                return "";

            if (!strSignalRule.Contains(rs[0]))
                return "";

            string strRule = strSignalRule.Replace(rs[0], rs[1]);
            strRule = ReplacePrefix(strRule, cSpace);
            return new Regex(@"\s+", RegexOptions.Compiled).Replace(ConfigOfRuleReplace.Replace(strRule, cSpace), "");

        }

        public string GetYx(YaoXin.CStation cStation)
        {

            // The station-wide template has no {变压器编号}, so the null bay is never dereferenced.
            return ReplacePrefix("{地区}.{站名}/全站事故总信号", null);

        }

        private string ReplacePrefix(string strRule, YaoXin.CSpace cSpace)
        {

            // Resolving this placeholder needs a non-null bay; its parent's number like "#2主变"
            // becomes "2#变压器", while other digits or no match leave the placeholder in place.
            if (strRule.Contains("{变压器编号}"))
            {
                Regex rx = new Regex(@"#([1-6])主变");
                Match m = rx.Match(new YaoXin.CSpace(cSpace.ParentID).SpaceNum);
                if (m.Success)
                {
                    strRule = strRule.Replace("{变压器编号}", m.Groups[1].Value.Trim() + "#变压器");
                }
            }

            return strRule.Replace("{地区}", this.Area).Replace("{站名}", this.StationName);
        }

        /// <summary>
        /// 获取遥测的D5000表达式
        /// </summary>
        public string GetYc(string strVol, string strSpaceNum, string strSignalInfo)
        {

            // With an empty strLocation, "110kV", "X" and "Y" yield "110kV.X/Y"; an empty or "其他"
            // voltage drops the voltage segment.
            return strLocation + ((strVol != "" && strVol != "其他") ? strVol + "." : "") + strSpaceNum + "/" + strSignalInfo;

        }

        /// <summary>
        /// 获取遥控的D5000表达式
        /// </summary>
        public string GetYk(string strVol, string strSignalInfo)
        {

            // Same voltage rule as GetYc, but without a bay segment.
            return strLocation + ((strVol != "" && strVol != "其他") ? strVol + "." : "") + strSignalInfo;

        }

        /// <summary>
        /// 获取遥调的D5000表达式
        /// </summary>
        public string GetYt(string strVol, string strSignalInfo)
        {

            return strLocation + ((strVol != "" && strVol != "其他") ? strVol + "." : "") + strSignalInfo;
        }

        /// <summary>
        /// 刷新站间隔设备的遥信配置
        /// </summary>
        public void RefreshD5000Desc()
        {
            // Station first, then every bay from GetSpaces(""), each followed by its devices.
            this.RefreshStationD5000Desc(this.cStation);
            foreach (YaoXin.CSpace cSpace in cStation.GetSpaces(""))
            {
                this.RefreshSpaceD5000Desc(cSpace);
                foreach (YaoXin.CDevice cDevice in cSpace.GetDevices())
                {
                    this.RefreshDeviceD5000Desc(cDevice);
                }
            }

        }

        private void RefreshStationD5000Desc(YaoXin.CStation cStation)
        {
            // Without a rule the station update is skipped; the update is keyed by the rule text
            // itself rather than an ID.
            string strSignalRule = CommonOpe.ToStr(DbAssist.GetSingleEx(D5000XML, "GetStationSignalRule", new object[] { cStation.StationID }), "");

            if (string.IsNullOrEmpty(strSignalRule))
                return;

            string strD5000Desc = GetYx(cStation);

            DbAssist.ExecuteSqlEx(D5000XML, "UpdateStationSignalD5000Desc", new object[] { strSignalRule, strD5000Desc });

        }

        private void RefreshSpaceD5000Desc(YaoXin.CSpace cSpace)
        {

            // Each bay and device refresh fetches the adapter and the SQL template anew.
            DBAdapte.DBAdapter dBAdapter = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            XmlHelper xmlHelper = DbAssist.GetXmlObj(D5000XML);

            //Update

            string sUpdateSql = xmlHelper.GetSqlString("UpdateSpaceSignalD5000Desc");

            List<List<string>> signalinfos = DbAssist.GetDataListEx(D5000XML, "GetSpaceSignalRule", new object[] { cSpace.SpaceID });
            List<string> updatesqls = new List<string>();
            foreach (List<string> signalinfo in signalinfos)
            {
                string strSignalID = signalinfo[0];
                string strSignalRule = signalinfo[1];
                // Bay rules are used as stored, whereas device rules are decrypted first.
                string strSignalD5000 = GetYx(strSignalRule, cSpace);

                // An empty result from GetYx is still written, clearing that signal's description.
                updatesqls.Add(dBAdapter.GetSQL(sUpdateSql, new object[] { strSignalID, strSignalD5000 }));

            }

            // Runs the collected statements together, passing 200 as the batch argument.
            if (updatesqls.Count > 0) dBAdapter.ExecuteHugeCommands(updatesqls, 200);


        }

        private void RefreshDeviceD5000Desc(YaoXin.CDevice cDevice)
        {

            DBAdapte.DBAdapter dBAdapter = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            XmlHelper xmlHelper = DbAssist.GetXmlObj(D5000XML);

            //Update

            string sUpdateSql = xmlHelper.GetSqlString("UpdateSignalMainD5000Desc");

            List<List<string>> signalinfos = DbAssist.GetDataListEx(D5000XML, "GetSignalMainRule", new object[] { cDevice.DeviceID });
            List<string> updatesqls = new List<string>();
            foreach (List<string> signalinfo in signalinfos)
            {
                string strSignalID = signalinfo[0];
                string strSignalRule = signalinfo[1];
                // Only "1" marks a location signal; any other value selects the non-location
                // alternative.
                string strIfLocation = signalinfo[2];

                strSignalRule = CommonOpe.GetDecryptInfo(strSignalRule);
                string strSignalD5000 = GetYx(strSignalRule, strIfLocation == "1", cDevice);

                updatesqls.Add(dBAdapter.GetSQL(sUpdateSql, new object[] { strSignalID, strSignalD5000 }));

            }

            if (updatesqls.Count > 0) dBAdapter.ExecuteHugeCommands(updatesqls, 200);


        }




    }
}
