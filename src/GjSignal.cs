/*
 * Holds one signal row read from an IDataReader as text, plus one integer state. The reader
 * constructor lowercases each requested field name and hands it to GetFieldValue, which matches
 * the lowercase name and reads the column through dicIndex under the original spelling.
 * GetFieldValue is virtual, so subclasses extend the mapping by overriding it and calling this
 * version first. GetPoint reports IDx as the signal's point.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace renvoZa
{
    public class GjSignal : BaseSignal
    {
        #region make model
        public string SignalAlert { get; set; }
        public string IDx { get; set; }
        public string AfterChange { get; set; }
        public string Issynchro { get; set; }
        public string SourceID { get; set; }
        public string ImportIndex { get; set; }
        public string WarnLevel { get; set; }
        public string WarnLevelDesc { get; set; }
        /// <summary>
        /// StaID and InfoExplain have no case in GetFieldValue, so the reader constructor leaves
        /// them null.
        /// </summary>
        public string StaID { get; set; }
        public string InfoExplain { get; set; }
        public string YxPoint { get; set; }

        #endregion

        /// <summary>
        /// str is the lowercased name used for matching and s the original spelling used as the
        /// dicIndex key; for a field listed as "SignalID", str is "signalid" and the value comes
        /// from dr[dicIndex["SignalID"]]. A matched name missing from dicIndex throws
        /// KeyNotFoundException, unmatched names fall to default and are ignored, and DBNull
        /// columns become empty strings through ToString.
        /// </summary>
        protected virtual void GetFieldValue(String str, String s, IDataReader dr, Dictionary<string, int> dicIndex)
        {
            switch (str)
            {
                case "afterchange":
                    this.AfterChange = dr[dicIndex[s]].ToString();
                    break;
                // DeciID, OpDeciId, DeviceType, IfLocation, Opinion, Remark and the other
                // properties not declared in this class are inherited and are set here as well.
                case "deciid":
                    this.DeciID = dr[dicIndex[s]].ToString();
                    break;
                case "opdeciid":
                    this.OpDeciId = dr[dicIndex[s]].ToString();
                    break;
                case "devicetype":
                    this.DeviceType = dr[dicIndex[s]].ToString();
                    break;
                case "idx":
                    this.IDx = dr[dicIndex[s]].ToString();
                    break;
                case "iflocation":
                    this.IfLocation = dr[dicIndex[s]].ToString();
                    break;
                case "importindex":
                    this.ImportIndex = dr[dicIndex[s]].ToString();
                    break;
                case "issynchro":
                    this.Issynchro = dr[dicIndex[s]].ToString();
                    break;
                case "opinion":
                    this.Opinion = dr[dicIndex[s]].ToString();
                    break;
                case "remark":
                    this.Remark = dr[dicIndex[s]].ToString();
                    break;
                case "signalalert":
                    this.SignalAlert = dr[dicIndex[s]].ToString();
                    break;
                case "signalid":
                    this.SignalID = dr[dicIndex[s]].ToString();
                    break;
                case "signalindex":
                    this.SignalIndex = dr[dicIndex[s]].ToString();
                    break;
                case "signalpoint":
                    this.SignalPoint = dr[dicIndex[s]].ToString();
                    break;
                case "signalstate":
                    // Unlike every other case this converts to int, so a DBNull or non-numeric
                    // value throws instead of becoming an empty string.
                    this.SignalState = Convert.ToInt32(dr[dicIndex[s]]);
                    break;
                case "endtime":
                    this.EndTime = dr[dicIndex[s]].ToString();
                    break;
                case "sourceid":
                    this.SourceID = dr[dicIndex[s]].ToString();
                    break;
                case "spaceid":
                    this.SpaceID = dr[dicIndex[s]].ToString();
                    break;
                case "spacename":
                    this.SpaceName = dr[dicIndex[s]].ToString();
                    break;
                case "spacetype":
                    this.SpaceType = dr[dicIndex[s]].ToString();
                    break;
                case "station":
                    this.Station = dr[dicIndex[s]].ToString();
                    break;
                case "voltage":
                    this.Voltage = dr[dicIndex[s]].ToString();
                    break;
                case "warnlevel":
                    this.WarnLevel = dr[dicIndex[s]].ToString();
                    break;
                case "warnleveldesc":
                    this.WarnLevelDesc = dr[dicIndex[s]].ToString();
                    break;
                case "yxpoint":
                    this.YxPoint = dr[dicIndex[s]].ToString();
                    break;
                default:
                    break;
            }
        }

        // 构造函数
        public GjSignal() { }
        /// <summary>
        /// Calls the virtual GetFieldValue while constructing, so a subclass override runs before
        /// that subclass's own constructor body; fields are applied in lsFields order, and a name
        /// listed twice is simply assigned twice.
        /// </summary>
        public GjSignal(IDataReader dr, string[] lsFields, Dictionary<string, int> dicIndex)
        {
            foreach (var item in lsFields)
            {
                string s = item.ToLower();
                GetFieldValue(s, item, dr, dicIndex);
            }
        }

        // 获取信号量中心点
        public override string GetPoint()
        {
            return this.IDx;
        }
    }
}
