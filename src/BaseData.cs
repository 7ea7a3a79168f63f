/*
 * Maps codes to names and back for several kinds of base data, and loads each kind from the
 * database only when it is first asked for. GetId and GetName call LoadData the first time a kind
 * is requested. LoadData takes its SQL from GetDataSql and keeps one code-to-name dictionary per
 * kind in data. GetId falls back to GetDefaultId when no name matches.
 */
using Linger.Common;
using System;
using System.Collections.Generic;
using System.Data;
namespace renvoZa
{
    public class BaseData
    {
        public const string xml = "BaseDataSql.xml";

        //用于存储所有代码和名称
        Dictionary<DataEnum, Dictionary<string, string>> data = new Dictionary<DataEnum, Dictionary<string, string>>();

        //电压等级ID
        public string DefaultVoltage { get; set; }

        string strDefSpaceType = "";
        public string DefaultSpaceType
        {
            get { return strDefSpaceType; }
            set { strDefSpaceType = value; }
        }

        string strDefDeviceType = "";
        public string DefaultDeviceType
        {
            get { return strDefDeviceType; }
            set { strDefDeviceType = value; }
        }

        /// <summary>
        /// Both defaults come from configuration keys. DefaultVoltage is not set here and stays
        /// null until a caller assigns it.
        /// </summary>
        public BaseData()
        {
            DefaultSpaceType=CommonOpe.GetConfig("DefaultImportSpaceType");
            DefaultDeviceType = CommonOpe.GetConfig("DefaultDeviceType");
        }

        //获取所有的数据
        public string GetDataSql(DataEnum eType)
        {
            // Every query comes from the SQL file named by xml. Any DataEnum value without its own
            // case falls to the AllSpaceWeizhiDevType query.
            switch (eType)
            {
                case DataEnum.Voltage:  return Class1.GetXmlObj(xml).GetSqlString("GetVoltage");
                case DataEnum.SpaceType:return Class1.GetXmlObj(xml).GetSqlString("AllSpaceType");
                case DataEnum.DeviceType:return Class1.GetXmlObj(xml).GetSqlString("AllDeviceType");
                case DataEnum.SignalType:return Class1.GetXmlObj(xml).GetSqlString("AllSignalType");
                case DataEnum.WarnLevel: return Class1.GetXmlObj(xml).GetSqlString("AllWarnLevel");
                default: return Class1.GetXmlObj(xml).GetSqlString("AllSpaceWeizhiDevType");
            }
        }

        //默认ID
        public string GetDefaultId(DataEnum eType, string v)
        {
            // GetId uses this when no name matches. For WarnLevel the given name is returned as
            // the id, and kinds without a case return an empty string.
            switch (eType)
            {
                case DataEnum.Voltage: return DefaultVoltage;
                case DataEnum.SpaceType: return DefaultSpaceType;
                case DataEnum.DeviceType: return DefaultDeviceType;
                case DataEnum.WarnLevel: return v;
                default: return string.Empty;
            }
        }

        public void LoadData(DataEnum eType)
        {
            string sql = GetDataSql(eType);
            // An empty query still stores an empty dictionary for the kind. GetId and GetName then
            // find the kind present and do not call LoadData again.
            if (string.IsNullOrEmpty(sql))
            {
                data[eType] = new Dictionary<string, string>();
                return;
            }

            // Uses the adapter named by an empty string. Each row gives column 0 as the key, the
            // code, and column 1 as the value, the name, both read from the reader's current row
            // as text.
            DBAdapte.DBAdapter adapter = YshGrid.GetCurrDBManager().GetDBAdapter(string.Empty);
            using (IDataReader reader = adapter.ExecuteReader(sql, new object[0]))
            {
                data[eType] = GudUsing.ReaderHelper.ReadDictionary<string, string>(reader, 
                    () => reader[0].ToString(), 
                    () => reader[1].ToString());
            }
        }

        public string GetId(DataEnum eType, string name)
        {
            if (!data.ContainsKey(eType)) LoadData(eType);

            var dict = data[eType];
            // Looks the name up in reverse by scanning the values one by one, and returns the key
            // of the first pair whose value equals name.
            foreach (var kv in dict) if (kv.Value == name) return kv.Key;

            return GetDefaultId(eType, name);
        }

        public string GetName(DataEnum eType, string id)
        {
            // An id that is not in the loaded dictionary gives an empty string instead of
            // throwing.
            if (!data.ContainsKey(eType)) LoadData(eType);

            var dict = data[eType];
            if (dict.ContainsKey(id)) return dict[id];
            return String.Empty;
        }

        public bool IsSpaceWeizhi(string dtname)
        {
            // Decides by the 位置 suffix of the text alone, with no lookup.
            return dtname.EndsWith("位置");
        }

    }
}
