/*
 * Renumbers a station's online telemetry points. Each signal from Class1.GetOnlineYaoCeSig gets
 * its position in that list, counting from 0, through the UpdateOnlineYcPoint statement, and all
 * statements run together through ExecuteHugeCommands, so the numbers follow the order the list is
 * returned in.
 */
using Linger.Common;
using DBAdapte;
using System.Collections.Generic;
using AjaxPro;


namespace renvoZa
{
    //生成在线库遥测点号
    public class YcOnlineGenerate : PointGenerate
    {
        public YcOnlineGenerate(string strStaId) : base(strStaId)
        { }

        public void Generate()
        {
            DBAdapter dbAdpt = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");

            List<YcSignal> lsYcOriginalSignals = Class1.GetOnlineYaoCeSig(staid);

            int nIndex = 0;
            List<string> sqlList = new List<string>();
            string strSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateOnlineYcPoint");
            foreach (YcSignal curYcSignal in lsYcOriginalSignals)
            {
                sqlList.Add(dbAdpt.GetSQL(strSQL, curYcSignal.SignalID, nIndex));
                nIndex++;
            }
            if (sqlList.Count > 0)
                dbAdpt.ExecuteHugeCommands(sqlList, 200);

        }
    }
}
