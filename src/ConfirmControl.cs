/*
 * Passes a node name and parameters to DbAssist and returns as text either the HasData result or,
 * through CommonOpe.ToStr, the ExecuteSql result.
 */
using GudUsing;

namespace renvoZa
{
    public static class ConfirmControl
    {
        public static string GetConfirmState(string strNode,params object[] strParams)
        {
            return DbAssist.HasData(strNode,strParams).ToString();
        }

        public static string ConfirmIt(string strNode, params object[] strParams)
        {
            return CommonOpe.ToStr(DbAssist.ExecuteSql(strNode, strParams));
        }

    }
}
