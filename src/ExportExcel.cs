/*
 * Fills XLS templates kept under conn/excelfile with rows from infoSheetExport and saves each
 * result as a new GUID-named file under ExportExcel. ExportStandardSignalRela fills four sheets of
 * the standard-signal template and returns a GetFile.aspx link that carries only the export name.
 * Versiondownload fills one sheet of the version template and returns a GetFile.ashx link that
 * carries the full server path. Both go through FillCell, which pairs each column name with the
 * data list at the same position.
 */
namespace renvoZa
{
    using GudUsing.Fill;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Web;

    internal partial class ExportExcel
    {
        public string ExportStandardSignalRela(string strStaID)
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string path = baseDirectory + "/conn/excelfile/";
            // Each export writes a file of its own, so exports that run at once do not overwrite each other.
            string strExportName = "StandardSignalRela_" + Guid.NewGuid().ToString("N");
            string strRelativeFile = "/ExportExcel/" + strExportName + ".xls";
            string strExportFile = baseDirectory + strRelativeFile;
            string tableid = "StandardSignalRela.xls";

            // The template is only read; the workbook is changed in memory and written to a new
            // file, so the template itself is left unchanged.
            using (FileStream fileWorkBook = File.OpenRead(path + tableid))
            {
                HSSFWorkbook workbook = new HSSFWorkbook(fileWorkBook);
                SimpleExcelFiller filler = new SimpleExcelFiller(workbook);
                //---------------------------------------------------------Tab1-----------------------------------------------------------//
                // Sheet1 - Tab1（遥信表梳理结果）
                List<string> lsVol = DbAssist.GetData("GetStaVolBySta", strStaID);
                // FillCell pairs names and data by position, so these 23 names need at least 23
                // column lists from GetYxCradingResult.
                List<string> lsYxCol = new List<string> {
                    "col0", "col1", "col2", "col3", "col4", "col5", "col5_1", "col6", "col7", "col8",
                    "col9", "col10","col11", "col12","col13", "col14", "col15", "col16", "col17", "col18",
                    "col19", "col20", "col21"
                };
                FillCell(filler,0, infoSheetExport.GetYxCradingResult(strStaID, lsVol), lsYxCol);

                // Sheet2 - Tab1（遥测表梳理结果）
                List<string> lsYcCol = new List<string> {
                    "col0", "col1", "col2", "col3", "col4", "col5", "col6", "col7", "col8", "col9","col10","col11"
                };
                // Sheet index 1 is filled with 12 columns; the yk and missing-signal sheets that
                // follow use 9 and 8.
                FillCell(filler,1, infoSheetExport.GetYcCradingResult(strStaID), lsYcCol);

                //----------------------------------------------------------Tab2----------------------------------------------------------//
                // Sheet3 - Tab2（遥控表梳理结果）
                List<string> lsYkCol = new List<string> {
                    "col0", "col1", "col2","col3", "col4", "col5", "col6", "col7","col8"
                };
                FillCell(filler,2, infoSheetExport.GetYkCradingResult(strStaID, lsVol), lsYkCol);

                //-----------------------------------------------------------Tab3-----------------------------------------------------------//
                // Sheet4 - Tab3（梳理遗漏的信息）
                List<string> lsMissCol = new List<string> { "index", "voltage", "spacetype", "spacename", "devicetype", "signal", "warnlevel", "signaltype" };
                FillCell(filler,3, infoSheetExport.GetCardingMissSignal(strStaID, lsVol), lsMissCol);

                // The file is created only after all four sheets are filled, while the template
                // stream is still open.
                using (FileStream fileExport = File.Create(strExportFile))
                {
                    workbook.Write(fileExport);
                }
            }
            // Only the GUID-based name, without folder or extension, goes into path; the display
            // name is URL-encoded.
            return ("/GetFile.aspx?arg=attachment;&name=" +
                HttpUtility.UrlEncode("监控信息表梳理结果.xls") +
                "&path=" + strExportName);
        }

        public string Versiondownload(string strVersion,string strFileName)
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string path = baseDirectory + "/conn/excelfile/";
            string strRelativeFile = "/ExportExcel/CardingVersion_" + Guid.NewGuid().ToString("N") + ".xls";
            string strExportFile = baseDirectory + strRelativeFile;
            string tableid = "RunStationVersion.xls";

            using (FileStream fileWorkBook = File.OpenRead(path + tableid))
            {
                HSSFWorkbook workbook = new HSSFWorkbook(fileWorkBook);
                SimpleExcelFiller filler = new SimpleExcelFiller(workbook);
                // 21 names, so GetCardingSignalVersion must supply at least 21 column lists.
                List<string> lsVersionCol = new List<string>
                {
                    "model","Index", "volvalue", "stname",  "spacenum", "enddianhao", "maindianhao", "dianhao2","signalmain",
                    "standsignalinfo", "stanwarnlevel", "stansignaltype","guang" ,"guangidx" ,"delayTime" ,"Suggest" ,"falg",
                    "deviceremark" ,"ifyaokong" , "jixing", "Others"

                };
                FillCell(filler,0, infoSheetExport.GetCardingSignalVersion(strVersion), lsVersionCol);

                using (FileStream fileExport = File.Create(strExportFile))
                {
                    workbook.Write(fileExport);
                }
            }
            // The path parameter here is the full server path of the export, added without URL
            // encoding.
            return ("/conn/ashx/GetFile.ashx?arg=attachment;&name=" + 
                HttpUtility.UrlEncode(strFileName) + "&path="
                + strExportFile);
        }

        /// <summary>
        /// Selects the sheet, then adds name i with lsData[i]. Data lists beyond the last name are
        /// ignored, and fewer lists than names make the indexer throw.
        /// </summary>
        private void FillCell(ExcelFiller filler,int iSheet, List<List<string>> lsData, List<string> lsColName)
        {
            Content content = new Content();
            filler.setCurSheet(iSheet);
            for (int i = 0; i < lsColName.Count; i++)
            {
                content.Add(lsColName[i], lsData[i]);
            }
            content.fillCell(filler, null, true);
        }
    }
}
