<%@ Page Language="C#" MasterPageFile="~/Main.master" AutoEventWireup="true" CodeBehind="~/037_part/src/WPTUserAdmin.aspx.cs" Inherits="WPTUserAdmin" Title="WPT - User Admin" %>
<%@ Register Src="~/UserInfo/UserInfo.ascx" TagName="UserInfo" TagPrefix="uc" %>
<%@ Register Src="~/UserInfo/UserGroup.ascx" TagName="UserGroup" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Menu ID="Menu3" runat="server" Orientation="Horizontal" OnMenuItemClick="Menu3_MenuItemClick">
        <Items>
            <asp:MenuItem Text="Add User" Value="0" />
            <asp:MenuItem Text="User Group" Value="1" />
        </Items>
    </asp:Menu>
    <asp:MultiView ID="MultiView1" runat="server" OnActiveViewChanged="MultiView1_OnActiveViewChanged">
        <asp:View ID="Tab1" runat="server"><uc:UserInfo ID="UserInfo1" runat="server" /></asp:View>
        <asp:View ID="Tab2" runat="server"><uc:UserGroup ID="UserGroup1" runat="server" /></asp:View>
    </asp:MultiView>
</asp:Content>
