/*
 * Imports substation signal point tables (the YX, YC and YK signal lists) from an external EMS
 * system into the local modification system. A call to ImportFromEMS goes to GetDataFromEMS, which
 * picks a branch from the EMS and EMSAccess configuration values. Each branch fills one
 * column-oriented JavaScriptArray per signal type, either from database queries or from a
 * tab-separated file fetched over FTP. The filled arrays then go to ImportData.ImportSignal. Each
 * database branch calls ReadFromEms first, because later calls use the voltage dictionary and the
 * three SQL strings that it caches in fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using DBAdapte;
using Linger.Common;
using AjaxPro;
using GudUsing;

namespace renvoZa
{
    /// <summary>
    /// Holds per-instance state: the voltage map and SQL texts filled by ReadFromEms, plus an
    /// export folder resolved when the instance is built.
    /// </summary>
    internal class ImportEMS
    {
        /// <summary>
        /// Maps EMS voltage-level IDs to local voltage names. It stays null until ReadFromEms runs,
        /// so GetVolNameByEms would throw a NullReferenceException before then.
        /// </summary>
        private Dictionary<string, string> dictEmsVol = null;

        /// <summary>
        /// 主要是把电压等级的配置读取到内存
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="ems"></param>
        public void ReadFromEms(XmlHelper xml, DBAdapter ems)
        {
            // Caches the three signal queries for the configured EMS node of EMS.xml; the
            // GetYxSQL, GetYcSQL and GetYkSQL properties return these values to the import
            // branches.
            strGetYxSignalSQL = xml.GetSqlString(CommonOpe.GetConfig("EMS") + "/GetYXByStationNoGj");
            strGetYcSignalSQL = xml.GetSqlString(CommonOpe.GetConfig("EMS") + "/GetYCByStationNoGj");
            strGetYkSignalSQL = xml.GetSqlString(CommonOpe.GetConfig("EMS") + "/GetYKByStationNoGj");

            // Builds a new dictionary and swaps it in only after the reader is drained, so a
            // failing query leaves the previous map in place. When an ID repeats, the last row
            // read wins.
            using (IDataReader dr = ems.ExecuteReader(xml.GetSqlString(CommonOpe.GetConfig("EMS") + "/GetAllVoltage")))
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                while (dr.Read())
                {
                    dic[dr[0].ToString()] = dr[1].ToString();
                }
                dictEmsVol = dic;
            }
        }

        /// <summary>
        /// 通过EMS的电压等级ID 获取本地的电压等级名字
        /// </summary>
        /// <param name="emsid"></param>
        /// <returns></returns>
        public string GetVolNameByEms(string emsid)
        {
            // An unknown ID yields an empty string rather than an exception. For example, ID "5"
            // mapped to "220" returns "220kV".
            if (dictEmsVol.ContainsKey(emsid))
                return dictEmsVol[emsid] + "kV";
            else
                return "";
        }

        /// <summary>
        /// Resolved in the field initializer, so the class can only be constructed while
        /// HttpContext.Current is set, that is, inside a web request.
        /// </summary>
        private string strFilePath = HttpContext.Current.Server.MapPath("~/ExportEFile");

        /// <summary>
        /// Empty until ReadFromEms assigns it, as are the YC and YK query fields below.
        /// </summary>
        private string strGetYxSignalSQL = string.Empty;
        public string GetYxSQL
        {
            get { return strGetYxSignalSQL; }
        }

        private string strGetYcSignalSQL = string.Empty;
        public string GetYcSQL
        {
            get { return strGetYcSignalSQL; }
        }

        private string strGetYkSignalSQL = string.Empty;
        public string GetYkSQL
        {
            get { return strGetYkSignalSQL; }
        }

        /// <summary>
        /// 从EMS管理库导点表数据
        /// </summary>
        /// <param name="strSta">指定EMSSTA表STAID</param>
        /// <param name="strEmsStaId">EMS系统STAID</param>
        /// <returns></returns>
        public bool ImportFromEMS(string strSta, string strEmsStaId, string strUserNum, string strVersion, string strDelete, string strSkipSpace,
                                    string strAppend, List<string> arrType, string strCompareType)
        {
            // The audit entry is written before the arguments are checked, so even a call rejected
            // for empty IDs is logged.
            DbAssist.AddAuditLog(AuditLogType.Modify, string.Format("【在运站梳理点表导入(EMS)】变电站id：{0}", strSta));
            if (string.IsNullOrEmpty(strSta) || string.IsNullOrEmpty(strEmsStaId))
                return false;

            // These start empty; a branch that does not assign one of them, or a configuration
            // value no branch matches, leaves it empty when it reaches ImportSignal.
            JavaScriptArray lstYX = new JavaScriptArray();
            JavaScriptArray lstYC = new JavaScriptArray();
            JavaScriptArray lstYK = new JavaScriptArray();
            JavaScriptArray lstYT = new JavaScriptArray();

            // Runs outside the try block, so any error while reading from the EMS reaches the
            // caller instead of being logged and turned into false.
            GetDataFromEMS(strEmsStaId, ref lstYX, ref lstYK, ref lstYC, ref lstYT, arrType);

            // The flag strings count as true only when they are exactly "1".
            try
            {
                ImportData.ImportSignal(strSta, lstYX, lstYK, lstYC, lstYT, strVersion, strDelete == "1", strSkipSpace == "1", strAppend == "1", arrType, strCompareType);
                return true;
            }
            catch (Exception ex)
            {
                Log.Add("出错信息：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 从各个EMS取各个类型的点表数据
        /// </summary>
        /// <param name="lstYX">返回YX数据集合</param>
        /// <param name="lstYK">返回YK数据集合</param>
        /// <param name="lstYC">返回YC数据集合</param>
        /// <param name="lstYT">返回YT数据集合</param>
        public void GetDataFromEMS(string strEmsStaId,
                                    ref JavaScriptArray arrYX, ref JavaScriptArray arrYK, ref JavaScriptArray arrYC, ref JavaScriptArray arrYT, List<string> arrType)
        {
            // arrType holds three flags, at positions 0, 1 and 2, for YX, YC and YK. Branches that
            // read it throw if the list has fewer than three entries. The first branch ignores
            // arrType and always loads all three types.
            string strEMS = CommonOpe.GetConfig("EMS");
            switch (strEMS)
            {
                case "Open3000":
                    Open3000Import(strEmsStaId, ref arrYX, ref arrYK, ref arrYC);
                    break;
                case "D5000":
                    // A second setting chooses between reading the EMS database and downloading
                    // files over FTP. Any other value leaves every array untouched.
                    string strEMSAccess = CommonOpe.GetConfig("EMSAccess");
                    switch (strEMSAccess)
                    {
                        case "Database":
                            D5000ImportByDatabase(strEmsStaId, ref arrYX, ref arrYC, ref arrYK, ref arrYT, arrType);
                            break;
                        case "Ftp":
                            D5000ImportByFtp(strEmsStaId, ref arrYX, ref arrYC, ref arrYK, ref arrYT);
                            break;
                    }
                    break;
                case "IES600":
                    IES600Import(strEmsStaId, ref arrYX, ref arrYK, ref arrYC, arrType);
                    break;
                case "D5000NR":
                    NRD5000ImportByDatabase(strEmsStaId, ref arrYX, ref arrYC, ref arrYK, ref arrYT, arrType);
                    break;
                   
            }
        }
         /// <summary>
        /// 将 JavaScriptArray 行存储存储切换为 列存储
        /// </summary>
        /// <param name="lstData"></param>
        /// <returns></returns>
        public JavaScriptArray ChangeRowToCol(JavaScriptArray lstData, int nColCount)
        {
            // Turns a list of rows into a list of nColCount column lists. For example, rows
            // [[a,b],[c,d]] with nColCount 2 become [[a,c],[b,d]]. An empty input still gives
            // nColCount empty columns.
            JavaScriptArray lstArrayList = new JavaScriptArray();
            for (int i = 0; i < nColCount; i++)
                lstArrayList.Add(new JavaScriptArray());

            // Each row must have at least nColCount cells, or the indexer throws. Extra cells
            // beyond nColCount are dropped.
            for (int i = 0; i < lstData.Count; i++)
            {
                for (int j = 0; j < nColCount; j++)
                    (lstArrayList[j] as JavaScriptArray).Add((lstData[i] as JavaScriptArray)[j]);
            }
            return lstArrayList;
        }
        /// <summary>
        /// 查询EMS管理库里的信号数据，返回SQL结果集
        /// </summary>
        /// <param name="ems"></param>
        /// <param name="strGetSignalSQL"></param>
        /// <param name="volField"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        private JavaScriptArray GetSignalResult(DBAdapter ems, string strGetSignalSQL, string volField, string[] fields)
        {
            // Every row starts with the translated voltage name, followed by one cell per entry in
            // fields, so a row has fields.Length + 1 cells. An empty field name produces an empty
            // placeholder cell at that position.
            JavaScriptArray lstData = new JavaScriptArray();
            using (IDataReader dr = ems.ExecuteReader(strGetSignalSQL))
            {
                while (dr.Read())
                {
                    JavaScriptArray arr = new JavaScriptArray();
                    //将电压等级ID由EMS转到修改站系统
                    arr.Add(GetVolNameByEms(dr[volField].ToString()));

                    foreach (string f in fields)
                        if (string.IsNullOrEmpty(f))
                            arr.Add("");
                        else
                            arr.Add(dr[f].ToString());

                    lstData.Add(arr);
                }
            }
            return lstData;
        }

        /// <summary>
        /// Differs from GetSignalResult in two ways: the raw voltage column value is kept
        /// untranslated, and rows are skipped when that value is empty or "_".
        /// </summary>
        private JavaScriptArray GetIES600SSignalResult(DBAdapter ems, string strGetSignalSQL, string volField, string[] fields)
        {
            JavaScriptArray lstData = new JavaScriptArray();
            using (IDataReader dr = ems.ExecuteReader(strGetSignalSQL))
            {
                while (dr.Read())
                {
                    JavaScriptArray arr = new JavaScriptArray();
                    //将电压等级ID由EMS转到修改站系统
                    arr.Add(dr[volField].ToString());

                    // The voltage cell is already added at this point, but the row is discarded
                    // before it reaches lstData, so skipped rows leave no trace.
                    if (dr[volField].ToString() == "" || dr[volField].ToString() == "_")
                        continue;

                    foreach (string f in fields)
                        if (string.IsNullOrEmpty(f))
                            arr.Add("");
                        else
                            arr.Add(dr[f].ToString());

                    lstData.Add(arr);
                }
            }
            return lstData;
        }

        /// <summary>
        /// 获取信号数据集合
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="ems"></param>
        /// <param name="strGetSignalSQL"></param>
        /// <param name="volField"></param>
        /// <param name="fields"></param>
        public void GetSignal(ref JavaScriptArray arr, DBAdapter ems, string strGetSignalSQL, string volField, string[] fields)
        {
            // The column count is fields.Length + 1 because GetSignalResult puts the voltage cell
            // in front of the named fields.
            JavaScriptArray lstData = GetSignalResult(ems, strGetSignalSQL, volField, fields);
            arr = ChangeRowToCol(lstData, fields.Length + 1);
        }

        public void GetIES600Signal(ref JavaScriptArray arr, DBAdapter ems, string strGetSignalSQL, string volField, string[] fields)
        {
            JavaScriptArray lstData = GetIES600SSignalResult(ems, strGetSignalSQL, volField, fields);
            arr = ChangeRowToCol(lstData, fields.Length + 1);
        }

        /// <summary>
        /// Open3000 数据导入
        /// </summary>
        /// <param name="staid"></param>
        /// <param name="arrYX"></param>
        /// <param name="arrYK"></param>
        /// <param name="arrYC"></param>
        public void Open3000Import(string staid, ref JavaScriptArray arrYX, ref JavaScriptArray arrYK, ref JavaScriptArray arrYC)
        {
            // Connects to the EMS adapter and loads EMS.xml, then fills the cached SQL and voltage
            // map before querying.
            DBAdapter ems = YshGrid.GetCurrDBManager().GetDBAdapter("EMS");
            XmlHelper xml = new XmlHelper("EMS.xml");

            ReadFromEms(xml, ems);

            // Each array lists the target columns in order. Empty strings become blank columns,
            // and a repeated source field fills several target columns with the same value. The
            // station ID is bound into the cached SQL through GetSQL.
            GetSignal(ref arrYX, ems, ems.GetSQL(GetYxSQL, staid), "VLTY_ID", new string[] { "", "BAY_NAME", "", "", "RLY_NAME", "RLY_NAME", "RLY_NAME", "DOT_NO", "WARNLEVEL", "", "RLY_ID" });
            GetSignal(ref arrYC, ems, ems.GetSQL(GetYcSQL, staid), "VLTY_ID", new string[] { "", "BAY_NAME", "", "", "BRK_NAME", "", "", "DOT_NO" });
            GetSignal(ref arrYK, ems, ems.GetSQL(GetYkSQL, staid), "VLTY_ID", new string[] { "", "BAY_NAME", "", "", "RLY_NAME", "RLY_NAME", "YK_NO" });
        }
        /// <summary>
        /// IES 600 数据库导入
        /// </summary>
        public void IES600Import(string staid, ref JavaScriptArray arrYX, ref JavaScriptArray arrYK, ref JavaScriptArray arrYC, List<string> arrType)
        {
            DBAdapter ems = YshGrid.GetCurrDBManager().GetDBAdapter("EMS");
            XmlHelper xml = new XmlHelper("EMS.xml");
            ReadFromEms(xml, ems);
            // A type is queried only when its arrType flag is "1". Otherwise its ref array keeps
            // whatever the caller passed in.
            if (arrType[0] == "1") GetIES600Signal(ref arrYX, ems, ems.GetSQL(GetYxSQL, staid), "VOLTAGE", new string[] { "", "BAYNAME", "", "", "YXNAME", "YXNAME", "YXNAME", "YXPOINT", "ALARMLEVEL", "ALARMINDICATOR", "" });
            if (arrType[1] == "1") GetIES600Signal(ref arrYC, ems, ems.GetSQL(GetYcSQL, staid), "VOLTAGE", new string[] { "", "BAYNAME", "", "", "YCNAME", "", "", "YCPOINT" });
            if (arrType[2] == "1") GetIES600Signal(ref arrYK, ems, ems.GetSQL(GetYkSQL, staid), "VOLTAGE", new string[] { "", "BAYNAME", "", "", "YKSUBNAME", "YKSUBNAME", "YKPOINT" });
        }

        public void D5000ImportByDatabase(string staid, ref JavaScriptArray arrYX, ref JavaScriptArray arrYC, ref JavaScriptArray arrYK, ref JavaScriptArray arrYT, List<string> arrType)
        {
            DBAdapter ems = YshGrid.GetCurrDBManager().GetDBAdapter("EMS");
            XmlHelper xml = new XmlHelper("EMS.xml");
            ReadFromEms(xml, ems);

            D5000Table dtt = new D5000Table();
            // Maps EMS bay/table IDs to physical table names. GetD5000Signal uses it to find the
            // table that holds each point.
            Dictionary<string, string> dicTableConfig = dtt.dic;

            // This call passes an empty warn-level query, so no warn-level lookup runs. WARNLEVEL
            // and the other columns come straight from the per-table query.
            if (arrType[0] == "1") GetD5000Signal("YX", dicTableConfig, staid, ref arrYX, ems, @"D5000/GetYXIDByStation", GetYxSQL, @"D5000/GetYXIndexNo", "", "BV_ID", "BAY_ID", "DEVTYPE", "FLAGS", new string[] { "", "BAY_NAME", "", "", "NAME", "NAME", "NAME", "INDEX_NO", "WARNLEVEL", "GUANG", "PNT_ID" });
            if (arrType[1] == "1") GetD5000Signal("YC", dicTableConfig, staid, ref arrYC, ems, @"D5000/GetYCIDByStation", GetYcSQL, @"D5000/GetYCIndexNo", "", "BV_ID", "BAY_ID", "", "", new string[] { "", "BAY_NAME", "", "", "NAME", "", "", "INDEX_NO" });

            //  为兼容原有方法
            if (arrType[2] == "1") arrYK = ChangeRowToCol(new JavaScriptArray(), 7);
        }
        /// <summary>
        /// D5000NR数据导入
        /// </summary>
        public void NRD5000ImportByDatabase(string staid, ref JavaScriptArray arrYX, ref JavaScriptArray arrYC, ref JavaScriptArray arrYK, ref JavaScriptArray arrYT, List<string> arrType)
        {
            DBAdapter ems = YshGrid.GetCurrDBManager().GetDBAdapter("EMS");
            XmlHelper xml = new XmlHelper("EMS.xml");
            ReadFromEms(xml, ems);

            D5000Table dtt = new D5000Table();
            Dictionary<string, string> dicTableConfig = dtt.dic;

            if (arrType[0] == "1")
            {
                // After this call, column 9 of arrYX is WARNLEVEL: the voltage column is 0, and
                // WARNLEVEL is at index 8 in the field list, which becomes 9 after the +1 offset.
                GetD5000Signal("YX", dicTableConfig, staid, ref arrYX, ems, @"D5000NR/GetYXIDByStation", GetYxSQL, @"D5000NR/GetYXIndexNo", @"D5000NR/GetYXWarnLevel", "BV_ID", "BAY_ID", "DEVTYPE", "FLAGS", new string[] { "", "BAY_NAME", "", "", "NAME", "NAME", "NAME", "INDEX_NO", "WARNLEVEL", "GUANG", "PNT_ID" });

                // Loads a mapping from EMS warn-level codes to local warn levels from the main
                // database. Dictionary.Add throws if the query returns a duplicate code.
                Dictionary<string, string> dicWarnLevel = new Dictionary<string, string> { };
                List<List<string>> lslstWarn = DbAssist.GetDataListEx(DbConnect.ConnMain, "EMS.xml", "D5000NR/GetWarnLevelRelateion");
                lslstWarn.ForEach(arrWarnLevel => dicWarnLevel.Add(arrWarnLevel[0], arrWarnLevel[1]));

                // Rewrites the WARNLEVEL column in place. Any code missing from the mapping
                // becomes an empty string, so unmapped levels are blanked rather than kept.
                System.Collections.IList warnLevelList = (arrYX[9] as System.Collections.IList);
                for(int i=0; i< warnLevelList.Count; i++)
                {
                    warnLevelList[i] = !dicWarnLevel.ContainsKey(CommonOpe.ToStr(warnLevelList[i], "")) ? "" : dicWarnLevel[CommonOpe.ToStr(warnLevelList[i], "")];
                }
            }

            // YC and YK get no remapping step like YX; their WARNLEVEL is not in the field list,
            // so the warn-level query inside GetD5000Signal is skipped.
            if (arrType[1] == "1") GetD5000Signal("YC", dicTableConfig, staid, ref arrYC, ems, @"D5000NR/GetYCIDByStation", GetYcSQL, @"D5000NR/GetYCIndexNo", @"D5000NR/GetYCWarnLevel", "BV_ID", "BAY_ID", "", "", new string[] { "", "BAY_NAME", "", "", "NAME", "", "", "INDEX_NO" });
            if (arrType[2] == "1") GetD5000Signal("YK", dicTableConfig, staid, ref arrYK, ems, @"D5000NR/GetYKIDByStation", GetYkSQL, @"D5000NR/GetYKIndexNo", @"D5000NR/GetYKWarnLevel", "BV_ID", "BAY_ID", "", "", new string[] { "", "BAY_NAME", "", "", "NAME", "NAME", "INDEX_NO" });
        }


        /// <summary>
        /// 获取D5000系统数据
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="fields"></param>
        public void GetD5000Signal(string strType, Dictionary<string, string> dicTableConfig, string staid, ref JavaScriptArray arr, DBAdapter ems, string strGetIDSQL, string strGetSignalSQL, string strGetIndexNoSQL, string strGetWarnLevelSQL, string volField, string spaceField, string warnField, string guangField, string[] fields)
        {
            //列表添加ID列
            List<string> lstFields = fields.ToList(); lstFields.Add("ID"); fields = lstFields.ToArray();

            //获取EMS ID列表
            List<List<string>> lstEMSID = DbAssist.GetDataListEx(DbConnect.EMS, "EMS.xml", strGetIDSQL, staid);

            // Three maps link the results. dicTables groups point IDs by bay/table ID. dicIDTable
            // maps each raw EMS ID to a "bay@#$point" key. dicResult maps that same key to the row
            // fetched from the bay's table.
            JavaScriptArray lstResult = new JavaScriptArray();
            Dictionary<string, List<string>> dicTables = new Dictionary<string, List<string>>();
            Dictionary<string, string> dicIDTable = new Dictionary<string, string>();

            //EMSID分表个数字典 用于分表SQL查询
            Dictionary<string, JavaScriptArray> dicResult = new Dictionary<string, JavaScriptArray>();
            // Dictionary.Add throws ArgumentException if the ID query returns the same EMS ID
            // twice.
            foreach (List<string> lstEMSIDItem in lstEMSID)
            {
                string strEMSID = lstEMSIDItem[0];
                // Splits the 64-bit ID into the table/bay number and the point ID used inside that
                // table, as ParseData shows.
                string[] strEMSData = ParseData(strEMSID);
                string strEMSBayId = strEMSData[0];
                string strPointId = strEMSData[1];

                if (!dicTables.ContainsKey(strEMSBayId))
                    dicTables.Add(strEMSBayId, new List<string>());
                dicTables[strEMSBayId].Add(strPointId);
                dicIDTable.Add(strEMSID, strEMSBayId + "@#$" + strPointId);
            }

            Dictionary<string, string> dicIndexNo = new Dictionary<string, string>();
            // Index numbers are fetched in one query for all station IDs, passed as a comma-joined
            // list. They are used only when INDEX_NO is a requested field.
            if (!string.IsNullOrEmpty(strGetIndexNoSQL) && (lstFields.Contains("INDEX_NO")))
            {
                List<List<string>> lstEMSIndexNo = DbAssist.GetDataListEx(DbConnect.EMS, "EMS.xml", strGetIndexNoSQL, staid, string.Join(",", dicIDTable.Keys.ToArray()));
                lstEMSIndexNo.ForEach(arrIndexNo => { dicIndexNo.Add(arrIndexNo[0], arrIndexNo[1]); });
            }

            Dictionary<string, string> dicWarnLevel = new Dictionary<string, string>();
            // Warn levels use the same batched lookup. An empty query name, as the non-NR branch
            // passes, leaves dicWarnLevel empty.
            if (!string.IsNullOrEmpty(strGetWarnLevelSQL) && (lstFields.Contains("WARNLEVEL")))
            {
                List<List<string>> lstEMSWarnLevel = DbAssist.GetDataListEx(DbConnect.EMS, "EMS.xml", strGetWarnLevelSQL, staid, string.Join(",", dicIDTable.Keys.ToArray()));
                lstEMSWarnLevel.ForEach(arrWarnLevel => { dicWarnLevel.Add(arrWarnLevel[0], arrWarnLevel[1]); });
            }
            
            foreach (KeyValuePair<string, List<string>> item in dicTables)
            {
                string strEMSBayId = item.Key;

                // The Dictionary indexer throws KeyNotFoundException if a bay ID from the EMS has
                // no entry in the table configuration.
                string strTable = dicTableConfig[strEMSBayId];

                string strVolField = volField;
                string strSpaceField = spaceField;
                string strWarnField = warnField;
                string strGuangField = guangField;

                //获取并判断字段是否存在用于获取数据
                List<string> lsField = new List<string>();
                // Reads the column list of this table so that optional columns can be replaced
                // before the query is built. The table name is passed between two quote arguments.
                List<List<string>> lsInfo = DbAssist.GetDataListEx(DbConnect.EMS, "EMS.xml", CommonOpe.GetConfig("EMS") + "/GetFiledByTable", "'", strTable, "'");
                lsInfo.ForEach(arrInfo => lsField.Add(arrInfo[0]));
                // A column the table lacks is passed to the SQL as the literal '' so the query
                // still returns an empty value in its place.
                if (!lsField.Contains(volField))
                    strVolField = "''";
                if (!lsField.Contains(spaceField))
                    strSpaceField = "''";
                if (!lsField.Contains(warnField))
                    strWarnField = "''";
                if (!lsField.Contains(guangField))
                    strGuangField = "''";

                List<string> lstPointId = item.Value;
                // One query per table, restricted to that table's point IDs joined with commas.
                // Because ID was appended to fields, each row's last cell is the point ID.
                JavaScriptArray lstInfo = GetSignalResult(ems, ems.GetSQL(strGetSignalSQL, strTable,
                                            string.Join(",", lstPointId), strVolField, strSpaceField, strWarnField, strGuangField), volField, fields);

                // Removes the trailing ID cell from each row and stores the row under "bay@#$ID".
                // This must match the dicIDTable value built from ParseData, or the row is never
                // found later.
                for (int j = 0; j < lstInfo.Count; j++)
                {
                    JavaScriptArray arrInfo = lstInfo[j] as JavaScriptArray;
                    // Dictionary.Add below throws if one table returns the same point ID twice.
                    string strID = (arrInfo)[(arrInfo).Count - 1].ToString();
                    (arrInfo).RemoveAt((arrInfo).Count - 1);
                    dicResult.Add(strEMSBayId + "@#$" + strID, arrInfo);
                }
            }

            //移除ID列
            lstFields.Remove("ID"); fields = lstFields.ToArray();
            // Rebuilds the result in the order of the original ID list, not in table order, so
            // output rows follow the ID query's order.
            foreach (List<string> lst in lstEMSID)
            {
                string strEMSID = lst[0];
                JavaScriptArray arrEMS = new JavaScriptArray();
                if (dicIDTable.ContainsKey(strEMSID) && dicResult.ContainsKey(dicIDTable[strEMSID]))
                    arrEMS.AddRange(dicResult[dicIDTable[strEMSID]]);
                else
                    continue;   // no record of this point in its table: nothing to import

                // Positions are offset by one because column 0 holds the voltage. PNT_ID is
                // replaced with the raw 64-bit EMS ID instead of the per-table point ID.
                if (lstFields.Contains("PNT_ID"))
                {
                    (arrEMS)[lstFields.IndexOf("PNT_ID") + 1] = strEMSID;
                }
                if (lstFields.Contains("INDEX_NO") && dicIndexNo.ContainsKey(strEMSID))
                {
                    (arrEMS)[lstFields.IndexOf("INDEX_NO") + 1] = dicIndexNo[strEMSID];
                }
                if (lstFields.Contains("WARNLEVEL") && dicWarnLevel.ContainsKey(strEMSID))
                {
                    (arrEMS)[lstFields.IndexOf("WARNLEVEL") + 1] = dicWarnLevel[strEMSID];
                }
                lstResult.Add(arrEMS);
            }
            // The column count uses fields after ID was removed, plus the voltage column.
            arr = ChangeRowToCol(lstResult, fields.Length + 1);
        }

        /// <summary>
        /// 解析tb_eqp_pnt表ID字段为eqp_id和pnt_id
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        private string[] ParseData(string strID)
        {
            // Takes the low 32 bits. Values above int.MaxValue make Convert.ToInt32 throw
            // OverflowException, and a non-numeric ID makes Convert.ToInt64 throw FormatException.
            int nPntID = Convert.ToInt32(Convert.ToInt64(strID) & 0xFFFFFFFF);
            // Takes the top 16 bits as the bay/table number.
            Int16 nEmsBayId = Convert.ToInt16(Convert.ToInt64(strID) >> 48);
            // Rebuilds an ID from the top 16 and low 32 bits, clearing bits 32 to 47. For example,
            // "281474976710661" (1<<48 plus 5) yields {"1", "281474976710661"}. If any middle bits
            // were set, the point ID differs from the input.
            Int64 nPointID = Convert.ToInt64(nPntID) | (Convert.ToInt64(nEmsBayId) << 48);
            
            return new string[] { nEmsBayId.ToString(), nPointID.ToString() };
        }

        /// <summary>
        /// 从D5000系统通过ftp方式获取文件数据
        /// </summary>
        /// <param name="strType"></param>
        /// <param name="arr"></param>
        /// <param name="fields"></param>
        /// <param name="iMaxColumn"></param>
        public void D5000ImportByFtp(string staid, ref JavaScriptArray arrYX, ref JavaScriptArray arrYC, ref JavaScriptArray arrYK, ref JavaScriptArray arrYT)
        {
            // Each int array maps output columns to tab-separated column indexes in the file, with
            // -1 meaning a blank column. The last argument is the minimum number of columns a line
            // needs. No voltage column is prepended on this path.
            GetD5000Signal(staid, "_point_", ref arrYX, new int[] { 2, -1, 3, -1, -1, 6, 6, 6, 7, 8 }, 9);
            GetD5000Signal(staid, "_analog_", ref arrYC, new int[] { 2, -1, 3, -1, -1, 4, -1, -1, 5, -1 }, 6);
            GetD5000Signal(staid, "_send_dc_", ref arrYK, new int[] { 2, -1, 3, -1, -1, 4, 4, 5, -1 }, 6);
        }

        /// <summary>
        /// 从D5000系统通过ftp方式获取文件数据
        /// </summary>
        /// <param name="strType"></param>
        /// <param name="arr"></param>
        /// <param name="fields"></param>
        /// <param name="iMaxColumn"></param>
        public void GetD5000Signal(string staid, string strType, ref JavaScriptArray arr, int[] fields, int iMaxColumn)
        {
            // Finds the newest matching file name, downloads it into the export folder, then
            // parses the local copy. An empty name from GetFileName is still passed on.
            string strFileName = GetFileName(staid, strType);
            System.Net.FtpWebRequest request = EmsData.ConnectFtp(strFileName);
            CommonOpe.DownLoadFtp(strFilePath, request, strFileName);

            GetFileInfo(strFilePath, strFileName, ref arr, fields, iMaxColumn);
        }

        /// <summary>
        /// 获取FTP文件名
        /// </summary>
        /// <param name="strType"></param>
        /// <returns></returns>
        public string GetFileName(string staid, string strType)
        {
            // Stays empty when no listed file matches, and is otherwise replaced by each newer
            // candidate in turn.
            string strResult = "";
            string[] strFileName = EmsData.GetFileList();
            foreach (string strName in strFileName)
            {
                // The current best name is passed in so JudgeGetFile can compare dates. The first
                // match is taken without any comparison.
                if (JudgeGetFile(staid, strName, strType, strResult))
                    strResult = strName;
            }
            return strResult;
        }

        private bool JudgeGetFile(string staid, string strFile, string strType, string strTypeFile)
        {
            // Expects names shaped as staid + type + yyyyMMdd + ".txt". A matching name whose
            // remainder is not an exact date makes ParseExact throw. Only a strictly later date
            // replaces the current best file.
            return (strFile.Contains(staid + strType) && ((string.IsNullOrEmpty(strTypeFile)) ||
                (DateTime.ParseExact(strFile.Replace(staid + strType, "").Replace(".txt", ""), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) >
                DateTime.ParseExact(strTypeFile.Replace(staid + strType, "").Replace(".txt", ""), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture))));
        }

        /// <summary>
        /// 读取FTP文件类容
        /// </summary>
        /// <param name="strFileName">文件名</param>
        /// <param name="arr">数据类容</param>
        /// <param name="fields">需要的字段</param>
        /// <param name="iMaxColumn">最大字段数</param>
        public void GetFileInfo(string strFilePath, string strFileName, ref JavaScriptArray arr, int[] fields, int iMaxColumn)
        {
            string line = string.Empty;
            int i = 0;
            JavaScriptArray lst = new JavaScriptArray();
            // Reads the file with the system default encoding.
            using (System.IO.StreamReader sr = new System.IO.StreamReader(strFilePath + "//" + strFileName, System.Text.Encoding.Default))
            {
                while ((line = sr.ReadLine()) != null)
                {
                    i++;
                    // The first line is a header and is always skipped.
                    if (i == 1)
                        continue;
                    string[] str = line.Split('\t');
                    // Lines with fewer tab-separated columns than iMaxColumn are dropped silently,
                    // so no index in fields is read past the end of a long enough line.
                    if (str.Length < iMaxColumn)
                    {
                        continue;
                    }

                    JavaScriptArray arrLine = new JavaScriptArray();
                    foreach (int f in fields)
                    {
                        // A -1 index gives a blank cell. A literal NULL in any letter case also
                        // becomes blank.
                        if (f == -1)
                            arrLine.Add("");
                        else
                            arrLine.Add(str[f].ToUpper() == "NULL" ? "" : str[f]);
                    }

                    lst.Add(arrLine);
                }
            }
            // Unlike the database paths, the column count here is exactly fields.Length, because
            // no voltage column was added.
            arr = ChangeRowToCol(lst, fields.Length);
        }


    }
}
