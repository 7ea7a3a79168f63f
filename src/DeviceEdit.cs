/*
 * Edits devices against the current database adapter, taking every SQL text by key from the XML
 * object held in the xml field. It lists principles grouped for the client, copies all devices of
 * one space into another, marks devices as discarded, and inserts or updates a device together
 * with its principle rows. The writing methods finish by regenerating signals through
 * CDevice.MakeSignal, or DeleteSignal when discarding. Order matters throughout: old rows are
 * deleted before new ones are inserted, and signals are rebuilt only after the device and
 * principle rows are written.
 */
namespace renvoZa
{
    using AjaxPro;
    using DBAdapte;
    using Linger.Common;
    using System;
    using System.Collections.Generic;
    using System.Data;

    internal class DeviceEdit
    {
        /// <summary>
        /// Loaded once per instance; every method below reads its SQL text from this object by key
        /// name.
        /// </summary>
        public XmlHelper xml = DbAssist.GetXmlObj("DeviceEditSql.xml");

        /// <summary>
        /// Compares names case-insensitively and returns the first matching index, or -1 when no
        /// column matches; for example "switchNum" finds a column named "SWITCHNUM".
        /// </summary>
        public int GetColumnIndex(IDataReader reader, string field)
        {
            field = field.ToLower();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i).ToLower() == field) return i ;
            }
            return -1;
        }

        /// <summary>
        /// Keeps the dictionary's grouping but drops its keys: the outer array holds one array per
        /// group, and each principle becomes a two-element [id, name] array in the order the
        /// dictionary enumerates.
        /// </summary>
        public JavaScriptArray GetPrincipleList(string volid, string dtid, string stid)
        {
            JavaScriptArray groups = new JavaScriptArray();
            Dictionary<string, List<string[]>> principleListData = this.GetPrincipleListData(volid, dtid, stid);
            foreach (KeyValuePair<string, List<string[]>> pair in principleListData)
            {
                JavaScriptArray group = new JavaScriptArray();
                foreach (string[] idAndName in pair.Value)
                {
                    JavaScriptArray principle = new JavaScriptArray();
                    principle.AddRange(idAndName);
                    group.Add(principle);
                }
                groups.Add(group);
            }
            return groups;
        }

        public Dictionary<string, List<string[]>> GetPrincipleListData(string volid, string dtid, string stid)
        {
            Dictionary<string, List<string[]>> dictionary = new Dictionary<string, List<string[]>>();
            DBAdapter dbAdapter = YshGrid.GetCurrDBManager().GetDBAdapter();
            List<string> devModOtherInfoPrin = YaoXin.CDevice.GetDevModOtherInfoPrin(dtid, "0", volid, stid);
            // When the device model yields no principle ids, an empty dictionary is returned and
            // no query is run.
            if (devModOtherInfoPrin.Count == 0) return dictionary;

            // The ids are joined into one comma-separated string, for example "3,7,9", and
            // substituted into the GetPrincipleByID template.
            string sql = dbAdapter.GetSQL(this.xml.GetSqlString("GetPrincipleByID"), string.Join(",", devModOtherInfoPrin));
            using (IDataReader reader = dbAdapter.ExecuteReader(sql))
            {
                // The key lambda reads column 2 of the current row, and the add lambda appends
                // columns 0 and 1 as an id/name pair to that key's list.
                dictionary = GudUsing.ReaderHelper.ReadDictionary<string, List<string[]>>(reader, 
                    ()=> reader[2].ToString(),
                    ()=> new List<string[]>(),
                    (List<string[]> lst)=> {
                        lst.Add(new string[] { reader[0].ToString(), reader[1].ToString() });
                    }
                    );
            }
            return dictionary;
        }

        /// <summary>
        /// The source space is looked up in the destination space's station by id. When the
        /// destination is not empty it is cleared first, and the Ext delete is used in carding
        /// mode. Every source row is then re-inserted under the destination space, followed by a
        /// copy of the principles and then of the signals.
        /// </summary>
        public void CopySpaceDevicesSingle(string strSrcSpaceId, YaoXin.CSpace cSpace, bool bDestIsEmpty,
            bool bSpaceNumChanged, bool bCarding)
        {
            List<string> sqlLst = new List<string>();
            DBAdapter dbAdapter = YshGrid.GetCurrDBManager().GetDBAdapter();
            YaoXin.CStation cStation = cSpace.Station;
            YaoXin.CSpace scrSpace = cStation.GetSpace(strSrcSpaceId);
            string strDestSpaceId = cSpace.SpaceID;
            if(!bDestIsEmpty)
            {
                if (bCarding) dbAdapter.ExecuteCommand(dbAdapter.GetSQL(this.xml.GetSqlString("DeleteSpaceDevicesExt"), strDestSpaceId));
                else dbAdapter.ExecuteCommand(dbAdapter.GetSQL(this.xml.GetSqlString("DeleteSpaceDevices"), strDestSpaceId));
            }

            List<string> lstDestId = new List<string>();
            if(bCarding)
            {
                using (IDataReader reader = dbAdapter.ExecuteReader(this.xml.GetSqlString("GetDevicesBySpaceId"),
                    strDestSpaceId))
                {
                    while (reader.Read())
                    {
                        lstDestId.Add(reader["dtid"].ToString());
                        // Queues one EmptyDeviceTempID statement per remaining destination device,
                        // keyed by its deciid column; the statements run in batches of 200.
                        sqlLst.Add(dbAdapter.GetSQL(xml.GetNodeValue("EmptyDeviceTempID"), reader["deciid"]));
                    }
                }
                if (sqlLst.Count > 0) dbAdapter.ExecuteHugeCommands(sqlLst, 200);
            }


            // Indexes are resolved by column name so the copied rows can be edited in place
            // whatever the column order. A missing name leaves -1, and writing row[-1] would
            // throw.
            List<List<object>> data = new List<List<object>>();
            int dnnameIndex = -1;
            int switchNumIndex = -1;
            int alterTimeIndex = -1;
            int spaceIdIndex = -1;
            int mainStIndex = -1;
            int dtidIndex = -1;
            int venIdIndex = -1;
            int devModIdIndex = -1;
            using (IDataReader reader = dbAdapter.ExecuteReader(this.xml.GetSqlString("GetDevicesBySpaceId"),
                strSrcSpaceId))
            {
                dnnameIndex = GetColumnIndex(reader, "dnname");
                switchNumIndex = GetColumnIndex(reader, "switchNum");
                alterTimeIndex = GetColumnIndex(reader, "altertime");
                spaceIdIndex = GetColumnIndex(reader, "spaceid");
                mainStIndex = GetColumnIndex(reader, "mainst");
                dtidIndex = GetColumnIndex(reader, "dtid");
                venIdIndex = GetColumnIndex(reader, "venid");
                devModIdIndex = GetColumnIndex(reader, "devmodid");

                int nFieldCount = reader.FieldCount;
                // Each row is copied into a list of all its fields, so the reader can be closed
                // before any insert runs.
                data = GudUsing.ReaderHelper.ReadList<List<object>>(reader, () => {
                    List<object> fldLst = new List<object>();
                    for (int i = 0; i < nFieldCount; i++) fldLst.Add(reader[i]);
                    return fldLst;
                });
            }
            // Each edited row is passed whole as the arguments of GetSQL, so this template is
            // filled in the column order of GetDevicesBySpaceId.
            string insSql = this.xml.GetSqlString("InsertDevice");

            sqlLst = new List<string>();
            foreach (var item in data)
            {
                object[] row = item.ToArray();
                if (bCarding)
                {
                    string strDtid = row[dtidIndex].ToString();
                    // Remove takes out one occurrence only. If the destination holds one device of
                    // a dtid and the source holds two, the first source row is skipped and the
                    // second is inserted.
                    if (lstDestId.Contains(strDtid))
                    {
                        // 若该预览核查设备已经存在 
                        lstDestId.Remove(strDtid);
                        continue;
                    }
                    else
                    {
                        //注：设备厂商、设备型号 置为空 
                        row[venIdIndex] = "0";
                        row[devModIdIndex] = "0"; 
                    }
                }


                // Every occurrence is replaced. With source number "101" and destination "102", a
                // name "101开关" becomes "102开关". An empty source number is skipped, because
                // string.Replace throws on an empty old value.
                if (bSpaceNumChanged)
                {
                    // 替换设备上的间隔编号
                    string strSrcSpaceNum = scrSpace.SpaceNum;
                    string strDestSpaceNum = cSpace.SpaceNum;
                    if (!string.IsNullOrEmpty(strSrcSpaceNum))
                    {
                        row[dnnameIndex] = row[dnnameIndex].ToString().Replace(strSrcSpaceNum, strDestSpaceNum);
                        row[switchNumIndex] = row[switchNumIndex].ToString().Replace(strSrcSpaceNum, strDestSpaceNum);
                    }
                }

                //当前时间 
                row[alterTimeIndex] = DateTime.Now;

                // 间隔id 
                row[spaceIdIndex] = strDestSpaceId;

                // 主子站类型
                row[mainStIndex] = cSpace.SpaceType;
                // Before the row is formatted, altertime, spaceid and mainst are overwritten with
                // the current time, the destination id and the destination space type.
                sqlLst.Add(dbAdapter.GetSQL(insSql, row));
            }

            if (sqlLst.Count > 0) dbAdapter.ExecuteHugeCommands(sqlLst, 200);

            // Runs only after all inserts have executed, and is keyed by the destination space id
            // alone.
            dbAdapter.ExecuteCommand(dbAdapter.GetSQL(xml.GetNodeValue("CopyDevicePrinciple"), cSpace.SpaceID));
            if(bCarding)
            {
                // The destination space is built anew from its id so that GetDevices returns the
                // devices just inserted; discarded devices get no signals.
                YaoXin.CSpace destSpace = new YaoXin.CSpace(cSpace.SpaceID);
                List<YaoXin.CDevice> devs = destSpace.GetDevices() as List<YaoXin.CDevice>;
                foreach (var dev in devs)
                {
                    if (dev.IsDiscard)
                    {
                        continue;
                    }
                    // 拷贝标准信号 增加信号 
                    dev.MakeSignal(false, true, true) ;
                }
            }// end of if carding 
            else
            {
                sqlLst = new List<string>();
                // Outside carding mode, standard and device signals are copied by SQL keyed by
                // space and station id, and then the in-memory space refreshes its device signals.
                sqlLst.Add(dbAdapter.GetSQL(xml.GetNodeValue("CopyStandardSignal"), cSpace.SpaceID, cSpace.StaID));
                sqlLst.Add(dbAdapter.GetSQL(xml.GetNodeValue("CopyDeviceSignal"), cSpace.SpaceID, cSpace.StaID));
                if (sqlLst.Count > 0) dbAdapter.ExecuteHugeCommands(sqlLst, 200);
                cSpace.RefreshDeviceSignal(true, true);
            }
        }

        public void SetDeviceDiscard(string deviid, bool bDiscard)
        {
            // The audit entry is written before the change and logs "无" for discarded and "有"
            // otherwise; the flag is stored as "1" or "0".
            DbAssist.AddAuditLog(AuditLogType.Modify, string.Format("【标记是否有此设备】设备id：{0}；标记状态：{1}", deviid, bDiscard ? "无" : "有"));
            
            DBAdapter dbAdapter = YshGrid.GetCurrDBManager().GetDBAdapter();
            dbAdapter.ExecuteCommand(xml.GetSqlString("SetDeviceDiscard"), deviid, bDiscard ? "1" : "0");

            YaoXin.CDevice device = new YaoXin.CDevice(deviid);
            if (bDiscard) device.DeleteSignal(false, true);
            else device.MakeSignal(false, true, false); // 原先是空的 转为非空 
        }

        public void InsertDevice(string id, string strType, string strYL, bool bCarding)
        {
            // Principles are saved before signals are generated; strType is used only in the audit
            // text. The first MakeSignal argument is the inverse of bCarding.
            SaveDevicePrinciple(id.ToString(), strYL);

            YaoXin.CDevice device = new YaoXin.CDevice(id.ToString());
            device.MakeSignal(!bCarding, true, true);

            DbAssist.AddAuditLog(AuditLogType.Modify, string.Format("【添加设备】设备id：{0}；设备名称：{1}", id, strType));
        }

        public void SaveDevicePrinciple(string devid, string principle)
        {
            // A null principle throws here. Empty items are skipped, so "3,,5" yields the delete
            // plus two inserts, and "" yields only the delete.
            string[] arrPrinciple = principle.Split(',');
            DBAdapter dbAdapter = YshGrid.GetCurrDBManager().GetDBAdapter();

            List<string> list = new List<string>();
            // The delete goes first in the same list, so the device's old principles are removed
            // before the new ones are inserted in one batched call.
            list.Add(dbAdapter.GetSQL(xml.GetSqlString("DeleteDevicePrinciple"), devid));
            string sqlInsPrin = xml.GetSqlString("InsertDevicePrinciple").TrimEnd();
            foreach (string prin in arrPrinciple)
            {
                if (string.IsNullOrEmpty(prin))
                {
                    continue;
                }

                list.Add(dbAdapter.GetSQL(sqlInsPrin, devid, prin));
            }

            dbAdapter.ExecuteHugeCommands(list, 200);
        }

        /// <summary>
        /// 修改设备：保存变化了的名称、类型和原理，再按输梳标志重新生成设备信号
        /// </summary>
        public void UpdateDevice(object id, string dnname, string strDt, string strYL, bool bCarding, bool bCardingDevice)
        {
            // This instance is read before any write, so its DevNum and DeviceTypeID are the
            // stored values; signals are made from a second instance created after the writes.
            YaoXin.CDevice device = new YaoXin.CDevice(id.ToString());
            if (!IsSameValue(device.DevNum, dnname) || !IsSameValue(device.DeviceTypeID, strDt))
                DbAssist.ExecuteSqlEx("DeviceEditSql.xml", "UpdateDevice", id, dnname, strDt);
            // The stored principles are compared as one comma-joined string, so the same ids in
            // another order, "1,2" against "2,1", still trigger a rewrite.
            if (!IsSameValue(string.Join(",", DbAssist.GetDataEx("DeviceEditSql.xml", "GetDevicePrinciple", id)), strYL))
                SaveDevicePrinciple(id.ToString(), strYL);

            // 输梳模式下不生成设备信号，标准信号只在输梳设备时生成
            new YaoXin.CDevice(id.ToString()).MakeSignal(!bCarding, !bCarding || bCardingDevice, false);
            DbAssist.AddAuditLog(AuditLogType.Modify, string.Format("【修改设备】设备id：{0}；设备名称：{1}", id, dnname));
        }

        /// <summary>
        /// 前台控件设置值可以是String、AjaxPro.JavaScriptArray，各种情况下相同判断
        /// </summary>
        /// <param name="o1"></param>
        /// <param name="o2"></param>
        /// <returns></returns>
        public bool IsSameValue(object o1, object o2)
        {
            // An array is compared by its first element only, so ["5","x"] equals "5"; two plain
            // values are compared by their ToString text.
            JavaScriptArray arr1 = o1 as JavaScriptArray;
            JavaScriptArray arr2 = o2 as JavaScriptArray;
            if (arr1 == null)
            {
                if (arr2 == null) return o1.ToString() == o2.ToString();
                return ( o1.ToString() == arr2[0].ToString());
            }
            else if (arr2 == null) return (arr1[0].ToString() == o2.ToString());
            else return arr1[0].ToString() == arr2[0].ToString();
        }
    }
}
