<%@ Control Language="C#" AutoEventWireup="true" Inherits="WPT_RptDailyPerformanceMixed_Archive" %>
<asp:Label ID="Label1" runat="server" Text="Node Group" />
<asp:DropDownList ID="ddlNodeGroup" runat="server" DataSourceID="SqlDataSource1" DataTextField="NodeGroupName" DataValueField="NodeGroupID" />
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
<asp:Button ID="btnViewChart" runat="server" Text="View" OnClick="btnViewChart_Click" />
<asp:Button ID="Export_Button" runat="server" Text="Export" OnClick="Export_Button_Click" />
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>"
    ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="SELECT ID AS NodeGroupID, NodeGroupName FROM WPT_NodeGroup ORDER BY ID" />
<asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString_Arch %>"
    ProviderName="<%$ ConnectionStrings:WPTConnectionString_Arch.ProviderName %>"
    SelectCommand="CALL usp_DailyPerformanceReport(@p_NodeGroupID, @p_FromDate, @p_ToDate, @TempUnitF)">
    <SelectParameters><asp:Parameter Name="p_NodeGroupID" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
    OnRowDataBound="GridView1_RowDataBound" EmptyDataText="No data for the selected period.">
    <Columns>
        <asp:BoundField DataField="NodeID" HeaderText="Node ID" />
        <asp:BoundField DataField="HopCount" HeaderText="Hop Count" />
        <asp:BoundField DataField="NodeName" HeaderText="Node Name" />
        <asp:BoundField DataField="CreatedTime" HeaderText="Time" />
        <asp:BoundField DataField="SetTemp" HeaderText="Setpoint (°F)" />
        <asp:BoundField DataField="CoolAbove" HeaderText="Cool Above (°F)" />
        <asp:BoundField DataField="HeatBelow" HeaderText="Heat Below (°F)" />
        <asp:BoundField DataField="AmbientTemp" HeaderText="Zone Temp (°F)" />
        <asp:BoundField DataField="Pressure" HeaderText="Pressure" />
        <asp:BoundField DataField="Battery" HeaderText="Battery" />
        <asp:BoundField DataField="RoutingInfo" HeaderText="Routing Path" />
        <asp:BoundField DataField="FWVersion" HeaderText="FW Version" />
        <asp:BoundField DataField="RSSI" HeaderText="RSSI" />
    </Columns>
</asp:GridView>
