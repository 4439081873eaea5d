using System;
using System.Web;
using System.Web.UI;

/// <summary>
/// The exports write their file and call Response.End(), whose ThreadAbortException they catch with
/// catch (Exception). Mono does not always raise that abort again at the end of the catch block, and the
/// page then renders after the file. This ends such a response, once its content type is the export's,
/// before the page renders.
/// </summary>
public class ResponseEndModule : IHttpModule
{
    public void Init(HttpApplication application)
    {
        application.PreRequestHandlerExecute += delegate
        {
            Page page = application.Context.Handler as Page;
            if (page != null)
                page.PreRenderComplete += delegate
                {
                    if (page.Response.ContentType == "text/csv")
                        page.Response.End();
                };
        };
    }

    public void Dispose()
    {
    }
}
