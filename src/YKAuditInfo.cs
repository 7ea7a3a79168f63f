/*
 * Adds four text columns to the YkSignal row model, filled by a GetFieldValue override that chains
 * to the YkSignal mapping first.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace renvoZa
{
    /// <summary>
    ///  5011规范- 遥控核对信号模型
    /// </summary>
    public class YKAuditInfo : YkSignal
    {


        #region make model
        public string IfAudit { get; set; }
        public string BaseSignal { get; set; }
        public string State { get; set; }

        public string DiffState { get; set; }


        #endregion

        protected override void GetFieldValue(String str, String s, IDataReader dr, Dictionary<string, int> dicIndex)
        {
            // Base columns are assigned before the four below; should the base also handle one of
            // these names, the value written here is the final one.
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

        // 构造函数
        public YKAuditInfo() { }
        /// <summary>
        /// Forwards the reader, field list and index map to the YkSignal constructor unchanged; the
        /// body does no work of its own.
        /// </summary>
        public YKAuditInfo(IDataReader dr, string[] lsFields, Dictionary<string, int> dicIndex)
            : base(dr, lsFields, dicIndex)
        {
        }
    }
}
