<%@ Page Language="C#" MasterPageFile="~/WPT_Login.master" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="_Default" Title="WPT Network Monitor - Login" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
        <tr><td>User ID</td><td><asp:TextBox ID="txtUserID" runat="server" /></td></tr>
        <tr><td>Password</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" /></td></tr>
    </table>
    <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
</asp:Content>
