using System.Collections.Specialized;
using System.Reflection;
using Xunit;

namespace renvoZa.Tests
{
    /// <summary>Point numbering of a 220kV station with the line bays 2212 and 2211 (built in that order, so sorted so)
    /// and its station signals; Web.config: StartYxPoint 0, DeviceSignalStart 1000 (and the end and main ones alike),
    /// StartYkPoint, StartYcPoint, StartYtPoint 0.</summary>
    public class PointGenerateTests
    {
        static string Station(string name)
        {
            string sta = Db.Id("INSERT INTO station(staname, statype, vol1, line1, vol2, vol3, area) " +
                               "VALUES ('{0}', '1', '12', '1', '13', '16', '杭州') RETURNING staid", name);
            Web.Tester();
            Bay(sta, "2212");
            Bay(sta, "2211");
            new YaoXin.CStation(sta).MakeSignal();
            Web.Tester();
            return sta;
        }

        static void Bay(string sta, string num)
        {
            SpaceBackEdit.Execute(new[] { SpaceEdit.InsertSpace(num, "30", sta, "12", false).ToString() });
            Web.Tester();
        }

        /// <summary>Sets Config/IfResetPoint of Web.config for this run ("1" numbers anew, "0" keeps the stored points).</summary>
        static void Mode(string value)
        {
            var config = (NameValueCollection)typeof(FreeGrid.ConfigHelper).GetField("config", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(config, false);
            config.Set("IfResetPoint", value);
        }

        /// <summary>The YX table in creation order: text:point/point2:endpoint:mainpoint.</summary>
        static string Yx(string sta)
        {
            return Db.Column("SELECT mainsignal || ':' || yxpoint || '/' || yxpoint2 || ':' || endyxpoint || ':' || mainyxpoint FROM v_yx WHERE staid = '{0}' ORDER BY sigid", sta);
        }

        /// <summary>A list's owner and point in creation order (sta0|dev1|...).</summary>
        static string Points(string view, string point, string sta, string where = "")
        {
            return Db.Column("SELECT substr(signalid, 1, 3) || " + point + " FROM " + view + " WHERE staid = '{0}' " + where + " ORDER BY sigid", sta);
        }

        [Fact]
        public void YxPointGenerate_reset_numbers_the_station_the_bays_and_the_devices_from_their_starts()
        {
            string sta = Station("220kV遥信重排变电站");
            Db.Exec("UPDATE sig_device SET devtype = '双位置' WHERE staid = '{0}' AND name = '2212断路器位置'", sta);
            Db.Exec("UPDATE sig_space SET point = '77' WHERE staid = '{0}' AND kind = 'YX'", sta);
            Web.Tester();
            Mode("1");
            try { new YxPointGenerate(sta).Generate(); }
            finally { Mode("0"); }
            Web.Tester();
            // sorted: the station, then each bay's signals and its breaker; the first device lifts the counter to
            // DeviceSignalStart, a double-position signal takes two points; main points only for the station (SdzdhAuditDot)
            Assert.Equal("220kV2212线路保护动作:1/:1:|220kV2212控制回路断线:2/:2:|2212断路器位置:1000/1001:1000:|" +
                         "220kV2211线路保护动作:1002/:1001:|220kV2211控制回路断线:1003/:1002:|2211断路器位置:1004/:1003:|全站事故总信号:0/:0:0", Yx(sta));
        }

        [Fact]
        public void YxPointGenerate_keep_numbers_only_new_signals_past_the_highest_stored_points()
        {
            string sta = Station("220kV遥信保留变电站");
            Db.Exec("UPDATE sig_space SET devtype = '双位置' WHERE staid = '{0}' AND name = '220kV2211控制回路断线'", sta);
            Db.Exec("UPDATE sig_device SET devtype = '双位置' WHERE staid = '{0}' AND name = '2212断路器位置'", sta);
            Web.Tester();
            new YxPointGenerate(sta).Generate();
            Web.Tester();
            // bays and located devices from StartYxPoint, other devices from DeviceSignalStart, a double-position one
            // takes two points; each new signal gets one main point, the station's first
            string first = "220kV2212线路保护动作:1/:1:1|220kV2212控制回路断线:2/:2:2|2212断路器位置:1000/1001:1000:1000|" +
                           "220kV2211线路保护动作:3/:3:3|220kV2211控制回路断线:4/5:4:4|2211断路器位置:1002/:1001:1001|全站事故总信号:0/:0:0";
            Assert.Equal(first, Yx(sta));

            // a bay added in between: only its signals are numbered, past every stored point (the highest a 2nd one)
            Bay(sta, "2213");
            new YxPointGenerate(sta, "").Generate();
            Web.Tester();
            Assert.Equal(first + "|220kV2213线路保护动作:6/:5:5|220kV2213控制回路断线:7/:6:6|2213断路器位置:1003/:1002:1002", Yx(sta));
        }

        [Fact]
        public void YkPointGenerate_YcPointGenerate_YtPointGenerate_number_all_on_reset_and_only_new_ones_in_keep_mode()
        {
            string sta = Station("220kV遥控遥测遥调变电站");
            Db.Exec("UPDATE sig_device SET point = '9' WHERE staid = '{0}' AND kind IN ('YK', 'YC', 'YT')", sta);
            Web.Tester();
            Mode("1");
            try
            {
                new YkPointGenerate(sta).Generate();
                new YcPointGenerate(sta).Generate();
                new YtPointGenerate(sta).GenerateCommon(DbConnect.ConnMain);
            }
            finally { Mode("0"); }
            Web.Tester();
            // sorted: the station's YK first, then the bays 2212, 2211; every YK is numbered, the devices' too
            Assert.Equal("dev1|dev2|sta0", Points("v_yk", "ykpoint", sta));
            Assert.Equal("dev0|dev1", Points("v_yc", "ycpoint", sta, "AND kind = 'YC'"));
            Assert.Equal("dev0|dev1", Points("v_yt", "ytpoint", sta));

            // keep: two bays added; the stored YT points (as a table imported them) do not follow the order
            Db.Exec("UPDATE sig_device SET point = CASE WHEN name LIKE '2212%' THEN '5' ELSE '3' END WHERE staid = '{0}' AND kind = 'YT'", sta);
            Bay(sta, "2213");
            Bay(sta, "2214");
            new YkPointGenerate(sta).GenerateCommon(DbConnect.PeiWang);
            new YcPointGenerate(sta).GenerateCommon(DbConnect.PeiWang);
            new YtPointGenerate(sta).Generate();
            Web.Tester();
            Assert.Equal("dev1|dev2|sta0|dev3|dev4", Points("v_yk", "ykpoint", sta));
            Assert.Equal("dev0|dev1|dev2|dev3", Points("v_yc", "ycpoint", sta, "AND kind = 'YC'"));
            Assert.Equal("dev5|dev3|dev6|dev7", Points("v_yt", "ytpoint", sta));
            // and the other forms, for one more bay
            Bay(sta, "2215");
            new YkPointGenerate(sta).Generate();
            new YcPointGenerate(sta).Generate();
            new YtPointGenerate(sta).GenerateCommon(DbConnect.PeiWang);
            Web.Tester();
            Assert.Equal("dev1|dev2|sta0|dev3|dev4|dev5", Points("v_yk", "ykpoint", sta));
            Assert.Equal("dev0|dev1|dev2|dev3|dev4", Points("v_yc", "ycpoint", sta, "AND kind = 'YC'"));
            Assert.Equal("dev5|dev3|dev6|dev7|dev8", Points("v_yt", "ytpoint", sta));
        }

        [Fact]
        public void YxOnlineGenerate_and_YcOnlineGenerate_number_the_online_signals_from_0_in_their_order()
        {
            string sta = Station("220kV在线点号变电站");
            Db.Exec("INSERT INTO sig_device(kind, deciid, spaceid, staid, name, idx) SELECT 'YXOL', d.deciid, d.spaceid, s.staid, d.dnname || 'SF6告警', 1 " +
                    "FROM device d JOIN space s ON s.spaceid = d.spaceid WHERE s.staid = '{0}' AND d.dtid = '368'", sta);
            // the stored points lead the online order: 2211 before 2212
            Db.Exec("UPDATE sig_device SET point = CASE WHEN name LIKE '2212%' THEN '7' ELSE '3' END WHERE staid = '{0}' AND kind = 'YCOL'", sta);
            Web.Tester();
            new YxOnlineGenerate(sta).Generate();
            new YcOnlineGenerate(sta).Generate();
            Web.Tester();
            Assert.Equal("2211断路器SF6告警:1|2212断路器SF6告警:0", Db.Column("SELECT name || ':' || point FROM sig_device WHERE staid = '{0}' AND kind = 'YXOL' ORDER BY name", sta));
            Assert.Equal("dev1|dev0", Points("v_yc", "ycpoint", sta, "AND kind = 'YCOL'"));

            // a station without signals: nothing to number, no error
            string none = Db.Station("无信号变电站");
            Web.Tester();
            new YxPointGenerate(none).Generate();
            new YkPointGenerate(none).Generate();
            new YcPointGenerate(none).Generate();
            new YtPointGenerate(none).Generate();
            new YxOnlineGenerate(none).Generate();
            new YcOnlineGenerate(none).Generate();
        }
    }
}
