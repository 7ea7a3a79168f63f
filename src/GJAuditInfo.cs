/*
 * Extends the GjSignal row model with five more text columns read from the same reader row. Its
 * reader constructor hands everything to the GjSignal constructor, whose per-field loop dispatches
 * to the GetFieldValue override here, so the base columns and these extra columns are filled in a
 * single pass over lsFields.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace renvoZa
{
    public class GJAuditInfo : GjSignal
    {
        #region make model

        public string IfAudit { get; set; }
        public string BaseSignal { get; set; }
        public string State { get; set; }
        public string DiffState { get; set; }
        public string CheckBase { get; set; }

        #endregion

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="str"></param>
        /// <param name="s"></param>
        /// <param name="dr"></param>
        protected override void GetFieldValue(String str, String s, IDataReader dr, Dictionary<string, int> dicIndex)
        {
            // The base mapping runs first; none of the five names matched below appear in its
            // switch, so each column is assigned at most once.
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
                case "checkbase":
                    this.CheckBase = dr[dicIndex[s]].ToString();
                    break;
                default:
                    break;
            }
        }

        // 初始化函数
        public GJAuditInfo()
        { }
        /// <summary>
        /// The override runs during base construction, before this empty body, so it must not
        /// depend on anything a constructor body would set.
        /// </summary>
        public GJAuditInfo(IDataReader dr, string[] lsFields, Dictionary<string, int> dicIndex)
            : base(dr, lsFields, dicIndex)
        {
        }
    }
}
