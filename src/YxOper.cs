/*
 * Builds the lists of status signals that a project changed and prepares them for audit.
 * GetModifySignalList compares a station's signals in the edited bays between a stored version and
 * the current or finished state, and marks each signal as added, deleted, modified or unchanged.
 * GetYXAuditNewSignal turns that result into audit rows, merges stored audit flags, filters by
 * condition and sorts, and GetYxAuditInfo adds node-specific filtering on top. Status signals that
 * share a SignalID are merged by GetCombineSignalMain before any comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Linger.Common;
using DBAdapte;
using System.Reflection;

namespace renvoZa
{
    class YxOper
    {
        /// <summary>
        /// Returns a new XmlHelper over SignalData.xml on each call; GetSignalList,
        /// GetYXAuditNewSignal and IfTotalStationTransform take their SQL from it.
        /// </summary>
        public static XmlHelper GetXmlObj()
        {
            XmlHelper xmlHelper = new XmlHelper(@"SignalData.xml");
            return xmlHelper;
        }

        /// <summary>
        /// Returns the item's edited bay ids as a comma list with id 0 dropped. The list is wrapped
        /// in commas so ",0," also matches at the ends, e.g. "0,5" becomes ",0,5," then ",5," then
        /// "5", and "5,0,7" becomes "5,7".
        /// </summary>
        public static string GetEditSpaByItem(string itemid)
        {
            List<string> lsSpaceids = DbAssist.GetDataEx("SignalData.xml", "SelectEditSpaces", itemid);
            return ("," + string.Join(",", lsSpaceids) + ",").Replace(",0,", ",").TrimStart(',').TrimEnd(',');
        }

        /// <summary>
        /// 获取变更信号   包括 新增，删除，修改
        /// </summary>
        /// <param name="id">站id</param>
        /// <param name="versionid">版本id</param>
        /// <param name="strItem">项目id</param>
        /// <param name="bAllSignal">true 全部信号  false 修改信号（有新增，修改，删除，相同）</param>
        /// <returns></returns>
        public static List<YxSignal> GetModifyYXSignalList(string id, string versionid, string strItem,
            bool bAllSignal = false)
        {
            // Two status signals count as unchanged only when main text, warning level, device
            // signal and end signal all match; a difference in any one of these marks the signal
            // modified.
            JudgeEqualFunc<YxSignal> fJudge = (YxSignal s0, YxSignal s1) =>
                s0.MainSignal == s1.MainSignal && s0.WarnLevel == s1.WarnLevel &&
                s0.DeviceSignal == s1.DeviceSignal && s0.EndSignal == s1.EndSignal;
            return GetModifySignalList(fJudge, id, versionid, strItem, bAllSignal);
        }

        /// <summary>
        /// 获取修改信号   包括 新增，删除，修改
        /// </summary>
        /// <param name="id">站id</param>
        /// <param name="versionid">版本id</param>
        /// <param name="strItem">项目id</param>
        /// <param name="bAllSignal">true 全部信号  false 修改信号（有新增，修改，删除，相同）</param>
        /// <returns></returns>
        public static List<T> GetModifySignalList<T>(JudgeEqualFunc<T> fJudge,string id, string versionid, string strItem,
            bool bAllSignal = false) where T:BaseSignal
        {
            Type type = typeof (T);
            // Node names come from the type: the first two letters of its name, upper-cased. For
            // example, YxSignal gives "YX" and the old-signal node "GetYXSigByVersionInSpaces".
            string strTYpe = type.Name.Substring(0, 2).ToUpper();
            string strEdit = GetEditSpaByItem(strItem);
            // When no edited bay is left, "-1" is passed as the bay list instead of an empty
            // string.
            if (string.IsNullOrEmpty(strEdit)) strEdit = "-1";
            string strOldSigNode = "Get" + strTYpe + "SigByVersionInSpaces";
            string strNewSigNode = "Get" + strTYpe + "AllSigNewInSpaces";
            List<T> lsOldSignal = GetSignalList<T>(strOldSigNode, versionid, strEdit);

            List<T> lsNewSignal = new List<T>();
            // For a finished item, the new side is read from the item's end version with the same
            // versioned query as the old side. Otherwise it is the current signals of the station
            // in the edited bays.
            if (Class1.IsItemFinish("223", strItem))
            {
                string strEnd = DbAssist.GetSingle("GetEndVersionID", strItem).ToStr();
                lsNewSignal = GetSignalList<T>(strOldSigNode, strEnd, strEdit);

            }
            else
            {
                lsNewSignal = GetSignalList<T>(strNewSigNode, id, "", strEdit);
            }

            List<T> lsModifySignal = new List<T>();
            Dictionary<string, T> dicNewSignal = new Dictionary<string, T>();
            // Status signals are merged per SignalID on both sides before matching. Other types go
            // straight into the dictionary, where Add throws if two new signals share a SignalID.
            if (type == typeof (YxSignal))
            {
                lsOldSignal = CombineSignalByMain(lsOldSignal as List<YxSignal>) as List<T>;
                dicNewSignal = GetCombineSignalMain(lsNewSignal as List<YxSignal>) as Dictionary<string, T>;
            }
            else
            {
                foreach (T sig in lsNewSignal)
                {
                    dicNewSignal.Add(sig.SignalID, sig);

                }
            }
            // Audit opinions are loaded for every type but are used only for deleted "YX" signals
            // below.
            var opinion = GetSignalAuditOpinion(strItem, strTYpe);
            // Each old signal is matched to a new one by SignalID, and matched entries are removed
            // from dicNewSignal, so what remains afterwards is the added set. For example, old A,
            // B and new A', C, with A' different, gives A' modified, B deleted and C added, in
            // that order.
            for (int i = 0; i < lsOldSignal.Count; i++)
            {
                T old = lsOldSignal[i];
                bool bEqualFlag = false;
                if (dicNewSignal.ContainsKey(old.SignalID))
                {
                    T curnew = dicNewSignal[old.SignalID];


                    // A changed pair lists the new object, and for status signals the old main
                    // text is kept in BeforeSignal. Unchanged pairs are listed only when
                    // bAllSignal is set.
                    if (!fJudge(old, curnew)) //把前一个不相同的赋值state  =3  (修改)
                    {
                        curnew.SignalState = (int) AuditState.modify;
                        if (type == typeof (YxSignal))
                        {
                            (curnew as YxSignal).BeforeSignal = (old as YxSignal).MainSignal;
                        }
                        lsModifySignal.Add(curnew);
                    }
                    else if (bAllSignal)
                    {
                        curnew.SignalState = (int) AuditState.norm;
                        if (type == typeof (YxSignal))
                        {
                            (curnew as YxSignal).BeforeSignal = (old as YxSignal).MainSignal;
                        }
                        lsModifySignal.Add(curnew);
                    }
                    bEqualFlag = true;
                    dicNewSignal.Remove(old.SignalID);
                }
                if (!bEqualFlag)
                {
                    // A deleted signal lists the old object. A null remark first becomes empty,
                    // and for "YX" the opinion and remark are replaced by the stored audit ones
                    // when there are any.
                    old.SignalState = (int) AuditState.del;
                    if (type == typeof (YxSignal))
                    {
                        (old as YxSignal).BeforeSignal = "";
                    }
                    if(old.Remark==null) old.Remark = "";
                    if (strTYpe == "YX")
                    {
                        old.Opinion = opinion.ContainsKey(old.SignalID) ? opinion[old.SignalID][0] : old.Opinion;
                        old.Remark = opinion.ContainsKey(old.SignalID) ? opinion[old.SignalID][1] : old.Remark;
                    }
                    lsModifySignal.Add(old);
                }
            }
            // Anything still in dicNewSignal had no old counterpart, so it is marked added.
            foreach (T curnew in dicNewSignal.Values.ToList())  //把剩余的信号赋值state=1   （新增）
            {
                curnew.SignalState = (int) AuditState.add;
                if (type == typeof (YxSignal))
                {
                    (curnew as YxSignal).BeforeSignal = "";
                }
                lsModifySignal.Add(curnew);
            }

            // With bAllSignal, the rest of the versioned station outside the edited bays is
            // appended; telemetry ("YC") uses a node name ending in 1.
            if (bAllSignal)          //把站中非修改并且不相同的信号加上去
            {
                if (strTYpe == "YC")
                {
                    lsModifySignal.AddRange(GetSignalList<T>("Get" + strTYpe + "SigByVersionNotInSpaces1", versionid,
                        strEdit));
                }
                else
                {
                    lsModifySignal.AddRange(GetSignalList<T>("Get" + strTYpe + "SigByVersionNotInSpaces",
                        versionid,
                        strEdit));
                }
            }
            return lsModifySignal;
        }
        /// <summary>
        /// 获取相应信号的审核意见和备注
        /// </summary>
        /// <param name="strItemID"></param>
        /// <param name="strType"></param>
        /// <returns></returns>
        private static Dictionary<string, string[]> GetSignalAuditOpinion(string strItemID, string strType)
        {
            Dictionary<string, string[]> dicOpinion = new Dictionary<string, string[]>();
            var dbdata = DbAssist.GetDataList("GetSignalAuditOpinion", strItemID, strType);
            // Maps SignalID (column 0) to {opinion, remark} (columns 1 and 2); Add throws if the
            // query returns one SignalID twice.
            dbdata.ForEach(arrOpinion => dicOpinion.Add(arrOpinion[0], new[] {arrOpinion[1], arrOpinion[2]}));
            return dicOpinion;
        }

        public static List<T> GetSignalList<T>(string strNode, params string[] strParams)
        {
            // Reads the SQL text under strNode in SignalData.xml, fills its placeholders from
            // strParams through DBHelper.Format, and loads rows of T from ConnMain.
            XmlHelper xmlHelper = GetXmlObj();
            var db = YshGrid.GetCurrDBManager().GetDBAdapter(DbConnect.ConnMain.ToString());
            string sql = DBHelper.Format(db, xmlHelper.GetNodeValue(strNode), strParams);
            List<T> lsRetData = TableControl.GetSignal<T>(db, sql);

            return lsRetData;
        }
        public static List<YXAuditInfo> GetYxAuditInfo(string strStaId, string strNode, string strItem, string[] strCondition, string ifaudit,
        string strMsg)
        {
            // Every call writes an audit log entry with the station, item, node and message before
            // anything is read.
            DbAssist.AddAuditLog(AuditLogType.Show, $"【获取遥信审核信号】变电站id：{strStaId}；itemid：{strItem}；nodeid：{strNode}, {strMsg}");

            List<YXAuditInfo> allinfo = YxOper.GetYXAuditNewSignal(strStaId, strNode, strItem, strCondition, ifaudit);
            allinfo = allinfo.FindAll(auditinfo =>
            {
                // Filtering depends on the node. DddkAuditDot, DdbhAuditDot and DdfsAuditDot drop
                // signals whose IfLocation is "1". SdzdhAuditDot keeps signals with IfLocation "1"
                // or a SignalID containing "sta_", keeps bay signals ("space_") only when the main
                // text contains 间隔事故, and drops the rest. Any other node keeps everything.
                switch (strNode)
                {
                    case "DddkAuditDot":
                    case "DdbhAuditDot":
                    case "DdfsAuditDot":
                        return auditinfo.IfLocation != "1";
                    case "SdzdhAuditDot":
                        if (auditinfo.IfLocation == "1" || auditinfo.SignalID.Contains("sta_"))
                            return true;
                        else if (auditinfo.SignalID.Contains("space_"))
                            return auditinfo.MainSignal.Contains("间隔事故");
                        else return false;
                    default:
                        return true;
                }
            });
            List<YXAuditInfo> lsAuditInfos = SCVersion.GetYxAuditWithOperHtml(allinfo);

            return lsAuditInfos;
        }
        /// <summary>
        /// 获取最近版本的变更
        /// </summary>
        /// <param name="strStaId">变电站id</param>
        /// <param name="strNode">节点名称</param>
        /// <param name="strItemid">itemid</param>
        /// <param name="strCondition">电压等级，间隔类型，间隔名称，设备类型</param>
        /// <param name="strAudit">是否审核过</param>
        /// <returns></returns>

        public static List<YXAuditInfo> GetYXAuditNewSignal(string strStaId, string strNode, string strItemid, string[] strCondition, string strAudit)
        {
            // The item's last version at the station is the base of the comparison. With no
            // version, or for a total-station transform item, every station signal is listed,
            // merged per SignalID.
            string strSVID = SignalVersion.GetLastVersion(strItemid, strStaId);
            DBAdapter dbAdapter = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            XmlHelper xmlhelper = GetXmlObj();

            List<YXAuditInfo> lsAudit = new List<YXAuditInfo>();  //最终显示列表
            List<YxSignal> lsYxSig = new List<YxSignal>();  //变更信号列表

            //总站起始版本为空
            if (strSVID == "" || IfTotalStationTransform(strItemid))
            {
                //获取所有信号
                lsYxSig = TableControl.GetSignal<YxSignal>(dbAdapter.GetSQL(xmlhelper.GetSqlString("GetAllYXSig"), strStaId));
                //读取所有信号
                lsYxSig = CombineSignalByMain(lsYxSig);
            }
            else
            {
                // Otherwise only the signals changed since that version are listed, each carrying
                // its SignalState.
                lsYxSig = GetModifyYXSignalList(strStaId, strSVID, strItemid);
            }


            //所有变更遥信   key  主遥信  value 相应数据信息
            Dictionary<string, YXAuditInfo> dicAllYXInfo = new Dictionary<string, YXAuditInfo>();
            //变更遥信信息转化
            foreach (YxSignal curYxfo in lsYxSig)
            {
                // Copying field by field calls SetValue on curInfo with fields declared on
                // YxSignal and its bases. This works only while YXAuditInfo is YxSignal or derives
                // from it; otherwise SetValue throws.
                YXAuditInfo curInfo = new YXAuditInfo();

                // Copies every field of YxSignal and its bases, so the texts the converting setters
                // made (是, √, 合格) are kept as they are.
                for (Type t = typeof(YxSignal); t != null; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(curInfo, f.GetValue(curYxfo));
                // IfAudit and BaseSignal start empty and are filled below from stored audit rows;
                // State holds the numeric SignalState as text.
                curInfo.IfAudit = "";
                curInfo.BaseSignal = "";//匹配信号赋空
                curInfo.State = curYxfo.SignalState.ToString();  //state 是否是变更信号
                // A repeated SignalID keeps the first row.
                if (!dicAllYXInfo.ContainsKey(curYxfo.SignalID))
                {
                    dicAllYXInfo.Add(curYxfo.SignalID, curInfo);
                }

            }
            //操作步骤备注
            DBAdapter dpAud = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            // Stored audit rows for this item and node set IfAudit and BaseSignal on matching
            // signals; rows for signals that are not in the list are skipped.
            var strSql = dpAud.GetSQL(xmlhelper.GetSqlString("GetAuditInfo"), strItemid,strNode);
            using (var rs = dpAud.ExecuteReader(strSql))
            {
                while (rs.Read())
                {
                    string strSigID = rs["SignalID"].ToString();
                    if (!dicAllYXInfo.ContainsKey(strSigID))
                        continue;
                    YXAuditInfo auditinfo = dicAllYXInfo[strSigID];
                    auditinfo.IfAudit = rs["ifaudit"].ToString();
                    auditinfo.BaseSignal = rs["basesignal"].ToString();
                }
            }

            //获取条件下遥信信息
            foreach (KeyValuePair<string, YXAuditInfo> curInfo in dicAllYXInfo)
            {
                // Only signals that meet the voltage, bay and device conditions and the audit
                // filter are kept.
                if (!ConformCondition(curInfo.Value, strCondition, strAudit))
                {
                    continue;
                }
                else
                    lsAudit.Add(curInfo.Value);
            }
            // SortType "1" selects ComparerControlNew, and any other value selects
            // ComparerControl; both get the station and the base version.
            string csType = CommonOpe.GetConfig("SortType");
            if (csType == "1")
                lsAudit = ComparerControlNew.ComparerYxAudit(strStaId, lsAudit, strSVID);
            else
                lsAudit = ComparerControl.ComparerYxAudit(strStaId, lsAudit, strSVID);
            return lsAudit;
        }
        /// <summary>
        /// 是否符合条件     电压等级，间隔类型，间隔名称，设备类型,状态
        /// </summary>
        /// <param name="auditinfo">变更审核信息</param>
        /// <param name="strCondition">条件</param>
        /// <param name="strAudit">是否审核过</param>
        /// <returns></returns>
        private static bool ConformCondition(YXAuditInfo auditinfo, IList<string> strCondition, string strAudit)
        {
            bool bReturn = true;

            if (strCondition == null || strCondition.Count == 0)
                bReturn = true;
            else
            {
                // Each non-empty condition must match exactly: index 0 is voltage, 1 bay type, 2
                // bay name, and 3 device type when present. A non-null list with fewer than three
                // entries makes the indexing throw.
                if (strCondition[0] != "") bReturn &= auditinfo.Voltage == strCondition[0];
                if (strCondition[1] != "") bReturn &= auditinfo.SpaceType == strCondition[1];
                if (strCondition[2] != "") bReturn &= auditinfo.SpaceName == strCondition[2];
                if (strCondition.Count > 3 && strCondition[3] != "") bReturn &= auditinfo.DeviceType == strCondition[3];
            }
            // strAudit picks the audit filter. "" keeps all rows; "0" keeps unaudited rows
            // (IfAudit empty or "0"); "2" keeps rows with IfAudit "2". Any other value keeps rows
            // that are unaudited or have IfAudit "2", so for example IfAudit "1" is dropped.
            if (strAudit == "")
                return bReturn;
            else if (strAudit == "0") //未审核
                return bReturn &
                       (string.IsNullOrEmpty(auditinfo.IfAudit) ||
                        auditinfo.IfAudit == "0");
            else if (strAudit == "2") //不合格
                return bReturn & auditinfo.IfAudit == strAudit;
            else
                return bReturn &
                       (!(!string.IsNullOrEmpty(auditinfo.IfAudit) &&
                        !(auditinfo.IfAudit == "0")) || auditinfo.IfAudit == "2");

        }



        /// <summary>
        /// 判断项目是否是总站改造
        /// </summary>
        /// <param name="strItemID"></param>
        /// <returns></returns>
        public static bool IfTotalStationTransform(string strItemID)
        {
            DBAdapter dbadpt = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            XmlHelper xmlhelp = GetXmlObj();
            string strsql = dbadpt.GetSQL(xmlhelp.GetSqlString("GetMonspeline"), strItemID);
            // Returns true only when the GetMonspeline query returns a value whose text is "1"; no
            // value gives false.
            object obj = dbadpt.GetSingleValue(strsql);
            if (obj != null && obj.ToString() == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// 遥信布尔添加名称条件，未合并信号
        /// </summary>
        public static List<YxSignal> CombineSignalByMain(List<YxSignal> lsYxData)
        {
            Dictionary<string, YxSignal> dicYxMain = GetCombineSignalMain(lsYxData);
            return dicYxMain.Values.ToList();
        }

        public static Dictionary<string, YxSignal> GetCombineSignalMain(List<YxSignal> lsYxData)
        {
            Dictionary<string, YxSignal> dicYxMain = new Dictionary<string, YxSignal>(); //最终合并后的信号列表

            // The first signal seen for each SignalID is kept and changed in place, so objects in
            // lsYxData are altered. Later rows append their device and end signals after a CRLF
            // unless the text already contains them; for example, rows with devices A, B, A give
            // A, line break, B.
            foreach (YxSignal curYxData in lsYxData) //对遥信列表循环开始
            {
                //判断这个遥信有没有添加到最终的列表判断
                if (dicYxMain.ContainsKey(curYxData.SignalID))
                {
                    // Contains checks substrings, so a device text that is part of one already
                    // stored is not appended.
                    if (!dicYxMain[curYxData.SignalID].DeviceSignal.Contains(curYxData.DeviceSignal))
                    {
                        dicYxMain[curYxData.SignalID].DeviceSignal = dicYxMain[curYxData.SignalID].DeviceSignal +
                                                                     "\r\n" + curYxData.DeviceSignal;
                    }
                    if (!dicYxMain[curYxData.SignalID].EndSignal.Contains(curYxData.EndSignal))
                    {
                        dicYxMain[curYxData.SignalID].EndSignal = dicYxMain[curYxData.SignalID].EndSignal + "\r\n" +
                                                                  curYxData.EndSignal;
                    }
                }
                else
                {
                    dicYxMain.Add(curYxData.SignalID, curYxData);
                }
            }
            return dicYxMain;
        }

        /// <summary>
        /// Returns true when the two signals count as unchanged; GetModifySignalList marks a pair
        /// modified when it returns false.
        /// </summary>
        public delegate bool JudgeEqualFunc<T>(T s0, T s1);
    }
}
