using System;
using System.IO;
using System.Web;
using System.Web.SessionState;

namespace renvoZa
{
    /// <summary>
    /// 导出文件下载（GetFile.aspx、conn/ashx/GetFile.ashx）：?name=下载文件名&amp;path=文件名或完整路径。
    /// 只发送 ExportExcel 文件夹中的 .xls 工作簿（path 只取文件名），作为附件；登录校验同 ajax.ashx。
    /// </summary>
    public class GetFile : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            HttpResponse response = context.Response;
            string strFile = Path.Combine(context.Server.MapPath("~/ExportExcel/"),
                Path.ChangeExtension(Path.GetFileName(context.Request.QueryString["path"] ?? ""), ".xls"));
            try
            {
                AjaxPage.Login(context);
            }
            catch (UnauthorizedAccessException ex)
            {
                response.StatusCode = 403;
                response.Write(ex.Message);
                return;
            }
            if (!File.Exists(strFile))
            {
                response.StatusCode = 404;
                return;
            }
            string strName = Uri.EscapeDataString(context.Request.QueryString["name"] ?? Path.GetFileName(strFile));
            response.ContentType = "application/vnd.ms-excel";
            response.AddHeader("Content-Disposition", "attachment; filename=" + strName + "; filename*=UTF-8''" + strName);
            response.TransmitFile(strFile);
        }
    }
}
