/*
 * Tests the point-table import of a station. A station is first built through
 * ImportData.HaveStation. The static row arrays then go in either as an .xls workbook written
 * under UploadFiles for ImportExcelFile, or as per-column JavaScriptArray values for
 * UseCellCopyCell. The tests read the resulting bays, devices, signal views and versions back with
 * Db helpers and compare '|'-joined strings. Each import call is preceded by Web.Tester() and
 * followed by Web.End(). The import flag list takes one flag per kind; the third test shows index
 * 0 selects YX and index 1 selects YC.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AjaxPro;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace renvoZa.Tests
{
    /// <summary>Import of a point table into a 220kV station: from a workbook laid out as web/conn/cllfile/ImportData.xls,
    /// and from pasted cells.</summary>
    public class ImportTests
    {
        /// <summary>
        /// YX sheet rows of 18 columns, traced against the asserts below. Column 2 is split into
        /// bay name and number, column 3 is the device type and column 4 a CIM id. Columns 5, 6 and
        /// 7 are the device, end and main signal texts, and column 8 is the point. Column 9 is the
        /// warn level, column 10 the light-plate flag, column 14 the signal type and column 16 the
        /// end point. The 999kV row checks a voltage that matches no bay.
        /// </summary>
        static readonly string[][] YX =
        {
            new[] { "220kV", "线路间隔", "220kV城东线2211", "断路器", "", "2211断路器合位接点", "2211断路器合位", "城东线2211断路器位置", "1", "三级", "是", "", "", "", "变位", "", "101", "" },
            new[] { "220kV", "线路间隔", "220kV城东线2211", "线路保护", "", "", "", "城东线2211线路保护动作", "2", "一级", "否", "", "", "", "事故", "", "", "" },
            new[] { "220kV", "线路间隔", "220kV城西线2212", "断路器", "", "", "", "城西线2212断路器位置", "3", "三级", "", "", "", "", "变位", "", "", "" },
            new[] { "999kV", "线路间隔", "未知间隔", "", "", "", "", "未知电压的信号", "4", "", "", "", "", "", "", "", "", "" },
        };

        /// <summary>Rows whose bays are made as transformer sides and string breakers, or found from the transformer
        /// named in the signal text.</summary>
        static readonly string[][] YxMore =
        {
            new[] { "220kV", "主变高压侧", "#1主变高压侧", "断路器", "", "", "", "1号主变高压侧断路器位置", "6", "", "", "", "", "", "", "", "", "" },
            new[] { "500kV", "边开关", "第一串5011", "断路器", "", "", "", "5011断路器位置", "7", "", "", "", "", "", "", "", "", "" },
            new[] { "", "", "", "断路器", "", "", "", "#1主变高压侧开关弹簧未储能", "8", "", "", "", "", "", "", "", "", "" },
        };
        /// <summary>
        /// YC sheet rows of 12 columns: bay columns as in YX, then signal name (5), unit (6),
        /// overflow flag as 是/否 (7) and point (8).
        /// </summary>
        static readonly string[][] YC =
        {
            new[] { "220kV", "线路间隔", "220kV城东线2211", "断路器", "", "城东线2211电流", "A", "是", "1", "", "", "" },
            new[] { "220kV", "线路间隔", "220kV城西线2212", "断路器", "", "城西线2212电流", "A", "否", "2", "", "", "" },
        };
        /// <summary>
        /// YK sheet rows of 11 columns: end signal text in column 5, main signal in column 6 and
        /// point in column 7.
        /// </summary>
        static readonly string[][] YK =
        {
            new[] { "220kV", "线路间隔", "220kV城东线2211", "断路器", "", "城东线2211断路器遥控", "2211", "1", "", "", "" },
            new[] { "220kV", "线路间隔", "220kV城西线2212", "断路器", "", "城西线2212断路器遥控", "2212", "2", "", "", "" },
        };
        /// <summary>
        /// YT sheet rows of 8 columns, laid out like YK: end signal, main signal, point.
        /// </summary>
        static readonly string[][] YT =
        {
            new[] { "220kV", "线路间隔", "220kV城东线2211", "断路器", "", "城东线2211档位调节", "2211档位", "1" },
            new[] { "220kV", "线路间隔", "220kV城西线2212", "断路器", "", "城西线2212档位调节", "2212档位", "2" },
        };

        /// <summary>
        /// Creates a fresh station and returns its id; the import tests need a station that
        /// HaveStation has set up.
        /// </summary>
        static string Station()
        {
            Web.Tester();
            // Db.Id returns the value of the RETURNING clause, here the new staid.
            string sta = Db.Id("INSERT INTO station(staname, area) VALUES ('220kV城中变电站', '杭州') RETURNING staid");
            new ImportData().HaveStation(sta, "1", "12", "1", "", "", "", "", "", "", "", "", "", "", "2020-06-30");
            return sta;
        }

        /// <summary>A workbook of the template's layout: a header row, then the rows.</summary>
        static string Workbook(params string[][][] sheets)
        {
            // HSSFWorkbook writes the binary .xls format, which matches the .xls file name built
            // below.
            var wb = new HSSFWorkbook();
            foreach (var rows in sheets)
            {
                ISheet sheet = wb.CreateSheet();
                // Row 0 holds only a header cell, so data rows start at row 1 as in the template.
                sheet.CreateRow(0).CreateCell(0).SetCellValue("表头");
                for (int r = 0; r < rows.Length; r++)
                {
                    IRow row = sheet.CreateRow(r + 1);
                    for (int c = 0; c < rows[r].Length; c++)
                        if (rows[r][c] != "") row.CreateCell(c).SetCellValue(rows[r][c]);
                }
            }
            // The file must sit under BaseDirectory/UploadFiles, because ImportExcelFile rejects
            // other paths (second test). Only the bare file name is returned and passed on.
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UploadFiles");
            Directory.CreateDirectory(dir);
            // The "N" format gives 32 hex digits without hyphens, so each call writes a new file
            // and runs do not overwrite one another.
            string name = "点表" + Guid.NewGuid().ToString("N") + ".xls";
            using (FileStream fs = File.Create(Path.Combine(dir, name))) wb.Write(fs);
            return name;
        }

        /// <summary>
        /// Four "1" flags import every kind. The list is static and passed by reference to each
        /// import.
        /// </summary>
        static List<string> All = new List<string> { "1", "1", "1", "1" };

        /// <summary>
        /// Lists the device-level YX rows (signalid starting 'dev') as slash-joined fields, ordered
        /// by point cast to int so that "10" sorts after "9". Callers split the result on '|'.
        /// </summary>
        static string Yx(string sta) => Db.Column("SELECT spacename || '/' || devicetype || '/' || mainsignal || '/' || endsignal || '/' || devicesignal || '/' || yxpoint || '/' || warnlevel || '/' || signaltype FROM v_yx WHERE staid = '{0}' AND signalid LIKE 'dev_%' ORDER BY yxpoint::int", sta);

        [Fact]
        public void ImportExcelFile_puts_each_row_into_its_bay_and_device_and_saves_a_version()
        {
            string sta = Station();
            Assert.Equal("12|1|1|2020-06-30", Db.Single("SELECT vol1 || '|' || line1 || '|' || importstate || '|' || rundate FROM station WHERE staid = '{0}'", sta));
            // HaveStation also gives the station a STATION-kind standard signal.
            Assert.Equal("全站事故总信号", Db.Single("SELECT definition FROM sig_standard WHERE staid = '{0}' AND kind = 'STATION'", sta));

            new ImportData().ImportExcelFile(Workbook(YX.Concat(YxMore).ToArray(), YC, YK, YT), sta, "1", "1.0", "0", "0", "0", All, "1");
            Web.End();

            // Point 8 has no bay columns, yet it lands in #1主变高压侧 because its text names that
            // transformer side. Point 7's bay name is taken whole.
            Assert.Equal("6:#1主变高压侧|7:第一串5011|8:#1主变高压侧", Db.Column("SELECT yxpoint || ':' || spacename FROM v_yx WHERE staid = '{0}' AND yxpoint::int > 4 ORDER BY yxpoint::int", sta));
            // The made bays get parent bays: #1主变高压侧 sits under a new #1主变, and 第一串5011 under a
            // new 第一串. Only the transformer side gets maintransvol 12.
            Assert.Equal("#1主变::20:40:|#1主变高压侧:#1主变:20:42:12|第一串::11:50:|第一串5011:第一串:11:51:",
                Db.Column("SELECT s.spacenum || ':' || coalesce(p.spacenum, '') || ':' || s.volid || ':' || s.stid || ':' || s.maintransvol FROM space s LEFT JOIN space p ON p.spaceid = s.p_id " +
                          "WHERE s.staid = '{0}' AND s.volid NOT IN ('12', '-1') ORDER BY s.spaceid", sta));

            // Row 0 traced: 三级 gives warnlevel 3 and 变位 gives signaltype 3. Row 1's 一级/事故 give
            // 1/1. The unknown-voltage row keeps empty level and type. Take(4) drops the YxMore
            // rows, which sort after point 4.
            Assert.Equal("城东线/断路器/城东线2211断路器位置/2211断路器合位/2211断路器合位接点/1/3/3|" +
                         "城东线/线路保护/城东线2211线路保护动作///2/1/1|城西线/断路器/城西线2212断路器位置///3/3/3|" +
                         "未知间隔//未知电压的信号///4//", string.Join("|", Yx(sta).Split('|').Take(4)));
            // 是 in column 10 is stored as lightplate 1, and column 16 ("101") as endyxpoint.
            Assert.Equal("1|101", Db.Single("SELECT lightplate || '|' || endyxpoint FROM v_yx WHERE staid = '{0}' AND yxpoint = '1'", sta));
            // "220kV城东线2211" is split into spacenum 城东线 and spaceidx 2211 with volid 12. The 999kV
            // row gets a 未知间隔 bay with spaceidx 0, volid -1 and stid -100.
            Assert.Equal("城东线:2211:12:30|城西线:2212:12:30|未知间隔:0:-1:-100", Db.Column("SELECT spacenum || ':' || spaceidx || ':' || volid || ':' || stid FROM space WHERE staid = '{0}' AND stid IN (30, -100) ORDER BY spaceid", sta));
            // The overflow column maps 是 to 1 and 否 to 0.
            Assert.Equal("城东线2211电流:A:1:1|城西线2212电流:A:0:2", Db.Column("SELECT signalname || ':' || unit || ':' || overflow || ':' || ycpoint FROM v_yc WHERE staid = '{0}' ORDER BY sigid", sta));
            Assert.Equal("城东线2211断路器遥控:2211:1:断路器|城西线2212断路器遥控:2212:2:断路器", Db.Column("SELECT endsignal || ':' || mainsignal || ':' || ykpoint || ':' || devicetype FROM v_yk WHERE staid = '{0}' ORDER BY sigid", sta));
            Assert.Equal("城东线2211档位调节:2211档位:1|城西线2212档位调节:2212档位:2", Db.Column("SELECT endsignal || ':' || mainsignal || ':' || ytpoint FROM v_yt WHERE staid = '{0}' ORDER BY sigid", sta));
            // the carding build of the new bays ran: their self-check standard signals
            Assert.Equal("2", Db.Single("SELECT count(*) FROM sig_standard t JOIN space s ON s.spaceid = t.spaceid WHERE s.spacenum = '城东线' AND s.staid = '{0}' AND t.selfcheck = 1", sta));
            // The import saves a version tagged "1.0" and copies the MAIN signals into
            // ver_sig_device; the count 1 shows the row was copied once.
            Assert.Equal("1.0|1", Db.Single("SELECT bigversion || '|' || (SELECT count(*) FROM ver_sig_device v WHERE v.versionid = g.versionid AND v.kind = 'MAIN' AND v.name = '城东线2211断路器位置') FROM sig_version g WHERE staid = '{0}'", sta));
        }

        [Fact]
        public void ImportExcelFile_refuses_a_file_outside_UploadFiles_and_an_empty_station_imports_nothing()
        {
            Web.Tester();
            // A relative path leading out of UploadFiles throws before any station work. The
            // message is checked exactly.
            var ex = Assert.Throws<Exception>(() => new ImportData().ImportExcelFile("../Web.config", "1", "1", "1.0", "0", "0", "0", All, "1"));
            Assert.Equal("上传文件路径不正确！", ex.Message);
            int before = int.Parse(Db.Single("SELECT count(*) FROM sig_device"));
            new ImportData().ImportExcelFile(Workbook(YX, YC, YK, YT), "", "1", "1.0", "0", "0", "0", All, "1");
            Assert.Equal(before, int.Parse(Db.Single("SELECT count(*) FROM sig_device")));
        }

        /// <summary>
        /// Turns rows into columns, the shape the pasted-cell import takes. The result holds count
        /// arrays, one per column, each with one value per row. Short rows are padded with "", so
        /// Columns(YK, 11) on 11-wide rows yields 11 arrays of 2 values.
        /// </summary>
        static JavaScriptArray Columns(string[][] rows, int count)
        {
            var arr = new JavaScriptArray();
            for (int c = 0; c < count; c++)
            {
                var col = new JavaScriptArray();
                foreach (var r in rows) col.Add(c < r.Length ? r[c] : "");
                arr.Add(col);
            }
            return arr;
        }

        /// <summary>The YX columns in the order the import reads them (the Excel path fills in its empty slots).</summary>
        static JavaScriptArray YxColumns(string[][] rows)
        {
            // Builds 21 columns from each 18-column row: the first 11 values, one blank,
            // r[11..13], two blanks, then r[14..17]. So r[14] (the signal type) lands at index 17,
            // and r[16] (the end point) at index 19.
            return Columns(rows.Select(r => r.Take(11).Concat(new[] { "", r[11], r[12], r[13], "", "", r[14], r[15], r[16], r[17] }).ToArray()).ToArray(), 21);
        }

        [Fact]
        public void UseCellCopyCell_imports_pasted_cells_and_keep_bay_and_append_modes_do_what_the_code_says()
        {
            string sta = Station();
            ImportData.UseCellCopyCell(sta, YxColumns(YX.Take(3).ToArray()), Columns(YK, 11), Columns(YC, 12), Columns(YT, 8), "1", "1.0", "0", "0", "0", All, "1");
            Web.End();
            Assert.Equal(3, Yx(sta).Split('|').Length);
            string keep = Db.Single("SELECT sigid FROM v_yx WHERE staid = '{0}' AND yxpoint = '1'", sta);

            // keep bays: point 1 is found again and takes the new text, point 2 is gone, point 5 is new
            Web.Tester();
            // ToArray copies the rows, so the edits below do not change the shared static YX
            // array.
            var second = new[] { YX[0].ToArray(), YX[2].ToArray(), YX[0].ToArray() };
            second[0][7] = "城东线2211断路器位置(新)";
            second[2][7] = "城东线2211断路器新信号"; second[2][8] = "5";
            ImportData.UseCellCopyCell(sta, YxColumns(second), Columns(YK, 11), Columns(YC, 12), Columns(YT, 8), "1", "1.1", "0", "1", "0", new List<string> { "1", "0", "0", "0" }, "1");
            Web.End();
            Assert.Equal("城东线2211断路器位置(新):1|城西线2212断路器位置:3|城东线2211断路器新信号:5",
                Db.Column("SELECT mainsignal || ':' || yxpoint FROM v_yx WHERE staid = '{0}' AND signalid LIKE 'dev_%' ORDER BY yxpoint::int", sta));
            Assert.Equal(keep, Db.Single("SELECT sigid FROM v_yx WHERE staid = '{0}' AND yxpoint = '1'", sta));
            Assert.Equal("2", Db.Single("SELECT count(*) FROM v_yc WHERE staid = '{0}'", sta));

            // append: nothing is deleted, the rows are added; rows with a bay's CIM id go to that bay and share its breaker
            Web.Tester();
            // The bay is inserted straight with CIM id 'CIM-9', so the pasted rows can find it by
            // column 4 alone.
            string cim = Db.Id("INSERT INTO space(spacenum, staid, volid, stid, cimid) VALUES ('母联', '{0}', '12', 31, 'CIM-9') RETURNING spaceid", sta);
            // The bay and device columns are empty apart from the device type and the CIM id.
            var cimRow = new[] { "", "", "", "断路器", "CIM-9", "", "", "母联2012断路器位置", "9", "", "", "", "", "", "", "", "", "" };
            var cimRow2 = new[] { "", "", "", "断路器", "CIM-9", "", "", "母联2012断路器SF6告警", "10", "", "", "", "", "", "", "", "", "" };
            ImportData.UseCellCopyCell(sta, YxColumns(new[] { cimRow, cimRow2 }), Columns(YK, 11), Columns(YC, 12), Columns(YT, 8), "1", "1.2", "0", "0", "1", new List<string> { "1", "0", "0", "0" }, "1");
            Web.End();
            Assert.Equal(cim, Db.Single("SELECT spaceid FROM v_yx WHERE staid = '{0}' AND yxpoint = '9'", sta));
            // Both CIM rows share one breaker device in that bay.
            Assert.Equal("1", Db.Single("SELECT count(*) FROM device WHERE spaceid = '{0}'", cim));
            Db.Exec("DELETE FROM sig_device WHERE staid = '{0}' AND spaceid = '{1}'", sta, cim);
            ImportData.UseCellCopyCell(sta, YxColumns(YX.Skip(1).Take(1).ToArray()), Columns(YK, 11), Columns(YC, 12), Columns(YT, 8), "1", "1.2", "0", "0", "1", new List<string> { "1", "1", "0", "0" }, "1");
            Web.End();
            Assert.Equal(4, int.Parse(Db.Single("SELECT count(*) FROM v_yx WHERE staid = '{0}' AND signalid LIKE 'dev_%'", sta)));
            Assert.Equal("4", Db.Single("SELECT count(*) FROM v_yc WHERE staid = '{0}'", sta));

            // replace one kind, twice: the YC of the station are imported anew, into the bays that are there
            var unknown = new[] { "999kV", "线路间隔", "未知间隔", "断路器", "", "未知间隔电流", "A", "是", "3", "", "", "" };
            foreach (string version in new[] { "1.3", "1.4" })
            {
                Web.Tester();
                ImportData.UseCellCopyCell(sta, YxColumns(YX.Take(1).ToArray()), Columns(YK, 11), Columns(new[] { YC[0], unknown }, 12), Columns(YT, 8), "1", version, "0", "0", "0", new List<string> { "0", "1", "0", "0" }, "1");
                Web.End();
            }
            Assert.Equal("城东线2211电流|未知间隔电流", Db.Column("SELECT signalname FROM v_yc WHERE staid = '{0}' ORDER BY ycpoint::int", sta));
            Assert.Equal("1", Db.Single("SELECT count(*) FROM space WHERE staid = '{0}' AND spacenum = '未知间隔'", sta));
            Assert.Equal(4, int.Parse(Db.Single("SELECT count(*) FROM v_yx WHERE staid = '{0}' AND signalid LIKE 'dev_%'", sta)));
        }
    }
}
