/*
 * Lists EMS substations not yet in this system for a search key, read from either the EMS database
 * or an FTP directory as the EMSAccess setting chooses. The database path reads EMS voltages and
 * stations through queries in strXmlFile, filters them against stations known to SpaceEdit and
 * maps each voltage to a local voltage id. The FTP path derives station names from the file names
 * in a configured directory listing. In the rows returned, the third column holds a voltage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GudUsing;
using System.Net;
using System.IO;

namespace renvoZa
{
    class EmsData
    {
        /// <summary>
        /// Query file passed to every EMS DbAssist call here; the query path inside it is the EMS
        /// config value plus a query name such as /GetAllStation.
        /// </summary>
        public string strXmlFile = "EMS.xml";
        /// <summary>
        /// Maps column 0 of each GetAllVoltage row to column 1, which the database path uses to
        /// turn an EMS voltage id into a kV value; a repeated column 0 makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<string, string> GetVoltage()
        {
            Dictionary<string, string> dicVoltage = new Dictionary<string, string>();
            var lsVoltage = DbAssist.GetDataListEx(DbConnect.EMS, strXmlFile, CommonOpe.GetConfig("EMS") + "/GetAllVoltage");
            lsVoltage.ForEach(arrVoltage =>
            {
                dicVoltage.Add(arrVoltage[0], arrVoltage[1]);
            }
            );
            return dicVoltage;
        }

        public List<List<string>> GetEmsStation(string strKey)
        {
            DbAssist.AddAuditLog(AuditLogType.Show, "获取EMS变电站");
            string strSource = CommonOpe.GetConfig("EMSAccess");
            // The match is exact and case-sensitive; any other value gives an empty list, though
            // the audit entry above is still written.
            switch (strSource)
            {
                case "Database":
                    return GetEmsStationByDatabase(strKey);
                case "Ftp":
                    return GetEmsStationByFtp(strKey);
            }

            return new List<List<string>>();
        }

        /// <summary>
        /// Drops stations already joined or already present by name, keeps those whose name
        /// contains strKey (all when strKey is empty), and replaces column 2 with the voltage id of
        /// this system.
        /// </summary>
        private List<List<string>> GetEmsStationByDatabase(string strKey)
        {
            List<List<string>> lsStationInfo = new List<List<string>>();
            Dictionary<string, string> dicEmsVoltage = GetVoltage();
            Dictionary<string, string> dicVoltage = new SpaceEdit().GetVoltage();
            List<string> lsJointStation = SpaceEdit.GetAllJointStation();
            List<string> lsAllStationName = SpaceEdit.GetAllStationName();
            var lsEmsStation = DbAssist.GetDataListEx(DbConnect.EMS, strXmlFile, CommonOpe.GetConfig("EMS") + "/GetAllStation");
            lsEmsStation = lsEmsStation.Where(arrEmsStation => !lsJointStation.Contains(arrEmsStation[0]) && !lsAllStationName.Contains(arrEmsStation[1]) && (string.IsNullOrEmpty(strKey) || arrEmsStation[1].Contains(strKey))).ToList();
            // Each row is indexed at 0, 1 and 2, so it needs at least three columns; rows are
            // edited in place and returned, not copied.
            lsEmsStation.ForEach(arrEmsStation =>
            {
                // Column 2, the EMS voltage id, gives its kV value, and that value the voltage id
                // of this system. A miss at either step leaves the voltage as "".
                string strKv = (dicEmsVoltage.ContainsKey(arrEmsStation[2])) ? dicEmsVoltage[arrEmsStation[2]] : "";
                string strVoltageID = (dicVoltage.ContainsKey(strKv)) ? dicVoltage[strKv] : "";
                arrEmsStation[2] = strVoltageID;
                lsStationInfo.Add(arrEmsStation);
            }
            );
            return lsStationInfo;
        }

        /// <summary>
        /// A station name is the text before the first "_point_" in a listed file name, kept once
        /// in first-seen order; for example, StationA_point_1.txt and StationA_point_2.txt give one
        /// row for StationA.
        /// </summary>
        private List<List<string>> GetEmsStationByFtp(string strKey)
        {
            List<string> lsName = new List<string>();
            string[] arrFile = GetFileList();
            foreach (var strFile in arrFile)
            {
                if (!strFile.Contains("_point_")) continue;
                string strName = strFile.Split(new string[] { "_point_" }, StringSplitOptions.None)[0];
                if (lsName.Contains(strName)) continue;
                lsName.Add(strName);
            }
            List<List<string>> lsRet = new List<List<string>>();
            foreach (var strName in lsName)
            {
                if (!string.IsNullOrEmpty(strKey) && !strName.Contains(strKey)) continue;
                List<string> lsInfo = new List<string>();
                // The name fills both of the first two columns, and the voltage column holds the
                // fixed text "500kV" rather than a voltage id.
                lsInfo.Add(strName);
                lsInfo.Add(strName);
                lsInfo.Add("500kV");
                lsRet.Add(lsInfo);
            }
            return lsRet;
        }

        /// <summary>
        /// Returns the names from an FTP ListDirectory request on the configured directory, one for
        /// each line of the response; if any step throws, such as building a malformed URI or
        /// connecting, it logs the error and returns an empty array.
        /// </summary>
        public static string[] GetFileList()
        {
            StringBuilder lsfile = new StringBuilder();
            try
            {
                FtpWebRequest ftp = ConnectFtp("");
                ftp.Method = WebRequestMethods.Ftp.ListDirectory;
                // The response and its stream are closed however the listing ends.
                using (WebResponse response = ftp.GetResponse())
                using (StreamReader stream = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    string str = stream.ReadLine();
                    while (str != null)
                    {
                        lsfile.Append(str);
                        lsfile.Append("\n");
                        str = stream.ReadLine();
                    }
                    // Drops the trailing newline so that Split gives no empty last entry; on an
                    // empty listing LastIndexOf returns -1, so Remove throws and the catch returns
                    // an empty array.
                    lsfile.Remove(lsfile.ToString().LastIndexOf('\n'), 1);
                    return lsfile.ToString().Split('\n');
                }
            }
            catch (Exception ex)
            {
                Log.Add(ex.ToString());
                return new string[0];
            }
        }

        public static FtpWebRequest ConnectFtp(string strFileName)
        {
            string strIp = CommonOpe.GetConfig("FtpIp");
            string strPath = CommonOpe.GetConfig("FtpPath");
            string strUser = CommonOpe.GetConfig("FtpUser");
            string strPwd = CommonOpe.GetConfig("FtpPwd");

            String ftpPath = "ftp://" + strIp + "/" + strPath;
            FtpWebRequest reqFTP;
            reqFTP = (FtpWebRequest)FtpWebRequest.Create(new Uri(ftpPath + (string.IsNullOrEmpty(strFileName) ? "" : ("/" + strFileName))));
            reqFTP.UseBinary = true;
            reqFTP.Credentials = new NetworkCredential(strUser, strPwd);
            return reqFTP;
        }
    }
}
