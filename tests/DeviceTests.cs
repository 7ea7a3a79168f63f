/*
 * Builds line bays through the SpaceBackEdit queue and checks what DeviceEdit, the SpaceEdit copy
 * calls, CopyControl and YaoXin.CStation write to the device, principle and signal tables. The
 * stations carry communication settings. Bay builds without carding, each in a new request, and
 * Breaker finds a bay's device of type 368. Names lists kind and name, or definition for
 * sig_standard, sorted and joined by "|". Whole sets therefore compare as one string, and a bay
 * number can be swapped with Replace.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace renvoZa.Tests
{
    /// <summary>Devices, copies and station signals on the seeded 220kV line bay (breaker 368 with principles).</summary>
    public class DeviceTests
    {
        static string Station(string name = "220kV城西变电站")
        {
            // comstanum 7 and channel 2 reappear on the station YK signal in the last test.
            return Db.Id("INSERT INTO station(staname, statype, vol1, line1, vol2, vol3, area, comstanum, channel) " +
                         "VALUES ('{0}', '1', '12', '1', '13', '16', '杭州', '7', '2') RETURNING staid", name);
        }

        /// <summary>A line bay built through the queue, in a new request.</summary>
        static string Bay(string sta, string num)
        {
            Web.Tester();
            // Carding is off here, unlike CardingTests' CardedBay.
            string bay = SpaceEdit.InsertSpace(num, "30", sta, "12", false).ToString();
            SpaceBackEdit.Execute(new[] { bay });
            Web.Tester();
            return bay;
        }

        static string Breaker(string bay) { return Db.Single("SELECT deciid FROM device WHERE spaceid = '{0}' AND dtid = '368'", bay); }

        static string Names(string table, string where, params object[] args)
        {
            // sig_standard has definition where the other tables have name; ORDER BY 1 sorts the
            // joined text so insert order does not matter.
            return Db.Column("SELECT kind || ':' || " + (table == "sig_standard" ? "definition" : "name") + " FROM " + table + " WHERE " + where + " ORDER BY 1", args);
        }

        [Fact]
        public void GetPrincipleList_groups_the_options_of_a_device_type()
        {
            Web.Tester();
            var groups = new DeviceEdit().GetPrincipleList("12", "368", "30");
            // One group for type 368, each option read as [id, name].
            Assert.Equal("1:断路器弹簧机构|2:断路器液压机构", string.Join("|", ((IList)groups.Single()).Cast<IList>().Select(p => p[0] + ":" + p[1])));
            // Device type 6 gives no groups at all.
            Assert.Empty(new DeviceEdit().GetPrincipleList("12", "6", "30"));
        }

        [Fact]
        public void A_built_breaker_gets_its_spring_mechanism_and_InsertDevice_builds_a_grid_device()
        {
            string bay = Bay(Station(), "2251");
            Assert.Equal("1", Db.Column("SELECT prinid FROM device_principle WHERE deciid = '{0}'", Breaker(bay)));

            // The device row is inserted bare; InsertDevice then builds it, and principle list
            // "2," selects the hydraulic mechanism.
            string dev = Db.Id("INSERT INTO device(spaceid, dnname, dtid) VALUES ('{0}', '2251断路器乙', '368') RETURNING deciid", bay);
            new DeviceEdit().InsertDevice(dev, "断路器", "2,", false);
            Assert.Equal("2", Db.Column("SELECT prinid FROM device_principle WHERE deciid = '{0}'", dev));
            // The MAIN signal takes the bay number, the DEV signal the device name.
            Assert.Contains("MAIN:2251断路器位置", Names("sig_device", "deciid = '{0}'", dev));
            Assert.Contains("DEV:2251断路器乙合位", Names("sig_device", "deciid = '{0}'", dev));
            // the principle's voltage selects the principle rules for the standard signals
            Assert.Equal("MAIN:2251断路器油压低闭锁", Names("sig_standard", "deciid = '{0}'", dev));

            // a main rule with an explanation: the signal takes its flag and text, and keeps the remark and order it has without one
            string sta = Db.Single("SELECT staid FROM space WHERE spaceid = '{0}'", bay);
            // Every MAIN rule gets an explanation; the finally deletes them again, so later builds
            // in the shared database see none.
            Db.Exec("INSERT INTO signal_explain(ruleid, flag, explain) SELECT ruleid::text, '1', '说明' FROM rule_device WHERE kind = 'MAIN'");
            string explained;
            try { explained = Bay(sta, "2252"); }
            finally { Db.Exec("DELETE FROM signal_explain"); }
            // Reads flag, explanation, remark and order of a bay breaker's MAIN signal.
            string Main(string b) => Db.Single("SELECT explainflag || ':' || explain || ':' || remark || ':' || idx FROM sig_device WHERE kind = 'MAIN' AND deciid = '{0}'", Breaker(b));
            // Without an explanation the flag is 0 and the text empty, so replacing "0::" with
            // "1:说明:" must give the explained bay's row with nothing else changed.
            Assert.Equal(Main(bay).Replace("0::", "1:说明:"), Main(explained));
        }

        [Fact]
        public void UpdateDevice_saves_what_changed_and_builds_the_signals_again_as_the_carding_flags_say()
        {
            string bay = Bay(Station(), "2252");
            string dev = Breaker(bay);
            // Without carding the name is saved and the device signals are rebuilt under it, ten
            // in all.
            new DeviceEdit().UpdateDevice(dev, "2252开关", "368", "1", false, false);
            Assert.Equal("2252开关", Db.Single("SELECT dnname FROM device WHERE deciid = '{0}'", dev));
            Assert.Contains("DEV:2252开关合位", Names("sig_device", "deciid = '{0}'", dev));
            Assert.Equal("10", Db.Single("SELECT count(*) FROM sig_device WHERE deciid = '{0}'", dev));

            new DeviceEdit().UpdateDevice(dev, "2252开关甲", "368", "2", true, true);   // carding: standard signals only
            Assert.Equal("2", Db.Column("SELECT prinid FROM device_principle WHERE deciid = '{0}'", dev));
            // The DEV signal keeps the old name, so the device signals were not rebuilt.
            Assert.Contains("DEV:2252开关合位", Names("sig_device", "deciid = '{0}'", dev));
            Assert.Equal("MAIN:2252断路器油压低闭锁", Names("sig_standard", "deciid = '{0}'", dev));

            // Standard signals are cleared first so that the next call shows it builds none.
            Db.Exec("DELETE FROM sig_standard WHERE deciid = '{0}'", dev);
            new DeviceEdit().UpdateDevice(dev, "2252开关乙", "368", "2", true, false);   // carding, not a carding device: nothing built
            Assert.Equal("2252开关乙", Db.Single("SELECT dnname FROM device WHERE deciid = '{0}'", dev));
            Assert.Equal("", Names("sig_standard", "deciid = '{0}'", dev));
        }

        [Fact]
        public void SetDeviceDiscard_takes_the_standard_signals_away_and_back()
        {
            string dev = Breaker(Bay(Station(), "2253"));
            // Discarding removes the standard signals only; the ten device signals stay.
            new DeviceEdit().SetDeviceDiscard(dev, true);
            Assert.Equal("1|0", Db.Single("SELECT isdiscard || '|' || (SELECT count(*) FROM sig_standard WHERE deciid = '{0}') FROM device WHERE deciid = '{0}'", dev));
            Assert.Equal("10", Db.Single("SELECT count(*) FROM sig_device WHERE deciid = '{0}'", dev));
            new DeviceEdit().SetDeviceDiscard(dev, false);
            // Taking the discard back rebuilds the four standard signals of the spring breaker.
            Assert.Equal("MAIN:2253断路器位置|YC:2253断路器电流|YK:2253|YT:2253断路器档位调节", Names("sig_standard", "deciid = '{0}'", dev));
        }

        [Fact]
        public void Copy_tasks_copy_the_devices_and_signals_of_a_bay_under_the_destination_number()
        {
            string sta = Station();
            string src = Bay(sta, "2254");
            string dest = SpaceEdit.InsertSpace("2264", "30", sta, "12", false).ToString();
            string empty = SpaceEdit.InsertSpace("2274", "30", sta, "12", false).ToString();
            // Clears the tasks queued for dest so the copy is the only one run for it.
            SpaceBackEdit.DeleteTasks(dest);
            SpaceBackEdit.AddTask(dest, SpaceBackEdit.ExecType.eCopy, false, src);
            // The empty bay is named as its own copy source.
            SpaceBackEdit.AddTask(empty, SpaceBackEdit.ExecType.eCopyDevice, false, empty);
            SpaceBackEdit.Execute(new[] { dest, empty });

            // Device names take the destination number 2264 in place of 2254.
            Assert.Equal("2264断路器|2264线路保护", Db.Column("SELECT dnname FROM device WHERE spaceid = '{0}' ORDER BY deciid", dest));
            Assert.Equal("1", Db.Column("SELECT prinid FROM device_principle WHERE deciid = '{0}'", Breaker(dest)));
            Assert.Equal(Names("sig_device", "spaceid = '{0}'", src).Replace("2254", "2264"), Names("sig_device", "spaceid = '{0}'", dest));
            Assert.Equal("YX:220kV2264控制回路断线|YX:220kV2264线路保护动作", Names("sig_space", "spaceid = '{0}'", dest));
            Assert.Equal(Names("sig_standard", "spaceid = '{0}'", src).Replace("2254", "2264"), Names("sig_standard", "spaceid = '{0}'", dest));
            // Child and parent must share a deciid, so every copied linkid points at a signal of
            // the same copied device.
            Assert.Equal("DEV>END|END>MAIN|ORI>DEV|YK>YKDK", Db.Column("SELECT c.kind || '>' || p.kind FROM sig_device c " +
                "JOIN sig_device p ON p.sigid = c.linkid AND p.deciid = c.deciid WHERE c.spaceid = '{0}' ORDER BY c.kind", dest));
            // copying a bay with no devices leaves the destination without devices
            Assert.Equal("0", Db.Single("SELECT count(*) FROM device WHERE spaceid = '{0}'", empty));
        }

        [Fact]
        public void CopySpaceDevicesSingle_in_carding_keeps_the_device_types_the_destination_has()
        {
            string sta = Station();
            string src = Bay(sta, "2255");
            string dest = Bay(sta, "2265");
            // Removes dest's type 6 device, so the copy must put it back while keeping the breaker
            // dest already has.
            Db.Exec("DELETE FROM device WHERE spaceid = '{0}' AND dtid = '6'", dest);
            var space = new YaoXin.CSpace(dest);
            new DeviceEdit().CopySpaceDevicesSingle(src, space, false, true, true);
            Assert.Equal("368:2265断路器|6:2265线路保护", Db.Column("SELECT dtid || ':' || dnname FROM device WHERE spaceid = '{0}' ORDER BY deciid", dest));
            // The re-added type 6 device has venid and devmodid 0.
            Assert.Equal("0|0", Db.Single("SELECT venid || '|' || devmodid FROM device WHERE spaceid = '{0}' AND dtid = '6'", dest));
            // Clears dest's SPACE standards so the carding copy has to make them again.
            Db.Exec("DELETE FROM sig_standard WHERE spaceid = '{0}' AND kind = 'SPACE'", dest);
            SpaceEdit.CopySpaceSignal(src, dest, space, true, true);   // carding: the bay's standard signals are made anew
            Assert.Equal("SPACE:220kV2265控制回路断线|SPACE:220kV2265线路保护动作", Names("sig_standard", "spaceid = '{0}' AND kind = 'SPACE'", dest));
        }

        [Fact]
        public void CopyStation_copies_bays_devices_principles_and_signals_into_another_station()
        {
            string sta = Station();
            // The bay's two devices get ids of different lengths (e.g. 99 and 100), so a copy ordered by their text would swap them.
            Db.Exec("SELECT setval('device_deciid_seq', power(10, length((last_value + 2)::text))::int - 2) FROM device_deciid_seq");
            Bay(sta, "2256");
            SpaceEdit.CreateMainSpace(new List<string> { "#2主变" }, sta, "20", "40", false);
            string dest = Station("220kV城南变电站");
            Web.Tester();
            CopyControl.CopyStation(sta, dest);

            // Lists number, stid and parent bay number per bay; max over no parent row is null, so
            // coalesce gives "" for bays without one.
            string Bays(string s) => Db.Column("SELECT spacenum || ':' || stid || ':' || (SELECT coalesce(max(p.spacenum), '') FROM space p WHERE p.spaceid = b.p_id) FROM space b WHERE staid = '{0}' ORDER BY 1", s);
            Assert.Equal(Bays(sta), Bays(dest));
            // Ordered by deciid, so a copy made in the text order of ids would list the two names
            // swapped.
            Assert.Equal("2256断路器|2256线路保护", Db.Column("SELECT d.dnname FROM device d JOIN space s ON s.spaceid = d.spaceid WHERE s.staid = '{0}' ORDER BY d.deciid", dest));
            Assert.Equal("1", Db.Column("SELECT p.prinid FROM device_principle p JOIN device d ON d.deciid = p.deciid JOIN space s ON s.spaceid = d.spaceid WHERE s.staid = '{0}'", dest));
            // Names match exactly because the copied bays keep their numbers.
            Assert.Equal(Names("sig_device", "staid = '{0}'", sta), Names("sig_device", "staid = '{0}'", dest));
            Assert.Equal(Names("sig_space", "staid = '{0}'", sta), Names("sig_space", "staid = '{0}'", dest));
            Assert.Equal(Names("sig_standard", "staid = '{0}'", sta), Names("sig_standard", "staid = '{0}'", dest));
        }

        [Fact]
        public void Station_signals_are_made_and_DeleteSignal_deletes_them_with_the_bays()
        {
            string sta = Station();
            Bay(sta, "2257");
            var station = new YaoXin.CStation(sta);
            station.MakeSignal();
            station.MakeGJSignal();
            station.MakeStandardSignal();
            station.MakeStandardSignalSelfCheck();
            // Station-level signals are the rows with spaceid 0.
            Assert.Equal("GJ:浙江.220kV城西变电站/220kV.全站/事故总信号|YK:220kV城西变电站|YKDK:全站|YX:全站事故总信号", Names("sig_space", "staid = '{0}' AND spaceid = 0", sta));
            Assert.Equal("杭州.城西/全站事故总信号", Db.Single("SELECT d5000desc FROM sig_space WHERE staid = '{0}' AND kind = 'YX' AND spaceid = 0", sta));
            // The YK carries the station's comstanum and channel, and its relaid holds the YX
            // signal's id as text.
            Assert.Equal("7|2|true", Db.Single("SELECT k.comstanum || '|' || k.channel || '|' || (k.relaid = x.sigid::text) FROM sig_space k, sig_space x " +
                "WHERE k.staid = '{0}' AND k.kind = 'YK' AND k.spaceid = 0 AND x.staid = k.staid AND x.kind = 'YX' AND x.spaceid = 0", sta));
            // Ordered by stanid: the plain standard first, with no code and selfcheck 0, then the
            // self-check one.
            Assert.Equal("全站事故总信号::0|全站事故总信号:STA_01:1", Db.Column("SELECT definition || ':' || signalcode || ':' || selfcheck FROM sig_standard WHERE staid = '{0}' AND kind = 'STATION' ORDER BY stanid", sta));

            // DeleteSignal removes the station's signals except the GJ one, all its standard
            // signals and its bays.
            station.DeleteSignal();
            Assert.Equal("GJ:浙江.220kV城西变电站/220kV.全站/事故总信号", Names("sig_space", "staid = '{0}'", sta));
            Assert.Equal("0|0", Db.Single("SELECT (SELECT count(*) FROM sig_standard WHERE staid = '{0}') || '|' || (SELECT count(*) FROM space WHERE staid = '{0}')", sta));
        }
    }
}
