/*
 * Runs queued edit tasks on spaces, each task a database row read through queries in
 * SpaceEditSql.xml and laid out as the column constants give. Entry points load the rows for a
 * space, parent, station or device and pass batches to ExecuteSingle or its self-check twin. These
 * mark the rows, claim each space in an application-wide executing list and dispatch on the task
 * type to CSpace and copy operations. They then release the space and mark the row done.
 * SetExecuteSpace and CheckExecuteSpace read and change that list only under Application.Lock, so
 * two requests cannot claim one space at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GudUsing;
using FreeGrid;
using DBAdapte;
using renvoZa;
using renvoZa.YaoXin;

namespace renvoZa
{
    public class SpaceBackEdit
    {
        /// <summary>
        /// AddTask stores the integer value in a task row, and SpaceExecute casts it back, so rows
        /// already stored depend on these numbers staying fixed.
        /// </summary>
        public enum ExecType : int
        {
            /// <summary>
            /// 生成点表
            /// </summary>
            eCreate = 0,
            /// <summary>
            /// 更新点表设备
            /// </summary>
            eUpdateDev = 1,
            /// <summary>
            /// 更新点表其他
            /// </summary>
            eUpdateNoDev = 2,
            /// <summary>
            /// 刷新验证项
            /// </summary>
            eRefreshSignal = 3,
            /// <summary>
            /// 复制信号
            /// </summary>
            eCopy = 4,
            /// <summary>
            /// 拷贝单间隔
            /// </summary>
            eCopyDevice = 5
        }
        /// <summary>
        /// Column positions in a task row as the task queries return it: execution id, space id,
        /// type, argument, item id and carding flag.
        /// </summary>
        private const int EXECID = 0;
        private const int SPACEID = 1;
        private const int EXECTYPE = 2;
        private const int EXECARG = 3;
        private const int ITEMID = 4;
        private const int CARDING = 5;

        /// <summary>
        /// True when the CheckIsExecuting statement counts more than zero for id.
        /// </summary>
        public static bool IsExecuting(string id)
        {
            return DbAssist.HasDataEx(DbConnect.ConnMain, "SpaceEditSql.xml", "CheckIsExecuting", id) > 0;
        }

        public static void DeleteTasks(string id)
        {
            DbAssist.ExecuteSqlEx(DbConnect.ConnMain, "SpaceEditSql.xml", "DeleteTasks", id);
        }

        /// <summary>
        /// Runs the same DeleteTasks statement on a connection the caller chooses.
        /// </summary>
        public static void DeleteTasks(string id,DbConnect dbConnect)
        {
            DbAssist.ExecuteSqlEx(dbConnect, "SpaceEditSql.xml", "DeleteTasks", id);
        }

        /// <summary>
        /// Parameters go in the order the AddTask statement takes them: id, numeric type, current
        /// time, argument, and the carding flag as "1" or "0", which SpaceExecute reads back by
        /// comparing with "1".
        /// </summary>
        public static void AddTask(string id, ExecType type, bool bCarding, string args)
        {
            DbAssist.ExecuteSqlEx(DbConnect.ConnMain, "SpaceEditSql.xml", "AddTask", id, (int)type, DateTime.Now, args,bCarding?"1":"0");
        }

        public static void AddTask(DbConnect dc,string id, ExecType type, bool bCarding, string args)
        {
            DbAssist.ExecuteSqlEx(dc, "SpaceEditSql.xml", "AddTask", id, (int)type, DateTime.Now, args, bCarding ? "1" : "0");
        }

        /// <summary>
        /// Runs one task row on cSpace. A type column that fails to parse leaves 0 and so runs as
        /// eCreate, and a number outside the enum matches no case, so only the two log lines are
        /// written.
        /// </summary>
        private static void SpaceExecute(CSpace cSpace, List<string> lst)
        {
            int nexectype = 0;
            int.TryParse(lst[EXECTYPE], out nexectype);
            ExecType type = (ExecType)nexectype;
            string itemid = lst[ITEMID];
            // Any value other than "1" means not carding; MakeSignal and RefreshSignal get the
            // opposite value as their first argument.
            bool bCarding = lst[CARDING] == "1";
            string args = lst[EXECARG];

            bool bCopySignal = true;
            bool bDestIsEmpty = false;

            Log.Add("执行异步操作开始，execid:" + lst[EXECID] + ",spaceid:" + lst[SPACEID] + ",exetype:" + ((int)type).ToString() + ",execarg:" + args + ",itemid:" + itemid + ",bcarding:" + lst[CARDING] + "。");
            switch (type)
            {
                // Create builds signals before devices, while eUpdateDev adds devices before it
                // rebuilds signals; only create passes true as the third argument of MakeSignal.
                case ExecType.eCreate:
                    {
                        cSpace.MakeSignal(!bCarding, true, true);
                        cSpace.AddDevice(bCarding);
                        break;
                    }
                case ExecType.eUpdateDev:
                    {
                        cSpace.AddDevice(bCarding);
                        cSpace.MakeSignal(!bCarding, true, false);
                        break;
                    }
                case ExecType.eUpdateNoDev:
                    {
                        cSpace.MakeSignal(!bCarding, true, false);
                        break;
                    }
                case ExecType.eRefreshSignal:
                    {
                        cSpace.RefreshSignal(!bCarding, true);
                        break;
                    }
                case ExecType.eCopy:
                    {
                        // EXECARG holds the source space id here; signals are copied before
                        // devices, with bCopySignal fixed at true and bDestIsEmpty at false.
                        string strFromSpaceID = lst[EXECARG];
                        SpaceEdit.CopySpaceSignal(strFromSpaceID, cSpace.SpaceID, cSpace, bCopySignal, bCarding);
                        new DeviceEdit().CopySpaceDevicesSingle(strFromSpaceID, cSpace, bDestIsEmpty, bCopySignal, bCarding);
                        break;
                    }
                case ExecType.eCopyDevice:
                    {
                        string strFromSpaceID = lst[EXECARG];
                        new DeviceEdit().CopySpaceDevicesSingle(strFromSpaceID, cSpace, bDestIsEmpty, bCopySignal, bCarding);
                        break;
                    }
            }

            Log.Add("执行异步操作完成，execid:" + lst[EXECID] + ",spaceid:" + lst[SPACEID] + ",exetype:" + ((int)type).ToString() + ",execarg:" + args + ",itemid:" + itemid + ",bcarding:" + lst[CARDING] + "。");

        }

        /// <summary>
        /// Runs a batch of task rows in two passes. The first pass marks each row SetExecuting
        /// unless its space is already claimed or CheckExecuteTask counts zero for it. The second
        /// pass claims each space, checks again, runs the task, releases the space and marks the
        /// row SetExecuted, all in one transaction committed at the end. On failure it rolls back,
        /// releases the last claimed space and marks every row SetUnExecuting.
        /// </summary>
        public static void ExecuteSingle(List<List<string>> lst2D, CSpace cSpace)
        {
            // Commits what the ConnMain adapter holds and turns NeedAutoTransaction off for the
            // marking pass; it is turned back on before the execution pass.
            var adapter = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            adapter.CommitTransaction();
            adapter.NeedAutoTransaction = false;
            string currSpaceID = "";
            lst2D.ForEach(l =>
            {
                bool bExecuting = CheckExecuteSpace(new string[] { l[SPACEID] });
                if (bExecuting) return;
                var nCheck = DbAssist.HasDataEx(DbConnect.ConnMain, "SpaceEditSql.xml", "CheckExecuteTask", l[EXECID]);
                if (nCheck == 0) return;
                DbAssist.ExecuteSqlEx(DbConnect.ConnMain, "SpaceEditSql.xml", "SetExecuting", l[EXECID]);
            }
            );
            try
            {
                adapter.NeedAutoTransaction = true;
                foreach (var lst in lst2D)
                {
                    string spaceid = lst[SPACEID];
                    // True means another request already holds this space, so the row is skipped
                    // and not run.
                    if (SetExecuteSpace(spaceid, true)) continue;
                    // Recorded at once, so a failure of the check below releases this claim.
                    currSpaceID = spaceid;
                    var nCheck = DbAssist.HasDataEx(DbConnect.ConnMain, "SpaceEditSql.xml", "CheckExecuteTask", lst[EXECID]);
                    if (nCheck == 0)
                    {
                        SetExecuteSpace(spaceid, false);
                        continue;
                    }
                    // The first row builds a CSpace from its id, and later rows take their space
                    // from the previous space's station. Because the caller's variable is passed
                    // by value, it stays null.
                    if (cSpace == null) cSpace = new CSpace(spaceid); else cSpace = cSpace.Station.GetSpace(spaceid);
                    SpaceExecute(cSpace, lst);
                    SetExecuteSpace(spaceid, false);
                    DbAssist.ExecuteSqlEx(DbConnect.ConnMain, "SpaceEditSql.xml", "SetExecuted", lst[EXECID]);
                }
                adapter.CommitTransaction();
            }
            catch (Exception ex)
            {
                Log.Add(ex.ToString());
                // currSpaceID is the last space claimed, or "" if none was; releasing an id that
                // is not in the list changes nothing.
                SetExecuteSpace(currSpaceID, false);
                adapter.RollbackTransaction();
                lst2D.ForEach(l => DbAssist.ExecuteSqlEx(DbConnect.ConnMain, "SpaceEditSql.xml", "SetUnExecuting", l[EXECID]));
                // A second commit keeps the SetUnExecuting marks made after the rollback.
                adapter.CommitTransaction();
            }
        }
        /// <summary>
        /// Claims (bAdd true) or releases a space id in the list stored in application state under
        /// ExecutingSpace. Returns true only when a claim finds the id already there. For example,
        /// with the list [A], claiming A returns true, claiming B gives [A, B] and false, and
        /// releasing A then leaves [B]. HttpContext.Current must be set, so this works only within
        /// a request.
        /// </summary>
        public static bool SetExecuteSpace(string strSpaceID, bool bAdd)
        {
            Log.Add("调用SetExecuteSpace，spaceid:" + strSpaceID + ",badd:" + bAdd.ToString());
            bool bRet = false;
            HttpApplicationState Application = HttpContext.Current.Application;
            Application.Lock();
            RecordExecutingList();

            var l = Application["ExecutingSpace"];
            List<string> lstExecutingSpace = l as List<string>;
            if (l == null || lstExecutingSpace == null)
            {
                // With no list stored yet, a claim starts one holding this id and a release has
                // nothing to remove; the result is false either way.
                if (bAdd) Application["ExecutingSpace"] = new List<string>() { strSpaceID }; bRet = false;
            }
            else
            {
                if (lstExecutingSpace.Contains(strSpaceID))
                {
                    if (bAdd) bRet = true; else { lstExecutingSpace.Remove(strSpaceID); Application["ExecutingSpace"] = lstExecutingSpace; }
                }
                else
                {
                    if (bAdd) { lstExecutingSpace.Add(strSpaceID); Application["ExecutingSpace"] = lstExecutingSpace; bRet = false; }
                    //else 无影响
                }
            }
            RecordExecutingList();
            Application.UnLock();
            return bRet;
        }
        /// <summary>
        /// True when any given id is in the executing list; an empty array or a missing list gives
        /// false. It only reads the list, under the same lock.
        /// </summary>
        public static bool CheckExecuteSpace(string[] arrSpaceID)
        {
            Log.Add("CheckExecuteSpace，spaceid:" + string.Join(",", arrSpaceID));
            bool bRet = false;
            HttpApplicationState Application = HttpContext.Current.Application;
            Application.Lock();
            RecordExecutingList();

            var l = Application["ExecutingSpace"];
            List<string> lstExecutingSpace = l as List<string>;
            if (l == null || lstExecutingSpace == null) bRet = false;
            else
            {
                for (int i = 0; i < arrSpaceID.Length; i++)
                {
                    bRet = lstExecutingSpace.Contains(arrSpaceID[i]);
                    if (bRet) break;
                }
            }
            Application.UnLock();
            return bRet;
        }
        /// <summary>
        /// Logs the current executing list, or an empty one when none is stored; it takes no lock
        /// itself, and SetExecuteSpace and CheckExecuteSpace call it while they hold the lock.
        /// </summary>
        public static void RecordExecutingList()
        {
            HttpApplicationState Application = HttpContext.Current.Application;
            var l = Application["ExecutingSpace"];
            List<string> lstExecutingSpace = l as List<string>;
            if (l == null || lstExecutingSpace == null)
                lstExecutingSpace = new List<string>();
            Log.Add("正在执行列表：" + string.Join(",", lstExecutingSpace));
        }

        /// <summary>
        /// Takes the task owner's id from the request parameter named by id and runs it on the
        /// normal path.
        /// </summary>
        public static void ExecuteSpace(YshDocument doc, string id)
        {
            Execute(new string[] { doc.GetPage().Request[id] });
        }

        /// <summary>
        /// The tasks of each id, from GetSpaceTasks, run as their own batch with their own commit
        /// or rollback.
        /// </summary>
        public static void Execute(string[] ids)
        {
            CSpace cSpace = null;
            foreach (var s in ids)
            {
                var lst2D = DbAssist.GetDataListEx(DbConnect.ConnMain, "SpaceEditSql.xml", "GetSpaceTasks", s);
                ExecuteSingle(lst2D, cSpace);
            }
        }

        /// <summary>
        /// Looks up the station voltage once, from the first id that is not null, and passes it to
        /// every batch; while the lookup yields "" it is tried again with the next id.
        /// </summary>
        public static void ExecuteSelfCheck(string[] ids)
        {
            CSpace cSpace = null;
            string strStaVol = "";
            foreach (var s in ids)
            {
                if (strStaVol == "" && s!=null)
                {
                    strStaVol = DbAssist.GetSingleEx("InsertSignalSql.xml", "GetStaVol", s).ToString();
                }
                var lst2D = DbAssist.GetDataListEx(DbConnect.ConnMain, "SpaceEditSql.xml", "GetSpaceTasks", s);
                ExecuteSingleSelfCheck(lst2D, cSpace,strStaVol);
            }
        }

        /// <summary>
        /// Uses the same two-pass claiming, commit and rollback as ExecuteSingle, but runs each row
        /// through SpaceExecuteSelfCheck with the station voltage.
        /// </summary>
        public static void ExecuteSingleSelfCheck(List<List<string>> lst2D, CSpace cSpace,string staVol)
        {
            var adapter = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            adapter.CommitTransaction();
            adapter.NeedAutoTransaction = false;
            string currSpaceID = "";
            lst2D.ForEach(l =>
            {
                bool bExecuting = CheckExecuteSpace(new string[] { l[SPACEID] });
                if (bExecuting) return;
                var nCheck = DbAssist.HasDataEx(DbConnect.ConnMain, "SpaceEditSql.xml", "CheckExecuteTask", l[EXECID]);
                if (nCheck == 0) return;
                DbAssist.ExecuteSqlEx(DbConnect.ConnMain, "SpaceEditSql.xml", "SetExecuting", l[EXECID]);
            }
            );
            try
            {
                adapter.NeedAutoTransaction = true;
                foreach (var lst in lst2D)
                {
                    string spaceid = lst[SPACEID];
                    if (SetExecuteSpace(spaceid, true)) continue;
                    // Recorded at once, so a failure of the check below releases this claim.
                    currSpaceID = spaceid;
                    var nCheck = DbAssist.HasDataEx(DbConnect.ConnMain, "SpaceEditSql.xml", "CheckExecuteTask", lst[EXECID]);
                    if (nCheck == 0)
                    {
                        SetExecuteSpace(spaceid, false);
                        continue;
                    }
                    if (cSpace == null) cSpace = new CSpace(spaceid); else cSpace = cSpace.Station.GetSpace(spaceid);
                    SpaceExecuteSelfCheck(cSpace, lst,staVol);
                    SetExecuteSpace(spaceid, false);
                    DbAssist.ExecuteSqlEx(DbConnect.ConnMain, "SpaceEditSql.xml", "SetExecuted", lst[EXECID]);
                }
                adapter.CommitTransaction();
            }
            catch (Exception ex)
            {
                Log.Add(ex.ToString());
                SetExecuteSpace(currSpaceID, false);
                adapter.RollbackTransaction();
                lst2D.ForEach(l => DbAssist.ExecuteSqlEx(DbConnect.ConnMain, "SpaceEditSql.xml", "SetUnExecuting", l[EXECID]));
                adapter.CommitTransaction();
            }
        }

        /// <summary>
        /// Unlike SpaceExecute, all four signal types, refresh included, call MakeSignalSelfCheck
        /// and none adds devices; only eCreate passes true as the third argument, and the copy
        /// types work as in SpaceExecute.
        /// </summary>
        private static void SpaceExecuteSelfCheck(CSpace cSpace, List<string> lst,string staVol)
        {
            int nexectype = 0;
            int.TryParse(lst[EXECTYPE], out nexectype);
            ExecType type = (ExecType)nexectype;
            string itemid = lst[ITEMID];
            bool bCarding = lst[CARDING] == "1";
            string args = lst[EXECARG];

            bool bCopySignal = true;
            bool bDestIsEmpty = false;

            Log.Add("执行异步操作开始，execid:" + lst[EXECID] + ",spaceid:" + lst[SPACEID] + ",exetype:" + ((int)type).ToString() + ",execarg:" + args + ",itemid:" + itemid + ",bcarding:" + lst[CARDING] + "。");
            switch (type)
            {
                case ExecType.eCreate:
                    {
                        cSpace.MakeSignalSelfCheck(!bCarding, true, true,staVol);
                        break;
                    }
                case ExecType.eUpdateDev:
                    {
                        cSpace.MakeSignalSelfCheck(!bCarding, true, false,staVol);
                        break;
                    }
                case ExecType.eUpdateNoDev:
                    {

                        cSpace.MakeSignalSelfCheck(!bCarding, true, false,staVol);
                        break;
                    }
                case ExecType.eRefreshSignal:
                    {
                        cSpace.MakeSignalSelfCheck(!bCarding, true, false,staVol);
                        break;
                    }
                case ExecType.eCopy:
                    {
                        string strFromSpaceID = lst[EXECARG];
                        SpaceEdit.CopySpaceSignal(strFromSpaceID, cSpace.SpaceID, cSpace, bCopySignal, bCarding);
                        new DeviceEdit().CopySpaceDevicesSingle(strFromSpaceID, cSpace, bDestIsEmpty, bCopySignal, bCarding);
                        break;
                    }
                case ExecType.eCopyDevice:
                    {
                        string strFromSpaceID = lst[EXECARG];
                        new DeviceEdit().CopySpaceDevicesSingle(strFromSpaceID, cSpace, bDestIsEmpty, bCopySignal, bCarding);
                        break;
                    }
            }

            Log.Add("执行异步操作完成，execid:" + lst[EXECID] + ",spaceid:" + lst[SPACEID] + ",exetype:" + ((int)type).ToString() + ",execarg:" + args + ",itemid:" + itemid + ",bcarding:" + lst[CARDING] + "。");

        }

        /// <summary>
        /// For each id, GetParentTasks rows are grouped by space id in order of first appearance,
        /// and each group runs as a separate batch, so a failure rolls back only its own group.
        /// </summary>
        public static void ExecuteParent(string[] ids)
        {
            CSpace cSpace = null;
            foreach (var id in ids)
            {
                var lst2D = DbAssist.GetDataListEx(DbConnect.ConnMain, "SpaceEditSql.xml", "GetParentTasks", id);
                var querypar = from l in lst2D
                               group l by l[SPACEID];
                foreach (var spaces in querypar)
                {
                    ExecuteSingle(spaces.ToList(), cSpace);
                }
            }
        }

        public static void ExecuteStation(YshDocument doc, string id)
        {
            id = doc.GetPage().Request[id];
            ExecuteStationEx(id);
        }

        /// <summary>
        /// Runs every task of a station through the self-check path, grouped by space, with a
        /// voltage looked up once by station id through GetStaVolByStaid.
        /// </summary>
        public static void ExecuteStationEx(string strStaID)
        {
            CSpace cSpace = null;
            var lst2D = DbAssist.GetDataListEx(DbConnect.ConnMain, "SpaceEditSql.xml", "GetStationTasks", strStaID);
            var querypar = from l in lst2D
                           group l by l[SPACEID];
            string strStaVol = DbAssist.GetSingleEx("InsertSignalSql.xml", "GetStaVolByStaid", strStaID).ToString();
            foreach (var spaces in querypar)
            {
                ExecuteSingleSelfCheck(spaces.ToList(), cSpace,strStaVol);
            }
        }

        /// <summary>
        /// Runs the device tasks named by the request parameter as one batch on the normal path.
        /// </summary>
        public static void ExecuteDevice(YshDocument doc,string id)
        {
            CSpace cSpace = null;
            id = doc.GetPage().Request[id];
            var lst2D = DbAssist.GetDataListEx(DbConnect.ConnMain, "SpaceEditSql.xml", "GetDeviceTasks", id);
            ExecuteSingle(lst2D, cSpace);
        }
    }
}
