/*
 * Tests login and session set-up against a fixed department tree, the privilege check, and
 * requests routed through AjaxPage. MakeRows fills sys_dept and sys_user from a static
 * initialiser. Web.SignedIn, Web.Request and Web.Ajax build the request contexts the code under
 * test reads.
 */
using System;
using Xunit;

namespace renvoZa.Tests
{
    /// <summary>Departments: a province company (system unit, type 9), a dispatch centre below it (type 1), a team
    /// below that (type 10), and a team straight below the province company.</summary>
    public class LoginTests
    {
        /// <summary>
        /// MakeRows runs as the initialiser of this static field; the null it returns is not used.
        /// </summary>
        static readonly object made = MakeRows();

        static object MakeRows()
        {
            // Columns are id, name, short name, type and parent id. Department 4 sits directly
            // under 1 (type 9), while department 3 reaches 1 only through 2.
            Db.Exec("INSERT INTO sys_dept VALUES (1, '省电力公司', '省公司', '9', NULL), (2, '地区调控中心', '杭州地调', '1', 1), " +
                    "(3, '变电运维班', '运维班', '10', 2), (4, '省检修公司', '检修公司', '10', 1)");
            Db.Exec("INSERT INTO sys_user(userid, username, deptid, issuper) VALUES ('jianxiu', '检修', '4', 0), " +
                    "('yunwei', '运维', '3', 0), ('chaoji', '超级', '3', 1)");
            return null;
        }

        [Fact]
        public void ModifySessionValue_lets_in_a_user_whose_units_reach_the_system_unit()
        {
            var ctx = Web.SignedIn("jianxiu");
            Assert.NotNull(ctx.Session["usernum"]);
            var user = Class1.GetUserInfo();
            // For jianxiu, in department 4, the system unit is found as department 1, its direct
            // parent.
            Assert.Equal("1", user.OtherInfo["systemdeptid"]);
            Assert.Equal("省电力公司", user.OtherInfo["systemdeptname"]);
            Assert.Equal("1", user.OtherInfo["deptid"]);
        }

        [Fact]
        public void ModifySessionValue_refuses_a_user_outside_the_system_unit_unless_super()
        {
            var ctx = Web.Request("yunwei");
            var ex = Assert.Throws<UnauthorizedAccessException>(() => AjaxPage.Login(ctx));
            Assert.Equal("对不起，你没有权限登录此系统！", ex.Message);
            // A refused login leaves nothing in the session.
            Assert.Null(ctx.Session["usernum"]);
            Assert.NotNull(Web.SignedIn("chaoji").Session["usernum"]);
        }

        [Fact]
        public void Login_refuses_an_unknown_user()
        {
            Assert.Throws<UnauthorizedAccessException>(() => AjaxPage.Login(Web.Request("nobody")));
            Assert.Throws<UnauthorizedAccessException>(() => AjaxPage.Login(Web.Request(null)));
            Assert.Null(Class1.GetUserInfo());   // no token cookie: no user
        }

        [Fact]
        public void AjaxPage_calls_AddStation_Generate_and_GetSignalList_and_answers_an_error_with_500()
        {
            Web.Tester();
            Assert.Equal("200 \"\"", Web.Ajax("type=SpaceEdit&method=AddStation", "[[\"页面站甲\",\"页面站乙\"],\"2\"]"));
            string sta = Db.Single("SELECT staid FROM station WHERE staname = '页面站乙'");
            Db.Exec("INSERT INTO sig_space(kind, staid, spaceid, name, idx) VALUES ('YX', '{0}', 0, '全站事故总信号', 1)", sta);
            // the station id of the constructor picks the station
            Assert.Equal("200 null", Web.Ajax("type=YxPointGenerate&method=Generate", "[]", "[\"" + sta + "\"]"));
            string list = Web.Ajax("type=YxOper&method=GetSignalList&t=YxSignal", "[\"GetAllYXSig\",[\"" + sta + "\"]]");
            Assert.StartsWith("200 [{", list);
            Assert.Contains("\"MainSignal\":\"全站事故总信号\"", list);
            Assert.Contains("\"YxPoint\":\"0\"", list);
            // An unknown SQL node name comes back as status 500 with the exception message.
            Assert.Equal("500 No SQL node NoNode", Web.Ajax("type=YxOper&method=GetSignalList&t=YxSignal", "[\"NoNode\",[]]"));
        }

        [Fact]
        public void IsPrivilege_grants_only_a_stored_one()
        {
            Web.SignedIn("jianxiu");
            string user = Db.Single("SELECT usernum FROM sys_user WHERE userid = 'jianxiu'");
            Db.Exec("INSERT INTO sys_userpriv VALUES ('{0}', 'p1', 1), ('{0}', 'p2', 2)", user);
            var priv = new Priv();
            // Only a stored row with value 1 grants the privilege; value 2 and a missing row both
            // give false.
            Assert.True(priv.IsPrivilege("p1"));
            Assert.False(priv.IsPrivilege("p2"));
            Assert.False(priv.IsPrivilege("p3"));
        }
    }
}
