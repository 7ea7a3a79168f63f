/*
 * Imports stations and points from the EMS database and from FTP export files. The EMS system and
 * access mode are switched through Web.Config and set back in finally blocks. Station makes a
 * station and runs HaveStation before any import. Each ImportFromEMS is followed by Web.End, and
 * only then does Signals read the imported YX, YC and YK back through the v_yx, v_yc and v_yk
 * views. The seed uses ON CONFLICT DO NOTHING, so it can run again on a database that already
 * holds it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DBAdapte;
using Xunit;

namespace renvoZa.Tests
{
    /// <summary>The EMS dispatch system's stand-in (database ems, db/ems.sql) with two stations, 220kV东湖变 (1001) and
    /// 110kV西山变 (1002), of two YX (BREAKER 407), YC (MEASANALOG 432) and YK (CONTROLDIGITAL 801) points each.</summary>
    public class EmsTests
    {
        /// <summary>
        /// A second adapter on the EMS connection, apart from Db.Main.
        /// </summary>
        static readonly DBAdapter Ems = new DBManager().GetDBAdapter("EMS");

        static EmsTests()
        {
            // Point ids are the table code shifted left 48 bits plus a serial: (407 << 48) + 1 =
            // 114560315521236993, the emssignalid in the expected YX rows.
            Ems.ExecuteCommand("INSERT INTO basevoltage VALUES (1, '220'), (2, '110') ON CONFLICT DO NOTHING;" +
                "INSERT INTO substation VALUES (1001, '220kV东湖变', 1), (1002, '110kV西山变', 2) ON CONFLICT DO NOTHING;" +
                "INSERT INTO bay VALUES (11, '东湖2211', 1001), (12, '东湖2212', 1001), (21, '西山1101', 1002) ON CONFLICT DO NOTHING;" +
                "INSERT INTO breaker VALUES ((407::bigint << 48) + 1, '东湖2211断路器位置', 1001, 1, 11, 1, '1', 'Y'), ((407::bigint << 48) + 2, '东湖2212断路器位置', 1001, 1, 12, 2, '4', 'N')," +
                " ((407::bigint << 48) + 3, '西山1101断路器位置', 1002, 2, 21, 1, '1', 'Y'), ((407::bigint << 48) + 4, '西山1101保护动作', 1002, 2, 21, 2, '1', 'Y') ON CONFLICT DO NOTHING;" +
                "INSERT INTO measanalog VALUES ((432::bigint << 48) + 1, '东湖2211电流', 1001, 1, 11, 1), ((432::bigint << 48) + 2, '东湖2212电流', 1001, 1, 12, 2)," +
                " ((432::bigint << 48) + 3, '西山1101电流', 1002, 2, 21, 1), ((432::bigint << 48) + 4, '西山1101有功', 1002, 2, 21, 2) ON CONFLICT DO NOTHING;" +
                "INSERT INTO controldigital VALUES ((801::bigint << 48) + 1, '东湖2211断路器遥控', 1001, 1, 11, 1), ((801::bigint << 48) + 2, '东湖2212断路器遥控', 1001, 1, 12, 2)," +
                " ((801::bigint << 48) + 3, '西山1101断路器遥控', 1002, 2, 21, 1), ((801::bigint << 48) + 4, '西山1101刀闸遥控', 1002, 2, 21, 2) ON CONFLICT DO NOTHING");
            // Warning levels live in the main database, not in EMS.
            Db.Exec("INSERT INTO ems_warnlevel VALUES ('1', '一级'), ('4', '二级') ON CONFLICT DO NOTHING");
        }

        /// <summary>
        /// Flags passed to ImportFromEMS; the D5000 record test passes its own, with only the first
        /// set.
        /// </summary>
        static readonly List<string> Types = new List<string> { "1", "1", "1", "0" };

        static string Station(string name)
        {
            Web.Tester();
            string sta = Db.Id("INSERT INTO station(staname, area) VALUES ('{0}', '杭州') RETURNING staid", name);
            new ImportData().HaveStation(sta, "1", "12", "1", "", "", "", "", "", "", "", "", "", "", "");
            return sta;
        }

        /// <summary>The station's imported YX, YC and YK, each kind by point.</summary>
        static string[] Signals(string sta)
        {
            // Points are sorted as integers, so point 10 would follow 2; YX rows are limited to
            // imported = 1.
            return new[] {
                Db.Column("SELECT voltage || '/' || spacename || '/' || mainsignal || '/' || yxpoint || '/' || warnlevel || '/' || lightplate || '/' || emssignalid FROM v_yx WHERE staid = '{0}' AND imported = 1 ORDER BY yxpoint::int", sta),
                Db.Column("SELECT voltage || '/' || spacename || '/' || signalname || '/' || ycpoint FROM v_yc WHERE staid = '{0}' ORDER BY ycpoint::int", sta),
                Db.Column("SELECT spacename || '/' || endsignal || '/' || mainsignal || '/' || ykpoint FROM v_yk WHERE staid = '{0}' ORDER BY ykpoint::int", sta) };
        }

        [Fact]
        public void GetEmsStation_by_database_lists_the_stations_not_yet_here_by_key_with_their_voltage_id_and_GetVoltage()
        {
            Web.Tester();
            // GetVoltage maps basevoltage ids to their kV text.
            Dictionary<string, string> vol = new EmsData().GetVoltage();
            Assert.Equal("220|110", vol["1"] + "|" + vol["2"]);
            // Keeps only the two stations seeded here, as the table may hold others; each entry
            // reads id, name and voltage id.
            Func<string, string> list = key => string.Join("|", new EmsData().GetEmsStation(key).Where(s => s[0] == "1001" || s[0] == "1002").Select(s => string.Join(",", s)));
            Assert.Equal("1001,220kV东湖变,12|1002,110kV西山变,13", list(""));
            // The key filters by name.
            Assert.Equal("1002,110kV西山变,13", list("西山"));
            // a station joined to 1001, and one of the name of 1002
            Db.Exec("INSERT INTO station(staname, emsstaid) VALUES ('东湖变', '1001'), ('110kV西山变', '')");
            Assert.Equal("", list(""));
        }

        /// <summary>
        /// The systems differ in the YX fields: lightplate is empty for Open3000, emssignalid is
        /// empty for IES600, D5000NR gives 2 for breaker level 4, and D5000 imports no YK.
        /// </summary>
        [Theory]
        [InlineData("Open3000", "220kV/东湖2211/东湖2211断路器位置/1/1//114560315521236993|220kV/东湖2212/东湖2212断路器位置/2/4//114560315521236994",
                    "东湖2211/东湖2211断路器遥控/东湖2211断路器遥控/1|东湖2212/东湖2212断路器遥控/东湖2212断路器遥控/2")]
        [InlineData("D5000", "220kV/东湖2211/东湖2211断路器位置/1/1/1/114560315521236993|220kV/东湖2212/东湖2212断路器位置/2/4/0/114560315521236994", "")]
        [InlineData("D5000NR", "220kV/东湖2211/东湖2211断路器位置/1/1/1/114560315521236993|220kV/东湖2212/东湖2212断路器位置/2/2/0/114560315521236994",
                    "东湖2211/东湖2211断路器遥控/东湖2211断路器遥控/1|东湖2212/东湖2212断路器遥控/东湖2212断路器遥控/2")]
        [InlineData("IES600", "220kV/东湖2211/东湖2211断路器位置/1/1/1/|220kV/东湖2212/东湖2212断路器位置/2/4/0/",
                    "东湖2211/东湖2211断路器遥控/东湖2211断路器遥控/1|东湖2212/东湖2212断路器遥控/东湖2212断路器遥控/2")]
        public void ImportFromEMS_by_database_imports_a_stations_points_of_each_system(string ems, string yx, string yk)
        {
            string sta = Station("EMS导入站" + ems);
            // Selects the EMS system for this case; the finally puts Open3000 back for later
            // tests.
            Web.Config("EMS", ems);
            try
            {
                Assert.True(new ImportEMS().ImportFromEMS(sta, "1001", "1", "1.0", "0", "0", "0", Types, "1"));
                // Ends the request before the imported rows are read.
                Web.End();
                Assert.Equal(new[] { yx, "220kV/东湖2211/东湖2211电流/1|220kV/东湖2212/东湖2212电流/2", yk }, Signals(sta));

                // an empty EMS id does nothing; an id without data imports nothing in place of the station's points
                Web.Tester();
                Assert.False(new ImportEMS().ImportFromEMS(sta, "", "1", "1.1", "0", "0", "0", Types, "1"));
                Assert.Equal(yx, Signals(sta)[0]);
                Assert.True(new ImportEMS().ImportFromEMS(sta, "9999", "1", "1.1", "0", "0", "0", Types, "1"));
                Web.End();
                Assert.Equal(new[] { "", "", "" }, Signals(sta));
            }
            finally { Web.Config("EMS", "Open3000"); }
        }

        [Fact]
        public void ImportFromEMS_by_D5000_database_leaves_out_a_listed_point_without_its_record()
        {
            // 220kV北湖变 (1003): a point of record 32 at column 5, and no record 32
            Ems.ExecuteCommand("INSERT INTO substation VALUES (1003, '220kV北湖变', 1) ON CONFLICT DO NOTHING; INSERT INTO bay VALUES (31, '北湖2211', 1003) ON CONFLICT DO NOTHING;" +
                "INSERT INTO breaker VALUES ((407::bigint << 48) + 31, '北湖2211断路器位置', 1003, 1, 31, 1, '1', 'Y'), " +
                "((407::bigint << 48) + (5::bigint << 32) + 32, '北湖2211保护动作', 1003, 1, 31, 2, '1', 'Y') ON CONFLICT DO NOTHING");
            string sta = Station("EMS导入站北湖");
            Web.Config("EMS", "D5000");
            try
            {
                Assert.True(new ImportEMS().ImportFromEMS(sta, "1003", "1", "1.0", "0", "0", "0", new List<string> { "1", "0", "0", "0" }, "1"));
                Web.End();
                // Only record 31's point remains, and its id prints as the same 48-bit sum.
                Assert.Equal("220kV/北湖2211/北湖2211断路器位置/1/1/1/" + ((407L << 48) + 31), Signals(sta)[0]);
            }
            finally { Web.Config("EMS", "Open3000"); }
        }

        /// <summary>An FTP server (Debian's python3-pyftpdlib) on 127.0.0.1 serving dir, for at most a minute.</summary>
        static Process Ftp(string dir, int port)
        {
            // timeout ends the server after 60 s even if it is never killed; output is redirected
            // so that it can be drained.
            var p = Process.Start(new ProcessStartInfo("timeout", string.Format("60 /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p {0} -d {1} -u ems -P ems", port, dir))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Empty handlers with async reads keep draining both pipes, so a full buffer cannot
            // stall the server.
            p.OutputDataReceived += (s, e) => { };
            p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            // Polls up to 100 times, 100 ms apart, until the port accepts; after about ten seconds
            // it returns the process anyway.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return p; }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            return p;
        }

        [Fact]
        public void GetEmsStation_and_ImportFromEMS_by_FTP_list_the_file_prefixes_and_import_the_newest_files()
        {
            // A fresh folder for each run, removed in the finally.
            string dir = Path.Combine(Path.GetTempPath(), "ems-ftp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "export"));
            // Each file starts with a header line, then tab-separated rows.
            Action<string, string[]> file = (name, rows) => File.WriteAllLines(Path.Combine(dir, "export", name), new[] { "表头" }.Concat(rows));
            file("1001_point_20250101.txt", new[] { "1\t1001\t220kV\t东湖2211\t断路器\t遥信\t旧信号\t1\t1" });
            // The two 1001 point files differ by date; only the newer one's signals appear in the
            // import, and its short last row is left out.
            file("1001_point_20250102.txt", new[] { "1\t1001\t220kV\t东湖2211\t断路器\t遥信\t东湖2211断路器位置\t1\t一级", "2\t1001\t220kV\t东湖2212\t断路器\t遥信\t东湖2212断路器位置\t2\t三级", "3\t短行" });
            file("1001_analog_20250102.txt", new[] { "1\t1001\t220kV\t东湖2211\t东湖2211电流\t1", "2\t1001\t220kV\t东湖2212\t东湖2212电流\t2" });
            file("1001_send_dc_20250102.txt", new[] { "1\t1001\t220kV\t东湖2211\t东湖2211断路器遥控\t1", "2\t1001\t220kV\t东湖2212\t东湖2212断路器遥控\t2" });
            file("1002_point_20250102.txt", new[] { "1\t1002\t110kV\t西山1101\t断路器\t遥信\t西山1101断路器位置\t1\t一级" });
            // Binds port 0 to get a free port from the system, then releases it for the FTP
            // server.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Process ftp = Ftp(dir, port);
            Web.Config("EMS", "D5000");
            Web.Config("EMSAccess", "Ftp");
            Web.Config("FtpIp", "127.0.0.1:" + port);
            try
            {
                string sta = Station("EMS导入站FTP");
                // By FTP the stations are the file prefixes, listed with the id as name and 500kV.
                Assert.Equal("1001,1001,500kV|1002,1002,500kV", string.Join("|", new EmsData().GetEmsStation("").Select(s => string.Join(",", s))));
                // The key matches part of the id.
                Assert.Equal("1002", string.Join("|", new EmsData().GetEmsStation("02").Select(s => s[0])));

                // Imports the newest point, analog and send_dc files of 1001 as YX, YC and YK.
                Assert.True(new ImportEMS().ImportFromEMS(sta, "1001", "1", "1.0", "0", "0", "0", Types, "1"));
                Web.End();
                Assert.Equal(new[] { "220kV/东湖2211/东湖2211断路器位置/1/1//|220kV/东湖2212/东湖2212断路器位置/2/3//",
                                     "220kV/东湖2211/东湖2211电流/1|220kV/东湖2212/东湖2212电流/2",
                                     "东湖2211/东湖2211断路器遥控/东湖2211断路器遥控/1|东湖2212/东湖2212断路器遥控/东湖2212断路器遥控/2" }, Signals(sta));

                // the newest point file cannot be fetched (a folder of that name): the import fails, nothing is deleted
                Directory.CreateDirectory(Path.Combine(dir, "export", "1001_point_20250103.txt"));
                Web.Tester();
                Assert.ThrowsAny<Exception>(() => new ImportEMS().ImportFromEMS(sta, "1001", "1", "1.1", "0", "0", "0", Types, "1"));
                // The two YX from the first import remain.
                Assert.Equal(2, Signals(sta)[0].Split('|').Length);

                // an id without files: the file read fails before anything is deleted
                Web.Tester();
                Assert.ThrowsAny<Exception>(() => new ImportEMS().ImportFromEMS(sta, "9999", "1", "1.1", "0", "0", "0", Types, "1"));
                // Checks the YK this time; its two rows remain too.
                Assert.Equal(2, Signals(sta)[2].Split('|').Length);
            }
            finally
            {
                Web.Config("EMS", "Open3000");
                Web.Config("EMSAccess", "Database");
                Web.Config("FtpIp", "127.0.0.1:2121");
                // Kills the timeout process and waits up to 5 s for it to exit before the folder
                // is deleted.
                Process.Start("kill", ftp.Id.ToString()).WaitForExit();
                ftp.WaitForExit(5000);
                Directory.Delete(dir, true);
            }
        }
    }
}
