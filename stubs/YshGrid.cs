// Stand-in for the maker's grid framework's global entry class YshGrid, which cannot be had: the database manager
// of the current request (or thread), process-wide caches, and the user, privilege and department services.
using System;
using System.Collections.Generic;
using System.Web;
using DBAdapte;

public static class YshGrid
{
    [ThreadStatic] static DBManager threadManager;
    static readonly Dictionary<Type, object> caches = new Dictionary<Type, object>();

    static YshGrid() { FreeGrid.ConfigHelper.Load(); }

    /// <summary>One manager per request, or per thread outside a request.</summary>
    public static DBManager GetCurrDBManager()
    {
        HttpContext ctx = HttpContext.Current;
        if (ctx == null) return threadManager ?? (threadManager = new DBManager());
        var m = ctx.Items["YshGrid.DBManager"] as DBManager;
        if (m == null) ctx.Items["YshGrid.DBManager"] = m = new DBManager();
        return m;
    }

    /// <summary>One shared instance of T for the process.</summary>
    public static T GetCache<T>() where T : new()
    {
        lock (caches)
        {
            object o;
            if (!caches.TryGetValue(typeof(T), out o)) caches[typeof(T)] = o = new T();
            return (T)o;
        }
    }

    /// <summary>The database of users and workflows.</summary>
    public static DBAdapter GetUserDB() { return GetCurrDBManager().GetDBAdapter("ConnMain"); }

    public static UserPrivilege.UserCtrlClass GetUserPrivilege() { return new UserPrivilege.UserCtrlClass(GetUserDB()); }

    public static Linger.Device.DeviceParamOperate GetDeviceParamOperate()
    {
        return new Linger.Device.DeviceParamOperate(GetCurrDBManager().GetDBAdapter("DeviceParam"));
    }
}
