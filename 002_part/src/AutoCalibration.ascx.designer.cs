public partial class Commands_AutoCalibration
{
    protected global::Commands_CommandSettings CommandSettings1;
    protected global::System.Web.UI.WebControls.Panel panelButton;
    protected global::System.Web.UI.WebControls.TextBox tbControlPressure;
    protected global::System.Web.UI.WebControls.Button btnCalibrate;
    protected global::System.Web.UI.WebControls.Button btnClear;
    protected global::System.Web.UI.WebControls.Button btnSetup;
    protected global::System.Web.UI.WebControls.Panel panelSetup;
    protected global::System.Web.UI.WebControls.TextBox tbSetupControlPressure;
    protected global::System.Web.UI.WebControls.DropDownList ddlPressureTolerance;
    protected global::System.Web.UI.WebControls.DropDownList ddlStabilityBlock;
    protected global::System.Web.UI.WebControls.Label lblTempTolerance;
    protected global::System.Web.UI.WebControls.DropDownList ddlTempTolerance;
    protected global::System.Web.UI.WebControls.DropDownList ddlPeriod;
    protected global::WPT_DisplayMessage WPT_DisplayMessageSetup;
    protected global::AjaxControlToolkit.ModalPopupExtender ModalSetup;
    protected global::WPT_DisplayMessage objWPT_DisplayMessage;
    protected global::System.Web.UI.WebControls.Panel panelTable;
    protected global::System.Web.UI.WebControls.GridView gvCalibrationStatus;
}
