public partial class Commands_RawDataQuery
{
    protected global::System.Web.UI.WebControls.DropDownList ddlNodeGroup;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnSelect;
    protected global::System.Web.UI.WebControls.TextBox txtNodeIDs;
    protected global::System.Web.UI.WebControls.TextBox txtStartDate;
    protected global::System.Web.UI.WebControls.DropDownList StartTime_DropDownList;
    protected global::System.Web.UI.WebControls.TextBox txtEndDate;
    protected global::System.Web.UI.WebControls.DropDownList EndTime_DropDownList;
    protected global::System.Web.UI.WebControls.Button btnGetRawData;
    protected global::WPT_DisplayMessage objWPT_DisplayMessage;
}
