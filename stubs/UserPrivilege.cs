// Plain stand-in for the maker's privilege service (namespace UserPrivilege), which is not rebuilt: privilege bits
// and super users read from the users tables.
using DBAdapte;

namespace UserPrivilege
{
    public class UserCtrlClass
    {
        readonly DBAdapter db;

        public UserCtrlClass(DBAdapter db) { this.db = db; }

        /// <summary>The stored value of the user's bit, 0 when it has none.</summary>
        public int GetBitIDPrivilege(int userNum, string bitID)
        {
            return DBHelper.GetIntFromDB(db.GetSingleValue(db.GetSQL("SELECT privvalue FROM sys_userpriv WHERE usernum = {0} AND bitid = '{1}'", userNum, bitID)), 0);
        }

        public bool CheckSuper(string userID)
        {
            return db.IsHasData(db.GetSQL("SELECT 1 FROM sys_user WHERE userid = '{0}' AND issuper = 1", userID));
        }
    }
}
