<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="~/027_part/src/usergroup.ascx.cs" Inherits="UserInfo_UserGroup" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
<asp:Label ID="Label2" runat="server" Text="User Group" Font-Bold="true" /><br />
<asp:HiddenField ID="hdnGroupID" runat="server" Value="0" />
<asp:Label ID="lblUserGroupName" runat="server" Text="Group Name" /> <asp:TextBox ID="txtGroupName" runat="server" />
<table><tr>
<td><asp:Label ID="Label1" runat="server" Text="Available Users" /><br />
<asp:ListBox ID="lstAvailableUsers" runat="server" SelectionMode="Multiple" DataSourceID="sqldsAvailableUsers" DataTextField="UserName" DataValueField="UserID" Rows="8" /></td>
<td><asp:ImageButton ID="imgbtnSelect" runat="server" ImageUrl="~/Images/select.gif" AlternateText="&gt;&gt;" OnClick="imgbtnSelect_Click" /><br />
<asp:ImageButton ID="imgbtnUnselect" runat="server" ImageUrl="~/Images/unselect.gif" AlternateText="&lt;&lt;" OnClick="imgbtnUnselect_Click" /></td>
<td><asp:Label ID="Label5" runat="server" Text="Selected Users" /><br />
<asp:ListBox ID="lstSelectedUsers" runat="server" SelectionMode="Multiple" DataSourceID="sqldsSelectedUsers" DataTextField="UserName" DataValueField="UserID" Rows="8" /></td>
</tr></table>
<asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
<asp:Label ID="lblErrorMessage" runat="server" ForeColor="Red" />
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />
<asp:GridView ID="gvUserGroup" runat="server" AutoGenerateColumns="false" DataSourceID="sqldsUserGroup" DataKeyNames="ID"
    OnSelectedIndexChanged="gvUserGroup_OnSelectedIndexChanged" OnRowDataBound="gvUserGroup_RowDataBound" OnRowCommand="gvUserGroup_RowCommand">
    <Columns>
        <asp:CommandField ShowSelectButton="true" />
        <asp:TemplateField>
            <ItemTemplate>
                <asp:ImageButton ID="btnDelete" runat="server" ImageUrl="~/Images/delete.gif" AlternateText="Delete"
                    CommandName="DeleteUserGroup" CommandArgument='<%# Eval("ID") %>' />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="GroupName" HeaderText="Group Name" />
    </Columns>
</asp:GridView>
<asp:SqlDataSource ID="sqldsUserGroup" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>" SelectCommand="SELECT ID, GroupName FROM WPT_UserGroups ORDER BY ID" />
<asp:SqlDataSource ID="sqldsAvailableUsers" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>" SelectCommand="SELECT UserID, UserName FROM WPT_Users ORDER BY UserID" />
<asp:SqlDataSource ID="sqldsSelectedUsers" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>" SelectCommand="SELECT UserID, UserName FROM WPT_Users WHERE 1 = 0" />
