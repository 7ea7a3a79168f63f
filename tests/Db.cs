using System.Collections.Generic;
using DBAdapte;

// The tests share one database and System.Web's request state, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace renvoZa.Tests
{
    /// <summary>Rows that a test makes for itself, through the same adapter the jobs use.</summary>
    static class Db
    {
        /// <summary>An adapter of its own, outside any job's transaction.</summary>
        public static readonly DBAdapter Main = new DBManager().GetDBAdapter("ConnMain");

        public static int Exec(string sql, params object[] args) { return Main.ExecuteCommand(Main.GetSQL(sql, args)); }

        public static string Id(string sql, params object[] args) { return Main.ExecuteInsertCommandGetID(Main.GetSQL(sql, args)).ToString(); }

        public static string Single(string sql, params object[] args) { return (Main.GetSingleValue(Main.GetSQL(sql, args)) ?? "").ToString(); }

        /// <summary>Column 0 of each row, joined by "|".</summary>
        public static string Column(string sql, params object[] args) { return Single("SELECT string_agg(c::text, '|') FROM (" + sql + ") q(c)", args); }

        /// <summary>A new station with the given name and the given number of bays.</summary>
        public static string Station(string name, int bays = 0)
        {
            string id = Id("INSERT INTO station(staname) VALUES ('{0}') RETURNING staid", name);
            for (int i = 1; i <= bays; i++) Exec("INSERT INTO space(staid, spacenum) VALUES ('{0}', '{1}')", id, "bay" + i);
            return id;
        }
    }
}
