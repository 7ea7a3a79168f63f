/*
 * Maps one database row into a flat set of string properties, one per column, with no base class.
 * The reader constructor walks the requested field names, lowercases each one and lets
 * GetFieldValue match it to a property, reading the value through dicIndex under the name's
 * original spelling. Every property has one case, columns absent from lsFields stay null, and
 * unknown names are skipped. GetFieldValue is virtual, so a subclass can add columns by overriding
 * it and calling this version first.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace renvoZa
{
    public class YkImport
    {
        #region make model

        /// <summary>
        /// Identifying and descriptive columns; like every property here they keep the reader value
        /// as text, so numeric or date columns hold their database text form and DBNull becomes an
        /// empty string.
        /// </summary>
        public string Id { get; set; }
        public string Itemnum { get; set; }
        public string Stationid { get; set; }
        public string Vol { get; set; }
        public string DeviceName { get; set; }
        public string Checked { get; set; }
        /// <summary>
        /// The Z group: four to-main and to-backup value columns, each paired with its own time
        /// column, all stored as raw text.
        /// </summary>
        public string Z1041ToMain { get; set; }
        public string Z1041ToMainTime { get; set; }
        public string Z1041ToBackUp { get; set; }
        public string Z1041ToBackUpTime { get; set; }
        public string Z1042ToBackUp { get; set; }
        public string Z1042ToBackUpTime { get; set; }
        public string Z1042ToMain { get; set; }
        public string Z1042ToMainTime { get; set; }
        /// <summary>
        /// Result, check time and three collator columns close the Z group; the B group below
        /// repeats the same layout field for field.
        /// </summary>
        public string Zresult { get; set; }
        public string ZcheckTime { get; set; }
        public string ZautoCollator { get; set; }
        public string ZcontrolCollator { get; set; }
        public string ZitemCollator { get; set; }
        /// <summary>
        /// B counterparts of the Z columns above, in the same order, with case labels that differ
        /// only in the leading letter.
        /// </summary>
        public string B1041ToMain { get; set; }
        public string B1041ToMainTime { get; set; }
        public string B1041ToBackUp { get; set; }
        public string B1041ToBackUpTime { get; set; }
        public string B1042ToBackUp { get; set; }
        public string B1042ToBackUpTime { get; set; }
        public string B1042ToMain { get; set; }
        public string B1042ToMainTime { get; set; }
        public string Bresult { get; set; }
        public string BcheckTime { get; set; }
        public string BautoCollator { get; set; }
        public string BcontrolCollator { get; set; }
        public string BitemCollator { get; set; }
        public string Remark { get; set; }




        #endregion

        /// <summary>
        /// str is the lowercased name the switch compares and s the original name used as the
        /// dicIndex key, so dicIndex must be keyed with the exact spelling in lsFields; a matched
        /// name absent from dicIndex throws KeyNotFoundException. For a field listed as
        /// "Z1041ToMain", str is "z1041tomain" and the value comes from
        /// dr[dicIndex["Z1041ToMain"]].
        /// </summary>
        protected virtual void GetFieldValue(String str, String s, IDataReader dr, Dictionary<string, int> dicIndex)
        {
            // Every case label is lowercase, so matching ignores the caller's casing as long as
            // str arrives lowercased.
            switch (str)
            {
                case "id":
                    this.Id = dr[dicIndex[s]].ToString();
                    break;
                case "itemnum":
                    this.Itemnum = dr[dicIndex[s]].ToString();
                    break;
                case "stationid":
                    this.Stationid = dr[dicIndex[s]].ToString();
                    break;
                case "vol":
                    this.Vol = dr[dicIndex[s]].ToString();
                    break;
                case "devicename":
                    this.DeviceName = dr[dicIndex[s]].ToString();
                    break;

                case "checked":
                    this.Checked = dr[dicIndex[s]].ToString();
                    break;

                case "z1041tomain":
                    this.Z1041ToMain = dr[dicIndex[s]].ToString();
                    break;
                case "z1041tomaintime":
                    this.Z1041ToMainTime = dr[dicIndex[s]].ToString();
                    break;
                case "z1041tobackup":
                    this.Z1041ToBackUp = dr[dicIndex[s]].ToString();
                    break;
                case "z1041tobackuptime":
                    this.Z1041ToBackUpTime = dr[dicIndex[s]].ToString();
                    break;
                case "z1042tobackup":
                    this.Z1042ToBackUp = dr[dicIndex[s]].ToString();
                    break;
                case "z1042tobackuptime":
                    this.Z1042ToBackUpTime = dr[dicIndex[s]].ToString();
                    break;
                case "z1042tomain":
                    this.Z1042ToMain = dr[dicIndex[s]].ToString();
                    break;
                case "z1042tomaintime":
                    this.Z1042ToMainTime = dr[dicIndex[s]].ToString();
                    break;
                case "zresult":
                    this.Zresult = dr[dicIndex[s]].ToString();
                    break;
                case "zchecktime":
                    this.ZcheckTime = dr[dicIndex[s]].ToString();
                    break;
                case "zautocollator":
                    this.ZautoCollator = dr[dicIndex[s]].ToString();
                    break;


                case "zcontrolcollator":
                    this.ZcontrolCollator = dr[dicIndex[s]].ToString();
                    break;
                case "zitemcollator":
                    this.ZitemCollator = dr[dicIndex[s]].ToString();
                    break;
                case "b1041tomain":
                    this.B1041ToMain = dr[dicIndex[s]].ToString();
                    break;
                case "b1041tomaintime":
                    this.B1041ToMainTime = dr[dicIndex[s]].ToString();
                    break;
                case "b1041tobackup":
                    this.B1041ToBackUp = dr[dicIndex[s]].ToString();
                    break;
                case "b1041tobackuptime":
                    this.B1041ToBackUpTime = dr[dicIndex[s]].ToString();
                    break;
                case "b1042tobackup":
                    this.B1042ToBackUp = dr[dicIndex[s]].ToString();
                    break;
                case "b1042tobackuptime":
                    this.B1042ToBackUpTime = dr[dicIndex[s]].ToString();
                    break;
                case "b1042tomain":
                    this.B1042ToMain = dr[dicIndex[s]].ToString();
                    break;
                case "b1042tomaintime":
                    this.B1042ToMainTime = dr[dicIndex[s]].ToString();
                    break;
                case "bresult":
                    this.Bresult = dr[dicIndex[s]].ToString();
                    break;
                case "bchecktime":
                    this.BcheckTime = dr[dicIndex[s]].ToString();
                    break;
                case "bautocollator":
                    this.BautoCollator = dr[dicIndex[s]].ToString();
                    break;
                case "bcontrolcollator":
                    this.BcontrolCollator = dr[dicIndex[s]].ToString();
                    break;
                case "bitemcollator":
                    this.BitemCollator = dr[dicIndex[s]].ToString();
                    break;

                case "remark":
                    this.Remark = dr[dicIndex[s]].ToString();
                    break;

                // Names with no matching property, such as extra query columns, are ignored
                // without raising an error.
                default:
                    break;
            }
        }

        // 构造函数
        public YkImport() { }
        /// <summary>
        /// Visits each entry of lsFields in order; an empty array leaves every property null, and a
        /// null array throws as soon as the loop starts.
        /// </summary>
        public YkImport(IDataReader dr, string[] lsFields, Dictionary<string, int> dicIndex)
        {
            foreach (var item in lsFields)
            {
                // Lowercasing here rather than inside GetFieldValue gives overrides both
                // spellings: one for matching, one for the column lookup.
                string s = item.ToLower();
                GetFieldValue(s, item, dr, dicIndex);
            }
        }
    }
}
