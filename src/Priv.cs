/*
 * Checks whether the current user holds the given privilege bit, writing an audit log entry before
 * each check.
 */
using GudUsing;
using Linger.Device;
using UserPrivilege;

namespace renvoZa
{
    class Priv
    {
        public bool IsPrivilege(string bitID)
        {
            DbAssist.AddAuditLog(AuditLogType.Show, string.Format("【判断用户是否有权限】权限位：{0}", bitID));
            UserCtrlClass up = YshGrid.GetUserPrivilege();
            int nUserID = Class1.GetUserInfo().UserNum;
            return up.GetBitIDPrivilege(nUserID, bitID) == 1;
        }
    }
}
