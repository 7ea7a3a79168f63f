/*
 * Runs SQL statements whose text is stored under named nodes of XML files, against connections
 * taken from the current database manager. Each query method gets an adapter, reads the node text
 * from a cached XML helper, formats it with the caller's parameters through DBHelper.Format, then
 * executes it and turns the result into an int, a string or lists of strings. The short overloads
 * fill in ConnMain and "SignalData.xml" and pass on to the Ex forms, which do the work. CommonOpe
 * adds string and config helpers, column decryption, a number-to-Chinese-numeral converter and an
 * FTP download into a local file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace renvoZa
{
    class DbAssist
    {
        /// <summary>
        /// Helpers keyed by the exact file string passed in, shared by every caller of this class.
        /// The dictionary is created on first use, inside the lock.
        /// </summary>
        static Dictionary<string, Linger.Common.XmlHelper> dicHelper = null;
        static readonly object oHelperLock = new object();

        public static Linger.Common.XmlHelper GetXmlObj()
        {
            return GetXmlObj("SignalData.xml");
        }

        /// <summary>
        /// Repeated calls with the same string return the same helper, so each file's helper is
        /// built once. Two spellings of one path get two entries. If the constructor throws,
        /// nothing is added, so a later call tries again.
        /// </summary>
        public static Linger.Common.XmlHelper GetXmlObj(string strFile)
        {
            // Requests run at once, so the cache is read and filled under a lock.
            lock (oHelperLock)
            {
                if (dicHelper == null)
                    dicHelper = new Dictionary<string, Linger.Common.XmlHelper>();

                if (!dicHelper.ContainsKey(strFile))
                {
                    Linger.Common.XmlHelper xmlObj = new Linger.Common.XmlHelper(strFile);
                    dicHelper.Add(strFile, xmlObj);
                }

                return dicHelper[strFile];
            }
        }

        public static DBAdapte.DBAdapter GetAdapter(DbConnect dc)
        {
            // The adapter is looked up by the text of dc.ToString(), so the name the manager knows
            // must match that text.
            return YshGrid.GetCurrDBManager().GetDBAdapter(dc.ToString());
        }

        public static int ExecuteSql(string strNode, params object[] strParams)
        {
            return ExecuteSqlEx(DbConnect.ConnMain, "SignalData.xml", strNode, strParams);
        }

        public static int ExecuteSqlEx(string strXmlFile, string strNode, params object[] strParams)
        {
            return ExecuteSqlEx(DbConnect.ConnMain, strXmlFile, strNode, strParams);
        }

        public static int ExecuteSql(DbConnect dc, string strNode, params object[] strParams)
        {
            return ExecuteSqlEx(dc, "SignalData.xml", strNode, strParams);
        }

        /// <summary>
        /// The adapter is fetched first because DBHelper.Format takes it, together with the node
        /// text and parameters, to build the final statement. The int from ExecuteCommand is
        /// returned unchanged. Every other Ex query method in this class follows the same three
        /// steps.
        /// </summary>
        public static int ExecuteSqlEx(DbConnect dc, string strXmlFile, string strNode, params object[] strParams)
        {
            #region xml获取sql
            DBAdapte.DBAdapter db = GetAdapter(dc);
            Linger.Common.XmlHelper xmlObj = GetXmlObj(strXmlFile);
            string strSql = DBAdapte.DBHelper.Format(db, xmlObj.GetNodeValue(strNode), strParams);
            #endregion
            return db.ExecuteCommand(strSql);
        }

        /// <summary>
        /// 大批量逗号分割
        /// </summary>
        /// <param name="strXmlFile"></param>
        /// <param name="strNode"></param>
        /// <param name="strParamList"></param>
        /// <param name="strParams"></param>
        public static void ExecuteListSql(string strXmlFile, string strNode,string strParamList, params object[] strParams)
        {
            // A null or empty list returns before any adapter or XML lookup.
            if (string.IsNullOrEmpty(strParamList)) return;
            DBAdapte.DBAdapter db = GetAdapter(DbConnect.ConnMain);
            string strSql = GetXmlObj(strXmlFile).GetNodeValue(strNode);
            // Split keeps empty items, so "a,,b" gives three statements, the middle one built with
            // an empty string.
            string[] strList = strParamList.Split(',');
            List<string> lsSql = new List<string>();
            foreach (string str in strList)
            {
                // strParams is copied on each pass and the item is appended as the last parameter.
                // With strParams {x} and list "a,b", the statements are built from {x,"a"} and
                // then {x,"b"}. Here the raw node text goes through db.GetSQL, not
                // DBHelper.Format.
                List<object> listParam = new List<object>(strParams);
                listParam.Add(str);
                lsSql.Add(db.GetSQL(strSql, listParam.ToArray()));
            }
            // All built statements are handed over in a single call, with 200 passed alongside.
            db.ExecuteHugeCommands(lsSql, 200);
        }

        /// <summary>
        /// 大批量运行Sql
        /// </summary>
        /// <param name="lsSql"></param>
        public static void ExcuteHudgeSql(List<string> lsSql)
        {
            ExcuteHudgeSql(DbConnect.ConnMain, lsSql);
        }

        public static void ExcuteHudgeSql(DbConnect dc, List<string> lsSql)
        {
            DBAdapte.DBAdapter db = GetAdapter(dc);
            // An empty list sends nothing, although the adapter has already been looked up.
            if (lsSql.Count > 0)
                db.ExecuteHugeCommands(lsSql, 200);
        }

        /// <summary>
        /// Insert-or-update on ConnMain: strCheckNode is run through HasDataEx, and a match runs
        /// the update node, otherwise the insert node. All three statements get the same strParams.
        /// A null or empty node name skips its branch, so passing only an insert node inserts just
        /// when no row matches.
        /// </summary>
        public static void UpdateSql(string strXmlFile, string strCheckNode, string strInsertNode, string strUpdateNode, params object[] strParams)
        {
            bool IsExist = HasDataEx(strXmlFile, strCheckNode, strParams) == 1;
            if (IsExist)
            {
                if (!string.IsNullOrEmpty(strUpdateNode))
                    ExecuteSqlEx(strXmlFile, strUpdateNode, strParams);
            }
            else
            {
                if (!string.IsNullOrEmpty(strInsertNode))
                    ExecuteSqlEx(strXmlFile, strInsertNode, strParams);
            }
        }

        public static string InsertCommandGetID(string strNode, params object[] strParams)
        {
            return InsertCommandGetIDEx(DbConnect.ConnMain, "SignalData.xml", strNode, strParams);
        }

        public static string InsertCommandGetIDEx(string strXmlFile, string strNode, params object[] strParams)
        {
            return InsertCommandGetIDEx(DbConnect.ConnMain, strXmlFile, strNode, strParams);
        }

        public static string InsertCommandGetID(DbConnect dc, string strNode, params object[] strParams)
        {
            return InsertCommandGetIDEx(dc, "SignalData.xml", strNode, strParams);
        }

        public static string InsertCommandGetIDEx(DbConnect dc, string strXmlFile, string strNode, params object[] strParams)
        {
            #region xml获取sql
            DBAdapte.DBAdapter db = GetAdapter(dc);
            Linger.Common.XmlHelper xmlObj = GetXmlObj(strXmlFile);
            string strSql = DBAdapte.DBHelper.Format(db, xmlObj.GetNodeValue(strNode), strParams);
            #endregion
            object value = db.ExecuteInsertCommandGetID(strSql);
            // A null ID comes back as an empty string through ToStr.
            return CommonOpe.ToStr(value, "");
        }

        public static object GetSingle(string strNode, params object[] strParams)
        {
            return GetSingleEx(DbConnect.ConnMain, "SignalData.xml", strNode, strParams);
        }

        public static object GetSingleEx(string strXmlFile, string strNode, params object[] strParams)
        {
            return GetSingleEx(DbConnect.ConnMain, strXmlFile, strNode, strParams);
        }

        public static object GetSingle(DbConnect dc, string strNode, params object[] strParams)
        {
            return GetSingleEx(dc, "SignalData.xml", strNode, strParams);
        }

        public static object GetSingleEx(DbConnect dc, string strXmlFile, string strNode, params object[] strParams)
        {
            #region xml获取sql
            DBAdapte.DBAdapter db = GetAdapter(dc);
            Linger.Common.XmlHelper xmlObj = GetXmlObj(strXmlFile);
            string strSql = DBAdapte.DBHelper.Format(db, xmlObj.GetNodeValue(strNode), strParams);
            #endregion
            return db.GetSingleValue(strSql);
        }

        public static int HasData(string strNode, params object[] strParams)
        {
            return HasDataEx(DbConnect.ConnMain, "SignalData.xml", strNode, strParams);
        }

        public static int HasDataEx(string strXmlFile, string strNode, params object[] strParams)
        {
            return HasDataEx(DbConnect.ConnMain, strXmlFile, strNode, strParams);
        }

        public static int HasData(DbConnect dc, string strNode, params object[] strParams)
        {
            return HasDataEx(dc, "SignalData.xml", strNode, strParams);
        }

        public static int HasDataEx(DbConnect dc, string strXmlFile, string strNode, params object[] strParams)
        {
            #region xml获取sql
            DBAdapte.DBAdapter db = GetAdapter(dc);
            Linger.Common.XmlHelper xmlObj = GetXmlObj(strXmlFile);
            string strSql = DBAdapte.DBHelper.Format(db, xmlObj.GetNodeValue(strNode), strParams);
            #endregion
            // Gives 1 or 0 instead of a bool, and UpdateSql tests for 1.
            return db.IsHasData(strSql) ? 1 : 0;
        }

        public static List<string> GetData(string strNode, params object[] strParams)
        {
            return GetDataEx(DbConnect.ConnMain, "SignalData.xml", strNode, strParams);
        }

        public static List<string> GetDataEx(string strXmlFile, string strNode, params object[] strParams)
        {
            return GetDataEx(DbConnect.ConnMain, strXmlFile, strNode, strParams);
        }

        public static List<string> GetData(DbConnect dc, string strNode, params object[] strParams)
        {
            return GetDataEx(dc, "SignalData.xml", strNode, strParams);
        }

        /// <summary>
        /// Flattens the result: every column of every row, in row order, goes into one list, so 2
        /// columns by 3 rows give 6 strings and the caller must know the column count. DateTime
        /// values are written as "yyyy-MM-dd HH:mm:ss", which drops fractional seconds. DBNull
        /// turns into "" through its ToString.
        /// </summary>
        public static List<string> GetDataEx(DbConnect dc, string strXmlFile, string strNode, params object[] strParams)
        {
            List<string> lstRtn = new List<string>();
            #region xml获取sql
            DBAdapte.DBAdapter db = GetAdapter(dc);
            Linger.Common.XmlHelper xmlObj = GetXmlObj(strXmlFile);
            string strSql = DBAdapte.DBHelper.Format(db, xmlObj.GetNodeValue(strNode), strParams);
            #endregion
            // The using block closes the reader even if a read or a conversion throws.
            using (IDataReader dr = db.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    for (int iCol = 0; iCol < dr.FieldCount; iCol++)
                    {
                        object objCol = dr[iCol];
                        if (objCol is DateTime)
                        {
                            lstRtn.Add(Convert.ToDateTime(objCol).ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        else
                        {
                            lstRtn.Add(objCol.ToString());
                        }
                    }
                }
            }
            return lstRtn;
        }

        public static List<List<string>> GetDataList(string strNode, params object[] strParams)
        {
            return GetDataListEx(DbConnect.ConnMain, "SignalData.xml", strNode, strParams);
        }

        public static List<List<string>> GetDataListEx(string strXmlFile, string strNode, params object[] strParams)
        {
            return GetDataListEx(DbConnect.ConnMain, strXmlFile, strNode, strParams);
        }

        public static List<List<string>> GetDataList(DbConnect dc, string strNode, params object[] strParams)
        {
            return GetDataListEx(dc, "SignalData.xml", strNode, strParams);
        }

        public static List<List<string>> GetDataListEx(DbConnect dc, string strXmlFile, string strNode, params object[] strParams)
        {
            #region xml获取sql
            DBAdapte.DBAdapter db = GetAdapter(dc);
            Linger.Common.XmlHelper xmlObj = GetXmlObj(strXmlFile);
            string strSql = DBAdapte.DBHelper.Format(db, xmlObj.GetNodeValue(strNode), strParams);
            #endregion
            // Only builds the statement here. Reading and conversion happen in the raw-SQL
            // overload below.
            return GetDataListEx(dc, strSql);
        }

        /// <summary>
        /// Runs strSql unchanged. Each row becomes one inner list, converted as in GetDataEx, and
        /// no rows give an empty outer list.
        /// </summary>
        public static List<List<string>> GetDataListEx(DbConnect dc, string strSql)
        {
            List<List<string>> lstRtn = new List<List<string>>();
            DBAdapte.DBAdapter db = GetAdapter(dc);
            using (IDataReader dr = db.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    List<string> lsStr = new List<string>();
                    for (int iCol = 0; iCol < dr.FieldCount; iCol++)
                    {
                        object objCol = dr[iCol];
                        if (objCol is DateTime)
                        {
                            lsStr.Add(Convert.ToDateTime(objCol).ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        else
                        {
                            lsStr.Add(objCol.ToString());
                        }
                    }
                    lstRtn.Add(lsStr);
                }
            }
            return lstRtn;
        }


        /// <summary>
        /// 客户端进行日志打印
        /// </summary>
        /// <param name="iType"></param>
        /// <param name="strContent"></param>
        public static void AddClientAuditLog(int iType,string strContent)
        {
            // The int is cast with no range check. A value outside the four handled cases reaches
            // AddAuditLog with no key set.
            AddAuditLog((AuditLogType)iType, strContent);
        }


        /// <summary>
        /// Maps the type to a business key string. Any other value leaves the key as "". The entry
        /// is always written through the "ConnMain" adapter, whatever connection the logged action
        /// used.
        /// </summary>
        public static void AddAuditLog(AuditLogType type,string strContent)
        {
            string strXmlKey = "";
            switch (type)
            {
                case AuditLogType.Show:
                    strXmlKey = "数据浏览";
                    break;
                case AuditLogType.Modify:
                    strXmlKey = "数据修改";
                    break;
                case AuditLogType.Delete:
                    strXmlKey = "数据删除";
                    break;
                case AuditLogType.Export:
                    strXmlKey = "数据导出";
                    break;
            }
            DBAdapte.DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            db.AddAuditLog(DBAdapte.AuditLog.NewBusiness(strXmlKey, strContent));
        }

        /// <summary>
        /// Column names are read before the first Read, so an empty result still keeps its columns.
        /// Rows are buffered while the reader is open, and the table is built only after it closes.
        /// Columns.Add(name) makes string-typed columns, and a repeated column name throws
        /// DuplicateNameException.
        /// </summary>
        public static DataSet GetDataSet(DBAdapte.DBAdapter db,string strSql)
        {
            List<string> lsCol = new List<string>();
            List<List<object>> lstCol = new List<List<object>>();
            using (IDataReader dr = db.ExecuteReader(strSql))
            {
                for (int i = 0; i < dr.FieldCount; i++)
                    lsCol.Add(dr.GetName(i));
                while (dr.Read())
                {
                    List<object> lsData = new List<object>();
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        lsData.Add(dr[i]);
                    }
                    lstCol.Add(lsData);
                }
            }
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            lsCol.ForEach(f => dt.Columns.Add(f));
            lstCol.ForEach(l => dt.Rows.Add(l.ToArray()));
            ds.Tables.Add(dt);
            return ds;
        }
    }

    public static class CommonOpe
    {
        /// <summary>
        /// Extension method: null gives strDef, anything else gives its ToString.
        /// </summary>
        public static string ToStr(this object o,string strDef = "")
        {
            return o == null ? strDef : o.ToString();
        }

        #region 加解密相关
        /// <summary>
        /// 获取解密字符
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="lstIndex"></param>
        /// <returns></returns>
        public static List<List<String>> GetDecryptInfo(List<List<string>> lst,List<int> lstIndex)
        {
            // Decrypts in place and returns the same list. Every index in lstIndex must be a valid
            // column in every row. Cells holding "" or "/" are left as they are. This calls
            // Encryption.Decrypt directly, not the cache class below.
            for (int i = 0; i < lst.Count; i++)
            {
                for (int j = 0; j < lstIndex.Count; j++)
                {
                    if (!IsDecryptEmpty(lst[i][lstIndex[j]]))
                        lst[i][lstIndex[j]] = GudUsing.Encryption.Decrypt(lst[i][lstIndex[j]]);
                }
            }
            return lst;
        }
        /// <summary>
        /// Decrypt hands the base class's Get its own dictionary, a factory that calls
        /// Encryption.Decrypt, and the input string as key. GetDecryptInfo(string) obtains the
        /// instance through YshGrid.GetCache.
        /// </summary>
        public class SignalEncryptClass : Rule.BaseCache
        {
            Dictionary<string, string> dictDecrypt = new Dictionary<string, string>();
            public string Decrypt(string str)
            {
                return Get(dictDecrypt, () =>
                {
                    return GudUsing.Encryption.Decrypt(str);
                }, str);
            }
        }
        public static string GetDecryptInfo(string str)
        {
            // Empty markers come back unchanged and never reach the decryptor.
            if (IsDecryptEmpty(str)) return str;
            return YshGrid.GetCache<SignalEncryptClass>().Decrypt(str);
        }
        /// <summary>
        /// Only "" and "/" count as empty. null does not.
        /// </summary>
        public static bool IsDecryptEmpty(string str)
        {
            if (str == "" || str == "/")
                return true;
            return false;
        }
        #endregion

        #region 配置文件读取
        public static string GetConfig(string strNode)
        {
            return FreeGrid.ConfigHelper.GetConfig(strNode);
        }

        public static string GetConfig(string strSection, string strNode)
        {
            return FreeGrid.ConfigHelper.GetConfig(strSection, strNode);
        }
        #endregion

        #region  数字转大写
        public static string GetChineseString(int number)
        {
            string[] chineseNum = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九", "", "十", "百", "千" };
            string[] daUnit = { "", "万", "亿", "万", "兆" };
            string chinese = string.Empty;
            // Walks the digits from lowest to highest and prepends each one with its unit, then
            // the regexes below remove the extra zeros.
            for (int i = 0; i < number.ToString().Length; i++)
            {
                // The i-th digit is number / 10^i % 10. For 105 with i=1 that is 10 % 10 = 0.
                int n = (int)(number / (long)Math.Pow(10, i) % 10);  //从低位开始，直到高位，判断每位是什么字
                // At i = 0, 4, 8 the group unit from daUnit goes in before the digit. daUnit[0] is
                // empty, so the units group has none.
                if (i % 4 == 0) chinese = daUnit[i / 4] + chinese;  //当在第5,9,13,17位的时候添加 万或亿或兆
                // chineseNum[10 + i%4] supplies the place unit. Index 10 is empty, so the units
                // digit gets no unit.
                chinese = chineseNum[n] + chineseNum[10 + i % 4] + chinese;  //把数字储存到字符串中
            }
            // For 105 the loop builds "一百零十五", and "零十" collapses to give "一百零五".
            chinese = System.Text.RegularExpressions.Regex.Replace(chinese, "(零[十百千])+", "零");      //使用正则表达式进行检查
            chinese = System.Text.RegularExpressions.Regex.Replace(chinese, "零{2,}", "零");
            // For 20000 the loop builds "二万零千零百零十零". The first regex gives "二万零零" and this one
            // gives "二万零".
            chinese = System.Text.RegularExpressions.Regex.Replace(chinese, "零([万亿兆])", "$1");
            // Trailing zeros are trimmed, so 10 ("一十零") becomes "一十". A lone "零" for 0 is kept
            // because its length is 1.
            if (chinese.Length > 1) chinese = chinese.TrimEnd('零');
            return chinese;
        }
        #endregion

        /// <summary>
        /// A failure is logged and thrown on, so the caller does not read a missing or partial
        /// file. The local file is created and truncated before the request is sent; the file and
        /// the FTP response are closed whatever happens.
        /// </summary>
        public static void DownLoadFtp(string strFilePath, System.Net.FtpWebRequest reqFTP,string strFileName)
        {
            try
            {
                using (FileStream outputStream = new FileStream(strFilePath + "//" + strFileName, FileMode.Create))
                {
                    // Method must be set before GetResponse, which sends the request.
                    reqFTP.Method = System.Net.WebRequestMethods.Ftp.DownloadFile;
                    using (System.Net.FtpWebResponse response = (System.Net.FtpWebResponse)reqFTP.GetResponse())
                    using (Stream ftpStream = response.GetResponseStream())
                    {
                        long cl = response.ContentLength;
                        int bufferSize = 2048;
                        int readCount;
                        byte[] buffer = new byte[bufferSize];
                        // Copies in 2048-byte chunks until Read returns 0, the end of the response
                        // stream.
                        readCount = ftpStream.Read(buffer, 0, bufferSize);
                        while (readCount > 0)
                        {
                            outputStream.Write(buffer, 0, readCount);
                            readCount = ftpStream.Read(buffer, 0, bufferSize);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GudUsing.Log.Add(ex.ToString());
                throw;
            }
        }
    }
}
