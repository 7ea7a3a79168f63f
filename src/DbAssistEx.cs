/*
 * Runs SQL stored under XML nodes like DbAssist, but connections are plain name strings passed
 * straight to the database manager, and every query call names its XML file. Each method gets the
 * adapter by name, reads the node text from a cached helper, formats it through DBHelper.Format,
 * then executes it and converts the result. The helper cache is separate from DbAssist's, so a
 * file used through both classes gets two helpers. UpdateSql composes HasData and ExecuteSql on
 * the same connection and file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace renvoZa
{
    class DbAssistEx
    {
        /// <summary>
        /// Keyed by the exact file string and created lazily inside the lock. A failed helper
        /// construction adds no entry, so a later call tries again.
        /// </summary>
        static Dictionary<string, Linger.Common.XmlHelper> dicHelper = null;
        static readonly object oHelperLock = new object();

        public static Linger.Common.XmlHelper GetXmlObj()
        {
            return GetXmlObj("SignalData.xml");
        }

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

        /// <summary>
        /// strConn is passed through unchanged. How an unknown name is handled depends on the
        /// manager.
        /// </summary>
        public static DBAdapte.DBAdapter GetAdapter(string strConn)
        {
            return YshGrid.GetCurrDBManager().GetDBAdapter(strConn);
        }

        public static int ExecuteSql(string strConn, string strXmlFile, string strNode, params object[] strParams)
        {
            #region xml获取sql
            DBAdapte.DBAdapter db = GetAdapter(strConn);
            Linger.Common.XmlHelper xmlObj = GetXmlObj(strXmlFile);
            // The adapter comes first because DBHelper.Format takes it to build the final
            // statement. Every query method below repeats these steps.
            string strSql = DBAdapte.DBHelper.Format(db, xmlObj.GetNodeValue(strNode), strParams);
            #endregion
            return db.ExecuteCommand(strSql);
        }

        /// <summary>
        /// 大批量逗号分割
        /// </summary>
        /// <param name="strConn"></param>
        /// <param name="strXmlFile"></param>
        /// <param name="strNode"></param>
        /// <param name="strParamList"></param>
        /// <param name="strParams"></param>
        public static void ExecuteListSql(string strConn, string strXmlFile, string strNode, string strParamList, params object[] strParams)
        {
            // A null or empty list returns before any lookup.
            if (string.IsNullOrEmpty(strParamList)) return;
            DBAdapte.DBAdapter db = GetAdapter(strConn);
            string strSql = GetXmlObj(strXmlFile).GetNodeValue(strNode);
            // Split keeps empty items, so "a,,b" gives three statements.
            string[] strList = strParamList.Split(',');
            List<string> lsSql = new List<string>();
            foreach (string str in strList)
            {
                // With strParams {x} and list "a,b", the statements are built from {x,"a"} and
                // {x,"b"}. All of them are then sent in one call, with 200.
                List<object> listParam = new List<object>(strParams);
                listParam.Add(str);
                lsSql.Add(db.GetSQL(strSql, listParam.ToArray()));
            }
            db.ExecuteHugeCommands(lsSql, 200);
        }

        /// <summary>
        /// 大批量运行Sql
        /// </summary>
        /// <param name="lsSql"></param>
        public static void ExcuteHudgeSql(string strConn, List<string> lsSql)
        {
            DBAdapte.DBAdapter db = GetAdapter(strConn);
            // An empty list sends nothing.
            if (lsSql.Count > 0)
                db.ExecuteHugeCommands(lsSql, 200);
        }

        /// <summary>
        /// Checks with strCheckNode on strConn, then runs the update node if a row matched or the
        /// insert node if not, all with the same strParams. A null or empty node name skips its
        /// branch.
        /// </summary>
        public static void UpdateSql(string strConn, string strXmlFile, string strCheckNode, string strInsertNode, string strUpdateNode, params object[] strParams)
        {
            bool IsExist = HasData(strConn, strXmlFile, strCheckNode, strParams) == 1;
            if (IsExist)
            {
                if (!string.IsNullOrEmpty(strUpdateNode))
                    ExecuteSql(strConn, strXmlFile, strUpdateNode, strParams);
            }
            else
            {
                if (!string.IsNullOrEmpty(strInsertNode))
                    ExecuteSql(strConn, strXmlFile, strInsertNode, strParams);
            }
        }

        public static string InsertCommandGetID(string strConn, string strXmlFile, string strNode, params object[] strParams)
        {
            #region xml获取sql
            DBAdapte.DBAdapter db = GetAdapter(strConn);
            Linger.Common.XmlHelper xmlObj = GetXmlObj(strXmlFile);
            string strSql = DBAdapte.DBHelper.Format(db, xmlObj.GetNodeValue(strNode), strParams);
            #endregion
            object value = db.ExecuteInsertCommandGetID(strSql);
            // A null ID comes back as "".
            return CommonOpe.ToStr(value, "");
        }

        public static object GetSingle(string strConn, string strXmlFile, string strNode, params object[] strParams)
        {
            #region xml获取sql
            DBAdapte.DBAdapter db = GetAdapter(strConn);
            Linger.Common.XmlHelper xmlObj = GetXmlObj(strXmlFile);
            string strSql = DBAdapte.DBHelper.Format(db, xmlObj.GetNodeValue(strNode), strParams);
            #endregion
            return db.GetSingleValue(strSql);
        }

        public static int HasData(string strConn, string strXmlFile, string strNode, params object[] strParams)
        {
            #region xml获取sql
            DBAdapte.DBAdapter db = GetAdapter(strConn);
            Linger.Common.XmlHelper xmlObj = GetXmlObj(strXmlFile);
            string strSql = DBAdapte.DBHelper.Format(db, xmlObj.GetNodeValue(strNode), strParams);
            #endregion
            // 1 for rows, 0 for none. UpdateSql tests for 1.
            return db.IsHasData(strSql) ? 1 : 0;
        }

        /// <summary>
        /// Every column of every row goes into one flat list in row order. Dates are formatted as
        /// "yyyy-MM-dd HH:mm:ss" without fractions, and DBNull becomes "".
        /// </summary>
        public static List<string> GetData(string strConn, string strXmlFile, string strNode, params object[] strParams)
        {
            List<string> lstRtn = new List<string>();
            #region xml获取sql
            DBAdapte.DBAdapter db = GetAdapter(strConn);
            Linger.Common.XmlHelper xmlObj = GetXmlObj(strXmlFile);
            string strSql = DBAdapte.DBHelper.Format(db, xmlObj.GetNodeValue(strNode), strParams);
            #endregion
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

        /// <summary>
        /// Each row becomes one inner list, converted the same way as in GetData. No rows give an
        /// empty outer list.
        /// </summary>
        public static List<List<string>> GetDataList(string strConn, string strXmlFile, string strNode, params object[] strParams)
        {
            List<List<string>> lstRtn = new List<List<string>>();
            #region xml获取sql
            DBAdapte.DBAdapter db = GetAdapter(strConn);
            Linger.Common.XmlHelper xmlObj = GetXmlObj(strXmlFile);
            string strSql = DBAdapte.DBHelper.Format(db, xmlObj.GetNodeValue(strNode), strParams);
            #endregion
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
    }
}
