// Plain stand-in for the sign-in service (namespace YshJWT), which is not rebuilt: the token is a user's login name,
// looked up in the users table; an unknown or empty one is refused. Within a session the same UserInfo comes back,
// so what the login put into its OtherInfo stays with it.
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace YshJWT
{
    public class UserInfo
    {
        public int UserNum { get; set; }
        public string UserID { get; set; }
        public string UserName { get; set; }
        public string DeptID { get; set; }
        public Dictionary<string, string> OtherInfo { get; private set; }

        public UserInfo() { OtherInfo = new Dictionary<string, string>(); }
    }

    public class UserCheckResult
    {
        public bool IsSuccess { get; set; }
        public UserInfo User { get; set; }
    }

    public static class JwtHelper
    {
        public static UserCheckResult CheckUserToken(string token)
        {
            var result = new UserCheckResult();
            if (string.IsNullOrEmpty(token)) return result;
            var session = HttpContext.Current == null ? null : HttpContext.Current.Session;
            string key = "YshJWT.User." + token;
            if (session != null && session[key] != null)
            {
                result.User = (UserInfo)session[key];
                result.IsSuccess = true;
                return result;
            }
            var db = YshGrid.GetUserDB();
            using (IDataReader dr = db.ExecuteReader("SELECT usernum, userid, username, deptid FROM sys_user WHERE userid = '{0}'", token))
            {
                if (!dr.Read()) return result;
                result.User = new UserInfo { UserNum = (int)dr["usernum"], UserID = dr["userid"].ToString(), UserName = dr["username"].ToString(), DeptID = dr["deptid"].ToString() };
                result.IsSuccess = true;
            }
            if (session != null) session[key] = result.User;
            return result;
        }
    }
}
