<%@ Page Language="C#" MasterPageFile="~/Main.master" AutoEventWireup="true" CodeBehind="~/030_part/src/TreeViewPage.aspx.cs" Inherits="TreeViewPage" Title="WPT - Dashboard" %>
<%@ Register Src="~/GroupInfo/NodeMonitor.ascx" TagName="NodeMonitor" TagPrefix="uc" %>
<%@ Register Src="~/GroupInfo/changesetpoint.ascx" TagName="ChangeSetPoint" TagPrefix="uc" %>
<%@ Register Src="~/NodeMonitorTab/wpt_report.ascx" TagName="WPT_Report" TagPrefix="uc" %>
<%@ Register Src="~/commands/nodestatus.ascx" TagName="NodeStatus" TagPrefix="uc" %>
<%@ Register Src="~/NodeMonitorTab/Search.ascx" TagName="Search" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function OpenAlarm(url) { window.open(url, 'AlarmDetails', 'width=900,height=600,scrollbars=yes,resizable=yes'); }
    </script>
    <table width="100%">
        <tr>
            <td valign="top" width="250">
                <asp:Label ID="lblGroupStructure" runat="server" Text="Node Groups" Font-Bold="true" /><br />
                <asp:TextBox ID="txtSearch" runat="server" Width="150" />
                <asp:ImageButton ID="imgbtnSearch" runat="server" ImageUrl="~/Images/search.gif" AlternateText="Search" OnClick="imgbtnSearch_Click" />
                <asp:Panel ID="panelTreeview" runat="server">
                    <asp:TreeView ID="TreeView1" runat="server" OnSelectedNodeChanged="TreeView1_SelectedNodeChanged" />
                </asp:Panel>
            </td>
            <td valign="top">
                <asp:Menu ID="Menu3" runat="server" Orientation="Horizontal" OnMenuItemClick="Menu3_MenuItemClick">
                    <Items>
                        <asp:MenuItem Text="Dashboard" Value="0" />
                        <asp:MenuItem Text="Change Setpoint" Value="1" />
                        <asp:MenuItem Text="Reports" Value="2" />
                        <asp:MenuItem Text="Repeater Health" Value="3" />
                        <asp:MenuItem Text="Search" Value="4" />
                    </Items>
                </asp:Menu>
                <asp:MultiView ID="MultiView1" runat="server">
                    <asp:View ID="Dashboard" runat="server">
                        <uc:NodeMonitor ID="NodeMonitor1" runat="server" />
                    </asp:View>
                    <asp:View ID="ChangeSetpoint" runat="server">
                        <uc:ChangeSetPoint ID="ChangeSetPoint1" runat="server" />
                    </asp:View>
                    <asp:View ID="Reports" runat="server">
                        <uc:WPT_Report ID="WPT_Report1" runat="server" />
                    </asp:View>
                    <asp:View ID="RepeaterHealth" runat="server">
                        <uc:NodeStatus ID="NetworkMonitor1" runat="server" />
                    </asp:View>
                    <asp:View ID="View1" runat="server">
                        <uc:Search ID="Search1" runat="server" />
                    </asp:View>
                </asp:MultiView>
                <asp:Panel ID="Panel1" runat="server" />
            </td>
        </tr>
    </table>
    <asp:HiddenField ID="hdnGroupType" runat="server" Value="GROUP" />
    <asp:HiddenField ID="hdnGroupName" runat="server" Value="ALL" />
    <asp:HiddenField ID="hdnGroupValue" runat="server" Value="0" />
    <asp:HiddenField ID="hdnTreeViewChange" runat="server" />
    <asp:HiddenField ID="hdnNodeDetail" runat="server" />
</asp:Content>
