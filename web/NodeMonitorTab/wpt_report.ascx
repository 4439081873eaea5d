<%@ Control Language="C#" AutoEventWireup="true" Inherits="NodeMonitorTab_WPT_Report" %>
<%@ Register Src="~/Report/WPT_RptDailyPerformanceMixed.ascx" TagName="DailyPerformance" TagPrefix="uc" %>
<%@ Register Src="~/Report/WPT_TableAlarmDetails.ascx" TagName="AlarmDetails" TagPrefix="uc" %>
<%@ Register Src="~/Report/WPT_RptOccOverrideAlarm.ascx" TagName="AfterHours" TagPrefix="uc" %>
<%@ Register Src="~/Report/WPT_Graph.ascx" TagName="Graph" TagPrefix="uc" %>
<asp:Menu ID="Menu3" runat="server" Orientation="Horizontal" OnMenuItemClick="Menu3_MenuItemClick">
    <Items>
        <asp:MenuItem Text="Daily Performance" Value="0" />
        <asp:MenuItem Text="Alarm Details" Value="1" />
        <asp:MenuItem Text="After Hours Usage" Value="2" />
        <asp:MenuItem Text="Trend Graph" Value="3" />
    </Items>
</asp:Menu>
<asp:MultiView ID="MultiView1" runat="server">
    <asp:View ID="Tab1" runat="server">
        <uc:DailyPerformance ID="WPT_RptDailyPerformance1" runat="server" />
    </asp:View>
    <asp:View ID="Tab2" runat="server">
        <uc:AlarmDetails ID="WPT_TableAlarmDetails1" runat="server" />
    </asp:View>
    <asp:View ID="Tab3" runat="server">
        <uc:AfterHours ID="WPT_RptOccOverrideAlarm1" runat="server" />
    </asp:View>
    <asp:View ID="View1" runat="server">
        <uc:Graph ID="TrendReport1" runat="server" />
    </asp:View>
</asp:MultiView>
<asp:Panel ID="Panel1" runat="server" />
