/*
 * Adds four text columns to the YcSignal row model, matched by lowercase field name after the
 * YcSignal mapping has run.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace renvoZa
{
    /// <summary>
    ///  5011规范- 遥测核对信号模型
    /// </summary>
    public class YCAuditInfo : YcSignal
    {


        #region make model
        public string IfAudit { get; set; }
        public string BaseSignal { get; set; }
        public string State { get; set; }

        public string DiffState { get; set; }


        #endregion

        protected override void GetFieldValue(String str, String s, IDataReader dr, Dictionary<string, int> dicIndex)
        {
            // The base mapping runs first, so if it also matches one of the four names below, the
            // assignment here comes last and is the one kept.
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
        public YCAuditInfo() { }
        /// <summary>
        /// Passes the reader, field list and index map unchanged to the YcSignal constructor; this
        /// body adds nothing.
        /// </summary>
        public YCAuditInfo(IDataReader dr, string[] lsFields, Dictionary<string, int> dicIndex)
            : base(dr, lsFields, dicIndex)
        {
        }
    }
}
