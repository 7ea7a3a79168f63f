/*
 * Assigns Yk point numbers to a station's entries and writes them back through batched SQL
 * updates. Generate uses the ConnMain adapter and GenerateCommon the adapter named by a DbConnect;
 * otherwise both run the same steps. Each loads the entries with the GetYaoKongStationSignal
 * query, sorts them with YkCompare, and picks a statement by object type: the station statement
 * for "sta" and the bay statement for "space" and "dev". The IfResetPoint setting chooses between
 * renumbering everything from StartYkPoint ("1") and numbering only entries without one ("0"). Any
 * other value writes nothing.
 */
using System;
using System.Collections.Generic;
using Linger.Common;
using DBAdapte;

namespace renvoZa
{
    /// <summary>
    /// 遥控信号点序生成
    /// </summary>
    public class YkPointGenerate : PointGenerate
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strStaId">站点ID</param>
        public YkPointGenerate(string strStaId)
            : base(strStaId)
        {

        }
        /// <summary>
        /// 遥控信号点序生成
        /// </summary>
        public void Generate()
        {
            //1.得到阿xml生成语句
            Linger.Common.XmlHelper xml = Class1.GetXmlObj();
            // Generate always works on the ConnMain adapter, which formats the query, builds each
            // statement and runs the batch.
            DBAdapter dbapter = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            string PointYKStationSQL = DBHelper.Format(dbapter, xml.GetNodeValue("GetYaoKongStationSignal"), staid);
            List<YkSignal> listYKStation = TableControl.GetSignal<YkSignal>(PointYKStationSQL);
            YkCompare compare = new YkCompare(staid, true);
            // Sorting fixes the numbering order: in reset mode the entry at sorted position n,
            // counting from zero, gets StartYkPoint + n.
            listYKStation.Sort(compare);
            int startYkPoint = PointGenerate.ToInt(CommonOpe.GetConfig("StartYkPoint"), 0);      
            //1)站
            List<string> listInsertSQL = new List<string>();
            // Two update templates are loaded once and reused: one takes a station object id, the
            // other a bay or device object id, each with the number to store.
            string strRtuBaseInfoTableStationYkPointSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateStationYkYXDH");//更新IED_INST_CONFIG中的YKID
            string strRtuBaseInfoTableSpaceYkPointSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateSpaceYkYXDH");
            //2)生成点表
            string ifResetPoint = CommonOpe.GetConfig("Config", "IfResetPoint");//获取是否重置指配表点号的标志位   
            // In reset mode every entry consumes a number; "space" and "dev" entries are written
            // with the bay statement.
            if (ifResetPoint == "1")
            {
                foreach (YkSignal yk in listYKStation)
                {
                    // An object type other than the three listed produces no statement, yet the
                    // counter below still advances, so that number is never handed out. Example:
                    // start 0 with types sta, other, dev gives the station 0 and the device 2.
                    switch (yk.GetObjectType())
                    {
                        case "sta":
                            listInsertSQL.Add(dbapter.GetSQL(strRtuBaseInfoTableStationYkPointSQL, yk.GetObjectID(), startYkPoint));
                            break;
                        case "space":
                        case "dev":
                            listInsertSQL.Add(dbapter.GetSQL(strRtuBaseInfoTableSpaceYkPointSQL, yk.GetObjectID(), startYkPoint));
                            break;
                    }
                    startYkPoint++;
                }
            }
            else if (ifResetPoint == "0")
            {
                int nYkStart = startYkPoint;
                int nYkFlag = 0;
                // Only "sta" and "dev" entries are scanned, and both raise one shared counter, so
                // new numbers start beyond the highest existing number of either kind. Example:
                // start 0, a station at 2 and a device at 5 leave the counter at 6.
                foreach (YkSignal yk in listYKStation)
                {
                    switch (yk.GetObjectType())
                    {
                        case "sta":
                        case "dev":
                            if (yk.YkPoint != "")
                            {
                                // Existing numbers below the configured start do not move the
                                // counter. A non-numeric YkPoint makes Convert.ToInt32 throw
                                // before any statement is executed.
                                if (nYkStart <= System.Convert.ToInt32(yk.YkPoint))
                                {
                                    nYkStart = System.Convert.ToInt32(yk.YkPoint) + 1;
                                    nYkFlag++;
                                }
                            }
                            break;
                    }          
                }
                // New numbers start one past the highest existing value whenever an existing
                // point was found.
                foreach (YkSignal yk in listYKStation)
                {
                    // In this mode "space" entries are neither scanned nor written; only "sta" and
                    // "dev" entries with an empty YkPoint receive a number, and entries that
                    // already have one keep it.
                    switch (yk.GetObjectType())
                    {
                        case "sta":
                            if (yk.YkPoint == "")
                            {
                                if (nYkStart == startYkPoint && nYkFlag == 0)
                                {
                                    nYkStart = startYkPoint;
                                }
                                listInsertSQL.Add(dbapter.GetSQL(strRtuBaseInfoTableStationYkPointSQL, yk.GetObjectID(), nYkStart));
                                nYkStart++;
                            }
                            break;
                        // Devices use the bay template here, as in reset mode, but draw from the
                        // same counter as stations; continuing the example, a new station and then
                        // a new device get 6 and 7.
                        case "dev":
                            if (yk.YkPoint == "")
                            {
                                if (nYkStart == startYkPoint && nYkFlag == 0)
                                {
                                    nYkStart = startYkPoint;
                                }
                                listInsertSQL.Add(dbapter.GetSQL(strRtuBaseInfoTableSpaceYkPointSQL, yk.GetObjectID(), nYkStart));
                                nYkStart++;
                            }
                            break;
                    }
                }
            }
            // Nothing runs until the whole list is built, so a failure while numbering writes none
            // of the updates.
            if (listInsertSQL.Count > 0)
                dbapter.ExecuteHugeCommands(listInsertSQL, 200); //新的批量sql执行
        }
        /// <summary>
        /// 通用货币化工程用点表生成规则
        /// </summary>
        public void GenerateCommon(DbConnect dbConnect)
        {
            // Mirrors Generate step for step. The adapter is found from the DbConnect's string
            // form, and the same DbConnect is handed to the signal query and to YkCompare.
            Linger.Common.XmlHelper xml = Class1.GetXmlObj();
            DBAdapter dbapter = YshGrid.GetCurrDBManager().GetDBAdapter(CommonOpe.ToStr(dbConnect, ""));
            string PointYKStationSQL = DBHelper.Format(dbapter, xml.GetNodeValue("GetYaoKongStationSignal"), staid);
            List<YkSignal> listYKStation = TableControl.GetSignal<YkSignal>(dbConnect,PointYKStationSQL);
            YkCompare compare = new YkCompare(staid, true, dbConnect);
            listYKStation.Sort(compare);
            int startYkPoint = PointGenerate.ToInt(CommonOpe.GetConfig("StartYkPoint"), 0);
            //1)站
            List<string> listInsertSQL = new List<string>();
            string strRtuBaseInfoTableStationYkPointSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateStationYkYXDH");//更新IED_INST_CONFIG中的YKID
            string strRtuBaseInfoTableSpaceYkPointSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateSpaceYkYXDH");
            //2)生成点表
            string ifResetPoint = CommonOpe.GetConfig("Config", "IfResetPoint");//获取是否重置指配表点号的标志位   
            // Existing YkPoint values are ignored here; every entry is written with a fresh number
            // in sorted order, whatever number it had before.
            if (ifResetPoint == "1")
            {
                foreach (YkSignal yk in listYKStation)
                {
                    switch (yk.GetObjectType())
                    {
                        case "sta":
                            listInsertSQL.Add(dbapter.GetSQL(strRtuBaseInfoTableStationYkPointSQL, yk.GetObjectID(), startYkPoint));
                            break;
                        case "space":
                        case "dev":
                            listInsertSQL.Add(dbapter.GetSQL(strRtuBaseInfoTableSpaceYkPointSQL, yk.GetObjectID(), startYkPoint));
                            break;
                    }
                    startYkPoint++;
                }
            }
            else if (ifResetPoint == "0")
            {
                int nYkStart = startYkPoint;
                int nYkFlag = 0;
                // The scan finishes before any assignment, so every new number lands above all
                // existing station and device numbers, not only those sorted earlier.
                foreach (YkSignal yk in listYKStation)
                {
                    switch (yk.GetObjectType())
                    {
                        case "sta":
                        case "dev":
                            if (yk.YkPoint != "")
                            {
                                if (nYkStart <= System.Convert.ToInt32(yk.YkPoint))
                                {
                                    nYkStart = System.Convert.ToInt32(yk.YkPoint) + 1;
                                    nYkFlag++;
                                }
                            }
                            break;
                    }
                }
                // Each new entry takes the current counter and advances it by one, so new numbers
                // are consecutive in sorted order.
                foreach (YkSignal yk in listYKStation)
                {
                    switch (yk.GetObjectType())
                    {
                        case "sta":
                            if (yk.YkPoint == "")
                            {
                                if (nYkStart == startYkPoint && nYkFlag == 0)
                                {
                                    nYkStart = startYkPoint;
                                }
                                listInsertSQL.Add(dbapter.GetSQL(strRtuBaseInfoTableStationYkPointSQL, yk.GetObjectID(), nYkStart));
                                nYkStart++;
                            }
                            break;
                        case "dev":
                            if (yk.YkPoint == "")
                            {
                                if (nYkStart == startYkPoint && nYkFlag == 0)
                                {
                                    nYkStart = startYkPoint;
                                }
                                listInsertSQL.Add(dbapter.GetSQL(strRtuBaseInfoTableSpaceYkPointSQL, yk.GetObjectID(), nYkStart));
                                nYkStart++;
                            }
                            break;
                    }
                }
            }
            // An empty list, such as an unrecognised IfResetPoint or no entry without a number,
            // skips the database call.
            if (listInsertSQL.Count > 0)
                dbapter.ExecuteHugeCommands(listInsertSQL, 200); //新的批量sql执行
        }
    }
}
