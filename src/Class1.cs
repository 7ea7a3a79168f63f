/*
 * Collects static helpers for the signal pages. They cover SQL lookup held in XML files, online
 * YaoXin and YaoCe signals for a station, flow completion checks, a name-similarity score, two
 * cached code and description maps, an upload saver, and the current user taken from a JWT cookie.
 * The only shared state is the four static dictionaries, which InitIfAdd and InitSignalType fill
 * from the database. GetIfAdd and GetIfAddID read their maps without loading them, so InitIfAdd
 * must run before either is called. GetSignalTypeID builds its map on first use.
 */
using Linger.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using DBAdapte;
using FlowServer;
using YshJWT;
using System.Web;

namespace renvoZa
{
    public class Class1
    {
        #region 常量
        public const string INSERTSIGNALXML = "InsertSignalSql.xml";
        public const string SIGNALEXPLAIN = "SignalExplain.xml";

        #endregion

        #region 信号管理XML文件读取

        public static Linger.Common.XmlHelper GetXmlObj()
        {
            // The parameterless overload always reads SignalData.xml. The other overload passes
            // any file name straight to DbAssist.GetXmlObj.
            return DbAssist.GetXmlObj("SignalData.xml");
        }

        public static Linger.Common.XmlHelper GetXmlObj(string strXmlFile)
        {
            return DbAssist.GetXmlObj(strXmlFile);
        }

        #endregion

        #region 在线监测信号


        public static List<YxSignal> GetOnlineYaoXinSig(string strSta)
        {
            // Writes an audit entry first. It then formats the GetYaoXinOnlineSignal SQL with the
            // station id through the ConnMain adapter, reads the rows as YxSignal, and returns
            // what ComparerControl.ComparerYx makes of them for that station.
            DbAssist.AddAuditLog(AuditLogType.Show, string.Format("【获取遥信在线监测信号】变电站id：{0}", strSta));
            Linger.Common.XmlHelper xml = renvoZa.Class1.GetXmlObj();
            DBAdapter connMain = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            string sql = DBHelper.Format(connMain, xml.GetNodeValue("GetYaoXinOnlineSignal"), strSta);
            List<YxSignal> OnlineYxSig = renvoZa.TableControl.GetSignal<YxSignal>(sql);
            return renvoZa.ComparerControl.ComparerYx(strSta, OnlineYxSig);
        }

        public static List<YcSignal> GetOnlineYaoCeSig(string strSta)
        {
            // Follows the same steps as GetOnlineYaoXinSig, using the YaoCe query, YcSignal rows
            // and ComparerYc.
            DbAssist.AddAuditLog(AuditLogType.Show, string.Format("【获取遥测在线监测信号】变电站id：{0}", strSta));
            Linger.Common.XmlHelper xml = renvoZa.Class1.GetXmlObj();
            DBAdapter connMain = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            string sql = DBHelper.Format(connMain, xml.GetNodeValue("GetYaoCeOnlineSignal"), strSta);
            List<YcSignal> OnlineYcSig = renvoZa.TableControl.GetSignal<YcSignal>(sql);
            return renvoZa.ComparerControl.ComparerYc(strSta, OnlineYcSig);
        }

        #endregion


        /// <summary>
        /// 判断流程是否完结
        /// </summary> 
        /// <param name="strFlow">流程Id</param>
        /// <param name="strItem">流程名称</param>
        public static bool IsItemFinish(string strFlow,string strItem)
        { 
            // The flow server is built on the user database but is given ConnMain as its chart
            // database. Its IsItemFinish takes the item first and the flow id second, the reverse
            // of this method's parameters.
            FlowServer.FlowServer flowser = new FlowServer.FlowServer(YshGrid.GetUserDB()); 
            DBAdapter connMain = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");
            flowser.SetChartDB(connMain);
            return flowser.IsItemFinish(strItem, strFlow);
            
        }

        //--------------------------开始--------------------------------------
        //编辑的时候需要   2014-2-26
        //--------------------------开始--------------------------------------

        /// <summary>
        /// 获取两个字符串的相似度
        /// </summary>
        public static string GetSimilar(string strFirst, string strSecond)
        {
            //	情况1:返回100%

            //	a:剔除词库中的院部名称

            //	“变电站” 等词

            if (strFirst == strSecond)
            {
                // Identical strings, including two empty ones, score 100% before any database call
                // is made.
                return "100%";
            }
            // Strings that the GetSimilar query lists for strFirst also count as identical to it.
            List<string> similarStrings = DbAssist.GetDataEx(DbConnect.ConnMain, "SpaceEditSql.xml", "GetSimilar", new object[] { strFirst });
            if (similarStrings.Any(str=>str==strSecond))
            {
                return "100%";
            }  

            // The weights are 7 for shared characters, 1 for what is left of strSecond and 2 for
            // what is left of strFirst. Unmatched characters in strFirst therefore lower the score
            // more.
            decimal d1 = new decimal(7);
            decimal d2 = 1;
            decimal d3 = new decimal(2);
                       
            char[] chars_first = strFirst.ToCharArray();
            char[] chars_second = strSecond.ToCharArray(); 
            // Intersect yields distinct characters, so a repeated character counts once. For "aa"
            // against "a", iCommon is 1, iFRemind 1 and iSRemind 0, so the score is 7/(7+0+2)*100
            // = 77.8, shown as "78%".
            int iCommon =chars_first.Intersect(chars_second).Count();//两个字符串的字符交集
            int iFRemind = chars_first.Length - iCommon;//strFirst减去交集后剩余长度
            int iSRemind = chars_second.Length - iCommon;//strSecond减交集后剩余长度 
            // Another trace: "abc" against "abd" gives 14/(14+1+2)*100 = 82.35, shown as "82%".
            // With no shared character the score is 0%. The divisor can be zero only when both
            // strings are empty, and the equality check has already returned in that case.
            string returnValue = ((d1 * iCommon) / (d1 * iCommon + d2 * iSRemind + d3 * iFRemind) * 100).ToString("F0") + "%";//做转换，防止以百分比的方式呈现成小数形式
            return returnValue;

        }

        //--------------------------结束--------------------------------------
        //编辑的时候需要   2014-2-26  
        //--------------------------结束--------------------------------------

        #region PSX200中的效验

        private static Dictionary<string, string> dicIfAdd = null;
        private static Dictionary<string, string> dicIfAddID = null;
        private static Dictionary<string, string> dicSignalType = null;
        private static Dictionary<string, string> dicSignalTypeID = null;

        public static void InitIfAdd()
        {
            // Each row is a pair: dicIfAdd maps column 0 to column 1 and dicIfAddID maps the
            // reverse. Dictionary.Add throws when a column repeats a value, column 0 for the first
            // map and column 1 for the second.
            List<List<string>> lstvalue = DbAssist.GetDataList("GetIfAdd");
            // Each dictionary is filled before it is published, so a concurrent request never sees
            // a partly filled one.
            if (dicIfAdd == null)
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                lstvalue.ForEach(arr => dic.Add(arr[0], arr[1]));
                dicIfAdd = dic;
            }
            if (dicIfAddID == null)
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                lstvalue.ForEach(arr => dic.Add(arr[1], arr[0]));
                dicIfAddID = dic;
            }
        }

        /// <summary>
        /// 获取是否取反维修描述
        /// </summary>
        public static string GetIfAdd(string str)
        {
            // InitIfAdd must have run first. An unknown key gives an empty string.
            if (dicIfAdd.ContainsKey(str))
            {
                return dicIfAdd[str];
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取是否取反维修描述
        /// </summary>
        public static string GetIfAddID(string strDesc)
        {
            // The reverse of GetIfAdd, reading dicIfAddID, and it also needs InitIfAdd to have run
            // first.
            if (dicIfAddID.ContainsKey(strDesc))
            {
                return dicIfAddID[strDesc];
            }
            return string.Empty;
        }

        public static Dictionary<string, string> InitSignalType()
        {
            // A dictionary that an earlier call built is kept and not refreshed from these rows.
            // The returned dicSignalType may therefore be the earlier one.
            List<List<string>> lstvalue = DbAssist.GetDataList("GetSignalType");
            // Each dictionary is filled before it is published, so a concurrent request never sees
            // a partly filled one.
            if (dicSignalType == null)
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                lstvalue.ForEach(arr => dic.Add(arr[0], arr[1]));
                dicSignalType = dic;
            }
            if (dicSignalTypeID == null)
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                lstvalue.ForEach(arr => dic.Add(arr[1], arr[0]));
                dicSignalTypeID = dic;
            }
            return dicSignalType;
        }

        public static string GetSignalTypeID(string strDesc)
        {
            // Builds both signal-type maps on first use, then returns the code for a description,
            // or an empty string if the description is not there.
            if (dicSignalTypeID == null)
            {
                InitSignalType();
            }
            return dicSignalTypeID.ContainsKey(strDesc) ? dicSignalTypeID[strDesc] : string.Empty;
        }
        #endregion

        #region 文件操作

        public string SaveFile(Stream fileStream, string strName)
        {
            string strFileName;
            // Keeps only the part before the first dot and the last dot-separated part. For
            // example "a.b.xls" becomes "a_" plus a 14-digit timestamp and a random number from
            // 100 to 998, then ".xls". The extension keeps its original case; only the check
            // lowercases it.
            string[] arr = strName.Split('.');
            // Only workbooks are kept: a file that the server would run (.aspx, .ashx ...) is refused.
            if (!new[] { "xls", "xlsx" }.Contains(arr[arr.Length - 1].ToLower())) throw new Exception("上传文件类型不正确！");
            strFileName = arr[0] + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + new Random().Next(100, 999) + "." + arr[arr.Length - 1];
            // Files are written under UploadFiles in the application base directory, and only the
            // generated name is returned.
            string strFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UploadFiles/" + strFileName);
            // The buffer is sized from the stream's Length.
            byte[] bt = new byte[fileStream.Length];
            // A stream may give fewer bytes per Read than asked, so it is read until full or ended.
            int nRead = 0, n;
            while (nRead < bt.Length && (n = fileStream.Read(bt, nRead, bt.Length - nRead)) > 0) nRead += n;
            File.WriteAllBytes(strFilePath, bt);
            return strFileName;
        }
 
        #endregion
        /// <summary>
        /// 获取当前用户信息
        /// </summary>
        /// <returns></returns>
        public static UserInfo GetUserInfo()
        {

            // A missing ysh_jwt cookie passes a null token to CheckUserToken. Any failed check
            // makes the method return null instead of a user.
            HttpCookie cookie = System.Web.HttpContext.Current.Request.Cookies["ysh_jwt"];
            string token = cookie == null ? null : cookie.Value;
            UserCheckResult result = YshJWT.JwtHelper.CheckUserToken(token);

            if (!result.IsSuccess)
                return null;

                  

            return result.User;
        }


    }
}
