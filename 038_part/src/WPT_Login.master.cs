/*
 * Code-behind for an ASP.NET master page whose only handler, the load handler, is empty, so it
 * adds nothing to the base MasterPage behavior.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class WPT_Login : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
}
