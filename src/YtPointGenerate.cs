/*
 * Assigns remote-control point numbers to a station's signals. Both methods read the station's
 * signals, sort them with YtCompare, and build one UpdateSpaceYtYXDH statement per numbered
 * signal, then run the statements together at the end. Generate works on ConnMain and
 * GenerateCommon on the connection it is given. The IfResetPoint setting picks the mode: "1"
 * renumbers every signal from the StartYtPoint value, "0" keeps stored points and numbers only
 * signals without one, and any other value writes nothing.
 */
using System;
using Linger.Common;
using DBAdapte;
using System.Collections.Generic;
using AjaxPro;


namespace renvoZa
{
    public class YtPointGenerate : PointGenerate
    {
        public YtPointGenerate(string strStaId) : base(strStaId)
        { }

        public void Generate()
        {
            XmlHelper xmlHelper = Class1.GetXmlObj();

            DBAdapter dbAdapter = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");

            string sql = DBHelper.Format(dbAdapter, xmlHelper.GetNodeValue("GetYaoTiaoStationSignal"), staid);
            List<YtSignal> OriginalYtSignalList = TableControl.GetSignal<YtSignal>(sql);
            YtCompare comapre = new YtCompare(staid, true);
            OriginalYtSignalList.Sort(comapre);
            // The first number to hand out is read from the StartYtPoint setting, with 0 passed as
            // the default.
            int nIndex = ToInt(CommonOpe.GetConfig("StartYtPoint"), 0);
            List<string> sqlList = new List<string>();
            string strSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateSpaceYtYXDH");
            //1刷新全部点号，0只刷新新增加的点号
            string iffresh = CommonOpe.GetConfig("Config", "IfResetPoint");
            if (iffresh == "1")
            {
                // Numbers follow the sorted order and overwrite whatever was stored; for example,
                // start 1 with three signals gives 1, 2, 3.
                foreach (YtSignal curYtSignal in OriginalYtSignalList)
                {
                    sqlList.Add(dbAdapter.GetSQL(strSQL, curYtSignal.SignalID, nIndex));
                    nIndex++;
                }
            }
            else if (iffresh == "0")
            {
                // After this loop, m is one past the largest stored point. jinru counts how many
                // signals already had a point.
                int m = nIndex;                                             //m为可用点号
                // If every stored point is below the start value, m stays at the start value; for
                // example, start 10 with a stored point of 3 leaves m at 10.
                int jinru = 0;
                foreach (YtSignal curYtSignal in OriginalYtSignalList)
                {
                    if (curYtSignal.YtPoint != "")
                    {
                        // A stored point that is not an integer makes Convert.ToInt32 throw, and
                        // then no statement is run for the station.
                        m = Math.Max(m, Convert.ToInt32(curYtSignal.YtPoint) + 1);
                        jinru++;
                    }
                }
                // New signals get consecutive numbers from m in sorted order. For example, with
                // start 0, stored points 3 and 5 and two new signals, m becomes 6 and the new
                // signals get 6 and 7.
                foreach (YtSignal curYtSignal in OriginalYtSignalList)
                {
                    if (curYtSignal.YtPoint == "")  //如果点号为空，为刚新加的点，给它赋新点
                    {
                        if (m == nIndex && jinru == 0)
                        {
                            m = nIndex;
                        }
                        sqlList.Add(dbAdapter.GetSQL(strSQL, curYtSignal.SignalID, m));
                        m++;

                    }
                }
            }
            // When no signal needed a number, nothing is sent to the database.
            if (sqlList.Count > 0)
                dbAdapter.ExecuteHugeCommands(sqlList, 200);
        }



        public void GenerateCommon(DbConnect dbConnect)
        {
            XmlHelper xmlHelper = Class1.GetXmlObj();

            // The adapter name comes from dbConnect.ToStr(""), and the same connection goes to the
            // signal read and to YtCompare, so reading, sorting and writing all use one database.
            DBAdapter dbAdapter = YshGrid.GetCurrDBManager().GetDBAdapter(dbConnect.ToStr(""));

            string sql = DBHelper.Format(dbAdapter, xmlHelper.GetNodeValue("GetYaoTiaoStationSignal"), staid);
            List<YtSignal> OriginalYtSignalList = TableControl.GetSignal<YtSignal>(dbConnect, sql);
            YtCompare comapre = new YtCompare(dbConnect, staid, true);
            OriginalYtSignalList.Sort(comapre);
            int nIndex = ToInt(CommonOpe.GetConfig("StartYtPoint"), 0);
            List<string> sqlList = new List<string>();
            string strSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateSpaceYtYXDH");
            //1刷新全部点号，0只刷新新增加的点号
            string iffresh = CommonOpe.GetConfig("Config", "IfResetPoint");
            if (iffresh == "1")
            {
                foreach (YtSignal curYtSignal in OriginalYtSignalList)
                {
                    sqlList.Add(dbAdapter.GetSQL(strSQL, curYtSignal.SignalID, nIndex));
                    nIndex++;
                }
            }
            else if (iffresh == "0")
            {
                int m = nIndex;                                             //m为可用点号
                int jinru = 0;
                foreach (YtSignal curYtSignal in OriginalYtSignalList)
                {
                    if (curYtSignal.YtPoint != "")
                    {
                        m = Math.Max(m, Convert.ToInt32(curYtSignal.YtPoint) + 1);
                        jinru++;
                    }
                }
                foreach (YtSignal curYtSignal in OriginalYtSignalList)
                {
                    if (curYtSignal.YtPoint == "")  //如果点号为空，为刚新加的点，给它赋新点
                    {
                        if (m == nIndex && jinru == 0)
                        {
                            m = nIndex;
                        }
                        sqlList.Add(dbAdapter.GetSQL(strSQL, curYtSignal.SignalID, m));
                        m++;

                    }
                }
            }
            if (sqlList.Count > 0)
                dbAdapter.ExecuteHugeCommands(sqlList, 200);
        }


    }
}
