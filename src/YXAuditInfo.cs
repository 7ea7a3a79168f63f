/*
 * Extends the YxSignal row model with audit fields. Both GetFieldValue overloads first let
 * YxSignal handle the column, then fill the audit properties. The four-argument overload matches
 * lower-case column names and the five-argument overload matches upper-case names. The
 * constructors only forward to YxSignal's matching constructors.
 */
using DBAdapte;
using GudUsing;
using Linger.Common;
using System.Collections.Generic;
using System.Data;
using YshJWT;

namespace renvoZa
{
    public class YXAuditInfo : YxSignal
    {
        public string RtDate { get; set; }
        public string IfAudit { get; set; }
        public string BaseSignal { get; set; }
        public string State { get; set; }
        public string DiffState { get; set; }
        public string CheckBase { get; set; }
        public YXAuditInfo() { }
        /// <summary>
        /// str must already be lower-case to match. The column value is read by the ordinal that
        /// dicIndex holds for the original name s.
        /// </summary>
        protected override void GetFieldValue(string str, string s, IDataReader dr, Dictionary<string, int> dicIndex)
        {
            base.GetFieldValue(str, s, dr, dicIndex); switch (str)
            {
                case "rtdate": this.RtDate = dr[dicIndex[s]].ToString(); break;
                case "ifaudit": this.IfAudit = dr[dicIndex[s]].ToString(); break;
                case "basesignal": this.BaseSignal = dr[dicIndex[s]].ToString(); break;
                case "state": this.State = dr[dicIndex[s]].ToString(); break;
                case "diffstate": this.DiffState = dr[dicIndex[s]].ToString(); break;
                case "checkbase": this.CheckBase = dr[dicIndex[s]].ToString(); break;
            }
        }
        public YXAuditInfo(IDataReader dr, string[] lsFields, Dictionary<string, int> dicIndex) : base(dr, lsFields, dicIndex)
        {
        }

        /// <summary>
        /// Same mapping as the other overload, but matched against upper-case names. strItem is
        /// passed only to the base.
        /// </summary>
        protected override void GetFieldValue(string str, string s, string strItem, IDataReader dr, Dictionary<string, int> dicIndex)
        {
            base.GetFieldValue(str, s, strItem, dr, dicIndex); switch (str)
            {
                case "RTDATE": this.RtDate = dr[dicIndex[s]].ToString(); break;
                case "IFAUDIT": this.IfAudit = dr[dicIndex[s]].ToString(); break;
                case "BASESIGNAL": this.BaseSignal = dr[dicIndex[s]].ToString(); break;
                case "STATE": this.State = dr[dicIndex[s]].ToString(); break;
                case "DIFFSTATE": this.DiffState = dr[dicIndex[s]].ToString(); break;
                case "CHECKBASE": this.CheckBase = dr[dicIndex[s]].ToString(); break;
            }
        }
        public YXAuditInfo(IDataReader dr, string[] lsFields,string strItem, Dictionary<string, int> dicIndex) : base(dr, lsFields, strItem,dicIndex)
        {
        }
    }
}
