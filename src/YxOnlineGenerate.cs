/*
 * Renumbers a station's online status-signal points. Each signal from Class1.GetOnlineYaoXinSig is
 * given its list position, counting from 0, through UpdateDeviceMainYxYXDH keyed by GetObjectID(),
 * and the statements run together through ExecuteHugeCommands; an empty list sends nothing.
 */
using Linger.Common;
using DBAdapte;
using System.Collections.Generic;
using AjaxPro;


namespace renvoZa
{
    //生成在线库遥信点号
    public class YxOnlineGenerate : PointGenerate
    {
        public YxOnlineGenerate(string strStaId) : base(strStaId)
        { }

        public void Generate()
        {
            DBAdapter dbAdpt = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");

            List<YxSignal> lsYxOriginalSignals = Class1.GetOnlineYaoXinSig(staid);
            int nIndex = 0;
            List<string> sqlList = new List<string>();
            string strSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateDeviceMainYxYXDH");
            foreach (YxSignal curYxSignal in lsYxOriginalSignals)
            {
                sqlList.Add(dbAdpt.GetSQL(strSQL, curYxSignal.GetObjectID(), nIndex));
                nIndex++;
            }
            if (sqlList.Count > 0)
                dbAdpt.ExecuteHugeCommands(sqlList, 200);
        }
    }
}
