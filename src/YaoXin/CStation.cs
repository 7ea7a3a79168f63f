/*
 * Loads one station's header row and serves as the hub for station signal work. Both constructors
 * read the station record, derive intelligence flags per voltage and line, and read the
 * backup-location setting. Spaces and devices are cached by ID in per-station dictionaries, filled
 * one at a time by GetSpace and GetDevice or in bulk by LoadSpaces and LoadDevices. DevSigRule and
 * the ConnMain rule lists are built lazily on first read. The Make and Delete methods run
 * station-level SQL in a fixed order, and CopyTo duplicates spaces, devices and signals onto
 * another station.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Linger.Common;
using DBAdapte;


namespace renvoZa.YaoXin
{
    public class CStation
    {
        /// <summary>
        /// Read from the session when the object is created and passed to the station YX insert and
        /// delete statements.
        /// </summary>
        protected string usernum = Linger.Web.Pager.getSession("usernum");
        /// <summary>
        /// Shared base-data cache used here to map StaType codes and voltage IDs to their names.
        /// </summary>
        protected CBaseData bd = YshGrid.GetCache<CBaseData>();

        /// <summary>
        /// 需要站及其间隔等数据，但不包括站的光字牌信息
        /// </summary>
        /// <param name="strSta">站ID</param>
        public CStation(string strSta)
        {
            StationID = strSta;
            List<string> lstStaInfo = DbAssist.GetData("GetStationInfo", StationID);
            // If the station row is missing, every member except StationID keeps its default:
            // names and voltages stay null, and all intelligence flags and
            // BackupSpaceLocationSignal stay false.
            if (lstStaInfo.Count == 0) return;

            // The query must return at least 19 columns in this order: StationName, StaType,
            // Voltage1/Line1 through Voltage4/Line4, IfRun, YxNullPoint, ChannelNum, ComStaNum,
            // four per-line type codes and Area.
            StationName = lstStaInfo[0];
            StaType = lstStaInfo[1];
            Voltage1 = lstStaInfo[2];
            Line1 = lstStaInfo[3];
            Voltage2 = lstStaInfo[4];
            Line2 = lstStaInfo[5];
            Voltage3 = lstStaInfo[6];
            Line3 = lstStaInfo[7];
            Voltage4 = lstStaInfo[8];
            Line4 = lstStaInfo[9];
            IfRun = lstStaInfo[10];
            YxNullPoint = lstStaInfo[11];
            ChannelNum = lstStaInfo[12];
            ComStaNum = lstStaInfo[13];


            // A station counts as intelligent when its type maps to 智能. Each line's flag uses its
            // own type code from columns 14 to 17 and falls back to this station-wide value when
            // that code is empty; for example, an empty column 15 with a 智能 station type makes
            // IsIntelligent2 true.
            bIsIntelligent = bd.GetStationType(StaType) == "智能";
            IsIntelligent1 = String.IsNullOrEmpty(lstStaInfo[14]) ? bIsIntelligent : bd.GetStationType(lstStaInfo[14]) == "智能";
            IsIntelligent2 = String.IsNullOrEmpty(lstStaInfo[15]) ? bIsIntelligent : bd.GetStationType(lstStaInfo[15]) == "智能";
            IsIntelligent3 = String.IsNullOrEmpty(lstStaInfo[16]) ? bIsIntelligent : bd.GetStationType(lstStaInfo[16]) == "智能";
            IsIntelligent4 = String.IsNullOrEmpty(lstStaInfo[17]) ? bIsIntelligent : bd.GetStationType(lstStaInfo[17]) == "智能";
            Area = lstStaInfo[18];

            // True only when the Config setting is exactly "1".
            BackupSpaceLocationSignal = CommonOpe.GetConfig("Config", "BackupSpaceLocationSignal") == "1";
        }

        /// <summary>
        /// Same column mapping as the other constructor, but the station row is read through the
        /// given connection.
        /// </summary>
        public CStation(string strSta,DbConnect db)
        {
            StationID = strSta;
            List<string> lstStaInfo = DbAssist.GetData(db, "GetStationInfo", StationID);
            if (lstStaInfo.Count == 0) return;

            StationName = lstStaInfo[0];
            StaType = lstStaInfo[1];
            Voltage1 = lstStaInfo[2];
            Line1 = lstStaInfo[3];
            Voltage2 = lstStaInfo[4];
            Line2 = lstStaInfo[5];
            Voltage3 = lstStaInfo[6];
            Line3 = lstStaInfo[7];
            Voltage4 = lstStaInfo[8];
            Line4 = lstStaInfo[9];
            IfRun = lstStaInfo[10];
            YxNullPoint = lstStaInfo[11];
            ChannelNum = lstStaInfo[12];
            ComStaNum = lstStaInfo[13];


            bIsIntelligent = bd.GetStationType(StaType) == "智能";
            IsIntelligent1 = String.IsNullOrEmpty(lstStaInfo[14]) ? bIsIntelligent : bd.GetStationType(lstStaInfo[14]) == "智能";
            IsIntelligent2 = String.IsNullOrEmpty(lstStaInfo[15]) ? bIsIntelligent : bd.GetStationType(lstStaInfo[15]) == "智能";
            IsIntelligent3 = String.IsNullOrEmpty(lstStaInfo[16]) ? bIsIntelligent : bd.GetStationType(lstStaInfo[16]) == "智能";
            IsIntelligent4 = String.IsNullOrEmpty(lstStaInfo[17]) ? bIsIntelligent : bd.GetStationType(lstStaInfo[17]) == "智能";
            Area = lstStaInfo[18];

            BackupSpaceLocationSignal = CommonOpe.GetConfig("Config", "BackupSpaceLocationSignal") == "1";
        }

        /// <summary>
        /// 取得厂站电压等级。使用dbConnect参数是为了防止在调用此函数时，事务已经提交，从而导致不能通过Connmain取得电压等级
        /// </summary>
        /// <param name="dbConnect"></param>
        /// <returns></returns>
        public string GetVoltage1Name(DbConnect dbConnect)
        {
            return bd.GetVoltage(this.Voltage1, dbConnect);
        }

        public string StationID { get; set; }
        public string StationName { get; set; }
        protected string StaType{get;set;}
        public string Voltage1 { get; set; }
        public string Voltage2 { get; set; }
        public string Voltage3 { get; set; }
        public string Voltage4 { get; set; }
        /// <summary>
        /// Looks the name up through the default connection on every read; GetVoltage1Name takes an
        /// explicit connection instead.
        /// </summary>
        public string Voltage1Name { get { return bd.GetVoltage(Voltage1); } }
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public string Line3 { get; set; }
        public string Line4 { get; set; }
        public bool IsIntelligent1 { get; set; }
        public bool IsIntelligent2 { get; set; }
        public bool IsIntelligent3 { get; set; }
        public bool IsIntelligent4 { get; set; }
        public string IfRun { get; set; }
        public string YxNullPoint { get; set; }
        public string ComStaNum { get; set; }
        public string ChannelNum { get; set; }

        public bool BackupSpaceLocationSignal { get; set; }
        public string Area { get; set; }

        private Dictionary<string, string> devSigRule = new Dictionary<string, string>();
        /// <summary>
        /// Built once, on the first read while the dictionary is empty. Each of the 21 names in the
        /// first array adds two entries, name_Smart and name_Normal, matching the suffixes
        /// GetSmartSuffix returns, and each of the 42 names in the second array adds one bare
        /// entry, 84 in all. Each value is the SQL text of the node with that key.
        /// </summary>
        public Dictionary<string, string> DevSigRule
        {
            get
            {
                if (devSigRule.Count == 0)
                {
                    string[] sigRule = new string[] { 
                        "GetOriginalSigRuleByModOth", "GetDevSigRuleByModOth", "GetEndSigRuleByModOth", "GetMainRuleByModOth", "GetAlertSigRuleByModOth",
                        "GetOriginalSigRuleByPrinVol", "GetDevSigRuleByPrinVol", "GetEndSigRuleByPrinVol", "GetMainRuleByPrinVol", "GetAlertSigRuleByPrinVol",
                        "GetOriginalSigRuleByDT", "GetDevSigRuleByDT", "GetEndSigRuleByDt", "GetMainRuleByDt", "GetAlertSigRuleByDT", 
                        "GetOriRuleLocationByModOth", "GetDevRuleLocationByModOth", "GetEndRuleLocationByModOth", "GetMainRuleLocationByModOth",
                        "GetYXSigRuleCount", "GetGJSigRuleCount"};

                    string[] otherRule = new string[] { 
                        "InsertOriginalSigHasIndex", "GetDevRuleID", "InsertDevSigHasIndex", "GetEndRuleID", "InsertEndSigHasIndex", "GetMainRuleID", "InsertMainSigHasIndex",  "InsertAlertSigHasIndex",
                        "GetYaoceRuleByModOth", "GetYaoceRuleByDT", "InsertDevYaoceHasIndex", "GetYaotiaoRuleByModOth", "GetYaotiaoRuleByDT", "InsertDevYaotiaoHasIndex", "GetYaokongZdRuleByModOth", "GetYaokongZdRuleByDT",
                        "InsertDevYaokongZdHasIndex", "GetYKDKRuleID", "GetYaokongDkdRuleByModOth", "GetYaokongDkdRuleByDT", "InsertDevYaokongDkdHasIndex", "GetYCRuleByModOth", "InsertYCSig", "GetYaoceRuleByPrinVol", 
                        "GetYaokongZdRuleByPrinVol", "GetYaokongDkdRuleByPrinVol", "GetYCRuleByPrinVol", "GetYCRuleByDt", "InsertDeviceStanSig", "InsertYCStandardSig", "InsertYKStandardSig", "InsertYTStandardSig",
                        "InsertOriginalSig", "InsertDevSig", "InsertEndSig", "InsertMainSig", "GetYaotiaoRuleByPrinVol", "GetAlertRuleID", 
                        "GetYCSigRuleCount","GetYaoCeSigRuleCount","GetYaoKongSigRuleCount","GetYaoTiaoSigRuleCount" };

                    XmlHelper helper = DbAssist.GetXmlObj("InsertSignalSql.xml");
                    foreach (string node in sigRule)
                    {
                        devSigRule.Add(node + "_Smart", helper.GetNodeValue(node + "_Smart"));
                        devSigRule.Add(node + "_Normal", helper.GetNodeValue(node + "_Normal"));
                    }

                    foreach (string node in otherRule)
                        devSigRule.Add(node, helper.GetNodeValue(node));

                }

                return devSigRule;
            }
        }

        public static string ReplaceMainRule(CSpace cSpace, string strRule, SignalType sigType, bool bRefresh)
        {
            // Spaces whose type does not take part in ConnMain handling, and any signal type other
            // than YX and GJ, get the rule back unchanged.
            if (!cSpace.IsConnMainSpaceType) return strRule;

            // A ConnMain space has connection text turned into main-rule text by ReplaceRule; any
            // other space of such a type gets the reverse mapping from ReplaceMainRule.
            if (cSpace.IsConnMainSpace)
            {
                if (sigType == SignalType.YX)
                    strRule = ReplaceRule(strRule, cSpace.Station.ConnMainYXRule);
                else if (sigType == SignalType.GJ)
                    strRule = ReplaceRule(strRule, cSpace.Station.ConnMainGJRule);
            }
            else
            {
                if (sigType == SignalType.YX)
                    strRule = ReplaceMainRule(strRule, cSpace.Station.ConnMainYXRule);
                else if (sigType == SignalType.GJ)
                    strRule = ReplaceMainRule(strRule, cSpace.Station.ConnMainGJRule);
            }

            return strRule;
        }

        public static string ReplaceMainRule(string strRule, List<List<string>> lstRule)
        {
            // Reverse of ReplaceRule: in list order, each pair's second element is replaced by its
            // first. With pair ["A","B"], rule "xB" becomes "xA".
            lstRule.ForEach(l =>
            {
                strRule = strRule.Replace(l[1], l[0]);
            });

            return strRule;
        }

        // (连接关系,主信号规则) 对
        private List<List<string>> lstConnMainYXRule = new List<List<string>>();
        // (连接关系,主信号规则) 对
        private List<List<string>> lstConnMainGJRule = new List<List<string>>();
        private List<List<string>> SetConnMainRule(List<List<string>> lstRule, string strConfig)
        {
            // The list is filled only once; if the setting yields no valid pairs it stays empty
            // and the setting is parsed again on every read.
            if (lstRule.Count > 0) return lstRule;
            string strRuleList = CommonOpe.GetConfig("Config", strConfig);

            // The setting is comma-separated pairs joined by '@', and full-width commas are
            // accepted: "A@B，C@D" gives [A,B] and [C,D]. Empty items and items that do not split
            // into exactly two parts, such as "A@B@C", are skipped.
            string[] ruleList = strRuleList.Replace("，", ",").Split(',');

            for (int i = 0; i < ruleList.Length; i++)
            {
                if (String.IsNullOrEmpty(ruleList[i]))
                    continue;

                string[] ls = ruleList[i].Split('@');
                if (ls.Length != 2)
                    continue;

                lstRule.Add(new List<string>(){ls[0], ls[1]});
            }

            return lstRule;
        }

        public List<List<string>> ConnMainYXRule
        {
            get
            {
                return SetConnMainRule(lstConnMainYXRule, "ConnMainYXRule");
            }
        }


        public List<List<string>> ConnMainGJRule
        {
            get
            {
                return SetConnMainRule(lstConnMainGJRule, "ConnMainGJRule");
            }
        }

        public static string ReplaceRule(string strRule, List<List<string>> lstRule)
        {
            lstRule.ForEach(l =>
            {
                // A pair is skipped when its second element already appears in the rule, so a rule
                // already holding the main-rule text is not rewritten again. With pair ["A","B"],
                // "xA" becomes "xB", but "xAB" is left as is.
                if (!strRule.Contains(l[1]))
                    strRule = strRule.Replace(l[0], l[1]);
            });

            return strRule;
        }

        /// <summary>
        /// Per-station caches keyed by ID and shared by GetSpace, GetDevice, LoadSpaces,
        /// LoadDevices and AddSpace, so each ID maps to one object within this station.
        /// </summary>
        Dictionary<string, CSpace> dictSpace = new Dictionary<string, CSpace>();
        Dictionary<string, CDevice> dictDevice = new Dictionary<string, CDevice>();

        public CSpace GetSpace(string strSpace)
        {
            if (dictSpace.ContainsKey(strSpace)) return dictSpace[strSpace];
            CSpace s = new CSpace(strSpace, this);
            dictSpace[strSpace] = s;
            return s;
        }

        public CDevice GetDevice(string strDevice)
        {
            if (dictDevice.ContainsKey(strDevice)) return dictDevice[strDevice];
            CDevice d = new CDevice(strDevice, this);
            dictDevice[strDevice] = d;
            return d;
        }

        public void AddSpace(CSpace s)
        {
            // An existing entry wins, and a later space with the same ID is ignored.
            if (dictSpace.ContainsKey(s.SpaceID)) return;
            dictSpace[s.SpaceID] = s;
        }

        public IEnumerable<CSpace> GetSpaces(string strCondition)
        {
            List<CSpace> lst = new List<CSpace>();

            //一次性查询出他所有的SpaceID
            DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            XmlHelper helper = renvoZa.Class1.GetXmlObj();
            // strCondition is formatted into the SQL as extra filter text; DeleteSignal, for
            // example, passes "AND stid <> 0 AND stid <> -1". Each returned spaceid goes through
            // GetSpace, so cached objects are reused.
            string strSql = DBHelper.Format(db, helper.GetNodeValue("GetAllSpace"), StationID, strCondition);
            DataTable dt = db.ExecuteDataSet(strSql).Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                CSpace s = GetSpace(dt.Rows[i]["spaceid"].ToString());
                lst.Add(s);
            }

            return lst;
        }


        /// <summary>
        /// 预加载全站的间隔信息
        /// </summary>
        /// <param name="strCondition"></param>
        public void LoadSpaces(string strCondition)
        {
            DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            XmlHelper helper = renvoZa.Class1.GetXmlObj();
            string strSql = db.GetSQL(helper.GetNodeValue("GetAllSpaceInfo"), StationID, strCondition);
            using (IDataReader reader = db.ExecuteReader(strSql))
            {
                while (reader.Read())
                {
                    // The first column must be the space ID. Rows whose ID is already cached are
                    // skipped, so objects handed out earlier keep their identity and state.
                    string strSpaceID = reader[0].ToString();
                    if (dictSpace.ContainsKey(strSpaceID))
                        continue;

                    CSpace s = new CSpace(this, reader, false);
                    dictSpace[strSpaceID] = s;
                }
            }

        }

        /// <summary>
        /// 预加载全站的设备信息
        /// </summary>
        /// <param name="strCondition"></param>
        public void LoadDevices(string strCondition)
        {
            DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            XmlHelper helper = renvoZa.Class1.GetXmlObj();
            string strSql = db.GetSQL(helper.GetNodeValue("GetAllDeviceInfo"), StationID, strCondition);
            using (IDataReader reader = db.ExecuteReader(strSql))
            {
                while (reader.Read())
                {
                    // Same rule as LoadSpaces: the first column is the device ID, and cached
                    // devices are kept as they are.
                    string strDevID = reader[0].ToString();
                    if (dictDevice.ContainsKey(strDevID))
                        continue;

                    CDevice d = new CDevice(this, reader);
                    dictDevice[strDevID] = d;
                }
            }
        }

        public void MakeSignal()
        {
            // This D5000 instance supplies the YX and YK SQL fragments that are passed as
            // parameters to the insert templates.
            D5000 d5000 = new D5000(this.StationID);


            string sql = d5000.GetYx(this);
            // Steps run in order: station YX signals, YK station signals, YK DK signals, and last
            // UpdateStaYkSignalRela, which therefore sees both YK inserts.
            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "InsertStationSig", StationID, sql,usernum);

            sql = d5000.GetYk("", "");
            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "InsertYaoKongStaSig", new object[] { StationID, StationName, ComStaNum, ChannelNum, sql });
            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "InsertYaoKongStaDKSig", new object[] { StationID });

            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "UpdateStaYkSignalRela", StationID);
        }

        public void MakeGJSignal()
        {
            // The name layout is CompanyAlias.StationName/voltage name.全站/事故总信号; alias "A",
            // station "S" and voltage "110kV" give "A.S/110kV.全站/事故总信号".
            string s = CommonOpe.GetConfig("CompanyAlias") + "." + this.StationName + "/" + bd.GetVoltage(this.Voltage1) + ".全站/事故总信号";

            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "InsertStationAlertSig", new object[] { s, 1, StationID });
        }

        public void MakeGJSignal(DbConnect dbConnect)
        {
            // Both the voltage lookup and the insert use the given connection, whereas the
            // overload above uses the defaults.
            string s = CommonOpe.GetConfig("CompanyAlias") + "." + this.StationName + "/" + bd.GetVoltage(this.Voltage1,dbConnect) + ".全站/事故总信号";

            DbAssist.ExecuteSqlEx(dbConnect, "InsertSignalSql.xml", "InsertStationAlertSig", new object[] { s, 1, StationID });
        }

        public void MakeStandardSignal()
        {
            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "InsertStationStanSig", new object[] { StationID });
        }

        public void MakeStandardSignalSelfCheck()
        {
            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "InsertStationStanSigSelfCheck", new object[] { StationID });
        }

        public void MakeStandardSignal(DbConnect dbConnect)
        {
            DbAssist.ExecuteSqlEx(dbConnect, "InsertSignalSql.xml", "InsertStationStanSig", new object[] { StationID });
        }

        public void DeleteSignal()
        {
            D5000 d5000 = new D5000(this.StationID);



            string sql = d5000.GetYx(this);
            // Mirrors MakeSignal with delete templates, also removes the station standard signals,
            // and again runs UpdateStaYkSignalRela after the YK deletes.
            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "DelStationSig", StationID, sql, usernum);
            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "DelStationStanSig", new object[] { StationID });

            sql = d5000.GetYk("", "");
            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "DelYaoKongStaSig", new object[] { StationID, StationName, ComStaNum, ChannelNum, sql });
            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "DelYaoKongStaDKSig", new object[] { StationID });

            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "UpdateStaYkSignalRela", StationID);

            // Space contents are removed before DelSpaceByStaId deletes the space rows, because
            // GetSpaces needs those rows to find the spaces; spaces with stid 0 or -1 are left
            // out.
            IEnumerable<CSpace> lstSpace = GetSpaces("AND stid <> 0 AND stid <> -1");
            foreach (CSpace s in lstSpace)
                s.DeleteContent();


            DbAssist.ExecuteSql(DbConnect.ConnMain, "DelSpaceByStaId", StationID);
        }

        /// <summary>
        /// 拷贝此站所有数据到strSta
        /// </summary>
        /// <param name="strSta">目标站</param>
        public void CopyTo(string strSta)
        {
            CStation ss = new CStation(strSta);

            DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("");
            // Spaces are copied first because the loop below walks the target station's spaces and
            // copies signals and devices from each space's TempID into its SpaceID.
            DbAssist.ExecuteSql(DbConnect.ConnMain, "CopyStaSpace", strSta, StationID);//先添加间隔

            IEnumerable<CSpace> lst = ss.GetSpaces("");
            DeviceEdit de = new DeviceEdit();
            // The per-space principle, standard-signal and device-signal SQL is only collected
            // here. It runs in one ExecuteHugeCommands call after the loop, so it runs after every
            // immediate CopySpaceDev call.
            List<string> lstCmds = new List<string>();
            foreach (CSpace s in lst)
            {
                //添加间隔信号
                SpaceEdit.CopySpaceSignal(s.TempID, s.SpaceID, s, false, false);

                //添加间隔设备
                DbAssist.ExecuteSql(DbConnect.ConnMain, "CopySpaceDev", s.TempID, s.SpaceID);

                //添加设备一次图规则
                lstCmds.Add(db.GetSQL(de.xml.GetSqlString("CopyDevicePrinciple"), s.SpaceID));
                lstCmds.Add(db.GetSQL(de.xml.GetSqlString("CopyStandardSignal"), s.SpaceID, strSta));
                lstCmds.Add(db.GetSQL(de.xml.GetSqlString("CopyDeviceSignal"), s.SpaceID, strSta));
            }

            if (lstCmds.Count > 0)
                db.ExecuteHugeCommands(lstCmds, 200);
        }

        public bool IsIntelligent(string volid, string lineid)
        {
            // Checks the four voltage/line pairs in order and returns the flag of the first pair
            // that matches both IDs; a voltage match with a different line moves on to the next
            // pair. volid equal to Voltage2 with lineid equal to Line2 returns IsIntelligent2, and
            // no match returns the station-wide flag.
            if (volid == Voltage1)
            {
                if (lineid == Line1)
                    return IsIntelligent1;
            }

            if (volid == Voltage2)
            {
                if (lineid == Line2)
                    return IsIntelligent2;
            }

            if (volid == Voltage3)
            {
                if (lineid == Line3)
                    return IsIntelligent3;
            }

            if (volid == Voltage4)
            {
                if (lineid == Line4)
                    return IsIntelligent4;
            }

            return bIsIntelligent;
        }

        public string GetSmartSuffix(string volid, string lineid)
        {
            // Gives the suffix used in DevSigRule keys, so one node name selects the smart or
            // normal SQL per voltage and line.
            return IsIntelligent(volid, lineid) ? "_Smart" : "_Normal";
        }

        /// <summary>
        /// Station-wide flag set from StaType; stays false when the station row is missing.
        /// </summary>
        private bool bIsIntelligent = false;
    }
}
