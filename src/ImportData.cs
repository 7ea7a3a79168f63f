/*
 * Imports a station's point table (YX, YC, YK and YT rows) from an uploaded .xls file into the
 * database, and separately updates a station's attributes. ImportExcelFile reads the upload
 * against a template workbook, packs the named columns into four position-ordered arrays and
 * passes them through UseCellCopyCell to ImportSignal. ImportSignal first clears or reconciles
 * existing signals according to its flags, then calls ImportYX/YC/YK/YT, each of which funnels
 * into ImportCommon. ImportCommon resolves every row to a bay (Space) through SpaceList, creating
 * bays and devices on demand, and batch-inserts rows with SQL looked up by node name in
 * ImportStation.xml. The static Space.Data must be set before Space or SpaceList run, and
 * SignalImport subclasses convert cell text by column index, so array positions must match the
 * YxCol and YcCol enums.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DBAdapte;
using GudUsing.Fill;
using Linger.Common;
using AjaxPro;
using System.Text.RegularExpressions;
using System.Data;
using renvoZa.YaoXin;

namespace renvoZa
{
    /// <summary>
    /// 在运站数据导入
    /// </summary>
    class ImportData
    {
        /// <summary>
        /// XML file name used by every DbAssist call and XmlHelper in this class; the string node
        /// names such as "UpdateStation" or "InsertImportYX" are looked up in it, so renaming a
        /// node there requires changing the literal here.
        /// </summary>
        public const string IMPORTXML = "ImportStation.xml";
        /// <summary>
        /// Builds a fresh XmlHelper on each call; ImportCommon and the non-append delete path use
        /// it to fetch raw SQL text that a DBAdapter then fills with parameters.
        /// </summary>
        public static XmlHelper GetXmlObj()
        {
            return new XmlHelper(IMPORTXML);
        }
        /// <summary>
        /// 有站
        /// </summary>
        /// <returns></returns>
        public string HaveStation(string strStationID, string strAtt, string strVol1, string strLine1, string strAttVol1, string strVol2, string strLine2, string strAttVol2, string strVol3, string strLine3, string strAttVol3, string strVol4, string strLine4, string strAttVol4, string strTouyun)
        {
            // HaveStation writes the passed voltage, line and attribute values in their argument
            // order as parameters of UpdateStation, with the constant "1000" appended as the last
            // parameter; the order here must match the placeholders in that XML node.
            DbAssist.ExecuteSqlEx(IMPORTXML, "UpdateStation", new object[]{strStationID, strAtt,
                strVol1, strLine1, strAttVol1, strVol2, strLine2, strAttVol2, strVol3, strLine3, strAttVol3, strVol4, strLine4, strAttVol4, "1000"});

            // The run date is only written when strTouyun has text, so an empty value leaves the
            // stored date unchanged rather than blanking it.
            if (!string.IsNullOrEmpty(strTouyun))
            {
                DbAssist.ExecuteSqlEx(IMPORTXML, "UpdateStationRunDate", new object[] { strStationID, strTouyun});
            }

            // When GetStationStandSignal gives back a value that CommonOpe.ToStr turns into an
            // empty string, the station has no standard signal yet and CStation.MakeStandardSignal
            // generates it; otherwise this step is skipped, so repeated calls do not regenerate
            // it.
            if (String.IsNullOrEmpty(CommonOpe.ToStr(DbAssist.GetSingleEx(IMPORTXML, "GetStationStandSignal", new object[] { strStationID }), "")))
            {
                YaoXin.CStation ObjStation = new YaoXin.CStation(strStationID);
                ObjStation.MakeStandardSignal();
            }
            // Returns the same station id it was given, after all updates have run.
            return strStationID;
        }

        /// <summary>
        /// 读取上传的xls文件并导入点表
        /// </summary>
        public void ImportExcelFile(String strFileName, string strSta, string strUserNum, string strVersion, string strDelete, String strSkipSpace, string strAppend
            , List<string> arrType, string strCompareType)
        {
            // Each array holds one entry per sheet column for one signal kind; entries are
            // themselves column arrays indexed by row, so arrYX[8][3] is the point number of the
            // fourth YX row.
            AjaxPro.JavaScriptArray arrYX = new AjaxPro.JavaScriptArray();
            AjaxPro.JavaScriptArray arrYC = new AjaxPro.JavaScriptArray();
            AjaxPro.JavaScriptArray arrYK = new AjaxPro.JavaScriptArray();
            AjaxPro.JavaScriptArray arrYT = new AjaxPro.JavaScriptArray();
            string strBaseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            // The template workbook from conn/cllfile/ImportData.xls describes where the named
            // columns sit; it is opened read-only and shared so concurrent imports can read it.
            using (FileStream fsTemplate = System.IO.File.Open(Path.Combine(strBaseDirectory, "conn/cllfile/ImportData.xls"), FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                NPOI.HSSF.UserModel.HSSFWorkbook templateWorkbook = new NPOI.HSSF.UserModel.HSSFWorkbook(fsTemplate);

                string strUploadDirectory = Path.GetFullPath(Path.Combine(strBaseDirectory, "UploadFiles"));
                string strUploadPath = Path.GetFullPath(Path.Combine(strUploadDirectory, strFileName));
                // Full paths are compared so that a strFileName resolving outside UploadFiles, for
                // example "..\x.xls", throws before the file is opened; the appended separator
                // stops a sibling folder like "UploadFiles2" from passing the prefix test.
                if (!strUploadPath.StartsWith(strUploadDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                    throw new Exception("上传文件路径不正确！");

                using (FileStream fs = System.IO.File.Open(strUploadPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook(fs);

                    GudUsing.Fill.ExcelImporter importer = new GudUsing.Fill.ExcelImporter();
                    // Import returns a map from column keys such as "yx_vol" to that column's cell
                    // values, read from the upload using the template.
                    Dictionary<string, JsObject<string>> dics = importer.Import(templateWorkbook, workbook);

                    // An empty map returns here, before UseCellCopyCell, so nothing in the
                    // database is touched. Otherwise the position of each Add below, not the key,
                    // fixes the meaning of a column for all later code: for YX, index 7 is the
                    // main signal, 8 the point number and 10 the yes/no column converted by
                    // YxImport.
                    if (dics.Count < 1) return;


                    // 加载YX数据
                    arrYX.Add(dics["yx_vol"]);
                    arrYX.Add(dics["yx_spacetype"]);
                    arrYX.Add(dics["yx_spacename"]);
                    arrYX.Add(dics["yx_devicetype"]);
                    arrYX.Add(dics["yx_cimspaceid"]);
                    arrYX.Add(dics["yx_devicesignal"]);
                    arrYX.Add(dics["yx_signalend"]);
                    arrYX.Add(dics["yx_signalmain"]);
                    arrYX.Add(dics["yx_num"]);
                    arrYX.Add(dics["yx_warnlevel"]);
                    arrYX.Add(dics["yx_guang"]);
                    // The null keeps slot 11 empty so that yx_d5000 lands at 12 and yx_signaltype
                    // at 17, matching the YxCol values that YxImport.Convert switches on;
                    // GetArrayString returns "" for a null column.
                    arrYX.Add(null);
                    arrYX.Add(dics["yx_d5000"]);
                    arrYX.Add(dics["yx_remark"]);
                    arrYX.Add(dics["yx_opinion"]);
                    arrYX.Add(null);
                    arrYX.Add(null);
                    arrYX.Add(dics["yx_signaltype"]);
                    arrYX.Add(dics["yx_delay"]);
                    arrYX.Add(dics["yx_endnum"]);
                    arrYX.Add(dics["yx_num2"]);

                    // 加载YC数据
                    arrYC.Add(dics["yc_vol"]);
                    arrYC.Add(dics["yc_spacetype"]);
                    arrYC.Add(dics["yc_spacename"]);
                    arrYC.Add(dics["yc_devicetype"]);
                    arrYC.Add(dics["yc_cimspaceid"]);
                    arrYC.Add(dics["yc_signal"]);
                    arrYC.Add(dics["yc_unit"]);
                    arrYC.Add(dics["yc_overflow"]);
                    arrYC.Add(dics["yc_num"]);
                    arrYC.Add(dics["yc_d5000"]);
                    arrYC.Add(dics["yc_remark"]);
                    arrYC.Add(dics["yc_opinion"]);
                    // Slots 12 to 22 are left null so arrYC has 23 entries; the YcCol members from
                    // yc_coefficient onward therefore always read as empty strings.
                    arrYC.Add(null);
                    arrYC.Add(null);
                    arrYC.Add(null);
                    arrYC.Add(null);
                    arrYC.Add(null);
                    arrYC.Add(null);
                    arrYC.Add(null);
                    arrYC.Add(null);
                    arrYC.Add(null);
                    arrYC.Add(null);
                    arrYC.Add(null);

                    // 加载YK数据
                    arrYK.Add(dics["yk_vol"]);
                    arrYK.Add(dics["yk_spacetype"]);
                    arrYK.Add(dics["yk_spacename"]);
                    arrYK.Add(dics["yk_devicetype"]);
                    arrYK.Add(dics["yk_cimspaceid"]);
                    arrYK.Add(dics["yk_zhan"]);
                    arrYK.Add(dics["yk_dk"]);
                    arrYK.Add(dics["yk_num"]);
                    arrYK.Add(dics["yk_d5000"]);
                    arrYK.Add(dics["yk_remark"]);
                    arrYK.Add(dics["yk_opinion"]);

                    // 加载YT数据
                    arrYT.Add(dics["yt_vol"]);
                    arrYT.Add(dics["yt_spacetype"]);
                    arrYT.Add(dics["yt_spacename"]);
                    arrYT.Add(dics["yt_devicetype"]);
                    arrYT.Add(dics["yt_cimspaceid"]);
                    arrYT.Add(dics["yt_zhan"]);
                    arrYT.Add(dics["yt_dk"]);
                    arrYT.Add(dics["yt_num"]);
                    // Three null slots pad arrYT to 11 entries; YtImport has no conversions, so
                    // they only supply empty values to the insert parameters.
                    arrYT.Add(null);
                    arrYT.Add(null);
                    arrYT.Add(null);
                } 
            }

            // Called after both file streams are disposed, so the database work runs with the
            // workbooks already closed.
            UseCellCopyCell(strSta, arrYX, arrYK, arrYC, arrYT, strUserNum, strVersion, strDelete,
                strSkipSpace, strAppend, arrType, strCompareType);
        }
        #region  导点表
        public static void UseCellCopyCell(string strSta, AjaxPro.JavaScriptArray arrYX, AjaxPro.JavaScriptArray arrYK, AjaxPro.JavaScriptArray arrYC, AjaxPro.JavaScriptArray arrYT, string strUserNum, string strVersion, string strDelete,
            string strSkipSpace, string strAppend, List<string> arrType, string strCompareType)
        {
            // The audit entry is written before the station id is checked, so a call with an empty
            // id is still logged but imports nothing.
            DbAssist.AddAuditLog(AuditLogType.Modify, string.Format("【在运站梳理点表导入(文件)】变电站id：{0}", strSta));
            if (string.IsNullOrEmpty(strSta)) return;

            // Only the exact string "1" turns a flag on; "true", "01" or null all count as off.
            // strDelete becomes bOverwrite, strSkipSpace bKeepSpace and strAppend bAppend.
            ImportSignal(strSta, arrYX, arrYK, arrYC, arrYT, strVersion,
                strDelete == "1", strSkipSpace == "1", strAppend == "1", arrType, strCompareType);
        }
        #endregion

        #region 导EXCEL点表
        public static void ImportSignal(string staid, AjaxPro.JavaScriptArray arrYX,
            AjaxPro.JavaScriptArray arrYK, AjaxPro.JavaScriptArray arrYC, AjaxPro.JavaScriptArray arrYT,
            string strVersion, bool bOverwrite, bool bKeepSpace, bool bAppend, List<string> arrType,
            string strCompareType)
        {
            // A single BaseData instance is shared by the compare step, the bay lookup and every
            // Convert call for the whole import.
            BaseData data = new BaseData();
            var s = DbAssist.GetDataListEx(IMPORTXML, "GetStaLineInfoById",new object[] { staid });

            // If the station's line info query returns any rows, DefaultVoltage is set to "-1";
            // otherwise the BaseData default stays.
            if (s.Count > 0) data.DefaultVoltage = "-1";

            // Space.Data is static, so GetSpace and GetDevice read this instance; it must be
            // assigned before any Space or SpaceList method that calls Data, and concurrent
            // imports share it.
            ImportData.Space.Data = data;
            SpaceList spacelist = new SpaceList(staid);
            // Loads the voltage-to-line map that GetLineByVol uses whenever a new bay is created;
            // it must run before any GetSpace call.
            spacelist.LoadStaVolLine();

            // Three modes: append loads existing bays and adds rows; keep-space reconciles
            // existing signals against the sheet; otherwise the selected signal kinds are deleted
            // and re-imported. arrType needs at least four entries, in the order YX, YC, YK, YT.
            if (!bAppend)
            {
                if (bKeepSpace)
                {
                    if (arrType[0] == "1")
                    {
                        // CompareYXSignal updates matching signals in place and removes their rows
                        // from arrYX, returning the ids of stored YX signals that the sheet does
                        // not contain, each prefixed with sta_, space_ or dev_.
                        var lsYxId = CompareYXSignal(staid, arrYX, strCompareType, data);
                        // The prefix decides the table each id belongs to; the lists are split
                        // before RemovePrefix strips the prefix, because afterwards the ids can no
                        // longer be told apart.
                        List<string> lsStaID = lsYxId.FindAll(strSignalID => strSignalID.Contains("sta_"));
                        RemovePrefix(lsStaID);

                        List<string> lsSpaceID = lsYxId.FindAll(strSignalID => strSignalID.Contains("space_"));
                        RemovePrefix(lsSpaceID);

                        List<string> lsDevID = lsYxId.FindAll(strSignalID => strSignalID.Contains("dev_"));
                        RemovePrefix(lsDevID);

                        // Each delete receives the ids as one comma-joined string, e.g.
                        // "12,15,40"; empty lists are skipped so no delete runs with an empty id
                        // list.
                        if (lsStaID.Count > 0) DbAssist.ExecuteSqlEx(IMPORTXML, "DeleteYXStationSignal", new object[] { String.Join(",", lsStaID) });
                        if (lsSpaceID.Count > 0) DbAssist.ExecuteSqlEx(IMPORTXML, "DeleteYXSpaceSignal", new object[] { String.Join(",", lsSpaceID) });
                        if (lsDevID.Count > 0) DbAssist.ExecuteSqlEx(IMPORTXML, "DeleteYXMainSignal", new object[] { String.Join(",", lsDevID) });
                    }

                    //遥测
                    if (arrType[1] == "1")
                    {
                        // For YC, YK and YT the unmatched ids are deleted from a single table, so
                        // prefixes are stripped without splitting.
                        var lsYcId = CompareYCSignal(staid, arrYC, strCompareType, data);

                        if (lsYcId.Count > 0)
                        {
                            RemovePrefix(lsYcId);
                            DbAssist.ExecuteSqlEx(IMPORTXML, "DeleteYCSignal", new object[] { String.Join(",", lsYcId) });
                        }
                    }

                    //遥控
                    if (arrType[2] == "1")
                    {
                        var lsYkId = CompareYKSignal(staid, arrYK, strCompareType, data);

                        if (lsYkId.Count > 0)
                        {
                            RemovePrefix(lsYkId);
                            DbAssist.ExecuteSqlEx(IMPORTXML, "DeleteYKSignal", new object[] { String.Join(",", lsYkId) });
                        }
                    }

                    //遥调
                    if (arrType[3] == "1")
                    {
                        var lsYtId = CompareYTSignal(staid, arrYT, strCompareType, data);

                        if (lsYtId.Count > 0)
                        {
                            RemovePrefix(lsYtId);
                            DbAssist.ExecuteSqlEx(IMPORTXML, "DeleteYTSignal", new object[] { String.Join(",", lsYtId) });
                        }
                    }

                    // Runs after the per-kind signal deletes, passing the station and the default
                    // space type; the bay cache is filled only afterwards so it reflects what
                    // remains in the database.
                    DbAssist.ExecuteSqlEx(IMPORTXML, "DeleteImportSta_SkipSpace", new object[] { staid, data.DefaultSpaceType });
                    spacelist.LoadSpaces();
                }
                else
                {
                    // With all four kinds selected, one station-wide delete is used and LoadSpaces
                    // is not called here, so the SpaceList cache stays empty and GetSpace inserts
                    // each bay it is asked for.
                    if (arrType[0] == "1" && arrType[1] == "1" && arrType[2] == "1" && arrType[3] == "1")
                        DbAssist.ExecuteSqlEx(IMPORTXML, "DeleteImportSta", new object[] { staid });
                    else
                    {
                        List<string> lsSql = new List<string>();
                        // The partial-delete path builds raw SQL strings through the ConnMain
                        // adapter so that each node in lsNode, indexed like arrType, contributes
                        // one statement only when its kind is selected.
                        DBAdapte.DBAdapter ad = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");

                        XmlHelper helper = GetXmlObj();
                        List<string> lsNode = new List<string>() { "DeleteImportYXSig", "DeleteImportYCSig", "DeleteImportYKSig", "DeleteImportYTSig" };
                        for (int i = 0; i < lsNode.Count; i++)
                        {
                            if (arrType[i] == "1")
                                lsSql.Add(ad.GetSQL(helper.GetSqlString(lsNode[i]), new object[] { staid, data.DefaultSpaceType }));

                        }

                        // The selected deletes are sent together as one batch. The bays stay, so they
                        // are loaded for the rows to find them.
                        DbAssist.ExcuteHudgeSql(lsSql);
                        spacelist.LoadSpaces();
                    }


                }
            }
            else
            {
                // In append mode nothing is deleted; existing bays are cached so new rows attach
                // to them instead of creating duplicates.
                spacelist.LoadSpaces();
            }

            // With overwrite set, the stored version entry for this station and strVersion is
            // deleted before the new rows are inserted.
            if (bOverwrite)
            {
                DbAssist.ExecuteSqlEx(IMPORTXML, "DeleteSignalVersionByStaId", new object[] { staid, strVersion, "" });
            }
            // Import order is YX, YC, YK, YT; bays created while importing one kind are added to
            // spacelist and reused by the kinds that follow.
            if (arrType[0] == "1")
            {
                ImportYX(staid, arrYX, spacelist, data);
            }
            if (arrType[1] == "1")
            {
                ImportYC(staid, arrYC, spacelist, data);
            }
            if (arrType[2] == "1")
            {
                ImportYK(staid, arrYK, spacelist, data);
            }
            if (arrType[3] == "1")
            {
                ImportYT(staid, arrYT, spacelist, data);
            }
            // Runs once after all inserts so parent indexes cover bays created during this import.
            DbAssist.ExecuteSqlEx(IMPORTXML, "UpdateParentSpaceIdx", new object[] { staid});

            // Records the imported content under strVersion, attributed to the current user's
            // number from Class1.GetUserInfo.
            SignalVersion.SaveSignalContent(staid, "", "", Class1.GetUserInfo().UserNum.ToString(), "0", strVersion, "");
        }
        #endregion

        #region 信号去重
        /// <summary>
        /// Replaces each id in place with the text between its first and second underscore; ids
        /// without an underscore stay as they are. "sta_123" becomes "123", and "a_b_c" becomes
        /// "b".
        /// </summary>
        private static void RemovePrefix(List<string> lsSignalID)
        {
            for (int i = 0; i < lsSignalID.Count; i++)
            {
                string strSignalID = lsSignalID[i];
                strSignalID = strSignalID.Contains("_") ? strSignalID.Split('_')[1] : strSignalID;
                lsSignalID[i] = strSignalID;
            }
        }

        /// <summary>
        /// Callback that CompareSignal invokes for each stored signal matched to a sheet row, with
        /// the stored id and the row index in the column arrays.
        /// </summary>
        private delegate void UpdateSignalInfo(string strSignalID, int index);

        /// <summary>
        /// Reconciles stored signals of type T with sheet rows. T must expose SignalID, SpaceType
        /// and the two named properties, read by reflection; a missing name makes GetProperty
        /// return null and the call throws. Matched rows are updated through Invoke and removed
        /// from every column of arr, so the later ImportCommon pass inserts only new rows. The
        /// return is the list of stored ids that found no row.
        /// </summary>
        private static List<string> CompareSignal<T>(List<T> lsSignal, string strMainProperty, string strPointProperty, AjaxPro.JavaScriptArray arr,
            int iMainDataCol, int iPointDataCol, string strCompareType, UpdateSignalInfo Invoke)
        {
            int iRecordCount = 0;
            // The row count comes from the main column; JavaScriptArray columns are read as IList
            // and anything else as JsObject<string>. An empty main column returns an empty list,
            // so nothing gets deleted.
            if (arr[iMainDataCol].GetType().Name.IndexOf("JavaScriptArray") >= 0)
            {
                IList arrMainData = arr[iMainDataCol] as IList;
                iRecordCount = arrMainData.Count; 
                if (arrMainData == null || arrMainData.Count == 0) return new List<string>();
            }
            else
            {
                JsObject<string> arrMainData = arr[iMainDataCol] as JsObject<string>;
                 iRecordCount = arrMainData.length;
                if (arrMainData == null || arrMainData.length == 0) return new List<string>();
            }

            //乐观锁的思想，先将需要导入的信号的索引都记录下来，如果发现相同的信号就remove掉索引
            Dictionary<string, int> dictIndex = new Dictionary<string, int>();
            // Maps each point number to the first row that carries it; a later row with the same
            // point is ignored for matching.
            for (int i = 0; i < iRecordCount; i++)
            {
                string strMainSignal = GetArrayString(arr, iMainDataCol, i); //对象
                string strPointSignal = GetArrayString(arr, iPointDataCol, i);

                // Rows whose main and point cells are both blank are skipped.
                if (strMainSignal == "" && strPointSignal == "") continue;

                // A blank or negative point number excludes the row from matching; a non-numeric
                // point makes Convert.ToInt32 throw and ends the whole import.
                if (string.IsNullOrEmpty(strPointSignal) || Convert.ToInt32(strPointSignal) < 0) continue;
                    
                if (!dictIndex.ContainsKey(strPointSignal)) dictIndex.Add(strPointSignal, i);
            }

            // Stored signals whose SpaceType equals this default type are never treated as
            // matched, so they land in the returned list.
            var strDefType = new BaseData().DefaultSpaceType;
            Type t = typeof(T);
            List<string> lsExistedID = new List<string>();
            List<string> lsNonExistedID = new List<string>();
            List<int> lsExistedIndex = new List<int>();
            foreach (var item in lsSignal)
            {
                // SignalID, the main property and the point property are read as strings so they
                // compare against sheet text.
                string strSignalID = CommonOpe.ToStr(t.GetProperty("SignalID").GetValue(item, null), "");
                string strMainProp = CommonOpe.ToStr(t.GetProperty(strMainProperty).GetValue(item, null), "");
                string strPointProp = CommonOpe.ToStr(t.GetProperty(strPointProperty).GetValue(item, null), "");
                if (dictIndex.ContainsKey(strPointProp))
                {

                    int index = dictIndex[strPointProp];
                    // && binds tighter than ||, so compare type "1" matches on point number alone,
                    // while "2" also requires the stored main value to equal the sheet's main
                    // cell; any other type matches nothing.
                    if ((strCompareType == "1" || strCompareType == "2" && strMainProp == GetArrayString(arr, iMainDataCol, index)) &&
                        t.GetProperty("SpaceType").GetValue(item, null).ToString() != strDefType)
                    {
                        // Removing the point key means a second stored signal with the same point
                        // is not matched to the same row and goes to the returned list instead.
                        dictIndex.Remove(strPointProp);
                        if(!lsExistedIndex.Contains(index))lsExistedIndex.Add(index);
                        Invoke(strSignalID, index);
                        continue;
                    }
                }

                lsNonExistedID.Add(strSignalID);
            }

            // Indices are sorted descending, e.g. 5 before 2, so removing row 5 does not shift row
            // 2.
            lsExistedIndex.Sort(( index1,  index2)=> 
            {
                return index2 - index1;
            });

            // Every column, not just the compared ones, loses the matched row so all columns stay
            // aligned by row index; null placeholder columns are skipped.
            foreach (var item in lsExistedIndex)
            {
                for (int i = 0; i < arr.Count; i++)
                {
                    if (arr[i] != null && arr[i].GetType().Name.IndexOf("JavaScriptArray") >= 0)
                    {
                        IList lsRemove = arr[i] as IList;
                        if (lsRemove == null) continue;
                        lsRemove.RemoveAt(item);
                    }
                    else
                    {
                        JsObject<string> lsRemove = arr[i] as JsObject<string>;
                        if (lsRemove == null) continue;
                        lsRemove.RemoveAt(item);
                    }

                }
            }


            // Returns only stored ids; the caller decides whether to delete them.
            return lsNonExistedID;
        }


        /// <summary>
        /// YX rows are matched on column 7 (main signal) and 8 (point number) against station, bay
        /// and device-level signals combined into one list.
        /// </summary>
        public static List<string> CompareYXSignal(string strStaID, AjaxPro.JavaScriptArray arrYX, string strCompareType, BaseData data)
        {
            const int MainCol = 7;
            const int PointCol = 8;
            List<YxSignal> lsSignal = new List<YxSignal>();
            lsSignal.AddRange(YxOper.GetSignalList<YxSignal>("GetAllQuanZhan", new string[] { strStaID }));
            lsSignal.AddRange(YxOper.GetSignalList<YxSignal>("GetAllSpaceSigOld", new string[] { strStaID }));
            lsSignal.AddRange(YxOper.GetSignalList<YxSignal>("GetAllDeviceSignalOld", new string[] { strStaID }));
            

            // The prefix of the stored id chooses the update node; the number after the first
            // underscore is the row key. Column 9 goes through YxImport.Convert; columns 11, 19
            // and 20 pass through as read, and the dev_ update also writes columns 5 and 6.
            return CompareSignal<YxSignal>(lsSignal, "MainSignal", "YxPoint", arrYX, MainCol, PointCol, strCompareType, (strSignalID, index) =>
            {
                if (strSignalID.Contains("sta_"))
                {
                    DbAssist.ExecuteSqlEx(IMPORTXML, "UpdateYXStationSignal", new object[] { strSignalID.Split('_')[1], GetArrayString(arrYX,7,index), new YxImport().Convert(data, 9, GetArrayString(arrYX, 9, index)), GetArrayString(arrYX,11,index), GetArrayString(arrYX,19,index), GetArrayString(arrYX,20,index) });
                }
                else if (strSignalID.Contains("space_"))
                {
                    DbAssist.ExecuteSqlEx(IMPORTXML, "UpdateYXSpaceSignal", new object[] { strSignalID.Split('_')[1], GetArrayString(arrYX,7,index), new YxImport().Convert(data, 9, GetArrayString(arrYX, 9, index)), GetArrayString(arrYX,11,index), GetArrayString(arrYX,19,index), GetArrayString(arrYX,20,index) });
                }
                else if (strSignalID.Contains("dev_"))
                {
                    DbAssist.ExecuteSqlEx(IMPORTXML, "UpdateYXMainSignal", new object[] { strSignalID.Split('_')[1], GetArrayString(arrYX,5,index), GetArrayString(arrYX,6,index), GetArrayString(arrYX,7,index), new YxImport().Convert(data, 9, GetArrayString(arrYX, 9, index)), GetArrayString(arrYX, 11, index), GetArrayString(arrYX, 19, index), GetArrayString(arrYX, 20, index) });
                }

            });
        }

        /// <summary>
        /// YC rows match on column 5 (signal) and 8 (point); the stored property compared is
        /// SignalName, and the update writes only column 5 for the matched id, passed as it stands
        /// without splitting.
        /// </summary>
        public static List<string> CompareYCSignal(string strStaID, AjaxPro.JavaScriptArray arrYC, string strCompareType, BaseData data)
        {
            const int PointCol = 8;
            const int MainCol = 5;
            
            List<YcSignal> lsSignal = YxOper.GetSignalList<YcSignal>("GetYaoCeStationSignal", new string[] { strStaID });

            return CompareSignal<YcSignal>(lsSignal, "SignalName", "YcPoint", arrYC, MainCol, PointCol, strCompareType, (strSignalID, index) =>
            {
                DbAssist.ExecuteSqlEx(IMPORTXML, "UpdateYCSignalInfo", new object[] { strSignalID, GetArrayString(arrYC, 5, index) });
            });
        }
        /// <summary>
        /// YK rows match on columns 6 and 7; the update splits the id at '_' and writes columns 5
        /// and 6.
        /// </summary>
        public static List<string> CompareYKSignal(string strStaID, AjaxPro.JavaScriptArray arrYK, string strCompareType, BaseData data)
        {
            const int MainCol = 6;
            const int PointCol = 7;
            List<YkSignal> lsSignal = YxOper.GetSignalList<YkSignal>("GetYaoKongStationSignal", new string[] { strStaID });

            return CompareSignal<YkSignal>(lsSignal, "MainSignal", "YkPoint", arrYK, MainCol, PointCol, strCompareType, (strSignalID, index) =>
            {
                DbAssist.ExecuteSqlEx(IMPORTXML, "UpdateYKSignal", new object[] { strSignalID.Split('_')[1], GetArrayString(arrYK, 5, index), GetArrayString(arrYK, 6, index) });

            });
        }
        /// <summary>
        /// YT rows match on columns 6 and 7; the update passes the id as it stands and writes
        /// columns 5 and 6.
        /// </summary>
        public static List<string> CompareYTSignal(string strStaID, AjaxPro.JavaScriptArray arrYT, string strCompareType, BaseData data)
        {
            const int MainCol = 6;
            const int PointCol = 7;
            List<YtSignal> lsSignal = YxOper.GetSignalList<YtSignal>("GetYaoTiaoStationSignal", new string[] { strStaID });

            return CompareSignal<YtSignal>(lsSignal, "MainSignal", "YtPoint", arrYT, MainCol, PointCol, strCompareType, (strSignalID, index) =>
            {
                DbAssist.ExecuteSqlEx(IMPORTXML, "UpdateYTSignal", new object[] { strSignalID, GetArrayString(arrYT, 5, index), GetArrayString(arrYT, 6, index) });

            });
        }
        #endregion

        #region 通用方法
        /// <summary>
        /// Reads one cell as trimmed text, using column-then-row indexing. Any out-of-range column
        /// or row gives "" instead of throwing, which lets callers read padded or shorter columns
        /// freely.
        /// </summary>
        public static string GetArrayString(AjaxPro.JavaScriptArray arr2D, int iColIndex, int iRowIndx)
        {
            if (arr2D.Count <= iColIndex) return "";
            // Columns whose runtime type name contains "List" or "JavaScriptArray" are read
            // through IList; other types, and null columns, fall through to the JsObject<string>
            // branch.
            if (arr2D[iColIndex] != null &&
                (arr2D[iColIndex].GetType().Name.IndexOf("List") >= 0 || arr2D[iColIndex].GetType().Name.IndexOf("JavaScriptArray") >= 0))
            {
                var arrCol = arr2D[iColIndex] as IList;
                if (arrCol == null) return "";
                if (arrCol.Count <= iRowIndx) return "";
                return CommonOpe.ToStr(arrCol[iRowIndx], "").Trim();
            }
            else
            {
                // A null column or one of another type fails the as-cast and yields "".
                var arrCol = arr2D[iColIndex] as JsObject<string>;
                if (arrCol == null) return "";
                if (arrCol.length <= iRowIndx) return "";
                return CommonOpe.ToStr(arrCol[iRowIndx], "").Trim();
            }
        }
        #endregion

        #region 导入到数据库的通用方法
        /// <summary>
        /// Inserts one row per sheet line for one signal kind. Parameters per row are the device
        /// id, then the bay id (except for YX), then every column from nStartDataCol to the end,
        /// converted by imp. The statements are collected and run together, then the touched bays
        /// get a self-check.
        /// </summary>
        public static void ImportCommon(string strSta, string strInsertNode, SignalImport imp, AjaxPro.JavaScriptArray arr, SpaceList spacelist, BaseData data,
            int nMainDataCol, int nStartDataCol, int nPointCol)
        {
            var curDB = YshGrid.GetCurrDBManager();
            DBAdapter ad = curDB.GetDBAdapter("ConnMain");
            XmlHelper helper = GetXmlObj();

            int iRecordCount = 0;
            // As in CompareSignal, the main column alone fixes how many rows are visited; an empty
            // main column returns without inserting.
            if (arr[nMainDataCol].GetType().Name.IndexOf("JavaScriptArray") >= 0)
            {
                IList arrMainData = arr[nMainDataCol] as IList;
                iRecordCount = arrMainData.Count; 
                if (arrMainData == null || arrMainData.Count == 0) return ;
            }
            else
            {
                JsObject<string> arrMainData = arr[nMainDataCol] as JsObject<string>;
                iRecordCount = arrMainData.length;
                if (arrMainData == null || arrMainData.length == 0) return ;
            }

            List<string> lsSignaID = new List<string>();
            List<string> lsSql = new List<string>();
            string sqlInsert = helper.GetSqlString(strInsertNode);

            //主设备缓存，提高速度
            Dictionary<string, string> dictSpaceId = new Dictionary<string, string>();
            // Pre-loads CIM id to bay id pairs for the station; the first pair wins if a CIM id
            // repeats.
            List<List<string>> lsSpaceId = DbAssist.GetDataListEx(IMPORTXML, "GetSpaceIdCimSpaceIDRela", new object[] { strSta });
            for (int i = 0; i < lsSpaceId.Count; i++)
            {
                if (!dictSpaceId.ContainsKey(lsSpaceId[i][0])) dictSpaceId.Add(lsSpaceId[i][0], lsSpaceId[i][1]);
            }

            for (int i = 0; i < iRecordCount; i++)
            {
                // YX rows with columns 5, 6 and 7 all blank are skipped before any bay lookup.
                if (strInsertNode == "InsertImportYX" && (GetArrayString(arr, 5, i) == "" && GetArrayString(arr, 6, i) == "" && GetArrayString(arr, 7, i) == "")) continue;

                string strPoint = GetArrayString(arr, nPointCol, i);
                // Rows without a point number, or with a negative one, are not imported;
                // non-numeric text throws.
                if (string.IsNullOrEmpty(strPoint) || Convert.ToInt32(strPoint) < 0) continue;

                List<string> pms = new List<string>();

                string strVoltage = GetArrayString(arr, 0, i);
                string strSpaceType = GetArrayString(arr, 1, i);
                string strSpaceName = GetArrayString(arr, 2, i);
                string strDeviceCim = GetArrayString(arr, 4, i);
                string strLogicSpaceNum = GetArrayString(arr, 7, i);

                try
                {

                    string mainSpaceId = "";
                    // A CIM id missing from the cache is looked up per row with GetSpaceIdByCim
                    // and not added to the cache, so repeated misses query again.
                    if (!String.IsNullOrEmpty(strDeviceCim))
                    {
                        if (dictSpaceId.ContainsKey(strDeviceCim))
                        {
                            mainSpaceId = dictSpaceId[strDeviceCim];
                        }
                        else
                        {
                            mainSpaceId = CommonOpe.ToStr(DbAssist.GetSingleEx(IMPORTXML, "GetSpaceIdByCim", new object[] { strDeviceCim, strSta }), "");
                        }
                    }

                    Space space = new Space();
                    // A bay found by CIM id is built directly and its devices loaded, bypassing
                    // SpaceList, so it is not added to the bay cache.
                    if (!string.IsNullOrEmpty(mainSpaceId))
                    {
                        space.Id = mainSpaceId;
                        space.LoadDevice();
                    }
                    else
                    {
                        string idByLogicNum;

                        // For YX, YK and YC rows with blank bay type and name, getSpace tries to
                        // resolve column 7 as a main-transformer side; only a non-empty result is
                        // used. Otherwise spacelist.GetSpace finds or creates the bay from
                        // voltage, type and name.
                        if ((strInsertNode == "InsertImportYX" || strInsertNode == "InsertImportYK" || strInsertNode == "InsertImportYC") && (strSpaceType.Equals("") && strSpaceName.Equals("")) && !(idByLogicNum = getSpace(strSta, strLogicSpaceNum)).Equals(""))
                        {
                            space.Id = idByLogicNum;
                            space.LoadDevice();
                        }
                        else
                        {
                            //放在循环内部可以根据第一列“电压”进行不同处理
                            space = spacelist.GetSpace(strVoltage, strSpaceType, strSpaceName);
                        }
                    }
                    // GetDevice inserts a device of this type into the bay when none exists, so
                    // importing can create devices as well as bays.
                    string strDeviceType = GetArrayString(arr, 3, i);
                    string deviceId = space.GetDevice(strDeviceType);
                    pms.Add(deviceId);

                    // Only YX inserts omit the bay id; the other insert nodes expect it as their
                    // second parameter.
                    if (strInsertNode != "InsertImportYX")
                    {
                        pms.Add(space.Id);
                    }
                    lsSignaID.Add(space.Id);
                }
                catch (Exception ex)
                {
                    // Lookup failures are rethrown with the zero-based index i into the column
                    // arrays appended, which discards the original stack trace.
                    throw new Exception(ex.Message + "位于Excel第" + i + "行附近。");
                }

                // Set to false as soon as any data column has text; rows with nothing from
                // nStartDataCol onward are dropped after the bay and device were resolved.
                bool bAllEmpty = true;
                //检查值是否有不符要求的，比如：遥信4个状态，遥测返回值等
                for (int j = nStartDataCol; j < arr.Count; j++)
                {
                    string str = GetArrayString(arr, j, i);
                    bAllEmpty = bAllEmpty && string.IsNullOrEmpty(str);
                    // imp.Convert receives the column index j, so the switch in YxImport or
                    // YcImport relies on j matching the enum value; empty cells skip conversion
                    // and are passed as "".
                    if (!string.IsNullOrEmpty(str)) str = imp.Convert(data, j, str);
                    pms.Add(str);
                }

                // The bay id was already added to lsSignaID above, so a skipped row's bay is still
                // self-checked.
                if (bAllEmpty) continue;

                lsSql.Add(ad.GetSQL(sqlInsert, pms.ToArray()));
            }

            // No rows to insert means no self-check either.
            if (lsSql.Count == 0) return;

            ad.ExecuteHugeCommands(lsSql, 200);

            // Self-check runs on the bay id of every processed row; the array can contain the same
            // id many times.
            SpaceBackEdit.ExecuteSelfCheck(lsSignaID.ToArray());
        }

        /// <summary>
        /// 检索逻辑间隔号配置数据库中的间隔号<br/>
        /// 如果库中存在则返回间隔的ID<br/>
        /// 否则返回空
        /// </summary>
        /// <param name="spaceNum"></param>
        /// <returns></returns>
        private static string getSpace (string strSta, string spaceNum)
        {
            // The first regex takes the digit near the start as the transformer number and
            // everything after the last 主变 as the remainder, e.g. "#1主变高压侧" gives number "1" and
            // remainder "高压侧".
            const string regex = @"^.?(\d).{0,}主变(.{0,})";
            const string regexCap = @"[高中低]压侧";
            const string regexVol = @"\d{1,}kV";
            const string regexSwitch4 = @"\d{3,}";
            // Only the first match is used, since every path inside returns.
            var matches = Regex.Matches(spaceNum, regex, RegexOptions.IgnoreCase);
            foreach (Match m in matches)
            {
                // The number is rebuilt in the form "#n主变", so "1主变..." and "#1主变..." both look up
                // "#1主变".
                string spaceNumMV = "#" + m.Groups[1].Value + "主变";
                var capMatches = Regex.Matches(m.Groups[2].Value, regexCap, RegexOptions.IgnoreCase);
                foreach (Match capm in capMatches)
                {
                    // A side keyword maps through getStid, e.g. 高压侧 gives 5, and the bay is
                    // queried by station, transformer name and that number.
                    int n = getStid(capm.Groups[0].Value);
                    if (n > 0)
                    {
                        object spaceId = DbAssist.GetSingleEx(IMPORTXML, "GetSpaceidByStidSpaceNumStaid", new object[] { strSta, spaceNumMV, n });
                        return CommonOpe.ToStr(spaceId, "");
                    }
                }

                // Without a side keyword, a voltage such as "220kV" in the remainder is used,
                // matched regardless of case.
                var volMatches = Regex.Matches(m.Groups[2].Value, regexVol, RegexOptions.IgnoreCase);
                foreach (Match volM in volMatches)
                {
                    object spaceId = DbAssist.GetSingleEx(IMPORTXML, "GetSpaceidByMainVolSpaceNumStaid", new object[] { strSta, spaceNumMV, volM.Groups[0].Value });
                    return CommonOpe.ToStr(spaceId, "");
                }


                // Next a run of three or more digits is read as a switch number: text starting
                // with '5' keeps four digits ("5011" stays "5011"), otherwise three ("2201"
                // becomes "220").
                var switch4Matches = Regex.Matches(m.Groups[2].Value, regexSwitch4, RegexOptions.IgnoreCase);
                foreach (Match swM in switch4Matches)
                {
                    string strSwitchNum;
                    if (swM.Groups[0].Value[0] == '5') //500 KV的名称就是5开头
                    {
                        strSwitchNum = swM.Groups[0].Value.Substring(0, 4);
                    }
                    else
                    {
                        strSwitchNum = swM.Groups[0].Value.Substring(0, 3);
                    }
                    object spaceId = DbAssist.GetSingleEx(IMPORTXML, "GetSpaceidBySwitchNumSpaceNumStaid", new object[] { strSta, spaceNumMV, strSwitchNum });
                    return CommonOpe.ToStr(spaceId, "");
                }

                //为空则设置成主变本体
                object bodySpaceId = DbAssist.GetSingleEx(IMPORTXML, "GetSpaceidByStidSpaceNumStaid", new object[] { strSta, spaceNumMV, getStid("本体") });
                // With no side, voltage or switch number, the transformer body bay, looked up with
                // getStid("本体") = 4, is returned; text without 主变 and a digit returns "".
                return CommonOpe.ToStr(bodySpaceId, "");
            }
            return "";
        }

        /// <summary>
        /// 间隔名称结尾关键字与对应间隔id对应<br/>
        /// </summary>
        /// <param name="spaceNum">间隔名称</param>
        /// <returns>返回间隔id，应对主变关</returns>
        private static int getStid(string spaceNum)
        {
            // Maps the exact side keywords 本体, 高压侧, 中压侧 and 低压侧 to 4, 5, 6 and 7; any other text
            // gives -1, which getSpace treats as no side.
            if (spaceNum.Equals("本体"))
            {
                return 4;
            }
            else if (spaceNum.Equals("高压侧"))
            {
                return 5;
            }
            else if (spaceNum.Equals("中压侧"))
            {
                return 6;
            }
            else if (spaceNum.Equals("低压侧"))
            {
                return 7;
            }
            return -1;
        }
        /// <summary>
        /// Appends empty column arrays until arr has nSize entries; arrays already that long or
        /// longer are left unchanged.
        /// </summary>
        public static void ResizeArray2D(AjaxPro.JavaScriptArray arr, int nSize)
        {
            for (int i = arr.Count; i < nSize; i++)
            {
                arr.Add(new AjaxPro.JavaScriptArray());
            }
        }
        /// <summary>
        /// YX: column 7 drives the row count, 8 is the point number, and columns 5 onward become
        /// insert parameters after the device id.
        /// </summary>
        public static void ImportYX(string strSta, AjaxPro.JavaScriptArray arrYX, SpaceList spacelist, BaseData data)
        {
            const string InsertNode = "InsertImportYX";
            const int MainDataCol = 7;
            const int PointCol = 8;
            const int StartDataCol = 5;

            // Ensures the 21 columns built in ImportExcelFile.
            ResizeArray2D(arrYX, 21);

            ImportCommon(strSta, InsertNode, new YxImport(), arrYX, spacelist, data, MainDataCol, StartDataCol, PointCol);
        }
        /// <summary>
        /// YK uses column 6 for the row count, 7 for the point number and columns 5 onward as data,
        /// padded to at least 11 columns.
        /// </summary>
        public static void ImportYK(string strSta, AjaxPro.JavaScriptArray arrYK, SpaceList spacelist, BaseData data)
        {
            const string InsertNode = "InsertImportYK";
            const int MainDataCol = 6;
            const int PointCol = 7;
            const int StartDataCol = 5;

            ResizeArray2D(arrYK, 11);

            ImportCommon(strSta, InsertNode, new YkImport(), arrYK, spacelist, data, MainDataCol, StartDataCol, PointCol);
        }

        /// <summary>
        /// YC uses column 5 for the row count and 8 for the point number; data also starts at
        /// column 5, so the signal column is both counted and inserted.
        /// </summary>
        public static void ImportYC(string strSta, AjaxPro.JavaScriptArray arrYC, SpaceList spacelist, BaseData data)
        {
            const string InsertNode = "InsertImportYC";
            const int MainDataCol = 5;
            const int PointCol = 8;
            const int StartDataCol = 5;

            ResizeArray2D(arrYC, 22);

            ImportCommon(strSta, InsertNode, new YcImport(), arrYC, spacelist, data, MainDataCol, StartDataCol, PointCol);
        }

        /// <summary>
        /// YT counts rows by column 5 and reads the point number from column 7.
        /// </summary>
        public static void ImportYT(string strSta, AjaxPro.JavaScriptArray arrYT, SpaceList spacelist, BaseData data)
        {
            const string InsertNode = "InsertImportYT";
            const int MainDataCol = 5;
            const int PointCol = 7;
            const int StartDataCol = 5;

            ResizeArray2D(arrYT, 10);
            ImportCommon(strSta, InsertNode, new YtImport(), arrYT, spacelist, data, MainDataCol, StartDataCol, PointCol);
        }

        #endregion

        #region Space & SpaceList

        /// <summary>
        /// A bay with its cached devices. Id must be set before LoadDevice or GetDevice, since both
        /// query or insert by Id.
        /// </summary>
        public class Space
        {
            /// <summary>
            /// Static conversion table shared by every Space and SpaceList; ImportSignal assigns
            /// it, and GetDevice and GetSpace dereference it.
            /// </summary>
            public static BaseData Data { get; set; }
            public string Id { get; set; }
            public string Voltage { get; set; }

            public string Type { get; set; }
            public string Name { get; set; }

            public Space Parent { get; set; }
            /// <summary>
            /// Device type id to device id for this bay; filled by LoadDevice and by GetDevice when
            /// it inserts.
            /// </summary>
            Dictionary<string, string> dictDevice = new Dictionary<string, string>();

            public void LoadDevice()
            {
                List<List<string>> lsDevice = DbAssist.GetDataListEx(DbConnect.ConnMain, "DeviceEditSql.xml", "GetDevicesBySpaceId", new object[] { Id });
                foreach (var item in lsDevice)
                {
                    // Field 4 of each row is the device type id and field 0 the device id; a later
                    // row with the same type overwrites the earlier one.
                    dictDevice[item[4]] = item[0];
                }
            }

            /// <summary>
            /// //二次设备类型
            /// </summary>
            /// <param name="strDeviceType"></param>
            /// <returns></returns>
            public string GetDevice(string strDeviceType)
            {
                // The sheet's device type text is turned into a type id through Data; the cache
                // and the insert both use that id.
                string strType = Data.GetId(DataEnum.DeviceType, strDeviceType);

                // A missing type inserts a device for this bay and caches its id, so later rows of
                // the same type reuse it; a null id from the insert throws.
                if (!dictDevice.ContainsKey(strType))
                {
                    object o = DbAssist.InsertCommandGetIDEx(IMPORTXML, "AddRunDevice", new object[] { Id, strType, "0", "0" }); //增加设备
                    if (o == null) throw new Exception("添加设备错误！");
                    dictDevice[strType] = o.ToString();
                }

                return dictDevice[strType];
            }
        }

        /// <summary>
        /// Per-station cache of bays that GetSpace searches and extends, plus the voltage-to-line
        /// map used when creating bays.
        /// </summary>
        public class SpaceList
        {
            /// <summary>
            /// Holds bays loaded from the database and those created during this import; lookups
            /// are linear scans.
            /// </summary>
            private List<Space> lstSpace = new List<Space>();
            private string staid = string.Empty;
            private Dictionary<string, string> dicVolLine = new Dictionary<string, string>();

            public SpaceList(string stationid)
            {
                staid = stationid;
            }

            /// <summary>
            /// Appends every bay of the station to the cache and loads its devices, one query per
            /// bay. Calling it twice adds duplicates, since the list is not cleared.
            /// </summary>
            public void LoadSpaces()
            {
                // The adapter is fetched with an empty name, unlike ImportCommon which asks for
                // "ConnMain".
                var ad = YshGrid.GetCurrDBManager().GetDBAdapter("");
                string sql = ad.GetSQL(ImportData.GetXmlObj().GetSqlString("GetAllSpaceInfo"), staid);

                using (IDataReader reader = ad.ExecuteReader(sql))
                {
                    while (reader.Read())
                    {
                        Space s = new Space();
                        s.Id = reader["spaceid"].ToString();
                        s.Name = reader["spacenum"].ToString();
                        s.Type = reader["stname"].ToString();
                        s.Voltage = reader["volvalue"].ToString();
                        lstSpace.Add(s);
                    }
                }

                // Devices are loaded after the reader is disposed, so their queries do not run
                // while it is still open.
                foreach (var item in lstSpace)
                {
                    item.LoadDevice();
                }
            }

            /// <summary>
            /// Reads the station's line info row and maps fields 1 to 4 (keys) onto fields 5 to 8
            /// (values), e.g. field 2 maps to field 6. The row needs at least nine fields or the
            /// indexing throws.
            /// </summary>
            public void LoadStaVolLine()
            {
                List<string> lsStaLine = DbAssist.GetDataEx(IMPORTXML, "GetStaLineInfoById", new object[] { staid});

                const int iIdIndex = 1;
                const int iVolLineIndex = 5;

                for (int i = 0; i < 4; i++)
                {
                    dicVolLine[lsStaLine[iIdIndex + i]] = lsStaLine[iVolLineIndex + i];
                }
               
            }

            /// <summary>
            /// Looks the voltage id up in that map; unmatched ids fall back as the inline comments
            /// describe.
            /// </summary>
            public string GetLineByVol(string strVol)
            {
                if (dicVolLine.ContainsKey(strVol)) return dicVolLine[strVol];
                else if (strVol == "26") return "25"; //平台与界面交互值,不影响现有定义
                else return "0"; //非线路间隔增加0值
            }

            
            public void AddSpace(Space s)
            {
                lstSpace.Add(s);
            }

            /// <summary>
            /// Trims a name right after its first 主变, e.g. "#1主变高压侧" gives "#1主变"; names without
            /// 主变, or starting with it, come back unchanged.
            /// </summary>
            public string GetMainSpaceNum(string name)
            {
                int index = name.IndexOf("主变");
                if (index <= 0) return name;
                return name.Substring(0, index + 2);

            }


            /// <summary>
            /// GetSpace
            /// </summary>
            /// <param name="vol">电压等级从电压数组中取数据</param>
            /// <param name="type">间隔类型--手动录入</param>
            /// <param name="name">间隔名称</param>
            /// <returns>结果为字符串，代表id</returns>
            public Space GetSpace(string vol, string type, string name)
            {
                // Finds a cached bay by voltage, type and name, or creates it in the database and
                // caches it. Inputs are normalised first, so different spellings that map to the
                // same ids find the same bay.
                string strVolID = Space.Data.GetId(DataEnum.Voltage, vol);
                string strTypeID = Space.Data.GetId(DataEnum.SpaceType, type);

                // If either the voltage or the type is unknown, both are forced to "-1" and "-100"
                // together, so an unknown value never pairs with a valid one.
                if (strVolID == "-1" || strTypeID == "-100")
                {
                    strVolID = "-1";
                    strTypeID = "-100";
                }

                // The names are replaced by Data's names for the ids, so the cache comparison uses
                // canonical names; type "主变" is kept as given.
                vol = Space.Data.GetName(DataEnum.Voltage, strVolID);
                if(type!="主变")
                    type = Space.Data.GetName(DataEnum.SpaceType, strTypeID);
                // Bays match only when voltage, type and name all equal exactly, with
                // case-sensitive comparison.
                foreach (Space s in lstSpace)
                {
                    //>> 等电压等级间隔
                    if (s.Voltage == vol && s.Type == type && s.Name == name)
                    {
                        return s;
                    }
                }

                // Nothing matched, so a new bay is built; it is added to lstSpace at the end so
                // later rows in the same import reuse it.
                Space t = new Space();
                t.Voltage = vol; t.Type = type; t.Name = name;

                object ret = null;
                string strLine = GetLineByVol(strVolID);

                // A main transformer name needs its second character to be a digit, which is
                // passed as the index: "#1主变" gives m = 1, and a name like "主变1" throws.
                if (type == "主变") //主变在数据库是不会出现重名情况
                {
                    int m = 0;
                    if (name.Length < 2 || !int.TryParse(name.Substring(1, 1), out m)) throw new Exception("主变间隔名称不正确！");

                    ret = DbAssist.InsertCommandGetIDEx(IMPORTXML, "AddMainSpaceHasIndex", new object[] { name, staid, m }); //主变类型类型比较特殊

                    if (ret == null) throw new Exception("添加主变错误！");
                }
                else if (type == "边开关" || type == "中开关") //边开关和中开关类型
                {
                    string strBunchId = "";
                    int n = 0, i = 0;
                    // Switch bay names end with two digits: the second-to-last is the string
                    // number and the last is the position, e.g. "5012" gives string 1 and position
                    // 2. Shorter names or non-digits throw.
                    if (name.Length < 4 || !int.TryParse(name.Substring(name.Length - 2, 1), out n) || !int.TryParse(name.Substring(name.Length - 1, 1), out i))
                        throw new Exception(type + "间隔名称不正确！");
                    string strBunchName = "第" + CommonOpe.GetChineseString(n) + "串";

                    // The parent string bay is looked up by its generated name and type "串" and
                    // created once if absent, then cached so sibling switches share it.
                    Space bunch = lstSpace.Find(s => s.Name == strBunchName && s.Type == "串");
                    if (bunch != null)
                        strBunchId = bunch.Id;
                    else //如果不存在添加
                    {
                        strBunchId = DbAssist.InsertCommandGetIDEx(IMPORTXML, "AddRunSpaceHasIndex", new object[] { strBunchName, staid, strVolID, strLine, "-1", "1", "", "", null ,n}).ToString(); //增加间隔，自救补图不考虑 
                        Space ss = new Space();
                        ss.Voltage = vol; ss.Type = "串"; ss.Name = strBunchName; ss.Id = strBunchId;
                        lstSpace.Add(ss);
                    }

                    // The switch bay is inserted under the string's id with the position as its
                    // index.
                    ret = DbAssist.InsertCommandGetIDEx(IMPORTXML, "AddRunSpaceHasIndex", new object[] { name, staid, strVolID, strLine, strTypeID, "1", "", "", strBunchId, i });
                }
                else
                {
                    // Transformer side bays are filed under the transformer's voltage, found with
                    // Data.GetId(Voltage, "主变"); the row's own voltage id goes in a later
                    // parameter and the side order from GetSpaceOrder is used as the index.
                    if (IsMainSpace(type))
                    {
                        string strSpaceOrder = GetSpaceOrder(type);

                        // The parent is resolved recursively, which creates the transformer bay
                        // itself when it is not cached, e.g. "#1主变高压侧" first ensures "#1主变".
                        t.Parent = GetSpace("主变", "主变", GetMainSpaceNum(name));
                        ret = DbAssist.InsertCommandGetIDEx(IMPORTXML, "AddRunSpaceHasIndex", new object[] { name, staid, ImportData.Space.Data.GetId(DataEnum.Voltage, "主变"), strLine, strTypeID, "1", "", strVolID, string.IsNullOrEmpty(t.Parent.Id) ? null : t.Parent.Id, strSpaceOrder });
                    }
                    else if (type == "线路间隔" || type == "分段间隔" || type == "母联间隔" || type == "母线间隔" || type == "旁路间隔"
                        || type == "电容器间隔" || type == "电抗器间隔" || type =="站用变、接地变、所用变")
                    {
                        // For these types a name containing 'V' keeps only the text between the
                        // first and second 'V', then splits off trailing digits as the index:
                        // "220kV线路1" gives bay "线路" and index "1".
                        if (name.Split('V').Length > 1)
                        {
                            name = name.Split('V')[1];
                            char[] arrChar = name.ToArray();
                            string strIndex = "";
                            string strBayt = "";
                            int iIndex = arrChar.Length - 1;
                            // Scans from the end for the last non-digit; if every character is a
                            // digit, iIndex stays at the last position, so "123" yields bay "123"
                            // and an empty index.
                            for (int i = arrChar.Length - 1; i >= 0; i--)
                            {
                                if (!Regex.IsMatch(arrChar[i].ToString(), @"^[0-9]+$"))
                                {
                                    iIndex = i;
                                    break;
                                }    
                            }
                            strIndex = name.Substring(iIndex + 1);
                            strBayt = name.Substring(0, iIndex + 1);
                            ret = DbAssist.InsertCommandGetIDEx(IMPORTXML, "AddRunSpace", new object[] { strBayt, staid, strVolID, strLine, strTypeID, "1", "", "", null, strIndex});

                        }
                        else
                        {
                            ret = DbAssist.InsertCommandGetIDEx(IMPORTXML, "AddRunSpace", new object[] { name, staid, strVolID, strLine, strTypeID, "1", "", "",null ,null});
                        }
                    }
                    else
                        ret = DbAssist.InsertCommandGetIDEx(IMPORTXML, "AddRunSpace", new object[] { name, staid, strVolID, strLine, strTypeID, "1", "", "", null ,null});
                }

                // The new id is stored on the bay before it is queued and cached.
                t.Id = ret.ToString();
                // Queues a create task for the new bay id with SpaceBackEdit.
                SpaceBackEdit.AddTask(ret.ToString(), SpaceBackEdit.ExecType.eCreate, true, "");
                lstSpace.Add(t);
                Task.Run(() =>
                {
                });
                return t;
            }

            #region <<Helper>>
            /// <summary>
            /// True only for the four exact transformer-side type names.
            /// </summary>
            public static bool IsMainSpace(string strSpaceType)
            {
                if (strSpaceType == "主变本体" || strSpaceType == "主变高压侧" || strSpaceType == "主变中压侧" || strSpaceType == "主变低压侧") return true;
                return false;
            }

            /// <summary>
            /// Gives "1" to "3" for body, high and medium sides; any other text, including the low
            /// side, gives "4".
            /// </summary>
            public static string GetSpaceOrder(string strSpaceType)
            {
                if (strSpaceType == "主变本体") return "1";
                else if (strSpaceType == "主变高压侧") return "2";
                else if (strSpaceType == "主变中压侧") return "3";
                return "4";
            }

            #endregion
        }//Space
        #endregion

        #region 导入对象
        /// <summary>
        /// Member order gives each name its integer value, which must equal the column's index in
        /// arrYX, e.g. yx_guang = 10 and yx_signaltype = 17, because YxImport casts the column
        /// index to this enum.
        /// </summary>
        private enum YxCol
        {
            yx_vol,
            yx_spacetype,
            yx_spacename,
            yx_devicetype,
            yx_cimspaceid,
            yx_devicesignal,
            yx_signalend,
            yx_signalmain,
            yx_num,
            yx_warnlevel,
            yx_guang,
            yx_emssignalid,
            yx_d5000,
            yx_remark,
            yx_opinion,
            yx_bsavc,
            yx_devtype,
            yx_signaltype //信号量类型
        }

        /// <summary>
        /// Values must equal the column indices in arrYC; yc_overflow = 7 is the column YcImport
        /// converts.
        /// </summary>
        private enum YcCol
        {
            yc_vol,
            yc_spacetype,
            yc_spacename,
            yc_devicetype,
            yc_cimspaceid,
            yc_signal,
            yc_unit,
            yc_overflow,
            yc_num,
            yc_d5000,
            yc_remark,
            yc_opinion,
            yc_coefficient,
            yc_infoaddress,
            yc_infoexplain,
            yc_mainstapoint,
            yc_offset,
            yc_oppositesta,
            yc_relabreaker,
            yc_standard,//标准信号需要
            yc_stationname,
            yc_sightattr,
            yc_devtype
        }

        /// <summary>
        /// Base converter: Convert is called once per non-empty data cell with its column index and
        /// returns text unchanged; subclasses override it for specific columns.
        /// </summary>
        public class SignalImport
        {
            public virtual string Convert(BaseData bd, int col, string v)
            {
                return v;
            }

            /// <summary>
            /// "是" or "Y" gives "1", "否" or "N" gives "0", and anything else, including lowercase
            /// "y", gives an empty string.
            /// </summary>
            protected string GetYesNo(string str)
            {
                if (str == "是" || str == "Y") return "1";
                else if (str == "否" || str == "N") return "0";
                return string.Empty;
            }

            /// <summary>
            /// 2014-03-18开始，24类标准信号增加了“比对建议”，但不作为自救数据来源
            /// </summary>
            /// <param name="str"></param>
            /// <returns></returns>
            protected string GetSuggestID(string str)
            {
                // Maps each of the eight recognised phrases to "0" to "7"; any other text returns
                // an empty string.
                string id = string.Empty;
                switch (str)
                {
                    case "匹配标准，一致":
                        id = "0";
                        break;
                    case "匹配标准，修改描述或优先级":
                        id = "1";
                        break;
                    case "未匹配标准，需核查":
                        id = "2";
                        break;
                    case "未匹配标准，修改描述或优先级":
                        id = "3";
                        break;
                    case "未匹配标准，多余可保留":
                        id = "4";
                        break;
                    case "未匹配标准，信号不上送":
                        id = "5";
                        break;
                    case "匹配标准，本站不需要此标准信号":
                        id = "6";
                        break;
                    case "信号不上送，需做合并":
                        id = "7";
                        break;
                }
                return id;
            }

            /// <summary>
            /// Maps the five level names and "_" to "1" to "5" and "0"; unrecognised text passes
            /// through unchanged rather than becoming empty.
            /// </summary>
            protected string ConvertGJFJ(string str)
            {
                switch (str)
                {
                    case "事故":
                        return "1";
                    case "异常":
                        return "2";
                    case "越限":
                        return "3";
                    case "变位":
                        return "4";
                    case "告知":
                        return "5";
                    case "_":
                        return "0";
                }
                return str;
            }
        }

        public class YxImport : SignalImport
        {
            public override string Convert(BaseData bd, int col, string v)
            {
                // Column 10 (yx_guang) and 15 (yx_bsavc) become yes/no codes, and column 17 goes
                // through Class1.GetSignalTypeID; every other column is returned as read.
                switch ((YxCol)col)
                {
                    case YxCol.yx_guang:
                    case YxCol.yx_bsavc:
                        return GetYesNo(v);
                    case YxCol.yx_signaltype:
                        return Class1.GetSignalTypeID(v);
                }
                return base.Convert(bd, col, v);
            }
        }

        /// <summary>
        /// Only column 7 (yc_overflow) is converted, to a yes/no code.
        /// </summary>
        public class YcImport : SignalImport
        {
            public override string Convert(BaseData bd, int col, string v)
            {
                switch ((YcCol)col)
                {
                    case YcCol.yc_overflow:
                        return GetYesNo(v);
                }
                return base.Convert(bd, col, v);
            }
        }

        /// <summary>
        /// YkImport, YtImport and GjImport add nothing, so their cells are inserted exactly as
        /// GetArrayString returned them.
        /// </summary>
        public class YkImport : SignalImport
        {
        }

        public class YtImport : SignalImport
        {
        }

        public class GjImport : SignalImport
        {
        }
        #endregion
    }
}
