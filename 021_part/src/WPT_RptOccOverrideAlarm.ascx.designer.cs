public partial class WPT_RptOccOverrideAlarm
{
    protected WPT_DisplayMessage objWPT_DisplayMessage;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.DropDownList ddlNodeGroup;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::System.Web.UI.WebControls.TextBox txtStartDate;
    protected global::AjaxControlToolkit.CalendarExtender CalendarExtender2;
    protected global::System.Web.UI.WebControls.DropDownList StartTime_DropDownList;
    protected global::System.Web.UI.WebControls.Label Label4;
    protected global::System.Web.UI.WebControls.TextBox txtEndDate;
    protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected global::System.Web.UI.WebControls.DropDownList EndTime_DropDownList;
    protected global::System.Web.UI.WebControls.Button btnViewChart;
    protected global::System.Web.UI.WebControls.Button Export_Button;
    protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
    protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::CrystalDecisions.Web.CrystalReportViewer CrystalReportViewer1;
    protected global::CrystalDecisions.Web.CrystalReportSource CrystalReportSource1;
}
