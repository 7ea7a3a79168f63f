/*
 * Orders signals for display. Compare sorts them first by point number; when a station id was
 * given, it then sorts by space, by device within the space, and lastly by signal index. Every
 * constructor sets the two flags and calls Load. Load reads device, space, voltage and device-type
 * rows, using SQL from SignalData.xml, into the dictionaries that all comparison helpers read. A
 * space id that Load did not see makes the space getters throw, so every SpaceID compared must
 * belong to the loaded station.
 */
using System.Collections.Generic;
using Linger.Common;
using System.Data;
using System.Collections;
using FreeGrid;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using System.Data.OleDb;
using AjaxPro;
using DBAdapte;

namespace renvoZa
{
    public class CompareDataNew<T> : IComparer<T>
    {
        //是否深度比较，不带搜索条件下只进行points,space两个，带搜索时会返回deepcompare=true，进行间隔和device的比较
        protected bool bDeepCompare = false;
        //是否跳过对点的比较
        protected bool bSkipPoint = false;

        //key=设备id，value=设备index,设备类型id
        protected Dictionary<string, List<int>> dictDeviceIndex = new Dictionary<string, List<int>>();
        //key=间隔id，value=间隔index,电压等级index,间隔类型index,遥信空点数,父间隔id,父间隔index,电压等级id
        protected Dictionary<string, List<int>> dictSpaceIndex = new Dictionary<string, List<int>>();
        //key=volid, value=volvalue
        protected Dictionary<int, string> dictVolValue = new Dictionary<int, string>();
        //key=dtid, value=dtname
        protected Dictionary<int, string> dictDtName = new Dictionary<int, string>();
        //根据staid查询出相应的主变等级
        private string staVolValue = "";
        /// <summary>
        /// A non-empty staid turns on deep comparison by space and device. bPoint set to true skips
        /// the point comparison, and bDevice decides whether device rows are loaded at all.
        /// </summary>
        public CompareDataNew(string staid, bool bPoint, bool bDevice)
        {
            bDeepCompare = !string.IsNullOrEmpty(staid);
            bSkipPoint = bPoint;
            Load(staid, bDevice);
        }
        public CompareDataNew(string staid, bool bPoint, bool bDevice, DbConnect dbConnect)
        {
            bDeepCompare = !string.IsNullOrEmpty(staid);
            bSkipPoint = bPoint;
            Load(staid, bDevice, dbConnect);
        }
        /// <summary>
        /// 使用有序版dll添加的重载
        /// </summary>
        /// <param name="dbConnect"></param>
        /// <param name="staid"></param>
        /// <param name="bPoint"></param>
        /// <param name="bDevice"></param>
        public CompareDataNew(DbConnect dbConnect,string staid, bool bPoint, bool bDevice)
        {
            bDeepCompare = !string.IsNullOrEmpty(staid);
            bSkipPoint = bPoint;

            Load(staid, bDevice,"",dbConnect);
        }
        public CompareDataNew(string staid, bool bPoint, bool bDevice,string strVersionID)
        {
            bDeepCompare = !string.IsNullOrEmpty(staid);
            bSkipPoint = bPoint;
            Load(staid, bDevice,strVersionID);
        }
        /// <summary>
        /// Combines a named connection with a version filter. The other constructors pass an empty
        /// version string, the default connection, or both.
        /// </summary>
        public CompareDataNew(DbConnect dbConnect, string staid, bool bPoint, bool bDevice, string strVersionID)
        {
            bDeepCompare = !string.IsNullOrEmpty(staid);
            bSkipPoint = bPoint;
            Load(staid, bDevice, strVersionID,dbConnect);
        }


        //加载位置和设备的数据
        public void Load(string staid, bool bDevice)
        {
            // An empty version string selects the queries without a version filter.
            Load(staid,bDevice,"");
        }
        public void Load(string staid, bool bDevice,DbConnect dbConnect)
        {
            Load(staid, bDevice, "", dbConnect);
        }
        public void Load(string staid, bool bDevice, string VersionIDs)
        {
            string strsqldevice = "";
            string strsqlspace = "";
            // Uses the default adapter, named by an empty string. The overload that takes a
            // DbConnect uses the adapter named by dc.ToString() and otherwise runs the same steps.
            DBAdapter dbadpter = YshGrid.GetCurrDBManager().GetDBAdapter(string.Empty);
            if (VersionIDs == "")
            {
                // SQL text from SignalData.xml is filled with the station id, and the Ext queries
                // also take the version ids.
                strsqldevice = dbadpter.GetSQL(renvoZa.Class1.GetXmlObj().GetSqlString("GetDeviceByStation"), staid);
                strsqlspace = dbadpter.GetSQL(renvoZa.Class1.GetXmlObj().GetSqlString("GetSpaceInfoByStation"), staid);
            }
            else
            {
                 strsqldevice = dbadpter.GetSQL(renvoZa.Class1.GetXmlObj().GetSqlString("GetDeviceByStationExt"), staid,VersionIDs);
                 strsqlspace = dbadpter.GetSQL(renvoZa.Class1.GetXmlObj().GetSqlString("GetSpaceInfoByStationExt"), staid,VersionIDs);
            }
            

            if (bDevice)
            {
                // Without bDevice, dictDeviceIndex stays empty. GetDeviceIndex then returns 0 for
                // every device, and GetDeviceDtName finds no entry.
                using (IDataReader idr = dbadpter.ExecuteReader(strsqldevice))
                {
                    while (idr.Read())
                    {
                        List<int> arrLst = new List<int>();
                        // Each device entry holds [0] the device order and [1] the device type id.
                        // A later row with the same id replaces an earlier one.
                        arrLst.Add(DBHelper.GetIntFromDB(idr["deviceidx"], 0));
                        arrLst.Add(DBHelper.GetIntFromDB(idr["dtid"],0));
                        dictDeviceIndex[idr["deciid"].ToString()] = arrLst;
                    }
                }
            }
            using (IDataReader idr = dbadpter.ExecuteReader(strsqlspace))
            {
                while (idr.Read())
                {
                    // The order of these Add calls fixes the positions the getters read. They are
                    // 0 space order, 1 voltage order, 2 space-type order, 3 the yxnullpoint count,
                    // 4 parent id, 5 parent order and 6 voltage id. Reordering the calls breaks
                    // every getter.
                    List<int> arrLst = new List<int>();
                    arrLst.Add(DBHelper.GetIntFromDB(idr["spaceidx"],0));
                    arrLst.Add(DBHelper.GetIntFromDB(idr["volindex"],0));
                    arrLst.Add(DBHelper.GetIntFromDB(idr["typeidx"],0));
                    arrLst.Add(DBHelper.GetIntFromDB(idr["yxnullpoint"],0));

                    arrLst.Add(DBHelper.GetIntFromDB(idr["pid"],0));
                    arrLst.Add(DBHelper.GetIntFromDB(idr["pidx"],0));
                    arrLst.Add(DBHelper.GetIntFromDB(idr["volid"], 0));
                    dictSpaceIndex[idr["spaceid"].ToString()] = arrLst;
                }
            }


            // The voltage values and device-type names are read without the station id, so they
            // cover every id the queries return.
            string strsqlVol = dbadpter.GetSQL(renvoZa.Class1.GetXmlObj().GetSqlString("GetVolValue"));
            using (IDataReader idr = dbadpter.ExecuteReader(strsqlVol))
            {
                while (idr.Read())
                {
                    dictVolValue[DBAdapte.DBHelper.GetIntFromDB(idr["volid"],0)] = idr["volvalue"].ToString();
                }
            }

            string strsqlDtName = dbadpter.GetSQL(renvoZa.Class1.GetXmlObj().GetSqlString("GetDtName"));
            using (IDataReader idr = dbadpter.ExecuteReader(strsqlDtName))
            {
                while (idr.Read())
                {
                    dictDtName[DBAdapte.DBHelper.GetIntFromDB(idr["dtid"],0)] = idr["dtname"].ToString();
                }
            }
            string strSqlVol = dbadpter.GetSQL(renvoZa.Class1.GetXmlObj().GetSqlString("getStaVol"), staid);
            // The single value from getStaVol is kept as text for the 主变 rule in
            // CompareByDiffSpace.
            staVolValue = dbadpter.GetSingleValue(strSqlVol).ToString();
        }
        public void Load(string staid, bool bDevice, string VersionIDs,DbConnect dc)
        {
            string strsqldevice = "";
            string strsqlspace = "";
            DBAdapter dbadpter = YshGrid.GetCurrDBManager().GetDBAdapter(dc.ToString());
            if (VersionIDs == "")
            {
                strsqldevice = dbadpter.GetSQL(renvoZa.Class1.GetXmlObj().GetSqlString("GetDeviceByStation"), staid);
                strsqlspace = dbadpter.GetSQL(renvoZa.Class1.GetXmlObj().GetSqlString("GetSpaceInfoByStation"), staid);
            }
            else
            {
                strsqldevice = dbadpter.GetSQL(renvoZa.Class1.GetXmlObj().GetSqlString("GetDeviceByStationExt"), staid, VersionIDs);
                strsqlspace = dbadpter.GetSQL(renvoZa.Class1.GetXmlObj().GetSqlString("GetSpaceInfoByStationExt"), staid, VersionIDs);
            }


            if (bDevice)
            {
                using (IDataReader idr = dbadpter.ExecuteReader(strsqldevice))
                {
                    while (idr.Read())
                    {
                        List<int> arrLst = new List<int>();
                        arrLst.Add(DBHelper.GetIntFromDB(idr["deviceidx"], 0));
                        arrLst.Add(DBHelper.GetIntFromDB(idr["dtid"], 0));
                        dictDeviceIndex[idr["deciid"].ToString()] = arrLst;
                    }
                }
            }
            using (IDataReader idr = dbadpter.ExecuteReader(strsqlspace))
            {
                while (idr.Read())
                {
                    List<int> arrLst = new List<int>();
                    arrLst.Add(DBHelper.GetIntFromDB(idr["spaceidx"], 0));
                    arrLst.Add(DBHelper.GetIntFromDB(idr["volindex"], 0));
                    arrLst.Add(DBHelper.GetIntFromDB(idr["typeidx"], 0));
                    arrLst.Add(DBHelper.GetIntFromDB(idr["yxnullpoint"], 0));

                    arrLst.Add(DBHelper.GetIntFromDB(idr["pid"], 0));
                    arrLst.Add(DBHelper.GetIntFromDB(idr["pidx"], 0));
                    arrLst.Add(DBHelper.GetIntFromDB(idr["volid"], 0));
                    dictSpaceIndex[idr["spaceid"].ToString()] = arrLst;
                }
            }


            string strsqlVol = dbadpter.GetSQL(renvoZa.Class1.GetXmlObj().GetSqlString("GetVolValue"));
            using (IDataReader idr = dbadpter.ExecuteReader(strsqlVol))
            {
                while (idr.Read())
                {
                    dictVolValue[DBAdapte.DBHelper.GetIntFromDB(idr["volid"], 0)] = idr["volvalue"].ToString();
                }
            }

            string strsqlDtName = dbadpter.GetSQL(renvoZa.Class1.GetXmlObj().GetSqlString("GetDtName"));
            using (IDataReader idr = dbadpter.ExecuteReader(strsqlDtName))
            {
                while (idr.Read())
                {
                    dictDtName[DBAdapte.DBHelper.GetIntFromDB(idr["dtid"], 0)] = idr["dtname"].ToString();
                }
            }
            string strSqlVol = dbadpter.GetSQL(renvoZa.Class1.GetXmlObj().GetSqlString("getStaVol"), staid);
            staVolValue = dbadpter.GetSingleValue(strSqlVol).ToString();
        }


        protected int CompareInt(string s1, string s2)
        {
            // Equal strings give 0, and an empty or null value sorts after any non-empty one.
            // Other values compare as integers: "12" against "5" gives 7, where text order would
            // put "12" first. Non-numeric text makes int.Parse throw.
            if (s1 == s2) return 0;
            if (string.IsNullOrEmpty(s1)) return 1;
            if (string.IsNullOrEmpty(s2)) return -1;
            return int.Parse(s1) - int.Parse(s2);
        }

        protected int GetSpaceVoltageIndex(string strSpaceId)
        {
            // Each space getter indexes the loaded list directly, so an id that Load did not see
            // throws KeyNotFoundException.
            return dictSpaceIndex[strSpaceId][1];
        }

        protected int GetSpaceTypeIndex(string strSpaceId)
        {
            return dictSpaceIndex[strSpaceId][2];
        }
        public int GetNullPoints(string strSpaceId)
        {
            return dictSpaceIndex[strSpaceId][3];
        }
        protected int GetSpaceParent(string strSpaceId)
        {
            return dictSpaceIndex[strSpaceId][4];
        }
        protected int GetSpaceParentIndex(string strSpaceId)
        {
            return dictSpaceIndex[strSpaceId][5];
        }
        protected string GetSpaceVolValue(string strSpaceId)
        {
            // Does two lookups: the space's voltage id at position 6, then that id's value in
            // dictVolValue. A voltage id missing from dictVolValue also throws.
            return dictVolValue[dictSpaceIndex[strSpaceId][6]];
             
        }
        protected int GetDeviceIndex(string strDeviceId)
        {
            // Without loaded devices (bDevice false) every device has the same order.
            return dictDeviceIndex.ContainsKey(strDeviceId) ? dictDeviceIndex[strDeviceId][0] : 0;
        }
        protected string GetDeviceDtName(string strDeviceId)
        {
            // Maps the device's type id to its name. The device must have been loaded, which needs
            // bDevice.
            return dictDtName[dictDeviceIndex[strDeviceId][1]];
        }

        protected int GetSpaceIndex(string strSpaceId)
        {
            return dictSpaceIndex[strSpaceId][0];
        }

        //为了简化代码，将参数classindex和deviceindex连起来，即spaceid+deviceid
        protected bool IsNullID(string strSpaceIdOrDeviceId)
        {
            // "0" counts as no id because CompareByParentSpace passes an integer parent of 0 as
            // the text "0".
            if (string.IsNullOrEmpty(strSpaceIdOrDeviceId)) return true;
            if (strSpaceIdOrDeviceId == "0") return true;
            return false;
        }
        /// <summary>
        /// 实现指定时reture 1 意义：表示系统主变 所有比较都不成立 
        /// 创建时间2015-6-10
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <returns></returns>
        public int CompareByDiffSpace(CompareSignal s1, CompareSignal s2)
        {
            // Orders spaces like CompareSpace, except when the voltage orders differ and one
            // side's voltage value is 主变.
            int voltIndex1 = GetSpaceVoltageIndex(s1.SpaceID);
            int voltIndex2 = GetSpaceVoltageIndex(s2.SpaceID);

            string voltValue1 = GetSpaceVolValue(s1.SpaceID);
            string voltValue2 = GetSpaceVolValue(s2.SpaceID);
            // With equal voltage order it goes on to parent, then space type, then space order, as
            // CompareSpace does. Unlike CompareSpace, it returns 0 for two signals in the same
            // space rather than going on to devices.
            if (voltIndex1 == voltIndex2)
            {
                int iRet = CompareByParentSpace(s1, s2);
                if (iRet != 0) return iRet;

                int iTypeIndex1 = GetSpaceTypeIndex(s1.SpaceID);
                int iTypeIndex2 = GetSpaceTypeIndex(s2.SpaceID);
                if (iTypeIndex1 == iTypeIndex2) return GetSpaceIndex(s1.SpaceID) - GetSpaceIndex(s2.SpaceID);

                return iTypeIndex1 - iTypeIndex2;
            }
            else if (voltValue1 == "主变")//主变特殊对待
            {
                // A 主变 space goes after a space whose voltage value equals the station's and
                // before any other. With s1 at 主变, s2 at the station voltage gives 1 and s2
                // anywhere else gives -1.
                if (voltValue2 == staVolValue)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else if (voltValue2 == "主变")
            {

                // Mirrors the branch above with the signs swapped.
                if (voltValue1 == staVolValue)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else
                return voltIndex1 - voltIndex2;
        }
        protected virtual int CompareSpace(CompareSignal s1, CompareSignal s2)
        {
            // Signals in the same space skip the space keys and are ordered by device.
            if (s1.SpaceID == s2.SpaceID) return CompareDevice(s1, s2);

            //先比较电压等级
            int voltIndex1 = GetSpaceVoltageIndex(s1.SpaceID);
            // The lower voltage order sorts first, and the result is the difference of the two
            // orders.
            int voltIndex2 = GetSpaceVoltageIndex(s2.SpaceID);
            if (voltIndex1 == voltIndex2)
            {
                //变电器作为电压等级和场地的两级总和，
                //场地的parent等于某个变压器的情况，要根据parent进行排序
                int iRet = CompareByParentSpace(s1, s2);
                if (iRet != 0) return iRet;

                int iTypeIndex1 = GetSpaceTypeIndex(s1.SpaceID);
                int iTypeIndex2 = GetSpaceTypeIndex(s2.SpaceID);
                // For the same type the space order decides: orders 3 and 5 give -2, so the first
                // space sorts first.
                if (iTypeIndex1 == iTypeIndex2) return GetSpaceIndex(s1.SpaceID) - GetSpaceIndex(s2.SpaceID);

                return iTypeIndex1 - iTypeIndex2;
            }
            else
                return voltIndex1 - voltIndex2;
        }
        //变压器作为电压等级和场地的两级总和，
        //场地的parent等于某个变压器的情况，要根据parent进行排序
        protected int CompareByParentSpace(CompareSignal s1, CompareSignal s2)
        {
            // Spaces with a parent sort before those without. For example p1 = 0 and p2 = 15 gives
            // 1, so s1 goes after s2. A shared parent compares space order, and different parents
            // compare parent order.
            int p1 = GetSpaceParent(s1.SpaceID);
            int p2 = GetSpaceParent(s2.SpaceID);
            // A parent id of 0 counts as none. When both spaces have no parent the result is 0, so
            // the caller goes on to space type and space order.
            if (IsNullID(p1.ToString()))
            {
                if (IsNullID(p2.ToString()))
                    return 0;//带排序
                else
                    return 1;
            }else if(IsNullID(p2.ToString()))
            {
                return -1;

            }else if (p1 == p2)
                return GetSpaceIndex(s1.SpaceID) - GetSpaceIndex(s2.SpaceID);
            else return GetSpaceParentIndex(s1.SpaceID) - GetSpaceParentIndex(s2.SpaceID);
        }

        protected virtual int CompareNoPoint(CompareSignal s1, CompareSignal s2)
        {
            //返回compareSpace就不支持compareByparent
            //compareByparent能让比较具有传递性，但是sort只支持没有位置的项
            return CompareSpace(s1, s2);
        }

        protected virtual int CompareDevice(CompareSignal s1, CompareSignal s2)
        {
            // Signals without a device, meaning a null, empty or "0" id, sort before those with
            // one.
            if (IsNullID(s1.DeciID))
            {
                if (!IsNullID(s2.DeciID)) return -1;
            }
            else
            {
                if (IsNullID(s2.DeciID)) return 1;
            }
            // Within one device, signal indexes compare numerically through CompareInt.
            if (s1.DeciID == s2.DeciID) return CompareInt(s1.SignalIndex, s2.SignalIndex);

            // Different devices compare by device order. When devices were not loaded, both orders
            // are 0 and the signals tie.
            return GetDeviceIndex(s1.DeciID) - GetDeviceIndex(s2.DeciID);
        }

        public int Compare(T c1, T c2)
        {
            // Items are read as CompareSignal through as, and the overload below does the
            // comparing.
            CompareSignal s1 = c1 as CompareSignal;
            CompareSignal s2 = c2 as CompareSignal;
            return Compare(s1, s2);
        }

        public int Compare(CompareSignal s1, CompareSignal s2)
        {
            // The point comparison comes first unless the comparer was built with bPoint set to
            // true. Only a tie on point goes any further.
            if (!bSkipPoint)
            {
                int iRet = CompareInt(s1.GetPoint(), s2.GetPoint());
                if (iRet != 0) return iRet;
            }

            //去掉deepcompare，如果有device就直接compare，没有device就会返回i==0系统切换对点显示
            if (!bDeepCompare) return 0; //单独对点的时候支持
            // CompareNoPoint is virtual, so a subclass can replace the space and device ordering
            // while keeping the point step.
            return CompareNoPoint(s1, s2);
        }
    }
}
