<%@ Control Language="C#" AutoEventWireup="true" Inherits="GroupInfo_Alarms" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
<%@ Register Src="~/Common/WPT_NodeGroupList.ascx" TagName="NodeGroupList" TagPrefix="uc" %>
<asp:HiddenField ID="hdnAlarmID" runat="server" Value="0" />
<table>
    <tr><td><asp:Label ID="lblGroupName" runat="server" Text="Node Group" /></td><td><uc:NodeGroupList ID="WPT_NodeGroupList1" runat="server" /></td></tr>
    <tr><td><asp:Label ID="Label1" runat="server" Text="Alarm Type" /></td>
        <td><asp:DropDownList ID="ddlAlarmType" runat="server" DataSourceID="sqldsAlarmType" DataTextField="AlarmType" DataValueField="ID" /></td></tr>
    <tr><td><asp:Label ID="Label11" runat="server" Text="User Group" /></td>
        <td><asp:DropDownList ID="ddlUserGroup" runat="server" DataSourceID="sqldsUserGroup" DataTextField="GroupName" DataValueField="ID" /></td></tr>
</table>
<asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />
<asp:GridView ID="gvAlarmDetails" runat="server" AutoGenerateColumns="false" DataSourceID="sqldsAlarmDetails" DataKeyNames="ID,NodeGroupID,AlarmTypeID,UserGroupID"
    OnSelectedIndexChanged="gvAlarmDetails_SelectedIndexChanged" OnRowDataBound="gvAlarmDetails_RowDataBound" OnRowCommand="gvAlarmDetails_RowCommand">
    <Columns>
        <asp:CommandField ShowSelectButton="true" />
        <asp:TemplateField>
            <ItemTemplate>
                <asp:ImageButton ID="btnDelete" runat="server" ImageUrl="~/Images/delete.gif" AlternateText="Delete"
                    CommandName="DeleteAlarmGroup" CommandArgument='<%# Eval("ID") %>' />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="NodeGroupName" HeaderText="Node Group" />
        <asp:BoundField DataField="AlarmType" HeaderText="Alarm Type" />
        <asp:BoundField DataField="GroupName" HeaderText="User Group" />
    </Columns>
</asp:GridView>
<asp:SqlDataSource ID="sqldsAlarmType" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>" SelectCommand="SELECT ID, AlarmType FROM WPT_AlarmTypes ORDER BY ID" />
<asp:SqlDataSource ID="sqldsUserGroup" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>" SelectCommand="SELECT ID, GroupName FROM WPT_UserGroups ORDER BY ID" />
<asp:SqlDataSource ID="sqldsAlarmDetails" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>"
    SelectCommand="SELECT a.ID, a.NodeGroupID, a.AlarmTypeID, a.UserGroupID, g.NodeGroupName, t.AlarmType, u.GroupName FROM WPT_AlarmGroups a JOIN WPT_NodeGroup g ON g.ID = a.NodeGroupID JOIN WPT_AlarmTypes t ON t.ID = a.AlarmTypeID JOIN WPT_UserGroups u ON u.ID = a.UserGroupID ORDER BY a.ID" />
