/*
 * Xunit tests that drive bay editing and the background build against the database. Each test
 * makes its own station, creates bays with SpaceEdit, and runs their queued space_task rows
 * through SpaceBackEdit. The tests then read device, sig_space, sig_device and sig_standard rows
 * back as "|"-joined strings and compare them. Tasks are shown as exectype/state. "0/0" is a
 * queued create and "0/2" is one that has run, and the row stays after it runs. Web.Tester() is
 * called again before each later stage of a test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace renvoZa.Tests
{
    /// <summary>Bays of a 220kV station (voltages 220kV/110kV/10kV, line 双母线) built from the rules in db/data.sql.</summary>
    public class SpaceTests
    {
        static string Station()
        {
            return Db.Id("INSERT INTO station(staname, statype, vol1, line1, vol2, vol3, area) " +
                         "VALUES ('220kV城东变电站', '1', '12', '1', '13', '16', '杭州') RETURNING staid");
        }

        /// <summary>
        /// The table name is spliced into the SQL, while the bay goes in as {0}. Rows come back as
        /// kind:name:d5000desc in sigid order, and a signal with no D5000 name ends in a bare
        /// colon.
        /// </summary>
        static string Signals(string table, string bay)
        {
            return Db.Column("SELECT kind || ':' || name || ':' || d5000desc FROM " + table + " WHERE spaceid = '{0}' ORDER BY sigid", bay);
        }

        /// <summary>
        /// Lists the bay's tasks in queue order. A bay with no tasks gives "".
        /// </summary>
        static string Tasks(string bay) { return Db.Column("SELECT exectype || '/' || state FROM space_task WHERE spaceid = '{0}' ORDER BY execid", bay); }

        [Fact]
        public void GetSpaceList_gives_the_bay_types_of_each_kind()
        {
            Web.Tester();
            string sta = Station();
            Assert.Equal("30:线路间隔|31:母联间隔", string.Join("|", SpaceEdit.GetSpaceList(sta, "12", "220kV", "1", "").Select(r => r[0] + ":" + r[1])));
            Assert.Equal("50", SpaceEdit.GetSpaceList(sta, "12", "220kV", "1", "chuan").Single()[0]);
            Assert.Equal("40", SpaceEdit.GetSpaceList(sta, "20", "主变", "1", "").Single()[0]);
            Assert.Equal("60", SpaceEdit.GetSpaceList(sta, "21", "其他", "0", "").Single()[0]);
            // An empty station id or voltage id gives null, not an empty list.
            Assert.Null(SpaceEdit.GetSpaceList("", "12", "220kV", "1", ""));
            Assert.Null(SpaceEdit.GetSpaceList(sta, "", "220kV", "1", ""));
        }

        [Fact]
        public void InsertSpace_queues_the_build_that_Execute_runs_once()
        {
            Web.Tester();
            // InsertSpace returns the new spaceid and only queues a create task (0/0). Nothing is
            // built until Execute runs.
            string bay = SpaceEdit.InsertSpace("2211", "30", Station(), "12", false).ToString();
            Assert.Equal("0/0", Tasks(bay));
            SpaceBackEdit.Execute(new[] { bay });

            // One line bay yields two devices, named from the bay number 2211.
            Assert.Equal("2211断路器|2211线路保护", Db.Column("SELECT dnname FROM device WHERE spaceid = '{0}' ORDER BY deciid", bay));
            Assert.Equal("YX:220kV2211线路保护动作:杭州.城东/220kV.2211线路保护动作|YX:220kV2211控制回路断线:杭州.城东/220kV.2211控制回路断线",
                Signals("sig_space", bay));
            // Only the MAIN, YC and YK rows get a D5000 name. The ALERT name is built from the
            // station's full name rather than its area.
            Assert.Equal("MAIN:2211断路器位置:杭州.城东/220kV.2211断路器位置|END:2211断路器合位:|" +
                "ALERT:浙江.220kV城东变电站/2211断路器控制回路断线:|DEV:2211断路器合位:|ORI:2211断路器合位接点:|" +
                "YC:2211断路器电流:220kV.2211/2211断路器电流|YKDK:2211:|YK:2211断路器遥控:220kV.2211断路器遥控|" +
                "YT:2211断路器档位调节:|YCOL:2211断路器SF6压力:", Signals("sig_device", bay));
            // each YX level and the YK point at the signal they belong to
            Assert.Equal("DEV>END|END>MAIN|ORI>DEV|YK>YKDK", Db.Column("SELECT c.kind || '>' || p.kind FROM sig_device c " +
                "JOIN sig_device p ON p.sigid = c.linkid WHERE c.spaceid = '{0}' ORDER BY c.kind", bay));
            // The standard signals mirror the bay and device signals: SPACE for bay signals, plus
            // MAIN, YC, YK and YT for device ones.
            Assert.Equal("SPACE:220kV2211线路保护动作|SPACE:220kV2211控制回路断线|MAIN:2211断路器位置|YC:2211断路器电流|YK:2211|YT:2211断路器档位调节",
                Db.Column("SELECT kind || ':' || definition FROM sig_standard WHERE spaceid = '{0}' ORDER BY stanid", bay));
            // The run marks the task state 2 and keeps the row, so the queue keeps a history.
            Assert.Equal("0/2", Tasks(bay));

            Web.Tester();
            SpaceEdit.CreateSpace(bay, false);
            SpaceBackEdit.Execute(new[] { bay });   // a queued create on a bay that has its devices adds none
            Web.Tester();
            Assert.Equal("2", Db.Single("SELECT count(*) FROM device WHERE spaceid = '{0}'", bay));
            SpaceBackEdit.Execute(new[] { bay });   // nothing left to run
            // Each Execute only runs state-0 tasks, so the third call finds both rows at 0/2 and
            // changes nothing.
            Assert.Equal("0/2|0/2", Tasks(bay));
        }

        [Fact]
        public void UpdateSpace_queues_by_what_changed_and_clears_the_content_of_a_changed_bay()
        {
            Web.Tester();
            string bay = SpaceEdit.InsertSpace("2212", "30", Station(), "12", false).ToString();
            SpaceBackEdit.Execute(new[] { bay });
            Web.Tester();
            // IsChanged below compares against these stored maintransvol and line values.
            Db.Exec("UPDATE space SET maintransvol = '12', line = '1' WHERE spaceid = '{0}'", bay);

            // The same voltage and line with an empty third argument count as unchanged. Giving
            // "16" there counts as a change, and an unknown bay ("-1") always counts as changed.
            Assert.False(SpaceEdit.IsChanged(bay, "12", "", "1"));
            Assert.True(SpaceEdit.IsChanged(bay, "12", "16", "1"));
            Assert.True(SpaceEdit.IsChanged("-1", "12", "", "1"));

            SpaceEdit.UpdateSpace(bay, "2212", "12", "", "1", false);      // unchanged: the names are refreshed
            SpaceEdit.UpdateSpace(bay, "2212", "12", "", "1", true);
            SpaceEdit.UpdateSpace(bay, "2212", "12", "16", "1", true);     // changed in carding: rebuilt without devices
            Assert.Equal("2", Db.Single("SELECT count(*) FROM device WHERE spaceid = '{0}'", bay));
            SpaceEdit.UpdateSpace(bay, "2212", "12", "16", "1", false);    // changed: content cleared, devices rebuilt
            Assert.Equal("0|0|0", Db.Single("SELECT (SELECT count(*) FROM device WHERE spaceid = '{0}') || '|' || " +
                "(SELECT count(*) FROM sig_space WHERE spaceid = '{0}') || '|' || (SELECT count(*) FROM sig_standard WHERE spaceid = '{0}')", bay));
            // Traced in order: "0/2" is the first build. The two unchanged updates queue refreshes
            // (3/0 twice). The changed update in carding queues 2/0, and the changed update
            // outside carding queues 1/0.
            Assert.Equal("0/2|3/0|3/0|2/0|1/0", Tasks(bay));

            // Running the queue rebuilds the cleared bay to its first size: 2 devices, 2 bay
            // signals and 10 device signals.
            SpaceBackEdit.Execute(new[] { bay });
            Assert.Equal("2", Db.Single("SELECT count(*) FROM device WHERE spaceid = '{0}'", bay));
            Assert.Equal("2", Db.Single("SELECT count(*) FROM sig_space WHERE spaceid = '{0}'", bay));
            Assert.Equal("10", Db.Single("SELECT count(*) FROM sig_device WHERE spaceid = '{0}'", bay));
        }

        [Fact]
        public void UpdateSpace_of_a_bay_that_does_not_exist_is_refused()
        {
            Web.Tester();
            // An unknown bay throws before anything is queued, so no task rows exist for it.
            Assert.ThrowsAny<Exception>(() => SpaceEdit.UpdateSpace("999999", "x", "12", "", "1", false));
            Assert.Equal("", Tasks("999999"));
        }

        [Fact]
        public void DeleteSpace_deletes_a_bay_or_in_carding_dismisses_it_onto_the_spare_device()
        {
            Web.Tester();
            string sta = Station();
            string bay = SpaceEdit.InsertSpace("2213", "30", sta, "12", false).ToString();
            string bay2 = SpaceEdit.InsertSpace("2214", "30", sta, "12", false).ToString();
            SpaceBackEdit.Execute(new[] { bay, bay2 });
            Web.Tester();
            // Queues an extra refresh on bay2, so the dismiss below is seen to drop pending tasks.
            SpaceBackEdit.AddTask(bay2, SpaceBackEdit.ExecType.eRefreshSignal, true, "");

            // Outside carding the bay row, its devices and its device signals are all removed.
            SpaceEdit.DeleteSpace(bay, sta, false, "2213");
            Assert.Equal("0|0|0", Db.Single("SELECT (SELECT count(*) FROM space WHERE spaceid = '{0}') || '|' || " +
                "(SELECT count(*) FROM device WHERE spaceid = '{0}') || '|' || (SELECT count(*) FROM sig_device WHERE spaceid = '{0}')", bay));

            // In carding the bay is only marked dismissed. Its pending refresh is dropped, leaving
            // the finished 0/2 create.
            SpaceEdit.DeleteSpace(bay2, sta, true, "2214");
            Assert.Equal("1", Db.Single("SELECT isdismiss FROM space WHERE spaceid = '{0}'", bay2));
            Assert.Equal("0/2", Tasks(bay2));
            string spare = SpaceEdit.GetDeciid("0", sta);
            // All 10 device signals of bay2 have moved onto the station's spare device, the one
            // GetDeciid("0", sta) returns.
            Assert.Equal("0|10", Db.Single("SELECT (SELECT count(*) FROM sig_device WHERE spaceid = '{0}') || '|' || " +
                "(SELECT count(*) FROM sig_device WHERE deciid = '{1}')", bay2, spare));
            // A second lookup returns the same spare device, so it is made only once per station.
            Assert.Equal(spare, SpaceEdit.GetDeciid("0", sta));
            // The spare device sits in a bay of type 99.
            Assert.Equal("99", Db.Single("SELECT s.stid FROM device d JOIN space s ON s.spaceid = d.spaceid WHERE d.deciid = '{0}'", spare));
        }

        [Fact]
        public void CreateMainSpace_makes_a_transformer_with_its_side_bays_and_DeleteParentSpace_removes_them()
        {
            Web.Tester();
            string sta = Station();
            // The empty second name gives a parent plus four side bays: five ids, with the parent
            // first.
            List<string> ids = SpaceEdit.CreateMainSpace(new List<string> { "#1主变", "" }, sta, "20", "40", false);
            Assert.Equal(5, ids.Count);
            // Side bays take their voltages from the station's vol1, vol2 and vol3 (12, 13 and
            // 16). The body bay keeps the high-side voltage.
            Assert.Equal("#1主变本体:12:201|#1主变高压侧:12:201|#1主变中压侧:13:101|#1主变低压侧:16:010",
                Db.Column("SELECT spacenum || ':' || maintransvol || ':' || switchnum FROM space WHERE p_id = '{0}' ORDER BY spaceidx", ids[0]));
            // Each of the four side bays gets its own queued create.
            Assert.Equal("0/0|0/0|0/0|0/0", Db.Column("SELECT exectype || '/' || state FROM space_task t JOIN space s ON s.spaceid::text = t.spaceid WHERE s.p_id = '{0}'", ids[0]));

            // ExecuteParent takes the parent id and runs its children's tasks. Only the body bay
            // ends up with a device.
            SpaceBackEdit.ExecuteParent(new[] { ids[0] });
            Web.Tester();
            Assert.Equal("#1主变本体", Db.Single("SELECT d.dnname FROM device d JOIN space s ON s.spaceid = d.spaceid WHERE s.p_id = '{0}'", ids[0]));

            // Deletion returns the child ids first and the parent last.
            Assert.Equal(ids.Skip(1).Concat(new[] { ids[0] }), SpaceEdit.DeleteParentSpace(ids[0], sta, false));
            Assert.Equal("0", Db.Single("SELECT count(*) FROM space WHERE spaceid = '{0}' OR p_id = '{0}'", ids[0]));
        }

        [Fact]
        public void CreateBunchSpace_numbers_the_strings_on_and_gives_their_breakers_codes()
        {
            Web.Tester();
            string sta = Station();
            // Each string is a parent with three breaker bays. Two strings give 8 ids, so first[4]
            // is the second parent, and the next call numbers on as the third string.
            List<string> first = SpaceEdit.CreateBunchSpace("2", sta, "11", "50", "1", false);
            List<string> more = SpaceEdit.CreateBunchSpace("1", sta, "11", "50", "1", false);
            Assert.Equal(8, first.Count);
            Assert.Equal("第一串|第二串|第三串", Db.Column("SELECT spacenum FROM space WHERE staid = '{0}' AND p_id = 0 ORDER BY spaceidx", sta));
            // Breaker codes join 50, the string number and the position: 5021 to 5023 for the
            // second string. Its middle bay is type 52 and the outer two are type 51.
            Assert.Equal("51:5021|52:5022|51:5023", Db.Column("SELECT stid || ':' || switchnum FROM space WHERE p_id = '{0}' ORDER BY spaceidx", first[4]));
            // more[1] is the first breaker of the third string, so its code is 5031.
            Assert.Equal("5031", Db.Single("SELECT switchnum FROM space WHERE spaceid = '{0}'", more[1]));

            // In carding only the three children come back. They are marked dismissed while the
            // parent stays at 0.
            Assert.Equal(3, SpaceEdit.DeleteParentSpace(first[0], sta, false, true).Count);   // carding: children dismissed, parent kept
            Assert.Equal("0|1|1|1", Db.Column("SELECT isdismiss FROM space WHERE spaceid = '{0}' OR p_id = '{0}' ORDER BY spaceid", first[0]));
        }

        [Fact]
        public void The_task_queue_adds_deletes_and_tells_what_runs()
        {
            Web.Tester();
            string bay = SpaceEdit.InsertSpace("2215", "30", Station(), "12", false).ToString();
            // AddTask queues a refresh (type 3) behind the pending create.
            SpaceBackEdit.AddTask(bay, SpaceBackEdit.ExecType.eRefreshSignal, true, "");
            Assert.Equal("0/0|3/0", Tasks(bay));
            Assert.False(SpaceBackEdit.IsExecuting(bay));
            // Setting a task's state to 1 is what IsExecuting reports as running.
            Db.Exec("UPDATE space_task SET state = 1 WHERE spaceid = '{0}' AND exectype = 3", bay);
            Assert.True(SpaceBackEdit.IsExecuting(bay));
            // DeleteTasks removes every task of the bay, whatever its state.
            SpaceBackEdit.DeleteTasks(bay);
            Assert.Equal("", Tasks(bay));
        }

        [Fact]
        public void A_failing_task_is_rolled_back_and_left_queued()
        {
            Web.Tester();
            string sta = Station();
            string bay = SpaceEdit.InsertSpace("2216", "30", sta, "12", false).ToString();
            // Pointing the bay at station -1 makes its build fail.
            Db.Exec("UPDATE space SET staid = -1 WHERE spaceid = '{0}'", bay);   // a bay of no station: the build fails
            SpaceEdit.CreateSpace(bay, false);
            SpaceBackEdit.Execute(new[] { bay });
            // Both creates stay at 0/0 and no bay signal is written, so the failed run's writes
            // were undone.
            Assert.Equal("0/0|0/0", Tasks(bay));
            Assert.Equal("0", Db.Single("SELECT count(*) FROM sig_space WHERE spaceid = '{0}'", bay));
        }

        [Fact]
        public void ExecuteStationEx_and_ExecuteSelfCheck_build_the_bay_signals_and_coded_standard_signals_without_devices()
        {
            Web.Tester();
            string sta = Station();
            string bay = SpaceEdit.InsertSpace("2217", "30", sta, "12", false).ToString();
            string bay2 = SpaceEdit.InsertSpace("2218", "30", sta, "12", false).ToString();
            // The station-wide run builds bay signals and coded standard signals but creates no
            // devices.
            SpaceBackEdit.ExecuteStationEx(sta);
            Web.Tester();
            SpaceBackEdit.ExecuteSelfCheck(new[] { bay2 });
            Assert.Equal("0", Db.Single("SELECT count(*) FROM device WHERE spaceid IN ('{0}', '{1}')", bay, bay2));
            // Self-check standard signals get codes made from the bay number and a two-digit
            // sequence, e.g. 2217_01.
            Assert.Equal("220kV2217线路保护动作:2217_01|220kV2217控制回路断线:2217_02",
                Db.Column("SELECT definition || ':' || signalcode FROM sig_standard WHERE spaceid = '{0}' AND selfcheck = 1 ORDER BY stanid", bay));
            Assert.Equal("2", Db.Single("SELECT count(*) FROM sig_space WHERE spaceid = '{0}'", bay2));

            // the self-check rules of a bay type are those of the station's voltage
            Db.Exec("INSERT INTO rule_space(kind, volid, stid, template, stavol) VALUES ('YX', '12', '9901', '甲', '12'), ('YX', '12', '9901', '乙', '13')");
            var rules = YshGrid.GetCache<Rule.YxRule>();
            // Rules are chosen by the third argument, the station voltage: 12 gives 甲 and 13 gives
            // 乙. The finally block removes the rows so later tests don't read them.
            try { Assert.Equal("甲|乙", rules.GetSpaceRuleSelfCheck("12", "9901", "12").Single()[1] + "|" + rules.GetSpaceRuleSelfCheck("12", "9901", "13").Single()[1]); }
            finally { Db.Exec("DELETE FROM rule_space WHERE stid = '9901'"); }
        }

        [Fact]
        public void ExecuteDevice_runs_the_tasks_of_the_devices_bay_and_RefreshSignal_renames()
        {
            Web.Tester();
            string sta = Station();
            string bay = SpaceEdit.InsertSpace("2219", "30", sta, "12", false).ToString();
            SpaceBackEdit.Execute(new[] { bay });
            Web.Tester();
            // The lowest deciid is the breaker, the first device built.
            string dev = Db.Single("SELECT min(deciid) FROM device WHERE spaceid = '{0}'", bay);

            Db.Exec("UPDATE space SET spacenum = '2229' WHERE spaceid = '{0}'", bay);
            SpaceEdit.UpdateSpace(bay, "2229", "", "", "0", false);   // unchanged: queues a refresh
            Web.Tester();
            SpaceBackEdit.Execute(new[] { bay });
            Assert.Equal("2229断路器|2229线路保护", Db.Column("SELECT dnname FROM device WHERE spaceid = '{0}' ORDER BY deciid", bay));
            Assert.Contains("YX:220kV2229线路保护动作:杭州.城东/220kV.2229线路保护动作", Signals("sig_space", bay));
            Assert.Contains("MAIN:2229断路器位置:杭州.城东/220kV.2229断路器位置|END:2229断路器合位:", Signals("sig_device", bay));

            Db.Exec("UPDATE space SET spacenum = '2239' WHERE spaceid = '{0}'", bay);
            Web.Tester();
            // The device refresh renames only that device, its signals and its MAIN standard
            // signal to 2239.
            new YaoXin.CDevice(dev).RefreshSignal(true, true);
            Assert.Equal("2239断路器", Db.Single("SELECT dnname FROM device WHERE deciid = '{0}'", dev));
            Assert.Contains("YK:2239断路器遥控:220kV.2239断路器遥控", Signals("sig_device", bay));
            Assert.Equal("2239断路器位置", Db.Single("SELECT definition FROM sig_standard WHERE deciid = '{0}' AND kind = 'MAIN'", dev));

            Db.Exec("UPDATE space SET spacenum = '2249' WHERE spaceid = '{0}'", bay);
            Web.Tester();
            // The bay refresh renames the bay signals to 2249 but leaves the device at 2239.
            new YaoXin.CSpace(bay).RefreshSignal(true, true, false);
            Assert.Contains("YX:220kV2249线路保护动作:杭州.城东/220kV.2249线路保护动作", Signals("sig_space", bay));
            Assert.Equal("2239断路器", Db.Single("SELECT dnname FROM device WHERE deciid = '{0}'", dev));

            SpaceBackEdit.AddTask(bay, SpaceBackEdit.ExecType.eRefreshSignal, false, "");
            Web.Tester();
            // GetDeviceTasks loads the queued tasks for the device's bay. ExecuteSingle runs them,
            // which renames the device to 2249.
            SpaceBackEdit.ExecuteSingle(DbAssist.GetDataListEx(DbConnect.ConnMain, "SpaceEditSql.xml", "GetDeviceTasks", dev), null);
            Assert.Equal("2249断路器", Db.Single("SELECT dnname FROM device WHERE deciid = '{0}'", dev));
        }

        [Fact]
        public void RefreshD5000Desc_builds_the_stored_D5000_names_of_the_station_again()
        {
            Web.Tester();
            string sta = Station();
            string bay = SpaceEdit.InsertSpace("2220", "30", sta, "12", false).ToString();
            SpaceBackEdit.Execute(new[] { bay });
            // A station-level signal uses spaceid 0.
            string stationSignal = Db.Id("INSERT INTO sig_space(kind, staid, spaceid, name) VALUES ('YX', '{0}', 0, '全站事故总') RETURNING sigid", sta);
            Db.Exec("UPDATE sig_space SET d5000desc = '' WHERE staid = '{0}'", sta);
            Db.Exec("UPDATE sig_device SET d5000desc = '' WHERE spaceid = '{0}'", bay);
            Db.Exec("UPDATE station SET area = '宁波' WHERE staid = '{0}'", sta);

            Web.Tester();
            // Every blanked description is rebuilt from the new area 宁波. The station signal's name
            // gains the suffix 信号.
            new D5000(sta).RefreshD5000Desc();
            Assert.Equal("宁波.城东/全站事故总信号", Db.Single("SELECT d5000desc FROM sig_space WHERE sigid = '{0}'", stationSignal));
            Assert.Equal("宁波.城东/220kV.2220线路保护动作|宁波.城东/220kV.2220控制回路断线",
                Db.Column("SELECT d5000desc FROM sig_space WHERE spaceid = '{0}' ORDER BY sigid", bay));
            Assert.Equal("宁波.城东/220kV.2220断路器位置", Db.Single("SELECT d5000desc FROM sig_device WHERE spaceid = '{0}' AND kind = 'MAIN'", bay));
        }
    }
}
