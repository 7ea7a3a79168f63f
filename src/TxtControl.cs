/*
 * Reads and writes whole text files by path. Reading decodes UTF-8 and turns any error into a
 * logged empty string, while writing replaces the file and logs and rethrows any error.
 */
using System;
using System.Web;
using GudUsing;
using FreeGrid;
using System.IO;

namespace renvoZa
{
    static class TxtControl
    {
        /// <summary>
        /// A missing or unreadable file returns "" just as an empty file does, so callers cannot
        /// tell the two apart.
        /// </summary>
        public static string GetTemplate(string strFile)
        {
            try
            {
                StreamReader sr = new StreamReader(strFile, System.Text.Encoding.UTF8);
                string strContent = sr.ReadToEnd();
                sr.Close();
                return strContent;
            }
            catch (Exception ex)
            {
                ExceptHelper.LogMsg(ex);
                return "";
            }
        }

        public static void SaveTxt(string strFile, string strContent)
        {
            try
            {
                // FileMode.Create truncates an existing file. Errors are logged and thrown on, so
                // the caller knows the text was not saved.
                FileStream fs = new FileStream(strFile, FileMode.Create);
                StreamWriter sw = new StreamWriter(fs);
                sw.Write(strContent);
                sw.Close();
            }
            catch (Exception ex)
            {
                ExceptHelper.LogMsg(ex);
                throw;
            }
        }
    }
}
