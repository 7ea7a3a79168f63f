// Stand-in for the maker's Excel fill and import library (namespace GudUsing.Fill), which cannot be had, over NPOI.
// A template cell that holds "{key}" marks where the column named key starts: the importer reads a workbook's
// cells from that place downwards, the filler writes values there.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace GudUsing.Fill
{
    /// <summary>An array of the page's script: a list with a length.</summary>
    public class JsObject<T> : List<T>
    {
        public int length { get { return Count; } }
    }

    static class Marks
    {
        static readonly Regex Mark = new Regex(@"^\{(\w+)\}$");

        /// <summary>The cells of a sheet that hold a key, by key.</summary>
        public static Dictionary<string, ICell> Find(ISheet sheet)
        {
            var d = new Dictionary<string, ICell>();
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null) continue;
                foreach (ICell c in row.Cells)
                {
                    Match m = c.CellType == CellType.String ? Mark.Match(c.StringCellValue.Trim()) : Match.Empty;
                    if (m.Success) d[m.Groups[1].Value] = c;
                }
            }
            return d;
        }
    }

    public class ExcelImporter
    {
        /// <summary>For each key of the template, the text of the data workbook's cells in the same sheet and column,
        /// from the key's row to the sheet's last row.</summary>
        public Dictionary<string, JsObject<string>> Import(HSSFWorkbook template, HSSFWorkbook data)
        {
            var result = new Dictionary<string, JsObject<string>>();
            var formatter = new DataFormatter();
            for (int s = 0; s < template.NumberOfSheets && s < data.NumberOfSheets; s++)
            {
                ISheet sheet = data.GetSheetAt(s);
                foreach (var kv in Marks.Find(template.GetSheetAt(s)))
                {
                    var values = new JsObject<string>();
                    for (int r = kv.Value.RowIndex; r <= sheet.LastRowNum; r++)
                    {
                        IRow row = sheet.GetRow(r);
                        ICell c = row == null ? null : row.GetCell(kv.Value.ColumnIndex);
                        values.Add(c == null ? "" : formatter.FormatCellValue(c).Trim());
                    }
                    result[kv.Key] = values;
                }
            }
            return result;
        }
    }

    public abstract class ExcelFiller
    {
        protected ExcelFiller(IWorkbook workbook) { Workbook = workbook; Sheet = workbook.GetSheetAt(0); }

        public IWorkbook Workbook { get; private set; }
        public ISheet Sheet { get; private set; }

        public void setCurSheet(int index) { Sheet = Workbook.GetSheetAt(index); }
    }

    public class SimpleExcelFiller : ExcelFiller
    {
        public SimpleExcelFiller(HSSFWorkbook workbook) : base(workbook) { }
    }

    /// <summary>Columns of values by key, written into the filler's current sheet.</summary>
    public class Content
    {
        readonly Dictionary<string, List<string>> columns = new Dictionary<string, List<string>>();

        public void Add(string key, List<string> values) { columns[key] = values; }

        /// <summary>Writes each column down from its key's cell, in the key cell's style.</summary>
        public void fillCell(ExcelFiller filler, object rowStyle, bool createRows)
        {
            foreach (var kv in Marks.Find(filler.Sheet))
            {
                List<string> values;
                if (!columns.TryGetValue(kv.Key, out values)) continue;
                ICellStyle style = kv.Value.CellStyle;
                kv.Value.SetCellValue("");
                for (int i = 0; i < values.Count; i++)
                {
                    IRow row = filler.Sheet.GetRow(kv.Value.RowIndex + i);
                    if (row == null)
                    {
                        if (!createRows) break;
                        row = filler.Sheet.CreateRow(kv.Value.RowIndex + i);
                    }
                    ICell c = row.GetCell(kv.Value.ColumnIndex) ?? row.CreateCell(kv.Value.ColumnIndex);
                    c.CellStyle = style;
                    c.SetCellValue(values[i]);
                }
            }
        }
    }
}
