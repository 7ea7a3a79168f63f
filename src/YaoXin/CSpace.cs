/*
 * Represents one space of a station and turns its codes into a RuleData map of placeholder values.
 * The space is loaded either by id through the GetSpaceInfo query or from a row the caller has
 * already read. ConfigOfRuleReplace resolves device numbers and signal names against that map, or
 * against a device's own map, so RuleData must be built before any generation or refresh runs.
 * Device creation, signal generation, renaming and deletion all fetch rule rows and SQL templates
 * through DbAssist and XmlHelper. They format one statement per row and pass the lists to
 * ExecuteHugeCommands with a batch size of 200. The owning CStation is held in one field and is
 * created on first use when no caller supplied one.
 */
using System.Data;
using AjaxPro;
using renvoZa.YaoXin;
using Linger.Common;
using System;
using System.Collections.Generic;

namespace renvoZa.YaoXin {
    public class CSpace {
        /// <summary>
        /// Read from the session when the object is built, before any constructor body runs;
        /// MakeYxSignal, MakeYkSignal and MakeYcSignal pass it into every signal row they insert.
        /// </summary>
        protected string usernum = Linger.Web.Pager.getSession("usernum");
        /// <summary>
        /// Fetched from the YshGrid cache at construction; VoltageValue, MainVoltage, LineName,
        /// SpaceTypeName and the LowSideVol entry of RuleData are all read through it on demand
        /// rather than stored here.
        /// </summary>
        protected CBaseData bd = YshGrid.GetCache<CBaseData>();
        /// <summary>
        /// The id-based constructors chain down to the three-argument form. With no station given,
        /// Station creates one later, and device loading defaults to on.
        /// </summary>
        public CSpace(string strSpace) : this(strSpace, true) { }
        public CSpace(string strSpace, CStation sta) : this(strSpace, sta, true) { }
        public CSpace(string strSpace, bool bLoadDevice) : this(strSpace, null, bLoadDevice) { }
        /// <summary>
        /// Backing field of Station; it stays null until a caller passes a station, sets Station,
        /// or reads Station, which then creates and registers one from StaID.
        /// </summary>
        CStation s = null;
        /// <summary>
        /// The order matters: GetDevices builds its station from StaID, which is empty until
        /// LoadData has filled it from the database row.
        /// </summary>
        public CSpace(string strSpace, CStation sta, bool bLoadDevice)
        {
            s = sta;
            LoadData(strSpace);
            if (bLoadDevice) GetDevices();
        }

        /// <summary>
        /// Builds from the current row of a caller's open reader, which must hold at least 17
        /// columns; the reader is neither advanced nor closed here. The columns sit one further
        /// along than in LoadData because column 0 holds the space id, so SpaceNum is reader[1]
        /// here and reader[0] there.
        /// </summary>
        public CSpace(CStation sta, IDataReader reader, bool bLoadDevice)
        {
            s = sta;
            SpaceID = reader[0].ToString(); //间隔id
            SpaceNum = reader[1].ToString(); //编号,如:021A
            StaID = reader[2].ToString();//厂站id
            Voltage = reader[3].ToString(); //电压等级
            Line = reader[4].ToString(); //线路
            SpaceType = reader[5].ToString();//类型
            AttributeID = reader[6].ToString();//属性
            Remark = reader[7].ToString();//备注
            ParentID = reader[8].ToString();//p_id
            MainVol = reader[9].ToString();//maintransvol
            Generatrix = reader[10].ToString();//母线
            SwitchNum = reader[11].ToString();//开关编号
            SwitchNum2 = reader[12].ToString();//开关编号
            LowSideSwitch = reader[13].ToString();//是否低压侧开关
            LowSideVoltage = reader[14].ToString();//低压侧电压
            TempID = reader[15].ToString();//spaceTemplet_id
            SpaceNum1 = reader[16].ToString();
            LoadRuleData();
            if (bLoadDevice) GetDevices();
        }

        /// <summary>
        /// If GetSpaceInfo returns no row, the method returns before LoadRuleData, so only SpaceID
        /// is set and RuleData stays null.
        /// </summary>
        private void LoadData(string strSpace)
        {
            SpaceID = strSpace;

            DBAdapte.DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            XmlHelper helper = DbAssist.GetXmlObj();
            using (IDataReader reader = db.ExecuteReader(helper.GetSqlString("GetSpaceInfo"), SpaceID))
            {
                if (!reader.Read()) return;

                SpaceNum = reader[0].ToString(); //编号,如:021A
                StaID = reader[1].ToString();//厂站id
                Voltage = reader[2].ToString(); //电压等级
                Line = reader[3].ToString(); //线路
                SpaceType = reader[4].ToString();//类型
                AttributeID = reader[5].ToString();//属性
                Remark = reader[6].ToString();//备注
                ParentID = reader[7].ToString();//p_id
                MainVol = reader[8].ToString();//maintransvol
                Generatrix = reader[9].ToString();//母线
                SwitchNum = reader[10].ToString();//开关编号
                SwitchNum2 = reader[11].ToString();//开关编号
                LowSideSwitch = reader[12].ToString();//是否低压侧开关
                LowSideVoltage = reader[13].ToString();//低压侧电压
                TempID = reader[14].ToString();
                SpaceNum1 = reader[15].ToString();
            }

            LoadRuleData();
        }

        /// <summary>
        /// Rebuilds RuleData from the current fields, so it must run after they are filled. Reading
        /// Station here creates and registers a station when none was supplied.
        /// </summary>
        private void LoadRuleData() {
            RuleData = new Dictionary<string, string>();

            RuleData["Generatrix"] = Remark;
            RuleData["Generatrix2"] = Generatrix;
            RuleData["Switch"] = SwitchNum;
            RuleData["Voltage"] = GetVoltageValue();
            RuleData["SpaceNum"] = SpaceNum;
            RuleData["LowSideSwitch"] = LowSideSwitch;
            RuleData["LowSideVol"] = bd.GetVoltage(LowSideVoltage);
            RuleData["MainVol"] = MainVoltage;
            // Num1 and Num2 are fixed values, the same for every space, while DevNum and DevModel
            // start empty and are filled per device elsewhere.
            RuleData["Num1"] = "Ⅰ";
            RuleData["Num2"] = "Ⅱ";
            RuleData["DevNum"] = "";
            RuleData["DevModel"] = "";
            RuleData["SpaceNum1"] = SpaceNum1;

            // MainNum is filled only when VoltageValue is not "500kV" and ParentID names a parent:
            // for ParentID "0" or empty it stays "". The parent's SpaceNum is looked up through
            // Station.GetSpace.
            string strMainNum = ""; //变压器间隔(如果是高压侧)
            if (VoltageValue != "500kV") {
                if (!string.IsNullOrEmpty(ParentID) && ParentID != "0") strMainNum = Station.GetSpace(ParentID).SpaceNum;
            }
            RuleData["MainNum"] = strMainNum; //变压器间隔
            RuleData["StaName"] = Station.StationName;
            RuleData["stname"] = SpaceTypeName;
            // Only a match at position 1 or later makes the Voltage entry take the MainVol entry.
            // IndexOf gives -1 when the text is absent and 0 when the name starts with it, and
            // both cases keep the Voltage set above.
            string stname = RuleData["stname"].ToString();
            if(stname.IndexOf("压侧")>0)
                 RuleData["Voltage"] = RuleData["MainVol"];
        }

 

        /// <summary>
        /// Returns MainVoltage when the space's own voltage value reads "主变", else VoltageValue;
        /// GetVoltage makes the same choice but returns the raw codes.
        /// </summary>
        public string GetVoltageValue() {
            return VoltageValue == "主变" ? MainVoltage : VoltageValue;
        }

        /// <summary>
        /// IsConnMainSpace needs both a listed type name and a non-empty Generatrix. For example,
        /// the config "A,B" with type name "B" gives ",A,B," containing ",B,", so the type flag is
        /// true; with Generatrix empty, IsConnMainSpace is still false.
        /// </summary>
        void SetConnMainSpaceType() {
            string v = CommonOpe.GetConfig("Config", "ConnMainSpaceType");
            // The config value and the name are both wrapped in commas, so only a whole entry of
            // the list matches.
            IsConnMainSpaceType = ("," + v + ",").Contains("," + SpaceTypeName + ",");
            IsConnMainSpace = IsConnMainSpaceType && !string.IsNullOrEmpty(Generatrix);
        }

        public Dictionary<string, string> RuleData {
            get;
            set;
        }

        /// <summary>
        /// Returns the backing field as it is, without the lazy creation that Station performs, so
        /// the result is null when no station was supplied or created yet.
        /// </summary>
        public CStation GetCStation() {
            return s;
        }

        /// <summary>
        /// Reading creates a CStation from StaID on first use and adds this space to it. Setting
        /// only assigns the field and does not call AddSpace.
        /// </summary>
        public CStation Station {
            get {
                if (s == null)
                {
                    s = new CStation(StaID);
                    s.AddSpace(this);
                }
                return s;
            }
            set {
                s = value;
            }
        }

        public bool IsConnMainSpaceType {
            get;
            set;
        }

        public string SpaceID {
            get;
            set;
        }

        public string SpaceNum {
            get;
            set;
        }

        public string SpaceNum1 {
            get;
            set;
        }

        public string StaID {
            get;
            set;
        }

        public string Voltage {
            get;
            set;
        }

        public string Line {
            get;
            set;
        }

        public string SpaceType {
            get;
            set;
        }

        public string AttributeID {
            get;
            set;
        }

        public string Remark {
            get;
            set;
        }

        public string ParentID {
            get;
            set;
        }

        public string TempID {
            get;
            set;
        }

        string MainVol {
            get;
            set;
        }

        public string Generatrix {
            get;
            set;
        }

        public string SwitchNum {
            get;
            set;
        }

        public string SwitchNum2 {
            get;
            set;
        }

        public string LowSideSwitch {
            get;
            set;
        }

        public string LowSideVoltage {
            get;
            set;
        }


        /// <summary>
        /// StaName, ComStaNum and ChannelNum all read through Station, so any of them may create
        /// the station on first use.
        /// </summary>
        public string StaName {
            get {
                return Station.StationName;
            }
        }

        public string LineName {
            get {
                return bd.GetLine(Line);
            }
        }

        /// <summary>
        /// Computed from the stored code on every read; VoltageValue, MainVoltage and SpaceTypeName
        /// are not kept in fields of this class.
        /// </summary>
        public string VoltageValue {
            get {
                return bd.GetVoltage( Voltage);
            }
        }

        string GetVoltageValue(DbConnect dbConnect)
        {
            return bd.GetVoltage(Voltage, dbConnect);
        }

        public string MainVoltage {
            get {
                return bd.GetVoltage(MainVol);
            }
        }

        string GetMainVoltage(DbConnect dbConnect) {
            return bd.GetVoltage(MainVol, dbConnect);
        }

        /// <summary>
        /// The PW variants pass DbConnect.PeiWang as the connection, where MainVoltage and
        /// SpaceTypeName pass none.
        /// </summary>
        public string MainVoltagePW {
            get {
                return bd.GetVoltage(MainVol, DbConnect.PeiWang);
            }
        }

        public string SpaceTypeName {
            get {
                return bd.GetSpaceType(SpaceType);
            }
        }

        public string SpaceTypeNamePW {
            get {
                return bd.GetSpaceType(SpaceType,  DbConnect.PeiWang);
            }
        }

        string GetSpaceTypeName(DbConnect dbConnect) {
            return bd.GetSpaceType(SpaceType, dbConnect);
        }

        public string ComStaNum
        {
            get
            {
                return Station.ComStaNum;
            }
        }

        public string ChannelNum
        {
            get
            {
                return Station.ChannelNum;
            }
        }

        /// <summary>
        /// IsSwitchSpace compares SpaceTypeName with this text, so the stored type name must match
        /// it exactly.
        /// </summary>
        public const string SWITCHSPACENAME = "开关间隔";

        //备用间隔
        public bool IsBackupSpace
        {
            get
            {
                // Any AttributeID other than "1", including an empty one, counts as backup;
                // GetIsBackupSpace applies the same test to a raw id. MakeYxSignal skips backup
                // spaces unless the station sets BackupSpaceLocationSignal.
                return AttributeID != "1";
            }
        }

        //是连接母线的间隔
        public bool IsConnMainSpace { get; set; }

        /// <summary>
        /// Goes through GetDeviceType unforced, so nothing is added when the space already has
        /// devices. Each new device's MakeSignal gets !bCarding as its first argument.
        /// </summary>
        public void AddDevice(bool bCarding)
        {
            DoAddDevice(bCarding, false);
        }

        /// <summary>
        /// Forced, so devices are added even when the space already has some. Because bCarding is
        /// true, each new device's MakeSignal gets false as its first argument.
        /// </summary>
        public void AddDealDevice()
        {
            //处理程序中的添加设备无分屏处理
            DoAddDevice(true, true);
        }

        /// <summary>
        /// For each device-type row, the method inserts a device with the configured default
        /// factory and model. It attaches at most one principle per principle group, then lets the
        /// new device make its signals. Missing DefaultFactory or DefaultModel config values fall
        /// back to "0".
        /// </summary>
        public void DoAddDevice(bool bCarding,bool bForce)
        {
            string strDeftFactory = CommonOpe.GetConfig("DefaultFactory");
            if (string.IsNullOrEmpty(strDeftFactory)) strDeftFactory = "0";
            string strDeftModel = CommonOpe.GetConfig("DefaultModel");
            if (string.IsNullOrEmpty(strDeftModel)) strDeftModel = "0";
            List<List<string>> lstDev = GetDeviceType(false, bForce);
            for (int i = 0; i < lstDev.Count; i++)
            {
                // Column 3 is the device number template; the insert receives both its form
                // resolved against RuleData and the raw template.
                string strDevNum = ConfigOfRuleReplace.Replace(lstDev[i][3], this);
                string strDevId = DbAssist.InsertCommandGetID("InsertDeviceInfo", SpaceID, lstDev[i][0], lstDev[i][1], lstDev[i][2],
                    strDeftFactory, strDeftModel, strDevNum, lstDev[i][3]);

                // Rows whose insert returns null or an id of 0 or less are skipped. A non-numeric
                // id makes Convert.ToInt32 throw, which ends the whole loop.
                if (strDevId == null || Convert.ToInt32(strDevId) <= 0) continue;

                string strDevTypeID = lstDev[i][0];

                DeviceEdit de = new DeviceEdit();
                JavaScriptArray jaPriciple = de.GetPrincipleList(this.Voltage, strDevTypeID, this.SpaceType);

                if (jaPriciple.Count > 0)
                {
                    for (int m = 0; m < jaPriciple.Count; m++)
                    {
                        System.Collections.IList ilPP = jaPriciple[m] as System.Collections.IList;
                        for (int n = 0; n < ilPP.Count; n++)
                        {
                            System.Collections.IList ilP = ilPP[n] as System.Collections.IList;
                            string strID = ilP[0].ToString();
                            string strPP = ilP[1].ToString();
                            // && binds tighter than ||, so this reads (type "392" and "强油循环") or
                            // (type "368" and "断路器弹簧机构"). The break leaves only the current group,
                            // and later groups are still scanned.
                            if (strDevTypeID == "392" && strPP == "强油循环" || (strDevTypeID == "368" && strPP == "断路器弹簧机构"))
                            {
                                DbAssist.ExecuteSqlEx("DeviceEditSql.xml", "InsertDevicePrinciple", strDevId, strID);
                                break;
                            }
                        }
                    }
                }

                // The new device is resolved through Station, which creates the station on first
                // use, and then generates its own signals.
                CDevice dv = Station.GetDevice(strDevId);
                dv.MakeSignal(!bCarding, true, true);
            }
        }

        //虚拟间隔时要调出全部的
        public List<List<string>> GetDeviceType(bool bVirtualDevice, bool bForce)
        {
            // Unless forced or asked for virtual devices, a space that already has any device gets
            // an empty list, which makes DoAddDevice add nothing. The rule query filters on type,
            // the voltage code from GetVoltage, the line from GetLine and the attribute. It passes
            // "0,1" instead of "0" when the station reports intelligent for this voltage and line.
            if (!bForce) {
                if (!bVirtualDevice) {
                    //要求能添加间隔下没有设备，如果有设备就不再处理了
                    int iCount = DbAssist.HasData("GetDevAllInfoBySpaceId", SpaceID);
                    if (iCount > 0) return new List<List<string>>();
                }
            }
            return DbAssist.GetDataList("GetSpaceDevType", SpaceType, GetVoltage(), GetLine(), AttributeID, Station.IsIntelligent(Voltage,Line) ? "0,1" : "0");
        }

        /// <summary>
        /// Builds a fresh CStation from StaID on each call, adds this space to it and resolves
        /// every device id through that station rather than through Station. The list is fully
        /// built before it is returned, so callers can go on iterating it after the device rows are
        /// deleted.
        /// </summary>
        public IEnumerable<CDevice> GetDevices()
        {
            List<CDevice> ret = new List<CDevice>();
            List<List<string>> lstRet = DbAssist.GetDataList("GetAllDevBySpaceId", SpaceID);
            CStation sta = new CStation(StaID);
            sta.AddSpace(this);
            for (int i = 0; i < lstRet.Count; i++)
            {
                CDevice dev = sta.GetDevice(lstRet[i][0]);
                ret.Add(dev);
            }
            return ret;
        }

        //检查生成 
        public void MakeSignalSelfCheck(bool  bSpaceSignal, bool bStandardSignal, bool bCreate, string staVoltage)
        {
            // Space signals are rebuilt the same way as in MakeSignal, and bCreate false deletes
            // this space's existing signals first. Standard signals go through the self-check
            // rules, which also depend on staVoltage.
            if (bSpaceSignal)
            {
                if (!bCreate) DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "DelSpaceSigBySpaceId", SpaceID);
                DBAdapte.DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
                XmlHelper helper = DbAssist.GetXmlObj("InsertSignalSql.xml");
                D5000 d5000 = new D5000(StaID);
                MakeYxSignal(db, helper, d5000);
            }

            if (bStandardSignal)
            {
                //检查时标准信号重新生成
                MakeYxStandardSignalSelfCheck(bCreate,staVoltage);
            }
        }
        /// <summary>
        /// Same flow as MakeYxStandardSignal, with three differences. The rule rows come from
        /// GetSpaceRuleSelfCheck filtered by staVoltage, and the delete uses the self-check query.
        /// Each insert also gets a signal code resolved from column 6.
        /// </summary>
        public void MakeYxStandardSignalSelfCheck(bool bCreate, string staVoltage)
        {
            DBAdapte.DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");

            XmlHelper helper = DbAssist.GetXmlObj("InsertSignalSql.xml");

            List<List<string>> lstRet = YshGrid.GetCache<renvoZa.Rule.YxRule>().GetSpaceRuleSelfCheck(Voltage, SpaceType, staVoltage);

            List<string> sbSql = new List<string>();
            // The delete is queued as the first statement of the same list, ahead of the inserts,
            // rather than run on its own.
            if (!bCreate) sbSql.Add(db.GetSQL(helper.GetSqlString("DelSpaceStanSigBySpaceIdSelfCheck"), SpaceID));

            string strInsertSpaceStanSig = helper.GetNodeValue("InsertSpaceStanSigSelfCheck");

            for (int i = 0; i < lstRet.Count; i++)
            {
                //devicestandardsignal_id, signalrule_id, signaltemplet_id, signaldescription, signaltype, objsource, signaldefinition, stateconvertpara_id, signalcode  
                string strSignalRule = lstRet[i][0];
                // Columns used are 0 for the rule id, 1 for the name template, 4 for the object
                // source, 5 for the signal type and 6 for the code template; the literal "0" goes
                // in as the seventh format argument.
                string strSignalTemp = lstRet[i][1];
                string strSignalDefinition = ConfigOfRuleReplace.Replace(strSignalTemp, this);
                string strObjSource = lstRet[i][4];
                string strSignalType = lstRet[i][5];
                string strSignalCode = ConfigOfRuleReplace.Replace(lstRet[i][6], this);
                sbSql.Add(DBAdapte.DBHelper.Format(db, strInsertSpaceStanSig, strSignalDefinition, strSignalRule, strObjSource,
                    strSignalType, StaID, SpaceID, "0", strSignalCode));
            }

            if (sbSql.Count>0)db.ExecuteHugeCommands(sbSql, 200);
        }

        //生成 
        public void MakeSignal(bool bSpaceSignal, bool bStandardSignal, bool bCreate)
        {
            // bCreate true skips the delete. Otherwise existing space signals are removed before
            // MakeYxSignal inserts them again, and standard signals follow with the same flag.
            if (bSpaceSignal)
            {
                if (!bCreate) DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "DelSpaceSigBySpaceId", SpaceID);
                DBAdapte.DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
                XmlHelper helper = DbAssist.GetXmlObj("InsertSignalSql.xml");
                D5000 d5000 = new D5000(StaID);
                MakeYxSignal(db, helper, d5000);
            }

            if (bStandardSignal) MakeYxStandardSignal(bCreate);
        }

        /// <summary>
        /// Order matters: space signals go first, then the device list is read and each device
        /// deletes its own signals, and only then are the device rows removed. Removing the rows
        /// earlier would leave GetDevices nothing to find.
        /// </summary>
        public void DeleteContent() {
            //删除间隔下的设备，信号
            DeleteSignal();
            IEnumerable<CDevice> ret = GetDevices();
            foreach (CDevice dev in ret) dev.DeleteSignal(true, true);
            DbAssist.ExecuteSql("DelDeviceBySpaceId", SpaceID);
        }

        //刷新设备命名
        public void RefreshDevice()
        {
            // Only devices with a RuleName are renamed, each with its own update run at once. The
            // device's in-memory DevNum entry gets the same value, so later name resolution on
            // that device sees it.
            IEnumerable<CDevice> ret = GetDevices();
            foreach (CDevice dev in ret)
            {
                if (!string.IsNullOrEmpty(dev.RuleName))
                {
                    string strDevNum = ConfigOfRuleReplace.Replace(dev.RuleName, this);
                    DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "SetDevName", dev.DeviceID, strDevNum);
                    dev.RuleData["DevNum"] = strDevNum;
                }
            }
        }

        /// <summary>
        /// Runs six deletes keyed by space id, each as its own ExecuteSqlEx call rather than one
        /// batch.
        /// </summary>
        public void DeleteSignal()
        {
            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "DelSpaceStanSigBySpaceId", SpaceID);
            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "DelSpaceSigBySpaceId", SpaceID);
            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "DelYaoKongSpaceSigBySpaceId", SpaceID);
            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "DelYaoKongDKSig", SpaceID);
            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "DelYaoCeSpaceSig", SpaceID);
            DbAssist.ExecuteSqlEx("InsertSignalSql.xml", "DelYaoTiaoSpaceSig", SpaceID);
        }

        //先生成遥信信号
        public void MakeYxSignal(DBAdapte.DBAdapter db, XmlHelper helper, D5000 d5000) {
            // Backup spaces produce nothing unless the station's BackupSpaceLocationSignal is set.
            // Each rule row's name template is resolved against RuleData and stored next to the
            // raw template, and the object source comes from d5000.GetYx on the raw name. The
            // index i + 1 gives 1-based order, so the third rule row is stored with 3.
            if (IsBackupSpace && !Station.BackupSpaceLocationSignal) return;
            List<List<string>> lstRet = YshGrid.GetCache<renvoZa.Rule.YxRule>().GetSpaceRule(Voltage, SpaceType);

            List<string> sbSql = new List<string>();

            // TrimEnd strips trailing whitespace from the insert template once, before every row
            // is formatted into it.
            string strInsertSpaceSigHasIndex = helper.GetNodeValue("InsertSpaceSigHasIndex").TrimEnd();
            for (int i = 0; i < lstRet.Count; i++)
            {
                List<string> obj = lstRet[i];

                string strID = obj[0];
                string strName = obj[1];
                string strSigName = ConfigOfRuleReplace.Replace(strName, this);
                string strSigNum = obj[2];
                string strRuleContent = obj[3];
                string strSigModel = obj[4];
                string strSigType = obj[5];
                string strObjSource = d5000.GetYx(strName, this);
                string strSigNumPW = obj[6];
                string strSpVoltage = obj[7];
                string strSigDirect = obj[8];
                sbSql.Add(DBAdapte.DBHelper.Format(db, strInsertSpaceSigHasIndex, strSigName, strID, SpaceID, strName, strRuleContent, strObjSource, strSigModel
                    , strSigType, usernum,i+1,strSigNumPW,strSpVoltage,strSigDirect));
            }

            if (sbSql.Count > 0) db.ExecuteHugeCommands(sbSql, 200);
        }


        //生成遥控信号
        public void MakeYkSignal(DBAdapte.DBAdapter db, XmlHelper helper, D5000 d5000)
        {
            // Runs two passes, each deleting at once and then inserting a batch: first the rules
            // from GetYaoKongSpaceSigRule, then those from GetYaoKongDKRule. Both rule queries
            // filter by Voltage, SpaceType and GetLine(). The closing UpdateSpaceYkSignalRela runs
            // only after both inserts, so the rows of both passes are present when it runs.
            db.ExecuteCommand(DBAdapte.DBHelper.Format(db, helper.GetNodeValue("DelYaoKongSpaceSigBySpaceId"), SpaceID));

            string strSqlRule = DBAdapte.DBHelper.Format(db, helper.GetNodeValue("GetYaoKongSpaceSigRule"), Voltage, SpaceType, GetLine());
            DataTable dtbRule = db.ExecuteDataSet(strSqlRule).Tables[0];
            List<string> lstSql = new List<string>();
            string strInsertSig = helper.GetNodeValue("InsertYaoKongSpaceSigHasIndex");
            for (int i = 0; i < dtbRule.Rows.Count; i++)
            {
                string strRuleId = dtbRule.Rows[i][0].ToString();
                string strRuleContent = dtbRule.Rows[i][1].ToString();
                string strSigName = ConfigOfRuleReplace.Replace(strRuleContent, this);
                // Only the first pass asks d5000 for a source, using VoltageValue and the resolved
                // name; StaName, ComStaNum and ChannelNum are read through Station.
                string strSigSource = d5000.GetYk(VoltageValue, strSigName);
                lstSql.Add(DBAdapte.DBHelper.Format(db, strInsertSig, strSigName, strRuleId, SpaceID, strRuleContent, StaName, ComStaNum, ChannelNum, strSigSource, usernum,i+1));
            }

            if (lstSql.Count > 0) db.ExecuteHugeCommands(lstSql, 200);


            db.ExecuteCommand(DBAdapte.DBHelper.Format(db, helper.GetNodeValue("DelYaoKongDKSig"), SpaceID));

            string strSqlRuleDK = DBAdapte.DBHelper.Format(db, helper.GetNodeValue("GetYaoKongDKRule"), Voltage, SpaceType, GetLine());
            DataTable dtbRuleDK = db.ExecuteDataSet(strSqlRuleDK).Tables[0];
            lstSql = new List<string>();
            strInsertSig = helper.GetNodeValue("InsertYaoKongDKSig");
            for (int i = 0; i < dtbRuleDK.Rows.Count; i++)
            {
                string strRuleId = dtbRuleDK.Rows[i][0].ToString();
                string strRuleContent = dtbRuleDK.Rows[i][1].ToString();
                string strSigName = ConfigOfRuleReplace.Replace(strRuleContent, this);
                // The second pass passes an empty string as its last insert argument and gets no
                // source from d5000.
                lstSql.Add(DBAdapte.DBHelper.Format(db, strInsertSig, strSigName, strRuleId, SpaceID, strRuleContent,""));
            }

            if (lstSql.Count > 0) db.ExecuteHugeCommands(lstSql, 200);


            //更新遥控与遥信的关系
            db.ExecuteCommand(db.GetSQL(helper.GetNodeValue("UpdateSpaceYkSignalRela"),  SpaceID));
        }

        //生成遥测信号
        public void MakeYcSignal(DBAdapte.DBAdapter db, XmlHelper helper, D5000 d5000)
        {
            // Deletes this space's existing rows first, then inserts one row per rule from
            // GetYaoCeSpaceRule with a 1-based index.
            db.ExecuteCommand(DBAdapte.DBHelper.Format(db, helper.GetNodeValue("DelYaoCeSpaceSig"), SpaceID));

            string strFilterMainVol = "";
            // The extra condition is formatted into the rule query only for a space type named
            // "主变本体" whose MainVoltage reads "500kV"; every other space passes an empty string.
            if (SpaceTypeName == "主变本体" && MainVoltage == "500kV") strFilterMainVol = " and maintransvol=1";
            string strSqlRule = DBAdapte.DBHelper.Format(db, helper.GetNodeValue("GetYaoCeSpaceRule"), Voltage, SpaceType, GetLine(), strFilterMainVol);
            DataTable dtbRule = db.ExecuteDataSet(strSqlRule).Tables[0];
            List<string> lstSql = new List<string>();
            string strInsertSig = helper.GetNodeValue("InsertYaoCeSpaceSigHasIndex");
            for (int i = 0; i < dtbRule.Rows.Count; i++){
                string strRuleId = dtbRule.Rows[i][0].ToString();
                string strRuleContent = dtbRule.Rows[i][1].ToString();
                string strSigName = ConfigOfRuleReplace.Replace(strRuleContent, this);
                string strSigModel = dtbRule.Rows[i][2].ToString();
                string strSigType = dtbRule.Rows[i][3].ToString();
                string strSigNum = dtbRule.Rows[i][4].ToString();
                string strSigNumPW = dtbRule.Rows[i][5].ToString();
                // Both number templates are resolved against RuleData and stored alongside their
                // raw forms.
                string strSigNumReplace = ConfigOfRuleReplace.Replace(strSigNum, this);
                string strSigNumPWReplace = ConfigOfRuleReplace.Replace(strSigNumPW, this);
                string strSigSource = d5000.GetYc(VoltageValue, SpaceNum, strSigName);
                string strAlias = dtbRule.Rows[i][6].ToString();
                string strSigValueChangeBit = dtbRule.Rows[i][7].ToString();//0无，1加当前位置尾号，2前半保持0缺点，后半缺点数字
                lstSql.Add(DBAdapte.DBHelper.Format(db, strInsertSig, strSigName, strRuleId, SpaceID, strRuleContent, strSigValueChangeBit, strAlias, strSigModel,
                    strSigType, strSigNumReplace, strSigNum, strSigNumPWReplace, strSigNumPW, strSigSource, usernum, i + 1));
            }

            if (lstSql.Count > 0)
                db.ExecuteHugeCommands(lstSql, 200);
        }


        /// <summary>
        /// Always refreshes device names and signals too, through the three-argument overload.
        /// </summary>
        public void RefreshSignal(bool bSpaceSignal, bool bStandardSignal)
        {
            RefreshSignal(bSpaceSignal, bStandardSignal,true);
        }

        //刷新信号名称
        public void RefreshSignal(bool bSpaceSignal, bool bStandardSignal,bool bRefreshDevSig)
        {
            // Space signals are renamed kind by kind from their stored rule content. The standard
            // pass uses SignalType.NONE, so no D5000 description is added to its update arguments.
            // Device names and signals are refreshed last, and only when bRefreshDevSig is set.
            DBAdapte.DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            XmlHelper helper = DbAssist.GetXmlObj("InsertSignalSql.xml");
            if (bSpaceSignal)
            {
                RefreshSignal(db, helper, "GetSpaceYxRuleContent", "UpdateSpaceYxByRuleContent", SignalType.YX);
                RefreshSignal(db, helper, "GetSpaceYkRuleContent", "UpdateSpaceYkByRuleContent", SignalType.YK);
                RefreshSignal(db, helper, "GetSpaceYkDkRuleContent", "UpdateSpaceYkDkByRuleContent", SignalType.YKDK);
                RefreshSignal(db, helper, "GetSpaceYcRuleContent", "UpdateSpaceYcByRuleContent", SignalType.YC);
                RefreshSignal(db, helper, "GetSpaceYtRuleContent", "UpdateSpaceYtByRuleContent", SignalType.YT);
            }

            if (bStandardSignal)
            {
                RefreshSignal(db, helper, "GetSpaceYxStandardRuleContent", "UpdateSpaceYxStandardByRuleContent", SignalType.NONE);
            }
            if (bRefreshDevSig) RefreshDeviceSignal(bSpaceSignal, bStandardSignal);
        }

        //刷新信号名称
        public void RefreshSignal(DBAdapte.DBAdapter db, XmlHelper helper, string strSelect, string strUpdate, SignalType signalType)
        {
            // Column 0 of each row is the signal id, kept raw, and every later column is resolved
            // against this space. For a typed kind, one more argument is added: a description
            // built from the first resolved value and the first raw value. So a row holding an id
            // and one template gives the update arguments id, resolved name and description.
            List<List<string>> lstRuleContent = DbAssist.GetDataListEx("InsertSignalSql.xml", strSelect, SpaceID);

            List<string> lstSql = new List<string>();
            string strUpdateSql = helper.GetNodeValue(strUpdate);
            D5000 d5000 = new D5000(StaID);
            for (int i = 0; i < lstRuleContent.Count; i++)
            {
                List<string> lSql = new List<string>() { lstRuleContent[i][0] };

                for (int j = 1; j < lstRuleContent[i].Count; j++) {
                    lSql.Add(ConfigOfRuleReplace.Replace(lstRuleContent[i][j], this));
                }

                // The Count checks give empty strings when a row holds only the id column.
                if (signalType != SignalType.NONE) lSql.Add(GetD5000Desc(d5000, signalType, lSql.Count > 1 ? lSql[1] : "", lstRuleContent[i].Count > 1 ? lstRuleContent[i][1] : ""));
                lstSql.Add(db.GetSQL(strUpdateSql, lSql.ToArray()));
            }

            if (lstSql.Count > 0) db.ExecuteHugeCommands(lstSql, 200);
        }

        //刷新设备信号
        public void RefreshDeviceSignal(bool bDeviceSignal, bool bStandardSignal)
        {
            // Device renames are sent and the list is cleared before any signal refresh, and each
            // device's in-memory DevNum entry is updated. Signal names resolved later in this
            // method therefore use the new device numbers. Every device, renamed or not, goes into
            // the id map the signal passes use to find their device.
            DBAdapte.DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            XmlHelper helper = DbAssist.GetXmlObj("InsertSignalSql.xml");
            List<string> lstSql = new List<string>();
            string strUpdateDevName = helper.GetNodeValue("SetDevName");

            IEnumerable<CDevice> devs = GetDevices();
            Dictionary<string, CDevice> dicDevice = new Dictionary<string, CDevice>();
            foreach (CDevice dev in devs)
            {
                dicDevice[dev.DeviceID] = dev;
                if (!string.IsNullOrEmpty(dev.RuleName))
                {
                    string strDevNum = ConfigOfRuleReplace.Replace(dev.RuleName, this);
                    lstSql.Add(db.GetSQL(strUpdateDevName, dev.DeviceID, strDevNum));
                    dev.RuleData["DevNum"] = strDevNum;
                }

            }
            if (lstSql.Count > 0)
            {
                db.ExecuteHugeCommands(lstSql, 200);
                lstSql = new List<string>();
            }

            // Only the kinds given a d5000 get a description argument, and only the alert kind has
            // bAddHead set for a name prefix. bEncode marks kinds whose stored rule content is
            // decrypted before use. Statements from both blocks are sent together in one batched
            // call at the end.
            if (bDeviceSignal)
            {
                D5000 d5000 = new D5000(StaID);
                lstSql.AddRange(RefreshSignal(db, helper.GetSqlString("GetOriginalRuleBySpaceId"), helper.GetSqlString("UpdateOriginalSignal"), null, false,true, SignalType.YX, dicDevice));
                lstSql.AddRange(RefreshSignal(db, helper.GetSqlString("GetDeviceRuleBySpaceId"), helper.GetSqlString("UpdateDeviceSignal"), null, false, true,SignalType.YX, dicDevice));
                lstSql.AddRange(RefreshSignal(db, helper.GetSqlString("GetEndRuleBySpaceId"), helper.GetSqlString("UpdateEndSignal"), null, false, true,SignalType.YX, dicDevice));
                lstSql.AddRange(RefreshSignal(db, helper.GetSqlString("GetMainRuleBySpaceId"), helper.GetSqlString("UpdateMainSignal"), d5000, false, true,SignalType.YX, dicDevice));
                lstSql.AddRange(RefreshSignal(db, helper.GetSqlString("GetAlertRuleBySpaceId"), helper.GetSqlString("UpdateAlertSignal"), null, true, true,SignalType.GJ, dicDevice));
                lstSql.AddRange(RefreshSignal(db, helper.GetSqlString("GetYCRuleBySpaceId"), helper.GetSqlString("UpdateYCSignal"), null, false, false,SignalType.YCOL, dicDevice));
                lstSql.AddRange(RefreshSignal(db, helper.GetSqlString("GetYaoceRuleBySpaceId"), helper.GetSqlString("UpdateYaoceSignal"), d5000, false, false,SignalType.YC, dicDevice));
                lstSql.AddRange(RefreshSignal(db, helper.GetSqlString("GetYaokongRuleBySpaceId"), helper.GetSqlString("UpdateYaokongSignal"), d5000, false, false ,SignalType.YK, dicDevice));
                lstSql.AddRange(RefreshSignal(db, helper.GetSqlString("GetYaokongDkRuleBySpaceId"), helper.GetSqlString("UpdateYaokongDkSignal"), null, false, false ,SignalType.YKDK, dicDevice));
                lstSql.AddRange(RefreshSignal(db, helper.GetSqlString("GetYaotiaoRuleBySpaceId"), helper.GetSqlString("UpdateYaotiaoSignal"), d5000, false, false,SignalType.YT, dicDevice));
                lstSql.AddRange(RefreshSignal(db, helper.GetSqlString("GetYaotiaoDKRuleBySpaceId"), helper.GetSqlString("UpdateYaotiaoDKSignal"), null, false,false, SignalType.YTDK, dicDevice));
            }

            if (bStandardSignal)
            {
                lstSql.AddRange(RefreshSignal(db, helper.GetSqlString("GetMainStandardRuleBySpaceId"), helper.GetSqlString("UpdateStandardSignal"), null, false,true, SignalType.YX, dicDevice));
                lstSql.AddRange(RefreshSignal(db, helper.GetSqlString("GetYKStandardRuleBySpaceId"), helper.GetSqlString("UpdateYKStandardSignal"), null, false,false, SignalType.YK, dicDevice));
                lstSql.AddRange(RefreshSignal(db, helper.GetSqlString("GetYCStandardRuleBySpaceId"), helper.GetSqlString("UpdateYCStandardSignal"), null, false,false, SignalType.YC, dicDevice));
                lstSql.AddRange(RefreshSignal(db, helper.GetSqlString("GetYTStandardRuleBySpaceId"), helper.GetSqlString("UpdateYTStandardSignal"), null, false, false,SignalType.YT, dicDevice));
            }

            if (lstSql.Count > 0) db.ExecuteHugeCommands(lstSql, 200);
        }

        //刷新信号名称
        public List<string> RefreshSignal(DBAdapte.DBAdapter db, string strRuleSql, string strUpdateSql, D5000 d5000, bool bAddHead, bool bEncode, SignalType sigType,
            Dictionary<string, CDevice> dicDevice)
        {
            // Copies every row into memory and disposes the reader before resolving any name.
            // Column 0 is the signal id, 1 the rule content and 2 the device id, and rows whose
            // device is not in dicDevice are skipped. Names are resolved against the device, not
            // this space. The method returns the statements without running them.
            List<string> lstSql = new List<string>();
            List<List<string>> lstRuleContent = new List<List<string>>();
            using (IDataReader reader = db.ExecuteReader(strRuleSql, SpaceID))
            {
                while (reader.Read())
                {
                    List<string> lstRow = new List<string>();
                    for (int j = 0; j < reader.FieldCount; j++) lstRow.Add(reader[j].ToString());
                    lstRuleContent.Add(lstRow);
                }
            }

            for (int i = 0; i < lstRuleContent.Count; i++)
            {
                string strSigId = lstRuleContent[i][0];
                string strRuleContent = lstRuleContent[i][1];
                string strDevId = lstRuleContent[i][2];
                if (!dicDevice.ContainsKey(strDevId)) continue;
                string strRuleContentTrans = bEncode ? CommonOpe.GetDecryptInfo(strRuleContent) : strRuleContent;
                string sSigName = ConfigOfRuleReplace.Replace(strRuleContentTrans, dicDevice[strDevId]);
                if (d5000 != null)
                {
                    string strDesc = dicDevice[strDevId].GetD5000Desc(d5000, sigType, strSigId, sSigName, strRuleContentTrans);
                    lstSql.Add(db.GetSQL(strUpdateSql, strSigId, sSigName, strDesc));
                }
                else
                {
                    // With a header, the name becomes CompanyAlias + "." + station name + "/" +
                    // name; for example, alias A, station S and name N give "A.S/N".
                    if (bAddHead) sSigName = CommonOpe.GetConfig("CompanyAlias") + "." + Station.StationName + "/" + sSigName;
                    lstSql.Add(db.GetSQL(strUpdateSql, strSigId, sSigName));
                }
            }
            return lstSql;
        }

        /// <summary>
        /// YX works from the raw rule and this space, while YK, YC and YT work from the resolved
        /// name and VoltageValue, with YC also using SpaceNum. Any other kind, such as YKDK,
        /// returns an empty string.
        /// </summary>
        public string GetD5000Desc(D5000 d5000, SignalType signalType, string strSignal, string strSignalRule)
        {
            switch (signalType)
            {
                case SignalType.YX:
                    return d5000.GetYx(strSignalRule, this);
                case SignalType.YK:
                    return  d5000.GetYk(VoltageValue, strSignal);
                case SignalType.YC:
                    return  d5000.GetYc(VoltageValue, SpaceNum, strSignal);
                case SignalType.YT:
                    return d5000.GetYt(VoltageValue, strSignal);
            }
            return "";
        }

        //生成标准间隔
        public void MakeYxStandardSignal(bool bCreate)
        {
            // Builds standard signals from the same GetSpaceRule rows as MakeYxSignal. When
            // bCreate is false, the delete is queued first in the same batch as the inserts.
            DBAdapte.DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");

            XmlHelper helper = DbAssist.GetXmlObj("InsertSignalSql.xml");

            List<List<string>> lstRet = YshGrid.GetCache<renvoZa.Rule.YxRule>().GetSpaceRule(Voltage, SpaceType);

            List<string> sbSql = new List<string>();
            if (!bCreate) sbSql.Add(db.GetSQL(helper.GetSqlString("DelSpaceStanSigBySpaceId"), SpaceID));

            string strInsertSpaceStanSig = helper.GetNodeValue("InsertSpaceStanSig");

            for (int i = 0; i < lstRet.Count; i++)
            {
                //devicestandardsignal_id, signalrule_id, signaltemplet_id, signaldescription, signaltype, objsource, signaldefinition, stateconvertpara_id 
                string strSignalRule = lstRet[i][0];
                string strSignalTemp = lstRet[i][1];
                string strSignalDefinition = ConfigOfRuleReplace.Replace(strSignalTemp, this);
                string strObjSource = lstRet[i][4];
                string strSignalType = lstRet[i][5];
                sbSql.Add(DBAdapte.DBHelper.Format(db, strInsertSpaceStanSig, strSignalDefinition, strSignalRule, strObjSource,
                    strSignalType, StaID, SpaceID, "0"));
            }

            if (sbSql.Count > 0) db.ExecuteHugeCommands(sbSql, 200);
        }

        /// <summary>
        /// A space typed "主变本体" with Line "0" takes the station's Line1. Otherwise a VoltageValue
        /// of "其他" gives "0", and anything else gives Line. The first check wins even when
        /// VoltageValue is "其他".
        /// </summary>
        public string GetLine()
        {
            if (SpaceTypeName == "主变本体" && Line == "0") return Station.Line1;
            return VoltageValue == "其他" ? "0" : Line;
        }

        /// <summary>
        /// Returns raw codes, not display values: MainVol when VoltageValue reads "主变", else
        /// Voltage. GetDeviceType passes the result as a query filter.
        /// </summary>
        public string GetVoltage()
        {
            return VoltageValue == "主变" ? MainVol : Voltage;
        }

        public bool IsSwitchSpace()
        {
            return SpaceTypeName == SWITCHSPACENAME;
        }

        public static bool GetIsBackupSpace(string strSattrID)
        {
            return strSattrID != "1";
        }

    }
}
