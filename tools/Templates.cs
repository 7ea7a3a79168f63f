// Makes the Excel templates of web/conn/ (run by tools/make-templates.sh): a header row, and below it the cells that
// mark where each column's values start ({key}), as the GudUsing.Fill stand-in reads and fills them.
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

/// <summary>
/// Each template has a header row and a marker row, built by Sheet and written by Save.
/// </summary>
static class Templates
{
    /// <summary>
    /// Titles and keys pair by index and the loop runs over keys, so titles must be at least as
    /// long; row 0 gets titles, row 1 the {key} markers.
    /// </summary>
    static void Sheet(HSSFWorkbook wb, string name, string[] titles, string[] keys)
    {
        ISheet sheet = wb.CreateSheet(name);
        IRow head = sheet.CreateRow(0), marks = sheet.CreateRow(1);
        for (int i = 0; i < keys.Length; i++)
        {
            head.CreateCell(i).SetCellValue(titles[i]);
            marks.CreateCell(i).SetCellValue("{" + keys[i] + "}");
            // NPOI widths are in 1/256 of a character, so each column is 14 characters wide.
            sheet.SetColumnWidth(i, 14 * 256);
        }
    }

    static void Save(HSSFWorkbook wb, string path)
    {
        // File.Create overwrites any template already at the path.
        using (FileStream fs = File.Create(path)) wb.Write(fs);
    }

    /// <summary>
    /// Cols(3) gives col0, col1 and col2.
    /// </summary>
    static string[] Cols(int n)
    {
        var c = new string[n];
        for (int i = 0; i < n; i++) c[i] = "col" + i;
        return c;
    }

    static void Main(string[] args)
    {
        // The first argument is the root folder the templates are written under; the subfolders
        // must already exist.
        string root = args[0];
        var wb = new HSSFWorkbook();
        // All four import sheets start with these five place columns.
        string[] place = { "电压等级", "间隔类型", "间隔名称", "设备类型", "CIM间隔ID" };
        Sheet(wb, "遥信", new[] { place[0], place[1], place[2], place[3], place[4], "装置信号", "后台信号", "主信号", "点号", "告警级别",
                "光字牌", "D5000描述", "备注", "问题", "信号类型", "延时", "后台点号", "点号2" },
            new[] { "yx_vol", "yx_spacetype", "yx_spacename", "yx_devicetype", "yx_cimspaceid", "yx_devicesignal", "yx_signalend",
                "yx_signalmain", "yx_num", "yx_warnlevel", "yx_guang", "yx_d5000", "yx_remark", "yx_opinion", "yx_signaltype",
                "yx_delay", "yx_endnum", "yx_num2" });
        Sheet(wb, "遥测", new[] { place[0], place[1], place[2], place[3], place[4], "信号", "单位", "越限", "点号", "D5000描述", "备注", "问题" },
            new[] { "yc_vol", "yc_spacetype", "yc_spacename", "yc_devicetype", "yc_cimspaceid", "yc_signal", "yc_unit", "yc_overflow",
                "yc_num", "yc_d5000", "yc_remark", "yc_opinion" });
        Sheet(wb, "遥控", new[] { place[0], place[1], place[2], place[3], place[4], "厂站遥控", "调控", "点号", "D5000描述", "备注", "问题" },
            new[] { "yk_vol", "yk_spacetype", "yk_spacename", "yk_devicetype", "yk_cimspaceid", "yk_zhan", "yk_dk", "yk_num",
                "yk_d5000", "yk_remark", "yk_opinion" });
        Sheet(wb, "遥调", new[] { place[0], place[1], place[2], place[3], place[4], "厂站遥调", "调控", "点号" },
            new[] { "yt_vol", "yt_spacetype", "yt_spacename", "yt_devicetype", "yt_cimspaceid", "yt_zhan", "yt_dk", "yt_num" });
        Save(wb, Path.Combine(root, "cllfile/ImportData.xls"));

        wb = new HSSFWorkbook();
        // Inserting col5_1 at index 6 makes 23 columns: col0 to col5, col5_1, then col6 to col21.
        var yx = new System.Collections.Generic.List<string>(Cols(22));
        yx.Insert(6, "col5_1");
        Sheet(wb, "遥信", yx.ToArray(), yx.ToArray());
        Sheet(wb, "遥测", Cols(12), Cols(12));
        Sheet(wb, "遥控", Cols(9), Cols(9));
        string[] miss = { "index", "voltage", "spacetype", "spacename", "devicetype", "signal", "warnlevel", "signaltype" };
        Sheet(wb, "梳理遗漏", miss, miss);
        Save(wb, Path.Combine(root, "excelfile/StandardSignalRela.xls"));

        wb = new HSSFWorkbook();
        string[] ver = { "model", "Index", "volvalue", "stname", "spacenum", "enddianhao", "maindianhao", "dianhao2", "signalmain",
            "standsignalinfo", "stanwarnlevel", "stansignaltype", "guang", "guangidx", "delayTime", "Suggest", "falg",
            "deviceremark", "ifyaokong", "jixing", "Others" };
        // The version sheet's 21 keys double as its header titles.
        Sheet(wb, "版本", ver, ver);
        Save(wb, Path.Combine(root, "excelfile/RunStationVersion.xls"));
    }
}
