/*
 * Loads one device's record and uses it to generate, delete and rename that device's signal rows
 * in the database. The constructors read the device's fields and build RuleData, a copy of its
 * space's rule values with DevNum and DevModel overridden. MakeSignal is the main generation path.
 * It gets the type, model and OtherID from GetOtherInfo and chooses a rule query for each signal
 * kind through a map of DeviceInfo objects. It then calls CreateDeviceSig once per signal level;
 * that method fetches rules from the YxRule cache, fills placeholders through ConfigOfRuleReplace
 * with this device, and runs the resulting insert SQL. RefreshSignal and RefreshStandard reread
 * the device's stored rules and produce update SQL instead, while the static helpers resolve
 * OtherIDs and signal explanations by falling back from exact voltage and space-type matches to
 * rows holding "0".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using Linger.Web;
using Linger.Common;
using DBAdapte;
using AjaxPro;
using renvoZa.Rule;
using NPOI.SS.UserModel;
using System.Web.UI;

namespace renvoZa.YaoXin
{
    /// <summary>
    /// 设备类
    /// </summary>
    public class CDevice
    {
        /// <summary>
        /// Read from the session once, when the object is created; CreateDeviceSig writes it into
        /// the user column of the inserted signal rows.
        /// </summary>
        protected string usernum = Pager.getSession("usernum");
        /// <summary>
        /// Used only by DeviceTypeName to turn DeviceTypeID into a name.
        /// </summary>
        protected CBaseData bd = YshGrid.GetCache<CBaseData>();

        /// <summary>
        /// Cached station and space. The constructors set them, or the Space getter fills them on
        /// first use.
        /// </summary>
        private CStation s = null;
        private CSpace sp = null;

        /// <summary>
        /// If GetDeviceInfo returns no row, only DeviceID is set and RuleData stays null, so later
        /// calls that index RuleData would fail.
        /// </summary>
        public CDevice(string strDev)
        {
            LoadData(strDev);
        }
        /// <summary>
        /// Supplying the station lets the Space getter ask sta.GetSpace instead of constructing a
        /// new CSpace.
        /// </summary>
        public CDevice(string strDev, CStation sta)
        {
            s = sta;
            LoadData(strDev);
        }
        /// <summary>
        /// Reader column order: 0 device ID, 1 space ID, 2 DevNum, 3 type, 4 factory, 5 model ID, 6
        /// discard flag, 7 model text, 8 online flag, 9 rule name, 10 TempID. The flags are true
        /// only when the text is exactly "1".
        /// </summary>
        public CDevice(CStation sta, IDataReader reader)
        {
            s = sta;

            DeviceID = reader[0].ToString();
            SpaceId = reader[1].ToString();
            // The space is resolved now because LoadRuleData, called at the end, reads
            // Space.RuleData.
            sp = sta.GetSpace(SpaceId);
            DevNum = reader[2].ToString();
            DeviceTypeID = reader[3].ToString();
            FactoryID = reader[4].ToString();
            DeviceModelID = reader[5].ToString();
            IsDiscard = reader[6].ToString() == "1";
            DeviceModel = reader[7].ToString();
            IsOnline = reader[8].ToString() == "1";
            RuleName = reader[9].ToString();
            TempID = reader[10].ToString();

            // Must run after column 7 is read, because LoadRuleData copies DeviceModel into
            // RuleData.
            LoadRuleData(DevNum);
        }

        /// <summary>
        /// Builds a new dictionary so that the overrides below leave the space's own RuleData
        /// unchanged.
        /// </summary>
        public void LoadRuleData(string strDevNum)
        {
            RuleData = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> k in Space.RuleData)
            {
                RuleData[k.Key] = k.Value;
            }

            RuleData["DevNum"] = strDevNum;
            RuleData["DevModel"] = DeviceModel;
            string strMidRule = RuleData["DevModel"];

            // Removes everything from the first '[' through the last ']'. Example: "K-110kV[A]X"
            // becomes "K-110kVX", while a model with no '[' is kept as is.
            if (strMidRule.IndexOf('[') > -1)
                RuleData["DevModel"] = strMidRule.Substring(0, strMidRule.IndexOf('[')) + strMidRule.Substring(strMidRule.LastIndexOf(']') + 1);
        }

        /// <summary>
        /// Same fields as the reader constructor but one column earlier, because the device ID is
        /// the query argument and is not among the returned columns.
        /// </summary>
        public void LoadData(string strDev)
        {
            DeviceID = strDev;
            List<string> lstInfo = DbAssist.GetData("GetDeviceInfo", DeviceID);
            // No row: returns with every other property at its default and RuleData null.
            if (lstInfo.Count == 0)
                return;

            SpaceId = lstInfo[0];
            DevNum = lstInfo[1];
            DeviceTypeID = lstInfo[2];
            FactoryID = lstInfo[3];
            DeviceModelID = lstInfo[4];
            IsDiscard = lstInfo[5] == "1";
            DeviceModel = lstInfo[6];
            IsOnline = lstInfo[7] == "1";
            RuleName = lstInfo[8];
            TempID = lstInfo[9];

            RuleData = new Dictionary<string, string>();

            // When no station was supplied, this first access to Space constructs a CSpace from
            // SpaceId and takes its station.
            foreach (KeyValuePair<string, string> k in Space.RuleData)
            {
                RuleData[k.Key] = k.Value;
            }

            RuleData["DevNum"] = lstInfo[1];
            RuleData["DevModel"] = DeviceModel;
            string strMidRule = RuleData["DevModel"];

            if (strMidRule.IndexOf('[') > -1)
                RuleData["DevModel"] = strMidRule.Substring(0, strMidRule.IndexOf('[')) + strMidRule.Substring(strMidRule.LastIndexOf(']') + 1);
        }

        /// <summary>
        /// Per-device rule values. RefreshSignal replaces DevNum with the resolved rule name before
        /// it rebuilds the signal names.
        /// </summary>
        public Dictionary<string, string> RuleData { get; set; }
        /// <summary>
        /// Goes through Space, so reading Station may trigger the lazy space load.
        /// </summary>
        public CStation Station { get { return this.Space.Station; } }
        /// <summary>
        /// Lazy resolution: with a known station the space comes from the station; otherwise a
        /// CSpace is built from SpaceId and its station is kept as well. The result is cached in
        /// sp.
        /// </summary>
        public CSpace Space
        {
            get
            {
                if (sp == null)
                {
                    if (s != null)
                        sp = s.GetSpace(SpaceId);
                    else
                    {
                        sp = new CSpace(SpaceId);
                        s = sp.Station;
                    }
                }

                return sp;
            }
        }
        public string DevNum { get; set; }
        public string DeviceID { get; set; }
        /// <summary>
        /// This property and the others that forward to Space below each trigger the lazy space
        /// load on first use.
        /// </summary>
        public string SpaceNum { get { return Space.SpaceNum; } }
        public string SpaceId { get; set; }
        public string VoltageValue { get { return Space.VoltageValue; } }
        public string StaID { get { return Space.StaID; } }
        public string StaName { get { return Space.StaName; } }
        public bool IsDiscard { get; set; }
        public bool IsBackupSpace { get { return Space.IsBackupSpace; } }
        public bool IsOnline { get; set; }

        public string RuleName { get; set; }
        public string DeviceTypeID { get; set; }
        /// <summary>
        /// Looked up in the cached CBaseData on every read and not stored.
        /// </summary>
        public string DeviceTypeName { get { return bd.GetDeviceType(DeviceTypeID); } }
        public string FactoryID { get; set; }
        public string DeviceModelID { get; set; }//设备型号对应的类型
        public string DeviceModel { get; set; }//设备型号，如“K-110kV内桥主变断路器测控装置”
        public string TempID { get; set; }//命名ID

        /// <summary>
        /// Make设备全信号对象
        /// </summary>
        /// <param name="bDeviceSignal">命名：（True为命了设备信号，False不命名设备信号）</param>
        /// <param name="bStandardSignal">标准：（True为命了设备标准信号，False不命名设备标准信号）</param>
        /// <param name="bCreate">True：直接生成</param>
        public void MakeSignal(bool bDeviceSignal, bool bStandardSignal, bool bCreate)
        {
            // A device in a backup space produces nothing unless the station enables backup-space
            // location signals.
            if (IsBackupSpace && !Station.BackupSpaceLocationSignal)
                return;

            // When not creating directly, the device's existing signals of the selected kinds are
            // deleted first, so the inserts below replace them.
            if (!bCreate)
                DeleteSignal(bDeviceSignal, bStandardSignal);

            DBAdapte.DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter(DbConnect.ConnMain.ToString());
            // The XML helper is used only to build the location filter in GetLocationSql.
            XmlHelper helper = Class1.GetXmlObj("InsertSignalSql.xml");

            // Row 0 holds: [0] device type, [1] DevDt, [2] resolved OtherID, [3] voltage ID, [4]
            // space-type ID, and as its last column a principle voltage ID. If there is no row,
            // nothing is generated.
            List<List<string>> lstOther = GetOtherInfo(DeviceID);
            if (lstOther.Count == 0)
                return;

            // Column 0 also becomes the starting DevMod of every DeviceInfo below; the value "-1"
            // later skips the whole device-signal block.
            string strDeviceTypeID = lstOther[0][0];
            string strDevDt = lstOther[0][1];
            string strPrinOthID = lstOther[0][2];

            // DevSigRule maps logical keys to SQL text. Keys with strSmartSuffix appended choose
            // the variant for this voltage and line, and a missing key throws
            // KeyNotFoundException.
            Dictionary<string, string> dic = Station.DevSigRule;
            string strSmartSuffix = Station.GetSmartSuffix(Space.Voltage, Space.Line);

            // One entry per signal kind. Each starts with column 0 as DevMod and the resolved
            // OtherID, takes its check SQL from DevSigRule, and is flagged for standard naming
            // when the config key "<kind>MakeStandardSignal" equals "1". Only the YX and GJ check
            // keys use the smart suffix.
            Dictionary<string, DeviceInfo> dicOpt = new Dictionary<string, DeviceInfo>()
            {
                {"YX",new DeviceInfo(strDeviceTypeID,strPrinOthID,dic["GetYXSigRuleCount"+strSmartSuffix],CommonOpe.GetConfig("YXMakeStandardSignal")=="1")},
                {"YC",new DeviceInfo(strDeviceTypeID,strPrinOthID,dic["GetYaoCeSigRuleCount"],CommonOpe.GetConfig("YCMakeStandardSignal")=="1")},
                {"YCOL",new DeviceInfo(strDeviceTypeID,strPrinOthID,dic["GetYCSigRuleCount"],CommonOpe.GetConfig("YCOLMakeStandardSignal")=="1")},
                {"YK",new DeviceInfo(strDeviceTypeID,strPrinOthID,dic["GetYaoKongSigRuleCount"],CommonOpe.GetConfig("YKMakeStandardSignal")=="1")},
                {"YT",new DeviceInfo(strDeviceTypeID,strPrinOthID,dic["GetYaoTiaoSigRuleCount"],CommonOpe.GetConfig("YTMakeStandardSignal")=="1")},
                {"GJ",new DeviceInfo(strDeviceTypeID,strPrinOthID,dic["GetGJSigRuleCount"+strSmartSuffix],CommonOpe.GetConfig("GJMakeStandardSignal")=="1")},
            };

            // Resolves the OtherID with model "0", meaning the type-level rule set with no
            // model-specific entry.
            string strOtherInfo = GetDevModOtherInfo(strDevDt, "0", lstOther[0][3], lstOther[0][4]);

            // For each kind flagged for standard naming whose check query finds no rows, DevMod is
            // reset to "0" and OtherInfo to the type-level value. The loop further down then
            // treats that kind as having no model rules.
            foreach (KeyValuePair<string, DeviceInfo> k in dicOpt)
            {
                DeviceInfo m = k.Value;
                if (m.MakeStandardSingal && JudgeCommonOtherInfo(strDevDt, m))
                {
                    m.DevMod = "0";
                    m.OtherInfo = strOtherInfo;
                }
            }

            // Stays empty until the principle voltages are joined below. The location-variant
            // calls at 218–221 run before that join and therefore always receive "".
            string strPrin = "";

            // Empty unless the device is in a backup space and the station enables location
            // signals; in that case it is a WHERE fragment built with "1".
            string strLocationSql = GetLocationSql(db, helper);//远动点备用间隔生成标识

            // Device signals need a real device type; "-1" skips this whole block.
            if (bDeviceSignal && strDeviceTypeID != "-1")
            {
                List<string> lstVolID = GetDevicePrincipleVolID(lstOther);

                // Layout of each array: [0] rule query name, [1] insert SQL, [2] SQL that reads
                // existing rule IDs and flags for this device, or "" when none is needed.
                string[] arrGetOriRule = { "GetOriginalSigRuleByModOth", dic["InsertOriginalSigHasIndex"], dic["GetDevRuleID"] };//原始信号及描述的规则获取
                string[] arrGetDevRule = { "GetDevSigRuleByModOth", dic["InsertDevSigHasIndex"], dic["GetEndRuleID"] };//设备信号及描述的规则获取
                string[] arrGetEndRule = { "GetEndSigRuleByModOth", dic["InsertEndSigHasIndex"], dic["GetMainRuleID"] };//末位信号及描述的规则获取
                string[] arrGetMainRule = { "GetMainRuleByModOth", dic["InsertMainSigHasIndex"], "" };//主信号及描述的规则获取

                string[] arrGetAlertRule = { "GetAlertSigRuleByModOth", dic["InsertAlertSigHasIndex"], "" };//告警类信号及描述的规则获取
                string[] arrGetYaoceRule = { "GetYaoceRuleByDT", dic["InsertDevYaoceHasIndex"], "" };//遥测类信号及描述的规则获取
                string[] arrGetYKRule = { "GetYaokongZdRuleByDT", dic["InsertDevYaokongZdHasIndex"], dic["GetYKDKRuleID"] };//遥控类信号及描述的规则获取
                string[] arrGetYKDKRule = { "GetYaokongDkdRuleByDT", dic["InsertDevYaokongDkdHasIndex"], "" };//遥控类信号及描述的规则获取
                string[] arrGetYTRule = { "GetYaotiaoRuleByDT", dic["InsertDevYaotiaoHasIndex"], "" };//遥调类信号及描述的规则获取
                // For YCOL, slot 0 holds SQL text from DevSigRule instead of a query name, because
                // MakeYcSignal formats and runs it directly.
                string[] arrGetYCRule = { dic["GetYCRuleByModOth"], dic["InsertYCSig"], "" };//元件量测类信号及描述的规则获取

                // When YX still has a model-specific DevMod and location signals are enabled, an
                // extra pass creates location variants. This pass uses the type-level DevDt and
                // OtherInfo and no location filter, at levels main, end, device and original.
                if (dicOpt["YX"].DevMod != "" && dicOpt["YX"].DevMod != "0" && CommonOpe.GetConfig("MakeStandardLocationSignal") == "1")
                {
                    CreateDeviceSig(db, strDevDt, strOtherInfo, strPrin, "", new string[] { "GetMainRuleLocationByModOth", arrGetMainRule[1], arrGetMainRule[2] }, strSmartSuffix, 3);
                    CreateDeviceSig(db, strDevDt, strOtherInfo, strPrin, "", new string[] { "GetEndRuleLocationByModOth", arrGetEndRule[1], arrGetEndRule[2] }, strSmartSuffix, 2);
                    CreateDeviceSig(db, strDevDt, strOtherInfo, strPrin, "", new string[] { "GetDevRuleLocationByModOth", arrGetDevRule[1], arrGetDevRule[2] }, strSmartSuffix, 1);
                    CreateDeviceSig(db, strDevDt, strOtherInfo, strPrin, "", new string[] { "GetOriRuleLocationByModOth", arrGetOriRule[1], arrGetOriRule[2] }, strSmartSuffix, 0);
                }

                // Example: principle voltages ["12","15"] give strPrin "12,15".
                if (lstVolID.Count > 0)
                    strPrin = string.Join(",", lstVolID);

                //未定义设备型号规则的信号按设备类型获取规则
                foreach (KeyValuePair<string, DeviceInfo> k in dicOpt)
                {
                    DeviceInfo m = k.Value;
                    if (m.DevMod != "" && m.DevMod != "0")
                        continue;

                    // Changes the DeviceInfo object stored in dicOpt, so the CreateDeviceSig calls
                    // below read this DevMod.
                    m.DevMod = strDevDt;

                    if (lstVolID.Count > 0)
                    {
                        switch (k.Key)
                        {
                            case "YX":
                                arrGetOriRule[0] = "GetOriginalSigRuleByPrinVol";
                                arrGetDevRule[0] = "GetDevSigRuleByPrinVol";
                                arrGetEndRule[0] = "GetEndSigRuleByPrinVol";
                                arrGetMainRule[0] = "GetMainRuleByPrinVol";
                                break;
                            case "GJ":
                                arrGetAlertRule[0] = "GetAlertSigRuleByPrinVol";
                                break;
                            case "YC":
                                arrGetYaoceRule[0] = "GetYaoceRuleByPrinVol";
                                break;
                            case "YK":
                                arrGetYKRule[0] = "GetYaokongZdRuleByPrinVol";
                                arrGetYKDKRule[0] = "GetYaokongDkdRuleByPrinVol";
                                break;
                            case "YT":
                                arrGetYTRule[0] = "GetYaotiaoRuleByPrinVol";
                                break;
                            case "YCOL":
                                arrGetYCRule[0] = dic["GetYCRuleByPrinVol"];
                                break;
                        }
                    }
                    else
                    {
                        switch (k.Key)
                        {
                            case "YX":
                                arrGetOriRule[0] = "GetOriginalSigRuleByDT";
                                arrGetDevRule[0] = "GetDevSigRuleByDT";
                                arrGetEndRule[0] = "GetEndSigRuleByDt";
                                arrGetMainRule[0] = "GetMainRuleByDt";
                                break;
                            case "GJ":
                                arrGetAlertRule[0] = "GetAlertSigRuleByDT";
                                break;
                            case "YC":
                                arrGetYaoceRule[0] = "GetYaoceRuleByDT";
                                break;
                            case "YK":
                                arrGetYKRule[0] = "GetYaokongZdRuleByDT";
                                arrGetYKDKRule[0] = "GetYaokongDkdRuleByDT";
                                break;
                            case "YT":
                                arrGetYTRule[0] = "GetYaotiaoRuleByDT";
                                break;
                            case "YCOL":
                                arrGetYCRule[0] = dic["GetYCRuleByDt"];
                                break;
                        }
                    }
                }

                // The order matters. End reads GetMainRuleID, device reads GetEndRuleID and
                // original reads GetDevRuleID when CreateDeviceSig starts, so each level looks up
                // the rows that the previous call has just inserted.
                CreateDeviceSig(db, dicOpt["YX"].DevMod, dicOpt["YX"].OtherInfo, strPrin, strLocationSql, arrGetMainRule, strSmartSuffix, 3);
                CreateDeviceSig(db, dicOpt["YX"].DevMod, dicOpt["YX"].OtherInfo, strPrin, strLocationSql, arrGetEndRule, strSmartSuffix, 2);
                CreateDeviceSig(db, dicOpt["GJ"].DevMod, dicOpt["GJ"].OtherInfo, strPrin, strLocationSql, arrGetAlertRule, strSmartSuffix, 5);
                CreateDeviceSig(db, dicOpt["YX"].DevMod, dicOpt["YX"].OtherInfo, strPrin, strLocationSql, arrGetDevRule, strSmartSuffix, 1);
                CreateDeviceSig(db, dicOpt["YX"].DevMod, dicOpt["YX"].OtherInfo, strPrin, strLocationSql, arrGetOriRule, strSmartSuffix, 0);

                // These kinds always use the type-level DevDt and OtherInfo, with no location
                // filter and no suffix. YK-DK (8) runs before YK (7) because the YK array reads
                // GetYKDKRuleID.
                CreateDeviceSig(db, strDevDt, strOtherInfo, strPrin, "", arrGetYaoceRule, "", 6);
                CreateDeviceSig(db, strDevDt, strOtherInfo, strPrin, "", arrGetYKDKRule, "", 8);
                CreateDeviceSig(db, strDevDt, strOtherInfo, strPrin, "", arrGetYKRule, "", 7);
                CreateDeviceSig(db, strDevDt, strOtherInfo, strPrin, "", arrGetYTRule, "", 10);
                // Online-element signals are generated only for online devices.
                if (IsOnline)
                    MakeYcSignal(db, dicOpt["YCOL"].DevMod, dicOpt["YCOL"].OtherInfo, strPrin, arrGetYCRule);
            }

            // Standard signals are skipped for discarded devices, and they always use the
            // type-level DevDt.
            if (bStandardSignal && !IsDiscard)
            {
                List<string> lstVolID = GetDevicePrincipleVolID(lstOther);
                string[] arrGetMainRule = { "GetMainRuleByDt", dic["InsertDeviceStanSig"], "" };//主信号及描述的规则获取

                //遥测标准信号及描述的规则获取
                string[] arrGetYaoceRule = { "GetYaoceRuleByDT", dic["InsertYCStandardSig"], "" };
                //遥控标准信号及描述的规则获取
                string[] arrGetYaokongRule = { "GetYaokongDkdRuleByDT", dic["InsertYKStandardSig"], "" };
                //遥调标准信号及描述的规则获取
                string[] arrGetYaotiaoRule = { "GetYaotiaoRuleByDT", dic["InsertYTStandardSig"], "" };
                // Recomputes the principle voltages here, because this block can run even when the
                // device-signal block did not.
                if (lstVolID.Count > 0)
                {
                    strPrin = string.Join(",", lstVolID);
                    arrGetMainRule[0] = "GetMainRuleByPrinVol"; //主信号及描述的规则获取
                    arrGetYaoceRule[0] = "GetYaoceRuleByPrinVol";
                    arrGetYaokongRule[0] = "GetYaokongDkdRuleByPrinVol";
                    arrGetYaotiaoRule[0] = "GetYaotiaoRuleByPrinVol";
                }
                // Only the main standard signals get the location filter and the suffix. The YC,
                // YK and YT standard sets all share type 9 and its column layout.
                CreateDeviceSig(db, strDevDt, strOtherInfo, strPrin, strLocationSql, arrGetMainRule, strSmartSuffix, 4);
                CreateDeviceSig(db, strDevDt, strOtherInfo, strPrin, "", arrGetYaoceRule, "", 9);
                CreateDeviceSig(db, strDevDt, strOtherInfo, strPrin, "", arrGetYaokongRule, "", 9);
                CreateDeviceSig(db, strDevDt, strOtherInfo, strPrin, "", arrGetYaotiaoRule, "", 9);
            }
        }

        /// <summary>
        /// 判断命名定义中的规则表的OtherID字段是否一致
        /// </summary>
        /// <param name="strDevDt"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool JudgeCommonOtherInfo(string strDevDt, DeviceInfo info)
        {
            // Returns false when the kind has no model-specific DevMod. Otherwise it returns true
            // only when CheckSql, given (DevDt, DevMod, OtherInfo, "0"), returns no rows.
            if (info.DevMod == "" || info.DevMod == "0")
                return false;

            // This overload always reads through the ConnMain connection.
            DBAdapte.DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            return !db.IsHasData(db.GetSQL(info.CheckSql, new object[] { strDevDt, info.DevMod, info.OtherInfo, "0" }));//存在跨设备元件信息数据
        }

        /// <summary>
        /// 判断命名定义中的规则表的OtherID字段是否一致
        /// </summary>
        /// <param name="strDevDt"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool JudgeCommonOtherInfo(string strDevDt, DeviceInfo info,DbConnect dbConnect)
        {
            // Same test as the overload above, but it reads through the supplied connection.
            if (info.DevMod == "" || info.DevMod == "0")
                return false;

            DBAdapte.DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter(dbConnect.ToString());
            return !db.IsHasData(db.GetSQL(info.CheckSql, new object[] { strDevDt, info.DevMod, info.OtherInfo, "0" }));//存在跨设备元件信息数据
        }

        /// <summary>
        /// 根据 strDTRule获取注释
        /// </summary>
        /// <param name="db"></param>
        ///<param name="strDevMod">设备型号</param>
        ///<param name="strOther">元件量测信息</param>
        ///<param name="strPrin">规则ID</param>
        ///<param name="strSql"></param>
        ///<param name="arrSql">串</param>
        ///<param name="nType">0：原始
        /// 1：设备
        /// 2. 末位
        /// 3. 主
        /// 4.标准主
        /// 5.告警
        /// 6.遥测
        /// 7.遥控</param>
        public void CreateDeviceSig(DBAdapte.DBAdapter db, string strDTOrDevMod, string strOther, string strPrin, string strLocationSql, string[] arrSql, string strSmartSuffix, int nType)
        {
            // A DevDt or model value of "-1" means there are no rules, so nothing is inserted.
            if (strDTOrDevMod == "-1")
                return;

            // Built once per call from the station ID and used for the YX, YC and YK descriptions.
            D5000 obj5000 = new D5000(StaID);

            // Cached rule rows: [0] rule ID, [1] name template (encrypted for types 0–5), [2]
            // comma-wrapped voltage list, and further columns that depend on the query. The query
            // name is arrSql[0] with the suffix appended.
            List<List<string>> lstData = YshGrid.GetCache<YxRule>().GetDeviceRule(this, arrSql[0] + strSmartSuffix, strDTOrDevMod, strOther, strPrin, Station.Voltage1, strLocationSql);

            List<string> lstRuleSql = new List<string>();

            string strInsertSql = arrSql[1];
            string strUpdateGetRuleSql = arrSql[2];

            Dictionary<string, string> dicUpdate = new Dictionary<string, string>();

            // Maps the rule IDs already stored for this device to their flag. A row with no match
            // gets the literal text "NULL" as its flag.
            if (!string.IsNullOrEmpty(strUpdateGetRuleSql))
            {
                using (IDataReader reader = db.ExecuteReader(strUpdateGetRuleSql, DeviceID))
                {
                    while (reader.Read())
                    {
                        dicUpdate[reader[0].ToString()] = reader[1].ToString();
                    }
                }
            }

            // A 1-based sequence number, appended as the last parameter. It advances only for rows
            // that pass the voltage filter.
            int num = 1;
            foreach (List<string> lstItem in lstData)
            {
                // Copies the cached row so that the edits below leave the cache unchanged. The
                // voltage filter that follows keeps a row when column 2 is empty or ",", or when
                // it contains ",<Voltage1Name>,". Example: ",110kV,220kV," is kept for a 110kV
                // station.
                List<string> lstRInfo = new List<string>();
                lstRInfo.AddRange(lstItem);

                //设备信号的描述拼成以","为结尾的字符串，判断存在指定的电压等级，不存在则排除
                if (!lstRInfo[2].Contains("," + Station.Voltage1Name + ",") && lstRInfo[2] != "" && lstRInfo[2] != ",")
                    continue;

                string strOriFlag = "NULL";
                if (dicUpdate.ContainsKey(lstRInfo[0]))
                    strOriFlag = dicUpdate[lstRInfo[0]];

                string strNamConvert = lstRInfo[1];

                // Types 6–10 store plain names. Types 0–5 are decrypted before the placeholders
                // are replaced.
                bool isKkq = nType >= 6 && nType <= 10;
                lstRInfo[1] = ConfigOfRuleReplace.Replace(isKkq ? strNamConvert : CommonOpe.GetDecryptInfo(strNamConvert), this);

                // After filtering, the voltage-list column is reused for the device ID.
                lstRInfo[2] = DeviceID;

                // Each case appends columns in the parameter order of its insert SQL. For any
                // other nType the method returns at the first row and inserts nothing.
                switch (nType)
                {
                    case 0://原始信号
                    case 1://设备信号
                    case 2://末位信号
                        lstRInfo.Add(strNamConvert);
                        lstRInfo.Add(usernum);
                        lstRInfo.Add(strOriFlag);
                        break;
                    case 3://主要信号
                        // For main signals the last rule column is the signal ID used for the
                        // explanation lookup. That column is removed before the D5000 YX text is
                        // built, with column 8 being "1" acting as the location flag. The
                        // explanation flag, the explanation text and the rule remark follow.
                        string str = lstRInfo[lstRInfo.Count - 1];
                        lstRInfo.RemoveAt(lstRInfo.Count - 1);
                        lstRInfo.Add(strNamConvert);
                        lstRInfo.Add(obj5000.GetYx(isKkq?strNamConvert:CommonOpe.GetDecryptInfo(strNamConvert),lstRInfo[8]=="1",this));
                        lstRInfo.Add(usernum);
                        lstRInfo.AddRange(GetSignalExplain(str, Station.Voltage1, Space.Voltage, Space.Line));
                        lstRInfo.Add(GetSignalMainRuleRemark(lstRInfo[0]));
                        break;
                    case 4://标准主要信号
                    case 9://标准遥测信号,标准遥控标准信号,标准遥调标准信号
                        // The row is padded to 8 columns, then columns 5–7 are overwritten.
                        // Example: a 6-column row gains two blanks, and columns 5, 6 and 7 become
                        // station ID, space ID and DevDt.
                        while (lstRInfo.Count < 8)
                        {
                            lstRInfo.Add("");
                        }
                        lstRInfo[5] = StaID;
                        lstRInfo[6] = SpaceId;
                        lstRInfo[7] = strDTOrDevMod;

                        break;
                    case 5://告警信号
                        // The last column is the encrypted device description. Example: alias "A",
                        // station "S", name "N" and description "D" give "A.S/ND".
                        string strDev = CommonOpe.GetDecryptInfo(lstRInfo[lstRInfo.Count - 1]);
                        lstRInfo[1] = CommonOpe.GetConfig("CompanyAlias") + "." + Station.StationName + "/" + lstRInfo[1] + strDev;
                        lstRInfo.RemoveAt(lstRInfo.Count - 1);//设备描述
                        string strAlertName = GudUsing.Encryption.Encrypt(CommonOpe.GetDecryptInfo(strNamConvert) + strDev);
                        lstRInfo.Add(strAlertName);//下标为5
                        lstRInfo.Add(StaID);
                        break;
                    // Telemetry: raw template, D5000 text from voltage, space number and name,
                    // then space ID and user.
                    case 6://遥测信号
                        lstRInfo.Add(strNamConvert);
                        lstRInfo.Add(obj5000.GetYc(VoltageValue, SpaceNum, lstRInfo[1]));
                        lstRInfo.Add(SpaceId);
                        lstRInfo.Add(usernum);
                        break;
                    // Control: like telemetry, but the D5000 text uses only voltage and name, and
                    // the flag from dicUpdate is added at the end.
                    case 7://遥控信号
                        lstRInfo.Add(strNamConvert);
                        lstRInfo.Add(obj5000.GetYk(VoltageValue, lstRInfo[1]));
                        lstRInfo.Add(SpaceId);
                        lstRInfo.Add(usernum);
                        lstRInfo.Add(strOriFlag);
                        break;
                    case 8://遥控代码信号
                        lstRInfo.Add(strNamConvert);
                        lstRInfo.Add(SpaceId);
                        lstRInfo.Add(usernum);
                        break;
                    // Adjustment: column 3 also has its placeholders replaced, followed by the raw
                    // template and the space ID. No user column is added.
                    case 10://遥调
                        lstRInfo.Add(ConfigOfRuleReplace.Replace(lstRInfo[3], this));
                        lstRInfo.Add(strNamConvert);
                        lstRInfo.Add(SpaceId);
                        break;
                    default:
                        return;
                }
                lstRInfo.Add(num.ToString());
                lstRuleSql.Add(db.GetSQL(strInsertSql, lstRInfo.ToArray()));
                num++;
            }
            // The batch executes only when at least one row passed the filter.
            if (lstRuleSql.Count > 0)
                db.ExecuteHugeCommands(lstRuleSql, 200);
        }

        /// <summary>
        /// Make遥测量信号
        /// </summary>
        /// <param name="db"></param>
        /// <param name="strDTOrDevMod">DevMode:strDTOrDevMod="-1"不存在,=0存在未安装设备,=2存在已安装设备</param>
        /// <param name="strOther"></param>
        /// <param name="strPrin"></param>
        /// <param name="arrSql"></param>
        public void MakeYcSignal(DBAdapte.DBAdapter db, string strDTOrDevMod, string strOther, string strPrin, string[] arrSql)
        {
            // arrSql[0] is SQL text formatted with DevMod, OtherInfo and strPrin, and it is read
            // through ConnMain. Unlike CreateDeviceSig, the names are not decrypted and no
            // sequence number is appended.
            List<List<string>> lst = DbAssist.GetDataListEx(DbConnect.ConnMain, db.GetSQL(arrSql[0], strDTOrDevMod, strOther, strPrin));
            List<string> lstRuleSql = new List<string>();
            string strInsertSql = arrSql[1];

            foreach (List<string> lstItem in lst)
            {
                string strTmpName = lstItem[1];
                lstItem[1] = ConfigOfRuleReplace.Replace(strTmpName, this);
                lstItem[2] = DeviceID;
                // The raw template is kept as the last parameter, so a later refresh can rebuild
                // the name.
                lstItem.Add(strTmpName);
                lstRuleSql.Add(db.GetSQL(strInsertSql, lstItem.ToArray()));
            }
            if (lstRuleSql.Count > 0)
                db.ExecuteHugeCommands(lstRuleSql, 200);
        }

        /// <summary>
        /// Make遥测量信号
        /// </summary>
        /// <param name="db"></param>
        /// <param name="strDTOrDevMod">DevMode:strDTOrDevMod="-1"不存在,=0存在未安装设备,=2存在已安装设备</param>
        /// <param name="strOther"></param>
        /// <param name="strPrin"></param>
        /// <param name="arrSql"></param>
        public void MakeYcSignal(DBAdapte.DBAdapter db, string strDTOrDevMod, string strOther, string strPrin, string[] arrSql,DbConnect dbConnect)
        {
            // Differs from the overload above only in the connection used to read the rules;
            // formatting and inserts still go through db.
            List<List<string>> lst = DbAssist.GetDataListEx(dbConnect, db.GetSQL(arrSql[0], strDTOrDevMod, strOther, strPrin));
            List<string> lstRuleSql = new List<string>();
            string strInsertSql = arrSql[1];

            foreach (List<string> lstItem in lst)
            {
                string strTmpName = lstItem[1];
                lstItem[1] = ConfigOfRuleReplace.Replace(strTmpName, this);
                lstItem[2] = DeviceID;
                lstItem.Add(strTmpName);
                lstRuleSql.Add(db.GetSQL(strInsertSql, lstItem.ToArray()));
            }
            if (lstRuleSql.Count > 0)
                db.ExecuteHugeCommands(lstRuleSql, 200);
        }

        /// <summary>
        /// 删除设备间隔的信号和标准信号
        /// </summary>
        /// <param name="bDeviceSignal">False不需删除设备信号</param>
        /// <param name="bStandardSignal">False不需删除设备标准信号</param>
        public void DeleteSignal(bool bDeviceSignal, bool bStandardSignal)
        {
            // Each flag removes one group of rows, keyed by DeviceID, through named statements in
            // InsertSignalSql.xml.
            if (bDeviceSignal)
                DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "DelAllSignalByDeciid", DeviceID);
            if (bStandardSignal)
                DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "DelDeviceStanSigByDeciid", DeviceID);
        }
        public void DeleteSignal(bool bDeviceSignal, bool bStandardSignal,DbConnect dbconnect)
        {
            // Same deletions, run on the supplied connection.
            if (bDeviceSignal)
                DbAssist.ExecuteSqlEx(dbconnect, "InsertSignalSql.xml", "DelAllSignalByDeciid", DeviceID);
            if (bStandardSignal)
                DbAssist.ExecuteSqlEx(dbconnect, "InsertSignalSql.xml", "DelDeviceStanSigByDeciid", DeviceID);
        }

        /// <summary>
        /// 刷新信号
        /// </summary>
        ///<param name="strRuleSql">获取信号ID和命名标准规则的SQL</param>
        ///<param name="strUpdateSql">更新信号名称的SQL</param>
        ///<param name="d5000">设备的五防对象，为空是不替换，不为空替换</param>
        ///<param name="bAddHead">是否添加前缀</param>
        ///<param name="bEncode">是否解密</param>
        ///<param name="sigType">:CommonOpe.SignalType.YX,CommonOpe.SignalType.YK,
        ///CommonOpe.SignalType.YC,CommonOpe.SignalType.YT,CommonOpe.SignalType.YXOL,CommonOpe.SignalType.YKDK</param>
        public List<string> RefreshSignal(string strRuleSql, string strUpdateSql, D5000 d5000, bool bAddHead, bool bEncode, SignalType sigType)
        {
            // Reads pairs of signal ID and stored rule for this device and returns update SQL
            // without running it; the caller executes the whole batch.
            List<string> lstUpSQL = new List<string>();
            DBAdapte.DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            Dictionary<object, object> dicReader = null;
            using (IDataReader reader = db.ExecuteReader(strRuleSql, DeviceID))
            {
                dicReader = GudUsing.ReaderHelper.ReadDictionary<object, object>(reader);
            }

            foreach (KeyValuePair<object, object> k in dicReader)
            {
                // An encrypted stored rule is decrypted before its placeholders are replaced with
                // this device's values.
                string strSignal = bEncode ? CommonOpe.GetDecryptInfo(k.Value.ToString()) : k.Value.ToString();
                string strConvert = ConfigOfRuleReplace.Replace(strSignal, this);
                // With a D5000 object the update gets three parameters (ID, name, description).
                // Without one it gets (ID, name), with the name optionally prefixed as
                // "CompanyAlias.StationName/".
                if (d5000 != null)
                {

                    string strSignalDesc = GetD5000Desc(d5000, sigType, k.Key.ToString(), strConvert, strSignal);
                    lstUpSQL.Add(db.GetSQL(strUpdateSql, k.Key, strConvert, strSignalDesc));
                }
                else
                {
                    if (bAddHead)
                        strConvert = CommonOpe.GetConfig("CompanyAlias") + "." + Station.StationName + "/" + strConvert;
                    lstUpSQL.Add(db.GetSQL(strUpdateSql, k.Key, strConvert));
                }
            }
            return lstUpSQL;
        }

        /// <summary>
        /// 获取五防的描述
        /// </summary>
        ///<param name="d5000">设备的五防对象</param>
        ///<param name="sigType">:SignalType.YX,SignalType.YK,SignalType.YC,SignalType.YT,SignalType.YXOL,SignalType.YKDK</param>
        /// <returns></returns>
        public string GetD5000Desc(D5000 d5000, SignalType signalType, string strSignalID, string strSignal, string strSignalRule)
        {
            // Only YX, YK, YC and YT produce a description; every other type returns "". YX
            // receives the unreplaced rule and the signal's own location flag, while the other
            // three receive the replaced name.
            string strDesc = "";
            switch (signalType)
            {
                case SignalType.YX:
                    string strIf = CommonOpe.ToStr(DbAssist.GetSingleEx("InsertSignalSql.xml", "GetIfLocationBySignalMainID", strSignalID), "");
                    strDesc = d5000.GetYx(strSignalRule, strIf == "1",this);
                    break;
                case SignalType.YK:
                    strDesc = d5000.GetYk(VoltageValue, strSignal);
                    break;
                case SignalType.YC:
                    strDesc = d5000.GetYc(VoltageValue, SpaceNum, strSignal);
                    break;
                case SignalType.YT:
                    strDesc = d5000.GetYt(VoltageValue, strSignal);
                    break;
                default:
                    break;
            }
            return strDesc;
        }

        /// <summary>
        /// 刷新设备信号
        /// </summary>
        /// <param name="bDeviceSignal">更新设备信号</param>
        /// <param name="bStandardSignal">更新设备标准信号</param>
        public void RefreshSignal(bool bDeviceSignal, bool bStandardSignal)
        {
            // A non-empty RuleName is resolved against the space and saved as the device name. It
            // is also written into RuleData["DevNum"], so the signal names rebuilt below use it.
            if (!string.IsNullOrEmpty(RuleName))
            {
                string strRuleName = ConfigOfRuleReplace.Replace(RuleName, Space);
                DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "SetDevName", DeviceID, strRuleName);

                RuleData["DevNum"] = strRuleName;
            }

            XmlHelper helper = DbAssist.GetXmlObj("InsertSignalSql.xml");
            DBAdapte.DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");

            if (bDeviceSignal)
            {
                List<string> lstExecSql = new List<string>();
                // One D5000 object serves every refresh in this call.
                D5000 obj5000 = new D5000(StaID);

                // The original, device, end and main levels hold encrypted rules. Only the main
                // level gets D5000 descriptions, and only alerts receive the company and station
                // prefix.
                lstExecSql.AddRange(RefreshSignal(helper.GetSqlString("GetOriginalRuleByDevId"), helper.GetSqlString("UpdateOriginalSignal"), null, false, true, SignalType.YX));
                lstExecSql.AddRange(RefreshSignal(helper.GetSqlString("GetDeviceRuleByDevId"), helper.GetSqlString("UpdateDeviceSignal"), null, false, true, SignalType.YX));
                lstExecSql.AddRange(RefreshSignal(helper.GetSqlString("GetEndRuleByDevId"), helper.GetSqlString("UpdateEndSignal"), null, false, true, SignalType.YX));
                lstExecSql.AddRange(RefreshSignal(helper.GetSqlString("GetMainRuleByDevId"), helper.GetSqlString("UpdateMainSignal"), obj5000, false, true, SignalType.YX));

                lstExecSql.AddRange(RefreshSignal(helper.GetSqlString("GetAlertRuleByDevId"), helper.GetSqlString("UpdateAlertSignal"), null, true, true, SignalType.GJ));

                // These kinds store plain rules. YC, YK and YT get D5000 descriptions, while YKDK,
                // YCOL and YTDK get name-only updates.
                lstExecSql.AddRange(RefreshSignal(helper.GetSqlString("GetYaoceRuleByDevId"), helper.GetSqlString("UpdateYaoceSignal"), obj5000, false, false, SignalType.YC));
                lstExecSql.AddRange(RefreshSignal(helper.GetSqlString("GetYaokongRuleByDevId"), helper.GetSqlString("UpdateYaokongSignal"), obj5000, false, false, SignalType.YK));
                lstExecSql.AddRange(RefreshSignal(helper.GetSqlString("GetYaokongDkRuleByDevId"), helper.GetSqlString("UpdateYaokongDkSignal"), null, false, false, SignalType.YKDK));
                lstExecSql.AddRange(RefreshSignal(helper.GetSqlString("GetYCRuleByDevId"), helper.GetSqlString("UpdateYCSignal"), null, false, false, SignalType.YCOL));
                lstExecSql.AddRange(RefreshSignal(helper.GetSqlString("GetYaotiaoRuleByDevId"), helper.GetSqlString("UpdateYaotiaoSignal"), obj5000, false, false, SignalType.YT));
                lstExecSql.AddRange(RefreshSignal(helper.GetSqlString("GetYaotiaoDkRuleByDevId"), helper.GetSqlString("UpdateYaotiaoDKSignal"), null, false, false, SignalType.YTDK));
                if (lstExecSql.Count > 0)
                    db.ExecuteHugeCommands(lstExecSql, 200);
            }

            // The standard-signal refresh runs after the device-signal refresh and uses the
            // updated RuleData.
            if (bStandardSignal)
                RefreshStandard(this);
        }

        public void RefreshStandard(CDevice cDevice)
        {
            // From the argument only IsDiscard is read; the refresh queries run with this
            // instance's DeviceID and RuleData.
            if (cDevice.IsDiscard)
                return;
            List<string> lstExecSql = new List<string>();
            XmlHelper helper = DbAssist.GetXmlObj("InsertSignalSql.xml");
            DBAdapte.DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");

            //设备的标准信号的更新
            lstExecSql.AddRange(RefreshSignal(helper.GetSqlString("GetMainStandardRuleByDevId"), helper.GetSqlString("UpdateStandardSignal"), null, false, true, SignalType.YX));
            lstExecSql.AddRange(RefreshSignal(helper.GetSqlString("GetYKStandardRuleByDevId"), helper.GetSqlString("UpdateYKStandardSignal"), null, false, false, SignalType.YK));
            lstExecSql.AddRange(RefreshSignal(helper.GetSqlString("GetYCStandardRuleByDevId"), helper.GetSqlString("UpdateYCStandardSignal"), null, false, false, SignalType.YC));
            lstExecSql.AddRange(RefreshSignal(helper.GetSqlString("GetYTStandardRuleByDevId"), helper.GetSqlString("UpdateYTStandardSignal"), null, false, false, SignalType.YT));

            if (lstExecSql.Count > 0)
                db.ExecuteHugeCommands(lstExecSql, 200);
        }

        /// <summary>
        /// 找出状态为原理且有电压等级ID的信息
        /// </summary>
        /// <param name="lst"></param>
        /// <returns></returns>
        public static List<string> GetDevicePrincipleVolID(List<List<string>> lst)
        {
            // Collects every non-empty last column without removing duplicates. Example: rows
            // ending "12", "" and "15" give ["12","15"].
            List<string> lstReturn = new List<string>();
            lst.ForEach(l =>
            {
                string strMod = l[l.Count - 1];
                if (!string.IsNullOrEmpty(strMod))
                    lstReturn.Add(strMod);
            });
            return lstReturn;
        }

        /// <summary>
        /// 通过规则表命名定义的规则表获取OtherID
        /// </summary>
        /// <param name="strDevDt">设备</param>
        /// <param name="strDevModID">设备型号</param>
        /// <param name="strVolID">电压等级</param>
        /// <param name="strStID">间隔类型</param>
        /// <returns></returns>
        public static string GetDevModOtherInfo(string strDevDt, string strDevModID, string strVolID, string strStID)
        {
            // An empty or "-1" model is treated as "0", which selects the type-level rules.
            if (string.IsNullOrEmpty(strDevModID) || strDevModID == "-1")
                strDevModID = "0";

            List<List<string>> lst = YshGrid.GetCache<YxRule>().GetDevModOtherInfo(strDevDt, strDevModID);
            List<List<string>> lstid = GetDevModOtherInfoCommon(lst, strVolID, strStID);
            // Returns the first matching OtherID, or "0" when no row matches even after falling
            // back.
            if (lstid.Count > 0)
                return lstid[0][0];
            return "0";
        }

        /// <summary>
        /// 根据电元件规则，获取OtherID,元件量中通过设备类型中元件量测类型查找
        /// </summary>
        /// <param name="strDevDt"></param>
        /// <param name="strDevModID"></param>
        /// <param name="strVolID"></param>
        /// <param name="strStID"></param>
        /// <returns></returns>
        public static List<string> GetDevModOtherInfoPrin(string strDevDt, string strDevModID, string strVolID, string strStID)
        {
            // Only an empty model is replaced with "0" here.
            if (string.IsNullOrEmpty(strDevModID))
                strDevModID = "0";

            List<string> lstID = new List<string>();
            List<List<string>> lstGet = DbAssist.GetDataList("GetDevModOtherInfoPrin", strDevDt, strDevModID);
            // Groups the rows by column 3 and resolves each group with its own fallback. All
            // matching OtherIDs from every group are returned.
            var lookup = lstGet.ToLookup(l => l[3]);
            foreach (var k in lookup)
            {
                List<List<string>> lst = GetDevModOtherInfoCommon(k.ToList(), strVolID, strStID);
                if (lst.Count == 0)
                    continue;
                lst.ForEach(l => lstID.Add(l[0]));
            }
            return lstID;
        }

        public static List<List<string>> GetDevModOtherInfoCommon(List<List<string>> lst, string strVolID, string strStID)
        {
            // Rows are [OtherID, voltage ID, space-type ID, …]. Example with voltage "5" and space
            // type "3": the tries are (5,3), (5,0), (0,3), (0,0), and the first non-empty result
            // wins.
            if (lst.Count == 0) return lst;

            List<List<string>> lstReturn = GetDevModOtherID(lst, strVolID, strStID);

            if (lstReturn.Count > 0)
                return lstReturn;

            lstReturn = GetDevModOtherID(lst, strVolID, "0");
            if (lstReturn.Count > 0)
                return lstReturn;

            lstReturn = GetDevModOtherID(lst, "0", strStID);
            if (lstReturn.Count > 0)
                return lstReturn;

            lstReturn = GetDevModOtherID(lst, "0", "0");

            return lstReturn;
        }

        /// <summary>
        /// 通过规则表命名定义的规则表获取OtherID
        /// </summary>
        /// <param name="lst">规则的信息</param>
        /// <param name="strVolID">电压等级</param>
        /// <param name="strStID">间隔类型</param>
        /// <returns>OtherID</returns>
        public static List<List<string>> GetDevModOtherID(List<List<string>> lst, string strVolID, string strStID)
        {
            // Exact string comparison, so "0" matches only rows that store "0".
            lst = lst.Where(l => l[1] == strVolID && l[2] == strStID).ToList();
            return lst;
        }

        /// <summary>
        /// 获取信号说明和其他附加条件
        /// </summary>
        /// <param name="strSignalID"></param>
        /// <param name="strStaVol"></param>
        /// <param name="strVol"></param>
        /// <returns></returns>
        public static List<string> GetSignalExplain(string strSignalID, string strStaVol, string strVol, string strLine)
        {
            // Returns [flag, text], with ["0",""] when the signal has no explanation rows.
            List<string> lstRet = new List<string>() { "0", "" };
            List<List<string>> lstTable = DbAssist.GetDataListEx("SignalExplain.xml", "GetSignalExplain", new object[] { strSignalID });
            if (lstTable.Count == 0)
                return lstRet;

            // Eight combinations from most specific to least, over columns 2–4 (station voltage,
            // space voltage, line). A station-voltage match ranks above a space-voltage match,
            // which ranks above a line match.
            List<List<string>> lstSearch = new List<List<string>>()
            {
                new List<string>(){strStaVol,strVol,strLine},
                 new List<string>(){strStaVol,strVol,"0"},
                 new List<string>(){strStaVol,"0",strLine},
                 new List<string>(){"0",strVol,strLine},
                 new List<string>(){strStaVol,"0","0"},
                    new List<string>(){"0",strVol,"0"},
                 new List<string>(){"0","0",strLine},
                 new List<string>(){"0","0","0"},
            };
            List<List<string>> lst = GetSignalExplain(lstTable, lstSearch);
            // Only the flag and the text go back; the row's other columns are the match keys.
            if (lst.Count > 0)
                return lst[0].GetRange(0, 2);
            return lstRet;
        }

        /// <summary>
        /// 获取信号说明
        /// </summary>
        /// <param name="lstInfo"></param>
        /// <param name="lstSearch"></param>
        /// <returns></returns>
        public static List<List<string>> GetSignalExplain(List<List<string>> lstInfo, List<List<string>> lstSearch)
        {
            // Returns the matches of the first combination that has any, or an empty list.
            List<List<string>> lst = new List<List<string>>();
            for (int i = 0; i < lstSearch.Count; i++)
            {
                lst = GetSignalExplain(lstInfo, lstSearch[i][0], lstSearch[i][1], lstSearch[i][2]);
                if (lst.Count > 0)
                    return lst;
            }
            return lst;
        }

        /// <summary>
        /// 判断是否有指定条件的匹配信息
        /// </summary>
        /// <param name="lstInfo"></param>
        /// <param name="strStaVol"></param>
        /// <param name="strVol"></param>
        /// <returns></returns>
        public static List<List<string>> GetSignalExplain(List<List<string>> lstInfo, string strStaVol, string strVol, string strLine)
        {
            return lstInfo.Where(l => l[2] == strStaVol && l[3] == strVol && l[4] == strLine).ToList();
        }

        /// <summary>
        /// 判断设备是否属于站点备用间隔
        /// </summary>
        /// <param name="db"></param>
        /// <param name="helper"></param>
        public string GetLocationSql(DBAdapter db, XmlHelper helper)
        {
            // Returns a WHERE fragment only for devices in a backup space at a station that
            // enables location signals; otherwise it returns "".
            return IsBackupSpace && Station.BackupSpaceLocationSignal ? db.GetSQL(helper.GetNodeValue("WhereIfLoaction"), "1") : "";
        }

        /// <summary>
        /// 获取元件dis,对应设备型号中的OtherID和PrincipleVoltID及元件量测信息
        /// </summary>
        /// <param name="strDeciID"></param>
        /// <returns></returns>
        public static List<List<string>> GetOtherInfo(string strDeciID)
        {
            // Only row 0 is adjusted. When column 5 holds a value other than "" or "0", that value
            // replaces column 3 and the OtherID is resolved again with it. Otherwise an empty
            // column 2 is resolved through GetDevModOtherInfo, using column 0 as the model ID.
            List<List<string>> lst = DbAssist.GetDataList("GetOtherInfo", strDeciID);
            if (lst.Count == 0) return lst;

            string strDeviceTypeID = lst[0][0];
            string strDevDt = lst[0][1];
            string strOtherID = lst[0][2];
            string strOtherInfo = lst[0][5];

            if (!string.IsNullOrEmpty(strOtherInfo) && strOtherInfo != "0")
            {
                lst[0][3] = strOtherInfo;
                strOtherID = "";
            }

            lst[0][2] = string.IsNullOrEmpty(strOtherID) ? GetDevModOtherInfo(strDevDt, strDeviceTypeID, lst[0][3], lst[0][4]) : strOtherID;

            return lst;
        }

        /// <summary>
        /// 通过设备类型ID,电压等级ID,间隔类型ID,获取实际的规则主ID（经规则表定义后的的ID）,一般用于标准信号命名时
        /// </summary>
        /// <param name="strDevDt">设备类型</param>
        /// <param name="strPrinOptID">规则表中原始命名ID</param>
        /// <param name="strVolID">电压等级ID</param>
        /// <param name="strStID">间隔类型ID</param>
        /// <returns></returns>

        public static List<string> GetPrinOtherID(List<List<string>> lst, string strVolID, string strStID)
        {
            // Collects column 0 of every row whose voltage and space type match exactly.
            List<string> lsOtherID = new List<string>();
            lst.ForEach(l =>
            {
                if (l[1] == strVolID && l[2] == strStID)
                    lsOtherID.Add(l[0]);
            });
            return lsOtherID;
        }

        /// <summary>
        /// Uses the same four-step fallback as GetDevModOtherInfoCommon, on rules from the YxRule
        /// cache, and returns every OtherID from the first step that finds any.
        /// </summary>
        public static List<string> GetPrinOtherInfo(string strDevDt, string strPrinOptID, string strVolID, string strStID)
        {
            List<List<string>> lst = YshGrid.GetCache<YxRule>().GetPrinOtherInfo(strDevDt, strPrinOptID);
            List<string> lstid = GetPrinOtherID(lst, strVolID, strStID);
            if (lstid.Count > 0)
                return lstid;

            lstid = GetPrinOtherID(lst, strVolID, "0");
            if (lstid.Count > 0)
                return lstid;

            lstid = GetPrinOtherID(lst, "0", strStID);
            if (lstid.Count > 0)
                return lstid;

            lstid = GetPrinOtherID(lst, "0", "0");

            return lstid;
        }

        /// <summary>
        /// 根据SignalMainID信号主ID，获取规则的描述说明
        /// </summary>
        /// <param name="strSignalMainRuleID">规则的ID</param>
        /// <returns></returns>
        static string GetSignalMainRuleRemark(string strSignalMainRuleID)
        {
            // Runs one query for each main signal row; a null result becomes "".
            DBAdapte.DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            XmlHelper helper = Class1.GetXmlObj("InsertSignalSql.xml");

            object obj = db.GetSingleValue(db.GetSQL(helper.GetSqlString("GetSignalMainRuleRemark"), strSignalMainRuleID));
            return obj == null ? "" : obj.ToString();
        }

        /// <summary>
        /// 设备基本信息
        /// </summary>
        public class DeviceInfo
        {
            /// <summary>
            /// Mutable state for one signal kind. MakeSignal overwrites DevMod and OtherInfo, and a
            /// DevMod of "" or "0" means the kind has no model-specific rules.
            /// </summary>
            public string DevMod = string.Empty;
            public string OtherInfo = string.Empty;
            public string CheckSql = string.Empty;
            public bool MakeStandardSingal = false;

            public DeviceInfo(string strDevMod, string strOtherInfo, string strCheckSql, bool bMakeStandardSignal)
            {
                DevMod = strDevMod;
                OtherInfo = strOtherInfo;
                CheckSql = strCheckSql;
                MakeStandardSingal = bMakeStandardSignal;
            }
        }
    }
}
