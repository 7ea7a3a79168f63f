/*
 * Holds one signal-check record read from a database row and turns its stored codes into display
 * text. The YtSignal reader constructor walks the requested column names, lowercases each one and
 * hands it to GetFieldValue. GetFieldValue reads that column by its original name and assigns the
 * matching property. Assignment is where translation happens: the appraisal setters map "0" and
 * "2" codes to result words, and the flag setters map "0" to "/" and anything else to "√".
 * BaseSignal carries the shared station, bay and device fields and answers name-based lookups
 * through GetPropertyValue, which YtSignal extends with three names of its own before falling
 * back.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Security.Policy;

namespace renvoZa
{
    /// <summary>
    /// Each appraisal and flag property below stores translated text, so its getter returns that
    /// text and not the code that was passed in. Objects built with the parameterless constructor
    /// keep null in every backing field until a setter runs.
    /// </summary>
    public class YtSignal : BaseSignal
    {
        //终端局遥测点信号
        public string EndSignal { get; set; }
        //主站遥测点信号
        public string MainSignal { get; set; }
        //调控云点号
        public string D5000Desc { get; set; }
        //现场点号
        public string YtPoint { get; set; }
       
        /// <summary>
        /// Supplies YtPoint as this record's point, overriding the base accessor. It stays null
        /// until the "ytpoint" column is read or the property is set.
        /// </summary>
        public override string GetPoint()
        {
            return YtPoint;
        }
        public string RuleID { get; set; }
        /// <summary>
        /// 核对结果(1)
        /// </summary>
        private string _YTAppraiseOne;
        public string YTAppraiseOne
        {
            get { return _YTAppraiseOne; }
            // Three-way code: "0" gives "不合格", "2" gives "未核对", and anything else, including null,
            // "" or "1", gives "合格". Writing back a value read from the getter does not
            // round-trip: "不合格" is neither "0" nor "2", so it becomes "合格".
            set
            {
                if (value == "0") _YTAppraiseOne = "不合格";
                else if (value == "2") _YTAppraiseOne = "未核对";
                else _YTAppraiseOne = "合格";
            }
        }
        /// <summary>
        /// 核对结果(2)
        /// </summary>
        private string _YTAppraiseTwo;
        public string YTAppraiseTwo
        {
            get { return _YTAppraiseTwo; }
            // Same three-way mapping as YTAppraiseOne, held separately for the second round;
            // setting one never changes the other.
            set
            {
                if (value == "0") _YTAppraiseTwo = "不合格";
                else if (value == "2") _YTAppraiseTwo = "未核对";
                else _YTAppraiseTwo = "合格";
            }
        }
        /// <summary>
        /// 远控检查（终端局）(1)
        /// </summary>
        private string _IfYkCheckFromYTOne;
        public string IfYkCheckFromYTOne
        {
            get { return _IfYkCheckFromYTOne; }
            // Two-way flag: only the exact string "0" maps to "/". Every other value, such as "1",
            // "", null or an already stored "/", maps to "√".
            set { _IfYkCheckFromYTOne = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 远控检查（终端局）(2)
        /// </summary>
        private string _IfYkCheckFromYTTwo;
        public string IfYkCheckFromYTTwo
        {
            get { return _IfYkCheckFromYTTwo; }
            set { _IfYkCheckFromYTTwo = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 启动（终端局）(1)
        /// </summary>
        private string _IfYTStartOne;
        public string IfYTStartOne
        {
            get { return _IfYTStartOne; }
            set { _IfYTStartOne = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 启动（终端局）(2)
        /// </summary>
        private string _IfYTStartTwo;
        public string IfYTStartTwo
        {
            get { return _IfYTStartTwo; }
            set { _IfYTStartTwo = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 停止（终端局）(1)
        /// </summary>
        private string _IfYTStopOne;
        public string IfYTStopOne
        {
            get { return _IfYTStopOne; }
            set { _IfYTStopOne = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 停止（终端局）(2)
        /// </summary>
        private string _IfYTStopTwo;
        public string IfYTStopTwo
        {
            get { return _IfYTStopTwo; }
            set { _IfYTStopTwo = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 远控检查（主站）(1)
        /// </summary>
        private string _IfYkCheckFromMainYTOne;
        public string IfYkCheckFromMainYTOne
        {
            get { return _IfYkCheckFromMainYTOne; }
            set { _IfYkCheckFromMainYTOne = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 远控检查（主站）(2)
        /// </summary>
        private string _IfYkCheckFromMainYTTwo;
        public string IfYkCheckFromMainYTTwo
        {
            get { return _IfYkCheckFromMainYTTwo; }
            set { _IfYkCheckFromMainYTTwo = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 启动（主->主）第一次
        /// </summary>
        private string _IfYTMToMStartOneFirst;
        /// <summary>
        /// The start and stop flags from here through IfYTMToMStopTwoSecond, and again from
        /// IfYTSToMStartOneFirst through IfYTSToMStopTwoSecond, all use the same "0" to "/" rule.
        /// Each First/Second pair is stored independently.
        /// </summary>
        public string IfYTMToMStartOneFirst
        {
            get { return _IfYTMToMStartOneFirst; }
            set { _IfYTMToMStartOneFirst = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 启动（主->主）第二次
        /// </summary>
        private string _IfYTMToMStartOneSecond;
        public string IfYTMToMStartOneSecond
        {
            get { return _IfYTMToMStartOneSecond; }
            set { _IfYTMToMStartOneSecond = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 停止（主->备）第一次
        /// </summary>
        private string _IfYTMToSStopOneFirst;
        public string IfYTMToSStopOneFirst
        {
            get { return _IfYTMToSStopOneFirst; }
            set { _IfYTMToSStopOneFirst = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 停止（主->备）第二次
        /// </summary>
        private string _IfYTMToSStopOneSecond;
        public string IfYTMToSStopOneSecond
        {
            get { return _IfYTMToSStopOneSecond; }
            set { _IfYTMToSStopOneSecond = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 启动（主->备）第一次
        /// </summary>
        private string _IfYTMToSStartTwoFirst;
        public string IfYTMToSStartTwoFirst
        {
            get { return _IfYTMToSStartTwoFirst; }
            set { _IfYTMToSStartTwoFirst = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 启动（主->备）第二次
        /// </summary>
        private string _IfYTMToSStartTwoSecond;
        public string IfYTMToSStartTwoSecond
        {
            get { return _IfYTMToSStartTwoSecond; }
            set { _IfYTMToSStartTwoSecond = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 停止（主->主）第一次
        /// </summary>
        private string _IfYTMToMStopTwoFirst;
        public string IfYTMToMStopTwoFirst
        {
            get { return _IfYTMToMStopTwoFirst; }
            set { _IfYTMToMStopTwoFirst = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 停止（主->主）第二次
        /// </summary>
        private string _IfYTMToMStopTwoSecond;
        public string IfYTMToMStopTwoSecond
        {
            get { return _IfYTMToMStopTwoSecond; }
            set { _IfYTMToMStopTwoSecond = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 核对结果（主遥信）第一次
        /// </summary>
        private string _YTMainAppraiseFirst;
        public string YTMainAppraiseFirst
        {
            get { return _YTMainAppraiseFirst; }
            set 
            {
                // Unlike the other appraisals this one is two-way: "0" gives "未核对" and everything
                // else, including "2", gives "合格". "不合格" can never be stored here through the
                // setter.
                if (value == "0") _YTMainAppraiseFirst = "未核对";
                else _YTMainAppraiseFirst = "合格";
            }
        }
        /// <summary>
        /// 核对结果（主遥信）第二次
        /// </summary>
        private string _YTMainAppraiseSecond;
        public string YTMainAppraiseSecond
        {
            get { return _YTMainAppraiseSecond; }
            set 
            {
                // Same two-way mapping as YTMainAppraiseFirst, so "2" here yields "合格", not "未核对".
                if (value == "0") _YTMainAppraiseSecond = "未核对";
                else _YTMainAppraiseSecond = "合格";
            }
        }
        /// <summary>
        /// 启动（备->主）第一次
        /// </summary>
        private string _IfYTSToMStartOneFirst;
        public string IfYTSToMStartOneFirst
        {
            get { return _IfYTSToMStartOneFirst; }
            set { _IfYTSToMStartOneFirst = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 启动（备->主）第二次
        /// </summary>
        private string _IfYTSToMStartOneSecond;
        public string IfYTSToMStartOneSecond
        {
            get { return _IfYTSToMStartOneSecond; }
            set { _IfYTSToMStartOneSecond = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 停止（备->备）第一次
        /// </summary>
        private string _IfYTSToSStopOneFirst;
        public string IfYTSToSStopOneFirst
        {
            get { return _IfYTSToSStopOneFirst; }
            set { _IfYTSToSStopOneFirst = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 停止（备->备）第二次
        /// </summary>
        private string _IfYTSToSStopOneSecond;
        public string IfYTSToSStopOneSecond
        {
            get { return _IfYTSToSStopOneSecond; }
            set { _IfYTSToSStopOneSecond = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 启动（备->备）第一次
        /// </summary>
        private string _IfYTSToSStartTwoFirst;
        public string IfYTSToSStartTwoFirst
        {
            get { return _IfYTSToSStartTwoFirst; }
            set { _IfYTSToSStartTwoFirst = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 启动（备->备）第二次
        /// </summary>
        private string _IfYTSToSStartTwoSecond;
        public string IfYTSToSStartTwoSecond
        {
            get { return _IfYTSToSStartTwoSecond; }
            set { _IfYTSToSStartTwoSecond = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 停止（备->主）第一次
        /// </summary>
        private string _IfYTSToMStopTwoFirst;
        public string IfYTSToMStopTwoFirst
        {
            get { return _IfYTSToMStopTwoFirst; }
            set { _IfYTSToMStopTwoFirst = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 停止（备->主）第二次
        /// </summary>
        private string _IfYTSToMStopTwoSecond;
        public string IfYTSToMStopTwoSecond
        {
            get { return _IfYTSToMStopTwoSecond; }
            set { _IfYTSToMStopTwoSecond = value == "0" ? "/" : "√"; }
        }
        /// <summary>
        /// 核对结果（备遥信）第一次
        /// </summary>
        private string _YTSpareAppraiseFirst;
        public string YTSpareAppraiseFirst
        {
            get { return _YTSpareAppraiseFirst; }
            set 
            {
                // The spare appraisals go back to the three-way mapping of YTAppraiseOne, so "2"
                // yields "未核对" here but "合格" in the main appraisals.
                if (value == "0") _YTSpareAppraiseFirst = "不合格";
                else if (value == "2") _YTSpareAppraiseFirst = "未核对";
                else _YTSpareAppraiseFirst = "合格";
            }
        }
        /// <summary>
        /// 核对结果（备遥信）第二次
        /// </summary>
        private string _YTSpareAppraiseSecond;
        public string YTSpareAppraiseSecond
        {
            get { return _YTSpareAppraiseSecond; }
            set 
            {
                if (value == "0") _YTSpareAppraiseSecond = "不合格";
                else if (value == "2") _YTSpareAppraiseSecond = "未核对";
                else _YTSpareAppraiseSecond = "合格";
            }
        }
        /// <summary>
        /// 备注(1)
        /// </summary>
        public string YTRemarkOne { get; set; }
        /// <summary>
        /// 备注(2)
        /// </summary>
        public string YTRemarkTwo { get; set; }
        /// <summary>
        /// 备注（主遥信）(1)
        /// </summary>
        public string YTMainRemarkFirst { get; set; }
        /// <summary>
        /// 备注（主遥信）(2)
        /// </summary>
        public string YTMainRemarkSecond { get; set; }
        /// <summary>
        /// 设备名称（终端局）
        /// </summary>
        public string YTDevName { get; set; }
        /// <summary>
        /// 测试内容(1)
        /// </summary>
        public string YTTestContentOne { get; set; }
        /// <summary>
        /// 测试内容(2)
        /// </summary>
        public string YTTestContentTwo { get; set; }
        /// <summary>
        /// 设备型号（终端局）
        /// </summary>
        public string DevmodNum { get; set; }
        /// <summary>
        /// 终端局名称
        /// </summary>
        public string DevName { get; set; }
        
        /// <summary>
        /// Looks up a value by exact, case-sensitive property name. "EndSignal", "MainSignal" and
        /// "D5000Desc" are answered here; any other name, including "endsignal" or "YtPoint", goes
        /// to BaseSignal.
        /// </summary>
        public override string GetPropertyValue(string strPropName)
        {
            switch (strPropName)
            {
                case "EndSignal": return EndSignal;
                case "MainSignal": return MainSignal;
                case "D5000Desc": return D5000Desc;
            }
            // The base lookup returns "" for names it does not know, so a misspelt name yields ""
            // rather than null or an exception.
            return base.GetPropertyValue(strPropName);
        }

        /// <summary>
        /// Leaves every string property null and SignalState at 0; the reader constructor is the
        /// one that fills a record from a query row.
        /// </summary>
        public YtSignal()
        {
        }

        /// <summary>
        /// Assigns one column to one property. str is the lowercased name that picks the case, and
        /// s is the name as given, used as the key into dicIndex to get the reader's column
        /// ordinal. dicIndex must contain s or the lookup throws KeyNotFoundException. Names with
        /// no matching case are skipped silently. Because this method is virtual and called from a
        /// constructor, an override runs before a derived constructor's own body.
        /// </summary>
        protected virtual void GetFieldValue(string str, string s, IDataReader dr, Dictionary<string, int> dicIndex)
        {
            switch (str)
            {
                   case "d5000desc":
                    // ToString turns a DBNull column into "", so text properties receive "" rather
                    // than null for database nulls.
                    this.D5000Desc = dr[dicIndex[s]].ToString(); break;
                case "deciid":
                    this.DeciID = dr[dicIndex[s]].ToString(); break;
                case "opdeciid":
                    this.OpDeciId = dr[dicIndex[s]].ToString(); break;
                case "devicetype":
                    this.DeviceType = dr[dicIndex[s]].ToString(); break;
                case "endsignal":
                    this.EndSignal = dr[dicIndex[s]].ToString(); break;
                case "iflocation":
                    this.IfLocation = dr[dicIndex[s]].ToString(); break;
                case "mainsignal":
                    this.MainSignal = dr[dicIndex[s]].ToString(); break;
                case "opinion":
                    this.Opinion = dr[dicIndex[s]].ToString(); break;
                case "remark":
                    this.Remark = dr[dicIndex[s]].ToString(); break;
                case "signalid":
                    this.SignalID = dr[dicIndex[s]].ToString(); break;
                case "signalindex":
                    this.SignalIndex = dr[dicIndex[s]].ToString(); break;
                case "signalpoint":
                    this.SignalPoint = dr[dicIndex[s]].ToString(); break;
                case "signalstate":
                    // SignalState is the only numeric target. Convert.ToInt32 throws
                    // InvalidCastException on a DBNull column and FormatException on non-numeric
                    // text, and either one aborts the whole constructor.
                    this.SignalState = Convert.ToInt32(dr[dicIndex[s]]); break;
                case "endtime":
                    this.EndTime = dr[dicIndex[s]].ToString(); break;
                case "spaceid":
                    this.SpaceID = dr[dicIndex[s]].ToString(); break;
                case "spacename":
                    this.SpaceName = dr[dicIndex[s]].ToString(); break;
                case "spacetype":
                    this.SpaceType = dr[dicIndex[s]].ToString(); break;
                case "station":
                    this.Station = dr[dicIndex[s]].ToString(); break;
                case "voltage":
                    this.Voltage = dr[dicIndex[s]].ToString(); break;
                case "ytpoint":
                    this.YtPoint = dr[dicIndex[s]].ToString(); break;
                case "ruleid":
                    this.RuleID = dr[dicIndex[s]].ToString(); break;
                case "ifykcheckfromytone":
                    // Raw codes go straight into the translating setters, so a database NULL
                    // arrives as "" and is stored as "√".
                    this.IfYkCheckFromYTOne = dr[dicIndex[s]].ToString(); break;
                case "ifykcheckfromyttwo":
                    this.IfYkCheckFromYTTwo = dr[dicIndex[s]].ToString(); break;
                case "ifytstartone":
                    this.IfYTStartOne = dr[dicIndex[s]].ToString(); break;
                case "ifytstarttwo":
                    this.IfYTStartTwo = dr[dicIndex[s]].ToString(); break;
                case "ifytstopone":
                    this.IfYTStopOne = dr[dicIndex[s]].ToString(); break;
                case "ifytstoptwo":
                    this.IfYTStopTwo = dr[dicIndex[s]].ToString(); break;
                case "ytappraiseone":
                    // For example, a column value of 0 is read as "0" and stored as "不合格"; 2
                    // becomes "未核对" and 1 becomes "合格".
                    this.YTAppraiseOne = dr[dicIndex[s]].ToString(); break;
                case "ytappraisetwo":
                    this.YTAppraiseTwo = dr[dicIndex[s]].ToString(); break;
                case "ytremarkone":
                    // Remark, device-name and test-content columns are copied as plain text with
                    // no translation.
                    this.YTRemarkOne = dr[dicIndex[s]].ToString(); break;
                case "ytremarktwo":
                    this.YTRemarkTwo = dr[dicIndex[s]].ToString(); break;
                case "ytdevname":
                    this.YTDevName = dr[dicIndex[s]].ToString(); break;
                case "yttestcontentone":
                    this.YTTestContentOne = dr[dicIndex[s]].ToString(); break;
                case "yttestcontenttwo":
                    this.YTTestContentTwo = dr[dicIndex[s]].ToString(); break;
                case "devmodnum":
                    this.DevmodNum = dr[dicIndex[s]].ToString(); break;
                case "devname":
                    this.DevName = dr[dicIndex[s]].ToString(); break;
                case "ifykcheckfrommainytone":
                   this.IfYkCheckFromMainYTOne = dr[dicIndex[s]].ToString(); break;
                case "ifykcheckfrommainyttwo":
                    this.IfYkCheckFromMainYTTwo = dr[dicIndex[s]].ToString(); break;
                case "ifytmtomstartonefirst":
                    this.IfYTMToMStartOneFirst = dr[dicIndex[s]].ToString(); break;
                case "ifytmtomstartonesecond":
                    this.IfYTMToMStartOneSecond = dr[dicIndex[s]].ToString(); break;
                case "ifytmtosstoponesecond":
                    this.IfYTMToSStopOneSecond = dr[dicIndex[s]].ToString(); break;
                case "ifytmtomstarttwosecond":
                    this.IfYTMToSStartTwoSecond = dr[dicIndex[s]].ToString(); break;
                case "ifytmtosstoptwofirst":
                    this.IfYTMToMStopTwoFirst = dr[dicIndex[s]].ToString(); break;
                case "ytmainappraisefirst":
                    // The main appraisals store "合格" for a database NULL (""), since only "0"
                    // yields "未核对".
                    this.YTMainAppraiseFirst = dr[dicIndex[s]].ToString(); break;
                case "ytmainappraisesecond":
                    this.YTMainAppraiseSecond = dr[dicIndex[s]].ToString(); break;
                case "ifytstomstartonefirst":
                    this.IfYTSToMStartOneFirst = dr[dicIndex[s]].ToString(); break;
                case "ifytstomstartonesecond":
                    this.IfYTSToMStartOneSecond = dr[dicIndex[s]].ToString(); break;
                case "ifytstosstoponesecond":
                    this.IfYTSToSStopOneSecond = dr[dicIndex[s]].ToString(); break;
                case "ifytstosstoponefirst":
                    this.IfYTSToSStopOneFirst = dr[dicIndex[s]].ToString(); break;
                case "ytmainremarkfirst":
                    this.YTMainRemarkFirst = dr[dicIndex[s]].ToString(); break;
                case "ytmainremarksecond":
                    this.YTMainRemarkSecond = dr[dicIndex[s]].ToString(); break;
                case "ifytstomstoptwofirst":
                    this.IfYTSToMStopTwoFirst = dr[dicIndex[s]].ToString(); break;
                case "ifytstomstoptwosecond":
                    this.IfYTSToMStopTwoSecond = dr[dicIndex[s]].ToString(); break;
                case "ifytstosstarttwofirst":
                    this.IfYTSToSStartTwoFirst = dr[dicIndex[s]].ToString(); break;
                case "ifytstosstarttwosecond":
                    this.IfYTSToSStartTwoSecond = dr[dicIndex[s]].ToString(); break;
                case "ifytmtosstoponefirst":
                    this.IfYTMToSStopOneFirst = dr[dicIndex[s]].ToString(); break;
                case "ifytmtosstarttwofirst":
                    this.IfYTMToSStartTwoFirst = dr[dicIndex[s]].ToString(); break;
                case "ifytmtosstarttwosecond":
                    this.IfYTMToSStartTwoSecond = dr[dicIndex[s]].ToString(); break;
                case "ifytmtomstoptwofirst":
                    this.IfYTMToMStopTwoFirst = dr[dicIndex[s]].ToString(); break;
                case "ifytmtomstoptwosecond":
                    this.IfYTMToMStopTwoSecond = dr[dicIndex[s]].ToString(); break;
                case "ytspareappraisefirst":
                    this.YTSpareAppraiseFirst = dr[dicIndex[s]].ToString(); break;
                case "ytspareappraisesecond":
                    this.YTSpareAppraiseSecond = dr[dicIndex[s]].ToString(); break;
            }
        }
        /// <summary>
        /// Fills a record from the reader's current row, so the reader must already be positioned
        /// on a row. lsFields names the columns to copy, in the order they are applied.
        /// </summary>
        public YtSignal(IDataReader dr, string[] lsFields, Dictionary<string, int> dicIndex)
        {
            // A name listed twice is applied twice, and the later read wins. A name missing from
            // dicIndex throws before any later field is set.
            foreach (string f in lsFields)
            {
                // Lowercasing lets mixed-case column names match the lowercase cases, while f
                // keeps the original spelling that dicIndex is keyed by. ToLower uses the current
                // culture.
                string l = f.ToLower();
                GetFieldValue(l, f, dr, dicIndex);
            }
        }
    }

    /// <summary>
    /// Shared station, bay and device fields for signal records, plus a name-based lookup that
    /// subclasses extend by overriding GetPropertyValue.
    /// </summary>
    public class BaseSignal : CompareSignal
    {
        /// <summary>
        /// 信号索引
        /// </summary>
        public string SignalID { get; set; }
        /// <summary>
        /// 电压等级
        /// </summary>
        public string Voltage { get; set; }
        /// <summary>
        /// 间隔类型
        /// </summary>
        public string SpaceType { get; set; }
        /// <summary>
        /// 间隔名称
        /// </summary>
        public string SpaceName { get; set; }
        /// <summary>
        /// 设备类型
        /// </summary>
        public string DeviceType { get; set; }
        /// <summary>
        /// 问题
        /// </summary>
        public string Opinion { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 厂站名称
        /// </summary>
        public string Station { get; set; }
        /// <summary>
        /// 是否正确
        /// </summary>
        public int SignalState { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndTime { get; set; }
        /// <summary>
        /// 变更项号
        /// </summary>
        public string Itemid { get; set; }
        public string GetObjectType()
        {
            // SignalID is split on '_' and the first piece is taken: for "abc_123_x" this returns
            // "abc" and GetObjectID returns "123". A null SignalID throws NullReferenceException.
            return SignalID.Split(new char[] { '_' })[0];
        }
        public string GetObjectID()
        {
            // Index 1 needs at least one '_' in SignalID: "abc" alone throws
            // IndexOutOfRangeException, and "abc_" gives "".
            return SignalID.Split(new char[] { '_' })[1];
        }
        /// <summary>
        /// Answers only the five names below, matched exactly. Station, Remark, SignalState and the
        /// other fields cannot be reached this way and yield "".
        /// </summary>
        public virtual string GetPropertyValue(string strPropName)
        {
            switch (strPropName)
            {
                case "SignalID": return SignalID;
                case "Voltage": return Voltage;
                case "SpaceType": return SpaceType;
                case "SpaceName": return SpaceName;
                case "DeviceType": return DeviceType;
            }
            // An unknown name returns "" rather than null, and YtSignal's override passes this
            // through unchanged.
            return "";
        }
    }
}
