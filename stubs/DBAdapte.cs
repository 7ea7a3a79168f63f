// Stand-in for the maker's data-access framework (namespace DBAdapte), which cannot be had: connections by name
// from Web.config, SQL templates with {n} arguments, transactions and the audit log, over Npgsql on PostgreSQL.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using Npgsql;

namespace DBAdapte
{
    public class DBManager
    {
        readonly Dictionary<string, DBAdapter> adapters = new Dictionary<string, DBAdapter>();

        /// <summary>The adapter of a connection string in Web.config; no name or "" is ConnMain.</summary>
        public DBAdapter GetDBAdapter(string name = "")
        {
            if (string.IsNullOrEmpty(name)) name = "ConnMain";
            DBAdapter db;
            if (!adapters.TryGetValue(name, out db))
            {
                ConnectionStringSettings cs = FreeGrid.ConfigHelper.ConnectionStrings[name];
                if (cs == null) throw new ConfigurationErrorsException("No connection string " + name);
                adapters[name] = db = new DBAdapter(cs.ConnectionString);
            }
            return db;
        }
    }

    /// <summary>One connection string. Autocommits; with NeedAutoTransaction its commands share one transaction
    /// until CommitTransaction or RollbackTransaction.</summary>
    public class DBAdapter
    {
        readonly string connectionString;
        NpgsqlConnection conn;
        NpgsqlTransaction tran;

        public DBAdapter(string connectionString) { this.connectionString = connectionString; }

        public bool NeedAutoTransaction { get; set; }

        public string GetSQL(string sql, params object[] args) { return DBHelper.Format(this, sql, args); }

        T Run<T>(string sql, Func<NpgsqlCommand, T> f)
        {
            if (tran == null && NeedAutoTransaction)
            {
                conn = Open();
                tran = conn.BeginTransaction();
            }
            if (tran != null)
                using (var cmd = new NpgsqlCommand(sql, conn, tran)) return f(cmd);
            using (var c = Open())
            using (var cmd = new NpgsqlCommand(sql, c)) return f(cmd);
        }

        NpgsqlConnection Open()
        {
            var c = new NpgsqlConnection(connectionString);
            c.Open();
            return c;
        }

        public int ExecuteCommand(string sql) { return Run(sql, cmd => cmd.ExecuteNonQuery()); }

        public int ExecuteCommand(string sql, params object[] args) { return ExecuteCommand(GetSQL(sql, args)); }

        /// <summary>Runs the statements, n of them per round trip.</summary>
        public void ExecuteHugeCommands(List<string> sqls, int n)
        {
            for (int i = 0; i < sqls.Count; i += n)
                ExecuteCommand(string.Join(";\n", sqls.GetRange(i, Math.Min(n, sqls.Count - i))));
        }

        /// <summary>The value of the statement's RETURNING column.</summary>
        public object ExecuteInsertCommandGetID(string sql) { return GetSingleValue(sql); }

        public object GetSingleValue(string sql) { return Run(sql, cmd => cmd.ExecuteScalar()); }

        public bool IsHasData(string sql) { return Run(sql, cmd => { using (var r = cmd.ExecuteReader()) return r.Read(); }); }

        /// <summary>The rows are read whole, so other commands may run while the caller reads them.</summary>
        public IDataReader ExecuteReader(string sql) { return ExecuteDataSet(sql).Tables[0].CreateDataReader(); }

        public IDataReader ExecuteReader(string sql, params object[] args) { return ExecuteReader(GetSQL(sql, args)); }

        public DataSet ExecuteDataSet(string sql)
        {
            return Run(sql, cmd =>
            {
                var ds = new DataSet();
                var t = new DataTable();
                using (var r = cmd.ExecuteReader()) t.Load(r);
                ds.Tables.Add(t);
                return ds;
            });
        }

        public void CommitTransaction() { EndTransaction(true); }

        public void RollbackTransaction() { EndTransaction(false); }

        void EndTransaction(bool commit)
        {
            if (tran == null) return;
            if (commit) tran.Commit(); else tran.Rollback();
            tran.Dispose();
            conn.Dispose();
            tran = null;
            conn = null;
        }

        public void AddAuditLog(AuditLog log)
        {
            Run("INSERT INTO sys_auditlog(logtype, content) VALUES (@t, @c)", cmd =>
            {
                cmd.Parameters.AddWithValue("t", log.LogType);
                cmd.Parameters.AddWithValue("c", log.Content ?? "");
                return cmd.ExecuteNonQuery();
            });
        }
    }

    public static class DBHelper
    {
        /// <summary>Puts argument n where {n} stands: text with its single quotes doubled, numbers invariant, a
        /// DateTime as yyyy-MM-dd HH:mm:ss, null as nothing.</summary>
        public static string Format(DBAdapter db, string sql, params object[] args)
        {
            if (args == null) args = new object[] { null };
            return Regex.Replace(sql, @"\{(\d+)\}", m =>
            {
                int i = int.Parse(m.Groups[1].Value);
                if (i >= args.Length) throw new FormatException("No argument " + i + " for " + sql);
                object o = args[i];
                if (o == null || o is DBNull) return "";
                if (o is DateTime) return ((DateTime)o).ToString("yyyy-MM-dd HH:mm:ss");
                if (o is IFormattable) return ((IFormattable)o).ToString(null, CultureInfo.InvariantCulture);
                return o.ToString().Replace("'", "''");
            });
        }

        public static int GetIntFromDB(object o, int def)
        {
            int n;
            return o == null || o is DBNull || !int.TryParse(o.ToString(), out n) ? def : n;
        }
    }

    public class AuditLog
    {
        public string LogType { get; private set; }
        public string Content { get; private set; }

        public static AuditLog NewBusiness(string type, string content)
        {
            return new AuditLog { LogType = type, Content = content };
        }
    }
}
