/*
 * Assigns Yc point numbers to a station's signals and writes them back in one batch of SQL
 * updates. Generate and GenerateCommon follow the same path and differ only in the database they
 * use. Each reads the station's signals with a query taken from the XML helper, sorts them with
 * YcCompare, and then acts on the IfResetPoint setting. With "1" it renumbers every signal from
 * StartYcPoint; with "0" it numbers only signals that have none, continuing past the highest
 * number already in use. No state is kept between calls; each run rereads the configuration and
 * the signal list.
 */
using System;
using System.Collections.Generic;
using Linger.Common;
using DBAdapte;

namespace renvoZa
{
    /// <summary>
    /// 遥测信号点序生成
    /// </summary>
    public class YcPointGenerate : PointGenerate
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strStaId">站点ID</param>
        public YcPointGenerate(string strStaId)
            : base(strStaId)
        {

        }
        /// <summary>
        /// 遥测点序生成
        /// </summary>
        public void Generate()
        {
            // Generate always uses the fixed "ConnMain" adapter, both to format the query and to
            // build and run every update; the station id comes from the inherited staid.
            Linger.Common.XmlHelper xml = Class1.GetXmlObj();
            DBAdapter dbapter = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            string PointYCStationSQL = DBHelper.Format(dbapter, xml.GetNodeValue("GetYaoCeStationSignal"), staid);
            // The order after sorting decides which signal gets which number, so a change to
            // YcCompare changes every number in reset mode and the order of new numbers in append
            // mode.
            List<YcSignal> listYCStation = TableControl.GetSignal<YcSignal>(PointYCStationSQL);//基础列表
            YcCompare compare = new YcCompare(staid, true);//新建比较器
            listYCStation.Sort(compare);//排序
            // StartYcPoint is read through PointGenerate.ToInt with 0 as its fallback value.
            int startYcPoint = PointGenerate.ToInt(CommonOpe.GetConfig("StartYcPoint"), 0);
            List<string> listInsertSQL = new List<string>();
            string strPointTableYCStationSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateSpaceYcYXDH");
            // Only "1" and "0" are acted on; any other value leaves the statement list empty, so
            // nothing is executed.
            string ifResetPoint = CommonOpe.GetConfig("Config", "IfResetPoint");//获取是否重置指配表点号的标志位
            if (ifResetPoint == "1")//重新生成点表
            {
                foreach (YcSignal yc in listYCStation)
                {
                    // Every signal is renumbered whatever its current YcPoint is. Example:
                    // StartYcPoint 100 and three sorted signals give 100, 101 and 102.
                    listInsertSQL.Add(dbapter.GetSQL(strPointTableYCStationSQL, yc.SignalID, startYcPoint));
                    startYcPoint++;
                }
            }
            else if (ifResetPoint == "0")//不覆盖原有点表
            {
                int nYcStart = startYcPoint;
                int nYcFlag = 0;
                // Numbers below the configured start never move the counter, and gaps are not
                // refilled. Example: start 0 with existing points 7 and 3 leaves the counter at 8
                // in either order. A non-numeric YcPoint makes Convert.ToInt32 throw, which ends
                // the run before anything is executed.
                foreach (YcSignal yc in listYCStation)
                {
                    if (yc.YcPoint != "")
                    {
                        if (nYcStart <= System.Convert.ToInt32(yc.YcPoint))
                        {
                            // The counter ends one past the highest existing point. Example:
                            // existing points 0 to 7 give the next new signal 8.
                            nYcStart = System.Convert.ToInt32(yc.YcPoint) + 1;
                            nYcFlag++;
                        }
                    }
                }
                // Only signals with an empty YcPoint get a statement and consume a number;
                // continuing the example, two new signals receive 8 and 9.
                foreach (YcSignal yc in listYCStation)
                {
                    if (yc.YcPoint == "")
                    {
                        if (nYcStart == startYcPoint && nYcFlag == 0)
                        {
                            nYcStart = startYcPoint;
                        }
                        listInsertSQL.Add(dbapter.GetSQL(strPointTableYCStationSQL, yc.SignalID, nYcStart));
                        nYcStart++;
                    }
                }
            }
            // Statements run only after all of them have been built, so an exception during
            // numbering executes none of them.
            if (listInsertSQL.Count > 0)
                dbapter.ExecuteHugeCommands(listInsertSQL, 200); //新的批量sql执行
        }

        /// <summary>
        /// Numbers exactly as Generate does. The adapter is looked up by the DbConnect's string
        /// form, and the same DbConnect is passed to the signal query and to YcCompare, so
        /// numbering follows that database's data.
        /// </summary>
        public void GenerateCommon(DbConnect dbConnect)
        {
            Linger.Common.XmlHelper xml = Class1.GetXmlObj();
            DBAdapter dbapter = YshGrid.GetCurrDBManager().GetDBAdapter(CommonOpe.ToStr(dbConnect, ""));
            string PointYCStationSQL = DBHelper.Format(dbapter, xml.GetNodeValue("GetYaoCeStationSignal"), staid);
            List<YcSignal> listYCStation = TableControl.GetSignal<YcSignal>(dbConnect, PointYCStationSQL);//基础列表
            YcCompare compare = new YcCompare(dbConnect, staid, true);//新建比较器
            listYCStation.Sort(compare);//排序          
            int startYcPoint = PointGenerate.ToInt(CommonOpe.GetConfig("StartYcPoint"), 0);
            List<string> listInsertSQL = new List<string>();
            string strPointTableYCStationSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateSpaceYcYXDH");
            string ifResetPoint = CommonOpe.GetConfig("Config", "IfResetPoint");//获取是否重置指配表点号的标志位   
            if (ifResetPoint == "1")//通用点表指配
            {
                foreach (YcSignal yc in listYCStation)
                {
                    listInsertSQL.Add(dbapter.GetSQL(strPointTableYCStationSQL, yc.SignalID, startYcPoint));
                    startYcPoint++;
                }
            }
            else if (ifResetPoint == "0")//不覆盖原有点表
            {
                int nYcStart = startYcPoint;
                int nYcFlag = 0;
                foreach (YcSignal yc in listYCStation)
                {
                    if (yc.YcPoint != "")
                    {
                        if (nYcStart <= System.Convert.ToInt32(yc.YcPoint))
                        {
                            nYcStart = System.Convert.ToInt32(yc.YcPoint) + 1;
                            nYcFlag++;
                        }
                    }
                }
                foreach (YcSignal yc in listYCStation)
                {
                    if (yc.YcPoint == "")
                    {
                        if (nYcStart == startYcPoint && nYcFlag == 0)
                        {
                            nYcStart = startYcPoint;
                        }
                        listInsertSQL.Add(dbapter.GetSQL(strPointTableYCStationSQL, yc.SignalID, nYcStart));
                        nYcStart++;
                    }
                }
            }
            if (listInsertSQL.Count > 0)
                dbapter.ExecuteHugeCommands(listInsertSQL, 200); //新的批量sql执行
        }
    }
}
