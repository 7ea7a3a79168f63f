/*
 * Holds one remote-control signal record read from a database row, exposing text properties that a
 * caller reads directly or by name. The row constructor walks the caller's column list, lowercases
 * each name, and hands it to GetFieldValue. That method matches the lowercase name to a property,
 * but reads the reader with the original name through the supplied index dictionary. Many status
 * setters turn the codes "1" and "0" into display marks as they are assigned, so their getters
 * return display text, not the raw code. GetPoint and GetPropertyValue supply the point and three
 * descriptive values through overrides of BaseSignal members.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace renvoZa
{
    /// <summary>
    /// Members such as DeciID, SignalState and Station are not declared here and come from
    /// BaseSignal; GetFieldValue fills them in alongside this class's own properties.
    /// </summary>
    public class YkSignal : BaseSignal
    {

        /// <summary>
        /// Backing fields for the converting properties below. Each holds the already converted
        /// display text, not the code that was assigned, and stays null until its property is first
        /// set.
        /// </summary>
        string _IfYaoKongCheck;
        string _IfEndYKCheck;
        string _IfMainYKCheck;
        string _IfEndRealYK;
        string _IfMainRealYK;
        string _IfRealYK;
        string _IfRealYaoKong;
        string _IfPass;
        string _YKAppraise;
        string _YKEndAppraise;
        string _IfEndSafeCtrl;
        string _IfYKEndAutoSameTime;

        /// <summary>
        /// Backing fields for the eight main/spare switchover results, converted like the check
        /// fields: "1" gives "√", "0" gives "/", anything else gives an empty string.
        /// </summary>
        string _MainToMainOne;



        string _MainToSpareOne;
    
 

 
        string _MainToMainTwo;
     
 

        string _MainToSpareTwo;
     
 

  

        string _SpareToMainOne;
 

     

        string _SpareToSpareOne;
 

     

        string _SpareToMainTwo;
     
 

     

        string _SpareToSpareTwo;
     
 

       

        /// <summary>
        /// Backing fields for the main and spare appraisal results, stored as "合格" or "未核对" text
        /// rather than as codes.
        /// </summary>
        string _YKMainAppraise;
     
 

        string _YKSpareAppraise;

        /// <summary>
        /// 故障恢复信号
        /// </summary>
        public string EndSignal { get; set; }

        /// <summary>
        /// 主信号
        /// </summary>
        public string MainSignal { get; set; }

        /// <summary>
        /// D5000描述
        /// </summary>
        public string D5000Desc { get; set; }

        /// <summary>
        /// 遥控点号
        /// </summary>
        public string YkPoint { get; set; }

        /// <summary>
        /// Returns YkPoint unchanged, so the point is whatever the "ykpoint" column held, or null
        /// if the column list had no such name.
        /// </summary>
        public override string GetPoint()
        {
            return this.YkPoint;
        }
        /// <summary>
        /// 是否具备遥控
        /// </summary>
        public string IfYaoKongCheck
        {
            // Returns null if the setter has never run, which is different from the empty string
            // the setter stores for unrecognised input.
            get { return _IfYaoKongCheck; }
            set
            {
                // Maps "1" to "√" and "0" to "/"; any other input, including null and the empty
                // string that DBNull.Value.ToString() gives, is stored as an empty string. Because
                // the stored value is the mark, assigning the getter's result back (for example
                // "√") clears the property to an empty string.
                _IfYaoKongCheck = value == "1" ? "√" : value == "0" ? "/" : "";
            }
        }

        /// <summary>
        /// 故障恢复遥控信号核对结果
        /// </summary>
        public string IfEndYKCheck
        {
            get { return _IfEndYKCheck; }
            // Same code mapping as IfYaoKongCheck. The comparison is exact, so " 1" or "1.0" also
            // ends up as an empty string.
            set { _IfEndYKCheck = value == "1" ? "√" : value == "0" ? "/" : ""; }
        }

        /// <summary>
        /// 主信号遥控信号核对结果
        /// </summary>
        public string IfMainYKCheck
        {
            get { return _IfMainYKCheck; }
            set { _IfMainYKCheck = value == "1" ? "√" : value == "0" ? "/" : ""; }
        }

        /// <summary>
        /// 故障恢复实际遥控是否(手)=控制(D5000)
        /// </summary>
        public string IfEndRealYK
        {
            get { return _IfEndRealYK; }
            set { _IfEndRealYK = value == "1" ? "√" : value == "0" ? "/" : ""; }
        }

        /// <summary>
        /// 主信号实际遥控是否(手)=控制(D5000)
        /// </summary>
        public string IfMainRealYK
        {
            get { return _IfMainRealYK; }
            set { _IfMainRealYK = value == "1" ? "√" : value == "0" ? "/" : ""; }
        }

        /// <summary>
        /// 实际遥控是否(手)=控制(D5000)
        /// </summary>
        public string IfRealYK
        {
            get { return _IfRealYK; }
            set { _IfRealYK = value == "1" ? "√" : value == "0" ? "/" : ""; }
        }

        /// <summary>
        /// 本次核对与典型设计库格式要求是否一致
        /// </summary>
        public string IfRealYaoKong
        {
            get { return _IfRealYaoKong; }
            set { _IfRealYaoKong = value == "1" ? "√" : value == "0" ? "/" : ""; }
        }

        /// <summary>
        /// 实际遥控核对是否合格
        /// </summary>
        public string IfPass
        {
            get { return _IfPass; }
            // Uses words rather than marks: "1" becomes "合格", "0" becomes "未核对", and every other
            // value becomes an empty string. YKAppraise, YKEndAppraise, YKMainAppraise and
            // YKSpareAppraise follow this same mapping.
            set { _IfPass = value == "1" ? "合格" : value == "0" ? "未核对" : "";}
        }

        /// <summary>
        /// 遥控核对评价
        /// </summary>
        public string YKAppraise
        {
            get { return _YKAppraise; }
            set { _YKAppraise = value == "1" ? "合格" : value == "0" ? "未核对" : ""; }
        }

        /// <summary>
        /// 遥控核对评价
        /// </summary>
        public string YKEndAppraise
        {
            get { return _YKEndAppraise; }
            set { _YKEndAppraise = value == "1" ? "合格" : value == "0" ? "未核对" : ""; }
        }

        /// <summary>
        /// 核对时间
        /// </summary>
        public string CheckTime { get; set; }

        /// <summary>
        /// 未做遥控图元的原因
        /// </summary>
        public string NotSetYaoKongReason { get; set; }

        /// <summary>
        /// 实际遥控核对备注
        /// </summary>
        public string RealYaoKongRemark { get; set; }

        /// <summary>
        /// 遥控核对备注
        /// </summary>
        public string YKRemark { get; set; }

        /// <summary>
        /// 故障恢复遥控核对备注
        /// </summary>
        public string YKEndRemark { get; set; }

        /// <summary>
        /// 主遥控核对备注
        /// </summary>
        public string YKMainRemark { get; set; }

        /// <summary>
        /// 规则ID
        /// </summary>
        public string RuleID { get; set; }

        /// <summary>
        /// 故障恢复安稳控制
        /// </summary>
        public string IfEndSafeCtrl
        {
            get { return _IfEndSafeCtrl; }

            set
            {
                // Three codes are recognised here. "1" gives "是", "2" gives "/", and "0" gives
                // "否". The chained conditionals test them in that order, and anything else falls
                // through to an empty string.
                _IfEndSafeCtrl = value == "1" ? "是" : value == "2" ? "/" : value == "0" ? "否" : "";
            }
        }

        /// <summary>
        /// 遥控符合故障恢复信号同遥控次序
        /// </summary>
        public string IfYKEndAutoSameTime
        {
            get { return _IfYKEndAutoSameTime; }

            set
            {
                // Only "1" and "0" are recognised, giving "是" and "否". Unlike IfEndSafeCtrl there
                // is no "/" case, so "2" becomes an empty string here.
                _IfYKEndAutoSameTime = value == "1" ? "是" : value == "0" ? "否" : "";
            }
        }

        /// <summary>
        /// 遥控故障恢复最大耗时
        /// </summary>
        public string YKEndTimeCost { get; set; }

        /// <summary>
        /// 厂站名称(地)
        /// </summary>
        public string DevName { get; set; }

        //保护安控
        /// <summary>
        /// 主机自检合上遥控图元实测是否动作
        /// </summary>
        public string MainToMainOne
        {
            get { return _MainToMainOne; }
            set
            {
                // Mark mapping shared by all eight switchover properties. The paired Time
                // properties beside them are plain auto-properties and keep the text exactly as
                // read.
                _MainToMainOne = value == "1" ? "√" : value == "0" ? "/" : "";
            }
        }
        /// <summary>
        /// 主机自检合上遥控图元实测时间秒
        /// </summary>
        public string MainToMainTimeOne { get; set; }



        /// <summary>
        /// 备机自检合上遥控图元实测是否动作
        /// </summary>
        public string MainToSpareOne
        {
            get { return _MainToSpareOne; }
            set
            {
                _MainToSpareOne = value == "1" ? "√" : value == "0" ? "/" : "";
            }
        }
        /// <summary>
        /// 备机自检合上遥控图元实测时间秒
        /// </summary>
        public string MainToSpareTimeOne { get; set; }

        /// <summary>
        /// 主机自检合上遥控图元实测是否动作
        /// </summary>
        public string MainToMainTwo
        {
            get { return _MainToMainTwo; }
            set
            {
                // The One and Two variants are independent properties with separate backing fields
                // and separate time values; setting one never touches the other.
                _MainToMainTwo = value == "1" ? "√" : value == "0" ? "/" : "";
            }
        }
        /// <summary>
        /// 主机自检合上遥控图元实测时间秒
        /// </summary>
        public string MainToMainTimeTwo { get; set; }

        /// <summary>
        /// 主机自检合上遥控图元实测是否动作
        /// </summary>
        public string MainToSpareTwo
        {
            get { return _MainToSpareTwo; }
            set
            {
                _MainToSpareTwo = value == "1" ? "√" : value == "0" ? "/" : "";
            }
        }
        /// <summary>
        /// 主机自检合上遥控图元实测时间秒
        /// </summary>
        public string MainToSpareTimeTwo { get; set; }



        /// <summary>
        /// 主机自检合上遥控图元实测是否动作
        /// </summary>
        public string SpareToMainOne
        {
            get { return _SpareToMainOne; }
            set
            {
                // The spare-side flags use the identical "√" / "/" / empty mapping as the
                // main-side flags above.
                _SpareToMainOne = value == "1" ? "√" : value == "0" ? "/" : "";
            }
        }
        /// <summary>
        /// 主机自检合上遥控图元实测时间秒
        /// </summary>
        public string SpareToMainTimeOne { get; set; }


        /// <summary>
        /// 主机自检合上遥控图元实测是否动作
        /// </summary>
        public string SpareToSpareOne
        {
            get { return _SpareToSpareOne; }
            set
            {
                _SpareToSpareOne = value == "1" ? "√" : value == "0" ? "/" : "";
            }
        }
        /// <summary>
        /// 主机自检合上遥控图元实测时间秒
        /// </summary>
        public string SpareToSpareTimeOne { get; set; }


        /// <summary>
        /// 主机自检合上遥控图元实测是否动作
        /// </summary>
        public string SpareToMainTwo
        {
            get { return _SpareToMainTwo; }
            set
            {
                _SpareToMainTwo = value == "1" ? "√" : value == "0" ? "/" : "";
            }
        }
        /// <summary>
        /// 主机自检合上遥控图元实测时间秒
        /// </summary>
        public string SpareToMainTimeTwo { get; set; }


        /// <summary>
        /// 主机自检合上遥控图元实测是否动作
        /// </summary>
        public string SpareToSpareTwo
        {
            get { return _SpareToSpareTwo; }
            set
            {
                // Last of the eight switchover flags; like the others, a reader cell holding 0
                // arrives as "0" and is stored as "/".
                _SpareToSpareTwo = value == "1" ? "√" : value == "0" ? "/" : "";
            }
        }
        /// <summary>
        /// 主机自检合上遥控图元实测时间秒
        /// </summary>
        public string SpareToSpareTimeTwo { get; set; }




        /// <summary>
        /// 故障恢复遥控信号核对结果
        /// </summary>
        public string YKMainAppraise
        {
            get { return _YKMainAppraise; }
            // Same "合格" / "未核对" / empty mapping as YKAppraise.
            set { _YKMainAppraise = value == "1" ? "合格" : value == "0" ? "未核对" : ""; }
        }


        /// <summary>
        /// 故障恢复遥控信号核对结果
        /// </summary>
        public string YKSpareAppraise
        {
            get { return _YKSpareAppraise; }
            set { _YKSpareAppraise = value == "1" ? "合格" : value == "0" ? "未核对" : ""; }
        }

        /// <summary>
        /// Confirmcode and operatemode have no conversion and keep whatever text is assigned; they
        /// are filled by the "confirmcode" and "operatemode" cases in GetFieldValue.
        /// </summary>
        public string Confirmcode { get; set; }
        public string operatemode { get; set; }
      
        /// <summary>
        /// Answers only the three exact, case-sensitive names below from this class. Every other
        /// name, including "endsignal" in lowercase, is passed on to BaseSignal's version.
        /// </summary>
        public override string GetPropertyValue(string strPropName)
        {
            switch (strPropName)
            {
                case "EndSignal":
                    return this.EndSignal;
                case "MainSignal":
                    return this.MainSignal;
                case "D5000Desc":
                    return this.D5000Desc;
                default:
                    return base.GetPropertyValue(strPropName);
            }

        }

        /// <summary>
        /// Leaves every property null; values must be assigned afterwards, and the converting
        /// setters still apply their mappings when they are.
        /// </summary>
        public YkSignal()
        {

        }
        /// <summary>
        /// Assigns one column to its property. str is the lowercase name used for matching, while s
        /// is the caller's original spelling used as the key into dicIndex to find the column
        /// ordinal. A name with no matching case is ignored without error. If s is missing from
        /// dicIndex, the dictionary indexer throws KeyNotFoundException, which escapes the
        /// constructor. Since the method is virtual and called from the constructor, a derived
        /// override runs before the derived constructor's body.
        /// </summary>
        protected virtual void GetFieldValue(string str, string s, IDataReader dr, Dictionary<string,int> dicIndex )
        {
            switch (str)
            {
                case "d5000desc":
                    // Worked example: for column "D5000Desc" at ordinal 3, str is "d5000desc",
                    // dicIndex["D5000Desc"] gives 3, and dr[3].ToString() is stored in D5000Desc.
                    D5000Desc = dr[dicIndex[s]].ToString();
                    break;
                case "deciid":
                    DeciID = dr[dicIndex[s]].ToString();
                    break;
                case "opdeciid":
                    OpDeciId = dr[dicIndex[s]].ToString();
                    break;
                case "devicetype":
                    DeviceType = dr[dicIndex[s]].ToString();
                    break;
                case "endsignal":
                    EndSignal = dr[dicIndex[s]].ToString();
                    break;
                case "iflocation":
                    IfLocation = dr[dicIndex[s]].ToString();
                    break;
                case "mainsignal":
                    MainSignal = dr[dicIndex[s]].ToString();
                    break;
                case "opinion":
                    Opinion = dr[dicIndex[s]].ToString();
                    break;
                case "remark":
                    Remark = dr[dicIndex[s]].ToString();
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
                    // The only case that does not use ToString. Convert.ToInt32 accepts numeric
                    // values or numeric text such as "2", but a DBNull.Value cell throws
                    // InvalidCastException, whereas the string cases turn DBNull into an empty
                    // string.
                    SignalState = Convert.ToInt32(dr[dicIndex[s]]);
                    break;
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
                case "ykpoint":
                    YkPoint = dr[dicIndex[s]].ToString();
                    break;
                case "ifyaokongcheck":
                    // Passes the raw text into the converting setter, so a cell holding 1 becomes
                    // "√"; a null cell arrives as an empty string and is stored as empty.
                    IfYaoKongCheck = dr[dicIndex[s]].ToString();
                    break;
                case "ifendykcheck":
                    IfEndYKCheck = dr[dicIndex[s]].ToString();
                    break;
                case "ifmainykcheck":
                    IfMainYKCheck = dr[dicIndex[s]].ToString();
                    break;
                case "ifendrealyk":
                    IfEndRealYK = dr[dicIndex[s]].ToString();
                    break;
                case "ifmainrealyk":
                    IfMainRealYK = dr[dicIndex[s]].ToString();
                    break;
                case "ifrealyk":
                    IfRealYK = dr[dicIndex[s]].ToString();
                    break;
                case "ifrealyaokong":
                    IfRealYaoKong = dr[dicIndex[s]].ToString();
                    break;
                case "ifpass":
                    // Worked example: a column "IfPass" holding integer 1 gives ToString() "1",
                    // and the setter stores "合格".
                    IfPass = dr[dicIndex[s]].ToString();
                    break;
                case "ykappraise":
                    YKAppraise = dr[dicIndex[s]].ToString();
                    break;
                case "ykendappraise":
                    YKEndAppraise = dr[dicIndex[s]].ToString();
                    break;
                case "checktime":
                    CheckTime = dr[dicIndex[s]].ToString();
                    break;
                case "notsetyaokongreason":
                    NotSetYaoKongReason = dr[dicIndex[s]].ToString();
                    break;
                case "realyaokongremark":
                    RealYaoKongRemark = dr[dicIndex[s]].ToString();
                    break;
                case "ruleid":
                    RuleID = dr[dicIndex[s]].ToString();
                    break;
                case "ifykendautosametime":
                    IfYKEndAutoSameTime = dr[dicIndex[s]].ToString();
                    break;
                case "ifendsafectrl":
                    // A cell holding 2 reaches IfEndSafeCtrl as "2" and is stored as "/"; the same
                    // cell in IfYKEndAutoSameTime would be stored as an empty string.
                    IfEndSafeCtrl = dr[dicIndex[s]].ToString();
                    break;
                case "ykendtimecost":
                    YKEndTimeCost = dr[dicIndex[s]].ToString();
                    break;
                case "devname":
                    DevName = dr[dicIndex[s]].ToString();
                    break;

                case "ykendremark":
                    // The three remark columns are copied as plain text with no mapping.
                    YKEndRemark = dr[dicIndex[s]].ToString();
                    break;
                case "ykmainremark":
                    YKMainRemark = dr[dicIndex[s]].ToString();
                    break;
                case "ykremark":
                    YKRemark = dr[dicIndex[s]].ToString();
                    break;
                case "maintomainone":
                    // The switchover flags go through their setters' mark conversion, while the
                    // matching time columns are copied as plain text.
                    MainToMainOne = dr[dicIndex[s]].ToString();
                    break;
                case "maintomaintimeone":
                    MainToMainTimeOne = dr[dicIndex[s]].ToString();
                    break;
                case "maintomaintwo":
                    MainToMainTwo = dr[dicIndex[s]].ToString();
                    break;
                case "maintomaintimetwo":
                    MainToMainTimeTwo = dr[dicIndex[s]].ToString();
                    break;
                case "maintospareone":
                    MainToSpareOne  = dr[dicIndex[s]].ToString();
                    break;
                case "maintosparetimeone":
                    MainToSpareTimeOne = dr[dicIndex[s]].ToString();
                    break;
                case "maintosparetwo":
                    MainToSpareTwo = dr[dicIndex[s]].ToString();
                    break;
                case "maintosparetimetwo":
                    MainToSpareTimeTwo = dr[dicIndex[s]].ToString();
                    break;
                case "ykmainappraise":
                    YKMainAppraise = dr[dicIndex[s]].ToString();
                    break;
                case "sparetomainone":
                    SpareToMainOne = dr[dicIndex[s]].ToString();
                    break;
                case "sparetomaintimeone":
                    SpareToMainTimeOne = dr[dicIndex[s]].ToString();
                    break;
                case "sparetomaintwo":
                    SpareToMainTwo = dr[dicIndex[s]].ToString();
                    break;
                case "sparetomaintimetwo":
                    SpareToMainTimeTwo = dr[dicIndex[s]].ToString();
                    break;
                case "sparetospareone":
                    SpareToSpareOne = dr[dicIndex[s]].ToString();
                    break;
                case "sparetosparetimeone":
                    SpareToSpareTimeOne = dr[dicIndex[s]].ToString();
                    break;
                case "sparetosparetwo":
                    SpareToSpareTwo = dr[dicIndex[s]].ToString();
                    break;
                case "sparetosparetimetwo":
                    SpareToSpareTimeTwo = dr[dicIndex[s]].ToString();
                    break;
                case "ykspareappraise":
                    YKSpareAppraise = dr[dicIndex[s]].ToString();
                    break;
                case "confirmcode":
                    // Cases are written only in lowercase because str has already been lowered by
                    // the caller, so "ConfirmCode" and "CONFIRMCODE" both land here.
                    Confirmcode = dr[dicIndex[s]].ToString();
                    break;
                case "operatemode":
                    operatemode = dr[dicIndex[s]].ToString();
                    break;
            }

           
        }

        /// <summary>
        /// Reads only the reader's current row and never calls Read, so the caller must advance dr
        /// to a row first. dicIndex must map every name in lsFields to its ordinal in dr.
        /// </summary>
        public YkSignal(IDataReader dr, string[] lsFields, Dictionary<string, int> dicIndex)
        {
            foreach (string s in lsFields)
            {
                // Lowercasing makes the switch match regardless of the caller's casing. If two
                // names in lsFields lower to the same text, the later one is processed last and
                // its value wins.
                string str = s.ToLower();
                // Fields are handled in lsFields order, one column each; columns present in dr but
                // absent from lsFields are never read and their properties stay null.
                GetFieldValue(str, s, dr,dicIndex);
            }
        }
    }
}
