/*
 * Extends the YcSignal row model with four extra text columns, read by lowercase name once the
 * base mapping is done.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace renvoZa
{
    /// <summary>
    ///  5011规范- 遥测在线值核对信号模型
    /// </summary>
    public class YCOnlineAuditInfo : YcSignal
    {


        #region make model
        public string IfAudit { get; set; }
        public string BaseSignal { get; set; }
        public string State { get; set; }

        public string DiffState { get; set; }
        #endregion

        protected override void GetFieldValue(String str, String s, IDataReader dr, Dictionary<string, int> dicIndex)
        {
            // Calling the base first keeps every YcSignal column filled; a name matched both there
            // and below ends with the value assigned here.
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

        /// <summary>
        /// This is the only constructor, so an instance can be built only from a reader, a field
        /// list and an index map, all passed to YcSignal as given.
        /// </summary>
        public YCOnlineAuditInfo(IDataReader dr, string[] lsFields, Dictionary<string, int> dicIndex)
            : base(dr, lsFields, dicIndex)
        {
        }
    }
}
