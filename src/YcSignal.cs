/*
 * Holds one measurement signal row as strings and fills it from a database reader. The
 * reader-based constructor walks the requested field names, lowercases each one and hands it to
 * GetFieldValue. GetFieldValue uses the original name to find the column ordinal in the supplied
 * dictionary and copies that column into the matching property. Several setters turn stored codes
 * into display text as they are assigned, so their getters return that text, not the raw code.
 * GetPropertyValue and GetPoint expose a few values through overrides of BaseSignal members,
 * deferring to the base for other names.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace renvoZa
{
    /// <summary>
    /// Members such as DeciID, SignalState and SpaceName that are assigned below are not declared
    /// in this class, so they come from BaseSignal.
    /// </summary>
    public class YcSignal : BaseSignal
    {
        public string SignalName { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// Stores display text rather than the code: "1" becomes "是", "0" becomes "否", and anything
        /// else becomes empty, including null or a blank column read as an empty string. Assigning
        /// the getter's result back therefore clears the value, since "是" is neither code.
        /// </summary>
        public string Overflow
        {
            get
            {
                return _Overflow;
            }
            set
            {
                _Overflow = value == "1" ? "是" : (value == "0" ? "否" : "");
            }
        }
        /// <summary>
        /// Starts empty, so Overflow reads as an empty string, not null, until a value is assigned.
        /// </summary>
        private string _Overflow = string.Empty;
        public string YcPoint { get; set; }

        /// <summary>
        /// Returns YcPoint as this signal's point, which stays null unless a "ycpoint" column was
        /// read or the property was set.
        /// </summary>
        public override string GetPoint()
        {
            return YcPoint;
        }
        public string CT { get; set; }
        public string PT { get; set; }
        public string OneGroupFirst { get; set; }
        public string OneGroupSecond { get; set; }
        public string OneGroupMainShow { get; set; }
        public string OneGroupError { get; set; }
        public string TwoGroupFirst { get; set; }
        public string TwoGroupSecond { get; set; }
        public string TwoGroupMainShow { get; set; }
        public string TwoGroupError { get; set; }
        public string Remark { get; set; }
        public string MainRemark { get; set; }
        public string EndRemark { get; set; }
        /// <summary>
        /// Maps "1", "0" and "2" to three display texts, and every other value, null included,
        /// yields an empty string, unlike EndAppraise and MainAppraise below.
        /// </summary>
        public string Appraise
        {
            get { return _Appraise; }
            set { if (value == "1") _Appraise = "合格"; else if (value == "0") _Appraise = "不合格"; else if (value == "2") _Appraise = "未核对"; else _Appraise = ""; }
        }
        /// <summary>
        /// Only "0" and "2" are special here, so any other input, including null, empty or "1",
        /// becomes "合格". A blank column therefore still reads as that text once the setter runs.
        /// </summary>
        public string EndAppraise
        {
            get { return _EndAppraise; }
            set { if (value == "0") _EndAppraise = "不合格"; else if (value == "2") _EndAppraise = "未核对"; else _EndAppraise = "合格"; }
        }
        /// <summary>
        /// Same mapping as EndAppraise, stored in _MainnAppraise. Because the getter returns
        /// display text, reassigning it turns "不合格" into "合格", as that text is not "0".
        /// </summary>
        public string MainAppraise
        {
            get { return _MainnAppraise; }
            set { if (value == "0") _MainnAppraise = "不合格"; else if (value == "2") _MainnAppraise = "未核对"; else _MainnAppraise = "合格"; }
        }
        /// <summary>
        /// Only the code "0" gives "/", and every other value, including null and empty, gives "√".
        /// </summary>
        public string IfMainLT
        {
            get { return _IfMainLT; }
            set { _IfMainLT = value == "0" ? "/" : "√"; }
        }
        public string IfEndLT
        {
            get { return _IfEndLT; }
            set { _IfEndLT = value == "0" ? "/" : "√"; }
        }
        public string RuleID { get; set; }
        /// <summary>
        /// These backing fields start null, so their getters return null until the setter has run
        /// once, for example on an object built with the parameterless constructor.
        /// </summary>
        private string _Appraise;
        private string _EndAppraise;
        private string _MainnAppraise;
        private string _IfMainLT;
        private string _IfEndLT;
        public string ifDebugMain { get; set; }
        public string ifDebugJx { get; set; }
        public string limitvalue { get; set; }
        public string basevalue { get; set; }
        public string modulus { get; set; }
        public string fullcodepoint { get; set; }
        public string overupperlimit { get; set; }
        public string overlowerlimit { get; set; }
        public string highrange1 { get; set; }
        public string lowrange1 { get; set; }
        public string highrange2 { get; set; }
        public string lowrange2 { get; set; }
        public string highrange3 { get; set; }
        public string lowrange3 { get; set; }
        public string highrange4 { get; set; }
        public string lowrange4 { get; set; }
        public string warnlevel { get; set; }
        public string delaytime { get; set; }
        public string type { get; set; }
        public string deviceNum { get; set; }
        public string operatemode { get; set; }
        public string warntype { get; set; }

        /// <summary>
        /// Resolves three names itself by exact, case-sensitive match, so "unit" in lowercase goes
        /// to BaseSignal's implementation like any other name. Overflow comes back as display text,
        /// not its code.
        /// </summary>
        public override string GetPropertyValue(string strPropName)
        {
            switch (strPropName)
            {
                case "SignalName":
                    return SignalName;
                case "Unit":
                    return Unit;
                case "Overflow":
                    return Overflow;
                default:
                    return base.GetPropertyValue(strPropName);
            }
        }
        /// <summary>
        /// Leaves every property at its default and reads nothing.
        /// </summary>
        public YcSignal()
        {

        }
        /// <summary>
        /// Copies one column into one property. str is the lowercased name that picks the case, and
        /// s is the original spelling used as the dicIndex key to get the column ordinal. Names
        /// with no matching case are skipped silently. A name that matches a case but is absent
        /// from dicIndex makes the Dictionary indexer throw KeyNotFoundException.
        /// </summary>
        protected virtual void GetFieldValue(string str, string s, IDataReader dr, Dictionary<string, int> dicIndex)
        {
            switch (str)
            {
                case "deciid":
                    // ToString on a database null gives an empty string, so null columns become
                    // empty text rather than null.
                    DeciID = dr[dicIndex[s]].ToString();
                    break;
                case "opdeciid":
                    OpDeciId = dr[dicIndex[s]].ToString();
                    break;
                case "devicetype":
                    DeviceType = dr[dicIndex[s]].ToString();
                    break;
                case "iflocation":
                    IfLocation = dr[dicIndex[s]].ToString();
                    break;
                case "opinion":
                    Opinion = dr[dicIndex[s]].ToString();
                    break;
                case "overflow":
                    // Goes through the Overflow setter, so the stored value is the mapped text,
                    // for example "1" becomes "是".
                    Overflow = dr[dicIndex[s]].ToString();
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
                case "signalname":
                    SignalName = dr[dicIndex[s]].ToString();
                    break;
                case "signalpoint":
                    SignalPoint = dr[dicIndex[s]].ToString();
                    break;
                case "signalstate":
                    // This is the only numeric conversion. A non-numeric string makes
                    // Convert.ToInt32 throw FormatException, and a database null makes it throw
                    // InvalidCastException.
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
                case "unit":
                    Unit = dr[dicIndex[s]].ToString();
                    break;
                case "voltage":
                    Voltage = dr[dicIndex[s]].ToString();
                    break;
                case "ycpoint":
                    YcPoint = dr[dicIndex[s]].ToString();
                    break;
                case "ct":
                    CT = dr[dicIndex[s]].ToString();
                    break;
                case "pt":
                    PT = dr[dicIndex[s]].ToString();
                    break;
                case "onegroupfirst":
                    OneGroupFirst = dr[dicIndex[s]].ToString();
                    break;
                case "onegroupsecond":
                    OneGroupSecond = dr[dicIndex[s]].ToString();
                    break;
                case "onegroupmainshow":
                    OneGroupMainShow = dr[dicIndex[s]].ToString();
                    break;
                case "onegrouperror":
                    OneGroupError = dr[dicIndex[s]].ToString();
                    break;
                case "twogroupfirst":
                    TwoGroupFirst = dr[dicIndex[s]].ToString();
                    break;
                case "twogroupsecond":
                    TwoGroupSecond = dr[dicIndex[s]].ToString();
                    break;
                case "twogroupmainshow":
                    TwoGroupMainShow = dr[dicIndex[s]].ToString();
                    break;
                case "twogrouperror":
                    TwoGroupError = dr[dicIndex[s]].ToString();
                    break;
                case "appraise":
                    // This assignment and the MainAppraise, EndAppraise, IfMainLT and IfEndLT
                    // assignments below all store mapped display text, not the column's code.
                    Appraise = dr[dicIndex[s]].ToString();
                    break;
                case "mainappraise":
                    MainAppraise = dr[dicIndex[s]].ToString();
                    break;
                case "endappraise":
                    EndAppraise = dr[dicIndex[s]].ToString();
                    break;
                case "ruleid":
                    RuleID = dr[dicIndex[s]].ToString();
                    break;
                case "ifmainlt":
                    IfMainLT = dr[dicIndex[s]].ToString();
                    break;
                case "ifendlt":
                    IfEndLT = dr[dicIndex[s]].ToString();
                    break;
                case "mainremark":
                    MainRemark = dr[dicIndex[s]].ToString();
                    break;
                case "endremark":
                    EndRemark = dr[dicIndex[s]].ToString();
                    break;
                case "ifdebugmain":
                    ifDebugMain = dr[dicIndex[s]].ToString();
                    break;
                case "ifdebugjx":
                    ifDebugJx = dr[dicIndex[s]].ToString();
                    break;
                case "limitvalue":
                    limitvalue = dr[dicIndex[s]].ToString();
                    break;
                case "basevalue":
                    basevalue = dr[dicIndex[s]].ToString();
                    break;
                case "modulus":
                    modulus = dr[dicIndex[s]].ToString();
                    break;
                case "fullcodepoint":
                    fullcodepoint = dr[dicIndex[s]].ToString();
                    break;
                case "overupperlimit":
                    overupperlimit = dr[dicIndex[s]].ToString();
                    break;
                case "overlowerlimit":
                    overlowerlimit = dr[dicIndex[s]].ToString();
                    break;
                case "highrange1":
                    highrange1 = dr[dicIndex[s]].ToString();
                    break;
                case "lowrange1":
                    lowrange1 = dr[dicIndex[s]].ToString();
                    break;
                case "highrange2":
                    highrange2 = dr[dicIndex[s]].ToString();
                    break;
                case "lowrange2":
                    lowrange2 = dr[dicIndex[s]].ToString();
                    break;
                case "highrange3":
                    highrange3 = dr[dicIndex[s]].ToString();
                    break;
                case "lowrange3":
                    lowrange3 = dr[dicIndex[s]].ToString();
                    break;
                case "highrange4":
                    highrange4 = dr[dicIndex[s]].ToString();
                    break;
                case "lowrange4":
                    lowrange4 = dr[dicIndex[s]].ToString();
                    break;
                case "warnlevel":
                    warnlevel = dr[dicIndex[s]].ToString();
                    break;
                case "delaytime":
                    delaytime = dr[dicIndex[s]].ToString();
                    break;
                case "type":
                    type = dr[dicIndex[s]].ToString();
                    break;
                case "devicenum":
                    deviceNum = dr[dicIndex[s]].ToString();
                    break;
                case "operatemode":
                    operatemode = dr[dicIndex[s]].ToString();
                    break;
                case "warntype":
                    warntype = dr[dicIndex[s]].ToString();
                    break;


            }
        }
        /// <summary>
        /// Fills the object from the reader's current row, so the caller must have positioned dr on
        /// a row first. Each lsFields entry is lowercased for the switch while the original is kept
        /// for the lookup, so dicIndex keys must match lsFields spellings exactly. For example,
        /// "YcPoint" selects the "ycpoint" case and reads dr[dicIndex["YcPoint"]]. Fields are
        /// applied in lsFields order.
        /// </summary>
        public YcSignal(IDataReader dr, string[] lsFields, Dictionary<string, int> dicIndex)
        {
            foreach (string f in lsFields)
            {
                string l = f.ToLower();
                // GetFieldValue is virtual, so a subclass override runs here before that
                // subclass's own constructor body has executed.
                GetFieldValue(l, f, dr, dicIndex);
            }
        }
    }
}
