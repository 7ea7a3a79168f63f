// Plain stand-in for the workflow engine (namespace FlowServer), which is not rebuilt: it answers from a table of
// flow items.
using System.Collections.Generic;
using System.Data;
using DBAdapte;

namespace FlowServer
{
    public class ItemFlowNode
    {
        public string NodeID { get; set; }
        public bool Finished { get; set; }
    }

    public class FlowServer
    {
        DBAdapter db;

        public FlowServer(DBAdapter userDB) { db = userDB; }

        public void SetChartDB(DBAdapter chartDB) { db = chartDB; }

        public bool IsItemFinish(string item, string flow)
        {
            return db.IsHasData(db.GetSQL("SELECT 1 FROM sys_flowitem WHERE flowid = '{0}' AND itemid = '{1}' AND finished = 1", flow, item));
        }

        /// <summary>The unfinished items of a flow, each with its nodes.</summary>
        public Dictionary<string, List<ItemFlowNode>> GetItemsInFlow(string flow)
        {
            var d = new Dictionary<string, List<ItemFlowNode>>();
            using (IDataReader dr = db.ExecuteReader("SELECT itemid, nodeid FROM sys_flowitem WHERE flowid = '{0}' AND finished = 0", flow))
                while (dr.Read())
                {
                    string item = dr["itemid"].ToString();
                    if (!d.ContainsKey(item)) d[item] = new List<ItemFlowNode>();
                    d[item].Add(new ItemFlowNode { NodeID = dr["nodeid"].ToString() });
                }
            return d;
        }
    }
}
