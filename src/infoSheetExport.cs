/*
 * Builds column-ordered string tables for signal sheet export. Each Get method fetches rows
 * through DbAssist, SpaceEdit or a database adapter, rewrites some cells, and returns one inner
 * list per output column, where entry k of every column belongs to row k. Rows whose name matches
 * one of four listed names take voltage text from a three-entry list: the first two names use
 * entry 0, the third entry 1 and the fourth entry 2. CardingExportArray does the row-to-column
 * transpose for two of the methods; the others build their columns directly.
 */
using System;
using System.Collections.Generic;



using DBAdapte;


// 信号表打印
namespace renvoZa
{
    // Carding

    class infoSheetExport
    {
        // 导出Carding
        public static List<List<string>> CardingExportArray(List<List<string>> lstSig, int iLength, bool bHasIndex)
        {
            // Creates iLength + 1 empty column lists, so iLength is the highest column index
            // copied and every input row needs at least that many cells. Example: rows [a,b,c] and
            // [d,e,f] with iLength 2 and no index give columns [a,d], [b,e], [c,f].
            List<List<string>> lst1 = new List<List<string>>();

            for (var i = 0; i <= iLength; i++)
                lst1.Add(new List<string>());

            if (bHasIndex)
            {
                for (int i=0; i < lstSig.Count; i++)
                {
                    // Index mode puts the 1-based position in column 0, so copying starts at j = 1
                    // and each row's own first cell is dropped.
                    lst1[0].Add((i + 1).ToString());

                    for (int j = 1; j < lst1.Count; j++)
                    {
                        lst1[j].Add(lstSig[i][j]);
                    }
                }
            }
            else
            {
                for (var i = 0; i < lstSig.Count; i++)
                {
                    for (int j = 0; j < lst1.Count; j++)
                    {
                        lst1[j].Add(lstSig[i][j]);
                    }
                }
            }

            return lst1;
        }


        // 根据版本从数据库取值
        public static List<List<string>> GetCardingSignalVersion(string strVersionID)
        {
            // volLst supplies voltage text for the listed rows below and is read at positions 0 to
            // 2, so it needs three entries whenever such rows appear.
            var volLst = DbAssist.GetDataEx("SignalVersionSql.xml", "GetstaVolByVer", strVersionID);

            DBManager dbMng = YshGrid.GetCurrDBManager();
            var dbAdpt = dbMng.GetDBAdapter("ConnMain");
   
            string sqlstr = DbAssist.GetXmlObj("SignalVersionSql.xml").GetSqlString("GetCardingSignalVersion");
            // Single quotes in the version ID are doubled before it goes into the SQL text; a null
            // ID is formatted as empty text.
            sqlstr = string.Format(sqlstr, strVersionID == null ? null : strVersionID.Replace("'", "''"));
            var suggestDic = SpaceEdit.GetSuggest();

            List<List<string>> lstTemp = new List<List<string>>();
            int index = 1;
            using (var dr = dbAdpt.ExecuteReader(sqlstr))
            {
                while (dr.Read())
                {
                    List<string> lstTemp1 = new List<string>();
                    for (int i = 0; i < 21; i++)
                    {
                        lstTemp1.Add(string.Empty);
                    }
                    // The four listed names take voltage from volLst, the first two from entry 0;
                    // any other row keeps its own volvalue column.
                    if (dr["stname"].ToString()== "主变本体" || dr["stname"].ToString() == "主变高压侧")
                    {
                        lstTemp1[2] = volLst[0];
                    }
                    else if (dr["stname"].ToString() == "主变中压侧")
                    {
                        lstTemp1[2] = volLst[1];
                    }
                    else if (dr["stname"].ToString() == "主变低压侧")
                    {
                        lstTemp1[2] = volLst[2];
                    }
                    else
                    {
                        lstTemp1[2] = dr["volvalue"].ToString();
                    }
                   
                    lstTemp1[0] = dr["model"].ToString();
                    // Column 1 is a running row number starting at 1, so no extra index column is
                    // needed later.
                    lstTemp1[1] = index.ToString();
                    lstTemp1[3] = dr["stname"].ToString();
                    lstTemp1[4] = dr["spacenum"].ToString();
                    lstTemp1[5] = dr["enddianhao"].ToString();
                    lstTemp1[6] = dr["maindianhao"].ToString();
                    lstTemp1[7] = dr["maindianhao2"].ToString();
                    lstTemp1[8] = dr["signalmain"].ToString();
                    lstTemp1[9] = dr["standsignalinfo"].ToString();
                    lstTemp1[10] = dr["stanwarnlevel"].ToString();
                    lstTemp1[11] = dr["stansignaltype"].ToString();
                    // "1" and "0" become the yes and no words; any other value, including an empty
                    // one, becomes empty.
                    lstTemp1[12] = dr["guang"].ToString() == "1" ? "是" : (dr["guang"].ToString() == "0" ? "否" : "");
                    lstTemp1[13] = dr["guangidx"].ToString();
                    lstTemp1[14] = dr["delayTime"].ToString();
                    lstTemp1[15] = dr["suggestid"].ToString();
                    lstTemp1[16] = dr["extendarea"].ToString();
                    lstTemp1[17] = dr["devicenumlabel"].ToString();
                    lstTemp1[18] = dr["remotecontrol"].ToString();
                    lstTemp1[19] = dr["polar"].ToString();
                    lstTemp1[20] = dr["remark"].ToString();
                    lstTemp.Add(lstTemp1);
                    index++;
                }
            }
            // iLength 20 keeps all 21 cells as columns, with no index added because column 1
            // already numbers the rows.
            return CardingExportArray(lstTemp, 20, false);
        }

        // 查找缺的信号
        public static List<List<string>> GetCardingMissSignal(string strStaID, List<string> lstVol)
        {
            // Rows are changed in place: column 2 holds the name tested below, and column 1
            // receives lstVol text when it matches; other rows keep their queried voltage.
            List<List<string>> missSig = DbAssist.GetDataListEx("SpaceEditSql.xml", "GetCardingMissSignalSelfCheck", strStaID);

            for (int i = 0; i < missSig.Count; i++)
            {
                if (missSig[i][2] == "主变本体" || missSig[i][2] == "主变高压侧")
                {
                    missSig[i][1] = lstVol[0];
                }
                else if (missSig[i][2] == "主变中压侧")
                {
                    missSig[i][1] = lstVol[1];
                }
                else if (missSig[i][2] == "主变低压侧")
                {
                    missSig[i][1] = lstVol[2];
                }
            }

            // iLength 7 with an index yields eight columns: column 0 is the 1-based row number
            // replacing each row's first cell, and columns 1 to 7 come from the row.
            return CardingExportArray(missSig, 7, true);
        }





        // 取遥信
        public static List<List<string>> GetYxCradingResult(string strStaID, List<string> lstVol)
        {
            // Each row from SpaceEdit needs at least 23 cells, since columns 1 to 22 are read and
            // column 5 drives the sort.
            List<List<string>> lstResult = SpaceEdit.GetSpaceSignalRela(strStaID);
            List<List<string>> lstTemp1 = new List<List<string>>();

            var suggestDic = SpaceEdit.GetSuggest();

            for (int i =0; i < 23; i++)
            {
                lstTemp1.Add(new List<string>());
            }

            // 排序用
            List<string> tempLst = new List<string>();
            // Bubble sort on column 5 as an integer, ascending; a non-empty value that is not a
            // whole number makes int.Parse throw. Example: column 5 values "3", "", "1" become
            // "1", "3", "" after two passes.
            for (int i = 0; i < lstResult.Count - 1; i++)
            {
                for (int j = 0; j < lstResult.Count - i - 1; j++)
                {
                    // An empty left item is swapped with a numbered right one, and an empty right
                    // item is never swapped, so the empty items sink to the end.
                    if (lstResult[j + 1][5] != "")
                    {
                        if (lstResult[j][5] == "")
                        {
                            tempLst = lstResult[j + 1];
                            lstResult[j + 1] = lstResult[j];
                            lstResult[j] = tempLst;
                        }
                        else if (int.Parse(lstResult[j][5]) > int.Parse(lstResult[j+1][5]))
                        {
                            tempLst = lstResult[j + 1];
                            lstResult[j + 1] = lstResult[j];
                            lstResult[j] = tempLst;
                        }
                    }
                     
                }
            }
               

            for (int i = 0; i < lstResult.Count; i ++)
            {
                // Output column 0 is the 1-based position after sorting, not a value taken from
                // the row.
                lstTemp1[0].Add((i+1).ToString());
                for (int j = 1; j < 23; j ++)
                {
                    string stTemp = lstResult[i][2];
                    string stTemp1 = lstResult[i][j];
                    if (j == 12 || j == 15)
                    {
                        // Columns 12 and 15 are flags: "0" and "1" become the no and yes words,
                        // and anything else becomes empty.
                        stTemp1 = stTemp1 =="0" ? "否" : (stTemp1 == "1" ? "是" : "");
                    }
                    if (j == 16 && stTemp1 != "")
                    {
                        // Column 16 holds a suggestion key that is replaced by its text from
                        // SpaceEdit.GetSuggest, or by empty text when the key is unknown; an empty
                        // key stays empty.
                        stTemp1 = suggestDic.ContainsKey(stTemp1) ? suggestDic[stTemp1] : "";
                    }
                    // Column 1 keeps the row's voltage unless the column 2 name is one of the four
                    // listed, which take lstVol entries 0, 0, 1 and 2.
                    if (j == 1)
                    {
                        if (stTemp == "主变本体" || stTemp == "主变高压侧")
                        {
                            stTemp1 = lstVol[0];
                        }
                        else if (stTemp == "主变中压侧")
                        {
                            stTemp1 = lstVol[1];
                        }
                        else if (stTemp == "主变低压侧")
                        {
                            stTemp1 = lstVol[2];
                        }
                    }
                    lstTemp1[j].Add(stTemp1);
                }
            }
            return lstTemp1;
        }

        // 取遥测
        public static List<List<string>> GetYcCradingResult(string strStaID)
        {
            List<List<string>> lstTemp1 = new List<List<string>>();
        
            // Rows are copied unchanged except cell 0, which is replaced by the 1-based position;
            // each row needs at least 12 cells.
            List<List<string>> lstResult = DbAssist.GetDataListEx("SpaceEditSql.xml", "GetYaoceSpaceSigExport", strStaID);

            for (int i = 0; i < 12; i++)
            {
                lstTemp1.Add(new List<string>());
            }

      

            for (int i = 0; i < lstResult.Count; i++)
            {
                lstTemp1[0].Add((i + 1).ToString());
                for (int j = 1; j < 12; j++)
                {
                    string stTemp = lstResult[i][j];
   
                    lstTemp1[j].Add(stTemp);
                }
            }
            return lstTemp1;
        }

        // 取遥控
        public static List<List<string>> GetYkCradingResult(string strStaID, List<string> lstVol)
        {
            List<List<string>> lstTemp1 = new List<List<string>>();

            // Output columns come from fixed row positions: the name from cell 13, voltage from
            // cell 9 unless the name is one of the four listed, then cells 8, 2, 3 and 7 into
            // columns 3 to 6, so rows need at least 14 cells.
            List<List<string>> lstResult = DbAssist.GetDataListEx("SignalData.xml", "GetYaoKongStationSignal", strStaID);

            for (int i = 0; i < 9; i++)
            {
                lstTemp1.Add(new List<string>());
            }
     
            for (int i = 0; i < lstResult.Count; i++)
            {
                lstTemp1[0].Add((i + 1).ToString());
                if (lstResult[i][13] == "主变本体" || lstResult[i][13] == "主变高压侧")
                {
                    lstTemp1[1].Add(lstVol[0]);
                }
                else if (lstResult[i][13] == "主变中压侧")
                {
                    lstTemp1[1].Add(lstVol[1]);
                }
                else if (lstResult[i][13] == "主变低压侧")
                {
                    lstTemp1[1].Add(lstVol[2]);
                }
                else
                {
                    lstTemp1[1].Add(lstResult[i][9]);
                }
                lstTemp1[2].Add(lstResult[i][13]);
                lstTemp1[3].Add(lstResult[i][8]); 
                lstTemp1[4].Add(lstResult[i][2]);
                lstTemp1[5].Add(lstResult[i][3]);
                lstTemp1[6].Add(lstResult[i][7]);
            }
            return lstTemp1;
        }

    }

}
