/*
 * Creates, updates, deletes and dismisses substation bays (spaces) and their child bays, and
 * automatically relates each bay's signals to standard signals; almost every step runs a named SQL
 * statement from SpaceEditSql.xml through DbAssist or a DBAdapter. Structural changes queue a
 * SpaceBackEdit task after the row is written, and in carding mode bays are dismissed onto a spare
 * bay's device rather than deleted. Parent bays (main transformers, bunches) are built by
 * CreateParentSpace, which calls a CreateSonSpace delegate once per parent. AutoRela drives the
 * per-bay matching: two passes write relation rows straight away, then GetMatchSignal's results
 * come back as SQL that AutoRela runs in one batch at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Linger.Common;
using DBAdapte;
using YshJWT;
using System.Text.RegularExpressions;
using System.Web;
using renvoZa;

namespace renvoZa
{
    /// <summary>
    /// Has both static helpers and instance methods; GetInitStationByConidtion, AddStation,
    /// AutoRela, GetMatchSignal, GetVoltage and IfStationInFlow need an instance, but the class
    /// holds no instance state, so any new instance will do.
    /// </summary>
    class SpaceEdit
    {
        /// <summary>
        /// Every SQL node name passed to DbAssist or XmlHelper in this class is looked up in this
        /// file, except the GetVoltage query, which reads BaseDataSql.xml.
        /// </summary>
        public const string strXmlFile = "SpaceEditSql.xml";

        /// <summary>
        /// Returns a new helper on each call; callers that build several statements keep one local
        /// instance and reuse it.
        /// </summary>
        public static XmlHelper GetXmlObj()
        {
            return new XmlHelper(strXmlFile);
        }

        /// <summary>
        /// Chooses one of four bay-type queries from strType and strVolValue, and returns the rows
        /// as lists of column strings.
        /// </summary>
        public static List<List<string>> GetSpaceList(string strSta, string strVol, string strVolValue, string strLineId, string strType)
        {
            // The audit entry is written before the input check, so a call with an empty station
            // or voltage is still logged.
            DbAssist.AddAuditLog(AuditLogType.Show, String.Format("【获取变电站间隔信息】变电站id：{0}；电压等级：{1}", strSta, strVolValue));

            // An empty station or voltage id gives null, not an empty list, so callers must check
            // for null.
            if (string.IsNullOrEmpty(strSta) || string.IsNullOrEmpty(strVol))
                return null;

            List<List<string>> lst = new List<System.Collections.Generic.List<string>>();
            // "chuan" takes priority: the bunch query runs whatever strVolValue holds, and
            // strLineId is ignored.
            if (strType == "chuan")
                lst = DbAssist.GetDataListEx(strXmlFile, "GetBunchSpaceTypeByStaVol", new object[] { strSta,strVol});
            else
            {
                // The "其他" branch runs a query with no parameters, so it returns the same rows for
                // every station; only the final branch uses strLineId.
                if (strVolValue == "主变")
                    lst = DbAssist.GetDataListEx(strXmlFile, "GetMainSpaceTypeByStaVol", new object[] { strSta, strVol });
                else if (strVolValue == "其他")
                {
                   lst = DbAssist.GetDataListEx(strXmlFile, "GetQTSpaceType");
                }
                else
                    lst = DbAssist.GetDataListEx(strXmlFile, "GetSpaceTypeByStaVol", new object[] { strSta, strVol, strLineId });
            }
            return lst;
        }

        /// <summary>
        /// Maps the suggestion codes stored on relation rows to their display text. Within this
        /// class, GetSpaceAutoRelaSQL writes "0" and "4", SpaceAutoRelaSpecial writes "4" and
        /// SpaceAutoRelaByKey writes "1". A new dictionary is built on each call, so callers can
        /// change it freely.
        /// </summary>
        public static Dictionary<string, string> GetSuggest()
        {

            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("0", "匹配标准，一致");
            dictionary.Add("1", "匹配标准，修改描述或优先级");
            dictionary.Add("6", "匹配标准，本站不需要此标准信号");
            dictionary.Add("2", "未匹配标准，需核查");
            dictionary.Add("3", "未匹配标准，修改描述或优先级");
            dictionary.Add("4", "未匹配标准，多余可保留");
            dictionary.Add("5", "未匹配标准，信号不上送");
            dictionary.Add("7", "信号不上送，需做合并");
            return dictionary;
        }

        /// <summary>
        /// 增加间隔设置
        /// </summary>
        /// <returns></returns>
        public static object InsertSpace(string spaceNum, string stid, string staid, string volid, bool bCarding)
        {
            // The two char literals are passed as parameters along with the ids, and the new bay's
            // id comes back as a string. An eCreate task is queued for that id, and the id is
            // returned boxed as object.
            string strID = DbAssist.InsertCommandGetIDEx(strXmlFile, "InsertOtherSpace", new object[] { stid, spaceNum, '1', '0', staid, volid });
            SpaceBackEdit.AddTask(strID, SpaceBackEdit.ExecType.eCreate, bCarding,"");
            DbAssist.AddAuditLog(AuditLogType.Modify, String.Format("【添加间隔】间隔id：{0}；间隔名称：{1}", strID, spaceNum));
            return strID;
        }

        public static void DeleteSpace(object id, string strStaID, bool bCarding, string strSpaceNum)
        {
            DbAssist.AddAuditLog(AuditLogType.Delete, String.Format("【{0}变电站删除间隔】间隔id：{1}；间隔名称：{2}", strStaID, id, strSpaceNum));
            // In carding mode the row is kept and DismissSpace points it at the station's
            // spare-bay device; GetDeciid("0", ...) may insert that spare bay and device if the
            // station has none yet.
            if(bCarding)
            {
                // 输梳模式，间隔不能真删，改成解散处理
                string strEmptyDeciid = GetDeciid("0", strStaID);
                DbAssist.ExecuteSqlEx(strXmlFile, "DismissSpace", new object[] { id ,strEmptyDeciid});
            }
            else
                DbAssist.ExecuteSqlEx(strXmlFile, "DeleteSpace", new object[] { id });

            // Pending background tasks for the bay are removed in both modes, after the row has
            // been deleted or dismissed.
            SpaceBackEdit.DeleteTasks(id.ToString());
        }

        public static void CreateSpace(string strSpaceId, bool bCarding)
        {
            List<string> lstStates = new List<string>();
            // Only queues an eCreate task for a bay that already exists; no row is written here,
            // and the local list is not used.
            SpaceBackEdit.AddTask( strSpaceId, SpaceBackEdit.ExecType.eCreate, bCarding, "");
        }

        /// <summary>
        /// 修改间隔信息
        /// </summary>
        public static void UpdateSpace(object id, string strSpaceNum, string mainvol, string lowsidevol, string strLine, bool bCarding)
        {
            DbAssist.AddAuditLog(AuditLogType.Modify, String.Format("【修改间隔】间隔id：{0}；间隔名称：{1}", id, strSpaceNum));
            // The CSpace object is used only when the bay's key attributes changed outside carding
            // mode, where DeleteContent clears its content before the device-rebuild task is
            // queued.
            YaoXin.CSpace space = new YaoXin.CSpace(id.ToString());
            // The changed/carding pair picks the task type: changed outside carding gives
            // eUpdateDev after DeleteContent, changed in carding gives eUpdateNoDev with content
            // kept, and unchanged gives eRefreshSignal.
            if (IsChanged(id.ToString(), mainvol, lowsidevol, strLine))
            {
                // 台件刷新：删除标准信号、删旧台件、建新台件
                if (!bCarding)
                {
                    space.DeleteContent();
                    SpaceBackEdit.AddTask(id.ToString(), SpaceBackEdit.ExecType.eUpdateDev, bCarding, "");
                }
                else
                {
                    SpaceBackEdit.AddTask(id.ToString(), SpaceBackEdit.ExecType.eUpdateNoDev, bCarding, "");
                }
            }
            else
            {
                SpaceBackEdit.AddTask(id.ToString(), SpaceBackEdit.ExecType.eRefreshSignal, bCarding, "");
            }
        }

        public static bool IsChanged(string strSpaceId, string mainvol, string lowsidevol, string strLine)
        {
            // Compares the stored main voltage, low-side voltage and line (columns 0 to 2 of
            // GetSpaceBeforeInfo) with the new values as plain strings. A bay with no stored row
            // counts as changed, so UpdateSpace then takes the rebuild path.
            List<string> arrSpaceOldInfo = DbAssist.GetDataEx(strXmlFile, "GetSpaceBeforeInfo", new object[] { strSpaceId });
            if (arrSpaceOldInfo.Count > 0)
            {
                if (arrSpaceOldInfo[0].ToString() != mainvol ||
                    arrSpaceOldInfo[1].ToString() != lowsidevol ||
                    arrSpaceOldInfo[2].ToString() != strLine)
                    return true;
            }
            else
                return true;

            return false;
        }

        /// <summary>
        /// 添加主变
        /// </summary>
        public static List<string> CreateMainSpace(List<string> lstSpaceNum, string strStaID, string strVolID, string strStID, bool bCarding)
        {
            DbAssist.AddAuditLog(AuditLogType.Modify, String.Format("【{0}变电站添加主变】主变名称：{1}", strStaID, string.Join("、",lstSpaceNum.ToArray())));
            // Main transformers use the caller's names as they are, pass an empty line id, and
            // build their children with CreateMainSonSpace.
            return CreateParentSpace(lstSpaceNum, strStaID, strVolID, strStID, "", bCarding, CreateMainSonSpace);
        }

        public static List<string> CreateBunchSpace( string strNum, string strStaID, string strVolID, string strStID, string strLineID, bool bCarding)
        {
            // 串名 . 取最大的串名称+案例数量递增
            object objMaxSpaceNum = DbAssist.GetSingleEx(strXmlFile, "GetMaxSpaceidx", new object[] { strStaID, strVolID, strStID });
            // A null result (no bunch yet) becomes "", and numbering then starts at 1.
            string strMaxSpaceNum = objMaxSpaceNum == null ? "" : objMaxSpaceNum.ToString();

            // Example: if the largest stored index is "3" and strNum is "2", iNum starts at 4, and
            // the loop makes names for 4 and 5. Both values must be integers, or Convert.ToInt32
            // throws.
            int iNum = string.IsNullOrEmpty(strMaxSpaceNum) ? 1 : Convert.ToInt32(strMaxSpaceNum) + 1;
            int iNo = Convert.ToInt32(strNum);

            List<string> lstSpaceNum = new List<string>();
            for(int i = 0; i < iNo; i++)
            {
                // Each name is "第" + CommonOpe.GetChineseString(n) + "串". CreateBunchSonSpace
                // later reads the second character of this name to work out the switch numbers.
                lstSpaceNum.Add("第" + CommonOpe.GetChineseString(iNum) + "串");
                iNum++;
            }
            DbAssist.AddAuditLog(AuditLogType.Modify, String.Format("【{0}变电站添加串】串名称：{1}", strStaID, string.Join("、", lstSpaceNum.ToArray())));
            return CreateParentSpace(lstSpaceNum, strStaID, strVolID, strStID, strLineID, bCarding, CreateBunchSonSpace);
        }
        public static List<string> CreateParentSpace(List<string> lstSpaceNum, string strStaID, string strVolID, string strStID, string strLineID, bool bCarding, CreateSonSpace f)
        {
            List<string> arrParentSpaceID = new List<string>();
            for (int i = 0; i < lstSpaceNum.Count; i++)
            {
                // Empty names are skipped without an insert, so the result can be shorter than the
                // input.
                if (string.IsNullOrEmpty(lstSpaceNum[i])) continue;
                string strParentSpaceID = DbAssist.InsertCommandGetIDEx(strXmlFile, "InsertParentSpace", new object[] { lstSpaceNum[i], strStaID, strVolID, strStID });
               
                // An empty id or one that is not positive skips this name and its children; an id
                // that is not numeric makes Convert.ToInt32 throw.
                if (strParentSpaceID == "" || Convert.ToInt32(strParentSpaceID) <= 0)
                    continue;
                
                arrParentSpaceID.Add(strParentSpaceID);

                // The result lists each parent id followed by the ids its child builder returned,
                // parent by parent in input order, e.g. [p1, c1a, c1b, p2, c2a].
                List<string> arrSonSpace = f(strParentSpaceID, lstSpaceNum[i], strStaID, strVolID, strStID, strLineID, bCarding);
                arrParentSpaceID.AddRange(arrSonSpace);
            }
            
            return arrParentSpaceID;
        }

        /*依据"全站推荐间隔提取总表"，生成间隔级别间隔。如"1#主变间隔"下，生成子间隔“1#主变低压侧”、“1#主变本体”、“1#主变中压侧
        */
        public static List<string> CreateMainSonSpace(string strSpaceID, string strSpaceNum, string strStaID, string strVolID, string strStID, string strLineID, bool bCarding)
        {
            List<string> arrSonSpaceID = new List<string>();
            
            //判断是否为线路变 找出与变电站关联的线路
            string strLine = CommonOpe.ToStr(DbAssist.GetSingleEx(strXmlFile, "GetStationHighVolLine", new object[] { strStaID }), "");
           
            // The first lookup uses the bay voltage plus the station's high-voltage line; if it
            // returns no rows, the second lookup uses the voltage alone.
            List < List<string>> arrStVolInfo = DbAssist.GetDataListEx(strXmlFile, "GetStVolRelationByVolLine", new object[] { strVolID, strLine });

            if (arrStVolInfo.Count == 0)
                arrStVolInfo = DbAssist.GetDataListEx(strXmlFile, "GetStVolRelationByVol", new object[] { strVolID });
            // GetVolInfo must return at least eight columns: the switch below reads indexes 0, 1,
            // 2, 5, 6 and 7.
            List<string> arrMainSpaceID = DbAssist.GetDataEx(strXmlFile, "GetVolInfo", new object[] { strStaID });

            int iOrderNum = 1;
            YaoXin.CStation station = new YaoXin.CStation(strStaID);
           
            for (int i = 0; i < arrStVolInfo.Count; i++)
            {
                string strMainVolID;  string strOtherVolID;                
                // The bay type name in column 1 picks which GetVolInfo columns give the child's
                // main and other voltage ids; any type not listed takes column 0 with column 5.
                switch (arrStVolInfo[i][1])
                {
                     //特殊间隔
                    case "主变低压侧": strMainVolID = arrMainSpaceID[2].ToString(); strOtherVolID = arrMainSpaceID[7].ToString(); break;
                    case "主变本体": strMainVolID = arrMainSpaceID[0].ToString(); strOtherVolID = "0"; break;
                    case "主变中压侧": strMainVolID = arrMainSpaceID[1].ToString(); strOtherVolID = arrMainSpaceID[6].ToString(); break;
                    //常规间隔
                    default:  strMainVolID = arrMainSpaceID[0].ToString(); strOtherVolID = arrMainSpaceID[5].ToString(); break;
                }

                string SpaceNum = string.Empty;
                // Outside carding mode, each of the four listed types gets the parent name plus a
                // suffix; other types, and every child in carding mode, are inserted with an empty
                // name.
                if (!bCarding)
                {
                    switch (arrStVolInfo[i][1])
                    {
                        case "主变本体": SpaceNum = strSpaceNum + "本体"; break;
                        case "主变高压侧": SpaceNum = strSpaceNum + "高压侧"; break;
                        case "主变中压侧": SpaceNum = strSpaceNum + "中压侧"; break;
                        case "主变低压侧": SpaceNum = strSpaceNum + "低压侧"; break;
                    }
                }

                string strdeciID = "";
                // The code is built from a prefix chosen by the main voltage id and the second
                // character of the parent name. Example: parent "#2主变" with main voltage "12"
                // gives "202", and with "16" gives "01" + (2-1) = "011". Any other voltage id
                // leaves the code empty.
                if (strMainVolID == "12")
                {
                   strdeciID = "20" + strSpaceNum.Substring(1, 1);
                }
                else if (strMainVolID == "13")
                    strdeciID = "10" + strSpaceNum.Substring(1, 1);
                else if(strMainVolID == "15")
                    strdeciID = "30" + strSpaceNum.Substring(1, 1);
                else if (strMainVolID == "16")
                    strdeciID = "01" + (int.Parse( strSpaceNum.Substring(1, 1))-1).ToString();
                // The same CreateSonSpace statement is used by the bunch builder, with the same
                // ten parameter positions.
                string strSonSpaceID = DbAssist.InsertCommandGetIDEx(strXmlFile, "CreateSonSpace", new object[] { SpaceNum, arrStVolInfo[i][0], "1", strSpaceID, strStaID, strVolID,
                                                                                                                    iOrderNum, strMainVolID, strOtherVolID,strdeciID});
                // A failed insert is skipped without a task, and iOrderNum does not advance, so
                // the order numbers of the children that were inserted stay consecutive from 1.
                if (string.IsNullOrEmpty(strSonSpaceID))
                    continue;
                                
                arrSonSpaceID.Add(strSonSpaceID);
                SpaceBackEdit.AddTask(strSonSpaceID, SpaceBackEdit.ExecType.eCreate, bCarding, "");
                iOrderNum++;
            }
            return arrSonSpaceID;
        }
        public static List<string> CreateBunchSonSpace( string strSpaceID, string strSpaceNum, string strStaID, string strVolID, string strStID, string strLineID, bool bCarding)
        {
            List<string> arrSonSpaceID = new List<string>();

            // Looks up the bay-type ids for edge switch and middle switch by their names in column
            // 1; if either name is absent, an empty type id is passed on.
            List<List<string>> arrBKGAndZKG = DbAssist.GetDataListEx(strXmlFile, "GetBKGAndZKG");
            string strBKG = "";
            string strZKG = "";
            for (int i = 0; i < arrBKGAndZKG.Count; ++i)
            {
                if (arrBKGAndZKG[i][1].ToString() == "边开关")
                    strBKG = arrBKGAndZKG[i][0].ToString();
                else if (arrBKGAndZKG[i][1].ToString() == "中开关")
                    strZKG = arrBKGAndZKG[i][0].ToString();
            }
            // The second character of the bunch name is matched against 一 to 九 to get a digit.
            // Example: "第三串" gives "3". A character outside that list leaves strNum empty.
            List<string> lstChinese = new List<string>(){ "一", "二", "三", "四", "五", "六", "七", "八", "九" } ; 
            string strNum = "";
            for(int i = 0; i < lstChinese.Count; i++)
            {
                if(lstChinese[i].Equals(strSpaceNum.Substring(1,1)))
                {
                    strNum = (i+1).ToString();
                    break;
                }
            }

            // Bunch children are inserted with empty names.
            strSpaceNum = "";
            // Makes three children in order: edge switch at index "1", middle at "2", edge at "3".
            // Their switch numbers are "50" + digit + index, e.g. "5031", "5032", "5033" for the
            // third bunch, or "501" to "503" when no digit was found.
            string strSonSpace = CreateBunchSonSpace( strSpaceID, strSpaceNum, strStaID, strVolID, strBKG, "1", strLineID, bCarding, "50"+ strNum+"1");
            if (!string.IsNullOrEmpty(strSonSpace))
                arrSonSpaceID.Add(strSonSpace);
            strSonSpace = CreateBunchSonSpace(strSpaceID, strSpaceNum, strStaID, strVolID, strZKG, "2", strLineID, bCarding, "50" + strNum +"2");
            if (!string.IsNullOrEmpty(strSonSpace))
               arrSonSpaceID.Add(strSonSpace);
            strSonSpace = CreateBunchSonSpace(strSpaceID, strSpaceNum, strStaID, strVolID, strBKG, "3", strLineID, bCarding, "50" + strNum + "3");
            if (!string.IsNullOrEmpty(strSonSpace))
                arrSonSpaceID.Add(strSonSpace);
            return arrSonSpaceID;
        }

        public static string CreateBunchSonSpace(string strSpaceID, string strSpaceNum, string strStaID, string strVolID, string strStID, string strSpaceidx, string strLineID, bool bCarding, string switchNum)
        {
            // strStID is the child's bay type (edge or middle switch) and strSpaceidx its order
            // index. An eCreate task is queued with the returned id.
            string strSonSpace = DbAssist.InsertCommandGetIDEx(strXmlFile, "CreateSonSpace", new object[] { strSpaceNum, strStID, "1", strSpaceID, strStaID, strVolID,
                                                                                                                    strSpaceidx, "", strLineID, switchNum});
            SpaceBackEdit.AddTask(strSonSpace, SpaceBackEdit.ExecType.eCreate, bCarding, "");

            return strSonSpace;
        }

        /// <summary>
        /// 复制间隔信号信息
        /// </summary>
        /// <param name="strSrcSpaceId">复制间隔编号</param>
        /// <param name="strDestSpaceId">目标间隔编号</param>
        /// <param name="cDestSpace">目标间隔对象</param>
        /// <param name="bRefresh">是否刷新目标间隔</param>
        /// <param name="bCarding">是否输梳模式</param>
        public static void CopySpaceSignal(string strSrcSpaceId, string strDestSpaceId, YaoXin.CSpace cDestSpace, bool bRefresh, bool bCarding)
        {
            DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            XmlHelper xmlhelper = GetXmlObj();

            // Carding mode ignores the source bay and bRefresh, and builds the destination's
            // standard signals from scratch.
            if (bCarding)
            {
                cDestSpace.MakeYxStandardSignal(true);
            }
            else
            {
                List<string> lsSQL = new List<string>();
                // Both copy statements are rendered with the source and destination ids and run
                // together as one batch; the refresh only happens after both have run.
                lsSQL.Add(db.GetSQL(xmlhelper.GetNodeValue("CopySpaceSignal"), new object[] { strSrcSpaceId, strDestSpaceId }));
                lsSQL.Add(db.GetSQL(xmlhelper.GetNodeValue("CopySpaceStandardSignal"), new object[] { strSrcSpaceId, strDestSpaceId }));
                db.ExecuteHugeCommands(lsSQL, 200);

                if (bRefresh)
                    cDestSpace.RefreshSignal(true, true, false);
            }
        }

        /// <summary>
        /// 更新信号处置关系，实质是通过deciid关连到台件，否则，是没归属
        /// </summary>
        public static void UpdateSignalDeciid(List<string> lstID, string strSpaceID, string strStaID, string tabSelType)
        {
            // The device id is resolved from the original strSpaceID, before a "0" is swapped for
            // the spare bay's id below, so GetDeciid can resolve or create the spare device
            // itself.
            string strDeciid = GetDeciid(strSpaceID, strStaID);
            XmlHelper xmlhelper = new XmlHelper(strXmlFile);
            DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            List<string> lsSQL = new List<string>();
            // "0" means move to the spare bay. If GetWHGSpace finds no row, strSpaceID stays "0"
            // and is written as it is.
            if (strSpaceID == "0")
            {
                // 移到备用间隔需要找当前变电站备用间隔
                List<string> arrWHGspaceid = DbAssist.GetDataEx(strXmlFile, "GetWHGSpace", new object[] { strStaID });
                if (arrWHGspaceid.Count > 0)
                    strSpaceID = arrWHGspaceid[0];
            }

            // tabSelType is used directly as the SQL node name, so it selects which update
            // statement runs.
            string updateId = xmlhelper.GetNodeValue(tabSelType);
            for (int i = 0; i < lstID.Count; i++)
            {
                // Each entry is a comma-separated parameter list; the device id and bay id are
                // added at the end. Example: "11,22" becomes parameters ["11", "22", deciid,
                // spaceId].
                string[] arrID = lstID[i].Split(',');
                arrID = arrID.Concat(new string[] { strDeciid, strSpaceID }).ToArray();
                lsSQL.Add(db.GetSQL(updateId, arrID));

                // The log label is tabSelType with "Update" and "SignalDeciid" removed; e.g.
                // "UpdateYxSignalDeciid" is logged as "Yx".
                DbAssist.AddAuditLog(AuditLogType.Modify, String.Format("【{0}信号划归/移除间隔】信号id：{1}", tabSelType.Replace("Update", "").Replace("SignalDeciid", ""), lstID[i]));
            }

            if (lsSQL.Count > 0)
                db.ExecuteHugeCommands(lsSQL, 200);
        }

        public static string GetDeciid(string strSpaceID, string strStaID)
        {
            // For "0" (spare bay), returns the station's existing empty device if there is one.
            // Otherwise it inserts a spare bay, then a device for it, and continues with the new
            // bay's id. For any other bay it returns that bay's device, and inserts one if none
            // exists. Any empty insert id throws.
            string strDeciid = "0";
            // 解掉间隔，变成备用间隔，需要找台件
            if (strSpaceID == "0")
            {
                // Returns at once when the station already has an empty device, without the
                // run-device lookup below.
                object objDeciid0 = DbAssist.GetSingleEx(strXmlFile, "GetEmptyDevice", new object[] { strStaID });
                if (objDeciid0 != null)
                    return objDeciid0.ToString();
                else
                {
                    BaseData bd = new BaseData();
                    // 该站第一次分配备用间隔
                    strSpaceID = DbAssist.InsertCommandGetIDEx(strXmlFile, "AddRunSpace", new object[] { "", strStaID, "0", "0", bd.DefaultSpaceType, "1", "", "" });
                    // From here strSpaceID holds the new spare bay, so the lookup below runs
                    // against that bay.
                    if (string.IsNullOrEmpty(strSpaceID))
                        throw new Exception("插入间隔失败！");  
                    
                    strDeciid = DbAssist.InsertCommandGetIDEx(strXmlFile, "AddRunDevice", new object[] { strSpaceID, "0", "0", "0" });
                    if (string.IsNullOrEmpty(strDeciid))
                        throw new Exception("插入设备失败！"); 
                }
                
            }

            // The lookup runs for every non-spare bay, and for a spare bay that was just created
            // here.
            object objDeciid = DbAssist.GetSingleEx(strXmlFile, "GetRunDevice", new object[] { strSpaceID });
            if (objDeciid == null)
            {
                strDeciid = DbAssist.InsertCommandGetIDEx(strXmlFile, "AddRunDevice", new object[] { strSpaceID, "0", "0", "0" });
                if (string.IsNullOrEmpty(strDeciid))
                    throw new Exception("插入设备失败！"); 
            }
            else
            {
                strDeciid = objDeciid.ToString();
            }

            return strDeciid;
        }
        //导出信号清单
        public static List<List<string>> GetSpaceSignalRela(string strStaID)
        {
            DbAssist.AddAuditLog(AuditLogType.Show, String.Format("【获取信号处置情况】变电站id：{0}", strStaID));

            List<List<string>> lst = new List<List<string>>();
            // An empty station id gives an empty list, not null, unlike GetSpaceList; the audit
            // entry is still written first.
            if (string.IsNullOrEmpty(strStaID))
                return lst;

            List<List<string>> lstSpaces = DbAssist.GetDataListEx(strXmlFile, "GetAllSpaceListExt", new object[] { strStaID });
            // Runs one export query per bay, with the bay id taken from column 0, and appends the
            // rows in bay order, so all rows of a bay sit together.
            lstSpaces.ForEach((List<string> lstInfo) => lst.AddRange(DbAssist.GetDataListEx(strXmlFile, "GetSpaceSignalRelaExportSelfCheck", new object[] { lstInfo[0]})));
            return lst;
        }

        /// <summary>
        /// Reads every station row once and returns three counts: [all stations, stations with
        /// isFocus "1", those with importstate "1" as well]. Example: 10 rows, 6 focused, 2 of them
        /// imported gives [10, 6, 2].
        /// </summary>
        public List<int> GetInitStationByConidtion()
        {
            DbAssist.AddAuditLog(AuditLogType.Show, "【获取初始化变电站】");
            List<int> lst = new List<int>();
            DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            XmlHelper xmlhelper = GetXmlObj();

            string strSql = xmlhelper.GetSqlString("GetStation");
            strSql += xmlhelper.GetSqlString("OrderByStationName");

            int cnt = 0;
            int cntYz = 0;
            int cntInit = 0;
            using (IDataReader dr = db.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    cnt = cnt + 1;
                    // The third count is nested inside the focus check, so it is always no larger
                    // than the second.
                    if (dr["isFocus"].ToString() == "1")//在运
                    {
                        cntYz = cntYz + 1;
                        if (dr["importstate"].ToString() == "1")
                        {
                            cntInit = cntInit + 1;
                        }
                    }
                }
            }

            lst.Add(cnt);
            lst.Add(cntYz);
            lst.Add(cntInit);
            return lst;
        }
        /// <summary>
        /// Same scan and query as GetInitStationByConidtion; only the third count changes, counting
        /// focused stations whose isCarding is "2".
        /// </summary>
        public List<int> GetSelectStationByConidtion()
        {
            DbAssist.AddAuditLog(AuditLogType.Show, "【获取梳理变电站】");
            List<int> lst = new List<int>();
            DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            XmlHelper xmlhelper = GetXmlObj();

            string strSql = xmlhelper.GetSqlString("GetStation");
            strSql += xmlhelper.GetSqlString("OrderByStationName");


            int cnt = 0;
            int cntYz = 0;
            int cntInit = 0;

            using (IDataReader dr = db.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    cnt = cnt + 1;
                    if (dr["isFocus"].ToString() == "1")//在运
                    {
                        cntYz = cntYz + 1;
                        if (dr["isCarding"].ToString() == "2")//输梳中
                        {
                            cntInit = cntInit + 1;
                        }
                    }
                }
            }
            lst.Add(cnt);
            lst.Add(cntYz);
            lst.Add(cntInit);
            return lst;
        }
        /// <summary>
        /// 获取全部的变电站名称
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllStationName()
        {
            List<string> lsReturn = new List<string>();
            List<List<string>> lsAllStation = DbAssist.GetDataListEx(strXmlFile, "GetAllStationName");
            // Keeps only column 0 of each row. AddStation uses this list to check for duplicate
            // names.
            lsAllStation.ForEach((List<string> arrStation) => lsReturn.Add(arrStation[0]));
            return lsReturn;
        }
        /// <summary>
        /// 获取全部的变电站名称
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllJointStation()
        {
            List<string> lsReturn = new List<string>();
            List<List<string>> lsAllStation = DbAssist.GetDataListEx(strXmlFile, "GetAllJointStation");
            lsAllStation.ForEach((List<string> arrStation) => lsReturn.Add(arrStation[0]));
            return lsReturn;
        }
        /// <summary>
        /// 获取主变电压等级
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetVoltage()
        {
            Dictionary<string, string> dicVoltage = new Dictionary<string, string>();
            List<List<string>> lsSpaceType = DbAssist.GetDataListEx("BaseDataSql.xml", "GetVoltage");
            // The key is the voltage name with "kV" removed and the value is its id; two names
            // that are equal after removal make Dictionary.Add throw.
            lsSpaceType.ForEach((List<string> arrVoltage) => dicVoltage.Add(arrVoltage[1].Replace("kV", ""), arrVoltage[0]));
            return dicVoltage;
        }
        /// <summary>
        /// Returns "" when every name was new and all inserts ran, or the clashing names, each in
        /// quotes and joined with "、", when none were inserted. Names are only checked against
        /// names already stored, not against each other.
        /// </summary>
        public string AddStation(List<string> lsStationName, string strVol)
        {
            UserInfo ui = Class1.GetUserInfo();
            DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            List<string> lsSQL = new List<string>();
            List<string> lsAllStationName = GetAllStationName();
            List<string> lsRepeatName = new List<string>();
            string strSql = GetXmlObj().GetSqlString("InsertStation").TrimEnd();
            lsStationName.ForEach((string strStationName) =>
            {
                if (lsAllStationName.Contains(strStationName))
                {
                    lsRepeatName.Add("\"" + strStationName + "\"");
                }
                // Statements are built for every name before the duplicate check, and include the
                // user's department, user number and the client address from HttpContext.Current,
                // so this needs an active request.
                lsSQL.Add(db.GetSQL(strSql, new object[] { strStationName, strVol, ui.OtherInfo["systemdeptid"], ui.UserNum, HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"] }));
            });
            // The check is all or nothing: one existing name blocks the whole batch.
            if (lsRepeatName.Count == 0)//如果变电站名字都不重复，则插入
            {
                db.ExecuteHugeCommands(lsSQL, 200);
            }

            return string.Join("、", lsRepeatName.ToArray());
        }
        /// <summary>
        /// 间隔分配全部的SQL
        /// </summary>
        /// <param name="strSpaceID">间隔ID</param>
        /// <returns></returns>
        private List<string> GetSpaceAutoRelaSQL(string strSpaceID)
        {
            
            // 该变电站中包含全站事故总信息的间隔不按匹配规则匹配，按关键字个数最多匹配
            string strSpaceNum = DbAssist.GetSingleEx(strXmlFile, "GetSpaceNum", new object[] { strSpaceID }).ToString();
            // A bay whose name contains "全站事故总" switches both the standard-signal list and the
            // rule query to their "1" variants.
            bool quanzhanshgz = false;
            if(strSpaceNum.Contains("全站事故总"))
            {
                quanzhanshgz = true;
            }
            // 1. 特殊处置(事故总、告警总、通用)
            SpaceAutoRelaSpecial(strSpaceID);

  
            // 2. 自动卡键的处理方式-按关键字宽松处理，剩余的信号按组件特征匹配
            SpaceAutoRelaByKey(strSpaceID, quanzhanshgz);
            

            // The two passes above have already run their statements. Only the final matching is
            // returned as SQL, for AutoRela to run in one batch.
            XmlHelper xmlhelper = GetXmlObj();
            DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            List<string> lsSQL = new List<string>();
            string strPriority = "0";
            string strRemark = "自动处置";
            // 信号清单
            List<List<string>> lsSpaceSignal = DbAssist.GetDataListEx(strXmlFile, "GetAutoSpaceSignalRelaSelfCheck", new object[] { strSpaceID });
            // 标准信号清单
            string strSqlID = "GetAutoSpaceStanSignalSelfCheck";
            // The same flag is passed on to SpaceAutoRelaByKey and GetStandardRule, so all three
            // lookups use the same variant.
            if (quanzhanshgz)
            {
                strSqlID = "GetAutoSpaceStanSignal1SelfCheck";
            }
            // GetMatchSignal looks up a rule for each standard signal by its id, so every standard
            // signal id here must also be a key in dicStanSignalRule.
            List<List<string>> lsStanSpaceSignal = DbAssist.GetDataListEx(strXmlFile, strSqlID, new object[] { strSpaceID });
            // 标准信号匹配规则
            Dictionary<string, string> dicStanSignalRule = GetStandardRule(strSpaceID, quanzhanshgz);
            // GetMatchSignal only produces MatchKeep and NoMatchKeep entries, so the switch below
            // sets a value for each entry.
            List<MatchInfo> lsMatchInfo = GetMatchSignal(strSpaceID, lsSpaceSignal, lsStanSpaceSignal, dicStanSignalRule);
            // Unmatched ids stay "0". The priority is always "0" and the remark is always "自动处置".
            lsMatchInfo.ForEach((MatchInfo MInfo) =>
            {
                // 替换空为0
                string strSpaceSignalID = "0";
                string strStanSignalID = "0";
                string strSpaceSignal = "";
                string strSpaceSignalST = "";
                //匹配到标准信号的说明
                string strStandSignalDes = "";//标准信号说明
                string strSuggest = "";
                switch (MInfo.suggesttype)
                {
                    // A matched row stores the standard signal's text, code and description, and
                    // suggestion "0".
                    case SuggestType.MatchKeep:
                        strSpaceSignalID = MInfo.arrSpaceSignalInfo[0];
                        strStanSignalID = MInfo.arrStanSignalInfo[0];
                        strSpaceSignal = MInfo.arrStanSignalInfo[1];
                        strSpaceSignalST = MInfo.arrStanSignalInfo[2];
                        strStandSignalDes = MInfo.arrStanSignalInfo[3];
                        strSuggest = "0";
                        break;
                    // An unmatched row keeps the bay signal's own text, code and description, uses
                    // standard id "0" and suggestion "4".
                    case SuggestType.NoMatchKeep:
                        strSpaceSignalID = MInfo.arrSpaceSignalInfo[0];
                        strSpaceSignal = MInfo.arrSpaceSignalInfo[1];
                        strSpaceSignalST = MInfo.arrSpaceSignalInfo[2];
                        strStandSignalDes = MInfo.arrSpaceSignalInfo[3];
                        strSuggest = "4";
                        break;
                }
                // Rows are inserted with a final "1" flag, the same value both auto passes use.
                lsSQL.Add(db.GetSQL(xmlhelper.GetSqlString("InsertSpaceSignalRelaSelfCheck"), new object[] { strSpaceSignalID, strStanSignalID, strSpaceSignal, strSpaceSignalST, strStandSignalDes, strPriority, strSuggest, strRemark, "1" }));
            });
            return lsSQL;
        }
        /// <summary>
        /// 间隔分配SQL-信号清单-特殊信号
        /// </summary>
        /// <param name="strSpaceID"></param>
        private void SpaceAutoRelaSpecial(string strSpaceID)
        {
            // Writes a relation row with standard id "0" and suggestion "4" for every bay signal
            // whose text contains any keyword from the AutoCardingChar setting. If that setting is
            // empty, Split gives one empty keyword, which every text contains.
            XmlHelper xmlhelper = GetXmlObj();
            DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            List<string> lsSQL = new List<string>();
            string strStanSignalID = "0";//标准信号ID
            string strPriority = "0";//优先级
            string strRemark = "自动处置";//备注
            string strSuggest = "4";//建议处置 未匹配标准，多余可保留
            // 特殊信号-只要含"告警总、事故总、当地监控总告、通用"不需要再核对
            List<string> lsChar = CommonOpe.GetConfig("Config", "AutoCardingChar").Split(',').ToList();
            // The signal text in column 1 is searched as stored, without the replacements that
            // SpaceAutoRelaByKey applies.
            List<List<string>> lsSpaceSignal = DbAssist.GetDataListEx(strXmlFile, "GetAutoSpaceSignalRelaSelfCheck", new object[] { strSpaceID });
            lsSpaceSignal.ForEach((List<string> arrSpaceSignal) =>
            {
                string strSpaceSignalID = arrSpaceSignal[0];
                string strSignal = arrSpaceSignal[1];
                string strSpaceSignalST = arrSpaceSignal[2];
                string strStandSignalDes = arrSpaceSignal[3];
                if (lsChar.Exists((string strChar) => strSignal.Contains(strChar)))
                {
                    lsSQL.Add(db.GetSQL(xmlhelper.GetSqlString("InsertSpaceSignalRelaSelfCheck"), new object[] { strSpaceSignalID, strStanSignalID, strSignal, strSpaceSignalST, strStandSignalDes, strPriority, strSuggest, strRemark, "1" }));
                } 
            });
            // The batch runs here, before SpaceAutoRelaByKey starts.
            db.ExecuteHugeCommands(lsSQL, 200);
        }
        /// <summary>
        /// 间隔分配SQL-信号清单-自动卡键特殊匹配
        /// </summary>
        /// <param name="strSpaceID"></param>
        private void SpaceAutoRelaByKey(string strSpaceID,bool flag)
        {
            XmlHelper xmlhelper = GetXmlObj();
            DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            List<string> lsSQL = new List<string>();
            // Maps DeviceID to DevNum; a standard signal's device number must appear in the bay
            // signal text for a match. A repeated DeviceID would make Dictionary.Add throw.
            Dictionary<string, string> dicDevice = new Dictionary<string, string>();
            YaoXin.CSpace cSpace = new YaoXin.CSpace(strSpaceID);
            IEnumerable<YaoXin.CDevice> arrDevice = cSpace.GetDevices();
            foreach (YaoXin.CDevice device in arrDevice)
            {
                dicDevice.Add(device.DeviceID, device.DevNum);
            }
            string strPriority = "0";//优先级
            string strRemark = "自动处置";//备注
            // 关键字替换字符
            Dictionary<string, string> dicReplace = new Dictionary<string, string>();
            // Column 0 is the text to find and column 1 its replacement; ReplaceChar uses them on
            // each bay signal before matching.
            List<List<string>> lsReplaceChar = DbAssist.GetDataListEx(strXmlFile, "GetCardingReplaceChar");
            lsReplaceChar.ForEach((List<string> arr) =>
            {
                dicReplace.Add(arr[0], arr[1]);
                });
            // 分合设备类型"XX分闸、XX合闸"
            List<string> lsCloseDeviceType = CommonOpe.GetConfig("Config", "CloseDeviceType").Split(',').ToList();
            // 匹配信号
            string strSuggest = "1";//建议处置 匹配到标准信号，但要修改描述或优先级
            Dictionary<string, List<string>> dicRelation = new Dictionary<string, List<string>>();
            // 所有卡键的关键字-如"母差保护A组屏%通用动作总出口" "母差保护A组屏%装置故障"
            List<string> lsTotalKey = new List<string>();
            // Groups the keys by description (column 0), and also keeps every key in one flat
            // list, which the overlap checks below use.
            List<List<string>> lsCardingRelation = DbAssist.GetDataListEx(strXmlFile, "GetCardingRelationSelfCheck", new object[] { strSpaceID });
            lsCardingRelation.ForEach((List<string> arr) =>
            {
                if (!dicRelation.ContainsKey(arr[0]))
                    dicRelation.Add(arr[0], new List<string>());
                dicRelation[arr[0]].Add(arr[1]);
                lsTotalKey.Add(arr[1]);
            });
            // 间隔信号
            List<List<string>> lsSpaceSignal = DbAssist.GetDataListEx(strXmlFile, "GetAutoSpaceSignalRelaSelfCheck", new object[] { strSpaceID });
            // 间隔标准信号清单
            string strSqlID = "GetAutoSpaceStanSignalSelfCheck";
            if(flag)
            {
                strSqlID = "GetAutoSpaceStanSignal1SelfCheck";
            }
            List<List<string>> lsStanSpaceSignal = DbAssist.GetDataListEx(strXmlFile, strSqlID, new object[] { strSpaceID });
            // Standard signals are taken in query order. A bay signal matched for one of them is
            // removed from the list, so later standard signals cannot match it.
            foreach (List<string> arrStanSignal in lsStanSpaceSignal)
            {
                string strStanSignalID = arrStanSignal[0];//标准信号ID
                string strStanSignal = arrStanSignal[1];//标准信号
                string strStanSignalST = arrStanSignal[2];
                string strStandSignalDes = arrStanSignal[3];//标准信号说明
                string strDescription = arrStanSignal[4];
                string strDeviceID = arrStanSignal[5];
                string strDevice = dicDevice.ContainsKey(strDeviceID) ? dicDevice[strDeviceID] : "";
                // A standard signal whose description has no keys is left for GetMatchSignal.
                if (!dicRelation.ContainsKey(strDescription))
                    continue;
                // 符合组件特征
                //判断是否为卡键,判断该卡键关键字
                List<string> lsKey = dicRelation[strDescription];
                // "%" becomes ".*" and Regex.IsMatch searches anywhere in the text. Example:
                // "母差保护A组屏%装置故障" matches "某母差保护A组屏X装置故障总". No other characters are escaped.
                for (int i = 0; i < lsKey.Count; i++)
                {
                    //能找到关键字说明为卡键
                    //判断是否用关键字来匹配
                    string strKey = lsKey[i].Replace("%", ".*");
                    //找到间隔下符合关键字的信号
                    List<int> lsIMove = new List<int>();
                    for (int iSpaceSignal = 0; iSpaceSignal < lsSpaceSignal.Count; iSpaceSignal++)
                    {
                        List<string> arrSpaceSignal = lsSpaceSignal[iSpaceSignal];
                        string strSpaceSignalID = arrSpaceSignal[0];
                        // The text is rewritten with ReplaceChar, with the "合位" suffix allowed,
                        // before any regex runs.
                        string strSpaceSignal = ReplaceChar(arrSpaceSignal[1], dicReplace, lsCloseDeviceType, true);
                        string strSpaceSignalST = arrSpaceSignal[2];
                        // If the standard signal has a device, the rewritten bay signal text must
                        // also contain that device number.
                        if (Regex.IsMatch(strSpaceSignal, strKey) && (string.IsNullOrEmpty(strDevice) || strSpaceSignal.Contains(strDevice)))
                        {
                            //判断是否是总信号和其余关键字交叉，如是且是子信号，则不能匹配，若是总信息，则能匹配
                            bool isCharMixed = lsTotalKey.Exists((string key) => Regex.IsMatch(strSpaceSignal, key.Replace("%", ".*")) && key != lsKey[i]);
                            //还要判断是否包含
                            bool isCharInclude = lsTotalKey.Exists((string key) => Regex.IsMatch(strSpaceSignal, key.Replace("%", ".*")) && key != lsKey[i] && lsKey[i].Contains(key));

                            // Rejected only if the signal also matches a different key that the
                            // current key does not contain, and the codes differ. Example: current
                            // key "%装置故障" and signal "X装置故障总" that also matches "%装置故障总" is
                            // rejected; with the keys the other way round it is accepted.
                            if (!(isCharMixed && !isCharInclude) || strStanSignalST == strSpaceSignalST)
                            {
                                lsSQL.Add(db.GetSQL(xmlhelper.GetSqlString("InsertSpaceSignalRelaSelfCheck"), new object[] { strSpaceSignalID, strStanSignalID, strStanSignal, strStanSignalST, strStandSignalDes, strPriority, strSuggest, strRemark, "1" }));
                                lsIMove.Add(iSpaceSignal);
                            }
                        }
                    }
                    // Indexes are removed from the highest down, so each RemoveAt leaves the
                    // remaining indexes valid.
                    lsIMove.Sort((int a, int b) => { return b - a; });//>从大到小排序
                    lsIMove.ForEach((int iMove) => { lsSpaceSignal.RemoveAt(iMove); });
                    lsIMove = new List<int>();
                }
            }
            db.ExecuteHugeCommands(lsSQL, 200);
        }
        /// <summary>
        /// 替换字符
        /// </summary>
        /// <param name="str"></param>
        /// <param name="dicReplace"></param>
        /// <param name="lsCloseDeviceType"></param>
        /// <param name="bSpaceSignal"></param>
        /// <returns></returns>
        private string ReplaceChar(string str, Dictionary<string, string> dicReplace, List<string> lsCloseDeviceType, bool bSpaceSignal)
        {
            // Replacements are applied one after another in dictionary order, so a later pair can
            // act on text written by an earlier one.
            foreach (KeyValuePair<string, string> kvp in dicReplace)
            {
                if (str.Contains(kvp.Key))
                {
                    str = str.Replace(kvp.Key, kvp.Value);
                }
            }
            // Only bay signal text gets the suffix. Example: if CloseDeviceType lists "开关", "1开关"
            // becomes "1开关合位". An empty setting gives one empty type, and every text ends with
            // that.
            if (bSpaceSignal && lsCloseDeviceType.Exists((string type) => str.EndsWith(type)))
            {
                str += "合位";
            }
            return str;
        }
        public void AutoRela(string strStationID)
        {
            DbAssist.AddAuditLog(AuditLogType.Modify, String.Format("【全站信号自动处置】变电站id：{0}", strStationID));
            DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            List<string> lsSQL = new List<string>();
            // Each bay's special and keyword passes run inside GetSpaceAutoRelaSQL. Only the
            // matching results collect here and run as one batch after every bay has been
            // processed.
            List<List<string>> lsSpace = DbAssist.GetDataListEx(strXmlFile, "GetAllSpaceList", new object[] { strStationID });
            lsSpace.ForEach((List<string> arrSpaceInfo) =>
            {
                string strSpaceID = arrSpaceInfo[0];
                lsSQL.AddRange(GetSpaceAutoRelaSQL(strSpaceID));
            });
            if (lsSQL.Count > 0)
                db.ExecuteHugeCommands(lsSQL, 200);
        }
        /// <summary>
        /// Pass one finds exact rule matches by suffix; pass two scores the bay signals still
        /// unmatched by similarity. A signal that gets a positive score below 75 gets no entry at
        /// all, so no relation row is written for it.
        /// </summary>
        public List<MatchInfo> GetMatchSignal(string strSpaceID, List<List<string>> lsSpaceSignal, List<List<string>> lsStanSignal, Dictionary<string, string> dicStanSignalRule)
        {
            // 获取台件Num和DeviceID对应关系
            Dictionary<string, string> dicDevice = new Dictionary<string, string>();
            YaoXin.CSpace cSpace = new YaoXin.CSpace(strSpaceID);
            IEnumerable<YaoXin.CDevice> lsDevice = cSpace.GetDevices();
            // A repeated DeviceID would make Dictionary.Add throw.
            foreach(YaoXin.CDevice device in lsDevice)
            {
                dicDevice.Add(device.DeviceID, device.DevNum);
            }
            // 关键字替换字符
            Dictionary<string, string> dicReplace = new Dictionary<string, string>();
            List<List<string>> lsReplaceChar = DbAssist.GetDataListEx(strXmlFile, "GetCardingReplaceChar");
            lsReplaceChar.ForEach((List<string> arr) =>{ dicReplace.Add(arr[0],arr[1]);});
            // 分合设备类型"XX分闸、XX合闸"
            List<string> lsCloseDeviceType = CommonOpe.GetConfig("Config", "CloseDeviceType").Split(',').ToList();
            // 信号清单-已匹配且校对的信号 位置-1避免重复检索
            List<MatchInfo> lsReturn = new List<MatchInfo>();
            List<List<string>> lsSpaceSignalExt = new List<List<string>>();
            lsSpaceSignal.ForEach((List<string> arrSpaceSignalInfo) =>
            {
                // Bay signal text is trimmed and rewritten, with the close suffix; standard text
                // below is rewritten without it.
                string strSpaceSignal = ReplaceChar(arrSpaceSignalInfo[1].Trim(),dicReplace,lsCloseDeviceType,true);
                
                foreach (List<string> arrStanSignalInfo in lsStanSignal)
                {
                    string strStandSignal = ReplaceChar(arrStanSignalInfo[1],dicReplace,lsCloseDeviceType,false);
                    // The indexer throws KeyNotFoundException if a standard signal id has no rule,
                    // so the rule query and the signal query must cover the same ids.
                    string strStanSignalRule = dicStanSignalRule[arrStanSignalInfo[0]].Trim();
                    string strSignalDeviceID = arrStanSignalInfo[5];
                    string strSignalDeviceType = arrStanSignalInfo[6];
                    string strSignalDevice = dicDevice.ContainsKey(strSignalDeviceID) ? dicDevice[strSignalDeviceID] : "";
                    // Empty rules are skipped. The "第二套" marker must be in both texts or in
                    // neither. Type "341" needs "接地刀闸" in the bay signal, and type "340" needs
                    // "刀闸" but not "接地刀闸".
                    if (string.IsNullOrEmpty(strStanSignalRule))
                        continue;
                    //匹配到规则，判断1码和装置特征
                    //第二套装置
                    if ((strSpaceSignal.Contains("第二套") && !strStandSignal.Contains("第二套")) ||( !strSpaceSignal.Contains("第二套") && strStandSignal.Contains("第二套")) )
                    {
                        continue;
                    }
                    else if (strSignalDeviceType == "341" && !strSpaceSignal.Contains("接地刀闸"))//接地刀闸
                    {
                        continue;
                    }
                    else if (strSignalDeviceType == "340" && (!strSpaceSignal.Contains("刀闸") || strSpaceSignal.Contains("接地刀闸")))//隔离开关
                    {
                        continue;
                    }
                    // Only the part after the last "/" is kept. Because strSpaceSignal is
                    // reassigned, later standard signals in this loop see the shortened text too.
                    if (strSpaceSignal.Contains("/"))
                        strSpaceSignal = strSpaceSignal.Split('/')[strSpaceSignal.Split('/').Length - 1];
                    // Compares the last N characters, where N is the rule length. Example: rule
                    // "控制回路断线" (6 characters) matches "1号断路器控制回路断线". Text shorter than the rule is
                    // compared whole, so it can only match if it equals the rule.
                    string strCheckSignalRule = strSpaceSignal.Length >= strStanSignalRule.Length ? strSpaceSignal.Substring(strSpaceSignal.Length - strStanSignalRule.Length, strStanSignalRule.Length) : strSpaceSignal;
                    // If the standard signal has a device, both the bay text and the standard text
                    // must contain its number.
                    if (strStanSignalRule == strCheckSignalRule && (string.IsNullOrEmpty(strSignalDevice) || (strSpaceSignal.Contains(strSignalDevice) && strStandSignal.Contains(strSignalDevice))))//匹配
                    {
                        MatchInfo MInfo = new MatchInfo();
                        MInfo.suggesttype = SuggestType.MatchKeep;
                        MInfo.arrSpaceSignalInfo = arrSpaceSignalInfo;
                        MInfo.arrStanSignalInfo = arrStanSignalInfo;
                        lsReturn.Add(MInfo);
                        // lsSpaceSignalExt holds the same list objects as lsSpaceSignal, so the
                        // membership test by reference is enough to exclude matched signals in
                        // pass two.
                        if (!lsSpaceSignalExt.Contains(arrSpaceSignalInfo))
                        {
                            lsSpaceSignalExt.Add(arrSpaceSignalInfo);
                        }
                        // The first standard signal that matches wins; later ones are not tried
                        // for this bay signal.
                        break;
                    }
                }
            });
            // 剩余的比较相似程度，相似度不低于75%的按匹配处理
            lsSpaceSignal = lsSpaceSignal.Where((List<string> arrSpaceSignalInfo) => !lsSpaceSignalExt.Contains(arrSpaceSignalInfo)).ToList();
            // Pass two uses the raw column 1 text, without trimming, replacements or "/"
            // splitting, and does not check "第二套".
            lsSpaceSignal.ForEach((List<string> arrSpaceSignalInfo) =>
            {
                string strSpaceSignal = arrSpaceSignalInfo[1];
                double dSimilar = 0.000;
                List<string> lsStanSig = new List<string>();
                foreach (List<string> arrStanSignalInfo in lsStanSignal)
                {
                    string strStanSignalID = arrStanSignalInfo[0];
                    string strStanSignalRule = dicStanSignalRule[strStanSignalID];
                    string strSignalDeviceID = arrStanSignalInfo[5];
                    string strSignalDeviceType = arrStanSignalInfo[6];
                    string strSignalDevice = dicDevice.ContainsKey(strSignalDeviceID) ? dicDevice[strSignalDeviceID] : "";
                    double dCurSimilar = 0.000;
                    if (strSignalDeviceType == "341" && !strSpaceSignal.Contains("接地刀闸"))//接地刀闸
                    {
                        continue;
                    }
                    else if (strSignalDeviceType == "340" && (!strSpaceSignal.Contains("刀闸") || strSpaceSignal.Contains("接地刀闸")))//隔离开关
                    {
                        continue;
                    }

                    if (!string.IsNullOrEmpty(strStanSignalRule))
                    {
                        // The device number must be in the rule text here, not the standard signal
                        // text as in pass one; failing this leaves the score at 0.
                        if (string.IsNullOrEmpty(strSignalDevice) || (strSpaceSignal.Contains(strSignalDevice) && strStanSignalRule.Contains(strSignalDevice)))
                        {
                            string strCheckSignalRule = strSpaceSignal.Length >= strStanSignalRule.Length ? strSpaceSignal.Substring(strSpaceSignal.Length - strStanSignalRule.Length, strStanSignalRule.Length) : strSpaceSignal;
                            // Class1.GetSimilar returns a percentage string; removing "%" gives a
                            // number from which 75 is the threshold below.
                            dCurSimilar = Convert.ToDouble(Class1.GetSimilar(strCheckSignalRule, strStanSignalRule).Replace("%", ""));
                        }
                        // Only a strictly higher score replaces the best, so on a tie the earlier
                        // standard signal is kept.
                        if (dCurSimilar > dSimilar)
                        {
                            dSimilar = dCurSimilar;
                            lsStanSig = arrStanSignalInfo;
                        }
                    }
                }
                // A bay signal whose text is exactly "备用" is always reported as unmatched.
                if (strSpaceSignal == "备用")
                {
                    dSimilar = 0;
                }

                // A score of 0 (no candidate scored) gives NoMatchKeep.
                if (dSimilar == 0.000)
                {
                    MatchInfo MInfo = new MatchInfo();
                    MInfo.suggesttype = SuggestType.NoMatchKeep;
                    MInfo.arrSpaceSignalInfo = arrSpaceSignalInfo;
                    lsReturn.Add(MInfo);
                }
                else if (dSimilar >= 75)
                {
                    // A score of at least 75 relates the signal to the best candidate; any score
                    // in between adds nothing.
                    MatchInfo MInfo = new MatchInfo();
                    MInfo.suggesttype = SuggestType.MatchKeep;
                    MInfo.arrSpaceSignalInfo = arrSpaceSignalInfo;
                    MInfo.arrStanSignalInfo = lsStanSig;
                    lsReturn.Add(MInfo);
                }
            });
            return lsReturn;
        }
        /// <summary>
        /// Maps standard signal id (column 0) to its rule text with every {...} segment removed;
        /// flag picks the whole-station variant. A repeated id would make Dictionary.Add throw.
        /// </summary>
        public static Dictionary<string, string> GetStandardRule(string strSpaceID,bool flag)
        {
            Dictionary<string, string> dicReturn = new Dictionary<string, string>();
            string strSql = "GetSpaceStandardSignalRuleSelfCheck";
            if (flag)
            {
                strSql = "GetSpaceStandardSignalRule1SelfCheck";
            }
            List<List<string>> lsStandardRule = DbAssist.GetDataListEx(strXmlFile, strSql, new object[] { strSpaceID });
            lsStandardRule.ForEach((List<string> arrStandardRule) =>
            {
                //com为1加密
                string strStandardRule = arrStandardRule[2] == "1" ? GudUsing.Encryption.Decrypt(arrStandardRule[1]) : arrStandardRule[1];
                // The match is lazy, so each brace pair is removed separately. Example:
                // "{a}控制{b}断线" becomes "控制断线".
                MatchCollection mc = Regex.Matches(strStandardRule, "{.*?}");
                for (int i = 0; i < mc.Count; i++)
                {
                    strStandardRule = strStandardRule.Replace(mc[i].ToString(), "");
                }
                dicReturn.Add(arrStandardRule[0], strStandardRule);
            });
            return dicReturn;

        }

        /// <summary>
        /// Same row handling as GetStandardRule, but covers every bay of a station through
        /// GetStaStandardSignalRule.
        /// </summary>
        public static Dictionary<string, string> GetStandardRuleByStaid(string strStaID)
        {
            Dictionary<string, string> dicReturn = new Dictionary<string, string>();
            List<List<string>> lsStandardRule = DbAssist.GetDataListEx(strXmlFile, "GetStaStandardSignalRule", new object[] { strStaID });
            lsStandardRule.ForEach((List<string> arrStandardRule) =>
            {
                //com为1加密
                string strStandardRule = arrStandardRule[2] == "1" ? GudUsing.Encryption.Decrypt(arrStandardRule[1]) : arrStandardRule[1];
                MatchCollection mc = Regex.Matches(strStandardRule, "{.*?}");
                for (int i = 0; i < mc.Count; i++)
                {
                    strStandardRule = strStandardRule.Replace(mc[i].ToString(), "");
                }
                dicReturn.Add(arrStandardRule[0], strStandardRule);
            });
            return dicReturn;

        }

        public static string GetStandardRuleStringByStaid(string strStaID)
        {
            DbAssist.AddAuditLog(AuditLogType.Show, String.Format("【获取间隔标准信号规则】变电站id：{0}", strStaID));
             StringBuilder sb = new StringBuilder();

            Dictionary<string, string> dicStandardRule = GetStandardRuleByStaid(strStaID);
            foreach (KeyValuePair<string, string> kvp in dicStandardRule)
            {
                // Produces one assignment statement per rule, joined with no separator, e.g.
                // "arrStandardRule['5'] = 'xx';". Keys and values are inserted as they are.
                sb.AppendFormat("arrStandardRule['{0}'] = '{1}';", kvp.Key, kvp.Value);

            }

            return sb.ToString();
        }
        /// <summary>
        /// 获取变电站统计数据
        /// </summary>
        /// <param name="strStationID"></param>
        /// <returns></returns>
        public static int[] GetStatistics(string strStationID)
        {
           
            // Returns six counts: [0..2] are bay signals total, related and unrelated; [3..5] are
            // the same for standard signals. A row counts as related when ifrela is not null, so
            // [1]+[2]=[0] and [4]+[5]=[3].
            DbAssist.AddAuditLog(AuditLogType.Show, String.Format("【获取在运站梳理统计数据】变电站id：{0}", strStationID));
            XmlHelper xmlhelper = GetXmlObj();
            // 全部为0
            int[] statistics = new int[6] { 0, 0, 0, 0, 0, 0 };
            DBAdapter db = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            // 间隔信号统计信息 总数 匹配数 未匹配数
            DataTable dt_space = db.ExecuteDataSet(db.GetSQL(xmlhelper.GetSqlString("GetSpaceSignalTotalSelfCheck"), new object[] { strStationID })).Tables[0];
            statistics[0] = dt_space.Rows.Count;
            statistics[1] = dt_space.Select("ifrela IS NOT NULL").Length;
            statistics[2] = dt_space.Select("ifrela IS NULL").Length;
            DataTable dt_stansignal = db.ExecuteDataSet(db.GetSQL(xmlhelper.GetSqlString("GetStanSignalTotalSelfCheck"), new object[] { strStationID })).Tables[0];
            statistics[3] = dt_stansignal.Rows.Count;
            statistics[4] = dt_stansignal.Select("ifrela IS NOT NULL").Length;
            statistics[5] = dt_stansignal.Select("ifrela IS NULL").Length;
            return statistics;
        }
        /// <summary>
        /// 变电站是否在归一流程中
        /// </summary>
        /// <returns></returns>
        public int IfStationInFlow(string strStaID)
        {
            DbAssist.AddAuditLog(AuditLogType.Show, String.Format("【判断变电站是否在流程中】变电站id：{0}", strStaID));
            FlowServer.FlowServer fs = new FlowServer.FlowServer(YshGrid.GetUserDB());
            fs.SetChartDB(YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain"));
            List<string> lsChartID = new List<string>();
            // Collects the keys of items the flow server reports for "223"; with none, the result
            // is 0 without a database query.
            Dictionary<string, List<FlowServer.ItemFlowNode>> dics = fs.GetItemsInFlow("223");
            foreach (KeyValuePair<string, List<FlowServer.ItemFlowNode>> kvp in dics)
            {
                lsChartID.Add(kvp.Key);
            }
            // Otherwise the station check gets the keys joined with commas as one parameter, and
            // its result is returned as it is.
            if (lsChartID.Count == 0)
                return 0;//在流程中个数为0
            // 判断变电站是否在该流程列表中
            return DbAssist.HasDataEx(strXmlFile, "GetStationInFlow", new object[] { string.Join(",", lsChartID.ToArray()), strStaID });
        }
        /// <summary>
        /// 根据变电站ID获取获取最大序列号
        /// </summary>
        /// <param name="staid"></param>
        /// <returns></returns>
        public static string GetMaxSerialCode(string staid)
        {
            // Null and DBNull both become "".
            object obj = DbAssist.GetSingleEx(strXmlFile, "GetMaxSerialCode", new object[] { staid });
            if (obj == null || obj == DBNull.Value)
                return "";
            else
                return obj.ToString();

        }

        /// <summary>
        /// 生成序列号
        /// 格式 YYYYMMDD-XXX 年月日-变电站内序号
        /// </summary>
        /// <param name="staid"></param>
        /// <returns></returns>
        public static string GenerateSerialCode(string staid)
        {
            // Builds "<date>-NNN", where the date is GetDateStr's output with dashes removed and
            // NNN is the next number for the station.
            DateTime Now = DateTime.Now;
            string date = Time.Format.GetDateStr(Now, true, true).Replace("-", ""); 
            //后三位：以变电站为单位，流水号逐站递增，不足前补0。
            

            if (string.IsNullOrEmpty(staid))
                return date + "-001";
            // With no station id, or no earlier code for today's prefix, the sequence starts at
            // "001".
            object obj = DbAssist.GetSingleEx(strXmlFile, "GetGenerateSerialCode", new object[] { staid, date + "-" });
            if (obj == null || obj == DBNull.Value)
                return date + "-001";

            // Keeps the text after the first dash of the part before any space, e.g. "<date>-009"
            // gives "009".
            string strSerialCode = obj.ToString().Split(' ')[0].Split('-')[1];
            // Putting "1" in front keeps the zero padding: "009" becomes 1009, plus 1 gives 1010,
            // and dropping the first digit gives "010".
            int iSerialCode = int.Parse("1" + strSerialCode) + 1;
            return date + "-" + iSerialCode.ToString().Substring(1);
        }
        /// <summary>
        /// 根据电压等级和债券判断 获取该组合下自动生成的间隔数在满足该状态下数量
        /// </summary>
        /// <param name="strCons"></param>
        /// <returns></returns>
        public static string GetSpaceCount(string strCons)
        {
            // Runs the GetSpaceCount query with strCons as its only parameter and returns the
            // value as a string through CommonOpe.ToStr.
            return CommonOpe.ToStr(DbAssist.GetSingleEx(strXmlFile, "GetSpaceCount", new object[] { strCons }),"");
        }

       /// <summary>
       /// Groups rows under the key column0 + "_" + column1, each holding [column2, column3] pairs
       /// in row order. Example: rows (A,B,x,y) and (A,B,z,w) give "A_B" with [[x,y],[z,w]].
       /// </summary>
       public static Dictionary<string, List<List<string>>> GetFactoryModel(string strDtid)
        {
            List<List<string>> lst = DbAssist.GetDataListEx(strXmlFile, "SelectFactoryModel", new object[] { strDtid});
            Dictionary<string, List<List<string>>> dict = new Dictionary<string, List<List<string>>>();
            for (int i = 0; i < lst.Count;i++)
            {
                if(dict.ContainsKey(lst[i][0]+"_"+lst[i][1]))
                {
                    List<string> lstvalue = new List<string>();
                    lstvalue.Add(lst[i][2]);
                    lstvalue.Add(lst[i][3]);
                    dict[lst[i][0] + "_" + lst[i][1]].Add(lstvalue);
                }else
                {
                    List<List<string>> lsttmp = new List<List<string>>();
                    List<string> lstvalue = new List<string>();
                    lstvalue.Add(lst[i][2]);
                    lstvalue.Add(lst[i][3]);
                    lsttmp.Add(lstvalue);
                    dict.Add(lst[i][0] + "_" + lst[i][1], lsttmp);
                }
            }
            return dict;
        }
       

        public static List<string> DeleteParentSpace(string strID, string strStaID, bool bCarding)
        {
            DbAssist.AddAuditLog(AuditLogType.Delete, String.Format("【删除主变和串】：主变和串id：{0}", strID));
            // The public overload always includes the parent itself.
            return  DeleteParentSpace(strID, strStaID, true, bCarding);
        }

        /// <summary>
        /// Runs one statement per id and returns the ids it processed; with bSelf false, only the
        /// children are handled.
        /// </summary>
        public static List<string> DeleteParentSpace(string strID, string strStaID, bool bSelf, bool bCarding)
        {
            // Children are found by their parent id through GetSonSpaceByPreId.
            List<string> lstSonID = DbAssist.GetDataEx(strXmlFile, "GetSonSpaceByPreId", new object[] { strID });
            // The parent is added last, so its children are processed first.
            if (bSelf)
                lstSonID.Add(strID);

            // Carding mode dismisses onto the spare device, which may be created now; otherwise
            // the rows are deleted, with an empty device id still passed as the second parameter.
            string strSqlNode = bCarding ? "DismissSpace" : "DeleteSpace";
            // 输梳模式下间隔不真删，改为解散并指向备用间隔的台件，否则直接删除
            string strEmptyDeciid = "";
            if(bCarding)
                strEmptyDeciid = GetDeciid("0", strStaID);
            lstSonID.ForEach((string id) => DbAssist.ExecuteSqlEx(strXmlFile, strSqlNode, new object[] { id, strEmptyDeciid}));
            
            return lstSonID;
        }
        /// <summary>
        /// One result from GetMatchSignal. arrStanSignalInfo is set only for MatchKeep; NoMatchKeep
        /// leaves it null. Both lists are the same objects as the query rows.
        /// </summary>
        public struct MatchInfo
        {
            public SuggestType suggesttype;
            public List<string> arrSpaceSignalInfo;
            public List<string> arrStanSignalInfo;
        }
        /// <summary>
        /// Signature shared by CreateMainSonSpace and the seven-parameter CreateBunchSonSpace, so
        /// CreateParentSpace can build either kind of child; it returns the ids of the children
        /// that were created.
        /// </summary>
        public delegate List<string> CreateSonSpace(string strSpaceID, string strSpaceNum, string strStaID, string strVolID, string strStID, string strLineID, bool bCarding);

    }
}
