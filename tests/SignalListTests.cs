/*
 * Tests how signal lists of a station are loaded, sorted, numbered and compared with saved
 * versions. Station builds a station with the line bays 2212 and 2211, in that order, then makes
 * its YX/YC/YK/YT and alarm signals. Version snapshots the current signals. The tests load lists
 * through YxOper.GetSignalList, pass them to the ComparerControl and ComparerControlNew sorts, and
 * compare '|'-joined texts. Several asserts rely on the bay creation order and on the points set
 * directly with SQL.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace renvoZa.Tests
{
    /// <summary>Signal lists of a station with the line bays 2212 and 2211 (built in that order) and its station signals.</summary>
    public class SignalListTests
    {
        /// <summary>
        /// Returns the id of a new station whose two bays and generated signals the tests below
        /// expect.
        /// </summary>
        static string Station(string name)
        {
            string sta = Db.Id("INSERT INTO station(staname, statype, vol1, line1, vol2, vol3, area) " +
                               "VALUES ('{0}', '1', '12', '1', '13', '16', '杭州') RETURNING staid", name);
            Web.Tester();
            // The order matters: bay 2212 is created first, and the expected orders below list its
            // signals first.
            foreach (string num in new[] { "2212", "2211" }) Bay(sta, num);
            var station = new YaoXin.CStation(sta);
            station.MakeSignal();
            // Alarm signals are made separately from MakeSignal; the GetGJSignal asserts need
            // them.
            station.MakeGJSignal();
            Web.Tester();
            return sta;
        }

        static string Bay(string sta, string num)
        {
            // InsertSpace returns the new bay id, which is then passed to SpaceBackEdit.Execute to
            // build the bay's devices and signals.
            string bay = SpaceEdit.InsertSpace(num, "30", sta, "12", false).ToString();
            SpaceBackEdit.Execute(new[] { bay });
            Web.Tester();
            return bay;
        }

        static string Version(string sta, string item)
        {
            // The version row is inserted first, because InsertSignalVersion copies the station's
            // signals under its versionid. Later tests find deleted signals through ver_sig_space.
            string ver = Db.Id("INSERT INTO sig_version(staid, itemid) VALUES ('{0}', '{1}') RETURNING versionid", sta, item);
            DbAssist.ExecuteSqlEx("SignalVersionSql.xml", "InsertSignalVersion", sta, ver);
            Web.Tester();
            return ver;
        }

        /// <summary>
        /// Shorthand for YxOper.GetSignalList, which picks the SQL node by name and maps the rows
        /// to T.
        /// </summary>
        static List<T> List<T>(string node, params string[] args) { return YxOper.GetSignalList<T>(node, args); }

        static string Texts<T>(IEnumerable<T> list, System.Func<T, string> text) { return string.Join("|", list.Select(text)); }

        [Fact]
        public void GetSignalList_loads_each_kind_through_its_reader_and_other_types_by_property()
        {
            string sta = Station("220kV列表变电站");
            Db.Exec("UPDATE sig_space SET lightplate = '1', warnlevel = '2' WHERE staid = '{0}' AND spaceid = 0 AND kind = 'YX'", sta);
            Db.Exec("INSERT INTO yk_check(stationid, devicename, z1041tomain) VALUES ('{0}', '2212断路器', '√')", sta);
            Db.Exec("INSERT INTO yt_check(stationid, vol, devicename, content) VALUES ('{0}', '220kV', '#1主变', '档位')", sta);
            Db.Exec("INSERT INTO sig_audit(itemid, nodeid, kind, signalid, ifaudit, basesignal, checkbase) SELECT 'L1', 'n1', 'GJ', signalid, '1', '基准', '核对' " +
                    "FROM v_gj WHERE staid = '{0}' AND spaceid = 0", sta);
            Web.Tester();

            var yx = List<YxSignal>("GetAllYXSig", sta);
            // Station-level signals have SpaceID "0" and a SignalID starting "sta_".
            Assert.Equal("sta_|全站事故总信号|是|2|二级", Texts(yx.Where(s => s.SpaceID == "0"), s => s.SignalID.Substring(0, 4) + "|" + s.MainSignal + "|" + s.LightPlate + "|" + s.WarnLevel + "|" + s.WarnLevelDesc));
            YxSignal dev = yx.Single(s => s.MainSignal == "2212断路器位置");
            Assert.Equal("2212断路器合位|220kV|线路间隔|2212|断路器|开关", string.Join("|", dev.DeviceSignal, dev.Voltage, dev.SpaceType, dev.SpaceName, dev.DeviceType, dev.extendarea));
            Assert.Equal("2212断路器电流|2211断路器电流", Texts(List<YcSignal>("GetYaoCeStationSignal", sta), s => s.SignalName));
            Assert.Equal("2212断路器遥控|2211断路器遥控|220kV列表变电站", Texts(List<YkSignal>("GetYaoKongStationSignal", sta), s => s.EndSignal));
            Assert.Equal("2212断路器档位调节|2211断路器档位调节", Texts(List<YtSignal>("GetYaoTiaoStationSignal", sta), s => s.EndSignal));
            // Alarm text is built as a prefix, then the station name, a '/', then the signal. The
            // station's own alarm is written as 220kV.全站/事故总信号.
            Assert.Equal("浙江.220kV列表变电站/2212断路器控制回路断线|浙江.220kV列表变电站/2211断路器控制回路断线|浙江.220kV列表变电站/220kV.全站/事故总信号",
                Texts(List<GjSignal>("GetGJSignal", sta), s => s.SignalAlert));
            Assert.Equal(sta + "|2212断路器|√", Texts(List<YkImport>("GetYkImportByStation", sta), s => s.Stationid + "|" + s.DeviceName + "|" + s.Z1041ToMain));
            Assert.Equal("220kV|#1主变|档位", Texts(List<YtImport>("GetYtImportByStation", sta), s => s.Vol + "|" + s.DeviceName + "|" + s.Content));
            // columns of the readers' own: the first-level alarm mark; the main station's second-stage switch flags (0: /)
            Assert.Equal("△", TableControl.GetSignal<YxSignal>("SELECT 'sta_1' AS signalid, '1' AS firsterror").Single().FirstError);
            // The column list is passed explicitly. Values of '0' in the switch flags read back as
            // "/".
            YtSignal yt = TableControl.GetSignal<YtSignal>(Db.Main, "SELECT '#1主变' AS devname, '0' AS ifytmtomstarttwosecond, '0' AS ifytmtosstoptwofirst",
                new[] { "devname", "ifytmtomstarttwosecond", "ifytmtosstoptwofirst" }).Single();
            Assert.Equal("#1主变|/|/", yt.DevName + "|" + yt.IfYTMToSStartTwoSecond + "|" + yt.IfYTMToMStopTwoFirst);
            GJAuditInfo gj = List<GJAuditInfo>("GetGJAuditSignal", sta, "L1", "n1").Single(s => s.IfAudit != "");
            Assert.Equal("sta_|1|基准|核对", gj.SignalID.Substring(0, 4) + "|" + gj.IfAudit + "|" + gj.BaseSignal + "|" + gj.CheckBase);
            // The audit list has one row per YX signal of the station.
            Assert.Equal(yx.Count, List<YXAuditInfo>("GetYXAuditSignal", sta, "L1", "n1").Count);
            // any other type is filled by property name (DynamicMethod)
            Assert.Equal(string.Join("|", yx.Select(s => s.SpaceID + ":" + s.DeciID)), Texts(List<CompareSignal>("GetAllYXSig", sta), s => s.SpaceID + ":" + s.DeciID));
            // Station id "0" matches no rows and gives an empty list, not null.
            Assert.Empty(List<YxSignal>("GetAllYXSig", "0"));
        }

        [Fact]
        public void Comparers_sort_by_point_then_bay_order_then_device_and_stamp_the_station()
        {
            string sta = Station("220kV排序变电站");
            string bay2211 = Db.Single("SELECT spaceid FROM space WHERE staid = '{0}' AND spacenum = '2211'", sta);
            Db.Exec("UPDATE sig_device SET point = '5' WHERE spaceid = '{0}' AND kind IN ('MAIN', 'YK')", bay2211);
            Web.Tester();

            var yx = ComparerControl.ComparerYx(sta, List<YxSignal>("GetAllYXSig", sta));
            Assert.Equal("2211断路器位置|全站事故总信号|220kV2212线路保护动作|220kV2212控制回路断线|2212断路器位置|220kV2211线路保护动作|220kV2211控制回路断线",
                Texts(yx, s => s.MainSignal));
            Assert.All(yx, s => Assert.Equal("220kV排序变电站", s.Station));
            // SpaceSignalPosition 1: the device signals after the bay signals of every bay
            Web.Config("SpaceSignalPosition", "1");
            try
            {
                // With SpaceSignalPosition 1, 2212断路器位置 moves after the bay signals of both bays.
                Assert.Equal("2211断路器位置|全站事故总信号|220kV2212线路保护动作|220kV2212控制回路断线|220kV2211线路保护动作|220kV2211控制回路断线|2212断路器位置",
                    Texts(ComparerControl.ComparerYx(sta, List<YxSignal>("GetAllYXSig", sta)), s => s.MainSignal));
            }
            finally { Web.Config("SpaceSignalPosition", "0"); }
            // the newer order: within a bay broken control circuits, then by warn level (the breaker's 3 before none)
            Assert.Equal("2211断路器位置|全站事故总信号|220kV2212控制回路断线|2212断路器位置|220kV2212线路保护动作|220kV2211控制回路断线|220kV2211线路保护动作",
                Texts(ComparerControlNew.ComparerYx(sta, List<YxSignal>("GetAllYXSig", sta)), s => s.MainSignal));
            // a 0.38kV signal goes by device whichever side it is on, not by warn level
            var sig = List<YxSignal>("GetAllYXSig", sta);
            YxSignal low = sig.Single(s => s.MainSignal == "220kV2212线路保护动作"), breaker = sig.Single(s => s.MainSignal == "2212断路器位置");
            low.Voltage = "0.38kV"; low.WarnLevel = "1"; breaker.WarnLevel = "2"; breaker.IfLocation = "0";
            var newer = new YxCompareNew(sta, true);
            Assert.Equal(-1 + ":" + 1, newer.Compare(low, breaker) + ":" + newer.Compare(breaker, low));
            // without loaded devices the devices of a bay are alike
            string other = Db.Id("INSERT INTO device(spaceid, dnname, dtid) SELECT spaceid, '2212刀闸', '6' FROM device WHERE deciid = '{0}' RETURNING deciid", breaker.DeciID);
            Db.Exec("INSERT INTO sig_device(kind, deciid, spaceid, staid, name) SELECT 'MAIN', deciid, spaceid, '{1}', '2212刀闸位置' FROM device WHERE deciid = '{0}'", other, sta);
            var noDevice = new CompareDataNew<YxSignal>(sta, true, false);
            Assert.Equal(0, noDevice.Compare(breaker, List<YxSignal>("GetAllYXSig", sta).Single(s => s.MainSignal == "2212刀闸位置")));
            // The extra device and signal are removed, so the list asserts below see only the
            // built signals.
            Db.Exec("DELETE FROM sig_device WHERE deciid = '{0}'; DELETE FROM device WHERE deciid = '{0}'", other);
            Assert.Equal("2212断路器电流|2211断路器电流", Texts(ComparerControl.ComparerYc(sta, List<YcSignal>("GetYaoCeStationSignal", sta)), s => s.SignalName));
            // The YK sort puts 2211 (point 5) first, then the station's own YK, then 2212.
            Assert.Equal("2211断路器遥控|220kV排序变电站|2212断路器遥控", Texts(ComparerControl.ComparerYk(sta, List<YkSignal>("GetYaoKongStationSignal", sta)), s => s.EndSignal));
            Assert.Equal("2212断路器档位调节|2211断路器档位调节", Texts(ComparerControl.ComparerYt(DbConnect.PeiWang, sta, List<YtSignal>("GetYaoTiaoStationSignal", sta)), s => s.EndSignal));

            // against a version: a bay built after it is still known to the order (its rows are live)
            string ver = Version(sta, "");
            Bay(sta, "2213");
            var live = ComparerControl.ComparerYx(sta, List<YxSignal>("GetAllYXSig", sta));
            Assert.Equal("2213断路器位置", live.Last().MainSignal);
            var expected = Texts(live, s => s.SignalID);
            Assert.Equal(expected, Texts(ComparerControl.ComparerYx(sta, List<YxSignal>("GetAllYXSig", sta), ver), s => s.SignalID));
            Assert.Equal(expected, Texts(ComparerControl.ComparerYx(DbConnect.ConnMain, sta, List<YxSignal>("GetAllYXSig", sta), ver), s => s.SignalID));
            Assert.EndsWith("2213断路器电流", Texts(ComparerControl.ComparerYc(sta, List<YcSignal>("GetYaoCeStationSignal", sta), ver), s => s.SignalName));
            Assert.Equal(Texts(ComparerControlNew.ComparerYx(sta, List<YxSignal>("GetAllYXSig", sta)), s => s.SignalID),
                Texts(ComparerControlNew.ComparerYx(sta, List<YxSignal>("GetAllYXSig", sta), ver), s => s.SignalID));
            // An empty input list gives an empty result.
            Assert.Empty(ComparerControl.ComparerYx("0", new List<YxSignal>()));
        }

        [Fact]
        public void ComparerGj_sorts_the_alarms_and_numbers_them_from_1()
        {
            string sta = Station("220kV告警变电站");
            var gj = ComparerControl.ComparerGj(sta, List<GjSignal>("GetGJSignal", sta));
            // The station alarm comes first, then the bays in creation order; IDx is numbered from
            // 1.
            Assert.Equal("1:浙江.220kV告警变电站/220kV.全站/事故总信号|2:浙江.220kV告警变电站/2212断路器控制回路断线|3:浙江.220kV告警变电站/2211断路器控制回路断线",
                Texts(gj, s => s.IDx + ":" + s.SignalAlert));
            Assert.Equal("1|2|3", Texts(ComparerControl.ComparerGjPW(sta, List<GjSignal>("GetGJSignal", sta)), s => s.IDx));
            // The station name is written onto every sorted alarm, including the last.
            Assert.Equal("220kV告警变电站", gj[2].Station);
        }

        [Fact]
        public void Audit_sorts_put_the_unaudited_rows_last_and_the_import_checks_get_the_station_name()
        {
            string sta = Station("220kV审核变电站");
            // Marks every YX, YC, YK and YT signal of bay 2211 as audited with '2' under item A1
            // and node n1.
            Db.Exec("INSERT INTO sig_audit(itemid, nodeid, kind, signalid, ifaudit) SELECT 'A1', 'n1', kind, signalid, '2' FROM " +
                    "(SELECT 'YX' AS kind, signalid, spacename FROM v_yx WHERE staid = '{0}' UNION ALL SELECT kind, signalid, spacename FROM v_yc WHERE staid = '{0}' " +
                    "UNION ALL SELECT 'YK', signalid, spacename FROM v_yk WHERE staid = '{0}' UNION ALL SELECT 'YT', signalid, spacename FROM v_yt WHERE staid = '{0}') q " +
                    "WHERE spacename = '2211'", sta);
            Db.Exec("INSERT INTO yk_check(stationid, devicename) VALUES ('{0}', '2212断路器')", sta);
            Db.Exec("INSERT INTO yt_check(stationid, devicename) VALUES ('{0}', '2212断路器')", sta);
            Web.Tester();
            string[] a = { sta, "A1", "n1" };

            // Audited rows come first; the unaudited rows follow with an empty IfAudit.
            Assert.Equal("220kV2211线路保护动作:2|220kV2211控制回路断线:2|2211断路器位置:2|全站事故总信号:|220kV2212线路保护动作:|220kV2212控制回路断线:|2212断路器位置:",
                Texts(ComparerControl.ComparerYxAudit(sta, List<YXAuditInfo>("GetYXAuditSignal", a)), s => s.MainSignal + ":" + s.IfAudit));
            Assert.Equal("220kV2211控制回路断线|2211断路器位置|220kV2211线路保护动作|全站事故总信号|220kV2212控制回路断线|2212断路器位置|220kV2212线路保护动作",
                Texts(ComparerControlNew.ComparerYxAudit(sta, List<YXAuditInfo>("GetYXAuditSignal", a)), s => s.MainSignal));
            Assert.Equal("2211断路器电流|2212断路器电流", Texts(ComparerControl.ComparerYcAudit(sta, List<YCAuditInfo>("GetYCAuditSignal", a)), s => s.SignalName));
            Assert.Equal("2211断路器SF6压力|2212断路器SF6压力", Texts(ComparerControl.ComparerYcOnlineAudit(sta, List<YCOnlineAuditInfo>("GetYCOnlineAuditSignal", a)), s => s.SignalName));
            Assert.Equal("2211断路器遥控|220kV审核变电站|2212断路器遥控", Texts(ComparerControl.ComparerYkAudit(sta, List<YKAuditInfo>("GetYKAuditSignal", a)), s => s.EndSignal));
            Assert.Equal("2211断路器档位调节|2212断路器档位调节", Texts(ComparerControl.ComparerYTAudit(sta, List<YTAuditInfo>("GetYTAuditSignal", a)), s => s.EndSignal));
            Assert.All(ComparerControl.ComparerYTAudit(sta, List<YTAuditInfo>("GetYTAuditSignal", a)), s => Assert.Equal("220kV审核变电站", s.Station));

            // The import checks come back with Stationid replaced by the station name.
            Assert.Equal("220kV审核变电站", ComparerControl.ComparerYkImport(List<YkImport>("GetYkImportByStation", sta)).Single().Stationid);
            Assert.Equal("220kV审核变电站", ComparerControl.ComparerYtImport(DbConnect.ConnMain, List<YtImport>("GetYtImportByStation", sta)).Single().Stationid);
            Assert.Empty(ComparerControl.ComparerYkImport(new List<YkImport>()));
        }

        [Fact]
        public void GetOnlineYaoXinSig_and_GetOnlineYaoCeSig_give_the_online_signals_in_order()
        {
            string sta = Station("220kV在线变电站");
            Db.Exec("INSERT INTO sig_device(kind, deciid, spaceid, staid, name, idx) SELECT 'YXOL', d.deciid, d.spaceid, s.staid, d.dnname || 'SF6压力', 1 " +
                    "FROM device d JOIN space s ON s.spaceid = d.spaceid WHERE s.staid = '{0}' AND d.dtid = '368' ORDER BY d.deciid DESC", sta);
            Web.Tester();
            var yx = Class1.GetOnlineYaoXinSig(sta);
            Assert.Equal("2212断路器SF6压力|2211断路器SF6压力", Texts(yx, s => s.MainSignal));
            // The first online signal carries the station name, its bay and its device type.
            Assert.Equal("220kV在线变电站:2212:断路器", yx[0].Station + ":" + yx[0].SpaceName + ":" + yx[0].DeviceType);
            // GetOnlineYaoCeSig gives two device online YC signals, each stamped with the station
            // name.
            Assert.Equal(2, Class1.GetOnlineYaoCeSig(sta).Count(s => s.SignalID.StartsWith("dev_") && s.Station == "220kV在线变电站"));
            Assert.Empty(Class1.GetOnlineYaoXinSig("0"));
        }

        [Fact]
        public void GetYxAuditInfo_labels_what_an_item_added_deleted_and_modified_against_its_last_version()
        {
            string sta = Station("220kV变更变电站");
            string bay = Db.Single("SELECT spaceid FROM space WHERE staid = '{0}' AND spacenum = '2212'", sta);
            string item = "Y" + sta;
            // The item covers bay 2212 and the station level (spaceid 0) only; bay 2211 lies
            // outside it.
            Db.Exec("INSERT INTO sig_item(itemid, staid) VALUES ('{0}', '{1}'); INSERT INTO sig_item_space VALUES ('{0}', '{2}'), ('{0}', 0)", item, sta, bay);
            // This snapshot is the old side that the edits below are compared against.
            string ver = Version(sta, "");
            // The renamed signal should show as 改. Its 光字牌 value 1 appears as 是 in the result.
            Db.Exec("UPDATE sig_space SET name = '220kV2212线路保护跳闸', lightplate = '1' WHERE spaceid = '{0}' AND name = '220kV2212线路保护动作'", bay);
            Db.Exec("DELETE FROM sig_space WHERE spaceid = '{0}' AND name = '220kV2212控制回路断线'", bay);
            Db.Exec("INSERT INTO sig_space(kind, staid, spaceid, name, idx) VALUES ('YX', '{0}', '{1}', '220kV2212重合闸动作', 3)", sta, bay);
            Db.Exec("UPDATE sig_space SET name = '改过' WHERE staid = '{0}' AND spaceid <> '{1}' AND kind = 'YX'", sta, bay);   // outside the item
            // Only the modified signal is audited, so it sorts first with IfAudit 1 and base text
            // 基准.
            Db.Exec("INSERT INTO sig_audit(itemid, nodeid, signalid, ifaudit, basesignal) SELECT '{0}', 'n1', signalid, '1', '基准' FROM v_yx WHERE mainsignal = '220kV2212线路保护跳闸' AND staid = '{1}'", item, sta);
            // The deleted signal no longer exists live, so its audit row is keyed by 'space_' plus
            // the sigid saved in the version.
            Db.Exec("INSERT INTO sig_audit(itemid, nodeid, signalid, opinion) SELECT '{0}', 'n0', 'space_' || sigid, '删除确认' FROM ver_sig_space WHERE name = '220kV2212控制回路断线' AND staid = '{1}'", item, sta);
            Web.Tester();

            var list = YxOper.GetYxAuditInfo(sta, "n1", item, new string[0], "", "");
            // audited first; the 光字牌 shown as 是 stays so in the copy
            Assert.Equal("改:220kV2212线路保护跳闸:1:基准:220kV2212线路保护动作:是|删:220kV2212控制回路断线::::|增:220kV2212重合闸动作::::",
                Texts(list, s => string.Join(":", s.DiffState, s.MainSignal, s.IfAudit, s.BaseSignal, s.BeforeSignal, s.LightPlate)));
            Assert.Equal("删除确认", list[1].Opinion);
            // With this bay filter and "0", only the deleted and added signals remain; the
            // modified one is dropped.
            Assert.Equal("删|增", Texts(YxOper.GetYxAuditInfo(sta, "n1", item, new[] { "220kV", "线路间隔", "2212", "" }, "0", ""), s => s.DiffState));
            // Node SdzdhAuditDot returns no rows here.
            Assert.Empty(YxOper.GetYxAuditInfo(sta, "SdzdhAuditDot", item, null, "", ""));   // bay signals without 间隔事故
            // with all signals (state 3 改, 2 删, 0 unchanged, 1 增): the unchanged ones too, then the version's signals
            // outside the item's bays as they are
            Assert.Equal("3:220kV2212线路保护跳闸|2:220kV2212控制回路断线|0:2212断路器位置|1:220kV2212重合闸动作|" +
                         "0:220kV2211线路保护动作|0:220kV2211控制回路断线|0:2211断路器位置|0:全站事故总信号",
                Texts(YxOper.GetModifyYXSignalList(sta, ver, item, true), s => s.SignalState + ":" + s.MainSignal));

            // once flow 223 is finished, the item's end version is the new side
            Version(sta, item);
            // The item is marked finished under flow 223, after the second version was saved for
            // it.
            Db.Exec("INSERT INTO sys_flowitem(flowid, itemid, finished) VALUES ('223', '{0}', 1)", item);
            Db.Exec("UPDATE sig_space SET name = '再改' WHERE spaceid = '{0}' AND name = '220kV2212重合闸动作'", bay);
            Web.Tester();
            Assert.True(Class1.IsItemFinish("223", item));
            Assert.Equal("改|删|增:220kV2212重合闸动作", Texts(YxOper.GetYxAuditInfo(sta, "n1", item, null, "", ""), s => s.DiffState + (s.State == "1" ? ":" + s.MainSignal : "")));
            // a whole-station item lists every signal as it is
            Db.Exec("UPDATE sig_item SET monspeline = '1' WHERE itemid = '{0}'", item);
            Web.Tester();
            // With monspeline '1' the list holds as many rows as all YX signals of the station.
            Assert.Equal(List<YxSignal>("GetAllYXSig", sta).Count, YxOper.GetYxAuditInfo(sta, "n1", item, null, "", "").Count);
            // An unknown station and item give an empty list.
            Assert.Empty(YxOper.GetYxAuditInfo("0", "n1", "none", null, "", ""));
        }
    }
}
