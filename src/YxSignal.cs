/*
 * Models one remote-signal (遥信) record on top of BaseSignal and fills it from a data-reader row.
 * Each row constructor walks the requested field names, folds their case, and hands them to the
 * matching GetFieldValue overload. That overload picks a property by the folded name and reads the
 * column at dicIndex under the unfolded name. Many setters turn stored codes into display text or
 * symbols as they are assigned, so getters return the converted form and not the code. The
 * devicenumlabel setter reads extendarea, SwitchNum and rulename, so those must be assigned
 * earlier in the same field list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;


namespace renvoZa
{
    /// <summary>
    /// Properties such as DeciID, Station, SignalState, Itemid and IfLocation are assigned here but
    /// declared on the base type; GetPoint, GetIfLocation and GetPropertyValue override its
    /// members.
    /// </summary>
    public class YxSignal:BaseSignal
    {
        /// <summary>
        /// 光字牌
        /// </summary>
        private string _LightPlate;
        /// <summary>
        /// DeviceName, like the other plain auto-properties, keeps whatever text the loader
        /// assigns, including empty for a database null.
        /// </summary>
        public string DeviceName { get; set; }
        /// <summary>
        /// EndyxPoint and MainyxPoint are only filled by the lower-case loader; the upper-case
        /// GetFieldValue has no case for them.
        /// </summary>
        public string EndyxPoint{ get; set; }
        public string MainyxPoint { get; set; }
        /// <summary>
        /// 厂家
        /// </summary>
        public string Factory { get; set; }
        /// <summary>
        /// 装置型号
        /// </summary>
        public string DeviceModel { get; set; }
        /// <summary>
        /// 装置信号
        /// </summary>
        public string DeviceSignal { get; set; }
        /// <summary>
        /// 后台信号
        /// </summary>
        public string EndSignal { get; set; }
        /// <summary>
        /// 主站信号
        /// </summary>
        public string MainSignal { get; set; }
        /// <summary>
        /// 级别
        /// </summary>
        public string WarnLevel { get; set; }
        /// <summary>
        /// 级别描述
        /// </summary>
        public string WarnLevelDesc { get; set; }
        /// <summary>
        /// 信号类型
        /// </summary>
        public string SignalType { get; set; }
        /// <summary>
        /// D5000描述
        /// </summary>
        public string D5000Desc { get; set; }
        /// <summary>
        /// 光字牌
        /// </summary>
        public string LightPlate {
            get
            {
                return _LightPlate;
            }
            set
            {
                // '1' becomes 是 and '0' becomes 否; anything else becomes empty, including null or
                // the empty text a database null yields through ToString. The conversion does not
                // round-trip: assigning the current value back, e.g. LightPlate = LightPlate when
                // it holds 是, stores empty.
                _LightPlate = value == "1" ? "是" : (value == "0" ? "否" : "");
            }
        }
        /// <summary>
        /// 简要说明
        /// </summary>
        public string Explain { get; set; }
        /// <summary>
        /// 遥信点
        /// </summary>
        public string YxPoint { get; set; }
        /// <summary>
        /// 遥信点
        /// </summary>
        public string YxPoint2 { get; set; }
        /// <summary>
        /// AVC
        /// </summary>
        private string _Avc;
        public string Avc {
            get
            {
                return _Avc;
            }
            set
            {
                // Same mapping as LightPlate: '1' to 是, '0' to 否, all else to empty.
                _Avc = value == "1" ? "是" : (value == "0" ? "否" : "");
            }
        }
        private string _FirstError;
        /// <summary>
        /// 一级告警
        /// </summary>
        public string FirstError {
            get
            {
                return _FirstError;
            }
            set
            {
                // Only the exact text '1' gives △; '0', 'true', ' 1', empty and null all store
                // empty.
                _FirstError = value == "1" ? "△" : "";
            }
        }
        private string _FirstAlert;
        /// <summary>
        /// 一级预告警
        /// </summary>
        public string FirstAlert {
            get
            {
                return _FirstAlert;
            }
            set
            {
                // Same rule as FirstError with ☆: exact '1' only, else empty.
                _FirstAlert = value == "1" ? "☆" : "";
            }
        }
        private string _SecondError;
        /// <summary>
        /// 二级告警
        /// </summary>
        public string SecondError {
            get
            {
                return _SecondError;
            }
            set
            {
                // Exact '1' gives ◇, anything else empty.
                _SecondError = value == "1" ? "◇" : "";
            }
        }
        private string _SecondAlert;
        /// <summary>
        /// 二级预告警
        /// </summary>
        public string SecondAlert {
            get
            {
                return _SecondAlert;
            }
            set
            {
                // Exact '1' gives □, anything else empty.
                _SecondAlert = value == "1" ? "□" : "";
            }
        }
        
        private string _IfDirectCollect;
        /// <summary>
        /// 直采？
        /// </summary>
        public string IfDirectCollect {
            get
            {
                return _IfDirectCollect;
            }
            set
            {
                // Exact '1' gives √, anything else empty, so a stored √ read back and reassigned
                // becomes empty.
                _IfDirectCollect = value == "1" ? "√" : "";
            }
        }
        private string _IfDirectTransfer;
        /// <summary>
        /// 直送？
        /// </summary>
        public string IfDirectTransfer {
            get
            {
                return _IfDirectTransfer;
            }
            set
            {
                // Same √ rule as IfDirectCollect.
                _IfDirectTransfer = value == "1" ? "√" : "";
            }
        }
        /// <summary>
        /// 双位置、单位置、事故总、事故总复归、常规
        /// </summary>
        public string DevType { get; set; }
        /// <summary>
        /// 延时
        /// </summary>
        public string Delay { get; set; }
        /// <summary>
        /// 组合遥信
        /// </summary>
        public string CombineSignal { get; set; }

        /// <summary>
        /// 获取遥信点
        /// </summary>
        /// <returns></returns>
        public override string GetPoint()
        {
            // Returns YxPoint only; YxPoint2, EndyxPoint and MainyxPoint are not consulted, so a
            // record loaded without a yxpoint field yields null here.
            return YxPoint;
        }

        public override string GetIfLocation() {
            // Returns the base IfLocation as loaded, without any translation.
            return IfLocation;
        }
        /// <summary>
        /// 事故总信号关联的EMS信号ID（事故显示1:1时）
        /// </summary>
        public string EmsSignalId { get; set; }
        /// <summary>
        /// 事故总信号关联的EMS信号（事故显示1:1时）
        /// </summary>
        public string EmsSignal { get; set; }
        /// <summary>
        /// 事故总信号关联的EMS信号的测点号（事故显示1:1时）
        /// </summary>
        public string EmsPoint { get; set; }

        private string _MainIfOpen;
        /// <summary>
        /// 主站侧置远动信号置分是否正确
        /// </summary>
        public string MainIfOpen
        {
            get
            {
                return _MainIfOpen;
            }
            set
            {
                // The default runs the other way from the flag setters above: only '0' gives /,
                // while '1', empty and null all give √. Example: a database null arrives as empty
                // through ToString and is shown as √.
                _MainIfOpen = value == "0" ? "/" : "√";
            }
        }
        /// <summary>
        /// 到地县调端报文中收到光字牌置“分”的时间（即“置分时间”）
        /// </summary>
        public string MainOpenTime { get; set; }

        private string _MainIfClose;
        /// <summary>
        /// 主站侧置远动信号置合是否正确
        /// </summary>
        public string MainIfClose {
            get
            {
                return _MainIfClose;
            }
            set
            {
                // Same rule as MainIfOpen: only '0' gives /, everything else √.
                _MainIfClose = value == "0" ? "/" : "√";
            }
        }
        /// <summary>
        /// 到地县调端报文中收到光字牌置“合”的时间（即“置合时间”）
        /// </summary>
        public string MainCloseTime { get; set; }
        /// <summary>
        /// 置合方式
        /// </summary>
        public string MainMethodRemark { get; set; }

        private string _MainAppraise;
        /// <summary>
        /// 主站的综合评价意见
        /// </summary>
        public string MainAppraise {
            get
            {
                return _MainAppraise;
            }
            set
            {
                // '2' gives 未核对 and '0' gives 不合格; every other value gives 合格, empty and null
                // included, so a database null that arrives as empty reads as 合格.
                _MainAppraise = value == "2" ? "未核对" : (value == "0" ? "不合格" : "合格");
            }
        }

        private string _EndIfOpen;
        /// <summary>
        /// 后台验收人员模拟故障后变位为0时是否点亮光字？
        /// </summary>
        public string EndIfOpen {
            get
            {
                return _EndIfOpen;
            }
            set
            {
                // Only '0' gives /; any other value, including empty, gives √.
                _EndIfOpen = value == "0" ? "/" : "√";
            }
        }
        /// <summary>
        /// 模拟故障后变位为0时光字牌点亮时的系统时间
        /// </summary>
        public string EndOpenTime { get; set; }

        private string _EndIfClose;
        /// <summary>
        /// 排除故障后变位为1时是否熄灭？ 
        /// </summary>
        public string EndIfClose {
            get
            {
                return _EndIfClose;
            }
            set
            {
                // Same rule as EndIfOpen: only '0' maps to /, anything else to √.
                _EndIfClose = value == "0" ? "/" : "√";
            }
        }
        /// <summary>
        /// 排除故障后变位为1时光字牌熄灭时的系统时间（直采信号即“值1转0”的时间；直送信号为“动作后变为1”的时间）
        /// </summary>
        public string EndCloseTime { get; set; }
        /// <summary>
        /// 后台验收，动作后变“0”方式
        /// </summary>
        public string EndMethodRemark { get; set; }
        /// <summary>
        /// 动作后变“1”的方式
        /// </summary>
        public string EndCloseMethodRemark { get; set; }

        private string _EndAppraise;
        /// <summary>
        /// 后台综合评价意见
        /// </summary>
        public string EndAppraise {
            get
            {
                return _EndAppraise;
            }
            set
            {
                // Same three-way mapping as MainAppraise: '2' 未核对, '0' 不合格, otherwise 合格.
                _EndAppraise = value == "2" ? "未核对" : (value == "0" ? "不合格" : "合格");
            }
        }
        private string _EndDebugMethod;
        /// <summary>
        /// 调试方法
        /// </summary>
        public string EndDebugMethod {
            get
            {
                return _EndDebugMethod;
            }
            set
            {
                // '2' gives ② and '3' gives ③; every other value falls back to ①, including '1',
                // empty and null.
                _EndDebugMethod = value == "2" ? "②" : (value == "3" ? "③" : "①");
            }
        }

        /// <summary>
        /// 是否特殊事项
        /// 1 是 其他 否
        /// </summary>
        public string Soe { get; set; }
        /// <summary>
        /// 规则ID，对应mstruleitem表的fruleid
        /// </summary>
        public string RuleID { get; set; }

        /// <summary>
        /// 后台远方引导合
        /// </summary>
        public string ifDebugMain { get; set; }

        /// <summary>
        /// 后台就地引导合
        /// </summary>
        public string ifDebugJx { get; set; }

        /// <summary>
        /// 后台开关编号
        /// </summary>
        public string SwitchNum { get; set; }

        /// <summary>
        /// 前接信号
        /// </summary>
        public string BeforeSignal { get; set; }

        /// <summary>
        /// 调试方式
        /// </summary>
        public string operatemode { get; set; }

        /// <summary>
        /// 光字牌光序号
        /// </summary>
        public string GuangOrder { get; set; }

        /// <summary>
        /// 是否开关量
        /// </summary>
        public string extendarea { get; set; }

        /// <summary>
        /// 合成规则名称
        /// </summary>
        public string rulename { get; set; }

        /// <summary>
        /// 开关编号
        /// </summary>
        public string _devicenumlabel;

        /// <summary>
        /// The public backing field _devicenumlabel above can be written directly, which skips the
        /// derivation in this setter.
        /// </summary>
        public string devicenumlabel
        {
            get
            {
                return _devicenumlabel;
            }

            set
            {
                // The assigned value is ignored; the label is derived from extendarea as it stands
                // when the setter runs. So extendarea, SwitchNum and rulename must already hold
                // their final values, and later changes to them do not update the label.
                switch (extendarea)
                {
                    case "开关":
                        // Copies SwitchNum at this moment; null if switchnum has not been loaded
                        // yet.
                        _devicenumlabel = SwitchNum;
                    break;

                    case "刀闸":
                        // Removes every {开关编号} placeholder; e.g. rulename '{开关编号}1G' yields '1G'.
                        // A null rulename makes the Replace call throw.
                        _devicenumlabel = rulename.Replace("{开关编号}","");
                    break;

                    case "地刀":
                        // Same placeholder removal as the 刀闸 case, with the same need for rulename
                        // to be set.
                        _devicenumlabel = rulename.Replace("{开关编号}", "");
                        break; 
                    // Any other extendarea, including null, clears the label to empty.
                    default:
                        _devicenumlabel = "";
                    break;
                }
            }
        }

        /// <summary>
        /// 远控遥控点
        /// </summary>
        public string remotecontrol { get; set; }
        /// <summary>
        /// 极性
        /// </summary>
        public string polar { get; set; }

        /// <summary>
        /// 标准信号
        /// </summary>
        public string standsignal { get; set; }
        /// <summary>
        /// 标准信号类型
        /// </summary>
        public string standsignaltype { get; set; }
        /// <summary>
        /// 处理意见
        /// 0	匹配标准，一致
        /// 1   匹配标准，修改描述或优先级
        /// 2   未匹配标准，需增加
        /// 3   未匹配标准，修改描述或优先级
        /// 4   未匹配标准，多余可保留
        /// 5   未匹配标准，信号不上送
        /// 6   匹配标准，本站不需要此标准信号
        /// 7   信号不上送，需做合并
        /// </summary>
        public string _suggestid;

        public string suggestid
        {
            get
            {
                return _suggestid;
            }
            set
            {
                // Accepts either the numeric code or its full text and always stores the text, so
                // '3' and '未匹配标准，修改描述或优先级' end up equal. Unlike the flag setters, reassigning the
                // stored value keeps it unchanged; any unlisted input, null included, stores
                // empty.
                switch (value)
                {
                    case "匹配标准，一致":
                    case "0":
                        _suggestid = "匹配标准，一致";
                    break;
                    case "匹配标准，修改描述或优先级":
                    case "1":
                        _suggestid = "匹配标准，修改描述或优先级";
                    break;
                    case "未匹配标准，需增加":
                    case "2":
                        _suggestid = "未匹配标准，需增加";
                    break;
                    case "未匹配标准，修改描述或优先级":
                    case "3":
                        _suggestid = "未匹配标准，修改描述或优先级";
                    break;
                    case "未匹配标准，多余可保留":
                    case "4":
                        _suggestid = "未匹配标准，多余可保留";
                    break;
                    case "未匹配标准，信号不上送":
                    case "5":
                        _suggestid = "未匹配标准，信号不上送";
                    break;
                    case "匹配标准，本站不需要此标准信号":
                    case "6":
                        _suggestid = "匹配标准，本站不需要此标准信号";
                    break;
                    case "信号不上送，需做合并":
                    case "7":
                        _suggestid = "信号不上送，需做合并";
                    break;
                    default:
                        // E.g. '8', ' 0' or an English phrase all land here and clear the value.
                        _suggestid = "";
                    break;
                }
            }
        }

        /// <summary>
        /// devSignalID and endSignalID are loaded by both GetFieldValue overloads.
        /// </summary>
        public string devSignalID { get; set; }
        public string endSignalID { get; set; }


        public override string GetPropertyValue(string strPropName)
        {
            // Matches the five names case-sensitively, exactly as the properties are spelled. Any
            // other name, lower-case variants such as 'warnlevel' included, goes to the base
            // implementation.
            switch (strPropName)
            {
                case "DeviceSignal":
                    // DeviceSignal, EndSignal and MainSignal are returned as loaded, null if the
                    // field was never in lsFields.
                    return DeviceSignal;
                case "EndSignal":
                    return EndSignal;
                case "MainSignal":
                    return MainSignal;
                case "WarnLevel":
                    return WarnLevel;
                case "LightPlate":
                        // Returns the translated text 是, 否 or empty, not the '1'/'0' code read
                        // from the row.
                        return LightPlate;
                default:
                    // Unmatched names, including other properties of this class such as YxPoint,
                    // are resolved only by the base type's implementation.
                    return base.GetPropertyValue(strPropName);
                    
            }
        }


        /// <summary>
        /// No setter runs, so every property stays null, including the translated ones such as
        /// LightPlate and MainAppraise, which only gain their mapped values when assigned.
        /// </summary>
        public YxSignal()
            : base()
        {
        }

        /// <summary>
        /// str is the lower-cased name that picks the property, and s is the caller's spelling used
        /// as the dicIndex key. They differ for mixed-case input, so dicIndex must be keyed by the
        /// caller's spelling. A name with no case is skipped without touching the reader, while a
        /// matched name absent from dicIndex makes the dictionary indexer throw
        /// KeyNotFoundException.
        /// </summary>
        protected virtual void GetFieldValue(string str, string s, IDataReader dr, Dictionary<string, int> dicIndex)
        {
            switch (str)
            {
                case "avc":
                    // Each value is read as an object, turned into text with ToString and passed
                    // through the property setter, so the translating setters see the column text;
                    // e.g. an integer column 1 becomes '1' and then 是 here.
                    Avc = dr[dicIndex[s]].ToString();
                    break;
                case "combinesignal":
                    CombineSignal = dr[dicIndex[s]].ToString();
                    break;
                case "d5000desc":
                    D5000Desc = dr[dicIndex[s]].ToString();
                    break;
                case "deciid":
                    // DeciID and OpDeciId come from the base type; opdeciid has no upper-case
                    // counterpart.
                    DeciID = dr[dicIndex[s]].ToString();
                    break;
                case "opdeciid":
                    OpDeciId = dr[dicIndex[s]].ToString();
                break;
                case "delay":
                    Delay = dr[dicIndex[s]].ToString();
                    break;
                case "devicemodel":
                    DeviceModel = dr[dicIndex[s]].ToString();
                    break;
                case "devicename":
                    DeviceName = dr[dicIndex[s]].ToString();
                    break;
                case "devicesignal":
                    DeviceSignal = dr[dicIndex[s]].ToString();
                    break;
                case "devicetype":
                    DeviceType = dr[dicIndex[s]].ToString();
                    break;
                // devicetype and devtype fill different properties, DeviceType from the base and
                // DevType declared here.
                case "devtype":
                    DevType = dr[dicIndex[s]].ToString();
                    break;
                case "endsignal":
                    EndSignal = dr[dicIndex[s]].ToString();
                    break;
                case "explain":
                    Explain = dr[dicIndex[s]].ToString();
                    break;
                case "factory":
                    Factory = dr[dicIndex[s]].ToString();
                    break;
                case "firstalert":
                    FirstAlert = dr[dicIndex[s]].ToString();
                    break;
                case "firsterror":
                    FirstError = dr[dicIndex[s]].ToString();
                    break;
                case "ifdirectcollect":
                    IfDirectCollect = dr[dicIndex[s]].ToString();
                    break;
                case "ifdirecttransfer":
                    IfDirectTransfer = dr[dicIndex[s]].ToString();
                    break;
                case "iflocation":
                    IfLocation = dr[dicIndex[s]].ToString();
                    break;
                case "lightplate":
                    // Goes through the 是/否 mapping, so the raw code is not kept.
                    LightPlate = dr[dicIndex[s]].ToString();
                    break;
                case "mainsignal":
                    MainSignal = dr[dicIndex[s]].ToString();
                    break;
                case "beforesignal":
                    BeforeSignal = dr[dicIndex[s]].ToString();
                    break;
                case "opinion":
                    Opinion = dr[dicIndex[s]].ToString();
                    break;
                case "remark":
                    Remark = dr[dicIndex[s]].ToString();
                    break;
                case "secondalert":
                    SecondAlert = dr[dicIndex[s]].ToString();
                    break;
                case "seconderror":
                    SecondError = dr[dicIndex[s]].ToString();
                    break;
                case "signalid":
                    SignalID = dr[dicIndex[s]].ToString();
                    break;
                case "signalindex":
                    SignalIndex = dr[dicIndex[s]].ToString();
                    break;
                case "signalpoint":
                    SignalPoint = dr[dicIndex[s]].ToString();
                    break;
                case "signalstate":
                    // The only non-text assignment: Convert.ToInt32 converts the raw column, so
                    // numbers and numeric text work. A database null throws InvalidCastException
                    // and non-numeric text throws FormatException, aborting the constructor.
                    SignalState =Convert.ToInt32( dr[dicIndex[s]]);
                    break;
                // endtime, the EMS fields and the Main/End verification fields below exist only in
                // this lower-case overload.
                case "endtime":
                    EndTime = dr[dicIndex[s]].ToString();
                    break;
                case "spaceid":
                    SpaceID = dr[dicIndex[s]].ToString();
                    break;
                case "spacename":
                    SpaceName = dr[dicIndex[s]].ToString();
                    break;
                case "spacetype":
                    SpaceType = dr[dicIndex[s]].ToString();
                    break;
                case "station":
                    Station = dr[dicIndex[s]].ToString();
                    break;
                case "voltage":
                    Voltage = dr[dicIndex[s]].ToString();
                    break;
                case "warnlevel":
                    WarnLevel = dr[dicIndex[s]].ToString();
                    break;
                case "warnleveldesc":
                    WarnLevelDesc = dr[dicIndex[s]].ToString();
                    break;
                case "signaltype":
                    SignalType = dr[dicIndex[s]].ToString();
                    break;
                case "yxpoint":
                    // Read as text here; GetPoint returns this value.
                    YxPoint = dr[dicIndex[s]].ToString();
                    break;
                case "emssignalid":
                    // The three EMS fields are plain text copies, loaded only on this path.
                    EmsSignalId= dr[dicIndex[s]].ToString();
                    break;
                case "emssignal":
                    EmsSignal = dr[dicIndex[s]].ToString();
                    break;
                case "emspoint":
                    EmsPoint= dr[dicIndex[s]].ToString();
                    break;
                case "mainifopen":
                    // Passes through the setter, so a stored '0' reads back as / and any other
                    // value as √.
                    MainIfOpen = dr[dicIndex[s]].ToString();
                    break;
                case "mainopentime":
                    MainOpenTime = dr[dicIndex[s]].ToString();
                break;
                case "mainifclose":
                    MainIfClose = dr[dicIndex[s]].ToString();
                break;
                case "mainclosetime":
                    MainCloseTime = dr[dicIndex[s]].ToString();
                break;
                case "mainmethodremark":
                    MainMethodRemark = dr[dicIndex[s]].ToString();
                break;
                case "mainappraise":
                    // Converted to 未核对, 不合格 or 合格 by the setter.
                    MainAppraise = dr[dicIndex[s]].ToString();
                    break;
                case "endifopen":
                    EndIfOpen = dr[dicIndex[s]].ToString();
                break;
                case "endopentime":
                    EndOpenTime = dr[dicIndex[s]].ToString();
                    break;
                case "endifclose":
                    EndIfClose = dr[dicIndex[s]].ToString();
                    break;
                case "endclosetime":
                    EndCloseTime = dr[dicIndex[s]].ToString();
                    break;
                case "endmethodremark":
                    EndMethodRemark = dr[dicIndex[s]].ToString();
                    break;
                case "endappraise":
                    EndAppraise = dr[dicIndex[s]].ToString();
                    break;
                case "enddebugmethod":
                    // Stored as ②, ③ or ①; the original digit is not kept.
                    EndDebugMethod= dr[dicIndex[s]].ToString();
                    break;
                case "ruleid":
                    RuleID = dr[dicIndex[s]].ToString();
                    break;
                case "endyxpoint":
                    EndyxPoint = dr[dicIndex[s]].ToString();
                break;
                case "mainyxpoint":
                    MainyxPoint = dr[dicIndex[s]].ToString();
                break;
                    case "ifdebugmain":
                    ifDebugMain = dr[dicIndex[s]].ToString();
                break;
                case "ifdebugjx":
                    ifDebugJx = dr[dicIndex[s]].ToString();
                break;
                case "switchnum":
                    // Loaded as plain text; if devicenumlabel was assigned before this, a 开关 row
                    // keeps the earlier SwitchNum, possibly null.
                    SwitchNum = dr[dicIndex[s]].ToString();
                break;
                case "yxpoint2":
                    YxPoint2 = dr[dicIndex[s]].ToString();
                break;
                case "operatemode":
                    operatemode = dr[dicIndex[s]].ToString();
                break;
                case "guangorder":
                    GuangOrder = dr[dicIndex[s]].ToString();
                break;
                case "extendarea":
                    // Setting extendarea does not recompute devicenumlabel; only a later
                    // devicenumlabel assignment does.
                    extendarea = dr[dicIndex[s]].ToString();
                break;
                case "devicenumlabel":
                    // The column value is discarded by the setter. Example: fields
                    // {devicenumlabel, extendarea} with extendarea '开关' leave the label empty,
                    // because extendarea was still null when this line ran; listing extendarea and
                    // switchnum first gives the switch number.
                    devicenumlabel = dr[dicIndex[s]].ToString();
                break;
                case "remotecontrol":
                    remotecontrol = dr[dicIndex[s]].ToString();
                break;
                case "polar":
                    polar = dr[dicIndex[s]].ToString();
                break;
                case "standsignal":
                    standsignal = dr[dicIndex[s]].ToString();
                break;
                case "standsignaltype":
                    standsignaltype = dr[dicIndex[s]].ToString();
                break;
                case "suggestid":
                    // Either the code or its text is accepted and the text is stored.
                    suggestid = dr[dicIndex[s]].ToString();
                break;
                case "rulename":
                    // Loading rulename after devicenumlabel is too late for a 刀闸 or 地刀 row, where
                    // the setter will already have called Replace on a null rulename.
                    rulename = dr[dicIndex[s]].ToString();
                break;
                case "devsignalid":
                    devSignalID = dr[dicIndex[s]].ToString();
                break;
                case "endsignalid":
                    endSignalID = dr[dicIndex[s]].ToString();
                break;
                // Unknown names fall through without reading the reader, so extra names in
                // lsFields leave no trace.
                default:
                    break;
            }
        }

        /// <summary>
        /// Upper-case counterpart with a narrower set of names. It adds ITEMID but has no case for
        /// SIGNALTYPE, OPDECIID, ENDTIME, the EMS fields, the Main/End verification fields, RULEID,
        /// SUGGESTID, EXTENDAREA, RULENAME or DEVICENUMLABEL, among others, so such names in
        /// lsFields are skipped. The dicIndex rule is the same as in the lower-case overload.
        /// </summary>
        protected virtual void GetFieldValue(string str, string s, string strItem, IDataReader dr, Dictionary<string, int> dicIndex)
        {
            switch (str)
            {
                case "AVC":
                    Avc = dr[dicIndex[s]].ToString();
                    break;
                case "BEFORESIGNAL":
                    BeforeSignal = dr[dicIndex[s]].ToString();
                    break;
                case "COMBINESIGNAL":
                    CombineSignal = dr[dicIndex[s]].ToString();
                    break;
                case "D5000DESC":
                    D5000Desc = dr[dicIndex[s]].ToString();
                    break;
                case "DECIID":
                    DeciID = dr[dicIndex[s]].ToString();
                    break;
                case "DELAY":
                    Delay = dr[dicIndex[s]].ToString();
                    break;
                case "DEVICEMODEL":
                    DeviceModel = dr[dicIndex[s]].ToString();
                    break;
                case "DEVICENAME":
                    DeviceName = dr[dicIndex[s]].ToString();
                    break;
                case "DEVICESIGNAL":
                    DeviceSignal = dr[dicIndex[s]].ToString();
                    break;
                case "DEVICETYPE":
                    DeviceType = dr[dicIndex[s]].ToString();
                    break;
                case "DEVTYPE":
                    DevType = dr[dicIndex[s]].ToString();
                    break;
                case "ENDSIGNAL":
                    EndSignal = dr[dicIndex[s]].ToString();
                    break;
                case "EXPLAIN":
                    Explain = dr[dicIndex[s]].ToString();
                    break;
                case "FACTORY":
                    Factory = dr[dicIndex[s]].ToString();
                    break;
                case "FIRSTALERT":
                    FirstAlert = dr[dicIndex[s]].ToString();
                    break;
                case "FIRSTERROR":
                    FirstError = dr[dicIndex[s]].ToString();
                    break;
                case "IFDIRECTCOLLECT":
                    IfDirectCollect = dr[dicIndex[s]].ToString();
                    break;
                case "IFDIRECTTRANSFER":
                    IfDirectTransfer = dr[dicIndex[s]].ToString();
                    break;
                case "IFLOCATION":
                    IfLocation = dr[dicIndex[s]].ToString();
                    break;
                case "ITEMID":
                    // Itemid is only loaded on this path; the lower-case overload has no itemid
                    // case.
                    Itemid = dr[dicIndex[s]].ToString();
                    break;
                case "LIGHTPLATE":
                    // Same 是/否 translation as the lower-case path.
                    LightPlate = dr[dicIndex[s]].ToString();
                    break;
                case "MAINSIGNAL":
                    MainSignal = dr[dicIndex[s]].ToString();
                    break;
                case "OPINION":
                    Opinion = dr[dicIndex[s]].ToString();
                    break;
                case "REMARK":
                    Remark = dr[dicIndex[s]].ToString();
                    break;
                case "SECONDALERT":
                    SecondAlert = dr[dicIndex[s]].ToString();
                    break;
                case "SECONDERROR":
                    SecondError = dr[dicIndex[s]].ToString();
                    break;
                case "SIGNALID":
                    SignalID = dr[dicIndex[s]].ToString();
                    break;
                case "SIGNALINDEX":
                    SignalIndex = dr[dicIndex[s]].ToString();
                    break;
                case "SIGNALPOINT":
                    SignalPoint = dr[dicIndex[s]].ToString();
                    break;
                case "SIGNALSTATE":
                    // Same conversion rule and failure cases as the lower-case signalstate.
                    SignalState = Convert.ToInt32(dr[dicIndex[s]]);
                    break;
                case "SPACEID":
                    SpaceID = dr[dicIndex[s]].ToString();
                    break;
                case "SPACENAME":
                    SpaceName = dr[dicIndex[s]].ToString();
                    break;
                case "SPACETYPE":
                    SpaceType = dr[dicIndex[s]].ToString();
                    break;
                case "STATION":
                    Station = dr[dicIndex[s]].ToString();
                    break;
                case "VOLTAGE":
                    Voltage = dr[dicIndex[s]].ToString();
                    break;
                case "WARNLEVEL":
                    WarnLevel = dr[dicIndex[s]].ToString();
                    break;
                case "WARNLEVELDESC":
                    WarnLevelDesc = dr[dicIndex[s]].ToString();
                    break;
                case "YXPOINT":
                    // YxPoint is the value GetPoint returns.
                    YxPoint = dr[dicIndex[s]].ToString();
                    break;
                case "YXPOINT2":
                    YxPoint2 = dr[dicIndex[s]].ToString();
                    break;
                case "DEVSIGNALID":
                    devSignalID = dr[dicIndex[s]].ToString();
                    break;
                case "ENDSIGNALID":
                    endSignalID = dr[dicIndex[s]].ToString();
                    break;
                // Names outside the list above are skipped without reading the reader.
                default:
                    break;
            }
        }

        /// <summary>
        /// 从查询到的记录构建一个YxSignal实例，包括所查询字段索引
        /// </summary>
        /// <param name="dr">IDataReader对象</param>
        /// <param name="dicIndex">所有字段的名称到索引的字典</param>
        /// <param name="lsFields">要查询的字段名称列表</param>
        public YxSignal(IDataReader dr, string[] lsFields, string strItem, Dictionary<string, int> dicIndex)
        {
            // A null lsFields makes the foreach throw before any field is read; an empty one
            // yields an object with every property null, like the parameterless constructor.
            foreach (string f in lsFields)
            {
                // Upper-cases each name to choose the property but passes the original name for
                // the dicIndex lookup. Example: field 'yxPoint' selects the YXPOINT case and reads
                // dr[dicIndex['yxPoint']]. Fields are applied in list order; names without a case
                // leave their property null.
                string l = f.ToUpper();
                GetFieldValue(l,f, strItem, dr, dicIndex);
            }
        }

        /// <summary>
        /// 从查询到的记录构建一个YxSignal实例
        /// </summary>
        /// <param name="dr">IDataReader对象</param>
        /// <param name="lsFields">要查询的列名列表，全部是小写</param>
        /// <param name="dicIndex">所有字段的名称（小写）到索引的字典</param>
        public YxSignal(IDataReader dr, string[] lsFields, Dictionary<string, int> dicIndex)
        {
            foreach (string f in lsFields)
            {
                // When, as documented, the names are already lower-case, str and s are equal; list
                // extendarea, switchnum and rulename before devicenumlabel so its derived setter
                // sees them.
                string l = f.ToLower();
                GetFieldValue(l,f, dr, dicIndex);
            }
        }
    }
}
