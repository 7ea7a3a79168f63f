/*
 * Extends the YtSignal row model with four more text columns, matched by lowercase field name
 * after the YtSignal mapping.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace renvoZa
{
    /// <summary>
    ///  5011规范- 遥调核对信号模型
    /// </summary>
    public class YTAuditInfo : YtSignal
    {


        #region make model
        public string IfAudit { get; set; }
        public string BaseSignal { get; set; }
        public string State { get; set; }

        public string DiffState { get; set; }

        #endregion

        protected override void GetFieldValue(String str, String s, IDataReader dr, Dictionary<string, int> dicIndex)
        {
            // The YtSignal mapping runs first, so for any name both levels match, the assignment
            // below overwrites the base one.
            base.GetFieldValue(str, s, dr, dicIndex);
            switch (str)
            {
                case "ifaudit":
                    this.IfAudit = dr[dicIndex[s]].ToString();
                    break;
                case "basesignal":
                    this.BaseSignal = dr[dicIndex[s]].ToString();
                    break;
                case "state":
                    this.State = dr[dicIndex[s]].ToString();
                    break;
                case "diffstate":
                    this.DiffState = dr[dicIndex[s]].ToString();
                    break;
                default:
                    break;
            }
        }
        public YTAuditInfo() { }
        /// <summary>
        /// Hands the reader, field list and index map to the YtSignal constructor as they are;
        /// nothing further happens here.
        /// </summary>
        public YTAuditInfo(IDataReader dr, string[] lsFields, Dictionary<string, int> dicIndex)
            : base(dr, lsFields, dicIndex)
        {
        }
    }
}
