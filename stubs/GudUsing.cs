// Stand-in for the maker's GudUsing library, which cannot be had: a reversible text scheme of its own for the
// stored rules, the log file in the app folder, and small helpers for readers and arrays.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace GudUsing
{
    /// <summary>Encrypt and Decrypt are inverses: UTF-8 bytes mixed with a running key, then Base64.</summary>
    public static class Encryption
    {
        const string Key = "renvoZa-signal-rule";

        static byte[] Mix(byte[] b, bool forward)
        {
            byte prev = 0x5A;
            var o = new byte[b.Length];
            for (int i = 0; i < b.Length; i++)
            {
                o[i] = (byte)(b[i] ^ Key[i % Key.Length] ^ prev);
                prev = forward ? o[i] : b[i];
            }
            return o;
        }

        public static string Encrypt(string s) { return Convert.ToBase64String(Mix(Encoding.UTF8.GetBytes(s), true)); }

        public static string Decrypt(string s) { return Encoding.UTF8.GetString(Mix(Convert.FromBase64String(s), false)); }
    }

    /// <summary>Appends lines to Log.txt in the app folder.</summary>
    public static class Log
    {
        public static void Add(string text)
        {
            lock (typeof(Log))
                File.AppendAllText(Path.Combine(Linger.Common.AppPath.Root, "Log.txt"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + text + Environment.NewLine);
        }
    }

    public static class ExceptHelper
    {
        public static void Log(Exception ex) { GudUsing.Log.Add(ex.ToString()); }

        public static void LogMsg(Exception ex) { GudUsing.Log.Add(ex.Message); }
    }

    public static class ReaderHelper
    {
        /// <summary>Column 0 to column 1 of every row.</summary>
        public static Dictionary<K, V> ReadDictionary<K, V>(IDataReader dr)
        {
            return ReadDictionary(dr, () => (K)dr[0], () => (V)dr[1]);
        }

        /// <summary>The key and value of every row; a later row with the same key wins.</summary>
        public static Dictionary<K, V> ReadDictionary<K, V>(IDataReader dr, Func<K> key, Func<V> value)
        {
            var d = new Dictionary<K, V>();
            while (dr.Read()) d[key()] = value();
            return d;
        }

        /// <summary>Rows grouped by key: the first row of a key makes its value, every row is added to it.</summary>
        public static Dictionary<K, V> ReadDictionary<K, V>(IDataReader dr, Func<K> key, Func<V> newValue, Action<V> addRow)
        {
            var d = new Dictionary<K, V>();
            while (dr.Read())
            {
                K k = key();
                V v;
                if (!d.TryGetValue(k, out v)) d[k] = v = newValue();
                addRow(v);
            }
            return d;
        }

        public static List<T> ReadList<T>(IDataReader dr, Func<T> row)
        {
            var l = new List<T>();
            while (dr.Read()) l.Add(row());
            return l;
        }
    }

    public static class StringHelper
    {
        public static string LinkArray(string[] items, string separator) { return string.Join(separator, items); }
    }
}
