/*
 * Orders signal records for a station into a fixed display sequence: each comparer first orders by
 * signal point (unless told to skip it), then, when a station id was given, by space, device and
 * signal index using ordering numbers read from the database at construction. CompareData<T> holds
 * the shared state, a device-id-to-index map and a space-id-to-six-int map, filled by Load before
 * any comparison. Its Compare is the entry point and calls the virtual CompareNoPoint,
 * CompareSpace and CompareDevice in that order. The Yx, Yc, Yk and Yt comparers override those
 * steps to add type-specific rules, and YxCompareNew layers switch-device, alarm-level and
 * communication rules onto its own base. ComparerControlNew stamps each signal with the station
 * name and sorts the caller's list in place with a newly built comparer.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace renvoZa
{
    /// <summary>
    /// Within one space, ordering runs down a ladder of rules in CompareSpace; the first rule that
    /// separates the two signals decides, and a tie at a rung both signals pass goes to
    /// CompareDevice or to the signal index.
    /// </summary>
    public class YxCompareNew : CompareDataNew<YxSignal>, IComparer<YxSignal>
    {
        /// <summary>
        /// Read from configuration once per comparer instance, with 0 passed to ToInt as the
        /// fallback argument.
        /// </summary>
        protected int spaceSignalPosition = PointGenerate.ToInt(CommonOpe.GetConfig("SpaceSignalPosition"), 0);

        public YxCompareNew(string staid, bool bSkipYxPoint) : base(staid, bSkipYxPoint, true)
        {
        }

        public YxCompareNew(DbConnect dbConnect, string staid, bool bSkipYxPoint) : base(dbConnect, staid, bSkipYxPoint, true)
        {
        }

        public YxCompareNew(string staid, bool bSkipYxPoint, string strVersionIDs) : base(staid, bSkipYxPoint, true, strVersionIDs)
        {
        }

        public YxCompareNew(DbConnect dbConnect, string staid, bool bSkipYxPoint, string strVersionIDs) : base(dbConnect, staid, bSkipYxPoint, true, strVersionIDs)
        {
        }

        /// <summary>
        /// True only when GetIfLocation yields exactly "1"; the CompareSignal implementation turns
        /// a null or empty flag into "0", so a missing flag counts as not location.
        /// </summary>
        protected bool IsLocationSignal(CompareSignal s)
        {
            return s.GetIfLocation() == "1";
        }

        /// <summary>
        /// Classifies by the prefix of SignalID: "sta" gives 0, "space" gives 1, anything else 2;
        /// the text must start at position 0, so "xsta1" gives 2.
        /// </summary>
        protected int GetSignalOwner(YxSignal s)
        {
            if (s.SignalID.IndexOf("sta") == 0)
                return 0;
            if (s.SignalID.IndexOf("space") == 0)
                return 1;
            return 2;
        }

        /// <summary>
        /// A signal is a switch device when DeviceType equals the first string exactly or contains
        /// any of the other three; only such signals get the location and remote-operation rules in
        /// CompareSpace.
        /// </summary>
        private static bool IsSwitchDevice(YxSignal signal)
        {
            return signal.DeviceType == "断路器"
                || signal.DeviceType.Contains("刀闸")
                || signal.DeviceType.Contains("接地刀闸")
                || signal.DeviceType.Contains("手车");
        }

        /// <summary>
        /// Both conditions must hold: a device of this type at any voltage other than "110kV" is
        /// handled like any other device in CompareDevice.
        /// </summary>
        private static bool IsBackupPowerDevice(YxSignal signal)
        {
            return signal.DeviceType == "备自投装置" && signal.Voltage == "110kV";
        }

        /// <summary>
        /// Signals without a device go first; two such signals fall back to signal index, and two
        /// with devices go to CompareDevice.
        /// </summary>
        private int CompareByDevicePresence(CompareSignal s1, CompareSignal s2)
        {
            if (IsNullID(s1.DeciID))
                return !IsNullID(s2.DeciID) ? -1 : CompareInt(s1.SignalIndex, s2.SignalIndex);
            if (IsNullID(s2.DeciID))
                return 1;
            return CompareDevice(s1, s2);
        }

        /// <summary>
        /// Each pair of checks is written so that swapping s1 and s2 flips the sign. Example: a
        /// location signal on a switch device against a spring-uncharged signal returns -1 at the
        /// first rung, and the later rungs are never reached.
        /// </summary>
        protected override int CompareSpace(CompareSignal s1, CompareSignal s2)
        {
            // Signals in different spaces are ordered only by space, so none of the rules below
            // apply across spaces.
            if (s1.SpaceID != s2.SpaceID)
                return CompareByDiffSpace(s1, s2);

            YxSignal yx1 = s1 as YxSignal;
            YxSignal yx2 = s2 as YxSignal;
            bool switch1 = IsSwitchDevice(yx1);
            bool switch2 = IsSwitchDevice(yx2);

            // The location flag counts only on switch devices; a location flag on any other device
            // type falls through to the later rules.
            bool location1 = IsLocationSignal(s1) && switch1;
            bool location2 = IsLocationSignal(s2) && switch2;
            if (location1)
                return location2 ? CompareDevice(s1, s2) : -1;
            if (location2)
                return 1;

            // Remote-operation signals on switch devices come right after the location signals.
            bool remote1 = yx1.MainSignal.Contains("远方操作") && switch1;
            bool remote2 = yx2.MainSignal.Contains("远方操作") && switch2;
            if (remote1)
                return remote2 ? CompareDevice(s1, s2) : -1;
            if (remote2)
                return 1;

            // Signals whose MainSignal ends with this text go ahead of all remaining ones, and two
            // of them order by signal index rather than by device.
            bool spring1 = yx1.MainSignal.EndsWith("弹簧未储能");
            bool spring2 = yx2.MainSignal.EndsWith("弹簧未储能");
            if (spring1)
                return !spring2 ? -1 : CompareInt(s1.SignalIndex, s2.SignalIndex);
            if (spring2)
                return 1;

            // Same shape as the rule above, one rung lower.
            bool circuit1 = yx1.MainSignal.EndsWith("控制回路断线");
            bool circuit2 = yx2.MainSignal.EndsWith("控制回路断线");
            if (circuit1)
                return !circuit2 ? -1 : CompareInt(s1.SignalIndex, s2.SignalIndex);
            if (circuit2)
                return 1;

            // A 0.38kV signal on either side skips the alarm-level and communication rules, so
            // the order is the same whichever signal comes first.
            if (yx1.Voltage == "0.38kV" || yx2.Voltage == "0.38kV")
                return CompareByDevicePresence(s1, s2);

            // Differing alarm levels decide the order outright; the special placement of level 2
            // is turned off only for the space type tested on the next line.
            string warnLevel1 = yx1.WarnLevel;
            string warnLevel2 = yx2.WarnLevel;
            if (warnLevel1 != warnLevel2)
            {
                bool sort = yx1.SpaceType != "主变本体";
                return CompareWarnlevel(warnLevel1, warnLevel2, sort);
            }

            // Communication-interrupted signals go after the others at the same alarm level, the
            // reverse of the rungs above, which put the matching signal first.
            if (yx1.MainSignal.Contains("通讯中断"))
                return !yx2.MainSignal.Contains("通讯中断") ? 1 : CompareDevice(s1, s2);
            if (yx2.MainSignal.Contains("通讯中断"))
                return -1;

            return CompareByDevicePresence(s1, s2);
        }

        /// <summary>
        /// Signals with no space go first and order among themselves by signal index; next come
        /// signals of the fire-protection device type, also by signal index, and only then does
        /// CompareSpace run. Because this runs before CompareSpace, a fire-protection signal leads
        /// even a location signal in the same space.
        /// </summary>
        protected override int CompareNoPoint(CompareSignal s1, CompareSignal s2)
        {
            string spaceId1 = s1.SpaceID;
            string spaceId2 = s2.SpaceID;
            bool fireDevice1 = (s1 as YxSignal).DeviceType == "消防装置";
            bool fireDevice2 = (s2 as YxSignal).DeviceType == "消防装置";
            if (IsNullID(spaceId1))
                return IsNullID(spaceId2) ? CompareInt(s1.SignalIndex, s2.SignalIndex) : -1;
            if (IsNullID(spaceId2))
                return 1;
            if (fireDevice1)
                return fireDevice2 ? CompareInt(s1.SignalIndex, s2.SignalIndex) : -1;
            if (fireDevice2)
                return 1;
            return CompareSpace(s1, s2);
        }

        /// <summary>
        /// Within one device, the backup-power device compares alarm level first, then signal
        /// index, and equal indexes fall back to the text order of DeviceSignal. Across devices,
        /// backup-power devices go after all others and order among themselves by device index.
        /// </summary>
        protected override int CompareDevice(CompareSignal s1, CompareSignal s2)
        {
            YxSignal yx1 = s1 as YxSignal;
            YxSignal yx2 = s2 as YxSignal;
            if (s1.DeciID == s2.DeciID)
            {
                // CompareWarnlevel is called with sort false, so plain level order applies here,
                // not the level-2-first rule.
                if (IsBackupPowerDevice(yx1) && yx1.WarnLevel != yx2.WarnLevel)
                    return CompareWarnlevel(yx1.WarnLevel, yx2.WarnLevel, false);
                if (s1.SignalIndex == s2.SignalIndex)
                {
                    if (yx1 == null)
                        return 0;
                    // String.CompareTo compares using the current culture, so the result can vary
                    // with culture settings.
                    return yx1.DeviceSignal.CompareTo(yx2.DeviceSignal);
                }
                return CompareInt(s1.SignalIndex, s2.SignalIndex);
            }
            if (IsBackupPowerDevice(yx1))
                return IsBackupPowerDevice(yx2) ? GetDeviceIndex(s1.DeciID) - GetDeviceIndex(s2.DeciID) : 1;
            if (IsBackupPowerDevice(yx2))
                return -1;
            return GetDeviceIndex(s1.DeciID) - GetDeviceIndex(s2.DeciID);
        }

        /// <summary>
        /// Empty strings map to 99 only for the level-2 checks; the final ordering uses CompareInt
        /// on the original strings. With sort true, ("2","1") returns -1 and ("1","2") returns 1,
        /// placing level 2 ahead of level 1; other pairs go to CompareInt. Non-empty text that is
        /// not an integer makes int.Parse throw FormatException, and null, which is not equal to
        /// "", makes it throw ArgumentNullException.
        /// </summary>
        public int CompareWarnlevel(string warnlevel1, string warnlevel2, bool sort)
        {
            int level1 = 99;
            int level2 = 99;
            if (warnlevel1 != "")
                level1 = int.Parse(warnlevel1);
            if (warnlevel2 != "")
                level2 = int.Parse(warnlevel2);
            if (sort)
            {
                if (level1 == 2)
                    return level2 == 1 ? -1 : CompareInt(warnlevel1, warnlevel2);
                return level2 == 2 ? 1 : CompareInt(warnlevel1, warnlevel2);
            }
            return CompareInt(warnlevel1, warnlevel2);
        }

        /// <summary>
        /// Satisfies IComparer&lt;YxSignal&gt; by handing both signals to the inherited Compare.
        /// </summary>
        public int Compare(YxSignal s1, YxSignal s2)
        {
            return base.Compare(s1, s2);
        }
    }

    /// <summary>
    /// Adds one rule ahead of the YxCompareNew ordering: records for which IsNullID holds on
    /// IfAudit go after all others.
    /// </summary>
    public class YxAuditCompareNew : YxCompareNew, IComparer<YXAuditInfo>
    {
        /// <summary>
        /// Same configuration read as spaceSignalPosition, held in a separate field.
        /// </summary>
        protected int nSpaceSignalPos = PointGenerate.ToInt(CommonOpe.GetConfig("SpaceSignalPosition"), 0);

        public YxAuditCompareNew(string staid, bool bSkipYxPoint) : base(staid, bSkipYxPoint)
        {
        }

        public YxAuditCompareNew(string staid, bool bSkipYxPoint, string strVersionIDs) : base(staid, bSkipYxPoint, strVersionIDs)
        {
        }

        public YxAuditCompareNew(string staid, bool bSkipYxPoint, string strVersionIDs, DbConnect dbConnect) : base(dbConnect, staid, bSkipYxPoint, strVersionIDs)
        {
        }

        /// <summary>
        /// Within each audit group the YxCompareNew rules decide; an audited s1 against an
        /// unaudited s2 returns -1.
        /// </summary>
        public int Compare(YXAuditInfo s1, YXAuditInfo s2)
        {
            if (IsNullID(s1.IfAudit))
                return IsNullID(s2.IfAudit) ? base.Compare(s1, s2) : 1;
            if (IsNullID(s2.IfAudit))
                return -1;
            return base.Compare(s1, s2);
        }
    }

    /// <summary>
    /// Each helper overwrites Station on every element, sorts the given list in place and returns
    /// that same list object, so the caller's list is both changed and returned.
    /// </summary>
    public static class ComparerControlNew
    {
        public static List<YxSignal> ComparerYx(string staid, List<YxSignal> yxSignal)
        {
            // The station name is looked up once and copied to all signals before sorting.
            // List.Sort is unstable, so signals the comparer calls equal may end up in any
            // relative order.
            string stationName = new renvoZa.YaoXin.CStation(staid).StationName;
            foreach (YxSignal signal in yxSignal)
                signal.Station = stationName;
            YxCompareNew comparer = new YxCompareNew(staid, false);
            yxSignal.Sort(comparer);
            return yxSignal;
        }

        public static List<YxSignal> ComparerYx(DbConnect dbConnect, string staid, List<YxSignal> yxSignal)
        {
            // Same as the overload above, but the station lookup and the comparer both use the
            // given connection.
            string stationName = new renvoZa.YaoXin.CStation(staid, dbConnect).StationName;
            foreach (YxSignal signal in yxSignal)
                signal.Station = stationName;
            YxCompareNew comparer = new YxCompareNew(dbConnect, staid, false);
            yxSignal.Sort(comparer);
            return yxSignal;
        }

        public static List<YxSignal> ComparerYx(string staid, List<YxSignal> yxSignal, string strVersion)
        {
            // The version string goes only to the comparer; the station name lookup does not take
            // it.
            string stationName = new renvoZa.YaoXin.CStation(staid).StationName;
            foreach (YxSignal signal in yxSignal)
                signal.Station = stationName;
            YxCompareNew comparer = new YxCompareNew(staid, false, strVersion);
            yxSignal.Sort(comparer);
            return yxSignal;
        }

        public static List<YxSignal> ComparerYx(DbConnect db, string staid, List<YxSignal> yxSignal, string strVersion)
        {
            // Both the connection and the version are passed through.
            string stationName = new renvoZa.YaoXin.CStation(staid, db).StationName;
            foreach (YxSignal signal in yxSignal)
                signal.Station = stationName;
            YxCompareNew comparer = new YxCompareNew(db, staid, false, strVersion);
            yxSignal.Sort(comparer);
            return yxSignal;
        }

        public static List<YXAuditInfo> ComparerYxAudit(string staid, List<YXAuditInfo> yxSignal)
        {
            // Audit records get the audit-first ordering of YxAuditCompareNew.
            string stationName = new renvoZa.YaoXin.CStation(staid).StationName;
            foreach (YXAuditInfo signal in yxSignal)
                signal.Station = stationName;
            YxAuditCompareNew comparer = new YxAuditCompareNew(staid, false);
            yxSignal.Sort(comparer);
            return yxSignal;
        }

        public static List<YXAuditInfo> ComparerYxAudit(string staid, List<YXAuditInfo> yxSignal, string strVersion)
        {
            string stationName = new renvoZa.YaoXin.CStation(staid).StationName;
            foreach (YXAuditInfo signal in yxSignal)
                signal.Station = stationName;
            YxAuditCompareNew comparer = new YxAuditCompareNew(staid, false, strVersion);
            yxSignal.Sort(comparer);
            return yxSignal;
        }
    }

    /// <summary>
    /// Carries the ids, indexes and flags the comparers read; all are strings, and the comparers
    /// match ids as text and parse indexes as integers.
    /// </summary>
    public class CompareSignal
    {
        public string SpaceID { get; set; }

        public string DeciID { get; set; }

        public string OpDeciId { get; set; }

        public string SignalIndex { get; set; }

        public string SignalPoint { get; set; }

        public string IfLocation { get; set; }

        /// <summary>
        /// Null becomes "", which CompareInt sorts after any real point.
        /// </summary>
        public virtual string GetPoint()
        {
            return string.IsNullOrEmpty(SignalPoint) ? "" : SignalPoint;
        }

        /// <summary>
        /// A missing flag defaults to "0", so the signal is not treated as a location signal.
        /// </summary>
        public virtual string GetIfLocation()
        {
            return string.IsNullOrEmpty(IfLocation) ? "0" : IfLocation;
        }

        public CompareSignal(string strSpaceID, string strDeciID, string strSignalIndex, string strIfLocation, string strSignalPoint)
        {
            SpaceID = strSpaceID;
            DeciID = strDeciID;
            SignalIndex = strSignalIndex;
            SignalPoint = strSignalPoint;
            IfLocation = strIfLocation;
        }

        public CompareSignal()
        {
        }
    }

    /// <summary>
    /// Both dictionaries are filled by Load during construction and only read afterwards; every
    /// space getter indexes into the six-entry list that LoadIndexes stores.
    /// </summary>
    public class CompareData<T> : IComparer<T>
    {
        /// <summary>
        /// Set only when a station id was given; without it Compare stops after the point
        /// comparison and calls everything else equal.
        /// </summary>
        protected bool bDeepCompare = false;
        /// <summary>
        /// When true, the point comparison is skipped entirely.
        /// </summary>
        protected bool bSkipPoint = false;
        /// <summary>
        /// Device id to display order; stays empty when bDevice is false.
        /// </summary>
        protected Dictionary<string, int> dictDeviceIndex = new Dictionary<string, int>();
        /// <summary>
        /// Space id to [spaceidx, volindex, typeidx, yxnullpoint, pid, pidx], in the order
        /// LoadIndexes adds them.
        /// </summary>
        protected Dictionary<string, List<int>> dictSpaceIndex = new Dictionary<string, List<int>>();

        /// <summary>
        /// Load runs even for an empty staid; the queries then receive the empty id.
        /// </summary>
        public CompareData(string staid, bool bPoint, bool bDevice)
        {
            bDeepCompare = !string.IsNullOrEmpty(staid);
            bSkipPoint = bPoint;
            Load(staid, bDevice);
        }

        public CompareData(string staid, bool bPoint, bool bDevice, DbConnect dbConnect)
        {
            bDeepCompare = !string.IsNullOrEmpty(staid);
            bSkipPoint = bPoint;
            Load(staid, bDevice, dbConnect);
        }

        public CompareData(DbConnect dbConnect, string staid, bool bPoint, bool bDevice)
        {
            bDeepCompare = !string.IsNullOrEmpty(staid);
            bSkipPoint = bPoint;
            Load(staid, bDevice, "", dbConnect);
        }

        public CompareData(string staid, bool bPoint, bool bDevice, string strVersionID)
        {
            bDeepCompare = !string.IsNullOrEmpty(staid);
            bSkipPoint = bPoint;
            Load(staid, bDevice, strVersionID);
        }

        public CompareData(DbConnect dbConnect, string staid, bool bPoint, bool bDevice, string strVersionID)
        {
            bDeepCompare = !string.IsNullOrEmpty(staid);
            bSkipPoint = bPoint;
            Load(staid, bDevice, strVersionID, dbConnect);
        }

        /// <summary>
        /// Overloads without a version pass "", which selects the station-only queries; overloads
        /// without a connection ask the current DB manager for the adapter keyed by string.Empty.
        /// </summary>
        public void Load(string staid, bool bDevice)
        {
            Load(staid, bDevice, "");
        }

        public void Load(string staid, bool bDevice, DbConnect dbConnect)
        {
            Load(staid, bDevice, "", dbConnect);
        }

        public void Load(string staid, bool bDevice, string VersionIDs)
        {
            DBAdapte.DBAdapter dbControl = YshGrid.GetCurrDBManager().GetDBAdapter(string.Empty);
            LoadIndexes(dbControl, staid, bDevice, VersionIDs);
        }

        public void Load(string staid, bool bDevice, string VersionIDs, DbConnect dc)
        {
            // The adapter is chosen by the connection's ToString value.
            DBAdapte.DBAdapter dbControl = YshGrid.GetCurrDBManager().GetDBAdapter(dc.ToString());
            LoadIndexes(dbControl, staid, bDevice, VersionIDs);
        }

        /// <summary>
        /// A non-empty VersionIDs switches both queries to their Ext forms, which take the version
        /// ids as a second parameter. A repeated id in the results overwrites the earlier row. The
        /// space query always runs, so space ordering is available even when bDevice is false.
        /// </summary>
        private void LoadIndexes(DBAdapte.DBAdapter dbControl, string staid, bool bDevice, string VersionIDs)
        {
            string deviceSql = "";
            string spaceSql = "";
            if (VersionIDs == "")
            {
                deviceSql = dbControl.GetSQL(Class1.GetXmlObj().GetSqlString("GetDeviceByStation"), new object[] { staid });
                spaceSql = dbControl.GetSQL(Class1.GetXmlObj().GetSqlString("GetSpaceInfoByStation"), new object[] { staid });
            }
            else
            {
                deviceSql = dbControl.GetSQL(Class1.GetXmlObj().GetSqlString("GetDeviceByStationExt"), new object[] { staid, VersionIDs });
                spaceSql = dbControl.GetSQL(Class1.GetXmlObj().GetSqlString("GetSpaceInfoByStationExt"), new object[] { staid, VersionIDs });
            }
            if (bDevice)
            {
                using (IDataReader dr = dbControl.ExecuteReader(deviceSql, new object[0]))
                {
                    while (dr.Read())
                    {
                        dictDeviceIndex[dr["deciid"].ToString()] = DBAdapte.DBHelper.GetIntFromDB(dr["deviceidx"], 0);
                    }
                }
            }
            using (IDataReader dr = dbControl.ExecuteReader(spaceSql, new object[0]))
            {
                while (dr.Read())
                {
                    // The order of these Add calls fixes the positions 0 to 5 that GetSpaceIndex,
                    // GetSpaceVoltageIndex, GetSpaceTypeIndex, GetNullPoints, GetSpaceParent and
                    // GetSpaceParentIndex read; inserting or reordering entries shifts all of
                    // them.
                    List<int> spaceIndex = new List<int>();
                    spaceIndex.Add(DBAdapte.DBHelper.GetIntFromDB(dr["spaceidx"], 0));
                    spaceIndex.Add(DBAdapte.DBHelper.GetIntFromDB(dr["volindex"], 0));
                    spaceIndex.Add(DBAdapte.DBHelper.GetIntFromDB(dr["typeidx"], 0));
                    spaceIndex.Add(DBAdapte.DBHelper.GetIntFromDB(dr["yxnullpoint"], 0));
                    spaceIndex.Add(DBAdapte.DBHelper.GetIntFromDB(dr["pid"], 0));
                    spaceIndex.Add(DBAdapte.DBHelper.GetIntFromDB(dr["pidx"], 0));
                    dictSpaceIndex[dr["spaceid"].ToString()] = spaceIndex;
                }
            }
        }

        /// <summary>
        /// Equal texts, including two nulls or two empties, give 0 without parsing; a null or empty
        /// side sorts after a number; otherwise the result is the numeric difference, e.g.
        /// ("3","10") gives -7 where a text compare would put "10" first. "03" and "3" parse equal
        /// and give 0.
        /// </summary>
        protected int CompareInt(string s1, string s2)
        {
            if (s1 == s2)
                return 0;
            if (string.IsNullOrEmpty(s1))
                return 1;
            if (string.IsNullOrEmpty(s2))
                return -1;
            return int.Parse(s1) - int.Parse(s2);
        }

        /// <summary>
        /// These getters throw KeyNotFoundException for a space id the space query did not return.
        /// </summary>
        protected int GetSpaceVoltageIndex(string strSpaceId)
        {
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

        protected int GetDeviceIndex(string strDeviceId)
        {
            // Without loaded devices (bDevice false) every device has the same order.
            return dictDeviceIndex.ContainsKey(strDeviceId) ? dictDeviceIndex[strDeviceId] : 0;
        }

        protected int GetSpaceIndex(string strSpaceId)
        {
            return dictSpaceIndex[strSpaceId][0];
        }

        /// <summary>
        /// Null, empty and "0" all count as no id.
        /// </summary>
        protected bool IsNullID(string strSpaceIdOrDeviceId)
        {
            if (string.IsNullOrEmpty(strSpaceIdOrDeviceId))
                return true;
            return strSpaceIdOrDeviceId == "0";
        }

        /// <summary>
        /// Spaces order by voltage index, then by parent, then by type index, and last by space
        /// index. Example: equal voltage indexes, both without a parent, and type indexes 2 and 5
        /// give -3.
        /// </summary>
        public int CompareByDiffSpace(CompareSignal s1, CompareSignal s2)
        {
            int voltage1 = GetSpaceVoltageIndex(s1.SpaceID);
            int voltage2 = GetSpaceVoltageIndex(s2.SpaceID);
            if (voltage1 != voltage2)
                return voltage1 - voltage2;
            int parentResult = CompareByParentSpace(s1, s2);
            if (parentResult != 0)
                return parentResult;
            int type1 = GetSpaceTypeIndex(s1.SpaceID);
            int type2 = GetSpaceTypeIndex(s2.SpaceID);
            if (type1 == type2)
                return GetSpaceIndex(s1.SpaceID) - GetSpaceIndex(s2.SpaceID);
            return type1 - type2;
        }

        /// <summary>
        /// Same chain as CompareByDiffSpace, preceded by a hand-off to CompareDevice when both
        /// signals share a space.
        /// </summary>
        protected virtual int CompareSpace(CompareSignal s1, CompareSignal s2)
        {
            if (s1.SpaceID == s2.SpaceID)
                return CompareDevice(s1, s2);
            int voltage1 = GetSpaceVoltageIndex(s1.SpaceID);
            int voltage2 = GetSpaceVoltageIndex(s2.SpaceID);
            if (voltage1 != voltage2)
                return voltage1 - voltage2;
            int parentResult = CompareByParentSpace(s1, s2);
            if (parentResult != 0)
                return parentResult;
            int type1 = GetSpaceTypeIndex(s1.SpaceID);
            int type2 = GetSpaceTypeIndex(s2.SpaceID);
            if (type1 == type2)
                return GetSpaceIndex(s1.SpaceID) - GetSpaceIndex(s2.SpaceID);
            return type1 - type2;
        }

        /// <summary>
        /// Parent ids are ints, so the only value IsNullID treats as no parent here is 0. Spaces
        /// with a parent come before spaces without one; siblings order by their own space index
        /// and spaces under different parents by the parents' index. A 0 result sends the caller on
        /// to the type index.
        /// </summary>
        protected int CompareByParentSpace(CompareSignal s1, CompareSignal s2)
        {
            int parent1 = GetSpaceParent(s1.SpaceID);
            int parent2 = GetSpaceParent(s2.SpaceID);
            if (IsNullID(parent1.ToString()))
                return IsNullID(parent2.ToString()) ? 0 : 1;
            if (IsNullID(parent2.ToString()))
                return -1;
            if (parent1 == parent2)
                return GetSpaceIndex(s1.SpaceID) - GetSpaceIndex(s2.SpaceID);
            return GetSpaceParentIndex(s1.SpaceID) - GetSpaceParentIndex(s2.SpaceID);
        }

        /// <summary>
        /// Default step between the point check and space ordering; subclasses override it to place
        /// signals without a space.
        /// </summary>
        protected virtual int CompareNoPoint(CompareSignal s1, CompareSignal s2)
        {
            return CompareSpace(s1, s2);
        }

        /// <summary>
        /// Signals without a device come first; when both lack a device, control falls through to
        /// the id check below, and equal ids order by signal index.
        /// </summary>
        protected virtual int CompareDevice(CompareSignal s1, CompareSignal s2)
        {
            if (IsNullID(s1.DeciID))
            {
                if (!IsNullID(s2.DeciID))
                    return -1;
            }
            else if (IsNullID(s2.DeciID))
            {
                return 1;
            }
            if (s1.DeciID == s2.DeciID)
                return CompareInt(s1.SignalIndex, s2.SignalIndex);
            // Ids missing from dictDeviceIndex count as 0, ahead of any positive index.
            return GetDeviceIndex(s1.DeciID) - GetDeviceIndex(s2.DeciID);
        }

        /// <summary>
        /// IComparer&lt;T&gt; entry: both items are cast to CompareSignal and passed to the
        /// overload below.
        /// </summary>
        public int Compare(T c1, T c2)
        {
            CompareSignal signal1 = c1 as CompareSignal;
            CompareSignal signal2 = c2 as CompareSignal;
            return Compare(signal1, signal2);
        }

        /// <summary>
        /// Steps run in order: point, then, only with a station id, CompareNoPoint, which leads to
        /// CompareSpace and CompareDevice through the virtual overrides.
        /// </summary>
        public int Compare(CompareSignal s1, CompareSignal s2)
        {
            if (!bSkipPoint)
            {
                int pointResult = CompareInt(s1.GetPoint(), s2.GetPoint());
                if (pointResult != 0)
                    return pointResult;
            }
            if (!bDeepCompare)
                return 0;
            return CompareNoPoint(s1, s2);
        }
    }

    public class YxCompare : CompareData<YxSignal>, IComparer<YxSignal>
    {
        /// <summary>
        /// 0 selects the grouped-by-space layout in CompareSpace; any other value moves device
        /// signals after all space-level signals.
        /// </summary>
        protected int spaceSignalPosition = PointGenerate.ToInt(CommonOpe.GetConfig("SpaceSignalPosition"), 0);

        public YxCompare(string staid, bool bSkipYxPoint) : base(staid, bSkipYxPoint, true)
        {
        }

        public YxCompare(DbConnect dbConnect, string staid, bool bSkipYxPoint) : base(dbConnect, staid, bSkipYxPoint, true)
        {
        }

        public YxCompare(string staid, bool bSkipYxPoint, string strVersionIDs) : base(staid, bSkipYxPoint, true, strVersionIDs)
        {
        }

        public YxCompare(DbConnect dbConnect, string staid, bool bSkipYxPoint, string strVersionIDs) : base(dbConnect, staid, bSkipYxPoint, true, strVersionIDs)
        {
        }

        protected bool IsLocationSignal(CompareSignal s)
        {
            return s.GetIfLocation() == "1";
        }

        protected int GetSignalOwner(YxSignal s)
        {
            if (s.SignalID.IndexOf("sta") == 0)
                return 0;
            if (s.SignalID.IndexOf("space") == 0)
                return 1;
            return 2;
        }

        /// <summary>
        /// A device signal has a device id and is not a location signal; location signals count as
        /// space-level here.
        /// </summary>
        private bool IsDeviceSignal(CompareSignal s)
        {
            return !IsNullID(s.DeciID) && !IsLocationSignal(s);
        }

        /// <summary>
        /// With position 0, spaces stay together, and within a space device-less signals lead, then
        /// location signals, then the rest by device. Otherwise every device signal sorts after
        /// every non-device signal whatever their spaces; e.g. a device signal in the first space
        /// still follows a device-less signal in the last space.
        /// </summary>
        protected override int CompareSpace(CompareSignal s1, CompareSignal s2)
        {
            if (spaceSignalPosition == 0)
            {
                if (s1.SpaceID != s2.SpaceID)
                    return CompareByDiffSpace(s1, s2);
                if (IsNullID(s1.DeciID))
                    return !IsNullID(s2.DeciID) ? -1 : CompareInt(s1.SignalIndex, s2.SignalIndex);
                if (IsNullID(s2.DeciID))
                    return 1;
                if (IsLocationSignal(s1))
                    return IsLocationSignal(s2) ? CompareDevice(s1, s2) : -1;
                return IsLocationSignal(s2) ? 1 : CompareDevice(s1, s2);
            }

            if (IsDeviceSignal(s1))
            {
                if (!IsDeviceSignal(s2))
                    return 1;
                return s1.SpaceID == s2.SpaceID ? CompareDevice(s1, s2) : CompareByDiffSpace(s1, s2);
            }
            if (IsDeviceSignal(s2))
                return -1;

            // Reached only when neither is a device signal, so each is device-less or a location
            // signal; device-less leads, two location signals go to CompareDevice, and different
            // spaces fall to CompareByDiffSpace.
            if (s1.SpaceID == s2.SpaceID)
            {
                if (IsNullID(s1.DeciID))
                    return !IsNullID(s2.DeciID) ? -1 : CompareInt(s1.SignalIndex, s2.SignalIndex);
                if (IsNullID(s2.DeciID))
                    return 1;
                if (IsLocationSignal(s1))
                    return !IsLocationSignal(s2) ? -1 : CompareDevice(s1, s2);
                if (IsLocationSignal(s2))
                    return 1;
            }
            return CompareByDiffSpace(s1, s2);
        }

        /// <summary>
        /// Signals without a space lead, ordered by signal index; the rest go to CompareSpace.
        /// </summary>
        protected override int CompareNoPoint(CompareSignal s1, CompareSignal s2)
        {
            string spaceId1 = s1.SpaceID;
            string spaceId2 = s2.SpaceID;
            if (IsNullID(spaceId1))
                return IsNullID(spaceId2) ? CompareInt(s1.SignalIndex, s2.SignalIndex) : -1;
            if (IsNullID(spaceId2))
                return 1;
            return CompareSpace(s1, s2);
        }

        /// <summary>
        /// Device order comes first, then signal index, then the current-culture text order of
        /// DeviceSignal; when s1 is not a YxSignal the last step returns 0.
        /// </summary>
        protected override int CompareDevice(CompareSignal s1, CompareSignal s2)
        {
            if (s1.DeciID != s2.DeciID)
                return GetDeviceIndex(s1.DeciID) - GetDeviceIndex(s2.DeciID);
            if (s1.SignalIndex != s2.SignalIndex)
                return CompareInt(s1.SignalIndex, s2.SignalIndex);
            YxSignal yx1 = s1 as YxSignal;
            if (yx1 == null)
                return 0;
            return yx1.DeviceSignal.CompareTo((s2 as YxSignal).DeviceSignal);
        }

        public int Compare(YxSignal s1, YxSignal s2)
        {
            return base.Compare(s1, s2);
        }
    }

    /// <summary>
    /// Adds no rules: ordering is the CompareData default with device indexes loaded.
    /// </summary>
    public class YcCompare : CompareData<YcSignal>, IComparer<YcSignal>
    {
        public YcCompare(string staid, bool bSkipYcPoint) : base(staid, bSkipYcPoint, true)
        {
        }

        /// <summary>
        /// The connection comes last here and goes to the base constructor that passes it straight
        /// to Load.
        /// </summary>
        public YcCompare(string staid, bool bSkipYcPoint, DbConnect dbConnect) : base(staid, bSkipYcPoint, true, dbConnect)
        {
        }

        public YcCompare(DbConnect dbConnect, string staid, bool bSkipYcPoint) : base(dbConnect, staid, bSkipYcPoint, true)
        {
        }

        public YcCompare(string staid, bool bSkipYcPoint, string strVersionIDs) : base(staid, bSkipYcPoint, true, strVersionIDs)
        {
        }

        public YcCompare(DbConnect dbConnect, string staid, bool bSkipYcPoint, string strVersionIDs) : base(dbConnect, staid, bSkipYcPoint, true, strVersionIDs)
        {
        }

        public int Compare(YcSignal s1, YcSignal s2)
        {
            return base.Compare(s1, s2);
        }
    }

    /// <summary>
    /// Adds only the no-space-first rule in CompareNoPoint to the default ordering.
    /// </summary>
    public class YkCompare : CompareData<YkSignal>, IComparer<YkSignal>
    {
        public YkCompare(string staid, bool bSkipYxPoint) : base(staid, bSkipYxPoint, true)
        {
        }

        /// <summary>
        /// Forwards to the same base constructor as the (DbConnect, string, bool) overload.
        /// </summary>
        public YkCompare(string staid, bool bSkipYxPoint, DbConnect dbConnect) : base(dbConnect, staid, bSkipYxPoint, true)
        {
        }

        public YkCompare(DbConnect dbConnect, string staid, bool bSkipYxPoint) : base(dbConnect, staid, bSkipYxPoint, true)
        {
        }

        public YkCompare(DbConnect dbConnect, string staid, bool bSkipYkPoint, string strVersionIDs) : base(dbConnect, staid, bSkipYkPoint, true, strVersionIDs)
        {
        }

        public YkCompare(string staid, bool bSkipYkPoint, string strVersionIDs) : base(staid, bSkipYkPoint, true, strVersionIDs)
        {
        }

        /// <summary>
        /// Signals without a space lead, two of them ordered by signal index; the rest go to
        /// CompareSpace.
        /// </summary>
        protected override int CompareNoPoint(CompareSignal s1, CompareSignal s2)
        {
            string spaceId1 = s1.SpaceID;
            string spaceId2 = s2.SpaceID;
            if (IsNullID(spaceId1))
                return IsNullID(spaceId2) ? CompareInt(s1.SignalIndex, s2.SignalIndex) : -1;
            if (IsNullID(spaceId2))
                return 1;
            return CompareSpace(s1, s2);
        }

        public int Compare(YkSignal s1, YkSignal s2)
        {
            return base.Compare(s1, s2);
        }
    }

    /// <summary>
    /// Same no-space-first rule as YkCompare on top of the default ordering.
    /// </summary>
    public class YtCompare : CompareData<YtSignal>, IComparer<YtSignal>
    {
        public YtCompare(string staid, bool bSkipYtPoint) : base(staid, bSkipYtPoint, true)
        {
        }

        public YtCompare(DbConnect dbConnect, string staid, bool bSkipYtPoint) : base(dbConnect, staid, bSkipYtPoint, true)
        {
        }

        public YtCompare(string staid, bool bSkipYtPoint, string strVersionIDs) : base(staid, bSkipYtPoint, true, strVersionIDs)
        {
        }

        public YtCompare(DbConnect dbConnect, string staid, bool bSkipYtPoint, string strVersionIDs) : base(dbConnect, staid, bSkipYtPoint, true, strVersionIDs)
        {
        }

        protected override int CompareNoPoint(CompareSignal s1, CompareSignal s2)
        {
            string spaceId1 = s1.SpaceID;
            string spaceId2 = s2.SpaceID;
            if (IsNullID(spaceId1))
                return IsNullID(spaceId2) ? CompareInt(s1.SignalIndex, s2.SignalIndex) : -1;
            if (IsNullID(spaceId2))
                return 1;
            return CompareSpace(s1, s2);
        }

        public int Compare(YtSignal s1, YtSignal s2)
        {
            return base.Compare(s1, s2);
        }

        /// <summary>
        /// Takes YtSignal parameters, so it is a separate overload rather than an override of the
        /// virtual CompareDevice; same device orders by signal index, others by loaded device
        /// index.
        /// </summary>
        protected int CompareDevice(YtSignal s1, YtSignal s2)
        {
            if (s1.DeciID == s2.DeciID)
                return CompareInt(s1.SignalIndex, s2.SignalIndex);
            return GetDeviceIndex(s1.DeciID) - GetDeviceIndex(s2.DeciID);
        }
    }
}
