/*
 * Creates and reads signal-table versions for a station. SaveSignalContent works out a version
 * label with GetVersionDesc and inserts a version record tagged with the session's systemdeptid.
 * It then links extension spaces and calls UpdateTxtVersion, which renames pending history text
 * files to the new version id. GetCardingSignalVersion reads one version's signal rows into fixed
 * 24-column string arrays. The queries are named entries in the SQL file held by strXmlFile.
 */
using DBAdapte;
using GudUsing;
using Linger.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using UserPrivilege;
using System.Data;
using Linger.Device;
using YshJWT;
using System.Web;
using System.IO;

namespace renvoZa
{
    class SignalVersion
    {
        /// <summary>
        /// Names the SQL file used by every *Ex query below; GetXmlObj repeats the same literal.
        /// </summary>
        public static string strXmlFile = "SignalVersionSql.xml";
        public static XmlHelper GetXmlObj()
        {
            return new XmlHelper("SignalVersionSql.xml");
        }

        /// <summary>
        /// Returns the new version id. It returns an empty string when the station is empty or the
        /// insert gives back no id.
        /// </summary>
        public static string SaveSignalContent(string strSta, string strNode, string strType,
            string strUserNum, string strItem, string strBigVersion, string strVersion)
        {
            if (string.IsNullOrEmpty(strSta))
                return "";
            string strNewVersion = strVersion;
            // Only an empty strVersion reaches GetVersionDesc from here, so its explicit-version
            // branch is not used on this path.
            if (string.IsNullOrEmpty(strNewVersion))
                strNewVersion = GetVersionDesc(strSta, strItem, strNode, strType, strVersion);
            // The previous version is read before the new record is inserted. It is used later,
            // together with the new id, to update the other spaces.
            string strPreviousVersion = CommonOpe.ToStr(DbAssist.GetSingleEx(strXmlFile, "GetPreviousVersion", strSta), "");
            //初始化版本号
            string strVersionID = DbAssist.InsertCommandGetIDEx(strXmlFile, "InsertSignalVersionRecord", strItem, strNode,
                strSta, strUserNum, strBigVersion,
                   strNewVersion,Class1.GetUserInfo().OtherInfo ["systemdeptid"]);
            if (string.IsNullOrEmpty(strVersionID))
                return "";
            // The space ids are joined comma-separated into one argument. When the list is empty,
            // the update of other spaces is skipped.
            List<string> lstSpaceIDsOther = DbAssist.GetDataEx(strXmlFile, "GetExtensionFlowSpaceIds",
                strSta, strItem);
            string strSpaceIDsOther = string.Join(",", lstSpaceIDsOther);
            DbAssist.ExecuteSqlEx(strXmlFile, "InsertSignalVersion", strSta, strVersionID);
            if (strSpaceIDsOther != "")
                DbAssist.ExecuteSqlEx(strXmlFile, "GenerateVersionUpdateOtherSpace", strVersionID,
                    strPreviousVersion, strSpaceIDsOther);
            // Each of the five history file types is renamed from its pending "-1" name to the new
            // version id.
            UpdateTxtVersion(strSta, strVersionID, "Summarize");
            UpdateTxtVersion(strSta, strVersionID, "Remote");
            UpdateTxtVersion(strSta, strVersionID, "CT");
            UpdateTxtVersion(strSta, strVersionID, "GJ");
            UpdateTxtVersion(strSta, strVersionID, "SGZ");
            return strVersionID;
        }

        /// <summary>
        /// For station "S1", type "Remote" and id "42", this moves S1REMOTE_-1.txt to
        /// S1REMOTE_42.txt. A missing source file is skipped. A failed move, such as when the
        /// target already exists, is logged and not rethrown.
        /// </summary>
        public static void UpdateTxtVersion(string strSta,string strVersionID,string strType)
        {
            // Needs a current HTTP request, because the folder is resolved through
            // HttpContext.Current.
            string path = HttpContext.Current.Server.MapPath("~/FileHis/");
            string destHisFile = path + "/" + strSta + strType.ToUpper() + "_" + "-1" + ".txt";
            string destHisFileNew = path + "/" + strSta + strType.ToUpper() + "_" + strVersionID + ".txt";
            if (File.Exists(destHisFile))
            {
                try
                {
                    File.Move(destHisFile, destHisFileNew);
                }
                catch (Exception ex)
                {
                    ExceptHelper.Log(ex);
                }
            }
        }
        /// <summary>
        /// A non-numeric type is returned unchanged. An explicit version is reformatted to one
        /// decimal place, for example "2" becomes "2.0".
        /// </summary>
        public static string GetVersionDesc(string strSta,string strItem,string strNode,string strType,string strVersion)
        {
            int nType = 0;
            if (!int.TryParse(strType, out nType))
                return strType;
            if (!string.IsNullOrEmpty(strVersion))
            {
                return Convert.ToDouble(strVersion).ToString("0.0");
            }
            // Only the first row is used: column 0 is the current big version and column 1 the
            // online flag. With no rows these default to "" and 0.
            List<List<string>> datalist = DbAssist.GetDataListEx(strXmlFile, "GetVersionDesc", strSta, strItem, strNode);
            var bigversion = "";
            int online = 0;
            if (datalist.Count != 0)
            {
                bigversion = datalist[0][0];
                online = Convert.ToInt16(datalist[0][1]);
            }
            var bigversionArr = bigversion.Split('.');
            switch (nType)
            {
                // Type 1 with online 0 bumps the minor part: "" gives "0.1", "3" gives "3.0" and
                // "3.2" gives "3.3". With any other online value, ".1" is appended, so "3.2" gives
                // "3.2.1".
                case 1:
                    if (online == 0)
                    {
                        if (bigversion == "")
                        {
                            return "0.1";
                        }
                        return bigversionArr[0] + "." + (bigversionArr.Length == 1 ? (0) : (Convert.ToInt16(bigversionArr[1]) + 1));
                    }
                    return bigversion + ".1";
                // Type 2 starts the next major version: "" gives "0.0" and "3.2" gives "4.0".
                case 2:
                    return (bigversion == "" ? (0) : (Convert.ToInt16(bigversionArr[0]) + 1)) + ".0";
                case 0:
                    return "";
            }
            // Numeric types other than 0, 1 and 2 are returned unchanged.
            return strType;
        }

        //获取设备最后生效的值
        public static string GetLastVersion(string strItemid, string strStaid)
        {
            // Unlike the other queries here, this one goes through GetSingle without strXmlFile.
            // Station is passed before item, and a null result becomes an empty string.
            string strLastVersion = CommonOpe.ToStr(DbAssist.GetSingle("GetYxLastVersionByItem",
               strStaid, strItemid), "");
            if (string.IsNullOrEmpty(strLastVersion))
                return "";
            return strLastVersion;
        }
        //获取信号表数据
        public List<string[]> GetCardingSignalVersion(string strVersionID)
        {
            long nVersionID;
            // A version id that is not a long yields an empty list without touching the database.
            if (!long.TryParse(strVersionID, out nVersionID))
                return new List<string[]>();
            DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            XmlHelper helper = GetXmlObj();
            string strSql = helper.GetSqlString("GetCardingSignalVersion");
            // The id is placed into the SQL text with string.Format only after it has parsed as a
            // long.
            strSql = string.Format(strSql, nVersionID);
            Dictionary<string, string> dicSugggest = SpaceEdit.GetSuggest();
            // Holds the version's voltage values. Indexes 0, 1 and 2 feed the main-transformer
            // rows below.
            List<string> lstVol = DbAssist.GetDataEx(strXmlFile, "GetstaVolByVer", strVersionID);
            List<string[]> lstdata = new List<string[]>();
            int num = 1;
            using (IDataReader dr = db.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    // Column 2 is a running row number starting at 1, and column 3, the voltage,
                    // is filled after the other columns.
                    string[] lstSignal = new string[24];
                    lstSignal[0] = dr["signalmainid"].ToString();
                    lstSignal[1] = dr["model"].ToString();
                    lstSignal[2] = num.ToString();
                    lstSignal[4] = dr["stname"].ToString();
                    lstSignal[5] = dr["spacenum"].ToString();
                    lstSignal[6] = dr["enddianhao"].ToString();
                    lstSignal[7] = dr["maindianhao"].ToString();
                    lstSignal[8] = dr["maindianhao2"].ToString();
                    lstSignal[9] = dr["signalmain"].ToString();
                    lstSignal[10] = dr["standsignalinfo"].ToString();
                    lstSignal[11] = dr["warnlevel"].ToString();
                    lstSignal[12] = dr["signaltype"].ToString();
                    lstSignal[13] = dr["stanwarnlevel"].ToString();
                    lstSignal[14] = dr["stansignaltype"].ToString();
                    // "1" and "0" become the yes and no labels; any other value leaves the column
                    // empty.
                    lstSignal[15] = dr["guang"].ToString() == "1" ? "是" : dr["guang"].ToString() == "0" ? "否" : "";
                    lstSignal[16] = dr["guangidx"].ToString();
                    lstSignal[17] = dr["delayTime"].ToString();
                    lstSignal[18] = dr["suggestid"].ToString();
                    lstSignal[19] = dr["extendarea"].ToString();
                    lstSignal[20] = dr["devicenumlabel"].ToString();
                    lstSignal[21] = dr["remotecontrol"].ToString();
                    lstSignal[22] = dr["polar"].ToString();
                    lstSignal[23] = dr["remark"].ToString();
                    // Rows for the main transformer body or high-voltage side take lstVol[0], the
                    // medium-voltage side takes lstVol[1] and the low-voltage side takes
                    // lstVol[2]. All other rows use their own volvalue column.
                    if (dr["stname"].ToString() == "主变本体" || dr["stname"].ToString() == "主变高压侧")
                    {
                        lstSignal[3] = lstVol[0];
                            }
                    else if (dr["stname"].ToString() == "主变中压侧")
                    {
                        lstSignal[3] = lstVol[1];
                    }
                    else if (dr["stname"].ToString() == "主变低压侧")
                    {
                        lstSignal[3] = lstVol[2];
                    }
                    else
                    {
                        lstSignal[3] = dr["volvalue"].ToString();
                    }
                    lstdata.Add(lstSignal);
                    num++;
                }
            }
            return lstdata;
        }
    }
}
