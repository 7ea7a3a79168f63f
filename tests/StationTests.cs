/*
 * Tests for station-level SpaceEdit calls and for small helpers: audit logging, text files and
 * file upload. MakeRows adds a department and the user 'zhan', whom the station tests sign in as
 * before calling instance methods of SpaceEdit. Counts are checked as differences, because the
 * tables also hold rows from other tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace renvoZa.Tests
{
    public class StationTests
    {
        static readonly object made = MakeRows();

        /// <summary>
        /// Uses fixed ids 101 and 'zhan', so the rows are inserted only once per test run.
        /// </summary>
        static object MakeRows()
        {
            Db.Exec("INSERT INTO sys_dept VALUES (101, '站测试单位', '站测试', '9', NULL)");
            Db.Exec("INSERT INTO sys_user(userid, username, deptid) VALUES ('zhan', '站', '101')");
            return null;
        }

        [Fact]
        public void AddStation_adds_every_name_or_none_and_names_the_duplicates()
        {
            Web.SignedIn("zhan");
            var edit = new SpaceEdit();
            // Success returns "". Both names are stored with vol1 set to the given "2".
            Assert.Equal("", edit.AddStation(new List<string> { "新增站甲", "新增站乙" }, "2"));
            var names = SpaceEdit.GetAllStationName();
            Assert.Contains("新增站甲", names);
            Assert.Contains("新增站乙", names);
            Assert.Equal("2", Db.Single("SELECT vol1 FROM station WHERE staname = '新增站甲'"));

            // A name that already exists is returned in quotes, and the whole batch is refused, so
            // 新增站丙 is not added either.
            Assert.Equal("\"新增站乙\"", edit.AddStation(new List<string> { "新增站丙", "新增站乙" }, "2"));
            Assert.DoesNotContain("新增站丙", SpaceEdit.GetAllStationName());
        }

        [Fact]
        public void GetInitStationByConidtion_and_GetSelectStationByConidtion_count_the_stations()
        {
            Web.SignedIn("zhan");
            var edit = new SpaceEdit();
            // Counts are read before and after the inserts, since the station table already holds
            // other stations.
            List<int> init = edit.GetInitStationByConidtion(), select = edit.GetSelectStationByConidtion();
            Db.Exec("INSERT INTO station(staname, isfocus, importstate, iscarding) VALUES ('计数站一', '1', '1', '2'), " +
                    "('计数站二', '1', '0', '0'), ('计数站三', '0', '1', '2')");
            List<int> init2 = edit.GetInitStationByConidtion(), select2 = edit.GetSelectStationByConidtion();
            // The three new rows raise the three counts by 3, 2 and 1.
            Assert.Equal(new[] { init[0] + 3, init[1] + 2, init[2] + 1 }, init2);
            Assert.Equal(new[] { select[0] + 3, select[1] + 2, select[2] + 1 }, select2);
        }

        [Fact]
        public void GetAllJointStation_lists_the_joined_EMS_stations()
        {
            // A station with an empty EMS id is left out of the joined list.
            Db.Exec("INSERT INTO station(staname, emsstaid) VALUES ('联调站', 'EMS-7'), ('未联站', '')");
            var joint = SpaceEdit.GetAllJointStation();
            Assert.Contains("EMS-7", joint);
            Assert.DoesNotContain("", joint);
        }

        [Fact]
        public void GetVoltage_maps_the_names_without_kV_to_their_ids()
        {
            var vol = new SpaceEdit().GetVoltage();
            // Keys drop the "kV", so "220" maps to id 12. Names without a voltage, such as 主变,
            // keep their text.
            Assert.Equal("12", vol["220"]);
            Assert.Equal("20", vol["主变"]);
        }

        [Fact]
        public void GenerateSerialCode_counts_on_from_the_days_largest_code_of_the_station()
        {
            string sta = Db.Station("流水站"), today = DateTime.Now.ToString("yyyyMMdd");
            // A station with no flow codes gives "" as its maximum.
            Assert.Equal("", SpaceEdit.GetMaxSerialCode(sta));
            Assert.Equal(today + "-001", SpaceEdit.GenerateSerialCode(sta));
            // Only codes of today count. 20200101-500 is ignored although its number is larger.
            Db.Exec("INSERT INTO sta_flow VALUES ('c1', '{0}', '{1}-009'), ('c2', '{0}', '{1}-010'), ('c3', '{0}', '20200101-500')", sta, today);
            Assert.Equal(today + "-010", SpaceEdit.GetMaxSerialCode(sta));
            // Today's largest code, -010, plus one gives -011, padded to three digits.
            Assert.Equal(today + "-011", SpaceEdit.GenerateSerialCode(sta));
            // An empty station starts the day at -001.
            Assert.Equal(today + "-001", SpaceEdit.GenerateSerialCode(""));
        }

        [Fact]
        public void GetSpaceCount_and_GetFactoryModel_read_their_lookups()
        {
            string sta = Db.Station("计间隔站");
            Db.Exec("INSERT INTO space(staid, volid, stid) VALUES ('{0}', '2', '77'), ('{0}', '2', '77'), ('{0}', '3', '77')", sta);
            // The key joins volid and stid with "_". Two rows match "2_77", so the count is 2.
            Assert.Equal("2", SpaceEdit.GetSpaceCount("2_77"));

            string f1 = Db.Id("INSERT INTO factory(factoryname) VALUES ('南瑞') RETURNING factoryid");
            string f2 = Db.Id("INSERT INTO factory(factoryname) VALUES ('四方') RETURNING factoryid");
            string m1 = Db.Id("INSERT INTO devmodel(dtid, factoryid, modelname) VALUES ('t9', '{0}', 'A1') RETURNING devmodid", f1);
            string m2 = Db.Id("INSERT INTO devmodel(dtid, factoryid, modelname) VALUES ('t9', '{0}', 'A2') RETURNING devmodid", f1);
            string m3 = Db.Id("INSERT INTO devmodel(dtid, factoryid, modelname) VALUES ('t9', '{0}', 'B1') RETURNING devmodid", f2);
            // Models are grouped under "factoryid_factoryname", each entry holding devmodid and
            // model name.
            var models = SpaceEdit.GetFactoryModel("t9");
            Assert.Equal(2, models.Count);
            Assert.Equal(new[] { new List<string> { m1, "A1" }, new List<string> { m2, "A2" } }, models[f1 + "_南瑞"]);
            Assert.Equal(new[] { new List<string> { m3, "B1" } }, models[f2 + "_四方"]);
        }
    }

    public class SmallJobTests
    {
        [Fact]
        public void AddClientAuditLog_writes_a_row_of_the_audit_table()
        {
            // Log type 1 is written as 数据修改. The unknown type 9 gets an empty logtype.
            DbAssist.AddClientAuditLog(1, "客户端修改记录");
            DbAssist.AddClientAuditLog(9, "未知类型记录");
            Assert.Equal("数据修改", Db.Single("SELECT logtype FROM sys_auditlog WHERE content = '客户端修改记录'"));
            Assert.Equal("", Db.Single("SELECT logtype FROM sys_auditlog WHERE content = '未知类型记录'"));
        }

        [Fact]
        public void SaveTxt_and_GetTemplate_write_and_read_a_text_file()
        {
            string file = Path.Combine(Path.GetTempPath(), "renvoza-template.txt");
            TxtControl.SaveTxt(file, "第一版");
            // The second save replaces the first text instead of adding to it.
            TxtControl.SaveTxt(file, "模板内容");
            Assert.Equal("模板内容", TxtControl.GetTemplate(file));
            // A missing file reads as "".
            Assert.Equal("", TxtControl.GetTemplate(file + ".missing"));
        }

        /// <summary>An upload that gives at most two bytes a read, as a network stream may.</summary>
        class Trickle : MemoryStream
        {
            public Trickle(byte[] bytes) : base(bytes) { }
            /// <summary>
            /// Each read returns at most two bytes, so the five bytes arrive only if SaveFile keeps
            /// reading until Read returns 0.
            /// </summary>
            public override int Read(byte[] buffer, int offset, int count) { return base.Read(buffer, offset, Math.Min(count, 2)); }
        }

        [Fact]
        public void SaveFile_puts_the_upload_in_UploadFiles_under_a_new_name()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UploadFiles");
            Directory.CreateDirectory(dir);
            string name = new Class1().SaveFile(new Trickle(new byte[] { 1, 2, 3, 4, 5 }), "点表.v2.xls");
            // The name keeps the part before the first dot, adds "_" and 17 digits, and keeps the
            // last extension.
            Assert.Matches(@"^点表_\d{17}\.xls$", name);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, File.ReadAllBytes(Path.Combine(dir, name)));
            // a page or handler the server would run is not kept
            int count = Directory.GetFiles(dir).Length;
            // A .aspx upload is refused with this message, and the file count confirms nothing was
            // written.
            Assert.Equal("上传文件类型不正确！", Assert.Throws<Exception>(() => new Class1().SaveFile(new MemoryStream(new byte[] { 1 }), "点表.aspx")).Message);
            Assert.Equal(count, Directory.GetFiles(dir).Length);
        }
    }
}
