/*
 * Resolves a user's department at login and records the results in the user's OtherInfo map.
 * ModifySessionValue calls GetDeptInfo to walk up the department tree, and GetDeptType to classify
 * the department. It then looks up the system department from the configured area name and decides
 * whether the login is allowed. It returns an empty string on success and a message string
 * otherwise. GetYxAuditWithOperHtml is independent of the others: it turns each audit record's
 * numeric State into an operation label.
 */
using DBAdapte;
using Linger.Common;
using Linger.Device;
using System;
using System.Collections.Generic;
using System.Data;
using UserPrivilege;
using YshJWT;

namespace renvoZa
{
    class SCVersion
    {
        /// <summary>
        /// Climbs one level per query through pdeptidx. Type "0"/"1" ends the walk: it sets
        /// diaodudeptid and fills realdeptid/realdeptname only if nothing set them yet, then
        /// returns false. Type "9" becomes the real department and returns true. Type "10" is
        /// recorded as real but the walk continues, so a higher "9" replaces it. Any other type
        /// just climbs. Example: A (type 10) under B (type 1) gives realdeptid A, diaodudeptid B,
        /// result false.
        /// </summary>
        public static bool GetDeptInfo(DBAdapter db, XmlHelper helper, string deptid, ref string realdeptid,ref string realdeptname,ref string diaodudeptid)
        {
            string strCurDeptid = deptid;
            string strDeptType;
            string strPDeptidx;
            while (true)
            {
                using (IDataReader dr = db.ExecuteReader(helper.GetSqlString("GetDeptInfo"),
                    strCurDeptid))
                {
                    // An id with no row ends the walk with false, and the ref values keep whatever
                    // was set so far.
                    if (!dr.Read())
                        return false;
                    strDeptType = dr["depttype"].ToString();
                    switch (strDeptType)
                    {
                        case "0": 
                        case "1":
                            diaodudeptid = strCurDeptid;
                            if (string.IsNullOrEmpty(realdeptid))
                            {
                                realdeptid = strCurDeptid;
                                realdeptname = dr["deptshortname"].ToString();
                            }
                            return false;
                        case "9":
                            realdeptid = strCurDeptid;
                            realdeptname = dr["deptshortname"].ToString();
                            return true;
                        case "10":
                            realdeptid = strCurDeptid;
                            realdeptname = dr["deptshortname"].ToString();
                            break;
                    }
                    strPDeptidx = dr["pdeptidx"].ToString();
                    // Reaching a department with no parent without meeting type 0, 1 or 9 also
                    // returns false.
                    if (string.IsNullOrEmpty(strPDeptidx))
                        return false;
                    strCurDeptid = strPDeptidx;
                }
            }
        }

        public static string GetDeptType(DBAdapter db, XmlHelper helper, string deptid)
        {
            using (IDataReader dr = db.ExecuteReader(helper.GetSqlString("GetDeptInfo"),
                    deptid))
            {
                if (dr.Read())
                {
                    // Only the last two characters of the short name are compared. Each of the
                    // three known suffixes is returned as is; any other suffix, or a missing row,
                    // gives an empty string.
                    string s = dr["deptshortname"].ToString().Substring(dr["deptshortname"].ToString().Length - 2);
                    switch (s)
                    {
                        case "地调":
                            return "地调";
                        case "县调":
                            return "县调";
                        case "配调":
                            return "配调";
                    }
                }
            }
            return string.Empty;
        }
        public static string ModifySessionValue(UserInfo user)
        {
            string strDeptid = user.DeptID;
            user.OtherInfo.Add("olddeptid", strDeptid);
            string systemdeptname = string.Empty;
            XmlHelper helper = DbAssist.GetXmlObj();
            DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("DeviceParam");
            bool Deal = false;
            string realdeptid = string.Empty;
            string diaodudeptid = string.Empty;
            // Deal is true only when a type "9" department was found on the way up.
            Deal = GetDeptInfo(db, helper, strDeptid, ref realdeptid, ref systemdeptname, ref diaodudeptid);
            // deptid is stored even when it is empty, which happens when no qualifying ancestor
            // was found.
            user.OtherInfo.Add("deptid", realdeptid);
            if (!string.IsNullOrEmpty(systemdeptname))
                user.OtherInfo.Add("deptname", systemdeptname);
            string areaname = FreeGrid.ConfigHelper.GetConfig("AreaName");
            object obj = null;
            // In the province case the system department comes from GetProvinceDept and no
            // depttype is stored. Otherwise it is the department whose short name equals the area
            // name.
            if (areaname == "省公司")
            {
                obj = DbAssist.GetSingle(DbConnect.DeviceParam, "GetProvinceDept");
            }
            else
            {
                obj = DbAssist.GetSingle(DbConnect.DeviceParam, "GetDeptIdxByShortName", areaname);
                user.OtherInfo.Add("depttype", GetDeptType(db, helper, strDeptid));
            }
            // Returns before systemdeptid is stored, so the session then has no system department.
            if (obj == null || obj == DBNull.Value)
                return "对不起，无法获取系统单位信息，请联系管理员！";
            user.OtherInfo.Add("systemdeptid", obj.ToString());
            user.OtherInfo.Add("limitdept", "-1");
            DeviceParamOperate devParam = YshGrid.GetDeviceParamOperate();
            // The system department id must parse as an int here, or int.Parse throws.
            user.OtherInfo.Add("systemdeptname", devParam.GetDeptName(int.Parse(obj.ToString())));
            UserCtrlClass userCtrl = YshGrid.GetUserPrivilege();
            // Users who are neither super users nor under a type "9" department must have a
            // dispatch department equal to the system department. For example, diaodudeptid "12"
            // against system id "15" clears systemdeptid to null and refuses the login.
            if (!userCtrl.CheckSuper(user.UserID) && !Deal)
            {
                if (diaodudeptid != obj.ToString())
                {
                    user.OtherInfo["systemdeptid"] = null;
                    return "对不起，你没有权限登录此系统！";
                }
            }
            return "";
        }
        /// <summary>
        /// Updates the list in place and returns the same list. An empty State gives an empty
        /// DiffState. States 1, 2 and 3 give the add, delete and modify labels, and 0 gives an
        /// empty label.
        /// </summary>
        public static List<YXAuditInfo> GetYxAuditWithOperHtml(List<YXAuditInfo> lstAuditInfo)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string[] operArr = new string[] { "", "增", "删", "改" };
            foreach (YXAuditInfo auditInfo in lstAuditInfo)
            {
                auditInfo.DiffState = String.IsNullOrEmpty(auditInfo.State) ? "" : operArr[Convert.ToInt32(auditInfo.State)];
            }
            return lstAuditInfo;
        }
    }
}
