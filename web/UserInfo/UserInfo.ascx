<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="~/023_part/src/user.ascx.cs" Inherits="UserInfo_UserInfo" %>
<%@ Register Src="~/Common/WPT_DisplayMessage.ascx" TagName="DisplayMessage" TagPrefix="uc" %>
<table>
    <tr><td>User ID</td><td><asp:TextBox ID="txtUserID" runat="server" /></td></tr>
    <tr><td>User Name</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
    <tr><td>Password</td><td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password" /></td></tr>
    <tr><td>Location</td><td><asp:TextBox ID="txtLocation" runat="server" /></td></tr>
    <tr><td>E-mail</td><td><asp:TextBox ID="txtEmailID" runat="server" /></td></tr>
    <tr><td>Phone</td><td><asp:TextBox ID="txtPhonePrefix" runat="server" Width="40" /> <asp:TextBox ID="txtPhone" runat="server" /></td></tr>
    <tr><td>User Type</td><td><asp:DropDownList ID="ddlUserType" runat="server">
        <asp:ListItem Value="9" Text="Management" />
        <asp:ListItem Value="2" Text="Operator" />
        <asp:ListItem Value="1" Text="Read Only" />
    </asp:DropDownList></td></tr>
</table>
<asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
<asp:Label ID="lblErrorMessage" runat="server" ForeColor="Red" />
<uc:DisplayMessage ID="objWPT_DisplayMessage" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" DataKeyNames="UserID"
    OnSelectedIndexChanged="GridView1_SelectedIndexChanged" OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand" OnRowDeleted="GridView1_RowDeleted">
    <Columns>
        <asp:CommandField ShowSelectButton="true" />
        <asp:TemplateField>
            <ItemTemplate>
                <asp:ImageButton ID="btnDelete" runat="server" ImageUrl="~/Images/delete.gif" AlternateText="Delete"
                    CommandName="DeleteUser" CommandArgument='<%# Eval("UserID") %>' CausesValidation="false" />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="UserID" HeaderText="User ID" />
        <asp:BoundField DataField="UserName" HeaderText="User Name" />
        <asp:BoundField DataField="Location" HeaderText="Location" />
        <asp:BoundField DataField="Email" HeaderText="E-mail" />
        <asp:BoundField DataField="Phone" HeaderText="Phone" />
        <asp:BoundField DataField="UserType" HeaderText="User Type" />
    </Columns>
</asp:GridView>
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:WPTConnectionString %>" ProviderName="<%$ ConnectionStrings:WPTConnectionString.ProviderName %>" OnDeleted="SqlDataSource1_Deleted"
    SelectCommand="SELECT UserID, UserName, Location, Email, Phone, UserType FROM WPT_Users ORDER BY UserID" />
