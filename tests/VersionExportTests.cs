/*
 * Tests for saving numbered signal versions of a station, reading them back, and the Excel exports
 * and file download built on them. Each test builds a station with Station or CardedStation, calls
 * the app's version or export classes, then checks database rows or reads the written .xls files
 * back through Read. Web.Tester and Web.End sit between steps because each ends the current
 * request and commits its transaction, so later reads see earlier writes. Expected rows are
 * selected columns joined into strings, so each assert is tied to fixed column indexes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using NPOI.HSSF.UserModel;
using Xunit;

namespace renvoZa.Tests
{
    /// <summary>Versions of a station's point table and the Excel exports.</summary>
    public class VersionExportTests
    {
        /// <summary>
        /// Only the name varies, so each test passes a name of its own to keep its station's rows
        /// apart from other tests'.
        /// </summary>
        static string Station(string name)
        {
            return Db.Id("INSERT INTO station(staname, statype, vol1, line1, vol2, vol3, area) " +
                         "VALUES ('{0}', '1', '12', '1', '13', '16', '杭州') RETURNING staid", name);
        }

        /// <summary>A station with the carded bay 2211 (field signals at points 5 and 2, disposed by AutoRela), the built
        /// bay 2212 (breaker YX, YC, YK) and a transformer's middle side with a field signal at point 1.</summary>
        static string CardedStation(string name)
        {
            string sta = Station(name);
            // Each Tester call ends the previous request, committing its work, and opens a new
            // signed-in one before the next edit step.
            Web.Tester();
            string carded = SpaceEdit.InsertSpace("2211", "30", sta, "12", true).ToString();
            SpaceBackEdit.Execute(new[] { carded });
            Web.Tester();
            SpaceBackEdit.AddTask(carded, SpaceBackEdit.ExecType.eRefreshSignal, true, "");
            SpaceBackEdit.ExecuteSelfCheck(new[] { carded });
            Web.Tester();
            // Bay 2212 is inserted with false as the last argument, unlike the carded 2211, and
            // gets no signals of its own here.
            SpaceBackEdit.Execute(new[] { SpaceEdit.InsertSpace("2212", "30", sta, "12", false).ToString() });
            Web.Tester();
            string side = Db.Id("INSERT INTO space(staid, spacenum, stid, volid) VALUES ('{0}', '#1主变中压侧', 43, '20') RETURNING spaceid", sta);
            // The lightplate values '1', '0' and '' come back in the versions as 是, 否 and an empty
            // cell.
            Db.Exec("INSERT INTO sig_space(kind, staid, spaceid, name, sigtype, point, lightplate) VALUES " +
                    "('YX', '{0}', '{1}', '220kV城东线2211线路保护动作', '3', '5', '1'), ('YX', '{0}', '{1}', '2211间隔温度越限', '3', '2', '0'), " +
                    "('YX', '{0}', '{2}', '#1主变中压侧过负荷', '2', '1', '')", sta, carded, side);
            // AutoRela runs only after all signals exist; later results show point 5 matched to a
            // standard signal and point 2 left unmatched.
            new SpaceEdit().AutoRela(sta);
            Web.Tester();
            return sta;
        }

        /// <summary>The data rows of each sheet of a written workbook (below the header row), cells joined by "|".</summary>
        static List<string[]> Read(string file)
        {
            // Exports are written under ExportExcel in the base directory, so a bare file name is
            // enough here.
            using (FileStream fs = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExportExcel", file)))
            {
                var wb = new HSSFWorkbook(fs);
                // Enumerable.Range(1, LastRowNum) covers rows 1 to LastRowNum, skipping the
                // header; a sheet with only a header yields no rows.
                return Enumerable.Range(0, wb.NumberOfSheets).Select(s => wb.GetSheetAt(s)).Select(sh => Enumerable.Range(1, sh.LastRowNum)
                    .Select(r => string.Join("|", sh.GetRow(r).Cells.Select(c => c.StringCellValue))).ToArray()).ToList();
            }
        }

        [Fact]
        public void SaveSignalContent_saves_numbered_versions_with_snapshots_and_renames_the_history_files()
        {
            string sta = Station("220kV版本变电站");
            Db.Exec("INSERT INTO sig_space(kind, staid, name) VALUES ('YX', '{0}', '全站事故总')", sta);
            Web.Tester();
            string dir = HttpContext.Current.Server.MapPath("~/FileHis/");
            // Clearing earlier files lets the last assert see only the file this run renames.
            foreach (string f in Directory.GetFiles(dir, sta + "REMOTE_*")) File.Delete(f);      // left by an earlier run
            // A -1 file stands before any save; the first save is expected to rename it to carry
            // the new version id v1.
            File.WriteAllText(Path.Combine(dir, sta + "REMOTE_-1.txt"), "遥控");
            string v1 = SignalVersion.SaveSignalContent(sta, "n1", "1", "1", sta + "I", "", "");
            Db.Exec("INSERT INTO sig_space(kind, staid, name) VALUES ('YX', '{0}', '全站告警总')", sta);
            SignalVersion.SaveSignalContent(sta, "n1", "1", "1", sta + "I", "", "");
            SignalVersion.SaveSignalContent(sta, "n1", "2", "1", sta + "I", "", "");
            // The expected 0.1, 0.2, 1.0, 3 show the third argument 1 stepping the minor number, 2
            // the major one, and a given last argument kept as the version text.
            SignalVersion.SaveSignalContent(sta, "n1", "1", "1", sta + "I", "", "3");
            // The department is read from the signed-in user before Web.End closes the request.
            string dept = Class1.GetUserInfo().OtherInfo["systemdeptid"];
            Web.End();
            // the version text counts up from the item's last one, a given text is kept; each snapshot holds the station's signals then
            Assert.Equal("0.1:1|0.2:2|1.0:2|3:2", Db.Column("SELECT version || ':' || (SELECT count(*) FROM ver_sig_space s " +
                "WHERE s.versionid = g.versionid) FROM sig_version g WHERE staid = '{0}' AND deptid = '{1}' ORDER BY versionid", sta, dept));
            Assert.Equal(new[] { sta + "REMOTE_" + v1 + ".txt" }, Directory.GetFiles(dir, sta + "REMOTE_*").Select(Path.GetFileName));
            // An empty station id saves nothing and returns an empty string.
            Assert.Equal("", SignalVersion.SaveSignalContent("", "n1", "1", "1", sta + "I", "", ""));
        }

        [Fact]
        public void GetLastVersion_and_GetCardingSignalVersion_read_the_saved_versions()
        {
            string sta = CardedStation("220kV梳理版本变电站");
            string other = SignalVersion.SaveSignalContent(sta, "", "", "1", sta + "A", "", "");
            string own = SignalVersion.SaveSignalContent(sta, "", "", "1", sta + "I", "", "");
            SignalVersion.SaveSignalContent(sta, "", "", "1", sta + "B", "", "");
            Web.End();
            // Renaming the live signals after saving proves the version rows keep their own copies
            // of the texts.
            Db.Exec("UPDATE sig_space SET name = name || '(改)' WHERE staid = '{0}'", sta);   // the version keeps its texts
            Assert.Equal(other, SignalVersion.GetLastVersion(sta + "I", sta));
            Assert.Equal("", SignalVersion.GetLastVersion(sta + "A", sta));

            var rows = new SignalVersion().GetCardingSignalVersion(own);
            Assert.Equal(new[] { "220kV:2211:5:220kV城东线2211线路保护动作:220kV2211线路保护动作:是:0", "220kV:2211:2:2211间隔温度越限::否:4",
                                 "220kV:2212::220kV2212线路保护动作:::4", "220kV:2212::220kV2212控制回路断线:::4",
                                 "220kV:2212::2212断路器位置:2212断路器位置::0", "110kV:#1主变中压侧:1:#1主变中压侧过负荷:::4" },
                rows.Select(r => string.Join(":", r[3], r[5], r[7], r[9], r[10], r[15], r[18])));
            // Row 4 is the 2212 breaker position, whose columns 2 and 19 hold 5 and 开关.
            Assert.Equal("5:开关", rows[4][2] + ":" + rows[4][19]);
            // A non-numeric id and an unknown numeric id both give no rows.
            Assert.Empty(new SignalVersion().GetCardingSignalVersion("abc"));
            Assert.Empty(new SignalVersion().GetCardingSignalVersion("999999"));
        }

        [Fact]
        public void ExportStandardSignalRela_writes_the_YX_YC_YK_and_missing_signal_sheets()
        {
            string sta = CardedStation("220kV导出变电站");
            string url = new ExportExcel().ExportStandardSignalRela(sta);
            Assert.Matches("^/GetFile.aspx\\?arg=attachment;&name=" + HttpUtility.UrlEncode("监控信息表梳理结果.xls") + "&path=StandardSignalRela_[0-9a-f]{32}$", url);
            // Six is the length of "&path=", and the path lacks the .xls extension, which is added
            // back.
            string file = url.Substring(url.IndexOf("&path=") + 6) + ".xls";
            // another station's export, made before this one is downloaded, has a file of its own
            Assert.NotEqual(url, new ExportExcel().ExportStandardSignalRela(Station("220kV另一导出变电站")));
            // Sheets come back in order: YX, YC, YK, then the missing-signal sheet.
            var sheets = Read(file);
            // YX by point, unnumbered rows last; the transformer side takes the station's middle voltage
            Assert.Equal(new[] { "1:110kV:#1主变中压侧:1:#1主变中压侧过负荷:::未匹配标准，多余可保留",
                                 "2:220kV:2211:2:2211间隔温度越限::否:未匹配标准，多余可保留",
                                 "3:220kV:2211:5:220kV城东线2211线路保护动作:220kV2211线路保护动作:是:匹配标准，一致",
                                 "4:220kV:2212::220kV2212线路保护动作:::未匹配标准，多余可保留", "5:220kV:2212::220kV2212控制回路断线:::未匹配标准，多余可保留",
                                 "6:220kV:2212::2212断路器位置:2212断路器位置::匹配标准，一致" },
                sheets[0].Select(r => r.Split('|')).Select(c => string.Join(":", c[0], c[1], c[3], c[5], c[7], c[8], c[12], c[16])));
            Assert.Equal(new[] { "1|220kV|线路间隔|2212|断路器|2212断路器电流||||220kV.2212/2212断路器电流||" }, sheets[1]);
            Assert.Equal(new[] { "1|220kV|线路间隔|2212|2212断路器遥控|2212|||" }, sheets[2]);
            Assert.Equal(new[] { "1|220kV|线路间隔|2211|断路器|2211断路器位置||变位", "2|220kV|线路间隔|2211||220kV2211控制回路断线||异常" }, sheets[3]);
        }

        [Fact]
        public void Versiondownload_writes_a_saved_version_and_GetFile_sends_only_workbooks_of_ExportExcel()
        {
            string sta = CardedStation("220kV版本导出变电站");
            string ver = SignalVersion.SaveSignalContent(sta, "", "", "1", sta + "I", "", "");
            // Unlike ExportStandardSignalRela, this URL carries a full path under the base
            // directory, with the extension.
            string url = new ExportExcel().Versiondownload(ver, "城东变.xls");
            Assert.Matches("^/conn/ashx/GetFile.ashx\\?arg=attachment;&name=" + HttpUtility.UrlEncode("城东变.xls") + "&path=" +
                System.Text.RegularExpressions.Regex.Escape(AppDomain.CurrentDomain.BaseDirectory) + "/ExportExcel/CardingVersion_[0-9a-f]{32}.xls$", url);
            string file = Path.GetFileName(url);
            // a download of another version, made before this one is fetched, writes a file of its own
            string other = new ExportExcel().Versiondownload("999999", "空.xls");
            Assert.NotEqual(file, Path.GetFileName(other));
            Assert.Equal(new[] { "BH|1|220kV|线路间隔|2211||5||220kV城东线2211线路保护动作|220kV2211线路保护动作||事故|是|||0|||||",
                                 "|6|110kV|主变中压侧|#1主变中压侧||1||#1主变中压侧过负荷|||||||4|||||" },
                Read(file)[0].Where((r, i) => i == 0 || i == 5));

            // Everything after '?' is sent as the query with the tester sign-in, so the real
            // download is served as an Excel file.
            HttpContext ctx = Web.Request("tester", url.Substring(url.IndexOf('?') + 1));
            new GetFile().ProcessRequest(ctx);
            Assert.Equal(200 + ":application/vnd.ms-excel", ctx.Response.StatusCode + ":" + ctx.Response.ContentType);
            // A real file outside ExportExcel is answered with 404.
            ctx = Web.Request("tester", "path=" + HttpUtility.UrlEncode(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql/SignalData.xml")));
            new GetFile().ProcessRequest(ctx);
            Assert.Equal(404, ctx.Response.StatusCode);
            // Without a sign-in the request is refused with 403, even for a file that exists.
            ctx = Web.Request(null, "path=" + Path.GetFileNameWithoutExtension(file));
            new GetFile().ProcessRequest(ctx);
            Assert.Equal(403, ctx.Response.StatusCode);

            Assert.All(Read(Path.GetFileName(other))[0], r => Assert.Equal("", r.Replace("|", "")));
        }
    }
}
