/*
 * Copies a data row into string properties by column name. The constructor lower-cases each
 * requested field name and hands it to GetFieldValue, which sets the matching property. Each value
 * is read by the ordinal that dicIndex stores for the original field name. Names with no matching
 * case are ignored. GetFieldValue is virtual, so a subclass can add columns that the same loop
 * will fill.
 */
using DBAdapte;
using GudUsing;
using Linger.Common;
using System;
using System.Collections.Generic;
using System.Data;
using YshJWT;

namespace renvoZa
{
    public class YtImport
    {
        public string Id { get; set; }
        public string Itemnum { get; set; }
        public string Stationid { get; set; }
        public string Vol { get; set; }
        public string DeviceName { get; set; }
        public string Content { get; set; }
        public string Checked { get; set; }
        public string Z1041StartToMain { get; set; }
        public string Z1041StopToBackUp { get; set; }
        public string Z1042StartToBackUp { get; set; }
        public string Z1042StopToMain { get; set; }
        public string Zresult { get; set; }
        public string ZcheckTime { get; set; }
        public string Zcollator { get; set; }
        public string ZitemCollator { get; set; }
        public string B1041StartToMain { get; set; }
        public string B1041StopToBackUp { get; set; }
        public string B1042StartToBackUp { get; set; }
        public string B1042StopToMain { get; set; }
        public string Bresult { get; set; }
        public string BcheckTime { get; set; }
        public string Bcollator { get; set; }
        public string BitemCollator { get; set; }
        public string Remark { get; set; }

        public YtImport() { }

        /// <summary>
        /// str is the lower-cased name used for matching, and s is the original name used as the
        /// dicIndex key. For example, "ItemNum" matches "itemnum" and sets Itemnum from
        /// dr[dicIndex["ItemNum"]]. If dicIndex lacks s, the dictionary indexer throws.
        /// </summary>
        protected virtual void GetFieldValue(string str, string s, IDataReader dr, Dictionary<string, int> dicIndex)
        {
            switch (str)
            {
                case "id": this.Id = dr[dicIndex[s]].ToString(); break;
                case "itemnum": this.Itemnum = dr[dicIndex[s]].ToString(); break;
                case "stationid": this.Stationid = dr[dicIndex[s]].ToString(); break;
                case "vol": this.Vol = dr[dicIndex[s]].ToString(); break;
                case "devicename": this.DeviceName = dr[dicIndex[s]].ToString(); break;
                case "content": this.Content = dr[dicIndex[s]].ToString(); break;
                case "checked": this.Checked = dr[dicIndex[s]].ToString(); break;
                case "z1041starttomain": this.Z1041StartToMain = dr[dicIndex[s]].ToString(); break;
                case "z1041stoptobackup": this.Z1041StopToBackUp = dr[dicIndex[s]].ToString(); break;
                case "z1042starttobackup": this.Z1042StartToBackUp = dr[dicIndex[s]].ToString(); break;
                case "z1042stoptomain": this.Z1042StopToMain = dr[dicIndex[s]].ToString(); break;
                case "zresult": this.Zresult = dr[dicIndex[s]].ToString(); break;
                case "zchecktime": this.ZcheckTime = dr[dicIndex[s]].ToString(); break;
                case "zcollator": this.Zcollator = dr[dicIndex[s]].ToString(); break;
                case "zitemcollator": this.ZitemCollator = dr[dicIndex[s]].ToString(); break;
                case "b1041starttomain": this.B1041StartToMain = dr[dicIndex[s]].ToString(); break;
                case "b1041stoptobackup": this.B1041StopToBackUp = dr[dicIndex[s]].ToString(); break;
                case "b1042starttobackup": this.B1042StartToBackUp = dr[dicIndex[s]].ToString(); break;
                case "b1042stoptomain": this.B1042StopToMain = dr[dicIndex[s]].ToString(); break;
                case "bresult": this.Bresult = dr[dicIndex[s]].ToString(); break;
                case "bchecktime": this.BcheckTime = dr[dicIndex[s]].ToString(); break;
                case "bcollator": this.Bcollator = dr[dicIndex[s]].ToString(); break;
                case "bitemcollator": this.BitemCollator = dr[dicIndex[s]].ToString(); break;
                case "remark": this.Remark = dr[dicIndex[s]].ToString(); break;
            }
        }

        /// <summary>
        /// Calls the virtual GetFieldValue from the constructor, so a subclass override runs before
        /// that subclass's constructor body. Fields are applied in the order given in lsFields, and
        /// a repeated name overwrites the earlier value.
        /// </summary>
        public YtImport(IDataReader dr, string[] lsFields, Dictionary<string, int> dicIndex)
        {
            foreach (string f in lsFields)
            {
                string l = f.ToLower();
                this.GetFieldValue(l, f, dr, dicIndex);
            }
        }
    }
}
