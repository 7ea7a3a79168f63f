/*
 * Sorts lists of station signal records and audit records, and stamps station text onto them. The
 * comparer classes add rules on top of the Yx, Yk, Yc, Yt and generic compare bases. The audit
 * comparers move records whose IfAudit is not a null ID ahead of the rest and leave ties to the
 * base ordering. GjCompare and YxAuditCompare override the CompareNoPoint, CompareSpace and
 * CompareDevice hooks. ComparerControl's static helpers resolve a station name once through
 * CStation, write it to every record, build a comparer and sort the caller's list in place.
 * ConfigOfRuleReplace loads key-to-field mappings from the database and substitutes a space's or
 * device's RuleData into rule text.
 */
using renvoZa.YaoXin;
using System.Collections.Generic;
using System.Linq;

namespace renvoZa
{
    /// <summary>
    /// Comparer for GjSignal lists. It passes each GjSignal to hooks typed as CompareSignal, so the
    /// space and index rules below apply to it directly.
    /// </summary>
    public class GjCompare : CompareData<GjSignal>, IComparer<GjSignal>
    {
        /// <summary>
        /// Every constructor forwards its arguments unchanged and adds the constant true as the
        /// extra base flag. The overloads differ only in whether a DbConnect, a version-ID string
        /// or both reach the base.
        /// </summary>
        public GjCompare(string staid, bool bSkipGjPoint) : base(staid, bSkipGjPoint, true)
        {
        }

        public GjCompare(string staid, bool bSkipGjPoint, DbConnect dbConnect) : base(staid, bSkipGjPoint, true, dbConnect)
        {
        }

        public GjCompare(string staid, bool bSkipGjPoint, string strVersionIDs) : base(staid, bSkipGjPoint, true, strVersionIDs)
        {
        }

        public GjCompare(DbConnect dbConnect, string staid, bool bSkipGjPoint, string strVersionIDs) : base(dbConnect, staid, bSkipGjPoint, true, strVersionIDs)
        {
        }

        /// <summary>
        /// Orders two signals by space. A signal whose SpaceID is a null ID sorts before any signal
        /// that has a space. Two space-less signals are ordered by SignalIndex. Two signals that
        /// both have a space are handed to CompareSpace, so space order decides them.
        /// </summary>
        protected override int CompareNoPoint(CompareSignal s1, CompareSignal s2)
        {
            string spaceId1 = s1.SpaceID;
            string spaceId2 = s2.SpaceID;
            if (IsNullID(spaceId1))
            {
                if (IsNullID(spaceId2))
                {
                    // Example: two signals without a space and with SignalIndex 4 and 9 give a
                    // negative result from CompareInt, so the index-4 signal comes first.
                    return CompareInt(s1.SignalIndex, s2.SignalIndex);
                }
                return -1;
            }
            else if (IsNullID(spaceId2))
            {
                return 1;
            }
            return CompareSpace(s1, s2);
        }

        /// <summary>
        /// Runs the full CompareNoPoint ordering only when both base flags bSkipPoint and
        /// bDeepCompare are true. When bSkipPoint is true and bDeepCompare is false, every pair
        /// compares equal. List.Sort is not stable, so the input order is then not guaranteed to
        /// survive.
        /// </summary>
        public int Compare(GjSignal s1, GjSignal s2)
        {
            if (!bSkipPoint)
            {
                return 1;
            }
            else if (!bDeepCompare) return 0;
            return CompareNoPoint(s1, s2);
        }
    }

    /// <summary>
    /// Comparer for YX audit rows. The IfAudit split is applied first, then YxCompare's ordering,
    /// which reaches the CompareSpace and CompareDevice overrides below. The layout inside a space
    /// switches on the SpaceSignalPosition setting.
    /// </summary>
    public class YxAuditCompare : YxCompare, IComparer<YXAuditInfo>
    {
        /// <summary>
        /// Read from configuration each time an instance is built. The value is converted by
        /// PointGenerate.ToInt with 0 as the fallback argument. Zero selects the per-space layout
        /// in CompareSpace; any other value selects the device-signals-last layout.
        /// </summary>
        protected int nSpaceSignalPos = PointGenerate.ToInt(CommonOpe.GetConfig("SpaceSignalPosition"), 0);

        public YxAuditCompare(string staid, bool bSkipYxPoint) : base(staid, bSkipYxPoint)
        {
        }

        public YxAuditCompare(string staid, bool bSkipYxPoint, string strVersionIDs) : base(staid, bSkipYxPoint, strVersionIDs)
        {
        }

        public YxAuditCompare(string staid, bool bSkipYxPoint, string strVersionIDs, DbConnect dbConnect) : base(dbConnect, staid, bSkipYxPoint, strVersionIDs)
        {
        }

        /// <summary>
        /// Decides the order of two signals by space, device ID and location flag. A "device
        /// signal" below means one with a non-null DeciID that is not a location signal.
        /// </summary>
        protected override int CompareSpace(CompareSignal s1, CompareSignal s2)
        {
            if (nSpaceSignalPos == 0)
            {
                // Layout 0, same space: signals without a device come first, and two of them are
                // ordered by SignalIndex. Then location signals come before other device signals.
                // Two of the same kind go to CompareDevice. Signals in different spaces are always
                // settled by CompareByDiffSpace.
                if (s1.SpaceID == s2.SpaceID)
                {
                    if (IsNullID(s1.DeciID))
                    {
                        if (!IsNullID(s2.DeciID))
                            return -1;
                        else
                            return CompareInt(s1.SignalIndex, s2.SignalIndex);
                    }

                    if (IsNullID(s2.DeciID))
                        return 1;

                    if (IsLocationSignal(s1))
                    {
                        if (IsLocationSignal(s2))
                            return CompareDevice(s1, s2);
                        else
                            return -1;
                    }

                    if (IsLocationSignal(s2))
                        return 1;

                    return CompareDevice(s1, s2);
                }
                else
                    return CompareByDiffSpace(s1, s2);
            }
            else
            {
                // Any other layout: a device signal sorts after every non-device signal, whatever
                // their spaces. Example: A in space 1 with a device and no location flag, and B in
                // space 2 with no device, returns 1, so B precedes A. Under layout 0 the same pair
                // would go to CompareByDiffSpace.
                if (!IsNullID(s1.DeciID) && !IsLocationSignal(s1))
                {
                    if (!IsNullID(s2.DeciID) && !IsLocationSignal(s2))
                    {
                        // Two device signals compare by device only when they share a space.
                        // Otherwise space order decides, so device signals stay grouped by space
                        // at the tail.
                        if (s1.SpaceID == s2.SpaceID)
                            return CompareDevice(s1, s2);
                        else
                            return CompareByDiffSpace(s1, s2);
                    }
                    else
                        return 1;
                }
                else if (!IsNullID(s2.DeciID) && !IsLocationSignal(s2))
                    return -1;
                else
                {
                    // Neither signal is a device signal here. Within one space, signals without a
                    // device lead and are ordered by SignalIndex. Two signals that both carry a
                    // DeciID can only be location signals in this branch, so they reach
                    // CompareDevice. Different spaces use CompareByDiffSpace.
                    if (s1.SpaceID == s2.SpaceID)
                    {
                        if (IsNullID(s1.DeciID))
                        {
                            if (!IsNullID(s2.DeciID))
                                return -1;
                            else
                                return CompareInt(s1.SignalIndex, s2.SignalIndex);
                        }

                        if (IsNullID(s2.DeciID))
                            return 1;

                        if (IsLocationSignal(s1))
                        {
                            if (!IsLocationSignal(s2))
                                return -1;
                            else
                                return CompareDevice(s1, s2);
                        }

                        if (IsLocationSignal(s2))
                            return 1;
                    }
                    return CompareByDiffSpace(s1, s2);
                }
            }
        }

        /// <summary>
        /// Rows whose IfAudit is not a null ID sort before rows where it is null. Example: s1 with
        /// a null IfAudit against s2 with one set returns 1, putting s2 first. When both are set or
        /// both null, YxCompare's Compare decides.
        /// </summary>
        public int Compare(YXAuditInfo s1, YXAuditInfo s2)
        {
            if (IsNullID(s1.IfAudit))
            {
                if (IsNullID(s2.IfAudit))
                {
                    return base.Compare(s1, s2);
                }
                else
                    return 1;
            }
            else if (IsNullID(s2.IfAudit))
            {
                return -1;
            }
            else
                return base.Compare(s1, s2);
        }

        /// <summary>
        /// Orders two signals by device. One without a DeciID comes before one with a DeciID.
        /// Within the same DeciID, SignalIndex decides, and DeviceSignal breaks an index tie.
        /// Different devices are ordered by their position from GetDeviceIndex.
        /// </summary>
        protected override int CompareDevice(CompareSignal s1, CompareSignal s2)
        {
            if (IsNullID(s1.DeciID))
            {
                if (!IsNullID(s2.DeciID))
                    return -1;
            }
            else
            {
                if (IsNullID(s2.DeciID))
                    return 1;
            }

            if (s1.DeciID == s2.DeciID)
            {
                if (s1.SignalIndex == s2.SignalIndex)
                {
                    // Both arguments must actually be YXAuditInfo instances. The `as` cast yields
                    // null for any other CompareSignal, and dereferencing it throws
                    // NullReferenceException.
                    return (s1 as YXAuditInfo).DeviceSignal.CompareTo((s2 as YXAuditInfo).DeviceSignal);
                }
                else
                    return CompareInt(s1.SignalIndex, s2.SignalIndex);
            }
            else
                return GetDeviceIndex(s1.DeciID) - GetDeviceIndex(s2.DeciID);
        }
    }

    /// <summary>
    /// Adds the IfAudit split to YkCompare's ordering. The constructors only forward their
    /// arguments.
    /// </summary>
    public class YkAuditCompare : YkCompare, IComparer<YKAuditInfo>
    {
        public YkAuditCompare(string staid, bool bSkipYkPoint) : base(staid, bSkipYkPoint)
        {
        }

        public YkAuditCompare(string staid, bool bSkipYkPoint, DbConnect dbConnect) : base(staid, bSkipYkPoint, dbConnect)
        {
        }

        /// <summary>
        /// Rows with IfAudit set (not a null ID) come first. Within each group, YkCompare's Compare
        /// supplies the order.
        /// </summary>
        public int Compare(YKAuditInfo s1, YKAuditInfo s2)
        {
            if (IsNullID(s1.IfAudit))
            {
                if (IsNullID(s2.IfAudit))
                {
                    return base.Compare(s1, s2);
                }
                else
                    return 1;
            }
            else if (IsNullID(s2.IfAudit))
            {
                return -1;
            }
            else
                return base.Compare(s1, s2);
        }
    }

    /// <summary>
    /// Same IfAudit-first wrapper over YcCompare, with constructor overloads for a DbConnect or a
    /// version-ID string.
    /// </summary>
    public class YcAuditCompare : YcCompare, IComparer<YCAuditInfo>
    {
        public YcAuditCompare(string staid, bool bSkipYcPoint) : base(staid, bSkipYcPoint)
        {
        }

        public YcAuditCompare(string staid, bool bSkipYcPoint, DbConnect dbConnect) : base(staid, bSkipYcPoint, dbConnect)
        {
        }

        public YcAuditCompare(string staid, bool bSkipYcPoint, string strVersionIDs) : base(staid, bSkipYcPoint, strVersionIDs)
        {
        }

        public int Compare(YCAuditInfo s1, YCAuditInfo s2)
        {
            if (IsNullID(s1.IfAudit))
            {
                if (IsNullID(s2.IfAudit))
                {
                    return base.Compare(s1, s2);
                }
                else
                    return 1;
            }
            else if (IsNullID(s2.IfAudit))
            {
                return -1;
            }
            else
                return base.Compare(s1, s2);
        }
    }

    /// <summary>
    /// Same IfAudit-first wrapper over YtCompare. The DbConnect overload reorders the arguments to
    /// match the base constructor, which takes the connection first.
    /// </summary>
    public class YtAuditCompare : YtCompare, IComparer<YTAuditInfo>
    {
        public YtAuditCompare(string staid, bool bSkipYtPoint) : base(staid, bSkipYtPoint)
        {
        }

        public YtAuditCompare(string staid, bool bSkipYtPoint, DbConnect dbConnect) : base(dbConnect, staid, bSkipYtPoint)
        {
        }

        public YtAuditCompare(string staid, bool bSkipYtPoint, string strVersionIDs) : base(staid, bSkipYtPoint, strVersionIDs)
        {
        }

        public int Compare(YTAuditInfo s1, YTAuditInfo s2)
        {
            if (IsNullID(s1.IfAudit))
            {
                if (IsNullID(s2.IfAudit))
                {
                    return base.Compare(s1, s2);
                }
                else
                    return 1;
            }
            else if (IsNullID(s2.IfAudit))
            {
                return -1;
            }
            else
                return base.Compare(s1, s2);
        }
    }

    /// <summary>
    /// IfAudit-first wrapper over YcCompare for online audit rows. It has only the default-database
    /// constructor.
    /// </summary>
    public class YcOnlineAuditCompare : YcCompare, IComparer<YCOnlineAuditInfo>
    {
        public YcOnlineAuditCompare(string staid, bool bSkipYcPoint) : base(staid, bSkipYcPoint)
        {
        }

        public int Compare(YCOnlineAuditInfo s1, YCOnlineAuditInfo s2)
        {
            if (IsNullID(s1.IfAudit))
            {
                if (IsNullID(s2.IfAudit))
                {
                    return base.Compare(s1, s2);
                }
                else
                    return 1;
            }
            else if (IsNullID(s2.IfAudit))
            {
                return -1;
            }
            else
                return base.Compare(s1, s2);
        }
    }

    /// <summary>
    /// Static helpers, one per signal kind and data source. Each one looks up the station name
    /// once, writes it to every record and sorts the caller's list in place. The returned list is
    /// the argument itself, not a new list.
    /// </summary>
    public static class ComparerControl
    {
        /// <summary>
        /// Stamps every YX signal with the station name looked up from staid, then sorts the list
        /// with a YxCompare whose skip flag is false.
        /// </summary>
        public static List<YxSignal> ComparerYx(string staid, List<YxSignal> yxSignal)
        {
            string stationname = (new CStation(staid)).StationName;
            foreach (YxSignal yx in yxSignal)
                yx.Station = stationname;

            YxCompare ycp = new YxCompare(staid, false);
            // List.Sort reorders the passed list in place and is not stable, so records the
            // comparer ranks equal may change relative order.
            yxSignal.Sort(ycp);
            return yxSignal;
        }

        /// <summary>
        /// Same as the previous overload, but the CStation lookup and the comparer both use the
        /// given database connection.
        /// </summary>
        public static List<YxSignal> ComparerYx(DbConnect dbConnect, string staid, List<YxSignal> yxSignal)
        {
            string stationname = (new CStation(staid, dbConnect)).StationName;
            foreach (YxSignal yx in yxSignal)
                yx.Station = stationname;

            YxCompare ycp = new YxCompare(dbConnect, staid, false);
            yxSignal.Sort(ycp);
            return yxSignal;
        }

        /// <summary>
        /// Version-ID overload. The version string goes only to the comparer; the station lookup
        /// uses the default source.
        /// </summary>
        public static List<YxSignal> ComparerYx(string staid, List<YxSignal> yxSignal, string strVersion)
        {
            string stationname = (new CStation(staid)).StationName;
            foreach (YxSignal yx in yxSignal)
                yx.Station = stationname;

            YxCompare ycp = new YxCompare(staid, false, strVersion);
            yxSignal.Sort(ycp);
            return yxSignal;
        }

        public static List<YxSignal> ComparerYx(DbConnect db, string staid, List<YxSignal> yxSignal, string strVersion)
        {
            string stationname = (new CStation(staid, db)).StationName;
            foreach (YxSignal yx in yxSignal)
                yx.Station = stationname;

            YxCompare ycp = new YxCompare(db, staid, false, strVersion);
            yxSignal.Sort(ycp);
            return yxSignal;
        }

        /// <summary>
        /// YC counterparts of the YX helpers: stamp the station name, then sort with YcCompare and
        /// the skip flag false.
        /// </summary>
        public static List<YcSignal> ComparerYc(string staid, List<YcSignal> ycSignal)
        {
            string stationname = (new CStation(staid)).StationName;
            foreach (YcSignal yc in ycSignal)
                yc.Station = stationname;

            YcCompare ycp = new YcCompare(staid, false);
            ycSignal.Sort(ycp);
            return ycSignal;
        }

        public static List<YcSignal> ComparerYc(DbConnect db, string staid, List<YcSignal> ycSignal)
        {
            string stationname = (new CStation(staid, db)).StationName;
            foreach (YcSignal yc in ycSignal)
                yc.Station = stationname;

            YcCompare ycp = new YcCompare(db, staid, false);
            ycSignal.Sort(ycp);
            return ycSignal;
        }

        public static List<YcSignal> ComparerYc(string staid, List<YcSignal> ycSignal, string strVersion)
        {
            string stationname = (new CStation(staid)).StationName;
            foreach (YcSignal yc in ycSignal)
                yc.Station = stationname;

            YcCompare ycp = new YcCompare(staid, false, strVersion);
            ycSignal.Sort(ycp);
            return ycSignal;
        }

        public static List<YcSignal> ComparerYc(DbConnect dbConnect, string staid, List<YcSignal> ycSignal, string strVersion)
        {
            string stationname = (new CStation(staid, dbConnect)).StationName;
            foreach (YcSignal yc in ycSignal)
                yc.Station = stationname;

            YcCompare ycp = new YcCompare(dbConnect, staid, false, strVersion);
            ycSignal.Sort(ycp);
            return ycSignal;
        }

        /// <summary>
        /// YK counterparts: stamp the station name, then sort with YkCompare and the skip flag
        /// false.
        /// </summary>
        public static List<YkSignal> ComparerYk(string staid, List<YkSignal> ykSignal)
        {
            string stationname = (new CStation(staid)).StationName;
            foreach (YkSignal yk in ykSignal)
                yk.Station = stationname;

            YkCompare ycp = new YkCompare(staid, false);
            ykSignal.Sort(ycp);
            return ykSignal;
        }

        public static List<YkSignal> ComparerYk(DbConnect dbConnect, string staid, List<YkSignal> ykSignal)
        {
            string stationname = (new CStation(staid, dbConnect)).StationName;
            foreach (YkSignal yk in ykSignal)
                yk.Station = stationname;

            YkCompare ycp = new YkCompare(dbConnect, staid, false);
            ykSignal.Sort(ycp);
            return ykSignal;
        }

        public static List<YkSignal> ComparerYk(string staid, List<YkSignal> ykSignal, string strVersion)
        {
            string stationname = (new CStation(staid)).StationName;
            foreach (YkSignal yk in ykSignal)
                yk.Station = stationname;

            YkCompare ycp = new YkCompare(staid, false, strVersion);
            ykSignal.Sort(ycp);
            return ykSignal;
        }

        public static List<YkSignal> ComparerYk(DbConnect dbConnect, string staid, List<YkSignal> ykSignal, string strVersion)
        {
            string stationname = (new CStation(staid, dbConnect)).StationName;
            foreach (YkSignal yk in ykSignal)
                yk.Station = stationname;

            YkCompare ycp = new YkCompare(dbConnect, staid, false, strVersion);
            ykSignal.Sort(ycp);
            return ykSignal;
        }

        /// <summary>
        /// YT counterparts: stamp the station name, then sort with YtCompare and the skip flag
        /// false.
        /// </summary>
        public static List<YtSignal> ComparerYt(string staid, List<YtSignal> ytSignal)
        {
            string stationname = (new CStation(staid)).StationName;
            foreach (YtSignal yt in ytSignal)
                yt.Station = stationname;

            YtCompare ycp = new YtCompare(staid, false);
            ytSignal.Sort(ycp);
            return ytSignal;
        }

        public static List<YtSignal> ComparerYt(DbConnect dbConnect, string staid, List<YtSignal> ytSignal)
        {
            string stationname = (new CStation(staid, dbConnect)).StationName;
            foreach (YtSignal yt in ytSignal)
                yt.Station = stationname;

            YtCompare ycp = new YtCompare(dbConnect, staid, false);
            ytSignal.Sort(ycp);
            return ytSignal;
        }

        /// <summary>
        /// Does not sort. It only replaces each record's Stationid with the station name. The
        /// lookup uses the first record's Stationid, so every record is assumed to share that
        /// station.
        /// </summary>
        public static List<YkImport> ComparerYkImport(List<YkImport> ykSignal)
        {
            // An empty list is returned untouched with no lookup. After a call the field holds the
            // name rather than the ID, so a second call would look up a station by that name.
            if (ykSignal.Count > 0)
            {
                string stationName = (new CStation(ykSignal[0].Stationid)).StationName;
                foreach (YkImport yk in ykSignal)
                    yk.Stationid = stationName;
            }
            return ykSignal;
        }

        public static List<YkImport> ComparerYkImport(DbConnect dbConnect,List<YkImport> ykSignal)
        {
            if (ykSignal.Count > 0)
            {
                string stationName = (new CStation(ykSignal[0].Stationid,dbConnect)).StationName;
                foreach (YkImport yk in ykSignal)
                    yk.Stationid = stationName;
            }
            return ykSignal;
        }

        /// <summary>
        /// YT import version of the same in-place station-name substitution, with the same
        /// empty-list and first-record rules.
        /// </summary>
        public static List<YtImport> ComparerYtImport(List<YtImport> ytSignal)
        {
            if (ytSignal.Count > 0)
            {
                string stationName = (new CStation(ytSignal[0].Stationid)).StationName;
                foreach (YtImport yt in ytSignal)
                    yt.Stationid = stationName;
            }
            return ytSignal;
        }

        public static List<YtImport> ComparerYtImport(DbConnect dbConnect,List<YtImport> ytSignal)
        {
            if (ytSignal.Count > 0)
            {
                string stationName = (new CStation(ytSignal[0].Stationid,dbConnect)).StationName;
                foreach (YtImport yt in ytSignal)
                    yt.Stationid = stationName;
            }
            return ytSignal;
        }

        public static List<YtSignal> ComparerYt(string staid, List<YtSignal> ytSignal, string strVersion)
        {
            string stationname = (new CStation(staid)).StationName;
            foreach (YtSignal yt in ytSignal)
                yt.Station = stationname;

            YtCompare ycp = new YtCompare(staid, false, strVersion);
            ytSignal.Sort(ycp);
            return ytSignal;
        }

        public static List<YtSignal> ComparerYt(DbConnect dbConnect, string staid, List<YtSignal> ytSignal, string strVersion)
        {
            string stationname = (new CStation(staid, dbConnect)).StationName;
            foreach (YtSignal yt in ytSignal)
                yt.Station = stationname;

            YtCompare ycp = new YtCompare(dbConnect, staid, false, strVersion);
            ytSignal.Sort(ycp);
            return ytSignal;
        }

        /// <summary>
        /// Unlike the other helpers, it sorts first, with the skip flag true, and then numbers the
        /// records. The sequence therefore follows the final order.
        /// </summary>
        public static List<GjSignal> ComparerGj(string staid, List<GjSignal> gjSignal)
        {
            string stationname = (new CStation(staid)).StationName;
            GjCompare gcp = new GjCompare(staid, true);
            gjSignal.Sort(gcp);
            for (int i = 0; i < gjSignal.Count; i++)
            {
                gjSignal[i].Station = stationname;
                // IDx is the 1-based position as a string. Example: the third record after sorting
                // gets "3".
                gjSignal[i].IDx = (i + 1).ToString();
            }
            return gjSignal;
        }

        /// <summary>
        /// 根据配网数据库重新排序
        /// </summary>
        /// <param name="staid">站号</param>
        /// <param name="gjSignal">告警信号</param>
        /// <returns>排序后结果</returns>
        public static List<GjSignal> ComparerGjPW(string staid, List<GjSignal> gjSignal)
        {
            // Delegates to the DbConnect overload, passing the PeiWang connection for both the
            // station lookup and the comparer.
            return ComparerGj(staid, gjSignal, DbConnect.PeiWang);
        }

        /// <summary>
        /// Same sort-then-number steps as the default overload, with the given connection used for
        /// the lookup and the comparer.
        /// </summary>
        public static List<GjSignal> ComparerGj(string staid, List<GjSignal> gjSignal, DbConnect dbConnect)
        {
            string stationname = (new CStation(staid, dbConnect)).StationName;
            GjCompare gcp = new GjCompare(staid,true, dbConnect);
            gjSignal.Sort(gcp);
            for (int i = 0; i < gjSignal.Count; i++)
            {
                gjSignal[i].Station = stationname;
                gjSignal[i].IDx = (i + 1).ToString();
            }
            return gjSignal;
        }

        public static List<GjSignal> ComparerGj(string staid, List<GjSignal> gjSignal, string strVersion)
        {
            string stationname = (new CStation(staid)).StationName;
            GjCompare gcp = new GjCompare(staid, true, strVersion);
            gjSignal.Sort(gcp);
            for (int i = 0; i < gjSignal.Count; i++)
            {
                gjSignal[i].Station = stationname;
                gjSignal[i].IDx = (i + 1).ToString();
            }
            return gjSignal;
        }

        /// <summary>
        /// Connection-plus-version overload. The comparer receives both; the station lookup uses
        /// the connection.
        /// </summary>
        public static List<GjSignal> ComparerGj(DbConnect dbConnect, string staid, List<GjSignal> gjSignal, string strVersion)
        {
            string stationname = (new CStation(staid, dbConnect)).StationName;
            GjCompare gcp = new GjCompare(dbConnect, staid, true, strVersion);
            gjSignal.Sort(gcp);
            for (int i = 0; i < gjSignal.Count; i++)
            {
                gjSignal[i].Station = stationname;
                gjSignal[i].IDx = (i + 1).ToString();
            }
            return gjSignal;
        }

        /// <summary>
        /// Audit helpers: stamp the station name, then sort with the matching audit comparer.
        /// Audited rows end up ahead of unaudited ones.
        /// </summary>
        public static List<YXAuditInfo> ComparerYxAudit(string staid, List<YXAuditInfo> yxSignal)
        {
            string stationname = (new CStation(staid)).StationName;
            foreach (YXAuditInfo yx in yxSignal)
                yx.Station = stationname;

            YxAuditCompare ycp = new YxAuditCompare(staid, false);
            yxSignal.Sort(ycp);
            return yxSignal;
        }

        public static List<YXAuditInfo> ComparerYxAudit(string staid, List<YXAuditInfo> yxSignal, string strVersion)
        {
            string stationname = (new CStation(staid)).StationName;
            foreach (YXAuditInfo yx in yxSignal)
                yx.Station = stationname;

            YxAuditCompare ycp = new YxAuditCompare(staid, false, strVersion);
            yxSignal.Sort(ycp);
            return yxSignal;
        }

        /// <summary>
        /// The "Common" variants take a DbConnect and pass it to both CStation and the audit
        /// comparer, so the name and the order come from the same database.
        /// </summary>
        public static List<YXAuditInfo> ComparerYxAuditCommon(string staid, List<YXAuditInfo> yxSignal, string strVersion, DbConnect dbConnect)
        {
            string stationname = (new CStation(staid, dbConnect)).StationName;
            foreach (YXAuditInfo yx in yxSignal)
                yx.Station = stationname;

            YxAuditCompare ycp = new YxAuditCompare(staid, false, strVersion, dbConnect);
            yxSignal.Sort(ycp);
            return yxSignal;
        }

        public static List<YKAuditInfo> ComparerYkAudit(string staid, List<YKAuditInfo> ykSignal)
        {
            string stationname = (new CStation(staid)).StationName;
            foreach (YKAuditInfo yk in ykSignal)
                yk.Station = stationname;

            YkAuditCompare ycp = new YkAuditCompare(staid, false);
            ykSignal.Sort(ycp);
            return ykSignal;
        }

        public static List<YKAuditInfo> ComparerYkAuditCommon(string staid, List<YKAuditInfo> ykSignal, DbConnect dbConnect)
        {
            string stationname = (new CStation(staid, dbConnect)).StationName;
            foreach (YKAuditInfo yk in ykSignal)
                yk.Station = stationname;

            YkAuditCompare ycp = new YkAuditCompare(staid, false, dbConnect);
            ykSignal.Sort(ycp);
            return ykSignal;
        }

        public static List<YTAuditInfo> ComparerYTAudit(string staid, List<YTAuditInfo> ytSignal)
        {
            string stationname = (new CStation(staid)).StationName;
            foreach (YTAuditInfo yt in ytSignal)
                yt.Station = stationname;

            YtAuditCompare ycp = new YtAuditCompare(staid, false);
            ytSignal.Sort(ycp);
            return ytSignal;
        }

        public static List<YTAuditInfo> ComparerYTAuditCommon(string staid, List<YTAuditInfo> ytSignal, DbConnect dbConnect)
        {
            string stationname = (new CStation(staid, dbConnect)).StationName;
            foreach (YTAuditInfo yt in ytSignal)
                yt.Station = stationname;

            YtAuditCompare ycp = new YtAuditCompare(staid, false, dbConnect);
            ytSignal.Sort(ycp);
            return ytSignal;
        }

        public static List<YTAuditInfo> ComparerYTAudit(string staid, List<YTAuditInfo> ytSignal, string strVersionIDs)
        {
            string stationname = (new CStation(staid)).StationName;
            foreach (YTAuditInfo yt in ytSignal)
                yt.Station = stationname;

            YtAuditCompare ycp = new YtAuditCompare(staid, false, strVersionIDs);
            ytSignal.Sort(ycp);
            return ytSignal;
        }

        public static List<YCAuditInfo> ComparerYcAudit(string staid, List<YCAuditInfo> ycSignal)
        {
            string stationname = (new CStation(staid)).StationName;
            foreach (YCAuditInfo yc in ycSignal)
                yc.Station = stationname;

            YcAuditCompare ycp = new YcAuditCompare(staid, false);
            ycSignal.Sort(ycp);
            return ycSignal;
        }

        public static List<YCAuditInfo> ComparerYcAuditCommon(string staid, List<YCAuditInfo> ycSignal, DbConnect dbConnect)
        {
            string stationname = (new CStation(staid, dbConnect)).StationName;
            foreach (YCAuditInfo yc in ycSignal)
                yc.Station = stationname;

            YcAuditCompare ycp = new YcAuditCompare(staid, false, dbConnect);
            ycSignal.Sort(ycp);
            return ycSignal;
        }

        public static List<YCAuditInfo> ComparerYcAudit(string staid, List<YCAuditInfo> ycSignal, string strVersion)
        {
            string stationname = (new CStation(staid)).StationName;
            foreach (YCAuditInfo yc in ycSignal)
                yc.Station = stationname;

            YcAuditCompare ycp = new YcAuditCompare(staid, false, strVersion);
            ycSignal.Sort(ycp);
            return ycSignal;
        }

        /// <summary>
        /// Online YC audit rows. Only the default data source is supported here.
        /// </summary>
        public static List<YCOnlineAuditInfo> ComparerYcOnlineAudit(string staid, List<YCOnlineAuditInfo> ycSignal)
        {
            string stationname = (new CStation(staid)).StationName;
            foreach (YCOnlineAuditInfo yc in ycSignal)
                yc.Station = stationname;

            YcOnlineAuditCompare ycp = new YcOnlineAuditCompare(staid, false);
            ycSignal.Sort(ycp);
            return ycSignal;
        }
    }

    /// <summary>
    /// 规则配置类
    /// </summary>
    static class ConfigOfRuleReplace
    {
        /// <summary>
        /// Cache for GetRuleConfig. It stays null until the first load finishes, and then the same
        /// dictionary instance is handed to every later caller.
        /// </summary>
        private static Dictionary<string,string> dictRuleConfig =null;
        /// <summary>
        /// 从规则配置表中获取替换规则
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string,string> GetRuleConfig()
        {
            // Returns the cached mapping when it exists. Otherwise it runs the SQL stored under
            // the XML node "GetRuleConfig" against the "ConnMain" adapter and caches the result.
            // If the query throws, the cache stays null and the next call tries again.
            if (dictRuleConfig != null)
                return dictRuleConfig;
            
            Linger.Common.XmlHelper xmlhelper = Class1.GetXmlObj();
            DBAdapte.DBAdapter DB = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");

            Dictionary<string, string> dict = new Dictionary<string, string>();
            string strSql = xmlhelper.GetNodeValue("GetRuleConfig");

            using (System.Data.IDataReader r = DB.ExecuteReader(strSql))
            {
                while (r.Read())
                {
                    // Column 0 becomes the key and column 1 the value. Dictionary.Add throws
                    // ArgumentException on a repeated key, so duplicate keys in the result set
                    // abort the load.
                    dict.Add(r[0].ToString(), r[1].ToString());
                }
            }

            dictRuleConfig = dict;
            return dict;
        }

        /// <summary>
        /// Runs the same query against the adapter named by dbConnect.ToStr(""). The result is
        /// never cached, so every call reads the database again.
        /// </summary>
        public static Dictionary<string, string> GetRuleConfigCommon(DbConnect dbConnect)
        {
            Linger.Common.XmlHelper xmlhelper = Class1.GetXmlObj();
            DBAdapte.DBAdapter DB = YshGrid.GetCurrDBManager().GetDBAdapter(dbConnect.ToStr(""));

            Dictionary<string, string> dict = new Dictionary<string, string>();
            string strSql = xmlhelper.GetNodeValue("GetRuleConfig");

            using (System.Data.IDataReader r = DB.ExecuteReader(strSql))
            {
                while (r.Read())
                {
                    dict.Add(r[0].ToString(), r[1].ToString());
                }
            }

            return dict;
        }

        /// <summary>
        /// 通过规则替换规则模的内容
        /// </summary>
        /// <param name="strRule">规则内容</param>
        /// <param name="strID">更新ID</param>
        /// <param name="strType">更新类型</param>
        /// <returns></returns>
        public static string Replace(string strRule, string strID,string strType)
        {
            // Only the exact, case-sensitive text "Device" selects the device lookup. Any other
            // value, including null, treats strID as a space. The device path reads PeiWang's rule
            // table on every call, while the space path uses the cached ConnMain table.
            if (strType != "Device")
            {
                return Replace(strRule, new YaoXin.CSpace(strID));
            }
            else
            {
                return Replace(strRule, new YaoXin.CDevice(strID));
            }
        }

        /// <summary>
        /// 根据线路或间隔对规则进行替换
        /// </summary>
        /// <param name="strRule">规则正则</param>
        /// <param name="cDevice">替换数据</param>
        /// <returns></returns>
        public static string Replace(string strRule, YaoXin.CDevice cDevice)
        {
            // Entries mapped to Num1 or Num2 are skipped as keys. They only fill the "{Ⅰ}" and
            // "{Ⅱ}" placeholders, and only when an entry mapped to Generatrix or Generatrix2 is
            // processed. Example: key "[A]" mapped to Generatrix, rule "[A]{Ⅰ}", RuleData
            // Generatrix "B" and Num1 "1" give "B1".
            Dictionary<string, string> dictRule = ConfigOfRuleReplace.GetRuleConfigCommon(DbConnect.PeiWang);
            string strTemp = strRule;
            foreach (var pair in dictRule.Where(pair => pair.Value != "Num1" && pair.Value != "Num2"))
            {
                // Replacements run one after another on the running string. A substituted value
                // that contains a later key is therefore replaced again, and the result can depend
                // on the dictionary's enumeration order.
                strTemp = strTemp.Replace(pair.Key, cDevice.RuleData[pair.Value]);
                if (pair.Value == "Generatrix" || pair.Value == "Generatrix2")
                    strTemp = strTemp.Replace("{Ⅰ}", cDevice.RuleData["Num1"]).Replace("{Ⅱ}", cDevice.RuleData["Num2"]);
            }
            return strTemp;
        }

        /// <summary>
        /// 根据线路或间隔对规则进行替换
        /// </summary>
        /// <param name="strRule">规则正则</param>
        /// <param name="cSpace">替换数据</param>
        /// <returns></returns>
        public static string Replace(string strRule, YaoXin.CSpace cSpace)
        {
            // Same substitution as the device overload, but the mapping comes from the cached
            // ConnMain table and the values from the space's RuleData.
            Dictionary<string, string> dictRule = ConfigOfRuleReplace.GetRuleConfig();
            string strTemp = strRule;
            foreach (var pair in dictRule.Where(pair => pair.Value != "Num1" && pair.Value != "Num2"))
            {
                strTemp = strTemp.Replace(pair.Key, cSpace.RuleData[pair.Value]);
                if (pair.Value == "Generatrix" || pair.Value == "Generatrix2")
                    strTemp = strTemp.Replace("{Ⅰ}", cSpace.RuleData["Num1"]).Replace("{Ⅱ}", cSpace.RuleData["Num2"]);
            }
            return strTemp;
        }
    }
}
