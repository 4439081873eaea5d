<%@ Control Language="C#" AutoEventWireup="true" Inherits="WPT_Graph" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
<%@ Register Assembly="WPT.Stubs" Namespace="Syncfusion.Web.UI.WebControls.Chart" TagPrefix="syncfusion" %>
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Nodes (hex, comma separated)" />
<asp:DropDownList ID="ddlNodeGroup" runat="server" DataSourceID="SqlDataSource1" DataTextField="NodeList" DataValueField="NodeGroupID"
    AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlNodeGroup_SelectedIndexChanged">
    <asp:ListItem Text="Select a node group" Value="0" />
</asp:DropDownList>
<asp:ImageButton ID="imgbtnSelect" runat="server" ImageUrl="~/Images/select.gif" AlternateText="Add" OnClick="imgbtnSelect_Click" />
<asp:TextBox ID="txtNodeIDs" runat="server" Width="250" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender6" runat="server" TargetControlID="txtNodeIDs" FilterType="Custom" ValidChars="0123456789ABCDEFabcdef," />
<br />
<asp:Label ID="Label3" runat="server" Text="From" />
<asp:TextBox ID="txtStartDate" runat="server" Width="90" />
<asp:ImageButton ID="btnFromDate" runat="server" ImageUrl="~/Images/calendar.gif" AlternateText="Calendar" OnClientClick="return false;" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtStartDate" PopupButtonID="btnFromDate" />
<asp:DropDownList ID="StartTime_DropDownList" runat="server">
    <asp:ListItem>12:00 AM</asp:ListItem>
    <asp:ListItem>1:00 AM</asp:ListItem>
    <asp:ListItem>2:00 AM</asp:ListItem>
    <asp:ListItem>3:00 AM</asp:ListItem>
    <asp:ListItem>4:00 AM</asp:ListItem>
    <asp:ListItem>5:00 AM</asp:ListItem>
    <asp:ListItem>6:00 AM</asp:ListItem>
    <asp:ListItem>7:00 AM</asp:ListItem>
    <asp:ListItem>8:00 AM</asp:ListItem>
    <asp:ListItem>9:00 AM</asp:ListItem>
    <asp:ListItem>10:00 AM</asp:ListItem>
    <asp:ListItem>11:00 AM</asp:ListItem>
    <asp:ListItem>12:00 PM</asp:ListItem>
    <asp:ListItem>1:00 PM</asp:ListItem>
    <asp:ListItem>2:00 PM</asp:ListItem>
    <asp:ListItem>3:00 PM</asp:ListItem>
    <asp:ListItem>4:00 PM</asp:ListItem>
    <asp:ListItem>5:00 PM</asp:ListItem>
    <asp:ListItem>6:00 PM</asp:ListItem>
    <asp:ListItem>7:00 PM</asp:ListItem>
    <asp:ListItem>8:00 PM</asp:ListItem>
    <asp:ListItem>9:00 PM</asp:ListItem>
    <asp:ListItem>10:00 PM</asp:ListItem>
    <asp:ListItem>11:00 PM</asp:ListItem>
</asp:DropDownList>
<asp:Label ID="Label4" runat="server" Text="To" />
<asp:TextBox ID="txtEndDate" runat="server" Width="90" />
<asp:ImageButton ID="btnEndDate" runat="server" ImageUrl="~/Images/calendar.gif" AlternateText="Calendar" OnClientClick="return false;" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtEndDate" PopupButtonID="btnEndDate" />
<asp:DropDownList ID="EndTime_DropDownList" runat="server">
    <asp:ListItem>12:00 AM</asp:ListItem>
    <asp:ListItem>1:00 AM</asp:ListItem>
    <asp:ListItem>2:00 AM</asp:ListItem>
    <asp:ListItem>3:00 AM</asp:ListItem>
    <asp:ListItem>4:00 AM</asp:ListItem>
    <asp:ListItem>5:00 AM</asp:ListItem>
    <asp:ListItem>6:00 AM</asp:ListItem>
    <asp:ListItem>7:00 AM</asp:ListItem>
    <asp:ListItem>8:00 AM</asp:ListItem>
    <asp:ListItem>9:00 AM</asp:ListItem>
    <asp:ListItem>10:00 AM</asp:ListItem>
    <asp:ListItem>11:00 AM</asp:ListItem>
    <asp:ListItem>12:00 PM</asp:ListItem>
    <asp:ListItem>1:00 PM</asp:ListItem>
    <asp:ListItem>2:00 PM</asp:ListItem>
    <asp:ListItem>3:00 PM</asp:ListItem>
    <asp:ListItem>4:00 PM</asp:ListItem>
    <asp:ListItem>5:00 PM</asp:ListItem>
    <asp:ListItem>6:00 PM</asp:ListItem>
    <asp:ListItem>7:00 PM</asp:ListItem>
    <asp:ListItem>8:00 PM</asp:ListItem>
    <asp:ListItem>9:00 PM</asp:ListItem>
    <asp:ListItem>10:00 PM</asp:ListItem>
    <asp:ListItem>11:00 PM</asp:ListItem>
</asp:DropDownList>
<br />
<asp:CheckBox ID="Setpoint_CheckBox" runat="server" Text="Setpoint" Checked="true" />
<asp:CheckBox ID="CoolAbove_CheckBox" runat="server" Text="Cool Above" Checked="true" />
<asp:CheckBox ID="HeatBelow_CheckBox" runat="server" Text="Heat Below" Checked="true" />
<asp:CheckBox ID="Pressure_CheckBox" runat="server" Text="Pressure" />
<asp:CheckBox ID="Tooltip_CheckBox" runat="server" Text="Tool tips" />
<asp:Button ID="btnViewChart" runat="server" Text="View Chart" OnClick="btnViewChart_Click" />
<asp:Button ID="ResetZoom_Button" runat="server" Text="Reset Zoom" OnClick="ResetZoom_Button_Click" />
<asp:Button ID="Export_Button" runat="server" Text="Export" OnClick="btnExport_Click" />
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>"
    ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="SELECT d.NodeGroupID, GROUP_CONCAT(LPAD(HEX(d.NodeID), 4, '0') ORDER BY d.NodeID SEPARATOR ',') AS NodeList FROM WPT_NodeGroupDetails d GROUP BY d.NodeGroupID ORDER BY d.NodeGroupID" />
<br />
<syncfusion:ChartWebControl ID="ChartWebControl1" runat="server" Width="900" Height="550" />
